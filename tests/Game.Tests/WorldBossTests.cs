using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The world boss from the PvP centre's card: its window, the fight in its level with the damage
/// the server records, and the barrage of that damage.
/// </summary>
[Collection("engine")]
public class WorldBossTests : IDisposable
{
	const string Ui = "NGUIRoot/UICamera/";
	const string Wnd = Ui + "WorldBossWnd(Clone)/";

	static GameServer s_server;

	public void Dispose()
	{
		UIMgr.Hide_all();
		Singleton<sdActGameMgr>.Instance.m_listWBBullet.Clear();
		LoginTests.SignOut();
	}

	static void Town(params string[] newRole)
	{
		s_server = ItemsTests.Town(newRole);
		LoginTests.CloseSignInPopup();
	}

	static PartyPvpRole Role()
	{
		lock (s_server.m_PartyPvp)
		{
			return s_server.m_PartyPvp.Role(Singleton<sdGlobalDatabase>.Instance.mainChar.DBID);
		}
	}

	static void OpenCard()
	{
		ItemsTests.Click(Ui + "TownTopUI(Clone)/List_quick/Btn_adventure");
		ItemsTests.Click(Ui + "$TownAdventureUI(Clone)/Btn_pvp");
		ItemsTests.Click(Ui + "PvpCenterPanel(Clone)/PanelFrame/grid/actcard_world_boss");
	}

	static string MsgLine()
	{
		return ItemsTests.Text(Ui + "MsgLine(Clone)/Label");
	}

	/// <summary>
	/// Enters the boss's level from the window; the fight's end follows the boss's death (win) or
	/// the hero's (a lost fight) and brings the result window.
	/// </summary>
	static void Fight(bool win)
	{
		ItemsTests.Click(Wnd + "btnEnter");
		LoginTests.Until(() => sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldBoss && GameObject.Find(Ui + "FightUi") != null);
		if (win)
		{
			sdActGameMsg.KillAllMonster();
		}
		else
		{
			Singleton<sdGlobalDatabase>.Instance.mainChar.AddHP(-Singleton<sdGlobalDatabase>.Instance.mainChar.GetCurrentHP());
		}
		LoginTests.Until(() => GameObject.Find(Ui + "JiesuanWnd(Clone)/Btn1") != null);
	}

	[Fact]
	public void CardBelowItsLevelSaysSoAndOpensTheBossWithItsStateAndRewards()
	{
		Town();
		OpenCard();
		Assert.Equal("Your level is too low for this mode.", MsgLine());
		Assert.Null(GameObject.Find(Wnd));

		Town("level 2");
		OpenCard();
		LoginTests.Until(() => ItemsTests.Text(Wnd + "lbName") == "Stone Titan");
		Assert.Equal("The boss is up: enter now!", ItemsTests.Text(Wnd + "lbState"));
		Assert.Equal("if-n1", ItemsTests.Find(Wnd + "awards/award1/picRank").GetComponent<UISprite>().spriteName);
		Assert.Equal("No.4-10", ItemsTests.Text(Wnd + "awards/award4/lbRank"));
		Assert.Equal("10", ItemsTests.Text(Wnd + "awards/award1/item0/count"));

		lock (s_server.m_PartyPvp)
		{
			s_server.m_PartyPvp.m_WorldBoss.m_Status = 0;
		}
		UIMgr.Hide_all();
		OpenCard();
		LoginTests.Until(() => ItemsTests.Text(Wnd + "lbState") == "The boss is not up.");
		ItemsTests.Click(Wnd + "btnEnter");
		Assert.Equal("This mode is not open today.", MsgLine());
	}
}
