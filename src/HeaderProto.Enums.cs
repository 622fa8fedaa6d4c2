public partial class HeaderProto {
    /// <summary>
    /// The four book kinds use the contiguous values 0 to 3. PET_BOOK_MAX equals their count, so a
    /// value v names one of them exactly when 0 &lt;= v &lt; PET_BOOK_MAX.
    /// </summary>
    public enum EBATTLE_PET_BOOK_TYPE
    {
        PET_BOOK_NORMAL = 0,
        PET_BOOK_TEAM = 1,
        PET_BOOK_PVP = 2,
        PET_BOOK_SKYRANK = 3,
        PET_BOOK_MAX = 4,
    }

    /// <summary>
    /// BUFF_CLASS_NONE is declared last with value 3, not 0. A zero-initialized field or
    /// default(EBuffClass) therefore reads as BUFF_CLASS_CONTROL, not as "none".
    /// </summary>
    public enum EBuffClass
    {
        BUFF_CLASS_CONTROL = 0,
        BUFF_CLASS_INCREASE = 1,
        BUFF_CLASS_DECREASE = 2,
        BUFF_CLASS_NONE = 3,
    }

    /// <summary>
    /// Zero is BUFF_EFFECT_NONE, so the default value means no effect. The named effects run
    /// contiguously from 1 to 10, and no MAX member bounds them.
    /// </summary>
    public enum EBuffEffectType
    {
        BUFF_EFFECT_NONE = 0,
        BUFF_EFFECT_START = 1,
        BUFF_EFFECT_PERIODIC = 2,
        BUFF_EFFECT_END = 3,
        BUFF_EFFECT_SPRING = 4,
        BUFF_EFFECT_FULL_LAYER = 5,
        BUFF_EFFECT_MOD_PRO = 6,
        BUFF_EFFECT_MOD_SKILL_INFO_PRO = 7,
        BUFF_EFFECT_MOD_SKILL_ACTION_PRO = 8,
        BUFF_EFFECT_MOD_SKILL_EFFECT_PRO = 9,
        BUFF_EFFECT_MOD_SUMMONOBJECT_PRO = 10,
    }

    /// <summary>
    /// Zero is BUFF_END_NONE, so an unset end reason defaults to none. BUFF_END_UNKNOWN is the
    /// explicit value 8, which is distinct from that default.
    /// </summary>
    public enum EBuffEndType
    {
        BUFF_END_NONE = 0,
        BUFF_END_TIMEUP = 1,
        BUFF_END_DISPEL = 2,
        BUFF_END_USEUP = 3,
        BUFF_END_DEAD = 4,
        BUFF_END_HAND = 5,
        BUFF_END_LEAVE_SCENE = 6,
        BUFF_END_LEAVE_GAME = 7,
        BUFF_END_UNKNOWN = 8,
    }

    /// <summary>
    /// Each member is a distinct power of two from 1 to 512, so several can be ORed into one int.
    /// For example, BUFF_FLAG_HIDE | BUFF_FLAG_OFFLINE_SAVE = 3, and a single flag is tested with
    /// (value &amp; flag) != 0. No member is zero, and the enum has no [Flags] attribute, so
    /// ToString on a combination such as 3 prints the number, not the names.
    /// </summary>
    public enum EBuffFlag
    {
        BUFF_FLAG_HIDE = 1,
        BUFF_FLAG_OFFLINE_SAVE = 2,
        BUFF_FLAG_OFFLINE_TIME = 4,
        BUFF_FLAG_SHARE_MULTI = 8,
        BUFF_FLAG_SWAP_OTHERS = 16,
        BUFF_FLAG_DEAD_HOLD = 32,
        BUFF_FLAG_REFRESH_TIME = 64,
        BUFF_FLAG_AURA_EXCLUDE = 128,
        BUFF_FLAG_SCENE_CHG_SAVE = 256,
        BUFF_FLAG_TYPE_DEBUFF = 512,
    }

    /// <summary>
    /// The two bits 1 and 2 can be combined; a value of 3 has both BUFF_REMOVE_FLAG_EFFECT and
    /// BUFF_REMOVE_FLAG_HAND set.
    /// </summary>
    public enum EBuffRemoveFlag
    {
        BUFF_REMOVE_FLAG_EFFECT = 1,
        BUFF_REMOVE_FLAG_HAND = 2,
    }

    /// <summary>
    /// Only values 0 to 9 exist. Every member from EBuildingOperate_LvUp onward is an alias that
    /// reuses one of those numbers.
    /// </summary>
    public enum EBuildingOperate
    {
        EBuildingOperate_Construct = 0,
        EBuildingOperate_Upgrade = 1,
        EBuildingOperate_Complete = 2,
        EBuildingOperate_Cancel = 3,
        EBuildingOperate_Move = 4,
        EBuildingOperate_Storage = 5,
        EBuildingOperate_Deploy = 6,
        EBuildingOperate_PayComplete = 7,
        EBuildingOperate_Destroy = 8,
        EBuildingOperate_Sell = 9,
        /// <summary>
        /// The aliases share values with earlier members. For example, EBO_LevelUp,
        /// EBuildingOperate_LvUp and EBuildingOperate_Upgrade all equal 1, EBO_Remove equals
        /// Storage (5), and EBO_OperateBegin/EBO_OperateEnd equal Deploy (6) and PayComplete (7). A
        /// switch cannot list both an alias and its target as case labels, and Enum.GetName for a
        /// shared value may return any of the names. Destroy (8) and Sell (9) have no alias.
        /// </summary>
        EBuildingOperate_LvUp = EBuildingOperate_Upgrade,
        EBO_Construct = EBuildingOperate_Construct,
        EBO_LevelUp = EBuildingOperate_Upgrade,
        EBO_Completion = EBuildingOperate_Complete,
        EBO_Move = EBuildingOperate_Move,
        EBO_Remove = EBuildingOperate_Storage,
        EBO_OperateBegin = EBuildingOperate_Deploy,
        EBO_OperateEnd = EBuildingOperate_PayComplete,
    }

    /// <summary>
    /// EBuildingResult_Ok is 0, so a default-initialized result reads as success. The failure codes
    /// run contiguously from 1 to 11.
    /// </summary>
    public enum EBuildingResult
    {
        EBuildingResult_Ok = 0,
        EBuildingResult_Error = 1,
        EBuildingResult_Max_Count = 2,
        EBuildingResult_Not_Exist_Point = 3,
        EBuildingResult_Not_Exist_Material = 4,
        EBuildingResult_Not_Exist_Building = 5,
        EBuildingResult_Can_Not_Storage = 6,
        EBuildingResult_Can_Not_Move = 7,
        EBuildingResult_Max_Level = 8,
        EBuildingResult_Wrong_Status = 9,
        EBuildingResult_Not_Complete = 10,
        EBuildingResult_Not_Exist_Cost = 11,
    }

    /// <summary>
    /// Zero is EBuildingStatus_Base, so a building whose status was never set reads as Base.
    /// </summary>
    public enum EBuildingStatus
    {
        EBuildingStatus_Base = 0,
        EBuildingStatus_Construct = 1,
        EBuildingStatus_Upgrade = 2,
    }

    /// <summary>
    /// Building kinds use the contiguous values 0 to 4, and no MAX member bounds them.
    /// </summary>
    public enum EBuildingType
    {
        EBuildingType_Crystal = 0,
        EBuildingType_JobChange = 1,
        EBuildingType_Pet = 2,
        EBuildingType_Buff = 3,
        EBuildingType_Decorate = 4,
    }

    /// <summary>
    /// Success is 0, so the default value reads as success rather than EPMax.
    /// </summary>
    public enum EBuyEPResult
    {
        EBuyEPResult_Success = 0,
        EBuyEPResult_EPMax = 1,
    }

    /// <summary>
    /// The value 5 is skipped. A cast such as (EBuyPetType)5 is therefore unnamed, and
    /// Enum.IsDefined returns false for it. The single-pull and ten-pull variants of each kind sit
    /// on adjacent numbers, e.g. Cheap 1 and Cheap10 2.
    /// </summary>
    public enum EBuyPetType
    {
        EBuyPetType_Exchange = 0,
        EBuyPetType_Cheap = 1,
        EBuyPetType_Cheap10 = 2,
        EBuyPetType_Expensive = 3,
        EBuyPetType_Expensive10 = 4,
        EBuyPetType_Avatar = 6,
        EBuyPetType_Avatar10 = 7,
        EBuyPetType_Free = 8,
    }

    /// <summary>
    /// Places are named only by number, 0 to 3. ECHaosBuffFreshPlace_Max = 4 equals their count, so
    /// it can size a per-place array.
    /// </summary>
    public enum ECHaosBuffFreshPlace
    {
        ECHaosBuffFreshPlace_0 = 0,
        ECHaosBuffFreshPlace_1 = 1,
        ECHaosBuffFreshPlace_2 = 2,
        ECHaosBuffFreshPlace_3 = 3,
        ECHaosBuffFreshPlace_Max = 4,
    }

    /// <summary>
    /// Zero is ECHaosBuffFreshType_Born, so an unset fresh type reads as Born.
    /// </summary>
    public enum ECHaosBuffFreshType
    {
        ECHaosBuffFreshType_Born = 0,
        ECHaosBuffFreshType_Fresh = 1,
        ECHaosBuffFreshType_Die = 2,
    }

    /// <summary>
    /// This enum has a single member, so any value other than 0 is undefined.
    /// </summary>
    public enum ECHaosInfoReqType
    {
        ECHaosInfoReqType_Position = 0,
    }

    /// <summary>
    /// The seven statuses are numbered 0 to 6 in declaration order, and zero (WAIT) is the default.
    /// </summary>
    public enum ECHaosStatus
    {
        ECHaosStatus_WAIT = 0,
        ECHaosStatus_CREATE_SCENE = 1,
        ECHaosStatus_READY = 2,
        ECHaosStatus_START_POINT = 3,
        ECHaosStatus_START = 4,
        ECHaosStatus_RESULT = 5,
        ECHaosStatus_DELETE = 6,
    }

    /// <summary>
    /// Zero is ECHaosTeamType_Chaos, so an unset team type reads as Chaos, not Solo.
    /// </summary>
    public enum ECHaosTeamType
    {
        ECHaosTeamType_Chaos = 0,
        ECHaosTeamType_Solo = 1,
        ECHaosTeamType_3V3 = 2,
    }

    /// <summary>
    /// CALC_MAX = 3 is the count of BASE, EX and TOTAL, so the valid indices are 0 to 2.
    /// </summary>
    public enum ECalcType
    {
        CALC_BASE = 0,
        CALC_EX = 1,
        CALC_TOTAL = 2,
        CALC_MAX = 3,
    }

    /// <summary>
    /// CHAT_DATA_TYPE_MAX = 9 follows the nine data types 0 to 8, and zero (DEFAULT) is the default
    /// value.
    /// </summary>
    public enum EChatDataType
    {
        CHAT_DATA_TYPE_DEFAULT = 0,
        CHAT_DATA_TYPE_EQUIP = 1,
        CHAT_DATA_TYPE_PET = 2,
        CHAT_DATA_TYPE_RUNE = 3,
        CHAT_DATA_TYPE_AVATAR = 4,
        CHAT_DATA_TYPE_GUILDPARTY = 5,
        CHAT_DATA_TYPE_GUILDBOSS = 6,
        CHAT_DATA_TYPE_TEAM = 7,
        CHAT_DATA_TYPE_SPECIAL = 8,
        CHAT_DATA_TYPE_MAX = 9,
    }

    /// <summary>
    /// CHAT_TYPE_NONE is -1, outside the 0 to 9 range that CHAT_TYPE_MAX = 10 bounds. The default
    /// value 0 is therefore CHAT_TYPE_SYSTEM, not NONE.
    /// </summary>
    public enum EChatType
    {
        CHAT_TYPE_SYSTEM = 0,
        CHAT_TYPE_WORLD = 1,
        CHAT_TYPE_GUILD = 2,
        CHAT_TYPE_GROUP = 3,
        CHAT_TYPE_PRIVATE = 4,
        CHAT_TYPE_SCENE = 5,
        CHAT_TYPE_BUSYTEXT = 6,
        CHAT_TYPE_GUILD_SYS = 7,
        CHAT_TYPE_BALLOON = 8,
        CHAT_TYPE_EMOTICON = 9,
        CHAT_TYPE_MAX = 10,
        CHAT_TYPE_NONE = -1,
    }

    /// <summary>
    /// Zero is CHECK_BUFF_NONE, so an unset check type reads as none. Kinds 1 to 5 are contiguous.
    /// </summary>
    public enum ECheckBuffType
    {
        CHECK_BUFF_NONE = 0,
        CHECK_BUFF_CLASS = 1,
        CHECK_BUFF_SUB_CLASS = 2,
        CHECK_BUFF_CLASS_ID = 3,
        CHECK_BUFF_TEMPLATE_ID = 4,
        CHECK_BUFF_DAMAGE_PRO = 5,
    }

    /// <summary>
    /// Values 0 to 3 carry the same names and numbers as the first four ECreatureActionState
    /// members (STAY, HOLD, STUN, LIMIT_SKILL). A cast between the two enums keeps the meaning for
    /// these four.
    /// </summary>
    public enum EControlSubClass
    {
        CONTROL_SUBCLASS_STAY = 0,
        CONTROL_SUBCLASS_HOLD = 1,
        CONTROL_SUBCLASS_STUN = 2,
        CONTROL_SUBCLASS_LIMIT_SKILL = 3,
    }

    /// <summary>
    /// The sign splits the kinds: currency costs use 1 to 7, and item-based costs use negative
    /// numbers (-1 bag, -2 gather). No member is 0, so default(ECostType) is an unnamed value.
    /// </summary>
    public enum ECostType
    {
        ECostType_Cash = 1,
        ECostType_Money = 2,
        ECostType_SkyRankCoin = 3,
        ECostType_FMCoin = 4,
        ECostType_GuildContribution = 5,
        ECostType_AvatarCoin = 6,
        ECostType_PaidCashOnly = 7,
        ECostType_BagItem = -1,
        ECostType_GatherItem = -2,
    }

    /// <summary>
    /// Two numbering schemes share this enum. Plain members are indices 0 to 20, and each _FLAG_
    /// member is 1 &lt;&lt; its index. For example, STUN index 2 gives FLAG_STUN 4,
    /// IMMUNITY_TYPE_STAY index 9 gives 512, and SOUL_STONE index 20 gives 1048576. Because both
    /// schemes live in one numeric space, 2 is both CREATURE_ACTION_STATE_STUN and
    /// CREATURE_ACTION_STATE_FLAG_HOLD. The type alone does not say which scheme a stored value
    /// uses.
    /// </summary>
    public enum ECreatureActionState
    {
        CREATURE_ACTION_STATE_STAY = 0,
        CREATURE_ACTION_STATE_HOLD = 1,
        CREATURE_ACTION_STATE_STUN = 2,
        CREATURE_ACTION_STATE_LIMIT_SKILL = 3,
        CREATURE_ACTION_STATE_UNBEAT = 4,
        CREATURE_ACTION_STATE_KNOCKBACK = 5,
        CREATURE_ACTION_STATE_USING_SKILL = 6,
        CREATURE_ACTION_STATE_MAX = 7,
        /// <summary>
        /// CREATURE_ACTION_STATE_MAX and CREATURE_ACTION_STATE_TELEPORT both equal 7. MAX counts
        /// only the seven states 0 to 6 declared before it, while TELEPORT, IDLE, the immunity
        /// indices and SOUL_STONE continue past it.
        /// </summary>
        CREATURE_ACTION_STATE_TELEPORT = 7,
        CREATURE_ACTION_STATE_IDLE = 8,
        /// <summary>
        /// The immunity indices run from 9 to 19, so their flags occupy bits 9 to 19 (512 to
        /// 524288). They never overlap the action-state flag bits 0 to 8.
        /// </summary>
        IMMUNITY_TYPE_STAY = 9,
        IMMUNITY_TYPE_HOLD = 10,
        IMMUNITY_TYPE_STUN = 11,
        IMMUNITY_TYPE_LIMIT_SKILL = 12,
        IMMUNITY_TYPE_KNOCKBACK = 13,
        IMMUNITY_TYPE_ATT_PHY = 14,
        IMMUNITY_TYPE_ATT_ICE = 15,
        IMMUNITY_TYPE_ATT_FIRE = 16,
        IMMUNITY_TYPE_ATT_POISON = 17,
        IMMUNITY_TYPE_ATT_THUNDER = 18,
        IMMUNITY_TYPE_DEBUFF = 19,
        CREATURE_ACTION_STATE_SOUL_STONE = 20,
        /// <summary>
        /// From here each value is a single bit, so several states or immunities can be ORed into
        /// one int. For example, FLAG_STUN | IMMUNITY_TYPE_FLAG_DEBUFF = 4 + 524288 = 524292.
        /// </summary>
        CREATURE_ACTION_STATE_FLAG_STAY = 1,
        CREATURE_ACTION_STATE_FLAG_HOLD = 2,
        CREATURE_ACTION_STATE_FLAG_STUN = 4,
        CREATURE_ACTION_STATE_FLAG_LIMIT_SKILL = 8,
        CREATURE_ACTION_STATE_FLAG_UNBEAT = 16,
        CREATURE_ACTION_STATE_FLAG_KNOCKBACK = 32,
        CREATURE_ACTION_STATE_FLAG_USING_SKILL = 64,
        CREATURE_ACTION_STATE_FLAG_TELEPORT = 128,
        CREATURE_ACTION_STATE_FLAG_IDLE = 256,
        IMMUNITY_TYPE_FLAG_STAY = 512,
        IMMUNITY_TYPE_FLAG_HOLD = 1024,
        IMMUNITY_TYPE_FLAG_STUN = 2048,
        IMMUNITY_TYPE_FLAG_LIMIT_SKILL = 4096,
        IMMUNITY_TYPE_FLAG_KNOCKBACK = 8192,
        IMMUNITY_TYPE_FLAG_ATT_PHY = 16384,
        IMMUNITY_TYPE_FLAG_ATT_ICE = 32768,
        IMMUNITY_TYPE_FLAG_ATT_FIRE = 65536,
        IMMUNITY_TYPE_FLAG_ATT_POISON = 131072,
        IMMUNITY_TYPE_FLAG_ATT_THUNDER = 262144,
        IMMUNITY_TYPE_FLAG_DEBUFF = 524288,
        CREATURE_ACTION_STATE_FLAG_SOUL_STONE = 1048576,
    }

    /// <summary>
    /// DAMAGE_BRING_MAX = 4 counts the sources 0 to 3. The flag block below repeats those sources
    /// as single bits.
    /// </summary>
    public enum EDamageBring
    {
        DAMAGE_BRING_SKILL = 0,
        DAMAGE_BRING_BUFF = 1,
        DAMAGE_BRING_ITEM = 2,
        DAMAGE_BRING_TRAP = 3,
        DAMAGE_BRING_MAX = 4,
        /// <summary>
        /// Each flag is 1 &lt;&lt; the matching index: SKILL 0 gives 1, BUFF 1 gives 2, ITEM 2
        /// gives 4, and TRAP 3 gives 8. All four ORed together make 15.
        /// </summary>
        DAMAGE_BRING_FLAG_SKILL = 1,
        DAMAGE_BRING_FLAG_BUFF = 2,
        DAMAGE_BRING_FLAG_ITEM = 4,
        DAMAGE_BRING_FLAG_TRAP = 8,
    }

    /// <summary>
    /// Indices run 0 to 5, with NONE at 5 and DAMAGE_PROPERTY_MAX = 6. The default value 0 is
    /// therefore PHY, not NONE.
    /// </summary>
    public enum EDamageProperty
    {
        DAMAGE_PROPERTY_PHY = 0,
        DAMAGE_PROPERTY_ICE = 1,
        DAMAGE_PROPERTY_FIRE = 2,
        DAMAGE_PROPERTY_POISON = 3,
        DAMAGE_PROPERTY_THUNDER = 4,
        DAMAGE_PROPERTY_NONE = 5,
        DAMAGE_PROPERTY_MAX = 6,
        /// <summary>
        /// Each flag is 1 &lt;&lt; the matching property index, so NONE at index 5 gives 32. The
        /// five elemental flags ORed together give 31.
        /// </summary>
        DAMAGE_PROPERTY_FLAG_PHY = 1,
        DAMAGE_PROPERTY_FLAG_ICE = 2,
        DAMAGE_PROPERTY_FLAG_FIRE = 4,
        DAMAGE_PROPERTY_FLAG_POISON = 8,
        DAMAGE_PROPERTY_FLAG_THUNDER = 16,
        DAMAGE_PROPERTY_FLAG_NONE = 32,
    }

    /// <summary>
    /// Zero is DAMAGE_RESULT_ISDAMAGE, so the default value reads as damage, not as a cure.
    /// </summary>
    public enum EDamageResult
    {
        DAMAGE_RESULT_ISDAMAGE = 0,
        DAMAGE_RESULT_ISCURE = 1,
    }

    /// <summary>
    /// Zero is DAMAGE_TYPE_NONE, and 2 marks the deadliness case distinct from the common hit at 1.
    /// </summary>
    public enum EDamageType
    {
        DAMAGE_TYPE_NONE = 0,
        DAMAGE_TYPE_COMMON = 1,
        DAMAGE_TYPE_DEADLINESS = 2,
    }

    /// <summary>
    /// Numbering starts at 100, not 0. INVALID = 100 and MAX = 110 bracket the nine real quest
    /// types 101 to 109 (110 - 100 - 1 = 9). Zero has no name, so default(EDayQuestType) is not a
    /// defined member.
    /// </summary>
    public enum EDayQuestType
    {
        EDayQuestType_INVALID = 100,
        EDayQuestType_FB1 = 101,
        EDayQuestType_FB2 = 102,
        EDayQuestType_FB3 = 103,
        EDayQuestType_ItemUp = 104,
        EDayQuestType_GEM = 105,
        EDayQuestType_PVP = 106,
        EDayQuestType_PetUp = 107,
        EDayQuestType_AP = 108,
        EDayQuestType_BuyEP = 109,
        EDayQuestType_MAX = 110,
    }

    /// <summary>
    /// Uses the same three numbers and suffixes as EIncreaseSubClass (NORMAL 0, SPEED_UP_ATT 1,
    /// SPEED_UP_MOVE 2).
    /// </summary>
    public enum EDecreaseSubClass
    {
        DECREASE_SUBCLASS_NORMAL = 0,
        DECREASE_SUBCLASS_SPEED_UP_ATT = 1,
        DECREASE_SUBCLASS_SPEED_UP_MOVE = 2,
    }

    /// <summary>
    /// This enum has a single member, 0, which is also its default.
    /// </summary>
    public enum EDianjinType
    {
        EDianjinType_CashToMoney = 0,
    }

    /// <summary>
    /// Zero is DO_OPERATION_TYPE_START, so an unset operation reads as start. ADD, REDUCE and
    /// REMOVE follow as 1 to 3.
    /// </summary>
    public enum EDoOperationType
    {
        DO_OPERATION_TYPE_START = 0,
        DO_OPERATION_TYPE_ADD = 1,
        DO_OPERATION_TYPE_REDUCE = 2,
        DO_OPERATION_TYPE_REMOVE = 3,
    }

    /// <summary>
    /// The five option kinds are contiguous from 0 to 4, with ADDBUFF as the default.
    /// </summary>
    public enum EEffectSkillBuffOptType
    {
        EFFECT_SKILL_BUFF_OPT_ADDBUFF = 0,
        EFFECT_SKILL_BUFF_OPT_MOD_SKILL = 1,
        EFFECT_SKILL_BUFF_OPT_MOD_BUFF_TEMPLATEID = 2,
        EFFECT_SKILL_BUFF_OPT_MOD_BUFF_CLASS = 3,
        EFFECT_SKILL_BUFF_OPT_LEVEL_UP_SKILL = 4,
    }

    /// <summary>
    /// Zero is ENTER_GAME_TYPE_LOGON. Both values match the first two of EGTLSQuerySceneType
    /// numerically.
    /// </summary>
    public enum EEnterGameType
    {
        ENTER_GAME_TYPE_LOGON = 0,
        ENTER_GAME_TYPE_SWITCH_SCENE = 1,
    }

    /// <summary>
    /// Zero is ERROR_TYPE_COMMON, so an unset error type reads as common.
    /// </summary>
    public enum EErrorType
    {
        ERROR_TYPE_COMMON = 0,
        ERROR_TYPE_DEBUG = 1,
        ERROR_TYPE_SHOWBOX = 2,
    }

    /// <summary>
    /// Numbering starts at 1, so the default value 0 is unnamed.
    /// </summary>
    public enum EEventNpcTaskCondType
    {
        EEventNpcTaskCondType_Action = 1,
        EEventNpcTaskCondType_GiveItem = 2,
    }

    /// <summary>
    /// Numbering starts at 1, so 0 is not a defined task type.
    /// </summary>
    public enum EEventNpcTaskType
    {
        EEventNpcTaskType_Single = 1,
        EEventNpcTaskType_Cooperation = 2,
    }

    /// <summary>
    /// Error is -1, below the ordered statuses 0 to 3, and None (0) is the default value.
    /// </summary>
    public enum EEventRankStatus
    {
        EEventRankStatus_None = 0,
        EEventRankStatus_Waiting = 1,
        EEventRankStatus_Running = 2,
        EEventRankStatus_Closed = 3,
        EEventRankStatus_Error = -1,
    }

    /// <summary>
    /// Difficulties start at 1, so 0 is unnamed.
    /// </summary>
    public enum EFBHard
    {
        EFBHard_Normal = 1,
        EFBHard_Outstanding = 2,
        EFBHard_Expert = 3,
        EFBHard_Other = 4,
    }

    /// <summary>
    /// EFMTowerType_Max = 3 counts Battle, Treasure and Buff (0 to 2).
    /// </summary>
    public enum EFMTowerType
    {
        EFMTowerType_Battle = 0,
        EFMTowerType_Treasure = 1,
        EFMTowerType_Buff = 2,
        EFMTowerType_Max = 3,
    }

    /// <summary>
    /// Success is 0, and the three failure codes follow as 1 to 3.
    /// </summary>
    public enum EFirstPayGiftResult
    {
        EFirstPayGiftResult_Success = 0,
        EFirstPayGiftResult_NotPaied = 1,
        EFirstPayGiftResult_Already = 2,
        EFirstPayGiftResult_SysError = 3,
    }

    /// <summary>
    /// LOGON 0 and SWITCH_SCENE 1 have the same numbers as in EEnterGameType. Value 2 adds an
    /// instance variant that has no counterpart there.
    /// </summary>
    public enum EGTLSQuerySceneType
    {
        QUERY_TYPE_LOGON = 0,
        QUERY_TYPE_SWITCH_SCENE = 1,
        QUERY_TYPE_SWITCH_SCENE_INSTANCE = 2,
    }

    /// <summary>
    /// Zero is EGatchaSubType_Normal, so an unset sub type reads as Normal.
    /// </summary>
    public enum EGatchaSubType
    {
        EGatchaSubType_Normal = 0,
        EGatchaSubType_First = 1,
        EGatchaSubType_Retry = 2,
    }

    /// <summary>
    /// The two gacha kinds are 0 and 1.
    /// </summary>
    public enum EGatchaType
    {
        EGatchaType_Pet = 0,
        EGatchaType_Avatar = 1,
    }

    /// <summary>
    /// GENDER_TYPE_max = 2 counts the two genders 0 and 1.
    /// </summary>
    public enum EGenderType
    {
        GENDER_TYPE_m = 0,
        GENDER_TYPE_w = 1,
        GENDER_TYPE_max = 2,
    }

    /// <summary>
    /// Activity kinds start at 1 and run to 9, so 0 is unnamed.
    /// </summary>
    public enum EGuildAddActivity
    {
        EGuildAddActivity_FB = 1,
        EGuildAddActivity_PVP = 2,
        EGuildAddActivity_SkyRank = 3,
        EGuildAddActivity_Abyss = 4,
        EGuildAddActivity_WorldBoss = 5,
        EGuildAddActivity_PetTrain = 6,
        EGuildAddActivity_Chaos = 7,
        EGuildAddActivity_EquipTrain = 8,
        EGuildAddActivity_CostEP = 9,
    }

    /// <summary>
    /// States start at 1, so 0 is not a defined boss state.
    /// </summary>
    public enum EGuildBossState
    {
        EGuildBossState_Start = 1,
        EGuildBossState_Stop = 2,
        EGuildBossState_StateChanged = 3,
        EGuildBossState_Killed = 4,
        EGuildBossState_Ending = 5,
        EGuildBossState_ReadyToSummon = 6,
    }

    /// <summary>
    /// OK is 1, not 0, here. A default value of 0 therefore matches no result.
    /// </summary>
    public enum EGuildChangeAimResult
    {
        EGuildChangeAimResult_OK = 1,
        EGuildChangeAimResult_NotMember = 2,
        EGuildChangeAimResult_SysError = 3,
    }

    public enum EGuildChangeNoticeResult
    {
        EGuildChangeNoticeResult_OK = 1,
        EGuildChangeNoticeResult_NotMember = 2,
        EGuildChangeNoticeResult_SysError = 3,
    }

    /// <summary>
    /// OK is 1, the specific failures run 2 to 11, and SysError jumps to 100. Zero is unnamed.
    /// </summary>
    public enum EGuildCreateResult
    {
        EGuildCreateResult_OK = 1,
        EGuildCreateResult_NameExist = 2,
        EGuildCreateResult_NameShort = 3,
        EGuildCreateResult_NameLong = 4,
        EGuildCreateResult_AimShort = 5,
        EGuildCreateResult_AimLong = 6,
        EGuildCreateResult_Money = 7,
        EGuildCreateResult_Cash = 8,
        EGuildCreateResult_Level = 9,
        EGuildCreateResult_InGuild = 10,
        EGuildCreateResult_LeaveCD = 11,
        EGuildCreateResult_SysError = 100,
    }

    /// <summary>
    /// Results run 1 to 6, with MemberFull (6) declared after SysError (5).
    /// </summary>
    public enum EGuildEnterAcceptResult
    {
        EGuildEnterAcceptResult_OK = 1,
        EGuildEnterAcceptResult_NotInList = 2,
        EGuildEnterAcceptResult_InGuild = 3,
        EGuildEnterAcceptResult_Canceled = 4,
        EGuildEnterAcceptResult_SysError = 5,
        EGuildEnterAcceptResult_MemberFull = 6,
    }

    /// <summary>
    /// Results run 1 to 7 with OK at 1, and the enum has no SysError member.
    /// </summary>
    public enum EGuildEnterResult
    {
        EGuildEnterResult_OK = 1,
        EGuildEnterResult_InGuild = 2,
        EGuildEnterResult_EnterMax = 3,
        EGuildEnterResult_MemberMax = 4,
        EGuildEnterResult_ApplyMax = 5,
        EGuildEnterResult_Level = 6,
        EGuildEnterResult_LeaveCD = 7,
    }

    /// <summary>
    /// The value 3 is skipped between President (2) and SysError (4).
    /// </summary>
    public enum EGuildLeaveResult
    {
        EGuildLeaveResult_OK = 1,
        EGuildLeaveResult_President = 2,
        EGuildLeaveResult_SysError = 4,
        EGuildLeaveResult_Release = 5,
    }

    /// <summary>
    /// OK is 1, so 0 is unnamed.
    /// </summary>
    public enum EGuildListResult
    {
        EGuildListResult_OK = 1,
        EGuildListResult_PageMax = 2,
    }

    /// <summary>
    /// Same layout as the aim and notice results: OK 1, NotMember 2, SysError 3.
    /// </summary>
    public enum EGuildLogResult
    {
        EGuildLogResult_OK = 1,
        EGuildLogResult_NotMember = 2,
        EGuildLogResult_SysError = 3,
    }

    /// <summary>
    /// Log types are grouped by tens: member changes use 11 to 16, and later kinds use 20, 30 and
    /// so on. Contribution is an alias of Pray and shares 40 with it.
    /// </summary>
    public enum EGuildLogType
    {
        EGuildLogType_MemberEnter = 11,
        EGuildLogType_MemberKick = 12,
        EGuildLogType_PotitionChange = 13,
        EGuildLogType_PresidentChange = 14,
        EGuildLogType_PresidentImpeach = 15,
        EGuildLogType_Leave = 16,
        EGuildLogType_LevelUp = 20,
        EGuildLogType_TechnologyUp = 30,
        EGuildLogType_Pray = 40,
        EGuildLogType_NoticeChange = 50,
        EGuildLogType_AimChange = 60,
        EGuildLogType_Banner = 70,
        EGuildLogType_Contribution = EGuildLogType_Pray,
    }

    /// <summary>
    /// Unlike most guild result enums here, OK is 0, so the default value reads as success. Codes 1
    /// to 14 are contiguous, and SysError is 100.
    /// </summary>
    public enum EGuildOpResult
    {
        EGuildOpResult_OK = 0,
        EGuildOpResult_Fail = 1,
        EGuildOpResult_NotInGuild = 2,
        EGuildOpResult_ParamError = 3,
        EGuildOpResult_Already = 4,
        EGuildOpResult_NoDayActivity = 5,
        EGuildOpResult_NoSuchGuild = 6,
        EGuildOpResult_NoActivity = 7,
        EGuildOpResult_GuildLvl = 8,
        EGuildOpResult_DayCount = 9,
        EGuildOpResult_NoRight = 10,
        EGuildOpResult_NotOnline = 11,
        EGuildOpResult_Level = 12,
        EGuildOpResult_State = 13,
        EGuildOpResult_CD = 14,
        EGuildOpResult_SysError = 100,
    }

    /// <summary>
    /// GuildParty_T1 = 1 and GuildParty_T2 = 2 share values with EGuildParty_Full and
    /// EGuildParty_Null. Enum.GetName for 1 or 2 may return either name, and a switch cannot list
    /// both.
    /// </summary>
    public enum EGuildParty
    {
        EGuildParty_Success = 0,
        EGuildParty_Full = 1,
        EGuildParty_Null = 2,
        EGuildParty_DayLimit = 3,
        EGuildParty_Already = 4,
        EGuildParty_AddSauceMax = 5,
        EGuildParty_Cost = 6,
        EGuildParty_NoPosition = 7,
        EGuildParty_SysError = 100,
        GuildParty_T1 = 1,
        GuildParty_T2 = 2,
    }

    /// <summary>
    /// States run 1 to 5, so 0 is unnamed.
    /// </summary>
    public enum EGuildPartyState
    {
        EGuildPartyState_Start = 1,
        EGuildPartyState_Started = 2,
        EGuildPartyState_StateChanged = 3,
        EGuildPartyState_Stop = 4,
        EGuildPartyState_Stoped = 5,
    }

    /// <summary>
    /// Lower numbers are higher ranks, from President at 1. EGuildPosition_Member is an alias that
    /// equals Common (3).
    /// </summary>
    public enum EGuildPosition
    {
        EGuildPosition_President = 1,
        EGuildPosition_VicePresident = 2,
        EGuildPosition_Common = 3,
        EGuildPosition_Member = EGuildPosition_Common,
    }

    public enum EGuildShopResult
    {
        EGuildShopResult_OK = 1,
        EGuildShopResult_SysError = 100,
    }

    /// <summary>
    /// EGuildSkillID_Max = 2 is one past the only skill ID, 1.
    /// </summary>
    public enum EGuildSkillID
    {
        EGuildSkillID_AtkUpPer = 1,
        EGuildSkillID_Max = 2,
    }

    /// <summary>
    /// The value 4 is skipped. EGuildTechUpResult uses 4 for NoRight, so codes 0 to 3 and 5 to 7
    /// match numerically between the two enums.
    /// </summary>
    public enum EGuildSkillUpResult
    {
        EGuildSkillUpResult_OK = 0,
        EGuildSkillUpResult_Fail = 1,
        EGuildSkillUpResult_NotInGuild = 2,
        EGuildSkillUpResult_SysError = 3,
        EGuildSkillUpResult_ParamError = 5,
        EGuildSkillUpResult_LevelMax = 6,
        EGuildSkillUpResult_NoMoney = 7,
        EGuildSkillUpResult_NoContribution = 8,
    }

    /// <summary>
    /// IDs are grouped by tens: 1, then 11 to 13, then 21 to 26. EGuildTechID_Max = 27 is one past
    /// the highest ID, not a count of members.
    /// </summary>
    public enum EGuildTechID
    {
        EGuildTechID_GuildLevelUp = 1,
        EGuildTechID_Money = 11,
        EGuildTechID_Exp = 12,
        EGuildTechID_Banner = 13,
        EGuildTechID_Pro21 = 21,
        EGuildTechID_Pro22 = 22,
        EGuildTechID_Pro23 = 23,
        EGuildTechID_Pro24 = 24,
        EGuildTechID_Pro25 = 25,
        EGuildTechID_Pro26 = 26,
        EGuildTechID_Max = 27,
    }

    public enum EGuildTechUpResult
    {
        EGuildTechUpResult_OK = 0,
        EGuildTechUpResult_Fail = 1,
        EGuildTechUpResult_NotInGuild = 2,
        EGuildTechUpResult_SysError = 3,
        EGuildTechUpResult_NoRight = 4,
        EGuildTechUpResult_ParamError = 5,
        EGuildTechUpResult_LevelMax = 6,
        EGuildTechUpResult_NoMoney = 7,
        EGuildTechUpResult_ExistBanner = 8,
    }

    /// <summary>
    /// Success is 1, failures run 2 to 4, and SysError is 100. Zero is unnamed.
    /// </summary>
    public enum EHongbaoResult
    {
        EHongbaoResult_Success = 1,
        EHongbaoResult_Expired = 2,
        EHongbaoResult_NoHongbao = 3,
        EHongbaoResult_Already = 4,
        EHongbaoResult_SysError = 100,
    }

    /// <summary>
    /// NONE is 0, and each other member is one bit. These use the same bits 1, 2, 4, 8 and 16 as
    /// DAMAGE_PROPERTY_FLAG_PHY through DAMAGE_PROPERTY_FLAG_THUNDER. Ignoring every listed defense
    /// is 31.
    /// </summary>
    public enum EIgnoreDefendFlag
    {
        IGNORE_DEFEND_FLAG_NONE = 0,
        IGNORE_DEFEND_FLAG_phy = 1,
        IGNORE_DEFEND_FLAG_IceDef = 2,
        IGNORE_DEFEND_FLAG_FireDef = 4,
        IGNORE_DEFEND_FLAG_PoisonDef = 8,
        IGNORE_DEFEND_FLAG_ThunderDef = 16,
    }

    /// <summary>
    /// Same numbers and suffixes as EDecreaseSubClass.
    /// </summary>
    public enum EIncreaseSubClass
    {
        INCREASE_SUBCLASS_NORMAL = 0,
        INCREASE_SUBCLASS_SPEED_UP_ATT = 1,
        INCREASE_SUBCLASS_SPEED_UP_MOVE = 2,
    }

    /// <summary>
    /// ItemClass_Role_Equip_Start shares 0 with ItemClass_Weapon. ItemClass_Role_Equip_End (5) is
    /// one past Avatar (4), so a class c is role equipment when Start &lt;= c &lt; End. The
    /// remaining classes jump to 51, 100 and 101.
    /// </summary>
    public enum EItemClass
    {
        ItemClass_Role_Equip_Start = 0,
        ItemClass_Weapon = 0,
        ItemClass_Armor = 1,
        ItemClass_Adorn = 2,
        ItemClass_Rune = 3,
        ItemClass_Avatar = 4,
        ItemClass_Role_Equip_End = 5,
        ItemClass_Role_Item = 51,
        ItemClass_Pet_Equip = 100,
        ItemClass_Pet_Item = 101,
    }

    public enum EItemEnterType
    {
        ITEM_ENTER_TYPE_DEFAULT = 0,
        ITEM_ENTER_TYPE_UNEQUIP = 1,
    }

    public enum EItemObjType
    {
        ITEM_OBJ_ROLE_BASE = 0,
        ITEM_OBJ_PET_BASE = 1,
    }

    /// <summary>
    /// ItemPos_None is declared last but is 0, the default. The other positions are single bits, so
    /// Bag | Warehouse = 5.
    /// </summary>
    public enum EItemPos
    {
        ItemPos_Bag = 1,
        ItemPos_Equip = 2,
        ItemPos_Warehouse = 4,
        ItemPos_None = 0,
    }

    /// <summary>
    /// Qualities are ordered 0 to 7, and ITEM_QUALITY_MAX = 8 is their count.
    /// </summary>
    public enum EItemQuality
    {
        ITEM_QUALITY_GRAY = 0,
        ITEM_QUALITY_WHITE = 1,
        ITEM_QUALITY_GREEN = 2,
        ITEM_QUALITY_BLUE = 3,
        ITEM_QUALITY_PURPLE = 4,
        ITEM_QUALITY_GOD = 5,
        ITEM_QUALITY_CS = 6,
        ITEM_QUALITY_SS = 7,
        ITEM_QUALITY_MAX = 8,
    }

    /// <summary>
    /// Each EItemSubClass_ enum restarts at 0, so the same number names different subclasses. For
    /// example, 0 is ItemSubClass_Ring here and ItemSubClass_Helmet in EItemSubClass_Armor.
    /// </summary>
    public enum EItemSubClass_Adorn
    {
        ItemSubClass_Ring = 0,
        ItemSubClass_Adron = 1,
        ItemSubClass_Necklace = 2,
    }

    public enum EItemSubClass_Armor
    {
        ItemSubClass_Helmet = 0,
        ItemSubClass_Clothing = 1,
        ItemSubClass_Gloves = 2,
        ItemSubClass_Trousers = 3,
        ItemSubClass_Mantle = 4,
    }

    public enum EItemSubClass_Avatar
    {
        ItemSubClass_Hat = 0,
        ItemSubClass_Coat = 1,
        ItemSubClass_Paints = 2,
        ItemSubClass_Hair = 3,
        ItemSubClass_Face = 4,
        ItemSubClass_Back = 5,
    }

    public enum EItemSubClass_Pet_Equip
    {
        ItemSubClass_Pet_Equip = 0,
    }

    /// <summary>
    /// ItemSubClass_Pet_Item at 0 is the default, and the specific pet item kinds follow as 1 to 6.
    /// </summary>
    public enum EItemSubClass_Pet_Item
    {
        ItemSubClass_Pet_Item = 0,
        ItemSubClass_Pet_Card = 1,
        ItemSubClass_Pet_SubCard = 2,
        ItemSubClass_Pet_ExpItem = 3,
        ItemSubClass_Pet_EVOStone = 4,
        ItemSubClass_Pet_Skill = 5,
        ItemSubClass_Pet_LifeStone = 6,
    }

    /// <summary>
    /// Subclasses are contiguous from 0 to 14, and no MAX member bounds them.
    /// </summary>
    public enum EItemSubClass_Role_Item
    {
        ItemSubClass_Role_Item = 0,
        ItemSubClass_Role_Item_Hole = 1,
        ItemSubClass_Role_Item_Prod = 2,
        ItemSubClass_Role_Item_Exp = 3,
        ItemSubClass_Role_Item_Hexin = 4,
        ItemSubClass_Role_Item_Fuzhu = 5,
        ItemSubClass_Role_Item_Tongyong = 6,
        ItemSubClass_Role_Item_Baoxiang = 7,
        ItemSubClass_Role_Item_Yaoshi = 8,
        ItemSubClass_Role_Item_Libao = 9,
        ItemSubClass_Role_Item_Huobi = 10,
        ItemSubClass_Role_Item_Saodangjuan = 11,
        ItemSubClass_Role_Item_Boost_Exp = 12,
        ItemSubClass_Role_Item_Boost_Money = 13,
        ItemSubClass_Role_Item_FreePetBuy = 14,
    }

    public enum EItemSubClass_Role_Rune
    {
        ItemSubClass_Role_Rune_Big = 0,
        ItemSubClass_Role_Rune_Small = 1,
    }

    /// <summary>
    /// Indices 0 to 7 are each mirrored by a Flag member equal to 1 &lt;&lt; index: Sword 0 gives
    /// 1, and Jiandai 7 gives 128. The two schemes overlap numerically, so ItemSubClassFlag_Sword
    /// (1) equals ItemSubClass_Wand.
    /// </summary>
    public enum EItemSubClass_Weapon
    {
        ItemSubClass_Sword = 0,
        ItemSubClass_Wand = 1,
        ItemSubClass_Bow = 2,
        ItemSubClass_Hammer = 3,
        ItemSubClass_Shield = 4,
        ItemSubClass_Hudun = 5,
        ItemSubClass_Hufu = 6,
        ItemSubClass_Jiandai = 7,
        ItemSubClassFlag_Sword = 1,
        ItemSubClassFlag_Wand = 2,
        ItemSubClassFlag_Bow = 4,
        ItemSubClassFlag_Hammer = 8,
        ItemSubClassFlag_Shield = 16,
        ItemSubClassFlag_Hudun = 32,
        ItemSubClassFlag_Hufu = 64,
        ItemSubClassFlag_Jiandai = 128,
    }

    /// <summary>
    /// Zero is ITEM_UP_LJ, so an unset event reads as that kind.
    /// </summary>
    public enum EItemUpEvent
    {
        ITEM_UP_LJ = 0,
        ITEM_UP_PER = 1,
        ITEM_UP_EXP = 2,
        ITEM_UP_RUNE = 3,
    }

    /// <summary>
    /// Success is 1 and the failure codes run 2 to 8, so 0 is unnamed.
    /// </summary>
    public enum EJihuoma
    {
        EJihuomaSuccess = 1,
        EJihuomaCodeLenExceed = 2,
        EJihuomaGDSysError = 3,
        EJihuomaSysError = 4,
        EJihuomaMsgFieldError = 5,
        EJihuomaCodeIllegal = 6,
        EJihuomaAlreadyUsed = 7,
        EJihuomaAddItemFailed = 8,
    }

    /// <summary>
    /// Grades ascend from NO (0) through B, A and S (3), so a higher number is a better result.
    /// LEVEL_COMPLETE_RESULT_MAX = 4 is their count.
    /// </summary>
    public enum ELevelCompleteResult
    {
        LEVEL_COMPLETE_RESULT_NO = 0,
        LEVEL_COMPLETE_RESULT_B = 1,
        LEVEL_COMPLETE_RESULT_A = 2,
        LEVEL_COMPLETE_RESULT_S = 3,
        LEVEL_COMPLETE_RESULT_MAX = 4,
    }

    /// <summary>
    /// Lock kinds start at 1, so 0 is not a defined lock type.
    /// </summary>
    public enum ELockType
    {
        ROLE_ITEM_LOCK = 1,
        PET_ITEM_LOCK = 2,
        PET_LOCK = 3,
    }

    /// <summary>
    /// OK is 0, and each limit reason follows as 1 to 3.
    /// </summary>
    public enum EMailGetItemResult
    {
        EMailGetItem_OK = 0,
        EMailGetItem_ItemLimit = 1,
        EMailGetItem_RuneLimit = 2,
        EMailGetItem_AvatarLimit = 3,
    }

    /// <summary>
    /// Zero is the ALL option, so an unset option reads as ALL.
    /// </summary>
    public enum EMainTaskAvatarGachaOptType
    {
        MTASK_AVATAR_CHACHA_OPT_TYPE_ALL = 0,
        MTASK_AVATAR_CHACHA_OPT_TYPE_10 = 1,
    }
}
