// Stand-in for the game's server: the friends, mails, guilds and chat of all the roles it has seen, and the sessions in a scene.
using System.Collections.Generic;

/// <summary>
/// A guild: its members by role with their positions, those asking to join, and its log.
/// </summary>
public class GameGuild
{
	public ulong m_DBID;
	public int m_ID;
	public string m_Name;
	public string m_Aim;
	public string m_Notice = string.Empty;
	public int m_Level = 1;
	public int m_Activity;
	public int m_DayActivity;
	public List<HeaderProto.SGuildBoss> m_Bosses;
	public Dictionary<int, System.Threading.Timer> m_BossTimers = new Dictionary<int, System.Threading.Timer>();
	public List<HeaderProto.SGuildParty> m_Parties = new List<HeaderProto.SGuildParty>();
	public Dictionary<ulong, int> m_Members = new Dictionary<ulong, int>();
	public List<ulong> m_Applicants = new List<ulong>();
	public List<HeaderProto.SGuildLog> m_Logs = new List<HeaderProto.SGuildLog>();
	public Dictionary<ulong, int> m_Contribution = new Dictionary<ulong, int>();
	public Dictionary<ulong, int> m_Prayed = new Dictionary<ulong, int>();
	public System.DateTime m_PrayDay;

	public bool IsLeader(ulong dbID)
	{
		int position;
		return m_Members.TryGetValue(dbID, out position) && position != (int)HeaderProto.EGuildPosition.EGuildPosition_Common;
	}

	public void Log(HeaderProto.EGuildLogType type, string name1, string name2 = "", int data1 = 0)
	{
		HeaderProto.SGuildLog log = new HeaderProto.SGuildLog();
		log.m_Type = (int)type;
		log.m_Time = (ulong)System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		GameServer.Copy(log.m_Name1, name1);
		GameServer.Copy(log.m_Name2, name2);
		log.m_Data1 = data1;
		if (m_Logs.Count >= HeaderProto.MAX_GUILD_LOG_COUNT)
		{
			m_Logs.RemoveAt(0);
		}
		m_Logs.Add(log);
	}
}

public class GameSocial
{
	public const int GuildGoldPrice = 500;
	public const int GuildCashPrice = 50;
	public const int GuildMemberMax = 30;

	public object m_Lock = new object();
	public List<GameSession> m_Online = new List<GameSession>();
	public Dictionary<ulong, List<ulong>> m_Friends = new Dictionary<ulong, List<ulong>>();
	public Dictionary<ulong, List<HeaderProto.SMailDetail>> m_Mails = new Dictionary<ulong, List<HeaderProto.SMailDetail>>();
	public ulong m_NextMailID = 1;
	public List<GameGuild> m_Guilds = new List<GameGuild>();
	public ulong m_NextGuildDBID = 50001;
	public int m_NextPartyUID = 1;
	public Dictionary<string, int> m_PartyEntries = new Dictionary<string, int>();

	public GameSession FindOnline(string name)
	{
		return m_Online.Find(s => GameServer.Text(s.Role.m_RoleName) == name);
	}

	public GameSession FindOnline(ulong dbID)
	{
		return m_Online.Find(s => s.Role.m_DBRoleId == dbID);
	}

	public GameGuild GuildOf(ulong dbID)
	{
		return m_Guilds.Find(g => g.m_Members.ContainsKey(dbID));
	}

	public List<ulong> Friends(ulong dbID)
	{
		return Of(m_Friends, dbID);
	}

	public static List<T> Of<T>(Dictionary<ulong, List<T>> lists, ulong dbID)
	{
		List<T> list;
		if (!lists.TryGetValue(dbID, out list))
		{
			list = new List<T>();
			lists[dbID] = list;
		}
		return list;
	}

	/// <summary>
	/// Puts a mail in the role's box, tells the role if it is on line, and returns it; the oldest
	/// goes when the box is full.
	/// </summary>
	public HeaderProto.SMailDetail Post(ulong dbID, string title, params HeaderProto.SXITEM[] items)
	{
		HeaderProto.SMailDetail mail = new HeaderProto.SMailDetail();
		mail.m_MailID = m_NextMailID++;
		GameServer.Copy(mail.m_Title, title);
		mail.m_ItemCount = items.Length;
		items.CopyTo(mail.m_Items, 0);
		List<HeaderProto.SMailDetail> box = Of(m_Mails, dbID);
		if (box.Count >= HeaderProto.MAX_MAIL_COUNT)
		{
			box.RemoveAt(0);
		}
		box.Add(mail);
		GameSession online = FindOnline(dbID);
		if (online != null)
		{
			CliProto.SC_UPDATE_MAIL_NTF update = new CliProto.SC_UPDATE_MAIL_NTF();
			update.m_List.m_Mails[update.m_List.m_Count++] = mail;
			online.Tell(update);
		}
		return mail;
	}
}
