// Stand-in for the game's server: party dungeons, PVP and the special modes, whose teams, queues and ranks the sessions share.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

/// <summary>
/// What one role keeps in the modes: the tries it has left and has bought today and its records.
/// </summary>
public class PartyPvpRole
{
	public int m_ChaosTimes = PartyPvpState.ChaosTimes;
	public int m_ChaosBuys;
	public int m_ChaosKill;
	public int m_ChaosCombo;
	public int m_ChaosPoint;
	public int m_SkyWars;
	public int m_SkyBuys;
	public bool[] m_Worshipped = new bool[HeaderProto.MAX_SKY_WORSHIP_RANK];
	public List<HeaderProto.SKYRANK> m_SkyRecords = new List<HeaderProto.SKYRANK>();
	public int m_TowerID = 1;
	public int m_TowerStars;
	public int m_TowerCount;
	public int m_TowerPassed;
	public int m_TowerBattleType;
	public List<int> m_TowerBuffs = new List<int>();
	public List<ulong> m_TowerRivals = new List<ulong>();
	public int m_Likes;
	public int m_FirstMeets;
	public int m_WorldBossFights;
	public int m_WorldBossDamage;
	public bool m_WorldBossIn;
}

/// <summary>
/// A party waiting for or playing its dungeon; the first member is the host.
/// </summary>
public class PartyTeam
{
	public ulong m_TeamID;
	public int m_SceneID;
	public bool m_Playing;
	public bool m_HostLeft;
	public bool m_Banner;
	public bool m_Hidden;
	public List<GameSession> m_Members = new List<GameSession>();
	public Dictionary<GameSession, int> m_Ready = new Dictionary<GameSession, int>();
	public Dictionary<GameSession, int> m_PaidRevives = new Dictionary<GameSession, int>();
	public List<GameSession> m_Entered = new List<GameSession>();
	public List<GameSession> m_Dead = new List<GameSession>();
	public HashSet<string> m_Liked = new HashSet<string>();
}

/// <summary>
/// A chaos battle under way: its fighters, each one's tally and rank, the ones that have loaded it
/// and its end.
/// </summary>
public class ChaosMatch
{
	public List<GameSession> m_Members = new List<GameSession>();
	public Dictionary<GameSession, HeaderProto.SChaosBattleData> m_Data = new Dictionary<GameSession, HeaderProto.SChaosBattleData>();
	public List<GameSession> m_Entered = new List<GameSession>();
	public DateTime m_End;
	public System.Threading.Timer m_Timer;
}

/// <summary>
/// The modes' state shared by the sessions of one server: the chaos queue, the parties and each
/// role's records. Every change is made under the lock of this object.
/// </summary>
public class PartyPvpState
{
	public const int ChaosTimes = 3;
	public const int ChaosMaxBuys = 5;
	public const int ChaosBuyCash = 20;
	public const int ChaosSceneTemplateID = 10;
	public const int MaxTeam = 3;
	public const int PayRevives = 2;
	public const int ReviveCash = 50;
	public const int ReviveSeconds = 15;
	public const int FirstMeetMax = 3;
	public const int FirstMeetItem = 1103;
	public const int FirstMeetCount = 2;
	public const int SkyMaxBuys = 10;
	public const int TowerFloors = 30;
	public const int TowerWinStars = 3;
	public const int TowerLost = 1;

	/// <summary>
	/// The kind of each floor of the fantasy tower, from the first (a box, then a buff, then a duel,
	/// over again), and the stars the three buffs of a buff floor cost.
	/// </summary>
	public static readonly int[] TowerTypes = { 1, 2, 0 };
	public static readonly int[] TowerBuffCosts = { 1, 2, 3 };

	public static int TowerType(int floor)
	{
		return TowerTypes[(floor - 1) % TowerTypes.Length];
	}
	public const int ChaosClosed = 1;
	public const int ChaosNoTimes = 2;

	/// <summary>
	/// The chaos battle's daily hours, minutes of the day in server time, both ends included.
	/// </summary>
	public int m_ChaosOpenMinute = 0;
	public int m_ChaosCloseMinute = 24 * 60 - 1;
	public int m_ChaosSeconds = 60;

	/// <summary>
	/// The world boss every town is told of: none (template 0, waiting) until one is set.
	/// </summary>
	public HeaderProto.SWorldBossInfo m_WorldBoss = new HeaderProto.SWorldBossInfo();
	public List<HeaderProto.SWBBulletScreen> m_WorldBossBullets = new List<HeaderProto.SWBBulletScreen>();

	/// <summary>
	/// The world boss of the first template is up, for the roles to enter.
	/// </summary>
	public PartyPvpState()
	{
		m_WorldBoss.m_WBTmpId = GameSession.WorldBossTemplate;
		m_WorldBoss.m_Status = (byte)eBoss.BS_On;
	}

	public Dictionary<ulong, PartyPvpRole> m_Roles = new Dictionary<ulong, PartyPvpRole>();
	public List<GameSession> m_ChaosQueue = new List<GameSession>();
	public List<GameSession> m_QuickQueue = new List<GameSession>();
	public List<ulong> m_SkyRanking = new List<ulong>();
	public Dictionary<ulong, PartyTeam> m_Teams = new Dictionary<ulong, PartyTeam>();
	public ulong m_NextTeamID = 1;
	public int m_NextChaosTeam = 1;

	public PartyPvpRole Role(ulong dbID)
	{
		PartyPvpRole role;
		if (!m_Roles.TryGetValue(dbID, out role))
		{
			role = new PartyPvpRole();
			m_Roles[dbID] = role;
		}
		return role;
	}

	public bool ChaosOpen(DateTime now)
	{
		int minute = now.Hour * 60 + now.Minute;
		return minute >= m_ChaosOpenMinute && minute <= m_ChaosCloseMinute;
	}
}

public partial class GameSession
{
	const int SkyRivals = 5;

	PartyTeam m_Team;
	ChaosMatch m_Chaos;
	PartyPvpState m_PartyPvp;

	PartyPvpState PartyPvp
	{
		get { return m_PartyPvp ?? (m_PartyPvp = m_Server.m_PartyPvp); }
	}

	/// <summary>
	/// The role's own state in the modes.
	/// </summary>
	PartyPvpRole ModeRole()
	{
		return PartyPvp.Role(m_Role.m_DBRoleId);
	}

	/// <summary>
	/// A role as the others see it: the stats its own session is given, under the same names, its
	/// score, the active skills its session is given (each its template, the skill table's uid,
	/// times 100 plus its level) and its records in the modes.
	/// </summary>
	HeaderProto.SRoleRsServerInfo RoleServerInfo(HeaderProto.SRoleInfo role)
	{
		CliProto.SC_SELF_BASE_PRO pro = BaseProperty(role);
		HeaderProto.SRoleRsServerInfo info = new HeaderProto.SRoleRsServerInfo();
		foreach (FieldInfo field in typeof(HeaderProto.SRoleBaseInfo).GetFields())
		{
			FieldInfo from = typeof(CliProto.SC_SELF_BASE_PRO).GetField(field.Name);
			if (from != null && from.FieldType == field.FieldType)
			{
				field.SetValue(info.m_BaseInfo, from.GetValue(pro));
			}
		}
		info.m_BaseInfo.m_SkinColor = role.m_SkinColor;
		info.m_BaseInfo.m_HairStyle = role.m_HairStyle;
		info.m_BaseInfo.m_FaceType = role.m_FaceType;
		info.m_BaseInfo.m_Attack = (uint)Score(pro);
		lock (Social.m_Lock)
		{
			info.m_BaseInfo.m_IsOnline = (byte)(Social.FindOnline(role.m_DBRoleId) != null ? 1 : 0);
		}
		foreach (Dictionary<string, string> skill in Table("skill").Values)
		{
			int job = Int(skill, "byJob");
			if ((job == 0 || job == role.m_BaseJob) && Int(skill, "byIsPassive") == 0 && Int(skill, "nLearnLevel") <= role.m_Level)
			{
				info.m_Skills.m_SkillsInfo[info.m_Skills.m_Count++] = new HeaderProto.SSkillInfo() { m_SkillID = (ushort)(Int(skill, "uid") * 100 + Int(skill, "byLevel")) };
			}
		}
		PartyPvpRole modes = PartyPvp.Role(role.m_DBRoleId);
		info.m_ChaosRank.m_TotalKill = modes.m_ChaosKill;
		info.m_ChaosRank.m_CombolKill = modes.m_ChaosCombo;
		return info;
	}

	/// <summary>
	/// A role's score as its own client shows it: its stats by the weights of the score table, in
	/// ten-thousandths.
	/// </summary>
	static int Score(CliProto.SC_SELF_BASE_PRO pro)
	{
		long score = 0;
		foreach (Dictionary<string, string> weights in Table("score").Values)
		{
			foreach (KeyValuePair<string, string> weight in weights)
			{
				score += Convert.ToInt64(typeof(CliProto.SC_SELF_BASE_PRO).GetField("m_" + weight.Key).GetValue(pro)) * int.Parse(weight.Value);
			}
		}
		return (int)(score / 10000);
	}

	/// <summary>
	/// A page of one of the rankings: the chaos battle's by kills, the roles' by power (GameSession.Rank).
	/// </summary>
	void OnRoleRank(CliProto.CS_ROLE_RANK_REQ msg)
	{
		CliProto.SC_ROLE_RANK_ACK ack = new CliProto.SC_ROLE_RANK_ACK();
		lock (PartyPvp)
		{
			ModeRole();
			List<ulong> ranking = msg.m_Req.m_RankType == (int)HeaderProto.ERankType.RANKTYPE_CHAOS ? ChaosRanking() : msg.m_Req.m_RankType == (int)HeaderProto.ERankType.RANKTYPE_ATTACK ? AttackRanking() : SkyPage(msg.m_Req.m_RankType);
			for (int i = msg.m_Req.m_Page * HeaderProto.MAX_RANK_PAGE_COUNT; i < ranking.Count && ack.m_Ack.m_RankCount < HeaderProto.MAX_RANK_PAGE_COUNT; i++)
			{
				HeaderProto.SRoleInfo role = FindRole(ranking[i]);
				if (role != null)
				{
					HeaderProto.SRankRole row = new HeaderProto.SRankRole();
					row.m_RoleInfo = RoleServerInfo(role);
					row.m_RoleInfo.m_SkyRank.m_Rank = PartyPvp.m_SkyRanking.IndexOf(role.m_DBRoleId) + 1;
					ack.m_Ack.m_Rank[ack.m_Ack.m_RankCount++] = row;
				}
			}
		}
		Send(ack);
		if (msg.m_Req.m_RankType == (int)HeaderProto.ERankType.RANKTYPE_SKYRANK_WAR)
		{
			lock (PartyPvp)
			{
				SendSkySelf();
			}
		}
	}

	/// <summary>
	/// Every role of the server is in the world heroes' ranking, a new one in the last place. A
	/// role's rivals are the roles just above it, or just below when it leads, itself last; the
	/// worshipped are the first three.
	/// </summary>
	List<ulong> SkyPage(int rankType)
	{
		List<ulong> ranking = PartyPvp.m_SkyRanking;
		foreach (HeaderProto.SRoleInfo role in m_Server.AllRoles(m_Login.m_ServerID))
		{
			if (!ranking.Contains(role.m_DBRoleId))
			{
				ranking.Add(role.m_DBRoleId);
			}
		}
		if (rankType == (int)HeaderProto.ERankType.RANKTYPE_SKYRANK_TOP)
		{
			return ranking;
		}
		if (rankType == (int)HeaderProto.ERankType.RANKTYPE_SKYRANK_WORSHIP)
		{
			return ranking.GetRange(0, Math.Min(HeaderProto.MAX_SKY_WORSHIP_RANK, ranking.Count));
		}
		if (rankType != (int)HeaderProto.ERankType.RANKTYPE_SKYRANK_WAR)
		{
			return new List<ulong>();
		}
		int self = ranking.IndexOf(m_Role.m_DBRoleId);
		int first = Math.Max(0, Math.Min(self - (SkyRivals - 1), ranking.Count - SkyRivals));
		List<ulong> rivals = ranking.GetRange(first, Math.Min(SkyRivals, ranking.Count - first));
		rivals.Remove(m_Role.m_DBRoleId);
		rivals.Add(m_Role.m_DBRoleId);
		return rivals;
	}

	/// <summary>
	/// The role's own world hero day: fights used of the day's, buys, and whom it may still worship.
	/// </summary>
	void SendSkySelf()
	{
		PartyPvpRole role = ModeRole();
		CliProto.CS_SKY_RANK_SELF_NTF ntf = new CliProto.CS_SKY_RANK_SELF_NTF();
		SkyWar(role, ntf.m_War);
		ntf.m_Worship.m_Count = Math.Min(HeaderProto.MAX_SKY_WORSHIP_RANK, PartyPvp.m_SkyRanking.Count);
		for (int i = 0; i < ntf.m_Worship.m_Count; i++)
		{
			ntf.m_Worship.m_Worships[i] = new HeaderProto.SKYWORSHIP();
			ntf.m_Worship.m_Worships[i].m_Rank = i;
			ntf.m_Worship.m_Worships[i].m_CanWorship = (byte)(role.m_Worshipped[i] ? 0 : 1);
		}
		Send(ntf);
	}

	static void SkyWar(PartyPvpRole role, HeaderProto.SKYWAR war)
	{
		war.m_Count = role.m_SkyWars;
		war.m_MaxCount = HeaderProto.MAX_SKY_WAR_COUNT + role.m_SkyBuys;
		war.m_BuyCount = PartyPvpState.SkyMaxBuys - role.m_SkyBuys;
		war.m_CurBuyCount = role.m_SkyBuys;
	}

	void OnSkyRecord()
	{
		CliProto.SC_SKY_RANK_RECORD_NTF ntf = new CliProto.SC_SKY_RANK_RECORD_NTF();
		lock (PartyPvp)
		{
			foreach (HeaderProto.SKYRANK record in ModeRole().m_SkyRecords)
			{
				ntf.m_Sky.m_Sky[ntf.m_Sky.m_Count++] = record;
			}
		}
		Send(ntf);
	}

	/// <summary>
	/// Each of the first three may be worshipped once a day.
	/// </summary>
	void OnSkyWorship(CliProto.CS_SKY_RANK_WORSHIP_RPT msg)
	{
		lock (PartyPvp)
		{
			PartyPvpRole role = ModeRole();
			if (msg.m_Rank >= 0 && msg.m_Rank < Math.Min(HeaderProto.MAX_SKY_WORSHIP_RANK, PartyPvp.m_SkyRanking.Count))
			{
				role.m_Worshipped[msg.m_Rank] = true;
			}
			SendSkySelf();
		}
	}

	/// <summary>
	/// A challenge of a rival still at the place the role saw, with a fight left, brings the
	/// rival's stored role to fight.
	/// </summary>
	void OnSkyWar(CliProto.CS_SKY_RANK_WAR_REQ msg)
	{
		CliProto.SC_SKY_RANK_WAR_ACK ack = new CliProto.SC_SKY_RANK_WAR_ACK();
		lock (PartyPvp)
		{
			PartyPvpRole role = ModeRole();
			HeaderProto.SRoleInfo enemy = FindRole(msg.m_Enemy);
			if (enemy == null)
			{
				ack.m_Error = (int)HeaderProto.ESkyError.SKYERROR_NODATA;
			}
			else if (PartyPvp.m_SkyRanking.IndexOf(msg.m_Enemy) != msg.m_Rank)
			{
				ack.m_Error = (int)HeaderProto.ESkyError.SKYERROR_RANKCHANGE;
			}
			else if (role.m_SkyWars >= HeaderProto.MAX_SKY_WAR_COUNT + role.m_SkyBuys)
			{
				ack.m_Error = (int)HeaderProto.ESkyError.SKYERROR_NOCOUNT;
			}
			else
			{
				role.m_SkyWars++;
				ack.m_Enemy = RoleServerInfo(enemy);
				ack.m_Enemy.m_SkyRank.m_Rank = msg.m_Rank + 1;
			}
			SkyWar(role, ack.m_War);
		}
		Send(ack);
	}

	/// <summary>
	/// A won challenge of a rival ranked higher swaps their places; both keep a record of it.
	/// </summary>
	void OnSkyWarResult(CliProto.CS_SKY_RANK_WAR_RESULT_RPT msg)
	{
		lock (PartyPvp)
		{
			HeaderProto.SRoleInfo enemy = FindRole(msg.m_Enemy);
			List<ulong> ranking = PartyPvp.m_SkyRanking;
			int self = ranking.IndexOf(m_Role.m_DBRoleId);
			int rival = ranking.IndexOf(msg.m_Enemy);
			if (enemy == null || self < 0 || rival < 0)
			{
				return;
			}
			bool won = msg.m_Result.m_Result == 0;
			int change = won && rival < self ? self - rival : 0;
			if (change > 0)
			{
				ranking[rival] = m_Role.m_DBRoleId;
				ranking[self] = msg.m_Enemy;
			}
			uint now = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			SkyRecord(ModeRole(), enemy, HeaderProto.ESkyWarType.SKYWARTYPE_WAR_ATT, won ? 0 : 1, change, now);
			SkyRecord(PartyPvp.Role(msg.m_Enemy), m_Role, HeaderProto.ESkyWarType.SKYWARTYPE_WAR_DEF, won ? 1 : 0, -change, now);
		}
	}

	/// <summary>
	/// A role's floor of the fantasy tower: on a duel floor the three rivals it may fight are other
	/// roles of the server, mirrored from their stored stats.
	/// </summary>
	HeaderProto.SFMTowerBattleInfo TowerFloor(PartyPvpRole role)
	{
		HeaderProto.SFMTowerBattleInfo floor = new HeaderProto.SFMTowerBattleInfo();
		floor.m_TowerID = role.m_TowerID;
		floor.m_BattleType = role.m_TowerBattleType;
		floor.m_Count = role.m_TowerCount;
		floor.m_Passed = role.m_TowerPassed;
		if (PartyPvpState.TowerType(role.m_TowerID) == 0)
		{
			foreach (ulong rival in role.m_TowerRivals)
			{
				HeaderProto.SRoleInfo other = FindRole(rival);
				HeaderProto.SFMTowerBattleRole battle = new HeaderProto.SFMTowerBattleRole();
				battle.m_RoleDBID = rival;
				battle.m_RoleName = (byte[])other.m_RoleName.Clone();
				floor.m_BattleRoles[floor.m_BattleRoleCount++] = battle;
			}
		}
		return floor;
	}

	void OnTowerInfo()
	{
		CliProto.SC_FMTOWER_INFO_ACK ack = new CliProto.SC_FMTOWER_INFO_ACK();
		lock (PartyPvp)
		{
			PartyPvpRole role = ModeRole();
			ack.m_CurCount = role.m_TowerID - 1;
			ack.m_Stars = role.m_TowerStars;
			ack.m_BuffCount = role.m_TowerBuffs.Count;
			role.m_TowerBuffs.CopyTo(ack.m_Buff);
			ack.m_Cur = TowerFloor(role);
			for (int i = 0; i < ack.m_Pass.Length; i++)
			{
				ack.m_Pass[i] = new HeaderProto.SFMTowerBattleInfo();
				ack.m_Reset[i] = new HeaderProto.SFMTowerBattleInfo();
			}
		}
		Send(ack);
	}

	/// <summary>
	/// Opening the role's floor picks the rivals of a duel floor: the roles ranked just above it in
	/// the world heroes, and its own mirror for those missing.
	/// </summary>
	void OnTowerOpenLevel(CliProto.CS_FMTOWER_OPENLEVEL_REQ msg)
	{
		CliProto.SC_FMTOWER_OPENLEVEL_ACK ack = new CliProto.SC_FMTOWER_OPENLEVEL_ACK();
		lock (PartyPvp)
		{
			PartyPvpRole role = ModeRole();
			if (msg.m_TowerID != role.m_TowerID)
			{
				ack.m_Result = 1;
			}
			else if (PartyPvpState.TowerType(role.m_TowerID) == 0 && role.m_TowerRivals.Count == 0)
			{
				List<ulong> rivals = SkyPage((int)HeaderProto.ERankType.RANKTYPE_SKYRANK_WAR);
				rivals.Remove(m_Role.m_DBRoleId);
				rivals.Reverse();
				role.m_TowerRivals.AddRange(rivals.GetRange(0, Math.Min(HeaderProto.MAX_FMTOWER_BATTLE_ROLE_COUNT, rivals.Count)));
				while (role.m_TowerRivals.Count < HeaderProto.MAX_FMTOWER_BATTLE_ROLE_COUNT)
				{
					role.m_TowerRivals.Add(m_Role.m_DBRoleId);
				}
			}
			ack.m_Cur = TowerFloor(role);
		}
		Send(ack);
	}

	/// <summary>
	/// The scene type of the tower's duel level ($SealTower_1F) in the client's scene table.
	/// </summary>
	const int TowerScene = 12;

	/// <summary>
	/// A duel floor takes the role out of the town into the tower's level, as a stage does.
	/// </summary>
	void OnTowerEnterLevel(CliProto.CS_FMTOWER_ENTERLEVEL_REQ msg)
	{
		CliProto.SC_FMTOWER_ENTERLEVEL_ACK ack = new CliProto.SC_FMTOWER_ENTERLEVEL_ACK();
		lock (PartyPvp)
		{
			PartyPvpRole role = ModeRole();
			int type = PartyPvpState.TowerType(role.m_TowerID);
			if (msg.m_TowerID != role.m_TowerID || (type == 2 && (msg.m_BattleType < 0 || msg.m_BattleType >= PartyPvpState.TowerBuffCosts.Length || PartyPvpState.TowerBuffCosts[msg.m_BattleType] > role.m_TowerStars)))
			{
				ack.m_Result = 1;
			}
			else
			{
				role.m_TowerBattleType = msg.m_BattleType;
				if (type == 0)
				{
					m_SceneType = TowerScene;
				}
			}
			ack.m_IsSaoDang = msg.m_IsSaoDang;
		}
		Send(ack);
	}

	/// <summary>
	/// A duel won passes the floor and gives its stars; a buff bought costs its stars; a box opened
	/// counts. A duel lost leaves the floor as it was.
	/// </summary>
	void OnTowerResult(CliProto.CS_FMTOWER_RESULT_REQ msg)
	{
		CliProto.SC_FMTOWER_RESULT_ACK ack = new CliProto.SC_FMTOWER_RESULT_ACK();
		ack.m_Items = new HeaderProto.SXITEMS();
		lock (PartyPvp)
		{
			PartyPvpRole role = ModeRole();
			int type = PartyPvpState.TowerType(role.m_TowerID);
			if (type == 0 && msg.m_Result != PartyPvpState.TowerLost)
			{
				role.m_TowerPassed = 1;
				role.m_TowerCount++;
				role.m_TowerStars += PartyPvpState.TowerWinStars;
				ack.m_CurGetStar = PartyPvpState.TowerWinStars;
			}
			else if (type == 2)
			{
				role.m_TowerStars -= PartyPvpState.TowerBuffCosts[role.m_TowerBattleType];
				role.m_TowerBuffs.Clear();
				role.m_TowerBuffs.Add(role.m_TowerBattleType);
				role.m_TowerPassed = 1;
			}
			else if (type == 1)
			{
				role.m_TowerCount++;
				role.m_TowerPassed = 1;
			}
			ack.m_Cur = TowerFloor(role);
		}
		Send(ack);
	}

	/// <summary>
	/// Only a passed duel floor, or a buff or box floor, opens the next floor.
	/// </summary>
	void OnTowerStepNext()
	{
		CliProto.SC_FMTOWER_STEP_NEXT_ACK ack = new CliProto.SC_FMTOWER_STEP_NEXT_ACK();
		lock (PartyPvp)
		{
			PartyPvpRole role = ModeRole();
			if ((PartyPvpState.TowerType(role.m_TowerID) == 0 && role.m_TowerPassed == 0) || role.m_TowerID >= PartyPvpState.TowerFloors)
			{
				ack.m_Result = 1;
			}
			else
			{
				role.m_TowerID++;
				role.m_TowerCount = 0;
				role.m_TowerPassed = 0;
				role.m_TowerBattleType = 0;
				role.m_TowerRivals.Clear();
			}
			ack.m_Cur = TowerFloor(role);
		}
		Send(ack);
	}

	/// <summary>
	/// Another role as the client shows it, from its stored stats: a tower rival to mirror, or the
	/// role tip of a player.
	/// </summary>
	void OnRoleInfo(CliProto.CS_ROLE_INF_REQ msg)
	{
		CliProto.SC_ROLE_INF_ACK ack = new CliProto.SC_ROLE_INF_ACK();
		ack.m_Ack.m_ReqType = msg.m_Req.m_ReqType;
		lock (PartyPvp)
		{
			HeaderProto.SRoleInfo role = FindRole(msg.m_Req.m_RoleId);
			if (role == null)
			{
				ack.m_Ack.m_Result = 1;
			}
			else
			{
				ack.m_Ack.m_Info = RoleServerInfo(role);
				FillEquip(ack.m_Ack.m_Info.m_Equip, role);
			}
		}
		Send(ack);
	}

	static void SkyRecord(PartyPvpRole role, HeaderProto.SRoleInfo other, HeaderProto.ESkyWarType type, int result, int change, uint time)
	{
		HeaderProto.SKYRANK record = new HeaderProto.SKYRANK();
		record.m_DBID = other.m_DBRoleId;
		record.m_Name = (byte[])other.m_RoleName.Clone();
		record.m_WarType = (int)type;
		record.m_WarResult = result;
		record.m_WarTime = time;
		record.m_Rank = change;
		role.m_SkyRecords.Add(record);
		if (role.m_SkyRecords.Count > HeaderProto.MAX_SKYRANK_COUNT)
		{
			role.m_SkyRecords.RemoveAt(0);
		}
	}

	/// <summary>
	/// A role whose session has ended is offline: it leaves its party and the chaos queue.
	/// </summary>
	void OnClosedPartyPvp()
	{
		if (m_Role == null)
		{
			return;
		}
		lock (PartyPvp)
		{
			LeaveTeam(true);
			PartyPvp.m_ChaosQueue.Remove(this);
			PartyPvp.m_QuickQueue.Remove(this);
			LeaveChaos();
		}
	}

	/// <summary>
	/// The tries left that the activity cards count: the chaos battle's, the world heroes' fights,
	/// and the fantasy tower's one climb until its last floor is passed.
	/// </summary>
	void OnActivityTimes()
	{
		CliProto.SC_ACTIVITY_TIMES_INFO_ACK ack = new CliProto.SC_ACTIVITY_TIMES_INFO_ACK();
		lock (PartyPvp)
		{
			PartyPvpRole role = ModeRole();
			ack.m_Chaos.m_AvailableTimes = role.m_ChaosTimes;
			ack.m_Chaos.m_Buys = role.m_ChaosBuys;
			ack.m_SkyRank.m_AvailableTimes = HeaderProto.MAX_SKY_WAR_COUNT + role.m_SkyBuys - role.m_SkyWars;
			ack.m_SkyRank.m_Buys = role.m_SkyBuys;
			ack.m_FMTower.m_AvailableTimes = role.m_TowerID >= PartyPvpState.TowerFloors && role.m_TowerPassed != 0 ? 0 : 1;
			ack.m_WorldBoss.m_AvailableTimes = WorldBossTimes() - role.m_WorldBossFights;
		}
		Send(ack);
	}

	void OnChaosInfo()
	{
		CliProto.SC_CHAOS_INFO_ACK ack = new CliProto.SC_CHAOS_INFO_ACK();
		DateTime today = DateTime.UtcNow.Date;
		lock (PartyPvp)
		{
			PartyPvpRole role = ModeRole();
			ack.m_Info.m_OpenTime = (ulong)new DateTimeOffset(today.AddMinutes(PartyPvp.m_ChaosOpenMinute)).ToUnixTimeSeconds();
			ack.m_Info.m_CloseTime = (ulong)new DateTimeOffset(today.AddMinutes(PartyPvp.m_ChaosCloseMinute)).ToUnixTimeSeconds();
			ack.m_Info.m_Rank = ChaosRanking().IndexOf(m_Role.m_DBRoleId);
			ack.m_Info.m_TotalKill = role.m_ChaosKill;
			ack.m_Info.m_MaxCombolKill = role.m_ChaosCombo;
			ack.m_Info.m_MaxPoint = role.m_ChaosPoint;
			ack.m_Info.m_AvaTimes = role.m_ChaosTimes;
			ack.m_Info.m_AvaBuyTimes = PartyPvpState.ChaosMaxBuys - role.m_ChaosBuys;
		}
		Send(ack);
	}

	void OnWorldBossInfo()
	{
		CliProto.SC_WB_INFO_REFRESH_ACK ack = new CliProto.SC_WB_INFO_REFRESH_ACK();
		lock (PartyPvp)
		{
			ack.m_Info.m_WBTmpId = PartyPvp.m_WorldBoss.m_WBTmpId;
			ack.m_Info.m_Status = PartyPvp.m_WorldBoss.m_Status;
			ack.m_Info.m_ReliveTime = PartyPvp.m_WorldBoss.m_ReliveTime;
		}
		Send(ack);
	}

	/// <summary>
	/// The roles that have played the chaos battle, most kills first.
	/// </summary>
	List<ulong> ChaosRanking()
	{
		List<ulong> ranking = new List<ulong>(PartyPvp.m_Roles.Keys);
		ranking.Sort((a, b) => PartyPvp.Role(b).m_ChaosKill.CompareTo(PartyPvp.Role(a).m_ChaosKill));
		return ranking;
	}

	/// <summary>
	/// A role with tries left joins the queue while the battle is open; two queued roles start a
	/// match together, each paying a try.
	/// </summary>
	void OnChaosApply()
	{
		CliProto.SC_CHAOS_APPLY_ACK ack = new CliProto.SC_CHAOS_APPLY_ACK();
		List<GameSession> match = null;
		lock (PartyPvp)
		{
			PartyPvpRole role = ModeRole();
			if (!PartyPvp.ChaosOpen(DateTime.UtcNow))
			{
				ack.m_Result = PartyPvpState.ChaosClosed;
			}
			else if (role.m_ChaosTimes <= 0)
			{
				ack.m_Result = PartyPvpState.ChaosNoTimes;
			}
			else if (!PartyPvp.m_ChaosQueue.Contains(this))
			{
				PartyPvp.m_ChaosQueue.Add(this);
				if (PartyPvp.m_ChaosQueue.Count >= 2)
				{
					match = new List<GameSession>(PartyPvp.m_ChaosQueue);
					PartyPvp.m_ChaosQueue.Clear();
					foreach (GameSession member in match)
					{
						PartyPvp.Role(member.m_Role.m_DBRoleId).m_ChaosTimes--;
					}
				}
			}
		}
		Send(ack);
		if (match != null)
		{
			StartChaos(match);
		}
	}

	void StartChaos(List<GameSession> match)
	{
		CliProto.SC_CHAOS_START_NTF start = new CliProto.SC_CHAOS_START_NTF();
		start.m_TeamID = PartyPvp.m_NextChaosTeam++;
		start.m_SceneID = (uint)start.m_TeamID;
		start.m_SceneTemplateID = PartyPvpState.ChaosSceneTemplateID;
		ChaosMatch chaos = new ChaosMatch();
		chaos.m_End = DateTime.UtcNow.AddSeconds(PartyPvp.m_ChaosSeconds);
		start.m_StopTime = (ulong)new DateTimeOffset(chaos.m_End).ToUnixTimeMilliseconds();
		lock (PartyPvp)
		{
			foreach (GameSession member in match)
			{
				member.LeaveChaos();
				member.m_Chaos = chaos;
				chaos.m_Members.Add(member);
				chaos.m_Data[member] = new HeaderProto.SChaosBattleData();
			}
			chaos.m_Timer = new System.Threading.Timer(o => EndChaos(chaos), null, PartyPvp.m_ChaosSeconds * 1000, System.Threading.Timeout.Infinite);
		}
		foreach (GameSession member in match)
		{
			member.Tell(start);
		}
	}

	/// <summary>
	/// The fighters by score, then by kills; a fighter's rank is its place here.
	/// </summary>
	static List<GameSession> ChaosRanks(ChaosMatch chaos)
	{
		List<GameSession> ranks = chaos.m_Members.OrderByDescending(m => chaos.m_Data[m].m_Point).ThenByDescending(m => chaos.m_Data[m].m_Kill).ToList();
		for (int i = 0; i < ranks.Count; i++)
		{
			chaos.m_Data[ranks[i]].m_Rank = i;
		}
		return ranks;
	}

	/// <summary>
	/// A fighter that has loaded the battle is told its end and its tally; loading another scene
	/// after it leaves the battle.
	/// </summary>
	void EnterChaos()
	{
		if (m_Chaos.m_Entered.Contains(this))
		{
			LeaveChaos();
			return;
		}
		m_Chaos.m_Entered.Add(this);
		ChaosRanks(m_Chaos);
		CliProto.SC_CHAOS_TIME_INFO_NTF time = new CliProto.SC_CHAOS_TIME_INFO_NTF();
		time.m_Type = 2;
		time.m_Time = (ulong)new DateTimeOffset(m_Chaos.m_End).ToUnixTimeMilliseconds();
		Send(time);
		CliProto.SC_CHAOS_BATTLE_DATA_NTF data = new CliProto.SC_CHAOS_BATTLE_DATA_NTF();
		data.m_Info = m_Chaos.m_Data[this];
		Send(data);
	}

	void LeaveChaos()
	{
		if (m_Chaos != null)
		{
			m_Chaos.m_Members.Remove(this);
			m_Chaos = null;
		}
	}

	/// <summary>
	/// At its end the battle ranks the fighters still in it, tells each of them the whole ranking and
	/// keeps each one's kills, best combo and best score in its records.
	/// </summary>
	void EndChaos(ChaosMatch chaos)
	{
		CliProto.SC_CHAOS_RESULT_NTF result = new CliProto.SC_CHAOS_RESULT_NTF();
		List<GameSession> ranks;
		lock (PartyPvp)
		{
			ranks = ChaosRanks(chaos);
			foreach (GameSession member in ranks)
			{
				HeaderProto.SChaosBattleData data = chaos.m_Data[member];
				HeaderProto.SChaosResultData line = new HeaderProto.SChaosResultData();
				line.m_RoleId = member.m_Role.m_DBRoleId;
				line.m_Name = (byte[])member.m_Role.m_RoleName.Clone();
				line.m_Job = member.m_Role.m_Job;
				line.m_Level = member.m_Role.m_Level;
				line.m_Rank = data.m_Rank;
				line.m_Kill = data.m_Kill;
				line.m_MaxCombolKill = data.m_CombolKill;
				line.m_Point = data.m_Point;
				result.m_Result[result.m_Count++] = line;
				PartyPvpRole role = PartyPvp.Role(member.m_Role.m_DBRoleId);
				role.m_ChaosKill += data.m_Kill;
				role.m_ChaosCombo = Math.Max(role.m_ChaosCombo, data.m_CombolKill);
				role.m_ChaosPoint = Math.Max(role.m_ChaosPoint, data.m_Point);
				member.m_Chaos = null;
			}
			chaos.m_Timer.Dispose();
		}
		foreach (GameSession member in ranks)
		{
			member.Tell(result);
		}
	}

	/// <summary>
	/// Bought tries are added to the tries left for their crystals, up to the buys the day allows.
	/// </summary>
	void OnChaosBuyTimes(CliProto.CS_CHAOS_BUY_TIMES_REQ msg)
	{
		CliProto.SC_CHAOS_BUY_TIMES_ACK ack = new CliProto.SC_CHAOS_BUY_TIMES_ACK();
		lock (PartyPvp)
		{
			PartyPvpRole role = ModeRole();
			if (msg.m_BuyTimes <= 0 || role.m_ChaosBuys + msg.m_BuyTimes > PartyPvpState.ChaosMaxBuys || CanPay((int)HeaderProto.ECostType.ECostType_Cash, PartyPvpState.ChaosBuyCash * msg.m_BuyTimes, 0) != SHOP_OK)
			{
				ack.m_Result = 1;
			}
			else
			{
				Pay((int)HeaderProto.ECostType.ECostType_Cash, PartyPvpState.ChaosBuyCash * msg.m_BuyTimes, 0);
				role.m_ChaosBuys += msg.m_BuyTimes;
				role.m_ChaosTimes += msg.m_BuyTimes;
			}
			ack.m_Times = role.m_ChaosTimes;
			ack.m_Buys = role.m_ChaosBuys;
		}
		Send(ack);
	}

	void OnChaosCancelApply()
	{
		CliProto.SC_CHAOS_CANCLE_APPLY_ACK ack = new CliProto.SC_CHAOS_CANCLE_APPLY_ACK();
		lock (PartyPvp)
		{
			ModeRole();
			if (!PartyPvp.m_ChaosQueue.Remove(this))
			{
				ack.m_Result = 1;
			}
		}
		Send(ack);
	}

	void OnTeamCreate(CliProto.CS_TEAM_CREATE_REQ msg)
	{
		lock (PartyPvp)
		{
			ModeRole();
			LeaveTeam();
			PartyTeam team = new PartyTeam();
			team.m_TeamID = PartyPvp.m_NextTeamID++;
			team.m_SceneID = msg.m_SceneID;
			PartyPvp.m_Teams[team.m_TeamID] = team;
			JoinTeam(team);
		}
	}

	/// <summary>
	/// The parties still gathering, each with its host's name and how full it is.
	/// </summary>
	void OnTeamList()
	{
		CliProto.SC_TEAM_LIST_ACK ack = new CliProto.SC_TEAM_LIST_ACK();
		lock (PartyPvp)
		{
			ModeRole();
			foreach (PartyTeam team in PartyPvp.m_Teams.Values)
			{
				if (team.m_Playing || team.m_HostLeft || ack.m_Count >= ack.m_List.Length)
				{
					continue;
				}
				if (team.m_Hidden && team != m_Team)
				{
					continue;
				}
				HeaderProto.SSimpleTeamInfo info = new HeaderProto.SSimpleTeamInfo();
				info.m_TeamID = team.m_TeamID;
				info.m_SceneID = team.m_SceneID;
				info.m_CurCount = team.m_Members.Count;
				info.m_MaxCount = PartyPvpState.MaxTeam;
				GameServer.Copy(info.m_RoleName, GameServer.Text(team.m_Members[0].m_Role.m_RoleName));
				ack.m_List[ack.m_Count++] = info;
			}
		}
		Send(ack);
	}

	/// <summary>
	/// A party with room that has not started takes the role; a full one refuses it.
	/// </summary>
	void OnTeamEnter(CliProto.CS_TEAM_ENTER_REQ msg)
	{
		lock (PartyPvp)
		{
			ModeRole();
			PartyTeam team;
			if (!PartyPvp.m_Teams.TryGetValue(msg.m_TeamID, out team) || team.m_Playing || team.m_HostLeft || team.m_Members.Count >= PartyPvpState.MaxTeam || team == m_Team)
			{
				return;
			}
			LeaveTeam();
			JoinTeam(team);
		}
	}

	void JoinTeam(PartyTeam team)
	{
		m_Team = team;
		PartyPvp.m_QuickQueue.Remove(this);
		team.m_Members.Add(this);
		team.m_Ready[this] = (int)CliProto.TeamMsg.TMS_NOMAL;
		CliProto.SC_TEAM_ENTER_NTF enter = new CliProto.SC_TEAM_ENTER_NTF();
		enter.m_SceneID = team.m_SceneID;
		enter.m_TeamID = team.m_TeamID;
		Send(enter);
		BroadcastTeam(team);
	}

	void OnTeamLeave()
	{
		lock (PartyPvp)
		{
			LeaveTeam();
		}
	}

	void OnTeamReadyStatus(CliProto.CS_TEAM_READYSTATUS_NTF msg)
	{
		lock (PartyPvp)
		{
			if (m_Team == null)
			{
				return;
			}
			m_Team.m_Ready[this] = msg.m_Status;
			CliProto.SC_TEAM_READYSTATUS_NTF ntf = new CliProto.SC_TEAM_READYSTATUS_NTF();
			ntf.m_RoleID = m_Role.m_DBRoleId;
			ntf.m_Status = msg.m_Status;
			foreach (GameSession member in m_Team.m_Members)
			{
				member.Tell(ntf);
			}
		}
	}

	/// <summary>
	/// The host starts the dungeon for the whole party; every member is sent into its instance.
	/// </summary>
	void OnTeamStart(CliProto.CS_TEAM_STARTGAME_REQ msg)
	{
		lock (PartyPvp)
		{
			PartyTeam team = m_Team;
			if (team == null || team.m_Members[0] != this || team.m_HostLeft || team.m_Playing)
			{
				return;
			}
			team.m_Playing = true;
			CliProto.SC_TEAM_STARTGAME_NTF ntf = new CliProto.SC_TEAM_STARTGAME_NTF();
			ntf.m_SceneID = team.m_SceneID;
			ntf.m_TeamID = team.m_TeamID;
			ntf.m_InstanceID = team.m_TeamID;
			ntf.m_Monsters.m_Count = team.m_Members.Count;
			for (int i = 0; i < team.m_Members.Count; i++)
			{
				CliProto.TEAM_ROLE_MONSTER monsters = new CliProto.TEAM_ROLE_MONSTER();
				monsters.m_RoleName = (byte[])team.m_Members[i].m_Role.m_RoleName.Clone();
				ntf.m_Monsters.m_Monsters[i] = monsters;
			}
			foreach (GameSession member in team.m_Members)
			{
				member.Tell(ntf);
			}
		}
	}

	/// <summary>
	/// A member has loaded the party's dungeon, which the party is told; once all have, the fight
	/// starts for every one.
	/// </summary>
	void OnEnterScenePartyPvp()
	{
		lock (PartyPvp)
		{
			if (m_Chaos != null)
			{
				EnterChaos();
			}
			if (m_Team == null || !m_Team.m_Playing || m_Team.m_Entered.Contains(this))
			{
				return;
			}
			m_Team.m_Entered.Add(this);
			foreach (GameSession member in m_Team.m_Members)
			{
				member.Tell(new CliProto.SC_TEAM_LOADINFO_NTF() { m_RoleID = m_Role.m_DBRoleId });
			}
			if (m_Team.m_Entered.Count < m_Team.m_Members.Count)
			{
				return;
			}
			foreach (GameSession member in m_Team.m_Members)
			{
				member.Tell(new CliProto.SC_TEAM_PLAYGAME_NTF());
			}
		}
	}

	/// <summary>
	/// A member's dungeon won ends it for the whole party: each member gets the level's experience
	/// and its drops into the bag, then the end; the party is back in its lobby. A member fallen is
	/// told to the party and may revive for a while; when all have fallen the party has lost.
	/// </summary>
	void OnTeamLevelResult(CliProto.CS_LEVEL_RESULT_NTF msg)
	{
		lock (PartyPvp)
		{
			PartyTeam team = m_Team;
			if (team == null || !team.m_Playing)
			{
				return;
			}
			if (msg.m_Result != 0)
			{
				TeamMemberFell(team);
				return;
			}
			team.m_Playing = false;
			team.m_Entered.Clear();
			team.m_Dead.Clear();
			int levelID = Int(Table("copy"), team.m_SceneID, "LevelID");
			foreach (GameSession member in team.m_Members)
			{
				member.EndTeamGame(levelID, team);
			}
		}
	}

	void TeamMemberFell(PartyTeam team)
	{
		if (!team.m_Dead.Contains(this))
		{
			team.m_Dead.Add(this);
		}
		CliProto.SC_TEAM_KILL_NTF kill = new CliProto.SC_TEAM_KILL_NTF();
		kill.m_KilledUID = m_Role.m_DBRoleId;
		foreach (GameSession member in team.m_Members)
		{
			member.Tell(kill);
		}
		if (team.m_Dead.Count < team.m_Members.Count)
		{
			Send(new CliProto.SC_TEAM_RESURRECT_VALID_TIME_NTF() { m_TimeSec = PartyPvpState.ReviveSeconds });
			return;
		}
		team.m_Playing = false;
		team.m_Entered.Clear();
		team.m_Dead.Clear();
		CliProto.SC_TEAM_ENGGAME_NTF end = new CliProto.SC_TEAM_ENGGAME_NTF();
		end.m_Error = 1;
		end.m_SceneID = team.m_SceneID;
		end.m_TeamID = team.m_TeamID;
		end.m_InstanceID = team.m_TeamID;
		foreach (GameSession member in team.m_Members)
		{
			member.Tell(end);
		}
	}

	/// <summary>
	/// The dungeon's end for this member: the level's experience and one of each of its drops, and
	/// the first-meet event's reward for each of the role's first party clears.
	/// </summary>
	void EndTeamGame(int levelID, PartyTeam team)
	{
		PartyPvpRole role = ModeRole();
		CliProto.SC_TEAM_FIRST_MEET_REWARD_NTF meet = new CliProto.SC_TEAM_FIRST_MEET_REWARD_NTF();
		if (role.m_FirstMeets < PartyPvpState.FirstMeetMax)
		{
			role.m_FirstMeets++;
			meet.m_Rewards[meet.m_Count++] = new CliProto.SFirstMeetReward() { m_CurCount = (byte)role.m_FirstMeets, m_MaxCount = PartyPvpState.FirstMeetMax, m_ItemID = PartyPvpState.FirstMeetItem, m_ItemCount = PartyPvpState.FirstMeetCount };
		}
		for (int i = meet.m_Count; i < meet.m_Rewards.Length; i++)
		{
			meet.m_Rewards[i] = new CliProto.SFirstMeetReward();
		}
		CliProto.SC_TEAM_ENDGAME_DROP_NTF drop = new CliProto.SC_TEAM_ENDGAME_DROP_NTF();
		drop.m_Exp = LevelDrops(levelID, drop.m_DropInfo, out drop.m_Count);
		CliProto.SC_TEAM_ENGGAME_NTF end = new CliProto.SC_TEAM_ENGGAME_NTF();
		end.m_SceneID = team.m_SceneID;
		end.m_TeamID = team.m_TeamID;
		end.m_InstanceID = team.m_TeamID;
		try
		{
			GiveDrops(drop.m_Exp, drop.m_DropInfo, drop.m_Count);
			if (meet.m_Count > 0)
			{
				GiveItem(PartyPvpState.FirstMeetItem, PartyPvpState.FirstMeetCount);
				Send(meet);
			}
			Send(drop);
			Send(end);
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// The experience of a dungeon's level, with one of each of its drops put in drops.
	/// </summary>
	static int LevelDrops(int levelID, CliProto.SDropInfo[] drops, out int count)
	{
		count = 0;
		foreach (string tid in Table("level")[levelID]["Drop"].Split('|'))
		{
			if (int.Parse(tid) != 0)
			{
				drops[count++] = new CliProto.SDropInfo() { m_TemplateID = uint.Parse(tid), m_Count = 1 };
			}
		}
		return Int(Table("level"), levelID, "Experience");
	}

	void GiveDrops(int exp, CliProto.SDropInfo[] drops, int count)
	{
		Items().m_Experience += (uint)exp;
		for (int i = 0; i < count; i++)
		{
			GiveItem((int)drops[i].m_TemplateID, drops[i].m_Count);
		}
		SendMoney();
	}

	/// <summary>
	/// An offline party dungeon won with its helper gives the level's experience and drops.
	/// </summary>
	void OnAssistResult(CliProto.CS_ASSIST_RESULT_REQ msg)
	{
		CliProto.SC_ASSIST_RESULT_ACK ack = new CliProto.SC_ASSIST_RESULT_ACK();
		ack.m_Result = msg.m_Result;
		if (msg.m_Result == 0 && Table("copy").ContainsKey(msg.m_SceneID))
		{
			ack.m_Exp = LevelDrops(Int(Table("copy"), msg.m_SceneID, "LevelID"), ack.m_DropInfo, out ack.m_Count);
			GiveDrops(ack.m_Exp, ack.m_DropInfo, ack.m_Count);
		}
		for (int i = ack.m_Count; i < ack.m_DropInfo.Length; i++)
		{
			ack.m_DropInfo[i] = new CliProto.SDropInfo();
		}
		Send(ack);
	}

	/// <summary>
	/// A member likes another of its party once a run; the liked role keeps the count.
	/// </summary>
	void OnTeamLike(CliProto.CS_TEAM_LIKE_REQ msg)
	{
		CliProto.SC_TEAM_LIKE_ACK ack = new CliProto.SC_TEAM_LIKE_ACK();
		lock (PartyPvp)
		{
			if (m_Team == null || msg.m_TargetID == m_Role.m_DBRoleId || !m_Team.m_Members.Exists(m => m.m_Role.m_DBRoleId == msg.m_TargetID) || !m_Team.m_Liked.Add(m_Role.m_DBRoleId + ">" + msg.m_TargetID))
			{
				ack.m_Result = 1;
			}
			else
			{
				PartyPvp.Role(msg.m_TargetID).m_Likes++;
			}
		}
		Send(ack);
	}

	/// <summary>
	/// The role that lent its stored self to an offline dungeon is liked, or only thanked.
	/// </summary>
	void OnAssistLike(CliProto.CS_ASSIST_LIKE_REQ msg)
	{
		CliProto.SC_ASSIST_LIKE_ACK ack = new CliProto.SC_ASSIST_LIKE_ACK();
		lock (PartyPvp)
		{
			if (FindRole(msg.m_FriendID) == null)
			{
				ack.m_Result = 1;
			}
			else
			{
				PartyPvp.Role(msg.m_FriendID).m_Likes += msg.m_Result;
			}
		}
		Send(ack);
	}

	/// <summary>
	/// The roles that may lend their stored self to an offline party dungeon: the server's others.
	/// </summary>
	void OnAssistFriendList()
	{
		CliProto.SC_ASSIST_FRIENDLIST_ACK ack = new CliProto.SC_ASSIST_FRIENDLIST_ACK();
		lock (PartyPvp)
		{
			ModeRole();
			foreach (HeaderProto.SRoleInfo role in m_Server.AllRoles(m_Login.m_ServerID))
			{
				if (role.m_DBRoleId == m_Role.m_DBRoleId || ack.m_Count >= ack.m_List.Length)
				{
					continue;
				}
				HeaderProto.SRoleBaseInfo info = RoleServerInfo(role).m_BaseInfo;
				HeaderProto.SAssistFriendInfo friend = new HeaderProto.SAssistFriendInfo();
				friend.m_RoleDBID = role.m_DBRoleId;
				friend.m_Name = info.m_Name;
				friend.m_Sex = info.m_Sex;
				friend.m_SkinColor = info.m_SkinColor;
				friend.m_HairStyle = info.m_HairStyle;
				friend.m_Job = info.m_Job;
				friend.m_Level = (ushort)info.m_Level;
				friend.m_Attack = info.m_Attack;
				for (int i = 0; i < friend.m_PetInfo.Length; i++)
				{
					friend.m_PetInfo[i] = new HeaderProto.SSimplePetInfo();
				}
				ack.m_List[ack.m_Count++] = friend;
			}
		}
		Send(ack);
	}

	/// <summary>
	/// An offline party dungeon starts with the chosen role's stored self as the helper, or none.
	/// </summary>
	void OnAssistStart(CliProto.CS_ASSIST_STARTGAME_REQ msg)
	{
		CliProto.SC_ASSIST_STARTGAME_ACK ack = new CliProto.SC_ASSIST_STARTGAME_ACK();
		CliProto.SC_ASSIST_STARTGAME_NTF ntf = new CliProto.SC_ASSIST_STARTGAME_NTF();
		lock (PartyPvp)
		{
			HeaderProto.SRoleInfo friend = msg.m_FriendID == 0 ? null : FindRole(msg.m_FriendID);
			if (msg.m_FriendID != 0 && friend == null)
			{
				ack.m_Result = -1;
			}
			else if (friend != null)
			{
				ntf.m_SceneID = msg.m_SceneID;
				ntf.m_FriendInfo.m_BaseInfo = RoleServerInfo(friend).m_BaseInfo;
			}
		}
		Send(ack);
		if (ack.m_Result == 0 && msg.m_FriendID != 0)
		{
			Send(ntf);
		}
	}

	/// <summary>
	/// A member asks an online role, by name, to join its party; the role is told who asks.
	/// </summary>
	void OnTeamInvite(CliProto.CS_TEAM_INVITE_REQ msg)
	{
		lock (PartyPvp)
		{
			GameSession invited;
			lock (Social.m_Lock)
			{
				invited = Social.FindOnline(GameServer.Text(msg.m_RoleName));
			}
			if (m_Team == null || m_Team.m_TeamID != msg.m_TeamID || invited == null || invited.m_Team == m_Team)
			{
				return;
			}
			CliProto.SC_TEAM_INVITE_NTF ntf = new CliProto.SC_TEAM_INVITE_NTF();
			ntf.m_SceneID = m_Team.m_SceneID;
			ntf.m_TeamID = m_Team.m_TeamID;
			GameServer.Copy(ntf.m_RoleName, GameServer.Text(m_Role.m_RoleName));
			invited.Tell(ntf);
		}
	}

	/// <summary>
	/// A role turns an invitation down; the party's host is told who did.
	/// </summary>
	void OnTeamInviteRefused(CliProto.CS_TEAM_INVITE_RPT msg)
	{
		lock (PartyPvp)
		{
			PartyTeam team;
			if (!PartyPvp.m_Teams.TryGetValue(msg.m_TeamID, out team) || team.m_Members.Count == 0)
			{
				return;
			}
			CliProto.SC_TEAM_INVITE_ACK ack = new CliProto.SC_TEAM_INVITE_ACK();
			ack.m_SceneID = team.m_SceneID;
			ack.m_TeamID = team.m_TeamID;
			GameServer.Copy(ack.m_RoleName, GameServer.Text(m_Role.m_RoleName));
			team.m_Members[0].Tell(ack);
		}
	}

	/// <summary>
	/// The host's tally of the party's damage, taken and healing is told to every member.
	/// </summary>
	void OnTeamAttackInfo(CliProto.CS_TEAM_ATTACKINFO_RPT msg)
	{
		lock (PartyPvp)
		{
			if (m_Team == null || m_Team.m_Members[0] != this)
			{
				return;
			}
			CliProto.SC_TEAM_ATTACKINFO_NTF ntf = new CliProto.SC_TEAM_ATTACKINFO_NTF();
			ntf.m_Count = msg.m_Count;
			for (int i = 0; i < ntf.m_AttackInfo.Length; i++)
			{
				ntf.m_AttackInfo[i] = i < msg.m_Count ? msg.m_AttackInfo[i] : new CliProto.SAttackInfo();
			}
			foreach (GameSession member in m_Team.m_Members)
			{
				member.Tell(ntf);
			}
		}
	}

	/// <summary>
	/// A member revives itself for crystals while its paid revives last; the party sees it back.
	/// </summary>
	void OnTeamResurrect()
	{
		CliProto.SC_TEAM_RESURRECT_ACK ack = new CliProto.SC_TEAM_RESURRECT_ACK();
		lock (PartyPvp)
		{
			int paid;
			if (m_Team == null || !m_Team.m_Playing)
			{
				ack.m_ResultCode = 1;
			}
			else if (m_Team.m_PaidRevives.TryGetValue(this, out paid) && paid >= PartyPvpState.PayRevives)
			{
				ack.m_ResultCode = 2;
			}
			else if (CanPay((int)HeaderProto.ECostType.ECostType_Cash, PartyPvpState.ReviveCash, 0) != SHOP_OK)
			{
				ack.m_ResultCode = 3;
			}
			else
			{
				Pay((int)HeaderProto.ECostType.ECostType_Cash, PartyPvpState.ReviveCash, 0);
				m_Team.m_PaidRevives[this] = paid + 1;
				m_Team.m_Dead.Remove(this);
				CliProto.SC_TEAM_RESURRECT_NTF ntf = new CliProto.SC_TEAM_RESURRECT_NTF();
				ntf.m_RoleID = m_Role.m_DBRoleId;
				ntf.m_Count = 1;
				ntf.m_TargetID[0] = m_Role.m_DBRoleId;
				foreach (GameSession member in m_Team.m_Members)
				{
					member.Tell(ntf);
				}
			}
		}
		Send(ack);
	}

	/// <summary>
	/// The role leaves its party, if it is in one; a party left by its host has no host any more,
	/// which tells the others it is over, and an empty party is gone.
	/// </summary>
	void LeaveTeam(bool closed = false)
	{
		PartyTeam team = m_Team;
		if (team == null)
		{
			return;
		}
		m_Team = null;
		team.m_HostLeft |= team.m_Members[0] == this;
		team.m_Members.Remove(this);
		team.m_Ready.Remove(this);
		CliProto.SC_TEAM_LEAVE_NTF leave = new CliProto.SC_TEAM_LEAVE_NTF();
		leave.m_SceneID = team.m_SceneID;
		leave.m_TeamID = team.m_TeamID;
		if (!closed)
		{
			Send(leave);
		}
		if (team.m_Members.Count == 0)
		{
			PartyPvp.m_Teams.Remove(team.m_TeamID);
		}
		else
		{
			BroadcastTeam(team);
		}
	}

	/// <summary>
	/// Every member is told who is in the party, in order, the host first while it stays.
	/// </summary>
	void BroadcastTeam(PartyTeam team)
	{
		CliProto.SC_TEAM_BROADCAST_NTF ntf = new CliProto.SC_TEAM_BROADCAST_NTF();
		ntf.m_SceneID = team.m_SceneID;
		ntf.m_TeamID = team.m_TeamID;
		ntf.m_Count = (byte)team.m_Members.Count;
		for (int i = 0; i < team.m_Members.Count; i++)
		{
			GameSession member = team.m_Members[i];
			HeaderProto.STeamRoleInfo info = new HeaderProto.STeamRoleInfo();
			info.m_Role = RoleServerInfo(member.m_Role);
			info.m_IsHost = i == 0 && !team.m_HostLeft ? (int)CliProto.TeamHost.TH_HOST : 0;
			info.m_ReadyStatus = team.m_Ready[member];
			ntf.m_Teams[i] = info;
		}
		foreach (GameSession member in team.m_Members)
		{
			ntf.m_RoleDBID = member.m_Role.m_DBRoleId;
			member.Tell(ntf);
		}
	}
}
