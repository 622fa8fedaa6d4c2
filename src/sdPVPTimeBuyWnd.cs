/*
 * A purchase dialog that can appear in several modes: buying extra attempts for PVP, sky-war or
 * chaos matches, or using an entry ticket for an activity. Awake caches the dialog's labels,
 * sprites and buttons. Refresh(byType) fills the first row from config tables or manager state and
 * attaches the click handlers. It also stores byType in sdPVPManager.m_buyWndType, which is shared
 * state. The click handlers switch on that stored value, so Refresh must run before any click and
 * decides what the buttons do. The one-time handler sends buy requests, enters an abyss level
 * (JoinAbyss), joins a world boss (JoinRaid) or starts a PVP or sky-rank fight.
 */
using UnityEngine; 
using System.Collections.Generic;
using System;

public class sdPVPTimeBuyWnd : MonoBehaviour 
{
	/// <summary>
	/// First row of the dialog. Every Refresh mode that draws text writes lb11, and the
	/// cost-bearing modes also set sprite11's icon.
	/// </summary>
	private UILabel lb11;
	/// <summary>
	/// lb12, lb22 and sprite21 are looked up once in Awake and then hidden at the end of every full
	/// Refresh.
	/// </summary>
	private GameObject lb12;
	private GameObject sprite11;

	/// <summary>
	/// Second row label. Refresh uses it for the remaining-purchases count or the owned ticket
	/// count.
	/// </summary>
	private UILabel lb21;
	private GameObject lb22;
	private GameObject sprite21;

	/// <summary>
	/// btn_one gets OnBuyOneTimeBtn in Refresh. btn_all is hidden there, even though OnBuyAllBtn is
	/// still attached to it.
	/// </summary>
	private GameObject btn_one;
	private GameObject btn_all;

    private UILabel lbTitle;

	/// <summary>
	/// Finds the dialog by the global object name "pvpbuytime(Clone)" rather than through this
	/// component's own transform. An object with that name and each named child must exist, or the
	/// FindChild/GetComponent chain throws a NullReferenceException.
	/// </summary>
	void Awake ()
	{
        GameObject bg = GameObject.Find("pvpbuytime(Clone)").transform.FindChild("Sprite_pvpbuytimewnd_bg").gameObject;
        lb11 = bg.transform.FindChild("Label11").GetComponent<UILabel>();
        lb12 = bg.transform.FindChild("Label12").gameObject;
        sprite11 = bg.transform.FindChild("Sprite11").gameObject;

        lb21 = bg.transform.FindChild("Label21").GetComponent<UILabel>();
        lb22 = bg.transform.FindChild("Label22").gameObject;
        sprite21 = bg.transform.FindChild("Sprite21").gameObject;

        btn_one = bg.transform.FindChild("Button_onetime").gameObject;
        btn_all = bg.transform.FindChild("Button_all").gameObject;

        lbTitle = bg.transform.FindChild("Label_title").GetComponent<UILabel>();
	}

	/// <summary>
	/// Sets up the dialog for one mode and wires the buttons. The mode is stored first so the click
	/// handlers can read it later. The PVP case can return early, and then the hiding and button
	/// wiring at the end of this method do not run for that call.
	/// </summary>
	public void Refresh(byte byType)
	{
        Singleton<sdPVPManager>.Instance.m_buyWndType = byType;

        switch (byType)
        {
            // The PVP config table has one row per purchase. The row at index m_ChallengeBought
            // gives the price of the next purchase.
            case (byte)eBuyWndType.BWT_PVP:
                {
                    sdHashtable table = sdConfDataMgr.Instance().GetTable("dmdscreatureconfig.pvpbuytime");
                    int bought = table.Count;

                    lbTitle.text = string.Format(EyeLocale.GetLocalText("5207"));

                    // An out-of-range index leaves the dialog as it was. For example, with a 5-row
                    // table and m_ChallengeBought 5, the method returns; with m_ChallengeBought 2,
                    // row 2 is read.
                    if (Singleton<sdPVPManager>.Instance.m_ChallengeBought<0 ||
                        Singleton<sdPVPManager>.Instance.m_ChallengeBought >= table.Count)
                    {
                        return;
                    }

                    sdHashtable tb = table.ValueByIndex(Singleton<sdPVPManager>.Instance.m_ChallengeBought) as sdHashtable;
                    // The direct (int) unboxing requires these cells to hold boxed ints. Any other
                    // stored type throws InvalidCastException. The sky-war case avoids this by
                    // parsing ToString() instead.
                    HeaderProto.EMoneyType moneytype = (HeaderProto.EMoneyType)(int)tb["MoneyType"];
                    uint money = (uint)(int)tb["BuyMoney"];
                    // Only the cash and money types set the icon. Any other money type leaves
                    // sprite11 showing whatever an earlier Refresh put there.
                    switch (moneytype)
                    {
                        case HeaderProto.EMoneyType.MONEYTYPE_CASH:
                            sprite11.GetComponent<UISprite>().atlas = sdConfDataMgr.Instance().commonAtlas;
                            sprite11.GetComponent<UISprite>().spriteName = "icon_xz";
                            sprite11.GetComponent<UISprite>().width = 60;
                            sprite11.GetComponent<UISprite>().height = 60;
                            break;
                        case HeaderProto.EMoneyType.MONEYTYPE_MONEY:
                            sprite11.GetComponent<UISprite>().atlas = sdConfDataMgr.Instance().commonAtlas;
                            sprite11.GetComponent<UISprite>().spriteName = "icon_jinb";
                            sprite11.GetComponent<UISprite>().width = 60;
                            sprite11.GetComponent<UISprite>().height = 60;
                            break;
                    }
                    // The displayed purchase number is one-based. With m_ChallengeBought 2, the
                    // label shows purchase 3 together with row 2's BuyMoney.
                    lb11.text = string.Format(EyeLocale.GetLocalText("5208"), (1 + Singleton<sdPVPManager>.Instance.m_ChallengeBought), money);
                    lb21.GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("5209"), Singleton<sdPVPManager>.Instance.m_ChallengeBuyLeft);
                    
                }
                break;
            // PT, MD and FD modes all price a purchase with the flat "ptcost" value from
            // ConfigTxtMgr. int.Parse throws if that value is missing or not numeric.
            case (byte)eBuyWndType.BWT_PT:
                {
                    int ptcost = int.Parse(ConfigTxtMgr.get_value("ptcost"));
                    int needCost = Singleton<sdPTManager>.Instance.m_BuyTimes*ptcost;

                    lbTitle.text = string.Format(EyeLocale.GetLocalText("5210")); 
                    // These modes always show the "icon_xz" icon at 60×60. The table-driven modes
                    // instead choose between "icon_xz" and "icon_jinb".
                    sprite11.GetComponent<UISprite>().atlas = sdConfDataMgr.Instance().commonAtlas;
                    sprite11.GetComponent<UISprite>().spriteName = "icon_xz";
                    sprite11.GetComponent<UISprite>().width = 60;
                    sprite11.GetComponent<UISprite>().height = 60;

                    lb11.text = string.Format(EyeLocale.GetLocalText("5211"), ptcost);

                    // The second row shows the PT manager's m_BuyTimes count, not a cost.
                    lb21.GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("5212"), Singleton<sdPTManager>.Instance.m_BuyTimes);
                }
                break;
            // Sky-war pricing reads one row per purchase from the skywars table, indexed by
            // m_boughtpkTimes. The commons table's first row also supplies SkyWar.SkyWarBuyCount.
            case (byte)eBuyWndType.BWT_SKYWAR:
                {
                    sdHashtable skywarstable = sdConfDataMgr.Instance().GetTable("dmdscreatureconfig.skywars");
                    sdHashtable conftabel = sdConfDataMgr.Instance().GetTable("dmdssystemconfig.commons");
                    sdHashtable data = conftabel.ValueByIndex(0) as sdHashtable;
                    int MAX_SKYWAR_COUNT = int.Parse(data["SkyWar.SkyWarBuyCount"].ToString());

                    lbTitle.text = string.Format(EyeLocale.GetLocalText("5213"));

                    // A null row makes the case break out to the common tail of Refresh. The title
                    // stays updated, but the cost row keeps its previous text.
                    sdHashtable tb = skywarstable.ValueByIndex(Singleton<sdWorldHeroesMgr>.Instance.m_boughtpkTimes) as sdHashtable;

                    if (tb == null) break;
                    // Both cells are parsed from their string form, so string or numeric config
                    // values both work as long as they read as integers.
                    HeaderProto.EMoneyType moneytype = (HeaderProto.EMoneyType)(int.Parse(tb["MoneyType"].ToString()));
                    uint money = uint.Parse(tb["BuyMoney"].ToString());
                    switch (moneytype)
                    {
                        case HeaderProto.EMoneyType.MONEYTYPE_CASH:
                            sprite11.GetComponent<UISprite>().atlas = sdConfDataMgr.Instance().commonAtlas;
                            sprite11.GetComponent<UISprite>().spriteName = "icon_xz";
                            sprite11.GetComponent<UISprite>().width = 60;
                            sprite11.GetComponent<UISprite>().height = 60;
                            break;
                        case HeaderProto.EMoneyType.MONEYTYPE_MONEY:
                            sprite11.GetComponent<UISprite>().atlas = sdConfDataMgr.Instance().commonAtlas;
                            sprite11.GetComponent<UISprite>().spriteName = "icon_jinb";
                            sprite11.GetComponent<UISprite>().width = 60;
                            sprite11.GetComponent<UISprite>().height = 60;
                            break;
                    }
                    lb11.text = string.Format(EyeLocale.GetLocalText("5214"), money);

                    // The second row shows m_buypkTimes from sdWorldHeroesMgr, a different field
                    // from the m_boughtpkTimes used to pick the price row.
                    lb21.GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("5215"), Singleton<sdWorldHeroesMgr>.Instance.m_buypkTimes);
                    
                }
                break;
            // Chaos pricing asks GetChaosCost for entry m_AvaBuyResult + 1. For example, with
            // m_AvaBuyResult 2, the cost of entry 3 is shown.
            case (byte)eBuyWndType.BWT_CHAOSPK:
                {
                    lbTitle.text = string.Format(EyeLocale.GetLocalText("5216"));
                    
                    sdHashtable tb = sdConfDataMgr.Instance().GetChaosCost(Singleton<ChaosEnterPanel>.Instance.m_AvaBuyResult + 1);

                    if (tb == null) break;
                    HeaderProto.EMoneyType moneytype = (HeaderProto.EMoneyType)(int.Parse(tb["MoneyType"].ToString()));
                    // MoneyType is parsed from text here, but BuyMoney is unboxed directly.
                    // BuyMoney therefore has to be a boxed int.
                    uint money = (uint)(int)tb["BuyMoney"];
                    switch (moneytype)
                    {
                        case HeaderProto.EMoneyType.MONEYTYPE_CASH:
                            sprite11.GetComponent<UISprite>().atlas = sdConfDataMgr.Instance().commonAtlas;
                            sprite11.GetComponent<UISprite>().spriteName = "icon_xz";
                            sprite11.GetComponent<UISprite>().width = 60;
                            sprite11.GetComponent<UISprite>().height = 60;
                            break;
                        case HeaderProto.EMoneyType.MONEYTYPE_MONEY:
                            sprite11.GetComponent<UISprite>().atlas = sdConfDataMgr.Instance().commonAtlas;
                            sprite11.GetComponent<UISprite>().spriteName = "icon_jinb";
                            sprite11.GetComponent<UISprite>().width = 60;
                            sprite11.GetComponent<UISprite>().height = 60;
                            break;
                    }
                    lb11.text = string.Format(EyeLocale.GetLocalText("5014"), money);

                    // Reuses text key 5209, the same remaining-count text as PVP, filled with
                    // ChaosEnterPanel.m_AvaBuyTimes.
                    lb21.GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("5209"), Singleton<ChaosEnterPanel>.Instance.m_AvaBuyTimes);
                }
                break;
            // Same layout as the PT case, but the count comes from m_MDBuyTimes with its own title
            // and second-row keys.
            case (byte)eBuyWndType.BWT_MDP:
                {
                    int ptcost = int.Parse(ConfigTxtMgr.get_value("ptcost"));
                    int needCost = Singleton<sdPTManager>.Instance.m_MDBuyTimes * ptcost;

                    lbTitle.text = string.Format(EyeLocale.GetLocalText("5219"));
                    sprite11.GetComponent<UISprite>().atlas = sdConfDataMgr.Instance().commonAtlas;
                    sprite11.GetComponent<UISprite>().spriteName = "icon_xz";
                    sprite11.GetComponent<UISprite>().width = 60;
                    sprite11.GetComponent<UISprite>().height = 60;

                    lb11.text = string.Format(EyeLocale.GetLocalText("5211"), ptcost);
                    lb21.GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("5221"), Singleton<sdPTManager>.Instance.m_MDBuyTimes);
                }
                break;
            // Same layout as the PT case, driven by m_FDBuyTimes.
            case (byte)eBuyWndType.BUYWND_FD:
                {
                    int ptcost = int.Parse(ConfigTxtMgr.get_value("ptcost"));
                    int needCost = Singleton<sdPTManager>.Instance.m_FDBuyTimes * ptcost;

                    lbTitle.text = string.Format(EyeLocale.GetLocalText("5222"));
                    sprite11.GetComponent<UISprite>().atlas = sdConfDataMgr.Instance().commonAtlas;
                    sprite11.GetComponent<UISprite>().spriteName = "icon_xz";
                    sprite11.GetComponent<UISprite>().width = 60;
                    sprite11.GetComponent<UISprite>().height = 60;

                    lb11.text = string.Format(EyeLocale.GetLocalText("5211"), ptcost);
                    lb21.GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("5224"), Singleton<sdPTManager>.Instance.m_FDBuyTimes);
                }
                break;
            // Ticket modes show no price. The second row shows how many entry tickets the player
            // holds. CHAOS, PT, MD and RAID count CHAOS_ENTER_TICKET; FD, CHAMPIONSHIP and
            // CHAOSAPPLY count FD_ENTER_TICKET.
            case (byte)eBuyWndType.BUYWND_ENTERTICKET_CHAOS:
                {
                    lbTitle.text = string.Format(EyeLocale.GetLocalText("6225"));
                    lb11.text = string.Format(EyeLocale.GetLocalText("6226"));
                    lb21.text = string.Format(EyeLocale.GetLocalText("6227"), Singleton<sdGameItemMgr>.Instance.GetItemCount((uint)eConstItem.CHAOS_ENTER_TICKET));
                    // This path goes through this component's own transform, while Awake used the
                    // global name lookup. Both resolve under Sprite_pvpbuytimewnd_bg.
                    Transform onetimeBtn_trans = base.transform.FindChild("Sprite_pvpbuytimewnd_bg/Button_onetime");
                    UILabel onetimeLabel = onetimeBtn_trans.gameObject.GetComponentInChildren<UILabel>();
                    UILocalize onetimeLocalize = onetimeBtn_trans.gameObject.GetComponentInChildren<UILocalize>();
                    // The NGUI UILocalize on the button is disabled before the label is
                    // overwritten, so its own key-based text does not replace the new text.
                    // Nothing in this method turns it back on, so later refreshes in other modes
                    // keep this button text.
                    onetimeLocalize.enabled = false;
                    onetimeLabel.text = string.Format(EyeLocale.GetLocalText("36"));
                }
                break;
            // Identical to the chaos ticket case, including the CHAOS_ENTER_TICKET count.
            case (byte)eBuyWndType.BUYWND_ENTERTICKET_PT:
                {
                    lbTitle.text = string.Format(EyeLocale.GetLocalText("6225"));
                    lb11.text = string.Format(EyeLocale.GetLocalText("6226"));
                    lb21.text = string.Format(EyeLocale.GetLocalText("6227"), Singleton<sdGameItemMgr>.Instance.GetItemCount((uint)eConstItem.CHAOS_ENTER_TICKET));
                    Transform onetimeBtn_trans = base.transform.FindChild("Sprite_pvpbuytimewnd_bg/Button_onetime");
                    UILabel onetimeLabel = onetimeBtn_trans.gameObject.GetComponentInChildren<UILabel>();
                    UILocalize onetimeLocalize = onetimeBtn_trans.gameObject.GetComponentInChildren<UILocalize>();
                    onetimeLocalize.enabled = false;
                    onetimeLabel.text = string.Format(EyeLocale.GetLocalText("36"));
                }
                break;
            // Same as the chaos ticket case. The only difference is that the button text is
            // assigned without string.Format.
            case (byte)eBuyWndType.BUYWND_ENTERTICKET_MD:
                {
                    lbTitle.text = string.Format(EyeLocale.GetLocalText("6225"));
                    lb11.text = string.Format(EyeLocale.GetLocalText("6226"));
                    lb21.text = string.Format(EyeLocale.GetLocalText("6227"), Singleton<sdGameItemMgr>.Instance.GetItemCount((uint)eConstItem.CHAOS_ENTER_TICKET));
                    Transform onetimeBtn_trans = base.transform.FindChild("Sprite_pvpbuytimewnd_bg/Button_onetime");
                    UILabel onetimeLabel = onetimeBtn_trans.gameObject.GetComponentInChildren<UILabel>();
                    UILocalize onetimeLocalize = onetimeBtn_trans.gameObject.GetComponentInChildren<UILocalize>();
                    onetimeLocalize.enabled = false;
                    onetimeLabel.text = EyeLocale.GetLocalText("36");
                }
                break;
            // FD ticket mode uses title key 6228 and counts FD_ENTER_TICKET.
            case (byte)eBuyWndType.BUYWND_ENTERTICKET_FD:
                {
                    lbTitle.text = EyeLocale.GetLocalText("6228");
                    lb11.text = EyeLocale.GetLocalText("6226");
                    lb21.text = string.Format(EyeLocale.GetLocalText("6227"), Singleton<sdGameItemMgr>.Instance.GetItemCount((uint)eConstItem.FD_ENTER_TICKET));
                    Transform onetimeBtn_trans = base.transform.FindChild("Sprite_pvpbuytimewnd_bg/Button_onetime");
                    UILabel onetimeLabel = onetimeBtn_trans.gameObject.GetComponentInChildren<UILabel>();
                    UILocalize onetimeLocalize = onetimeBtn_trans.gameObject.GetComponentInChildren<UILocalize>();
                    onetimeLocalize.enabled = false;
                    onetimeLabel.text = EyeLocale.GetLocalText("36");
                }
                break;
            // Championship mode also counts FD_ENTER_TICKET and uses the 6228 title.
            case (byte)eBuyWndType.BUYWND_ENTERTICKET_CHAMPIONSHIP:
                {
                    lbTitle.text = EyeLocale.GetLocalText("6228");
                    lb11.text = EyeLocale.GetLocalText("6226");
                    lb21.text = string.Format(EyeLocale.GetLocalText("6227"), Singleton<sdGameItemMgr>.Instance.GetItemCount((uint)eConstItem.FD_ENTER_TICKET));
                    Transform onetimeBtn_trans = base.transform.FindChild("Sprite_pvpbuytimewnd_bg/Button_onetime");
                    UILabel onetimeLabel = onetimeBtn_trans.gameObject.GetComponentInChildren<UILabel>();
                    UILocalize onetimeLocalize = onetimeBtn_trans.gameObject.GetComponentInChildren<UILocalize>();
                    onetimeLocalize.enabled = false;
                    onetimeLabel.text = string.Format(EyeLocale.GetLocalText("36"));
                }
                break;
            // Chaos apply mode uses the same texts and ticket item as the FD and championship
            // modes.
            case (byte)eBuyWndType.BUYWND_ENTERTICKET_CHAOSAPPLY:
                {
                    lbTitle.text = string.Format(EyeLocale.GetLocalText("6228"));
                    lb11.text = string.Format(EyeLocale.GetLocalText("6226"));
                    lb21.text = string.Format(EyeLocale.GetLocalText("6227"), Singleton<sdGameItemMgr>.Instance.GetItemCount((uint)eConstItem.FD_ENTER_TICKET));
                    Transform onetimeBtn_trans = base.transform.FindChild("Sprite_pvpbuytimewnd_bg/Button_onetime");
                    UILabel onetimeLabel = onetimeBtn_trans.gameObject.GetComponentInChildren<UILabel>();
                    UILocalize onetimeLocalize = onetimeBtn_trans.gameObject.GetComponentInChildren<UILocalize>();
                    onetimeLocalize.enabled = false;
                    onetimeLabel.text = string.Format(EyeLocale.GetLocalText("36"));
                }
                break;
            // Raid mode shows the chaos ticket count. Its click goes to JoinRaid.
            case (byte)eBuyWndType.BUYWND_ENTERTICKET_RAID:
                {
                    lbTitle.text = string.Format(EyeLocale.GetLocalText("6225"));
                    lb11.text = string.Format(EyeLocale.GetLocalText("6226"));
                    lb21.text = string.Format(EyeLocale.GetLocalText("6227"), Singleton<sdGameItemMgr>.Instance.GetItemCount((uint)eConstItem.CHAOS_ENTER_TICKET));
                    Transform onetimeBtn_trans = base.transform.FindChild("Sprite_pvpbuytimewnd_bg/Button_onetime");
                    UILabel onetimeLabel = onetimeBtn_trans.gameObject.GetComponentInChildren<UILabel>();
                    UILocalize onetimeLocalize = onetimeBtn_trans.gameObject.GetComponentInChildren<UILocalize>();
                    onetimeLocalize.enabled = false;
                    onetimeLabel.text = string.Format(EyeLocale.GetLocalText("36"));
                }
                break;
        }


        // Only the first row and the one-time button stay visible. The second row's extra label
        // and sprite, and the buy-all button, are hidden on every mode that reaches this point.
        sprite21.SetActive(false);
		lb12.SetActive(false);
		lb22.SetActive(false);
		btn_all.SetActive(false);

        // The buttons are looked up again by path. Assigning onClick with = replaces any earlier
        // handler, so repeated Refresh calls do not stack duplicate handlers.
        Transform button_one_tran = this.transform.FindChild("Sprite_pvpbuytimewnd_bg/Button_onetime");
        Transform button_all_tran = this.transform.FindChild("Sprite_pvpbuytimewnd_bg/Button_all");
        
        UIEventListener.Get(button_one_tran.gameObject).onClick = OnBuyOneTimeBtn;
        UIEventListener.Get(button_all_tran.gameObject).onClick = OnBuyAllBtn;
	}

	/// <summary>
	/// Acts on the mode stored by the last Refresh. Purchases send network requests, and ticket
	/// modes start the chosen activity. PVP, PT and sky-war modes break out without doing anything.
	/// </summary>
	void OnBuyOneTimeBtn(GameObject go)
	{
        switch (Singleton<sdPVPManager>.Instance.m_buyWndType)
        {
            case (byte)eBuyWndType.BWT_PVP:
                break;
            case (byte)eBuyWndType.BWT_PT:
                break;
            case (byte)eBuyWndType.BWT_SKYWAR:
                break;
            // One chaos purchase needs a combined Cash + NonCash total of at least 20. For
            // example, 15 + 3 = 18 shows the recharge prompt, while 15 + 5 = 20 sends the request.
            case (byte)eBuyWndType.BWT_CHAOSPK:
                {
                    sdPlayerProperty pver = (sdPlayerProperty)Singleton<sdGlobalDatabase>.Instance.mainChar.Property;
                    uint totalCash = pver.Cash + pver.NonCash;

                    if (totalCash < 20)
                    {
                        Singleton<sdUICharacter>.Instance.ShowReChargeOkCanel();
                    }
                    else
                    {
                        // The buy request is sent before the info request, so the refreshed chaos
                        // info can include this purchase.
                        CliProto.CS_CHAOS_BUY_TIMES_REQ br = new CliProto.CS_CHAOS_BUY_TIMES_REQ();
                        br.m_BuyTimes = 1;
                        SDNetGlobal.SendMessage(br);

                        CliProto.CS_CHAOS_INFO_REQ cs = new CliProto.CS_CHAOS_INFO_REQ();
                        SDNetGlobal.SendMessage(cs);
                    }
                }
                break;
            // All three ticket modes enter an abyss activity. The activity type comes from
            // sdPTManager.m_ChoiceActivityType, not from the window mode.
            case (byte)eBuyWndType.BUYWND_ENTERTICKET_CHAOS:
            case (byte)eBuyWndType.BUYWND_ENTERTICKET_PT:
            case (byte)eBuyWndType.BUYWND_ENTERTICKET_MD:
                {
                    Debug.Log("어비스 입장권 사용하여 게임진행");
                    // Hides the small loading indicator before JoinAbyss, which may open the full
                    // level-loading UI.
                    sdUILoading.ActiveSmallLoadingUI(false);
                    JoinAbyss(Singleton<sdPTManager>.Instance.m_ChoiceActivityType);
                }
                break;
            // Enters PVP against the rival chosen earlier. The upper bound is checked before
            // indexing. m_RivalIndex is copied from m_ChoiceIndex before the request is sent.
            case (byte)eBuyWndType.BUYWND_ENTERTICKET_FD:
                {
                    List<stPVPRival> lstRivals = Singleton<sdPVPManager>.Instance.GetRivallist();
                    if (Singleton<sdPVPManager>.Instance.m_ChoiceIndex < lstRivals.Count)
                    {
                        Singleton<sdPVPManager>.Instance.m_RivalIndex = Singleton<sdPVPManager>.Instance.m_ChoiceIndex;
                        sdPVPMsg.Send_CSID_ENTER_PVP_REQ(lstRivals[Singleton<sdPVPManager>.Instance.m_ChoiceIndex].roleID);
                    }
                }
                break;
            // Sends a sky-rank fight request. It carries the chosen rival's DBID and sky rank plus
            // the player's own m_Rank, which is cast to int.
            case (byte)eBuyWndType.BUYWND_ENTERTICKET_CHAMPIONSHIP:
                {
                    int choice_world_rank = Singleton<sdWorldHeroesMgr>.Instance.m_ChoiceIndex;

                    sdWorldHeroMsg.Send_CS_SKY_RANK_WAR_REQ(Singleton<sdWorldHeroesMgr>.Instance.m_listRival[choice_world_rank].m_BaseInfo.m_DBID,
                                                            Singleton<sdWorldHeroesMgr>.Instance.m_listRival[choice_world_rank].m_SkyRank.m_Rank,
                                                            (int)Singleton<sdWorldHeroesMgr>.Instance.m_Rank);
                }
                break;
            // Chaos apply sends a bare apply request with no fields set.
            case (byte)eBuyWndType.BUYWND_ENTERTICKET_CHAOSAPPLY:
                {
                    CliProto.CS_CHAOS_APPLY_REQ applyReq = new CliProto.CS_CHAOS_APPLY_REQ();
                    SDNetGlobal.SendMessage(applyReq);
                }
                break;
            case (byte)eBuyWndType.BUYWND_ENTERTICKET_RAID:
                {
                    JoinRaid();
                }
                break;
        }
	}

    /// <summary>
    /// Chooses between reviving in the world boss fight and entering it. Nothing is sent unless the
    /// boss status is BS_On.
    /// </summary>
    void JoinRaid()
    {
        // In the main city or on the world map, a positive m_ReliveTime sends a relive request.
        // Otherwise an enter request is sent only if the player holds at least one
        // CHAOS_ENTER_TICKET. Both the positive and non-positive level-ID branches make the same
        // checks.
        switch (sdGameLevel.instance.levelType)
        {
            case sdGameLevel.LevelType.MainCity:
            case sdGameLevel.LevelType.WorldMap:
                {
                    if (Singleton<sdActGameMgr>.Instance.BossInfo.m_Status == (byte)eBoss.BS_On)
                    {
                        int worldBossLevelID = Singleton<sdActGameMgr>.Instance.GetWorldBossLevelID();
                        if (worldBossLevelID > 0)
                        {
                            if (Singleton<sdActGameMgr>.Instance.BossInfo.m_ReliveTime > 0)
                            {
                                sdActGameMsg.Send_CS_WB_RELIVE_REQ();
                            }
                            else if(Singleton<sdGameItemMgr>.Instance.GetItemCount((uint)eConstItem.CHAOS_ENTER_TICKET) > 0)
                            {
                                sdActGameMsg.Send_CS_WB_ENTER_REQ();
                            }
                        }
                        else
                        {
                            if (Singleton<sdActGameMgr>.Instance.BossInfo.m_ReliveTime > 0)
                            {
                                sdActGameMsg.Send_CS_WB_RELIVE_REQ();
                            }
                            else if(Singleton<sdGameItemMgr>.Instance.GetItemCount((uint)eConstItem.CHAOS_ENTER_TICKET) > 0)
                            {
                                sdActGameMsg.Send_CS_WB_ENTER_REQ();
                            }
                        }
                    }
                    break;
                }
            // In any other level type the ticket count is not checked. With the boss on, a
            // positive m_ReliveTime sends relive, and zero or below sends enter.
            default:
                {
                    if (Singleton<sdActGameMgr>.Instance.BossInfo.m_Status == (byte)eBoss.BS_On &&
                        Singleton<sdActGameMgr>.Instance.BossInfo.m_ReliveTime > 0)
                    {
                        sdActGameMsg.Send_CS_WB_RELIVE_REQ();
                    }
                    else if (Singleton<sdActGameMgr>.Instance.BossInfo.m_Status == (byte)eBoss.BS_On &&
                        Singleton<sdActGameMgr>.Instance.BossInfo.m_ReliveTime <= 0)
                    {
                        sdActGameMsg.Send_CS_WB_ENTER_REQ();
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Enters an abyss level. First, the chosen level id is picked from the PT manager according to
    /// `type`. Next, the template table is picked according to m_eATType. Then the player's level
    /// is checked against the template's RecLvl. Finally, CS_LEVEL_REQ is built and sent. The two
    /// switches read different inputs, so the id and the table can come from different activities.
    /// </summary>
    void JoinAbyss(eActivityType type)
    {
        // The PT table is preloaded so that, if m_eATType matches none of the three cases below,
        // the lookups further down still use the PT templates.
        sdHashtable mHashTable = null;

        mHashTable = sdConfDataMgr.Instance().GetTable("dmdsxactivitytemplateconfig.pttemplates");
        byte abyssID = 0;
        // For any other type, abyssID stays 0.
        switch (type)
        {
            case eActivityType.eAT_PT:
                abyssID = Singleton<sdPTManager>.Instance.m_ChoiceLevel;
                break;
            case eActivityType.eAT_MD:
                abyssID = Singleton<sdPTManager>.Instance.m_MDChoiceLevel;
                break;
            case eActivityType.eAT_FD:
                abyssID = Singleton<sdPTManager>.Instance.m_FDChoiceLevel;
                break;
        }
        switch (Singleton<sdPTManager>.Instance.m_eATType)
        {
            case eActivityType.eAT_PT:
                mHashTable = sdConfDataMgr.Instance().GetTable("dmdsxactivitytemplateconfig.pttemplates");
                if (mHashTable.ContainsKey((int)abyssID))
                {
                    sdHashtable item_ht = mHashTable[(int)abyssID] as sdHashtable;
                    int level = Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level;
                    int needLevel = int.Parse(item_ht["RecLvl"].ToString());
                    // The player is stopped when below the recommended level. For example, level
                    // 30 against RecLvl 35 shows the "pt" message and sends nothing. An id missing
                    // from the table skips this check.
                    if (level < needLevel)
                    {
                        Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("pt"), MSGCOLOR.Yellow);
                        return;
                    }
                }
                break;
            case eActivityType.eAT_MD:
                mHashTable = sdConfDataMgr.Instance().GetTable("dmdsxactivitytemplateconfig.mdtemplates");
                if (mHashTable.ContainsKey((int)abyssID))
                {
                    sdHashtable item_ht = mHashTable[(int)abyssID] as sdHashtable;
                    int level = Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level;
                    int needLevel = int.Parse(item_ht["RecLvl"].ToString());
                    if (level < needLevel)
                    {
                        Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("pt"), MSGCOLOR.Yellow);
                        return;
                    }
                }
                break;
            case eActivityType.eAT_FD:
                mHashTable = sdConfDataMgr.Instance().GetTable("dmdsxactivitytemplateconfig.fdtemplates");
                if (mHashTable.ContainsKey((int)abyssID))
                {
                    sdHashtable item_ht = mHashTable[(int)abyssID] as sdHashtable;
                    int level = Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level;
                    int needLevel = int.Parse(item_ht["RecLvl"].ToString());
                    if (level < needLevel)
                    {
                        Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("pt"), MSGCOLOR.Yellow);
                        return;
                    }
                }
                break;
        }


        // Nothing is sent if the chosen id has no template row.
        if (mHashTable.ContainsKey((int)abyssID))
        {
            sdHashtable item_ht = mHashTable[(int)abyssID] as sdHashtable;

            // Tili is read from the template, but it is not compared against any player value
            // before the request is sent.
            int needTili = (int)item_ht["Tili"];

            sdPlayerProperty myProperty = (sdPlayerProperty)Singleton<sdGlobalDatabase>.Instance.mainChar.Property;
            CliProto.CS_LEVEL_REQ req = new CliProto.CS_LEVEL_REQ();
            // Each activity opens its own loading screen and sets its own battle type. If
            // m_eATType is none of the three, neither happens and m_LevelBattleType is left as the
            // request was constructed.
            switch (Singleton<sdPTManager>.Instance.m_eATType)
            {
                case eActivityType.eAT_PT:
                    sdLevelLoading.ActiveLoadingUI(sdGameLevel.LevelType.PET_TRAIN, sdConfDataMgr.Instance().GetShowStr("ptloading"), null);
                    req.m_LevelBattleType = (byte)eBattleType.BT_PETLEVELHARD;
                    break;
                case eActivityType.eAT_MD:
                    sdLevelLoading.ActiveLoadingUI(sdGameLevel.LevelType.MD_Level, sdConfDataMgr.Instance().GetShowStr("mdloading"), null);
                    req.m_LevelBattleType = (byte)eBattleType.BT_MAGICALLEVELHARD;
                    break;
                case eActivityType.eAT_FD:
                    sdLevelLoading.ActiveLoadingUI(sdGameLevel.LevelType.FD_Level, sdConfDataMgr.Instance().GetShowStr("fdloading"), null);
                    req.m_LevelBattleType = (byte)eBattleType.BT_FDLEVELHARD;
                    break;
            }
            // The level id is unboxed straight from the template, so the cell must hold a boxed
            // int.
            req.m_LevelID = (uint)(int)item_ht["LevelID"];
            // m_ChoiceObjName must be a decimal number string, or ulong.Parse throws and no
            // request is sent.
            req.m_AbyssDBID = ulong.Parse(Singleton<sdPTManager>.Instance.m_ChoiceObjName);
            req.m_QuickEnd = 0;

            // The current level id is recorded locally before the request goes out.
            sdLevelInfo.SetCurLevelId((int)req.m_LevelID);
            Singleton<sdPTManager>.Instance.m_ChoiceLevel = (byte)req.m_AbyssDBID;
            
            SDNetGlobal.SendMessage(req);
            SDGlobal.tmpBag.Clear();
        }
    }

    /// <summary>
    /// Buys every remaining chaos attempt in one request. Only the chaos mode does anything here.
    /// </summary>
    void OnBuyAllBtn(GameObject go)
    {
        switch (Singleton<sdPVPManager>.Instance.m_buyWndType)
        {
            case (byte)eBuyWndType.BWT_PVP:
                break;
            case (byte)eBuyWndType.BWT_PT:
                break;
            case (byte)eBuyWndType.BWT_SKYWAR:
                break;
            case (byte)eBuyWndType.BWT_CHAOSPK:
                {
                    sdPlayerProperty pver = (sdPlayerProperty)Singleton<sdGlobalDatabase>.Instance.mainChar.Property;
                    uint totalCash = pver.Cash + pver.NonCash;

                    // The required total is 20 per remaining attempt. For example, m_AvaBuyTimes 3
                    // needs 60, so a combined Cash + NonCash of 50 shows the recharge prompt.
                    if ((long)totalCash < Singleton<ChaosEnterPanel>.Instance.m_AvaBuyTimes * 20) 
                    {
                        Singleton<sdUICharacter>.Instance.ShowReChargeOkCanel();
                    }
                    else
                    {
                        sdHashtable cost_tb = sdConfDataMgr.Instance().GetChaosCostTable();
                        // The request is sent only when the chaos cost table exists.
                        if (cost_tb != null)
                        {
                            int chaoscost_cnt = cost_tb.Count;
                            CliProto.CS_CHAOS_BUY_TIMES_REQ br = new CliProto.CS_CHAOS_BUY_TIMES_REQ();
                            // The cast to byte keeps only the low eight bits. The count must
                            // therefore stay within 0–255 to be sent as is; 300, for example,
                            // would be sent as 44.
                            br.m_BuyTimes = (byte)Singleton<ChaosEnterPanel>.Instance.m_AvaBuyTimes;
                            SDNetGlobal.SendMessage(br);

                            // As with the single purchase, the info request follows the buy
                            // request.
                            CliProto.CS_CHAOS_INFO_REQ cs = new CliProto.CS_CHAOS_INFO_REQ();
                            SDNetGlobal.SendMessage(cs);
                        }
                    }
                }
                break;
        }
    }
}
