/*
 * Converts team, resurrection, assist, portal and first-meet messages to and from a CNetData byte
 * stream. Each Encode method casts the incoming CMessage to its concrete type and appends its
 * fields in a fixed order with Add or AddString. It returns GetDataLen() after the last write, or
 * -1 as soon as one write fails. Each Decode method fills a new instance by reading the same
 * fields in the same order with Del or DelString, and returns null on the first failed read. The
 * stream carries no field tags, so every Encode/Decode pair must keep identical field order and
 * types. Variable lists go out as a count followed by that many elements, and the count is
 * range-checked against a fixed cap.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;
public partial class CliProto
{
	/// <summary>
	/// Reads the single m_TargetID field. A -1 from Del yields null, so callers never receive a
	/// half-filled request.
	/// </summary>
	public static CMessage DecodeCS_TEAM_LIKE_REQ(ref CNetData poNetData) {
		CliProto.CS_TEAM_LIKE_REQ loMsg = new CliProto.CS_TEAM_LIKE_REQ();
		
		if (poNetData.Del(ref loMsg.m_TargetID) == -1) {
			return null;
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// The payload is just m_Result. The return value is the buffer length reported after the
	/// append, not the size of this message alone.
	/// </summary>
	public static int EncodeSC_TEAM_LIKE_ACK(CMessage msg, ref CNetData poNetData) {
		CliProto.SC_TEAM_LIKE_ACK toMsg = (CliProto.SC_TEAM_LIKE_ACK)msg;
		
		if (poNetData.Add(toMsg.m_Result) == -1) {
			return -1;
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_TEAM_LIKE_ACK(ref CNetData poNetData) {
		CliProto.SC_TEAM_LIKE_ACK loMsg = new CliProto.SC_TEAM_LIKE_ACK();
		
		if (poNetData.Del(ref loMsg.m_Result) == -1) {
			return null;
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// This message has no fields, so nothing is appended and the buffer length comes back
	/// unchanged. The cast still throws InvalidCastException if msg is a different message type.
	/// </summary>
	public static int EncodeCS_TEAM_LIST_REQ(CMessage msg, ref CNetData poNetData) {
		CliProto.CS_TEAM_LIST_REQ toMsg = (CliProto.CS_TEAM_LIST_REQ)(msg);
		
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Mirrors the empty encoder: it returns a fresh instance without reading anything from the
	/// buffer.
	/// </summary>
	public static CMessage DecodeCS_TEAM_LIST_REQ(ref CNetData poNetData) {
		CliProto.CS_TEAM_LIST_REQ loMsg = new CliProto.CS_TEAM_LIST_REQ();
		
		return loMsg;
	}
	
	/// <summary>
	/// Wire layout is m_Count followed by m_Count SSimpleTeamInfo entries, each encoded by
	/// HeaderProto into the same buffer.
	/// </summary>
	public static int EncodeSC_TEAM_LIST_ACK(CMessage msg, ref CNetData poNetData) {
		CliProto.SC_TEAM_LIST_ACK toMsg = (CliProto.SC_TEAM_LIST_ACK)msg;
		
		if (poNetData.Add(toMsg.m_Count) == -1) {
			return -1;
		}
		
		// Valid counts are 0 through 50. The count is appended before this check, so when -1 is
		// returned the rejected count value is already in the buffer.
		if (toMsg.m_Count > 50 || toMsg.m_Count < 0) {
			return -1;
		}
		
		// The fixed bound of 50 plus the break amounts to looping m_Count times. For example,
		// m_Count 2 visits indexes 0 and 1 and breaks at 2; m_Count 0 breaks at once, leaving only
		// the count on the wire.
		for (int index=0; index<50; index++) {
			if (index >= toMsg.m_Count) {
				break;
			}
			
			// The element encoder's return value is not used here, so this method's result comes
			// only from GetDataLen below.
			HeaderProto.EncodeSSimpleTeamInfo(toMsg.m_List[index], ref poNetData);
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_TEAM_LIST_ACK(ref CNetData poNetData) {
		CliProto.SC_TEAM_LIST_ACK loMsg = new CliProto.SC_TEAM_LIST_ACK();
		
		if (poNetData.Del(ref loMsg.m_Count) == -1) {
			return null;
		}
		
		// A count outside 0..50 returns null before any element is read, so the loop below never
		// runs past index 49.
		if (loMsg.m_Count > 50 || loMsg.m_Count < 0) {
			return null;
		}
		
		for (int index=0; index<50; index++) {
			if (index >= loMsg.m_Count) {
				break;
			}
			
			// Elements are read back in order from the shared stream, and each result of
			// DecodeSSimpleTeamInfo is cast and stored at its index.
			loMsg.m_List[index] = (HeaderProto.SSimpleTeamInfo)(HeaderProto.DecodeSSimpleTeamInfo(ref poNetData));
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// The payload is the single m_State field.
	/// </summary>
	public static int EncodeCS_TEAM_ENDLOAD_NTF(CMessage msg, ref CNetData poNetData) {
		CliProto.CS_TEAM_ENDLOAD_NTF toMsg = (CliProto.CS_TEAM_ENDLOAD_NTF)msg;
		
		if (poNetData.Add(toMsg.m_State) == -1) {
			return -1;
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_TEAM_ENDLOAD_NTF(ref CNetData poNetData) {
		CliProto.CS_TEAM_ENDLOAD_NTF loMsg = new CliProto.CS_TEAM_ENDLOAD_NTF();
		
		if (poNetData.Del(ref loMsg.m_State) == -1) {
			return null;
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// The payload is the single m_RoleID field.
	/// </summary>
	public static int EncodeSC_TEAM_LOADINFO_NTF(CMessage msg, ref CNetData poNetData) {
		CliProto.SC_TEAM_LOADINFO_NTF toMsg = (CliProto.SC_TEAM_LOADINFO_NTF)msg;
		
		if (poNetData.Add(toMsg.m_RoleID) == -1) {
			return -1;
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_TEAM_LOADINFO_NTF(ref CNetData poNetData) {
		CliProto.SC_TEAM_LOADINFO_NTF loMsg = new CliProto.SC_TEAM_LOADINFO_NTF();
		
		if (poNetData.Del(ref loMsg.m_RoleID) == -1) {
			return null;
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// An empty payload, like the list request. Only the cast runs and no bytes are written.
	/// </summary>
	public static int EncodeSC_TEAM_PLAYGAME_NTF(CMessage msg, ref CNetData poNetData) {
		CliProto.SC_TEAM_PLAYGAME_NTF toMsg = (CliProto.SC_TEAM_PLAYGAME_NTF)(msg);
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_TEAM_PLAYGAME_NTF(ref CNetData poNetData) {
		CliProto.SC_TEAM_PLAYGAME_NTF loMsg = new CliProto.SC_TEAM_PLAYGAME_NTF();
		
		return loMsg;
	}
	
	/// <summary>
	/// Carries only m_RoleID. The leave notification below uses the identical layout, so the bytes
	/// alone cannot tell the two apart.
	/// </summary>
	public static int EncodeCS_TEAM_RESURRECT_ENTER_NTF(CMessage msg, ref CNetData poNetData) {
		CliProto.CS_TEAM_RESURRECT_ENTER_NTF toMsg = (CliProto.CS_TEAM_RESURRECT_ENTER_NTF)msg;
		
		if (poNetData.Add(toMsg.m_RoleID) == -1) {
			return -1;
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_TEAM_RESURRECT_ENTER_NTF(ref CNetData poNetData) {
		CliProto.CS_TEAM_RESURRECT_ENTER_NTF loMsg = new CliProto.CS_TEAM_RESURRECT_ENTER_NTF();
		
		if (poNetData.Del(ref loMsg.m_RoleID) == -1) {
			return null;
		}
		
		return loMsg;
	}
	
	public static int EncodeCS_TEAM_RESURRECT_LEAVE_NTF(CMessage msg, ref CNetData poNetData) {
		CliProto.CS_TEAM_RESURRECT_LEAVE_NTF toMsg = (CliProto.CS_TEAM_RESURRECT_LEAVE_NTF)msg;
		
		if (poNetData.Add(toMsg.m_RoleID) == -1) {
			return -1;
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_TEAM_RESURRECT_LEAVE_NTF(ref CNetData poNetData) {
		CliProto.CS_TEAM_RESURRECT_LEAVE_NTF loMsg = new CliProto.CS_TEAM_RESURRECT_LEAVE_NTF();
		
		if (poNetData.Del(ref loMsg.m_RoleID) == -1) {
			return null;
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// m_RoleID is written before m_Point, and the decoder reads them in that same order.
	/// </summary>
	public static int EncodeSC_TEAM_RESURRECT_POINT_NTF(CMessage msg, ref CNetData poNetData) {
		CliProto.SC_TEAM_RESURRECT_POINT_NTF toMsg = (CliProto.SC_TEAM_RESURRECT_POINT_NTF)msg;
		
		if (poNetData.Add(toMsg.m_RoleID) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_Point) == -1) {
			return -1;
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_TEAM_RESURRECT_POINT_NTF(ref CNetData poNetData) {
		CliProto.SC_TEAM_RESURRECT_POINT_NTF loMsg = new CliProto.SC_TEAM_RESURRECT_POINT_NTF();
		
		if (poNetData.Del(ref loMsg.m_RoleID) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_Point) == -1) {
			return null;
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// An empty payload. Only the cast runs and no bytes are written.
	/// </summary>
	public static int EncodeCS_TEAM_RESURRECT_REQ(CMessage msg, ref CNetData poNetData) {
		CliProto.CS_TEAM_RESURRECT_REQ toMsg = (CliProto.CS_TEAM_RESURRECT_REQ)(msg);
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_TEAM_RESURRECT_REQ(ref CNetData poNetData) {
		CliProto.CS_TEAM_RESURRECT_REQ loMsg = new CliProto.CS_TEAM_RESURRECT_REQ();
		
		return loMsg;
	}
	
	/// <summary>
	/// The payload is the single m_ResultCode field.
	/// </summary>
	public static int EncodeSC_TEAM_RESURRECT_ACK(CMessage msg, ref CNetData poNetData) {
		CliProto.SC_TEAM_RESURRECT_ACK toMsg = (CliProto.SC_TEAM_RESURRECT_ACK)msg;
		
		if (poNetData.Add(toMsg.m_ResultCode) == -1) {
			return -1;
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_TEAM_RESURRECT_ACK(ref CNetData poNetData) {
		CliProto.SC_TEAM_RESURRECT_ACK loMsg = new CliProto.SC_TEAM_RESURRECT_ACK();
		
		if (poNetData.Del(ref loMsg.m_ResultCode) == -1) {
			return null;
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// Layout is m_RoleID, m_Count, then m_Count entries of m_TargetID. For example, a count of 3
	/// writes RoleID, 3, id0, id1, id2. Unlike the struct lists, each element write is checked.
	/// </summary>
	public static int EncodeSC_TEAM_RESURRECT_NTF(CMessage msg, ref CNetData poNetData) {
		CliProto.SC_TEAM_RESURRECT_NTF toMsg = (CliProto.SC_TEAM_RESURRECT_NTF)msg;
		
		if (poNetData.Add(toMsg.m_RoleID) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_Count) == -1) {
			return -1;
		}
		
		// Valid counts are 0 through 3. Anything else returns -1, with RoleID and the count
		// already appended.
		if (toMsg.m_Count > 3 || toMsg.m_Count < 0) {
			return -1;
		}
		
		for (int index=0; index<3; index++) {
			if (index >= toMsg.m_Count) {
				break;
			}
			
			if (poNetData.Add(toMsg.m_TargetID[index]) == -1) {
				return -1;
			}
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_TEAM_RESURRECT_NTF(ref CNetData poNetData) {
		CliProto.SC_TEAM_RESURRECT_NTF loMsg = new CliProto.SC_TEAM_RESURRECT_NTF();
		
		if (poNetData.Del(ref loMsg.m_RoleID) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_Count) == -1) {
			return null;
		}
		
		// Rejects a count outside 0..3 before reading any targets, which keeps index within 0..2.
		if (loMsg.m_Count > 3 || loMsg.m_Count < 0) {
			return null;
		}
		
		for (int index=0; index<3; index++) {
			if (index >= loMsg.m_Count) {
				break;
			}
			
			// Each target read is checked, so a short stream mid-list returns null rather than a
			// partly filled array.
			if (poNetData.Del(ref loMsg.m_TargetID[index]) == -1) {
				return null;
			}
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// The payload is the single m_TimeSec field.
	/// </summary>
	public static int EncodeSC_TEAM_RESURRECT_VALID_TIME_NTF(CMessage msg, ref CNetData poNetData) {
		CliProto.SC_TEAM_RESURRECT_VALID_TIME_NTF toMsg = (CliProto.SC_TEAM_RESURRECT_VALID_TIME_NTF)msg;
		
		if (poNetData.Add(toMsg.m_TimeSec) == -1) {
			return -1;
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_TEAM_RESURRECT_VALID_TIME_NTF(ref CNetData poNetData) {
		CliProto.SC_TEAM_RESURRECT_VALID_TIME_NTF loMsg = new CliProto.SC_TEAM_RESURRECT_VALID_TIME_NTF();
		
		if (poNetData.Del(ref loMsg.m_TimeSec) == -1) {
			return null;
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// An empty payload. Only the cast runs and no bytes are written.
	/// </summary>
	public static int EncodeCS_ASSIST_FRIENDLIST_REQ(CMessage msg, ref CNetData poNetData) {
		CliProto.CS_ASSIST_FRIENDLIST_REQ toMsg = (CliProto.CS_ASSIST_FRIENDLIST_REQ)(msg);
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_ASSIST_FRIENDLIST_REQ(ref CNetData poNetData) {
		CliProto.CS_ASSIST_FRIENDLIST_REQ loMsg = new CliProto.CS_ASSIST_FRIENDLIST_REQ();
		
		return loMsg;
	}
	
	/// <summary>
	/// Layout is m_Count followed by up to 15 SAssistFriendInfo entries. The count is appended
	/// before the range check.
	/// </summary>
	public static int EncodeSC_ASSIST_FRIENDLIST_ACK(CMessage msg, ref CNetData poNetData) {
		CliProto.SC_ASSIST_FRIENDLIST_ACK toMsg = (CliProto.SC_ASSIST_FRIENDLIST_ACK)msg;
		
		if (poNetData.Add(toMsg.m_Count) == -1) {
			return -1;
		}
		
		if (toMsg.m_Count > 15 || toMsg.m_Count < 0) {
			return -1;
		}
		
		for (int index=0; index<15; index++) {
			if (index >= toMsg.m_Count) {
				break;
			}
			
			HeaderProto.EncodeSAssistFriendInfo(toMsg.m_List[index], ref poNetData);
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_ASSIST_FRIENDLIST_ACK(ref CNetData poNetData) {
		CliProto.SC_ASSIST_FRIENDLIST_ACK loMsg = new CliProto.SC_ASSIST_FRIENDLIST_ACK();
		
		if (poNetData.Del(ref loMsg.m_Count) == -1) {
			return null;
		}
		
		// Counts outside 0..15 return null before any friend entry is read.
		if (loMsg.m_Count > 15 || loMsg.m_Count < 0) {
			return null;
		}
		
		for (int index=0; index<15; index++) {
			if (index >= loMsg.m_Count) {
				break;
			}
			
			// Each friend entry is decoded from the shared stream and cast before being stored at
			// its index.
			loMsg.m_List[index] = (HeaderProto.SAssistFriendInfo)(HeaderProto.DecodeSAssistFriendInfo(ref poNetData));
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// m_SceneID is written first, then m_FriendID. The decoder must read them in this order.
	/// </summary>
	public static int EncodeCS_ASSIST_STARTGAME_REQ(CMessage msg, ref CNetData poNetData) {
		CliProto.CS_ASSIST_STARTGAME_REQ toMsg = (CliProto.CS_ASSIST_STARTGAME_REQ)msg;
		
		if (poNetData.Add(toMsg.m_SceneID) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_FriendID) == -1) {
			return -1;
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_ASSIST_STARTGAME_REQ(ref CNetData poNetData) {
		CliProto.CS_ASSIST_STARTGAME_REQ loMsg = new CliProto.CS_ASSIST_STARTGAME_REQ();
		
		if (poNetData.Del(ref loMsg.m_SceneID) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_FriendID) == -1) {
			return null;
		}
		
		return loMsg;
	}
	
	public static int EncodeSC_ASSIST_STARTGAME_ACK(CMessage msg, ref CNetData poNetData) {
		CliProto.SC_ASSIST_STARTGAME_ACK toMsg = (CliProto.SC_ASSIST_STARTGAME_ACK)msg;
		
		if (poNetData.Add(toMsg.m_Result) == -1) {
			return -1;
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_ASSIST_STARTGAME_ACK(ref CNetData poNetData) {
		CliProto.SC_ASSIST_STARTGAME_ACK loMsg = new CliProto.SC_ASSIST_STARTGAME_ACK();
		
		if (poNetData.Del(ref loMsg.m_Result) == -1) {
			return null;
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// Writes m_SceneID, then the nested SAssistRsRoleInfo. The nested encoder's return value is
	/// not used, so only a failed SceneID write produces -1.
	/// </summary>
	public static int EncodeSC_ASSIST_STARTGAME_NTF(CMessage msg, ref CNetData poNetData) {
		CliProto.SC_ASSIST_STARTGAME_NTF toMsg = (CliProto.SC_ASSIST_STARTGAME_NTF)msg;
		
		if (poNetData.Add(toMsg.m_SceneID) == -1) {
			return -1;
		}
		
		HeaderProto.EncodeSAssistRsRoleInfo(toMsg.m_FriendInfo, ref poNetData);
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_ASSIST_STARTGAME_NTF(ref CNetData poNetData) {
		CliProto.SC_ASSIST_STARTGAME_NTF loMsg = new CliProto.SC_ASSIST_STARTGAME_NTF();
		
		if (poNetData.Del(ref loMsg.m_SceneID) == -1) {
			return null;
		}
		
		// The value returned by DecodeSAssistRsRoleInfo is cast and assigned as-is. This method
		// returns null only when the SceneID read fails.
		loMsg.m_FriendInfo = (HeaderProto.SAssistRsRoleInfo)(HeaderProto.DecodeSAssistRsRoleInfo(ref poNetData));
		
		return loMsg;
	}
	
	/// <summary>
	/// Three scalars in order: m_Result, m_SceneID, m_FriendID.
	/// </summary>
	public static int EncodeCS_ASSIST_RESULT_REQ(CMessage msg, ref CNetData poNetData) {
		CliProto.CS_ASSIST_RESULT_REQ toMsg = (CliProto.CS_ASSIST_RESULT_REQ)msg;
		
		if (poNetData.Add(toMsg.m_Result) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_SceneID) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_FriendID) == -1) {
			return -1;
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_ASSIST_RESULT_REQ(ref CNetData poNetData) {
		CliProto.CS_ASSIST_RESULT_REQ loMsg = new CliProto.CS_ASSIST_RESULT_REQ();
		
		if (poNetData.Del(ref loMsg.m_Result) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_SceneID) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_FriendID) == -1) {
			return null;
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// Layout is m_Result, m_Count, m_Count SDropInfo entries, then m_Exp. Because Exp follows a
	/// variable-length list, a reader finds it only after consuming exactly m_Count drop entries.
	/// </summary>
	public static int EncodeSC_ASSIST_RESULT_ACK(CMessage msg, ref CNetData poNetData) {
		CliProto.SC_ASSIST_RESULT_ACK toMsg = (CliProto.SC_ASSIST_RESULT_ACK)msg;
		
		if (poNetData.Add(toMsg.m_Result) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_Count) == -1) {
			return -1;
		}
		
		// The count must lie in 0..MAX_GATHER_ITEM_COUNT. Result and Count are already appended
		// when -1 is returned.
		if (toMsg.m_Count > MAX_GATHER_ITEM_COUNT || toMsg.m_Count < 0) {
			return -1;
		}
		
		for (int index=0; index<MAX_GATHER_ITEM_COUNT; index++) {
			if (index >= toMsg.m_Count) {
				break;
			}
			
			// Drop entries use CliProto's own SDropInfo encoder, not a HeaderProto one, and its
			// return value is not used.
			CliProto.EncodeSDropInfo(toMsg.m_DropInfo[index], ref poNetData);
		}
		
		// Exp is written after the loop, so its position in the stream depends on how many drop
		// entries precede it.
		if (poNetData.Add(toMsg.m_Exp) == -1) {
			return -1;
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_ASSIST_RESULT_ACK(ref CNetData poNetData) {
		CliProto.SC_ASSIST_RESULT_ACK loMsg = new CliProto.SC_ASSIST_RESULT_ACK();
		
		if (poNetData.Del(ref loMsg.m_Result) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_Count) == -1) {
			return null;
		}
		
		if (loMsg.m_Count > MAX_GATHER_ITEM_COUNT || loMsg.m_Count < 0) {
			return null;
		}
		
		// The loop consumes exactly m_Count drop entries so that the next Del lands on m_Exp.
		for (int index=0; index<MAX_GATHER_ITEM_COUNT; index++) {
			if (index >= loMsg.m_Count) {
				break;
			}
			
			loMsg.m_DropInfo[index] = (CliProto.SDropInfo)(CliProto.DecodeSDropInfo(ref poNetData));
		}
		
		// Reading Exp last mirrors the encoder. A failure here discards the drop entries already
		// decoded.
		if (poNetData.Del(ref loMsg.m_Exp) == -1) {
			return null;
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// Uses the same three-field order as the assist result request: m_Result, m_SceneID,
	/// m_FriendID.
	/// </summary>
	public static int EncodeCS_ASSIST_LIKE_REQ(CMessage msg, ref CNetData poNetData) {
		CliProto.CS_ASSIST_LIKE_REQ toMsg = (CliProto.CS_ASSIST_LIKE_REQ)msg;
		
		if (poNetData.Add(toMsg.m_Result) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_SceneID) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_FriendID) == -1) {
			return -1;
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_ASSIST_LIKE_REQ(ref CNetData poNetData) {
		CliProto.CS_ASSIST_LIKE_REQ loMsg = new CliProto.CS_ASSIST_LIKE_REQ();
		
		if (poNetData.Del(ref loMsg.m_Result) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_SceneID) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_FriendID) == -1) {
			return null;
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// The payload is the single m_Result field.
	/// </summary>
	public static int EncodeSC_ASSIST_LIKE_ACK(CMessage msg, ref CNetData poNetData) {
		CliProto.SC_ASSIST_LIKE_ACK toMsg = (CliProto.SC_ASSIST_LIKE_ACK)msg;
		
		if (poNetData.Add(toMsg.m_Result) == -1) {
			return -1;
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_ASSIST_LIKE_ACK(ref CNetData poNetData) {
		CliProto.SC_ASSIST_LIKE_ACK loMsg = new CliProto.SC_ASSIST_LIKE_ACK();
		
		if (poNetData.Del(ref loMsg.m_Result) == -1) {
			return null;
		}
		
		return loMsg;
	}

	/// <summary>
	/// Encodes one portal entry: m_Index, m_Title and m_Content (written with AddString rather than
	/// Add), SceneID, PosIndex, Min/MaxLevel, Cur/MaxCount and ItemCount. It ends with up to 3
	/// SBaseItemInfo. SC_PORTAL_APPEAR calls it once per portal.
	/// </summary>
	public static int EncodeSPortalAppearInfo(CMessage msg, ref CNetData poNetData) {
		CliProto.SPortalAppearInfo toMsg = (CliProto.SPortalAppearInfo)msg;
		
		if (poNetData.Add(toMsg.m_Index) == -1) {
			return -1;
		}
		
		// Strings go through AddString, and the decoder must use DelString at the same position to
		// stay aligned.
		if (poNetData.AddString(toMsg.m_Title) == -1) {
			return -1;
		}
		
		if (poNetData.AddString(toMsg.m_Content) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_SceneID) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_PosIndex) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_MinLevel) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_MaxLevel) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_CurCount) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_MaxCount) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_ItemCount) == -1) {
			return -1;
		}
		
		// The item count must lie in 0..3. All scalar fields and both strings are already appended
		// when -1 is returned.
		if (toMsg.m_ItemCount > 3 || toMsg.m_ItemCount < 0) {
			return -1;
		}
		
		for (int index=0; index<3; index++) {
			if (index >= toMsg.m_ItemCount) {
				break;
			}
			
			HeaderProto.EncodeSBaseItemInfo(toMsg.m_Items[index], ref poNetData);
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSPortalAppearInfo(ref CNetData poNetData) {
		CliProto.SPortalAppearInfo loMsg = new CliProto.SPortalAppearInfo();
		
		if (poNetData.Del(ref loMsg.m_Index) == -1) {
			return null;
		}
		
		// DelString reads the title, then the content, matching the AddString order in the
		// encoder.
		if (poNetData.DelString(ref loMsg.m_Title) == -1) {
			return null;
		}
		
		if (poNetData.DelString(ref loMsg.m_Content) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_SceneID) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_PosIndex) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_MinLevel) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_MaxLevel) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_CurCount) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_MaxCount) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_ItemCount) == -1) {
			return null;
		}
		
		// A count outside 0..3 returns null before any item is read.
		if (loMsg.m_ItemCount > 3 || loMsg.m_ItemCount < 0) {
			return null;
		}
		
		for (int index=0; index<3; index++) {
			if (index >= loMsg.m_ItemCount) {
				break;
			}
			
			// Items are decoded in order, and each result is cast before being stored in m_Items.
			loMsg.m_Items[index] = (HeaderProto.SBaseItemInfo)(HeaderProto.DecodeSBaseItemInfo(ref poNetData));
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// Layout is m_Count followed by up to 50 SPortalAppearInfo entries. Each entry carries up to 3
	/// items, so one message can hold at most 150 item entries.
	/// </summary>
	public static int EncodeSC_PORTAL_APPEAR(CMessage msg, ref CNetData poNetData) {
		CliProto.SC_PORTAL_APPEAR toMsg = (CliProto.SC_PORTAL_APPEAR)msg;
		
		if (poNetData.Add(toMsg.m_Count) == -1) {
			return -1;
		}
		
		if (toMsg.m_Count > 50 || toMsg.m_Count < 0) {
			return -1;
		}
		
		for (int index=0; index<50; index++) {
			if (index >= toMsg.m_Count) {
				break;
			}
			
			// Reuses EncodeSPortalAppearInfo on the same buffer. Its -1 is not propagated, so this
			// method's result comes from GetDataLen.
			CliProto.EncodeSPortalAppearInfo(toMsg.m_PortalInfo[index], ref poNetData);
		}
		
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_PORTAL_APPEAR(ref CNetData poNetData) {
		CliProto.SC_PORTAL_APPEAR loMsg = new CliProto.SC_PORTAL_APPEAR();
		
		if (poNetData.Del(ref loMsg.m_Count) == -1) {
			return null;
		}
		
		// Counts outside 0..50 return null before any portal entry is decoded.
		if (loMsg.m_Count > 50 || loMsg.m_Count < 0) {
			return null;
		}
		
		for (int index=0; index<50; index++) {
			if (index >= loMsg.m_Count) {
				break;
			}
			
			// DecodeSPortalAppearInfo returns a CMessage, which is cast back to the entry type
			// before being stored.
			loMsg.m_PortalInfo[index] = (CliProto.SPortalAppearInfo)(CliProto.DecodeSPortalAppearInfo(ref poNetData));
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// Layout is m_Count followed by that many m_Index values. Each element write is checked, and a
	/// failure returns -1 at once.
	/// </summary>
	public static int EncodeSC_PORTAL_DISAPPEAR(CMessage msg, ref CNetData poNetData) {
		CliProto.SC_PORTAL_DISAPPEAR toMsg = (CliProto.SC_PORTAL_DISAPPEAR)msg;
		
		if (poNetData.Add(toMsg.m_Count) == -1) {
			return -1;
		}
		
		if (toMsg.m_Count > 50 || toMsg.m_Count < 0) {
			return -1;
		}
		
		for (int index=0; index<50; index++) {
			if (index >= toMsg.m_Count) {
				break;
			}
			
			if (poNetData.Add(toMsg.m_Index[index]) == -1) {
				return -1;
			}
		}
		
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_PORTAL_DISAPPEAR(ref CNetData poNetData) {
		CliProto.SC_PORTAL_DISAPPEAR loMsg = new CliProto.SC_PORTAL_DISAPPEAR();
		
		if (poNetData.Del(ref loMsg.m_Count) == -1) {
			return null;
		}
		
		// Counts outside 0..50 return null before any index is read.
		if (loMsg.m_Count > 50 || loMsg.m_Count < 0) {
			return null;
		}
		
		for (int index=0; index<50; index++) {
			if (index >= loMsg.m_Count) {
				break;
			}
			
			// A failed read at any position returns null and drops the indexes read so far.
			if (poNetData.Del(ref loMsg.m_Index[index]) == -1) {
				return null;
			}
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// Four scalars in order: m_Index, m_CurCount, m_MaxCount, m_BeginTime.
	/// </summary>
	public static int EncodeSC_PORTAL_UPDATE(CMessage msg, ref CNetData poNetData) {
		CliProto.SC_PORTAL_UPDATE toMsg = (CliProto.SC_PORTAL_UPDATE)msg;
		
		if (poNetData.Add(toMsg.m_Index) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_CurCount) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_MaxCount) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_BeginTime) == -1) {
			return -1;
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_PORTAL_UPDATE(ref CNetData poNetData) {
		CliProto.SC_PORTAL_UPDATE loMsg = new CliProto.SC_PORTAL_UPDATE();
		
		if (poNetData.Del(ref loMsg.m_Index) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_CurCount) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_MaxCount) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_BeginTime) == -1) {
			return null;
		}
		
		return loMsg;
	}

	/// <summary>
	/// The payload is the single m_Index field.
	/// </summary>
	public static int EncodeCS_PORTAL_ENTER_REQ(CMessage msg, ref CNetData poNetData) {
		CliProto.CS_PORTAL_ENTER_REQ toMsg = (CliProto.CS_PORTAL_ENTER_REQ)msg;
		
		if (poNetData.Add(toMsg.m_Index) == -1) {
			return -1;
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_PORTAL_ENTER_REQ(ref CNetData poNetData) {
		CliProto.CS_PORTAL_ENTER_REQ loMsg = new CliProto.CS_PORTAL_ENTER_REQ();
		
		if (poNetData.Del(ref loMsg.m_Index) == -1) {
			return null;
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// m_Index is written before m_Result, and the decoder reads them in that order.
	/// </summary>
	public static int EncodeSC_PORTAL_ENTER_ACK(CMessage msg, ref CNetData poNetData) {
		CliProto.SC_PORTAL_ENTER_ACK toMsg = (CliProto.SC_PORTAL_ENTER_ACK)msg;
		
		if (poNetData.Add(toMsg.m_Index) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_Result) == -1) {
			return -1;
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_PORTAL_ENTER_ACK(ref CNetData poNetData) {
		CliProto.SC_PORTAL_ENTER_ACK loMsg = new CliProto.SC_PORTAL_ENTER_ACK();
		
		if (poNetData.Del(ref loMsg.m_Index) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_Result) == -1) {
			return null;
		}
		
		return loMsg;
	}

	/// <summary>
	/// Five scalars come first: SceneID, CurCount, MaxCount, OpenTime, CloseTime. A reward list
	/// follows whose length is m_MaxCount; there is no separate count field. For example, MaxCount
	/// 3 writes three SBaseItemInfo after CloseTime, and MaxCount 0 writes none.
	/// </summary>
	public static int EncodeSFirstMeetInfo(CMessage msg, ref CNetData poNetData) {
		CliProto.SFirstMeetInfo toMsg = (CliProto.SFirstMeetInfo)msg;
		
		if (poNetData.Add(toMsg.m_SceneID) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_CurCount) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_MaxCount) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_OpenTime) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_CloseTime) == -1) {
			return -1;
		}
		
		// MaxCount serves as the list length, and valid values are 0 through 100. The check runs
		// only after all five scalars are appended.
		if (toMsg.m_MaxCount > 100 || toMsg.m_MaxCount < 0) {
			return -1;
		}
		
		for (int index=0; index<100; index++) {
			if (index >= toMsg.m_MaxCount) {
				break;
			}
			
			HeaderProto.EncodeSBaseItemInfo(toMsg.m_RewardList[index], ref poNetData);
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSFirstMeetInfo(ref CNetData poNetData) {
		CliProto.SFirstMeetInfo loMsg = new CliProto.SFirstMeetInfo();
		
		if (poNetData.Del(ref loMsg.m_SceneID) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_CurCount) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_MaxCount) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_OpenTime) == -1) {
			return null;
		}
		
		if (poNetData.Del(ref loMsg.m_CloseTime) == -1) {
			return null;
		}
		
		// MaxCount was read above, and it alone decides how many reward items follow CloseTime.
		if (loMsg.m_MaxCount > 100 || loMsg.m_MaxCount < 0) {
			return null;
		}
		
		for (int index=0; index<100; index++) {
			if (index >= loMsg.m_MaxCount) {
				break;
			}
			
			// Each reward is decoded from the stream, cast and stored at its index in
			// m_RewardList.
			loMsg.m_RewardList[index] = (HeaderProto.SBaseItemInfo)(HeaderProto.DecodeSBaseItemInfo(ref poNetData));
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// Layout is m_Count followed by up to 100 SFirstMeetInfo entries. Each entry carries its own
	/// reward list sized by its MaxCount.
	/// </summary>
	public static int EncodeSC_TEAM_FIRST_MEET_NTF(CMessage msg, ref CNetData poNetData) {
		CliProto.SC_TEAM_FIRST_MEET_NTF toMsg = (CliProto.SC_TEAM_FIRST_MEET_NTF)msg;
		
		if (poNetData.Add(toMsg.m_Count) == -1) {
			return -1;
		}
		
		if (toMsg.m_Count > 100 || toMsg.m_Count < 0) {
			return -1;
		}
		
		for (int index=0; index<100; index++) {
			if (index >= toMsg.m_Count) {
				break;
			}
			
			// Calls EncodeSFirstMeetInfo for each entry on the shared buffer. Its -1 is not
			// propagated.
			CliProto.EncodeSFirstMeetInfo(toMsg.m_List[index], ref poNetData);
		}
		
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_TEAM_FIRST_MEET_NTF(ref CNetData poNetData) {
		CliProto.SC_TEAM_FIRST_MEET_NTF loMsg = new CliProto.SC_TEAM_FIRST_MEET_NTF();
		
		if (poNetData.Del(ref loMsg.m_Count) == -1) {
			return null;
		}
		
		// Counts outside 0..100 return null before any entry is decoded.
		if (loMsg.m_Count > 100 || loMsg.m_Count < 0) {
			return null;
		}
		
		for (int index=0; index<100; index++) {
			if (index >= loMsg.m_Count) {
				break;
			}
			
			// Each entry is decoded through DecodeSFirstMeetInfo and cast before being stored in
			// m_List.
			loMsg.m_List[index] = (CliProto.SFirstMeetInfo)(CliProto.DecodeSFirstMeetInfo(ref poNetData));
		}
		
		return loMsg;
	}
	
	/// <summary>
	/// Five scalars in order: SceneID, CurCount, MaxCount, ItemID, ItemCount. No list follows, so
	/// ItemCount here is only a value on the wire and never a loop bound.
	/// </summary>
	public static int EncodeSFirstMeetReward(CMessage msg, ref CNetData poNetData) {
		CliProto.SFirstMeetReward toMsg = (CliProto.SFirstMeetReward)msg;
		
		if (poNetData.Add(toMsg.m_SceneID) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_CurCount) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_MaxCount) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_ItemID) == -1) {
			return -1;
		}
		
		if (poNetData.Add(toMsg.m_ItemCount) == -1) {
			return -1;
		}
		
		return poNetData.GetDataLen();
	}
}
