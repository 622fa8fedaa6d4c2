using UnityEngine;

/// <summary>
/// Auto-fight of a helper fighting beside the player: it follows its Master within FollowDistance,
/// notices enemies within EyeDistance and comes back when it strays past BattleFollowDistance.
/// </summary>
public class AssistAutoFight : AutoFight
{
	protected float mEyeDistance = 8f;

	protected float mFollowDistance = 3f;

	protected float mBattleFollowDistance = 15f;

	public AssistAutoFight()
	{
		mAutoState = new AssistAutoState();
	}

	/// <summary>
	/// Setting the actor hands its skills to the auto state.
	/// </summary>
	public override sdGameActor Actor
	{
		get { return mActor; }
		set
		{
			mActor = value;
			((AssistAutoState)mAutoState).SetSkill(value);
		}
	}

	public float EyeDistance
	{
		get { return mEyeDistance; }
		set { mEyeDistance = value; }
	}

	public float FollowDistance
	{
		get { return mFollowDistance; }
		set { mFollowDistance = value; }
	}

	public float BattleFollowDistance
	{
		get { return mBattleFollowDistance; }
		set { mBattleFollowDistance = value; }
	}
}
