using UnityEngine;

/// <summary>
/// Auto-fight of a PVP rival: its one target is the player it fights.
/// </summary>
public class PVPAutoFight : AutoFight
{
	protected sdActorInterface mTarget;

	public sdActorInterface Target
	{
		get { return mTarget; }
		set { mTarget = value; }
	}
}
