/*
 * Defines fixed-layout protocol messages for scene switching, kick-out, broadcast, server data
 * loading, GM level, role renaming, system locks and level play, all nested in CliProto and
 * deriving from CMessage. Each type describes itself in two parallel ways: GetDesc returns an
 * ordered MemberInfo array giving each member's name, type tag, element size and array count, and
 * GetMemberValue(i) returns the member that desc[i] describes, boxed as object. Because the two
 * methods share one index space, their orders must agree, and every array a constructor allocates
 * must have the length its desc entry declares. Classes that declare a static_id copy it into the
 * inherited id when constructed. Types without an id, such as SDropInfo and SMonsterInfo, appear
 * here as eMessage members or elements of other messages.
 */
using System;
using System.Collections.Generic;

public partial class CliProto
{
    public partial class GSPKG_SWITCHSCENE_REQ : CMessage
    {
        /// <summary>
        /// Lists the two members as 4-byte unsigned integers with count 0, where count 0 marks a
        /// single value and a nonzero count marks a fixed-length array. Each slot is written in
        /// place without being constructed first, which relies on MemberInfo being a value type.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            // The array length must equal the number of indices GetMemberValue handles, here 2 for
            // indices 0 and 1.
            MemberInfo[] desc = new MemberInfo[2];
            desc[0].name = "SceneTemplateID";
            desc[0].type = MemberInfo.MIType.eUInt;
            desc[0].size = 4;
            desc[0].count = 0;
            desc[1].name = "SceneID";
            desc[1].type = MemberInfo.MIType.eUInt;
            desc[1].size = 4;
            desc[1].count = 0;
            return desc;
        }

        /// <summary>
        /// Returns m_SceneTemplateID for index 0 and m_SceneID for index 1, matching the desc
        /// order, each boxed as uint.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_SceneTemplateID;
                case 1:
                    return m_SceneID;
            }

            // Any other index, negative ones included, falls through to a boxed int 0; for
            // example, GetMemberValue(2) yields (int)0, not a uint.
            return 0;
        }
    }
    /// <summary>
    /// Carries a signed error code followed by the template and scene identifiers as unsigned
    /// 4-byte values.
    /// </summary>
    public class GSPKG_SWITCHSCENE_ACK : CMessage
    {
        public GSPKG_SWITCHSCENE_ACK()
        {
            // Copies the class-wide message number into the inherited id, so each instance carries
            // the number that identifies its type.
            id = static_id;
        }

        /// <summary>
        /// Public and not readonly: changing it affects only instances constructed afterwards,
        /// because constructors copy the value rather than reading it later.
        /// </summary>
        public static ushort static_id = 1248;

        public int m_ErrCode;
        public uint m_SceneTemplateID;
        public uint m_SceneID;
        /// <summary>
        /// ErrCode is tagged eInt (signed, 4 bytes) to match its int field, while both identifiers
        /// are eUInt; each tag corresponds to the CLR type GetMemberValue boxes at that index.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] desc = new MemberInfo[3];
            desc[0].name = "ErrCode";
            desc[0].type = MemberInfo.MIType.eInt;
            desc[0].size = 4;
            desc[0].count = 0;
            desc[1].name = "SceneTemplateID";
            desc[1].type = MemberInfo.MIType.eUInt;
            desc[1].size = 4;
            desc[1].count = 0;
            desc[2].name = "SceneID";
            desc[2].type = MemberInfo.MIType.eUInt;
            desc[2].size = 4;
            desc[2].count = 0;
            return desc;
        }

        /// <summary>
        /// Index 0 boxes an int and indices 1 and 2 box uints, in the same order GetDesc lists
        /// them.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_ErrCode;
                case 1:
                    return m_SceneTemplateID;
                case 2:
                    return m_SceneID;
            }

            // An unknown index yields boxed int 0, which can look the same as a real zero ErrCode
            // at index 0.
            return 0;
        }
    }
    public class GSPKG_KICKOUT_NTF : CMessage
    {
        public GSPKG_KICKOUT_NTF()
        {
            id = static_id;
            // Fixed 255-byte buffer; this allocation and the desc count of 255 must change
            // together so the described length matches the array returned.
            m_ErrString = new byte[255];
        }

        public static ushort static_id = 1231;

        public int m_ErrCode;
        public byte[] m_ErrString;
        /// <summary>
        /// ErrCode comes first, then the byte buffer, giving indices 0 and 1.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] desc = new MemberInfo[2];
            desc[0].name = "ErrCode";
            desc[0].type = MemberInfo.MIType.eInt;
            desc[0].size = 4;
            desc[0].count = 0;
            desc[1].name = "ErrString";
            // A byte array is described by tag eByte, size 1 and count 255 rather than as a
            // string, so any text is held as raw bytes.
            desc[1].type = MemberInfo.MIType.eByte;
            desc[1].size = 1;
            desc[1].count = 255;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_ErrCode;
                case 1:
                    // Returns the array reference itself, so a caller writing into it changes this
                    // message's buffer.
                    return m_ErrString;
            }

            return 0;
        }
    }
    public class GSPKG_MSG_BROADCAST : CMessage
    {
        public GSPKG_MSG_BROADCAST()
        {
            id = static_id;
            // 1024 * 4 = 4096 ushort slots are allocated for IDs; m_IDCount is a separate scalar,
            // and nothing in this class ties it to how many slots hold values.
            m_ID = new ushort[1024 * 4];
            // 2015 * 1024 = 2,063,360 bytes are allocated with each new instance, whatever value
            // m_MsgBufLen holds.
            m_MsgBuf = new byte[2015 * 1024];
        }

        public static ushort static_id = 1232;

        public ushort m_IDCount;
        public ushort[] m_ID;
        public ushort m_MsgBufLen;
        public byte[] m_MsgBuf;
        public override MemberInfo[] GetDesc()
        {
            // Four members in order: IDCount, the ID array, MsgBufLen, then the byte buffer; each
            // length-style scalar is listed directly before the array with the same name stem.
            MemberInfo[] desc = new MemberInfo[4];
            desc[0].name = "IDCount";
            desc[0].type = MemberInfo.MIType.eUShort;
            desc[0].size = 2;
            desc[0].count = 0;
            desc[1].name = "ID";
            desc[1].type = MemberInfo.MIType.eUShort;
            desc[1].size = 2;
            // Repeats the constructor's expression 1024 * 4 so the declared count and the
            // allocated length (4096) stay equal.
            desc[1].count = 1024 * 4;
            desc[2].name = "MsgBufLen";
            desc[2].type = MemberInfo.MIType.eUShort;
            desc[2].size = 2;
            desc[2].count = 0;
            desc[3].name = "MsgBuf";
            desc[3].type = MemberInfo.MIType.eByte;
            desc[3].size = 1;
            // Same expression as the constructor, 2015 * 1024, so the described count is 2,063,360
            // single-byte elements.
            desc[3].count = 2015 * 1024;
            return desc;
        }

        /// <summary>
        /// Cases 1 and 3 return the live arrays by reference; cases 0 and 2 box ushort scalars.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_IDCount;
                case 1:
                    return m_ID;
                case 2:
                    return m_MsgBufLen;
                case 3:
                    return m_MsgBuf;
            }

            return 0;
        }
    }
    public class GSPKG_LOAD_GSDATA_NTF : CMessage
    {
        public GSPKG_LOAD_GSDATA_NTF()
        {
            id = static_id;
            // Each instance allocates a 100000-byte buffer up front, matching the count in
            // GetDesc.
            m_XmlData = new byte[100000];
        }

        public static ushort static_id = 1242;

        public int m_Count;
        public byte[] m_XmlData;
        public override MemberInfo[] GetDesc()
        {
            // A signed Count at index 0 and the 100000-byte XmlData buffer at index 1.
            MemberInfo[] desc = new MemberInfo[2];
            desc[0].name = "Count";
            desc[0].type = MemberInfo.MIType.eInt;
            desc[0].size = 4;
            desc[0].count = 0;
            desc[1].name = "XmlData";
            desc[1].type = MemberInfo.MIType.eByte;
            desc[1].size = 1;
            desc[1].count = 100000;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Count;
                case 1:
                    return m_XmlData;
            }

            return 0;
        }
    }
    public class GSPKG_UPDATEGMLEVEL_NTF : CMessage
    {
        public GSPKG_UPDATEGMLEVEL_NTF()
        {
            id = static_id;
        }

        public static ushort static_id = 1246;

        public ulong m_DigitID;
        public byte m_GMLevel;
        /// <summary>
        /// DigitID is an unsigned 64-bit value (eUInt64, size 8); GMLevel is one byte with count 0,
        /// so it is a single value, unlike ErrString where eByte with count 255 describes a buffer.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] desc = new MemberInfo[2];
            desc[0].name = "DigitID";
            desc[0].type = MemberInfo.MIType.eUInt64;
            desc[0].size = 8;
            desc[0].count = 0;
            desc[1].name = "GMLevel";
            desc[1].type = MemberInfo.MIType.eByte;
            desc[1].size = 1;
            desc[1].count = 0;
            return desc;
        }

        /// <summary>
        /// Index 0 boxes a ulong and index 1 boxes a byte.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_DigitID;
                case 1:
                    return m_GMLevel;
            }

            return 0;
        }
    }
    public class GSPKG_CHANGEROLENAME_REQ : CMessage
    {
        public GSPKG_CHANGEROLENAME_REQ()
        {
            id = static_id;
            // Buffer length comes from LG_SIG_LEN, resolved from the enclosing scope; the
            // constructor and the desc count both use it, so editing the constant keeps them
            // equal.
            m_NewRoleName = new byte[LG_SIG_LEN];
        }

        public static ushort static_id = 1249;

        public ulong m_DBID;
        public byte[] m_NewRoleName;
        public override MemberInfo[] GetDesc()
        {
            // DBID as an unsigned 64-bit value, then the name buffer of LG_SIG_LEN bytes.
            MemberInfo[] desc = new MemberInfo[2];
            desc[0].name = "DBID";
            desc[0].type = MemberInfo.MIType.eUInt64;
            desc[0].size = 8;
            desc[0].count = 0;
            desc[1].name = "NewRoleName";
            desc[1].type = MemberInfo.MIType.eByte;
            desc[1].size = 1;
            desc[1].count = LG_SIG_LEN;
            return desc;
        }

        /// <summary>
        /// Returns the boxed DBID for index 0 and the name array reference for index 1.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_DBID;
                case 1:
                    return m_NewRoleName;
            }

            return 0;
        }
    }
    public class GSPKG_CHANGEROLENAME_ACK : CMessage
    {
        public GSPKG_CHANGEROLENAME_ACK()
        {
            id = static_id;
            // Uses the same LG_SIG_LEN length as the request, so a name buffer can be copied
            // between the two without resizing.
            m_NewRoleName = new byte[LG_SIG_LEN];
        }

        public static ushort static_id = 1250;

        public int m_ErrCode;
        public ulong m_DBID;
        public byte[] m_NewRoleName;
        public override MemberInfo[] GetDesc()
        {
            // Same DBID and name layout as the rename request, with a signed ErrCode inserted
            // first, which moves DBID to index 1 and the name to index 2.
            MemberInfo[] desc = new MemberInfo[3];
            desc[0].name = "ErrCode";
            desc[0].type = MemberInfo.MIType.eInt;
            desc[0].size = 4;
            desc[0].count = 0;
            desc[1].name = "DBID";
            desc[1].type = MemberInfo.MIType.eUInt64;
            desc[1].size = 8;
            desc[1].count = 0;
            desc[2].name = "NewRoleName";
            desc[2].type = MemberInfo.MIType.eByte;
            desc[2].size = 1;
            desc[2].count = LG_SIG_LEN;
            return desc;
        }

        /// <summary>
        /// Index positions are one higher than in the request for DBID and the name because ErrCode
        /// takes index 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_ErrCode;
                case 1:
                    return m_DBID;
                case 2:
                    return m_NewRoleName;
            }

            return 0;
        }
    }
    public class GSPKG_CHANGEROLENAME_NTF : CMessage
    {
        public GSPKG_CHANGEROLENAME_NTF()
        {
            id = static_id;
            // Same LG_SIG_LEN buffer as the request and answer.
            m_NewRoleName = new byte[LG_SIG_LEN];
        }

        public static ushort static_id = 1251;

        public ulong m_DBID;
        public byte[] m_NewRoleName;
        public override MemberInfo[] GetDesc()
        {
            // Identical member layout to the rename request; only the message number differs
            // (1251).
            MemberInfo[] desc = new MemberInfo[2];
            desc[0].name = "DBID";
            desc[0].type = MemberInfo.MIType.eUInt64;
            desc[0].size = 8;
            desc[0].count = 0;
            desc[1].name = "NewRoleName";
            desc[1].type = MemberInfo.MIType.eByte;
            desc[1].size = 1;
            desc[1].count = LG_SIG_LEN;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_DBID;
                case 1:
                    return m_NewRoleName;
            }

            return 0;
        }
    }
    public class SC_ERROR_NTF : CMessage
    {
        public SC_ERROR_NTF()
        {
            id = static_id;
        }

        public static ushort static_id = 2050;

        /// <summary>
        /// Created inline, so the nested member is non-null from construction and GetMemberValue(0)
        /// returns a live object.
        /// </summary>
        public HeaderProto.SError m_Data = new HeaderProto.SError();
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] desc = new MemberInfo[1];
            desc[0].name = "Data";
            // An eMessage entry with size 0 and count 0 describes one nested message rather than a
            // fixed-width scalar.
            desc[0].type = MemberInfo.MIType.eMessage;
            desc[0].size = 0;
            desc[0].count = 0;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Data;
            }

            return 0;
        }
    }
    public class SC_SYSLOCKINFO_NTF : CMessage
    {
        public SC_SYSLOCKINFO_NTF()
        {
            id = static_id;
            // Room for 100 entries, matching the desc count of 100; m_Count is a separate signed
            // field at index 0.
            m_List = new HeaderProto.SSyslockConfig[100];
        }

        public static ushort static_id = 2060;

        public int m_Count;
        public HeaderProto.SSyslockConfig[] m_List;
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] desc = new MemberInfo[2];
            desc[0].name = "Count";
            desc[0].type = MemberInfo.MIType.eInt;
            desc[0].size = 4;
            desc[0].count = 0;
            desc[1].name = "List";
            // A count of 100 with the eMessage tag describes a fixed-length array of nested
            // entries rather than a single one.
            desc[1].type = MemberInfo.MIType.eMessage;
            desc[1].size = 0;
            desc[1].count = 100;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Count;
                case 1:
                    return m_List;
            }

            return 0;
        }
    }
    public class SC_SYSLOCKERROR_NTF : CMessage
    {
        public SC_SYSLOCKERROR_NTF()
        {
            id = static_id;
        }

        public static ushort static_id = 2061;

        public int m_SysLockID;
        /// <summary>
        /// One signed 4-byte member; any index other than 0 in GetMemberValue returns boxed int 0.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] desc = new MemberInfo[1];
            desc[0].name = "SysLockID";
            desc[0].type = MemberInfo.MIType.eInt;
            desc[0].size = 4;
            desc[0].count = 0;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_SysLockID;
            }

            return 0;
        }
    }
    public class SC_LEVEL_INFO : CMessage
    {
        public SC_LEVEL_INFO()
        {
            id = static_id;
            // 32 * 16 = 512 level entries, 64 battle entries and 128 * 2 = 256 box ids are
            // allocated for each instance.
            m_Info = new HeaderProto.SLevelInfo[32 * 16];
            m_BtInfo = new HeaderProto.SBattleInfo[64];
            m_GotBattleBox = new uint[128 * 2];
        }

        public static ushort static_id = 2014;

        public uint m_Count;
        public HeaderProto.SLevelInfo[] m_Info;
        public uint m_BattleCount;
        public HeaderProto.SBattleInfo[] m_BtInfo;
        public uint m_BoxCount;
        public uint[] m_GotBattleBox;
        public override MemberInfo[] GetDesc()
        {
            // Three count-and-array pairs in order: Count then Info, BattleCount then BtInfo,
            // BoxCount then GotBattleBox; GetMemberValue uses the same indices 0 to 5.
            MemberInfo[] desc = new MemberInfo[6];
            desc[0].name = "Count";
            desc[0].type = MemberInfo.MIType.eUInt;
            desc[0].size = 4;
            desc[0].count = 0;
            desc[1].name = "Info";
            desc[1].type = MemberInfo.MIType.eMessage;
            desc[1].size = 0;
            // Repeats 32 * 16 from the constructor so the declared count stays 512.
            desc[1].count = 32 * 16;
            desc[2].name = "BattleCount";
            desc[2].type = MemberInfo.MIType.eUInt;
            desc[2].size = 4;
            desc[2].count = 0;
            desc[3].name = "BtInfo";
            desc[3].type = MemberInfo.MIType.eMessage;
            desc[3].size = 0;
            desc[3].count = 64;
            desc[4].name = "BoxCount";
            desc[4].type = MemberInfo.MIType.eUInt;
            desc[4].size = 4;
            desc[4].count = 0;
            desc[5].name = "GotBattleBox";
            // GotBattleBox is an array of plain uints (size 4, count 256), not of nested messages,
            // so it carries the eUInt tag.
            desc[5].type = MemberInfo.MIType.eUInt;
            desc[5].size = 4;
            desc[5].count = 128 * 2;
            return desc;
        }

        /// <summary>
        /// Even indices box uint counters; odd indices return the three arrays by reference.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Count;
                case 1:
                    return m_Info;
                case 2:
                    return m_BattleCount;
                case 3:
                    return m_BtInfo;
                case 4:
                    return m_BoxCount;
                case 5:
                    return m_GotBattleBox;
            }

            return 0;
        }
    }
    public class CS_LEVEL_REQ : CMessage
    {
        public CS_LEVEL_REQ()
        {
            id = static_id;
        }

        public static ushort static_id = 2006;

        public byte m_LevelBattleType;
        public uint m_LevelID;
        public uint m_BuffID;
        public ulong m_AbyssDBID;
        public uint m_FriendPetID;
        public byte m_QuickEnd;
        public override MemberInfo[] GetDesc()
        {
            // Six scalars of mixed widths, 1, 4, 4, 8, 4 and 1 bytes; the declared sizes sum to
            // 22.
            MemberInfo[] desc = new MemberInfo[6];
            desc[0].name = "LevelBattleType";
            desc[0].type = MemberInfo.MIType.eByte;
            desc[0].size = 1;
            desc[0].count = 0;
            desc[1].name = "LevelID";
            desc[1].type = MemberInfo.MIType.eUInt;
            desc[1].size = 4;
            desc[1].count = 0;
            desc[2].name = "BuffID";
            desc[2].type = MemberInfo.MIType.eUInt;
            desc[2].size = 4;
            desc[2].count = 0;
            desc[3].name = "AbyssDBID";
            // AbyssDBID is the only 64-bit member here, tagged eUInt64 with size 8 to match its
            // ulong field.
            desc[3].type = MemberInfo.MIType.eUInt64;
            desc[3].size = 8;
            desc[3].count = 0;
            desc[4].name = "FriendPetID";
            desc[4].type = MemberInfo.MIType.eUInt;
            desc[4].size = 4;
            desc[4].count = 0;
            desc[5].name = "QuickEnd";
            desc[5].type = MemberInfo.MIType.eByte;
            desc[5].size = 1;
            desc[5].count = 0;
            return desc;
        }

        /// <summary>
        /// Cases 0 and 5 box bytes, case 3 a ulong, the rest uints, in desc order.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_LevelBattleType;
                case 1:
                    return m_LevelID;
                case 2:
                    return m_BuffID;
                case 3:
                    return m_AbyssDBID;
                case 4:
                    return m_FriendPetID;
                case 5:
                    return m_QuickEnd;
            }

            return 0;
        }
    }
    public class CS_GET_BATTLE_BOX_REQ : CMessage
    {
        public CS_GET_BATTLE_BOX_REQ()
        {
            id = static_id;
        }

        public static ushort static_id = 2015;

        public uint m_BattleboxID;
        public override MemberInfo[] GetDesc()
        {
            // A single unsigned 4-byte identifier at index 0.
            MemberInfo[] desc = new MemberInfo[1];
            desc[0].name = "BattleboxID";
            desc[0].type = MemberInfo.MIType.eUInt;
            desc[0].size = 4;
            desc[0].count = 0;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_BattleboxID;
            }

            return 0;
        }
    }
    public class SC_GET_BATTLE_BOX_ACK : CMessage
    {
        public SC_GET_BATTLE_BOX_ACK()
        {
            id = static_id;
        }

        public static ushort static_id = 2016;

        public uint m_BattleboxID;
        public byte m_Result;
        public override MemberInfo[] GetDesc()
        {
            // The box identifier at index 0 and a one-byte Result at index 1, count 0 marking it
            // as a single value.
            MemberInfo[] desc = new MemberInfo[2];
            desc[0].name = "BattleboxID";
            desc[0].type = MemberInfo.MIType.eUInt;
            desc[0].size = 4;
            desc[0].count = 0;
            desc[1].name = "Result";
            desc[1].type = MemberInfo.MIType.eByte;
            desc[1].size = 1;
            desc[1].count = 0;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_BattleboxID;
                case 1:
                    return m_Result;
            }

            return 0;
        }
    }
    public class SC_BATTLE_GOT_STAR_NTF : CMessage
    {
        public SC_BATTLE_GOT_STAR_NTF()
        {
            id = static_id;
        }

        public static ushort static_id = 2017;

        public uint m_BattleID;
        public uint m_GotStar;
        public override MemberInfo[] GetDesc()
        {
            // Two unsigned 4-byte values, BattleID at index 0 and GotStar at index 1.
            MemberInfo[] desc = new MemberInfo[2];
            desc[0].name = "BattleID";
            desc[0].type = MemberInfo.MIType.eUInt;
            desc[0].size = 4;
            desc[0].count = 0;
            desc[1].name = "GotStar";
            desc[1].type = MemberInfo.MIType.eUInt;
            desc[1].size = 4;
            desc[1].count = 0;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_BattleID;
                case 1:
                    return m_GotStar;
            }

            return 0;
        }
    }
    /// <summary>
    /// A nested record of an unsigned template id and a signed count; it sets no message id and is
    /// used in this file as the element type of SDropInfoList, SDropInfos and CS_LEVEL_RESULT_NTF.
    /// </summary>
    public class SDropInfo : CMessage
    {
        public uint m_TemplateID;
        public int m_Count;
        public SDropInfo()
        {
        }

        public override MemberInfo[] GetDesc()
        {
            // TemplateID is tagged eUInt and Count eInt, matching the uint and int fields.
            MemberInfo[] desc = new MemberInfo[2];
            desc[0].name = "TemplateID";
            desc[0].type = MemberInfo.MIType.eUInt;
            desc[0].size = 4;
            desc[0].count = 0;
            desc[1].name = "Count";
            desc[1].type = MemberInfo.MIType.eInt;
            desc[1].size = 4;
            desc[1].count = 0;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_TemplateID;
                case 1:
                    return m_Count;
            }

            return 0;
        }
    }
    /// <summary>
    /// Wraps a ushort count and an array of SDropInfo sized by MAX_GATHER_ITEM_COUNT.
    /// </summary>
    public class SDropInfoList : CMessage
    {
        public SDropInfoList()
        {
            // Only the array is created; SDropInfo is a class, so each slot starts null until an
            // instance is assigned to it.
            m_List = new SDropInfo[MAX_GATHER_ITEM_COUNT];
        }

        public ushort m_Count;
        public SDropInfo[] m_List;
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] desc = new MemberInfo[2];
            desc[0].name = "Count";
            // Count is a 2-byte ushort here, whereas SC_SYSLOCKINFO_NTF uses a 4-byte int for its
            // count.
            desc[0].type = MemberInfo.MIType.eUShort;
            desc[0].size = 2;
            desc[0].count = 0;
            desc[1].name = "List";
            desc[1].type = MemberInfo.MIType.eMessage;
            desc[1].size = 0;
            desc[1].count = MAX_GATHER_ITEM_COUNT;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Count;
                case 1:
                    return m_List;
            }

            return 0;
        }
    }
    public class SDropInfos : CMessage
    {
        public SDropInfos()
        {
            // 1 + 4 = 5 slots; the desc count repeats the same expression, and each slot starts
            // null.
            m_List = new SDropInfo[1 + 4];
        }

        public ushort m_Count;
        public SDropInfo[] m_List;
        public uint m_Money;
        public override MemberInfo[] GetDesc()
        {
            // Money follows the list, so it sits at index 2, after the array at index 1.
            MemberInfo[] desc = new MemberInfo[3];
            desc[0].name = "Count";
            desc[0].type = MemberInfo.MIType.eUShort;
            desc[0].size = 2;
            desc[0].count = 0;
            desc[1].name = "List";
            desc[1].type = MemberInfo.MIType.eMessage;
            desc[1].size = 0;
            desc[1].count = 1 + 4;
            desc[2].name = "Money";
            desc[2].type = MemberInfo.MIType.eUInt;
            desc[2].size = 4;
            desc[2].count = 0;
            return desc;
        }

        /// <summary>
        /// Index 1 returns the SDropInfo array by reference; indices 0 and 2 box ushort and uint.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Count;
                case 1:
                    return m_List;
                case 2:
                    return m_Money;
            }

            return 0;
        }
    }
    public class SMonsterInfo : CMessage
    {
        public SMonsterInfo()
        {
        }

        public uint m_Index;
        /// <summary>
        /// Each monster owns its own SDropInfos, created inline, whose constructor in turn
        /// allocates a 5-slot array.
        /// </summary>
        public SDropInfos m_Drop = new SDropInfos();
        public override MemberInfo[] GetDesc()
        {
            // The Index scalar, then one nested SDropInfos described with size 0 and count 0.
            MemberInfo[] desc = new MemberInfo[2];
            desc[0].name = "Index";
            desc[0].type = MemberInfo.MIType.eUInt;
            desc[0].size = 4;
            desc[0].count = 0;
            desc[1].name = "Drop";
            desc[1].type = MemberInfo.MIType.eMessage;
            desc[1].size = 0;
            desc[1].count = 0;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Index;
                case 1:
                    return m_Drop;
            }

            return 0;
        }
    }
    public class SMonsterInfos : CMessage
    {
        public SMonsterInfos()
        {
            // Array length comes from MAX_MONSTER_IN_LEVEL; slots start null, so the SMonsterInfo
            // objects, and their inline drop lists, exist only once assigned.
            m_List = new SMonsterInfo[MAX_MONSTER_IN_LEVEL];
        }

        public ushort m_Count;
        public SMonsterInfo[] m_List;
        public override MemberInfo[] GetDesc()
        {
            // A ushort count at index 0 and the MAX_MONSTER_IN_LEVEL-long array at index 1.
            MemberInfo[] desc = new MemberInfo[2];
            desc[0].name = "Count";
            desc[0].type = MemberInfo.MIType.eUShort;
            desc[0].size = 2;
            desc[0].count = 0;
            desc[1].name = "List";
            desc[1].type = MemberInfo.MIType.eMessage;
            desc[1].size = 0;
            desc[1].count = MAX_MONSTER_IN_LEVEL;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Count;
                case 1:
                    return m_List;
            }

            return 0;
        }
    }
    public class SGuerillaInfo : CMessage
    {
        public SGuerillaInfo()
        {
            // Fixed 256-byte description buffer per entry, matching the desc count of 256.
            m_Desc = new byte[256];
        }

        public uint m_Index;
        public byte[] m_Desc;
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] desc = new MemberInfo[2];
            desc[0].name = "Index";
            desc[0].type = MemberInfo.MIType.eUInt;
            desc[0].size = 4;
            desc[0].count = 0;
            desc[1].name = "Desc";
            desc[1].type = MemberInfo.MIType.eByte;
            desc[1].size = 1;
            desc[1].count = 256;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Index;
                case 1:
                    return m_Desc;
            }

            return 0;
        }
    }
    public class SC_LEVEL_ACK : CMessage
    {
        public SC_LEVEL_ACK()
        {
            id = static_id;
            // Allocates 8 * 2 = 16 buff id slots and MAX_GUERILLA_IN_LEVEL guerilla slots; field
            // initialization also builds m_Monster, whose constructor allocates
            // MAX_MONSTER_IN_LEVEL SMonsterInfo slots.
            m_InitialBuffID = new uint[8 * 2];
            m_GuerillaData = new SGuerillaInfo[MAX_GUERILLA_IN_LEVEL];
        }

        public static ushort static_id = 2007;

        public byte m_LevelBattleType;
        public uint m_Result;
        public uint m_AbyssLevelID;
        /// <summary>
        /// Created inline, so index 3 returns a live nested message rather than null.
        /// </summary>
        public SMonsterInfos m_Monster = new SMonsterInfos();
        public ushort m_FreeReliveCount;
        public uint m_RelivePrice;
        public ushort m_InitialBuffCount;
        public uint[] m_InitialBuffID;
        public byte m_QuickEnd;
        public int m_FreeVIPReliveCount;
        public int m_HPPotionCost;
        public int m_SPPotionCost;
        public byte m_GuerillaNum;
        public SGuerillaInfo[] m_GuerillaData;
        public override MemberInfo[] GetDesc()
        {
            // Fourteen entries, the largest description apart from the level result. When adding a
            // member, grow the array, add the slot at the intended position and add the matching
            // case in GetMemberValue; for example, inserting after Monster would move
            // FreeReliveCount from index 4 to 5 in both methods.
            MemberInfo[] desc = new MemberInfo[14];
            desc[0].name = "LevelBattleType";
            desc[0].type = MemberInfo.MIType.eByte;
            desc[0].size = 1;
            desc[0].count = 0;
            desc[1].name = "Result";
            desc[1].type = MemberInfo.MIType.eUInt;
            desc[1].size = 4;
            desc[1].count = 0;
            desc[2].name = "AbyssLevelID";
            desc[2].type = MemberInfo.MIType.eUInt;
            desc[2].size = 4;
            desc[2].count = 0;
            desc[3].name = "Monster";
            desc[3].type = MemberInfo.MIType.eMessage;
            desc[3].size = 0;
            desc[3].count = 0;
            desc[4].name = "FreeReliveCount";
            desc[4].type = MemberInfo.MIType.eUShort;
            desc[4].size = 2;
            desc[4].count = 0;
            desc[5].name = "RelivePrice";
            desc[5].type = MemberInfo.MIType.eUInt;
            desc[5].size = 4;
            desc[5].count = 0;
            desc[6].name = "InitialBuffCount";
            desc[6].type = MemberInfo.MIType.eUShort;
            desc[6].size = 2;
            desc[6].count = 0;
            // Sixteen unsigned buff ids, the 8 * 2 from the constructor; InitialBuffCount at index
            // 6 is a separate ushort.
            desc[7].name = "InitialBuffID";
            desc[7].type = MemberInfo.MIType.eUInt;
            desc[7].size = 4;
            desc[7].count = 8 * 2;
            desc[8].name = "QuickEnd";
            desc[8].type = MemberInfo.MIType.eByte;
            desc[8].size = 1;
            desc[8].count = 0;
            desc[9].name = "FreeVIPReliveCount";
            desc[9].type = MemberInfo.MIType.eInt;
            desc[9].size = 4;
            desc[9].count = 0;
            desc[10].name = "HPPotionCost";
            desc[10].type = MemberInfo.MIType.eInt;
            desc[10].size = 4;
            desc[10].count = 0;
            desc[11].name = "SPPotionCost";
            desc[11].type = MemberInfo.MIType.eInt;
            desc[11].size = 4;
            desc[11].count = 0;
            desc[12].name = "GuerillaNum";
            desc[12].type = MemberInfo.MIType.eByte;
            desc[12].size = 1;
            desc[12].count = 0;
            desc[13].name = "GuerillaData";
            desc[13].type = MemberInfo.MIType.eMessage;
            desc[13].size = 0;
            // Count comes from the same MAX_GUERILLA_IN_LEVEL constant as the constructor's
            // allocation.
            desc[13].count = MAX_GUERILLA_IN_LEVEL;
            return desc;
        }

        /// <summary>
        /// Cases 0 to 13 mirror the desc order; cases 3, 7 and 13 return object references, and the
        /// rest box scalars of the tagged types.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_LevelBattleType;
                case 1:
                    return m_Result;
                case 2:
                    return m_AbyssLevelID;
                case 3:
                    return m_Monster;
                case 4:
                    return m_FreeReliveCount;
                case 5:
                    return m_RelivePrice;
                case 6:
                    return m_InitialBuffCount;
                case 7:
                    return m_InitialBuffID;
                case 8:
                    return m_QuickEnd;
                case 9:
                    return m_FreeVIPReliveCount;
                case 10:
                    return m_HPPotionCost;
                case 11:
                    return m_SPPotionCost;
                case 12:
                    return m_GuerillaNum;
                case 13:
                    return m_GuerillaData;
            }

            return 0;
        }
    }
    /// <summary>
    /// A nested pair of an unsigned skill id and a ushort count, used as the element type of the
    /// Skills array in CS_LEVEL_RESULT_NTF.
    /// </summary>
    public class SSkillCount : CMessage
    {
        public SSkillCount()
        {
        }

        public uint m_SkillID;
        public ushort m_Count;
        public override MemberInfo[] GetDesc()
        {
            // SkillID at index 0 (4 bytes), Count at index 1 (2 bytes).
            MemberInfo[] desc = new MemberInfo[2];
            desc[0].name = "SkillID";
            desc[0].type = MemberInfo.MIType.eUInt;
            desc[0].size = 4;
            desc[0].count = 0;
            desc[1].name = "Count";
            desc[1].type = MemberInfo.MIType.eUShort;
            desc[1].size = 2;
            desc[1].count = 0;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_SkillID;
                case 1:
                    return m_Count;
            }

            return 0;
        }
    }
    /// <summary>
    /// Same layout as SSkillCount, a uint followed by a ushort, but with the first member named
    /// Index; it is the element type of the Kills array.
    /// </summary>
    public class SKillInfo : CMessage
    {
        public SKillInfo()
        {
        }

        public uint m_Index;
        public ushort m_Count;
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] desc = new MemberInfo[2];
            desc[0].name = "Index";
            desc[0].type = MemberInfo.MIType.eUInt;
            desc[0].size = 4;
            desc[0].count = 0;
            desc[1].name = "Count";
            desc[1].type = MemberInfo.MIType.eUShort;
            desc[1].size = 2;
            desc[1].count = 0;
            return desc;
        }

        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Index;
                case 1:
                    return m_Count;
            }

            return 0;
        }
    }
    public partial class CS_LEVEL_RESULT_NTF : CMessage
    {
        /// <summary>
        /// Allocates 50 item slots, MAX_MONSTER_IN_LEVEL kill slots and 50 skill slots; all three
        /// arrays hold class references that start null.
        /// </summary>
        public CS_LEVEL_RESULT_NTF()
        {
            id = static_id;
            m_Item = new SDropInfo[50];
            m_Kills = new SKillInfo[MAX_MONSTER_IN_LEVEL];
            m_Skills = new SSkillCount[50];
        }

        public static ushort static_id = 2010;

        public byte m_LevelBattleType;
        public uint m_Result;
        public uint m_Money;
        public ushort m_ItemCount;
        public SDropInfo[] m_Item;
        public ushort m_ReliveCount;
        public ushort m_KillCount;
        public SKillInfo[] m_Kills;
        public uint m_MaxCombo;
        public uint m_Critical;
        /// <summary>
        /// A single byte, unlike the ushort ItemCount and KillCount that precede the other two
        /// arrays.
        /// </summary>
        public byte m_SkillCount;
        public SSkillCount[] m_Skills;
        public byte m_CompleteResult;
        public int m_ActivityAbyssTotalDamage;
        public int m_CompleteSec;
        public int m_PetChangeTimes;
        public byte m_UsedAutoAttack;
        public int m_VIPReliveCount;
        public int m_HPPotionCount;
        public int m_SPPotionCount;
        public override MemberInfo[] GetDesc()
        {
            // Twenty entries ordered as the fields are declared; ItemCount, KillCount and
            // SkillCount each sit directly before the nested-message array they name, at indices
            // 3, 6 and 10.
            MemberInfo[] desc = new MemberInfo[20];
            desc[0].name = "LevelBattleType";
            desc[0].type = MemberInfo.MIType.eByte;
            desc[0].size = 1;
            desc[0].count = 0;
            desc[1].name = "Result";
            desc[1].type = MemberInfo.MIType.eUInt;
            desc[1].size = 4;
            desc[1].count = 0;
            desc[2].name = "Money";
            desc[2].type = MemberInfo.MIType.eUInt;
            desc[2].size = 4;
            desc[2].count = 0;
            desc[3].name = "ItemCount";
            desc[3].type = MemberInfo.MIType.eUShort;
            desc[3].size = 2;
            desc[3].count = 0;
            desc[4].name = "Item";
            desc[4].type = MemberInfo.MIType.eMessage;
            desc[4].size = 0;
            // Repeats the constructor's 50 so the Item array length and the declared count agree.
            desc[4].count = 50;
            desc[5].name = "ReliveCount";
            desc[5].type = MemberInfo.MIType.eUShort;
            desc[5].size = 2;
            desc[5].count = 0;
            desc[6].name = "KillCount";
            desc[6].type = MemberInfo.MIType.eUShort;
            desc[6].size = 2;
            desc[6].count = 0;
            desc[7].name = "Kills";
            desc[7].type = MemberInfo.MIType.eMessage;
            desc[7].size = 0;
            // Uses MAX_MONSTER_IN_LEVEL, the same constant that sizes m_Kills and
            // SMonsterInfos.m_List.
            desc[7].count = MAX_MONSTER_IN_LEVEL;
            desc[8].name = "MaxCombo";
            desc[8].type = MemberInfo.MIType.eUInt;
            desc[8].size = 4;
            desc[8].count = 0;
            desc[9].name = "Critical";
            desc[9].type = MemberInfo.MIType.eUInt;
            desc[9].size = 4;
            desc[9].count = 0;
            desc[10].name = "SkillCount";
            desc[10].type = MemberInfo.MIType.eByte;
            desc[10].size = 1;
            desc[10].count = 0;
            desc[11].name = "Skills";
            desc[11].type = MemberInfo.MIType.eMessage;
            desc[11].size = 0;
            // Matches the 50-slot m_Skills allocation in the constructor.
            desc[11].count = 50;
            desc[12].name = "CompleteResult";
            desc[12].type = MemberInfo.MIType.eByte;
            desc[12].size = 1;
            desc[12].count = 0;
            desc[13].name = "ActivityAbyssTotalDamage";
            desc[13].type = MemberInfo.MIType.eInt;
            desc[13].size = 4;
            desc[13].count = 0;
            desc[14].name = "CompleteSec";
            desc[14].type = MemberInfo.MIType.eInt;
            desc[14].size = 4;
            desc[14].count = 0;
            desc[15].name = "PetChangeTimes";
            desc[15].type = MemberInfo.MIType.eInt;
            desc[15].size = 4;
            desc[15].count = 0;
            desc[16].name = "UsedAutoAttack";
            desc[16].type = MemberInfo.MIType.eByte;
            desc[16].size = 1;
            desc[16].count = 0;
            desc[17].name = "VIPReliveCount";
            desc[17].type = MemberInfo.MIType.eInt;
            desc[17].size = 4;
            desc[17].count = 0;
            desc[18].name = "HPPotionCount";
            desc[18].type = MemberInfo.MIType.eInt;
            desc[18].size = 4;
            desc[18].count = 0;
            // The final entry, index 19; the length 20 at the top must count every slot through
            // this one.
            desc[19].name = "SPPotionCount";
            desc[19].type = MemberInfo.MIType.eInt;
            desc[19].size = 4;
            desc[19].count = 0;
            return desc;
        }
    }
}
