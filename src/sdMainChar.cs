using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's own character. It is driven by the touch input's FingerControl, which walks it
/// where it is sent and, in auto mode, fights for it.
/// </summary>
public class sdMainChar : sdGameActor_Impl
{
	public Hashtable fashionInfo = new Hashtable();

	public bool Invulnerability = false;

	protected sdActorProperty mPreTutorialProperty;

	public GameObject m_avatar;

	public List<string> m_itemMeshList = new List<string>();

	public ulong GuildID
	{
		get { return mGuildID; }
	}

	public int VipLevel
	{
		get { return mVipLevel; }
	}

	public byte Gender
	{
		get { return Property == null ? (byte)0 : (byte)Property.Sex; }
		set
		{
			if (Property != null)
			{
				Property.Sex = value;
			}
		}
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
		get { return Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp != null && Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.WithAvatar == 1; }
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
		InitSkill();
	}

	/// <summary>
	/// While invulnerable, hits take nothing.
	/// </summary>
	public override int OnHurt(DamageResult dr)
	{
		if (Invulnerability && dr.damage > 0)
		{
			return 0;
		}
		return base.OnHurt(dr);
	}

	/// <summary>
	/// Falling in a stage loses it.
	/// </summary>
	protected override void OnDead()
	{
		base.OnDead();
		if (sdGameLevel.instance != null && sdGameLevel.instance.tuiTuLogic != null)
		{
			sdGameLevel.instance.tuiTuLogic.ShowFightFail();
		}
	}

	/// <summary>
	/// The skills the server gave the player's role.
	/// </summary>
	public override sdHashtable GetSkillProperty()
	{
		return Singleton<sdGlobalDatabase>.Instance.MainCharSkillInfo;
	}

	public sdGameActor GetRetainer(ulong dbid)
	{
		for (int i = 0; i < Retainer.Count; i++)
		{
			if (Retainer[i] != null && Retainer[i].DBID == dbid)
			{
				return Retainer[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Takes the stats anew from the base property (after a level or gear change), keeping the HP
	/// and SP it had.
	/// </summary>
	public void RefreshProp()
	{
		sdPlayerProperty kBase = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp;
		if (kBase == null)
		{
			return;
		}
		sdActorProperty kOld = Property;
		Property = kBase.Clone();
		if (kOld != null)
		{
			Property.HP = System.Math.Min(kOld.HP, Property.MaxHP);
			Property.SP = System.Math.Min(kOld.SP, Property.MaxSP);
		}
	}

	/// <summary>
	/// Puts the fashion worn on the model, or takes it off the model; the look itself only shows.
	/// </summary>
	public void TakeFashionOn(bool bWith)
	{
		foreach (sdGameItem item in new ArrayList(fashionInfo.Values))
		{
			if (bWith)
			{
				item.TryTakeOn(this);
			}
			else
			{
				item.TryTakeOff(this);
			}
		}
		RefreshAvatar();
	}

	/// <summary>
	/// The tutorial fight begins: the stats the hero has are kept aside until it is cleared.
	/// </summary>
	public void SetTutorialData()
	{
		if (Property != null)
		{
			mPreTutorialProperty = Property.Clone();
		}
	}

	/// <summary>
	/// The tutorial is over: the hero has its stats from before it back.
	/// </summary>
	public void SetClearTutorialData()
	{
		if (mPreTutorialProperty != null)
		{
			Property = mPreTutorialProperty;
			mPreTutorialProperty = null;
		}
	}

	/// <summary>
	/// The look (gear and fashion on the model) only shows.
	/// </summary>
	public void RefreshAvatar()
	{
	}

	/// <summary>
	/// Puts an item's part on the model: the part's mesh counts as worn; the model itself only
	/// shows.
	/// </summary>
	public void changeAvatar(string strPath, string strPartName, string strAnchorName, int iTemplateID)
	{
		m_avatar = renderNode;
		if (!string.IsNullOrEmpty(strPartName) && !m_itemMeshList.Contains(strPartName))
		{
			m_itemMeshList.Add(strPartName);
		}
	}

	/// <summary>
	/// A copy shown as a manikin only shows.
	/// </summary>
	public void ShowManekin()
	{
	}

	/// <summary>
	/// Sounds are not played.
	/// </summary>
	public void PlayAudio(string strName, int iChannel)
	{
	}

	/// <summary>
	/// The glow of a worn avatar set's buff only shows.
	/// </summary>
	public void Refresh_avatar_set_buff_effect()
	{
	}

	/// <summary>
	/// Takes off the buffs that belong to one level only (IsSceneSave 0 in the buff table).
	/// </summary>
	public void ClearNoSceneSaveBuff()
	{
		List<int> lstRemove = new List<int>();
		foreach (int id in mBuff.Keys)
		{
			SBuffProperty kBuff = sdConfDataMgr.Instance().m_Buff[id] as SBuffProperty;
			if (kBuff == null || kBuff.IsSceneSave == 0)
			{
				lstRemove.Add(id);
			}
		}
		for (int i = 0; i < lstRemove.Count; i++)
		{
			RemoveBuff(lstRemove[i]);
		}
	}
}
