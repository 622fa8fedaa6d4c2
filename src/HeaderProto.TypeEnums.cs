/*
 * Groups int-backed enumerations nested in the partial HeaderProto class: team readiness, role
 * property sources, PVP changes, mail kinds, abyss and world boss states, battle level kinds,
 * special items, system locks and summon properties. A member without an explicit value takes the
 * previous value plus one, so the order of members fixes their numbers. Three enums give two names
 * the same number, and either name then stands for that value.
 */
using System;

public partial class HeaderProto
{
    /// <summary>
    /// None is 0, and the next two members take 1 (edit) and 2 (ready) by implicit numbering.
    /// </summary>
    public enum ETeamReadyStatus
    { 
       ETeamReadyStatus_None =0, //无所谓
       ETeamReadyStatus_Edit ,  //编辑
       ETeamReadyStatus_Ready  //可出战
    }

    /// <summary>
    /// BASE is pinned to 1 and the rest count up from it, giving PET 2, EQUIP 3, ONLINE 4, SKILL 5
    /// and CHAOS 6.
    /// </summary>
    public enum RS_ROLE_PROERTY_TYPE
    {
        RS_ROLE_PROPERTY_NULL = 0,
        RS_ROLE_PROPERTY_BASE = 1,           // 玩家基础属性
        RS_ROLE_PROPERTY_PET,                // 佣兵影响玩家属性
        RS_ROLE_PROPERTY_EQUIP,              // 装备影响玩家属性
        RS_ROLE_PROPERTY_ONLINE,             // 在线
        RS_ROLE_PROPERTY_SKILL,              // 技能
        RS_ROLE_PROPERTY_CHAOS,              // 混沌
    }

    public enum RS_PVP_CHANGE_TYPE
    {
        RS_PVP_CHANGE_NORMAL = 0,        // 一般属性变化
        RS_PVP_CHANGE_POINTS,            // 只是积分变化
        RS_PVP_CHANGE_WITHOUT_POINTS,    // 除积分外的属性变化
    }

    public enum PVP_GET_POINTS_TYPE
    {
        PVP_GET_POINTS_TYPE_NORMAL = 0,  // 初始化获取积分
        PVP_GET_POINTS_TYPE_LARGE,       // 高积分  
        PVP_GET_POINTS_TYPE_SUPER,       // 最高积分
    }
    // 军衔名字颜色类型
    public enum MILITARY_NAME_COLOR_TYPE
    {
        MILITARY_NAME_COLOR_WHITE = 0,   // 白色 - 预留
        MILITARY_NAME_COLOR_GREEN,       // 绿色
        MILITARY_NAME_COLOR_BLUE,        // 蓝色
        MILITARY_NAME_COLOR_PURPLE,      // 紫色
        MILITARY_NAME_COLOR_ORANGE,      // 橙色
    }

    /// <summary>
    /// Values are explicit and leave a gap, so nothing here maps to 4 through 8, and casting one of
    /// those numbers yields an unnamed value.
    /// </summary>
    public enum MAIL_TYPE
    {
        // 系统邮件
        mail_type_system = 0,
        // 玩家邮件
        mail_type_user = 1,
        // 好友赠送
        mail_type_friend = 2,
        // 系统邮件+资源包
        mail_type_package = 3,
        // GM发送的邮件
        mail_type_gmtool = 9,
    }

    public enum RS_ACTIVITY_ABYSS_STATE_TYPE
    {
        RS_ACTIVITY_ABYSS_STATE_NULL = 0,
        RS_ACTIVITY_ABYSS_STATE_TRIGGER,
        /// <summary>
        /// TRIGGER took 1 implicitly and this line sets 1 again, so both names share a value;
        /// counting resumes from here, making OPEN 2, KILLED 3 and RUN 4.
        /// </summary>
        RS_ACTIVITY_ABYSS_STATE_TRIGGER_OVER = 1,
        RS_ACTIVITY_ABYSS_STATE_OPEN,
        RS_ACTIVITY_ABYSS_STATE_KILLED,
        RS_ACTIVITY_ABYSS_STATE_RUN,
    }

    public enum LEVEL_BATTLE_TYPE
    {
        /**
         * \brief 普通关卡
         */
        LEVEL_BATTLE_TYPE_NORMAL,
        /**<
         * \brief 深渊
         */
        LEVEL_BATTLE_TYPE_ABYSS,

        /**
         *  WORLD BOSS
         */
        LEVEL_BATTLE_TYPE_WORLD_BOSS,

        LEVEL_BATTLE_TYPE_PET_TRAIN,

        LEVEL_BATTLE_TYPE_MONEY_DUNGEONS,

        //! 火龙副本
        LEVEL_BATTLE_TYPE_FIRE_GRAGON,

        /// <summary>
        /// These aliases follow the last distinct member and reuse the values 3, 4 and 5, so they
        /// add no new numbers; a member appended after them without a value would get 6.
        /// </summary>
        LBT_PET_TRAIN = LEVEL_BATTLE_TYPE_PET_TRAIN,
        MoneyTrain = LEVEL_BATTLE_TYPE_MONEY_DUNGEONS,
        Level_EDT = LEVEL_BATTLE_TYPE_FIRE_GRAGON,
    }

    /// <summary>
    /// No member is 0, so default(ESpecialItemID) has no name.
    /// </summary>
    public enum ESpecialItemID
    {
        SPECIALITEMID_nonMoney = 1, // 非货币特殊物品(对应报文4中的）

        SPECIALITEMID_nonCash = 2, // 有时效性银两
        SPECIALITEMID_cash = 3, // 银两(对应报文4中的）
    }

    public enum WORLD_BOSS_STATUS_TYPE
    {
        /// <summary>
        /// States run from 0 to 6 in listed order, from waiting through preparation, entry,
        /// fighting, kill and settlement to the end.
        /// </summary>
        WORLD_BOSS_STATUS_TYPE_NORMAL = 0,       // 等待状态
        WORLD_BOSS_STATUS_TYPE_PREPARE,          // 准备中 - 此时可以准备
        WORLD_BOSS_STATUS_TYPE_BEGIN,            // 可以进入战场 否则广播退出世界boss战场
        WORLD_BOSS_STATUS_TYPE_RUN,              // 开始 - 进程
        WORLD_BOSS_STATUS_TYPE_KILLED,           // 结局 - 被击杀
        WORLD_BOSS_STATUS_TYPE_CALC,             // 结算
        WORLD_BOSS_STATUS_TYPE_END,              // 全部结束
    }
    /// <summary>
    /// Every member is numbered implicitly from 0 in declaration order, so TownSet is 0, Chaos is
    /// 23, Team_1 to Team_4 are 24 to 27, Team_5 is 39 and FMTShop is 43; inserting a member
    /// mid-list shifts every later value.
    /// </summary>
    public enum ESysLockID
    {
        ESysLockID_TownSet,
        ESysLockID_Role,
        ESysLockID_Community,
        ESysLockID_Rank,
        ESysLockID_ItemUp,
        ESysLockID_Pet,
        ESysLockID_Abyss,
        ESysLockID_Colosseum,
        ESysLockID_Guild,
        ESysLockID_Ach,
        ESysLockID_Rune,
        ESysLockID_Skill,
        ESysLockID_SecretShopAlway,//不定时刷出的
        ESysLockID_PetSummon,
        ESysLockID_AvatarSummon,
        ESysLockID_Team,
        ESysLockID_MD,
        ESysLockID_PT,
        ESysLockID_FD,
        ESysLockID_WB,
        ESysLockID_FMT,
        ESysLockID_PVP,
        ESysLockID_SkyRank,
        ESysLockID_Chaos,  //混沌
        ESysLockID_Team_1,
        ESysLockID_Team_2,
        ESysLockID_Team_3,
        ESysLockID_Team_4,
        ESysLockID_GuildShop,
        ESysLockID_GuildTech,
        ESysLockID_GuildInn,
        ESysLockID_GuildPray,
        ESysLockID_GuildDungeon,
        ESysLockID_GuildLobby,
        ESysLockID_GuildBoss_1,
        ESysLockID_GuildBoss_2,
        ESysLockID_GuildBoss_3,
        ESysLockID_GuildBoss_4,
        ESysLockID_SecretShopRandom, //星尘黑市
        ESysLockID_Team_5,
        ESysLockID_Book,
        ESysLockID_ExchangeItem, //天梯竞技的兑换
        ESysLockID_SkyRankShop, //天梯竞技的兑换
        ESysLockID_FMTShop,
    }

    /**
    * SummonObjectPro -Type
    */
    public enum ESummonObjectPro
    {
        SUMMONOBJECT_PRO_TargetType = 0,	           //召唤物目标类型
        SUMMONOBJECT_PRO_HitPer = 1,			    //召唤物命中
        SUMMONOBJECT_PRO_CriticalPer = 2,		    //召唤物暴击
        SUMMONOBJECT_PRO_CriticalDmgPer = 3,		//召唤物暴击伤害加成
        SUMMONOBJECT_PRO_AoeAimNum = 4,			//召唤物攻击目标数
        SUMMONOBJECT_PRO_Mode = 5,				    //召唤物模式(同召唤时用到的模式)
        SUMMONOBJECT_PRO_PeriodTime = 6,			//召唤物出现间隔
        SUMMONOBJECT_PRO_Count = 7,				//召唤物数量
        SUMMONOBJECT_PRO_AoeArea = 8,				//召唤物攻击范围
        SUMMONOBJECT_PRO_AoeAreaType = 9,          //召唤物范围形状
        SUMMONOBJECT_PRO_AoeAreaData = 10,         //召唤物aoe数据
        SUMMONOBJECT_PRO_IgnoreDef = 11,			//召唤物无视
        SUMMONOBJECT_PRO_IgnoreDefendAmount = 12,	//召唤物忽视防御
        SUMMONOBJECT_PRO_DamagePer = 13,			//召唤物伤害%
        SUMMONOBJECT_PRO_BodyType_Small = 14,
        SUMMONOBJECT_PRO_BodyType_Middle = 15,
        SUMMONOBJECT_PRO_BodyType_Big = 16,
        SUMMONOBJECT_PRO_BodyType_Boss = 17,
        SUMMONOBJECT_PRO_SkillEffect = 18,         //技能效果表现
        SUMMONOBJECT_PRO_Dmg = 19,                 //技能伤害逻辑
        SUMMONOBJECT_PRO_AtkPowerPer = 20,
        /// <summary>
        /// Skilleffect0 through Skilleffect7 are contiguous from 21 to 28, so Skilleffect0 plus n
        /// gives slot n; for example, 21 + 3 = 24 is Skilleffect3.
        /// </summary>
        SUMMONOBJECT_PRO_Skilleffect0 = 21,
        SUMMONOBJECT_PRO_Skilleffect1 = 22,
        SUMMONOBJECT_PRO_Skilleffect2 = 23,
        SUMMONOBJECT_PRO_Skilleffect3 = 24,
        SUMMONOBJECT_PRO_Skilleffect4 = 25,
        SUMMONOBJECT_PRO_Skilleffect5 = 26,
        SUMMONOBJECT_PRO_Skilleffect6 = 27,
        SUMMONOBJECT_PRO_Skilleffect7 = 28,
        SUMMONOBJECT_PRO_MoveSpeed = 29,           //召唤物出现速度(炸弹出现速度)
        SUMMONOBJECT_PRO_LifeTime = 30,                //召唤物生存时间
        SUMMONOBJECT_PRO_CalcDamage = 31,		    //召唤物伤害计算
        /// <summary>
        /// MaxCount equals the number of members before it (0 to 31), so it matches the length of
        /// an array indexed by this enum.
        /// </summary>
        SUMMONOBJECT_PRO_MaxCount = 32,
    };


    public enum ESysLockCondType
    {
        /// <summary>
        /// Implicitly numbered 0 to 3, in the order level, map, task, VIP.
        /// </summary>
        ESysLockCondType_Lvl,
        ESysLockCondType_Map,
        ESysLockCondType_Task,
        ESysLockCondType_VIP,
    }

    public enum ETeleportType
    {
        TELEPORT_TYPE_KNOCK = 0,	// 工会点击传送
        /// <summary>
        /// Both members are 0, so the names are interchangeable, and a switch cannot list both as
        /// separate case labels.
        /// </summary>
        TELEPORT_TYPE_DRAG = 0, // 传送
    };

}
