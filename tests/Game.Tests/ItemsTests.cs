/*
 * Plays a new role through the character window: equipment, enhancing, making, gems, a passive
 * skill, item sources, outfits and outfit merging, and pet teams in a stage. Town starts a
 * GameServer of its own for each call, seeded with NewRole.txt plus any lines given, signs in as a
 * guest, creates Aria and enters the town; Dispose signs out after every test. Find, Click and
 * Text fail at once on a missing object, and Click also runs frames, so the UI steps need no
 * polling of their own; server replies are awaited with LoginTests.Until.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[Collection("engine")]
public class ItemsTests : IDisposable
{
	const string Wnd = "NGUIRoot/UICamera/RoleWnd(Clone)/background/bg2/";
	const string Up = Wnd + "upPanel/";

	/// <summary>
	/// Runs 0.05 s frames until the time is covered, about ten for 0.5 s, and sleeps 5 ms per
	/// frame, so real time passes too.
	/// </summary>
	internal static void Wait(float seconds)
	{
		for (float t = 0f; t < seconds; t += 0.05f)
		{
			PlayerLoop.Frame(0.05f);
			Thread.Sleep(5);
		}
	}

	internal static GameObject Find(string path)
	{
		GameObject go = GameObject.Find(path);
		Assert.True(go != null, path);
		return go;
	}

	/// <summary>
	/// After the click, 0.3 s of frames run, so its window or reply can appear before the next
	/// step.
	/// </summary>
	internal static void Click(string path)
	{
		Assert.True(UICamera.Click(Find(path)), path);
		Wait(0.3f);
	}

	internal static string Text(string path)
	{
		return Find(path).GetComponent<UILabel>().text;
	}

	/// <summary>
	/// A new role, given what NewRole.txt gives and then the lines asked for, enters the town on a
	/// game server of its own, which it gives back.
	/// </summary>
	internal static GameServer Town(params string[] newRole)
	{
		// NewRole.txt is read from the test output folder, and the extra lines, such as "level 10"
		// or "item 500 1", are added after its own.
		List<string> lines = new List<string>(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "NewRole.txt")));
		lines.AddRange(newRole);
		// Every call starts a new server on free ports, so even the second Town in one test gets a
		// fresh role.
		GameServer server = new GameServer(LoginTests.FreePort(), LoginTests.FreePort());
		server.m_NewRole = lines.ToArray();
		server.Start();
		SdkTests.LogoSdk();
		string url = "http://127.0.0.1:" + server.m_HttpPort + "/";
		// Every pingChecker in the scene is pointed at the new server before the old scene is
		// left.
		foreach (pingChecker checker in Object.FindObjectsOfType<pingChecker>())
		{
			checker.m_pingAddress = url;
		}
		Leave();
		PlayerLoop.sceneLoader = Scenes.Load;
		PlayerLoop.LoadLevel("login");
		PlayerLoop.Frame(0.05f);
		AreaInfo_ping area = new AreaInfo_ping();
		area.Info.AreaID = "1";
		area.Info.AreaName = "Local";
		area.Info.ServerURL = url;
		EyeGlobal.areaInfoList[0] = area;
		// The agreement is marked done and the guest login is made before Enter Game is clicked.
		LoginUI.m_bAgreementOver = true;
		EyeSDK.Login_with_guest();
		EyeGlobal.selectedServerInfo = new ServerInfo();
		EyeGlobal.selectedServerInfo.ServerID = "1";
		EyeGlobal.selectedServerInfo.IP = "127.0.0.1";
		EyeGlobal.selectedServerInfo.Port = server.m_HttpPort.ToString();
		Assert.True(UICamera.Click(Find("LoginUI").GetComponent<LoginUI>().m_GO_EnterGame));
		// A fresh server has no role, so the create window is always expected.
		LoginTests.Until(() => GameObject.Find("SelectRole/CreateRoleWnd") != null);
		Find("SelectRole/CreateRoleWnd/input_name").GetComponent<UIInput>().value = "Aria";
		Assert.True(UICamera.Click(Find("SelectRole/CreateRoleWnd/bt_Create")));
		LoginTests.Until(() => GameObject.Find("SelectRole/SelectRoleWnd") != null);
		Assert.True(UICamera.Click(Find("SelectRole/SelectRoleWnd/bt_Enter")));
		LoginTests.Until(() => GameObject.Find("NGUIRoot/UICamera/$TownUi/MainCity/head") != null);
		Wait(0.5f);
		return server;
	}

	static void Leave()
	{
		// Windows are hidden only while the town UI exists; the sign-out runs either way.
		if (GameObject.Find("NGUIRoot/UICamera/$TownUi") != null)
		{
			UIMgr.Hide_all();
		}
		LoginTests.SignOut();
	}

	public void Dispose()
	{
		Leave();
	}

	/// <summary>
	/// Equipment by slot; the tests use 0 for the weapon and 2 for the clothing.
	/// </summary>
	static sdGameItem Equipped(int pos)
	{
		return Singleton<sdGameItemMgr>.Instance.getEquipItemByPos(pos);
	}

	static uint Money()
	{
		return Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.NonMoney;
	}

	static void OpenHeroInfo()
	{
		Click("NGUIRoot/UICamera/$TownUi/MainCity/right/Btn_heroinfo");
		Wait(0.5f);
	}

	[Fact]
	public void HeroInfoShowsTheRolesLevelAndEquipment()
	{
		Town();
		OpenHeroInfo();
		Assert.Equal("1", Text(Wnd + "propPanel/Level"));
		Assert.Equal("Recruit", Text(Wnd + "propPanel/MilitaryRank"));
		Assert.Equal("sword1", Find(Wnd + "avatarbg/equipPanel/weapon/icon").GetComponent<UISprite>().spriteName);
		Assert.Equal("armor1", Find(Wnd + "avatarbg/equipPanel/clothing/icon").GetComponent<UISprite>().spriteName);
		// The helmet's OnClick is called directly, with no wait, before the weapon is clicked; the
		// tip must then name the weapon.
		Find(Wnd + "avatarbg/equipPanel/helmet").GetComponent<sdItemIcon>().OnClick();
		Click(Wnd + "avatarbg/equipPanel/weapon");
		Assert.Equal("[ffffff]Iron Sword", Text(Wnd + "upPanel/tipPanel/Tip_Item_Name"));
	}

	[Fact]
	public void EquippingFromTheBagSwapsTheOldItemBack()
	{
		Town();
		OpenHeroInfo();
		Click(Wnd + "tabs/bagTab");
		// Steel Sword, template 1002, is equipped from the bag; the reply puts Iron Sword, 1001,
		// back in the bag as the first item of class 0, 0.
		Click(Wnd + "bagbg/itempanel/item");
		Assert.Equal("Steel Sword", Text("NGUIRoot/UICamera/TipWnd(Clone)/name"));
		Click("NGUIRoot/UICamera/TipWnd(Clone)/btn_equip");
		LoginTests.Until(() => Equipped(0) != null && Equipped(0).templateID == 1002);
		Wait(0.3f);
		Assert.Equal(1001, Singleton<sdGameItemMgr>.Instance.getItemByClass(0, 0).templateID);
		Assert.Equal("sword2", Find(Wnd + "avatarbg/equipPanel/weapon/icon").GetComponent<UISprite>().spriteName);
		Assert.Equal("sword1", Find(Wnd + "bagbg/itempanel/item(Clone)/icon").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void EnhanceOnceThenToTheMostTheStonesPay()
	{
		// Level 10, 5000 money and 60 stones of template 500. One enhance costs 200 money and 5
		// stones (60 to 55); enhance max then goes to +4 with 45 more stones, leaving 10, and
		// offers +5 next.
		Town("level 10");
		OpenEnhance();
		Assert.Equal("Enhance to +1", Text(Up + "itemMakePanel/ItemUp_UpLevel"));
		Click(Up + "itemMakePanel/btn_itemup");
		LoginTests.Until(() => Equipped(0).upLevel == 1);
		Assert.Equal(5000u - 200, Money());
		Assert.Equal(55, Singleton<sdGameItemMgr>.Instance.GetItemCount(500));
		Wait(0.5f);
		Click(Up + "itemMakePanel/btn_itemupmax");
		LoginTests.Until(() => Equipped(0).upLevel == 4);
		Assert.Equal(10, Singleton<sdGameItemMgr>.Instance.GetItemCount(500));
		Wait(0.5f);
		Assert.Equal("Enhance to +5", Text(Up + "itemMakePanel/ItemUp_UpLevel"));
		Assert.Equal("Lv.4", Text(Wnd + "avatarbg/equipPanel/weapon/count"));
	}

	static string MsgLine()
	{
		GameObject line = GameObject.Find("NGUIRoot/UICamera/MsgLine(Clone)/Label");
		return line == null ? null : line.GetComponent<UILabel>().text;
	}

	static void OpenEnhance()
	{
		OpenHeroInfo();
		Click(Wnd + "avatarbg/equipPanel/weapon");
		Click(Up + "tabs/upRadioBtn");
	}

	[Fact]
	public void EnhanceIsRefusedWithoutTheMoneyOrAtTheRolesLevel()
	{
		// With 100 money the enhance is refused and nothing changes.
		Town("money 100");
		OpenEnhance();
		Click(Up + "itemMakePanel/btn_itemup");
		LoginTests.Until(() => MsgLine() == "The enhance needs more stones or money.");
		Assert.Equal(0, Equipped(0).upLevel);
		Assert.Equal(100u, Money());

		// A level 1 role reaches +1 only; the next enhance and enhance max each bring a box about
		// the level cap.
		Town("level 1");
		OpenEnhance();
		Click(Up + "itemMakePanel/btn_itemup");
		LoginTests.Until(() => Equipped(0).upLevel == 1);
		Wait(0.5f);
		Click(Up + "itemMakePanel/btn_itemup");
		Wait(0.5f);
		Assert.Equal(1, Equipped(0).upLevel);
		Assert.Equal("An item can't be enhanced past your level.", Singleton<sdUICharacter>.Instance.GetMsgBox().m_lbText.text);
		// The first box is closed, so the text read after enhance max is the new box's.
		Click("NGUIRoot/UICamera/msgBoxPrefab(Clone)/bg/msg_ok");
		Click(Up + "itemMakePanel/btn_itemupmax");
		Assert.Equal("This item is at your level; level up to enhance it further.", Singleton<sdUICharacter>.Instance.GetMsgBox().m_lbText.text);
	}

	static void OpenMake(string piece)
	{
		OpenHeroInfo();
		Click(Wnd + "avatarbg/equipPanel/" + piece);
		Click(Up + "tabs/makeRadioBtn");
	}

	/// <summary>
	/// True once the slot holds the template and the make success panel is showing.
	/// </summary>
	static bool MadeInto(int pos, int tid)
	{
		return Equipped(pos).templateID == tid && GameObject.Find(Wnd + "makeSuccessPanel") != null;
	}

	[Fact]
	public void MakingTurnsThePieceIntoTheNextOfItsFormulaForItsMoneyAndStones()
	{
		Town();
		OpenMake("weapon");
		// Making Iron Sword 1001 gives 1002 for 1000 money and 25 stones; after the back button a
		// second make gives 1003, a third is refused as final, and the clothing lacks materials.
		Click(Up + "itemMakePanel/btn_makeup");
		LoginTests.Until(() => MadeInto(0, 1002));
		Assert.Equal(5000u - 1000, Money());
		Assert.Equal(60 - 25, Singleton<sdGameItemMgr>.Instance.GetItemCount(500));
		Assert.Equal("Atk: 30 -> [00ff00]50", Text(Wnd + "makeSuccessPanel/ItemMake_Value"));
		Assert.NotNull(GameObject.Find("NGUIRoot/UICamera/ScorePanel(Clone)"));
		Click("NGUIRoot/UICamera/TownTopUI(Clone)/Btn_back");
		Click(Up + "itemMakePanel/btn_makeup");
		LoginTests.Until(() => MadeInto(0, 1003));
		Click("NGUIRoot/UICamera/TownTopUI(Clone)/Btn_back");
		Click(Up + "itemMakePanel/btn_makeup");
		Assert.Equal("Already at its final stage.", MsgLine());
		Click(Wnd + "avatarbg/equipPanel/clothing");
		Click(Up + "itemMakePanel/btn_makeup");
		Assert.Equal("Not enough materials to make this piece.", MsgLine());
	}

	[Fact]
	public void MakingShortOfMoneyOffersMoney()
	{
		// 500 money is below the 1000 a make costs, so the box offers money, and cancelling leaves
		// the weapon at 1001.
		Town("money 500");
		OpenMake("weapon");
		Click(Up + "itemMakePanel/btn_makeup");
		Assert.Equal("Not enough money to make this piece. Get more money?", Singleton<sdUICharacter>.Instance.GetMsgBox().m_lbText.text);
		Click("NGUIRoot/UICamera/msgBoxPrefab(Clone)/bg/msg_cancel");
		Assert.Equal(1001, Equipped(0).templateID);
	}

	[Fact]
	public void ALevelTenRolesArmourAtNineShowsItsMakePageAndIsMade()
	{
		// With level 10, 10000 money and 190 more stones, the armour is enhanced max to +9 and
		// then made into 1202, keeping +9; all the money is spent.
		Town("level 10", "money 10000", "item 500 190");
		OpenHeroInfo();
		Click(Wnd + "avatarbg/equipPanel/clothing");
		Click(Up + "tabs/upRadioBtn");
		Click(Up + "itemMakePanel/btn_itemupmax");
		LoginTests.Until(() => Equipped(2).upLevel == 9);
		Wait(0.5f);
		Click(Up + "tabs/makeRadioBtn");
		Click(Up + "itemMakePanel/btn_makeup");
		LoginTests.Until(() => MadeInto(2, 1202));
		Assert.Equal(9, Equipped(2).upLevel);
		Assert.Equal(0u, Money());
	}

	static int[] Gems(sdGameItem item)
	{
		// Reads the item again by instance id, so the gem list reflects the latest server update.
		return Singleton<sdGameItemMgr>.Instance.getItem(item.instanceID).gemList;
	}

	[Fact]
	public void GemIsSetInAHoleThenThreeAreMergedIntoTheNextGem()
	{
		Town();
		OpenHeroInfo();
		Click(Wnd + "avatarbg/equipPanel/weapon");
		Click(Up + "tabs/gemRadioBtn");
		// Setting gem 5101 in the first hole leaves 6 in the bag. Merging three of them, one
		// picked before the select window is closed, costs 100 money, gives one 5102 and leaves 3.
		Click(Up + "gemSetPanel/item1");
		Click("NGUIRoot/UICamera/itemSelectWnd(Clone)/list/item0");
		LoginTests.Until(() => Gems(Equipped(0))[0] == 5101);
		Assert.Equal(6, Singleton<sdGameItemMgr>.Instance.GetItemCount(5101));
		Wait(0.5f);
		Assert.Equal("ruby1", Find(Up + "gemSetPanel/item1/icon").GetComponent<UISprite>().spriteName);

		Click(Up + "gemSetPanel/btn_merge");
		Click(Wnd + "gemSynPanel/item0");
		Click("NGUIRoot/UICamera/itemSelectWnd(Clone)/list/item0");
		Click("NGUIRoot/UICamera/itemSelectWnd(Clone)/btn_close");
		Assert.Equal("100", Text(Wnd + "gemSynPanel/money1"));
		Click(Wnd + "gemSynPanel/btn_merge");
		LoginTests.Until(() => Singleton<sdGameItemMgr>.Instance.GetItemCount(5102) == 1);
		Assert.Equal(3, Singleton<sdGameItemMgr>.Instance.GetItemCount(5101));
		Assert.Equal(5000u - 100, Money());
		Wait(0.5f);
		Assert.Equal("ruby2", Find(Wnd + "gemSynPanel/result/icon").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void AFullBagRefusesTheGemTakenOut()
	{
		List<string> filler = new List<string>();
		for (int i = 0; i < 41; i++)
		{
			filler.Add("item 500 1");
		}
		// The bag count is 8 + 41 + 1 = 50, which is why each stone is added on a line of its own.
		Town(filler.ToArray());
		// The new role's eight bag items, the stones and the day's sign-in award fill the bag.
		LoginTests.Until(() => Singleton<sdGameItemMgr>.Instance.GetBagItemCount() == 50);
		OpenHeroInfo();
		Click(Wnd + "avatarbg/equipPanel/weapon");
		Click(Up + "tabs/gemRadioBtn");
		Click(Up + "gemSetPanel/item1");
		Click("NGUIRoot/UICamera/itemSelectWnd(Clone)/list/item0");
		LoginTests.Until(() => Gems(Equipped(0))[0] == 5101);
		Wait(0.5f);
		// Clicking the set gem again offers to take it out; after OK the full bag refuses, so the
		// gem stays and the bag still holds 6 of 5101.
		Click(Up + "gemSetPanel/item1");
		Click("NGUIRoot/UICamera/msgBoxPrefab(Clone)/bg/msg_ok");
		Wait(0.5f);
		Assert.Equal(5101, Gems(Equipped(0))[0]);
		Assert.Equal(6, Singleton<sdGameItemMgr>.Instance.GetItemCount(5101));
	}

	[Fact]
	public void PassiveSkillLevelsUpForItsMoneyAndTheListFollows()
	{
		Town();
		// Skill 9101 goes from level 1 to 2 for 500 money; the skill count stays the same, and
		// level 12 is needed next, so the up button is removed.
		Assert.Equal(1, Singleton<sdGameSkillMgr>.Instance.GetSkill(9101).byLevel);
		OpenHeroInfo();
		int known = Singleton<sdGameSkillMgr>.Instance.GetSkillList().Count;
		Click(Wnd + "propPanel/skill/upBtn");
		LoginTests.Until(() => Singleton<sdGameSkillMgr>.Instance.GetSkill(9101).byLevel == 2);
		Assert.Equal(5000u - 500, Money());
		Assert.Equal(known, Singleton<sdGameSkillMgr>.Instance.GetSkillList().Count);
		Assert.Contains("Needs level 12", Text(Wnd + "propPanel/skill/error"));
		Assert.Null(GameObject.Find(Wnd + "propPanel/skill/upBtn"));
	}

	[Fact]
	public void ItemTipTellsWhereTheItemIsFound()
	{
		Town();
		OpenHeroInfo();
		Click(Wnd + "tabs/bagTab");
		// A stone has no equip button, and its source list shows the shop as not open.
		Click(Wnd + "bagbg/itempanel/item(Clone)");
		Assert.Equal("Enhance Stone", Text("NGUIRoot/UICamera/TipWnd(Clone)/name"));
		Assert.False(GameObject.Find("NGUIRoot/UICamera/TipWnd(Clone)/btn_equip") != null);
		Click("NGUIRoot/UICamera/TipWnd(Clone)/btn_get");
		Assert.Equal("[FFDFB0]Mystery Shop[FF0000]  (not open)", Text("NGUIRoot/UICamera/SourcePanel(Clone)/dragPanel/source(Clone)0/txtName"));
	}

	const string Fw = "NGUIRoot/UICamera/FashionWnd(Clone)/";
	const string Cart = "NGUIRoot/UICamera/FashionBuyWnd_prefab(Clone)/";
	const string Cash = "NGUIRoot/UICamera/TownTopUI(Clone)/CoinMenu/Sprite_cashbg/LB_cash";

	static int Outfits(sdGameItemMgr.ItemState state)
	{
		// Counts every outfit in the given state.
		return Singleton<sdGameItemMgr>.Instance.GetAllFashionItem((int)state, -1).Count;
	}

	/// <summary>
	/// The outfit shop from the character window's avatar tab, a hat and a coat tried on into the
	/// cart, and the cart's buy window.
	/// </summary>
	static void CartHatAndCoat()
	{
		OpenHeroInfo();
		Click(Wnd + "tabs/avatarTab");
		Click(Fw + "Sprite_bg/Sprite_bottom/Sprite_mall");
		LoginTests.Until(() => GameObject.Find(Fw + "mallpanel/panel/item0") != null);
		foreach (string tab in new string[] { "tab_hat", "tab_clothes" })
		{
			Click(Fw + tab);
			Click(Fw + "mallpanel/panel/item0/Sprite_bg/Button_buy");
			Click("NGUIRoot/UICamera/TipWnd(Clone)/btn_tryon");
		}
		Click(Fw + "btn_buyall");
		Assert.Equal("140", Text(Cart + "Label_cash"));
	}

	[Fact]
	public void OutfitsBoughtThroughTheCartAreWornWithTheirSetBonus()
	{
		Town();
		CartHatAndCoat();
		Click(Cart + "btn_confirm");
		// Both pieces are in Dress state and crystals read 160, 140 down from 300.
		LoginTests.Until(() => Outfits(sdGameItemMgr.ItemState.eItemState_Dress) == 2 && Text(Cash) == "160");
		Click(Fw + "Sprite_bg/Sprite_bottom/Sprite_mall");
		foreach (string tab in new string[] { "tab_hat", "tab_clothes" })
		{
			Click(Fw + tab);
			// The wardrobe drops a click on a piece within 0.2 s of real time of the last.
			Thread.Sleep(250);
			Click(Fw + "clothespanel/panel/item0");
			Click("NGUIRoot/UICamera/TipWnd(Clone)/btn_equip");
		}
		// Wearing both gives the pieces' own stats plus the set line Max HP +100.
		LoginTests.Until(() => Outfits(sdGameItemMgr.ItemState.eItemState_Wear) == 2);
		Click(Fw + "btn_property");
		List<string> lines = new List<string>();
		foreach (UILabel label in Find("NGUIRoot/UICamera/FashionProWnd(Clone)/panel").GetComponentsInChildren<UILabel>())
		{
			lines.Add(label.text);
		}
		Assert.Contains("[ffffff]Max HP：[00ff00]+130", lines);
		Assert.Contains("[ffffff]Def：[00ff00]+25", lines);
		Assert.Contains("Max HP：+100", lines);
	}

	[Fact]
	public void ACartBeyondTheCrystalsIsNotBought()
	{
		// With 100 crystals the 140 total shows red; the buy is refused with a box, nothing is
		// dressed and 100 remain.
		Town("cash 100");
		CartHatAndCoat();
		Assert.Equal(Color.red, Find(Cart + "Label_cash").GetComponent<UILabel>().color);
		Click(Cart + "btn_confirm");
		Assert.Equal("Not enough crystals.", Singleton<sdUICharacter>.Instance.GetMsgBox().m_lbText.text);
		Wait(0.5f);
		Assert.Equal(0, Outfits(sdGameItemMgr.ItemState.eItemState_Dress));
		Assert.Equal("100", Text(Cash));
	}

	[Fact]
	public void TwoCoatsAndARoleItemMergeIntoTheNextCoat()
	{
		// Two coats of template 4002 are given; the merge help window is checked and closed before
		// merging.
		Town("item 4002 1", "item 4002 1");
		OpenHeroInfo();
		Click(Wnd + "tabs/avatarTab");
		Click(Fw + "clothespanel/Sprite_bottom/Btn_merge");
		Click(Fw + "mergepanel/question");
		const string Help = "NGUIRoot/UICamera/ActivityIntroduce(Clone)/";
		Assert.Equal("Outfit Guide", Text(Help + "FullscreenFrame/Sprite_title/Sprite_word/LB_Guild1Atlas_Thydsm"));
		Assert.Equal("The merge uses up both pieces and the role item.", Text(Help + "Scroll View/item2/Label_name"));
		Click(Help + "FullscreenFrame/Sprite_close");
		Click(Fw + "mergepanel/item1");
		string pieces = "NGUIRoot/UICamera/FMergeSelectItemWnd(Clone)/";
		// One picked piece is refused with a box; after OK the second piece is picked too.
		Click(pieces + "panel/item0");
		Click(pieces + "Sprite_bottom/Btn_merge");
		Assert.Equal("Choose two outfit pieces to merge.", Singleton<sdUICharacter>.Instance.GetMsgBox().m_lbText.text);
		Click("NGUIRoot/UICamera/msgBoxPrefab(Clone)/bg/msg_ok");
		Click(pieces + "panel/item1");
		Click(pieces + "Sprite_bottom/Btn_merge");
		Click(Fw + "mergepanel/merger");
		string cloth = "NGUIRoot/UICamera/FMergeSelectWnd(Clone)/";
		// The role item in the merger list's first slot is read before it is clicked, so after the
		// merge its count can be checked to be one lower, with both coats gone.
		sdGameItem box = Singleton<sdGameItemMgr>.Instance.getItem(Find(cloth + "panel/item0").GetComponent<sdItemIcon>().itemId);
		int boxes = Singleton<sdGameItemMgr>.Instance.GetItemCount(box.templateID);
		Click(cloth + "panel/item0");
		Click(cloth + "Sprite_bottom/Btn_merge");
		Click(Fw + "mergepanel/Sprite_bottom/Btn_merge");
		LoginTests.Until(() => GameObject.Find("NGUIRoot/UICamera/FashionMergeOKWnd(Clone)") != null);
		Assert.Equal("Starlight Coat", Text("NGUIRoot/UICamera/FashionMergeOKWnd(Clone)/item/name"));
		Assert.Null(Singleton<sdGameItemMgr>.Instance.GetItemByTid(4002));
		Assert.Equal(boxes - 1, Singleton<sdGameItemMgr>.Instance.GetItemCount(box.templateID));
	}

	[Fact]
	public void ASecondMergeInTheOpenPanelShowsItsCoatToo()
	{
		// Four coats allow two merges with the panel left open; each round closes the result
		// window, so the next round finds a new one.
		Town("item 4002 1", "item 4002 1", "item 4002 1", "item 4002 1");
		OpenHeroInfo();
		Click(Wnd + "tabs/avatarTab");
		Click(Fw + "clothespanel/Sprite_bottom/Btn_merge");
		const string Ok = "NGUIRoot/UICamera/FashionMergeOKWnd(Clone)/";
		for (int merge = 0; merge < 2; merge++)
		{
			Click(Fw + "mergepanel/item1");
			string pieces = "NGUIRoot/UICamera/FMergeSelectItemWnd(Clone)/";
			int picked = 0;
			foreach (sdItemIcon piece in Find(pieces + "panel").GetComponentsInChildren<sdItemIcon>())
			{
				sdGameItem coat = Singleton<sdGameItemMgr>.Instance.getItem(piece.itemId);
				// picked++ runs only for 4002 coats, so the first two coat icons are clicked and
				// any later ones are left alone.
				if (coat != null && coat.templateID == 4002 && picked++ < 2)
				{
					Assert.True(UICamera.Click(piece.gameObject));
					Wait(0.3f);
				}
			}
			Click(pieces + "Sprite_bottom/Btn_merge");
			Click(Fw + "mergepanel/merger");
			string cloth = "NGUIRoot/UICamera/FMergeSelectWnd(Clone)/";
			Click(cloth + "panel/item0");
			Click(cloth + "Sprite_bottom/Btn_merge");
			Click(Fw + "mergepanel/Sprite_bottom/Btn_merge");
			LoginTests.Until(() => GameObject.Find(Ok + "item/name") != null);
			Assert.Equal("Starlight Coat", Text(Ok + "item/name"));
			Click(Ok + "btn_close");
		}
		Assert.Null(Singleton<sdGameItemMgr>.Instance.GetItemByTid(4002));
	}

	/// <summary>
	/// The recommended deck set, the first stage is started with its pet teams on the fight HUD.
	/// </summary>
	static void StageWithTheDeck()
	{
		Town();
		Click("NGUIRoot/UICamera/$TownUi/MainMenu/Btn_Character");
		Click("NGUIRoot/UICamera/$TownUi/MainMenu/SubMenu_Character/btnPetWar");
		// The recommended deck is accepted, and the pet in using slot 2 is awaited before the
		// first stage is prepared and started.
		Click("NGUIRoot/UICamera/PetWarPnl(Clone)/btn_recommend");
		Click("NGUIRoot/UICamera/PetRecommendPnl(Clone)/btn_accept");
		LoginTests.Until(() => Singleton<sdNewPetMgr>.Instance.Get_using_dbid(2) != 0);
		Click("NGUIRoot/UICamera/TownTopUI(Clone)/Btn_back");
		StagesTests.Prepare(1);
		StagesTests.Start("$Stage_11_1");
		Wait(0.5f);
	}

	[Fact]
	public void PetTeamsOfTheDeckAreSummonedAndSwitchedInAStageAfterTheirCooldown()
	{
		StageWithTheDeck();
		sdNewPetMgr pets = Singleton<sdNewPetMgr>.Instance;
		sdMainChar hero = Singleton<sdGlobalDatabase>.Instance.mainChar;
		// Team 0 summons pets 0 and 1 at full HP. Team 1 is refused while cooling down; after 5 s
		// it summons pet 2 and replaces team 0, leaving one retainer.
		Click("NGUIRoot/UICamera/FightUi/PetTeam0");
		Assert.NotNull(hero.GetRetainer(pets.Get_using_dbid(0)));
		Assert.NotNull(hero.GetRetainer(pets.Get_using_dbid(1)));
		Assert.Equal(1f, Find("NGUIRoot/UICamera/FightUi/PetTeam0/Pet1/Hp").GetComponent<UISprite>().fillAmount);
		Click("NGUIRoot/UICamera/FightUi/PetTeam1");
		Assert.Equal("The pets are not ready yet.", Text("NGUIRoot/UICamera/MsgLine(Clone)/Label"));
		Assert.Null(hero.GetRetainer(pets.Get_using_dbid(2)));
		Wait(5f);
		Click("NGUIRoot/UICamera/FightUi/PetTeam1");
		Assert.NotNull(hero.GetRetainer(pets.Get_using_dbid(2)));
		Assert.Null(hero.GetRetainer(pets.Get_using_dbid(0)));
		Assert.Single(hero.Retainer);
	}

	[Fact]
	public void PetSkillShortcutCastsTheFourthSkillAndTheToggleGathersThePets()
	{
		const string Hud = "NGUIRoot/UICamera/FightUi/";
		StageWithTheDeck();
		Click(Hud + "PetTeam0");
		sdGameMonster pet = (sdGameMonster)Singleton<sdGlobalDatabase>.Instance.mainChar.GetRetainer(Singleton<sdNewPetMgr>.Instance.Get_using_dbid(0));
		// Tapping pet 1's background casts its fourth skill, which goes into cooldown showing 5.
		// Btn_petback toggles bMuster and the pet's auto fight, flips its label between Attack and
		// Gather, and has a cooldown of its own showing 5.
		Click(Hud + "PetTeam0/Pet1/Bg1");
		Assert.Equal((int)sdSkill.SkillState.Cooldown, pet.skillTree.getSkill(((sdPetProperty)pet.Property).SkillInfo4_SkillID).skillState);
		Assert.Equal("5", Text(Hud + "PetTeam0/Pet1/LB_cd"));
		Click(Hud + "Btn_petback");
		Assert.True(sdGameLevel.instance.bMuster);
		Assert.False(pet.AutoFightSystem.Enable);
		Assert.Equal("Attack", Text(Hud + "Btn_petback/lb_petback2"));
		Click(Hud + "Btn_petback");
		Assert.False(sdGameLevel.instance.bMuster);
		Assert.True(pet.AutoFightSystem.Enable);
		Assert.Equal("Gather", Text(Hud + "Btn_petback/lb_petback2"));
		Assert.Equal("5", Text(Hud + "Btn_petback/LB_cd"));
	}
}
