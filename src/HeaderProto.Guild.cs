public partial class HeaderProto
{
	/// <summary>
	/// A paged list request. Its only field is an unsigned page number, while SGuildListAck echoes
	/// the page as a signed int.
	/// </summary>
	public class SGuildListReq : CMessage
	{
		public uint m_Page;
	}

	/// <summary>
	/// Appends the page alone. Returns -1 if the append fails, otherwise the buffer's data length.
	/// </summary>
	public static int EncodeSGuildListReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildListReq stSGuildListReq = (SGuildListReq)msg;
		if (poNetData.Add(stSGuildListReq.m_Page) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the page back. Returns null when the buffer cannot supply it.
	/// </summary>
	public static CMessage DecodeSGuildListReq(ref CNetData poNetData)
	{
		SGuildListReq stSGuildListReq = new SGuildListReq();
		if (poNetData.Del(ref stSGuildListReq.m_Page) == -1)
			return null;
		return stSGuildListReq;
	}

	/// <summary>
	/// One row of the guild list. Its three byte buffers are sized MAX_GUILD_NAME_LEN,
	/// ROLE_NAME_LEN and MAX_GUILD_AIM_LEN.
	/// </summary>
	public class SGuildListInfo : CMessage
	{
		public ulong m_GuildDBId;
		public int m_GuildId;
		public byte m_Status;
		public byte[] m_GuildName = new byte[MAX_GUILD_NAME_LEN];
		public int m_GuildLv;
		public byte[] m_PresidentName = new byte[ROLE_NAME_LEN];
		public int m_MemberCount;
		public int m_MemberMax;
		public byte[] m_GuildAim = new byte[MAX_GUILD_AIM_LEN];
	}

	/// <summary>
	/// Writes nine fields in a fixed order: guild db id, numeric id, status byte, name, level,
	/// president name, member count, member cap, aim. The string fields sit between numeric ones,
	/// so moving any line shifts how DecodeSGuildListInfo reads everything after it.
	/// </summary>
	public static int EncodeSGuildListInfo(CMessage msg, ref CNetData poNetData)
	{
		SGuildListInfo stSGuildListInfo = (SGuildListInfo)msg;
		if (poNetData.Add(stSGuildListInfo.m_GuildDBId) == -1)
			return -1;
		if (poNetData.Add(stSGuildListInfo.m_GuildId) == -1)
			return -1;
		if (poNetData.Add(stSGuildListInfo.m_Status) == -1)
			return -1;
		if (poNetData.AddString(stSGuildListInfo.m_GuildName) == -1)
			return -1;
		if (poNetData.Add(stSGuildListInfo.m_GuildLv) == -1)
			return -1;
		if (poNetData.AddString(stSGuildListInfo.m_PresidentName) == -1)
			return -1;
		if (poNetData.Add(stSGuildListInfo.m_MemberCount) == -1)
			return -1;
		if (poNetData.Add(stSGuildListInfo.m_MemberMax) == -1)
			return -1;
		if (poNetData.AddString(stSGuildListInfo.m_GuildAim) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Mirrors EncodeSGuildListInfo field for field. Any failed read returns null so the enclosing
	/// list decoder can stop.
	/// </summary>
	public static CMessage DecodeSGuildListInfo(ref CNetData poNetData)
	{
		SGuildListInfo stSGuildListInfo = new SGuildListInfo();
		if (poNetData.Del(ref stSGuildListInfo.m_GuildDBId) == -1)
			return null;
		if (poNetData.Del(ref stSGuildListInfo.m_GuildId) == -1)
			return null;
		if (poNetData.Del(ref stSGuildListInfo.m_Status) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildListInfo.m_GuildName) == -1)
			return null;
		if (poNetData.Del(ref stSGuildListInfo.m_GuildLv) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildListInfo.m_PresidentName) == -1)
			return null;
		if (poNetData.Del(ref stSGuildListInfo.m_MemberCount) == -1)
			return null;
		if (poNetData.Del(ref stSGuildListInfo.m_MemberMax) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildListInfo.m_GuildAim) == -1)
			return null;
		return stSGuildListInfo;
	}

	/// <summary>
	/// A list page: the page number, an enter-request count sent as a plain number, the row count,
	/// then up to MAX_GUILD_LIST_PER_PAGE rows.
	/// </summary>
	public class SGuildListAck : CMessage
	{
		public int m_Page;
		public int m_EnterRequestCount;
		public int m_Count;
		public SGuildListInfo[] m_Info = new SGuildListInfo[MAX_GUILD_LIST_PER_PAGE];
	}

	/// <summary>
	/// Appends the three header ints, checks the row count, then appends each of the first m_Count
	/// rows through EncodeSGuildListInfo.
	/// </summary>
	public static int EncodeSGuildListAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildListAck stSGuildListAck = (SGuildListAck)msg;
		if (poNetData.Add(stSGuildListAck.m_Page) == -1)
			return -1;
		if (poNetData.Add(stSGuildListAck.m_EnterRequestCount) == -1)
			return -1;
		if (poNetData.Add(stSGuildListAck.m_Count) == -1)
			return -1;
		// The range is 0 to MAX_GUILD_LIST_PER_PAGE inclusive. A count equal to the capacity sends
		// every slot, one more fails after the count has already been appended.
		if (stSGuildListAck.m_Count > MAX_GUILD_LIST_PER_PAGE || stSGuildListAck.m_Count < 0)
			return -1;
		for (int i = 0; i < stSGuildListAck.m_Count; i++)
		{
			if (EncodeSGuildListInfo(stSGuildListAck.m_Info[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the header, validates the row count, then decodes each row into m_Info. Only m_Count
	/// drives the loop; m_EnterRequestCount is never used as a bound.
	/// </summary>
	public static CMessage DecodeSGuildListAck(ref CNetData poNetData)
	{
		SGuildListAck stSGuildListAck = new SGuildListAck();
		if (poNetData.Del(ref stSGuildListAck.m_Page) == -1)
			return null;
		if (poNetData.Del(ref stSGuildListAck.m_EnterRequestCount) == -1)
			return null;
		if (poNetData.Del(ref stSGuildListAck.m_Count) == -1)
			return null;
		// The check comes before the loop so an out-of-range count returns null rather than
		// writing past m_Info.
		if (stSGuildListAck.m_Count > MAX_GUILD_LIST_PER_PAGE || stSGuildListAck.m_Count < 0)
			return null;
		for (int i = 0; i < stSGuildListAck.m_Count; i++)
		{
			stSGuildListAck.m_Info[i] = (SGuildListInfo)DecodeSGuildListInfo(ref poNetData);
			if (stSGuildListAck.m_Info[i] == null)
				return null;
		}
		return stSGuildListAck;
	}

	/// <summary>
	/// A search request carrying a signed page and a name buffer of MAX_GUILD_NAME_LEN.
	/// </summary>
	public class SGuildSearchReq : CMessage
	{
		public int m_Page;
		public byte[] m_GuildName = new byte[MAX_GUILD_NAME_LEN];
	}

	/// <summary>
	/// Writes the page first and the name second. DecodeSGuildSearchReq reads them in the same
	/// order.
	/// </summary>
	public static int EncodeSGuildSearchReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildSearchReq stSGuildSearchReq = (SGuildSearchReq)msg;
		if (poNetData.Add(stSGuildSearchReq.m_Page) == -1)
			return -1;
		if (poNetData.AddString(stSGuildSearchReq.m_GuildName) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildSearchReq(ref CNetData poNetData)
	{
		SGuildSearchReq stSGuildSearchReq = new SGuildSearchReq();
		if (poNetData.Del(ref stSGuildSearchReq.m_Page) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildSearchReq.m_GuildName) == -1)
			return null;
		return stSGuildSearchReq;
	}

	/// <summary>
	/// Has no fields. Encoding appends nothing and decoding reads nothing.
	/// </summary>
	public class SGuildSearchAck : CMessage
	{
	}

	/// <summary>
	/// Returns the unchanged buffer length, since no field is written.
	/// </summary>
	public static int EncodeSGuildSearchAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildSearchAck stSGuildSearchAck = (SGuildSearchAck)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildSearchAck(ref CNetData poNetData)
	{
		SGuildSearchAck stSGuildSearchAck = new SGuildSearchAck();
		return stSGuildSearchAck;
	}

	/// <summary>
	/// Names a guild by its db id alone.
	/// </summary>
	public class SGuildEnterReq : CMessage
	{
		public ulong m_GuildDBId;
	}

	public static int EncodeSGuildEnterReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildEnterReq stSGuildEnterReq = (SGuildEnterReq)msg;
		if (poNetData.Add(stSGuildEnterReq.m_GuildDBId) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildEnterReq(ref CNetData poNetData)
	{
		SGuildEnterReq stSGuildEnterReq = new SGuildEnterReq();
		if (poNetData.Del(ref stSGuildEnterReq.m_GuildDBId) == -1)
			return null;
		return stSGuildEnterReq;
	}

	/// <summary>
	/// The result comes before the guild id on the wire.
	/// </summary>
	public class SGuildEnterAck : CMessage
	{
		public int m_Result;
		public ulong m_GuildDBId;
	}

	public static int EncodeSGuildEnterAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildEnterAck stSGuildEnterAck = (SGuildEnterAck)msg;
		if (poNetData.Add(stSGuildEnterAck.m_Result) == -1)
			return -1;
		if (poNetData.Add(stSGuildEnterAck.m_GuildDBId) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads result, then guild id. A failure on either returns null.
	/// </summary>
	public static CMessage DecodeSGuildEnterAck(ref CNetData poNetData)
	{
		SGuildEnterAck stSGuildEnterAck = new SGuildEnterAck();
		if (poNetData.Del(ref stSGuildEnterAck.m_Result) == -1)
			return null;
		if (poNetData.Del(ref stSGuildEnterAck.m_GuildDBId) == -1)
			return null;
		return stSGuildEnterAck;
	}

	/// <summary>
	/// Two string buffers, then a cost type byte.
	/// </summary>
	public class SGuildCreateReq : CMessage
	{
		public byte[] m_GuildName = new byte[MAX_GUILD_NAME_LEN];
		public byte[] m_GuildAim = new byte[MAX_GUILD_AIM_LEN];
		public byte m_CostType;
	}

	/// <summary>
	/// Order on the wire: name, aim, cost type. The decoder depends on it.
	/// </summary>
	public static int EncodeSGuildCreateReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildCreateReq stSGuildCreateReq = (SGuildCreateReq)msg;
		if (poNetData.AddString(stSGuildCreateReq.m_GuildName) == -1)
			return -1;
		if (poNetData.AddString(stSGuildCreateReq.m_GuildAim) == -1)
			return -1;
		if (poNetData.Add(stSGuildCreateReq.m_CostType) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildCreateReq(ref CNetData poNetData)
	{
		SGuildCreateReq stSGuildCreateReq = new SGuildCreateReq();
		if (poNetData.DelString(ref stSGuildCreateReq.m_GuildName) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildCreateReq.m_GuildAim) == -1)
			return null;
		if (poNetData.Del(ref stSGuildCreateReq.m_CostType) == -1)
			return null;
		return stSGuildCreateReq;
	}

	/// <summary>
	/// A result code alone.
	/// </summary>
	public class SGuildCreateAck : CMessage
	{
		public int m_Result;
	}

	public static int EncodeSGuildCreateAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildCreateAck stSGuildCreateAck = (SGuildCreateAck)msg;
		if (poNetData.Add(stSGuildCreateAck.m_Result) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildCreateAck(ref CNetData poNetData)
	{
		SGuildCreateAck stSGuildCreateAck = new SGuildCreateAck();
		if (poNetData.Del(ref stSGuildCreateAck.m_Result) == -1)
			return null;
		return stSGuildCreateAck;
	}

	/// <summary>
	/// A result code alone, laid out the same as SGuildCreateAck.
	/// </summary>
	public class SGuildLeaveAck : CMessage
	{
		public int m_Result;
	}

	public static int EncodeSGuildLeaveAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildLeaveAck stSGuildLeaveAck = (SGuildLeaveAck)msg;
		if (poNetData.Add(stSGuildLeaveAck.m_Result) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildLeaveAck(ref CNetData poNetData)
	{
		SGuildLeaveAck stSGuildLeaveAck = new SGuildLeaveAck();
		if (poNetData.Del(ref stSGuildLeaveAck.m_Result) == -1)
			return null;
		return stSGuildLeaveAck;
	}

	/// <summary>
	/// The guild's own state as seen by one member: an operation type byte, identity, three text
	/// buffers (name, aim and notice, sized by their own constants), member numbers, this member's
	/// position and contribution, daily activity and prayer counters.
	/// </summary>
	public class SGuildBaseInfo : CMessage
	{
		public byte m_OpType;
		public ulong m_GuildDBId;
		public int m_GuildId;
		public byte[] m_GuildName = new byte[MAX_GUILD_NAME_LEN];
		public byte[] m_GuildAim = new byte[MAX_GUILD_AIM_LEN];
		public byte[] m_GuildNotice = new byte[MAX_GUILD_NOTICE_LEN];
		public int m_MemberCount;
		public int m_MemberMax;
		public int m_Position;
		public int m_MyContribution;
		public int m_DayActivity;
		public int m_AvaPrayTimes;
		public int m_MaxPrayTimes;
	}

	/// <summary>
	/// Appends all thirteen fields in declaration order, starting with the m_OpType byte. Any -1
	/// aborts with fields up to that point already in the buffer.
	/// </summary>
	public static int EncodeSGuildBaseInfo(CMessage msg, ref CNetData poNetData)
	{
		SGuildBaseInfo stSGuildBaseInfo = (SGuildBaseInfo)msg;
		if (poNetData.Add(stSGuildBaseInfo.m_OpType) == -1)
			return -1;
		if (poNetData.Add(stSGuildBaseInfo.m_GuildDBId) == -1)
			return -1;
		if (poNetData.Add(stSGuildBaseInfo.m_GuildId) == -1)
			return -1;
		if (poNetData.AddString(stSGuildBaseInfo.m_GuildName) == -1)
			return -1;
		if (poNetData.AddString(stSGuildBaseInfo.m_GuildAim) == -1)
			return -1;
		if (poNetData.AddString(stSGuildBaseInfo.m_GuildNotice) == -1)
			return -1;
		if (poNetData.Add(stSGuildBaseInfo.m_MemberCount) == -1)
			return -1;
		if (poNetData.Add(stSGuildBaseInfo.m_MemberMax) == -1)
			return -1;
		if (poNetData.Add(stSGuildBaseInfo.m_Position) == -1)
			return -1;
		if (poNetData.Add(stSGuildBaseInfo.m_MyContribution) == -1)
			return -1;
		if (poNetData.Add(stSGuildBaseInfo.m_DayActivity) == -1)
			return -1;
		if (poNetData.Add(stSGuildBaseInfo.m_AvaPrayTimes) == -1)
			return -1;
		if (poNetData.Add(stSGuildBaseInfo.m_MaxPrayTimes) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the thirteen fields in the same order. Null on the first failure, so no half-read
	/// SGuildBaseInfo is ever returned.
	/// </summary>
	public static CMessage DecodeSGuildBaseInfo(ref CNetData poNetData)
	{
		SGuildBaseInfo stSGuildBaseInfo = new SGuildBaseInfo();
		if (poNetData.Del(ref stSGuildBaseInfo.m_OpType) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBaseInfo.m_GuildDBId) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBaseInfo.m_GuildId) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildBaseInfo.m_GuildName) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildBaseInfo.m_GuildAim) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildBaseInfo.m_GuildNotice) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBaseInfo.m_MemberCount) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBaseInfo.m_MemberMax) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBaseInfo.m_Position) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBaseInfo.m_MyContribution) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBaseInfo.m_DayActivity) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBaseInfo.m_AvaPrayTimes) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBaseInfo.m_MaxPrayTimes) == -1)
			return null;
		return stSGuildBaseInfo;
	}

	/// <summary>
	/// One guild log line: a type, a time, two role-name slots and two int data slots, sent in that
	/// order.
	/// </summary>
	public class SGuildLog : CMessage
	{
		public int m_Type;
		public ulong m_Time;
		public byte[] m_Name1 = new byte[ROLE_NAME_LEN];
		public byte[] m_Name2 = new byte[ROLE_NAME_LEN];
		public int m_Data1;
		public int m_Data2;
	}

	/// <summary>
	/// Writes type, time, both names, then both data ints. The names use the string helpers and the
	/// rest use Add.
	/// </summary>
	public static int EncodeSGuildLog(CMessage msg, ref CNetData poNetData)
	{
		SGuildLog stSGuildLog = (SGuildLog)msg;
		if (poNetData.Add(stSGuildLog.m_Type) == -1)
			return -1;
		if (poNetData.Add(stSGuildLog.m_Time) == -1)
			return -1;
		if (poNetData.AddString(stSGuildLog.m_Name1) == -1)
			return -1;
		if (poNetData.AddString(stSGuildLog.m_Name2) == -1)
			return -1;
		if (poNetData.Add(stSGuildLog.m_Data1) == -1)
			return -1;
		if (poNetData.Add(stSGuildLog.m_Data2) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Mirrors EncodeSGuildLog. Returns null if any field is missing from the buffer.
	/// </summary>
	public static CMessage DecodeSGuildLog(ref CNetData poNetData)
	{
		SGuildLog stSGuildLog = new SGuildLog();
		if (poNetData.Del(ref stSGuildLog.m_Type) == -1)
			return null;
		if (poNetData.Del(ref stSGuildLog.m_Time) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildLog.m_Name1) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildLog.m_Name2) == -1)
			return null;
		if (poNetData.Del(ref stSGuildLog.m_Data1) == -1)
			return null;
		if (poNetData.Del(ref stSGuildLog.m_Data2) == -1)
			return null;
		return stSGuildLog;
	}

	/// <summary>
	/// Holds up to MAX_GUILD_LOG_COUNT log lines behind an int count.
	/// </summary>
	public class SGuildLogAck : CMessage
	{
		public int m_Count;
		public SGuildLog[] m_LogInfo = new SGuildLog[MAX_GUILD_LOG_COUNT];
	}

	/// <summary>
	/// Appends the count, rejects counts outside 0 to MAX_GUILD_LOG_COUNT, then writes each line.
	/// </summary>
	public static int EncodeSGuildLogAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildLogAck stSGuildLogAck = (SGuildLogAck)msg;
		if (poNetData.Add(stSGuildLogAck.m_Count) == -1)
			return -1;
		if (stSGuildLogAck.m_Count > MAX_GUILD_LOG_COUNT || stSGuildLogAck.m_Count < 0)
			return -1;
		for (int i = 0; i < stSGuildLogAck.m_Count; i++)
		{
			if (EncodeSGuildLog(stSGuildLogAck.m_LogInfo[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Validates the count before decoding lines. A failure in any line makes the whole ack null.
	/// </summary>
	public static CMessage DecodeSGuildLogAck(ref CNetData poNetData)
	{
		SGuildLogAck stSGuildLogAck = new SGuildLogAck();
		if (poNetData.Del(ref stSGuildLogAck.m_Count) == -1)
			return null;
		if (stSGuildLogAck.m_Count > MAX_GUILD_LOG_COUNT || stSGuildLogAck.m_Count < 0)
			return null;
		for (int i = 0; i < stSGuildLogAck.m_Count; i++)
		{
			stSGuildLogAck.m_LogInfo[i] = (SGuildLog)DecodeSGuildLog(ref poNetData);
			if (stSGuildLogAck.m_LogInfo[i] == null)
				return null;
		}
		return stSGuildLogAck;
	}

	/// <summary>
	/// Carries the proposed notice in a MAX_GUILD_NOTICE_LEN buffer.
	/// </summary>
	public class SGuildChangeNoticeReq : CMessage
	{
		public byte[] m_NewNotice = new byte[MAX_GUILD_NOTICE_LEN];
	}

	public static int EncodeSGuildChangeNoticeReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildChangeNoticeReq stSGuildChangeNoticeReq = (SGuildChangeNoticeReq)msg;
		if (poNetData.AddString(stSGuildChangeNoticeReq.m_NewNotice) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildChangeNoticeReq(ref CNetData poNetData)
	{
		SGuildChangeNoticeReq stSGuildChangeNoticeReq = new SGuildChangeNoticeReq();
		if (poNetData.DelString(ref stSGuildChangeNoticeReq.m_NewNotice) == -1)
			return null;
		return stSGuildChangeNoticeReq;
	}

	/// <summary>
	/// Echoes the notice back after the result code, result first on the wire.
	/// </summary>
	public class SGuildChangeNoticeAck : CMessage
	{
		public int m_Result;
		public byte[] m_NewNotice = new byte[MAX_GUILD_NOTICE_LEN];
	}

	public static int EncodeSGuildChangeNoticeAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildChangeNoticeAck stSGuildChangeNoticeAck = (SGuildChangeNoticeAck)msg;
		if (poNetData.Add(stSGuildChangeNoticeAck.m_Result) == -1)
			return -1;
		if (poNetData.AddString(stSGuildChangeNoticeAck.m_NewNotice) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads result, then notice text. Either failure gives null.
	/// </summary>
	public static CMessage DecodeSGuildChangeNoticeAck(ref CNetData poNetData)
	{
		SGuildChangeNoticeAck stSGuildChangeNoticeAck = new SGuildChangeNoticeAck();
		if (poNetData.Del(ref stSGuildChangeNoticeAck.m_Result) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildChangeNoticeAck.m_NewNotice) == -1)
			return null;
		return stSGuildChangeNoticeAck;
	}

	/// <summary>
	/// Carries the proposed aim in a MAX_GUILD_AIM_LEN buffer.
	/// </summary>
	public class SGuildChangeAimReq : CMessage
	{
		public byte[] m_NewAim = new byte[MAX_GUILD_AIM_LEN];
	}

	public static int EncodeSGuildChangeAimReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildChangeAimReq stSGuildChangeAimReq = (SGuildChangeAimReq)msg;
		if (poNetData.AddString(stSGuildChangeAimReq.m_NewAim) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildChangeAimReq(ref CNetData poNetData)
	{
		SGuildChangeAimReq stSGuildChangeAimReq = new SGuildChangeAimReq();
		if (poNetData.DelString(ref stSGuildChangeAimReq.m_NewAim) == -1)
			return null;
		return stSGuildChangeAimReq;
	}

	/// <summary>
	/// Result first, then the echoed aim, the same layout as SGuildChangeNoticeAck but with the
	/// aim's capacity.
	/// </summary>
	public class SGuildChangeAimAck : CMessage
	{
		public int m_Result;
		public byte[] m_NewAim = new byte[MAX_GUILD_AIM_LEN];
	}

	public static int EncodeSGuildChangeAimAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildChangeAimAck stSGuildChangeAimAck = (SGuildChangeAimAck)msg;
		if (poNetData.Add(stSGuildChangeAimAck.m_Result) == -1)
			return -1;
		if (poNetData.AddString(stSGuildChangeAimAck.m_NewAim) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildChangeAimAck(ref CNetData poNetData)
	{
		SGuildChangeAimAck stSGuildChangeAimAck = new SGuildChangeAimAck();
		if (poNetData.Del(ref stSGuildChangeAimAck.m_Result) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildChangeAimAck.m_NewAim) == -1)
			return null;
		return stSGuildChangeAimAck;
	}

	/// <summary>
	/// One member row of thirteen fields. Attack is a signed int here, while SFriendInfo holds it
	/// as uint, so the two rows are not interchangeable on the wire.
	/// </summary>
	public class SGuildMemberListInfo : CMessage
	{
		public ulong m_RoleId;
		public byte[] m_Name = new byte[ROLE_NAME_LEN];
		public int m_Level;
		public byte m_Job;
		public byte m_Sex;
		public byte m_HairStyle;
		public byte m_HairColor;
		public int m_Attack;
		public int m_Position;
		public int m_Contribution;
		public int m_DayActivity;
		public byte m_IsOnline;
		public ulong m_OfflineTime;
	}

	/// <summary>
	/// Writes role id, name, level, job, sex, hair style, hair color, attack, position,
	/// contribution, daily activity, online flag and offline time, in that order.
	/// </summary>
	public static int EncodeSGuildMemberListInfo(CMessage msg, ref CNetData poNetData)
	{
		SGuildMemberListInfo stSGuildMemberListInfo = (SGuildMemberListInfo)msg;
		if (poNetData.Add(stSGuildMemberListInfo.m_RoleId) == -1)
			return -1;
		if (poNetData.AddString(stSGuildMemberListInfo.m_Name) == -1)
			return -1;
		if (poNetData.Add(stSGuildMemberListInfo.m_Level) == -1)
			return -1;
		if (poNetData.Add(stSGuildMemberListInfo.m_Job) == -1)
			return -1;
		if (poNetData.Add(stSGuildMemberListInfo.m_Sex) == -1)
			return -1;
		if (poNetData.Add(stSGuildMemberListInfo.m_HairStyle) == -1)
			return -1;
		if (poNetData.Add(stSGuildMemberListInfo.m_HairColor) == -1)
			return -1;
		if (poNetData.Add(stSGuildMemberListInfo.m_Attack) == -1)
			return -1;
		if (poNetData.Add(stSGuildMemberListInfo.m_Position) == -1)
			return -1;
		if (poNetData.Add(stSGuildMemberListInfo.m_Contribution) == -1)
			return -1;
		if (poNetData.Add(stSGuildMemberListInfo.m_DayActivity) == -1)
			return -1;
		if (poNetData.Add(stSGuildMemberListInfo.m_IsOnline) == -1)
			return -1;
		if (poNetData.Add(stSGuildMemberListInfo.m_OfflineTime) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the same thirteen fields back. Swapping the byte fields here without doing the same in
	/// the encoder would still decode, but into the wrong fields.
	/// </summary>
	public static CMessage DecodeSGuildMemberListInfo(ref CNetData poNetData)
	{
		SGuildMemberListInfo stSGuildMemberListInfo = new SGuildMemberListInfo();
		if (poNetData.Del(ref stSGuildMemberListInfo.m_RoleId) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildMemberListInfo.m_Name) == -1)
			return null;
		if (poNetData.Del(ref stSGuildMemberListInfo.m_Level) == -1)
			return null;
		if (poNetData.Del(ref stSGuildMemberListInfo.m_Job) == -1)
			return null;
		if (poNetData.Del(ref stSGuildMemberListInfo.m_Sex) == -1)
			return null;
		if (poNetData.Del(ref stSGuildMemberListInfo.m_HairStyle) == -1)
			return null;
		if (poNetData.Del(ref stSGuildMemberListInfo.m_HairColor) == -1)
			return null;
		if (poNetData.Del(ref stSGuildMemberListInfo.m_Attack) == -1)
			return null;
		if (poNetData.Del(ref stSGuildMemberListInfo.m_Position) == -1)
			return null;
		if (poNetData.Del(ref stSGuildMemberListInfo.m_Contribution) == -1)
			return null;
		if (poNetData.Del(ref stSGuildMemberListInfo.m_DayActivity) == -1)
			return null;
		if (poNetData.Del(ref stSGuildMemberListInfo.m_IsOnline) == -1)
			return null;
		if (poNetData.Del(ref stSGuildMemberListInfo.m_OfflineTime) == -1)
			return null;
		return stSGuildMemberListInfo;
	}

	/// <summary>
	/// Guild details plus a member roster. m_MemberCount and m_MemberMax travel as plain numbers.
	/// Only m_Count decides how many SGuildMemberListInfo rows follow, up to
	/// MAX_GUILD_MEMBER_COUNT.
	/// </summary>
	public class SGuildDetailAck : CMessage
	{
		public ulong m_GuildDBId;
		public int m_GuildId;
		public byte[] m_GuildName = new byte[MAX_GUILD_NAME_LEN];
		public int m_GuildLevel;
		public byte[] m_GuildAim = new byte[MAX_GUILD_AIM_LEN];
		public int m_GuildAttack;
		public int m_GuildActivity;
		public int m_MemberCount;
		public int m_MemberMax;
		public int m_Position;
		public int m_Count;
		public SGuildMemberListInfo[] m_MemberList = new SGuildMemberListInfo[MAX_GUILD_MEMBER_COUNT];
	}

	/// <summary>
	/// Appends ten header fields and the roster count, checks the count, then appends each roster
	/// row.
	/// </summary>
	public static int EncodeSGuildDetailAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildDetailAck stSGuildDetailAck = (SGuildDetailAck)msg;
		if (poNetData.Add(stSGuildDetailAck.m_GuildDBId) == -1)
			return -1;
		if (poNetData.Add(stSGuildDetailAck.m_GuildId) == -1)
			return -1;
		if (poNetData.AddString(stSGuildDetailAck.m_GuildName) == -1)
			return -1;
		if (poNetData.Add(stSGuildDetailAck.m_GuildLevel) == -1)
			return -1;
		if (poNetData.AddString(stSGuildDetailAck.m_GuildAim) == -1)
			return -1;
		if (poNetData.Add(stSGuildDetailAck.m_GuildAttack) == -1)
			return -1;
		if (poNetData.Add(stSGuildDetailAck.m_GuildActivity) == -1)
			return -1;
		if (poNetData.Add(stSGuildDetailAck.m_MemberCount) == -1)
			return -1;
		if (poNetData.Add(stSGuildDetailAck.m_MemberMax) == -1)
			return -1;
		if (poNetData.Add(stSGuildDetailAck.m_Position) == -1)
			return -1;
		if (poNetData.Add(stSGuildDetailAck.m_Count) == -1)
			return -1;
		// A roster count equal to MAX_GUILD_MEMBER_COUNT fills every slot. Negative counts are
		// refused as well.
		if (stSGuildDetailAck.m_Count > MAX_GUILD_MEMBER_COUNT || stSGuildDetailAck.m_Count < 0)
			return -1;
		for (int i = 0; i < stSGuildDetailAck.m_Count; i++)
		{
			if (EncodeSGuildMemberListInfo(stSGuildDetailAck.m_MemberList[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the header and roster count, validates the count, then decodes each row.
	/// </summary>
	public static CMessage DecodeSGuildDetailAck(ref CNetData poNetData)
	{
		SGuildDetailAck stSGuildDetailAck = new SGuildDetailAck();
		if (poNetData.Del(ref stSGuildDetailAck.m_GuildDBId) == -1)
			return null;
		if (poNetData.Del(ref stSGuildDetailAck.m_GuildId) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildDetailAck.m_GuildName) == -1)
			return null;
		if (poNetData.Del(ref stSGuildDetailAck.m_GuildLevel) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildDetailAck.m_GuildAim) == -1)
			return null;
		if (poNetData.Del(ref stSGuildDetailAck.m_GuildAttack) == -1)
			return null;
		if (poNetData.Del(ref stSGuildDetailAck.m_GuildActivity) == -1)
			return null;
		if (poNetData.Del(ref stSGuildDetailAck.m_MemberCount) == -1)
			return null;
		if (poNetData.Del(ref stSGuildDetailAck.m_MemberMax) == -1)
			return null;
		if (poNetData.Del(ref stSGuildDetailAck.m_Position) == -1)
			return null;
		if (poNetData.Del(ref stSGuildDetailAck.m_Count) == -1)
			return null;
		// Guarding here keeps a corrupt count from driving the loop past m_MemberList, which would
		// throw rather than return null.
		if (stSGuildDetailAck.m_Count > MAX_GUILD_MEMBER_COUNT || stSGuildDetailAck.m_Count < 0)
			return null;
		for (int i = 0; i < stSGuildDetailAck.m_Count; i++)
		{
			// A null from the row decoder is stored, then caught on the next line, ending the
			// whole decode.
			stSGuildDetailAck.m_MemberList[i] = (SGuildMemberListInfo)DecodeSGuildMemberListInfo(ref poNetData);
			if (stSGuildDetailAck.m_MemberList[i] == null)
				return null;
		}
		return stSGuildDetailAck;
	}

	/// <summary>
	/// An applicant row. m_BaseJob and m_Job are both ints, unlike the byte job fields of the
	/// member and friend rows.
	/// </summary>
	public class SGuildEnterInfo : CMessage
	{
		public ulong m_RoleId;
		public byte[] m_Name = new byte[ROLE_NAME_LEN];
		public int m_Level;
		public int m_BaseJob;
		public int m_Job;
		public int m_Attack;
	}

	/// <summary>
	/// Writes role id, name, level, base job, job and attack, in that order.
	/// </summary>
	public static int EncodeSGuildEnterInfo(CMessage msg, ref CNetData poNetData)
	{
		SGuildEnterInfo stSGuildEnterInfo = (SGuildEnterInfo)msg;
		if (poNetData.Add(stSGuildEnterInfo.m_RoleId) == -1)
			return -1;
		if (poNetData.AddString(stSGuildEnterInfo.m_Name) == -1)
			return -1;
		if (poNetData.Add(stSGuildEnterInfo.m_Level) == -1)
			return -1;
		if (poNetData.Add(stSGuildEnterInfo.m_BaseJob) == -1)
			return -1;
		if (poNetData.Add(stSGuildEnterInfo.m_Job) == -1)
			return -1;
		if (poNetData.Add(stSGuildEnterInfo.m_Attack) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the six fields back in the same order. Null on the first failure.
	/// </summary>
	public static CMessage DecodeSGuildEnterInfo(ref CNetData poNetData)
	{
		SGuildEnterInfo stSGuildEnterInfo = new SGuildEnterInfo();
		if (poNetData.Del(ref stSGuildEnterInfo.m_RoleId) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildEnterInfo.m_Name) == -1)
			return null;
		if (poNetData.Del(ref stSGuildEnterInfo.m_Level) == -1)
			return null;
		if (poNetData.Del(ref stSGuildEnterInfo.m_BaseJob) == -1)
			return null;
		if (poNetData.Del(ref stSGuildEnterInfo.m_Job) == -1)
			return null;
		if (poNetData.Del(ref stSGuildEnterInfo.m_Attack) == -1)
			return null;
		return stSGuildEnterInfo;
	}

	/// <summary>
	/// Holds up to MAX_GUILD_ENTER_COUNT applicant rows behind an int count.
	/// </summary>
	public class SGuildEnterListAck : CMessage
	{
		public int m_Count;
		public SGuildEnterInfo[] m_EnterList = new SGuildEnterInfo[MAX_GUILD_ENTER_COUNT];
	}

	/// <summary>
	/// Appends the count, accepts 0 to MAX_GUILD_ENTER_COUNT, then encodes each of the first
	/// m_Count rows.
	/// </summary>
	public static int EncodeSGuildEnterListAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildEnterListAck stSGuildEnterListAck = (SGuildEnterListAck)msg;
		if (poNetData.Add(stSGuildEnterListAck.m_Count) == -1)
			return -1;
		if (stSGuildEnterListAck.m_Count > MAX_GUILD_ENTER_COUNT || stSGuildEnterListAck.m_Count < 0)
			return -1;
		for (int i = 0; i < stSGuildEnterListAck.m_Count; i++)
		{
			if (EncodeSGuildEnterInfo(stSGuildEnterListAck.m_EnterList[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Validates the count before touching m_EnterList, then decodes rows until one fails or the
	/// count is reached.
	/// </summary>
	public static CMessage DecodeSGuildEnterListAck(ref CNetData poNetData)
	{
		SGuildEnterListAck stSGuildEnterListAck = new SGuildEnterListAck();
		if (poNetData.Del(ref stSGuildEnterListAck.m_Count) == -1)
			return null;
		if (stSGuildEnterListAck.m_Count > MAX_GUILD_ENTER_COUNT || stSGuildEnterListAck.m_Count < 0)
			return null;
		for (int i = 0; i < stSGuildEnterListAck.m_Count; i++)
		{
			stSGuildEnterListAck.m_EnterList[i] = (SGuildEnterInfo)DecodeSGuildEnterInfo(ref poNetData);
			if (stSGuildEnterListAck.m_EnterList[i] == null)
				return null;
		}
		return stSGuildEnterListAck;
	}

	/// <summary>
	/// Names an applicant by id and name, with m_Accept as a one-byte flag after them.
	/// </summary>
	public class SGuildEnterAcceptReq : CMessage
	{
		public ulong m_RoleId;
		public byte[] m_Name = new byte[ROLE_NAME_LEN];
		public byte m_Accept;
	}

	/// <summary>
	/// Order: role id, name, accept flag.
	/// </summary>
	public static int EncodeSGuildEnterAcceptReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildEnterAcceptReq stSGuildEnterAcceptReq = (SGuildEnterAcceptReq)msg;
		if (poNetData.Add(stSGuildEnterAcceptReq.m_RoleId) == -1)
			return -1;
		if (poNetData.AddString(stSGuildEnterAcceptReq.m_Name) == -1)
			return -1;
		if (poNetData.Add(stSGuildEnterAcceptReq.m_Accept) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildEnterAcceptReq(ref CNetData poNetData)
	{
		SGuildEnterAcceptReq stSGuildEnterAcceptReq = new SGuildEnterAcceptReq();
		if (poNetData.Del(ref stSGuildEnterAcceptReq.m_RoleId) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildEnterAcceptReq.m_Name) == -1)
			return null;
		if (poNetData.Del(ref stSGuildEnterAcceptReq.m_Accept) == -1)
			return null;
		return stSGuildEnterAcceptReq;
	}

	/// <summary>
	/// Result first, then the role id it concerns.
	/// </summary>
	public class SGuildEnterAcceptAck : CMessage
	{
		public int m_Result;
		public ulong m_RoleId;
	}

	public static int EncodeSGuildEnterAcceptAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildEnterAcceptAck stSGuildEnterAcceptAck = (SGuildEnterAcceptAck)msg;
		if (poNetData.Add(stSGuildEnterAcceptAck.m_Result) == -1)
			return -1;
		if (poNetData.Add(stSGuildEnterAcceptAck.m_RoleId) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildEnterAcceptAck(ref CNetData poNetData)
	{
		SGuildEnterAcceptAck stSGuildEnterAcceptAck = new SGuildEnterAcceptAck();
		if (poNetData.Del(ref stSGuildEnterAcceptAck.m_Result) == -1)
			return null;
		if (poNetData.Del(ref stSGuildEnterAcceptAck.m_RoleId) == -1)
			return null;
		return stSGuildEnterAcceptAck;
	}

	/// <summary>
	/// A result code alone.
	/// </summary>
	public class SGuildEnterClearAck : CMessage
	{
		public int m_Result;
	}

	public static int EncodeSGuildEnterClearAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildEnterClearAck stSGuildEnterClearAck = (SGuildEnterClearAck)msg;
		if (poNetData.Add(stSGuildEnterClearAck.m_Result) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildEnterClearAck(ref CNetData poNetData)
	{
		SGuildEnterClearAck stSGuildEnterClearAck = new SGuildEnterClearAck();
		if (poNetData.Del(ref stSGuildEnterClearAck.m_Result) == -1)
			return null;
		return stSGuildEnterClearAck;
	}

	/// <summary>
	/// Targets a role id and gives it a new position value, in that order on the wire.
	/// </summary>
	public class SGuildSetPositionReq : CMessage
	{
		public ulong m_RoleId;
		public int m_Position;
	}

	public static int EncodeSGuildSetPositionReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildSetPositionReq stSGuildSetPositionReq = (SGuildSetPositionReq)msg;
		if (poNetData.Add(stSGuildSetPositionReq.m_RoleId) == -1)
			return -1;
		if (poNetData.Add(stSGuildSetPositionReq.m_Position) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildSetPositionReq(ref CNetData poNetData)
	{
		SGuildSetPositionReq stSGuildSetPositionReq = new SGuildSetPositionReq();
		if (poNetData.Del(ref stSGuildSetPositionReq.m_RoleId) == -1)
			return null;
		if (poNetData.Del(ref stSGuildSetPositionReq.m_Position) == -1)
			return null;
		return stSGuildSetPositionReq;
	}

	/// <summary>
	/// Echoes the role id and position after the result, so a receiver can match the ack to its
	/// request.
	/// </summary>
	public class SGuildSetPositionAck : CMessage
	{
		public int m_Result;
		public ulong m_RoleId;
		public int m_Position;
	}

	public static int EncodeSGuildSetPositionAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildSetPositionAck stSGuildSetPositionAck = (SGuildSetPositionAck)msg;
		if (poNetData.Add(stSGuildSetPositionAck.m_Result) == -1)
			return -1;
		if (poNetData.Add(stSGuildSetPositionAck.m_RoleId) == -1)
			return -1;
		if (poNetData.Add(stSGuildSetPositionAck.m_Position) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildSetPositionAck(ref CNetData poNetData)
	{
		SGuildSetPositionAck stSGuildSetPositionAck = new SGuildSetPositionAck();
		if (poNetData.Del(ref stSGuildSetPositionAck.m_Result) == -1)
			return null;
		if (poNetData.Del(ref stSGuildSetPositionAck.m_RoleId) == -1)
			return null;
		if (poNetData.Del(ref stSGuildSetPositionAck.m_Position) == -1)
			return null;
		return stSGuildSetPositionAck;
	}

	/// <summary>
	/// Identifies the member to remove by role id alone.
	/// </summary>
	public class SGuildKickoutReq : CMessage
	{
		public ulong m_RoleId;
	}

	public static int EncodeSGuildKickoutReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildKickoutReq stSGuildKickoutReq = (SGuildKickoutReq)msg;
		if (poNetData.Add(stSGuildKickoutReq.m_RoleId) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildKickoutReq(ref CNetData poNetData)
	{
		SGuildKickoutReq stSGuildKickoutReq = new SGuildKickoutReq();
		if (poNetData.Del(ref stSGuildKickoutReq.m_RoleId) == -1)
			return null;
		return stSGuildKickoutReq;
	}

	/// <summary>
	/// Result first, then the removed role's id.
	/// </summary>
	public class SGuildKickoutAck : CMessage
	{
		public int m_Result;
		public ulong m_RoleId;
	}

	public static int EncodeSGuildKickoutAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildKickoutAck stSGuildKickoutAck = (SGuildKickoutAck)msg;
		if (poNetData.Add(stSGuildKickoutAck.m_Result) == -1)
			return -1;
		if (poNetData.Add(stSGuildKickoutAck.m_RoleId) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildKickoutAck(ref CNetData poNetData)
	{
		SGuildKickoutAck stSGuildKickoutAck = new SGuildKickoutAck();
		if (poNetData.Del(ref stSGuildKickoutAck.m_Result) == -1)
			return null;
		if (poNetData.Del(ref stSGuildKickoutAck.m_RoleId) == -1)
			return null;
		return stSGuildKickoutAck;
	}

	/// <summary>
	/// Has no fields. Encoding appends nothing and decoding consumes nothing.
	/// </summary>
	public class SGuildPresidentImpeachReq : CMessage
	{
	}

	public static int EncodeSGuildPresidentImpeachReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildPresidentImpeachReq stSGuildPresidentImpeachReq = (SGuildPresidentImpeachReq)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildPresidentImpeachReq(ref CNetData poNetData)
	{
		SGuildPresidentImpeachReq stSGuildPresidentImpeachReq = new SGuildPresidentImpeachReq();
		return stSGuildPresidentImpeachReq;
	}

	/// <summary>
	/// Result followed by the former president's id.
	/// </summary>
	public class SGuildPresidentImpeachAck : CMessage
	{
		public int m_Result;
		public ulong m_FormerPresidentId;
	}

	public static int EncodeSGuildPresidentImpeachAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildPresidentImpeachAck stSGuildPresidentImpeachAck = (SGuildPresidentImpeachAck)msg;
		if (poNetData.Add(stSGuildPresidentImpeachAck.m_Result) == -1)
			return -1;
		if (poNetData.Add(stSGuildPresidentImpeachAck.m_FormerPresidentId) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildPresidentImpeachAck(ref CNetData poNetData)
	{
		SGuildPresidentImpeachAck stSGuildPresidentImpeachAck = new SGuildPresidentImpeachAck();
		if (poNetData.Del(ref stSGuildPresidentImpeachAck.m_Result) == -1)
			return null;
		if (poNetData.Del(ref stSGuildPresidentImpeachAck.m_FormerPresidentId) == -1)
			return null;
		return stSGuildPresidentImpeachAck;
	}

	/// <summary>
	/// A type byte, then a role identity (id and name) and a guild identity (db id and name).
	/// </summary>
	public class SGuildQuickAddReq : CMessage
	{
		public byte m_Type;
		public ulong m_RoleId;
		public byte[] m_Name = new byte[ROLE_NAME_LEN];
		public ulong m_GuildDBId;
		public byte[] m_GuildName = new byte[MAX_GUILD_NAME_LEN];
	}

	/// <summary>
	/// Writes type, role id, role name, guild db id and guild name. The two strings sit at fixed
	/// positions in between.
	/// </summary>
	public static int EncodeSGuildQuickAddReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildQuickAddReq stSGuildQuickAddReq = (SGuildQuickAddReq)msg;
		if (poNetData.Add(stSGuildQuickAddReq.m_Type) == -1)
			return -1;
		if (poNetData.Add(stSGuildQuickAddReq.m_RoleId) == -1)
			return -1;
		if (poNetData.AddString(stSGuildQuickAddReq.m_Name) == -1)
			return -1;
		if (poNetData.Add(stSGuildQuickAddReq.m_GuildDBId) == -1)
			return -1;
		if (poNetData.AddString(stSGuildQuickAddReq.m_GuildName) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the five fields in encoder order. Null if any is missing.
	/// </summary>
	public static CMessage DecodeSGuildQuickAddReq(ref CNetData poNetData)
	{
		SGuildQuickAddReq stSGuildQuickAddReq = new SGuildQuickAddReq();
		if (poNetData.Del(ref stSGuildQuickAddReq.m_Type) == -1)
			return null;
		if (poNetData.Del(ref stSGuildQuickAddReq.m_RoleId) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildQuickAddReq.m_Name) == -1)
			return null;
		if (poNetData.Del(ref stSGuildQuickAddReq.m_GuildDBId) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildQuickAddReq.m_GuildName) == -1)
			return null;
		return stSGuildQuickAddReq;
	}

	/// <summary>
	/// The same five fields as SGuildQuickAddReq, with m_Result placed before them on the wire.
	/// </summary>
	public class SGuildQuickAddAck : CMessage
	{
		public int m_Result;
		public byte m_Type;
		public ulong m_RoleId;
		public byte[] m_Name = new byte[ROLE_NAME_LEN];
		public ulong m_GuildDBId;
		public byte[] m_GuildName = new byte[MAX_GUILD_NAME_LEN];
	}

	/// <summary>
	/// Result first, then the request's layout field by field.
	/// </summary>
	public static int EncodeSGuildQuickAddAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildQuickAddAck stSGuildQuickAddAck = (SGuildQuickAddAck)msg;
		if (poNetData.Add(stSGuildQuickAddAck.m_Result) == -1)
			return -1;
		if (poNetData.Add(stSGuildQuickAddAck.m_Type) == -1)
			return -1;
		if (poNetData.Add(stSGuildQuickAddAck.m_RoleId) == -1)
			return -1;
		if (poNetData.AddString(stSGuildQuickAddAck.m_Name) == -1)
			return -1;
		if (poNetData.Add(stSGuildQuickAddAck.m_GuildDBId) == -1)
			return -1;
		if (poNetData.AddString(stSGuildQuickAddAck.m_GuildName) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads result, then the five echoed fields. The first failure returns null.
	/// </summary>
	public static CMessage DecodeSGuildQuickAddAck(ref CNetData poNetData)
	{
		SGuildQuickAddAck stSGuildQuickAddAck = new SGuildQuickAddAck();
		if (poNetData.Del(ref stSGuildQuickAddAck.m_Result) == -1)
			return null;
		if (poNetData.Del(ref stSGuildQuickAddAck.m_Type) == -1)
			return null;
		if (poNetData.Del(ref stSGuildQuickAddAck.m_RoleId) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildQuickAddAck.m_Name) == -1)
			return null;
		if (poNetData.Del(ref stSGuildQuickAddAck.m_GuildDBId) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildQuickAddAck.m_GuildName) == -1)
			return null;
		return stSGuildQuickAddAck;
	}

	/// <summary>
	/// Four ints: own contribution, guild activity, available prayer count and maximum prayer
	/// count.
	/// </summary>
	public class SGuildPrayInfo : CMessage
	{
		public int m_MyContri;
		public int m_GuildActivity;
		public int m_AvaPrayTimes;
		public int m_MaxPrayTimes;
	}

	/// <summary>
	/// Writes the four ints in declaration order.
	/// </summary>
	public static int EncodeSGuildPrayInfo(CMessage msg, ref CNetData poNetData)
	{
		SGuildPrayInfo stSGuildPrayInfo = (SGuildPrayInfo)msg;
		if (poNetData.Add(stSGuildPrayInfo.m_MyContri) == -1)
			return -1;
		if (poNetData.Add(stSGuildPrayInfo.m_GuildActivity) == -1)
			return -1;
		if (poNetData.Add(stSGuildPrayInfo.m_AvaPrayTimes) == -1)
			return -1;
		if (poNetData.Add(stSGuildPrayInfo.m_MaxPrayTimes) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Mirrors EncodeSGuildPrayInfo. Also used as a nested decoder by DecodeSGuildPrayAck.
	/// </summary>
	public static CMessage DecodeSGuildPrayInfo(ref CNetData poNetData)
	{
		SGuildPrayInfo stSGuildPrayInfo = new SGuildPrayInfo();
		if (poNetData.Del(ref stSGuildPrayInfo.m_MyContri) == -1)
			return null;
		if (poNetData.Del(ref stSGuildPrayInfo.m_GuildActivity) == -1)
			return null;
		if (poNetData.Del(ref stSGuildPrayInfo.m_AvaPrayTimes) == -1)
			return null;
		if (poNetData.Del(ref stSGuildPrayInfo.m_MaxPrayTimes) == -1)
			return null;
		return stSGuildPrayInfo;
	}

	/// <summary>
	/// A prayer type as a single int.
	/// </summary>
	public class SGuildPrayReq : CMessage
	{
		public int m_Type;
	}

	public static int EncodeSGuildPrayReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildPrayReq stSGuildPrayReq = (SGuildPrayReq)msg;
		if (poNetData.Add(stSGuildPrayReq.m_Type) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildPrayReq(ref CNetData poNetData)
	{
		SGuildPrayReq stSGuildPrayReq = new SGuildPrayReq();
		if (poNetData.Del(ref stSGuildPrayReq.m_Type) == -1)
			return null;
		return stSGuildPrayReq;
	}

	/// <summary>
	/// A result followed by an embedded SGuildPrayInfo. The initializer keeps m_Info non-null, so a
	/// new ack can be encoded without setting it.
	/// </summary>
	public class SGuildPrayAck : CMessage
	{
		public int m_Result;
		public SGuildPrayInfo m_Info = new SGuildPrayInfo();
	}

	public static int EncodeSGuildPrayAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildPrayAck stSGuildPrayAck = (SGuildPrayAck)msg;
		if (poNetData.Add(stSGuildPrayAck.m_Result) == -1)
			return -1;
		// The nested record is appended inline after the result. It has no count or length prefix
		// of its own.
		if (EncodeSGuildPrayInfo(stSGuildPrayAck.m_Info, ref poNetData) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildPrayAck(ref CNetData poNetData)
	{
		SGuildPrayAck stSGuildPrayAck = new SGuildPrayAck();
		if (poNetData.Del(ref stSGuildPrayAck.m_Result) == -1)
			return null;
		// Replaces the initializer's instance with the decoded one. A null here means the nested
		// read failed and makes the whole ack null.
		stSGuildPrayAck.m_Info = (SGuildPrayInfo)DecodeSGuildPrayInfo(ref poNetData);
		if (stSGuildPrayAck.m_Info == null)
			return null;
		return stSGuildPrayAck;
	}

	/// <summary>
	/// Position, contribution and the two prayer counters, as four ints.
	/// </summary>
	public class SGuildSelfInfo : CMessage
	{
		public int m_Position;
		public int m_Contribution;
		public int m_AvaPrayTimes;
		public int m_MaxPrayTimes;
	}

	/// <summary>
	/// Writes the four ints in declaration order.
	/// </summary>
	public static int EncodeSGuildSelfInfo(CMessage msg, ref CNetData poNetData)
	{
		SGuildSelfInfo stSGuildSelfInfo = (SGuildSelfInfo)msg;
		if (poNetData.Add(stSGuildSelfInfo.m_Position) == -1)
			return -1;
		if (poNetData.Add(stSGuildSelfInfo.m_Contribution) == -1)
			return -1;
		if (poNetData.Add(stSGuildSelfInfo.m_AvaPrayTimes) == -1)
			return -1;
		if (poNetData.Add(stSGuildSelfInfo.m_MaxPrayTimes) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the four ints back. Null if any is missing.
	/// </summary>
	public static CMessage DecodeSGuildSelfInfo(ref CNetData poNetData)
	{
		SGuildSelfInfo stSGuildSelfInfo = new SGuildSelfInfo();
		if (poNetData.Del(ref stSGuildSelfInfo.m_Position) == -1)
			return null;
		if (poNetData.Del(ref stSGuildSelfInfo.m_Contribution) == -1)
			return null;
		if (poNetData.Del(ref stSGuildSelfInfo.m_AvaPrayTimes) == -1)
			return null;
		if (poNetData.Del(ref stSGuildSelfInfo.m_MaxPrayTimes) == -1)
			return null;
		return stSGuildSelfInfo;
	}

	/// <summary>
	/// Has no fields. Encoding appends nothing and decoding reads nothing.
	/// </summary>
	public class SGuildDayActivityReq : CMessage
	{
	}

	public static int EncodeSGuildDayActivityReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildDayActivityReq stSGuildDayActivityReq = (SGuildDayActivityReq)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildDayActivityReq(ref CNetData poNetData)
	{
		SGuildDayActivityReq stSGuildDayActivityReq = new SGuildDayActivityReq();
		return stSGuildDayActivityReq;
	}

	/// <summary>
	/// One activity gift: an id, the activity it needs, a received flag byte, and up to
	/// MAX_GUILD_DAYACTIVITY_GIFTITEM_COUNT SBaseItemInfo items behind an int count.
	/// </summary>
	public class SGuildDayActivityGift : CMessage
	{
		public int m_UID;
		public int m_NeedActivity;
		public byte m_GiftReceived;
		public int m_Count;
		public SBaseItemInfo[] m_GiftItems = new SBaseItemInfo[MAX_GUILD_DAYACTIVITY_GIFTITEM_COUNT];
	}

	/// <summary>
	/// Appends the four scalars, checks the item count, then appends each item through
	/// EncodeSBaseItemInfo.
	/// </summary>
	public static int EncodeSGuildDayActivityGift(CMessage msg, ref CNetData poNetData)
	{
		SGuildDayActivityGift stSGuildDayActivityGift = (SGuildDayActivityGift)msg;
		if (poNetData.Add(stSGuildDayActivityGift.m_UID) == -1)
			return -1;
		if (poNetData.Add(stSGuildDayActivityGift.m_NeedActivity) == -1)
			return -1;
		if (poNetData.Add(stSGuildDayActivityGift.m_GiftReceived) == -1)
			return -1;
		if (poNetData.Add(stSGuildDayActivityGift.m_Count) == -1)
			return -1;
		// Items range from 0 to MAX_GUILD_DAYACTIVITY_GIFTITEM_COUNT. With 0 items the gift is
		// just the four scalars.
		if (stSGuildDayActivityGift.m_Count > MAX_GUILD_DAYACTIVITY_GIFTITEM_COUNT || stSGuildDayActivityGift.m_Count < 0)
			return -1;
		for (int i = 0; i < stSGuildDayActivityGift.m_Count; i++)
		{
			if (EncodeSBaseItemInfo(stSGuildDayActivityGift.m_GiftItems[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the scalars, validates the item count, then decodes the items into m_GiftItems. Slots
	/// past the count stay null.
	/// </summary>
	public static CMessage DecodeSGuildDayActivityGift(ref CNetData poNetData)
	{
		SGuildDayActivityGift stSGuildDayActivityGift = new SGuildDayActivityGift();
		if (poNetData.Del(ref stSGuildDayActivityGift.m_UID) == -1)
			return null;
		if (poNetData.Del(ref stSGuildDayActivityGift.m_NeedActivity) == -1)
			return null;
		if (poNetData.Del(ref stSGuildDayActivityGift.m_GiftReceived) == -1)
			return null;
		if (poNetData.Del(ref stSGuildDayActivityGift.m_Count) == -1)
			return null;
		if (stSGuildDayActivityGift.m_Count > MAX_GUILD_DAYACTIVITY_GIFTITEM_COUNT || stSGuildDayActivityGift.m_Count < 0)
			return null;
		for (int i = 0; i < stSGuildDayActivityGift.m_Count; i++)
		{
			stSGuildDayActivityGift.m_GiftItems[i] = (SBaseItemInfo)DecodeSBaseItemInfo(ref poNetData);
			if (stSGuildDayActivityGift.m_GiftItems[i] == null)
				return null;
		}
		return stSGuildDayActivityGift;
	}

	/// <summary>
	/// A two-level list: up to MAX_GUILD_DAY_ACTIVITY_GIFT_COUNT gifts, each with its own item
	/// list. The encoded size therefore depends on every gift's item count.
	/// </summary>
	public class SGuildDayActivityAck : CMessage
	{
		public int m_Count;
		public SGuildDayActivityGift[] m_GiftList = new SGuildDayActivityGift[MAX_GUILD_DAY_ACTIVITY_GIFT_COUNT];
	}

	/// <summary>
	/// Appends the gift count, checks it against 0 to MAX_GUILD_DAY_ACTIVITY_GIFT_COUNT, then
	/// encodes each gift with its items inline.
	/// </summary>
	public static int EncodeSGuildDayActivityAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildDayActivityAck stSGuildDayActivityAck = (SGuildDayActivityAck)msg;
		if (poNetData.Add(stSGuildDayActivityAck.m_Count) == -1)
			return -1;
		if (stSGuildDayActivityAck.m_Count > MAX_GUILD_DAY_ACTIVITY_GIFT_COUNT || stSGuildDayActivityAck.m_Count < 0)
			return -1;
		for (int i = 0; i < stSGuildDayActivityAck.m_Count; i++)
		{
			if (EncodeSGuildDayActivityGift(stSGuildDayActivityAck.m_GiftList[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// A failure in any item of any gift passes up as null through DecodeSGuildDayActivityGift and
	/// stops this loop at once.
	/// </summary>
	public static CMessage DecodeSGuildDayActivityAck(ref CNetData poNetData)
	{
		SGuildDayActivityAck stSGuildDayActivityAck = new SGuildDayActivityAck();
		if (poNetData.Del(ref stSGuildDayActivityAck.m_Count) == -1)
			return null;
		if (stSGuildDayActivityAck.m_Count > MAX_GUILD_DAY_ACTIVITY_GIFT_COUNT || stSGuildDayActivityAck.m_Count < 0)
			return null;
		for (int i = 0; i < stSGuildDayActivityAck.m_Count; i++)
		{
			stSGuildDayActivityAck.m_GiftList[i] = (SGuildDayActivityGift)DecodeSGuildDayActivityGift(ref poNetData);
			if (stSGuildDayActivityAck.m_GiftList[i] == null)
				return null;
		}
		return stSGuildDayActivityAck;
	}

	/// <summary>
	/// Names one gift by its id.
	/// </summary>
	public class SGuildDayActivityGiftReq : CMessage
	{
		public int m_UID;
	}

	public static int EncodeSGuildDayActivityGiftReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildDayActivityGiftReq stSGuildDayActivityGiftReq = (SGuildDayActivityGiftReq)msg;
		if (poNetData.Add(stSGuildDayActivityGiftReq.m_UID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildDayActivityGiftReq(ref CNetData poNetData)
	{
		SGuildDayActivityGiftReq stSGuildDayActivityGiftReq = new SGuildDayActivityGiftReq();
		if (poNetData.Del(ref stSGuildDayActivityGiftReq.m_UID) == -1)
			return null;
		return stSGuildDayActivityGiftReq;
	}

	/// <summary>
	/// Result followed by the refreshed gift. The initializer keeps m_NewGiftInfo non-null for
	/// encoding.
	/// </summary>
	public class SGuildDayActivityGiftAck : CMessage
	{
		public int m_Result;
		public SGuildDayActivityGift m_NewGiftInfo = new SGuildDayActivityGift();
	}

	public static int EncodeSGuildDayActivityGiftAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildDayActivityGiftAck stSGuildDayActivityGiftAck = (SGuildDayActivityGiftAck)msg;
		if (poNetData.Add(stSGuildDayActivityGiftAck.m_Result) == -1)
			return -1;
		// The nested gift carries its own item count and range check. An out-of-range item count
		// there makes this call return -1 too.
		if (EncodeSGuildDayActivityGift(stSGuildDayActivityGiftAck.m_NewGiftInfo, ref poNetData) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildDayActivityGiftAck(ref CNetData poNetData)
	{
		SGuildDayActivityGiftAck stSGuildDayActivityGiftAck = new SGuildDayActivityGiftAck();
		if (poNetData.Del(ref stSGuildDayActivityGiftAck.m_Result) == -1)
			return null;
		// The decoded gift replaces the placeholder from the initializer. Null from the nested
		// decode ends with null.
		stSGuildDayActivityGiftAck.m_NewGiftInfo = (SGuildDayActivityGift)DecodeSGuildDayActivityGift(ref poNetData);
		if (stSGuildDayActivityGiftAck.m_NewGiftInfo == null)
			return null;
		return stSGuildDayActivityGiftAck;
	}

	/// <summary>
	/// One party guest: role id, name, three appearance bytes and an int for m_AddedSauce.
	/// </summary>
	public class SPartyParticipant : CMessage
	{
		public ulong m_RoleDBID;
		public byte[] m_Name = new byte[ROLE_NAME_LEN];
		public byte m_Sex;
		public byte m_HairStyle;
		public byte m_HairColor;
		public int m_AddedSauce;
	}

	/// <summary>
	/// Writes role id, name, sex, hair style, hair color and m_AddedSauce, in that order.
	/// </summary>
	public static int EncodeSPartyParticipant(CMessage msg, ref CNetData poNetData)
	{
		SPartyParticipant stSPartyParticipant = (SPartyParticipant)msg;
		if (poNetData.Add(stSPartyParticipant.m_RoleDBID) == -1)
			return -1;
		if (poNetData.AddString(stSPartyParticipant.m_Name) == -1)
			return -1;
		if (poNetData.Add(stSPartyParticipant.m_Sex) == -1)
			return -1;
		if (poNetData.Add(stSPartyParticipant.m_HairStyle) == -1)
			return -1;
		if (poNetData.Add(stSPartyParticipant.m_HairColor) == -1)
			return -1;
		if (poNetData.Add(stSPartyParticipant.m_AddedSauce) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the six fields in the same order. Null on the first failure.
	/// </summary>
	public static CMessage DecodeSPartyParticipant(ref CNetData poNetData)
	{
		SPartyParticipant stSPartyParticipant = new SPartyParticipant();
		if (poNetData.Del(ref stSPartyParticipant.m_RoleDBID) == -1)
			return null;
		if (poNetData.DelString(ref stSPartyParticipant.m_Name) == -1)
			return null;
		if (poNetData.Del(ref stSPartyParticipant.m_Sex) == -1)
			return null;
		if (poNetData.Del(ref stSPartyParticipant.m_HairStyle) == -1)
			return null;
		if (poNetData.Del(ref stSPartyParticipant.m_HairColor) == -1)
			return null;
		if (poNetData.Del(ref stSPartyParticipant.m_AddedSauce) == -1)
			return null;
		return stSPartyParticipant;
	}

	/// <summary>
	/// One party: identity, type, sponsor, start time, state, an enter flag, two daily remaining
	/// counters, then up to MAX_GUILD_PARTY_PARTICIPANT_COUNT guests behind an int count.
	/// </summary>
	public class SGuildParty : CMessage
	{
		public int m_UID;
		public byte m_PartyType;
		public int m_Sponsor;
		public ulong m_StartTime;
		public int m_State;
		public byte m_CanEnter;
		public int m_DayPartySponsorRemain;
		public int m_DayPartyEnterRemain;
		public int m_Count;
		public SPartyParticipant[] m_Participants = new SPartyParticipant[MAX_GUILD_PARTY_PARTICIPANT_COUNT];
	}

	/// <summary>
	/// Appends the nine scalar fields, checks the guest count, then appends each guest.
	/// </summary>
	public static int EncodeSGuildParty(CMessage msg, ref CNetData poNetData)
	{
		SGuildParty stSGuildParty = (SGuildParty)msg;
		if (poNetData.Add(stSGuildParty.m_UID) == -1)
			return -1;
		if (poNetData.Add(stSGuildParty.m_PartyType) == -1)
			return -1;
		if (poNetData.Add(stSGuildParty.m_Sponsor) == -1)
			return -1;
		if (poNetData.Add(stSGuildParty.m_StartTime) == -1)
			return -1;
		if (poNetData.Add(stSGuildParty.m_State) == -1)
			return -1;
		if (poNetData.Add(stSGuildParty.m_CanEnter) == -1)
			return -1;
		if (poNetData.Add(stSGuildParty.m_DayPartySponsorRemain) == -1)
			return -1;
		if (poNetData.Add(stSGuildParty.m_DayPartyEnterRemain) == -1)
			return -1;
		if (poNetData.Add(stSGuildParty.m_Count) == -1)
			return -1;
		// Guest counts run from 0 to MAX_GUILD_PARTY_PARTICIPANT_COUNT inclusive. Anything else
		// returns -1 after the count is already in the buffer.
		if (stSGuildParty.m_Count > MAX_GUILD_PARTY_PARTICIPANT_COUNT || stSGuildParty.m_Count < 0)
			return -1;
		for (int i = 0; i < stSGuildParty.m_Count; i++)
		{
			if (EncodeSPartyParticipant(stSGuildParty.m_Participants[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the nine scalars, validates the guest count before the loop, then decodes guests into
	/// m_Participants.
	/// </summary>
	public static CMessage DecodeSGuildParty(ref CNetData poNetData)
	{
		SGuildParty stSGuildParty = new SGuildParty();
		if (poNetData.Del(ref stSGuildParty.m_UID) == -1)
			return null;
		if (poNetData.Del(ref stSGuildParty.m_PartyType) == -1)
			return null;
		if (poNetData.Del(ref stSGuildParty.m_Sponsor) == -1)
			return null;
		if (poNetData.Del(ref stSGuildParty.m_StartTime) == -1)
			return null;
		if (poNetData.Del(ref stSGuildParty.m_State) == -1)
			return null;
		if (poNetData.Del(ref stSGuildParty.m_CanEnter) == -1)
			return null;
		if (poNetData.Del(ref stSGuildParty.m_DayPartySponsorRemain) == -1)
			return null;
		if (poNetData.Del(ref stSGuildParty.m_DayPartyEnterRemain) == -1)
			return null;
		if (poNetData.Del(ref stSGuildParty.m_Count) == -1)
			return null;
		if (stSGuildParty.m_Count > MAX_GUILD_PARTY_PARTICIPANT_COUNT || stSGuildParty.m_Count < 0)
			return null;
		for (int i = 0; i < stSGuildParty.m_Count; i++)
		{
			stSGuildParty.m_Participants[i] = (SPartyParticipant)DecodeSPartyParticipant(ref poNetData);
			if (stSGuildParty.m_Participants[i] == null)
				return null;
		}
		return stSGuildParty;
	}

	/// <summary>
	/// A set of parties. The two daily remaining counters appear once here and again inside each
	/// SGuildParty, so each entry carries its own copy.
	/// </summary>
	public class SGuildParties : CMessage
	{
		public int m_DayPartySponsorRemain;
		public int m_DayPartyEnterRemain;
		public int m_Count;
		public SGuildParty[] m_GuildParty = new SGuildParty[MAX_GUILD_PARTY_COUNT];
	}

	/// <summary>
	/// Writes the two counters and the party count, checks the count against 0 to
	/// MAX_GUILD_PARTY_COUNT, then writes each party with its guest list inline.
	/// </summary>
	public static int EncodeSGuildParties(CMessage msg, ref CNetData poNetData)
	{
		SGuildParties stSGuildParties = (SGuildParties)msg;
		if (poNetData.Add(stSGuildParties.m_DayPartySponsorRemain) == -1)
			return -1;
		if (poNetData.Add(stSGuildParties.m_DayPartyEnterRemain) == -1)
			return -1;
		if (poNetData.Add(stSGuildParties.m_Count) == -1)
			return -1;
		if (stSGuildParties.m_Count > MAX_GUILD_PARTY_COUNT || stSGuildParties.m_Count < 0)
			return -1;
		for (int i = 0; i < stSGuildParties.m_Count; i++)
		{
			if (EncodeSGuildParty(stSGuildParties.m_GuildParty[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Three levels deep: this decoder calls DecodeSGuildParty, which calls
	/// DecodeSPartyParticipant. A failure at any depth returns null all the way up.
	/// </summary>
	public static CMessage DecodeSGuildParties(ref CNetData poNetData)
	{
		SGuildParties stSGuildParties = new SGuildParties();
		if (poNetData.Del(ref stSGuildParties.m_DayPartySponsorRemain) == -1)
			return null;
		if (poNetData.Del(ref stSGuildParties.m_DayPartyEnterRemain) == -1)
			return null;
		if (poNetData.Del(ref stSGuildParties.m_Count) == -1)
			return null;
		if (stSGuildParties.m_Count > MAX_GUILD_PARTY_COUNT || stSGuildParties.m_Count < 0)
			return null;
		for (int i = 0; i < stSGuildParties.m_Count; i++)
		{
			stSGuildParties.m_GuildParty[i] = (SGuildParty)DecodeSGuildParty(ref poNetData);
			if (stSGuildParties.m_GuildParty[i] == null)
				return null;
		}
		return stSGuildParties;
	}

	/// <summary>
	/// The party type as a single byte.
	/// </summary>
	public class SGuildPartyOpenReq : CMessage
	{
		public byte m_PartyType;
	}

	public static int EncodeSGuildPartyOpenReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildPartyOpenReq stSGuildPartyOpenReq = (SGuildPartyOpenReq)msg;
		if (poNetData.Add(stSGuildPartyOpenReq.m_PartyType) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildPartyOpenReq(ref CNetData poNetData)
	{
		SGuildPartyOpenReq stSGuildPartyOpenReq = new SGuildPartyOpenReq();
		if (poNetData.Del(ref stSGuildPartyOpenReq.m_PartyType) == -1)
			return null;
		return stSGuildPartyOpenReq;
	}

	/// <summary>
	/// Result followed by the new party's id.
	/// </summary>
	public class SGuildPartyOpenAck : CMessage
	{
		public int m_Result;
		public int m_UID;
	}

	public static int EncodeSGuildPartyOpenAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildPartyOpenAck stSGuildPartyOpenAck = (SGuildPartyOpenAck)msg;
		if (poNetData.Add(stSGuildPartyOpenAck.m_Result) == -1)
			return -1;
		if (poNetData.Add(stSGuildPartyOpenAck.m_UID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads result, then id. Either failure gives null.
	/// </summary>
	public static CMessage DecodeSGuildPartyOpenAck(ref CNetData poNetData)
	{
		SGuildPartyOpenAck stSGuildPartyOpenAck = new SGuildPartyOpenAck();
		if (poNetData.Del(ref stSGuildPartyOpenAck.m_Result) == -1)
			return null;
		if (poNetData.Del(ref stSGuildPartyOpenAck.m_UID) == -1)
			return null;
		return stSGuildPartyOpenAck;
	}

	/// <summary>
	/// Names a party by its id.
	/// </summary>
	public class SGuildPartyEnterReq : CMessage
	{
		public int m_UID;
	}

	public static int EncodeSGuildPartyEnterReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildPartyEnterReq stSGuildPartyEnterReq = (SGuildPartyEnterReq)msg;
		if (poNetData.Add(stSGuildPartyEnterReq.m_UID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildPartyEnterReq(ref CNetData poNetData)
	{
		SGuildPartyEnterReq stSGuildPartyEnterReq = new SGuildPartyEnterReq();
		if (poNetData.Del(ref stSGuildPartyEnterReq.m_UID) == -1)
			return null;
		return stSGuildPartyEnterReq;
	}

	/// <summary>
	/// Result first, then the party id it concerns.
	/// </summary>
	public class SGuildPartyEnterAck : CMessage
	{
		public int m_Result;
		public int m_UID;
	}

	public static int EncodeSGuildPartyEnterAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildPartyEnterAck stSGuildPartyEnterAck = (SGuildPartyEnterAck)msg;
		if (poNetData.Add(stSGuildPartyEnterAck.m_Result) == -1)
			return -1;
		if (poNetData.Add(stSGuildPartyEnterAck.m_UID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildPartyEnterAck(ref CNetData poNetData)
	{
		SGuildPartyEnterAck stSGuildPartyEnterAck = new SGuildPartyEnterAck();
		if (poNetData.Del(ref stSGuildPartyEnterAck.m_Result) == -1)
			return null;
		if (poNetData.Del(ref stSGuildPartyEnterAck.m_UID) == -1)
			return null;
		return stSGuildPartyEnterAck;
	}

	/// <summary>
	/// Names a party by its id. The message carries nothing else.
	/// </summary>
	public class SGuildPartyAddSauceReq : CMessage
	{
		public int m_UID;
	}

	public static int EncodeSGuildPartyAddSauceReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildPartyAddSauceReq stSGuildPartyAddSauceReq = (SGuildPartyAddSauceReq)msg;
		if (poNetData.Add(stSGuildPartyAddSauceReq.m_UID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildPartyAddSauceReq(ref CNetData poNetData)
	{
		SGuildPartyAddSauceReq stSGuildPartyAddSauceReq = new SGuildPartyAddSauceReq();
		if (poNetData.Del(ref stSGuildPartyAddSauceReq.m_UID) == -1)
			return null;
		return stSGuildPartyAddSauceReq;
	}

	/// <summary>
	/// A result code alone.
	/// </summary>
	public class SGuildPartyAddSauceAck : CMessage
	{
		public int m_Result;
	}

	public static int EncodeSGuildPartyAddSauceAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildPartyAddSauceAck stSGuildPartyAddSauceAck = (SGuildPartyAddSauceAck)msg;
		if (poNetData.Add(stSGuildPartyAddSauceAck.m_Result) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildPartyAddSauceAck(ref CNetData poNetData)
	{
		SGuildPartyAddSauceAck stSGuildPartyAddSauceAck = new SGuildPartyAddSauceAck();
		if (poNetData.Del(ref stSGuildPartyAddSauceAck.m_Result) == -1)
			return null;
		return stSGuildPartyAddSauceAck;
	}

	/// <summary>
	/// One technology entry: id, current level and maximum level, as three ints.
	/// </summary>
	public class SGuildTech : CMessage
	{
		public int m_TechID;
		public int m_Level;
		public int m_LevelMax;
	}

	/// <summary>
	/// Writes id, level and max level, in that order.
	/// </summary>
	public static int EncodeSGuildTech(CMessage msg, ref CNetData poNetData)
	{
		SGuildTech stSGuildTech = (SGuildTech)msg;
		if (poNetData.Add(stSGuildTech.m_TechID) == -1)
			return -1;
		if (poNetData.Add(stSGuildTech.m_Level) == -1)
			return -1;
		if (poNetData.Add(stSGuildTech.m_LevelMax) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildTech(ref CNetData poNetData)
	{
		SGuildTech stSGuildTech = new SGuildTech();
		if (poNetData.Del(ref stSGuildTech.m_TechID) == -1)
			return null;
		if (poNetData.Del(ref stSGuildTech.m_Level) == -1)
			return null;
		if (poNetData.Del(ref stSGuildTech.m_LevelMax) == -1)
			return null;
		return stSGuildTech;
	}

	/// <summary>
	/// Guild activity first, then the count and up to MAX_GUILD_TECH_COUNT SGuildTech entries.
	/// </summary>
	public class SGuildTechAck : CMessage
	{
		public int m_GuildActivity;
		public int m_Count;
		public SGuildTech[] m_GuildTech = new SGuildTech[MAX_GUILD_TECH_COUNT];
	}

	/// <summary>
	/// Appends activity and count, checks the count against 0 to MAX_GUILD_TECH_COUNT, then appends
	/// each entry.
	/// </summary>
	public static int EncodeSGuildTechAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildTechAck stSGuildTechAck = (SGuildTechAck)msg;
		if (poNetData.Add(stSGuildTechAck.m_GuildActivity) == -1)
			return -1;
		if (poNetData.Add(stSGuildTechAck.m_Count) == -1)
			return -1;
		if (stSGuildTechAck.m_Count > MAX_GUILD_TECH_COUNT || stSGuildTechAck.m_Count < 0)
			return -1;
		for (int i = 0; i < stSGuildTechAck.m_Count; i++)
		{
			if (EncodeSGuildTech(stSGuildTechAck.m_GuildTech[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads activity and count, validates the count, then decodes entries into m_GuildTech.
	/// </summary>
	public static CMessage DecodeSGuildTechAck(ref CNetData poNetData)
	{
		SGuildTechAck stSGuildTechAck = new SGuildTechAck();
		if (poNetData.Del(ref stSGuildTechAck.m_GuildActivity) == -1)
			return null;
		if (poNetData.Del(ref stSGuildTechAck.m_Count) == -1)
			return null;
		if (stSGuildTechAck.m_Count > MAX_GUILD_TECH_COUNT || stSGuildTechAck.m_Count < 0)
			return null;
		for (int i = 0; i < stSGuildTechAck.m_Count; i++)
		{
			stSGuildTechAck.m_GuildTech[i] = (SGuildTech)DecodeSGuildTech(ref poNetData);
			if (stSGuildTechAck.m_GuildTech[i] == null)
				return null;
		}
		return stSGuildTechAck;
	}

	/// <summary>
	/// Names the technology to raise by its id.
	/// </summary>
	public class SGuildTechUpReq : CMessage
	{
		public int m_TechID;
	}

	public static int EncodeSGuildTechUpReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildTechUpReq stSGuildTechUpReq = (SGuildTechUpReq)msg;
		if (poNetData.Add(stSGuildTechUpReq.m_TechID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildTechUpReq(ref CNetData poNetData)
	{
		SGuildTechUpReq stSGuildTechUpReq = new SGuildTechUpReq();
		if (poNetData.Del(ref stSGuildTechUpReq.m_TechID) == -1)
			return null;
		return stSGuildTechUpReq;
	}

	/// <summary>
	/// Result and guild activity, then one embedded SGuildTech. The initializer keeps m_TechInfo
	/// non-null so an ack can be encoded without filling it.
	/// </summary>
	public class SGuildTechUpAck : CMessage
	{
		public int m_Result;
		public int m_GuildActivity;
		public SGuildTech m_TechInfo = new SGuildTech();
	}

	/// <summary>
	/// The nested entry goes inline after the two ints, with no count in front because exactly one
	/// entry is always present.
	/// </summary>
	public static int EncodeSGuildTechUpAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildTechUpAck stSGuildTechUpAck = (SGuildTechUpAck)msg;
		if (poNetData.Add(stSGuildTechUpAck.m_Result) == -1)
			return -1;
		if (poNetData.Add(stSGuildTechUpAck.m_GuildActivity) == -1)
			return -1;
		if (EncodeSGuildTech(stSGuildTechUpAck.m_TechInfo, ref poNetData) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildTechUpAck(ref CNetData poNetData)
	{
		SGuildTechUpAck stSGuildTechUpAck = new SGuildTechUpAck();
		if (poNetData.Del(ref stSGuildTechUpAck.m_Result) == -1)
			return null;
		if (poNetData.Del(ref stSGuildTechUpAck.m_GuildActivity) == -1)
			return null;
		// The decoded entry replaces the placeholder. Null from the nested call makes the ack
		// null.
		stSGuildTechUpAck.m_TechInfo = (SGuildTech)DecodeSGuildTech(ref poNetData);
		if (stSGuildTechUpAck.m_TechInfo == null)
			return null;
		return stSGuildTechUpAck;
	}

	/// <summary>
	/// Has no fields. The encoder writes nothing and the decoder returns a new instance at once.
	/// </summary>
	public class SGuildSkillAck : CMessage
	{
	}

	public static int EncodeSGuildSkillAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildSkillAck stSGuildSkillAck = (SGuildSkillAck)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildSkillAck(ref CNetData poNetData)
	{
		SGuildSkillAck stSGuildSkillAck = new SGuildSkillAck();
		return stSGuildSkillAck;
	}

	/// <summary>
	/// Has no fields. Encoding and decoding touch no data.
	/// </summary>
	public class SGuildSkillNotify : CMessage
	{
	}

	public static int EncodeSGuildSkillNotify(CMessage msg, ref CNetData poNetData)
	{
		SGuildSkillNotify stSGuildSkillNotify = (SGuildSkillNotify)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildSkillNotify(ref CNetData poNetData)
	{
		SGuildSkillNotify stSGuildSkillNotify = new SGuildSkillNotify();
		return stSGuildSkillNotify;
	}

	/// <summary>
	/// Has no fields. Only the message's type distinguishes it.
	/// </summary>
	public class SGuildSkillUpReq : CMessage
	{
	}

	public static int EncodeSGuildSkillUpReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildSkillUpReq stSGuildSkillUpReq = (SGuildSkillUpReq)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildSkillUpReq(ref CNetData poNetData)
	{
		SGuildSkillUpReq stSGuildSkillUpReq = new SGuildSkillUpReq();
		return stSGuildSkillUpReq;
	}

	/// <summary>
	/// Has no fields. Encoding appends nothing.
	/// </summary>
	public class SGuildSkillUpAck : CMessage
	{
	}

	public static int EncodeSGuildSkillUpAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildSkillUpAck stSGuildSkillUpAck = (SGuildSkillUpAck)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildSkillUpAck(ref CNetData poNetData)
	{
		SGuildSkillUpAck stSGuildSkillUpAck = new SGuildSkillUpAck();
		return stSGuildSkillUpAck;
	}

	/// <summary>
	/// A single type byte.
	/// </summary>
	public class SRedPointNtf : CMessage
	{
		public byte m_Type;
	}

	public static int EncodeSRedPointNtf(CMessage msg, ref CNetData poNetData)
	{
		SRedPointNtf stSRedPointNtf = (SRedPointNtf)msg;
		if (poNetData.Add(stSRedPointNtf.m_Type) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSRedPointNtf(ref CNetData poNetData)
	{
		SRedPointNtf stSRedPointNtf = new SRedPointNtf();
		if (poNetData.Del(ref stSRedPointNtf.m_Type) == -1)
			return null;
		return stSRedPointNtf;
	}

	/// <summary>
	/// A single type byte, the same layout as SRedPointNtf. Only the class tells them apart.
	/// </summary>
	public class SRedPointOpen : CMessage
	{
		public byte m_Type;
	}

	public static int EncodeSRedPointOpen(CMessage msg, ref CNetData poNetData)
	{
		SRedPointOpen stSRedPointOpen = (SRedPointOpen)msg;
		if (poNetData.Add(stSRedPointOpen.m_Type) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSRedPointOpen(ref CNetData poNetData)
	{
		SRedPointOpen stSRedPointOpen = new SRedPointOpen();
		if (poNetData.Del(ref stSRedPointOpen.m_Type) == -1)
			return null;
		return stSRedPointOpen;
	}

	/// <summary>
	/// A guild id and name plus an embedded SPosInfo. The initializer keeps m_Pos non-null.
	/// </summary>
	public class SGuildBanner : CMessage
	{
		public ulong m_GuildDBId;
		public byte[] m_GuildName = new byte[MAX_GUILD_NAME_LEN];
		public SPosInfo m_Pos = new SPosInfo();
	}

	public static int EncodeSGuildBanner(CMessage msg, ref CNetData poNetData)
	{
		SGuildBanner stSGuildBanner = (SGuildBanner)msg;
		if (poNetData.Add(stSGuildBanner.m_GuildDBId) == -1)
			return -1;
		if (poNetData.AddString(stSGuildBanner.m_GuildName) == -1)
			return -1;
		// The position is appended inline through EncodeSPosInfo. A -1 from it fails the whole
		// banner.
		if (EncodeSPosInfo(stSGuildBanner.m_Pos, ref poNetData) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildBanner(ref CNetData poNetData)
	{
		SGuildBanner stSGuildBanner = new SGuildBanner();
		if (poNetData.Del(ref stSGuildBanner.m_GuildDBId) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildBanner.m_GuildName) == -1)
			return null;
		// Replaces the initializer's SPosInfo with the decoded one. A null result ends the decode
		// with null.
		stSGuildBanner.m_Pos = (SPosInfo)DecodeSPosInfo(ref poNetData);
		if (stSGuildBanner.m_Pos == null)
			return null;
		return stSGuildBanner;
	}

	/// <summary>
	/// Role id, team id, scene id and a one-byte member count. The count is a value here, not a
	/// list bound.
	/// </summary>
	public class STeamBanner : CMessage
	{
		public ulong m_RoleId;
		public ulong m_TeamId;
		public int m_SceneId;
		public byte m_MemberCnt;
	}

	/// <summary>
	/// Writes role id, team id, scene id and member count, in that order.
	/// </summary>
	public static int EncodeSTeamBanner(CMessage msg, ref CNetData poNetData)
	{
		STeamBanner stSTeamBanner = (STeamBanner)msg;
		if (poNetData.Add(stSTeamBanner.m_RoleId) == -1)
			return -1;
		if (poNetData.Add(stSTeamBanner.m_TeamId) == -1)
			return -1;
		if (poNetData.Add(stSTeamBanner.m_SceneId) == -1)
			return -1;
		if (poNetData.Add(stSTeamBanner.m_MemberCnt) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSTeamBanner(ref CNetData poNetData)
	{
		STeamBanner stSTeamBanner = new STeamBanner();
		if (poNetData.Del(ref stSTeamBanner.m_RoleId) == -1)
			return null;
		if (poNetData.Del(ref stSTeamBanner.m_TeamId) == -1)
			return null;
		if (poNetData.Del(ref stSTeamBanner.m_SceneId) == -1)
			return null;
		if (poNetData.Del(ref stSTeamBanner.m_MemberCnt) == -1)
			return null;
		return stSTeamBanner;
	}

	/// <summary>
	/// One boss fighter: role id, attack count, accumulated damage as ulong, then the role name.
	/// The name comes last on the wire.
	/// </summary>
	public class SGuildBossParticipant : CMessage
	{
		public ulong m_RoleDBID;
		public int m_AttackCount;
		public ulong m_Damage;
		public byte[] m_RoleName = new byte[ROLE_NAME_LEN];
	}

	/// <summary>
	/// Writes role id, attack count, damage, then name.
	/// </summary>
	public static int EncodeSGuildBossParticipant(CMessage msg, ref CNetData poNetData)
	{
		SGuildBossParticipant stSGuildBossParticipant = (SGuildBossParticipant)msg;
		if (poNetData.Add(stSGuildBossParticipant.m_RoleDBID) == -1)
			return -1;
		if (poNetData.Add(stSGuildBossParticipant.m_AttackCount) == -1)
			return -1;
		if (poNetData.Add(stSGuildBossParticipant.m_Damage) == -1)
			return -1;
		if (poNetData.AddString(stSGuildBossParticipant.m_RoleName) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the same four fields in the same order. Null on the first failure.
	/// </summary>
	public static CMessage DecodeSGuildBossParticipant(ref CNetData poNetData)
	{
		SGuildBossParticipant stSGuildBossParticipant = new SGuildBossParticipant();
		if (poNetData.Del(ref stSGuildBossParticipant.m_RoleDBID) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBossParticipant.m_AttackCount) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBossParticipant.m_Damage) == -1)
			return null;
		if (poNetData.DelString(ref stSGuildBossParticipant.m_RoleName) == -1)
			return null;
		return stSGuildBossParticipant;
	}

	/// <summary>
	/// One boss instance: ids, sponsor, total damage, start time, state, an enter flag, a summon
	/// count, then up to MAX_GUILD_BOSS_PARTICIPANT_COUNT participants behind an int count.
	/// </summary>
	public class SGuildBoss : CMessage
	{
		public int m_UID;
		public int m_TID;
		public ulong m_Sponsor;
		public ulong m_Damage;
		public ulong m_StartTime;
		public int m_State;
		public byte m_CanEnter;
		public int m_SummonCount;
		public int m_Count;
		public SGuildBossParticipant[] m_Participants = new SGuildBossParticipant[MAX_GUILD_BOSS_PARTICIPANT_COUNT];
	}

	/// <summary>
	/// Appends the nine scalar fields, range-checks the participant count, then appends each
	/// participant.
	/// </summary>
	public static int EncodeSGuildBoss(CMessage msg, ref CNetData poNetData)
	{
		SGuildBoss stSGuildBoss = (SGuildBoss)msg;
		if (poNetData.Add(stSGuildBoss.m_UID) == -1)
			return -1;
		if (poNetData.Add(stSGuildBoss.m_TID) == -1)
			return -1;
		if (poNetData.Add(stSGuildBoss.m_Sponsor) == -1)
			return -1;
		if (poNetData.Add(stSGuildBoss.m_Damage) == -1)
			return -1;
		if (poNetData.Add(stSGuildBoss.m_StartTime) == -1)
			return -1;
		if (poNetData.Add(stSGuildBoss.m_State) == -1)
			return -1;
		if (poNetData.Add(stSGuildBoss.m_CanEnter) == -1)
			return -1;
		if (poNetData.Add(stSGuildBoss.m_SummonCount) == -1)
			return -1;
		if (poNetData.Add(stSGuildBoss.m_Count) == -1)
			return -1;
		// Participant counts run from 0 to MAX_GUILD_BOSS_PARTICIPANT_COUNT inclusive.
		if (stSGuildBoss.m_Count > MAX_GUILD_BOSS_PARTICIPANT_COUNT || stSGuildBoss.m_Count < 0)
			return -1;
		for (int i = 0; i < stSGuildBoss.m_Count; i++)
		{
			if (EncodeSGuildBossParticipant(stSGuildBoss.m_Participants[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the scalars, validates the participant count before the loop, then decodes each
	/// participant into m_Participants.
	/// </summary>
	public static CMessage DecodeSGuildBoss(ref CNetData poNetData)
	{
		SGuildBoss stSGuildBoss = new SGuildBoss();
		if (poNetData.Del(ref stSGuildBoss.m_UID) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBoss.m_TID) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBoss.m_Sponsor) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBoss.m_Damage) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBoss.m_StartTime) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBoss.m_State) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBoss.m_CanEnter) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBoss.m_SummonCount) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBoss.m_Count) == -1)
			return null;
		if (stSGuildBoss.m_Count > MAX_GUILD_BOSS_PARTICIPANT_COUNT || stSGuildBoss.m_Count < 0)
			return null;
		for (int i = 0; i < stSGuildBoss.m_Count; i++)
		{
			stSGuildBoss.m_Participants[i] = (SGuildBossParticipant)DecodeSGuildBossParticipant(ref poNetData);
			if (stSGuildBoss.m_Participants[i] == null)
				return null;
		}
		return stSGuildBoss;
	}

	/// <summary>
	/// The boss count is a byte, unlike the int counts elsewhere, so it can never be negative.
	/// </summary>
	public class SGuildBosses : CMessage
	{
		public byte m_Count;
		public SGuildBoss[] m_GuildBoss = new SGuildBoss[MAX_GUILD_BOSS_COUNT];
	}

	public static int EncodeSGuildBosses(CMessage msg, ref CNetData poNetData)
	{
		SGuildBosses stSGuildBosses = (SGuildBosses)msg;
		if (poNetData.Add(stSGuildBosses.m_Count) == -1)
			return -1;
		// Only the upper bound is tested because a byte cannot be below 0. Counts from 0 to
		// MAX_GUILD_BOSS_COUNT pass.
		if (stSGuildBosses.m_Count > MAX_GUILD_BOSS_COUNT)
			return -1;
		// The byte count is promoted to int for the comparison, so the loop runs exactly m_Count
		// times.
		for (int i = 0; i < stSGuildBosses.m_Count; i++)
		{
			if (EncodeSGuildBoss(stSGuildBosses.m_GuildBoss[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the byte count, checks it against MAX_GUILD_BOSS_COUNT, then decodes each boss with
	/// its participant list inline.
	/// </summary>
	public static CMessage DecodeSGuildBosses(ref CNetData poNetData)
	{
		SGuildBosses stSGuildBosses = new SGuildBosses();
		if (poNetData.Del(ref stSGuildBosses.m_Count) == -1)
			return null;
		if (stSGuildBosses.m_Count > MAX_GUILD_BOSS_COUNT)
			return null;
		for (int i = 0; i < stSGuildBosses.m_Count; i++)
		{
			stSGuildBosses.m_GuildBoss[i] = (SGuildBoss)DecodeSGuildBoss(ref poNetData);
			if (stSGuildBosses.m_GuildBoss[i] == null)
				return null;
		}
		return stSGuildBosses;
	}

	/// <summary>
	/// A TID and a monster template id, in that order.
	/// </summary>
	public class SGuildBossOpenReq : CMessage
	{
		public int m_TID;
		public int m_MonsterTemplateID;
	}

	public static int EncodeSGuildBossOpenReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildBossOpenReq stSGuildBossOpenReq = (SGuildBossOpenReq)msg;
		if (poNetData.Add(stSGuildBossOpenReq.m_TID) == -1)
			return -1;
		if (poNetData.Add(stSGuildBossOpenReq.m_MonsterTemplateID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildBossOpenReq(ref CNetData poNetData)
	{
		SGuildBossOpenReq stSGuildBossOpenReq = new SGuildBossOpenReq();
		if (poNetData.Del(ref stSGuildBossOpenReq.m_TID) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBossOpenReq.m_MonsterTemplateID) == -1)
			return null;
		return stSGuildBossOpenReq;
	}

	/// <summary>
	/// Result, TID, then guild activity.
	/// </summary>
	public class SGuildBossOpenAck : CMessage
	{
		public int m_Result;
		public int m_TID;
		public int m_GuildActivity;
	}

	public static int EncodeSGuildBossOpenAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildBossOpenAck stSGuildBossOpenAck = (SGuildBossOpenAck)msg;
		if (poNetData.Add(stSGuildBossOpenAck.m_Result) == -1)
			return -1;
		if (poNetData.Add(stSGuildBossOpenAck.m_TID) == -1)
			return -1;
		if (poNetData.Add(stSGuildBossOpenAck.m_GuildActivity) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads result, TID and activity in encoder order. Null on the first failure.
	/// </summary>
	public static CMessage DecodeSGuildBossOpenAck(ref CNetData poNetData)
	{
		SGuildBossOpenAck stSGuildBossOpenAck = new SGuildBossOpenAck();
		if (poNetData.Del(ref stSGuildBossOpenAck.m_Result) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBossOpenAck.m_TID) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBossOpenAck.m_GuildActivity) == -1)
			return null;
		return stSGuildBossOpenAck;
	}

	/// <summary>
	/// Names a boss instance by its UID.
	/// </summary>
	public class SGuildBossEnterReq : CMessage
	{
		public int m_UID;
	}

	public static int EncodeSGuildBossEnterReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildBossEnterReq stSGuildBossEnterReq = (SGuildBossEnterReq)msg;
		if (poNetData.Add(stSGuildBossEnterReq.m_UID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildBossEnterReq(ref CNetData poNetData)
	{
		SGuildBossEnterReq stSGuildBossEnterReq = new SGuildBossEnterReq();
		if (poNetData.Del(ref stSGuildBossEnterReq.m_UID) == -1)
			return null;
		return stSGuildBossEnterReq;
	}

	/// <summary>
	/// Result first, then the UID.
	/// </summary>
	public class SGuildBossEnterAck : CMessage
	{
		public int m_Result;
		public int m_UID;
	}

	public static int EncodeSGuildBossEnterAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildBossEnterAck stSGuildBossEnterAck = (SGuildBossEnterAck)msg;
		if (poNetData.Add(stSGuildBossEnterAck.m_Result) == -1)
			return -1;
		if (poNetData.Add(stSGuildBossEnterAck.m_UID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildBossEnterAck(ref CNetData poNetData)
	{
		SGuildBossEnterAck stSGuildBossEnterAck = new SGuildBossEnterAck();
		if (poNetData.Del(ref stSGuildBossEnterAck.m_Result) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBossEnterAck.m_UID) == -1)
			return null;
		return stSGuildBossEnterAck;
	}

	/// <summary>
	/// A UID and the damage dealt. Damage is an int here, while SGuildBossParticipant and
	/// SGuildBoss hold damage as ulong.
	/// </summary>
	public class SGuildBossResultReq : CMessage
	{
		public int m_UID;
		public int m_Damage;
	}

	/// <summary>
	/// Writes the UID, then the damage.
	/// </summary>
	public static int EncodeSGuildBossResultReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildBossResultReq stSGuildBossResultReq = (SGuildBossResultReq)msg;
		if (poNetData.Add(stSGuildBossResultReq.m_UID) == -1)
			return -1;
		if (poNetData.Add(stSGuildBossResultReq.m_Damage) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildBossResultReq(ref CNetData poNetData)
	{
		SGuildBossResultReq stSGuildBossResultReq = new SGuildBossResultReq();
		if (poNetData.Del(ref stSGuildBossResultReq.m_UID) == -1)
			return null;
		if (poNetData.Del(ref stSGuildBossResultReq.m_Damage) == -1)
			return null;
		return stSGuildBossResultReq;
	}

	/// <summary>
	/// A result code alone.
	/// </summary>
	public class SGuildBossResultAck : CMessage
	{
		public int m_Result;
	}

	public static int EncodeSGuildBossResultAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildBossResultAck stSGuildBossResultAck = (SGuildBossResultAck)msg;
		if (poNetData.Add(stSGuildBossResultAck.m_Result) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildBossResultAck(ref CNetData poNetData)
	{
		SGuildBossResultAck stSGuildBossResultAck = new SGuildBossResultAck();
		if (poNetData.Del(ref stSGuildBossResultAck.m_Result) == -1)
			return null;
		return stSGuildBossResultAck;
	}

	/// <summary>
	/// Has no fields. Encoding appends nothing and decoding reads nothing.
	/// </summary>
	public class SGuildBossGetGiftReq : CMessage
	{
	}

	public static int EncodeSGuildBossGetGiftReq(CMessage msg, ref CNetData poNetData)
	{
		SGuildBossGetGiftReq stSGuildBossGetGiftReq = (SGuildBossGetGiftReq)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildBossGetGiftReq(ref CNetData poNetData)
	{
		SGuildBossGetGiftReq stSGuildBossGetGiftReq = new SGuildBossGetGiftReq();
		return stSGuildBossGetGiftReq;
	}

	/// <summary>
	/// Has no fields. Encoding returns the buffer length unchanged.
	/// </summary>
	public class SGuildBossGetGiftAck : CMessage
	{
	}

	public static int EncodeSGuildBossGetGiftAck(CMessage msg, ref CNetData poNetData)
	{
		SGuildBossGetGiftAck stSGuildBossGetGiftAck = (SGuildBossGetGiftAck)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSGuildBossGetGiftAck(ref CNetData poNetData)
	{
		SGuildBossGetGiftAck stSGuildBossGetGiftAck = new SGuildBossGetGiftAck();
		return stSGuildBossGetGiftAck;
	}

	/// <summary>
	/// Declares no fields, and no encoder or decoder for it appears alongside the other messages
	/// here.
	/// </summary>
	public class SGuildShopGood : CMessage
	{
	}

	/// <summary>
	/// A role id and a request type, in that order.
	/// </summary>
	public class SRoleInfoReq : CMessage
	{
		public ulong m_RoleId;
		public int m_ReqType;
	}

	public static int EncodeSRoleInfoReq(CMessage msg, ref CNetData poNetData)
	{
		SRoleInfoReq stSRoleInfoReq = (SRoleInfoReq)msg;
		if (poNetData.Add(stSRoleInfoReq.m_RoleId) == -1)
			return -1;
		if (poNetData.Add(stSRoleInfoReq.m_ReqType) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSRoleInfoReq(ref CNetData poNetData)
	{
		SRoleInfoReq stSRoleInfoReq = new SRoleInfoReq();
		if (poNetData.Del(ref stSRoleInfoReq.m_RoleId) == -1)
			return null;
		if (poNetData.Del(ref stSRoleInfoReq.m_ReqType) == -1)
			return null;
		return stSRoleInfoReq;
	}

	/// <summary>
	/// Result and request type, then an embedded SRoleRsServerInfo created by the initializer so it
	/// is never null when encoding.
	/// </summary>
	public class SRoleInfoAck : CMessage
	{
		public int m_Result;
		public int m_ReqType;
		public SRoleRsServerInfo m_Info = new SRoleRsServerInfo();
	}

	public static int EncodeSRoleInfoAck(CMessage msg, ref CNetData poNetData)
	{
		SRoleInfoAck stSRoleInfoAck = (SRoleInfoAck)msg;
		if (poNetData.Add(stSRoleInfoAck.m_Result) == -1)
			return -1;
		if (poNetData.Add(stSRoleInfoAck.m_ReqType) == -1)
			return -1;
		// The nested role info follows the two ints directly. Its own encoder decides its layout
		// and can fail the whole ack with -1.
		if (EncodeSRoleRsServerInfo(stSRoleInfoAck.m_Info, ref poNetData) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSRoleInfoAck(ref CNetData poNetData)
	{
		SRoleInfoAck stSRoleInfoAck = new SRoleInfoAck();
		if (poNetData.Del(ref stSRoleInfoAck.m_Result) == -1)
			return null;
		if (poNetData.Del(ref stSRoleInfoAck.m_ReqType) == -1)
			return null;
		// Replaces the placeholder with the decoded SRoleRsServerInfo. A null return from the
		// nested decoder makes the ack null.
		stSRoleInfoAck.m_Info = (SRoleRsServerInfo)DecodeSRoleRsServerInfo(ref poNetData);
		if (stSRoleInfoAck.m_Info == null)
			return null;
		return stSRoleInfoAck;
	}
}
