///////////////////////////////////////////////////////////
//  CliProto.cs
//  Implementation of the Class CliProto
//  Created : 2015-12-2 11:55:45
///////////////////////////////////////////////////////////


public partial class CliProto
{
  #region SC_ROLE_SUIT_NTF
  /// <summary>
  /// Writes a suit notification as a count followed by that many SROLE_SUIT records. It returns -1
  /// when the count write fails or the count falls outside 0 to MAX_GATHER_ITEM_COUNT. Otherwise it
  /// returns the value of GetDataLen after writing. The cast throws if msg is not an
  /// SC_ROLE_SUIT_NTF.
  /// </summary>
  public static int EncodeSC_ROLE_SUIT_NTF(CMessage msg, ref CNetData poNetData)
  {
        SC_ROLE_SUIT_NTF xInfo = (SC_ROLE_SUIT_NTF)msg;
        if(poNetData.Add(xInfo.m_Count) == -1) return -1;
        // The decoder applies this same range, so both sides accept and reject the same counts.
        if(xInfo.m_Count > MAX_GATHER_ITEM_COUNT || xInfo.m_Count < 0) return -1;
        // The constant caps the loop and the break at m_Count ends it, so it runs m_Count times.
        // With m_Count = 3 it writes elements 0, 1 and 2; with m_Count = 0 it writes none.
        for(int i = 0; i < MAX_GATHER_ITEM_COUNT; ++i) 
        {
            if(i >= xInfo.m_Count) break;
            {
                // Each suit is written inline by HeaderProto with no length of its own, so the
                // decoder must read the same number of records in the same order.
                HeaderProto.EncodeSROLE_SUIT(xInfo.m_Suit[i], ref poNetData);
            }
        }
        // Callers tell success from failure by testing for -1, since every failure path in this
        // class returns exactly that value.
        return poNetData.GetDataLen();
  }
  /// <summary>
  /// Reads the fields back in the order EncodeSC_ROLE_SUIT_NTF wrote them: the count, then the
  /// records. It returns null if the count can't be read or falls outside 0 to
  /// MAX_GATHER_ITEM_COUNT.
  /// </summary>
  public static CMessage DecodeSC_ROLE_SUIT_NTF(ref CNetData poNetData)
  {
        SC_ROLE_SUIT_NTF msg = new SC_ROLE_SUIT_NTF();
        if(poNetData.Del(ref msg.m_Count) == -1) return null;
        if(msg.m_Count > MAX_GATHER_ITEM_COUNT || msg.m_Count < 0) return null;
        for(int i = 0; i < MAX_GATHER_ITEM_COUNT; ++i) 
        {
            if(i >= msg.m_Count) break;
            {
                // Stores the record at index i, so only slots 0 to m_Count-1 are filled and later
                // slots are not touched.
                msg.m_Suit[i] = (HeaderProto.SROLE_SUIT)HeaderProto.DecodeSROLE_SUIT(ref poNetData);
            }
        }
        return msg;
  }
  #endregion
  #region SROLE_HOLE_ON
  /// <summary>
  /// Writes the hole-on record: hole index, item UUID and other UUID, back to back. It is encoded
  /// on its own and also nested inside the request and ack below, where it adds no header.
  /// </summary>
  public static int EncodeSROLE_HOLE_ON(CMessage msg, ref CNetData poNetData)
  {
        SROLE_HOLE_ON xInfo = (SROLE_HOLE_ON)msg;
        if(poNetData.Add(xInfo.m_HoleIndex) == -1) return -1;
        if(poNetData.Add(xInfo.m_ItemUUID) == -1) return -1;
        if(poNetData.Add(xInfo.m_OtherUUID) == -1) return -1;
        return poNetData.GetDataLen();
  }
  /// <summary>
  /// Mirrors EncodeSROLE_HOLE_ON. The three Del calls must stay in the encoder's order because
  /// nothing on the wire marks where one field ends. Any failed read returns null and drops the
  /// partly filled message.
  /// </summary>
  public static CMessage DecodeSROLE_HOLE_ON(ref CNetData poNetData)
  {
        SROLE_HOLE_ON msg = new SROLE_HOLE_ON();
        if(poNetData.Del(ref msg.m_HoleIndex) == -1) return null;
        if(poNetData.Del(ref msg.m_ItemUUID) == -1) return null;
        if(poNetData.Del(ref msg.m_OtherUUID) == -1) return null;
        return msg;
  }
  #endregion
  #region CS_ROLE_HOLE_ON_REQ
  /// <summary>
  /// The request holds only the nested hole-on record, so its wire form is the same as
  /// EncodeSROLE_HOLE_ON's output.
  /// </summary>
  public static int EncodeCS_ROLE_HOLE_ON_REQ(CMessage msg, ref CNetData poNetData)
  {
        CS_ROLE_HOLE_ON_REQ xInfo = (CS_ROLE_HOLE_ON_REQ)msg;
        EncodeSROLE_HOLE_ON(xInfo.m_Hole, ref poNetData);
        return poNetData.GetDataLen();
  }
  public static CMessage DecodeCS_ROLE_HOLE_ON_REQ(ref CNetData poNetData)
  {
        CS_ROLE_HOLE_ON_REQ msg = new CS_ROLE_HOLE_ON_REQ();
        // DecodeSROLE_HOLE_ON returns a CMessage, so the result is cast back to SROLE_HOLE_ON
        // before it is stored in m_Hole.
        msg.m_Hole = (SROLE_HOLE_ON)DecodeSROLE_HOLE_ON(ref poNetData);
        return msg;
  }
  #endregion
  #region SC_ROLE_HOLE_ON_ACK
  /// <summary>
  /// The ack writes m_Error ahead of the hole-on record, so a reader must take the error before the
  /// nested fields.
  /// </summary>
  public static int EncodeSC_ROLE_HOLE_ON_ACK(CMessage msg, ref CNetData poNetData)
  {
        SC_ROLE_HOLE_ON_ACK xInfo = (SC_ROLE_HOLE_ON_ACK)msg;
        if(poNetData.Add(xInfo.m_Error) == -1) return -1;
        EncodeSROLE_HOLE_ON(xInfo.m_Hole, ref poNetData);
        return poNetData.GetDataLen();
  }
  public static CMessage DecodeSC_ROLE_HOLE_ON_ACK(ref CNetData poNetData)
  {
        SC_ROLE_HOLE_ON_ACK msg = new SC_ROLE_HOLE_ON_ACK();
        // A failed error read returns null before the nested record is read.
        if(poNetData.Del(ref msg.m_Error) == -1) return null;
        msg.m_Hole = (SROLE_HOLE_ON)DecodeSROLE_HOLE_ON(ref poNetData);
        return msg;
  }
  #endregion
  #region SROLE_HOLE_OFF
  /// <summary>
  /// Writes the hole-off record: hole index, then item UUID. Unlike the hole-on record, it has no
  /// third UUID.
  /// </summary>
  public static int EncodeSROLE_HOLE_OFF(CMessage msg, ref CNetData poNetData)
  {
        SROLE_HOLE_OFF xInfo = (SROLE_HOLE_OFF)msg;
        if(poNetData.Add(xInfo.m_HoleIndex) == -1) return -1;
        if(poNetData.Add(xInfo.m_ItemUUID) == -1) return -1;
        return poNetData.GetDataLen();
  }
  /// <summary>
  /// Reads the hole index, then the item UUID, matching EncodeSROLE_HOLE_OFF. It returns null on
  /// the first failed read.
  /// </summary>
  public static CMessage DecodeSROLE_HOLE_OFF(ref CNetData poNetData)
  {
        SROLE_HOLE_OFF msg = new SROLE_HOLE_OFF();
        if(poNetData.Del(ref msg.m_HoleIndex) == -1) return null;
        if(poNetData.Del(ref msg.m_ItemUUID) == -1) return null;
        return msg;
  }
  #endregion
  #region CS_ROLE_HOLE_OFF_REQ
  /// <summary>
  /// The request's wire form is just the nested hole-off record.
  /// </summary>
  public static int EncodeCS_ROLE_HOLE_OFF_REQ(CMessage msg, ref CNetData poNetData)
  {
        CS_ROLE_HOLE_OFF_REQ xInfo = (CS_ROLE_HOLE_OFF_REQ)msg;
        EncodeSROLE_HOLE_OFF(xInfo.m_Hole, ref poNetData);
        return poNetData.GetDataLen();
  }
  public static CMessage DecodeCS_ROLE_HOLE_OFF_REQ(ref CNetData poNetData)
  {
        CS_ROLE_HOLE_OFF_REQ msg = new CS_ROLE_HOLE_OFF_REQ();
        msg.m_Hole = (SROLE_HOLE_OFF)DecodeSROLE_HOLE_OFF(ref poNetData);
        return msg;
  }
  #endregion
  #region SC_ROLE_HOLE_OFF_ACK
  /// <summary>
  /// Same layout as the hole-on ack: m_Error, then the nested hole-off record.
  /// </summary>
  public static int EncodeSC_ROLE_HOLE_OFF_ACK(CMessage msg, ref CNetData poNetData)
  {
        SC_ROLE_HOLE_OFF_ACK xInfo = (SC_ROLE_HOLE_OFF_ACK)msg;
        if(poNetData.Add(xInfo.m_Error) == -1) return -1;
        EncodeSROLE_HOLE_OFF(xInfo.m_Hole, ref poNetData);
        return poNetData.GetDataLen();
  }
  public static CMessage DecodeSC_ROLE_HOLE_OFF_ACK(ref CNetData poNetData)
  {
        SC_ROLE_HOLE_OFF_ACK msg = new SC_ROLE_HOLE_OFF_ACK();
        // The error is read first because the encoder wrote it first.
        if(poNetData.Del(ref msg.m_Error) == -1) return null;
        msg.m_Hole = (SROLE_HOLE_OFF)DecodeSROLE_HOLE_OFF(ref poNetData);
        return msg;
  }
  #endregion
  #region SROLE_HOLE_REFRESH
  /// <summary>
  /// Writes the refresh record, which has no hole index: two item UUIDs in a fixed order.
  /// </summary>
  public static int EncodeSROLE_HOLE_REFRESH(CMessage msg, ref CNetData poNetData)
  {
        SROLE_HOLE_REFRESH xInfo = (SROLE_HOLE_REFRESH)msg;
        if(poNetData.Add(xInfo.m_ItemUUID) == -1) return -1;
        if(poNetData.Add(xInfo.m_Item2UUID) == -1) return -1;
        return poNetData.GetDataLen();
  }
  /// <summary>
  /// Reads m_ItemUUID before m_Item2UUID, matching the encoder, and returns null if either read
  /// fails.
  /// </summary>
  public static CMessage DecodeSROLE_HOLE_REFRESH(ref CNetData poNetData)
  {
        SROLE_HOLE_REFRESH msg = new SROLE_HOLE_REFRESH();
        if(poNetData.Del(ref msg.m_ItemUUID) == -1) return null;
        if(poNetData.Del(ref msg.m_Item2UUID) == -1) return null;
        return msg;
  }
  #endregion
  #region CS_ROLE_HOLE_REFRESH_REQ
  /// <summary>
  /// The request is only the nested refresh record.
  /// </summary>
  public static int EncodeCS_ROLE_HOLE_REFRESH_REQ(CMessage msg, ref CNetData poNetData)
  {
        CS_ROLE_HOLE_REFRESH_REQ xInfo = (CS_ROLE_HOLE_REFRESH_REQ)msg;
        EncodeSROLE_HOLE_REFRESH(xInfo.m_Hole, ref poNetData);
        return poNetData.GetDataLen();
  }
  public static CMessage DecodeCS_ROLE_HOLE_REFRESH_REQ(ref CNetData poNetData)
  {
        CS_ROLE_HOLE_REFRESH_REQ msg = new CS_ROLE_HOLE_REFRESH_REQ();
        msg.m_Hole = (SROLE_HOLE_REFRESH)DecodeSROLE_HOLE_REFRESH(ref poNetData);
        return msg;
  }
  #endregion
  #region SC_ROLE_HOLE_REFRESH_ACK
  /// <summary>
  /// Writes the refresh ack in three parts: m_Error, the drop list through EncodeSDropInfoList,
  /// then the refresh record. Because the drop list sits between the error and the record, any
  /// change to the drop list's encoding moves where the record starts.
  /// </summary>
  public static int EncodeSC_ROLE_HOLE_REFRESH_ACK(CMessage msg, ref CNetData poNetData)
  {
        SC_ROLE_HOLE_REFRESH_ACK xInfo = (SC_ROLE_HOLE_REFRESH_ACK)msg;
        if(poNetData.Add(xInfo.m_Error) == -1) return -1;
        EncodeSDropInfoList(xInfo.m_Drops, ref poNetData);
        EncodeSROLE_HOLE_REFRESH(xInfo.m_Hole, ref poNetData);
        return poNetData.GetDataLen();
  }
  public static CMessage DecodeSC_ROLE_HOLE_REFRESH_ACK(ref CNetData poNetData)
  {
        SC_ROLE_HOLE_REFRESH_ACK msg = new SC_ROLE_HOLE_REFRESH_ACK();
        if(poNetData.Del(ref msg.m_Error) == -1) return null;
        // The drops are read before the record because the encoder wrote them in that order.
        msg.m_Drops = (SDropInfoList)DecodeSDropInfoList(ref poNetData);
        msg.m_Hole = (SROLE_HOLE_REFRESH)DecodeSROLE_HOLE_REFRESH(ref poNetData);
        return msg;
  }
  #endregion
  #region SROLE_HOLE_MERGE
  /// <summary>
  /// Writes the merge record: three item UUIDs in a fixed order, read back in that order by
  /// DecodeSROLE_HOLE_MERGE.
  /// </summary>
  public static int EncodeSROLE_HOLE_MERGE(CMessage msg, ref CNetData poNetData)
  {
        SROLE_HOLE_MERGE xInfo = (SROLE_HOLE_MERGE)msg;
        if(poNetData.Add(xInfo.m_ItemUUID) == -1) return -1;
        if(poNetData.Add(xInfo.m_Item2UUID) == -1) return -1;
        if(poNetData.Add(xInfo.m_Item3UUID) == -1) return -1;
        return poNetData.GetDataLen();
  }
  /// <summary>
  /// Returns null on the first failed read, so a partly read merge record is never returned.
  /// </summary>
  public static CMessage DecodeSROLE_HOLE_MERGE(ref CNetData poNetData)
  {
        SROLE_HOLE_MERGE msg = new SROLE_HOLE_MERGE();
        if(poNetData.Del(ref msg.m_ItemUUID) == -1) return null;
        if(poNetData.Del(ref msg.m_Item2UUID) == -1) return null;
        if(poNetData.Del(ref msg.m_Item3UUID) == -1) return null;
        return msg;
  }
  #endregion
  #region CS_ROLE_HOLE_MERGE_REQ
  /// <summary>
  /// The request is only the nested merge record.
  /// </summary>
  public static int EncodeCS_ROLE_HOLE_MERGE_REQ(CMessage msg, ref CNetData poNetData)
  {
        CS_ROLE_HOLE_MERGE_REQ xInfo = (CS_ROLE_HOLE_MERGE_REQ)msg;
        EncodeSROLE_HOLE_MERGE(xInfo.m_Hole, ref poNetData);
        return poNetData.GetDataLen();
  }
  public static CMessage DecodeCS_ROLE_HOLE_MERGE_REQ(ref CNetData poNetData)
  {
        CS_ROLE_HOLE_MERGE_REQ msg = new CS_ROLE_HOLE_MERGE_REQ();
        msg.m_Hole = (SROLE_HOLE_MERGE)DecodeSROLE_HOLE_MERGE(ref poNetData);
        return msg;
  }
  #endregion
  #region SC_ROLE_HOLE_MERGE_ACK
  /// <summary>
  /// Uses the same error, drops, record layout as the refresh ack, with a merge record at the end.
  /// </summary>
  public static int EncodeSC_ROLE_HOLE_MERGE_ACK(CMessage msg, ref CNetData poNetData)
  {
        SC_ROLE_HOLE_MERGE_ACK xInfo = (SC_ROLE_HOLE_MERGE_ACK)msg;
        if(poNetData.Add(xInfo.m_Error) == -1) return -1;
        EncodeSDropInfoList(xInfo.m_Drops, ref poNetData);
        EncodeSROLE_HOLE_MERGE(xInfo.m_Hole, ref poNetData);
        return poNetData.GetDataLen();
  }
  public static CMessage DecodeSC_ROLE_HOLE_MERGE_ACK(ref CNetData poNetData)
  {
        SC_ROLE_HOLE_MERGE_ACK msg = new SC_ROLE_HOLE_MERGE_ACK();
        if(poNetData.Del(ref msg.m_Error) == -1) return null;
        // The drop list must come off the buffer before the merge record, as in the encoder.
        msg.m_Drops = (SDropInfoList)DecodeSDropInfoList(ref poNetData);
        msg.m_Hole = (SROLE_HOLE_MERGE)DecodeSROLE_HOLE_MERGE(ref poNetData);
        return msg;
  }
  #endregion
  #region SROLE_HOLE_MERGE2
  /// <summary>
  /// Writes one item UUID and then m_Count. Here m_Count is a plain value and not the length of a
  /// list, so no range check applies.
  /// </summary>
  public static int EncodeSROLE_HOLE_MERGE2(CMessage msg, ref CNetData poNetData)
  {
        SROLE_HOLE_MERGE2 xInfo = (SROLE_HOLE_MERGE2)msg;
        if(poNetData.Add(xInfo.m_ItemUUID) == -1) return -1;
        if(poNetData.Add(xInfo.m_Count) == -1) return -1;
        return poNetData.GetDataLen();
  }
  /// <summary>
  /// Reads the UUID, then the count, with no bound on the count.
  /// </summary>
  public static CMessage DecodeSROLE_HOLE_MERGE2(ref CNetData poNetData)
  {
        SROLE_HOLE_MERGE2 msg = new SROLE_HOLE_MERGE2();
        if(poNetData.Del(ref msg.m_ItemUUID) == -1) return null;
        if(poNetData.Del(ref msg.m_Count) == -1) return null;
        return msg;
  }
  #endregion
  #region CS_ROLE_HOLE_MERGE2_REQ
  /// <summary>
  /// The request is only the nested MERGE2 record.
  /// </summary>
  public static int EncodeCS_ROLE_HOLE_MERGE2_REQ(CMessage msg, ref CNetData poNetData)
  {
        CS_ROLE_HOLE_MERGE2_REQ xInfo = (CS_ROLE_HOLE_MERGE2_REQ)msg;
        EncodeSROLE_HOLE_MERGE2(xInfo.m_Hole, ref poNetData);
        return poNetData.GetDataLen();
  }
  public static CMessage DecodeCS_ROLE_HOLE_MERGE2_REQ(ref CNetData poNetData)
  {
        CS_ROLE_HOLE_MERGE2_REQ msg = new CS_ROLE_HOLE_MERGE2_REQ();
        msg.m_Hole = (SROLE_HOLE_MERGE2)DecodeSROLE_HOLE_MERGE2(ref poNetData);
        return msg;
  }
  #endregion
  #region SC_ROLE_HOLE_MERGE2_ACK
  /// <summary>
  /// Uses the same error, drops, record layout as the other hole acks.
  /// </summary>
  public static int EncodeSC_ROLE_HOLE_MERGE2_ACK(CMessage msg, ref CNetData poNetData)
  {
        SC_ROLE_HOLE_MERGE2_ACK xInfo = (SC_ROLE_HOLE_MERGE2_ACK)msg;
        if(poNetData.Add(xInfo.m_Error) == -1) return -1;
        EncodeSDropInfoList(xInfo.m_Drops, ref poNetData);
        EncodeSROLE_HOLE_MERGE2(xInfo.m_Hole, ref poNetData);
        return poNetData.GetDataLen();
  }
  public static CMessage DecodeSC_ROLE_HOLE_MERGE2_ACK(ref CNetData poNetData)
  {
        SC_ROLE_HOLE_MERGE2_ACK msg = new SC_ROLE_HOLE_MERGE2_ACK();
        if(poNetData.Del(ref msg.m_Error) == -1) return null;
        msg.m_Drops = (SDropInfoList)DecodeSDropInfoList(ref poNetData);
        msg.m_Hole = (SROLE_HOLE_MERGE2)DecodeSROLE_HOLE_MERGE2(ref poNetData);
        return msg;
  }
  #endregion
  #region CS_LOCK_RPT
  /// <summary>
  /// Writes the lock report: lock type, lock value, then UUID. The three fields are written back to
  /// back with no separators.
  /// </summary>
  public static int EncodeCS_LOCK_RPT(CMessage msg, ref CNetData poNetData)
  {
        CS_LOCK_RPT xInfo = (CS_LOCK_RPT)msg;
        if(poNetData.Add(xInfo.m_LockType) == -1) return -1;
        if(poNetData.Add(xInfo.m_Lock) == -1) return -1;
        if(poNetData.Add(xInfo.m_UUID) == -1) return -1;
        return poNetData.GetDataLen();
  }
  /// <summary>
  /// Reads the fields in the encoder's order and returns null if any read fails.
  /// </summary>
  public static CMessage DecodeCS_LOCK_RPT(ref CNetData poNetData)
  {
        CS_LOCK_RPT msg = new CS_LOCK_RPT();
        if(poNetData.Del(ref msg.m_LockType) == -1) return null;
        if(poNetData.Del(ref msg.m_Lock) == -1) return null;
        if(poNetData.Del(ref msg.m_UUID) == -1) return null;
        return msg;
  }
  #endregion
  #region CS_ROLE_USEITEM_REQ
  /// <summary>
  /// Writes the use-item request: UUID, count, then use type. Here m_Count is a single field and is
  /// sent without a range check.
  /// </summary>
  public static int EncodeCS_ROLE_USEITEM_REQ(CMessage msg, ref CNetData poNetData)
  {
        CS_ROLE_USEITEM_REQ xInfo = (CS_ROLE_USEITEM_REQ)msg;
        if(poNetData.Add(xInfo.m_UUID) == -1) return -1;
        if(poNetData.Add(xInfo.m_Count) == -1) return -1;
        if(poNetData.Add(xInfo.m_UseType) == -1) return -1;
        return poNetData.GetDataLen();
  }
  /// <summary>
  /// Field order must match EncodeCS_ROLE_USEITEM_REQ, or the count and use type would be read into
  /// each other's places.
  /// </summary>
  public static CMessage DecodeCS_ROLE_USEITEM_REQ(ref CNetData poNetData)
  {
        CS_ROLE_USEITEM_REQ msg = new CS_ROLE_USEITEM_REQ();
        if(poNetData.Del(ref msg.m_UUID) == -1) return null;
        if(poNetData.Del(ref msg.m_Count) == -1) return null;
        if(poNetData.Del(ref msg.m_UseType) == -1) return null;
        return msg;
  }
  #endregion
  #region SC_ROLE_USEITEM_START_ACK
  /// <summary>
  /// The start and end acks for both use and sell share one layout: m_Error, then m_UseType.
  /// </summary>
  public static int EncodeSC_ROLE_USEITEM_START_ACK(CMessage msg, ref CNetData poNetData)
  {
        SC_ROLE_USEITEM_START_ACK xInfo = (SC_ROLE_USEITEM_START_ACK)msg;
        if(poNetData.Add(xInfo.m_Error) == -1) return -1;
        if(poNetData.Add(xInfo.m_UseType) == -1) return -1;
        return poNetData.GetDataLen();
  }
  /// <summary>
  /// Reads m_Error, then m_UseType, and returns null if either read fails.
  /// </summary>
  public static CMessage DecodeSC_ROLE_USEITEM_START_ACK(ref CNetData poNetData)
  {
        SC_ROLE_USEITEM_START_ACK msg = new SC_ROLE_USEITEM_START_ACK();
        if(poNetData.Del(ref msg.m_Error) == -1) return null;
        if(poNetData.Del(ref msg.m_UseType) == -1) return null;
        return msg;
  }
  #endregion
  #region SC_ROLE_USEITEM_END_ACK
  /// <summary>
  /// Same two-field layout as the start ack.
  /// </summary>
  public static int EncodeSC_ROLE_USEITEM_END_ACK(CMessage msg, ref CNetData poNetData)
  {
        SC_ROLE_USEITEM_END_ACK xInfo = (SC_ROLE_USEITEM_END_ACK)msg;
        if(poNetData.Add(xInfo.m_Error) == -1) return -1;
        if(poNetData.Add(xInfo.m_UseType) == -1) return -1;
        return poNetData.GetDataLen();
  }
  public static CMessage DecodeSC_ROLE_USEITEM_END_ACK(ref CNetData poNetData)
  {
        SC_ROLE_USEITEM_END_ACK msg = new SC_ROLE_USEITEM_END_ACK();
        if(poNetData.Del(ref msg.m_Error) == -1) return null;
        if(poNetData.Del(ref msg.m_UseType) == -1) return null;
        return msg;
  }
  #endregion
  #region SC_ROLE_SELLITEM_START_ACK
  /// <summary>
  /// Same layout as the use-item acks: m_Error, then m_UseType.
  /// </summary>
  public static int EncodeSC_ROLE_SELLITEM_START_ACK(CMessage msg, ref CNetData poNetData)
  {
        SC_ROLE_SELLITEM_START_ACK xInfo = (SC_ROLE_SELLITEM_START_ACK)msg;
        if(poNetData.Add(xInfo.m_Error) == -1) return -1;
        if(poNetData.Add(xInfo.m_UseType) == -1) return -1;
        return poNetData.GetDataLen();
  }
  public static CMessage DecodeSC_ROLE_SELLITEM_START_ACK(ref CNetData poNetData)
  {
        SC_ROLE_SELLITEM_START_ACK msg = new SC_ROLE_SELLITEM_START_ACK();
        if(poNetData.Del(ref msg.m_Error) == -1) return null;
        if(poNetData.Del(ref msg.m_UseType) == -1) return null;
        return msg;
  }
  #endregion
  #region SC_ROLE_SELLITEM_END_ACK
  /// <summary>
  /// Same two fields in the same order as the other start and end acks.
  /// </summary>
  public static int EncodeSC_ROLE_SELLITEM_END_ACK(CMessage msg, ref CNetData poNetData)
  {
        SC_ROLE_SELLITEM_END_ACK xInfo = (SC_ROLE_SELLITEM_END_ACK)msg;
        if(poNetData.Add(xInfo.m_Error) == -1) return -1;
        if(poNetData.Add(xInfo.m_UseType) == -1) return -1;
        return poNetData.GetDataLen();
  }
  public static CMessage DecodeSC_ROLE_SELLITEM_END_ACK(ref CNetData poNetData)
  {
        SC_ROLE_SELLITEM_END_ACK msg = new SC_ROLE_SELLITEM_END_ACK();
        if(poNetData.Del(ref msg.m_Error) == -1) return null;
        if(poNetData.Del(ref msg.m_UseType) == -1) return null;
        return msg;
  }
  #endregion
  #region CS_RECYCLE_ITEM_REQ
  /// <summary>
  /// Writes the recycle request as a count followed by that many SBaseItemInfo records. The bound
  /// is the literal 100, not MAX_GATHER_ITEM_COUNT. Counts from 0 to 100 pass, and 101 or any
  /// negative count returns -1.
  /// </summary>
  public static int EncodeCS_RECYCLE_ITEM_REQ(CMessage msg, ref CNetData poNetData)
  {
        CS_RECYCLE_ITEM_REQ xInfo = (CS_RECYCLE_ITEM_REQ)msg;
        if(poNetData.Add(xInfo.m_Count) == -1) return -1;
        if(xInfo.m_Count > 100 || xInfo.m_Count < 0) return -1;
        // As in the suit list, the loop stops at m_Count. With m_Count = 2 it writes items 0 and
        // 1.
        for(int i = 0; i < 100; ++i) 
        {
            if(i >= xInfo.m_Count) break;
            {
                // The records are written inline with no length prefix each, so the reader relies
                // on the count alone.
                HeaderProto.EncodeSBaseItemInfo(xInfo.m_Items[i], ref poNetData);
            }
        }
        return poNetData.GetDataLen();
  }
  /// <summary>
  /// The decoder's range of 0 to 100 must match the encoder's, or a message one side accepts would
  /// be refused by the other.
  /// </summary>
  public static CMessage DecodeCS_RECYCLE_ITEM_REQ(ref CNetData poNetData)
  {
        CS_RECYCLE_ITEM_REQ msg = new CS_RECYCLE_ITEM_REQ();
        if(poNetData.Del(ref msg.m_Count) == -1) return null;
        if(msg.m_Count > 100 || msg.m_Count < 0) return null;
        for(int i = 0; i < 100; ++i) 
        {
            if(i >= msg.m_Count) break;
            {
                msg.m_Items[i] = (HeaderProto.SBaseItemInfo)HeaderProto.DecodeSBaseItemInfo(ref poNetData);
            }
        }
        return msg;
  }
  #endregion
  #region SC_RECYCLE_ITEM_ACK
  /// <summary>
  /// m_Result is written before the count, so the item list begins after both fields.
  /// </summary>
  public static int EncodeSC_RECYCLE_ITEM_ACK(CMessage msg, ref CNetData poNetData)
  {
        SC_RECYCLE_ITEM_ACK xInfo = (SC_RECYCLE_ITEM_ACK)msg;
        if(poNetData.Add(xInfo.m_Result) == -1) return -1;
        if(poNetData.Add(xInfo.m_Count) == -1) return -1;
        if(xInfo.m_Count > 100 || xInfo.m_Count < 0) return -1;
        for(int i = 0; i < 100; ++i) 
        {
            if(i >= xInfo.m_Count) break;
            {
                HeaderProto.EncodeSBaseItemInfo(xInfo.m_Items[i], ref poNetData);
            }
        }
        return poNetData.GetDataLen();
  }
  public static CMessage DecodeSC_RECYCLE_ITEM_ACK(ref CNetData poNetData)
  {
        SC_RECYCLE_ITEM_ACK msg = new SC_RECYCLE_ITEM_ACK();
        if(poNetData.Del(ref msg.m_Result) == -1) return null;
        if(poNetData.Del(ref msg.m_Count) == -1) return null;
        // The count is checked only after m_Result and m_Count have both been read.
        if(msg.m_Count > 100 || msg.m_Count < 0) return null;
        for(int i = 0; i < 100; ++i) 
        {
            if(i >= msg.m_Count) break;
            {
                msg.m_Items[i] = (HeaderProto.SBaseItemInfo)HeaderProto.DecodeSBaseItemInfo(ref poNetData);
            }
        }
        return msg;
  }
  #endregion
  #region CS_RECYCLE_AVATAR_REQ
  /// <summary>
  /// Writes the avatar recycle request as raw UID values rather than nested records: the count,
  /// then each m_UID[i] through Add, with each write checked.
  /// </summary>
  public static int EncodeCS_RECYCLE_AVATAR_REQ(CMessage msg, ref CNetData poNetData)
  {
        CS_RECYCLE_AVATAR_REQ xInfo = (CS_RECYCLE_AVATAR_REQ)msg;
        if(poNetData.Add(xInfo.m_Count) == -1) return -1;
        if(xInfo.m_Count > 100 || xInfo.m_Count < 0) return -1;
        for(int i = 0; i < 100; ++i) 
        {
            if(i >= xInfo.m_Count) break;
            {
                // A failed UID write ends the loop and returns -1.
                if(poNetData.Add(xInfo.m_UID[i]) == -1) return -1;
            }
        }
        return poNetData.GetDataLen();
  }
  /// <summary>
  /// Reads the count, checks it against 0 to 100, then reads each UID straight into its array slot
  /// by reference.
  /// </summary>
  public static CMessage DecodeCS_RECYCLE_AVATAR_REQ(ref CNetData poNetData)
  {
        CS_RECYCLE_AVATAR_REQ msg = new CS_RECYCLE_AVATAR_REQ();
        if(poNetData.Del(ref msg.m_Count) == -1) return null;
        if(msg.m_Count > 100 || msg.m_Count < 0) return null;
        for(int i = 0; i < 100; ++i) 
        {
            if(i >= msg.m_Count) break;
            {
                // Returns null at the first UID that can't be read.
                if(poNetData.Del(ref msg.m_UID[i]) == -1) return null;
            }
        }
        return msg;
  }
  #endregion
  #region CS_PET_USEITEM_REQ
  /// <summary>
  /// Writes the pet use-item request, which carries only a UUID.
  /// </summary>
  public static int EncodeCS_PET_USEITEM_REQ(CMessage msg, ref CNetData poNetData)
  {
        CS_PET_USEITEM_REQ xInfo = (CS_PET_USEITEM_REQ)msg;
        if(poNetData.Add(xInfo.m_UUID) == -1) return -1;
        return poNetData.GetDataLen();
  }
  public static CMessage DecodeCS_PET_USEITEM_REQ(ref CNetData poNetData)
  {
        CS_PET_USEITEM_REQ msg = new CS_PET_USEITEM_REQ();
        if(poNetData.Del(ref msg.m_UUID) == -1) return null;
        return msg;
  }
  #endregion
  #region SC_PET_USEITEM_ACK
  /// <summary>
  /// The ack has no fields, so nothing is written and the method just returns GetDataLen.
  /// </summary>
  public static int EncodeSC_PET_USEITEM_ACK(CMessage msg, ref CNetData poNetData)
  {
        SC_PET_USEITEM_ACK xInfo = (SC_PET_USEITEM_ACK)msg;
        return poNetData.GetDataLen();
  }
  /// <summary>
  /// Makes no Del call and returns a new message with no fields read.
  /// </summary>
  public static CMessage DecodeSC_PET_USEITEM_ACK(ref CNetData poNetData)
  {
        SC_PET_USEITEM_ACK msg = new SC_PET_USEITEM_ACK();
        return msg;
  }
  #endregion
  #region SC_PET_BAG_NTF
  /// <summary>
  /// Writes the pet bag notice: the maximum bag count, then the item collection through
  /// HeaderProto.EncodeSXITEMS.
  /// </summary>
  public static int EncodeSC_PET_BAG_NTF(CMessage msg, ref CNetData poNetData)
  {
        SC_PET_BAG_NTF xInfo = (SC_PET_BAG_NTF)msg;
        if(poNetData.Add(xInfo.m_MaxPetBagCount) == -1) return -1;
        HeaderProto.EncodeSXITEMS(xInfo.m_Items, ref poNetData);
        return poNetData.GetDataLen();
  }
  public static CMessage DecodeSC_PET_BAG_NTF(ref CNetData poNetData)
  {
        SC_PET_BAG_NTF msg = new SC_PET_BAG_NTF();
        // The bag count is read first; a failure there returns null before the item collection is
        // read.
        if(poNetData.Del(ref msg.m_MaxPetBagCount) == -1) return null;
        msg.m_Items = (HeaderProto.SXITEMS)HeaderProto.DecodeSXITEMS(ref poNetData);
        return msg;
  }
  #endregion
  #region SC_PET_BAG_SINGLE_LEAVE_NTF
  /// <summary>
  /// The leave notice is just the UUID of the item that left.
  /// </summary>
  public static int EncodeSC_PET_BAG_SINGLE_LEAVE_NTF(CMessage msg, ref CNetData poNetData)
  {
        SC_PET_BAG_SINGLE_LEAVE_NTF xInfo = (SC_PET_BAG_SINGLE_LEAVE_NTF)msg;
        if(poNetData.Add(xInfo.m_ItemUUID) == -1) return -1;
        return poNetData.GetDataLen();
  }
  public static CMessage DecodeSC_PET_BAG_SINGLE_LEAVE_NTF(ref CNetData poNetData)
  {
        SC_PET_BAG_SINGLE_LEAVE_NTF msg = new SC_PET_BAG_SINGLE_LEAVE_NTF();
        if(poNetData.Del(ref msg.m_ItemUUID) == -1) return null;
        return msg;
  }
  #endregion
  #region SC_PET_BAG_SINGLE_ENTER_NTF
  /// <summary>
  /// The enter notice is a single SXITEM record with no prefix, so its wire form is whatever
  /// HeaderProto.EncodeSXITEM writes.
  /// </summary>
  public static int EncodeSC_PET_BAG_SINGLE_ENTER_NTF(CMessage msg, ref CNetData poNetData)
  {
        SC_PET_BAG_SINGLE_ENTER_NTF xInfo = (SC_PET_BAG_SINGLE_ENTER_NTF)msg;
        HeaderProto.EncodeSXITEM(xInfo.m_Item, ref poNetData);
        return poNetData.GetDataLen();
  }
  public static CMessage DecodeSC_PET_BAG_SINGLE_ENTER_NTF(ref CNetData poNetData)
  {
        SC_PET_BAG_SINGLE_ENTER_NTF msg = new SC_PET_BAG_SINGLE_ENTER_NTF();
        msg.m_Item = (HeaderProto.SXITEM)HeaderProto.DecodeSXITEM(ref poNetData);
        return msg;
  }
  #endregion
  #region CS_PET_EQUIP_REQ
  /// <summary>
  /// Writes the equip request: item UUID, pet UUID, then the m_IsEquip flag, in that order.
  /// </summary>
  public static int EncodeCS_PET_EQUIP_REQ(CMessage msg, ref CNetData poNetData)
  {
        CS_PET_EQUIP_REQ xInfo = (CS_PET_EQUIP_REQ)msg;
        if(poNetData.Add(xInfo.m_ItemUUID) == -1) return -1;
        if(poNetData.Add(xInfo.m_PetUUID) == -1) return -1;
        if(poNetData.Add(xInfo.m_IsEquip) == -1) return -1;
        return poNetData.GetDataLen();
  }
  /// <summary>
  /// Reads the three fields in the encoder's order and returns null if any read fails.
  /// </summary>
  public static CMessage DecodeCS_PET_EQUIP_REQ(ref CNetData poNetData)
  {
        CS_PET_EQUIP_REQ msg = new CS_PET_EQUIP_REQ();
        if(poNetData.Del(ref msg.m_ItemUUID) == -1) return null;
        if(poNetData.Del(ref msg.m_PetUUID) == -1) return null;
        if(poNetData.Del(ref msg.m_IsEquip) == -1) return null;
        return msg;
  }
  #endregion
  #region CS_PET_EVENT_REQ
  /// <summary>
  /// Writes the event type ahead of the UUID, and the decoder reads them in that order.
  /// </summary>
  public static int EncodeCS_PET_EVENT_REQ(CMessage msg, ref CNetData poNetData)
  {
        CS_PET_EVENT_REQ xInfo = (CS_PET_EVENT_REQ)msg;
        if(poNetData.Add(xInfo.m_EventType) == -1) return -1;
        if(poNetData.Add(xInfo.m_UUID) == -1) return -1;
        return poNetData.GetDataLen();
  }
  public static CMessage DecodeCS_PET_EVENT_REQ(ref CNetData poNetData)
  {
        CS_PET_EVENT_REQ msg = new CS_PET_EVENT_REQ();
        if(poNetData.Del(ref msg.m_EventType) == -1) return null;
        if(poNetData.Del(ref msg.m_UUID) == -1) return null;
        return msg;
  }
  #endregion
  #region SC_PET_EVENT_ACK
  /// <summary>
  /// The event ack carries only the event type.
  /// </summary>
  public static int EncodeSC_PET_EVENT_ACK(CMessage msg, ref CNetData poNetData)
  {
        SC_PET_EVENT_ACK xInfo = (SC_PET_EVENT_ACK)msg;
        if(poNetData.Add(xInfo.m_EventType) == -1) return -1;
        return poNetData.GetDataLen();
  }
  public static CMessage DecodeSC_PET_EVENT_ACK(ref CNetData poNetData)
  {
        SC_PET_EVENT_ACK msg = new SC_PET_EVENT_ACK();
        if(poNetData.Del(ref msg.m_EventType) == -1) return null;
        return msg;
  }
  #endregion
  #region CS_PET_TEAM_RPT
  /// <summary>
  /// Writes the team report, which is the single m_Team value.
  /// </summary>
  public static int EncodeCS_PET_TEAM_RPT(CMessage msg, ref CNetData poNetData)
  {
        CS_PET_TEAM_RPT xInfo = (CS_PET_TEAM_RPT)msg;
        if(poNetData.Add(xInfo.m_Team) == -1) return -1;
        return poNetData.GetDataLen();
  }
  /// <summary>
  /// Returns null if m_Team can't be read.
  /// </summary>
  public static CMessage DecodeCS_PET_TEAM_RPT(ref CNetData poNetData)
  {
        CS_PET_TEAM_RPT msg = new CS_PET_TEAM_RPT();
        if(poNetData.Del(ref msg.m_Team) == -1) return null;
        return msg;
  }
  #endregion
}
