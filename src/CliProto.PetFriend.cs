public partial class CliProto
{
    //
    // Nested Types
    //
    public partial class SC_ROLE_USEITEM_END_ACK : CMessage
    {
        //
        // Methods
        //
        public override object GetMemberValue(int idx)
        {
            // Maps a descriptor index to a field value. Index 0 returns m_Error boxed as an int,
            // and index 1 returns m_UseType boxed as a byte. The local copy of idx is used only by
            // the two comparisons that follow.
            int num = idx;
            if (num == 0)
            {
                return this.m_Error;
            }
            if (num != 1)
            {
                // Any index other than 0 or 1, negative ones included, ends up here and gets a
                // boxed int 0 whatever the fields' types. For example idx 2 and idx -1 both return
                // (object)0 of type int.
                return 0;
            }
            // Reached only when idx is exactly 1. The result is a boxed byte, so a caller must
            // unbox it as byte. Casting the object straight to int would throw
            // InvalidCastException.
            return this.m_UseType;
        }
    }

    /// <summary>
    /// Acknowledgement stamped with id 2162 that carries an int error code and a byte use type.
    /// Generic message code reaches both fields through two parallel tables: GetDesc gives the
    /// name, kind and width of each field, and GetMemberValue reads the field at the same position.
    /// The two methods must list the fields in the same order.
    /// </summary>
    public class SC_ROLE_SELLITEM_START_ACK : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2162;

        //
        // Fields
        //
        public int m_Error;

        /// <summary>
        /// GetDesc describes it as eByte with size 1, so it holds 0 to 255.
        /// </summary>
        public byte m_UseType;

        //
        // Constructors
        //
        public SC_ROLE_SELLITEM_START_ACK()
        {
            // Copies the shared static_id into the inherited id once, at construction. Assigning a
            // new value to static_id later affects only messages built after that, not existing
            // instances.
            this.id = CliProto.SC_ROLE_SELLITEM_START_ACK.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // Builds a new descriptor table on every call, with one entry per field: entry 0 is
            // Error, entry 1 is UseType. The fields are written straight into the array slots
            // without creating entries first. That only works because MemberInfo elements are
            // values rather than null references.
            MemberInfo[] array = new MemberInfo[2];
            array[0].name = "Error";
            array[0].type = MemberInfo.MIType.eInt;
            // size is the byte width of one element, 4 for an int. count is 0 for a scalar field
            // like this one, while array fields further down carry their slot count there.
            array[0].size = 4;
            array[0].count = 0;
            array[1].name = "UseType";
            array[1].type = MemberInfo.MIType.eByte;
            array[1].size = 1;
            array[1].count = 0;
            // Each call hands back a freshly built array, so a caller can modify it without
            // affecting later calls.
            return array;
        }

        /// <summary>
        /// Reads fields by position, and the positions must match GetDesc. An entry's position in
        /// that table is the idx that reads its field here.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num == 0)
            {
                return this.m_Error;
            }
            if (num != 1)
            {
                // Indices outside the table return a boxed int 0, not a zero of the field's type.
                return 0;
            }
            return this.m_UseType;
        }
    }

    /// <summary>
    /// Same two-field layout as the sell start acknowledgement, but stamped with id 2163. The two
    /// classes share no code, so a layout change made to one has to be repeated in the other.
    /// </summary>
    public class SC_ROLE_SELLITEM_END_ACK : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2163;

        //
        // Fields
        //
        public int m_Error;

        public byte m_UseType;

        //
        // Constructors
        //
        public SC_ROLE_SELLITEM_END_ACK()
        {
            // id becomes 2163 unless static_id was reassigned before this constructor ran.
            this.id = CliProto.SC_ROLE_SELLITEM_END_ACK.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // Two entries in field order: index 0 is Error (int, 4 bytes) and index 1 is UseType
            // (byte, 1 byte).
            MemberInfo[] array = new MemberInfo[2];
            array[0].name = "Error";
            array[0].type = MemberInfo.MIType.eInt;
            array[0].size = 4;
            array[0].count = 0;
            array[1].name = "UseType";
            array[1].type = MemberInfo.MIType.eByte;
            array[1].size = 1;
            array[1].count = 0;
            return array;
        }

        /// <summary>
        /// idx 0 returns the boxed m_Error, idx 1 the boxed m_UseType, and anything else a boxed
        /// int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num == 0)
            {
                return this.m_Error;
            }
            if (num != 1)
            {
                return 0;
            }
            return this.m_UseType;
        }
    }

    /// <summary>
    /// Request stamped with id 2164 that holds an item count and a fixed block of 100 SBaseItemInfo
    /// slots. The constructor allocates the full block and GetDesc advertises count 100, so the two
    /// literals must change together or the descriptor will no longer describe the array.
    /// </summary>
    public class CS_RECYCLE_ITEM_REQ : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2164;

        //
        // Fields
        //
        public int m_Count;

        /// <summary>
        /// Always 100 long after construction. m_Count is a separate field, and nothing in this
        /// class ties it to how many slots hold data.
        /// </summary>
        public HeaderProto.SBaseItemInfo[] m_Items;

        //
        // Constructors
        //
        public CS_RECYCLE_ITEM_REQ()
        {
            this.id = CliProto.CS_RECYCLE_ITEM_REQ.static_id;
            // Allocates all 100 slots up front. This length must equal array[1].count in GetDesc.
            this.m_Items = new HeaderProto.SBaseItemInfo[100];
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // Two entries: Count as a 4-byte int, then Items as an array of nested messages.
            MemberInfo[] array = new MemberInfo[2];
            array[0].name = "Count";
            array[0].type = MemberInfo.MIType.eInt;
            array[0].size = 4;
            array[0].count = 0;
            array[1].name = "Items";
            // Nested-message entries use eMessage with size 0 throughout this file, because their
            // elements are records rather than fixed-width numbers. Here count 100 gives the
            // number of slots.
            array[1].type = MemberInfo.MIType.eMessage;
            array[1].size = 0;
            array[1].count = 100;
            return array;
        }

        /// <summary>
        /// idx 0 returns the boxed count, idx 1 the item array, and any other index a boxed int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num == 0)
            {
                return this.m_Count;
            }
            if (num != 1)
            {
                return 0;
            }
            // Returns the array reference itself, not a copy, so a caller that writes into the
            // returned array changes this message's items.
            return this.m_Items;
        }
    }

    /// <summary>
    /// Reply stamped with id 2165 that carries a result code, a count and the same 100-slot
    /// SBaseItemInfo block as the recycle request. With three fields, its descriptor table and
    /// index mapping run from 0 to 2.
    /// </summary>
    public class SC_RECYCLE_ITEM_ACK : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2165;

        //
        // Fields
        //
        public int m_Result;

        /// <summary>
        /// Descriptor index 1. It sits between Result and Items in both GetDesc and GetMemberValue.
        /// </summary>
        public int m_Count;

        public HeaderProto.SBaseItemInfo[] m_Items;

        //
        // Constructors
        //
        public SC_RECYCLE_ITEM_ACK()
        {
            this.id = CliProto.SC_RECYCLE_ITEM_ACK.static_id;
            // 100 slots, matching count 100 in descriptor entry 2.
            this.m_Items = new HeaderProto.SBaseItemInfo[100];
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // Three entries: Result (int), Count (int) and Items (100 nested messages). Inserting
            // a field means shifting every later entry and the matching GetMemberValue branches
            // together.
            MemberInfo[] array = new MemberInfo[3];
            array[0].name = "Result";
            array[0].type = MemberInfo.MIType.eInt;
            array[0].size = 4;
            array[0].count = 0;
            array[1].name = "Count";
            array[1].type = MemberInfo.MIType.eInt;
            array[1].size = 4;
            array[1].count = 0;
            array[2].name = "Items";
            array[2].type = MemberInfo.MIType.eMessage;
            array[2].size = 0;
            array[2].count = 100;
            return array;
        }

        /// <summary>
        /// Chained comparisons map 0 to m_Result, 1 to m_Count and 2 to the item array. For example
        /// idx 3 fails all three tests and returns a boxed int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num == 0)
            {
                return this.m_Result;
            }
            if (num == 1)
            {
                return this.m_Count;
            }
            if (num != 2)
            {
                return 0;
            }
            // Reached only for idx 2, and returns the live array reference.
            return this.m_Items;
        }
    }

    /// <summary>
    /// Request stamped with id 2166 that carries a count and a block of 100 unsigned 64-bit UIDs.
    /// Its array elements are plain numbers rather than nested messages, so the descriptor gives
    /// them a real element width instead of size 0.
    /// </summary>
    public class CS_RECYCLE_AVATAR_REQ : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2166;

        //
        // Fields
        //
        public int m_Count;

        /// <summary>
        /// 100 long after construction. As with the item requests, m_Count is stored separately
        /// from the array length.
        /// </summary>
        public ulong[] m_UID;

        //
        // Constructors
        //
        public CS_RECYCLE_AVATAR_REQ()
        {
            this.id = CliProto.CS_RECYCLE_AVATAR_REQ.static_id;
            // A new ulong array starts with every element at 0, so unused slots read as 0.
            this.m_UID = new ulong[100];
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // Two entries: Count (int, scalar), then UID as a numeric array.
            MemberInfo[] array = new MemberInfo[2];
            array[0].name = "Count";
            array[0].type = MemberInfo.MIType.eInt;
            array[0].size = 4;
            array[0].count = 0;
            array[1].name = "UID";
            // eUInt64 with size 8 per element and count 100, which gives 8 × 100 = 800 bytes of
            // element data as described.
            array[1].type = MemberInfo.MIType.eUInt64;
            array[1].size = 8;
            array[1].count = 100;
            return array;
        }

        /// <summary>
        /// idx 0 returns the boxed count and idx 1 the ulong array. Every other index gets a boxed
        /// int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num == 0)
            {
                return this.m_Count;
            }
            if (num != 1)
            {
                return 0;
            }
            // Returns the ulong[] itself, so changes a caller makes through it land in this
            // message.
            return this.m_UID;
        }
    }

    /// <summary>
    /// Single-field request stamped with id 2143 that carries one unsigned 64-bit UUID. Its id is
    /// lower than those of the messages declared before it, so ids cannot be inferred from a
    /// class's position in this file.
    /// </summary>
    public class CS_PET_USEITEM_REQ : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2143;

        //
        // Fields
        //
        public ulong m_UUID;

        //
        // Constructors
        //
        public CS_PET_USEITEM_REQ()
        {
            // id becomes 2143, copied from static_id.
            this.id = CliProto.CS_PET_USEITEM_REQ.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // One scalar entry: UUID, eUInt64, 8 bytes.
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "UUID";
            array[0].type = MemberInfo.MIType.eUInt64;
            array[0].size = 8;
            array[0].count = 0;
            return array;
        }

        /// <summary>
        /// Only idx 0 is valid here. It returns a boxed ulong, which must be unboxed as ulong;
        /// every other index returns a boxed int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_UUID;
        }
    }

    /// <summary>
    /// Acknowledgement stamped with id 2144 that declares no fields. It overrides neither GetDesc
    /// nor GetMemberValue, so it relies on whatever CMessage provides, and its constructor only
    /// stamps the id.
    /// </summary>
    public class SC_PET_USEITEM_ACK : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2144;

        //
        // Constructors
        //
        public SC_PET_USEITEM_ACK()
        {
            this.id = CliProto.SC_PET_USEITEM_ACK.static_id;
        }
    }

    /// <summary>
    /// Notification stamped with id 2317 that gives an int bag capacity and the bag contents. The
    /// contents are one nested SXITEMS message rather than an array of slots.
    /// </summary>
    public class SC_PET_BAG_NTF : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2317;

        //
        // Fields
        //
        public int m_MaxPetBagCount;

        /// <summary>
        /// Created along with the message, so m_Items is non-null on a freshly built instance.
        /// </summary>
        public HeaderProto.SXITEMS m_Items = new HeaderProto.SXITEMS();

        //
        // Constructors
        //
        public SC_PET_BAG_NTF()
        {
            // id becomes 2317.
            this.id = CliProto.SC_PET_BAG_NTF.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // Entry 0 is MaxPetBagCount (int, 4 bytes). Entry 1 is Items, a nested message with
            // count 0 because it is a single object and not an array.
            MemberInfo[] array = new MemberInfo[2];
            array[0].name = "MaxPetBagCount";
            array[0].type = MemberInfo.MIType.eInt;
            array[0].size = 4;
            array[0].count = 0;
            array[1].name = "Items";
            array[1].type = MemberInfo.MIType.eMessage;
            array[1].size = 0;
            array[1].count = 0;
            return array;
        }

        /// <summary>
        /// idx 0 returns the boxed capacity, idx 1 the SXITEMS object itself, and any other index a
        /// boxed int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num == 0)
            {
                return this.m_MaxPetBagCount;
            }
            if (num != 1)
            {
                return 0;
            }
            return this.m_Items;
        }
    }

    /// <summary>
    /// Notification stamped with id 2332 that names a single item only by its unsigned 64-bit UUID.
    /// </summary>
    public class SC_PET_BAG_SINGLE_LEAVE_NTF : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2332;

        //
        // Fields
        //
        public ulong m_ItemUUID;

        //
        // Constructors
        //
        public SC_PET_BAG_SINGLE_LEAVE_NTF()
        {
            // id becomes 2332.
            this.id = CliProto.SC_PET_BAG_SINGLE_LEAVE_NTF.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // One scalar entry: ItemUUID, eUInt64, 8 bytes.
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "ItemUUID";
            array[0].type = MemberInfo.MIType.eUInt64;
            array[0].size = 8;
            array[0].count = 0;
            return array;
        }

        /// <summary>
        /// idx 0 returns the boxed ulong UUID; any other index returns a boxed int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_ItemUUID;
        }
    }

    /// <summary>
    /// Notification stamped with id 2333 that carries a whole SXITEM record as a nested message,
    /// whereas the single-leave notification carries only a UUID.
    /// </summary>
    public class SC_PET_BAG_SINGLE_ENTER_NTF : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2333;

        //
        // Fields
        //
        public HeaderProto.SXITEM m_Item = new HeaderProto.SXITEM();

        //
        // Constructors
        //
        public SC_PET_BAG_SINGLE_ENTER_NTF()
        {
            // id becomes 2333. m_Item was already created by its field initializer before this
            // line runs.
            this.id = CliProto.SC_PET_BAG_SINGLE_ENTER_NTF.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // One eMessage entry with size 0 and count 0, meaning a single nested record.
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Item";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        /// <summary>
        /// idx 0 returns the SXITEM reference itself, and any other index a boxed int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Item;
        }
    }

    /// <summary>
    /// Request stamped with id 2330 that pairs an item UUID with a pet UUID and adds an IsEquip
    /// byte.
    /// </summary>
    public class CS_PET_EQUIP_REQ : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2330;

        //
        // Fields
        //
        public ulong m_ItemUUID;

        /// <summary>
        /// Descriptor index 1, placed between ItemUUID and IsEquip.
        /// </summary>
        public ulong m_PetUUID;

        /// <summary>
        /// Descriptor index 2. It is a byte, so values range from 0 to 255.
        /// </summary>
        public byte m_IsEquip;

        //
        // Constructors
        //
        public CS_PET_EQUIP_REQ()
        {
            // id becomes 2330.
            this.id = CliProto.CS_PET_EQUIP_REQ.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // Two 8-byte eUInt64 entries followed by a 1-byte eByte, which gives 8 + 8 + 1 = 17
            // bytes of scalar data as described.
            MemberInfo[] array = new MemberInfo[3];
            array[0].name = "ItemUUID";
            array[0].type = MemberInfo.MIType.eUInt64;
            array[0].size = 8;
            array[0].count = 0;
            array[1].name = "PetUUID";
            array[1].type = MemberInfo.MIType.eUInt64;
            array[1].size = 8;
            array[1].count = 0;
            array[2].name = "IsEquip";
            array[2].type = MemberInfo.MIType.eByte;
            array[2].size = 1;
            array[2].count = 0;
            return array;
        }

        /// <summary>
        /// idx 0 returns the boxed ulong m_ItemUUID, 1 the boxed ulong m_PetUUID, 2 the boxed byte
        /// m_IsEquip, and anything else a boxed int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num == 0)
            {
                return this.m_ItemUUID;
            }
            if (num == 1)
            {
                return this.m_PetUUID;
            }
            if (num != 2)
            {
                return 0;
            }
            return this.m_IsEquip;
        }
    }

    /// <summary>
    /// Request stamped with id 2331 that carries a byte event type followed by an unsigned 64-bit
    /// UUID.
    /// </summary>
    public class CS_PET_EVENT_REQ : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2331;

        //
        // Fields
        //
        public byte m_EventType;

        /// <summary>
        /// Descriptor index 1, after EventType.
        /// </summary>
        public ulong m_UUID;

        //
        // Constructors
        //
        public CS_PET_EVENT_REQ()
        {
            // id becomes 2331.
            this.id = CliProto.CS_PET_EVENT_REQ.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // EventType comes first with size 1 and UUID second with size 8. This order must match
            // the branches in GetMemberValue.
            MemberInfo[] array = new MemberInfo[2];
            array[0].name = "EventType";
            array[0].type = MemberInfo.MIType.eByte;
            array[0].size = 1;
            array[0].count = 0;
            array[1].name = "UUID";
            array[1].type = MemberInfo.MIType.eUInt64;
            array[1].size = 8;
            array[1].count = 0;
            return array;
        }

        /// <summary>
        /// idx 0 returns a boxed byte and idx 1 a boxed ulong, so callers must unbox each with its
        /// own type.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num == 0)
            {
                return this.m_EventType;
            }
            if (num != 1)
            {
                return 0;
            }
            return this.m_UUID;
        }
    }

    /// <summary>
    /// Reply stamped with id 2350 that holds a single EventType byte and no error field.
    /// </summary>
    public class SC_PET_EVENT_ACK : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2350;

        //
        // Fields
        //
        public byte m_EventType;

        //
        // Constructors
        //
        public SC_PET_EVENT_ACK()
        {
            // id becomes 2350.
            this.id = CliProto.SC_PET_EVENT_ACK.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // One scalar eByte entry of size 1.
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "EventType";
            array[0].type = MemberInfo.MIType.eByte;
            array[0].size = 1;
            array[0].count = 0;
            return array;
        }

        /// <summary>
        /// Only idx 0 reads a field. Other indices return a boxed int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_EventType;
        }
    }

    /// <summary>
    /// Report stamped with id 2334 that carries a single int Team value.
    /// </summary>
    public class CS_PET_TEAM_RPT : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2334;

        //
        // Fields
        //
        public int m_Team;

        //
        // Constructors
        //
        public CS_PET_TEAM_RPT()
        {
            // id becomes 2334.
            this.id = CliProto.CS_PET_TEAM_RPT.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // One scalar entry: Team, eInt, 4 bytes.
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Team";
            array[0].type = MemberInfo.MIType.eInt;
            array[0].size = 4;
            array[0].count = 0;
            return array;
        }

        /// <summary>
        /// idx 0 returns the boxed Team value, and any other index a boxed int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Team;
        }
    }

    /// <summary>
    /// Notification stamped with id 2335 that carries a count and a fixed block of four
    /// SBattlePetBook slots.
    /// </summary>
    public class SC_PET_TEAM_NTF : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2335;

        //
        // Fields
        //
        public int m_Count;

        /// <summary>
        /// Always 4 long after construction, whatever m_Count holds.
        /// </summary>
        public HeaderProto.SBattlePetBook[] m_BattlePetBooks;

        //
        // Constructors
        //
        public SC_PET_TEAM_NTF()
        {
            this.id = CliProto.SC_PET_TEAM_NTF.static_id;
            // Allocates four slots, matching count 4 in descriptor entry 1. Changing one without
            // the other leaves the descriptor describing the wrong length.
            this.m_BattlePetBooks = new HeaderProto.SBattlePetBook[4];
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // Entry 0 is Count (int). Entry 1 is BattlePetBooks, a nested-message array with four
            // slots.
            MemberInfo[] array = new MemberInfo[2];
            array[0].name = "Count";
            array[0].type = MemberInfo.MIType.eInt;
            array[0].size = 4;
            array[0].count = 0;
            array[1].name = "BattlePetBooks";
            array[1].type = MemberInfo.MIType.eMessage;
            array[1].size = 0;
            array[1].count = 4;
            return array;
        }

        /// <summary>
        /// idx 0 returns the boxed count, idx 1 the array reference, and any other index a boxed
        /// int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num == 0)
            {
                return this.m_Count;
            }
            if (num != 1)
            {
                return 0;
            }
            return this.m_BattlePetBooks;
        }
    }

    /// <summary>
    /// Outgoing chat message stamped with id 2600. Its whole payload is one nested SCHAT record.
    /// </summary>
    public class CS_CHAT : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2600;

        //
        // Fields
        //
        public HeaderProto.SCHAT m_Chat = new HeaderProto.SCHAT();

        //
        // Constructors
        //
        public CS_CHAT()
        {
            // id becomes 2600.
            this.id = CliProto.CS_CHAT.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // One nested-message entry named Chat.
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Chat";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        /// <summary>
        /// idx 0 returns the SCHAT reference itself, so edits through it change this message.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Chat;
        }
    }

    /// <summary>
    /// Chat message stamped with id 2601 that uses the same SCHAT payload as CS_CHAT. The two
    /// classes share no code, so a layout change has to be made in both.
    /// </summary>
    public class SC_CHAT : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2601;

        //
        // Fields
        //
        public HeaderProto.SCHAT m_Chat = new HeaderProto.SCHAT();

        //
        // Constructors
        //
        public SC_CHAT()
        {
            // id becomes 2601.
            this.id = CliProto.SC_CHAT.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // One nested-message entry named Chat, the same as in CS_CHAT.
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Chat";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        /// <summary>
        /// idx 0 returns the SCHAT reference; other indices return a boxed int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Chat;
        }
    }

    /// <summary>
    /// Reply stamped with id 2602 that pairs an int error code with an unsigned cooldown time.
    /// </summary>
    public class SC_CHAT_ACK : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2602;

        //
        // Fields
        //
        public int m_Error;

        /// <summary>
        /// Unsigned 32-bit, so it holds 0 to 4294967295. GetDesc describes it as eUInt with size 4.
        /// </summary>
        public uint m_CooldownTime;

        //
        // Constructors
        //
        public SC_CHAT_ACK()
        {
            // id becomes 2602.
            this.id = CliProto.SC_CHAT_ACK.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // Entry 0 is Error as a signed eInt and entry 1 is CooldownTime as an unsigned eUInt.
            // Both are 4 bytes wide.
            MemberInfo[] array = new MemberInfo[2];
            array[0].name = "Error";
            array[0].type = MemberInfo.MIType.eInt;
            array[0].size = 4;
            array[0].count = 0;
            array[1].name = "CooldownTime";
            array[1].type = MemberInfo.MIType.eUInt;
            array[1].size = 4;
            array[1].count = 0;
            return array;
        }

        /// <summary>
        /// idx 0 returns a boxed int, idx 1 a boxed uint, and anything else a boxed int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num == 0)
            {
                return this.m_Error;
            }
            if (num != 1)
            {
                return 0;
            }
            // The uint is boxed as uint, so unboxing it as int would throw InvalidCastException.
            return this.m_CooldownTime;
        }
    }

    /// <summary>
    /// Request stamped with id 2821 that has no fields. It overrides neither GetDesc nor
    /// GetMemberValue, so it relies on CMessage for both.
    /// </summary>
    public class CS_FRIENDS_LIST_REQ : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2821;

        //
        // Constructors
        //
        public CS_FRIENDS_LIST_REQ()
        {
            // id becomes 2821, which is higher than the 2800 of the friend-list notification
            // declared next.
            this.id = CliProto.CS_FRIENDS_LIST_REQ.static_id;
        }
    }

    /// <summary>
    /// Notification stamped with id 2800 whose payload is one nested FRIENDS_LIST_NTF record. Most
    /// friend messages below use the same wrapper shape: a single m_Info created inline, a
    /// one-entry GetDesc named Info, and GetMemberValue returning m_Info at idx 0.
    /// </summary>
    public class SC_FRIENDS_LIST_NTF : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2800;

        //
        // Fields
        //
        public HeaderProto.FRIENDS_LIST_NTF m_Info = new HeaderProto.FRIENDS_LIST_NTF();

        //
        // Constructors
        //
        public SC_FRIENDS_LIST_NTF()
        {
            // id becomes 2800.
            this.id = CliProto.SC_FRIENDS_LIST_NTF.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // One nested-message entry, Info, with size 0 and count 0.
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Info";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        /// <summary>
        /// idx 0 returns the m_Info reference itself, and any other index a boxed int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Info;
        }
    }

    /// <summary>
    /// Notification stamped with id 2820 that carries four int counters: EPSent, EPSendMax, EPRecv
    /// and EPRecvMax, in that order.
    /// </summary>
    public class SC_FRIEND_EPINFO_NTF : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2820;

        //
        // Fields
        //
        public int m_EPSent;

        /// <summary>
        /// Descriptor index 1.
        /// </summary>
        public int m_EPSendMax;

        /// <summary>
        /// Descriptor index 2.
        /// </summary>
        public int m_EPRecv;

        /// <summary>
        /// Descriptor index 3.
        /// </summary>
        public int m_EPRecvMax;

        //
        // Constructors
        //
        public SC_FRIEND_EPINFO_NTF()
        {
            // id becomes 2820.
            this.id = CliProto.SC_FRIEND_EPINFO_NTF.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // Four int entries of 4 bytes each, 16 bytes in all as described, in field declaration
            // order.
            MemberInfo[] array = new MemberInfo[4];
            array[0].name = "EPSent";
            array[0].type = MemberInfo.MIType.eInt;
            array[0].size = 4;
            array[0].count = 0;
            array[1].name = "EPSendMax";
            array[1].type = MemberInfo.MIType.eInt;
            array[1].size = 4;
            array[1].count = 0;
            array[2].name = "EPRecv";
            array[2].type = MemberInfo.MIType.eInt;
            array[2].size = 4;
            array[2].count = 0;
            array[3].name = "EPRecvMax";
            array[3].type = MemberInfo.MIType.eInt;
            array[3].size = 4;
            array[3].count = 0;
            return array;
        }

        public override object GetMemberValue(int idx)
        {
            // Uses a switch instead of chained comparisons. Each case number equals the descriptor
            // position, so idx 2, for example, returns the boxed m_EPRecv.
            switch (idx)
            {
                case 0:
                    return this.m_EPSent;
                case 1:
                    return this.m_EPSendMax;
                case 2:
                    return this.m_EPRecv;
                case 3:
                    return this.m_EPRecvMax;
                default:
                    // Covers negative indices and anything above 3.
                    return 0;
            }
        }
    }

    /// <summary>
    /// Request stamped with id 2801 whose payload is one nested QUERY_ROLE_REQ record.
    /// </summary>
    public class CS_QUERY_ROLE_REQ : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2801;

        //
        // Fields
        //
        public HeaderProto.QUERY_ROLE_REQ m_Info = new HeaderProto.QUERY_ROLE_REQ();

        //
        // Constructors
        //
        public CS_QUERY_ROLE_REQ()
        {
            // id becomes 2801.
            this.id = CliProto.CS_QUERY_ROLE_REQ.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Info";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        /// <summary>
        /// idx 0 returns the m_Info reference, and any other index a boxed int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Info;
        }
    }

    /// <summary>
    /// Reply stamped with id 2802 whose payload is one nested QUERY_ROLE_ACK record.
    /// </summary>
    public class SC_QUERY_ROLE_ACK : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2802;

        //
        // Fields
        //
        public HeaderProto.QUERY_ROLE_ACK m_Info = new HeaderProto.QUERY_ROLE_ACK();

        //
        // Constructors
        //
        public SC_QUERY_ROLE_ACK()
        {
            // id becomes 2802.
            this.id = CliProto.SC_QUERY_ROLE_ACK.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Info";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        /// <summary>
        /// idx 0 returns the m_Info reference, and any other index a boxed int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Info;
        }
    }

    /// <summary>
    /// Request stamped with id 2803 that wraps an ADD_FRIEND_REQ record.
    /// </summary>
    public class CS_ADD_FRIEND_REQ : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2803;

        //
        // Fields
        //
        public HeaderProto.ADD_FRIEND_REQ m_Info = new HeaderProto.ADD_FRIEND_REQ();

        //
        // Constructors
        //
        public CS_ADD_FRIEND_REQ()
        {
            // id becomes 2803.
            this.id = CliProto.CS_ADD_FRIEND_REQ.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Info";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Info;
        }
    }

    /// <summary>
    /// Reply stamped with id 2804 that wraps an ADD_FRIEND_ACK record.
    /// </summary>
    public class SC_ADD_FRIEND_ACK : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2804;

        //
        // Fields
        //
        public HeaderProto.ADD_FRIEND_ACK m_Info = new HeaderProto.ADD_FRIEND_ACK();

        //
        // Constructors
        //
        public SC_ADD_FRIEND_ACK()
        {
            // id becomes 2804.
            this.id = CliProto.SC_ADD_FRIEND_ACK.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Info";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Info;
        }
    }

    /// <summary>
    /// Request stamped with id 2805 that wraps a REMOVE_FRIEND_REQ record.
    /// </summary>
    public class CS_REMOVE_FRIEND_REQ : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2805;

        //
        // Fields
        //
        public HeaderProto.REMOVE_FRIEND_REQ m_Info = new HeaderProto.REMOVE_FRIEND_REQ();

        //
        // Constructors
        //
        public CS_REMOVE_FRIEND_REQ()
        {
            // id becomes 2805.
            this.id = CliProto.CS_REMOVE_FRIEND_REQ.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Info";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Info;
        }
    }

    /// <summary>
    /// Reply stamped with id 2806 that wraps a REMOVE_FRIEND_ACK record.
    /// </summary>
    public class SC_REMOVE_FRIEND_ACK : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2806;

        //
        // Fields
        //
        public HeaderProto.REMOVE_FRIEND_ACK m_Info = new HeaderProto.REMOVE_FRIEND_ACK();

        //
        // Constructors
        //
        public SC_REMOVE_FRIEND_ACK()
        {
            // id becomes 2806.
            this.id = CliProto.SC_REMOVE_FRIEND_ACK.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Info";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Info;
        }
    }

    /// <summary>
    /// Request stamped with id 2807 that wraps a DONATE_ACTION_POINT_REQ record.
    /// </summary>
    public class CS_DONATE_ACTION_POINT_REQ : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2807;

        //
        // Fields
        //
        public HeaderProto.DONATE_ACTION_POINT_REQ m_Info = new HeaderProto.DONATE_ACTION_POINT_REQ();

        //
        // Constructors
        //
        public CS_DONATE_ACTION_POINT_REQ()
        {
            // id becomes 2807.
            this.id = CliProto.CS_DONATE_ACTION_POINT_REQ.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Info";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Info;
        }
    }

    /// <summary>
    /// Reply stamped with id 2808 that wraps a DONATE_ACTION_POINT_ACK record.
    /// </summary>
    public class SC_DONATE_ACTION_POINT_ACK : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2808;

        //
        // Fields
        //
        public HeaderProto.DONATE_ACTION_POINT_ACK m_Info = new HeaderProto.DONATE_ACTION_POINT_ACK();

        //
        // Constructors
        //
        public SC_DONATE_ACTION_POINT_ACK()
        {
            // id becomes 2808.
            this.id = CliProto.SC_DONATE_ACTION_POINT_ACK.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Info";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Info;
        }
    }

    /// <summary>
    /// Notification stamped with id 2809 that wraps a DONATE_ACTION_POINT_OTHER_NTF record.
    /// </summary>
    public class SC_DONATE_ACTION_POINT_OTHER_NTF : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2809;

        //
        // Fields
        //
        public HeaderProto.DONATE_ACTION_POINT_OTHER_NTF m_Info = new HeaderProto.DONATE_ACTION_POINT_OTHER_NTF();

        //
        // Constructors
        //
        public SC_DONATE_ACTION_POINT_OTHER_NTF()
        {
            // id becomes 2809.
            this.id = CliProto.SC_DONATE_ACTION_POINT_OTHER_NTF.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Info";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Info;
        }
    }

    /// <summary>
    /// Request stamped with id 2810 that wraps a RECEIVE_ACTION_POINT_REQ record.
    /// </summary>
    public class CS_RECEIVE_ACTION_POINT_REQ : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2810;

        //
        // Fields
        //
        public HeaderProto.RECEIVE_ACTION_POINT_REQ m_Info = new HeaderProto.RECEIVE_ACTION_POINT_REQ();

        //
        // Constructors
        //
        public CS_RECEIVE_ACTION_POINT_REQ()
        {
            // id becomes 2810.
            this.id = CliProto.CS_RECEIVE_ACTION_POINT_REQ.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Info";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Info;
        }
    }

    /// <summary>
    /// Reply stamped with id 2811 that wraps a RECEIVE_ACTION_POINT_ACK record.
    /// </summary>
    public class SC_RECEIVE_ACTION_POINT_ACK : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2811;

        //
        // Fields
        //
        public HeaderProto.RECEIVE_ACTION_POINT_ACK m_Info = new HeaderProto.RECEIVE_ACTION_POINT_ACK();

        //
        // Constructors
        //
        public SC_RECEIVE_ACTION_POINT_ACK()
        {
            // id becomes 2811.
            this.id = CliProto.SC_RECEIVE_ACTION_POINT_ACK.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Info";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Info;
        }
    }

    /// <summary>
    /// Request stamped with id 2812 that wraps a RESPONSE_ADD_FRIEND_REQ record.
    /// </summary>
    public class CS_RESPONSE_ADD_FRIEND_REQ : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2812;

        //
        // Fields
        //
        public HeaderProto.RESPONSE_ADD_FRIEND_REQ m_Info = new HeaderProto.RESPONSE_ADD_FRIEND_REQ();

        //
        // Constructors
        //
        public CS_RESPONSE_ADD_FRIEND_REQ()
        {
            // id becomes 2812.
            this.id = CliProto.CS_RESPONSE_ADD_FRIEND_REQ.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Info";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Info;
        }
    }

    /// <summary>
    /// Notification stamped with id 2813 that wraps a REQUEST_ADD_FRIEND_NTF record.
    /// </summary>
    public class SC_REQUEST_ADD_FRIEND_NTF : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2813;

        //
        // Fields
        //
        public HeaderProto.REQUEST_ADD_FRIEND_NTF m_Info = new HeaderProto.REQUEST_ADD_FRIEND_NTF();

        //
        // Constructors
        //
        public SC_REQUEST_ADD_FRIEND_NTF()
        {
            // id becomes 2813.
            this.id = CliProto.SC_REQUEST_ADD_FRIEND_NTF.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Info";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Info;
        }
    }

    /// <summary>
    /// Notification stamped with id 2814 that wraps a FRIEND_INFO_CHANGE_NTF record.
    /// </summary>
    public class SC_FRIEND_INFO_CHANGE_NTF : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2814;

        //
        // Fields
        //
        public HeaderProto.FRIEND_INFO_CHANGE_NTF m_Info = new HeaderProto.FRIEND_INFO_CHANGE_NTF();

        //
        // Constructors
        //
        public SC_FRIEND_INFO_CHANGE_NTF()
        {
            // id becomes 2814.
            this.id = CliProto.SC_FRIEND_INFO_CHANGE_NTF.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Info";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Info;
        }
    }

    /// <summary>
    /// Notification stamped with id 2815 that wraps a FRIEND_REMOVE_INVITE_NTF record.
    /// </summary>
    public class SC_FRIEND_REMOVE_INVITE_NTF : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2815;

        //
        // Fields
        //
        public HeaderProto.FRIEND_REMOVE_INVITE_NTF m_Info = new HeaderProto.FRIEND_REMOVE_INVITE_NTF();

        //
        // Constructors
        //
        public SC_FRIEND_REMOVE_INVITE_NTF()
        {
            // id becomes 2815.
            this.id = CliProto.SC_FRIEND_REMOVE_INVITE_NTF.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Info";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Info;
        }
    }

    /// <summary>
    /// Request stamped with id 2816 that wraps a FRIEND_ASSIST_LIST_REQ record.
    /// </summary>
    public class CS_FRIEND_ASSIST_LIST_REQ : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2816;

        //
        // Fields
        //
        public HeaderProto.FRIEND_ASSIST_LIST_REQ m_Info = new HeaderProto.FRIEND_ASSIST_LIST_REQ();

        //
        // Constructors
        //
        public CS_FRIEND_ASSIST_LIST_REQ()
        {
            // id becomes 2816.
            this.id = CliProto.CS_FRIEND_ASSIST_LIST_REQ.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Info";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Info;
        }
    }

    /// <summary>
    /// Nested record that pairs an assistor's person info with a battle pet. It has no static_id
    /// and no constructor, so it never assigns id itself. It is the element type of the assist-list
    /// reply's m_Assistors array.
    /// </summary>
    public class SAssistBattleInfo : CMessage
    {
        //
        // Fields
        //
        public HeaderProto.SAssistBattlePersonInfo m_Assistor = new HeaderProto.SAssistBattlePersonInfo();

        /// <summary>
        /// Created along with the record, as m_Assistor is, so both members are non-null on a new
        /// instance.
        /// </summary>
        public CliProto.SPetInfo m_BattlePet = new CliProto.SPetInfo();

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // Two nested-message entries, Assistor then BattlePet, each a single object with count
            // 0.
            MemberInfo[] array = new MemberInfo[2];
            array[0].name = "Assistor";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            array[1].name = "BattlePet";
            array[1].type = MemberInfo.MIType.eMessage;
            array[1].size = 0;
            array[1].count = 0;
            return array;
        }

        public override object GetMemberValue(int idx)
        {
            // idx 0 returns the m_Assistor reference, 1 the m_BattlePet reference, and anything
            // else a boxed int 0.
            switch (idx)
            {
                case 0:
                    return this.m_Assistor;
                case 1:
                    return this.m_BattlePet;
                default:
                    return 0;
            }
        }
    }

    /// <summary>
    /// Reply stamped with id 2817 that carries a byte count and an array of SAssistBattleInfo
    /// records whose length comes from MAX_PACKAGE_INFO_COUNT.
    /// </summary>
    public class SC_FRIEND_ASSIST_LIST_ACK : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2817;

        //
        // Fields
        //
        public byte m_Count;

        /// <summary>
        /// SAssistBattleInfo is a class, so the slots of a freshly allocated array are null until
        /// entries are created and stored in them.
        /// </summary>
        public CliProto.SAssistBattleInfo[] m_Assistors;

        //
        // Constructors
        //
        public SC_FRIEND_ASSIST_LIST_ACK()
        {
            // id becomes 2817.
            this.id = CliProto.SC_FRIEND_ASSIST_LIST_ACK.static_id;
            // Allocates the array with the same constant that GetDesc reports as its count, so the
            // length and the descriptor stay equal as long as both keep using that constant.
            this.m_Assistors = new CliProto.SAssistBattleInfo[MAX_PACKAGE_INFO_COUNT];
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            // Entry 0 is Count as a 1-byte eByte, which limits it to 0 to 255. Entry 1 is
            // Assistors, a nested-message array whose count is MAX_PACKAGE_INFO_COUNT.
            MemberInfo[] array = new MemberInfo[2];
            array[0].name = "Count";
            array[0].type = MemberInfo.MIType.eByte;
            array[0].size = 1;
            array[0].count = 0;
            array[1].name = "Assistors";
            array[1].type = MemberInfo.MIType.eMessage;
            array[1].size = 0;
            array[1].count = MAX_PACKAGE_INFO_COUNT;
            return array;
        }

        /// <summary>
        /// idx 0 returns a boxed byte and idx 1 the array reference; other indices return a boxed
        /// int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num == 0)
            {
                return this.m_Count;
            }
            if (num != 1)
            {
                return 0;
            }
            return this.m_Assistors;
        }
    }

    /// <summary>
    /// Request stamped with id 2818 that wraps a SELECT_FRIEND_ASSIST_REQ record.
    /// </summary>
    public class CS_SELECT_FRIEND_ASSIST_REQ : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2818;

        //
        // Fields
        //
        public HeaderProto.SELECT_FRIEND_ASSIST_REQ m_Info = new HeaderProto.SELECT_FRIEND_ASSIST_REQ();

        //
        // Constructors
        //
        public CS_SELECT_FRIEND_ASSIST_REQ()
        {
            // id becomes 2818.
            this.id = CliProto.CS_SELECT_FRIEND_ASSIST_REQ.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Info";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Info;
        }
    }

    /// <summary>
    /// Reply stamped with id 2819 that wraps a SELECT_FRIEND_ASSIST_ACK record.
    /// </summary>
    public class SC_SELECT_FRIEND_ASSIST_ACK : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2819;

        //
        // Fields
        //
        public HeaderProto.SELECT_FRIEND_ASSIST_ACK m_Info = new HeaderProto.SELECT_FRIEND_ASSIST_ACK();

        //
        // Constructors
        //
        public SC_SELECT_FRIEND_ASSIST_ACK()
        {
            // id becomes 2819.
            this.id = CliProto.SC_SELECT_FRIEND_ASSIST_ACK.static_id;
        }

        //
        // Methods
        //
        public override MemberInfo[] GetDesc()
        {
            MemberInfo[] array = new MemberInfo[1];
            array[0].name = "Info";
            array[0].type = MemberInfo.MIType.eMessage;
            array[0].size = 0;
            array[0].count = 0;
            return array;
        }

        public override object GetMemberValue(int idx)
        {
            int num = idx;
            if (num != 0)
            {
                return 0;
            }
            return this.m_Info;
        }
    }

    /// <summary>
    /// Request stamped with id 2822 that has no fields. It overrides neither GetDesc nor
    /// GetMemberValue, so it relies on CMessage for both.
    /// </summary>
    public class CS_FRIEND_RECOMMEND_REQ : CMessage
    {
        //
        // Static Fields
        //
        public static ushort static_id = 2822;

        //
        // Constructors
        //
        public CS_FRIEND_RECOMMEND_REQ()
        {
            // id becomes 2822.
            this.id = CliProto.CS_FRIEND_RECOMMEND_REQ.static_id;
        }
    }

    public partial class SC_FRIEND_RECOMMEND_ACK : CMessage
    {
        //
        // Fields
        //
        public uint m_RecommendTime;
    }
}
