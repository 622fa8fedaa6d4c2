/*
 * Holds client-side state for nine shop slots indexed by shop type, with slot 0 as the mystery
 * shop, and turns that state into buy requests, refresh-cost lookups and town-icon updates.
 * ShopItem and ShopInfo are public arrays that Clear empties. Update reads ShopInfo every frame to
 * count down open and refresh timers, toggles the mystery shop through SetOpenStatus and
 * re-requests goods when a refresh timer runs out. Buy checks config limits and funds, stores the
 * chosen item in fields, then sends the request directly or after a cash confirmation. RefreshGood
 * and BuyItem_Ok pass their arguments on to the RefreshGoodlist and BuyItemOK events.
 */
using static CliProto;
using System.Collections.Generic;
using UnityEngine;

public class stShopInfo
{
    public int m_RefreshedCount;
    public ulong RefreshRemainTimeMS;
    public ulong RemainTimeMS;
    public bool bOpen;
    public int NotifyState;
    public bool bRefreshEnable;
}

public class stRefreshCost
{
    public int nTimes;
    public int cost;
}

public class sdMysteryShopMgr : Singleton<sdMysteryShopMgr>
{
	#region u
    public delegate void RefreshGoodlistEvent(HeaderProto.ENotifyState type);
    public event RefreshGoodlistEvent RefreshGoodlist;
    public delegate void BuyItemOkEvent(int shoptype, int uid, int pos, int extraData);
    public event BuyItemOkEvent BuyItemOK;
    public delegate void MysteryShopOpenEvent();
    public event MysteryShopOpenEvent mysteryshopopen;
    /// <summary>
    /// Minimum VIP level that opens the mystery shop. It stays int.MaxValue unless Init finds a
    /// qualifying level, so without one the VIP branch in Update never opens the shop.
    /// </summary>
    public int openNeedVipLevel = 0x7fffffff;
    public int openNeedRoleLevel = 0;
    #endregion

    #region 辅助相关
    /// <summary>
    /// The ShopInfo and ShopItem slot for the mystery shop; IsOpen, SetOpenStatus,
    /// RequestMysteryShop and the open-timer branch of Update all use it.
    /// </summary>
    private const int MysteryShopIndex = 0;
    /// <summary>
    /// Purchase context written by Buy and read by ClickBuyItem, which runs as a parameterless
    /// confirmation callback and so cannot receive these values as arguments.
    /// </summary>
    private int mysteryShopType;
    private int mysteryUID;
    private byte mysteryPos;

    /// <summary>
    /// One slot per shop type. Update walks exactly nine slots, and a shop type outside 0–8 passed
    /// to Buy throws an index exception.
    /// </summary>
    public List<SCommonItemInfo>[] ShopItem = new List<SCommonItemInfo>[9];
    public stShopInfo[] ShopInfo = new stShopInfo[9];

    /// <summary>
    /// Returns without a message when the shop slot is empty, the index is out of range, or the
    /// item's UID has no row in the goods-pool config.
    /// </summary>
    public void Buy(int index, int iShopType)
    {
        if (this.ShopItem[iShopType] == null)
        {
            return;
        }
        List<SCommonItemInfo> shopItem = this.ShopItem[iShopType];
        if (index < 0 || index >= shopItem.Count)
        {
            return;
        }
        SCommonItemInfo scommonItemInfo = shopItem[index];
        sdHashtable table = sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops_goodspool");
        if (!table.ContainsKey(scommonItemInfo.m_UID))
        {
            return;
        }
        sdHashtable sdHashtable = table[scommonItemInfo.m_UID] as sdHashtable;
        // A limit of 0 means unlimited. Otherwise the item can be bought while m_Bought is below
        // the limit: with a limit of 3, m_Bought 2 passes and 3 shows message 5535.
        int refreshBuyLimit = (int)sdHashtable["RefreshBuyLimit"];
        if (refreshBuyLimit == 0 || refreshBuyLimit > scommonItemInfo.m_Bought)
        {
            int costType = (int)sdHashtable["CostType"];
            int costNum = (int)sdHashtable["CostNum"];
            // Cost type 1 is checked against cash and offers a recharge prompt when short. Type 2
            // is checked against money and shows a notice. Any other type skips the funds check.
            switch (costType)
            {
                case 1:
                    if (!Singleton<sdUICharacter>.Instance.CheckMoney(HeaderProto.EMoneyType.MONEYTYPE_CASH, (uint)costNum))
                    {
                        Singleton<sdUICharacter>.Instance.ShowReChargeOkCanel();
                        return;
                    }
                    break;
                case 2:
                    if (!Singleton<sdUICharacter>.Instance.CheckMoney(HeaderProto.EMoneyType.MONEYTYPE_MONEY, (uint)costNum))
                    {
                        Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5602"), null, false);
                        return;
                    }
                    break;
            }
            // These fields must be set before either branch below, because ClickBuyItem reads them
            // either immediately or when the cash dialog is confirmed.
            this.mysteryShopType = iShopType;
            this.mysteryUID = scommonItemInfo.m_UID;
            this.mysteryPos = scommonItemInfo.m_Pos;
            // Cash purchases open a confirmation dialog that calls ClickBuyItem on confirm. Every
            // other cost type sends the request at once.
            if (costType == 1)
            {
                Singleton<sdMallManager>.Instance.ShowBuyWithCash(costNum, new global::BuyWithCash.OnConfirm(this.ClickBuyItem), true);
            }
            else
            {
                this.ClickBuyItem();
            }
        }
        else
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5535"), MSGCOLOR.Red);
        }
    }
    private void ClickBuyItem()
    {
        sdMysteryShopMsg.Send_COMMON_SHOP_BUY_REQ(mysteryShopType, this.mysteryUID, this.mysteryPos, 0);
    }
    public void Init()
    {
        // Walks VIP levels from 0 to Count-1 and stops at the first one whose ShenMi flag is 1.
        // Missing keys are skipped, so the lowest qualifying level wins.
        for (int i = 0; i < sdConfDataMgr.Instance().m_vipUpgradeDB.Count; i++)
        {
            if (sdConfDataMgr.Instance().m_vipUpgradeDB.ContainsKey(i))
            {
                VipUpgrade vipUpgrade = sdConfDataMgr.Instance().m_vipUpgradeDB[i] as VipUpgrade;
                if (vipUpgrade.ShenMi == 1)
                {
                    this.openNeedVipLevel = i;
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Reads RefreshCost as pipe-separated "times:cost" pairs and returns the cost of the last
    /// pair, in listed order, whose times is at most the given count. It returns 0 when the shop is
    /// missing or no pair qualifies. Pieces without exactly one colon are ignored, and a
    /// non-numeric piece makes int.Parse throw.
    /// </summary>
    public int GetRefreshCost(int shopType, int time)
    {
        List<stRefreshCost> list = new List<stRefreshCost>();
        sdHashtable table = sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops");
        if (table.ContainsKey(shopType))
        {
            sdHashtable sdHashtable = table[shopType] as sdHashtable;
            string refreshCostStr = sdHashtable["RefreshCost"].ToString();
            string[] array = refreshCostStr.Split(new char[]
            {
                '|'
            });
            string[] array2 = array;
            for (int i = 0; i < array2.Length; i++)
            {
                string piece = array2[i];
                string[] array3 = piece.Split(new char[]
                {
                    ':'
                });
                if (array3.Length == 2)
                {
                    stRefreshCost stRefreshCost = new stRefreshCost();
                    stRefreshCost.nTimes = int.Parse(array3[0]);
                    stRefreshCost.cost = int.Parse(array3[1]);
                    list.Add(stRefreshCost);
                }
            }
            // Scanning from the end finds the highest tier reached when tiers are listed in
            // ascending order. For "0:10|5:20|10:50" and time 7, index 2 fails (7 < 10) and index
            // 1 matches, so the result is 20.
            for (int j = list.Count - 1; j >= 0; j--)
            {
                if (time >= list[j].nTimes)
                {
                    return list[j].cost;
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// Performs the same tier lookup as GetRefreshCost(int, int), with the same result and the same
    /// 0 fallback, but keeps the answer in a local and breaks instead of returning early.
    /// </summary>
    public int GetMoneyOfRefreshing(int shopType, int time)
    {
        List<stRefreshCost> list = new List<stRefreshCost>();
        int result = 0;
        sdHashtable table = sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops");
        if (table.ContainsKey(shopType))
        {
            sdHashtable sdHashtable = table[shopType] as sdHashtable;
            string refreshCostStr = sdHashtable["RefreshCost"].ToString();
            string[] array = refreshCostStr.Split(new char[]
            {
                '|'
            });
            string[] array2 = array;
            for (int i = 0; i < array2.Length; i++)
            {
                string piece = array2[i];
                string[] array3 = piece.Split(new char[]
                {
                    ':'
                });
                if (array3.Length == 2)
                {
                    stRefreshCost stRefreshCost = new stRefreshCost();
                    stRefreshCost.nTimes = int.Parse(array3[0]);
                    stRefreshCost.cost = int.Parse(array3[1]);
                    list.Add(stRefreshCost);
                }
            }
            for (int j = list.Count - 1; j >= 0; j--)
            {
                if (time >= list[j].nTimes)
                {
                    result = list[j].cost;
                    break;
                }
            }
        }
        return result;
    }
    public string GetRefreshCost(int shopType, int time, int costtype)
    {
        string refreshCostText = string.Empty;
        int moneyOfRefreshing = this.GetMoneyOfRefreshing(shopType, time);
        string arg = string.Empty;
        // Cost type 2 picks label 5405 and type 1 picks label 5404. Any other type leaves the
        // label empty, but the amount is still formatted.
        switch (costtype)
        {
            case 2:
                arg = EyeLocale.GetLocalText("5405");
                break;
            case 1:
                arg = EyeLocale.GetLocalText("5404");
                break;
        }
        // Passes the amount as the first format argument and the currency label as the second to
        // template 5539.
        refreshCostText = string.Format(EyeLocale.GetLocalText("5539"), moneyOfRefreshing, arg);
        return refreshCostText;
    }
    public void Clear()
    {
        // Resets every slot to null. Update then skips all shops, and RequestMysteryShop will send
        // a new goods request.
        for (int i = 0; i < ShopInfo.Length; i++)
        {
            ShopInfo[i] = null;
        }
        for (int i = 0; i < ShopItem.Length; i++)
        {
            ShopItem[i] = null;
        }
    }
    #endregion

    #region public

    public void RequestMysteryShop()
    {
        // Requests goods only while no mystery shop info exists, so repeated calls do not resend
        // once a slot has been set.
        if (ShopInfo[MysteryShopIndex] == null)
            sdMysteryShopMsg.Send_COMMON_SHOP_GOODS_REQ(MysteryShopIndex);
    }

    // 界面外状态调用
    // 返回当前是否开启秘密商店
    public bool IsOpen()
    {
        if (ShopInfo[MysteryShopIndex] == null)
            return false;
        stShopInfo mShop = ShopInfo[MysteryShopIndex];
        return mShop.bOpen;
    }

    // 界面外状态调用
    // 刷新秘密商店开启状态
    public void SetOpenStatus(bool bOpen)
    {
        // The open event fires only when the flag actually changes or the slot is first created.
        // This lets Update call SetOpenStatus(true) every frame without sending repeated
        // notifications.
        if (ShopInfo[MysteryShopIndex] != null)
        {
            stShopInfo mShop = ShopInfo[MysteryShopIndex];
            if (mShop.bOpen != bOpen)
            {
                mShop.bOpen = bOpen;
                if (mysteryshopopen != null)
                {
                    mysteryshopopen();
                }
            }
        }
        else
        {
            stShopInfo t = new stShopInfo();
            t.bOpen = bOpen;
            ShopInfo[MysteryShopIndex] = t;
            if (mysteryshopopen != null)
            {
                mysteryshopopen();
            }
        }
        // Passing false always hides the mystery shop UI, even if the shop was already closed.
        if (bOpen == false)
        {
            Singleton<sdUICharacter>.Instance.ShowMysteryShop(false);
        }
    }

    public void RefreshGood(HeaderProto.ENotifyState type)
    {
        if (RefreshGoodlist != null)
        {
            RefreshGoodlist(type);
        }
    }
    public void BuyItem_Ok(int shoptype, int uid, int pos, int extraData)
    {
        if (BuyItemOK != null)
        {
            BuyItemOK(shoptype, uid, pos, extraData);
        }
    }

	#endregion

    #region Unity

    void Update()
    {
        // The town UI may be absent; every icon update below is guarded by a null check on it.
        GameObject townUI = Singleton<sdUICharacter>.Instance.GetTownUI();
        for (int i = 0; i < 9; i++)
        {
            if (ShopInfo[i] != null)
            {
                stShopInfo mShop = ShopInfo[i];
                if (i == MysteryShopIndex)  //秘密商店状态判定
                {
                    // A high enough VIP level while a game level exists keeps the shop open
                    // regardless of RemainTimeMS, which is not counted down on this path.
                    if ((long)(ulong)Singleton<sdMallManager>.Instance.m_iCurrentVIPLevel >= openNeedVipLevel && null != sdGameLevel.instance)
                    {
                        SetOpenStatus(true);
                        if (townUI != null)
                        {
                            townUI.GetComponent<sdTown>().m_objSecretShop.transform.FindChild("systemLock/sp_lock").gameObject.SetActive(false);
                            UISprite sp = (UISprite)townUI.GetComponent<sdTown>().m_objSecretShop.transform.FindChild("Background").GetComponent<UISprite>();
                            if (sp != null)
                            {
                                // The red channel serves as a dimmed marker: the background is
                                // reset to white only when it is below 0.9, so an already bright
                                // sprite is left untouched.
                                if (sp.color.r < 0.9f)
                                {
                                    sp.color = new Color(1f, 1f, 1f);
                                }
                            }
                        }
                    }
                    else if (mShop.bOpen == true)
                    {
                        // Frame time is truncated to whole milliseconds, so 16.7 ms counts as 16.
                        // The unsigned counter is reduced only when it holds at least one frame's
                        // worth. For example, 30 drops to 14; on the next frame 14 < 16, so the
                        // shop closes.
                        if (mShop.RemainTimeMS >= (ulong)(Time.unscaledDeltaTime * 1000.0f))
                        {
                            mShop.RemainTimeMS -= (ulong)(Time.unscaledDeltaTime * 1000.0f);
                            SetOpenStatus(true);
                            if (townUI != null)
                            {
                                sdTown townClass = townUI.GetComponent<sdTown>();
                                townClass.m_objSecretShop.transform.FindChild("systemLock/sp_lock").gameObject.SetActive(false);
                                // The new-info marker is recreated on any frame where the red
                                // point is inactive while the shop is open.
                                if (townClass.m_objSecretShop.transform.FindChild("RedPoint").gameObject.activeSelf == false)
                                {
                                    Singleton<sdNewInfoMgr>.Instance.CreateNewInfo(NewInfoType.Type_SecretShop);
                                }
                                UISprite sp = (UISprite)townClass.m_objSecretShop.transform.FindChild("Background").GetComponent<UISprite>();
                                if (sp != null)
                                {
                                    if (sp.color.r < 0.9f)
                                    {
                                        sp.color = new Color(1f, 1f, 1f);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Closing locks the icon, clears the marker if it is showing, and dims
                            // the background to 0.7 grey unless it is already that dark.
                            SetOpenStatus(false);
                            if (townUI != null)
                            {
                                sdTown townClass = townUI.GetComponent<sdTown>();
                                townClass.m_objSecretShop.transform.FindChild("systemLock/sp_lock").gameObject.SetActive(true);
                                if (townClass.m_objSecretShop.transform.FindChild("RedPoint").gameObject.activeSelf == true)
                                {
                                    Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(NewInfoType.Type_SecretShop);
                                }
                                UISprite sp = (UISprite)townClass.m_objSecretShop.transform.FindChild("Background").GetComponent<UISprite>();
                                if (sp != null)
                                {
                                    if (sp.color.r > 0.7f)
                                    {
                                        sp.color = new Color(0.7f, 0.7f, 0.7f);
                                    }
                                }
                            }
                        }
                    }
                }// i==0
                // Runs for every non-null slot, the mystery shop included. When less than one
                // frame of refresh time remains, refreshing is disabled and a new goods list is
                // requested once. The timer does not restart here.
                if (mShop.bRefreshEnable == true)
                {
                    if (mShop.RefreshRemainTimeMS <= (ulong)(Time.unscaledDeltaTime * 1000.0f))
                    {
                        mShop.bRefreshEnable = false;
                        if (i == MysteryShopIndex)
                        {
                            Singleton<sdNewInfoMgr>.Instance.CreateNewInfo(NewInfoType.Type_SecretShop);
                        }
                        sdMysteryShopMsg.Send_COMMON_SHOP_GOODS_REQ(i);
                    }
                    else
                    {
                        mShop.RefreshRemainTimeMS -= (ulong)(Time.unscaledDeltaTime * 1000.0f);
                    }
                }
            }
        }
    }
    #endregion

    public void Refresh_cost_refreshing_button( GameObject _GO_btn, int _shop_type )
    {
        // Logs its arguments before any validation, so rejected calls are also logged.
        EyeUtil.Log("Refresh_cost_refreshing_button  go = " + _GO_btn + "/  shop_type = " + _shop_type);
        // Leaves the button untouched for a negative shop type, a null button, or a shop missing
        // from the config.
        if (_shop_type < 0)
        {
            return;
        }

        if( _GO_btn == null )
        {
            return;
        }

        sdHashtable table = sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops");

        if (table.ContainsKey(_shop_type) == true)
        {
            sdHashtable shopInfoHash = table[_shop_type] as sdHashtable;
            string refreshCostStr = shopInfoHash["RefreshCost"].ToString();
            int refreshCost = 0;

            // The button is hidden only when RefreshCost is exactly the integer 0. A tiered string
            // such as "0:10|5:20" does not parse as an int, so the button stays visible.
            if( int.TryParse(refreshCostStr, out refreshCost) == true )
            {
                if(refreshCost == 0)
                {
                    _GO_btn.SetActive(false);
                }
                else
                {
                    _GO_btn.SetActive(true);
                }
            }
            else
            {
                _GO_btn.SetActive(true);
            }
        }
    }
}
