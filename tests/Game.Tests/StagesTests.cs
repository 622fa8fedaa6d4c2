/*
 * Drives the game through its own UI against the login tests' server. Each stage test logs in as
 * the guest, enters the town with a chosen set of cleared stages, walks the menus to a stage's
 * preparation and starts it, then reads labels, the server's purse and the local database. Town,
 * Prepare and Start must run in that order, and Dispose deletes any role Town made and leaves the
 * session. The later tests skip the login and build levels, actors and monsters directly to check
 * auto-fight, helper skill order, replayed network actions and table-loaded stats, destroying what
 * they make. State lives in singletons and statics, so tests restore what they change.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[Collection("engine")]
public class StagesTests : System.IDisposable
{
	/// <summary>
	/// Scene paths of the world map window, its stage list, the preparation panel inside that list
	/// and the result window. Other paths are built by appending child names to these.
	/// </summary>
	const string WorldMap = "NGUIRoot/UICamera/$WorldMapUI(Clone)";
	const string LevelChoose = WorldMap + "/LevelChoose";
	const string Prep = LevelChoose + "/LevelPrepare";
	const string Jiesuan = "NGUIRoot/UICamera/JiesuanWnd(Clone)";

	/// <summary>
	/// Appended to new role names, so each role made in one run gets a different name.
	/// </summary>
	static int s_roles;

	/// <summary>
	/// DB id of a role Town created, or 0 when the guest already had one. Dispose deletes only a
	/// role made here.
	/// </summary>
	static ulong s_made;

	/// <summary>
	/// The guest account is the login tests' too: a role made here is deleted again (with no role
	/// window left to hear it), and its settings with it.
	/// </summary>
	public void Dispose()
	{
		if (s_made != 0)
		{
			CliProto.CG_DELROLE del = new CliProto.CG_DELROLE();
			del.m_RoleDBID = s_made;
			// The delete reply is awaited before its handler is cleared.
			SDNetGlobal.SendMessageWaitRecv(del, CliProto.GC_DELROLE.static_id);
			SDNetGlobal.setCallBackFunc(CliProto.GC_DELROLE.static_id, null);
			SGDP.GetInstance().Process();
			PlayerPrefs.DeleteKey("RoleSetting" + s_made);
			// Reset so a later Dispose cannot send the same delete again.
			s_made = 0;
		}
		// Called whether or not a role was made.
		LoginTests.Leave();
	}

	static GameObject Find(string path)
	{
		return GameObject.Find(path);
	}

	static void Click(string path)
	{
		// The path is the failure message, so a missing or unclickable object is named in the test
		// output.
		Assert.True(UICamera.Click(Find(path)), path);
	}

	static string Text(string path)
	{
		// Throws when the object is missing or has no label, which fails the test at that path.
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
	/// The server's state of the role in the town: its energy, money and crystals.
	/// </summary>
	static GameSession.RoleItems Purse()
	{
		// Read under the server's social lock so the lookup cannot race the server's own handling.
		// The role is found by the first player in the list, the one Town entered with.
		lock (LoginTests.s_server.m_Social.m_Lock)
		{
			return LoginTests.s_server.m_Social.FindOnline(SDNetGlobal.playerList[0].mDBID).Items();
		}
	}

	/// <summary>
	/// A role in the town with a fresh energy and only the stages given cleared (with one star), on
	/// the server stand-in of the login tests.
	/// </summary>
	static GameSession.StageRole Town(params uint[] cleared)
	{
		LoginUI login = LoginTests.LoginScene();
		LoginUI.m_bAgreementOver = true;
		EyeSDK.Login_with_guest();
		LoginTests.SelectServer("1");
		Assert.True(UICamera.Click(login.m_GO_EnterGame));
		// A guest with no role lands on the create window and one with a role on the select
		// window, so either one ends the wait.
		LoginTests.Until(() => Find("SelectRole/CreateRoleWnd") != null || Find("SelectRole/SelectRoleWnd") != null);
		if (Find("SelectRole/CreateRoleWnd") != null)
		{
			LoginTests.CreateRole("Ranger" + s_roles++);
			LoginTests.Until(() => Find("SelectRole/SelectRoleWnd") != null);
			// Only a role made here is recorded for Dispose.
			s_made = SDNetGlobal.playerList[0].mDBID;
		}
		GameSession.StageRole role = GameSession.GetStageRole(LoginTests.s_server, SDNetGlobal.playerList[0].mDBID);
		// The server's stage records are replaced, so only the listed ids count as cleared, each
		// with m_Crystal 1, the one star.
		role.m_Levels.Clear();
		foreach (uint id in cleared)
		{
			role.m_Levels[id] = new HeaderProto.SLevelInfo();
			role.m_Levels[id].m_LevelID = id;
			role.m_Levels[id].m_Crystal = 1;
		}
		// Client-side validity is cleared so that the wait below only passes once entering the
		// town has marked stage 11011 valid again.
		foreach (sdLevelProperty level in sdLevelInfo.levelInfos)
		{
			level.valid = false;
		}
		Click("SelectRole/SelectRoleWnd/bt_Enter");
		LoginTests.Until(() => Find("NGUIRoot/UICamera/TownTopUI(Clone)/List_quick/Btn_adventure") != null && sdLevelInfo.GetLevelValid(11011));
		// Set on the server after entry, so every test starts at 100 energy whatever earlier tests
		// spent.
		Purse().m_EP = 100;
		return role;
	}

	/// <summary>
	/// From the town through the adventure menu and the world map to the campaign's stages, and the
	/// preparation of the stage on button iButton.
	/// </summary>
	internal static void Prepare(int iButton, int iCampaign = 11)
	{
		Click("NGUIRoot/UICamera/TownTopUI(Clone)/List_quick/Btn_adventure");
		LoginTests.Until(() => Find("NGUIRoot/UICamera/$TownAdventureUI(Clone)/Btn_world") != null);
		Click("NGUIRoot/UICamera/$TownAdventureUI(Clone)/Btn_world");
		LoginTests.Until(() => Find(WorldMap + "/Campaign" + iCampaign) != null);
		Click(WorldMap + "/Campaign" + iCampaign);
		// Choosing a campaign shows a small loading screen, and the stage buttons are clicked only
		// after it is gone.
		LoginTests.Until(() => !sdUILoading.IsSmallLoadingUIActive());
		// Buttons lv1, lv2 and so on are the campaign's stages in order. Clicking one opens its
		// preparation panel.
		Click(LevelChoose + "/lv" + iButton);
	}

	/// <summary>
	/// The start button takes no second press within two seconds of the clock, nor a first one.
	/// </summary>
	internal static void Start(string scene)
	{
		// Sleeps out whatever is left of the first 2.1 s since startup: at 0.5 s it sleeps 1600
		// ms, and after 2.1 s it does not sleep. A caller pressing a second time sleeps its own
		// two seconds first.
		System.Threading.Thread.Sleep(System.Math.Max(0, (int)((2.1f - Time.realtimeSinceStartup) * 1000f)));
		Click(Prep + "/btn_start");
		// Callers that expect a refusal pass the world map scene, which is already loaded, so the
		// wait ends at once with the hero still set from the town.
		LoginTests.Until(() => Application.loadedLevelName == scene && Singleton<sdGlobalDatabase>.Instance.mainChar != null);
	}

	static sdGameMonster Monster(string name)
	{
		// Monsters sit by name under @Monster of the level root. A missing name throws here.
		return sdGameLevel.instance.levelRoot.transform.Find("@Monster/" + name).GetComponent<sdGameMonster>();
	}

	[Fact]
	public void AdventureButtonLeadsToTheStagesAndStartTakesTheEnergyAndLoadsTheFight()
	{
		Town();
		Prepare(1);
		Assert.Equal("Wolf Meadow", Text(LevelChoose + "/lv1/LB_name"));
		Assert.Equal("6", Text(LevelChoose + "/lv1/LB_sprite"));
		// The star sprite shows the one star Town gave the cleared stage.
		Assert.Equal("x2", Find(LevelChoose + "/lv1/star1").GetComponent<UISprite>().spriteName);
		// Stage 2 is still locked, and the campaign has no fourth button.
		Assert.NotNull(Find(LevelChoose + "/lv2/lock"));
		Assert.Null(Find(LevelChoose + "/lv4"));
		Assert.Equal("Wolf Meadow", Text(Prep + "/LB_title"));
		Assert.Equal("item_fang", Find(Prep + "/LabelDrop/bt_dropout1/icon").GetComponent<UISprite>().spriteName);

		Start("$Stage_11_1");
		// Entry costs the 6 energy shown on the stage button: 100 - 6 = 94.
		Assert.Equal(94, Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.EP);
		Assert.Equal(sdGameLevel.LevelType.Fight, sdGameLevel.instance.levelType);
		Assert.NotNull(Find("NGUIRoot/UICamera/FightUi/Btn_auto"));
		Assert.Null(Find("NGUIRoot/UICamera/$TownUi"));
		UnityTests.Run(0.1f);
		Assert.Equal("Clear the stage", Text("NGUIRoot/UICamera/FightUi/TaskPanel/task0"));
	}

	/// <summary>
	/// A stage after one fought on auto starts on auto, as its button shows, and the hero fights by
	/// itself; a click on the button turns it off.
	/// </summary>
	[Fact]
	public void NextStageStartsOnAutoAsTheLastWasLeftAndItsButtonTurnsItOff()
	{
		Town();
		// 1 marks the last fight as left on auto. The finally sets it back to 0 so later stages
		// start manual.
		Singleton<sdUICharacter>.Instance.fightmode = 1;
		Prepare(1);
		Start("$Stage_11_1");
		try
		{
			UnityTests.Run(0.1f);
			Assert.Equal("Gbtn_br001", Find("NGUIRoot/UICamera/FightUi/Btn_auto/Background").GetComponent<UISprite>().spriteName);
			Assert.True(sdGameLevel.instance.AutoMode);
			sdGameMonster wolf = Monster("wolf1");
			// The hero hurting the wolf with no input shows auto is driving it.
			LoginTests.Until(() => wolf.GetCurrentHP() < wolf.GetMaxHP());
			Click("NGUIRoot/UICamera/FightUi/Btn_auto");
			Assert.False(sdGameLevel.instance.AutoMode);
			// Turning auto off also writes fightmode back to 0, so the next stage would start
			// manual.
			Assert.Equal(0, Singleton<sdUICharacter>.Instance.fightmode);
		}
		finally
		{
			Singleton<sdUICharacter>.Instance.fightmode = 0;
		}
	}

	/// <summary>
	/// The message box that answers a request for the first stage with the buff given, sent past the
	/// preparation's own checks.
	/// </summary>
	static string Refusal(uint buffID)
	{
		CliProto.CS_LEVEL_REQ req = new CliProto.CS_LEVEL_REQ();
		req.m_LevelID = 11011;
		req.m_BuffID = buffID;
		// Hidden first, so the wait below only ends on a box shown for this request.
		Singleton<sdUICharacter>.Instance.GetMsgBox().gameObject.SetActive(false);
		SDNetGlobal.SendMessage(req);
		LoginTests.Until(() => Singleton<sdUICharacter>.Instance.GetMsgBox().gameObject.activeSelf);
		return MsgBox();
	}

	/// <summary>
	/// The manager that releases the town UI for a fight finds the town's battle menu.
	/// </summary>
	[Fact]
	public void TownUiHoldsTheBattleMenuItsReleaseLooksUp()
	{
		Town();
		GameObject go = new GameObject("UIControlManager");
		// Output captures the log while the manager is added and runs for a tenth of a second, so
		// its complaint can be searched for.
		string log = SdkTests.Output(() =>
		{
			go.AddComponent<UIControlManager>();
			UnityTests.Run(0.1f);
		});
		Object.DestroyImmediate(go);
		Assert.DoesNotContain("battle menu is missing", log);
	}

	[Fact]
	public void TooLittleEnergyOffersToBuyMoreAndTheServerRefusesItToo()
	{
		Town();
		Prepare(1);
		// Only the client's energy is lowered to 5, so the preparation's own check refuses the
		// start and the scene stays on the world map.
		Singleton<sdGlobalDatabase>.Instance.mainChar.Property.EP = 5;
		Start("$worldmap_3");
		Assert.Equal("Buy more action points?", MsgBox());
		Assert.Equal(0, Singleton<sdGlobalDatabase>.Instance.TuituAck);

		// The server's energy is lowered too. The request sent past the client check gets the same
		// offer, and the energy and scene are left unchanged.
		Purse().m_EP = 5;
		Assert.Equal("Buy more action points?", Refusal(0));
		Assert.Equal(5, Purse().m_EP);
		Assert.Equal("$worldmap_3", Application.loadedLevelName);
	}

	/// <summary>
	/// The offer to buy energy takes the crystals and gives the energy the stage needs, refused
	/// with too few crystals.
	/// </summary>
	[Fact]
	public void BoughtEnergyTakesItsCrystalsAndTheStageStartsTooFewCrystalsAreRefused()
	{
		const string Coins = "NGUIRoot/UICamera/TownTopUI(Clone)/CoinMenu/";
		Town();
		GameSession.RoleItems purse = Purse();
		// 40 crystals and no cash are too few for the energy offer, so pressing OK on it brings
		// the refusal.
		purse.m_NonCash = 40;
		purse.m_Cash = 0;
		Prepare(3);
		// Stage 3 costs more than the 100 energy held, so the start is refused with the buy offer.
		Start("$worldmap_3");
		Click("NGUIRoot/UICamera/msgBoxPrefab(Clone)/bg/msg_ok");
		LoginTests.Until(() => MsgBox() == "Not enough crystals.");
		// The refused purchase leaves the server's energy at 100.
		Assert.Equal(100, purse.m_EP);

		purse.m_NonCash = 300;
		// The offer is reopened directly rather than through another start.
		Singleton<BuyActionPanel>.Instance.OpenPanel();
		Click("NGUIRoot/UICamera/msgBoxPrefab(Clone)/bg/msg_ok");
		// Buying takes the energy from 100 to 200 and the crystals from 300 to 250. Stage 3 then
		// takes all 200.
		LoginTests.Until(() => Text(Coins + "Sprite_epbg/LB_ep") == "200");
		Assert.Equal("250", Text(Coins + "Sprite_cashbg/LB_cash"));
		// Two seconds pass so that the start button takes this second press.
		System.Threading.Thread.Sleep(2000);
		Start("$Stage_11_1");
		Assert.Equal(0, purse.m_EP);
	}

	/// <summary>
	/// The preparation's buff costs the crystals of its row, refused when too few, and the hero
	/// starts the stage with it.
	/// </summary>
	[Fact]
	public void StageBuffTakesItsCrystalsAndTheHeroStartsWithItTooFewAreRefused()
	{
		Town();
		GameSession.RoleItems purse = Purse();
		// 5 crystals are too few for buff 10002. The server refuses it and takes no energy.
		purse.m_NonCash = 5;
		purse.m_Cash = 0;
		Prepare(1);
		Assert.Equal("Not enough crystals.", Refusal(10002));
		Assert.Equal(100, Purse().m_EP);

		// 15 crystals pay the buff's 10, leaving the 5 asserted below.
		purse.m_NonCash = 15;
		Click(Prep + "/buff1");
		Start("$Stage_11_1");
		Assert.Equal(5u, purse.m_NonCash);
		UnityTests.Run(0.1f);
		Assert.True(Singleton<sdGlobalDatabase>.Instance.mainChar.CheckBuff(1, 10002));
	}

	[Fact]
	public void ClearedStageCountsItsGoalsAndTheServerRewardsByTheStars()
	{
		GameSession.StageRole role = Town();
		Prepare(1);
		Start("$Stage_11_1");
		sdMainChar hero = Singleton<sdGlobalDatabase>.Instance.mainChar;
		sdGameMonster wolf2 = Monster("wolf2");
		// The time goal's limit is cut to 1 s, so it cannot be met in the 2 s run below, and the
		// result shows 2 stars.
		sdGameLevel.instance.levelRoot.transform.Find("@Trigger/TimeGoal").GetComponent<sdLevelTaskTime>().limitTime = 1;
		UnityTests.Run(2f);
		Assert.False(wolf2.gameObject.activeSelf);
		// wolf2 stays hidden until the hero stands at x = 4, which gives buff 5101. Wolf2 is
		// active 1.5 s later.
		hero.transform.position = new Vector3(4f, 0f, 0f);
		LoginTests.Until(() => hero.CheckBuff(1, 5101));
		UnityTests.Run(1.5f);
		Assert.True(wolf2.gameObject.activeSelf);

		// Both wolves are killed outright to end the stage.
		Monster("wolf1").AddHP(-1000);
		wolf2.AddHP(-1000);
		LoginTests.Until(() => Find(Jiesuan + "/secPanel/Reward0/0") != null);
		Assert.Equal("2", Text(Jiesuan + "/LB_star"));
		Assert.Equal("120", Text(Jiesuan + "/LB_money"));
		Assert.Equal("EXP+80", Text(Jiesuan + "/Role/LB_exp"));
		// The server stores the 2 stars won over the 1 Town gave.
		Assert.Equal(2, role.m_Levels[11011].m_Crystal);
		LoginTests.Until(() => Singleton<sdGameItemMgr>.Instance.GetItemCount(3102) == 1);
		Assert.Equal(1, Singleton<sdGameItemMgr>.Instance.GetItemCount(3101));
		Assert.Equal(80, (int)Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.Experience);
		// After the rewards, the client's money and crystals match the server's.
		Assert.Equal(Purse().m_Money, Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.NonMoney);
		Assert.Equal(Purse().m_NonCash, Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.NonCash);

		Click(Jiesuan + "/secPanel/Reward0/0");
		LoginTests.Until(() => Find(Jiesuan + "/Btn1") != null);
		Assert.Equal("Wolf Fang", Text(Jiesuan + "/secPanel/Reward0/0/item/name"));
		Assert.Equal("Back", Text(Jiesuan + "/Btn1/LB_name"));
		Click(Jiesuan + "/Btn1");
		// Back returns to the world map, where the new star count shows and stage 11021 is open.
		LoginTests.Until(() => Application.loadedLevelName == "$worldmap_3" && sdWorldMapPath.GetLevelStar(11011) == 2);
		Assert.NotNull(Find("NGUIRoot/UICamera/TownTopUI(Clone)/List_quick/Btn_adventure"));
		Assert.True(sdLevelInfo.GetLevelValid(11021));
	}

	/// <summary>
	/// Once the reward cards are turned, a premium card turns to its item for its crystals; a
	/// second card is refused.
	/// </summary>
	[Fact]
	public void PremiumCardTurnsToItsItemForItsCrystalsAndASecondIsRefused()
	{
		Town();
		GameSession.RoleItems purse = Purse();
		purse.m_NonCash = 300;
		Prepare(1);
		Start("$Stage_11_1");
		UnityTests.Run(4f);
		Monster("wolf1").AddHP(-1000);
		Monster("wolf2").AddHP(-1000);
		LoginTests.Until(() => Find(Jiesuan + "/secPanel/Reward0/0") != null);
		Click(Jiesuan + "/secPanel/Reward0/0");
		// Premium cards take clicks only once the panel reaches premium_ready.
		LoginTests.Until(() => sdJiesuanWnd_secPanel.State == sdJiesuanWnd_secPanel.eState.premium_ready);
		Click(Jiesuan + "/secPanel/Reward1/0");
		// The second card is clicked before the first card's reply arrives, and it is refused on
		// the spot.
		Click(Jiesuan + "/secPanel/Reward1/1");
		Assert.Equal("You have already chosen a card!", MsgLine());
		LoginTests.Until(() => Find(Jiesuan + "/secPanel/Reward1/0/item") != null);
		Assert.Equal("Wolf Fang", Text(Jiesuan + "/secPanel/Reward1/0/item/name"));
		// One premium card costs 50: 300 - 50 = 250.
		Assert.Equal(250u, purse.m_NonCash);
	}

	/// <summary>
	/// The hit numbers over the actors in the given font that are still up, added together; each is
	/// taken down once counted, as its animation would.
	/// </summary>
	static int Numbers(string font)
	{
		int sum = 0;
		foreach (Transform t in Singleton<sdGlobalDatabase>.Instance.UICamera.transform)
		{
			// Only active hit-number objects count. Their num child carries the value, and the
			// font name tells whose hit it was.
			UILabel num = t.name == "ImageText_prefab(Clone)" && t.gameObject.activeSelf ? t.Find("num").GetComponent<UILabel>() : null;
			if (num != null && num.bitmapFont.name == font)
			{
				sum += int.Parse(num.text);
				// Because counted numbers are hidden, callers call this once to clear old numbers
				// and again to sum only the new ones.
				t.gameObject.SetActive(false);
			}
		}
		return sum;
	}

	static int Misses()
	{
		int count = 0;
		foreach (Transform t in Singleton<sdGlobalDatabase>.Instance.UICamera.transform)
		{
			count += t.name == "ImageMissSprite_prefab(Clone)" && t.gameObject.activeSelf ? 1 : 0;
		}
		return count;
	}

	[Fact]
	public void HitsShowTheirNumbersOverTheActorsTheHerosInRedTheEnemiesInYellowAndTheEnemysBarFalls()
	{
		Town();
		Prepare(1);
		Start("$Stage_11_1");
		UnityTests.Run(1f);
		// Clears numbers already up, so the sum below holds only the attack's.
		Numbers("yellow_font");
		sdMainChar hero = Singleton<sdGlobalDatabase>.Instance.mainChar;
		sdGameMonster wolf = Monster("wolf1");
		Click("NGUIRoot/UICamera/FightUi/Btn_attack");
		LoginTests.Until(() => wolf.GetCurrentHP() < wolf.GetMaxHP());
		UnityTests.Run(0.1f);
		Assert.Equal(wolf.GetMaxHP() - wolf.GetCurrentHP(), Numbers("yellow_font"));
		// The bar's x scale is the wolf's HP fraction, compared to 3 decimals.
		Assert.Equal((float)wolf.GetCurrentHP() / wolf.GetMaxHP(), wolf.transform.Find("HPBar/hp").localScale.x, 3);
		Numbers("red_font");
		int hp = hero.GetCurrentHP();
		DamageResult dr = new DamageResult();
		dr.damage = 7;
		dr.bubbleType = ImageFontWnd.BubbleType.eBT_SkillHurt;
		dr.attracker = wolf;
		hero.OnHurt(dr);
		Assert.Equal(hp - hero.GetCurrentHP(), Numbers("red_font"));

		sdGameActor pet = new GameObject("pet").AddComponent<sdGameActor>();
		pet.actorType = ActorType.AT_Pet;
		dr.attracker = pet;
		// With a pet as attacker, the critical hit shows in violet. The negative damage with an
		// AddHp bubble shows 4 in green, and the dodge shows one more miss sprite.
		dr.bubbleType = ImageFontWnd.BubbleType.eBT_CriticalSkillHurt;
		wolf.OnHurt(dr);
		dr.damage = -4;
		dr.bubbleType = ImageFontWnd.BubbleType.eBT_AddHp;
		wolf.OnHurt(dr);
		Assert.Equal(7, Numbers("violet_font"));
		Assert.Equal(4, Numbers("green_font"));
		dr.bDodge = true;
		int misses = Misses();
		wolf.OnHurt(dr);
		Assert.Equal(misses + 1, Misses());
		Object.DestroyImmediate(pet.gameObject);
	}

	[Fact]
	public void HeroFallingLosesTheStageAndItsWindowShowsWhatToImproveAndTheWayBack()
	{
		GameSession.StageRole role = Town();
		Prepare(1);
		sdPlayerProperty purse = (sdPlayerProperty)Singleton<sdGlobalDatabase>.Instance.mainChar.Property;
		// Both crystal kinds are zeroed on the client, so the buff click is refused locally.
		purse.NonCash = purse.Cash = 0;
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
		// The loss leaves the server's record at 0 stars and counts one try.
		Assert.Equal(0, role.m_Levels[11011].m_Crystal);
		Assert.Equal(1, role.m_Levels[11011].m_UsedTimes);
		Click(Jiesuan + "/Btn1");
		LoginTests.Until(() => Application.loadedLevelName == "$worldmap_3" && Find("NGUIRoot/UICamera/TownTopUI(Clone)") != null);
		Assert.Null(Find(Jiesuan));
	}

	/// <summary>
	/// A three-star stage's sweep opens at level 10: it fights the tries left at once, each for the
	/// stage's energy, and the sweep window shows a row a try of what it put in the bag.
	/// </summary>
	[Fact]
	public void SweepFromLevelTenRewardsEachTryLeftInARowAndInTheBag()
	{
		const string Sweep = "NGUIRoot/UICamera/SweepWnd(Clone)/Grid/";
		GameSession.StageRole role = Town(11011);
		// Server and client both get three stars and three tries used for the stage. The two tries
		// left become the rows No.1 and No.2 (no No.3), two chests and 2 × 6 energy, 100 to 88.
		role.m_Levels[11011].m_Crystal = 3;
		role.m_Levels[11011].m_UsedTimes = 3;
		sdLevelInfo.get_info(11011).crystal = 3;
		sdLevelInfo.get_info(11011).usedTimes = 3;
		Prepare(1);
		Click(Prep + "/btn_sweep");
		Assert.Equal("Sweeping opens at level 10.", MsgLine());
		Assert.Null(Find("NGUIRoot/UICamera/SweepWnd(Clone)"));

		// Raising the hero to level 10 lets the same click open the sweep.
		Singleton<sdGlobalDatabase>.Instance.mainChar.GetBaseProperty().Level = 10;
		int chests = Singleton<sdGameItemMgr>.Instance.GetItemCount(51003);
		Click(Prep + "/btn_sweep");
		LoginTests.Until(() => Find(Sweep + "2") != null && Singleton<sdGameItemMgr>.Instance.GetItemCount(51003) == chests + 2);
		Assert.Equal("No.2", Text(Sweep + "2/LB_index"));
		Assert.Equal("180", Text(Sweep + "2/item0/count"));
		Assert.Equal("EXP 120", Text(Sweep + "2/LB_exp"));
		Assert.Null(Find(Sweep + "3"));
		Assert.Equal(88, Purse().m_EP);
		Assert.Equal(5, role.m_Levels[11011].m_UsedTimes);
		Click("NGUIRoot/UICamera/SweepWnd(Clone)/Btn_close");
	}

	/// <summary>
	/// The campaign's first star box, its nine stars won, gives its money, crystals and item once.
	/// </summary>
	[Fact]
	public void StarBoxIsTakenOnceItsStarsWonAndGivesItsRow()
	{
		GameSession.StageRole role = Town(11011, 11021, 11031);
		foreach (HeaderProto.SLevelInfo info in role.m_Levels.Values)
		{
			info.m_Crystal = 3;
		}
		// The campaign's first star count is set to 9 on the client, so box1 can be opened.
		sdLevelInfo.battleInfos[sdLevelInfo.BattleInfoID(11)].starCount[0] = 9;
		GameSession.RoleItems purse = Purse();
		uint money = purse.m_Money;
		uint cash = purse.m_NonCash;
		int potions = Singleton<sdGameItemMgr>.Instance.GetItemCount(1103);
		Prepare(1);
		Click(LevelChoose + "/LevelReward/box1");
		Click("NGUIRoot/UICamera/LevelRewardWnd(Clone)/bt_get");
		LoginTests.Until(() => Singleton<sdGameItemMgr>.Instance.GetItemCount(1103) == potions + 1);
		// The box gives 1000 money, 10 crystals and one item 1103.
		Assert.Equal(money + 1000, purse.m_Money);
		Assert.Equal(cash + 10, purse.m_NonCash);

		// Box 1101 is asked for again directly. The server gives nothing a second time.
		CliProto.CS_GET_BATTLE_BOX_REQ req = new CliProto.CS_GET_BATTLE_BOX_REQ();
		req.m_BattleboxID = 1101;
		SDNetGlobal.SendMessage(req);
		UnityTests.Run(0.5f);
		Assert.Equal(money + 1000, purse.m_Money);
		Assert.Equal(potions + 1, Singleton<sdGameItemMgr>.Instance.GetItemCount(1103));
		// The server's taken-box record is cleared so later tests can take the box again.
		role.m_Boxes.Clear();
	}

	/// <summary>
	/// The Wolf Plains cleared open the Old Gate on the world map, and with it the pet teams of the
	/// preparation.
	/// </summary>
	[Fact]
	public void ClearedWolfPlainsOpenTheOldGateAndThePreparationsPetTeams()
	{
		Town(11011, 11021);
		// Campaign 12's first stage, reached once 11011 and 11021 are cleared.
		Prepare(1, 12);
		Assert.Equal("Old Gate", Text(Prep + "/LB_title"));
		Click(Prep + "/bt_PetTeam1");
		LoginTests.Until(() => Find("NGUIRoot/UICamera/PetWarPnl(Clone)") != null);
		UnityTests.Run(0.5f);
		// The top bar's back button closes the pet window before the start.
		Click("NGUIRoot/UICamera/TownTopUI(Clone)/Btn_back");
		Start("$Stage_12_1");
		Assert.NotNull(Monster("wolf1"));
	}

	[Fact]
	public void LostStagesEnhanceChoiceOpensTheCharacterWindowOnItsEnhanceTabBackInTheTown()
	{
		Town(11011);
		Prepare(2);
		Start("$Stage_11_2");
		LoginTests.Until(() => Find("NGUIRoot/UICamera/BossShow(Clone)") != null);
		// The hero is struck down only after the boss show has ended.
		LoginTests.Until(() => !Singleton<sdUICharacter>.Instance.bBossMovie);
		Singleton<sdGlobalDatabase>.Instance.mainChar.AddHP(-10000);
		LoginTests.Until(() => Find(Jiesuan + "/FailPanel/Grid/itemUp") != null);
		Click(Jiesuan + "/FailPanel/Grid/itemUp");
		LoginTests.Until(() => Application.loadedLevelName == "$worldmap_3" && Find("NGUIRoot/UICamera/RoleWnd(Clone)/background/bg2/upPanel/itemMakePanel") != null);
	}

	[Fact]
	public void ResetGivesBackTheDaysTriesForTheCrystalsOfEachResetUntilTheyRunShort()
	{
		GameSession.StageRole role = Town();
		GameSession.RoleItems purse = Purse();
		// 45 crystals pay two resets but not a third: 45 - 10 = 35, then 35 - 20 = 15.
		purse.m_NonCash = 45;
		purse.m_Cash = 0;
		role.m_Levels[11011].m_UsedTimes = 5;
		sdLevelProperty level = System.Array.Find(sdLevelInfo.levelInfos, l => l.ID == 11011);
		CliProto.CS_RESET_LEVEL_REQ req = new CliProto.CS_RESET_LEVEL_REQ();
		req.m_LevelID = 11011;
		SDNetGlobal.SendMessage(req);
		// resetTimes counts the resets on the client, and each accepted reply raises it.
		LoginTests.Until(() => level.resetTimes == 1);
		Assert.Equal(0, level.usedTimes);
		Assert.Equal(35u, purse.m_NonCash);
		SDNetGlobal.SendMessage(req);
		LoginTests.Until(() => level.resetTimes == 2);
		Assert.Equal(15u, purse.m_NonCash);

		// The third reset is refused, so the count and the crystals are unchanged.
		SDNetGlobal.SendMessage(req);
		UnityTests.Run(0.5f);
		Assert.Equal(2, level.resetTimes);
		Assert.Equal(15u, purse.m_NonCash);
	}

	/// <summary>
	/// A fighter driven by the auto-fight it is given, with the clips of its skills.
	/// </summary>
	class Helper : sdGameActor
	{
		public void Use(AutoFight kAutoFight)
		{
			// Adds the animation component the skill clips play on, and wires the auto-fight both
			// ways, actor to it and it to the actor.
			mAnimController = gameObject.AddComponent<Animation>();
			mAutoFight = kAutoFight;
			kAutoFight.Actor = this;
		}
	}

	static sdSkill Skill(sdGameActor actor, int id, int cooldown, int power, List<int> cast)
	{
		// Builds a one-state skill aimed at enemies within 3000 with the given power. It adds the
		// skill's id to cast each time its state is entered, so tests can read the cast order.
		sdSkill skill = new sdSkill(id, cooldown);
		sdBaseState state = new sdBaseState();
		state.StateEvent += type =>
		{
			if (type == eStateEventType.eSET_enter)
			{
				cast.Add(id);
			}
		};
		state.stateData = new sdSkillAction();
		state.stateData.byTargetType = (int)HeaderProto.ESkillObjType.SKILL_OBJ_ENEMY;
		state.stateData.CastDistance = 3000;
		state.stateData.dwAtkPowerPer_10_ = new int[] { power };
		skill.actionStateList.Add(state);
		actor.skillTree.Add(skill);
		return skill;
	}

	static sdGameMonster Wolf(Vector3 position)
	{
		// The tables are loaded first so Init finds template row 101. useAI is off so the wolf
		// only stands.
		Tables();
		sdGameMonster wolf = new GameObject("wolf").AddComponent<sdGameMonster>();
		wolf.templateId = 101;
		wolf.transform.position = position;
		wolf.useAI = false;
		wolf.Init();
		return wolf;
	}

	/// <summary>
	/// The feature tables, which load on the frames after the first use of the tables.
	/// </summary>
	static void Tables()
	{
		sdConfDataMgr.Instance();
		UnityTests.Run(0.1f);
	}

	[Fact]
	public void AutoButtonSendsTheHeroAtTheNearestEnemyUntilItFallsAndASkillIconCastsOnce()
	{
		Tables();
		GameObject root = UiTests.UIRoot();
		sdGameLevel level = new GameObject("@GameLevel").AddComponent<sdGameLevel>();
		level.levelType = sdGameLevel.LevelType.Fight;
		GameObject camera = new GameObject("@MainCamera");
		camera.AddComponent<Camera>();
		level.InitCamera();
		Camera ui = Singleton<sdGlobalDatabase>.Instance.UICamera;
		// The UI camera is swapped for one under the new UI root and put back at the end.
		Singleton<sdGlobalDatabase>.Instance.UICamera = root.transform.Find("UICamera").gameObject.AddComponent<Camera>();
		sdPlayerProperty prop = new sdPlayerProperty();
		prop.MaxHP = prop.HP = 500;
		prop.MaxSP = prop.SP = 100;
		prop.AtkDmgMin = prop.AtkDmgMax = 30;
		prop.MoveSpeed = 5000;
		// The hero's stats and skills 1001 and 1003 are placed in the database. The hero itself
		// appears once the frame runs.
		Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp = prop;
		sdHashtable skills = new sdHashtable();
		skills[1001] = sdConfDataMgr.Instance().GetSelfSkill(1001);
		skills[1003] = sdConfDataMgr.Instance().GetSelfSkill(1003);
		Singleton<sdGlobalDatabase>.Instance.MainCharSkillInfo = skills;
		// The near wolf stands 3 units away and the far one 6.
		sdGameMonster near = Wolf(new Vector3(3f, 0f, 0f));
		sdGameMonster far = Wolf(new Vector3(0f, 0f, -6f));
		UnityTests.Run(0.1f);
		sdMainChar hero = Singleton<sdGlobalDatabase>.Instance.mainChar;

		Assert.True(UICamera.Click(Find("NGUIRoot/UICamera/FightUi/Btn_auto")));
		UnityTests.Run(1f);
		Assert.Same(near, hero.AutoFightSystem.GetAttackTarget());
		Assert.True(near.GetCurrentHP() < near.GetMaxHP());
		// Hurting the far wolf does not draw the hero away from the near one.
		far.AddHP(-1);
		UnityTests.Run(0.5f);
		Assert.Same(near, hero.AutoFightSystem.GetAttackTarget());
		// Once the near wolf falls, the target moves to the far one.
		near.AddHP(-near.GetCurrentHP());
		UnityTests.Run(0.6f);
		Assert.Same(far, hero.AutoFightSystem.GetAttackTarget());

		// A second click turns auto off. After the hero settles, the far wolf's HP holds for a
		// full second.
		Assert.True(UICamera.Click(Find("NGUIRoot/UICamera/FightUi/Btn_auto")));
		UnityTests.Run(1.2f);
		int hp = far.GetCurrentHP();
		UnityTests.Run(1f);
		Assert.Equal(hp, far.GetCurrentHP());
		Assert.True(UICamera.Click(Find("NGUIRoot/UICamera/FightUi/Btn_skill1")));
		UnityTests.Run(1.5f);
		Assert.Equal((int)sdSkill.SkillState.Cooldown, hero.skillTree.getSkill(1003).skillState);
		// The skill's cost takes SP from 100 to 80.
		Assert.Equal(80, hero.Property.SP);
		Assert.True(far.GetCurrentHP() < hp);
		Assert.NotEqual(string.Empty, Text("NGUIRoot/UICamera/FightUi/Btn_skill1/LB_cd"));

		// The shared singletons are cleared and the UI camera restored so later tests start
		// without this hero.
		Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp = null;
		Singleton<sdGlobalDatabase>.Instance.MainCharSkillInfo = null;
		Singleton<sdGlobalDatabase>.Instance.mainChar = null;
		Singleton<sdGlobalDatabase>.Instance.UICamera = ui;
		foreach (GameObject go in new[] { root, level.gameObject, camera, near.gameObject, far.gameObject, hero.gameObject })
		{
			Object.DestroyImmediate(go);
		}
	}

	[Fact]
	public void HelperCastsItsWeakerSkillFirstAndRollsOnlyOnceTheRollCooldownHasPassed()
	{
		Tables();
		sdGameLevel level = new GameObject("@GameLevel").AddComponent<sdGameLevel>();
		sdGameActor master = new GameObject("master").AddComponent<sdGameActor>();
		master.groupid = GroupIDType.GIT_PlayerA;
		Helper helper = new GameObject("helper").AddComponent<Helper>();
		helper.groupid = GroupIDType.GIT_PlayerA;
		helper.Master = master;
		helper.Property = new sdPlayerProperty();
		helper.Property.MaxHP = helper.Property.HP = 100;
		List<int> cast = new List<int>();
		// Skills 3 and 2 have 60000 cooldowns and powers 20000 and 15000, the basic 1001 has a 500
		// cooldown, and roll 1002 targets the helper itself.
		Skill(helper, 3, 60000, 20000, cast);
		Skill(helper, 2, 60000, 15000, cast);
		Skill(helper, 1001, 500, 10000, cast);
		sdSkill roll = Skill(helper, 1002, 60000, 1, cast);
		roll.actionStateList[0].stateData.byTargetType = (int)HeaderProto.ESkillObjType.SKILL_OBJ_SELF;
		helper.Use(new AssistAutoFight());
		sdGameMonster wolf = Wolf(new Vector3(1.5f, 0f, 0f));
		wolf.Property.MaxHP = wolf.Property.HP = 100000;

		UnityTests.Run(5f);
		// The weaker skill 2 comes before 3, then the basic attack. The roll only appears after
		// another 1.5 s.
		Assert.Equal(new int[] { 2, 3, 1001 }, cast.GetRange(0, 3).ToArray());
		Assert.DoesNotContain(1002, cast);
		UnityTests.Run(1.5f);
		Assert.Contains(1002, cast);
		foreach (GameObject go in new[] { level.gameObject, master.gameObject, helper.gameObject, wolf.gameObject })
		{
			Object.DestroyImmediate(go);
		}
	}

	[Fact]
	public void OtherPlayersActionsFromTheServerReplayOneAFrameInOrder()
	{
		sdGameLevel level = new GameObject("@GameLevel").AddComponent<sdGameLevel>();
		level.levelType = sdGameLevel.LevelType.Fight;
		GameObject party = new GameObject("party");
		sdNetChar other = new GameObject("other").AddComponent<sdNetChar>();
		other.transform.parent = party.transform;
		ActionSyncSimulator sync = Singleton<ActionSyncSimulator>.Instance;
		sync.m_netChar = other;
		// Two position actions are queued, and each frame plays one in order.
		sync.m_actionSyncQueue.Enqueue(new ActionSync(other, ActionType.PositionImmediately, new object[] { new Vector3(1f, 0f, 0f), Vector3.forward }));
		sync.m_actionSyncQueue.Enqueue(new ActionSync(other, ActionType.PositionImmediately, new object[] { new Vector3(2f, 0f, 0f), Vector3.right }));
		PlayerLoop.Frame(0.05f);
		Assert.Equal(new Vector3(1f, 0f, 0f), other.transform.position);
		PlayerLoop.Frame(0.05f);
		Assert.Equal(new Vector3(2f, 0f, 0f), other.transform.position);
		Assert.Equal(Vector3.right, other.GetDirection());
		// Cleared so the shared simulator does not keep this destroyed character.
		sync.m_netChar = null;
		Object.DestroyImmediate(level.gameObject);
		Object.DestroyImmediate(party);
	}

	[Fact]
	public void MonsterTakesItsStatsAndSkillsFromItsTableRowsAndAShapeHitsOnlyWithinItsRadius()
	{
		sdGameMonster wolf = Wolf(Vector3.zero);
		// HP 300, the bite's range and cooldown of 1500 and skill 1003's area of 3000 all come
		// from the table rows.
		Assert.Equal(300, wolf.GetCurrentHP());
		sdSkill bite = wolf.skillTree.getSkill(1001);
		Assert.Equal(1500, bite.actionStateList[0].stateData.CastDistance);
		Assert.Equal(1500, bite.cd);
		Assert.Equal(3000, ((sdSkillAction)sdConfDataMgr.Instance().m_MonsterSkillAction[1003]).nAoeArea);

		GameObject body = new GameObject("body");
		CapsuleCollider capsule = body.AddComponent<CapsuleCollider>();
		capsule.radius = 0.5f;
		capsule.height = 4f;
		sdCapsuleShape shape = new sdCapsuleShape();
		shape.SetInfo(capsule);
		// Capsule radius 0.5 plus sphere radius 0.4 reaches 0.9, so a centre at x 0.8 hits and one
		// at 1.2 does not.
		Assert.True(shape.IsIntersect(new Vector3(0.8f, 1f, 0f), 0.4f));
		Assert.False(shape.IsIntersect(new Vector3(1.2f, 1f, 0f), 0.4f));
		Object.DestroyImmediate(wolf.gameObject);
		Object.DestroyImmediate(body);
	}

	[Fact]
	public void BossEntersWithItsNameWhileTheHudIsAwayAndTheClientChecksInWithTheServer()
	{
		GameSession.StageRole role = Town(11011);
		// The server's check record is cleared, so finding it set below shows the client checked
		// in during the stage.
		role.m_Check = null;
		Prepare(2);
		Start("$Stage_11_2");
		LoginTests.Until(() => Find("NGUIRoot/UICamera/BossShow(Clone)/InkShow") != null);
		Assert.Equal("Alpha Wolf", Text("NGUIRoot/UICamera/BossShow(Clone)/InkShow/Panel_ink2/Sprite_ink2/Label_boss"));
		Assert.Null(Find("NGUIRoot/UICamera/FightUi"));
		// During the show the HUD is gone and the boss cannot use skills. After 4 s both are back.
		Assert.True(Monster("alpha").CheckDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_LIMIT_SKILL));
		Assert.NotNull(role.m_Check);
		UnityTests.Run(4f);
		Assert.NotNull(Find("NGUIRoot/UICamera/FightUi"));
		Assert.False(Monster("alpha").CheckDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_LIMIT_SKILL));
	}

	[Fact]
	public void BossWithoutItsShowLoadedLeavesTheHeroFreeAndTheHudBack()
	{
		Town(11011);
		Prepare(2);
		GameObject show = sdBigMemory.mBossShow;
		// The show prefab is taken away, and the finally restores it even if the start fails.
		sdBigMemory.mBossShow = null;
		try
		{
			Start("$Stage_11_2");
			UnityTests.Run(0.5f);
		}
		finally
		{
			sdBigMemory.mBossShow = show;
		}
		Assert.False(Singleton<sdUICharacter>.Instance.bBossMovie);
		Assert.True(sdGameLevel.instance.mainCamera.MainCharFollow);
		Assert.False(Singleton<sdGlobalDatabase>.Instance.mainChar.CheckDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_IDLE));
		Assert.NotNull(Find("NGUIRoot/UICamera/FightUi"));
	}

	/// <summary>
	/// A chest in the bag opens in its window; one open takes a chest and its key and gives the five
	/// stones of its row, marked new in the bag. With no key left the window offers to buy keys, and
	/// the server refuses an open without one.
	/// </summary>
	[Fact]
	public void ChestFromTheBagOpensForItsKeyAndGivesWhatItsRowMakes()
	{
		const string Wnd = "NGUIRoot/UICamera/RoleWnd(Clone)/background/bg2/";
		const string Chest = "NGUIRoot/UICamera/OpenTreasureWnd(Clone)/";
		// The town opens with 2 chests (51003) and 1 key (3101).
		ItemsTests.Town("item 51003 2", "item 3101 1");
		ItemsTests.Click("NGUIRoot/UICamera/$TownUi/MainCity/right/Btn_heroinfo");
		ItemsTests.Click(Wnd + "tabs/bagTab");
		ItemsTests.Click(Wnd + "bagbg/itempanel/item");
		Assert.Equal("Meadow Chest", Text(Chest + "Sprite_top/Label_name"));
		Assert.Equal("Wolf Fangx1", Text(Chest + "Sprite_top/Label_num"));
		ItemsTests.Click(Chest + "open_one");
		// The open is done when the key count reads 0.
		LoginTests.Until(() => Text(Chest + "Sprite_top/Label_num") == "Wolf Fangx0");
		sdGameItemMgr items = Singleton<sdGameItemMgr>.Instance;
		Assert.Equal(1, items.GetItemCount(51003));
		Assert.Equal(5, items.GetItemCount(7001));
		Assert.Contains(Find(Wnd + "bagbg/itempanel").GetComponentsInChildren<sdItemIcon>(), i => i.itemId == items.GetItemByTid(7001).instanceID && i.newFlag.gameObject.activeSelf);

		ItemsTests.Click(Chest + "open_one");
		Assert.Equal("Not enough keys. Buy more?", MsgBox());
		// Sent past the window with no key left. The server gives nothing.
		sdItemMsg.notifyUseItem(items.getItemUIDByTID(51003), 1, eUseType.eUT_OpenTreasure);
		ItemsTests.Wait(0.5f);
		Assert.Equal(1, items.GetItemCount(51003));
		Assert.Equal(5, items.GetItemCount(7001));
		// Closes the windows and signs out so the next test starts from the login.
		UIMgr.Hide_all();
		LoginTests.SignOut();
	}

	[Fact]
	public void PetOrderedToStopStaysStopped()
	{
		sdGameActor master = new GameObject("master").AddComponent<sdGameActor>();
		sdGameMonster pet = new GameObject("pet").AddComponent<sdGameMonster>();
		pet.Master = master;
		pet.Property = new sdMonsterProperty();
		pet.Init();
		master.Retainer.Add(pet);
		// The pet's auto-fight is expected to be disabled and still off a fifth of a second later.
		master.Stop_action_all_pet();
		UnityTests.Run(0.2f);
		Assert.False(pet.AutoFightSystem.Enable);
		Object.DestroyImmediate(master.gameObject);
		Object.DestroyImmediate(pet.gameObject);
	}
}
