/*
 * Plain client-side data holders that together describe one pet. SClientPetInfo holds a pet
 * instance's identity, level, template values, display strings, five skill slots and equipment. It
 * embeds two SClientPetProperty attribute sets and one SClientPetCoe coefficient set. None of
 * these classes has behavior: every field is public and is filled and read by outside code.
 * Numeric fields start at zero (except m_iAbility), strings start empty, and nested objects are
 * allocated at construction, so callers can write into them at once.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// One full attribute set; SClientPetInfo keeps two separate instances, so changing current values
/// never touches template values. The empty constructor leaves every field at zero.
/// </summary>
public class SClientPetProperty
{
	// Main attributes.
	public int m_iStr;
	public int m_iInt;
	public int m_iDex;
	public int m_iSta;
	public int m_iFai;
	
	public int m_iMaxHP;
	public int m_iMaxSP;
	public int m_iHPTick;
	public int m_iSPTick;
	
	/// <summary>
	/// Damage bounds are stored as given; nothing in this class checks their order.
	/// </summary>
	public int m_iAtkDmgMin;
	public int m_iAtkDmgMax;
	
	public int m_iDef;
	public int m_iIceAtt;
	public int m_iFireAtt;
	public int m_iPoisonAtt;
	public int m_iThunderAtt;
	
	public int m_iIceDef;
	public int m_iFireDef;
	public int m_iPoisonDef;
	public int m_iThunderDef;

    public int m_iPierce; // 穿透
    public int m_iHit; // 命中
    public int m_iDodge; // 闪避
    public int m_iCri; // 暴击
    public int m_iFlex; // 格挡
    public int m_iCriDmg; // 暴击伤害
    public int m_iCriDmgDef; // 暴击伤害减免

    public int m_iBodySize;
    public int m_iAttSize;
    public int m_iAttSpeedModPer;
    public int m_iMoveSpeedModPer;

    public int m_iPiercePer; // 穿透千分比
    public int m_iHitPer; // 命中千分比
    public int m_iDodgePer; // 闪避千分比
    public int m_iCriPer; // 暴击千分比
    public int m_iFlexPer; // 格挡千分比

    // 攻速
    public int m_iAttSpeed;
    // 移速
    public int m_iMoveSpeed;
    // 能量上限 
    public int m_iMaxEP;
    // 活力上限
    public int m_iMaxAP;

    public int m_iExpPer; // 宠物获取经验加成
    public int m_iMoneyPer; // 宠物获取金币加成

    public SClientPetProperty()
	{
	}
}

/// <summary>
/// Three integer coefficients each for attack, defense and HP. This class only stores them, and how
/// A, B and C combine is left to the code that reads them.
/// </summary>
public class SClientPetCoe
{
    // 攻击系数
    public int m_iAttA;
    public int m_iAttB;
    public int m_iAttC;
    // 防御系数
    public int m_iDefA;
    public int m_iDefB;
    public int m_iDefC;
    // 血量系数
    public int m_iHPA;
    public int m_iHPB;
    public int m_iHPC;

    public SClientPetCoe()
    {
    }
}

/// <summary>
/// One skill slot: an ID plus two integers that are stored without interpretation here.
/// </summary>
public class SPetSkillData
{
    public int iSkillID;
    public int iGetUpLevel;
    public int iSkillType;

    public SPetSkillData()
    {

    }

}

/// <summary>
/// Per-pet record combining instance state, per-template static values and attribute sets; every
/// member is public and mutable.
/// </summary>
public class SClientPetInfo
{
    // Instance ID.
    public ulong m_uuDBID;
    // Battle ID, 0 for standby, 1 for battling.
    public int m_iBattlePos;
    // Pet type id.
    public uint m_uiTemplateID;
    // Pet level.
    public int m_iLevel;
    // Pet experience. For upgrade use
    public ulong m_uuExperience;
    // Pet up level.
    public int m_iUp;
    public int m_iTupo;
    public int m_Lock;

    /// <summary>
    /// Current HP and SP live here, while their maximums live in m_CurProperty.
    /// </summary>
    public int m_iHP;
    public int m_iSP;
    public int m_iTotalAttack;
    public int m_iBodyType;
    public int m_iKnockDownDef;
    public int m_iKnockFlyDef;
    public int m_iKnockBackDef;
    public int m_iEyeSize;
    public int m_iChaseSize;

    //static添加
    public int m_iBaseJob;
    public int m_FollowDistance;
    public int m_BattleFollowDistance;
    public int m_Speed;
    public int m_BeatPriority;
    public int m_DisappearTime;

    public int m_HPBarNum;
    public int m_HPBarHeight;
    public int m_FriAIID;
    public int m_SellMoney;
    public int m_GID;
    public int m_CanLevelUp;
    public int m_CanMerge;
    public int m_ExpBase;
    public int m_ExpCoe;
    public int m_Exp2Coe;
    public int m_MoneyCoe;
    public int m_Crystal;
    public int m_UpMoneyCoe;
    /// <summary>
    /// Eight separate fields rather than an array, so they have to be read and written by name.
    /// </summary>
    public int m_GetID1;
    public int m_GetID2;
    public int m_GetID3;
    public int m_GetID4;
    public int m_GetID5;
    public int m_GetID6;
    public int m_GetID7;
    public int m_GetID8;

    // Pet name.
    public string m_strName = String.Empty;
    /// <summary>
    /// Defaults to 1 rather than 0 until set from real data.
    /// </summary>
    public int m_iAbility = 1; // 该宠物战斗力, 用于UI排序.

    public SClientPetProperty m_CurProperty = new SClientPetProperty();
    // For client display.
    public SClientPetProperty m_TemplateProperty = new SClientPetProperty();

    public SClientPetCoe m_TemplateCoe = new SClientPetCoe();

    // 宠物的升级资源
    public string m_strDesc = String.Empty;
    public string m_strSPD1 = String.Empty;
    public string m_strSPD2 = String.Empty;
    public string m_strRes = String.Empty;
    public string m_strIcon = String.Empty;


    /// <summary>
    /// Five fixed skill slots, each allocated up front so none is null before being filled.
    /// </summary>
    public SPetSkillData m_Skill0 = new SPetSkillData();
    public SPetSkillData m_Skill1 = new SPetSkillData();
    public SPetSkillData m_Skill2 = new SPetSkillData();
    public SPetSkillData m_Skill3 = new SPetSkillData();
    public SPetSkillData m_Skill4 = new SPetSkillData();


    public HeaderProto.SXPSKILLS m_Skill = new HeaderProto.SXPSKILLS();
    // all equiped items.
    public Hashtable m_EquipedDB = new Hashtable();
}
