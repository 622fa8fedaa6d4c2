/*
 * Declares fixed-shape message records for items, equipment, skills, suits, accounts, servers,
 * payments and hongbao exchanges, each nested in HeaderProto and derived from CMessage. Each
 * record describes itself in two parallel ways. GetDesc returns an ordered table of MemberInfo
 * entries giving each member's name, type tag, per-element byte size and array count, and
 * GetMemberValue returns the member at the same position as a boxed object. A caller can walk the
 * descriptor by index and fetch the matching value, so both methods must list members in the same
 * order. Records such as SRoleInfoWithEquip, SItemEquipExInfo and SItemExInfo build larger
 * messages by holding other records as fields, described with the eMessage tag.
 */
using System;


public partial class HeaderProto
{
    //物品信息
    public partial class SXITEMS :CMessage
    {
        /// <summary>
        /// Index 0 yields the item count and index 1 the item array. The array comes back by
        /// reference, not as a copy, so a caller that writes into the returned array changes this
        /// message.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_ItemCount;
                case 1:
                    return m_Items;
                default:
                    // Any other index, negative ones included, lands here and yields a boxed Int32
                    // zero whatever the member types are, so a caller cannot tell it apart from a
                    // real int member holding 0.
                    return (int)0;
            }
        }
    };

    /// <summary>
    /// Has the same two-member shape as ROLE_SXITEMS, with a ushort count followed by a fixed array
    /// of SXITEM, but with room for only 3 entries.
    /// </summary>
    public class PET_SXITEMS : CMessage
    {
        /// <summary>
        /// Described below as eUShort with size 2, so any value from 0 to 65535 fits, even though
        /// the array beside it has only 3 slots.
        /// </summary>
        public ushort m_ItemCount;
        /// <summary>
        /// The array length is fixed at 3 here, and the descriptor repeats 3 as a separate literal,
        /// so resizing means changing both places.
        /// </summary>
        public HeaderProto.SXITEM[] m_Items = new HeaderProto.SXITEM[3];

        /// <summary>
        /// Builds a new descriptor array on every call. Entry 1 uses eMessage with size 0 and count
        /// 3: three nested messages whose byte size is not stated in this table.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[2];
            mmiRet[0].name = "ItemCount";
            mmiRet[0].type = MemberInfo.MIType.eUShort;
            mmiRet[0].size = 2;
            mmiRet[0].count = 0;
            mmiRet[1].name = "Items";
            mmiRet[1].type = MemberInfo.MIType.eMessage;
            mmiRet[1].size = 0;
            mmiRet[1].count = 3;
            return mmiRet;
        }
        /// <summary>
        /// Index order matches GetDesc, so 0 is ItemCount and 1 is Items. Returning m_Items hands
        /// out the live array.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_ItemCount;
                case 1:
                    return m_Items;
                default:
                    return (int)0;
            }
        }
    };
    /// <summary>
    /// Has the same layout as PET_SXITEMS, but the item array holds 29 slots. SRoleInfoWithEquip
    /// embeds this record as its equipment list.
    /// </summary>
    public class ROLE_SXITEMS : CMessage
    {
        public ushort m_ItemCount;
        /// <summary>
        /// 29 here and the count of 29 in GetDesc are independent literals, and they must stay
        /// equal for the descriptor to match the array.
        /// </summary>
        public HeaderProto.SXITEM[] m_Items = new HeaderProto.SXITEM[29];

        /// <summary>
        /// Entry 0 is the 2-byte unsigned count, a scalar because its count is 0. Entry 1 is the
        /// 29-element nested message array.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[2];
            mmiRet[0].name = "ItemCount";
            mmiRet[0].type = MemberInfo.MIType.eUShort;
            mmiRet[0].size = 2;
            mmiRet[0].count = 0;
            mmiRet[1].name = "Items";
            mmiRet[1].type = MemberInfo.MIType.eMessage;
            mmiRet[1].size = 0;
            mmiRet[1].count = 29;
            return mmiRet;
        }
        /// <summary>
        /// Returns the count as a boxed ushort for index 0 and the 29-slot array reference for
        /// index 1.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_ItemCount;
                case 1:
                    return m_Items;
                default:
                    return (int)0;
            }
        }
    };
    /// <summary>
    /// A single-member record holding one signed 32-bit ID. SXPSKILLS stores five of these.
    /// </summary>
    public class SXPSKILL : CMessage
    {
        public int m_ID;

        public override MemberInfo[] GetDesc()
        {
            // A one-entry descriptor. ID is a 4-byte eInt with count 0, and throughout this file
            // count 0 marks a scalar while a positive count marks a fixed array.
            MemberInfo[] mmiRet = new MemberInfo[1];
            mmiRet[0].name = "ID";
            mmiRet[0].type = MemberInfo.MIType.eInt;
            mmiRet[0].size = 4;
            mmiRet[0].count = 0;
            return mmiRet;
        }
        /// <summary>
        /// Only index 0 maps to a member. Every other index falls through to the int zero default.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_ID;
                default:
                    return (int)0;
            }
        }
    };

    /// <summary>
    /// Pairs a byte-sized counter with a fixed array of five SXPSKILL records.
    /// </summary>
    public class SXPSKILLS : CMessage
    {
        /// <summary>
        /// The counter is a separate stored value and is not computed from the array. Its byte type
        /// allows up to 255, far above the 5 slots.
        /// </summary>
        public byte m_Count;
        /// <summary>
        /// Creating an array of SXPSKILL, a class, does not construct its elements, so all 5 slots
        /// start as null references until assigned.
        /// </summary>
        public HeaderProto.SXPSKILL[] m_Skills = new HeaderProto.SXPSKILL[5];

        /// <summary>
        /// The Skills entry has eMessage, size 0 and count 5, which mirrors the 5-slot array
        /// declared above.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[2];
            mmiRet[0].name = "Count";
            mmiRet[0].type = MemberInfo.MIType.eByte;
            mmiRet[0].size = 1;
            mmiRet[0].count = 0;
            mmiRet[1].name = "Skills";
            mmiRet[1].type = MemberInfo.MIType.eMessage;
            mmiRet[1].size = 0;
            mmiRet[1].count = 5;
            return mmiRet;
        }
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Count;
                case 1:
                    return m_Skills;
                default:
                    return (int)0;
            }
        }
    }
    /// <summary>
    /// Combines a role record with a 29-slot ROLE_SXITEMS equipment list as two nested messages.
    /// </summary>
    public class SRoleInfoWithEquip : CMessage
    {
        /// <summary>
        /// Both nested fields are constructed at declaration, so GetMemberValue returns real
        /// objects for indexes 0 and 1 unless a caller replaces the fields.
        /// </summary>
        public HeaderProto.SRoleInfo m_RoleInfo = new HeaderProto.SRoleInfo();
        public HeaderProto.ROLE_SXITEMS m_Equip = new HeaderProto.ROLE_SXITEMS();

        /// <summary>
        /// Each nested message is listed with eMessage, size 0 and count 0, meaning one embedded
        /// record rather than an array of them.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[2];
            mmiRet[0].name = "RoleInfo";
            mmiRet[0].type = MemberInfo.MIType.eMessage;
            mmiRet[0].size = 0;
            mmiRet[0].count = 0;
            mmiRet[1].name = "Equip";
            mmiRet[1].type = MemberInfo.MIType.eMessage;
            mmiRet[1].size = 0;
            mmiRet[1].count = 0;
            return mmiRet;
        }
		/// <summary>
		/// Index 0 is the role record and index 1 the equipment list, returned as the same object
		/// references the fields hold.
		/// </summary>
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
				case 0:
					return m_RoleInfo;
				case 1:
					return m_Equip;
				default:
					return (int)0;
			}
		}
	};

	/// <summary>
	/// Has the same two-member shape as SRoleInfoWithEquip, but the second member is an SRoleDBInfo
	/// instead of the 29-slot equipment list.
	/// </summary>
	public class SRoleInfoWithEquipAll : CMessage
	{
		public HeaderProto.SRoleInfo m_RoleInfo = new HeaderProto.SRoleInfo();
		public HeaderProto.SRoleDBInfo m_RoleDBInfo = new HeaderProto.SRoleDBInfo();

		/// <summary>
		/// Both entries are single nested messages with size 0 and count 0, in the order RoleInfo
		/// then RoleDBInfo.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mmiRet = new MemberInfo[2];
			mmiRet[0].name = "RoleInfo";
			mmiRet[0].type = MemberInfo.MIType.eMessage;
			mmiRet[0].size = 0;
			mmiRet[0].count = 0;
			mmiRet[1].name = "RoleDBInfo";
			mmiRet[1].type = MemberInfo.MIType.eMessage;
			mmiRet[1].size = 0;
			mmiRet[1].count = 0;
			return mmiRet;
		}
		/// <summary>
		/// Returns the role record for index 0 and the SRoleDBInfo for index 1, both constructed at
		/// declaration.
		/// </summary>
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
				case 0:
					return m_RoleInfo;
				case 1:
					return m_RoleDBInfo;
				default:
					return (int)0;
			}
		}
	}
	//套装装备
	public class SROLE_SUIT_ITEM : CMessage
    {
        /// <summary>
        /// One suit entry holds an unsigned 64-bit UUID and a signed 32-bit item ID. Together they
        /// take 8 + 4 = 12 bytes by the sizes given in GetDesc.
        /// </summary>
        public UInt64 m_ItemUUID;
        public Int32 m_ItemID;

        /// <summary>
        /// ItemUUID is tagged eUInt64 with size 8, and ItemID eInt with size 4. Both are scalars.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[2];
            mmiRet[0].name = "ItemUUID";
            mmiRet[0].type = MemberInfo.MIType.eUInt64;
            mmiRet[0].size = 8;
            mmiRet[0].count = 0;
            mmiRet[1].name = "ItemID";
            mmiRet[1].type = MemberInfo.MIType.eInt;
            mmiRet[1].size = 4;
            mmiRet[1].count = 0;
            return mmiRet;
        }
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_ItemUUID;
                case 1:
                    return m_ItemID;
                default:
                    return (int)0;
            }
        }
    }
    /// <summary>
    /// Holds a suit ID, a suit count and up to 20 SROLE_SUIT_ITEM entries. That is three members,
    /// so GetDesc allocates three MemberInfo slots.
    /// </summary>
    public class SROLE_SUIT : CMessage
    {
        public Int32 m_SuitID;
        /// <summary>
        /// Declared as a signed Int32 and stored independently of the array, so nothing here keeps
        /// it within 0..20.
        /// </summary>
        public Int32 m_SuitCount;
        /// <summary>
        /// The 20 SROLE_SUIT_ITEM slots start null, because array creation does not construct class
        /// instances.
        /// </summary>
        public HeaderProto.SROLE_SUIT_ITEM[] m_SuitItem = new HeaderProto.SROLE_SUIT_ITEM[20];

        /// <summary>
        /// The third entry's count of 20 repeats the array length literally. With 20 entries of 12
        /// sized bytes each, the suit items alone account for 240 bytes.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[3];
            mmiRet[0].name = "SuitID";
            mmiRet[0].type = MemberInfo.MIType.eInt;
            mmiRet[0].size = 4;
            mmiRet[0].count = 0;
            mmiRet[1].name = "SuitCount";
            mmiRet[1].type = MemberInfo.MIType.eInt;
            mmiRet[1].size = 4;
            mmiRet[1].count = 0;
            mmiRet[2].name = "SuitItem";
            mmiRet[2].type = MemberInfo.MIType.eMessage;
            mmiRet[2].size = 0;
            mmiRet[2].count = 20;
            return mmiRet;
        }
        /// <summary>
        /// Indexes 0, 1 and 2 map to SuitID, SuitCount and the SuitItem array, in the same order as
        /// GetDesc.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_SuitID;
                case 1:
                    return m_SuitCount;
                case 2:
                    return m_SuitItem;
                default:
                    return (int)0;
            }
        }
    }
    /// <summary>
    /// A two-field record with one byte and one UInt16, 3 sized bytes in all. SRandomEquipHead
    /// holds up to eight of them.
    /// </summary>
    public class SHeadRecord : CMessage
    {
        public byte m_RandomValue;
        public UInt16 m_HeadID;

        /// <summary>
        /// RandomValue is a 1-byte eByte and HeadID a 2-byte eUShort, both scalars.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[2];
            mmiRet[0].name = "RandomValue";
            mmiRet[0].type = MemberInfo.MIType.eByte;
            mmiRet[0].size = 1;
            mmiRet[0].count = 0;
            mmiRet[1].name = "HeadID";
            mmiRet[1].type = MemberInfo.MIType.eUShort;
            mmiRet[1].size = 2;
            mmiRet[1].count = 0;
            return mmiRet;
        }
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_RandomValue;
                case 1:
                    return m_HeadID;
                default:
                    return (int)0;
            }
        }
    }
    /// <summary>
    /// Carries a byte flag, a byte counter and a fixed array of 8 SHeadRecord entries.
    /// SItemEquipExInfo embeds it as its RandomHead member.
    /// </summary>
    public class SRandomEquipHead : CMessage
    {
        /// <summary>
        /// Kept as a byte tagged eByte rather than a bool, so any value from 0 to 255 can be
        /// stored.
        /// </summary>
        public byte m_IsIdentifyed;
        public byte m_Count;
        /// <summary>
        /// The 8 SHeadRecord slots are null until filled. By the descriptor sizes, all 8 together
        /// come to 8 × 3 = 24 sized bytes.
        /// </summary>
        public HeaderProto.SHeadRecord[] m_Heads = new HeaderProto.SHeadRecord[8];

        /// <summary>
        /// Three entries: two byte scalars followed by the Heads array with eMessage, size 0 and
        /// count 8.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[3];
            mmiRet[0].name = "IsIdentifyed";
            mmiRet[0].type = MemberInfo.MIType.eByte;
            mmiRet[0].size = 1;
            mmiRet[0].count = 0;
            mmiRet[1].name = "Count";
            mmiRet[1].type = MemberInfo.MIType.eByte;
            mmiRet[1].size = 1;
            mmiRet[1].count = 0;
            mmiRet[2].name = "Heads";
            mmiRet[2].type = MemberInfo.MIType.eMessage;
            mmiRet[2].size = 0;
            mmiRet[2].count = 8;
            return mmiRet;
        }
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_IsIdentifyed;
                case 1:
                    return m_Count;
                case 2:
                    return m_Heads;
                default:
                    return (int)0;
            }
        }
    }
    //装备扩展信息
    public class SItemEquipExInfo : CMessage
    {
        /// <summary>
        /// The fifteen members below appear in GetDesc and GetMemberValue in exactly their
        /// declaration order, indexes 0 through 14, and that order has to hold for every addition
        /// or removal.
        /// </summary>
        public byte m_Level;
        public byte m_MaxLevel;
        public byte m_MaxHoleNum;
        public byte m_Hole;					// 部件数量
        /// <summary>
        /// This nested record is constructed at declaration and sits at index 4. Its descriptor
        /// entry has size 0, so its bytes are not counted in this table's sizes.
        /// </summary>
        public HeaderProto.SRandomEquipHead m_RandomHead = new HeaderProto.SRandomEquipHead();
        public UInt32 m_Durability;
        public UInt32 m_MaxDurability;
        /// <summary>
        /// Three unsigned 32-bit values described at index 7 as eUInt with size 4 and count 3,
        /// which is 12 bytes in all.
        /// </summary>
        public UInt32[] m_GemID = new UInt32[3];

        public byte m_SmithingRandom;   //锻造后洗练属性
        public byte m_StarRandom;       //升星随机数
        public byte m_ReduceEquipNeedLevel; //减低装备等级
        public UInt32 m_HunhuaTemplateID;	//混化石模版ID
        public UInt32 m_HunhuaEndTime;		//混化结束时间
        public UInt32 m_BuffID;	//镶嵌后添加的buff ID
        public UInt32 m_StarExp;

        /// <summary>
        /// A 15-entry table. Adding the sized scalars and the GemID array gives 4 one-byte fields
        /// (4), two durability UInts (8), GemID (12), three more bytes (3) and four UInts (16), for
        /// 43 bytes, not counting the nested RandomHead.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[15];
            mmiRet[0].name = "Level";
            mmiRet[0].type = MemberInfo.MIType.eByte;
            mmiRet[0].size = 1;
            mmiRet[0].count = 0;
            mmiRet[1].name = "MaxLevel";
            mmiRet[1].type = MemberInfo.MIType.eByte;
            mmiRet[1].size = 1;
            mmiRet[1].count = 0;
            mmiRet[2].name = "MaxHoleNum";
            mmiRet[2].type = MemberInfo.MIType.eByte;
            mmiRet[2].size = 1;
            mmiRet[2].count = 0;
            mmiRet[3].name = "Hole";
            mmiRet[3].type = MemberInfo.MIType.eByte;
            mmiRet[3].size = 1;
            mmiRet[3].count = 0;
            mmiRet[4].name = "RandomHead";
            mmiRet[4].type = MemberInfo.MIType.eMessage;
            mmiRet[4].size = 0;
            mmiRet[4].count = 0;
            mmiRet[5].name = "Durability";
            mmiRet[5].type = MemberInfo.MIType.eUInt;
            mmiRet[5].size = 4;
            mmiRet[5].count = 0;
            mmiRet[6].name = "MaxDurability";
            mmiRet[6].type = MemberInfo.MIType.eUInt;
            mmiRet[6].size = 4;
            mmiRet[6].count = 0;
            mmiRet[7].name = "GemID";
            mmiRet[7].type = MemberInfo.MIType.eUInt;
            mmiRet[7].size = 4;
            mmiRet[7].count = 3;
            mmiRet[8].name = "SmithingRandom";
            mmiRet[8].type = MemberInfo.MIType.eByte;
            mmiRet[8].size = 1;
            mmiRet[8].count = 0;
            mmiRet[9].name = "StarRandom";
            mmiRet[9].type = MemberInfo.MIType.eByte;
            mmiRet[9].size = 1;
            mmiRet[9].count = 0;
            mmiRet[10].name = "ReduceEquipNeedLevel";
            mmiRet[10].type = MemberInfo.MIType.eByte;
            mmiRet[10].size = 1;
            mmiRet[10].count = 0;
            mmiRet[11].name = "HunhuaTemplateID";
            mmiRet[11].type = MemberInfo.MIType.eUInt;
            mmiRet[11].size = 4;
            mmiRet[11].count = 0;
            mmiRet[12].name = "HunhuaEndTime";
            mmiRet[12].type = MemberInfo.MIType.eUInt;
            mmiRet[12].size = 4;
            mmiRet[12].count = 0;
            mmiRet[13].name = "BuffID";
            mmiRet[13].type = MemberInfo.MIType.eUInt;
            mmiRet[13].size = 4;
            mmiRet[13].count = 0;
            mmiRet[14].name = "StarExp";
            mmiRet[14].type = MemberInfo.MIType.eUInt;
            mmiRet[14].size = 4;
            mmiRet[14].count = 0;
            return mmiRet;
        }
        /// <summary>
        /// Cases 0 to 14 return each field boxed. Case 4 returns the live nested RandomHead and
        /// case 7 the live GemID array.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Level;
                case 1:
                    return m_MaxLevel;
                case 2:
                    return m_MaxHoleNum;
                case 3:
                    return m_Hole;
                case 4:
                    return m_RandomHead;
                case 5:
                    return m_Durability;
                case 6:
                    return m_MaxDurability;
                case 7:
                    return m_GemID;
                case 8:
                    return m_SmithingRandom;
                case 9:
                    return m_StarRandom;
                case 10:
                    return m_ReduceEquipNeedLevel;
                case 11:
                    return m_HunhuaTemplateID;
                case 12:
                    return m_HunhuaEndTime;
                case 13:
                    return m_BuffID;
                case 14:
                    return m_StarExp;
                default:
                    return (int)0;
            }
        }
    }
    public class SItemMakerInfo : CMessage
    {
        /// <summary>
        /// A 32-byte buffer described as eByte with size 1 and count 32, so text-like data is
        /// carried as a raw byte array rather than a string.
        /// </summary>
        public byte[] m_Maker = new byte[32];
        public UInt32 m_Virtue;
        public UInt32 m_Evil;
        public UInt32 m_Goodness;
        public UInt32 m_Badness;

        /// <summary>
        /// Five entries: the 32-byte Maker array, then four 4-byte unsigned scalars, for 32 + 16 =
        /// 48 sized bytes.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[5];
            mmiRet[0].name = "Maker";
            mmiRet[0].type = MemberInfo.MIType.eByte;
            mmiRet[0].size = 1;
            mmiRet[0].count = 32;
            mmiRet[1].name = "Virtue";
            mmiRet[1].type = MemberInfo.MIType.eUInt;
            mmiRet[1].size = 4;
            mmiRet[1].count = 0;
            mmiRet[2].name = "Evil";
            mmiRet[2].type = MemberInfo.MIType.eUInt;
            mmiRet[2].size = 4;
            mmiRet[2].count = 0;
            mmiRet[3].name = "Goodness";
            mmiRet[3].type = MemberInfo.MIType.eUInt;
            mmiRet[3].size = 4;
            mmiRet[3].count = 0;
            mmiRet[4].name = "Badness";
            mmiRet[4].type = MemberInfo.MIType.eUInt;
            mmiRet[4].size = 4;
            mmiRet[4].count = 0;
            return mmiRet;
        }
        /// <summary>
        /// Index 0 returns the Maker byte array by reference. Indexes 1 to 4 return boxed UInt32
        /// copies of the counters.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Maker;
                case 1:
                    return m_Virtue;
                case 2:
                    return m_Evil;
                case 3:
                    return m_Goodness;
                case 4:
                    return m_Badness;
                default:
                    return (int)0;
            }
        }
    }
    public class SItemTimeInfo : CMessage
    {
        /// <summary>
        /// A one-byte counter paired with a 32-bit unsigned DestroyTime, 5 sized bytes in total.
        /// </summary>
        public byte m_UseNum;
        public uint m_DestroyTime;


        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[2];
            mmiRet[0].name = "UseNum";
            mmiRet[0].type = MemberInfo.MIType.eByte;
            mmiRet[0].size = 1;
            mmiRet[0].count = 0;
            mmiRet[1].name = "DestroyTime";
            mmiRet[1].type = MemberInfo.MIType.eUInt;
            mmiRet[1].size = 4;
            mmiRet[1].count = 0;
            return mmiRet;
        }
        /// <summary>
        /// Returns UseNum for index 0 and DestroyTime for index 1. All other indexes give the int
        /// zero default.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_UseNum;
                case 1:
                    return m_DestroyTime;
                default:
                    return (int)0;
            }
        }
    }
    /// <summary>
    /// Declares no members and overrides neither GetDesc nor GetMemberValue, so both come from
    /// CMessage as inherited.
    /// </summary>
    public class SNull : CMessage
    {
    }
    /// <summary>
    /// Holds one SNull and one SItemEquipExInfo, both constructed at declaration and both listed as
    /// nested messages in its descriptor.
    /// </summary>
    public class UItemExInfo : CMessage
    {
        public HeaderProto.SNull m_Null = new HeaderProto.SNull();
        public HeaderProto.SItemEquipExInfo m_EquipExInfo = new HeaderProto.SItemEquipExInfo();

        /// <summary>
        /// The Null entry comes first at index 0 and EquipExInfo second at index 1. Both have size
        /// 0 and count 0.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[2];
            mmiRet[0].name = "Null";
            mmiRet[0].type = MemberInfo.MIType.eMessage;
            mmiRet[0].size = 0;
            mmiRet[0].count = 0;
            mmiRet[1].name = "EquipExInfo";
            mmiRet[1].type = MemberInfo.MIType.eMessage;
            mmiRet[1].size = 0;
            mmiRet[1].count = 0;
            return mmiRet;
        }
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Null;
                case 1:
                    return m_EquipExInfo;
                default:
                    return (int)0;
            }
        }
    }
    /// <summary>
    /// Pairs a one-byte Type with a nested UItemExInfo. This chain reaches SItemEquipExInfo through
    /// m_ExInfo.m_EquipExInfo.
    /// </summary>
    public class SItemExInfo : CMessage
    {
        public byte m_Type;
        public HeaderProto.UItemExInfo m_ExInfo = new HeaderProto.UItemExInfo();

        /// <summary>
        /// Type is a 1-byte scalar and ExInfo a single nested message, in that order.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[2];
            mmiRet[0].name = "Type";
            mmiRet[0].type = MemberInfo.MIType.eByte;
            mmiRet[0].size = 1;
            mmiRet[0].count = 0;
            mmiRet[1].name = "ExInfo";
            mmiRet[1].type = MemberInfo.MIType.eMessage;
            mmiRet[1].size = 0;
            mmiRet[1].count = 0;
            return mmiRet;
        }
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Type;
                case 1:
                    return m_ExInfo;
                default:
                    return (int)0;
            }
        }
    }

    public class SExchangeItem : CMessage
    {
        /// <summary>
        /// A single byte tagged eByte, listed first at index 0 ahead of the template ID and slot
        /// bytes.
        /// </summary>
        public byte m_Add;
        public uint m_TemplateId;		//物品码
        public byte m_FromIndex;			//0...1	0:背包 1:仓库 ...
        public byte m_FromSlot;			//物品在1背包或仓库 中的slot，
        public byte m_ToSlot;			//物品要来到背包中的slot

        /// <summary>
        /// Five scalars: four single bytes and one 4-byte unsigned TemplateId, 8 sized bytes in
        /// all.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[5];
            mmiRet[0].name = "Add";
            mmiRet[0].type = MemberInfo.MIType.eByte;
            mmiRet[0].size = 1;
            mmiRet[0].count = 0;
            mmiRet[1].name = "TemplateId";
            mmiRet[1].type = MemberInfo.MIType.eUInt;
            mmiRet[1].size = 4;
            mmiRet[1].count = 0;
            mmiRet[2].name = "FromIndex";
            mmiRet[2].type = MemberInfo.MIType.eByte;
            mmiRet[2].size = 1;
            mmiRet[2].count = 0;
            mmiRet[3].name = "FromSlot";
            mmiRet[3].type = MemberInfo.MIType.eByte;
            mmiRet[3].size = 1;
            mmiRet[3].count = 0;
            mmiRet[4].name = "ToSlot";
            mmiRet[4].type = MemberInfo.MIType.eByte;
            mmiRet[4].size = 1;
            mmiRet[4].count = 0;
            return mmiRet;
        }
        /// <summary>
        /// Indexes 0 to 4 follow the declaration order Add, TemplateId, FromIndex, FromSlot,
        /// ToSlot.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Add;
                case 1:
                    return m_TemplateId;
                case 2:
                    return m_FromIndex;
                case 3:
                    return m_FromSlot;
                case 4:
                    return m_ToSlot;
                default:
                    return (int)0;
            }
        }
    }

    public class SItemShortcut : CMessage
    {
        /// <summary>
        /// The slot is one byte, so at most 256 distinct slot values can be expressed.
        /// </summary>
        public byte m_Slot;
        public uint m_TemplateId;		//物品码
        public  UInt64 m_ItemUUId; //预留uuid

       /// <summary>
       /// Slot, TemplateId and ItemUUId are described with sizes 1, 4 and 8, 13 sized bytes
       /// together.
       /// </summary>
       public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[3];
            mmiRet[0].name = "Slot";
            mmiRet[0].type = MemberInfo.MIType.eByte;
            mmiRet[0].size = 1;
            mmiRet[0].count = 0;
            mmiRet[1].name = "TemplateId";
            mmiRet[1].type = MemberInfo.MIType.eUInt;
            mmiRet[1].size = 4;
            mmiRet[1].count = 0;
            mmiRet[2].name = "ItemUUId";
            mmiRet[2].type = MemberInfo.MIType.eUInt64;
            mmiRet[2].size = 8;
            mmiRet[2].count = 0;
            return mmiRet;
        }
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Slot;
                case 1:
                    return m_TemplateId;
                case 2:
                    return m_ItemUUId;
                default:
                    return (int)0;
            }
        }
    }
    /// <summary>
    /// A 32-byte name buffer followed by a 64-bit ID and two 32-bit unsigned values.
    /// </summary>
    public class SRoleName : CMessage
    {
        public byte[] m_RoleName  = new byte[32];
        public UInt64 m_RoleID;
        public UInt32 m_Level;
        public UInt32 m_Job;

        /// <summary>
        /// The sized entries add up to 32 × 1 + 8 + 4 + 4 = 48 bytes. RoleName is the only array,
        /// with count 32.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[4];
            mmiRet[0].name = "RoleName";
            mmiRet[0].type = MemberInfo.MIType.eByte;
            mmiRet[0].size = 1;
            mmiRet[0].count = 32;
            mmiRet[1].name = "RoleID";
            mmiRet[1].type = MemberInfo.MIType.eUInt64;
            mmiRet[1].size = 8;
            mmiRet[1].count = 0;
            mmiRet[2].name = "Level";
            mmiRet[2].type = MemberInfo.MIType.eUInt;
            mmiRet[2].size = 4;
            mmiRet[2].count = 0;
            mmiRet[3].name = "Job";
            mmiRet[3].type = MemberInfo.MIType.eUInt;
            mmiRet[3].size = 4;
            mmiRet[3].count = 0;
            return mmiRet;
        }
        /// <summary>
        /// Index 0 returns the name buffer itself, so edits through the returned array change this
        /// record.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_RoleName;
                case 1:
                    return m_RoleID;
                case 2:
                    return m_Level;
                case 3:
                    return m_Job;
                default:
                    return (int)0;
            }
        }
    }
    public class SClientMarketInfo : CMessage
    {
        /// <summary>
        /// OSType and MarketID are single bytes. The country code that follows is a fixed 4-byte
        /// array.
        /// </summary>
        public byte m_OSType;
        public byte m_MarketID;
        public byte[] m_CountryCode = new byte[4];

        /// <summary>
        /// CountryCode is described as eByte with size 1 and count 4, matching its 4-byte array,
        /// for 6 sized bytes in the record.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[3];
            mmiRet[0].name = "OSType";
            mmiRet[0].type = MemberInfo.MIType.eByte;
            mmiRet[0].size = 1;
            mmiRet[0].count = 0;
            mmiRet[1].name = "MarketID";
            mmiRet[1].type = MemberInfo.MIType.eByte;
            mmiRet[1].size = 1;
            mmiRet[1].count = 0;
            mmiRet[2].name = "CountryCode";
            mmiRet[2].type = MemberInfo.MIType.eByte;
            mmiRet[2].size = 1;
            mmiRet[2].count = 4;
            return mmiRet;
        }
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_OSType;
                case 1:
                    return m_MarketID;
                case 2:
                    return m_CountryCode;
                default:
                    return (int)0;
            }
        }
    }

    public class SServerInfo : CMessage
    {
        /// <summary>
        /// The record holds an unsigned server ID, a 256-byte address buffer and a 16-bit port.
        /// </summary>
        public uint m_ServerID;
        /// <summary>
        /// A fixed 256-byte array with no length member beside it in this record. The descriptor
        /// gives count 256 at index 1.
        /// </summary>
        public byte[] m_ListenIP = new byte[256];
        public ushort m_ListenPort;

        /// <summary>
        /// Sized entries total 4 + 256 + 2 = 262 bytes, ordered ServerID, ListenIP, ListenPort.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[3];
            mmiRet[0].name = "ServerID";
            mmiRet[0].type = MemberInfo.MIType.eUInt;
            mmiRet[0].size = 4;
            mmiRet[0].count = 0;
            mmiRet[1].name = "ListenIP";
            mmiRet[1].type = MemberInfo.MIType.eByte;
            mmiRet[1].size = 1;
            mmiRet[1].count = 256;
            mmiRet[2].name = "ListenPort";
            mmiRet[2].type = MemberInfo.MIType.eUShort;
            mmiRet[2].size = 2;
            mmiRet[2].count = 0;
            return mmiRet;
        }
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_ServerID;
                case 1:
                    return m_ListenIP;
                case 2:
                    return m_ListenPort;
                default:
                    return (int)0;
            }
        }
    }
    public class MonthCardInfo : CMessage
    {
        /// <summary>
        /// Four members alternate signed 32-bit and unsigned 64-bit: UId, BTm, Days, UTm.
        /// </summary>
        public int m_UId;
        public UInt64 m_BTm;
        public int m_Days;
        public UInt64 m_UTm;

        /// <summary>
        /// Sizes 4, 8, 4 and 8 give 24 sized bytes, with every entry a scalar.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[4];
            mmiRet[0].name = "UId";
            mmiRet[0].type = MemberInfo.MIType.eInt;
            mmiRet[0].size = 4;
            mmiRet[0].count = 0;
            mmiRet[1].name = "BTm";
            mmiRet[1].type = MemberInfo.MIType.eUInt64;
            mmiRet[1].size = 8;
            mmiRet[1].count = 0;
            mmiRet[2].name = "Days";
            mmiRet[2].type = MemberInfo.MIType.eInt;
            mmiRet[2].size = 4;
            mmiRet[2].count = 0;
            mmiRet[3].name = "UTm";
            mmiRet[3].type = MemberInfo.MIType.eUInt64;
            mmiRet[3].size = 8;
            mmiRet[3].count = 0;
            return mmiRet;
        }
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_UId;
                case 1:
                    return m_BTm;
                case 2:
                    return m_Days;
                case 3:
                    return m_UTm;
                default:
                    return (int)0;
            }
        }
    }
    public class SProduct : CMessage
    {
        /// <summary>
        /// The only member is a 256-byte buffer. SRPay keeps up to 50 of these records.
        /// </summary>
        public byte[] m_ProductID = new byte[256];

        /// <summary>
        /// A one-entry descriptor: eByte, size 1, count 256.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[1];
            mmiRet[0].name = "ProductID";
            mmiRet[0].type = MemberInfo.MIType.eByte;
            mmiRet[0].size = 1;
            mmiRet[0].count = 256;
            return mmiRet;
        }
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_ProductID;
                default:
                    return (int)0;
            }
        }
    }
    public class SRPay : CMessage
    {
        /// <summary>
        /// A byte counter stored apart from the array. A byte can reach 255, which is more than the
        /// 50 slots below.
        /// </summary>
        public byte m_PayLen;
        /// <summary>
        /// The 50 SProduct slots start null. Filled, they carry 50 × 256 = 12800 bytes of product
        /// buffers.
        /// </summary>
        public HeaderProto.SProduct[] m_PayProduct = new HeaderProto.SProduct[50];

        /// <summary>
        /// The PayProduct entry has eMessage, size 0 and count 50, repeating the array length as
        /// its own literal.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[2];
            mmiRet[0].name = "PayLen";
            mmiRet[0].type = MemberInfo.MIType.eByte;
            mmiRet[0].size = 1;
            mmiRet[0].count = 0;
            mmiRet[1].name = "PayProduct";
            mmiRet[1].type = MemberInfo.MIType.eMessage;
            mmiRet[1].size = 0;
            mmiRet[1].count = 50;
            return mmiRet;
        }
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_PayLen;
                case 1:
                    return m_PayProduct;
                default:
                    return (int)0;
            }
        }
    }
    public class SLMAccountInfo : CMessage
    {
        /// <summary>
        /// An unsigned 64-bit account ID, three signed 32-bit counters, a one-byte level and an
        /// unsigned 64-bit time value.
        /// </summary>
        public UInt64 m_AccountId;
        public int m_RMBCount;
        public int m_RMBSum;
        public int m_VIPLevel;
        public byte m_GMLevel;
        public UInt64 m_ForbiddenTime;

        /// <summary>
        /// Six entries with sizes 8, 4, 4, 4, 1 and 8, for 29 sized bytes, in declaration order.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[6];
            mmiRet[0].name = "AccountId";
            mmiRet[0].type = MemberInfo.MIType.eUInt64;
            mmiRet[0].size = 8;
            mmiRet[0].count = 0;
            mmiRet[1].name = "RMBCount";
            mmiRet[1].type = MemberInfo.MIType.eInt;
            mmiRet[1].size = 4;
            mmiRet[1].count = 0;
            mmiRet[2].name = "RMBSum";
            mmiRet[2].type = MemberInfo.MIType.eInt;
            mmiRet[2].size = 4;
            mmiRet[2].count = 0;
            mmiRet[3].name = "VIPLevel";
            mmiRet[3].type = MemberInfo.MIType.eInt;
            mmiRet[3].size = 4;
            mmiRet[3].count = 0;
            mmiRet[4].name = "GMLevel";
            mmiRet[4].type = MemberInfo.MIType.eByte;
            mmiRet[4].size = 1;
            mmiRet[4].count = 0;
            mmiRet[5].name = "ForbiddenTime";
            mmiRet[5].type = MemberInfo.MIType.eUInt64;
            mmiRet[5].size = 8;
            mmiRet[5].count = 0;
            return mmiRet;
        }
        /// <summary>
        /// Each index from 0 to 5 returns its field boxed, so an int member comes back as a boxed
        /// Int32 and a UInt64 as a boxed UInt64.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_AccountId;
                case 1:
                    return m_RMBCount;
                case 2:
                    return m_RMBSum;
                case 3:
                    return m_VIPLevel;
                case 4:
                    return m_GMLevel;
                case 5:
                    return m_ForbiddenTime;
                default:
                    return (int)0;
            }
        }
    }

    public class SHongBao : CMessage
    {
        /// <summary>
        /// UId and RId use the same types here as in SVIPHongbaoReceiveReq and
        /// SVIPHongbaoReceiveAck: a signed 32-bit and an unsigned 64-bit value.
        /// </summary>
        public int m_UId;
        public UInt64 m_RId;
        public byte[] m_RNm = new byte[32];

        /// <summary>
        /// Sizes 4, 8 and a 32-byte RNm array give 44 sized bytes per record.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[3];
            mmiRet[0].name = "UId";
            mmiRet[0].type = MemberInfo.MIType.eInt;
            mmiRet[0].size = 4;
            mmiRet[0].count = 0;
            mmiRet[1].name = "RId";
            mmiRet[1].type = MemberInfo.MIType.eUInt64;
            mmiRet[1].size = 8;
            mmiRet[1].count = 0;
            mmiRet[2].name = "RNm";
            mmiRet[2].type = MemberInfo.MIType.eByte;
            mmiRet[2].size = 1;
            mmiRet[2].count = 32;
            return mmiRet;
        }
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_UId;
                case 1:
                    return m_RId;
                case 2:
                    return m_RNm;
                default:
                    return (int)0;
            }
        }
    }

    /// <summary>
    /// Has no members and no overrides, so its descriptor and member lookup are CMessage's own.
    /// </summary>
    public class SVIPHongbaoReq : CMessage
    {
    }

    public class SVIPHongbaoNtf : CMessage
    {
        /// <summary>
        /// A signed 32-bit counter kept apart from the array. Nothing here ties its value to the
        /// 1000 slots.
        /// </summary>
        public int m_Count;
        /// <summary>
        /// The 1000 SHongBao slots start null. Fully populated at 44 sized bytes each, they come to
        /// 44000 bytes.
        /// </summary>
        public HeaderProto.SHongBao[] m_Hongbaos = new HeaderProto.SHongBao[1000];

        /// <summary>
        /// Hongbaos is described with eMessage, size 0 and count 1000, the same literal as the
        /// array length.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[2];
            mmiRet[0].name = "Count";
            mmiRet[0].type = MemberInfo.MIType.eInt;
            mmiRet[0].size = 4;
            mmiRet[0].count = 0;
            mmiRet[1].name = "Hongbaos";
            mmiRet[1].type = MemberInfo.MIType.eMessage;
            mmiRet[1].size = 0;
            mmiRet[1].count = 1000;
            return mmiRet;
        }
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Count;
                case 1:
                    return m_Hongbaos;
                default:
                    return (int)0;
            }
        }
    }

    /// <summary>
    /// Carries only the two identifying fields, UId and RId, with the same types and order as the
    /// first two members of SHongBao.
    /// </summary>
    public class SVIPHongbaoReceiveReq : CMessage
    {
        public int m_UId;
        public UInt64 m_RId;

        /// <summary>
        /// Two scalars with sizes 4 and 8.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[2];
            mmiRet[0].name = "UId";
            mmiRet[0].type = MemberInfo.MIType.eInt;
            mmiRet[0].size = 4;
            mmiRet[0].count = 0;
            mmiRet[1].name = "RId";
            mmiRet[1].type = MemberInfo.MIType.eUInt64;
            mmiRet[1].size = 8;
            mmiRet[1].count = 0;
            return mmiRet;
        }
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_UId;
                case 1:
                    return m_RId;
                default:
                    return (int)0;
            }
        }
    }

    /// <summary>
    /// Begins with the same UId, RId and 32-byte RNm members as SHongBao, then adds a byte Result,
    /// an unsigned item ID and a signed item count.
    /// </summary>
    public class SVIPHongbaoReceiveAck : CMessage
    {
        public int m_UId;
        public UInt64 m_RId;
        public byte[] m_RNm = new byte[32];
        public byte m_Result;
        public uint m_ItemId;
        public int m_ItemNum;

        /// <summary>
        /// Six entries with sizes 4, 8, 32 × 1, 1, 4 and 4, for 53 sized bytes.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[6];
            mmiRet[0].name = "UId";
            mmiRet[0].type = MemberInfo.MIType.eInt;
            mmiRet[0].size = 4;
            mmiRet[0].count = 0;
            mmiRet[1].name = "RId";
            mmiRet[1].type = MemberInfo.MIType.eUInt64;
            mmiRet[1].size = 8;
            mmiRet[1].count = 0;
            mmiRet[2].name = "RNm";
            mmiRet[2].type = MemberInfo.MIType.eByte;
            mmiRet[2].size = 1;
            mmiRet[2].count = 32;
            mmiRet[3].name = "Result";
            mmiRet[3].type = MemberInfo.MIType.eByte;
            mmiRet[3].size = 1;
            mmiRet[3].count = 0;
            mmiRet[4].name = "ItemId";
            mmiRet[4].type = MemberInfo.MIType.eUInt;
            mmiRet[4].size = 4;
            mmiRet[4].count = 0;
            mmiRet[5].name = "ItemNum";
            mmiRet[5].type = MemberInfo.MIType.eInt;
            mmiRet[5].size = 4;
            mmiRet[5].count = 0;
            return mmiRet;
        }
        /// <summary>
        /// Indexes 0 to 5 follow declaration order. Index 2 hands back the live RNm buffer.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_UId;
                case 1:
                    return m_RId;
                case 2:
                    return m_RNm;
                case 3:
                    return m_Result;
                case 4:
                    return m_ItemId;
                case 5:
                    return m_ItemNum;
                default:
                    return (int)0;
            }
        }
    }

    public partial class SGameServerDescInfo : CMessage
    {
        /// <summary>
        /// OptLen is a byte, whose largest value of 255 equals the capacity of the m_Opt array
        /// declared next.
        /// </summary>
        public byte m_OptLen;
        public byte[] m_Opt = new byte[255];

        /// <summary>
        /// A 16-bit length precedes a buffer whose size comes from MAX_SERVER_DESC_LEN rather than
        /// a literal.
        /// </summary>
        public UInt16 m_DescLen;
        /// <summary>
        /// The same constant sets both this array's length and its descriptor count, so changing it
        /// keeps the two in step.
        /// </summary>
        public byte[] m_Desc = new byte[MAX_SERVER_DESC_LEN];

        /// <summary>
        /// Same pattern as the description pair: a UInt16 length followed by a buffer sized by
        /// MAX_SERVER_STATE_LEN.
        /// </summary>
        public UInt16 m_StateLen;
        public byte[] m_State = new byte[MAX_SERVER_STATE_LEN];

        /// <summary>
        /// Lists six entries in the order OptLen, Opt, DescLen, Desc, StateLen, State. The Opt
        /// count is the literal 255, while Desc and State take their counts from the shared
        /// constants used in the field initializers.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] mmiRet = new MemberInfo[6];
            mmiRet[0].name = "OptLen";
            mmiRet[0].type = MemberInfo.MIType.eByte;
            mmiRet[0].size = 1;
            mmiRet[0].count = 0;
            mmiRet[1].name = "Opt";
            mmiRet[1].type = MemberInfo.MIType.eByte;
            mmiRet[1].size = 1;
            mmiRet[1].count = 255;
            mmiRet[2].name = "DescLen";
            mmiRet[2].type = MemberInfo.MIType.eUShort;
            mmiRet[2].size = 2;
            mmiRet[2].count = 0;
            mmiRet[3].name = "Desc";
            mmiRet[3].type = MemberInfo.MIType.eByte;
            mmiRet[3].size = 1;
            mmiRet[3].count = MAX_SERVER_DESC_LEN;
            mmiRet[4].name = "StateLen";
            mmiRet[4].type = MemberInfo.MIType.eUShort;
            mmiRet[4].size = 2;
            mmiRet[4].count = 0;
            mmiRet[5].name = "State";
            mmiRet[5].type = MemberInfo.MIType.eByte;
            mmiRet[5].size = 1;
            mmiRet[5].count = MAX_SERVER_STATE_LEN;
            return mmiRet;
        }
    }
}
