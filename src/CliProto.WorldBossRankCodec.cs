public partial class CliProto {
    /// <summary>
    /// Writes the single string field into poNetData and returns the length that poNetData reports
    /// after the write, or -1 if the string could not be added. The cast fails with
    /// InvalidCastException if msg is not a CS_GIFT_JIHUOMA_REQ.
    /// </summary>
    public static int EncodeCS_GIFT_JIHUOMA_REQ(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_GIFT_JIHUOMA_REQ rsp = (CliProto.CS_GIFT_JIHUOMA_REQ)msg;

        // AddString signals failure with -1, and this method passes that on unchanged, so callers
        // can tell a failed encode from a length.
        if (poNetData.AddString(rsp.m_JiHuoMa) == -1) return -1;

        // The returned value is the buffer's data length after all writes, not the byte count this
        // message added, so it includes anything already in poNetData.
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads fields in exactly the order the matching encoder wrote them; returns null on the first
    /// failed read instead of a partly filled message.
    /// </summary>
    public static CMessage DecodeCS_GIFT_JIHUOMA_REQ(/*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_GIFT_JIHUOMA_REQ msg = new CliProto.CS_GIFT_JIHUOMA_REQ();

        // DelString fills m_JiHuoMa through ref and returns -1 when the read fails; nothing after
        // it is read.
        if (poNetData.DelString(ref msg.m_JiHuoMa) == -1) return null;

        return msg;

    }

    /// <summary>
    /// Writes m_Ret and then the nested item block, with no length prefix between them, so the
    /// decoder must read the same two parts in the same order.
    /// </summary>
    public static int EncodeSC_GIFT_JIHUOMA_ACK(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_GIFT_JIHUOMA_ACK rsp = (CliProto.SC_GIFT_JIHUOMA_ACK)msg;

        if (poNetData.Add(rsp.m_Ret) == -1) return -1;
        // The nested encoder writes straight into the same buffer, so its bytes follow m_Ret
        // directly.
        HeaderProto.EncodeSMultiItems(rsp.m_Items, ref poNetData);

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Mirror of the encoder above: m_Ret first, then the nested item block taken from the bytes
    /// that follow it.
    /// </summary>
    public static CMessage DecodeSC_GIFT_JIHUOMA_ACK(/*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_GIFT_JIHUOMA_ACK msg = new CliProto.SC_GIFT_JIHUOMA_ACK();

        if (poNetData.Del(ref msg.m_Ret) == -1) return null;
        // The cast accepts a null result, so a failed nested decode leaves m_Items null while msg
        // is still returned.
        msg.m_Items = (HeaderProto.SMultiItems)HeaderProto.DecodeSMultiItems(ref poNetData);

        return msg;

    }

    /// <summary>
    /// Same wire shape as the code request above: a single string field.
    /// </summary>
    public static int EncodeCS_GIFT_COUPON_REQ(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_GIFT_COUPON_REQ rsp = (CliProto.CS_GIFT_COUPON_REQ)msg;

        if (poNetData.AddString(rsp.m_Coupon) == -1) return -1;

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_GIFT_COUPON_REQ(/*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_GIFT_COUPON_REQ msg = new CliProto.CS_GIFT_COUPON_REQ();

        if (poNetData.DelString(ref msg.m_Coupon) == -1) return null;

        return msg;

    }

    /// <summary>
    /// Writes the numeric m_Result and then the m_ErrorCode string; the decoder below reads them
    /// back in that order.
    /// </summary>
    public static int EncodeSC_GIFT_COUPON_ACK(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_GIFT_COUPON_ACK rsp = (CliProto.SC_GIFT_COUPON_ACK)msg;

        if (poNetData.Add(rsp.m_Result) == -1) return -1;
        if (poNetData.AddString(rsp.m_ErrorCode) == -1) return -1;

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// If m_Result reads but the string does not, null is returned and the value already read is
    /// dropped.
    /// </summary>
    public static CMessage DecodeSC_GIFT_COUPON_ACK(/*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_GIFT_COUPON_ACK msg = new CliProto.SC_GIFT_COUPON_ACK();

        if (poNetData.Del(ref msg.m_Result) == -1) return null;
        if (poNetData.DelString(ref msg.m_ErrorCode) == -1) return null;

        return msg;

    }

    /// <summary>
    /// This request has no fields, so nothing is written and only the current buffer length is
    /// returned.
    /// </summary>
    public static int EncodeCS_GIFT_EP_INFO_REQ(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_GIFT_EP_INFO_REQ rsp = (CliProto.CS_GIFT_EP_INFO_REQ)msg;

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// No payload to read; a fresh message is returned without touching poNetData.
    /// </summary>
    public static CMessage DecodeCS_GIFT_EP_INFO_REQ(/*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_GIFT_EP_INFO_REQ msg = new CliProto.CS_GIFT_EP_INFO_REQ();
        return msg;

    }

    /// <summary>
    /// Writes two counted lists: m_Count followed by that many m_DayFoodID values, then m_ConfigNum
    /// followed by that many config structs. Each count must be between 0 and
    /// MAX_GUERILLA_IN_LEVEL.
    /// </summary>
    public static int EncodeSC_GIFT_EP_INFO_ACK(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_GIFT_EP_INFO_ACK rsp = (CliProto.SC_GIFT_EP_INFO_ACK)msg;

        // The count is added before its range check, so when the check then returns -1 the count
        // is already in poNetData.
        if (poNetData.Add(rsp.m_Count) == -1) return -1;
        if (rsp.m_Count > MAX_GUERILLA_IN_LEVEL || rsp.m_Count < 0) return -1;
        // The loop bound and the break together write indices 0 to m_Count-1; for example, m_Count
        // 3 writes m_DayFoodID[0], [1] and [2], and m_Count 0 writes only the count.
        for (int i = 0; i < MAX_GUERILLA_IN_LEVEL; i++) {
            if (i >= rsp.m_Count) break;
            if (poNetData.Add(rsp.m_DayFoodID[i]) == -1) return -1;
        }
        // The second list starts right after the last ID, so the decoder can find it only by
        // reading exactly m_Count IDs first.
        if (poNetData.Add(rsp.m_ConfigNum) == -1) return -1;
        if (rsp.m_ConfigNum > MAX_GUERILLA_IN_LEVEL || rsp.m_ConfigNum < 0) return -1;
        for (int i = 0; i < MAX_GUERILLA_IN_LEVEL; i++) {
            if (i >= rsp.m_ConfigNum) break;
            // Each config is written through the shared struct encoder, one after another, without
            // separators.
            HeaderProto.EncodeSDayFoodConfig(rsp.m_ConfigData[i], ref poNetData);
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads the two counted lists in the encoder's order and rejects any count below 0 or above
    /// MAX_GUERILLA_IN_LEVEL by returning null.
    /// </summary>
    public static CMessage DecodeSC_GIFT_EP_INFO_ACK(/*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_GIFT_EP_INFO_ACK msg = new CliProto.SC_GIFT_EP_INFO_ACK();

        if (poNetData.Del(ref msg.m_Count) == -1) return null;
        // This check runs before any array indexing, so a negative or oversized count from the
        // wire never reaches m_DayFoodID[i].
        if (msg.m_Count > MAX_GUERILLA_IN_LEVEL || msg.m_Count < 0) return null;
        for (int i = 0; i < MAX_GUERILLA_IN_LEVEL; i++) {
            if (i >= msg.m_Count) break;
            // Values are stored straight into m_DayFoodID[i], so the constructor must already have
            // allocated that array with at least m_Count slots.
            if (poNetData.Del(ref msg.m_DayFoodID[i]) == -1) return null;
        }
        if (poNetData.Del(ref msg.m_ConfigNum) == -1) return null;
        // Same bounds as the first list; a count of MAX_GUERILLA_IN_LEVEL plus one returns null.
        if (msg.m_ConfigNum > MAX_GUERILLA_IN_LEVEL || msg.m_ConfigNum < 0) return null;
        for (int i = 0; i < MAX_GUERILLA_IN_LEVEL; i++) {
            if (i >= msg.m_ConfigNum) break;
            // Slots from m_ConfigNum upward keep whatever the constructor put there.
            msg.m_ConfigData[i] = (HeaderProto.SDayFoodConfig)HeaderProto.DecodeSDayFoodConfig(ref poNetData);
        }
        return msg;

    }

    /// <summary>
    /// Writes only m_DayFoodID; the matching ack below echoes it after a result value.
    /// </summary>
    public static int EncodeCS_GIFT_RECEIVE_EP_REQ(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_GIFT_RECEIVE_EP_REQ rsp = (CliProto.CS_GIFT_RECEIVE_EP_REQ)msg;

        if (poNetData.Add(rsp.m_DayFoodID) == -1) return -1;

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_GIFT_RECEIVE_EP_REQ(/*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_GIFT_RECEIVE_EP_REQ msg = new CliProto.CS_GIFT_RECEIVE_EP_REQ();

        if (poNetData.Del(ref msg.m_DayFoodID) == -1) return null;

        return msg;

    }

    /// <summary>
    /// Writes m_Result first and then m_DayFoodID, so the decoder can read the result before the
    /// ID.
    /// </summary>
    public static int EncodeSC_GIFT_RECEIVE_EP_ACK(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_GIFT_RECEIVE_EP_ACK rsp = (CliProto.SC_GIFT_RECEIVE_EP_ACK)msg;

        if (poNetData.Add(rsp.m_Result) == -1) return -1;
        if (poNetData.Add(rsp.m_DayFoodID) == -1) return -1;

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_GIFT_RECEIVE_EP_ACK(/*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_GIFT_RECEIVE_EP_ACK msg = new CliProto.SC_GIFT_RECEIVE_EP_ACK();

        if (poNetData.Del(ref msg.m_Result) == -1) return null;
        if (poNetData.Del(ref msg.m_DayFoodID) == -1) return null;

        return msg;

    }

    /// <summary>
    /// An empty refresh request: nothing is written and the current length is returned.
    /// </summary>
    public static int EncodeCS_WB_INFO_REFRESH_REQ(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_WB_INFO_REFRESH_REQ rsp = (CliProto.CS_WB_INFO_REFRESH_REQ)msg;

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_WB_INFO_REFRESH_REQ(/*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_WB_INFO_REFRESH_REQ msg = new CliProto.CS_WB_INFO_REFRESH_REQ();
        return msg;

    }

    /// <summary>
    /// The ack body is only the nested world boss info struct, written with no leading result
    /// field.
    /// </summary>
    public static int EncodeSC_WB_INFO_REFRESH_ACK(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_WB_INFO_REFRESH_ACK rsp = (CliProto.SC_WB_INFO_REFRESH_ACK)msg;

        HeaderProto.EncodeSWorldBossInfo(rsp.m_Info, ref poNetData);

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// The message is returned even when the nested decode gives back null.
    /// </summary>
    public static CMessage DecodeSC_WB_INFO_REFRESH_ACK(/*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_WB_INFO_REFRESH_ACK msg = new CliProto.SC_WB_INFO_REFRESH_ACK();
        msg.m_Info = (HeaderProto.SWorldBossInfo)HeaderProto.DecodeSWorldBossInfo(ref poNetData);

        return msg;

    }

    /// <summary>
    /// Carries a single m_Type value.
    /// </summary>
    public static int EncodeCS_WB_ADD_BUF_REQ(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_WB_ADD_BUF_REQ rsp = (CliProto.CS_WB_ADD_BUF_REQ)msg;

        if (poNetData.Add(rsp.m_Type) == -1) return -1;

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_WB_ADD_BUF_REQ(/*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_WB_ADD_BUF_REQ msg = new CliProto.CS_WB_ADD_BUF_REQ();

        if (poNetData.Del(ref msg.m_Type) == -1) return null;

        return msg;

    }

    /// <summary>
    /// Writes m_Result then m_CoolTime; the decoder reads both and fails with null if either read
    /// fails.
    /// </summary>
    public static int EncodeSC_WB_ADD_BUF_ACK(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_WB_ADD_BUF_ACK rsp = (CliProto.SC_WB_ADD_BUF_ACK)msg;

        if (poNetData.Add(rsp.m_Result) == -1) return -1;
        if (poNetData.Add(rsp.m_CoolTime) == -1) return -1;

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_WB_ADD_BUF_ACK(/*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_WB_ADD_BUF_ACK msg = new CliProto.SC_WB_ADD_BUF_ACK();

        if (poNetData.Del(ref msg.m_Result) == -1) return null;
        if (poNetData.Del(ref msg.m_CoolTime) == -1) return null;

        return msg;

    }

    /// <summary>
    /// No payload; encoding and decoding this request leave poNetData's contents as they were.
    /// </summary>
    public static int EncodeCS_WB_RELIVE_REQ(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_WB_RELIVE_REQ rsp = (CliProto.CS_WB_RELIVE_REQ)msg;

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_WB_RELIVE_REQ(/*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_WB_RELIVE_REQ msg = new CliProto.CS_WB_RELIVE_REQ();
        return msg;

    }

    /// <summary>
    /// A single m_Result value is the whole ack.
    /// </summary>
    public static int EncodeSC_WB_RELIVE_ACK(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_WB_RELIVE_ACK rsp = (CliProto.SC_WB_RELIVE_ACK)msg;

        if (poNetData.Add(rsp.m_Result) == -1) return -1;

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_WB_RELIVE_ACK(/*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_WB_RELIVE_ACK msg = new CliProto.SC_WB_RELIVE_ACK();

        if (poNetData.Del(ref msg.m_Result) == -1) return null;

        return msg;

    }

    /// <summary>
    /// A notification with no fields; only its message type, handled outside these methods, carries
    /// meaning.
    /// </summary>
    public static int EncodeSC_WB_KILLED_NTF(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_WB_KILLED_NTF rsp = (CliProto.SC_WB_KILLED_NTF)msg;

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_WB_KILLED_NTF(/*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_WB_KILLED_NTF msg = new CliProto.SC_WB_KILLED_NTF();
        return msg;

    }

    /// <summary>
    /// Same empty shape as the notification above: nothing written, nothing read.
    /// </summary>
    public static int EncodeSC_WB_RUN_NTF(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_WB_RUN_NTF rsp = (CliProto.SC_WB_RUN_NTF)msg;

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_WB_RUN_NTF(/*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_WB_RUN_NTF msg = new CliProto.SC_WB_RUN_NTF();
        return msg;

    }

    /// <summary>
    /// An empty request; its ack below carries a result and the world boss info.
    /// </summary>
    public static int EncodeCS_WB_ENTER_REQ(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_WB_ENTER_REQ rsp = (CliProto.CS_WB_ENTER_REQ)msg;

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_WB_ENTER_REQ(/*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_WB_ENTER_REQ msg = new CliProto.CS_WB_ENTER_REQ();
        return msg;

    }

    /// <summary>
    /// m_Result comes first, then the same world boss info struct that the refresh ack sends on its
    /// own.
    /// </summary>
    public static int EncodeSC_WB_ENTER_ACK(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_WB_ENTER_ACK rsp = (CliProto.SC_WB_ENTER_ACK)msg;

        if (poNetData.Add(rsp.m_Result) == -1) return -1;
        HeaderProto.EncodeSWorldBossInfo(rsp.m_Info, ref poNetData);

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads m_Result before the info struct, matching the encoder's order.
    /// </summary>
    public static CMessage DecodeSC_WB_ENTER_ACK(/*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_WB_ENTER_ACK msg = new CliProto.SC_WB_ENTER_ACK();

        if (poNetData.Del(ref msg.m_Result) == -1) return null;
        msg.m_Info = (HeaderProto.SWorldBossInfo)HeaderProto.DecodeSWorldBossInfo(ref poNetData);

        return msg;

    }

    /// <summary>
    /// Writes m_Result and then m_Damage as two separate values.
    /// </summary>
    public static int EncodeCS_WB_RESULT_REQ(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_WB_RESULT_REQ rsp = (CliProto.CS_WB_RESULT_REQ)msg;

        if (poNetData.Add(rsp.m_Result) == -1) return -1;
        if (poNetData.Add(rsp.m_Damage) == -1) return -1;

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_WB_RESULT_REQ(/*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_WB_RESULT_REQ msg = new CliProto.CS_WB_RESULT_REQ();

        if (poNetData.Del(ref msg.m_Result) == -1) return null;
        if (poNetData.Del(ref msg.m_Damage) == -1) return null;

        return msg;

    }

    /// <summary>
    /// Encodes two counted lists of level select card info, each capped at 5 entries: m_GetCount
    /// and its m_CardInfos, then m_TempCount and its m_TempCardInfos. This is also written as an
    /// embedded part of SC_WB_RESULT_ACK.
    /// </summary>
    public static int EncodeSCardInfoACK(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.SCardInfoACK rsp = (CliProto.SCardInfoACK)msg;

        if (poNetData.Add(rsp.m_GetCount) == -1) return -1;
        // A count of 6 or -1 returns -1 here, after the count itself has been added.
        if (rsp.m_GetCount > 5 || rsp.m_GetCount < 0) return -1;
        // For m_GetCount 2 the loop writes m_CardInfos[0] and [1] and then breaks, leaving slots 2
        // to 4 unsent.
        for (int i = 0; i < 5; i++) {
            if (i >= rsp.m_GetCount) break;
            CliProto.EncodeSLevelSelectCardInfo(rsp.m_CardInfos[i], ref poNetData);
        }
        // The temporary list follows straight after the last entry of the first list.
        if (poNetData.Add(rsp.m_TempCount) == -1) return -1;
        if (rsp.m_TempCount > 5 || rsp.m_TempCount < 0) return -1;
        for (int i = 0; i < 5; i++) {
            if (i >= rsp.m_TempCount) break;
            CliProto.EncodeSLevelSelectCardInfo(rsp.m_TempCardInfos[i], ref poNetData);
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads the two counted card lists in the encoder's order and returns null when either count
    /// is outside 0 to 5.
    /// </summary>
    public static CMessage DecodeSCardInfoACK(/*IN OUT*/ref CNetData poNetData) {
        CliProto.SCardInfoACK msg = new CliProto.SCardInfoACK();

        if (poNetData.Del(ref msg.m_GetCount) == -1) return null;
        // This check runs before indexing, so m_CardInfos[i] is only reached with i below the
        // checked count.
        if (msg.m_GetCount > 5 || msg.m_GetCount < 0) return null;
        for (int i = 0; i < 5; i++) {
            if (i >= msg.m_GetCount) break;
            // Entries are stored by index, so m_CardInfos must already exist with 5 slots.
            msg.m_CardInfos[i] = (CliProto.SLevelSelectCardInfo)CliProto.DecodeSLevelSelectCardInfo(ref poNetData);
        }
        if (poNetData.Del(ref msg.m_TempCount) == -1) return null;
        // Same 0 to 5 bounds for the second list; slots past m_TempCount are left as constructed.
        if (msg.m_TempCount > 5 || msg.m_TempCount < 0) return null;
        for (int i = 0; i < 5; i++) {
            if (i >= msg.m_TempCount) break;
            msg.m_TempCardInfos[i] = (CliProto.SLevelSelectCardInfo)CliProto.DecodeSLevelSelectCardInfo(ref poNetData);
        }
        return msg;

    }

    /// <summary>
    /// Writes three parts back to back: m_Result, the embedded card info block and the world boss
    /// info.
    /// </summary>
    public static int EncodeSC_WB_RESULT_ACK(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_WB_RESULT_ACK rsp = (CliProto.SC_WB_RESULT_ACK)msg;

        if (poNetData.Add(rsp.m_Result) == -1) return -1;
        // The card info encoder writes into the same buffer, so its two counted lists sit between
        // m_Result and the world boss info.
        CliProto.EncodeSCardInfoACK(rsp.m_CardInfo, ref poNetData);
        HeaderProto.EncodeSWorldBossInfo(rsp.m_Info, ref poNetData);

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads the three parts in the encoder's order; the card block must be read in full before the
    /// world boss info can be located.
    /// </summary>
    public static CMessage DecodeSC_WB_RESULT_ACK(/*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_WB_RESULT_ACK msg = new CliProto.SC_WB_RESULT_ACK();

        if (poNetData.Del(ref msg.m_Result) == -1) return null;
        // DecodeSCardInfoACK returns null on a bad count, and this cast then leaves m_CardInfo
        // null.
        msg.m_CardInfo = (CliProto.SCardInfoACK)CliProto.DecodeSCardInfoACK(ref poNetData);
        msg.m_Info = (HeaderProto.SWorldBossInfo)HeaderProto.DecodeSWorldBossInfo(ref poNetData);

        return msg;

    }

    /// <summary>
    /// An empty request; the ack carries the entries.
    /// </summary>
    public static int EncodeCS_WB_BULLET_SCREEN_REQ(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_WB_BULLET_SCREEN_REQ rsp = (CliProto.CS_WB_BULLET_SCREEN_REQ)msg;

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_WB_BULLET_SCREEN_REQ(/*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_WB_BULLET_SCREEN_REQ msg = new CliProto.CS_WB_BULLET_SCREEN_REQ();
        return msg;

    }

    /// <summary>
    /// The whole ack body is one nested struct of bullet screen data.
    /// </summary>
    public static int EncodeSC_WB_BULLET_SCREEN_ACK(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_WB_BULLET_SCREEN_ACK rsp = (CliProto.SC_WB_BULLET_SCREEN_ACK)msg;

        HeaderProto.EncodeSWBBulletScreens(rsp.m_Info, ref poNetData);

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_WB_BULLET_SCREEN_ACK(/*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_WB_BULLET_SCREEN_ACK msg = new CliProto.SC_WB_BULLET_SCREEN_ACK();
        msg.m_Info = (HeaderProto.SWBBulletScreens)HeaderProto.DecodeSWBBulletScreens(ref poNetData);

        return msg;

    }

    /// <summary>
    /// The request body is the nested rank role request struct, written by the shared header
    /// encoder.
    /// </summary>
    public static int EncodeCS_ROLE_RANK_REQ(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_ROLE_RANK_REQ rsp = (CliProto.CS_ROLE_RANK_REQ)msg;

        HeaderProto.EncodeSRankRoleReq(rsp.m_Req, ref poNetData);

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_ROLE_RANK_REQ(/*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_ROLE_RANK_REQ msg = new CliProto.CS_ROLE_RANK_REQ();
        msg.m_Req = (HeaderProto.SRankRoleReq)HeaderProto.DecodeSRankRoleReq(ref poNetData);

        return msg;

    }

    /// <summary>
    /// Mirrors the request above with the nested rank role ack struct.
    /// </summary>
    public static int EncodeSC_ROLE_RANK_ACK(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_ROLE_RANK_ACK rsp = (CliProto.SC_ROLE_RANK_ACK)msg;

        HeaderProto.EncodeSRankRoleAck(rsp.m_Ack, ref poNetData);

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_ROLE_RANK_ACK(/*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_ROLE_RANK_ACK msg = new CliProto.SC_ROLE_RANK_ACK();
        msg.m_Ack = (HeaderProto.SRankRoleAck)HeaderProto.DecodeSRankRoleAck(ref poNetData);

        return msg;

    }

    /// <summary>
    /// Delegates the whole body to the shared rank list request encoder.
    /// </summary>
    public static int EncodeCS_RANK_LIST_REQ(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_RANK_LIST_REQ rsp = (CliProto.CS_RANK_LIST_REQ)msg;

        HeaderProto.EncodeSRankListReq(rsp.m_Req, ref poNetData);

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_RANK_LIST_REQ(/*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_RANK_LIST_REQ msg = new CliProto.CS_RANK_LIST_REQ();
        msg.m_Req = (HeaderProto.SRankListReq)HeaderProto.DecodeSRankListReq(ref poNetData);

        return msg;

    }

    /// <summary>
    /// Delegates the whole body to the shared rank list ack encoder.
    /// </summary>
    public static int EncodeSC_RANK_LIST_ACK(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_RANK_LIST_ACK rsp = (CliProto.SC_RANK_LIST_ACK)msg;

        HeaderProto.EncodeSRankListAck(rsp.m_Ack, ref poNetData);

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_RANK_LIST_ACK(/*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_RANK_LIST_ACK msg = new CliProto.SC_RANK_LIST_ACK();
        msg.m_Ack = (HeaderProto.SRankListAck)HeaderProto.DecodeSRankListAck(ref poNetData);

        return msg;

    }

    /// <summary>
    /// Carries a single m_Type value, which the ack below sends back before its list.
    /// </summary>
    public static int EncodeCS_RANK_REWARD_DATA_REQ(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_RANK_REWARD_DATA_REQ rsp = (CliProto.CS_RANK_REWARD_DATA_REQ)msg;

        if (poNetData.Add(rsp.m_Type) == -1) return -1;

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_RANK_REWARD_DATA_REQ(/*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_RANK_REWARD_DATA_REQ msg = new CliProto.CS_RANK_REWARD_DATA_REQ();

        if (poNetData.Del(ref msg.m_Type) == -1) return null;

        return msg;

    }

    /// <summary>
    /// Writes m_Type, then m_Count, then m_Count reward entries, with m_Count limited to 0 to 50.
    /// </summary>
    public static int EncodeSC_RANK_REWARD_DATA_ACK(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_RANK_REWARD_DATA_ACK rsp = (CliProto.SC_RANK_REWARD_DATA_ACK)msg;

        if (poNetData.Add(rsp.m_Type) == -1) return -1;
        if (poNetData.Add(rsp.m_Count) == -1) return -1;
        // A count of 51 returns -1 with m_Type and m_Count already written.
        if (rsp.m_Count > 50 || rsp.m_Count < 0) return -1;
        // The break stops at m_Count, so m_Count 3 writes m_List[0] to [2] only.
        for (int i = 0; i < 50; i++) {
            if (i >= rsp.m_Count) break;
            HeaderProto.EncodeSRankRewardData(rsp.m_List[i], ref poNetData);
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads m_Type and m_Count, rejects counts outside 0 to 50 with null, then decodes that many
    /// reward entries into m_List.
    /// </summary>
    public static CMessage DecodeSC_RANK_REWARD_DATA_ACK(/*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_RANK_REWARD_DATA_ACK msg = new CliProto.SC_RANK_REWARD_DATA_ACK();

        if (poNetData.Del(ref msg.m_Type) == -1) return null;
        if (poNetData.Del(ref msg.m_Count) == -1) return null;
        if (msg.m_Count > 50 || msg.m_Count < 0) return null;
        for (int i = 0; i < 50; i++) {
            if (i >= msg.m_Count) break;
            // Needs m_List preallocated with at least m_Count slots, as it is indexed directly.
            msg.m_List[i] = (HeaderProto.SRankRewardData)HeaderProto.DecodeSRankRewardData(ref poNetData);
        }
        return msg;

    }

    /// <summary>
    /// An empty request; the data comes back in the notification that follows.
    /// </summary>
    public static int EncodeCS_SKY_RANK_RECORD_REQ(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_SKY_RANK_RECORD_REQ rsp = (CliProto.CS_SKY_RANK_RECORD_REQ)msg;

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_SKY_RANK_RECORD_REQ(/*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_SKY_RANK_RECORD_REQ msg = new CliProto.CS_SKY_RANK_RECORD_REQ();
        return msg;

    }

    /// <summary>
    /// The body is one nested struct, written by the shared header encoder.
    /// </summary>
    public static int EncodeSC_SKY_RANK_RECORD_NTF(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_SKY_RANK_RECORD_NTF rsp = (CliProto.SC_SKY_RANK_RECORD_NTF)msg;

        HeaderProto.EncodeSKYRANKS(rsp.m_Sky, ref poNetData);

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_SKY_RANK_RECORD_NTF(/*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_SKY_RANK_RECORD_NTF msg = new CliProto.SC_SKY_RANK_RECORD_NTF();
        msg.m_Sky = (HeaderProto.SKYRANKS)HeaderProto.DecodeSKYRANKS(ref poNetData);

        return msg;

    }

    /// <summary>
    /// Writes three nested structs in a fixed order (war, worship, shops); the decoder must read
    /// them in that same order.
    /// </summary>
    public static int EncodeCS_SKY_RANK_SELF_NTF(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_SKY_RANK_SELF_NTF rsp = (CliProto.CS_SKY_RANK_SELF_NTF)msg;

        HeaderProto.EncodeSKYWAR(rsp.m_War, ref poNetData);
        HeaderProto.EncodeSKYWORSHIPS(rsp.m_Worship, ref poNetData);
        HeaderProto.EncodeSKYSHOPS(rsp.m_Shops, ref poNetData);

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads war, worship and shops in the encoder's order; a null from any nested decode is stored
    /// as it is and does not stop the rest.
    /// </summary>
    public static CMessage DecodeCS_SKY_RANK_SELF_NTF(/*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_SKY_RANK_SELF_NTF msg = new CliProto.CS_SKY_RANK_SELF_NTF();
        msg.m_War = (HeaderProto.SKYWAR)HeaderProto.DecodeSKYWAR(ref poNetData);
        msg.m_Worship = (HeaderProto.SKYWORSHIPS)HeaderProto.DecodeSKYWORSHIPS(ref poNetData);
        msg.m_Shops = (HeaderProto.SKYSHOPS)HeaderProto.DecodeSKYSHOPS(ref poNetData);

        return msg;

    }

    /// <summary>
    /// Writes three values in order: m_Enemy, m_Rank, m_SelfRank.
    /// </summary>
    public static int EncodeCS_SKY_RANK_WAR_REQ(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_SKY_RANK_WAR_REQ rsp = (CliProto.CS_SKY_RANK_WAR_REQ)msg;

        if (poNetData.Add(rsp.m_Enemy) == -1) return -1;
        if (poNetData.Add(rsp.m_Rank) == -1) return -1;
        if (poNetData.Add(rsp.m_SelfRank) == -1) return -1;

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads the three values in the encoder's order; the first failed read returns null.
    /// </summary>
    public static CMessage DecodeCS_SKY_RANK_WAR_REQ(/*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_SKY_RANK_WAR_REQ msg = new CliProto.CS_SKY_RANK_WAR_REQ();

        if (poNetData.Del(ref msg.m_Enemy) == -1) return null;
        if (poNetData.Del(ref msg.m_Rank) == -1) return null;
        if (poNetData.Del(ref msg.m_SelfRank) == -1) return null;

        return msg;

    }

    /// <summary>
    /// m_Error comes first, followed by the war struct and the enemy's server info.
    /// </summary>
    public static int EncodeSC_SKY_RANK_WAR_ACK(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_SKY_RANK_WAR_ACK rsp = (CliProto.SC_SKY_RANK_WAR_ACK)msg;

        if (poNetData.Add(rsp.m_Error) == -1) return -1;
        HeaderProto.EncodeSKYWAR(rsp.m_War, ref poNetData);
        HeaderProto.EncodeSRoleRsServerInfo(rsp.m_Enemy, ref poNetData);

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads m_Error and then the two nested structs, in the encoder's order.
    /// </summary>
    public static CMessage DecodeSC_SKY_RANK_WAR_ACK(/*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_SKY_RANK_WAR_ACK msg = new CliProto.SC_SKY_RANK_WAR_ACK();

        if (poNetData.Del(ref msg.m_Error) == -1) return null;
        msg.m_War = (HeaderProto.SKYWAR)HeaderProto.DecodeSKYWAR(ref poNetData);
        msg.m_Enemy = (HeaderProto.SRoleRsServerInfo)HeaderProto.DecodeSRoleRsServerInfo(ref poNetData);

        return msg;

    }

    /// <summary>
    /// Writes m_Enemy and then the nested war result struct.
    /// </summary>
    public static int EncodeCS_SKY_RANK_WAR_RESULT_RPT(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_SKY_RANK_WAR_RESULT_RPT rsp = (CliProto.CS_SKY_RANK_WAR_RESULT_RPT)msg;

        if (poNetData.Add(rsp.m_Enemy) == -1) return -1;
        HeaderProto.EncodeSKYWAR_RESULT(rsp.m_Result, ref poNetData);

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_SKY_RANK_WAR_RESULT_RPT(/*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_SKY_RANK_WAR_RESULT_RPT msg = new CliProto.CS_SKY_RANK_WAR_RESULT_RPT();

        if (poNetData.Del(ref msg.m_Enemy) == -1) return null;
        msg.m_Result = (HeaderProto.SKYWAR_RESULT)HeaderProto.DecodeSKYWAR_RESULT(ref poNetData);

        return msg;

    }

    /// <summary>
    /// Carries only m_Enemy; the ack below returns an error value and the enemy's server info.
    /// </summary>
    public static int EncodeCS_SKY_RANK_REVENGE_REQ(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_SKY_RANK_REVENGE_REQ rsp = (CliProto.CS_SKY_RANK_REVENGE_REQ)msg;

        if (poNetData.Add(rsp.m_Enemy) == -1) return -1;

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_SKY_RANK_REVENGE_REQ(/*IN OUT*/ref CNetData poNetData) {
        CliProto.CS_SKY_RANK_REVENGE_REQ msg = new CliProto.CS_SKY_RANK_REVENGE_REQ();

        if (poNetData.Del(ref msg.m_Enemy) == -1) return null;

        return msg;

    }

    /// <summary>
    /// Same trailing server info struct as the war ack, preceded only by m_Error.
    /// </summary>
    public static int EncodeSC_SKY_RANK_REVENGE_ACK(CMessage msg, /*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_SKY_RANK_REVENGE_ACK rsp = (CliProto.SC_SKY_RANK_REVENGE_ACK)msg;

        if (poNetData.Add(rsp.m_Error) == -1) return -1;
        HeaderProto.EncodeSRoleRsServerInfo(rsp.m_Enemy, ref poNetData);

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads m_Error first; if that read fails the nested struct is never decoded and null is
    /// returned.
    /// </summary>
    public static CMessage DecodeSC_SKY_RANK_REVENGE_ACK(/*IN OUT*/ref CNetData poNetData) {
        CliProto.SC_SKY_RANK_REVENGE_ACK msg = new CliProto.SC_SKY_RANK_REVENGE_ACK();

        if (poNetData.Del(ref msg.m_Error) == -1) return null;
        msg.m_Enemy = (HeaderProto.SRoleRsServerInfo)HeaderProto.DecodeSRoleRsServerInfo(ref poNetData);

        return msg;

    }
}
