using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[Collection("engine")]
public class StagesTests : System.IDisposable
{
	const string WorldMap = "NGUIRoot/UICamera/$WorldMapUI(Clone)";
	const string LevelChoose = WorldMap + "/LevelChoose";
	const string Prep = LevelChoose + "/LevelPrepare";
	const string Jiesuan = "NGUIRoot/UICamera/JiesuanWnd(Clone)";

	public void Dispose()
	{
		LoginTests.Leave();
	}

	static GameObject Find(string path)
	{
		return GameObject.Find(path);
	}

	static void Click(string path)
	{
		Assert.True(UICamera.Click(Find(path)), path);
	}

	static string Text(string path)
	{
		return Find(path).GetComponent<UILabel>().text;
	}

	static string MsgBox()
	{
		return Singleton<sdUICharacter>.Instance.GetMsgBox().m_lbText.text;
	}

	static string MsgLine()
	{
		return Text("NGUIRoot/UICamera/MsgLine(Clone)/Label");
	}

	/// <summary>
	/// A role in the town with a fresh energy and no stage played, on the server stand-in of the
	/// login tests.
	/// </summary>
	static GameSession.StageRole Town()
	{
		LoginUI login = LoginTests.LoginScene();
		LoginUI.m_bAgreementOver = true;
		EyeSDK.Login_with_guest();
		LoginTests.SelectServer("1");
		Assert.True(UICamera.Click(login.m_GO_EnterGame));
		LoginTests.Until(() => Find("SelectRole/CreateRoleWnd") != null || Find("SelectRole/SelectRoleWnd") != null);
		if (Find("SelectRole/CreateRoleWnd") != null)
		{
			LoginTests.CreateRole("Aria");
			LoginTests.Until(() => Find("SelectRole/SelectRoleWnd") != null);
		}
		GameSession.StageRole role = GameSession.GetStageRole(SDNetGlobal.playerList[0].mDBID);
		role.m_EP = 100;
		role.m_Levels.Clear();
		foreach (sdLevelProperty level in sdLevelInfo.levelInfos)
		{
			level.valid = false;
		}
		Click("SelectRole/SelectRoleWnd/bt_Enter");
		LoginTests.Until(() => Find("NGUIRoot/UICamera/TownTopUI(Clone)/List_quick/Btn_adventure") != null && sdLevelInfo.GetLevelValid(11011));
		return role;
	}

	/// <summary>
	/// From the town through the adventure menu and the world map to the campaign's stages, and the
	/// preparation of the stage on button iButton.
	/// </summary>
	static void Prepare(int iButton)
	{
		Click("NGUIRoot/UICamera/TownTopUI(Clone)/List_quick/Btn_adventure");
		LoginTests.Until(() => Find("NGUIRoot/UICamera/$TownAdventureUI(Clone)/Btn_world") != null);
		Click("NGUIRoot/UICamera/$TownAdventureUI(Clone)/Btn_world");
		LoginTests.Until(() => Find(WorldMap + "/Campaign11") != null);
		Click(WorldMap + "/Campaign11");
		Click(LevelChoose + "/lv" + iButton);
	}

	/// <summary>
	/// The start button takes no second press within two seconds of the clock, nor a first one.
	/// </summary>
	static void Start(string scene)
	{
		System.Threading.Thread.Sleep(System.Math.Max(0, (int)((2.1f - Time.realtimeSinceStartup) * 1000f)));
		Click(Prep + "/btn_start");
		LoginTests.Until(() => Application.loadedLevelName == scene && Singleton<sdGlobalDatabase>.Instance.mainChar != null);
	}

	static sdGameMonster Monster(string name)
	{
		return sdGameLevel.instance.levelRoot.transform.Find("@Monster/" + name).GetComponent<sdGameMonster>();
	}

	[Fact]
	public void AdventureButtonLeadsToTheStagesAndStartTakesTheEnergyAndLoadsTheFight()
	{
		Town();
		Prepare(1);
		Assert.Equal("Wolf Meadow", Text(LevelChoose + "/lv1/LB_name"));
		Assert.Equal("6", Text(LevelChoose + "/lv1/LB_sprite"));
		Assert.Equal("x2", Find(LevelChoose + "/lv1/star1").GetComponent<UISprite>().spriteName);
		Assert.NotNull(Find(LevelChoose + "/lv2/lock"));
		Assert.Null(Find(LevelChoose + "/lv4"));
		Assert.Equal("Wolf Meadow", Text(Prep + "/LB_title"));
		Assert.Equal("item_fang", Find(Prep + "/LabelDrop/bt_dropout1/icon").GetComponent<UISprite>().spriteName);

		Start("$Stage_11_1");
		Assert.Equal(94, Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.EP);
		Assert.Equal(sdGameLevel.LevelType.Fight, sdGameLevel.instance.levelType);
		Assert.NotNull(Find("NGUIRoot/UICamera/FightUi/Btn_auto"));
		Assert.Null(Find("NGUIRoot/UICamera/$TownUi"));
		UnityTests.Run(0.1f);
		Assert.Equal("Clear the stage", Text("NGUIRoot/UICamera/FightUi/TaskPanel/task0"));
	}

	[Fact]
	public void TooLittleEnergyOffersToBuyMoreAndTheServerRefusesItToo()
	{
		GameSession.StageRole role = Town();
		Prepare(1);
		Singleton<sdGlobalDatabase>.Instance.mainChar.Property.EP = 5;
		Start("$worldmap_3");
		Assert.Equal("Buy more action points?", MsgBox());
		Assert.Equal(0, Singleton<sdGlobalDatabase>.Instance.TuituAck);

		role.m_EP = 5;
		CliProto.CS_LEVEL_REQ req = new CliProto.CS_LEVEL_REQ();
		req.m_LevelID = 11011;
		Singleton<sdUICharacter>.Instance.GetMsgBox().gameObject.SetActive(false);
		SDNetGlobal.SendMessage(req);
		LoginTests.Until(() => Singleton<sdUICharacter>.Instance.GetMsgBox().gameObject.activeSelf);
		Assert.Equal("Buy more action points?", MsgBox());
		Assert.Equal(5, role.m_EP);
		Assert.Equal("$worldmap_3", Application.loadedLevelName);
	}

	[Fact]
	public void ClearedStageCountsItsGoalsAndTheServerRewardsByTheStars()
	{
		GameSession.StageRole role = Town();
		Prepare(1);
		Start("$Stage_11_1");
		sdMainChar hero = Singleton<sdGlobalDatabase>.Instance.mainChar;
		sdGameMonster wolf2 = Monster("wolf2");
		sdGameLevel.instance.levelRoot.transform.Find("@Trigger/TimeGoal").GetComponent<sdLevelTaskTime>().limitTime = 1;
		UnityTests.Run(2f);
		Assert.False(wolf2.gameObject.activeSelf);
		hero.transform.position = new Vector3(4f, 0f, 0f);
		LoginTests.Until(() => hero.CheckBuff(1, 5101));
		UnityTests.Run(1.5f);
		Assert.True(wolf2.gameObject.activeSelf);

		Monster("wolf1").AddHP(-1000);
		wolf2.AddHP(-1000);
		LoginTests.Until(() => Find(Jiesuan + "/secPanel/Reward0/0") != null);
		Assert.Equal("2", Text(Jiesuan + "/LB_star"));
		Assert.Equal("120", Text(Jiesuan + "/LB_money"));
		Assert.Equal("EXP+80", Text(Jiesuan + "/Role/LB_exp"));
		Assert.Equal(2, role.m_Levels[11011].m_Crystal);
		LoginTests.Until(() => Singleton<sdGameItemMgr>.Instance.GetItemCount(3102) == 1);
		Assert.Equal(1, Singleton<sdGameItemMgr>.Instance.GetItemCount(3101));
		Assert.Equal(80, (int)Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.Experience);

		Click(Jiesuan + "/secPanel/Reward0/0");
		LoginTests.Until(() => Find(Jiesuan + "/Btn1") != null);
		Assert.Equal("Wolf Fang", Text(Jiesuan + "/secPanel/Reward0/0/item/name"));
		Assert.Equal("Back", Text(Jiesuan + "/Btn1/LB_name"));
		Click(Jiesuan + "/Btn1");
		LoginTests.Until(() => Application.loadedLevelName == "$worldmap_3" && Find("NGUIRoot/UICamera/TownTopUI(Clone)/List_quick/Btn_adventure") != null);
		Assert.Equal(2, sdWorldMapPath.GetLevelStar(11011));
		Assert.True(sdLevelInfo.GetLevelValid(11021));
	}

	[Fact]
	public void HeroFallingLosesTheStageAndItsWindowShowsWhatToImproveAndTheWayBack()
	{
		GameSession.StageRole role = Town();
		Prepare(1);
		Click(Prep + "/buff1");
		Assert.Equal("Not enough crystals.", MsgBox());
		Click(Prep + "/bt_PetTeam1");
		Assert.Equal("Pet teams open after clearing the Wolf Plains.", MsgLine());
		Start("$Stage_11_1");
		Singleton<sdGlobalDatabase>.Instance.mainChar.AddHP(-10000);
		LoginTests.Until(() => Find(Jiesuan + "/FailPanel") != null);
		Assert.Equal("Back", Text(Jiesuan + "/Btn1/LB_name"));
		Assert.Null(Find(Jiesuan + "/secPanel"));
		UnityTests.Run(0.5f);
		Assert.Equal(0, role.m_Levels[11011].m_Crystal);
		Assert.Equal(1, role.m_Levels[11011].m_UsedTimes);
		Click(Jiesuan + "/Btn1");
		LoginTests.Until(() => Application.loadedLevelName == "$worldmap_3" && Find("NGUIRoot/UICamera/TownTopUI(Clone)") != null);
		Assert.Null(Find(Jiesuan));
	}
}
