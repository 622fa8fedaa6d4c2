/*
 * Defines behaviour states that an AutoFight controller drives frame by frame. The base state
 * keeps an active flag and turns Active(bool, ...) calls into Begin or End. A skill state turns
 * the actor toward a target and casts a skill at a limited rate. A pet move state follows a
 * waypoint path but stops once the pet stands behind a nearby boss or player. A target-following
 * state wraps a MovePointState, keeps moving its destination to the target, and marks the target
 * with Inject or UnInject after each pathfinding result.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//状态 Active 表示声明想干的事，是用户Active的。
public class BehaviourState
{
	protected bool mActive = false; 
	
	public BehaviourState(){}
	
	public bool Active(){
		return mActive;
	}
	
	/// <summary>
	/// The flag is set before Begin or End runs, so overrides already see the new value. Calling
	/// this with true on an active state runs Begin again, and MoveTargetState.Update uses that to
	/// restart its inner move state.
	/// </summary>
	public void	Active(bool bActive, AutoFight kAutoFight){

		mActive = bActive;
		if( bActive ){
			Begin( kAutoFight );
		}
		else{
			End( kAutoFight );	
		}
	}
	public virtual void Begin( AutoFight kAutoFight ){
	}

	public virtual void End( AutoFight kAutoFight ){
	}

	public virtual void Update( AutoFight kAutoFight ){
	}
}

public class SkillState : BehaviourState{

	protected sdActorInterface	mTarget = null;
	protected int				mSkillID = 0;
	protected bool mAutoDeactive = false;
	protected float mAttackDeltaTime = 0;
	protected float mLastAttackTime = 0;
	
	public SkillState()
	{
	}
	
	public sdActorInterface Target{
		get { return mTarget; }
		set { mTarget = value; }
	}
	
	public int SkillID{
		get { return mSkillID; }
		set { mSkillID = value; }
	}
	
	public bool AutoDeactive
	{
		get{ return mAutoDeactive;}
		set{ mAutoDeactive = value;}
	}
	public float AttackDeltaTime
	{
		get{ return mAttackDeltaTime;}
		set{ mAttackDeltaTime = value;}
	}
	
	public override void Update( AutoFight kAutoFight){
		if( !Active() ){
			return;
		}
		if( (null == mTarget) || ( mSkillID == 0 ) ){
			return;
		}
		
		// This limits how often the skill fires. With AttackDeltaTime 1.5 and a last attack at
		// 10.0, a call at 11.0 gives 1.0 < 1.5 and returns, while a call at 11.6 goes on.
		// mLastAttackTime is stamped before the nextState check, so a skipped cast still uses up
		// the interval.
		if( ( Time.time - mLastAttackTime ) < mAttackDeltaTime ){
			return;
		}
		mLastAttackTime = Time.time;
		
		sdGameActor actor = kAutoFight.Actor;
		
		Vector3 vCurPos = kAutoFight.GetPosition();
		
		Vector3 targetPos = mTarget.transform.position;
		Vector3 dir = (targetPos - vCurPos);
		// Dropping y keeps the facing direction flat. If the target shares the actor's x and z,
		// Unity's Normalize leaves a zero vector.
		dir.y = 0;
		dir.Normalize();
		actor.TargetFaceDirection = dir;

		if (actor.actorType == ActorType.AT_Pet)
		{
			sdGameMonster _pet = actor as sdGameMonster;
			// Templates 401 and 402 use the XP skill only when the main character's HP ratio is
			// below 0.8, for example 700/1000 = 0.7. Every other template uses it whenever
			// mIsReleaseBigStroke is set.
			if (_pet.mIsReleaseBigStroke)
			{
				if (_pet.templateId == 401 || _pet.templateId == 402)
				{
					sdMainChar _mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
					double _hpMax = _mainChar.GetMaxHP();
					double _hpCurrnet = _mainChar.GetCurrentHP();
					if (_hpCurrnet / _hpMax < 0.8f)
					{
						int _currPlaying = 0;
						_pet.DoXPSkill(ref _currPlaying);
					}
				}
				else
				{
					int _currPlaying = 0;
					_pet.DoXPSkill(ref _currPlaying);
				}
			}
		}
		
		// The skill is cast only when no logic state is pending. With AutoDeactive set, a cast
		// request clears the target, skill and interval and then deactivates the state, so it
		// fires once.
		if( actor.logicTSM.nextState == null )
		{
			actor.CastSkill( mSkillID, dir );
			
			if( mAutoDeactive ){
				mTarget = null;
				mSkillID = 0;
				mAttackDeltaTime = 0;
				Active( false, kAutoFight );
			}
		}
	}
}


/// <summary>
/// Uses the path fields inherited from MovePointState, but only acts when the controller is a
/// PetAutoFight.
/// </summary>
public class PetMovePointState : MovePointState
{
    public PetMovePointState() { }

    /// <summary>
    /// Looks for enemies within 8 units and takes the first boss-class monster or player in list
    /// order. It then tests whether the pet stands in a wedge behind that actor on the x-z plane.
    /// </summary>
    protected bool IsInBossBackArea(AutoFight kAutoFight)
    {
        PetAutoFight _acutoFight = kAutoFight as PetAutoFight;
        if (_acutoFight == null)
        {
            return false;
        }
        
        sdGameActor _pet = _acutoFight.Actor;

        float r = 8.0f;

        List<sdActorInterface> _ActorList = kAutoFight.FindEnemy(r);
        if (_ActorList == null )
        {
            // A null enemy list deactivates the state as well as returning false.
            Active(false, kAutoFight);
            return false;
        }

        sdGameActor _targetActor = null;
        for (int i = 0; i < _ActorList.Count; i++)
        {
            sdActorInterface _iActor = _ActorList[i];
            if (_iActor.actorType == ActorType.AT_Monster)
            {
                sdGameMonster _actor = _iActor as sdGameMonster;
                HeaderProto.EMonsterAbility _mAbility = _actor.GetAbility();
                if (_mAbility == HeaderProto.EMonsterAbility.MONSTER_ABILITY_boss || _mAbility == HeaderProto.EMonsterAbility.MONSTER_ABILITY_boss_big || _mAbility == HeaderProto.EMonsterAbility.MONSTER_ABILITY_boss_large)
                {
                    _targetActor = _actor;
                    break;
                }
            }
            if (_iActor.actorType == ActorType.AT_Player)
            {
                _targetActor = _iActor as sdGameActor;
                break;
            }
        }
        if (_targetActor == null)
        {
            return false;
        }


        // Each wedge point lies four target radii from the target; a radius of 1.5 gives 6 units.
        // One point is straight behind the target, and the other two are behind it with the yaw
        // turned 80 degrees to either side.
        float selectAreaRadius = _targetActor.getRadius() * 4;
        Vector3 _desPositon = _targetActor.transform.position; 
        Vector3 _srcPositon = _pet.transform.position;
        Quaternion _bossQ = _targetActor.transform.rotation;

        //目标背后右方
        Vector3 _endPozition = _desPositon + _bossQ * Vector3.back * selectAreaRadius;
        Quaternion _lRotation = Quaternion.Euler(_bossQ.eulerAngles.x, _bossQ.eulerAngles.y - 80, _bossQ.eulerAngles.z);
        Vector3 _lposition = _desPositon + _lRotation * Vector3.back * selectAreaRadius;
        //目标背后左方
        Quaternion _rRotation = Quaternion.Euler(_bossQ.eulerAngles.x, _bossQ.eulerAngles.y + 80, _bossQ.eulerAngles.z);
        Vector3 _rposition = _desPositon + _rRotation * Vector3.back * selectAreaRadius;

        // The two triangles share the target and the straight-back point, so together they cover
        // 80 degrees on each side of the target's back.
        if (IsInTriangle(_srcPositon, _desPositon, _lposition, _endPozition) || IsInTriangle(_srcPositon, _desPositon, _rposition, _endPozition))
        {
            return true;
        }
        return false;
    }

    //计算三角形的面积。 
    protected float TriangleArea(float v0x, float v0y, float v1x, float v1y, float v2x, float v2y)  
    {  
        // Shoelace formula, taken as an absolute value and halved. For (0,0), (2,0), (0,2) the sum
        // is 4, so the area is 2.
        return Mathf.Abs((v0x*v1y+v1x*v2y+v2x*v0y-v1x*v0y-v2x*v1y-v0x*v2y)/2);  

    }  
    /// <summary>
    /// Works on x and z only. The point counts as inside when the three sub-triangles it forms add
    /// up to the whole area within 0.01, so points on an edge count too.
    /// </summary>
    protected bool IsInTriangle(Vector3 point, Vector3 v0, Vector3 v1, Vector3 v2) {
        float ax = point.x;
        float ay = point.z;
        float bx = v0.x;
        float by = v0.z;
        float cx = v1.x;
        float cy = v1.z;
        float dx = v2.x;
        float dy = v2.z;

        float area = TriangleArea(bx, by, cx, cy, dx, dy);
        float areaTemp = TriangleArea(bx, by, cx, cy, ax, ay) + TriangleArea(bx, by, ax, ay, dx, dy) + TriangleArea(ax, ay, cx, cy, dx, dy);

        if (Mathf.Abs(area - areaTemp) <= 0.01f) return true;
        return false;
    }  

    public override void Update(AutoFight kAutoFight)
	{
		if( !Active() )
		{
			return;
		}

        PetAutoFight _acutoFight = kAutoFight as PetAutoFight;
        if (_acutoFight == null)
        {
            return;
        }
        
		Vector3 vCurPos = kAutoFight.GetPosition();

        //pet位于容许的输出区域后方，等待其的进入。
        if (IsInBossBackArea(kAutoFight))
        {
            Active(false, kAutoFight);
            return;
        }

		//吻合，那么停下。
		if( mReachType == EReachType.RT_ByDistance ){
			if( Vector3.Distance( vCurPos, mDstPosition ) < mMinDistance ){
				Active( false, kAutoFight );
				return;
			}
		}
		else if( mReachType == EReachType.RT_ByWalkDistance )
		{
			// Adds mWalkDistance[0] to the flat distance to the next waypoint. The state stops
			// when that sum falls below mMinDistance.
			Vector3 vDir = mWalkPath[0] - vCurPos;
			vDir.y = 0.0f;
			if( mWalkDistance[0] + vDir.magnitude < mMinDistance ){
				Active( false, kAutoFight );
				return;
			}
		}
		
		//未吻合，那么移动过去
		sdGameActor actor = kAutoFight.Actor;

		if( mWalkPath.Count > 0 ){
			Vector3 vDir = mWalkPath[0] - vCurPos;
			bool bReach = false;
			// The last waypoint counts as reached within one frame of movement, and earlier ones
			// within four frames. At speed 5 and a deltaTime of 0.02 those limits are 0.1 and 0.4.
			if( mWalkPath.Count == 1 ){
				bReach = Vector2.Distance( new Vector2( vDir.x, vDir.z ), Vector2.zero ) < ( actor.GetMoveSpeed() * Time.deltaTime );
			}
			else
			{
				bReach = Vector2.Distance( new Vector2( vDir.x, vDir.z ), Vector2.zero ) < ( actor.GetMoveSpeed() * Time.deltaTime * 4 );
			}
			if( bReach ){
				mWalkPath.RemoveAt(0);
				if( mWalkDistance.Count > 0 ){
					mWalkDistance.RemoveAt(0);
				}
			}

			if( mWalkPath.Count > 0 ){
				// The steering direction is measured from the actor's transform rather than from
				// GetPosition(). An emptied path deactivates the state.
				Vector3 dir = mWalkPath[0] - actor.transform.position;
				dir.y = 0;
				dir.Normalize();
				
				actor._moveVector = dir;
			}
			else{
				Active( false, kAutoFight );
			}
		}
	}
}

/// <summary>
/// ReachType and MinDistance pass straight through to the wrapped MovePointState.
/// </summary>
public class MoveTargetState : BehaviourState
{
	public sdActorInterface	target = null;

	protected bool mAutoDeactive = false;
	/// <summary>
	/// Seconds since the destination was last set to the target's position.
	/// </summary>
	protected float fRecalcPath = 0;
	protected MovePointState state = new MovePointState();

	public MoveTargetState()
	{
	}

	public EReachType ReachType{
		get{
			return state.ReachType;
		}
		set{
			state.ReachType = value;
		}
	}
	
	public float MinDistance{
		get{
			return state.MinDistance;
		}
		set{
			state.MinDistance = value;
		}
	}

	
	public bool AutoDeactive
	{
		get{ return mAutoDeactive;}
		set{ mAutoDeactive = value;}
	}
	
	public override void Begin( AutoFight kAutoFight ){

		// 寻路开始前的通知
		state.NotifyPathFind = new NotifyPathFindDelegate( OnPathFind);
		// With no target set, the inner state keeps whatever DstPosition it already had.
		if( null != target ){
			state.DstPosition = target.transform.position;
		}
		
		state.Active( true, kAutoFight );
	}

	public override void End( AutoFight kAutoFight ){

		if( state.Active() ){
			state.Active( false, kAutoFight );
		}
	}

	public override void Update( AutoFight kAutoFight ){
		
		//如果不要求不退出，而且不激活，不执行步骤
		if( mAutoDeactive && !state.Active() ){
			Active( false, kAutoFight );
			return;
		}
		
		fRecalcPath += Time.deltaTime;

		//目标更新
		bool bRecalPath = false;
		// Re-aims when the target has drifted more than MinDistance from the current destination,
		// for example 3 units against a MinDistance of 2. Otherwise it re-aims once a second has
		// passed.
		if( null != target && Vector3.Distance( state.DstPosition, target.transform.position ) > state.MinDistance ){
			bRecalPath = true;
		}
		//强行要求更新。
		else if( fRecalcPath > 1.0f ){
			bRecalPath = true;
		}


		if( bRecalPath && null != target )
		{
			fRecalcPath	= 0.0f;
			state.DstPosition = target.transform.position;
			state.Active( true, kAutoFight );
			// If restarting did not leave the inner state active, its Update is skipped this
			// frame.
			if( !state.Active() ){
				return;
			}
		}

		//执行寻路状态
		state.Update( kAutoFight );
	}

	/// <summary>
	/// Stops the inner state and zeroes the movement vector, but this state stays active.
	/// </summary>
	public void Stop(AutoFight kAutoFight){
		state.Active( false, kAutoFight );
		kAutoFight.Actor._moveVector = Vector3.zero;
	}

	public List<Vector3>  GetCurrentPath()
	{
		return state.GetCurrentPath();
	}
	
	// 寻路开始前的通知
	protected void	OnPathFind(AutoFight kAutoFight, EPathFindType result){
		// Target must be an sdGameActor, because the direct cast throws otherwise. An OK result
		// calls UnInject(false), and any other result calls Inject(false).
		if( result == EPathFindType.OK ){
			// 取消目标的死信息，要不然无术士施术。
			if( target != null ){
				((sdGameActor)target).UnInject( false );
			}
		}
		else{
			// 目标不可走到，那么为目标注入死信息。
			if( target != null ){
				((sdGameActor)target).Inject( false );
			}
		}
	}
}
