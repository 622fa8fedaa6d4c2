public partial class HeaderProto
{
    /// <summary>
    /// Appends m_UseNum then m_DestroyTime to the buffer and stops with -1 at the first Add that
    /// fails. On success it returns whatever poNetData.GetDataLen reports after both appends. Every
    /// EncodeX method in this class follows this same pattern: cast, append each field in order,
    /// return -1 or the buffer length.
    /// </summary>
    public static int EncodeSItemTimeInfo(CMessage msg, ref CNetData poNetData)
    {
        SItemTimeInfo st_SItemTimeInfo = (SItemTimeInfo) msg;
        if (poNetData.Add(st_SItemTimeInfo.m_UseNum) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SItemTimeInfo.m_DestroyTime) == -1)
	{
	    return -1;
	}
	// The result is the length the buffer reports, not the number of bytes this method added. When
	// this encoder is nested inside another, the value includes everything written before it.
	return poNetData.GetDataLen();
    }
    /// <summary>
    /// Reads the fields back in the same order EncodeSItemTimeInfo wrote them. The first Del that
    /// fails makes the whole decode return null. Every DecodeX method here follows this shape, so
    /// changing the field order on one side without the other misaligns every later read.
    /// </summary>
    public static CMessage DecodeSItemTimeInfo(ref CNetData poNetData)
    {
        SItemTimeInfo st_SItemTimeInfo = new SItemTimeInfo();
        if (poNetData.Del(ref st_SItemTimeInfo.m_UseNum) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SItemTimeInfo.m_DestroyTime) == -1)
	{
	    return null;
	}
        // Only reached when both Del calls succeeded, so both fields hold values read from the
        // buffer.
        return st_SItemTimeInfo;
    }
    /// <summary>
    /// SNull has no fields, so nothing is appended. The call only reports the buffer's current
    /// length, and it cannot fail.
    /// </summary>
    public static int EncodeSNull(CMessage msg, ref CNetData poNetData)
    {
        SNull st_SNull = (SNull) msg;
	return poNetData.GetDataLen();
    }
    /// <summary>
    /// Consumes nothing from the buffer and always returns a fresh SNull. This matches EncodeSNull
    /// writing nothing.
    /// </summary>
    public static CMessage DecodeSNull(ref CNetData poNetData)
    {
        SNull st_SNull = new SNull();
        return st_SNull;
    }
    /// <summary>
    /// Encodes one member of the UItemExInfo union, chosen by iSelect. The selector itself is not
    /// written here; the caller must write it first, as EncodeSItemExInfo does with m_Type.
    /// </summary>
    public static int EncodeUnUItemExInfo(CMessage msg, int iSelect, ref CNetData poNetData)
    {
        UItemExInfo st_UItemExInfo = (UItemExInfo) msg;
        switch (iSelect)
	{
            // Selector 101 picks the empty SNull member, so the union adds no bytes beyond the
            // selector.
            case 101:
                return EncodeSNull(st_UItemExInfo.m_Null, ref poNetData);
            // Selector 0 picks the equipment member and delegates to EncodeSItemEquipExInfo.
            case 0:
                return EncodeSItemEquipExInfo(st_UItemExInfo.m_EquipExInfo, ref poNetData);
            // Any other selector writes nothing and returns -1. For example, iSelect 5 appends no
            // bytes.
            default:
		return -1;
	}
    }
    /// <summary>
    /// Decoding mirrors the encoder, but it returns nothing and assigns the chosen member onto msg
    /// in place. A failed member decode therefore shows up only as a null field, not as a return
    /// code.
    /// </summary>
    public static void DecodeUnUItemExInfo(CMessage msg, int iSelect, ref CNetData poNetData)
    {
        UItemExInfo st_UItemExInfo = (UItemExInfo) msg;
        // Only 101 and 0 are handled. For any other selector no case matches, so msg is left
        // untouched and no bytes are consumed.
        switch (iSelect)
	{
            case 101:
                st_UItemExInfo.m_Null = (SNull) DecodeSNull(ref poNetData);
                break;
            case 0:
                st_UItemExInfo.m_EquipExInfo = (SItemEquipExInfo) DecodeSItemEquipExInfo(ref poNetData);
                break;
        }
    }
    /// <summary>
    /// Writes the m_Type selector first, then the union member it selects. The decoder reads m_Type
    /// first so it knows which member follows.
    /// </summary>
    public static int EncodeSItemExInfo(CMessage msg, ref CNetData poNetData)
    {
        SItemExInfo st_SItemExInfo = (SItemExInfo) msg;
        if (poNetData.Add(st_SItemExInfo.m_Type) == -1)
	{
	    return -1;
	}
        // The union encoder's return value is discarded. An unknown m_Type or a failure inside the
        // member still lets this method return the buffer length instead of -1.
        EncodeUnUItemExInfo(st_SItemExInfo.m_ExInfo, st_SItemExInfo.m_Type, ref poNetData);
	return poNetData.GetDataLen();
    }
    /// <summary>
    /// Reads m_Type, then lets DecodeUnUItemExInfo fill the matching member of m_ExInfo on the new
    /// instance.
    /// </summary>
    public static CMessage DecodeSItemExInfo(ref CNetData poNetData)
    {
        SItemExInfo st_SItemExInfo = new SItemExInfo();
        if (poNetData.Del(ref st_SItemExInfo.m_Type) == -1)
	{
	    return null;
	}
        // Because the union decoder returns nothing, a failed or unknown member does not turn this
        // result into null. Callers get an SItemExInfo whose member may be unset.
        DecodeUnUItemExInfo(st_SItemExInfo.m_ExInfo, st_SItemExInfo.m_Type, ref poNetData);
        return st_SItemExInfo;
    }
    /// <summary>
    /// Wire order is m_Add, m_TemplateId, m_FromIndex, m_FromSlot, m_ToSlot. DecodeSExchangeItem
    /// reads in exactly this order.
    /// </summary>
    public static int EncodeSExchangeItem(CMessage msg, ref CNetData poNetData)
    {
        SExchangeItem st_SExchangeItem = (SExchangeItem) msg;
        if (poNetData.Add(st_SExchangeItem.m_Add) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SExchangeItem.m_TemplateId) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SExchangeItem.m_FromIndex) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SExchangeItem.m_FromSlot) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SExchangeItem.m_ToSlot) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    /// <summary>
    /// Reads the five exchange fields in encode order and returns null as soon as any read fails.
    /// </summary>
    public static CMessage DecodeSExchangeItem(ref CNetData poNetData)
    {
        SExchangeItem st_SExchangeItem = new SExchangeItem();
        if (poNetData.Del(ref st_SExchangeItem.m_Add) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SExchangeItem.m_TemplateId) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SExchangeItem.m_FromIndex) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SExchangeItem.m_FromSlot) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SExchangeItem.m_ToSlot) == -1)
	{
	    return null;
	}
        return st_SExchangeItem;
    }
    /// <summary>
    /// Wire order is slot, template id, then item UUID.
    /// </summary>
    public static int EncodeSItemShortcut(CMessage msg, ref CNetData poNetData)
    {
        SItemShortcut st_SItemShortcut = (SItemShortcut) msg;
        if (poNetData.Add(st_SItemShortcut.m_Slot) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SItemShortcut.m_TemplateId) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SItemShortcut.m_ItemUUId) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    public static CMessage DecodeSItemShortcut(ref CNetData poNetData)
    {
        SItemShortcut st_SItemShortcut = new SItemShortcut();
        if (poNetData.Del(ref st_SItemShortcut.m_Slot) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SItemShortcut.m_TemplateId) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SItemShortcut.m_ItemUUId) == -1)
	{
	    return null;
	}
        return st_SItemShortcut;
    }
    /// <summary>
    /// The name is written first with AddString, then three numeric fields. The decoder must call
    /// DelString first to match.
    /// </summary>
    public static int EncodeSRoleName(CMessage msg, ref CNetData poNetData)
    {
        SRoleName st_SRoleName = (SRoleName) msg;
        if (poNetData.AddString(st_SRoleName.m_RoleName) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SRoleName.m_RoleID) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SRoleName.m_Level) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SRoleName.m_Job) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    /// <summary>
    /// DelString reads the name before the numeric Del calls, mirroring the AddString-first order
    /// of the encoder.
    /// </summary>
    public static CMessage DecodeSRoleName(ref CNetData poNetData)
    {
        SRoleName st_SRoleName = new SRoleName();
        if (poNetData.DelString(ref st_SRoleName.m_RoleName) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SRoleName.m_RoleID) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SRoleName.m_Level) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SRoleName.m_Job) == -1)
	{
	    return null;
	}
        return st_SRoleName;
    }
    /// <summary>
    /// Two numeric fields precede the string country code. This is the reverse of SRoleName, where
    /// the string comes first.
    /// </summary>
    public static int EncodeSClientMarketInfo(CMessage msg, ref CNetData poNetData)
    {
        SClientMarketInfo st_SClientMarketInfo = (SClientMarketInfo) msg;
        if (poNetData.Add(st_SClientMarketInfo.m_OSType) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SClientMarketInfo.m_MarketID) == -1)
	{
	    return -1;
	}
        if (poNetData.AddString(st_SClientMarketInfo.m_CountryCode) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    public static CMessage DecodeSClientMarketInfo(ref CNetData poNetData)
    {
        SClientMarketInfo st_SClientMarketInfo = new SClientMarketInfo();
        if (poNetData.Del(ref st_SClientMarketInfo.m_OSType) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SClientMarketInfo.m_MarketID) == -1)
	{
	    return null;
	}
        if (poNetData.DelString(ref st_SClientMarketInfo.m_CountryCode) == -1)
	{
	    return null;
	}
        return st_SClientMarketInfo;
    }
    /// <summary>
    /// Server id, string listen address, then port. EncodeSGameServerInfo embeds this as the first
    /// part of its payload.
    /// </summary>
    public static int EncodeSServerInfo(CMessage msg, ref CNetData poNetData)
    {
        SServerInfo st_SServerInfo = (SServerInfo) msg;
        if (poNetData.Add(st_SServerInfo.m_ServerID) == -1)
	{
	    return -1;
	}
        if (poNetData.AddString(st_SServerInfo.m_ListenIP) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SServerInfo.m_ListenPort) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    public static CMessage DecodeSServerInfo(ref CNetData poNetData)
    {
        SServerInfo st_SServerInfo = new SServerInfo();
        if (poNetData.Del(ref st_SServerInfo.m_ServerID) == -1)
	{
	    return null;
	}
        if (poNetData.DelString(ref st_SServerInfo.m_ListenIP) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SServerInfo.m_ListenPort) == -1)
	{
	    return null;
	}
        return st_SServerInfo;
    }
    /// <summary>
    /// Four numeric fields in the order m_UId, m_BTm, m_Days, m_UTm.
    /// </summary>
    public static int EncodeMonthCardInfo(CMessage msg, ref CNetData poNetData)
    {
        MonthCardInfo st_MonthCardInfo = (MonthCardInfo) msg;
        if (poNetData.Add(st_MonthCardInfo.m_UId) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_MonthCardInfo.m_BTm) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_MonthCardInfo.m_Days) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_MonthCardInfo.m_UTm) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    public static CMessage DecodeMonthCardInfo(ref CNetData poNetData)
    {
        MonthCardInfo st_MonthCardInfo = new MonthCardInfo();
        if (poNetData.Del(ref st_MonthCardInfo.m_UId) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_MonthCardInfo.m_BTm) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_MonthCardInfo.m_Days) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_MonthCardInfo.m_UTm) == -1)
	{
	    return null;
	}
        return st_MonthCardInfo;
    }
    /// <summary>
    /// Writes only the product id string. EncodeSRPay calls this once per list entry.
    /// </summary>
    public static int EncodeSProduct(CMessage msg, ref CNetData poNetData)
    {
        SProduct st_SProduct = (SProduct) msg;
        if (poNetData.AddString(st_SProduct.m_ProductID) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    public static CMessage DecodeSProduct(ref CNetData poNetData)
    {
        SProduct st_SProduct = new SProduct();
        if (poNetData.DelString(ref st_SProduct.m_ProductID) == -1)
	{
	    return null;
	}
        return st_SProduct;
    }
    /// <summary>
    /// Encodes a length-prefixed list: m_PayLen first, then that many SProduct entries.
    /// </summary>
    public static int EncodeSRPay(CMessage msg, ref CNetData poNetData)
    {
        SRPay st_SRPay = (SRPay) msg;
        if (poNetData.Add(st_SRPay.m_PayLen) == -1)
	{
	    return -1;
	}
        // The allowed count is 0 to 50 inclusive. A value of 51 or -1 makes the method return -1
        // before any entry is written.
        if ((st_SRPay.m_PayLen > 50 || st_SRPay.m_PayLen < 0))
	{
	    return -1;
	}
        // The loop is capped at 50 but exits at m_PayLen. For example, m_PayLen 3 encodes entries
        // 0, 1 and 2 only; a count of 0 writes no entries.
        for (int i = 0; i < 50; i++)
	{
	    if (i >= st_SRPay.m_PayLen)
	    {
	        break;
	    }
            // The per-entry return value is ignored, so a failed entry does not stop the loop or
            // change the result.
            EncodeSProduct(st_SRPay.m_PayProduct[i], ref poNetData);
	}
	return poNetData.GetDataLen();
    }
    /// <summary>
    /// Reads the count, validates it against the same 0 to 50 range as the encoder, then decodes
    /// exactly that many products.
    /// </summary>
    public static CMessage DecodeSRPay(ref CNetData poNetData)
    {
        SRPay st_SRPay = new SRPay();
        if (poNetData.Del(ref st_SRPay.m_PayLen) == -1)
	{
	    return null;
	}
        // The check runs before any entry is read, so an out-of-range count such as 60 yields null
        // without touching the product data.
        if ((st_SRPay.m_PayLen > 50 || st_SRPay.m_PayLen < 0))
	{
	    return null;
	}
        for (int i = 0; i < 50; i++)
	{
	    if (i >= st_SRPay.m_PayLen)
	    {
	        break;
	    }
            // Each decoded product is stored by index. A null from DecodeSProduct is stored as-is
            // and the loop continues. Slots at or beyond m_PayLen are not assigned here.
            st_SRPay.m_PayProduct[i] = (SProduct) DecodeSProduct(ref poNetData);
	}
        return st_SRPay;
    }
    /// <summary>
    /// Six numeric account fields. Decoding depends on this exact order from m_AccountId through
    /// m_ForbiddenTime.
    /// </summary>
    public static int EncodeSLMAccountInfo(CMessage msg, ref CNetData poNetData)
    {
        SLMAccountInfo st_SLMAccountInfo = (SLMAccountInfo) msg;
        if (poNetData.Add(st_SLMAccountInfo.m_AccountId) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SLMAccountInfo.m_RMBCount) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SLMAccountInfo.m_RMBSum) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SLMAccountInfo.m_VIPLevel) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SLMAccountInfo.m_GMLevel) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SLMAccountInfo.m_ForbiddenTime) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    public static CMessage DecodeSLMAccountInfo(ref CNetData poNetData)
    {
        SLMAccountInfo st_SLMAccountInfo = new SLMAccountInfo();
        if (poNetData.Del(ref st_SLMAccountInfo.m_AccountId) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SLMAccountInfo.m_RMBCount) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SLMAccountInfo.m_RMBSum) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SLMAccountInfo.m_VIPLevel) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SLMAccountInfo.m_GMLevel) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SLMAccountInfo.m_ForbiddenTime) == -1)
	{
	    return null;
	}
        return st_SLMAccountInfo;
    }
    /// <summary>
    /// Two ids followed by the string m_RNm. Used as the element type of the SVIPHongbaoNtf list.
    /// </summary>
    public static int EncodeSHongBao(CMessage msg, ref CNetData poNetData)
    {
        SHongBao st_SHongBao = (SHongBao) msg;
        if (poNetData.Add(st_SHongBao.m_UId) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SHongBao.m_RId) == -1)
	{
	    return -1;
	}
        if (poNetData.AddString(st_SHongBao.m_RNm) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    public static CMessage DecodeSHongBao(ref CNetData poNetData)
    {
        SHongBao st_SHongBao = new SHongBao();
        if (poNetData.Del(ref st_SHongBao.m_UId) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SHongBao.m_RId) == -1)
	{
	    return null;
	}
        if (poNetData.DelString(ref st_SHongBao.m_RNm) == -1)
	{
	    return null;
	}
        return st_SHongBao;
    }
    /// <summary>
    /// The request carries no fields. Encoding appends nothing and returns the current buffer
    /// length.
    /// </summary>
    public static int EncodeSVIPHongbaoReq(CMessage msg, ref CNetData poNetData)
    {
        SVIPHongbaoReq st_SVIPHongbaoReq = (SVIPHongbaoReq) msg;
	return poNetData.GetDataLen();
    }
    /// <summary>
    /// Consumes no bytes and always succeeds with a new empty request.
    /// </summary>
    public static CMessage DecodeSVIPHongbaoReq(ref CNetData poNetData)
    {
        SVIPHongbaoReq st_SVIPHongbaoReq = new SVIPHongbaoReq();
        return st_SVIPHongbaoReq;
    }
    /// <summary>
    /// Length-prefixed list of SHongBao, the same shape as SRPay but with a larger bound of 1000.
    /// </summary>
    public static int EncodeSVIPHongbaoNtf(CMessage msg, ref CNetData poNetData)
    {
        SVIPHongbaoNtf st_SVIPHongbaoNtf = (SVIPHongbaoNtf) msg;
        if (poNetData.Add(st_SVIPHongbaoNtf.m_Count) == -1)
	{
	    return -1;
	}
        // The count must lie in 0 to 1000 inclusive, otherwise -1 is returned before any element
        // is encoded.
        if ((st_SVIPHongbaoNtf.m_Count > 1000 || st_SVIPHongbaoNtf.m_Count < 0))
	{
	    return -1;
	}
        for (int i = 0; i < 1000; i++)
	{
	    if (i >= st_SVIPHongbaoNtf.m_Count)
	    {
	        break;
	    }
            // Encodes entries 0 through m_Count-1. For example, m_Count 2 writes m_Hongbaos[0] and
            // m_Hongbaos[1]. Element failures are not checked.
            EncodeSHongBao(st_SVIPHongbaoNtf.m_Hongbaos[i], ref poNetData);
	}
	return poNetData.GetDataLen();
    }
    /// <summary>
    /// Reads the count, rejects values outside 0 to 1000 with null, then decodes m_Count SHongBao
    /// entries in order.
    /// </summary>
    public static CMessage DecodeSVIPHongbaoNtf(ref CNetData poNetData)
    {
        SVIPHongbaoNtf st_SVIPHongbaoNtf = new SVIPHongbaoNtf();
        if (poNetData.Del(ref st_SVIPHongbaoNtf.m_Count) == -1)
	{
	    return null;
	}
        if ((st_SVIPHongbaoNtf.m_Count > 1000 || st_SVIPHongbaoNtf.m_Count < 0))
	{
	    return null;
	}
        for (int i = 0; i < 1000; i++)
	{
	    if (i >= st_SVIPHongbaoNtf.m_Count)
	    {
	        break;
	    }
            // A null element result is stored without aborting the decode.
            st_SVIPHongbaoNtf.m_Hongbaos[i] = (SHongBao) DecodeSHongBao(ref poNetData);
	}
        return st_SVIPHongbaoNtf;
    }
    /// <summary>
    /// Two numeric ids, no string. Compare the ack, which adds the name and result fields.
    /// </summary>
    public static int EncodeSVIPHongbaoReceiveReq(CMessage msg, ref CNetData poNetData)
    {
        SVIPHongbaoReceiveReq st_SVIPHongbaoReceiveReq = (SVIPHongbaoReceiveReq) msg;
        if (poNetData.Add(st_SVIPHongbaoReceiveReq.m_UId) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SVIPHongbaoReceiveReq.m_RId) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    public static CMessage DecodeSVIPHongbaoReceiveReq(ref CNetData poNetData)
    {
        SVIPHongbaoReceiveReq st_SVIPHongbaoReceiveReq = new SVIPHongbaoReceiveReq();
        if (poNetData.Del(ref st_SVIPHongbaoReceiveReq.m_UId) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SVIPHongbaoReceiveReq.m_RId) == -1)
	{
	    return null;
	}
        return st_SVIPHongbaoReceiveReq;
    }
    /// <summary>
    /// Wire order is m_UId, m_RId, string m_RNm, then m_Result, m_ItemId and m_ItemNum.
    /// </summary>
    public static int EncodeSVIPHongbaoReceiveAck(CMessage msg, ref CNetData poNetData)
    {
        SVIPHongbaoReceiveAck st_SVIPHongbaoReceiveAck = (SVIPHongbaoReceiveAck) msg;
        if (poNetData.Add(st_SVIPHongbaoReceiveAck.m_UId) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SVIPHongbaoReceiveAck.m_RId) == -1)
	{
	    return -1;
	}
        if (poNetData.AddString(st_SVIPHongbaoReceiveAck.m_RNm) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SVIPHongbaoReceiveAck.m_Result) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SVIPHongbaoReceiveAck.m_ItemId) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SVIPHongbaoReceiveAck.m_ItemNum) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    public static CMessage DecodeSVIPHongbaoReceiveAck(ref CNetData poNetData)
    {
        SVIPHongbaoReceiveAck st_SVIPHongbaoReceiveAck = new SVIPHongbaoReceiveAck();
        if (poNetData.Del(ref st_SVIPHongbaoReceiveAck.m_UId) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SVIPHongbaoReceiveAck.m_RId) == -1)
	{
	    return null;
	}
        if (poNetData.DelString(ref st_SVIPHongbaoReceiveAck.m_RNm) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SVIPHongbaoReceiveAck.m_Result) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SVIPHongbaoReceiveAck.m_ItemId) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SVIPHongbaoReceiveAck.m_ItemNum) == -1)
	{
	    return null;
	}
        return st_SVIPHongbaoReceiveAck;
    }
    /// <summary>
    /// Three length-prefixed parts. Opt is written as a fixed 255-unit block, while Desc and State
    /// are written with the number of units given by their preceding length fields.
    /// </summary>
    public static int EncodeSGameServerDescInfo(CMessage msg, ref CNetData poNetData)
    {
        SGameServerDescInfo st_SGameServerDescInfo = (SGameServerDescInfo) msg;
        if (poNetData.Add(st_SGameServerDescInfo.m_OptLen) == -1)
	{
	    return -1;
	}
        // The Opt block always occupies 255 units, whatever m_OptLen says, so the decoder reads a
        // fixed 255 as well.
        if (poNetData.Add(st_SGameServerDescInfo.m_Opt, 255) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SGameServerDescInfo.m_DescLen) == -1)
	{
	    return -1;
	}
	// Only an upper bound is enforced here. A length above MAX_SERVER_DESC_LEN returns -1 after
	// the length itself has been written.
	if(st_SGameServerDescInfo.m_DescLen > MAX_SERVER_DESC_LEN)
	{
		return -1;
	}
        // Writes exactly m_DescLen units of m_Desc. For example, m_DescLen 10 emits the first 10
        // units.
        if (poNetData.Add(st_SGameServerDescInfo.m_Desc, (int) st_SGameServerDescInfo.m_DescLen) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SGameServerDescInfo.m_StateLen) == -1)
	{
	    return -1;
	}
        // Same upper-bound check for the state block, against MAX_SERVER_STATE_LEN.
        if (st_SGameServerDescInfo.m_StateLen > MAX_SERVER_STATE_LEN)
	{
	    return -1;
	}
        if (poNetData.Add(st_SGameServerDescInfo.m_State, (int) st_SGameServerDescInfo.m_StateLen) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    /// <summary>
    /// Mirrors the encoder: fixed 255-unit Opt, then variable Desc and State each sized by the
    /// length read just before it.
    /// </summary>
    public static CMessage DecodeSGameServerDescInfo(ref CNetData poNetData)
    {
        SGameServerDescInfo st_SGameServerDescInfo = new SGameServerDescInfo();
        if (poNetData.Del(ref st_SGameServerDescInfo.m_OptLen) == -1)
	{
	    return null;
	}
        // The fixed 255 must match the encoder, or every later field is read from the wrong
        // offset.
        if (poNetData.Del(ref st_SGameServerDescInfo.m_Opt, 255) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SGameServerDescInfo.m_DescLen) == -1)
	{
	    return null;
	}
	// The length is validated before it is used to size the read of m_Desc.
	if(st_SGameServerDescInfo.m_DescLen > MAX_SERVER_DESC_LEN)
	{
		return null;
	}
        // Reads m_DescLen units into m_Desc. A length of 0 reads nothing.
        if (poNetData.Del(ref st_SGameServerDescInfo.m_Desc, (int) st_SGameServerDescInfo.m_DescLen) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SGameServerDescInfo.m_StateLen) == -1)
	{
	    return null;
	}
        if (st_SGameServerDescInfo.m_StateLen > MAX_SERVER_STATE_LEN)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SGameServerDescInfo.m_State, (int) st_SGameServerDescInfo.m_StateLen) == -1)
	{
	    return null;
	}
        return st_SGameServerDescInfo;
    }
    /// <summary>
    /// Composite message: nested server info, two numeric fields, nested description block, then
    /// m_ServerUniqueId.
    /// </summary>
    public static int EncodeSGameServerInfo(CMessage msg, ref CNetData poNetData)
    {
        SGameServerInfo st_SGameServerInfo = (SGameServerInfo) msg;
        // The nested encoder's result is not checked, so a failure inside SServerInfo does not
        // stop the outer encode.
        EncodeSServerInfo(st_SGameServerInfo.m_Server, ref poNetData);
        if (poNetData.Add(st_SGameServerInfo.m_PlayerCount) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SGameServerInfo.m_ServerState) == -1)
	{
	    return -1;
	}
        // The description block is also encoded without checking its -1 result.
        EncodeSGameServerDescInfo(st_SGameServerInfo.m_Desc, ref poNetData);
        if (poNetData.Add(st_SGameServerInfo.m_ServerUniqueId) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    /// <summary>
    /// Decodes in the same order as EncodeSGameServerInfo.
    /// </summary>
    public static CMessage DecodeSGameServerInfo(ref CNetData poNetData)
    {
        SGameServerInfo st_SGameServerInfo = new SGameServerInfo();
        // A null from the nested decoder is stored in m_Server and decoding continues with
        // m_PlayerCount.
        st_SGameServerInfo.m_Server = (SServerInfo) DecodeSServerInfo(ref poNetData);
        if (poNetData.Del(ref st_SGameServerInfo.m_PlayerCount) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SGameServerInfo.m_ServerState) == -1)
	{
	    return null;
	}
        // A null nested description is kept in m_Desc rather than causing the outer decode to
        // return null.
        st_SGameServerInfo.m_Desc = (SGameServerDescInfo) DecodeSGameServerDescInfo(ref poNetData);
        if (poNetData.Del(ref st_SGameServerInfo.m_ServerUniqueId) == -1)
	{
	    return null;
	}
        return st_SGameServerInfo;
    }
    /// <summary>
    /// Two per-minute byte counters, incoming then outgoing.
    /// </summary>
    public static int EncodeCTDT_CONNECTION_INFO(CMessage msg, ref CNetData poNetData)
    {
        CTDT_CONNECTION_INFO ctdt = (CTDT_CONNECTION_INFO) msg;
        if (poNetData.Add(ctdt.m_IncomingBytesPerMinute) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(ctdt.m_OutgoingBytesPerMinute) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    public static CMessage DecodeCTDT_CONNECTION_INFO(ref CNetData poNetData)
    {
        CTDT_CONNECTION_INFO ctdt = new CTDT_CONNECTION_INFO();
        if (poNetData.Del(ref ctdt.m_IncomingBytesPerMinute) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref ctdt.m_OutgoingBytesPerMinute) == -1)
	{
	    return null;
	}
        return ctdt;
    }
    /// <summary>
    /// Count, template id, then UUID for one item entry, used as the element of SItemList.
    /// </summary>
    public static int EncodeSUUItemInfo(CMessage msg, ref CNetData poNetData)
    {
        SUUItemInfo st_SUUItemInfo = (SUUItemInfo) msg;
        if (poNetData.Add(st_SUUItemInfo.m_Count) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SUUItemInfo.m_TemplateId) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SUUItemInfo.m_UUID) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    public static CMessage DecodeSUUItemInfo(ref CNetData poNetData)
    {
        SUUItemInfo st_SUUItemInfo = new SUUItemInfo();
        if (poNetData.Del(ref st_SUUItemInfo.m_Count) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SUUItemInfo.m_TemplateId) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SUUItemInfo.m_UUID) == -1)
	{
	    return null;
	}
        return st_SUUItemInfo;
    }
    /// <summary>
    /// Length-prefixed list of SUUItemInfo with an upper bound of 400.
    /// </summary>
    public static int EncodeSItemList(CMessage msg, ref CNetData poNetData)
    {
        SItemList st_SItemList = (SItemList) msg;
        if (poNetData.Add(st_SItemList.m_Count) == -1)
	{
	    return -1;
	}
        // The accepted range is 0 to 400 inclusive; anything else returns -1 before entries are
        // written.
        if ((st_SItemList.m_Count > 400 || st_SItemList.m_Count < 0))
	{
	    return -1;
	}
        for (int i = 0; i < 400; i++)
	{
	    if (i >= st_SItemList.m_Count)
	    {
	        break;
	    }
            // Writes m_Count entries. For example, a count of 400 reaches index 399, the last one
            // the loop permits.
            EncodeSUUItemInfo(st_SItemList.m_ItemList[i], ref poNetData);
	}
	return poNetData.GetDataLen();
    }
    /// <summary>
    /// Reads the count, rejects values outside 0 to 400 with null, then decodes that many item
    /// entries.
    /// </summary>
    public static CMessage DecodeSItemList(ref CNetData poNetData)
    {
        SItemList st_SItemList = new SItemList();
        if (poNetData.Del(ref st_SItemList.m_Count) == -1)
	{
	    return null;
	}
        if ((st_SItemList.m_Count > 400 || st_SItemList.m_Count < 0))
	{
	    return null;
	}
        for (int i = 0; i < 400; i++)
	{
	    if (i >= st_SItemList.m_Count)
	    {
	        break;
	    }
            // Each entry is stored as returned, including null, and the loop does not stop on a
            // failed element.
            st_SItemList.m_ItemList[i] = (SUUItemInfo) DecodeSUUItemInfo(ref poNetData);
	}
        return st_SItemList;
    }
    /// <summary>
    /// Four numeric level fields: id, crystal, used times and reset times.
    /// </summary>
    public static int EncodeSLevelInfo(CMessage msg, ref CNetData poNetData)
    {
        SLevelInfo st_SLevelInfo = (SLevelInfo) msg;
        if (poNetData.Add(st_SLevelInfo.m_LevelID) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SLevelInfo.m_Crystal) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SLevelInfo.m_UsedTimes) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SLevelInfo.m_ResetTimes) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    public static CMessage DecodeSLevelInfo(ref CNetData poNetData)
    {
        SLevelInfo st_SLevelInfo = new SLevelInfo();
        if (poNetData.Del(ref st_SLevelInfo.m_LevelID) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SLevelInfo.m_Crystal) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SLevelInfo.m_UsedTimes) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SLevelInfo.m_ResetTimes) == -1)
	{
	    return null;
	}
        return st_SLevelInfo;
    }
    /// <summary>
    /// Battle id followed by the star count.
    /// </summary>
    public static int EncodeSBattleInfo(CMessage msg, ref CNetData poNetData)
    {
        SBattleInfo st_SBattleInfo = (SBattleInfo) msg;
        if (poNetData.Add(st_SBattleInfo.m_BattleID) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SBattleInfo.m_GetStars) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    public static CMessage DecodeSBattleInfo(ref CNetData poNetData)
    {
        SBattleInfo st_SBattleInfo = new SBattleInfo();
        if (poNetData.Del(ref st_SBattleInfo.m_BattleID) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SBattleInfo.m_GetStars) == -1)
	{
	    return null;
	}
        return st_SBattleInfo;
    }
    /// <summary>
    /// Seventeen fields in a fixed order, mixing strings (m_Who, m_ToWho, m_Content,
    /// m_ChatUserData) with numeric fields. DecodeSCHAT must keep each AddString paired with
    /// DelString at the same position.
    /// </summary>
    public static int EncodeSCHAT(CMessage msg, ref CNetData poNetData)
    {
        SCHAT st_SCHAT = (SCHAT) msg;
        if (poNetData.Add(st_SCHAT.m_ChatType) == -1)
	{
	    return -1;
	}
        if (poNetData.AddString(st_SCHAT.m_Who) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SCHAT.m_WhoRoleDBID) == -1)
	{
	    return -1;
	}
        if (poNetData.AddString(st_SCHAT.m_ToWho) == -1)
	{
	    return -1;
	}
        if (poNetData.AddString(st_SCHAT.m_Content) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SCHAT.m_GmLevel) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SCHAT.m_SpeakerVIPLevel) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SCHAT.m_WhoSex) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SCHAT.m_WhoBaseJob) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SCHAT.m_WhoSkinColor) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SCHAT.m_WhoHairStyle) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SCHAT.m_WhoFaceType) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SCHAT.m_WhoLevel) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SCHAT.m_WhoGuildDBID) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SCHAT.m_WhoMilitaryLevel) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SCHAT.m_ChatDataType) == -1)
	{
	    return -1;
	}
        if (poNetData.AddString(st_SCHAT.m_ChatUserData) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    /// <summary>
    /// Reads the chat fields in encode order, using DelString at the four string positions. Any
    /// failed read returns null, discarding all fields read so far.
    /// </summary>
    public static CMessage DecodeSCHAT(ref CNetData poNetData)
    {
        SCHAT st_SCHAT = new SCHAT();
        if (poNetData.Del(ref st_SCHAT.m_ChatType) == -1)
	{
	    return null;
	}
        if (poNetData.DelString(ref st_SCHAT.m_Who) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SCHAT.m_WhoRoleDBID) == -1)
	{
	    return null;
	}
        if (poNetData.DelString(ref st_SCHAT.m_ToWho) == -1)
	{
	    return null;
	}
        if (poNetData.DelString(ref st_SCHAT.m_Content) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SCHAT.m_GmLevel) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SCHAT.m_SpeakerVIPLevel) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SCHAT.m_WhoSex) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SCHAT.m_WhoBaseJob) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SCHAT.m_WhoSkinColor) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SCHAT.m_WhoHairStyle) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SCHAT.m_WhoFaceType) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SCHAT.m_WhoLevel) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SCHAT.m_WhoGuildDBID) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SCHAT.m_WhoMilitaryLevel) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SCHAT.m_ChatDataType) == -1)
	{
	    return null;
	}
        if (poNetData.DelString(ref st_SCHAT.m_ChatUserData) == -1)
	{
	    return null;
	}
        return st_SCHAT;
    }
    /// <summary>
    /// A single template id. The pet variant below has the same wire shape.
    /// </summary>
    public static int EncodeSFriendEquipInfo(CMessage msg, ref CNetData poNetData)
    {
        SFriendEquipInfo st_SFriendEquipInfo = (SFriendEquipInfo) msg;
        if (poNetData.Add(st_SFriendEquipInfo.m_TemplateID) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    public static CMessage DecodeSFriendEquipInfo(ref CNetData poNetData)
    {
        SFriendEquipInfo st_SFriendEquipInfo = new SFriendEquipInfo();
        if (poNetData.Del(ref st_SFriendEquipInfo.m_TemplateID) == -1)
	{
	    return null;
	}
        return st_SFriendEquipInfo;
    }
    /// <summary>
    /// Same single-field layout as SFriendEquipInfo, so the two are only told apart by the caller's
    /// choice of decoder.
    /// </summary>
    public static int EncodeSFriendPetInfo(CMessage msg, ref CNetData poNetData)
    {
        SFriendPetInfo st_SFriendPetInfo = (SFriendPetInfo) msg;
        if (poNetData.Add(st_SFriendPetInfo.m_TemplateID) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    public static CMessage DecodeSFriendPetInfo(ref CNetData poNetData)
    {
        SFriendPetInfo st_SFriendPetInfo = new SFriendPetInfo();
        if (poNetData.Del(ref st_SFriendPetInfo.m_TemplateID) == -1)
	{
	    return null;
	}
        return st_SFriendPetInfo;
    }
    /// <summary>
    /// Another empty message. Nothing is appended and the buffer length is returned.
    /// </summary>
    public static int EncodeSRSNull(CMessage msg, ref CNetData poNetData)
    {
        SRSNull st_SRSNull = (SRSNull) msg;
	return poNetData.GetDataLen();
    }
    /// <summary>
    /// Reads nothing and always returns a new SRSNull.
    /// </summary>
    public static CMessage DecodeSRSNull(ref CNetData poNetData)
    {
        SRSNull st_SRSNull = new SRSNull();
        return st_SRSNull;
    }
    /// <summary>
    /// Four numeric fields in the order level, attack, PVP wins, PVP repute.
    /// </summary>
    public static int EncodeSRSRoleBaseData(CMessage msg, ref CNetData poNetData)
    {
        SRSRoleBaseData st_SRSRoleBaseData = (SRSRoleBaseData) msg;
        if (poNetData.Add(st_SRSRoleBaseData.m_Level) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SRSRoleBaseData.m_Attack) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SRSRoleBaseData.m_PVPWins) == -1)
	{
	    return -1;
	}
        if (poNetData.Add(st_SRSRoleBaseData.m_PVPRepute) == -1)
	{
	    return -1;
	}
	return poNetData.GetDataLen();
    }
    /// <summary>
    /// Reads the four role fields back in encode order, returning null on the first failed read.
    /// </summary>
    public static CMessage DecodeSRSRoleBaseData(ref CNetData poNetData)
    {
        SRSRoleBaseData st_SRSRoleBaseData = new SRSRoleBaseData();
        if (poNetData.Del(ref st_SRSRoleBaseData.m_Level) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SRSRoleBaseData.m_Attack) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SRSRoleBaseData.m_PVPWins) == -1)
	{
	    return null;
	}
        if (poNetData.Del(ref st_SRSRoleBaseData.m_PVPRepute) == -1)
	{
	    return null;
	}
        return st_SRSRoleBaseData;
    }
}
