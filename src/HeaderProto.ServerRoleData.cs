/*
 * Declares message types nested in HeaderProto, each derived from CMessage, covering game server
 * listings, connection rates, items, levels, battles, chat and role-property blocks. Most types
 * pair GetDesc, which lists the fields in declaration order with a type tag, byte size and element
 * count, with GetMemberValue, which returns the field at the same zero-based position. The two
 * methods must change together when a field is added, removed or reordered. Nested messages are
 * tagged eMessage with size 0 and are created in field initializers. Arrays that have a descriptor
 * entry are allocated at the count that entry declares, and an index outside a type's range yields
 * a boxed int 0.
 */
using System;

public unsafe partial class HeaderProto
{
    public partial class SGameServerDescInfo : CMessage
    {
        /// <summary>
        /// Indices run in pairs, each *Len member directly before the member it shares a name with:
        /// 0 and 1, 2 and 3, 4 and 5. Any other index falls through to the shared default below.
        /// </summary>
        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case (0): return m_OptLen;
                case (1): return m_Opt;
                case (2): return m_DescLen;
                case (3): return m_Desc;
                case (4): return m_StateLen;
                case (5): return m_State;
        }
            // An unknown index returns a boxed Int32 0 instead of throwing. Unboxing that result
            // as the field's own type, such as ushort or byte, throws InvalidCastException, so
            // callers that unbox must keep the index below GetDesc().Length.
            return 0;
        }
    }

    /// <summary>
    /// The server record and description are nested messages created in their initializers, so
    /// indices 0 and 3 of GetMemberValue return non-null objects until a caller replaces the
    /// fields.
    /// </summary>
    public class SGameServerInfo : CMessage
    {
        public SServerInfo m_Server = new SServerInfo();
        public ushort m_PlayerCount;
        public byte m_ServerState;
        public SGameServerDescInfo m_Desc = new SGameServerDescInfo();
        public uint m_ServerUniqueId;

        public SGameServerInfo(): base()
        {
        }

        /// <summary>
        /// A new array is built on every call. PlayerCount gets size 2 and ServerUniqueId size 4,
        /// matching the C# widths of ushort and uint, while the two nested messages carry size 0
        /// because their layout comes from their own descriptors.
        /// </summary>
        override public MemberInfo[] GetDesc()
        {
            return new MemberInfo[] {
                new MemberInfo(){ name= "Server", type= MemberInfo.MIType.eMessage, size= 0, count= 0},
                new MemberInfo(){ name= "PlayerCount", type= MemberInfo.MIType.eUShort, size= 2, count= 0},
                new MemberInfo(){ name= "ServerState", type= MemberInfo.MIType.eByte, size= 1, count= 0},
                new MemberInfo(){ name= "Desc", type= MemberInfo.MIType.eMessage, size= 0, count= 0},
                new MemberInfo(){ name= "ServerUniqueId", type= MemberInfo.MIType.eUInt, size= 4, count= 0},
            };
        }

        /// <summary>
        /// Value-type fields come back boxed, so changing the returned object leaves the message
        /// untouched. The nested Server and Desc messages come back by reference, so writes through
        /// them change this instance.
        /// </summary>
        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case (0): return m_Server;
                case (1): return m_PlayerCount;
                case (2): return m_ServerState;
                case (3): return m_Desc;
                case (4): return m_ServerUniqueId;
        }
            return 0;
        }
    }

    // Host->Client: <MT_CONNECTION_INFO>

    public class CTDT_CONNECTION_INFO : CMessage
    {
        public uint m_IncomingBytesPerMinute;                       // How fast data packet from client to server
        public uint m_OutgoingBytesPerMinute;                       // How fast data packet from server to client

        public CTDT_CONNECTION_INFO(): base()
        {
        }

        /// <summary>
        /// Both rates are unsigned 32-bit scalars, which gives each entry size 4 with count 0, the
        /// form these descriptors use for a single value rather than an array.
        /// </summary>
        override public MemberInfo[] GetDesc()
        {
            return new MemberInfo[] {
                new MemberInfo(){ name= "IncomingBytesPerMinute", type= MemberInfo.MIType.eUInt, size= 4, count= 0},
                new MemberInfo(){ name= "OutgoingBytesPerMinute", type= MemberInfo.MIType.eUInt, size= 4, count= 0},
            };
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case (0): return m_IncomingBytesPerMinute;
                case (1): return m_OutgoingBytesPerMinute;
        }
            return 0;
        }
    }

    /// <summary>
    /// An item entry with a 2-byte count, a 4-byte template id and an 8-byte UUID. It has no arrays
    /// or nested messages, so the constructor has nothing to allocate.
    /// </summary>
    public class SUUItemInfo : CMessage
    {
        public ushort m_Count;
        public uint m_TemplateId;
        /// <summary>
        /// UUID is tagged eUInt64 with size 8, the only 64-bit member of this type.
        /// </summary>
        public ulong m_UUID;

        public SUUItemInfo(): base()
        {
        }

        override public MemberInfo[] GetDesc()
        {
            return new MemberInfo[] {
                new MemberInfo(){ name= "Count", type= MemberInfo.MIType.eUShort, size= 2, count= 0},
                new MemberInfo(){ name= "TemplateId", type= MemberInfo.MIType.eUInt, size= 4, count= 0},
                new MemberInfo(){ name= "UUID", type= MemberInfo.MIType.eUInt64, size= 8, count= 0},
            };
        }

        /// <summary>
        /// Index 2 returns the UUID boxed as ulong, so a caller must unbox it as ulong and not as
        /// uint or long.
        /// </summary>
        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case (0): return m_Count;
                case (1): return m_TemplateId;
                case (2): return m_UUID;
        }
            return 0;
        }
    }

    /// <summary>
    /// A list of item entries whose element array is fixed at 400 slots, paired with a separate
    /// ushort count member.
    /// </summary>
    public class SItemList : CMessage
    {
        public ushort m_Count;
        public SUUItemInfo[] m_ItemList;

        public SItemList(): base()
        {
            // Only the slots are allocated here, and each one stays null until a caller stores an
            // SUUItemInfo in it. The length 400 matches the count in the ItemList descriptor
            // entry.
            m_ItemList = new SUUItemInfo[400];
        }

        override public MemberInfo[] GetDesc()
        {
            return new MemberInfo[] {
                new MemberInfo(){ name= "Count", type= MemberInfo.MIType.eUShort, size= 2, count= 0},
                new MemberInfo(){ name= "ItemList", type= MemberInfo.MIType.eMessage, size= 0, count= 400},
            };
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case (0): return m_Count;
                // Returns the array itself, not a copy, so storing into the returned array changes
                // this message's item list.
                case (1): return m_ItemList;
        }
            return 0;
        }
    }

    public class SLevelInfo : CMessage
    {
        public uint m_LevelID;
        public byte m_Crystal;
        public ushort m_UsedTimes;
        public byte m_ResetTimes;

        public SLevelInfo(): base()
        {
        }

        /// <summary>
        /// Sizes 4, 1, 2 and 1 follow the C# widths of uint, byte, ushort and byte in declaration
        /// order, so the descriptor order must track the field order exactly.
        /// </summary>
        override public MemberInfo[] GetDesc()
        {
            return new MemberInfo[] {
                new MemberInfo(){ name= "LevelID", type= MemberInfo.MIType.eUInt, size= 4, count= 0},
                new MemberInfo(){ name= "Crystal", type= MemberInfo.MIType.eByte, size= 1, count= 0},
                new MemberInfo(){ name= "UsedTimes", type= MemberInfo.MIType.eUShort, size= 2, count= 0},
                new MemberInfo(){ name= "ResetTimes", type= MemberInfo.MIType.eByte, size= 1, count= 0},
            };
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case (0): return m_LevelID;
                case (1): return m_Crystal;
                case (2): return m_UsedTimes;
                case (3): return m_ResetTimes;
        }
            return 0;
        }
    }

    public class SBattleInfo : CMessage
    {
        public uint m_BattleID;
        /// <summary>
        /// Stored as ushort, so values range from 0 to 65535. The descriptor marks it eUShort with
        /// size 2.
        /// </summary>
        public ushort m_GetStars;

        public SBattleInfo(): base()
        {
        }

        override public MemberInfo[] GetDesc()
        {
            return new MemberInfo[] {
                new MemberInfo(){ name= "BattleID", type= MemberInfo.MIType.eUInt, size= 4, count= 0},
                new MemberInfo(){ name= "GetStars", type= MemberInfo.MIType.eUShort, size= 2, count= 0},
            };
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case (0): return m_BattleID;
                case (1): return m_GetStars;
        }
            return 0;
        }
    }

    // Chat message packet
    public class SCHAT : CMessage
    {
        /// <summary>
        /// The type byte is described by the trailing comment as a DM_CHAT_TYPE value.
        /// </summary>
        public byte m_ChatType;                                                 // Message type for DM_CHAT_TYPE
        public Byte[] m_Who;                                                    // Speaker's name
        public ulong m_WhoRoleDBID;                                             // Speaker's DBID
        public Byte[] m_ToWho;                                                  // Speaks to who
        public Byte[] m_Content;                                                // Message content
        public byte m_GmLevel;
        public byte m_SpeakerVIPLevel;                                          // Speaker's VIP Level
        public byte m_WhoSex;
        public byte m_WhoBaseJob;
        public byte m_WhoSkinColor;
        public byte m_WhoHairStyle;
        public byte m_WhoFaceType;
        public int m_WhoLevel;
        public ulong m_WhoGuildDBID;                                            // Speaker's Guild's DBID
        public int m_WhoMilitaryLevel;
        public byte m_ChatDataType;
        public Byte[] m_ChatUserData;

        public SCHAT(): base()
        {
            // The four byte buffers are allocated at exactly the element counts GetDesc declares,
            // 32, 32, 4096 and 4096. A fresh message therefore holds 32 + 32 + 4096 + 4096 = 8256
            // zero-filled bytes before any text is written.
            m_Who = new Byte[32];
            m_ToWho = new Byte[32];
            m_Content = new Byte[4096];
            m_ChatUserData = new Byte[4096];
        }

        /// <summary>
        /// Byte buffers are described as eByte elements of size 1 with a nonzero count. For
        /// example, Content is 1 byte × 4096 elements, while scalar bytes such as GmLevel use count
        /// 0.
        /// </summary>
        override public MemberInfo[] GetDesc()
        {
            return new MemberInfo[] {
                new MemberInfo(){ name= "ChatType", type= MemberInfo.MIType.eByte, size= 1, count= 0},
                new MemberInfo(){ name= "Who", type= MemberInfo.MIType.eByte, size= 1, count= 32},
                new MemberInfo(){ name= "WhoRoleDBID", type= MemberInfo.MIType.eUInt64, size= 8, count= 0},
                new MemberInfo(){ name= "ToWho", type= MemberInfo.MIType.eByte, size= 1, count= 32},
                new MemberInfo(){ name= "Content", type= MemberInfo.MIType.eByte, size= 1, count= 4096},
                new MemberInfo(){ name= "GmLevel", type= MemberInfo.MIType.eByte, size= 1, count= 0},
                new MemberInfo(){ name= "SpeakerVIPLevel", type= MemberInfo.MIType.eByte, size= 1, count= 0},
                new MemberInfo(){ name= "WhoSex", type= MemberInfo.MIType.eByte, size= 1, count= 0},
                new MemberInfo(){ name= "WhoBaseJob", type= MemberInfo.MIType.eByte, size= 1, count= 0},
                new MemberInfo(){ name= "WhoSkinColor", type= MemberInfo.MIType.eByte, size= 1, count= 0},
                new MemberInfo(){ name= "WhoHairStyle", type= MemberInfo.MIType.eByte, size= 1, count= 0},
                new MemberInfo(){ name= "WhoFaceType", type= MemberInfo.MIType.eByte, size= 1, count= 0},
                new MemberInfo(){ name= "WhoLevel", type= MemberInfo.MIType.eInt, size= 4, count= 0},
                new MemberInfo(){ name= "WhoGuildDBID", type= MemberInfo.MIType.eUInt64, size= 8, count= 0},
                new MemberInfo(){ name= "WhoMilitaryLevel", type= MemberInfo.MIType.eInt, size= 4, count= 0},
                new MemberInfo(){ name= "ChatDataType", type= MemberInfo.MIType.eByte, size= 1, count= 0},
                new MemberInfo(){ name= "ChatUserData", type= MemberInfo.MIType.eByte, size= 1, count= 4096},
            };
        }

        /// <summary>
        /// Seventeen indices, 0 through 16, follow the descriptor order. For example, index 12 is
        /// the thirteenth descriptor entry, WhoLevel, and returns m_WhoLevel boxed as int, while
        /// indices 1, 3, 4 and 16 return the live byte arrays by reference.
        /// </summary>
        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case (0): return m_ChatType;
                case (1): return m_Who;
                case (2): return m_WhoRoleDBID;
                case (3): return m_ToWho;
                case (4): return m_Content;
                case (5): return m_GmLevel;
                case (6): return m_SpeakerVIPLevel;
                case (7): return m_WhoSex;
                case (8): return m_WhoBaseJob;
                case (9): return m_WhoSkinColor;
                case (10): return m_WhoHairStyle;
                case (11): return m_WhoFaceType;
                case (12): return m_WhoLevel;
                case (13): return m_WhoGuildDBID;
                case (14): return m_WhoMilitaryLevel;
                case (15): return m_ChatDataType;
                case (16): return m_ChatUserData;
        }
            return 0;
        }
    }

    // 好友装备
    public class SFriendEquipInfo : CMessage
    {
        /// <summary>
        /// A single 4-byte template id. The class declares no constructor, so the implicit
        /// parameterless one is used and the id starts at 0.
        /// </summary>
        public uint m_TemplateID;

        override public MemberInfo[] GetDesc()
        {
            return new MemberInfo[] {
                new MemberInfo(){ name= "TemplateID", type= MemberInfo.MIType.eUInt, size= 4, count= 0},
            };
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case (0): return m_TemplateID;
        }
            return 0;
        }
    }

    // 好友宠物
    public class SFriendPetInfo : CMessage
    {
        /// <summary>
        /// Same one-field layout as the equipment entry. Instances of this type fill the six-slot
        /// pet array in SRSRolePetData.
        /// </summary>
        public uint m_TemplateID;

        override public MemberInfo[] GetDesc()
        {
            return new MemberInfo[] {
                new MemberInfo(){ name= "TemplateID", type= MemberInfo.MIType.eUInt, size= 4, count= 0},
            };
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case (0): return m_TemplateID;
        }
            return 0;
        }
    }

    /// <summary>
    /// Has no fields and overrides neither GetDesc nor GetMemberValue, so both behave as CMessage
    /// defines them. It occupies slot 0 of URSRoleProperty.
    /// </summary>
    public class SRSNull : CMessage
    {
        public SRSNull(): base()
        {
        }
    }

    /// <summary>
    /// Level and attack are unsigned, tagged eUInt, while the two PVP counters are signed Int32,
    /// tagged eInt. Changing a field's signedness means changing its descriptor tag to match.
    /// </summary>
    public class SRSRoleBaseData : CMessage
    {
        public uint m_Level;
        public uint m_Attack;
        public Int32 m_PVPWins;
        public Int32 m_PVPRepute;

        public SRSRoleBaseData(): base()
        {
        }

        override public MemberInfo[] GetDesc()
        {
            return new MemberInfo[] {
                new MemberInfo(){ name= "Level", type= MemberInfo.MIType.eUInt, size= 4, count= 0},
                new MemberInfo(){ name= "Attack", type= MemberInfo.MIType.eUInt, size= 4, count= 0},
                new MemberInfo(){ name= "PVPWins", type= MemberInfo.MIType.eInt, size= 4, count= 0},
                new MemberInfo(){ name= "PVPRepute", type= MemberInfo.MIType.eInt, size= 4, count= 0},
            };
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case (0): return m_Level;
                case (1): return m_Attack;
                case (2): return m_PVPWins;
                case (3): return m_PVPRepute;
        }
            return 0;
        }
    }

    public class SRSRoleEquipData : CMessage
    {
        public Byte m_Count;
        /// <summary>
        /// The initializer creates 29 null slots matching the descriptor count of 29. The count is
        /// a single byte, so it can hold 0 to 255, well above the slot total.
        /// </summary>
        public SXITEM[] m_EquipInfo = new SXITEM[29];

        override public MemberInfo[] GetDesc()
        {
            return new MemberInfo[] {
                new MemberInfo(){ name= "Count", type= MemberInfo.MIType.eByte, size= 1, count= 0},
                new MemberInfo(){ name= "EquipInfo", type= MemberInfo.MIType.eMessage, size= 0, count= 29},
            };
        }

        /// <summary>
        /// Index 1 returns the SXITEM array by reference, so elements assigned through it become
        /// part of this message.
        /// </summary>
        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case (0): return m_Count;
                case (1): return m_EquipInfo;
        }
            return 0;
        }
    }

    public class SRSRolePetData : CMessage
    {
        public Byte m_Count;
        /// <summary>
        /// Six pet slots, all null until assigned, matching the descriptor count of 6. As with the
        /// equipment block, a one-byte count sits before the array.
        /// </summary>
        public SFriendPetInfo[] m_PetInfo = new SFriendPetInfo[6];

        override public MemberInfo[] GetDesc()
        {
            return new MemberInfo[] {
                new MemberInfo(){ name= "Count", type= MemberInfo.MIType.eByte, size= 1, count= 0},
                new MemberInfo(){ name= "PetInfo", type= MemberInfo.MIType.eMessage, size= 0, count= 6},
            };
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case (0): return m_Count;
                case (1): return m_PetInfo;
        }
            return 0;
        }
    }

    public class SRSRoleOnlineData : CMessage
    {
        /// <summary>
        /// A single byte tagged eByte with size 1. It starts at 0 because the class has no
        /// constructor that sets it.
        /// </summary>
        public Byte m_IsOnline;

        override public MemberInfo[] GetDesc()
        {
            return new MemberInfo[] {
                new MemberInfo(){ name= "IsOnline", type= MemberInfo.MIType.eByte, size= 1, count= 0},
            };
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case (0): return m_IsOnline;
        }
            return 0;
        }
    }

    public class SRSRoleSkillData : CMessage
    {
        /// <summary>
        /// The skill set is one nested message created eagerly, so index 0 of GetMemberValue
        /// returns a non-null SSkillInfos until the field is replaced.
        /// </summary>
        public SSkillInfos m_Skills = new SSkillInfos();

        override public MemberInfo[] GetDesc()
        {
            return new MemberInfo[] {
                new MemberInfo(){ name= "Skills", type= MemberInfo.MIType.eMessage, size= 0, count= 0},
            };
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case (0): return m_Skills;
        }
            return 0;
        }
    }

    /// <summary>
    /// Four signed 32-bit counters, each tagged eInt with size 4, in the order GetMemberValue
    /// returns them.
    /// </summary>
    public class SRSRoleChaosData : CMessage
    {
        public Int32 m_Level;
        public Int32 m_Kill;
        public Int32 m_MaxCombolKill;
        public Int32 m_Point;

        public SRSRoleChaosData(): base()
        {
        }

        override public MemberInfo[] GetDesc()
        {
            return new MemberInfo[] {
                new MemberInfo(){ name= "Level", type= MemberInfo.MIType.eInt, size= 4, count= 0},
                new MemberInfo(){ name= "Kill", type= MemberInfo.MIType.eInt, size= 4, count= 0},
                new MemberInfo(){ name= "MaxCombolKill", type= MemberInfo.MIType.eInt, size= 4, count= 0},
                new MemberInfo(){ name= "Point", type= MemberInfo.MIType.eInt, size= 4, count= 0},
            };
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case (0): return m_Level;
                case (1): return m_Kill;
                case (2): return m_MaxCombolKill;
                case (3): return m_Point;
        }
            return 0;
        }
    }

    /// <summary>
    /// Holds one instance of every role-property block at the same time, each allocated in its
    /// initializer. GetDesc and GetMemberValue use the same order: Null 0, Base 1, Equip 2, Pet 3,
    /// Online 4, Skill 5, Chaos 6.
    /// </summary>
    public class URSRoleProperty : CMessage
    {
        public SRSNull m_Null = new SRSNull();
        public SRSRoleBaseData m_Base = new SRSRoleBaseData();
        public SRSRoleEquipData m_Equip = new SRSRoleEquipData();
        public SRSRolePetData m_Pet = new SRSRolePetData();
        public SRSRoleOnlineData m_Online = new SRSRoleOnlineData();
        public SRSRoleSkillData m_Skill = new SRSRoleSkillData();
        public SRSRoleChaosData m_Chaos = new SRSRoleChaosData();

        /// <summary>
        /// All seven entries are eMessage with size 0 and count 0, so each block's byte layout
        /// comes from its own GetDesc, or from CMessage for the field-less Null block.
        /// </summary>
        override public MemberInfo[] GetDesc()
        {
            return new MemberInfo[] {
                new MemberInfo(){ name= "Null", type= MemberInfo.MIType.eMessage, size= 0, count= 0},
                new MemberInfo(){ name= "Base", type= MemberInfo.MIType.eMessage, size= 0, count= 0},
                new MemberInfo(){ name= "Equip", type= MemberInfo.MIType.eMessage, size= 0, count= 0},
                new MemberInfo(){ name= "Pet", type= MemberInfo.MIType.eMessage, size= 0, count= 0},
                new MemberInfo(){ name= "Online", type= MemberInfo.MIType.eMessage, size= 0, count= 0},
                new MemberInfo(){ name= "Skill", type= MemberInfo.MIType.eMessage, size= 0, count= 0},
                new MemberInfo(){ name= "Chaos", type= MemberInfo.MIType.eMessage, size= 0, count= 0},
            };
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case (0): return m_Null;
                case (1): return m_Base;
                case (2): return m_Equip;
                case (3): return m_Pet;
                case (4): return m_Online;
                case (5): return m_Skill;
                case (6): return m_Chaos;
        }
            return 0;
        }
    }

    /// <summary>
    /// Pairs a type byte with the full property block. Nothing in this class reads m_Type or
    /// relates it to a particular member of URSRoleProperty.
    /// </summary>
    public class SRSRoleProperty : CMessage
    {
        public byte m_Type;
        public URSRoleProperty m_Property = new URSRoleProperty();

        public SRSRoleProperty(): base()
        {
        }

        override public MemberInfo[] GetDesc()
        {
            return new MemberInfo[] {
                new MemberInfo(){ name= "Type", type= MemberInfo.MIType.eByte, size= 1, count= 0},
                new MemberInfo(){ name= "Property", type= MemberInfo.MIType.eMessage, size= 0, count= 0},
            };
        }

        /// <summary>
        /// Index 1 returns the whole URSRoleProperty by reference, so every block inside it can be
        /// changed through the result.
        /// </summary>
        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case (0): return m_Type;
                case (1): return m_Property;
        }
            return 0;
        }
    }

    public partial class SRoleBaseInfo : CMessage
    {
        public UInt64	m_DBID;					// 数据库中唯一ID
        public Byte[]	m_Name;					// 角色名
        public Byte		m_SkinColor;			// 肤色
        public Byte		m_Sex;					// 性别
        public Byte		m_HairStyle;			// 发型
        public Byte		m_FaceType;				// 脸型
        public Int32	m_Level;				// 等级
        public Byte		m_BaseJob;				// 基础职业
        public Byte		m_Job;					// 职业
        public UInt32	m_Attack;				// 战力值
        public Int32	m_PVPWins;				// 怪物攻城连胜数
        public Int32	m_PVPRepute;			// 怪物攻城积分
        public Byte		m_IsOnline;				// 是否在线
        public Int32	m_VIPLevel;				// vip等级
        public Int64	m_Experience;			// 角色经验值
        public UInt32	m_NonMoney;		        // 非绑定金币
        public UInt32	m_NonCash;			    // 非绑钻石
        public UInt32	m_Cash;				    // 钻石

        /// <summary>
        /// From here on the combat stats are all signed Int32 fields with no descriptor in this
        /// class. A new instance therefore starts with every stat at 0.
        /// </summary>
        public Int32	m_HP;					//  HP
        public Int32	m_SP;					//  SP
        public Int32	m_EP;					//  EP
        public Int32	m_MoveSpeed;			//  m_MoveSpeed
        public Int32	m_AttSpeed;				//  AttackSpeed
        public Int32	m_Str;					//  Str
        public Int32	m_Int;					//  Int
        public Int32	m_Dex;					//  Dex
        public Int32	m_Sta;					//  Sta
        public Int32	m_Fai;					//  Fai
        public Int32	m_MaxHP;				//  MaxHP
        public Int32	m_MaxSP;				//  MaxSP
        public Int32	m_HPTick;				//  Auto HP recover, by 100000 point
        public Int32	m_SPTick;				//  Auto SP recover, by 100000 point
        public Int32	m_AtkDmgMin;			//  Attack, minimal
        public Int32	m_AtkDmgMax;			//  Attack, maximize
        public Int32	m_Def;					//  Defence
        public Int32	m_IceAtt;				//  Ice Attack
        public Int32	m_FireAtt;				//  Fire Attack
        public Int32	m_PoisonAtt;			//  Poison Attack
        public Int32	m_ThunderAtt;			//  Thunder Attack
        public Int32	m_IceDef;				//  Ice defence
        public Int32	m_FireDef;				//  Fire Defence
        public Int32	m_PoisonDef;			//  Poison Defence
        public Int32	m_ThunderDef;			//  Thunder defence
        public Int32	m_Pierce;				//  Pierce
        public Int32	m_Hit;					//  Hit
        public Int32	m_Dodge;				//  Dodge
        public Int32	m_Cri;					//	Crit
        public Int32	m_Flex;					//  Flexibility
        public Int32	m_CriDmg;				// crit damage
        public Int32	m_CriDmgDef;			// crit damage deep
        public Int32	m_BodySize;				//  bodysize
        public Int32	m_AttSize;				//  attacksize
        public Int32	m_AttSpeedModPer;		//  AttSpeedModPer
        public Int32	m_MoveSpeedModPer;		//  m_MoveSpeedModPer
        public Int32	m_PiercePer;			//  PiercePer
        public Int32	m_HitPer;				//  HitPer
        public Int32	m_DodgePer;				//  DodgePer
        public Int32	m_CriPer;				//  CriPer
        public Int32	m_FlexPer;				//  FlexPer
        public Int32	m_MaxEP;				// Max EP
        public Int32    m_AP;                   //AP
        public Int32    m_MaxAP;                //MaxAP
        public Int32	m_ExpPer;				//  Exp加成百分比
        public Int32    m_MoneyPer;             //  NonMoney百分比
        public Int32    m_MilitaryLevel;
        public byte     m_WithHat;
        public byte     m_WithAvatar;
        /// <summary>
        /// Only the name buffer needs allocation, because every other field is a value type that
        /// starts at zero. A fresh instance therefore has a 32-byte zero-filled name and all
        /// numeric fields at 0.
        /// </summary>
        public SRoleBaseInfo() : base()
        {
            m_Name = new Byte[32];
        }
    }
}
