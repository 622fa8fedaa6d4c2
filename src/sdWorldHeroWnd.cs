/*
 * Drives a ranked-arena window with four panels: challenge rivals, a ladder rank list, a
 * battle-report list and a worship page, plus a fifth tab that draws nothing. Awake caches the
 * prefab's labels and model holders and subscribes to events of the sdWorldHeroesMgr singleton.
 * Start wires the tab buttons. Each tab click shows its panel and sends a server request, and the
 * matching manager event then calls Refresh with that tab's index to redraw from the manager's
 * lists. Player models load asynchronously through sdFriAvatar and report back to one shared
 * callback, which tells rival slots from worship slots by an index offset of 10. Update redraws a
 * countdown label once per second, and FixedUpdate assigns job icon atlases that were still
 * loading when the rank list was drawn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class sdWorldHeroWnd : CBaseUI
{
    /// <summary>
    /// Tab last chosen through SetPanelVisible. Show calls Reset, which redraws this tab from data
    /// the manager already holds.
    /// </summary>
    private int m_nTab;

    // rank info
    private UILabel lb_name;
    private UILabel lb_level;
    private UILabel lb_rank;
    private UILabel lb_rewardscash;
    private UILabel lb_rewardshonour;
    private UILabel lb_nextrewardstime;
    private UILabel m_lb_my_score;

    // pk page
    private UILabel lb_pkTimes;
    private UISprite sprite_head;
    private GameObject btn_buypkTime;

    // rank page
    private UILabel lb_rank2;
    public static int Max_Rival = 5;      // 挑战排行中最大值，如需修改，请自行算出预制件修改。
    /// <summary>
    /// Number of panels SetPanelVisible toggles. Tab index 4 matches none of them, so choosing it
    /// hides all four panels.
    /// </summary>
    public static int Max_Tab = 4;
    private Transform panel_rank;
    private GameObject rank_template;

    // rank report page
    private Transform panel_pkreport;
    private GameObject pkreport_template;

    // worship page
    private List<JobAtlasInfo>  lstjobAtlas = new List<JobAtlasInfo>();

    private UILabel lb_wsName;
    private UILabel lb_wsRewards;
    public static int Max_Worship = 3;     // 膜拜玩家最大值，如需修改，请自行算出预制件修改。
    /// <summary>
    /// Database ids of the players shown on the worship slots. Awake sets them to 0, and
    /// ShowWorshipAvatar overwrites each slot it fills.
    /// </summary>
    public ulong [] m_WsDBID = new ulong[Max_Worship];
    public override eUI Get_ui_type()
    {
        return eUI.PVP_HERO;
    }
    public override void Show()
    {
        // Redraws the current tab at once from the manager's existing lists, before any new server
        // reply arrives.
        Reset();

        //动态底板动画
        WndAni.ShowWndAni(this.gameObject, true, string.Empty, 0.1f);

        //请求一次挑战玩家
        if (Singleton<sdWorldHeroesMgr>.Instance.m_bRequestRival)
        {
            // The rival request goes out only while the manager's m_bRequestRival flag is set, and
            // the flag is cleared right after. Later Show calls keep using the rival list already
            // held until something sets the flag again.
            var playInfo = SDNetGlobal.playerList[SDNetGlobal.lastSelectRole];
            sdRankLisrMsg.Send_CS_ROLE_RANK_REQ(playInfo.mDBID, 1000, 0);
            Singleton<sdWorldHeroesMgr>.Instance.m_bRequestRival = false;
        }
        // Turns the town top bar on with localized title 276. Hide turns it off again with an
        // empty title.
        sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("276"));
		
        // hero的精灵宝可梦排行
		Singleton<sdNewPetMgr>.Instance.Set_current_book(HeaderProto.EBATTLE_PET_BOOK_TYPE.PET_BOOK_SKYRANK);
    }

    public override void Hide()
    {
        // Update sets this flag to true on every frame the window runs, so Hide clears it here to
        // keep it from staying set once the window is gone.
        if (sdGameLevel.instance.isChangeUIShaderDir == true)
        {
            sdGameLevel.instance.isChangeUIShaderDir = false;
        }

        // Re-enables the finger object in the game level while the window hides.
        sdGameLevel.instance.SetFingerObjectActive(true);

        WndAni.HideWndAni(this.gameObject, true, string.Empty, 0.2f);

        // Closing the window inside a WorldHero level sends the player back to the world map
        // instead of leaving them in that level.
        if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldHero )
        {
            sdUICharacter.JumpToWorldMap();
        }
        sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
    }

    public override bool Back()
    {
        return true;
    }

    /// <summary>
    /// Holds one panel per tab. Awake fills slots 0 to 3, and SetPanelVisible reads only the first
    /// Max_Tab entries.
    /// </summary>
    private GameObject[] m_panel = new GameObject[5];

    /// <summary>
    /// The rival label arrays are indexed by slot 0 to Max_Rival-1, in the same order as the prefab
    /// rows Grid/role0 onward that Awake resolves.
    /// </summary>
    private UILabel[] lb_rivalRank = new UILabel[Max_Rival];
    private UILabel[] lb_rivalName = new UILabel[Max_Rival];
    private UILabel[] lb_rivalLevel = new UILabel[Max_Rival];

    private UILabel[] lb_rival_score = new UILabel[Max_Rival];


    /// <summary>
    /// Holder objects for rival 3D models. showRivalAvatar adds an sdFriAvatar component to each
    /// holder the first time it is needed.
    /// </summary>
    private GameObject[] ui_Avatar = new GameObject[Max_Rival];
    

    private UILabel[] lb_wsNameLevel = new UILabel[Max_Worship];
    private UILabel[] lb_wscost = new UILabel[Max_Worship];
    private UILabel[] lb_wsget = new UILabel[Max_Worship];
    private UIButton[] btn_worship = new UIButton[Max_Worship];
    /// <summary>
    /// Glow effect on each worship button. Refresh case 3 turns it on only when that slot can be
    /// worshipped and the player can afford it.
    /// </summary>
    private GameObject[] m_worship_effect = new GameObject[Max_Worship];

    /// <summary>
    /// Builder reused each second by Update for the countdown text, with capacity preset to 30
    /// characters.
    /// </summary>
    StringBuilder m_strTime = new StringBuilder(30);
    /// <summary>
    /// Seconds gathered since the countdown last redrew. Starting at 1 means the first frame with
    /// any elapsed time already passes the threshold, so the label fills at once.
    /// </summary>
    float m_fInterval = 1.0f;
    /// <summary>
    /// Holder objects for worship models, addressed in ShowAvatarVisible as index minus 10.
    /// </summary>
    private GameObject[] ui_wsAvatar = new GameObject[Max_Worship];

    public void Awake()
    {
        // Finds the window instance by its instantiated name rather than through this.gameObject.
        // Every child path below is relative to it, so the four panels Sprite_pk, Sprite_rank,
        // Sprite_pkreport and Sprite_worship must exist under it in that order.
        var obj = GameObject.Find("WorldHeroesWnd(Clone)");


        //模块
        m_panel[0] = obj.transform.FindChild("Sprite_pk").gameObject;
        m_panel[1] = obj.transform.FindChild("Sprite_rank").gameObject;
        m_panel[2] = obj.transform.FindChild("Sprite_pkreport").gameObject;
        m_panel[3] = obj.transform.FindChild("Sprite_worship").gameObject;

        //-----PK-----------
        var topSprite = m_panel[0].transform.FindChild("Sprite_top");

        //挑战排行刷新按钮
        var button = topSprite.FindChild("btn_hero_refreshrivals").GetComponent<UIButton>();
        // The refresh button on the challenge panel resends the rival request through
        // Refreshrivals_Click.
        button.onClick.Add(new EventDelegate(Refreshrivals_Click));
        
        //我的排行
        lb_rank = topSprite.FindChild("line2/Label_rank").GetComponent<UILabel>();
        lb_rewardscash = topSprite.FindChild("line2/Label_cash").GetComponent<UILabel>();
        lb_rewardshonour = topSprite.FindChild("line2/Label_honour").GetComponent<UILabel>();
        lb_nextrewardstime = topSprite.FindChild("line2/Label_nextrewardstime").GetComponent<UILabel>();
        m_lb_my_score = topSprite.FindChild("line1/lb_my_score").GetComponent<UILabel>();

        // Name and level labels of the local player on the challenge panel. Refresh case 0 fills
        // them.
        lb_name = topSprite.FindChild("line1/Label_name").GetComponent<UILabel>();
        lb_level = topSprite.FindChild("line1/Label_level").GetComponent<UILabel>();

        //挑战排行
        var tranform = new Transform[Max_Rival];
        // Rival rows are looked up as Grid/role0 through Grid/role{Max_Rival-1}. The prefab must
        // hold that many rows, which is what the note on Max_Rival refers to.
        var bg = m_panel[0].transform.FindChild("Sprite_rivals");
        for (var i = 0; i < Max_Rival; i++)
        {
            tranform[i] = bg.FindChild("Grid/role" + i);

            lb_rivalRank[i] = tranform[i].FindChild("Label_rank").GetComponent<UILabel>();
            lb_rivalName[i] = tranform[i].FindChild("Label_name").GetComponent<UILabel>();
            lb_rivalLevel[i] = tranform[i].FindChild("Label_level").GetComponent<UILabel>();
            lb_rival_score[i] = tranform[i].FindChild("lb_score").GetComponent<UILabel>();
            ui_Avatar[i] = tranform[i].FindChild("avatar/Sprite_avatar").gameObject;
        }

        //增加pk次数
        lb_pkTimes = m_panel[0].transform.FindChild("Sprite_bottom/Label_times").GetComponent<UILabel>();
        sprite_head = m_panel[0].transform.FindChild("Sprite_top/Sprite_head_bg/Sprite_head").GetComponent<UISprite>();
        // Buy-more-attempts button. Refresh_BuytTime shows it only while the manager reports
        // purchases left.
        btn_buypkTime = m_panel[0].transform.FindChild("Sprite_bottom/btn_hero_addtimes").gameObject;

        //-----RANK-----------
        lb_rank2 = m_panel[1].transform.FindChild("Sprite/Sprite_bg/Label_rank").GetComponent<UILabel>();

        panel_rank = m_panel[1].transform.FindChild("panel_ranklist");

        // The template is the list's own item0 object. Refresh case 1 searches for "item"+p first,
        // so this template is reused as row 0 rather than cloned.
        rank_template = m_panel[1].transform.FindChild("panel_ranklist/item0").gameObject;

        var btnRewards = m_panel[1].transform.FindChild("Sprite/Sprite_bg/btn_rewards").gameObject;
        // UIEventListener's onClick is assigned here rather than appended to, so it replaces any
        // handler already on the rewards button.
        UIEventListener.Get(btnRewards).onClick = btnRewards_Click;


        //-----压战报------
        panel_pkreport = m_panel[2].transform.FindChild("Panel");
        // As with the rank list, the template item0 doubles as the first report row.
        pkreport_template = panel_pkreport.FindChild("item0").gameObject;


        //------剑魔膜拜`------
        var tranform2 = new Transform[Max_Worship];
        for (var i = 0; i < Max_Worship; i++)
        {
            // Zeroed until ShowWorshipAvatar writes the id of the player shown in this slot.
            m_WsDBID[i] = 0;

            // Worship slots are children avatar0 to avatar2 of the worship panel, each holding a
            // model holder, a name label, cost and gain labels and a button.
            tranform2[i] = m_panel[3].transform.FindChild("avatar" + i);
            ui_wsAvatar[i] = tranform2[i].FindChild("Sprite_avatar").gameObject;
            lb_wsNameLevel[i] = tranform2[i].FindChild("Sprite_bg/Label_name").GetComponent<UILabel>();
            lb_wscost[i] = tranform2[i].FindChild("Label_cost").GetComponent<UILabel>();
            lb_wsget[i] = tranform2[i].FindChild("Label_get").GetComponent<UILabel>();
            
            btn_worship[i] = tranform2[i].FindChild("btn_worship").GetComponent<UIButton>();
            m_worship_effect[i] = EyeUtil.FindChild(btn_worship[i].gameObject, "Fx_ui_glow_button_04");
        }
        lb_wsName = m_panel[3].transform.FindChild("Sprite_right/Sprite_bg/Label_name").GetComponent<UILabel>();
        lb_wsRewards = m_panel[3].transform.FindChild("Sprite_right/Sprite_bg/Sprite/Sprite_bg/Label_rewards").GetComponent<UILabel>();


        // These handlers stay attached to the singleton's events. Each handler starts with a this
        // == null check, so an event that fires after the window is destroyed returns early.
        Singleton<sdWorldHeroesMgr>.Instance.RefreshRival += Refresh_Rival;
        Singleton<sdWorldHeroesMgr>.Instance.RefreshPkRecord += Refresh_pkRecord;
        Singleton<sdWorldHeroesMgr>.Instance.RefreshWorship += Refresh_Worship;
        Singleton<sdWorldHeroesMgr>.Instance.RefreshRank += Refresh_Rank;

        // Refresh_BuytTime and Rank_Change update only parts of the challenge panel, unlike the
        // full Refresh calls above.
        Singleton<sdWorldHeroesMgr>.Instance.RefreshBuyTime += Refresh_BuytTime;
        Singleton<sdWorldHeroesMgr>.Instance.RankChange += Rank_Change;
    }

    /// <summary>
    /// Opens the ladder reward window from the rank panel's rewards button.
    /// </summary>
    private void btnRewards_Click(GameObject obj)
    {
        Singleton<sdUICharacter>.Instance.ShowWorldHeroRewards(true);
    }

    /// <summary>
    /// Reads row 2 of the common shop config, asks the mystery shop manager for the price of the
    /// next refresh, and shows a confirm dialog that sends the refresh request on OK.
    /// </summary>
    private void Refresh_click(GameObject obj)
    {
        sdHashtable table = sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops");

        // Both the config row and the shop's runtime info must exist for key 2. If either is
        // missing, no dialog appears.
        if (table.ContainsKey(2) && Singleton<sdMysteryShopMgr>.Instance.ShopInfo[2] != null)
        {
            sdHashtable shop = table[2] as sdHashtable;       // 膜拜商店
            int refreshCost = (int)shop["RefreshCostType"];

            stShopInfo info = Singleton<sdMysteryShopMgr>.Instance.ShopInfo[2];

            // The price asked is for the refresh after those already done: after two refreshes,
            // m_RefreshedCount + 1 = 3 is passed. Send_RefreshMsg runs on confirm, and cancel has
            // no action.
            Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(Singleton<sdMysteryShopMgr>.Instance.GetRefreshCost(2, info.m_RefreshedCount + 1, refreshCost), Send_RefreshMsg, null, 0, -710f);
        }
    }

    /// <summary>
    /// Sends the refresh request for the same shop key 2 used in Refresh_click.
    /// </summary>
    void Send_RefreshMsg()
    {
        sdMysteryShopMsg.Send_COMMON_SHOP_REFRESH_REQ(2);
    }

    /// <summary>
    /// Wires the five tab radio buttons and opens the challenge tab. It runs after Awake, so the
    /// panels it shows are already cached.
    /// </summary>
    void Start()
    {
        var obj = GameObject.Find("WorldHeroesWnd(Clone)");
        // The order of these names sets the tab index. Button i calls the handler that shows panel
        // i, and the fifth button maps to the exchange tab.
        string[] btnName = { "btn_hero_pk", "btn_hero_rank", "btn_hero_pkreport", "btn_hero_worship", "btn_hero_exchange" };
        sdRadioButton[] button = new sdRadioButton[btnName.Length];

        for (var i = 0; i < btnName.Length; i++)
        {
            button[i] = obj.transform.FindChild(btnName[i]).GetComponent<sdRadioButton>();
        }

        EventDelegate pk_delegate = new EventDelegate(pk_click);
        EventDelegate rank_delegate = new EventDelegate(rank_click);
        EventDelegate pkreport_delegate = new EventDelegate(pkreport_click);
        EventDelegate worship_delegate = new EventDelegate(worship_click);
        EventDelegate exchange_delegate = new EventDelegate(exchange_click);

        button[0].onClick.Add(pk_delegate);
        button[1].onClick.Add(rank_delegate);
        button[2].onClick.Add(pkreport_delegate);
        button[3].onClick.Add(worship_delegate);
        button[4].onClick.Add(exchange_delegate);

        // Opens tab 0 at start without sending a request. Its data comes from Show and from the
        // manager events.
        SetPanelVisible(0);
    }

    /// <summary>
    /// Once per second, redraws the time left until the next daily reward, which the hour
    /// arithmetic below places at 22:00 client time.
    /// </summary>
    void Update()
    {
        // Re-set on every frame while the window is active. Hide resets it to false.
        sdGameLevel.instance.isChangeUIShaderDir = true;
        // Unscaled time keeps the countdown moving even when Time.timeScale is 0.
        m_fInterval += Time.unscaledDeltaTime;
        if (m_fInterval > 1.0f)
        {
            // Subtracting one second rather than zeroing keeps the fraction that passed beyond it,
            // so the ticks do not drift.
            m_fInterval -= 1.0f;

            // Current server time is the server start time plus the time elapsed since then,
            // converted to client time before the hour is read.
            var date = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(Singleton<sdGlobalDatabase>.Instance.ServerBeginTime + Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime);

            // Hours until 22:00. At 20:30:15 the else branch gives h = 1, m = 29, s = 44. At
            // 22:10:00 the first branch gives h = 22 + (23 - 22) = 23 and m = 49, nearly a full
            // day until the next 22:00.
            int h;
            if (date.Hour > 21)
            {
                h = 22 + (23 - date.Hour);
            }
            else
            {
                h = 21 - date.Hour;
            }
            // Minutes and seconds count down to the end of the current minute and hour, so the
            // remaining time is expressed against the next whole hour.
            int m = 59 - date.Minute;
            int s = 59 - date.Second;

            // Clearing Length empties the builder without a new allocation. Each field below is
            // padded to two digits by prepending "0" when it is under 10, so 1 h 5 m 9 s shows as
            // 01:05:09 after localized text 5238.
            m_strTime.Length = 0;
            //天梯排行下次发奖时间
            m_strTime.Append(string.Format(EyeLocale.GetLocalText("5238")));
            //首先是时
            if (h >= 10)
            {
                m_strTime.Append(h);
                m_strTime.Append(":");
            }
            else
            {
                m_strTime.Append("0");
                m_strTime.Append(h);
                m_strTime.Append(":");
            }
            //其次是分
            if (m >= 10)
            {
                m_strTime.Append(m);
                m_strTime.Append(":");
            }
            else
            {
                m_strTime.Append("0");
                m_strTime.Append(m);
                m_strTime.Append(":");
            }
            //最后是秒
            if (s >= 10)
            {
                m_strTime.Append(s);
            }
            else
            {
                m_strTime.Append("0");
                m_strTime.Append(s);
            }
            lb_nextrewardstime.text = m_strTime.ToString();
        }

    }

    /// <summary>
    /// Sends the same rival request Show sends and marks in the manager that the refresh button
    /// started it. The reply redraws through Refresh_Rival.
    /// </summary>
    private void Refreshrivals_Click()
    {
        var playInfo = SDNetGlobal.playerList[SDNetGlobal.lastSelectRole];
        sdRankLisrMsg.Send_CS_ROLE_RANK_REQ(playInfo.mDBID, 1000, 0);
        Singleton<sdWorldHeroesMgr>.Instance.m_bClickRefresh = true;
    }

    /// <summary>
    /// Redraws one tab from the manager's lists: 0 rivals, 1 ladder ranks, 2 battle reports, 3
    /// worship and 4 nothing. It does not check which panel is visible, so an event for a hidden
    /// tab still redraws that tab.
    /// </summary>
    private void Refresh(int nTab)
    {
        switch (nTab)
        {
            //挑战排行===================================
            case 0:
                // Destroys the previous rival models first, so showRivalAvatar below builds onto
                // empty holders.
                Clear_Rival();

                Singleton<sdUICharacter>.Instance.RefreshRoleInfo();
                var info = SDNetGlobal.playerList[SDNetGlobal.lastSelectRole];
                lb_name.color = sdConfDataMgr.Instance().GetMilitaryColor(Singleton<sdGlobalDatabase>.Instance.mainChar.MilitaryLevel);
                lb_name.text = info.mRoleName;
                lb_level.text = "Lv." + Singleton<sdGlobalDatabase>.Instance.mainChar.Level;
                // A rank of 0 means unranked and shows localized text 6000 instead of a number.
                var rank = (Singleton<sdWorldHeroesMgr>.Instance.m_Rank == 0) ? EyeLocale.GetLocalText("6000") : Singleton<sdWorldHeroesMgr>.Instance.m_Rank.ToString();
                lb_rank.text = EyeLocale.GetLocalText("5243") + rank;


                // 挑战排行
                var count = Singleton<sdWorldHeroesMgr>.Instance.m_listRival.Count;
                // i is declared outside the loop so the blanking loop below continues from the
                // first slot without data. With 3 rivals, slots 3 and 4 are cleared.
                var i = 0;
                // Reused below for the local player's score, so it is declared here rather than
                // inside the loop.
                uint rival_score = 0;
                for (i = 0; i < Max_Rival && i < count; i++)
                {
                    var data = Singleton<sdWorldHeroesMgr>.Instance.m_listRival[i];
                    lb_rivalRank[i].text = string.Format(EyeLocale.GetLocalText("5242")) + data.m_SkyRank.m_Rank;
                    lb_rivalName[i].color = sdConfDataMgr.Instance().GetMilitaryColor(data.m_BaseInfo.m_MilitaryLevel);
                    // Names arrive as fixed-size UTF-8 byte arrays padded with zero bytes, and
                    // Trim('\0') removes that padding from the decoded string.
                    lb_rivalName[i].text = System.Text.Encoding.UTF8.GetString(data.m_BaseInfo.m_Name).Trim('\0');
                    lb_rivalLevel[i].text = "Lv." + data.m_BaseInfo.m_Level;

                    // A rival's shown score is its base attack plus the summed total attack of its
                    // battle pets. For example, 5000 base plus pets at 800 and 700 shows 6500.
                    rival_score = data.m_BaseInfo.m_Attack + GetRivalBattlePetAttack(i);
                    lb_rival_score[i].text = rival_score.ToString();
                }
                for (; i < Max_Rival; i++)
                {
                    lb_rivalRank[i].text = string.Empty;
                    lb_rivalName[i].text = string.Empty;
                    lb_rivalLevel[i].text = string.Empty;
                    lb_rival_score[i].text = string.Empty;
                }
                // Starts async model loading for each rival slot with data. Slots stay hidden
                // until their load callback fires.
                showRivalAvatar();

                // Redraws the remaining-attempts line and the buy button from the manager's
                // counters.
                Refresh_BuytTime();

                var pInfo = SDNetGlobal.playerList[SDNetGlobal.lastSelectRole];
                // Loads the local player's job atlas onto the head sprite by base job.
                sdConfDataMgr.Instance().LoadJobAtlas(pInfo.mBaseJob, sprite_head);

                if (Singleton<sdWorldHeroesMgr>.Instance.m_Rank == 0) // 如果无排名
                {
                    lb_rewardscash.text = "0";
                    lb_rewardshonour.text = "0";
                }
                else
                {
                    // Looks for the reward row whose range covers the player's rank. Config ranks
                    // are 0-based and shifted by +1, so a row with StartRank 0 and EndRank 9
                    // covers ranks 1 to 10. If no row matches, the labels keep their earlier text.
                    var infotable = sdConfDataMgr.Instance().GetTable("dmdsskyrankconfig.skyranks");
                    for (var n = 0; n < infotable.Count; n++)
                    {
                        var table = infotable.ValueByIndex(n) as sdHashtable;
                        var start = (uint)((int)table["StartRank"] + 1);
                        var end = (uint)((int)table["EndRank"] + 1);
                        if (start <= Singleton<sdWorldHeroesMgr>.Instance.m_Rank && end >= Singleton<sdWorldHeroesMgr>.Instance.m_Rank)
                        {
                            lb_rewardscash.text = table["cash"].ToString();
                            lb_rewardshonour.text = table["honour"].ToString();
                            break;
                        }
                    }
                }
                // The player's own score comes from the Score property: its string value loses its
                // first three characters before parsing, then the player's ladder pet attack is
                // added.
                var table2 = Singleton<sdUICharacter>.Instance.GetProperty("Score");
                if (table2 != null)
                {
                    string score = table2["value"] as string;
                    score = score.Substring(3);
                    rival_score = uint.Parse(score) + GetSelfBattlePetAttack();
                }
                m_lb_my_score.text = rival_score.ToString();
                break;

                
                
            //天梯排行=======================================
            case 1:
                // Shows the player's own ladder rank above the list, with rank 0 again shown as
                // text 6000.
                var rank2 = Singleton<sdWorldHeroesMgr>.Instance.m_Rank == 0 ? EyeLocale.GetLocalText("6000") : Singleton<sdWorldHeroesMgr>.Instance.m_Rank.ToString();
                lb_rank2.text = EyeLocale.GetLocalText("5243") + rank2;


                // One row per ranked entry. Rows are found by name item0, item1 and so on, and
                // only rows missing from the panel are cloned from the template.
                var iCount = Singleton<sdWorldHeroesMgr>.Instance.m_listRank.Count;
                for (int p = 0; p < iCount; p++)
                {

                    GameObject obj = null;
                    var t = panel_rank.FindChild("item" + p);
                    if (t != null)
                    {
                        obj = t.gameObject;
                    }
                    else
                    {
                        obj = Instantiate(rank_template) as GameObject;
                        obj.transform.parent = panel_rank;
                        // Each cloned row sits 150 units below the template's y, so row 3 is
                        // placed at template y - 450 with the template's x.
                        obj.transform.localPosition = new Vector3(rank_template.transform.localPosition.x, rank_template.transform.localPosition.y - 150 * p, 0);
                        obj.transform.localScale = Vector3.one;
                        obj.transform.localRotation = Quaternion.identity;
                    }

                    obj.SetActive(true);
                    // Renaming the row to "item"+p lets the next redraw find and reuse it instead
                    // of cloning again.
                    obj.name = "item" + p;
                    var data = Singleton<sdWorldHeroesMgr>.Instance.m_listRank[p];
                    var name = obj.transform.FindChild("Label_ranklistname").GetComponent<UILabel>();
                    name.color = sdConfDataMgr.Instance().GetMilitaryColor(data.m_BaseInfo.m_MilitaryLevel);
                    name.text = System.Text.Encoding.UTF8.GetString(data.m_BaseInfo.m_Name).Trim('\0');
                    var level = obj.transform.FindChild("Label_ranklistlevel").GetComponent<UILabel>();
                    level.text = "Lv." + data.m_BaseInfo.m_Level;

                    if (p <= 2) // 排名前3，不用显示序数
                    {
                        var label = obj.transform.FindChild("Label_rankindex").gameObject;
                        label.SetActive(false);

                        var sprite_1 = obj.transform.FindChild("Sprite_rankicon").GetComponent<UISprite>();
                        // The top three places use numbered icon sprites: p = 1 (second place)
                        // gets "if-n2" and the frame "if-n2a".
                        sprite_1.spriteName = "if-n" + (p + 1);
                        sprite_1 = obj.transform.FindChild("Sprite_rankframe").GetComponent<UISprite>();
                        sprite_1.spriteName = "if-n" + (p + 1) + "a";
                    }
                    else // 排名4，5，显示序数
                    {
                        var label = obj.transform.FindChild("Label_rankindex").gameObject;
                        label.SetActive(true);
                        var lb = label.GetComponent<UILabel>();
                        // Places from fourth onward hide the medal number and show the 1-based
                        // place through format text 5233, over the shared "if-n4" icon and frame.
                        lb.text = string.Format(EyeLocale.GetLocalText("5233"), (p + 1));

                        var sprite_1 = obj.transform.FindChild("Sprite_rankicon").GetComponent<UISprite>();
                        sprite_1.spriteName = "if-n4";
                        sprite_1 = obj.transform.FindChild("Sprite_rankframe").GetComponent<UISprite>();
                        sprite_1.spriteName = "if-n4a";
                    }



                    var ranklisttitleicon = obj.transform.FindChild("Sprite_ranklisttitleicon").GetComponent<UISprite>();

                    // If the job atlas is not loaded yet, the load starts and the sprite is queued
                    // in lstjobAtlas, where FixedUpdate assigns the atlas once it exists. The
                    // sprite name is set right away in both cases.
                    var jobatlas = sdConfDataMgr.Instance().GetAtlas(data.m_BaseInfo.m_Job.ToString());
                    if (jobatlas != null)
                    {
                        ranklisttitleicon.atlas = jobatlas;
                    }
                    else
                    {
                        sdConfDataMgr.Instance().LoadJobAtlas(data.m_BaseInfo.m_Job, null);
                        JobAtlasInfo temp = new JobAtlasInfo();
                        temp.jobname = data.m_BaseInfo.m_Job.ToString();
                        temp.sprite = ranklisttitleicon;
                        lstjobAtlas.Add(temp);

                    }
                    ranklisttitleicon.spriteName = sdConfDataMgr.Instance().GetJobIcon(data.m_BaseInfo.m_Job, false);

                    var label_cash = obj.transform.FindChild("Label_cash").GetComponent<UILabel>();
                    var label_honour = obj.transform.FindChild("Label_honour").GetComponent<UILabel>();
                    // Same 1-based range lookup as on the challenge tab, keyed by the row's place
                    // p + 1 instead of the player's rank.
                    var infotable = sdConfDataMgr.Instance().GetTable("dmdsskyrankconfig.skyranks");
                    for (var j = 0; j < infotable.Count; j++)
                    {
                        var table = infotable.ValueByIndex(j) as sdHashtable;
                        var start = (uint)((int)table["StartRank"] + 1);
                        var end = (uint)((int)table["EndRank"] + 1);
                        if (start <= (p + 1) && end >= (p + 1))
                        {
                            label_cash.text = table["cash"].ToString();
                            label_honour.text = table["honour"].ToString();
                            break;
                        }
                    }
                    // Builds the row's head picture from the entry's sex, hair style and skin
                    // color.
                    sdConfDataMgr.Instance().SetHeadPic(data.m_BaseInfo.m_Sex, data.m_BaseInfo.m_HairStyle, data.m_BaseInfo.m_SkinColor, obj.transform.FindChild("Sprite_whheadicon").GetComponent<UISprite>());

                }
                break;


                
            //压战报=============================================
            case 2:
                // Records are drawn newest first: row k shows element countPK-1-k, so row 0 holds
                // the last record in the manager's list.
                var countPK = Singleton<sdWorldHeroesMgr>.Instance.m_lstPKRecord.Count;
                int k = 0;
                for (k = 0; k < countPK; k++)
                {
                    var data = Singleton<sdWorldHeroesMgr>.Instance.m_lstPKRecord[countPK - 1 - k];

                    GameObject obj = null;
                    Transform t = panel_pkreport.FindChild("item" + k);
                    if (t != null)
                    {
                        obj = t.gameObject;
                    }
                    else
                    {
                        obj = Instantiate(pkreport_template) as GameObject;
                        obj.transform.parent = panel_pkreport;
                        // New report rows are stacked 75 units apart below the template's y, with
                        // x set to 0.
                        obj.transform.localPosition = new Vector3(0, pkreport_template.transform.localPosition.y - 75 * k, 0);
                        obj.transform.localScale = Vector3.one;
                        obj.transform.localRotation = Quaternion.identity;
                    }
                    obj.SetActive(true);
                    obj.name = "item" + k;
                    var sprite_win = obj.transform.FindChild("Sprite_win").GetComponent<UISprite>();
                    // A result of 0 picks the "sl" sprite, and any other value picks "fl". The
                    // same 0 test chooses the text pair in the switch below.
                    sprite_win.spriteName = (data.m_WarResult == 0) ? "sl" : "fl";

                    // Every report line starts with NGUI's white color tag, then the formatted
                    // time of the fight.
                    var timeStr = "[ffffff]";
                    timeStr += EyeGlobal.GetTime(data.m_WarTime);
                    var label1 = obj.transform.FindChild("Label1").GetComponent<UILabel>();
                    var label2 = obj.transform.FindChild("Label2").GetComponent<UILabel>();
                    var sprite_arrow = obj.transform.FindChild("Sprite_arrow").GetComponent<UISprite>();

                    // Each war type has its own text for a result of 0 and another for other
                    // results. A rank gain (m_Rank > 0) adds an up arrow and text 5839. A rank
                    // loss (m_Rank < 0) adds a down arrow and text 5840 with the value negated, so
                    // -3 is shown as 3.
                    switch ((HeaderProto.ESkyWarType)data.m_WarType)
                    {
                        case HeaderProto.ESkyWarType.SKYWARTYPE_WAR_ATT:
                            if (data.m_WarResult == 0)
                            {
                                if (data.m_Rank > 0)
                                {
                                    timeStr += string.Format(EyeLocale.GetLocalText("6048"), data.m_Name);
                                    string rankStr = string.Format(EyeLocale.GetLocalText("5839"), data.m_Rank);
                                    label1.text = timeStr;
                                    label2.text = rankStr;
                                    sprite_arrow.spriteName = "up1";
                                }
                                else
                                {
                                    timeStr += string.Format(EyeLocale.GetLocalText("6048"), data.m_Name);
                                    label1.text = timeStr;
                                }
                            }
                            else
                            {
                                if (data.m_Rank < 0)
                                {
                                    timeStr += string.Format(EyeLocale.GetLocalText("6050"), data.m_Name);
                                    string rankStr = string.Format(EyeLocale.GetLocalText("5840"), -data.m_Rank);
                                    label1.text = timeStr;
                                    label2.text = rankStr;
                                    sprite_arrow.spriteName = "down1";
                                }
                                else
                                {
                                    timeStr += string.Format(EyeLocale.GetLocalText("6050"), data.m_Name);
                                    label1.text = timeStr;
                                }
                            }
                            break;
                        case HeaderProto.ESkyWarType.SKYWARTYPE_WAR_DEF:
                            if (data.m_WarResult == 0)
                            {
                                if (data.m_Rank > 0)
                                {
                                    timeStr += string.Format(EyeLocale.GetLocalText("6052"), data.m_Name);
                                    string rankStr = string.Format(EyeLocale.GetLocalText("5839"), data.m_Rank);
                                    label1.text = timeStr;
                                    label2.text = rankStr;
                                    sprite_arrow.spriteName = "up1";
                                }
                                else
                                {
                                    timeStr += string.Format(EyeLocale.GetLocalText("6052"), data.m_Name);
                                    label1.text = timeStr;
                                }
                            }
                            else
                            {
                                if (data.m_Rank < 0)
                                {
                                    timeStr += string.Format(EyeLocale.GetLocalText("6054"), data.m_Name);
                                    string rankStr = string.Format(EyeLocale.GetLocalText("5840"), -data.m_Rank);
                                    label1.text = timeStr;
                                    label2.text = rankStr;
                                    sprite_arrow.spriteName = "down1";
                                }
                                else
                                {
                                    timeStr += string.Format(EyeLocale.GetLocalText("6054"), data.m_Name);
                                    label1.text = timeStr;
                                }
                            }
                            break;
                        case HeaderProto.ESkyWarType.SKYWARTYPE_REVENGE_ATT:
                            if (data.m_WarResult == 0)
                            {
                                if (data.m_Rank > 0)
                                {
                                    timeStr += string.Format(EyeLocale.GetLocalText("6056"), data.m_Name);
                                    string rankStr = string.Format(EyeLocale.GetLocalText("5839"), data.m_Rank);
                                    label1.text = timeStr;
                                    label2.text = rankStr;
                                    sprite_arrow.spriteName = "up1";
                                }
                                else
                                {
                                    timeStr += string.Format(EyeLocale.GetLocalText("6056"), data.m_Name);
                                    label1.text = timeStr;
                                }
                            }
                            else
                            {
                                if (data.m_Rank < 0)
                                {
                                    timeStr += string.Format(EyeLocale.GetLocalText("6058"), data.m_Name);
                                    string rankStr = string.Format(EyeLocale.GetLocalText("5840"), -data.m_Rank);
                                    label1.text = timeStr;
                                    label2.text = rankStr;
                                    sprite_arrow.spriteName = "down1";
                                }
                                else
                                {
                                    timeStr += string.Format(EyeLocale.GetLocalText("6058"), data.m_Name);
                                    label1.text = timeStr;
                                }
                            }
                            break;
                        case HeaderProto.ESkyWarType.SKYWARTYPE_REVENGE_DEF:
                            if (data.m_WarResult == 0)
                            {
                                if (data.m_Rank > 0)
                                {
                                    timeStr += string.Format(EyeLocale.GetLocalText("6060"), data.m_Name);
                                    string rankStr = string.Format(EyeLocale.GetLocalText("5839"), data.m_Rank);
                                    label1.text = timeStr;
                                    label2.text = rankStr;
                                    sprite_arrow.spriteName = "up1";
                                }
                                else
                                {
                                    timeStr += string.Format(EyeLocale.GetLocalText("6060"), data.m_Name);
                                    label1.text = timeStr;
                                }
                            }
                            else
                            {
                                if (data.m_Rank < 0)
                                {
                                    timeStr += string.Format(EyeLocale.GetLocalText("6062"), data.m_Name);
                                    string rankStr = string.Format(EyeLocale.GetLocalText("5840"), -data.m_Rank);
                                    label1.text = timeStr;
                                    label2.text = rankStr;
                                    sprite_arrow.spriteName = "down1";
                                }
                                else
                                {
                                    timeStr += string.Format(EyeLocale.GetLocalText("6062"), data.m_Name);
                                    label1.text = timeStr;
                                }
                            }
                            break;
                    }
                    // The rank label and arrow are shown only when the record carries a rank
                    // change.
                    label2.gameObject.SetActive(data.m_Rank != 0);
                    sprite_arrow.gameObject.SetActive(data.m_Rank != 0);
                    if (data.m_Rank != 0)
                    {
                        // Lays the line out left to right: the arrow goes 5 units past the end of
                        // label1, and label2 goes 5 units past the arrow. With label1 at x 10 and
                        // width 200 and an arrow 20 wide, the arrow lands at 215 and label2 at
                        // 240.
                        var temp1 = label1.gameObject.transform.localPosition;

                        var temp2 = label2.gameObject.transform.localPosition;
                        sprite_arrow.gameObject.transform.localPosition = new Vector3(temp1.x + label1.width + 5, temp2.y, temp2.z);

                        var temp3 = sprite_arrow.gameObject.transform.localPosition;
                        label2.gameObject.transform.localPosition = new Vector3(temp3.x + sprite_arrow.width + 5, temp3.y, temp3.z);
                    }

                    var panel_pkreport_frame0 = obj.transform.FindChild("btn_pkreport_revenge").gameObject;
                    panel_pkreport_frame0.SetActive(false);   // 需求改变，需要删除此功能
                }
                // Hides rows left over from a longer earlier list, from the first unused index up
                // to the panel's child count, relying on rows being named item0 onward without
                // gaps.
                for (; k < panel_pkreport.childCount; k++)
                {
                    var obj = panel_pkreport.FindChild("item" + k).gameObject;
                    if (obj != null)
                    {
                        obj.SetActive(false);
                    }

                }
                break;


                
            //剑魔膜拜===============
            case 3:
                // The worship and worship-mark lists are read at the same index, so only as many
                // slots as the shorter list, capped at Max_Worship, are filled.
                var countMarkWS = Singleton<sdWorldHeroesMgr>.Instance.m_listWorshipMark.Count;
                var countWS = Singleton<sdWorldHeroesMgr>.Instance.m_listWorship.Count;
                // Old worship models are destroyed before ShowWorshipAvatar starts loading new
                // ones.
                Clear_Worship();
                ShowWorshipAvatar();
                int l = 0;
                for (l = 0; l < Max_Worship && l < countMarkWS && l < countWS; l++)
                {
                    // The worship config is read by slot index, so row l sets the cost and gain
                    // shown for slot l.
                    var table = sdConfDataMgr.Instance().GetTable("dmdscreatureconfig.skyworships");
                    var t = table[l] as sdHashtable;
                    var infoWS = Singleton<sdWorldHeroesMgr>.Instance.m_listWorship[l];
                    var markWS = Singleton<sdWorldHeroesMgr>.Instance.m_listWorshipMark[l];
                    lb_wsNameLevel[l].color = sdConfDataMgr.Instance().GetMilitaryColor(infoWS.m_BaseInfo.m_MilitaryLevel);
                    lb_wsNameLevel[l].text = System.Text.Encoding.UTF8.GetString(infoWS.m_BaseInfo.m_Name).Trim('\0') + "  Lv." + infoWS.m_BaseInfo.m_Level;
                    lb_wscost[l].text = t["GiftMoney"].ToString();
                    lb_wsget[l].text = t["BuyMoney"].ToString();

                    // Affordability is checked against the BuyMoney value in ordinary money.
                    var worshipCost = uint.Parse(t["BuyMoney"].ToString());
                    bool moneyenough = Singleton<sdUICharacter>.Instance.CheckMoney(HeaderProto.EMoneyType.MONEYTYPE_MONEY, worshipCost);
                    // The button gets the active background "btn_2" and its glow only when the
                    // server marks the slot as worshippable (1) and the player can pay. Otherwise
                    // it gets the dimmed "btn_2d" without glow.
                    if (markWS.m_CanWorship == 1 && moneyenough)
                    {
                        var spriteBg = btn_worship[l].gameObject.transform.FindChild("Background").GetComponent<UISprite>();
                        spriteBg.spriteName = "btn_2";

                        m_worship_effect[l].gameObject.SetActive(true);
                    }
                    else
                    {
                        var spriteBg = btn_worship[l].gameObject.transform.FindChild("Background").GetComponent<UISprite>();
                        spriteBg.spriteName = "btn_2d";
                        m_worship_effect[l].gameObject.SetActive(false);
                    }
                }
                // Slots with no data keep the dimmed look without glow.
                for(; l< Max_Worship; l++)
                {
                    var spriteBg = btn_worship[l].gameObject.transform.FindChild("Background").GetComponent<UISprite>();
                    spriteBg.spriteName = "btn_2d";
                    m_worship_effect[l].gameObject.SetActive(false);

                }

                var info2 = SDNetGlobal.playerList[SDNetGlobal.lastSelectRole];
                // The player's own name and level head the right-hand box. The level comes from
                // the Level property, and the name line is left unchanged if that property is
                // missing.
                Hashtable levelProps = Singleton<sdUICharacter>.Instance.GetProperty("Level");
                if (levelProps != null)
                {
                    lb_wsName.text = info2.mRoleName + "  Lv." + levelProps["value"];
                }
                // Total worship money the manager holds for the player.
                lb_wsRewards.text = Singleton<sdWorldHeroesMgr>.Instance.m_selfWSMoney.ToString();
                break;
            // The exchange tab has no content to draw.
            case 4:
                break;
        }
    }

    /// <summary>
    /// Shows the challenge panel without a new request and restarts the idle animation on rival
    /// models that already have an avatar component.
    /// </summary>
    public void pk_click()
    {
        SetPanelVisible(0);
        Rival_PlayIdle();
    }

    /// <summary>
    /// Calls PlayIdle on each rival holder that already has an sdFriAvatar. Holders without one are
    /// skipped.
    /// </summary>
    void Rival_PlayIdle()
    {
        for (int i = 0; i < Max_Rival; i++)
        {
            var avatar = ui_Avatar[i].GetComponent<sdFriAvatar>();
            if (avatar != null)
                avatar.PlayIdle();
        }
    }
    /// <summary>
    /// Same as Rival_PlayIdle for the three worship holders.
    /// </summary>
    void Worship_PlayIdle()
    {
        for (int i = 0; i < Max_Worship; i++)
        {
            var avatar = ui_wsAvatar[i].GetComponent<sdFriAvatar>();
            if (avatar != null)
                avatar.PlayIdle();
        }
    }

    /// <summary>
    /// Shows the rank panel at once with its old rows and sends the rank request with list code
    /// 1002. The redraw is left to Refresh_Rank, which Awake subscribed to the manager's
    /// RefreshRank event.
    /// </summary>
    public void rank_click()
    {
        SetPanelVisible(1);

        var pInfo = SDNetGlobal.playerList[SDNetGlobal.lastSelectRole];
        sdRankLisrMsg.Send_CS_ROLE_RANK_REQ(pInfo.mDBID, 1002, 0);
    }

    /// <summary>
    /// Shows the report panel and asks the server for battle records. Refresh_pkRecord, subscribed
    /// in Awake, redraws the list.
    /// </summary>
    public void pkreport_click()
    {
        SetPanelVisible(2);
        sdWorldHeroMsg.Send_CS_SKY_RANK_RECORD_REQ();
    }
    /// <summary>
    /// Destroys the current worship models before switching, then requests the worship list with
    /// code 1001. Refresh_Worship, subscribed in Awake, draws the reply.
    /// </summary>
    public void worship_click()
    {
        Clear_Worship();
        SetPanelVisible(3);

        var pInfo = SDNetGlobal.playerList[SDNetGlobal.lastSelectRole];
        sdRankLisrMsg.Send_CS_ROLE_RANK_REQ(pInfo.mDBID, 1001, 0);
    }
    /// <summary>
    /// Shows the exchange tab, which hides all four panels, and calls Refresh(4), which draws
    /// nothing.
    /// </summary>
    public void exchange_click()
    {
        SetPanelVisible(4);
        Refresh(4);
    }

    /// <summary>
    /// Starts building one model per rival slot with data. Each holder stays hidden until its
    /// sdFriAvatar reports that loading finished.
    /// </summary>
    void showRivalAvatar()
    {
        var count = Singleton<sdWorldHeroesMgr>.Instance.m_listRival.Count;
        // The small loading indicator appears only if at least one model will load.
        // ShowAvatarVisible hides it when the last expected slot reports in.
        if (count > 0)
        {
            sdUILoading.ActiveSmallLoadingUI(true, 10f);
        }
        for (var i = 0; i < Max_Rival && i < count; i++)
        {
            ui_Avatar[i].SetActive(false);
            var info = Singleton<sdWorldHeroesMgr>.Instance.m_listRival[i];
            // Rotated 180 degrees about Y so the model faces the viewer.
            ui_Avatar[i].transform.localRotation = Quaternion.Euler(0, 180, 0);
            var skinAsset = ui_Avatar[i].GetComponent<sdFriAvatar>();
            if (skinAsset == null)
                skinAsset = ui_Avatar[i].AddComponent<sdFriAvatar>();

            // Clearing resets the reused component. m_Index carries the slot number (0 to 4) back
            // to ShowAvatarVisible.
            skinAsset.Clear();
            skinAsset.m_Index = i;

            // ShowAvatarVisible removes itself from this event after it fires, so each load adds
            // one handler and removes that same one.
            skinAsset.NotifyOnAllLoadFinished += ShowAvatarVisible;

            var info2 = new sdGameActorCreateInfo(info.m_BaseInfo);
            skinAsset.init(info2);

            // Collects the template ids of the rival's equipment so the model is dressed in the
            // same gear.
            var tids = new uint[info.m_Equip.m_Count];
            for (int j = 0; j < info.m_Equip.m_Count; ++j)
            {
                tids[j] = (uint)info.m_Equip.m_EquipInfo[j].m_TID;
            }

            skinAsset.updateAvatar(tids, (uint)tids.Length);
            skinAsset.RequestEnd();
        }
    }

    /// <summary>
    /// Shared load-finished callback. Indices 10 to 12 are worship slots and 0 to 4 are rival
    /// slots; the callback shows the finished model and detaches itself.
    /// </summary>
    void ShowAvatarVisible(int index)
    {
         // Unity's overloaded == reports a destroyed component as null, so a load that completes
         // after the window is gone returns here.
         if (this == null)
             return;
        //膜拜
        if (index >= 10 && index < Max_Worship + 10)
        {
            index -= 10;
            int countMarkWS = Singleton<sdWorldHeroesMgr>.Instance.m_listWorshipMark.Count;
            int countWS = Singleton<sdWorldHeroesMgr>.Instance.m_listWorship.Count;

            // Hides the loading indicator when the highest expected slot finishes. With two
            // worship entries, slot 1 (callback index 11) turns it off.
            if (index == Max_Worship - 1 || index == countMarkWS - 1|| index== countWS - 1)
            {
                sdUILoading.ActiveSmallLoadingUI(false, 10f);
            }
            
            ui_wsAvatar[index].SetActive(true);
            var skinAsset = ui_wsAvatar[index].GetComponent<sdFriAvatar>();
            if (skinAsset != null)
                skinAsset.NotifyOnAllLoadFinished -= ShowAvatarVisible;
        }
        //排行
        else if (index >= 0 && index < Max_Rival)
        {
            var count = Singleton<sdWorldHeroesMgr>.Instance.m_listRival.Count;
            // For rivals, the indicator turns off when the last filled slot or slot 4 finishes.
            // With 3 rivals, slot 2 turns it off.
            if (index == count - 1 || index == Max_Rival -1)
            {
                sdUILoading.ActiveSmallLoadingUI(false, 10f);
            }
            ui_Avatar[index].SetActive(true);
            var skinAsset = ui_Avatar[index].GetComponent<sdFriAvatar>();
            if (skinAsset != null)
                skinAsset.NotifyOnAllLoadFinished -= ShowAvatarVisible;
        }	
    }

    /// <summary>
    /// Worship counterpart of showRivalAvatar. It also records each shown player's database id in
    /// m_WsDBID.
    /// </summary>
    void ShowWorshipAvatar()
    {
        var count1 = Singleton<sdWorldHeroesMgr>.Instance.m_listWorshipMark.Count;
        var count2 = Singleton<sdWorldHeroesMgr>.Instance.m_listWorship.Count;

        if (count1 > 0 && count2 > 0)
        {
            sdUILoading.ActiveSmallLoadingUI(true, 10f);
        }
        for (var i = 0; i < Max_Worship && i < count1 && i < count2; i++)
        {
            var info = Singleton<sdWorldHeroesMgr>.Instance.m_listWorship[i];
            m_WsDBID[i] = info.m_BaseInfo.m_DBID;

            ui_wsAvatar[i].SetActive(false);
            ui_wsAvatar[i].transform.localRotation = Quaternion.Euler(0, 180, 0);
            var skinAsset = ui_wsAvatar[i].GetComponent<sdFriAvatar>();
            if (skinAsset == null)
                skinAsset = ui_wsAvatar[i].AddComponent<sdFriAvatar>();

            skinAsset.Clear();
            // The offset of 10 keeps worship slots apart from rival slots in ShowAvatarVisible:
            // slot 2 reports as 12.
            skinAsset.m_Index = i + 10;

            skinAsset.NotifyOnAllLoadFinished += ShowAvatarVisible;

            
            var info2 = new sdGameActorCreateInfo(info.m_BaseInfo);
            skinAsset.init(info2);

            var tids = new uint[info.m_Equip.m_Count];
            for (int j = 0; j < info.m_Equip.m_Count; ++j)
            {
                tids[j] = (uint)info.m_Equip.m_EquipInfo[j].m_TID;
            }

            // Passes the equipment count from the record itself, which equals the array length
            // built above.
            skinAsset.updateAvatar(tids, info.m_Equip.m_Count);
            skinAsset.RequestEnd();
        }
    }

    /// <summary>
    /// This handler and the three after it are hooked to manager events in Awake. Each redraws its
    /// tab whether or not that tab is the one shown.
    /// </summary>
    void Refresh_Rival()
    {
        if (this == null) return;
        Refresh(0);
    }

    void Refresh_pkRecord()
    {
        if (this == null) return;
        Refresh(2);
    }

    void Refresh_Worship()
    {
        if (this == null) return;
        Refresh(3);
    }

    void Refresh_Rank()
    {
        if (this == null) return;
        Refresh(1);
    }

    /// <summary>
    /// Redraws the exchange tab. The notify state argument is not read.
    /// </summary>
    void Refresh_Shop(HeaderProto.ENotifyState state)
    {
        if (this == null) return;
        Refresh(4);
    }

    /// <summary>
    /// Draws the remaining challenge attempts and toggles the buy button.
    /// </summary>
    void Refresh_BuytTime()
    {
        if (this == null) return;
        if (Singleton<sdWorldHeroesMgr>.Instance.m_pkTimes > 0)
        {
            lb_pkTimes.text = "[d6d6d6]" + EyeLocale.GetLocalText("3094") + Singleton<sdWorldHeroesMgr>.Instance.m_pkTimes + EyeLocale.GetLocalText("3095");
        }
        else
        {
            // With no attempts left, the count is wrapped in NGUI color tags so it shows in red
            // between grey text.
            lb_pkTimes.text = "[d6d6d6]" + EyeLocale.GetLocalText("3094") + "：[ff0000]" + Singleton<sdWorldHeroesMgr>.Instance.m_pkTimes + "[d6d6d6]" + EyeLocale.GetLocalText("3095");
        }
        // The buy button appears only while the manager reports purchases left.
        btn_buypkTime.SetActive(Singleton<sdWorldHeroesMgr>.Instance.m_buypkTimes > 0);
    }
    /// <summary>
    /// Assigns atlases to rank-list icons queued by Refresh case 1 once the atlas is available, and
    /// drops each entry as soon as it is served.
    /// </summary>
    void FixedUpdate()
    {
        int i = 0;
        while (i < lstjobAtlas.Count)
        {
            var atlas = sdConfDataMgr.Instance().GetAtlas(lstjobAtlas[i].jobname);
            if (atlas != null)
            {
                lstjobAtlas[i].sprite.atlas = atlas;
                // RemoveAt shifts the next entry into index i, so i advances only when nothing was
                // removed.
                lstjobAtlas.RemoveAt(i);
            }
            else
            {
                i++;
            }

        }

    }

    /// <summary>
    /// Destroys every child under each rival holder so a new model can be built there.
    /// </summary>
    public void Clear_Rival()
    {
        for (var i = 0; i < Max_Rival; i++)
        {
            for (int j = 0; j < ui_Avatar[i].transform.childCount; j++)
            {
                var t = ui_Avatar[i].transform.GetChild(j);
                if (t != null)
                {
                    // Unity's Destroy takes effect at the end of the frame, so the DetachChildren
                    // call below takes the dying objects off the holder at once.
                    Destroy(t.gameObject);
                }
            }
            ui_Avatar[i].transform.DetachChildren();
        }
    }

    void Clear_Worship()
    {
        for (var i = 0; i < Max_Worship; i++)
        {
            for (int j = 0; j < ui_wsAvatar[i].transform.childCount; j++)
            {
                var t = ui_wsAvatar[i].transform.GetChild(j);
                if (t != null)
                {
                    Destroy(t.gameObject);
                }
            }
            ui_wsAvatar[i].transform.DetachChildren();	// 膜拜结束后把Grid下所有子的都Detach一下。
        }
    }

    /// <summary>
    /// Records the tab and activates only its panel. Indices outside 0 to 3 leave every panel
    /// inactive.
    /// </summary>
    void SetPanelVisible(int nTab)
    {
        m_nTab = nTab;
        for (var i = 0; i < Max_Tab; i++)
        {
            m_panel[i].SetActive(nTab == i);
        }
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void Reset()
    {
        Refresh(m_nTab);
    }

    /// <summary>
    /// Updates only the player's rank and the rival rank labels, without reloading names, scores or
    /// models.
    /// </summary>
    void Rank_Change()
    {
        if (this == null) return;
        lb_rank.text = string.Format(EyeLocale.GetLocalText("5243")) + (Singleton<sdWorldHeroesMgr>.Instance.m_Rank == 0 ? string.Format(EyeLocale.GetLocalText("6000")) : Singleton<sdWorldHeroesMgr>.Instance.m_Rank.ToString());
        // 挑战排行
        var count = Singleton<sdWorldHeroesMgr>.Instance.m_listRival.Count;
        int i = 0;
        for (i = 0; i < Max_Rival && i < count; i++)
        {
            var data = Singleton<sdWorldHeroesMgr>.Instance.m_listRival[i];
            lb_rivalRank[i].text = string.Format(EyeLocale.GetLocalText("5242")) + data.m_SkyRank.m_Rank;
        }
        // Slots beyond the rival count get empty rank text, matching the blanking in Refresh case
        // 0.
        for (; i < Max_Rival; i++)
        {
            lb_rivalRank[i].text = string.Empty;
        }
    }

    //获取自己参加排行的宠物总攻击力
    private uint GetSelfBattlePetAttack()
    {
        // Sums the total attack of the pets in the player's ladder deck.
        var deck = Singleton<sdNewPetMgr>.Instance.Get_using_deck(HeaderProto.EBATTLE_PET_BOOK_TYPE.PET_BOOK_SKYRANK);
        //计算宠物分数
        uint rival_score = 0;
        // Reads six deck slots. A slot whose key gives no pet info adds nothing, so two filled
        // slots at 300 and 450 give 750.
        for (int i = 0; i < 6; i++)
        {
            var key = deck._slot[i];
            var ret = Singleton<sdNewPetMgr>.Instance.GetPetInfo(key);
            if (ret != null)
            {
                rival_score += (uint)ret.TotalAttack;
            }
        }
        return rival_score;
    }

    //获取挑战玩家“宠物总攻击力“（Index从0开始）
    private uint GetRivalBattlePetAttack(int index)
    {
        // Sums the total attack of one rival's battle pets. An index outside the rival list gives
        // 0.
        uint rival_score = 0;
        if (index >= 0 && index < Singleton<sdWorldHeroesMgr>.Instance.m_listRival.Count)
        {
            var rival = Singleton<sdWorldHeroesMgr>.Instance.m_listRival[index];
            // Only the first m_PetCnt entries of the pet array are counted.
            for (int i = 0; i < rival.m_BattlePets.m_PetCnt; i++)
            {
                rival_score += (uint)rival.m_BattlePets.m_Pets[i].m_TotalAttack;
            }
        }
        return rival_score;
    }
}
