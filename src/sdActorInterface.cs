using System.Collections.Generic;
using UnityEngine;
using static HeaderProto;

/// <summary>
/// Base of every actor: its kind and group, its stats, its HP, the action states it is held in and
/// the buffs on it, and the damage and healing it has taken.
/// </summary>
public class sdActorInterface : sdBaseTrigger
{
	/// <summary>
	/// The stat names by EProperty id; ids with no stat are empty.
	/// </summary>
	public static string[] BasePropertyName = new string[]
	{
		"Str", "Int", "Dex", "Sta", "Fai", "MaxHP", "MaxSP", "HPTick", "SPTick", "AtkDmgMin",
		"AtkDmgMax", "Def", "IceAtt", "FireAtt", "PoisonAtt", "ThunderAtt", "IceDef", "FireDef", "PoisonDef", "ThunderDef",
		"Pierce", "Hit", "Dodge", "Cri", "Flex", "CriDmg", "CriDmgDef", "BodySize", "AttSize", "AttSpeedModPer",
		"MoveSpeedModPer", "PiercePer", "HitPer", "DodgePer", "CriPer", "FlexPer", "AttSpeed", "MoveSpeed", "MaxEP", "MaxAP",
		"ExpPer", "MoneyPer", "", "", "", "", "", "", "", "",
		"", "", "", "", "", "", "", "", "", "",
		"", "", "", "", "HP", "SP", "Money", "BindingBadge", "Badge", "MakeDmg",
		"MakeAtt", "MakeIce", "MakeFire", "MakePoison", "MakeThunder", "MakeShufu", "MakeHunshui", "MakeHunmi", "MakeDef", "HitSPTick",
		"CheckTime",
	};

	public ActorType actorType = ActorType.AT_None;

	public GroupIDType groupid = GroupIDType.GIT_MonsterA;

	protected sdActorProperty mProperty = null;

	public int receiveDamage = 0;

	public int receiveHealth = 0;

	public NotifyKilledDelegate NotifyKilled;

	protected int[] mDebuffState = new int[(int)ECreatureActionState.CREATURE_ACTION_STATE_SOUL_STONE + 1];

	protected Dictionary<int, float> mBuff = new Dictionary<int, float>();

	public virtual sdActorProperty Property
	{
		get { return mProperty; }
		set { mProperty = value; }
	}

	public ActorType GetActorType()
	{
		return actorType;
	}

	public GroupIDType GetGroupID()
	{
		return groupid;
	}

	public virtual int GetCurrentHP()
	{
		if (Property == null)
		{
			return 0;
		}
		return Property.HP;
	}

	public virtual int GetMaxHP()
	{
		if (Property == null)
		{
			return 0;
		}
		return Property.MaxHP;
	}

	/// <summary>
	/// HP stays between 0 and MaxHP. Healing counts in receiveHealth and damage in receiveDamage;
	/// the hit that takes the last HP tells NotifyKilled.
	/// </summary>
	public virtual void AddHP(int iHP)
	{
		if (Property == null)
		{
			return;
		}
		int iOld = Property.HP;
		if (iOld <= 0 && iHP <= 0)
		{
			return;
		}
		Property.HP = Mathf.Clamp(iOld + iHP, 0, Property.MaxHP);
		if (iHP > 0)
		{
			receiveHealth += Property.HP - iOld;
		}
		else
		{
			receiveDamage += iOld - Property.HP;
		}
		if (iOld > 0 && Property.HP <= 0)
		{
			OnDead();
		}
	}

	/// <summary>
	/// Takes a hit (a negative damage heals). A dodged hit or one while unbeatable takes nothing.
	/// The attacker counts what it dealt, and what went past the HP left as excess.
	/// </summary>
	public virtual int OnHurt(DamageResult dr)
	{
		if (dr.bDodge || (dr.damage > 0 && CheckDebuffState(ECreatureActionState.CREATURE_ACTION_STATE_UNBEAT)))
		{
			ShowBubble(dr.bDodge ? ImageFontWnd.BubbleType.eBT_Miss : ImageFontWnd.BubbleType.eBT_Immunity, 0, dr.attracker);
			return 0;
		}
		int iHP = GetCurrentHP();
		AddHP(-dr.damage);
		ShowBubble(dr.bubbleType, dr.damage, dr.attracker);
		sdGameActor kAttacker = dr.attracker as sdGameActor;
		if (kAttacker != null)
		{
			if (dr.damage > 0)
			{
				kAttacker.castDamage += dr.damage;
				kAttacker.castDamageExcess += System.Math.Max(dr.damage - iHP, 0);
			}
			else
			{
				kAttacker.castHealth -= dr.damage;
				kAttacker.castHealthExcess += System.Math.Max(iHP - dr.damage - GetMaxHP(), 0);
			}
		}
		return dr.damage;
	}

	/// <summary>
	/// The fight HUD's number window shows the hit over the actor: a miss or immunity, healing, the
	/// hits the main character takes, a pet's hits and everyone else's, each critical one bigger.
	/// </summary>
	protected void ShowBubble(ImageFontWnd.BubbleType eType, int iDamage, sdActorInterface kAttacker)
	{
		ImageFontWnd kNumWnd = Object.FindObjectOfType(typeof(ImageFontWnd)) as ImageFontWnd;
		if (kNumWnd == null)
		{
			return;
		}
		bool bCrit = eType == ImageFontWnd.BubbleType.eBT_CriticalBaseHurt || eType == ImageFontWnd.BubbleType.eBT_CriticalSkillHurt;
		if (eType == ImageFontWnd.BubbleType.eBT_Miss || eType == ImageFontWnd.BubbleType.eBT_Dodge)
		{
			kNumWnd.CreateSelfMissImage(gameObject);
		}
		else if (eType == ImageFontWnd.BubbleType.eBT_Immunity)
		{
			kNumWnd.CreateImmunityImage(gameObject);
		}
		else if (eType == ImageFontWnd.BubbleType.eBT_AddHp)
		{
			kNumWnd.CreateHPIncNumber(-iDamage, gameObject);
		}
		else if (this == Singleton<sdGlobalDatabase>.Instance.mainChar)
		{
			if (bCrit)
			{
				kNumWnd.CreateSelfDamageCritNumber(iDamage, gameObject);
			}
			else
			{
				kNumWnd.CreateSelfDamageNumber(iDamage, gameObject);
			}
		}
		else if (kAttacker != null && kAttacker.actorType == ActorType.AT_Pet)
		{
			kNumWnd.CreatePetDamageNumber(iDamage, gameObject, bCrit);
		}
		else if (bCrit)
		{
			kNumWnd.CreateTargetDamageCritNumber(iDamage, gameObject);
		}
		else
		{
			kNumWnd.CreateTargetDamageNormNumber(iDamage, gameObject);
		}
	}

	protected virtual void OnDead()
	{
		if (NotifyKilled != null)
		{
			NotifyKilled(this);
		}
	}

	/// <summary>
	/// States are counted, so a state added twice holds until it is removed twice.
	/// </summary>
	public virtual void AddDebuffState(ECreatureActionState eState)
	{
		mDebuffState[(int)eState]++;
	}

	public virtual void RemoveDebuffState(ECreatureActionState eState)
	{
		if (mDebuffState[(int)eState] > 0)
		{
			mDebuffState[(int)eState]--;
		}
	}

	public bool CheckDebuffState(ECreatureActionState eState)
	{
		return mDebuffState[(int)eState] > 0;
	}

	/// <summary>
	/// A buff lives iLife milliseconds; 0 keeps it until it is removed. Adding it again renews it.
	/// </summary>
	public virtual bool AddBuff(int templateId, int life, sdActorInterface casterActor)
	{
		mBuff[templateId] = life > 0 ? Time.time + life * 0.001f : 0f;
		return true;
	}

	public virtual bool RemoveBuff(int id)
	{
		return mBuff.Remove(id);
	}

	/// <summary>
	/// Takes off every buff, or with bAll false only those with a life.
	/// </summary>
	public void ClearBuff(bool bAll = true)
	{
		if (bAll)
		{
			mBuff.Clear();
			return;
		}
		List<int> timed = new List<int>();
		foreach (KeyValuePair<int, float> kv in mBuff)
		{
			if (kv.Value > 0f)
			{
				timed.Add(kv.Key);
			}
		}
		for (int i = 0; i < timed.Count; i++)
		{
			RemoveBuff(timed[i]);
		}
	}

	/// <summary>
	/// With no check type anything passes; otherwise the actor must hold the buff.
	/// </summary>
	public bool CheckBuff(int checkType, int buffId)
	{
		if (checkType == (int)ECheckBuffType.CHECK_BUFF_NONE)
		{
			return true;
		}
		return mBuff.ContainsKey(buffId);
	}

	protected void UpdateBuff()
	{
		List<int> ended = null;
		foreach (KeyValuePair<int, float> kv in mBuff)
		{
			if (kv.Value > 0f && kv.Value <= Time.time)
			{
				if (ended == null)
				{
					ended = new List<int>();
				}
				ended.Add(kv.Key);
			}
		}
		if (ended != null)
		{
			for (int i = 0; i < ended.Count; i++)
			{
				RemoveBuff(ended[i]);
			}
		}
	}

	/// <summary>
	/// Loads an effect and shows it for fLife seconds: on kNode when bRotate is set, else at the
	/// node's place (or at vPos in the world when there is no node).
	/// </summary>
	public static void AddHitEffect(string strEffect, Transform kNode, float fLife, Vector3 vPos, bool bRotate = false, int iReserved = 0)
	{
		ResLoadParams param = new ResLoadParams();
		param.pos = vPos;
		param.scale = Vector3.one;
		param.rot = Quaternion.identity;
		param.userdata0 = kNode;
		param.userdata1 = fLife;
		param.userdata2 = bRotate;
		Singleton<sdResourceMgr>.Instance.LoadResource(strEffect, OnLoadHitEffect, param);
	}

	public static void OnLoadHitEffect(ResLoadParams param, Object obj)
	{
		if (obj == null)
		{
			return;
		}
		GameObject kEffect = Object.Instantiate(obj) as GameObject;
		if (kEffect == null)
		{
			return;
		}
		Transform kNode = param.userdata0 as Transform;
		if (kNode != null && (bool)param.userdata2)
		{
			kEffect.transform.parent = kNode;
			kEffect.transform.localPosition = param.pos;
			kEffect.transform.localRotation = param.rot;
		}
		else
		{
			kEffect.transform.position = kNode != null ? kNode.position + param.pos : param.pos;
		}
		kEffect.transform.localScale = param.scale;
		sdAutoDestory kAutoDestory = kEffect.GetComponent<sdAutoDestory>();
		if (kAutoDestory == null)
		{
			kAutoDestory = kEffect.AddComponent<sdAutoDestory>();
		}
		kAutoDestory.Life = (float)param.userdata1;
	}
}
