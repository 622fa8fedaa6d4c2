using UnityEngine;

/// <summary>
/// What a monster's behaviour triggers read: the event being handled, the target before and after,
/// the HP change, and how many of its summons live.
/// </summary>
public class sdBehaviourStateBlock
{
	protected EBehaviourStateEventType mBehaviourStateEventType = EBehaviourStateEventType.enBSET_Unknown;
	protected sdActorInterface mPreviousTarget = null;
	protected sdActorInterface mTarget = null;
	protected int mChangeHP = 0;
	protected int mMaxHP = 0;
	protected int mSummonedCount = 0;
	protected int mKilledCount = 0;

	public EBehaviourStateEventType BehaviourStateEventType
	{
		get { return mBehaviourStateEventType; }
		set { mBehaviourStateEventType = value; }
	}

	public sdActorInterface PreviousTarget
	{
		get { return mPreviousTarget; }
		set { mPreviousTarget = value; }
	}

	public sdActorInterface Target
	{
		get { return mTarget; }
		set { mTarget = value; }
	}

	public int ChangeHP
	{
		get { return mChangeHP; }
		set { mChangeHP = value; }
	}

	public int MaxHP
	{
		get { return mMaxHP; }
		set { mMaxHP = value; }
	}

	public int SummonedCount
	{
		get { return mSummonedCount; }
		set { mSummonedCount = value; }
	}

	public int KilledCount
	{
		get { return mKilledCount; }
		set { mKilledCount = value; }
	}

	/// <summary>
	/// Distance from the monster to its nearest enemy, or float.MaxValue when there is none.
	/// </summary>
	public float UpdateDistanceOfNearestEnemy(sdBehaviourAdvancedState kBehaviourAdvancedState)
	{
		MonsterAutoFight kAutoFight = kBehaviourAdvancedState.MonsterAutoFightComponent;
		sdActorInterface kEnemy = kAutoFight.FindNearestEnemy(float.MaxValue, true);
		if (kEnemy == null)
		{
			return float.MaxValue;
		}
		return kAutoFight.CalcDistance(kAutoFight.Actor, kEnemy);
	}

	/// <summary>
	/// Distance from the monster to the nearest other living actor of its group, or float.MaxValue.
	/// </summary>
	public float UpdateDistanceOfNearestFriend(sdBehaviourAdvancedState kBehaviourAdvancedState)
	{
		float fNearest = float.MaxValue;
		MonsterAutoFight kAutoFight = kBehaviourAdvancedState.MonsterAutoFightComponent;
		sdGameActor kActor = kAutoFight.Actor;
		foreach (sdActorInterface kFriend in Object.FindObjectsOfType<sdActorInterface>())
		{
			if (kFriend == kActor || kFriend.GetCurrentHP() <= 0 || kFriend.GetGroupID() != kActor.GetGroupID())
			{
				continue;
			}
			float fDistance = kAutoFight.CalcDistance(kActor, kFriend);
			if (fDistance < fNearest)
			{
				fNearest = fDistance;
			}
		}
		return fNearest;
	}
}
