/*
 * These end-to-end tests play the game through its UI against one in-process GameServer. Login
 * starts that server on its first call only, reloads the login scene and points the area list at
 * the server. Enter signs in the guest, creates the role "Guide" when it is missing, and waits for
 * the town. The tests then read the guide's mask target and role settings, daily dungeon access
 * and energy, stage clear times, and warp portal counts. Dispose wipes the role's settings and
 * leaves the town, so each test starts from the login scene.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// xUnit runs the tests of one collection one at a time. That matters here because they share
/// s_server, the singletons and the loaded scene.
/// </summary>
[Collection("engine")]
public class GuideTests : IDisposable
{
	/// <summary>
	/// Kept for every later test once created, so the roles, clear times and portal counts it
	/// stores carry over from test to test.
	/// </summary>
	static GameServer s_server;

	const string TownBtns = "NGUIRoot/UICamera/$TownUi/MainCity/topbtns/";

	/// <summary>
	/// The path is the assertion message, so a missing object or a refused click fails naming the
	/// step.
	/// </summary>
	static void Click(string path)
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
			s_server = new GameServer(LoginTests.FreePort(), LoginTests.FreePort());
			// The field is private, so it is set through reflection, and before Start is called.
			typeof(GameServer).GetField("m_NextDBID", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(s_server, 15001UL);
			s_server.Start();
			SdkTests.LogoSdk();
		}
		// Drops any scene, connection and UI left by an earlier test before login loads again.
		Leave();
		PlayerLoop.sceneLoader = Scenes.Load;
		PlayerLoop.LoadLevel("login");
		LoginUI login = GameObject.Find("LoginUI").GetComponent<LoginUI>();
		PlayerLoop.Frame(0.05f);
		ChooseServer();
		// The agreement window may not appear. It is closed only when it is found, and that click
		// is not asserted.
		GameObject agreement = GameObject.Find("NGUIRoot/UICamera/AgreementWnd(Clone)/Btn_bbswnd_close");
		if (agreement != null)
		{
			UICamera.Click(agreement);
		}
		Singleton<sdGuideMgr>.Instance.ClearData();
		// Reset on each login so that the guest warning can pop up again, which the skip test
		// checks after its restart.
		EyeGlobal.m_is_popup_guest_warning = false;
		return login;
	}

	/// <summary>
	/// The area list pointing at the in-process server, and its server chosen.
	/// </summary>
	static void ChooseServer()
	{
		// Both the area's URL and the selected server use the HTTP port. The TCP port is not given
		// here.
		AreaInfo_ping area = new AreaInfo_ping();
		area.Info.AreaID = "1";
		area.Info.ServerURL = "http://127.0.0.1:" + s_server.m_HttpPort + "/";
		EyeGlobal.areaInfoList[0] = area;
		EyeGlobal.selectedServerInfo = new ServerInfo();
		EyeGlobal.selectedServerInfo.ServerID = "1";
		EyeGlobal.selectedServerInfo.IP = "127.0.0.1";
		EyeGlobal.selectedServerInfo.Port = s_server.m_HttpPort.ToString();
	}

	/// <summary>
	/// The guest's role in the town (the README's walk), created on the first call; its settings
	/// are wiped after each test, so to the guide it is a new role until the test's restart.
	/// </summary>
	static void Town()
	{
		Enter(Login());
	}

	/// <summary>
	/// The guest signed in on the login scene and the guide role (created when missing) entered into the town.
	/// </summary>
	static void Enter(LoginUI login)
	{
		EyeSDK.Login_with_guest();
		Assert.True(UICamera.Click(login.m_GO_EnterGame));
		// Either window can come first: the role "Guide" already exists on the shared server once
		// an earlier test has created it.
		LoginTests.Until(() => GameObject.Find("SelectRole/CreateRoleWnd") != null || GameObject.Find("SelectRole/SelectRoleWnd") != null);
		if (GameObject.Find("SelectRole/CreateRoleWnd") != null)
		{
			GameObject.Find("SelectRole/CreateRoleWnd/input_name").GetComponent<UIInput>().value = "Guide";
			Click("SelectRole/CreateRoleWnd/bt_Create");
		}
		LoginTests.Until(() => GameObject.Find("SelectRole/SelectRoleWnd") != null);
		Click("SelectRole/SelectRoleWnd/bt_Enter");
		// The town counts as reached only when the award center button exists as well, because the
		// guide's first step targets that button.
		LoginTests.Until(() => Application.loadedLevelName == "$worldmap_3" && GameObject.Find(TownBtns + "Btn_awardcenter") != null);
	}

	/// <summary>
	/// The scene loader is cleared and NGUIRoot is destroyed before "login" loads, so the next
	/// Login builds its UI anew.
	/// </summary>
	static void Leave()
	{
		UIMgr.Hide_all();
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
		// Runs only when a role was selected. The stored key is deleted, and sdConfDataMgr's
		// private cached settings are set to null, so the next read does not return the old
		// values.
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
		// Null unless the panel is active in the hierarchy and its mask object is itself active. A
		// null result means no guide step is showing.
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
		LoginTests.Until(() => MaskTarget() == GameObject.Find(TownBtns + "Btn_awardcenter"));
		// The guide begins at step 1001, on the award center button.
		Assert.Equal("1001", Setting("GuideID"));

		// Clicking the mask rather than the highlighted button must neither advance the step nor
		// move the target.
		Click("NGUIRoot/UICamera/MaskPanel(Clone)/mask");
		UnityTests.Run(0.5f);
		Assert.Same(GameObject.Find(TownBtns + "Btn_awardcenter"), MaskTarget());
		Assert.Equal("1001", Setting("GuideID"));

		// Step i is expected while GuideID is 1001 + i; for example, i = 2 waits for "1003" with
		// the back button as the target. The back button is pressed twice, for steps 1003 and
		// 1004.
		string[] steps = { TownBtns + "Btn_awardcenter", "AwardCenterWnd(Clone)/PanelFrame/btn_LevelAward", "TownTopUI(Clone)/Btn_back", "TownTopUI(Clone)/Btn_back" };
		for (int i = 0; i < steps.Length; i++)
		{
			// i is read inside the wait, which ends before the loop moves on.
			LoginTests.Until(() => MaskTarget() != null && Setting("GuideID") == (1001 + i).ToString());
			Assert.Same(GameObject.Find(steps[i]), MaskTarget());
			Click(steps[i]);
			UnityTests.Run(0.5f);
		}
		LoginTests.Until(() => GameObject.Find("NGUIRoot/UICamera/moviedialogue(Clone)") != null);
		Assert.Null(MaskTarget());
		// The guide is cleared before its closing dialogue, but the dialogue's own setting is set
		// only by clicking it. The PlayerPrefs check then shows that this setting was saved.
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
		LoginTests.Until(() => MaskTarget() != null);
		Click("NGUIRoot/UICamera/MaskPanel(Clone)/mask/btn_skip");
		sdMsgBox box = Singleton<sdUICharacter>.Instance.GetMsgBox();
		Assert.Equal("Skip the guide? You can find every feature in the town on your own.", box.m_lbText.text);
		Assert.True(UICamera.Click(box.m_btnOk));
		// Confirming the skip sets both settings at once, before the closing dialogue appears.
		Assert.Equal("Clear", Setting("Tutorial"));
		Assert.Equal("2", Setting("GuideClass"));
		LoginTests.Until(() => GameObject.Find("NGUIRoot/UICamera/moviedialogue(Clone)") != null);
		Click("NGUIRoot/UICamera/moviedialogue(Clone)");
		Assert.Equal("Clear", Setting("GuideFinishDialogue"));
		Click(TownBtns + "Btn_awardcenter");
		UnityTests.Run(0.5f);
		Assert.Null(MaskTarget());

		// No Dispose runs before this second Town, so the role keeps its cleared settings. Login
		// has reset the guest-warning flag, so the warning box shows while the guide stays
		// finished.
		Town();
		UnityTests.Run(1f);
		Assert.Null(MaskTarget());
		Assert.True(Singleton<sdGuideMgr>.Instance.GuideFinish);
		box = Singleton<sdUICharacter>.Instance.GetMsgBox();
		Assert.Equal("You are playing as a guest. Open the menu to link your account?", box.m_lbText.text);
		Assert.True(box.gameObject.activeInHierarchy);
	}

	/// <summary>Logging out clears the guide, so after signing in again the new role entered is led to the award center once more.</summary>
	[Fact]
	public void AfterALogoutTheGuideStartsAgainForTheRoleEntered()
	{
		Town();
		LoginTests.Until(() => MaskTarget() == GameObject.Find(TownBtns + "Btn_awardcenter"));
		ConfigWndBtn.OnLoginOutAccount();
		LoginTests.Until(() => GameObject.Find("LoginUI") != null);
		PlayerLoop.Frame(0.05f);
		// The town's UI outlives the logout here: its mask is put away, so only a guide that starts again shows it.
		Singleton<sdUICharacter>.Instance.HideMask();
		// The area list is pointed at the server again, since Login is not called on this path.
		ChooseServer();
		Enter(GameObject.Find("LoginUI").GetComponent<LoginUI>());
		LoginTests.Until(() => MaskTarget() == GameObject.Find(TownBtns + "Btn_awardcenter"));
	}

	/// <summary>Cancelling the skip prompt opened from the skip button brings the guide's mask back.</summary>
	[Fact]
	public void CancellingTheSkipPromptBringsTheMaskBack()
	{
		Town();
		LoginTests.Until(() => MaskTarget() == GameObject.Find(TownBtns + "Btn_awardcenter"));
		Click("NGUIRoot/UICamera/MaskPanel(Clone)/mask/btn_skip");
		// The mask is hidden while the skip prompt is open.
		Assert.Null(MaskTarget());
		Assert.True(UICamera.Click(Singleton<sdUICharacter>.Instance.GetMsgBox().m_btnCancel));
		Assert.Same(GameObject.Find(TownBtns + "Btn_awardcenter"), MaskTarget());
		// Cancelling leaves the tutorial uncleared, and the next click moves the guide on to the
		// level award button.
		Assert.NotEqual("Clear", Setting("Tutorial"));
		Click(TownBtns + "Btn_awardcenter");
		LoginTests.Until(() => MaskTarget() == GameObject.Find("AwardCenterWnd(Clone)/PanelFrame/btn_LevelAward"));
	}

	static ulong MyDBID()
	{
		return SDNetGlobal.playerList[SDNetGlobal.lastSelectRole].mDBID;
	}

	static string[] OpenDungeons(DailyDungeonUI ui)
	{
		// Runs 5.1 seconds of frames before reading the grid. The titles are sorted, so callers
		// compare them with alphabetically ordered arrays whatever the grid order is.
		UnityTests.Run(5.1f);
		List<string> open = new List<string>();
		foreach (DailyDungeonDetailUI detail in ui.m_grid_dungeon.GetComponentsInChildren<DailyDungeonDetailUI>())
		{
			open.Add(detail.m_lb_title.text);
		}
		open.Sort();
		return open.ToArray();
	}

	/// <summary>
	/// The daily dungeon window from the town's action button, its dungeons shown.
	/// </summary>
	static DailyDungeonUI DailyDungeons()
	{
		Town();
		// The sign-in popup is closed before the town's action button is clicked.
		LoginTests.CloseSignInPopup();
		Click("NGUIRoot/UICamera/$TownUi/MainCity/right/Btn_action0");
		LoginTests.Until(() => UIMgr.Get(eUI.DAILY_DUNGEON) != null && UIMgr.Get(eUI.DAILY_DUNGEON).Visible());
		DailyDungeonUI ui = (DailyDungeonUI)UIMgr.Get(eUI.DAILY_DUNGEON);
		OpenDungeons(ui);
		return ui;
	}

	static GameObject Difficulty(DailyDungeonUI ui, string dungeon, int level)
	{
		// Finds the dungeon's entry by its shown title; level 2, for example, reads the child
		// "level_2". An unknown title gives null from Array.Find, and the next line then throws.
		DailyDungeonDetailUI detail = Array.Find(ui.m_grid_dungeon.GetComponentsInChildren<DailyDungeonDetailUI>(), d => d.m_lb_title.text == dungeon);
		return detail.transform.Find("level_" + level).gameObject;
	}

	static string MsgLine()
	{
		GameObject line = GameObject.Find("NGUIRoot/UICamera/MsgLine(Clone)/Label");
		return line == null ? null : line.GetComponent<UILabel>().text;
	}

	/// <summary>
	/// The gold vault (open every day) at its first difficulty, entered from its window: the stage
	/// it names is loaded.
	/// </summary>
	static void EnterGoldVault()
	{
		Assert.True(UICamera.Click(Difficulty(DailyDungeons(), "Gold Vault", 1)));
		LoginTests.Until(() => Application.loadedLevelName == "$Stage_11_1" && Singleton<sdGlobalDatabase>.Instance.mainChar != null);
	}

	[Fact]
	public void DailyDungeonsOpenByTheServersWeekdaysAndTheServerRefusesAClosedDayOrADifficultyAboveTheRole()
	{
		DailyDungeonUI ui = DailyDungeons();
		Assert.Contains("Gold Vault", OpenDungeons(ui));

		ulong serverTime = Singleton<sdGlobalDatabase>.Instance.ServerBeginTime;
		// Days until the next Tuesday, where today counts; for example, on a Friday (5), (2 − 5 +
		// 7) % 7 = 4. Noon is added, and the second day checked is the Wednesday after.
		DateTime tuesday = DateTime.Today.AddDays(((int)DayOfWeek.Tuesday - (int)DateTime.Today.DayOfWeek + 7) % 7).AddHours(12);
		foreach (DateTime day in new DateTime[] { tuesday, tuesday.AddDays(1) })
		{
			// DateTime.Today is local time, so the offset used is the local one. The season events
			// are rebuilt for that day before the open list is refreshed.
			Singleton<sdGlobalDatabase>.Instance.ServerBeginTime = (ulong)new DateTimeOffset(day).ToUnixTimeMilliseconds();
			Singleton<eyeSeasonEventMgr>.Instance.SeasonEvents = GameSession.SeasonEvents(day).m_SeasonEventConfig;
			Singleton<eyeSeasonEventMgr>.Instance.RefreshSeasonEventOpen();
			Assert.Equal(day == tuesday ? new string[] { "Gold Vault", "Partner Grounds" } : new string[] { "Armory Ruins", "Gold Vault" }, OpenDungeons(ui));
		}
		// Restored before the refusals below, which run at the real server time.
		Singleton<sdGlobalDatabase>.Instance.ServerBeginTime = serverTime;
		Assert.Equal("15 EP", Difficulty(ui, "Armory Ruins", 2).transform.Find("lb_enter").GetComponent<UILabel>().text);

		int ep = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.EP;
		// Difficulty 2 is above the new role, and the server refuses it with code 5.
		Assert.True(UICamera.Click(Difficulty(ui, "Gold Vault", 2)));
		LoginTests.Until(() => MsgLine() == "The server refused the request. (5)");
		string days = GameSession.s_DungeonDays[HeaderProto.ESeasonEventType.ESeasonEventType_MD_Abyss];
		// This entry is changed to make the server refuse the Gold Vault with code 4, and it is
		// put back in finally so later tests see it even if the wait fails.
		GameSession.s_DungeonDays[HeaderProto.ESeasonEventType.ESeasonEventType_MD_Abyss] = "0000000";
		try
		{
			Assert.True(UICamera.Click(Difficulty(ui, "Gold Vault", 1)));
			LoginTests.Until(() => MsgLine() == "The server refused the request. (4)");
		}
		finally
		{
			GameSession.s_DungeonDays[HeaderProto.ESeasonEventType.ESeasonEventType_MD_Abyss] = days;
		}
		UnityTests.Run(0.5f);
		// After both refusals the role is still in the town and has spent no energy.
		Assert.Equal("$worldmap_3", Application.loadedLevelName);
		Assert.Equal(ep, Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.EP);
	}

	[Fact]
	public void EnteringADailyDungeonTakesItsEnergyAndReachesTheFight()
	{
		Town();
		int ep = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.EP;
		EnterGoldVault();
		Assert.NotNull(GameObject.Find("NGUIRoot/UICamera/FightUi/Btn_auto"));
		Assert.Equal((byte)HeaderProto.LEVEL_BATTLE_TYPE.MoneyTrain, Singleton<sdUICharacter>.Instance.GetBattleType());
		// The first difficulty shows as LevelDifficulty 0. The entry costs 10 EP.
		Assert.Equal(0, Singleton<sdGlobalDatabase>.Instance.LevelDifficulty);
		Assert.Equal(ep - 10, Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.EP);
	}

	[Fact]
	public void AClearedStageShowsItsClearTimeInTheStageWindowsRankPanel()
	{
		EnterGoldVault();
		// The stage window is loaded from the test resources and parented to the UI camera;
		// finally destroys it even when an assertion fails.
		GameObject view = Object.Instantiate((GameObject)Resources.Load("GuideTests/NewLevelWnd"));
		view.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
		StageWnd stage = view.GetComponent<StageWnd>();
		Transform my = stage.m_RankPanel.m_MyRankObject.transform;
		try
		{
			stage.OnStageBtnPress(91001);
			LoginTests.Until(() => my.Find("name").GetComponent<UILabel>().text == "Guide");
			// Before any clear, the rank and the time both read "-".
			Assert.Equal("-", my.Find("rank/rank_label").GetComponent<UILabel>().text);
			Assert.Equal("-", my.Find("time").GetComponent<UILabel>().text);

			UnityTests.Run(3.5f);
			foreach (sdGameMonster wolf in sdGameLevel.instance.levelRoot.GetComponentsInChildren<sdGameMonster>())
			{
				// Every monster in the level takes 1000 damage, which should clear the stage after
				// the 3.5 seconds run above.
				wolf.AddHP(-1000);
			}
			LoginTests.Until(() => GameObject.Find("NGUIRoot/UICamera/JiesuanWnd(Clone)/secPanel/Reward0/0") != null);
			int seconds = s_server.m_StageClearTimes[91001][MyDBID()];
			// The server's recorded time must fall between 3 and 9 seconds. The label shows it as,
			// for example, 4 → "00:04.00".
			Assert.InRange(seconds, 3, 9);

			stage.OnStageBtnPress(91001);
			LoginTests.Until(() => my.Find("time").GetComponent<UILabel>().text != "-");
			Assert.Equal(string.Format("00:{0:00}.00", seconds), my.Find("time").GetComponent<UILabel>().text);
			Assert.Equal("if-n1", my.Find("rank/rank_bg").GetComponent<UISprite>().spriteName);
			Assert.Equal("Guide", stage.m_RankPanel.m_RankListRoot.transform.Find("rank(Clone)/name").GetComponent<UILabel>().text);
		}
		finally
		{
			Object.DestroyImmediate(view);
		}
	}

	[Fact]
	public void TappingAPortalWalksToItsPanelAndJoiningCountsThePlayerOnce()
	{
		Town();
		LoginTests.Until(() => GameObject.Find("@GameLevel/WarpPortalEffect/Title/Lbl_Text") != null);
		UILabel title = GameObject.Find("@GameLevel/WarpPortalEffect/Title/Lbl_Text").GetComponent<UILabel>();
		Assert.Equal("Sunken Gate(0/3)", title.text);

		Assert.True(UICamera.Click(GameObject.Find("@GameLevel/WarpPortalEffect")));
		// Clicking the portal walks the role to it. Up to 200 frames of 0.5 s, so 100 simulated
		// seconds, are run for the panel to open.
		for (int i = 0; i < 200 && GameObject.Find("NGUIRoot/UICamera/WarpPortalPanel") == null; i++)
		{
			PlayerLoop.Frame(0.5f);
		}
		Assert.Equal("Dungeon: Drowned Halls", GameObject.Find("NGUIRoot/UICamera/WarpPortalPanel/Group_left/Lbl_Title").GetComponent<UILabel>().text);
		Assert.Equal("12", GameObject.Find("NGUIRoot/UICamera/WarpPortalPanel/Group_Right/Cost/cost_ep_num").GetComponent<UILabel>().text);
		Click("NGUIRoot/UICamera/WarpPortalPanel/Group_Right/Btn_Join");
		LoginTests.Until(() => GameObject.Find("@GameLevel/WarpPortalEffect/Title/Lbl_Text").GetComponent<UILabel>().text == "Sunken Gate(1/3)");
		Assert.True(Singleton<WarpPortalPanel>.Instance.bThrough);
		// A second join is refused with a message, and both the title and the server's count stay
		// at 1.
		Click("NGUIRoot/UICamera/WarpPortalPanel/Group_Right/Btn_Join");
		LoginTests.Until(() => MsgLine() == "You have already joined this portal.");
		Assert.Equal("Sunken Gate(1/3)", GameObject.Find("@GameLevel/WarpPortalEffect/Title/Lbl_Text").GetComponent<UILabel>().text);
		Assert.Equal(1, s_server.m_Portals[0].m_CurCount);
		// The panel is a shared singleton, so this flag is reset for later tests. The reset is not
		// in a finally, so it is skipped if an assertion above fails.
		Singleton<WarpPortalPanel>.Instance.bThrough = false;
	}
}
