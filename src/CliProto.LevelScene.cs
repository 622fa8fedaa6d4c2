public partial class CliProto {
	public partial class CS_LEVEL_RESULT_NTF : CMessage {
		/// <summary>
		/// Maps a member index to that field's boxed value, using indices 0 to 19 in the order
		/// listed. Each case boxes the field with its own type, so a caller must unbox to that
		/// exact type. Reading m_Money as an int, for example, throws InvalidCastException if the
		/// field is declared with another type. Reordering these cases changes which field every
		/// later index names.
		/// </summary>
		public override object GetMemberValue (int idx) {
			switch (idx) {
			case	0:	return m_LevelBattleType;
			case	1:	return m_Result;
			case	2:	return m_Money;
			case	3:	return m_ItemCount;
			case	4:	return m_Item;
			case	5:	return m_ReliveCount;
			case	6:	return m_KillCount;
			case	7:	return m_Kills;
			case	8:	return m_MaxCombo;
			case	9:	return m_Critical;
			case	10:	return m_SkillCount;
			case	11:	return m_Skills;
			case	12:	return m_CompleteResult;
			case	13:	return m_ActivityAbyssTotalDamage;
			case	14:	return m_CompleteSec;
			case	15:	return m_PetChangeTimes;
			case	16:	return m_UsedAutoAttack;
			case	17:	return m_VIPReliveCount;
			case	18:	return m_HPPotionCount;
			case	19:	return m_SPPotionCount;
			default:	break;
			}
			// An index outside 0 to 19 returns a boxed int 0 rather than throwing or returning
			// null. For example, idx 20 gives (object)0 of type int. A caller cannot tell that
			// apart from a real int field holding 0, though it differs in type from a byte or uint
			// field holding 0.
			return 0;
		}
	}
	/// <summary>
	/// A three-member message: a one-byte index followed by two 4-byte unsigned integers. It has no
	/// static_id and never sets id. In this file it serves as the element type of the two five-slot
	/// card arrays in SC_TREASURE_CHEST_NTF.
	/// </summary>
	public class SLevelSelectCardInfo : CMessage {
		public byte m_IndexID;
		public uint m_ItemID;
		public uint m_Count;
		public SLevelSelectCardInfo(){
		}
		/// <summary>
		/// Builds a new descriptor array on each call, one entry per field in declaration order.
		/// size is the byte width of one value, and count 0 marks a single value rather than an
		/// array. Each element's fields are set in place without constructing it, which only runs
		/// because MemberInfo is a value type.
		/// </summary>
		public override MemberInfo[] GetDesc () {
			MemberInfo[] desc = new MemberInfo[3];
			desc[0].name = "IndexID";
			desc[0].type = MemberInfo.MIType.eByte;
			desc[0].size = 1;
			desc[0].count = 0;
			desc[1].name = "ItemID";
			desc[1].type = MemberInfo.MIType.eUInt;
			desc[1].size = 4;
			desc[1].count = 0;
			desc[2].name = "Count";
			desc[2].type = MemberInfo.MIType.eUInt;
			desc[2].size = 4;
			desc[2].count = 0;
			return desc;
		}
		/// <summary>
		/// Index i returns the field that desc[i] in GetDesc describes, so 0 is m_IndexID, 1 is
		/// m_ItemID and 2 is m_Count. Any other index returns a boxed int 0.
		/// </summary>
		public override object GetMemberValue (int idx) {
			switch (idx) {
			case	0:	return m_IndexID;
			case	1:	return m_ItemID;
			case	2:	return m_Count;
			default:	break;
			}
			return 0;
		}
	}
	/// <summary>
	/// A nested message, also without an id of its own. It embeds a HeaderProto.SBaseItemInfo,
	/// followed by a cost type byte, a signed cost, a fixed 60-byte image buffer and a one-byte
	/// flag.
	/// </summary>
	public class SLevelPremiumCardInfo : CMessage {
		/// <summary>
		/// Created in the field initializer, so the nested member is non-null on every new
		/// instance.
		/// </summary>
		public HeaderProto.SBaseItemInfo m_Item = new HeaderProto.SBaseItemInfo();
		public byte m_CostType;
		public int m_Cost;
		public byte[] m_Image;
		public byte m_IsGot;
		public SLevelPremiumCardInfo(){
			// The buffer length must equal the count of 60 declared for Image in GetDesc. If one
			// changes without the other, the descriptor and the field disagree.
			m_Image = new byte[60];
		}
		public override MemberInfo[] GetDesc () {
			MemberInfo[] desc = new MemberInfo[5];
			desc[0].name = "Item";
			// eMessage entries carry size 0: the member is a nested message, and no byte width is
			// given for it here.
			desc[0].type = MemberInfo.MIType.eMessage;
			desc[0].size = 0;
			desc[0].count = 0;
			desc[1].name = "CostType";
			desc[1].type = MemberInfo.MIType.eByte;
			desc[1].size = 1;
			desc[1].count = 0;
			desc[2].name = "Cost";
			desc[2].type = MemberInfo.MIType.eInt;
			desc[2].size = 4;
			desc[2].count = 0;
			desc[3].name = "Image";
			desc[3].type = MemberInfo.MIType.eByte;
			desc[3].size = 1;
			// size 1 with count 60 describes the whole 60-element byte array as one member, not as
			// 60 members.
			desc[3].count = 60;
			desc[4].name = "IsGot";
			desc[4].type = MemberInfo.MIType.eByte;
			desc[4].size = 1;
			desc[4].count = 0;
			return desc;
		}
		public override object GetMemberValue (int idx) {
			switch (idx) {
			case	0:	return m_Item;
			case	1:	return m_CostType;
			case	2:	return m_Cost;
			case	3:	return m_Image;
			case	4:	return m_IsGot;
			default:	break;
			}
			return 0;
		}
	}
	/// <summary>
	/// Message 2011, the largest in this file, with 16 members: level and reward scalars, a nested
	/// HeaderProto.SXITEMS, and four fixed-length arrays. The constructor allocates each array at
	/// its descriptor count. Each card array sits next to a separate byte count field that nothing
	/// in this class ties to the array length.
	/// </summary>
	public class SC_TREASURE_CHEST_NTF : CMessage {
		/// <summary>
		/// static_id is a mutable static field. The constructor copies it into id, so changing it
		/// later affects only instances created after the change.
		/// </summary>
		public static ushort static_id = 2011;
		public uint m_LevelID;
		public byte m_CurGetStar;
		public byte m_QuickEnd;
		public HeaderProto.SXITEMS m_Items = new HeaderProto.SXITEMS();
		public uint m_Money;
		public uint m_Experience;
		public ushort m_PetAboutCount;
		/// <summary>
		/// Allocated with 60 elements. m_PetAboutCount is a separate ushort, and this class never
		/// compares it with the array length.
		/// </summary>
		public uint[] m_PetAbout;
		public byte m_GetCount;
		/// <summary>
		/// Five slots, matching count 5 for CardInfos in GetDesc. new SLevelSelectCardInfo[5]
		/// creates only the array, so every slot is null until it is assigned.
		/// </summary>
		public SLevelSelectCardInfo[] m_CardInfos;
		public byte m_TempCount;
		public SLevelSelectCardInfo[] m_TempCardInfos;
		public int m_VIPSelectCardCount;
		public int m_ExtraMoney;
		public int m_ExtraExperience;
		/// <summary>
		/// Four slots, all null after construction, matching count 4 for PremiumCardInfo.
		/// </summary>
		public SLevelPremiumCardInfo[] m_PremiumCardInfo;
		public SC_TREASURE_CHEST_NTF(){
			id = static_id;
			m_PetAbout = new uint[60];
			m_CardInfos = new SLevelSelectCardInfo[5];
			m_TempCardInfos = new SLevelSelectCardInfo[5];
			m_PremiumCardInfo = new SLevelPremiumCardInfo[4];
		}
		public override MemberInfo[] GetDesc () {
			// 16 entries in declaration order. An array member keeps the element's type and size
			// and puts the element count in count; for example, PetAbout is eUInt, size 4, count
			// 60.
			MemberInfo[] desc = new MemberInfo[16];
			desc[0].name = "LevelID";
			desc[0].type = MemberInfo.MIType.eUInt;
			desc[0].size = 4;
			desc[0].count = 0;
			desc[1].name = "CurGetStar";
			desc[1].type = MemberInfo.MIType.eByte;
			desc[1].size = 1;
			desc[1].count = 0;
			desc[2].name = "QuickEnd";
			desc[2].type = MemberInfo.MIType.eByte;
			desc[2].size = 1;
			desc[2].count = 0;
			desc[3].name = "Items";
			desc[3].type = MemberInfo.MIType.eMessage;
			desc[3].size = 0;
			desc[3].count = 0;
			desc[4].name = "Money";
			desc[4].type = MemberInfo.MIType.eUInt;
			desc[4].size = 4;
			desc[4].count = 0;
			desc[5].name = "Experience";
			desc[5].type = MemberInfo.MIType.eUInt;
			desc[5].size = 4;
			desc[5].count = 0;
			desc[6].name = "PetAboutCount";
			desc[6].type = MemberInfo.MIType.eUShort;
			desc[6].size = 2;
			desc[6].count = 0;
			desc[7].name = "PetAbout";
			desc[7].type = MemberInfo.MIType.eUInt;
			desc[7].size = 4;
			desc[7].count = 60;
			desc[8].name = "GetCount";
			desc[8].type = MemberInfo.MIType.eByte;
			desc[8].size = 1;
			desc[8].count = 0;
			desc[9].name = "CardInfos";
			// A nested-message array: eMessage with count 5 stands for the five
			// SLevelSelectCardInfo slots.
			desc[9].type = MemberInfo.MIType.eMessage;
			desc[9].size = 0;
			desc[9].count = 5;
			desc[10].name = "TempCount";
			desc[10].type = MemberInfo.MIType.eByte;
			desc[10].size = 1;
			desc[10].count = 0;
			desc[11].name = "TempCardInfos";
			desc[11].type = MemberInfo.MIType.eMessage;
			desc[11].size = 0;
			desc[11].count = 5;
			desc[12].name = "VIPSelectCardCount";
			desc[12].type = MemberInfo.MIType.eInt;
			desc[12].size = 4;
			desc[12].count = 0;
			desc[13].name = "ExtraMoney";
			desc[13].type = MemberInfo.MIType.eInt;
			desc[13].size = 4;
			desc[13].count = 0;
			desc[14].name = "ExtraExperience";
			desc[14].type = MemberInfo.MIType.eInt;
			desc[14].size = 4;
			desc[14].count = 0;
			desc[15].name = "PremiumCardInfo";
			desc[15].type = MemberInfo.MIType.eMessage;
			desc[15].size = 0;
			desc[15].count = 4;
			return desc;
		}
		/// <summary>
		/// The index order mirrors GetDesc exactly, from 0 for LevelID to 15 for PremiumCardInfo.
		/// Array members return the array object itself, not a copy, so changes made through it
		/// show up in the message.
		/// </summary>
		public override object GetMemberValue (int idx) {
			switch (idx) {
			case	0:	return m_LevelID;
			case	1:	return m_CurGetStar;
			case	2:	return m_QuickEnd;
			case	3:	return m_Items;
			case	4:	return m_Money;
			case	5:	return m_Experience;
			case	6:	return m_PetAboutCount;
			case	7:	return m_PetAbout;
			case	8:	return m_GetCount;
			case	9:	return m_CardInfos;
			case	10:	return m_TempCount;
			case	11:	return m_TempCardInfos;
			case	12:	return m_VIPSelectCardCount;
			case	13:	return m_ExtraMoney;
			case	14:	return m_ExtraExperience;
			case	15:	return m_PremiumCardInfo;
			default:	break;
			}
			return 0;
		}
	}
	/// <summary>
	/// Message 2012 carrying a single byte, ItemIndexID. The ack below (2013) returns a one-byte
	/// ItemIndexID of the same type together with a result byte.
	/// </summary>
	public class CS_OPEN_TREASURE_CHEST_REQ : CMessage {
		public static ushort static_id = 2012;
		public byte m_ItemIndexID;
		public CS_OPEN_TREASURE_CHEST_REQ(){
			id = static_id;
		}
		public override MemberInfo[] GetDesc () {
			MemberInfo[] desc = new MemberInfo[1];
			desc[0].name = "ItemIndexID";
			desc[0].type = MemberInfo.MIType.eByte;
			desc[0].size = 1;
			desc[0].count = 0;
			return desc;
		}
		public override object GetMemberValue (int idx) {
			switch (idx) {
			case	0:	return m_ItemIndexID;
			default:	break;
			}
			return 0;
		}
	}
	/// <summary>
	/// Message 2013; ItemIndexID is index 0 here just as in the request, and Result follows at
	/// index 1.
	/// </summary>
	public class SC_OPEN_TREASURE_CHEST_ACK : CMessage {
		public static ushort static_id = 2013;
		public byte m_ItemIndexID;
		public byte m_Result;
		public SC_OPEN_TREASURE_CHEST_ACK(){
			id = static_id;
		}
		public override MemberInfo[] GetDesc () {
			MemberInfo[] desc = new MemberInfo[2];
			desc[0].name = "ItemIndexID";
			desc[0].type = MemberInfo.MIType.eByte;
			desc[0].size = 1;
			desc[0].count = 0;
			desc[1].name = "Result";
			desc[1].type = MemberInfo.MIType.eByte;
			desc[1].size = 1;
			desc[1].count = 0;
			return desc;
		}
		public override object GetMemberValue (int idx) {
			switch (idx) {
			case	0:	return m_ItemIndexID;
			case	1:	return m_Result;
			default:	break;
			}
			return 0;
		}
	}
	/// <summary>
	/// Message 2018 holding one 4-byte unsigned level ID.
	/// </summary>
	public class CS_RESET_LEVEL_REQ : CMessage {
		public static ushort static_id = 2018;
		public uint m_LevelID;
		public CS_RESET_LEVEL_REQ(){
			id = static_id;
		}
		public override MemberInfo[] GetDesc () {
			MemberInfo[] desc = new MemberInfo[1];
			desc[0].name = "LevelID";
			desc[0].type = MemberInfo.MIType.eUInt;
			desc[0].size = 4;
			desc[0].count = 0;
			return desc;
		}
		public override object GetMemberValue (int idx) {
			switch (idx) {
			case	0:	return m_LevelID;
			default:	break;
			}
			return 0;
		}
	}
	/// <summary>
	/// Message 2019; unlike the request, it puts LevelID second, after the Result byte, so index 1
	/// here is LevelID while it is index 0 in CS_RESET_LEVEL_REQ.
	/// </summary>
	public class SC_RESET_LEVEL_ACK : CMessage {
		public static ushort static_id = 2019;
		public byte m_Result;
		public uint m_LevelID;
		public byte m_HasResetTime;
		public SC_RESET_LEVEL_ACK(){
			id = static_id;
		}
		public override MemberInfo[] GetDesc () {
			MemberInfo[] desc = new MemberInfo[3];
			desc[0].name = "Result";
			desc[0].type = MemberInfo.MIType.eByte;
			desc[0].size = 1;
			desc[0].count = 0;
			desc[1].name = "LevelID";
			desc[1].type = MemberInfo.MIType.eUInt;
			desc[1].size = 4;
			desc[1].count = 0;
			desc[2].name = "HasResetTime";
			desc[2].type = MemberInfo.MIType.eByte;
			desc[2].size = 1;
			desc[2].count = 0;
			return desc;
		}
		public override object GetMemberValue (int idx) {
			switch (idx) {
			case	0:	return m_Result;
			case	1:	return m_LevelID;
			case	2:	return m_HasResetTime;
			default:	break;
			}
			return 0;
		}
	}
	/// <summary>
	/// Message 2020. Both members are signed 4-byte ints, so a level ID held as uint, as in
	/// CS_RESET_LEVEL_REQ, needs an explicit cast before it is assigned to m_LevelId.
	/// </summary>
	public class CS_LEVEL_PREMIUMCARD_OPEN_REQ : CMessage {
		public static ushort static_id = 2020;
		public int m_LevelId;
		public int m_Order;
		public CS_LEVEL_PREMIUMCARD_OPEN_REQ(){
			id = static_id;
		}
		public override MemberInfo[] GetDesc () {
			MemberInfo[] desc = new MemberInfo[2];
			desc[0].name = "LevelId";
			desc[0].type = MemberInfo.MIType.eInt;
			desc[0].size = 4;
			desc[0].count = 0;
			desc[1].name = "Order";
			desc[1].type = MemberInfo.MIType.eInt;
			desc[1].size = 4;
			desc[1].count = 0;
			return desc;
		}
		public override object GetMemberValue (int idx) {
			switch (idx) {
			case	0:	return m_LevelId;
			case	1:	return m_Order;
			default:	break;
			}
			return 0;
		}
	}
	/// <summary>
	/// Message 2021 with four signed 4-byte ints. It repeats the request's Order member alongside
	/// the result code and the item id and count.
	/// </summary>
	public class SC_LEVEL_PREMIUMCARD_OPEN_ACK : CMessage {
		public static ushort static_id = 2021;
		public int m_ResultCode;
		public int m_Order;
		public int m_ItemId;
		public int m_ItemCount;
		public SC_LEVEL_PREMIUMCARD_OPEN_ACK(){
			id = static_id;
		}
		public override MemberInfo[] GetDesc () {
			MemberInfo[] desc = new MemberInfo[4];
			desc[0].name = "ResultCode";
			desc[0].type = MemberInfo.MIType.eInt;
			desc[0].size = 4;
			desc[0].count = 0;
			desc[1].name = "Order";
			desc[1].type = MemberInfo.MIType.eInt;
			desc[1].size = 4;
			desc[1].count = 0;
			desc[2].name = "ItemId";
			desc[2].type = MemberInfo.MIType.eInt;
			desc[2].size = 4;
			desc[2].count = 0;
			desc[3].name = "ItemCount";
			desc[3].type = MemberInfo.MIType.eInt;
			desc[3].size = 4;
			desc[3].count = 0;
			return desc;
		}
		public override object GetMemberValue (int idx) {
			switch (idx) {
			case	0:	return m_ResultCode;
			case	1:	return m_Order;
			case	2:	return m_ItemId;
			case	3:	return m_ItemCount;
			default:	break;
			}
			return 0;
		}
	}
	/// <summary>
	/// Message 2000 with two unsigned 4-byte members, SceneId and SceneType.
	/// </summary>
	public class SC_SELF_LOADSCENE : CMessage {
		public static ushort static_id = 2000;
		public uint m_SceneId;
		public uint m_SceneType;
		public SC_SELF_LOADSCENE(){
			id = static_id;
		}
		public override MemberInfo[] GetDesc () {
			MemberInfo[] desc = new MemberInfo[2];
			desc[0].name = "SceneId";
			desc[0].type = MemberInfo.MIType.eUInt;
			desc[0].size = 4;
			desc[0].count = 0;
			desc[1].name = "SceneType";
			desc[1].type = MemberInfo.MIType.eUInt;
			desc[1].size = 4;
			desc[1].count = 0;
			return desc;
		}
		public override object GetMemberValue (int idx) {
			switch (idx) {
			case	0:	return m_SceneId;
			case	1:	return m_SceneType;
			default:	break;
			}
			return 0;
		}
	}
	/// <summary>
	/// Message 2001. A nested HeaderProto.SPosInfo sits between SceneId and NetworkState. The
	/// position object is created with the message, so it is never null on a new instance.
	/// </summary>
	public class CS_ENTERSCENE : CMessage {
		public static ushort static_id = 2001;
		public uint m_Error;
		public uint m_SceneId;
		public HeaderProto.SPosInfo m_EnterPos = new HeaderProto.SPosInfo();
		public byte m_NetworkState;
		public CS_ENTERSCENE(){
			id = static_id;
		}
		public override MemberInfo[] GetDesc () {
			MemberInfo[] desc = new MemberInfo[4];
			desc[0].name = "Error";
			desc[0].type = MemberInfo.MIType.eUInt;
			desc[0].size = 4;
			desc[0].count = 0;
			desc[1].name = "SceneId";
			desc[1].type = MemberInfo.MIType.eUInt;
			desc[1].size = 4;
			desc[1].count = 0;
			desc[2].name = "EnterPos";
			desc[2].type = MemberInfo.MIType.eMessage;
			desc[2].size = 0;
			desc[2].count = 0;
			desc[3].name = "NetworkState";
			desc[3].type = MemberInfo.MIType.eByte;
			desc[3].size = 1;
			desc[3].count = 0;
			return desc;
		}
		public override object GetMemberValue (int idx) {
			switch (idx) {
			case	0:	return m_Error;
			case	1:	return m_SceneId;
			case	2:	return m_EnterPos;
			case	3:	return m_NetworkState;
			default:	break;
			}
			return 0;
		}
	}
	/// <summary>
	/// Message 2002. Error here is a single byte, while Error in CS_ENTERSCENE is a 4-byte uint, so
	/// the two cannot be copied across without a conversion.
	/// </summary>
	public class SC_SELF_ENTERSCENE : CMessage {
		public static ushort static_id = 2002;
		public byte m_Error;
		public ulong m_ServerTime;
		public short m_ServermTimeZone;
		public SC_SELF_ENTERSCENE(){
			id = static_id;
		}
		public override MemberInfo[] GetDesc () {
			MemberInfo[] desc = new MemberInfo[3];
			desc[0].name = "Error";
			desc[0].type = MemberInfo.MIType.eByte;
			desc[0].size = 1;
			desc[0].count = 0;
			desc[1].name = "ServerTime";
			// eUInt64 with size 8 matches the ulong field. The descriptor type and the field's
			// type must agree, because unboxing a value as anything other than its exact type
			// throws InvalidCastException.
			desc[1].type = MemberInfo.MIType.eUInt64;
			desc[1].size = 8;
			desc[1].count = 0;
			desc[2].name = "ServermTimeZone";
			// eShort with size 2 matches the signed short field, so negative values are
			// representable.
			desc[2].type = MemberInfo.MIType.eShort;
			desc[2].size = 2;
			desc[2].count = 0;
			return desc;
		}
		public override object GetMemberValue (int idx) {
			switch (idx) {
			case	0:	return m_Error;
			case	1:	return m_ServerTime;
			case	2:	return m_ServermTimeZone;
			default:	break;
			}
			return 0;
		}
	}
	/// <summary>
	/// Message 2003 carrying two 4-byte unsigned IDs, AreaId then GroupId.
	/// </summary>
	public class SC_SELF_DATA_END : CMessage {
		public static ushort static_id = 2003;
		public uint m_AreaId;
		public uint m_GroupId;
		public SC_SELF_DATA_END(){
			id = static_id;
		}
		public override MemberInfo[] GetDesc () {
			MemberInfo[] desc = new MemberInfo[2];
			desc[0].name = "AreaId";
			desc[0].type = MemberInfo.MIType.eUInt;
			desc[0].size = 4;
			desc[0].count = 0;
			desc[1].name = "GroupId";
			desc[1].type = MemberInfo.MIType.eUInt;
			desc[1].size = 4;
			desc[1].count = 0;
			return desc;
		}
		public override object GetMemberValue (int idx) {
			switch (idx) {
			case	0:	return m_AreaId;
			case	1:	return m_GroupId;
			default:	break;
			}
			return 0;
		}
	}
	/// <summary>
	/// Message 2004 with one nested SPosInfo, created in the field initializer.
	/// </summary>
	public class SC_SELF_APPEAR : CMessage {
		public static ushort static_id = 2004;
		public HeaderProto.SPosInfo m_EnterPos = new HeaderProto.SPosInfo();
		public SC_SELF_APPEAR(){
			id = static_id;
		}
		public override MemberInfo[] GetDesc () {
			MemberInfo[] desc = new MemberInfo[1];
			desc[0].name = "EnterPos";
			desc[0].type = MemberInfo.MIType.eMessage;
			desc[0].size = 0;
			desc[0].count = 0;
			return desc;
		}
		public override object GetMemberValue (int idx) {
			switch (idx) {
			case	0:	return m_EnterPos;
			default:	break;
			}
			return 0;
		}
	}
	/// <summary>
	/// Message 2030 with 14 members. Most are signed ints, three are uints, plus a 64-bit signed
	/// Experience and a 64-bit unsigned LastEPReviveTime.
	/// </summary>
	public class SC_SELF_VOLATILE_PRO : CMessage {
		public static ushort static_id = 2030;
		public int m_Level;
		public uint m_NonMoney;
		public uint m_NonCash;
		public uint m_Cash;
		public int m_EP;
		public long m_Experience;
		public int m_AP;
		public int m_NewCoin1;
		public int m_NewCoin2;
		public int m_NewCoin3;
		public int m_NewCoin4;
		public int m_NewCoin5;
		public int m_MilitaryLevel;
		public ulong m_LastEPReviveTime;
		public SC_SELF_VOLATILE_PRO(){
			id = static_id;
		}
		public override MemberInfo[] GetDesc () {
			MemberInfo[] desc = new MemberInfo[14];
			desc[0].name = "Level";
			desc[0].type = MemberInfo.MIType.eInt;
			desc[0].size = 4;
			desc[0].count = 0;
			desc[1].name = "NonMoney";
			desc[1].type = MemberInfo.MIType.eUInt;
			desc[1].size = 4;
			desc[1].count = 0;
			desc[2].name = "NonCash";
			desc[2].type = MemberInfo.MIType.eUInt;
			desc[2].size = 4;
			desc[2].count = 0;
			desc[3].name = "Cash";
			desc[3].type = MemberInfo.MIType.eUInt;
			desc[3].size = 4;
			desc[3].count = 0;
			desc[4].name = "EP";
			desc[4].type = MemberInfo.MIType.eInt;
			desc[4].size = 4;
			desc[4].count = 0;
			desc[5].name = "Experience";
			// eInt64 for the signed long field, whereas LastEPReviveTime uses eUInt64. Each
			// descriptor must match its own field's signedness.
			desc[5].type = MemberInfo.MIType.eInt64;
			desc[5].size = 8;
			desc[5].count = 0;
			desc[6].name = "AP";
			desc[6].type = MemberInfo.MIType.eInt;
			desc[6].size = 4;
			desc[6].count = 0;
			desc[7].name = "NewCoin1";
			desc[7].type = MemberInfo.MIType.eInt;
			desc[7].size = 4;
			desc[7].count = 0;
			desc[8].name = "NewCoin2";
			desc[8].type = MemberInfo.MIType.eInt;
			desc[8].size = 4;
			desc[8].count = 0;
			desc[9].name = "NewCoin3";
			desc[9].type = MemberInfo.MIType.eInt;
			desc[9].size = 4;
			desc[9].count = 0;
			desc[10].name = "NewCoin4";
			desc[10].type = MemberInfo.MIType.eInt;
			desc[10].size = 4;
			desc[10].count = 0;
			desc[11].name = "NewCoin5";
			desc[11].type = MemberInfo.MIType.eInt;
			desc[11].size = 4;
			desc[11].count = 0;
			desc[12].name = "MilitaryLevel";
			desc[12].type = MemberInfo.MIType.eInt;
			desc[12].size = 4;
			desc[12].count = 0;
			desc[13].name = "LastEPReviveTime";
			desc[13].type = MemberInfo.MIType.eUInt64;
			desc[13].size = 8;
			desc[13].count = 0;
			return desc;
		}
		/// <summary>
		/// Same index order as GetDesc, 0 to 13. Index 5 returns a boxed long and index 13 a boxed
		/// ulong.
		/// </summary>
		public override object GetMemberValue (int idx) {
			switch (idx) {
			case	0:	return m_Level;
			case	1:	return m_NonMoney;
			case	2:	return m_NonCash;
			case	3:	return m_Cash;
			case	4:	return m_EP;
			case	5:	return m_Experience;
			case	6:	return m_AP;
			case	7:	return m_NewCoin1;
			case	8:	return m_NewCoin2;
			case	9:	return m_NewCoin3;
			case	10:	return m_NewCoin4;
			case	11:	return m_NewCoin5;
			case	12:	return m_MilitaryLevel;
			case	13:	return m_LastEPReviveTime;
			default:	break;
			}
			return 0;
		}
	}
	/// <summary>
	/// Message 2040 whose single member is a raw 2048-byte buffer. CS_CLIENT_CONFIG_UPDATE (2041)
	/// below has the same layout under a different id.
	/// </summary>
	public class SC_CLIENT_CONFIG_NTF : CMessage {
		public static ushort static_id = 2040;
		public byte[] m_ConfigInfo;
		public SC_CLIENT_CONFIG_NTF(){
			id = static_id;
			// The length of 2048 must match the count in GetDesc below.
			m_ConfigInfo = new byte[2048];
		}
		public override MemberInfo[] GetDesc () {
			MemberInfo[] desc = new MemberInfo[1];
			desc[0].name = "ConfigInfo";
			desc[0].type = MemberInfo.MIType.eByte;
			desc[0].size = 1;
			desc[0].count = 2048;
			return desc;
		}
		public override object GetMemberValue (int idx) {
			switch (idx) {
			case	0:	return m_ConfigInfo;
			default:	break;
			}
			return 0;
		}
	}
	/// <summary>
	/// Message 2041, field for field the same as SC_CLIENT_CONFIG_NTF apart from the id.
	/// </summary>
	public class CS_CLIENT_CONFIG_UPDATE : CMessage {
		public static ushort static_id = 2041;
		public byte[] m_ConfigInfo;
		public CS_CLIENT_CONFIG_UPDATE(){
			id = static_id;
			m_ConfigInfo = new byte[2048];
		}
		public override MemberInfo[] GetDesc () {
			MemberInfo[] desc = new MemberInfo[1];
			desc[0].name = "ConfigInfo";
			desc[0].type = MemberInfo.MIType.eByte;
			desc[0].size = 1;
			desc[0].count = 2048;
			return desc;
		}
		public override object GetMemberValue (int idx) {
			switch (idx) {
			case	0:	return m_ConfigInfo;
			default:	break;
			}
			return 0;
		}
	}
	/// <summary>
	/// Message 2042: a one-byte device type followed by a fixed 256-byte token buffer allocated in
	/// the constructor.
	/// </summary>
	public class CS_PUSHTOKEN_UPDATE : CMessage {
		public static ushort static_id = 2042;
		public byte m_DeviceType;
		public byte[] m_PushToken;
		public CS_PUSHTOKEN_UPDATE(){
			id = static_id;
			m_PushToken = new byte[256];
		}
		public override MemberInfo[] GetDesc () {
			MemberInfo[] desc = new MemberInfo[2];
			desc[0].name = "DeviceType";
			desc[0].type = MemberInfo.MIType.eByte;
			desc[0].size = 1;
			desc[0].count = 0;
			desc[1].name = "PushToken";
			desc[1].type = MemberInfo.MIType.eByte;
			desc[1].size = 1;
			// count 256 matches the buffer allocated in the constructor.
			desc[1].count = 256;
			return desc;
		}
		public override object GetMemberValue (int idx) {
			switch (idx) {
			case	0:	return m_DeviceType;
			case	1:	return m_PushToken;
			default:	break;
			}
			return 0;
		}
	}
	/// <summary>
	/// Message 2043. Its int array is sized by the class constant MAX_GUERILLA_IN_LEVEL, and
	/// m_Count is a separate byte.
	/// </summary>
	public class CS_PUSHOPTIONS_UPDATE : CMessage {
		public static ushort static_id = 2043;
		public byte m_Count;
		public int[] m_PushType;
		public CS_PUSHOPTIONS_UPDATE(){
			id = static_id;
			// This allocation and the count in GetDesc read the same constant, so changing the
			// constant keeps them equal. Hard-coding either one would break that.
			m_PushType = new int[MAX_GUERILLA_IN_LEVEL];
		}
		public override MemberInfo[] GetDesc () {
			MemberInfo[] desc = new MemberInfo[2];
			desc[0].name = "Count";
			desc[0].type = MemberInfo.MIType.eByte;
			desc[0].size = 1;
			desc[0].count = 0;
			desc[1].name = "PushType";
			desc[1].type = MemberInfo.MIType.eInt;
			desc[1].size = 4;
			desc[1].count = MAX_GUERILLA_IN_LEVEL;
			return desc;
		}
		public override object GetMemberValue (int idx) {
			switch (idx) {
			case	0:	return m_Count;
			case	1:	return m_PushType;
			default:	break;
			}
			return 0;
		}
	}
	public partial class SC_SELF_BASE_PRO : CMessage {
		/// <summary>
		/// Message 2005; the constructor copies this value into id.
		/// </summary>
		public static ushort static_id = 2005;
		public ulong m_ObjID;
		public ulong m_DBID;
		public int m_RoleIndex;
		public ulong m_DigitID;
		/// <summary>
		/// Allocated in the constructor with LG_SIG_LEN bytes, so its length follows that constant.
		/// </summary>
		public byte[] m_Name;
		public int m_TotalAttack;
		public int m_Level;
		public byte m_BaseJob;
		public byte m_Job;
		public byte m_Sex;
		public long m_Experience;
		public uint m_NonMoney;
		public uint m_NonCash;
		public uint m_Cash;
		public int m_HP;
		public int m_SP;
		public int m_EP;
		public int m_MoveSpeed;
		public int m_AttSpeed;
		public int m_Str;
		public int m_Int;
		public int m_Dex;
		public int m_Sta;
		public int m_Fai;
		public int m_MaxHP;
		public int m_MaxSP;
		public int m_HPTick;
		public int m_SPTick;
		public int m_AtkDmgMin;
		public int m_AtkDmgMax;
		public int m_Def;
		public int m_IceAtt;
		public int m_FireAtt;
		public int m_PoisonAtt;
		public int m_ThunderAtt;
		public int m_IceDef;
		public int m_FireDef;
		public int m_PoisonDef;
		public int m_ThunderDef;
		public int m_Pierce;
		public int m_Hit;
		public int m_Dodge;
		public int m_Cri;
		public int m_Flex;
		public int m_CriDmg;
		public int m_CriDmgDef;
		public int m_BodySize;
		public int m_AttSize;
		public int m_AttSpeedModPer;
		public int m_MoveSpeedModPer;
		public int m_PiercePer;
		public int m_HitPer;
		public int m_DodgePer;
		public int m_CriPer;
		public int m_FlexPer;
		public int m_MaxEP;
		public int m_AP;
		public int m_MaxAP;
		public int m_ExpPer;
		public int m_MoneyPer;
		public int m_NewCoin1;
		public int m_NewCoin2;
		public int m_NewCoin3;
		public int m_NewCoin4;
		public int m_NewCoin5;
		public int m_MilitaryLevel;
		public byte m_WithHat;
		public byte m_WithAvatar;
		public SC_SELF_BASE_PRO(){
			id = static_id;
			// LG_SIG_LEN is a CliProto constant. Each new instance gets a buffer of that many
			// bytes, all zero.
			m_Name = new byte[LG_SIG_LEN];
		}
	}
}
