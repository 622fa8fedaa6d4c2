/*
 * These tests drive the pet screens of a running game through their UI object paths and check the
 * outcome in both the on-screen labels and the pet manager's data. Each test first loads the town,
 * through Town or OpenPets. It then clicks the same buttons a player would and waits through
 * LoginTests.Until for the state to change before asserting. Pet and Gather read the current pet
 * and stack counts from sdNewPetMgr, so assertions see live state rather than cached values. The
 * hub, war deck, tip, collection book and wardrobe each run in their own test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit does not run tests of one collection in parallel, so these tests never touch the single
/// game scene at the same time.
/// </summary>
[Collection("engine")]
public class PetsTests
{
	/// <summary>
	/// Panels are spawned from prefabs, so their scene names carry the "(Clone)" suffix; every hub
	/// and deck path below is built on these prefixes.
	/// </summary>
	const string Grow = "NGUIRoot/UICamera/PetGrowPnl(Clone)/";
	const string War = "NGUIRoot/UICamera/PetWarPnl(Clone)/";

	/// <summary>
	/// Scans the whole pet list and returns the first pet with the template, or null if none has
	/// it. Callers read members straight off the result, so each test relies on that pet being
	/// owned.
	/// </summary>
	static sdPetProperty Pet(uint templateID)
	{
		foreach (sdPetProperty pet in Singleton<sdNewPetMgr>.Instance.GetPetList().Values)
		{
			if (pet.TemplateID == templateID)
			{
				return pet;
			}
		}
		return null;
	}

	/// <summary>
	/// A missing stack and a fully spent one both read as 0, so a check for 0 also passes once a
	/// stack is gone.
	/// </summary>
	static int Gather(int id)
	{
		CliProto.SC_GATHER_ITEM gather = Singleton<sdNewPetMgr>.Instance.getPetGatherItem(id);
		return gather == null ? 0 : gather.m_CT;
	}

	/// <summary>
	/// The order matters: the town must be loaded before the character menu exists, and the
	/// one-second wait lets the pet panel build its cards before one is clicked.
	/// </summary>
	static void OpenPets(string card)
	{
		ItemsTests.Town();
		ItemsTests.Click("NGUIRoot/UICamera/$TownUi/MainMenu/Btn_Character");
		ItemsTests.Click("NGUIRoot/UICamera/$TownUi/MainMenu/SubMenu_Character/Btn_pet");
		ItemsTests.Wait(1f);
		ItemsTests.Click(Grow + "panMyPet/" + card);
		ItemsTests.Wait(0.5f);
	}

	[Fact]
	public void PetHubListsThePetsBestFirstAndShowsTheOneClicked()
	{
		// Card 0 is selected on opening, which is why lbName already shows Leaf Sprite before any
		// card click.
		OpenPets("PetCard_HasCalled0");
		Assert.Equal("Leaf Sprite", ItemsTests.Text(Grow + "panMyPet/PetCard_HasCalled0/txtName"));
		Assert.Equal("Fire Wolf", ItemsTests.Text(Grow + "panMyPet/PetCard_HasCalled1/txtName"));
		Assert.Equal("Tide Turtle", ItemsTests.Text(Grow + "panMyPet/PetCard_HasCalled2/txtName"));
		Assert.Equal("Leaf Sprite", ItemsTests.Text(Grow + "lbName"));
		ItemsTests.Click(Grow + "panMyPet/PetCard_HasCalled2");
		Assert.Equal("Tide Turtle", ItemsTests.Text(Grow + "lbName"));
		Assert.Equal("1", ItemsTests.Text(Grow + "lbLevel2"));
	}

	[Fact]
	public void ExpWaterRaisesALevelAtTheThreshold()
	{
		OpenPets("PetCard_HasCalled1");
		ItemsTests.Click(Grow + "tabs/RbGrowSj");
		// At level 5 the bar reads 0/200, and each water adds 100. The first click leaves the pet
		// at 100/200, still level 5. The second reaches 200, raises it to level 6 and resets
		// experience to 0.
		Assert.Equal("0/200", ItemsTests.Text(Grow + "lbExp"));
		ItemsTests.Click(Grow + "btnEatWater0");
		LoginTests.Until(() => Pet(101).Experience == 100);
		Assert.Equal(5, Pet(101).Level);
		ItemsTests.Click(Grow + "btnEatWater0");
		LoginTests.Until(() => Pet(101).Level == 6);
		Assert.Equal(0uL, Pet(101).Experience);
		Assert.Equal(18, Gather(510));
		// Attack is checked as 10 per level plus 50, so level 6 gives 10 * 6 + 50 = 110.
		Assert.Equal(10 * 6 + 50, Pet(101).AtkDmgMax);
	}

	[Fact]
	public void QualityTakesTheFragmentsAndBreakThroughItsStones()
	{
		OpenPets("PetCard_HasCalled1");
		ItemsTests.Click(Grow + "tabs/RbGrowQh");
		// Quality needs the confirm box's OK, after which Up reaches 1 and fragment stack 61101 is
		// empty. A second attempt later in the test is then refused for lack of fragments.
		ItemsTests.Click(Grow + "btnPetJh");
		ItemsTests.Click("NGUIRoot/UICamera/msgBoxPrefab(Clone)/bg/msg_ok");
		LoginTests.Until(() => Pet(101).Up == 1);
		Assert.Equal(0, Gather(61101));
		Assert.True(ItemsTests.Find(Grow + "PetUpSuccessPnl").activeSelf);
		ItemsTests.Click(Grow + "btnPetTp");
		LoginTests.Until(() => Pet(101).Tupo == 1);
		// The break-through text is polled rather than asserted at once, because the panel fills
		// after Tupo has already changed.
		LoginTests.Until(() => ItemsTests.Text(Grow + "PetBrSuccessPnl/txtDesc") == "Max level 30; Attack +50; Def +20; Max HP +300");
		Assert.Equal(0, Gather(62001));
		// A break-through level of 1 lifts template 101's cap to 30, matching the text shown in
		// the panel.
		Assert.Equal(30, Singleton<sdNewPetMgr>.Instance.Get_max_level(101, 1));
		ItemsTests.Wait(0.5f);
		ItemsTests.Click(Grow + "btnPetJh");
		Assert.Equal("Not enough fragments.", ItemsTests.Text("NGUIRoot/UICamera/MsgLine(Clone)/Label"));
	}

	[Fact]
	public void SuccessPanelsCloseOnTheirButtonsAndTheLeftNumbersRollUp()
	{
		OpenPets("PetCard_HasCalled1");
		ItemsTests.Click(Grow + "tabs/RbGrowQh");
		ItemsTests.Click(Grow + "btnPetJh");
		ItemsTests.Click("NGUIRoot/UICamera/msgBoxPrefab(Clone)/bg/msg_ok");
		LoginTests.Until(() => Pet(101).Up == 1);
		// Right after the quality rise the label still shows 100. It reaches 110 only once the
		// success panel is closed, which is why the second check waits.
		Assert.Equal("100", ItemsTests.Text(Grow + "lbAttack2"));
		ItemsTests.Click(Grow + "PetUpSuccessPnl/btnPetUpClose");
		// GameObject.Find only returns active objects, so this passes whether the close button hid
		// the panel or destroyed it.
		Assert.Null(GameObject.Find(Grow + "PetUpSuccessPnl"));
		LoginTests.Until(() => ItemsTests.Text(Grow + "lbAttack2") == "110");
		ItemsTests.Click(Grow + "btnPetTp");
		LoginTests.Until(() => GameObject.Find(Grow + "PetBrSuccessPnl/btnPetBrClose") != null);
		ItemsTests.Click(Grow + "PetBrSuccessPnl/btnPetBrClose");
		Assert.Null(GameObject.Find(Grow + "PetBrSuccessPnl"));
	}

	[Fact]
	public void CardButtonOpensItsPetWhoseModelTurnsOnADragAndSortAndShopButtonsLeadOn()
	{
		OpenPets("PetCard_HasCalled0");
		ItemsTests.Click(Grow + "panMyPet/PetCard_HasCalled1/btnPetClick");
		Assert.Equal("Fire Wolf", ItemsTests.Text(Grow + "lbName"));
		ItemsTests.Click(Grow + "propModelLeft");
		Transform model = ItemsTests.Find(Grow + "propModelLeft").transform.GetChild(0);
		float turn = model.localEulerAngles.y;
		UICamera.Notify(ItemsTests.Find(Grow + "propModelLeft"), "OnDrag", new Vector2(40f, 0f));
		// A 40-pixel drag to the right turns the model by -20 degrees, half a degree per pixel
		// against the drag. For example, 0 becomes 340, wrapped into 0..360 and compared to three
		// decimals.
		Assert.Equal((turn + 340f) % 360f, model.localEulerAngles.y, 3);
		ItemsTests.Click(Grow + "tabs/RbGrowSj");
		ItemsTests.Click(Grow + "btnPet_Sort");
		// The sort button is checked by the panStrong object turning active.
		Assert.True(ItemsTests.Find(Grow + "panStrong").activeSelf);
		ItemsTests.Click(Grow + "btnPet_Shop");
		LoginTests.Until(() => GameObject.Find("NGUIRoot/UICamera/MagicTowerPanel2RE(Clone)/Main/Banners/grid/Banner1") != null);
	}

	[Fact]
	public void PetWearsARuneTakesASecondInItsPlaceAndRaisesIt()
	{
		const string Bag = "NGUIRoot/UICamera/SpellBagWnd(Clone)/";
		ItemsTests.Town("level 10");
		ItemsTests.Click("NGUIRoot/UICamera/$TownUi/MainMenu/Btn_Character");
		ItemsTests.Click("NGUIRoot/UICamera/$TownUi/MainMenu/SubMenu_Character/Btn_pet");
		ItemsTests.Click(Grow + "panMyPet/PetCard_HasCalled1");
		ItemsTests.Click(Grow + "spellIcon");
		ItemsTests.Click(Bag + "list/spellBagItem0");
		ItemsTests.Click(Bag + "btnEquip");
		// Equipping the first rune fills the pet's single equip slot, shows rune_flame and removes
		// the empty-slot plus marker.
		LoginTests.Until(() => Pet(101).equip.m_ItemCount == 1);
		Assert.Equal("rune_flame", ItemsTests.Find(Grow + "spellIcon/icon").GetComponent<UISprite>().spriteName);
		Assert.Null(GameObject.Find(Grow + "plus"));
		ItemsTests.Click(Grow + "spellIcon");
		ItemsTests.Click(Bag + "list/spellBagItem1");
		ItemsTests.Click(Bag + "btnEquip");
		// Equipping a second rune puts 3003 in slot 0, and the displaced 3002 goes back to the bag
		// at index 1 rather than being lost.
		LoginTests.Until(() => Pet(101).equip.m_Items[0].m_TID == 3003);
		Assert.Equal(1, Singleton<sdGameItemMgr>.Instance.GetItemByTid(3002).bagIndex);
		ItemsTests.Click(Grow + "spellIcon");
		ItemsTests.Click(Bag + "btnStrong");
		ItemsTests.Click("NGUIRoot/UICamera/SpellUpWnd(Clone)/btnUp");
		// The upgrade shows in two places, the pet's equip copy and the item manager's copy of
		// 3003, and both must reach 1.
		LoginTests.Until(() => Pet(101).equip.m_Items[0].m_UP == 1);
		Assert.Equal(1, Singleton<sdGameItemMgr>.Instance.GetItemByTid(3003).upLevel);
		ItemsTests.Click("NGUIRoot/UICamera/SpellUpWnd(Clone)/btnSpellUpClose");
		ItemsTests.Click(Bag + "btnSpellBagClose");
	}

	[Fact]
	public void BreakThroughWithoutItsStonesIsRefused()
	{
		// Town is given "gather 62001 0", naming stack 62001, the one the break-through test sees
		// emptied, so the player starts this test without stones.
		ItemsTests.Town("gather 62001 0");
		ItemsTests.Click("NGUIRoot/UICamera/$TownUi/MainMenu/Btn_Character");
		ItemsTests.Click("NGUIRoot/UICamera/$TownUi/MainMenu/SubMenu_Character/Btn_pet");
		ItemsTests.Wait(1f);
		ItemsTests.Click(Grow + "tabs/RbGrowQh");
		ItemsTests.Click(Grow + "btnPetTp");
		Assert.Equal("Not enough break stones.", ItemsTests.Text("NGUIRoot/UICamera/MsgLine(Clone)/Label"));
	}

	[Fact]
	public void PetSkillAtItsFirstLevelShowsTheNextLevelsText()
	{
		OpenPets("PetCard_HasCalled0");
		ItemsTests.Click(Grow + "tabs/RbGrowJn");
		// A skill at level 1 shows the text for level 2 as its next step.
		Assert.Equal("Leaf Dart Lv.2: 150% damage.", ItemsTests.Text(Grow + "lbNextContent0"));
	}

	[Fact]
	public void PetSkillRisesForItsBooks()
	{
		OpenPets("PetCard_HasCalled0");
		ItemsTests.Click(Grow + "tabs/RbGrowJn");
		ItemsTests.Click(Grow + "btnPetSkillLv");
		ItemsTests.Click("NGUIRoot/UICamera/msgBoxPrefab(Clone)/bg/msg_ok");
		// The skill book turns skill slot 1 into 61031, and book stack 63001 is left at 2.
		LoginTests.Until(() => Pet(103).Skill[1] == 61031);
		Assert.Equal(2, Gather(63001));
		ItemsTests.Wait(0.5f);
		Assert.Equal("Lv.2", ItemsTests.Text(Grow + "skill1/level/lbLevel"));
	}

	[Fact]
	public void DeckTakesTheChosenPetThenFillsByScore()
	{
		ItemsTests.Town();
		ItemsTests.Click("NGUIRoot/UICamera/$TownUi/MainMenu/Btn_Character");
		ItemsTests.Click("NGUIRoot/UICamera/$TownUi/MainMenu/SubMenu_Character/btnPetWar");
		ItemsTests.Wait(1f);
		// UICamera.Click must report the first bag card as handled; clicking slot 0 afterwards
		// places that selection, which is pet 102.
		Assert.True(UICamera.Click(ItemsTests.Find(War + "bag/grid").GetComponentInChildren<sdUIPetWarCard>().gameObject));
		ItemsTests.Click(War + "deck_slot/slot_0/slot(Clone)");
		LoginTests.Until(() => Singleton<sdNewPetMgr>.Instance.Get_using_dbid(0) == Pet(102).DBID);
		ItemsTests.Click(War + "btn_recommend");
		ItemsTests.Click("NGUIRoot/UICamera/PetRecommendPnl(Clone)/grid/element_Fire");
		ItemsTests.Click("NGUIRoot/UICamera/PetRecommendPnl(Clone)/btn_accept");
		// With the Fire element chosen, only Fire Wolf qualifies. It replaces slot 0, and slot 1
		// stays empty with DBID 0.
		LoginTests.Until(() => Singleton<sdNewPetMgr>.Instance.Get_using_dbid(0) == Pet(101).DBID);
		Assert.Equal(0uL, Singleton<sdNewPetMgr>.Instance.Get_using_dbid(1));
		ItemsTests.Click(War + "btn_recommend");
		ItemsTests.Click("NGUIRoot/UICamera/PetRecommendPnl(Clone)/btn_accept");
		LoginTests.Until(() => Singleton<sdNewPetMgr>.Instance.Get_using_dbid(2) != 0);
		// With no element chosen, the deck is filled by score from the top: Leaf Sprite, then Fire
		// Wolf, then Tide Turtle.
		Assert.Equal(new ulong[] { Pet(103).DBID, Pet(101).DBID, Pet(102).DBID }, new ulong[] { Singleton<sdNewPetMgr>.Instance.Get_using_dbid(0), Singleton<sdNewPetMgr>.Instance.Get_using_dbid(1), Singleton<sdNewPetMgr>.Instance.Get_using_dbid(2) });
		ItemsTests.Wait(0.5f);
		Assert.Equal("Leaf Sprite", ItemsTests.Text(War + "deck_slot/slot_0/slot(Clone)/txtName"));
		ItemsTests.Click(War + "btn_use");
		// The deck just built is the active one, so using it again is refused.
		Assert.Equal("This deck is already in use.", ItemsTests.Text("NGUIRoot/UICamera/MsgLine(Clone)/Label"));
	}

	[Fact]
	public void PetScoreByTemplateCountsTheStatsOfItsLevel()
	{
		ItemsTests.Town();
		sdConfDataMgr conf = sdConfDataMgr.Instance();
		int level1 = conf.GetPetScoreByTemplateID(101, 0, 1);
		int level12 = conf.GetPetScoreByTemplateID(101, 0, 12);
		// The score must be positive and rise with level, from level 1 to level 12 for the same
		// template.
		Assert.True(level12 > level1 && level1 > 0);
		// Scoring a pet built from the same template and arguments must give the same value as the
		// template shortcut.
		Assert.Equal(conf.GetScore(Singleton<sdNewPetMgr>.Instance.GetPetInfoByTemplateID(101, 2, 12, 0)), conf.GetPetScoreByTemplateID(101, 2, 12));
	}

	[Fact]
	public void PetBigTipShowsTheStatsAndScoreOfItsLevel()
	{
		ItemsTests.Town();
		// The tip is opened directly with no source object, for template 102 at the given values.
		Singleton<sdUIPetControl>.Instance.ActivePetBigTipPnl(null, 102, 0, 5, 0);
		ItemsTests.Wait(0.5f);
		const string Tip = "NGUIRoot/UICamera/PetBigTipPnl(Clone)/";
		Assert.Equal("Tide Turtle", ItemsTests.Text(Tip + "lbName"));
		Assert.Equal("100", ItemsTests.Text(Tip + "lbAttack2"));
		Assert.Equal("575", ItemsTests.Text(Tip + "lbHp2"));
		Assert.Equal("Shell Bash Lv.2: 150% damage.", ItemsTests.Text(Tip + "lbNextContent0"));
		string score = sdConfDataMgr.Instance().GetPetScoreByTemplateID(102, 0, 5).ToString();
		// The num5 sprite is named "zl" plus the score's first digit; for example, a score of 4321
		// would expect "zl4".
		Assert.Equal("zl" + score[0], ItemsTests.Find(Tip + "num5").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void SortFiltersTheListInThePetWindowAndRefusesAFilterThatLeavesNoPet()
	{
		const string Sort = "NGUIRoot/UICamera/PetSortPnl(Clone)/";
		OpenPets("PetCard_HasCalled0");
		ItemsTests.Click(Grow + "btnSort");
		// Filter btn_s keeps two pets, so the third card and any leftover template card named
		// PetCard must be gone.
		ItemsTests.Click(Sort + "btn_s");
		ItemsTests.Click(Sort + "btn_ok");
		Assert.Equal("Leaf Sprite", ItemsTests.Text(Grow + "panMyPet/PetCard_HasCalled0/txtName"));
		Assert.Equal("Tide Turtle", ItemsTests.Text(Grow + "panMyPet/PetCard_HasCalled1/txtName"));
		Assert.Null(GameObject.Find(Grow + "panMyPet/PetCard_HasCalled2"));
		Assert.Null(GameObject.Find(Grow + "panMyPet/PetCard"));
		ItemsTests.Click(Grow + "btnSort");
		ItemsTests.Click(Sort + "btn_wood");
		ItemsTests.Click(Sort + "btn_water");
		ItemsTests.Click(Sort + "btn_ok");
		// Wood plus water matches no pet, so the filter is refused, and the sort panel stays open
		// with its OK button still found.
		Assert.Equal("No pet matches these filters.", ItemsTests.Text("NGUIRoot/UICamera/MsgLine(Clone)/Label"));
		Assert.NotNull(GameObject.Find(Sort + "btn_ok"));
	}

	[Fact]
	public void CollectionBookMarksTheOwnedPetsAndTheNewOneAndOpensThem()
	{
		OpenPets("PetCard_HasCalled0");
		// The notification announces a second pet of template 102 under DBID 900. Every slot of
		// its nested item, gem, RD/RD2 and skill arrays is given an instance first, so Receive
		// gets a fully built message.
		CliProto.SC_PET_SINGLE_ENTER_NTF enter = new CliProto.SC_PET_SINGLE_ENTER_NTF();
		enter.m_PetInfo.m_DBID = 900;
		enter.m_PetInfo.m_TemplateID = 102;
		for (int i = 0; i < enter.m_PetInfo.m_Equip.m_Items.Length; i++)
		{
			enter.m_PetInfo.m_Equip.m_Items[i] = new HeaderProto.SXITEM();
			for (int j = 0; j < enter.m_PetInfo.m_Equip.m_Items[i].m_GEM.Length; j++)
			{
				enter.m_PetInfo.m_Equip.m_Items[i].m_GEM[j] = new HeaderProto.SXGEM();
			}
			// m_RD2 is indexed with m_RD's length, so it must be at least as long as m_RD.
			for (int j = 0; j < enter.m_PetInfo.m_Equip.m_Items[i].m_RD.Length; j++)
			{
				enter.m_PetInfo.m_Equip.m_Items[i].m_RD[j] = new HeaderProto.SXSAP();
				enter.m_PetInfo.m_Equip.m_Items[i].m_RD2[j] = new HeaderProto.SXSAP();
			}
		}
		for (int i = 0; i < enter.m_PetInfo.m_Skill.m_Skills.Length; i++)
		{
			enter.m_PetInfo.m_Skill.m_Skills[i] = new HeaderProto.SXPSKILL();
		}
		ItemTests.Receive(enter);
		UIMgr.Show(eUI.CS_MENU);
		ItemsTests.Wait(0.5f);
		ItemsTests.Click("NGUIRoot/UICamera/CSMenuWnd(Clone)/Menu/Btn_dictionary");
		ItemsTests.Wait(0.5f);
		const string Book = "NGUIRoot/UICamera/CollectingBookUI(Clone)/";
		Dictionary<string, string> marks = new Dictionary<string, string>();
		foreach (collecting_icon_pet icon in ItemsTests.Find(Book + "view").GetComponentsInChildren<collecting_icon_pet>())
		{
			// Keyed by sprite name, each icon is recorded as "new " when its new mark is active.
			// It counts as owned only if its sprite is tinted pure white. A repeated sprite name
			// overwrites the earlier entry.
			marks[icon.transform.Find("icon").GetComponent<UISprite>().spriteName] = (icon.transform.Find("new").gameObject.activeSelf ? "new " : "") + (icon.transform.Find("icon").GetComponent<UISprite>().color == Color.white ? "owned" : "not owned");
		}
		// Only pet102 carries the new mark, since the notification just added one of that
		// template.
		Assert.Equal(new Dictionary<string, string> { { "pet103", "owned" }, { "pet104", "not owned" }, { "pet101", "owned" }, { "pet102", "new owned" } }, marks);
		Assert.True(ItemsTests.Find(Book + "rb_pet/sp_new_mark").activeSelf);
		Assert.Equal(new List<string> { "All", "Element", "Class", "Attack", "Max HP" }, ItemsTests.Find(Book + "tab_pet/popuplist_etc").GetComponent<UIPopupList>().items);
		ItemsTests.Click(Book + "tab_pet/grid_btn_pet/btn_1");
		// On tab 1 the second entry opens the big tip, while on tab 0 the same spot opens the pet
		// hub instead.
		ItemsTests.Click(Book + "view/1");
		Assert.Equal("Shadow Cat", ItemsTests.Text("NGUIRoot/UICamera/PetBigTipPnl(Clone)/lbName"));
		ItemsTests.Click("NGUIRoot/UICamera/PetBigTipPnl(Clone)/petBigTipClose");
		ItemsTests.Click(Book + "tab_pet/grid_btn_pet/btn_0");
		ItemsTests.Click(Book + "view/1");
		ItemsTests.Wait(0.5f);
		Assert.Equal("Leaf Sprite", ItemsTests.Text(Grow + "lbName"));
	}

	[Fact]
	public void CollectionBookSortsByThePopupsChoiceAndShowsIt()
	{
		ItemsTests.Town();
		ItemsTests.Click("NGUIRoot/UICamera/$TownUi/MainMenu/Btn_CSMenu");
		ItemsTests.Click("NGUIRoot/UICamera/CSMenuWnd(Clone)/Menu/Btn_dictionary");
		const string Book = "NGUIRoot/UICamera/CollectingBookUI(Clone)/";
		// Setting the popup's value directly must update both its label and the book's order,
		// which by element is 101 through 104.
		ItemsTests.Find(Book + "tab_pet/popuplist_etc").GetComponent<UIPopupList>().value = "Element";
		Assert.Equal("Element", ItemsTests.Text(Book + "tab_pet/popuplist_etc/lb_name"));
		List<string> order = new List<string>();
		foreach (collecting_icon_pet icon in ItemsTests.Find(Book + "view").GetComponentsInChildren<collecting_icon_pet>())
		{
			order.Add(icon.transform.Find("icon").GetComponent<UISprite>().spriteName);
		}
		Assert.Equal(new List<string> { "pet101", "pet102", "pet103", "pet104" }, order);
	}

	[Fact]
	public void OutfitHideSwitchIsKeptByTheServerAndHoldsWhenTheWardrobeReopens()
	{
		const string Hide = "NGUIRoot/UICamera/FashionWnd(Clone)/clothespanel/btn_hidefashion";
		ItemsTests.Town();
		ItemsTests.Click("NGUIRoot/UICamera/$TownUi/MainCity/right/Btn_heroinfo");
		ItemsTests.Click("NGUIRoot/UICamera/RoleWnd(Clone)/background/bg2/tabs/avatarTab");
		// The checkmark "gou" is absent while the outfit is shown.
		Assert.Null(GameObject.Find(Hide + "/gou"));
		ItemsTests.Click(Hide);
		// The switch counts as kept only when the server-side base property reads 1.
		LoginTests.Until(() => Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.WithAvatar == 1);
		ItemsTests.Click("NGUIRoot/UICamera/TownTopUI(Clone)/Btn_back");
		ItemsTests.Click("NGUIRoot/UICamera/$TownUi/MainCity/right/Btn_heroinfo");
		ItemsTests.Click("NGUIRoot/UICamera/RoleWnd(Clone)/background/bg2/tabs/avatarTab");
		// After reopening, this lookup is what checks that the checkmark came back; its result is
		// not used.
		ItemsTests.Find(Hide + "/gou");
		ItemsTests.Click("NGUIRoot/UICamera/TownTopUI(Clone)/Btn_back");
		Assert.True(Singleton<sdGlobalDatabase>.Instance.mainChar.WithAvatar);
	}
}
