/*
 * Converts game-server protocol messages to and from a CNetData buffer. Each Encode method casts a
 * CMessage to its concrete type and appends its fields in a fixed order. The matching Decode
 * method builds a new message and reads the same fields back in that same order. When a CNetData
 * Add or Del call returns -1, the work stops: the encoder returns -1 and the decoder returns null,
 * and on success an encoder returns poNetData.GetDataLen(). Variable-length parts are written as a
 * count followed by that many elements, with the count range-checked on both sides, and nested
 * structures go through HeaderProto helpers or through this class's own SDropInfo coders.
 */
using UnityEngine;


public partial class CliProto
{
	/// <summary>
	/// Writes the single m_SceneTemplateID field. The cast throws if msg is of any other type, so
	/// callers must pass a CG_GET_LINE_INFO_REQ here, and likewise the matching concrete type for
	/// every other Encode method in this class.
	/// </summary>
	public static int EncodeCG_GET_LINE_INFO_REQ(CMessage msg, ref CNetData poNetData)
	{
		CG_GET_LINE_INFO_REQ	kmsg_cscratch1 = (CG_GET_LINE_INFO_REQ)msg;
		if (poNetData.Add(kmsg_cscratch1.m_SceneTemplateID) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the field back in the order EncodeCG_GET_LINE_INFO_REQ wrote it. A failed read yields
	/// null rather than a partly filled message.
	/// </summary>
	public static CMessage DecodeCG_GET_LINE_INFO_REQ(ref CNetData poNetData)
	{
		CG_GET_LINE_INFO_REQ	kmsg_cscratch2 = new CG_GET_LINE_INFO_REQ();
		if (poNetData.Del(ref kmsg_cscratch2.m_SceneTemplateID) == -1) { return null; }
		return kmsg_cscratch2;
	}

	/// <summary>
	/// The whole payload is one SSceneLineInfo, so its byte layout is decided by
	/// HeaderProto.EncodeSSceneLineInfo and HeaderProto.DecodeSSceneLineInfo rather than by this
	/// method.
	/// </summary>
	public static int EncodeGC_GET_LINE_INFO_ACK(CMessage msg, ref CNetData poNetData)
	{
		GC_GET_LINE_INFO_ACK	kmsg_cscratch3 = (GC_GET_LINE_INFO_ACK)msg;
		HeaderProto.EncodeSSceneLineInfo(kmsg_cscratch3.m_SceneLineInfos, ref poNetData);
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeGC_GET_LINE_INFO_ACK(ref CNetData poNetData)
	{
		GC_GET_LINE_INFO_ACK	kmsg_cscratch4 = new GC_GET_LINE_INFO_ACK();
		kmsg_cscratch4.m_SceneLineInfos = (HeaderProto.SSceneLineInfo)HeaderProto.DecodeSSceneLineInfo(ref poNetData);
		return kmsg_cscratch4;
	}

	/// <summary>
	/// Carries one value, m_ServerID. The decoder reads it back with Del into the same field.
	/// </summary>
	public static int EncodeGSPKG_SERVERINFO_RPT(CMessage msg, ref CNetData poNetData)
	{
		GSPKG_SERVERINFO_RPT	kmsg_cscratch5 = (GSPKG_SERVERINFO_RPT)msg;
		if (poNetData.Add(kmsg_cscratch5.m_ServerID) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeGSPKG_SERVERINFO_RPT(ref CNetData poNetData)
	{
		GSPKG_SERVERINFO_RPT	kmsg_cscratch6 = new GSPKG_SERVERINFO_RPT();
		if (poNetData.Del(ref kmsg_cscratch6.m_ServerID) == -1) { return null; }
		return kmsg_cscratch6;
	}

	/// <summary>
	/// m_GroupName goes out through AddString and comes back through DelString. That is the
	/// CNetData pair used for every text field in this class, and the two calls must stay paired.
	/// </summary>
	public static int EncodeGSPKG_SERVER_GROUP_DESC_RPT(CMessage msg, ref CNetData poNetData)
	{
		GSPKG_SERVER_GROUP_DESC_RPT kmsg_cscratch7 = (GSPKG_SERVER_GROUP_DESC_RPT)msg;
		if (poNetData.AddString(kmsg_cscratch7.m_GroupName) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeGSPKG_SERVER_GROUP_DESC_RPT(ref CNetData poNetData)
	{
		GSPKG_SERVER_GROUP_DESC_RPT kmsg_cscratch8 = new GSPKG_SERVER_GROUP_DESC_RPT();
		if (poNetData.DelString(ref kmsg_cscratch8.m_GroupName) == -1) { return null; }
		return kmsg_cscratch8;
	}

	/// <summary>
	/// This message has no fields, so encoding appends nothing and returns the length the buffer
	/// already reports. The decoder matches it by reading nothing and returning a fresh message.
	/// </summary>
	public static int EncodeGSPKG_PLAYER_GPK_RPT(CMessage msg, ref CNetData poNetData)
	{
		GSPKG_PLAYER_GPK_RPT kmsg_cscratch9 = (GSPKG_PLAYER_GPK_RPT)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeGSPKG_PLAYER_GPK_RPT(ref CNetData poNetData)
	{
		GSPKG_PLAYER_GPK_RPT kmsg_cscratch10 = new GSPKG_PLAYER_GPK_RPT();
		return kmsg_cscratch10;
	}

	/// <summary>
	/// The field order here is the wire layout: m_PTID, m_DigitID, m_AccountName, m_RoleId,
	/// m_Flags, m_GmLevel, m_SessionID, m_SceneId, m_EnterType, m_GateSvrID, then the two
	/// HeaderProto structures. DecodeGSPKG_ENTERGAME_REQ reads in the same order, so adding,
	/// removing or reordering a field must be done in both methods at once.
	/// </summary>
	public static int EncodeGSPKG_ENTERGAME_REQ(CMessage msg, ref CNetData poNetData)
	{
		GSPKG_ENTERGAME_REQ	kmsg_cscratch11 = (GSPKG_ENTERGAME_REQ)msg;
		if (poNetData.AddString(kmsg_cscratch11.m_PTID) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch11.m_DigitID) == -1) { return -1; }
		if (poNetData.AddString(kmsg_cscratch11.m_AccountName) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch11.m_RoleId) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch11.m_Flags) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch11.m_GmLevel) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch11.m_SessionID) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch11.m_SceneId) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch11.m_EnterType) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch11.m_GateSvrID) == -1) { return -1; }
		// The account and market structures are appended after all scalar fields. The length
		// returned is what the buffer reports once both are written.
		HeaderProto.EncodeSLMAccountInfo(kmsg_cscratch11.m_AccountInfo, ref poNetData);
		HeaderProto.EncodeSClientMarketInfo(kmsg_cscratch11.m_MarketInfo, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Each scalar read stops at the first -1 and returns null, so a buffer that ends early never
	/// yields a message with only the leading fields filled.
	/// </summary>
	public static CMessage DecodeGSPKG_ENTERGAME_REQ(ref CNetData poNetData)
	{
		GSPKG_ENTERGAME_REQ	kmsg_cscratch12 = new GSPKG_ENTERGAME_REQ();
		if (poNetData.DelString(ref kmsg_cscratch12.m_PTID) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch12.m_DigitID) == -1) { return null; }
		if (poNetData.DelString(ref kmsg_cscratch12.m_AccountName) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch12.m_RoleId) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch12.m_Flags) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch12.m_GmLevel) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch12.m_SessionID) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch12.m_SceneId) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch12.m_EnterType) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch12.m_GateSvrID) == -1) { return null; }
		// The nested structures are read last, matching their position in the encoder.
		kmsg_cscratch12.m_AccountInfo = (HeaderProto.SLMAccountInfo)HeaderProto.DecodeSLMAccountInfo(ref poNetData);
		kmsg_cscratch12.m_MarketInfo = (HeaderProto.SClientMarketInfo)HeaderProto.DecodeSClientMarketInfo(ref poNetData);
		return kmsg_cscratch12;
	}

	/// <summary>
	/// m_ErrCode is written before m_Flags, and DecodeGSPKG_ENTERGAME_ACK expects them in that
	/// order.
	/// </summary>
	public static int EncodeGSPKG_ENTERGAME_ACK(CMessage msg, ref CNetData poNetData)
	{
		GSPKG_ENTERGAME_ACK	kmsg_cscratch13 = (GSPKG_ENTERGAME_ACK)msg;
		if (poNetData.Add(kmsg_cscratch13.m_ErrCode) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch13.m_Flags) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeGSPKG_ENTERGAME_ACK(ref CNetData poNetData)
	{
		GSPKG_ENTERGAME_ACK	kmsg_cscratch14 = new GSPKG_ENTERGAME_ACK();
		if (poNetData.Del(ref kmsg_cscratch14.m_ErrCode) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch14.m_Flags) == -1) { return null; }
		return kmsg_cscratch14;
	}

	/// <summary>
	/// Only m_Type travels in the leave request. The acknowledgement below pairs it with m_ErrCode,
	/// written first.
	/// </summary>
	public static int EncodeGSPKG_LEAVEGAME_REQ(CMessage msg, ref CNetData poNetData)
	{
		GSPKG_LEAVEGAME_REQ	kmsg_cscratch15 = (GSPKG_LEAVEGAME_REQ)msg;
		if (poNetData.Add(kmsg_cscratch15.m_Type) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeGSPKG_LEAVEGAME_REQ(ref CNetData poNetData)
	{
		GSPKG_LEAVEGAME_REQ	kmsg_cscratch16 = new GSPKG_LEAVEGAME_REQ();
		if (poNetData.Del(ref kmsg_cscratch16.m_Type) == -1) { return null; }
		return kmsg_cscratch16;
	}

	public static int EncodeGSPKG_LEAVEGAME_ACK(CMessage msg, ref CNetData poNetData)
	{
		GSPKG_LEAVEGAME_ACK	kmsg_cscratch17 = (GSPKG_LEAVEGAME_ACK)msg;
		if (poNetData.Add(kmsg_cscratch17.m_ErrCode) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch17.m_Type) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeGSPKG_LEAVEGAME_ACK(ref CNetData poNetData)
	{
		GSPKG_LEAVEGAME_ACK	kmsg_cscratch18 = new GSPKG_LEAVEGAME_ACK();
		if (poNetData.Del(ref kmsg_cscratch18.m_ErrCode) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch18.m_Type) == -1) { return null; }
		return kmsg_cscratch18;
	}

	/// <summary>
	/// m_SceneTemplateID precedes m_SceneID. Fields are read by position only, so swapping them in
	/// one method but not the other would misplace the values on decode.
	/// </summary>
	public static int EncodeGSPKG_SWITCHSCENE_REQ(CMessage msg, ref CNetData poNetData)
	{
		GSPKG_SWITCHSCENE_REQ	kmsg_cscratch19 = (GSPKG_SWITCHSCENE_REQ)msg;
		if (poNetData.Add(kmsg_cscratch19.m_SceneTemplateID) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch19.m_SceneID) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeGSPKG_SWITCHSCENE_REQ(ref CNetData poNetData)
	{
		GSPKG_SWITCHSCENE_REQ	kmsg_cscratch20 = new GSPKG_SWITCHSCENE_REQ();
		if (poNetData.Del(ref kmsg_cscratch20.m_SceneTemplateID) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch20.m_SceneID) == -1) { return null; }
		return kmsg_cscratch20;
	}

	/// <summary>
	/// The acknowledgement writes m_ErrCode first, then echoes m_SceneTemplateID and m_SceneID in
	/// the same order as the request.
	/// </summary>
	public static int EncodeGSPKG_SWITCHSCENE_ACK(CMessage msg, ref CNetData poNetData)
	{
		GSPKG_SWITCHSCENE_ACK	kmsg_cscratch21 = (GSPKG_SWITCHSCENE_ACK)msg;
		if (poNetData.Add(kmsg_cscratch21.m_ErrCode) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch21.m_SceneTemplateID) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch21.m_SceneID) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeGSPKG_SWITCHSCENE_ACK(ref CNetData poNetData)
	{
		GSPKG_SWITCHSCENE_ACK	kmsg_cscratch22 = new GSPKG_SWITCHSCENE_ACK();
		if (poNetData.Del(ref kmsg_cscratch22.m_ErrCode) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch22.m_SceneTemplateID) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch22.m_SceneID) == -1) { return null; }
		return kmsg_cscratch22;
	}

	/// <summary>
	/// m_ErrCode is written with Add and m_ErrString with AddString. The decoder reads them with
	/// Del and then DelString in that same order.
	/// </summary>
	public static int EncodeGSPKG_KICKOUT_NTF(CMessage msg, ref CNetData poNetData)
	{
		GSPKG_KICKOUT_NTF	kmsg_cscratch23 = (GSPKG_KICKOUT_NTF)msg;
		if (poNetData.Add(kmsg_cscratch23.m_ErrCode) == -1) { return -1; }
		if (poNetData.AddString(kmsg_cscratch23.m_ErrString) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeGSPKG_KICKOUT_NTF(ref CNetData poNetData)
	{
		GSPKG_KICKOUT_NTF	kmsg_cscratch24 = new GSPKG_KICKOUT_NTF();
		if (poNetData.Del(ref kmsg_cscratch24.m_ErrCode) == -1) { return null; }
		if (poNetData.DelString(ref kmsg_cscratch24.m_ErrString) == -1) { return null; }
		return kmsg_cscratch24;
	}

	/// <summary>
	/// Writes m_IDCount, then the first m_IDCount entries of m_ID, then m_MsgBufLen and that many
	/// bytes of m_MsgBuf. For example, with m_IDCount 3 and m_MsgBufLen 10, the buffer gets the
	/// count, three IDs, the length and ten bytes. A count above 4096 or below zero, or a byte
	/// length above 2063360, makes the method return -1.
	/// </summary>
	public static int EncodeGSPKG_MSG_BROADCAST(CMessage msg, ref CNetData poNetData)
	{
		GSPKG_MSG_BROADCAST	kmsg_cscratch25 = (GSPKG_MSG_BROADCAST)msg;
		if (poNetData.Add(kmsg_cscratch25.m_IDCount) == -1) { return -1; }
		// Counts outside 0 to 4096 return -1 here, so the loop below never indexes m_ID at 4096 or
		// beyond. For example, m_IDCount 5000 stops at this line.
		if (((kmsg_cscratch25.m_IDCount > 4096) || (kmsg_cscratch25.m_IDCount < 0))) { return -1; }
		// The loop bound is 4096 and it breaks as soon as kscratch reaches m_IDCount, so it runs
		// exactly m_IDCount times. With m_IDCount 0 no ID is written, and m_MsgBufLen follows the
		// count directly.
		for (int kscratch = 0; kscratch < 4096; kscratch++)
		{
			if (kscratch >= (kmsg_cscratch25.m_IDCount))
			{
				break;
			}
			if (poNetData.Add(kmsg_cscratch25.m_ID[kscratch]) == -1) { return -1; }
		}
		if (poNetData.Add(kmsg_cscratch25.m_MsgBufLen) == -1) { return -1; }
		// The byte length is capped at 2063360 before the array write. The next line casts it to
		// int and passes it to Add as the number of m_MsgBuf elements to append.
		if (kmsg_cscratch25.m_MsgBufLen > 2063360) { return -1; }
		if (poNetData.Add(kmsg_cscratch25.m_MsgBuf, (int)kmsg_cscratch25.m_MsgBufLen) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Mirrors the encoder. The count is read and range-checked before any ID is read, so a count
	/// such as -1 or 70000 ends decoding with null instead of reading that many IDs.
	/// </summary>
	public static CMessage DecodeGSPKG_MSG_BROADCAST(ref CNetData poNetData)
	{
		GSPKG_MSG_BROADCAST	kmsg_cscratch26 = new GSPKG_MSG_BROADCAST();
		if (poNetData.Del(ref kmsg_cscratch26.m_IDCount) == -1) { return null; }
		if (((kmsg_cscratch26.m_IDCount > 4096) || (kmsg_cscratch26.m_IDCount < 0))) { return null; }
		for (int kscratch = 0; kscratch < 4096; kscratch++)
		{
			if (kscratch >= (kmsg_cscratch26.m_IDCount))
			{
				break;
			}
			// Each ID is read straight into its slot of m_ID. Slots from m_IDCount upward keep
			// whatever the freshly constructed message held.
			if (poNetData.Del(ref kmsg_cscratch26.m_ID[kscratch]) == -1) { return null; }
		}
		if (poNetData.Del(ref kmsg_cscratch26.m_MsgBufLen) == -1) { return null; }
		// The byte count is checked against the same 2063360 limit as the encoder before that many
		// bytes are read into m_MsgBuf.
		if (kmsg_cscratch26.m_MsgBufLen > 2063360) { return null; }
		if (poNetData.Del(ref kmsg_cscratch26.m_MsgBuf, (int)kmsg_cscratch26.m_MsgBufLen) == -1) { return null; }
		return kmsg_cscratch26;
	}

	/// <summary>
	/// m_Count is both the written length prefix and the number of m_XmlData elements handed to
	/// Add. A count above 100000 makes the method return -1.
	/// </summary>
	public static int EncodeGSPKG_LOAD_GSDATA_NTF(CMessage msg, ref CNetData poNetData)
	{
		GSPKG_LOAD_GSDATA_NTF	kmsg_cscratch27 = (GSPKG_LOAD_GSDATA_NTF)msg;
		if (poNetData.Add(kmsg_cscratch27.m_Count) == -1) { return -1; }
		if (kmsg_cscratch27.m_Count > 100000) { return -1; }
		if (poNetData.Add(kmsg_cscratch27.m_XmlData, kmsg_cscratch27.m_Count) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the count and rejects anything above 100000 with null. It then reads exactly m_Count
	/// elements into m_XmlData.
	/// </summary>
	public static CMessage DecodeGSPKG_LOAD_GSDATA_NTF(ref CNetData poNetData)
	{
		GSPKG_LOAD_GSDATA_NTF	kmsg_cscratch28 = new GSPKG_LOAD_GSDATA_NTF();
		if (poNetData.Del(ref kmsg_cscratch28.m_Count) == -1) { return null; }
		if (kmsg_cscratch28.m_Count > 100000) { return null; }
		if (poNetData.Del(ref kmsg_cscratch28.m_XmlData, kmsg_cscratch28.m_Count) == -1) { return null; }
		return kmsg_cscratch28;
	}

	/// <summary>
	/// Two scalars make up the notification, m_DigitID followed by m_GMLevel.
	/// </summary>
	public static int EncodeGSPKG_UPDATEGMLEVEL_NTF(CMessage msg, ref CNetData poNetData)
	{
		GSPKG_UPDATEGMLEVEL_NTF	kmsg_cscratch29 = (GSPKG_UPDATEGMLEVEL_NTF)msg;
		if (poNetData.Add(kmsg_cscratch29.m_DigitID) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch29.m_GMLevel) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeGSPKG_UPDATEGMLEVEL_NTF(ref CNetData poNetData)
	{
		GSPKG_UPDATEGMLEVEL_NTF	kmsg_cscratch30 = new GSPKG_UPDATEGMLEVEL_NTF();
		if (poNetData.Del(ref kmsg_cscratch30.m_DigitID) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch30.m_GMLevel) == -1) { return null; }
		return kmsg_cscratch30;
	}

	/// <summary>
	/// m_DBID precedes m_NewRoleName. The request and notification share this two-field layout,
	/// while the acknowledgement puts m_ErrCode in front of the same two fields.
	/// </summary>
	public static int EncodeGSPKG_CHANGEROLENAME_REQ(CMessage msg, ref CNetData poNetData)
	{
		GSPKG_CHANGEROLENAME_REQ	kmsg_cscratch31 = (GSPKG_CHANGEROLENAME_REQ)msg;
		if (poNetData.Add(kmsg_cscratch31.m_DBID) == -1) { return -1; }
		if (poNetData.AddString(kmsg_cscratch31.m_NewRoleName) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeGSPKG_CHANGEROLENAME_REQ(ref CNetData poNetData)
	{
		GSPKG_CHANGEROLENAME_REQ	kmsg_cscratch32 = new GSPKG_CHANGEROLENAME_REQ();
		if (poNetData.Del(ref kmsg_cscratch32.m_DBID) == -1) { return null; }
		if (poNetData.DelString(ref kmsg_cscratch32.m_NewRoleName) == -1) { return null; }
		return kmsg_cscratch32;
	}

	public static int EncodeGSPKG_CHANGEROLENAME_ACK(CMessage msg, ref CNetData poNetData)
	{
		GSPKG_CHANGEROLENAME_ACK	kmsg_cscratch33 = (GSPKG_CHANGEROLENAME_ACK)msg;
		if (poNetData.Add(kmsg_cscratch33.m_ErrCode) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch33.m_DBID) == -1) { return -1; }
		if (poNetData.AddString(kmsg_cscratch33.m_NewRoleName) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeGSPKG_CHANGEROLENAME_ACK(ref CNetData poNetData)
	{
		GSPKG_CHANGEROLENAME_ACK	kmsg_cscratch34 = new GSPKG_CHANGEROLENAME_ACK();
		if (poNetData.Del(ref kmsg_cscratch34.m_ErrCode) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch34.m_DBID) == -1) { return null; }
		if (poNetData.DelString(ref kmsg_cscratch34.m_NewRoleName) == -1) { return null; }
		return kmsg_cscratch34;
	}

	public static int EncodeGSPKG_CHANGEROLENAME_NTF(CMessage msg, ref CNetData poNetData)
	{
		GSPKG_CHANGEROLENAME_NTF	kmsg_cscratch35 = (GSPKG_CHANGEROLENAME_NTF)msg;
		if (poNetData.Add(kmsg_cscratch35.m_DBID) == -1) { return -1; }
		if (poNetData.AddString(kmsg_cscratch35.m_NewRoleName) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeGSPKG_CHANGEROLENAME_NTF(ref CNetData poNetData)
	{
		GSPKG_CHANGEROLENAME_NTF	kmsg_cscratch36 = new GSPKG_CHANGEROLENAME_NTF();
		if (poNetData.Del(ref kmsg_cscratch36.m_DBID) == -1) { return null; }
		if (poNetData.DelString(ref kmsg_cscratch36.m_NewRoleName) == -1) { return null; }
		return kmsg_cscratch36;
	}

	/// <summary>
	/// The payload is one SError, whose layout is handled by HeaderProto.EncodeSError and
	/// HeaderProto.DecodeSError.
	/// </summary>
	public static int EncodeSC_ERROR_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_ERROR_NTF	kmsg_cscratch37 = (SC_ERROR_NTF)msg;
		HeaderProto.EncodeSError(kmsg_cscratch37.m_Data, ref poNetData);
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_ERROR_NTF(ref CNetData poNetData)
	{
		SC_ERROR_NTF	kmsg_cscratch38 = new SC_ERROR_NTF();
		kmsg_cscratch38.m_Data = (HeaderProto.SError)HeaderProto.DecodeSError(ref poNetData);
		return kmsg_cscratch38;
	}

	/// <summary>
	/// Writes m_Count and then one SSyslockConfig per entry through HeaderProto, for at most 100
	/// entries. With m_Count 2, two configurations follow the count. With m_Count 101 the method
	/// returns -1 before writing any entry.
	/// </summary>
	public static int EncodeSC_SYSLOCKINFO_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_SYSLOCKINFO_NTF	kmsg_cscratch39 = (SC_SYSLOCKINFO_NTF)msg;
		if (poNetData.Add(kmsg_cscratch39.m_Count) == -1) { return -1; }
		if (((kmsg_cscratch39.m_Count > 100) || (kmsg_cscratch39.m_Count < 0))) { return -1; }
		for (int kscratch = 0; kscratch < 100; kscratch++)
		{
			if (kscratch >= (kmsg_cscratch39.m_Count))
			{
				break;
			}
			HeaderProto.EncodeSSyslockConfig(kmsg_cscratch39.m_List[kscratch], ref poNetData);
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads m_Count and rejects values outside 0 to 100 with null. It then fills m_List slots 0 to
	/// m_Count - 1 from HeaderProto.DecodeSSyslockConfig.
	/// </summary>
	public static CMessage DecodeSC_SYSLOCKINFO_NTF(ref CNetData poNetData)
	{
		SC_SYSLOCKINFO_NTF	kmsg_cscratch40 = new SC_SYSLOCKINFO_NTF();
		if (poNetData.Del(ref kmsg_cscratch40.m_Count) == -1) { return null; }
		if (((kmsg_cscratch40.m_Count > 100) || (kmsg_cscratch40.m_Count < 0))) { return null; }
		for (int kscratch = 0; kscratch < 100; kscratch++)
		{
			if (kscratch >= (kmsg_cscratch40.m_Count))
			{
				break;
			}
			kmsg_cscratch40.m_List[kscratch] = (HeaderProto.SSyslockConfig)HeaderProto.DecodeSSyslockConfig(ref poNetData);
		}
		return kmsg_cscratch40;
	}

	/// <summary>
	/// Carries only m_SysLockID, written and read with a single Add and Del.
	/// </summary>
	public static int EncodeSC_SYSLOCKERROR_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_SYSLOCKERROR_NTF	kmsg_cscratch41 = (SC_SYSLOCKERROR_NTF)msg;
		if (poNetData.Add(kmsg_cscratch41.m_SysLockID) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_SYSLOCKERROR_NTF(ref CNetData poNetData)
	{
		SC_SYSLOCKERROR_NTF	kmsg_cscratch42 = new SC_SYSLOCKERROR_NTF();
		if (poNetData.Del(ref kmsg_cscratch42.m_SysLockID) == -1) { return null; }
		return kmsg_cscratch42;
	}

	/// <summary>
	/// Writes three count-prefixed sections in fixed order: SLevelInfo entries (up to 512),
	/// SBattleInfo entries (up to 64) and m_GotBattleBox values (up to 256). For m_Count 2,
	/// m_BattleCount 0 and m_BoxCount 1, the layout is 2, two SLevelInfo, 0, 1, then one
	/// m_GotBattleBox value. An out-of-range count in any section returns -1.
	/// </summary>
	public static int EncodeSC_LEVEL_INFO(CMessage msg, ref CNetData poNetData)
	{
		SC_LEVEL_INFO	kmsg_cscratch43 = (SC_LEVEL_INFO)msg;
		if (poNetData.Add(kmsg_cscratch43.m_Count) == -1) { return -1; }
		if (((kmsg_cscratch43.m_Count > 512) || (kmsg_cscratch43.m_Count < 0))) { return -1; }
		for (int kscratch = 0; kscratch < 512; kscratch++)
		{
			if (kscratch >= kmsg_cscratch43.m_Count)
			{
				break;
			}
			HeaderProto.EncodeSLevelInfo(kmsg_cscratch43.m_Info[kscratch], ref poNetData);
		}
		// The battle section begins only after all m_Count level entries. The decoder therefore
		// finds m_BattleCount by position, with no marker between sections.
		if (poNetData.Add(kmsg_cscratch43.m_BattleCount) == -1) { return -1; }
		if (((kmsg_cscratch43.m_BattleCount > 64) || (kmsg_cscratch43.m_BattleCount < 0))) { return -1; }
		for (int kscratch = 0; kscratch < 64; kscratch++)
		{
			if (kscratch >= kmsg_cscratch43.m_BattleCount)
			{
				break;
			}
			HeaderProto.EncodeSBattleInfo(kmsg_cscratch43.m_BtInfo[kscratch], ref poNetData);
		}
		// Box entries are scalars written with Add, unlike the two structure sections above.
		if (poNetData.Add(kmsg_cscratch43.m_BoxCount) == -1) { return -1; }
		if (((kmsg_cscratch43.m_BoxCount > 256) || (kmsg_cscratch43.m_BoxCount < 0))) { return -1; }
		for (int kscratch = 0; kscratch < 256; kscratch++)
		{
			if (kscratch >= kmsg_cscratch43.m_BoxCount)
			{
				break;
			}
			if (poNetData.Add(kmsg_cscratch43.m_GotBattleBox[kscratch]) == -1) { return -1; }
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the three sections in the encoder's order. A failed read or a bad count in any section
	/// returns null, discarding the sections already read.
	/// </summary>
	public static CMessage DecodeSC_LEVEL_INFO(ref CNetData poNetData)
	{
		SC_LEVEL_INFO	kmsg_cscratch44 = new SC_LEVEL_INFO();
		if (poNetData.Del(ref kmsg_cscratch44.m_Count) == -1) { return null; }
		if (((kmsg_cscratch44.m_Count > 512) || (kmsg_cscratch44.m_Count < 0))) { return null; }
		for (int kscratch = 0; kscratch < 512; kscratch++)
		{
			if (kscratch >= kmsg_cscratch44.m_Count)
			{
				break;
			}
			kmsg_cscratch44.m_Info[kscratch] = (HeaderProto.SLevelInfo)HeaderProto.DecodeSLevelInfo(ref poNetData);
		}
		if (poNetData.Del(ref kmsg_cscratch44.m_BattleCount) == -1) { return null; }
		if (((kmsg_cscratch44.m_BattleCount > 64) || (kmsg_cscratch44.m_BattleCount < 0))) { return null; }
		for (int kscratch = 0; kscratch < 64; kscratch++)
		{
			if (kscratch >= kmsg_cscratch44.m_BattleCount)
			{
				break;
			}
			kmsg_cscratch44.m_BtInfo[kscratch] = (HeaderProto.SBattleInfo)HeaderProto.DecodeSBattleInfo(ref poNetData);
		}
		if (poNetData.Del(ref kmsg_cscratch44.m_BoxCount) == -1) { return null; }
		if (((kmsg_cscratch44.m_BoxCount > 256) || (kmsg_cscratch44.m_BoxCount < 0))) { return null; }
		for (int kscratch = 0; kscratch < 256; kscratch++)
		{
			if (kscratch >= kmsg_cscratch44.m_BoxCount)
			{
				break;
			}
			if (poNetData.Del(ref kmsg_cscratch44.m_GotBattleBox[kscratch]) == -1) { return null; }
		}
		return kmsg_cscratch44;
	}

	/// <summary>
	/// Six scalars go out in fixed order, from m_LevelBattleType to m_QuickEnd. DecodeCS_LEVEL_REQ
	/// reads them back in the same order.
	/// </summary>
	public static int EncodeCS_LEVEL_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_LEVEL_REQ	kmsg_cscratch45 = (CS_LEVEL_REQ)msg;
		if (poNetData.Add(kmsg_cscratch45.m_LevelBattleType) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch45.m_LevelID) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch45.m_BuffID) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch45.m_AbyssDBID) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch45.m_FriendPetID) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch45.m_QuickEnd) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_LEVEL_REQ(ref CNetData poNetData)
	{
		CS_LEVEL_REQ	kmsg_cscratch46 = new CS_LEVEL_REQ();
		if (poNetData.Del(ref kmsg_cscratch46.m_LevelBattleType) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch46.m_LevelID) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch46.m_BuffID) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch46.m_AbyssDBID) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch46.m_FriendPetID) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch46.m_QuickEnd) == -1) { return null; }
		return kmsg_cscratch46;
	}

	/// <summary>
	/// Only m_BattleboxID is sent. The acknowledgement returns the same ID followed by m_Result.
	/// </summary>
	public static int EncodeCS_GET_BATTLE_BOX_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_GET_BATTLE_BOX_REQ	kmsg_cscratch47 = (CS_GET_BATTLE_BOX_REQ)msg;
		if (poNetData.Add(kmsg_cscratch47.m_BattleboxID) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_GET_BATTLE_BOX_REQ(ref CNetData poNetData)
	{
		CS_GET_BATTLE_BOX_REQ	kmsg_cscratch48 = new CS_GET_BATTLE_BOX_REQ();
		if (poNetData.Del(ref kmsg_cscratch48.m_BattleboxID) == -1) { return null; }
		return kmsg_cscratch48;
	}

	public static int EncodeSC_GET_BATTLE_BOX_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_GET_BATTLE_BOX_ACK	kmsg_cscratch49 = (SC_GET_BATTLE_BOX_ACK)msg;
		if (poNetData.Add(kmsg_cscratch49.m_BattleboxID) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch49.m_Result) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_GET_BATTLE_BOX_ACK(ref CNetData poNetData)
	{
		SC_GET_BATTLE_BOX_ACK	kmsg_cscratch50 = new SC_GET_BATTLE_BOX_ACK();
		if (poNetData.Del(ref kmsg_cscratch50.m_BattleboxID) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch50.m_Result) == -1) { return null; }
		return kmsg_cscratch50;
	}

	/// <summary>
	/// m_BattleID precedes m_GotStar, and both are single scalar fields.
	/// </summary>
	public static int EncodeSC_BATTLE_GOT_STAR_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_BATTLE_GOT_STAR_NTF	kmsg_cscratch51 = (SC_BATTLE_GOT_STAR_NTF)msg;
		if (poNetData.Add(kmsg_cscratch51.m_BattleID) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch51.m_GotStar) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_BATTLE_GOT_STAR_NTF(ref CNetData poNetData)
	{
		SC_BATTLE_GOT_STAR_NTF	kmsg_cscratch52 = new SC_BATTLE_GOT_STAR_NTF();
		if (poNetData.Del(ref kmsg_cscratch52.m_BattleID) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch52.m_GotStar) == -1) { return null; }
		return kmsg_cscratch52;
	}

	/// <summary>
	/// SDropInfo is a nested structure coded in this class rather than in HeaderProto:
	/// m_TemplateID, then m_Count. EncodeSDropInfoList and EncodeSDropInfos call it once per
	/// element, so the length it returns there is the buffer length after that element.
	/// </summary>
	public static int EncodeSDropInfo(CMessage msg, ref CNetData poNetData)
	{
		SDropInfo	kmsg_cscratch53 = (SDropInfo)msg;
		if (poNetData.Add(kmsg_cscratch53.m_TemplateID) == -1) { return -1; }
		if (poNetData.Add(kmsg_cscratch53.m_Count) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSDropInfo(ref CNetData poNetData)
	{
		SDropInfo	kmsg_cscratch54 = new SDropInfo();
		if (poNetData.Del(ref kmsg_cscratch54.m_TemplateID) == -1) { return null; }
		if (poNetData.Del(ref kmsg_cscratch54.m_Count) == -1) { return null; }
		return kmsg_cscratch54;
	}

	/// <summary>
	/// Writes m_Count and then that many SDropInfo entries, bounded by MAX_GATHER_ITEM_COUNT. A
	/// count below zero or above MAX_GATHER_ITEM_COUNT returns -1.
	/// </summary>
	public static int EncodeSDropInfoList(CMessage msg, ref CNetData poNetData)
	{
		SDropInfoList	kmsg_cscratch55 = (SDropInfoList)msg;
		if (poNetData.Add(kmsg_cscratch55.m_Count) == -1) { return -1; }
		if (((kmsg_cscratch55.m_Count > MAX_GATHER_ITEM_COUNT) || (kmsg_cscratch55.m_Count < 0))) { return -1; }
		for (int kscratch = 0; kscratch < MAX_GATHER_ITEM_COUNT; kscratch++)
		{
			if (kscratch >= kmsg_cscratch55.m_Count)
			{
				break;
			}
			EncodeSDropInfo(kmsg_cscratch55.m_List[kscratch], ref poNetData);
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Decoded entries land in m_List slots 0 to m_Count - 1. Each one is produced by
	/// DecodeSDropInfo and cast back to SDropInfo.
	/// </summary>
	public static CMessage DecodeSDropInfoList(ref CNetData poNetData)
	{
		SDropInfoList	kmsg_cscratch56 = new SDropInfoList();
		if (poNetData.Del(ref kmsg_cscratch56.m_Count) == -1) { return null; }
		if (((kmsg_cscratch56.m_Count > MAX_GATHER_ITEM_COUNT) || (kmsg_cscratch56.m_Count < 0))) { return null; }
		for (int kscratch = 0; kscratch < MAX_GATHER_ITEM_COUNT; kscratch++)
		{
			if (kscratch >= kmsg_cscratch56.m_Count)
			{
				break;
			}
			kmsg_cscratch56.m_List[kscratch] = (SDropInfo)DecodeSDropInfo(ref poNetData);
		}
		return kmsg_cscratch56;
	}

	/// <summary>
	/// Works like SDropInfoList but is capped at 5 entries and followed by m_Money. With m_Count 2,
	/// the layout is 2, two SDropInfo pairs, then m_Money. m_Count 6 returns -1.
	/// </summary>
	public static int EncodeSDropInfos(CMessage msg, ref CNetData poNetData)
	{
		SDropInfos	kmsg_cscratch57 = (SDropInfos)msg;
		if (poNetData.Add(kmsg_cscratch57.m_Count) == -1) { return -1; }
		if (((kmsg_cscratch57.m_Count > 5) || (kmsg_cscratch57.m_Count < 0))) { return -1; }
		for (int kscratch = 0; kscratch < 5; kscratch++)
		{
			if (kscratch >= kmsg_cscratch57.m_Count)
			{
				break;
			}
			EncodeSDropInfo(kmsg_cscratch57.m_List[kscratch], ref poNetData);
		}
		// m_Money comes after the list, so the decoder can reach it only after reading exactly
		// m_Count drop entries.
		if (poNetData.Add(kmsg_cscratch57.m_Money) == -1) { return -1; }
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the count and rejects values outside 0 to 5 with null. It then reads the drop entries
	/// and finally m_Money, matching EncodeSDropInfos.
	/// </summary>
	public static CMessage DecodeSDropInfos(ref CNetData poNetData)
	{
		SDropInfos	kmsg_cscratch58 = new SDropInfos();
		if (poNetData.Del(ref kmsg_cscratch58.m_Count) == -1) { return null; }
		if (((kmsg_cscratch58.m_Count > 5) || (kmsg_cscratch58.m_Count < 0))) { return null; }
		for (int kscratch = 0; kscratch < 5; kscratch++)
		{
			if (kscratch >= kmsg_cscratch58.m_Count)
			{
				break;
			}
			kmsg_cscratch58.m_List[kscratch] = (SDropInfo)DecodeSDropInfo(ref poNetData);
		}
		if (poNetData.Del(ref kmsg_cscratch58.m_Money) == -1) { return null; }
		return kmsg_cscratch58;
	}

	/// <summary>
	/// m_Index comes first, then the whole SDropInfos block through EncodeSDropInfos, which in turn
	/// writes each SDropInfo. A reader must therefore walk three levels of structure in that order.
	/// </summary>
	public static int EncodeSMonsterInfo(CMessage msg, ref CNetData poNetData)
	{
		SMonsterInfo	kmsg_cscratch59 = (SMonsterInfo)msg;
		if (poNetData.Add(kmsg_cscratch59.m_Index) == -1) { return -1; }
		EncodeSDropInfos(kmsg_cscratch59.m_Drop, ref poNetData);
		return poNetData.GetDataLen();
	}
}
