/*
 * Holds one skill's table row and answers whether it can be upgraded. Clone copies every field
 * into a new object. Get and Set expose the cooldown under slot 0. The CanLevelUp overloads check
 * whether the next level exists and whether the owner's level is high enough. The CanPassiveUp
 * overloads run those checks over the passive skills linked to this skill.
 */
using UnityEngine;
public class sdSkillProperty
{
	public int uid;
	public int dwTemplateID ;
	public string strName ;
	public int dwClassID ;
	public byte byLevel ;
    public byte byIsPassive ;
	public byte byShape ;
	public byte byDamegePro ;
	public byte byJob ;
	public int nLearnLevel ;
	public int nNeedMoney ;
	public int nNeedCash ;
	public int dwTotalSkillTreePoint ;
	public int dwCostSkillPoint ;
	public byte byWeaponFlag ;
	public int dwCostSP ;
	public byte byIsLead ;
	public byte bypreparetimes ;
	public byte byPeriodicDamage ;
	public int dwPeriodicTraumaHP ;
	public byte byDamageFrequency ;
	public int dwCooldown ;
	public int Buffid ;
	public int Score ;
	public string Description ;
	public string icon ;
	/// <summary>
	/// -1 is the starting value until a row sets an atlas index.
	/// </summary>
	public int Atlas_idx = -1;
	public byte Index ;
	public int parentid ;
	public int NextLevel ;
	public int NeedSkill ;
	public byte UnLimited ;
	public int MaxLevel ;
    public int FeverPoint;
	public byte IsLearn ;
	public sdSkillProperty Clone()
	{
		sdSkillProperty copy = new sdSkillProperty();
		copy.uid = uid;
		copy.dwTemplateID = dwTemplateID;
		copy.strName = strName;
		copy.dwClassID = dwClassID;
		copy.byLevel = byLevel;
		copy.byIsPassive = byIsPassive;
		copy.byShape = byShape;
		copy.byDamegePro = byDamegePro;
		copy.byJob = byJob;
		copy.nLearnLevel = nLearnLevel;
		copy.nNeedMoney = nNeedMoney;
		copy.nNeedCash = nNeedCash;
		copy.dwTotalSkillTreePoint = dwTotalSkillTreePoint;
		copy.dwCostSkillPoint = dwCostSkillPoint;
		copy.byWeaponFlag = byWeaponFlag;
		copy.dwCostSP = dwCostSP;
		copy.byIsLead = byIsLead;
		copy.bypreparetimes = bypreparetimes;
		copy.byPeriodicDamage = byPeriodicDamage;
		copy.dwPeriodicTraumaHP = dwPeriodicTraumaHP;
		copy.byDamageFrequency = byDamageFrequency;
		copy.dwCooldown = dwCooldown;
		copy.Buffid = Buffid;
		copy.Score = Score;
		copy.Description = Description;
		copy.icon = icon;
		copy.Atlas_idx = Atlas_idx;
		copy.Index = Index;
		copy.parentid = parentid;
		copy.NextLevel = NextLevel;
		copy.NeedSkill = NeedSkill;
		copy.UnLimited = UnLimited;
		copy.MaxLevel = MaxLevel;
		copy.IsLearn = IsLearn;
		copy.FeverPoint = FeverPoint;
		return copy;
    }
	/// <summary>
	/// Only id 0 is mapped, to dwCooldown; any other id reads as 0.
	/// </summary>
	public int Get(int id)
	{
		switch (id)
		{
			case (0) :
				return dwCooldown;
		}
		return 0;
	}
	/// <summary>
	/// Any id other than 0 is ignored, and the return value is always 0.
	/// </summary>
	public int Set(int id , int val)
	{
		switch (id)
		{
			case (0) :
			dwCooldown = val;
			break;
		}
		return 0;
    }
	public bool CanLevelUp(sdGameActor actor)
	{
        // Rows with byIsPassive equal to 0 never report a level-up.
        if (byIsPassive == 0)
            return false;

		sdActorProperty pro = actor.Property ;
		sdHashtable skillProps = actor.GetSkillProperty() ;
		// The next level's key is NextLevel divided by 100 with integer division; for example,
		// 1502 gives key 15. A missing key yields null through the as cast, which means there is
		// no next level.
		sdSkillProperty NextSkillPeroperty = skillProps[NextLevel/100] as sdSkillProperty;
       
		if(NextSkillPeroperty == null)
        {
			return false;
        }

		// The actor's level must reach the next level's nLearnLevel. For example, a level 20 actor
		// can move to a level that needs 20, but not to one that needs 21.
		if(pro.Level < NextSkillPeroperty.nLearnLevel)
			return false ;
		
        return true ;
	}
    /// <summary>
    /// Follows the same rules as the actor overload, but takes the property and the skill table
    /// directly, so it works without a game actor.
    /// </summary>
    public bool CanLevelUp(sdActorProperty mainProp, sdHashtable AllSkill)
    {
        if (byIsPassive == 0)
            return false;

        sdSkillProperty NextSkillPeroperty = AllSkill[NextLevel / 100] as sdSkillProperty;

        if (NextSkillPeroperty == null)
        {
            return false;
        }

        if (mainProp.Level < NextSkillPeroperty.nLearnLevel)
            return false;

        return true;
    }
    public bool CanPassiveUp(sdGameActor actor)
    {
        if (actor == null)
            return false;

        // Only rows whose byIsPassive is not 1 are checked for linked passives.
        if (byIsPassive == 1)
            return false;

        sdHashtable skillProps = actor.GetSkillProperty();
        // For each passive skill linked to this template, the skill reports true as soon as one
        // passive can rise. If a highest learned level exists for the passive's class, that
        // level's CanLevelUp decides. Otherwise the actor only needs to reach the passive's learn
        // level.
        sdHashtable PasSkills = sdConfDataMgr.GetPassiveSkill(this.dwTemplateID, skillProps);
        for (int i = 0; i < PasSkills.Count; i++)
        {
            sdSkillProperty pro = PasSkills.ValueByIndex(i) as sdSkillProperty;
            sdSkillProperty MaxLevelSkill = Singleton<sdGameSkillMgr>.Instance.GetMaxLvSkillByClassId(pro.dwClassID);
            if (MaxLevelSkill != null)
            {
                if (MaxLevelSkill.CanLevelUp(actor))
                    return true;
            }
            else
            {
                sdActorProperty mainActorProp = actor.Property;
                if (mainActorProp.Level >= pro.nLearnLevel)
                    return true;
            }
        }

        return false;
    }
    /// <summary>
    /// Mirrors the actor overload, using mainProp for the level checks and AllSkill for both the
    /// passive lookup and the next-level lookup.
    /// </summary>
    public bool CanPassiveUp(sdActorProperty mainProp, sdHashtable AllSkill)
    {
        if (mainProp == null)
            return false;

        if (byIsPassive == 1)
            return false;

        sdHashtable PasSkills = sdConfDataMgr.GetPassiveSkill(this.dwTemplateID, AllSkill);
        for (int i = 0; i < PasSkills.Count; i++)
        {
            sdSkillProperty pro = PasSkills.ValueByIndex(i) as sdSkillProperty;
            sdSkillProperty MaxLevelSkill = Singleton<sdGameSkillMgr>.Instance.GetMaxLvSkillByClassId(pro.dwClassID);
            if (MaxLevelSkill != null)
            {
                if (MaxLevelSkill.CanLevelUp(mainProp, AllSkill))
                    return true;
            }
            else
            {
                if (mainProp.Level >= pro.nLearnLevel)
                    return true;
            }
        }

        return false;
    }
}
