public partial class CliProto
{
    /// <summary>
    /// Writes the pet count first and then one SPetInfo record per counted slot, all into the same
    /// poNetData. It returns the buffer's data length, or -1 when writing the count fails or the
    /// count is outside 0 to 6. DecodeSC_USER_JOIN_PETS reads this layout back, so the two must
    /// change together.
    /// </summary>
    public static int EncodeSC_USER_JOIN_PETS(CMessage msg, ref CNetData poNetData)
    {
        // This is an explicit reference cast. If msg is some other message type it throws
        // InvalidCastException, and nothing is written.
        SC_USER_JOIN_PETS Msg = (SC_USER_JOIN_PETS)(msg);
        // Add reports a failed write by returning -1. The method then stops and returns -1 itself
        // instead of a length.
        if (poNetData.Add(Msg.m_PetCount) == -1)
        {
            return -1;
        }
        // Only counts 0 through 6 are accepted, which matches the six-slot loop below. A count of
        // 7 or -1 returns -1.
        if ((int)Msg.m_PetCount > 6 || Msg.m_PetCount < 0)
        {
            return -1;
        }
        // The loop's bound is the fixed value 6, but it breaks at the count. A count of 3 encodes
        // slots 0, 1 and 2 and leaves slots 3 to 5 out of the stream, and a count of 0 writes no
        // records.
        for (int i = 0; i < 6; i++)
        {
            if (i >= Msg.m_PetCount)
            {
                break;
            }
            // The nested encoder appends to the same poNetData. Each record's bytes therefore
            // follow the count, or the previous record, with no length prefix between them.
            EncodeSPetInfo(Msg.m_PetsInfo[i], ref poNetData);
        }
        return poNetData.GetDataLen();
    }
    /// <summary>
    /// Reads fields in the order the encoder writes them: the count, then one SPetInfo per counted
    /// slot. It returns null if the count cannot be read or lies outside 0 to 6.
    /// </summary>
    public static CMessage DecodeSC_USER_JOIN_PETS(ref CNetData poNetData)
    {
        SC_USER_JOIN_PETS Msg = new SC_USER_JOIN_PETS();
        // Del fills the field through ref and signals a failed read with -1.
        if (poNetData.Del(ref Msg.m_PetCount) == -1)
        {
            return null;
        }
        // Refusing counts above 6 keeps the loop from using more slots than the six it is bounded
        // by. Negative counts are refused as well.
        if ((int)Msg.m_PetCount > 6 || Msg.m_PetCount < 0)
        {
            return null;
        }
        for (int i = 0; i < 6; i++)
        {
            if (i >= Msg.m_PetCount)
            {
                break;
            }
            // Each decoded CMessage is cast to SPetInfo. With a count of 2, slots 2 to 5 keep
            // whatever the newly built message holds in them.
            Msg.m_PetsInfo[i] = (SPetInfo)(DecodeSPetInfo(ref poNetData));
        }
        return Msg;
    }
    /// <summary>
    /// The whole payload is one SPetInfo. The returned length is whatever poNetData reports after
    /// that nested encoder has written into it.
    /// </summary>
    public static int EncodeSC_PET_INFO_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_PET_INFO_NTF Msg = (SC_PET_INFO_NTF)(msg);
        EncodeSPetInfo(Msg.m_PetInfo, ref poNetData);
        return poNetData.GetDataLen();
    }
    /// <summary>
    /// Reads back the single SPetInfo written by EncodeSC_PET_INFO_NTF.
    /// </summary>
    public static CMessage DecodeSC_PET_INFO_NTF(ref CNetData poNetData)
    {
        SC_PET_INFO_NTF Msg = new SC_PET_INFO_NTF();
        Msg.m_PetInfo = (SPetInfo)(DecodeSPetInfo(ref poNetData));
        return Msg;
    }
    /// <summary>
    /// Uses the same single-SPetInfo layout as SC_PET_INFO_NTF. Identical bytes can therefore
    /// decode into either class, depending on which decoder is called.
    /// </summary>
    public static int EncodeSC_PET_SINGLE_ENTER_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_PET_SINGLE_ENTER_NTF Msg = (SC_PET_SINGLE_ENTER_NTF)(msg);
        EncodeSPetInfo(Msg.m_PetInfo, ref poNetData);
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeSC_PET_SINGLE_ENTER_NTF(ref CNetData poNetData)
    {
        SC_PET_SINGLE_ENTER_NTF Msg = new SC_PET_SINGLE_ENTER_NTF();
        Msg.m_PetInfo = (SPetInfo)(DecodeSPetInfo(ref poNetData));
        return Msg;
    }
    /// <summary>
    /// Carries only m_DBID, whereas the enter notice carries a whole SPetInfo.
    /// </summary>
    public static int EncodeSC_PET_SINGLE_LEAVE_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_PET_SINGLE_LEAVE_NTF Msg = (SC_PET_SINGLE_LEAVE_NTF)(msg);
        if (poNetData.Add(Msg.m_DBID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeSC_PET_SINGLE_LEAVE_NTF(ref CNetData poNetData)
    {
        SC_PET_SINGLE_LEAVE_NTF Msg = new SC_PET_SINGLE_LEAVE_NTF();
        if (poNetData.Del(ref Msg.m_DBID) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// Writes m_ID then m_CT. This two-field pair is also the element format of the list in
    /// SC_GATHER_INFO_NTF.
    /// </summary>
    public static int EncodeSC_GATHER_ITEM(CMessage msg, ref CNetData poNetData)
    {
        SC_GATHER_ITEM Msg = (SC_GATHER_ITEM)(msg);
        if (poNetData.Add(Msg.m_ID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_CT) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    /// <summary>
    /// Reads m_ID before m_CT, the order the encoder writes them. If either side swapped the order,
    /// the two values would land in each other's fields.
    /// </summary>
    public static CMessage DecodeSC_GATHER_ITEM(ref CNetData poNetData)
    {
        SC_GATHER_ITEM Msg = new SC_GATHER_ITEM();
        if (poNetData.Del(ref Msg.m_ID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_CT) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// Writes m_Count, then that many ID/CT pairs. The upper bound comes from MAX_GATHER_ITEM_COUNT
    /// rather than a literal.
    /// </summary>
    public static int EncodeSC_GATHER_INFO_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_GATHER_INFO_NTF Msg = (SC_GATHER_INFO_NTF)(msg);
        if (poNetData.Add(Msg.m_Count) == -1)
        {
            return -1;
        }
        // Both sides are cast to int before comparing. Any count above MAX_GATHER_ITEM_COUNT or
        // below zero returns -1.
        if ((int)Msg.m_Count > (int)MAX_GATHER_ITEM_COUNT || Msg.m_Count < 0)
        {
            return -1;
        }
        // With a count of 2, slots 0 and 1 are written as ID/CT pairs and the loop breaks at i =
        // 2.
        for (int i = 0; i < (int)MAX_GATHER_ITEM_COUNT; i++)
        {
            if (i >= Msg.m_Count)
            {
                break;
            }
            // Each element is passed as a CMessage to the per-item encoder. That encoder casts it
            // back to SC_GATHER_ITEM and appends to the same buffer.
            EncodeSC_GATHER_ITEM(Msg.m_Gathers[i], ref poNetData);
        }
        return poNetData.GetDataLen();
    }
    /// <summary>
    /// Reads the count and checks it against MAX_GATHER_ITEM_COUNT. It then decodes one ID/CT pair
    /// per counted slot into m_Gathers, or returns null if the count is unreadable or out of range.
    /// </summary>
    public static CMessage DecodeSC_GATHER_INFO_NTF(ref CNetData poNetData)
    {
        SC_GATHER_INFO_NTF Msg = new SC_GATHER_INFO_NTF();
        if (poNetData.Del(ref Msg.m_Count) == -1)
        {
            return null;
        }
        if ((int)Msg.m_Count > (int)MAX_GATHER_ITEM_COUNT || Msg.m_Count < 0)
        {
            return null;
        }
        for (int i = 0; i < (int)MAX_GATHER_ITEM_COUNT; i++)
        {
            if (i >= Msg.m_Count)
            {
                break;
            }
            // Reuses DecodeSC_GATHER_ITEM, so list elements keep exactly the layout of the
            // single-item message.
            Msg.m_Gathers[i] = (SC_GATHER_ITEM)(DecodeSC_GATHER_ITEM(ref poNetData));
        }
        return Msg;
    }
    /// <summary>
    /// Uses the same ID-then-CT layout as SC_GATHER_ITEM but is sent as its own message type.
    /// </summary>
    public static int EncodeSC_GATHER_SINGLE_ENTER_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_GATHER_SINGLE_ENTER_NTF Msg = (SC_GATHER_SINGLE_ENTER_NTF)(msg);
        if (poNetData.Add(Msg.m_ID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_CT) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeSC_GATHER_SINGLE_ENTER_NTF(ref CNetData poNetData)
    {
        SC_GATHER_SINGLE_ENTER_NTF Msg = new SC_GATHER_SINGLE_ENTER_NTF();
        if (poNetData.Del(ref Msg.m_ID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_CT) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// Sends only the ID, and the decoder reads back just that one field.
    /// </summary>
    public static int EncodeSC_GATHER_SINGLE_LEAVE_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_GATHER_SINGLE_LEAVE_NTF Msg = (SC_GATHER_SINGLE_LEAVE_NTF)(msg);
        if (poNetData.Add(Msg.m_ID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeSC_GATHER_SINGLE_LEAVE_NTF(ref CNetData poNetData)
    {
        SC_GATHER_SINGLE_LEAVE_NTF Msg = new SC_GATHER_SINGLE_LEAVE_NTF();
        if (poNetData.Del(ref Msg.m_ID) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// The merge request and its acknowledgement share one layout: a single m_TID.
    /// </summary>
    public static int EncodeCS_GATHER_ITEM_MERGE_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_GATHER_ITEM_MERGE_REQ Msg = (CS_GATHER_ITEM_MERGE_REQ)(msg);
        if (poNetData.Add(Msg.m_TID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeCS_GATHER_ITEM_MERGE_REQ(ref CNetData poNetData)
    {
        CS_GATHER_ITEM_MERGE_REQ Msg = new CS_GATHER_ITEM_MERGE_REQ();
        if (poNetData.Del(ref Msg.m_TID) == -1)
        {
            return null;
        }
        return Msg;
    }
    public static int EncodeSC_GATHER_ITEM_MERGE_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_GATHER_ITEM_MERGE_ACK Msg = (SC_GATHER_ITEM_MERGE_ACK)(msg);
        if (poNetData.Add(Msg.m_TID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeSC_GATHER_ITEM_MERGE_ACK(ref CNetData poNetData)
    {
        SC_GATHER_ITEM_MERGE_ACK Msg = new SC_GATHER_ITEM_MERGE_ACK();
        if (poNetData.Del(ref Msg.m_TID) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// Writes m_DBID, then the count, then up to five m_OtherDBID entries. It returns -1 if any
    /// write fails or the count lies outside 0 to 5.
    /// </summary>
    public static int EncodeCS_ROLE_PROD_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_ROLE_PROD_REQ Msg = (CS_ROLE_PROD_REQ)(msg);
        if (poNetData.Add(Msg.m_DBID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_Count) == -1)
        {
            return -1;
        }
        // A count of 6 is refused here. Without this check the loop below would still stop at
        // index 4, and the stream would then claim more IDs than it carries.
        if ((int)Msg.m_Count > 5 || Msg.m_Count < 0)
        {
            return -1;
        }
        // A count of 5 writes all five IDs. A count of 2 writes only m_OtherDBID[0] and [1], so
        // the reader must stop after the same count.
        for (int i = 0; i < 5; i++)
        {
            if (i >= Msg.m_Count)
            {
                break;
            }
            // These list elements are single values written directly with Add, unlike the record
            // lists above. A failed write aborts the whole encode with -1.
            if (poNetData.Add(Msg.m_OtherDBID[i]) == -1)
            {
                return -1;
            }
        }
        return poNetData.GetDataLen();
    }
    /// <summary>
    /// Reads in encoder order. Any Del returning -1, or a count outside 0 to 5, yields null, and
    /// the values read so far are discarded.
    /// </summary>
    public static CMessage DecodeCS_ROLE_PROD_REQ(ref CNetData poNetData)
    {
        CS_ROLE_PROD_REQ Msg = new CS_ROLE_PROD_REQ();
        if (poNetData.Del(ref Msg.m_DBID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_Count) == -1)
        {
            return null;
        }
        if ((int)Msg.m_Count > 5 || Msg.m_Count < 0)
        {
            return null;
        }
        for (int i = 0; i < 5; i++)
        {
            if (i >= Msg.m_Count)
            {
                break;
            }
            // Del writes straight into the array element through ref, so m_OtherDBID must already
            // be allocated when the message is constructed.
            if (poNetData.Del(ref Msg.m_OtherDBID[i]) == -1)
            {
                return null;
            }
        }
        return Msg;
    }
    /// <summary>
    /// Hands the item list to HeaderProto's SXITEMS encoder. This method adds no fields of its own,
    /// so its returned length covers only what that encoder wrote.
    /// </summary>
    public static int EncodeSC_ROLE_PROD_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_ROLE_PROD_ACK Msg = (SC_ROLE_PROD_ACK)(msg);
        HeaderProto.EncodeSXITEMS(Msg.m_Items, ref poNetData);
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeSC_ROLE_PROD_ACK(ref CNetData poNetData)
    {
        SC_ROLE_PROD_ACK Msg = new SC_ROLE_PROD_ACK();
        // Casts the result of HeaderProto.DecodeSXITEMS to HeaderProto.SXITEMS. The message holds
        // nothing but that item list.
        Msg.m_Items = (HeaderProto.SXITEMS)(HeaderProto.DecodeSXITEMS(ref poNetData));
        return Msg;
    }
    /// <summary>
    /// Writes three fixed fields in order: m_DBID1, m_DBID2, m_BoxID. The decoder below reads them
    /// in the same order, and the first failed write returns -1.
    /// </summary>
    public static int EncodeCS_ROLE_AVATAR_MERGE_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_ROLE_AVATAR_MERGE_REQ Msg = (CS_ROLE_AVATAR_MERGE_REQ)(msg);
        if (poNetData.Add(Msg.m_DBID1) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_DBID2) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_BoxID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeCS_ROLE_AVATAR_MERGE_REQ(ref CNetData poNetData)
    {
        CS_ROLE_AVATAR_MERGE_REQ Msg = new CS_ROLE_AVATAR_MERGE_REQ();
        if (poNetData.Del(ref Msg.m_DBID1) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_DBID2) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_BoxID) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// Uses the same SXITEMS-only layout as SC_ROLE_PROD_ACK.
    /// </summary>
    public static int EncodeSC_ROLE_AVATAR_MERGE_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_ROLE_AVATAR_MERGE_ACK Msg = (SC_ROLE_AVATAR_MERGE_ACK)(msg);
        HeaderProto.EncodeSXITEMS(Msg.m_Items, ref poNetData);
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeSC_ROLE_AVATAR_MERGE_ACK(ref CNetData poNetData)
    {
        SC_ROLE_AVATAR_MERGE_ACK Msg = new SC_ROLE_AVATAR_MERGE_ACK();
        Msg.m_Items = (HeaderProto.SXITEMS)(HeaderProto.DecodeSXITEMS(ref poNetData));
        return Msg;
    }
    /// <summary>
    /// Follows the pattern of CS_ROLE_PROD_REQ with a bound of 60: owner ID, count, then that many
    /// other IDs.
    /// </summary>
    public static int EncodeCS_PET_GET_EXP_RPT(CMessage msg, ref CNetData poNetData)
    {
        CS_PET_GET_EXP_RPT Msg = (CS_PET_GET_EXP_RPT)(msg);
        if (poNetData.Add(Msg.m_OwnerDBID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_OtherCount) == -1)
        {
            return -1;
        }
        // A count of 61 or -1 returns -1. At 60, the largest accepted count, the loop runs its
        // full length.
        if ((int)Msg.m_OtherCount > 60 || Msg.m_OtherCount < 0)
        {
            return -1;
        }
        // With m_OtherCount of 10, ten IDs are written and the loop breaks at i = 10 without
        // touching slots 10 to 59.
        for (int i = 0; i < 60; i++)
        {
            if (i >= Msg.m_OtherCount)
            {
                break;
            }
            if (poNetData.Add(Msg.m_OtherDBID[i]) == -1)
            {
                return -1;
            }
        }
        return poNetData.GetDataLen();
    }
    /// <summary>
    /// Reads the owner ID, then the count, then the counted IDs. Any failed read, including one
    /// partway through the ID list, returns null.
    /// </summary>
    public static CMessage DecodeCS_PET_GET_EXP_RPT(ref CNetData poNetData)
    {
        CS_PET_GET_EXP_RPT Msg = new CS_PET_GET_EXP_RPT();
        if (poNetData.Del(ref Msg.m_OwnerDBID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_OtherCount) == -1)
        {
            return null;
        }
        if ((int)Msg.m_OtherCount > 60 || Msg.m_OtherCount < 0)
        {
            return null;
        }
        for (int i = 0; i < 60; i++)
        {
            if (i >= Msg.m_OtherCount)
            {
                break;
            }
            if (poNetData.Del(ref Msg.m_OtherDBID[i]) == -1)
            {
                return null;
            }
        }
        return Msg;
    }
    /// <summary>
    /// The acknowledgement carries only m_OwnerDBID.
    /// </summary>
    public static int EncodeSC_PET_GET_EXP_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_PET_GET_EXP_ACK Msg = (SC_PET_GET_EXP_ACK)(msg);
        if (poNetData.Add(Msg.m_OwnerDBID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeSC_PET_GET_EXP_ACK(ref CNetData poNetData)
    {
        SC_PET_GET_EXP_ACK Msg = new SC_PET_GET_EXP_ACK();
        if (poNetData.Del(ref Msg.m_OwnerDBID) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// Writes the pet's m_DBID and then its m_Level. A receiver reads them in that order.
    /// </summary>
    public static int EncodeSC_PET_LEVEL_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_PET_LEVEL_NTF Msg = (SC_PET_LEVEL_NTF)(msg);
        if (poNetData.Add(Msg.m_DBID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_Level) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeSC_PET_LEVEL_NTF(ref CNetData poNetData)
    {
        SC_PET_LEVEL_NTF Msg = new SC_PET_LEVEL_NTF();
        if (poNetData.Del(ref Msg.m_DBID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_Level) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// Writes two IDs in order, m_OwnerDBID then m_OtherDBID.
    /// </summary>
    public static int EncodeCS_PET_UP_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_PET_UP_REQ Msg = (CS_PET_UP_REQ)(msg);
        if (poNetData.Add(Msg.m_OwnerDBID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_OtherDBID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeCS_PET_UP_REQ(ref CNetData poNetData)
    {
        CS_PET_UP_REQ Msg = new CS_PET_UP_REQ();
        if (poNetData.Del(ref Msg.m_OwnerDBID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_OtherDBID) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// Writes three fields in order: m_DBID, m_Up, m_Ok. The decoder needs every one of them and
    /// returns null on the first failed read.
    /// </summary>
    public static int EncodeSC_PET_UP_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_PET_UP_ACK Msg = (SC_PET_UP_ACK)(msg);
        if (poNetData.Add(Msg.m_DBID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_Up) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_Ok) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeSC_PET_UP_ACK(ref CNetData poNetData)
    {
        SC_PET_UP_ACK Msg = new SC_PET_UP_ACK();
        if (poNetData.Del(ref Msg.m_DBID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_Up) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_Ok) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// Writes four fields in fixed order: m_BookType, m_DeckID, m_BattlePos, m_PetUID. The decoder
    /// reads them back in exactly this sequence.
    /// </summary>
    public static int EncodeCS_SET_BATTLE_PET_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_SET_BATTLE_PET_REQ Msg = (CS_SET_BATTLE_PET_REQ)(msg);
        if (poNetData.Add(Msg.m_BookType) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_DeckID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_BattlePos) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_PetUID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    /// <summary>
    /// Any one of the four reads failing makes the whole decode return null rather than a partly
    /// filled request.
    /// </summary>
    public static CMessage DecodeCS_SET_BATTLE_PET_REQ(ref CNetData poNetData)
    {
        CS_SET_BATTLE_PET_REQ Msg = new CS_SET_BATTLE_PET_REQ();
        if (poNetData.Del(ref Msg.m_BookType) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_DeckID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_BattlePos) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_PetUID) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// Writes m_BookType first and then m_ID.
    /// </summary>
    public static int EncodeCS_SET_PET_DECK_ACTIVITY_NTF(CMessage msg, ref CNetData poNetData)
    {
        CS_SET_PET_DECK_ACTIVITY_NTF Msg = (CS_SET_PET_DECK_ACTIVITY_NTF)(msg);
        if (poNetData.Add(Msg.m_BookType) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_ID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeCS_SET_PET_DECK_ACTIVITY_NTF(ref CNetData poNetData)
    {
        CS_SET_PET_DECK_ACTIVITY_NTF Msg = new CS_SET_PET_DECK_ACTIVITY_NTF();
        if (poNetData.Del(ref Msg.m_BookType) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_ID) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// Uses the same two-field layout as CS_PET_UP_REQ: owner ID, then other ID.
    /// </summary>
    public static int EncodeCS_PET_MERGE_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_PET_MERGE_REQ Msg = (CS_PET_MERGE_REQ)(msg);
        if (poNetData.Add(Msg.m_OwnerDBID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_OtherDBID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeCS_PET_MERGE_REQ(ref CNetData poNetData)
    {
        CS_PET_MERGE_REQ Msg = new CS_PET_MERGE_REQ();
        if (poNetData.Del(ref Msg.m_OwnerDBID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_OtherDBID) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// Carries only m_TemplateID.
    /// </summary>
    public static int EncodeSC_PET_ADD_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_PET_ADD_NTF Msg = (SC_PET_ADD_NTF)(msg);
        if (poNetData.Add(Msg.m_TemplateID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeSC_PET_ADD_NTF(ref CNetData poNetData)
    {
        SC_PET_ADD_NTF Msg = new SC_PET_ADD_NTF();
        if (poNetData.Del(ref Msg.m_TemplateID) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// Writes three fields in order: m_OwnerDBID, m_TID, m_Count. Here m_Count is a plain value,
    /// not a list length, so no range check or loop follows it.
    /// </summary>
    public static int EncodeCS_PET_USE_EXP_RPT(CMessage msg, ref CNetData poNetData)
    {
        CS_PET_USE_EXP_RPT Msg = (CS_PET_USE_EXP_RPT)(msg);
        if (poNetData.Add(Msg.m_OwnerDBID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_TID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_Count) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeCS_PET_USE_EXP_RPT(ref CNetData poNetData)
    {
        CS_PET_USE_EXP_RPT Msg = new CS_PET_USE_EXP_RPT();
        if (poNetData.Del(ref Msg.m_OwnerDBID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_TID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_Count) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// The request carries a single m_DBID.
    /// </summary>
    public static int EncodeCS_PET_BR_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_PET_BR_REQ Msg = (CS_PET_BR_REQ)(msg);
        if (poNetData.Add(Msg.m_DBID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeCS_PET_BR_REQ(ref CNetData poNetData)
    {
        CS_PET_BR_REQ Msg = new CS_PET_BR_REQ();
        if (poNetData.Del(ref Msg.m_DBID) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// Writes m_Error before m_DBID. The decoder must read the error field first.
    /// </summary>
    public static int EncodeSC_PET_BR_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_PET_BR_ACK Msg = (SC_PET_BR_ACK)(msg);
        if (poNetData.Add(Msg.m_Error) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_DBID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeSC_PET_BR_ACK(ref CNetData poNetData)
    {
        SC_PET_BR_ACK Msg = new SC_PET_BR_ACK();
        if (poNetData.Del(ref Msg.m_Error) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_DBID) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// Has the same one-field layout as CS_PET_BR_REQ.
    /// </summary>
    public static int EncodeCS_PET_UP2_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_PET_UP2_REQ Msg = (CS_PET_UP2_REQ)(msg);
        if (poNetData.Add(Msg.m_DBID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeCS_PET_UP2_REQ(ref CNetData poNetData)
    {
        CS_PET_UP2_REQ Msg = new CS_PET_UP2_REQ();
        if (poNetData.Del(ref Msg.m_DBID) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// Has the same error-then-ID layout as SC_PET_BR_ACK.
    /// </summary>
    public static int EncodeSC_PET_UP2_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_PET_UP2_ACK Msg = (SC_PET_UP2_ACK)(msg);
        if (poNetData.Add(Msg.m_Error) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_DBID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeSC_PET_UP2_ACK(ref CNetData poNetData)
    {
        SC_PET_UP2_ACK Msg = new SC_PET_UP2_ACK();
        if (poNetData.Del(ref Msg.m_Error) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_DBID) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// Writes m_PetDBID and then m_SkillID.
    /// </summary>
    public static int EncodeCS_PET_LEARN_SKILL_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_PET_LEARN_SKILL_REQ Msg = (CS_PET_LEARN_SKILL_REQ)(msg);
        if (poNetData.Add(Msg.m_PetDBID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_SkillID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeCS_PET_LEARN_SKILL_REQ(ref CNetData poNetData)
    {
        CS_PET_LEARN_SKILL_REQ Msg = new CS_PET_LEARN_SKILL_REQ();
        if (poNetData.Del(ref Msg.m_PetDBID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_SkillID) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// Writes four fields in order: m_PetDBID, m_Result, m_NewSkillID, m_RemoveSkillID. The decoder
    /// fails with null on the first field it cannot read.
    /// </summary>
    public static int EncodeSC_PET_LEARN_SKILL_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_PET_LEARN_SKILL_ACK Msg = (SC_PET_LEARN_SKILL_ACK)(msg);
        if (poNetData.Add(Msg.m_PetDBID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_Result) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_NewSkillID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_RemoveSkillID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeSC_PET_LEARN_SKILL_ACK(ref CNetData poNetData)
    {
        SC_PET_LEARN_SKILL_ACK Msg = new SC_PET_LEARN_SKILL_ACK();
        if (poNetData.Del(ref Msg.m_PetDBID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_Result) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_NewSkillID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_RemoveSkillID) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// The message has no fields, so nothing is written. The returned length is whatever poNetData
    /// already held.
    /// </summary>
    public static int EncodeSC_GET_SERVER_TIME_REQ(CMessage msg, ref CNetData poNetData)
    {
        // The cast still throws InvalidCastException if msg is another type, even though Msg is
        // never read afterwards.
        SC_GET_SERVER_TIME_REQ Msg = (SC_GET_SERVER_TIME_REQ)(msg);
        return poNetData.GetDataLen();
    }
    /// <summary>
    /// Reads nothing from poNetData and has no failure path. It always returns a new empty message.
    /// </summary>
    public static CMessage DecodeSC_GET_SERVER_TIME_REQ(ref CNetData poNetData)
    {
        SC_GET_SERVER_TIME_REQ Msg = new SC_GET_SERVER_TIME_REQ();
        return Msg;
    }
    /// <summary>
    /// Writes m_ServerTime before m_ServermTimeZone. The decoder relies on this order to tell the
    /// two values apart.
    /// </summary>
    public static int EncodeSC_GET_SERVER_TIME_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_GET_SERVER_TIME_ACK Msg = (SC_GET_SERVER_TIME_ACK)(msg);
        if (poNetData.Add(Msg.m_ServerTime) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_ServermTimeZone) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeSC_GET_SERVER_TIME_ACK(ref CNetData poNetData)
    {
        SC_GET_SERVER_TIME_ACK Msg = new SC_GET_SERVER_TIME_ACK();
        if (poNetData.Del(ref Msg.m_ServerTime) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_ServermTimeZone) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// Writes the pet UUID first and then the item UUID.
    /// </summary>
    public static int EncodeCS_PET_ITEMUP_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_PET_ITEMUP_REQ Msg = (CS_PET_ITEMUP_REQ)(msg);
        if (poNetData.Add(Msg.m_PetUUID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_ItemUUID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeCS_PET_ITEMUP_REQ(ref CNetData poNetData)
    {
        CS_PET_ITEMUP_REQ Msg = new CS_PET_ITEMUP_REQ();
        if (poNetData.Del(ref Msg.m_PetUUID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_ItemUUID) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// The acknowledgement uses the same two fields and order as the request.
    /// </summary>
    public static int EncodeSC_PET_ITEMUP_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_PET_ITEMUP_ACK Msg = (SC_PET_ITEMUP_ACK)(msg);
        if (poNetData.Add(Msg.m_PetUUID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_ItemUUID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeSC_PET_ITEMUP_ACK(ref CNetData poNetData)
    {
        SC_PET_ITEMUP_ACK Msg = new SC_PET_ITEMUP_ACK();
        if (poNetData.Del(ref Msg.m_PetUUID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_ItemUUID) == -1)
        {
            return null;
        }
        return Msg;
    }
    /// <summary>
    /// Writes m_TemplateID then m_Layer. It has the same encode and decode signatures as the
    /// message codecs, so it can be driven the same way.
    /// </summary>
    public static int EncodeSClientBuffInfo(CMessage msg, ref CNetData poNetData)
    {
        SClientBuffInfo Msg = (SClientBuffInfo)(msg);
        if (poNetData.Add(Msg.m_TemplateID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(Msg.m_Layer) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }
    /// <summary>
    /// Reads the template ID and then the layer. It returns null if either read fails.
    /// </summary>
    public static CMessage DecodeSClientBuffInfo(ref CNetData poNetData)
    {
        SClientBuffInfo Msg = new SClientBuffInfo();
        if (poNetData.Del(ref Msg.m_TemplateID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref Msg.m_Layer) == -1)
        {
            return null;
        }
        return Msg;
    }
}
