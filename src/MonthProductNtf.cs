/*
 * Keeps the player's month card state received from the server and drives a window that shows the
 * card's rewards, remaining days and a daily claim button. RefreshMonthCard rebuilds a UId-keyed
 * table plus an ordered UId list, and every other method treats the first UId in that list as the
 * current card. Each Update call that passes a one-second gate recomputes m_dirt. Only while the
 * window is open does it redraw the day count and claim button from the card's purchase time m_BTm
 * and last claim time m_UTm, with each game day starting at hour 4 of client time. OpenPanel loads
 * the prefab on first use, and OnPanelLoaded caches widgets, wires click handlers and calls
 * OpenPanel again so that second pass fills the window.
 */
using UnityEngine;
using System;
using System.Collections.Generic;



public class MonthCardPanel : Singleton<MonthCardPanel>
{
    /// <summary>
    /// Set by CheckMonthCardInfo: true when the current card has never been claimed or its last
    /// claim falls in an earlier game day counted from hour 4, false when no card is held.
    /// </summary>
    public bool m_dirt = false;
    /// <summary>
    /// Set by OpenPanel, cleared by ClosePanel and read by IsOpen; Update only touches the window
    /// widgets while it is true.
    /// </summary>
    private bool _bWndOpen = false;
    /// <summary>
    /// UId of the card the window shows, copied from the first entry of _monthCardInfo_IDs, or 0
    /// when none; 0 skips the reward fill in OpenPanel and the popup in OnMonthCardGetItemSuccess.
    /// </summary>
    public int m_monthCardId = 0;
    /// <summary>
    /// Count shown next to item 99 in the window's first row.
    /// </summary>
    public int m_cashNum = 0;
    /// <summary>
    /// Product code handed to EyeSDK.Purchase by the buy button; nothing in this class assigns it.
    /// </summary>
    public string m_productCode = string.Empty;
    public GameObject m_goWndRoot;

    private UIButton _closeBtn;
    private UIButton _buyBtn;
    private UIButton _getGoodsBtn;

    private GameObject _taked;
    private GameObject _buyed;

    private UILabel _remainTime;
    private UILabel _remainTime2;
    private UILabel _talk;

    /// <summary>
    /// Maps each reward icon button to its item id so OnGoodsBtn can look up which item was
    /// clicked.
    /// </summary>
    private Dictionary<GameObject, int> _monthCardGoods = new Dictionary<GameObject, int>();
    /// <summary>
    /// Cards from the latest server notification keyed by UId; a non-empty table is what
    /// IsBuyMonsterCard reports as owning a card.
    /// </summary>
    private Dictionary<int,HeaderProto.MonthCardInfo> _monthCardInfos = new Dictionary<int,HeaderProto.MonthCardInfo>();
    /// <summary>
    /// UIds in the order the notification listed them; index 0 is the current card everywhere in
    /// this class.
    /// </summary>
    public List<int> _monthCardInfo_IDs = new List<int>();
    public Dictionary<string,int> _monthItems = new Dictionary<string,int>();

    public int lastm_Id = -1;
    /// <summary>
    /// Opens a tip for the item behind a clicked reward icon. The clicked object must be a key in
    /// _monthCardGoods, since the indexer throws for an unknown key, and an id with no item config
    /// shows nothing. Items of class 101 open the pet tip with the item's Expend value cast to
    /// uint, and any other class shows a temporary item tip.
    /// </summary>
    private void OnGoodsBtn(GameObject go)
    {
        int itemId = _monthCardGoods[go];
        sdItemProperty itemProp = sdConfDataMgr.Instance().GetItemById(itemId);


        if (itemProp != null)
        {
            int itemCalss = itemProp.Class;
            if (itemCalss == 101)
            {
                Singleton<sdUIPetControl>.Instance.ActivePetBigTipPnl(null, (uint)itemProp.Expend, 0, 1, 0, false);
            }
            else
            {
                Singleton<sdUICharacter>.Instance.ShowTip(TipType.TempItem, (ulong)itemId);
            }
        }
    }

    /// <summary>
    /// Fills one reward slot under root: idx 0 is the single slot in frame1, and any other idx
    /// addresses "frame2/frameInnerLeft/icon" plus idx, so idx 2 resolves to ".../icon2/Num" and
    /// ".../icon2/GiftName". It draws icon, count and name, routes the slot's iconBtn to
    /// OnGoodsBtn, tints quality frame and name by item quality, and returns the button object. A
    /// missing path makes FindChild return null and the .gameObject access fail, so the prefab must
    /// contain every path used.
    /// </summary>
    private GameObject RefreshMonthCardGoods(int itemId, int itemNum, int idx, GameObject root)
    {
        if (idx == 0)
        {
            Singleton<AwardCenterWnd>.Instance.RefreshItemIcon(itemId, itemNum, root.transform.FindChild("frame1/frameInner/icon").gameObject ,
                                                                                root.transform.FindChild("frame1/frameInner/icon/Num").gameObject,
                                                                                root.transform.FindChild("frame1/frameInner/icon/GiftName").gameObject);
        }
        else
        {
            Singleton<AwardCenterWnd>.Instance.RefreshItemIcon(itemId, itemNum, root.transform.FindChild("frame2/frameInnerLeft/icon" + idx.ToString()).gameObject,
                                                                                root.transform.FindChild("frame2/frameInnerLeft/icon" + idx.ToString() + "/Num").gameObject,
                                                                                root.transform.FindChild("frame2/frameInnerLeft/icon" + idx.ToString() + "/GiftName").gameObject);
        }
        
        UnityEngine.GameObject gb = null;

        if (idx == 0)
        {
            gb = root.transform.FindChild("frame1/frameInner/icon/iconBtn").gameObject;
            UIEventListener.Get(gb).onClick = OnGoodsBtn;
        }
        else
        {
            gb = root.transform.FindChild("frame2/frameInnerLeft/icon" + idx.ToString() + "/iconBtn").gameObject;
            UIEventListener.Get(gb).onClick = OnGoodsBtn;
        }
        

        // Colours are applied only when the item config exists; icon, count, name and click wiring
        // above happen regardless.
        sdItemProperty prop = sdConfDataMgr.Instance().GetItemById(itemId);
        if (prop != null)
        {
            if (idx == 0)
            {
                root.transform.FindChild("frame1/frameInner/icon/Quality").GetComponent<UISprite>().color = sdConfDataMgr.Instance().GetItemQuilityColor(prop.Quility);
                root.transform.FindChild("frame1/frameInner/icon/GiftName").GetComponent<UILabel>().color = sdConfDataMgr.Instance().GetItemQuilityColor(prop.Quility);
            }
            else
            {
                root.transform.FindChild("frame2/frameInnerLeft/icon" + idx.ToString() + "/Quality").GetComponent<UISprite>().color = sdConfDataMgr.Instance().GetItemQuilityColor(prop.Quility);
                root.transform.FindChild("frame2/frameInnerLeft/icon" + idx.ToString() + "/GiftName").GetComponent<UILabel>().color = sdConfDataMgr.Instance().GetItemQuilityColor(prop.Quility);
            }
        }

        return gb;
    }

    void Start()
    {


    }

    /// <summary>
    /// Replaces the cached card list with the cards in a server notification. The loop reads
    /// m_MonthCardCount entries of m_MonthCardInfos, so the array must hold at least that many, and
    /// a repeated m_UId in one message makes Dictionary.Add throw.
    /// </summary>
    public void RefreshMonthCard(CliProto.SC_VIP_MONTHCARD_NTF netMsg)
    {
        // Remembers whether any card was held before the clear, so expiry is only announced when
        // the player goes from having cards to having none.
        bool bExist = false;

        if (Singleton<MonthCardPanel>.Instance._monthCardInfos.Count > 0)
        {
            bExist = true;
        }

        Singleton<MonthCardPanel>.Instance._monthCardInfos.Clear();
        Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs.Clear();

        for (int ii = 0; ii < netMsg.m_MonthCardCount; ii++)
        {
            Singleton<MonthCardPanel>.Instance._monthCardInfos.Add((int)netMsg.m_MonthCardInfos[ii].m_UId, netMsg.m_MonthCardInfos[ii]);
            _monthCardInfo_IDs.Add((int)netMsg.m_MonthCardInfos[ii].m_UId);
        }

        // Expiry is announced only on the world map, only when the previous list was non-empty and
        // only when the new count is zero or less; elsewhere the list just empties without a
        // message.
        if (EyeGlobal.IsWorldMap("now") == true)
        {
            if (bExist == true)
            {
                if (netMsg.m_MonthCardCount <= 0)
                {
                    ExpiredMontlyCard();
                }
            }
        }

        
    }

    private void GoToShopPage()
    {
        Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.Tab_NAME_MONTH);
    }

    /// <summary>
    /// True whenever at least one card from the last notification is cached, regardless of its
    /// remaining days.
    /// </summary>
    public bool IsBuyMonsterCard()
    {
        if (_monthCardInfos.Count <= 0)
        {
            return false;
        }

        return true;
    }

    

    /// <summary>
    /// Recomputes m_dirt from the current card's last claim time using the hour-4 reset. Example:
    /// last claim 02:00 and now 05:00 on the same day of year gives true. Last claim 23:00 on day
    /// 100 and now 03:00 on day 101 gives false, because the new game day has not begun, and 04:30
    /// on day 101 gives true.
    /// </summary>
    private void CheckMonthCardInfo()
    {
        if (_monthCardInfos.Count <= 0)
        {
            m_dirt = false;
            return;
        }

        HeaderProto.MonthCardInfo monthProduct = GetCurrentMonthProduct();

        if (monthProduct != null)
        {

            
            // Current server time converted to client time, formed from the server start time plus
            // the time elapsed since then.
            DateTime remainDate = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(Singleton<sdGlobalDatabase>.Instance.ServerBeginTime + Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime);

            // A zero claim time means no claim has been recorded, so the card is claimable at
            // once.
            if (monthProduct.m_UTm == 0)
            {
                m_dirt = true;
            }
            else
            {
                DateTime lastDate = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(monthProduct.m_UTm);
                m_dirt = false;

                // Only DayOfYear is compared; on any other day the card becomes claimable once the
                // current hour is 4 or later.
                if (remainDate.DayOfYear == lastDate.DayOfYear)
                {
                    if (remainDate.Hour >= 4)
                    {
                        if (lastDate.Hour < 4)
                        {
                            m_dirt = true;
                        }
                    }
                }
                else if (remainDate.Hour >= 4)
                {
                    m_dirt = true;
                }
            }


        }
    }

    /// <summary>
    /// Returns the card whose UId is first in _monthCardInfo_IDs, or null when the list is empty,
    /// as after OnPayFailed, or when its first UId has no entry in the table.
    /// </summary>
    private HeaderProto.MonthCardInfo GetCurrentMonthProduct()
    {
        if (_monthCardInfo_IDs.Count == 0 || !_monthCardInfos.ContainsKey(_monthCardInfo_IDs[0]))
        {
            return null;
        }

        return _monthCardInfos[_monthCardInfo_IDs[0]];
    }

    /// <summary>
    /// Time.time of the last pass through Update, used to run its body at most once per second.
    /// </summary>
    private float m_lastTime = 0;

    void Update()
    {

        // Returns until more than one second of Time.time has passed since the last run.
        if (Time.time <= m_lastTime + 1) return;

        m_lastTime = Time.time;

        // m_dirt is refreshed before the open check, so it stays current while the window is
        // closed or not yet loaded.
        CheckMonthCardInfo();

        // Widgets are cached only by OnPanelLoaded; until the prefab has loaded there is nothing
        // to draw.
        if (_getGoodsBtn == null || _remainTime == null) return;

        if (_bWndOpen == false)
        {
            return;
        }


        //月卡描述
        _talk.text = string.Format(EyeLocale.GetLocalText("6279"));

        // With no card, the claim button is shown but disabled and without its highlight effect,
        // the claimed marker is hidden and the day count reads 0.
        if (_monthCardInfos.Count == 0)
        {
            _getGoodsBtn.enabled = false;
            _getGoodsBtn.gameObject.transform.FindChild("Text").GetComponent<UISprite>().color = Color.white;
            _getGoodsBtn.gameObject.SetActive(true);
            _getGoodsBtn.transform.FindChild("Fx_Tishi06").gameObject.SetActive(false);

            _taked.SetActive(false);
            _remainTime.text = EyeLocale.GetLocalText("5520");
            _remainTime2.text = "0";
            return;
        }

        HeaderProto.MonthCardInfo monthProduct = GetCurrentMonthProduct();

        if (monthProduct == null) return;

        DateTime currentServerDate = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(Singleton<sdGlobalDatabase>.Instance.ServerBeginTime + Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime);

        // Remaining days are redrawn only when a purchase time is recorded; otherwise the labels
        // keep what they last showed.
        if (monthProduct.m_BTm != 0)
        {
            DateTime GetMonthProductDate = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(monthProduct.m_BTm);
            // Receives the remaining day count: m_Days minus the game days elapsed since purchase,
            // where a game day starts at hour 4.
            int passDay = 0;

            // On the day of purchase, one game day has passed only if the card was bought before
            // hour 4 and it is now hour 4 or later, so m_Days 30 shows 29 in that case and 30
            // otherwise.
            if (currentServerDate.DayOfYear == GetMonthProductDate.DayOfYear)
            {
                if (currentServerDate.Hour >= 4)
                {
                    if (GetMonthProductDate.Hour < 4)
                    {
                        passDay = monthProduct.m_Days - 1;
                    }
                    else
                    {
                        passDay = monthProduct.m_Days;
                    }
                }
                else
                {
                    passDay = monthProduct.m_Days;
                }
            }
            else if (currentServerDate.Year != GetMonthProductDate.Year)
            {

                // Across a year boundary, whole elapsed 24-hour spans from TimeSpan.Days replace
                // day-of-year numbers; before hour 4, one fewer day counts as elapsed.
                TimeSpan temp1 = (currentServerDate.Subtract(GetMonthProductDate));
                if (currentServerDate.Hour < 4)
                {
                    passDay = monthProduct.m_Days - (temp1.Days - 1);
                }
                else
                {
                    passDay = monthProduct.m_Days - temp1.Days;
                }

            }
            else
            {
                // Same year, later day. Example with m_Days 30 bought on day 100: at 05:00 on day
                // 103 it shows 30 - 3 = 27, while at 02:00 on day 103 that game day has not
                // started, so it shows 30 - (3 - 1) = 28.
                if (currentServerDate.Hour < 4)
                {
                    passDay = monthProduct.m_Days - ((int)currentServerDate.DayOfYear - (int)GetMonthProductDate.DayOfYear - 1);
                }
                else
                {
                    passDay = monthProduct.m_Days - ((int)currentServerDate.DayOfYear - (int)GetMonthProductDate.DayOfYear);
                }

            }
            

            // Clamped so an overrun card never shows a negative count.
            if (passDay < 0) passDay = 0;



            _remainTime.text = EyeLocale.GetLocalText("5520");
            _remainTime2.text = passDay.ToString();
        }



        // Never claimed: the claim button is enabled with its highlight effect; unlike
        // ShowTakeItem, this branch leaves the claimed marker as it was.
        if (monthProduct.m_UTm == 0)
        {
            _getGoodsBtn.enabled = true;
            _getGoodsBtn.gameObject.transform.FindChild("Text").GetComponent<UISprite>().color = Color.white;
            _getGoodsBtn.gameObject.SetActive(true);
            _getGoodsBtn.transform.FindChild("Fx_Tishi06").gameObject.SetActive(true);
        }
        else
        {
            
            DateTime lastItemDate = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(monthProduct.m_UTm);


            // The branches below decide whether the last claim lies before the latest hour-4
            // reset: ShowTakeItem when it does, CompleteTakeItem when today's reward is already
            // taken.
            if (currentServerDate.Year != lastItemDate.Year)
            {
                TimeSpan ts = (currentServerDate.Subtract(lastItemDate));
                // Across a year boundary, exactly one elapsed 24-hour span before hour 4 still
                // counts as the same game day; any longer span or a later hour makes the reward
                // claimable.
                if (ts.Days > 0)
                {
                    if (ts.Days == 1 && currentServerDate.Hour < 4)
                    {
                        CompleteTakeItem();
                    }
                    else
                    {
                        ShowTakeItem();
                    }

                }
                else if (ts.Days == 0 && currentServerDate.Hour >= 4)
                {
                    if (ts.Days == 0 && lastItemDate.Hour < 4)
                    {
                        ShowTakeItem();
                    }
                    else
                    {
                        CompleteTakeItem();
                    }
                }
                else
                {
                    CompleteTakeItem();
                }


            }
            else if (currentServerDate.DayOfYear > lastItemDate.DayOfYear)
            {
                if (currentServerDate.DayOfYear - lastItemDate.DayOfYear == 1 && currentServerDate.Hour < 4)
                {
                    CompleteTakeItem();
                }
                else {
                    ShowTakeItem();
                }
            }
            else if (currentServerDate.DayOfYear - lastItemDate.DayOfYear == 0 && currentServerDate.Hour >= 4)
            {
                if (currentServerDate.DayOfYear - lastItemDate.DayOfYear == 0 && lastItemDate.Hour < 4)
                {
                    ShowTakeItem();
                }
                else{
                    CompleteTakeItem();
                }
            }
            else
            {
                CompleteTakeItem();
            }
        }
    }

    /// <summary>
    /// Puts the claim button into its claimable state: enabled and visible, with the highlight
    /// effect on and the claimed marker hidden.
    /// </summary>
    private void ShowTakeItem()
    {
        _getGoodsBtn.enabled = true;
        _getGoodsBtn.gameObject.transform.FindChild("Text").GetComponent<UISprite>().color = Color.white;
        _getGoodsBtn.gameObject.SetActive(true);
        _getGoodsBtn.transform.FindChild("Fx_Tishi06").gameObject.SetActive(true);

        _taked.SetActive(false);
    }

    /// <summary>
    /// Puts the claim button into its claimed state: disabled, greyed and hidden, with the claimed
    /// marker shown.
    /// </summary>
    private void CompleteTakeItem()
    {
        _getGoodsBtn.enabled = false;
        _getGoodsBtn.gameObject.transform.FindChild("Text").GetComponent<UISprite>().color = Color.gray;
        _getGoodsBtn.gameObject.SetActive(false);
        _getGoodsBtn.transform.FindChild("Fx_Tishi06").gameObject.SetActive(false);

        _taked.SetActive(true);
    }


    void OnDestory()
    {


    }

    //公开供调用接口
    public void Init()
    {

    }

    //关闭界面事件
    private void OnCloseBtn(GameObject go)
    {
        ClosePanel();
    }




    //公开供调用接口
    //打开月卡界面
    public void OpenPanel()
    {
        // Set before the load check, so the flag is already true while the prefab loads; Update
        // still draws nothing until OnPanelLoaded has cached the widgets.
        _bWndOpen = true;

        if (m_goWndRoot != null)
        {
            m_goWndRoot.SetActive(true);
            WndAni.ShowWndAni(m_goWndRoot, true, "bg_grey", 0.1f);

            // Both buttons start hidden and disabled; the claim button is set active again by the
            // next Update pass that finds no card or a claimable one.
            _getGoodsBtn.enabled = false;
            _getGoodsBtn.gameObject.transform.FindChild("Text").GetComponent<UISprite>().color = Color.white;
            _getGoodsBtn.gameObject.SetActive(false);

            _buyBtn.enabled = false;
            _buyBtn.defaultColor = Color.gray;
            _buyBtn.gameObject.transform.FindChild("Text").GetComponent<UISprite>().color = Color.gray;
            _buyBtn.gameObject.SetActive(false);

            _taked.SetActive(false);
            _buyed.SetActive(false);

            // Placeholder shown when no card is held; the reward rows are filled only for a
            // non-zero card UId with a config entry.
            Transform tempT = m_goWndRoot.transform.FindChild("MonthCard/frame2/frameInnerLeft/Award_empty");

            if (Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs.Count == 0)
            {
                m_monthCardId = 0;
                tempT.gameObject.SetActive(true);
            }
            else
            {
                m_monthCardId = Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs[0];
                tempT.gameObject.SetActive(false);
            }
                

            if (m_monthCardId != 0)
            {
                // Reads the card's config row; each cast below requires its key to be present and
                // to hold an int or a string.
                sdHashtable prop_match_item = sdConfDataMgr.Instance().GetMonthCardInfoById(m_monthCardId);
                if (prop_match_item != null)
                {
                    int UId = (int)prop_match_item["UId"];
                    int Days = (int)prop_match_item["Days"];
                    int ItemId1 = (int)prop_match_item["ItemId1"];
                    int ItemNum1 = (int)prop_match_item["ItemNum1"];
                    int ItemId2 = (int)prop_match_item["ItemId2"];
                    int ItemNum2 = (int)prop_match_item["ItemNum2"];
                    int ItemId3 = (int)prop_match_item["ItemId3"];
                    int ItemNum3 = (int)prop_match_item["ItemNum3"];
                    int ItemId4 = (int)prop_match_item["ItemId4"];
                    int ItemNum4 = (int)prop_match_item["ItemNum4"];
                    string Icon = (string)prop_match_item["Icon"];
                    string Name = (string)prop_match_item["Name"];

                    //菜单第一行
                    m_goWndRoot.transform.FindChild("MonthCard/frame1/frameInner/Award/GiftPic").GetComponent<UISprite>().spriteName = Icon;
                    // The first row shows the card icon and item 99 with m_cashNum, and its name
                    // label is left empty.
                    m_goWndRoot.transform.FindChild("MonthCard/frame1/frameInner/Award/$item1").GetComponent<sdItemIcon>().SetInfo(99, m_cashNum);

                    //显示第一个道具
                    sdItemProperty prop = sdConfDataMgr.Instance().GetItemById(99);
                    m_goWndRoot.transform.FindChild("MonthCard/frame1/frameInner/Award/Item1Name").GetComponent<UILabel>().text = string.Empty;


                    //菜单第二行
                    m_goWndRoot.transform.FindChild("MonthCard/frame2/frameInnerLeft/Award/$item1").GetComponent<sdItemIcon>().SetInfo((ulong)ItemId1, ItemNum1);
                    m_goWndRoot.transform.FindChild("MonthCard/frame2/frameInnerLeft/Award/$item2").GetComponent<sdItemIcon>().SetInfo((ulong)ItemId2, ItemNum2);
                    m_goWndRoot.transform.FindChild("MonthCard/frame2/frameInnerLeft/Award/$item3").GetComponent<sdItemIcon>().SetInfo((ulong)ItemId3, ItemNum3);

                    //显示第一个道具
                    prop = sdConfDataMgr.Instance().GetItemById(ItemId1);
                    m_goWndRoot.transform.FindChild("MonthCard/frame2/frameInnerLeft/Award/Item1Name").GetComponent<UILabel>().text = prop.ShowName;

                    //显示第二个道具
                    prop = sdConfDataMgr.Instance().GetItemById(ItemId2);
                    m_goWndRoot.transform.FindChild("MonthCard/frame2/frameInnerLeft/Award/Item2Name").GetComponent<UILabel>().text = prop.ShowName;

                    //显示第三个道具
                    prop = sdConfDataMgr.Instance().GetItemById(ItemId3);
                    m_goWndRoot.transform.FindChild("MonthCard/frame2/frameInnerLeft/Award/Item3Name").GetComponent<UILabel>().text = prop.ShowName;

                    if (sdConfDataMgr.Instance().GetItemById(ItemId4) != null)
                    {
                        m_goWndRoot.transform.FindChild("MonthCard/frame2/frameInnerLeft/Award/$item4").GetComponent<sdItemIcon>().SetInfo((ulong)ItemId4, ItemNum4);

                        //显示第四个道具
                        prop = sdConfDataMgr.Instance().GetItemById(ItemId4);
                        m_goWndRoot.transform.FindChild("MonthCard/frame2/frameInnerLeft/Award/Item4Name").GetComponent<UILabel>().text = prop.ShowName;
                    }
                }
            }
        }
        else
        {
            // The window is not loaded yet, so a small loading indicator is shown and the prefab
            // is loaded; OnPanelLoaded receives it and re-enters OpenPanel, and the
            // "MonthCardPanel" tag lets that callback ignore other loads.
            sdUILoading.ActiveSmallLoadingUI(true, 10.0f);
            ResLoadParams param = new ResLoadParams();
            param.info = "MonthCardPanel";
            Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/Shop/$ShopPrefab/MonthCardPanel.prefab", OnPanelLoaded, param, typeof(UnityEngine.GameObject));
        }

    }

    private void OnBuyBtn(GameObject go)
    {
        // A disabled buy button shows message 5521; otherwise a store purchase starts for
        // m_productCode.
        if (go.GetComponent<UIButton>().enabled == false)
        {
            Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5521"));
            return;
        }

        EyeSDK.Purchase(m_productCode, false);

    }


    /// <summary>
    /// Only the UId list is cleared, so GetCurrentMonthProduct returns null and no claim request is
    /// sent until the next RefreshMonthCard. _monthCardInfos, and with it IsBuyMonsterCard, stay
    /// unchanged, and the mall then reopens at the month card tab.
    /// </summary>
    public void OnPayFailed()
    {
        Debug.Log("OnPayFailed");

        Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs.Clear();

        Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.Tab_NAME_MONTH);

        Singleton<MonthCardPanel>.Instance.lastm_Id = -1;
    }


    /// <summary>
    /// After a successful claim, shows a popup listing the four configured rewards of the current
    /// card; nothing happens when no card is held or the card has no config row.
    /// </summary>
    public void OnMonthCardGetItemSuccess()
    {
        if (Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs.Count == 0)
        {
            m_monthCardId = 0;
        }
        else
        {
            m_monthCardId = Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs[0];
        }




        if (m_monthCardId == 0)
        {
            return;
        }



        sdHashtable prop_match_item = sdConfDataMgr.Instance().GetMonthCardInfoById(m_monthCardId);
        if (prop_match_item != null)
        {
            int ItemId1 = (int)prop_match_item["ItemId1"];
            int ItemNum1 = (int)prop_match_item["ItemNum1"];
            int ItemId2 = (int)prop_match_item["ItemId2"];
            int ItemNum2 = (int)prop_match_item["ItemNum2"];
            int ItemId3 = (int)prop_match_item["ItemId3"];
            int ItemNum3 = (int)prop_match_item["ItemNum3"];
            int ItemId4 = (int)prop_match_item["ItemId4"];
            int ItemNum4 = (int)prop_match_item["ItemNum4"];

            Singleton<GetItemTips>.Instance.Init(EyeLocale.GetLocalText("5317"), new GetItemTips.ItemInfo[]{
                                                                                                                    new GetItemTips.ItemInfo(ItemId1, ItemNum1),
                                                                                                                    new GetItemTips.ItemInfo(ItemId2, ItemNum2),
                                                                                                                    new GetItemTips.ItemInfo(ItemId3, ItemNum3),
                                                                                                                    new GetItemTips.ItemInfo(ItemId4, ItemNum4)}, 3, 0.3f, null, 0);

            Singleton<GetItemTips>.Instance.OpenPanel();
        }

    }

    private void OnGetGoodsBtn(GameObject go)
    {
        // A click on a disabled button, as left by CompleteTakeItem, only shows message 5921; with
        // no card cached, the click only logs an error and sends nothing.
        if (go.GetComponent<UIButton>().enabled == false)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5921"),MSGCOLOR.Yellow);
            return;
        }

        if (Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs.Count > 0)
        {
            CliProto.CS_VIP_MONTHCARD_GETITEM_REQ netMsg = new CliProto.CS_VIP_MONTHCARD_GETITEM_REQ();

            netMsg.m_UId = Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs[0];

            SDNetGlobal.SendMessage(netMsg);
        }
        else
        {
            Debug.LogError("Not Buyed Item!");
        }
    }




    //月卡界面资源加载回调
    public void OnPanelLoaded(ResLoadParams param, UnityEngine.Object obj)
    {
        // The loading indicator is hidden first, so it is cleared even when the load failed or
        // belongs to another request.
        sdUILoading.ActiveSmallLoadingUI(false, 10.0f);

        if (obj == null)
        {
            return;
        }

        if (param.info != "MonthCardPanel")
        {
            return;
        }

        // The window is created once and kept; ClosePanel only hides it, and later OpenPanel calls
        // reuse it.
        m_goWndRoot = GameObject.Instantiate(obj) as GameObject;

        // Parented under the UI camera with unit scale and zero offset, so it keeps the prefab's
        // own layout in the UI view.
        m_goWndRoot.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
        m_goWndRoot.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        m_goWndRoot.transform.localPosition = new Vector3(0, 0, 0);
        m_goWndRoot.SetActive(true);

        _closeBtn = m_goWndRoot.transform.FindChild("WndFrame/topbar/btn_close").GetComponent<UIButton>();
        UIEventListener.Get(_closeBtn.gameObject).onClick = OnCloseBtn;

        _buyBtn = m_goWndRoot.transform.FindChild("MonthCard/BuyBtn").GetComponent<UIButton>();
        UIEventListener.Get(_buyBtn.gameObject).onClick = OnBuyBtn;

        _getGoodsBtn = m_goWndRoot.transform.FindChild("MonthCard/frame2/frameInnerRight/GetBtn").GetComponent<UIButton>();
        UIEventListener.Get(_getGoodsBtn.gameObject).onClick = OnGetGoodsBtn;

        _remainTime = m_goWndRoot.transform.FindChild("MonthCard/sp_npctalk/lb_npctalk1").GetComponent<UILabel>();
        _remainTime2 = m_goWndRoot.transform.FindChild("MonthCard/sp_npctalk/DayCount").GetComponent<UILabel>();


        _talk = m_goWndRoot.transform.FindChild("MonthCard/sp_npctalk/lb_npctalk2").GetComponent<UILabel>();
        _taked = m_goWndRoot.transform.FindChild("MonthCard/frame2/frameInnerRight/Taked").gameObject;
        _buyed = m_goWndRoot.transform.FindChild("MonthCard/Buyed").gameObject;

        // m_goWndRoot is now set, so this call takes the filling branch of OpenPanel.
        OpenPanel();
    }

    public bool IsOpen()
    {
        return _bWndOpen;
    }

    //关闭月卡界面
    public void ClosePanel()
    {
        // Does nothing before the window has been loaded; otherwise it clears the open flag so
        // Update stops redrawing, then plays the hide animation.
        if (m_goWndRoot == null)
        {
            return;
        }

        _bWndOpen = false;
        WndAni.HideWndAni(m_goWndRoot, true, "bg_grey", 0.2f);
    }


    public void Initialize_MontlyCardInfo()
    {
        // Empties both card collections as if no notification had been received, without
        // announcing expiry.
        Singleton<MonthCardPanel>.Instance._monthCardInfos.Clear();
        Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs.Clear();
    }

    public void ExpiredMontlyCard()
    {
        // Closes the window and shows expiry message 5581, whose confirm action opens the mall at
        // the month card tab.
        ClosePanel();

        Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5581"), GoToShopPage);
    }
}

/// <summary>
/// Component that holds a month card UId and a product string on a GameObject.
/// </summary>
public class MonthItem : MonoBehaviour
{
    public int m_UId = 0;
    public string m_product = string.Empty;
}
