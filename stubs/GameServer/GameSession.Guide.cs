// Stand-in for the game's server: the daily dungeons' season events, the stages' clear-time ranks and the town's warp portals.
using System;
using System.Collections.Generic;

public partial class GameSession
{
	public const int ERR_PORTAL_GONE = 1001;
	public const int ERR_PORTAL_LEVEL = 1002;
	public const int ERR_PORTAL_FULL = 1003;
	public const int ERR_PORTAL_JOINED = 1004;
	public const uint LEVEL_CLOSED = 4;
	public const uint LEVEL_LOW = 5;

	/// <summary>
	/// The weekdays each daily dungeon is open, Sunday first: the gold dungeon every day, the pet
	/// and the equipment dungeons on alternate days and both on Sunday.
	/// </summary>
	public static Dictionary<HeaderProto.ESeasonEventType, string> s_DungeonDays = new Dictionary<HeaderProto.ESeasonEventType, string>
	{
		{ HeaderProto.ESeasonEventType.ESeasonEventType_MD_Abyss, "1111111" },
		{ HeaderProto.ESeasonEventType.ESeasonEventType_PT_Abyss, "1010101" },
		{ HeaderProto.ESeasonEventType.ESeasonEventType_FD_Abyss, "1101010" },
	};

	/// <summary>
	/// The daily dungeons by the battle type they are entered with, and their difficulties' templates.
	/// </summary>
	static readonly Dictionary<byte, HeaderProto.ESeasonEventType> s_DungeonBattles = new Dictionary<byte, HeaderProto.ESeasonEventType>
	{
		{ (byte)HeaderProto.LEVEL_BATTLE_TYPE.MoneyTrain, HeaderProto.ESeasonEventType.ESeasonEventType_MD_Abyss },
		{ (byte)HeaderProto.LEVEL_BATTLE_TYPE.LBT_PET_TRAIN, HeaderProto.ESeasonEventType.ESeasonEventType_PT_Abyss },
		{ (byte)HeaderProto.LEVEL_BATTLE_TYPE.Level_EDT, HeaderProto.ESeasonEventType.ESeasonEventType_FD_Abyss },
	};

	static readonly Dictionary<HeaderProto.ESeasonEventType, string> s_DungeonTemplates = new Dictionary<HeaderProto.ESeasonEventType, string>
	{
		{ HeaderProto.ESeasonEventType.ESeasonEventType_MD_Abyss, "dmdsxactivitytemplateconfig.mdtemplates" },
		{ HeaderProto.ESeasonEventType.ESeasonEventType_PT_Abyss, "dmdsxactivitytemplateconfig.pttemplates" },
		{ HeaderProto.ESeasonEventType.ESeasonEventType_FD_Abyss, "dmdsxactivitytemplateconfig.fdtemplates" },
	};

	/// <summary>
	/// What the town shows once the role is in: the season events and the warp portals.
	/// </summary>
	void OnEnterSceneGuide()
	{
		Send(SeasonEvents(DateTime.Now));
		CliProto.SC_PORTAL_APPEAR appear = new CliProto.SC_PORTAL_APPEAR();
		lock (m_Server.m_Portals)
		{
			appear.m_Count = (ushort)m_Server.m_Portals.Count;
			m_Server.m_Portals.CopyTo(appear.m_PortalInfo);
			Send(appear);
		}
	}

	/// <summary>
	/// One config for each event type: a daily dungeon runs from the start of its next open day,
	/// which is today when today is one of its days, to the start of the day after; the other types
	/// have no event.
	/// </summary>
	public static CliProto.SC_SEASONEVENT_LIST_NTF SeasonEvents(DateTime now)
	{
		CliProto.SC_SEASONEVENT_LIST_NTF ntf = new CliProto.SC_SEASONEVENT_LIST_NTF();
		for (int type = 0; type < ntf.m_SeasonEventConfig.Length; type++)
		{
			HeaderProto.SSeasonEventConfig config = new HeaderProto.SSeasonEventConfig();
			config.m_EventType = type;
			string days;
			if (s_DungeonDays.TryGetValue((HeaderProto.ESeasonEventType)type, out days))
			{
				DateTime open = now.Date;
				while (days[(int)open.DayOfWeek] != '1')
				{
					open = open.AddDays(1);
				}
				config.m_OpenTime = (ulong)new DateTimeOffset(open).ToUnixTimeSeconds();
				config.m_CloseTime = (ulong)new DateTimeOffset(open.AddDays(1)).ToUnixTimeSeconds();
			}
			ntf.m_SeasonEventConfig[type] = config;
		}
		return ntf;
	}

	/// <summary>
	/// A daily dungeon is entered only on one of its days and at a difficulty whose template's
	/// recommended level the role has reached; a refusal is answered here. Other stages pass.
	/// </summary>
	bool DailyDungeonOpen(CliProto.CS_LEVEL_REQ req)
	{
		HeaderProto.ESeasonEventType type;
		if (!s_DungeonBattles.TryGetValue(req.m_LevelBattleType, out type))
		{
			return true;
		}
		CliProto.SC_LEVEL_ACK ack = new CliProto.SC_LEVEL_ACK();
		ack.m_LevelBattleType = req.m_LevelBattleType;
		if (s_DungeonDays[type][(int)DateTime.Now.DayOfWeek] != '1')
		{
			ack.m_Result = LEVEL_CLOSED;
		}
		else if (m_Role.m_Level < Int(Table(s_DungeonTemplates[type]), (int)req.m_AbyssDBID, "RecLvl"))
		{
			ack.m_Result = LEVEL_LOW;
		}
		else
		{
			return true;
		}
		Send(ack);
		return false;
	}

	/// <summary>
	/// Every clear time kept for the stage; the client keeps its friends' and its own.
	/// </summary>
	void OnStageRankList(CliProto.CS_STAGE_RANK_LIST_REQ req)
	{
		CliProto.SC_STAGE_RANK_LIST_ACK ack = new CliProto.SC_STAGE_RANK_LIST_ACK();
		ack.m_RoleDBID = req.m_RoleDBID;
		lock (m_Server.m_StageClearTimes)
		{
			Dictionary<ulong, int> times;
			if (m_Server.m_StageClearTimes.TryGetValue(req.m_StageID, out times))
			{
				foreach (KeyValuePair<ulong, int> time in times)
				{
					if (ack.m_Count == ack.m_RankList.Length)
					{
						break;
					}
					HeaderProto.SS_STAGE_RANK rank = new HeaderProto.SS_STAGE_RANK();
					rank.m_RoleDBID = time.Key;
					rank.m_ClearTime = time.Value * 100;
					ack.m_RankList[ack.m_Count++] = rank;
				}
			}
		}
		Send(ack);
	}

	public static List<CliProto.SPortalAppearInfo> TownPortals()
	{
		List<CliProto.SPortalAppearInfo> portals = new List<CliProto.SPortalAppearInfo>();
		portals.Add(NewPortal(1, "Sunken Gate", "A rift to the drowned halls. Three may pass.", 101, 45, 1, 60));
		portals.Add(NewPortal(2, "Ember Door", "Heat pours from the crack. Only the seasoned return.", 102, 52, 30, 60));
		return portals;
	}

	static CliProto.SPortalAppearInfo NewPortal(int index, string title, string content, int sceneID, int posIndex, byte minLevel, byte maxLevel)
	{
		CliProto.SPortalAppearInfo portal = new CliProto.SPortalAppearInfo();
		portal.m_Index = index;
		GameServer.Copy(portal.m_Title, title);
		GameServer.Copy(portal.m_Content, content);
		portal.m_SceneID = sceneID;
		portal.m_PosIndex = posIndex;
		portal.m_MinLevel = minLevel;
		portal.m_MaxLevel = maxLevel;
		portal.m_MaxCount = 3;
		for (int i = 0; i < portal.m_Items.Length; i++)
		{
			portal.m_Items[i] = new HeaderProto.SBaseItemInfo();
		}
		return portal;
	}

	/// <summary>
	/// A role goes through a portal that is still open, fits its level range and has room; the
	/// portal counts it once, and everyone in the town is told the new count.
	/// </summary>
	void OnPortalEnter(CliProto.CS_PORTAL_ENTER_REQ req)
	{
		CliProto.SC_PORTAL_ENTER_ACK ack = new CliProto.SC_PORTAL_ENTER_ACK();
		ack.m_Index = req.m_Index;
		CliProto.SC_PORTAL_UPDATE update = null;
		List<ulong> roles = null;
		lock (m_Server.m_Portals)
		{
			CliProto.SPortalAppearInfo portal = m_Server.m_Portals.Find(p => p.m_Index == req.m_Index);
			if (portal == null)
			{
				ack.m_Result = ERR_PORTAL_GONE;
			}
			else if (m_Role.m_Level < portal.m_MinLevel || m_Role.m_Level > portal.m_MaxLevel)
			{
				ack.m_Result = ERR_PORTAL_LEVEL;
			}
			else if (m_Server.m_PortalRoles.TryGetValue(portal.m_Index, out roles) && roles.Contains(m_Role.m_DBRoleId))
			{
				ack.m_Result = ERR_PORTAL_JOINED;
			}
			else if (portal.m_CurCount >= portal.m_MaxCount)
			{
				ack.m_Result = ERR_PORTAL_FULL;
			}
			else
			{
				if (roles == null)
				{
					roles = new List<ulong>();
					m_Server.m_PortalRoles[portal.m_Index] = roles;
				}
				roles.Add(m_Role.m_DBRoleId);
				portal.m_CurCount++;
				update = new CliProto.SC_PORTAL_UPDATE();
				update.m_Index = portal.m_Index;
				update.m_CurCount = portal.m_CurCount;
				update.m_MaxCount = portal.m_MaxCount;
			}
		}
		Send(ack);
		if (update != null)
		{
			TellScene(update);
		}
	}
}
