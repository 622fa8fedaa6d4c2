/******************************************************************************
文件名：CliProto.cs
说明： 客户端协议辅助类
注意： 专业程序员才能编辑，工具自动生成
*******************************************************************************/
using System;

public partial class CliProto
{
    /// <summary>
    /// Converts game messages to and from the byte stream in a CNetData buffer. Each Encode method
    /// casts a CMessage to its concrete type and appends its fields with Add in a fixed order. The
    /// matching Decode method builds a new message and reads the same fields back with Del in the
    /// same order, so any change to one side must be made on the other. Encoders return the length
    /// poNetData reports after writing, or -1 when an Add fails; decoders return the message, or
    /// null when a Del fails. The nested classes expose login-side messages through GetDesc and
    /// GetMemberValue, whose indexes match.
    /// </summary>
    public static CMessage DecodeSC_TEAM_BANNER_CLOSE_ACK(ref CNetData poNetData)
    {
        SC_TEAM_BANNER_CLOSE_ACK kMessage = new SC_TEAM_BANNER_CLOSE_ACK();
        if (poNetData.Del(ref kMessage.m_ResultCode) == -1)
        {
            return null;
        }
        return kMessage;
    }

    /// <summary>
    /// The whole payload is one STeamBanner record written by HeaderProto. Its result is not
    /// checked here, so this method returns GetDataLen() whatever the nested encoder reports, and
    /// never returns -1 itself.
    /// </summary>
    public static int EncodeSC_TEAM_BANNER_OPEN_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_TEAM_BANNER_OPEN_NTF kMessage = (SC_TEAM_BANNER_OPEN_NTF)msg;
        HeaderProto.EncodeSTeamBanner(kMessage.m_Info, ref poNetData);
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// This method never returns null on its own. If DecodeSTeamBanner returns null, casting null
    /// succeeds, so m_Info becomes null and the message is still returned.
    /// </summary>
    public static CMessage DecodeSC_TEAM_BANNER_OPEN_NTF(ref CNetData poNetData)
    {
        SC_TEAM_BANNER_OPEN_NTF kMessage = new SC_TEAM_BANNER_OPEN_NTF();
        kMessage.m_Info = (HeaderProto.STeamBanner)HeaderProto.DecodeSTeamBanner(ref poNetData);
        return kMessage;
    }

    /// <summary>
    /// The payload is a single role id. A failed Add returns -1 at once, so the caller can tell a
    /// failed write apart from a length.
    /// </summary>
    public static int EncodeSC_TEAM_BANNER_CLOSE_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_TEAM_BANNER_CLOSE_NTF kMessage = (SC_TEAM_BANNER_CLOSE_NTF)msg;
        if (poNetData.Add(kMessage.m_RoleId) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads back the single role id written by EncodeSC_TEAM_BANNER_CLOSE_NTF, and returns null if
    /// the buffer cannot supply it.
    /// </summary>
    public static CMessage DecodeSC_TEAM_BANNER_CLOSE_NTF(ref CNetData poNetData)
    {
        SC_TEAM_BANNER_CLOSE_NTF kMessage = new SC_TEAM_BANNER_CLOSE_NTF();
        if (poNetData.Del(ref kMessage.m_RoleId) == -1)
        {
            return null;
        }
        return kMessage;
    }

    /// <summary>
    /// Same shape as the team banner open message, but the one nested record is an SGuildBanner.
    /// The nested encoder's result is ignored, and the length is returned afterwards.
    /// </summary>
    public static int EncodeSC_GUILD_BANNER_OPEN_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_GUILD_BANNER_OPEN_NTF kMessage = (SC_GUILD_BANNER_OPEN_NTF)msg;
        HeaderProto.EncodeSGuildBanner(kMessage.m_Info, ref poNetData);
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// If DecodeSGuildBanner returns null, m_Info becomes null while the message is still returned.
    /// </summary>
    public static CMessage DecodeSC_GUILD_BANNER_OPEN_NTF(ref CNetData poNetData)
    {
        SC_GUILD_BANNER_OPEN_NTF kMessage = new SC_GUILD_BANNER_OPEN_NTF();
        kMessage.m_Info = (HeaderProto.SGuildBanner)HeaderProto.DecodeSGuildBanner(ref poNetData);
        return kMessage;
    }

    /// <summary>
    /// The payload is only the guild DB id. This is the same one-field layout that
    /// CS_GUILD_BANNER_INFO_REQ uses below.
    /// </summary>
    public static int EncodeSC_GUILD_BANNER_CLOSE_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_GUILD_BANNER_CLOSE_NTF kMessage = (SC_GUILD_BANNER_CLOSE_NTF)msg;
        if (poNetData.Add(kMessage.m_GuildDBId) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_GUILD_BANNER_CLOSE_NTF(ref CNetData poNetData)
    {
        SC_GUILD_BANNER_CLOSE_NTF kMessage = new SC_GUILD_BANNER_CLOSE_NTF();
        if (poNetData.Del(ref kMessage.m_GuildDBId) == -1)
        {
            return null;
        }
        return kMessage;
    }

    /// <summary>
    /// Writes one field, m_GuildDBId, and returns -1 if that write fails.
    /// </summary>
    public static int EncodeCS_GUILD_BANNER_INFO_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_GUILD_BANNER_INFO_REQ kMessage = (CS_GUILD_BANNER_INFO_REQ)msg;
        if (poNetData.Add(kMessage.m_GuildDBId) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_GUILD_BANNER_INFO_REQ(ref CNetData poNetData)
    {
        CS_GUILD_BANNER_INFO_REQ kMessage = new CS_GUILD_BANNER_INFO_REQ();
        if (poNetData.Del(ref kMessage.m_GuildDBId) == -1)
        {
            return null;
        }
        return kMessage;
    }

    /// <summary>
    /// The result code goes first. If it cannot be written, the method returns -1 before the guild
    /// list record is touched. The list record's own encoder result is not checked.
    /// </summary>
    public static int EncodeSC_GUILD_BANNER_INFO_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_GUILD_BANNER_INFO_ACK kMessage = (SC_GUILD_BANNER_INFO_ACK)msg;
        if (poNetData.Add(kMessage.m_ResultCode) == -1)
        {
            return -1;
        }
        HeaderProto.EncodeSGuildListInfo(kMessage.m_Info, ref poNetData);
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Decoding stops with null if the result code is missing. Otherwise the SGuildListInfo record
    /// is read right after it, in the same order the encoder wrote it.
    /// </summary>
    public static CMessage DecodeSC_GUILD_BANNER_INFO_ACK(ref CNetData poNetData)
    {
        SC_GUILD_BANNER_INFO_ACK kMessage = new SC_GUILD_BANNER_INFO_ACK();
        if (poNetData.Del(ref kMessage.m_ResultCode) == -1)
        {
            return null;
        }
        kMessage.m_Info = (HeaderProto.SGuildListInfo)HeaderProto.DecodeSGuildListInfo(ref poNetData);
        return kMessage;
    }

    /// <summary>
    /// Writes a count followed by up to 100 SEventNPCTaskConfig records. For example, m_Count = 3
    /// writes the count and then entries 0, 1 and 2; m_Count = 0 writes only the count.
    /// </summary>
    public static int EncodeSC_EVENT_NPCTASK_ALL_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_EVENT_NPCTASK_ALL_NTF kMessage = (SC_EVENT_NPCTASK_ALL_NTF)msg;
        if (poNetData.Add(kMessage.m_Count) == -1)
        {
            return -1;
        }
        // The count is already in the buffer when this range check runs. A count of 101 or -1
        // therefore returns -1 with the count bytes written.
        if (kMessage.m_Count > 100 || kMessage.m_Count < 0)
        {
            return -1;
        }
        // The fixed bound of 100 plus the break means the loop runs min(m_Count, 100) times. After
        // the check above, that is exactly m_Count times.
        for (int i = 0; i < 100; i++)
        {
            if (i >= kMessage.m_Count)
            {
                break;
            }
            // The return value of the nested encoder is not examined, so the loop writes every
            // entry even if one of them fails.
            HeaderProto.EncodeSEventNPCTaskConfig(kMessage.m_Info[i], ref poNetData);
        }
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Mirrors the encoder: count first, then that many records. A count outside 0..100 makes the
    /// whole message null rather than a partly filled one.
    /// </summary>
    public static CMessage DecodeSC_EVENT_NPCTASK_ALL_NTF(ref CNetData poNetData)
    {
        SC_EVENT_NPCTASK_ALL_NTF kMessage = new SC_EVENT_NPCTASK_ALL_NTF();
        if (poNetData.Del(ref kMessage.m_Count) == -1)
        {
            return null;
        }
        if (kMessage.m_Count > 100 || kMessage.m_Count < 0)
        {
            return null;
        }
        for (int i = 0; i < 100; i++)
        {
            if (i >= kMessage.m_Count)
            {
                break;
            }
            // Stores into m_Info[i], so the m_Info array must already exist on a freshly
            // constructed message and have at least m_Count slots.
            kMessage.m_Info[i] = (HeaderProto.SEventNPCTaskConfig)HeaderProto.DecodeSEventNPCTaskConfig(ref poNetData);
        }
        return kMessage;
    }

    /// <summary>
    /// A single SEventNPCTaskConfig record is the entire payload, written the same way as one entry
    /// of the ALL list above.
    /// </summary>
    public static int EncodeSC_EVENT_NPCTASK_OPEN_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_EVENT_NPCTASK_OPEN_NTF kMessage = (SC_EVENT_NPCTASK_OPEN_NTF)msg;
        HeaderProto.EncodeSEventNPCTaskConfig(kMessage.m_Info, ref poNetData);
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// The result of DecodeSEventNPCTaskConfig is cast and stored without a null check. The message
    /// itself is always returned.
    /// </summary>
    public static CMessage DecodeSC_EVENT_NPCTASK_OPEN_NTF(ref CNetData poNetData)
    {
        SC_EVENT_NPCTASK_OPEN_NTF kMessage = new SC_EVENT_NPCTASK_OPEN_NTF();
        kMessage.m_Info = (HeaderProto.SEventNPCTaskConfig)HeaderProto.DecodeSEventNPCTaskConfig(ref poNetData);
        return kMessage;
    }

    /// <summary>
    /// Writes only m_Index, which the decoder below reads back into the same field.
    /// </summary>
    public static int EncodeSC_EVENT_NPCTASK_CLOSE_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_EVENT_NPCTASK_CLOSE_NTF kMessage = (SC_EVENT_NPCTASK_CLOSE_NTF)msg;
        if (poNetData.Add(kMessage.m_Index) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_EVENT_NPCTASK_CLOSE_NTF(ref CNetData poNetData)
    {
        SC_EVENT_NPCTASK_CLOSE_NTF kMessage = new SC_EVENT_NPCTASK_CLOSE_NTF();
        if (poNetData.Del(ref kMessage.m_Index) == -1)
        {
            return null;
        }
        return kMessage;
    }

    /// <summary>
    /// A record helper written into the UPDATE_NTF list. It holds index then progress, and returns
    /// -1 if either Add fails.
    /// </summary>
    public static int EncodeSEventNpcTaskProgress(CMessage msg, ref CNetData poNetData)
    {
        SEventNpcTaskProgress kMessage = (SEventNpcTaskProgress)msg;
        if (poNetData.Add(kMessage.m_Index) == -1)
        {
            return -1;
        }
        if (poNetData.Add(kMessage.m_Progress) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Reads index then progress and returns null as soon as either is missing. A half-read record
    /// is never returned.
    /// </summary>
    public static CMessage DecodeSEventNpcTaskProgress(ref CNetData poNetData)
    {
        SEventNpcTaskProgress kMessage = new SEventNpcTaskProgress();
        if (poNetData.Del(ref kMessage.m_Index) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref kMessage.m_Progress) == -1)
        {
            return null;
        }
        return kMessage;
    }

    /// <summary>
    /// Count-bounded list of SEventNpcTaskProgress records, with the same 0..100 rule and
    /// count-first layout as SC_EVENT_NPCTASK_ALL_NTF.
    /// </summary>
    public static int EncodeSC_EVENT_NPCTASK_UPDATE_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_EVENT_NPCTASK_UPDATE_NTF kMessage = (SC_EVENT_NPCTASK_UPDATE_NTF)msg;
        if (poNetData.Add(kMessage.m_Count) == -1)
        {
            return -1;
        }
        if (kMessage.m_Count > 100 || kMessage.m_Count < 0)
        {
            return -1;
        }
        for (int i = 0; i < 100; i++)
        {
            if (i >= kMessage.m_Count)
            {
                break;
            }
            // EncodeSEventNpcTaskProgress can return -1, but that value is discarded here. The
            // loop goes on and the final length is still returned.
            EncodeSEventNpcTaskProgress(kMessage.m_Info[i], ref poNetData);
        }
        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_EVENT_NPCTASK_UPDATE_NTF(ref CNetData poNetData)
    {
        SC_EVENT_NPCTASK_UPDATE_NTF kMessage = new SC_EVENT_NPCTASK_UPDATE_NTF();
        if (poNetData.Del(ref kMessage.m_Count) == -1)
        {
            return null;
        }
        if (kMessage.m_Count > 100 || kMessage.m_Count < 0)
        {
            return null;
        }
        for (int i = 0; i < 100; i++)
        {
            if (i >= kMessage.m_Count)
            {
                break;
            }
            // DecodeSEventNpcTaskProgress returns null when a field is missing. Casting null
            // succeeds, so that slot becomes null and the loop keeps reading the following
            // entries.
            kMessage.m_Info[i] = (SEventNpcTaskProgress)CliProto.DecodeSEventNpcTaskProgress(ref poNetData);
        }
        return kMessage;
    }

    /// <summary>
    /// Writes the single index field, the same one-field layout as the close and remove messages.
    /// </summary>
    public static int EncodeCS_EVENT_NPCTASK_COMPLETE_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_EVENT_NPCTASK_COMPLETE_REQ kMessage = (CS_EVENT_NPCTASK_COMPLETE_REQ)msg;
        if (poNetData.Add(kMessage.m_Index) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_EVENT_NPCTASK_COMPLETE_REQ(ref CNetData poNetData)
    {
        CS_EVENT_NPCTASK_COMPLETE_REQ kMessage = new CS_EVENT_NPCTASK_COMPLETE_REQ();
        if (poNetData.Del(ref kMessage.m_Index) == -1)
        {
            return null;
        }
        return kMessage;
    }

    /// <summary>
    /// Writes only the result code.
    /// </summary>
    public static int EncodeSC_EVENT_NPCTASK_COMPLETE_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_EVENT_NPCTASK_COMPLETE_ACK kMessage = (SC_EVENT_NPCTASK_COMPLETE_ACK)msg;
        if (poNetData.Add(kMessage.m_ResultCode) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_EVENT_NPCTASK_COMPLETE_ACK(ref CNetData poNetData)
    {
        SC_EVENT_NPCTASK_COMPLETE_ACK kMessage = new SC_EVENT_NPCTASK_COMPLETE_ACK();
        if (poNetData.Del(ref kMessage.m_ResultCode) == -1)
        {
            return null;
        }
        return kMessage;
    }

    /// <summary>
    /// Writes m_Index alone. Its decoder below reads the same single field.
    /// </summary>
    public static int EncodeCS_EVENT_NPCTASK_REMOVE_NTF(CMessage msg, ref CNetData poNetData)
    {
        CS_EVENT_NPCTASK_REMOVE_NTF kMessage = (CS_EVENT_NPCTASK_REMOVE_NTF)msg;
        if (poNetData.Add(kMessage.m_Index) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_EVENT_NPCTASK_REMOVE_NTF(ref CNetData poNetData)
    {
        CS_EVENT_NPCTASK_REMOVE_NTF kMessage = new CS_EVENT_NPCTASK_REMOVE_NTF();
        if (poNetData.Del(ref kMessage.m_Index) == -1)
        {
            return null;
        }
        return kMessage;
    }

    /// <summary>
    /// This request carries no fields. The cast only confirms the message type, and the returned
    /// length is whatever poNetData already held.
    /// </summary>
    public static int EncodeCS_AVATAR_PICBOOK_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_AVATAR_PICBOOK_REQ kMessage = (CS_AVATAR_PICBOOK_REQ)msg;
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Nothing is read from the buffer. A new empty request is returned even if poNetData is empty.
    /// </summary>
    public static CMessage DecodeCS_AVATAR_PICBOOK_REQ(ref CNetData poNetData)
    {
        CS_AVATAR_PICBOOK_REQ kMessage = new CS_AVATAR_PICBOOK_REQ();
        return kMessage;
    }

    /// <summary>
    /// Unlike the other lists here, this one allows up to 1000 entries. Each avatar ID is a plain
    /// value written with Add rather than a nested record.
    /// </summary>
    public static int EncodeSC_AVATAR_PICBOOK_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_AVATAR_PICBOOK_ACK kMessage = (SC_AVATAR_PICBOOK_ACK)msg;
        if (poNetData.Add(kMessage.m_AvatarCnt) == -1)
        {
            return -1;
        }
        if (kMessage.m_AvatarCnt > 1000 || kMessage.m_AvatarCnt < 0)
        {
            return -1;
        }
        for (int i = 0; i < 1000; i++)
        {
            if (i >= kMessage.m_AvatarCnt)
            {
                break;
            }
            // Every ID write is checked. A failure at, say, entry 5 returns -1 with entries 0 to 4
            // already in the buffer.
            if (poNetData.Add(kMessage.m_AvatarID[i]) == -1)
            {
                return -1;
            }
        }
        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_AVATAR_PICBOOK_ACK(ref CNetData poNetData)
    {
        SC_AVATAR_PICBOOK_ACK kMessage = new SC_AVATAR_PICBOOK_ACK();
        if (poNetData.Del(ref kMessage.m_AvatarCnt) == -1)
        {
            return null;
        }
        // A count above 1000 or below 0 rejects the message before any ID is read.
        if (kMessage.m_AvatarCnt > 1000 || kMessage.m_AvatarCnt < 0)
        {
            return null;
        }
        for (int i = 0; i < 1000; i++)
        {
            if (i >= kMessage.m_AvatarCnt)
            {
                break;
            }
            // Each ID is read directly into its array slot. A short buffer ends decoding with null
            // rather than returning a partly filled list.
            if (poNetData.Del(ref kMessage.m_AvatarID[i]) == -1)
            {
                return null;
            }
        }
        return kMessage;
    }

    /// <summary>
    /// Count followed by up to 100 plain emoticon values. Each Add is checked, so any failed write
    /// returns -1.
    /// </summary>
    public static int EncodeSC_EMOTICON_LIST_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_EMOTICON_LIST_NTF kMessage = (SC_EMOTICON_LIST_NTF)msg;
        if (poNetData.Add(kMessage.m_Count) == -1)
        {
            return -1;
        }
        if (kMessage.m_Count > 100 || kMessage.m_Count < 0)
        {
            return -1;
        }
        for (int i = 0; i < 100; i++)
        {
            if (i >= kMessage.m_Count)
            {
                break;
            }
            if (poNetData.Add(kMessage.m_Emoticons[i]) == -1)
            {
                return -1;
            }
        }
        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_EMOTICON_LIST_NTF(ref CNetData poNetData)
    {
        SC_EMOTICON_LIST_NTF kMessage = new SC_EMOTICON_LIST_NTF();
        if (poNetData.Del(ref kMessage.m_Count) == -1)
        {
            return null;
        }
        if (kMessage.m_Count > 100 || kMessage.m_Count < 0)
        {
            return null;
        }
        for (int i = 0; i < 100; i++)
        {
            if (i >= kMessage.m_Count)
            {
                break;
            }
            // Reads directly into m_Emoticons[i]. The array must already hold at least m_Count
            // slots after construction.
            if (poNetData.Del(ref kMessage.m_Emoticons[i]) == -1)
            {
                return null;
            }
        }
        return kMessage;
    }

    /// <summary>
    /// Writes the single m_Index field.
    /// </summary>
    public static int EncodeCS_EMOTICON_BUY_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_EMOTICON_BUY_REQ kMessage = (CS_EMOTICON_BUY_REQ)msg;
        if (poNetData.Add(kMessage.m_Index) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_EMOTICON_BUY_REQ(ref CNetData poNetData)
    {
        CS_EMOTICON_BUY_REQ kMessage = new CS_EMOTICON_BUY_REQ();
        if (poNetData.Del(ref kMessage.m_Index) == -1)
        {
            return null;
        }
        return kMessage;
    }

    /// <summary>
    /// The result code comes before the index. The decoder depends on that order to put each value
    /// back in the right field.
    /// </summary>
    public static int EncodeSC_EMOTICON_BUY_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_EMOTICON_BUY_ACK kMessage = (SC_EMOTICON_BUY_ACK)msg;
        if (poNetData.Add(kMessage.m_ResultCode) == -1)
        {
            return -1;
        }
        if (poNetData.Add(kMessage.m_Index) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_EMOTICON_BUY_ACK(ref CNetData poNetData)
    {
        SC_EMOTICON_BUY_ACK kMessage = new SC_EMOTICON_BUY_ACK();
        if (poNetData.Del(ref kMessage.m_ResultCode) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref kMessage.m_Index) == -1)
        {
            return null;
        }
        return kMessage;
    }

    /// <summary>
    /// A record helper for the page messages. It writes index then position and returns -1 when
    /// either write fails.
    /// </summary>
    public static int EncodeSEMOTICON(CMessage msg, ref CNetData poNetData)
    {
        SEMOTICON kMessage = (SEMOTICON)msg;
        if (poNetData.Add(kMessage.m_Index) == -1)
        {
            return -1;
        }
        if (poNetData.Add(kMessage.m_Pos) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }

    /// <summary>
    /// Returns null if either field is missing, which the page decoders store as a null entry.
    /// </summary>
    public static CMessage DecodeSEMOTICON(ref CNetData poNetData)
    {
        SEMOTICON kMessage = new SEMOTICON();
        if (poNetData.Del(ref kMessage.m_Index) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref kMessage.m_Pos) == -1)
        {
            return null;
        }
        return kMessage;
    }

    /// <summary>
    /// The layout is the current page, then the count, then that many SEMOTICON records. With
    /// m_CurPage = 2 and m_Count = 1, for example, the stream holds 2, 1, then one index/position
    /// pair.
    /// </summary>
    public static int EncodeSC_EMOTICON_PAGE_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_EMOTICON_PAGE_NTF kMessage = (SC_EMOTICON_PAGE_NTF)msg;
        if (poNetData.Add(kMessage.m_CurPage) == -1)
        {
            return -1;
        }
        if (poNetData.Add(kMessage.m_Count) == -1)
        {
            return -1;
        }
        if (kMessage.m_Count > 100 || kMessage.m_Count < 0)
        {
            return -1;
        }
        for (int i = 0; i < 100; i++)
        {
            if (i >= kMessage.m_Count)
            {
                break;
            }
            // The -1 that EncodeSEMOTICON may return is not checked, so the loop always covers all
            // m_Count entries.
            EncodeSEMOTICON(kMessage.m_Emoticon[i], ref poNetData);
        }
        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_EMOTICON_PAGE_NTF(ref CNetData poNetData)
    {
        SC_EMOTICON_PAGE_NTF kMessage = new SC_EMOTICON_PAGE_NTF();
        if (poNetData.Del(ref kMessage.m_CurPage) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref kMessage.m_Count) == -1)
        {
            return null;
        }
        if (kMessage.m_Count > 100 || kMessage.m_Count < 0)
        {
            return null;
        }
        for (int i = 0; i < 100; i++)
        {
            if (i >= kMessage.m_Count)
            {
                break;
            }
            // A null from DecodeSEMOTICON leaves a null entry at index i, and decoding moves on to
            // the next record.
            kMessage.m_Emoticon[i] = (SEMOTICON)DecodeSEMOTICON(ref poNetData);
        }
        return kMessage;
    }

    /// <summary>
    /// Same byte layout as SC_EMOTICON_PAGE_NTF. Either side could read the other's payload, though
    /// each decoder builds only its own message type.
    /// </summary>
    public static int EncodeCS_EMOTICON_PAGE_UPDATE_NTF(CMessage msg, ref CNetData poNetData)
    {
        CS_EMOTICON_PAGE_UPDATE_NTF kMessage = (CS_EMOTICON_PAGE_UPDATE_NTF)msg;
        if (poNetData.Add(kMessage.m_CurPage) == -1)
        {
            return -1;
        }
        if (poNetData.Add(kMessage.m_Count) == -1)
        {
            return -1;
        }
        if (kMessage.m_Count > 100 || kMessage.m_Count < 0)
        {
            return -1;
        }
        for (int i = 0; i < 100; i++)
        {
            if (i >= kMessage.m_Count)
            {
                break;
            }
            EncodeSEMOTICON(kMessage.m_Emoticon[i], ref poNetData);
        }
        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_EMOTICON_PAGE_UPDATE_NTF(ref CNetData poNetData)
    {
        CS_EMOTICON_PAGE_UPDATE_NTF kMessage = new CS_EMOTICON_PAGE_UPDATE_NTF();
        if (poNetData.Del(ref kMessage.m_CurPage) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref kMessage.m_Count) == -1)
        {
            return null;
        }
        if (kMessage.m_Count > 100 || kMessage.m_Count < 0)
        {
            return null;
        }
        for (int i = 0; i < 100; i++)
        {
            if (i >= kMessage.m_Count)
            {
                break;
            }
            kMessage.m_Emoticon[i] = (SEMOTICON)DecodeSEMOTICON(ref poNetData);
        }
        return kMessage;
    }

    /// <summary>
    /// The role DB id comes first, then the stage id.
    /// </summary>
    public static int EncodeCS_STAGE_RANK_LIST_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_STAGE_RANK_LIST_REQ kMessage = (CS_STAGE_RANK_LIST_REQ)msg;
        if (poNetData.Add(kMessage.m_RoleDBID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(kMessage.m_StageID) == -1)
        {
            return -1;
        }
        return poNetData.GetDataLen();
    }

    public static CMessage DecodeCS_STAGE_RANK_LIST_REQ(ref CNetData poNetData)
    {
        CS_STAGE_RANK_LIST_REQ kMessage = new CS_STAGE_RANK_LIST_REQ();
        if (poNetData.Del(ref kMessage.m_RoleDBID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref kMessage.m_StageID) == -1)
        {
            return null;
        }
        return kMessage;
    }

    /// <summary>
    /// Role DB id, then a count capped at 100, then that many SS_STAGE_RANK records written by
    /// HeaderProto. The record encoder's results are not checked.
    /// </summary>
    public static int EncodeSC_STAGE_RANK_LIST_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_STAGE_RANK_LIST_ACK kMessage = (SC_STAGE_RANK_LIST_ACK)msg;
        if (poNetData.Add(kMessage.m_RoleDBID) == -1)
        {
            return -1;
        }
        if (poNetData.Add(kMessage.m_Count) == -1)
        {
            return -1;
        }
        if (kMessage.m_Count > 100 || kMessage.m_Count < 0)
        {
            return -1;
        }
        for (int i = 0; i < 100; i++)
        {
            if (i >= kMessage.m_Count)
            {
                break;
            }
            HeaderProto.EncodeSS_STAGE_RANK(kMessage.m_RankList[i], ref poNetData);
        }
        return poNetData.GetDataLen();
    }

    public static CMessage DecodeSC_STAGE_RANK_LIST_ACK(ref CNetData poNetData)
    {
        SC_STAGE_RANK_LIST_ACK kMessage = new SC_STAGE_RANK_LIST_ACK();
        if (poNetData.Del(ref kMessage.m_RoleDBID) == -1)
        {
            return null;
        }
        if (poNetData.Del(ref kMessage.m_Count) == -1)
        {
            return null;
        }
        if (kMessage.m_Count > 100 || kMessage.m_Count < 0)
        {
            return null;
        }
        for (int i = 0; i < 100; i++)
        {
            if (i >= kMessage.m_Count)
            {
                break;
            }
            // Each rank record is cast and stored. A null from the HeaderProto decoder would leave
            // that entry null without stopping the loop.
            kMessage.m_RankList[i] = (HeaderProto.SS_STAGE_RANK)HeaderProto.DecodeSS_STAGE_RANK(ref poNetData);
        }
        return kMessage;
    }

    /// <summary>
    /// A login request described by field metadata rather than by Encode/Decode methods here. Its
    /// fixed-size byte buffers are allocated in the constructor, so GetMemberValue never returns a
    /// null array for them.
    /// </summary>
    public class LGPKG_LOGIN_OLD_REQ : CMessage
    {
        public LGPKG_LOGIN_OLD_REQ()
        {
            id = static_id;
            m_Type = new byte[21];
            m_Token = new byte[255];
        }

        /// <summary>
        /// The constructor copies this value into the inherited id. Assigning a new value to this
        /// static changes the id of every instance created afterwards.
        /// </summary>
        public static ushort static_id = (ushort)1001;
        public byte[] m_Type;
        /// <summary>
        /// Kept separately from m_Token, whose buffer is always 255 bytes. Nothing in this class
        /// ties the two together.
        /// </summary>
        public uint m_TokenLen;
        public byte[] m_Token;
        public uint m_ServerGroup;
        public uint m_ResourceLevel;

        /// <summary>
        /// Each entry describes one member in the order GetMemberValue uses. size is bytes per
        /// element (1 for byte, 4 for uint), and count is the fixed array length, or 0 for a single
        /// value. The array length of 5 must match the number of entries filled in.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] desc = new MemberInfo[5];
            desc[0].name = "Type";
            desc[0].type = MemberInfo.MIType.eByte;
            desc[0].size = 1;
            desc[0].count = 21;
            desc[1].name = "TokenLen";
            desc[1].type = MemberInfo.MIType.eUInt;
            desc[1].size = 4;
            desc[1].count = 0;
            desc[2].name = "Token";
            desc[2].type = MemberInfo.MIType.eByte;
            desc[2].size = 1;
            desc[2].count = 255;
            desc[3].name = "ServerGroup";
            desc[3].type = MemberInfo.MIType.eUInt;
            desc[3].size = 4;
            desc[3].count = 0;
            desc[4].name = "ResourceLevel";
            desc[4].type = MemberInfo.MIType.eUInt;
            desc[4].size = 4;
            desc[4].count = 0;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    {
                        return m_Type;
                    }

                case 1:
                    {
                        return m_TokenLen;
                    }

                case 2:
                    {
                        return m_Token;
                    }

                case 3:
                    {
                        return m_ServerGroup;
                    }

                case 4:
                    {
                        return m_ResourceLevel;
                    }

                // An index past the last member returns a boxed int 0, not null, so a caller
                // cannot tell it apart from a real zero member by null checks.
                default:
                    return 0;
            }
        }
    }

    /// <summary>
    /// Same first five members as LGPKG_LOGIN_OLD_REQ, plus a market id and a 4-byte country code
    /// buffer, with a different message id.
    /// </summary>
    public class LGPKG_LOGIN_REQ : CMessage
    {
        public LGPKG_LOGIN_REQ()
        {
            id = static_id;
            m_Type = new byte[21];
            m_Token = new byte[255];
            m_CountryCode = new byte[4];
        }

        /// <summary>
        /// Differs from the old login request's value, so the two login forms can be told apart by
        /// id alone.
        /// </summary>
        public static ushort static_id = (ushort)1002;
        public byte[] m_Type;
        public uint m_TokenLen;
        public byte[] m_Token;
        public uint m_ServerGroup;
        public uint m_ResourceLevel;
        public uint m_MarketID;
        public byte[] m_CountryCode;

        /// <summary>
        /// Seven entries. Indexes 5 and 6 describe the members that the old login request does not
        /// have.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] desc = new MemberInfo[7];
            desc[0].name = "Type";
            desc[0].type = MemberInfo.MIType.eByte;
            desc[0].size = 1;
            desc[0].count = 21;
            desc[1].name = "TokenLen";
            desc[1].type = MemberInfo.MIType.eUInt;
            desc[1].size = 4;
            desc[1].count = 0;
            desc[2].name = "Token";
            desc[2].type = MemberInfo.MIType.eByte;
            desc[2].size = 1;
            desc[2].count = 255;
            desc[3].name = "ServerGroup";
            desc[3].type = MemberInfo.MIType.eUInt;
            desc[3].size = 4;
            desc[3].count = 0;
            desc[4].name = "ResourceLevel";
            desc[4].type = MemberInfo.MIType.eUInt;
            desc[4].size = 4;
            desc[4].count = 0;
            desc[5].name = "MarketID";
            desc[5].type = MemberInfo.MIType.eUInt;
            desc[5].size = 4;
            desc[5].count = 0;
            desc[6].name = "CountryCode";
            desc[6].type = MemberInfo.MIType.eByte;
            desc[6].size = 1;
            desc[6].count = 4;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    {
                        return m_Type;
                    }

                case 1:
                    {
                        return m_TokenLen;
                    }

                case 2:
                    {
                        return m_Token;
                    }

                case 3:
                    {
                        return m_ServerGroup;
                    }

                case 4:
                    {
                        return m_ResourceLevel;
                    }

                case 5:
                    {
                        return m_MarketID;
                    }

                case 6:
                    {
                        return m_CountryCode;
                    }

                default:
                    return 0;
            }
        }
    }

    /// <summary>
    /// The constructor sets no id, unlike the two login requests above, so id keeps whatever
    /// CMessage gives it.
    /// </summary>
    public class LGPKG_ACT_REQ : CMessage
    {
        public LGPKG_ACT_REQ()
        {
            m_Info = new byte[255];
        }

        public int m_SubReq;
        /// <summary>
        /// Here the length field is a signed int (eInt in the descriptor), while the login requests
        /// use uint for their token length.
        /// </summary>
        public int m_InfoLen;
        public byte[] m_Info;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] desc = new MemberInfo[3];
            desc[0].name = "SubReq";
            desc[0].type = MemberInfo.MIType.eInt;
            desc[0].size = 4;
            desc[0].count = 0;
            desc[1].name = "InfoLen";
            desc[1].type = MemberInfo.MIType.eInt;
            desc[1].size = 4;
            desc[1].count = 0;
            desc[2].name = "Info";
            desc[2].type = MemberInfo.MIType.eByte;
            desc[2].size = 1;
            desc[2].count = 255;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    {
                        return m_SubReq;
                    }

                case 1:
                    {
                        return m_InfoLen;
                    }

                case 2:
                    {
                        return m_Info;
                    }

                default:
                    return 0;
            }
        }
    }

    /// <summary>
    /// Holds one path buffer. Its size and the descriptor count both come from MAX_PATH_LEN, so the
    /// two stay in step if that constant changes.
    /// </summary>
    public class SCDNInfo : CMessage
    {
        public SCDNInfo()
        {
            m_Path = new byte[MAX_PATH_LEN];
        }

        public byte[] m_Path;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] desc = new MemberInfo[1];
            desc[0].name = "Path";
            desc[0].type = MemberInfo.MIType.eByte;
            desc[0].size = 1;
            desc[0].count = MAX_PATH_LEN;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    {
                        return m_Path;
                    }

                default:
                    return 0;
            }
        }
    }

    /// <summary>
    /// Creates the path buffer and an array of 8 SCDNInfo references. C# initialises those array
    /// slots to null, so entries must be assigned before their members are used.
    /// </summary>
    public class SBundleInfoList : CMessage
    {
        public SBundleInfoList()
        {
            m_Path = new byte[MAX_PATH_LEN];
            m_CDN = new SCDNInfo[8];
        }

        public byte[] m_Path;
        /// <summary>
        /// Stored apart from the fixed 8-slot m_CDN array. Nothing here checks that it stays within
        /// 8.
        /// </summary>
        public uint m_CDNCount;
        public SCDNInfo[] m_CDN;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] desc = new MemberInfo[3];
            desc[0].name = "Path";
            desc[0].type = MemberInfo.MIType.eByte;
            desc[0].size = 1;
            desc[0].count = MAX_PATH_LEN;
            desc[1].name = "CDNCount";
            desc[1].type = MemberInfo.MIType.eUInt;
            desc[1].size = 4;
            desc[1].count = 0;
            desc[2].name = "CDN";
            // eMessage with size 0 and count 8 marks an array of nested messages. Size is left at
            // 0 because the element length is not a fixed byte width.
            desc[2].type = MemberInfo.MIType.eMessage;
            desc[2].size = 0;
            desc[2].count = 8;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    {
                        return m_Path;
                    }

                case 1:
                    {
                        return m_CDNCount;
                    }

                case 2:
                    {
                        return m_CDN;
                    }

                default:
                    return 0;
            }
        }
    }

    /// <summary>
    /// Login result data. Most members are fixed-size byte buffers allocated in the constructor,
    /// and the gate server info is created where it is declared, so no member starts out null.
    /// </summary>
    public class LGDT_LOGIN_SUCCESS : CMessage
    {
        public LGDT_LOGIN_SUCCESS()
        {
            m_Username = new byte[64];
            m_DigitID = new byte[21];
            m_SessionID = new byte[64];
            // Uses the LG_SIG_LEN constant, which the descriptor entry for Sig also uses as its
            // count.
            m_Sig = new byte[LG_SIG_LEN];
            m_Info = new byte[255];
        }

        public byte[] m_Username;
        public byte[] m_DigitID;
        public byte[] m_SessionID;
        public byte[] m_Sig;
        public int m_InfoLen;
        public byte[] m_Info;
        /// <summary>
        /// Built at declaration, so it is already set before the constructor body runs.
        /// </summary>
        public HeaderProto.SServerInfo m_GateInfo = new HeaderProto.SServerInfo();

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] desc = new MemberInfo[7];
            desc[0].name = "Username";
            desc[0].type = MemberInfo.MIType.eByte;
            desc[0].size = 1;
            desc[0].count = 64;
            desc[1].name = "DigitID";
            desc[1].type = MemberInfo.MIType.eByte;
            desc[1].size = 1;
            desc[1].count = 21;
            desc[2].name = "SessionID";
            desc[2].type = MemberInfo.MIType.eByte;
            desc[2].size = 1;
            desc[2].count = 64;
            desc[3].name = "Sig";
            desc[3].type = MemberInfo.MIType.eByte;
            desc[3].size = 1;
            desc[3].count = LG_SIG_LEN;
            desc[4].name = "InfoLen";
            desc[4].type = MemberInfo.MIType.eInt;
            desc[4].size = 4;
            desc[4].count = 0;
            desc[5].name = "Info";
            desc[5].type = MemberInfo.MIType.eByte;
            desc[5].size = 1;
            desc[5].count = 255;
            // A single nested message is described as eMessage with count 0. This contrasts with
            // the count of 8 that SBundleInfoList uses for its CDN array.
            desc[6].name = "GateInfo";
            desc[6].type = MemberInfo.MIType.eMessage;
            desc[6].size = 0;
            desc[6].count = 0;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    {
                        return m_Username;
                    }

                case 1:
                    {
                        return m_DigitID;
                    }

                case 2:
                    {
                        return m_SessionID;
                    }

                case 3:
                    {
                        return m_Sig;
                    }

                case 4:
                    {
                        return m_InfoLen;
                    }

                case 5:
                    {
                        return m_Info;
                    }

                case 6:
                    {
                        return m_GateInfo;
                    }

                default:
                    return 0;
            }
        }
    }
}
