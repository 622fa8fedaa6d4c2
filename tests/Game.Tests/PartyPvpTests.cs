using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Party dungeons, the PVP centre and its modes, from a role in the town of an in-process server.
/// </summary>
[Collection("engine")]
public class PartyPvpTests
{
	const string Ui = "NGUIRoot/UICamera/";

	static GameServer s_server;

	static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	static void Until(Func<bool> done)
	{
		for (int i = 0; i < 400 && !done(); i++)
		{
			PlayerLoop.Frame(0.05f);
			Thread.Sleep(5);
		}
		Assert.True(done());
	}

	static GameObject Find(string path)
	{
		return GameObject.Find(path);
	}

	static void Click(string path)
	{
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
		s_server.m_PartyPvp = new PartyPvpState();
		SDNetGlobal.Disconnect();
		EyeSDK.LogOut();
		PlayerLoop.sceneLoader = Scenes.Load;
		PlayerLoop.LoadLevel("login");
		LoginUI login = Find("LoginUI").GetComponent<LoginUI>();
		PlayerLoop.Frame(0.05f);
		LoginUI.m_bAgreementOver = true;
		EyeSDK.Login_with_guest();
		EyeGlobal.selectedServerInfo = new ServerInfo();
		EyeGlobal.selectedServerInfo.ServerID = "1";
		EyeGlobal.selectedServerInfo.IP = "127.0.0.1";
		EyeGlobal.selectedServerInfo.Port = s_server.m_HttpPort.ToString();
		Assert.True(UICamera.Click(login.m_GO_EnterGame));
		Until(() => Find("SelectRole/CreateRoleWnd") != null || Find("SelectRole/SelectRoleWnd") != null);
		if (Find("SelectRole/CreateRoleWnd") != null)
		{
			Find("SelectRole/CreateRoleWnd/input_name").GetComponent<UIInput>().value = "Hero";
			Assert.True(UICamera.Click(Find("SelectRole/CreateRoleWnd/bt_Create")));
			Until(() => Find("SelectRole/SelectRoleWnd") != null);
		}
		Assert.True(UICamera.Click(Find("SelectRole/SelectRoleWnd/bt_Enter")));
		Until(() => Find(Ui + "$TownUi/MainCity/head") != null);
		UIMgr.Hide_all();
		return Singleton<sdGlobalDatabase>.Instance.mainChar;
	}

	static PartyPvpRole Modes(sdMainChar hero)
	{
		lock (s_server.m_PartyPvp)
		{
			return s_server.m_PartyPvp.Role(hero.DBID);
		}
	}

	static void PvpCard(string card)
	{
		Click(Ui + "$TownUi/MainCity/topbtns/Btn_PvpCenter");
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
		Assert.False(Find(cards + "actcard_pvp/canplay2") != null);
		Assert.Equal("Your level is too low for this mode.", MsgLine());
		Assert.Equal("0/3", Text(cards + "actcard_dead_or_alive/canplay2"));

		ActCenterItem chaos = sdConfDataMgr.Instance().m_actCenterDB.Find(item => item.iActID == (int)enumActID.ACTID_CHAOS);
		DateTime today = sdConfDataMgr.Instance().ConvertServerTimeToClientTime((double)(Singleton<sdGlobalDatabase>.Instance.ServerBeginTime + Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime));
		System.Reflection.FieldInfo day = typeof(ActCenterItem).GetField("iOpenTime" + (today.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)today.DayOfWeek));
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

		Click(wnd + "frame1/ButtonApply");
		Until(() => Find(wnd + "frame3/ButtonCancle") != null);
		Assert.Single(s_server.m_PartyPvp.m_ChaosQueue);
		Click(wnd + "frame3/ButtonCancle");
		Click(Ui + "msgBoxPrefab(Clone)/bg/msg_ok");
		Until(() => Find(wnd + "frame1/ButtonApply") != null);
		Assert.Empty(s_server.m_PartyPvp.m_ChaosQueue);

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
}
