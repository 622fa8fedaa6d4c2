public partial class CliProto
{
	/// <summary>
	/// Reads the single m_Index field from the buffer and returns null as soon as Del reports -1.
	/// Every decoder in this class follows the same rule: null means the message could not be read,
	/// and any fields already read are dropped with it.
	/// </summary>
	public static CMessage DecodeCS_SHOP_GATCHA_RETRY_REQ(ref CNetData poNetData)
	{
		CS_SHOP_GATCHA_RETRY_REQ loMsg = new CS_SHOP_GATCHA_RETRY_REQ();
		if (poNetData.Del(ref loMsg.m_Index) == -1) 
		{ 
			return null; 
		}
		return loMsg;
	}

	/// <summary>
	/// Writes three fields in this order: result code, index, then the nested item info. Encoders
	/// return -1 on a failed write, otherwise the buffer length GetDataLen reports after the last
	/// write. No field tags are written, so DecodeSC_SHOP_GATCHA_RETRY_ACK must read the fields in
	/// exactly this order.
	/// </summary>
	public static int EncodeSC_SHOP_GATCHA_RETRY_ACK(CMessage msg, ref CNetData poNetData)
	{
		// This cast throws InvalidCastException if msg is a different message type. The caller
		// must pair each message with its own encoder.
		SC_SHOP_GATCHA_RETRY_ACK loMsg = (SC_SHOP_GATCHA_RETRY_ACK) msg;
		if (poNetData.Add(loMsg.m_ResultCode) == -1)
		{
			return -1;
		}
		if (poNetData.Add(loMsg.m_Index) == -1)
		{
			return -1;
		}
		// The nested structure is written by its HeaderProto helper. Its return value is not
		// inspected here, so the result of this method depends only on the two checked writes
		// above.
		HeaderProto.EncodeSBaseItemInfo(loMsg.m_ItemInfo, ref poNetData);
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_SHOP_GATCHA_RETRY_ACK(ref CNetData poNetData)
	{
		SC_SHOP_GATCHA_RETRY_ACK loMsg = new SC_SHOP_GATCHA_RETRY_ACK();
		// Reads the fields in the same order the encoder wrote them. If the first two reads
		// succeed, the item info is read from whatever bytes follow.
		if (poNetData.Del(ref loMsg.m_ResultCode) == -1)
		{
			return null; 
		}
		if (poNetData.Del(ref loMsg.m_Index) == -1) 
		{
			return null; 
		}
		// The helper returns the structure through a cast, so the field takes whatever object
		// DecodeSBaseItemInfo produces.
		loMsg.m_ItemInfo = (HeaderProto.SBaseItemInfo) HeaderProto.DecodeSBaseItemInfo(ref poNetData);
		return loMsg;
	}

	/// <summary>
	/// The message has no body, so nothing is appended. The result is simply the current buffer
	/// length, which includes anything written before this call.
	/// </summary>
	public static int EncodeCS_SHOP_GATCHA_RETRY_ALL_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_SHOP_GATCHA_RETRY_ALL_REQ loMsg = (CS_SHOP_GATCHA_RETRY_ALL_REQ) msg;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// No bytes are consumed, so decoding an empty-bodied message cannot fail.
	/// </summary>
	public static CMessage DecodeCS_SHOP_GATCHA_RETRY_ALL_REQ(ref CNetData poNetData)
	{
		CS_SHOP_GATCHA_RETRY_ALL_REQ loMsg = new CS_SHOP_GATCHA_RETRY_ALL_REQ();
		return loMsg;
	}

	public static int EncodeCS_SHOP_GATCHA_PROVIDE_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_SHOP_GATCHA_PROVIDE_REQ loMsg = (CS_SHOP_GATCHA_PROVIDE_REQ) msg;
		// The request body is only the gatcha id. DecodeCS_SHOP_GATCHA_PROVIDE_REQ reads back this
		// one field.
		if (poNetData.Add(loMsg.m_GatchaId) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_SHOP_GATCHA_PROVIDE_REQ(ref CNetData poNetData)
	{
		CS_SHOP_GATCHA_PROVIDE_REQ loMsg = new CS_SHOP_GATCHA_PROVIDE_REQ();
		if (poNetData.Del(ref loMsg.m_GatchaId) == -1) 
		{ 
			return null; 
		}
		return loMsg;
	}

	public static int EncodeSC_SHOP_GATCHA_PROVIDE_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_SHOP_GATCHA_PROVIDE_ACK loMsg = (SC_SHOP_GATCHA_PROVIDE_ACK) msg;
		if (poNetData.Add(loMsg.m_ResultCode) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_SHOP_GATCHA_PROVIDE_ACK(ref CNetData poNetData)
	{
		SC_SHOP_GATCHA_PROVIDE_ACK loMsg = new SC_SHOP_GATCHA_PROVIDE_ACK();
		if (poNetData.Del(ref loMsg.m_ResultCode) == -1)
		{
			return null; 
		}
		return loMsg;
	}

	public static int EncodeSC_VIP_INFO_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_VIP_INFO_NTF loMsg = (SC_VIP_INFO_NTF) msg;
		// The three numeric levels go first and the licence key string last, so the decoder can
		// read fixed-size fields before the string.
		if (poNetData.Add(loMsg.m_VIPLevel) == -1)
		{
			return -1;
		}
		if (poNetData.Add(loMsg.m_GMLevel) == -1)
		{
			return -1;
		}
		if (poNetData.Add(loMsg.m_ChangeLevel) == -1)
		{
			return -1;
		}
		// The string goes through AddString, and DecodeSC_VIP_INFO_NTF reads it back through
		// DelString. Changing either side alone would break the pairing.
		if (poNetData.AddString(loMsg.m_LicenseKey) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_VIP_INFO_NTF(ref CNetData poNetData)
	{
		SC_VIP_INFO_NTF loMsg = new SC_VIP_INFO_NTF();
		// Each failed read returns null at once. A buffer that holds the levels but not the key
		// yields no message at all rather than a partial one.
		if (poNetData.Del(ref loMsg.m_VIPLevel) == -1)
		{
			return null; 
		}
		if (poNetData.Del(ref loMsg.m_GMLevel) == -1)
		{
			return null; 
		}
		if (poNetData.Del(ref loMsg.m_ChangeLevel) == -1)
		{
			return null; 
		}
		if (poNetData.DelString(ref loMsg.m_LicenseKey) == -1)
		{
			return null; 
		}
		return loMsg;
	}

	public static int EncodeSC_VIP_RMBINFO_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_VIP_RMBINFO_NTF loMsg = (SC_VIP_RMBINFO_NTF) msg;
		// Count and sum come first, then the pay product list is appended by its HeaderProto
		// helper.
		if (poNetData.Add(loMsg.m_RMBCount) == -1)
		{
			return -1;
		}
		if (poNetData.Add(loMsg.m_RMBSum) == -1)
		{
			return -1;
		}
		HeaderProto.EncodeSRPay(loMsg.m_PayProductList, ref poNetData);
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_VIP_RMBINFO_NTF(ref CNetData poNetData)
	{
		SC_VIP_RMBINFO_NTF loMsg = new SC_VIP_RMBINFO_NTF();
		if (poNetData.Del(ref loMsg.m_RMBCount) == -1)
		{
			return null; 
		}
		if (poNetData.Del(ref loMsg.m_RMBSum) == -1)
		{
			return null; 
		}
		// The pay product list is read last, mirroring its position in EncodeSC_VIP_RMBINFO_NTF.
		loMsg.m_PayProductList = (HeaderProto.SRPay) HeaderProto.DecodeSRPay(ref poNetData);
		return loMsg;
	}

	public static int EncodeSC_VIP_MONTHCARD_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_VIP_MONTHCARD_NTF loMsg = (SC_VIP_MONTHCARD_NTF) msg;
		// The count is written before the entries so the decoder knows how many MonthCardInfo
		// records follow.
		if (poNetData.Add(loMsg.m_MonthCardCount) == -1)
		{
			return -1;
		}
		// Only counts from 0 to 100 inclusive are accepted. For example, 101 or -1 makes the
		// method return -1.
		if (loMsg.m_MonthCardCount > 100 || loMsg.m_MonthCardCount < 0)
		{
			return -1; 
		}
		// The loop stops at whichever comes first: 100 or the count. With m_MonthCardCount = 3 it
		// writes entries 0, 1 and 2 and breaks when i reaches 3. A count of 0 writes no entries.
		for (int i = 0; i < 100; ++i)
		{
			if (i >= loMsg.m_MonthCardCount)
			{
				break;
			}
			HeaderProto.EncodeMonthCardInfo(loMsg.m_MonthCardInfos[i], ref poNetData);
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_VIP_MONTHCARD_NTF(ref CNetData poNetData)
	{
		SC_VIP_MONTHCARD_NTF loMsg = new SC_VIP_MONTHCARD_NTF();
		// The decoder applies the same 0..100 range as the encoder. A count outside it returns
		// null before any entry is read.
		if (poNetData.Del(ref loMsg.m_MonthCardCount) == -1)
		{
			return null; 
		}
		if (loMsg.m_MonthCardCount > 100 || loMsg.m_MonthCardCount < 0)
		{
			return null; 
		}
		for (int i = 0; i < 100; ++i)
		{
			if (i >= loMsg.m_MonthCardCount)
			{
				break;
			}
			// Each decoded entry is stored into an existing slot of m_MonthCardInfos; the decoder
			// creates no array itself. The new message must already provide at least count slots.
			loMsg.m_MonthCardInfos[i] = (HeaderProto.MonthCardInfo) HeaderProto.DecodeMonthCardInfo(ref poNetData);
		}
		return loMsg;
	}

	public static int EncodeCS_VIP_MONTHCARD_GETITEM_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_VIP_MONTHCARD_GETITEM_REQ loMsg = (CS_VIP_MONTHCARD_GETITEM_REQ) msg;
		// Carries only m_UId. The matching acknowledgement echoes it back after the result, in
		// DecodeSC_VIP_MONTHCARD_GETITEM_ACK order.
		if (poNetData.Add(loMsg.m_UId) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_VIP_MONTHCARD_GETITEM_REQ(ref CNetData poNetData)
	{
		CS_VIP_MONTHCARD_GETITEM_REQ loMsg = new CS_VIP_MONTHCARD_GETITEM_REQ();
		if (poNetData.Del(ref loMsg.m_UId) == -1) 
		{ 
			return null; 
		}
		return loMsg;
	}

	public static int EncodeSC_VIP_MONTHCARD_GETITEM_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_VIP_MONTHCARD_GETITEM_ACK loMsg = (SC_VIP_MONTHCARD_GETITEM_ACK) msg;
		// The result comes before the uid, and the decoder below reads them in that same order.
		if (poNetData.Add(loMsg.m_Result) == -1)
		{
			return -1;
		}
		if (poNetData.Add(loMsg.m_UId) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_VIP_MONTHCARD_GETITEM_ACK(ref CNetData poNetData)
	{
		SC_VIP_MONTHCARD_GETITEM_ACK loMsg = new SC_VIP_MONTHCARD_GETITEM_ACK();
		if (poNetData.Del(ref loMsg.m_Result) == -1)
		{
			return null; 
		}
		if (poNetData.Del(ref loMsg.m_UId) == -1) 
		{
			return null; 
		}
		return loMsg;
	}

	public static int EncodeCS_VIP_FIRST_PAY_GIFT_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_VIP_FIRST_PAY_GIFT_REQ loMsg = (CS_VIP_FIRST_PAY_GIFT_REQ) msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_VIP_FIRST_PAY_GIFT_REQ(ref CNetData poNetData)
	{
		CS_VIP_FIRST_PAY_GIFT_REQ loMsg = new CS_VIP_FIRST_PAY_GIFT_REQ();
		return loMsg;
	}

	public static int EncodeSC_VIP_FIRST_PAY_GIFT_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_VIP_FIRST_PAY_GIFT_ACK loMsg = (SC_VIP_FIRST_PAY_GIFT_ACK) msg;
		if (poNetData.Add(loMsg.m_Result) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_VIP_FIRST_PAY_GIFT_ACK(ref CNetData poNetData)
	{
		SC_VIP_FIRST_PAY_GIFT_ACK loMsg = new SC_VIP_FIRST_PAY_GIFT_ACK();
		if (poNetData.Del(ref loMsg.m_Result) == -1)
		{
			return null; 
		}
		return loMsg;
	}

	public static int EncodeSC_VIP_FIRST_PAY_GIFT_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_VIP_FIRST_PAY_GIFT_NTF loMsg = (SC_VIP_FIRST_PAY_GIFT_NTF) msg;
		// Two flags in a fixed order: m_CanGetGift, then m_FirstBuy.
		if (poNetData.Add(loMsg.m_CanGetGift) == -1)
		{
			return -1;
		}
		if (poNetData.Add(loMsg.m_FirstBuy) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_VIP_FIRST_PAY_GIFT_NTF(ref CNetData poNetData)
	{
		SC_VIP_FIRST_PAY_GIFT_NTF loMsg = new SC_VIP_FIRST_PAY_GIFT_NTF();
		if (poNetData.Del(ref loMsg.m_CanGetGift) == -1)
		{
			return null; 
		}
		if (poNetData.Del(ref loMsg.m_FirstBuy) == -1)
		{
			return null; 
		}
		return loMsg;
	}

	public static int EncodeSC_VIP_PAY_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_VIP_PAY_NTF loMsg = (SC_VIP_PAY_NTF) msg;
		// Writes eight fields: the account id, four strings (order number, game order number,
		// product, extend), then time, added cash and month card id. Inserting or moving a field
		// here shifts every later field for the decoder unless DecodeSC_VIP_PAY_NTF is changed the
		// same way.
		if (poNetData.Add(loMsg.m_AccountId) == -1)
		{
			return -1;
		}
		if (poNetData.AddString(loMsg.m_OrderNo) == -1)
		{
			return -1;
		}
		if (poNetData.AddString(loMsg.m_GameOrderNo) == -1)
		{
			return -1;
		}
		if (poNetData.AddString(loMsg.m_Product) == -1)
		{
			return -1;
		}
		if (poNetData.AddString(loMsg.m_Extend) == -1)
		{
			return -1;
		}
		if (poNetData.Add(loMsg.m_Time) == -1)
		{
			return -1;
		}
		if (poNetData.Add(loMsg.m_AddCash) == -1)
		{
			return -1;
		}
		if (poNetData.Add(loMsg.m_MonthCardId) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_VIP_PAY_NTF(ref CNetData poNetData)
	{
		SC_VIP_PAY_NTF loMsg = new SC_VIP_PAY_NTF();
		// Mirrors EncodeSC_VIP_PAY_NTF field for field; the first read that reports -1 ends
		// decoding with null.
		if (poNetData.Del(ref loMsg.m_AccountId) == -1)
		{
			return null; 
		}
		if (poNetData.DelString(ref loMsg.m_OrderNo) == -1)
		{
			return null; 
		}
		if (poNetData.DelString(ref loMsg.m_GameOrderNo) == -1)
		{
			return null; 
		}
		if (poNetData.DelString(ref loMsg.m_Product) == -1)
		{
			return null; 
		}
		if (poNetData.DelString(ref loMsg.m_Extend) == -1)
		{
			return null; 
		}
		if (poNetData.Del(ref loMsg.m_Time) == -1)
		{
			return null; 
		}
		if (poNetData.Del(ref loMsg.m_AddCash) == -1)
		{
			return null; 
		}
		if (poNetData.Del(ref loMsg.m_MonthCardId) == -1)
		{
			return null; 
		}
		return loMsg;
	}

	public static int EncodeCS_VIP_HONGBAO_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_VIP_HONGBAO_REQ loMsg = (CS_VIP_HONGBAO_REQ) msg;
		// The whole body is one nested structure, so the result depends on what the HeaderProto
		// helper appends.
		HeaderProto.EncodeSVIPHongbaoReq(loMsg.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_VIP_HONGBAO_REQ(ref CNetData poNetData)
	{
		CS_VIP_HONGBAO_REQ loMsg = new CS_VIP_HONGBAO_REQ();
		// Decoding cannot fail here, because no -1 check is made. The message is returned with
		// whatever the helper yields.
		loMsg.m_Info = (HeaderProto.SVIPHongbaoReq) HeaderProto.DecodeSVIPHongbaoReq(ref poNetData);
		return loMsg;
	}

	public static int EncodeSC_VIP_HONGBAO_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_VIP_HONGBAO_NTF loMsg = (SC_VIP_HONGBAO_NTF) msg;
		HeaderProto.EncodeSVIPHongbaoNtf(loMsg.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_VIP_HONGBAO_NTF(ref CNetData poNetData)
	{
		SC_VIP_HONGBAO_NTF loMsg = new SC_VIP_HONGBAO_NTF();
		loMsg.m_Info = (HeaderProto.SVIPHongbaoNtf) HeaderProto.DecodeSVIPHongbaoNtf(ref poNetData);
		return loMsg;
	}

	public static int EncodeCS_VIP_HONGBAO_RECEIVE_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_VIP_HONGBAO_RECEIVE_REQ loMsg = (CS_VIP_HONGBAO_RECEIVE_REQ) msg;
		HeaderProto.EncodeSVIPHongbaoReceiveReq(loMsg.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_VIP_HONGBAO_RECEIVE_REQ(ref CNetData poNetData)
	{
		CS_VIP_HONGBAO_RECEIVE_REQ loMsg = new CS_VIP_HONGBAO_RECEIVE_REQ();
		loMsg.m_Info = (HeaderProto.SVIPHongbaoReceiveReq) HeaderProto.DecodeSVIPHongbaoReceiveReq(ref poNetData);
		return loMsg;
	}

	public static int EncodeSC_VIP_HONGBAO_RECEIVE_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_VIP_HONGBAO_RECEIVE_ACK loMsg = (SC_VIP_HONGBAO_RECEIVE_ACK) msg;
		HeaderProto.EncodeSVIPHongbaoReceiveAck(loMsg.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_VIP_HONGBAO_RECEIVE_ACK(ref CNetData poNetData)
	{
		SC_VIP_HONGBAO_RECEIVE_ACK loMsg = new SC_VIP_HONGBAO_RECEIVE_ACK();
		loMsg.m_Info = (HeaderProto.SVIPHongbaoReceiveAck) HeaderProto.DecodeSVIPHongbaoReceiveAck(ref poNetData);
		return loMsg;
	}

	public static int EncodeCS_VIP_PAYINFO_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_VIP_PAYINFO_REQ loMsg = (CS_VIP_PAYINFO_REQ) msg;
		// The length is written first so the decoder knows how much pay info data follows.
		if (poNetData.Add(loMsg.m_Len) == -1)
		{
			return -1;
		}
		// Lengths above 16000 are rejected after the length itself has been appended. Only this
		// upper limit is tested here.
		if (loMsg.m_Len > 16000)
		{
			return -1; 
		}
		// The two-argument Add takes m_Len as its length argument, so the amount of m_PayInfo sent
		// is tied to the length written just above.
		if (poNetData.Add(loMsg.m_PayInfo, loMsg.m_Len) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_VIP_PAYINFO_REQ(ref CNetData poNetData)
	{
		CS_VIP_PAYINFO_REQ loMsg = new CS_VIP_PAYINFO_REQ();
		if (poNetData.Del(ref loMsg.m_Len) == -1)
		{
			return null; 
		}
		// The same 16000 limit is applied to the length read from the wire before it is used to
		// read m_PayInfo.
		if (loMsg.m_Len > 16000)
		{
			return null; 
		}
		// The payload is read with the length just decoded, so a wrong length would misalign any
		// data after it.
		if (poNetData.Del(ref loMsg.m_PayInfo, loMsg.m_Len) == -1) 
		{ 
			return null; 
		}
		return loMsg;
	}

	public static int EncodeSC_VIP_PAYINFO_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_VIP_PAYINFO_ACK loMsg = (SC_VIP_PAYINFO_ACK) msg;
		if (poNetData.Add(loMsg.m_Result) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_VIP_PAYINFO_ACK(ref CNetData poNetData)
	{
		SC_VIP_PAYINFO_ACK loMsg = new SC_VIP_PAYINFO_ACK();
		if (poNetData.Del(ref loMsg.m_Result) == -1)
		{
			return null; 
		}
		return loMsg;
	}

	public static int EncodeCS_VIP_PACKAGE_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_VIP_PACKAGE_REQ loMsg = (CS_VIP_PACKAGE_REQ) msg;
		// The count prefix tells DecodeCS_VIP_PACKAGE_REQ how many package ids follow.
		if (poNetData.Add(loMsg.m_Count) == -1)
		{
			return -1;
		}
		// The accepted range is 0 to MAX_GUERILLA_IN_LEVEL inclusive, mirrored in the decoder.
		if (loMsg.m_Count > MAX_GUERILLA_IN_LEVEL || loMsg.m_Count < 0)
		{
			return -1; 
		}
		for (int i = 0; i < MAX_GUERILLA_IN_LEVEL; ++i)
		{
			if (i >= loMsg.m_Count)
			{
				break;
			}
			// Unlike the nested-structure loops, every package id write is checked, so one failed
			// write makes the whole encode return -1.
			if (poNetData.Add(loMsg.m_PackageID[i]) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_VIP_PACKAGE_REQ(ref CNetData poNetData)
	{
		CS_VIP_PACKAGE_REQ loMsg = new CS_VIP_PACKAGE_REQ();
		if (poNetData.Del(ref loMsg.m_Count) == -1)
		{
			return null; 
		}
		if (loMsg.m_Count > MAX_GUERILLA_IN_LEVEL || loMsg.m_Count < 0)
		{
			return null; 
		}
		for (int i = 0; i < MAX_GUERILLA_IN_LEVEL; ++i)
		{
			if (i >= loMsg.m_Count)
			{
				break;
			}
			// Each id goes into the existing m_PackageID array at index i. A failed read of any id
			// discards the whole message.
			if (poNetData.Del(ref loMsg.m_PackageID[i]) == -1) 
			{ 
				return null; 
			}
		}
		return loMsg;
	}

	public static int EncodeSC_VIP_PACKAGE_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_VIP_PACKAGE_ACK loMsg = (SC_VIP_PACKAGE_ACK) msg;
		if (poNetData.Add(loMsg.m_Count) == -1)
		{
			return -1;
		}
		if (loMsg.m_Count > MAX_GUERILLA_IN_LEVEL || loMsg.m_Count < 0)
		{
			return -1; 
		}
		for (int i = 0; i < MAX_GUERILLA_IN_LEVEL; ++i)
		{
			if (i >= loMsg.m_Count)
			{
				break;
			}
			// Entries are written by EncodePackageInfo without checking its result, as in the
			// other nested-structure loops.
			HeaderProto.EncodePackageInfo(loMsg.m_PackageInfo[i], ref poNetData);
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_VIP_PACKAGE_ACK(ref CNetData poNetData)
	{
		SC_VIP_PACKAGE_ACK loMsg = new SC_VIP_PACKAGE_ACK();
		if (poNetData.Del(ref loMsg.m_Count) == -1)
		{
			return null; 
		}
		if (loMsg.m_Count > MAX_GUERILLA_IN_LEVEL || loMsg.m_Count < 0)
		{
			return null; 
		}
		for (int i = 0; i < MAX_GUERILLA_IN_LEVEL; ++i)
		{
			if (i >= loMsg.m_Count)
			{
				break;
			}
			// Decoded PackageInfo objects fill m_PackageInfo from index 0 up to count - 1. Slots
			// past the count keep whatever the new message held.
			loMsg.m_PackageInfo[i] = (HeaderProto.PackageInfo) HeaderProto.DecodePackageInfo(ref poNetData);
		}
		return loMsg;
	}

	public static int EncodeCS_PAY_BEGIN_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_PAY_BEGIN_REQ loMsg = (CS_PAY_BEGIN_REQ) msg;
		// A purchase begins with only the product id string. SC_PAY_BEGIN_ACK returns it along
		// with a result and a tracking code.
		if (poNetData.AddString(loMsg.m_ProductID) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_PAY_BEGIN_REQ(ref CNetData poNetData)
	{
		CS_PAY_BEGIN_REQ loMsg = new CS_PAY_BEGIN_REQ();
		if (poNetData.DelString(ref loMsg.m_ProductID) == -1)
		{
			return null; 
		}
		return loMsg;
	}

	public static int EncodeSC_PAY_BEGIN_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_PAY_BEGIN_ACK loMsg = (SC_PAY_BEGIN_ACK) msg;
		// The order is result, tracking code, product id. DecodeSC_PAY_BEGIN_ACK reads the same
		// three fields in the same order.
		if (poNetData.Add(loMsg.m_Result) == -1)
		{
			return -1;
		}
		if (poNetData.AddString(loMsg.m_TrackingCode) == -1)
		{
			return -1;
		}
		if (poNetData.AddString(loMsg.m_ProductID) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_PAY_BEGIN_ACK(ref CNetData poNetData)
	{
		SC_PAY_BEGIN_ACK loMsg = new SC_PAY_BEGIN_ACK();
		if (poNetData.Del(ref loMsg.m_Result) == -1)
		{
			return null; 
		}
		if (poNetData.DelString(ref loMsg.m_TrackingCode) == -1)
		{
			return null; 
		}
		if (poNetData.DelString(ref loMsg.m_ProductID) == -1)
		{
			return null; 
		}
		return loMsg;
	}

	public static int EncodeCS_PAY_END_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_PAY_END_REQ loMsg = (CS_PAY_END_REQ) msg;
		// Three strings in a fixed order: tracking code, order id, receipt. The decoder below
		// depends on this order.
		if (poNetData.AddString(loMsg.m_TrackingCode) == -1)
		{
			return -1;
		}
		if (poNetData.AddString(loMsg.m_OrderID) == -1)
		{
			return -1;
		}
		if (poNetData.AddString(loMsg.m_Receipt) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_PAY_END_REQ(ref CNetData poNetData)
	{
		CS_PAY_END_REQ loMsg = new CS_PAY_END_REQ();
		if (poNetData.DelString(ref loMsg.m_TrackingCode) == -1)
		{
			return null; 
		}
		if (poNetData.DelString(ref loMsg.m_OrderID) == -1)
		{
			return null; 
		}
		if (poNetData.DelString(ref loMsg.m_Receipt) == -1)
		{
			return null; 
		}
		return loMsg;
	}

	public static int EncodeSC_PAY_END_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_PAY_END_ACK loMsg = (SC_PAY_END_ACK) msg;
		if (poNetData.Add(loMsg.m_Result) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_PAY_END_ACK(ref CNetData poNetData)
	{
		SC_PAY_END_ACK loMsg = new SC_PAY_END_ACK();
		if (poNetData.Del(ref loMsg.m_Result) == -1)
		{
			return null; 
		}
		return loMsg;
	}

	public static int EncodeSC_PAY_PRODUCT_INFO_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_PAY_PRODUCT_INFO_NTF loMsg = (SC_PAY_PRODUCT_INFO_NTF) msg;
		// Product entries follow the count, which is limited to 0..100 like the month card list.
		if (poNetData.Add(loMsg.m_Count) == -1)
		{
			return -1;
		}
		if (loMsg.m_Count > 100 || loMsg.m_Count < 0)
		{
			return -1; 
		}
		// With m_Count = 2, entries 0 and 1 are written and the loop breaks at i = 2.
		for (int i = 0; i < 100; ++i)
		{
			if (i >= loMsg.m_Count)
			{
				break;
			}
			HeaderProto.EncodeSProductInfo(loMsg.m_ProductInfo[i], ref poNetData);
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_PAY_PRODUCT_INFO_NTF(ref CNetData poNetData)
	{
		SC_PAY_PRODUCT_INFO_NTF loMsg = new SC_PAY_PRODUCT_INFO_NTF();
		if (poNetData.Del(ref loMsg.m_Count) == -1)
		{
			return null; 
		}
		// A count outside 0..100 returns null before any SProductInfo is read.
		if (loMsg.m_Count > 100 || loMsg.m_Count < 0)
		{
			return null; 
		}
		for (int i = 0; i < 100; ++i)
		{
			if (i >= loMsg.m_Count)
			{
				break;
			}
			loMsg.m_ProductInfo[i] = (HeaderProto.SProductInfo) HeaderProto.DecodeSProductInfo(ref poNetData);
		}
		return loMsg;
	}

	public static int EncodeSC_PAY_VERIFYING_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_PAY_VERIFYING_NTF loMsg = (SC_PAY_VERIFYING_NTF) msg;
		// Order id comes before product id, and DecodeSC_PAY_VERIFYING_NTF reads them in that
		// order.
		if (poNetData.AddString(loMsg.m_OrderID) == -1)
		{
			return -1;
		}
		if (poNetData.AddString(loMsg.m_ProductID) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_PAY_VERIFYING_NTF(ref CNetData poNetData)
	{
		SC_PAY_VERIFYING_NTF loMsg = new SC_PAY_VERIFYING_NTF();
		if (poNetData.DelString(ref loMsg.m_OrderID) == -1)
		{
			return null; 
		}
		if (poNetData.DelString(ref loMsg.m_ProductID) == -1)
		{
			return null; 
		}
		return loMsg;
	}

	/// <summary>
	/// The request has no body; the result is the buffer length as it already stands.
	/// </summary>
	public static int EncodeCS_SELF_PVP_PRO_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_SELF_PVP_PRO_REQ loMsg = (CS_SELF_PVP_PRO_REQ) msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_SELF_PVP_PRO_REQ(ref CNetData poNetData)
	{
		CS_SELF_PVP_PRO_REQ loMsg = new CS_SELF_PVP_PRO_REQ();
		return loMsg;
	}

	public static int EncodeSC_SELF_PVP_PRO_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_SELF_PVP_PRO_ACK loMsg = (SC_SELF_PVP_PRO_ACK) msg;
		// Writes twelve fields with no separators or tags, from m_MilitaryLevel to m_AlreadyBuys.
		// DecodeSC_SELF_PVP_PRO_ACK must keep exactly this sequence.
		if (poNetData.Add(loMsg.m_MilitaryLevel) == -1)
		{
			return -1;
		}
		if (poNetData.Add(loMsg.m_Repute) == -1)
		{
			return -1;
		}
		if (poNetData.Add(loMsg.m_Points) == -1)
		{
			return -1;
		}
		if (poNetData.Add(loMsg.m_Times) == -1)
		{
			return -1;
		}
		if (poNetData.Add(loMsg.m_Wins) == -1)
		{
			return -1;
		}
		if (poNetData.Add(loMsg.m_Loses) == -1)
		{
			return -1;
		}
		if (poNetData.Add(loMsg.m_Ranks) == -1)
		{
			return -1;
		}
		if (poNetData.Add(loMsg.m_MiFlag) == -1)
		{
			return -1;
		}
		if (poNetData.Add(loMsg.m_DayRepute) == -1)
		{
			return -1;
		}
		if (poNetData.Add(loMsg.m_DayReFlag) == -1)
		{
			return -1;
		}
		if (poNetData.Add(loMsg.m_BuyTimesLeft) == -1)
		{
			return -1;
		}
		if (poNetData.Add(loMsg.m_AlreadyBuys) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_SELF_PVP_PRO_ACK(ref CNetData poNetData)
	{
		SC_SELF_PVP_PRO_ACK loMsg = new SC_SELF_PVP_PRO_ACK();
		// Reads the twelve fields in the encoder's order. A short buffer yields null rather than a
		// message with its trailing fields left at their defaults.
		if (poNetData.Del(ref loMsg.m_MilitaryLevel) == -1)
		{
			return null; 
		}
		if (poNetData.Del(ref loMsg.m_Repute) == -1)
		{
			return null; 
		}
		if (poNetData.Del(ref loMsg.m_Points) == -1)
		{
			return null; 
		}
		if (poNetData.Del(ref loMsg.m_Times) == -1)
		{
			return null; 
		}
		if (poNetData.Del(ref loMsg.m_Wins) == -1)
		{
			return null; 
		}
		if (poNetData.Del(ref loMsg.m_Loses) == -1)
		{
			return null; 
		}
		if (poNetData.Del(ref loMsg.m_Ranks) == -1)
		{
			return null; 
		}
		if (poNetData.Del(ref loMsg.m_MiFlag) == -1)
		{
			return null; 
		}
		if (poNetData.Del(ref loMsg.m_DayRepute) == -1)
		{
			return null; 
		}
		if (poNetData.Del(ref loMsg.m_DayReFlag) == -1)
		{
			return null; 
		}
		if (poNetData.Del(ref loMsg.m_BuyTimesLeft) == -1)
		{
			return null; 
		}
		if (poNetData.Del(ref loMsg.m_AlreadyBuys) == -1)
		{
			return null; 
		}
		return loMsg;
	}

	public static int EncodeCS_GET_PVP_MATCH_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_GET_PVP_MATCH_REQ loMsg = (CS_GET_PVP_MATCH_REQ) msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_GET_PVP_MATCH_REQ(ref CNetData poNetData)
	{
		CS_GET_PVP_MATCH_REQ loMsg = new CS_GET_PVP_MATCH_REQ();
		return loMsg;
	}

	public static int EncodeSC_GET_PVP_MATCH_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_GET_PVP_MATCH_ACK loMsg = (SC_GET_PVP_MATCH_ACK) msg;
		// The acknowledgement body is only the match list, written by its HeaderProto helper.
		HeaderProto.EncodePVP_MATCH_LIST(loMsg.m_PVPMatchList, ref poNetData);
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_GET_PVP_MATCH_ACK(ref CNetData poNetData)
	{
		SC_GET_PVP_MATCH_ACK loMsg = new SC_GET_PVP_MATCH_ACK();
		loMsg.m_PVPMatchList = (HeaderProto.PVP_MATCH_LIST) HeaderProto.DecodePVP_MATCH_LIST(ref poNetData);
		return loMsg;
	}

	public static int EncodeCS_ENTER_PVP_REQ(CMessage msg, ref CNetData poNetData)
	{
		CS_ENTER_PVP_REQ loMsg = (CS_ENTER_PVP_REQ) msg;
		// The only field is the role id, read back by DecodeCS_ENTER_PVP_REQ.
		if (poNetData.Add(loMsg.m_RoleID) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_ENTER_PVP_REQ(ref CNetData poNetData)
	{
		CS_ENTER_PVP_REQ loMsg = new CS_ENTER_PVP_REQ();
		if (poNetData.Del(ref loMsg.m_RoleID) == -1) 
		{ 
			return null;
		}
		return loMsg;
	}
}
