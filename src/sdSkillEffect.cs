/*
 * Decides whether a data-driven skill effect applies and, if it does, hands it to
 * sdEffectOperation.Do; the rest of the code is town-scene hooks and guild data holders.
 * sdSkillEffect.Add runs a chain of early-out checks on the caster and target, then rolls a
 * probability. It then fills an OpParameter whose target and anchor transform depend on the effect
 * flag, the custom transform and a pet's summon point. sdTownLevel forwards its enable and disable
 * to two singleton managers as town entry and exit. The remaining classes are plain field holders
 * for guild, member, log and party data.
 */
using UnityEngine;
using System;









//纯数据化策划技能效果
public class sdSkillEffect
{
    /// <summary>
    /// Returns false at the first failed check and otherwise returns the result of
    /// sdEffectOperation.Do; target may be null, which skips the target buff and body-type checks.
    /// </summary>
    public static bool Add(sdActorInterface castActor, sdActorInterface target, SkillEffect effect, Transform customTrans, int skillID)
    {

        if(null == castActor)
        {
            Debug.LogError("(SKILLDBG)sdSkillEffect:Add.castActor is null");
            return false;

        }

        //玩家不能对玩家PK
        if (target != null && effect.byFlag==(int)SkillEffectType.EE_Enemy && target.actorType == ActorType.AT_Player)
        {
            return false;
        }

        if (!castActor.CheckBuff(effect.bySelfCheckType, effect.dwSelfBuffID))
        {
            return false;
        }

        if (target != null)
        {
            if (!target.CheckBuff(effect.byTgtCheckType, effect.dwTgtBuffID))
            {
                return false;
            }


            int nMonsterTypeMask = (int)effect.byMonsterBodyTypeFlag;
            ActorType type = target.GetActorType();

            if (target.Property == null)
            {
                return false;
            }

            int nDeBuffSize = target.Property.BodyType;
            // BodyType selects one bit of the effect's mask: with BodyType 2 the bit is 4, so a
            // mask of 5 (bits 0 and 2) passes and a mask of 3 fails.
            if ((nMonsterTypeMask & (1 << nDeBuffSize)) == 0)
            {
                return false;
            }
        }

        // Range(0, 10000) yields 0 to 9999, so dwProbability is out of 10000: a value of 2500 lets
        // rolls 0 to 2500 through, 2501 chances in 10000, and 9999 or more never fails.
        if (UnityEngine.Random.Range(0, 10000) > effect.dwProbability)
            return false;



        sdEffectOperation.OpParameter para = new sdEffectOperation.OpParameter();
        para.id = effect.dwOperationID;
        para.data = effect.dwOperationData;
        para.data1 = effect.dwOperationData1;
        para.data2 = skillID;	//DE.(customTrans是bfired一定能用到的,这里放的是SkillTip编号,特效正好不用了)
        para.data3 = effect.byMonsterBodyTypeFlag;	     //DE.掩码 
        para.layer = 1;
        para.doType = 0;
        para.attackActor = castActor;

        para.targetActor = null;					     //DE.效果不再变
        // A byFlag matching none of these three cases leaves targetActor null, and that null is
        // still passed to Do.
        switch (effect.byFlag)
        {
            case (int)SkillEffectType.EE_Self:
                para.targetActor = castActor;
                break;
            case (int)SkillEffectType.EE_Friend:
                para.targetActor = target;
                break;
            case (int)SkillEffectType.EE_Enemy:
                para.targetActor = target;
                break;
        }



        // Anchor precedence from lowest to highest: the caster's transform, then customTrans, then
        // the customSummonPoint child of a pet caster's target.
        if (castActor != null)
        {
            para.trans = castActor.transform;
        }
        if (customTrans != null)
        {
            para.trans = customTrans;
        }

        // 添加宠物的特殊点
        if(castActor.GetActorType() == ActorType.AT_Pet && para.targetActor != null)
        {
            GameObject petTargetCustomObj = EyeUtil.FindChild(para.targetActor.gameObject, "customSummonPoint");
            if(petTargetCustomObj != null)
            {
                para.trans = petTargetCustomObj.transform;
            }
        }

        para.frombuff = false;


        return sdEffectOperation.Do(para.targetActor, para);
    }

}

public class sdTownLevel : MonoBehaviour
{
    /// <summary>
    /// Entering the town notifies both managers in this order; OnDisable mirrors it, checking each
    /// instance for null first.
    /// </summary>
    void OnEnable()
    {
        Singleton<sdActGameMgr>.Instance.OnEnterTown();
        Singleton<TownRaidBossManager>.Instance.OnEnterTown();        
    }

    void OnDisable()
    {
        if(Singleton<sdActGameMgr>.Instance!=null)
            Singleton<sdActGameMgr>.Instance.OnLeaveTown();
        if (Singleton<TownRaidBossManager>.Instance != null)
            Singleton<TownRaidBossManager>.Instance.OnLeaveTown();
    }
}

#region 公会数据结构
public class stGuild
{
    public ulong DBID = 0;
    public int ID = 0;
    public string name = null;
    public ushort level = 0;
    public string chairman = null;
    public ushort members = 0;
    public ushort membersMax = 0;
    public string declaration = null;
    public byte status = 0;
}
public class stGuildMember
{
    public ulong RoleID = 0;
    public string name = null;
    public ushort level = 0;
    public uint attack = 0;
    public HeaderProto.EGuildPosition position = HeaderProto.EGuildPosition.EGuildPosition_Member;

    public uint contribution = 0;

    public ulong offlineTime = 0;
    public int dayActivity = 0;

    public byte baseJob = 0;
    public byte job = 0;
    public byte gender = 0;
    public byte hairStyle = 0;
    public byte color = 0;
	public byte bOnline = 0;
    public int militaryLevel = 0;
}
public class stGuildLog
{
    public ulong times = 0;
    public string logs = null;
    public HeaderProto.EGuildLogType eLogType = HeaderProto.EGuildLogType.EGuildLogType_Contribution;
}
public class stParty
{
    public HeaderProto.SGuildParty party = null;
    public bool bIn = false;
    public bool bSponsor = false;
}
#endregion
