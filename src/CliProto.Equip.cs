/*
 * Declares message classes nested in the partial CliProto, each derived from CMessage and holding
 * its data in public fields. Classes with a static_id copy it into the inherited id when
 * constructed. The classes without one, ITEMUP_COST and the SROLE_HOLE_* blocks, appear here only
 * as members or array elements of other messages. GetDesc returns an ordered list of each field's
 * name, kind, byte size and, for arrays, element count, and GetMemberValue returns the field at
 * the same index. Code that walks a message depends on the two staying in step, so adding,
 * removing or reordering a field means changing both.
 */
using System;
using static HeaderProto;


public partial class CliProto
{
/// <summary>
/// Holds no fields of its own and overrides neither GetDesc nor GetMemberValue, so CMessage's
/// versions of those apply. The instance differs from its siblings only by the id set in its
/// constructor.
/// </summary>
public class CS_ROLE_EQUIP_LIST_REQ : CMessage
{
	/// <summary>
	/// Public and not readonly, so it is read at each construction. Reassigning it at runtime
	/// changes the id of instances made afterwards but not of existing ones.
	/// </summary>
	public static ushort static_id = 2186;

	public CS_ROLE_EQUIP_LIST_REQ()
	{
		// Copies the class-wide number into the inherited id field; every class below that has a
		// static_id repeats this step in its constructor.
		id = static_id;
	}
}

public class SC_ROLE_EQUIP_NTF : CMessage
{
	public static ushort static_id = 2111;

	/// <summary>
	/// Created inline so the member exists from construction and GetMemberValue(0) has a value to
	/// return before anything is assigned.
	/// </summary>
	public SXITEMS m_Items = new SXITEMS();

	public SC_ROLE_EQUIP_NTF()
	{
		id = static_id;
	}

	/// <summary>
	/// Builds a new descriptor array on every call and fills its slots in place. That works only
	/// because MemberInfo elements are value slots rather than references that would start null. A
	/// message-kind entry sets neither size nor count, leaving both at their defaults.
	/// </summary>
	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[1];
		info[0].name = "Items";
		info[0].type = MemberInfo.MIType.eMessage;

		return info;
	}

	/// <summary>
	/// Returns the field at the position GetDesc listed it, so entry i there and case i here must
	/// name the same field.
	/// </summary>
	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_Items;
		}
		// Any other index, negative ones included, falls through to a boxed Int32 zero instead of
		// throwing. A caller therefore cannot tell a bad index from a zero-valued field by the
		// result alone.
		return 0;
	}
}

public class CS_ROLE_USE_POTION : CMessage
{
	public static ushort static_id = 2187;

	/// <summary>
	/// Described below as eInt with size 4, the width of Int32.
	/// </summary>
	public Int32 m_PotionType;

	public CS_ROLE_USE_POTION()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[1];
		info[0].name = "PotionType";
		info[0].type = MemberInfo.MIType.eInt;
		// Size 4 matches the width of Int32; changing the field's type means changing this type
		// tag and size together.
		info[0].size = 4;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_PotionType;
		}
		return 0;
	}
}

public class SC_ROLE_BAG_SINGLE_LEAVE_NTF : CMessage
{
	public static ushort static_id = 2114;

	public UInt64 m_ItemUUID;

	public SC_ROLE_BAG_SINGLE_LEAVE_NTF()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[1];
		info[0].name = "ItemUUID";
		info[0].type = MemberInfo.MIType.eUInt64;
		// Size 8 is the width of UInt64, and every UUID field in this file uses this same tag and
		// size.
		info[0].size = 8;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_ItemUUID;
		}
		return 0;
	}
}

public class SC_ROLE_BAG_SINGLE_ENTER_NTF : CMessage
{
	public static ushort static_id = 2115;

	public SXITEM m_Item = new SXITEM();
	/// <summary>
	/// Described at index 1 as a 4-byte eInt, after the nested item at index 0.
	/// </summary>
	public Int32 m_EnterType;

	public SC_ROLE_BAG_SINGLE_ENTER_NTF()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		// Entries follow declaration order: the nested item first, the 4-byte EnterType second.
		// Reordering one list without the switch below would pair names with the wrong values.
		MemberInfo[] info = new MemberInfo[2];
		info[0].name = "Item";
		info[0].type = MemberInfo.MIType.eMessage;
		info[1].name = "EnterType";
		info[1].type = MemberInfo.MIType.eInt;
		info[1].size = 4;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_Item;
			case 1: return m_EnterType;
		}
		return 0;
	}
}

/// <summary>
/// Same single 8-byte ItemUUID layout as SC_ROLE_BAG_SINGLE_LEAVE_NTF, differing only in static_id.
/// </summary>
public class SC_ROLE_EQUIP_SINGLE_LEAVE_NTF : CMessage
{
	public static ushort static_id = 2116;

	public UInt64 m_ItemUUID;

	public SC_ROLE_EQUIP_SINGLE_LEAVE_NTF()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[1];
		info[0].name = "ItemUUID";
		info[0].type = MemberInfo.MIType.eUInt64;
		info[0].size = 8;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_ItemUUID;
		}
		return 0;
	}
}

/// <summary>
/// Carries the same single nested Item as the bag enter message, but without its EnterType field.
/// </summary>
public class SC_ROLE_EQUIP_SINGLE_ENTER_NTF : CMessage
{
	public static ushort static_id = 2117;

	public SXITEM m_Item = new SXITEM();

	public SC_ROLE_EQUIP_SINGLE_ENTER_NTF()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[1];
		info[0].name = "Item";
		info[0].type = MemberInfo.MIType.eMessage;

		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_Item;
		}
		return 0;
	}
}

public class CS_ROLE_EQUIP_REQ : CMessage
{
	public static ushort static_id = 2112;

	public UInt64 m_ItemUUID;
	/// <summary>
	/// A single byte with no range check here, so any value from 0 to 255 is carried as given.
	/// </summary>
	public Byte m_IsEquip;

	public CS_ROLE_EQUIP_REQ()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		// ItemUUID comes first and IsEquip second; the declared sizes sum to 9 bytes (8 + 1).
		MemberInfo[] info = new MemberInfo[2];
		info[0].name = "ItemUUID";
		info[0].type = MemberInfo.MIType.eUInt64;
		info[0].size = 8;
		info[1].name = "IsEquip";
		info[1].type = MemberInfo.MIType.eByte;
		info[1].size = 1;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_ItemUUID;
			case 1: return m_IsEquip;
		}
		return 0;
	}
}

public class CS_ROLE_EVENT_REQ : CMessage
{
	public static ushort static_id = 2113;

	public Byte m_EventType;
	public UInt64 m_ItemUUID;

	public CS_ROLE_EVENT_REQ()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		// Here the byte precedes the UInt64, the reverse of CS_ROLE_EQUIP_REQ, though the sizes
		// again sum to 9 bytes (1 + 8). Each class reports its own order, so the two must not be
		// treated as one layout.
		MemberInfo[] info = new MemberInfo[2];
		info[0].name = "EventType";
		info[0].type = MemberInfo.MIType.eByte;
		info[0].size = 1;
		info[1].name = "ItemUUID";
		info[1].type = MemberInfo.MIType.eUInt64;
		info[1].size = 8;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_EventType;
			case 1: return m_ItemUUID;
		}
		return 0;
	}
}

public class SC_ROLE_EVENT_ACK : CMessage
{
	public static ushort static_id = 2170;

	/// <summary>
	/// Carries back only the byte EventType, without the ItemUUID that CS_ROLE_EVENT_REQ sends.
	/// </summary>
	public Byte m_EventType;

	public SC_ROLE_EVENT_ACK()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[1];
		info[0].name = "EventType";
		info[0].type = MemberInfo.MIType.eByte;
		info[0].size = 1;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_EventType;
		}
		return 0;
	}
}

/// <summary>
/// Shares its one-byte WithHat layout with SC_SET_HAT_ACK below; the two differ only in static_id.
/// </summary>
public class CS_SET_HAT_REQ : CMessage
{
	public static ushort static_id = 2180;

	public Byte m_WithHat;

	public CS_SET_HAT_REQ()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[1];
		info[0].name = "WithHat";
		info[0].type = MemberInfo.MIType.eByte;
		info[0].size = 1;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_WithHat;
		}
		return 0;
	}
}

public class SC_SET_HAT_ACK : CMessage
{
	public static ushort static_id = 2181;

	public Byte m_WithHat;

	public SC_SET_HAT_ACK()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[1];
		info[0].name = "WithHat";
		info[0].type = MemberInfo.MIType.eByte;
		info[0].size = 1;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_WithHat;
		}
		return 0;
	}
}

/// <summary>
/// Shares its one-byte WithAvatar layout with SC_SET_AVATAR_ACK, as the hat pair does.
/// </summary>
public class CS_SET_AVATAR_REQ : CMessage
{
	public static ushort static_id = 2184;

	public Byte m_WithAvatar;

	public CS_SET_AVATAR_REQ()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[1];
		info[0].name = "WithAvatar";
		info[0].type = MemberInfo.MIType.eByte;
		info[0].size = 1;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_WithAvatar;
		}
		return 0;
	}
}

public class SC_SET_AVATAR_ACK : CMessage
{
	public static ushort static_id = 2185;

	public Byte m_WithAvatar;

	public SC_SET_AVATAR_ACK()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[1];
		info[0].name = "WithAvatar";
		info[0].type = MemberInfo.MIType.eByte;
		info[0].size = 1;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_WithAvatar;
		}
		return 0;
	}
}

/// <summary>
/// Has no static_id and an empty constructor, so id keeps whatever CMessage gives it. In this file
/// it appears only as the element type of the OtherItemUUID array in CS_ROLE_ITEMUP_RPT.
/// </summary>
public class ITEMUP_COST : CMessage
{

	public Int32 m_Count;
	public UInt64 m_ItemUUID;

	public ITEMUP_COST()
	{
	}

	public override MemberInfo[] GetDesc()
	{
		// Count at index 0 and ItemUUID at index 1, 12 bytes of declared size (4 + 8) per array
		// element.
		MemberInfo[] info = new MemberInfo[2];
		info[0].name = "Count";
		info[0].type = MemberInfo.MIType.eInt;
		info[0].size = 4;
		info[1].name = "ItemUUID";
		info[1].type = MemberInfo.MIType.eUInt64;
		info[1].size = 8;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_Count;
			case 1: return m_ItemUUID;
		}
		return 0;
	}
}

public class CS_ROLE_ITEMUP_RPT : CMessage
{
	public static ushort static_id = 2118;

	public Byte m_UpType;
	public UInt64 m_ItemUUID;
	/// <summary>
	/// A byte, so 0 to 255, while the array beside it always has six slots; nothing in this class
	/// ties the two together.
	/// </summary>
	public Byte m_Count;
	/// <summary>
	/// ITEMUP_COST is a class, so every slot of this array starts null and has to be filled before
	/// the message is read member by member.
	/// </summary>
	public ITEMUP_COST[] m_OtherItemUUID;
	public Byte m_VIPItemUp;

	public CS_ROLE_ITEMUP_RPT()
	{
		id = static_id;
		// The length 6 must agree with count 6 in GetDesc. Changing one without the other makes
		// the descriptor report a different length from the array GetMemberValue returns.
		m_OtherItemUUID = new ITEMUP_COST[6];
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[5];
		info[0].name = "UpType";
		info[0].type = MemberInfo.MIType.eByte;
		info[0].size = 1;
		info[1].name = "ItemUUID";
		info[1].type = MemberInfo.MIType.eUInt64;
		info[1].size = 8;
		info[2].name = "Count";
		info[2].type = MemberInfo.MIType.eByte;
		info[2].size = 1;
		info[3].name = "OtherItemUUID";
		info[3].type = MemberInfo.MIType.eMessage;
		// Count 6 marks an array of nested entries; as with single nested members, no size is set.
		info[3].count = 6;
		info[4].name = "VIPItemUp";
		info[4].type = MemberInfo.MIType.eByte;
		info[4].size = 1;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_UpType;
			case 1: return m_ItemUUID;
			case 2: return m_Count;
			// Returns the array itself, not a copy, so element changes made through the result
			// alter this message.
			case 3: return m_OtherItemUUID;
			case 4: return m_VIPItemUp;
		}
		return 0;
	}
}

public class SC_ROLE_ITEMUP_ACK : CMessage
{
	public static ushort static_id = 2120;

	public Byte m_UpType;
	public UInt64 m_ItemUUID;

	public SC_ROLE_ITEMUP_ACK()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[2];
		info[0].name = "UpType";
		info[0].type = MemberInfo.MIType.eByte;
		info[0].size = 1;
		info[1].name = "ItemUUID";
		info[1].type = MemberInfo.MIType.eUInt64;
		info[1].size = 8;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_UpType;
			case 1: return m_ItemUUID;
		}
		return 0;
	}
}

public class SC_ROLE_ITEMUP_NTF : CMessage
{
	public static ushort static_id = 2119;

	public UInt64 m_ItemUUID;
	public Int32 m_Up;
	public Int32 m_CurUp;
	public Byte m_OK;
	public Byte m_VIPItemUp;

	public SC_ROLE_ITEMUP_NTF()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		// Declared sizes sum to 18 bytes (8 + 4 + 4 + 1 + 1), with ItemUUID first and the two
		// one-byte fields last.
		MemberInfo[] info = new MemberInfo[5];
		info[0].name = "ItemUUID";
		info[0].type = MemberInfo.MIType.eUInt64;
		info[0].size = 8;
		info[1].name = "Up";
		info[1].type = MemberInfo.MIType.eInt;
		info[1].size = 4;
		info[2].name = "CurUp";
		info[2].type = MemberInfo.MIType.eInt;
		info[2].size = 4;
		info[3].name = "OK";
		info[3].type = MemberInfo.MIType.eByte;
		info[3].size = 1;
		info[4].name = "VIPItemUp";
		info[4].type = MemberInfo.MIType.eByte;
		info[4].size = 1;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_ItemUUID;
			case 1: return m_Up;
			case 2: return m_CurUp;
			case 3: return m_OK;
			case 4: return m_VIPItemUp;
		}
		return 0;
	}
}

public class SC_ROLE_SUIT_NTF : CMessage
{
	public static ushort static_id = 2121;

	public Int32 m_Count;
	/// <summary>
	/// The array length is fixed at construction and does not follow m_Count.
	/// </summary>
	public SROLE_SUIT[] m_Suit;

	public SC_ROLE_SUIT_NTF()
	{
		id = static_id;
		// Both this length and the count in GetDesc come from MAX_GATHER_ITEM_COUNT, so they stay
		// equal if that constant changes. m_Count is a separate Int32 that no code here compares
		// with it.
		m_Suit = new SROLE_SUIT[MAX_GATHER_ITEM_COUNT];
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[2];
		info[0].name = "Count";
		info[0].type = MemberInfo.MIType.eInt;
		info[0].size = 4;
		info[1].name = "Suit";
		info[1].type = MemberInfo.MIType.eMessage;
		info[1].count = MAX_GATHER_ITEM_COUNT;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_Count;
			case 1: return m_Suit;
		}
		return 0;
	}
}

/// <summary>
/// A payload block with no static_id, embedded whole as the Hole member of both CS_ROLE_HOLE_ON_REQ
/// and SC_ROLE_HOLE_ON_ACK. Both messages therefore carry this exact layout: a 1-byte index then
/// two 8-byte UUIDs, 17 bytes in all.
/// </summary>
public class SROLE_HOLE_ON : CMessage
{

	public Byte m_HoleIndex;
	public UInt64 m_ItemUUID;
	public UInt64 m_OtherUUID;

	public SROLE_HOLE_ON()
	{
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[3];
		info[0].name = "HoleIndex";
		info[0].type = MemberInfo.MIType.eByte;
		info[0].size = 1;
		info[1].name = "ItemUUID";
		info[1].type = MemberInfo.MIType.eUInt64;
		info[1].size = 8;
		info[2].name = "OtherUUID";
		info[2].type = MemberInfo.MIType.eUInt64;
		info[2].size = 8;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_HoleIndex;
			case 1: return m_ItemUUID;
			case 2: return m_OtherUUID;
		}
		return 0;
	}
}

public class CS_ROLE_HOLE_ON_REQ : CMessage
{
	public static ushort static_id = 2122;

	/// <summary>
	/// Created inline so the request starts with a non-null block whose fields can be set directly.
	/// </summary>
	public SROLE_HOLE_ON m_Hole = new SROLE_HOLE_ON();

	public CS_ROLE_HOLE_ON_REQ()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[1];
		info[0].name = "Hole";
		info[0].type = MemberInfo.MIType.eMessage;

		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_Hole;
		}
		return 0;
	}
}

public class SC_ROLE_HOLE_ON_ACK : CMessage
{
	public static ushort static_id = 2123;

	public Int32 m_Error;
	public SROLE_HOLE_ON m_Hole = new SROLE_HOLE_ON();

	public SC_ROLE_HOLE_ON_ACK()
	{
		id = static_id;
	}

	/// <summary>
	/// Error sits at index 0 ahead of the nested Hole at index 1, and GetMemberValue keeps the same
	/// order.
	/// </summary>
	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[2];
		info[0].name = "Error";
		info[0].type = MemberInfo.MIType.eInt;
		info[0].size = 4;
		info[1].name = "Hole";
		info[1].type = MemberInfo.MIType.eMessage;

		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_Error;
			case 1: return m_Hole;
		}
		return 0;
	}
}

/// <summary>
/// Same shape as SROLE_HOLE_ON without OtherUUID: a 1-byte index and one 8-byte UUID, 9 bytes.
/// </summary>
public class SROLE_HOLE_OFF : CMessage
{

	public Byte m_HoleIndex;
	public UInt64 m_ItemUUID;

	public SROLE_HOLE_OFF()
	{
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[2];
		info[0].name = "HoleIndex";
		info[0].type = MemberInfo.MIType.eByte;
		info[0].size = 1;
		info[1].name = "ItemUUID";
		info[1].type = MemberInfo.MIType.eUInt64;
		info[1].size = 8;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_HoleIndex;
			case 1: return m_ItemUUID;
		}
		return 0;
	}
}

public class CS_ROLE_HOLE_OFF_REQ : CMessage
{
	public static ushort static_id = 2124;

	/// <summary>
	/// Created inline, like the other request blocks, so its fields can be set without first
	/// constructing the block.
	/// </summary>
	public SROLE_HOLE_OFF m_Hole = new SROLE_HOLE_OFF();

	public CS_ROLE_HOLE_OFF_REQ()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[1];
		info[0].name = "Hole";
		info[0].type = MemberInfo.MIType.eMessage;

		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_Hole;
		}
		return 0;
	}
}

public class SC_ROLE_HOLE_OFF_ACK : CMessage
{
	public static ushort static_id = 2125;

	public Int32 m_Error;
	public SROLE_HOLE_OFF m_Hole = new SROLE_HOLE_OFF();

	public SC_ROLE_HOLE_OFF_ACK()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[2];
		info[0].name = "Error";
		info[0].type = MemberInfo.MIType.eInt;
		info[0].size = 4;
		info[1].name = "Hole";
		info[1].type = MemberInfo.MIType.eMessage;

		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_Error;
			case 1: return m_Hole;
		}
		return 0;
	}
}

/// <summary>
/// Two 8-byte UUIDs and no hole index, 16 bytes, nested in both refresh messages.
/// </summary>
public class SROLE_HOLE_REFRESH : CMessage
{

	public UInt64 m_ItemUUID;
	public UInt64 m_Item2UUID;

	public SROLE_HOLE_REFRESH()
	{
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[2];
		info[0].name = "ItemUUID";
		info[0].type = MemberInfo.MIType.eUInt64;
		info[0].size = 8;
		info[1].name = "Item2UUID";
		info[1].type = MemberInfo.MIType.eUInt64;
		info[1].size = 8;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_ItemUUID;
			case 1: return m_Item2UUID;
		}
		return 0;
	}
}

public class CS_ROLE_HOLE_REFRESH_REQ : CMessage
{
	public static ushort static_id = 2126;

	public SROLE_HOLE_REFRESH m_Hole = new SROLE_HOLE_REFRESH();

	public CS_ROLE_HOLE_REFRESH_REQ()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[1];
		info[0].name = "Hole";
		info[0].type = MemberInfo.MIType.eMessage;

		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_Hole;
		}
		return 0;
	}
}

public class SC_ROLE_HOLE_REFRESH_ACK : CMessage
{
	public static ushort static_id = 2127;

	public Int32 m_Error;
	/// <summary>
	/// Error, Drops, Hole is the order shared by the refresh, merge and merge2 acknowledgements;
	/// Drops and Hole are both nested entries.
	/// </summary>
	public SDropInfoList m_Drops = new SDropInfoList();
	public SROLE_HOLE_REFRESH m_Hole = new SROLE_HOLE_REFRESH();

	public SC_ROLE_HOLE_REFRESH_ACK()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[3];
		info[0].name = "Error";
		info[0].type = MemberInfo.MIType.eInt;
		info[0].size = 4;
		info[1].name = "Drops";
		info[1].type = MemberInfo.MIType.eMessage;
		info[2].name = "Hole";
		info[2].type = MemberInfo.MIType.eMessage;

		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_Error;
			case 1: return m_Drops;
			case 2: return m_Hole;
		}
		return 0;
	}
}

/// <summary>
/// Three 8-byte UUIDs, 24 bytes, nested in both merge messages.
/// </summary>
public class SROLE_HOLE_MERGE : CMessage
{

	public UInt64 m_ItemUUID;
	public UInt64 m_Item2UUID;
	public UInt64 m_Item3UUID;

	public SROLE_HOLE_MERGE()
	{
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[3];
		info[0].name = "ItemUUID";
		info[0].type = MemberInfo.MIType.eUInt64;
		info[0].size = 8;
		info[1].name = "Item2UUID";
		info[1].type = MemberInfo.MIType.eUInt64;
		info[1].size = 8;
		info[2].name = "Item3UUID";
		info[2].type = MemberInfo.MIType.eUInt64;
		info[2].size = 8;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_ItemUUID;
			case 1: return m_Item2UUID;
			case 2: return m_Item3UUID;
		}
		return 0;
	}
}

public class CS_ROLE_HOLE_MERGE_REQ : CMessage
{
	public static ushort static_id = 2128;

	public SROLE_HOLE_MERGE m_Hole = new SROLE_HOLE_MERGE();

	public CS_ROLE_HOLE_MERGE_REQ()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[1];
		info[0].name = "Hole";
		info[0].type = MemberInfo.MIType.eMessage;

		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_Hole;
		}
		return 0;
	}
}

public class SC_ROLE_HOLE_MERGE_ACK : CMessage
{
	public static ushort static_id = 2129;

	public Int32 m_Error;
	public SDropInfoList m_Drops = new SDropInfoList();
	public SROLE_HOLE_MERGE m_Hole = new SROLE_HOLE_MERGE();

	public SC_ROLE_HOLE_MERGE_ACK()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[3];
		info[0].name = "Error";
		info[0].type = MemberInfo.MIType.eInt;
		info[0].size = 4;
		info[1].name = "Drops";
		info[1].type = MemberInfo.MIType.eMessage;
		info[2].name = "Hole";
		info[2].type = MemberInfo.MIType.eMessage;

		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_Error;
			case 1: return m_Drops;
			case 2: return m_Hole;
		}
		return 0;
	}
}

/// <summary>
/// One 8-byte UUID followed by a 4-byte Int32, 12 bytes, nested in both merge2 messages.
/// </summary>
public class SROLE_HOLE_MERGE2 : CMessage
{

	public UInt64 m_ItemUUID;
	public Int32 m_Count;

	public SROLE_HOLE_MERGE2()
	{
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[2];
		info[0].name = "ItemUUID";
		info[0].type = MemberInfo.MIType.eUInt64;
		info[0].size = 8;
		info[1].name = "Count";
		info[1].type = MemberInfo.MIType.eInt;
		info[1].size = 4;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_ItemUUID;
			case 1: return m_Count;
		}
		return 0;
	}
}

public class CS_ROLE_HOLE_MERGE2_REQ : CMessage
{
	public static ushort static_id = 2130;

	public SROLE_HOLE_MERGE2 m_Hole = new SROLE_HOLE_MERGE2();

	public CS_ROLE_HOLE_MERGE2_REQ()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[1];
		info[0].name = "Hole";
		info[0].type = MemberInfo.MIType.eMessage;

		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_Hole;
		}
		return 0;
	}
}

public class SC_ROLE_HOLE_MERGE2_ACK : CMessage
{
	public static ushort static_id = 2131;

	public Int32 m_Error;
	public SDropInfoList m_Drops = new SDropInfoList();
	public SROLE_HOLE_MERGE2 m_Hole = new SROLE_HOLE_MERGE2();

	public SC_ROLE_HOLE_MERGE2_ACK()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[3];
		info[0].name = "Error";
		info[0].type = MemberInfo.MIType.eInt;
		info[0].size = 4;
		info[1].name = "Drops";
		info[1].type = MemberInfo.MIType.eMessage;
		info[2].name = "Hole";
		info[2].type = MemberInfo.MIType.eMessage;

		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_Error;
			case 1: return m_Drops;
			case 2: return m_Hole;
		}
		return 0;
	}
}

public class CS_LOCK_RPT : CMessage
{
	public static ushort static_id = 2140;

	/// <summary>
	/// Both Int32 values are carried as given; the code sets no range on either.
	/// </summary>
	public Int32 m_LockType;
	public Int32 m_Lock;
	public UInt64 m_UUID;

	public CS_LOCK_RPT()
	{
		id = static_id;
	}

	/// <summary>
	/// Two 4-byte Int32 fields then an 8-byte UUID, 16 bytes of declared size.
	/// </summary>
	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[3];
		info[0].name = "LockType";
		info[0].type = MemberInfo.MIType.eInt;
		info[0].size = 4;
		info[1].name = "Lock";
		info[1].type = MemberInfo.MIType.eInt;
		info[1].size = 4;
		info[2].name = "UUID";
		info[2].type = MemberInfo.MIType.eUInt64;
		info[2].size = 8;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_LockType;
			case 1: return m_Lock;
			case 2: return m_UUID;
		}
		return 0;
	}
}

public class CS_ROLE_USEITEM_REQ : CMessage
{
	public static ushort static_id = 2141;

	public UInt64 m_UUID;
	public Int32 m_Count;
	public Byte m_UseType;

	public CS_ROLE_USEITEM_REQ()
	{
		id = static_id;
	}

	/// <summary>
	/// Sizes sum to 13 bytes (8 + 4 + 1), with the UUID first and the one-byte UseType last.
	/// </summary>
	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[3];
		info[0].name = "UUID";
		info[0].type = MemberInfo.MIType.eUInt64;
		info[0].size = 8;
		info[1].name = "Count";
		info[1].type = MemberInfo.MIType.eInt;
		info[1].size = 4;
		info[2].name = "UseType";
		info[2].type = MemberInfo.MIType.eByte;
		info[2].size = 1;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_UUID;
			case 1: return m_Count;
			case 2: return m_UseType;
		}
		return 0;
	}
}

/// <summary>
/// Uses the same two-field layout as SC_ROLE_USEITEM_END_ACK, a 4-byte Error then a 1-byte UseType.
/// </summary>
public class SC_ROLE_USEITEM_START_ACK : CMessage
{
	public static ushort static_id = 2160;

	public Int32 m_Error;
	public Byte m_UseType;

	public SC_ROLE_USEITEM_START_ACK()
	{
		id = static_id;
	}

	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[2];
		info[0].name = "Error";
		info[0].type = MemberInfo.MIType.eInt;
		info[0].size = 4;
		info[1].name = "UseType";
		info[1].type = MemberInfo.MIType.eByte;
		info[1].size = 1;
		return info;
	}

	public override object GetMemberValue(int idx)
	{
		switch (idx)
		{
			case 0: return m_Error;
			case 1: return m_UseType;
		}
		return 0;
	}
}

public partial class SC_ROLE_USEITEM_END_ACK : CMessage
{
	public static ushort static_id = 2161;

	public Int32 m_Error;
	public Byte m_UseType;

	public SC_ROLE_USEITEM_END_ACK()
	{
		id = static_id;
	}

	/// <summary>
	/// Lists Error at index 0 and UseType at index 1, matching SC_ROLE_USEITEM_START_ACK entry for
	/// entry.
	/// </summary>
	public override MemberInfo[] GetDesc()
	{
		MemberInfo[] info = new MemberInfo[2];
		info[0].name = "Error";
		info[0].type = MemberInfo.MIType.eInt;
		info[0].size = 4;
		info[1].name = "UseType";
		info[1].type = MemberInfo.MIType.eByte;
		info[1].size = 1;
		return info;
	}
}

}
