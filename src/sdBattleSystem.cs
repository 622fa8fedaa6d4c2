using System.Collections.Generic;
using UnityEngine;
using static HeaderProto;

/// <summary>
/// Resolves attacks: who an action reaches around a point, and the hit, critical and damage (or
/// healing) each one takes.
/// </summary>
public class sdBattleSystem
{
	public virtual bool init()
	{
		return true;
	}

	public virtual void finl()
	{
	}

	/// <summary>
	/// The action reaches the actors of its target type within its area around vCenter: nAoeArea,
	/// else a skill's CastDistance (both in thousandths), and a unit more for the bodies; at most
	/// wAoeAimNum of them, nearest first. The hook hears them and says how
	/// many hits count, which is returned; each then takes the hit.
	/// </summary>
	public int DoSDAttack(sdActorInterface kAttacker, sdBaseAction kAction, Vector3 vCenter, int iHitPointIndex, sdAttackCB kCallback, int iID, AttackType eAttackType)
	{
		if (kAttacker == null || kAction == null)
		{
			return 0;
		}
		int iArea = kAction.nAoeArea;
		if (iArea <= 0 && kAction is sdBaseSkillAction)
		{
			iArea = ((sdBaseSkillAction)kAction).CastDistance;
		}
		float fArea = iArea * 0.001f + 1f;
		List<sdActorInterface> lstTarget = sdGameLevel.instance.actorMgr.FindActor(kAttacker, (ESkillObjType)kAction.byTargetType, vCenter, Vector3.zero, (int)ESkillAreaType.SKILL_AREA_TYPE_ROUND, 0, fArea, true);
		lstTarget.Sort((a, b) => Vector3.Distance(a.transform.position, vCenter).CompareTo(Vector3.Distance(b.transform.position, vCenter)));
		if (kAction.wAoeAimNum > 0 && lstTarget.Count > kAction.wAoeAimNum)
		{
			lstTarget.RemoveRange(kAction.wAoeAimNum, lstTarget.Count - kAction.wAoeAimNum);
		}
		if (lstTarget.Count == 0)
		{
			return 0;
		}
		int iHit = lstTarget.Count;
		if (kCallback != null)
		{
			iHit = kCallback.OnHit(kAttacker, lstTarget, iHitPointIndex, null, (ESkillEffect)kAction.bySkillEffect);
		}
		for (int i = 0; i < lstTarget.Count; i++)
		{
			Hit(kAttacker, lstTarget[i], kAction, iHitPointIndex, iID, eAttackType);
		}
		return iHit;
	}

	/// <summary>
	/// A hit lands by the attacker's Hit against the target's Dodge plus the action's dwHitPer (all
	/// out of 10000). The damage is the attack power (between AtkDmgMin and AtkDmgMax) times the
	/// hit point's dwAtkPowerPer_10_ (out of 10000, 10000 when unset) plus its dwDmg_10_, less the
	/// target's Def unless the action ignores it, at least 1; a critical multiplies it by CriDmg
	/// (out of 10000). A healing action heals that much instead.
	/// </summary>
	protected void Hit(sdActorInterface kAttacker, sdActorInterface kTarget, sdBaseAction kAction, int iHitPointIndex, int iID, AttackType eAttackType)
	{
		sdActorProperty kAttack = kAttacker.Property;
		sdActorProperty kDefend = kTarget.Property;
		if (kAttack == null || kDefend == null)
		{
			return;
		}
		DamageResult dr = new DamageResult();
		dr.attracker = kAttacker;
		dr.attackID = iID;
		dr.attackType = eAttackType;
		dr.DamageEffect = (ESkillEffect)kAction.bySkillEffect;
		int iPowerPer = Slot(kAction.dwAtkPowerPer_10_, iHitPointIndex, 10000);
		int iDamage = Random.Range(kAttack.AtkDmgMin, kAttack.AtkDmgMax + 1) * iPowerPer / 10000 + Slot(kAction.dwDmg_10_, iHitPointIndex, 0);
		if (dr.DamageEffect == ESkillEffect.SKILL_EFFECT_CURE_HP)
		{
			dr.damage = -iDamage;
			dr.bubbleType = ImageFontWnd.BubbleType.eBT_AddHp;
			kTarget.OnHurt(dr);
			return;
		}
		int iHitPer = 10000 + kAttack.Hit + kAction.dwHitPer - kDefend.Dodge;
		if (Random.Range(0, 10000) >= iHitPer)
		{
			dr.bDodge = true;
			dr.bubbleType = ImageFontWnd.BubbleType.eBT_Miss;
			kTarget.OnHurt(dr);
			return;
		}
		if (kAction.byIgnoreDef == 0)
		{
			iDamage -= kDefend.Def;
		}
		iDamage = System.Math.Max(iDamage, 1);
		dr.isSuper = Random.Range(0, 10000) < kAttack.Cri + kAction.dwCriticalPer;
		if (dr.isSuper)
		{
			iDamage = iDamage * System.Math.Max(kAttack.CriDmg + kAction.dwCriticalDmgPer, 10000) / 10000;
		}
		dr.damage = iDamage;
		dr.bubbleType = dr.isSuper ? ImageFontWnd.BubbleType.eBT_CriticalSkillHurt : ImageFontWnd.BubbleType.eBT_SkillHurt;
		kTarget.OnHurt(dr);
	}

	static int Slot(int[] values, int index, int fallback)
	{
		if (values == null || index < 0 || index >= values.Length || values[index] == 0)
		{
			return fallback;
		}
		return values[index];
	}
}
