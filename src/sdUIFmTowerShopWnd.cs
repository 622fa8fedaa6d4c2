/*
 * Fills the tower shop window with the goods list that sdMysteryShopMgr holds for shop type
 * m_ShopType. Awake caches child widgets, hooks the refresh button, and subscribes Refresh to the
 * manager's RefreshGoodlist event. Refresh redraws the currency labels, the refresh cost and one
 * row per goods entry, and it reuses or clones the "item0" template for each row. Pressing refresh
 * asks for confirmation and then sends a refresh request; opening the window sends a goods
 * request.
 */
using UnityEngine;
using System.Collections.Generic;
using static HeaderProto;

public class sdUIFmTowerShopWnd : MonoBehaviour 
{
	/// <summary>
	/// Static, so every instance and every manager lookup in this class use the same shop key.
	/// </summary>
	public static int m_ShopType = 7;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy; ThisComponent logs an error and returns null when no
	/// window is alive.
	/// </summary>
	private static sdUIFmTowerShopWnd s_this;
	public static sdUIFmTowerShopWnd ThisComponent()
	{
		if (s_this == null)
		{ Debug.LogError("## >> [sdUIFmTowerShopWnd] Component-Instance is NULL"); }
		return s_this;
	}

	//钱币-----塔币
	public GameObject label_fmmoney;
	//钱币-----非绑定钻石
	public GameObject label_money;
	//钱币-----绑定钻石
	public GameObject label_cash1;
	//钱币-----钻石
	public GameObject label_cash2;

	UILabel label_timetick;
	UILabel label_crystal;
	Transform panel;
	GameObject template_item;

	public GameObject btn_reflash;

	public UILabel LB_refresh_cost;
	UISprite SPR_refreshCostType;
	/// <summary>
	/// Filled by RefreshCost from the shop config and passed to GetRefreshCost when the button is
	/// pressed.
	/// </summary>
	ECostType refreshCostType;
	int refreshCost;

	void Awake()
	{
		GameObject cThisGameObject = this.gameObject;
		label_timetick = cThisGameObject.transform.FindChild("Sprite_text_bg").FindChild("Label_refreshinfo").GetComponent<UILabel>();
		label_crystal = cThisGameObject.transform.FindChild("Label_crystal").GetComponent<UILabel>();
		panel = cThisGameObject.transform.FindChild("panel_items");
		// The template is itself row 0, so the first goods entry is drawn into it rather than into
		// a clone.
		template_item = cThisGameObject.transform.FindChild("panel_items").FindChild("item0").gameObject;

		if (btn_reflash)
		{ UIEventListener.Get(btn_reflash).onClick = Refresh_click; }

		SPR_refreshCostType = btn_reflash.transform.FindChild("spr_gold").GetComponent<UISprite>();
		// Refresh now runs whenever the manager raises this event, including while the window is
		// not open.
		sdMysteryShopMgr.Instance.RefreshGoodlist += new sdMysteryShopMgr.RefreshGoodlistEvent(this.Refresh);

		s_this = this;
	}

	void OnDestroy()
	{ 
		s_this = null; 
	}

	/// <summary>
	/// Reads the cost type from the shop config and the price of the next refresh from the manager,
	/// then updates the button label and icon.
	/// </summary>
	void RefreshCost()
	{
		sdHashtable shopTable = sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops");
		if (shopTable.ContainsKey(m_ShopType))
		{
			// refreshCostType is only updated when both the config row and the shop info exist;
			// otherwise it keeps its earlier value.
			if (sdMysteryShopMgr.Instance.ShopInfo[m_ShopType] != null)
			{
				sdHashtable tmp = (shopTable[m_ShopType] as sdHashtable);
				refreshCostType = (ECostType)(int)tmp["RefreshCostType"];
			}
		}

		stShopInfo shopinfo = sdMysteryShopMgr.Instance.ShopInfo[m_ShopType];
		// The price asked for is the next refresh: after 2 refreshes, the cost of refresh 3 is
		// shown.
		refreshCost = sdMysteryShopMgr.Instance.GetMoneyOfRefreshing(m_ShopType, shopinfo.m_RefreshedCount + 1);

		LB_refresh_cost.text = refreshCost.ToString();
		// Cost types other than cash and money leave the icon sprite unchanged.
		switch (refreshCostType)
		{
		case ECostType.ECostType_Cash:
		    SPR_refreshCostType.spriteName = "icon_xz";
		    break;
		case ECostType.ECostType_Money:
		    SPR_refreshCostType.spriteName = "icon_jinb";
		    break;
		}
	}

	/// <summary>
	/// Shows an ok/cancel box with the cost text and only sends the refresh request if the player
	/// confirms.
	/// </summary>
	void Refresh_click(GameObject obj)
	{
		stShopInfo shopinfo = sdMysteryShopMgr.Instance.ShopInfo[m_ShopType];

		sdUICharacter.Instance.ShowOkCancelMsg
		(
			sdMysteryShopMgr.Instance.GetRefreshCost(m_ShopType, shopinfo.m_RefreshedCount + 1, (int)refreshCostType), 
			this.Send_RefreshMsg,
			null,
			0,
			-710f
		);
	}

	void Send_RefreshMsg()
	{
		sdMysteryShopMsg.Send_COMMON_SHOP_REFRESH_REQ(m_ShopType);
	}

	void Start()
	{
		sdHashtable shopTable = sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops");
		if (shopTable.ContainsKey(m_ShopType))
		{
			sdHashtable tmp = (shopTable[m_ShopType] as sdHashtable);
			// The label shows the localized prefix followed by the configured RefreshTime value as
			// it stands.
			label_timetick.text = EyeLocale.GetLocalText("5837") + tmp["RefreshTime"].ToString();
		}
	}

	void Update()
	{
	}

	public void ActiveFmTowerShopWnd(GameObject wnd)
	{
		string pathV = EyeLocale.ChangeNationPath("$voice_1/shenmishangdian.ogg");
		Debug.Log ("Voice path : " + pathV);
		sdUICharacter.Instance.PlayAudio( pathV, 1, Define.EAudioChannel.UI );

		// Draws whatever the manager already holds, then asks the server for this shop's goods.
		Refresh(ENotifyState.ENotifyState_ServerNotify);
		sdMysteryShopMsg.Send_COMMON_SHOP_GOODS_REQ(m_ShopType);
	}
	
	public void ReflashMoneyUI()
	{
		//塔币
		ulong money = (ulong)Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.NewCoin3;
		if (label_fmmoney)		{ label_fmmoney.GetComponent<UILabel>().text = money.ToString(); }
		//非绑定钻石
		money = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.NonMoney;
		if (label_money)		{ label_money.GetComponent<UILabel>().text = money.ToString(); }
		//绑定钻石
		money = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.Cash;
		if (label_cash1)		{ label_cash1.GetComponent<UILabel>().text = money.ToString(); }
		//钻石
		money = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.NonCash;
		if (label_cash2)		{ label_cash2.GetComponent<UILabel>().text = money.ToString(); }
	}

	public void Refresh(ENotifyState state)
	{
		// Unity's overloaded equality makes a destroyed component compare equal to null, so an
		// event call that arrives after destruction stops here.
		if (this == null)
		{ return; }

		ReflashMoneyUI();

		// Without both the item list and the shop info, only the currency labels are refreshed.
		if (sdMysteryShopMgr.Instance.ShopItem[m_ShopType] == null)
		{ return; }

		if (sdMysteryShopMgr.Instance.ShopInfo[m_ShopType] == null)
		{ return; }

		stShopInfo shopinfo = sdMysteryShopMgr.Instance.ShopInfo[m_ShopType];

		RefreshCost();

		sdMysteryShopMgr.Instance.Refresh_cost_refreshing_button(btn_reflash, 7);

		//刷新货币
		label_crystal.text = sdGameItemMgr.Instance.GetItemCount(102).ToString();

		//货物列表
		List<CliProto.SCommonItemInfo> goods_table = sdMysteryShopMgr.Instance.ShopItem[m_ShopType];
		
		//货物配置表
		sdHashtable goodsInfoTable = sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops_goodspool");

		// Row i is looked up by the name "item" + i; an existing node is reused, otherwise the
		// template is cloned.
		for (int i = 0; i < goods_table.Count; i++)
		{
			//货物信息(面板对应的节点内容需要从此数据中读取)
			CliProto.SCommonItemInfo goods = goods_table[i];

			GameObject obj = null;

			//panel当前节点
			Transform transform = panel.FindChild("item" + i.ToString());

			//item尚不存在
			if (null == transform)
			{
				//复制窗口
				obj = Instantiate(template_item) as GameObject;
			}
			else
			{
				//获取节点窗口
				obj = transform.gameObject;
			}

			//设置窗口属性
			obj.SetActive(true);
			obj.name = "item" + i.ToString();
			obj.transform.parent = panel;
			// Rows are stacked 135 units apart below the template, e.g. row 2 sits 270 below it.
			obj.transform.localPosition = new Vector3(template_item.transform.localPosition.x, template_item.transform.localPosition.y - 135 * i, 0);
			obj.transform.localScale = Vector3.one;
			obj.transform.localRotation = Quaternion.identity;

			bool enough = false;

			// A goods UID missing from the goods pool leaves the row active but with its old
			// contents.
			if (goodsInfoTable.ContainsKey(goods.m_UID))
			{
				//获取货物饰品的ID和数量
				sdHashtable data = goodsInfoTable[goods.m_UID] as sdHashtable;
				//饰品icon
				sdItemIcon item = obj.transform.FindChild("Sprite_item").GetComponent<sdItemIcon>();

				int count = (int)data["ItemNum"];
				item.SetInfo((ulong)(int)data["ItemId"],  count);	

				//商品价格
				UILabel label_money = obj.transform.FindChild("Label_money").GetComponent<UILabel>();
				int num = (int)data["CostNum"];
				label_money.text = num.ToString();

				//货币类型Icon
				UISprite monetyType = obj.transform.FindChild("Sprite_monetytype").GetComponent<UISprite>();
				int type = (int)data["CostType"];
				// Cost types 4, 1 and 2 map to the three money checks; any other type leaves
				// enough false, so the price turns red.
				if (type == 4)
				{
					enough = sdUICharacter.Instance.CheckMoney(EMoneyType.MONEYTYPE_NEWCOIN3, (uint)num);
				}
				else if (type == 1)
				{
					enough = sdUICharacter.Instance.CheckMoney(EMoneyType.MONEYTYPE_CASH, (uint)num);
				}
				else if (type == 2)
				{
					enough = sdUICharacter.Instance.CheckMoney(EMoneyType.MONEYTYPE_MONEY, (uint)num);
				}

				//特殊处理：过滤掉可以直接点击的物品(经验,现金,进度条加速)
				UIPlaySound tmpUisound = item.gameObject.GetComponent<UIPlaySound>();
				if (tmpUisound)
				{
					int itemId = (int)data["ItemId"];
					// Item ids 100, 101 and 200 get their click sound disabled; every other item
					// keeps it.
					tmpUisound.enabled = ((itemId != 100 && itemId != 101 && itemId != 200));
				}
				
				if (enough == false)
				{
					label_money.color = Color.red;
				}
				else
				{
					label_money.color = Color.white;
				}
				
				UILabel label_name = obj.transform.FindChild("Label_name").GetComponent<UILabel>();
				
				//道具名字
				sdItemProperty itemInfo = sdConfDataMgr.Instance().GetItemById((int)data["ItemId"]);
				label_name.text = itemInfo.ShowName;
				sdItemProperty itemInfo2 = sdConfDataMgr.Instance().GetItemById((int)data["ItemId"]);
				label_name.color = sdConfDataMgr.Instance().GetItemQuilityColor(itemInfo2.Quility);

				int limit = (int)data["RefreshBuyLimit"];
				// A limit of 0 means no limit; with limit 3 and 3 bought, the buy button hides and
				// the Sprite_ydh mark shows.
				if (limit == 0 || limit > goods.m_Bought)
				{
					obj.transform.FindChild("Button_buy").gameObject.SetActive(true);
					obj.transform.FindChild("Sprite_ydh").gameObject.SetActive(false);
				}
				else
				{
					obj.transform.FindChild("Button_buy").gameObject.SetActive(false);
					obj.transform.FindChild("Sprite_ydh").gameObject.SetActive(true);
				}

			} //end if

		} //end for

		//控件用于对面板资源进行控制
		UIDraggablePanel drag_panel = panel.GetComponent<UIDraggablePanel>();
		if(null != drag_panel)
		{
			// Resets the scroll position after the rows are laid out, so the list starts at its
			// top.
			drag_panel.ResetPosition();
		}

	} //end Refresh

} //end class
