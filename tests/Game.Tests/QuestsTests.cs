/*
 * Checks quests, daily and achievement tasks, random requests, activities and NPC events in the
 * town. EnterTown starts a fresh GameServer on its own free ports for each test and adds a gold
 * line to its new-role setup. It then signs the guest in through the LoginTests helpers, creates a
 * role with a new name and waits for the town and the daily sign-in popup. Tests click NGUI paths
 * built from the path constants, wait on labels with Shows and on item counts with Held, and use
 * SendLevel to report stage results to the server without playing the stage. Dispose hides all UI,
 * clears the random-request panel's condition list and runs the login cleanup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[Collection("engine")]
public class QuestsTests : IDisposable
{
	const string UI = "NGUIRoot/UICamera/";
	const string Bars = UI + "$TownUi/MainCity/left/Slide_Quest/";
	const string Quest = UI + "MissionPanelNew(Clone)/";
	/// <summary>
	/// Claim, go-to and give-up buttons sit here, named with their task ID, as GetBtn50101, except
	/// for the main quest's GetBtn and GotoBtn.
	/// </summary>
	const string Buttons = Quest + "Mission/Content/Center/Reward/Iconframe/BtnRoot/";
	/// <summary>
	/// Kept only so Dispose can run LoginTests.Dispose, and through it Leave.
	/// </summary>
	static LoginTests s_login = new LoginTests();
	/// <summary>
	/// Pre-incremented in each role name, so roles are Quester1, Quester2 and so on across the run,
	/// and no name is reused on a server.
	/// </summary>
	static int s_roles;

	static GameObject Find(string path)
	{
		return GameObject.Find(path);
	}

	static void Click(string path)
	{
		// Until alone would click on the frame the object appears; two more frames pass first, and
		// the object is looked up again for the click.
		LoginTests.Until(() => Find(path) != null);
		PlayerLoop.Frame(0.05f);
		PlayerLoop.Frame(0.05f);
		Assert.True(UICamera.Click(Find(path)));
	}

	static string Text(string path)
	{
		return Find(path).GetComponent<UILabel>().text;
	}

	static void Shows(string path, string text)
	{
		// The presence check comes first, so a missing object keeps the wait going instead of
		// throwing in Text.
		LoginTests.Until(() => Find(path) != null && Text(path) == text);
	}

	static int Held(int itemID)
	{
		return Singleton<sdGameItemMgr>.Instance.GetItemCount(itemID);
	}

	/// <summary>
	/// A new role in the town, on a server of its own, with the tasks the server gave it on entering
	/// and the gold given (by default enough for one paid random draw).
	/// </summary>
	static void EnterTown(int money = 1000)
	{
		// Each test gets its own server, so tasks and item counts start fresh; LoginTests.s_server
		// keeps its own ports.
		GameServer server = new GameServer(LoginTests.FreePort(), LoginTests.FreePort());
		List<string> newRole = new List<string>(server.m_NewRole);
		// A default of 1000 appends "money 1000" to the new-role lines; EnterTown(1800) gives
		// "money 1800".
		newRole.Add("money " + money);
		server.m_NewRole = newRole.ToArray();
		server.Start();
		SignIn(server.m_HttpPort.ToString());
		LoginTests.Until(() => Find("SelectRole/CreateRoleWnd") != null);
		LoginTests.CreateRole("Quester" + ++s_roles);
		Click("SelectRole/SelectRoleWnd/bt_Enter");
		// Waits for both the special-task bar and the main character's auto-fight system before
		// checking for the sign-in popup.
		LoginTests.Until(() => Find(Bars + "btn_gmquest/MiniTaskBar") != null && Singleton<sdGlobalDatabase>.Instance.mainChar.AutoFightSystem != null);
		LoginTests.CloseSignInPopup();
	}

	/// <summary>
	/// The guest signed in on the login scene and entering the game server on this HTTP port.
	/// </summary>
	static void SignIn(string port)
	{
		// LoginScene runs Leave first, which signs the previous role out, so SignIn can be called
		// again within a test to switch roles.
		LoginUI login = LoginTests.LoginScene();
		LoginUI.m_bAgreementOver = true;
		EyeSDK.Login_with_guest();
		LoginTests.SelectServer("1");
		// SelectServer fills in the shared server's port; it is replaced here so the request
		// reaches this test's own server.
		EyeGlobal.selectedServerInfo.Port = port;
		login.OnClick_EnterGameButton();
	}

	public void Dispose()
	{
		UIMgr.Hide_all();
		// The panel is a singleton that lives on between tests, so its entries are cleared before
		// the next role is made.
		Singleton<BreakoutMissionPanel>.Instance._conditionCheckInfos.Clear();
		s_login.Dispose();
	}

	/// <summary>
	/// What the stage flow tells the server: the stage asked for, then its result with the monsters
	/// beaten.
	/// </summary>
	static void SendLevel(uint levelID, uint result, ushort kills)
	{
		// The level request goes before its result; the tests pass result 0 for a stage won and 1
		// for one that is not.
		CliProto.CS_LEVEL_REQ req = new CliProto.CS_LEVEL_REQ();
		req.m_LevelID = levelID;
		Assert.True(SDNetGlobal.SendMessage(req));
		CliProto.CS_LEVEL_RESULT_NTF ntf = new CliProto.CS_LEVEL_RESULT_NTF();
		ntf.m_Result = result;
		// One kill entry carries every kill, so SendLevel(11011, 0, 6) then SendLevel(11011, 0, 4)
		// add up to the hunt's 10.
		ntf.m_KillCount = 1;
		ntf.m_Kills[0] = new CliProto.SKillInfo();
		ntf.m_Kills[0].m_Count = kills;
		Assert.True(SDNetGlobal.SendMessage(ntf));
	}

	[Fact]
	public void MainQuestIsTakenTalkedThroughAndPaidOnce()
	{
		EnterTown();
		Shows(Bars + "btn_mainquest/MiniTaskBar/Title", "Main: A word with Lena！");
		Click(Bars + "btn_mainquest/MiniTaskBar/MiniTaskGetBtn");
		Shows(Quest + "Mission/Content/Title/Text", "Quest: A word with Lena！");
		Click(Buttons + "GetBtn");
		Click(UI + "moviedialogue(Clone)");
		Shows(UI + "moviedialogue(Clone)/content", "Take this badge and show it to Rocco at the market.");
		Click(UI + "moviedialogue(Clone)");
		LoginTests.Until(() => Held(51001) == 1);
		Shows(UI + "GetItemTips(Clone)/items/Item_0/ItemName", "Gate Badge");

		Click(UI + "GetItemTips(Clone)/ButtonConfirm");
		Shows(Bars + "btn_mainquest/MiniTaskBar/Title", "Main: Show the badge！");
		Shows(Bars + "btn_mainquest/MiniTaskBar/State", "(1/1)");
		// Both rewards are requested by task ID instead of through the bars; the test then expects
		// the special bar to go and a second item 51001 to be held.
		sdMissionMsg.Send_CS_GET_MAIN_TASK_REWARD_REQ(10101);
		sdMissionMsg.Send_CS_GET_MAIN_TASK_REWARD_REQ(60101);
		LoginTests.Until(() => Find(Bars + "btn_gmquest") == null);
		Assert.Equal(2, Held(51001));
	}

	[Fact]
	public void EachTaskTypeReachesItsOwnPanel()
	{
		EnterTown();
		Shows(Bars + "btn_branchquest/MiniTaskBar/Title", "Side: Rocco's request！");
		Shows(Bars + "btn_gmquest/MiniTaskBar/Title", "Main: Welcome gift！");
		Shows(Bars + "btn_breakoutquest/MiniTaskBar/lb_opportunity", "(0/3)");
		Assert.Equal(1, EyeGlobal.m_SubTaskStartLevel);
		Singleton<ActivityOnline>.Instance.Open();
		LoginTests.Until(() => Find(UI + "ActivityOnline(Clone)/Sprite_right_task/Scroll View/item1") != null);
		Shows(UI + "ActivityOnline(Clone)/Sprite_middle_bg/title_bg/Label_title", "Newcomer event");
		// The mission panel is opened directly, not through the award centre.
		UIMgr.Show(eUI.MISSION_REWARD);
		LoginTests.Until(() => Find(UI + "MissionPanel2(Clone)/NormalMission/MissionView/PanelGrid/Item_0") != null);
		Shows(UI + "MissionPanel2(Clone)/NormalMission/MissionView/PanelGrid/Item_0/Title", "First steps");
		Click(UI + "MissionPanel2(Clone)/btn_Everyday");
		Shows(UI + "MissionPanel2(Clone)/EverydayMission/MissionView/PanelGrid/Item_1/Title", "Daily patrol");
	}

	[Fact]
	public void AchievementAndDailyAreClaimedFromTheAwardCentreOnlyWhenMet()
	{
		EnterTown();
		Click(UI + "$TownUi/MainCity/topbtns/Btn_awardcenter");
		Click(UI + "AwardCenterWnd(Clone)/PanelFrame/btn_Mission");
		string normal = UI + "MissionPanel2(Clone)/NormalMission/MissionView/PanelGrid/Item_0/";
		// This claim is sent before task 20102 is met; afterwards it still shows its go-to button
		// at 1/10 and only one 51002 is held, so it paid nothing.
		sdMissionMsg.Send_CS_GET_MAIN_TASK_REWARD_REQ(20102);
		Click(normal + "ButtonGet20101");
		LoginTests.Until(() => Find(normal + "ButtonGoto20102") != null);
		Shows(normal + "Desc2", "Reach level 10[FFFFFF]  (1/10)");
		Assert.Equal(1, Held(51002));

		Click(UI + "MissionPanel2(Clone)/btn_Everyday");
		// Claim-all must list only the daily task already met: 30101 appears with a count of 1,
		// 30102 does not, and one more 51002 is held.
		Click(UI + "MissionPanel2(Clone)/btnGetAll");
		Shows(UI + "MissionPanel2(Clone)/AllGetItem/dragpanel/Grid/Item_30101/title", "Come to town");
		Shows(UI + "MissionPanel2(Clone)/AllGetItem/dragpanel/Grid/Item_30101/icon0/count", "1");
		Assert.Null(Find(UI + "MissionPanel2(Clone)/AllGetItem/dragpanel/Grid/Item_30102"));
		Assert.Equal(2, Held(51002));
		LoginTests.Until(() => Find(UI + "MissionPanel2(Clone)/EverydayMission/MissionView/PanelGrid/Item_1/Sprite_completed") != null);
	}

	/// <summary>
	/// The talk to Lena, and the hero walks on to Rocco to show him the badge: the main quest is then
	/// the stage to win.
	/// </summary>
	static void TakeTheGateQuest()
	{
		Click(Bars + "btn_mainquest/MiniTaskBar/MiniTaskGetBtn");
		Click(Buttons + "GetBtn");
		Click(UI + "moviedialogue(Clone)");
		Click(UI + "moviedialogue(Clone)");
		Click(UI + "GetItemTips(Clone)/ButtonConfirm");
		Click(UI + "moviedialogue(Clone)");
		Click(UI + "moviedialogue(Clone)");
		Click(UI + "GetItemTips(Clone)/ButtonConfirm");
		Shows(Bars + "btn_mainquest/MiniTaskBar/Title", "Main: Clear the gate！");
	}

	[Fact]
	public void QuestPanelIsPutAwayInTheTownWithNoTaskToClaimAndOpensWithOne()
	{
		EnterTown();
		TakeTheGateQuest();
		Click(Bars + "btn_branchquest/MiniTaskBar/MiniBranchTaskGetBtn");
		Click(Buttons + "GetBtn50101");
		Click(UI + "moviedialogue(Clone)");
		Click(UI + "GetItemTips(Clone)/ButtonConfirm");
		Shows(Bars + "btn_branchquest/MiniTaskBar/Title", "Side: Rocco's second job！");
		GameObject town = Singleton<sdUICharacter>.Instance.GetTownUI();
		// Turning the town UI off and on makes it choose again whether the quest slide is shown.
		town.SetActive(false);
		town.SetActive(true);
		LoginTests.Until(() => Find(UI + "$TownUi/MainCity/left/Q_Slide_Show") != null);
		Assert.Null(Find(UI + "$TownUi/MainCity/left/Q_Slide_Hide"));

		// Winning the stage meets the main quest, shown as (1/1), before the slide is checked
		// again.
		SendLevel(11011, 0, 0);
		Shows(Bars + "btn_mainquest/MiniTaskBar/State", "(1/1)");
		System.Threading.Thread.Sleep(500);
		town.SetActive(false);
		town.SetActive(true);
		LoginTests.Until(() => Find(UI + "$TownUi/MainCity/left/Q_Slide_Hide") != null);

		// With the main quest and the last side quest paid, nothing is left to claim.
		Click(Bars + "btn_mainquest/MiniTaskBar/MiniTaskGetBtn");
		Click(Buttons + "GetBtn");
		Click(UI + "GetItemTips(Clone)/ButtonConfirm");
		// The next main quest (19999) puts the main bar away; the side tab opens after that refresh.
		LoginTests.Until(() => Find(Bars + "btn_mainquest/MiniTaskBar") == null);
		Click(Bars + "btn_branchquest/MiniTaskBar/MiniBranchTaskGetBtn");
		Click(Buttons + "GetBtn50102");
		Click(UI + "moviedialogue(Clone)");
		Click(UI + "GetItemTips(Clone)/ButtonConfirm");
		LoginTests.Until(() => Find(Bars + "btn_branchquest/MiniTaskBar") == null);
		System.Threading.Thread.Sleep(500);
		town.SetActive(false);
		town.SetActive(true);
		LoginTests.Until(() => Find(UI + "$TownUi/MainCity/left/Q_Slide_Show") != null);
	}

	[Fact]
	public void StageStoryPlaysAtItsStartAndBeforeItsResultForTheMainQuestItNamesAndItsMonstersCountForTheHunt()
	{
		EnterTown();
		TakeTheGateQuest();
		// The hunt, event 2, is accepted by sending the request directly; its progress entry
		// exists once the server answers.
		CliProto.CS_EVENT_NPCTASK_COMPLETE_REQ hunt = new CliProto.CS_EVENT_NPCTASK_COMPLETE_REQ();
		hunt.m_Index = 2;
		Assert.True(SDNetGlobal.SendMessage(hunt));
		LoginTests.Until(() => Singleton<NPCEvent>.Instance.GetProgress(2) != null);
		Click(UI + "TownTopUI(Clone)/List_quick/Btn_adventure");
		Click(UI + "$TownAdventureUI(Clone)/Btn_world");
		Click(UI + "$WorldMapUI(Clone)/Campaign11");
		LoginTests.Until(() => !sdUILoading.IsSmallLoadingUIActive());
		Click(UI + "$WorldMapUI(Clone)/LevelChoose/lv1");
		// Sleeps until 2.1 s of real time have passed since start-up; Math.Max keeps the sleep
		// from going negative when that time is already past.
		System.Threading.Thread.Sleep(Math.Max(0, (int)((2.1f - Time.realtimeSinceStartup) * 1000f)));
		Click(UI + "$WorldMapUI(Clone)/LevelChoose/LevelPrepare/btn_start");
		Shows(UI + "moviedialogue(Clone)/content", "Monsters are gathering at the gate. Drive them back!");
		Click(UI + "moviedialogue(Clone)");
		Click(UI + "moviedialogue(Clone)");
		LoginTests.Until(() => Find(UI + "moviedialogue(Clone)") == null);

		Transform monsters = sdGameLevel.instance.levelRoot.transform.Find("@Monster");
		LoginTests.Until(() => monsters.Find("wolf2").gameObject.activeSelf);
		UnityTests.Run(0.5f);
		// Once wolf2 is active and half a second has run, every monster in the stage loses 1000
		// HP, which ends the fight.
		foreach (sdGameMonster wolf in monsters.GetComponentsInChildren<sdGameMonster>())
		{
			wolf.AddHP(-1000);
		}
		Shows(UI + "moviedialogue(Clone)/content", "The wolves are gone and the gate holds. Well fought!");
		UnityTests.Run(2f);
		// Two seconds after the closing story appears, the result window is still absent; it
		// appears only after the dialogue is clicked.
		Assert.Null(Find(UI + "JiesuanWnd(Clone)"));
		Click(UI + "moviedialogue(Clone)");
		LoginTests.Until(() => Find(UI + "JiesuanWnd(Clone)/secPanel/Reward0/0") != null);
		// The stage's monsters are what move the hunt's progress to 2.
		LoginTests.Until(() => Singleton<NPCEvent>.Instance.GetProgress(2).m_Progress == 2);
	}

	[Fact]
	public void StageWonCountsForTheTasksAndAStageLostOrAnotherStageDoesNot()
	{
		EnterTown();
		UIMgr.Show(eUI.MISSION_REWARD);
		Click(UI + "MissionPanel2(Clone)/btn_Everyday");
		string daily = UI + "MissionPanel2(Clone)/EverydayMission/MissionView/PanelGrid/";
		// A lost run of 11011 and a won run of 12010 leave 30102 unmet, while 30101 becomes
		// claimable; a won run of 11011 then meets 30102.
		SendLevel(11011, 1, 5);
		SendLevel(12010, 0, 5);
		Click(daily + "Item_0/ButtonGet30101");
		LoginTests.Until(() => Held(51002) == 1);
		Assert.NotNull(Find(daily + "Item_0/ButtonGoto30102"));

		SendLevel(11011, 0, 5);
		Click(daily + "Item_0/ButtonGet30102");
		LoginTests.Until(() => Held(51001) == 1);
	}

	[Fact]
	public void SideAndSpecialQuestsArePaidFromTheirOwnBars()
	{
		EnterTown();
		Click(Bars + "btn_branchquest/MiniTaskBar/MiniBranchTaskGetBtn");
		Shows(Quest + "Mission/Content/Title/Text", "Side quest: Rocco's request！");
		Click(Buttons + "GetBtn50101");
		Click(UI + "moviedialogue(Clone)");
		LoginTests.Until(() => Held(51002) == 1);
		Click(UI + "GetItemTips(Clone)/ButtonConfirm");
		Shows(Bars + "btn_branchquest/MiniTaskBar/Title", "Side: Rocco's second job！");

		SendLevel(11011, 0, 0);
		Click(Bars + "btn_branchquest/MiniTaskBar/MiniBranchTaskGetBtn");
		Click(Buttons + "GetBtn50102");
		Click(UI + "moviedialogue(Clone)");
		LoginTests.Until(() => Held(51002) == 3);
		Click(UI + "GetItemTips(Clone)/ButtonConfirm");
		UnityTests.Run(1.5f);
		// An absence cannot be waited for, since it holds before the bar is built, so 1.5 s of
		// play runs before the assert.
		Assert.Null(Find(Bars + "btn_branchquest/MiniTaskBar"));

		Click(Bars + "btn_gmquest/MiniTaskBar/MiniGmTaskGetBtn");
		Click(UI + "GmMissionPanel(Clone)/Iconframe/BtnRoot/GetBtn60101");
		LoginTests.Until(() => Held(51001) == 1);
		LoginTests.Until(() => Find(Bars + "btn_gmquest") == null);
	}

	/// <summary>
	/// A role entered after another role of the account shows none of the other's side quests.
	/// </summary>
	[Fact]
	public void RoleEnteredAfterAnotherShowsNoSideQuestOfTheOthers()
	{
		EnterTown();
		Click(Bars + "btn_branchquest/MiniTaskBar/MiniBranchTaskGetBtn");
		Click(Buttons + "GetBtn50101");
		Click(UI + "moviedialogue(Clone)");
		Click(UI + "GetItemTips(Clone)/ButtonConfirm");
		SendLevel(11011, 0, 0);
		Click(Bars + "btn_branchquest/MiniTaskBar/MiniBranchTaskGetBtn");
		Click(Buttons + "GetBtn50102");
		Click(UI + "moviedialogue(Clone)");
		Click(UI + "GetItemTips(Clone)/ButtonConfirm");
		LoginTests.Until(() => Find(Bars + "btn_branchquest/MiniTaskBar") == null);
		// SignIn replaces the selected server info, so this role's port is saved first.
		string port = EyeGlobal.selectedServerInfo.Port;
		SignIn(port);
		// role1 is the empty second slot, used for the second role.
		Click("SelectRole/SelectRoleWnd/role1");
		LoginTests.CreateRole("Quester" + ++s_roles);
		Click("SelectRole/SelectRoleWnd/bt_Enter");
		Shows(Bars + "btn_branchquest/MiniTaskBar/Title", "Side: Rocco's request！");

		SignIn(port);
		Click("SelectRole/SelectRoleWnd/role0");
		Click("SelectRole/SelectRoleWnd/bt_Enter");
		LoginTests.Until(() => Find(Bars + "btn_gmquest/MiniTaskBar") != null);
		UnityTests.Run(1.5f);
		// The first role finished both side quests, so no side bar means the second role's open
		// quest is not shown for it.
		Assert.Null(Find(Bars + "btn_branchquest/MiniTaskBar"));
	}

	[Fact]
	public void NextSideQuestDoneWhileTheRewardShowsIsTalkedThroughWhenItCloses()
	{
		EnterTown();
		Click(Bars + "btn_branchquest/MiniTaskBar/MiniBranchTaskGetBtn");
		Click(Buttons + "GetBtn50101");
		Click(UI + "moviedialogue(Clone)");
		LoginTests.Until(() => Held(51002) == 1);
		// The stage is won while the first reward tip is still open, so the next quest is met
		// before the confirm.
		SendLevel(11011, 0, 0);
		Shows(Bars + "btn_branchquest/MiniTaskBar/State", "(1/1)");
		// Confirming the tip starts that quest's closing talk, which pays two more 51002.
		Click(UI + "GetItemTips(Clone)/ButtonConfirm");
		Shows(UI + "moviedialogue(Clone)/content", "Good work. Here is your pay.");
		Click(UI + "moviedialogue(Clone)");
		LoginTests.Until(() => Held(51002) == 3);
	}

	[Fact]
	public void StageQuestGotoOpensThePreparationOfItsStageWhoseStartLoadsTheStage()
	{
		EnterTown();
		Click(Bars + "btn_branchquest/MiniTaskBar/MiniBranchTaskGetBtn");
		Click(Buttons + "GetBtn50101");
		Click(UI + "moviedialogue(Clone)");
		Click(UI + "GetItemTips(Clone)/ButtonConfirm");
		Shows(Bars + "btn_branchquest/MiniTaskBar/Title", "Side: Rocco's second job！");
		Click(Bars + "btn_branchquest/MiniTaskBar/MiniBranchTaskGotoBtn");
		Click(Buttons + "GotoBtn50102");
		Shows(UI + "$WorldMapUI(Clone)/LevelChoose/LevelPrepare/LB_title", "Wolf Meadow");
		// The go-to button also selects the stage's entry on the map.
		Assert.NotNull(Find(UI + "$WorldMapUI(Clone)/LevelChoose/lv1/select"));
		LoginTests.Until(() => !sdUILoading.IsSmallLoadingUIActive());
		StagesTests.Start("$Stage_11_1");
		Assert.Equal(sdGameLevel.LevelType.Fight, sdGameLevel.instance.levelType);
	}

	[Fact]
	public void MainQuestGotoWithNoStartStoryOpensThePreparationOfItsStage()
	{
		EnterTown();
		TakeTheGateQuest();
		Click(Bars + "btn_mainquest/MiniTaskBar/MiniTaskGotoBtn");
		Click(Buttons + "GotoBtn");
		Shows(UI + "$WorldMapUI(Clone)/LevelChoose/LevelPrepare/LB_title", "Wolf Meadow");
		LoginTests.Until(() => !sdUILoading.IsSmallLoadingUIActive());
	}

	/// <summary>
	/// Draws a random task from its bar (either of its buttons, as the last task left them) and
	/// claims it (the stage task once its stage is won); returns the task's claim button.
	/// </summary>
	static string DrawAndClaim(string barButton = "MiniBreakoutTaskGetBtn")
	{
		Click(Bars + "btn_breakoutquest/MiniTaskBar/" + barButton);
		Click(Quest + "RandomMission/Button/YesBtn");
		string task = null;
		// The assignment inside the lambda keeps whichever of the three buttons was found first.
		// GetBtn means the task can be claimed at once; GotoBtn70101 is a stage task, so its stage
		// is won with SendLevel and it is claimed from the bar.
		LoginTests.Until(() => (task = Array.Find(new string[] { "GetBtn70102", "GetBtn70103", "GotoBtn70101" }, b => Find(Buttons + b) != null)) != null);
		if (task == "GotoBtn70101")
		{
			UIMgr.Hide(eUI.QUEST_MENU);
			SendLevel(11011, 0, 0);
			Shows(Bars + "btn_breakoutquest/MiniTaskBar/State", "(1/1)");
			Click(Bars + "btn_breakoutquest/MiniTaskBar/MiniBreakoutTaskGetBtn");
			task = "GetBtn70101";
		}
		Click(Buttons + task);
		return task;
	}

	[Fact]
	public void RandomQuestsAreDrawnPaidAndRefusedWhenShortOfTheCostOrAtTheMaximum()
	{
		EnterTown();
		for (int draw = 1; draw <= 2; draw++)
		{
			DrawAndClaim();
			Shows(Bars + "btn_breakoutquest/MiniTaskBar/lb_opportunity", "(" + draw + "/3)");
			UIMgr.Hide(eUI.QUEST_MENU);
		}
		// The third draw is requested directly; the bar must still read "Requests", so no task was
		// given.
		Singleton<BreakoutMissionPanel>.Instance.Send_CS_GET_RANDOM_TASK_REQ();
		sdMissionMsg.Send_CS_GET_MAIN_TASK_REWARD_REQ(60101);
		LoginTests.Until(() => Held(51001) >= 1);
		Shows(Bars + "btn_breakoutquest/MiniTaskBar/Title", "Requests");

		// Once the completed count reaches the maximum, the bar is removed.
		EyeGlobal.m_CompleteRandomTaskCount = EyeGlobal.m_RandomTaskMaxCount;
		LoginTests.Until(() => Find(Bars + "btn_breakoutquest") == null);
	}

	[Fact]
	public void RandomDrawGivesOnlyTasksNotYetPaidAndAHeldOneLeavesTheMainQuestWindowAlone()
	{
		EnterTown(1800);
		HashSet<string> paid = new HashSet<string>();
		paid.Add(DrawAndClaim());
		Shows(Bars + "btn_breakoutquest/MiniTaskBar/lb_opportunity", "(1/3)");
		UIMgr.Hide(eUI.QUEST_MENU);
		Click(Bars + "btn_breakoutquest/MiniTaskBar/MiniBreakoutTaskGetBtn");
		Click(Quest + "RandomMission/Button/YesBtn");
		// A give-up button shows that the stage task 70101 was drawn and is held unfinished.
		LoginTests.Until(() => Find(Buttons + "giveupBtn70101") != null);
		UIMgr.Hide(eUI.QUEST_MENU);
		Click(Bars + "btn_mainquest/MiniTaskBar/MiniTaskGetBtn");
		UnityTests.Run(1.5f);
		// Opening the main quest still shows the main quest, and the held task's go-to button is
		// absent.
		Assert.Equal("Quest: A word with Lena！", Text(Quest + "Mission/Content/Title/Text"));
		Assert.Null(Find(Buttons + "GotoBtn70101"));

		UIMgr.Hide(eUI.QUEST_MENU);
		Click(Bars + "btn_breakoutquest/MiniTaskBar/MiniBreakoutTaskGotoBtn");
		Click(Buttons + "giveupBtn70101");
		Shows(UI + "msgBoxPrefab(Clone)/bg/text", "Give up this request?");
		Click(UI + "msgBoxPrefab(Clone)/bg/msg_ok");
		// Giving up does not count as a completed draw, so the count stays at (1/3).
		Shows(Bars + "btn_breakoutquest/MiniTaskBar/lb_opportunity", "(1/3)");
		// HashSet.Add returns false for a task already held, so the assert proves the draw gave a
		// task not yet paid.
		Assert.True(paid.Add(DrawAndClaim("MiniBreakoutTaskGotoBtn")));
		Shows(Bars + "btn_breakoutquest/MiniTaskBar/lb_opportunity", "(2/3)");
		UIMgr.Hide(eUI.QUEST_MENU);
		Assert.True(paid.Add(DrawAndClaim()));
		Click(UI + "GetItemTips(Clone)/ButtonConfirm");
		LoginTests.Until(() => Find(Bars + "btn_breakoutquest") == null);
	}

	[Fact]
	public void ActivityRewardIsClaimedWhileOpenAndAClosedActivityIsHiddenAndRefused()
	{
		EnterTown();
		Click(UI + "$TownUi/MainCity/topbtns/Btn_awardcenter");
		Click(UI + "AwardCenterWnd(Clone)/PanelFrame/btn_Event");
		string list = UI + "ActivityOnline(Clone)/Sprite_left_bg/Scroll View/";
		Shows(list + "item0/Sprite_item/LB_name", "Newcomer event");
		LoginTests.Until(() => Find(list + "item1") == null);
		// Task 40201 is requested directly; no 51002 arrives, while the open activity's button
		// pays one 51001.
		sdMissionMsg.Send_CS_GET_MAIN_TASK_REWARD_REQ(40201);
		Click(UI + "ActivityOnline(Clone)/Sprite_right_task/Scroll View/item0/btn_get");
		LoginTests.Until(() => Held(51001) == 1);
		Assert.Equal(0, Held(51002));
		LoginTests.Until(() => Find(UI + "ActivityOnline(Clone)/Sprite_right_task/Scroll View/item0/Sprite_bought") != null);
	}

	[Fact]
	public void AnEventOpenedAfterAFinishedHuntCanStillBeAccepted()
	{
		EnterTown();
		Click("@GameLevel/@Npc/npc_shop");
		Click(UI + "npcEventPanel/Btn_Type1");
		LoginTests.Until(() => Singleton<NPCEvent>.Instance.GetProgress(2) != null);
		// Ten kills finish the hunt accepted from the shop NPC, which pays two 51002 before Lena's
		// event is accepted.
		SendLevel(11011, 0, 10);
		LoginTests.Until(() => Held(51002) == 2);
		Click("@GameLevel/@Npc/npc_guide");
		Click(UI + "npcEventPanel/Btn_Type1");
		LoginTests.Until(() => Held(51001) == 1);
	}

	[Fact]
	public void NpcEventsAreDoneByTalkingOrByTheHuntsKills()
	{
		EnterTown();
		Assert.Equal("Lena", Find("@GameLevel/@Npc/npc_guide/NpcHUD/Name").GetComponent<TextMesh>().text);
		Click("@GameLevel/@Npc/npc_guide");
		LoginTests.Until(() => Find(UI + "npcEventPanel") != null);
		Shows(UI + "npcEventPanel/Group_Title/Lbl_Title", "Lena's errand");
		Click(UI + "npcEventPanel/Btn_Type1");
		LoginTests.Until(() => Held(51001) == 1);
		LoginTests.Until(() => Singleton<NPCEvent>.Instance.GetEventByNPC(1) == null);
		Assert.Null(Find(UI + "npcEventPanel"));

		Click("@GameLevel/@Npc/npc_shop");
		Click(UI + "npcEventPanel/Btn_Type1");
		LoginTests.Until(() => Singleton<NPCEvent>.Instance.GetProgress(2) != null);
		// Six kills show 6/10 on the panel and the NPC's HUD and pay nothing; four more finish the
		// hunt, pay two 51002 and close the panel.
		SendLevel(11011, 0, 6);
		Shows(UI + "npcEventPanel/Group_Top/Info_EntryCnt/Lbl_Entry", "Progress 6/10");
		Shows("@GameLevel/@Npc/npc_shop/NpcHUD/Feeling/LB_Progress", "6/10");
		Assert.Equal(0, Held(51002));
		SendLevel(11011, 0, 4);
		LoginTests.Until(() => Held(51002) == 2);
		Assert.Null(Find(UI + "npcEventPanel"));
	}
}
