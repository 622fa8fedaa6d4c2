using UnityEngine;

/// <summary>
/// Auto-fight of a PVP rival: it keeps to Target, rolling out of the way on a cooldown.
/// </summary>
public class PVPAutoFight : AutoFight
{
	protected sdActorInterface mTarget;

	public PVPAutoFight()
	{
		mAutoState = new PVPAutoState();
	}

	/// <summary>
	/// Setting the actor hands its skills to a fresh auto state: a fight back from the pool may hold
	/// the roll or target of a rival whose level was unloaded.
	/// </summary>
	public override sdGameActor Actor
	{
		get { return mActor; }
		set
		{
			mActor = value;
			mAutoState = new PVPAutoState();
			((PVPAutoState)mAutoState).SetSkill(value);
		}
	}

	public sdActorInterface Target
	{
		get { return mTarget; }
		set { mTarget = value; }
	}

	/// <summary>
	/// Takes Target up again, as after a roll.
	/// </summary>
	public void ResearchTarget()
	{
		if (mTarget != null && mTarget.GetCurrentHP() > 0)
		{
			((PVPAutoState)mAutoState).SetTarget(mTarget, this);
		}
	}
}
