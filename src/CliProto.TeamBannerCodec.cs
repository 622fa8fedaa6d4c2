/*
 * Serializes and parses one group of client–server messages, each as an Encode/Decode pair that
 * works on a shared CNetData buffer passed by reference. Every encoder casts the incoming CMessage
 * to its concrete type and appends fields in a fixed order with Add or AddString. It returns
 * poNetData.GetDataLen() on success, or -1 as soon as an append or a count check fails. Every
 * decoder creates a fresh message and pulls the same fields in the same order with Del or
 * DelString, returning null on the first failed read or out-of-range count. Nested records and
 * arrays go through the element type's own encoder or decoder, in CliProto or HeaderProto, so each
 * pair's field order must change together or every later field is misread.
 */
using UnityEngine;

/*
 * desc: 客户端通讯协议 
 */

public partial class CliProto
{
    /**
     * 首次到达该地图并且消耗该时间的奖励
     */
    public static CMessage DecodeSFirstMeetReward(ref CNetData poNetData)
    {
        // Reads one reward record as five fields in this order: scene ID, current count, max
        // count, item ID, item count. DecodeSC_TEAM_FIRST_MEET_REWARD_NTF also uses it as the
        // per-element decoder.
        SFirstMeetReward sc_infoTmp = new SFirstMeetReward();

        // Each Del advances the read position in poNetData. A -1 from any read drops the partly
        // filled object and returns null, so a caller gets either a complete record or nothing.
        if (poNetData.Del(ref sc_infoTmp.m_SceneID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_CurCount) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_MaxCount) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_ItemID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_ItemCount) == -1)
        {
            return null;
        }


        return sc_infoTmp;
    }
    /**
   * 次数到达上限后，组队发放给所有组成员的奖励列表
   */
    public static int EncodeSC_TEAM_FIRST_MEET_REWARD_NTF(CMessage msg, ref CNetData poNetData)
    {
        // The cast expects an SC_TEAM_FIRST_MEET_REWARD_NTF. Passing any other CMessage subtype
        // throws InvalidCastException here instead of returning -1.
        SC_TEAM_FIRST_MEET_REWARD_NTF sc_infoTmp = (SC_TEAM_FIRST_MEET_REWARD_NTF)msg;

        // The count is written first so the decoder knows how many reward records follow it.
        if (poNetData.Add(sc_infoTmp.m_Count) == -1)
        {
            return -1;
        }
        // Accepted counts are 0 through 4, matching the 4-slot bound of the loop below and of the
        // decoder. Anything else makes the encoder return -1.
        if (sc_infoTmp.m_Count > 4 || sc_infoTmp.m_Count < 0)
        {
            return -1;
        }
        // Walks at most 4 slots and stops at m_Count. With m_Count = 2, rewards 0 and 1 are
        // written and i = 2 breaks. With m_Count = 0, nothing follows the count.
        for (int i = 0; i < 4; ++i)
        {
            if (i >= sc_infoTmp.m_Count)
            {
                break;
            }
            CliProto.EncodeSFirstMeetReward(sc_infoTmp.m_Rewards[i], ref poNetData);

        }

        // The result is the length poNetData reports after the writes, not a count of the bytes
        // this message added.
        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_TEAM_FIRST_MEET_REWARD_NTF(ref CNetData poNetData)
    {
        // Mirrors the encoder. It reads the count, rejects values outside 0..4, then decodes
        // exactly m_Count records into m_Rewards from index 0 upward.
        SC_TEAM_FIRST_MEET_REWARD_NTF sc_infoTmp = new SC_TEAM_FIRST_MEET_REWARD_NTF();

        if (poNetData.Del(ref sc_infoTmp.m_Count) == -1)
        {
            return null;
        }

        // The range check runs before any element is read. A wire count of 7, for example, returns
        // null without touching the reward records, and no index beyond slot 3 is ever used.
        if (sc_infoTmp.m_Count > 4 || sc_infoTmp.m_Count < 0)
        {
            return null;
        }
        for (int i = 0; i < 4; ++i)
        {
            if (i >= sc_infoTmp.m_Count)
            {
                break;
            }
            // Records are read back to back with DecodeSFirstMeetReward. Slots at and past m_Count
            // keep whatever the constructor left in them.
            sc_infoTmp.m_Rewards[i] = (CliProto.SFirstMeetReward)CliProto.DecodeSFirstMeetReward(ref poNetData);

        }

        return sc_infoTmp;
    }


    /** CS	队员修改自己的组队准备状态 */
    public static int EncodeCS_TEAM_READYSTATUS_NTF(CMessage msg, ref CNetData poNetData)
    {
        // Payload is two fields: role ID, then status.
        CS_TEAM_READYSTATUS_NTF sc_infoTmp = (CS_TEAM_READYSTATUS_NTF)msg;

        // Role ID goes first. DecodeCS_TEAM_READYSTATUS_NTF reads in the same order, so swapping
        // either side misaligns both values.
        if (poNetData.Add(sc_infoTmp.m_RoleID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_Status) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_TEAM_READYSTATUS_NTF(ref CNetData poNetData)
    {
        // Reads role ID then status, and returns null if either read fails.
        CS_TEAM_READYSTATUS_NTF sc_infoTmp = new CS_TEAM_READYSTATUS_NTF();

        if (poNetData.Del(ref sc_infoTmp.m_RoleID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_Status) == -1)
        {
            return null;
        }

        return sc_infoTmp;
    }

    /** SC	广播队伍成员的状态修改通知 */
    public static int EncodeSC_TEAM_READYSTATUS_NTF(CMessage msg, ref CNetData poNetData)
    {
        // Same two-field layout as the CS ready-status message (role ID, then status), but it is a
        // separate message type with its own methods.
        SC_TEAM_READYSTATUS_NTF sc_infoTmp = (SC_TEAM_READYSTATUS_NTF)msg;

        if (poNetData.Add(sc_infoTmp.m_RoleID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_Status) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_TEAM_READYSTATUS_NTF(ref CNetData poNetData)
    {
        // Reads role ID then status in the encoder's order; returns null on the first failed read.
        SC_TEAM_READYSTATUS_NTF sc_infoTmp = new SC_TEAM_READYSTATUS_NTF();

        if (poNetData.Del(ref sc_infoTmp.m_RoleID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_Status) == -1)
        {
            return null;
        }

        return sc_infoTmp;
    }

     //SC	广播队伍解散
    public static int EncodeSC_TEAM_DESTROY_NTF(CMessage msg, ref CNetData poNetData)
    {
        // This message has no payload. Nothing is appended, and the return value is whatever
        // length poNetData already held.
        SC_TEAM_DESTROY_NTF sc_infoTmp = (SC_TEAM_DESTROY_NTF)msg;

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_TEAM_DESTROY_NTF(ref CNetData poNetData)
    {
        // Decoding reads nothing from poNetData and returns a new empty instance.
        SC_TEAM_DESTROY_NTF sc_infoTmp = new SC_TEAM_DESTROY_NTF();

        return sc_infoTmp;
    }

    /** CS	自己是否隐藏队伍 */
    public static int EncodeCS_TEAM_HIDE_NTF(CMessage msg, ref CNetData poNetData)
    {
        // Payload is the single m_IsHide field.
        CS_TEAM_HIDE_NTF sc_infoTmp = (CS_TEAM_HIDE_NTF)msg;

        if (poNetData.Add(sc_infoTmp.m_IsHide) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_TEAM_HIDE_NTF(ref CNetData poNetData)
    {
        // Reads the single flag and returns null if the read fails.
        CS_TEAM_HIDE_NTF sc_infoTmp = new CS_TEAM_HIDE_NTF();

        if (poNetData.Del(ref sc_infoTmp.m_IsHide) == -1)
        {
            return null;
        }

        return sc_infoTmp;
    }


    /** CS	请求修改携带宠物信息 = SBattlePetBook */
    public static int EncodeCS_TEAM_CHANGE_PET_NTF(CMessage msg, ref CNetData poNetData)
    {
        // The whole payload is one SBattlePetBook written by HeaderProto.EncodeSBattlePetBook.
        // This method adds no fields of its own and returns the buffer length afterwards.
        CS_TEAM_CHANGE_PET_NTF sc_infoTmp = (CS_TEAM_CHANGE_PET_NTF)msg;
        HeaderProto.EncodeSBattlePetBook(sc_infoTmp.m_BPetDecks, ref poNetData);

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_TEAM_CHANGE_PET_NTF(ref CNetData poNetData)
    {
        CS_TEAM_CHANGE_PET_NTF sc_infoTmp = new CS_TEAM_CHANGE_PET_NTF();
        // The pet book is decoded by HeaderProto, and the CMessage result is cast to
        // SBattlePetBook.
        sc_infoTmp.m_BPetDecks = (HeaderProto.SBattlePetBook)HeaderProto.DecodeSBattlePetBook(ref poNetData);

        return sc_infoTmp;
    }

    /** SC	广播携带宠物信息修改 */
    public static int EncodeSC_TEAM_CHANGE_PET_NTF(CMessage msg, ref CNetData poNetData)
    {
        // Layout on the wire: role ID, pet book, pet count, then m_PetCnt pet records.
        SC_TEAM_CHANGE_PET_NTF sc_infoTmp = (SC_TEAM_CHANGE_PET_NTF)msg;

        if (poNetData.Add(sc_infoTmp.m_RoleID) == -1)
        {
            return -1;
        }
        // The pet book sits between the role ID and the count. The decoder must read it in exactly
        // that position, or the count is taken from pet-book bytes.
        HeaderProto.EncodeSBattlePetBook(sc_infoTmp.m_BPetDecks, ref poNetData);
        if (poNetData.Add(sc_infoTmp.m_PetCnt) == -1)
        {
            return -1;
        }
        // Counts of 0 through 6 are accepted, matching the 6-slot bound shared by both loops.
        // Anything else returns -1.
        if (sc_infoTmp.m_PetCnt > 6 || sc_infoTmp.m_PetCnt < 0)
        {
            return -1;
        }
        // With m_PetCnt = 3, records m_Pets[0] through m_Pets[2] are encoded via
        // HeaderProto.EncodeSDBPET and i = 3 breaks.
        for (int i = 0; i < 6; ++i)
        {
            if (i >= sc_infoTmp.m_PetCnt)
            {
                break;
            }
            HeaderProto.EncodeSDBPET(sc_infoTmp.m_Pets[i], ref poNetData);

        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_TEAM_CHANGE_PET_NTF(ref CNetData poNetData)
    {
        // Reads role ID, pet book, count, then the pet records, in the encoder's order.
        SC_TEAM_CHANGE_PET_NTF sc_infoTmp = new SC_TEAM_CHANGE_PET_NTF();

        if (poNetData.Del(ref sc_infoTmp.m_RoleID) == -1)
        {
            return null;
        }
        sc_infoTmp.m_BPetDecks = (HeaderProto.SBattlePetBook)HeaderProto.DecodeSBattlePetBook(ref poNetData);
        if (poNetData.Del(ref sc_infoTmp.m_PetCnt) == -1)
        {
            return null;
        }

        // A count above 6 or below 0, such as 7, returns null before any pet record is read.
        if (sc_infoTmp.m_PetCnt > 6 || sc_infoTmp.m_PetCnt < 0)
        {
            return null;
        }
        for (int i = 0; i < 6; ++i)
        {
            if (i >= sc_infoTmp.m_PetCnt)
            {
                break;
            }
            // Each pet record comes from HeaderProto.DecodeSDBPET. Slots at and beyond m_PetCnt
            // are left unchanged.
            sc_infoTmp.m_Pets[i] = (HeaderProto.SDBPET)HeaderProto.DecodeSDBPET(ref poNetData);

        }

        return sc_infoTmp;
    }

    /** CS	单挑邀请 */
    public static int EncodeCS_SOLO_APPLY_REQ(CMessage msg, ref CNetData poNetData)
    {
        // Payload is the single m_RoleDBID field.
        CS_SOLO_APPLY_REQ sc_infoTmp = (CS_SOLO_APPLY_REQ)msg;

        if (poNetData.Add(sc_infoTmp.m_RoleDBID) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_SOLO_APPLY_REQ(ref CNetData poNetData)
    {
        // Reads the one ID field; null if that read fails.
        CS_SOLO_APPLY_REQ sc_infoTmp = new CS_SOLO_APPLY_REQ();

        if (poNetData.Del(ref sc_infoTmp.m_RoleDBID) == -1)
        {
            return null;
        }

        return sc_infoTmp;
    }

    /** SC	单挑邀请消息回复 */
    public static int EncodeSC_SOLO_APPLY_ACK(CMessage msg, ref CNetData poNetData)
    {
        // Two fields: result first, then role DB ID.
        SC_SOLO_APPLY_ACK sc_infoTmp = (SC_SOLO_APPLY_ACK)msg;

        if (poNetData.Add(sc_infoTmp.m_Result) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_RoleDBID) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_SOLO_APPLY_ACK(ref CNetData poNetData)
    {
        // Reads result then role DB ID, mirroring the encoder.
        SC_SOLO_APPLY_ACK sc_infoTmp = new SC_SOLO_APPLY_ACK();

        if (poNetData.Del(ref sc_infoTmp.m_Result) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_RoleDBID) == -1)
        {
            return null;
        }

        return sc_infoTmp;
    }

    /** SC	单挑邀请通知 */
    public static int EncodeSC_SOLO_APPLY_NTF(CMessage msg, ref CNetData poNetData)
    {
        // The name string comes before the ID here. This differs from SC_SOLO_APPLY_ACK, where a
        // result precedes the ID, so the two decoders are not interchangeable.
        SC_SOLO_APPLY_NTF sc_infoTmp = (SC_SOLO_APPLY_NTF)msg;

        if (poNetData.AddString(sc_infoTmp.m_RoleName) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_RoleDBID) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_SOLO_APPLY_NTF(ref CNetData poNetData)
    {
        // Reads the name with DelString, then the ID; returns null if either step fails.
        SC_SOLO_APPLY_NTF sc_infoTmp = new SC_SOLO_APPLY_NTF();

        if (poNetData.DelString(ref sc_infoTmp.m_RoleName) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_RoleDBID) == -1)
        {
            return null;
        }

        return sc_infoTmp;
    }

    /** CS	单挑邀请回复 */
    public static int EncodeCS_SOLO_REPLY_REQ(CMessage msg, ref CNetData poNetData)
    {
        // Same field order as SC_SOLO_APPLY_ACK: result, then role DB ID.
        CS_SOLO_REPLY_REQ sc_infoTmp = (CS_SOLO_REPLY_REQ)msg;

        if (poNetData.Add(sc_infoTmp.m_Result) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_RoleDBID) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_SOLO_REPLY_REQ(ref CNetData poNetData)
    {
        // Reads result then role DB ID.
        CS_SOLO_REPLY_REQ sc_infoTmp = new CS_SOLO_REPLY_REQ();

        if (poNetData.Del(ref sc_infoTmp.m_Result) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_RoleDBID) == -1)
        {
            return null;
        }

        return sc_infoTmp;
    }

    /** SC	单挑邀请回复通知 */
    public static int EncodeSC_SOLO_REPLY_NTF(CMessage msg, ref CNetData poNetData)
    {
        // Four fields in order: result, role DB ID, role name string, position.
        SC_SOLO_REPLY_NTF sc_infoTmp = (SC_SOLO_REPLY_NTF)msg;

        if (poNetData.Add(sc_infoTmp.m_Result) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_RoleDBID) == -1)
        {
            return -1;
        }
        if (poNetData.AddString(sc_infoTmp.m_RoleName) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_Position) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_SOLO_REPLY_NTF(ref CNetData poNetData)
    {
        // Reads the four fields in the encoder's order. A failed string read stops decoding before
        // position is read.
        SC_SOLO_REPLY_NTF sc_infoTmp = new SC_SOLO_REPLY_NTF();

        if (poNetData.Del(ref sc_infoTmp.m_Result) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_RoleDBID) == -1)
        {
            return null;
        }
        if (poNetData.DelString(ref sc_infoTmp.m_RoleName) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_Position) == -1)
        {
            return null;
        }

        return sc_infoTmp;
    }

    /** SC	单挑结果通知 */
    public static int EncodeSC_SOLO_RESULT_NTF(CMessage msg, ref CNetData poNetData)
    {
        // Seven fields: result, then a winner block (ID, name, level), then a loser block with the
        // same three fields.
        SC_SOLO_RESULT_NTF sc_infoTmp = (SC_SOLO_RESULT_NTF)msg;

        if (poNetData.Add(sc_infoTmp.m_Result) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_WinnerRoleDBID) == -1)
        {
            return -1;
        }
        if (poNetData.AddString(sc_infoTmp.m_WinnerRoleName) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_WinnerRoleLevel) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_LoserRoleDBID) == -1)
        {
            return -1;
        }
        if (poNetData.AddString(sc_infoTmp.m_LoserRoleName) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_LoserRoleLevel) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_SOLO_RESULT_NTF(ref CNetData poNetData)
    {
        // Reads result, the winner's ID, name and level, then the loser's ID, name and level. A
        // failure anywhere returns null.
        SC_SOLO_RESULT_NTF sc_infoTmp = new SC_SOLO_RESULT_NTF();

        if (poNetData.Del(ref sc_infoTmp.m_Result) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_WinnerRoleDBID) == -1)
        {
            return null;
        }
        if (poNetData.DelString(ref sc_infoTmp.m_WinnerRoleName) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_WinnerRoleLevel) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_LoserRoleDBID) == -1)
        {
            return null;
        }
        if (poNetData.DelString(ref sc_infoTmp.m_LoserRoleName) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_LoserRoleLevel) == -1)
        {
            return null;
        }

        return sc_infoTmp;
    }

    /** CS	单挑分享 */
    public static int EncodeCS_SOLO_SHARE_REQ(CMessage msg, ref CNetData poNetData)
    {
        // Three fields: type, enemy name string, enemy level.
        CS_SOLO_SHARE_REQ sc_infoTmp = (CS_SOLO_SHARE_REQ)msg;

        if (poNetData.Add(sc_infoTmp.m_Type) == -1)
        {
            return -1;
        }
        if (poNetData.AddString(sc_infoTmp.m_EnemyName) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_EnemyLevel) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_SOLO_SHARE_REQ(ref CNetData poNetData)
    {
        // Reads type, name and level in order.
        CS_SOLO_SHARE_REQ sc_infoTmp = new CS_SOLO_SHARE_REQ();

        if (poNetData.Del(ref sc_infoTmp.m_Type) == -1)
        {
            return null;
        }
        if (poNetData.DelString(ref sc_infoTmp.m_EnemyName) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_EnemyLevel) == -1)
        {
            return null;
        }

        return sc_infoTmp;
    }

    /** CS	打开錦囊界面 */
    public static int EncodeCS_FANTASYBOX_REQ(CMessage msg, ref CNetData poNetData)
    {
        // Empty request. Nothing is written, and the current buffer length is returned.
        CS_FANTASYBOX_REQ sc_infoTmp = (CS_FANTASYBOX_REQ)msg;

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_FANTASYBOX_REQ(ref CNetData poNetData)
    {
        // Consumes nothing and returns a new empty request.
        CS_FANTASYBOX_REQ sc_infoTmp = new CS_FANTASYBOX_REQ();

        return sc_infoTmp;
    }

    /** SC	打开錦囊界面通知 */
    public static int EncodeSC_FANTASYBOX_ACK(CMessage msg, ref CNetData poNetData)
    {
        // Ten fields in fixed order: group ID, sub ID, box name string, cost type, cost, remaining
        // buy count, max box, box UI, erased boxes, result code.
        SC_FANTASYBOX_ACK sc_infoTmp = (SC_FANTASYBOX_ACK)msg;

        if (poNetData.Add(sc_infoTmp.m_GroupID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_SubId) == -1)
        {
            return -1;
        }
        if (poNetData.AddString(sc_infoTmp.m_BoxName) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_CostType) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_Cost) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_RemainBuyCount) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_MaxBox) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_BoxUI) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_EraseBoxes) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_ResultCode) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_FANTASYBOX_ACK(ref CNetData poNetData)
    {
        // Reads the ten fields in the encoder's order. The result code comes last, so it is only
        // available once every earlier field has decoded.
        SC_FANTASYBOX_ACK sc_infoTmp = new SC_FANTASYBOX_ACK();

        if (poNetData.Del(ref sc_infoTmp.m_GroupID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_SubId) == -1)
        {
            return null;
        }
        if (poNetData.DelString(ref sc_infoTmp.m_BoxName) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_CostType) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_Cost) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_RemainBuyCount) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_MaxBox) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_BoxUI) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_EraseBoxes) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_ResultCode) == -1)
        {
            return null;
        }

        return sc_infoTmp;
    }

    /** CS	誰言箱子请求 */
    public static int EncodeCS_FANTASYBOX_BUY_REQ(CMessage msg, ref CNetData poNetData)
    {
        // Two fields: group ID, then sub ID.
        CS_FANTASYBOX_BUY_REQ sc_infoTmp = (CS_FANTASYBOX_BUY_REQ)msg;

        if (poNetData.Add(sc_infoTmp.m_GroupId) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_SubId) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_FANTASYBOX_BUY_REQ(ref CNetData poNetData)
    {
        // Reads group ID then sub ID.
        CS_FANTASYBOX_BUY_REQ sc_infoTmp = new CS_FANTASYBOX_BUY_REQ();

        if (poNetData.Del(ref sc_infoTmp.m_GroupId) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_SubId) == -1)
        {
            return null;
        }

        return sc_infoTmp;
    }

    /** SC	誰言箱子应答 */
    public static int EncodeSC_FANTASYBOX_BUY_ACK(CMessage msg, ref CNetData poNetData)
    {
        // Five fields: group ID, item ID, count, erased boxes, result code.
        SC_FANTASYBOX_BUY_ACK sc_infoTmp = (SC_FANTASYBOX_BUY_ACK)msg;

        if (poNetData.Add(sc_infoTmp.m_GroupId) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_ItemId) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_Count) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_EraseBoxes) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_ResultCode) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_FANTASYBOX_BUY_ACK(ref CNetData poNetData)
    {
        // Reads the five fields in the encoder's order and returns null at the first failed read.
        SC_FANTASYBOX_BUY_ACK sc_infoTmp = new SC_FANTASYBOX_BUY_ACK();

        if (poNetData.Del(ref sc_infoTmp.m_GroupId) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_ItemId) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_Count) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_EraseBoxes) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_ResultCode) == -1)
        {
            return null;
        }

        return sc_infoTmp;
    }

    /** CS	外挂检测结果 */
    public static int EncodeCS_SELF_H_CHECK_NTF(CMessage msg, ref CNetData poNetData)
    {
        // Four fields: the m_Check value, then combo count, move speed and damaged count.
        CS_SELF_H_CHECK_NTF sc_infoTmp = (CS_SELF_H_CHECK_NTF)msg;

        if (poNetData.Add(sc_infoTmp.m_Check) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_HackComboCount) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_HackMoveSpeed) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_HackDamagedCount) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_SELF_H_CHECK_NTF(ref CNetData poNetData)
    {
        // Reads the four fields in the same order.
        CS_SELF_H_CHECK_NTF sc_infoTmp = new CS_SELF_H_CHECK_NTF();

        if (poNetData.Del(ref sc_infoTmp.m_Check) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_HackComboCount) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_HackMoveSpeed) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_HackDamagedCount) == -1)
        {
            return null;
        }

        return sc_infoTmp;
    }

    /** SC	外挂检测设置类型 */
    public static int EncodeSC_SELF_H_TYPE_NTF(CMessage msg, ref CNetData poNetData)
    {
        // Payload is just m_Check, the same name as the first field of the CS self-check message.
        SC_SELF_H_TYPE_NTF sc_infoTmp = (SC_SELF_H_TYPE_NTF)msg;

        if (poNetData.Add(sc_infoTmp.m_Check) == -1)
        {
            return -1;
        }


        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_SELF_H_TYPE_NTF(ref CNetData poNetData)
    {
        // Reads the single m_Check field.
        SC_SELF_H_TYPE_NTF sc_infoTmp = new SC_SELF_H_TYPE_NTF();

        if (poNetData.Del(ref sc_infoTmp.m_Check) == -1)
        {
            return null;
        }

        return sc_infoTmp;
    }

    /** STownPet	城镇宠物 */
    public static int EncodeSTownPet(CMessage msg, ref CNetData poNetData)
    {
        // One town pet record: pet ID, position ID, subtitle string. It serves as the element
        // encoder for SC_TOWN_PET_NTF.
        STownPet sc_infoTmp = (STownPet)msg;

        if (poNetData.Add(sc_infoTmp.m_PetID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(sc_infoTmp.m_PosID) == -1)
        {
            return -1;
        }

        if (poNetData.AddString(sc_infoTmp.m_SubTitle) == -1)
        {
            return -1;
        }


        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSTownPet(ref CNetData poNetData)
    {
        // Reads pet ID, position ID and subtitle; null on the first failed read.
        STownPet sc_infoTmp = new STownPet();

        if (poNetData.Del(ref sc_infoTmp.m_PetID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref sc_infoTmp.m_PosID) == -1)
        {
            return null;
        }
        if (poNetData.DelString(ref sc_infoTmp.m_SubTitle) == -1)
        {
            return null;
        }

        return sc_infoTmp;
    }

    /** SC	宠物更新通知 */
    public static int EncodeSC_TOWN_PET_NTF(CMessage msg, ref CNetData poNetData)
    {
        // A counted list: m_Count, then that many STownPet records.
        SC_TOWN_PET_NTF sc_infoTmp = (SC_TOWN_PET_NTF)msg;

        if (poNetData.Add(sc_infoTmp.m_Count) == -1)
        {
            return -1;
        }
        // Counts of 0 through 100 are accepted. 101 or a negative value returns -1 after the count
        // has already been appended.
        if (sc_infoTmp.m_Count > 100 || sc_infoTmp.m_Count < 0)
        {
            return -1;
        }
        // With m_Count = 100 every slot 0..99 is written. With m_Count = 5, slots 0..4 are written
        // and i = 5 breaks.
        for (int i = 0; i < 100; ++i)
        {
            if (i >= sc_infoTmp.m_Count)
            {
                break;
            }
            CliProto.EncodeSTownPet(sc_infoTmp.m_List[i], ref poNetData);

        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_TOWN_PET_NTF(ref CNetData poNetData)
    {
        // Reads the count, checks it against 0..100, then decodes that many records into m_List.
        SC_TOWN_PET_NTF sc_infoTmp = new SC_TOWN_PET_NTF();

        if (poNetData.Del(ref sc_infoTmp.m_Count) == -1)
        {
            return null;
        }

        if (sc_infoTmp.m_Count > 100 || sc_infoTmp.m_Count < 0)
        {
            return null;
        }
        for (int i = 0; i < 100; ++i)
        {
            if (i >= sc_infoTmp.m_Count)
            {
                break;
            }
            // Each record is decoded with DecodeSTownPet and cast back to STownPet. Entries past
            // the count stay as constructed.
            sc_infoTmp.m_List[i] = (CliProto.STownPet)CliProto.DecodeSTownPet(ref poNetData);

        }

        return sc_infoTmp;
    }

    /** SC	季节大事件列表通知 */
    public static int EncodeSC_SEASONEVENT_LIST_NTF(CMessage msg, ref CNetData poNetData)
    {
        // A fixed array with no count on the wire. Exactly 7 configs are always written, so
        // m_SeasonEventConfig must have at least 7 elements or indexing throws
        // IndexOutOfRangeException.
        SC_SEASONEVENT_LIST_NTF sc_infoTmp = (SC_SEASONEVENT_LIST_NTF)msg;
        for (int i = 0; i < 7; ++i)
        {
            HeaderProto.EncodeSSeasonEventConfig(sc_infoTmp.m_SeasonEventConfig[i], ref poNetData);
        }


        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_SEASONEVENT_LIST_NTF(ref CNetData poNetData)
    {
        SC_SEASONEVENT_LIST_NTF sc_infoTmp = new SC_SEASONEVENT_LIST_NTF();
        // Always reads exactly 7 configs back, matching the encoder's fixed length.
        for (int i = 0; i < 7; ++i)
         {
            sc_infoTmp.m_SeasonEventConfig[i] = (HeaderProto.SSeasonEventConfig)HeaderProto.DecodeSSeasonEventConfig(ref poNetData);
        }


        return sc_infoTmp;
    }

    /** SC	季节大事件开启通知 */
    public static int EncodeSC_SEASONEVENT_OPEN_NTF(CMessage msg, ref CNetData poNetData)
    {
        // Payload is one SSeasonEventConfig encoded by HeaderProto.
        SC_SEASONEVENT_OPEN_NTF sc_infoTmp = (SC_SEASONEVENT_OPEN_NTF)msg;
        HeaderProto.EncodeSSeasonEventConfig(sc_infoTmp.m_SeasonEventConfig, ref poNetData);


        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_SEASONEVENT_OPEN_NTF(ref CNetData poNetData)
    {
        SC_SEASONEVENT_OPEN_NTF sc_infoTmp = new SC_SEASONEVENT_OPEN_NTF();
        // Decodes the single config through HeaderProto and casts it.
        sc_infoTmp.m_SeasonEventConfig = (HeaderProto.SSeasonEventConfig)HeaderProto.DecodeSSeasonEventConfig(ref poNetData);


        return sc_infoTmp;
    }

    /** SC	季节大事件关闭通知 */
    public static int EncodeSC_SEASONEVENT_CLOSE_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_SEASONEVENT_CLOSE_NTF sc_infoTmp = (SC_SEASONEVENT_CLOSE_NTF)msg;
        // Two configs back to back: the closing one first, then the next one.
        HeaderProto.EncodeSSeasonEventConfig(sc_infoTmp.m_SeasonEventConfigClose, ref poNetData);
        HeaderProto.EncodeSSeasonEventConfig(sc_infoTmp.m_SeasonEventConfigNext, ref poNetData);


        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_SEASONEVENT_CLOSE_NTF(ref CNetData poNetData)
    {
        SC_SEASONEVENT_CLOSE_NTF sc_infoTmp = new SC_SEASONEVENT_CLOSE_NTF();
        // Read order must match the encoder: the first config decoded is the closing one and the
        // second is the next one.
        sc_infoTmp.m_SeasonEventConfigClose = (HeaderProto.SSeasonEventConfig)HeaderProto.DecodeSSeasonEventConfig(ref poNetData);
        sc_infoTmp.m_SeasonEventConfigNext = (HeaderProto.SSeasonEventConfig)HeaderProto.DecodeSSeasonEventConfig(ref poNetData);


        return sc_infoTmp;
    }

    /** SC	所有组队Banner列表通知  */
    public static int EncodeSC_ALL_BANNER_LIST_NTF(CMessage msg, ref CNetData poNetData)
    {
        // Two counted lists in sequence. Team banners come first, then guild banners, each
        // preceded by its count and bounded by MAX_PACKAGE_INFO_COUNT.
        SC_ALL_BANNER_LIST_NTF sc_infoTmp = (SC_ALL_BANNER_LIST_NTF)msg;

        if (poNetData.Add(sc_infoTmp.m_TeamBannerCnt) == -1)
        {
            return -1;
        }
        // Counts above MAX_PACKAGE_INFO_COUNT or below 0 return -1. The same bound limits the loop
        // and the decoder.
        if (sc_infoTmp.m_TeamBannerCnt > MAX_PACKAGE_INFO_COUNT || sc_infoTmp.m_TeamBannerCnt < 0)
        {
            return -1;
        }
        // A single loop variable serves both lists and is reset to 0 before the guild loop.
        int count = 0;
        // With m_TeamBannerCnt = 3, team banners 0..2 are written through
        // HeaderProto.EncodeSTeamBanner and count = 3 breaks.
        for ( ; count < MAX_PACKAGE_INFO_COUNT; ++count)
        {
			if (count >= sc_infoTmp.m_TeamBannerCnt)
			{
                break;
			}
            HeaderProto.EncodeSTeamBanner(sc_infoTmp.m_TeamBannerList[count], ref poNetData);

        }

        // The guild count follows the last team banner. A reader can only find it after decoding
        // every team banner before it.
        if (poNetData.Add(sc_infoTmp.m_GuildBannerCnt) == -1)
        {
            return -1;
        }
        if (sc_infoTmp.m_GuildBannerCnt > MAX_PACKAGE_INFO_COUNT || sc_infoTmp.m_GuildBannerCnt < 0)
        {
            return -1;
        }
        // Reset so the guild loop starts from index 0 of m_GuildBannerList.
        count = 0;
        for ( ; count < MAX_PACKAGE_INFO_COUNT; ++count)
        {
			if (count >= sc_infoTmp.m_GuildBannerCnt)
			{
                break;
			}
            HeaderProto.EncodeSGuildBanner(sc_infoTmp.m_GuildBannerList[count], ref poNetData);

        }


        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_ALL_BANNER_LIST_NTF(ref CNetData poNetData)
    {
        // Reads the team count and team banners, then the guild count and guild banners. Any
        // failed count read or out-of-range count returns null.
        SC_ALL_BANNER_LIST_NTF sc_infoTmp = new SC_ALL_BANNER_LIST_NTF();

        if (poNetData.Del(ref sc_infoTmp.m_TeamBannerCnt) == -1)
        {
            return null;
        }

        // Rejects an out-of-range team count before any banner is read.
        if (sc_infoTmp.m_TeamBannerCnt > MAX_PACKAGE_INFO_COUNT || sc_infoTmp.m_TeamBannerCnt < 0)
        {
            return null;
        }
        int count = 0;
        for ( ; count < MAX_PACKAGE_INFO_COUNT; ++count)
        {
			if (count >= sc_infoTmp.m_TeamBannerCnt)
			{
                break;
			}
            // Each team banner is decoded by HeaderProto and cast to STeamBanner.
            sc_infoTmp.m_TeamBannerList[count] = (HeaderProto.STeamBanner)HeaderProto.DecodeSTeamBanner(ref poNetData);

        }
        // The guild count is read only after all m_TeamBannerCnt team banners have been consumed.
        if (poNetData.Del(ref sc_infoTmp.m_GuildBannerCnt) == -1)
        {
            return null;
        }

        if (sc_infoTmp.m_GuildBannerCnt > MAX_PACKAGE_INFO_COUNT || sc_infoTmp.m_GuildBannerCnt < 0)
        {
            return null;
        }
        // Reset so guild banners are stored from index 0.
        count = 0;
        for ( ; count < MAX_PACKAGE_INFO_COUNT; ++count)
        {
			if (count >= sc_infoTmp.m_GuildBannerCnt)
			{
                break;
			}
            // Each guild banner is decoded by HeaderProto and cast to SGuildBanner.
            sc_infoTmp.m_GuildBannerList[count] = (HeaderProto.SGuildBanner)HeaderProto.DecodeSGuildBanner(ref poNetData);

        }

        return sc_infoTmp;
    }

    /** CS	开启Banner */
    public static int EncodeCS_TEAM_BANNER_OPEN_REQ(CMessage msg, ref CNetData poNetData)
    {
        // Empty request. It writes nothing and returns the current buffer length.
        CS_TEAM_BANNER_OPEN_REQ sc_infoTmp = (CS_TEAM_BANNER_OPEN_REQ)msg;

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_TEAM_BANNER_OPEN_REQ(ref CNetData poNetData)
    {
        // Reads nothing and returns a new empty request.
        CS_TEAM_BANNER_OPEN_REQ sc_infoTmp = new CS_TEAM_BANNER_OPEN_REQ();

        return sc_infoTmp;
    }

    /** SC	开启Banner结果通知 */
    public static int EncodeSC_TEAM_BANNER_OPEN_ACK(CMessage msg, ref CNetData poNetData)
    {
        // Payload is a single result code.
        SC_TEAM_BANNER_OPEN_ACK sc_infoTmp = (SC_TEAM_BANNER_OPEN_ACK)msg;

        if (poNetData.Add(sc_infoTmp.m_ResultCode) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_TEAM_BANNER_OPEN_ACK(ref CNetData poNetData)
    {
        // Reads the single result code; null if that read fails.
        SC_TEAM_BANNER_OPEN_ACK sc_infoTmp = new SC_TEAM_BANNER_OPEN_ACK();

        if (poNetData.Del(ref sc_infoTmp.m_ResultCode) == -1)
        {
            return null;
        }

        return sc_infoTmp;
    }

    /** CS	关闭Banner */
    public static int EncodeCS_TEAM_BANNER_CLOSE_REQ(CMessage msg, ref CNetData poNetData)
    {
        // Empty request. It writes nothing and returns the current buffer length.
        CS_TEAM_BANNER_CLOSE_REQ sc_infoTmp = (CS_TEAM_BANNER_CLOSE_REQ)msg;

        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_TEAM_BANNER_CLOSE_REQ(ref CNetData poNetData)
    {
        // Reads nothing and returns a new empty request.
        CS_TEAM_BANNER_CLOSE_REQ sc_infoTmp = new CS_TEAM_BANNER_CLOSE_REQ();

        return sc_infoTmp;
    }

    /** SC	关闭Banner结果通知 */
    public static int EncodeSC_TEAM_BANNER_CLOSE_ACK(CMessage msg, ref CNetData poNetData)
    {
        // Payload is a single result code, the same layout as the open-banner acknowledgement.
        SC_TEAM_BANNER_CLOSE_ACK sc_infoTmp = (SC_TEAM_BANNER_CLOSE_ACK)msg;

        if (poNetData.Add(sc_infoTmp.m_ResultCode) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

}
