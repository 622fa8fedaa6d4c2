public partial class CliProto
{
 
  	/// <summary>
  	/// Writes m_Enemy first and then the SKYWAR_RESULT through HeaderProto. The decoder reads the
  	/// same two fields in the same order, so any change to one side must be made on the other. The
  	/// only -1 this method returns comes from a failed Add of m_Enemy.
  	/// </summary>
  	public static int EncodeCS_SKY_RANK_REVENGE_RESULT_RPT(CMessage msg, ref CNetData poNetData)
	{
		CS_SKY_RANK_REVENGE_RESULT_RPT tMsg = (CS_SKY_RANK_REVENGE_RESULT_RPT)msg;
		if (poNetData.Add(tMsg.m_Enemy) == -1)
		{
			return -1;
		}
		// The result is appended right after m_Enemy, and the length returned is whatever
		// GetDataLen reports once both are in the buffer.
		HeaderProto.EncodeSKYWAR_RESULT(tMsg.m_Result, ref poNetData);
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Mirrors the encoder: m_Enemy first, then the result. A failed read of m_Enemy gives null,
	/// which callers must treat as a decode failure rather than an empty message.
	/// </summary>
	public static CMessage DecodeCS_SKY_RANK_REVENGE_RESULT_RPT(ref CNetData poNetData)
	{
		CS_SKY_RANK_REVENGE_RESULT_RPT tMsg = new CS_SKY_RANK_REVENGE_RESULT_RPT();
		if (poNetData.Del(ref tMsg.m_Enemy) == -1)
		{
			return null;
		}
		// Casting the decoded value to the SKYWAR_RESULT enum does not check that it names a
		// defined member, so an unknown number passes through as-is.
		tMsg.m_Result = (HeaderProto.SKYWAR_RESULT)HeaderProto.DecodeSKYWAR_RESULT(ref poNetData);
		return tMsg;
	}
  	/// <summary>
  	/// The whole payload is the single m_Rank field, written with Add and read back with Del.
  	/// </summary>
  	public static int EncodeCS_SKY_RANK_WORSHIP_RPT(CMessage msg, ref CNetData poNetData)
	{
		CS_SKY_RANK_WORSHIP_RPT tMsg = (CS_SKY_RANK_WORSHIP_RPT)msg;
		if (poNetData.Add(tMsg.m_Rank) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_SKY_RANK_WORSHIP_RPT(ref CNetData poNetData)
	{
		CS_SKY_RANK_WORSHIP_RPT tMsg = new CS_SKY_RANK_WORSHIP_RPT();
		if (poNetData.Del(ref tMsg.m_Rank) == -1)
		{
			return null;
		}
		return tMsg;
	}
  	/// <summary>
  	/// The payload is one m_ShopID. BUY_ACK below has the identical layout, so on the wire the two
  	/// differ only in which codec handles them.
  	/// </summary>
  	public static int EncodeCS_SKY_RANK_BUY_RPT(CMessage msg, ref CNetData poNetData)
	{
		CS_SKY_RANK_BUY_RPT tMsg = (CS_SKY_RANK_BUY_RPT)msg;
		if (poNetData.Add(tMsg.m_ShopID) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_SKY_RANK_BUY_RPT(ref CNetData poNetData)
	{
		CS_SKY_RANK_BUY_RPT tMsg = new CS_SKY_RANK_BUY_RPT();
		if (poNetData.Del(ref tMsg.m_ShopID) == -1)
		{
			return null;
		}
		return tMsg;
	}
  	/// <summary>
  	/// Same one-field layout as CS_SKY_RANK_BUY_RPT: only m_ShopID is carried.
  	/// </summary>
  	public static int EncodeCS_SKY_RANK_BUY_ACK(CMessage msg, ref CNetData poNetData)
	{
		CS_SKY_RANK_BUY_ACK tMsg = (CS_SKY_RANK_BUY_ACK)msg;
		if (poNetData.Add(tMsg.m_ShopID) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_SKY_RANK_BUY_ACK(ref CNetData poNetData)
	{
		CS_SKY_RANK_BUY_ACK tMsg = new CS_SKY_RANK_BUY_ACK();
		if (poNetData.Del(ref tMsg.m_ShopID) == -1)
		{
			return null;
		}
		return tMsg;
	}	public static int EncodeSC_SKY_CARD_NTF(CMessage msg, ref CNetData poNetData)
	{
		// Wire order: m_GetCount, up to five card infos, m_TempCount, up to five temp card infos,
		// m_VIPSelectCardCount, then exactly four premium card infos. The decoder depends on this
		// exact sequence.
		SC_SKY_CARD_NTF tMsg = (SC_SKY_CARD_NTF)msg;
		// The count is appended before the range test below, so when that test returns -1 the
		// buffer already holds the count.
		if (poNetData.Add(tMsg.m_GetCount) == -1)
		{
			return -1;
		}
		// Counts must lie in 0..5 to match the fixed loop bound of 5; any other value ends
		// encoding with -1.
		if ((tMsg.m_GetCount > 5) || (tMsg.m_GetCount < 0))
		{
			return -1;
		}
		// Only entries 0..m_GetCount-1 are written. For example, m_GetCount = 3 writes
		// m_CardInfos[0], [1] and [2] and breaks at i = 3, so the array needs at least m_GetCount
		// elements.
		for (int i = 0; i < 5; ++i)
		{
			if (i >= tMsg.m_GetCount)
			{
				break;
			}
			EncodeSLevelSelectCardInfo(tMsg.m_CardInfos[i], ref poNetData);
		}
		if (poNetData.Add(tMsg.m_TempCount) == -1)
		{
			return -1;
		}
		// The same 0..5 rule applies to the temporary list, which is checked independently of
		// m_GetCount.
		if ((tMsg.m_TempCount > 5) || (tMsg.m_TempCount < 0))
		{
			return -1;
		}
		// Writes m_TempCount entries from m_TempCardInfos. With m_TempCount = 0, the loop breaks
		// at once and nothing follows m_TempCount except the VIP count.
		for (int i = 0; i < 5; ++i)
		{
			if (i >= tMsg.m_TempCount)
			{
				break;
			}
			EncodeSLevelSelectCardInfo(tMsg.m_TempCardInfos[i], ref poNetData);
		}
		if (poNetData.Add(tMsg.m_VIPSelectCardCount) == -1)
		{
			return -1;
		}
		// Four premium entries are always written, whatever m_VIPSelectCardCount holds, so
		// m_PremiumCardInfo needs at least four elements.
		for (int i = 0; i < 4; ++i)
		{
			EncodeSLevelPremiumCardInfo(tMsg.m_PremiumCardInfo[i], ref poNetData);
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_SKY_CARD_NTF(ref CNetData poNetData)
	{
		// Entries are stored by index into the new instance's arrays, so those arrays must already
		// exist with room for five, five and four entries.
		SC_SKY_CARD_NTF tMsg = new SC_SKY_CARD_NTF();
		if (poNetData.Del(ref tMsg.m_GetCount) == -1)
		{
			return null;
		}
		// A count outside 0..5 makes the message undecodable: null is returned before any card
		// entry is read.
		if ((tMsg.m_GetCount > 5) || (tMsg.m_GetCount < 0))
		{
			return null;
		}
		// Reads exactly m_GetCount entries. Slots at or beyond that index keep whatever the new
		// instance already holds.
		for (int i = 0; i < 5; ++i)
		{
			if (i >= tMsg.m_GetCount)
			{
				break;
			}
			tMsg.m_CardInfos[i] = (SLevelSelectCardInfo)DecodeSLevelSelectCardInfo(ref poNetData);
		}
		if (poNetData.Del(ref tMsg.m_TempCount) == -1)
		{
			return null;
		}
		// The temporary count gets its own 0..5 check. A bad value here discards the main cards
		// already decoded above.
		if ((tMsg.m_TempCount > 5) || (tMsg.m_TempCount < 0))
		{
			return null;
		}
		for (int i = 0; i < 5; ++i)
		{
			if (i >= tMsg.m_TempCount)
			{
				break;
			}
			tMsg.m_TempCardInfos[i] = (SLevelSelectCardInfo)DecodeSLevelSelectCardInfo(ref poNetData);
		}
		if (poNetData.Del(ref tMsg.m_VIPSelectCardCount) == -1)
		{
			return null;
		}
		// The premium block is fixed at four entries on the wire and is read regardless of
		// m_VIPSelectCardCount.
		for (int i = 0; i < 4; ++i)
		{
			tMsg.m_PremiumCardInfo[i] = (SLevelPremiumCardInfo)DecodeSLevelPremiumCardInfo(ref poNetData);
		}
		return tMsg;
	}
	/// <summary>
	/// The card-open request and its ack below both carry only m_ItemIndex.
	/// </summary>
	public static int EncodeCS_SKY_OPEN_CARD_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_SKY_OPEN_CARD_REQ tMsg = (CS_SKY_OPEN_CARD_REQ)msg;
		if (poNetData.Add(tMsg.m_ItemIndex) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_SKY_OPEN_CARD_REQ(ref CNetData poNetData)
	{
		CS_SKY_OPEN_CARD_REQ tMsg = new CS_SKY_OPEN_CARD_REQ();
		if (poNetData.Del(ref tMsg.m_ItemIndex) == -1)
		{
			return null;
		}
		return tMsg;
	}
	public static int EncodeSC_SKY_OPEN_CARD_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_SKY_OPEN_CARD_ACK tMsg = (SC_SKY_OPEN_CARD_ACK)msg;
		if (poNetData.Add(tMsg.m_ItemIndex) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_SKY_OPEN_CARD_ACK(ref CNetData poNetData)
	{
		SC_SKY_OPEN_CARD_ACK tMsg = new SC_SKY_OPEN_CARD_ACK();
		if (poNetData.Del(ref tMsg.m_ItemIndex) == -1)
		{
			return null;
		}
		return tMsg;
	}
	/// <summary>
	/// No payload. Encoding appends nothing and returns GetDataLen as it stands; decoding only
	/// constructs an empty message and reads nothing.
	/// </summary>
	public static int EncodeCS_SKY_WAR_BUY_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_SKY_WAR_BUY_REQ tMsg = (CS_SKY_WAR_BUY_REQ)msg;
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_SKY_WAR_BUY_REQ(ref CNetData poNetData)
	{
		CS_SKY_WAR_BUY_REQ tMsg = new CS_SKY_WAR_BUY_REQ();
		return tMsg;
	}
	/// <summary>
	/// Also empty on the wire; the message type alone carries the meaning.
	/// </summary>
	public static int EncodeSC_SKY_WAR_BUY_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_SKY_WAR_BUY_ACK tMsg = (SC_SKY_WAR_BUY_ACK)msg;
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_SKY_WAR_BUY_ACK(ref CNetData poNetData)
	{
		SC_SKY_WAR_BUY_ACK tMsg = new SC_SKY_WAR_BUY_ACK();
		return tMsg;
	}
	/// <summary>
	/// An empty request, like the MD and FD base-info requests further down.
	/// </summary>
	public static int EncodeCS_GET_PT_BASEINFO_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_GET_PT_BASEINFO_REQ tMsg = (CS_GET_PT_BASEINFO_REQ)msg;
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_GET_PT_BASEINFO_REQ(ref CNetData poNetData)
	{
		CS_GET_PT_BASEINFO_REQ tMsg = new CS_GET_PT_BASEINFO_REQ();
		return tMsg;
	}
	/// <summary>
	/// Three fields in the order m_Times, m_Buys, m_Pass. The MD and FD base-info acks use the same
	/// layout, so a change to one usually needs matching changes to the others.
	/// </summary>
	public static int EncodeSC_GET_PT_BASEINFO_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_GET_PT_BASEINFO_ACK tMsg = (SC_GET_PT_BASEINFO_ACK)msg;
		if (poNetData.Add(tMsg.m_Times) == -1)
		{
			return -1;
		}
		if (poNetData.Add(tMsg.m_Buys) == -1)
		{
			return -1;
		}
		if (poNetData.Add(tMsg.m_Pass) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Stops at the first failed Del and returns null, discarding any fields already read.
	/// </summary>
	public static CMessage DecodeSC_GET_PT_BASEINFO_ACK(ref CNetData poNetData)
	{
		SC_GET_PT_BASEINFO_ACK tMsg = new SC_GET_PT_BASEINFO_ACK();
		if (poNetData.Del(ref tMsg.m_Times) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref tMsg.m_Buys) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref tMsg.m_Pass) == -1)
		{
			return null;
		}
		return tMsg;
	}
	/// <summary>
	/// The only payload is m_BuyTimes. The MD and FD purchase requests have the same one-field
	/// shape.
	/// </summary>
	public static int EncodeCS_BUY_PT_TIMES_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_BUY_PT_TIMES_REQ tMsg = (CS_BUY_PT_TIMES_REQ)msg;
		if (poNetData.Add(tMsg.m_BuyTimes) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_BUY_PT_TIMES_REQ(ref CNetData poNetData)
	{
		CS_BUY_PT_TIMES_REQ tMsg = new CS_BUY_PT_TIMES_REQ();
		if (poNetData.Del(ref tMsg.m_BuyTimes) == -1)
		{
			return null;
		}
		return tMsg;
	}
	/// <summary>
	/// m_Result precedes m_BuyTimesLeft. The decoder reads them in that order, so swapping them on
	/// one side only would put each value in the other field.
	/// </summary>
	public static int EncodeSC_BUY_PT_TIMES_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_BUY_PT_TIMES_ACK tMsg = (SC_BUY_PT_TIMES_ACK)msg;
		if (poNetData.Add(tMsg.m_Result) == -1)
		{
			return -1;
		}
		if (poNetData.Add(tMsg.m_BuyTimesLeft) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Returns null as soon as either field cannot be read.
	/// </summary>
	public static CMessage DecodeSC_BUY_PT_TIMES_ACK(ref CNetData poNetData)
	{
		SC_BUY_PT_TIMES_ACK tMsg = new SC_BUY_PT_TIMES_ACK();
		if (poNetData.Del(ref tMsg.m_Result) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref tMsg.m_BuyTimesLeft) == -1)
		{
			return null;
		}
		return tMsg;
	}
	/// <summary>
	/// The MD base-info request has no body.
	/// </summary>
	public static int EncodeCS_GET_MD_BASEINFO_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_GET_MD_BASEINFO_REQ tMsg = (CS_GET_MD_BASEINFO_REQ)msg;
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_GET_MD_BASEINFO_REQ(ref CNetData poNetData)
	{
		CS_GET_MD_BASEINFO_REQ tMsg = new CS_GET_MD_BASEINFO_REQ();
		return tMsg;
	}
	/// <summary>
	/// Same three-field layout as the PT ack: m_Times, m_Buys, m_Pass.
	/// </summary>
	public static int EncodeSC_GET_MD_BASEINFO_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_GET_MD_BASEINFO_ACK tMsg = (SC_GET_MD_BASEINFO_ACK)msg;
		if (poNetData.Add(tMsg.m_Times) == -1)
		{
			return -1;
		}
		if (poNetData.Add(tMsg.m_Buys) == -1)
		{
			return -1;
		}
		if (poNetData.Add(tMsg.m_Pass) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Reads the three fields in encode order and gives null on the first failure.
	/// </summary>
	public static CMessage DecodeSC_GET_MD_BASEINFO_ACK(ref CNetData poNetData)
	{
		SC_GET_MD_BASEINFO_ACK tMsg = new SC_GET_MD_BASEINFO_ACK();
		if (poNetData.Del(ref tMsg.m_Times) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref tMsg.m_Buys) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref tMsg.m_Pass) == -1)
		{
			return null;
		}
		return tMsg;
	}
	/// <summary>
	/// Carries just m_BuyTimes, in the same layout as the PT purchase request.
	/// </summary>
	public static int EncodeCS_BUY_MD_TIMES_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_BUY_MD_TIMES_REQ tMsg = (CS_BUY_MD_TIMES_REQ)msg;
		if (poNetData.Add(tMsg.m_BuyTimes) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_BUY_MD_TIMES_REQ(ref CNetData poNetData)
	{
		CS_BUY_MD_TIMES_REQ tMsg = new CS_BUY_MD_TIMES_REQ();
		if (poNetData.Del(ref tMsg.m_BuyTimes) == -1)
		{
			return null;
		}
		return tMsg;
	}
	/// <summary>
	/// m_Result, then m_BuyTimesLeft, matching the PT and FD purchase acks.
	/// </summary>
	public static int EncodeSC_BUY_MD_TIMES_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_BUY_MD_TIMES_ACK tMsg = (SC_BUY_MD_TIMES_ACK)msg;
		if (poNetData.Add(tMsg.m_Result) == -1)
		{
			return -1;
		}
		if (poNetData.Add(tMsg.m_BuyTimesLeft) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_BUY_MD_TIMES_ACK(ref CNetData poNetData)
	{
		SC_BUY_MD_TIMES_ACK tMsg = new SC_BUY_MD_TIMES_ACK();
		if (poNetData.Del(ref tMsg.m_Result) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref tMsg.m_BuyTimesLeft) == -1)
		{
			return null;
		}
		return tMsg;
	}
	/// <summary>
	/// The FD base-info request has no body.
	/// </summary>
	public static int EncodeCS_GET_FD_BASEINFO_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_GET_FD_BASEINFO_REQ tMsg = (CS_GET_FD_BASEINFO_REQ)msg;
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_GET_FD_BASEINFO_REQ(ref CNetData poNetData)
	{
		CS_GET_FD_BASEINFO_REQ tMsg = new CS_GET_FD_BASEINFO_REQ();
		return tMsg;
	}
	/// <summary>
	/// Same m_Times, m_Buys, m_Pass sequence as the PT and MD base-info acks.
	/// </summary>
	public static int EncodeSC_GET_FD_BASEINFO_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_GET_FD_BASEINFO_ACK tMsg = (SC_GET_FD_BASEINFO_ACK)msg;
		if (poNetData.Add(tMsg.m_Times) == -1)
		{
			return -1;
		}
		if (poNetData.Add(tMsg.m_Buys) == -1)
		{
			return -1;
		}
		if (poNetData.Add(tMsg.m_Pass) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Reads the three fields in encode order and gives null on the first failure.
	/// </summary>
	public static CMessage DecodeSC_GET_FD_BASEINFO_ACK(ref CNetData poNetData)
	{
		SC_GET_FD_BASEINFO_ACK tMsg = new SC_GET_FD_BASEINFO_ACK();
		if (poNetData.Del(ref tMsg.m_Times) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref tMsg.m_Buys) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref tMsg.m_Pass) == -1)
		{
			return null;
		}
		return tMsg;
	}
	/// <summary>
	/// Carries only m_BuyTimes.
	/// </summary>
	public static int EncodeCS_BUY_FD_TIMES_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_BUY_FD_TIMES_REQ tMsg = (CS_BUY_FD_TIMES_REQ)msg;
		if (poNetData.Add(tMsg.m_BuyTimes) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_BUY_FD_TIMES_REQ(ref CNetData poNetData)
	{
		CS_BUY_FD_TIMES_REQ tMsg = new CS_BUY_FD_TIMES_REQ();
		if (poNetData.Del(ref tMsg.m_BuyTimes) == -1)
		{
			return null;
		}
		return tMsg;
	}
	/// <summary>
	/// m_Result, then m_BuyTimesLeft.
	/// </summary>
	public static int EncodeSC_BUY_FD_TIMES_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_BUY_FD_TIMES_ACK tMsg = (SC_BUY_FD_TIMES_ACK)msg;
		if (poNetData.Add(tMsg.m_Result) == -1)
		{
			return -1;
		}
		if (poNetData.Add(tMsg.m_BuyTimesLeft) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_BUY_FD_TIMES_ACK(ref CNetData poNetData)
	{
		SC_BUY_FD_TIMES_ACK tMsg = new SC_BUY_FD_TIMES_ACK();
		if (poNetData.Del(ref tMsg.m_Result) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref tMsg.m_BuyTimesLeft) == -1)
		{
			return null;
		}
		return tMsg;
	}

	/////////////////////////公会相关
    // 公会信息请求
	public static int EncodeCS_GUILD_INFO_REQ(CMessage msg, ref CNetData poNetData)
	{
		// The message type alone identifies the request; nothing is appended.
		CS_GUILD_INFO_REQ tMsg = (CS_GUILD_INFO_REQ)msg;
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_GUILD_INFO_REQ(ref CNetData poNetData)
	{
		CS_GUILD_INFO_REQ tMsg = new CS_GUILD_INFO_REQ();
		return tMsg;
	}
	// 公会列表请求
	public static int EncodeCS_GUILD_LIST_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_GUILD_LIST_REQ tMsg = (CS_GUILD_LIST_REQ)msg;
		// The list request body is written entirely by HeaderProto.EncodeSGuildListReq, so its
		// layout is defined there.
		HeaderProto.EncodeSGuildListReq(tMsg.m_Req, ref poNetData);
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_GUILD_LIST_REQ(ref CNetData poNetData)
	{
		CS_GUILD_LIST_REQ tMsg = new CS_GUILD_LIST_REQ();
		// The decoded object is cast to SGuildListReq; the shape being read is set by
		// HeaderProto's decoder.
		tMsg.m_Req = (HeaderProto.SGuildListReq)HeaderProto.DecodeSGuildListReq(ref poNetData);
		return tMsg;
	}
	// 公会列表应答
	public static int EncodeSC_GUILD_LIST_ACK(CMessage msg, ref CNetData poNetData)
	{
		// The nested list ack comes first and the two prices follow it. The decoder must therefore
		// consume the nested structure completely before it reads m_GoldPrice.
		SC_GUILD_LIST_ACK tMsg = (SC_GUILD_LIST_ACK)msg;
		HeaderProto.EncodeSGuildListAck(tMsg.m_Ack, ref poNetData);
		// m_GoldPrice precedes m_CashPrice, and each failed Add returns -1 on its own.
		if (poNetData.Add(tMsg.m_GoldPrice) == -1)
		{
			return -1;
		}
		if (poNetData.Add(tMsg.m_CashPrice) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_GUILD_LIST_ACK(ref CNetData poNetData)
	{
		SC_GUILD_LIST_ACK tMsg = new SC_GUILD_LIST_ACK();
		// Decoding is sequential, so the price reads start exactly where DecodeSGuildListAck
		// stopped.
		tMsg.m_Ack = (HeaderProto.SGuildListAck)HeaderProto.DecodeSGuildListAck(ref poNetData);
		if (poNetData.Del(ref tMsg.m_GoldPrice) == -1)
		{
			return null;
		}
		// A failure on either price gives null, even though the nested ack was already decoded.
		if (poNetData.Del(ref tMsg.m_CashPrice) == -1)
		{
			return null;
		}
		return tMsg;
	}
	// 加入公会请求
	public static int EncodeCS_GUILD_ENTER_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_GUILD_ENTER_REQ tMsg = (CS_GUILD_ENTER_REQ)msg;
		// The enter request is just the SGuildEnterReq structure, written by HeaderProto.
		HeaderProto.EncodeSGuildEnterReq(tMsg.m_Req, ref poNetData);
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_GUILD_ENTER_REQ(ref CNetData poNetData)
	{
		CS_GUILD_ENTER_REQ tMsg = new CS_GUILD_ENTER_REQ();
		tMsg.m_Req = (HeaderProto.SGuildEnterReq)HeaderProto.DecodeSGuildEnterReq(ref poNetData);
		return tMsg;
	}
	// 加入公会应答
	public static int EncodeSC_GUILD_ENTER_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_GUILD_ENTER_ACK tMsg = (SC_GUILD_ENTER_ACK)msg;
		// The enter ack body is the SGuildEnterAck structure alone.
		HeaderProto.EncodeSGuildEnterAck(tMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_GUILD_ENTER_ACK(ref CNetData poNetData)
	{
		SC_GUILD_ENTER_ACK tMsg = new SC_GUILD_ENTER_ACK();
		tMsg.m_Ack = (HeaderProto.SGuildEnterAck)HeaderProto.DecodeSGuildEnterAck(ref poNetData);
		return tMsg;
	}

	public static int EncodeCS_GUILD_CREATE_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_GUILD_CREATE_REQ tMsg = (CS_GUILD_CREATE_REQ)msg;
		// Creation data is written by HeaderProto.EncodeSGuildCreateReq; nothing else is appended.
		HeaderProto.EncodeSGuildCreateReq(tMsg.m_Req, ref poNetData);
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_GUILD_CREATE_REQ(ref CNetData poNetData)
	{
		CS_GUILD_CREATE_REQ tMsg = new CS_GUILD_CREATE_REQ();
		// The cast gives the result of DecodeSGuildCreateReq its SGuildCreateReq type.
		tMsg.m_Req = (HeaderProto.SGuildCreateReq)(HeaderProto.DecodeSGuildCreateReq(ref poNetData));
		return tMsg;
	}

	public static int EncodeSC_GUILD_CREATE_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_GUILD_CREATE_ACK tMsg = (SC_GUILD_CREATE_ACK)msg;
		// The create ack carries only the SGuildCreateAck structure.
		HeaderProto.EncodeSGuildCreateAck(tMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_GUILD_CREATE_ACK(ref CNetData poNetData)
	{
		SC_GUILD_CREATE_ACK tMsg = new SC_GUILD_CREATE_ACK();
		tMsg.m_Ack = (HeaderProto.SGuildCreateAck)(HeaderProto.DecodeSGuildCreateAck(ref poNetData));
		return tMsg;
	}

	// 离开公会请求
	public static int EncodeCS_GUILD_LEAVE_REQ(CMessage msg, ref CNetData poNetData)
	{
		// Leaving needs no body; the ack below carries the outcome.
		CS_GUILD_LEAVE_REQ tMsg = (CS_GUILD_LEAVE_REQ)msg;
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_GUILD_LEAVE_REQ(ref CNetData poNetData)
	{
		CS_GUILD_LEAVE_REQ tMsg = new CS_GUILD_LEAVE_REQ();
		return tMsg;
	}
	// 离开公会应答
	public static int EncodeSC_GUILD_LEAVE_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_GUILD_LEAVE_ACK tMsg = (SC_GUILD_LEAVE_ACK)msg;
		// The leave ack body is the SGuildLeaveAck structure from HeaderProto.
		HeaderProto.EncodeSGuildLeaveAck(tMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_GUILD_LEAVE_ACK(ref CNetData poNetData)
	{
		SC_GUILD_LEAVE_ACK tMsg = new SC_GUILD_LEAVE_ACK();
		tMsg.m_Ack = (HeaderProto.SGuildLeaveAck)HeaderProto.DecodeSGuildLeaveAck(ref poNetData);
		return tMsg;
	}
    // 公会基础信息应答
	public static int EncodeSC_GUILD_BASEINFO_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_GUILD_BASEINFO_ACK tMsg = (SC_GUILD_BASEINFO_ACK)msg;
		// The base-info ack wraps a single SGuildBaseInfo structure.
		HeaderProto.EncodeSGuildBaseInfo(tMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_GUILD_BASEINFO_ACK(ref CNetData poNetData)
	{
		SC_GUILD_BASEINFO_ACK tMsg = new SC_GUILD_BASEINFO_ACK();
		tMsg.m_Ack = (HeaderProto.SGuildBaseInfo)HeaderProto.DecodeSGuildBaseInfo(ref poNetData);
		return tMsg;
	}
	
	// 公会日志请求
	public static int EncodeCS_GUILD_LOG_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_GUILD_LOG_REQ tMsg = (CS_GUILD_LOG_REQ)msg;
		// The log request is empty on the wire.
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_GUILD_LOG_REQ(ref CNetData poNetData)
	{
		CS_GUILD_LOG_REQ tMsg = new CS_GUILD_LOG_REQ();
		return tMsg;
	}

	// 公会日志应答
	public static int EncodeSC_GUILD_LOG_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_GUILD_LOG_ACK tMsg = (SC_GUILD_LOG_ACK)msg;
		// Log entries are encoded inside SGuildLogAck by HeaderProto; this method adds nothing
		// around them.
		HeaderProto.EncodeSGuildLogAck(tMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_GUILD_LOG_ACK(ref CNetData poNetData)
	{
		SC_GUILD_LOG_ACK tMsg = new SC_GUILD_LOG_ACK();
		tMsg.m_Ack = (HeaderProto.SGuildLogAck)HeaderProto.DecodeSGuildLogAck(ref poNetData);
		return tMsg;
	}
	
	// 更改公会宣言请求
	public static int EncodeCS_GUILD_CHANGE_NOTICE_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_GUILD_CHANGE_NOTICE_REQ tMsg = (CS_GUILD_CHANGE_NOTICE_REQ)msg;
		// The new notice travels inside SGuildChangeNoticeReq, so its layout is defined by
		// HeaderProto.
		HeaderProto.EncodeSGuildChangeNoticeReq(tMsg.m_Req, ref poNetData);
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_GUILD_CHANGE_NOTICE_REQ(ref CNetData poNetData)
	{
		CS_GUILD_CHANGE_NOTICE_REQ tMsg = new CS_GUILD_CHANGE_NOTICE_REQ();
		tMsg.m_Req = (HeaderProto.SGuildChangeNoticeReq)HeaderProto.DecodeSGuildChangeNoticeReq(ref poNetData);
		return tMsg;
	}

	// 更改公会宣言应答
	public static int EncodeSC_GUILD_CHANGE_NOTICE_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_GUILD_CHANGE_NOTICE_ACK tMsg = (SC_GUILD_CHANGE_NOTICE_ACK)msg;
		// The notice-change ack body is the SGuildChangeNoticeAck structure alone.
		HeaderProto.EncodeSGuildChangeNoticeAck(tMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_GUILD_CHANGE_NOTICE_ACK(ref CNetData poNetData)
	{
		SC_GUILD_CHANGE_NOTICE_ACK tMsg = new SC_GUILD_CHANGE_NOTICE_ACK();
		tMsg.m_Ack = (HeaderProto.SGuildChangeNoticeAck)HeaderProto.DecodeSGuildChangeNoticeAck(ref poNetData);
		return tMsg;
	}
	
	// 改变公会目标请求
	public static int EncodeCS_GUILD_CHANGE_AIM_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_GUILD_CHANGE_AIM_REQ tMsg = (CS_GUILD_CHANGE_AIM_REQ)msg;
		// The aim-change request body is SGuildChangeAimReq, written by HeaderProto.
		HeaderProto.EncodeSGuildChangeAimReq(tMsg.m_Req, ref poNetData);
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_GUILD_CHANGE_AIM_REQ(ref CNetData poNetData)
	{
		CS_GUILD_CHANGE_AIM_REQ tMsg = new CS_GUILD_CHANGE_AIM_REQ();
		tMsg.m_Req = (HeaderProto.SGuildChangeAimReq)HeaderProto.DecodeSGuildChangeAimReq(ref poNetData);
		return tMsg;
	}

	// 改变公会目标应答
	public static int EncodeSC_GUILD_CHANGE_AIM_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_GUILD_CHANGE_AIM_ACK tMsg = (SC_GUILD_CHANGE_AIM_ACK)msg;
		// The aim-change ack is the SGuildChangeAimAck structure with nothing appended.
		HeaderProto.EncodeSGuildChangeAimAck(tMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_GUILD_CHANGE_AIM_ACK(ref CNetData poNetData)
	{
		SC_GUILD_CHANGE_AIM_ACK tMsg = new SC_GUILD_CHANGE_AIM_ACK();
		tMsg.m_Ack = (HeaderProto.SGuildChangeAimAck)HeaderProto.DecodeSGuildChangeAimAck(ref poNetData);
		return tMsg;
	}

	//进入公会场景请求
	public static int EncodeCS_GUILD_ENTER_SCENE_REQ(CMessage msg, ref CNetData poNetData)
	{
		// The scene-entry request has no body.
		CS_GUILD_ENTER_SCENE_REQ tMsg = (CS_GUILD_ENTER_SCENE_REQ)msg;
		return poNetData.GetDataLen();
	}

	//进入公会场景请求
	public static CMessage DecodeCS_GUILD_ENTER_SCENE_REQ(ref CNetData poNetData)
	{
		CS_GUILD_ENTER_SCENE_REQ tMsg = new CS_GUILD_ENTER_SCENE_REQ();
		return tMsg;
	}

	//进入公会场景应答
	public static int EncodeSC_GUILD_ENTER_SCENE_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_GUILD_ENTER_SCENE_ACK tMsg = (SC_GUILD_ENTER_SCENE_ACK)msg;
		// m_SceneID is written before m_TemplateID; the decoder below reads them in the same
		// order.
		if (poNetData.Add(tMsg.m_SceneID) == -1) {
			return -1;
		}
		if (poNetData.Add(tMsg.m_TemplateID) == -1) {
			return -1;
		}
		return poNetData.GetDataLen();
	}

	//进入公会场景应答
	public static CMessage DecodeSC_GUILD_ENTER_SCENE_ACK(ref CNetData poNetData)
	{
		SC_GUILD_ENTER_SCENE_ACK tMsg = new SC_GUILD_ENTER_SCENE_ACK();
		// Null comes back if either ID cannot be read.
		if (poNetData.Del(ref tMsg.m_SceneID) == -1) {
			return null;
		}
		if (poNetData.Del(ref tMsg.m_TemplateID) == -1) {
			return null;
		}
		return tMsg;
	}

	/// <summary>
	/// The detail request is empty on the wire.
	/// </summary>
	public static int EncodeCS_GUILD_DETAIL_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_GUILD_DETAIL_REQ tMsg = (CS_GUILD_DETAIL_REQ)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_GUILD_DETAIL_REQ(ref CNetData poNetData)
	{
		CS_GUILD_DETAIL_REQ tMsg = new CS_GUILD_DETAIL_REQ();
		return tMsg;
	}

	public static int EncodeSC_GUILD_DETAIL_ACK(CMessage msg, ref CNetData poNetData)
	{
		// The detail ack body is the SGuildDetailAck structure alone, written by HeaderProto.
		SC_GUILD_DETAIL_ACK tMsg = (SC_GUILD_DETAIL_ACK)msg;
		HeaderProto.EncodeSGuildDetailAck(tMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}
	
}
