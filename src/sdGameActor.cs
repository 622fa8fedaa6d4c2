using System.Collections.Generic;
using UnityEngine;
using static HeaderProto;

/// <summary>
/// An actor that fights: it walks along _moveVector, turns to TargetFaceDirection, casts its skills
/// through its logic state machine and lets its auto-fight choose what to do. Its pets are its
/// Retainer and it is their Master.
/// </summary>
public class sdGameActor : sdActorInterface
{
	protected ulong mDBID = 0;

	protected int mJob = 0;

	public Vector3 _moveVector = Vector3.zero;

	protected Vector3 mFaceDirection = Vector3.forward;

	protected Vector3 mTargetFaceDirection = Vector3.forward;

	public bool Dodge = false;

	public bool isAutoReleasedRollSkill = false;

	public GameObject renderNode;

	protected Animation mAnimController;

	protected CharacterController mMotionController;

	protected AutoFight mAutoFight;

	public sdSkillTree skillTree = new sdSkillTree();

	public sdTSM logicTSM;

	public sdGameActor Master;

	public List<sdGameActor> Retainer = new List<sdGameActor>();

	protected sdHashtable mSkillProperty;

	public int castDamage = 0;

	public int castDamageExcess = 0;

	public int castHealth = 0;

	public int castHealthExcess = 0;

	public int m_resurrection_cnt = 0;

	public List<GameObject> meshList = new List<GameObject>();

	public ActionCallback acb;

	public sdTargetEffect TargetEffectTarget;

	public sdGameActor()
	{
		logicTSM = new sdTSM(this);
	}

	/// <summary>
	/// The model node an item of this equipment slot (its Character) hangs on: the weapon in the
	/// right hand, the second weapon in the left; other slots are parts of the model itself.
	/// </summary>
	public static string WeaponDummy(int iCharacter)
	{
		switch ((ERoleItemEquipSlot)iCharacter)
		{
		case ERoleItemEquipSlot.RoleItemEquipSlot_Weapon:
			return "dummy_right_weapon";
		case ERoleItemEquipSlot.RoleItemEquipSlot_SecondWeapon:
			return "dummy_left_weapon";
		default:
			return string.Empty;
		}
	}

	public ulong DBID
	{
		get { return mDBID; }
		set { mDBID = value; }
	}

	public string Name
	{
		get { return Property == null ? string.Empty : Property.Name; }
	}

	public int Job
	{
		get { return Property == null ? mJob : Property.Job; }
	}

	public int BaseJob
	{
		get { return Property == null ? 0 : Property.BaseJob; }
	}

	public int Level
	{
		get { return Property == null ? 0 : Property.Level; }
	}

	public int MilitaryLevel
	{
		get
		{
			sdPlayerProperty kProperty = Property as sdPlayerProperty;
			return kProperty == null ? 0 : kProperty.MilitaryLevel;
		}
	}

	public Animation AnimController
	{
		get { return mAnimController; }
	}

	public CharacterController MotionController
	{
		get { return mMotionController; }
		set { mMotionController = value; }
	}

	public AutoFight AutoFightSystem
	{
		get { return mAutoFight; }
	}

	public Vector3 TargetFaceDirection
	{
		get { return mTargetFaceDirection; }
		set { mTargetFaceDirection = value; }
	}

	public sdActorProperty GetProperty()
	{
		return Property;
	}

	public ERoleJob GetJob()
	{
		return (ERoleJob)Job;
	}

	public Vector3 GetDirection()
	{
		return mFaceDirection;
	}

	public virtual sdHashtable GetSkillProperty()
	{
		return mSkillProperty;
	}

	/// <summary>
	/// MoveSpeed is kept in thousandths, so 5000 gives 5 units a second.
	/// </summary>
	public virtual float GetMoveSpeed()
	{
		if (Property == null)
		{
			return 0f;
		}
		return Property.MoveSpeed * 0.001f;
	}

	/// <summary>
	/// BodySize is kept in thousandths as well.
	/// </summary>
	public float getRadius()
	{
		if (Property == null || Property.BodySize <= 0)
		{
			return 0.5f;
		}
		return Property.BodySize * 0.001f;
	}

	public bool IsActive()
	{
		return GetCurrentHP() > 0 && gameObject.activeInHierarchy;
	}

	/// <summary>
	/// A party dungeon starts with no free revival used.
	/// </summary>
	public void Initialize_resurrection()
	{
		m_resurrection_cnt = 0;
		Show_resurrection_collider(false);
		Show_resurrection_gauge(false);
	}

	/// <summary>
	/// The revival mark, its gauge and the bar over the head only show.
	/// </summary>
	public void Show_resurrection_collider(bool bShow)
	{
	}

	public void Set_resurrection_collider_state(bool bEnable)
	{
	}

	public void Show_resurrection_gauge(bool bShow)
	{
	}

	public void Set_resurrection_gauge(byte value)
	{
	}

	public void ShowHPBar(bool bShow)
	{
	}

	/// <summary>
	/// Marks the actor as standing in the way of path finding; the walk goes straight to its point,
	/// so nothing reads the mark.
	/// </summary>
	public void Inject(bool bImmediately)
	{
	}

	public void UnInject(bool bImmediately)
	{
	}

	/// <summary>
	/// The job's clips come with the model, so there is nothing more to load.
	/// </summary>
	public void LoadAnimationFile(int iJob)
	{
	}

	public void AddSP(int iSP)
	{
		if (Property == null)
		{
			return;
		}
		Property.SP = Mathf.Clamp(Property.SP + iSP, 0, Property.MaxSP);
	}

	public void SetCurrentHP(int iHP)
	{
		if (Property == null)
		{
			return;
		}
		int iOld = Property.HP;
		Property.HP = Mathf.Clamp(iHP, 0, Property.MaxHP);
		if (iOld > 0 && Property.HP <= 0)
		{
			OnDead();
		}
	}

	public void Recovery_hp()
	{
		SetCurrentHP(GetMaxHP());
	}

	public void Recovery_all_pets_hp()
	{
		for (int i = 0; i < Retainer.Count; i++)
		{
			if (Retainer[i] != null)
			{
				Retainer[i].Recovery_hp();
			}
		}
	}

	public void Kill_all_pet()
	{
		for (int i = 0; i < Retainer.Count; i++)
		{
			if (Retainer[i] != null)
			{
				Retainer[i].AddHP(-Retainer[i].GetCurrentHP());
			}
		}
	}

	public void Stop_action_all_pet()
	{
		for (int i = 0; i < Retainer.Count; i++)
		{
			if (Retainer[i] != null)
			{
				Retainer[i].OnActionStopMove();
				if (Retainer[i].AutoFightSystem != null)
				{
					Retainer[i].AutoFightSystem.Enable = false;
				}
				if (Retainer[i] is sdGameMonster)
				{
					((sdGameMonster)Retainer[i]).useAI = false;
				}
			}
		}
	}

	public void OnActionStopMove()
	{
		_moveVector = Vector3.zero;
		logicTSM.nextState = null;
		logicTSM.ForceStop();
	}

	/// <summary>
	/// Tells acb, the network game's listener when there is one, what this actor did.
	/// </summary>
	public virtual void OnAction(ActionType type, params object[] userdata)
	{
		if (acb != null)
		{
			acb(this, type, userdata);
		}
	}

	/// <summary>
	/// Its auto-fight hears who hit it.
	/// </summary>
	public override int OnHurt(DamageResult dr)
	{
		int iDamage = base.OnHurt(dr);
		if (mAutoFight != null && dr.attracker != null && dr.damage > 0)
		{
			mAutoFight.OnHurt(dr.attracker);
		}
		return iDamage;
	}

	/// <summary>
	/// Replays an action another client reported for this actor.
	/// </summary>
	public virtual void DoAction(ActionType type, object[] userdata)
	{
	}

	/// <summary>
	/// Takes the skills of its skill rows that are cast, each under its class (the skill whatever its
	/// level) with the class's action from the skill action table; a skill without an action cannot
	/// be cast and is left out.
	/// </summary>
	public void InitSkill()
	{
		sdHashtable kSkillProperty = GetSkillProperty();
		for (int i = 0; kSkillProperty != null && i < kSkillProperty.Count; i++)
		{
			sdSkillProperty kRow = kSkillProperty.ValueByIndex(i) as sdSkillProperty;
			sdSkillAction kAction = sdConfDataMgr.Instance().m_MonsterSkillAction[kRow.dwClassID] as sdSkillAction;
			if (kRow.byIsPassive != 0 || kAction == null || skillTree.getSkill(kRow.dwClassID) != null)
			{
				continue;
			}
			sdSkill kSkill = new sdSkill(kRow.dwClassID, kRow.dwCooldown);
			sdBaseState kState = new sdBaseState();
			kState.info = kAction.animation;
			kState.stateData = kAction;
			kSkill.actionStateList.Add(kState);
			skillTree.Add(kSkill);
		}
	}

	public bool CastSkill(int id)
	{
		int result = -1;
		return CastSkill(id, ref result);
	}

	public bool CastSkill(int id, Vector3 dir)
	{
		TargetFaceDirection = dir;
		return CastSkill(id);
	}

	/// <summary>
	/// Queues the skill's first action when the actor lives, may cast, has the SP for it and the
	/// skill is ready; the skill then cools down and its SP is spent.
	/// </summary>
	public bool CastSkill(int id, ref int result)
	{
		sdSkill skill = skillTree.getSkill(id);
		if (skill == null || skill.isPassive || skill.skillState != (int)sdSkill.SkillState.Prepare)
		{
			return false;
		}
		if (GetCurrentHP() <= 0 || CheckDebuffState(ECreatureActionState.CREATURE_ACTION_STATE_LIMIT_SKILL) || CheckDebuffState(ECreatureActionState.CREATURE_ACTION_STATE_STUN))
		{
			return false;
		}
		sdBaseState state = skill.GetFirstValidAction(actorType);
		if (state == null || Property == null || Property.SP < state.GetCostSP())
		{
			return false;
		}
		AddSP(-state.GetCostSP());
		state.skill = skill;
		skill.StartCooldown();
		logicTSM.nextState = state;
		result = 0;
		return true;
	}

	/// <summary>
	/// Turns the actor to face dir; with bImmediately the turn is also where it keeps facing.
	/// </summary>
	public void spinToTargetDirection(Vector3 dir, bool bImmediately = false)
	{
		dir.y = 0f;
		if (dir == Vector3.zero)
		{
			return;
		}
		dir.Normalize();
		mFaceDirection = dir;
		if (bImmediately)
		{
			mTargetFaceDirection = dir;
		}
		transform.rotation = Quaternion.LookRotation(dir);
	}

	public void moveInternal(Vector3 dir, float fDistance)
	{
		transform.position += dir * fDistance;
	}

	protected virtual void Update()
	{
		UpdateBuff();
		skillTree.tick();
		if (mAutoFight != null)
		{
			mAutoFight.Update();
		}
		logicTSM.Update();
		UpdateMove();
	}

	/// <summary>
	/// Walks along _moveVector while alive, free to move and not busy with an action.
	/// </summary>
	protected void UpdateMove()
	{
		if (mTargetFaceDirection != mFaceDirection)
		{
			spinToTargetDirection(mTargetFaceDirection, true);
		}
		if (_moveVector == Vector3.zero || GetCurrentHP() <= 0 || logicTSM.currentState != null)
		{
			return;
		}
		if (CheckDebuffState(ECreatureActionState.CREATURE_ACTION_STATE_STAY) || CheckDebuffState(ECreatureActionState.CREATURE_ACTION_STATE_HOLD) || CheckDebuffState(ECreatureActionState.CREATURE_ACTION_STATE_STUN))
		{
			return;
		}
		spinToTargetDirection(_moveVector, true);
		moveInternal(_moveVector.normalized, GetMoveSpeed() * Time.deltaTime);
	}
}
