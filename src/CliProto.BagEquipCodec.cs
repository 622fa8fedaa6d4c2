/*
 * Static encoder and decoder pairs convert bag, equipment, task, skill, activity and item-upgrade
 * messages between their object form and a CNetData buffer. Each encoder casts the CMessage to its
 * concrete type and appends fields with Add in a fixed order. It returns the length GetDataLen
 * reports, or -1 when an Add fails or a count is out of range. Each decoder builds a new message
 * and pulls the fields with Del in the same order, returning null on a failed read or a bad count.
 * Nested records go through HeaderProto or sibling helpers in this class, so each encoder and its
 * decoder must keep identical field order.
 */
using UnityEngine;

public partial class CliProto
{
    /// <summary>
    /// Reads the single m_TaskID value. A Del result of -1 is treated as an unreadable buffer, and
    /// the decoder returns null instead of a half-filled message.
    /// </summary>
    public static CMessage DecodeSC_CLOSE_COMPLETE_EVENT_NTF(ref CNetData poNetData)
    {
        SC_CLOSE_COMPLETE_EVENT_NTF msg = new SC_CLOSE_COMPLETE_EVENT_NTF();
        if (poNetData.Del(ref msg.m_TaskID) == -1)
        {
            return null;
        }
        return msg;
    }
    /// <summary>
    /// The request has no fields, so nothing is appended and the result is just the length
    /// GetDataLen reports for the buffer as it stands.
    /// </summary>
    public static int EncodeCS_GET_RANDOM_TASK_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_GET_RANDOM_TASK_REQ info = (CS_GET_RANDOM_TASK_REQ)msg;
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Consumes nothing from poNetData; the empty request is rebuilt entirely from the new object's
    /// defaults.
    /// </summary>
    public static CMessage DecodeCS_GET_RANDOM_TASK_REQ(ref CNetData poNetData)
    {
        CS_GET_RANDOM_TASK_REQ rv = new CS_GET_RANDOM_TASK_REQ();
        
        return rv;
    }
    /// <summary>
    /// Wire order is m_DBID, m_SkillID, m_Time, then the nested position; DecodeSC_USE_SKILL_NTF
    /// reads in exactly this order.
    /// </summary>
    public static int EncodeSC_USE_SKILL_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_USE_SKILL_NTF info = (SC_USE_SKILL_NTF)msg;
        if (poNetData.Add(info.m_DBID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_SkillID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_Time) == -1)
        {
            return -1;
        }
        // The position is appended after the three scalar fields, so the decoder reads it only
        // after m_Time.
        HeaderProto.EncodeSPosInfo(info.m_Pos, ref poNetData);
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Stops with null at the first failed scalar read, before the nested position is touched.
    /// </summary>
    public static CMessage DecodeSC_USE_SKILL_NTF(ref CNetData poNetData)
    {
        SC_USE_SKILL_NTF rv = new SC_USE_SKILL_NTF();
        if (poNetData.Del(ref rv.m_DBID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_SkillID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_Time) == -1)
        {
            return null;
        }
        // Reads the record written by HeaderProto.EncodeSPosInfo and casts it to
        // HeaderProto.SPosInfo.
        rv.m_Pos = (HeaderProto.SPosInfo)HeaderProto.DecodeSPosInfo(ref poNetData);
        return rv;
    }

    /// <summary>
    /// A single-field request: only m_ID goes into the buffer.
    /// </summary>
    public static int EncodeCS_GOOGLE_QUEST_REWARD_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_GOOGLE_QUEST_REWARD_REQ info = (CS_GOOGLE_QUEST_REWARD_REQ)msg;
        if (poNetData.Add(info.m_ID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Mirrors the encoder by reading one m_ID value; a failed read gives null.
    /// </summary>
    public static CMessage DecodeCS_GOOGLE_QUEST_REWARD_REQ(ref CNetData poNetData)
    {
        CS_GOOGLE_QUEST_REWARD_REQ rv = new CS_GOOGLE_QUEST_REWARD_REQ();
        if (poNetData.Del(ref rv.m_ID) == -1)
        {
            return null;
        }
        return rv;
    }

    /// <summary>
    /// Layout is m_ID, m_Result, m_ItemCount, then m_ItemCount SDropInfo records.
    /// </summary>
    public static int EncodeSC_GOOGLE_QUEST_REWARD_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_GOOGLE_QUEST_REWARD_ACK info = (SC_GOOGLE_QUEST_REWARD_ACK)msg;
        if (poNetData.Add(info.m_ID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_Result) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_ItemCount) == -1)
        {
            return -1;
        }
        // Accepts 0 to 5 entries. Example: m_ItemCount 3 passes, and the loop below writes
        // m_Items[0], [1] and [2], then breaks at i = 3. m_ItemCount 6 returns -1.
        if (info.m_ItemCount > 5 || info.m_ItemCount < 0)
        {
            return -1;
        }
        // The fixed bound of 5 matches the range check, so the loop runs min(count, 5) times and
        // never indexes past slot 4.
        for (int i = 0; i < 5; ++i)
        {
            if (i >= info.m_ItemCount)
            {
                break;
            }
            // Each entry is written by EncodeSDropInfo, a helper of this class, in index order.
            EncodeSDropInfo(info.m_Items[i], ref poNetData);
        }
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads m_ID, m_Result and m_ItemCount in encoder order before any drop record.
    /// </summary>
    public static CMessage DecodeSC_GOOGLE_QUEST_REWARD_ACK(ref CNetData poNetData)
    {
        SC_GOOGLE_QUEST_REWARD_ACK rv = new SC_GOOGLE_QUEST_REWARD_ACK();
        if (poNetData.Del(ref rv.m_ID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_Result) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_ItemCount) == -1)
        {
            return null;
        }
        // Uses the same 0 to 5 range as the encoder. A count read from the buffer outside it makes
        // the whole message null rather than reading a wrong number of records.
        if (rv.m_ItemCount > 5 || rv.m_ItemCount < 0)
        {
            return null;
        }
        for (int i = 0; i < 5; ++i)
        {
            if (i >= rv.m_ItemCount)
            {
                break;
            }
            // Each decoded record is stored into slot i of rv.m_Items; slots at or beyond
            // m_ItemCount are not assigned here.
            rv.m_Items[i] = (SDropInfo)DecodeSDropInfo(ref poNetData);
        }
        return rv;
    }

    /// <summary>
    /// Layout is m_Count followed by that many SActivityConfig records, at most 100.
    /// </summary>
    public static int EncodeSC_ACTIVITY_UPDATE_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_ACTIVITY_UPDATE_NTF info = (SC_ACTIVITY_UPDATE_NTF)msg;
        if (poNetData.Add(info.m_Count) == -1)
        {
            return -1;
        }
        // Example: m_Count 0 skips the loop, so only the count is written. m_Count 101 returns -1.
        if (info.m_Count > 100 || info.m_Count < 0)
        {
            return -1;
        }
        for (int i = 0; i < 100; ++i)
        {
            if (i >= info.m_Count)
            {
                break;
            }
            HeaderProto.EncodeSActivityConfig(info.m_List[i], ref poNetData);
        }
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// The count is read first because it decides how many SActivityConfig records follow.
    /// </summary>
    public static CMessage DecodeSC_ACTIVITY_UPDATE_NTF(ref CNetData poNetData)
    {
        SC_ACTIVITY_UPDATE_NTF rv = new SC_ACTIVITY_UPDATE_NTF();
        if (poNetData.Del(ref rv.m_Count) == -1)
        {
            return null;
        }
        // Rejects counts outside 0 to 100 before reading any record.
        if (rv.m_Count > 100 || rv.m_Count < 0)
        {
            return null;
        }
        for (int i = 0; i < 100; ++i)
        {
            if (i >= rv.m_Count)
            {
                break;
            }
            // Records are decoded by HeaderProto and placed at index i of rv.m_List.
            rv.m_List[i] = (HeaderProto.SActivityConfig)HeaderProto.DecodeSActivityConfig(ref poNetData);
        }
        return rv;
    }

    /// <summary>
    /// Carries one value, m_Param0.
    /// </summary>
    public static int EncodeCS_MAIN_TASK_SNS_NTF(CMessage msg, ref CNetData poNetData)
    {
        CS_MAIN_TASK_SNS_NTF info = (CS_MAIN_TASK_SNS_NTF)msg;
        if (poNetData.Add(info.m_Param0) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_MAIN_TASK_SNS_NTF(ref CNetData poNetData)
    {
        CS_MAIN_TASK_SNS_NTF rv = new CS_MAIN_TASK_SNS_NTF();
        if (poNetData.Del(ref rv.m_Param0) == -1)
        {
            return null;
        }
        return rv;
    }
    /// <summary>
    /// Carries one value, m_Type.
    /// </summary>
    public static int EncodeCS_ALL_TASK_REWARD_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_ALL_TASK_REWARD_REQ info = (CS_ALL_TASK_REWARD_REQ)msg;
        if (poNetData.Add(info.m_Type) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_ALL_TASK_REWARD_REQ(ref CNetData poNetData)
    {
        CS_ALL_TASK_REWARD_REQ rv = new CS_ALL_TASK_REWARD_REQ();
        if (poNetData.Del(ref rv.m_Type) == -1)
        {
            return null;
        }
        return rv;
    }

    /// <summary>
    /// Layout is m_Count then m_Count plain m_ID values. Each ID goes through Add, so a write that
    /// fails inside the loop returns -1.
    /// </summary>
    public static int EncodeSC_ALL_TASK_REWARD_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_ALL_TASK_REWARD_ACK info = (SC_ALL_TASK_REWARD_ACK)msg;
        if (poNetData.Add(info.m_Count) == -1)
        {
            return -1;
        }

        // The range is 0 to 1000. Example: m_Count 2 writes m_ID[0] and m_ID[1], three Add calls
        // in total with the count.
        if (info.m_Count > 1000 || info.m_Count < 0)
        {
            return -1;
        }
        for (int i = 0; i < 1000; ++i)
        {
            if (i >= info.m_Count)
            {
                break;
            }
            if (poNetData.Add(info.m_ID[i]) == -1)
            {
                return -1;
            }
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads the count, checks it against 0 to 1000, then reads that many IDs into rv.m_ID.
    /// </summary>
    public static CMessage DecodeSC_ALL_TASK_REWARD_ACK(ref CNetData poNetData)
    {
        SC_ALL_TASK_REWARD_ACK rv = new SC_ALL_TASK_REWARD_ACK();
        if (poNetData.Del(ref rv.m_Count) == -1)
        {
            return null;
        }
        if (rv.m_Count > 1000 || rv.m_Count < 0)
        {
            return null;
        }
        for (int i = 0; i < 1000; ++i)
        {
            if (i >= rv.m_Count)
            {
                break;
            }
            // A failed read part way through the ID list discards the whole message and returns
            // null.
            if (poNetData.Del(ref rv.m_ID[i]) == -1)
            {
                return null;
            }
        }
        return rv;
    }

    /// <summary>
    /// m_Pos goes first, then the item list, which HeaderProto.EncodeSItemList writes.
    /// </summary>
    public static int EncodeSC_SELF_ITEM_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_SELF_ITEM_NTF info = (SC_SELF_ITEM_NTF)msg;
        if (poNetData.Add(info.m_Pos) == -1)
        {
            return -1;
        }
        HeaderProto.EncodeSItemList(info.m_ItemList, ref poNetData);
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads m_Pos before the list, so the list decoder starts right after that value.
    /// </summary>
    public static CMessage DecodeSC_SELF_ITEM_NTF(ref CNetData poNetData)
    {
        SC_SELF_ITEM_NTF rv = new SC_SELF_ITEM_NTF();
        if (poNetData.Del(ref rv.m_Pos) == -1)
        {
            return null;
        }
        rv.m_ItemList = (HeaderProto.SItemList)HeaderProto.DecodeSItemList(ref poNetData);
        return rv;
    }

    /// <summary>
    /// Four fields in order: m_FromPos, m_ToPos, m_UUID, m_AnotherUUID.
    /// </summary>
    public static int EncodeCS_MOVE_ITEM_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_MOVE_ITEM_REQ info = (CS_MOVE_ITEM_REQ)msg;
        if (poNetData.Add(info.m_FromPos) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_ToPos) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_UUID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_AnotherUUID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads the four fields in encoder order and returns null at the first failed read.
    /// </summary>
    public static CMessage DecodeCS_MOVE_ITEM_REQ(ref CNetData poNetData)
    {
        CS_MOVE_ITEM_REQ rv = new CS_MOVE_ITEM_REQ();
        if (poNetData.Del(ref rv.m_FromPos) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_ToPos) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_UUID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_AnotherUUID) == -1)
        {
            return null;
        }
        return rv;
    }

    /// <summary>
    /// The ack has no fields of its own. It encodes m_Info with EncodeCS_MOVE_ITEM_REQ, so its
    /// bytes have the same layout as the move request.
    /// </summary>
    public static int EncodeSC_MOVE_ITEM_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_MOVE_ITEM_ACK info = (SC_MOVE_ITEM_ACK)msg;
        EncodeCS_MOVE_ITEM_REQ(info.m_Info, ref poNetData);
        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_MOVE_ITEM_ACK(ref CNetData poNetData)
    {
        SC_MOVE_ITEM_ACK rv = new SC_MOVE_ITEM_ACK();
        // Reading through the request decoder keeps both layouts tied; its result is cast back to
        // CS_MOVE_ITEM_REQ.
        rv.m_Info = (CS_MOVE_ITEM_REQ)DecodeCS_MOVE_ITEM_REQ(ref poNetData);

        return rv;
    }

    /// <summary>
    /// Bag capacity first, then the item collection through HeaderProto.EncodeSXITEMS.
    /// </summary>
    public static int EncodeSC_ROLE_BAG_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_ROLE_BAG_NTF info = (SC_ROLE_BAG_NTF)msg;
        if (poNetData.Add(info.m_MaxRoleBagCount) == -1)
        {
            return -1;
        }

        HeaderProto.EncodeSXITEMS(info.m_Items, ref poNetData);
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// The capacity must be read before the collection, matching the encoder.
    /// </summary>
    public static CMessage DecodeSC_ROLE_BAG_NTF(ref CNetData poNetData)
    {
        SC_ROLE_BAG_NTF rv = new SC_ROLE_BAG_NTF();
        if (poNetData.Del(ref rv.m_MaxRoleBagCount) == -1)
        {
            return null;
        }
        rv.m_Items = (HeaderProto.SXITEMS)HeaderProto.DecodeSXITEMS(ref poNetData);
        return rv;
    }

    /// <summary>
    /// Three limits in fixed order: m_MaxRoleBagCount, m_MaxPetBagCount, m_MaxPetCount.
    /// </summary>
    public static int EncodeSC_ROLE_LIMIT_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_ROLE_LIMIT_NTF info = (SC_ROLE_LIMIT_NTF)msg;
        if (poNetData.Add(info.m_MaxRoleBagCount) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_MaxPetBagCount) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_MaxPetCount) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Returns null as soon as any of the three limits cannot be read.
    /// </summary>
    public static CMessage DecodeSC_ROLE_LIMIT_NTF(ref CNetData poNetData)
    {
        SC_ROLE_LIMIT_NTF rv = new SC_ROLE_LIMIT_NTF();
        if (poNetData.Del(ref rv.m_MaxRoleBagCount) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_MaxPetBagCount) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_MaxPetCount) == -1)
        {
            return null;
        }
        return rv;
    }

    /// <summary>
    /// Four fields in order: m_BoostExpPer, m_BoostExpEndTime, m_BoostMoneyPer,
    /// m_BoostMoneyEndTime.
    /// </summary>
    public static int EncodeSC_ROLE_BOOST_INFO_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_ROLE_BOOST_INFO_NTF info = (SC_ROLE_BOOST_INFO_NTF)msg;
        if (poNetData.Add(info.m_BoostExpPer) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_BoostExpEndTime) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_BoostMoneyPer) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_BoostMoneyEndTime) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads the four values in encoder order; any failed read gives null.
    /// </summary>
    public static CMessage DecodeSC_ROLE_BOOST_INFO_NTF(ref CNetData poNetData)
    {
        SC_ROLE_BOOST_INFO_NTF rv = new SC_ROLE_BOOST_INFO_NTF();
        if (poNetData.Del(ref rv.m_BoostExpPer) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_BoostExpEndTime) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_BoostMoneyPer) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_BoostMoneyEndTime) == -1)
        {
            return null;
        }
        return rv;
    }

    /// <summary>
    /// Carries one value, m_PlayTime.
    /// </summary>
    public static int EncodeSC_ROLE_DAY_PLAYTIME_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_ROLE_DAY_PLAYTIME_NTF info = (SC_ROLE_DAY_PLAYTIME_NTF)msg;
        if (poNetData.Add(info.m_PlayTime) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_ROLE_DAY_PLAYTIME_NTF(ref CNetData poNetData)
    {
        SC_ROLE_DAY_PLAYTIME_NTF rv = new SC_ROLE_DAY_PLAYTIME_NTF();
        if (poNetData.Del(ref rv.m_PlayTime) == -1)
        {
            return null;
        }
        return rv;
    }

    /// <summary>
    /// Carries one value, m_RecommendTime.
    /// </summary>
    public static int EncodeSC_ROLE_FRIEND_RECOMMEND_TIME_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_ROLE_FRIEND_RECOMMEND_TIME_NTF info = (SC_ROLE_FRIEND_RECOMMEND_TIME_NTF)msg;
        if (poNetData.Add(info.m_RecommendTime) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_ROLE_FRIEND_RECOMMEND_TIME_NTF(ref CNetData poNetData)
    {
        SC_ROLE_FRIEND_RECOMMEND_TIME_NTF rv = new SC_ROLE_FRIEND_RECOMMEND_TIME_NTF();
        if (poNetData.Del(ref rv.m_RecommendTime) == -1)
        {
            return null;
        }

        return rv;
    }
    /// <summary>
    /// An empty request: no fields are written, only the current length is returned.
    /// </summary>
    public static int EncodeCS_ROLE_EQUIP_LIST_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_ROLE_EQUIP_LIST_REQ info = (CS_ROLE_EQUIP_LIST_REQ)msg;

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads nothing and returns a default instance.
    /// </summary>
    public static CMessage DecodeCS_ROLE_EQUIP_LIST_REQ(ref CNetData poNetData)
    {
        CS_ROLE_EQUIP_LIST_REQ rv = new CS_ROLE_EQUIP_LIST_REQ();

        return rv;
    }

    /// <summary>
    /// Only the item collection is sent, with the same encoding as SC_ROLE_BAG_NTF but without the
    /// leading capacity value.
    /// </summary>
    public static int EncodeSC_ROLE_EQUIP_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_ROLE_EQUIP_NTF info = (SC_ROLE_EQUIP_NTF)msg;

        HeaderProto.EncodeSXITEMS(info.m_Items, ref poNetData);

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// The whole body is one SXITEMS record decoded by HeaderProto.
    /// </summary>
    public static CMessage DecodeSC_ROLE_EQUIP_NTF(ref CNetData poNetData)
    {
        SC_ROLE_EQUIP_NTF rv = new SC_ROLE_EQUIP_NTF();

        rv.m_Items = (HeaderProto.SXITEMS)HeaderProto.DecodeSXITEMS(ref poNetData);

        return rv;
    }
    /// <summary>
    /// Carries one value, m_PotionType.
    /// </summary>
    public static int EncodeCS_ROLE_USE_POTION(CMessage msg, ref CNetData poNetData)
    {
        CS_ROLE_USE_POTION info = (CS_ROLE_USE_POTION)msg;
        if (poNetData.Add(info.m_PotionType) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_ROLE_USE_POTION(ref CNetData poNetData)
    {
        CS_ROLE_USE_POTION rv = new CS_ROLE_USE_POTION();
        if (poNetData.Del(ref rv.m_PotionType) == -1)
        {
            return null;
        }
        return rv;
    }

    /// <summary>
    /// Only the leaving item's m_ItemUUID is written.
    /// </summary>
    public static int EncodeSC_ROLE_BAG_SINGLE_LEAVE_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_ROLE_BAG_SINGLE_LEAVE_NTF info = (SC_ROLE_BAG_SINGLE_LEAVE_NTF)msg;
        if (poNetData.Add(info.m_ItemUUID) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_ROLE_BAG_SINGLE_LEAVE_NTF(ref CNetData poNetData)
    {
        SC_ROLE_BAG_SINGLE_LEAVE_NTF rv = new SC_ROLE_BAG_SINGLE_LEAVE_NTF();
        if (poNetData.Del(ref rv.m_ItemUUID) == -1)
        {
            return null;
        }
        return rv;
    }

    /// <summary>
    /// The item record comes first and m_EnterType after it, the reverse of messages that put
    /// scalars before nested data; the decoder mirrors this order.
    /// </summary>
    public static int EncodeSC_ROLE_BAG_SINGLE_ENTER_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_ROLE_BAG_SINGLE_ENTER_NTF info = (SC_ROLE_BAG_SINGLE_ENTER_NTF)msg;
        HeaderProto.EncodeSXITEM(info.m_Item, ref poNetData);
        if (poNetData.Add(info.m_EnterType) == -1)
        {
            return -1;
        }


        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_ROLE_BAG_SINGLE_ENTER_NTF(ref CNetData poNetData)
    {
        SC_ROLE_BAG_SINGLE_ENTER_NTF rv = new SC_ROLE_BAG_SINGLE_ENTER_NTF();
        // The item must be read before m_EnterType because the encoder wrote it first.
        rv.m_Item = (HeaderProto.SXITEM)HeaderProto.DecodeSXITEM(ref poNetData);
        if (poNetData.Del(ref rv.m_EnterType) == -1)
        {
            return null;
        }
        return rv;
    }
    /// <summary>
    /// Same layout as the bag leave message: one m_ItemUUID.
    /// </summary>
    public static int EncodeSC_ROLE_EQUIP_SINGLE_LEAVE_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_ROLE_EQUIP_SINGLE_LEAVE_NTF info = (SC_ROLE_EQUIP_SINGLE_LEAVE_NTF)msg;
        if (poNetData.Add(info.m_ItemUUID) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_ROLE_EQUIP_SINGLE_LEAVE_NTF(ref CNetData poNetData)
    {
        SC_ROLE_EQUIP_SINGLE_LEAVE_NTF rv = new SC_ROLE_EQUIP_SINGLE_LEAVE_NTF();
        if (poNetData.Del(ref rv.m_ItemUUID) == -1)
        {
            return null;
        }
        return rv;
    }

    /// <summary>
    /// Same as the bag enter message but without m_EnterType, so only the item record is written.
    /// </summary>
    public static int EncodeSC_ROLE_EQUIP_SINGLE_ENTER_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_ROLE_EQUIP_SINGLE_ENTER_NTF info = (SC_ROLE_EQUIP_SINGLE_ENTER_NTF)msg;
        HeaderProto.EncodeSXITEM(info.m_Item, ref poNetData);

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads only the item record; nothing follows it.
    /// </summary>
    public static CMessage DecodeSC_ROLE_EQUIP_SINGLE_ENTER_NTF(ref CNetData poNetData)
    {
        SC_ROLE_EQUIP_SINGLE_ENTER_NTF rv = new SC_ROLE_EQUIP_SINGLE_ENTER_NTF();
        rv.m_Item = (HeaderProto.SXITEM)HeaderProto.DecodeSXITEM(ref poNetData);

        return rv;
    }
    /// <summary>
    /// Writes m_ItemUUID, then m_IsEquip.
    /// </summary>
    public static int EncodeCS_ROLE_EQUIP_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_ROLE_EQUIP_REQ info = (CS_ROLE_EQUIP_REQ)msg;
        if (poNetData.Add(info.m_ItemUUID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_IsEquip) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads m_ItemUUID, then m_IsEquip, returning null on either failed read.
    /// </summary>
    public static CMessage DecodeCS_ROLE_EQUIP_REQ(ref CNetData poNetData)
    {
        CS_ROLE_EQUIP_REQ rv = new CS_ROLE_EQUIP_REQ();
        if (poNetData.Del(ref rv.m_ItemUUID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_IsEquip) == -1)
        {
            return null;
        }
        return rv;
    }
    /// <summary>
    /// m_EventType comes before m_ItemUUID; the matching ack below carries only m_EventType.
    /// </summary>
    public static int EncodeCS_ROLE_EVENT_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_ROLE_EVENT_REQ info = (CS_ROLE_EVENT_REQ)msg;
        if (poNetData.Add(info.m_EventType) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_ItemUUID) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_ROLE_EVENT_REQ(ref CNetData poNetData)
    {
        CS_ROLE_EVENT_REQ rv = new CS_ROLE_EVENT_REQ();
        if (poNetData.Del(ref rv.m_EventType) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_ItemUUID) == -1)
        {
            return null;
        }
        return rv;
    }

    /// <summary>
    /// Only m_EventType is returned in the ack.
    /// </summary>
    public static int EncodeSC_ROLE_EVENT_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_ROLE_EVENT_ACK info = (SC_ROLE_EVENT_ACK)msg;
        if (poNetData.Add(info.m_EventType) == -1)
        {
            return -1;
        }


        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_ROLE_EVENT_ACK(ref CNetData poNetData)
    {
        SC_ROLE_EVENT_ACK rv = new SC_ROLE_EVENT_ACK();
        if (poNetData.Del(ref rv.m_EventType) == -1)
        {
            return null;
        }
        return rv;
    }
    /// <summary>
    /// Carries one value, m_WithHat; the ack below uses the same single-field layout.
    /// </summary>
    public static int EncodeCS_SET_HAT_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_SET_HAT_REQ info = (CS_SET_HAT_REQ)msg;
        if (poNetData.Add(info.m_WithHat) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_SET_HAT_REQ(ref CNetData poNetData)
    {
        CS_SET_HAT_REQ rv = new CS_SET_HAT_REQ();
        if (poNetData.Del(ref rv.m_WithHat) == -1)
        {
            return null;
        }
        return rv;
    }

    /// <summary>
    /// Echoes m_WithHat with the same one-field layout as the request.
    /// </summary>
    public static int EncodeSC_SET_HAT_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_SET_HAT_ACK info = (SC_SET_HAT_ACK)msg;
        if (poNetData.Add(info.m_WithHat) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_SET_HAT_ACK(ref CNetData poNetData)
    {
        SC_SET_HAT_ACK rv = new SC_SET_HAT_ACK();
        if (poNetData.Del(ref rv.m_WithHat) == -1)
        {
            return null;
        }
        return rv;
    }

    /// <summary>
    /// Carries one value, m_WithAvatar; the ack has the same layout.
    /// </summary>
    public static int EncodeCS_SET_AVATAR_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_SET_AVATAR_REQ info = (CS_SET_AVATAR_REQ)msg;
        if (poNetData.Add(info.m_WithAvatar) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_SET_AVATAR_REQ(ref CNetData poNetData)
    {
        CS_SET_AVATAR_REQ rv = new CS_SET_AVATAR_REQ();
        if (poNetData.Del(ref rv.m_WithAvatar) == -1)
        {
            return null;
        }
        return rv;
    }

    /// <summary>
    /// Echoes m_WithAvatar with the same one-field layout as the request.
    /// </summary>
    public static int EncodeSC_SET_AVATAR_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_SET_AVATAR_ACK info = (SC_SET_AVATAR_ACK)msg;
        if (poNetData.Add(info.m_WithAvatar) == -1)
        {
            return -1;
        }


        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_SET_AVATAR_ACK(ref CNetData poNetData)
    {
        SC_SET_AVATAR_ACK rv = new SC_SET_AVATAR_ACK();
        if (poNetData.Del(ref rv.m_WithAvatar) == -1)
        {
            return null;
        }
        return rv;
    }

    /// <summary>
    /// ITEMUP_COST is encoded both on its own and as a list element of CS_ROLE_ITEMUP_RPT. Each
    /// entry is m_Count followed by m_ItemUUID.
    /// </summary>
    public static int EncodeITEMUP_COST(CMessage msg, ref CNetData poNetData)
    {
        ITEMUP_COST info = (ITEMUP_COST)msg;
        if (poNetData.Add(info.m_Count) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_ItemUUID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads m_Count then m_ItemUUID; CS_ROLE_ITEMUP_RPT decoding calls this once per entry.
    /// </summary>
    public static CMessage DecodeITEMUP_COST(ref CNetData poNetData)
    {
        ITEMUP_COST rv = new ITEMUP_COST();
        if (poNetData.Del(ref rv.m_Count) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_ItemUUID) == -1)
        {
            return null;
        }
        return rv;
    }

    /// <summary>
    /// Layout is m_UpType, m_ItemUUID, m_Count, m_Count ITEMUP_COST entries, then m_VIPItemUp. The
    /// flag follows a variable-length list, so its byte offset depends on m_Count.
    /// </summary>
    public static int EncodeCS_ROLE_ITEMUP_RPT(CMessage msg, ref CNetData poNetData)
    {
        CS_ROLE_ITEMUP_RPT info = (CS_ROLE_ITEMUP_RPT)msg;
        if (poNetData.Add(info.m_UpType) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_ItemUUID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_Count) == -1)
        {
            return -1;
        }
        // Example: m_Count 2 passes, so two ITEMUP_COST pairs are written, then the flag. m_Count
        // 7 returns -1 before any entry is written.
        if (info.m_Count > 6 || info.m_Count < 0)
        {
            return -1;
        }
        for (int i = 0; i < 6; ++i)
        {
            if (i >= info.m_Count)
            {
                break;
            }
            // Each entry is written as its own count and UUID pair by EncodeITEMUP_COST.
            EncodeITEMUP_COST(info.m_OtherItemUUID[i], ref poNetData);
        }
        // Written after the list so the decoder reaches it only once every entry is consumed.
        if (poNetData.Add(info.m_VIPItemUp) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads the header fields, then the bounded entry list, then the trailing flag, all in encoder
    /// order.
    /// </summary>
    public static CMessage DecodeCS_ROLE_ITEMUP_RPT(ref CNetData poNetData)
    {
        CS_ROLE_ITEMUP_RPT rv = new CS_ROLE_ITEMUP_RPT();
        if (poNetData.Del(ref rv.m_UpType) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_ItemUUID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_Count) == -1)
        {
            return null;
        }
        // The 0 to 6 check guards the fixed-size loop and keeps the trailing flag aligned with
        // what the encoder wrote.
        if (rv.m_Count > 6 || rv.m_Count < 0)
        {
            return null;
        }
        for (int i = 0; i < 6; ++i)
        {
            if (i >= rv.m_Count)
            {
                break;
            }
            // Each entry is decoded by DecodeITEMUP_COST and stored at index i of
            // rv.m_OtherItemUUID.
            rv.m_OtherItemUUID[i] = (ITEMUP_COST)DecodeITEMUP_COST(ref poNetData);
        }
        // Read last; a short buffer here still makes the whole message null.
        if (poNetData.Del(ref rv.m_VIPItemUp) == -1)
        {
            return null;
        }
        return rv;
    }

    /// <summary>
    /// Only m_UpType and m_ItemUUID are sent; the progress fields are carried by
    /// SC_ROLE_ITEMUP_NTF.
    /// </summary>
    public static int EncodeSC_ROLE_ITEMUP_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_ROLE_ITEMUP_ACK info = (SC_ROLE_ITEMUP_ACK)msg;
        if (poNetData.Add(info.m_UpType) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_ItemUUID) == -1)
        {
            return -1;
        }


        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_ROLE_ITEMUP_ACK(ref CNetData poNetData)
    {
        SC_ROLE_ITEMUP_ACK rv = new SC_ROLE_ITEMUP_ACK();
        if (poNetData.Del(ref rv.m_UpType) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_ItemUUID) == -1)
        {
            return null;
        }
        return rv;
    }

    /// <summary>
    /// Five fields in order: m_ItemUUID, m_Up, m_CurUp, m_OK, m_VIPItemUp.
    /// </summary>
    public static int EncodeSC_ROLE_ITEMUP_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_ROLE_ITEMUP_NTF info = (SC_ROLE_ITEMUP_NTF)msg;
        if (poNetData.Add(info.m_ItemUUID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_Up) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_CurUp) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_OK) == -1)
        {
            return -1;
        }
        if (poNetData.Add(info.m_VIPItemUp) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads the five fields in encoder order and returns null at the first one that cannot be
    /// read.
    /// </summary>
    public static CMessage DecodeSC_ROLE_ITEMUP_NTF(ref CNetData poNetData)
    {
        SC_ROLE_ITEMUP_NTF rv = new SC_ROLE_ITEMUP_NTF();
        if (poNetData.Del(ref rv.m_ItemUUID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_Up) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_CurUp) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_OK) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref rv.m_VIPItemUp) == -1)
        {
            return null;
        }
        return rv;
    }
}
