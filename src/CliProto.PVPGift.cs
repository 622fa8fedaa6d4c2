public partial class CliProto
{
	public partial class SC_PVP_RETULT_ACK : CMessage
	{
		/// <summary>
		/// Builds the field layout for this message. There is one MemberInfo per field, in the same
		/// order that GetMemberValue numbers them, so element i here describes the value returned
		/// for idx i. Adding, removing or reordering a field means changing both methods together,
		/// or values get paired with the wrong name and type.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			// Fields are written straight into the array's elements. That only compiles into
			// working code because MemberInfo is a value type: a new array holds zeroed entries,
			// not nulls, so each assignment fills in a slot.
			MemberInfo[] array = new MemberInfo[4];
			array[0].name = "Result";
			array[0].type = MemberInfo.MIType.eUInt;
			// size is the byte width of one scalar, 4 for a 32-bit integer. count 0 marks a single
			// value rather than a fixed-length array.
			array[0].size = 4;
			array[0].count = 0;
			array[1].name = "Pro";
			// Pro is typed eMessage with size 0. A nested message has no fixed width in this
			// table, so its contents are described by its own GetDesc.
			array[1].type = MemberInfo.MIType.eMessage;
			array[1].size = 0;
			array[1].count = 0;
			array[2].name = "Points";
			array[2].type = MemberInfo.MIType.eInt;
			array[2].size = 4;
			array[2].count = 0;
			array[3].name = "Repute";
			array[3].type = MemberInfo.MIType.eInt;
			array[3].size = 4;
			array[3].count = 0;
			return array;
		}

		/// <summary>
		/// Returns the boxed value of field idx, following the GetDesc order. Any index outside
		/// 0..3 yields a boxed int 0 rather than null or an exception. Its type is then int, not
		/// the field's own type, which matters to a caller that unboxes to uint.
		/// </summary>
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return this.m_Result;
			case 1:
				return this.m_Pro;
			case 2:
				return this.m_Points;
			case 3:
				return this.m_Repute;
			default:
				return 0;
			}
		}
	}

	public class CS_GET_PVP_MILITARY_REWARD_REQ : CMessage
	{
		/// <summary>
		/// Message id shared by every instance; the constructor copies it into the inherited id
		/// field. It is a mutable static, so a change affects only instances built afterwards. The
		/// reply class below uses the next number, 3411.
		/// </summary>
		public static ushort static_id = 3410;

		/// <summary>
		/// Declares no fields and overrides neither GetDesc nor GetMemberValue, so an instance
		/// carries only its id.
		/// </summary>
		public CS_GET_PVP_MILITARY_REWARD_REQ()
		{
			this.id = CliProto.CS_GET_PVP_MILITARY_REWARD_REQ.static_id;
		}
	}

	public class SC_GET_PVP_MILITARY_REWARD_ACK : CMessage
	{
		public static ushort static_id = 3411;

		public uint m_Result;

		/// <summary>
		/// A single byte, which is why its descriptor entry uses eByte with size 1.
		/// </summary>
		public byte m_MiFlag;

		public SC_GET_PVP_MILITARY_REWARD_ACK()
		{
			this.id = CliProto.SC_GET_PVP_MILITARY_REWARD_ACK.static_id;
		}

		public override MemberInfo[] GetDesc()
		{
			// Two entries: Result as a 4-byte unsigned value, then MiFlag as one byte. Positions 0
			// and 1 must match the case labels in GetMemberValue.
			MemberInfo[] array = new MemberInfo[2];
			array[0].name = "Result";
			array[0].type = MemberInfo.MIType.eUInt;
			array[0].size = 4;
			array[0].count = 0;
			array[1].name = "MiFlag";
			array[1].type = MemberInfo.MIType.eByte;
			array[1].size = 1;
			array[1].count = 0;
			return array;
		}

		/// <summary>
		/// Case 0 and case 1 return the boxed uint and byte fields; any other index falls to the
		/// default boxed int 0.
		/// </summary>
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return this.m_Result;
			case 1:
				return this.m_MiFlag;
			default:
				return 0;
			}
		}
	}

	public class CS_GET_PVP_REPUTE_REWARD_REQ : CMessage
	{
		public static ushort static_id = 3412;

		/// <summary>
		/// The only payload field, described in GetDesc as a 4-byte eUInt.
		/// </summary>
		public uint m_RewardId;

		public CS_GET_PVP_REPUTE_REWARD_REQ()
		{
			this.id = CliProto.CS_GET_PVP_REPUTE_REWARD_REQ.static_id;
		}

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[1];
			array[0].name = "RewardId";
			array[0].type = MemberInfo.MIType.eUInt;
			array[0].size = 4;
			array[0].count = 0;
			return array;
		}

		/// <summary>
		/// Single-field messages use an if instead of a switch. idx 0 returns the boxed field, and
		/// every other index returns a boxed int 0.
		/// </summary>
		public override object GetMemberValue(int idx)
		{
			if (idx == 0)
			{
				return this.m_RewardId;
			}
			return 0;
		}
	}

	public class SC_GET_PVP_REPUTE_REWARD_ACK : CMessage
	{
		public static ushort static_id = 3413;

		public uint m_Result;

		public uint m_DayRepute;

		/// <summary>
		/// A 64-bit unsigned value, so its descriptor uses eUInt64 with size 8 instead of the 4
		/// used for the other two fields.
		/// </summary>
		public ulong m_DayReFlag;

		public SC_GET_PVP_REPUTE_REWARD_ACK()
		{
			this.id = CliProto.SC_GET_PVP_REPUTE_REWARD_ACK.static_id;
		}

		/// <summary>
		/// The declared scalar sizes are 4 + 4 + 8 = 16 bytes, in the order Result, DayRepute,
		/// DayReFlag.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[3];
			array[0].name = "Result";
			array[0].type = MemberInfo.MIType.eUInt;
			array[0].size = 4;
			array[0].count = 0;
			array[1].name = "DayRepute";
			array[1].type = MemberInfo.MIType.eUInt;
			array[1].size = 4;
			array[1].count = 0;
			array[2].name = "DayReFlag";
			array[2].type = MemberInfo.MIType.eUInt64;
			array[2].size = 8;
			array[2].count = 0;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return this.m_Result;
			case 1:
				return this.m_DayRepute;
			case 2:
				return this.m_DayReFlag;
			default:
				return 0;
			}
		}
	}

	public class CS_GET_RANK_LIST_REQ : CMessage
	{
		/// <summary>
		/// Lower than the PVP reward ids above; its reply, SC_GET_RANK_LIST_ACK, uses 3409.
		/// </summary>
		public static ushort static_id = 3408;

		public CS_GET_RANK_LIST_REQ()
		{
			this.id = CliProto.CS_GET_RANK_LIST_REQ.static_id;
		}
	}

	public class SC_GET_RANK_LIST_ACK : CMessage
	{
		public static ushort static_id = 3409;

		/// <summary>
		/// The nested list is created when the message is constructed. GetMemberValue(0) therefore
		/// returns a non-null object unless the field is reassigned.
		/// </summary>
		public HeaderProto.PVP_RANK_LIST m_RankList = new HeaderProto.PVP_RANK_LIST();

		public SC_GET_RANK_LIST_ACK()
		{
			this.id = CliProto.SC_GET_RANK_LIST_ACK.static_id;
		}

		/// <summary>
		/// Builds its one entry with an object initializer instead of assigning into array slots.
		/// The result is the same kind of entry: eMessage, size 0, count 0.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			return new MemberInfo[]
			{
				new MemberInfo
				{
					name = "RankList",
					type = MemberInfo.MIType.eMessage,
					size = 0,
					count = 0
				}
			};
		}

		public override object GetMemberValue(int idx)
		{
			if (idx == 0)
			{
				return this.m_RankList;
			}
			return 0;
		}
	}

	public class CS_PVP_BUY_CHALLENGE_TIMES_REQ : CMessage
	{
		public static ushort static_id = 3414;

		/// <summary>
		/// Signed 4-byte value, described as eInt with size 4.
		/// </summary>
		public int m_BuyTimes;

		public CS_PVP_BUY_CHALLENGE_TIMES_REQ()
		{
			this.id = CliProto.CS_PVP_BUY_CHALLENGE_TIMES_REQ.static_id;
		}

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[1];
			array[0].name = "BuyTimes";
			array[0].type = MemberInfo.MIType.eInt;
			array[0].size = 4;
			array[0].count = 0;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			if (idx == 0)
			{
				return this.m_BuyTimes;
			}
			return 0;
		}
	}

	public class SC_PVP_BUY_CHALLENGE_TIMES_ACK : CMessage
	{
		public static ushort static_id = 3415;

		public uint m_Result;

		public int m_BuyTimesLeft;

		public int m_AlreadyBuys;

		public SC_PVP_BUY_CHALLENGE_TIMES_ACK()
		{
			this.id = CliProto.SC_PVP_BUY_CHALLENGE_TIMES_ACK.static_id;
		}

		/// <summary>
		/// Three 4-byte entries: the unsigned Result, then two signed ints. Positions 0, 1 and 2
		/// line up with the switch below.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[3];
			array[0].name = "Result";
			array[0].type = MemberInfo.MIType.eUInt;
			array[0].size = 4;
			array[0].count = 0;
			array[1].name = "BuyTimesLeft";
			array[1].type = MemberInfo.MIType.eInt;
			array[1].size = 4;
			array[1].count = 0;
			array[2].name = "AlreadyBuys";
			array[2].type = MemberInfo.MIType.eInt;
			array[2].size = 4;
			array[2].count = 0;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return this.m_Result;
			case 1:
				return this.m_BuyTimesLeft;
			case 2:
				return this.m_AlreadyBuys;
			default:
				return 0;
			}
		}
	}

	public class SC_PVP_TIME_NTF : CMessage
	{
		public static ushort static_id = 3416;

		/// <summary>
		/// 64-bit unsigned value; its descriptor is eUInt64 with size 8.
		/// </summary>
		public ulong m_Time;

		public SC_PVP_TIME_NTF()
		{
			this.id = CliProto.SC_PVP_TIME_NTF.static_id;
		}

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[1];
			array[0].name = "Time";
			array[0].type = MemberInfo.MIType.eUInt64;
			array[0].size = 8;
			array[0].count = 0;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			if (idx == 0)
			{
				return this.m_Time;
			}
			return 0;
		}
	}

	public class CS_GET_PVP_ROLE_INFO_REQ : CMessage
	{
		public static ushort static_id = 3417;

		/// <summary>
		/// 64-bit unsigned value, described as eUInt64 with size 8.
		/// </summary>
		public ulong m_RoleID;

		public CS_GET_PVP_ROLE_INFO_REQ()
		{
			this.id = CliProto.CS_GET_PVP_ROLE_INFO_REQ.static_id;
		}

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[1];
			array[0].name = "RoleID";
			array[0].type = MemberInfo.MIType.eUInt64;
			array[0].size = 8;
			array[0].count = 0;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			if (idx == 0)
			{
				return this.m_RoleID;
			}
			return 0;
		}
	}

	public class SC_GET_PVP_ROLE_INFO_ACK : CMessage
	{
		public static ushort static_id = 3418;

		public uint m_Result;

		public int m_Attack;

		/// <summary>
		/// Equip, Pet and Skill are created inline, so the three eMessage members start non-null.
		/// Pet and Skill embed whole CliProto message classes as members.
		/// </summary>
		public HeaderProto.ROLE_SXITEMS m_Equip = new HeaderProto.ROLE_SXITEMS();

		public CliProto.SC_USER_JOIN_PETS m_Pet = new CliProto.SC_USER_JOIN_PETS();

		public CliProto.SC_USER_SKILLS_NTF m_Skill = new CliProto.SC_USER_SKILLS_NTF();

		public SC_GET_PVP_ROLE_INFO_ACK()
		{
			this.id = CliProto.SC_GET_PVP_ROLE_INFO_ACK.static_id;
		}

		/// <summary>
		/// Two 4-byte scalars come first, then three eMessage entries. Each nested entry has size 0
		/// because its layout comes from the nested message's own descriptor.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[5];
			array[0].name = "Result";
			array[0].type = MemberInfo.MIType.eUInt;
			array[0].size = 4;
			array[0].count = 0;
			array[1].name = "Attack";
			array[1].type = MemberInfo.MIType.eInt;
			array[1].size = 4;
			array[1].count = 0;
			array[2].name = "Equip";
			array[2].type = MemberInfo.MIType.eMessage;
			array[2].size = 0;
			array[2].count = 0;
			array[3].name = "Pet";
			array[3].type = MemberInfo.MIType.eMessage;
			array[3].size = 0;
			array[3].count = 0;
			array[4].name = "Skill";
			array[4].type = MemberInfo.MIType.eMessage;
			array[4].size = 0;
			array[4].count = 0;
			return array;
		}

		/// <summary>
		/// Indices 2 to 4 hand back the nested message objects held in the fields; anything past 4
		/// gives a boxed int 0.
		/// </summary>
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return this.m_Result;
			case 1:
				return this.m_Attack;
			case 2:
				return this.m_Equip;
			case 3:
				return this.m_Pet;
			case 4:
				return this.m_Skill;
			default:
				return 0;
			}
		}
	}

	public class SC_PVP_CARD_NTF : CMessage
	{
		public static ushort static_id = 3419;

		public byte m_GetCount;

		public CliProto.SLevelSelectCardInfo[] m_CardInfos;

		public byte m_TempCount;

		public CliProto.SLevelSelectCardInfo[] m_TempCardInfos;

		public int m_VIPSelectCardCount;

		public CliProto.SLevelPremiumCardInfo[] m_PremiumCardInfo;

		/// <summary>
		/// Sizes the three arrays to 5, 5 and 4, the same counts GetDesc reports. Changing one
		/// without the other leaves the descriptor and the real array lengths out of step.
		/// </summary>
		public SC_PVP_CARD_NTF()
		{
			this.id = CliProto.SC_PVP_CARD_NTF.static_id;
			// SLevelSelectCardInfo and SLevelPremiumCardInfo are not shown here, so whether the
			// slots start filled or empty depends on whether those types are classes or structs.
			this.m_CardInfos = new CliProto.SLevelSelectCardInfo[5];
			this.m_TempCardInfos = new CliProto.SLevelSelectCardInfo[5];
			this.m_PremiumCardInfo = new CliProto.SLevelPremiumCardInfo[4];
		}

		/// <summary>
		/// Six entries alternate scalars and arrays: a byte, a 5-element message array, a byte,
		/// another 5-element message array, a signed int, and a 4-element message array. For array
		/// entries count is the element count, and size stays 0 because the elements are messages.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[6];
			array[0].name = "GetCount";
			array[0].type = MemberInfo.MIType.eByte;
			array[0].size = 1;
			array[0].count = 0;
			array[1].name = "CardInfos";
			array[1].type = MemberInfo.MIType.eMessage;
			array[1].size = 0;
			array[1].count = 5;
			array[2].name = "TempCount";
			array[2].type = MemberInfo.MIType.eByte;
			array[2].size = 1;
			array[2].count = 0;
			array[3].name = "TempCardInfos";
			array[3].type = MemberInfo.MIType.eMessage;
			array[3].size = 0;
			array[3].count = 5;
			array[4].name = "VIPSelectCardCount";
			array[4].type = MemberInfo.MIType.eInt;
			array[4].size = 4;
			array[4].count = 0;
			array[5].name = "PremiumCardInfo";
			array[5].type = MemberInfo.MIType.eMessage;
			array[5].size = 0;
			array[5].count = 4;
			return array;
		}

		/// <summary>
		/// Array fields are returned whole, so idx 1, 3 and 5 give back the arrays themselves, not
		/// single elements.
		/// </summary>
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return this.m_GetCount;
			case 1:
				return this.m_CardInfos;
			case 2:
				return this.m_TempCount;
			case 3:
				return this.m_TempCardInfos;
			case 4:
				return this.m_VIPSelectCardCount;
			case 5:
				return this.m_PremiumCardInfo;
			default:
				return 0;
			}
		}
	}

	public class CS_PVP_OPEN_CARD_REQ : CMessage
	{
		public static ushort static_id = 3420;

		/// <summary>
		/// Signed 4-byte value; the reply below declares a field of the same name and type.
		/// </summary>
		public int m_ItemIndex;

		public CS_PVP_OPEN_CARD_REQ()
		{
			this.id = CliProto.CS_PVP_OPEN_CARD_REQ.static_id;
		}

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[1];
			array[0].name = "ItemIndex";
			array[0].type = MemberInfo.MIType.eInt;
			array[0].size = 4;
			array[0].count = 0;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			if (idx == 0)
			{
				return this.m_ItemIndex;
			}
			return 0;
		}
	}

	public class SC_PVP_OPEN_CARD_ACK : CMessage
	{
		public static ushort static_id = 3421;

		public int m_ItemIndex;

		public SC_PVP_OPEN_CARD_ACK()
		{
			this.id = CliProto.SC_PVP_OPEN_CARD_ACK.static_id;
		}

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[1];
			array[0].name = "ItemIndex";
			array[0].type = MemberInfo.MIType.eInt;
			array[0].size = 4;
			array[0].count = 0;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			if (idx == 0)
			{
				return this.m_ItemIndex;
			}
			return 0;
		}
	}

	public class SC_GIFT_SIGN_NTF : CMessage
	{
		/// <summary>
		/// Starts a separate block of ids, running 3600 to 3604 for the sign messages.
		/// </summary>
		public static ushort static_id = 3600;

		public byte m_CanSign;

		public byte m_SignCount;

		public uint m_VIPSign;

		public SC_GIFT_SIGN_NTF()
		{
			this.id = CliProto.SC_GIFT_SIGN_NTF.static_id;
		}

		/// <summary>
		/// Two one-byte fields followed by a 4-byte unsigned field; the switch below returns them
		/// as idx 0, 1 and 2.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[3];
			array[0].name = "CanSign";
			array[0].type = MemberInfo.MIType.eByte;
			array[0].size = 1;
			array[0].count = 0;
			array[1].name = "SignCount";
			array[1].type = MemberInfo.MIType.eByte;
			array[1].size = 1;
			array[1].count = 0;
			array[2].name = "VIPSign";
			array[2].type = MemberInfo.MIType.eUInt;
			array[2].size = 4;
			array[2].count = 0;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return this.m_CanSign;
			case 1:
				return this.m_SignCount;
			case 2:
				return this.m_VIPSign;
			default:
				return 0;
			}
		}
	}

	public class CS_GIFT_SIGN_REQ : CMessage
	{
		public static ushort static_id = 3601;

		public byte m_Day;

		public byte m_IsVIP;

		public CS_GIFT_SIGN_REQ()
		{
			this.id = CliProto.CS_GIFT_SIGN_REQ.static_id;
		}

		/// <summary>
		/// Two single-byte fields, Day then IsVIP; their order must match the switch below.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[2];
			array[0].name = "Day";
			array[0].type = MemberInfo.MIType.eByte;
			array[0].size = 1;
			array[0].count = 0;
			array[1].name = "IsVIP";
			array[1].type = MemberInfo.MIType.eByte;
			array[1].size = 1;
			array[1].count = 0;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return this.m_Day;
			case 1:
				return this.m_IsVIP;
			default:
				return 0;
			}
		}
	}

	public class SC_GIFT_SIGN_ACK : CMessage
	{
		public static ushort static_id = 3602;

		public byte m_OK;

		public byte m_Day;

		public byte m_IsVIP;

		public SC_GIFT_SIGN_ACK()
		{
			this.id = CliProto.SC_GIFT_SIGN_ACK.static_id;
		}

		/// <summary>
		/// Three one-byte entries: OK, Day and IsVIP. Day and IsVIP share their names and types
		/// with the request above.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[3];
			array[0].name = "OK";
			array[0].type = MemberInfo.MIType.eByte;
			array[0].size = 1;
			array[0].count = 0;
			array[1].name = "Day";
			array[1].type = MemberInfo.MIType.eByte;
			array[1].size = 1;
			array[1].count = 0;
			array[2].name = "IsVIP";
			array[2].type = MemberInfo.MIType.eByte;
			array[2].size = 1;
			array[2].count = 0;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return this.m_OK;
			case 1:
				return this.m_Day;
			case 2:
				return this.m_IsVIP;
			default:
				return 0;
			}
		}
	}

	public class CS_GIFT_SIGN_LIST_REQ : CMessage
	{
		public static ushort static_id = 3603;

		/// <summary>
		/// Declares no fields and overrides neither GetDesc nor GetMemberValue; only the id is set.
		/// </summary>
		public CS_GIFT_SIGN_LIST_REQ()
		{
			this.id = CliProto.CS_GIFT_SIGN_LIST_REQ.static_id;
		}
	}

	public class SC_GIFT_SIGN_LIST_ACK : CMessage
	{
		public static ushort static_id = 3604;

		public byte m_Month;

		public byte m_DataCount;

		public HeaderProto.SDaySignInfo[] m_SignDatas;

		public byte[] m_DayMsg;

		/// <summary>
		/// Allocates 31 sign entries and a 256-byte buffer. These lengths equal the counts in
		/// GetDesc, 31 and 256.
		/// </summary>
		public SC_GIFT_SIGN_LIST_ACK()
		{
			this.id = CliProto.SC_GIFT_SIGN_LIST_ACK.static_id;
			this.m_SignDatas = new HeaderProto.SDaySignInfo[31];
			this.m_DayMsg = new byte[256];
		}

		/// <summary>
		/// SignDatas is an eMessage array of count 31. DayMsg is eByte, size 1, count 256: 256
		/// one-byte elements. DataCount is a separate byte field placed before the array.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[4];
			array[0].name = "Month";
			array[0].type = MemberInfo.MIType.eByte;
			array[0].size = 1;
			array[0].count = 0;
			array[1].name = "DataCount";
			array[1].type = MemberInfo.MIType.eByte;
			array[1].size = 1;
			array[1].count = 0;
			array[2].name = "SignDatas";
			array[2].type = MemberInfo.MIType.eMessage;
			array[2].size = 0;
			array[2].count = 31;
			array[3].name = "DayMsg";
			array[3].type = MemberInfo.MIType.eByte;
			array[3].size = 1;
			array[3].count = 256;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return this.m_Month;
			case 1:
				return this.m_DataCount;
			case 2:
				return this.m_SignDatas;
			case 3:
				return this.m_DayMsg;
			default:
				return 0;
			}
		}
	}

	public class SC_GIFT_LEVEL_NTF : CMessage
	{
		public static ushort static_id = 3610;

		public uint m_Count;

		public uint[] m_Level;

		public SC_GIFT_LEVEL_NTF()
		{
			this.id = CliProto.SC_GIFT_LEVEL_NTF.static_id;
			// 100 slots of uint, all zero after construction, matching the count of 100 in
			// GetDesc.
			this.m_Level = new uint[100];
		}

		/// <summary>
		/// The Level entry is eUInt, size 4, count 100, so the array declares 100 × 4 = 400 bytes
		/// of element width. Count is a separate 4-byte field ahead of it.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[2];
			array[0].name = "Count";
			array[0].type = MemberInfo.MIType.eUInt;
			array[0].size = 4;
			array[0].count = 0;
			array[1].name = "Level";
			array[1].type = MemberInfo.MIType.eUInt;
			array[1].size = 4;
			array[1].count = 100;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return this.m_Count;
			case 1:
				return this.m_Level;
			default:
				return 0;
			}
		}
	}

	public class CS_GIFT_LEVEL : CMessage
	{
		public static ushort static_id = 3611;

		/// <summary>
		/// A single signed int, unlike the 100-element uint array of the same name in
		/// SC_GIFT_LEVEL_NTF.
		/// </summary>
		public int m_Level;

		public CS_GIFT_LEVEL()
		{
			this.id = CliProto.CS_GIFT_LEVEL.static_id;
		}

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[1];
			array[0].name = "Level";
			array[0].type = MemberInfo.MIType.eInt;
			array[0].size = 4;
			array[0].count = 0;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			if (idx == 0)
			{
				return this.m_Level;
			}
			return 0;
		}
	}

	/// <summary>
	/// Has no static_id and no constructor, so id keeps its default. In this file it is used as the
	/// element type of SC_GIFT_DAY_NTF's array and as the single member of SC_GIFT_DAY_UPD.
	/// </summary>
	public class SDayQuestInfo : CMessage
	{
		public uint m_QuestId;

		public uint m_FinishProgress;

		public byte m_ScoreReceived;

		/// <summary>
		/// Two 4-byte unsigned fields followed by one byte, returned by the switch below as idx 0,
		/// 1 and 2.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[3];
			array[0].name = "QuestId";
			array[0].type = MemberInfo.MIType.eUInt;
			array[0].size = 4;
			array[0].count = 0;
			array[1].name = "FinishProgress";
			array[1].type = MemberInfo.MIType.eUInt;
			array[1].size = 4;
			array[1].count = 0;
			array[2].name = "ScoreReceived";
			array[2].type = MemberInfo.MIType.eByte;
			array[2].size = 1;
			array[2].count = 0;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return this.m_QuestId;
			case 1:
				return this.m_FinishProgress;
			case 2:
				return this.m_ScoreReceived;
			default:
				return 0;
			}
		}
	}

	public class SC_GIFT_DAY_NTF : CMessage
	{
		public static ushort static_id = 3620;

		public uint m_Count;

		public CliProto.SDayQuestInfo[] m_Info;

		public SC_GIFT_DAY_NTF()
		{
			this.id = CliProto.SC_GIFT_DAY_NTF.static_id;
			// 100 slots, matching count 100 in GetDesc. SDayQuestInfo is a class, so every slot is
			// null until something stores an instance in it.
			this.m_Info = new CliProto.SDayQuestInfo[100];
		}

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[2];
			array[0].name = "Count";
			array[0].type = MemberInfo.MIType.eUInt;
			array[0].size = 4;
			array[0].count = 0;
			array[1].name = "Info";
			array[1].type = MemberInfo.MIType.eMessage;
			array[1].size = 0;
			array[1].count = 100;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return this.m_Count;
			case 1:
				return this.m_Info;
			default:
				return 0;
			}
		}
	}

	public class SC_GIFT_DAY_UPD : CMessage
	{
		public static ushort static_id = 3621;

		/// <summary>
		/// A single instance is created inline, so idx 0 returns a non-null object unless the field
		/// is reassigned.
		/// </summary>
		public CliProto.SDayQuestInfo m_Info = new CliProto.SDayQuestInfo();

		public SC_GIFT_DAY_UPD()
		{
			this.id = CliProto.SC_GIFT_DAY_UPD.static_id;
		}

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
			if (idx == 0)
			{
				return this.m_Info;
			}
			return 0;
		}
	}

	public class CS_GIFT_DAY_SCORE_REQ : CMessage
	{
		public static ushort static_id = 3622;

		/// <summary>
		/// 4-byte unsigned value, the same type as SDayQuestInfo.m_QuestId.
		/// </summary>
		public uint m_QuestId;

		public CS_GIFT_DAY_SCORE_REQ()
		{
			this.id = CliProto.CS_GIFT_DAY_SCORE_REQ.static_id;
		}

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[1];
			array[0].name = "QuestId";
			array[0].type = MemberInfo.MIType.eUInt;
			array[0].size = 4;
			array[0].count = 0;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			if (idx == 0)
			{
				return this.m_QuestId;
			}
			return 0;
		}
	}

	public class CS_GIFT_DAY_BOX_REQ : CMessage
	{
		public static ushort static_id = 3623;

		/// <summary>
		/// 4-byte unsigned value; the reply and the notification below also carry BoxID as uint.
		/// </summary>
		public uint m_BoxID;

		public CS_GIFT_DAY_BOX_REQ()
		{
			this.id = CliProto.CS_GIFT_DAY_BOX_REQ.static_id;
		}

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[1];
			array[0].name = "BoxID";
			array[0].type = MemberInfo.MIType.eUInt;
			array[0].size = 4;
			array[0].count = 0;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			if (idx == 0)
			{
				return this.m_BoxID;
			}
			return 0;
		}
	}

	public class SC_GIFT_DAY_BOX_ACK : CMessage
	{
		public static ushort static_id = 3624;

		/// <summary>
		/// Result here is one byte, described as eByte with size 1, unlike the 4-byte uint Result
		/// in the PVP replies.
		/// </summary>
		public byte m_Result;

		public uint m_BoxID;

		public SC_GIFT_DAY_BOX_ACK()
		{
			this.id = CliProto.SC_GIFT_DAY_BOX_ACK.static_id;
		}

		public override MemberInfo[] GetDesc()
		{
			// A byte followed by a 4-byte unsigned value, returned as idx 0 and 1.
			MemberInfo[] array = new MemberInfo[2];
			array[0].name = "Result";
			array[0].type = MemberInfo.MIType.eByte;
			array[0].size = 1;
			array[0].count = 0;
			array[1].name = "BoxID";
			array[1].type = MemberInfo.MIType.eUInt;
			array[1].size = 4;
			array[1].count = 0;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return this.m_Result;
			case 1:
				return this.m_BoxID;
			default:
				return 0;
			}
		}
	}

	public class SC_GIFT_DAY_BOX_NTF : CMessage
	{
		public static ushort static_id = 3625;

		public byte m_Count;

		public uint[] m_BoxID;

		public SC_GIFT_DAY_BOX_NTF()
		{
			this.id = CliProto.SC_GIFT_DAY_BOX_NTF.static_id;
			// 100 uint slots, matching count 100 in GetDesc. The Count field that precedes the
			// array is a single byte.
			this.m_BoxID = new uint[100];
		}

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[2];
			array[0].name = "Count";
			array[0].type = MemberInfo.MIType.eByte;
			array[0].size = 1;
			array[0].count = 0;
			array[1].name = "BoxID";
			array[1].type = MemberInfo.MIType.eUInt;
			array[1].size = 4;
			array[1].count = 100;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return this.m_Count;
			case 1:
				return this.m_BoxID;
			default:
				return 0;
			}
		}
	}

	public class CS_GIFT_JIHUOMA_REQ : CMessage
	{
		public static ushort static_id = 3660;

		public byte[] m_JiHuoMa;

		public CS_GIFT_JIHUOMA_REQ()
		{
			this.id = CliProto.CS_GIFT_JIHUOMA_REQ.static_id;
			// Fixed 100-byte buffer, matching the eByte, size 1, count 100 descriptor entry.
			this.m_JiHuoMa = new byte[100];
		}

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[1];
			array[0].name = "JiHuoMa";
			array[0].type = MemberInfo.MIType.eByte;
			array[0].size = 1;
			array[0].count = 100;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			if (idx == 0)
			{
				return this.m_JiHuoMa;
			}
			return 0;
		}
	}

	public class SC_GIFT_JIHUOMA_ACK : CMessage
	{
		public static ushort static_id = 3661;

		public byte m_Ret;

		/// <summary>
		/// The nested items object is created inline, so idx 1 returns a non-null object unless the
		/// field is reassigned.
		/// </summary>
		public HeaderProto.SMultiItems m_Items = new HeaderProto.SMultiItems();

		public SC_GIFT_JIHUOMA_ACK()
		{
			this.id = CliProto.SC_GIFT_JIHUOMA_ACK.static_id;
		}

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[2];
			array[0].name = "Ret";
			array[0].type = MemberInfo.MIType.eByte;
			array[0].size = 1;
			array[0].count = 0;
			array[1].name = "Items";
			array[1].type = MemberInfo.MIType.eMessage;
			array[1].size = 0;
			array[1].count = 0;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return this.m_Ret;
			case 1:
				return this.m_Items;
			default:
				return 0;
			}
		}
	}

	public class CS_GIFT_COUPON_REQ : CMessage
	{
		public static ushort static_id = 3662;

		public byte[] m_Coupon;

		public CS_GIFT_COUPON_REQ()
		{
			this.id = CliProto.CS_GIFT_COUPON_REQ.static_id;
			// Fixed 100-byte buffer; GetDesc reports count 100 with size 1.
			this.m_Coupon = new byte[100];
		}

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[1];
			array[0].name = "Coupon";
			array[0].type = MemberInfo.MIType.eByte;
			array[0].size = 1;
			array[0].count = 100;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			if (idx == 0)
			{
				return this.m_Coupon;
			}
			return 0;
		}
	}

	public class SC_GIFT_COUPON_ACK : CMessage
	{
		public static ushort static_id = 3663;

		/// <summary>
		/// A signed int, unlike the unsigned or byte Result fields elsewhere in this file.
		/// </summary>
		public int m_Result;

		public byte[] m_ErrorCode;

		public SC_GIFT_COUPON_ACK()
		{
			this.id = CliProto.SC_GIFT_COUPON_ACK.static_id;
			// 256-byte buffer, the same length GetDesc reports for ErrorCode.
			this.m_ErrorCode = new byte[256];
		}

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[2];
			array[0].name = "Result";
			array[0].type = MemberInfo.MIType.eInt;
			array[0].size = 4;
			array[0].count = 0;
			array[1].name = "ErrorCode";
			array[1].type = MemberInfo.MIType.eByte;
			array[1].size = 1;
			array[1].count = 256;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return this.m_Result;
			case 1:
				return this.m_ErrorCode;
			default:
				return 0;
			}
		}
	}

	public class CS_GIFT_EP_INFO_REQ : CMessage
	{
		public static ushort static_id = 3670;

		public CS_GIFT_EP_INFO_REQ()
		{
			this.id = CliProto.CS_GIFT_EP_INFO_REQ.static_id;
		}
	}

	public class SC_GIFT_EP_INFO_ACK : CMessage
	{
		public static ushort static_id = 3671;

		public byte m_Count;

		public int[] m_DayFoodID;

		public byte m_ConfigNum;

		public HeaderProto.SDayFoodConfig[] m_ConfigData;

		public SC_GIFT_EP_INFO_ACK()
		{
			this.id = CliProto.SC_GIFT_EP_INFO_ACK.static_id;
			// Both arrays are sized by MAX_GUERILLA_IN_LEVEL. GetDesc reports that same constant
			// as their count, so lengths and descriptor stay in step when the constant changes.
			this.m_DayFoodID = new int[MAX_GUERILLA_IN_LEVEL];
			this.m_ConfigData = new HeaderProto.SDayFoodConfig[MAX_GUERILLA_IN_LEVEL];
		}

		public override MemberInfo[] GetDesc()
		{
			// The pattern is byte, int array, byte, message array. Both array entries take their
			// count from MAX_GUERILLA_IN_LEVEL rather than a literal.
			MemberInfo[] array = new MemberInfo[4];
			array[0].name = "Count";
			array[0].type = MemberInfo.MIType.eByte;
			array[0].size = 1;
			array[0].count = 0;
			array[1].name = "DayFoodID";
			array[1].type = MemberInfo.MIType.eInt;
			array[1].size = 4;
			array[1].count = MAX_GUERILLA_IN_LEVEL;
			array[2].name = "ConfigNum";
			array[2].type = MemberInfo.MIType.eByte;
			array[2].size = 1;
			array[2].count = 0;
			array[3].name = "ConfigData";
			array[3].type = MemberInfo.MIType.eMessage;
			array[3].size = 0;
			array[3].count = MAX_GUERILLA_IN_LEVEL;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return this.m_Count;
			case 1:
				return this.m_DayFoodID;
			case 2:
				return this.m_ConfigNum;
			case 3:
				return this.m_ConfigData;
			default:
				return 0;
			}
		}
	}

	public class CS_GIFT_RECEIVE_EP_REQ : CMessage
	{
		public static ushort static_id = 3672;

		/// <summary>
		/// Signed 4-byte value, matching the int element type of SC_GIFT_EP_INFO_ACK.m_DayFoodID.
		/// </summary>
		public int m_DayFoodID;

		public CS_GIFT_RECEIVE_EP_REQ()
		{
			this.id = CliProto.CS_GIFT_RECEIVE_EP_REQ.static_id;
		}

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[1];
			array[0].name = "DayFoodID";
			array[0].type = MemberInfo.MIType.eInt;
			array[0].size = 4;
			array[0].count = 0;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			if (idx == 0)
			{
				return this.m_DayFoodID;
			}
			return 0;
		}
	}

	public class SC_GIFT_RECEIVE_EP_ACK : CMessage
	{
		public static ushort static_id = 3673;

		/// <summary>
		/// One byte, followed in the descriptor by a 4-byte signed DayFoodID.
		/// </summary>
		public byte m_Result;

		public int m_DayFoodID;

		public SC_GIFT_RECEIVE_EP_ACK()
		{
			this.id = CliProto.SC_GIFT_RECEIVE_EP_ACK.static_id;
		}

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] array = new MemberInfo[2];
			array[0].name = "Result";
			array[0].type = MemberInfo.MIType.eByte;
			array[0].size = 1;
			array[0].count = 0;
			array[1].name = "DayFoodID";
			array[1].type = MemberInfo.MIType.eInt;
			array[1].size = 4;
			array[1].count = 0;
			return array;
		}

		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return this.m_Result;
			case 1:
				return this.m_DayFoodID;
			default:
				return 0;
			}
		}
	}

	public class CS_WB_INFO_REFRESH_REQ : CMessage
	{
		/// <summary>
		/// Declares no fields and overrides neither GetDesc nor GetMemberValue; only the id is set.
		/// </summary>
		public static ushort static_id = 3700;

		public CS_WB_INFO_REFRESH_REQ()
		{
			this.id = CliProto.CS_WB_INFO_REFRESH_REQ.static_id;
		}
	}

	public class SC_WB_INFO_REFRESH_ACK : CMessage
	{
		public static ushort static_id = 3701;

		/// <summary>
		/// The nested info object is created inline, so GetMemberValue(0) returns a non-null object
		/// unless the field is reassigned.
		/// </summary>
		public HeaderProto.SWorldBossInfo m_Info = new HeaderProto.SWorldBossInfo();

		public SC_WB_INFO_REFRESH_ACK()
		{
			this.id = CliProto.SC_WB_INFO_REFRESH_ACK.static_id;
		}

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
			if (idx == 0)
			{
				return this.m_Info;
			}
			return 0;
		}
	}

	public partial class CS_WB_ADD_BUF_REQ : CMessage
	{
		/// <summary>
		/// Follows 3700 and 3701 used by the two messages above; the constructor copies it into id
		/// like every other message in this file.
		/// </summary>
		public static ushort static_id = 3702;

		/// <summary>
		/// Signed 4-byte value.
		/// </summary>
		public int m_Type;

		public CS_WB_ADD_BUF_REQ()
		{
			this.id = CliProto.CS_WB_ADD_BUF_REQ.static_id;
		}
	}
}
