/*
 * Converts chat, friend, pet team, assist and abyss messages to and from a CNetData buffer, with
 * one static Encode and one Decode method per message type in this part of the partial CliProto
 * class. Each Encode casts the generic CMessage to its concrete type and appends fields in a fixed
 * order, using Add for scalars and HeaderProto encoders for nested structures. It returns -1 when
 * an Add fails, and otherwise the value of GetDataLen. Each Decode builds a new message and
 * removes fields with Del in exactly the same order, returning null when a Del fails or a count is
 * out of range. Changing the field order in one half of a pair without the other shifts every
 * later field on the wire.
 */
using UnityEngine;

public partial class CliProto
{
	/// <summary>
	/// Writes the count, then that many battle pet book entries. The range check against 4 runs
	/// after the count has been added, so for a count of 5 or -1 the method returns -1 with the
	/// count already in the buffer. With a count of 2, the loop encodes indices 0 and 1 and breaks
	/// at i = 2.
	/// </summary>
	public static int EncodeSC_PET_TEAM_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_PET_TEAM_NTF data = (SC_PET_TEAM_NTF)msg;
		// Add returns -1 on failure, so checking each call lets the encoder stop at the first
		// field it cannot write.
		if (poNetData.Add(data.m_Count) == -1){ return -1;}
		if (data.m_Count>4||data.m_Count<0){ return -1;}
		for (int i = 0; i < 4; i++)
		{
			// Stopping at m_Count means array slots past the count are never written, even if they
			// hold data; the fixed bound of 4 caps the loop independently.
			if (i >= data.m_Count) break;
			HeaderProto.EncodeSBattlePetBook(data.m_BattlePetBooks[i], ref poNetData);
		}
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Mirrors the encoder by reading the count first and rejecting anything outside 0 to 4 with
	/// null before touching the array, so a corrupt count cannot drive the loop past four slots. A
	/// count of 0 yields a message with no books decoded.
	/// </summary>
	public static CMessage DecodeSC_PET_TEAM_NTF(ref CNetData poNetData)
	{
		SC_PET_TEAM_NTF data = new SC_PET_TEAM_NTF();
		if (poNetData.Del(ref data.m_Count) == -1){ return null;}
		if (data.m_Count>4||data.m_Count<0){ return null;}
		for (int i = 0; i < 4; i++)
		{
			if (i >= data.m_Count) break;
			// Each decoded book is cast to HeaderProto.SBattlePetBook and stored at the index it
			// was encoded from, so array order matches wire order.
			data.m_BattlePetBooks[i] = (HeaderProto.SBattlePetBook)HeaderProto.DecodeSBattlePetBook(ref poNetData);
		}
		return data;
	}

	/// <summary>
	/// The client chat request carries a single nested SCHAT structure, so its whole layout is
	/// defined by HeaderProto.EncodeSCHAT.
	/// </summary>
	public static int EncodeCS_CHAT(CMessage msg, ref CNetData poNetData)
	{
		CS_CHAT data = (CS_CHAT)msg;
		HeaderProto.EncodeSCHAT(data.m_Chat, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_CHAT(ref CNetData poNetData)
	{
		CS_CHAT data = new CS_CHAT();
		data.m_Chat = (HeaderProto.SCHAT)HeaderProto.DecodeSCHAT(ref poNetData);
		return data;
	}

	/// <summary>
	/// Server chat uses the same SCHAT layout as CS_CHAT, so the bytes of the two messages are
	/// built identically and only the message type differs.
	/// </summary>
	public static int EncodeSC_CHAT(CMessage msg, ref CNetData poNetData)
	{
		SC_CHAT data = (SC_CHAT)msg;
		HeaderProto.EncodeSCHAT(data.m_Chat, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_CHAT(ref CNetData poNetData)
	{
		SC_CHAT data = new SC_CHAT();
		data.m_Chat = (HeaderProto.SCHAT)HeaderProto.DecodeSCHAT(ref poNetData);
		return data;
	}

	/// <summary>
	/// The error code is written before the cooldown time, and DecodeSC_CHAT_ACK removes them in
	/// that order; a failed Add on either field returns -1 at once.
	/// </summary>
	public static int EncodeSC_CHAT_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_CHAT_ACK data = (SC_CHAT_ACK)msg;
		if (poNetData.Add(data.m_Error) == -1){ return -1;}
		if (poNetData.Add(data.m_CooldownTime) == -1){ return -1;}
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// A failed Del on the error code returns null before the cooldown is read, so a half-filled
	/// acknowledgement is never returned.
	/// </summary>
	public static CMessage DecodeSC_CHAT_ACK(ref CNetData poNetData)
	{
		SC_CHAT_ACK data = new SC_CHAT_ACK();
		if (poNetData.Del(ref data.m_Error) == -1){ return null;}
		if (poNetData.Del(ref data.m_CooldownTime) == -1){ return null;}
		return data;
	}

	/// <summary>
	/// The request has no payload. The cast only confirms the message type, and a wrong type throws
	/// InvalidCastException. Nothing is added, and the buffer length is returned as it stands.
	/// </summary>
	public static int EncodeCS_FRIENDS_LIST_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_FRIENDS_LIST_REQ data = (CS_FRIENDS_LIST_REQ)msg;
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Nothing is read from the buffer, so this always returns a new empty request whatever the
	/// buffer holds.
	/// </summary>
	public static CMessage DecodeCS_FRIENDS_LIST_REQ(ref CNetData poNetData)
	{
		CS_FRIENDS_LIST_REQ data = new CS_FRIENDS_LIST_REQ();
		return data;
	}

	/// <summary>
	/// The friend list body is handed whole to HeaderProto, so any count limits or array handling
	/// for the list are applied there rather than here.
	/// </summary>
	public static int EncodeSC_FRIENDS_LIST_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_FRIENDS_LIST_NTF data = (SC_FRIENDS_LIST_NTF)msg;
		HeaderProto.EncodeFRIENDS_LIST_NTF(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_FRIENDS_LIST_NTF(ref CNetData poNetData)
	{
		SC_FRIENDS_LIST_NTF data = new SC_FRIENDS_LIST_NTF();
		data.m_Info = (HeaderProto.FRIENDS_LIST_NTF)HeaderProto.DecodeFRIENDS_LIST_NTF(ref poNetData);
		return data;
	}

	/// <summary>
	/// Four scalar fields go out in a fixed order: m_EPSent, m_EPSendMax, m_EPRecv, then
	/// m_EPRecvMax. The first failing Add stops encoding and returns -1, leaving the earlier fields
	/// in the buffer.
	/// </summary>
	public static int EncodeSC_FRIEND_EPINFO_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_FRIEND_EPINFO_NTF data = (SC_FRIEND_EPINFO_NTF)msg;
		if (poNetData.Add(data.m_EPSent) == -1){ return -1;}
		if (poNetData.Add(data.m_EPSendMax) == -1){ return -1;}
		if (poNetData.Add(data.m_EPRecv) == -1){ return -1;}
		if (poNetData.Add(data.m_EPRecvMax) == -1){ return -1;}
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads the four fields in the encoder's order. If the third Del fails, the first two have
	/// already been consumed from the buffer, but null is returned.
	/// </summary>
	public static CMessage DecodeSC_FRIEND_EPINFO_NTF(ref CNetData poNetData)
	{
		SC_FRIEND_EPINFO_NTF data = new SC_FRIEND_EPINFO_NTF();
		if (poNetData.Del(ref data.m_EPSent) == -1){ return null;}
		if (poNetData.Del(ref data.m_EPSendMax) == -1){ return null;}
		if (poNetData.Del(ref data.m_EPRecv) == -1){ return null;}
		if (poNetData.Del(ref data.m_EPRecvMax) == -1){ return null;}
		return data;
	}

	/// <summary>
	/// The role query request and its acknowledgement each hold one m_Info structure, and the
	/// HeaderProto function of the matching name defines its layout.
	/// </summary>
	public static int EncodeCS_QUERY_ROLE_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_QUERY_ROLE_REQ data = (CS_QUERY_ROLE_REQ)msg;
		HeaderProto.EncodeQUERY_ROLE_REQ(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_QUERY_ROLE_REQ(ref CNetData poNetData)
	{
		CS_QUERY_ROLE_REQ data = new CS_QUERY_ROLE_REQ();
		data.m_Info = (HeaderProto.QUERY_ROLE_REQ)HeaderProto.DecodeQUERY_ROLE_REQ(ref poNetData);
		return data;
	}

	public static int EncodeSC_QUERY_ROLE_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_QUERY_ROLE_ACK data = (SC_QUERY_ROLE_ACK)msg;
		HeaderProto.EncodeQUERY_ROLE_ACK(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_QUERY_ROLE_ACK(ref CNetData poNetData)
	{
		SC_QUERY_ROLE_ACK data = new SC_QUERY_ROLE_ACK();
		data.m_Info = (HeaderProto.QUERY_ROLE_ACK)HeaderProto.DecodeQUERY_ROLE_ACK(ref poNetData);
		return data;
	}

	/// <summary>
	/// This message and the remove, donate and receive messages that follow all share one shape: a
	/// single m_Info field passed to a matching HeaderProto encoder and decoder. Their wire format
	/// is therefore set in HeaderProto, not in this class.
	/// </summary>
	public static int EncodeCS_ADD_FRIEND_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_ADD_FRIEND_REQ data = (CS_ADD_FRIEND_REQ)msg;
		HeaderProto.EncodeADD_FRIEND_REQ(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_ADD_FRIEND_REQ(ref CNetData poNetData)
	{
		CS_ADD_FRIEND_REQ data = new CS_ADD_FRIEND_REQ();
		data.m_Info = (HeaderProto.ADD_FRIEND_REQ)HeaderProto.DecodeADD_FRIEND_REQ(ref poNetData);
		return data;
	}

	public static int EncodeSC_ADD_FRIEND_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_ADD_FRIEND_ACK data = (SC_ADD_FRIEND_ACK)msg;
		HeaderProto.EncodeADD_FRIEND_ACK(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_ADD_FRIEND_ACK(ref CNetData poNetData)
	{
		SC_ADD_FRIEND_ACK data = new SC_ADD_FRIEND_ACK();
		data.m_Info = (HeaderProto.ADD_FRIEND_ACK)HeaderProto.DecodeADD_FRIEND_ACK(ref poNetData);
		return data;
	}

	public static int EncodeCS_REMOVE_FRIEND_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_REMOVE_FRIEND_REQ data = (CS_REMOVE_FRIEND_REQ)msg;
		HeaderProto.EncodeREMOVE_FRIEND_REQ(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_REMOVE_FRIEND_REQ(ref CNetData poNetData)
	{
		CS_REMOVE_FRIEND_REQ data = new CS_REMOVE_FRIEND_REQ();
		data.m_Info = (HeaderProto.REMOVE_FRIEND_REQ)HeaderProto.DecodeREMOVE_FRIEND_REQ(ref poNetData);
		return data;
	}

	public static int EncodeSC_REMOVE_FRIEND_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_REMOVE_FRIEND_ACK data = (SC_REMOVE_FRIEND_ACK)msg;
		HeaderProto.EncodeREMOVE_FRIEND_ACK(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_REMOVE_FRIEND_ACK(ref CNetData poNetData)
	{
		SC_REMOVE_FRIEND_ACK data = new SC_REMOVE_FRIEND_ACK();
		data.m_Info = (HeaderProto.REMOVE_FRIEND_ACK)HeaderProto.DecodeREMOVE_FRIEND_ACK(ref poNetData);
		return data;
	}

	/// <summary>
	/// The donate request and acknowledgement use separate HeaderProto structures, so a request's
	/// layout can change without affecting the acknowledgement's.
	/// </summary>
	public static int EncodeCS_DONATE_ACTION_POINT_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_DONATE_ACTION_POINT_REQ data = (CS_DONATE_ACTION_POINT_REQ)msg;
		HeaderProto.EncodeDONATE_ACTION_POINT_REQ(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_DONATE_ACTION_POINT_REQ(ref CNetData poNetData)
	{
		CS_DONATE_ACTION_POINT_REQ data = new CS_DONATE_ACTION_POINT_REQ();
		data.m_Info = (HeaderProto.DONATE_ACTION_POINT_REQ)HeaderProto.DecodeDONATE_ACTION_POINT_REQ(ref poNetData);
		return data;
	}

	public static int EncodeSC_DONATE_ACTION_POINT_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_DONATE_ACTION_POINT_ACK data = (SC_DONATE_ACTION_POINT_ACK)msg;
		HeaderProto.EncodeDONATE_ACTION_POINT_ACK(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_DONATE_ACTION_POINT_ACK(ref CNetData poNetData)
	{
		SC_DONATE_ACTION_POINT_ACK data = new SC_DONATE_ACTION_POINT_ACK();
		data.m_Info = (HeaderProto.DONATE_ACTION_POINT_ACK)HeaderProto.DecodeDONATE_ACTION_POINT_ACK(ref poNetData);
		return data;
	}

	/// <summary>
	/// The OTHER_NTF message uses its own DONATE_ACTION_POINT_OTHER_NTF structure rather than
	/// reusing the acknowledgement's.
	/// </summary>
	public static int EncodeSC_DONATE_ACTION_POINT_OTHER_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_DONATE_ACTION_POINT_OTHER_NTF data = (SC_DONATE_ACTION_POINT_OTHER_NTF)msg;
		HeaderProto.EncodeDONATE_ACTION_POINT_OTHER_NTF(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_DONATE_ACTION_POINT_OTHER_NTF(ref CNetData poNetData)
	{
		SC_DONATE_ACTION_POINT_OTHER_NTF data = new SC_DONATE_ACTION_POINT_OTHER_NTF();
		data.m_Info = (HeaderProto.DONATE_ACTION_POINT_OTHER_NTF)HeaderProto.DecodeDONATE_ACTION_POINT_OTHER_NTF(ref poNetData);
		return data;
	}

	public static int EncodeCS_RECEIVE_ACTION_POINT_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_RECEIVE_ACTION_POINT_REQ data = (CS_RECEIVE_ACTION_POINT_REQ)msg;
		HeaderProto.EncodeRECEIVE_ACTION_POINT_REQ(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_RECEIVE_ACTION_POINT_REQ(ref CNetData poNetData)
	{
		CS_RECEIVE_ACTION_POINT_REQ data = new CS_RECEIVE_ACTION_POINT_REQ();
		data.m_Info = (HeaderProto.RECEIVE_ACTION_POINT_REQ)HeaderProto.DecodeRECEIVE_ACTION_POINT_REQ(ref poNetData);
		return data;
	}

	public static int EncodeSC_RECEIVE_ACTION_POINT_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_RECEIVE_ACTION_POINT_ACK data = (SC_RECEIVE_ACTION_POINT_ACK)msg;
		HeaderProto.EncodeRECEIVE_ACTION_POINT_ACK(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_RECEIVE_ACTION_POINT_ACK(ref CNetData poNetData)
	{
		SC_RECEIVE_ACTION_POINT_ACK data = new SC_RECEIVE_ACTION_POINT_ACK();
		data.m_Info = (HeaderProto.RECEIVE_ACTION_POINT_ACK)HeaderProto.DecodeRECEIVE_ACTION_POINT_ACK(ref poNetData);
		return data;
	}

	/// <summary>
	/// CS_RESPONSE_ADD_FRIEND_REQ and SC_REQUEST_ADD_FRIEND_NTF each map to their own HeaderProto
	/// structure, so each decode must use the structure of the same name as its encode.
	/// </summary>
	public static int EncodeCS_RESPONSE_ADD_FRIEND_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_RESPONSE_ADD_FRIEND_REQ data = (CS_RESPONSE_ADD_FRIEND_REQ)msg;
		HeaderProto.EncodeRESPONSE_ADD_FRIEND_REQ(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_RESPONSE_ADD_FRIEND_REQ(ref CNetData poNetData)
	{
		CS_RESPONSE_ADD_FRIEND_REQ data = new CS_RESPONSE_ADD_FRIEND_REQ();
		data.m_Info = (HeaderProto.RESPONSE_ADD_FRIEND_REQ)HeaderProto.DecodeRESPONSE_ADD_FRIEND_REQ(ref poNetData);
		return data;
	}

	public static int EncodeSC_REQUEST_ADD_FRIEND_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_REQUEST_ADD_FRIEND_NTF data = (SC_REQUEST_ADD_FRIEND_NTF)msg;
		HeaderProto.EncodeREQUEST_ADD_FRIEND_NTF(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_REQUEST_ADD_FRIEND_NTF(ref CNetData poNetData)
	{
		SC_REQUEST_ADD_FRIEND_NTF data = new SC_REQUEST_ADD_FRIEND_NTF();
		data.m_Info = (HeaderProto.REQUEST_ADD_FRIEND_NTF)HeaderProto.DecodeREQUEST_ADD_FRIEND_NTF(ref poNetData);
		return data;
	}

	public static int EncodeSC_FRIEND_INFO_CHANGE_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_FRIEND_INFO_CHANGE_NTF data = (SC_FRIEND_INFO_CHANGE_NTF)msg;
		HeaderProto.EncodeFRIEND_INFO_CHANGE_NTF(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_FRIEND_INFO_CHANGE_NTF(ref CNetData poNetData)
	{
		SC_FRIEND_INFO_CHANGE_NTF data = new SC_FRIEND_INFO_CHANGE_NTF();
		data.m_Info = (HeaderProto.FRIEND_INFO_CHANGE_NTF)HeaderProto.DecodeFRIEND_INFO_CHANGE_NTF(ref poNetData);
		return data;
	}

	public static int EncodeSC_FRIEND_REMOVE_INVITE_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_FRIEND_REMOVE_INVITE_NTF data = (SC_FRIEND_REMOVE_INVITE_NTF)msg;
		HeaderProto.EncodeFRIEND_REMOVE_INVITE_NTF(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_FRIEND_REMOVE_INVITE_NTF(ref CNetData poNetData)
	{
		SC_FRIEND_REMOVE_INVITE_NTF data = new SC_FRIEND_REMOVE_INVITE_NTF();
		data.m_Info = (HeaderProto.FRIEND_REMOVE_INVITE_NTF)HeaderProto.DecodeFRIEND_REMOVE_INVITE_NTF(ref poNetData);
		return data;
	}

	public static int EncodeCS_FRIEND_ASSIST_LIST_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_FRIEND_ASSIST_LIST_REQ data = (CS_FRIEND_ASSIST_LIST_REQ)msg;
		HeaderProto.EncodeFRIEND_ASSIST_LIST_REQ(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_FRIEND_ASSIST_LIST_REQ(ref CNetData poNetData)
	{
		CS_FRIEND_ASSIST_LIST_REQ data = new CS_FRIEND_ASSIST_LIST_REQ();
		data.m_Info = (HeaderProto.FRIEND_ASSIST_LIST_REQ)HeaderProto.DecodeFRIEND_ASSIST_LIST_REQ(ref poNetData);
		return data;
	}

	/// <summary>
	/// Encodes an assist entry as the assistor's person info followed by the pet info.
	/// EncodeSPetInfo is called unqualified, so it resolves on CliProto itself rather than on
	/// HeaderProto. EncodeSC_FRIEND_ASSIST_LIST_ACK calls this method once per entry as a nested
	/// encoder.
	/// </summary>
	public static int EncodeSAssistBattleInfo(CMessage msg, ref CNetData poNetData)
	{
		SAssistBattleInfo data = (SAssistBattleInfo)msg;
		HeaderProto.EncodeSAssistBattlePersonInfo(data.m_Assistor, ref poNetData);
		EncodeSPetInfo(data.m_BattlePet, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Decodes the two parts in the encoder's order. The assistor must come first because each Del
	/// reads from where the previous one stopped.
	/// </summary>
	public static CMessage DecodeSAssistBattleInfo(ref CNetData poNetData)
	{
		SAssistBattleInfo data = new SAssistBattleInfo();
		data.m_Assistor = (HeaderProto.SAssistBattlePersonInfo)HeaderProto.DecodeSAssistBattlePersonInfo(ref poNetData);
		data.m_BattlePet = (SPetInfo)DecodeSPetInfo(ref poNetData);
		return data;
	}

	/// <summary>
	/// Uses the same count-prefixed layout as the pet team message, bounded by
	/// MAX_PACKAGE_INFO_COUNT instead of 4. For a count of 3, the count goes out first, then
	/// entries 0, 1 and 2, each as assistor followed by pet. A negative count, or one above the
	/// limit, returns -1 after the count has been added.
	/// </summary>
	public static int EncodeSC_FRIEND_ASSIST_LIST_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_FRIEND_ASSIST_LIST_ACK data = (SC_FRIEND_ASSIST_LIST_ACK)msg;
		if (poNetData.Add(data.m_Count) == -1){ return -1;}
		if (data.m_Count>MAX_PACKAGE_INFO_COUNT||data.m_Count<0){ return -1;}
		for (int i = 0; i < MAX_PACKAGE_INFO_COUNT; i++)
		{
			if (i >= data.m_Count) break;
			EncodeSAssistBattleInfo(data.m_Assistors[i], ref poNetData);
		}
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Rejects an out-of-range count with null before any entry is read, so the loop never decodes
	/// more than MAX_PACKAGE_INFO_COUNT entries, whatever the wire says.
	/// </summary>
	public static CMessage DecodeSC_FRIEND_ASSIST_LIST_ACK(ref CNetData poNetData)
	{
		SC_FRIEND_ASSIST_LIST_ACK data = new SC_FRIEND_ASSIST_LIST_ACK();
		if (poNetData.Del(ref data.m_Count) == -1){ return null;}
		if (data.m_Count>MAX_PACKAGE_INFO_COUNT||data.m_Count<0){ return null;}
		for (int i = 0; i < MAX_PACKAGE_INFO_COUNT; i++)
		{
			if (i >= data.m_Count) break;
			// Each entry is decoded with this class's DecodeSAssistBattleInfo and cast back to
			// SAssistBattleInfo, because that method returns the base CMessage type.
			data.m_Assistors[i] = (SAssistBattleInfo)DecodeSAssistBattleInfo(ref poNetData);
		}
		return data;
	}

	/// <summary>
	/// The select request and acknowledgement wrap their own HeaderProto structures, in the same
	/// one-field style as the friend messages above.
	/// </summary>
	public static int EncodeCS_SELECT_FRIEND_ASSIST_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_SELECT_FRIEND_ASSIST_REQ data = (CS_SELECT_FRIEND_ASSIST_REQ)msg;
		HeaderProto.EncodeSELECT_FRIEND_ASSIST_REQ(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_SELECT_FRIEND_ASSIST_REQ(ref CNetData poNetData)
	{
		CS_SELECT_FRIEND_ASSIST_REQ data = new CS_SELECT_FRIEND_ASSIST_REQ();
		data.m_Info = (HeaderProto.SELECT_FRIEND_ASSIST_REQ)HeaderProto.DecodeSELECT_FRIEND_ASSIST_REQ(ref poNetData);
		return data;
	}

	public static int EncodeSC_SELECT_FRIEND_ASSIST_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_SELECT_FRIEND_ASSIST_ACK data = (SC_SELECT_FRIEND_ASSIST_ACK)msg;
		HeaderProto.EncodeSELECT_FRIEND_ASSIST_ACK(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_SELECT_FRIEND_ASSIST_ACK(ref CNetData poNetData)
	{
		SC_SELECT_FRIEND_ASSIST_ACK data = new SC_SELECT_FRIEND_ASSIST_ACK();
		data.m_Info = (HeaderProto.SELECT_FRIEND_ASSIST_ACK)HeaderProto.DecodeSELECT_FRIEND_ASSIST_ACK(ref poNetData);
		return data;
	}

	/// <summary>
	/// Like the friend list request, the recommend request has no payload, so encoding adds nothing
	/// and decoding consumes nothing.
	/// </summary>
	public static int EncodeCS_FRIEND_RECOMMEND_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_FRIEND_RECOMMEND_REQ data = (CS_FRIEND_RECOMMEND_REQ)msg;
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_FRIEND_RECOMMEND_REQ(ref CNetData poNetData)
	{
		CS_FRIEND_RECOMMEND_REQ data = new CS_FRIEND_RECOMMEND_REQ();
		return data;
	}

	/// <summary>
	/// The recommend time scalar comes before the nested friend info, and a failed Add on it
	/// returns -1 before any friend info is written.
	/// </summary>
	public static int EncodeSC_FRIEND_RECOMMEND_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_FRIEND_RECOMMEND_ACK data = (SC_FRIEND_RECOMMEND_ACK)msg;
		if (poNetData.Add(data.m_RecommendTime) == -1){ return -1;}
		HeaderProto.EncodeSFriendInfo(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// If the time cannot be read, null is returned and the friend info is never decoded, which
	/// keeps the read position consistent with the encoder's order.
	/// </summary>
	public static CMessage DecodeSC_FRIEND_RECOMMEND_ACK(ref CNetData poNetData)
	{
		SC_FRIEND_RECOMMEND_ACK data = new SC_FRIEND_RECOMMEND_ACK();
		if (poNetData.Del(ref data.m_RecommendTime) == -1){ return null;}
		data.m_Info = (HeaderProto.SFriendInfo)HeaderProto.DecodeSFriendInfo(ref poNetData);
		return data;
	}

	/// <summary>
	/// The abyss messages from here to the end are single-structure wrappers, each passing m_Info
	/// to the HeaderProto function of the matching name.
	/// </summary>
	public static int EncodeSC_ABYSS_TRIGGER_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_ABYSS_TRIGGER_ACK data = (SC_ABYSS_TRIGGER_ACK)msg;
		HeaderProto.EncodeABYSS_TRIGGER_ACK(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_ABYSS_TRIGGER_ACK(ref CNetData poNetData)
	{
		SC_ABYSS_TRIGGER_ACK data = new SC_ABYSS_TRIGGER_ACK();
		data.m_Info = (HeaderProto.ABYSS_TRIGGER_ACK)HeaderProto.DecodeABYSS_TRIGGER_ACK(ref poNetData);
		return data;
	}

	public static int EncodeCS_ABYSS_OPEN_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_ABYSS_OPEN_REQ data = (CS_ABYSS_OPEN_REQ)msg;
		HeaderProto.EncodeABYSS_OPEN_REQ(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_ABYSS_OPEN_REQ(ref CNetData poNetData)
	{
		CS_ABYSS_OPEN_REQ data = new CS_ABYSS_OPEN_REQ();
		data.m_Info = (HeaderProto.ABYSS_OPEN_REQ)HeaderProto.DecodeABYSS_OPEN_REQ(ref poNetData);
		return data;
	}

	public static int EncodeSC_ABYSS_OPEN_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_ABYSS_OPEN_ACK data = (SC_ABYSS_OPEN_ACK)msg;
		HeaderProto.EncodeABYSS_OPEN_ACK(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_ABYSS_OPEN_ACK(ref CNetData poNetData)
	{
		SC_ABYSS_OPEN_ACK data = new SC_ABYSS_OPEN_ACK();
		data.m_Info = (HeaderProto.ABYSS_OPEN_ACK)HeaderProto.DecodeABYSS_OPEN_ACK(ref poNetData);
		return data;
	}

	/// <summary>
	/// The open notification reuses the ABYSS_OPEN_ACK structure and its HeaderProto encoder, so it
	/// has the same byte layout as the acknowledgement; changing ABYSS_OPEN_ACK changes both
	/// messages.
	/// </summary>
	public static int EncodeSC_ABYSS_OPEN_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_ABYSS_OPEN_NTF data = (SC_ABYSS_OPEN_NTF)msg;
		HeaderProto.EncodeABYSS_OPEN_ACK(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Decodes with DecodeABYSS_OPEN_ACK to match the encoder above. Switching only one side to a
	/// different structure would misread the payload.
	/// </summary>
	public static CMessage DecodeSC_ABYSS_OPEN_NTF(ref CNetData poNetData)
	{
		SC_ABYSS_OPEN_NTF data = new SC_ABYSS_OPEN_NTF();
		data.m_Info = (HeaderProto.ABYSS_OPEN_ACK)HeaderProto.DecodeABYSS_OPEN_ACK(ref poNetData);
		return data;
	}

	/// <summary>
	/// The trigger list, open list and open record requests each pass m_Info to their own
	/// HeaderProto encoder, so request and acknowledgement layouts do not depend on each other.
	/// </summary>
	public static int EncodeCS_GET_ABYSS_TRIGGER_LIST_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_GET_ABYSS_TRIGGER_LIST_REQ data = (CS_GET_ABYSS_TRIGGER_LIST_REQ)msg;
		HeaderProto.EncodeGET_ABYSS_TRIGGER_LIST_REQ(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_GET_ABYSS_TRIGGER_LIST_REQ(ref CNetData poNetData)
	{
		CS_GET_ABYSS_TRIGGER_LIST_REQ data = new CS_GET_ABYSS_TRIGGER_LIST_REQ();
		data.m_Info = (HeaderProto.GET_ABYSS_TRIGGER_LIST_REQ)HeaderProto.DecodeGET_ABYSS_TRIGGER_LIST_REQ(ref poNetData);
		return data;
	}

	/// <summary>
	/// The acknowledgement's list layout, including any count it carries, is handled entirely by
	/// HeaderProto.EncodeGET_ABYSS_TRIGGER_LIST_ACK.
	/// </summary>
	public static int EncodeSC_GET_ABYSS_TRIGGER_LIST_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_GET_ABYSS_TRIGGER_LIST_ACK data = (SC_GET_ABYSS_TRIGGER_LIST_ACK)msg;
		HeaderProto.EncodeGET_ABYSS_TRIGGER_LIST_ACK(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_GET_ABYSS_TRIGGER_LIST_ACK(ref CNetData poNetData)
	{
		SC_GET_ABYSS_TRIGGER_LIST_ACK data = new SC_GET_ABYSS_TRIGGER_LIST_ACK();
		data.m_Info = (HeaderProto.GET_ABYSS_TRIGGER_LIST_ACK)HeaderProto.DecodeGET_ABYSS_TRIGGER_LIST_ACK(ref poNetData);
		return data;
	}

	public static int EncodeCS_GET_ABYSS_OPEN_LIST_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_GET_ABYSS_OPEN_LIST_REQ data = (CS_GET_ABYSS_OPEN_LIST_REQ)msg;
		HeaderProto.EncodeGET_ABYSS_OPEN_LIST_REQ(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_GET_ABYSS_OPEN_LIST_REQ(ref CNetData poNetData)
	{
		CS_GET_ABYSS_OPEN_LIST_REQ data = new CS_GET_ABYSS_OPEN_LIST_REQ();
		data.m_Info = (HeaderProto.GET_ABYSS_OPEN_LIST_REQ)HeaderProto.DecodeGET_ABYSS_OPEN_LIST_REQ(ref poNetData);
		return data;
	}

	/// <summary>
	/// The open list acknowledgement is likewise one structure, so its decoder below reads nothing
	/// besides what DecodeGET_ABYSS_OPEN_LIST_ACK consumes.
	/// </summary>
	public static int EncodeSC_GET_ABYSS_OPEN_LIST_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_GET_ABYSS_OPEN_LIST_ACK data = (SC_GET_ABYSS_OPEN_LIST_ACK)msg;
		HeaderProto.EncodeGET_ABYSS_OPEN_LIST_ACK(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_GET_ABYSS_OPEN_LIST_ACK(ref CNetData poNetData)
	{
		SC_GET_ABYSS_OPEN_LIST_ACK data = new SC_GET_ABYSS_OPEN_LIST_ACK();
		data.m_Info = (HeaderProto.GET_ABYSS_OPEN_LIST_ACK)HeaderProto.DecodeGET_ABYSS_OPEN_LIST_ACK(ref poNetData);
		return data;
	}

	public static int EncodeCS_GET_ABYSS_OPEN_REC_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_GET_ABYSS_OPEN_REC_REQ data = (CS_GET_ABYSS_OPEN_REC_REQ)msg;
		HeaderProto.EncodeGET_ABYSS_OPEN_REC_REQ(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeCS_GET_ABYSS_OPEN_REC_REQ(ref CNetData poNetData)
	{
		CS_GET_ABYSS_OPEN_REC_REQ data = new CS_GET_ABYSS_OPEN_REC_REQ();
		data.m_Info = (HeaderProto.GET_ABYSS_OPEN_REC_REQ)HeaderProto.DecodeGET_ABYSS_OPEN_REC_REQ(ref poNetData);
		return data;
	}

	/// <summary>
	/// Returns the buffer length after the record acknowledgement is appended. Decoding depends on
	/// DecodeGET_ABYSS_OPEN_REC_ACK reading the same fields in the same order.
	/// </summary>
	public static int EncodeSC_GET_ABYSS_OPEN_REC_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_GET_ABYSS_OPEN_REC_ACK data = (SC_GET_ABYSS_OPEN_REC_ACK)msg;
		HeaderProto.EncodeGET_ABYSS_OPEN_REC_ACK(data.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}
	
	public static CMessage DecodeSC_GET_ABYSS_OPEN_REC_ACK(ref CNetData poNetData)
	{
		SC_GET_ABYSS_OPEN_REC_ACK data = new SC_GET_ABYSS_OPEN_REC_ACK();
		data.m_Info = (HeaderProto.GET_ABYSS_OPEN_REC_ACK)HeaderProto.DecodeGET_ABYSS_OPEN_REC_ACK(ref poNetData);
		return data;
	}
}
