/*
 * Lists the guild shop goods and buys them through sdMysteryShopMgr. Show draws whatever goods are
 * cached, then requests fresh ones. The manager's RefreshGoodlist event redraws the list, and
 * BuyItemOK plays the effect on the bought item. Each good's display data comes from the
 * goods-pool table, keyed by the good's m_UID.
 */
using UnityEngine;
using System.Collections.Generic;
using static HeaderProto;
using static CliProto;

/// <summary>
/// Guild shop window: the goods of the guild's common shop, one GuildShopItem each, bought through
/// the common shop, and the role's contribution.
/// </summary>
public class GuildShopPanel : CBaseUI {

	public UILabel contributionLabel;
	public UIGrid Grid;
	public GuildShopItem Item;

	public List<GuildShopItem> ItemList = new List<GuildShopItem>();

	void Awake()
	{
		// The template item from the scene becomes slot 0 of the pool and is reused rather than
		// cloned.
		ItemList.Add(Item);
		Singleton<sdMysteryShopMgr>.Instance.RefreshGoodlist += RefreshGoods;
		Singleton<sdMysteryShopMgr>.Instance.BuyItemOK += OnBuyOK;
	}

	void OnDestroy()
	{
		Singleton<sdMysteryShopMgr>.Instance.RefreshGoodlist -= RefreshGoods;
		Singleton<sdMysteryShopMgr>.Instance.BuyItemOK -= OnBuyOK;
	}

	public override eUI Get_ui_type()
	{
		return eUI.GUILD_SHOP;
	}

	public override void Show()
	{
		this.gameObject.SetActive(true);
		RefreshGoods(ENotifyState.ENotifyState_ServerNotify);
		sdMysteryShopMsg.Send_COMMON_SHOP_GOODS_REQ((int)eShopType.eST_Guild);
	}

	void RefreshGoods(ENotifyState state)
	{
		contributionLabel.text = Singleton<sdGuildManager>.Instance.m_contribution.ToString();
		List<SCommonItemInfo> goods = Singleton<sdMysteryShopMgr>.Instance.ShopItem[(int)eShopType.eST_Guild];
		if (goods == null)
			return;

		sdHashtable table = sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops_goodspool");
		for (int i = 0; i < goods.Count; i++)
		{
			// The pool grows by one clone whenever there are more goods than items; for example, 3
			// goods and 1 item produce two clones.
			if (i == ItemList.Count)
			{
				GameObject go = Instantiate(Item.gameObject) as GameObject;
				go.transform.parent = Grid.transform;
				go.transform.localScale = Vector3.one;
				ItemList.Add(go.GetComponent<GuildShopItem>());
			}
			sdHashtable row = table[goods[i].m_UID] as sdHashtable;
			GuildShopItem item = ItemList[i];
			item.TemplateID = (int)row["ItemId"];
			item.Count = (int)row["ItemNum"];
			item.Cost = (int)row["CostNum"];
			item.TimesOfBuy = goods[i].m_Bought;
			item.TimesOfMaxBuy = (int)row["RefreshBuyLimit"];
			item.Info = goods[i];
			item.BuyEvent = OnBuy;
			item.Refresh();
			item.gameObject.name = i.ToString();
			item.gameObject.SetActive(true);
		}
		// Items beyond the current goods are hidden, not destroyed, so a later refresh can reuse
		// them.
		for (int i = goods.Count; i < ItemList.Count; i++)
		{
			ItemList[i].gameObject.SetActive(false);
		}
		Grid.Reposition();
	}

	void OnBuy(GuildShopItem item)
	{
		// The list index equals the goods index, because RefreshGoods fills item i from goods[i].
		Singleton<sdMysteryShopMgr>.Instance.Buy(ItemList.IndexOf(item), (int)eShopType.eST_Guild);
	}

	void OnBuyOK(int shoptype, int uid, int pos, int extraData)
	{
		if (shoptype != (int)eShopType.eST_Guild)
			return;
		// An item matches only when both m_UID and m_Pos of its stored info agree.
		GuildShopItem item = ItemList.Find(i => i.Info.m_UID == uid && i.Info.m_Pos == pos);
		if (item != null)
			item.ActiveEffect();
	}
}
