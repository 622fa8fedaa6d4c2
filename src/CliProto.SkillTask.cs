/*
 * Defines fixed-layout game messages for skills, tasks, skill use, quest rewards, activities, bag
 * items and role limits, all nested inside the partial CliProto class. Each message keeps a static
 * numeric id that its constructor copies into the inherited id field. GetDesc lists the fields in
 * order as entries of name, wire type, byte size and array count, and GetMemberValue returns the
 * same fields by the same position. A caller can therefore walk the descriptors and fetch each
 * value with the matching index; any other index returns a boxed int 0. Fixed arrays are allocated
 * in the constructor at exactly the length their descriptor declares.
 */
using System;

public partial class CliProto {
	#region ChaosOption
	
	public partial class CSSC_CHAOS_OPT_STATE_NTF : CMessage {
		/// <summary>
		/// Maps positions 0, 1 and 2 to m_Opt, m_ObjID and m_State; any other position returns a
		/// boxed int 0 rather than a value of the field's own type.
		/// </summary>
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_Opt;
			case 1: return m_ObjID;
			case 2: return m_State;
			default: return 0;
			}
		}
	}
	#endregion


	#region Skill
	/// <summary>
	/// Carries two skill point totals and a fixed block of 50 skill records, with m_Count stored as
	/// a separate byte before the array.
	/// </summary>
	public class SC_USER_SKILLS_NTF: CMessage {
		/// <summary>
		/// The constructor copies this value into id, so each instance is tagged 2200; the skill
		/// messages in this file use ids 2200 to 2205.
		/// </summary>
		public static ushort static_id = 2200;
		public UInt32 m_SkillPoint;
		public UInt32 m_TotalSkillTreePoint;
		public byte m_Count;
		public HeaderProto.SSkillInfo[] m_SkillsInfo;
		public SC_USER_SKILLS_NTF() {
			id = static_id;
			// Allocated at 50 slots to match the count of 50 declared for SkillsInfo below; no
			// element constructor runs here, and the length stays 50 whatever m_Count holds.
			m_SkillsInfo = new HeaderProto.SSkillInfo[50];
		}
		/// <summary>
		/// Lists the four fields in the order GetMemberValue returns them. The scalar entries
		/// declare 4, 4 and 1 bytes, 9 bytes in all, and the last entry marks a 50-element array of
		/// nested messages.
		/// </summary>
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[4];
			list[0].name = "SkillPoint";
			list[0].type = MemberInfo.MIType.eUInt;
			list[0].size = 4;
			// A count of 0 marks a single value; a nonzero count marks a fixed array of that many
			// elements.
			list[0].count = 0;
			list[1].name = "TotalSkillTreePoint";
			list[1].type = MemberInfo.MIType.eUInt;
			list[1].size = 4;
			list[1].count = 0;
			list[2].name = "Count";
			list[2].type = MemberInfo.MIType.eByte;
			list[2].size = 1;
			list[2].count = 0;
			list[3].name = "SkillsInfo";
			list[3].type = MemberInfo.MIType.eMessage;
			// Nested message entries declare size 0 here, with the array length given in count.
			list[3].size = 0;
			list[3].count = 50;
			return list;
		}
		/// <summary>
		/// Index 3 returns the array reference itself, so a caller sees all 50 slots regardless of
		/// m_Count, and changes made through it reach this message.
		/// </summary>
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_SkillPoint;
			case 1: return m_TotalSkillTreePoint;
			case 2: return m_Count;
			case 3: return m_SkillsInfo;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Request carrying one unsigned skill id and a one-byte learn type; its descriptors declare 4
	/// and 1 bytes.
	/// </summary>
	public class CS_LEARN_SKILL: CMessage {
		public static ushort static_id = 2201;
		public UInt32 m_SkillID;
		public byte m_LearnType;
		public CS_LEARN_SKILL() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[2];
			list[0].name = "SkillID";
			list[0].type = MemberInfo.MIType.eUInt;
			list[0].size = 4;
			list[0].count = 0;
			list[1].name = "LearnType";
			list[1].type = MemberInfo.MIType.eByte;
			list[1].size = 1;
			list[1].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_SkillID;
			case 1: return m_LearnType;
			default: return 0;
			}
		}
	}
	public class SC_SKILL_INFO_NTF: CMessage {
		public static ushort static_id = 2202;
		/// <summary>
		/// Created when the field is initialised, so GetMemberValue(0) returns a record rather than
		/// null on a freshly built message.
		/// </summary>
		public HeaderProto.SSkillInfo m_Info = new HeaderProto.SSkillInfo();
		public SC_SKILL_INFO_NTF() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[1];
			list[0].name = "Info";
			// Count stays 0 because Info is one nested record, not an array.
			list[0].type = MemberInfo.MIType.eMessage;
			list[0].size = 0;
			list[0].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_Info;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Carries only the unsigned id of one skill, under message id 2203.
	/// </summary>
	public class SC_REMOVE_SKILL_NTF: CMessage {
		public static ushort static_id = 2203;
		public UInt32 m_SkillID;
		public SC_REMOVE_SKILL_NTF() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[1];
			list[0].name = "SkillID";
			list[0].type = MemberInfo.MIType.eUInt;
			list[0].size = 4;
			list[0].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_SkillID;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Holds the same two leading fields, with the same types and sizes, as SC_USER_SKILLS_NTF, but
	/// without the count and skill list.
	/// </summary>
	public class SC_SKILL_POINT_NTF: CMessage {
		public static ushort static_id = 2204;
		public UInt32 m_SkillPoint;
		public UInt32 m_TotalSkillTreePoint;
		public SC_SKILL_POINT_NTF() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[2];
			list[0].name = "SkillPoint";
			list[0].type = MemberInfo.MIType.eUInt;
			list[0].size = 4;
			list[0].count = 0;
			list[1].name = "TotalSkillTreePoint";
			list[1].type = MemberInfo.MIType.eUInt;
			list[1].size = 4;
			list[1].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_SkillPoint;
			case 1: return m_TotalSkillTreePoint;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Declares no fields and overrides neither GetDesc nor GetMemberValue, so it carries only id
	/// 2205 and uses whatever CMessage provides for those two methods.
	/// </summary>
	public class CS_SKILL_RESET_ALL_REQ: CMessage {
		public static ushort static_id = 2205;
		public CS_SKILL_RESET_ALL_REQ() {
			id = static_id;
		}
	}
	#endregion

	#region Task
	/// <summary>
	/// Has no static_id, and its constructor leaves id untouched. It holds a task id followed by
	/// nine int fields named CD00 to CD22, ordered by their two digits.
	/// </summary>
	public class SMainTaskInfo: CMessage {
		public int m_MainTaskID;
		public int m_CD00;
		public int m_CD01;
		public int m_CD02;
		public int m_CD10;
		public int m_CD11;
		public int m_CD12;
		public int m_CD20;
		public int m_CD21;
		public int m_CD22;
		public SMainTaskInfo() {
		}
		public override MemberInfo[] GetDesc() {
			// The array length comes from MAX_GUERILLA_IN_LEVEL, while entries 0 to 9 are filled
			// below in the same order as the ten cases of GetMemberValue.
			MemberInfo[] list = new MemberInfo[MAX_GUERILLA_IN_LEVEL];
			list[0].name = "MainTaskID";
			list[0].type = MemberInfo.MIType.eInt;
			list[0].size = 4;
			list[0].count = 0;
			list[1].name = "CD00";
			list[1].type = MemberInfo.MIType.eInt;
			list[1].size = 4;
			list[1].count = 0;
			list[2].name = "CD01";
			list[2].type = MemberInfo.MIType.eInt;
			list[2].size = 4;
			list[2].count = 0;
			list[3].name = "CD02";
			list[3].type = MemberInfo.MIType.eInt;
			list[3].size = 4;
			list[3].count = 0;
			list[4].name = "CD10";
			list[4].type = MemberInfo.MIType.eInt;
			list[4].size = 4;
			list[4].count = 0;
			list[5].name = "CD11";
			list[5].type = MemberInfo.MIType.eInt;
			list[5].size = 4;
			list[5].count = 0;
			list[6].name = "CD12";
			list[6].type = MemberInfo.MIType.eInt;
			list[6].size = 4;
			list[6].count = 0;
			list[7].name = "CD20";
			list[7].type = MemberInfo.MIType.eInt;
			list[7].size = 4;
			list[7].count = 0;
			list[8].name = "CD21";
			list[8].type = MemberInfo.MIType.eInt;
			list[8].size = 4;
			list[8].count = 0;
			list[9].name = "CD22";
			list[9].type = MemberInfo.MIType.eInt;
			list[9].size = 4;
			list[9].count = 0;
			return list;
		}
		/// <summary>
		/// Index 0 is the task id, and indexes 1 to 9 step through CD00, CD01, CD02, CD10 and so on
		/// up to CD22; for example, index 5 returns m_CD11.
		/// </summary>
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_MainTaskID;
			case 1: return m_CD00;
			case 2: return m_CD01;
			case 3: return m_CD02;
			case 4: return m_CD10;
			case 5: return m_CD11;
			case 6: return m_CD12;
			case 7: return m_CD20;
			case 8: return m_CD21;
			case 9: return m_CD22;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Keeps only the first two fields of SMainTaskInfo, with the same names, types and sizes, and
	/// likewise sets no id. It is the element type of SC_MAIN_TASK_LIST_NTF's list and the body of
	/// SC_MAIN_TASK_INFO_NTF.
	/// </summary>
	public class SSimpleMainTaskInfo: CMessage {
		public int m_MainTaskID;
		public int m_CD00;
		public SSimpleMainTaskInfo() {
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[2];
			list[0].name = "MainTaskID";
			list[0].type = MemberInfo.MIType.eInt;
			list[0].size = 4;
			list[0].count = 0;
			list[1].name = "CD00";
			list[1].type = MemberInfo.MIType.eInt;
			list[1].size = 4;
			list[1].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_MainTaskID;
			case 1: return m_CD00;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Carries three int settings of 4 bytes each under id 2257.
	/// </summary>
	public class SC_TASK_CONFIG_NTF: CMessage {
		public static ushort static_id = 2257;
		public int m_SubTaskStartLevel;
		public int m_RandomTaskStartLevel;
		public int m_RandomTaskMaxCount;
		public SC_TASK_CONFIG_NTF() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[3];
			list[0].name = "SubTaskStartLevel";
			list[0].type = MemberInfo.MIType.eInt;
			list[0].size = 4;
			list[0].count = 0;
			list[1].name = "RandomTaskStartLevel";
			list[1].type = MemberInfo.MIType.eInt;
			list[1].size = 4;
			list[1].count = 0;
			list[2].name = "RandomTaskMaxCount";
			list[2].type = MemberInfo.MIType.eInt;
			list[2].size = 4;
			list[2].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_SubTaskStartLevel;
			case 1: return m_RandomTaskStartLevel;
			case 2: return m_RandomTaskMaxCount;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Sends a single unsigned LastUpdate value; the message with the next id, 2269, has a
	/// LastUpdate field of the same type and size.
	/// </summary>
	public class CS_MAINTASK_UPDATE_REQ: CMessage {
		public static ushort static_id = 2268;
		public UInt32 m_LastUpdate;
		public CS_MAINTASK_UPDATE_REQ() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[1];
			list[0].name = "LastUpdate";
			list[0].type = MemberInfo.MIType.eUInt;
			list[0].size = 4;
			list[0].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_LastUpdate;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Carries two lists, each beside its own 16-bit counter: m_UpdatedNum next to the task configs
	/// and m_DeletedNum next to the deleted ids.
	/// </summary>
	public class SC_MAINTASK_UPDATE_NTF: CMessage {
		public static ushort static_id = 2269;
		public UInt32 m_LastUpdate;
		public UInt16 m_UpdatedNum;
		public UInt16 m_DeletedNum;
		public HeaderProto.SMainTaskConfig[] m_Tasks;
		public Int32[] m_Deleted;
		public SC_MAINTASK_UPDATE_NTF() {
			id = static_id;
			// Both arrays are allocated at 300 to match the counts declared for Tasks and Deleted;
			// their length is fixed here whatever the UInt16 counters hold.
			m_Tasks = new HeaderProto.SMainTaskConfig[300];
			m_Deleted = new Int32[300];
		}
		/// <summary>
		/// Mixes a nested-message array (Tasks: eMessage, size 0, count 300) with a primitive array
		/// (Deleted: eInt, size 4, count 300). For the primitive array, size is the width of one
		/// element, so the descriptor gives 300 entries of 4 bytes each.
		/// </summary>
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[5];
			list[0].name = "LastUpdate";
			list[0].type = MemberInfo.MIType.eUInt;
			list[0].size = 4;
			list[0].count = 0;
			list[1].name = "UpdatedNum";
			list[1].type = MemberInfo.MIType.eUShort;
			list[1].size = 2;
			list[1].count = 0;
			list[2].name = "DeletedNum";
			list[2].type = MemberInfo.MIType.eUShort;
			list[2].size = 2;
			list[2].count = 0;
			list[3].name = "Tasks";
			list[3].type = MemberInfo.MIType.eMessage;
			list[3].size = 0;
			list[3].count = 300;
			list[4].name = "Deleted";
			list[4].type = MemberInfo.MIType.eInt;
			list[4].size = 4;
			list[4].count = 300;
			return list;
		}
		/// <summary>
		/// Indexes 3 and 4 return the array references themselves, so writes through the returned
		/// object change this message.
		/// </summary>
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_LastUpdate;
			case 1: return m_UpdatedNum;
			case 2: return m_DeletedNum;
			case 3: return m_Tasks;
			case 4: return m_Deleted;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Carries one int task id under id 2249, the lowest task id in this file.
	/// </summary>
	public class CS_REMOVE_TASK_REQ: CMessage {
		public static ushort static_id = 2249;
		public int m_TaskID;
		public CS_REMOVE_TASK_REQ() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[1];
			list[0].name = "TaskID";
			list[0].type = MemberInfo.MIType.eInt;
			list[0].size = 4;
			list[0].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_TaskID;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Interleaves counters and arrays: a byte TaskCount before the 300-slot task array, and an int
	/// CompleteEventCount before the 300-slot event list, with a count and a flag between them.
	/// </summary>
	public class SC_MAIN_TASK_LIST_NTF: CMessage {
		public static ushort static_id = 2250;
		public byte m_TaskCount;
		public SSimpleMainTaskInfo[] m_MainTasksInfos;
		public int m_CompleteRandomTaskCount;
		public byte m_RefreshFlag;
		public int m_CompleteEventCount;
		public int[] m_CompleteEventList;
		public SC_MAIN_TASK_LIST_NTF() {
			id = static_id;
			// SSimpleMainTaskInfo is a class, so every slot of this array starts out null; only
			// the array itself is created. Int32[] and int[] are the same type, so the second
			// allocation fits its int[] field.
			m_MainTasksInfos = new SSimpleMainTaskInfo[300];
			m_CompleteEventList = new Int32[300];
		}
		/// <summary>
		/// Six entries whose positions 0 to 5 must match GetMemberValue: a 1-byte count, 300 nested
		/// records, a 4-byte int, a 1-byte flag, a 4-byte int and 300 ints of 4 bytes.
		/// </summary>
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[6];
			list[0].name = "TaskCount";
			list[0].type = MemberInfo.MIType.eByte;
			list[0].size = 1;
			list[0].count = 0;
			list[1].name = "MainTasksInfos";
			list[1].type = MemberInfo.MIType.eMessage;
			list[1].size = 0;
			list[1].count = 300;
			list[2].name = "CompleteRandomTaskCount";
			list[2].type = MemberInfo.MIType.eInt;
			list[2].size = 4;
			list[2].count = 0;
			list[3].name = "RefreshFlag";
			list[3].type = MemberInfo.MIType.eByte;
			list[3].size = 1;
			list[3].count = 0;
			list[4].name = "CompleteEventCount";
			list[4].type = MemberInfo.MIType.eInt;
			list[4].size = 4;
			list[4].count = 0;
			list[5].name = "CompleteEventList";
			list[5].type = MemberInfo.MIType.eInt;
			list[5].size = 4;
			list[5].count = 300;
			return list;
		}
		/// <summary>
		/// Indexes 1 and 5 return the shared array references; index 6 and above return a boxed int
		/// 0.
		/// </summary>
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_TaskCount;
			case 1: return m_MainTasksInfos;
			case 2: return m_CompleteRandomTaskCount;
			case 3: return m_RefreshFlag;
			case 4: return m_CompleteEventCount;
			case 5: return m_CompleteEventList;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Carries a single int main task id under id 2251.
	/// </summary>
	public class SC_GET_MAIN_TASK_NTF: CMessage {
		public static ushort static_id = 2251;
		public int m_MainTaskID;
		public SC_GET_MAIN_TASK_NTF() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[1];
			list[0].name = "MainTaskID";
			list[0].type = MemberInfo.MIType.eInt;
			list[0].size = 4;
			list[0].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_MainTaskID;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Has the same one-field layout as SC_GET_MAIN_TASK_NTF but a different id, 2252, so only the
	/// id tells the two apart.
	/// </summary>
	public class CS_GET_MAIN_TASK_REWARD_REQ: CMessage {
		public static ushort static_id = 2252;
		public int m_MainTaskID;
		public CS_GET_MAIN_TASK_REWARD_REQ() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[1];
			list[0].name = "MainTaskID";
			list[0].type = MemberInfo.MIType.eInt;
			list[0].size = 4;
			list[0].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_MainTaskID;
			default: return 0;
			}
		}
	}
	public class SC_MAIN_TASK_INFO_NTF: CMessage {
		public static ushort static_id = 2253;
		/// <summary>
		/// Created eagerly, so index 0 never returns null; because SSimpleMainTaskInfo's
		/// constructor is empty, this nested record's id is whatever CMessage gives it.
		/// </summary>
		public SSimpleMainTaskInfo m_MainTasksInfo = new SSimpleMainTaskInfo();
		public SC_MAIN_TASK_INFO_NTF() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[1];
			list[0].name = "MainTasksInfo";
			list[0].type = MemberInfo.MIType.eMessage;
			list[0].size = 0;
			list[0].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_MainTasksInfo;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Pairs an int main task id with a one-byte m_IsComplete flag; the descriptors declare 4 and 1
	/// bytes.
	/// </summary>
	public class SC_REMOVE_MAIN_TASK_NTF: CMessage {
		public static ushort static_id = 2254;
		public int m_MainTaskID;
		public byte m_IsComplete;
		public SC_REMOVE_MAIN_TASK_NTF() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[2];
			list[0].name = "MainTaskID";
			list[0].type = MemberInfo.MIType.eInt;
			list[0].size = 4;
			list[0].count = 0;
			list[1].name = "IsComplete";
			list[1].type = MemberInfo.MIType.eByte;
			list[1].size = 1;
			list[1].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_MainTaskID;
			case 1: return m_IsComplete;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Carries a single int task id under id 2258.
	/// </summary>
	public class SC_CLOSE_COMPLETE_EVENT_NTF: CMessage {
		public static ushort static_id = 2258;
		public int m_TaskID;
		public SC_CLOSE_COMPLETE_EVENT_NTF() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[1];
			list[0].name = "TaskID";
			list[0].type = MemberInfo.MIType.eInt;
			list[0].size = 4;
			list[0].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_TaskID;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Like CS_SKILL_RESET_ALL_REQ, it declares no fields and overrides neither description method,
	/// so only id 2256 tells it apart.
	/// </summary>
	public class CS_GET_RANDOM_TASK_REQ: CMessage {
		public static ushort static_id = 2256;
		public CS_GET_RANDOM_TASK_REQ() {
			id = static_id;
		}
	}
	#endregion
	
	#region Effect

	/// <summary>
	/// Carries a 64-bit DBID, an int skill id, a 64-bit time and a nested position record. Its id,
	/// 2255, sits between the task ids 2254 and 2256.
	/// </summary>
	public class SC_USE_SKILL_NTF: CMessage {
		public static ushort static_id = 2255;
		public UInt64 m_DBID;
		public int m_SkillID;
		public UInt64 m_Time;
		/// <summary>
		/// Created at field initialisation, so index 3 returns a position record rather than null.
		/// </summary>
		public HeaderProto.SPosInfo m_Pos = new HeaderProto.SPosInfo();
		public SC_USE_SKILL_NTF() {
			id = static_id;
		}
		/// <summary>
		/// Declared sizes run 8, 4, 8 and 0, with the zero belonging to the nested Pos entry.
		/// </summary>
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[4];
			list[0].name = "DBID";
			list[0].type = MemberInfo.MIType.eUInt64;
			list[0].size = 8;
			list[0].count = 0;
			list[1].name = "SkillID";
			list[1].type = MemberInfo.MIType.eInt;
			list[1].size = 4;
			list[1].count = 0;
			list[2].name = "Time";
			list[2].type = MemberInfo.MIType.eUInt64;
			list[2].size = 8;
			list[2].count = 0;
			list[3].name = "Pos";
			list[3].type = MemberInfo.MIType.eMessage;
			list[3].size = 0;
			list[3].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_DBID;
			case 1: return m_SkillID;
			case 2: return m_Time;
			case 3: return m_Pos;
			default: return 0;
			}
		}
	}

	#endregion

	#region GooglePlay
	/// <summary>
	/// Request carrying one int id under id 2270.
	/// </summary>
	public class CS_GOOGLE_QUEST_REWARD_REQ: CMessage {
		public static ushort static_id = 2270;
		public int m_ID;
		public CS_GOOGLE_QUEST_REWARD_REQ() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[1];
			list[0].name = "ID";
			list[0].type = MemberInfo.MIType.eInt;
			list[0].size = 4;
			list[0].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_ID;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Returns an int id, a result byte, a byte item count and a fixed block of five drop records.
	/// </summary>
	public class SC_GOOGLE_QUEST_REWARD_ACK: CMessage {
		public static ushort static_id = 2271;
		public int m_ID;
		public byte m_Result;
		public byte m_ItemCount;
		public SDropInfo[] m_Items;
		public SC_GOOGLE_QUEST_REWARD_ACK() {
			id = static_id;
			// Five slots, matching the count of 5 in the Items descriptor; element slots are not
			// filled here.
			m_Items = new SDropInfo[5];
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[4];
			list[0].name = "ID";
			list[0].type = MemberInfo.MIType.eInt;
			list[0].size = 4;
			list[0].count = 0;
			list[1].name = "Result";
			list[1].type = MemberInfo.MIType.eByte;
			list[1].size = 1;
			list[1].count = 0;
			list[2].name = "ItemCount";
			list[2].type = MemberInfo.MIType.eByte;
			list[2].size = 1;
			list[2].count = 0;
			list[3].name = "Items";
			list[3].type = MemberInfo.MIType.eMessage;
			list[3].size = 0;
			list[3].count = 5;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_ID;
			case 1: return m_Result;
			case 2: return m_ItemCount;
			// Returns the five-slot array itself, independent of m_ItemCount.
			case 3: return m_Items;
			default: return 0;
			}
		}
	}
	#endregion

	#region Quest
	/// <summary>
	/// Carries an int count followed by a fixed list of 100 activity configs.
	/// </summary>
	public class SC_ACTIVITY_UPDATE_NTF: CMessage {
		public static ushort static_id = 2272;
		public int m_Count;
		public HeaderProto.SActivityConfig[] m_List;
		public SC_ACTIVITY_UPDATE_NTF() {
			id = static_id;
			// Allocated at 100 to match the count declared for List in GetDesc.
			m_List = new HeaderProto.SActivityConfig[100];
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[2];
			list[0].name = "Count";
			list[0].type = MemberInfo.MIType.eInt;
			list[0].size = 4;
			list[0].count = 0;
			list[1].name = "List";
			list[1].type = MemberInfo.MIType.eMessage;
			list[1].size = 0;
			list[1].count = 100;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_Count;
			case 1: return m_List;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Carries a single int, m_Param0, under id 2273.
	/// </summary>
	public class CS_MAIN_TASK_SNS_NTF: CMessage {
		public static ushort static_id = 2273;
		public int m_Param0;
		public CS_MAIN_TASK_SNS_NTF() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[1];
			list[0].name = "Param0";
			list[0].type = MemberInfo.MIType.eInt;
			list[0].size = 4;
			list[0].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_Param0;
			default: return 0;
			}
		}
	}
	#endregion

	#region Quest Dyna
	/// <summary>
	/// Request carrying one int m_Type under id 2280.
	/// </summary>
	public class CS_ALL_TASK_REWARD_REQ: CMessage {
		public static ushort static_id = 2280;
		public int m_Type;
		public CS_ALL_TASK_REWARD_REQ() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[1];
			list[0].name = "Type";
			list[0].type = MemberInfo.MIType.eInt;
			list[0].size = 4;
			list[0].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_Type;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Holds the largest fixed array in this file: an int count followed by 1000 int ids, declared
	/// as 1000 entries of 4 bytes.
	/// </summary>
	public class SC_ALL_TASK_REWARD_ACK: CMessage {
		public static ushort static_id = 2281;
		public int m_Count;
		public int[] m_ID;
		public SC_ALL_TASK_REWARD_ACK() {
			id = static_id;
			// Allocated at 1000 to match the count of 1000 for ID in GetDesc; the length does not
			// follow m_Count.
			m_ID = new Int32[1000];
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[2];
			list[0].name = "Count";
			list[0].type = MemberInfo.MIType.eInt;
			list[0].size = 4;
			list[0].count = 0;
			list[1].name = "ID";
			list[1].type = MemberInfo.MIType.eInt;
			list[1].size = 4;
			list[1].count = 1000;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_Count;
			case 1: return m_ID;
			default: return 0;
			}
		}
	}
	#endregion

	#region Bag
	/// <summary>
	/// Pairs a one-byte position with one nested item list, which is created eagerly so index 1 is
	/// never null.
	/// </summary>
	public class SC_SELF_ITEM_NTF: CMessage {
		public static ushort static_id = 2100;
		public byte m_Pos;
		public HeaderProto.SItemList m_ItemList = new HeaderProto.SItemList();
		public SC_SELF_ITEM_NTF() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[2];
			list[0].name = "Pos";
			list[0].type = MemberInfo.MIType.eByte;
			list[0].size = 1;
			list[0].count = 0;
			list[1].name = "ItemList";
			list[1].type = MemberInfo.MIType.eMessage;
			list[1].size = 0;
			list[1].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_Pos;
			case 1: return m_ItemList;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Two byte positions followed by two 64-bit UUIDs; the declared sizes are 1, 1, 8 and 8.
	/// </summary>
	public class CS_MOVE_ITEM_REQ: CMessage {
		public static ushort static_id = 2101;
		public byte m_FromPos;
		public byte m_ToPos;
		public UInt64 m_UUID;
		public UInt64 m_AnotherUUID;
		public CS_MOVE_ITEM_REQ() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[4];
			list[0].name = "FromPos";
			list[0].type = MemberInfo.MIType.eByte;
			list[0].size = 1;
			list[0].count = 0;
			list[1].name = "ToPos";
			list[1].type = MemberInfo.MIType.eByte;
			list[1].size = 1;
			list[1].count = 0;
			list[2].name = "UUID";
			list[2].type = MemberInfo.MIType.eUInt64;
			list[2].size = 8;
			list[2].count = 0;
			list[3].name = "AnotherUUID";
			list[3].type = MemberInfo.MIType.eUInt64;
			list[3].size = 8;
			list[3].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_FromPos;
			case 1: return m_ToPos;
			case 2: return m_UUID;
			case 3: return m_AnotherUUID;
			default: return 0;
			}
		}
	}
	public class SC_MOVE_ITEM_ACK: CMessage {
		public static ushort static_id = 2102;
		/// <summary>
		/// The ack reuses the request type as its only nested field. Building it runs
		/// CS_MOVE_ITEM_REQ's constructor, so the inner object's id is 2101 while the ack's own id
		/// is 2102.
		/// </summary>
		public CS_MOVE_ITEM_REQ m_Info = new CS_MOVE_ITEM_REQ();
		public SC_MOVE_ITEM_ACK() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[1];
			list[0].name = "Info";
			list[0].type = MemberInfo.MIType.eMessage;
			list[0].size = 0;
			list[0].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_Info;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Pairs an int bag capacity with one nested item block, which is created eagerly.
	/// </summary>
	public class SC_ROLE_BAG_NTF: CMessage {
		public static ushort static_id = 2110;
		public int m_MaxRoleBagCount;
		public HeaderProto.SXITEMS m_Items = new HeaderProto.SXITEMS();
		public SC_ROLE_BAG_NTF() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[2];
			list[0].name = "MaxRoleBagCount";
			list[0].type = MemberInfo.MIType.eInt;
			list[0].size = 4;
			list[0].count = 0;
			list[1].name = "Items";
			list[1].type = MemberInfo.MIType.eMessage;
			list[1].size = 0;
			list[1].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_MaxRoleBagCount;
			case 1: return m_Items;
			default: return 0;
			}
		}
	}
	#endregion

	#region Role
	/// <summary>
	/// Carries three int limits; m_MaxRoleBagCount has the same name and type as the field in
	/// SC_ROLE_BAG_NTF.
	/// </summary>
	public class SC_ROLE_LIMIT_NTF: CMessage {
		public static ushort static_id = 2145;
		public int m_MaxRoleBagCount;
		public int m_MaxPetBagCount;
		public int m_MaxPetCount;
		public SC_ROLE_LIMIT_NTF() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[3];
			list[0].name = "MaxRoleBagCount";
			list[0].type = MemberInfo.MIType.eInt;
			list[0].size = 4;
			list[0].count = 0;
			list[1].name = "MaxPetBagCount";
			list[1].type = MemberInfo.MIType.eInt;
			list[1].size = 4;
			list[1].count = 0;
			list[2].name = "MaxPetCount";
			list[2].type = MemberInfo.MIType.eInt;
			list[2].size = 4;
			list[2].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_MaxRoleBagCount;
			case 1: return m_MaxPetBagCount;
			case 2: return m_MaxPetCount;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Holds two pairs of 4-byte ints: an exp value with its end time, then a money value with its
	/// end time, in that order for both the descriptors and GetMemberValue.
	/// </summary>
	public class SC_ROLE_BOOST_INFO_NTF: CMessage {
		public static ushort static_id = 2146;
		public int m_BoostExpPer;
		public int m_BoostExpEndTime;
		public int m_BoostMoneyPer;
		public int m_BoostMoneyEndTime;
		public SC_ROLE_BOOST_INFO_NTF() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[4];
			list[0].name = "BoostExpPer";
			list[0].type = MemberInfo.MIType.eInt;
			list[0].size = 4;
			list[0].count = 0;
			list[1].name = "BoostExpEndTime";
			list[1].type = MemberInfo.MIType.eInt;
			list[1].size = 4;
			list[1].count = 0;
			list[2].name = "BoostMoneyPer";
			list[2].type = MemberInfo.MIType.eInt;
			list[2].size = 4;
			list[2].count = 0;
			list[3].name = "BoostMoneyEndTime";
			list[3].type = MemberInfo.MIType.eInt;
			list[3].size = 4;
			list[3].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_BoostExpPer;
			case 1: return m_BoostExpEndTime;
			case 2: return m_BoostMoneyPer;
			case 3: return m_BoostMoneyEndTime;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// Carries one int play time under id 2147.
	/// </summary>
	public class SC_ROLE_DAY_PLAYTIME_NTF: CMessage {
		public static ushort static_id = 2147;
		public int m_PlayTime;
		public SC_ROLE_DAY_PLAYTIME_NTF() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[1];
			list[0].name = "PlayTime";
			list[0].type = MemberInfo.MIType.eInt;
			list[0].size = 4;
			list[0].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_PlayTime;
			default: return 0;
			}
		}
	}
	/// <summary>
	/// RecommendTime is unsigned 32-bit, unlike the signed int end times in SC_ROLE_BOOST_INFO_NTF.
	/// </summary>
	public class SC_ROLE_FRIEND_RECOMMEND_TIME_NTF: CMessage {
		public static ushort static_id = 2148;
		public UInt32 m_RecommendTime;
		public SC_ROLE_FRIEND_RECOMMEND_TIME_NTF() {
			id = static_id;
		}
		public override MemberInfo[] GetDesc() {
			MemberInfo[] list = new MemberInfo[1];
			list[0].name = "RecommendTime";
			list[0].type = MemberInfo.MIType.eUInt;
			list[0].size = 4;
			list[0].count = 0;
			return list;
		}
		public override object GetMemberValue(int idx) {
			switch(idx) {
			case 0: return m_RecommendTime;
			default: return 0;
			}
		}
	}
	#endregion
}
