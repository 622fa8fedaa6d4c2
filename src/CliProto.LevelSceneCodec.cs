/*
 * Serializes and parses the level, treasure-chest, premium-card and scene-entry messages by
 * streaming their fields in a fixed order through one shared CNetData buffer. Each Encode method
 * casts the incoming CMessage to its concrete type and appends fields with Add or AddString,
 * returning -1 as soon as a write reports -1 and otherwise the value of GetDataLen. Each Decode
 * method builds a fresh object and reads the same fields in the same order with Del or DelString,
 * returning null at the first -1. Compound messages call the smaller codecs here and in
 * HeaderProto for nested records, so the field order inside each Encode/Decode pair is the wire
 * format and both halves must always change together. Variable-length arrays go out as a count
 * followed by that many elements, and the count is range-checked against the array's capacity
 * before any element is touched.
 */
using System;
using UnityEngine;

#pragma warning disable 0219

public partial class CliProto
{
    /// <summary>
    /// Reads the monster index and then its nested drop list, so on the wire the drop data must sit
    /// directly after the index.
    /// </summary>
    public static CMessage DecodeSMonsterInfo(ref CNetData poNetData)
    {
        CliProto.SMonsterInfo oSMonsterInfo = new CliProto.SMonsterInfo();

        // Del fills the field through the ref argument; a return of -1 means the read failed, and
        // the partly built object is discarded by returning null.
        if ((poNetData.Del(ref (oSMonsterInfo.m_Index))) == -1)
        {
            return null;
        }

        // The cast is needed because DecodeSDropInfos returns the base CMessage type.
        oSMonsterInfo.m_Drop = (CliProto.SDropInfos)(DecodeSDropInfos(ref poNetData));

        return oSMonsterInfo;
    }

    /// <summary>
    /// Writes m_Count and then the first m_Count entries of m_List, each through
    /// EncodeSMonsterInfo; a count of 0 writes only the count itself. The cast throws
    /// InvalidCastException if msg is some other message type.
    /// </summary>
    public static int EncodeSMonsterInfos(CMessage msg, ref CNetData poNetData)
    {
	CliProto.SMonsterInfos inner_msg = (CliProto.SMonsterInfos)(msg);	

        // The count is written before it is range-checked, so when the check below fails the
        // buffer already holds the count and the caller receives -1.
        if ((poNetData.Add(inner_msg.m_Count)) == -1)
        {
            return -1;
        }
        // Accepts 0 to MAX_MONSTER_IN_LEVEL inclusive; a negative count or one above the capacity
        // of m_List is rejected before the loop indexes the array.
        if (!((inner_msg.m_Count >= 0) && (inner_msg.m_Count <= MAX_MONSTER_IN_LEVEL)))
        {
            return -1;
        }

        // Loops up to the capacity but breaks at m_Count, so exactly m_Count entries are written;
        // for m_Count = 3 the loop sends m_List[0], m_List[1] and m_List[2] and stops at i = 3.
        for (int i = 0; i < MAX_MONSTER_IN_LEVEL; ++i)
        {
            if (i >= inner_msg.m_Count)
            {
                break;
            }

            CliProto.EncodeSMonsterInfo(inner_msg.m_List[i], ref poNetData);
        }

        // Returns what GetDataLen reports for the buffer after these writes, not a byte count
        // computed by this method.
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Mirror of EncodeSMonsterInfos: reads the count, applies the same bounds, then decodes that
    /// many SMonsterInfo records into m_List.
    /// </summary>
    public static CMessage DecodeSMonsterInfos(ref CNetData poNetData)
    {
        CliProto.SMonsterInfos oSMonsterInfos = new CliProto.SMonsterInfos();

        if ((poNetData.Del(ref (oSMonsterInfos.m_Count))) == -1)
        {
            return null;
        }
        // An out-of-range count from the wire turns the whole message into null, which keeps the
        // loop below inside m_List.
        if (!((oSMonsterInfos.m_Count >= 0) && (oSMonsterInfos.m_Count <= MAX_MONSTER_IN_LEVEL)))
        {
            return null;
        }

        // Slots at index m_Count and above keep whatever the SMonsterInfos constructor put there.
        for (int i = 0; i < MAX_MONSTER_IN_LEVEL; ++i)
        {
            if (i >= oSMonsterInfos.m_Count)
            {
                break;
            }

            // Each record is read in turn, so the stream position after the loop is just past the
            // last monster.
            oSMonsterInfos.m_List[i] = (CliProto.SMonsterInfo)(DecodeSMonsterInfo(ref poNetData));
        }

        return oSMonsterInfos;
    }

    /// <summary>
    /// Writes a guerilla entry as its index followed by its description string.
    /// </summary>
    public static int EncodeSGuerillaInfo(CMessage msg, ref CNetData poNetData)
    {
	CliProto.SGuerillaInfo inner_msg = (CliProto.SGuerillaInfo)(msg);	

        // The (int) cast picks the int overload of Add, so the index takes the int width on the
        // wire whatever m_Index is declared as; Del in the decoder reads by the field's own type,
        // and the two must agree.
        if ((poNetData.Add((int)(inner_msg.m_Index))) == -1)
        {
            return -1;
        }
        // AddString writes the text in whatever framing CNetData uses for strings, and DelString
        // in the decoder is the matching reader.
        if ((poNetData.AddString(inner_msg.m_Desc)) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads index then description in the order EncodeSGuerillaInfo writes them; if either read
    /// fails the result is null.
    /// </summary>
    public static CMessage DecodeSGuerillaInfo(ref CNetData poNetData)
    {
        CliProto.SGuerillaInfo oSGuerillaInfo = new CliProto.SGuerillaInfo();

        if ((poNetData.Del(ref (oSGuerillaInfo.m_Index))) == -1)
        {
            return null;
        }
        if ((poNetData.DelString(ref oSGuerillaInfo.m_Desc)) == -1)
        {
            return null;
        }

        return oSGuerillaInfo;
    }

    /// <summary>
    /// Serializes the level reply: battle type, result and abyss level id, the nested monster list,
    /// relive and buff data, quick-end flag, VIP relive count, potion costs, and finally a counted
    /// list of guerilla entries.
    /// </summary>
    public static int EncodeSC_LEVEL_ACK(CMessage msg, ref CNetData poNetData)
    {
	CliProto.SC_LEVEL_ACK inner_msg = (CliProto.SC_LEVEL_ACK)(msg);	

        if ((poNetData.Add(inner_msg.m_LevelBattleType)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_Result)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_AbyssLevelID)) == -1)
        {
            return -1;
        }

        // The nested monster list sits between the abyss level id and the free relive count;
        // DecodeSC_LEVEL_ACK reads it at exactly the same point.
        CliProto.EncodeSMonsterInfos(inner_msg.m_Monster, ref poNetData);
        if ((poNetData.Add(inner_msg.m_FreeReliveCount)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_RelivePrice)) == -1)
        {
            return -1;
        }
        // m_InitialBuffCount is only sent as a value; it does not limit how many buff ids the loop
        // below writes.
        if ((poNetData.Add(inner_msg.m_InitialBuffCount)) == -1)
        {
            return -1;
        }

        // All 16 slots of m_InitialBuffID are written as ints on every call, so the array must
        // hold at least 16 elements, and unused slots go out with whatever they contain.
        for (int i = 0; i < 16; ++i)
        {
            if ((poNetData.Add((int)(inner_msg.m_InitialBuffID[i]))) == -1)
            {
                return -1;
            }
        }
        if ((poNetData.Add(inner_msg.m_QuickEnd)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_FreeVIPReliveCount)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_HPPotionCost)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_SPPotionCost)) == -1)
        {
            return -1;
        }
        // Guerilla count is written first and checked afterwards, the same pattern as the monster
        // count.
        if ((poNetData.Add(inner_msg.m_GuerillaNum)) == -1)
        {
            return -1;
        }
        // Allows 0 to MAX_GUERILLA_IN_LEVEL inclusive; anything else returns -1 before
        // m_GuerillaData is indexed.
        if (!((inner_msg.m_GuerillaNum >= 0) && (inner_msg.m_GuerillaNum <= MAX_GUERILLA_IN_LEVEL)))
        {
            return -1;
        }

        // Writes exactly m_GuerillaNum records; with m_GuerillaNum = 2 only m_GuerillaData[0] and
        // m_GuerillaData[1] are sent.
        for (int i = 0; i < MAX_GUERILLA_IN_LEVEL; ++i)
        {
            if (i >= inner_msg.m_GuerillaNum)
            {
                break;
            }

            CliProto.EncodeSGuerillaInfo(inner_msg.m_GuerillaData[i], ref poNetData);
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads SC_LEVEL_ACK in the same field order EncodeSC_LEVEL_ACK writes; any scalar read
    /// failure or an out-of-range guerilla count returns null.
    /// </summary>
    public static CMessage DecodeSC_LEVEL_ACK(ref CNetData poNetData)
    {
        CliProto.SC_LEVEL_ACK oSC_LEVEL_ACK = new CliProto.SC_LEVEL_ACK();

        if ((poNetData.Del(ref (oSC_LEVEL_ACK.m_LevelBattleType))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_LEVEL_ACK.m_Result))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_LEVEL_ACK.m_AbyssLevelID))) == -1)
        {
            return null;
        }

        // The monster list is decoded inline, so the reads after it start where the last monster
        // record ended.
        oSC_LEVEL_ACK.m_Monster = (CliProto.SMonsterInfos)(DecodeSMonsterInfos(ref poNetData));
        if ((poNetData.Del(ref (oSC_LEVEL_ACK.m_FreeReliveCount))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_LEVEL_ACK.m_RelivePrice))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_LEVEL_ACK.m_InitialBuffCount))) == -1)
        {
            return null;
        }

        // Always consumes 16 buff ids, matching the fixed 16 writes, regardless of
        // m_InitialBuffCount.
        for (int i = 0; i < 16; ++i)
        {
            if ((poNetData.Del(ref (oSC_LEVEL_ACK.m_InitialBuffID[i]))) == -1)
            {
                return null;
            }
        }
        if ((poNetData.Del(ref (oSC_LEVEL_ACK.m_QuickEnd))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_LEVEL_ACK.m_FreeVIPReliveCount))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_LEVEL_ACK.m_HPPotionCost))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_LEVEL_ACK.m_SPPotionCost))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_LEVEL_ACK.m_GuerillaNum))) == -1)
        {
            return null;
        }
        // Same bounds as the encoder; a bad count makes the whole reply null.
        if (!((oSC_LEVEL_ACK.m_GuerillaNum >= 0) && (oSC_LEVEL_ACK.m_GuerillaNum <= MAX_GUERILLA_IN_LEVEL)))
        {
            return null;
        }

        for (int i = 0; i < MAX_GUERILLA_IN_LEVEL; ++i)
        {
            if (i >= oSC_LEVEL_ACK.m_GuerillaNum)
            {
                break;
            }

            // Only the first m_GuerillaNum slots of m_GuerillaData are filled; the rest keep their
            // constructed values.
            oSC_LEVEL_ACK.m_GuerillaData[i] = (CliProto.SGuerillaInfo)(DecodeSGuerillaInfo(ref poNetData));
        }

        return oSC_LEVEL_ACK;
    }

    /// <summary>
    /// Writes a skill record as skill id followed by its use count.
    /// </summary>
    public static int EncodeSSkillCount(CMessage msg, ref CNetData poNetData)
    {
	CliProto.SSkillCount inner_msg = (CliProto.SSkillCount)(msg);	

        if ((poNetData.Add(inner_msg.m_SkillID)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_Count)) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads skill id then count; either failure gives null.
    /// </summary>
    public static CMessage DecodeSSkillCount(ref CNetData poNetData)
    {
        CliProto.SSkillCount oSSkillCount = new CliProto.SSkillCount();

        if ((poNetData.Del(ref (oSSkillCount.m_SkillID))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSSkillCount.m_Count))) == -1)
        {
            return null;
        }

        return oSSkillCount;
    }

    /// <summary>
    /// Writes a kill record as index followed by count.
    /// </summary>
    public static int EncodeSKillInfo(CMessage msg, ref CNetData poNetData)
    {
	CliProto.SKillInfo inner_msg = (CliProto.SKillInfo)(msg);	

        if ((poNetData.Add(inner_msg.m_Index)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_Count)) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads index then count in the encoder's order; either failure gives null.
    /// </summary>
    public static CMessage DecodeSKillInfo(ref CNetData poNetData)
    {
        CliProto.SKillInfo oSKillInfo = new CliProto.SKillInfo();

        if ((poNetData.Del(ref (oSKillInfo.m_Index))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSKillInfo.m_Count))) == -1)
        {
            return null;
        }

        return oSKillInfo;
    }

    /// <summary>
    /// Serializes the level result report as a run of scalars broken by three counted lists: up to
    /// 50 drop items, up to MAX_MONSTER_IN_LEVEL kill records and up to 50 skill counts, each sent
    /// as its count and then its elements.
    /// </summary>
    public static int EncodeCS_LEVEL_RESULT_NTF(CMessage msg, ref CNetData poNetData)
    {
	CliProto.CS_LEVEL_RESULT_NTF inner_msg = (CliProto.CS_LEVEL_RESULT_NTF)(msg);	

        if ((poNetData.Add(inner_msg.m_LevelBattleType)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_Result)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_Money)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_ItemCount)) == -1)
        {
            return -1;
        }
        // The item capacity is the literal 50 here and in the loop below, and again in the
        // decoder's check and loop; resizing m_Item means changing all four places.
        if (!((inner_msg.m_ItemCount >= 0) && (inner_msg.m_ItemCount <= 50)))
        {
            return -1;
        }

        for (int i = 0; i < 50; ++i)
        {
            if (i >= inner_msg.m_ItemCount)
            {
                break;
            }

            // Each item goes through EncodeSDropInfo, matched on the read side by DecodeSDropInfo.
            CliProto.EncodeSDropInfo(inner_msg.m_Item[i], ref poNetData);
        }
        if ((poNetData.Add(inner_msg.m_ReliveCount)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_KillCount)) == -1)
        {
            return -1;
        }
        // The kill list is bounded by MAX_MONSTER_IN_LEVEL, the same limit as the monster list in
        // the level reply.
        if (!((inner_msg.m_KillCount >= 0) && (inner_msg.m_KillCount <= MAX_MONSTER_IN_LEVEL)))
        {
            return -1;
        }

        // Writes exactly m_KillCount records; for m_KillCount = 0 the loop breaks at once and only
        // the count is on the wire.
        for (int i = 0; i < MAX_MONSTER_IN_LEVEL; ++i)
        {
            if (i >= inner_msg.m_KillCount)
            {
                break;
            }

            CliProto.EncodeSKillInfo(inner_msg.m_Kills[i], ref poNetData);
        }
        if ((poNetData.Add(inner_msg.m_MaxCombo)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_Critical)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_SkillCount)) == -1)
        {
            return -1;
        }
        // The skill list uses the literal 50 as its limit, the same as the item list.
        if (!((inner_msg.m_SkillCount >= 0) && (inner_msg.m_SkillCount <= 50)))
        {
            return -1;
        }

        for (int i = 0; i < 50; ++i)
        {
            if (i >= inner_msg.m_SkillCount)
            {
                break;
            }

            CliProto.EncodeSSkillCount(inner_msg.m_Skills[i], ref poNetData);
        }
        // The eight scalars from here to the end follow the skill list in a fixed order that
        // DecodeCS_LEVEL_RESULT_NTF repeats exactly.
        if ((poNetData.Add(inner_msg.m_CompleteResult)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_ActivityAbyssTotalDamage)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_CompleteSec)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_PetChangeTimes)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_UsedAutoAttack)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_VIPReliveCount)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_HPPotionCount)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_SPPotionCount)) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads the result report in the encoder's order; any scalar failure or any of the three
    /// counts outside its range returns null.
    /// </summary>
    public static CMessage DecodeCS_LEVEL_RESULT_NTF(ref CNetData poNetData)
    {
        CliProto.CS_LEVEL_RESULT_NTF oCS_LEVEL_RESULT_NTF = new CliProto.CS_LEVEL_RESULT_NTF();

        if ((poNetData.Del(ref (oCS_LEVEL_RESULT_NTF.m_LevelBattleType))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oCS_LEVEL_RESULT_NTF.m_Result))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oCS_LEVEL_RESULT_NTF.m_Money))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oCS_LEVEL_RESULT_NTF.m_ItemCount))) == -1)
        {
            return null;
        }
        // Bounds match the encoder's literal 50 for the item list.
        if (!((oCS_LEVEL_RESULT_NTF.m_ItemCount >= 0) && (oCS_LEVEL_RESULT_NTF.m_ItemCount <= 50)))
        {
            return null;
        }

        for (int i = 0; i < 50; ++i)
        {
            if (i >= oCS_LEVEL_RESULT_NTF.m_ItemCount)
            {
                break;
            }

            // Each drop item is decoded and cast from CMessage into m_Item[i].
            oCS_LEVEL_RESULT_NTF.m_Item[i] = (CliProto.SDropInfo)(DecodeSDropInfo(ref poNetData));
        }
        if ((poNetData.Del(ref (oCS_LEVEL_RESULT_NTF.m_ReliveCount))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oCS_LEVEL_RESULT_NTF.m_KillCount))) == -1)
        {
            return null;
        }
        // The kill count must lie in 0 to MAX_MONSTER_IN_LEVEL, like the encoder's check.
        if (!((oCS_LEVEL_RESULT_NTF.m_KillCount >= 0) && (oCS_LEVEL_RESULT_NTF.m_KillCount <= MAX_MONSTER_IN_LEVEL)))
        {
            return null;
        }

        for (int i = 0; i < MAX_MONSTER_IN_LEVEL; ++i)
        {
            if (i >= oCS_LEVEL_RESULT_NTF.m_KillCount)
            {
                break;
            }

            // Fills only m_Kills[0] to m_Kills[m_KillCount - 1].
            oCS_LEVEL_RESULT_NTF.m_Kills[i] = (CliProto.SKillInfo)(DecodeSKillInfo(ref poNetData));
        }
        if ((poNetData.Del(ref (oCS_LEVEL_RESULT_NTF.m_MaxCombo))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oCS_LEVEL_RESULT_NTF.m_Critical))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oCS_LEVEL_RESULT_NTF.m_SkillCount))) == -1)
        {
            return null;
        }
        // Skill count shares the literal 50 limit with the encoder.
        if (!((oCS_LEVEL_RESULT_NTF.m_SkillCount >= 0) && (oCS_LEVEL_RESULT_NTF.m_SkillCount <= 50)))
        {
            return null;
        }

        for (int i = 0; i < 50; ++i)
        {
            if (i >= oCS_LEVEL_RESULT_NTF.m_SkillCount)
            {
                break;
            }

            // Fills only the first m_SkillCount skill slots.
            oCS_LEVEL_RESULT_NTF.m_Skills[i] = (CliProto.SSkillCount)(DecodeSSkillCount(ref poNetData));
        }
        // The trailing eight scalars must be read in this order, matching the encoder.
        if ((poNetData.Del(ref (oCS_LEVEL_RESULT_NTF.m_CompleteResult))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oCS_LEVEL_RESULT_NTF.m_ActivityAbyssTotalDamage))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oCS_LEVEL_RESULT_NTF.m_CompleteSec))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oCS_LEVEL_RESULT_NTF.m_PetChangeTimes))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oCS_LEVEL_RESULT_NTF.m_UsedAutoAttack))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oCS_LEVEL_RESULT_NTF.m_VIPReliveCount))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oCS_LEVEL_RESULT_NTF.m_HPPotionCount))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oCS_LEVEL_RESULT_NTF.m_SPPotionCount))) == -1)
        {
            return null;
        }

        return oCS_LEVEL_RESULT_NTF;
    }

    /// <summary>
    /// Writes a select card as index id, item id and count.
    /// </summary>
    public static int EncodeSLevelSelectCardInfo(CMessage msg, ref CNetData poNetData)
    {
	CliProto.SLevelSelectCardInfo inner_msg = (CliProto.SLevelSelectCardInfo)(msg);	

        if ((poNetData.Add(inner_msg.m_IndexID)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_ItemID)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_Count)) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads index id, item id and count in that order; any failure gives null.
    /// </summary>
    public static CMessage DecodeSLevelSelectCardInfo(ref CNetData poNetData)
    {
        CliProto.SLevelSelectCardInfo oSLevelSelectCardInfo = new CliProto.SLevelSelectCardInfo();

        if ((poNetData.Del(ref (oSLevelSelectCardInfo.m_IndexID))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSLevelSelectCardInfo.m_ItemID))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSLevelSelectCardInfo.m_Count))) == -1)
        {
            return null;
        }

        return oSLevelSelectCardInfo;
    }

    /// <summary>
    /// Writes a premium card: the nested base item through HeaderProto, then cost type, cost, image
    /// string and the got flag.
    /// </summary>
    public static int EncodeSLevelPremiumCardInfo(CMessage msg, ref CNetData poNetData)
    {
	CliProto.SLevelPremiumCardInfo inner_msg = (CliProto.SLevelPremiumCardInfo)(msg);	

        // The base item comes first, so DecodeSLevelPremiumCardInfo must decode it before any
        // scalar field.
        HeaderProto.EncodeSBaseItemInfo(inner_msg.m_Item, ref poNetData);
        if ((poNetData.Add(inner_msg.m_CostType)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_Cost)) == -1)
        {
            return -1;
        }
        if ((poNetData.AddString(inner_msg.m_Image)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_IsGot)) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Mirrors EncodeSLevelPremiumCardInfo: base item via HeaderProto, then cost type, cost, image
    /// and got flag; a scalar or string read failure gives null.
    /// </summary>
    public static CMessage DecodeSLevelPremiumCardInfo(ref CNetData poNetData)
    {
        CliProto.SLevelPremiumCardInfo oSLevelPremiumCardInfo = new CliProto.SLevelPremiumCardInfo();

        oSLevelPremiumCardInfo.m_Item = (HeaderProto.SBaseItemInfo)(HeaderProto.DecodeSBaseItemInfo(ref poNetData));
        if ((poNetData.Del(ref (oSLevelPremiumCardInfo.m_CostType))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSLevelPremiumCardInfo.m_Cost))) == -1)
        {
            return null;
        }
        if ((poNetData.DelString(ref oSLevelPremiumCardInfo.m_Image)) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSLevelPremiumCardInfo.m_IsGot))) == -1)
        {
            return null;
        }

        return oSLevelPremiumCardInfo;
    }

    /// <summary>
    /// Serializes the chest reward notice: level, stars and quick-end flag, a nested HeaderProto
    /// item set, money and experience, a counted int list of up to 60 pet entries, two counted card
    /// lists of up to 5 each, VIP and extra rewards, and four premium cards.
    /// </summary>
    public static int EncodeSC_TREASURE_CHEST_NTF(CMessage msg, ref CNetData poNetData)
    {
	CliProto.SC_TREASURE_CHEST_NTF inner_msg = (CliProto.SC_TREASURE_CHEST_NTF)(msg);	

        if ((poNetData.Add(inner_msg.m_LevelID)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_CurGetStar)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_QuickEnd)) == -1)
        {
            return -1;
        }

        // The nested item set sits between the quick-end flag and the money field on the wire.
        HeaderProto.EncodeSXITEMS(inner_msg.m_Items, ref poNetData);
        if ((poNetData.Add(inner_msg.m_Money)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_Experience)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_PetAboutCount)) == -1)
        {
            return -1;
        }
        // The pet list accepts 0 to 60 entries; each is written with the int overload of Add.
        if (!((inner_msg.m_PetAboutCount >= 0) && (inner_msg.m_PetAboutCount <= 60)))
        {
            return -1;
        }

        for (int i = 0; i < 60; ++i)
        {
            if (i >= inner_msg.m_PetAboutCount)
            {
                break;
            }

            if ((poNetData.Add((int)(inner_msg.m_PetAbout[i]))) == -1)
            {
                return -1;
            }
        }
        if ((poNetData.Add(inner_msg.m_GetCount)) == -1)
        {
            return -1;
        }
        // Both card lists share the limit of 5, checked after the count has been written.
        if (!((inner_msg.m_GetCount >= 0) && (inner_msg.m_GetCount <= 5)))
        {
            return -1;
        }

        for (int i = 0; i < 5; ++i)
        {
            if (i >= inner_msg.m_GetCount)
            {
                break;
            }

            // Writes only the first m_GetCount select cards; with m_GetCount = 5 all five slots
            // are sent.
            CliProto.EncodeSLevelSelectCardInfo(inner_msg.m_CardInfos[i], ref poNetData);
        }
        if ((poNetData.Add(inner_msg.m_TempCount)) == -1)
        {
            return -1;
        }
        if (!((inner_msg.m_TempCount >= 0) && (inner_msg.m_TempCount <= 5)))
        {
            return -1;
        }

        for (int i = 0; i < 5; ++i)
        {
            if (i >= inner_msg.m_TempCount)
            {
                break;
            }

            // The second card list is written the same way, straight after the first.
            CliProto.EncodeSLevelSelectCardInfo(inner_msg.m_TempCardInfos[i], ref poNetData);
        }
        if ((poNetData.Add(inner_msg.m_VIPSelectCardCount)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_ExtraMoney)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_ExtraExperience)) == -1)
        {
            return -1;
        }

        // Exactly four premium cards are written every time, with no count on the wire; the
        // decoder reads four as well, so m_PremiumCardInfo needs at least four entries.
        for (int i = 0; i < 4; ++i)
        {
            CliProto.EncodeSLevelPremiumCardInfo(inner_msg.m_PremiumCardInfo[i], ref poNetData);
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads the chest notice in the encoder's order, returning null on any scalar failure or any
    /// of the three counts out of range.
    /// </summary>
    public static CMessage DecodeSC_TREASURE_CHEST_NTF(ref CNetData poNetData)
    {
        CliProto.SC_TREASURE_CHEST_NTF oSC_TREASURE_CHEST_NTF = new CliProto.SC_TREASURE_CHEST_NTF();

        if ((poNetData.Del(ref (oSC_TREASURE_CHEST_NTF.m_LevelID))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_TREASURE_CHEST_NTF.m_CurGetStar))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_TREASURE_CHEST_NTF.m_QuickEnd))) == -1)
        {
            return null;
        }

        oSC_TREASURE_CHEST_NTF.m_Items = (HeaderProto.SXITEMS)(HeaderProto.DecodeSXITEMS(ref poNetData));
        if ((poNetData.Del(ref (oSC_TREASURE_CHEST_NTF.m_Money))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_TREASURE_CHEST_NTF.m_Experience))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_TREASURE_CHEST_NTF.m_PetAboutCount))) == -1)
        {
            return null;
        }
        if (!((oSC_TREASURE_CHEST_NTF.m_PetAboutCount >= 0) && (oSC_TREASURE_CHEST_NTF.m_PetAboutCount <= 60)))
        {
            return null;
        }

        for (int i = 0; i < 60; ++i)
        {
            if (i >= oSC_TREASURE_CHEST_NTF.m_PetAboutCount)
            {
                break;
            }

            // Reads each pet entry into m_PetAbout[i] by that field's declared type, which must
            // match the int width the encoder wrote.
            if ((poNetData.Del(ref (oSC_TREASURE_CHEST_NTF.m_PetAbout[i]))) == -1)
            {
                return null;
            }
        }
        if ((poNetData.Del(ref (oSC_TREASURE_CHEST_NTF.m_GetCount))) == -1)
        {
            return null;
        }
        if (!((oSC_TREASURE_CHEST_NTF.m_GetCount >= 0) && (oSC_TREASURE_CHEST_NTF.m_GetCount <= 5)))
        {
            return null;
        }

        for (int i = 0; i < 5; ++i)
        {
            if (i >= oSC_TREASURE_CHEST_NTF.m_GetCount)
            {
                break;
            }

            // Fills only the first m_GetCount card slots.
            oSC_TREASURE_CHEST_NTF.m_CardInfos[i] = (CliProto.SLevelSelectCardInfo)(DecodeSLevelSelectCardInfo(ref poNetData));
        }
        if ((poNetData.Del(ref (oSC_TREASURE_CHEST_NTF.m_TempCount))) == -1)
        {
            return null;
        }
        if (!((oSC_TREASURE_CHEST_NTF.m_TempCount >= 0) && (oSC_TREASURE_CHEST_NTF.m_TempCount <= 5)))
        {
            return null;
        }

        for (int i = 0; i < 5; ++i)
        {
            if (i >= oSC_TREASURE_CHEST_NTF.m_TempCount)
            {
                break;
            }

            // The temporary card list is decoded with the same record decoder as the first list.
            oSC_TREASURE_CHEST_NTF.m_TempCardInfos[i] = (CliProto.SLevelSelectCardInfo)(DecodeSLevelSelectCardInfo(ref poNetData));
        }
        if ((poNetData.Del(ref (oSC_TREASURE_CHEST_NTF.m_VIPSelectCardCount))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_TREASURE_CHEST_NTF.m_ExtraMoney))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_TREASURE_CHEST_NTF.m_ExtraExperience))) == -1)
        {
            return null;
        }

        // Always reads four premium cards to match the fixed four written by the encoder.
        for (int i = 0; i < 4; ++i)
        {
            oSC_TREASURE_CHEST_NTF.m_PremiumCardInfo[i] = (CliProto.SLevelPremiumCardInfo)(DecodeSLevelPremiumCardInfo(ref poNetData));
        }

        return oSC_TREASURE_CHEST_NTF;
    }

    /// <summary>
    /// The request carries only the chosen item index, written through the int overload of Add.
    /// </summary>
    public static int EncodeCS_OPEN_TREASURE_CHEST_REQ(CMessage msg, ref CNetData poNetData)
    {
	CliProto.CS_OPEN_TREASURE_CHEST_REQ inner_msg = (CliProto.CS_OPEN_TREASURE_CHEST_REQ)(msg);	

        if ((poNetData.Add((int)(inner_msg.m_ItemIndexID))) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads the single item index; failure gives null.
    /// </summary>
    public static CMessage DecodeCS_OPEN_TREASURE_CHEST_REQ(ref CNetData poNetData)
    {
        CliProto.CS_OPEN_TREASURE_CHEST_REQ oCS_OPEN_TREASURE_CHEST_REQ = new CliProto.CS_OPEN_TREASURE_CHEST_REQ();

        if ((poNetData.Del(ref (oCS_OPEN_TREASURE_CHEST_REQ.m_ItemIndexID))) == -1)
        {
            return null;
        }

        return oCS_OPEN_TREASURE_CHEST_REQ;
    }

    /// <summary>
    /// The reply echoes the item index followed by a result value.
    /// </summary>
    public static int EncodeSC_OPEN_TREASURE_CHEST_ACK(CMessage msg, ref CNetData poNetData)
    {
	CliProto.SC_OPEN_TREASURE_CHEST_ACK inner_msg = (CliProto.SC_OPEN_TREASURE_CHEST_ACK)(msg);	

        if ((poNetData.Add(inner_msg.m_ItemIndexID)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_Result)) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads item index then result; either failure gives null.
    /// </summary>
    public static CMessage DecodeSC_OPEN_TREASURE_CHEST_ACK(ref CNetData poNetData)
    {
        CliProto.SC_OPEN_TREASURE_CHEST_ACK oSC_OPEN_TREASURE_CHEST_ACK = new CliProto.SC_OPEN_TREASURE_CHEST_ACK();

        if ((poNetData.Del(ref (oSC_OPEN_TREASURE_CHEST_ACK.m_ItemIndexID))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_OPEN_TREASURE_CHEST_ACK.m_Result))) == -1)
        {
            return null;
        }

        return oSC_OPEN_TREASURE_CHEST_ACK;
    }

    /// <summary>
    /// The reset request carries only the level id, written as an int.
    /// </summary>
    public static int EncodeCS_RESET_LEVEL_REQ(CMessage msg, ref CNetData poNetData)
    {
	CliProto.CS_RESET_LEVEL_REQ inner_msg = (CliProto.CS_RESET_LEVEL_REQ)(msg);	

        if ((poNetData.Add((int)(inner_msg.m_LevelID))) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads the level id; failure gives null.
    /// </summary>
    public static CMessage DecodeCS_RESET_LEVEL_REQ(ref CNetData poNetData)
    {
        CliProto.CS_RESET_LEVEL_REQ oCS_RESET_LEVEL_REQ = new CliProto.CS_RESET_LEVEL_REQ();

        if ((poNetData.Del(ref (oCS_RESET_LEVEL_REQ.m_LevelID))) == -1)
        {
            return null;
        }

        return oCS_RESET_LEVEL_REQ;
    }

    /// <summary>
    /// The reset reply carries result, level id and a has-reset-time value, in that order.
    /// </summary>
    public static int EncodeSC_RESET_LEVEL_ACK(CMessage msg, ref CNetData poNetData)
    {
	CliProto.SC_RESET_LEVEL_ACK inner_msg = (CliProto.SC_RESET_LEVEL_ACK)(msg);	

        if ((poNetData.Add(inner_msg.m_Result)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_LevelID)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_HasResetTime)) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads result, level id and has-reset-time in the encoder's order.
    /// </summary>
    public static CMessage DecodeSC_RESET_LEVEL_ACK(ref CNetData poNetData)
    {
        CliProto.SC_RESET_LEVEL_ACK oSC_RESET_LEVEL_ACK = new CliProto.SC_RESET_LEVEL_ACK();

        if ((poNetData.Del(ref (oSC_RESET_LEVEL_ACK.m_Result))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_RESET_LEVEL_ACK.m_LevelID))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_RESET_LEVEL_ACK.m_HasResetTime))) == -1)
        {
            return null;
        }

        return oSC_RESET_LEVEL_ACK;
    }

    /// <summary>
    /// Writes the level id and the card order, both through the int overload of Add.
    /// </summary>
    public static int EncodeCS_LEVEL_PREMIUMCARD_OPEN_REQ(CMessage msg, ref CNetData poNetData)
    {
	CliProto.CS_LEVEL_PREMIUMCARD_OPEN_REQ inner_msg = (CliProto.CS_LEVEL_PREMIUMCARD_OPEN_REQ)(msg);	

        if ((poNetData.Add((int)(inner_msg.m_LevelId))) == -1)
        {
            return -1;
        }
        if ((poNetData.Add((int)(inner_msg.m_Order))) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads level id then order; either failure gives null.
    /// </summary>
    public static CMessage DecodeCS_LEVEL_PREMIUMCARD_OPEN_REQ(ref CNetData poNetData)
    {
        CliProto.CS_LEVEL_PREMIUMCARD_OPEN_REQ oCS_LEVEL_PREMIUMCARD_OPEN_REQ = new CliProto.CS_LEVEL_PREMIUMCARD_OPEN_REQ();

        if ((poNetData.Del(ref (oCS_LEVEL_PREMIUMCARD_OPEN_REQ.m_LevelId))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oCS_LEVEL_PREMIUMCARD_OPEN_REQ.m_Order))) == -1)
        {
            return null;
        }

        return oCS_LEVEL_PREMIUMCARD_OPEN_REQ;
    }

    /// <summary>
    /// Writes result code, order, item id and item count; Int32 and int name the same type, so the
    /// item id uses the same overload as the others.
    /// </summary>
    public static int EncodeSC_LEVEL_PREMIUMCARD_OPEN_ACK(CMessage msg, ref CNetData poNetData)
    {
	CliProto.SC_LEVEL_PREMIUMCARD_OPEN_ACK inner_msg = (CliProto.SC_LEVEL_PREMIUMCARD_OPEN_ACK)(msg);	

        if ((poNetData.Add((int)(inner_msg.m_ResultCode))) == -1)
        {
            return -1;
        }
        if ((poNetData.Add((int)(inner_msg.m_Order))) == -1)
        {
            return -1;
        }
        if ((poNetData.Add((Int32)(inner_msg.m_ItemId))) == -1)
        {
            return -1;
        }
        if ((poNetData.Add((int)(inner_msg.m_ItemCount))) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads the four fields in the encoder's order; any failure gives null.
    /// </summary>
    public static CMessage DecodeSC_LEVEL_PREMIUMCARD_OPEN_ACK(ref CNetData poNetData)
    {
        CliProto.SC_LEVEL_PREMIUMCARD_OPEN_ACK oSC_LEVEL_PREMIUMCARD_OPEN_ACK = new CliProto.SC_LEVEL_PREMIUMCARD_OPEN_ACK();

        if ((poNetData.Del(ref (oSC_LEVEL_PREMIUMCARD_OPEN_ACK.m_ResultCode))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_LEVEL_PREMIUMCARD_OPEN_ACK.m_Order))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_LEVEL_PREMIUMCARD_OPEN_ACK.m_ItemId))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_LEVEL_PREMIUMCARD_OPEN_ACK.m_ItemCount))) == -1)
        {
            return null;
        }

        return oSC_LEVEL_PREMIUMCARD_OPEN_ACK;
    }

    /// <summary>
    /// Writes the scene id and then the scene type through the int overload of Add.
    /// </summary>
    public static int EncodeSC_SELF_LOADSCENE(CMessage msg, ref CNetData poNetData)
    {
	CliProto.SC_SELF_LOADSCENE inner_msg = (CliProto.SC_SELF_LOADSCENE)(msg);	

        if ((poNetData.Add(inner_msg.m_SceneId)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add((int)(inner_msg.m_SceneType))) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads scene id then scene type; either failure gives null.
    /// </summary>
    public static CMessage DecodeSC_SELF_LOADSCENE(ref CNetData poNetData)
    {
        CliProto.SC_SELF_LOADSCENE oSC_SELF_LOADSCENE = new CliProto.SC_SELF_LOADSCENE();

        if ((poNetData.Del(ref (oSC_SELF_LOADSCENE.m_SceneId))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_SELF_LOADSCENE.m_SceneType))) == -1)
        {
            return null;
        }

        return oSC_SELF_LOADSCENE;
    }

    /// <summary>
    /// Writes the error value as an int, the scene id, the nested position through HeaderProto,
    /// then the network state through the Byte overload.
    /// </summary>
    public static int EncodeCS_ENTERSCENE(CMessage msg, ref CNetData poNetData)
    {
	CliProto.CS_ENTERSCENE inner_msg = (CliProto.CS_ENTERSCENE)(msg);	

        if ((poNetData.Add((int)(inner_msg.m_Error))) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_SceneId)) == -1)
        {
            return -1;
        }

        HeaderProto.EncodeSPosInfo(inner_msg.m_EnterPos, ref poNetData);
        // The (Byte) cast selects the byte overload of Add, so the state takes the byte width on
        // the wire, and Del in the decoder must read a field of the same width.
        if ((poNetData.Add((Byte)(inner_msg.m_NetworkState))) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads error and scene id, decodes the position through HeaderProto, then reads the network
    /// state; a scalar failure gives null.
    /// </summary>
    public static CMessage DecodeCS_ENTERSCENE(ref CNetData poNetData)
    {
        CliProto.CS_ENTERSCENE oCS_ENTERSCENE = new CliProto.CS_ENTERSCENE();

        if ((poNetData.Del(ref (oCS_ENTERSCENE.m_Error))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oCS_ENTERSCENE.m_SceneId))) == -1)
        {
            return null;
        }

        oCS_ENTERSCENE.m_EnterPos = (HeaderProto.SPosInfo)(HeaderProto.DecodeSPosInfo(ref poNetData));
        if ((poNetData.Del(ref (oCS_ENTERSCENE.m_NetworkState))) == -1)
        {
            return null;
        }

        return oCS_ENTERSCENE;
    }

    /// <summary>
    /// Writes the error, the server time and the time-zone field in that order.
    /// </summary>
    public static int EncodeSC_SELF_ENTERSCENE(CMessage msg, ref CNetData poNetData)
    {
	CliProto.SC_SELF_ENTERSCENE inner_msg = (CliProto.SC_SELF_ENTERSCENE)(msg);	

        if ((poNetData.Add(inner_msg.m_Error)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_ServerTime)) == -1)
        {
            return -1;
        }
        if ((poNetData.Add(inner_msg.m_ServermTimeZone)) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads error, server time and time zone in the encoder's order.
    /// </summary>
    public static CMessage DecodeSC_SELF_ENTERSCENE(ref CNetData poNetData)
    {
        CliProto.SC_SELF_ENTERSCENE oSC_SELF_ENTERSCENE = new CliProto.SC_SELF_ENTERSCENE();

        if ((poNetData.Del(ref (oSC_SELF_ENTERSCENE.m_Error))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_SELF_ENTERSCENE.m_ServerTime))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_SELF_ENTERSCENE.m_ServermTimeZone))) == -1)
        {
            return null;
        }

        return oSC_SELF_ENTERSCENE;
    }

    /// <summary>
    /// Writes the area id and group id, both through the int overload of Add.
    /// </summary>
    public static int EncodeSC_SELF_DATA_END(CMessage msg, ref CNetData poNetData)
    {
	CliProto.SC_SELF_DATA_END inner_msg = (CliProto.SC_SELF_DATA_END)(msg);	

        if ((poNetData.Add((int)(inner_msg.m_AreaId))) == -1)
        {
            return -1;
        }
        if ((poNetData.Add((int)(inner_msg.m_GroupId))) == -1)
        {
            return -1;
        }

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads area id then group id; either failure gives null.
    /// </summary>
    public static CMessage DecodeSC_SELF_DATA_END(ref CNetData poNetData)
    {
        CliProto.SC_SELF_DATA_END oSC_SELF_DATA_END = new CliProto.SC_SELF_DATA_END();

        if ((poNetData.Del(ref (oSC_SELF_DATA_END.m_AreaId))) == -1)
        {
            return null;
        }
        if ((poNetData.Del(ref (oSC_SELF_DATA_END.m_GroupId))) == -1)
        {
            return null;
        }

        return oSC_SELF_DATA_END;
    }

    /// <summary>
    /// The whole payload is the nested position written by HeaderProto.EncodeSPosInfo.
    /// </summary>
    public static int EncodeSC_SELF_APPEAR(CMessage msg, ref CNetData poNetData)
    {
	CliProto.SC_SELF_APPEAR inner_msg = (CliProto.SC_SELF_APPEAR)(msg);	

        HeaderProto.EncodeSPosInfo(inner_msg.m_EnterPos, ref poNetData);

        return poNetData.GetDataLen();
    }

    /// <summary>
    /// The whole body is the HeaderProto position, cast from CMessage into m_EnterPos.
    /// </summary>
    public static CMessage DecodeSC_SELF_APPEAR(ref CNetData poNetData)
    {
        CliProto.SC_SELF_APPEAR oSC_SELF_APPEAR = new CliProto.SC_SELF_APPEAR();

        oSC_SELF_APPEAR.m_EnterPos = (HeaderProto.SPosInfo)(HeaderProto.DecodeSPosInfo(ref poNetData));

        return oSC_SELF_APPEAR;
    }
}
