/*
 * Plain data holders whose public fields carry rows for skill ranges, titles, help categories,
 * skill effects, daily quests and awards, level-up rewards, random names, VIP tiers, charge
 * options and main missions. Only SkillEffect has behaviour, a copy method. Apart from the help
 * list and the category number, every field starts at zero or null until a caller sets it. Classes
 * marked Serializable expose public fields, which Unity's serializer and .NET serialization both
 * read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The bounds are two independent fields with no check between them, so any ordering of min and max
/// is left to the code that fills them.
/// </summary>
public class skillIDRange
{
    public int min;
    public int max;
}

public class TitleLevel
{
    public int nTitle;
    public int nSta;
    public int Experience;
    public int HP;
    public int Money;
    public int AttackAdd;
    public int Reputation;
}

public class helpCategoryData
{
    /// <summary>
    /// The explicit zero matches the default an int field would get anyway.
    /// </summary>
    public int categoryNo = 0;
    public string categoryDesc;
    /// <summary>
    /// Each instance starts with its own empty list, so callers can add entries at once without a
    /// null check.
    /// </summary>
    public List<HelpData> Data = new List<HelpData>();
}

/// <summary>
/// A flat record of fourteen integers plus one detail string.
/// </summary>
public class SkillEffect
{
    public int dwID;
    public int byTimingCondition;
    public int byHitCondition;
    public int byCountCondition;
    public int byMonsterBodyTypeFlag;
    public int bySelfCheckType;
    public int dwSelfBuffID;
    public int byTgtCheckType;
    public int dwTgtBuffID;
    public int dwProbability;
    public int byFlag;
    public int dwOperationID;
    public int dwOperationData;
    public int dwOperationData1;
    public string seffectDetail;

    /// <summary>
    /// Builds a new instance and copies all fifteen fields one by one. The fields are value-type
    /// ints and one immutable string, so changing the clone never alters the original. A field
    /// added to the class must also get a line here, or clones will silently leave it at its
    /// default.
    /// </summary>
    public SkillEffect Clone()
    {
        SkillEffect data = new SkillEffect();
        data.dwID = dwID;
        data.byTimingCondition = byTimingCondition;
        data.byHitCondition = byHitCondition;
        data.byCountCondition = byCountCondition;
        data.byMonsterBodyTypeFlag = byMonsterBodyTypeFlag;
        data.bySelfCheckType = bySelfCheckType;
        data.dwSelfBuffID = dwSelfBuffID;
        data.byTgtCheckType = byTgtCheckType;
        data.dwTgtBuffID = dwTgtBuffID;
        data.dwProbability = dwProbability;
        data.byFlag = byFlag;
        data.dwOperationID = dwOperationID;
        data.dwOperationData = dwOperationData;
        data.dwOperationData1 = dwOperationData1;
        // The string reference is shared, which is harmless because strings cannot be changed in
        // place.
        data.seffectDetail = seffectDetail;

        return data;
    }
}

[Serializable]
public class DailyQuest
{
    public int DayQuestType;//任务完成类型 0是战斗 1是搜集道具 2是每日活动
    public int DayQuestCount;//类型为0是为设定胜利次数 1是种类数量 2是对应的活动类型，读activitiy.xlsx
    public int DayQuestScore;//任务可积累的活跃度的最大值(已废)
    public int ResetEveryday;//是否每日更新该任务内容，0为更新(目前无用)
    public int DayQuestId;//每日任务id
    public string QuestTitle;//每日任务名
    public string QuestDescription;//每日任务描述
}

[Serializable]
public class DailyAward
{
    /// <summary>
    /// Unlike the other numeric fields this index is unsigned, so it cannot hold a negative value.
    /// </summary>
    public uint Index;//索引
    public int Month;//月份
    public int LoginDays;//天数
    public int ItemID;//物品id
    public int ItemNum;//数量
    public int VIPlevel;//vip等级
    public int IfTips;//是否跑马灯展示
}

[Serializable]
public class UpgradeAward
{
    /// <summary>
    /// Rewards are keyed by an unsigned level, matching the key type of VipConfigTable.
    /// </summary>
    public uint Level;
    /// <summary>
    /// The four reward slots are numbered fields rather than an array, so a fifth item needs new
    /// fields and matching reading code.
    /// </summary>
    public int ItemId1;
    public int ItemNum1;
    public int Item1IfTips;
    public int ItemId2;
    public int ItemNum2;
    public int Item2IfTips;
    public int ItemId3;
    public int ItemNum3;
    public int Item3IfTips;
    public int ItemId4;
    public int ItemNum4;
    public int Item4IfTips;
}

[Serializable]
public class RandomName
{
    public int Id;
    public string FirstName;
    public string LastName;
}

[Serializable]
public class RandomQuestCost
{
    public int Idx;
    public int CostType;
    public int Cost;
    public int grade;
}

[Serializable]
public class VipUpgrade
{
    public int Viplevel;
    public int VIPItem1;
    public int VipItemNumber1;
    public int VIPItem2;
    public int VipItemNumber2;
    public int VIPItem3;
    public int VipItemNumber3;
    public int VIPItem4;
    public int VipItemNumber4;
    public int CastCash;
    public int SaleCash;
    public string VipDescription;
    public int RMB;
    public int GoodsId;
    /// <summary>
    /// The same four flags also appear in VipConfigTable; nothing here keeps the two copies in
    /// step.
    /// </summary>
    public int AddDianjingCount;          //点金加次数
    public int AutoAttack;                //自动战斗
    public int SaoDang;                   //VIP3开启扫荡
    public int ShenMi;                    //VIP9开启神秘商人
}


[Serializable]
public class RmbCharge
{
    public string UId;
    /// <summary>
    /// Rmb and FirstAddCash are strings while Cash and AddCash are ints, so any arithmetic on them
    /// needs parsing first.
    /// </summary>
    public string Rmb;
    public int Cash;
    public int AddCash;
    public int Double;
    public int MonthCardId;
    public int IsOnSale;
    public int Position;
    public string Icon;
    public string FirstAddCash;
}



[Serializable]
public class VipConfigTable
{
    /// <summary>
    /// Each tier row is looked up by this unsigned level.
    /// </summary>
    public uint Level;
    public int PVPFreeCountEx;
    public int PVPBuyCountEx;
    public int ChaosBuyCountEx;
    public int AddRoleBag;
    public int AddSkyCountBuyCount;
    public int AddDianjingCount;          //点金加次数
    public int DianjingCriValue;          //点金暴击概率
    public int AutoAttack;                //自动战斗
    public int SaoDang;                   //VIP3开启扫荡
    public int ShenMi;                    //VIP9开启神秘商人
    public int addcard;                   //VIP3开启换卡
    public int Secretreflash;             //VIP11开启秘密重置
    public int cooltime;                  //VIP13开启技能重置CD缩短
    public int weaponall;                 //VIP14开启武将装备全装备
    public int dailyBox;                  //VIP15开启每日宝箱
    public int freerelive;                //VIP5开启免费原地满血复活
    public int Goldrise;                  //VIP4开启10%金钱奖励
    public int EXPrise;                   //VIP7开启10%经验奖励
    public int runeall;                   //VIP10开启武将符文全装备
    public int Stonplus;                  //VIP9开启10%装备强化效果，强化石消耗-10%；
    public int sweepplus;                 //VIP10开启10%扫荡效果，体力消耗-10%；
}

/// <summary>
/// mission 任务表
/// </summary>
[Serializable]
public class Mission
{
    public int MainTaskID;//主线任务ID
    /// <summary>
    /// Three condition groups follow the same pattern, one condition code with four parameters
    /// each, and three reward pairs follow the conditions.
    /// </summary>
    public int c0_Condtion;//完成条件0
    public int c0_Para0;//完成条件0参数0
    public int c0_Para1;//完成条件0参数1
    public int c0_Para2;//完成条件0参数2
    public int c0_Para3;//完成条件0参数3
    public int c1_Condtion; //完成条件1  
    public int c1_Para0;//完成条件1参数0
    public int c1_Para1;//完成条件1参数1
    public int c1_Para2;//完成条件1参数2
    public int c1_Para3;//完成条件1参数3
    public int c2_Condtion;//完成条件2
    public int c2_Para0;//完成条件2参数0
    public int c2_Para1;//完成条件2参数1
    public int c2_Para2;//完成条件2参数2
    public int c2_Para3;//完成条件2参数3
    public int r0_ItemID;//奖励0
    public int r0_Count;//奖励0参数
    public int r1_ItemID;//奖励1
    public int r1_Count;//奖励1参数
    public int r2_ItemID;//奖励2
    public int r2_Count;//奖励2参数
    /// <summary>
    /// Links a mission to its follow-up by ID, so a chain of main tasks is formed only through this
    /// field.
    /// </summary>
    public int NextMainTaskID;//后续任务ID
    public int Remove;//移除任务
    public int Senario1;//剧情前ID
    public int Senario2;//剧情后ID
    public int Grade;//前置等级
    public string TaskName;//任务名称
    public string TaskDecription0;//任务描述
    public string TaskDecription1;//任务描述
    public string TaskDecription2;//任务描述
    public int TaskIcon;//任务图标
    public int TaskType;//任务类型
    public string TaskPic;//任务图片
    public string Taskscript;//任务剧本
    public int IsBOSS;//是否BOSS
    public int ActivityID;
    public int startDialogue;//能否开始任务
    public int finishDialogue;//能否完成
    public int leadDialogue;//任务指引职业推荐
    public int Exp;//人物经验
    public int ActualExp;//武将经验
    public int ActType;//活动类型
    public int TaskStartLevel;//开启任务等级
}
