using UnityEngine;

/// <summary>
/// The main character's auto state. A point set by SetPoint is walked to first and its callback
/// told on arrival; otherwise, in the level's auto mode or for a skill of the fight HUD, it fights
/// like any auto state.
/// </summary>
public class PlayerAutoState : AutoState
{
	protected MovePointState mMovePoint = new MovePointState();

	protected MovePointNotify mMovePointNotify;

	protected int mMovePointID;

	public PlayerAutoState()
	{
	}

	public void SetPoint(Vector3 vPosition, AutoFight kAutoFight, MovePointNotify kNotify, int iID)
	{
		mMovePointNotify = kNotify;
		mMovePointID = iID;
		mMovePoint.DstPosition = vPosition;
		mMovePoint.ReachType = EReachType.RT_ByDistance;
		mMovePoint.MinDistance = 0.5f;
		mMovePoint.Active(true, kAutoFight);
	}

	public void StopMove(AutoFight kAutoFight)
	{
		mMovePointNotify = null;
		if (mMovePoint.Active())
		{
			mMovePoint.Active(false, kAutoFight);
		}
	}

	/// <summary>
	/// Lets the target go, so that the next update searches again at once.
	/// </summary>
	public void ResearchTarget(AutoFight kAutoFight)
	{
		if (mTargetState.Active())
		{
			mTargetState.Active(false, kAutoFight);
		}
		mAccumResearchTime = 1f;
	}

	/// <summary>
	/// A skill of the fight HUD goes first on the target (the nearest enemy when there is none),
	/// which the main character fights, out of auto mode too, until it has cast the skill.
	/// </summary>
	public void SetManualSkill(int iSkillID)
	{
		mTargetState.ManualSkill = iSkillID;
		if (!mTargetState.Active())
		{
			mAccumResearchTime = 1f;
		}
	}

	public override void Update(AutoFight kAutoFight)
	{
		if (mMovePoint.Active())
		{
			mMovePoint.Update(kAutoFight);
			if (!mMovePoint.Active() && mMovePointNotify != null)
			{
				MovePointNotify kNotify = mMovePointNotify;
				mMovePointNotify = null;
				kNotify(mMovePointID);
			}
			return;
		}
		if ((sdGameLevel.instance != null && sdGameLevel.instance.AutoMode) || mTargetState.ManualSkill != 0)
		{
			base.Update(kAutoFight);
		}
	}
}
