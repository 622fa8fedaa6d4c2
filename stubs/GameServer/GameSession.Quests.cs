// Stand-in for the game's server: each role's tasks from the mission table (given, counted, paid once), random tasks, timed NPC events and activity hours.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;

/// <summary>
/// What the server keeps of one role's tasks: the tasks held with their progress, those paid, the
/// random tasks done, and the NPC events.
/// </summary>
public class GameQuests
{
	public Dictionary<int, int> m_Tasks = new Dictionary<int, int>();
	public HashSet<int> m_Paid = new HashSet<int>();
	public int m_RandomDone;
	public uint m_LevelID;
	public DateTime m_FirstEnter;
	public HashSet<int> m_EventsDone = new HashSet<int>();
	public Dictionary<int, int> m_EventProgress = new Dictionary<int, int>();
}

public partial class GameSession
{
	const int SubTaskStartLevel = 1;
	const int RandomTaskStartLevel = 1;
	const int RandomTaskMaxCount = 3;
	const int EVENT_ERR_CLOSED = 1100;
	const int EVENT_ERR_DONE = 1101;
	const int EVENT_ACCEPTED = 1102;
	const int EVENT_ERR_NOT_DONE = 1103;

	static ConditionalWeakTable<HeaderProto.SRoleInfo, GameQuests> s_Quests = new ConditionalWeakTable<HeaderProto.SRoleInfo, GameQuests>();
	static Dictionary<int, Dictionary<string, string>> s_Missions;
	static Dictionary<int, Dictionary<string, string>> s_Activities;
	static Dictionary<int, Dictionary<string, string>> s_QuestCosts;
	static readonly DateTime s_ServerStart = DateTime.UtcNow;

	/// <summary>
	/// The timed NPC events this server runs: a talk to Lena and a hunt for Rocco, open for a week
	/// from the server's start.
	/// </summary>
	static HeaderProto.SEventNPCTaskConfig[] s_Events = new HeaderProto.SEventNPCTaskConfig[]
	{
		NpcEvent(1, 1, 0, 0, "Lena's errand", "Lena has news from the gate. Hear her out.", "Listen", 51001, 1),
		NpcEvent(2, 2, (int)HeaderProto.ENpcEventTypeFlag.NPCEVENT_TYPE_NPCKILL, 10, "Rocco's hunt", "Rocco pays for every ten monsters beaten in the field.", "Accept", 51002, 2),
	};

	static HeaderProto.SEventNPCTaskConfig NpcEvent(int index, int npcID, int type, int typeParam, string title, string content, string button, int itemID, int count)
	{
		HeaderProto.SEventNPCTaskConfig info = new HeaderProto.SEventNPCTaskConfig();
		info.m_Index = index;
		info.m_NpcId = npcID;
		info.m_Type = type;
		info.m_TypeParam = typeParam;
		info.m_OpenTime = (ulong)new DateTimeOffset(s_ServerStart).ToUnixTimeSeconds();
		info.m_CloseTime = info.m_OpenTime + 7 * 24 * 3600;
		GameServer.Copy(info.m_Title, title);
		GameServer.Copy(info.m_Content, content);
		GameServer.Copy(info.m_BtnString, button);
		for (int i = 0; i < info.m_RewardInfo.Length; i++)
		{
			info.m_RewardInfo[i] = new HeaderProto.SEventNPCReward();
		}
		info.m_RewardInfo[0].m_ID = itemID;
		info.m_RewardInfo[0].m_Count = count;
		return info;
	}

	static Dictionary<string, string> Mission(int taskID)
	{
		Dictionary<string, string> row;
		s_Missions.TryGetValue(taskID, out row);
		return row;
	}

	GameQuests Quests()
	{
		lock (s_Quests)
		{
			if (s_Missions == null)
			{
				s_Missions = Table("mission");
				s_Activities = Table("activityonline");
				s_QuestCosts = Table("randomquestcost");
			}
			GameQuests quests;
			if (s_Quests.TryGetValue(m_Role, out quests))
			{
				return quests;
			}
			quests = new GameQuests();
			quests.m_FirstEnter = DateTime.UtcNow;
			HashSet<int> follows = new HashSet<int>();
			foreach (Dictionary<string, string> row in s_Missions.Values)
			{
				follows.Add(Int(row, "NextMainTaskID"));
			}
			foreach (KeyValuePair<int, Dictionary<string, string>> mission in s_Missions)
			{
				int type = Int(mission.Value, "TaskType");
				if (type != (int)HeaderProto.EMainTaskType.MTASK_TYPE_Random && !follows.Contains(mission.Key) && Int(mission.Value, "TaskStartLevel") <= m_Role.m_Level)
				{
					quests.m_Tasks[mission.Key] = 0;
				}
			}
			s_Quests.Add(m_Role, quests);
			return quests;
		}
	}

	/// <summary>
	/// The tasks, activity hours, NPC events and the day's play time, sent when the role enters.
	/// </summary>
	void SendQuests()
	{
		GameQuests quests = Quests();
		CliProto.SC_TASK_CONFIG_NTF config = new CliProto.SC_TASK_CONFIG_NTF();
		config.m_SubTaskStartLevel = SubTaskStartLevel;
		config.m_RandomTaskStartLevel = RandomTaskStartLevel;
		config.m_RandomTaskMaxCount = RandomTaskMaxCount;
		Send(config);
		CliProto.SC_ACTIVITY_UPDATE_NTF activities = new CliProto.SC_ACTIVITY_UPDATE_NTF();
		foreach (KeyValuePair<int, Dictionary<string, string>> activity in s_Activities)
		{
			HeaderProto.SActivityConfig info = new HeaderProto.SActivityConfig();
			info.m_ID = activity.Key;
			info.m_Open = 1;
			info.m_OpenTime = (ulong)new DateTimeOffset(ActivityTime(activity.Value["begintime"])).ToUnixTimeSeconds();
			info.m_CloseTime = (ulong)new DateTimeOffset(ActivityTime(activity.Value["endtime"])).ToUnixTimeSeconds();
			GameServer.Copy(info.m_DateText, activity.Value["date"]);
			activities.m_List[activities.m_Count++] = info;
		}
		Send(activities);
		CliProto.SC_ROLE_DAY_PLAYTIME_NTF playTime = new CliProto.SC_ROLE_DAY_PLAYTIME_NTF();
		if (quests.m_FirstEnter.Date != DateTime.UtcNow.Date)
		{
			quests.m_FirstEnter = DateTime.UtcNow;
		}
		playTime.m_PlayTime = (int)(DateTime.UtcNow - quests.m_FirstEnter).TotalSeconds;
		Send(playTime);
		CliProto.SC_MAIN_TASK_LIST_NTF list = new CliProto.SC_MAIN_TASK_LIST_NTF();
		lock (quests)
		{
			foreach (KeyValuePair<int, int> task in quests.m_Tasks)
			{
				list.m_MainTasksInfos[list.m_TaskCount] = new CliProto.SSimpleMainTaskInfo();
				list.m_MainTasksInfos[list.m_TaskCount].m_MainTaskID = task.Key;
				list.m_MainTasksInfos[list.m_TaskCount++].m_CD00 = Progress(quests, task.Key);
			}
			list.m_CompleteRandomTaskCount = quests.m_RandomDone;
		}
		Send(list);
		SendNpcEvents(quests);
	}

	/// <summary>
	/// An activity time as the table writes it, year-month-day-hour-minute-second.
	/// </summary>
	static DateTime ActivityTime(string text)
	{
		return DateTime.ParseExact(text, "yyyy-M-d-H-m-s", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A task's first counter: the role's level, the items held, or what the server counted since
	/// the task was given.
	/// </summary>
	int Progress(GameQuests quests, int taskID)
	{
		Dictionary<string, string> mission = Mission(taskID);
		switch ((HeaderProto.EMainTaskCondition)Int(mission, "c0_Condtion"))
		{
		case HeaderProto.EMainTaskCondition.MTASK_CONDITION_TYPE_RoleLevel:
			return m_Role.m_Level;
		case HeaderProto.EMainTaskCondition.MTASK_CONDITION_TYPE_HaveItem:
			return Held(Int(mission, "c0_Para0"));
		}
		return quests.m_Tasks[taskID];
	}

	bool TaskDone(GameQuests quests, int taskID)
	{
		Dictionary<string, string> mission = Mission(taskID);
		int progress = Progress(quests, taskID);
		switch ((HeaderProto.EMainTaskCondition)Int(mission, "c0_Condtion"))
		{
		case 0:
			return true;
		case HeaderProto.EMainTaskCondition.MTASK_CONDITION_TYPE_RoleLevel:
			return progress >= Int(mission, "c0_Para0");
		}
		return progress >= Int(mission, "c0_Para1");
	}

	/// <summary>
	/// An activity task is paid only while its activity is open.
	/// </summary>
	static bool ActivityOpen(Dictionary<string, string> mission)
	{
		Dictionary<string, string> activity;
		if (!s_Activities.TryGetValue(Int(mission, "ActivityID"), out activity))
		{
			return true;
		}
		DateTime now = DateTime.Now;
		return now >= ActivityTime(activity["begintime"]) && now < ActivityTime(activity["endtime"]);
	}

	void OnTaskReward(int taskID)
	{
		GameQuests quests = Quests();
		lock (quests)
		{
			if (PayTask(quests, taskID))
			{
				GiveNextTask(quests, taskID);
			}
		}
	}

	/// <summary>
	/// Pays a held task once, when its condition is met: the reward items go into the bag and the
	/// task leaves the list.
	/// </summary>
	bool PayTask(GameQuests quests, int taskID)
	{
		Dictionary<string, string> mission = Mission(taskID);
		if (mission == null || !quests.m_Tasks.ContainsKey(taskID) || quests.m_Paid.Contains(taskID) || !TaskDone(quests, taskID) || !ActivityOpen(mission))
		{
			return false;
		}
		quests.m_Tasks.Remove(taskID);
		quests.m_Paid.Add(taskID);
		if (Int(mission, "TaskType") == (int)HeaderProto.EMainTaskType.MTASK_TYPE_Random)
		{
			quests.m_RandomDone++;
		}
		CliProto.SC_REMOVE_MAIN_TASK_NTF remove = new CliProto.SC_REMOVE_MAIN_TASK_NTF();
		remove.m_MainTaskID = taskID;
		remove.m_IsComplete = 1;
		Send(remove);
		for (int i = 0; i < 3; i++)
		{
			GiveItem(quests, Int(mission, "r" + i + "_ItemID"), Int(mission, "r" + i + "_Count"));
		}
		return true;
	}

	void GiveNextTask(GameQuests quests, int taskID)
	{
		int next = Int(Mission(taskID), "NextMainTaskID");
		if (next != 0 && Mission(next) != null)
		{
			GiveTask(quests, next);
		}
	}

	void GiveTask(GameQuests quests, int taskID)
	{
		quests.m_Tasks[taskID] = 0;
		CliProto.SC_GET_MAIN_TASK_NTF get = new CliProto.SC_GET_MAIN_TASK_NTF();
		get.m_MainTaskID = taskID;
		Send(get);
		SendTaskProgress(quests, taskID);
	}

	void SendTaskProgress(GameQuests quests, int taskID)
	{
		CliProto.SC_MAIN_TASK_INFO_NTF info = new CliProto.SC_MAIN_TASK_INFO_NTF();
		info.m_MainTasksInfo.m_MainTaskID = taskID;
		info.m_MainTasksInfo.m_CD00 = Progress(quests, taskID);
		Send(info);
	}

	/// <summary>
	/// Items a task or an event pays go into the bag; the tasks that count them are told.
	/// </summary>
	void GiveItem(GameQuests quests, int itemID, int count)
	{
		if (itemID == 0 || count <= 0)
		{
			return;
		}
		GiveItem(itemID, count);
		foreach (int taskID in new List<int>(quests.m_Tasks.Keys))
		{
			Dictionary<string, string> mission = Mission(taskID);
			if (Int(mission, "c0_Condtion") == (int)HeaderProto.EMainTaskCondition.MTASK_CONDITION_TYPE_HaveItem && Int(mission, "c0_Para0") == itemID)
			{
				SendTaskProgress(quests, taskID);
			}
		}
	}

	/// <summary>
	/// Claims every met task of one type at once, and answers with the ones paid.
	/// </summary>
	void OnAllTaskReward(int type)
	{
		GameQuests quests = Quests();
		CliProto.SC_ALL_TASK_REWARD_ACK ack = new CliProto.SC_ALL_TASK_REWARD_ACK();
		lock (quests)
		{
			foreach (int taskID in new List<int>(quests.m_Tasks.Keys))
			{
				if (Int(Mission(taskID), "TaskType") == type && PayTask(quests, taskID))
				{
					ack.m_ID[ack.m_Count++] = taskID;
					GiveNextTask(quests, taskID);
				}
			}
		}
		Send(ack);
	}

	/// <summary>
	/// Draws a random task not yet paid: refused at the day's maximum, while one is held, when none
	/// is left, or when the role is short of the draw's cost (randomquestcost, the row after the
	/// ones done).
	/// </summary>
	void OnRandomTask()
	{
		GameQuests quests = Quests();
		lock (quests)
		{
			List<int> pool = new List<int>();
			foreach (KeyValuePair<int, Dictionary<string, string>> mission in s_Missions)
			{
				if (Int(mission.Value, "TaskType") != (int)HeaderProto.EMainTaskType.MTASK_TYPE_Random)
				{
					continue;
				}
				if (quests.m_Tasks.ContainsKey(mission.Key))
				{
					return;
				}
				if (!quests.m_Paid.Contains(mission.Key))
				{
					pool.Add(mission.Key);
				}
			}
			if (pool.Count == 0 || quests.m_RandomDone >= RandomTaskMaxCount || m_Role.m_Level < RandomTaskStartLevel)
			{
				return;
			}
			Dictionary<string, string> cost;
			if (s_QuestCosts.TryGetValue(quests.m_RandomDone + 1, out cost) && Int(cost, "CostType") != 0)
			{
				if (Int(cost, "CostType") != 1 || CanPay((int)HeaderProto.ECostType.ECostType_Money, Int(cost, "Cost"), 0) != SHOP_OK)
				{
					return;
				}
				Pay((int)HeaderProto.ECostType.ECostType_Money, Int(cost, "Cost"), 0);
			}
			GiveTask(quests, pool[new Random((int)m_Role.m_DBRoleId + quests.m_RandomDone).Next(pool.Count)]);
		}
	}

	/// <summary>
	/// Gives up a held random task; it does not count as done.
	/// </summary>
	void OnRemoveTask(int taskID)
	{
		GameQuests quests = Quests();
		lock (quests)
		{
			Dictionary<string, string> mission = Mission(taskID);
			if (mission == null || Int(mission, "TaskType") != (int)HeaderProto.EMainTaskType.MTASK_TYPE_Random || !quests.m_Tasks.Remove(taskID))
			{
				return;
			}
		}
		CliProto.SC_REMOVE_MAIN_TASK_NTF remove = new CliProto.SC_REMOVE_MAIN_TASK_NTF();
		remove.m_MainTaskID = taskID;
		Send(remove);
	}

	/// <summary>
	/// Watches the stage flow: the stage asked for, then its won result counts for the tasks and
	/// the accepted hunts.
	/// </summary>
	void ObserveQuests(CMessage msg)
	{
		if (m_Role == null)
		{
			return;
		}
		CliProto.CS_LEVEL_REQ level = msg as CliProto.CS_LEVEL_REQ;
		if (level != null)
		{
			Quests().m_LevelID = level.m_LevelID;
		}
		CliProto.CS_LEVEL_RESULT_NTF result = msg as CliProto.CS_LEVEL_RESULT_NTF;
		if (result != null && result.m_Result == 0)
		{
			int kills = 0;
			for (int i = 0; i < result.m_KillCount; i++)
			{
				kills += result.m_Kills[i].m_Count;
			}
			LevelWon(Quests(), kills);
		}
	}

	/// <summary>
	/// A fight the server saw (a world boss fight) counts once for the held tasks of its condition.
	/// </summary>
	void CountTasks(HeaderProto.EMainTaskCondition condition)
	{
		GameQuests quests = Quests();
		lock (quests)
		{
			foreach (int taskID in new List<int>(quests.m_Tasks.Keys))
			{
				if (Int(Mission(taskID), "c0_Condtion") == (int)condition)
				{
					quests.m_Tasks[taskID]++;
					SendTaskProgress(quests, taskID);
				}
			}
		}
	}

	void LevelWon(GameQuests quests, int kills)
	{
		lock (quests)
		{
			foreach (int taskID in new List<int>(quests.m_Tasks.Keys))
			{
				Dictionary<string, string> mission = Mission(taskID);
				if (Int(mission, "c0_Condtion") == (int)HeaderProto.EMainTaskCondition.MTASK_CONDITION_TYPE_Level && Int(mission, "c0_Para0") == quests.m_LevelID)
				{
					quests.m_Tasks[taskID]++;
					SendTaskProgress(quests, taskID);
				}
			}
			foreach (int index in new List<int>(quests.m_EventProgress.Keys))
			{
				quests.m_EventProgress[index] += kills;
				HeaderProto.SEventNPCTaskConfig info = FindEvent(index);
				if (info != null && quests.m_EventProgress[index] >= info.m_TypeParam)
				{
					CompleteEvent(quests, info);
				}
			}
			SendEventProgress(quests);
		}
	}

	static HeaderProto.SEventNPCTaskConfig FindEvent(int index)
	{
		foreach (HeaderProto.SEventNPCTaskConfig info in s_Events)
		{
			if (info.m_Index == index && (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds() < info.m_CloseTime)
			{
				return info;
			}
		}
		return null;
	}

	void SendNpcEvents(GameQuests quests)
	{
		CliProto.SC_EVENT_NPCTASK_ALL_NTF all = new CliProto.SC_EVENT_NPCTASK_ALL_NTF();
		lock (quests)
		{
			foreach (HeaderProto.SEventNPCTaskConfig info in s_Events)
			{
				if (FindEvent(info.m_Index) != null && !quests.m_EventsDone.Contains(info.m_Index))
				{
					all.m_Info[all.m_Count++] = info;
				}
			}
			Send(all);
			SendEventProgress(quests);
		}
	}

	void SendEventProgress(GameQuests quests)
	{
		CliProto.SC_EVENT_NPCTASK_UPDATE_NTF update = new CliProto.SC_EVENT_NPCTASK_UPDATE_NTF();
		foreach (KeyValuePair<int, int> progress in quests.m_EventProgress)
		{
			update.m_Info[update.m_Count] = new CliProto.SEventNpcTaskProgress();
			update.m_Info[update.m_Count].m_Index = progress.Key;
			update.m_Info[update.m_Count++].m_Progress = progress.Value;
		}
		Send(update);
	}

	/// <summary>
	/// A talk event is done at once; a hunt is accepted first and is done on its own once its kills
	/// are in.
	/// </summary>
	void OnNpcEventComplete(int index)
	{
		GameQuests quests = Quests();
		CliProto.SC_EVENT_NPCTASK_COMPLETE_ACK ack = new CliProto.SC_EVENT_NPCTASK_COMPLETE_ACK();
		HeaderProto.SEventNPCTaskConfig info = FindEvent(index);
		lock (quests)
		{
			if (info == null)
			{
				ack.m_ResultCode = EVENT_ERR_CLOSED;
			}
			else if (quests.m_EventsDone.Contains(index))
			{
				ack.m_ResultCode = EVENT_ERR_DONE;
			}
			else if (info.m_Type != (int)HeaderProto.ENpcEventTypeFlag.NPCEVENT_TYPE_NPCKILL)
			{
				CompleteEvent(quests, info);
				return;
			}
			else if (quests.m_EventProgress.ContainsKey(index))
			{
				ack.m_ResultCode = EVENT_ERR_NOT_DONE;
			}
			else
			{
				quests.m_EventProgress[index] = 0;
				SendEventProgress(quests);
				ack.m_ResultCode = EVENT_ACCEPTED;
			}
		}
		Send(ack);
	}

	void CompleteEvent(GameQuests quests, HeaderProto.SEventNPCTaskConfig info)
	{
		quests.m_EventsDone.Add(info.m_Index);
		quests.m_EventProgress.Remove(info.m_Index);
		foreach (HeaderProto.SEventNPCReward reward in info.m_RewardInfo)
		{
			GiveItem(quests, reward.m_ID, reward.m_Count);
		}
		Send(new CliProto.SC_EVENT_NPCTASK_COMPLETE_ACK());
		CliProto.SC_EVENT_NPCTASK_CLOSE_NTF close = new CliProto.SC_EVENT_NPCTASK_CLOSE_NTF();
		close.m_Index = info.m_Index;
		Send(close);
		SendEventProgress(quests);
	}

	/// <summary>
	/// Closing an accepted hunt drops it and its kills.
	/// </summary>
	void OnNpcEventRemove(int index)
	{
		GameQuests quests = Quests();
		lock (quests)
		{
			if (quests.m_EventProgress.Remove(index))
			{
				SendEventProgress(quests);
			}
		}
	}
}
