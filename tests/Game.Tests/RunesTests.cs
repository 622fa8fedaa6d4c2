/*
 * Drives the rune window of a new town role through its UI. Each test opens the character menu's
 * spell window and clicks through the rune bag, upgrade, sale and help windows by their scene
 * paths. It then checks labels, sprites and the role's coins and money against the item manager.
 * OpenSlot is the shared route into the first big slot's bag. The class is in the engine
 * collection, so its tests run one at a time over the shared scene.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class RunesTests
{
	/// <summary>
	/// Path prefixes of the rune window, its bag and its sale window, which the tests join with
	/// child names.
	/// </summary>
	const string Spell = "NGUIRoot/UICamera/SpellWnd(Clone)/";
	const string Bag = "NGUIRoot/UICamera/SpellBagWnd(Clone)/";
	const string Sale = "NGUIRoot/UICamera/SpellSelectWnd(Clone)/";

	static sdPlayerProperty Role()
	{
		return Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp;
	}

	static sdGameItem Rune(int templateID)
	{
		return Singleton<sdGameItemMgr>.Instance.GetItemByTid(templateID);
	}

	/// <summary>
	/// Passes its arguments on as role settings to ItemsTests.Town. It then walks the character
	/// menu into the spell window and opens the first big slot's bag, pausing for each window to
	/// come up.
	/// </summary>
	static void OpenSlot(params string[] newRole)
	{
		ItemsTests.Town(newRole);
		ItemsTests.Click("NGUIRoot/UICamera/$TownUi/MainMenu/Btn_Character");
		ItemsTests.Click("NGUIRoot/UICamera/$TownUi/MainMenu/SubMenu_Character/Btn_spell");
		ItemsTests.Wait(1f);
		ItemsTests.Click(Spell + "BigSpell0");
		ItemsTests.Wait(0.5f);
	}

	[Fact]
	public void SlotBagListsTheWornRuneFirstAndEquippingSwapsIt()
	{
		OpenSlot();
		// The rune that is worn at the start (3001, as the later check that it is no longer worn
		// shows) must be the first bag entry, and the flame rune must be second.
		Assert.Equal("rune_fire", ItemsTests.Find(Bag + "list/spellBagItem0/icon").GetComponent<UISprite>().spriteName);
		Assert.Equal("rune_flame", ItemsTests.Find(Bag + "list/spellBagItem1/icon").GetComponent<UISprite>().spriteName);
		ItemsTests.Click(Bag + "list/spellBagItem1");
		Assert.Equal("[ffffff]Flame Rune", ItemsTests.Text(Bag + "txtName"));
		ItemsTests.Click(Bag + "btnEquip");
		// Equipping counts as done only once the item manager marks 3002 worn. 3001 must then be
		// off, and the slot icon follows after a short wait.
		LoginTests.Until(() => Rune(3002).isEquip);
		Assert.False(Rune(3001).isEquip);
		ItemsTests.Wait(0.5f);
		Assert.Equal("rune_flame", ItemsTests.Find(Spell + "BigSpell0/icon").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void RuneUpgradeTakesItsCoinsAndMoneyAndIsRefusedWithoutThem()
	{
		OpenSlot("level 10");
		ItemsTests.Click(Bag + "btnStrong");
		// The cost reads as held / needed: 3000 rune coins held against 100 needed. The upgrade's
		// 100 coins and 50 money then leave 3000 − 100 = 2900 and 5000 − 50 = 4950.
		Assert.Equal("[ffe2c7]3000 / 100", ItemsTests.Text("NGUIRoot/UICamera/SpellUpWnd(Clone)/txtCost"));
		ItemsTests.Click("NGUIRoot/UICamera/SpellUpWnd(Clone)/btnUp");
		LoginTests.Until(() => Rune(3001).upLevel == 1);
		Assert.Equal(2900, Role().NewCoin2);
		Assert.Equal(5000u - 50, Role().NonMoney);

		// A fresh role holding only 50 rune coins, below the 100 needed, so the press must be
		// refused with a message and the rune must stay at level 0.
		ItemsTests.Town("coin2 50", "level 10");
		ItemsTests.Click("NGUIRoot/UICamera/$TownUi/MainMenu/Btn_Character");
		ItemsTests.Click("NGUIRoot/UICamera/$TownUi/MainMenu/SubMenu_Character/Btn_spell");
		ItemsTests.Wait(1f);
		ItemsTests.Click(Spell + "BigSpell0");
		ItemsTests.Click(Bag + "btnStrong");
		ItemsTests.Click("NGUIRoot/UICamera/SpellUpWnd(Clone)/btnUp");
		Assert.Equal("Not enough rune coins.", ItemsTests.Text("NGUIRoot/UICamera/MsgLine(Clone)/Label"));
		Assert.Equal(0, Rune(3001).upLevel);
	}

	[Fact]
	public void SaleOfAllWhiteRunesPaysTheirTotal()
	{
		ItemsTests.Town();
		ItemsTests.Click("NGUIRoot/UICamera/$TownUi/MainMenu/Btn_Character");
		ItemsTests.Click("NGUIRoot/UICamera/$TownUi/MainMenu/SubMenu_Character/Btn_spell");
		ItemsTests.Wait(1f);
		ItemsTests.Click(Spell + "btnEat");
		// Choosing every white rune must pick four runes, worth 80 rune coins in all.
		ItemsTests.Click(Sale + "btnWhite");
		Assert.Equal("Chosen: 4", ItemsTests.Text(Sale + "txtNum"));
		Assert.Equal("Rune coins: 80", ItemsTests.Text(Sale + "txtGet"));
		ItemsTests.Click(Sale + "btnSale");
		// The second press must be met with the prompt to choose runes, so it sells nothing more.
		// The coins then reach 3000 + 80 = 3080, the flame rune 3002 is gone and the worn 3001
		// stays.
		ItemsTests.Click(Sale + "btnSale");
		Assert.Equal("Choose the runes to sell.", ItemsTests.Text("NGUIRoot/UICamera/MsgLine(Clone)/Label"));
		LoginTests.Until(() => Role().NewCoin2 == 3080);
		Assert.Null(Rune(3002));
		Assert.NotNull(Rune(3001));
		LoginTests.Until(() => ItemsTests.Text(Sale + "txtNum") == "Chosen: 0");
	}

	[Fact]
	public void RuneTipShowsItsSetBonusAndComparesWithTheWornRune()
	{
		OpenSlot();
		ItemsTests.Click(Bag + "list/spellBagItem1");
		// Any one label of the bag's item panel holding the whole set text is enough, so the flag
		// is or-ed over all of them.
		bool bonus = false;
		foreach (UILabel label in ItemsTests.Find(Bag + "itempanelBag").GetComponentsInChildren<UILabel>())
		{
			bonus |= label.text == "Flame Set set bonus 2\nTwo pieces: attack +20.";
		}
		Assert.True(bonus);
		// The compare panel holds its stats as separate labels, so the stat name and its value are
		// looked for apart.
		List<string> compare = new List<string>();
		foreach (UILabel label in ItemsTests.Find(Bag + "cmpItemPnl").GetComponentsInChildren<UILabel>())
		{
			compare.Add(label.text);
		}
		Assert.Contains("Attack:", compare);
		Assert.Contains("7", compare);
	}

	[Fact]
	public void DescriptionButtonOpensTheRuneHelpThatItsCloseHides()
	{
		ItemsTests.Town();
		ItemsTests.Click("NGUIRoot/UICamera/$TownUi/MainMenu/Btn_Character");
		ItemsTests.Click("NGUIRoot/UICamera/$TownUi/MainMenu/SubMenu_Character/Btn_spell");
		ItemsTests.Wait(1f);
		ItemsTests.Click(Spell + "btnDesc");
		Assert.StartsWith("Runes go into the slots of the rune window.", ItemsTests.Text("NGUIRoot/UICamera/SpellDescWnd(Clone)/Scroll View/Label_desc"));
		ItemsTests.Click("NGUIRoot/UICamera/SpellDescWnd(Clone)/spellDescClose");
		// GameObject.Find sees only active objects, so this passes whether the help window is
		// destroyed or only hidden.
		Assert.Null(GameObject.Find("NGUIRoot/UICamera/SpellDescWnd(Clone)"));
	}
}
