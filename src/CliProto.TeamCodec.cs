/*
 * Serializes and parses CliProto's shop-refresh, team and team-battle messages over a CNetData
 * buffer. Each Encode method casts the incoming CMessage to its concrete type, appends that type's
 * fields in a fixed order, and returns the length GetDataLen reports afterwards. The matching
 * Decode method creates a fresh message and reads the same fields back in the same order. A direct
 * Add or Del that returns -1 ends the method with -1 from an encoder or null from a decoder.
 * Variable-length parts go out as a count followed by that many elements, and each element's own
 * encoder writes into the same shared buffer.
 */
using UnityEngine;

public partial class CliProto
{
	/// <summary>
	/// Writes only the shop type. The return value is whatever GetDataLen reports after the write,
	/// not a count of the bytes this method added, so callers should not treat it as the message
	/// size.
	/// </summary>
	public static int EncodeCS_COMMON_SHOP_REFRESH_REQ(CMessage msg, ref CNetData poNetData)
	{
		// The explicit cast throws InvalidCastException when msg is any other message type.
		// Callers must therefore pair each CMessage with its own encoder.
		CS_COMMON_SHOP_REFRESH_REQ tmpMsg	= (CS_COMMON_SHOP_REFRESH_REQ)msg;

		if (poNetData.Add(tmpMsg.m_ShopType) == -1) { return -1; }
		
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads fields in exactly the order the encoder wrote them. Reordering fields on only one side
	/// would shift every later read.
	/// </summary>
	public static CMessage DecodeCS_COMMON_SHOP_REFRESH_REQ(ref CNetData poNetData)
	{
		CS_COMMON_SHOP_REFRESH_REQ tmpMsg	= new CS_COMMON_SHOP_REFRESH_REQ();

		// A failed read returns null instead of a partly filled message, so callers must
		// null-check before casting.
		if (poNetData.Del(ref tmpMsg.m_ShopType) == -1) { return null; }
		
		return tmpMsg;
	}
	
	/// <summary>
	/// Layout: scene ID, team ID, member count, up to 3 STeamRoleInfo entries, then the role DB ID.
	/// Because the DB ID comes after the variable part, a reader reaches it only after consuming
	/// exactly m_Count entries.
	/// </summary>
	public static int EncodeSC_TEAM_BROADCAST_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_TEAM_BROADCAST_NTF tmpMsg	= (SC_TEAM_BROADCAST_NTF)msg;

		if (poNetData.Add(tmpMsg.m_SceneID)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_TeamID)	== -1) { return -1; }
		
		if (poNetData.Add(tmpMsg.m_Count)	== -1) { return -1; }
		// Only 0 to 3 entries are accepted. Any other count makes the method return -1 without
		// writing entries or the DB ID.
		if (tmpMsg.m_Count > 3 || tmpMsg.m_Count < 0) { return -1; }
		// The loop bound is the fixed capacity 3, and the break stops at m_Count. For example,
		// with m_Count 2, entries 0 and 1 are written, entry 2 is skipped, and the DB ID follows
		// at once.
		for (int i = 0; i < (int)3; ++i)
		{
			if (i >= tmpMsg.m_Count) { break; }
			// The entry's fields go into the same poNetData through HeaderProto's encoder. Its
			// return value is not used here.
			HeaderProto.EncodeSTeamRoleInfo(tmpMsg.m_Teams[i], ref poNetData);
		}

		if (poNetData.Add(tmpMsg.m_RoleDBID) == -1) { return -1; }
		
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_TEAM_BROADCAST_NTF(ref CNetData poNetData)
	{
		SC_TEAM_BROADCAST_NTF tmpMsg	= new SC_TEAM_BROADCAST_NTF();

		if (poNetData.Del(ref tmpMsg.m_SceneID)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_TeamID)	== -1) { return null; }
		
		if (poNetData.Del(ref tmpMsg.m_Count)	== -1) { return null; }
		// A received count such as 4 or -1 makes the whole message decode to null before any entry
		// or the DB ID is read.
		if (tmpMsg.m_Count > 3 || tmpMsg.m_Count < 0) { return null; }
		for (int i = 0; i < (int)3; ++i)
		{
			if (i >= tmpMsg.m_Count) { break; }
			// Each decoded entry is stored by index into m_Teams. Slots at or above m_Count are
			// left as the new message holds them.
			tmpMsg.m_Teams[i] = (HeaderProto.STeamRoleInfo)HeaderProto.DecodeSTeamRoleInfo(ref poNetData);
		}

		// Read last to match the encoder, after exactly m_Count entries have been consumed.
		if (poNetData.Del(ref tmpMsg.m_RoleDBID) == -1) { return null; }
		
		return tmpMsg;
	}
	
	// 队伍信息通知
	public static int EncodeSC_TEAM_ENTER_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_TEAM_ENTER_NTF tmpMsg	= (SC_TEAM_ENTER_NTF)msg;

		// Scene ID then team ID. The leave notice and the start-game request use the same
		// two-field layout, so their decoders differ only in the type they construct.
		if (poNetData.Add(tmpMsg.m_SceneID)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_TeamID)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	// 队伍信息通知
	public static CMessage DecodeSC_TEAM_ENTER_NTF(ref CNetData poNetData)
	{
		SC_TEAM_ENTER_NTF tmpMsg	= new SC_TEAM_ENTER_NTF();

		if (poNetData.Del(ref tmpMsg.m_SceneID)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_TeamID)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	// 离开队伍
	public static int EncodeSC_TEAM_LEAVE_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_TEAM_LEAVE_NTF tmpMsg	= (SC_TEAM_LEAVE_NTF)msg;

		if (poNetData.Add(tmpMsg.m_SceneID)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_TeamID)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	// 离开队伍
	public static CMessage DecodeSC_TEAM_LEAVE_NTF(ref CNetData poNetData)
	{
		SC_TEAM_LEAVE_NTF tmpMsg	= new SC_TEAM_LEAVE_NTF();

		if (poNetData.Del(ref tmpMsg.m_SceneID)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_TeamID)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	// 请求创建队伍
	public static int EncodeCS_TEAM_CREATE_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_TEAM_CREATE_REQ tmpMsg	= (CS_TEAM_CREATE_REQ)msg;

		// The create request carries only the scene ID; no team ID is sent.
		if (poNetData.Add(tmpMsg.m_SceneID)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	// 请求创建队伍
	public static CMessage DecodeCS_TEAM_CREATE_REQ(ref CNetData poNetData)
	{
		CS_TEAM_CREATE_REQ tmpMsg	= new CS_TEAM_CREATE_REQ();

		if (poNetData.Del(ref tmpMsg.m_SceneID)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	// 进入队伍
	public static int EncodeCS_TEAM_ENTER_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_TEAM_ENTER_REQ tmpMsg	= (CS_TEAM_ENTER_REQ)msg;

		if (poNetData.Add(tmpMsg.m_TeamID)	== -1) { return -1; }
		// The flag follows the team ID and must be read back in that same position.
		if (poNetData.Add(tmpMsg.m_IsDirect)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	// 进入队伍
	public static CMessage DecodeCS_TEAM_ENTER_REQ(ref CNetData poNetData)
	{
		CS_TEAM_ENTER_REQ tmpMsg	= new CS_TEAM_ENTER_REQ();

		if (poNetData.Del(ref tmpMsg.m_TeamID)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_IsDirect)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	// 离开队伍
	public static int EncodeCS_TEAM_LEAVE_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_TEAM_LEAVE_REQ tmpMsg	= (CS_TEAM_LEAVE_REQ)msg;

		// The leave request carries only the team ID, unlike the leave notice, which also sends
		// the scene ID.
		if (poNetData.Add(tmpMsg.m_TeamID)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	// 离开队伍
	public static CMessage DecodeCS_TEAM_LEAVE_REQ(ref CNetData poNetData)
	{
		CS_TEAM_LEAVE_REQ tmpMsg	= new CS_TEAM_LEAVE_REQ();

		if (poNetData.Del(ref tmpMsg.m_TeamID)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	// 开始过关斩将
	public static int EncodeCS_TEAM_STARTGAME_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_TEAM_STARTGAME_REQ tmpMsg	= (CS_TEAM_STARTGAME_REQ)msg;

		if (poNetData.Add(tmpMsg.m_SceneID)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_TeamID)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	// 开始过关斩将
	public static CMessage DecodeCS_TEAM_STARTGAME_REQ(ref CNetData poNetData)
	{
		CS_TEAM_STARTGAME_REQ tmpMsg	= new CS_TEAM_STARTGAME_REQ();

		if (poNetData.Del(ref tmpMsg.m_SceneID)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_TeamID)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	/// <summary>
	/// Per-role record: name string, monster set through EncodeSMonsterInfos, then experience,
	/// money and drop item. The nested monster data sits between the string and the numbers, so
	/// both sides must consume the same bytes for the later fields to line up.
	/// </summary>
	public static int EncodeTEAM_ROLE_MONSTER(CMessage msg, ref CNetData poNetData)
	{
		TEAM_ROLE_MONSTER tmpMsg	= (TEAM_ROLE_MONSTER)msg;

		if (poNetData.AddString(tmpMsg.m_RoleName)	== -1) { return -1; }
		// The nested encoder's return value is not checked here. The numeric fields are appended
		// after it whatever it returns.
		EncodeSMonsterInfos(tmpMsg.m_Monsters, ref poNetData);
		if (poNetData.Add(tmpMsg.m_Exp)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_Money)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_DropItem)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeTEAM_ROLE_MONSTER(ref CNetData poNetData)
	{
		TEAM_ROLE_MONSTER tmpMsg	= new TEAM_ROLE_MONSTER();

		if (poNetData.DelString(ref tmpMsg.m_RoleName)	== -1) { return null; }
		// The monster set is cast from the generic decoder result, and decoding continues with the
		// experience field right after it.
		tmpMsg.m_Monsters = (SMonsterInfos)DecodeSMonsterInfos(ref poNetData);
		if (poNetData.Del(ref tmpMsg.m_Exp)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_Money)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_DropItem)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	/// <summary>
	/// List of up to 3 TEAM_ROLE_MONSTER records, written as a count followed by that many records.
	/// A count outside 0 to 3 returns -1.
	/// </summary>
	public static int EncodeTEAM_ROLE_MONSTERS(CMessage msg, ref CNetData poNetData)
	{
		TEAM_ROLE_MONSTERS tmpMsg	= (TEAM_ROLE_MONSTERS)msg;

		if (poNetData.Add(tmpMsg.m_Count)	== -1) { return -1; }
		if (tmpMsg.m_Count > 3 || tmpMsg.m_Count < 0) { return -1; }
		for (int i = 0; i < (int)3; ++i)
		{
			if (i >= tmpMsg.m_Count) { break; }
			// Each record writes its own name, monster set and numbers in turn. For example, a
			// count of 3 produces three full records back to back.
			EncodeTEAM_ROLE_MONSTER(tmpMsg.m_Monsters[i], ref poNetData);
		}

		
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeTEAM_ROLE_MONSTERS(ref CNetData poNetData)
	{
		TEAM_ROLE_MONSTERS tmpMsg	= new TEAM_ROLE_MONSTERS();

		if (poNetData.Del(ref tmpMsg.m_Count)	== -1) { return null; }
		// The bound check comes before the loop, so a count above 3 never triggers any record
		// decoding.
		if (tmpMsg.m_Count > 3 || tmpMsg.m_Count < 0) { return null; }
		for (int i = 0; i < (int)3; ++i)
		{
			if (i >= tmpMsg.m_Count) { break; }
			tmpMsg.m_Monsters[i] = (TEAM_ROLE_MONSTER)DecodeTEAM_ROLE_MONSTER(ref poNetData);
		}

		
		return tmpMsg;
	}
	
	// 开始过关斩将完成
	public static int EncodeSC_TEAM_STARTGAME_NTF(CMessage msg, ref CNetData poNetData)
	{
		// Start-game notice: result, scene ID, team ID, instance ID and stop time, then the nested
		// role list. The nesting runs notice, list, record, monster set, all in one buffer.
		SC_TEAM_STARTGAME_NTF tmpMsg	= (SC_TEAM_STARTGAME_NTF)msg;

		if (poNetData.Add(tmpMsg.m_Result)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_SceneID)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_TeamID)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_InstanceID)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_StopTime)	== -1) { return -1; }
		// The list is written last, so its variable length does not affect where the five scalar
		// fields sit.
		EncodeTEAM_ROLE_MONSTERS(tmpMsg.m_Monsters, ref poNetData);
		
		return poNetData.GetDataLen();
	}
	
	// 开始过关斩将完成
	public static CMessage DecodeSC_TEAM_STARTGAME_NTF(ref CNetData poNetData)
	{
		SC_TEAM_STARTGAME_NTF tmpMsg	= new SC_TEAM_STARTGAME_NTF();

		if (poNetData.Del(ref tmpMsg.m_Result)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_SceneID)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_TeamID)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_InstanceID)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_StopTime)	== -1) { return null; }
		// The decoded list is cast from the generic result and becomes the message's final field.
		tmpMsg.m_Monsters = (TEAM_ROLE_MONSTERS)DecodeTEAM_ROLE_MONSTERS(ref poNetData);
		
		return tmpMsg;
	}
	
	// 结束过关斩将, 发放奖励
	public static int EncodeSC_TEAM_ENGGAME_NTF(CMessage msg, ref CNetData poNetData)
	{
		// Four scalar fields with the error code first. The decoder reads them back in the same
		// order, and no list is included.
		SC_TEAM_ENGGAME_NTF tmpMsg	= (SC_TEAM_ENGGAME_NTF)msg;

		if (poNetData.Add(tmpMsg.m_Error)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_SceneID)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_TeamID)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_InstanceID)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	// 结束过关斩将, 发放奖励
	public static CMessage DecodeSC_TEAM_ENGGAME_NTF(ref CNetData poNetData)
	{
		SC_TEAM_ENGGAME_NTF tmpMsg	= new SC_TEAM_ENGGAME_NTF();

		if (poNetData.Del(ref tmpMsg.m_Error)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_SceneID)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_TeamID)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_InstanceID)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	/// <summary>
	/// Drop notice: experience first, then a count bounded by the class constant
	/// MAX_GATHER_ITEM_COUNT, then that many SDropInfo entries.
	/// </summary>
	public static int EncodeSC_TEAM_ENDGAME_DROP_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_TEAM_ENDGAME_DROP_NTF tmpMsg	= (SC_TEAM_ENDGAME_DROP_NTF)msg;

		if (poNetData.Add(tmpMsg.m_Exp)	== -1) { return -1; }
		
		if (poNetData.Add(tmpMsg.m_Count)	== -1) { return -1; }
		// The same bound is checked on decode, so both sides must see the same value of
		// MAX_GATHER_ITEM_COUNT for counts near the limit to round-trip.
		if (tmpMsg.m_Count > MAX_GATHER_ITEM_COUNT || tmpMsg.m_Count < 0) { return -1; }
		for (int i = 0; i < (int)MAX_GATHER_ITEM_COUNT; ++i)
		{
			if (i >= tmpMsg.m_Count) { break; }
			EncodeSDropInfo(tmpMsg.m_DropInfo[i], ref poNetData);
		}
		
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_TEAM_ENDGAME_DROP_NTF(ref CNetData poNetData)
	{
		SC_TEAM_ENDGAME_DROP_NTF tmpMsg	= new SC_TEAM_ENDGAME_DROP_NTF();

		if (poNetData.Del(ref tmpMsg.m_Exp)	== -1) { return null; }
		
		if (poNetData.Del(ref tmpMsg.m_Count)	== -1) { return null; }
		if (tmpMsg.m_Count > MAX_GATHER_ITEM_COUNT || tmpMsg.m_Count < 0) { return null; }
		for (int i = 0; i < (int)MAX_GATHER_ITEM_COUNT; ++i)
		{
			if (i >= tmpMsg.m_Count) { break; }
			// Each SDropInfo is decoded in turn and stored by index. Only the first m_Count slots
			// are filled.
			tmpMsg.m_DropInfo[i] = (SDropInfo)DecodeSDropInfo(ref poNetData);
		}
		
		return tmpMsg;
	}
	
	// 收到参与活动场景信息
	public static int EncodeSC_TEAM_SCENE(CMessage msg, ref CNetData poNetData)
	{
		// Scene ID and day count. This encoder also serves as the element writer for the self
		// notice below.
		SC_TEAM_SCENE tmpMsg	= (SC_TEAM_SCENE)msg;

		if (poNetData.Add(tmpMsg.m_SceneID)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_DayCount)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	// 收到参与活动场景信息
	public static CMessage DecodeSC_TEAM_SCENE(ref CNetData poNetData)
	{
		SC_TEAM_SCENE tmpMsg	= new SC_TEAM_SCENE();

		if (poNetData.Del(ref tmpMsg.m_SceneID)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_DayCount)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	/// <summary>
	/// Up to 100 SC_TEAM_SCENE entries, held in m_Monsters despite that field's name. Each entry is
	/// encoded as a scene ID and a day count.
	/// </summary>
	public static int EncodeSC_TEAM_SELF_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_TEAM_SELF_NTF tmpMsg	= (SC_TEAM_SELF_NTF)msg;

		
		if (poNetData.Add(tmpMsg.m_Count)	== -1) { return -1; }
		// Counts outside 0 to 100 return -1 before any entry is written.
		if (tmpMsg.m_Count > 100 || tmpMsg.m_Count < 0) { return -1; }
		for (int i = 0; i < (int)100; ++i)
		{
			if (i >= tmpMsg.m_Count) { break; }
			// For example, with m_Count 5, five pairs of scene ID and day count follow the count
			// in the buffer.
			EncodeSC_TEAM_SCENE(tmpMsg.m_Monsters[i], ref poNetData);
		}
		
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_TEAM_SELF_NTF(ref CNetData poNetData)
	{
		SC_TEAM_SELF_NTF tmpMsg	= new SC_TEAM_SELF_NTF();

		
		if (poNetData.Del(ref tmpMsg.m_Count)	== -1) { return null; }
		if (tmpMsg.m_Count > 100 || tmpMsg.m_Count < 0) { return null; }
		for (int i = 0; i < (int)100; ++i)
		{
			if (i >= tmpMsg.m_Count) { break; }
			// The nested decoder builds a fresh SC_TEAM_SCENE for each entry, and the result is
			// cast and stored at index i.
			tmpMsg.m_Monsters[i] = (SC_TEAM_SCENE)DecodeSC_TEAM_SCENE(ref poNetData);
		}
		
		return tmpMsg;
	}
	
	// 邀请队友
	public static int EncodeCS_TEAM_INVITE_REQ(CMessage msg, ref CNetData poNetData)
	{
		// The invite request, invite report, invite ack and invite notice share one layout: scene
		// ID, team ID, role name. Their bytes are identical, and only the message type tells them
		// apart.
		CS_TEAM_INVITE_REQ tmpMsg	= (CS_TEAM_INVITE_REQ)msg;

		if (poNetData.Add(tmpMsg.m_SceneID)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_TeamID)	== -1) { return -1; }
		// The string is written through AddString and read back through DelString, never through
		// the plain Add and Del pair.
		if (poNetData.AddString(tmpMsg.m_RoleName)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	// 邀请队友
	public static CMessage DecodeCS_TEAM_INVITE_REQ(ref CNetData poNetData)
	{
		CS_TEAM_INVITE_REQ tmpMsg	= new CS_TEAM_INVITE_REQ();

		if (poNetData.Del(ref tmpMsg.m_SceneID)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_TeamID)	== -1) { return null; }
		if (poNetData.DelString(ref tmpMsg.m_RoleName)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	// 邀请队友
	public static int EncodeCS_TEAM_INVITE_RPT(CMessage msg, ref CNetData poNetData)
	{
		CS_TEAM_INVITE_RPT tmpMsg	= (CS_TEAM_INVITE_RPT)msg;

		if (poNetData.Add(tmpMsg.m_SceneID)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_TeamID)	== -1) { return -1; }
		if (poNetData.AddString(tmpMsg.m_RoleName)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	// 邀请队友
	public static CMessage DecodeCS_TEAM_INVITE_RPT(ref CNetData poNetData)
	{
		CS_TEAM_INVITE_RPT tmpMsg	= new CS_TEAM_INVITE_RPT();

		if (poNetData.Del(ref tmpMsg.m_SceneID)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_TeamID)	== -1) { return null; }
		if (poNetData.DelString(ref tmpMsg.m_RoleName)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	// 邀请队友应答
	public static int EncodeSC_TEAM_INVITE_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_TEAM_INVITE_ACK tmpMsg	= (SC_TEAM_INVITE_ACK)msg;

		if (poNetData.Add(tmpMsg.m_SceneID)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_TeamID)	== -1) { return -1; }
		if (poNetData.AddString(tmpMsg.m_RoleName)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	// 邀请队友应答
	public static CMessage DecodeSC_TEAM_INVITE_ACK(ref CNetData poNetData)
	{
		SC_TEAM_INVITE_ACK tmpMsg	= new SC_TEAM_INVITE_ACK();

		if (poNetData.Del(ref tmpMsg.m_SceneID)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_TeamID)	== -1) { return null; }
		if (poNetData.DelString(ref tmpMsg.m_RoleName)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	// 收到队友的邀请
	public static int EncodeSC_TEAM_INVITE_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_TEAM_INVITE_NTF tmpMsg	= (SC_TEAM_INVITE_NTF)msg;

		if (poNetData.Add(tmpMsg.m_SceneID)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_TeamID)	== -1) { return -1; }
		if (poNetData.AddString(tmpMsg.m_RoleName)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	// 收到队友的邀请
	public static CMessage DecodeSC_TEAM_INVITE_NTF(ref CNetData poNetData)
	{
		SC_TEAM_INVITE_NTF tmpMsg	= new SC_TEAM_INVITE_NTF();

		if (poNetData.Del(ref tmpMsg.m_SceneID)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_TeamID)	== -1) { return null; }
		if (poNetData.DelString(ref tmpMsg.m_RoleName)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	// 快速组队
	public static int EncodeCS_TEAM_QUICK_ENTER_REQ(CMessage msg, ref CNetData poNetData)
	{
		// The quick-team request, quick-leave request and both quick acks carry only the scene ID.
		CS_TEAM_QUICK_ENTER_REQ tmpMsg	= (CS_TEAM_QUICK_ENTER_REQ)msg;

		if (poNetData.Add(tmpMsg.m_SceneID)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	// 快速组队
	public static CMessage DecodeCS_TEAM_QUICK_ENTER_REQ(ref CNetData poNetData)
	{
		CS_TEAM_QUICK_ENTER_REQ tmpMsg	= new CS_TEAM_QUICK_ENTER_REQ();

		if (poNetData.Del(ref tmpMsg.m_SceneID)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	
	// 取消组队
	public static int EncodeCS_TEAM_QUICK_LEAVE_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_TEAM_QUICK_LEAVE_REQ tmpMsg	= (CS_TEAM_QUICK_LEAVE_REQ)msg;

		if (poNetData.Add(tmpMsg.m_SceneID)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	// 取消组队
	public static CMessage DecodeCS_TEAM_QUICK_LEAVE_REQ(ref CNetData poNetData)
	{
		CS_TEAM_QUICK_LEAVE_REQ tmpMsg	= new CS_TEAM_QUICK_LEAVE_REQ();

		if (poNetData.Del(ref tmpMsg.m_SceneID)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	// 快速组队
	public static int EncodeSC_TEAM_QUICK_ENTER_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_TEAM_QUICK_ENTER_ACK tmpMsg	= (SC_TEAM_QUICK_ENTER_ACK)msg;

		if (poNetData.Add(tmpMsg.m_SceneID)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	// 快速组队
	public static CMessage DecodeSC_TEAM_QUICK_ENTER_ACK(ref CNetData poNetData)
	{
		SC_TEAM_QUICK_ENTER_ACK tmpMsg	= new SC_TEAM_QUICK_ENTER_ACK();

		if (poNetData.Del(ref tmpMsg.m_SceneID)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	// 取消组队
	public static int EncodeSC_TEAM_QUICK_LEAVE_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_TEAM_QUICK_LEAVE_ACK tmpMsg	= (SC_TEAM_QUICK_LEAVE_ACK)msg;

		if (poNetData.Add(tmpMsg.m_SceneID)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	// 取消组队
	public static CMessage DecodeSC_TEAM_QUICK_LEAVE_ACK(ref CNetData poNetData)
	{
		SC_TEAM_QUICK_LEAVE_ACK tmpMsg	= new SC_TEAM_QUICK_LEAVE_ACK();

		if (poNetData.Del(ref tmpMsg.m_SceneID)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	// 拉玩家开始副本
	public static int EncodeCS_TEAM_PULL_REQ(CMessage msg, ref CNetData poNetData)
	{
		// The pull request carries just the scene ID. Its ack adds an error code in front of the
		// scene ID.
		CS_TEAM_PULL_REQ tmpMsg	= (CS_TEAM_PULL_REQ)msg;

		if (poNetData.Add(tmpMsg.m_SceneID)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	// 拉玩家开始副本
	public static CMessage DecodeCS_TEAM_PULL_REQ(ref CNetData poNetData)
	{
		CS_TEAM_PULL_REQ tmpMsg	= new CS_TEAM_PULL_REQ();

		if (poNetData.Del(ref tmpMsg.m_SceneID)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	// 拉玩家开始副本
	public static int EncodeSC_TEAM_PULL_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_TEAM_PULL_ACK tmpMsg	= (SC_TEAM_PULL_ACK)msg;

		// The error code comes first, so a reader can check it before the scene ID.
		if (poNetData.Add(tmpMsg.m_Error)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_SceneID)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	// 拉玩家开始副本
	public static CMessage DecodeSC_TEAM_PULL_ACK(ref CNetData poNetData)
	{
		SC_TEAM_PULL_ACK tmpMsg	= new SC_TEAM_PULL_ACK();

		if (poNetData.Del(ref tmpMsg.m_Error)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_SceneID)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	/// <summary>
	/// Two UIDs with the killer first and the killed second. Swapping the order on one side would
	/// swap the roles on the other.
	/// </summary>
	public static int EncodeSC_TEAM_KILL_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_TEAM_KILL_NTF tmpMsg	= (SC_TEAM_KILL_NTF)msg;

		if (poNetData.Add(tmpMsg.m_KillerUID)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_KilledUID)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_TEAM_KILL_NTF(ref CNetData poNetData)
	{
		SC_TEAM_KILL_NTF tmpMsg	= new SC_TEAM_KILL_NTF();

		if (poNetData.Del(ref tmpMsg.m_KillerUID)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_KilledUID)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	// 复活请求
	public static int EncodeCS_TEAM_RELIVE_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_TEAM_RELIVE_REQ tmpMsg	= (CS_TEAM_RELIVE_REQ)msg;

		// The relive request sends only the role DB ID. Its ack adds a result in front of it.
		if (poNetData.Add(tmpMsg.m_RoleDBID)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	// 复活请求
	public static CMessage DecodeCS_TEAM_RELIVE_REQ(ref CNetData poNetData)
	{
		CS_TEAM_RELIVE_REQ tmpMsg	= new CS_TEAM_RELIVE_REQ();

		if (poNetData.Del(ref tmpMsg.m_RoleDBID)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	// 复活请求
	public static int EncodeSC_TEAM_RELIVE_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_TEAM_RELIVE_ACK tmpMsg	= (SC_TEAM_RELIVE_ACK)msg;

		// The result precedes the role DB ID, matching the order the decoder reads.
		if (poNetData.Add(tmpMsg.m_Result)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_RoleDBID)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	// 复活请求
	public static CMessage DecodeSC_TEAM_RELIVE_ACK(ref CNetData poNetData)
	{
		SC_TEAM_RELIVE_ACK tmpMsg	= new SC_TEAM_RELIVE_ACK();

		if (poNetData.Del(ref tmpMsg.m_Result)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_RoleDBID)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	/// <summary>
	/// Per-role combat figures: role ID, attack, damage and heal. This type is used as the element
	/// of both attack-info messages.
	/// </summary>
	public static int EncodeSAttackInfo(CMessage msg, ref CNetData poNetData)
	{
		SAttackInfo tmpMsg	= (SAttackInfo)msg;

		if (poNetData.Add(tmpMsg.m_RoleID)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_Attack)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_Damage)	== -1) { return -1; }
		if (poNetData.Add(tmpMsg.m_Heal)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSAttackInfo(ref CNetData poNetData)
	{
		SAttackInfo tmpMsg	= new SAttackInfo();

		if (poNetData.Del(ref tmpMsg.m_RoleID)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_Attack)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_Damage)	== -1) { return null; }
		if (poNetData.Del(ref tmpMsg.m_Heal)	== -1) { return null; }
		
		return tmpMsg;
	}
	
	/// <summary>
	/// Attack report: a count of 0 to 3, then that many SAttackInfo entries. A count outside that
	/// range returns -1.
	/// </summary>
	public static int EncodeCS_TEAM_ATTACKINFO_RPT(CMessage msg, ref CNetData poNetData)
	{
		CS_TEAM_ATTACKINFO_RPT tmpMsg	= (CS_TEAM_ATTACKINFO_RPT)msg;

		if (poNetData.Add(tmpMsg.m_Count)	== -1) { return -1; }
		if (tmpMsg.m_Count > 3 || tmpMsg.m_Count < 0) { return -1; }
		for (int i = 0; i < (int)3; ++i)
		{
			if (i >= tmpMsg.m_Count) { break; }
			// For example, a count of 2 writes two four-field entries back to back after the
			// count.
			EncodeSAttackInfo(tmpMsg.m_AttackInfo[i], ref poNetData);
		}
		
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_TEAM_ATTACKINFO_RPT(ref CNetData poNetData)
	{
		CS_TEAM_ATTACKINFO_RPT tmpMsg	= new CS_TEAM_ATTACKINFO_RPT();

		if (poNetData.Del(ref tmpMsg.m_Count)	== -1) { return null; }
		if (tmpMsg.m_Count > 3 || tmpMsg.m_Count < 0) { return null; }
		for (int i = 0; i < (int)3; ++i)
		{
			if (i >= tmpMsg.m_Count) { break; }
			tmpMsg.m_AttackInfo[i] = (SAttackInfo)DecodeSAttackInfo(ref poNetData);
		}
		
		return tmpMsg;
	}
	
	/// <summary>
	/// Same layout as the attack report, so the payload bytes are identical; only the message type
	/// differs.
	/// </summary>
	public static int EncodeSC_TEAM_ATTACKINFO_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_TEAM_ATTACKINFO_NTF tmpMsg	= (SC_TEAM_ATTACKINFO_NTF)msg;

		if (poNetData.Add(tmpMsg.m_Count)	== -1) { return -1; }
		if (tmpMsg.m_Count > 3 || tmpMsg.m_Count < 0) { return -1; }
		for (int i = 0; i < (int)3; ++i)
		{
			if (i >= tmpMsg.m_Count) { break; }
			EncodeSAttackInfo(tmpMsg.m_AttackInfo[i], ref poNetData);
		}
		
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_TEAM_ATTACKINFO_NTF(ref CNetData poNetData)
	{
		SC_TEAM_ATTACKINFO_NTF tmpMsg	= new SC_TEAM_ATTACKINFO_NTF();

		if (poNetData.Del(ref tmpMsg.m_Count)	== -1) { return null; }
		// A count outside 0 to 3 makes the notice decode to null before any SAttackInfo is read.
		if (tmpMsg.m_Count > 3 || tmpMsg.m_Count < 0) { return null; }
		for (int i = 0; i < (int)3; ++i)
		{
			if (i >= tmpMsg.m_Count) { break; }
			tmpMsg.m_AttackInfo[i] = (SAttackInfo)DecodeSAttackInfo(ref poNetData);
		}
		
		return tmpMsg;
	}
	
	// 组队点赞
	public static int EncodeCS_TEAM_LIKE_REQ(CMessage msg, ref CNetData poNetData)
	{
		// The like request sends only the target ID.
		CS_TEAM_LIKE_REQ tmpMsg	= (CS_TEAM_LIKE_REQ)msg;

		if (poNetData.Add(tmpMsg.m_TargetID)	== -1) { return -1; }
		
		return poNetData.GetDataLen();
	}
}
