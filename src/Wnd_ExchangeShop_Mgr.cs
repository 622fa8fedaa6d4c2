/*
 * Runs an exchange-shop panel that lists goods for one of three shops, chosen by the item-list
 * filter on the parent ExchangeItemWnd. Awake reads each shop's refresh hours from the commonshops
 * config and hides the item0 template row. Start caches the parent window and asks for shop 5's
 * goods. RefreshItems builds rows from sdMysteryShopMgr's cached goods joined with the goodspool
 * config, while onClickBuy and onClickRefresh map the same filter to a shop type and send buy or
 * refresh requests. Update polls displayRefreshTime, which uses refreshTimeIndex to notice when a
 * refresh hour has passed and to request goods again.
 */
using UnityEngine;

using System.Collections.Generic;

using static CliProto;

using static HeaderProto;

public class Wnd_ExchangeShop_Mgr : MonoBehaviour
{
	/// <summary>
	/// Each filter maps to one of these ids, which is then looked up in sdNewPetMgr.petGatherItemDB
	/// to read the owned point count. The fashion-stone id is the exception: its count comes from
	/// MainCharBaseProp.NewCoin4, and the id only selects that branch.
	/// </summary>
	private const int TEMPLATEID_REINFORCEMATERIAL_POINT = 90;
	// 강화 재료 포인트(우편으로 온 90 ~ 95 포인트 제외, 장비강화 전용 포인트)
	private const int TEMPLATEID_MERCENARYSTONE_POINT = 91;	// 용병석 포인트
	private const int TEMPLATEID_FASHIONSTONE_POINT = 96;	// 코스튬석 포인트

	/// <summary>
	/// Parent window component, set in Start. Every handler reads the current filter through it, so
	/// none of them can work before Start has run.
	/// </summary>
	ExchangeItemWnd exchangeitemmgr;
	Transform panel_exchange;
	/// <summary>
	/// Inactive item0 row that RefreshItems clones when the panel has fewer rows than there are
	/// goods.
	/// </summary>
	GameObject exchange_template;
		
	public UILabel lb_mypoint;
	public UISprite spr_pointtype;
	
	public UILabel lb_refreshtime;
	/// <summary>
	/// Index, within the active refresh-hour list, of the next refresh shown on the label. -1 means
	/// nothing has been shown yet, so the first display sets the label without requesting goods.
	/// </summary>
	int refreshTimeIndex = -1;
	/// <summary>
	/// lastTime limits displayRefreshTime to one check every 2 seconds. lastBuyBtClickTime drops
	/// buy clicks that come within 1 second of the last accepted click.
	/// </summary>
	float lastTime;
	float lastBuyBtClickTime;
	
	public UILabel lb_refreshcost;

	/// <summary>
	/// Hour part of each refresh time, in config order, for shop 4 (reinforce) and shop 5
	/// (mercenary). displayRefreshTime takes the first entry above the current hour, so the config
	/// order decides which refresh counts as next.
	/// </summary>
	List<int> refreshtime_reinforce = new List<int>();
	List<int> refreshtime_mercenary = new List<int>();
	
	public void Awake()
	{
		// 상점 정보를 가져온다.
		sdHashtable ht = (sdHashtable)sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops");
		if (ht.ContainsKey(4))
		{
			sdHashtable shopDetailInfo = ht[4] as sdHashtable;

			// 갱신시간을 파싱한다.
			string refreshtimeStr = shopDetailInfo["RefreshTime"].ToString();
			// RefreshTime is a '|'-separated list of "H:M" entries, and only the hour is kept. For
			// example, "6:00|18:30" gives 6 and 18. int.Parse throws on a non-numeric hour.
			string[] refreshtimeArr = refreshtimeStr.Split('|');

			for (int i = 0; i < refreshtimeArr.Length; ++i)
			{
				string[] timeStr = refreshtimeArr[i].Split(':');
				if (timeStr.Length >= 1)
				{
					refreshtime_reinforce.Add(int.Parse(timeStr[0]));
				}
			}
		}

		// Same parsing for shop 5, filling refreshtime_mercenary, which is the list used while the
		// filter is 0.
		if (ht.ContainsKey(5))
		{
			sdHashtable shopDetailInfo = ht[5] as sdHashtable;

			// 갱신시간을 파싱한다.
			string refreshtimeStr = shopDetailInfo["RefreshTime"].ToString();
			string[] refreshtimeArr = refreshtimeStr.Split('|');

			for (int i = 0; i < refreshtimeArr.Length; ++i)
			{
				string[] timeStr = refreshtimeArr[i].Split(':');
				if (timeStr.Length >= 1)
				{
					refreshtime_mercenary.Add(int.Parse(timeStr[0]));
				}
			}
		}

		// 항목에 대한 처리
		panel_exchange = transform.FindChild("panel_items");
		// Hiding the template means rows show up only when RefreshItems activates them.
		// panel_exchange and the template are set only here, so Awake must run before
		// RefreshItems.
		exchange_template = panel_exchange.FindChild("item0").gameObject;
		exchange_template.SetActive(false);
	}

	// Use this for initialization
	void Start()
	{
		if (exchangeitemmgr == null)
		{
			exchangeitemmgr = getExchangeItemWnd();
		}
		
		// 처음은 자동 새로고침을 위한 갱신
		sdMysteryShopMsg.Send_COMMON_SHOP_GOODS_REQ(5);
	}

	// Update is called once per frame
	void Update()
	{
		displayRefreshTime();
	}
	
	ExchangeItemWnd getExchangeItemWnd()
	{
		// This component must sit directly under the object that carries ExchangeItemWnd.
		return transform.parent.GetComponent<ExchangeItemWnd>();
	}
		
	public void onClickRefresh()
	{
		Debug.Log("onClickRefresh()!!");
	
		// Filter-to-shop mapping: 0 gives 5, REINFORCE_MATERIAL gives 4, FASHION_STONE gives 8,
		// and any other filter keeps 5. The same mapping is repeated in Send_RefreshMsg,
		// onClickBuy and RefreshItems, so all four must change together.
		int shopType = 5;
		if (exchangeitemmgr.getMyItemlistMgr().getExchangeItemFilter() == 0)
		{
			shopType = 5;
		}
		else if (exchangeitemmgr.getMyItemlistMgr().getExchangeItemFilter() == Wnd_MyItemlist_Mgr.ExchangeItemFilter.REINFORCE_MATERIAL)
		{
			shopType = 4;			
		}
		else if (exchangeitemmgr.getMyItemlistMgr().getExchangeItemFilter() == Wnd_MyItemlist_Mgr.ExchangeItemFilter.FASHION_STONE)
		{
			shopType = 8;
		}

		sdHashtable ht = (sdHashtable)sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops");
		// The confirmation appears only when the config has the shop and shop info is cached. The
		// price is for the next refresh, m_RefreshedCount+1; for example, after 2 refreshes it
		// prices the 3rd. Confirming calls Send_RefreshMsg.
		if (ht.ContainsKey(shopType) && Singleton<sdMysteryShopMgr>.Instance.ShopInfo[shopType] != null)
		{
			sdHashtable shopInfo = ht[shopType] as sdHashtable;
			int refreshCostType = (int)shopInfo["RefreshCostType"];

			stShopInfo info = Singleton<sdMysteryShopMgr>.Instance.ShopInfo[shopType];
			Singleton<sdUICharacter>.Instance.ShowOkCancelMsg( Singleton<sdMysteryShopMgr>.Instance.GetRefreshCost( shopType, info.m_RefreshedCount+1, refreshCostType ), Send_RefreshMsg, null, 0, -710f );
		}
	}
		
	void Send_RefreshMsg()
	{
		// The shop type is worked out again when the user confirms, from the filter current at
		// that moment.
		int shopType = 5;
		if (exchangeitemmgr.getMyItemlistMgr().getExchangeItemFilter() == 0)
		{
			shopType = 5;
		}
		else if (exchangeitemmgr.getMyItemlistMgr().getExchangeItemFilter() == Wnd_MyItemlist_Mgr.ExchangeItemFilter.REINFORCE_MATERIAL)
		{
			shopType = 4;			
		}
		else if (exchangeitemmgr.getMyItemlistMgr().getExchangeItemFilter() == Wnd_MyItemlist_Mgr.ExchangeItemFilter.FASHION_STONE)
		{
			shopType = 8;
		}
		sdMysteryShopMsg.Send_COMMON_SHOP_REFRESH_REQ(shopType);
	}

	public void onClickBuy(GameObject go)
	{
		// Ignores repeated taps within one second, so a double tap does not send two buy requests.
		if (Time.time - lastBuyBtClickTime < 1f)
		{
			return;
		}

		lastBuyBtClickTime = Time.time;

		// ItemIndex를 넘겨준다.
		string btnName = go.name;
		// RefreshItems names each row "item"+index, so the text after the 4 characters of "item"
		// is the list index; for example, "item3" gives 3.
		int itemIndex = int.Parse(btnName.Substring(4)); // item0 항목에서 0을 짜른다.

		Debug.Log("onClickBuy()!!");
			
		int shopType = 5;
		if (exchangeitemmgr.getMyItemlistMgr().getExchangeItemFilter() == 0)
		{
			shopType = 5;
		}
		else if (exchangeitemmgr.getMyItemlistMgr().getExchangeItemFilter() == Wnd_MyItemlist_Mgr.ExchangeItemFilter.REINFORCE_MATERIAL)
		{
			shopType = 4;
		}
		else if (exchangeitemmgr.getMyItemlistMgr().getExchangeItemFilter() == Wnd_MyItemlist_Mgr.ExchangeItemFilter.FASHION_STONE)
		{
			shopType = 8;
		}

		if(null == Singleton<sdMysteryShopMgr>.Instance.ShopItem[ shopType ])
			return;
		
		List<SCommonItemInfo> shopItemList = Singleton<sdMysteryShopMgr>.Instance.ShopItem[shopType];
		// Guards against a row whose index is no longer in the cached goods list.
		if (itemIndex < 0 || itemIndex >= shopItemList.Count)
		{
			return;
		}

		SCommonItemInfo scommonIeminfo = shopItemList[itemIndex];
		// sdMysteryShopMgr에서 구조체정보에서 찾지 않고, dmdsshopconfig.commonshops_goodspool에서 정보를 찾는다. 거기서 RefreshBuyLimit가 > 0이면 구매 불가능하다.
		// config과 함께 구조체에서 비교하는건 아에 불가능하나, 방식이 최대한 동일하도록 서버의 검색기법으로 찾는다.
		sdHashtable ht = (sdHashtable)sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops_goodspool");
		// Goods whose UID is missing from goodspool are ignored without a message.
		if (!ht.ContainsKey(scommonIeminfo.m_UID))
		{
			return;
		}
		sdHashtable detailInfo = ht[scommonIeminfo.m_UID] as sdHashtable;
		int RefreshBuyLimit = (int)detailInfo["RefreshBuyLimit"];
		// A RefreshBuyLimit of 0 means no limit. Otherwise buying is allowed while m_Bought is
		// below the limit; for example, with a limit of 1 and 1 already bought, the red message
		// line is shown instead. RefreshItems uses the same rule to swap the buy button for
		// Sprite_ydh.
		if (0 == RefreshBuyLimit || RefreshBuyLimit > scommonIeminfo.m_Bought)
		{
			// The request identifies the goods by the cached entry's m_UID and m_Pos.
			sdMysteryShopMsg.Send_COMMON_SHOP_BUY_REQ(shopType, scommonIeminfo.m_UID, scommonIeminfo.m_Pos, 0);
		}
		else
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5535"), MSGCOLOR.Red);
		}
	}

	public void displayMyPoint(Wnd_MyItemlist_Mgr.ExchangeItemFilter filter)
	{
		if (lb_mypoint == null)
		{
			Debug.LogError("MyPoint Label is missing!!");
			return;
		}

		// A filter that matches none of the branches falls back to the mercenary-stone id.
		int tplid = TEMPLATEID_MERCENARYSTONE_POINT;
		if (filter == 0)
		{
			tplid = TEMPLATEID_MERCENARYSTONE_POINT;
		}
		else if (filter == Wnd_MyItemlist_Mgr.ExchangeItemFilter.REINFORCE_MATERIAL)
		{
			tplid = TEMPLATEID_REINFORCEMATERIAL_POINT;
		}
		else if (filter == Wnd_MyItemlist_Mgr.ExchangeItemFilter.FASHION_STONE)
		{
			tplid = TEMPLATEID_FASHIONSTONE_POINT;
		}
		
		if( filter == Wnd_MyItemlist_Mgr.ExchangeItemFilter.FASHION_STONE )
		{
			// Fashion-stone points are read from the character property, not from the gather-item
			// table.
			lb_mypoint.text = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.NewCoin4.ToString();
		}
		else
		{
			if (Singleton<sdNewPetMgr>.Instance.petGatherItemDB.ContainsKey(tplid))
			{
				SC_GATHER_ITEM sc = (SC_GATHER_ITEM)Singleton<sdNewPetMgr>.Instance.petGatherItemDB[tplid];
				lb_mypoint.text = sc.m_CT.ToString();
			}
			else
			{
				// No entry in the gather-item table is shown as zero points.
				lb_mypoint.text = "0";
			}
		}
	}
	
	public void RefreshItems(Wnd_MyItemlist_Mgr.ExchangeItemFilter filter)
	{
		sdPlayerProperty prop = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp;
		// The child count is taken before any rows are cloned, so the closing hide loop covers
		// only rows that already existed. New clones always have indexes below the goods count.
		int ExchangeItemTemplateCount = panel_exchange.childCount;
		int i = 0;
		
		int parseShopType = 5;
		string iconName = string.Empty;
		if (filter == 0)
		{
			parseShopType = 5;
			if (spr_pointtype != null)
			{
				iconName = "icon_reitem01";
			}
		}
		else if (filter == Wnd_MyItemlist_Mgr.ExchangeItemFilter.REINFORCE_MATERIAL)
		{
			parseShopType = 4;
			if (spr_pointtype != null)
			{
				iconName = "icon_reitem02";
			}
		}
		else if (filter == Wnd_MyItemlist_Mgr.ExchangeItemFilter.FASHION_STONE)
		{
			parseShopType = 8;
			if (spr_pointtype != null)
			{
				iconName = "icon_reitem03";
			}
		}
		
		// iconName is used both for this point-type sprite and for every row's currency sprite.
		spr_pointtype.spriteName = iconName;

		if (Singleton<sdMysteryShopMgr>.Instance.ShopItem[parseShopType] != null)
		{
			List<SCommonItemInfo> shopItemList = Singleton<sdMysteryShopMgr>.Instance.ShopItem[parseShopType];

			sdHashtable ht = (sdHashtable)sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops_goodspool");
			for (i = 0; i < shopItemList.Count; ++i)
			{
				SCommonItemInfo scommonIeminfo = shopItemList[i];

				GameObject itemgo = null;
				// An existing row is reused by name; otherwise the template is cloned and placed
				// 135 units below the template for each index. For example, index 2 sits at the
				// template's y minus 270.
				Transform itemTemplateTrans = panel_exchange.FindChild("item"+i);
				if (itemTemplateTrans != null)
				{
					itemgo = itemTemplateTrans.gameObject;
				}
				else
				{
					// 템플릿에서 복사해야 한다.
					itemgo = (GameObject)Instantiate(exchange_template) as GameObject;
					itemgo.transform.parent = panel_exchange;
					itemgo.transform.localPosition = new Vector3(0f, exchange_template.transform.localPosition.y - (135 * i), 0f);
					itemgo.transform.localScale = Vector3.one;
					itemgo.transform.localRotation = Quaternion.identity;
				}
				itemgo.SetActive(true);
				// Renaming keeps the index that onClickBuy parses in step with the list index.
				itemgo.name = "item"+i;
						
				// Goods missing from goodspool still get an active row, but its content is left as
				// it was.
				if (ht.ContainsKey(scommonIeminfo.m_UID))
				{
					sdHashtable detailInfo = ht[scommonIeminfo.m_UID] as sdHashtable;

					sdItemIcon itemShow = itemgo.transform.FindChild("Sprite_item").GetComponent<sdItemIcon>();
					int item_num = (int)detailInfo["ItemNum"];
					int item_id = (int)detailInfo["ItemId"];
					itemShow.SetInfo((ulong)item_id, item_num);

					UILabel itemname = itemgo.transform.FindChild("Label_name").GetComponent<UILabel>();
					var itemproperty = sdConfDataMgr.Instance().GetItemById(item_id);
					itemname.text = itemproperty.ShowName;
					itemname.color = sdConfDataMgr.Instance().GetItemQuilityColor(itemproperty.Quility);		
							
					UILabel itemmoney = itemgo.transform.FindChild("Label_money").GetComponent<UILabel>();
					
					UISprite moneyType = itemgo.transform.FindChild("Sprite_moneytype").GetComponent<UISprite>();
					
					ECostType costtype = (ECostType)((int)detailInfo["CostType"]);
					int costnum = (int)detailInfo["CostNum"];
		
					itemmoney.text = costnum.ToString();
					moneyType.spriteName = iconName;
					moneyType.width= 60;
					moneyType.height = 60;

					int gathertype = TEMPLATEID_MERCENARYSTONE_POINT;
					if ( filter == 0 )
						gathertype = TEMPLATEID_MERCENARYSTONE_POINT;
					else if (filter == Wnd_MyItemlist_Mgr.ExchangeItemFilter.REINFORCE_MATERIAL) 
						gathertype = TEMPLATEID_REINFORCEMATERIAL_POINT;
					else if (filter == Wnd_MyItemlist_Mgr.ExchangeItemFilter.FASHION_STONE) 
						gathertype = TEMPLATEID_FASHIONSTONE_POINT;

					// The price turns red when the held amount is below the cost. Fashion stone
					// compares against NewCoin4; other types look in petGatherItemDB, and a
					// missing entry counts as zero.
					if (gathertype == TEMPLATEID_FASHIONSTONE_POINT)
					{
						if( prop.NewCoin4 < costnum )
							itemmoney.color = Color.red;
						else
							itemmoney.color = Color.white;
					}
					else
					{
						if (Singleton<sdNewPetMgr>.Instance.petGatherItemDB.ContainsKey(gathertype))
						{
							SC_GATHER_ITEM sc = (SC_GATHER_ITEM)Singleton<sdNewPetMgr>.Instance.petGatherItemDB[gathertype];
							if (sc.m_CT < costnum)
							{
								// 붉은 색
								itemmoney.color = Color.red;
							}
							else
							{
								itemmoney.color = Color.white;
							}
						}
						else
						{
							// 보유 갯수 0개므로 붉은색
							itemmoney.color = Color.red;
						}
					}

					UIPlaySound itemifo = itemShow.gameObject.GetComponent<UIPlaySound>();
					if (null != itemifo)
					{
						// 사운드 재생을 하지 않는다.
						int tpl = (int)detailInfo["ItemId"];
						// The click sound is turned off for item ids 100, 101 and 200 and on for
						// all others.
						itemifo.enabled = (tpl == 100 || tpl == 101 || tpl == 200) ? false : true;
					}

					// 구매해서 없어진 아이템인지 확인
					int RefreshBuyLimit = (int)detailInfo["RefreshBuyLimit"];
					// Same purchase-limit rule as onClickBuy: show the buy button while buying is
					// allowed, otherwise show Sprite_ydh.
					if (0 == RefreshBuyLimit || RefreshBuyLimit > scommonIeminfo.m_Bought)
					{
						itemgo.transform.FindChild("btn_wh_buy").gameObject.SetActive(true);
						itemgo.transform.FindChild("Sprite_ydh").gameObject.SetActive(false);
					}
					else
					{
						// 구매불가능이라면 아이템에 대해 출력하지 않는다.
						itemgo.transform.FindChild("btn_wh_buy").gameObject.SetActive(false);
						itemgo.transform.FindChild("Sprite_ydh").gameObject.SetActive(true);
					}
				}
			}
		}

		// 나머지 항목은 비활성화 한다.
		for (; i < ExchangeItemTemplateCount; ++i)
		{
			// Hides rows from the goods count upward; for example, with 6 rows and 4 goods, item4
			// and item5 are hidden. If the shop has no cached goods, i is still 0 and every row is
			// hidden.
			Transform itemTemplateTrans = panel_exchange.FindChild("item"+i);
			if (itemTemplateTrans != null)
			{
				itemTemplateTrans.gameObject.SetActive(false);
			}
		}
		
        // The point display uses the filter read from the parent window, not the filter argument.
        displayMyPoint(exchangeitemmgr.getMyItemlistMgr().getExchangeItemFilter());
		
		// 갱신에 관한 정보를 출력한다.
		sdHashtable ht2 = (sdHashtable)sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops");
		if (ht2.ContainsKey(parseShopType) && Singleton<sdMysteryShopMgr>.Instance.ShopInfo[parseShopType] != null)
		{
			sdHashtable shopInfo = ht2[parseShopType] as sdHashtable;
			int refreshCostType = (int)shopInfo["RefreshCostType"];
			stShopInfo info = Singleton<sdMysteryShopMgr>.Instance.ShopInfo[parseShopType];
			// Shows the cost of the next refresh, the one after m_RefreshedCount.
			lb_refreshcost.text = Singleton<sdMysteryShopMgr>.Instance.GetRefreshCost( parseShopType, info.m_RefreshedCount+1 ).ToString();
		}
	}
	
	public void displayRefreshTime()
	{
		// lastTime starts at 0, so the first check happens once Time.time passes 2 seconds.
		if (Time.time - lastTime > 2f)
		{
			// 2초에 한번씩 체크하면 된다.
			lastTime = Time.time;
	
			// Current client time, computed as server start time plus time elapsed since then.
			System.DateTime dt = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(Singleton<sdGlobalDatabase>.Instance.ServerBeginTime +
									Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime);
		
			bool isFind = false;
			if (exchangeitemmgr.getMyItemlistMgr().getExchangeItemFilter() == 0)
			{
				for (int i = 0; i < refreshtime_mercenary.Count; ++i)
				{
					// The next refresh is the first hour greater than the current hour. For
					// example, with [6, 18] at 10:xx, index 1 is chosen and the label ends
					// "18:00". Moving from one valid index to another means a refresh hour has
					// passed, so goods are requested again.
					if (dt.Hour < refreshtime_mercenary[i])
					{
						if (refreshTimeIndex != i)
						{
							lb_refreshtime.text = string.Format(EyeLocale.GetLocalText("5837")) + refreshtime_mercenary[i] + ":00";
							
							if (refreshTimeIndex != -1)
							{
								sdMysteryShopMsg.Send_COMMON_SHOP_GOODS_REQ(2);	// 새로갱신된 정보를 바로 요청.
							}
							refreshTimeIndex = i;
						}
						isFind = true;
						break;
					}
				}
		
				// 만약 다음날로 넘어갔다면
				if (false == isFind)
				{
					if (refreshTimeIndex != 0)
					{
						lb_refreshtime.text = string.Format(EyeLocale.GetLocalText("5838")) + refreshtime_mercenary[0] + ":00";
                
						if (refreshTimeIndex != -1)
						{
							sdMysteryShopMsg.Send_COMMON_SHOP_GOODS_REQ(2);
						}
						refreshTimeIndex = 0;
					}
				}
			}
			else
			{
				// Every non-zero filter uses the reinforce list, with the same rules as the branch
				// above.
				for (int i = 0; i < refreshtime_reinforce.Count; ++i)
				{
					if (dt.Hour < refreshtime_reinforce[i])
					{
						if (refreshTimeIndex != i)
						{
							lb_refreshtime.text = string.Format(EyeLocale.GetLocalText("5837")) + refreshtime_reinforce[i] + ":00";
							
							if (refreshTimeIndex != -1)
							{
								sdMysteryShopMsg.Send_COMMON_SHOP_GOODS_REQ(2);	// 새로갱신된 정보를 바로 요청.
							}
							refreshTimeIndex = i;
						}
						isFind = true;
						break;
					}
				}
		
				// 만약 다음날로 넘어갔다면
				if (false == isFind)
				{
					if (refreshTimeIndex != 0)
					{
						lb_refreshtime.text = string.Format(EyeLocale.GetLocalText("5838")) + refreshtime_reinforce[0] + ":00";
                
						if (refreshTimeIndex != -1)
						{
							sdMysteryShopMsg.Send_COMMON_SHOP_GOODS_REQ(2);
						}
						refreshTimeIndex = 0;
					}
				}
			}
		}
	}
}
