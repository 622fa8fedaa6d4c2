using UnityEngine;

/// <summary>
/// The player's own character. It is driven by the touch input's FingerControl, which walks it
/// where it is sent and, in auto mode, fights for it.
/// </summary>
public class sdMainChar : sdGameActor_Impl
{
	public byte Gender
	{
		get { return Property == null ? (byte)0 : (byte)Property.Sex; }
	}

	public byte HairStyle
	{
		get { return PlayerProperty == null ? (byte)0 : PlayerProperty.HairStyle; }
	}

	public byte SkinColor
	{
		get { return PlayerProperty == null ? (byte)0 : PlayerProperty.SkinColor; }
	}

	public bool WithAvatar
	{
		get { return PlayerProperty != null && PlayerProperty.WithAvatar == 1; }
	}

	sdPlayerProperty PlayerProperty
	{
		get { return Property as sdPlayerProperty; }
	}

	protected override void Start()
	{
		actorType = ActorType.AT_Player;
		groupid = GroupIDType.GIT_PlayerA;
		FingerControl kFingerControl = Singleton<sdGlobalDatabase>.Instance.GetFingerControl();
		mAutoFight = kFingerControl != null ? kFingerControl : new FingerControl();
		mAutoFight.Actor = this;
	}
}
