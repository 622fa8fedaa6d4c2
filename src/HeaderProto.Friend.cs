public partial class HeaderProto
{
	public class SFriendInfo : CMessage
	{
		public ulong m_RoleDBID;
		public byte[] m_Name = new byte[ROLE_NAME_LEN];
		public byte m_Sex;
		public byte m_HairStyle;
		public byte m_SkinColor;
		public byte m_FaceType;
		public byte m_Job;
		public int m_Level;
		public int m_MilitaryLevel;
		public int m_VIPLevel;
		public uint m_Attack;
		public byte m_IsOnline;
	}

	/// <summary>
	/// Casts msg to SFriendInfo and appends its twelve fields in declaration order: id, name, the
	/// five byte appearance and job fields, the three levels, attack and the online flag. The first
	/// Add or AddString that reports -1 ends the call with -1, and fields already appended stay in
	/// the buffer. On success it returns GetDataLen(), the buffer's data length. The nested callers
	/// in this document only compare that value with -1.
	/// </summary>
	public static int EncodeSFriendInfo(CMessage msg, ref CNetData poNetData)
	{
		// A msg of another CMessage type makes this cast throw InvalidCastException. A null msg
		// passes the cast and fails on the first field access instead.
		SFriendInfo stSFriendInfo = (SFriendInfo)msg;
		if (poNetData.Add(stSFriendInfo.m_RoleDBID) == -1)
			return -1;
		// The name buffer goes through the AddString/DelString pair rather than Add/Del. Its
		// counterpart in DecodeSFriendInfo must stay at the same position, because the decoder
		// reads fields strictly by position.
		if (poNetData.AddString(stSFriendInfo.m_Name) == -1)
			return -1;
		if (poNetData.Add(stSFriendInfo.m_Sex) == -1)
			return -1;
		if (poNetData.Add(stSFriendInfo.m_HairStyle) == -1)
			return -1;
		if (poNetData.Add(stSFriendInfo.m_SkinColor) == -1)
			return -1;
		if (poNetData.Add(stSFriendInfo.m_FaceType) == -1)
			return -1;
		if (poNetData.Add(stSFriendInfo.m_Job) == -1)
			return -1;
		if (poNetData.Add(stSFriendInfo.m_Level) == -1)
			return -1;
		if (poNetData.Add(stSFriendInfo.m_MilitaryLevel) == -1)
			return -1;
		if (poNetData.Add(stSFriendInfo.m_VIPLevel) == -1)
			return -1;
		if (poNetData.Add(stSFriendInfo.m_Attack) == -1)
			return -1;
		if (poNetData.Add(stSFriendInfo.m_IsOnline) == -1)
			return -1;
		// This length counts the whole buffer, not only this record. When EncodeFRIENDS_LIST_NTF
		// calls this for each entry, the value grows with every entry and is tested only against
		// -1.
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Builds a new SFriendInfo and reads the fields back in the exact order EncodeSFriendInfo
	/// wrote them. A failed Del or DelString returns null and drops the partly filled object.
	/// Swapping two lines here without swapping them in the encoder would shift every later field.
	/// </summary>
	public static CMessage DecodeSFriendInfo(ref CNetData poNetData)
	{
		SFriendInfo stSFriendInfo = new SFriendInfo();
		if (poNetData.Del(ref stSFriendInfo.m_RoleDBID) == -1)
			return null;
		if (poNetData.DelString(ref stSFriendInfo.m_Name) == -1)
			return null;
		if (poNetData.Del(ref stSFriendInfo.m_Sex) == -1)
			return null;
		if (poNetData.Del(ref stSFriendInfo.m_HairStyle) == -1)
			return null;
		if (poNetData.Del(ref stSFriendInfo.m_SkinColor) == -1)
			return null;
		if (poNetData.Del(ref stSFriendInfo.m_FaceType) == -1)
			return null;
		if (poNetData.Del(ref stSFriendInfo.m_Job) == -1)
			return null;
		if (poNetData.Del(ref stSFriendInfo.m_Level) == -1)
			return null;
		if (poNetData.Del(ref stSFriendInfo.m_MilitaryLevel) == -1)
			return null;
		if (poNetData.Del(ref stSFriendInfo.m_VIPLevel) == -1)
			return null;
		if (poNetData.Del(ref stSFriendInfo.m_Attack) == -1)
			return null;
		if (poNetData.Del(ref stSFriendInfo.m_IsOnline) == -1)
			return null;
		return stSFriendInfo;
	}

	/// <summary>
	/// Has no fields. Its encoder appends nothing and returns the current buffer length, and its
	/// decoder consumes nothing and always returns a new instance.
	/// </summary>
	public class SFriendInviteInfo : CMessage
	{
	}

	public static int EncodeSFriendInviteInfo(CMessage msg, ref CNetData poNetData)
	{
		SFriendInviteInfo stSFriendInviteInfo = (SFriendInviteInfo)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSFriendInviteInfo(ref CNetData poNetData)
	{
		SFriendInviteInfo stSFriendInviteInfo = new SFriendInviteInfo();
		return stSFriendInviteInfo;
	}

	/// <summary>
	/// Carries the list count and an array whose capacity is fixed at MAX_FRIENDS_COUNT. Only the
	/// first m_Count slots carry entries, and the rest stay null.
	/// </summary>
	public class FRIENDS_LIST_NTF : CMessage
	{
		public short m_Count;
		/// <summary>
		/// Every slot starts null. A sender must fill indices 0 through m_Count-1 before encoding,
		/// or EncodeSFriendInfo meets a null element and throws NullReferenceException on its first
		/// field access.
		/// </summary>
		public SFriendInfo[] m_Lists = new SFriendInfo[MAX_FRIENDS_COUNT];
	}

	public static int EncodeFRIENDS_LIST_NTF(CMessage msg, ref CNetData poNetData)
	{
		FRIENDS_LIST_NTF stFRIENDS_LIST_NTF = (FRIENDS_LIST_NTF)msg;
		// The short count is appended first and only then range-checked. On any -1 the caller
		// holds a buffer with a partial message already in it.
		if (poNetData.Add(stFRIENDS_LIST_NTF.m_Count) == -1)
			return -1;
		// The accepted range is 0 to MAX_FRIENDS_COUNT inclusive. For example, m_Count = 0 writes
		// just the count and succeeds, m_Count = -1 fails, and m_Count equal to the capacity
		// encodes every slot.
		if (stFRIENDS_LIST_NTF.m_Count > MAX_FRIENDS_COUNT || stFRIENDS_LIST_NTF.m_Count < 0)
			return -1;
		for (int i = 0; i < stFRIENDS_LIST_NTF.m_Count; i++)
		{
			// Entries are written back to back after the count, with no per-entry length. The
			// decoder relies on DecodeSFriendInfo consuming exactly what this wrote.
			if (EncodeSFriendInfo(stFRIENDS_LIST_NTF.m_Lists[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeFRIENDS_LIST_NTF(ref CNetData poNetData)
	{
		FRIENDS_LIST_NTF stFRIENDS_LIST_NTF = new FRIENDS_LIST_NTF();
		if (poNetData.Del(ref stFRIENDS_LIST_NTF.m_Count) == -1)
			return null;
		// The check runs before the loop, so a corrupt count above the capacity yields null
		// instead of an IndexOutOfRangeException from writing past m_Lists.
		if (stFRIENDS_LIST_NTF.m_Count > MAX_FRIENDS_COUNT || stFRIENDS_LIST_NTF.m_Count < 0)
			return null;
		for (int i = 0; i < stFRIENDS_LIST_NTF.m_Count; i++)
		{
			// If DecodeSFriendInfo returns null, the cast of null succeeds and the next line
			// catches the failure.
			stFRIENDS_LIST_NTF.m_Lists[i] = (SFriendInfo)DecodeSFriendInfo(ref poNetData);
			if (stFRIENDS_LIST_NTF.m_Lists[i] == null)
				return null;
		}
		return stFRIENDS_LIST_NTF;
	}

	public class SAssistBattlePersonInfo : CMessage
	{
	}

	public static int EncodeSAssistBattlePersonInfo(CMessage msg, ref CNetData poNetData)
	{
		SAssistBattlePersonInfo stSAssistBattlePersonInfo = (SAssistBattlePersonInfo)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSAssistBattlePersonInfo(ref CNetData poNetData)
	{
		SAssistBattlePersonInfo stSAssistBattlePersonInfo = new SAssistBattlePersonInfo();
		return stSAssistBattlePersonInfo;
	}

	/// <summary>
	/// The encoder writes the page number first and the keyword buffer second.
	/// </summary>
	public class QUERY_ROLE_REQ : CMessage
	{
		public uint m_Page;
		public byte[] m_KeyWords = new byte[ROLE_NAME_LEN];
	}

	public static int EncodeQUERY_ROLE_REQ(CMessage msg, ref CNetData poNetData)
	{
		QUERY_ROLE_REQ stQUERY_ROLE_REQ = (QUERY_ROLE_REQ)msg;
		if (poNetData.Add(stQUERY_ROLE_REQ.m_Page) == -1)
			return -1;
		if (poNetData.AddString(stQUERY_ROLE_REQ.m_KeyWords) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// The entry array is sized by MAX_FRIENDS_COUNT_PER_PAGE, not by MAX_FRIENDS_COUNT, so one
	/// page can hold at most that many SFriendInfo entries.
	/// </summary>
	public class QUERY_ROLE_ACK : CMessage
	{
		public short m_Count;
		public uint m_Page;
		public uint m_TotalPage;
		public SFriendInfo[] m_Lists = new SFriendInfo[MAX_FRIENDS_COUNT_PER_PAGE];
	}

	public class ADD_FRIEND_REQ : CMessage
	{
		public byte m_AddType;
		public byte[] m_Name = new byte[ROLE_NAME_LEN];
		public ulong m_DBIndexID;
	}

	/// <summary>
	/// m_Friends has a single slot, so any m_Count above 1 has nowhere to hold more entries.
	/// </summary>
	public class ADD_FRIEND_ACK : CMessage
	{
		public int m_Result;
		public byte m_Count;
		public SFriendInfo[] m_Friends = new SFriendInfo[1];
	}

	public class REMOVE_FRIEND_REQ : CMessage
	{
		public ulong m_RoleDBID;
	}

	public class REMOVE_FRIEND_ACK : CMessage
	{
		public int m_Result;
		public ulong m_RoleDBID;
	}

	public class DONATE_ACTION_POINT_REQ : CMessage
	{
		public ulong m_RoleDBID;
	}

	public class DONATE_ACTION_POINT_ACK : CMessage
	{
		public ulong m_RoleDBID;
		public int m_Result;
	}

	public class DONATE_ACTION_POINT_OTHER_NTF : CMessage
	{
		public ulong m_RoleDBID;
	}

	public class RECEIVE_ACTION_POINT_REQ : CMessage
	{
		public ulong m_RoleDBID;
	}

	public class RECEIVE_ACTION_POINT_ACK : CMessage
	{
		public ulong m_RoleDBID;
		public int m_Result;
	}

	/// <summary>
	/// The embedded SFriendInviteInfo has no fields, so this message carries nothing beyond the
	/// instance created here.
	/// </summary>
	public class REQUEST_ADD_FRIEND_NTF : CMessage
	{
		public SFriendInviteInfo m_NewInfo = new SFriendInviteInfo();
	}

	public class RESPONSE_ADD_FRIEND_REQ : CMessage
	{
		public ulong m_RoleDBID;
		public byte m_Agree;
	}

	public class FRIEND_REMOVE_INVITE_NTF : CMessage
	{
		public ulong m_RoleDBID;
	}

	public class FRIEND_INFO_CHANGE_NTF : CMessage
	{
		/// <summary>
		/// Created by the initializer so the field is never null on a freshly built message.
		/// </summary>
		public SRSRoleProperty m_Info = new SRSRoleProperty();
		public ulong m_RoleDBID;
	}

	public class FRIEND_ASSIST_LIST_REQ : CMessage
	{
	}

	public class SELECT_FRIEND_ASSIST_REQ : CMessage
	{
		public ulong m_RoleDBID;
	}

	public class SELECT_FRIEND_ASSIST_ACK : CMessage
	{
		public ulong m_RoleDBID;
		public int m_Result;
	}

	/// <summary>
	/// m_Atklist is allocated with MAX_ABYSS_OPEN_COUNT entries, the same capacity the abyss list
	/// messages below use for their arrays of this type.
	/// </summary>
	public class SAbyssRsServerInfo : CMessage
	{
		public ulong m_ActDBID;
		public int m_ActTmpId;
		public long m_Blood;
		public ulong m_Roleid;
		public byte[] m_Rolename = new byte[ROLE_NAME_LEN];
		public int m_Atkcount;
		/// <summary>
		/// Fixed capacity set at construction. Nothing in this type ties m_Atkcount to the array's
		/// length.
		/// </summary>
		public ulong[] m_Atklist = new ulong[MAX_ABYSS_OPEN_COUNT];
		public int m_Status;
		public ulong m_Tritime;
		public ulong m_Opentime;
		public ulong m_Killtime;
		public ulong m_EntranceExistTime;
		public ulong m_AbyssExistTime;
		public byte m_IsRoleAtk;
	}

	public class ABYSS_TRIGGER_REQ : CMessage
	{
		public ulong m_AbyssDBID;
		public int m_AbyTemplateID;
		public byte[] m_AbyName = new byte[ROLE_NAME_LEN];
		public int m_MonsterID;
		public long m_TotalBlood;
		public ulong m_TriggerTime;
		public ulong m_EntranceExistTime;
		public ulong m_AbyssExistTime;
		public byte[] m_Rolename = new byte[ROLE_NAME_LEN];
		public byte m_Job;
	}

	public class ABYSS_TRIGGER_ACK : CMessage
	{
		public byte m_IfTrigger;
		public SAbyssRsServerInfo m_AbyssInfo = new SAbyssRsServerInfo();
	}

	public class ABYSS_OPEN_REQ : CMessage
	{
		public ulong m_AbyssDBID;
		public ulong m_OpenTime;
	}

	public class ABYSS_OPEN_ACK : CMessage
	{
		public SAbyssRsServerInfo m_AbyssInfo = new SAbyssRsServerInfo();
	}

	public class ABYSS_OPEN_NTF : CMessage
	{
		public int m_AbyssCount;
		/// <summary>
		/// The count is an int next to an array of MAX_ABYSS_OPEN_COUNT slots that start null. The
		/// trigger-list and open-list acks below use the same shape.
		/// </summary>
		public SAbyssRsServerInfo[] m_AbyssInfo = new SAbyssRsServerInfo[MAX_ABYSS_OPEN_COUNT];
	}

	public class GET_ABYSS_TRIGGER_LIST_REQ : CMessage
	{
		public ulong m_RoleDBID;
	}

	public class GET_ABYSS_TRIGGER_LIST_ACK : CMessage
	{
		public int m_AbyssCount;
		public SAbyssRsServerInfo[] m_AbyssInfo = new SAbyssRsServerInfo[MAX_ABYSS_OPEN_COUNT];
	}

	public class GET_ABYSS_OPEN_LIST_REQ : CMessage
	{
		public ulong m_RoleDBID;
	}

	public class GET_ABYSS_OPEN_LIST_ACK : CMessage
	{
		public int m_AbyssCount;
		public SAbyssRsServerInfo[] m_AbyssInfo = new SAbyssRsServerInfo[MAX_ABYSS_OPEN_COUNT];
	}

	public class ABYSS_OPEN_RECORD : CMessage
	{
		public ulong m_Abydbid;
		public ulong m_AbyTmpid;
		public ulong m_Opentime;
		public ulong m_Roleid;
		public byte[] m_Rolename = new byte[ROLE_NAME_LEN];
	}

	public class GET_ABYSS_OPEN_REC_REQ : CMessage
	{
		public ulong m_RoleDBID;
	}

	public class GET_ABYSS_OPEN_REC_ACK : CMessage
	{
	}

	/// <summary>
	/// GET_ABYSS_OPEN_REC_ACK has no fields, so encoding appends nothing and returns the current
	/// length. Decoding returns an empty instance without reading.
	/// </summary>
	public static int EncodeGET_ABYSS_OPEN_REC_ACK(CMessage msg, ref CNetData poNetData)
	{
		GET_ABYSS_OPEN_REC_ACK stGET_ABYSS_OPEN_REC_ACK = (GET_ABYSS_OPEN_REC_ACK)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeGET_ABYSS_OPEN_REC_ACK(ref CNetData poNetData)
	{
		GET_ABYSS_OPEN_REC_ACK stGET_ABYSS_OPEN_REC_ACK = new GET_ABYSS_OPEN_REC_ACK();
		return stGET_ABYSS_OPEN_REC_ACK;
	}

	/// <summary>
	/// Holds a count plus up to MAX_MAIL_COUNT ulong mail ids. Only the first m_Count entries are
	/// sent.
	/// </summary>
	public class MAIL_ID_LIST : CMessage
	{
		public int m_Count;
		public ulong[] m_MailIDs = new ulong[MAX_MAIL_COUNT];
	}

	public static int EncodeMAIL_ID_LIST(CMessage msg, ref CNetData poNetData)
	{
		MAIL_ID_LIST stMAIL_ID_LIST = (MAIL_ID_LIST)msg;
		// The || chain runs left to right. The count is appended first, and the range 0 to
		// MAX_MAIL_COUNT is tested only after that Add succeeds. Either failure gives -1.
		if (poNetData.Add(stMAIL_ID_LIST.m_Count) == -1 || stMAIL_ID_LIST.m_Count > MAX_MAIL_COUNT || stMAIL_ID_LIST.m_Count < 0)
			return -1;
		for (int i = 0; i < stMAIL_ID_LIST.m_Count; i++)
		{
			if (poNetData.Add(stMAIL_ID_LIST.m_MailIDs[i]) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeMAIL_ID_LIST(ref CNetData poNetData)
	{
		MAIL_ID_LIST stMAIL_ID_LIST = new MAIL_ID_LIST();
		// Del fills m_Count before the same condition checks its range, so a bad count stops
		// decoding before the loop can index past m_MailIDs.
		if (poNetData.Del(ref stMAIL_ID_LIST.m_Count) == -1 || stMAIL_ID_LIST.m_Count > MAX_MAIL_COUNT || stMAIL_ID_LIST.m_Count < 0)
			return null;
		for (int i = 0; i < stMAIL_ID_LIST.m_Count; i++)
		{
			// Passing the array element by ref lets Del write straight into the slot, with no
			// temporary variable.
			if (poNetData.Del(ref stMAIL_ID_LIST.m_MailIDs[i]) == -1)
				return null;
		}
		return stMAIL_ID_LIST;
	}

	/// <summary>
	/// Holds up to MAX_MAIL_COUNT SMailDetail entries. Each entry is itself variable-length because
	/// of its item list.
	/// </summary>
	public class MAIL_LIST : CMessage
	{
		public int m_Count;
		public SMailDetail[] m_Mails = new SMailDetail[MAX_MAIL_COUNT];
	}

	public static int EncodeMAIL_LIST(CMessage msg, ref CNetData poNetData)
	{
		MAIL_LIST stMAIL_LIST = (MAIL_LIST)msg;
		// Same order as EncodeMAIL_ID_LIST: the count is appended, then checked against 0 to
		// MAX_MAIL_COUNT, then each of the first m_Count mails is encoded.
		if (poNetData.Add(stMAIL_LIST.m_Count) == -1 || stMAIL_LIST.m_Count > MAX_MAIL_COUNT || stMAIL_LIST.m_Count < 0)
			return -1;
		for (int i = 0; i < stMAIL_LIST.m_Count; i++)
		{
			if (EncodeSMailDetail(stMAIL_LIST.m_Mails[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeMAIL_LIST(ref CNetData poNetData)
	{
		MAIL_LIST stMAIL_LIST = new MAIL_LIST();
		if (poNetData.Del(ref stMAIL_LIST.m_Count) == -1 || stMAIL_LIST.m_Count > MAX_MAIL_COUNT || stMAIL_LIST.m_Count < 0)
			return null;
		for (int i = 0; i < stMAIL_LIST.m_Count; i++)
		{
			// A null from DecodeSMailDetail can mean a failure anywhere inside that mail,
			// including one of its items. Any such failure ends this decode with null.
			stMAIL_LIST.m_Mails[i] = (SMailDetail)DecodeSMailDetail(ref poNetData);
			if (stMAIL_LIST.m_Mails[i] == null)
				return null;
		}
		return stMAIL_LIST;
	}

	public class SEND_MAIL : CMessage
	{
	}

	public static int EncodeSEND_MAIL(CMessage msg, ref CNetData poNetData)
	{
		SEND_MAIL stSEND_MAIL = (SEND_MAIL)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSEND_MAIL(ref CNetData poNetData)
	{
		SEND_MAIL stSEND_MAIL = new SEND_MAIL();
		return stSEND_MAIL;
	}

	/// <summary>
	/// m_Title is sized MAX_MAIL_TITLE_LEN and m_Items MAX_MAIL_ITEM_COUNT. Only the first
	/// m_ItemCount items go on the wire.
	/// </summary>
	public class SMailDetail : CMessage
	{
		public ulong m_MailID;
		public byte[] m_Title = new byte[MAX_MAIL_TITLE_LEN];
		public uint m_ReadTime;
		public int m_ItemCount;
		public SXITEM[] m_Items = new SXITEM[MAX_MAIL_ITEM_COUNT];
	}

	/// <summary>
	/// A mail: its id, its title, when it was read (0 while unread) and its attachments.
	/// </summary>
	public static int EncodeSMailDetail(CMessage msg, ref CNetData poNetData)
	{
		SMailDetail stSMailDetail = (SMailDetail)msg;
		// The four header fields are chained with ||, so the first failing append stops the rest.
		// The item count is already written when its range is tested.
		if (poNetData.Add(stSMailDetail.m_MailID) == -1 || poNetData.AddString(stSMailDetail.m_Title) == -1 || poNetData.Add(stSMailDetail.m_ReadTime) == -1 || poNetData.Add(stSMailDetail.m_ItemCount) == -1)
			return -1;
		// Valid item counts run from 0 to MAX_MAIL_ITEM_COUNT. A count of 0 produces a mail made
		// of the header fields alone.
		if (stSMailDetail.m_ItemCount > MAX_MAIL_ITEM_COUNT || stSMailDetail.m_ItemCount < 0)
			return -1;
		for (int i = 0; i < stSMailDetail.m_ItemCount; i++)
		{
			if (EncodeSXITEM(stSMailDetail.m_Items[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSMailDetail(ref CNetData poNetData)
	{
		SMailDetail stSMailDetail = new SMailDetail();
		// Reads id, title, read time and item count in the encoder's order. The first failed read
		// short-circuits the rest.
		if (poNetData.Del(ref stSMailDetail.m_MailID) == -1 || poNetData.DelString(ref stSMailDetail.m_Title) == -1 || poNetData.Del(ref stSMailDetail.m_ReadTime) == -1 || poNetData.Del(ref stSMailDetail.m_ItemCount) == -1)
			return null;
		if (stSMailDetail.m_ItemCount > MAX_MAIL_ITEM_COUNT || stSMailDetail.m_ItemCount < 0)
			return null;
		for (int i = 0; i < stSMailDetail.m_ItemCount; i++)
		{
			// Each decoded SXITEM replaces a null slot. Slots from m_ItemCount upward stay null.
			stSMailDetail.m_Items[i] = (SXITEM)DecodeSXITEM(ref poNetData);
			if (stSMailDetail.m_Items[i] == null)
				return null;
		}
		return stSMailDetail;
	}
}
