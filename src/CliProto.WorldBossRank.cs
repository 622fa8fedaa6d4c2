/*
 * Declares message classes nested in CliProto, each deriving from CMessage. Each class that
 * declares a static_id copies it into the inherited id in its constructor, so every instance is
 * tagged with that number. Classes that override GetDesc describe their payload in two parallel
 * places. GetDesc returns one MemberInfo per member: name, MIType, byte size (0 for nested
 * messages) and count (0 for a single value, N for a fixed array). GetMemberValue returns the
 * member at the same index, boxed. Nested members and fixed arrays are allocated at construction,
 * so every described member exists before any value is read.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public partial class CliProto
{
    public partial class CS_WB_ADD_BUF_REQ : CMessage
	{
		/// <summary>
		/// Describes the single Type member as a 32-bit int: size 4 matches the int width, and
		/// count 0 marks one value rather than a fixed array.
		/// </summary>
		override public MemberInfo[] GetDesc()
		{
			// The array length is the number of described members. GetMemberValue must answer
			// every index below it, which here is only index 0.
			MemberInfo[] ret = new MemberInfo[1];
			ret[0].name = "Type";
			ret[0].type = MemberInfo.MIType.eInt;
			ret[0].size = 4;
			ret[0].count = 0;
			return ret;
		}
		/// <summary>
		/// Returns the member whose descriptor has the same index in GetDesc, boxed as object. Any
		/// other index falls through the switch and returns a boxed int 0, so a caller cannot tell
		/// a bad index from a Type of zero.
		/// </summary>
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Type;
			}
			return 0;
		}
	}


	public class SC_WB_ADD_BUF_ACK : CMessage
	{
		 public SC_WB_ADD_BUF_ACK()
		{
			// static_id is a static field initialised before the constructor first reads it, so id
			// gets 3703 here. Because the value is copied, an instance keeps the id it was built
			// with even if the public static field is later reassigned.
			id = static_id;
		}
		public static ushort static_id = 3703;

		public int m_Result;
		/// <summary>
		/// The field is a 64-bit unsigned value, so its descriptor at index 1 uses eUInt64 with
		/// size 8. The descriptor's type and size must change along with the field's type.
		/// </summary>
		public ulong m_CoolTime;

		override public MemberInfo[] GetDesc()
		{
			// Two entries in field order: Result at index 0 with 4 bytes, then CoolTime at index 1
			// with 8 bytes, so the described sizes add up to 12.
			MemberInfo[] ret = new MemberInfo[2];
			ret[0].name = "Result";
			ret[0].type = MemberInfo.MIType.eInt;
			ret[0].size = 4;
			ret[0].count = 0;
			ret[1].name = "CoolTime";
			ret[1].type = MemberInfo.MIType.eUInt64;
			ret[1].size = 8;
			ret[1].count = 0;
			return ret;
		}
		/// <summary>
		/// Index 0 boxes the int Result and index 1 boxes the ulong CoolTime. Because the boxed
		/// types differ, a caller unboxing them must use the type named in the matching descriptor.
		/// </summary>
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Result;
				case 1:
					return m_CoolTime;
			}
			return 0;
		}
	}


	/// <summary>
	/// Carries only its id, 3704. It declares no members and overrides neither GetDesc nor
	/// GetMemberValue.
	/// </summary>
	public class CS_WB_RELIVE_REQ : CMessage
	{
		public CS_WB_RELIVE_REQ()
		{
			id = static_id;
		}
		public static ushort static_id = 3704;

	}


	/// <summary>
	/// This class takes id 3705, the number right after CS_WB_RELIVE_REQ's 3704, and holds a single
	/// int Result.
	/// </summary>
	public class SC_WB_RELIVE_ACK : CMessage
	{
		 public SC_WB_RELIVE_ACK()
		{
			id = static_id;
		}
		public static ushort static_id = 3705;

		public int m_Result;

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[1];
			ret[0].name = "Result";
			ret[0].type = MemberInfo.MIType.eInt;
			ret[0].size = 4;
			ret[0].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Result;
			}
			return 0;
		}
	}


	/// <summary>
	/// Like the next class, it holds nothing but an id (3706 here, 3707 next) and declares no
	/// payload members.
	/// </summary>
	public class SC_WB_KILLED_NTF : CMessage
	{
		public SC_WB_KILLED_NTF()
		{
			id = static_id;
		}
		public static ushort static_id = 3706;

	}


	public class SC_WB_RUN_NTF : CMessage
	{
		public SC_WB_RUN_NTF()
		{
			id = static_id;
		}
		public static ushort static_id = 3707;

	}


	public class CS_WB_ENTER_REQ : CMessage
	{
		public CS_WB_ENTER_REQ()
		{
			id = static_id;
		}
		public static ushort static_id = 3708;

	}


	public class SC_WB_ENTER_ACK : CMessage
	{
		 public SC_WB_ENTER_ACK()
		{
			id = static_id;
		}
		public static ushort static_id = 3709;

		public int m_Result;
		/// <summary>
		/// Created inline, so index 1 of GetMemberValue returns a constructed SWorldBossInfo from
		/// the moment the message exists. Its descriptor is eMessage with size 0, the value this
		/// file uses for every nested-message member.
		/// </summary>
		public HeaderProto.SWorldBossInfo m_Info = new HeaderProto.SWorldBossInfo();

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[2];
			ret[0].name = "Result";
			ret[0].type = MemberInfo.MIType.eInt;
			ret[0].size = 4;
			ret[0].count = 0;

			ret[1].name = "Info";
			ret[1].type = MemberInfo.MIType.eMessage;
			ret[1].size = 0;
			ret[1].count = 0;
			return ret;
		}
		/// <summary>
		/// Index 0 returns the boxed int Result. Index 1 returns the SWorldBossInfo held in m_Info.
		/// </summary>
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Result;

				case 1:
					return m_Info;
			}
			return 0;
		}
	}


	/// <summary>
	/// Takes id 3710. SC_WB_RESULT_ACK takes 3711, and its m_Info has the same SWorldBossInfo type
	/// as SC_WB_ENTER_ACK's.
	/// </summary>
	public class CS_WB_RESULT_REQ : CMessage
	{
		 public CS_WB_RESULT_REQ()
		{
			id = static_id;
		}
		public static ushort static_id = 3710;

		public int m_Result;
		public int m_Damage;

		/// <summary>
		/// Two 4-byte ints in order, Result at index 0 and Damage at index 1, for a total described
		/// size of 8.
		/// </summary>
		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[2];
			ret[0].name = "Result";
			ret[0].type = MemberInfo.MIType.eInt;
			ret[0].size = 4;
			ret[0].count = 0;
			ret[1].name = "Damage";
			ret[1].type = MemberInfo.MIType.eInt;
			ret[1].size = 4;
			ret[1].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Result;
				case 1:
					return m_Damage;
			}
			return 0;
		}
	}


	/// <summary>
	/// Has no static_id, and its constructor sets no id. In this file it appears as the CardInfo
	/// member nested in SC_WB_RESULT_ACK. SC_SKY_CARD_NTF repeats its four members, in the same
	/// order, as its first four.
	/// </summary>
	public class SCardInfoACK : CMessage
	{
		public SCardInfoACK()
		{
			// Both arrays get length 5, matching count 5 in the CardInfos and TempCardInfos
			// descriptors. If one length changes without the other, the descriptor and the data
			// fall out of step.
			m_CardInfos = new CliProto.SLevelSelectCardInfo[5];
			m_TempCardInfos = new CliProto.SLevelSelectCardInfo[5];
		}

		/// <summary>
		/// Each byte counter comes right before an array in member order: GetCount at 0 before
		/// CardInfos at 1, and TempCount at 2 before TempCardInfos at 3. The byte type allows 0 to
		/// 255, while each array holds 5 entries.
		/// </summary>
		public byte m_GetCount;
		public CliProto.SLevelSelectCardInfo[] m_CardInfos;
		public byte m_TempCount;
		public CliProto.SLevelSelectCardInfo[] m_TempCardInfos;

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[4];
			ret[0].name = "GetCount";
			ret[0].type = MemberInfo.MIType.eByte;
			ret[0].size = 1;
			ret[0].count = 0;

			// Count 5 marks a fixed array of five nested messages. Scalars and single nested
			// members use count 0 instead.
			ret[1].name = "CardInfos";
			ret[1].type = MemberInfo.MIType.eMessage;
			ret[1].size = 0;
			ret[1].count = 5;

			ret[2].name = "TempCount";
			ret[2].type = MemberInfo.MIType.eByte;
			ret[2].size = 1;
			ret[2].count = 0;

			ret[3].name = "TempCardInfos";
			ret[3].type = MemberInfo.MIType.eMessage;
			ret[3].size = 0;
			ret[3].count = 5;
			return ret;
		}
		/// <summary>
		/// For the array indexes (1 and 3), this returns the array reference itself, not a copy, so
		/// writes through the returned array change this message.
		/// </summary>
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_GetCount;

				case 1:
					return m_CardInfos;

				case 2:
					return m_TempCount;

				case 3:
					return m_TempCardInfos;
			}
			return 0;
		}
    }


	public class SC_WB_RESULT_ACK : CMessage
	{
		 public SC_WB_RESULT_ACK()
		{
			id = static_id;
		}
		public static ushort static_id = 3711;

		public int m_Result;
		/// <summary>
		/// Constructing this message also constructs an SCardInfoACK, which allocates its two
		/// five-entry arrays. GetMemberValue at index 1 therefore never returns an unset field.
		/// </summary>
		public CliProto.SCardInfoACK m_CardInfo = new CliProto.SCardInfoACK();
		public HeaderProto.SWorldBossInfo m_Info = new HeaderProto.SWorldBossInfo();

		override public MemberInfo[] GetDesc()
		{
			// Three entries in order: the int Result, then the nested CardInfo and Info messages.
			// The indexes must match the switch in GetMemberValue below.
			MemberInfo[] ret = new MemberInfo[3];
			ret[0].name = "Result";
			ret[0].type = MemberInfo.MIType.eInt;
			ret[0].size = 4;
			ret[0].count = 0;

			ret[1].name = "CardInfo";
			ret[1].type = MemberInfo.MIType.eMessage;
			ret[1].size = 0;
			ret[1].count = 0;

			ret[2].name = "Info";
			ret[2].type = MemberInfo.MIType.eMessage;
			ret[2].size = 0;
			ret[2].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Result;

				case 1:
					return m_CardInfo;

				case 2:
					return m_Info;
			}
			return 0;
		}
	}


	public class CS_WB_BULLET_SCREEN_REQ : CMessage
	{
		public CS_WB_BULLET_SCREEN_REQ()
		{
			id = static_id;
		}
		public static ushort static_id = 3720;

	}


	/// <summary>
	/// Takes id 3721, right after CS_WB_BULLET_SCREEN_REQ's 3720. The class's only member is a
	/// nested SWBBulletScreens, created with the message.
	/// </summary>
	public class SC_WB_BULLET_SCREEN_ACK : CMessage
	{
		 public SC_WB_BULLET_SCREEN_ACK()
		{
			id = static_id;
		}
		public static ushort static_id = 3721;

		public HeaderProto.SWBBulletScreens m_Info = new HeaderProto.SWBBulletScreens();

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[1];
			ret[0].name = "Info";
			ret[0].type = MemberInfo.MIType.eMessage;
			ret[0].size = 0;
			ret[0].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Info;
			}
			return 0;
		}
	}


	public class CS_ROLE_RANK_REQ : CMessage
	{
		 public CS_ROLE_RANK_REQ()
		{
			id = static_id;
		}
		public static ushort static_id = 3800;

		/// <summary>
		/// The whole payload is one nested SRankRoleReq at index 0. SC_ROLE_RANK_ACK, id 3801,
		/// carries the matching SRankRoleAck the same way.
		/// </summary>
		public HeaderProto.SRankRoleReq m_Req = new HeaderProto.SRankRoleReq();

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[1];
			ret[0].name = "Req";
			ret[0].type = MemberInfo.MIType.eMessage;
			ret[0].size = 0;
			ret[0].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Req;
			}
			return 0;
		}
	}


	public class SC_ROLE_RANK_ACK : CMessage
	{
		 public SC_ROLE_RANK_ACK()
		{
			id = static_id;
		}
		public static ushort static_id = 3801;

		public HeaderProto.SRankRoleAck m_Ack = new HeaderProto.SRankRoleAck();

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[1];
			ret[0].name = "Ack";
			ret[0].type = MemberInfo.MIType.eMessage;
			ret[0].size = 0;
			ret[0].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Ack;
			}
			return 0;
		}
	}


	public class CS_RANK_LIST_REQ : CMessage
	{
		 public CS_RANK_LIST_REQ()
		{
			id = static_id;
		}
		public static ushort static_id = 3810;

		/// <summary>
		/// Same single-member shape as CS_ROLE_RANK_REQ, wrapping an SRankListReq.
		/// SC_RANK_LIST_ACK, id 3811, wraps SRankListAck.
		/// </summary>
		public HeaderProto.SRankListReq m_Req = new HeaderProto.SRankListReq();

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[1];
			ret[0].name = "Req";
			ret[0].type = MemberInfo.MIType.eMessage;
			ret[0].size = 0;
			ret[0].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Req;
			}
			return 0;
		}
	}


	public class SC_RANK_LIST_ACK : CMessage
	{
		 public SC_RANK_LIST_ACK()
		{
			id = static_id;
		}
		public static ushort static_id = 3811;

		public HeaderProto.SRankListAck m_Ack = new HeaderProto.SRankListAck();

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[1];
			ret[0].name = "Ack";
			ret[0].type = MemberInfo.MIType.eMessage;
			ret[0].size = 0;
			ret[0].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Ack;
			}
			return 0;
		}
	}


	public class CS_RANK_REWARD_DATA_REQ : CMessage
	{
		 public CS_RANK_REWARD_DATA_REQ()
		{
			id = static_id;
		}
		public static ushort static_id = 3812;

		/// <summary>
		/// The int Type is the only member. SC_RANK_REWARD_DATA_ACK also puts an int Type at index
		/// 0, ahead of its count and list.
		/// </summary>
		public int m_Type;

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[1];
			ret[0].name = "Type";
			ret[0].type = MemberInfo.MIType.eInt;
			ret[0].size = 4;
			ret[0].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Type;
			}
			return 0;
		}
	}


	public class SC_RANK_REWARD_DATA_ACK : CMessage
	{
		 public SC_RANK_REWARD_DATA_ACK()
		{
			id = static_id;
			// Allocates the 50-slot list up front, matching count 50 in the List descriptor. Both
			// numbers have to move together.
			m_List = new HeaderProto.SRankRewardData[50];
		}
		public static ushort static_id = 3813;

		public int m_Type;
		/// <summary>
		/// As a byte, this field can hold 0 to 255, while m_List always has 50 slots.
		/// </summary>
		public byte m_Count;
		public HeaderProto.SRankRewardData[] m_List;

		override public MemberInfo[] GetDesc()
		{
			// Type is 4 bytes at index 0 and Count is 1 byte at index 1. List at index 2 is
			// eMessage with size 0 and count 50, the largest fixed array in this file.
			MemberInfo[] ret = new MemberInfo[3];
			ret[0].name = "Type";
			ret[0].type = MemberInfo.MIType.eInt;
			ret[0].size = 4;
			ret[0].count = 0;
			ret[1].name = "Count";
			ret[1].type = MemberInfo.MIType.eByte;
			ret[1].size = 1;
			ret[1].count = 0;
			ret[2].name = "List";
			ret[2].type = MemberInfo.MIType.eMessage;
			ret[2].size = 0;
			ret[2].count = 50;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Type;
				case 1:
					return m_Count;
				case 2:
					return m_List;
			}
			return 0;
		}
	}


	/// <summary>
	/// Carries only id 3850. SC_SKY_RANK_RECORD_NTF takes 3851 and carries a nested SKYRANKS.
	/// </summary>
	public class CS_SKY_RANK_RECORD_REQ : CMessage
	{
		public CS_SKY_RANK_RECORD_REQ()
		{
			id = static_id;
		}
		public static ushort static_id = 3850;

	}


	public class SC_SKY_RANK_RECORD_NTF : CMessage
	{
		 public SC_SKY_RANK_RECORD_NTF()
		{
			id = static_id;
		}
		public static ushort static_id = 3851;

		public HeaderProto.SKYRANKS m_Sky = new HeaderProto.SKYRANKS();

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[1];
			ret[0].name = "Sky";
			ret[0].type = MemberInfo.MIType.eMessage;
			ret[0].size = 0;
			ret[0].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Sky;
			}
			return 0;
		}
	}


	public class CS_SKY_RANK_SELF_NTF : CMessage
	{
		 public CS_SKY_RANK_SELF_NTF()
		{
			id = static_id;
		}
		public static ushort static_id = 3852;

		/// <summary>
		/// Bundles three nested messages at indexes 0 to 2: War, Worship and Shops. Each is
		/// constructed with the message, so none of the returned values is unset.
		/// </summary>
		public HeaderProto.SKYWAR m_War = new HeaderProto.SKYWAR();
		public HeaderProto.SKYWORSHIPS m_Worship = new HeaderProto.SKYWORSHIPS();
		public HeaderProto.SKYSHOPS m_Shops = new HeaderProto.SKYSHOPS();

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[3];
			ret[0].name = "War";
			ret[0].type = MemberInfo.MIType.eMessage;
			ret[0].size = 0;
			ret[0].count = 0;

			ret[1].name = "Worship";
			ret[1].type = MemberInfo.MIType.eMessage;
			ret[1].size = 0;
			ret[1].count = 0;

			ret[2].name = "Shops";
			ret[2].type = MemberInfo.MIType.eMessage;
			ret[2].size = 0;
			ret[2].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_War;

				case 1:
					return m_Worship;

				case 2:
					return m_Shops;
			}
			return 0;
		}
	}


	public class CS_SKY_RANK_WAR_REQ : CMessage
	{
		 public CS_SKY_RANK_WAR_REQ()
		{
			id = static_id;
		}
		public static ushort static_id = 3853;

		/// <summary>
		/// Enemy is 64-bit unsigned, so its descriptor uses eUInt64 with size 8. Rank and SelfRank
		/// follow as 4-byte ints, so the sizes add up to 16.
		/// </summary>
		public ulong m_Enemy;
		public int m_Rank;
		public int m_SelfRank;

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[3];
			ret[0].name = "Enemy";
			ret[0].type = MemberInfo.MIType.eUInt64;
			ret[0].size = 8;
			ret[0].count = 0;
			ret[1].name = "Rank";
			ret[1].type = MemberInfo.MIType.eInt;
			ret[1].size = 4;
			ret[1].count = 0;
			ret[2].name = "SelfRank";
			ret[2].type = MemberInfo.MIType.eInt;
			ret[2].size = 4;
			ret[2].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Enemy;
				case 1:
					return m_Rank;
				case 2:
					return m_SelfRank;
			}
			return 0;
		}
	}


	public class SC_SKY_RANK_WAR_ACK : CMessage
	{
		 public SC_SKY_RANK_WAR_ACK()
		{
			id = static_id;
		}
		public static ushort static_id = 3854;

		public int m_Error;
		/// <summary>
		/// Uses the same SKYWAR type as CS_SKY_RANK_SELF_NTF's War. The Enemy member below is the
		/// same SRoleRsServerInfo type used in SC_SKY_RANK_REVENGE_ACK.
		/// </summary>
		public HeaderProto.SKYWAR m_War = new HeaderProto.SKYWAR();
		public HeaderProto.SRoleRsServerInfo m_Enemy = new HeaderProto.SRoleRsServerInfo();

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[3];
			ret[0].name = "Error";
			ret[0].type = MemberInfo.MIType.eInt;
			ret[0].size = 4;
			ret[0].count = 0;
			ret[1].name = "War";
			ret[1].type = MemberInfo.MIType.eMessage;
			ret[1].size = 0;
			ret[1].count = 0;
			ret[2].name = "Enemy";
			ret[2].type = MemberInfo.MIType.eMessage;
			ret[2].size = 0;
			ret[2].count = 0;
			return ret;
		}
		/// <summary>
		/// Index 0 boxes the int Error. Indexes 1 and 2 return the nested War and Enemy objects.
		/// </summary>
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Error;

				case 1:
					return m_War;

				case 2:
					return m_Enemy;
			}
			return 0;
		}
	}


	public class CS_SKY_RANK_WAR_RESULT_RPT : CMessage
	{
		 public CS_SKY_RANK_WAR_RESULT_RPT()
		{
			id = static_id;
		}
		public static ushort static_id = 3855;

		/// <summary>
		/// A 64-bit Enemy followed by a nested SKYWAR_RESULT. CS_SKY_RANK_REVENGE_RESULT_RPT has
		/// the identical layout under id 3862.
		/// </summary>
		public ulong m_Enemy;
		public HeaderProto.SKYWAR_RESULT m_Result = new HeaderProto.SKYWAR_RESULT();

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[2];
			ret[0].name = "Enemy";
			ret[0].type = MemberInfo.MIType.eUInt64;
			ret[0].size = 8;
			ret[0].count = 0;
			ret[1].name = "Result";
			ret[1].type = MemberInfo.MIType.eMessage;
			ret[1].size = 0;
			ret[1].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Enemy;
				case 1:
					return m_Result;
			}
			return 0;
		}
	}


	public class CS_SKY_RANK_REVENGE_REQ : CMessage
	{
		 public CS_SKY_RANK_REVENGE_REQ()
		{
			id = static_id;
		}
		public static ushort static_id = 3860;

		/// <summary>
		/// The single member is the 64-bit Enemy, described as eUInt64 with size 8, the same as
		/// Enemy in CS_SKY_RANK_WAR_REQ.
		/// </summary>
		public ulong m_Enemy;

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[1];
			ret[0].name = "Enemy";
			ret[0].type = MemberInfo.MIType.eUInt64;
			ret[0].size = 8;
			ret[0].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Enemy;
			}
			return 0;
		}
	}


	public class SC_SKY_RANK_REVENGE_ACK : CMessage
	{
		 public SC_SKY_RANK_REVENGE_ACK()
		{
			id = static_id;
		}
		public static ushort static_id = 3861;

		/// <summary>
		/// Same Error-then-Enemy order as the first and last members of SC_SKY_RANK_WAR_ACK,
		/// without the War member between them.
		/// </summary>
		public int m_Error;
		public HeaderProto.SRoleRsServerInfo m_Enemy = new HeaderProto.SRoleRsServerInfo();

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[2];
			ret[0].name = "Error";
			ret[0].type = MemberInfo.MIType.eInt;
			ret[0].size = 4;
			ret[0].count = 0;
			ret[1].name = "Enemy";
			ret[1].type = MemberInfo.MIType.eMessage;
			ret[1].size = 0;
			ret[1].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Error;

				case 1:
					return m_Enemy;
			}
			return 0;
		}
	}


	/// <summary>
	/// Member layout and descriptors match CS_SKY_RANK_WAR_RESULT_RPT exactly. Only the id differs:
	/// 3862 here, 3855 there.
	/// </summary>
	public class CS_SKY_RANK_REVENGE_RESULT_RPT : CMessage
	{
		 public CS_SKY_RANK_REVENGE_RESULT_RPT()
		{
			id = static_id;
		}
		public static ushort static_id = 3862;

		public ulong m_Enemy;
		public HeaderProto.SKYWAR_RESULT m_Result = new HeaderProto.SKYWAR_RESULT();

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[2];
			ret[0].name = "Enemy";
			ret[0].type = MemberInfo.MIType.eUInt64;
			ret[0].size = 8;
			ret[0].count = 0;
			ret[1].name = "Result";
			ret[1].type = MemberInfo.MIType.eMessage;
			ret[1].size = 0;
			ret[1].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Enemy;
				case 1:
					return m_Result;
			}
			return 0;
		}
	}


	public class CS_SKY_RANK_WORSHIP_RPT : CMessage
	{
		 public CS_SKY_RANK_WORSHIP_RPT()
		{
			id = static_id;
		}
		/// <summary>
		/// The ids jump from 3862 to 3864; no class in this file uses 3863. None of the ids
		/// declared in this file repeats.
		/// </summary>
		public static ushort static_id = 3864;

		public int m_Rank;

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[1];
			ret[0].name = "Rank";
			ret[0].type = MemberInfo.MIType.eInt;
			ret[0].size = 4;
			ret[0].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Rank;
			}
			return 0;
		}
	}


	public class CS_SKY_RANK_BUY_RPT : CMessage
	{
		 public CS_SKY_RANK_BUY_RPT()
		{
			id = static_id;
		}
		public static ushort static_id = 3865;

		/// <summary>
		/// A single int ShopID. CS_SKY_RANK_BUY_ACK, id 3866, has the same single int ShopID member
		/// and descriptor.
		/// </summary>
		public int m_ShopID;

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[1];
			ret[0].name = "ShopID";
			ret[0].type = MemberInfo.MIType.eInt;
			ret[0].size = 4;
			ret[0].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_ShopID;
			}
			return 0;
		}
	}


	public class CS_SKY_RANK_BUY_ACK : CMessage
	{
		 public CS_SKY_RANK_BUY_ACK()
		{
			id = static_id;
		}
		public static ushort static_id = 3866;

		public int m_ShopID;

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[1];
			ret[0].name = "ShopID";
			ret[0].type = MemberInfo.MIType.eInt;
			ret[0].size = 4;
			ret[0].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_ShopID;
			}
			return 0;
		}
	}


	public class SC_SKY_CARD_NTF : CMessage
	{
		public SC_SKY_CARD_NTF()
		{
			// Allocates three fixed arrays: two of 5 SLevelSelectCardInfo and one of 4
			// SLevelPremiumCardInfo. Their lengths match counts 5, 5 and 4 in GetDesc.
			id = static_id;
			m_CardInfos = new CliProto.SLevelSelectCardInfo[5];
			m_TempCardInfos = new CliProto.SLevelSelectCardInfo[5];
			m_PremiumCardInfo = new CliProto.SLevelPremiumCardInfo[4];
		}
		public static ushort static_id = 3867;

		public byte m_GetCount;
		public CliProto.SLevelSelectCardInfo[] m_CardInfos;
		public byte m_TempCount;
		public CliProto.SLevelSelectCardInfo[] m_TempCardInfos;
		/// <summary>
		/// A 4-byte int at index 4, placed between the card arrays and the premium array in member
		/// order.
		/// </summary>
		public int m_VIPSelectCardCount;
		public CliProto.SLevelPremiumCardInfo[] m_PremiumCardInfo;

		override public MemberInfo[] GetDesc()
		{
			// Six entries. The first four copy SCardInfoACK's layout: a byte, 5 messages, a byte,
			// 5 messages. Then come the int VIPSelectCardCount and 4 premium card messages. Scalar
			// sizes add up to 1 + 1 + 4 = 6 bytes.
			MemberInfo[] ret = new MemberInfo[6];
			ret[0].name = "GetCount";
			ret[0].type = MemberInfo.MIType.eByte;
			ret[0].size = 1;
			ret[0].count = 0;

			ret[1].name = "CardInfos";
			ret[1].type = MemberInfo.MIType.eMessage;
			ret[1].size = 0;
			ret[1].count = 5;

			ret[2].name = "TempCount";
			ret[2].type = MemberInfo.MIType.eByte;
			ret[2].size = 1;
			ret[2].count = 0;

			ret[3].name = "TempCardInfos";
			ret[3].type = MemberInfo.MIType.eMessage;
			ret[3].size = 0;
			ret[3].count = 5;
			ret[4].name = "VIPSelectCardCount";
			ret[4].type = MemberInfo.MIType.eInt;
			ret[4].size = 4;
			ret[4].count = 0;
			ret[5].name = "PremiumCardInfo";
			ret[5].type = MemberInfo.MIType.eMessage;
			ret[5].size = 0;
			ret[5].count = 4;
			return ret;
		}
		/// <summary>
		/// Indexes 1, 3 and 5 return the array references themselves, not copies. Anything outside
		/// 0 to 5 returns a boxed int 0.
		/// </summary>
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_GetCount;

				case 1:
					return m_CardInfos;

				case 2:
					return m_TempCount;

				case 3:
					return m_TempCardInfos;

				case 4:
					return m_VIPSelectCardCount;

				case 5:
					return m_PremiumCardInfo;
			}
			return 0;
		}
	}


	public class CS_SKY_OPEN_CARD_REQ : CMessage
	{
		 public CS_SKY_OPEN_CARD_REQ()
		{
			id = static_id;
		}
		public static ushort static_id = 3868;

		/// <summary>
		/// The int ItemIndex. SC_SKY_OPEN_CARD_ACK, id 3869, has the same single member and
		/// descriptor.
		/// </summary>
		public int m_ItemIndex;

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[1];
			ret[0].name = "ItemIndex";
			ret[0].type = MemberInfo.MIType.eInt;
			ret[0].size = 4;
			ret[0].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_ItemIndex;
			}
			return 0;
		}
	}


	public class SC_SKY_OPEN_CARD_ACK : CMessage
	{
		 public SC_SKY_OPEN_CARD_ACK()
		{
			id = static_id;
		}
		public static ushort static_id = 3869;

		public int m_ItemIndex;

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[1];
			ret[0].name = "ItemIndex";
			ret[0].type = MemberInfo.MIType.eInt;
			ret[0].size = 4;
			ret[0].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_ItemIndex;
			}
			return 0;
		}
	}


	/// <summary>
	/// This class and SC_SKY_WAR_BUY_ACK, ids 3870 and 3871, each carry only an id and no payload
	/// members.
	/// </summary>
	public class CS_SKY_WAR_BUY_REQ : CMessage
	{
		public CS_SKY_WAR_BUY_REQ()
		{
			id = static_id;
		}
		public static ushort static_id = 3870;

	}


	public class SC_SKY_WAR_BUY_ACK : CMessage
	{
		public SC_SKY_WAR_BUY_ACK()
		{
			id = static_id;
		}
		public static ushort static_id = 3871;

	}


	public class CS_GET_PT_BASEINFO_REQ : CMessage
	{
		public CS_GET_PT_BASEINFO_REQ()
		{
			id = static_id;
		}
		public static ushort static_id = 3900;

	}


	public class SC_GET_PT_BASEINFO_ACK : CMessage
	{
		 public SC_GET_PT_BASEINFO_ACK()
		{
			id = static_id;
		}
		public static ushort static_id = 3901;

		/// <summary>
		/// Three 4-byte ints at indexes 0 to 2, for a described size of 12. SC_GET_MD_BASEINFO_ACK
		/// repeats this exact layout under id 4001.
		/// </summary>
		public int m_Times;
		public int m_Buys;
		public int m_Pass;

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[3];
			ret[0].name = "Times";
			ret[0].type = MemberInfo.MIType.eInt;
			ret[0].size = 4;
			ret[0].count = 0;
			ret[1].name = "Buys";
			ret[1].type = MemberInfo.MIType.eInt;
			ret[1].size = 4;
			ret[1].count = 0;
			ret[2].name = "Pass";
			ret[2].type = MemberInfo.MIType.eInt;
			ret[2].size = 4;
			ret[2].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Times;
				case 1:
					return m_Buys;
				case 2:
					return m_Pass;
			}
			return 0;
		}
	}


	public class CS_BUY_PT_TIMES_REQ : CMessage
	{
		 public CS_BUY_PT_TIMES_REQ()
		{
			id = static_id;
		}
		public static ushort static_id = 3902;

		/// <summary>
		/// The int BuyTimes is the only member. CS_BUY_MD_TIMES_REQ, id 4002, is laid out
		/// identically.
		/// </summary>
		public int m_BuyTimes;

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[1];
			ret[0].name = "BuyTimes";
			ret[0].type = MemberInfo.MIType.eInt;
			ret[0].size = 4;
			ret[0].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_BuyTimes;
			}
			return 0;
		}
	}


	public class SC_BUY_PT_TIMES_ACK : CMessage
	{
		 public SC_BUY_PT_TIMES_ACK()
		{
			id = static_id;
		}
		public static ushort static_id = 3903;

		/// <summary>
		/// This Result is unsigned, so its descriptor uses eUInt rather than the eInt used for the
		/// other Result members in this file. The size stays 4.
		/// </summary>
		public uint m_Result;
		public int m_BuyTimesLeft;

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[2];
			ret[0].name = "Result";
			ret[0].type = MemberInfo.MIType.eUInt;
			ret[0].size = 4;
			ret[0].count = 0;
			ret[1].name = "BuyTimesLeft";
			ret[1].type = MemberInfo.MIType.eInt;
			ret[1].size = 4;
			ret[1].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Result;
				case 1:
					return m_BuyTimesLeft;
			}
			return 0;
		}
	}


	public class CS_GET_MD_BASEINFO_REQ : CMessage
	{
		public CS_GET_MD_BASEINFO_REQ()
		{
			id = static_id;
		}
		public static ushort static_id = 4000;

	}


	public class SC_GET_MD_BASEINFO_ACK : CMessage
	{
		 public SC_GET_MD_BASEINFO_ACK()
		{
			id = static_id;
		}
		public static ushort static_id = 4001;

		/// <summary>
		/// Same Times, Buys and Pass ints, in the same order and with the same descriptors, as
		/// SC_GET_PT_BASEINFO_ACK.
		/// </summary>
		public int m_Times;
		public int m_Buys;
		public int m_Pass;

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[3];
			ret[0].name = "Times";
			ret[0].type = MemberInfo.MIType.eInt;
			ret[0].size = 4;
			ret[0].count = 0;
			ret[1].name = "Buys";
			ret[1].type = MemberInfo.MIType.eInt;
			ret[1].size = 4;
			ret[1].count = 0;
			ret[2].name = "Pass";
			ret[2].type = MemberInfo.MIType.eInt;
			ret[2].size = 4;
			ret[2].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Times;
				case 1:
					return m_Buys;
				case 2:
					return m_Pass;
			}
			return 0;
		}
	}


	public class CS_BUY_MD_TIMES_REQ : CMessage
	{
		 public CS_BUY_MD_TIMES_REQ()
		{
			id = static_id;
		}
		public static ushort static_id = 4002;

		public int m_BuyTimes;

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[1];
			ret[0].name = "BuyTimes";
			ret[0].type = MemberInfo.MIType.eInt;
			ret[0].size = 4;
			ret[0].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_BuyTimes;
			}
			return 0;
		}
	}


	public class SC_BUY_MD_TIMES_ACK : CMessage
	{
		 public SC_BUY_MD_TIMES_ACK()
		{
			id = static_id;
		}
		public static ushort static_id = 4003;

		/// <summary>
		/// Same unsigned Result and int BuyTimesLeft pair as SC_BUY_PT_TIMES_ACK, with ids 4003 and
		/// 3903 respectively.
		/// </summary>
		public uint m_Result;
		public int m_BuyTimesLeft;

		override public MemberInfo[] GetDesc()
		{
			MemberInfo[] ret = new MemberInfo[2];
			ret[0].name = "Result";
			ret[0].type = MemberInfo.MIType.eUInt;
			ret[0].size = 4;
			ret[0].count = 0;
			ret[1].name = "BuyTimesLeft";
			ret[1].type = MemberInfo.MIType.eInt;
			ret[1].size = 4;
			ret[1].count = 0;
			return ret;
		}
		override public object GetMemberValue( int idx )
		{
			switch(idx)
			{
				case 0:
					return m_Result;
				case 1:
					return m_BuyTimesLeft;
			}
			return 0;
		}
	}


	public class CS_GET_FD_BASEINFO_REQ : CMessage
	{
		public CS_GET_FD_BASEINFO_REQ()
		{
			id = static_id;
		}
		/// <summary>
		/// Id 4100 is followed by SC_GET_FD_BASEINFO_ACK at 4101, matching the 3900/3901 and
		/// 4000/4001 base-info pairs.
		/// </summary>
		public static ushort static_id = 4100;

	}


	public partial class SC_GET_FD_BASEINFO_ACK : CMessage
	{
		 public SC_GET_FD_BASEINFO_ACK()
		{
			id = static_id;
		}
		public static ushort static_id = 4101;

		/// <summary>
		/// The same three int fields in the same order as the PT and MD base-info classes.
		/// </summary>
		public int m_Times;
		public int m_Buys;
		public int m_Pass;
	}
}
