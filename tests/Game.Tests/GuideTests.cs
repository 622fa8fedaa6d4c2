using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[Collection("engine")]
public class GuideTests : IDisposable
{
	static GameServer s_server;

	const string TownBtns = "NGUIRoot/UICamera/$TownUi/MainCity/topbtns/";

	static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	internal static void Until(Func<bool> done)
	{
		for (int i = 0; i < 400 && !done(); i++)
		{
			PlayerLoop.Frame(0.05f);
			Thread.Sleep(5);
		}
		Assert.True(done());
	}

	internal static void Click(string path)
	{
		Assert.True(UICamera.Click(GameObject.Find(path)), path);
	}

	/// <summary>
	/// The player as a fresh start finds it, signed in as the guest: the login scene with the area
	/// list pointing at the in-process server and the server chosen, the guide not yet started.
	/// </summary>
	static LoginUI Login()
	{
		if (s_server == null)
		{
			s_server = new GameServer(FreePort(), FreePort());
			typeof(GameServer).GetField("m_NextDBID", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(s_server, 15001UL);
			s_server.Start();
			SdkTests.LogoSdk();
		}
		Leave();
		PlayerLoop.sceneLoader = Scenes.Load;
		PlayerLoop.LoadLevel("login");
		LoginUI login = GameObject.Find("LoginUI").GetComponent<LoginUI>();
		PlayerLoop.Frame(0.05f);
		AreaInfo_ping area = new AreaInfo_ping();
		area.Info.AreaID = "1";
		area.Info.ServerURL = "http://127.0.0.1:" + s_server.m_HttpPort + "/";
		EyeGlobal.areaInfoList[0] = area;
		EyeGlobal.selectedServerInfo = new ServerInfo();
		EyeGlobal.selectedServerInfo.ServerID = "1";
		EyeGlobal.selectedServerInfo.IP = "127.0.0.1";
		EyeGlobal.selectedServerInfo.Port = s_server.m_HttpPort.ToString();
		GameObject agreement = GameObject.Find("NGUIRoot/UICamera/AgreementWnd(Clone)/Btn_bbswnd_close");
		if (agreement != null)
		{
			UICamera.Click(agreement);
		}
		Singleton<sdGuideMgr>.Instance.ClearData();
		EyeGlobal.m_is_popup_guest_warning = false;
		return login;
	}

	/// <summary>
	/// The guest's role in the town (the README's walk), created on the first call; its settings
	/// are wiped after each test, so to the guide it is a new role until the test's restart.
	/// </summary>
	internal static void Town()
	{
		LoginUI login = Login();
		EyeSDK.Login_with_guest();
		Assert.True(UICamera.Click(login.m_GO_EnterGame));
		Until(() => GameObject.Find("SelectRole/CreateRoleWnd") != null || GameObject.Find("SelectRole/SelectRoleWnd") != null);
		if (GameObject.Find("SelectRole/CreateRoleWnd") != null)
		{
			GameObject.Find("SelectRole/CreateRoleWnd/input_name").GetComponent<UIInput>().value = "Guide";
			Click("SelectRole/CreateRoleWnd/bt_Create");
		}
		Until(() => GameObject.Find("SelectRole/SelectRoleWnd") != null);
		Click("SelectRole/SelectRoleWnd/bt_Enter");
		Until(() => GameObject.Find(TownBtns + "Btn_awardcenter") != null);
	}

	static void Leave()
	{
		PlayerLoop.sceneLoader = null;
		SDNetGlobal.Disconnect();
		if (GameObject.Find("NGUIRoot") != null)
		{
			Object.DestroyImmediate(GameObject.Find("NGUIRoot"));
		}
		PlayerLoop.LoadLevel("login");
	}

	public void Dispose()
	{
		if (SDNetGlobal.playerList != null && SDNetGlobal.playerList[SDNetGlobal.lastSelectRole] != null)
		{
			PlayerPrefs.DeleteKey("RoleSetting" + SDNetGlobal.playerList[SDNetGlobal.lastSelectRole].mDBID);
			typeof(sdConfDataMgr).GetField("m_RoleSetting", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(sdConfDataMgr.Instance(), null);
		}
		UIMgr.GlobalHome();
		Leave();
		Singleton<sdGuideMgr>.Instance.ClearData();
		Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp = null;
	}

	static GameObject MaskTarget()
	{
		sdMaskPanel mask = Singleton<sdUICharacter>.Instance.maskPanel;
		return (mask != null && mask.gameObject.activeInHierarchy && mask.mask.activeSelf) ? mask.target : null;
	}

	static string Setting(string key)
	{
		return sdConfDataMgr.Instance().GetRoleSetting(key);
	}

	[Fact]
	public void NewRoleIsLedButtonByButtonAndTheFinishIsSaved()
	{
		Town();
		Until(() => MaskTarget() == GameObject.Find(TownBtns + "Btn_awardcenter"));
		Assert.Equal("1001", Setting("GuideID"));

		Click(TownBtns + "Btn_mail");
		UnityTests.Run(0.5f);
		Assert.Same(GameObject.Find(TownBtns + "Btn_awardcenter"), MaskTarget());
		Assert.Equal("1001", Setting("GuideID"));

		string[] steps = { TownBtns + "Btn_awardcenter", "AwardCenterWnd(Clone)/PanelFrame/btn_LevelAward", "TownTopUI(Clone)/Btn_back", "TownTopUI(Clone)/Btn_back" };
		for (int i = 0; i < steps.Length; i++)
		{
			Until(() => MaskTarget() != null && Setting("GuideID") == (1001 + i).ToString());
			Assert.Same(GameObject.Find(steps[i]), MaskTarget());
			Click(steps[i]);
			UnityTests.Run(0.5f);
		}
		Until(() => GameObject.Find("NGUIRoot/UICamera/moviedialogue(Clone)") != null);
		Assert.Null(MaskTarget());
		Assert.Equal("Clear", Setting("Guide"));
		Assert.NotEqual("Clear", Setting("GuideFinishDialogue"));
		Click("NGUIRoot/UICamera/moviedialogue(Clone)");
		Assert.Equal("Clear", Setting("GuideFinishDialogue"));
		Assert.Contains("GuideFinishDialogue=Clear", PlayerPrefs.GetString("RoleSetting" + SDNetGlobal.playerList[SDNetGlobal.lastSelectRole].mDBID));
	}

	[Fact]
	public void SkipEndsTheGuideAndAfterARestartItIsNotShownAgainButTheGuestWarningIs()
	{
		Town();
		Until(() => MaskTarget() != null);
		Click("NGUIRoot/UICamera/MaskPanel(Clone)/mask/btn_skip");
		sdMsgBox box = Singleton<sdUICharacter>.Instance.GetMsgBox();
		Assert.Equal("Skip the guide? You can find every feature in the town on your own.", box.m_lbText.text);
		Assert.True(UICamera.Click(box.m_btnOk));
		Assert.Equal("Clear", Setting("Tutorial"));
		Assert.Equal("2", Setting("GuideClass"));
		Until(() => GameObject.Find("NGUIRoot/UICamera/moviedialogue(Clone)") != null);
		Click("NGUIRoot/UICamera/moviedialogue(Clone)");
		Assert.Equal("Clear", Setting("GuideFinishDialogue"));
		Click(TownBtns + "Btn_awardcenter");
		UnityTests.Run(0.5f);
		Assert.Null(MaskTarget());

		Town();
		UnityTests.Run(1f);
		Assert.Null(MaskTarget());
		Assert.True(Singleton<sdGuideMgr>.Instance.GuideFinish);
		box = Singleton<sdUICharacter>.Instance.GetMsgBox();
		Assert.Equal("You are playing as a guest. Open the menu to link your account?", box.m_lbText.text);
		Assert.True(box.gameObject.activeInHierarchy);
	}
}
