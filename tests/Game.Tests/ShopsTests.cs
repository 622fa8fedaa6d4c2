/*
 * Plays the mystery shop, recycling, pet and outfit draws, award centre, gold finger, banner
 * packages, month card, town boxes and boost through the UI of a role created against a local
 * GameServer. Town builds each test's world and keeps the server in s_server for PicturesLoaded.
 * Dispose then goes home, closes item tips and signs out, so every test starts again from the
 * login scene. Until, Click and Open step the player loop in 0.05-second frames and poll. Direct
 * protocol sends check that the server refuses repeats and requests short of funds.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// xUnit runs the tests of the engine collection one after another, which the shared static scene,
/// singletons and s_server need.
/// </summary>
[Collection("engine")]
public class ShopsTests : IDisposable
{
	/// <summary>
	/// Server of the current test, set by Town and read by PicturesLoaded to recognise this
	/// server's own banner addresses.
	/// </summary>
	static GameServer s_server;

	static GameObject Find(string path)
	{
		return GameObject.Find("NGUIRoot/UICamera/" + path);
	}

	/// <summary>
	/// Polls up to 800 frames of 0.05 game seconds (40 game seconds) with a 2 ms real pause each,
	/// and stops as soon as done holds. The last check is asserted, so a timeout fails the test
	/// rather than returning quietly.
	/// </summary>
	static void Until(Func<bool> done)
	{
		for (int i = 0; i < 800 && !done(); i++)
		{
			PlayerLoop.Frame(0.05f);
			Thread.Sleep(2);
		}
		Assert.True(done());
	}

	/// <summary>
	/// Waits for the object to appear before clicking, and fails if UICamera reports that the click
	/// was not taken.
	/// </summary>
	static void Click(string path)
	{
		Until(() => Find(path) != null);
		Assert.True(UICamera.Click(Find(path)));
	}

	/// <summary>
	/// Clicks the button that opens the window and waits until the window stack shows it.
	/// </summary>
	static void Open(string path, eUI wnd)
	{
		Click(path);
		Until(() => UIMgr.Get_LastUI_type() == wnd && UIMgr.Get(wnd).Visible());
	}

	/// <summary>
	/// Steps 0.05-second frames until the float sum reaches seconds, so 1f is about 20 frames. Used
	/// where an answer must be let in, or where nothing must change.
	/// </summary>
	static void Frames(float seconds)
	{
		for (float t = 0f; t < seconds; t += 0.05f)
		{
			PlayerLoop.Frame(0.05f);
			Thread.Sleep(2);
		}
	}

	static sdPlayerProperty Role
	{
		get { return Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp; }
	}

	static string Text(string path)
	{
		return Find(path).GetComponent<UILabel>().text;
	}

	/// <summary>
	/// Text of the shared message box whether or not it is showing, so tests that expect a new
	/// message wait for it or hide the box first.
	/// </summary>
	static string MsgBox
	{
		get { return Singleton<sdUICharacter>.Instance.GetMsgBox().m_lbText.text; }
	}

	/// <summary>
	/// The guest's new role in the town, signed in through the login scene against a new game
	/// server on free ports, so that the role starts as a new role does, with the 1000 gold the
	/// tests count from.
	/// </summary>
	static void Town()
	{
		// Each call makes a new server on two free ports, so the role is always a new one. Its
		// HTTP port becomes the address the login scene is pointed at.
		s_server = new GameServer(LoginTests.FreePort(), LoginTests.FreePort());
		// The server's new-role settings are copied and extended rather than changed in place. The
		// added starting gold is what money checks such as 1000 → 800 count from.
		List<string> newRole = new List<string>(s_server.m_NewRole);
		newRole.Add("money 1000");
		s_server.m_NewRole = newRole.ToArray();
		s_server.Start();
		SdkTests.LogoSdk();
		string url = "http://127.0.0.1:" + s_server.m_HttpPort + "/";
		// Every ping checker is pointed at this server, and the saved area and server choices are
		// deleted so the login scene cannot pick up a previous run's server.
		foreach (pingChecker checker in Object.FindObjectsOfType<pingChecker>())
		{
			checker.m_pingAddress = url;
		}
		foreach (string key in new string[] { "dsb_AreaID", "dsb_AreaURL", "dsb_AreaName", "dsb_ServerID", "dsb_ServerName", "dsb_IP", "dsb_Port" })
		{
			PlayerPrefs.DeleteKey(key);
		}
		PlayerLoop.sceneLoader = Scenes.Load;
		PlayerLoop.LoadLevel("login");
		PlayerLoop.Frame(0.05f);
		// The first entry of the area list, the chosen area and the chosen server are all set to
		// the local server after the login scene has run one frame.
		AreaInfo_ping area = new AreaInfo_ping();
		area.Info.AreaID = "1";
		area.Info.ServerURL = url;
		EyeGlobal.areaInfoList[0] = area;
		EyeGlobal.selectedArea = area.Info;
		EyeGlobal.selectedServerInfo = new ServerInfo();
		EyeGlobal.selectedServerInfo.ServerID = "1";
		EyeGlobal.selectedServerInfo.IP = "127.0.0.1";
		EyeGlobal.selectedServerInfo.Port = s_server.m_HttpPort.ToString();
		// The agreement is marked accepted and a guest sign-in is made, so entering the game leads
		// to role creation.
		LoginUI.m_bAgreementOver = true;
		EyeSDK.Login_with_guest();
		LoginUI.ThisComponent().OnClick_EnterGameButton();
		Until(() => GameObject.Find("SelectRole/CreateRoleWnd") != null);
		GameObject.Find("SelectRole/CreateRoleWnd/input_name").GetComponent<UIInput>().value = "Shopper";
		Assert.True(UICamera.Click(GameObject.Find("SelectRole/CreateRoleWnd/bt_Create")));
		Until(() => GameObject.Find("SelectRole/SelectRoleWnd/bt_Enter") != null);
		// Entering also waits for the banner pictures, since the town builds its banner strip from
		// them.
		Until(PicturesLoaded);
		Assert.True(UICamera.Click(GameObject.Find("SelectRole/SelectRoleWnd/bt_Enter")));
		// The town counts as ready only when its head UI, the role's properties and the main
		// character all exist. One more second of frames lets the town's windows settle.
		Until(() => Find("$TownUi/MainCity/head") != null && Role != null && Singleton<sdGlobalDatabase>.Instance.mainChar != null);
		Frames(1f);
	}

	/// <summary>
	/// This server's package list with its banner pictures downloaded, as a player's time in the role
	/// screen gives them before the town builds its banner strip from them.
	/// </summary>
	static bool PicturesLoaded()
	{
		UIPopupWWWManager popups = UIPopupWWWSingleton<UIPopupWWWManager>.Instance;
		string server = "127.0.0.1:" + s_server.m_HttpPort + "/";
		// True only when the package JSON is in, at least one banner points at this test's server
		// rather than an older one, and every package with a banner name has its texture loaded.
		return popups.IsThereJson() && popups.Get_PopupJson().list.Exists(p => !string.IsNullOrEmpty(p.bgtexturename) && p.bgtexturename.Contains(server))
			&& popups.Get_PopupJson().list.TrueForAll(p => string.IsNullOrEmpty(p.bgtexturename) || popups.GetTexture(p.bgtexturename) != null);
	}

	/// <summary>
	/// The town with the daily sign-in popup a new role gets closed, once it has come.
	/// </summary>
	static void SignedInTown()
	{
		Town();
		// A new role's daily sign-in popup comes on its own after the town loads, so it is awaited
		// as the last window and then closed.
		Until(() => UIMgr.Get_LastUI_type() == eUI.AWARD_EVERYDAY);
		LoginTests.CloseSignInPopup();
	}

	/// <summary>
	/// Answers the guest's warning before a payment, once it has started.
	/// </summary>
	static void AnswerGuest(string button)
	{
		// The guest box counts as ready once its OK label reads OK. The cancel label is checked
		// too before the chosen button is clicked.
		Until(() => Find("msgBoxGuest(Clone)/bg/text/msg_ok/Label") != null && Text("msgBoxGuest(Clone)/bg/text/msg_ok/Label") == "OK");
		Assert.Equal("Cancel", Text("msgBoxGuest(Clone)/bg/text/msg_cancel/Label"));
		Click("msgBoxGuest(Clone)/bg/text/" + button);
	}

	/// <summary>
	/// xUnit disposes the instance after each test. The town goes home if it is up, an open
	/// item-tips panel is closed, and the role signs out so the next Town starts from login.
	/// </summary>
	public void Dispose()
	{
		if (Find("$TownUi") != null)
		{
			UIMgr.GlobalHome();
		}
		if (Singleton<GetItemTips>.Instance.IsOpen())
		{
			Singleton<GetItemTips>.Instance.ClosePanel();
		}
		LoginTests.SignOut();
	}

	/// <summary>
	/// Path of the mystery shop's goods cell i.
	/// </summary>
	static string Mystery(int i)
	{
		return "StoreWnd(Clone)/Mystery/panel_items/item" + i;
	}

	static void OpenMystery()
	{
		Open("$TownUi/MainCity/right/Btn_secretshop", eUI.STORE);
		Click("StoreWnd(Clone)/TAB2");
		// The tab counts as loaded once the fourth cell exists and the open-time label has text.
		Until(() => Find(Mystery(3)) != null && Text("StoreWnd(Clone)/Mystery/Label_opentime").Length > 0);
	}

	[Fact]
	public void MysteryShopSellsItsGoodsForGoldAndCashOncePerLimit()
	{
		Town();
		OpenMystery();
		Assert.Equal("Enhance Stone", Text(Mystery(0) + "/Label_name"));
		Assert.StartsWith("00:59:", Text("StoreWnd(Clone)/Mystery/Label_opentime"));

		Click(Mystery(0) + "/Button_buy");
		// Buying cell 0 takes gold from 1000 to 800 and gives five 7001 stones. The cell's buy
		// button must then go, since its limit is one.
		Until(() => Role.NonMoney == 800);
		Until(() => Find("GetItemTips(Clone)/items/Item_0") != null);
		Assert.Equal("Enhance Stone", Find("GetItemTips(Clone)/items/Item_0/ItemName").GetComponent<UILabel>().text);
		Assert.Equal(5, Singleton<sdGameItemMgr>.Instance.GetItemCount(7001));
		Until(() => !Find(Mystery(0) + "/Button_buy"));
		Click("GetItemTips(Clone)/ButtonConfirm");

		// Potions are counted first because the new role may already hold some. The crystal buy
		// must add two potions and take 20 crystals, 300 → 280.
		int potions = Singleton<sdGameItemMgr>.Instance.GetItemCount(7002);
		Click(Mystery(1) + "/Button_buy");
		Assert.Equal("Pay 20 crystals?", MsgBox);
		Click("msgBoxPrefab(Clone)/bg/msg_ok");
		Until(() => Singleton<sdGameItemMgr>.Instance.GetItemCount(7002) == potions + 2);
		Assert.Equal(280u, Role.NonCash);
	}

	[Fact]
	public void RefreshCostRisesWithTheRefreshesAsTheTableSaysUntilTheGoldRunsShort()
	{
		Town();
		OpenMystery();
		// Costs of the first four refreshes. From 1000 gold they leave 1000 − 600 = 400, so the
		// fifth refresh, costing 500, is refused and the gold stays 400.
		int[] costs = { 100, 100, 200, 200 };
		uint gold = Role.NonMoney;
		for (int i = 0; i < costs.Length; i++)
		{
			Assert.Equal(costs[i].ToString(), Text("StoreWnd(Clone)/Mystery/btn_reflash/LB_refresh_cost"));
			Click("StoreWnd(Clone)/Mystery/btn_reflash");
			Click("msgBoxPrefab(Clone)/bg/msg_ok");
			gold -= (uint)costs[i];
			// The lambda reads i and gold while Until runs inside this pass, so it sees this
			// pass's values. The server's refresh count must reach i + 1 together with the gold.
			Until(() => Role.NonMoney == gold && sdMysteryShopMgr.Instance.ShopInfo[0].m_RefreshedCount == i + 1);
		}
		Assert.Equal("500", Text("StoreWnd(Clone)/Mystery/btn_reflash/LB_refresh_cost"));
		Click("StoreWnd(Clone)/Mystery/btn_reflash");
		Click("msgBoxPrefab(Clone)/bg/msg_ok");
		Assert.Equal("Not enough gold.", MsgBox);
		Assert.Equal(400u, Role.NonMoney);
	}

	[Fact]
	public void ServerRefusesABuyShortOfGoldOrCash()
	{
		Town();
		OpenMystery();
		// Two buys of cell 3 take gold 1000 → 500 → 0. After that, a direct request must be
		// refused by the server and no 7001 stone may arrive.
		Click(Mystery(3) + "/Button_buy");
		Until(() => Role.NonMoney == 500);
		Click("GetItemTips(Clone)/ButtonConfirm");
		Click(Mystery(3) + "/Button_buy");
		Until(() => Role.NonMoney == 0);
		sdMysteryShopMsg.Send_COMMON_SHOP_BUY_REQ(0, 1, 0);
		Until(() => MsgBox == "Not enough gold.");
		Assert.Equal(0, Singleton<sdGameItemMgr>.Instance.GetItemCount(7001));

		// The message box is hidden so the next wait sees a new message. The gacha buy leaves 30
		// crystals, and the next request must be met with the recharge prompt with no change in
		// cash.
		Singleton<sdUICharacter>.Instance.GetMsgBox().gameObject.SetActive(false);
		sdMallMsg.Send_CS_SHOP_GATCHA_BUY_REQ(2, 10);
		Until(() => Role.NonCash == 30);
		sdMysteryShopMsg.Send_COMMON_SHOP_BUY_REQ(0, 3, 2);
		Until(() => MsgBox == sdConfDataMgr.Instance().GetShowStr("ReChargeConfirm"));
		Assert.Equal(30u, Role.NonCash);
	}

	[Fact]
	public void RecyclingPickedStonesGivesTheirPointsForTheExchangeShop()
	{
		Town();
		OpenMystery();
		// The five bought 7001 stones become the first recycle icon. Picking it twice shows 20
		// points, and the exchange takes two stones (5 → 3), gives 20 exchange-shop points and
		// resets the picked total to 0.
		Click(Mystery(0) + "/Button_buy");
		Until(() => Singleton<sdGameItemMgr>.Instance.GetItemCount(7001) == 5);
		Click("StoreWnd(Clone)/TAB1");
		Click("StoreWnd(Clone)/Recycle/wnd_myitemlist/tab_recycle_equip");
		Until(() => Find("StoreWnd(Clone)/Recycle/wnd_myitemlist/items/icon0").GetComponent<sdItemIcon>().m_template_id == 7001);
		string list = "StoreWnd(Clone)/Recycle/wnd_myitemlist/";
		Click(list + "items/icon0");
		Click(list + "items/icon0");
		Assert.Equal("20", Text(list + "LB_point"));
		Click(list + "btn_exchange");
		Assert.Equal("Exchange the picked items for 20 points?", MsgBox);
		Click("msgBoxPrefab(Clone)/bg/msg_ok");
		Until(() => Singleton<sdGameItemMgr>.Instance.GetItemCount(7001) == 3);
		Until(() => Text("StoreWnd(Clone)/Recycle/wnd_exchangeshop/LB_mypoint") == "20");
		Assert.Equal("0", Text(list + "LB_point"));
	}

	/// <summary>
	/// The drop table's items for a draw.
	/// </summary>
	static List<int> Drops(int gacha)
	{
		// Gathers the ItemId of every gachadrop row whose GachaID equals the draw's number,
		// compared as strings. Duplicate items stay in the list.
		List<int> items = new List<int>();
		foreach (Dictionary<string, string> row in GameSession.Table("gachadrop").Values)
		{
			if (row["GachaID"] == gacha.ToString())
			{
				items.Add(int.Parse(row["ItemId"]));
			}
		}
		return items;
	}

	static void OpenPetDraws()
	{
		Open("$TownUi/MainCity/right/Btn_gacha", eUI.SELECT_GACHA);
		// The pet window is opened only after the draw list holds its two entries.
		Until(() => Singleton<sdMallManager>.Instance.m_gachaSoldierList.Count == 2);
		Open("LotteryPanel(Clone)/Btn_pet", eUI.GACHA_PET);
		Until(() => Find("MagicTowerPanel2RE(Clone)/Main/Banners/grid/Banner1") != null);
	}

	[Fact]
	public void PetDrawIsFreeThenDrawsTheTablesGoodsThroughTheSummon()
	{
		Town();
		OpenPetDraws();
		string banner = "MagicTowerPanel2RE(Clone)/Main/Banners/grid/Banner0/";
		// The first single draw of the day must be free, so the gold stays 1000 after it.
		Assert.Equal("Free", Text(banner + "BTN_PickOne/LB_PickOnePrice"));
		Click(banner + "BTN_PickOne");
		Until(() => Find("$PetGachaActionWnd") != null);
		Assert.Null(Find("MagicTowerPanel2RE(Clone)"));
		// A swipe 300 pixels to the left plays the summon through to its result.
		PlayerLoop.Swipe(new Vector3(640f, 360f, 0f), new Vector3(340f, 360f, 0f), 0.05f);
		Until(() => Find("MagicTowerPanel2RE(Clone)/drawresult/continue") != null);
		Assert.Equal(1000u, Role.NonMoney);
		// The drawn item must come from draw 1's table and be named on the result card.
		int drawn = sdGameLevel.instance.m_resultItems[0].ID;
		Assert.Contains(drawn, Drops(1));
		Assert.Equal(sdConfDataMgr.Instance().GetItemById(drawn).ShowName, Text("MagicTowerPanel2RE(Clone)/drawresult/resultone/Label_name"));

		// Closing confirms the draw, which the window takes at most once in three real seconds.
		Thread.Sleep(3000);
		Click("TownTopUI(Clone)/Btn_back");
		// Once the draw is confirmed, the pet's gather entry arrives and the day's free count
		// reads 1.
		Until(() => Singleton<sdNewPetMgr>.Instance.petGatherItemDB.ContainsKey(drawn));
		Assert.Equal(1, Singleton<sdMallManager>.Instance.GetGachaSoldier(1).m_DayFreeCount);
	}

	[Fact]
	public void TenCrystalDrawsGiveOnlyTheTablesGoodsAndARetryRedrawsOneOnce()
	{
		Town();
		OpenPetDraws();
		Click("MagicTowerPanel2RE(Clone)/Main/Banners/grid/Banner1/BTN_PickTen");
		// Ten draws take crystals 300 → 30, and every result must come from draw 2's table. The
		// right swipe and both skips go straight to the ten cards.
		Until(() => sdGameLevel.instance.m_resultItems.Count == 10);
		Assert.Equal(30u, Role.NonCash);
		foreach (sdItemProperty item in sdGameLevel.instance.m_resultItems)
		{
			Assert.Contains(item.ID, Drops(2));
		}
		PlayerLoop.Swipe(new Vector3(640f, 360f, 0f), new Vector3(940f, 360f, 0f), 0.05f);
		Click("$PetGachaActionWnd/action/btnPet_Skip");
		Click("MagicTowerPanel2RE(Clone)/drawresult/btnPet_GachaSkip");
		string card = "MagicTowerPanel2RE(Clone)/drawresult/Sprite_ten/item{0}/item_Y/item/";
		int retry = -1;
		// Finds the first card that offers a retry. A draw with no such card ends the test there.
		for (int i = 0; i < 10 && retry < 0; i++)
		{
			retry = Find(string.Format(card, i) + "BTN_pickAgain") != null ? i : -1;
		}
		if (retry < 0)
		{
			return;
		}
		Click(string.Format(card, retry) + "BTN_pickAgain");
		Click("MagicTowerPanel2RE(Clone)/PickAgainWnd/smallpanel/BTN_again");
		// After one retry, the card's button and the retry window are gone, and the card's count
		// label holds the redrawn result.
		Until(() => Find(string.Format(card, retry) + "BTN_pickAgain") == null && Find("MagicTowerPanel2RE(Clone)/PickAgainWnd") == null);
		string redrawn = Text(string.Format(card, retry) + "count");
		// The second retry is called on the card's icon directly because its button is gone, and
		// the count label must not change.
		Find(string.Format(card, retry).TrimEnd('/')).GetComponent<sdItemIcon>().OnClickPickAgain();
		Click("MagicTowerPanel2RE(Clone)/PickAgainWnd/smallpanel/BTN_again");
		Frames(0.5f);
		Assert.Equal(redrawn, Text(string.Format(card, retry) + "count"));
	}

	static string AvatarBanner
	{
		get { return "AvatarGachaPanel2RE(Clone)/Main/Banners/grid/Banner0/"; }
	}

	static void OpenAvatarDraws()
	{
		// The outfit draws are reached through the fourth banner of the town strip.
		ClickBanner(3);
		Until(() => UIMgr.Get_LastUI_type() == eUI.GACHA_AVATAR && Find(AvatarBanner + "BTN_PickOne") != null);
	}

	[Fact]
	public void OutfitBannerDrawsAnOutfitThroughTheWardrobeIntoTheBagForItsCrystals()
	{
		Town();
		OpenAvatarDraws();
		// One outfit draw costs 50 crystals (300 → 250), and the cost type is recorded as
		// diamonds.
		Assert.Equal("50", Text(AvatarBanner + "BTN_PickOne/LB_PickOnePrice"));
		Click(AvatarBanner + "BTN_PickOne");
		Until(() => Find("$AvatarGachaActionWnd/slider") != null);
		Assert.Equal(250u, Role.NonCash);
		Assert.Equal((int)BannerCell.CostType.Diamond, EyeGlobal.m_avatarCostType);
		int drawn = sdGameLevel.instance.m_resultItems[0].ID;
		Assert.Contains(drawn, Drops(3));
		PlayerLoop.Swipe(new Vector3(640f, 360f, 0f), new Vector3(340f, 360f, 0f), 0.05f);
		Until(() => Find("$AvatarGachaActionWnd/btn_close") != null);
		Assert.True(Object.FindObjectOfType<AvatarGachaActionPanel>().m_openCurtain[0].activeSelf);
		Assert.Equal(sdConfDataMgr.Instance().GetItemById(drawn).ShowName, Text("$AvatarGachaActionWnd/title/Label_name"));
		// The drawn outfit reaches the bag only when the wardrobe window is closed, and no more
		// crystals are taken then.
		Assert.Null(Singleton<sdGameItemMgr>.Instance.GetItemByTid(drawn));
		Click("$AvatarGachaActionWnd/btn_close");
		Until(() => Singleton<sdGameItemMgr>.Instance.GetItemByTid(drawn) != null);
		Assert.Equal(250u, Role.NonCash);
	}

	[Fact]
	public void OutfitDrawDealsItsCardOnTheBannersWindowOnceTheWardrobeCloses()
	{
		Town();
		OpenAvatarDraws();
		Click(AvatarBanner + "BTN_PickOne");
		Until(() => Find("$AvatarGachaActionWnd/slider") != null);
		PlayerLoop.Swipe(new Vector3(640f, 360f, 0f), new Vector3(340f, 360f, 0f), 0.05f);
		Click("$AvatarGachaActionWnd/btn_close");
		// Closing the wardrobe deals the single card onto the banner window, and the drawing view
		// must be gone.
		Until(() => Find("AvatarGachaPanel2RE(Clone)/GachaPanel/drawresult/Sprite_one") != null);
		Assert.Null(Find("AvatarGachaPanel2RE(Clone)/GachaPanel/drawing"));
	}

	[Fact]
	public void OutfitRewardListShowsEachOfTheDrawsGoodsOnce()
	{
		Town();
		OpenAvatarDraws();
		Click(AvatarBanner + "BTN_Rate");
		string grid = "AvatarGachaPanel2RE(Clone)/RewardView/Scroll/Grid/";
		Until(() => Find(grid + "0") != null);
		// The table's names go into a set, so repeats collapse. Each grid row must add a new name,
		// so a repeated row fails, and the shown set must equal the table's.
		SortedSet<string> goods = new SortedSet<string>();
		foreach (int item in Drops(3))
		{
			goods.Add(sdConfDataMgr.Instance().GetItemById(item).ShowName);
		}
		SortedSet<string> shown = new SortedSet<string>();
		for (int i = 0; Find(grid + i) != null; i++)
		{
			Assert.True(shown.Add(Text(grid + i + "/txtName")));
		}
		Assert.Equal(goods, shown);
		Click("AvatarGachaPanel2RE(Clone)/RewardView/btn_close");
		Assert.Null(Find("AvatarGachaPanel2RE(Clone)/RewardView"));
		Assert.Null(Find("ProvideWnd(Clone)"));
	}

	[Fact]
	public void GachaMenusOutfitButtonLeadsToDrawsThatFollowEachOtherUntilTheTenIsShortOfCrystals()
	{
		Town();
		Open("$TownUi/MainCity/right/Btn_gacha", eUI.SELECT_GACHA);
		Open("LotteryPanel(Clone)/Btn_avatar", eUI.GACHA_AVATAR);
		// Two single draws at 50 crystals each, so cash is the expected total after each draw:
		// 250, then 200. The loop ends at 150, which stays within the range of uint.
		for (uint cash = 250; cash >= 200; cash -= 50)
		{
			Click(AvatarBanner + "BTN_PickOne");
			Until(() => Find("$AvatarGachaActionWnd/slider") != null);
			int drawn = sdGameLevel.instance.m_resultItems[0].ID;
			// The bag must grow by exactly one entry and hold the drawn item once the wardrobe
			// closes.
			int had = Singleton<sdGameItemMgr>.Instance.m_MyItemDB.Count;
			PlayerLoop.Swipe(new Vector3(640f, 360f, 0f), new Vector3(340f, 360f, 0f), 0.05f);
			Until(() => Find("$AvatarGachaActionWnd/btn_close") != null);
			Assert.Equal(sdConfDataMgr.Instance().GetItemById(drawn).ShowName, Text("$AvatarGachaActionWnd/title/Label_name"));
			Click("$AvatarGachaActionWnd/btn_close");
			Until(() => Singleton<sdGameItemMgr>.Instance.m_MyItemDB.Count == had + 1 && Singleton<sdGameItemMgr>.Instance.GetItemByTid(drawn) != null);
			Until(() => Find(AvatarBanner + "BTN_PickOne") != null);
			Assert.Equal(cash, Role.NonCash);
		}
		// With 200 crystals the ten draw is refused with the recharge prompt. No crystals are
		// taken and no summon window opens.
		Click(AvatarBanner + "BTN_PickTen");
		Until(() => Find("msgBoxPrefab(Clone)") != null);
		Assert.Equal("Not enough crystals. Recharge now?", MsgBox);
		Assert.Equal(200u, Role.NonCash);
		Assert.Null(Find("$AvatarGachaActionWnd"));
	}

	[Fact]
	public void PetDrawsArrowsStepThroughTheBannersAndTheirPetsWhosePictureOpensItsTip()
	{
		Town();
		OpenPetDraws();
		const string Main = "MagicTowerPanel2RE(Clone)/Main/";
		// The first banner has no left arrow. One step right reaches a banner with no right arrow,
		// and one pet step reaches a pet with no further right arrow.
		Assert.Null(Find(Main + "bannerArrow0"));
		Click(Main + "bannerArrow1");
		Until(() => Text(Main + "left/Label_info") == "White Owl");
		Assert.Null(Find(Main + "bannerArrow1"));
		Click(Main + "left/petArrow1");
		Until(() => Text(Main + "left/Label_info") == "Grey Wolf");
		Assert.Null(Find(Main + "left/petArrow1"));
		Click(Main + "left/Texture_avatar");
		// The pet picture opens the tip for the pet shown. Stepping back must reach the first
		// banner, which has no left arrow and whose label reads Grey Wolf.
		Until(() => Find("PetBigTipPnl(Clone)/lbName") != null && Text("PetBigTipPnl(Clone)/lbName") == "Grey Wolf");
		Click("PetBigTipPnl(Clone)/petBigTipClose");
		Click(Main + "bannerArrow0");
		Until(() => Text(Main + "left/Label_info") == "Grey Wolf" && Find(Main + "bannerArrow0") == null);
	}

	[Fact]
	public void RateListGivesEachGradesChanceFromTheDropWeights()
	{
		Town();
		OpenPetDraws();
		Click("MagicTowerPanel2RE(Clone)/Main/Banners/grid/Banner0/BTN_Rate");
		Until(() => Find("ProvideWnd(Clone)") != null);
		// Each grade's chance comes from the drop weights, and the two grades shown add up to 16%
		// + 84% = 100%.
		Assert.Equal("16%", Text("ProvideWnd(Clone)/Rarelity/ratio0"));
		Assert.Equal("84%", Text("ProvideWnd(Clone)/Rarelity/ratio1"));
		Assert.Equal("Owl Card", Text("ProvideWnd(Clone)/Scroll/Table/grade0/contents/label(Clone)"));
	}

	[Fact]
	public void MealSignInAndLevelAwardAreEachClaimedOnce()
	{
		Town();
		Open("$TownUi/MainCity/topbtns/Btn_awardcenter", eUI.AWARD_CENTER);
		Open("AwardCenterWnd(Clone)/PanelFrame/btn_EverydayFoods", eUI.AWARD_FOODS);
		Click("EverydayFoodsWnd(Clone)/EverydayFoods/EatBtn");
		Until(() => Role.EP == 150);
		Until(() => Find("EverydayFoodsWnd(Clone)/EverydayFoods/EatBtn") == null);
		// Eating raises stamina to 150. A repeat request for the meal of the current half-day (1
		// before noon, 2 after) must leave it at 150.
		CliProto.CS_GIFT_RECEIVE_EP_REQ meal = new CliProto.CS_GIFT_RECEIVE_EP_REQ();
		meal.m_DayFoodID = DateTime.Now.Hour < 12 ? 1 : 2;
		SDNetGlobal.SendMessage(meal);
		Frames(0.5f);
		Assert.Equal(150, Role.EP);

		Click("TownTopUI(Clone)/Btn_back");
		Open("AwardCenterWnd(Clone)/PanelFrame/btn_EverydayAward", eUI.AWARD_EVERYDAY);
		// Opening the daily award signs day 1 and gives two potions. A direct sign request must
		// neither sign day 2 nor add potions.
		Until(() => Find("EverydayAwardWnd(Clone)/EverydayAward/DailySignView/day1/Sprite_signed") != null);
		Until(() => Singleton<sdGameItemMgr>.Instance.GetItemCount(7002) == 2);
		sdAwardCenterMsg.Send_CS_GIFT_SIGN_REQ(0);
		Frames(0.5f);
		Assert.Null(Find("EverydayAwardWnd(Clone)/EverydayAward/DailySignView/day2/Sprite_signed"));
		Assert.Equal(2, Singleton<sdGameItemMgr>.Instance.GetItemCount(7002));

		Click("TownTopUI(Clone)/Btn_back");
		Open("AwardCenterWnd(Clone)/PanelFrame/btn_LevelAward", eUI.AWARD_LEVEL);
		// Claiming award 0 marks it as got and brings potions to 4. The direct level request must
		// add no potions and leave award 1 without a claim button.
		Click("LevelAwardWnd(Clone)/LevelAward/UpgradeAwardView/award0/Btn_get");
		Until(() => Find("LevelAwardWnd(Clone)/LevelAward/UpgradeAwardView/award0/Sprite_got") != null);
		sdAwardCenterMsg.Send_CS_GIFT_LEVEL(1);
		Frames(0.5f);
		Assert.Equal(4, Singleton<sdGameItemMgr>.Instance.GetItemCount(7002));
		Assert.Null(Find("LevelAwardWnd(Clone)/LevelAward/UpgradeAwardView/award1/Btn_get"));
	}

	/// <summary>
	/// The gold finger, opened from its achievement ("Golden touch") in the signed-in town.
	/// </summary>
	static void OpenGoldFinger()
	{
		// Uses the signed-in town so the daily popup is already closed, then goes through the
		// award centre's missions to the achievement's Goto button.
		SignedInTown();
		Open("$TownUi/MainCity/topbtns/Btn_awardcenter", eUI.AWARD_CENTER);
		Open("AwardCenterWnd(Clone)/PanelFrame/btn_Mission", eUI.MISSION_REWARD);
		Click("MissionPanel2(Clone)/NormalMission/MissionView/PanelGrid/Item_1/ButtonGoto20201");
	}

	[Fact]
	public void GoldFingerOpensFromItsAchievementTakesTheRowsCrystalsAndGivesGold()
	{
		OpenGoldFinger();
		Until(() => Find("GoldFingerPanel(Clone)/Frame/Page/ExchangeInfo/GemNum") != null);
		// The first trade costs 10 crystals (300 → 290), and after it the next trade shows 20.
		Assert.Equal("10", Text("GoldFingerPanel(Clone)/Frame/Page/ExchangeInfo/GemNum"));
		Click("GoldFingerPanel(Clone)/Frame/ButtonUse");
		Until(() => Role.NonCash == 290);
		int gained = (int)Role.NonMoney - 1000;
		// The gold gained may be the single amount 1000 + 100 + 804 = 1904 or twice that, 3808.
		// The first message line must show exactly the amount gained.
		Assert.True(gained == 1000 + 100 + 804 || gained == 2 * (1000 + 100 + 804));
		Until(() => Find("GoldFingerPanel(Clone)/Frame/MsgList/ItemRoot/Item_0") != null);
		Assert.Equal(gained.ToString(), Text("GoldFingerPanel(Clone)/Frame/MsgList/ItemRoot/Item_0/CoinNum"));
		Until(() => Text("GoldFingerPanel(Clone)/Frame/Page/ExchangeInfo/GemNum") == "20");
		Singleton<GoldFingerPanel>.Instance.ClosePanel();
	}

	[Fact]
	public void GoldFingersTypedCountIsHeldToTenAndToTheTradesLeft()
	{
		OpenGoldFinger();
		Click("GoldFingerPanel(Clone)/Frame/ButtonUseContinue");
		// Each typed count is paired with the message it must bring: 12 is over the limit of ten,
		// 7 is over the trades left, and 3 is accepted without a message.
		string[] answers = { "Up to 10 at a time.", "You cannot trade that many times today.", null };
		string[] typed = { "12", "7", "3" };
		for (int i = 0; i < typed.Length; i++)
		{
			Find("GoldFingerPanel(Clone)/Frame/Page/Continue/CountInput").GetComponent<UIInput>().value = typed[i];
			Frames(0.5f);
			if (answers[i] != null)
			{
				Assert.Equal(answers[i], MsgBox);
				Click("msgBoxPrefab(Clone)/bg/msg_ok");
			}
		}
		// Three trades show 60 crystals in all, and confirming takes them, 300 → 240.
		Assert.Equal("60", Text("GoldFingerPanel(Clone)/Frame/Page/ExchangeInfo/GemNum"));
		Click("GoldFingerPanel(Clone)/Frame/ButtonConfirm");
		Until(() => Role.NonCash == 240);
		Singleton<GoldFingerPanel>.Instance.ClosePanel();
	}

	[Fact]
	public void BannerOpensThePackagesWhereCrystalsBuyAndTheStoreLeavesItUnpaidWithTheGamesMessage()
	{
		Town();
		Until(() => Find("TownTopUI(Clone)/BannerWnd/Scroll/Grid/0") != null);
		Click("TownTopUI(Clone)/BannerWnd/Scroll/Grid/0");
		string buy = "$EventPopupFrame(Clone)/Content/$EventPopupSingle(Clone)/Items/$EventPopupItem(Clone)/btn_buy";
		Click(buy);
		// The first package is bought with crystals: 300 → 200 plus ten 7001 stones.
		Until(() => MsgBox == "The package was bought.");
		Assert.Equal(200u, Role.NonCash);
		Assert.Equal(10, Singleton<sdGameItemMgr>.Instance.GetItemCount(7001));
		Click("msgBoxPrefab(Clone)/bg/msg_ok");
		Click("$EventPopupFrame(Clone)/btn_Close");
		// Buying it again goes through the store as a guest payment. The unpaid answer must close
		// the package view, end the buy request and change neither cash nor stones.
		Click(buy);
		AnswerGuest("msg_ok");
		Until(() => MsgBox == "The payment did not go through.");
		Assert.Null(Find("$EventPopupFrame(Clone)/Content/$EventPopupSingle(Clone)"));
		Assert.False(UIPopupWWWManager.Instance.IsSendBuyRequest);
		Frames(0.5f);
		Assert.Equal(200u, Role.NonCash);
		Assert.Equal(0u, Role.Cash);
		Assert.Equal(10, Singleton<sdGameItemMgr>.Instance.GetItemCount(7001));
	}

	[Fact]
	public void ACashPackageWithoutAProductCodeLeavesTheNextPurchaseOpen()
	{
		Town();
		// A cash buy with an empty product code is started first, and the next package buy must
		// still go through.
		UIPopupWWWSingleton<UIPopupWWWManager>.Instance.BuyProcess(eWWWPriceType.CASH, 102, string.Empty);
		Until(() => Find("TownTopUI(Clone)/BannerWnd/Scroll/Grid/0") != null);
		Click("TownTopUI(Clone)/BannerWnd/Scroll/Grid/0");
		Click("$EventPopupFrame(Clone)/Content/$EventPopupSingle(Clone)/Items/$EventPopupItem(Clone)/btn_buy");
		Until(() => MsgBox == "The package was bought.");
		Click("msgBoxPrefab(Clone)/bg/msg_ok");
		Click("$EventPopupFrame(Clone)/btn_Close");
	}

	[Fact]
	public void PackagesAreFollowedByTwoEventsSideBySideThatOpenTheirEventAndTwoNoticesOneAboveTheOther()
	{
		Town();
		// The first banner brings two single-package popups in turn, each closed, before the event
		// list appears.
		ClickBanner(0);
		for (int i = 0; i < 2; i++)
		{
			Until(() => Find("$EventPopupFrame(Clone)/Content/$EventPopupSingle(Clone)/Items/$EventPopupItem(Clone)") != null);
			Click("$EventPopupFrame(Clone)/btn_Close");
		}
		string events = "$EventPopupFrame(Clone)/Content/$EventPopupScrollH(Clone)/Items";
		Until(() => Find(events) != null && Find(events).transform.childCount == 2);
		EventPopupScrollItem[] items = Find(events).GetComponentsInChildren<EventPopupScrollItem>();
		Assert.True(items[0].transform.localPosition.x < items[1].transform.localPosition.x);
		Assert.Equal("Go", items[1].m_textBtn.text);
		Assert.True(UICamera.Click(items[0].m_Button.gameObject));
		Until(() => UIMgr.Get_LastUI_type() == eUI.EVENT && Text("ActivityOnline(Clone)/Sprite_middle_bg/title_bg/Label_title") == "Launch event");
		Assert.True(Singleton<ActivityOnline>.Instance.IsOpenEvent);

		string notices = "$EventPopupFrame(Clone)/Content/$EventPopupScrollV(Clone)/Items";
		Until(() => Find(notices) != null && Find(notices).transform.childCount == 2);
		items = Find(notices).GetComponentsInChildren<EventPopupScrollItem>();
		Assert.True(items[0].transform.localPosition.y > items[1].transform.localPosition.y);
		// Notices stack downward, and each step equals the first item's collider height plus 30.
		Assert.Equal(items[0].GetComponent<BoxCollider>().size.y + 30, items[0].transform.localPosition.y - items[1].transform.localPosition.y);
		Assert.Equal("OK", items[0].m_textBtn.text);
		// The notice's OK button closes the whole popup frame.
		Click(notices + "/$EventPopupScrollItemV(Clone)/btn_buy");
		Assert.Null(Find("$EventPopupFrame(Clone)"));
	}

	static string MonthTab
	{
		get { return "MallPanel(Clone)/MonthTab/Panel/"; }
	}

	/// <summary>
	/// Clicks a banner of the town's strip once the strip turns to it (every four real seconds).
	/// </summary>
	static void ClickBanner(int i)
	{
		// Waits up to 400 frames with 50 ms real pauses, about 20 real seconds, because the strip
		// turns on real time. Click then waits again and fails if the banner never came.
		for (int n = 0; n < 400 && Find("TownTopUI(Clone)/BannerWnd/Scroll/Grid/" + i) == null; n++)
		{
			PlayerLoop.Frame(0.05f);
			Thread.Sleep(50);
		}
		Click("TownTopUI(Clone)/BannerWnd/Scroll/Grid/" + i);
	}

	/// <summary>
	/// Clicks the month card's banner once the store's products are known.
	/// </summary>
	static void OpenMonthTab()
	{
		Until(() => EyeSDK.GetProductsList().Count > 0);
		ClickBanner(2);
		Until(() => UIMgr.Get_LastUI_type() == eUI.CHARGE && Find(MonthTab + "frame2/PanelGrid/Item_1200/month_1/Button") != null);
	}

	[Fact]
	public void MonthCardBannerOpensTheMallsMonthTabWhereTheCardIsLeftUnpaid()
	{
		SignedInTown();
		OpenMonthTab();
		string card = MonthTab + "frame2/PanelGrid/Item_1200/";
		Assert.Equal("Month Card", Text(card + "month_1/Cash"));
		Assert.Equal("1,200", Text(card + "month_1/Button/BadgePrice"));
		Assert.Equal("Stamina Potion", Text(card + "frameInnerLeft/Award/Item1Name"));
		Assert.Equal("Rune Dust", Text(MonthTab + "frame1/Award/Item3Name"));
		Click(MonthTab + "frame1/Button");
		Until(() => Find("MsgLine(Clone)") != null);
		// The first-pay gift cannot be taken before any purchase, so only a message line is shown.
		Assert.Equal("The first pay's gift comes with your first purchase.", Text("MsgLine(Clone)/Label"));

		Click(card + "month_1/Button");
		// Answering OK as a guest starts the store payment, which ends unpaid: no month card, no
		// paid cash, and crystals still at 300.
		AnswerGuest("msg_ok");
		Until(() => Find(card + "month_1/Button") != null);
		Frames(0.5f);
		Assert.Empty(Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs);
		Assert.Equal(0u, Role.Cash);
		Assert.Equal(300u, Role.NonCash);
	}

	[Fact]
	public void PaidMonthCardGivesItsItemsOnceADayAndReadiesTheFirstPaysGiftOnce()
	{
		SignedInTown();
		OpenMonthTab();
		string button = MonthTab + "frame2/PanelGrid/Item_1200/month_1/Button";
		Click(button);
		AnswerGuest("msg_cancel");
		Click("TownTopUI(Clone)/Btn_back");
		Until(() => UIMgr.Get_LastUI_type() != eUI.CHARGE);

		// The store answers the order paid, as only a test may make it.
		PurchaseManager.Instance.PurchaseSucceeded("{}", "order1", "receipt");
		// One paid order gives 300 paid cash and month card 1, and readies the first-pay gift.
		// Replaying the same order id must not add cash again.
		Until(() => Role.Cash == 300 && Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs.Contains(1) && Singleton<sdMallManager>.Instance.m_canGetGift == 1);
		PurchaseManager.Instance.PurchaseSucceeded("{}", "order1", "receipt");
		Frames(0.5f);
		Assert.Equal(300u, Role.Cash);

		OpenMonthTab();
		int potions = Singleton<sdGameItemMgr>.Instance.GetItemCount(7002);
		Click(MonthTab + "frame1/Button");
		// The first-pay gift gives five potions and moves its state to 2, and a direct repeat
		// request must add nothing.
		Until(() => Singleton<sdGameItemMgr>.Instance.GetItemCount(7002) == potions + 5);
		Until(() => Singleton<sdMallManager>.Instance.m_canGetGift == 2);
		SDNetGlobal.SendMessage(new CliProto.CS_VIP_FIRST_PAY_GIFT_REQ());
		Frames(0.5f);
		Assert.Equal(potions + 5, Singleton<sdGameItemMgr>.Instance.GetItemCount(7002));

		// With the card owned, the price badge reads Go and opens the month card panel, whose
		// daily take gives two potions. A direct second take for card 1 must add nothing.
		Assert.Equal("Go", Text(button + "/BadgePrice"));
		Click(button);
		Until(() => Find("MonthCardPanel(Clone)/MonthCard/frame2/frameInnerRight/GetBtn") != null);
		Click("MonthCardPanel(Clone)/MonthCard/frame2/frameInnerRight/GetBtn");
		Until(() => Singleton<sdGameItemMgr>.Instance.GetItemCount(7002) == potions + 7);
		Until(() => Find("MonthCardPanel(Clone)/MonthCard/frame2/frameInnerRight/Taked") != null);
		CliProto.CS_VIP_MONTHCARD_GETITEM_REQ again = new CliProto.CS_VIP_MONTHCARD_GETITEM_REQ();
		again.m_UId = 1;
		SDNetGlobal.SendMessage(again);
		Frames(0.5f);
		Assert.Equal(potions + 7, Singleton<sdGameItemMgr>.Instance.GetItemCount(7002));
		Singleton<MonthCardPanel>.Instance.ClosePanel();
	}

	[Fact]
	public void TownBecomingVisibleGetsTheServersFantasyBoxesEachAtAFreePlaceOfTheTable()
	{
		Town();
		// The loading UI is turned off so that the town becomes visible.
		sdLevelLoading.UnactiveLoadingUI();
		Dictionary<string, string> boxes = new Dictionary<string, string>();
		Until(() =>
		{
			foreach (Transform box in GameObject.Find("@GameLevel/FantasyCube").GetComponentsInChildren<Transform>())
			{
				if (box.FindChild("Name") != null)
				{
					// Each box's position must equal the table's position for the number after
					// FantasyCube_. Boxes are gathered until five have names.
					Assert.Equal(sdConfDataMgr.Instance().GetFantasyCubePosition(int.Parse(box.name.Substring("FantasyCube_".Length))), box.localPosition);
					boxes[box.name] = box.FindChild("Name").GetComponent<TextMesh>().text;
				}
			}
			return boxes.Count == 5;
		});
		// Table place 0 is never used, and the sorted names must be the server's five boxes.
		Assert.False(boxes.ContainsKey("FantasyCube_0"));
		List<string> names = new List<string>(boxes.Values);
		names.Sort();
		Assert.Equal(new string[] { "Bronze Box", "Bronze Box", "Gold Box", "Silver Box", "Silver Box" }, names);
	}

	[Fact]
	public void BoostTheServerTellsShowsInTheTownAndCountsDown()
	{
		Town();
		Assert.Null(Find("$TownUi/BenefitWnd/Grid/0"));
		CliProto.SC_ROLE_BOOST_INFO_NTF boost = new CliProto.SC_ROLE_BOOST_INFO_NTF();
		boost.m_BoostExpPer = 50;
		// End time in seconds: the server's current time in milliseconds divided by 1000, plus 90,
		// so the label starts at 01:30 and soon reads 01:2x.
		boost.m_BoostExpEndTime = (int)((Singleton<sdGlobalDatabase>.Instance.ServerBeginTime + Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime) / 1000) + 90;
		ItemTests.Receive(boost);
		Singleton<sdUICharacter>.Instance.Refresh_TownUi_BenefitWnd();
		Assert.Equal("50%", Text("$TownUi/BenefitWnd/Grid/0/percent"));
		Until(() => Text("$TownUi/BenefitWnd/Grid/0/time").StartsWith("01:2"));
		string before = Text("$TownUi/BenefitWnd/Grid/0/time");
		// Both real time and game frames pass over a second, so the mm:ss label must compare
		// lower, ordinally, than before. The boost shows no gold entry.
		Thread.Sleep(1100);
		Frames(1.1f);
		Assert.True(string.CompareOrdinal(Text("$TownUi/BenefitWnd/Grid/0/time"), before) < 0);
		Assert.Null(Find("$TownUi/BenefitWnd/Grid/gold"));
	}
}
