/*
 * Drives the login flow against a local GameServer. LoginScene starts one shared server on free
 * loopback ports on first use, points the ping checkers and area entry 0 at its HTTP address,
 * clears saved sign-in state and loads the login scene. Tests then click through the UI and step
 * frames with Until until a condition holds. Dispose runs Leave after each test so the agreement
 * flag, saved area and server keys and the SDK sign-in do not carry into the next test.
 * QuestsTests reuses LoginScene, SelectServer, CreateRole and Until.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[Collection("engine")]
public class LoginTests : IDisposable
{
	/// <summary>
	/// Created by the first LoginScene call and not reset anywhere in these tests, so later tests
	/// reuse the same server and ports.
	/// </summary>
	internal static GameServer s_server;

	static string Url
	{
		// The trailing slash matters: the same string is used as the ping address and the area
		// ServerURL, and is expected back as the saved dsb_AreaURL, so all three must match
		// exactly.
		get { return "http://127.0.0.1:" + s_server.m_HttpPort + "/"; }
	}

	internal static int FreePort()
	{
		// Binding to port 0 lets the OS pick an unused loopback port, which is read back and then
		// released.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	internal static void Until(Func<bool> done)
	{
		// At most 400 steps of 0.05 s give 20 s of game time, and the 5 ms sleeps give background
		// network work real time to progress.
		for (int i = 0; i < 400 && !done(); i++)
		{
			PlayerLoop.Frame(0.05f);
			Thread.Sleep(5);
		}
		// The condition is checked again here, so a timeout fails the test instead of returning
		// silently.
		Assert.True(done());
	}

	/// <summary>
	/// The logo scene's lasting objects and the login scene, the game server on free ports with the
	/// area list pointing at it, and no signed-in account or saved server from an earlier run.
	/// </summary>
	internal static LoginUI LoginScene()
	{
		if (s_server == null)
		{
			s_server = new GameServer(FreePort(), FreePort());
			s_server.Start();
			SdkTests.LogoSdk();
		}
		// The ping checkers already exist before the login scene loads, so their address is set to
		// the local server first.
		foreach (pingChecker checker in Object.FindObjectsOfType<pingChecker>())
		{
			checker.m_pingAddress = Url;
		}
		Leave();
		// Leave calls SignOut, which clears the scene loader, so the loader must be set after
		// Leave and before LoadLevel.
		PlayerLoop.sceneLoader = Scenes.Load;
		PlayerLoop.LoadLevel("login");
		LoginUI login = Find("LoginUI").GetComponent<LoginUI>();
		PlayerLoop.Frame(0.05f);
		AreaInfo_ping area = new AreaInfo_ping();
		area.Info.AreaID = "1";
		area.Info.AreaName = "Local";
		area.Info.ServerURL = Url;
		// Entry 0 is replaced after a frame has run; its AreaID "1" is what names the Grid/1 entry
		// the tests click.
		EyeGlobal.areaInfoList[0] = area;
		return login;
	}

	public void Dispose()
	{
		Leave();
	}

	internal static void Leave()
	{
		// Returns early until LoginScene has created the server, so Dispose does nothing before
		// any setup.
		if (s_server == null)
		{
			return;
		}
		SignOut();
		// These are the agreement flag and the saved area and server keys the login tests read
		// back, so each test starts with the terms unaccepted and no server preselected.
		foreach (string key in new string[] { "agreement", "dsb_AreaID", "dsb_AreaURL", "dsb_AreaName", "dsb_ServerID", "dsb_ServerName", "dsb_IP", "dsb_Port" })
		{
			PlayerPrefs.DeleteKey(key);
		}
	}

	/// <summary>
	/// The game back at the login scene with no connection, role or signed-in account.
	/// </summary>
	internal static void SignOut()
	{
		PlayerLoop.sceneLoader = null;
		SDNetGlobal.Disconnect();
		// DestroyImmediate removes the UI root at once, not at the end of the frame, so later Find
		// calls cannot see windows left from the last test.
		if (Find("NGUIRoot") != null)
		{
			Object.DestroyImmediate(Find("NGUIRoot"));
		}
		PlayerLoop.LoadLevel("login");
		Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp = null;
		EyeSDK.LogOut();
	}

	static GameObject Find(string path)
	{
		return GameObject.Find(path);
	}

	[Fact]
	public void StartButtonChecksTheNetworkThenOffersTheSdkSignIn()
	{
		LoginUI login = LoginScene();
		Assert.True(UICamera.Click(login.m_GO_TouchTheScreen));
		Until(() => login.m_GO_SdkLogin.activeSelf);
		Assert.False(login.m_GO_TouchTheScreen.activeSelf);
		Assert.False(login.m_GO_EnterGame.activeSelf);
	}

	[Fact]
	public void TermsThenGuestSignInOpenTheAreaList()
	{
		LoginUI login = LoginScene();
		// Closing the agreement window accepts the terms and saves "1" under the key Leave
		// deletes.
		Assert.True(UICamera.Click(Find("NGUIRoot/UICamera/AgreementWnd(Clone)/Btn_bbswnd_close")));
		Assert.True(LoginUI.m_bAgreementOver);
		Assert.Equal("1", sdConfDataMgr.Instance().GetSetting("agreement"));

		// The SDK button is shown directly because this test never clicks the start button that
		// would show it.
		login.Show_sdk_login_button(true);
		Assert.True(UICamera.Click(login.m_GO_SdkLogin));
		Assert.True(EyeSDK.IsLogined());
		Assert.False(string.IsNullOrEmpty(EyeSDK.TOY_Npsn));
		Assert.True(login.m_GO_EnterGame.activeSelf);
		Assert.NotNull(Find("NGUIRoot/UICamera/SelectServerWnd(Clone)/Panel_area/Grid/1"));
	}

	[Fact]
	public void AreaThenServerIsSavedAndAClosedServerIsNot()
	{
		LoginUI login = LoginScene();
		EyeSDK.Login_with_guest();
		string wnd = "NGUIRoot/UICamera/SelectServerWnd(Clone)";
		Assert.True(UICamera.Click(Find(wnd + "/Panel_area/Grid/1")));
		// The server list comes from the local server, so it is waited for rather than expected at
		// once.
		Until(() => Find(wnd + "/Panel_serverList/Grid/1_1_0_1") != null);

		Assert.True(UICamera.Click(Find(wnd + "/Panel_serverList/Grid/1_1_1_2")));
		// Leave deleted this key, so an empty value shows that picking the closed server saved
		// nothing.
		Assert.Equal(string.Empty, sdConfDataMgr.Instance().GetSetting("dsb_ServerID"));
		Assert.Equal("This server is not open yet.", Singleton<sdUICharacter>.Instance.GetMsgBox().m_lbText.text);

		Assert.True(UICamera.Click(Find(wnd + "/Panel_serverList/Grid/1_1_0_1")));
		Assert.Equal("1", sdConfDataMgr.Instance().GetSetting("dsb_ServerID"));
		Assert.Equal(Url, sdConfDataMgr.Instance().GetSetting("dsb_AreaURL"));
		Assert.Equal(s_server.m_HttpPort.ToString(), sdConfDataMgr.Instance().GetSetting("dsb_Port"));
		Assert.Equal("Local 1", login.m_LB_SelectServer.text);
		Assert.Null(Find(wnd));
	}

	internal static void SelectServer(string id)
	{
		// Skips the area and server windows by setting the selection directly; callers may replace
		// the port afterwards.
		EyeGlobal.selectedServerInfo = new ServerInfo();
		EyeGlobal.selectedServerInfo.ServerID = id;
		EyeGlobal.selectedServerInfo.IP = "127.0.0.1";
		EyeGlobal.selectedServerInfo.Port = s_server.m_HttpPort.ToString();
	}

	/// <summary>
	/// Waits for the daily sign-in popup the town opens for a role that can sign today, and closes it.
	/// </summary>
	internal static void CloseSignInPopup()
	{
		// Waits until the role has no reward to sign for or the daily award window is the last UI
		// shown; Hide_all then closes whatever is open.
		Until(() => !Singleton<EverydayAwardWnd>.Instance.IsThereReward() || UIMgr.Get_LastUI_type() == eUI.AWARD_EVERYDAY);
		UIMgr.Hide_all();
	}

	internal static void CreateRole(string name)
	{
		Find("SelectRole/CreateRoleWnd/input_name").GetComponent<UIInput>().value = name;
		Assert.True(UICamera.Click(Find("SelectRole/CreateRoleWnd/bt_Create")));
	}

	[Fact]
	public void NewRoleEntersTheTownAndATakenNameIsRefused()
	{
		LoginUI login = LoginScene();
		LoginUI.m_bAgreementOver = true;
		EyeSDK.Login_with_guest();
		SelectServer("1");
		Assert.True(UICamera.Click(login.m_GO_EnterGame));
		Until(() => Find("SelectRole/CreateRoleWnd") != null);
		// The role list has ACTIVE_ROLE_NUM slots even when the account has no roles.
		Assert.Equal(HeaderProto.ACTIVE_ROLE_NUM, SDNetGlobal.playerList.Length);
		CreateRole(" ");
		CreateRole("Aria");
		Until(() => Find("SelectRole/SelectRoleWnd") != null);
		Assert.Equal("Aria", SDNetGlobal.playerList[0].mRoleName);
		Assert.NotEqual("The server refused the request. (10)", Singleton<sdUICharacter>.Instance.GetMsgBox().m_lbText.text);

		// role1 is the empty second slot; the same name is then refused with code 11 and that slot
		// stays null.
		Assert.True(UICamera.Click(Find("SelectRole/SelectRoleWnd/role1")));
		CreateRole("Aria");
		Until(() => Singleton<sdUICharacter>.Instance.GetMsgBox().m_lbText.text == "The server refused the request. (11)");
		Assert.Null(SDNetGlobal.playerList[1]);
		Assert.True(UICamera.Click(Find("SelectRole/CreateRoleWnd/bt_Back")));

		Assert.True(UICamera.Click(Find("SelectRole/SelectRoleWnd/bt_Enter")));
		Until(() => Find("NGUIRoot/UICamera/$TownUi/MainCity/head") != null);
		Assert.Equal("$worldmap_3", Application.loadedLevelName);
	}

	[Fact]
	public void RefusedOrUnreachableHttpLoginGivesTheEnterButtonBack()
	{
		LoginUI login = LoginScene();
		LoginUI.m_bAgreementOver = true;
		EyeSDK.Login_with_guest();
		// Server ID "2" makes the local server refuse the HTTP login, which shows code 3.
		SelectServer("2");
		login.OnClick_EnterGameButton();
		// The enter button is hidden while the request runs and must come back with the waiting
		// label hidden.
		Assert.False(login.m_GO_EnterGame.activeSelf);
		Until(() => login.m_GO_EnterGame.activeSelf);
		Assert.False(login.m_LB_Waiting.gameObject.activeSelf);
		Assert.Equal("The server refused the request. (3)", Singleton<sdUICharacter>.Instance.GetMsgBox().m_lbText.text);

		// Nothing listens on a port that was just freed, so this attempt fails to connect instead
		// of being refused.
		EyeGlobal.selectedServerInfo.Port = FreePort().ToString();
		login.OnClick_EnterGameButton();
		Assert.False(login.m_GO_EnterGame.activeSelf);
		Until(() => login.m_GO_EnterGame.activeSelf);
		Assert.False(login.m_LB_Waiting.gameObject.activeSelf);
	}

	[Fact]
	public void RoleNameWithABannedWordIsRefusedBeforeItIsSent()
	{
		LoginScene();
		// An empty role list of full size is enough for the role scene to open without signing in.
		SDNetGlobal.playerList = new sdPlayerInfo[HeaderProto.ACTIVE_ROLE_NUM];
		Scenes.View("Scenes/$SelectRole/SelectRole");
		// The name check needs the banned-word list loaded, or there would be nothing to match.
		Until(() => sdConfDataMgr.Instance().m_bannedWordList != null && sdConfDataMgr.Instance().m_bannedWordList.Count > 0);
		CreateChar create = Find("SelectRole/CreateRoleWnd").GetComponent<CreateChar>();
		create.m_NameInput.value = "AriaGM";
		Assert.True(UICamera.Click(Find("SelectRole/CreateRoleWnd/bt_Create")));
		Assert.Equal("This contains words that cannot be used.", Singleton<sdUICharacter>.Instance.GetMsgBox().m_lbText.text);
	}
}
