/*
 * End-to-end tests of the world boss against a running GameServer. Each test signs a role into
 * town, opens the boss window through the award centre's achievement, and drives the UI by object
 * paths. LoginTests.Until waits on each result. Bots talk the protocol directly to add other
 * roles' fights. Server state is read or changed only under a lock on m_PartyPvp. Dispose resets
 * windows, sign-in, the barrage list, the boss info and the battle type, so every test starts from
 * the same state.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The world boss from its achievement's go-to: its window, the fight in its level with the damage
/// the server records, and the barrage of that damage.
/// </summary>
[Collection("engine")]
public class WorldBossTests : IDisposable
{
	/// <summary>
	/// Path prefixes of the UI camera and of the boss window's clone under it.
	/// </summary>
	const string Ui = "NGUIRoot/UICamera/";
	const string Wnd = Ui + "WorldBossWnd(Clone)/";

	/// <summary>
	/// Set by every test's Town call and used by Role, the bots and direct edits of server state.
	/// </summary>
	static GameServer s_server;

	/// <summary>
	/// xUnit disposes the instance after each test, so this cleanup runs even when a test fails.
	/// </summary>
	public void Dispose()
	{
		UIMgr.Hide_all();
		LoginTests.SignOut();
		Singleton<sdActGameMgr>.Instance.m_listWBBullet.Clear();
		Singleton<sdActGameMgr>.Instance.BossInfo = new HeaderProto.SWorldBossInfo();
		Singleton<sdUICharacter>.Instance.SetBattleType(0);
	}

	static void Town(params string[] newRole)
	{
		// The role arguments are passed unchanged to ItemsTests.Town, and the sign-in popup is
		// closed so it doesn't cover the town.
		s_server = ItemsTests.Town(newRole);
		LoginTests.CloseSignInPopup();
	}

	static PartyPvpRole Role()
	{
		// The role record lives in server state, so it is looked up under the same lock the tests
		// use when editing it.
		lock (s_server.m_PartyPvp)
		{
			return s_server.m_PartyPvp.Role(Singleton<sdGlobalDatabase>.Instance.mainChar.DBID);
		}
	}

	/// <summary>
	/// The award centre's achievement "Fight the world boss" (condition 18) goes to the window.
	/// </summary>
	static void OpenBoss()
	{
		ItemsTests.Click(Ui + "$TownUi/MainCity/topbtns/Btn_awardcenter");
		ItemsTests.Click(Ui + "AwardCenterWnd(Clone)/PanelFrame/btn_Mission");
		// The mission list fills in after the panel opens, so the go-to button is waited for
		// before it is clicked.
		LoginTests.Until(() => GameObject.Find(Ui + "MissionPanel2(Clone)/NormalMission/MissionView/PanelGrid/Item_2/ButtonGoto20301") != null);
		ItemsTests.Click(Ui + "MissionPanel2(Clone)/NormalMission/MissionView/PanelGrid/Item_2/ButtonGoto20301");
	}

	static string MsgLine()
	{
		// The message line appears only after the refused action, so its label is waited for.
		LoginTests.Until(() => GameObject.Find(Ui + "MsgLine(Clone)/Label") != null);
		return ItemsTests.Text(Ui + "MsgLine(Clone)/Label");
	}

	/// <summary>
	/// Enters the boss's level from the window; the fight's end follows the boss's death (win) or
	/// the hero's (a lost fight) and brings the result window.
	/// </summary>
	static void Fight(bool win)
	{
		ItemsTests.Click(Wnd + "btnEnter");
		// Waits until both the level type and the fight UI show the fight has started, before
		// ending it.
		LoginTests.Until(() => sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldBoss && GameObject.Find(Ui + "FightUi") != null);
		if (win)
		{
			sdActGameMsg.KillAllMonster();
		}
		else
		{
			// A loss is forced by lowering HP by its current value, to exactly 0.
			Singleton<sdGlobalDatabase>.Instance.mainChar.AddHP(-Singleton<sdGlobalDatabase>.Instance.mainChar.GetCurrentHP());
		}
		LoginTests.Until(() => GameObject.Find(Ui + "JiesuanWnd(Clone)/Btn1") != null);
	}

	[Fact]
	public void AchievementOpensTheBossWithItsStateAndRewards()
	{
		Town();
		OpenBoss();
		LoginTests.Until(() => ItemsTests.Text(Wnd + "lbName") == "Stone Titan");
		Assert.Equal("The boss is up: enter now!", ItemsTests.Text(Wnd + "lbState"));
		Assert.Equal("if-n1", ItemsTests.Find(Wnd + "awards/award1/picRank").GetComponent<UISprite>().spriteName);
		Assert.Equal("No.4-10", ItemsTests.Text(Wnd + "awards/award4/lbRank"));
		Assert.Equal("10", ItemsTests.Text(Wnd + "awards/award1/item0/count"));

		lock (s_server.m_PartyPvp)
		{
			// The boss is set down on the server. The windows are then hidden and reopened so the
			// window reads the new state, and entering is refused with a message.
			s_server.m_PartyPvp.m_WorldBoss.m_Status = 0;
		}
		UIMgr.Hide_all();
		OpenBoss();
		LoginTests.Until(() => ItemsTests.Text(Wnd + "lbState") == "The boss is not up.");
		ItemsTests.Click(Wnd + "btnEnter");
		Assert.Equal("This mode is not open today.", MsgLine());
	}

	[Fact]
	public void WonFightRecordsItsDamageWhichTheBarrageRunsLowestInTheLanesHighestBig()
	{
		Town("level 2");
		OpenBoss();
		Fight(true);
		// The won fight leaves 500 damage recorded for the hero's role.
		Assert.Equal(500, Role().m_WorldBossDamage);
		ItemsTests.Click(Ui + "JiesuanWnd(Clone)/Btn1");
		LoginTests.Until(() => GameObject.Find(Ui + "$TownUi/MainCity/head") != null);

		using (Bot bot = new Bot(s_server))
		{
			CliProto.CS_WB_RESULT_REQ result = new CliProto.CS_WB_RESULT_REQ();
			result.m_Damage = 900;
			// A bot role enters and reports 900 damage. The barrage then holds both fights, with
			// the hero's 500 first.
			bot.Send(new CliProto.CS_WB_ENTER_REQ());
			Assert.Equal(0, bot.Wait<CliProto.SC_WB_ENTER_ACK>().m_Result);
			bot.Send(result);
			bot.Wait<CliProto.SC_WB_RESULT_ACK>();
			bot.Send(new CliProto.CS_WB_BULLET_SCREEN_REQ());
			HeaderProto.SWBBulletScreens seen = bot.Wait<CliProto.SC_WB_BULLET_SCREEN_ACK>().m_Info;
			Assert.Equal(2, seen.m_Count);
			Assert.Equal(500, seen.m_Items[0].m_Damage);
			Assert.Equal("Aria", GameServer.Text(seen.m_Items[0].m_RoleName));
		}
		// The award item's tip leads through its source list back to the boss window, and the
		// source panel closes on the way.
		ItemsTests.Click(Ui + "MissionPanel2(Clone)/NormalMission/MissionView/PanelGrid/Item_1/Award/$item1");
		ItemsTests.Click(Ui + "TipWnd(Clone)/btn_get");
		ItemsTests.Click(Ui + "SourcePanel(Clone)/dragPanel/source(Clone)1");
		Assert.Null(GameObject.Find(Ui + "SourcePanel(Clone)"));
		ItemsTests.Wait(20f);
		LoginTests.Until(() => GameObject.Find(Wnd + "Bullet/BulletPnl/txtWorldBossBulletItem") != null);
		UILabel[] comments = ItemsTests.Find(Wnd + "Bullet/BulletPnl").GetComponentsInChildren<UILabel>();
		// The hero's lower damage runs in a lane (font 24) and the bot's higher one shows big
		// (font 30). The pending barrage list is empty once both are shown.
		Assert.StartsWith("Aria dealt [ffffff]500[-] ", Array.Find(comments, l => l.name == "txtWorldBossBulletItem" && l.fontSize == 24).text);
		Assert.StartsWith("bot", Array.Find(comments, l => l.name == "txtWorldBossBulletItem" && l.fontSize == 30).text);
		Assert.Empty(Singleton<sdActGameMgr>.Instance.m_listWBBullet);

		// All tries are used, so entering is refused.
		LoginTests.Until(() => sdConfDataMgr.Instance().m_actCenterDB.Find(a => a.iActID == 1002).iCurTimes == 0);
		ItemsTests.Click(Wnd + "btnEnter");
		Assert.Equal("No tries left today.", MsgLine());
	}

	static void BotFight(Bot bot, int damage)
	{
		bot.Send(new CliProto.CS_WB_ENTER_REQ());
		// Entry must be accepted (result 0) before a result is sent.
		Assert.Equal(0, bot.Wait<CliProto.SC_WB_ENTER_ACK>().m_Result);
		bot.Send(new CliProto.CS_WB_RESULT_REQ() { m_Damage = damage });
		bot.Wait<CliProto.SC_WB_RESULT_ACK>();
	}

	static bool Lane(string damage)
	{
		GameObject pnl = GameObject.Find(Wnd + "Bullet/BulletPnl");
		// True when a lane label (font 24) shows this damage between the white colour tags.
		return pnl != null && Array.Exists(pnl.GetComponentsInChildren<UILabel>(), l => l.name == "txtWorldBossBulletItem" && l.fontSize == 24 && l.text.Contains("[ffffff]" + damage + "[-]"));
	}

	[Fact]
	public void OpenWindowsBarrageRunsAnotherRolesNewFightInALane()
	{
		Town();
		using (Bot first = new Bot(s_server))
		using (Bot second = new Bot(s_server))
		{
			BotFight(first, 500);
			OpenBoss();
			// A fight made before the window opens shows in a lane. A second fight made while the
			// window is open appears in a lane within the 20 s wait.
			LoginTests.Until(() => Lane("500"));
			BotFight(second, 900);
			ItemsTests.Wait(20f);
			LoginTests.Until(() => Lane("900"));
		}
	}

	[Fact]
	public void FightCountsForItsAchievementWhichIsThenClaimed()
	{
		Town();
		OpenBoss();
		Fight(false);
		ItemsTests.Click(Ui + "JiesuanWnd(Clone)/Btn1");
		string row = Ui + "MissionPanel2(Clone)/NormalMission/MissionView/PanelGrid/Item_1/";
		// Even a lost fight counts. The row reads 1/1, and claiming it brings item 7001's count to
		// 2.
		LoginTests.Until(() => GameObject.Find(row + "ButtonGet20301") != null);
		Assert.Equal("Fight the world boss[00FF00]  (1/1)", ItemsTests.Text(row + "Desc2"));
		ItemsTests.Click(row + "ButtonGet20301");
		LoginTests.Until(() => Singleton<sdGameItemMgr>.Instance.GetItemCount(7001) == 2);
		ItemsTests.Click(Ui + "GetItemTips(Clone)/ButtonConfirm");
	}

	[Fact]
	public void EnhanceStoneTipOffersTheBossWhichBelowItsLevelSaysSo()
	{
		Town();
		OpenBoss();
		LoginTests.Until(() => GameObject.Find(Wnd + "awards/award1/item0") != null);
		// With the default role the award item's source lists the boss as not open, and choosing
		// that source says so.
		ItemsTests.Click(Wnd + "awards/award1/item0");
		ItemsTests.Click(Ui + "TipWnd(Clone)/btn_get");
		Assert.Equal("[FFDFB0]World Boss[FF0000]  (not open)", ItemsTests.Text(Ui + "SourcePanel(Clone)/dragPanel/source(Clone)1/txtName"));
		ItemsTests.Click(Ui + "SourcePanel(Clone)/dragPanel/source(Clone)1");
		Assert.Equal("The world boss is not open yet.", MsgLine());
	}

	[Fact]
	public void OfflinePartyDungeonAfterAFightEndsWithItsOwnResult()
	{
		Town();
		OpenBoss();
		Fight(true);
		ItemsTests.Click(Ui + "JiesuanWnd(Clone)/Btn1");
		LoginTests.Until(() => GameObject.Find(Ui + "$TownUi/MainCity/head") != null);
		using (Bot helper = new Bot(s_server))
		{
			// After a boss fight the offline party dungeon still runs and ends with its own team
			// result window.
			UIMgr.Hide_all();
			string wnd = Ui + "TeamFight(Clone)/";
			ItemsTests.Click(Ui + "$TownUi/MainCity/topbtns/Btn_Team");
			LoginTests.Until(() => GameObject.Find(wnd + "createPanel/UnSyncPanel") != null);
			ItemsTests.Click(wnd + "createPanel/UnSyncPanel");
			ItemsTests.Click(wnd + "createPanel/asyncScrollView/asyncGrid/AsyncItem0");
			ItemsTests.Click(wnd + "Select_LevelWnd/Create_panel/btn_create");
			LoginTests.Until(() => Singleton<sdTeamMgr>.Instance.Get_Unsync_Fri_Info() != null);
			ItemsTests.Click(wnd + "teamPanel/btn_Select_invite");
			ItemsTests.Click(wnd + "UnSync_Invite/btn_begin");
			LoginTests.Until(() => sdGameLevel.instance.levelType == sdGameLevel.LevelType.Async_PVE && GameObject.Find(Ui + "FightUi") != null);
			sdActGameMsg.KillAllMonster();
			LoginTests.Until(() => GameObject.Find(Ui + "TeamResultWnd(Clone)/winPanel/Sprite (bg-js2)/AssistPanel/Goodjob_3") != null);
		}
	}

	[Fact]
	public void TitanFellsAnIdleHero()
	{
		Town();
		OpenBoss();
		// With fightmode 0 the hero is left idle, and within 40 s the boss brings HP to 0 and the
		// fail panel shows.
		Singleton<sdUICharacter>.Instance.fightmode = 0;
		ItemsTests.Click(Wnd + "btnEnter");
		LoginTests.Until(() => sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldBoss && GameObject.Find(Ui + "FightUi") != null);
		ItemsTests.Wait(40f);
		Assert.Equal(0, Singleton<sdGlobalDatabase>.Instance.mainChar.GetCurrentHP());
		LoginTests.Until(() => GameObject.Find(Ui + "JiesuanWnd(Clone)/FailPanel") != null);
		ItemsTests.Click(Ui + "JiesuanWnd(Clone)/Btn1");
		LoginTests.Until(() => UIMgr.Get_LastUI_type() == eUI.MISSION_REWARD);
	}

	[Fact]
	public void LostFightGoesBackToTheWindowAndATicketEntersOnceTheTriesAreUsed()
	{
		Town("item 51 1");
		OpenBoss();
		Fight(false);
		// The lost fight uses one try. Back from the result lands on the mission reward window,
		// and Btn_back returns to the boss window with no tries left.
		Assert.Equal(1, Role().m_WorldBossFights);
		ItemsTests.Click(Ui + "JiesuanWnd(Clone)/Btn1");
		LoginTests.Until(() => UIMgr.Get_LastUI_type() == eUI.MISSION_REWARD && GameObject.Find(Wnd) == null);
		ItemsTests.Click(Ui + "TownTopUI(Clone)/Btn_back");
		LoginTests.Until(() => GameObject.Find(Wnd + "btnEnter") != null);
		LoginTests.Until(() => sdConfDataMgr.Instance().m_actCenterDB.Find(a => a.iActID == 1002).iCurTimes == 0);

		ItemsTests.Click(Wnd + "btnEnter");
		// With no tries left, entering offers the ticket window, which shows the one held ticket.
		Assert.Equal("Tickets held: 1", ItemsTests.Text(Ui + "pvpbuytime(Clone)/Sprite_pvpbuytimewnd_bg/Label21"));
		ItemsTests.Click(Ui + "pvpbuytime(Clone)/Sprite_pvpbuytimewnd_bg/Button_onetime");
		LoginTests.Until(() => sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldBoss);
		Assert.Equal(0, Singleton<sdGameItemMgr>.Instance.GetItemCount(51));
		// The ticket is spent and the fight count stays at 1, so a ticket entry does not use a
		// try.
		Assert.Equal(1, Role().m_WorldBossFights);
	}

	[Fact]
	public void TicketWindowReadsTheTicketsLeftOnceItsTicketEnters()
	{
		Town("item 51 2");
		lock (s_server.m_PartyPvp)
		{
			// One fight is preset on the server so that tries are used up and entering must offer
			// tickets.
			Role().m_WorldBossFights = 1;
		}
		OpenBoss();
		LoginTests.Until(() => GameObject.Find(Wnd + "btnEnter") != null && sdConfDataMgr.Instance().m_actCenterDB.Find(a => a.iActID == 1002).iCurTimes == 0);
		ItemsTests.Click(Wnd + "btnEnter");
		string tickets = Ui + "pvpbuytime(Clone)/Sprite_pvpbuytimewnd_bg/";
		Assert.Equal("Tickets held: 2", ItemsTests.Text(tickets + "Label21"));
		ItemsTests.Click(tickets + "Button_onetime");
		LoginTests.Until(() => sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldBoss);
		// After one of the two tickets is spent, the ticket window reads 1 held.
		Assert.Equal("Tickets held: 1", ItemsTests.Text(tickets + "Label21"));
	}
}
