/*
 * Runs party dungeons and the PVP modes end to end. The client, inside the shared engine, signs in
 * to an in-process GameServer, while Bot objects play the other roles by speaking the game
 * protocol over their own TCP connections. Town gives each test a role standing in the town, with
 * the server's party and PVP state reset. Modes and Purse read and change that server state
 * directly, and Click, Text and MsgLine drive and read the NGUI tree by path. The server and its
 * roles live for the whole run, so tests put back what they change, in finally blocks or at their
 * end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using LitJson;
using UnityEngine;
using Xunit;
using static LoginTests;
using Object = UnityEngine.Object;

/// <summary>
/// Another player on the tests' server: a guest that signs in over HTTP, makes a role, enters and
/// then sends its requests and keeps what the server sends it.
/// </summary>
class Bot : IDisposable
{
	/// <summary>
	/// Counts the bots made in this process. Together with the process ID it keeps account names
	/// distinct.
	/// </summary>
	static int s_count;

	TcpClient m_Client;
	/// <summary>
	/// Holds messages taken off the socket by the reader thread until Wait removes them. Both sides
	/// lock the list.
	/// </summary>
	List<CMessage> m_Received = new List<CMessage>();
	/// <summary>
	/// Database ID of the role the bot created. It names the bot in requests and finds it in server
	/// state.
	/// </summary>
	public ulong m_DBID;

	public Bot(GameServer server, byte job = 1)
	{
		// The token is the account name followed by ";t", and its length is sent beside it in the
		// query.
		string account = "bot" + (++s_count) + "-" + Environment.ProcessId;
		string token = account + ";t";
		string url = "http://127.0.0.1:" + server.m_HttpPort + "/login?server_group=1&token=" + token + "&token_len=" + token.Length;
		// The HTTP login answer is JSON. Its success part carries the session ID that CG_LOGIN
		// sends on.
		CliProto.LGPKG_LOGIN_ACK login = JsonMapper.ToObject<CliProto.LGPKG_LOGIN_ACK>(new HttpClient().GetStringAsync(url).Result);
		m_Client = new TcpClient("127.0.0.1", server.m_TcpPort);
		// The reader starts before the first request, and as a background thread it never keeps
		// the process alive.
		new Thread(Read) { IsBackground = true }.Start();
		CliProto.CG_LOGIN req = new CliProto.CG_LOGIN();
		req.m_LoginData = login.m_Reply.m_Succ.m_SessionID;
		Send(req);
		CliProto.CG_CREATEROLE create = new CliProto.CG_CREATEROLE();
		// The role is named after the account, which is why the tests expect role names starting
		// with "bot".
		GameServer.Copy(create.m_RoleInfo.m_RoleName, account);
		create.m_RoleInfo.m_Job = job;
		Send(create);
		// Creation is awaited to learn the role's database ID. The login reply is never taken, but
		// Wait matches by type, so it does no harm.
		m_DBID = Wait<CliProto.GC_CREATEROLE>().m_RoleInfo.m_DBRoleId;
		CliProto.CG_SELECTROLE select = new CliProto.CG_SELECTROLE();
		select.m_RoleDBID = m_DBID;
		Send(select);
		// Selecting the role is done once the server tells the bot to load its scene.
		Wait<CliProto.SC_SELF_LOADSCENE>();
	}

	void Read()
	{
		// Received bytes pile up from the start of the buffer, and used counts how many still wait
		// to be decoded.
		byte[] buffer = new byte[SGDP.BUFFER_MAX_SIZE];
		int used = 0;
		// Any socket failure, including the one Close causes in Dispose, just ends the thread.
		try
		{
			NetworkStream stream = m_Client.GetStream();
			for (int read; (read = stream.Read(buffer, used, buffer.Length - used)) > 0; )
			{
				used += read;
				// Decodes while at least a header is present and GetPacketLen is positive. Each
				// decoded packet is cut from the front by moving the rest down, so several packets
				// from one read are all taken, and a partial one waits for the next read.
				for (int len; used >= SGDP.HEAD_SIZE && (len = SGDP.GetPacketLen(buffer, 0, used)) > 0; )
				{
					CMessage msg = SGDP.GetInstance().Decode(buffer, 0, len);
					lock (m_Received)
					{
						m_Received.Add(msg);
					}
					Array.Copy(buffer, len, buffer, 0, used - len);
					used -= len;
				}
			}
		}
		catch (Exception)
		{
		}
	}

	public void Send(CMessage msg)
	{
		CNetData data = new CNetData();
		// Encode fills data, and m_iPos marks how many bytes to write.
		SGDP.GetInstance().Encode(msg, ref data);
		m_Client.GetStream().Write(data.m_Buffer, 0, data.m_iPos);
	}

	/// <summary>
	/// The first message of the type received and not yet taken; null when none comes in time.
	/// </summary>
	public T Wait<T>(int milliseconds = 5000) where T : CMessage
	{
		// Polls every 10 ms until the deadline. The oldest match is removed, so the next Wait for
		// the same type gets the next one.
		for (DateTime end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end; Thread.Sleep(10))
		{
			lock (m_Received)
			{
				T msg = (T)m_Received.Find(m => m is T);
				if (msg != null)
				{
					m_Received.Remove(msg);
					return msg;
				}
			}
		}
		// Callers assert null to show that the server sent nothing of that type in the time given.
		return null;
	}

	public void Dispose()
	{
		// Closing the socket makes the reader's pending Read fail, which ends its thread.
		m_Client.Close();
	}
}

/// <summary>
/// Party dungeons, the PVP centre and its modes, from a role in the town of an in-process server.
/// </summary>
[Collection("engine")]
public class PartyPvpTests
{
	/// <summary>
	/// Prefix of every NGUI window path under the UI camera.
	/// </summary>
	const string Ui = "NGUIRoot/UICamera/";

	/// <summary>
	/// This class's own server, kept for the whole run and separate from the one LoginTests holds.
	/// FreePort and Until come from LoginTests.
	/// </summary>
	static GameServer s_server;

	static GameObject Find(string path)
	{
		return GameObject.Find(path);
	}

	static void Click(string path)
	{
		// The path is the assert's message, so a failed click names its button. The frame that
		// follows lets the click take effect.
		Assert.True(UICamera.Click(Find(path)), path);
		PlayerLoop.Frame(0.05f);
	}

	static string Text(string path)
	{
		return Find(path).GetComponent<UILabel>().text;
	}

	static string MsgLine()
	{
		GameObject line = Find(Ui + "MsgLine(Clone)/Label");
		// Null when no message line is showing.
		return line == null ? null : line.GetComponent<UILabel>().text;
	}

	/// <summary>
	/// The tests' role in the town with no window open, on a server of the tests' own whose modes
	/// start afresh.
	/// </summary>
	static sdMainChar Town()
	{
		if (s_server == null)
		{
			s_server = new GameServer(FreePort(), FreePort());
			s_server.Start();
			SdkTests.LogoSdk();
		}
		// The server's party and PVP state and the client's team, damage tally, friend list and
		// offline helper are all reset, and then the role signs in again from the login scene.
		s_server.m_PartyPvp = new PartyPvpState();
		Singleton<sdTeamMgr>.Instance.CurTeamId = 0;
		Singleton<sdTeamMgr>.Instance.CurTeamNum = 0;
		Singleton<sdTeamMgr>.Instance.m_Is_playing_dungeon = false;
		sdTeamMsg.Reset_TeamDmgInfo();
		Singleton<sdTeamMgr>.Instance.Clear_FriendInfo_List();
		Singleton<eyeAsyncPveMgr>.Instance.BaseProperty_Accesor = null;
		// The old connection and HUD are dropped before the login scene loads.
		SDNetGlobal.Disconnect();
		if (Find("NGUIRoot") != null)
		{
			Object.DestroyImmediate(Find("NGUIRoot"));
		}
		EyeSDK.LogOut();
		PlayerLoop.sceneLoader = Scenes.Load;
		PlayerLoop.LoadLevel("login");
		LoginUI login = Find("LoginUI").GetComponent<LoginUI>();
		PlayerLoop.Frame(0.05f);
		// The terms and the server choice are set directly instead of through their windows.
		LoginUI.m_bAgreementOver = true;
		EyeSDK.Login_with_guest();
		EyeGlobal.selectedServerInfo = new ServerInfo();
		EyeGlobal.selectedServerInfo.ServerID = "1";
		EyeGlobal.selectedServerInfo.IP = "127.0.0.1";
		EyeGlobal.selectedServerInfo.Port = s_server.m_HttpPort.ToString();
		Assert.True(UICamera.Click(login.m_GO_EnterGame));
		Until(() => Find("SelectRole/CreateRoleWnd") != null || Find("SelectRole/SelectRoleWnd") != null);
		// Only the first call of the run makes the role. Later calls find it on the server and go
		// straight to role selection.
		if (Find("SelectRole/CreateRoleWnd") != null)
		{
			Find("SelectRole/CreateRoleWnd/input_name").GetComponent<UIInput>().value = "Hero";
			Assert.True(UICamera.Click(Find("SelectRole/CreateRoleWnd/bt_Create")));
			Until(() => Find("SelectRole/SelectRoleWnd") != null);
		}
		Assert.True(UICamera.Click(Find("SelectRole/SelectRoleWnd/bt_Enter")));
		Until(() => Find(Ui + "$TownUi/MainCity/head") != null);
		// The daily sign-in popup the town may open is dealt with before the role is returned.
		LoginTests.CloseSignInPopup();
		return Singleton<sdGlobalDatabase>.Instance.mainChar;
	}

	static PartyPvpRole Modes(sdMainChar hero)
	{
		return Modes(hero.DBID);
	}

	static PartyPvpRole Modes(Bot bot)
	{
		return Modes(bot.m_DBID);
	}

	/// <summary>
	/// Only the lookup runs under the server's lock. Callers then read and write the returned role
	/// state directly.
	/// </summary>
	static PartyPvpRole Modes(ulong dbID)
	{
		lock (s_server.m_PartyPvp)
		{
			return s_server.m_PartyPvp.Role(dbID);
		}
	}

	/// <summary>
	/// The server's state of the role: its crystals.
	/// </summary>
	static GameSession.RoleItems Purse(sdMainChar hero)
	{
		// The online session's purse is fetched under the social lock.
		lock (s_server.m_Social.m_Lock)
		{
			return s_server.m_Social.FindOnline(hero.DBID).Items();
		}
	}

	static void PvpCard(string card)
	{
		// Opens the PVP centre through the town's adventure menu and clicks one card by name,
		// waiting for each window before clicking into it.
		Until(() => Find(Ui + "TownTopUI(Clone)/List_quick/Btn_adventure") != null);
		Click(Ui + "TownTopUI(Clone)/List_quick/Btn_adventure");
		Until(() => Find(Ui + "$TownAdventureUI(Clone)/Btn_pvp") != null);
		Click(Ui + "$TownAdventureUI(Clone)/Btn_pvp");
		Until(() => Find(Ui + "PvpCenterPanel(Clone)/PanelFrame/grid/" + card) != null);
		Click(Ui + "PvpCenterPanel(Clone)/PanelFrame/grid/" + card);
	}

	[Fact]
	public void PvpCentreOpensItsCardsByWeekdayAndLevel()
	{
		Town();
		PvpCard("actcard_pvp");
		string cards = Ui + "PvpCenterPanel(Clone)/PanelFrame/grid/";
		Assert.Equal("Arena", Text(cards + "actcard_pvp/name"));
		// A fresh role cannot play the arena: its card has no count label and the message line
		// says the level is too low.
		Assert.False(Find(cards + "actcard_pvp/canplay2") != null);
		Assert.Equal("Your level is too low for this mode.", MsgLine());
		// Chaos shows 3 of 3 tries and the tower 1 of 1.
		Until(() => Text(cards + "actcard_dead_or_alive/canplay2") == "3/3");
		Assert.Equal("1/1", Text(cards + "actcard_fm_tower/canplay2"));
		Assert.Equal("Fantasy Tower", EyeLocale.GetLocalText("3150"));

		ActCenterItem chaos = sdConfDataMgr.Instance().m_actCenterDB.Find(item => item.iActID == (int)enumActID.ACTID_CHAOS);
		// Today is taken from server time: the server's start time plus the time since, converted
		// to client time.
		DateTime today = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(Singleton<sdGlobalDatabase>.Instance.ServerBeginTime + Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime);
		// The fields run from iOpenTime1 to iOpenTime7, while DayOfWeek counts Sunday as 0. Sunday
		// therefore maps to iOpenTime7, and Wednesday (3) to iOpenTime3.
		System.Reflection.FieldInfo day = typeof(ActCenterItem).GetField("iOpenTime" + (today.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)today.DayOfWeek));
		// Zeroing today's field closes chaos for today. The finally block puts 1 back so the
		// shared config stays open for later tests.
		day.SetValue(chaos, 0);
		try
		{
			UIMgr.Hide_all();
			PvpCard("actcard_dead_or_alive");
			Assert.Equal("This mode is not open today.", MsgLine());
			Assert.Null(Find(Ui + "ChaosEnterPanel(Clone)"));
		}
		finally
		{
			day.SetValue(chaos, 1);
		}
	}

	[Fact]
	public void ChaosBattleQueuesAndCancelsAndRefusesOutsideItsHours()
	{
		sdMainChar hero = Town();
		PvpCard("actcard_dead_or_alive");
		string wnd = Ui + "ChaosEnterPanel(Clone)/PanelFrame/";
		Until(() => Find(wnd + "frame2/RankListView/PanelGrid/Item_0") != null);
		Assert.Equal("Tries left: 3", Text(wnd + "frame1/Challange/Times"));

		// Applying puts the role in the server's chaos queue. Cancelling, confirmed in a message
		// box, empties the queue and brings the apply button back.
		Click(wnd + "frame1/ButtonApply");
		Until(() => Find(wnd + "frame3/ButtonCancle") != null);
		Assert.Single(s_server.m_PartyPvp.m_ChaosQueue);
		Click(wnd + "frame3/ButtonCancle");
		Click(Ui + "msgBoxPrefab(Clone)/bg/msg_ok");
		Until(() => Find(wnd + "frame1/ButtonApply") != null);
		Assert.Empty(s_server.m_PartyPvp.m_ChaosQueue);

		// With close minute -1 the server refuses the apply: frame3 never appears and the tries
		// stay at 3. The finally block restores 24 * 60 - 1 = 1439.
		s_server.m_PartyPvp.m_ChaosCloseMinute = -1;
		try
		{
			Click(wnd + "frame1/ButtonApply");
			Until(() => MsgLine() == "This activity has closed.");
			Assert.Null(Find(wnd + "frame3"));
			Assert.Equal(3, Modes(hero).m_ChaosTimes);
		}
		finally
		{
			s_server.m_PartyPvp.m_ChaosCloseMinute = 24 * 60 - 1;
		}
	}

	static CliProto.SC_TEAM_BROADCAST_NTF Join(Bot bot, ulong teamID)
	{
		// Asks to join the given team as the bot. Returns the next team broadcast, or null if none
		// comes within Wait's default 5 s.
		CliProto.CS_TEAM_ENTER_REQ enter = new CliProto.CS_TEAM_ENTER_REQ();
		enter.m_TeamID = teamID;
		bot.Send(enter);
		return bot.Wait<CliProto.SC_TEAM_BROADCAST_NTF>();
	}

	[Fact]
	public void PartyListFiltersByLevelThenJoinsAndTellsTheHostItIsReady()
	{
		sdMainChar hero = Town();
		using (Bot host = new Bot(s_server))
		{
			CliProto.CS_TEAM_CREATE_REQ create = new CliProto.CS_TEAM_CREATE_REQ();
			create.m_SceneID = 1011;
			host.Send(create);
			// The host's own broadcast counts one member.
			Assert.Equal(1, host.Wait<CliProto.SC_TEAM_BROADCAST_NTF>().m_Count);
			Click(Ui + "$TownUi/MainCity/topbtns/Btn_Team");
			Until(() => Find(Ui + "TeamFight(Clone)/createPanel/btn_partylist") != null);
			Click(Ui + "TeamFight(Clone)/createPanel/btn_partylist");
			string row = Ui + "PartyListWnd/scroll/itemParty(Clone)";
			Until(() => Find(row) != null);
			// The list row shows one of three places taken and the dungeon's name.
			Assert.Equal("1 / 3", Text(row + "/count"));
			Assert.Equal("Goblin Lair", Text(row + "/dungeon"));

			// Picking the second minimum-level entry and searching hides the bot's party.
			// Switching back to the first entry shows it again.
			Click(Ui + "PartyListWnd/popupMinLevel/item1");
			Click(Ui + "PartyListWnd/btn_search");
			Until(() => Find(row) == null);
			Click(Ui + "PartyListWnd/popupMinLevel/item0");
			Click(Ui + "PartyListWnd/btn_search");
			Until(() => Find(row) != null);

			Click(row);
			string lobby = Ui + "SyncPartyLobbyWnd(Clone)/";
			Until(() => Find(lobby + "teamer1/info/name") != null);
			// The joining hero takes slot teamer1 and the host learns of two members. The score
			// shown for the hero equals the attack in the host's broadcast.
			Assert.Equal(hero.Name, Text(lobby + "teamer1/info/name"));
			CliProto.SC_TEAM_BROADCAST_NTF joined = host.Wait<CliProto.SC_TEAM_BROADCAST_NTF>();
			Assert.Equal(2, joined.m_Count);
			Assert.Equal(Text(lobby + "teamer1/info/score"), joined.m_Teams[1].m_Role.m_BaseInfo.m_Attack.ToString());
			// Ready sends the hero's ready status to the host, and the hero's own row then reads
			// Ready.
			Click(lobby + "btn_ready");
			CliProto.SC_TEAM_READYSTATUS_NTF ready = host.Wait<CliProto.SC_TEAM_READYSTATUS_NTF>();
			Assert.Equal(hero.DBID, ready.m_RoleID);
			Assert.Equal((int)CliProto.TeamMsg.TMS_READY, ready.m_Status);
			Until(() => Find(lobby + "teamer1/status/Label") != null);
			Assert.Equal("Ready", Text(lobby + "teamer1/status/Label"));
		}
	}

	static void HostLobby()
	{
		// Makes a party hosted by the test role for the first synced dungeon and ends in its
		// lobby.
		Click(Ui + "$TownUi/MainCity/topbtns/Btn_Team");
		Until(() => Find(Ui + "TeamFight(Clone)/createPanel/SyncPanel") != null);
		Click(Ui + "TeamFight(Clone)/createPanel/SyncPanel");
		Click(Ui + "TeamFight(Clone)/createPanel/syncScrollView/syncGrid/copyItem0");
		Click(Ui + "TeamFight(Clone)/Select_LevelWnd/Create_panel/btn_create");
	}

	[Fact]
	public void FullPartyRefusesAThirdJoin()
	{
		Town();
		HostLobby();
		string lobby = Ui + "SyncPartyLobbyWnd(Clone)/";
		Until(() => Find(lobby + "teamer0/info/name") != null);
		// The team ID is read from the client once the lobby shows the host.
		ulong team = Singleton<sdTeamMgr>.Instance.CurTeamId;
		using (Bot first = new Bot(s_server))
		using (Bot second = new Bot(s_server))
		using (Bot third = new Bot(s_server))
		{
			// The first join brings the count to 2 and the second to 3. A third gets no broadcast,
			// so Join returns null, and the client counts three.
			Assert.Equal(2, Join(first, team).m_Count);
			Assert.Equal(3, Join(second, team).m_Count);
			Assert.Null(Join(third, team));
			Until(() => Find(lobby + "teamer2/info/name") != null);
			Assert.Equal(3, Singleton<sdTeamMgr>.Instance.CurTeamNum);
		}
	}

	[Fact]
	public void LobbyPetDeckAsksBeforeLeavingUnsentChangesAndTheServerKeepsThemWhenSent()
	{
		Town();
		HostLobby();
		Until(() => Find(Ui + "SyncPartyLobbyWnd(Clone)/teamer0/info/btn_pet") != null);
		Click(Ui + "SyncPartyLobbyWnd(Clone)/teamer0/info/btn_pet");
		// The recommended deck is accepted but not yet sent, so leaving asks first. Cancel keeps
		// the deck window open for the send that follows.
		Click(Ui + "PetWarPnl(Clone)/btn_recommend");
		Click(Ui + "PetRecommendPnl(Clone)/btn_accept");
		Click(Ui + "TownTopUI(Clone)/Btn_back");
		Assert.Equal("Your deck changes are not applied yet. Leave without them?", Text(Ui + "msgBoxPrefab(Clone)/bg/text"));
		Click(Ui + "msgBoxPrefab(Clone)/bg/msg_cancel");
		Click(Ui + "PetWarPnl(Clone)/btnPetChangeAccept");
		Assert.Equal("The pet deck has been changed.", MsgLine());
		// The window counts as unchanged only once the server has taken the deck.
		Until(() => !UIMgr.Get<sdUIPetWarPnl>(eUI.PET_ARRANGE).isChangedPetArrangement());
	}

	[Fact]
	public void LobbyPetDeckLeftWithNothingUnsentGoesBackToTheLobbyWhichShowsTheNextReady()
	{
		Town();
		HostLobby();
		string lobby = Ui + "SyncPartyLobbyWnd(Clone)/";
		using (Bot bot = new Bot(s_server))
		{
			Until(() => Find(lobby + "teamer0/info/btn_pet") != null);
			Click(lobby + "teamer0/info/btn_pet");
			// While the host edits pets, its row reads "Editing pets". A bot joins meanwhile, and
			// the client counts both members before the host leaves the deck.
			Until(() => Find(lobby + "teamer0/status/Label") != null && Text(lobby + "teamer0/status/Label") == "Editing pets");
			Join(bot, Singleton<sdTeamMgr>.Instance.CurTeamId);
			Until(() => Singleton<sdTeamMgr>.Instance.CurTeamNum == 2);
			Assert.NotNull(Find(Ui + "PetWarPnl(Clone)/btn_recommend"));
			Click(Ui + "TownTopUI(Clone)/Btn_back");
			Until(() => Find(lobby + "teamer1/info/name") != null);
			// Back in the lobby, the bot's row and the start button are present, and the bot's
			// ready message turns its row to Ready.
			Assert.NotNull(Find(lobby + "btn_start"));
			bot.Send(new CliProto.CS_TEAM_READYSTATUS_NTF() { m_RoleID = bot.m_DBID, m_Status = (int)CliProto.TeamMsg.TMS_READY });
			Until(() => Find(lobby + "teamer1/status/Label") != null);
			Assert.Equal("Ready", Text(lobby + "teamer1/status/Label"));
		}
	}

	[Fact]
	public void HostsRowReadsReadyAfterItLeavesItsPetDeck()
	{
		Town();
		HostLobby();
		string lobby = Ui + "SyncPartyLobbyWnd(Clone)/";
		Until(() => Find(lobby + "teamer0/info/btn_pet") != null);
		Click(lobby + "teamer0/info/btn_pet");
		Until(() => Find(lobby + "teamer0/status/Label") != null);
		Assert.Equal("Editing pets", Text(lobby + "teamer0/status/Label"));
		Click(Ui + "TownTopUI(Clone)/Btn_back");
		// Leaving the deck ends the editing status and the host's row reads Ready. A bot joining
		// afterwards still fills teamer1.
		Until(() => Find(lobby + "teamer0/status/Label") != null && Text(lobby + "teamer0/status/Label") != "Editing pets");
		Assert.Equal("Ready", Text(lobby + "teamer0/status/Label"));
		using (Bot bot = new Bot(s_server))
		{
			Join(bot, Singleton<sdTeamMgr>.Instance.CurTeamId);
			Until(() => Find(lobby + "teamer1/info/name") != null);
			Assert.StartsWith("bot", Text(lobby + "teamer1/info/name"));
		}
	}

	[Fact]
	public void WorldHeroesShowRivalsAndTheReportOfAChallengeLost()
	{
		sdMainChar hero = Town();
		using (Bot rival = new Bot(s_server))
		{
			PvpCard("actcard_world_hero");
			string wnd = Ui + "WorldHeroesWnd(Clone)/";
			// The hero sees rank 1 and 500 on its cash label once the first rival has a name.
			Until(() => Text(wnd + "Sprite_pk/Sprite_rivals/Grid/role0/Label_name") != string.Empty);
			Assert.Equal("My rank: 1", Text(wnd + "Sprite_pk/Sprite_top/line2/Label_rank"));
			Assert.Equal("500", Text(wnd + "Sprite_pk/Sprite_top/line2/Label_cash"));

			// The bot challenges the hero at rank index 0. The server answers OK with the hero's
			// name in a UTF-8 byte field padded with zeros, which is trimmed here.
			CliProto.CS_SKY_RANK_WAR_REQ war = new CliProto.CS_SKY_RANK_WAR_REQ();
			war.m_Enemy = hero.DBID;
			war.m_Rank = 0;
			rival.Send(war);
			CliProto.SC_SKY_RANK_WAR_ACK ack = rival.Wait<CliProto.SC_SKY_RANK_WAR_ACK>();
			Assert.Equal((int)HeaderProto.ESkyError.SKYERROR_OK, ack.m_Error);
			Assert.Equal(hero.Name, System.Text.Encoding.UTF8.GetString(ack.m_Enemy.m_BaseInfo.m_Name).Trim('\0'));
			// Reporting the result against the hero puts the rival first in the server's ranking.
			CliProto.CS_SKY_RANK_WAR_RESULT_RPT result = new CliProto.CS_SKY_RANK_WAR_RESULT_RPT();
			result.m_Enemy = hero.DBID;
			rival.Send(result);
			Until(() => s_server.m_PartyPvp.m_SkyRanking[0] == rival.m_DBID);

			Click(wnd + "btn_hero_pkreport");
			Until(() => Find(wnd + "Sprite_pkreport/Panel/item0/Label2") != null);
			Assert.EndsWith("beat you", Text(wnd + "Sprite_pkreport/Panel/item0/Label1"));
			// The report ends with the hero's new index in the ranking: "down 1" if it moved from
			// 0 to 1.
			Assert.Equal("down " + s_server.m_PartyPvp.m_SkyRanking.IndexOf(hero.DBID), Text(wnd + "Sprite_pkreport/Panel/item0/Label2"));
			Click(wnd + "btn_hero_pk");
			// Refreshing the rivals shows the hero's new rank.
			Click(wnd + "Sprite_pk/Sprite_top/btn_hero_refreshrivals");
			Until(() => Text(wnd + "Sprite_pk/Sprite_top/line2/Label_rank") != "My rank: 1");
		}
	}

	[Fact]
	public void FantasyTowerOpensABoxBuysABuffWithStarsAndOffersThreeRivals()
	{
		sdMainChar hero = Town();
		PvpCard("actcard_fm_tower");
		string wnd = Ui + "FmTowerWnd(Clone)/";
		Until(() => Find(wnd + "RightPanel/box/btnEnterBox") != null);
		// A fresh run starts on floor 1. Its box is confirmed through the item tips, the box
		// window shows x20, and Next moves on to the buffs.
		Assert.Equal("Floor 1", Text(wnd + "lbNowLevel"));
		Click(wnd + "RightPanel/box/btnEnterBox");
		Until(() => Find(Ui + "GetItemTips(Clone)/ButtonConfirm") != null);
		Click(Ui + "GetItemTips(Clone)/ButtonConfirm");
		Until(() => Find(Ui + "FmTowerBoxWnd(Clone)/btnNext") != null);
		Assert.Equal("x20", Text(Ui + "FmTowerBoxWnd(Clone)/money"));
		Click(Ui + "FmTowerBoxWnd(Clone)/btnNext");
		Until(() => Find(wnd + "RightPanel/buff/buff2") != null);

		// Stars are set on both the server and the client, so both agree the role has 2.
		Modes(hero).m_TowerStars = 2;
		Singleton<sdFmTowerManager>.Instance.m_Stars = 2;
		// buff3 is refused for lack of stars. buff2 is bought, the server's stars drop to 0 and it
		// records buff 1.
		Click(wnd + "RightPanel/buff/buff3");
		Click(wnd + "RightPanel/buff/btnEnterBuff");
		Assert.Equal("Not enough stars.", MsgLine());
		Click(wnd + "RightPanel/buff/buff2");
		Click(wnd + "RightPanel/buff/btnEnterBuff");
		Until(() => Find(wnd + "RightPanel/kill/btnEnterKill") != null);
		Assert.Equal(0, Modes(hero).m_TowerStars);
		Assert.Equal(new[] { 1 }, Modes(hero).m_TowerBuffs);

		Click(wnd + "RightPanel/kill/btnEnterKill");
		Until(() => Find(Ui + "FmTowerKillWnd(Clone)/kill2/label_name") != null);
		// Three rivals are offered, each at level 1.
		for (int i = 0; i < 3; i++)
		{
			Assert.EndsWith(" Lv.1", Text(Ui + "FmTowerKillWnd(Clone)/kill" + i + "/label_name"));
		}
	}

	[Fact]
	public void TowerDuelFloorOpensTheNextOnlyOnceWon()
	{
		Town();
		using (Bot bot = new Bot(s_server))
		{
			// Two steps lead from floor 1 to floor 3. A third is refused and the bot stays on
			// floor 3.
			for (int floor = 1; floor < 3; floor++)
			{
				bot.Send(new CliProto.CS_FMTOWER_STEP_NEXT_REQ());
				Assert.Equal(floor + 1, bot.Wait<CliProto.SC_FMTOWER_STEP_NEXT_ACK>().m_Cur.m_TowerID);
			}
			bot.Send(new CliProto.CS_FMTOWER_STEP_NEXT_REQ());
			CliProto.SC_FMTOWER_STEP_NEXT_ACK refused = bot.Wait<CliProto.SC_FMTOWER_STEP_NEXT_ACK>();
			Assert.NotEqual(0, refused.m_Result);
			Assert.Equal(3, refused.m_Cur.m_TowerID);
			// A lost duel passes nothing and earns no stars. A result request left at its default
			// counts as a win worth TowerWinStars, after which the step to floor 4 opens.
			bot.Send(new CliProto.CS_FMTOWER_RESULT_REQ() { m_Result = PartyPvpState.TowerLost });
			CliProto.SC_FMTOWER_RESULT_ACK lost = bot.Wait<CliProto.SC_FMTOWER_RESULT_ACK>();
			Assert.Equal(0, lost.m_Result);
			Assert.Equal(0, lost.m_Cur.m_Passed);
			Assert.Equal(0, lost.m_CurGetStar);
			bot.Send(new CliProto.CS_FMTOWER_RESULT_REQ());
			Assert.Equal(PartyPvpState.TowerWinStars, bot.Wait<CliProto.SC_FMTOWER_RESULT_ACK>().m_CurGetStar);
			bot.Send(new CliProto.CS_FMTOWER_STEP_NEXT_REQ());
			Assert.Equal(4, bot.Wait<CliProto.SC_FMTOWER_STEP_NEXT_ACK>().m_Cur.m_TowerID);
		}
	}

	[Fact]
	public void TowerDuelIsFoughtAgainstTheChosenRivalAndItsWinOpensTheNextFloor()
	{
		sdMainChar hero = Town();
		// The server's tower state moves to floor 3 before the window opens.
		Modes(hero).m_TowerID = 3;
		PvpCard("actcard_fm_tower");
		Until(() => Find(Ui + "FmTowerWnd(Clone)/RightPanel/kill/btnEnterKill") != null);
		Click(Ui + "FmTowerWnd(Clone)/RightPanel/kill/btnEnterKill");
		Until(() => Find(Ui + "FmTowerKillWnd(Clone)/kill2/label_name") != null);
		Transform camera = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
		List<GameObject> fillers = new List<GameObject>();
		// Empty children are added to the UI camera until it has at least 20, and the finally
		// block destroys them.
		while (camera.childCount < 20)
		{
			fillers.Add(new GameObject("filler"));
			fillers[fillers.Count - 1].transform.parent = camera;
		}
		try
		{
			Click(Ui + "FmTowerKillWnd(Clone)/kill1/btnKill");
			sdFmTowerManager tower = Singleton<sdFmTowerManager>.Instance;
			// The duel starts in the tower scene against the second rival, with battle type 1 on
			// the server and skill 1002 in the rival's tree.
			Until(() => tower.m_pvpRival != null && tower.m_eCountDownType == eCountDownType.eCDT_pvpReady);
			Assert.Equal("$SealTower_1F", Application.loadedLevelName);
			Assert.Equal(sdGameLevel.LevelType.FmTower, sdGameLevel.instance.levelType);
			Assert.Equal(1, Modes(hero).m_TowerBattleType);
			Assert.Equal(tower.m_listFmKiller[1].m_BaseInfo.m_DBID, tower.m_pvpRival.DBID);
			Assert.NotNull(tower.m_pvpRival.skillTree.getSkill(1002));
			Until(() => tower.m_eCountDownType == eCountDownType.eCDT_pvp);
			Click(Ui + "FightUi/Btn_auto");
			UnityTests.Run(3f);
			Assert.NotEqual(0, tower.m_pvpRival.castDamage);
			// AddHP adds the difference, so the rival is left at exactly 1 HP: at 800 HP it gets
			// -799.
			tower.m_pvpRival.AddHP(1 - tower.m_pvpRival.GetCurrentHP());
			// Auto finishes the rival. The server then moves the role to floor 4 with
			// TowerWinStars stars, and the result window shows the same number.
			Until(() => Modes(hero).m_TowerID == 4);
			Assert.Equal(PartyPvpState.TowerWinStars, Modes(hero).m_TowerStars);
			Until(() => Find(Ui + "JiesuanWnd(Clone)/LB_star") != null);
			Assert.Equal(PartyPvpState.TowerWinStars.ToString(), Text(Ui + "JiesuanWnd(Clone)/LB_star"));
			Click(Ui + "JiesuanWnd(Clone)/Btn1");
			// Continuing returns to the town with the tower window on floor 4, and that window is
			// still open a second later.
			Until(() => Application.loadedLevelName == "$worldmap_3" && Find(Ui + "FmTowerWnd(Clone)/lbNowLevel") != null && Text(Ui + "FmTowerWnd(Clone)/lbNowLevel") == "Floor 4");
			UnityTests.Run(1f);
			Assert.NotNull(Find(Ui + "FmTowerWnd(Clone)"));
		}
		finally
		{
			fillers.ForEach(Object.Destroy);
		}
	}

	[Fact]
	public void TowerDuelTakesThePetTeamsAndItsLossGoesBackToTheTower()
	{
		sdMainChar hero = Town();
		Click(Ui + "$TownUi/MainMenu/Btn_Character");
		Click(Ui + "$TownUi/MainMenu/SubMenu_Character/btnPetWar");
		Click(Ui + "PetWarPnl(Clone)/btn_recommend");
		Click(Ui + "PetRecommendPnl(Clone)/btn_accept");
		// The deck is waited for until its first team slot holds a pet.
		Until(() => Singleton<sdNewPetMgr>.Instance.Get_using_dbid(0) != 0);
		Click(Ui + "TownTopUI(Clone)/Btn_back");
		Modes(hero).m_TowerID = 3;
		PvpCard("actcard_fm_tower");
		Until(() => Find(Ui + "FmTowerWnd(Clone)/RightPanel/kill/btnEnterKill") != null);
		Click(Ui + "FmTowerWnd(Clone)/RightPanel/kill/btnEnterKill");
		Until(() => Find(Ui + "FmTowerKillWnd(Clone)/kill0/btnKill") != null);
		Click(Ui + "FmTowerKillWnd(Clone)/kill0/btnKill");
		Until(() => Singleton<sdFmTowerManager>.Instance.m_eCountDownType == eCountDownType.eCDT_pvp);
		// The duel scene has its own main character, so hero is fetched again.
		hero = Singleton<sdGlobalDatabase>.Instance.mainChar;
		Click(Ui + "FightUi/PetTeam0");
		// Calling pet team 0 gives the hero a retainer for the deck's first pet.
		Assert.NotNull(hero.GetRetainer(Singleton<sdNewPetMgr>.Instance.Get_using_dbid(0)));
		// Taking all the hero's HP loses the duel. The result button reads Continue and the tower
		// stays on floor 3.
		hero.AddHP(-hero.GetCurrentHP());
		Until(() => Find(Ui + "JiesuanWnd(Clone)/Btn1") != null);
		Assert.Equal("Continue", Text(Ui + "JiesuanWnd(Clone)/Btn1/LB_name"));
		Click(Ui + "JiesuanWnd(Clone)/Btn1");
		Until(() => Application.loadedLevelName == "$worldmap_3" && Find(Ui + "FmTowerWnd(Clone)/lbNowLevel") != null && Text(Ui + "FmTowerWnd(Clone)/lbNowLevel") == "Floor 3");
		Click(Ui + "FmTowerWnd(Clone)/RightPanel/kill/btnEnterKill");
		Until(() => Find(Ui + "FmTowerKillWnd(Clone)/kill0/btnKill") != null);
		Click(Ui + "FmTowerKillWnd(Clone)/kill0/btnKill");
		// The retried duel brings a new main character at full HP, and the rival deals damage
		// again.
		Until(() => Application.loadedLevelName == "$SealTower_1F" && Singleton<sdGlobalDatabase>.Instance.mainChar != null);
		hero = Singleton<sdGlobalDatabase>.Instance.mainChar;
		Assert.Equal(hero.GetMaxHP(), hero.GetCurrentHP());
		Until(() => Singleton<sdFmTowerManager>.Instance.m_eCountDownType == eCountDownType.eCDT_pvp);
		UnityTests.Run(3f);
		Assert.NotEqual(0, Singleton<sdFmTowerManager>.Instance.m_pvpRival.castDamage);
	}

	[Fact]
	public void TowerDuelMirrorOfAMagicianHasItsRollsClip()
	{
		sdMainChar hero = Town();
		using (Bot mage = new Bot(s_server, (byte)HeaderProto.ERoleJob.ROLE_JOB_Magic))
		{
			Modes(hero).m_TowerID = 3;
			// All three offered rivals are the mage, so any choice fights the mage's mirror.
			Modes(hero).m_TowerRivals.AddRange(new[] { mage.m_DBID, mage.m_DBID, mage.m_DBID });
			PvpCard("actcard_fm_tower");
			Until(() => Find(Ui + "FmTowerWnd(Clone)/RightPanel/kill/btnEnterKill") != null);
			Click(Ui + "FmTowerWnd(Clone)/RightPanel/kill/btnEnterKill");
			Until(() => Find(Ui + "FmTowerKillWnd(Clone)/kill0/btnKill") != null);
			Click(Ui + "FmTowerKillWnd(Clone)/kill0/btnKill");
			sdFmTowerManager tower = Singleton<sdFmTowerManager>.Instance;
			Until(() => Application.loadedLevelName == "$SealTower_1F" && tower.m_pvpRival != null && tower.m_eCountDownType == eCountDownType.eCDT_pvp);
			Assert.Equal((int)HeaderProto.ERoleJob.ROLE_JOB_Magic, tower.m_pvpRival.BaseJob);
			// The rival's animation controller has a state for the first action of skill 1002.
			Assert.NotNull(tower.m_pvpRival.AnimController[tower.m_pvpRival.skillTree.getSkill(1002).actionStateList[0].info]);
		}
	}

	[Fact]
	public void TowerShopSellsItsGoodsAndTheServerRefusesWhatTheRoleCannotPay()
	{
		sdMainChar hero = Town();
		PvpCard("actcard_fm_tower");
		Until(() => Find(Ui + "FmTowerWnd(Clone)/btnShop") != null);
		Click(Ui + "FmTowerWnd(Clone)/btnShop");
		string goods = Ui + "FmTowerShopWnd(Clone)/panel_items/";
		Until(() => Find(goods + "item2/Button_buy") != null);
		Assert.Equal("9000", Text(goods + "item2/Label_money"));
		GameSession.RoleItems purse = Purse(hero);
		// The server has 5000 gold while the client shows 10000. The client sends the 9000
		// purchase, the server refuses it, and the gold stays at 5000.
		purse.m_Money = 5000;
		Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.NonMoney = 10000;
		Click(goods + "item2/Button_buy");
		Until(() => Singleton<sdUICharacter>.Instance.GetMsgBox().m_lbText.text == "Not enough gold.");
		Assert.Equal(5000u, purse.m_Money);
		// Stones are the summed stack sizes of every purse item with template 7001.
		Func<long> stones = () => purse.m_Items.FindAll(i => i.m_Item.m_TID == 7001).ConvertAll(i => (long)i.m_Item.m_CT).Sum();
		long before = stones();
		// item0 takes 1000 gold, from 5000 down to 4000, and adds three stones.
		Click(goods + "item0/Button_buy");
		Until(() => purse.m_Money == 4000);
		Assert.Equal(before + 3, stones());
	}

	[Fact]
	public void TowerAndChaosDescriptionsOpenAndClose()
	{
		Town();
		PvpCard("actcard_fm_tower");
		Until(() => Find(Ui + "FmTowerWnd(Clone)/btnDesc") != null);
		Click(Ui + "FmTowerWnd(Clone)/btnDesc");
		// Each description starts with its localized text, and its close button removes the
		// window.
		Assert.StartsWith(EyeLocale.GetLocalText("3311"), Text(Ui + "FmTowerDescWnd(Clone)/Scroll View/Label_desc"));
		Click(Ui + "FmTowerDescWnd(Clone)/fmDescClose");
		Assert.Null(Find(Ui + "FmTowerDescWnd(Clone)"));

		UIMgr.Hide_all();
		PvpCard("actcard_dead_or_alive");
		Until(() => Find(Ui + "ChaosEnterPanel(Clone)/PanelFrame/frame1/ButtonDesc") != null);
		Click(Ui + "ChaosEnterPanel(Clone)/PanelFrame/frame1/ButtonDesc");
		Assert.StartsWith(EyeLocale.GetLocalText("6116"), Text(Ui + "ChaosDescWnd(Clone)/Sprite_bg/dragpanel/Label_info"));
		Click(Ui + "ChaosDescWnd(Clone)/ButtonConfirm");
		Until(() => Find(Ui + "ChaosDescWnd(Clone)") == null);
	}

	/// <summary>
	/// The test role and a bot in one party, the bot hosting it when it should.
	/// </summary>
	static ulong Party(Bot bot, bool botHosts)
	{
		// Either way, the party is for scene 1011 and the helper returns once the client counts
		// two members.
		CliProto.CS_TEAM_CREATE_REQ create = new CliProto.CS_TEAM_CREATE_REQ();
		create.m_SceneID = 1011;
		if (botHosts)
		{
			bot.Send(create);
			ulong team = bot.Wait<CliProto.SC_TEAM_ENTER_NTF>().m_TeamID;
			// The bot's team ID comes from its enter notice, and the client joins by that ID.
			sdTeamMsg.notifyAddTeam(team, 0);
		}
		else
		{
			// The client creates the team, and the bot joins once the client knows the team's ID.
			sdTeamMsg.notifyCreateTeam(create.m_SceneID);
			Until(() => Singleton<sdTeamMgr>.Instance.CurTeamId != 0);
			Join(bot, Singleton<sdTeamMgr>.Instance.CurTeamId);
		}
		Until(() => Singleton<sdTeamMgr>.Instance.CurTeamNum == 2);
		return Singleton<sdTeamMgr>.Instance.CurTeamId;
	}

	[Fact]
	public void PaidReviveIsRefusedShortOfCashAndAtItsMaximum()
	{
		sdMainChar hero = Town();
		using (Bot bot = new Bot(s_server))
		{
			ulong team = Party(bot, false);
			// The server team is marked as playing, and the client's dungeon start allows two paid
			// revives.
			s_server.m_PartyPvp.m_Teams[team].m_Playing = true;
			Singleton<sdTeamMgr>.Instance.Initialize_when_party_dungeon_start();
			Assert.Equal(2, Singleton<sdTeamMgr>.Instance.m_Max_relive_for_cash);
			sdPlayerProperty property = (sdPlayerProperty)hero.Property;
			string button = Ui + "TeamResult_wait(Clone)/btn_resurrection";
			CliProto.SC_TEAM_RESURRECT_VALID_TIME_NTF dead = new CliProto.SC_TEAM_RESURRECT_VALID_TIME_NTF();
			// A death notice with a 15 s window opens the revive wait panel.
			dead.m_TimeSec = 15;

			// With 49 crystals on the client, the button shows no cost, and clicking it only shows
			// the shortage message.
			property.Cash = 49;
			property.NonCash = 0;
			ItemTests.Receive(dead);
			Until(() => Find(button) != null && Text(button + "/lb_relive_cnt") != string.Empty);
			Assert.Null(Find(button + "/cost"));
			Click(button);
			Assert.Equal("Not enough crystals to revive.", Singleton<sdUICharacter>.Instance.GetMsgBox().m_lbText.text);
			UIMgr.Hide(eUI.PARTY_DUNGEON_RESULT_WAIT);
			GameSession.RoleItems purse = Purse(hero);
			// The server is given 49 too and asked directly. No revive notice reaches the bot
			// within 500 ms.
			purse.m_NonCash = 49;
			purse.m_Cash = 0;
			sdTeamMsg.send_CS_TEAM_RESURRECT_REQ();
			Assert.Null(bot.Wait<CliProto.SC_TEAM_RESURRECT_NTF>(500));

			purse.m_NonCash = 100;
			property.Cash = 100;
			// With 100 crystals, two revives go through. Each is counted by the client and told to
			// the bot, and together they use all 100 on the server.
			for (int revive = 1; revive <= 2; revive++)
			{
				ItemTests.Receive(dead);
				Until(() => Find(button + "/cost") != null);
				Click(button);
				Until(() => Singleton<sdTeamMgr>.Instance.m_relived_count_for_cash == revive);
				Until(() => Find(button) == null);
				Assert.Equal(hero.DBID, bot.Wait<CliProto.SC_TEAM_RESURRECT_NTF>().m_TargetID[0]);
			}
			Assert.Equal(0u, purse.m_NonCash);
			// A third death offers no paid revive and shows no cost, and clicking sends nothing.
			ItemTests.Receive(dead);
			Until(() => Find(button) != null && Text(button + "/lb_relive_cnt") != string.Empty);
			Assert.Equal("No paid revive left", Text(button + "/lb_relive_cnt"));
			Assert.Null(Find(button + "/cost"));
			Click(button);
			Assert.Null(bot.Wait<CliProto.SC_TEAM_RESURRECT_NTF>(500));
		}
	}

	[Fact]
	public void DamageSharesOfTheHostsTallySumToAHundred()
	{
		sdMainChar hero = Town();
		using (Bot bot = new Bot(s_server))
		{
			// The bot hosts, so its tally is what the client receives.
			Party(bot, true);
			CliProto.CS_TEAM_ATTACKINFO_RPT tally = new CliProto.CS_TEAM_ATTACKINFO_RPT();
			// Count 2 limits the tally to the first two entries, and the third is left empty.
			tally.m_Count = 2;
			tally.m_AttackInfo[0] = new CliProto.SAttackInfo() { m_RoleID = bot.m_DBID, m_Attack = 100, m_Damage = 30, m_Heal = 0 };
			tally.m_AttackInfo[1] = new CliProto.SAttackInfo() { m_RoleID = hero.DBID, m_Attack = 300, m_Damage = 10, m_Heal = 50 };
			tally.m_AttackInfo[2] = new CliProto.SAttackInfo();
			bot.Send(tally);
			Until(() => sdTeamMsg.m_List_damage_info.Count == 2);

			sdDmgCountPanel panel = Object.Instantiate((GameObject)Resources.Load("PartyPvpTests/DmgCountPanel")).GetComponent<sdDmgCountPanel>();
			Assert.True(panel.Set_TeamInfo(sdTeamMsg.m_List_damage_info, true));
			// The damage bars follow attack in tally order: 100/400 = 0.25 and 300/400 = 0.75, and
			// the second row shows 300. The defence bars also sum to 1, and the unused third row
			// is hidden.
			Assert.Equal(0.25f, panel.itemList[0].dmgPic.fillAmount, 3);
			Assert.Equal(0.75f, panel.itemList[1].dmgPic.fillAmount, 3);
			Assert.Equal(1f, panel.itemList[0].dmgPic.fillAmount + panel.itemList[1].dmgPic.fillAmount, 3);
			Assert.Equal(1f, panel.itemList[0].defPic.fillAmount + panel.itemList[1].defPic.fillAmount, 3);
			Assert.Equal("300", panel.itemList[1].dmgNum.text);
			Assert.False(panel.itemList[2].gameObject.activeSelf);
			Object.Destroy(panel.gameObject);
		}
	}

	[Fact]
	public void DamageShareIsCountedAfreshWhenTheMeterIsFilledAgain()
	{
		sdMainChar hero = Town();
		// Filling the meter twice from the same 300 still gives the lone member the whole bar, so
		// the second fill does not add to the first.
		hero.castDamage = 300;
		sdDmgCountPanel panel = Object.Instantiate((GameObject)Resources.Load("PartyPvpTests/DmgCountPanel")).GetComponent<sdDmgCountPanel>();
		Assert.True(panel.setDamageCountPanel());
		Assert.True(panel.setDamageCountPanel());
		Assert.Equal(1f, panel.itemList[0].dmgPic.fillAmount, 3);
		Object.Destroy(panel.gameObject);
	}

	[Fact]
	public void TwoAppliedStartAChaosBattleWhoseResultRanksThem()
	{
		sdMainChar hero = Town();
		// The chaos battle lasts 3 seconds, so its result arrives within the 10 s wait below.
		s_server.m_PartyPvp.m_ChaosSeconds = 3;
		using (Bot bot = new Bot(s_server))
		{
			PvpCard("actcard_dead_or_alive");
			string wnd = Ui + "ChaosEnterPanel(Clone)/PanelFrame/";
			Until(() => Find(wnd + "frame1/Challange/Times") != null && Text(wnd + "frame1/Challange/Times") == "Tries left: 3");
			// The bot applies first. The hero's apply then starts a battle for both in the chaos
			// scene, spends one try and empties the queue.
			bot.Send(new CliProto.CS_CHAOS_APPLY_REQ());
			Assert.Equal(0, bot.Wait<CliProto.SC_CHAOS_APPLY_ACK>().m_Result);
			Click(wnd + "frame1/ButtonApply");
			CliProto.SC_CHAOS_START_NTF start = bot.Wait<CliProto.SC_CHAOS_START_NTF>();
			Assert.Equal(PartyPvpState.ChaosSceneTemplateID, (int)start.m_SceneTemplateID);
			Until(() => Singleton<sdGlobalDatabase>.Instance.TeamID == start.m_TeamID);
			Assert.Equal(PartyPvpState.ChaosTimes - 1, Modes(hero).m_ChaosTimes);
			Assert.Empty(s_server.m_PartyPvp.m_ChaosQueue);

			string fight = "@GameLevel/ChaosFightPanel/";
			// The fight panel's clock reads under ten seconds, and the hero shows rank 2 with no
			// kills.
			Until(() => Find(fight + "RemainTime/time") != null && Text(fight + "RemainTime/time").StartsWith("00:0"));
			Assert.Equal("2", Text(fight + "Rank"));
			Assert.Equal("0", Text(fight + "Kill"));

			// The result ranks two roles with the bot first. The hero's panel shows rank 2, no
			// kills and an award of 20, and the first row shows rank 1.
			CliProto.SC_CHAOS_RESULT_NTF result = bot.Wait<CliProto.SC_CHAOS_RESULT_NTF>(10000);
			Assert.Equal(2, result.m_Count);
			Assert.Equal(bot.m_DBID, result.m_Result[0].m_RoleId);
			string panel = Ui + "ChaosResultPanel(Clone)/ScaleNode/";
			Until(() => Find(panel + "FightInfoView/PanelGrid/Item_1") != null);
			Assert.Equal("2", Text(panel + "PlayerFightInfo/Rank"));
			Assert.Equal("Kills [ffffff]0", Text(panel + "PlayerFightInfo/Kill"));
			Assert.Equal("20", Text(panel + "PlayerFightInfo/Award/Item1Num"));
			Assert.Equal("1", Text(panel + "FightInfoView/PanelGrid/Item_0/Sprite_rankicon/Rank"));
		}
	}

	[Fact]
	public void InvitationReachesTheRoleAndLeavingTellsTheParty()
	{
		sdMainChar hero = Town();
		using (Bot host = new Bot(s_server))
		using (Bot other = new Bot(s_server))
		{
			Party(host, true);
			string lobby = Ui + "SyncPartyLobbyWnd(Clone)/";
			Until(() => Find(lobby + "teamer1/info/name") != null);

			// A second bot makes its own party and invites the hero by name.
			CliProto.CS_TEAM_CREATE_REQ create = new CliProto.CS_TEAM_CREATE_REQ();
			create.m_SceneID = 1011;
			other.Send(create);
			CliProto.CS_TEAM_INVITE_REQ invite = new CliProto.CS_TEAM_INVITE_REQ();
			invite.m_SceneID = create.m_SceneID;
			invite.m_TeamID = other.Wait<CliProto.SC_TEAM_ENTER_NTF>().m_TeamID;
			GameServer.Copy(invite.m_RoleName, hero.Name);
			other.Send(invite);
			// The hero gets one invite from a bot, announced on the message line. Removing it with
			// true answers the inviter with the hero's name.
			Until(() => Singleton<sdTeamMgr>.Instance.GetAllInvite().Count == 1);
			string inviter = Singleton<sdTeamMgr>.Instance.GetAllInvite()[0].name;
			Assert.StartsWith("bot", inviter);
			Assert.Equal(inviter + " invites you to a party.", MsgLine());
			Singleton<sdTeamMgr>.Instance.RemoveInvite(invite.m_TeamID, true);
			Assert.Equal(hero.Name, GameServer.Text(other.Wait<CliProto.SC_TEAM_INVITE_ACK>().m_RoleName));

			// Leaving the lobby, once confirmed, sets the client's team ID to 0.
			Click(lobby + "btn_cancel");
			Click(Ui + "msgBoxPrefab(Clone)/bg/msg_ok");
			Until(() => Find(Ui + "TeamFight(Clone)/createPanel/SyncPanel") != null);
			Assert.Equal(0ul, Singleton<sdTeamMgr>.Instance.CurTeamId);
			CliProto.SC_TEAM_BROADCAST_NTF left = null;
			// The host's broadcasts are drained until none comes for 500 ms. The last one counts
			// the host alone.
			for (CliProto.SC_TEAM_BROADCAST_NTF ntf; (ntf = host.Wait<CliProto.SC_TEAM_BROADCAST_NTF>(500)) != null; )
			{
				left = ntf;
			}
			Assert.Equal(1, left.m_Count);
		}
	}

	[Fact]
	public void WorldBossCommentsRunInTheLanesWhileTheBossIsOn()
	{
		Town();
		// The bullet component comes from a fresh copy of the world boss window prefab.
		sdUIWorldBossBullet bullet = Object.Instantiate((GameObject)Resources.Load("UI/UIPrefab/ActGame/$ActPrefab/WorldBossWnd")).GetComponentInChildren<sdUIWorldBossBullet>();
		sdActGameMgr boss = Singleton<sdActGameMgr>.Instance;
		boss.m_listWBBullet.Clear();
		// ForTest refills the cleared list. The first entry's damage is the one expected in the
		// lane at lbMessageMove's height.
		bullet.ForTest();
		int lowest = boss.m_listWBBullet[0].iDamage;
		// With the boss on, one frame places the comments. The lane starts with that damage inside
		// NGUI colour markup and ends with one of two phrases, two labels have font size 30, and
		// the list holds 48 entries.
		boss.BossInfo.m_Status = (byte)eBoss.BS_On;
		try
		{
			PlayerLoop.Frame(0.05f);
			UILabel[] comments = bullet.BulletPnl.GetComponentsInChildren<UILabel>();
			UILabel lane = Array.Find(comments, l => l.name == "txtWorldBossBulletItem" && l.transform.localPosition.y == bullet.lbMessageMove.transform.localPosition.y);
			Assert.StartsWith("Hero dealt [ffffff]" + lowest + "[-] ", lane.text);
			Assert.True(lane.text.EndsWith("Nice hit!") || lane.text.EndsWith("Keep going!"));
			Assert.Equal(2, Array.FindAll(comments, l => l.name == "txtWorldBossBulletItem" && l.fontSize == 30).Length);
			Assert.Equal(48, boss.m_listWBBullet.Count);

			// With the boss off again, the next frame hides the comment panel.
			boss.BossInfo.m_Status = 0;
			PlayerLoop.Frame(0.05f);
			Assert.False(bullet.BulletPnl.activeSelf);
		}
		finally
		{
			// The boss is switched off and the list cleared again, and the prefab copy is
			// destroyed through the bullet's parent object.
			boss.BossInfo.m_Status = 0;
			boss.m_listWBBullet.Clear();
			Object.Destroy(bullet.transform.parent.gameObject);
		}
	}

	[Fact]
	public void TheTownIsToldTheServersWorldBossOnEntering()
	{
		Town();
		Assert.False(Singleton<sdActGameMgr>.Instance.HasBoss());
		try
		{
			// The server's world boss is set under its lock, and then entering the town fetches
			// it.
			lock (s_server.m_PartyPvp)
			{
				s_server.m_PartyPvp.m_WorldBoss.m_WBTmpId = 1;
				s_server.m_PartyPvp.m_WorldBoss.m_Status = (byte)eBoss.BS_On;
			}
			Singleton<sdActGameMgr>.Instance.OnEnterTown();
			Until(() => Singleton<sdActGameMgr>.Instance.HasBoss());
			Assert.Equal((byte)eBoss.BS_On, Singleton<sdActGameMgr>.Instance.BossInfo.m_Status);
			PlayerLoop.Frame(0.05f);
		}
		finally
		{
			// Empty boss info clears the client's boss for later tests.
			Singleton<sdActGameMgr>.Instance.SetBossInfo(new HeaderProto.SWorldBossInfo());
		}
	}

	[Fact]
	public void OfflinePartyDungeonWithAHelperChosenFromTheOtherRolesEndsWithItsLike()
	{
		Town();
		using (Bot helper = new Bot(s_server))
		{
			string wnd = Ui + "TeamFight(Clone)/";
			Click(Ui + "$TownUi/MainCity/topbtns/Btn_Team");
			Until(() => Find(wnd + "createPanel/UnSyncPanel") != null);
			Click(wnd + "createPanel/UnSyncPanel");
			// The first offline dungeon entry is scene 3011.
			Click(wnd + "createPanel/asyncScrollView/asyncGrid/AsyncItem0");
			Assert.Equal("3011", Text(wnd + "Select_LevelWnd/dragpanel/Level_item0/keep_SceneID"));
			Click(wnd + "Select_LevelWnd/Create_panel/btn_create");
			Until(() => Singleton<sdTeamMgr>.Instance.Get_Unsync_Fri_Info() != null);
			Click(wnd + "teamPanel/btn_Select_invite");
			// The helper list includes the bot at level 1. Beginning sets the helper's properties
			// from the chosen friend and the scene to 3011.
			Assert.Contains(Singleton<sdTeamMgr>.Instance.Get_Unsync_Fri_Info(), f => f.Role_DBID == helper.m_DBID);
			Assert.Equal("Lv.1", Text(wnd + "UnSync_Invite/dragpanel/UnsyncFri0/lv"));
			Click(wnd + "UnSync_Invite/btn_begin");
			Until(() => Singleton<eyeAsyncPveMgr>.Instance.BaseProperty_Accesor != null);
			Assert.Equal(Singleton<sdTeamMgr>.Instance.CurFriend, Singleton<eyeAsyncPveMgr>.Instance.BaseProperty_Accesor.DBID);
			Assert.Equal(3011, Singleton<sdTeamMgr>.Instance.CurSenceId);

			Until(() => Singleton<eyeAsyncPveMgr>.Instance.m_Assistant != null);
			// Taking 10000 HP from both goblins ends the fight.
			Assert.Equal(sdGameLevel.LevelType.Async_PVE, sdGameLevel.instance.levelType);
			Find("@GameLevel/@Monster/goblin1").GetComponent<sdGameMonster>().AddHP(-10000);
			Find("@GameLevel/@Monster/goblin2").GetComponent<sdGameMonster>().AddHP(-10000);
			string assist = Ui + "TeamResultWnd(Clone)/winPanel/Sprite (bg-js2)/AssistPanel/";
			// The win panel shows the bot as helper at level 1, and the hero's second reward slot
			// is visible. The third like button gives the helper one like on the server.
			Until(() => Find(assist + "name") != null && Text(assist + "name") != string.Empty);
			Assert.StartsWith("bot", Text(assist + "name"));
			Assert.Equal("Lv.1", Text(assist + "level"));
			Assert.True(Find(Ui + "TeamResultWnd(Clone)/winPanel/self/item1").activeSelf);
			Click(assist + "Goodjob_3");
			Until(() => Modes(helper).m_Likes == 1);
		}
	}

	[Fact]
	public void ChaosTriesAreBoughtWithCrystalsUpToTheDaysBuys()
	{
		sdMainChar hero = Town();
		PvpCard("actcard_dead_or_alive");
		string times = Ui + "ChaosEnterPanel(Clone)/PanelFrame/frame1/Challange/Times";
		Until(() => Find(times) != null && Text(times) == "Tries left: 3");
		string buy = Ui + "pvpbuytime(Clone)/Sprite_pvpbuytimewnd_bg/";
		Click(Ui + "ChaosEnterPanel(Clone)/PanelFrame/frame1/Challange/btn_pluse");
		// The buy window states that one try costs 20 crystals.
		Assert.Equal("Buy one try for 20 crystals", Text(buy + "Label11"));

		((sdPlayerProperty)hero.Property).Cash = 19;
		((sdPlayerProperty)hero.Property).NonCash = 0;
		// With 19 crystals on the client the buy falls short, and a recharge prompt opens.
		Click(buy + "Button_onetime");
		Assert.Equal("Not enough crystals. Recharge now?", Singleton<sdUICharacter>.Instance.GetMsgBox().m_lbText.text);
		((sdPlayerProperty)hero.Property).Cash = 100;
		// The server purse holds 100 cash and no non-cash crystals, so ChaosBuyCash comes out of
		// cash. Tries rise to 4 and one buy is counted.
		Purse(hero).m_NonCash = 0;
		Purse(hero).m_Cash = 100;
		Click(buy + "Button_onetime");
		Until(() => Text(times) == "Tries left: 4");
		Assert.Equal(1, Modes(hero).m_ChaosBuys);
		Assert.Equal(100u - PartyPvpState.ChaosBuyCash, Purse(hero).m_Cash);

		// At the daily buy limit the client sees no buys left, and tries stay at 4.
		Modes(hero).m_ChaosBuys = PartyPvpState.ChaosMaxBuys;
		Click(buy + "Button_onetime");
		Until(() => Singleton<ChaosEnterPanel>.Instance.m_AvaBuyTimes == 0);
		Assert.Equal("Tries left: 4", Text(times));
	}

	/// <summary>
	/// The test role hosts a party with the bot, starts its dungeon from the lobby and both enter
	/// it; the fight has started.
	/// </summary>
	static void Dungeon(Bot bot)
	{
		// The hero hosts, the bot readies and the hero starts the dungeon.
		ulong team = Party(bot, false);
		bot.Send(new CliProto.CS_TEAM_READYSTATUS_NTF() { m_RoleID = bot.m_DBID, m_Status = (int)CliProto.TeamMsg.TMS_READY });
		Until(() => Find(Ui + "SyncPartyLobbyWnd(Clone)/teamer1/status/Label") != null);
		Click(Ui + "SyncPartyLobbyWnd(Clone)/btn_start");
		Assert.NotNull(bot.Wait<CliProto.SC_TEAM_STARTGAME_NTF>());
		string wait = Ui + "PveLoadProgressWnd(Clone)/member1/";
		// While loading, the second member's row reads Loading... with the bot's name, and the
		// client is already in the $tfb1 scene.
		Until(() => Find(wait + "lbProgress") != null);
		Assert.Equal("Loading...", Text(wait + "lbProgress"));
		Assert.StartsWith("bot", Text(wait + "lbInfo"));
		Assert.Equal("$tfb1", Application.loadedLevelName);
		// The bot switches to scene template 61011, using the team ID as scene ID, then loads and
		// enters. The server tells it play has begun, and the hero's loading window closes.
		bot.Send(new CliProto.GSPKG_SWITCHSCENE_REQ() { m_SceneTemplateID = 61011, m_SceneID = (uint)team });
		Assert.NotNull(bot.Wait<CliProto.SC_SELF_LOADSCENE>());
		bot.Send(new CliProto.CS_ENTERSCENE());
		Assert.NotNull(bot.Wait<CliProto.SC_TEAM_PLAYGAME_NTF>());
		Until(() => Find(Ui + "PveLoadProgressWnd(Clone)") == null);
	}

	[Fact]
	public void LivePartyDungeonEndsForThePartyWithItsDropsAndLikes()
	{
		sdMainChar hero = Town();
		using (Bot bot = new Bot(s_server))
		{
			Dungeon(bot);
			// Cast damage of 300 for the hero and 100 for the bot gives shares of 0.75 and 0.25 on
			// the meter below.
			Singleton<sdGlobalDatabase>.Instance.mainChar.castDamage = 300;
			Until(() => sdGameLevel.instance.FindNetCharByDBID(bot.m_DBID) != null);
			sdGameLevel.instance.FindNetCharByDBID(bot.m_DBID).castDamage = 100;
			// Taking 10000 HP from both goblins ends the dungeon.
			Find("@GameLevel/@Monster/goblin1").GetComponent<sdGameMonster>().AddHP(-10000);
			Find("@GameLevel/@Monster/goblin2").GetComponent<sdGameMonster>().AddHP(-10000);
			string wnd = Ui + "TeamResultWnd(Clone)/winPanel/";
			Until(() => Find(wnd + "player1/icon/name") != null && Text(wnd + "player1/icon/name") != string.Empty);
			// The bot is told of a 3101 drop, the server puts that item in the hero's purse, and
			// the first-clear count becomes 1 of 3.
			Assert.Equal(3101u, bot.Wait<CliProto.SC_TEAM_ENDGAME_DROP_NTF>().m_DropInfo[0].m_TemplateID);
			Assert.True(Find(wnd + "self_pve/Items/item0").activeSelf);
			Assert.Contains(Purse(hero).m_Items, i => i.m_Item.m_TID == 3101);
			Assert.Equal("First party clears: 1/3", Text(wnd + "self_pve/FirstMeetItems"));
			Assert.Equal(1, Modes(hero).m_FirstMeets);
			Until(() => sdTeamMsg.m_List_damage_info.Count == 2);

			// The first like reaches the bot's server state. A second one for the same player is
			// refused.
			Click(wnd + "Sprite (bg-js2)/Goodjob");
			Until(() => MsgLine() == "You liked your party mate.");
			Assert.Equal(1, Modes(bot).m_Likes);
			Click(wnd + "Sprite (bg-js2)/Goodjob");
			Assert.Equal("You have already liked this player.", MsgLine());

			Click(wnd + "btn_dmg");
			sdDmgCountPanel meter = Find(wnd + "dmCount").GetComponent<sdDmgCountPanel>();
			Assert.Equal("300", meter.itemList[0].dmgNum.text);
			Assert.Equal(0.75f, meter.itemList[0].dmgPic.fillAmount, 3);
			Assert.Equal(1f, meter.itemList[0].dmgPic.fillAmount + meter.itemList[1].dmgPic.fillAmount, 3);
			// The second row is the bot, made with the default job 1, and its icon sprite is
			// job1_s. The third row is hidden.
			Assert.Equal("job1_s", meter.itemList[1].icon.spriteName);
			Assert.False(meter.itemList[2].gameObject.activeSelf);
		}
	}

	[Fact]
	public void HostsTallyGivesAMembersHealingLessItsOverhealNotItsOverkill()
	{
		Town();
		using (Bot bot = new Bot(s_server))
		{
			Dungeon(bot);
			Until(() => sdGameLevel.instance.FindNetCharByDBID(bot.m_DBID) != null);
			sdGameActor member = sdGameLevel.instance.FindNetCharByDBID(bot.m_DBID);
			// The member heals 50 and has 80 of excess damage. The host's tally gives it 50, the
			// heal alone.
			member.castHealth = 50;
			member.castDamageExcess = 80;
			Find("@GameLevel/@Monster/goblin1").GetComponent<sdGameMonster>().AddHP(-10000);
			Find("@GameLevel/@Monster/goblin2").GetComponent<sdGameMonster>().AddHP(-10000);
			Until(() => sdTeamMsg.m_List_damage_info.Count == 2);
			Assert.Equal(50, sdTeamMsg.m_List_damage_info.Find(d => d.id == bot.m_DBID).cur);
		}
	}

	[Fact]
	public void GoblinsFellAnIdleMemberWhoIsOfferedTheRevive()
	{
		sdMainChar hero = Town();
		// With fightmode 0 and nothing done for 35 s of game time, the revive offer with a cost
		// appears and the bot learns the hero was killed.
		Singleton<sdUICharacter>.Instance.fightmode = 0;
		using (Bot bot = new Bot(s_server))
		{
			Dungeon(bot);
			ItemsTests.Wait(35f);
			Until(() => Find(Ui + "TeamResult_wait(Clone)/btn_resurrection/cost") != null);
			Assert.Equal(hero.DBID, bot.Wait<CliProto.SC_TEAM_KILL_NTF>().m_KilledUID);
		}
	}

	[Fact]
	public void FallenMemberRevivesForCrystalsAndThePartyLosesWhenAllHaveFallen()
	{
		Town();
		using (Bot bot = new Bot(s_server))
		{
			Dungeon(bot);
			// Crystals are set on both sides so the revive can be paid.
			sdMainChar hero = Singleton<sdGlobalDatabase>.Instance.mainChar;
			((sdPlayerProperty)hero.Property).Cash = 100;
			Purse(hero).m_Cash = 100;
			// The bot hears of the fall, a paid revive is offered and no result window opens yet.
			// Clicking it brings the hero back and tells the bot.
			hero.AddHP(-100000);
			Assert.Equal(hero.DBID, bot.Wait<CliProto.SC_TEAM_KILL_NTF>().m_KilledUID);
			string button = Ui + "TeamResult_wait(Clone)/btn_resurrection";
			Until(() => Find(button + "/cost") != null);
			Assert.Null(Find(Ui + "JiesuanWnd(Clone)"));
			Click(button);
			Until(() => hero.GetCurrentHP() > 0);
			Assert.Equal(hero.DBID, bot.Wait<CliProto.SC_TEAM_RESURRECT_NTF>().m_TargetID[0]);

			// After the bot reports a level result of 1, the server sends it a revive window
			// notice. The hero then falls again, the party's end comes with error 1, and the panel
			// shows the team dead rather than a win.
			bot.Send(new CliProto.CS_LEVEL_RESULT_NTF() { m_Result = 1 });
			Assert.NotNull(bot.Wait<CliProto.SC_TEAM_RESURRECT_VALID_TIME_NTF>());
			hero.AddHP(-100000);
			Assert.Equal(1, bot.Wait<CliProto.SC_TEAM_ENGGAME_NTF>().m_Error);
			Until(() => Find(Ui + "TeamResultWnd(Clone)/winPanel/teamDead") != null);
			Assert.Null(Find(Ui + "TeamResultWnd(Clone)/winPanel/win"));
		}
	}

	[Fact]
	public void QuickEntryRefusesWithoutADungeonAndJoinsAnOpenPartyOfIt()
	{
		Town();
		using (Bot host = new Bot(s_server))
		{
			host.Send(new CliProto.CS_TEAM_CREATE_REQ() { m_SceneID = 1011 });
			Assert.Equal(1, host.Wait<CliProto.SC_TEAM_BROADCAST_NTF>().m_Count);
			// With no dungeon chosen, the random button only complains. After the first dungeon is
			// picked, it shows the time panel and joins the bot's open party, which the host sees
			// as two members.
			Singleton<sdTeamMgr>.Instance.CurSenceId = 0;
			Click(Ui + "$TownUi/MainCity/topbtns/Btn_Team");
			Until(() => Find(Ui + "TeamFight(Clone)/createPanel/SyncPanel") != null);
			Click(Ui + "TeamFight(Clone)/createPanel/SyncPanel");
			Click(Ui + "TeamFight(Clone)/createPanel/btn_random");
			Assert.Equal("Choose a dungeon first.", MsgLine());
			Click(Ui + "TeamFight(Clone)/createPanel/syncScrollView/syncGrid/copyItem0");
			Click(Ui + "TeamFight(Clone)/createPanel/btn_random");
			Assert.True(Find(Ui + "TeamFight(Clone)/timePanel").activeSelf);
			Until(() => Singleton<sdTeamMgr>.Instance.CurTeamNum == 2);
			Assert.Equal(2, host.Wait<CliProto.SC_TEAM_BROADCAST_NTF>().m_Count);
		}
	}

	[Fact]
	public void RandomFillStartTakesTheRoleWaitingForTheDungeonButNotOneThatLeft()
	{
		Town();
		using (Bot waiting = new Bot(s_server))
		using (Bot left = new Bot(s_server))
		{
			// Both bots queue for scene 1, and the second one leaves the queue again.
			waiting.Send(new CliProto.CS_TEAM_QUICK_ENTER_REQ() { m_SceneID = 1 });
			left.Send(new CliProto.CS_TEAM_QUICK_ENTER_REQ() { m_SceneID = 1 });
			left.Send(new CliProto.CS_TEAM_QUICK_LEAVE_REQ() { m_SceneID = 1 });
			Click(Ui + "$TownUi/MainCity/topbtns/Btn_Team");
			Until(() => Find(Ui + "TeamFight(Clone)/btn_randomInTeam") != null);
			Click(Ui + "TeamFight(Clone)/btn_randomInTeam");
			// Random fill asks for confirmation with local text 586 and then marks the check item.
			Assert.Equal(EyeLocale.GetLocalText("586"), Text(Ui + "msgBoxPrefab(Clone)/bg/text"));
			Click(Ui + "msgBoxPrefab(Clone)/bg/msg_ok");
			Assert.True(Find(Ui + "TeamFight(Clone)/checkItem").activeSelf);
			HostLobby();
			Until(() => Find(Ui + "SyncPartyLobbyWnd(Clone)/btn_start") != null);
			Click(Ui + "SyncPartyLobbyWnd(Clone)/btn_start");
			// bRandom is cleared right after the start so it does not carry over. The waiting
			// bot's start notice has a monster count of 2, and the bot that left gets no enter
			// notice.
			Singleton<sdTeamMgr>.Instance.bRandom = false;
			Assert.Equal(2, waiting.Wait<CliProto.SC_TEAM_STARTGAME_NTF>().m_Monsters.m_Count);
			Assert.Null(left.Wait<CliProto.SC_TEAM_ENTER_NTF>(500));
		}
	}

	[Fact]
	public void HiddenPartyIsLeftOutOfTheOthersListUntilShown()
	{
		Town();
		HostLobby();
		string online = Ui + "SyncPartyLobbyWnd(Clone)/btn_online";
		Until(() => Find(online) != null);
		using (Bot other = new Bot(s_server))
		{
			// Each click toggles hiding. On the first pass the server marks the party hidden and
			// the other bot lists 0 parties; on the second it is shown and listed, so hidden also
			// serves as the expected count.
			for (int hidden = 0; hidden < 2; hidden++)
			{
				Click(online);
				Until(() => s_server.m_PartyPvp.m_Teams.Values.Single().m_Hidden == (hidden == 0));
				other.Send(new CliProto.CS_TEAM_LIST_REQ());
				Assert.Equal(hidden, other.Wait<CliProto.SC_TEAM_LIST_ACK>().m_Count);
			}
		}
	}

	[Fact]
	public void PetCalledInThePartyDungeonIsPassedToTheOtherMember()
	{
		sdMainChar hero = Town();
		HostLobby();
		Until(() => Find(Ui + "SyncPartyLobbyWnd(Clone)/teamer0/info/btn_pet") != null);
		Click(Ui + "SyncPartyLobbyWnd(Clone)/teamer0/info/btn_pet");
		Click(Ui + "PetWarPnl(Clone)/btn_recommend");
		Click(Ui + "PetRecommendPnl(Clone)/btn_accept");
		Click(Ui + "PetWarPnl(Clone)/btnPetChangeAccept");
		Until(() => !UIMgr.Get<sdUIPetWarPnl>(eUI.PET_ARRANGE).isChangedPetArrangement());
		// The client's team ID is cleared, so Party, which waits for a non-zero ID after creating,
		// waits for the new team instead of passing at once on the lobby's ID.
		Singleton<sdTeamMgr>.Instance.CurTeamId = 0;
		using (Bot bot = new Bot(s_server))
		{
			Dungeon(bot);
			Click(Ui + "FightUi/PetTeam0");
			// The bot is told of pet team 0's call, with the hero as master and the UID held by
			// the shortcut icon.
			CliProto.SC_PET_APPEAR appear = bot.Wait<CliProto.SC_PET_APPEAR>();
			Assert.Equal(hero.DBID, appear.m_PetInfo[0].m_MasterID);
			Assert.Equal(Find(Ui + "FightUi/PetTeam0").GetComponent<sdPetShortCutIcon>().m_Pet_DBID_1, appear.m_PetInfo[0].m_PetInfo.m_UID);
			// After 6 s, team 1 is called and the bot is told the first pet is gone.
			ItemsTests.Wait(6f);
			Click(Ui + "FightUi/PetTeam1");
			Assert.Equal(appear.m_PetInfo[0].m_ObjID, bot.Wait<CliProto.SC_PET_DISAPPEAR>().m_ObjID[0]);
			CliProto.CS_PET_APPEAR call = new CliProto.CS_PET_APPEAR();
			// The bot calls its own first pet. m_Count++ fills index 0 and makes the count 1, and
			// the client then shows a net pet with that object ID.
			call.m_Pets[call.m_Count++] = new CliProto.SPetAppear() { m_ObjID = bot.Wait<CliProto.SC_USER_PETS_NTF>().m_PetsInfo[0].m_DBID };
			bot.Send(call);
			Until(() => sdGameLevel.instance.FindNetPetByObjID(call.m_Pets[0].m_ObjID) != null);
		}
		// The team pet book is cleared on the server so the deck set here does not reach later
		// tests.
		Purse(hero).m_Books[(int)HeaderProto.EBATTLE_PET_BOOK_TYPE.PET_BOOK_TEAM] = null;
	}

	/// <summary>
	/// A level-12 hero's arena open on its first rival's ticket window, the server's arena state
	/// of the role afresh.
	/// </summary>
	static GameSession.ArenaRole Arena(sdMainChar hero)
	{
		// The server's arena state is cleared and a second of frames passes. Then the role is
		// raised to level 12 and a match is requested.
		s_server.m_ArenaRoles.Clear();
		UnityTests.Run(1f);
		hero.Property.Level = 12;
		Singleton<sdPVPManager>.Instance.m_bRequestMatch = true;
		PvpCard("actcard_pvp");
		// Clicks the first rival only once the rival list, five challenges and the server's arena
		// record are all present.
		Until(() => Find(Ui + "pvpmain(Clone)/rivals/rival0") != null && Text(Ui + "pvpmain(Clone)/lbTimes") == "Challenges left: 5" && s_server.m_ArenaRoles.ContainsKey(hero.DBID));
		Click(Ui + "pvpmain(Clone)/rivals/rival0");
		return s_server.m_ArenaRoles[hero.DBID];
	}

	[Fact]
	public void ArenaDuelWonOnAutoShowsItsCardsAndTakesAChallenge()
	{
		sdMainChar hero = Town();
		GameSession.ArenaRole arena = Arena(hero);
		Assert.Equal("Challenge", Text(Ui + "pvpbuytime(Clone)/Sprite_pvpbuytimewnd_bg/Label_title"));
		Click(Ui + "pvpbuytime(Clone)/Sprite_pvpbuytimewnd_bg/Button_onetime");
		// The duel takes place in $Abattoir_2 against an sdOtherPVPChar that has skill 1002.
		Until(() => Application.loadedLevelName == "$Abattoir_2" && Object.FindObjectOfType<sdOtherPVPChar>() != null && Find(Ui + "FightUi/Btn_auto") != null);
		Assert.Equal(sdGameLevel.LevelType.PVP, sdGameLevel.instance.levelType);
		sdOtherPVPChar rival = Object.FindObjectOfType<sdOtherPVPChar>();
		Assert.NotNull(rival.skillTree.getSkill(1002));
		Click(Ui + "FightUi/Btn_auto");
		// The rival is left at 1 HP for auto to finish, and auto is clicked off again once the
		// reward cards show.
		rival.AddHP(1 - rival.GetCurrentHP());
		Until(() => Find(Ui + "JiesuanWnd(Clone)/secPanel/Reward0/0") != null);
		Click(Ui + "FightUi/Btn_auto");
		// The win uses one of the five challenges, leaving 4, and brings military level 1.
		Assert.Equal(1, arena.m_Wins);
		Assert.Equal(4, Singleton<sdPVPManager>.Instance.m_ChallengeTimes);
		Assert.Equal(1, Singleton<sdPVPManager>.Instance.nMilitaryLevel);
		// Taking the first card adds item 1103 and leaves no cards on the server.
		Click(Ui + "JiesuanWnd(Clone)/secPanel/Reward0/0");
		Until(() => Singleton<sdGameItemMgr>.Instance.GetItemCount(1103) > 0 && Find(Ui + "JiesuanWnd(Clone)/Btn1") != null);
		Assert.Empty(arena.m_Cards);
		Click(Ui + "JiesuanWnd(Clone)/Btn1");
		Until(() => Application.loadedLevelName == "$worldmap_3" && Find(Ui + "$TownUi/MainCity/head") != null);
	}

	[Fact]
	public void ArenaWithNoChallengesLeftOffersThePurchase()
	{
		GameSession.ArenaRole arena = Arena(Town());
		// With all five challenges used on the server, the click is refused and the window turns
		// into the purchase offer. The count stays at 5, and closing leads back out of the arena.
		arena.m_Times = 5;
		Click(Ui + "pvpbuytime(Clone)/Sprite_pvpbuytimewnd_bg/Button_onetime");
		Until(() => MsgLine() == "No tries left today.");
		Assert.Equal("Buy arena challenges", Text(Ui + "pvpbuytime(Clone)/Sprite_pvpbuytimewnd_bg/Label_title"));
		Assert.Equal("Challenge purchase 1: 20", Text(Ui + "pvpbuytime(Clone)/Sprite_pvpbuytimewnd_bg/Label11"));
		Assert.Equal(5, arena.m_Times);
		Click(Ui + "pvpbuytime(Clone)/bg_grey");
		Click(Ui + "TownTopUI(Clone)/Btn_back");
		Assert.Null(Find(Ui + "pvpmain(Clone)"));
	}

	[Fact]
	public void ArenaDuelLeftToTheTimeOutIsLost()
	{
		GameSession.ArenaRole arena = Arena(Town());
		// A 1 s duel time runs out before any win and counts as a loss. The finally block puts 120
		// back.
		sdPVPManager.ms_pkTime = 1f;
		try
		{
			Click(Ui + "pvpbuytime(Clone)/Sprite_pvpbuytimewnd_bg/Button_onetime");
			Until(() => Find(Ui + "JiesuanWnd(Clone)/FailPanel") != null);
			Assert.Equal(1, arena.m_Loses);
			Assert.Equal(0, arena.m_Wins);
			Click(Ui + "JiesuanWnd(Clone)/Btn1");
			Until(() => Application.loadedLevelName == "$worldmap_3" && Find(Ui + "$TownUi/MainCity/head") != null);
		}
		finally
		{
			sdPVPManager.ms_pkTime = 120f;
		}
	}

	[Fact]
	public void ArenaDuelLostByTheFallShowsItsFailOnce()
	{
		GameSession.ArenaRole arena = Arena(Town());
		Click(Ui + "pvpbuytime(Clone)/Sprite_pvpbuytimewnd_bg/Button_onetime");
		Until(() => Object.FindObjectOfType<sdOtherPVPChar>() != null && Find(Ui + "FightUi/Btn_auto") != null);
		// After 8 s the hero falls. Back in the town a full duel time later, no second result
		// window has opened and the loss is counted once.
		UnityTests.Run(8f);
		sdMainChar hero = Singleton<sdGlobalDatabase>.Instance.mainChar;
		hero.AddHP(-hero.GetCurrentHP());
		Until(() => Find(Ui + "JiesuanWnd(Clone)/FailPanel") != null);
		Click(Ui + "JiesuanWnd(Clone)/Btn1");
		Until(() => Application.loadedLevelName == "$worldmap_3" && Find(Ui + "$TownUi/MainCity/head") != null);
		UnityTests.Run(sdPVPManager.ms_pkTime);
		Assert.Null(Find(Ui + "JiesuanWnd(Clone)"));
		Assert.Equal(1, arena.m_Loses);
	}
}
