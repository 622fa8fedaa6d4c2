/*
 * Defines fixed-layout shop and team messages, each a CMessage subclass whose public fields are
 * paired with a description of themselves. A top-level message's constructor copies its static_id
 * into the inherited id. GetDesc builds a fresh MemberInfo array giving each field's name, type
 * tag, element size and array count. GetMemberValue returns the field at the same position, boxed
 * as Object. Descriptor index i and switch case i must name the same field, so declaration order,
 * descriptor order and case order have to change together.
 */
using System;

public partial class CliProto
{
    public partial class SCommonItemInfo : CMessage
    {
        /// <summary>
        /// Describes one shop item entry as three fields in the order Pos, UID, Bought;
        /// GetMemberValue below uses the same positions, so idx 0 is Pos and idx 2 is Bought.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            // Desc[0].name can be assigned straight after new, so MemberInfo must be a value type:
            // if it were a class, every slot would start null and this first assignment would
            // throw NullReferenceException.
            MemberInfo[] Desc = new MemberInfo[3];
            Desc[0].name = "Pos";
            // Sizes follow the type tag throughout these descriptors: eByte is 1, eInt is 4 and
            // eUInt64 is 8. A count of 0 marks a single value rather than an array.
            Desc[0].type = MemberInfo.MIType.eByte;
            Desc[0].size = 1;
            Desc[0].count = 0;
            Desc[1].name = "UID";
            Desc[1].type = MemberInfo.MIType.eInt;
            Desc[1].size = 4;
            Desc[1].count = 0;
            // Bought is declared as a one-byte scalar, the same as Pos, so any flag-like use of it
            // is stored as a whole byte.
            Desc[2].name = "Bought";
            Desc[2].type = MemberInfo.MIType.eByte;
            Desc[2].size = 1;
            Desc[2].count = 0;
            return Desc;
        }

        /// <summary>
        /// Looks up the field whose descriptor sits at idx and returns it boxed; for example idx 1
        /// yields m_UID boxed as int.
        /// </summary>
        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Pos;
                case 1:
                    return m_UID;
                case 2:
                    return m_Bought;
                default:
                    break;
            }
            // Any idx outside 0..2 ends here and returns a boxed int 0. A caller cannot tell this
            // from a real zero in an int field, and unboxing it as byte throws
            // InvalidCastException.
            return 0;
        }
    };

    /// <summary>
    /// Server reply listing a shop's goods: shop type, two state bytes, a 64-bit refresh timer, two
    /// int counters, a fixed-length SecretItems array and a VIP refresh counter.
    /// </summary>
    public class SC_COMMON_SHOP_GOODS_ACK : CMessage
    {
        //ShopType
        public int m_ShopType;
        //NotifyState
        public byte m_NotifyState;
        //Result
        public byte m_Result;
        //RefreshRemainTimeMS
        public UInt64 m_RefreshRemainTimeMS;
        //RefreshedCount
        public int m_RefreshedCount;
        //ItemCount
        public int m_ItemCount;
        //SecretItems
        public CliProto.SCommonItemInfo[] m_SecretItems;
        //VIPFreeRefreshCount
        public int m_VIPFreeRefreshCount;
        public SC_COMMON_SHOP_GOODS_ACK()
        {
            // id is read from static_id when the object is built, so reassigning the public static
            // field later affects only messages constructed afterwards.
            id = static_id;
            // Creates MAX_MONSTER_IN_LEVEL slots that all start as null references, because
            // SCommonItemInfo is a class. Each entry must be created before its fields are set,
            // and the length has to stay equal to Desc[6].count.
            m_SecretItems = new CliProto.SCommonItemInfo[MAX_MONSTER_IN_LEVEL];
        }

        /// <summary>
        /// Public and not readonly, so any code can change the id given to later instances of this
        /// message.
        /// </summary>
        public static ushort static_id = 4511;

        public override MemberInfo[] GetDesc()
        {
            // Eight entries, one per field, in declaration order; the switch in GetMemberValue
            // must list cases 0..7 in the same order.
            MemberInfo[] Desc = new MemberInfo[8];
            Desc[0].name = "ShopType";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            Desc[1].name = "NotifyState";
            Desc[1].type = MemberInfo.MIType.eByte;
            Desc[1].size = 1;
            Desc[1].count = 0;
            Desc[2].name = "Result";
            Desc[2].type = MemberInfo.MIType.eByte;
            Desc[2].size = 1;
            Desc[2].count = 0;
            Desc[3].name = "RefreshRemainTimeMS";
            // RefreshRemainTimeMS is an unsigned 8-byte value and comes back from GetMemberValue
            // boxed as UInt64, so it must be unboxed as UInt64 and not as long.
            Desc[3].type = MemberInfo.MIType.eUInt64;
            Desc[3].size = 8;
            Desc[3].count = 0;
            Desc[4].name = "RefreshedCount";
            Desc[4].type = MemberInfo.MIType.eInt;
            Desc[4].size = 4;
            Desc[4].count = 0;
            Desc[5].name = "ItemCount";
            Desc[5].type = MemberInfo.MIType.eInt;
            Desc[5].size = 4;
            Desc[5].count = 0;
            // An eMessage entry uses size 0 and takes its shape from count. Here the count is the
            // same constant used for the constructor's allocation, so changing one without the
            // other would make the description disagree with the stored array.
            Desc[6].name = "SecretItems";
            Desc[6].type = MemberInfo.MIType.eMessage;
            Desc[6].size = 0;
            Desc[6].count = MAX_MONSTER_IN_LEVEL;
            // VIPFreeRefreshCount is placed after the SecretItems array in both the descriptor and
            // the switch, so it follows the whole array rather than sitting with the other
            // counters.
            Desc[7].name = "VIPFreeRefreshCount";
            Desc[7].type = MemberInfo.MIType.eInt;
            Desc[7].size = 4;
            Desc[7].count = 0;
            return Desc;
        }

        /// <summary>
        /// Positions 0..7 match GetDesc. Case 6 returns the array reference itself, not a copy, so
        /// writes through the returned value change this message.
        /// </summary>
        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_ShopType;
                case 1:
                    return m_NotifyState;
                case 2:
                    return m_Result;
                case 3:
                    return m_RefreshRemainTimeMS;
                case 4:
                    return m_RefreshedCount;
                case 5:
                    return m_ItemCount;
                case 6:
                    return m_SecretItems;
                case 7:
                    return m_VIPFreeRefreshCount;
                default:
                    break;
            }
            // Indexes 8 and above, or negative ones, fall back to a boxed int 0 rather than
            // throwing.
            return 0;
        }
    };

    /// <summary>
    /// Client request to buy a single shop entry, identified by shop type, item UID and slot Pos,
    /// plus an ExtraData int.
    /// </summary>
    public class CS_COMMON_SHOP_BUY_REQ : CMessage
    {
        //ShopType
        public int m_ShopType;
        //UID
        public int m_UID;
        //Pos
        public byte m_Pos;
        //ExtraData
        public int m_ExtraData;
        public CS_COMMON_SHOP_BUY_REQ()
        {
            // Stamps this request with 4512, which sits between the goods reply 4511 and the buy
            // reply 4513.
            id = static_id;
        }

        public static ushort static_id = 4512;

        public override MemberInfo[] GetDesc()
        {
            // Four scalar entries whose declared sizes are 4, 4, 1 and 4, which add up to 13.
            MemberInfo[] Desc = new MemberInfo[4];
            Desc[0].name = "ShopType";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            Desc[1].name = "UID";
            Desc[1].type = MemberInfo.MIType.eInt;
            Desc[1].size = 4;
            Desc[1].count = 0;
            Desc[2].name = "Pos";
            Desc[2].type = MemberInfo.MIType.eByte;
            Desc[2].size = 1;
            Desc[2].count = 0;
            Desc[3].name = "ExtraData";
            Desc[3].type = MemberInfo.MIType.eInt;
            Desc[3].size = 4;
            Desc[3].count = 0;
            return Desc;
        }

        /// <summary>
        /// idx 2 returns Pos boxed as byte, while the other three cases box ints, so callers must
        /// unbox each index with its own type.
        /// </summary>
        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_ShopType;
                case 1:
                    return m_UID;
                case 2:
                    return m_Pos;
                case 3:
                    return m_ExtraData;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Reply to a buy request. It echoes shop type, UID, Pos and ExtraData, adds a Result byte, and
    /// carries up to three SGoodsInfo entries with an ItemCount.
    /// </summary>
    public class SC_COMMON_SHOP_BUY_ACK : CMessage
    {
        //ShopType
        public int m_ShopType;
        //Result
        public byte m_Result;
        //UID
        public int m_UID;
        //Pos
        public byte m_Pos;
        //ExtraData
        public int m_ExtraData;
        //ItemCount
        public int m_ItemCount;
        //Items
        public CliProto.SGoodsInfo[] m_Items;
        public SC_COMMON_SHOP_BUY_ACK()
        {
            id = static_id;
            // Three null slots, matching count 3 in Desc[6]. m_ItemCount is a separate field, and
            // nothing in this class keeps it within 0..3 or in step with the filled slots.
            m_Items = new CliProto.SGoodsInfo[3];
        }

        public static ushort static_id = 4513;

        public override MemberInfo[] GetDesc()
        {
            // Seven entries. Result comes second here but third in SC_COMMON_SHOP_GOODS_ACK, so
            // index positions are not shared between the two replies.
            MemberInfo[] Desc = new MemberInfo[7];
            Desc[0].name = "ShopType";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            Desc[1].name = "Result";
            Desc[1].type = MemberInfo.MIType.eByte;
            Desc[1].size = 1;
            Desc[1].count = 0;
            Desc[2].name = "UID";
            Desc[2].type = MemberInfo.MIType.eInt;
            Desc[2].size = 4;
            Desc[2].count = 0;
            Desc[3].name = "Pos";
            Desc[3].type = MemberInfo.MIType.eByte;
            Desc[3].size = 1;
            Desc[3].count = 0;
            Desc[4].name = "ExtraData";
            Desc[4].type = MemberInfo.MIType.eInt;
            Desc[4].size = 4;
            Desc[4].count = 0;
            Desc[5].name = "ItemCount";
            Desc[5].type = MemberInfo.MIType.eInt;
            Desc[5].size = 4;
            Desc[5].count = 0;
            Desc[6].name = "Items";
            Desc[6].type = MemberInfo.MIType.eMessage;
            Desc[6].size = 0;
            // The literal 3 here and the 3 in the constructor must be changed together.
            Desc[6].count = 3;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_ShopType;
                case 1:
                    return m_Result;
                case 2:
                    return m_UID;
                case 3:
                    return m_Pos;
                case 4:
                    return m_ExtraData;
                case 5:
                    return m_ItemCount;
                case 6:
                    // Returns the SGoodsInfo array by reference; the caller sees later changes to
                    // its elements.
                    return m_Items;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Refresh request carrying only the shop type.
    /// </summary>
    public class CS_COMMON_SHOP_REFRESH_REQ : CMessage
    {
        //ShopType
        public int m_ShopType;
        public CS_COMMON_SHOP_REFRESH_REQ()
        {
            id = static_id;
        }

        public static ushort static_id = 4520;

        public override MemberInfo[] GetDesc()
        {
            // A one-entry description; GetMemberValue accepts only idx 0 and returns boxed int 0
            // for anything else.
            MemberInfo[] Desc = new MemberInfo[1];
            Desc[0].name = "ShopType";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_ShopType;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Team broadcast notification with scene, 64-bit team id, a byte count, three team-role
    /// records and a role database id.
    /// </summary>
    public class SC_TEAM_BROADCAST_NTF : CMessage
    {
        //SceneID
        public int m_SceneID;
        //TeamID
        public UInt64 m_TeamID;
        //Count
        public byte m_Count;
        //Teams
        public HeaderProto.STeamRoleInfo[] m_Teams;
        //RoleDBID
        public UInt64 m_RoleDBID;
        public SC_TEAM_BROADCAST_NTF()
        {
            id = static_id;
            // The element type comes from HeaderProto, not CliProto. The three slots start null
            // and must match count 3 in Desc[3].
            m_Teams = new HeaderProto.STeamRoleInfo[3];
        }

        public static ushort static_id = 4600;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[5];
            Desc[0].name = "SceneID";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            Desc[1].name = "TeamID";
            Desc[1].type = MemberInfo.MIType.eUInt64;
            Desc[1].size = 8;
            Desc[1].count = 0;
            // Count is a single byte while the array always has three slots as allocated here;
            // nothing ties the two together.
            Desc[2].name = "Count";
            Desc[2].type = MemberInfo.MIType.eByte;
            Desc[2].size = 1;
            Desc[2].count = 0;
            Desc[3].name = "Teams";
            Desc[3].type = MemberInfo.MIType.eMessage;
            Desc[3].size = 0;
            Desc[3].count = 3;
            // RoleDBID comes after the Teams array, so its position in both methods is 4.
            Desc[4].name = "RoleDBID";
            Desc[4].type = MemberInfo.MIType.eUInt64;
            Desc[4].size = 8;
            Desc[4].count = 0;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_SceneID;
                case 1:
                    return m_TeamID;
                case 2:
                    return m_Count;
                case 3:
                    // Returns the STeamRoleInfo array by reference, with any unfilled slots still
                    // null.
                    return m_Teams;
                case 4:
                    return m_RoleDBID;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Enter notification with scene and team id. Its layout is identical to SC_TEAM_LEAVE_NTF, and
    /// only static_id 4601 tells them apart.
    /// </summary>
    public class SC_TEAM_ENTER_NTF : CMessage
    {
        //SceneID
        public int m_SceneID;
        //TeamID
        public UInt64 m_TeamID;
        public SC_TEAM_ENTER_NTF()
        {
            id = static_id;
        }

        public static ushort static_id = 4601;

        public override MemberInfo[] GetDesc()
        {
            // SceneID as a 4-byte int followed by TeamID as an 8-byte unsigned value.
            MemberInfo[] Desc = new MemberInfo[2];
            Desc[0].name = "SceneID";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            Desc[1].name = "TeamID";
            Desc[1].type = MemberInfo.MIType.eUInt64;
            Desc[1].size = 8;
            Desc[1].count = 0;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_SceneID;
                case 1:
                    return m_TeamID;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Leave notification with the same two fields as the enter notification, distinguished by
    /// static_id 4602.
    /// </summary>
    public class SC_TEAM_LEAVE_NTF : CMessage
    {
        //SceneID
        public int m_SceneID;
        //TeamID
        public UInt64 m_TeamID;
        public SC_TEAM_LEAVE_NTF()
        {
            id = static_id;
        }

        public static ushort static_id = 4602;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[2];
            Desc[0].name = "SceneID";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            Desc[1].name = "TeamID";
            Desc[1].type = MemberInfo.MIType.eUInt64;
            Desc[1].size = 8;
            Desc[1].count = 0;
            return Desc;
        }

        /// <summary>
        /// Case 1 boxes TeamID as UInt64, so unboxing it as int throws.
        /// </summary>
        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_SceneID;
                case 1:
                    return m_TeamID;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Create request holding only a scene id.
    /// </summary>
    public class CS_TEAM_CREATE_REQ : CMessage
    {
        //SceneID
        public int m_SceneID;
        public CS_TEAM_CREATE_REQ()
        {
            id = static_id;
        }

        public static ushort static_id = 4603;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[1];
            Desc[0].name = "SceneID";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_SceneID;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Enter request naming a team by its 64-bit id, with an IsDirect byte.
    /// </summary>
    public class CS_TEAM_ENTER_REQ : CMessage
    {
        //TeamID
        public UInt64 m_TeamID;
        //IsDirect
        public byte m_IsDirect;
        public CS_TEAM_ENTER_REQ()
        {
            id = static_id;
        }

        public static ushort static_id = 4604;

        public override MemberInfo[] GetDesc()
        {
            // TeamID comes first here, unlike the notifications where SceneID leads, so index 0 is
            // 8 bytes in this message.
            MemberInfo[] Desc = new MemberInfo[2];
            Desc[0].name = "TeamID";
            Desc[0].type = MemberInfo.MIType.eUInt64;
            Desc[0].size = 8;
            Desc[0].count = 0;
            Desc[1].name = "IsDirect";
            Desc[1].type = MemberInfo.MIType.eByte;
            Desc[1].size = 1;
            Desc[1].count = 0;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_TeamID;
                case 1:
                    return m_IsDirect;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Leave request naming only the team id.
    /// </summary>
    public class CS_TEAM_LEAVE_REQ : CMessage
    {
        //TeamID
        public UInt64 m_TeamID;
        public CS_TEAM_LEAVE_REQ()
        {
            id = static_id;
        }

        public static ushort static_id = 4605;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[1];
            Desc[0].name = "TeamID";
            Desc[0].type = MemberInfo.MIType.eUInt64;
            Desc[0].size = 8;
            Desc[0].count = 0;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_TeamID;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Start request with scene id and team id, in the same order as the enter and leave
    /// notifications.
    /// </summary>
    public class CS_TEAM_STARTGAME_REQ : CMessage
    {
        //SceneID
        public int m_SceneID;
        //TeamID
        public UInt64 m_TeamID;
        public CS_TEAM_STARTGAME_REQ()
        {
            id = static_id;
        }

        public static ushort static_id = 4606;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[2];
            Desc[0].name = "SceneID";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            Desc[1].name = "TeamID";
            Desc[1].type = MemberInfo.MIType.eUInt64;
            Desc[1].size = 8;
            Desc[1].count = 0;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_SceneID;
                case 1:
                    return m_TeamID;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Nested record for one role's share of a team game: a fixed-size name buffer, an embedded
    /// SMonsterInfos, exp, money and a drop byte. Its constructor never assigns id.
    /// </summary>
    public class TEAM_ROLE_MONSTER : CMessage
    {
        //RoleName
        public byte[] m_RoleName;
        //Monsters
        public CliProto.SMonsterInfos m_Monsters = new CliProto.SMonsterInfos();
        //Exp
        public int m_Exp;
        //Money
        public int m_Money;
        //DropItem
        public byte m_DropItem;
        /// <summary>
        /// The field initializer for m_Monsters runs before this body, so once construction
        /// finishes both the embedded SMonsterInfos and the name buffer exist.
        /// </summary>
        public TEAM_ROLE_MONSTER()
        {
            // The name is held as LG_SIG_LEN raw bytes, not a string; a fresh buffer is all zeros
            // until bytes are copied in.
            m_RoleName = new byte[LG_SIG_LEN];
        }

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[5];
            // A byte array is described as type eByte with size 1 and count LG_SIG_LEN, which must
            // match the allocation in the constructor.
            Desc[0].name = "RoleName";
            Desc[0].type = MemberInfo.MIType.eByte;
            Desc[0].size = 1;
            Desc[0].count = LG_SIG_LEN;
            // eMessage with count 0 denotes one embedded message, unlike the counted arrays
            // elsewhere in this file.
            Desc[1].name = "Monsters";
            Desc[1].type = MemberInfo.MIType.eMessage;
            Desc[1].size = 0;
            Desc[1].count = 0;
            Desc[2].name = "Exp";
            Desc[2].type = MemberInfo.MIType.eInt;
            Desc[2].size = 4;
            Desc[2].count = 0;
            Desc[3].name = "Money";
            Desc[3].type = MemberInfo.MIType.eInt;
            Desc[3].size = 4;
            Desc[3].count = 0;
            Desc[4].name = "DropItem";
            Desc[4].type = MemberInfo.MIType.eByte;
            Desc[4].size = 1;
            Desc[4].count = 0;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_RoleName;
                case 1:
                    // Returns the embedded SMonsterInfos object itself, so edits through the
                    // result change this record.
                    return m_Monsters;
                case 2:
                    return m_Exp;
                case 3:
                    return m_Money;
                case 4:
                    return m_DropItem;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Holds up to three TEAM_ROLE_MONSTER records plus an int Count. Like its element type, it
    /// sets no id.
    /// </summary>
    public class TEAM_ROLE_MONSTERS : CMessage
    {
        //Count
        public int m_Count;
        //Monsters
        public CliProto.TEAM_ROLE_MONSTER[] m_Monsters;
        public TEAM_ROLE_MONSTERS()
        {
            // Allocates three null slots; each record must be constructed before use, and the
            // length matches count 3 in Desc[1].
            m_Monsters = new CliProto.TEAM_ROLE_MONSTER[3];
        }

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[2];
            Desc[0].name = "Count";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            Desc[1].name = "Monsters";
            Desc[1].type = MemberInfo.MIType.eMessage;
            Desc[1].size = 0;
            Desc[1].count = 3;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Count;
                case 1:
                    return m_Monsters;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Start-game notification carrying an int Result, scene, team and instance ids, a 64-bit
    /// StopTime, and an embedded TEAM_ROLE_MONSTERS block.
    /// </summary>
    public class SC_TEAM_STARTGAME_NTF : CMessage
    {
        //Result
        public int m_Result;
        //SceneID
        public int m_SceneID;
        //TeamID
        public UInt64 m_TeamID;
        //InstanceID
        public UInt64 m_InstanceID;
        //StopTime
        public UInt64 m_StopTime;
        //Monsters
        public CliProto.TEAM_ROLE_MONSTERS m_Monsters = new CliProto.TEAM_ROLE_MONSTERS();
        public SC_TEAM_STARTGAME_NTF()
        {
            // m_Monsters is already created by its field initializer before this line runs, so
            // only id is set here.
            id = static_id;
        }

        public static ushort static_id = 4607;

        public override MemberInfo[] GetDesc()
        {
            // Result is described as eInt with size 4, while the shop replies use a one-byte
            // Result.
            MemberInfo[] Desc = new MemberInfo[6];
            Desc[0].name = "Result";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            Desc[1].name = "SceneID";
            Desc[1].type = MemberInfo.MIType.eInt;
            Desc[1].size = 4;
            Desc[1].count = 0;
            Desc[2].name = "TeamID";
            Desc[2].type = MemberInfo.MIType.eUInt64;
            Desc[2].size = 8;
            Desc[2].count = 0;
            Desc[3].name = "InstanceID";
            Desc[3].type = MemberInfo.MIType.eUInt64;
            Desc[3].size = 8;
            Desc[3].count = 0;
            Desc[4].name = "StopTime";
            Desc[4].type = MemberInfo.MIType.eUInt64;
            Desc[4].size = 8;
            Desc[4].count = 0;
            // A single embedded TEAM_ROLE_MONSTERS (count 0), which itself holds a three-slot
            // array.
            Desc[5].name = "Monsters";
            Desc[5].type = MemberInfo.MIType.eMessage;
            Desc[5].size = 0;
            Desc[5].count = 0;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Result;
                case 1:
                    return m_SceneID;
                case 2:
                    return m_TeamID;
                case 3:
                    return m_InstanceID;
                case 4:
                    return m_StopTime;
                case 5:
                    return m_Monsters;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// End notification with an int Error, scene id, team id and instance id.
    /// </summary>
    public class SC_TEAM_ENGGAME_NTF : CMessage
    {
        //Error
        public int m_Error;
        //SceneID
        public int m_SceneID;
        //TeamID
        public UInt64 m_TeamID;
        //InstanceID
        public UInt64 m_InstanceID;
        public SC_TEAM_ENGGAME_NTF()
        {
            id = static_id;
        }

        public static ushort static_id = 4608;

        public override MemberInfo[] GetDesc()
        {
            // Four entries, matching the first four of the start-game notification except that
            // Error takes the place of Result.
            MemberInfo[] Desc = new MemberInfo[4];
            Desc[0].name = "Error";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            Desc[1].name = "SceneID";
            Desc[1].type = MemberInfo.MIType.eInt;
            Desc[1].size = 4;
            Desc[1].count = 0;
            Desc[2].name = "TeamID";
            Desc[2].type = MemberInfo.MIType.eUInt64;
            Desc[2].size = 8;
            Desc[2].count = 0;
            Desc[3].name = "InstanceID";
            Desc[3].type = MemberInfo.MIType.eUInt64;
            Desc[3].size = 8;
            Desc[3].count = 0;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Error;
                case 1:
                    return m_SceneID;
                case 2:
                    return m_TeamID;
                case 3:
                    return m_InstanceID;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Drop notification with exp, an int Count and a DropInfo array of MAX_GATHER_ITEM_COUNT
    /// SDropInfo slots.
    /// </summary>
    public class SC_TEAM_ENDGAME_DROP_NTF : CMessage
    {
        //Exp
        public int m_Exp;
        //Count
        public int m_Count;
        //DropInfo
        public CliProto.SDropInfo[] m_DropInfo;
        public SC_TEAM_ENDGAME_DROP_NTF()
        {
            id = static_id;
            // The slots start null; the length must equal Desc[2].count, and nothing here bounds
            // m_Count by that length.
            m_DropInfo = new CliProto.SDropInfo[MAX_GATHER_ITEM_COUNT];
        }

        public static ushort static_id = 4640;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[3];
            Desc[0].name = "Exp";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            Desc[1].name = "Count";
            Desc[1].type = MemberInfo.MIType.eInt;
            Desc[1].size = 4;
            Desc[1].count = 0;
            Desc[2].name = "DropInfo";
            Desc[2].type = MemberInfo.MIType.eMessage;
            Desc[2].size = 0;
            // Uses the same constant as the constructor, so the two stay equal only while both
            // refer to MAX_GATHER_ITEM_COUNT.
            Desc[2].count = MAX_GATHER_ITEM_COUNT;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Exp;
                case 1:
                    return m_Count;
                case 2:
                    return m_DropInfo;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Element record pairing a scene id with a day count; it is used as the array element of
    /// SC_TEAM_SELF_NTF.
    /// </summary>
    public class SC_TEAM_SCENE : CMessage
    {
        //SceneID
        public int m_SceneID;
        //DayCount
        public int m_DayCount;
        /// <summary>
        /// Empty constructor: no id is assigned, unlike the top-level messages that copy a
        /// static_id.
        /// </summary>
        public SC_TEAM_SCENE()
        {
        }
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[2];
            Desc[0].name = "SceneID";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            Desc[1].name = "DayCount";
            Desc[1].type = MemberInfo.MIType.eInt;
            Desc[1].size = 4;
            Desc[1].count = 0;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_SceneID;
                case 1:
                    return m_DayCount;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Self notification with an int Count and up to 100 SC_TEAM_SCENE entries stored under the
    /// name Monsters.
    /// </summary>
    public class SC_TEAM_SELF_NTF : CMessage
    {
        //Count
        public int m_Count;
        //Monsters
        public CliProto.SC_TEAM_SCENE[] m_Monsters;
        public SC_TEAM_SELF_NTF()
        {
            id = static_id;
            // One hundred null slots; the literal 100 is repeated in Desc[1].count and both must
            // change together.
            m_Monsters = new CliProto.SC_TEAM_SCENE[100];
        }

        public static ushort static_id = 4618;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[2];
            Desc[0].name = "Count";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            Desc[1].name = "Monsters";
            Desc[1].type = MemberInfo.MIType.eMessage;
            Desc[1].size = 0;
            Desc[1].count = 100;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Count;
                case 1:
                    // Returns the 100-slot array by reference, including slots that were never
                    // filled.
                    return m_Monsters;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Invite request with scene id, team id and a fixed LG_SIG_LEN-byte role name.
    /// </summary>
    public class CS_TEAM_INVITE_REQ : CMessage
    {
        //SceneID
        public int m_SceneID;
        //TeamID
        public UInt64 m_TeamID;
        //RoleName
        public byte[] m_RoleName;
        public CS_TEAM_INVITE_REQ()
        {
            id = static_id;
            // The name buffer is allocated at LG_SIG_LEN bytes so that its length matches
            // Desc[2].count.
            m_RoleName = new byte[LG_SIG_LEN];
        }

        public static ushort static_id = 4609;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[3];
            Desc[0].name = "SceneID";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            Desc[1].name = "TeamID";
            Desc[1].type = MemberInfo.MIType.eUInt64;
            Desc[1].size = 8;
            Desc[1].count = 0;
            Desc[2].name = "RoleName";
            Desc[2].type = MemberInfo.MIType.eByte;
            Desc[2].size = 1;
            Desc[2].count = LG_SIG_LEN;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_SceneID;
                case 1:
                    return m_TeamID;
                case 2:
                    return m_RoleName;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Same three-field layout as the invite request; only static_id 4622 distinguishes it.
    /// </summary>
    public class CS_TEAM_INVITE_RPT : CMessage
    {
        //SceneID
        public int m_SceneID;
        //TeamID
        public UInt64 m_TeamID;
        //RoleName
        public byte[] m_RoleName;
        public CS_TEAM_INVITE_RPT()
        {
            id = static_id;
            m_RoleName = new byte[LG_SIG_LEN];
        }

        public static ushort static_id = 4622;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[3];
            Desc[0].name = "SceneID";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            Desc[1].name = "TeamID";
            Desc[1].type = MemberInfo.MIType.eUInt64;
            Desc[1].size = 8;
            Desc[1].count = 0;
            Desc[2].name = "RoleName";
            Desc[2].type = MemberInfo.MIType.eByte;
            Desc[2].size = 1;
            Desc[2].count = LG_SIG_LEN;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_SceneID;
                case 1:
                    return m_TeamID;
                case 2:
                    return m_RoleName;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Invite acknowledgement with the same scene, team and name layout, id 4623.
    /// </summary>
    public class SC_TEAM_INVITE_ACK : CMessage
    {
        //SceneID
        public int m_SceneID;
        //TeamID
        public UInt64 m_TeamID;
        //RoleName
        public byte[] m_RoleName;
        public SC_TEAM_INVITE_ACK()
        {
            id = static_id;
            m_RoleName = new byte[LG_SIG_LEN];
        }

        public static ushort static_id = 4623;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[3];
            Desc[0].name = "SceneID";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            Desc[1].name = "TeamID";
            Desc[1].type = MemberInfo.MIType.eUInt64;
            Desc[1].size = 8;
            Desc[1].count = 0;
            Desc[2].name = "RoleName";
            Desc[2].type = MemberInfo.MIType.eByte;
            Desc[2].size = 1;
            Desc[2].count = LG_SIG_LEN;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_SceneID;
                case 1:
                    return m_TeamID;
                case 2:
                    return m_RoleName;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Invite notification with the same layout again, id 4610. The four invite messages differ
    /// only in their ids.
    /// </summary>
    public class SC_TEAM_INVITE_NTF : CMessage
    {
        //SceneID
        public int m_SceneID;
        //TeamID
        public UInt64 m_TeamID;
        //RoleName
        public byte[] m_RoleName;
        public SC_TEAM_INVITE_NTF()
        {
            id = static_id;
            m_RoleName = new byte[LG_SIG_LEN];
        }

        public static ushort static_id = 4610;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[3];
            Desc[0].name = "SceneID";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            Desc[1].name = "TeamID";
            Desc[1].type = MemberInfo.MIType.eUInt64;
            Desc[1].size = 8;
            Desc[1].count = 0;
            Desc[2].name = "RoleName";
            Desc[2].type = MemberInfo.MIType.eByte;
            Desc[2].size = 1;
            Desc[2].count = LG_SIG_LEN;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_SceneID;
                case 1:
                    return m_TeamID;
                case 2:
                    return m_RoleName;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Quick-enter request holding only a scene id.
    /// </summary>
    public class CS_TEAM_QUICK_ENTER_REQ : CMessage
    {
        //SceneID
        public int m_SceneID;
        public CS_TEAM_QUICK_ENTER_REQ()
        {
            id = static_id;
        }

        /// <summary>
        /// Ids in this group do not follow file order (4611, 4613, 4612, 4614), so find a message
        /// by its value, not by its position.
        /// </summary>
        public static ushort static_id = 4611;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[1];
            Desc[0].name = "SceneID";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_SceneID;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Quick-leave request holding only a scene id, id 4613.
    /// </summary>
    public class CS_TEAM_QUICK_LEAVE_REQ : CMessage
    {
        //SceneID
        public int m_SceneID;
        public CS_TEAM_QUICK_LEAVE_REQ()
        {
            id = static_id;
        }

        public static ushort static_id = 4613;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[1];
            Desc[0].name = "SceneID";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_SceneID;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Quick-enter acknowledgement holding only a scene id, id 4612.
    /// </summary>
    public class SC_TEAM_QUICK_ENTER_ACK : CMessage
    {
        //SceneID
        public int m_SceneID;
        public SC_TEAM_QUICK_ENTER_ACK()
        {
            id = static_id;
        }

        public static ushort static_id = 4612;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[1];
            Desc[0].name = "SceneID";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_SceneID;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Quick-leave acknowledgement holding only a scene id, id 4614.
    /// </summary>
    public class SC_TEAM_QUICK_LEAVE_ACK : CMessage
    {
        //SceneID
        public int m_SceneID;
        public SC_TEAM_QUICK_LEAVE_ACK()
        {
            id = static_id;
        }

        public static ushort static_id = 4614;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[1];
            Desc[0].name = "SceneID";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_SceneID;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Pull request holding only a scene id.
    /// </summary>
    public class CS_TEAM_PULL_REQ : CMessage
    {
        //SceneID
        public int m_SceneID;
        public CS_TEAM_PULL_REQ()
        {
            id = static_id;
        }

        public static ushort static_id = 4615;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[1];
            Desc[0].name = "SceneID";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_SceneID;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Pull acknowledgement with an int Error placed before the scene id.
    /// </summary>
    public class SC_TEAM_PULL_ACK : CMessage
    {
        //Error
        public int m_Error;
        //SceneID
        public int m_SceneID;
        public SC_TEAM_PULL_ACK()
        {
            id = static_id;
        }

        public static ushort static_id = 4616;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[2];
            Desc[0].name = "Error";
            Desc[0].type = MemberInfo.MIType.eInt;
            Desc[0].size = 4;
            Desc[0].count = 0;
            Desc[1].name = "SceneID";
            Desc[1].type = MemberInfo.MIType.eInt;
            Desc[1].size = 4;
            Desc[1].count = 0;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_Error;
                case 1:
                    return m_SceneID;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Kill notification naming the killer and the killed by 64-bit ids.
    /// </summary>
    public class SC_TEAM_KILL_NTF : CMessage
    {
        //KillerUID
        public UInt64 m_KillerUID;
        //KilledUID
        public UInt64 m_KilledUID;
        public SC_TEAM_KILL_NTF()
        {
            id = static_id;
        }

        public static ushort static_id = 4619;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[2];
            Desc[0].name = "KillerUID";
            Desc[0].type = MemberInfo.MIType.eUInt64;
            Desc[0].size = 8;
            Desc[0].count = 0;
            Desc[1].name = "KilledUID";
            Desc[1].type = MemberInfo.MIType.eUInt64;
            Desc[1].size = 8;
            Desc[1].count = 0;
            return Desc;
        }

        /// <summary>
        /// Both cases box UInt64 values; any other index yields a boxed int 0 instead.
        /// </summary>
        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_KillerUID;
                case 1:
                    return m_KilledUID;
                default:
                    break;
            }
            return 0;
        }
    };

    /// <summary>
    /// Relive request naming a role by its 64-bit database id.
    /// </summary>
    public class CS_TEAM_RELIVE_REQ : CMessage
    {
        //RoleDBID
        public UInt64 m_RoleDBID;
        public CS_TEAM_RELIVE_REQ()
        {
            id = static_id;
        }

        public static ushort static_id = 4620;

        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] Desc = new MemberInfo[1];
            Desc[0].name = "RoleDBID";
            Desc[0].type = MemberInfo.MIType.eUInt64;
            Desc[0].size = 8;
            Desc[0].count = 0;
            return Desc;
        }

        public override Object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return m_RoleDBID;
                default:
                    break;
            }
            return 0;
        }
    };

    public partial class SC_TEAM_RELIVE_ACK : CMessage
    {
        //Result
        public int m_Result;
        //RoleDBID
        public UInt64 m_RoleDBID;
        /// <summary>
        /// Relive acknowledgement with an int Result and the role database id; the constructor
        /// stamps id 4621.
        /// </summary>
        public SC_TEAM_RELIVE_ACK()
        {
            id = static_id;
        }

        public static ushort static_id = 4621;
    };
};
