/*
 * Serializes and parses client-server messages for buff pickups, a chaos camp mode, a tower mode
 * and a common shop, as pairs of static encoders and decoders that share one CNetData cursor. Each
 * encoder casts the generic CMessage to its concrete type, appends each field with Add in a fixed
 * order, and returns -1 at the first failed Add or the GetDataLen value once all of them succeed.
 * Each decoder builds a new instance, reads the same fields in the same order with Del, and
 * returns null at the first failed read. Nested structures go through the matching encoder or
 * decoder here or in HeaderProto, which receive the same poNetData by ref so that reads and writes
 * continue in sequence. Nothing on the wire marks where a field starts, so an encoder and its
 * decoder must keep identical field order and types.
 */
using System;

public partial class CliProto
{
	/// <summary>
	/// Reads ID, Type and BuffID as scalars, then lets HeaderProto.DecodeSPosInfo consume the
	/// position from the same cursor. DecodeSC_FRESH_BUFF_NTF calls this once for each counted
	/// entry.
	/// </summary>
	public static CMessage DecodeSFreshBuff(ref CNetData poNetData)
	{
		// A new object is built on every call, so each decoded buff in a notification is a
		// separate instance.
		CliProto.SFreshBuff _SFreshBuff = new CliProto.SFreshBuff();

		// 获取 ID 
		if (poNetData.Del(ref _SFreshBuff.m_ID) == -1)
		{
			// A failed Del drops the partly filled object; the caller only sees null and cannot
			// tell which field ran short.
			return null;
		}

		// 获取 Type 
		if (poNetData.Del(ref _SFreshBuff.m_Type) == -1)
		{
			return null;
		}

		// 获取 BuffID 
		if (poNetData.Del(ref _SFreshBuff.m_BuffID) == -1)
		{
			return null;
		}

		// 获取 Position 
		_SFreshBuff.m_Position = (HeaderProto.SPosInfo)HeaderProto.DecodeSPosInfo(ref poNetData);
		return _SFreshBuff;
	}

	/// <summary>
	/// Writes m_Count followed by that many SFreshBuff entries, with the count limited to the range
	/// 0 to 100.
	/// </summary>
	public static int EncodeSC_FRESH_BUFF_NTF(CMessage msg, ref CNetData poNetData)
	{
		// The explicit cast throws InvalidCastException when msg is another CMessage type, and the
		// field reads below throw when msg is null.
		CliProto.SC_FRESH_BUFF_NTF _SC_FRESH_BUFF_NTF = (CliProto.SC_FRESH_BUFF_NTF)msg;

		// 获取 Count 
		if (poNetData.Add(_SC_FRESH_BUFF_NTF.m_Count) == -1)
		{
			return -1;
		}

		// The bound matches the fixed loop limit below, so a count of 101 or -1 returns -1 before
		// any entry is written and the loop never indexes past 99.
		if (_SC_FRESH_BUFF_NTF.m_Count > 100 || _SC_FRESH_BUFF_NTF.m_Count < 0)
		{
			return -1;
		}

		// 获取 Buffs 
		for (int i = 0; i<100; i++)
		{
			if (i >= _SC_FRESH_BUFF_NTF.m_Count)
			{
				break;
			}

			// Each entry is appended through the same poNetData, right after the previous one, in
			// index order.
			EncodeSFreshBuff(_SC_FRESH_BUFF_NTF.m_Buffs[i],ref poNetData);
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads m_Count, checks it, then decodes exactly that many SFreshBuff entries into m_Buffs in
	/// order.
	/// </summary>
	public static CMessage DecodeSC_FRESH_BUFF_NTF(ref CNetData poNetData)
	{
		CliProto.SC_FRESH_BUFF_NTF _SC_FRESH_BUFF_NTF = new CliProto.SC_FRESH_BUFF_NTF();

		// 获取 Count 
		if (poNetData.Del(ref _SC_FRESH_BUFF_NTF.m_Count) == -1)
		{
			return null;
		}

		// Same 0 to 100 bound as the encoder; an out-of-range count returns null before any entry
		// is read from the cursor.
		if (_SC_FRESH_BUFF_NTF.m_Count > 100 || _SC_FRESH_BUFF_NTF.m_Count < 0)
		{
			return null;
		}

		// 获取 Buffs 
		for (int i=0; i<100; i++)
		{
			if (i >= _SC_FRESH_BUFF_NTF.m_Count)
			{
				break;
			}

			// Slots from index m_Count upward are not assigned here, so consumers should walk
			// m_Buffs only up to m_Count.
			_SC_FRESH_BUFF_NTF.m_Buffs[i] = (CliProto.SFreshBuff)DecodeSFreshBuff(ref poNetData);
		}

		return _SC_FRESH_BUFF_NTF;
	}

	/// <summary>
	/// Writes ID, then RoleDBID; DecodeCS_EAT_BUFF_REQ reads them back in that order.
	/// </summary>
	public static int EncodeCS_EAT_BUFF_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_EAT_BUFF_REQ _CS_EAT_BUFF_REQ = (CliProto.CS_EAT_BUFF_REQ)msg;

		// 获取 ID 
		if (poNetData.Add(_CS_EAT_BUFF_REQ.m_ID) == -1)
		{
			return -1;
		}

		// 获取 RoleDBID 
		if (poNetData.Add(_CS_EAT_BUFF_REQ.m_RoleDBID) == -1)
		{
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads ID, then RoleDBID, mirroring EncodeCS_EAT_BUFF_REQ field for field.
	/// </summary>
	public static CMessage DecodeCS_EAT_BUFF_REQ(ref CNetData poNetData)
	{
		CliProto.CS_EAT_BUFF_REQ _CS_EAT_BUFF_REQ = new CliProto.CS_EAT_BUFF_REQ();

		// 获取 ID 
		if (poNetData.Del(ref _CS_EAT_BUFF_REQ.m_ID) == -1)
		{
			return null;
		}

		// 获取 RoleDBID 
		if (poNetData.Del(ref _CS_EAT_BUFF_REQ.m_RoleDBID) == -1)
		{
			return null;
		}

		return _CS_EAT_BUFF_REQ;
	}

	/// <summary>
	/// Writes RoleDBID before BuffID. This is the reverse of the request, where the ID comes before
	/// RoleDBID.
	/// </summary>
	public static int EncodeSC_EAT_BUFF_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_EAT_BUFF_ACK _SC_EAT_BUFF_ACK = (CliProto.SC_EAT_BUFF_ACK)msg;

		// 获取 RoleDBID 
		if (poNetData.Add(_SC_EAT_BUFF_ACK.m_RoleDBID) == -1)
		{
			return -1;
		}

		// 获取 BuffID 
		if (poNetData.Add(_SC_EAT_BUFF_ACK.m_BuffID) == -1)
		{
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads RoleDBID, then BuffID, in the order EncodeSC_EAT_BUFF_ACK writes them.
	/// </summary>
	public static CMessage DecodeSC_EAT_BUFF_ACK(ref CNetData poNetData)
	{
		CliProto.SC_EAT_BUFF_ACK _SC_EAT_BUFF_ACK = new CliProto.SC_EAT_BUFF_ACK();

		// 获取 RoleDBID 
		if (poNetData.Del(ref _SC_EAT_BUFF_ACK.m_RoleDBID) == -1)
		{
			return null;
		}

		// 获取 BuffID 
		if (poNetData.Del(ref _SC_EAT_BUFF_ACK.m_BuffID) == -1)
		{
			return null;
		}

		return _SC_EAT_BUFF_ACK;
	}

	/// <summary>
	/// Writes three scalars in the order RoleDBID, Type, TeamID.
	/// </summary>
	public static int EncodeSC_CHAOS_CLIENT_INFO_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_CHAOS_CLIENT_INFO_REQ _SC_CHAOS_CLIENT_INFO_REQ = (CliProto.SC_CHAOS_CLIENT_INFO_REQ)msg;

		// 获取 RoleDBID 
		if (poNetData.Add(_SC_CHAOS_CLIENT_INFO_REQ.m_RoleDBID) == -1)
		{
			return -1;
		}

		// 获取 Type 
		if (poNetData.Add(_SC_CHAOS_CLIENT_INFO_REQ.m_Type) == -1)
		{
			return -1;
		}

		// 获取 TeamID 
		if (poNetData.Add(_SC_CHAOS_CLIENT_INFO_REQ.m_TeamID) == -1)
		{
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads RoleDBID, Type and TeamID; any short read returns null without touching the fields
	/// that follow.
	/// </summary>
	public static CMessage DecodeSC_CHAOS_CLIENT_INFO_REQ(ref CNetData poNetData)
	{
		CliProto.SC_CHAOS_CLIENT_INFO_REQ _SC_CHAOS_CLIENT_INFO_REQ = new CliProto.SC_CHAOS_CLIENT_INFO_REQ();

		// 获取 RoleDBID 
		if (poNetData.Del(ref _SC_CHAOS_CLIENT_INFO_REQ.m_RoleDBID) == -1)
		{
			return null;
		}

		// 获取 Type 
		if (poNetData.Del(ref _SC_CHAOS_CLIENT_INFO_REQ.m_Type) == -1)
		{
			return null;
		}

		// 获取 TeamID 
		if (poNetData.Del(ref _SC_CHAOS_CLIENT_INFO_REQ.m_TeamID) == -1)
		{
			return null;
		}

		return _SC_CHAOS_CLIENT_INFO_REQ;
	}

	/// <summary>
	/// Writes RoleDBID and TeamID as scalars, then appends the position through
	/// HeaderProto.EncodeSPosInfo on the same cursor.
	/// </summary>
	public static int EncodeCS_CHAOS_POSITION_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_CHAOS_POSITION_NTF _CS_CHAOS_POSITION_NTF = (CliProto.CS_CHAOS_POSITION_NTF)msg;

		// 获取 RoleDBID 
		if (poNetData.Add(_CS_CHAOS_POSITION_NTF.m_RoleDBID) == -1)
		{
			return -1;
		}

		// 获取 TeamID 
		if (poNetData.Add(_CS_CHAOS_POSITION_NTF.m_TeamID) == -1)
		{
			return -1;
		}

		// 获取 Position 
		HeaderProto.EncodeSPosInfo(_CS_CHAOS_POSITION_NTF.m_Position,ref poNetData);

		// The length is returned even when the nested position encode fails, because its result is
		// not examined here.
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads RoleDBID and TeamID, then hands the remaining bytes for the position to
	/// HeaderProto.DecodeSPosInfo.
	/// </summary>
	public static CMessage DecodeCS_CHAOS_POSITION_NTF(ref CNetData poNetData)
	{
		CliProto.CS_CHAOS_POSITION_NTF _CS_CHAOS_POSITION_NTF = new CliProto.CS_CHAOS_POSITION_NTF();

		// 获取 RoleDBID 
		if (poNetData.Del(ref _CS_CHAOS_POSITION_NTF.m_RoleDBID) == -1)
		{
			return null;
		}

		// 获取 TeamID 
		if (poNetData.Del(ref _CS_CHAOS_POSITION_NTF.m_TeamID) == -1)
		{
			return null;
		}

		// 获取 Position 
		_CS_CHAOS_POSITION_NTF.m_Position = (HeaderProto.SPosInfo)HeaderProto.DecodeSPosInfo(ref poNetData);
		return _CS_CHAOS_POSITION_NTF;
	}

	/// <summary>
	/// Encodes one camp entry as RoleDBID followed by CampID. EncodeSC_CHAOS_CAMP_NTF calls it for
	/// each entry.
	/// </summary>
	public static int EncodeSCHAOS_CAMP_INFO(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SCHAOS_CAMP_INFO _SCHAOS_CAMP_INFO = (CliProto.SCHAOS_CAMP_INFO)msg;

		// 获取 RoleDBID 
		if (poNetData.Add(_SCHAOS_CAMP_INFO.m_RoleDBID) == -1)
		{
			return -1;
		}

		// 获取 CampID 
		if (poNetData.Add(_SCHAOS_CAMP_INFO.m_CampID) == -1)
		{
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Decodes one camp entry; DecodeSC_CHAOS_CAMP_NTF casts the result and stores it in
	/// m_CampInfos.
	/// </summary>
	public static CMessage DecodeSCHAOS_CAMP_INFO(ref CNetData poNetData)
	{
		CliProto.SCHAOS_CAMP_INFO _SCHAOS_CAMP_INFO = new CliProto.SCHAOS_CAMP_INFO();

		// 获取 RoleDBID 
		if (poNetData.Del(ref _SCHAOS_CAMP_INFO.m_RoleDBID) == -1)
		{
			return null;
		}

		// 获取 CampID 
		if (poNetData.Del(ref _SCHAOS_CAMP_INFO.m_CampID) == -1)
		{
			return null;
		}

		return _SCHAOS_CAMP_INFO;
	}

	/// <summary>
	/// Writes m_Count and then that many SCHAOS_CAMP_INFO entries. The limit here is 50, not the
	/// 100 used for buffs.
	/// </summary>
	public static int EncodeSC_CHAOS_CAMP_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_CHAOS_CAMP_NTF _SC_CHAOS_CAMP_NTF = (CliProto.SC_CHAOS_CAMP_NTF)msg;

		// 获取 Count 
		if (poNetData.Add(_SC_CHAOS_CAMP_NTF.m_Count) == -1)
		{
			return -1;
		}

		// A count above 50 or below 0 returns -1, so the loop below never reads m_CampInfos past
		// index 49.
		if (_SC_CHAOS_CAMP_NTF.m_Count > 50 || _SC_CHAOS_CAMP_NTF.m_Count < 0)
		{
			return -1;
		}

		// 获取 CampInfos 
		for (int i = 0; i<50; i++)
		{
			if (i >= _SC_CHAOS_CAMP_NTF.m_Count)
			{
				break;
			}

			EncodeSCHAOS_CAMP_INFO(_SC_CHAOS_CAMP_NTF.m_CampInfos[i],ref poNetData);
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads m_Count, checks it against the 0 to 50 range, then decodes that many camp entries in
	/// order.
	/// </summary>
	public static CMessage DecodeSC_CHAOS_CAMP_NTF(ref CNetData poNetData)
	{
		CliProto.SC_CHAOS_CAMP_NTF _SC_CHAOS_CAMP_NTF = new CliProto.SC_CHAOS_CAMP_NTF();

		// 获取 Count 
		if (poNetData.Del(ref _SC_CHAOS_CAMP_NTF.m_Count) == -1)
		{
			return null;
		}

		if (_SC_CHAOS_CAMP_NTF.m_Count > 50 || _SC_CHAOS_CAMP_NTF.m_Count < 0)
		{
			return null;
		}

		// 获取 CampInfos 
		for (int i=0; i<50; i++)
		{
			// Entries at index m_Count and above stay unassigned by this method.
			if (i >= _SC_CHAOS_CAMP_NTF.m_Count)
			{
				break;
			}

			_SC_CHAOS_CAMP_NTF.m_CampInfos[i] = (CliProto.SCHAOS_CAMP_INFO)DecodeSCHAOS_CAMP_INFO(ref poNetData);
		}

		return _SC_CHAOS_CAMP_NTF;
	}

	/// <summary>
	/// The message has no fields, so nothing is appended and the returned length is whatever
	/// poNetData already held. The cast still throws if msg has the wrong type.
	/// </summary>
	public static int EncodeCS_FMTOWER_INFO_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_FMTOWER_INFO_REQ _CS_FMTOWER_INFO_REQ = (CliProto.CS_FMTOWER_INFO_REQ)msg;

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// With no fields, decoding consumes nothing from poNetData and only creates an empty instance.
	/// </summary>
	public static CMessage DecodeCS_FMTOWER_INFO_REQ(ref CNetData poNetData)
	{
		CliProto.CS_FMTOWER_INFO_REQ _CS_FMTOWER_INFO_REQ = new CliProto.CS_FMTOWER_INFO_REQ();

		return _CS_FMTOWER_INFO_REQ;
	}

	/// <summary>
	/// Writes six scalars, 50 buff values, the current battle info, PassCount, 50 pass records,
	/// ResetCount and 50 reset records, in that order.
	/// </summary>
	public static int EncodeSC_FMTOWER_INFO_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_FMTOWER_INFO_ACK _SC_FMTOWER_INFO_ACK = (CliProto.SC_FMTOWER_INFO_ACK)msg;

		// 获取 CurCount 
		if (poNetData.Add(_SC_FMTOWER_INFO_ACK.m_CurCount) == -1)
		{
			return -1;
		}

		// 获取 BuyCount 
		if (poNetData.Add(_SC_FMTOWER_INFO_ACK.m_BuyCount) == -1)
		{
			return -1;
		}

		// 获取 BuyCountLeft 
		if (poNetData.Add(_SC_FMTOWER_INFO_ACK.m_BuyCountLeft) == -1)
		{
			return -1;
		}

		// 获取 Stars 
		if (poNetData.Add(_SC_FMTOWER_INFO_ACK.m_Stars) == -1)
		{
			return -1;
		}

		// 获取 Atk 
		if (poNetData.Add(_SC_FMTOWER_INFO_ACK.m_Atk) == -1)
		{
			return -1;
		}

		// 获取 BuffCount 
		if (poNetData.Add(_SC_FMTOWER_INFO_ACK.m_BuffCount) == -1)
		{
			return -1;
		}

		// 获取 Buff 
		for (int i = 0; i < 50; i++)
		{
			// Each buff value is appended separately, and the first failed Add ends the whole
			// encode with -1.
			if (poNetData.Add(_SC_FMTOWER_INFO_ACK.m_Buff[i]) == -1)
			{
				return -1;
			}
		}

		// 获取 Cur 
		HeaderProto.EncodeSFMTowerBattleInfo(_SC_FMTOWER_INFO_ACK.m_Cur,ref poNetData);

		// 获取 PassCount 
		if (poNetData.Add(_SC_FMTOWER_INFO_ACK.m_PassCount) == -1)
		{
			return -1;
		}

		// 获取 Pass 
		for (int i = 0; i < 50; i++)
		{
			HeaderProto.EncodeSFMTowerBattleInfo(_SC_FMTOWER_INFO_ACK.m_Pass[i],ref poNetData);
		}

		// 获取 ResetCount 
		if (poNetData.Add(_SC_FMTOWER_INFO_ACK.m_ResetCount) == -1)
		{
			return -1;
		}

		// 获取 Reset 
		for (int i = 0; i < 50; i++)
		{
			HeaderProto.EncodeSFMTowerBattleInfo(_SC_FMTOWER_INFO_ACK.m_Reset[i],ref poNetData);
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the fields in exactly the order EncodeSC_FMTOWER_INFO_ACK writes them, fixed-size
	/// arrays included.
	/// </summary>
	public static CMessage DecodeSC_FMTOWER_INFO_ACK(ref CNetData poNetData)
	{
		CliProto.SC_FMTOWER_INFO_ACK _SC_FMTOWER_INFO_ACK = new CliProto.SC_FMTOWER_INFO_ACK();

		// 获取 CurCount 
		if (poNetData.Del(ref _SC_FMTOWER_INFO_ACK.m_CurCount) == -1)
		{
			return null;
		}

		// 获取 BuyCount 
		if (poNetData.Del(ref _SC_FMTOWER_INFO_ACK.m_BuyCount) == -1)
		{
			return null;
		}

		// 获取 BuyCountLeft 
		if (poNetData.Del(ref _SC_FMTOWER_INFO_ACK.m_BuyCountLeft) == -1)
		{
			return null;
		}

		// 获取 Stars 
		if (poNetData.Del(ref _SC_FMTOWER_INFO_ACK.m_Stars) == -1)
		{
			return null;
		}

		// 获取 Atk 
		if (poNetData.Del(ref _SC_FMTOWER_INFO_ACK.m_Atk) == -1)
		{
			return null;
		}

		// 获取 BuffCount 
		if (poNetData.Del(ref _SC_FMTOWER_INFO_ACK.m_BuffCount) == -1)
		{
			return null;
		}

		// 获取 Buff 
		for (int i = 0; i < 50; i++)
		{
			if (poNetData.Del(ref _SC_FMTOWER_INFO_ACK.m_Buff[i]) == -1)
			{
				return null;
			}
		}

		// 获取 Cur 
		_SC_FMTOWER_INFO_ACK.m_Cur = (HeaderProto.SFMTowerBattleInfo)HeaderProto.DecodeSFMTowerBattleInfo(ref poNetData);

		// 获取 PassCount 
		if (poNetData.Del(ref _SC_FMTOWER_INFO_ACK.m_PassCount) == -1)
		{
			return null;
		}

		// 获取 Pass 
		for (int i=0; i<50; i++)
		{
			_SC_FMTOWER_INFO_ACK.m_Pass[i] = (HeaderProto.SFMTowerBattleInfo)HeaderProto.DecodeSFMTowerBattleInfo(ref poNetData);
		}

		// 获取 ResetCount 
		if (poNetData.Del(ref _SC_FMTOWER_INFO_ACK.m_ResetCount) == -1)
		{
			return null;
		}

		// 获取 Reset 
		for (int i=0; i<50; i++)
		{
			_SC_FMTOWER_INFO_ACK.m_Reset[i] = (HeaderProto.SFMTowerBattleInfo)HeaderProto.DecodeSFMTowerBattleInfo(ref poNetData);
		}

		return _SC_FMTOWER_INFO_ACK;
	}

	/// <summary>
	/// Carries a single TowerID.
	/// </summary>
	public static int EncodeCS_FMTOWER_OPENLEVEL_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_FMTOWER_OPENLEVEL_REQ _CS_FMTOWER_OPENLEVEL_REQ = (CliProto.CS_FMTOWER_OPENLEVEL_REQ)msg;

		// 获取 TowerID 
		if (poNetData.Add(_CS_FMTOWER_OPENLEVEL_REQ.m_TowerID) == -1)
		{
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the single TowerID and returns null if it is missing.
	/// </summary>
	public static CMessage DecodeCS_FMTOWER_OPENLEVEL_REQ(ref CNetData poNetData)
	{
		CliProto.CS_FMTOWER_OPENLEVEL_REQ _CS_FMTOWER_OPENLEVEL_REQ = new CliProto.CS_FMTOWER_OPENLEVEL_REQ();

		// 获取 TowerID 
		if (poNetData.Del(ref _CS_FMTOWER_OPENLEVEL_REQ.m_TowerID) == -1)
		{
			return null;
		}

		return _CS_FMTOWER_OPENLEVEL_REQ;
	}

	/// <summary>
	/// Writes Result, then the current battle info through HeaderProto.EncodeSFMTowerBattleInfo.
	/// </summary>
	public static int EncodeSC_FMTOWER_OPENLEVEL_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_FMTOWER_OPENLEVEL_ACK _SC_FMTOWER_OPENLEVEL_ACK = (CliProto.SC_FMTOWER_OPENLEVEL_ACK)msg;

		// 获取 Result 
		if (poNetData.Add(_SC_FMTOWER_OPENLEVEL_ACK.m_Result) == -1)
		{
			return -1;
		}

		// 获取 Cur 
		HeaderProto.EncodeSFMTowerBattleInfo(_SC_FMTOWER_OPENLEVEL_ACK.m_Cur,ref poNetData);

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads Result, then decodes the current battle info from the rest of the stream.
	/// </summary>
	public static CMessage DecodeSC_FMTOWER_OPENLEVEL_ACK(ref CNetData poNetData)
	{
		CliProto.SC_FMTOWER_OPENLEVEL_ACK _SC_FMTOWER_OPENLEVEL_ACK = new CliProto.SC_FMTOWER_OPENLEVEL_ACK();

		// 获取 Result 
		if (poNetData.Del(ref _SC_FMTOWER_OPENLEVEL_ACK.m_Result) == -1)
		{
			return null;
		}

		// 获取 Cur 
		_SC_FMTOWER_OPENLEVEL_ACK.m_Cur = (HeaderProto.SFMTowerBattleInfo)HeaderProto.DecodeSFMTowerBattleInfo(ref poNetData);
		return _SC_FMTOWER_OPENLEVEL_ACK;
	}

	/// <summary>
	/// Writes TowerID, BattleType and IsSaoDang in that order.
	/// </summary>
	public static int EncodeCS_FMTOWER_ENTERLEVEL_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_FMTOWER_ENTERLEVEL_REQ _CS_FMTOWER_ENTERLEVEL_REQ = (CliProto.CS_FMTOWER_ENTERLEVEL_REQ)msg;

		// 获取 TowerID 
		if (poNetData.Add(_CS_FMTOWER_ENTERLEVEL_REQ.m_TowerID) == -1)
		{
			return -1;
		}

		// 获取 BattleType 
		if (poNetData.Add(_CS_FMTOWER_ENTERLEVEL_REQ.m_BattleType) == -1)
		{
			return -1;
		}

		// 获取 IsSaoDang 
		if (poNetData.Add(_CS_FMTOWER_ENTERLEVEL_REQ.m_IsSaoDang) == -1)
		{
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads TowerID, BattleType and IsSaoDang in the same order the encoder writes them.
	/// </summary>
	public static CMessage DecodeCS_FMTOWER_ENTERLEVEL_REQ(ref CNetData poNetData)
	{
		CliProto.CS_FMTOWER_ENTERLEVEL_REQ _CS_FMTOWER_ENTERLEVEL_REQ = new CliProto.CS_FMTOWER_ENTERLEVEL_REQ();

		// 获取 TowerID 
		if (poNetData.Del(ref _CS_FMTOWER_ENTERLEVEL_REQ.m_TowerID) == -1)
		{
			return null;
		}

		// 获取 BattleType 
		if (poNetData.Del(ref _CS_FMTOWER_ENTERLEVEL_REQ.m_BattleType) == -1)
		{
			return null;
		}

		// 获取 IsSaoDang 
		if (poNetData.Del(ref _CS_FMTOWER_ENTERLEVEL_REQ.m_IsSaoDang) == -1)
		{
			return null;
		}

		return _CS_FMTOWER_ENTERLEVEL_REQ;
	}

	/// <summary>
	/// Writes Result, LevelID and IsSaoDang, all scalars with no nested structure.
	/// </summary>
	public static int EncodeSC_FMTOWER_ENTERLEVEL_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_FMTOWER_ENTERLEVEL_ACK _SC_FMTOWER_ENTERLEVEL_ACK = (CliProto.SC_FMTOWER_ENTERLEVEL_ACK)msg;

		// 获取 Result 
		if (poNetData.Add(_SC_FMTOWER_ENTERLEVEL_ACK.m_Result) == -1)
		{
			return -1;
		}

		// 获取 LevelID 
		if (poNetData.Add(_SC_FMTOWER_ENTERLEVEL_ACK.m_LevelID) == -1)
		{
			return -1;
		}

		// 获取 IsSaoDang 
		if (poNetData.Add(_SC_FMTOWER_ENTERLEVEL_ACK.m_IsSaoDang) == -1)
		{
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads Result, LevelID and IsSaoDang; a short read at any step returns null.
	/// </summary>
	public static CMessage DecodeSC_FMTOWER_ENTERLEVEL_ACK(ref CNetData poNetData)
	{
		CliProto.SC_FMTOWER_ENTERLEVEL_ACK _SC_FMTOWER_ENTERLEVEL_ACK = new CliProto.SC_FMTOWER_ENTERLEVEL_ACK();

		// 获取 Result 
		if (poNetData.Del(ref _SC_FMTOWER_ENTERLEVEL_ACK.m_Result) == -1)
		{
			return null;
		}

		// 获取 LevelID 
		if (poNetData.Del(ref _SC_FMTOWER_ENTERLEVEL_ACK.m_LevelID) == -1)
		{
			return null;
		}

		// 获取 IsSaoDang 
		if (poNetData.Del(ref _SC_FMTOWER_ENTERLEVEL_ACK.m_IsSaoDang) == -1)
		{
			return null;
		}

		return _SC_FMTOWER_ENTERLEVEL_ACK;
	}

	/// <summary>
	/// Carries a single Result field.
	/// </summary>
	public static int EncodeCS_FMTOWER_RESULT_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_FMTOWER_RESULT_REQ _CS_FMTOWER_RESULT_REQ = (CliProto.CS_FMTOWER_RESULT_REQ)msg;

		// 获取 Result 
		if (poNetData.Add(_CS_FMTOWER_RESULT_REQ.m_Result) == -1)
		{
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the single Result field.
	/// </summary>
	public static CMessage DecodeCS_FMTOWER_RESULT_REQ(ref CNetData poNetData)
	{
		CliProto.CS_FMTOWER_RESULT_REQ _CS_FMTOWER_RESULT_REQ = new CliProto.CS_FMTOWER_RESULT_REQ();

		// 获取 Result 
		if (poNetData.Del(ref _CS_FMTOWER_RESULT_REQ.m_Result) == -1)
		{
			return null;
		}

		return _CS_FMTOWER_RESULT_REQ;
	}

	/// <summary>
	/// Order is Result, the battle info, IsSaoDang, CurGetStar, FMMoney, then the item list through
	/// HeaderProto.EncodeSXITEMS. The nested battle info sits between two scalars here, unlike the
	/// other tower acks, where it comes last.
	/// </summary>
	public static int EncodeSC_FMTOWER_RESULT_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_FMTOWER_RESULT_ACK _SC_FMTOWER_RESULT_ACK = (CliProto.SC_FMTOWER_RESULT_ACK)msg;

		// 获取 Result 
		if (poNetData.Add(_SC_FMTOWER_RESULT_ACK.m_Result) == -1)
		{
			return -1;
		}

		// 获取 Cur 
		HeaderProto.EncodeSFMTowerBattleInfo(_SC_FMTOWER_RESULT_ACK.m_Cur,ref poNetData);

		// 获取 IsSaoDang 
		if (poNetData.Add(_SC_FMTOWER_RESULT_ACK.m_IsSaoDang) == -1)
		{
			return -1;
		}

		// 获取 CurGetStar 
		if (poNetData.Add(_SC_FMTOWER_RESULT_ACK.m_CurGetStar) == -1)
		{
			return -1;
		}

		// 获取 FMMoney 
		if (poNetData.Add(_SC_FMTOWER_RESULT_ACK.m_FMMoney) == -1)
		{
			return -1;
		}

		// 获取 Items 
		HeaderProto.EncodeSXITEMS(_SC_FMTOWER_RESULT_ACK.m_Items,ref poNetData);

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Mirrors EncodeSC_FMTOWER_RESULT_ACK: the battle info is decoded between Result and
	/// IsSaoDang, and the items are decoded last.
	/// </summary>
	public static CMessage DecodeSC_FMTOWER_RESULT_ACK(ref CNetData poNetData)
	{
		CliProto.SC_FMTOWER_RESULT_ACK _SC_FMTOWER_RESULT_ACK = new CliProto.SC_FMTOWER_RESULT_ACK();

		// 获取 Result 
		if (poNetData.Del(ref _SC_FMTOWER_RESULT_ACK.m_Result) == -1)
		{
			return null;
		}

		// 获取 Cur 
		_SC_FMTOWER_RESULT_ACK.m_Cur = (HeaderProto.SFMTowerBattleInfo)HeaderProto.DecodeSFMTowerBattleInfo(ref poNetData);

		// 获取 IsSaoDang 
		if (poNetData.Del(ref _SC_FMTOWER_RESULT_ACK.m_IsSaoDang) == -1)
		{
			return null;
		}

		// 获取 CurGetStar 
		if (poNetData.Del(ref _SC_FMTOWER_RESULT_ACK.m_CurGetStar) == -1)
		{
			return null;
		}

		// 获取 FMMoney 
		if (poNetData.Del(ref _SC_FMTOWER_RESULT_ACK.m_FMMoney) == -1)
		{
			return null;
		}

		// 获取 Items 
		_SC_FMTOWER_RESULT_ACK.m_Items = (HeaderProto.SXITEMS)HeaderProto.DecodeSXITEMS(ref poNetData);
		return _SC_FMTOWER_RESULT_ACK;
	}

	/// <summary>
	/// Carries a single field named Result even though it is a request.
	/// </summary>
	public static int EncodeCS_FMTOWER_FRESH_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_FMTOWER_FRESH_REQ _CS_FMTOWER_FRESH_REQ = (CliProto.CS_FMTOWER_FRESH_REQ)msg;

		// 获取 Result 
		if (poNetData.Add(_CS_FMTOWER_FRESH_REQ.m_Result) == -1)
		{
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the single Result field of the request.
	/// </summary>
	public static CMessage DecodeCS_FMTOWER_FRESH_REQ(ref CNetData poNetData)
	{
		CliProto.CS_FMTOWER_FRESH_REQ _CS_FMTOWER_FRESH_REQ = new CliProto.CS_FMTOWER_FRESH_REQ();

		// 获取 Result 
		if (poNetData.Del(ref _CS_FMTOWER_FRESH_REQ.m_Result) == -1)
		{
			return null;
		}

		return _CS_FMTOWER_FRESH_REQ;
	}

	/// <summary>
	/// Writes only Result.
	/// </summary>
	public static int EncodeSC_FMTOWER_FRESH_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_FMTOWER_FRESH_ACK _SC_FMTOWER_FRESH_ACK = (CliProto.SC_FMTOWER_FRESH_ACK)msg;

		// 获取 Result 
		if (poNetData.Add(_SC_FMTOWER_FRESH_ACK.m_Result) == -1)
		{
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads only Result.
	/// </summary>
	public static CMessage DecodeSC_FMTOWER_FRESH_ACK(ref CNetData poNetData)
	{
		CliProto.SC_FMTOWER_FRESH_ACK _SC_FMTOWER_FRESH_ACK = new CliProto.SC_FMTOWER_FRESH_ACK();

		// 获取 Result 
		if (poNetData.Del(ref _SC_FMTOWER_FRESH_ACK.m_Result) == -1)
		{
			return null;
		}

		return _SC_FMTOWER_FRESH_ACK;
	}

	/// <summary>
	/// Carries the single BuyTimes value.
	/// </summary>
	public static int EncodeCS_FMTOWER_BUY_TIME_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_FMTOWER_BUY_TIME_REQ _CS_FMTOWER_BUY_TIME_REQ = (CliProto.CS_FMTOWER_BUY_TIME_REQ)msg;

		// 获取 BuyTimes 
		if (poNetData.Add(_CS_FMTOWER_BUY_TIME_REQ.m_BuyTimes) == -1)
		{
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads BuyTimes and returns null if it is missing.
	/// </summary>
	public static CMessage DecodeCS_FMTOWER_BUY_TIME_REQ(ref CNetData poNetData)
	{
		CliProto.CS_FMTOWER_BUY_TIME_REQ _CS_FMTOWER_BUY_TIME_REQ = new CliProto.CS_FMTOWER_BUY_TIME_REQ();

		// 获取 BuyTimes 
		if (poNetData.Del(ref _CS_FMTOWER_BUY_TIME_REQ.m_BuyTimes) == -1)
		{
			return null;
		}

		return _CS_FMTOWER_BUY_TIME_REQ;
	}

	/// <summary>
	/// Writes Result, BuyTimesLeft and AlreadyBuys in that order.
	/// </summary>
	public static int EncodeSC_FMTOWER_BUY_TIME_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_FMTOWER_BUY_TIME_ACK _SC_FMTOWER_BUY_TIME_ACK = (CliProto.SC_FMTOWER_BUY_TIME_ACK)msg;

		// 获取 Result 
		if (poNetData.Add(_SC_FMTOWER_BUY_TIME_ACK.m_Result) == -1)
		{
			return -1;
		}

		// 获取 BuyTimesLeft 
		if (poNetData.Add(_SC_FMTOWER_BUY_TIME_ACK.m_BuyTimesLeft) == -1)
		{
			return -1;
		}

		// 获取 AlreadyBuys 
		if (poNetData.Add(_SC_FMTOWER_BUY_TIME_ACK.m_AlreadyBuys) == -1)
		{
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads Result, BuyTimesLeft and AlreadyBuys in the order the encoder writes them.
	/// </summary>
	public static CMessage DecodeSC_FMTOWER_BUY_TIME_ACK(ref CNetData poNetData)
	{
		CliProto.SC_FMTOWER_BUY_TIME_ACK _SC_FMTOWER_BUY_TIME_ACK = new CliProto.SC_FMTOWER_BUY_TIME_ACK();

		// 获取 Result 
		if (poNetData.Del(ref _SC_FMTOWER_BUY_TIME_ACK.m_Result) == -1)
		{
			return null;
		}

		// 获取 BuyTimesLeft 
		if (poNetData.Del(ref _SC_FMTOWER_BUY_TIME_ACK.m_BuyTimesLeft) == -1)
		{
			return null;
		}

		// 获取 AlreadyBuys 
		if (poNetData.Del(ref _SC_FMTOWER_BUY_TIME_ACK.m_AlreadyBuys) == -1)
		{
			return null;
		}

		return _SC_FMTOWER_BUY_TIME_ACK;
	}

	/// <summary>
	/// No fields: nothing is appended, and the returned length reflects whatever poNetData already
	/// held.
	/// </summary>
	public static int EncodeCS_FMTOWER_STEP_NEXT_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_FMTOWER_STEP_NEXT_REQ _CS_FMTOWER_STEP_NEXT_REQ = (CliProto.CS_FMTOWER_STEP_NEXT_REQ)msg;

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// No fields: nothing is read, and an empty instance is returned.
	/// </summary>
	public static CMessage DecodeCS_FMTOWER_STEP_NEXT_REQ(ref CNetData poNetData)
	{
		CliProto.CS_FMTOWER_STEP_NEXT_REQ _CS_FMTOWER_STEP_NEXT_REQ = new CliProto.CS_FMTOWER_STEP_NEXT_REQ();

		return _CS_FMTOWER_STEP_NEXT_REQ;
	}

	/// <summary>
	/// Writes Result, then the current battle info.
	/// </summary>
	public static int EncodeSC_FMTOWER_STEP_NEXT_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_FMTOWER_STEP_NEXT_ACK _SC_FMTOWER_STEP_NEXT_ACK = (CliProto.SC_FMTOWER_STEP_NEXT_ACK)msg;

		// 获取 Result 
		if (poNetData.Add(_SC_FMTOWER_STEP_NEXT_ACK.m_Result) == -1)
		{
			return -1;
		}

		// 获取 Cur 
		HeaderProto.EncodeSFMTowerBattleInfo(_SC_FMTOWER_STEP_NEXT_ACK.m_Cur,ref poNetData);

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads Result, then decodes the current battle info through HeaderProto.
	/// </summary>
	public static CMessage DecodeSC_FMTOWER_STEP_NEXT_ACK(ref CNetData poNetData)
	{
		CliProto.SC_FMTOWER_STEP_NEXT_ACK _SC_FMTOWER_STEP_NEXT_ACK = new CliProto.SC_FMTOWER_STEP_NEXT_ACK();

		// 获取 Result 
		if (poNetData.Del(ref _SC_FMTOWER_STEP_NEXT_ACK.m_Result) == -1)
		{
			return null;
		}

		// 获取 Cur 
		_SC_FMTOWER_STEP_NEXT_ACK.m_Cur = (HeaderProto.SFMTowerBattleInfo)HeaderProto.DecodeSFMTowerBattleInfo(ref poNetData);
		return _SC_FMTOWER_STEP_NEXT_ACK;
	}

	/// <summary>
	/// Writes ShopType, RemainTimeMS and NotifyState.
	/// </summary>
	public static int EncodeSC_COMMON_SHOP_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_COMMON_SHOP_NTF _SC_COMMON_SHOP_NTF = (CliProto.SC_COMMON_SHOP_NTF)msg;

		// 获取 ShopType 
		if (poNetData.Add(_SC_COMMON_SHOP_NTF.m_ShopType) == -1)
		{
			return -1;
		}

		// 获取 RemainTimeMS 
		if (poNetData.Add(_SC_COMMON_SHOP_NTF.m_RemainTimeMS) == -1)
		{
			return -1;
		}

		// 获取 NotifyState 
		if (poNetData.Add(_SC_COMMON_SHOP_NTF.m_NotifyState) == -1)
		{
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads ShopType, RemainTimeMS and NotifyState in encoder order.
	/// </summary>
	public static CMessage DecodeSC_COMMON_SHOP_NTF(ref CNetData poNetData)
	{
		CliProto.SC_COMMON_SHOP_NTF _SC_COMMON_SHOP_NTF = new CliProto.SC_COMMON_SHOP_NTF();

		// 获取 ShopType 
		if (poNetData.Del(ref _SC_COMMON_SHOP_NTF.m_ShopType) == -1)
		{
			return null;
		}

		// 获取 RemainTimeMS 
		if (poNetData.Del(ref _SC_COMMON_SHOP_NTF.m_RemainTimeMS) == -1)
		{
			return null;
		}

		// 获取 NotifyState 
		if (poNetData.Del(ref _SC_COMMON_SHOP_NTF.m_NotifyState) == -1)
		{
			return null;
		}

		return _SC_COMMON_SHOP_NTF;
	}

	/// <summary>
	/// Carries only ShopType.
	/// </summary>
	public static int EncodeCS_COMMON_SHOP_GOODS_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_COMMON_SHOP_GOODS_REQ _CS_COMMON_SHOP_GOODS_REQ = (CliProto.CS_COMMON_SHOP_GOODS_REQ)msg;

		// 获取 ShopType 
		if (poNetData.Add(_CS_COMMON_SHOP_GOODS_REQ.m_ShopType) == -1)
		{
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the single ShopType.
	/// </summary>
	public static CMessage DecodeCS_COMMON_SHOP_GOODS_REQ(ref CNetData poNetData)
	{
		CliProto.CS_COMMON_SHOP_GOODS_REQ _CS_COMMON_SHOP_GOODS_REQ = new CliProto.CS_COMMON_SHOP_GOODS_REQ();

		// 获取 ShopType 
		if (poNetData.Del(ref _CS_COMMON_SHOP_GOODS_REQ.m_ShopType) == -1)
		{
			return null;
		}

		return _CS_COMMON_SHOP_GOODS_REQ;
	}

	/// <summary>
	/// Encodes one shop slot as Pos, UID, Bought. Note that CS_COMMON_SHOP_BUY_REQ writes UID
	/// before Pos, so the two layouts differ.
	/// </summary>
	public static int EncodeSCommonItemInfo(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SCommonItemInfo _SCommonItemInfo = (CliProto.SCommonItemInfo)msg;

		// 获取 Pos 
		if (poNetData.Add(_SCommonItemInfo.m_Pos) == -1)
		{
			return -1;
		}

		// 获取 UID 
		if (poNetData.Add(_SCommonItemInfo.m_UID) == -1)
		{
			return -1;
		}

		// 获取 Bought 
		if (poNetData.Add(_SCommonItemInfo.m_Bought) == -1)
		{
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Decodes one shop slot; DecodeSC_COMMON_SHOP_GOODS_ACK stores each result in m_SecretItems.
	/// </summary>
	public static CMessage DecodeSCommonItemInfo(ref CNetData poNetData)
	{
		CliProto.SCommonItemInfo _SCommonItemInfo = new CliProto.SCommonItemInfo();

		// 获取 Pos 
		if (poNetData.Del(ref _SCommonItemInfo.m_Pos) == -1)
		{
			return null;
		}

		// 获取 UID 
		if (poNetData.Del(ref _SCommonItemInfo.m_UID) == -1)
		{
			return null;
		}

		// 获取 Bought 
		if (poNetData.Del(ref _SCommonItemInfo.m_Bought) == -1)
		{
			return null;
		}

		return _SCommonItemInfo;
	}

	/// <summary>
	/// Writes five scalars, ItemCount, that many SCommonItemInfo entries, and then
	/// VIPFreeRefreshCount after the list.
	/// </summary>
	public static int EncodeSC_COMMON_SHOP_GOODS_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_COMMON_SHOP_GOODS_ACK _SC_COMMON_SHOP_GOODS_ACK = (CliProto.SC_COMMON_SHOP_GOODS_ACK)msg;

		// 获取 ShopType 
		if (poNetData.Add(_SC_COMMON_SHOP_GOODS_ACK.m_ShopType) == -1)
		{
			return -1;
		}

		// 获取 NotifyState 
		if (poNetData.Add(_SC_COMMON_SHOP_GOODS_ACK.m_NotifyState) == -1)
		{
			return -1;
		}

		// 获取 Result 
		if (poNetData.Add(_SC_COMMON_SHOP_GOODS_ACK.m_Result) == -1)
		{
			return -1;
		}

		// 获取 RefreshRemainTimeMS 
		if (poNetData.Add(_SC_COMMON_SHOP_GOODS_ACK.m_RefreshRemainTimeMS) == -1)
		{
			return -1;
		}

		// 获取 RefreshedCount 
		if (poNetData.Add(_SC_COMMON_SHOP_GOODS_ACK.m_RefreshedCount) == -1)
		{
			return -1;
		}

		// 获取 ItemCount 
		if (poNetData.Add(_SC_COMMON_SHOP_GOODS_ACK.m_ItemCount) == -1)
		{
			return -1;
		}

		// ItemCount is bounded by MAX_MONSTER_IN_LEVEL, the same constant that caps the loop, so
		// the loop never goes past that many entries.
		if (_SC_COMMON_SHOP_GOODS_ACK.m_ItemCount > MAX_MONSTER_IN_LEVEL || _SC_COMMON_SHOP_GOODS_ACK.m_ItemCount < 0)
		{
			return -1;
		}

		// 获取 SecretItems 
		for (int i = 0; i<MAX_MONSTER_IN_LEVEL; i++)
		{
			if (i >= _SC_COMMON_SHOP_GOODS_ACK.m_ItemCount)
			{
				break;
			}

			EncodeSCommonItemInfo(_SC_COMMON_SHOP_GOODS_ACK.m_SecretItems[i],ref poNetData);
		}

		// 获取 VIPFreeRefreshCount 
		if (poNetData.Add(_SC_COMMON_SHOP_GOODS_ACK.m_VIPFreeRefreshCount) == -1)
		{
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the five header scalars and ItemCount, decodes ItemCount shop slots, then reads
	/// VIPFreeRefreshCount.
	/// </summary>
	public static CMessage DecodeSC_COMMON_SHOP_GOODS_ACK(ref CNetData poNetData)
	{
		CliProto.SC_COMMON_SHOP_GOODS_ACK _SC_COMMON_SHOP_GOODS_ACK = new CliProto.SC_COMMON_SHOP_GOODS_ACK();

		// 获取 ShopType 
		if (poNetData.Del(ref _SC_COMMON_SHOP_GOODS_ACK.m_ShopType) == -1)
		{
			return null;
		}

		// 获取 NotifyState 
		if (poNetData.Del(ref _SC_COMMON_SHOP_GOODS_ACK.m_NotifyState) == -1)
		{
			return null;
		}

		// 获取 Result 
		if (poNetData.Del(ref _SC_COMMON_SHOP_GOODS_ACK.m_Result) == -1)
		{
			return null;
		}

		// 获取 RefreshRemainTimeMS 
		if (poNetData.Del(ref _SC_COMMON_SHOP_GOODS_ACK.m_RefreshRemainTimeMS) == -1)
		{
			return null;
		}

		// 获取 RefreshedCount 
		if (poNetData.Del(ref _SC_COMMON_SHOP_GOODS_ACK.m_RefreshedCount) == -1)
		{
			return null;
		}

		// 获取 ItemCount 
		if (poNetData.Del(ref _SC_COMMON_SHOP_GOODS_ACK.m_ItemCount) == -1)
		{
			return null;
		}

		// Same bound as the encoder; an out-of-range ItemCount returns null before any slot is
		// decoded.
		if (_SC_COMMON_SHOP_GOODS_ACK.m_ItemCount > MAX_MONSTER_IN_LEVEL || _SC_COMMON_SHOP_GOODS_ACK.m_ItemCount < 0)
		{
			return null;
		}

		// 获取 SecretItems 
		for (int i=0; i<MAX_MONSTER_IN_LEVEL; i++)
		{
			if (i >= _SC_COMMON_SHOP_GOODS_ACK.m_ItemCount)
			{
				break;
			}

			// Slots from ItemCount upward are not assigned here.
			_SC_COMMON_SHOP_GOODS_ACK.m_SecretItems[i] = (CliProto.SCommonItemInfo)DecodeSCommonItemInfo(ref poNetData);
		}

		// 获取 VIPFreeRefreshCount 
		if (poNetData.Del(ref _SC_COMMON_SHOP_GOODS_ACK.m_VIPFreeRefreshCount) == -1)
		{
			return null;
		}

		return _SC_COMMON_SHOP_GOODS_ACK;
	}

	/// <summary>
	/// Writes ShopType, UID, Pos and ExtraData in that order.
	/// </summary>
	public static int EncodeCS_COMMON_SHOP_BUY_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_COMMON_SHOP_BUY_REQ _CS_COMMON_SHOP_BUY_REQ = (CliProto.CS_COMMON_SHOP_BUY_REQ)msg;

		// 获取 ShopType 
		if (poNetData.Add(_CS_COMMON_SHOP_BUY_REQ.m_ShopType) == -1)
		{
			return -1;
		}

		// 获取 UID 
		if (poNetData.Add(_CS_COMMON_SHOP_BUY_REQ.m_UID) == -1)
		{
			return -1;
		}

		// 获取 Pos 
		if (poNetData.Add(_CS_COMMON_SHOP_BUY_REQ.m_Pos) == -1)
		{
			return -1;
		}

		// 获取 ExtraData 
		if (poNetData.Add(_CS_COMMON_SHOP_BUY_REQ.m_ExtraData) == -1)
		{
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads ShopType, UID, Pos and ExtraData in that order.
	/// </summary>
	public static CMessage DecodeCS_COMMON_SHOP_BUY_REQ(ref CNetData poNetData)
	{
		CliProto.CS_COMMON_SHOP_BUY_REQ _CS_COMMON_SHOP_BUY_REQ = new CliProto.CS_COMMON_SHOP_BUY_REQ();

		// 获取 ShopType 
		if (poNetData.Del(ref _CS_COMMON_SHOP_BUY_REQ.m_ShopType) == -1)
		{
			return null;
		}

		// 获取 UID 
		if (poNetData.Del(ref _CS_COMMON_SHOP_BUY_REQ.m_UID) == -1)
		{
			return null;
		}

		// 获取 Pos 
		if (poNetData.Del(ref _CS_COMMON_SHOP_BUY_REQ.m_Pos) == -1)
		{
			return null;
		}

		// 获取 ExtraData 
		if (poNetData.Del(ref _CS_COMMON_SHOP_BUY_REQ.m_ExtraData) == -1)
		{
			return null;
		}

		return _CS_COMMON_SHOP_BUY_REQ;
	}

	/// <summary>
	/// Writes ShopType, Result, UID, Pos, ExtraData, ItemCount, then up to three SGoodsInfo
	/// entries.
	/// </summary>
	public static int EncodeSC_COMMON_SHOP_BUY_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_COMMON_SHOP_BUY_ACK _SC_COMMON_SHOP_BUY_ACK = (CliProto.SC_COMMON_SHOP_BUY_ACK)msg;

		// 获取 ShopType 
		if (poNetData.Add(_SC_COMMON_SHOP_BUY_ACK.m_ShopType) == -1)
		{
			return -1;
		}

		// 获取 Result 
		if (poNetData.Add(_SC_COMMON_SHOP_BUY_ACK.m_Result) == -1)
		{
			return -1;
		}

		// 获取 UID 
		if (poNetData.Add(_SC_COMMON_SHOP_BUY_ACK.m_UID) == -1)
		{
			return -1;
		}

		// 获取 Pos 
		if (poNetData.Add(_SC_COMMON_SHOP_BUY_ACK.m_Pos) == -1)
		{
			return -1;
		}

		// 获取 ExtraData 
		if (poNetData.Add(_SC_COMMON_SHOP_BUY_ACK.m_ExtraData) == -1)
		{
			return -1;
		}

		// 获取 ItemCount 
		if (poNetData.Add(_SC_COMMON_SHOP_BUY_ACK.m_ItemCount) == -1)
		{
			return -1;
		}

		// At most 3 entries are allowed: an ItemCount of 4 or below 0 returns -1.
		if (_SC_COMMON_SHOP_BUY_ACK.m_ItemCount > 3 || _SC_COMMON_SHOP_BUY_ACK.m_ItemCount < 0)
		{
			return -1;
		}

		// 获取 Items 
		for (int i = 0; i<3; i++)
		{
			if (i >= _SC_COMMON_SHOP_BUY_ACK.m_ItemCount)
			{
				break;
			}

			EncodeSGoodsInfo(_SC_COMMON_SHOP_BUY_ACK.m_Items[i],ref poNetData);
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the six scalars, checks ItemCount against 0 to 3, then decodes that many SGoodsInfo
	/// entries.
	/// </summary>
	public static CMessage DecodeSC_COMMON_SHOP_BUY_ACK(ref CNetData poNetData)
	{
		CliProto.SC_COMMON_SHOP_BUY_ACK _SC_COMMON_SHOP_BUY_ACK = new CliProto.SC_COMMON_SHOP_BUY_ACK();

		// 获取 ShopType 
		if (poNetData.Del(ref _SC_COMMON_SHOP_BUY_ACK.m_ShopType) == -1)
		{
			return null;
		}

		// 获取 Result 
		if (poNetData.Del(ref _SC_COMMON_SHOP_BUY_ACK.m_Result) == -1)
		{
			return null;
		}

		// 获取 UID 
		if (poNetData.Del(ref _SC_COMMON_SHOP_BUY_ACK.m_UID) == -1)
		{
			return null;
		}

		// 获取 Pos 
		if (poNetData.Del(ref _SC_COMMON_SHOP_BUY_ACK.m_Pos) == -1)
		{
			return null;
		}

		// 获取 ExtraData 
		if (poNetData.Del(ref _SC_COMMON_SHOP_BUY_ACK.m_ExtraData) == -1)
		{
			return null;
		}

		// 获取 ItemCount 
		if (poNetData.Del(ref _SC_COMMON_SHOP_BUY_ACK.m_ItemCount) == -1)
		{
			return null;
		}

		// Same 0 to 3 bound as the encoder; anything outside it returns null.
		if (_SC_COMMON_SHOP_BUY_ACK.m_ItemCount > 3 || _SC_COMMON_SHOP_BUY_ACK.m_ItemCount < 0)
		{
			return null;
		}

		// 获取 Items 
		for (int i=0; i<3; i++)
		{
			if (i >= _SC_COMMON_SHOP_BUY_ACK.m_ItemCount)
			{
				break;
			}

			// Entries past ItemCount are left unassigned, so readers should stop at m_ItemCount.
			_SC_COMMON_SHOP_BUY_ACK.m_Items[i] = (CliProto.SGoodsInfo)DecodeSGoodsInfo(ref poNetData);
		}

		return _SC_COMMON_SHOP_BUY_ACK;
	}

}
