/*
 * Declares message classes that derive from CMessage and carry public m_ fields. Each class with a
 * static_id copies it into the inherited id in its constructor. Each describes its fields through
 * two overrides that must agree by position: GetDesc lists name, type, byte size and array count
 * in order, and GetMemberValue returns the field at that same index. Every array field is
 * allocated in the constructor at exactly the count its descriptor declares, and is preceded by a
 * separate int count field. SEventNpcTaskProgress and SEMOTICON set no id and appear here only as
 * element types of those arrays.
 */
#region GuildSearch

public partial class CliProto
{
    public partial class SC_GUILD_BANNER_INFO_ACK : CMessage
    {
        /// <summary>
        /// The entry order fixes the indexes that GetMemberValue answers to: 0 is ResultCode and 1
        /// is Info. A count of 0 marks a single value rather than an array;
        /// SC_EVENT_NPCTASK_ALL_NTF uses 100 for an array of the same kind.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            // The slots are written through array indexing without new, so MemberInfo must be a
            // value type. Each slot starts zeroed, and every field is set explicitly, including
            // the zero counts.
            MemberInfo[] dummy = new MemberInfo[2];
            dummy[0].name = "ResultCode";
            dummy[0].type = MemberInfo.MIType.eInt;
            dummy[0].size = 4;
            dummy[0].count = 0;
            dummy[1].name = "Info";
            dummy[1].type = MemberInfo.MIType.eMessage;
            dummy[1].size = 0;
            dummy[1].count = 0;
            return dummy;
        }

        /// <summary>
        /// The switch cases must mirror GetDesc's order. Reordering one without the other makes the
        /// name at an index describe a different value.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_ResultCode;
                case 1:
                    return m_Info;
            }
            // An index outside the descriptor returns a boxed int 0 instead of throwing. A caller
            // therefore cannot tell an unknown index from an int field that holds 0.
            return 0;
        }
    }
}

#endregion //!GuildSearch


#region Npc New Task

public partial class CliProto
{
    public class SC_EVENT_NPCTASK_ALL_NTF : CMessage
    {
        /// <summary>
        /// The field is public, static and writable, and the constructor reads it at creation time.
        /// Changing it changes the id of every instance built afterwards, not of existing ones.
        /// </summary>
        public static ushort static_id = 4950; 

        /// <summary>
        /// The class keeps this field separately from m_Info, and nothing here ties the two
        /// together; m_Info stays 100 long whatever this holds.
        /// </summary>
        public int m_Count;
        public HeaderProto.SEventNPCTaskConfig[] m_Info;

        public SC_EVENT_NPCTASK_ALL_NTF()
        {
            id = static_id;
            // The capacity of 100 matches count 100 in GetDesc. If either is changed alone, the
            // descriptor no longer agrees with the actual array length.
            m_Info = new HeaderProto.SEventNPCTaskConfig[100];
        }

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] dummy = new MemberInfo[2];
            dummy[0].name = "Count";
            dummy[0].type = MemberInfo.MIType.eInt;
            dummy[0].size = 4;
            dummy[0].count = 0;
            dummy[1].name = "Info";
            dummy[1].type = MemberInfo.MIType.eMessage;
            dummy[1].size = 0;
            dummy[1].count = 100;
            return dummy;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Count;
                case 1:
                    // This returns the array reference itself, not a copy, so writes made through
                    // the result change this message's contents.
                    return m_Info;
            }
            return 0;
        }
    }
    public class SC_EVENT_NPCTASK_OPEN_NTF : CMessage
    {
        public static ushort static_id = 4951; 

        /// <summary>
        /// Info is created at declaration, so a freshly constructed message already holds an Info
        /// value before the constructor body runs.
        /// </summary>
        public HeaderProto.SEventNPCTaskConfig m_Info = new HeaderProto.SEventNPCTaskConfig();

        public SC_EVENT_NPCTASK_OPEN_NTF()
        {
            id = static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] dummy = new MemberInfo[1];
            dummy[0].name = "Info";
            dummy[0].type = MemberInfo.MIType.eMessage;
            dummy[0].size = 0;
            // Count 0 here marks Info as one embedded config, unlike the 100-element array of the
            // same type in SC_EVENT_NPCTASK_ALL_NTF.
            dummy[0].count = 0;
            return dummy;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Info;
            }
            return 0;
        }
    }
    public class SC_EVENT_NPCTASK_CLOSE_NTF : CMessage
    {
        public static ushort static_id = 4952; 

        /// <summary>
        /// This message carries only an int index and, unlike SC_EVENT_NPCTASK_OPEN_NTF, no config
        /// body.
        /// </summary>
        public int m_Index;

        public SC_EVENT_NPCTASK_CLOSE_NTF()
        {
            id = static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] dummy = new MemberInfo[1];
            dummy[0].name = "Index";
            dummy[0].type = MemberInfo.MIType.eInt;
            dummy[0].size = 4;
            dummy[0].count = 0;
            return dummy;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Index;
            }
            return 0;
        }
    }
    /// <summary>
    /// This is the element type of SC_EVENT_NPCTASK_UPDATE_NTF's array and pairs an index with a
    /// progress value. It has no static_id, and its constructor sets no id, unlike the top-level
    /// messages.
    /// </summary>
    public class SEventNpcTaskProgress : CMessage
    {
        public int m_Index;
        public int m_Progress;

        public SEventNpcTaskProgress()
        {
        }

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] dummy = new MemberInfo[2];
            dummy[0].name = "Index";
            dummy[0].type = MemberInfo.MIType.eInt;
            dummy[0].size = 4;
            dummy[0].count = 0;
            dummy[1].name = "Progress";
            dummy[1].type = MemberInfo.MIType.eInt;
            dummy[1].size = 4;
            dummy[1].count = 0;
            return dummy;
        }

        /// <summary>
        /// This uses the same index scheme as the top-level messages: 0 is Index and 1 is Progress,
        /// and any other index yields 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Index;
                case 1:
                    return m_Progress;
            }
            return 0;
        }
    }
    public class SC_EVENT_NPCTASK_UPDATE_NTF : CMessage
    {
        public static ushort static_id = 4953; 

        public int m_Count;
        public SEventNpcTaskProgress[] m_Info;

        public SC_EVENT_NPCTASK_UPDATE_NTF()
        {
            id = static_id;
            // SEventNpcTaskProgress is a class, so all 100 slots start as null. Nothing in this
            // class creates the elements.
            m_Info = new SEventNpcTaskProgress[100];
        }

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] dummy = new MemberInfo[2];
            dummy[0].name = "Count";
            dummy[0].type = MemberInfo.MIType.eInt;
            dummy[0].size = 4;
            dummy[0].count = 0;
            dummy[1].name = "Info";
            dummy[1].type = MemberInfo.MIType.eMessage;
            dummy[1].size = 0;
            // The element type is eMessage with size 0, and only the count gives the length, in
            // contrast to int arrays, which state a per-element size of 4.
            dummy[1].count = 100;
            return dummy;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Count;
                case 1:
                    return m_Info;
            }
            return 0;
        }
    }
    /// <summary>
    /// This is a request carrying a single int index. Its id, 4954, is immediately followed by
    /// SC_EVENT_NPCTASK_COMPLETE_ACK's 4955.
    /// </summary>
    public class CS_EVENT_NPCTASK_COMPLETE_REQ : CMessage
    {
        public static ushort static_id = 4954; 

        public int m_Index;

        public CS_EVENT_NPCTASK_COMPLETE_REQ()
        {
            id = static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] dummy = new MemberInfo[1];
            dummy[0].name = "Index";
            dummy[0].type = MemberInfo.MIType.eInt;
            dummy[0].size = 4;
            dummy[0].count = 0;
            return dummy;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Index;
            }
            return 0;
        }
    }
    public class SC_EVENT_NPCTASK_COMPLETE_ACK : CMessage
    {
        public static ushort static_id = 4955; 

        /// <summary>
        /// This is the only field, so GetDesc has one entry, and index 0 is the only one that
        /// returns it.
        /// </summary>
        public int m_ResultCode;

        public SC_EVENT_NPCTASK_COMPLETE_ACK()
        {
            id = static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] dummy = new MemberInfo[1];
            dummy[0].name = "ResultCode";
            dummy[0].type = MemberInfo.MIType.eInt;
            dummy[0].size = 4;
            dummy[0].count = 0;
            return dummy;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_ResultCode;
            }
            return 0;
        }
    }
    /// <summary>
    /// This has the same one-int layout as CS_EVENT_NPCTASK_COMPLETE_REQ and differs from it only
    /// in id (4956 against 4954).
    /// </summary>
    public class CS_EVENT_NPCTASK_REMOVE_NTF : CMessage
    {
        public static ushort static_id = 4956; 

        public int m_Index;

        public CS_EVENT_NPCTASK_REMOVE_NTF()
        {
            id = static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] dummy = new MemberInfo[1];
            dummy[0].name = "Index";
            dummy[0].type = MemberInfo.MIType.eInt;
            dummy[0].size = 4;
            dummy[0].count = 0;
            return dummy;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Index;
            }
            return 0;
        }
    }

}
#endregion //!Npc New Task



#region Avatar picbook

public partial class CliProto
{
    /// <summary>
    /// This class declares no fields and overrides neither GetDesc nor GetMemberValue, so beyond
    /// its id it has only what CMessage provides.
    /// </summary>
    public class CS_AVATAR_PICBOOK_REQ : CMessage
    {
        public static ushort static_id = 2188; 

        public CS_AVATAR_PICBOOK_REQ()
        {
            id = static_id;
        }

    }
    public class SC_AVATAR_PICBOOK_ACK : CMessage
    {
        public static ushort static_id = 2189; 

        public int m_AvatarCnt;
        public int[] m_AvatarID;

        public SC_AVATAR_PICBOOK_ACK()
        {
            id = static_id;
            // The length of 1000 is ten times that of the other arrays here and must stay equal to
            // count 1000 in GetDesc. At 4 bytes per int, the full array holds 4 * 1000 = 4000
            // bytes of data.
            m_AvatarID = new int[1000];
        }

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] dummy = new MemberInfo[2];
            dummy[0].name = "AvatarCnt";
            dummy[0].type = MemberInfo.MIType.eInt;
            dummy[0].size = 4;
            dummy[0].count = 0;
            dummy[1].name = "AvatarID";
            // This array has a primitive element type, so the entry states eInt with size 4 per
            // element and puts the array length in count.
            dummy[1].type = MemberInfo.MIType.eInt;
            dummy[1].size = 4;
            dummy[1].count = 1000;
            return dummy;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_AvatarCnt;
                case 1:
                    return m_AvatarID;
            }
            return 0;
        }
    }

}
#endregion //!Avatar picbook


#region Emoticon

public partial class CliProto
{
    public class SC_EMOTICON_LIST_NTF : CMessage
    {
        public static ushort static_id = 4970; 

        public int m_Count;
        public int[] m_Emoticons;

        public SC_EMOTICON_LIST_NTF()
        {
            id = static_id;
            // The int slots default to 0, so any entry past those written reads as 0.
            m_Emoticons = new int[100];
        }

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] dummy = new MemberInfo[2];
            dummy[0].name = "Count";
            dummy[0].type = MemberInfo.MIType.eInt;
            dummy[0].size = 4;
            dummy[0].count = 0;
            dummy[1].name = "Emoticons";
            dummy[1].type = MemberInfo.MIType.eInt;
            dummy[1].size = 4;
            dummy[1].count = 100;
            // Count 100 must match the allocation in the constructor, as with the other arrays
            // here.
            return dummy;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Count;
                case 1:
                    return m_Emoticons;
            }
            return 0;
        }
    }
    public class CS_EMOTICON_BUY_REQ : CMessage
    {	
        public static ushort static_id = 4971; 

        public int m_Index;

        public CS_EMOTICON_BUY_REQ()
        {
            id = static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] dummy = new MemberInfo[1];
            dummy[0].name = "Index";
            dummy[0].type = MemberInfo.MIType.eInt;
            dummy[0].size = 4;
            dummy[0].count = 0;
            return dummy;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Index;
            }
            return 0;
        }
    }

    public class SC_EMOTICON_BUY_ACK : CMessage
    {
        public static ushort static_id = 4972; 

        public int m_ResultCode;
        /// <summary>
        /// Index is returned alongside ResultCode, at position 1 after it, so the response repeats
        /// the index that was asked about.
        /// </summary>
        public int m_Index;

        public SC_EMOTICON_BUY_ACK()
        {
            id = static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] dummy = new MemberInfo[2];
            dummy[0].name = "ResultCode";
            dummy[0].type = MemberInfo.MIType.eInt;
            dummy[0].size = 4;
            dummy[0].count = 0;
            dummy[1].name = "Index";
            dummy[1].type = MemberInfo.MIType.eInt;
            dummy[1].size = 4;
            dummy[1].count = 0;
            return dummy;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_ResultCode;
                case 1:
                    return m_Index;
            }
            return 0;
        }
    }
    /// <summary>
    /// This is the element type for both emoticon page messages and pairs an Index with a Pos. Like
    /// SEventNpcTaskProgress, it has no static_id and sets no id.
    /// </summary>
    public class SEMOTICON : CMessage
    {
        public int m_Index;
        public int m_Pos;

        public SEMOTICON()
        {
        }

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] dummy = new MemberInfo[2];
            dummy[0].name = "Index";
            dummy[0].type = MemberInfo.MIType.eInt;
            dummy[0].size = 4;
            dummy[0].count = 0;
            dummy[1].name = "Pos";
            dummy[1].type = MemberInfo.MIType.eInt;
            dummy[1].size = 4;
            dummy[1].count = 0;
            return dummy;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Index;
                case 1:
                    return m_Pos;
            }
            return 0;
        }
    }
    public class SC_EMOTICON_PAGE_NTF : CMessage
    {
        public static ushort static_id = 4973; 

        public int m_CurPage;
        public int m_Count;
        public SEMOTICON[] m_Emoticon;

        public SC_EMOTICON_PAGE_NTF()
        {
            id = static_id;
            // SEMOTICON is a class, so all 100 slots start as null until elements are assigned.
            m_Emoticon = new SEMOTICON[100];
        }

        /// <summary>
        /// There are three entries: two leading ints, then the message array at index 2, which
        /// GetMemberValue returns as the array reference.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] dummy = new MemberInfo[3];
            dummy[0].name = "CurPage";
            dummy[0].type = MemberInfo.MIType.eInt;
            dummy[0].size = 4;
            dummy[0].count = 0;
            dummy[1].name = "Count";
            dummy[1].type = MemberInfo.MIType.eInt;
            dummy[1].size = 4;
            dummy[1].count = 0;
            dummy[2].name = "Emoticon";
            dummy[2].type = MemberInfo.MIType.eMessage;
            dummy[2].size = 0;
            dummy[2].count = 100;
            return dummy;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_CurPage;
                case 1:
                    return m_Count;
                case 2:
                    return m_Emoticon;
            }
            return 0;
        }
    }
    /// <summary>
    /// The field names, types, order and capacities match SC_EMOTICON_PAGE_NTF exactly; the two
    /// differ only in id, 4974 against 4973.
    /// </summary>
    public class CS_EMOTICON_PAGE_UPDATE_NTF : CMessage
    {
        public static ushort static_id = 4974; 

        public int m_CurPage;

        public int m_Count;

        public SEMOTICON[] m_Emoticon;

        public CS_EMOTICON_PAGE_UPDATE_NTF()
        {
            id = static_id;
            m_Emoticon = new SEMOTICON[100];
        }

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] dummy = new MemberInfo[3];

            dummy[0].name = "CurPage";
            dummy[0].type = MemberInfo.MIType.eInt;
            dummy[0].size = 4;
            dummy[0].count = 0;
            dummy[1].name = "Count";
            dummy[1].type = MemberInfo.MIType.eInt;
            dummy[1].size = 4;
            dummy[1].count = 0;
            dummy[2].name = "Emoticon";
            dummy[2].type = MemberInfo.MIType.eMessage;
            dummy[2].size = 0;
            dummy[2].count = 100;

            return dummy;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_CurPage;
                case 1:
                    return m_Count;
                case 2:
                    return m_Emoticon;
            }

            // Any index past 2 returns a boxed int 0.
            return 0;
        }
    }

}

#endregion //!Emoticon




#region StageRankList
public partial class CliProto
{
    public class CS_STAGE_RANK_LIST_REQ : CMessage
    {
        public static ushort static_id = 5001; 
        /// <summary>
        /// This is a 64-bit unsigned field, so its descriptor uses eUInt64 with size 8 instead of
        /// the 4 used for int fields.
        /// </summary>
        public ulong m_RoleDBID;
        public int m_StageID;
        
        /// <summary>
        /// This field is private and absent from both GetDesc and GetMemberValue, so
        /// descriptor-driven access never sees it; GetA is its only reader in this class.
        /// </summary>
        private int m_ValueA;

        #region OPERATOR
        public CS_STAGE_RANK_LIST_REQ()
        {
            id = static_id;
        
        }
        /// <summary>
        /// The descriptor lists two entries and leaves out m_ValueA. RoleDBID is index 0 and
        /// StageID is index 1.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] dummy = new MemberInfo[2];
            dummy[0].name = "RoleDBID";
            dummy[0].type = MemberInfo.MIType.eUInt64;
            dummy[0].size = 8;
            dummy[0].count = 0;
            dummy[1].name = "StageID";
            dummy[1].type = MemberInfo.MIType.eInt;
            dummy[1].size = 4;
            dummy[1].count = 0;
            return dummy;
        }
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    // The ulong is boxed as a ulong, while the fallback below boxes an int 0, so
                    // the runtime type of the result depends on the index.
                    return m_RoleDBID;
                case 1:
                    return m_StageID;
            }
            return 0;
        }
        #endregion // OPERATOR
        public int GetA()
        {
            return m_ValueA;
        }
    }

    public class SC_STAGE_RANK_LIST_ACK : CMessage
    {
        public static ushort static_id = 5002; 
        public ulong m_RoleDBID;
        public int m_Count;
        /// <summary>
        /// HeaderProto.SS_STAGE_RANK elements fill a fixed 100-slot array, matching count 100 in
        /// GetDesc.
        /// </summary>
        public HeaderProto.SS_STAGE_RANK[] m_RankList;

        #region OPERATOR
        public SC_STAGE_RANK_LIST_ACK()
        {
            id = static_id;
            m_RankList = new HeaderProto.SS_STAGE_RANK[100];
        }
        /// <summary>
        /// RoleDBID leads at index 0, as in CS_STAGE_RANK_LIST_REQ, followed by Count and RankList,
        /// which match GetMemberValue cases 1 and 2.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] dummy = new MemberInfo[3];
            dummy[0].name = "RoleDBID";
            dummy[0].type = MemberInfo.MIType.eUInt64;
            dummy[0].size = 8;
            dummy[0].count = 0;
            dummy[1].name = "Count";
            dummy[1].type = MemberInfo.MIType.eInt;
            dummy[1].size = 4;
            dummy[1].count = 0;
            dummy[2].name = "RankList";
            dummy[2].type = MemberInfo.MIType.eMessage;
            dummy[2].size = 0;
            dummy[2].count = 100;
            return dummy;
        }
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_RoleDBID;
                case 1:
                    return m_Count;
                case 2:
                    return m_RankList;
            }
            // Any index beyond 2 returns a boxed int 0, as in every other message here.
            return 0;
        }
        #endregion // OPERATOR
    }

}
#endregion //StageRankList
