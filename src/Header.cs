public partial class HeaderProto{
/// <summary>
/// Numbering starts at 1, so a field of this type that was never assigned holds 0, which matches no
/// member.
/// </summary>
public enum ENetworkState
{
NETWORK_STATE_WIFI = 1,NETWORK_STATE_GPRS = 2,NETWORK_STATE_OTHER = 3,}
/// <summary>
/// The values are not contiguous. The two client kinds sit at 21 and 22, apart from 1 and 2, so
/// code cannot treat this enum as a dense range or use it directly as an array index.
/// </summary>
public enum ENotifyState
{
ENotifyState_Online = 1,ENotifyState_ServerNotify = 2,ENotifyState_ClientRequest = 21,ENotifyState_ClientOperation = 22,}
public enum EReturnType
{
/// <summary>
/// YES and SUCCESS share 1, and NO and FAIL share 0, so the names in each pair compare equal.
/// Enum.ToString on such a value may return either name of its pair, so text output should not
/// depend on which one appears.
/// </summary>
GS_RESULT_YES = 1,GS_RESULT_NO = 0,GS_RESULT_SUCCESS = 1,GS_RESULT_FAIL = 0,}
public enum EOSType
{
/// <summary>
/// None is 0, so an unset field reads as EOSType_None.
/// </summary>
EOSType_None=0,EOSType_Android=1,EOSType_IOS=2,}
public enum EMarketID
{
/// <summary>
/// Only 0, 1 and 5 are named. Any other number cast to this type is still legal in C#, but
/// Enum.IsDefined reports it as false.
/// </summary>
EMarketID_None=0,EMarketID_AppStore=1,EMarketID_GooglePlay=5,}
public enum ESceneType
{
/// <summary>
/// The values run 0 to 5 without gaps, and NORMAL is the default value of 0.
/// </summary>
SCENE_TYPE_NORMAL = 0,SCENE_TYPE_CHAOS = 1,SCENE_TYPE_GROUP = 2,SCENE_TYPE_1VS1 = 3,SCENE_TYPE_GUILD = 4,SCENE_TYPE_TUTORIAL = 5,}
public enum EProperty
{
/// <summary>
/// Some names share a value to mark range bounds: BaseBegin and Str are 0, BaseMax and MaxHP are 5,
/// and TableBaseMax and AttSpeedModPer are 29. So the base stats are the five values 0 to 4, and a
/// loop from BaseBegin to below TableBaseMax covers 0 to 28. CanModMax at 42 ends that run, and
/// numbering picks up again at HP = 64. An array sized by PROPERTY_Max has 81 slots, and slots 43
/// to 63 have no name.
/// </summary>
PROPERTY_BaseBegin = 0,PROPERTY_Str = 0,PROPERTY_Int = 1,PROPERTY_Dex = 2,PROPERTY_Sta = 3,PROPERTY_Fai = 4,PROPERTY_BaseMax = 5,PROPERTY_MaxHP = 5,PROPERTY_MaxSP = 6,PROPERTY_HPTick = 7,PROPERTY_SPTick = 8,PROPERTY_AtkDmgMin = 9,PROPERTY_AtkDmgMax = 10,PROPERTY_Def = 11,PROPERTY_IceAtt = 12,PROPERTY_FireAtt = 13,PROPERTY_PoisonAtt = 14,PROPERTY_ThunderAtt = 15,PROPERTY_IceDef = 16,PROPERTY_FireDef = 17,PROPERTY_PoisonDef = 18,PROPERTY_ThunderDef = 19,PROPERTY_Pierce = 20,PROPERTY_Hit = 21,PROPERTY_Dodge = 22,PROPERTY_Cri = 23,PROPERTY_Flex = 24,PROPERTY_CriDmg = 25,PROPERTY_CriDmgDef = 26,PROPERTY_BodySize = 27,PROPERTY_AttSize = 28,PROPERTY_TableBaseMax = 29,PROPERTY_AttSpeedModPer = 29,PROPERTY_MoveSpeedModPer = 30,PROPERTY_PiercePer = 31,PROPERTY_HitPer = 32,PROPERTY_DodgePer = 33,PROPERTY_CriPer = 34,PROPERTY_FlexPer = 35,PROPERTY_AttSpeed = 36,PROPERTY_MoveSpeed = 37,PROPERTY_MaxEP = 38,PROPERTY_MaxAP = 39,PROPERTY_ExpPer = 40,PROPERTY_MoneyPer = 41,PROPERTY_CanModMax = 42,PROPERTY_HP = 64,PROPERTY_SP = 65,PROPERTY_Money = 66,PROPERTY_BindingBadge = 67,PROPERTY_Badge = 68,PROPERTY_MakeDmg = 69,PROPERTY_MakeAtt = 70,PROPERTY_MakeIce = 71,PROPERTY_MakeFire = 72,PROPERTY_MakePoison = 73,PROPERTY_MakeThunder = 74,PROPERTY_MakeShufu = 75,PROPERTY_MakeHunshui = 76,PROPERTY_MakeHunmi = 77,PROPERTY_MakeDef = 78,PROPERTY_HitSPTick = 79,PROPERTY_CheckTime = 80,PROPERTY_Max = 81,}
public enum ERoleJob
{
/// <summary>
/// Each FLAG member is 1 shifted left by the job's index. For example, Knight is 3 and
/// ROLE_JOB_FLAG_Knight is 1 &lt;&lt; 3 = 8, and NONE at 0 gives flag 1, so a set of jobs can be
/// held as an OR of flags. Index and flag numbers overlap: FLAG_NONE and Warrior are both 1, and
/// FLAG_Warrior and Berserker are both 2. A value therefore has to be read knowing which half it
/// belongs to. ROLE_JOB_Max = 13 bounds the indexes 0 to 12.
/// </summary>
ROLE_JOB_NONE = 0,ROLE_JOB_Warrior = 1,ROLE_JOB_Berserker = 2,ROLE_JOB_Knight = 3,ROLE_JOB_Magic = 4,ROLE_JOB_Wizard = 5,ROLE_JOB_Warlock = 6,ROLE_JOB_Rogue = 7,ROLE_JOB_Assassin = 8,ROLE_JOB_Gunner = 9,ROLE_JOB_Minister = 10,ROLE_JOB_Priest = 11,ROLE_JOB_Pastor = 12,ROLE_JOB_Max = 13,ROLE_JOB_FLAG_NONE = 1,ROLE_JOB_FLAG_Warrior = 2,ROLE_JOB_FLAG_Berserker = 4,ROLE_JOB_FLAG_Knight = 8,ROLE_JOB_FLAG_Magic = 16,ROLE_JOB_FLAG_Wizard = 32,ROLE_JOB_FLAG_Warlock = 64,ROLE_JOB_FLAG_Rogue = 128,ROLE_JOB_FLAG_Assassin = 256,ROLE_JOB_FLAG_Gunner = 512,ROLE_JOB_FLAG_Minister = 1024,ROLE_JOB_FLAG_Priest = 2048,ROLE_JOB_FLAG_Pastor = 4096,}
public enum EPetJob
{
/// <summary>
/// Each pet job has the same number as the ERoleJob member with the same name (Warrior 1, Magic 4,
/// Rogue 7, Minister 10), so casting between the two enums keeps these names.
/// </summary>
PET_JOB_NONE = 0,PET_JOB_Warrior = 1,PET_JOB_Magic = 4,PET_JOB_Rogue = 7,PET_JOB_Minister = 10,}
public enum ERoleItemEquipSlot
{
/// <summary>
/// Equip_Min shares 0 with Weapon. Rune slots are 20 + n, so Rune7 is 27, and avatar slots run from
/// 51 to 56. Equip_Max is 29, the same number as Rune9.
/// </summary>
RoleItemEquipSlot_Equip_Min=0,RoleItemEquipSlot_Weapon = 0,RoleItemEquipSlot_Helmet = 1,RoleItemEquipSlot_Clothing = 2,RoleItemEquipSlot_Gloves = 3,RoleItemEquipSlot_Trousers = 4,RoleItemEquipSlot_Mantle = 5,RoleItemEquipSlot_Ring = 6,RoleItemEquipSlot_Adron = 7,RoleItemEquipSlot_Necklace = 8,RoleItemEquipSlot_SecondWeapon = 9,RoleItemEquipSlot_Rune0 = 20,RoleItemEquipSlot_Rune1 = 21,RoleItemEquipSlot_Rune2 = 22,RoleItemEquipSlot_Rune3 = 23,RoleItemEquipSlot_Rune4 = 24,RoleItemEquipSlot_Rune5 = 25,RoleItemEquipSlot_Rune6 = 26,RoleItemEquipSlot_Rune7 = 27,RoleItemEquipSlot_Rune8 = 28,RoleItemEquipSlot_Rune9 = 29,RoleItemEquipSlot_Rune10 = 30,RoleItemEquipSlot_Rune11 = 31,RoleItemEquipSlot_Rune12 = 32,RoleItemEquipSlot_AvatarHat = 51,RoleItemEquipSlot_AvatarCoat = 52,RoleItemEquipSlot_AvatarPaints = 53,RoleItemEquipSlot_AvatarBack = 54,RoleItemEquipSlot_AvatarHair = 55,RoleItemEquipSlot_AvatarFace = 56,RoleItemEquipSlot_Equip_Max = 29,}
public enum EPetItemEquipSlot
{
/// <summary>
/// Equip_Max is an exclusive bound: the three slots are 0 to 2, and Equip_Min shares 0 with Weapon.
/// </summary>
PetItemEquipSlot_Equip_Min=0,PetItemEquipSlot_Weapon = 0,PetItemEquipSlot_Armor = 1,PetItemEquipSlot_Adorn = 2,PetItemEquipSlot_Equip_Max = 3,}
public enum ERoleItemEvent
{
ROLE_ITEM_EVENT_SELL = 0,}
public enum EPetEvent
{
/// <summary>
/// Selling a pet item and selling a pet are separate codes, 0 and 1.
/// </summary>
PET_ITEM_EVENT_SELL = 0,PET_EVENT_SELL = 1,}
public enum EMergeType
{
MERGETYPE_PET_SUBCARD = 0,}
public enum EMonsterAbility
{
/// <summary>
/// Each FLAG member is 1 &lt;&lt; index: normal 0 gives 1, outstand 1 gives 2, copy 2 gives 4, boss
/// 3 gives 8, and NPC 6 gives 0x40 = 64. boss_big and boss_large (4 and 5) have no flag member, so
/// 16 and 32 carry no name. max = 7 closes the index range.
/// </summary>
MONSTER_ABILITY_normal = 0,MONSTER_ABILITY_outstand = 1,MONSTER_ABILITY_copy = 2,MONSTER_ABILITY_boss = 3,MONSTER_ABILITY_boss_big = 4,MONSTER_ABILITY_boss_large = 5,MONSTER_ABILITY_NPC = 6,MONSTER_ABILITY_max = 7,MONSTER_ABILITY_FLAG_normal = 1,MONSTER_ABILITY_FLAG_outstand = 2,MONSTER_ABILITY_FLAG_copy = 4,MONSTER_ABILITY_FLAG_boss = 8,MONSTER_ABILITY_FLAG_NPC = 0x40,}
public enum EMonsterBodyType
{
/// <summary>
/// The flag for each body type is 1 &lt;&lt; index; for example, big is 2 and its flag is 4.
/// ESkillActionPro numbers its MoreDamagePer entries as 14 plus these indexes.
/// </summary>
MONSTER_BODY_TYPE_small = 0,MONSTER_BODY_TYPE_middle = 1,MONSTER_BODY_TYPE_big = 2,MONSTER_BODY_TYPE_boss = 3,MONSTER_BODY_TYPE_max = 4,MONSTER_BODY_TYPE_FLAG_small = 1,MONSTER_BODY_TYPE_FLAG_middle = 2,MONSTER_BODY_TYPE_FLAG_big = 4,MONSTER_BODY_TYPE_FLAG_boss = 8,}
public enum EMoneyType
{
/// <summary>
/// MONEY and CASH are 0 and 1, and the numbered coins are 10 + n, so NEWCOIN3 is 13. The values 2
/// to 10 are unnamed.
/// </summary>
MONEYTYPE_MONEY = 0,MONEYTYPE_CASH = 1,MONEYTYPE_NEWCOIN1 = 11,MONEYTYPE_NEWCOIN2 = 12,MONEYTYPE_NEWCOIN3 = 13,MONEYTYPE_NEWCOIN4 = 14,MONEYTYPE_NEWCOIN5 = 15,}
public enum ESignResult
{
/// <summary>
/// OK is 0 and the error codes count up from 1, with SysError set apart at 100.
/// </summary>
ESignResult_OK=0,ESignResult_ParamError=1,ESignResult_Already=2,ESignResult_VIPLvl=3,ESignResult_SysError=100,}
public enum EReceiveEPResult
{
/// <summary>
/// Success here is 1, not 0 as in ESignResult, EMonthCardAwardResult and EShopBuyResult, so a test
/// against zero does not mean success for this type.
/// </summary>
EReceiveEPResult_Success=1,EReceiveEPResult_NotInTime=2,EReceiveEPResult_AlreadyGet=3,EReceiveEPResult_SysError=4,}
public enum EMonthCardAwardResult
{
/// <summary>
/// Success is 0 and every other member is a failure reason.
/// </summary>
EMonthCardAwardResult_Success=0,EMonthCardAwardResult_Fail=1,EMonthCardAwardResult_Expired=2,EMonthCardAwardResult_Already=3,EMonthCardAwardResult_SysError=4,}
public enum EPotionType
{
/// <summary>
/// The potion types 1 and 2 and the potion indexes 551 and 552 are numbered separately, so the HP
/// and SP members pair up by name, not by value.
/// </summary>
EPotionType_HP=1,EPotionType_SP=2,}
public enum EPotionIndex
{
EPotionIndex_HP=551,EPotionIndex_SP=552,}
public enum ERedPointType
{
ERedPointType_Guild_Accepted = 1,ERedPointType_Guild_EnterReq = 2,ERedPointType_Guild_Party = 3,}
/// <summary>
/// No member has an explicit value, so C# numbers them from 0 in order: SELF is 0, PET_SELF is 10
/// and SKILL_OBJ_MAX is 11. Inserting or reordering a member renumbers every member after it, which
/// changes any value already stored or sent as a number.
/// </summary>
public enum ESkillObjType { 
SKILL_OBJ_SELF, 
SKILL_OBJ_TEAM, 
SKILL_OBJ_TEAM_EXCLOUD_SELF, 
SKILL_OBJ_FRIENDLY_ROLE,
SKILL_OBJ_FRIENDLY,
SKILL_OBJ_ENEMY,
SKILL_OBJ_ALL, 
SKILL_OBJ_ALL_EXCLOUD_SELF, 
SKILL_OBJ_MASTER_SELF, 
SKILL_OBJ_MASTER, 
	SKILL_OBJ_PET_SELF, 
  SKILL_OBJ_MAX }
public enum ESkillEffect
{
/// <summary>
/// The values run 0 to 7, and NONE is the last one rather than 0.
/// </summary>
SKILL_EFFECT_DAMAGE_HP = 0,SKILL_EFFECT_DAMAGE_SP = 1,SKILL_EFFECT_BALEFUL = 2,SKILL_EFFECT_CURE_HP = 3,SKILL_EFFECT_CURE_MP = 4,SKILL_EFFECT_HELPFUL = 5,SKILL_EFFECT_DAMAGE_OR_HEAL = 6,SKILL_EFFECT_NONE = 7,}
public enum ESkillShape
{
/// <summary>
/// Each FLAG member is 1 &lt;&lt; index: for example, MOFA 4 gives 16 and SHENSHENG 8 gives 256. As
/// in ERoleJob, index and flag numbers overlap (FLAG_ZHANQIE and SHOUHU are both 1), and MAX = 9
/// bounds the indexes.
/// </summary>
SKILL_SHAPE_ZHANQIE = 0,SKILL_SHAPE_SHOUHU = 1,SKILL_SHAPE_HUIFU = 2,SKILL_SHAPE_POHUAI = 3,SKILL_SHAPE_MOFA = 4,SKILL_SHAPE_AOSHU = 5,SKILL_SHAPE_JIQIAO = 6,SKILL_SHAPE_XUNJIE = 7,SKILL_SHAPE_SHENSHENG = 8,SKILL_SHAPE_MAX = 9,SKILL_SHAPE_FLAG_ZHANQIE = 1,SKILL_SHAPE_FLAG_SHOUHU = 2,SKILL_SHAPE_FLAG_HUIFU = 4,SKILL_SHAPE_FLAG_POHUAI = 8,SKILL_SHAPE_FLAG_MOFA = 16,SKILL_SHAPE_FLAG_AOSHU = 32,SKILL_SHAPE_FLAG_JIQIAO = 64,SKILL_SHAPE_FLAG_XUNJIE = 128,SKILL_SHAPE_FLAG_SHENSHENG = 256,}
public enum ESkillEffectHitCondition
{
/// <summary>
/// ALWAYS is 0, so an unset condition reads as ALWAYS.
/// </summary>
SKILL_EFT_CONDITOION_ALWAYS = 0,SKILL_EFT_CONDITOION_HIT = 1,SKILL_EFT_CONDITOION_DEADLINESS = 2,SKILL_EFT_CONDITOION_MISS = 3,}
public enum ESkillAreaType
{
/// <summary>
/// MAX = 10 is an exclusive bound over the area types 0 to 9. SINGLE is the default value.
/// </summary>
SKILL_AREA_TYPE_SINGLE = 0,SKILL_AREA_TYPE_ROUND = 1,SKILL_AREA_TYPE_RECT = 2,SKILL_AREA_TYPE_CROSS = 3,SKILL_AREA_TYPE_X = 4,SKILL_AREA_TYPE_FACE_ARC = 5,SKILL_AREA_TYPE_BACK_ARC = 6,SKILL_AREA_TYPE_FACE = 7,SKILL_AREA_TYPE_MAP = 8,SKILL_AREA_TYPE_RING = 9,SKILL_AREA_TYPE_MAX = 10,}
public enum ESkillActionPro
{
/// <summary>
/// The values run from 0 to 40 without gaps. The four MoreDamagePer entries are 14 plus the
/// EMonsterBodyType index (small 0 gives 14, boss 3 gives 17). The eight self effect entries are 23
/// + n and the eight target effect entries are 31 + n; for example, skillEffect3 is 34.
/// </summary>
SKILL_ACTION_PRO_CostSP = 0,SKILL_ACTION_PRO_IgnoreAction = 1,SKILL_ACTION_PRO_TargetType = 2,SKILL_ACTION_PRO_HitPer = 3,SKILL_ACTION_PRO_CriticalPer = 4,SKILL_ACTION_PRO_CriticalDmgPer = 5,SKILL_ACTION_PRO_oeAimNum = 6,SKILL_ACTION_PRO_AoeCenterType = 7,SKILL_ACTION_PRO_oeCenterData = 8,SKILL_ACTION_PRO_AoeAreaType = 9,SKILL_ACTION_PRO_oeAreaData = 10,SKILL_ACTION_PRO_IgnoreDef = 11,SKILL_ACTION_PRO_IgnoreDefendAmount = 12,SKILL_ACTION_PRO_DamagePer = 13,SKILL_ACTION_PRO_MoreDamagePer_BODY_TYPE_small = 14,SKILL_ACTION_PRO_MoreDamagePer_BODY_TYPE_middle = 15,SKILL_ACTION_PRO_MoreDamagePer_BODY_TYPE_big = 16,SKILL_ACTION_PRO_MoreDamagePer_BODY_TYPE_boss = 17,SKILL_ACTION_PRO_SkillEffect = 18,SKILL_ACTION_PRO_DirectDmgMin = 19,SKILL_ACTION_PRO_DirectDmgMax = 20,SKILL_ACTION_PRO_Dmg = 21,SKILL_ACTION_PRO_AtkPowerPer = 22,SKILL_ACTION_PRO_skillEffectSelf0 = 23,SKILL_ACTION_PRO_skillEffectSelf1 = 24,SKILL_ACTION_PRO_skillEffectSelf2 = 25,SKILL_ACTION_PRO_skillEffectSelf3 = 26,SKILL_ACTION_PRO_skillEffectSelf4 = 27,SKILL_ACTION_PRO_skillEffectSelf5 = 28,SKILL_ACTION_PRO_skillEffectSelf6 = 29,SKILL_ACTION_PRO_skillEffectSelf7 = 30,SKILL_ACTION_PRO_skillEffect0 = 31,SKILL_ACTION_PRO_skillEffect1 = 32,SKILL_ACTION_PRO_skillEffect2 = 33,SKILL_ACTION_PRO_skillEffect3 = 34,SKILL_ACTION_PRO_skillEffect4 = 35,SKILL_ACTION_PRO_skillEffect5 = 36,SKILL_ACTION_PRO_skillEffect6 = 37,SKILL_ACTION_PRO_skillEffect7 = 38,SKILL_ACTION_PRO_HealRatio = 39,SKILL_ACTION_PRO_CalcDamage = 40,}
public enum EOpreationType
{
/// <summary>
/// The values run from 0 to 19 without gaps. From 15 on, the names are spelled OPERATION_ rather
/// than OPREATION_, so a search by prefix has to use both spellings.
/// </summary>
OPREATION_TYPE_NONE = 0,OPREATION_TYPE_FOREVER = 1,OPREATION_TYPE_STATE = 2,OPREATION_TYPE_ADD_BUFF = 3,OPREATION_TYPE_DISPEL = 4,OPREATION_TYPE_DO_BUFF_DAMAGE = 5,OPREATION_TYPE_ADD_SKILL_POINT = 6,OPREATION_TYPE_DO_SKILL_COOLDOWN = 7,OPREATION_TYPE_CLEAR_SKILL_COOLDOWN = 8,OPREATION_TYPE_INTERUPT_SKILL = 9,OPREATION_TYPE_SUMMON_MONSTER = 10,OPREATION_TYPE_TELEPORT = 11,OPREATION_TYPE_DOACTION = 12,OPREATION_TYPE_COMBO = 13,OPREATION_TYPE_ATTACKGETHP = 14,OPERATION_TYPE_HURTMODIFYBUFF = 15,OPERATION_TYPE_HURTMODIFY = 16,OPERATION_TYPE_SUMMON = 17,OPERATION_TYPE_HIDESHOW = 18,OPERATION_TYPE_FLASH = 19,}
public enum EOpreationFlag
{
/// <summary>
/// This enum holds three groups: HP or SP, ADD, REDUCE or SET, and INTEGER or PERCENT. Their values
/// overlap (MOD_HP, ADD and INTEGER are all 0), so a number can only be read against the group it
/// was stored for, and ToString on 0 may return any of those names.
/// </summary>
OPREATION_FLAG_MOD_HP = 0,OPREATION_FLAG_MOD_SP = 1,OPREATION_FLAG_ADD = 0,OPREATION_FLAG_REDUCE = 1,OPREATION_FLAG_SET = 2,OPREATION_FLAG_INTEGER = 0,OPREATION_FLAG_PERCENT = 1,}
public enum ESkillEffectCountCondition
{
SKILL_EFFECT_COUNT_CONDITION_ONCE = 0,SKILL_EFFECT_COUNT_CONDITION_MORE = 1,}
public enum ESkillEffectPro
{
/// <summary>
/// The values run from 0 to 10 without gaps.
/// </summary>
SKILL_EFFECT_PRO_HitCondition = 0,SKILL_EFFECT_PRO_MonsterBodyTypeFlag = 1,SKILL_EFFECT_PRO_SelfCheckType = 2,SKILL_EFFECT_PRO_SelfBuffID = 3,SKILL_EFFECT_PRO_TgtCheckType = 4,SKILL_EFFECT_PRO_TgtBuffID = 5,SKILL_EFFECT_PRO_Probability = 6,SKILL_EFFECT_PRO_Flag = 7,SKILL_EFFECT_PRO_OperationID = 8,SKILL_EFFECT_PRO_OperationData = 9,SKILL_EFFECT_PRO_OperationData1 = 10,}
public enum ESkillInfoPro
{
SKILL_INFO_PRO_Cooldown = 0,}
public enum ESkillTimingConditionType
{
SKILL_TIMING_CONDITION_TYPE_START = 0,SKILL_TIMING_CONDITION_TYPE_END = 1,SKILL_TIMING_CONDITION_TYPE_HIT = 2,}
public enum ESkillCooldownType
{
/// <summary>
/// TEMPLATE_ID is 0 and so is the default value.
/// </summary>
SKILL_COOLDOWN_TYPE_TEMPLATE_ID = 0,SKILL_COOLDOWN_TYPE_SHAPE = 1,SKILL_COOLDOWN_TYPE_ALL = 2,}
public enum EPetQuality
{
/// <summary>
/// PET_QUALITY_MAX = 8 is an exclusive bound over the qualities 0 to 7.
/// </summary>
PET_QUALITY_GRAY = 0,PET_QUALITY_WHITE = 1,PET_QUALITY_GREEN = 2,PET_QUALITY_BLUE = 3,PET_QUALITY_PURPLE = 4,PET_QUALITY_GOD = 5,PET_QUALITY_CS = 6,PET_QUALITY_SS = 7,PET_QUALITY_MAX = 8,}
public enum EPetBattlePos
{
/// <summary>
/// Positions come in blocks of seven, one block per team. Block b holds CAPTAIN, JOIN1, JOIN2 and
/// ASSISTANT1 to 4 at 7b + 0 to 7b + 6; for example, PET_BTPOS1_JOIN2 is 7 + 2 = 9 and
/// PET_BTPOS2_ASSISTANT4 is 14 + 6 = 20. The unprefixed names form block 0. TEAM, JOIN_MAX and MAX
/// all equal 6, the last position of that block, so MAX is inclusive here. UNKNOWN is -1, below
/// MIN, and the default value 0 is CAPTAIN, not UNKNOWN.
/// </summary>
PET_BTPOS_TEAM = 6,PET_BTPOS_JOIN_MAX = 6,PET_BTPOS_UNKNOWN=-1,PET_BTPOS_MIN=0,PET_BTPOS_MAX=6,PET_BTPOS_CAPTAIN = 0,PET_BTPOS_JOIN1 = 1,PET_BTPOS_JOIN2 = 2,PET_BTPOS_ASSISTANT1 = 3,PET_BTPOS_ASSISTANT2 = 4,PET_BTPOS_ASSISTANT3 = 5,PET_BTPOS_ASSISTANT4 = 6,PET_BTPOS1_CAPTAIN = 7,PET_BTPOS1_JOIN1 = 8,PET_BTPOS1_JOIN2 = 9,PET_BTPOS1_ASSISTANT1 = 10,PET_BTPOS1_ASSISTANT2 = 11,PET_BTPOS1_ASSISTANT3 = 12,PET_BTPOS1_ASSISTANT4 = 13,PET_BTPOS2_CAPTAIN = 14,PET_BTPOS2_JOIN1 = 15,PET_BTPOS2_JOIN2 = 16,PET_BTPOS2_ASSISTANT1 = 17,PET_BTPOS2_ASSISTANT2 = 18,PET_BTPOS2_ASSISTANT3 = 19,PET_BTPOS2_ASSISTANT4 = 20,}
public enum EPetUp
{
/// <summary>
/// Only 0 to 9 have PET_UP_n names while PET_UP_MAX is 15, so the values 10 to 14 lie in range but
/// have no name. MIN shares 0 with PET_UP_0.
/// </summary>
PET_UP_MIN=0,PET_UP_0 = 0,PET_UP_1 = 1,PET_UP_2 = 2,PET_UP_3 = 3,PET_UP_4 = 4,PET_UP_5 = 5,PET_UP_6 = 6,PET_UP_7 = 7,PET_UP_8 = 8,PET_UP_9 = 9,PET_UP_MAX = 15,}
public enum EPetTeam
{
/// <summary>
/// There are three teams, 0 to 2. MAX = 2 is inclusive and shares its value with PET_TEAM3, and MIN
/// shares 0 with PET_TEAM1.
/// </summary>
PET_TEAM_MIN=0,PET_TEAM1 = 0,PET_TEAM2 = 1,PET_TEAM3 = 2,PET_TEAM_MAX = 2,}
public enum EPetEquipPos
{
/// <summary>
/// Unlike EPetTeam, PET_EQUIP_MAX = 3 is exclusive: the positions are 0 to 2.
/// </summary>
PET_EQUIP_POS1 = 0,PET_EQUIP_POS2 = 1,PET_EQUIP_POS3 = 2,PET_EQUIP_MAX = 3,}
public enum EMoveState
{
/// <summary>
/// stop is 0, so an unset state reads as stopped.
/// </summary>
MoveState_stop = 0,MoveState_Run = 1,}
public enum ERankType
{
/// <summary>
/// The numbers fall in bands: 0 to 6, 100 to 104, 200, and 1000 to 1003. MAZE_RANKTYPE and
/// ASYNC_PVP_RANK are defined from other members, so they equal RANKTYPE_FMTOWER (103) and
/// RANKTYPE_GET_PETINFO (6).
/// </summary>
RANKTYPE_LEVEL=0,RANKTYPE_ATTACK=1,RANKTYPE_PVPWINS=2,RANKTYPE_PVPREPUTE=3,RANKTYPE_CHAOS=4,RANKTYPE_TOTALATTACK=5,RANKTYPE_GET_PETINFO = 6,RANKTYPE_FRIEND = 100,RANKTYPE_RANKLIST = 101,RANKTYPE_GUILDMEMBER = 102,RANKTYPE_FMTOWER = 103,RANKTYPE_MAIN = 104,RANKTYPE_SPECIAL_RANK_A=200,RANKTYPE_SKYRANK_WAR = 1000,RANKTYPE_SKYRANK_WORSHIP = 1001,RANKTYPE_SKYRANK_TOP = 1002,RANKTYPE_SKYRANK_FORCEWAR = 1003,MAZE_RANKTYPE = RANKTYPE_FMTOWER,ASYNC_PVP_RANK = RANKTYPE_GET_PETINFO,}
public enum ERankRewardType
{
/// <summary>
/// The reward kinds are 0 to 3, with SRank_A set apart at 100.
/// </summary>
ERankReward_PVP=0,ERankReward_SkyRank=1,ERankReward_Chaos=2,ERankReward_WorldBoss=3,ERankReward_SRank_A=100,}
/// <summary>
/// The members are numbered implicitly: Load is 0, WorldBoss is 6 and MAX is 7, so reordering
/// renumbers them.
/// </summary>
public enum ESeasonEventType

{
ESeasonEventType_Load,
ESeasonEventType_Stage,
ESeasonEventType_Team,
ESeasonEventType_PT_Abyss,
ESeasonEventType_MD_Abyss,
ESeasonEventType_FD_Abyss,
ESeasonEventType_WorldBoss,
ESeasonEventType_MAX

}
/// <summary>
/// The members are numbered implicitly: Normal is 0, NoOther is 1 and ReducedOther is 2.
/// </summary>
public enum EMoveSyncType
{
MOVE_SYNC_TYPE_Normal,
MOVE_SYNC_TYPE_NoOther,
MOVE_SYNC_TYPE_ReducedOther,
}
/// <summary>
/// The members are numbered implicitly: BEGIN is 0, RPT is 1, END is 2 and INSTANT is 3.
/// </summary>
public enum EMoveActionType
{
MOVE_ACTION_TYPE_BEGIN,
MOVE_ACTION_TYPE_RPT,
MOVE_ACTION_TYPE_END,
MOVE_ACTION_TYPE_INSTANT,
}
public enum EShopPetType
{
EShopPetType_Exchange=0,
EShopPetType_Cheap=1,
EShopPetType_Cheap10=2,
EShopPetType_Expensive=3,
EShopPetType_Expensive10=4,
EShopPetType_ExpensiveCritical=5,
EShopPetType_Avatar=6,
EShopPetType_Avatar10=7,
EShopPetType_AvatarCritical=8,
}
/// <summary>
/// Success is 0 and the failure reasons run from 1 to 8.
/// </summary>
public enum EShopBuyResult
{
EShopBuyResult_Success = 0,
EShopBuyResult_Fail = 1,
EShopBuyResult_BagFull = 2,
EShopBuyResult_NoCrystal = 3,
EShopBuyResult_NoCash = 4,
EShopBuyResult_NoMoney = 5,
EShopBuyResult_RefreshLimit = 6,
EShopBuyResult_Cost = 7,
EShopBuyResult_Sys = 8,
}
/// <summary>
/// The members are numbered implicitly from None at 0 to Month at 3.
/// </summary>
public enum EShopLimitType
{
    EShopLimitType_None,
    EShopLimitType_Forever,
    EShopLimitType_Day,
    EShopLimitType_Month,
}
/// <summary>
/// OK is 0 and also the default value; the error members follow implicitly at 1 to 5.
/// </summary>
public enum ESkyError
{
SKYERROR_OK,
SKYERROR_NODATA,
SKYERROR_FIGHT,
SKYERROR_RANKCHANGE,
SKYERROR_NORANK,
SKYERROR_NOCOUNT,
}
public enum ESkyWarResultType
{
SKYWARRESULT_WIN,
SKYWARRESULT_LOST,
}
/// <summary>
/// The war kinds take 0 and 1 implicitly, and each revenge kind is its war kind plus 10: ATT 0
/// gives 10 and DEF 1 gives 11.
/// </summary>
public enum ESkyWarType
{
SKYWARTYPE_WAR_ATT,
SKYWARTYPE_WAR_DEF,
SKYWARTYPE_REVENGE_ATT = 10,
SKYWARTYPE_REVENGE_DEF = 11,
}
public enum EMainTaskType
{
/// <summary>
/// The task types run 1 to 9, so the default value 0 names no type.
/// </summary>
MTASK_TYPE_Main                =1,
MTASK_TYPE_Achievement         =2,
MTASK_TYPE_Day                 =3,
MTASK_TYPE_Activity            =4,
MTASK_TYPE_Branch              =5,
MTASK_TYPE_Special             =6,
MTASK_TYPE_Random              =7,
MTASK_TYPE_Week                =8,
MTASK_TYPE_DayEvent            =9,
}
public enum EMainTaskCondition
{
/// <summary>
/// The conditions run 1 to 51 without gaps; 0 is unnamed.
/// </summary>
MTASK_CONDITION_TYPE_RoleLevel = 1,
MTASK_CONDITION_TYPE_SkillLevel = 2,
MTASK_CONDITION_TYPE_Level = 3,
MTASK_CONDITION_TYPE_Battle = 4,
MTASK_CONDITION_TYPE_Equip = 5,
MTASK_CONDITION_TYPE_Hole = 6,
MTASK_CONDITION_TYPE_Pet = 7,
MTASK_CONDITION_TYPE_GetPet = 8,
MTASK_CONDITION_TYPE_GetFriend = 9,
MTASK_CONDITION_TYPE_GiveFriendep = 10,
MTASK_CONDITION_TYPE_pvp = 11,
MTASK_CONDITION_TYPE_EquipUp = 12,
MTASK_CONDITION_TYPE_PVPLevel = 13,
MTASK_CONDITION_TYPE_VIPLevel = 14,
MTASK_CONDITION_TYPE_TotalSkillLevel = 15,
MTASK_CONDITION_TYPE_SkyRank = 16,
MTASK_CONDITION_TYPE_Chaos = 17,
MTASK_CONDITION_TYPE_WorldBoss = 18,
MTASK_CONDITION_TYPE_CostCash = 19,
MTASK_CONDITION_TYPE_Baoxiang = 20,
MTASK_CONDITION_TYPE_LiLian = 21,
MTASK_CONDITION_TYPE_Denglu = 22,
MTASK_CONDITION_TYPE_ChongZhi = 23,
MTASK_CONDITION_TYPE_CostCashValue = 24,
MTASK_CONDITION_TYPE_MoneyInst = 25,
MTASK_CONDITION_TYPE_PetInst = 26,
MTASK_CONDITION_TYPE_CailiaoInst = 27,
MTASK_CONDITION_TYPE_fmt=28,
MTASK_CONDITION_TYPE_fmtBox= 29,
MTASK_CONDITION_TYPE_HaveItem = 30,
MTASK_CONDITION_TYPE_GuildPray = 31,
MTASK_CONDITION_TYPE_GuildParty = 32,
MTASK_CONDITION_TYPE_GuildBoss = 33,
MTASK_CONDITION_TYPE_RuneUp = 34,
MTASK_CONDITION_TYPE_TeamPVE = 35,
MTASK_CONDITION_TYPE_BuyPVP = 36,
MTASK_CONDITION_TYPE_Solo = 37,
MTASK_CONDITION_TYPE_GetHongBao = 38,
MTASK_CONDITION_TYPE_BuyItem = 39,
MTASK_CONDITION_TYPE_BuyItemClass = 40,
MTASK_CONDITION_TYPE_DayPlayTime = 41,
MTASK_CONDITION_TYPE_GoldBoost = 42,
MTASK_CONDITION_TYPE_ExpBoost = 43,
MTASK_CONDITION_TYPE_Expensive10 = 44,
MTASK_CONDITION_TYPE_AvatarGacha = 45,
MTASK_CONDITION_TYPE_AvatarMerge = 46,
MTASK_CONDITION_TYPE_EventDrop = 47,
MTASK_CONDITION_TYPE_GetItemCount = 48,
MTASK_CONDITION_TYPE_UseItemCount = 49,
MTASK_CONDITION_TYPE_SNS = 50,
MTASK_CONDITION_TYPE_DayCompleteTask = 51,
}
public enum EMainTaskTypeSNS
{
MTASK_TYPE_SNS_Lobi = 1,
MTASK_TYPE_SNS_Twiter = 2,
}
public enum EMainTaskPetOptType
{
  /// <summary>
  /// The pet operation kinds run 0 to 6, and Get is the default value.
  /// </summary>
  MTASK_PET_OPT_TYPE_Get = 0,
  MTASK_PET_OPT_TYPE_FreeGet = 1,
  MTASK_PET_OPT_TYPE_PayGet = 2,
  MTASK_PET_OPT_TYPE_LevelUp = 3,
  MTASK_PET_OPT_TYPE_Up = 4,
  MTASK_PET_OPT_TYPE_Br = 5,
  MTASK_PET_OPT_TYPE_ExpensiveGet = 6,
}
}
