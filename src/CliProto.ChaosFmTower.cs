/*
 * Defines network message classes for a chaos battle mode, a tower mode and a common shop. Each
 * class derives from CMessage; most set a numeric id in the constructor and mirror it in a
 * static_id field. GetDesc returns one MemberInfo per field, giving its name, wire type, byte size
 * and fixed element count. GetMemberValue returns the field at the same index. The two methods
 * must agree index by index, and that order sometimes differs from the order the fields are
 * declared in. SFreshBuff and SCHAOS_CAMP_INFO set no id and serve as element types inside larger
 * messages.
 */
using System;

public partial class CliProto {
	public partial class SC_CHAOS_START_NTF : CMessage {
		/// <summary>
		/// Builds seven descriptors. Index 4 is the only 8-byte unsigned field. Index 6 is a nested
		/// message type with size 0, since its width is not a fixed byte count, and a count of 50
		/// repeated elements.
		/// </summary>
		public override MemberInfo[] GetDesc() {
			// The length 7 must equal the number of cases in GetMemberValue. To add a field, grow
			// this array, fill the new slot and add the matching case at the same index.
			MemberInfo[] a = new MemberInfo[7];
			a[0].name = "Result";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			a[1].name = "TeamID";
			a[1].type = MemberInfo.MIType.eInt;
			a[1].size = 4;
			a[1].count = 0;
			a[2].name = "SceneID";
			a[2].type = MemberInfo.MIType.eUInt;
			a[2].size = 4;
			a[2].count = 0;
			a[3].name = "SceneTemplateID";
			a[3].type = MemberInfo.MIType.eUInt;
			a[3].size = 4;
			a[3].count = 0;
			a[4].name = "StopTime";
			a[4].type = MemberInfo.MIType.eUInt64;
			a[4].size = 8;
			a[4].count = 0;
			a[5].name = "RobotCount";
			a[5].type = MemberInfo.MIType.eInt;
			a[5].size = 4;
			a[5].count = 0;
			// The count of 50 is the same capacity that SC_CHAOS_ROBOT_NTF declares for its own
			// RobotInfo entry and allocates in its constructor.
			a[6].name = "RobotInfo";
			a[6].type = MemberInfo.MIType.eMessage;
			a[6].size = 0;
			a[6].count = 50;
			return a;
		}

		/// <summary>
		/// Resolves a descriptor index to a field value. Scalar fields come back boxed, so the
		/// caller gets a copy of the int, uint or ulong. Array and message fields come back as
		/// references to the live objects, so changes through them reach this message.
		/// </summary>
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_Result;
			case 1:
				return this.m_TeamID;
			case 2:
				return this.m_SceneID;
			case 3:
				return this.m_SceneTemplateID;
			case 4:
				return this.m_StopTime;
			case 5:
				return this.m_RobotCount;
			case 6:
				return this.m_RobotInfo;
			// Any index outside 0 to 6, including a negative one, yields a boxed int 0 rather than
			// throwing. For example, GetMemberValue(7) returns 0, which a caller cannot tell apart
			// from a field whose value is 0.
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4313, made of five scalar fields. Its descriptor order matches the declaration
	/// order: two 8-byte role ids, one 4-byte int, then two 8-byte values.
	/// </summary>
	public class SC_CHAOS_KILL_NTF : CMessage {
		public ulong m_RoleID1;
		public ulong m_RoleID2;
		public int m_Combol;
		public ulong m_ReliveMin;
		public ulong m_ReliveMax;
		/// <summary>
		/// The instance id and static_id below hold the same literal 4313, so both must change
		/// together or the two ways of reading the id will disagree.
		/// </summary>
		public SC_CHAOS_KILL_NTF() {
			this.id = 4313;
		}
		/// <summary>
		/// Holds the message number in a static field, so code can read it without creating an
		/// instance.
		/// </summary>
		public static ushort static_id = 4313;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[5];
			a[0].name = "RoleID1";
			a[0].type = MemberInfo.MIType.eUInt64;
			a[0].size = 8;
			a[0].count = 0;
			a[1].name = "RoleID2";
			a[1].type = MemberInfo.MIType.eUInt64;
			a[1].size = 8;
			a[1].count = 0;
			a[2].name = "Combol";
			a[2].type = MemberInfo.MIType.eInt;
			a[2].size = 4;
			a[2].count = 0;
			// With ReliveMin and ReliveMax included, the described scalar widths add up to 8 + 8 +
			// 4 + 8 + 8 = 36 bytes.
			a[3].name = "ReliveMin";
			a[3].type = MemberInfo.MIType.eUInt64;
			a[3].size = 8;
			a[3].count = 0;
			a[4].name = "ReliveMax";
			a[4].type = MemberInfo.MIType.eUInt64;
			a[4].size = 8;
			a[4].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_RoleID1;
			case 1:
				return this.m_RoleID2;
			case 2:
				return this.m_Combol;
			case 3:
				return this.m_ReliveMin;
			case 4:
				return this.m_ReliveMax;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4314 pairs an int count with a fixed block of 50 nested robot entries, described as
	/// an eMessage array.
	/// </summary>
	public class SC_CHAOS_ROBOT_NTF : CMessage {
		public int m_RobotCount;
		public CliProto.SChaosRobotData[] m_RobotInfo;
		public SC_CHAOS_ROBOT_NTF() {
			this.id = 4314;
			// Allocates exactly 50 slots, matching count 50 at descriptor index 1. A different
			// length here would disagree with what GetDesc reports.
			this.m_RobotInfo = new CliProto.SChaosRobotData[50];
		}
		public static ushort static_id = 4314;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[2];
			a[0].name = "RobotCount";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			a[1].name = "RobotInfo";
			a[1].type = MemberInfo.MIType.eMessage;
			a[1].size = 0;
			a[1].count = 50;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_RobotCount;
			case 1:
				return this.m_RobotInfo;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4315 carries a one-byte count followed by a fixed array of four ints.
	/// </summary>
	public class SC_CHAOS_FRESH_BUFF_NTF : CMessage {
		public byte m_Count;
		public int[] m_BuffID;
		public SC_CHAOS_FRESH_BUFF_NTF() {
			this.id = 4315;
			// The four ints start at 0. The capacity of 4 must stay equal to the count of 4 at
			// descriptor index 1.
			this.m_BuffID = new int[4];
		}
		public static ushort static_id = 4315;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[2];
			a[0].name = "Count";
			// Count is a single unsigned byte, so it can only hold values from 0 to 255.
			a[0].type = MemberInfo.MIType.eByte;
			a[0].size = 1;
			a[0].count = 0;
			// The eInt type with size 4 and count 4 describes a fixed array of four 4-byte ints,
			// 16 bytes in all.
			a[1].name = "BuffID";
			a[1].type = MemberInfo.MIType.eInt;
			a[1].size = 4;
			a[1].count = 4;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_Count;
			case 1:
				return this.m_BuffID;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4316 carries an 8-byte role value first, then a 4-byte int, in the same order in
	/// GetDesc and GetMemberValue.
	/// </summary>
	public class CS_CHAOS_EAT_BUFF_REQ : CMessage {
		public ulong m_RoleDBID;
		public int m_BuffPlace;
		public CS_CHAOS_EAT_BUFF_REQ() {
			this.id = 4316;
		}
		public static ushort static_id = 4316;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[2];
			a[0].name = "RoleDBID";
			a[0].type = MemberInfo.MIType.eUInt64;
			a[0].size = 8;
			a[0].count = 0;
			a[1].name = "BuffPlace";
			a[1].type = MemberInfo.MIType.eInt;
			a[1].size = 4;
			a[1].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_RoleDBID;
			case 1:
				return this.m_BuffPlace;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4317 uses the same two-field layout, RoleDBID then BuffID, as SC_EAT_BUFF_ACK
	/// (4322).
	/// </summary>
	public class SC_CHAOS_EAT_BUFF_ACK : CMessage {
		public ulong m_RoleDBID;
		public int m_BuffID;
		public SC_CHAOS_EAT_BUFF_ACK() {
			this.id = 4317;
		}
		public static ushort static_id = 4317;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[2];
			a[0].name = "RoleDBID";
			a[0].type = MemberInfo.MIType.eUInt64;
			a[0].size = 8;
			a[0].count = 0;
			a[1].name = "BuffID";
			a[1].type = MemberInfo.MIType.eInt;
			a[1].size = 4;
			a[1].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_RoleDBID;
			case 1:
				return this.m_BuffID;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4318 holds two 4-byte ints, described and returned in declaration order.
	/// </summary>
	public class SC_CHAOS_APPLY_TEAM_INFO_NTF : CMessage {
		public int m_TotalNum;
		public int m_RoleCount;
		public SC_CHAOS_APPLY_TEAM_INFO_NTF() {
			this.id = 4318;
		}
		public static ushort static_id = 4318;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[2];
			a[0].name = "TotalNum";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			a[1].name = "RoleCount";
			a[1].type = MemberInfo.MIType.eInt;
			a[1].size = 4;
			a[1].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_TotalNum;
			case 1:
				return this.m_RoleCount;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4319 pairs a 4-byte int Type with an 8-byte unsigned Time.
	/// </summary>
	public class SC_CHAOS_TIME_INFO_NTF : CMessage {
		public int m_Type;
		public ulong m_Time;
		public SC_CHAOS_TIME_INFO_NTF() {
			this.id = 4319;
		}
		public static ushort static_id = 4319;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[2];
			a[0].name = "Type";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			a[1].name = "Time";
			a[1].type = MemberInfo.MIType.eUInt64;
			a[1].size = 8;
			a[1].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_Type;
			case 1:
				return this.m_Time;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Sets no id. It is the element type of SC_FRESH_BUFF_NTF.m_Buffs. The constructor creates
	/// m_Position, so GetMemberValue(3) returns an instance unless the field is later replaced with
	/// null.
	/// </summary>
	public class SFreshBuff : CMessage {
		public int m_ID;
		public HeaderProto.SPosInfo m_Position;
		public int m_Type;
		public int m_BuffID;
		public SFreshBuff () {
			this.m_Position = new HeaderProto.SPosInfo();
		}
		/// <summary>
		/// Position is declared second but described last, at index 3, after the three ints. The
		/// index order here and in GetMemberValue is the order that counts, not the field order.
		/// </summary>
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[4];
			a[0].name = "ID";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			a[1].name = "Type";
			a[1].type = MemberInfo.MIType.eInt;
			a[1].size = 4;
			a[1].count = 0;
			a[2].name = "BuffID";
			a[2].type = MemberInfo.MIType.eInt;
			a[2].size = 4;
			a[2].count = 0;
			a[3].name = "Position";
			a[3].type = MemberInfo.MIType.eMessage;
			a[3].size = 0;
			a[3].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_ID;
			case 1:
				return this.m_Type;
			case 2:
				return this.m_BuffID;
			case 3:
				return this.m_Position;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4320 pairs an int count with a fixed array of 100 SFreshBuff entries.
	/// </summary>
	public class SC_FRESH_BUFF_NTF : CMessage {
		public int m_Count;
		public CliProto.SFreshBuff[] m_Buffs;
		public SC_FRESH_BUFF_NTF() {
			this.id = 4320;
			// Allocates 100 slots, matching count 100 at descriptor index 1.
			this.m_Buffs = new CliProto.SFreshBuff[100];
		}
		public static ushort static_id = 4320;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[2];
			a[0].name = "Count";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			a[1].name = "Buffs";
			a[1].type = MemberInfo.MIType.eMessage;
			a[1].size = 0;
			a[1].count = 100;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_Count;
			case 1:
				return this.m_Buffs;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4321 puts the 4-byte ID before the 8-byte RoleDBID, which is the reverse of the
	/// field order in CS_CHAOS_EAT_BUFF_REQ.
	/// </summary>
	public class CS_EAT_BUFF_REQ : CMessage {
		public int m_ID;
		public ulong m_RoleDBID;
		public CS_EAT_BUFF_REQ() {
			this.id = 4321;
		}
		public static ushort static_id = 4321;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[2];
			a[0].name = "ID";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			a[1].name = "RoleDBID";
			a[1].type = MemberInfo.MIType.eUInt64;
			a[1].size = 8;
			a[1].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_ID;
			case 1:
				return this.m_RoleDBID;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4322 has the same layout as SC_CHAOS_EAT_BUFF_ACK.
	/// </summary>
	public class SC_EAT_BUFF_ACK : CMessage {
		public ulong m_RoleDBID;
		public int m_BuffID;
		public SC_EAT_BUFF_ACK() {
			this.id = 4322;
		}
		public static ushort static_id = 4322;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[2];
			a[0].name = "RoleDBID";
			a[0].type = MemberInfo.MIType.eUInt64;
			a[0].size = 8;
			a[0].count = 0;
			a[1].name = "BuffID";
			a[1].type = MemberInfo.MIType.eInt;
			a[1].size = 4;
			a[1].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_RoleDBID;
			case 1:
				return this.m_BuffID;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4323 holds one 8-byte role value and two 4-byte ints, 16 bytes in all.
	/// </summary>
	public class SC_CHAOS_CLIENT_INFO_REQ : CMessage {
		public ulong m_RoleDBID;
		public int m_Type;
		public int m_TeamID;
		public SC_CHAOS_CLIENT_INFO_REQ() {
			this.id = 4323;
		}
		public static ushort static_id = 4323;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[3];
			a[0].name = "RoleDBID";
			a[0].type = MemberInfo.MIType.eUInt64;
			a[0].size = 8;
			a[0].count = 0;
			a[1].name = "Type";
			a[1].type = MemberInfo.MIType.eInt;
			a[1].size = 4;
			a[1].count = 0;
			a[2].name = "TeamID";
			a[2].type = MemberInfo.MIType.eInt;
			a[2].size = 4;
			a[2].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_RoleDBID;
			case 1:
				return this.m_Type;
			case 2:
				return this.m_TeamID;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4324 ends with a nested position message. The constructor creates that position so
	/// index 2 starts with a non-null value.
	/// </summary>
	public class CS_CHAOS_POSITION_NTF : CMessage {
		public ulong m_RoleDBID;
		public int m_TeamID;
		public HeaderProto.SPosInfo m_Position;
		public CS_CHAOS_POSITION_NTF() {
			this.id = 4324;
			this.m_Position = new HeaderProto.SPosInfo();
		}
		public static ushort static_id = 4324;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[3];
			a[0].name = "RoleDBID";
			a[0].type = MemberInfo.MIType.eUInt64;
			a[0].size = 8;
			a[0].count = 0;
			a[1].name = "TeamID";
			a[1].type = MemberInfo.MIType.eInt;
			a[1].size = 4;
			a[1].count = 0;
			a[2].name = "Position";
			a[2].type = MemberInfo.MIType.eMessage;
			a[2].size = 0;
			a[2].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_RoleDBID;
			case 1:
				return this.m_TeamID;
			case 2:
				return this.m_Position;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Sets no id. It is the element type of SC_CHAOS_CAMP_NTF.m_CampInfos: one 8-byte role value
	/// and one 4-byte camp int.
	/// </summary>
	public class SCHAOS_CAMP_INFO : CMessage {
		public ulong m_RoleDBID;
		public int m_CampID;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[2];
			a[0].name = "RoleDBID";
			a[0].type = MemberInfo.MIType.eUInt64;
			a[0].size = 8;
			a[0].count = 0;
			a[1].name = "CampID";
			a[1].type = MemberInfo.MIType.eInt;
			a[1].size = 4;
			a[1].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_RoleDBID;
			case 1:
				return this.m_CampID;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4330 pairs an int count with a fixed array of 50 SCHAOS_CAMP_INFO entries.
	/// </summary>
	public class SC_CHAOS_CAMP_NTF : CMessage {
		public int m_Count;
		public CliProto.SCHAOS_CAMP_INFO[] m_CampInfos;
		public SC_CHAOS_CAMP_NTF() {
			this.id = 4330;
			// The 50 slots match count 50 at descriptor index 1.
			this.m_CampInfos = new CliProto.SCHAOS_CAMP_INFO[50];
		}
		public static ushort static_id = 4330;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[2];
			a[0].name = "Count";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			a[1].name = "CampInfos";
			a[1].type = MemberInfo.MIType.eMessage;
			a[1].size = 0;
			a[1].count = 50;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_Count;
			case 1:
				return this.m_CampInfos;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4400 declares no fields and overrides neither GetDesc nor GetMemberValue, so it adds
	/// no members beyond its id.
	/// </summary>
	public class CS_FMTOWER_INFO_REQ : CMessage {
		public CS_FMTOWER_INFO_REQ() {
			this.id = 4400;
		}
		public static ushort static_id = 4400;
	}

	/// <summary>
	/// Message 4401 is the largest here. It holds six ints, an int array of 50, one nested battle
	/// entry and two arrays of 50 nested battle entries, each array preceded by an int count.
	/// </summary>
	public class SC_FMTOWER_INFO_ACK : CMessage {
		public int m_CurCount;
		public int m_BuyCount;
		public int m_BuyCountLeft;
		public int m_Stars;
		public int m_Atk;
		public int m_BuffCount;
		public int[] m_Buff;
		public int m_PassCount;
		public HeaderProto.SFMTowerBattleInfo[] m_Pass;
		public int m_ResetCount;
		public HeaderProto.SFMTowerBattleInfo[] m_Reset;
		public HeaderProto.SFMTowerBattleInfo m_Cur;
		/// <summary>
		/// The constructor allocates every array at 50 slots and creates m_Cur. Each length must
		/// match the count at the descriptor index of the same name: 6, 9 and 11.
		/// </summary>
		public SC_FMTOWER_INFO_ACK() {
			this.id = 4401;
			this.m_Buff = new int[50];
			this.m_Pass = new HeaderProto.SFMTowerBattleInfo[50];
			this.m_Reset = new HeaderProto.SFMTowerBattleInfo[50];
			this.m_Cur = new HeaderProto.SFMTowerBattleInfo();
		}
		public static ushort static_id = 4401;
		public override MemberInfo[] GetDesc() {
			// The twelve descriptors place Cur at index 7, between Buff and PassCount, even though
			// m_Cur is declared last. A field added here must also take the same index in
			// GetMemberValue.
			MemberInfo[] a = new MemberInfo[12];
			a[0].name = "CurCount";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			a[1].name = "BuyCount";
			a[1].type = MemberInfo.MIType.eInt;
			a[1].size = 4;
			a[1].count = 0;
			a[2].name = "BuyCountLeft";
			a[2].type = MemberInfo.MIType.eInt;
			a[2].size = 4;
			a[2].count = 0;
			a[3].name = "Stars";
			a[3].type = MemberInfo.MIType.eInt;
			a[3].size = 4;
			a[3].count = 0;
			a[4].name = "Atk";
			a[4].type = MemberInfo.MIType.eInt;
			a[4].size = 4;
			a[4].count = 0;
			a[5].name = "BuffCount";
			a[5].type = MemberInfo.MIType.eInt;
			a[5].size = 4;
			a[5].count = 0;
			// Fifty 4-byte ints, so the fixed Buff block spans 200 bytes.
			a[6].name = "Buff";
			a[6].type = MemberInfo.MIType.eInt;
			a[6].size = 4;
			a[6].count = 50;
			a[7].name = "Cur";
			a[7].type = MemberInfo.MIType.eMessage;
			a[7].size = 0;
			a[7].count = 0;
			a[8].name = "PassCount";
			a[8].type = MemberInfo.MIType.eInt;
			a[8].size = 4;
			a[8].count = 0;
			a[9].name = "Pass";
			a[9].type = MemberInfo.MIType.eMessage;
			a[9].size = 0;
			a[9].count = 50;
			a[10].name = "ResetCount";
			a[10].type = MemberInfo.MIType.eInt;
			a[10].size = 4;
			a[10].count = 0;
			a[11].name = "Reset";
			a[11].type = MemberInfo.MIType.eMessage;
			a[11].size = 0;
			a[11].count = 50;
			return a;
		}

		/// <summary>
		/// Follows the descriptor order rather than the declaration order. For example, case 7
		/// returns m_Cur and case 8 returns m_PassCount.
		/// </summary>
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_CurCount;
			case 1:
				return this.m_BuyCount;
			case 2:
				return this.m_BuyCountLeft;
			case 3:
				return this.m_Stars;
			case 4:
				return this.m_Atk;
			case 5:
				return this.m_BuffCount;
			case 6:
				return this.m_Buff;
			case 7:
				return this.m_Cur;
			case 8:
				return this.m_PassCount;
			case 9:
				return this.m_Pass;
			case 10:
				return this.m_ResetCount;
			case 11:
				return this.m_Reset;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4402 has one int field.
	/// </summary>
	public class CS_FMTOWER_OPENLEVEL_REQ : CMessage {
		public int m_TowerID;
		public CS_FMTOWER_OPENLEVEL_REQ() {
			this.id = 4402;
		}
		public static ushort static_id = 4402;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[1];
			a[0].name = "TowerID";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			return a;
		}

		/// <summary>
		/// With one field, this test gives the same result as a switch would: index 0 returns
		/// m_TowerID, and any other index returns a boxed int 0.
		/// </summary>
		public override object GetMemberValue(int idx) {
			if(idx != 0) {
				return 0;
			}
			return this.m_TowerID;
		}
	}

	/// <summary>
	/// Message 4403 pairs an int result with a nested battle entry created in the constructor.
	/// </summary>
	public class SC_FMTOWER_OPENLEVEL_ACK : CMessage {
		public int m_Result;
		public HeaderProto.SFMTowerBattleInfo m_Cur;
		public SC_FMTOWER_OPENLEVEL_ACK() {
			this.id = 4403;
			this.m_Cur = new HeaderProto.SFMTowerBattleInfo();
		}
		public static ushort static_id = 4403;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[2];
			a[0].name = "Result";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			a[1].name = "Cur";
			a[1].type = MemberInfo.MIType.eMessage;
			a[1].size = 0;
			a[1].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_Result;
			case 1:
				return this.m_Cur;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4404 holds three 4-byte ints, including IsSaoDang, described in declaration order.
	/// </summary>
	public class CS_FMTOWER_ENTERLEVEL_REQ : CMessage {
		public int m_TowerID;
		public int m_BattleType;
		public int m_IsSaoDang;
		public CS_FMTOWER_ENTERLEVEL_REQ() {
			this.id = 4404;
		}
		public static ushort static_id = 4404;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[3];
			a[0].name = "TowerID";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			a[1].name = "BattleType";
			a[1].type = MemberInfo.MIType.eInt;
			a[1].size = 4;
			a[1].count = 0;
			a[2].name = "IsSaoDang";
			a[2].type = MemberInfo.MIType.eInt;
			a[2].size = 4;
			a[2].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_TowerID;
			case 1:
				return this.m_BattleType;
			case 2:
				return this.m_IsSaoDang;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4405 holds three 4-byte ints and reuses the IsSaoDang field name from the request.
	/// </summary>
	public class SC_FMTOWER_ENTERLEVEL_ACK : CMessage {
		public int m_Result;
		public int m_LevelID;
		public int m_IsSaoDang;
		public SC_FMTOWER_ENTERLEVEL_ACK() {
			this.id = 4405;
		}
		public static ushort static_id = 4405;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[3];
			a[0].name = "Result";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			a[1].name = "LevelID";
			a[1].type = MemberInfo.MIType.eInt;
			a[1].size = 4;
			a[1].count = 0;
			a[2].name = "IsSaoDang";
			a[2].type = MemberInfo.MIType.eInt;
			a[2].size = 4;
			a[2].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_Result;
			case 1:
				return this.m_LevelID;
			case 2:
				return this.m_IsSaoDang;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4406 has one int field.
	/// </summary>
	public class CS_FMTOWER_RESULT_REQ : CMessage {
		public int m_Result;
		public CS_FMTOWER_RESULT_REQ() {
			this.id = 4406;
		}
		public static ushort static_id = 4406;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[1];
			a[0].name = "Result";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			if(idx != 0) {
				return 0;
			}
			return this.m_Result;
		}
	}

	/// <summary>
	/// Message 4407 mixes ints, one unsigned 4-byte FMMoney and two nested messages. Both nested
	/// messages are created in the constructor.
	/// </summary>
	public class SC_FMTOWER_RESULT_ACK : CMessage {
		public int m_Result;
		public HeaderProto.SFMTowerBattleInfo m_Cur;
		public int m_IsSaoDang;
		public int m_CurGetStar;
		public uint m_FMMoney;
		public HeaderProto.SXITEMS m_Items;
		public SC_FMTOWER_RESULT_ACK() {
			this.id = 4407;
			this.m_Cur = new HeaderProto.SFMTowerBattleInfo();
			this.m_Items = new HeaderProto.SXITEMS();
		}
		public static ushort static_id = 4407;
		/// <summary>
		/// Index 4 is the only eUInt entry here. The nested Cur and Items sit at indexes 1 and 5,
		/// matching their declaration order.
		/// </summary>
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[6];
			a[0].name = "Result";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			a[1].name = "Cur";
			a[1].type = MemberInfo.MIType.eMessage;
			a[1].size = 0;
			a[1].count = 0;
			a[2].name = "IsSaoDang";
			a[2].type = MemberInfo.MIType.eInt;
			a[2].size = 4;
			a[2].count = 0;
			a[3].name = "CurGetStar";
			a[3].type = MemberInfo.MIType.eInt;
			a[3].size = 4;
			a[3].count = 0;
			a[4].name = "FMMoney";
			a[4].type = MemberInfo.MIType.eUInt;
			a[4].size = 4;
			a[4].count = 0;
			a[5].name = "Items";
			a[5].type = MemberInfo.MIType.eMessage;
			a[5].size = 0;
			a[5].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_Result;
			case 1:
				return this.m_Cur;
			case 2:
				return this.m_IsSaoDang;
			case 3:
				return this.m_CurGetStar;
			case 4:
				return this.m_FMMoney;
			case 5:
				return this.m_Items;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4408 has one int field.
	/// </summary>
	public class CS_FMTOWER_FRESH_REQ : CMessage {
		public int m_Result;
		public CS_FMTOWER_FRESH_REQ() {
			this.id = 4408;
		}
		public static ushort static_id = 4408;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[1];
			a[0].name = "Result";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			if(idx != 0) {
				return 0;
			}
			return this.m_Result;
		}
	}

	/// <summary>
	/// Message 4409 has one int field.
	/// </summary>
	public class SC_FMTOWER_FRESH_ACK : CMessage {
		public int m_Result;
		public SC_FMTOWER_FRESH_ACK() {
			this.id = 4409;
		}
		public static ushort static_id = 4409;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[1];
			a[0].name = "Result";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			if(idx != 0) {
				return 0;
			}
			return this.m_Result;
		}
	}

	/// <summary>
	/// Message 4410 has one int field.
	/// </summary>
	public class CS_FMTOWER_BUY_TIME_REQ : CMessage {
		public int m_BuyTimes;
		public CS_FMTOWER_BUY_TIME_REQ() {
			this.id = 4410;
		}
		public static ushort static_id = 4410;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[1];
			a[0].name = "BuyTimes";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			if(idx != 0) {
				return 0;
			}
			return this.m_BuyTimes;
		}
	}

	/// <summary>
	/// Message 4411 holds three 4-byte ints, described in declaration order.
	/// </summary>
	public class SC_FMTOWER_BUY_TIME_ACK : CMessage {
		public int m_Result;
		public int m_BuyTimesLeft;
		public int m_AlreadyBuys;
		public SC_FMTOWER_BUY_TIME_ACK() {
			this.id = 4411;
		}
		public static ushort static_id = 4411;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[3];
			a[0].name = "Result";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			a[1].name = "BuyTimesLeft";
			a[1].type = MemberInfo.MIType.eInt;
			a[1].size = 4;
			a[1].count = 0;
			a[2].name = "AlreadyBuys";
			a[2].type = MemberInfo.MIType.eInt;
			a[2].size = 4;
			a[2].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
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

	/// <summary>
	/// Message 4412 declares no fields and overrides neither descriptor method.
	/// </summary>
	public class CS_FMTOWER_STEP_NEXT_REQ : CMessage {
		public CS_FMTOWER_STEP_NEXT_REQ() {
			this.id = 4412;
		}
		public static ushort static_id = 4412;
	}

	/// <summary>
	/// Message 4413 has the same Result plus nested Cur layout as SC_FMTOWER_OPENLEVEL_ACK.
	/// </summary>
	public class SC_FMTOWER_STEP_NEXT_ACK : CMessage {
		public int m_Result;
		public HeaderProto.SFMTowerBattleInfo m_Cur;
		public SC_FMTOWER_STEP_NEXT_ACK() {
			this.id = 4413;
			this.m_Cur = new HeaderProto.SFMTowerBattleInfo();
		}
		public static ushort static_id = 4413;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[2];
			a[0].name = "Result";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			a[1].name = "Cur";
			a[1].type = MemberInfo.MIType.eMessage;
			a[1].size = 0;
			a[1].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_Result;
			case 1:
				return this.m_Cur;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4500 holds a 4-byte int, an 8-byte unsigned RemainTimeMS and a one-byte NotifyState,
	/// 13 bytes of described scalar data.
	/// </summary>
	public class SC_COMMON_SHOP_NTF : CMessage {
		public int m_ShopType;
		public ulong m_RemainTimeMS;
		public byte m_NotifyState;
		public SC_COMMON_SHOP_NTF() {
			this.id = 4500;
		}
		public static ushort static_id = 4500;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[3];
			a[0].name = "ShopType";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			a[1].name = "RemainTimeMS";
			a[1].type = MemberInfo.MIType.eUInt64;
			a[1].size = 8;
			a[1].count = 0;
			a[2].name = "NotifyState";
			a[2].type = MemberInfo.MIType.eByte;
			a[2].size = 1;
			a[2].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0:
				return this.m_ShopType;
			case 1:
				return this.m_RemainTimeMS;
			case 2:
				return this.m_NotifyState;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Message 4510 has one int field. Its id jumps from 4500 to 4510.
	/// </summary>
	public class CS_COMMON_SHOP_GOODS_REQ : CMessage {
		public int m_ShopType;
		public CS_COMMON_SHOP_GOODS_REQ() {
			this.id = 4510;
		}
		public static ushort static_id = 4510;
		public override MemberInfo[] GetDesc() {
			MemberInfo[] a = new MemberInfo[1];
			a[0].name = "ShopType";
			a[0].type = MemberInfo.MIType.eInt;
			a[0].size = 4;
			a[0].count = 0;
			return a;
		}

		public override object GetMemberValue(int idx) {
			if(idx != 0) {
				return 0;
			}
			return this.m_ShopType;
		}
	}

	public partial class SCommonItemInfo : CMessage {
		/// <summary>
		/// Pos and Bought are one-byte unsigned values, and UID is a 32-bit signed int.
		/// </summary>
		public byte m_Pos;
		public int m_UID;
		public byte m_Bought;
	}
}
