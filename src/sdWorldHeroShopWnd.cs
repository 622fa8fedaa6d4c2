/*
 * Drives the world-hero exchange shop window, which always works on common shop id 2. Awake reads
 * that shop's refresh hours from config and subscribes Refresh_Shop to the refresh events of the
 * heroes manager and the mystery-shop manager. It then publishes the instance through
 * ThisComponent. Update polls every two seconds to show the next refresh hour and requests fresh
 * goods when an hour boundary passes. Refresh redraws honour, the goods rows and the refresh cost
 * from the managers' cached data, and the refresh button opens a confirmation dialog before the
 * refresh request is sent.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using static CliProto;
public class sdWorldHeroShopWnd : MonoBehaviour {

    public UILabel lb_exchangeInfo;
    public UILabel lb_honour;
    public Transform panel_exchange;
    public GameObject exchange_template;

    public UILabel lb_refreshtime;
    
    public UILabel lb_refreshcost;
    public GameObject btn_fresh;

    /// <summary>
    /// Holds the Time.time of the last poll in Update. It starts at 0, so the first poll runs on
    /// the first frame after two seconds of game time.
    /// </summary>
    private float lastTime;
    /// <summary>
    /// Holds the hours of day parsed in Awake, in config order. Update chooses the first entry that
    /// is later than the current hour.
    /// </summary>
    private List<int> lstrefreshtime = new List<int>();
    /// <summary>
    /// Holds the index of the hour currently shown. At -1 the first poll only sets the label and
    /// sends no goods request.
    /// </summary>
    private int refreshTimeIndex = -1;

    private static sdWorldHeroShopWnd s_this = null;
    public static sdWorldHeroShopWnd ThisComponent()
    {
        // s_this is set at the end of Awake and cleared in OnDestroy, so between windows this logs
        // an error and returns null.
        if ( s_this == null )
        {
            Debug.LogError( "## >> [sdWorldHeroShopWnd] Component-Instance is NULL" );
        }
        return s_this;
    }
	// Use this for initialization
    public void Awake()
    {
        exchange_template.SetActive(false);
        Singleton<sdWorldHeroesMgr>.Instance.RefreshShop += new RefreshShopEvent(Refresh_Shop);

        //刷新
        sdHashtable table = sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops");

        if (table.ContainsKey(2))
        {
            sdHashtable commonshops = table[2] as sdHashtable;
            string refreshtime = commonshops["RefreshTime"].ToString();
            // RefreshTime is a '|' separated list, and only the part before the first ':' is kept,
            // e.g. "9:00|21:00" yields 9 and 21; int.Parse throws on a non-numeric part.
            string[] sztimes = refreshtime.Split('|');
            for (int i = 0; i < sztimes.Length; i++)
            {
                string[] szs = sztimes[i].Split(':');
                if (szs.Length >= 1)
                {
                    lstrefreshtime.Add(int.Parse(szs[0]));
                }
            }
        }

        UIEventListener.Get(btn_fresh).onClick = Refresh_click;


        Singleton<sdMysteryShopMgr>.Instance.RefreshGoodlist += new sdMysteryShopMgr.RefreshGoodlistEvent(Refresh_Shop);
        s_this = this;
    }




    void OnDestroy()
    {
        s_this = null;
    }

    void Refresh_click(GameObject obj)
    {
        sdHashtable table = sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops");
        // A refresh is offered only when both the config row and the cached shop info for shop 2
        // exist. The cost asked is for the next refresh, m_RefreshedCount + 1, using the
        // configured cost type.
        if (table.ContainsKey(2) && Singleton<sdMysteryShopMgr>.Instance.ShopInfo[2] != null)
        {
            sdHashtable commonshops = table[2] as sdHashtable;
            int costtype = (int)commonshops["RefreshCostType"];

            stShopInfo shopinfo = Singleton<sdMysteryShopMgr>.Instance.ShopInfo[2];

            // Send_RefreshMsg is handed to the OK/Cancel dialog as a callback, so no request is
            // sent from this method itself.
            Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(Singleton<sdMysteryShopMgr>.Instance.GetRefreshCost(2, shopinfo.m_RefreshedCount + 1, costtype), Send_RefreshMsg, null, 0, -710f);
        }
    }
    void Send_RefreshMsg()
    {
        sdMysteryShopMsg.Send_COMMON_SHOP_REFRESH_REQ(2);
    }

	void Update () {
        //定时查询
        if (Time.time - lastTime > 2f)
        {
            lastTime = Time.time;

            // Only whole hours are compared, so at 9:30 with hours 9 and 21 the next slot is 21.
            DateTime nowclienttime = EyeGlobal.GetCurrentClientTime();

            bool Success = false;
            for (int i = 0; i < lstrefreshtime.Count; i++)
            {
                // Trace with hours 9 and 21: hour 8 picks index 0 and hours 9 to 20 pick index 1.
                // A change of index after the first poll means a boundary has passed, so the goods
                // list for shop 2 is requested again.
                if (nowclienttime.Hour < lstrefreshtime[i])
                {
                    if (refreshTimeIndex != i)
                    {
                        lb_refreshtime.text = string.Format(EyeLocale.GetLocalText("5837")) + lstrefreshtime[i] +":00";

                        if (refreshTimeIndex != -1)
                        {
                            sdMysteryShopMsg.Send_COMMON_SHOP_GOODS_REQ(2);
                        }

                        refreshTimeIndex = i;
                    }
                    Success = true;
                    break;
                }
            }
            // With no hour later than now, e.g. 22 with hours 9 and 21, the display wraps to the
            // first entry using text 5838 instead of 5837. The refreshTimeIndex != 0 test stops
            // the request from repeating on every poll.
            if (!Success && refreshTimeIndex != 0)
            {
                lb_refreshtime.text = string.Format(EyeLocale.GetLocalText("5838")) + lstrefreshtime[0] + ":00";

                if (refreshTimeIndex != -1)
                {
                    sdMysteryShopMsg.Send_COMMON_SHOP_GOODS_REQ(2);
                }

                refreshTimeIndex = 0;
            }
        }
	}

    /// <summary>
    /// Runs on both subscribed refresh events and redraws only from cached manager data; it sends
    /// nothing to the server.
    /// </summary>
    public void Refresh()
    {
        //刷新商店按钮状态
        Singleton<sdMysteryShopMgr>.Instance.Refresh_cost_refreshing_button(btn_fresh, 2);


        //显示荣誉
        sdPlayerProperty playProps = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp;
        // The honour label shows the main character's NewCoin1 value.
        uint _lv = (uint)playProps.NewCoin1;
        lb_honour.text = _lv.ToString();


        // childcount is taken before any new rows are cloned, and i carries over from the goods
        // loop, so the hiding loop further down starts at the first unused row.
        int childcount = panel_exchange.childCount;
        int i = 0;
        
        if (Singleton<sdMysteryShopMgr>.Instance.ShopItem[2] != null)
        {
            List<SCommonItemInfo> shopitem = Singleton<sdMysteryShopMgr>.Instance.ShopItem[2];

            sdHashtable table = sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops_goodspool");

            for (i = 0; i < shopitem.Count; i++)
            {
                SCommonItemInfo commonItem = shopitem[i];

                GameObject go = null;
                Transform temp = panel_exchange.FindChild("item" + i);
                if (temp != null)
                {
                    go = temp.gameObject;
                }
                else
                {
                    go = Instantiate(exchange_template) as GameObject;
                    go.transform.parent = panel_exchange;
                    // New clones sit 135 units below the template per index, e.g. item2 is placed
                    // at template y minus 270. Reused rows keep their position.
                    go.transform.localPosition = new Vector3(0, exchange_template.transform.localPosition.y - (135 * i), 0);
                    go.transform.localScale = Vector3.one;
                    go.transform.localRotation = Quaternion.identity;
                }
                go.SetActive(true);
                go.name = "item" + i;

                bool moneyok = false;
                

                // A good whose UID is missing from the goods pool still gets an active row, but
                // that row keeps whatever content it had before.
                if (table.ContainsKey(commonItem.m_UID))
                {
                    sdHashtable goodInfo = table[commonItem.m_UID] as sdHashtable;

                    sdItemIcon itemicon = go.transform.FindChild("Sprite_item").GetComponent<sdItemIcon>();
                    int itemnum = (int)goodInfo["ItemNum"];
                    int itemid = (int)goodInfo["ItemId"];
                    itemicon.SetInfo((ulong)itemid, itemnum);

                    UILabel lb_name = go.transform.FindChild("Label_name").GetComponent<UILabel>();


                    sdItemProperty item = sdConfDataMgr.Instance().GetItemById(itemid);
                    if (item != null)
                    {
                        lb_name.text = item.ShowName;
                        lb_name.color = sdConfDataMgr.Instance().GetItemQuilityColor(item.Quility);
                    }

                    //货币
                    UILabel lb_money = go.transform.FindChild("Label_money").GetComponent<UILabel>();
                    UISprite msprite = go.transform.FindChild("Sprite_monetytype").GetComponent<UISprite>();

                    HeaderProto.ECostType costType = (HeaderProto.ECostType)((int)goodInfo["CostType"]);

                    int mvalue = (int)goodInfo["CostNum"];

                    lb_money.text = mvalue.ToString();

                    // Other cost types leave the sprite unchanged and moneyok false, so the price
                    // is drawn in red.
                    switch (costType)
                    {
                        case HeaderProto.ECostType.ECostType_Money:
                            msprite.atlas = sdConfDataMgr.Instance().commonAtlas;
                            msprite.spriteName = "icon_jinb";
                            msprite.width = 60;
                            msprite.height = 60;
                            moneyok = Singleton<sdUICharacter>.Instance.CheckMoney(HeaderProto.EMoneyType.MONEYTYPE_MONEY, (uint)mvalue);
                            break;
                        case HeaderProto.ECostType.ECostType_Cash:
                            msprite.atlas = sdConfDataMgr.Instance().commonAtlas;
                            msprite.spriteName = "icon_xz";
                            msprite.width = 60;
                            msprite.height = 60;
                            moneyok = Singleton<sdUICharacter>.Instance.CheckMoney(HeaderProto.EMoneyType.MONEYTYPE_CASH, (uint)mvalue);
                            break;
                        case HeaderProto.ECostType.ECostType_SkyRankCoin:
                            // The sky-rank coin sprite comes from a separately loaded rank-list
                            // atlas rather than the common atlas, and its size is not forced to
                            // 60.
                            Singleton<sdUICharacter>.Instance.LoadAtlas("UI/$rankList/ranklistAtlas.prefab", msprite, "ryb", false);
                            msprite.spriteName = "ryb";
                            moneyok = Singleton<sdUICharacter>.Instance.CheckMoney(HeaderProto.EMoneyType.MONEYTYPE_NEWCOIN1, (uint)mvalue);
                            break;
                    }

                    lb_money.color = moneyok ? Color.white : Color.red;

                    //播声音
                    UIPlaySound playsound = itemicon.gameObject.GetComponent<UIPlaySound>();
                    if (playsound != null)
                    {
                        int _itemid = (int)goodInfo["ItemId"];
                        // The click sound on the icon is turned off only for item ids 100, 101 and
                        // 200.
                        playsound.enabled = (_itemid != 100 && _itemid != 101 && _itemid != 200);
                    }

                    //是否可用兑换
                    int limitnum = (int)goodInfo["RefreshBuyLimit"];
                    if (limitnum == 0 || limitnum > commonItem.m_Bought)//不限量 || 可以兑换数量n大于0
                    {
                        go.transform.FindChild("btn_wh_buy").gameObject.SetActive(true);
                        go.transform.FindChild("Sprite_ydh").gameObject.SetActive(false);
                    }
                    else
                    {
                        // This branch runs when the limit is non-zero and m_Bought has reached it,
                        // e.g. a limit of 3 with 3 bought hides the buy button and shows
                        // Sprite_ydh.
                        go.transform.FindChild("btn_wh_buy").gameObject.SetActive(false);
                        go.transform.FindChild("Sprite_ydh").gameObject.SetActive(true);
                    }
                }

            }
        }

        //隐藏其它物品
        for (; i < childcount; i++)
        {
            // Rows from an earlier, longer list are hidden rather than destroyed, so a later
            // refresh can reuse them by name.
            Transform temp = panel_exchange.FindChild("item" + i);
            if (temp != null) temp.gameObject.SetActive(false);
        }

        sdHashtable table1 = sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops");

        if (table1.ContainsKey(2) && Singleton<sdMysteryShopMgr>.Instance.ShopInfo[2] != null)
        {
            sdHashtable commonshops = table1[2] as sdHashtable;
            int costtype = (int)commonshops["RefreshCostType"];

            stShopInfo shopinfo = Singleton<sdMysteryShopMgr>.Instance.ShopInfo[2];

            // Shows the cost of the next refresh, e.g. after 2 refreshes it asks for the cost of
            // refresh number 3.
            lb_refreshcost.text = Singleton<sdMysteryShopMgr>.Instance.GetRefreshCost(2, shopinfo.m_RefreshedCount + 1).ToString();
        }

        UIDraggablePanel dra = panel_exchange.GetComponent<UIDraggablePanel>();

        if (null != dra)
        {
            // Rows may have been added or hidden, so the scroll panel is put back at its start.
            dra.ResetPosition();
        }

    }

    void Refresh_Shop(HeaderProto.ENotifyState state)
    {
        // Events can still arrive after the component is destroyed. Unity's overloaded == makes
        // this test true in that case, so the destroyed window's labels are not touched.
        if (this == null ) return;
        Refresh();
    }

}
