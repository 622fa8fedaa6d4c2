public partial class HeaderProto
{
	/// <summary>
	/// Holds one row of sky-rank data. EncodeSKYRANK and DecodeSKYRANK move its fields in
	/// declaration order. The same type is embedded whole in SRoleRsServerInfo and listed in
	/// SKYRANKS.
	/// </summary>
	public class SKYRANK : CMessage
	{
		public ulong m_DBID;
		/// <summary>
		/// Fixed-size name buffer of ROLE_NAME_LEN bytes, passed to AddString and DelString rather
		/// than the numeric Add and Del overloads.
		/// </summary>
		public byte[] m_Name = new byte[ROLE_NAME_LEN];
		public int m_WarType;
		public int m_WarResult;
		public uint m_WarTime;
		public int m_Rank;
		public int m_Revenge;
	}

	/// <summary>
	/// Writes the seven fields in a fixed order with no tags, so DecodeSKYRANK must read them in
	/// exactly this order. The Add overload is chosen by each field's static type, so changing
	/// m_DBID from ulong or m_WarTime from uint changes what both sides write and read. The first
	/// Add that reports -1 ends the method with -1, leaving any earlier fields already in
	/// poNetData. Otherwise the result is whatever GetDataLen reports after the last write.
	/// </summary>
	public static int EncodeSKYRANK(CMessage msg, ref CNetData poNetData)
	{
		// A null msg passes this cast and then throws NullReferenceException on the first field
		// access, so list encoders must have filled every slot they loop over.
		SKYRANK stSKYRANK = (SKYRANK)msg;
		if (poNetData.Add(stSKYRANK.m_DBID) == -1)
			return -1;
		if (poNetData.AddString(stSKYRANK.m_Name) == -1)
			return -1;
		if (poNetData.Add(stSKYRANK.m_WarType) == -1)
			return -1;
		if (poNetData.Add(stSKYRANK.m_WarResult) == -1)
			return -1;
		if (poNetData.Add(stSKYRANK.m_WarTime) == -1)
			return -1;
		if (poNetData.Add(stSKYRANK.m_Rank) == -1)
			return -1;
		if (poNetData.Add(stSKYRANK.m_Revenge) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Builds a fresh SKYRANK and fills it field by field in the order EncodeSKYRANK wrote them.
	/// Any Del returning -1 yields null and the partly filled object is dropped, so callers test
	/// for null rather than for -1.
	/// </summary>
	public static CMessage DecodeSKYRANK(ref CNetData poNetData)
	{
		SKYRANK stSKYRANK = new SKYRANK();
		if (poNetData.Del(ref stSKYRANK.m_DBID) == -1)
			return null;
		if (poNetData.DelString(ref stSKYRANK.m_Name) == -1)
			return null;
		if (poNetData.Del(ref stSKYRANK.m_WarType) == -1)
			return null;
		if (poNetData.Del(ref stSKYRANK.m_WarResult) == -1)
			return null;
		if (poNetData.Del(ref stSKYRANK.m_WarTime) == -1)
			return null;
		if (poNetData.Del(ref stSKYRANK.m_Rank) == -1)
			return null;
		if (poNetData.Del(ref stSKYRANK.m_Revenge) == -1)
			return null;
		return stSKYRANK;
	}

	/// <summary>
	/// m_Count says how many leading slots of m_Sky are in use; the array starts as
	/// MAX_SKYRANK_COUNT null references.
	/// </summary>
	public class SKYRANKS : CMessage
	{
		public int m_Count;
		public SKYRANK[] m_Sky = new SKYRANK[MAX_SKYRANK_COUNT];
	}

	/// <summary>
	/// Writes the count first, then each of the first m_Count entries through EncodeSKYRANK. The
	/// range check comes after the count has been added, so a count of -1 or MAX_SKYRANK_COUNT + 1
	/// returns -1 with the count already appended. A count of 0 writes only the count.
	/// </summary>
	public static int EncodeSKYRANKS(CMessage msg, ref CNetData poNetData)
	{
		SKYRANKS stSKYRANKS = (SKYRANKS)msg;
		if (poNetData.Add(stSKYRANKS.m_Count) == -1)
			return -1;
		if (stSKYRANKS.m_Count > MAX_SKYRANK_COUNT || stSKYRANKS.m_Count < 0)
			return -1;
		for (int i = 0; i < stSKYRANKS.m_Count; i++)
		{
			if (EncodeSKYRANK(stSKYRANKS.m_Sky[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the count and rejects anything below 0 or above MAX_SKYRANK_COUNT before indexing, so
	/// the loop never runs past m_Sky's fixed length. Entries are then decoded in turn, and the
	/// first null aborts the whole list. For a count of 2, slots 0 and 1 are filled and every later
	/// slot stays null.
	/// </summary>
	public static CMessage DecodeSKYRANKS(ref CNetData poNetData)
	{
		SKYRANKS stSKYRANKS = new SKYRANKS();
		if (poNetData.Del(ref stSKYRANKS.m_Count) == -1)
			return null;
		if (stSKYRANKS.m_Count > MAX_SKYRANK_COUNT || stSKYRANKS.m_Count < 0)
			return null;
		for (int i = 0; i < stSKYRANKS.m_Count; i++)
		{
			// Casting a null result gives null, which is what the check below relies on.
			stSKYRANKS.m_Sky[i] = (SKYRANK)DecodeSKYRANK(ref poNetData);
			if (stSKYRANKS.m_Sky[i] == null)
				return null;
		}
		return stSKYRANKS;
	}

	/// <summary>
	/// One worship entry, written as an int rank followed by a single-byte flag.
	/// </summary>
	public class SKYWORSHIP : CMessage
	{
		public int m_Rank;
		public byte m_CanWorship;
	}

	public static int EncodeSKYWORSHIP(CMessage msg, ref CNetData poNetData)
	{
		SKYWORSHIP stSKYWORSHIP = (SKYWORSHIP)msg;
		if (poNetData.Add(stSKYWORSHIP.m_Rank) == -1)
			return -1;
		if (poNetData.Add(stSKYWORSHIP.m_CanWorship) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads m_Rank and then m_CanWorship, in the order EncodeSKYWORSHIP wrote them; if either Del
	/// fails the result is null.
	/// </summary>
	public static CMessage DecodeSKYWORSHIP(ref CNetData poNetData)
	{
		SKYWORSHIP stSKYWORSHIP = new SKYWORSHIP();
		if (poNetData.Del(ref stSKYWORSHIP.m_Rank) == -1)
			return null;
		if (poNetData.Del(ref stSKYWORSHIP.m_CanWorship) == -1)
			return null;
		return stSKYWORSHIP;
	}

	/// <summary>
	/// Count-prefixed list like SKYRANKS, bounded by MAX_SKY_WORSHIP_RANK instead.
	/// </summary>
	public class SKYWORSHIPS : CMessage
	{
		public int m_Count;
		public SKYWORSHIP[] m_Worships = new SKYWORSHIP[MAX_SKY_WORSHIP_RANK];
	}

	/// <summary>
	/// Uses the same count-then-items layout as EncodeSKYRANKS. The count goes out before it is
	/// checked against 0..MAX_SKY_WORSHIP_RANK, and only the first m_Count slots are sent, each of
	/// which must be non-null.
	/// </summary>
	public static int EncodeSKYWORSHIPS(CMessage msg, ref CNetData poNetData)
	{
		SKYWORSHIPS stSKYWORSHIPS = (SKYWORSHIPS)msg;
		if (poNetData.Add(stSKYWORSHIPS.m_Count) == -1)
			return -1;
		if (stSKYWORSHIPS.m_Count > MAX_SKY_WORSHIP_RANK || stSKYWORSHIPS.m_Count < 0)
			return -1;
		for (int i = 0; i < stSKYWORSHIPS.m_Count; i++)
		{
			if (EncodeSKYWORSHIP(stSKYWORSHIPS.m_Worships[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Rejects a count outside 0..MAX_SKY_WORSHIP_RANK before touching the array. It then decodes
	/// entries until the count is reached or one fails; on failure the whole result is null.
	/// </summary>
	public static CMessage DecodeSKYWORSHIPS(ref CNetData poNetData)
	{
		SKYWORSHIPS stSKYWORSHIPS = new SKYWORSHIPS();
		if (poNetData.Del(ref stSKYWORSHIPS.m_Count) == -1)
			return null;
		if (stSKYWORSHIPS.m_Count > MAX_SKY_WORSHIP_RANK || stSKYWORSHIPS.m_Count < 0)
			return null;
		for (int i = 0; i < stSKYWORSHIPS.m_Count; i++)
		{
			stSKYWORSHIPS.m_Worships[i] = (SKYWORSHIP)DecodeSKYWORSHIP(ref poNetData);
			if (stSKYWORSHIPS.m_Worships[i] == null)
				return null;
		}
		return stSKYWORSHIPS;
	}

	/// <summary>
	/// One shop entry, sent as an int SID followed by a single-byte flag.
	/// </summary>
	public class SKYSHOP : CMessage
	{
		public int m_SID;
		public byte m_CanBuy;
	}

	public static int EncodeSKYSHOP(CMessage msg, ref CNetData poNetData)
	{
		SKYSHOP stSKYSHOP = (SKYSHOP)msg;
		if (poNetData.Add(stSKYSHOP.m_SID) == -1)
			return -1;
		if (poNetData.Add(stSKYSHOP.m_CanBuy) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSKYSHOP(ref CNetData poNetData)
	{
		SKYSHOP stSKYSHOP = new SKYSHOP();
		if (poNetData.Del(ref stSKYSHOP.m_SID) == -1)
			return null;
		if (poNetData.Del(ref stSKYSHOP.m_CanBuy) == -1)
			return null;
		return stSKYSHOP;
	}

	/// <summary>
	/// Count-prefixed shop list; only the first m_Count of the MAX_SKY_SHOP_COUNT slots are
	/// meaningful.
	/// </summary>
	public class SKYSHOPS : CMessage
	{
		public int m_Count;
		public SKYSHOP[] m_Shops = new SKYSHOP[MAX_SKY_SHOP_COUNT];
	}

	/// <summary>
	/// Writes the count, checks it against 0..MAX_SKY_SHOP_COUNT, then sends each used slot through
	/// EncodeSKYSHOP; a failing entry ends the call with -1.
	/// </summary>
	public static int EncodeSKYSHOPS(CMessage msg, ref CNetData poNetData)
	{
		SKYSHOPS stSKYSHOPS = (SKYSHOPS)msg;
		if (poNetData.Add(stSKYSHOPS.m_Count) == -1)
			return -1;
		if (stSKYSHOPS.m_Count > MAX_SKY_SHOP_COUNT || stSKYSHOPS.m_Count < 0)
			return -1;
		for (int i = 0; i < stSKYSHOPS.m_Count; i++)
		{
			if (EncodeSKYSHOP(stSKYSHOPS.m_Shops[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Mirrors EncodeSKYSHOPS; a bad count or any failed entry returns null instead of a partial
	/// list.
	/// </summary>
	public static CMessage DecodeSKYSHOPS(ref CNetData poNetData)
	{
		SKYSHOPS stSKYSHOPS = new SKYSHOPS();
		if (poNetData.Del(ref stSKYSHOPS.m_Count) == -1)
			return null;
		if (stSKYSHOPS.m_Count > MAX_SKY_SHOP_COUNT || stSKYSHOPS.m_Count < 0)
			return null;
		for (int i = 0; i < stSKYSHOPS.m_Count; i++)
		{
			stSKYSHOPS.m_Shops[i] = (SKYSHOP)DecodeSKYSHOP(ref poNetData);
			if (stSKYSHOPS.m_Shops[i] == null)
				return null;
		}
		return stSKYSHOPS;
	}

	/// <summary>
	/// Four ints sent in declaration order. The codec enforces no relation between m_Count and
	/// m_MaxCount, or between the two buy counts.
	/// </summary>
	public class SKYWAR : CMessage
	{
		public int m_Count;
		public int m_MaxCount;
		public int m_BuyCount;
		public int m_CurBuyCount;
	}

	public static int EncodeSKYWAR(CMessage msg, ref CNetData poNetData)
	{
		SKYWAR stSKYWAR = (SKYWAR)msg;
		if (poNetData.Add(stSKYWAR.m_Count) == -1)
			return -1;
		if (poNetData.Add(stSKYWAR.m_MaxCount) == -1)
			return -1;
		if (poNetData.Add(stSKYWAR.m_BuyCount) == -1)
			return -1;
		if (poNetData.Add(stSKYWAR.m_CurBuyCount) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSKYWAR(ref CNetData poNetData)
	{
		SKYWAR stSKYWAR = new SKYWAR();
		if (poNetData.Del(ref stSKYWAR.m_Count) == -1)
			return null;
		if (poNetData.Del(ref stSKYWAR.m_MaxCount) == -1)
			return null;
		if (poNetData.Del(ref stSKYWAR.m_BuyCount) == -1)
			return null;
		if (poNetData.Del(ref stSKYWAR.m_CurBuyCount) == -1)
			return null;
		return stSKYWAR;
	}

	/// <summary>
	/// Single-int message whose whole wire form is m_Result.
	/// </summary>
	public class SKYWAR_RESULT : CMessage
	{
		public int m_Result;
	}

	public static int EncodeSKYWAR_RESULT(CMessage msg, ref CNetData poNetData)
	{
		SKYWAR_RESULT stSKYWAR_RESULT = (SKYWAR_RESULT)msg;
		if (poNetData.Add(stSKYWAR_RESULT.m_Result) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSKYWAR_RESULT(ref CNetData poNetData)
	{
		SKYWAR_RESULT stSKYWAR_RESULT = new SKYWAR_RESULT();
		if (poNetData.Del(ref stSKYWAR_RESULT.m_Result) == -1)
			return null;
		return stSKYWAR_RESULT;
	}

	/// <summary>
	/// Request carrying a ulong role id followed by two ints; DecodeSRankRoleReq reads the same
	/// three fields back in the same order.
	/// </summary>
	public class SRankRoleReq : CMessage
	{
		public ulong m_RoleDBID;
		public int m_RankType;
		public int m_Page;
	}

	public static int EncodeSRankRoleReq(CMessage msg, ref CNetData poNetData)
	{
		SRankRoleReq stSRankRoleReq = (SRankRoleReq)msg;
		if (poNetData.Add(stSRankRoleReq.m_RoleDBID) == -1)
			return -1;
		if (poNetData.Add(stSRankRoleReq.m_RankType) == -1)
			return -1;
		if (poNetData.Add(stSRankRoleReq.m_Page) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSRankRoleReq(ref CNetData poNetData)
	{
		SRankRoleReq stSRankRoleReq = new SRankRoleReq();
		if (poNetData.Del(ref stSRankRoleReq.m_RoleDBID) == -1)
			return null;
		if (poNetData.Del(ref stSRankRoleReq.m_RankType) == -1)
			return null;
		if (poNetData.Del(ref stSRankRoleReq.m_Page) == -1)
			return null;
		return stSRankRoleReq;
	}

	/// <summary>
	/// Wraps one SRoleRsServerInfo, so its wire form is exactly that nested structure with nothing
	/// added before or after.
	/// </summary>
	public class SRankRole : CMessage
	{
		public SRoleRsServerInfo m_RoleInfo = new SRoleRsServerInfo();
	}

	public static int EncodeSRankRole(CMessage msg, ref CNetData poNetData)
	{
		SRankRole stSRankRole = (SRankRole)msg;
		if (EncodeSRoleRsServerInfo(stSRankRole.m_RoleInfo, ref poNetData) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Replaces the default-constructed m_RoleInfo with the decoded one. A null from the nested
	/// decoder means some part of the role block failed, and this wrapper is discarded too.
	/// </summary>
	public static CMessage DecodeSRankRole(ref CNetData poNetData)
	{
		SRankRole stSRankRole = new SRankRole();
		stSRankRole.m_RoleInfo = (SRoleRsServerInfo)DecodeSRoleRsServerInfo(ref poNetData);
		if (stSRankRole.m_RoleInfo == null)
			return null;
		return stSRankRole;
	}

	/// <summary>
	/// Page of up to MAX_RANK_PAGE_COUNT rank rows; m_RankCount tells how many leading slots of
	/// m_Rank are in use.
	/// </summary>
	public class SRankRoleAck : CMessage
	{
		public int m_RankCount;
		public SRankRole[] m_Rank = new SRankRole[MAX_RANK_PAGE_COUNT];
	}

	/// <summary>
	/// Each row expands to a full SRoleRsServerInfo, so the bytes written grow with m_RankCount and
	/// with each role's nested lists. The count is appended before it is bounded, and a failing row
	/// stops the page with -1.
	/// </summary>
	public static int EncodeSRankRoleAck(CMessage msg, ref CNetData poNetData)
	{
		SRankRoleAck stSRankRoleAck = (SRankRoleAck)msg;
		if (poNetData.Add(stSRankRoleAck.m_RankCount) == -1)
			return -1;
		if (stSRankRoleAck.m_RankCount > MAX_RANK_PAGE_COUNT || stSRankRoleAck.m_RankCount < 0)
			return -1;
		for (int i = 0; i < stSRankRoleAck.m_RankCount; i++)
		{
			if (EncodeSRankRole(stSRankRoleAck.m_Rank[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Bounds m_RankCount to 0..MAX_RANK_PAGE_COUNT before filling m_Rank; a row that fails to
	/// decode discards the whole page.
	/// </summary>
	public static CMessage DecodeSRankRoleAck(ref CNetData poNetData)
	{
		SRankRoleAck stSRankRoleAck = new SRankRoleAck();
		if (poNetData.Del(ref stSRankRoleAck.m_RankCount) == -1)
			return null;
		if (stSRankRoleAck.m_RankCount > MAX_RANK_PAGE_COUNT || stSRankRoleAck.m_RankCount < 0)
			return null;
		for (int i = 0; i < stSRankRoleAck.m_RankCount; i++)
		{
			stSRankRoleAck.m_Rank[i] = (SRankRole)DecodeSRankRole(ref poNetData);
			if (stSRankRoleAck.m_Rank[i] == null)
				return null;
		}
		return stSRankRoleAck;
	}

	/// <summary>
	/// Carries no fields. The encoder writes nothing and only reports GetDataLen, and the decoder
	/// reads nothing from poNetData.
	/// </summary>
	public class SRankListReq : CMessage
	{
	}

	/// <summary>
	/// The cast still runs, so passing a message of another type throws InvalidCastException even
	/// though nothing is written.
	/// </summary>
	public static int EncodeSRankListReq(CMessage msg, ref CNetData poNetData)
	{
		SRankListReq stSRankListReq = (SRankListReq)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSRankListReq(ref CNetData poNetData)
	{
		SRankListReq stSRankListReq = new SRankListReq();
		return stSRankListReq;
	}

	/// <summary>
	/// Same empty layout as SRankListReq.
	/// </summary>
	public class SRankListAck : CMessage
	{
	}

	public static int EncodeSRankListAck(CMessage msg, ref CNetData poNetData)
	{
		SRankListAck stSRankListAck = (SRankListAck)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSRankListAck(ref CNetData poNetData)
	{
		SRankListAck stSRankListAck = new SRankListAck();
		return stSRankListAck;
	}

	/// <summary>
	/// Has no fields, so encode and decode leave poNetData untouched.
	/// </summary>
	public class SRankRewardData : CMessage
	{
	}

	public static int EncodeSRankRewardData(CMessage msg, ref CNetData poNetData)
	{
		SRankRewardData stSRankRewardData = (SRankRewardData)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSRankRewardData(ref CNetData poNetData)
	{
		SRankRewardData stSRankRewardData = new SRankRewardData();
		return stSRankRewardData;
	}

	/// <summary>
	/// Eight fields sent in declaration order: two ulongs, then six ints.
	/// </summary>
	public class SChaosAllData : CMessage
	{
		public ulong m_OpenTime;
		public ulong m_CloseTime;
		public int m_Rank;
		public int m_TotalKill;
		public int m_MaxCombolKill;
		public int m_MaxPoint;
		public int m_AvaTimes;
		public int m_AvaBuyTimes;
	}

	/// <summary>
	/// Each failing Add returns -1 at once. The two times are written as ulong, so
	/// DecodeSChaosAllData must also hold them as ulong to stay in step.
	/// </summary>
	public static int EncodeSChaosAllData(CMessage msg, ref CNetData poNetData)
	{
		SChaosAllData stSChaosAllData = (SChaosAllData)msg;
		if (poNetData.Add(stSChaosAllData.m_OpenTime) == -1)
			return -1;
		if (poNetData.Add(stSChaosAllData.m_CloseTime) == -1)
			return -1;
		if (poNetData.Add(stSChaosAllData.m_Rank) == -1)
			return -1;
		if (poNetData.Add(stSChaosAllData.m_TotalKill) == -1)
			return -1;
		if (poNetData.Add(stSChaosAllData.m_MaxCombolKill) == -1)
			return -1;
		if (poNetData.Add(stSChaosAllData.m_MaxPoint) == -1)
			return -1;
		if (poNetData.Add(stSChaosAllData.m_AvaTimes) == -1)
			return -1;
		if (poNetData.Add(stSChaosAllData.m_AvaBuyTimes) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSChaosAllData(ref CNetData poNetData)
	{
		SChaosAllData stSChaosAllData = new SChaosAllData();
		if (poNetData.Del(ref stSChaosAllData.m_OpenTime) == -1)
			return null;
		if (poNetData.Del(ref stSChaosAllData.m_CloseTime) == -1)
			return null;
		if (poNetData.Del(ref stSChaosAllData.m_Rank) == -1)
			return null;
		if (poNetData.Del(ref stSChaosAllData.m_TotalKill) == -1)
			return null;
		if (poNetData.Del(ref stSChaosAllData.m_MaxCombolKill) == -1)
			return null;
		if (poNetData.Del(ref stSChaosAllData.m_MaxPoint) == -1)
			return null;
		if (poNetData.Del(ref stSChaosAllData.m_AvaTimes) == -1)
			return null;
		if (poNetData.Del(ref stSChaosAllData.m_AvaBuyTimes) == -1)
			return null;
		return stSChaosAllData;
	}

	/// <summary>
	/// Four ints, sent in declaration order with no count or tag.
	/// </summary>
	public class SChaosBattleData : CMessage
	{
		public int m_Rank;
		public int m_Point;
		public int m_Kill;
		public int m_CombolKill;
	}

	public static int EncodeSChaosBattleData(CMessage msg, ref CNetData poNetData)
	{
		SChaosBattleData stSChaosBattleData = (SChaosBattleData)msg;
		if (poNetData.Add(stSChaosBattleData.m_Rank) == -1)
			return -1;
		if (poNetData.Add(stSChaosBattleData.m_Point) == -1)
			return -1;
		if (poNetData.Add(stSChaosBattleData.m_Kill) == -1)
			return -1;
		if (poNetData.Add(stSChaosBattleData.m_CombolKill) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSChaosBattleData(ref CNetData poNetData)
	{
		SChaosBattleData stSChaosBattleData = new SChaosBattleData();
		if (poNetData.Del(ref stSChaosBattleData.m_Rank) == -1)
			return null;
		if (poNetData.Del(ref stSChaosBattleData.m_Point) == -1)
			return null;
		if (poNetData.Del(ref stSChaosBattleData.m_Kill) == -1)
			return null;
		if (poNetData.Del(ref stSChaosBattleData.m_CombolKill) == -1)
			return null;
		return stSChaosBattleData;
	}

	/// <summary>
	/// Uses mixed widths on the wire. m_Job is one byte, m_Kill and m_MaxCombolKill are long, and
	/// m_Level, m_Rank, m_Killed and m_Point are int. The name goes through AddString.
	/// </summary>
	public class SChaosResultData : CMessage
	{
		public ulong m_RoleId;
		public byte[] m_Name = new byte[ROLE_NAME_LEN];
		public byte m_Job;
		public int m_Level;
		public int m_Rank;
		public long m_Kill;
		public int m_Killed;
		public long m_MaxCombolKill;
		public int m_Point;
	}

	/// <summary>
	/// This order is the contract with DecodeSChaosResultData. Swapping, say, m_Killed and
	/// m_MaxCombolKill here alone would make the reader take int-sized and long-sized values into
	/// the wrong fields.
	/// </summary>
	public static int EncodeSChaosResultData(CMessage msg, ref CNetData poNetData)
	{
		SChaosResultData stSChaosResultData = (SChaosResultData)msg;
		if (poNetData.Add(stSChaosResultData.m_RoleId) == -1)
			return -1;
		if (poNetData.AddString(stSChaosResultData.m_Name) == -1)
			return -1;
		if (poNetData.Add(stSChaosResultData.m_Job) == -1)
			return -1;
		if (poNetData.Add(stSChaosResultData.m_Level) == -1)
			return -1;
		if (poNetData.Add(stSChaosResultData.m_Rank) == -1)
			return -1;
		if (poNetData.Add(stSChaosResultData.m_Kill) == -1)
			return -1;
		if (poNetData.Add(stSChaosResultData.m_Killed) == -1)
			return -1;
		if (poNetData.Add(stSChaosResultData.m_MaxCombolKill) == -1)
			return -1;
		if (poNetData.Add(stSChaosResultData.m_Point) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSChaosResultData(ref CNetData poNetData)
	{
		SChaosResultData stSChaosResultData = new SChaosResultData();
		if (poNetData.Del(ref stSChaosResultData.m_RoleId) == -1)
			return null;
		if (poNetData.DelString(ref stSChaosResultData.m_Name) == -1)
			return null;
		if (poNetData.Del(ref stSChaosResultData.m_Job) == -1)
			return null;
		if (poNetData.Del(ref stSChaosResultData.m_Level) == -1)
			return null;
		if (poNetData.Del(ref stSChaosResultData.m_Rank) == -1)
			return null;
		if (poNetData.Del(ref stSChaosResultData.m_Kill) == -1)
			return null;
		if (poNetData.Del(ref stSChaosResultData.m_Killed) == -1)
			return null;
		if (poNetData.Del(ref stSChaosResultData.m_MaxCombolKill) == -1)
			return null;
		if (poNetData.Del(ref stSChaosResultData.m_Point) == -1)
			return null;
		return stSChaosResultData;
	}

	/// <summary>
	/// A role id and its name; used as the item type of SFMTowerBattleInfo.m_BattleRoles.
	/// </summary>
	public class SFMTowerBattleRole : CMessage
	{
		public ulong m_RoleDBID;
		public byte[] m_RoleName = new byte[ROLE_NAME_LEN];
	}

	public static int EncodeSFMTowerBattleRole(CMessage msg, ref CNetData poNetData)
	{
		SFMTowerBattleRole stSFMTowerBattleRole = (SFMTowerBattleRole)msg;
		if (poNetData.Add(stSFMTowerBattleRole.m_RoleDBID) == -1)
			return -1;
		if (poNetData.AddString(stSFMTowerBattleRole.m_RoleName) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSFMTowerBattleRole(ref CNetData poNetData)
	{
		SFMTowerBattleRole stSFMTowerBattleRole = new SFMTowerBattleRole();
		if (poNetData.Del(ref stSFMTowerBattleRole.m_RoleDBID) == -1)
			return null;
		if (poNetData.DelString(ref stSFMTowerBattleRole.m_RoleName) == -1)
			return null;
		return stSFMTowerBattleRole;
	}

	/// <summary>
	/// Six scalar fields followed by a role list whose length is the sixth field,
	/// m_BattleRoleCount. m_Count is a plain int and does not govern the array.
	/// </summary>
	public class SFMTowerBattleInfo : CMessage
	{
		public int m_TowerID;
		public int m_BattleType;
		public int m_Count;
		public uint m_Time;
		public int m_Passed;
		public int m_BattleRoleCount;
		public SFMTowerBattleRole[] m_BattleRoles = new SFMTowerBattleRole[MAX_FMTOWER_BATTLE_ROLE_COUNT];
	}

	/// <summary>
	/// Sends the scalars first, then m_BattleRoleCount, then checks it against
	/// 0..MAX_FMTOWER_BATTLE_ROLE_COUNT, then sends the roles. A count of 3 sends exactly
	/// m_BattleRoles[0] through [2], and all three must be non-null.
	/// </summary>
	public static int EncodeSFMTowerBattleInfo(CMessage msg, ref CNetData poNetData)
	{
		SFMTowerBattleInfo stSFMTowerBattleInfo = (SFMTowerBattleInfo)msg;
		if (poNetData.Add(stSFMTowerBattleInfo.m_TowerID) == -1)
			return -1;
		if (poNetData.Add(stSFMTowerBattleInfo.m_BattleType) == -1)
			return -1;
		if (poNetData.Add(stSFMTowerBattleInfo.m_Count) == -1)
			return -1;
		if (poNetData.Add(stSFMTowerBattleInfo.m_Time) == -1)
			return -1;
		if (poNetData.Add(stSFMTowerBattleInfo.m_Passed) == -1)
			return -1;
		if (poNetData.Add(stSFMTowerBattleInfo.m_BattleRoleCount) == -1)
			return -1;
		if (stSFMTowerBattleInfo.m_BattleRoleCount > MAX_FMTOWER_BATTLE_ROLE_COUNT || stSFMTowerBattleInfo.m_BattleRoleCount < 0)
			return -1;
		for (int i = 0; i < stSFMTowerBattleInfo.m_BattleRoleCount; i++)
		{
			if (EncodeSFMTowerBattleRole(stSFMTowerBattleInfo.m_BattleRoles[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the scalars, then rejects a role count outside 0..MAX_FMTOWER_BATTLE_ROLE_COUNT before
	/// filling the array; unused slots stay null.
	/// </summary>
	public static CMessage DecodeSFMTowerBattleInfo(ref CNetData poNetData)
	{
		SFMTowerBattleInfo stSFMTowerBattleInfo = new SFMTowerBattleInfo();
		if (poNetData.Del(ref stSFMTowerBattleInfo.m_TowerID) == -1)
			return null;
		if (poNetData.Del(ref stSFMTowerBattleInfo.m_BattleType) == -1)
			return null;
		if (poNetData.Del(ref stSFMTowerBattleInfo.m_Count) == -1)
			return null;
		if (poNetData.Del(ref stSFMTowerBattleInfo.m_Time) == -1)
			return null;
		if (poNetData.Del(ref stSFMTowerBattleInfo.m_Passed) == -1)
			return null;
		if (poNetData.Del(ref stSFMTowerBattleInfo.m_BattleRoleCount) == -1)
			return null;
		if (stSFMTowerBattleInfo.m_BattleRoleCount > MAX_FMTOWER_BATTLE_ROLE_COUNT || stSFMTowerBattleInfo.m_BattleRoleCount < 0)
			return null;
		for (int i = 0; i < stSFMTowerBattleInfo.m_BattleRoleCount; i++)
		{
			stSFMTowerBattleInfo.m_BattleRoles[i] = (SFMTowerBattleRole)DecodeSFMTowerBattleRole(ref poNetData);
			if (stSFMTowerBattleInfo.m_BattleRoles[i] == null)
				return null;
		}
		return stSFMTowerBattleInfo;
	}

	/// <summary>
	/// Valid is a method, not data: only m_WBTmpId, m_Status and m_ReliveTime are sent.
	/// </summary>
	public class SWorldBossInfo : CMessage
	{
		public uint m_WBTmpId;
		/// <summary>
		/// Returns true for any nonzero m_WBTmpId, so a freshly constructed instance, or one
		/// decoded with a zero id, reports false. Neither codec calls it.
		/// </summary>
		public bool Valid()
		{
			return m_WBTmpId != 0;
		}
		public byte m_Status;
		public int m_ReliveTime;
	}

	public static int EncodeSWorldBossInfo(CMessage msg, ref CNetData poNetData)
	{
		SWorldBossInfo stSWorldBossInfo = (SWorldBossInfo)msg;
		if (poNetData.Add(stSWorldBossInfo.m_WBTmpId) == -1)
			return -1;
		if (poNetData.Add(stSWorldBossInfo.m_Status) == -1)
			return -1;
		if (poNetData.Add(stSWorldBossInfo.m_ReliveTime) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSWorldBossInfo(ref CNetData poNetData)
	{
		SWorldBossInfo stSWorldBossInfo = new SWorldBossInfo();
		if (poNetData.Del(ref stSWorldBossInfo.m_WBTmpId) == -1)
			return null;
		if (poNetData.Del(ref stSWorldBossInfo.m_Status) == -1)
			return null;
		if (poNetData.Del(ref stSWorldBossInfo.m_ReliveTime) == -1)
			return null;
		return stSWorldBossInfo;
	}

	/// <summary>
	/// Name plus damage; the name goes first, via AddString.
	/// </summary>
	public class SWBBulletScreen : CMessage
	{
		public byte[] m_RoleName = new byte[ROLE_NAME_LEN];
		public int m_Damage;
	}

	public static int EncodeSWBBulletScreen(CMessage msg, ref CNetData poNetData)
	{
		SWBBulletScreen stSWBBulletScreen = (SWBBulletScreen)msg;
		if (poNetData.AddString(stSWBBulletScreen.m_RoleName) == -1)
			return -1;
		if (poNetData.Add(stSWBBulletScreen.m_Damage) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSWBBulletScreen(ref CNetData poNetData)
	{
		SWBBulletScreen stSWBBulletScreen = new SWBBulletScreen();
		if (poNetData.DelString(ref stSWBBulletScreen.m_RoleName) == -1)
			return null;
		if (poNetData.Del(ref stSWBBulletScreen.m_Damage) == -1)
			return null;
		return stSWBBulletScreen;
	}

	/// <summary>
	/// Count-prefixed list bounded by MAX_WB_BULLET_SCREEN_COUNT.
	/// </summary>
	public class SWBBulletScreens : CMessage
	{
		public int m_Count;
		public SWBBulletScreen[] m_Items = new SWBBulletScreen[MAX_WB_BULLET_SCREEN_COUNT];
	}

	/// <summary>
	/// Writes the count, checks its bounds, then sends each used slot. Any failure returns -1 with
	/// the earlier bytes still in poNetData.
	/// </summary>
	public static int EncodeSWBBulletScreens(CMessage msg, ref CNetData poNetData)
	{
		SWBBulletScreens stSWBBulletScreens = (SWBBulletScreens)msg;
		if (poNetData.Add(stSWBBulletScreens.m_Count) == -1)
			return -1;
		if (stSWBBulletScreens.m_Count > MAX_WB_BULLET_SCREEN_COUNT || stSWBBulletScreens.m_Count < 0)
			return -1;
		for (int i = 0; i < stSWBBulletScreens.m_Count; i++)
		{
			if (EncodeSWBBulletScreen(stSWBBulletScreens.m_Items[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// A count outside 0..MAX_WB_BULLET_SCREEN_COUNT, or any item that fails to decode, gives null.
	/// </summary>
	public static CMessage DecodeSWBBulletScreens(ref CNetData poNetData)
	{
		SWBBulletScreens stSWBBulletScreens = new SWBBulletScreens();
		if (poNetData.Del(ref stSWBBulletScreens.m_Count) == -1)
			return null;
		if (stSWBBulletScreens.m_Count > MAX_WB_BULLET_SCREEN_COUNT || stSWBBulletScreens.m_Count < 0)
			return null;
		for (int i = 0; i < stSWBBulletScreens.m_Count; i++)
		{
			stSWBBulletScreens.m_Items[i] = (SWBBulletScreen)DecodeSWBBulletScreen(ref poNetData);
			if (stSWBBulletScreens.m_Items[i] == null)
				return null;
		}
		return stSWBBulletScreens;
	}

	/// <summary>
	/// A ulong role id followed by an int clear time.
	/// </summary>
	public class SS_STAGE_RANK : CMessage
	{
		public ulong m_RoleDBID;
		public int m_ClearTime;
	}

	public static int EncodeSS_STAGE_RANK(CMessage msg, ref CNetData poNetData)
	{
		SS_STAGE_RANK stSS_STAGE_RANK = (SS_STAGE_RANK)msg;
		if (poNetData.Add(stSS_STAGE_RANK.m_RoleDBID) == -1)
			return -1;
		if (poNetData.Add(stSS_STAGE_RANK.m_ClearTime) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSS_STAGE_RANK(ref CNetData poNetData)
	{
		SS_STAGE_RANK stSS_STAGE_RANK = new SS_STAGE_RANK();
		if (poNetData.Del(ref stSS_STAGE_RANK.m_RoleDBID) == -1)
			return null;
		if (poNetData.Del(ref stSS_STAGE_RANK.m_ClearTime) == -1)
			return null;
		return stSS_STAGE_RANK;
	}

	/// <summary>
	/// Unlike the other lists in this file, its items are SRoleBaseInfo, handled by
	/// EncodeSRoleBaseInfo and DecodeSRoleBaseInfo.
	/// </summary>
	public class PVP_MATCH_LIST : CMessage
	{
		public int m_Count;
		public SRoleBaseInfo[] m_Roles = new SRoleBaseInfo[MAX_PVP_MATCH_COUNT];
	}

	/// <summary>
	/// Writes the count, checks it against 0..MAX_PVP_MATCH_COUNT, then sends each of the first
	/// m_Count roles.
	/// </summary>
	public static int EncodePVP_MATCH_LIST(CMessage msg, ref CNetData poNetData)
	{
		PVP_MATCH_LIST stPVP_MATCH_LIST = (PVP_MATCH_LIST)msg;
		if (poNetData.Add(stPVP_MATCH_LIST.m_Count) == -1)
			return -1;
		if (stPVP_MATCH_LIST.m_Count > MAX_PVP_MATCH_COUNT || stPVP_MATCH_LIST.m_Count < 0)
			return -1;
		for (int i = 0; i < stPVP_MATCH_LIST.m_Count; i++)
		{
			if (EncodeSRoleBaseInfo(stPVP_MATCH_LIST.m_Roles[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Rejects an out-of-range count before indexing m_Roles; a role that fails to decode makes the
	/// whole list null.
	/// </summary>
	public static CMessage DecodePVP_MATCH_LIST(ref CNetData poNetData)
	{
		PVP_MATCH_LIST stPVP_MATCH_LIST = new PVP_MATCH_LIST();
		if (poNetData.Del(ref stPVP_MATCH_LIST.m_Count) == -1)
			return null;
		if (stPVP_MATCH_LIST.m_Count > MAX_PVP_MATCH_COUNT || stPVP_MATCH_LIST.m_Count < 0)
			return null;
		for (int i = 0; i < stPVP_MATCH_LIST.m_Count; i++)
		{
			stPVP_MATCH_LIST.m_Roles[i] = (SRoleBaseInfo)DecodeSRoleBaseInfo(ref poNetData);
			if (stPVP_MATCH_LIST.m_Roles[i] == null)
				return null;
		}
		return stPVP_MATCH_LIST;
	}

	/// <summary>
	/// Field-less message; both codecs do nothing beyond the cast and the GetDataLen call.
	/// </summary>
	public class PVP_RANK_LIST : CMessage
	{
	}

	public static int EncodePVP_RANK_LIST(CMessage msg, ref CNetData poNetData)
	{
		PVP_RANK_LIST stPVP_RANK_LIST = (PVP_RANK_LIST)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodePVP_RANK_LIST(ref CNetData poNetData)
	{
		PVP_RANK_LIST stPVP_RANK_LIST = new PVP_RANK_LIST();
		return stPVP_RANK_LIST;
	}
}
