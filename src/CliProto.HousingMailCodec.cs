/*
 * Converts a set of client/server game messages to and from a CNetData buffer: abyss entry,
 * dianjin counters, activity counts, housing, building operations, mail and shop action points.
 * Each Encode method casts the incoming CMessage to its concrete type, appends its fields with Add
 * in a fixed order and returns what GetDataLen reports, or -1 as soon as an Add reports -1. Each
 * matching Decode method builds a fresh message and reads the same fields with Del in the same
 * order, returning null when a Del reports -1. Nested records are written and read in-line through
 * HeaderProto or the SActivityTimesInfo pair, so each encoder and its decoder must keep identical
 * field order. Counted lists put the count before the elements and bound it to 0..250.
 */
using System;

using EIInt = System.Int32;
using EIUInt = System.UInt32;

public partial class CliProto
{
	// 进入深渊返回;
	public static EIInt EncodeSC_ENTER_ABYSS_ACK(CMessage msg, ref CNetData poNetData)
	{
		// The cast throws InvalidCastException when msg is some other message type, so callers
		// must pair each message with its own encoder; every encoder here works this way.
		SC_ENTER_ABYSS_ACK pmsg = (SC_ENTER_ABYSS_ACK)msg;

		// m_Result is written first, and the decoder reads it first.
		if (poNetData.Add(pmsg.m_Result) == -1) { return -1; }
		// The open-list record follows the result in-line. Its return value is not inspected, so
		// only the Add above can make this method return -1.
		HeaderProto.EncodeGET_ABYSS_OPEN_LIST_ACK(pmsg.m_Info, ref poNetData);
		// The return value is whatever GetDataLen reports for the buffer once all writes are done.
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_ENTER_ABYSS_ACK(ref CNetData poNetData)
	{
		// Fields not yet read keep their constructor defaults, but on failure the partial message
		// is dropped and null is returned.
		SC_ENTER_ABYSS_ACK msg = new SC_ENTER_ABYSS_ACK();

		// A -1 from Del ends decoding with null before the nested record is touched.
		if (poNetData.Del(ref msg.m_Result) == -1) { return null; }
		// Reading the nested record after m_Result keeps the read position in step with the
		// encoder's write order.
		msg.m_Info = (HeaderProto.GET_ABYSS_OPEN_LIST_ACK)HeaderProto.DecodeGET_ABYSS_OPEN_LIST_ACK(ref poNetData);
		return msg;
	}

	// 深渊副本正式进入通知;
	public static EIInt EncodeSC_ABYSS_RUN_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_ABYSS_RUN_NTF pmsg = (SC_ABYSS_RUN_NTF)msg;

		// m_ActivityAbyssDBID is the only field this notification carries.
		if (poNetData.Add(pmsg.m_ActivityAbyssDBID) == -1) { return -1; }
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_ABYSS_RUN_NTF(ref CNetData poNetData)
	{
		SC_ABYSS_RUN_NTF msg = new SC_ABYSS_RUN_NTF();

		if (poNetData.Del(ref msg.m_ActivityAbyssDBID) == -1) { return null; }
		return msg;
	}

	// 角色点金质保计数信息请求
	public static EIInt EncodeCS_DIANJIN_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_DIANJIN_REQ pmsg = (CS_DIANJIN_REQ)msg;

		// m_Type is the only field of this request.
		if (poNetData.Add(pmsg.m_Type) == -1) { return -1; }
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_DIANJIN_REQ(ref CNetData poNetData)
	{
		CS_DIANJIN_REQ msg = new CS_DIANJIN_REQ();

		if (poNetData.Del(ref msg.m_Type) == -1) { return null; }
		return msg;
	}

	// 角色点金质保计数信息应答
	public static EIInt EncodeSC_DIANJIN_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_DIANJIN_ACK pmsg = (SC_DIANJIN_ACK)msg;

		// Six fields in this order: Type, AvailableTimes, UsedTimes, Cost, Add, Crit. Any single
		// failed Add returns -1 at once.
		if (poNetData.Add(pmsg.m_Type) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_AvailableTimes) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_UsedTimes) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_Cost) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_Add) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_Crit) == -1) { return -1; }
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_DIANJIN_ACK(ref CNetData poNetData)
	{
		SC_DIANJIN_ACK msg = new SC_DIANJIN_ACK();

		// The reads must follow the encoder's order exactly, because swapping any two would shift
		// every later field onto the wrong member.
		if (poNetData.Del(ref msg.m_Type) == -1) { return null; }
		if (poNetData.Del(ref msg.m_AvailableTimes) == -1) { return null; }
		if (poNetData.Del(ref msg.m_UsedTimes) == -1) { return null; }
		if (poNetData.Del(ref msg.m_Cost) == -1) { return null; }
		if (poNetData.Del(ref msg.m_Add) == -1) { return null; }
		if (poNetData.Del(ref msg.m_Crit) == -1) { return null; }
		return msg;
	}

	// 角色点金功能是否可用请求
	public static EIInt EncodeCS_DIANJIN_INFO_REQ(CMessage msg, ref CNetData poNetData)
	{
		// This request has no fields, so nothing is appended and only the current buffer length is
		// returned. pmsg is just the result of the cast.
		CS_DIANJIN_INFO_REQ pmsg = (CS_DIANJIN_INFO_REQ)msg;

		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_DIANJIN_INFO_REQ(ref CNetData poNetData)
	{
		// Nothing is read, so the buffer position does not move.
		CS_DIANJIN_INFO_REQ msg = new CS_DIANJIN_INFO_REQ();

		return msg;
	}

	// 角色点金功能是否可用应答
	public static EIInt EncodeSC_DIANJIN_INFO_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_DIANJIN_INFO_ACK pmsg = (SC_DIANJIN_INFO_ACK)msg;

		// Only AvailableTimes and UsedTimes are sent here. This is a subset of SC_DIANJIN_ACK,
		// with Type, Cost, Add and Crit left out.
		if (poNetData.Add(pmsg.m_AvailableTimes) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_UsedTimes) == -1) { return -1; }
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_DIANJIN_INFO_ACK(ref CNetData poNetData)
	{
		SC_DIANJIN_INFO_ACK msg = new SC_DIANJIN_INFO_ACK();

		// Same two fields in the same order as the encoder.
		if (poNetData.Del(ref msg.m_AvailableTimes) == -1) { return null; }
		if (poNetData.Del(ref msg.m_UsedTimes) == -1) { return null; }
		return msg;
	}

	// SActivityTimesInfo
	public static EIInt EncodeSActivityTimesInfo(CMessage msg, ref CNetData poNetData)
	{
		// This two-field record, AvailableTimes then Buys, is written once for each activity in
		// SC_ACTIVITY_TIMES_INFO_ACK.
		SActivityTimesInfo pmsg = (SActivityTimesInfo)msg;

		if (poNetData.Add(pmsg.m_AvailableTimes) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_Buys) == -1) { return -1; }
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSActivityTimesInfo(ref CNetData poNetData)
	{
		SActivityTimesInfo msg = new SActivityTimesInfo();

		// Returns null on the first failed read, so a caller gets either both fields or no record.
		if (poNetData.Del(ref msg.m_AvailableTimes) == -1) { return null; }
		if (poNetData.Del(ref msg.m_Buys) == -1) { return null; }
		return msg;
	}

	// CS_ACTIVITY_TIMES_INFO_REQ
	public static EIInt EncodeCS_ACTIVITY_TIMES_INFO_REQ(CMessage msg, ref CNetData poNetData)
	{
		// This request has no fields.
		CS_ACTIVITY_TIMES_INFO_REQ pmsg = (CS_ACTIVITY_TIMES_INFO_REQ)msg;

		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_ACTIVITY_TIMES_INFO_REQ(ref CNetData poNetData)
	{
		CS_ACTIVITY_TIMES_INFO_REQ msg = new CS_ACTIVITY_TIMES_INFO_REQ();

		return msg;
	}

	// SC_ACTIVITY_TIMES_INFO_ACK
	public static EIInt EncodeSC_ACTIVITY_TIMES_INFO_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_ACTIVITY_TIMES_INFO_ACK pmsg = (SC_ACTIVITY_TIMES_INFO_ACK)msg;

		// Nine records are written back to back: WorldBoss, PetTrain, MoneyDungeon, EquipTrain,
		// FMTower, Team, PVP, SkyRank, Chaos. Their return values are not checked, so this method
		// never returns -1 itself.
		EncodeSActivityTimesInfo(pmsg.m_WorldBoss, ref poNetData);
		EncodeSActivityTimesInfo(pmsg.m_PetTrain, ref poNetData);
		EncodeSActivityTimesInfo(pmsg.m_MoneyDungeon, ref poNetData);
		EncodeSActivityTimesInfo(pmsg.m_EquipTrain, ref poNetData);
		EncodeSActivityTimesInfo(pmsg.m_FMTower, ref poNetData);
		EncodeSActivityTimesInfo(pmsg.m_Team, ref poNetData);
		EncodeSActivityTimesInfo(pmsg.m_PVP, ref poNetData);
		EncodeSActivityTimesInfo(pmsg.m_SkyRank, ref poNetData);
		EncodeSActivityTimesInfo(pmsg.m_Chaos, ref poNetData);
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_ACTIVITY_TIMES_INFO_ACK(ref CNetData poNetData)
	{
		// Object initializer assignments run in the order written, so the nine reads consume the
		// buffer in the same sequence the encoder produced. Reordering these lines changes which
		// activity gets which counts.
		SC_ACTIVITY_TIMES_INFO_ACK msg = new SC_ACTIVITY_TIMES_INFO_ACK 
		{
			m_WorldBoss = (SActivityTimesInfo)DecodeSActivityTimesInfo(ref poNetData), 
			m_PetTrain = (SActivityTimesInfo)DecodeSActivityTimesInfo(ref poNetData), 
			m_MoneyDungeon = (SActivityTimesInfo)DecodeSActivityTimesInfo(ref poNetData), 
			m_EquipTrain = (SActivityTimesInfo)DecodeSActivityTimesInfo(ref poNetData), 
			m_FMTower = (SActivityTimesInfo)DecodeSActivityTimesInfo(ref poNetData), 
			m_Team = (SActivityTimesInfo)DecodeSActivityTimesInfo(ref poNetData), 
			m_PVP = (SActivityTimesInfo)DecodeSActivityTimesInfo(ref poNetData), 
			m_SkyRank = (SActivityTimesInfo)DecodeSActivityTimesInfo(ref poNetData), 
			m_Chaos = (SActivityTimesInfo)DecodeSActivityTimesInfo(ref poNetData), 
			};
		return msg;
	}

	// 查看别人家园场景数据
	public static EIInt EncodeCS_HOUSING_INFO_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_HOUSING_INFO_REQ pmsg = (CS_HOUSING_INFO_REQ)msg;

		// m_DBRoleID is the only field and names the role whose housing data is requested.
		if (poNetData.Add(pmsg.m_DBRoleID) == -1) { return -1; }
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_HOUSING_INFO_REQ(ref CNetData poNetData)
	{
		CS_HOUSING_INFO_REQ msg = new CS_HOUSING_INFO_REQ();

		if (poNetData.Del(ref msg.m_DBRoleID) == -1) { return null; }
		return msg;
	}

	// 查看别人家园场景数据
	public static EIInt EncodeSC_HOUSING_INFO_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_HOUSING_INFO_ACK pmsg = (SC_HOUSING_INFO_ACK)msg;

		// Header fields come first in this order: DBRoleID, AP, APLevel, then the building count.
		if (poNetData.Add(pmsg.m_DBRoleID) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_AP) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_APLevel) == -1) { return -1; }
		// The count is appended before its range is checked. On an out-of-range count the method
		// returns -1 with the count already in the buffer.
		if (poNetData.Add(pmsg.m_BuildingCnt) == -1) { return -1; }
		// Counts must be in 0..250. For example, 0 writes no buildings, 250 writes them all, and
		// 251 or -1 returns -1.
		if (pmsg.m_BuildingCnt > 250 || pmsg.m_BuildingCnt < 0) { return -1; }
		// The loop is capped at 250 and stops at the count. With m_BuildingCnt = 3 it writes
		// indexes 0, 1 and 2, then breaks at i = 3.
		for (EIInt i = 0; i < 250; ++i)
		{
			if (i >= pmsg.m_BuildingCnt) { break; }
			// Only the first m_BuildingCnt entries of m_BuildingList are sent, so the list must
			// hold at least that many.
			HeaderProto.EncodeSBuildingInfo(pmsg.m_BuildingList[i], ref poNetData);
		}
		// The storage count follows the last building entry and follows the same 0..250 rule and
		// loop pattern.
		if (poNetData.Add(pmsg.m_StorageCnt) == -1) { return -1; }
		if (pmsg.m_StorageCnt > 250 || pmsg.m_StorageCnt < 0) { return -1; }
		for (EIInt i = 0; i < 250; ++i)
		{
			if (i >= pmsg.m_StorageCnt) { break; }
			HeaderProto.EncodeSStorageInfo(pmsg.m_StorageList[i], ref poNetData);
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_HOUSING_INFO_ACK(ref CNetData poNetData)
	{
		SC_HOUSING_INFO_ACK msg = new SC_HOUSING_INFO_ACK();

		if (poNetData.Del(ref msg.m_DBRoleID) == -1) { return null; }
		if (poNetData.Del(ref msg.m_AP) == -1) { return null; }
		if (poNetData.Del(ref msg.m_APLevel) == -1) { return null; }
		if (poNetData.Del(ref msg.m_BuildingCnt) == -1) { return null; }
		// A wire count outside 0..250 returns null before any element is read, so the loop below
		// can never index past 250.
		if (msg.m_BuildingCnt > 250 || msg.m_BuildingCnt < 0) { return null; }
		for (EIInt i = 0; i < 250; ++i)
		{
			if (i >= msg.m_BuildingCnt) { break; }
			// Each element is stored in m_BuildingList of the new message. This relies on the
			// constructor having allocated that array with room for the count.
			msg.m_BuildingList[i] = (HeaderProto.SBuildingInfo)HeaderProto.DecodeSBuildingInfo(ref poNetData);
		}
		if (poNetData.Del(ref msg.m_StorageCnt) == -1) { return null; }
		// The storage count is checked the same way. Its value is only read after every building
		// entry has been consumed.
		if (msg.m_StorageCnt > 250 || msg.m_StorageCnt < 0) { return null; }
		for (EIInt i = 0; i < 250; ++i)
		{
			if (i >= msg.m_StorageCnt) { break; }
			// m_StorageList must likewise be allocated by the constructor for these writes to
			// land.
			msg.m_StorageList[i] = (HeaderProto.SStorageInfo)HeaderProto.DecodeSStorageInfo(ref poNetData);
		}
		return msg;
	}

	// 请求购买行动力
	public static EIInt EncodeCS_HOUSING_BUY_ACTIONPOINT_REQ(CMessage msg, ref CNetData poNetData)
	{
		// The buy-action-point request carries no fields.
		CS_HOUSING_BUY_ACTIONPOINT_REQ pmsg = (CS_HOUSING_BUY_ACTIONPOINT_REQ)msg;

		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_HOUSING_BUY_ACTIONPOINT_REQ(ref CNetData poNetData)
	{
		CS_HOUSING_BUY_ACTIONPOINT_REQ msg = new CS_HOUSING_BUY_ACTIONPOINT_REQ();

		return msg;
	}

	// 相应购买行动力
	public static EIInt EncodeSC_HOUSING_BUY_ACTIONPOINT_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_HOUSING_BUY_ACTIONPOINT_ACK pmsg = (SC_HOUSING_BUY_ACTIONPOINT_ACK)msg;

		// Result, AP and APLevel, in that order. The decoder reads the same three.
		if (poNetData.Add(pmsg.m_Result) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_AP) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_APLevel) == -1) { return -1; }
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_HOUSING_BUY_ACTIONPOINT_ACK(ref CNetData poNetData)
	{
		SC_HOUSING_BUY_ACTIONPOINT_ACK msg = new SC_HOUSING_BUY_ACTIONPOINT_ACK();

		if (poNetData.Del(ref msg.m_Result) == -1) { return null; }
		if (poNetData.Del(ref msg.m_AP) == -1) { return null; }
		if (poNetData.Del(ref msg.m_APLevel) == -1) { return null; }
		return msg;
	}

	// 家园建筑操作请求
	public static EIInt EncodeCS_BUILDING_OPERATE_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_BUILDING_OPERATE_REQ pmsg = (CS_BUILDING_OPERATE_REQ)msg;

		// Order on the wire: UID, BID, Operate, PosX, PosY. The decoder at 296 mirrors it.
		if (poNetData.Add(pmsg.m_UID) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_BID) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_Operate) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_PosX) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_PosY) == -1) { return -1; }
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_BUILDING_OPERATE_REQ(ref CNetData poNetData)
	{
		CS_BUILDING_OPERATE_REQ msg = new CS_BUILDING_OPERATE_REQ();

		if (poNetData.Del(ref msg.m_UID) == -1) { return null; }
		if (poNetData.Del(ref msg.m_BID) == -1) { return null; }
		if (poNetData.Del(ref msg.m_Operate) == -1) { return null; }
		if (poNetData.Del(ref msg.m_PosX) == -1) { return null; }
		if (poNetData.Del(ref msg.m_PosY) == -1) { return null; }
		return msg;
	}

	// 家园建筑操作回复
	public static EIInt EncodeSC_BUILDING_OPERATE_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_BUILDING_OPERATE_ACK pmsg = (SC_BUILDING_OPERATE_ACK)msg;

		// Result and Operate come before the nested building record, which is written in-line
		// without a return-value check.
		if (poNetData.Add(pmsg.m_Result) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_Operate) == -1) { return -1; }
		HeaderProto.EncodeSBuildingInfo(pmsg.m_Building, ref poNetData);
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_BUILDING_OPERATE_ACK(ref CNetData poNetData)
	{
		SC_BUILDING_OPERATE_ACK msg = new SC_BUILDING_OPERATE_ACK();

		if (poNetData.Del(ref msg.m_Result) == -1) { return null; }
		if (poNetData.Del(ref msg.m_Operate) == -1) { return null; }
		// The building record is read only after both plain fields, to match the encoder.
		msg.m_Building = (HeaderProto.SBuildingInfo)HeaderProto.DecodeSBuildingInfo(ref poNetData);
		return msg;
	}

	// 角色邮件信息
	public static EIInt EncodeSC_MAIL_LIST_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_MAIL_LIST_NTF pmsg = (SC_MAIL_LIST_NTF)msg;

		// The box type comes before the mail list. SC_UPDATE_MAIL_NTF uses this same layout.
		if (poNetData.Add(pmsg.m_BoxType) == -1) { return -1; }
		HeaderProto.EncodeMAIL_LIST(pmsg.m_List, ref poNetData);
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_MAIL_LIST_NTF(ref CNetData poNetData)
	{
		SC_MAIL_LIST_NTF msg = new SC_MAIL_LIST_NTF();

		if (poNetData.Del(ref msg.m_BoxType) == -1) { return null; }
		msg.m_List = (HeaderProto.MAIL_LIST)HeaderProto.DecodeMAIL_LIST(ref poNetData);
		return msg;
	}

	// 角色发送邮件请求
	public static EIInt EncodeCS_SEND_MAIL_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_SEND_MAIL_REQ pmsg = (CS_SEND_MAIL_REQ)msg;

		if (poNetData.Add(pmsg.m_BoxType) == -1) { return -1; }
		// The mail body record follows the box type in-line, and its return value is not
		// inspected.
		HeaderProto.EncodeSEND_MAIL(pmsg.m_MailInfo, ref poNetData);
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_SEND_MAIL_REQ(ref CNetData poNetData)
	{
		CS_SEND_MAIL_REQ msg = new CS_SEND_MAIL_REQ();

		if (poNetData.Del(ref msg.m_BoxType) == -1) { return null; }
		msg.m_MailInfo = (HeaderProto.SEND_MAIL)HeaderProto.DecodeSEND_MAIL(ref poNetData);
		return msg;
	}

	// 发送邮件回复
	public static EIInt EncodeSC_SEND_MAIL_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_SEND_MAIL_ACK pmsg = (SC_SEND_MAIL_ACK)msg;

		// BoxType comes before Result here. SC_GET_ALL_MAIL_ITEM_ACK puts Result first, so the two
		// replies cannot share one decoder.
		if (poNetData.Add(pmsg.m_BoxType) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_Result) == -1) { return -1; }
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_SEND_MAIL_ACK(ref CNetData poNetData)
	{
		SC_SEND_MAIL_ACK msg = new SC_SEND_MAIL_ACK();

		if (poNetData.Del(ref msg.m_BoxType) == -1) { return null; }
		if (poNetData.Del(ref msg.m_Result) == -1) { return null; }
		return msg;
	}

	// 获取邮件附件请求
	public static EIInt EncodeCS_GET_ITEM_FROM_MAIL_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_GET_ITEM_FROM_MAIL_REQ pmsg = (CS_GET_ITEM_FROM_MAIL_REQ)msg;

		// BoxType then MailID. The money and read-mail requests use the same two-field layout.
		if (poNetData.Add(pmsg.m_BoxType) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_MailID) == -1) { return -1; }
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_GET_ITEM_FROM_MAIL_REQ(ref CNetData poNetData)
	{
		CS_GET_ITEM_FROM_MAIL_REQ msg = new CS_GET_ITEM_FROM_MAIL_REQ();

		if (poNetData.Del(ref msg.m_BoxType) == -1) { return null; }
		if (poNetData.Del(ref msg.m_MailID) == -1) { return null; }
		return msg;
	}

	// 获得邮件附件回复
	public static EIInt EncodeSC_GET_ITEM_FROM_MAIL_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_GET_ITEM_FROM_MAIL_ACK pmsg = (SC_GET_ITEM_FROM_MAIL_ACK)msg;

		// Only the result code is sent back. No box type or mail id is included.
		if (poNetData.Add(pmsg.m_Result) == -1) { return -1; }
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_GET_ITEM_FROM_MAIL_ACK(ref CNetData poNetData)
	{
		SC_GET_ITEM_FROM_MAIL_ACK msg = new SC_GET_ITEM_FROM_MAIL_ACK();

		if (poNetData.Del(ref msg.m_Result) == -1) { return null; }
		return msg;
	}

	// 获取邮件金钱请求
	public static EIInt EncodeCS_GET_MONEY_FROM_MAIL_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_GET_MONEY_FROM_MAIL_REQ pmsg = (CS_GET_MONEY_FROM_MAIL_REQ)msg;

		// Same layout as the item request: BoxType then MailID.
		if (poNetData.Add(pmsg.m_BoxType) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_MailID) == -1) { return -1; }
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_GET_MONEY_FROM_MAIL_REQ(ref CNetData poNetData)
	{
		CS_GET_MONEY_FROM_MAIL_REQ msg = new CS_GET_MONEY_FROM_MAIL_REQ();

		if (poNetData.Del(ref msg.m_BoxType) == -1) { return null; }
		if (poNetData.Del(ref msg.m_MailID) == -1) { return null; }
		return msg;
	}

	// 已读邮件请求
	public static EIInt EncodeCS_READ_MAIL_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_READ_MAIL_REQ pmsg = (CS_READ_MAIL_REQ)msg;

		// BoxType then MailID, like the attachment requests.
		if (poNetData.Add(pmsg.m_BoxType) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_MailID) == -1) { return -1; }
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_READ_MAIL_REQ(ref CNetData poNetData)
	{
		CS_READ_MAIL_REQ msg = new CS_READ_MAIL_REQ();

		if (poNetData.Del(ref msg.m_BoxType) == -1) { return null; }
		if (poNetData.Del(ref msg.m_MailID) == -1) { return null; }
		return msg;
	}

	// 已读邮件回复
	public static EIInt EncodeSC_READ_MAIL_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_READ_MAIL_ACK pmsg = (SC_READ_MAIL_ACK)msg;

		if (poNetData.Add(pmsg.m_BoxType) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_MailID) == -1) { return -1; }
		// The reply repeats BoxType and MailID and adds ReadTime as the third field.
		if (poNetData.Add(pmsg.m_ReadTime) == -1) { return -1; }
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_READ_MAIL_ACK(ref CNetData poNetData)
	{
		SC_READ_MAIL_ACK msg = new SC_READ_MAIL_ACK();

		if (poNetData.Del(ref msg.m_BoxType) == -1) { return null; }
		if (poNetData.Del(ref msg.m_MailID) == -1) { return null; }
		if (poNetData.Del(ref msg.m_ReadTime) == -1) { return null; }
		return msg;
	}

	// 删除邮件请求
	public static EIInt EncodeCS_DELETE_MAIL_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_DELETE_MAIL_REQ pmsg = (CS_DELETE_MAIL_REQ)msg;

		if (poNetData.Add(pmsg.m_BoxType) == -1) { return -1; }
		// The box type comes first, then the id list in-line. SC_DELETE_MAIL_ACK uses the same
		// layout.
		HeaderProto.EncodeMAIL_ID_LIST(pmsg.m_Mails, ref poNetData);
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_DELETE_MAIL_REQ(ref CNetData poNetData)
	{
		CS_DELETE_MAIL_REQ msg = new CS_DELETE_MAIL_REQ();

		if (poNetData.Del(ref msg.m_BoxType) == -1) { return null; }
		msg.m_Mails = (HeaderProto.MAIL_ID_LIST)HeaderProto.DecodeMAIL_ID_LIST(ref poNetData);
		return msg;
	}

	// 删除邮件回复
	public static EIInt EncodeSC_DELETE_MAIL_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_DELETE_MAIL_ACK pmsg = (SC_DELETE_MAIL_ACK)msg;

		if (poNetData.Add(pmsg.m_BoxType) == -1) { return -1; }
		// Identical layout to the delete request: BoxType, then the id list.
		HeaderProto.EncodeMAIL_ID_LIST(pmsg.m_Mails, ref poNetData);
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_DELETE_MAIL_ACK(ref CNetData poNetData)
	{
		SC_DELETE_MAIL_ACK msg = new SC_DELETE_MAIL_ACK();

		if (poNetData.Del(ref msg.m_BoxType) == -1) { return null; }
		msg.m_Mails = (HeaderProto.MAIL_ID_LIST)HeaderProto.DecodeMAIL_ID_LIST(ref poNetData);
		return msg;
	}

	// 邮件更新通知
	public static EIInt EncodeSC_UPDATE_MAIL_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_UPDATE_MAIL_NTF pmsg = (SC_UPDATE_MAIL_NTF)msg;

		// Same layout as SC_MAIL_LIST_NTF: BoxType, then the mail list.
		if (poNetData.Add(pmsg.m_BoxType) == -1) { return -1; }
		HeaderProto.EncodeMAIL_LIST(pmsg.m_List, ref poNetData);
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_UPDATE_MAIL_NTF(ref CNetData poNetData)
	{
		SC_UPDATE_MAIL_NTF msg = new SC_UPDATE_MAIL_NTF();

		if (poNetData.Del(ref msg.m_BoxType) == -1) { return null; }
		msg.m_List = (HeaderProto.MAIL_LIST)HeaderProto.DecodeMAIL_LIST(ref poNetData);
		return msg;
	}

	// 全部领取邮件附件请求
	public static EIInt EncodeCS_GET_ALL_MAIL_ITEM_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_GET_ALL_MAIL_ITEM_REQ pmsg = (CS_GET_ALL_MAIL_ITEM_REQ)msg;

		// Only the box type is sent. The request covers every mail in that box.
		if (poNetData.Add(pmsg.m_BoxType) == -1) { return -1; }
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_GET_ALL_MAIL_ITEM_REQ(ref CNetData poNetData)
	{
		CS_GET_ALL_MAIL_ITEM_REQ msg = new CS_GET_ALL_MAIL_ITEM_REQ();

		if (poNetData.Del(ref msg.m_BoxType) == -1) { return null; }
		return msg;
	}

	// 领取所有邮件附件回复
	public static EIInt EncodeSC_GET_ALL_MAIL_ITEM_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_GET_ALL_MAIL_ITEM_ACK pmsg = (SC_GET_ALL_MAIL_ITEM_ACK)msg;

		// Result comes before BoxType, the reverse of SC_SEND_MAIL_ACK. The id list follows.
		if (poNetData.Add(pmsg.m_Result) == -1) { return -1; }
		if (poNetData.Add(pmsg.m_BoxType) == -1) { return -1; }
		HeaderProto.EncodeMAIL_ID_LIST(pmsg.m_Mails, ref poNetData);
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_GET_ALL_MAIL_ITEM_ACK(ref CNetData poNetData)
	{
		SC_GET_ALL_MAIL_ITEM_ACK msg = new SC_GET_ALL_MAIL_ITEM_ACK();

		// Reads Result, then BoxType, then the id list, mirroring the encoder above.
		if (poNetData.Del(ref msg.m_Result) == -1) { return null; }
		if (poNetData.Del(ref msg.m_BoxType) == -1) { return null; }
		msg.m_Mails = (HeaderProto.MAIL_ID_LIST)HeaderProto.DecodeMAIL_ID_LIST(ref poNetData);
		return msg;
	}

	// 商店行动力购买次数更新通知
	public static EIInt EncodeSC_SHOP_ACTION_POINT_BOUGHT_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_SHOP_ACTION_POINT_BOUGHT_NTF pmsg = (SC_SHOP_ACTION_POINT_BOUGHT_NTF)msg;

		// m_BoughtCount is the only field.
		if (poNetData.Add(pmsg.m_BoughtCount) == -1) { return -1; }
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_SHOP_ACTION_POINT_BOUGHT_NTF(ref CNetData poNetData)
	{
		SC_SHOP_ACTION_POINT_BOUGHT_NTF msg = new SC_SHOP_ACTION_POINT_BOUGHT_NTF();

		if (poNetData.Del(ref msg.m_BoughtCount) == -1) { return null; }
		return msg;
	}

	// 商店行动力购买请求
	public static EIInt EncodeCS_SHOP_BUY_ACTION_POINT_REQ(CMessage msg, ref CNetData poNetData)
	{
		// The shop buy request carries no fields.
		CS_SHOP_BUY_ACTION_POINT_REQ pmsg = (CS_SHOP_BUY_ACTION_POINT_REQ)msg;

		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_SHOP_BUY_ACTION_POINT_REQ(ref CNetData poNetData)
	{
		CS_SHOP_BUY_ACTION_POINT_REQ msg = new CS_SHOP_BUY_ACTION_POINT_REQ();

		return msg;
	}

	// 商店行动力购买回复
	public static EIInt EncodeSC_SHOP_BUY_ACTION_POINT_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_SHOP_BUY_ACTION_POINT_ACK pmsg = (SC_SHOP_BUY_ACTION_POINT_ACK)msg;

		// Only the result code is sent.
		if (poNetData.Add(pmsg.m_Result) == -1) { return -1; }
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_SHOP_BUY_ACTION_POINT_ACK(ref CNetData poNetData)
	{
		SC_SHOP_BUY_ACTION_POINT_ACK msg = new SC_SHOP_BUY_ACTION_POINT_ACK();

		if (poNetData.Del(ref msg.m_Result) == -1) { return null; }
		return msg;
	}

	// 商店体力剩余时间请求
	public static EIInt EncodeCS_SHOP_EP_REMAINTIME_REQ(CMessage msg, ref CNetData poNetData)
	{
		// The remaining-time request carries no fields.
		CS_SHOP_EP_REMAINTIME_REQ pmsg = (CS_SHOP_EP_REMAINTIME_REQ)msg;

		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_SHOP_EP_REMAINTIME_REQ(ref CNetData poNetData)
	{
		CS_SHOP_EP_REMAINTIME_REQ msg = new CS_SHOP_EP_REMAINTIME_REQ();

		return msg;
	}

	// 商店体力剩余时间回复
	public static EIInt EncodeSC_SHOP_EP_REMAINTIME_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_SHOP_EP_REMAINTIME_ACK pmsg = (SC_SHOP_EP_REMAINTIME_ACK)msg;

		// m_RemainTime is the only field of this reply.
		if (poNetData.Add(pmsg.m_RemainTime) == -1) { return -1; }
		return poNetData.GetDataLen();
	}
}
