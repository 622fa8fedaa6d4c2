/*
 * Drives the mystery shop page for the shop selected by m_ShopType. The window subscribes to the
 * manager's RefreshGoodlist event while it exists. Refresh rebuilds one row per good from the
 * shop's goods pool config. Update redraws the open-time countdown every frame. Clicks start a
 * paid refresh after a confirm box, or buy the good whose row was clicked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static HeaderProto;

/// <summary>
/// The mystery shop page of the store: the time it stays open, its goods drawn from
/// sdMysteryShopMgr when they refresh, the paid refresh and the buy buttons.
/// </summary>
public class sdMysteryShopWnd : MonoBehaviour
{
	/// <summary>
	/// The index used for ShopInfo, ShopItem and the commonshops config rows; being static, it is
	/// shared by every instance.
	/// </summary>
	public static int m_ShopType = 0;

	private static sdMysteryShopWnd s_this;

	public static sdMysteryShopWnd ThisComponent()
	{
		if (s_this == null)
		{ Debug.LogError("## >> [sdMysteryShopWnd] Component-Instance is NULL"); }
		return s_this;
	}

	public UILabel label_money;
	public UILabel label_cash;
	public UILabel label_opentime;
	public GameObject btn_reflash;
	public UILabel LB_refresh_cost;

	Transform panel;
	GameObject template_item;

	void Awake()
	{
		panel = transform.FindChild("panel_items");
		template_item = panel.FindChild("item0").gameObject;
		UIEventListener.Get(btn_reflash).onClick = Refresh_click;
		// Subscribing here and unsubscribing in OnDestroy keeps the manager from calling a
		// destroyed window.
		sdMysteryShopMgr.Instance.RefreshGoodlist += Refresh;
		s_this = this;
	}

	void OnDestroy()
	{
		sdMysteryShopMgr.Instance.RefreshGoodlist -= Refresh;
		s_this = null;
	}

	void Update()
	{
		stShopInfo info = sdMysteryShopMgr.Instance.ShopInfo[m_ShopType];
		// A closed shop or missing info shows 00:00:00; for example, 3,725,000 ms left reads
		// "01:02:05".
		TimeSpan left = TimeSpan.FromMilliseconds(info != null && info.bOpen ? info.RemainTimeMS : 0);
		label_opentime.text = string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
	}

	void Refresh_click(GameObject obj)
	{
		stShopInfo info = sdMysteryShopMgr.Instance.ShopInfo[m_ShopType];
		sdHashtable shop = sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops")[m_ShopType] as sdHashtable;
		// Without the shop info or its config row the click does nothing.
		if (info == null || shop == null)
		{
			return;
		}
		// The confirm shows the cost of the next refresh (the count done so far + 1); only Ok
		// sends the refresh request.
		sdUICharacter.Instance.ShowOkCancelMsg(sdMysteryShopMgr.Instance.GetRefreshCost(m_ShopType, info.m_RefreshedCount + 1, (int)shop["RefreshCostType"]), Send_RefreshMsg, null, 0, -710f);
	}

	void Send_RefreshMsg()
	{
		sdMysteryShopMsg.Send_COMMON_SHOP_REFRESH_REQ(m_ShopType);
	}

	void OnClickBuy(GameObject obj)
	{
		// At least one free bag slot is needed before buying.
		if (Singleton<sdUICharacter>.Instance.CheckBagFull(1))
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5410"), MSGCOLOR.Red);
			return;
		}
		// The row's name carries the goods index: "item7" minus its four-letter prefix gives 7.
		Singleton<sdMysteryShopMgr>.Instance.Buy(int.Parse(obj.transform.parent.name.Substring(4)), m_ShopType);
	}

	/// <summary>
	/// Rows are named "item" + index and copied from item0; rows past the goods are hidden.
	/// </summary>
	public void Refresh(ENotifyState state)
	{
		// Unity makes a destroyed component compare equal to null, so an event arriving after
		// destruction stops here.
		if (this == null)
		{ return; }

		sdPlayerProperty prop = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp;
		label_money.text = prop.NonMoney.ToString();
		label_cash.text = (prop.Cash + prop.NonCash).ToString();

		List<CliProto.SCommonItemInfo> goods_table = sdMysteryShopMgr.Instance.ShopItem[m_ShopType];
		stShopInfo shopinfo = sdMysteryShopMgr.Instance.ShopInfo[m_ShopType];
		if (goods_table == null || shopinfo == null)
		{ return; }

		LB_refresh_cost.text = sdMysteryShopMgr.Instance.GetMoneyOfRefreshing(m_ShopType, shopinfo.m_RefreshedCount + 1).ToString();
		sdMysteryShopMgr.Instance.Refresh_cost_refreshing_button(btn_reflash, m_ShopType);

		sdHashtable goodsInfoTable = sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops_goodspool");
		// Runs to the larger of the goods count and the row count, so rows left over from a longer
		// list get hidden.
		for (int i = 0; i < Math.Max(goods_table.Count, panel.childCount); i++)
		{
			Transform row = panel.FindChild("item" + i);
			if (i >= goods_table.Count)
			{
				row.gameObject.SetActive(false);
				continue;
			}
			// A missing row is cloned from item0 and then named and parented, so later refreshes
			// find it by name.
			GameObject obj = row != null ? row.gameObject : Instantiate(template_item) as GameObject;
			obj.SetActive(true);
			obj.name = "item" + i;
			obj.transform.parent = panel;
			// Rows sit 135 units apart below item0: row 2 is placed 270 below it.
			obj.transform.localPosition = new Vector3(template_item.transform.localPosition.x, template_item.transform.localPosition.y - 135 * i, 0);

			CliProto.SCommonItemInfo goods = goods_table[i];
			sdHashtable data = goodsInfoTable[goods.m_UID] as sdHashtable;
			// A good with no pool entry keeps its row visible with whatever it showed before.
			if (data == null)
			{ continue; }

			int itemId = (int)data["ItemId"];
			obj.transform.FindChild("Sprite_item").GetComponent<sdItemIcon>().SetInfo((ulong)itemId, (int)data["ItemNum"]);
			sdItemProperty itemInfo = sdConfDataMgr.Instance().GetItemById(itemId);
			UILabel label_name = obj.transform.FindChild("Label_name").GetComponent<UILabel>();
			label_name.text = itemInfo.ShowName;
			label_name.color = sdConfDataMgr.Instance().GetItemQuilityColor(itemInfo.Quility);

			int num = (int)data["CostNum"];
			int type = (int)data["CostType"];
			UILabel label_cost = obj.transform.FindChild("Label_money").GetComponent<UILabel>();
			label_cost.text = num.ToString();
			obj.transform.FindChild("Sprite_monetytype").GetComponent<UISprite>().spriteName = type == (int)ECostType.ECostType_Cash ? "icon_xz" : "icon_jinb";
			// The cost turns red when the player lacks that currency; cash costs use the cash
			// check, and all other types use the money check.
			bool enough = sdUICharacter.Instance.CheckMoney(type == (int)ECostType.ECostType_Cash ? EMoneyType.MONEYTYPE_CASH : EMoneyType.MONEYTYPE_MONEY, (uint)num);
			label_cost.color = enough ? Color.white : Color.red;

			int limit = (int)data["RefreshBuyLimit"];
			// A limit of 0 means no cap; a limit of 2 with 2 bought hides the buy button and shows
			// the bought sprite.
			bool canBuy = limit == 0 || limit > goods.m_Bought;
			GameObject buy = obj.transform.FindChild("Button_buy").gameObject;
			buy.SetActive(canBuy);
			UIEventListener.Get(buy).onClick = OnClickBuy;
			obj.transform.FindChild("Sprite_ydh").gameObject.SetActive(!canBuy);
		}
	}
}
