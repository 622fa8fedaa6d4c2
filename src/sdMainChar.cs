using UnityEngine;

/// <summary>
/// The player's own character. It is driven by the touch input's FingerControl, which walks it
/// where it is sent and, in auto mode, fights for it.
/// </summary>
public class sdMainChar : sdGameActor
{
	protected virtual void Start()
	{
		actorType = ActorType.AT_Player;
		groupid = GroupIDType.GIT_PlayerA;
		FingerControl kFingerControl = Singleton<sdGlobalDatabase>.Instance.GetFingerControl();
		mAutoFight = kFingerControl != null ? kFingerControl : new FingerControl();
		mAutoFight.Actor = this;
	}
}
