/*
 * Holds the protocol's size limits and codes, and a set of small CMessage message classes with
 * static functions that write their fields into a CNetData buffer and read them back. Each encoder
 * casts the incoming CMessage to its own class and appends fields one by one with Add or
 * AddString. It returns -1 on the first failed append, and otherwise returns GetDataLen(). Each
 * decoder builds a fresh instance, fills it with Del or DelString calls in the same order, and
 * returns null on the first failure. Container messages write a count and then hand each element
 * to the single-element encoder or decoder. The field order inside each pair is therefore the wire
 * format, and the decoder must match its encoder exactly.
 */
using System;

public partial class HeaderProto
{
/// <summary>
/// These are const fields, so assemblies that reference HeaderProto copy the values in at compile
/// time. Changing any constant here needs a rebuild of those assemblies before they see the new
/// value.
/// </summary>
public const int CUR_PROTO_VERSION = 2015060218;
public const int MAX_SERVICENAME_LENGTH = 16;
public const int MAX_SERVICEPARAM_LENGTH = 128;
public const int MAX_PLUGINPACKET_LENGTH = 10240;
public const int MAX_STRING_COUNT = 256;
public const int MAX_SKYRANK_COUNT = 20;
public const int MAX_SKY_WORSHIP_RANK = 3;
public const int MAX_SKY_SHOP_COUNT = 30;
public const int MAX_RD_COUNT = 8;
public const int MAX_TEAM_SCENE_COUNT = 100;
public const int MAX_SCENE_LINE_COUNT = 1000;
public const int USE_ARC4_FLAG = 1;
public const int MAX_PET_SKILL_COUNT = 5;
public const int MAX_SKY_WAR_COUNT = 5;
public const int MIN_SKY_WAR_LEVEL = 40;
public const int MAX_TRANS_SKILL_NUM = 50;
public const int MONSTER_DEFAULT_SKILL_ID = 1001;
public const int MAX_ERROR_STRING = 4096;
public const int MAX_PET_UP_LEVEL = 120;
public const int MAX_GEM_COUNT = 3;
public const int MAX_PET_EQUIP_COUNT = 3;
public const int MAX_PAYINFO_LEN = 16000;
public const int MAX_SUIT_ITEM_COUNT = 20;
public const int MAX_ITEM_UP_USE_COUNT = 6;
public const int MAX_PET_MT_ROLE_LEVEL = 0;
public const int MONEY_ITEMID = 100;
public const int MAX_ITEM_USE_COUNT = 100;
public const int MAX_PROD_ITEM_COUNT = 5;
public const int MAX_EP_COUNT = 1000;
/// <summary>
/// At 1,000,000,000 this cap is below int.MaxValue (2,147,483,647), so it fits in an int. Two such
/// caps still fit in an int when added, but three overflow.
/// </summary>
public const int MAX_MONEY = 1000000000;
/// <summary>
/// MAX_CASH plus MAX_NONCASH (500,000,000 each) equals MAX_ALLCASH (1,000,000,000). Changing one of
/// these three without the others breaks that sum.
/// </summary>
public const int MAX_CASH = 500000000;
public const int MAX_NONCASH = 500000000;
public const int MAX_ALLCASH = 1000000000;
public const int MAX_NEWCOIN1 = 1000000000;
public const int MAX_NEWCOIN2 = 1000000000;
public const int MAX_NEWCOIN3 = 1000000000;
public const int MAX_NEWCOIN4 = 1000000000;
public const int MAX_NEWCOIN5 = 1000000000;
public const int MAX_PVP_TICKET = 1000000000;
public const int MAX_ABYSS_TICKET = 1000000000;
public const int INVALID_MSG_ID = 0;
public const int SWIM_STATE_NEED_WATER_DEPTH = 1500;
public const int MAX_WORSHIP_MONEY = 1000000;
public const int MAX_DEFAULT_SKYRANK = 1000000;
//==============================================
// single object
// if you modify CMD's value, please pay attentions to the head msg_id_offset
// msg_id should be total unique
public const int ACCOUNT_LEN = 21;
public const int PTID_LEN = 21;
public const int ROLE_NAME_LEN = 32;
public const int PASSWORD_LEN = 30;
public const int ITEM_NAME_LEN = 61;
public const int DESCRIPTION_LEN = 255;
public const int MAX_SKILL_COOLDOWN_SIZE = 200;
public const int MAX_ROLE_MAIN_TASK_COUNT = 300;
public const int MAX_ROLE_COMPLETE_A_MAIN_TASK_COUNT = 200;
public const int MAX_ROLE_COMPLETE_R_MAIN_TASK_COUNT = 30;
public const int MAX_ROLE_COMPLETE_D_MAIN_TASK_COUNT = 200;
public const int MAX_SCENE_NAME_LEN = 12;
public const int ACTIVE_ROLE_NUM = 4;
public const int MAX_AVATAR_SLOT = 6;
public const int AVATAR_LEN = 8;
public const int ROLE_MALE = 0;
public const int ROLE_FEMALE = 1;
public const int MAX_INSTANCED_COUNT = 20;
public const int MAX_GUILD_NAME_LEN = 30;
public const int MAX_GUILD_LIST_PER_PAGE = 100;
public const int MAX_GUILD_AIM_LEN = 200;
public const int MAX_GUILD_NOTICE_LEN = 200;
public const int MAX_GUILD_LOG_COUNT = 100;
public const int MAX_GUILD_MEMBER_COUNT = 100;
public const int MAX_GUILD_ENTER_COUNT = 50;
public const int MAX_GUILD_ROLE_APPLY_COUNT = 50;
public const int MAX_GUILD_SHOP_ITEM_COUNT = 50;
public const int MAX_GUILD_LOG_STRING_LEN = 50;
public const int MAX_GUILD_SHOP_GOOD_COUNT = 8;
public const int MAX_GUILD_SHOP_GOOD_CFG_COUNT = 1000;
public const int MAX_GUILD_TECH_COUNT = 100;
public const int MAX_GUILD_TECH_LEVEL = 100;
public const int MAX_GUILD_SKILL_COUNT = 100;
public const int MAX_GUILD_SKILL_LEVEL = 100;
public const int MAX_GUILD_PARTY_COUNT = 4;
public const int MAX_GUILD_PARTY_PARTICIPANT_COUNT = 16;
public const int MAX_GUILD_DAYACTIVITY_GIFTITEM_COUNT = 3;
public const int MAX_GUILD_DAY_ACTIVITY_GIFT_COUNT = 16;
public const int MAX_GUILD_BOSS_COUNT = 16;
public const int MAX_GUILD_BOSS_PARTICIPANT_COUNT = 100;
public const int MAX_GUILD_BOSS_GIFT_COUNT = 100;
public const int MAX_GUILD_TECHLEVLE_ID_COUNT = 1000;
public const int MAX_MESSAGE_LEN = 4096;
public const int MAX_MSG_CONTENT_LEN = 4096;
public const int MAX_LINK_SIZE = 4096;
public const int MAX_XMLDATA_COUNT = 100000;
public const int MAX_LEVEL_COUNT = 512;
public const int MAX_BATTLE_COUNT = 64;
public const int MAX_BATTLE_BOX_COUNT = 256;
//玩家背包装备卡的最大个数
public const int MAX_LEVEL_SELECT_CARD_COUNT = 5;
public const int MAX_LEVEL_PREMIUM_CARD_COUNT = 4;
public const int QUICK_END_COST_ID = 106;
public const int MAX_DAILY_RESET_TIME = 5;
public const int MAX_SCENE_NAME = 36;
// single object
public const int MAX_TASK_ITEM_NUM = 20;
public const int MAX_LOOT_ITEM_NUM = 20;
/// <summary>
/// ROLE_LOOT_ALL_ITEM, INVALID_EXINFO_INDEX and INVALID_MAKER_INFO_INDEX all equal 255. A
/// comparison against one of them also matches the others. SItemInfo keeps its ex-info and
/// maker-info indexes in BYTE fields.
/// </summary>
public const int ROLE_LOOT_ALL_ITEM = 255;
public const int MAX_XML_LEN = 40960;
public const int MAX_BIGXML_LEN = 65535;
public const int MAX_SHOP_XML_LEN = 20480;
public const int MAX_ACTIVITY_XML_LEN = 20480;
public const int WORLD_NUM = 100;
public const int HEAVEN_EXP_WORLD_NUM = 100;
public const int MAX_SEARCHCONTENT_LEN = 17;
// mount
public const int MAX_MOUNT_COUNT = 255;
public const int MAX_SERVER_NAME_LEN = 32;
/// <summary>
/// Evaluates to 4 * 64 + 39 = 295.
/// </summary>
public const int MAX_SERVER_DESC_LEN = 4 * 64 + 39;
/// <summary>
/// Evaluates to 4 * 49 = 196.
/// </summary>
public const int MAX_SERVER_STATE_LEN = 4 * 49;
public const int MAX_WORLDCORERANK_COUNT = 100;
public const int MAX_MOUNT_EQUIP_ITEM_NUM = 4;
public const int MAX_ITEM_DESC_LEN = 64;
public const int MAX_BANK_ITEM_NUM = 144;
public const int MAX_SEND_ITEM_NUM = 200;
public const int MAX_ITEM_HOLE_NUM = 3;
public const int MAX_CHEST_LOOT_NUM = 5;
public const int INVALID_EXINFO_INDEX = 255;
public const int INVALID_MAKER_INFO_INDEX = 255;
public const int SELL_COST_MAX_COUNT = 1;
public const int MAX_NPC_WARE_COUNT = 50;
public const int MAX_BUYBACK_COUNT = 24;
public const int MAX_EXCHANGE_SIZE = 8;
public const int MAX_EQUIP_HEAD = 8;
//装备部位(类型)
public const int ITEM_EX_TYPE_EQUIP = 0;
public const int ITEM_EX_TYPE_LOOT = 1;
public const int MOVE_RPT_TIME_WITH_GPRS = 5000;
/// <summary>
/// ITEM_EX_TYPE_NULL is 101, not 2, so it stays clear of the consecutive values 0 and 1 used by the
/// other two ITEM_EX_TYPE constants.
/// </summary>
public const int ITEM_EX_TYPE_NULL = 101;
public const int BATTLE_TROPHY_CLASS_MAX = 8;
public const int MAX_WONDERSTRING_LEN = 128;
/// <summary>
/// Evaluates to 64.
/// </summary>
public const int MAX_MOVE_INCREASE_LEN = 64 * 1;

/// <summary>
/// This is a single bit, so it is tested with (state &amp; SERVERSTATE_BIT_IS_QUEUE) != 0 rather
/// than by comparing the whole state for equality.
/// </summary>
public const int SERVERSTATE_BIT_IS_QUEUE = 0x01; //服务器状态 
/// <summary>
/// The SQL_ codes run from 1 to 9 with no zero. A zero-initialized code field therefore matches
/// none of them.
/// </summary>
public const int SQL_SELECT = 1;
public const int SQL_UPDATE = 2;
public const int SQL_UPDATE_NORSP = 3;
public const int SQL_INSERT = 4;
public const int SQL_DELETE = 5;
public const int SQL_LOCK = 6;
public const int SQL_UNLOCK = 7;
public const int SQL_CHECK_ROLENAME = 8;
public const int SQL_UPDATE_ROLENAME = 9;
/// <summary>
/// OPT_BOTH is 0, so a zero-initialized option field means OPT_BOTH.
/// </summary>
public const int OPT_BOTH = 0;
public const int OPT_MEMORY = 1;
public const int OPT_DB = 2;
/// <summary>
/// MAX_BLOB_LEN (4096) sizes SBlob.m_Data and is the upper bound EncodeSBlob accepts for m_Len.
/// </summary>
public const int MAX_BLOB_LEN = 4096;
public const int MAX_BIGBLOB_LEN = 20480;
public const int MAX_MEDIUMBLOB_LEN = 51200;
/// <summary>
/// Evaluates to 30 * 1024 = 30,720 bytes. That sits between MAX_BIGBLOB_LEN (20,480) and
/// MAX_MEDIUMBLOB_LEN (51,200).
/// </summary>
public const int MAX_BIG_MORE_BLOB_LEN = 30 * 1024;
/// <summary>
/// Evaluates to 100 * 1024 = 102,400 bytes.
/// </summary>
public const int MAX_EXEBIGBLOB_LEN = 100*1024;       // 服务器之间同步字符串的缓冲区大小
/// <summary>
/// Sizes SMultiItems.m_Items and sets SMultiItems.c_MaxItemCount. Lowering it makes previously
/// valid counts fail on both encode and decode.
/// </summary>
public const int MAX_ITEM_COUNT = 500;
public const int MAX_ROLE_ITEM_COUNT = 400;
public const int MAX_ROLE_ITEM_RUNE_COUNT = 200;
public const int MAX_ROLE_ITEM_AVATAR_COUNT = 100;
public const int MAX_PET_ITEM_COUNT = 400;
public const int MAX_PET_COUNT = 60;
public const int MAX_PET_BATTLE_DECK = 3;
public const int MAX_PET_RECORD_COUNT = 1000;
/// <summary>
/// Evaluates to 2 * 1024 * 1024 = 2,097,152 bytes.
/// </summary>
public const int MAX_PACKET_LEN = 2*1024*1024;
public const int WORLD_CHAT_COOLDOWN_TIME_MS = 3000; // 世界broadcast的cd
public const int WORLD_CHAT_LEVEL_LIMIT = 5;
public const int TS_BROADCAST_ID_COUNT = 4096; // 服务器之间转发消息的ID最大个数
public const int TS_BROADCAST_LEFT_SIZE = 33*1024; // 传入消息长度的最大值
/// <summary>
/// Worked out at compile time as 2,097,152 − 33,792 = 2,063,360. Changing MAX_PACKET_LEN or
/// TS_BROADCAST_LEFT_SIZE changes this value as well.
/// </summary>
public const int TS_BROADCAST_MSG_SIZE = MAX_PACKET_LEN - TS_BROADCAST_LEFT_SIZE; // 传出消息的最大值
// 好友系统相关
public const int MAX_FRIENDS_COUNT = 50; // 最大可加好友数
public const int MAX_FRIENDS_COUNT_PER_PAGE = 20; // 每页显示的好友人数
public const int MAX_FRIENDS_PET_COUNT = 6; // 在每个好友中显示的宠物数
public const int MAX_FRIENDS_INVITE_COUNT = 30; // 最大可邀请人数
public const int MAX_FRIENDASSIST_COUNT = 30; // 最大可能被选单人数
public const int MAX_ASSIST_FRIENDS_COUNT = 15; // 最大同屏可选的人数
public const int MAX_BATTLE_PET_COUNT = 100; // 战斗枚举宠物个数
public const int MAX_PVP_PET_COUNT = 2; // 战斗枚举宠物个数
/// <summary>
/// MAX_FRIEND_COUNT and MAX_FRIENDS_COUNT are both 50 but are separate constants. Editing one
/// leaves the other unchanged.
/// </summary>
public const int MAX_FRIEND_COUNT = 50; // 最大好友个数
        // 无限宝库相关
public const int MAX_ABYSS_OPEN_COUNT = 50;   // 每天最多扫荡次数
public const int MAX_XABYSS_RECORD_COUNT = 20;
public const int MAX_ABYSS_NAME_STRING_COUNT = 1024;
public const int MAX_ROLE_GET_BUFF_COUNT = 256; // 可以获得的最大buff数
// 关于邮件系统的定义
public const int MAX_MAIL_TITLE_LEN = 100; // 邮件标题字节数
public const int MAX_MAIL_CONTENT_LEN = 400; // 邮件内容字节数
public const int MAX_MAIL_ITEM_COUNT = 5; // 邮件附件的道具个数
public const int MAX_MAIL_COUNT = 50; // 邮箱中保留的最大邮件个数
public const int MAX_RANK_ROLE_COUNT = 10000; // 排名中可缓存的玩家数
public const int MAX_RANK_PAGE_COUNT = 20; // 单屏中可显示的人数
public const int MAX_RANK_LIST_COUNT = 100; // 单次刷新中可刷新排名人数
// 商店系统消息定义
public const int MAX_SHOP_BUY_PET_RESULT_COUNT = 100; // 购买宠物的结果
public const int MAX_SHOP_BUY_PET_COUNT = 100; // 能购买宠物的最大个数
public const int MAX_SHOP_GOODS_COUNT = 100; // 每次刷新的商品个数
public const int MAX_SHOP_BUY_ITEM_COUNT = 100; // 最大能购买道具的个数
public const int MAX_SHOP_SECRET_ITEM_COUNT = 6; // 最大秘密道具的个数
public const int MAX_COMMON_SHOP_ITEM_COUNT = 200; // 普通商店货架上的道具
public const int MAX_COMMON_SHOP_BUY_RESULT_ITEM_COUNT = 3; // 购买消息
public const int MAX_SHOP_BUY_ITEM_REQ_COUNT=10000;
                // 礼包系统相关
public const int MAX_GIFT_VIP_COUNT = 31; // 礼包最大VIP奖励数
public const int MAX_GIFT_LEVEL_COUNT = 100; // 礼包最大等级奖励数
public const int MAX_GIFT_LEVEL_ITEM_COUNT = 100; // 等级礼包奖励的道具个数
//每日任务系统相关
public const int MAX_DAY_QUEST_COUNT = 100; // 每日任务奖励个数
public const int MAX_DAY_QUEST_BOX_COUNT = 100; // 宝箱最大数目
public const int MAX_JIHUOMA_LEN = 100;
public const int MAX_FOODS_COUNT = 10; // 最大吃药次数
public const int MAX_QUEST_CONDITION_COUNT = 3; // 日常任务最大子条件数
//月卡系统相关
public const int MAX_MONTHCARD_COUNT = 100; // 月卡数据记录缓存条数
public const int MAX_PAY_PRODUCT_LEN_LM = 50; // 月卡流程中Product的最大长度
public const int MAX_PAY_EXTEND_LEN_LM = 100; // 月卡流程中Extend的最大长度
//pvp消息相关
//最大pvp匹配成功数
public const int MAX_PVP_MATCH_COUNT=5;
//最大pvp榜单列表
public const int MAX_PVP_RANK_LIST=10;
//最大pvp数目
public const int MAX_PVP_RANK_COUNT=1000;
//最大pvp数据数目
public const int MAX_PVP_ROLE_INFO_STRING_COUNT=100*4096;
/// <summary>
/// 1,048,576 is 1024 * 1024. MAX_PVP_ROLE_INFO_STRING_COUNT above evaluates to 100 * 4096 =
/// 409,600.
/// </summary>
public const int MAX_PVP_ROLE_INFO_BYTE_COUNT=1048576;
//世界BOSS
//最大排行榜数量
public const int MAX_WB_RANK_COUNT = 10;
//最大排行榜数量
public const int MAX_WB_ATK_COUNT = 1000;
//总计最大排行数量
public const int MAX_WB_ATK_TOTAL_COUNT = 10000;
//单次请求最大返回条数
public const int MAX_WB_BULLET_SCREEN_COUNT = 50;
//总计最大弹幕条数
public const int MAX_WB_BULLET_SCREEN_TOTAL_COUNT = 100;
// 最大机器人增幅符
public const int MAX_PVP_ROBOT_BUFF_COUNT=3;
public const int MAX_PVP_ROBOT_SKILL_COUNT=25;
//组队乱斗相关
public const int MAX_CHAOS_TEAM_ROLE_COUNT=50;
//最小队伍等级
public const int MIN_CHAOS_LEVEL=30;
//组队乱斗单服务器最大排行
public const int MAX_RANK_CHAOS_COUNT=10000;
//乱斗排行榜最大奖励物品数目
public const int MAX_RANK_REWARD_ITEM_COUNT=2;
public const int MAX_CHAOS_RANK_DATA_COUNT=20;  // 最大的历史排行数据             
public const int MAX_CHAOS_BUFF_COUNT=4;                    // 队伍最大的BUFF数
public const int MAX_FRESH_BUFF_COUNT=100;                  // 自动刷新的最大BUFF                      
public const int MAX_TEAM_LIST_COUNT=50;                    // 列出组队列表最大条数
public const int TEAM_ROLE_FULL=3;                          // 满员          
// 风魔塔数据
public const int MAX_FMTOWER_SHOP_COUNT=50; // 风魔塔商店最大道具数
public const int MAX_FMTOWER_LEVEL_COUNT=50; // 层数据包最大个数
public const int MAX_FMTOWER_BATTLE_ROLE_COUNT= 3;
public const int MAX_SOLO_ROLE_INFO_COUNT=100; // 组队战斗单次可以请求的最大信息数
public const int MAX_HONGBAO_CFG_COUNT=100; // 一次发红包的请求的WORDS最大数
public const int MAX_HONGBAO_RECV_COUNT=1000; // 红包领取信息最大数
public const int MAX_HONGBAO_COUNT=1000; // 同时可领取的红包最大数
public const int PVP_COST_ID =50;
public const int ABYSS_COST_ID =51;
public const int MAX_GOOGLEQUEST_COUNT = 100;// 一次获取最大充值订单数
public const int MAX_GOOGLE_LICENSE_KEY_LEN = 1024;
public const int MAX_CONFIG_COUNT = 100;//后台平衡限制的配置
public const int MAX_PACKAGE_GETITEM_COUNT = 16;
public const int MAX_KEY_SIZE = 50;//腾讯web支付 openkey和pf的大小
public const int MAX_RESULT_DATA_SIZE = 4096;
public const int MAX_PORTAL_ITEM_COUNT = 3;
public const int MAX_BANNER_COUNT = 30;
public const int MAX_EVENT_NPC_TASK_COUNT = 100;
public const int MAX_EVENT_NPC_TITLE_LEN = 100;
public const int MAX_EVENT_NPC_CONTENT_LEN = 400;
public const int MAX_EVENT_NPC_BTN_STRING_LEN = 100;
public const int MAX_EVENT_NPC_REWARD_COUNT = 3;
public const int MAX_GATCHA_COUNT = 50;
public const int MAX_GATCHA_DROP_COUNT = 20;
public const int MAX_GATCHA_GETITEM_COUNT = 100;
public const int MAX_UI_PATH_LEN = 60;
public const int MAX_FANTASYBOX_NAME_LENGTH = 60;
public const int MAX_STAGE_COUNT = 500;
public const int MAX_DROP_COUNT = 1000;
public const int MAX_SDROPCONFIG_COUNT = 10000;
public const int MAX_DROP_GROUP_COUNT = 8;
public const int MAX_DROP_ITEM_COUNT = 250;
public const int MAX_CONDITION_DATA_COUNT = 9;
public const int MAX_RANK_REWARD_COUNT = 50;
public const int MAX_GATCHA_SAMPLE_COUNT = 10;
public const int MAX_GATCHA_RATE_COUNT = 5;
public const int MAX_FIRST_MEET_STEP = 100;
public const int MAX_BUILDING_COUNT = 250;
public const int MAX_PET_SYNC = 5;

public static void AddEncode_Decode()
	{
	}
public const int HEADERPROTO_MSGID_RANGE = 1;
public const int HEADERPROTO_MSGID_OFFSET = 0;
//========================================================
// error message

// single object
public class SError : CMessage
{
	public SError()
		: base()
	{
		m_Error = null;
		m_Type = 0;
	}

	// data members
	public DWORD	m_Type;
	public String	m_Error;
};

// single object
public class SPosInfo : CMessage
{
	public SPosInfo()
		: base()
	{
		m_X	= 0;
		m_Y = 0;
		m_Z	= 0;
		m_Orientation = 0;
	}

	// data members
	public int		m_X;
	public int		m_Y;
	public int		m_Z;
	public int		m_Orientation;
};

/// <summary>
/// // 编码 解码 SError
/// </summary>
/// <param name="msg"></param>
/// <param name="poNetData"></param>
/// <returns></returns>
public static int EncodeSError( CMessage msg, ref CNetData poNetData)
{
	SError temp = (SError)msg;

	// If this append succeeds and the AddString below fails, m_Type stays in the buffer. This
	// method does not undo earlier appends.
	if (poNetData.Add(temp.m_Type) == -1)
		return -1;

	if (poNetData.AddString(temp.m_Error) == -1)
		return -1;

	return poNetData.GetDataLen();
}

/// <summary>
/// // 编码 解码 SError
/// </summary>
/// <param name="poNetData"></param>
/// <returns></returns>
public static CMessage DecodeSError(ref CNetData poNetData)
{
	SError err = new SError();

	if (poNetData.Del(ref err.m_Type) == -1)
		return null;

	if (poNetData.DelString(ref err.m_Error) == -1)
		return null;

	return (CMessage)err;
}


/// <summary>
/// // 编码 解码 SPosInfo
/// </summary>
/// <param name="msg"></param>
/// <param name="poNetData"></param>
/// <returns></returns>
public static int EncodeSPosInfo(CMessage msg, ref CNetData poNetData)
{
	SPosInfo temp = (SPosInfo)msg;

	if (poNetData.Add(temp.m_X) == -1)
		return -1;

	if (poNetData.Add(temp.m_Y) == -1)
		return -1;

	if (poNetData.Add(temp.m_Z) == -1)
		return -1;

	if (poNetData.Add(temp.m_Orientation) == -1)
		return -1;

	return poNetData.GetDataLen();
}

/// <summary>
/// // 编码 解码 SPosInfo
/// </summary>
/// <param name="poNetData"></param>
/// <returns></returns>
public static CMessage DecodeSPosInfo(ref CNetData poNetData)
{
	SPosInfo info = new SPosInfo();

	if (poNetData.Del(ref info.m_X) == -1)
		return null;

	if (poNetData.Del(ref info.m_Y) == -1)
		return null;

	if (poNetData.Del(ref info.m_Z) == -1)
		return null;

	if (poNetData.Del(ref info.m_Orientation) == -1)
		return null;

	return (CMessage)info;
}

// single object
public class SSkillInfo : CMessage
{
	public SSkillInfo()
		: base()
	{
		m_SkillID = 0;
		m_CooldownTime	= 0;
	}

	// data members
	public WORD		m_SkillID;
	public short	m_CooldownTime;
};

/// <summary>
/// // 编码 解码 SSkillInfo
/// </summary>
/// <param name="msg"></param>
/// <param name="poNetData"></param>
/// <returns></returns>
public static int EncodeSSkillInfo( CMessage msg, ref CNetData poNetData)
{
	SSkillInfo info = (SSkillInfo)msg;

	// The Add overload is chosen by the field's declared type. Changing the type of m_SkillID or
	// m_CooldownTime changes what is written, so the matching ref variable in the decoder must
	// change with it.
	if (poNetData.Add(info.m_SkillID) == -1)
		return -1;

	if (poNetData.Add(info.m_CooldownTime) == -1)
		return -1;

	return poNetData.GetDataLen();
}

/// <summary>
/// // 编码 解码 SSkillInfo
/// </summary>
/// <param name="poNetData"></param>
/// <returns></returns>
public static CMessage DecodeSSkillInfo(ref CNetData poNetData)
{
	SSkillInfo info = new SSkillInfo();

	if (poNetData.Del(ref info.m_SkillID) == -1)
		return null;

	if (poNetData.Del(ref info.m_CooldownTime) == -1)
		return null;

	return (CMessage)info;
}

// SSkillInfos
public class SSkillInfos : CMessage
{
	public SSkillInfos()
		: base()
	{
		m_Count = 0;
	}

	// data members


	public const int c_MaxCount = 50;
	public BYTE	m_Count;
	/// <summary>
	/// Elements are class references and start null. A caller must fill slots 0 through m_Count−1
	/// before encoding, or reading a null slot's fields throws NullReferenceException.
	/// </summary>
	public SSkillInfo[] m_SkillsInfo = new SSkillInfo[MAX_SKILL_COOLDOWN_SIZE];
};

/// <summary>
/// // 编码 解码 SSkillInfos
/// </summary>
/// <param name="msg"></param>
/// <param name="poNetData"></param>
/// <returns></returns>
public static int EncodeSSkillInfos( CMessage msg, ref CNetData poNetData)
{
	SSkillInfos info = (SSkillInfos)msg;
	
	if (poNetData.Add(info.m_Count) == -1)
		return -1;

	// The count has already been appended when this check runs. A count of 60 therefore returns -1
	// with that byte left in the buffer.
	if ( info.m_Count >  SSkillInfos.c_MaxCount || info.m_Count < 0)
		return -1;

	// The loop stops at whichever comes first, c_MaxCount or m_Count. The break below is what ends
	// it after m_Count entries.
	for (int j=0; j<SSkillInfos.c_MaxCount; j++)
	{
		if (j >= info.m_Count)
			break;

		EncodeSSkillInfo(info.m_SkillsInfo[j], ref poNetData);
	}

	return poNetData.GetDataLen();
}

/// <summary>
/// // 编码 解码 SSkillInfos
/// </summary>
/// <param name="poNetData"></param>
/// <returns></returns>
public static CMessage DecodeSSkillInfos(ref CNetData poNetData)
{
	SSkillInfos info = new SSkillInfos();
	
	if (poNetData.Del(ref info.m_Count) == -1)
		return null;

	// The count is checked before any element is read, so an oversized count fails without
	// consuming element data.
	if ( info.m_Count > SSkillInfos.c_MaxCount || info.m_Count < 0)
		return null;

	for (int j=0; j<SSkillInfos.c_MaxCount; j++)
	{
		if (j >= info.m_Count)
			break;

		// A failed element decode makes the whole message null, so no null entries are returned.
		info.m_SkillsInfo[j] = (SSkillInfo)DecodeSSkillInfo(ref poNetData);
		if (info.m_SkillsInfo[j] == null)
			return null;
	}

	return (CMessage)info;
}

// single object
public class SRoleDBInfo : CMessage
{
	public SRoleDBInfo()
	{
		m_DBIndex = 0;
		m_XData = null;
		m_XData2 = null;
		m_XData3 = null;
		m_ActivityInfo = null;
		m_Shop = null;
		m_ClentCfg = null;
		m_HP = 0;
		m_SP = 0;
		m_EP = 0;
		m_VipEP = 0;
		m_AP = 0;
		m_Experience = 0;
		m_NonMoney = 0;
		m_NonCash = 0;
		m_Cash = 0;
		m_LatestWorldChatTime = 0;
	}

	// data members
	public DWORD m_DBIndex;
	public int m_HP;
	public int m_SP;
	public DWORD m_EP;
	public WORD m_VipEP;
	public int m_AP;
	public DWORD m_Experience;
	public DWORD m_NonMoney;
	public DWORD m_NonCash;
	public DWORD m_Cash;
	public DWORD m_LatestWorldChatTime;
	public String m_XData;
	public String m_XData2;
	public String m_XData3;
	public String m_ActivityInfo;
	public String m_Shop;
	public String m_ClentCfg;

};

/// <summary>
/// // 编码 解码 SRoleDBInfo
/// </summary>
/// <param name="msg"></param>
/// <param name="poNetData"></param>
/// <returns></returns>
public static int EncodeSRoleDBInfo(CMessage msg, ref CNetData poNetData)
{
	SRoleDBInfo temp = (SRoleDBInfo)msg;

	if (poNetData.Add(temp.m_DBIndex) == -1)
		return -1;

	if (poNetData.Add(temp.m_HP) == -1)
		return -1;

	if (poNetData.Add(temp.m_SP) == -1)
		return -1;

	if (poNetData.Add(temp.m_EP) == -1)
		return -1;

	// m_VipEP is a WORD, unlike the DWORD and int fields around it. The matching Del in the
	// decoder must receive a WORD so that both sides use the same overload.
	if (poNetData.Add(temp.m_VipEP) == -1)
		return -1;

	if (poNetData.Add(temp.m_AP) == -1)
		return -1;

	if (poNetData.Add(temp.m_Experience) == -1)
		return -1;

	if (poNetData.Add(temp.m_NonMoney) == -1)
		return -1;

	if (poNetData.Add(temp.m_NonCash) == -1)
		return -1;

	if (poNetData.Add(temp.m_Cash) == -1)
		return -1;

	if (poNetData.Add(temp.m_LatestWorldChatTime) == -1)
		return -1;

	// The strings go in the order m_XData, m_XData2, m_XData3, m_ActivityInfo, m_Shop, m_ClentCfg.
	// Reordering them would put each value into a different field on decode.
	if (poNetData.AddString(temp.m_XData) == -1)
		return -1;

	if (poNetData.AddString(temp.m_XData2) == -1)
		return -1;

	if (poNetData.AddString(temp.m_XData3) == -1)
		return -1;

	if (poNetData.AddString(temp.m_ActivityInfo) == -1)
		return -1;

	if (poNetData.AddString(temp.m_Shop) == -1)
		return -1;

	if (poNetData.AddString(temp.m_ClentCfg) == -1)
		return -1;

	return poNetData.GetDataLen();
}

/// <summary>
/// // 编码 解码 SRoleDBInfo
/// </summary>
/// <param name="poNetData"></param>
/// <returns></returns>
public static CMessage DecodeSRoleDBInfo(ref CNetData poNetData)
{
	SRoleDBInfo info = new SRoleDBInfo();

	if (poNetData.Del(ref info.m_DBIndex) == -1)
		return null;

	if (poNetData.Del(ref info.m_HP) == -1)
		return null;

	if (poNetData.Del(ref info.m_SP) == -1)
		return null;

	if (poNetData.Del(ref info.m_EP) == -1)
		return null;

	if (poNetData.Del(ref info.m_VipEP) == -1)
		return null;

	if (poNetData.Del(ref info.m_AP) == -1)
		return null;

	if (poNetData.Del(ref info.m_Experience) == -1)
		return null;

	if (poNetData.Del(ref info.m_NonMoney) == -1)
		return null;

	if (poNetData.Del(ref info.m_NonCash) == -1)
		return null;

	if (poNetData.Del(ref info.m_Cash) == -1)
		return null;

	if (poNetData.Del(ref info.m_LatestWorldChatTime) == -1)
		return null;

	if (poNetData.DelString(ref info.m_XData) == -1)
		return null;

	if (poNetData.DelString(ref info.m_XData2) == -1)
		return null;

	if (poNetData.DelString(ref info.m_XData3) == -1)
		return null;

	if (poNetData.DelString(ref info.m_ActivityInfo) == -1)
		return null;

	if (poNetData.DelString(ref info.m_Shop) == -1)
		return null;

	if (poNetData.DelString(ref info.m_ClentCfg) == -1)
		return null;
	
	return (CMessage)info;
}

// single object
public class SItemInfo : CMessage
{
	public SItemInfo()
	{
		m_Index = 0;
		m_Slot = 0;
		m_ExInfoIndex = 0;
		m_MakerInfoIndex = 0;
		m_TimeInfoIndex = 0;
		m_Count = 0;
		m_Flag = 0;
		m_PersonalFlag = 0;
		m_TemplateId = 0;
		m_ObjId = 0;
		m_ItemUUId = 0;
	}

	// data members
	public WORD m_Index;
	public WORD m_Slot;
	public BYTE m_ExInfoIndex;
	public BYTE m_MakerInfoIndex;
	public BYTE m_TimeInfoIndex;
	public WORD m_Count;
	public int	m_Flag;
	public int	m_PersonalFlag;
	public int	m_TemplateId;
	public int	m_ObjId;
	public DWORD m_ItemUUId;
};

/// <summary>
/// // 编码 解码 SItemInfo
/// </summary>
/// <param name="msg"></param>
/// <param name="poNetData"></param>
/// <returns></returns>
public static int EncodeSItemInfo(CMessage msg, ref CNetData poNetData)
{
	SItemInfo temp = (SItemInfo)msg;

	if (poNetData.Add(temp.m_Index) == -1)
		return -1;

	if (poNetData.Add(temp.m_Slot) == -1)
		return -1;

	if (poNetData.Add(temp.m_ExInfoIndex) == -1)
		return -1;

	if (poNetData.Add(temp.m_MakerInfoIndex) == -1)
		return -1;

	if (poNetData.Add(temp.m_TimeInfoIndex) == -1)
		return -1;

	if (poNetData.Add(temp.m_Count) == -1)
		return -1;

	if (poNetData.Add(temp.m_Flag) == -1)
		return -1;

	if (poNetData.Add(temp.m_PersonalFlag) == -1)
		return -1;

	if (poNetData.Add(temp.m_TemplateId) == -1)
		return -1;

	if (poNetData.Add(temp.m_ObjId) == -1)
		return -1;

	if (poNetData.Add(temp.m_ItemUUId) == -1)
		return -1;

	return poNetData.GetDataLen();
}

/// <summary>
/// // 编码 解码 SItemInfo
/// </summary>
/// <param name="poNetData"></param>
/// <returns></returns>
public static CMessage DecodeSItemInfo(ref CNetData poNetData)
{
	SItemInfo info = new SItemInfo();

	if (poNetData.Del(ref info.m_Index) == -1)
		return null;

	if (poNetData.Del(ref info.m_Slot) == -1)
		return null;

	if (poNetData.Del(ref info.m_ExInfoIndex) == -1)
		return null;

	if (poNetData.Del(ref info.m_MakerInfoIndex) == -1)
		return null;

	if (poNetData.Del(ref info.m_TimeInfoIndex) == -1)
		return null;

	if (poNetData.Del(ref info.m_Count) == -1)
		return null;

	if (poNetData.Del(ref info.m_Flag) == -1)
		return null;

	if (poNetData.Del(ref info.m_PersonalFlag) == -1)
		return null;

	if (poNetData.Del(ref info.m_TemplateId) == -1)
		return null;

	if (poNetData.Del(ref info.m_ObjId) == -1)
		return null;

	if (poNetData.Del(ref info.m_ItemUUId) == -1)
		return null;

	return (CMessage)info;
}

/// <summary>
/// One rolled item, made of a BYTE type, WORD id and count, and two BYTE flags.
/// </summary>
public class SRollItemData : CMessage
{
	public SRollItemData()
		: base()
	{
		m_Type = 0;
		m_ID = 0;
		m_Num = 0;
		m_BroadcastFlag = 0;
		m_Rare = 0;
	}

	// data members
	public BYTE m_Type;
	public WORD m_ID;
	public WORD m_Num;
	public BYTE m_BroadcastFlag;
	public BYTE m_Rare;
};

/// <summary>
/// // 编码 解码 SRollItemData
/// </summary>
/// <param name="msg"></param>
/// <param name="poNetData"></param>
/// <returns></returns>
public static int EncodeSRollItemData( CMessage msg, ref CNetData poNetData)
{
	SRollItemData temp = (SRollItemData)msg;

	if (poNetData.Add(temp.m_Type) == -1)
		return -1;

	if (poNetData.Add(temp.m_ID) == -1)
		return -1;

	if (poNetData.Add(temp.m_Num) == -1)
		return -1;

	if (poNetData.Add(temp.m_BroadcastFlag) == -1)
		return -1;

	if (poNetData.Add(temp.m_Rare) == -1)
		return -1;
 
	return poNetData.GetDataLen();
}

/// <summary>
/// // 编码 解码 SRollItemData
/// </summary>
/// <param name="poNetData"></param>
/// <returns></returns>
public static CMessage DecodeSRollItemData(ref CNetData poNetData)
{
	SRollItemData info = new SRollItemData();

	if (poNetData.Del(ref info.m_Type) == -1)
		return null;

	if (poNetData.Del(ref info.m_ID) == -1)
		return null;

	if (poNetData.Del(ref info.m_Num) == -1)
		return null;

	if (poNetData.Del(ref info.m_BroadcastFlag) == -1)
		return null;

	if (poNetData.Del(ref info.m_Rare) == -1)
		return null;

	return (CMessage)info;
}


/// <summary>
/// This message has no fields, so its encoded form is empty.
/// </summary>
public class SRollData_Common : CMessage
{
	public SRollData_Common()
		: base()
	{
	}
};

/// <summary>
/// // 编码 解码 SRollData_Common
/// </summary>
/// <param name="msg"></param>
/// <param name="poNetData"></param>
/// <returns></returns>
public static int EncodeSRollData_Common(CMessage msg, ref CNetData poNetData)
{
	SRollData_Common temp = (SRollData_Common)msg;

	return poNetData.GetDataLen();
}

/// <summary>
/// // 编码 解码 SRollData_Common
/// </summary>
/// <param name="poNetData"></param>
/// <returns></returns>
public static CMessage DecodeSRollData_Common(ref CNetData poNetData)
{
	SRollData_Common info = new SRollData_Common();

	return (CMessage)info;
}

/// <summary>
/// Like SRollData_Common, this class has no fields and takes no space on the wire.
/// </summary>
public class SRollData_Money : CMessage
{
	public SRollData_Money()
		: base()
	{
	}
};

/// <summary>
/// // 编码 解码 SRollData_Money
/// </summary>
/// <param name="msg"></param>
/// <param name="poNetData"></param>
/// <returns></returns>
public static int EncodeSRollData_Money(CMessage msg, ref CNetData poNetData)
{
	SRollData_Money temp = (SRollData_Money)msg;

	return poNetData.GetDataLen();
}

/// <summary>
/// // 编码 解码 SRollData_Money
/// </summary>
/// <param name="poNetData"></param>
/// <returns></returns>
public static CMessage DecodeSRollData_Money(ref CNetData poNetData)
{
	SRollData_Money info = new SRollData_Money();

	return (CMessage)info;
}

/// <summary>
/// This class has no fields, so encoding and decoding it leaves the buffer untouched.
/// </summary>
public class SRollData_Cell : CMessage
{
	public SRollData_Cell()
		: base()
	{
	}
};

/// <summary>
/// // 编码 解码 SRollData_Cell
/// </summary>
/// <param name="msg"></param>
/// <param name="poNetData"></param>
/// <returns></returns>
public static int EncodeSRollData_Cell(CMessage msg, ref CNetData poNetData)
{
	SRollData_Cell temp = (SRollData_Cell)msg;

	return poNetData.GetDataLen();
}

/// <summary>
/// // 编码 解码 SRollData_Cell
/// </summary>
/// <param name="poNetData"></param>
/// <returns></returns>
public static CMessage DecodeSRollData_Cell(ref CNetData poNetData)
{
	SRollData_Cell info = new SRollData_Cell();

	return (CMessage)info;
}

/// <summary>
/// A template id and a count, both WORD, starting at zero.
/// </summary>
public class SRollPoolItem : CMessage
{
	public SRollPoolItem()
		: base()
	{
		m_Template = 0;
		m_Num = 0;
	}

	// data members
	public WORD m_Template;
	public WORD m_Num;
};

/// <summary>
/// // 编码 解码 SRollPoolItem
/// </summary>
/// <param name="msg"></param>
/// <param name="poNetData"></param>
/// <returns></returns>
public static int EncodeSRollPoolItem( CMessage msg, ref CNetData poNetData)
{
	SRollPoolItem temp = (SRollPoolItem)msg;

	if (poNetData.Add(temp.m_Template) == -1)
		return -1;

	if (poNetData.Add(temp.m_Num) == -1)
		return -1;

	return poNetData.GetDataLen();
}

/// <summary>
/// // 编码 解码 SRollPoolItem
/// </summary>
/// <param name="poNetData"></param>
/// <returns></returns>
public static CMessage DecodeSRollPoolItem(ref CNetData poNetData)
{
	SRollPoolItem info = new SRollPoolItem();

	if (poNetData.Del(ref info.m_Template) == -1)
		return null;

	if (poNetData.Del(ref info.m_Num) == -1)
		return null;
	

	return (CMessage)info;
}

/// <summary>
/// Both fields default to -1, not 0. A freshly built instance that is encoded unchanged puts -1 on
/// the wire for both values.
/// </summary>
public class SBaseItemInfo : CMessage
{
	public SBaseItemInfo()
		: base()
	{
		m_TemplateId = -1;
		m_Num = -1;
	}

	// data members
	public int m_TemplateId;
	public int m_Num;
};

/// <summary>
/// // 编码 解码 SBaseItemInfo
/// </summary>
/// <param name="msg"></param>
/// <param name="poNetData"></param>
/// <returns></returns>
public static int EncodeSBaseItemInfo( CMessage msg, ref CNetData poNetData)
{
	SBaseItemInfo temp = (SBaseItemInfo)msg;

	if (poNetData.Add(temp.m_TemplateId) == -1)
		return -1;

	if (poNetData.Add(temp.m_Num) == -1)
		return -1;
 
	return poNetData.GetDataLen();
}

/// <summary>
/// // 编码 解码 SBaseItemInfo
/// </summary>
/// <param name="poNetData"></param>
/// <returns></returns>
public static CMessage DecodeSBaseItemInfo(ref CNetData poNetData)
{
	SBaseItemInfo info = new SBaseItemInfo();
	
	if (poNetData.Del(ref info.m_TemplateId) == -1)
		return null;
	
	if (poNetData.Del(ref info.m_Num) == -1)
		return null;
	

	return (CMessage)info;
}

/// <summary>
/// A counted list of SBaseItemInfo entries, with up to MAX_ITEM_COUNT (500) slots.
/// </summary>
public class SMultiItems : CMessage
{
	public SMultiItems()
		: base()
	{
		m_TypeCount = 0;
	}

	// data members
	public INT32	m_TypeCount;
	/// <summary>
	/// Slots start null. Each index below m_TypeCount must hold an SBaseItemInfo before encoding.
	/// </summary>
	public SBaseItemInfo[] m_Items = new SBaseItemInfo[MAX_ITEM_COUNT];
	public const int c_MaxItemCount = MAX_ITEM_COUNT;
};

/// <summary>
/// // 编码 解码 SMultiItems
/// </summary>
/// <param name="msg"></param>
/// <param name="poNetData"></param>
/// <returns></returns>
public static int EncodeSMultiItems(CMessage msg, ref CNetData poNetData)
{
	SMultiItems info = (SMultiItems)msg;
	
	if (poNetData.Add(info.m_TypeCount) == -1)
		return -1;

	// The check comes after the count is appended. A count of 600 returns -1 with the count
	// already written.
	if ( info.m_TypeCount > SMultiItems.c_MaxItemCount || info.m_TypeCount < 0)
		return -1;

	for (int j=0; j<SMultiItems.c_MaxItemCount; j++)
	{
		if (j >= info.m_TypeCount)
			break;

		// Each item is appended directly after the previous one. The decoder relies on m_TypeCount
		// alone to know how many pairs follow.
		EncodeSBaseItemInfo(info.m_Items[j], ref poNetData);
	}

	return poNetData.GetDataLen();
}

/// <summary>
/// // 编码 解码 SMultiItems
/// </summary>
/// <param name="poNetData"></param>
/// <returns></returns>
public static CMessage DecodeSMultiItems(ref CNetData poNetData)
{
	SMultiItems info = new SMultiItems();
	
	if (poNetData.Del(ref info.m_TypeCount) == -1)
		return null;

	// A negative or oversized count returns null before any SBaseItemInfo read, so no item bytes
	// are consumed in that case.
	if ( info.m_TypeCount > SMultiItems.c_MaxItemCount || info.m_TypeCount < 0)
		return null;

	for (int j=0; j<SMultiItems.c_MaxItemCount; j++)
	{
		if (j >= info.m_TypeCount)
			break;

		// A failed item decode makes the whole message null, so entries below m_TypeCount are
		// never null in a returned message.
		info.m_Items[j] = (SBaseItemInfo)DecodeSBaseItemInfo(ref poNetData);
		if (info.m_Items[j] == null)
			return null;
	}

	return (CMessage)info;
}

/// <summary>
/// A length-prefixed byte buffer. m_Data is always allocated at MAX_BLOB_LEN (4096) bytes, and
/// m_Len says how many leading bytes are meaningful.
/// </summary>
public class SBlob:CMessage
{
	public SBlob()
		: base()
	{
		m_Len = 0;
	}

	// data members
	public WORD m_Len;
	public byte[] m_Data = new byte[MAX_BLOB_LEN];
};

/// <summary>
/// // 编码SBlob 只能编码1个
/// </summary>
/// <param name="msg"></param>
/// <param name="poNetData"></param>
/// <returns></returns>
public static int EncodeSBlob( CMessage msg, ref CNetData poNetData)
{
	SBlob temp = (SBlob)msg;

	if (poNetData.Add(temp.m_Len) == -1)
		return -1;

	// The length has already been appended at this point. For example, m_Len = 5000 leaves the
	// length in the buffer and returns -1 without writing any payload.
	if (temp.m_Len > MAX_BLOB_LEN)
		return -1;

	// Only m_Len bytes are passed, so the unused tail of the 4096-byte array is never sent. With
	// m_Len = 0, the call is given a length of zero.
	if (poNetData.Add(temp.m_Data,temp.m_Len) == -1)
		return -1;
 
	return poNetData.GetDataLen();

}
};
