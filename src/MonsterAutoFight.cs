using UnityEngine;

/// <summary>
/// Auto-fight of a monster: it notices enemies within EyeDistance and chases them within
/// ChaseDistance; its behaviour graph hears each change of target.
/// </summary>
public class MonsterAutoFight : AutoFight
{
	protected float mEyeDistance = 8f;

	protected float mChaseDistance = 16f;

	protected sdBehaviourAdvancedState mBehaviourAdvancedState;

	public MonsterAutoFight()
	{
		mAutoState = new MonsterAutoState();
		mBehaviourAdvancedState = new sdBehaviourAdvancedState(this);
	}

	public sdGameMonster Monster
	{
		get { return mActor as sdGameMonster; }
	}

	public float EyeDistance
	{
		get { return mEyeDistance; }
		set { mEyeDistance = value; }
	}

	public float ChaseDistance
	{
		get { return mChaseDistance; }
		set { mChaseDistance = value; }
	}

	public sdBehaviourAdvancedState BehaviourAdvancedState
	{
		get { return mBehaviourAdvancedState; }
	}

	public override void Update()
	{
		base.Update();
		mBehaviourAdvancedState.Update();
	}

	public override void OnChangeTarget(sdActorInterface kPreviousTarget, sdActorInterface kTarget)
	{
		mBehaviourAdvancedState.OnChangeTarget(kPreviousTarget, kTarget);
	}
}
