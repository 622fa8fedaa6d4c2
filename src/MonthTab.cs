/*
 * Builds a shop tab that shows month-card offers and a first-charge gift, and starts purchases
 * from it. Init reads the month-card config rows, rebuilds the shared mall product dictionary from
 * the SDK product list, and joins each product to its charge config. It then pairs the month-card
 * products with the card rows by index and fills one cloned template item per pair. The created
 * buttons are kept in _chargeButtons. IsVisibleChargeButton shows, hides or rebinds them from the
 * card UIds held by MonthCardPanel, and runs after Init and after every refresh.
 * RefreshUserInterface, called on activation, sets the first-charge button from
 * sdMallManager.m_canGetGift and fills its reward icons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MonthTab : TabBase
{
    /// <summary>
    /// Looked up and bound in RefreshUserInterface while the tab is active; OnFirstChargeBtn relies
    /// on that having run so it can grey this button out.
    /// </summary>
    private UIButton _firstChargeBtn;
    private Dictionary<GameObject, int> _firstChargeGoods        = new Dictionary<GameObject, int>();
    /// <summary>
    /// Charge entries whose config has a monthCardId above zero, in product-dictionary order; Init
    /// pairs entry i with month-card row i, not by matching ids.
    /// </summary>
    private List<ChargeInfo> _buttonProducts                     = new List<ChargeInfo>();
    /// <summary>
    /// Buy buttons created by Init, one per shown card; IsVisibleChargeButton and OnChargeBtn act
    /// on all of them together.
    /// </summary>
    private List<GameObject> _chargeButtons                      = new List<GameObject>();
    /// <summary>
    /// Month-card config rows in config order; Init adds product code, price, icon and cash to
    /// them.
    /// </summary>
    private List<MonthCardInfo> _monthCardInfo                   = new List<MonthCardInfo>();
    private List<ChargeInfo> _chargeInfos                        = new List<ChargeInfo>();

    private int m_cashNum                                        = 300;
    /// <summary>
    /// Set to the number of config entries, including any entry that was skipped because it was not
    /// an sdHashtable.
    /// </summary>
    private int m_monthCardCount;

    public MonthTab(GameObject goTabRoot):base(goTabRoot)
    {
        Debug.Log("Month Tab MonthTab -- ");

        // A null root skips Init, leaving every list empty and the tab without items.
        if (goTabRoot == null)
        {
            return;
        }

        //初始化月卡信息
        if (_monthCardInfo.Count == 0)
        {
            // The list is always empty here, so Init runs on every construction with a non-null
            // root.
            Init();
        }   
    }

    void Start()
    {
        
    }


    /***
      * 读取配置文件中月卡信息
      */
     void GetMonthCardInfo()
     {
         sdHashtable monthCardInfos = sdConfDataMgr.Instance().GetMonthCardInfo();
         // Clearing first means a repeated read replaces the rows instead of appending duplicates.
         if(_monthCardInfo.Count > 0)
         {
             _monthCardInfo.Clear();
         }

         if(monthCardInfos != null)
         {
             for (int i = 0; i < monthCardInfos.Count; i++)
             {
                 sdHashtable hashtable = monthCardInfos.ValueByIndex(i) as sdHashtable;
                 if(hashtable != null)
                 {
                     MonthCardInfo info = new MonthCardInfo();
                     // These casts unbox the stored values, so a missing key or a value that is
                     // not a boxed int (or a string for Name) throws and stops the read.
                     info.UId = (int)hashtable["UId"];
                     info.Days = (int)hashtable["Days"];
                     info.ItemId1 = (int)hashtable["ItemId1"];
                     info.ItemNum1 = (int)hashtable["ItemNum1"];
                     info.ItemId2 = (int)hashtable["ItemId2"];
                     info.ItemNum2 = (int)hashtable["ItemNum2"];
                     info.ItemId3 = (int)hashtable["ItemId3"];
                     info.ItemNum3 = (int)hashtable["ItemNum3"];
                     info.ItemId4 = (int)hashtable["ItemId4"];
                     info.ItemNum4 = (int)hashtable["ItemNum4"];
                     info.Name = (string)hashtable["Name"];
                    

                    _monthCardInfo.Add(info);
                     
                 }
             }
             //赋值月卡数量
            m_monthCardCount = monthCardInfos.Count;
            Debug.Log("monthCardItem Success!");
         }
     }

    void OnDestory()
    {

    }

    /// <summary>
    /// The grid, template and child paths below are fixed hierarchy paths, so renaming a child in
    /// the prefab breaks this method with a null reference.
    /// </summary>
    public override void Init()
    {
        Debug.Log("Month Tab Init -- ");

        GetMonthCardInfo();         //读取月卡配置信息

        UIGrid grid                 = m_goTabRoot.GetComponentInChildren<UIGrid>();
        //取列表中第一个物品
        GameObject goItemSource     = m_goTabRoot.transform.FindChild("Panel/frame2/PanelGrid/Item1").gameObject;
        //获取商品信息列表
        GetListOfProducts();

        foreach (string key in Singleton<sdMallManager>.Instance.m_gHomeProducts.Keys)
        {
            string productCode = Singleton<sdMallManager>.Instance.m_gHomeProducts[key].ProductCode;
            Debug.Log("m_gHomeProducts Key :" + key);
            Debug.Log("productCode :" + productCode);

            // Products the store reports but the charge config does not know are dropped, so they
            // never reach either list.
            if (!sdConfDataMgr.Instance().m_rmbChargeDB.ContainsKey(productCode))
            {
                continue;
            }


            //从配置文件中读取充值信息
            RmbCharge rmb               = sdConfDataMgr.Instance().m_rmbChargeDB[productCode] as RmbCharge;
            ChargeInfo chargeInfo       = new ChargeInfo();
            //保存充值信息数据
            chargeInfo.itemName         = Singleton<sdMallManager>.Instance.m_gHomeProducts[key].ItemName;
            chargeInfo.price            = rmb.Rmb;
            chargeInfo.productCode      = productCode;
            chargeInfo.monthCardId      = rmb.MonthCardId;
            chargeInfo.cash             = rmb.Cash;
            chargeInfo.addCash          = rmb.AddCash;
            chargeInfo.icon             = rmb.Icon;
            chargeInfo.FirstAddCash     = rmb.FirstAddCash;

            //把有月卡信息的充值信息存储
            if (chargeInfo.monthCardId > 0)
            {
                _buttonProducts.Add(chargeInfo);
            }

            //全部充值信息
            _chargeInfos.Add(chargeInfo);
        }
        Debug.Log("m_monthCardCount :"+ m_monthCardCount);
        Debug.Log("_buttonProducts.Count :" + _buttonProducts.Count);
        // Takes the smaller count so both lists can be indexed safely; for example 3 card rows and
        // 2 month-card products give 2 items, and the third row is never shown.
        int maxCount = (m_monthCardCount > _buttonProducts.Count ? _buttonProducts.Count : m_monthCardCount);

        //把配置文件中的信息和充值信息配置
        for (int i = 0; i < maxCount; i++)
        {
            MonthCardInfo monthInfo             = _monthCardInfo[i];

            ChargeInfo chargeInfo               = _buttonProducts[i];
            //配置月卡id
            monthInfo.ProductCode               = chargeInfo.productCode;
            //配置RMB
            monthInfo.Price                     = chargeInfo.price;
            monthInfo.Icon                      = chargeInfo.icon;
            //配置钻石数量
            monthInfo.Cash                      = chargeInfo.cash;

            //赋值
            _monthCardInfo[i]                   = monthInfo;
        }

        Debug.Log("Create Month Item -- ");

        if (m_monthCardCount > 0)
        {
            // The template is shown whenever config has cards, even if maxCount is 0, in which
            // case it keeps its prefab contents.
            goItemSource.SetActive(true);
            //创建月卡充值信息
            for (int j = 0; j < maxCount; j++)
            {
                GameObject goItem = null;
                // Item 0 reuses the template itself, and later items are clones of it after it has
                // been filled, so every child path below must exist on the template.
                if (j > 0)
                {
                    //第一个记录(进行复制)
                    goItem = GameObject.Instantiate(goItemSource, Vector3.zero, Quaternion.identity) as GameObject;
                    goItem.transform.parent = m_goTabRoot.transform.FindChild("Panel/frame2/PanelGrid").transform;
                    // Reparenting keeps the world transform, so the local scale is reset to make
                    // clones match the template size under the grid.
                    goItem.transform.localScale = Vector3.one;
                }
                else
                {
                    goItem = goItemSource;
                }


                //item_name1
                UISprite itemName       = goItem.transform.FindChild("month_1/ItemFrame/Background/GiftPic").GetComponent<UISprite>();
                itemName.spriteName     = _monthCardInfo[j].Icon;
                //cash_num
                UILabel cashNum         = goItem.transform.FindChild("month_1/Cash").GetComponent<UILabel>();
                cashNum.width           = 300;
                cashNum.text            = _monthCardInfo[j].Name;

                // Item id 99 is used for both the icon and the name label, with the card's Cash as
                // the count shown.
                sdItemProperty itemInfo = sdConfDataMgr.Instance().GetItemById(99);
                //cash_item
                goItem.transform.FindChild("frameInnerLeft/Award/Dia").GetComponent<sdItemIcon>().SetInfo(99, _monthCardInfo[j].Cash);
                goItem.transform.FindChild("frameInnerLeft/Award/DiaName").GetComponent<UILabel>().text = itemInfo.ShowName;

                //icon_item1
                if (_monthCardInfo[j].ItemId1 > 0)
                {
                    itemInfo = sdConfDataMgr.Instance().GetItemById(_monthCardInfo[j].ItemId1);
                    goItem.transform.FindChild("frameInnerLeft/Award/$item1").GetComponent<sdItemIcon>().SetInfo((UInt64)_monthCardInfo[j].ItemId1, _monthCardInfo[j].ItemNum1);
                    goItem.transform.FindChild("frameInnerLeft/Award/Item1Name").GetComponent<UILabel>().text = itemInfo.ShowName;
                }

                //icon_item2
                if (_monthCardInfo[j].ItemId2 > 0)
                {
                    itemInfo = sdConfDataMgr.Instance().GetItemById(_monthCardInfo[j].ItemId2);
                    goItem.transform.FindChild("frameInnerLeft/Award/$item2").GetComponent<sdItemIcon>().SetInfo((UInt64)_monthCardInfo[j].ItemId2, _monthCardInfo[j].ItemNum2);
                    goItem.transform.FindChild("frameInnerLeft/Award/Item2Name").GetComponent<UILabel>().text = itemInfo.ShowName;
                }

                //icon_item3
                if (_monthCardInfo[j].ItemId3 > 0)
                {
                    itemInfo = sdConfDataMgr.Instance().GetItemById(_monthCardInfo[j].ItemId3);
                    goItem.transform.FindChild("frameInnerLeft/Award/$item3").GetComponent<sdItemIcon>().SetInfo((UInt64)_monthCardInfo[j].ItemId3, _monthCardInfo[j].ItemNum3);
                    goItem.transform.FindChild("frameInnerLeft/Award/Item3Name").GetComponent<UILabel>().text = itemInfo.ShowName;
                }

                //icon_item4
                if (_monthCardInfo[j].ItemId4 > 0)
                {
                    itemInfo = sdConfDataMgr.Instance().GetItemById(_monthCardInfo[j].ItemId4);
                    goItem.transform.FindChild("frameInnerLeft/Award/$item4").GetComponent<sdItemIcon>().SetInfo((UInt64)_monthCardInfo[j].ItemId4, _monthCardInfo[j].ItemNum4);
                    goItem.transform.FindChild("frameInnerLeft/Award/Item4Name").GetComponent<UILabel>().text = itemInfo.ShowName;
                }

                // Items are named by price, so two cards with the same price get the same object
                // name.
                goItem.name = string.Format("Item_{0}", _monthCardInfo[j].Price);

                if (goItem.transform.FindChild("month_1/Button") != null)
                {
                    GameObject ButtonObj    = goItem.transform.FindChild("month_1/Button").gameObject;

                    UILabel _price          = goItem.transform.FindChild("month_1/Button/BadgePrice").GetComponent<UILabel>();
                    _price.text             = EyeGlobal.GetPriceInStore(_monthCardInfo[j].Price);
                    MonthItem _monthItem    = ButtonObj.GetComponent<MonthItem>();
                    _monthItem.m_product    = _monthCardInfo[j].ProductCode;
                    _monthItem.m_UId        = _monthCardInfo[j].UId;

                    //存储UId和ProductCode的关系
                    if (!Singleton<MonthCardPanel>.Instance._monthItems.ContainsKey(_monthItem.m_product))
                    {
                        // The first card registered for a product code keeps its UId; later cards
                        // with the same code do not replace it.
                        Singleton<MonthCardPanel>.Instance._monthItems.Add(_monthItem.m_product, _monthItem.m_UId);
                    }

                    UIEventListener.Get(ButtonObj).onClick = OnChargeBtn;

                    //按钮List
                    _chargeButtons.Add(ButtonObj);
                }


                if (grid != null)
                {
                    // Repositioning on each pass keeps the grid laid out as clones are added.
                    grid.Reposition();
                }
            }
        }
        // Applied at once so the initial buttons already reflect cards the player owns.
        IsVisibleChargeButton();
    }

    /// <summary>
    /// Once MonthCardPanel holds any card UId, only buttons for owned cards stay visible, and their
    /// click opens the card panel instead of buying; with no UIds, every button is shown and keeps
    /// the purchase handler.
    /// </summary>
    public void IsVisibleChargeButton()
    {
        for (int i = 0; i < _chargeButtons.Count; i++)
        {
            // Buttons without a MonthItem are left unchanged when some cards are owned.
            GameObject obj              = _chargeButtons[i].gameObject;
            MonthItem monthCardInfo     = obj.GetComponent<MonthItem>();
            //从未购买过月卡
            if (Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs.Count == 0)
            {
                obj.SetActive(true);
            }
            else if (monthCardInfo != null)
            {
                if (Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs.Contains(monthCardInfo.m_UId))
                {
                    obj.SetActive(true);

                    UILocalize local    = obj.GetComponentInChildren<UILocalize>();
                    UILabel label       = obj.GetComponentInChildren<UILabel>();
                    if (local != null)
                    {
                        // The localize component is switched off so it cannot put its own
                        // localized text back over the label set next.
                        local.enabled   = false;
                    }
                    if (label != null)
                    {
                        label.text      = string.Format(EyeLocale.GetLocalText("288"));
                    }
                    // Replaces OnChargeBtn, so an owned card's button no longer starts a purchase.
                    UIEventListener.Get(obj).onClick = OnMoveRewardBtn;
                }
                else
                {
                    obj.SetActive(false);
                }
            }
        }
    }

    void OnMoveRewardBtn(GameObject go)
    {
        Debug.Log("OnMoveRewardBtn : " + go.name);
        Singleton<MonthCardPanel>.Instance.OpenPanel();
    }


    void Update()
    {

    }

    void GetListOfProducts()
    {
        // Shared manager state is wiped here, so any other reader of m_gHomeProducts sees only the
        // SDK products listed below.
        Singleton<sdMallManager>.Instance.m_gHomeProducts.Clear();
        //获取商品列表
        List<PayProduct> iAPList            = EyeSDK.GetProductsList();

        for(int i = 0; i < iAPList.Count; i++)
        {
            // Only ProductCode is filled, so the ItemName that Init copies into each charge is
            // whatever the type defaults to.
            sdMallManager.GHomeProduct item = new sdMallManager.GHomeProduct();
            item.ProductCode                = iAPList[i].id;
            //半月卡记录动态添加的商品
            Singleton<sdMallManager>.Instance.m_gHomeProducts.Add(item.ProductCode, item);
        }
    }

    void OnFirstChargeBtn(GameObject go)
    {
        //点击领取首充礼包之后
        if (false == go.GetComponent<UIButton>().enabled)
        {
            //并不是可领取礼包状态，而是可领取后该按钮属于不可用状态
            if (Singleton<sdMallManager>.Instance.m_canGetGift == 0)
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("firstchargetip"), MSGCOLOR.Yellow);
            }
            return;
        }

        //向服务器注册领取成功,该按钮属于可用状态进行注册
        CliProto.CS_VIP_FIRST_PAY_GIFT_REQ req  = new CliProto.CS_VIP_FIRST_PAY_GIFT_REQ();
        // The button is disabled right after sending, so a second click lands in the disabled
        // branch above rather than sending the request again.
        SDNetGlobal.SendMessage(req);
        _firstChargeBtn.enabled                 = false;
        //按钮变灰，表示领取之后
        _firstChargeBtn.defaultColor            = Color.gray;
        // The inner sprite has its own colour, so it is greyed separately from the button's
        // default colour.
        _firstChargeBtn.gameObject.transform.FindChild("Background/Sprite (lq)").GetComponent<UISprite>().color = Color.gray;

        //该按钮特效暂时屏蔽
        _firstChargeBtn.transform.FindChild("Fx_Tishi06").gameObject.SetActive(false);
    }

    /// <summary>
    /// resetPos:是否重设物品列表的位置（UIScrollView）
    /// </summary>
    public override void RefreshUserInterface(bool resetPos)
    {
        // The button lookup and binding happen only while active; OnActive sets the base state
        // first and then calls this.
        if (_isActive)
        {
            //领取首充礼包按钮
            _firstChargeBtn = m_goTabRoot.transform.FindChild("Panel/frame1/Button").GetComponent<UIButton>();
            UIEventListener.Get(_firstChargeBtn.gameObject).onClick = OnFirstChargeBtn;

            //该用户可用领取首充礼包
            if (Singleton<sdMallManager>.Instance.m_canGetGift == 1)
            {
                ///////已领取首充礼包//////////////////
                m_goTabRoot.transform.FindChild("Panel/frame1/Sprite_bought").gameObject.SetActive(false);
                ////////可领取首充礼包////////////////
                _firstChargeBtn.transform.FindChild("Fx_Tishi06").gameObject.SetActive(true);
                _firstChargeBtn.enabled = true;
                _firstChargeBtn.gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "btn";
            }
            else if (Singleton<sdMallManager>.Instance.m_canGetGift == 0)
            {
                ///////已领取首充礼包//////////////////
                m_goTabRoot.transform.FindChild("Panel/frame1/Sprite_bought").gameObject.SetActive(false);
                ////////可领取首充礼包////////////////
                _firstChargeBtn.transform.FindChild("Fx_Tishi06").gameObject.SetActive(false);
                _firstChargeBtn.enabled = false;

                _firstChargeBtn.gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "btn_2d";


            }
            else
            {
                m_goTabRoot.transform.FindChild("Panel/frame1/Sprite_bought").gameObject.SetActive(true);
                _firstChargeBtn.transform.FindChild("Fx_Tishi06").gameObject.SetActive(false);
                _firstChargeBtn.gameObject.SetActive(false);
            }
        }

        // The resetPos argument is not used by this method.
        if (m_goTabRoot != null)
        {
            sdHashtable giftTable = sdConfDataMgr.Instance().GetRmbFirstChargeTable();
            if (giftTable != null)
            {
                //充值双倍（暂时未使用）
                _firstChargeGoods.Clear();

                // Every row writes to the same four slots, so with several rows only the last
                // row's rewards remain visible.
                for (int i = 0; i < giftTable.Count; i++)
                {
                    sdHashtable giftTableInfo = (sdHashtable)giftTable.ValueByIndex(i);
                    int item1 = (int)giftTableInfo["Item1"];
                    int num1 = (int)giftTableInfo["Num1"];
                    int item2 = (int)giftTableInfo["Item2"];
                    int num2 = (int)giftTableInfo["Num2"];
                    int item3 = (int)giftTableInfo["Item3"];
                    int num3 = (int)giftTableInfo["Num3"];
                    int item4 = (int)giftTableInfo["Item4"];
                    int num4 = (int)giftTableInfo["Num4"];


                    // The first three slots are filled without checking ids, and their name
                    // lookups are assumed to return an item.
                    m_goTabRoot.transform.FindChild("Panel/frame1/Award/$item1").GetComponent<sdItemIcon>().SetInfo((UInt64)item1, num1);
                    m_goTabRoot.transform.FindChild("Panel/frame1/Award/$item2").GetComponent<sdItemIcon>().SetInfo((UInt64)item2, num2);
                    m_goTabRoot.transform.FindChild("Panel/frame1/Award/$item3").GetComponent<sdItemIcon>().SetInfo((UInt64)item3, num3);

                    sdItemProperty itemInfo = sdConfDataMgr.Instance().GetItemById(item1);
                    m_goTabRoot.transform.FindChild("Panel/frame1/Award/Item1Name").GetComponent<UILabel>().text = itemInfo.ShowName;
                    itemInfo = sdConfDataMgr.Instance().GetItemById(item2);
                    m_goTabRoot.transform.FindChild("Panel/frame1/Award/Item2Name").GetComponent<UILabel>().text = itemInfo.ShowName;
                    itemInfo = sdConfDataMgr.Instance().GetItemById(item3);
                    m_goTabRoot.transform.FindChild("Panel/frame1/Award/Item3Name").GetComponent<UILabel>().text = itemInfo.ShowName;

                    itemInfo = sdConfDataMgr.Instance().GetItemById(item4);

                    // The fourth slot is filled only when its item lookup returns an item, so a
                    // gift of three items leaves it as it was.
                    if (itemInfo != null)
                    {
                        m_goTabRoot.transform.FindChild("Panel/frame1/Award/$item4").GetComponent<sdItemIcon>().SetInfo((UInt64)item4, num4);
                        m_goTabRoot.transform.FindChild("Panel/frame1/Award/Item4Name").GetComponent<UILabel>().text = itemInfo.ShowName;
                    }
                }
            }
        }
        // Runs on every refresh so button visibility follows any change to MonthCardPanel's owned
        // card list.
        IsVisibleChargeButton();
    }

    //点击充值按钮
    void OnChargeBtn(GameObject go)
    {
        if (go == null)
        {
            Debug.LogWarning("(DEVLOG)MonthTab:OnChargeBtn.go is null");
            return;
        }
        Debug.Log("OnChargeBtn : " + go.name);

        //充值
        string productId = string.Empty;

        // Only buttons carrying a MonthItem can start a purchase; OnChargeBtn is bound only to
        // buttons found under month_1/Button in Init.
        MonthItem mItem = go.GetComponent<MonthItem>();
        if(mItem == null)
        {
            return;
        }

        productId = mItem.m_product;

        //锁定所有的购买按钮，防止购买过程中重复点击
        for (int i = 0; i < _chargeButtons.Count; i++)
        {
            // Every buy button is hidden, not just the clicked one; the same list is passed to the
            // purchase below.
            _chargeButtons[i].SetActive(false);
        }
        //月卡购买时 断网 后，使界面中的月卡一直为 购买按钮状态
        if (!Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs.Contains(mItem.m_UId))
        {
            Singleton<MonthCardPanel>.Instance.lastm_Id = mItem.m_UId;
            // The card counts as owned from this point, so the next IsVisibleChargeButton shows
            // its button with the owned text and the panel handler.
            Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs.Add(mItem.m_UId);
        }

        // A new scene object carries the purchase component, because the tab itself is not shown
        // to have one to attach it to.
        GameObject month = new GameObject();
        month.AddComponent<PurchaseMonthItem>();
        PurchaseMonthItem _pro = month.GetComponent<PurchaseMonthItem>();
        _pro.Purchase(productId, _chargeButtons);

    }

    public override void OnActive()
    {
        base.OnActive();

        // Each activation rebuilds the first-charge state and reapplies charge button visibility.
        RefreshUserInterface(true);
    }

    public override void OnDeactive()
    {
        base.OnDeactive();
    }
}
