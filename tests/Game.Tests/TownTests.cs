/*
 * Drives the game's town screens end to end through the real login and role-select flow, against a
 * local GameServer that all tests in the class share and start only once. Each test calls
 * EnterTown or an ItemsTests helper to reach a fresh town, then clicks UI objects found by scene
 * path, runs frames and asserts on what appears, hides or is destroyed. Tests that change global
 * settings, locks, language or launch arguments put them back in finally blocks, because the
 * server, its guest role and the singletons live on into the next test. The xUnit collection keeps
 * these tests from running at the same time as others in the "engine" collection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[Collection("engine")]
public class TownTests
{
	/// <summary>
	/// Scene path prefix for everything under the UI camera; Town extends it to the town root, e.g.
	/// Town + "MainMenu/Btn_Shop" resolves to "NGUIRoot/UICamera/$TownUi/MainMenu/Btn_Shop".
	/// </summary>
	const string UI = "NGUIRoot/UICamera/";
	const string Town = UI + "$TownUi/";

	/// <summary>
	/// Created lazily by the first EnterTown and never stopped, so later tests log into the same
	/// server and find the role made by the first one.
	/// </summary>
	static GameServer s_server;

	/// <summary>
	/// GameObject.Find returns only active objects, so Assert.Null(Find(...)) in these tests passes
	/// for objects that are either hidden or destroyed.
	/// </summary>
	static GameObject Find(string path)
	{
		return GameObject.Find(path);
	}

	static void Click(string path)
	{
		// Fails with the path as the message when the click is not handled, so a missing or inert
		// button names itself.
		Assert.True(UICamera.Click(Find(path)), path);
	}

	/// <summary>
	/// A guest's role entered into the town afresh through the login and role screens, on a game
	/// server of these tests.
	/// </summary>
	static GameObject EnterTown()
	{
		// Only the first call starts the server and logs the SDK in; every later call reuses both.
		if (s_server == null)
		{
			s_server = new GameServer(LoginTests.FreePort(), LoginTests.FreePort());
			s_server.Start();
			SdkTests.LogoSdk();
		}
		// Closes all open windows when a town from an earlier test is still up, so none of its
		// state carries into the new login.
		if (Find(UI + "TownTopUI(Clone)") != null)
		{
			UIMgr.Hide_all();
		}
		SDNetGlobal.Disconnect();
		// Destroys the whole UI root so loading the login level builds its UI from scratch rather
		// than finding the old town's objects.
		if (Find("NGUIRoot") != null)
		{
			Object.DestroyImmediate(Find("NGUIRoot"));
		}
		PlayerLoop.sceneLoader = Scenes.Load;
		PlayerLoop.LoadLevel("login");
		PlayerLoop.Frame(0.05f);
		LoginUI.m_bAgreementOver = true;
		EyeSDK.Login_with_guest();
		// Points the login at the test server's HTTP port on loopback instead of any server from a
		// list.
		EyeGlobal.selectedServerInfo = new ServerInfo();
		EyeGlobal.selectedServerInfo.ServerID = "1";
		EyeGlobal.selectedServerInfo.IP = "127.0.0.1";
		EyeGlobal.selectedServerInfo.Port = s_server.m_HttpPort.ToString();
		Assert.True(UICamera.Click(LoginUI.ThisComponent().m_GO_EnterGame));
		LoginTests.Until(() => Find("SelectRole/CreateRoleWnd") != null || Find("SelectRole/SelectRoleWnd/bt_Enter") != null);
		// The create-role window shows only while the guest has no role, which happens only on the
		// first entry into a new server; later entries go straight to the role list and pick the
		// "Ria" role again.
		if (Find("SelectRole/CreateRoleWnd") != null)
		{
			Find("SelectRole/CreateRoleWnd/input_name").GetComponent<UIInput>().value = "Ria";
			Click("SelectRole/CreateRoleWnd/bt_Create");
			LoginTests.Until(() => Find("SelectRole/SelectRoleWnd/bt_Enter") != null);
		}
		Click("SelectRole/SelectRoleWnd/bt_Enter");
		// Waits for both the city head and the top bar, as town tests click into either one.
		LoginTests.Until(() => Find(Town + "MainCity/head") != null && Find(UI + "TownTopUI(Clone)") != null);
		LoginTests.CloseSignInPopup();
		UnityTests.Run(0.5f);
		// Trims the trailing slash so the result is the "$TownUi" root object itself.
		return Find(Town.TrimEnd('/'));
	}

	/// <summary>
	/// Transform.Find also reaches inactive children, unlike Find above, which is why tests use it
	/// for objects such as WorldMap that start hidden. It throws when the path is missing, since
	/// .gameObject is read from a null transform.
	/// </summary>
	static GameObject Child(GameObject town, string path)
	{
		return town.transform.Find(path).gameObject;
	}

	static void SetTownField(GameObject town, string name, object value)
	{
		// The component is looked up by type name and its field by reflection; GetField with no
		// flags sees only public instance fields, and a missing field makes SetValue throw on the
		// null FieldInfo.
		Component component = town.GetComponent("sdTown");
		component.GetType().GetField(name).SetValue(component, value);
	}

	/// <summary>
	/// The button asks for the window's view: the window opens, or, while its part does not ship
	/// it yet, the view is missing.
	/// </summary>
	static void Opens(string view, string button)
	{
		string output = SdkTests.Output(() =>
		{
			Click(button);
			UnityTests.Run(0.1f);
		});
		// The window's clone name comes from the prefab path, e.g.
		// "UI/UIPrefab/$Home2/StoreWnd.prefab" gives "StoreWnd", so the check looks for
		// "NGUIRoot/UICamera/StoreWnd(Clone)".
		Assert.True(output.Contains("no resource " + view) || Find(UI + System.IO.Path.GetFileNameWithoutExtension(view) + "(Clone)") != null, view);
	}

	/// <summary>
	/// The role's level as a level-up leaves it, in its base properties and on its hero.
	/// </summary>
	static void SetLevel(int level)
	{
		// Both copies are set because the base properties and the hero's property are separate
		// values.
		Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.Level = level;
		Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level = level;
	}

	static string Label(string path)
	{
		return Find(path).GetComponent<UILabel>().text;
	}

	[Fact]
	public void TownSwitchesToTheWorldMapHudAndHomeBringsTheCityBack()
	{
		GameObject town = EnterTown();
		GameObject city = Child(town, "MainCity");
		GameObject world = Child(town, "WorldMap");
		Assert.True(city.activeSelf);
		Assert.False(world.activeSelf);

		// The message swaps the HUD, and the bWorldmapMode field is then set directly, so the
		// GlobalHome call below starts from a town in world map mode.
		town.SendMessage("ShowWorldMapUI");
		SetTownField(town, "bWorldmapMode", true);
		Assert.False(city.activeSelf);
		Assert.True(world.activeSelf);
		Assert.False(Child(town, "MainCity/right/Btn_secretshop").activeSelf);

		// Home must restore both the city and the secret shop button that the world map hid.
		UIMgr.GlobalHome();
		Assert.True(city.activeSelf);
		Assert.False(world.activeSelf);
		Assert.True(Child(town, "MainCity/right/Btn_secretshop").activeSelf);
	}

	[Fact]
	public void HomeOverAWindowClosesItAndBringsTheMainCityBack()
	{
		GameObject town = EnterTown();
		Click(Town + "MainCity/topbtns/Btn_awardcenter");
		UnityTests.Run(0.1f);
		Click(UI + "AwardCenterWnd(Clone)/PanelFrame/btn_LevelAward");
		UnityTests.Run(0.1f);
		Assert.Equal("Level Rewards", Label(UI + "TownTopUI(Clone)/LB_title"));

		// After Home, no window may remain in UIMgr's list, and the Home button itself is hidden
		// while the title is cleared.
		Click(UI + "TownTopUI(Clone)/Btn_home");
		Assert.Equal(0, UIMgr.Get_ListUI_Count());
		Assert.True(Child(town, "MainCity").activeSelf);
		Assert.Null(Find(UI + "TownTopUI(Clone)/Btn_home"));
		Assert.Equal(string.Empty, Label(UI + "TownTopUI(Clone)/LB_title"));
	}

	[Fact]
	public void RedDotAndPowerUpIconFollowTheRoleState()
	{
		GameObject town = EnterTown();
		GameObject dot = Child(town, "MainCity/topbtns/Btn_awardcenter/Sprite_redpoint");
		GameObject powerUp = Child(town, "MainCity/right/Btn_powerup");
		// Runs just over a second of frames before checking, so the red dot and power-up icon
		// reflect the role's state.
		UnityTests.Run(1.1f);
		Assert.True(Singleton<MissionPanel2>.Instance._everydayMissionPass);
		Assert.True(dot.activeSelf);
		Assert.False(powerUp.activeSelf);

		// The icon is hidden for this role, so it is switched on by hand to reach its window;
		// after the next second of frames the state hides it again.
		powerUp.SetActive(true);
		Click(Town + "MainCity/right/Btn_powerup");
		GameObject wnd = Find(UI + "PowerUpWnd(Clone)");
		Assert.NotNull(wnd);
		Assert.True(wnd.GetComponent<sdFailGuidePanel>().itemUp.activeSelf);
		UnityTests.Run(1.1f);
		Assert.False(powerUp.activeSelf);
	}

	[Fact]
	public void ReviewAsksOnceWhenTheGuideIsDoneAndTheLevelReached()
	{
		GameObject town = EnterTown();
		// Clears any answer stored by an earlier run, since a stored "1" keeps the prompt from
		// showing.
		sdConfDataMgr.Instance().SetSetting("dsg_review", string.Empty);
		sdConfDataMgr.Instance().SetRoleSettingCach("GuideFinishDialogue", "Clear");
		try
		{
			sdMsgBox box = Singleton<sdUICharacter>.Instance.GetMsgBox();
			// Level 9 must not raise the prompt and level 10 must, with the guide marked finished
			// in both cases.
			SetLevel(9);
			town.SendMessage("ShowMaincity");
			Assert.NotEqual("Enjoying the game? Please leave us a review.", box.m_lbText.text);

			SetLevel(10);
			town.SendMessage("ShowMaincity");
			Assert.True(box.gameObject.activeSelf);
			Assert.Equal("Enjoying the game? Please leave us a review.", box.m_lbText.text);
			// Cancelling stores "1" under dsg_review, and the following ShowMaincity must then
			// leave the box closed, so the prompt is asked only once.
			Assert.True(UICamera.Click(box.m_btnCancel));
			Assert.Equal("1", sdConfDataMgr.Instance().GetSetting("dsg_review"));
			town.SendMessage("ShowMaincity");
			Assert.False(box.gameObject.activeSelf);
		}
		finally
		{
			// Resets the role's cached guide flag, since the same role is reused by every later
			// test.
			sdConfDataMgr.Instance().SetRoleSettingCach("GuideFinishDialogue", string.Empty);
		}
	}

	[Fact]
	public void ReviewAsksWhenARoleOfTheReviewLevelComesBackFromTheWorldMap()
	{
		// Same prompt, but reached through the adventure and world map buttons and the back button
		// instead of a direct ShowMaincity message.
		ItemsTests.Town("level 10");
		LoginTests.CloseSignInPopup();
		sdConfDataMgr.Instance().SetSetting("dsg_review", string.Empty);
		sdConfDataMgr.Instance().SetRoleSettingCach("GuideFinishDialogue", "Clear");
		try
		{
			ItemsTests.Click(UI + "TownTopUI(Clone)/List_quick/Btn_adventure");
			ItemsTests.Click(UI + "$TownAdventureUI(Clone)/Btn_world");
			ItemsTests.Click(UI + "TownTopUI(Clone)/Btn_back");
			Assert.Equal("Enjoying the game? Please leave us a review.", ItemsTests.Text(UI + "msgBoxPrefab(Clone)/bg/text"));
			ItemsTests.Click(UI + "msgBoxPrefab(Clone)/bg/msg_cancel");
		}
		finally
		{
			sdConfDataMgr.Instance().SetRoleSettingCach("GuideFinishDialogue", string.Empty);
		}
	}

	[Fact]
	public void PetLevelUpRollsTheStatLabelsToTheirValuesAndTheExpLabelRisesAndGoes()
	{
		const string Grow = UI + "PetGrowPnl(Clone)/";
		ItemsTests.Town();
		ItemsTests.Click(Town + "MainMenu/Btn_Character");
		ItemsTests.Click(Town + "MainMenu/SubMenu_Character/Btn_pet");
		ItemsTests.Wait(1f);
		ItemsTests.Click(Grow + "panMyPet/PetCard_HasCalled1");
		ItemsTests.Click(Grow + "tabs/RbGrowSj");
		// Two clicks must add 100 experience between them, as the floating label shows.
		ItemsTests.Click(Grow + "btnEatWater0");
		ItemsTests.Click(Grow + "btnEatWater0");
		Assert.Equal("+100", ItemsTests.Text(Grow + "addExp(Clone)"));
		// The level and attack labels count toward their values over frames, so each is polled
		// until it settles on the final number.
		LoginTests.Until(() => ItemsTests.Text(Grow + "lbLevel2") == "6");
		LoginTests.Until(() => ItemsTests.Text(Grow + "lbAttack2") == "110");
		// By 1.3 seconds later the floating experience label must be destroyed, not just hidden.
		ItemsTests.Wait(1.3f);
		Assert.Null(Find(Grow + "addExp(Clone)"));
	}

	[Fact]
	public void HomeUiDestroysClosedWindowsBeyondTheLimit()
	{
		EnterTown();
		Transform camera = Find(UI.TrimEnd('/')).transform;
		// One window is closed (inactive) and one open; only the closed one may be destroyed once
		// the camera holds too many children.
		GameObject closed = new GameObject("FriendWnd(Clone)");
		closed.transform.parent = camera;
		closed.SetActive(false);
		GameObject open = new GameObject("MailWnd(Clone)");
		open.transform.parent = camera;
		PlayerLoop.Frame(0.05f);
		// After a single frame at the town's own child count, the closed window must still exist.
		Assert.True(closed != null);
		// Tops the camera up to 31 children whatever number the town itself added, then one frame
		// must destroy the closed window and keep the open one.
		for (int i = camera.childCount; i < 31; i++)
		{
			new GameObject("Filler").transform.parent = camera;
		}
		PlayerLoop.Frame(0.05f);
		Assert.True(closed == null);
		Assert.True(open != null);
	}

	[Fact]
	public void SlideMenusTweenOutAndBackAndReleaseCollapsesThem()
	{
		EnterTown();
		GameObject slide = Find(Town + "MainCity/topbtns/SlideBtns");
		SlideBtnController top = slide.GetComponent<SlideBtnController>();
		Click(Town + "MainCity/topbtns/Btn_SlideHide");
		UnityTests.Run(0.3f);
		Assert.Equal(top.m_posTo, slide.transform.localPosition);
		Assert.NotNull(Find(Town + "MainCity/topbtns/Btn_SlideShow"));
		Assert.Null(Find(Town + "MainCity/topbtns/Btn_SlideHide"));
		// Half a second of real time passes between toggles, in addition to the simulated frames.
		Thread.Sleep(500);
		Click(Town + "MainCity/topbtns/Btn_SlideShow");
		UnityTests.Run(0.3f);
		Assert.Equal(top.m_posFrom, slide.transform.localPosition);
		Assert.NotNull(Find(Town + "MainCity/topbtns/Btn_SlideHide"));

		GameObject quest = Find(Town + "MainCity/left/Slide_Quest");
		Click(Town + "MainCity/left/Q_Slide_Hide");
		UnityTests.Run(0.3f);
		Assert.True(quest.transform.localPosition.x < -480f);
		Assert.NotNull(Find(Town + "MainCity/left/btn_chat_switch"));
		Thread.Sleep(500);
		Click(Town + "MainCity/left/Q_Slide_Show");
		// The chat switch must hide at the click itself, before any frame runs.
		Assert.Null(Find(Town + "MainCity/left/btn_chat_switch"));
		UnityTests.Run(0.3f);
		Assert.Equal(Vector3.zero, quest.transform.localPosition);

		Thread.Sleep(500);
		// ReleaseUI must collapse both slide menus to their hidden positions and bring the chat
		// switch back.
		Singleton<UIControlManager>.Instance.ReleaseUI();
		UnityTests.Run(0.3f);
		Assert.Equal(top.m_posTo, slide.transform.localPosition);
		Assert.True(quest.transform.localPosition.x < -480f);
		Assert.NotNull(Find(Town + "MainCity/left/btn_chat_switch"));
	}

	[Fact]
	public void SubMenusOpenOneAtATimeAndTheirButtonsReachTheirWindows()
	{
		EnterTown();
		Click(Town + "MainMenu/Btn_Community");
		Assert.NotNull(Find(Town + "MainMenu/SubMenu_Community"));
		Assert.NotNull(Find(Town + "MainMenu/BlockScreen"));
		Click(Town + "MainMenu/Btn_Shop");
		// Opening the shop submenu must close the community one, so only one is open at a time.
		Assert.Null(Find(Town + "MainMenu/SubMenu_Community"));
		Assert.NotNull(Find(Town + "MainMenu/SubMenu_Shop"));
		Opens("UI/UIPrefab/$Home2/StoreWnd.prefab", Town + "MainMenu/SubMenu_Shop/sercetshop");
		// The block screen behind an open submenu closes the submenu and itself on click.
		Click(Town + "MainMenu/BlockScreen");
		Assert.Null(Find(Town + "MainMenu/SubMenu_Shop"));
		Assert.Null(Find(Town + "MainMenu/BlockScreen"));

		Opens("UI/UIPrefab/ActGame/$ActPrefab/DailyDungeonWnd.prefab", Town + "MainCity/right/Btn_action0");
		Opens("UI/UIPrefab/$TownAdventureUI.prefab", UI + "TownTopUI(Clone)/List_quick/Btn_adventure");
	}

	[Fact]
	public void AwardSubMenuOpensThePvpCentreAndTheEventsWindowOnceUnlocked()
	{
		EnterTown();
		Click(Town + "MainMenu/Btn_Award");
		foreach (KeyValuePair<string, eUI> button in new Dictionary<string, eUI> { { "Btn_Pvp", eUI.PVP_CENTER }, { "Btn_Act", eUI.EVENT } })
		{
			// Clears the button's lock flag by hand, so this test checks only the windows, not the
			// unlock rules tested further down.
			Find(Town + "MainMenu/SubMenu_Award/" + button.Key).GetComponent<sdRoleWndButton>().mSystemLock = false;
			Click(Town + "MainMenu/SubMenu_Award/" + button.Key);
			UnityTests.Run(0.1f);
			Assert.True(UIMgr.Get(button.Value) != null && UIMgr.Get(button.Value).Visible(), button.Key);
		}
	}

	[Fact]
	public void CsMenuRankingListsTheServersRolesStrongestFirst()
	{
		EnterTown();
		using (Bot other = new Bot(s_server))
		{
			// The bot's role is raised to level 5 on the server so it ranks above "Ria" in the
			// list.
			HeaderProto.SRoleInfo strong = s_server.AllRoles("1").Find(r => r.m_DBRoleId == other.m_DBID);
			strong.m_Level = 5;
			int pages = 0;
			// Counts ranking refreshes; the test waits for three of them and then unsubscribes,
			// since the singleton manager outlives this test.
			sdRankListMgr.RefreshData onPage = () => pages++;
			Singleton<sdRankListMgr>.Instance.RefreshEvent += onPage;
			Click(Town + "MainMenu/Btn_CSMenu");
			UnityTests.Run(0.1f);
			Click(UI + "CSMenuWnd(Clone)/Menu/Btn_rank");
			LoginTests.Until(() => pages == 3);
			Singleton<sdRankListMgr>.Instance.RefreshEvent -= onPage;
			string rows = UI + "rankListWnd(Clone)/ScrollView/Grid/";
			Assert.Equal("Ranking", Label(UI + "TownTopUI(Clone)/LB_title"));
			Assert.Equal(GameServer.Text(strong.m_RoleName), Label(rows + "0/name"));
			Assert.Equal("Level 5", Label(rows + "0/level"));
			Assert.Equal("2", Label(rows + "1/rank"));
			Assert.Equal("Ria", Label(rows + "1/name"));
			// Rows are numbered from 0, so with N roles on the server no row named N may exist;
			// e.g. with 2 roles only rows "0" and "1" appear.
			Assert.Null(Find(rows + s_server.AllRoles("1").Count));
		}
	}

	[Fact]
	public void PortalJoinedByAnotherRoleInTownShowsItsNewCount()
	{
		EnterTown();
		using (Bot other = new Bot(s_server))
		{
			other.Send(new CliProto.CS_ENTERSCENE());
			LoginTests.Until(() => Find("@GameLevel/WarpPortalEffect/Title/Lbl_Text") != null);
			// The expected title is built before the bot enters, from the server's current count
			// plus the one entry that follows, out of 3.
			string count = "Sunken Gate(" + (s_server.m_Portals[0].m_CurCount + 1) + "/3)";
			other.Send(new CliProto.CS_PORTAL_ENTER_REQ() { m_Index = 1 });
			LoginTests.Until(() => Label("@GameLevel/WarpPortalEffect/Title/Lbl_Text") == count);
		}
	}

	[Fact]
	public void ServerLocksOpenAtTheirLevelAndNotBefore()
	{
		EnterTown();
		sdSystemMgr locks = Singleton<sdSystemMgr>.Instance;
		string itemUp = Town + "MainMenu/SubMenu_Character/Btn_DoItemup";
		Click(Town + "MainMenu/Btn_Character");
		Assert.NotNull(Find(itemUp + "/systemLock/sp_lock"));
		Click(itemUp);
		// A locked button shows its unlock text in the message line instead of opening its window.
		Assert.Equal("Reach level 2 to enhance your items.", Label(UI + "MsgLine(Clone)/Label"));

		UnityTests.Run(1.1f);
		// At level 1 the lock stays on after a second of frames; at level 2 the next second clears
		// both the flag and the lock sprite.
		Assert.True(Find(itemUp).GetComponent<sdRoleWndButton>().mSystemLock);
		SetLevel(2);
		UnityTests.Run(1.1f);
		Assert.False(Find(itemUp).GetComponent<sdRoleWndButton>().mSystemLock);
		Assert.Null(Find(itemUp + "/systemLock/sp_lock"));
		Opens("UI/UIPrefab/$RoleWnd/RoleWnd.prefab", itemUp);

		// IsLockContentsAndMsg returns true for a locked system and writes its text to the message
		// line; a name with no lock data returns false.
		Assert.True(locks.IsLockContentsAndMsg("Btn_Pvp"));
		Assert.Equal("Finish the first quest to fight other players.", Label(UI + "MsgLine(Clone)/Label"));
		Assert.True(locks.IsLockContentsAndMsg("Btn_Act"));
		Assert.Equal("Events open ten minutes after you enter the game.", Label(UI + "MsgLine(Clone)/Label"));
		Click(Town + "MainMenu/Btn_Award");
		Assert.Equal("Soon", Label(Town + "MainMenu/SubMenu_Award/Btn_Act/systemLock/lb_lock"));
		Assert.False(locks.IsLockContentsAndMsg("Btn_Unknown"));
	}

	[Fact]
	public void QuestLockOfOneQuestIdOpensOnceThatQuestIsReached()
	{
		EnterTown();
		sdSystemMgr locks = Singleton<sdSystemMgr>.Instance;
		// Two quest locks, one next to the other: the role already meets the condition of the
		// first, and the second stays locked with its own text.
		locks.Add_LockData("Btn_Now", new SystemLockData { system = "Btn_Now", type = (int)SystemLockData.eType.Clear_quest, condition = "10101", lockinfo = "Take the first quest." });
		locks.Add_LockData("Btn_Next", new SystemLockData { system = "Btn_Next", type = (int)SystemLockData.eType.Clear_quest, condition = "10102", lockinfo = "Finish the first quest." });
		Assert.False(locks.IsLockContentsAndMsg("Btn_Now"));
		Assert.True(locks.IsLockContentsAndMsg("Btn_Next"));
		Assert.Equal("Finish the first quest.", Label(UI + "MsgLine(Clone)/Label"));
	}

	[Fact]
	public void CsMenuOpensSettingsLinesAndHelpFromTheTownMenu()
	{
		EnterTown();
		Click(Town + "MainMenu/Btn_CSMenu");
		UnityTests.Run(0.1f);
		string menu = UI + "CSMenuWnd(Clone)/";
		Assert.Equal("Menu", Label(UI + "TownTopUI(Clone)/LB_title"));
		Assert.NotNull(Find(menu + "Bottom0/Btn_convert"));
		Assert.Null(Find(menu + "Bottom0/Btn_logout"));

		Click(menu + "Menu/Btn_setting");
		PlayerLoop.Frame(0.05f);
		string config = UI + "ConfigWnd(Clone)/";
		Click(config + "Tabs/Btn_Channel");
		LoginTests.Until(() => Find(config + "ChannelTab/Drag/Line(Clone)") != null);
		sdLineBtn[] lines = Find(config + "ChannelTab/Drag").GetComponentsInChildren<sdLineBtn>();
		// The channel tab lists two lines; the first uses the "btn_3" sprite and the second is
		// labelled "2 Line".
		Assert.Equal(2, lines.Length);
		Assert.Equal("btn_3", lines[0].back.spriteName);
		Assert.Equal("2 Line", lines[1].text.text);
		Click(config + "Tabs/Btn_Account");
		Assert.Equal(EyeSDK.TOY_Npsn, Label(config + "AccountTab/LB_account"));
		Click(config + "Close");
		UnityTests.Run(0.3f);
		Assert.Null(Find(config));

		Click(menu + "Menu/Btn_help");
		UnityTests.Run(0.1f);
		string help = UI + "HelpWndPanel(Clone)/";
		Assert.Equal("Pets", Label(help + "Category/Grid/Item(Clone)/Label"));
		Click(help + "Category/Grid/Item");
		Assert.Equal("Basics", Label(help + "Title/LB_category"));
		Assert.Equal("Drag the left side of the screen to move.", Label(help + "Title/Table/Grid/Item_0/Tween/Contents/Label(Clone)"));
		// The first Back returns from a category's contents to the category list and the second
		// closes help, leaving the menu title.
		UIMgr.OnClick_Back();
		Assert.NotNull(Find(help + "Category"));
		UIMgr.OnClick_Back();
		Assert.Null(Find(help.TrimEnd('/')));
		Assert.Equal("Menu", Label(UI + "TownTopUI(Clone)/LB_title"));
	}

	[Fact]
	public void LanguageSwitchChangesTheMenuTitle()
	{
		EnterTown();
		// Language switching is turned on only for this test and turned off again in finally.
		EyeGlobal.m_isChangeLanguageOn = true;
		try
		{
			Click(Town + "MainMenu/Btn_CSMenu");
			UnityTests.Run(0.1f);
			Click(UI + "CSMenuWnd(Clone)/Menu/Btn_setting");
			PlayerLoop.Frame(0.05f);
			string jp = UI + "ConfigWnd(Clone)/NormalTab/Nation/Grid/1";
			Assert.Equal("Japanese", Label(jp + "/Label"));
			Click(jp);
			sdMsgBox box = Singleton<sdUICharacter>.Instance.GetMsgBox();
			// The language change asks for confirmation before it applies.
			Assert.True(UICamera.Click(box.m_btnOk));
			UnityTests.Run(0.1f);
			Assert.Equal("jp", EyeLocale.m_Language);
			UIMgr.OnClick_Back();
			Click(Town + "MainMenu/Btn_CSMenu");
			UnityTests.Run(0.1f);
			Assert.Equal("メニュー", Label(UI + "TownTopUI(Clone)/LB_title"));
		}
		finally
		{
			EyeGlobal.m_isChangeLanguageOn = false;
			// Index 2 is the language the rest of the tests expect, so it is restored whatever
			// happens above.
			ConfigWndBtn.selected_language_idx = 2;
			ConfigWndBtn.OnChangeLanguage();
			UnityTests.Run(0.1f);
		}
	}

	[Fact]
	public void EachLanguageOfTheSettingsHasEveryEnglishStringAndTheLoadingTipsTheNextStartReads()
	{
		// Reads EyeLocale's private static string table by reflection; the table object is fetched
		// once, so the checks below see each language's strings only if switching refills this
		// same instance.
		Dictionary<string, string> strings = (Dictionary<string, string>)typeof(EyeLocale).GetField("data_ui_string", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		try
		{
			// Switches to index 2 first so the keys captured next are the English set every other
			// language is compared with.
			ConfigWndBtn.selected_language_idx = 2;
			ConfigWndBtn.OnChangeLanguage();
			UnityTests.Run(0.1f);
			List<string> english = new List<string>(strings.Keys);
			// For each supported language, the stored setting must name it, text 6519 must not
			// contain "@(", its loading tips file must load and every English key must also be
			// present.
			for (byte i = 0; i < EyeLocale.Support_language.Length; i++)
			{
				ConfigWndBtn.selected_language_idx = i;
				ConfigWndBtn.OnChangeLanguage();
				UnityTests.Run(0.1f);
				Assert.Equal(EyeLocale.Support_language[i], sdConfDataMgr.Instance().GetSetting("dsb_Language"));
				Assert.DoesNotContain("@(", EyeLocale.GetLocalText("6519"));
				Assert.NotNull(sdConfDataMgr.Instance()._LoadCSVResource("$Conf_" + EyeLocale.Support_language[i] + "/levelLoadingTips"));
				Assert.Empty(english.FindAll(key => !strings.ContainsKey(key)));
			}
		}
		finally
		{
			ConfigWndBtn.selected_language_idx = 2;
			ConfigWndBtn.OnChangeLanguage();
			UnityTests.Run(0.1f);
		}
	}

	[Fact]
	public void LogoutFromTheMenuReturnsToLoginAndKeepsTheGuestAccount()
	{
		EnterTown();
		string npsn = EyeSDK.TOY_Npsn;
		Click(Town + "MainMenu/Btn_CSMenu");
		UnityTests.Run(0.1f);
		UIMgr.Get<eyeCSMenuWnd>(eUI.CS_MENU).ShowLogout();
		sdMsgBox box = Singleton<sdUICharacter>.Instance.GetMsgBox();
		Assert.Equal("Do you want to log out?", box.m_lbText.text);
		Assert.True(UICamera.Click(box.m_btnOk));
		PlayerLoop.Frame(0.05f);
		Assert.Equal("login", Application.loadedLevelName);
		Assert.False(EyeSDK.IsLogined());
		// Logging out must keep the guest account id, so the next login finds the same role.
		Assert.Equal(npsn, EyeSDK.TOY_Npsn);
	}

	[Fact]
	public void LaunchCouponIsSentOnceAndNotAgainOnResume()
	{
		EnterTown();
		// A random eight-character suffix keeps the coupon unique on the shared server, so the
		// output can only come from this run.
		string coupon = "GIFT" + Guid.NewGuid().ToString("N").Substring(0, 8);
		EyeActivity.Arguments = new string[] { "2|" + coupon };
		try
		{
			EyeHUD hud = EyeHUD.Get_instance();
			string output = SdkTests.Output(() =>
			{
				// Two resumes in a row: the coupon from the launch arguments must be sent on the
				// first and not again on the second.
				hud.OnApplicationPause(false);
				UnityTests.Run(0.5f);
				hud.OnApplicationPause(false);
				UnityTests.Run(0.5f);
			});
			Assert.Single(output.Split('\n'), line => line.StartsWith("coupon " + coupon + " "));
			Assert.Contains("coupon " + coupon + " of " + EyeSDK.TOY_Npsn + ": taken", output);
		}
		finally
		{
			// Clears the launch arguments so later resumes in other tests send no coupon.
			EyeActivity.Arguments = new string[0];
		}
	}

	[Fact]
	public void HudFlagsReachTheGameAndTheActionButtonsCloseUp()
	{
		GameObject town = EnterTown();
		EyeHUD hud = EyeHUD.Get_instance();
		hud.m_Show4LoginCharacter = true;
		hud.m_HurtShakeMinPower = 0.5f;
		try
		{
			// One frame copies the HUD fields into EyeGlobal.
			PlayerLoop.Frame(0.05f);
			Assert.True(EyeGlobal.m_Show4LoginCharacter);
			Assert.Equal(0.5f, EyeGlobal.m_HurtShakeMinPower);
			Click(Town + "MainMenu/Btn_CSMenu");
			UnityTests.Run(0.1f);
			Assert.NotNull(Find(UI + "CSMenuWnd(Clone)/Bottom1/Btn_character"));
			UIMgr.OnClick_Back();
		}
		finally
		{
			hud.m_Show4LoginCharacter = false;
			// Restores the values the other tests run with.
			hud.m_HurtShakeMinPower = 0.3f;
			PlayerLoop.Frame(0.05f);
		}

		GameObject first = Child(town, "MainCity/right/Btn_action0");
		GameObject second = Child(town, "MainCity/right/Btn_action1");
		Vector3 top = first.transform.localPosition;
		// Hiding the first action button must move the second one up into its position after one
		// frame.
		first.SetActive(false);
		PlayerLoop.Frame(0.05f);
		Assert.Equal(top, second.transform.localPosition);
	}
}
