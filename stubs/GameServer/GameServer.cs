// Stand-in for the game's server: HTTP server list and login, TCP game sessions, and the accounts and roles they keep.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

public class GameAccount
{
	public string m_Name;
	public Dictionary<string, List<HeaderProto.SRoleInfo>> m_Roles = new Dictionary<string, List<HeaderProto.SRoleInfo>>();
	public Dictionary<string, byte> m_LastSelect = new Dictionary<string, byte>();
	public List<string> m_Coupons = new List<string>();

	public List<HeaderProto.SRoleInfo> GetRoles(string serverID)
	{
		List<HeaderProto.SRoleInfo> roles;
		if (!m_Roles.TryGetValue(serverID, out roles))
		{
			roles = new List<HeaderProto.SRoleInfo>();
			m_Roles[serverID] = roles;
		}
		return roles;
	}
}

public class GameLogin
{
	public GameAccount m_Account;
	public string m_ServerID;
}

public partial class GameServer
{
	public const int DefaultHttpPort = 18080;
	public const int DefaultTcpPort = 18081;

	public const int ERR_NONE = 0;
	public const int ERR_LOGIN_SESSION = 1;
	public const int ERR_LOGIN_TOKEN = 2;
	public const int ERR_SERVER_CLOSED = 3;
	public const int ERR_ROLE_NAME_EMPTY = 10;
	public const int ERR_ROLE_NAME_EXIST = 11;
	public const int ERR_ROLE_FULL = 12;
	public const int ERR_ROLE_JOB = 13;
	public const int ERR_ROLE_NOT_FOUND = 14;
	public const int ERR_COUPON_USED = 20;

	public readonly int m_HttpPort;
	public readonly int m_TcpPort;

	public ServerInfo[] m_Servers;
	public GameSocial m_Social = new GameSocial();
	public PartyPvpState m_PartyPvp = new PartyPvpState();
	public Dictionary<ulong, GameSession.StageRole> m_StageRoles = new Dictionary<ulong, GameSession.StageRole>();
	public Dictionary<ulong, GameSession.ArenaRole> m_ArenaRoles = new Dictionary<ulong, GameSession.ArenaRole>();

	Dictionary<string, GameAccount> m_Accounts = new Dictionary<string, GameAccount>();
	Dictionary<string, GameLogin> m_Logins = new Dictionary<string, GameLogin>();
	ulong m_NextDBID = 10001;
	object m_Lock = new object();

	/// <summary>
	/// Each stage's best clear time (seconds) of each role that cleared it, by stage id.
	/// </summary>
	public Dictionary<int, Dictionary<ulong, int>> m_StageClearTimes = new Dictionary<int, Dictionary<ulong, int>>();

	/// <summary>
	/// The warp portals open in the town, with the players that went through each.
	/// </summary>
	public List<CliProto.SPortalAppearInfo> m_Portals = GameSession.TownPortals();
	public Dictionary<int, List<ulong>> m_PortalRoles = new Dictionary<int, List<ulong>>();

	HttpListener m_Http;
	TcpListener m_Tcp;

	public GameServer(int httpPort, int tcpPort)
	{
		m_HttpPort = httpPort;
		m_TcpPort = tcpPort;
		m_Servers = new ServerInfo[]
		{
			NewServer("1", "Local 1", 2, 1),
			NewServer("2", "Local 2", 0, 0),
		};
	}

	ServerInfo NewServer(string id, string name, int status, int recommend)
	{
		ServerInfo info = new ServerInfo();
		info.ServerID = id;
		info.ServerName = name;
		info.Status = status;
		info.IP = "127.0.0.1";
		info.Port = m_HttpPort.ToString();
		info.Recommend = recommend;
		info.Msg = string.Empty;
		return info;
	}

	public void Start()
	{
		CliProto.AddEncode_Decode();
		m_Http = new HttpListener();
		m_Http.Prefixes.Add("http://127.0.0.1:" + m_HttpPort + "/");
		m_Http.Start();
		m_Tcp = new TcpListener(IPAddress.Loopback, m_TcpPort);
		m_Tcp.Start();
		StartThread(HttpLoop);
		StartThread(TcpLoop);
	}

	static void StartThread(ThreadStart loop)
	{
		Thread thread = new Thread(loop);
		thread.IsBackground = true;
		thread.Start();
	}

	void HttpLoop()
	{
		while (m_Http.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = m_Http.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			string text;
			int status = 200;
			switch (context.Request.Url.AbsolutePath)
			{
			case "/serverlist":
				text = OnServerList(context.Request.QueryString["areaid"], context.Request.QueryString["accountid"]);
				break;
			case "/login":
				text = OnLogin(context.Request.QueryString);
				break;
			case "/packageinfo":
				text = GameSession.PackageList(this, context.Request.QueryString);
				break;
			case "/packagepicture":
				status = GameSession.PackagePicture(context.Request.QueryString["name"] ?? string.Empty) ? 200 : 404;
				text = string.Empty;
				break;
			case "/":
				text = "ok";
				break;
			default:
				status = 404;
				text = "not found";
				break;
			}
			byte[] body = Encoding.UTF8.GetBytes(text);
			context.Response.StatusCode = status;
			context.Response.ContentType = "application/json; charset=utf-8";
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	string OnServerList(string areaID, string accountID)
	{
		ServerList_Json json = new ServerList_Json();
		json.AreaID = areaID;
		json.AreaName = "Local";
		json.DefaultServerID = m_Servers[0].ServerID;
		json.Notice = string.Empty;
		json.ServerList = new List<ServerInfo>();
		lock (m_Lock)
		{
			GameAccount account;
			m_Accounts.TryGetValue(accountID ?? string.Empty, out account);
			foreach (ServerInfo server in m_Servers)
			{
				ServerInfo info = NewServer(server.ServerID, server.ServerName, server.Status, server.Recommend);
				info.Characters = account == null ? 0 : account.GetRoles(server.ServerID).Count;
				json.ServerList.Add(info);
			}
		}
		return JsonMapper.ToJson(json);
	}

	ServerInfo FindServer(string serverID)
	{
		foreach (ServerInfo server in m_Servers)
		{
			if (server.ServerID == serverID)
			{
				return server;
			}
		}
		return null;
	}

	string OnLogin(System.Collections.Specialized.NameValueCollection query)
	{
		CliProto.LGPKG_LOGIN_ACK ack = new CliProto.LGPKG_LOGIN_ACK();
		string token = query["token"] ?? string.Empty;
		string[] parts = token.Split(';');
		ServerInfo server = FindServer(query["server_group"]);
		if (server == null || server.Status <= 0)
		{
			ack.m_AckType = 1;
			ack.m_Reply.m_Fail.m_ErrCode = ERR_SERVER_CLOSED;
			return JsonMapper.ToJson(ack);
		}
		if (parts.Length != 2 || parts[0].Length == 0 || parts[1].Length == 0 || query["token_len"] != token.Length.ToString())
		{
			ack.m_AckType = 1;
			ack.m_Reply.m_Fail.m_ErrCode = ERR_LOGIN_TOKEN;
			return JsonMapper.ToJson(ack);
		}
		string sessionID = Guid.NewGuid().ToString("N");
		lock (m_Lock)
		{
			GameAccount account;
			if (!m_Accounts.TryGetValue(parts[0], out account))
			{
				account = new GameAccount();
				account.m_Name = parts[0];
				m_Accounts[parts[0]] = account;
			}
			GameLogin login = new GameLogin();
			login.m_Account = account;
			login.m_ServerID = server.ServerID;
			m_Logins[sessionID] = login;
		}
		ack.m_AckType = 0;
		CliProto.LGDT_LOGIN_SUCCESS succ = ack.m_Reply.m_Succ;
		Copy(succ.m_Username, parts[0]);
		Copy(succ.m_DigitID, parts[0]);
		Copy(succ.m_SessionID, sessionID);
		succ.m_GateInfo.m_ServerID = uint.Parse(server.ServerID);
		Copy(succ.m_GateInfo.m_ListenIP, "127.0.0.1");
		succ.m_GateInfo.m_ListenPort = (ushort)m_TcpPort;
		return JsonMapper.ToJson(ack);
	}

	public static void Copy(byte[] dest, string text)
	{
		byte[] src = Encoding.UTF8.GetBytes(text);
		Array.Clear(dest, 0, dest.Length);
		Array.Copy(src, dest, Math.Min(src.Length, dest.Length));
	}

	public static string Text(byte[] bytes)
	{
		return Encoding.UTF8.GetString(bytes).TrimEnd('\0');
	}

	void TcpLoop()
	{
		while (true)
		{
			TcpClient client;
			try
			{
				client = m_Tcp.AcceptTcpClient();
			}
			catch (Exception)
			{
				return;
			}
			StartThread(new GameSession(this, client).Run);
		}
	}

	public GameLogin TakeLogin(string sessionID)
	{
		lock (m_Lock)
		{
			GameLogin login;
			if (m_Logins.TryGetValue(sessionID, out login))
			{
				m_Logins.Remove(sessionID);
			}
			return login;
		}
	}

	public int CreateRole(GameLogin login, HeaderProto.SRoleInfo info)
	{
		string name = Text(info.m_RoleName).Trim();
		if (name.Length == 0)
		{
			return ERR_ROLE_NAME_EMPTY;
		}
		if (info.m_Job != (int)HeaderProto.ERoleJob.ROLE_JOB_Warrior && info.m_Job != (int)HeaderProto.ERoleJob.ROLE_JOB_Magic && info.m_Job != (int)HeaderProto.ERoleJob.ROLE_JOB_Rogue && info.m_Job != (int)HeaderProto.ERoleJob.ROLE_JOB_Minister)
		{
			return ERR_ROLE_JOB;
		}
		lock (m_Lock)
		{
			List<HeaderProto.SRoleInfo> roles = login.m_Account.GetRoles(login.m_ServerID);
			if (roles.Count >= HeaderProto.ACTIVE_ROLE_NUM)
			{
				return ERR_ROLE_FULL;
			}
			foreach (GameAccount account in m_Accounts.Values)
			{
				foreach (HeaderProto.SRoleInfo role in account.GetRoles(login.m_ServerID))
				{
					if (Text(role.m_RoleName) == name)
					{
						return ERR_ROLE_NAME_EXIST;
					}
				}
			}
			info.m_DBRoleId = m_NextDBID++;
			info.m_Level = 1;
			info.m_BaseJob = info.m_Job;
			info.m_SceneId = 1;
			roles.Add(info);
			login.m_Account.m_LastSelect[login.m_ServerID] = (byte)(roles.Count - 1);
		}
		return ERR_NONE;
	}

	public int DeleteRole(GameLogin login, ulong dbID)
	{
		lock (m_Lock)
		{
			List<HeaderProto.SRoleInfo> roles = login.m_Account.GetRoles(login.m_ServerID);
			int index = roles.FindIndex(r => r.m_DBRoleId == dbID);
			if (index < 0)
			{
				return ERR_ROLE_NOT_FOUND;
			}
			roles.RemoveAt(index);
			login.m_Account.m_LastSelect[login.m_ServerID] = 0;
		}
		return ERR_NONE;
	}

	public HeaderProto.SRoleInfo SelectRole(GameLogin login, ulong dbID)
	{
		lock (m_Lock)
		{
			List<HeaderProto.SRoleInfo> roles = login.m_Account.GetRoles(login.m_ServerID);
			int index = roles.FindIndex(r => r.m_DBRoleId == dbID);
			if (index < 0)
			{
				return null;
			}
			login.m_Account.m_LastSelect[login.m_ServerID] = (byte)index;
			return roles[index];
		}
	}

	/// <summary>
	/// Keeps a role's clear time of a stage when it beats the one kept.
	/// </summary>
	public void RecordStageClear(int stageID, ulong dbID, int seconds)
	{
		lock (m_StageClearTimes)
		{
			Dictionary<ulong, int> times;
			if (!m_StageClearTimes.TryGetValue(stageID, out times))
			{
				times = new Dictionary<ulong, int>();
				m_StageClearTimes[stageID] = times;
			}
			int best;
			if (!times.TryGetValue(dbID, out best) || seconds < best)
			{
				times[dbID] = seconds;
			}
		}
	}

	/// <summary>
	/// Every role of every account on the server, as the modes that match roles with each other see them.
	/// </summary>
	public List<HeaderProto.SRoleInfo> AllRoles(string serverID)
	{
		List<HeaderProto.SRoleInfo> all = new List<HeaderProto.SRoleInfo>();
		lock (m_Lock)
		{
			foreach (GameAccount account in m_Accounts.Values)
			{
				all.AddRange(account.GetRoles(serverID));
			}
		}
		return all;
	}

	public CliProto.GC_ROLELIST RoleList(GameLogin login)
	{
		CliProto.GC_ROLELIST list = new CliProto.GC_ROLELIST();
		lock (m_Lock)
		{
			List<HeaderProto.SRoleInfo> roles = login.m_Account.GetRoles(login.m_ServerID);
			byte last;
			login.m_Account.m_LastSelect.TryGetValue(login.m_ServerID, out last);
			list.m_Count = (byte)roles.Count;
			list.m_LastSelect = last;
			for (int i = 0; i < list.m_RoleInfoList.Length; i++)
			{
				list.m_RoleInfoList[i] = new HeaderProto.SRoleInfoWithEquip();
				if (i < roles.Count)
				{
					list.m_RoleInfoList[i].m_RoleInfo = roles[i];
				}
			}
		}
		return list;
	}
}
