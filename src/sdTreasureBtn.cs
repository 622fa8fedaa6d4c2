/*
 * One card on the result reward screen. Normal cards (any group but 1) are revealed by ShowItem,
 * which takes the next reward from sdUICharacter and counts picks in the shared selectTreasure
 * counter. Premium cards (group 1) go through the static state in sdJiesuanWnd_secPanel and a
 * server request instead. OnChangeBg shows a normal card's face, sends the chosen card's pick and
 * after one second reveals its siblings. OnChangeBg_premium does the same reveal and, for the
 * player's own premium card, opens the others.
 */
using UnityEngine;
using AssemblyCSharp;


internal class sdTreasureBtn : MonoBehaviour {
    
    /// <summary>
    /// Group 1 marks a premium card; every other value is handled as a normal card.
    /// </summary>
    public int m_Group_id = 0;
    public GameObject itemIcon;
    public GameObject m_effect_flip;
    public GameObject m_effect_choice;
    public UISprite m_sp_card_bg;
    public UISprite m_sp_CostType;
    public UILabel m_lb_Cost;
    /// <summary>
    /// Reward set by ShowItem; until then it is null and OnChangeBg plays only the flip visuals.
    /// </summary>
    TreasureInfo T_info = null;
    /// <summary>
    /// Set only on the card the player clicked, so only that card sends the open requests in
    /// OnChangeBg.
    /// </summary>
    bool m_Is_my_choice = false;
    /// <summary>
    /// Lets ShowItem count and reveal a card at most once, even when Open_all_normal_card calls it
    /// again.
    /// </summary>
    private bool m_hasPlay = false;

    int m_cost = 0;
    int m_item_id = 0;
    int m_cnt = 0;
    /// <summary>
    /// Guards flip; set_info clears it, so a card can flip again after new data.
    /// </summary>
    bool m_isFlip = false;

    public void set_info(int _item_id, int _cnt, byte _costType, int _cost, string _img)
    {
        m_cost = _cost;
        m_cnt = _cnt;
        m_item_id = _item_id;
        m_isFlip = false;

        // _img is "atlas;sprite": the part before the first ';' picks the atlas and the next part
        // the sprite, so a non-empty value without ';' throws on index 1. An empty value keeps the
        // current background.
        if (_img == string.Empty)
        {
            if (EyeUtil.m_isLog) Debug.LogWarning("treasureBtn img is null ");
        }
        else
        {
            string[] tex_path_n_name = _img.Split(';');
            sdConfDataMgr.Instance().Set_result_wnd_atlas(m_sp_card_bg,tex_path_n_name[0]);
            m_sp_card_bg.spriteName = tex_path_n_name[1];
        }
        m_lb_Cost.text = _cost.ToString();

    }

    public void flip_auto()
    {
        flip(m_item_id, m_cnt);
    }

    /// <summary>
    /// Shows the given item with its count and, when the config knows it, its name, then starts
    /// every TweenScale on this object and plays the turn sound.
    /// </summary>
    public void flip(int _item_id, int _cnt) {
        if (m_isFlip) return;
        m_isFlip = true;

        itemIcon.GetComponent<sdItemIcon>().SetInfo_by_Tid(_item_id, PanelType.Panel_Treasure);
        itemIcon.GetComponent<sdItemIcon>().SetCountNum(_cnt);

        sdItemProperty CurItem = sdConfDataMgr.Instance().GetItemById(_item_id);
        if (CurItem != null)
        {
            itemIcon.transform.FindChild("name").GetComponent<UILabel>().text = CurItem.ShowName;
        }


        TweenScale[] scales = GetComponents<TweenScale>();
        foreach (TweenScale t in scales)
        {
            t.enabled = true;
        }
        Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_3/turn_card.wav", 1.0f);
    }

    // Use this for initialization
    void Awake()
    {
        // Always uses this object's own UISprite, replacing any background set in the inspector.
        m_sp_card_bg = gameObject.GetComponent<UISprite>();
    }

    void OnClick()
    {
        if (m_Group_id == 1)
        {
            OnClick_premium_card();
            return;
        }
        // Normal picks stop once selectTreasure reaches fightScore, e.g. with fightScore 2 clicks
        // are taken only while the counter is 0 or 1.
        if (Singleton<sdUICharacter>.Instance.selectTreasure >= Singleton<sdUICharacter>.Instance.fightScore)
        {
            return;
        }
        m_Is_my_choice = true;
        ShowItem();
    }


    void OnClick_premium_card()
    {
        // Relies on the numeric order of eState: a click is accepted only from premium_ready up
        // to, but not including, premium_opening_my_card.
        if ((int)sdJiesuanWnd_secPanel.State < (int)sdJiesuanWnd_secPanel.eState.premium_ready)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6411"), MSGCOLOR.Red);// -- "잠시 기다려주세요.")
            return;
        }
        if ((int)sdJiesuanWnd_secPanel.State >= (int)sdJiesuanWnd_secPanel.eState.premium_opening_my_card)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6468"), MSGCOLOR.Red);// -- "이미 카드를 선택하셨습니다!")
            return;
        }

        sdMainChar kMainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
        sdPlayerProperty pp = (sdPlayerProperty)kMainChar.Property;
        // Paid and free currency are summed, cut to int, and must cover the card's cost.
        int mycash = (int)(pp.Cash + pp.NonCash);
        if (EyeUtil.m_isLog) Debug.Log("mycash : price  --> " + mycash + " / " + m_cost);
        if (mycash < m_cost)
        {
            Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5376")); //보석이 부족합니다.
            return;
        }


        // The collider goes off before sending so this card can't be clicked twice.
        GetComponent<BoxCollider>().enabled = false;
     
        CliProto.CS_LEVEL_PREMIUMCARD_OPEN_REQ req = new CliProto.CS_LEVEL_PREMIUMCARD_OPEN_REQ();

        // WorldHero and PVP results send fixed level ids 200 and 100; every other result sends the
        // current level id.
        if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldHero)
            req.m_LevelId = 200;
        else if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVP)
            req.m_LevelId = 100;
        else
            req.m_LevelId = Singleton<sdUICharacter>.Instance.iCurrentLevelID;

        // The card object's name must be a plain integer, sent as the order, e.g. a card named "2"
        // sends order 2.
        int  itemIndex = int.Parse(this.gameObject.name);
        req.m_Order = itemIndex;
        if (EyeUtil.m_isLog) Debug.Log("send CS_LEVEL_PREMIUMCARD_OPEN_REQ  order = " + req.m_Order + ", level id=" + req.m_LevelId);
        SDNetGlobal.SendMessage(req);

        req = null;

        // With this state, any further premium click hits the already-chosen check above.
        sdJiesuanWnd_secPanel.State = sdJiesuanWnd_secPanel.eState.premium_opening_my_card;
    }

    /// <summary>
    /// Shows the card face and the flip effect; the effect moves one level up the hierarchy and
    /// gets a fixed local scale.
    /// </summary>
    public void OnChangeBg()
    {
        m_sp_card_bg.spriteName = "k1";
        itemIcon.SetActive(true);
        m_effect_flip.transform.parent = m_effect_flip.transform.parent.parent;
        m_effect_flip.transform.localScale = new Vector3(300, 300, 1);
        m_effect_flip.SetActive(true);
        // With no reward assigned, ShowItem has not run for this card and only the flip visuals
        // play.
        if (T_info == null) return;

        int quaity = 0;

        // Reward id 1 shows as item 100 and ids 2 and 3 as item 101, each with the reward count;
        // other ids are looked up directly and take quaity from the item config. A missing config
        // entry returns before any request below is sent.
        if(T_info.id == 1)//宝石
        {
            itemIcon.GetComponent<sdItemIcon>().SetInfo(100, T_info.count);
            quaity = 1;

            //宝石添加名字
            sdItemProperty CurItem = sdConfDataMgr.Instance().GetItemById(100);
            itemIcon.transform.FindChild("name").GetComponent<UILabel>().text = CurItem.ShowName;
        }
        else if (T_info.id == 2 || T_info.id == 3)  // 金蝶币
        {
            itemIcon.GetComponent<sdItemIcon>().SetInfo(101, T_info.count);
            quaity = 4;

            sdItemProperty item = sdConfDataMgr.Instance().GetItemById(101);
            if (item == null)
                return;
            itemIcon.transform.FindChild("name").GetComponent<UILabel>().text = item.ShowName;

        }
        else
        {
            var item = sdConfDataMgr.Instance().GetItemById(T_info.id);
            if (item == null)
                return;
            quaity = item.Quility;

            itemIcon.GetComponent<sdItemIcon>().SetInfo((ulong)T_info.id);

            string name = item.ShowName;

            itemIcon.transform.FindChild("name").GetComponent<UILabel>().text = name;
            itemIcon.transform.FindChild("count").GetComponent<UILabel>().text = T_info.count.ToString();
        }
        // The first UILabel under the icon takes the colour of the quaity chosen above.
        itemIcon.GetComponentInChildren<UILabel>().color = sdConfDataMgr.Instance().GetItemQuilityColor(quaity);

        // Only the card the player clicked goes on to send requests and reveal the other cards.
        if (m_Is_my_choice)
        {
            m_effect_choice.SetActive(true);
        }
        else return;


        // isTemp rewards send no chest request; the index is cast to byte, so only its low 8 bits
        // are sent.
        if (T_info.isTemp == false)
        {
            CliProto.CS_OPEN_TREASURE_CHEST_REQ cs = new CliProto.CS_OPEN_TREASURE_CHEST_REQ();
            cs.m_ItemIndexID = (byte)T_info.index;
            SDNetGlobal.SendMessage(cs);
        }

        // WorldHero and PVP results also report the stored item index, then set it to -1.
        if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldHero)
        {
            //CS_SKY_OPEN_CARD_REQ
            CliProto.CS_SKY_OPEN_CARD_REQ cs = new CliProto.CS_SKY_OPEN_CARD_REQ();

            cs.m_ItemIndex = Singleton<sdWorldHeroesMgr>.Instance.m_nItemIndex;
            SDNetGlobal.SendMessage(cs);
            Singleton<sdWorldHeroesMgr>.Instance.m_nItemIndex = -1;
        }
        else if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVP)
        {
            CliProto.CS_PVP_OPEN_CARD_REQ cs = new CliProto.CS_PVP_OPEN_CARD_REQ();

            cs.m_ItemIndex = Singleton<sdPVPManager>.Instance.m_nItemIndex;
            SDNetGlobal.SendMessage(cs);
            Singleton<sdPVPManager>.Instance.m_nItemIndex = -1;
        }

        quaity -= 1;
        if (quaity < 0)
            quaity = 0;
        // After one second every active card under the same parent is revealed through
        // Open_all_normal_card.
        this.Invoke("Open_all_normal_card", 1);
    }

    /// <summary>
    /// Premium reveal: the collider stays off. Only the card revealed while the state is
    /// premium_opening_my_card shows the choice effect, advances the state and opens the other
    /// premium cards one second later, so later calls show only their face.
    /// </summary>
    public void OnChangeBg_premium()
    {
        GetComponent<BoxCollider>().enabled = false;
        m_sp_card_bg.spriteName = "k1";
        itemIcon.SetActive(true);
        m_effect_flip.transform.parent = m_effect_flip.transform.parent.parent;
        m_effect_flip.transform.localScale = new Vector3(300, 300, 1);
        m_effect_flip.SetActive(true);
        if (sdJiesuanWnd_secPanel.State == sdJiesuanWnd_secPanel.eState.premium_opening_my_card)
        {
            m_effect_choice.SetActive(true);
            sdJiesuanWnd_secPanel.State = sdJiesuanWnd_secPanel.eState.premium_opening_other_card;
            this.Invoke("Open_all_premium_card",1);
        }
    }

    /// <summary>
    /// Takes the next reward from sdUICharacter, starts the scale tweens and adds one to
    /// selectTreasure.
    /// </summary>
    public void ShowItem()
    {
        if(m_hasPlay) return;
        T_info = Singleton<sdUICharacter>.Instance.GetTreasure();

        GetComponent<BoxCollider>().enabled = false;
        TweenScale[] scales = GetComponents<TweenScale>();
        foreach (TweenScale t in scales)
        {
            t.enabled = true;
        }
        m_hasPlay = true;
        Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_3/turn_card.wav", 1.0f);
        Singleton<sdUICharacter>.Instance.selectTreasure++;

        // E.g. the player's pick makes the counter 1 and Open_all_normal_card reveals three more
        // cards; the last brings it to 4, schedules reward collection after two seconds and moves
        // the premium state to premium_ready, which opens premium clicks.
        if (Singleton<sdUICharacter>.Instance.selectTreasure >= 4)
        {
            //프리미엄 카드는 이 케이스가 호출 안됨
            this.Invoke("Finished_opening_all_card",2);
            sdJiesuanWnd_secPanel.State = sdJiesuanWnd_secPanel.eState.premium_ready;
        }
    }

    void Open_all_normal_card()
    {
        // GetComponentsInChildren skips inactive objects by default, so only active cards are
        // revealed; cards already shown return early in ShowItem.
        sdTreasureBtn[] all_cards = this.transform.parent.GetComponentsInChildren< sdTreasureBtn>();
        foreach (sdTreasureBtn c in all_cards)
        {
            c.ShowItem();
        }
    }
    void Open_all_premium_card()
    {   
        Singleton<sdUICharacter>.Instance.Open_premium_card_all();
    }

    /// <summary>
    /// Collects all rewards and sets the shared counter back to 0, so the next round of picks
    /// counts from zero.
    /// </summary>
    void Finished_opening_all_card()
    {
        //主公已获得奖励
        Singleton<sdUICharacter>.Instance.JiesuanGetAllItem();
        Singleton<sdUICharacter>.Instance.selectTreasure = 0;
    }
    
}
