/*
 * Holds buff table rows as plain public fields: SBuffEffect describes one effect entry, and
 * SBuffProperty describes one buff template whose Clone returns a copy that shares no arrays with
 * it. Neither class checks or derives values; callers assign the fields directly and read them
 * back.
 */
using System;

/// <summary>
/// Every field is public and mutable, and the numeric fields start at zero on a new instance.
/// </summary>
public class SBuffEffect
{
	public int effectID;
	public int byEffectType;
	public int byEffectExplain;
	public int dwOperationID;
	public int dwOperationData;
	public int dwOperationData1;
	public int dwPeriodicData;
	public int dwEXData;
	/// <summary>
	/// Both description strings start empty rather than null, so a new instance can be read as text
	/// before it is filled in.
	/// </summary>
	public string szDescFirst = string.Empty;
	public string szDescSecond = string.Empty;
}

/// <summary>
/// Clone lets a caller change a copy's arrays without touching this template.
/// </summary>
public class SBuffProperty : ICloneable 
{
	public int dwTemplateId;
	
	public string szName_ROLE_NAME_LEN_;
	
	public string szDescription_DESCRIPTION_LEN_;
	
	public int dwClassID;
	
	public byte byLevel;
	
	public byte byClass;
	
	public byte bySubClass;
	
	public byte byProperty;
	
	public int nTotalTime;
	
	public int nPeriodicTime;
	
	public byte IsHide;
	
	public byte IsSave;
	
	public byte IsTiming;
	
	public byte IsShare;
	
	public byte IsSwap;
	
	public byte IsDeadHold;
	
	public byte IsRefresh;
	
	public byte IsAuraExclude;
	
	public byte IsSceneSave;
	
	public byte IsDebuff;
	
	public byte byDisperseWay;
	
	public int dwSwapFlag;
	
	public byte byEffectLevel;
	
	public byte byAugment;
	
	public int dwUseUpValue;

	public byte byAuraAimType;
	
	public int nArea;
	
	public byte byAuraCenterType;
	
	public int nAuraCenterData;
	
	public byte byAuraAreaType;
	
	public int nAuraAreaData;

	public byte byBuffEffect;

	public int dwCritical;

	public byte byIgnoreDefend;

	public int dwIgnoreDefendAmount;

	public int dwPhyDmg;
	
	public int dwAtkPowerPer;
	
	public int dwDamagePer;

	public int qwSpringFlag;
	
	/// <summary>
	/// These three arrays start null and get no length here, so they must be assigned before Clone
	/// is called, because Clone calls Clone on each one.
	/// </summary>
	public int[] bySpringCondition_4_;
	
	public int[] dwSrpingConditionParam_4_;
	
	public int[] adwBuffEffect_8_;
	
	public string icon;
	
	public string Effect;
	
	public byte Dummy;

    public byte EffectRotate;

	/// <summary>
	/// Builds a new object field by field. Strings are shared by reference, which is harmless
	/// because strings are immutable. Each int array is cloned, so writing copy.adwBuffEffect_8_[0]
	/// leaves the original unchanged. A field added to the class must also be added here, or the
	/// copy keeps that field's default.
	/// </summary>
	public virtual object Clone() 
	{
		return new SBuffProperty 
		{
			dwTemplateId = dwTemplateId,
            szName_ROLE_NAME_LEN_ = szName_ROLE_NAME_LEN_,
            szDescription_DESCRIPTION_LEN_ = szDescription_DESCRIPTION_LEN_,
            dwClassID = dwClassID,
            byLevel = byLevel,
            byClass = byClass,
            bySubClass = bySubClass,
            byProperty = byProperty,
            nTotalTime = nTotalTime,
            nPeriodicTime = nPeriodicTime,
            IsHide = IsHide,
            IsSave = IsSave,
            IsTiming = IsTiming,
            IsShare = IsShare,
            IsSwap = IsSwap,
            IsDeadHold = IsDeadHold,
            IsRefresh = IsRefresh,
            IsAuraExclude = IsAuraExclude,
            IsSceneSave = IsSceneSave,
            IsDebuff = IsDebuff,
            byDisperseWay = byDisperseWay,
            dwSwapFlag = dwSwapFlag,
            byEffectLevel = byEffectLevel,
            byAugment = byAugment,
            dwUseUpValue = dwUseUpValue,
            byAuraAimType = byAuraAimType,
            nArea = nArea,
            byAuraCenterType = byAuraCenterType,
            nAuraCenterData = nAuraCenterData,
            byAuraAreaType = byAuraAreaType,
            nAuraAreaData = nAuraAreaData,
            byBuffEffect = byBuffEffect,
            dwCritical = dwCritical,
            byIgnoreDefend = byIgnoreDefend,
            dwIgnoreDefendAmount = dwIgnoreDefendAmount,
            dwPhyDmg = dwPhyDmg,
            dwAtkPowerPer = dwAtkPowerPer,
			dwDamagePer = dwDamagePer,
			qwSpringFlag = qwSpringFlag,
			bySpringCondition_4_ = (int[])bySpringCondition_4_.Clone(),
			dwSrpingConditionParam_4_ = (int[])dwSrpingConditionParam_4_.Clone(),
			adwBuffEffect_8_ =  (int[])adwBuffEffect_8_.Clone(),
			icon = icon,
			Effect = Effect,
			Dummy = Dummy,
            EffectRotate = EffectRotate,
		};
	}
}
