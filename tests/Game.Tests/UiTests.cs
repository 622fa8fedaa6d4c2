/*
 * Tests for the sdUICharacter hub and the UI pieces around it: message boxes, the UIMgr window
 * stack, the town top bar, radio buttons, window animations, bag and money checks, key-bound
 * labels and treasure result cards. Each test builds its own GameObjects and advances time with
 * UnityTests.Run so that coroutines and tweens can finish. It then destroys what it built.
 * Singletons are shared across the "engine" collection, so any singleton value a test changes,
 * such as mainChar, the item DB, selectTreasure or the result message, is put back before the test
 * ends.
 */
using System.Collections;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class UiTests
{
	/// <summary>
	/// Builds a bare "NGUIRoot" with a "UICamera" child, the names the tests look up. The message
	/// box test expects the box to be parented under that child.
	/// </summary>
	internal static GameObject UIRoot()
	{
		GameObject root = new GameObject("NGUIRoot");
		new GameObject("UICamera").transform.parent = root.transform;
		return root;
	}

	[Fact]
	public void MessageBoxShowsTextAndButtonsReachTheirDelegates()
	{
		GameObject root = UIRoot();
		sdUICharacter hub = Singleton<sdUICharacter>.Instance;
		int ok = 0;
		int cancel = 0;

		// Clicking Cancel must call only the cancel delegate and hide the box.
		hub.ShowOkCancelMsg("Leave the party?", () => ok++, () => cancel++);
		// The box is reused by later calls. The checks after ShowOkMsg and the timed call read
		// this same instance.
		sdMsgBox box = hub.GetMsgBox();
		Assert.Same(root.transform.Find("UICamera"), box.transform.parent);
		Assert.Equal("Leave the party?", box.m_lbText.text);
		Assert.True(UICamera.Click(box.m_btnCancel));
		Assert.Equal(0, ok);
		Assert.Equal(1, cancel);
		Assert.False(box.gameObject.activeSelf);

		// ShowOkMsg reuses the box with Cancel hidden, so only ok can move, going from 0 to 1.
		hub.ShowOkMsg("Saved.", () => ok++);
		Assert.False(box.m_btnCancel.activeSelf);
		Assert.True(UICamera.Click(box.m_btnOk));
		Assert.Equal(1, ok);
		Assert.Equal(1, cancel);

		// With the two extra arguments the box closes itself within the 1.5 s run and takes the
		// cancel path. Cancel goes from 1 to 2 while ok stays at 1.
		hub.ShowOkCancelMsg("Duel?", () => ok++, () => cancel++, 1, -710f);
		UnityTests.Run(1.5f);
		Assert.Equal(1, ok);
		Assert.Equal(2, cancel);
		Assert.False(box.gameObject.activeSelf);
		Object.DestroyImmediate(root);
	}

	[Fact]
	public void WindowStackGoesBackToTheWindowBelowAndHomeClosesThemAll()
	{
		GameObject root = UIRoot();
		root.transform.Find("UICamera").gameObject.AddComponent<Camera>();
		// The level is disabled so its update methods don't run; it only supplies a current level
		// of type Guild.
		sdGameLevel level = new GameObject("@GameLevel").AddComponent<sdGameLevel>();
		level.enabled = false;
		level.levelType = sdGameLevel.LevelType.Guild;
		// The top bar supplies the Btn_back and Btn_home buttons that drive the stack.
		GameObject top = Object.Instantiate((GameObject)Resources.Load("UI/UIPrefab/$TownUI/TownTopUI"));
		Singleton<sdGlobalDatabase>.Instance.mFingerObject = new GameObject("finger");

		UIMgr.Show(eUI.CS_MENU);
		UnityTests.Run(0.1f);
		CBaseUI menu = UIMgr.Get(eUI.CS_MENU);
		Assert.True(menu.Visible());
		// Showing a second window hides the one below it, and the stack then counts two.
		UIMgr.Show(eUI.AWARD_CENTER);
		UnityTests.Run(0.1f);
		CBaseUI award = UIMgr.Get(eUI.AWARD_CENTER);
		Assert.True(award.Visible());
		Assert.False(menu.Visible());
		Assert.Equal(2, UIMgr.Get_ListUI_Count());

		// Back pops the top window and shows the one beneath, so CS_MENU becomes the last UI type
		// again.
		Assert.True(UICamera.Click(top.transform.Find("Btn_back").gameObject));
		Assert.False(award.Visible());
		Assert.True(menu.Visible());
		Assert.Equal(eUI.CS_MENU, UIMgr.Get_LastUI_type());

		UIMgr.Show(eUI.AWARD_CENTER);
		// GlobalHome empties the whole stack, hides every window and leaves the home button
		// active.
		UIMgr.GlobalHome();
		Assert.Equal(0, UIMgr.Get_ListUI_Count());
		Assert.False(menu.Visible());
		Assert.False(award.Visible());
		Assert.True(top.transform.Find("Btn_home").gameObject.activeSelf);
		Object.DestroyImmediate(root);
		Object.DestroyImmediate(level.gameObject);
		Object.DestroyImmediate(top);
		Object.DestroyImmediate(Singleton<sdGlobalDatabase>.Instance.mFingerObject);
	}

	[Fact]
	public void TownTopBarShowsTheRolesCashAndEpAndItsQuickListOpensOnClick()
	{
		sdMainChar hero = new GameObject("hero").AddComponent<sdMainChar>();
		sdPlayerProperty prop = new sdPlayerProperty();
		prop.Cash = 30;
		prop.NonCash = 1200;
		prop.EP = 45;
		hero.Property = prop;
		// The previous main character is saved and put back at the end, because mainChar is shared
		// by every test.
		sdMainChar before = Singleton<sdGlobalDatabase>.Instance.mainChar;
		Singleton<sdGlobalDatabase>.Instance.mainChar = hero;
		GameObject top = Object.Instantiate((GameObject)Resources.Load("UI/UIPrefab/$TownUI/TownTopUI"));

		// One frame lets the bar read the property. The cash label sums Cash and NonCash (30 +
		// 1200 = "1230"), and EP shows as is.
		UnityTests.Run(0.05f);
		Assert.Equal("1230", top.transform.Find("CoinMenu/Sprite_cashbg/LB_cash").GetComponent<UILabel>().text);
		Assert.Equal("45", top.transform.Find("CoinMenu/Sprite_epbg/LB_ep").GetComponent<UILabel>().text);
		GameObject quick = top.transform.Find("Btn_quick").gameObject;
		// Each click toggles the quick list, and the background sprite swaps between the close and
		// open names.
		Assert.True(UICamera.Click(quick));
		Assert.Equal("Gbtn_menu2close", quick.transform.Find("Background").GetComponent<UISprite>().spriteName);
		Assert.True(UICamera.Click(quick));
		Assert.Equal("Gbtn_menu1open", quick.transform.Find("Background").GetComponent<UISprite>().spriteName);
		Singleton<sdGlobalDatabase>.Instance.mainChar = before;
		Object.DestroyImmediate(top);
		Object.DestroyImmediate(hero.gameObject);
	}

	[Fact]
	public void RadioButtonActivatesItselfAndReleasesItsSiblings()
	{
		GameObject tabs = new GameObject("tabs");
		sdRadioButton[] radios = new sdRadioButton[2];
		for (int i = 0; i < radios.Length; i++)
		{
			GameObject go = new GameObject("tab" + i);
			go.transform.parent = tabs.transform;
			radios[i] = go.AddComponent<sdRadioButton>();
		}
		int clicked = 0;
		int released = 0;
		radios[1].onClick.Add(new EventDelegate(() => clicked++));
		radios[0].onUnActive.Add(new EventDelegate(() => released++));
		// Tab 0 starts active so that clicking its sibling must release it. Its onUnActive fires
		// once and tab 1's onClick fires once.
		radios[0].Active(true);

		radios[1].OnClick();
		Assert.False(radios[0].isActive);
		Assert.True(radios[1].isActive);
		Assert.Equal(1, clicked);
		Assert.Equal(1, released);
		Object.DestroyImmediate(tabs);
	}

	[Fact]
	public void AnimatedHideClosesTheWindowWhenItsTweenEnds()
	{
		GameObject wnd = new GameObject("wnd");
		GameObject bg = new GameObject("bg_grey");
		bg.transform.parent = wnd.transform;

		// The grey background is hidden at once, but the window stays active until the 0.2 s tween
		// ends. The 0.3 s run covers that.
		WndAni.HideWndAni(wnd, true, "bg_grey", 0.2f);
		Assert.False(bg.activeSelf);
		Assert.True(wnd.activeSelf);
		UnityTests.Run(0.3f);
		Assert.False(wnd.activeSelf);

		// Showing activates both objects immediately, and the window is still active after its
		// tween.
		WndAni.ShowWndAni(wnd, true, "bg_grey", 0.1f);
		Assert.True(wnd.activeSelf);
		Assert.True(bg.activeSelf);
		UnityTests.Run(0.2f);
		Assert.True(wnd.activeSelf);
		Object.DestroyImmediate(wnd);
	}

	[Fact]
	public void BagCheckRefusesWhenTheItemsWouldNotFit()
	{
		sdGameItemMgr itemMgr = Singleton<sdGameItemMgr>.Instance;
		itemMgr.m_MyItemDB.Clear();
		// With room for 2 and one item in the bag, one more fits (1 + 1 = 2) and two more don't (1
		// + 2 = 3), so CheckBagFull returns true only for 2.
		itemMgr.maxBagNum = 2;
		sdGameItem item = new sdGameItem();
		item.bagIndex = (int)HeaderProto.EItemPos.ItemPos_Bag;
		itemMgr.m_MyItemDB[1UL] = item;

		Assert.False(Singleton<sdUICharacter>.Instance.CheckBagFull(1));
		Assert.True(Singleton<sdUICharacter>.Instance.CheckBagFull(2));
		itemMgr.m_MyItemDB.Clear();
	}

	[Fact]
	public void MoneyCheckRefusesWhenShort()
	{
		sdPlayerProperty prop = new sdPlayerProperty();
		prop.NonMoney = 100;
		prop.Cash = 5;
		prop.NonCash = 5;
		Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp = prop;
		sdUICharacter hub = Singleton<sdUICharacter>.Instance;

		// Money is compared with NonMoney (100 passes, 101 fails). Cash is compared with Cash +
		// NonCash (5 + 5 = 10). NEWCOIN1 has no balance set and fails even for 1.
		Assert.True(hub.CheckMoney(HeaderProto.EMoneyType.MONEYTYPE_MONEY, 100));
		Assert.False(hub.CheckMoney(HeaderProto.EMoneyType.MONEYTYPE_MONEY, 101));
		Assert.True(hub.CheckMoney(HeaderProto.EMoneyType.MONEYTYPE_CASH, 10));
		Assert.False(hub.CheckMoney(HeaderProto.EMoneyType.MONEYTYPE_CASH, 11));
		Assert.False(hub.CheckMoney(HeaderProto.EMoneyType.MONEYTYPE_NEWCOIN1, 1));
	}

	[Fact]
	public void PropertyReachesOnlyTheLabelsBoundToItsKey()
	{
		GameObject go = new GameObject("score");
		UILabel label = go.AddComponent<UILabel>();
		sdUICharacterChild child = go.AddComponent<sdUICharacterChild>();
		child.strKey = "Score";
		child.strFormat = "Power {0}";
		sdUICharacter hub = Singleton<sdUICharacter>.Instance;
		Hashtable score = new Hashtable();
		score["value"] = "1200";
		Hashtable level = new Hashtable();
		level["value"] = "7";

		// Only the label bound to "Score" is written, through strFormat, as "Power 1200". "Level"
		// is stored but reaches no label here. GetProperty returns the very table that was stored.
		hub.SetProperty("Score", score);
		hub.SetProperty("Level", level);
		Assert.Equal("Power 1200", label.text);
		Assert.Same(level, hub.GetProperty("Level"));
		Object.DestroyImmediate(go);
	}

	[Fact]
	public void RoleInfoAndNumberValuesReachTheBoundLabels()
	{
		GameObject go = new GameObject("level");
		UILabel label = go.AddComponent<UILabel>();
		sdUICharacterChild child = go.AddComponent<sdUICharacterChild>();
		child.strKey = "Level";
		sdPlayerProperty prop = new sdPlayerProperty();
		prop.Level = 12;
		Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp = prop;
		sdUICharacter hub = Singleton<sdUICharacter>.Instance;

		// RefreshRoleInfo pushes Level 12 to labels bound to "Level". It also stores a "Score"
		// value whose text after its first 3 characters is the player score.
		hub.RefreshRoleInfo();
		Assert.Equal("12", label.text);
		string score = hub.GetProperty("Score")["value"] as string;
		Assert.Equal((uint)sdConfDataMgr.Instance().PlayerScore(), uint.Parse(score.Substring(3)));

		Hashtable upLevel = new Hashtable();
		// An int value reaches the label as "3". Rebinding strKey before SetProperty is what
		// routes it here.
		upLevel["value"] = 3;
		child.strKey = "ItemUp_UpLevel";
		hub.SetProperty("ItemUp_UpLevel", upLevel);
		Assert.Equal("3", label.text);
		Object.DestroyImmediate(go);
	}

	[Fact]
	public void WindowWithoutItsViewStaysClosedAndTheCallerGoesOn()
	{
		GameObject root = UIRoot();
		sdUICharacter hub = Singleton<sdUICharacter>.Instance;

		// Neither window is created under this bare root, yet both calls return without throwing
		// and leave the hub's fields null.
		hub.ShowTreasureResultWnd(true);
		hub.ShowTeamInviteWnd();
		Assert.Null(hub.TreasureResultWnd);
		Assert.Null(hub.teamInviteWnd);
		Object.DestroyImmediate(root);
	}

	[Fact]
	public void ResultCardsDealTheWonCardsBeforeTheTemporaryOnes()
	{
		sdUICharacter hub = Singleton<sdUICharacter>.Instance;
		CliProto.SC_TREASURE_CHEST_NTF msg = new CliProto.SC_TREASURE_CHEST_NTF();
		msg.m_GetCount = 1;
		msg.m_CardInfos[0] = new CliProto.SLevelSelectCardInfo();
		msg.m_CardInfos[0].m_IndexID = 2;
		msg.m_CardInfos[0].m_ItemID = 500;
		msg.m_CardInfos[0].m_Count = 3;
		msg.m_TempCount = 1;
		msg.m_TempCardInfos[0] = new CliProto.SLevelSelectCardInfo();
		msg.m_TempCardInfos[0].m_ItemID = 106;
		hub.SetJiesuanMsg(msg);

		// selectTreasure indexes the won cards first, then the temporary ones. Index 0 is the won
		// card (500, count 3, index 2). Index 1 is the temporary 106. Index 2 is past the two
		// cards in all and gives null.
		hub.selectTreasure = 0;
		TreasureInfo won = hub.GetTreasure();
		hub.selectTreasure = 1;
		TreasureInfo temp = hub.GetTreasure();
		hub.selectTreasure = 2;
		Assert.Null(hub.GetTreasure());
		Assert.Equal(new object[] { 500, 3, 2, false }, new object[] { won.id, won.count, won.index, won.isTemp });
		Assert.Equal(106, temp.id);
		Assert.True(temp.isTemp);
		// The selection and the message are reset so the shared hub starts clean for other tests.
		hub.selectTreasure = 0;
		hub.SetJiesuanMsg(null);
	}
}
