/*
 * Drives the detail window of one guild party: its seat slots, a scrolling log of sauce additions
 * with the EP each gave, an EP summary, and a countdown of remaining party time. m_partyUid picks
 * the party out of sdGuildManager.m_lstParty. ShowAddSauce stores that uid and rebuilds the view,
 * and Refresh (on the manager's RefreshParty event) and AddSauceAck rerun it with the stored uid.
 * AddSauce checks the per-type cap and the cost from the dmdsguildconfig.guildparty table before
 * asking for confirmation. NotifyGuildMember posts an invitation to guild chat at most once per 30
 * seconds, and Update redraws the countdown once a second.
 */
using UnityEngine;
using System.Text;

public class sdGuildPartyDetail : MonoBehaviour
{
    /// <summary>
    /// Child panel holding the "left" group (timer, log scroll view, cook name) and the "right"
    /// group (seat slots and buttons).
    /// </summary>
    private GameObject addSaucePanel;
    private UILabel lb_time;
    /// <summary>
    /// Seconds accumulated since the last countdown redraw. OnEnable resets it.
    /// </summary>
    private float m_deltaTime;

    /// <summary>
    /// Full-window cover sprite used for the fade-in. Awake hides it, and OnOpen(true) or FadeIn
    /// shows it.
    /// </summary>
    private UISprite sprite_cover;

    /// <summary>
    /// -1 means no party is selected. Only ShowAddSauce sets it, and only when the uid is found in
    /// the party list.
    /// </summary>
    private int m_partyUid = -1;
    /// <summary>
    /// Party length in seconds. The default is 15*60 = 900, and Awake overwrites it from config.
    /// </summary>
    private int m_partyTime = 15 * 60;
    /// <summary>
    /// Starts at -30 so the first invitation always passes the 30-second check, since unscaledTime
    /// - (-30) is at least 30.
    /// </summary>
    private float m_lastNotifyTime = -30.0f;

    private void Awake()
    {
        // The window is found by its instantiated clone name. The lookups below expect the
        // prefab's child layout under it.
        GameObject go = GameObject.Find("GuildPartyDetail(Clone)");
        addSaucePanel = go.transform.FindChild("addSaucePanel").gameObject;

        GameObject btn_addprice = addSaucePanel.transform.FindChild("right").FindChild("addsauce").gameObject;
        UIEventListener.Get(btn_addprice).onClick = AddSauce;
        GameObject btn_close = go.transform.FindChild("FullscreenFrame").FindChild("btn_close").gameObject;
        UIEventListener.Get(btn_close).onClick = CloseWnd;

        Singleton<sdGuildManager>.Instance.RefreshParty += Refresh;

        GameObject btn_invite = addSaucePanel.transform.FindChild("right").FindChild("btn_Invite").gameObject;
        UIEventListener.Get(btn_invite).onClick = NotifyGuildMember;        

        lb_time = addSaucePanel.transform.FindChild("left").FindChild("Label_time").GetComponent<UILabel>();

        sprite_cover = go.transform.FindChild("Sprite_cover").GetComponent<UISprite>();
        sprite_cover.gameObject.SetActive(false);

        // int.Parse throws if the guildpartytime config value is not a plain integer.
        m_partyTime = int.Parse(ConfigTxtMgr.get_value("guildpartytime"));
    }

    public void OnOpen(bool bFadeIn)
    {
        // The null check lets this run before Awake has assigned the cover. Alpha is reset to 1,
        // and the cover is shown only when bFadeIn is true.
        if (sprite_cover != null)
        {
            sprite_cover.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            sprite_cover.gameObject.SetActive(bFadeIn);
        }
    }

    public void FadeIn()
    {
        // sdGuildPartyHoldWnd.Update calls this when its fade-out timer ends. The cover is shown
        // and then handed to the tween player.
        sprite_cover.gameObject.SetActive(true);
        Singleton<sdUICharacter>.Instance.OnPlayTweenAnimation(sprite_cover.gameObject);
    }

    public void CloseWnd(GameObject obj)
    {
        // Hides both this window and the guild main window. ShowAddSauce also calls this with a
        // null obj when the party is no longer listed.
        Singleton<sdUICharacter>.Instance.ShowGuildPartyDetail(false);
        Singleton<sdUICharacter>.Instance.ShowGuildMainWnd(false);
    }

    private void AddSauce(GameObject obj)
    {
        // Linear search for the displayed party. With no match nothing happens. With a match but
        // no config entry for its type, nothing is shown either, but the loop still stops.
        for (int i = 0; i < Singleton<sdGuildManager>.Instance.m_lstParty.Count; i++)
        {
            stParty p = Singleton<sdGuildManager>.Instance.m_lstParty[i];
            if (p.party.m_UID == m_partyUid)
            {
                sdHashtable guildPartyList = sdConfDataMgr.Instance().GetTable("dmdsguildconfig.guildparty");
                if (guildPartyList.ContainsKey((int)p.party.m_PartyType))
                {
                    sdHashtable guildPartyInfo = guildPartyList[(int)p.party.m_PartyType] as sdHashtable;
                    int maxAddSauceCount = (int)guildPartyInfo["MaxAddSauceCount"]; // 最大加边次数
                    int totalAddSauceCount = 0;
                    // Sums the sauce counts of the first m_Count participants. For example, counts
                    // 1, 0 and 2 against a MaxAddSauceCount of 3 give 3 >= 3, so the limit message
                    // shows and no request is made.
                    for (int j = 0; j < p.party.m_Count; j++)
                    {
                        totalAddSauceCount += p.party.m_Participants[j].m_AddedSauce;
                    }
                    if (totalAddSauceCount >= maxAddSauceCount)
                    {
                        Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5897"));
                    }
                    else
                    {
                        HeaderProto.EMoneyType addCost = (HeaderProto.EMoneyType)(int)guildPartyInfo["AddSauceCostType"];
                        int addCostNum = (int)guildPartyInfo["AddSauceCostNum"];
                        // When funds are short, the plain-money type shows a message and the cash
                        // type offers a recharge. Any other currency type does nothing.
                        if (!Singleton<sdUICharacter>.Instance.CheckMoney(addCost, (uint)addCostNum))
                        {
                            switch (addCost)
                            {
                                case HeaderProto.EMoneyType.MONEYTYPE_MONEY:
                                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5451"));
                                    break;
                                case HeaderProto.EMoneyType.MONEYTYPE_CASH:
                                    Singleton<sdUICharacter>.Instance.ShowReChargeOkCanel();
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            // The confirmation text is a fixed lead-in, the cost number, a
                            // currency word chosen by type (none for other types), and a text
                            // formatted with SauceAddEP. OK calls ConfirmAddSauce.
                            string str = EyeLocale.GetLocalText("5452") + addCostNum.ToString();
                            switch (addCost)
                            {
                                case HeaderProto.EMoneyType.MONEYTYPE_CASH:
                                    str += EyeLocale.GetLocalText("5453");
                                    break;
                                case HeaderProto.EMoneyType.MONEYTYPE_MONEY:
                                    str += EyeLocale.GetLocalText("5454");
                                    break;
                                default:
                                    break;
                            }
                            str += string.Format(EyeLocale.GetLocalText("5455"), guildPartyInfo["SauceAddEP"]);
                            Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(str, ConfirmAddSauce, null, 0, -710);
                        }
                    }
                }
                break;
            }
        }
    }

    private void ConfirmAddSauce()
    {
        // Uses the uid stored at click time's current view, so the request targets whichever party
        // the window shows when OK is pressed.
        sdGuildMsg.Send_CS_GUILD_PARTY_ADDSAUCE_REQ(m_partyUid);
    }

    public void AddSauceAck()
    {
        // Redraws from the stored uid only while the panel is visible.
        if (addSaucePanel.activeSelf)
            ShowAddSauce(m_partyUid);
    }

    private void NotifyGuildMember(GameObject obj)
    {
        // Cooldown example: with the last send at 100.0 and a click at 129.5, 30 - 29.5 = 0.5
        // truncates to 0. The clamp then shows 1, so the message never says 0 seconds.
        if (Time.unscaledTime - m_lastNotifyTime < 30.0f)
        {
            int time = (int)(30.0f - (Time.unscaledTime - m_lastNotifyTime));
            if (time <= 0)
                time = 1;
            Singleton<sdUICharacter>.Instance.ShowMsgLine(time.ToString() + EyeLocale.GetLocalText("5323") + sdConfDataMgr.Instance().GetShowStr("guildinvate"));
            return;
        }
        // The timestamp is set before the party search, so the cooldown starts even if no matching
        // party or config entry is found.
        m_lastNotifyTime = Time.unscaledTime;
        for (int i = 0; i < Singleton<sdGuildManager>.Instance.m_lstParty.Count; i++)
        {
            stParty p = Singleton<sdGuildManager>.Instance.m_lstParty[i];
            if (p.party.m_UID == m_partyUid)
            {
                sdHashtable guildPartyList = sdConfDataMgr.Instance().GetTable("dmdsguildconfig.guildparty");
                if (guildPartyList.ContainsKey((int)p.party.m_PartyType))
                {
                    sdHashtable guildPartyInfo = guildPartyList[(int)p.party.m_PartyType] as sdHashtable;
                    string str = null;
                    // If the local player is the sponsor, the text uses the selected role's name.
                    // Otherwise it uses the sponsor participant's name and also passes
                    // MaxParticipants to the format.
                    if (p.bSponsor)
                    {
                         sdPlayerInfo p_pinfo = SDNetGlobal.playerList[SDNetGlobal.lastSelectRole];
                         str = string.Format(EyeLocale.GetLocalText("5457"), p_pinfo.mRoleName, guildPartyInfo["Name"]); 
                    }
                    else
                    {
                        // Names arrive as fixed-size UTF-8 byte buffers. Trim(new char[1]) strips
                        // the '\0' padding from both ends.
                        string sponsor = Encoding.UTF8.GetString(p.party.m_Participants[p.party.m_Sponsor].m_Name).Trim(new char[1]);
                        str = string.Format(EyeLocale.GetLocalText("5456"), sponsor, guildPartyInfo["Name"], guildPartyInfo["MaxParticipants"]);
                    }
                    Singleton<sdChatMgr>.Instance.MainCharSendChat(HeaderProto.EChatType.CHAT_TYPE_GUILD, str, HeaderProto.EChatDataType.CHAT_DATA_TYPE_GUILDPARTY);
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5458"));
                }
                break;
            }
        }
    }

    public void Refresh()
    {
        // Unity's overloaded == makes "this" compare equal to null after the object is destroyed,
        // so a late event does nothing. An inactive window is also skipped.
        if (null == this || !this.gameObject.activeSelf)
            return;

        ShowAddSauce(m_partyUid);
    }

    public void ShowAddSauce(int uid)
    {
        if (this == null)
            return;

        // Stays false when the uid is not in the list. The window then closes and m_partyUid is
        // reset to -1.
        bool bShow = false;
        for (int i = 0; i < Singleton<sdGuildManager>.Instance.m_lstParty.Count; i++)
        {
            stParty p = Singleton<sdGuildManager>.Instance.m_lstParty[i];
            if (uid == p.party.m_UID)
            {
                bShow = true;
                m_partyUid = uid;
                
                GameObject right = addSaucePanel.transform.FindChild("right").gameObject;
                UnityEngine.Transform scrollView = addSaucePanel.transform.FindChild("left").FindChild("Scroll View");
                // item0 is the template row that extra log rows are cloned from.
                GameObject addedItem = scrollView.FindChild("item0").gameObject;

                sdHashtable guildPartyList = sdConfDataMgr.Instance().GetTable("dmdsguildconfig.guildparty");
                if (!guildPartyList.ContainsKey((int)p.party.m_PartyType))
                {
                    // A party type missing from config returns early. The view stays unchanged,
                    // and since bShow is already true the window does not close.
                    return;
                }

                sdHashtable guildPartyInfo = guildPartyList[(int)p.party.m_PartyType] as sdHashtable;
                int addPrice = (int)guildPartyInfo["SauceAddEP"]; // 加边增加点
                int baseParticipantEP = (int)guildPartyInfo["ParticipantBaseEP"];
                int baseSponsorEP = (int)guildPartyInfo["SponsorBaseEP"];

                // Maps participant order to slot objects charN. Type T1 uses slots 0, 2, 3 and 5
                // and hides char1 and char4, so its third participant lands in char3. Type T2 uses
                // all six slots.
                int[] arrayIndex = null;
                UISprite typeSprite = addSaucePanel.transform.FindChild("right").FindChild("Sprite_type").GetComponent<UISprite>();

                switch (p.party.m_PartyType)
                {
                    case (int)HeaderProto.EGuildParty.GuildParty_T1:
                        arrayIndex = new int[] { 0, 2, 3, 5 };
                        UnityEngine.Transform tem_transform = right.transform.FindChild("char1");
                        tem_transform.gameObject.SetActive(false);
                        tem_transform = right.transform.FindChild("char4");
                        tem_transform.gameObject.SetActive(false);
                        typeSprite.spriteName = "dc3";
                        break;
                    case (int)HeaderProto.EGuildParty.GuildParty_T2:
                        arrayIndex = new int[] { 0, 1, 2, 3, 4, 5 };
                        typeSprite.spriteName = "dc2";
                        break;
                }
                
                if (arrayIndex == null)
                {
                    // For any other party type no slot or label is updated. The search then
                    // continues with later list entries instead of breaking.
                    Debug.LogWarning("(VALLELIA)sdGuildPartyDetail:ShowAddSauce.arrayIndex is null");
                }
                else
                {
                    // 设置边值
                    int i_participants = 0;
                    int j_scrollview = 0;
                    int itemCount = scrollView.childCount;
                    int addTotalPrice = 0;
                    // Expects m_Count to be at most arrayIndex.Length (4 or 6), because each
                    // participant indexes arrayIndex.
                    for (; i_participants < p.party.m_Count; i_participants++)
                    {
                        UnityEngine.Transform tem_transform = right.transform.FindChild("char" + arrayIndex[i_participants]);
                        UnityEngine.GameObject addSprite = tem_transform.FindChild("Sprite_add").gameObject;
                        addSprite.SetActive(false);
                        tem_transform.gameObject.SetActive(true);
                        UILabel nameLabel = tem_transform.FindChild("Label_name").GetComponent<UILabel>();
                        nameLabel.text = Encoding.UTF8.GetString(p.party.m_Participants[i_participants].m_Name).Trim(new char[1]);
                        UISprite hairSprite = tem_transform.FindChild("ShowPlayer").GetComponent<UISprite>();
                        sdConfDataMgr.Instance().SetHeadPic(
                            p.party.m_Participants[i_participants].m_Sex,
                            p.party.m_Participants[i_participants].m_HairStyle,
                            p.party.m_Participants[i_participants].m_HairColor,
                            hairSprite);
                        // 设置加边记录
                        if (p.party.m_Participants[i_participants].m_AddedSauce > 0)
                        {
                            GameObject go_add = null;
                            // An existing row named itemN is reused. Otherwise the template is
                            // cloned and placed 50 units lower per row, so row 2 sits 100 below
                            // item0.
                            UnityEngine.Transform t_add = scrollView.FindChild("item" + j_scrollview.ToString());
                            if (t_add != null)
                            {
                                go_add = t_add.gameObject;
                            }
                            else
                            {
                                go_add = GameObject.Instantiate(addedItem) as GameObject;
                                go_add.transform.parent = scrollView;
                                go_add.transform.localPosition = new Vector3(addedItem.transform.localPosition.x,
                                    addedItem.transform.localPosition.y - 50 * j_scrollview, addedItem.transform.localPosition.z);
                                go_add.transform.localScale = Vector3.one;
                                go_add.transform.localRotation = Quaternion.identity;
                            }
                            go_add.name = "item" + j_scrollview.ToString();
                            go_add.SetActive(true);
                            UILabel tem_label = go_add.GetComponent<UILabel>();
                            // For example, 2 sauces with SauceAddEP 10 give a row showing 20, and
                            // 20 is added to the total.
                            addTotalPrice += p.party.m_Participants[i_participants].m_AddedSauce * addPrice;
                            tem_label.text = string.Format(EyeLocale.GetLocalText("5459"), nameLabel.text, p.party.m_Participants[i_participants].m_AddedSauce, p.party.m_Participants[i_participants].m_AddedSauce * addPrice);
                            j_scrollview++;
                        }
                    }
                    // Seats from m_Count up to the slot count are shown empty: the add sprite is
                    // visible, the name is cleared and the head picture's atlas is removed.
                    for (; i_participants < arrayIndex.Length; i_participants++)
                    {
                        UnityEngine.Transform tem_transform = right.transform.FindChild("char" + arrayIndex[i_participants]);
                        UnityEngine.GameObject addSprite = tem_transform.FindChild("Sprite_add").gameObject;
                        addSprite.SetActive(true);
                        UILabel nameLabel = tem_transform.FindChild("Label_name").GetComponent<UILabel>();
                        nameLabel.text = string.Empty;
                        UISprite hairSprite = tem_transform.FindChild("ShowPlayer").GetComponent<UISprite>();
                        hairSprite.spriteName = string.Empty;
                        hairSprite.atlas = null;
                    }
                    // Hides rows left over from an earlier, longer log. itemCount was read before
                    // any cloning, and every newly cloned row has an index below j_scrollview
                    // anyway.
                    for (; j_scrollview < itemCount; j_scrollview++)
                    {
                        UnityEngine.Transform t_add = scrollView.FindChild("item" + j_scrollview.ToString());
                        if (t_add != null)
                        {
                            t_add.gameObject.SetActive(false);
                        }
                    }
                    // This lookup goes through this component's own transform, not the clone found
                    // in Awake, so the script is expected to sit on the window root.
                    UILabel ll_desc = transform.FindChild("FullscreenFrame").FindChild("Label_addbaseep").GetComponent<UILabel>();
                    if (p.bSponsor)
                    {
                        // The sponsor and the participant get different base EP plus the same
                        // sauce total. For example, SponsorBaseEP 100 + 20 shows 120.
                        ll_desc.text = string.Format(EyeLocale.GetLocalText("5460"), (baseSponsorEP + addTotalPrice).ToString());
                    }
                    else
                    {
                        ll_desc.text = string.Format(EyeLocale.GetLocalText("5461"), (baseParticipantEP + addTotalPrice).ToString());
                    }
                    // Redraws the countdown immediately instead of waiting up to a second for
                    // Update.
                    RefreshTime();
                    break;
                }
            }
        }
        if (!bShow)
        {
            CloseWnd(null);
            m_partyUid = -1;
        }
    }

    // Use this for initialization
    void Start()
    {
        // On first activation both OnEnable and Start run this. Until ShowAddSauce sets a uid, no
        // party matches and the label keeps its current text.
        Init_CookName();
    }

    void OnEnable()
    {
        // Restarts the one-second countdown accumulator each time the window is enabled.
        m_deltaTime = 0;
        Init_CookName();
    }

    private void RefreshTime()
    {
        bool bFind = false;
        for (int i = 0; i < Singleton<sdGuildManager>.Instance.m_lstParty.Count; i++)
        {
            stParty p = Singleton<sdGuildManager>.Instance.m_lstParty[i];
            if (m_partyUid == p.party.m_UID)
            {
                string str = EyeLocale.GetLocalText("5898");
                // Current server time is the server begin time plus elapsed time. Both it and the
                // party start are converted the same way before subtracting.
                System.DateTime playerTime = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(Singleton<sdGlobalDatabase>.Instance.ServerBeginTime + Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime);
                System.DateTime guildTime = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(p.party.m_StartTime);
                System.TimeSpan actualStartTime = playerTime - guildTime;         
                // Remaining = party length - time since start. For example, 900 s minus 8 min 5 s
                // leaves 6:55, which shows as "06:55". Only the Minutes and Seconds components are
                // used, so hours are not shown. A negative remainder makes both components zero or
                // negative, giving "00:00".
                System.TimeSpan surplusTime = new System.TimeSpan(0, 0, m_partyTime) - actualStartTime;
                if (surplusTime.Minutes >= 10)
                {
                    str = str + surplusTime.Minutes.ToString() + ":";
                }
                else if (surplusTime.Minutes > 0)
                {
                    str = str + "0" + surplusTime.Minutes.ToString() + ":";
                }
                else
                {
                    str += "00:";
                }
                if (surplusTime.Seconds >= 10)
                {
                    str += surplusTime.Seconds.ToString();
                }
                else if (surplusTime.Seconds > 0)
                {
                    str = str + "0" + surplusTime.Seconds.ToString();
                }
                else
                {
                    str += "00";
                }
                lb_time.text = str;
                bFind = true;
                break;
            }
        }
        if (!bFind)
        {
            // With no matching party the timer label is cleared.
            lb_time.text = string.Empty;
        }
    }

    // Update is called once per frame
    void Update()
    {
        m_deltaTime += Time.deltaTime;
        if (m_deltaTime >= 1.0f)
        {
            // Subtracting 1 instead of resetting keeps the remainder. After a 2.5 s frame one
            // redraw happens, 1.5 s remains, and the next frame redraws again.
            m_deltaTime -= 1.0f;
            RefreshTime();
        }
    }

    private void Init_CookName()
    {
        UILabel tem_label = addSaucePanel.transform.FindChild("left").FindChild("Sprite").FindChild("lb_CookName").GetComponent<UILabel>();
        // This check only covers a missing UILabel component on the found object.
        if (null == tem_label)
        {
            return;
        }
        for (int i = 0; i < Singleton<sdGuildManager>.Instance.m_lstParty.Count; i++)
        {
            stParty p = Singleton<sdGuildManager>.Instance.m_lstParty[i];
            if (p.party.m_UID == m_partyUid)
            {
                sdHashtable guildPartyList = sdConfDataMgr.Instance().GetTable("dmdsguildconfig.guildparty");
                if (guildPartyList.ContainsKey((int)p.party.m_PartyType))
                {
                    sdHashtable guildPartyInfo = guildPartyList[(int)p.party.m_PartyType] as sdHashtable;
                    string strName = (string)(guildPartyInfo["Name"] );
                    tem_label.text = strName;
                    // The loop stops only when the config entry exists. A matching party with an
                    // unknown type keeps the search going.
                    break;
                }
            }
        }

    }
}
