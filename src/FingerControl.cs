using UnityEngine;

/// <summary>
/// The player's control of the main character: it walks the character to points it is given and,
/// in auto mode, lets it fight by itself.
/// </summary>
public class FingerControl : AutoFight
{
	public PlayerAutoState mPlayerAutoState = new PlayerAutoState();

	public FingerControl()
	{
		mAutoState = mPlayerAutoState;
	}

	public void ResearchTarget()
	{
		mPlayerAutoState.ResearchTarget(this);
	}

	public void StopMove_ClearPath()
	{
		mPlayerAutoState.StopMove(this);
		if (mActor != null)
		{
			mActor._moveVector = Vector3.zero;
		}
	}
}
