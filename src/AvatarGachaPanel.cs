/*
 * Drives an avatar-costume gacha screen: a scrolling list of banners, one per gacha entry, each
 * with a rotating preview avatar, and the card-draw animation shown after a purchase result
 * arrives. Show and Init fill the owned-fashion list, build the banners and centre the first one.
 * Centring selects a gacha entry, which picks a sample suit and rebuilds the preview avatar and
 * its name label. A purchase acknowledgement (BuyPetAck) fills m_templatelist and loads a
 * draw-ball effect, and the load callback starts the Drawing phase. Update then steps m_eDCSTstep
 * through dealing, flipping and showing cards using m_fTime and m_CardIndex, until the continue
 * panel appears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using static CliProto;

/// <summary>
/// Panel component. Update, the purchase handlers and the effect-load callbacks all share
/// m_eDCSTstep, m_fTime, m_CardIndex and m_templatelist, so a phase started in one of them is
/// finished in another.
/// </summary>
public class AvatarGachaPanel : CBaseUI
{
    #region Var
    /// <summary>
    /// Maps an equip slot (the item config's Character value) to the fashion item worn before a
    /// try-on. SaveFashionInfo fills it and TakeOffWeeklyAvatar re-equips and empties it, so a
    /// non-empty table means a try-on is in effect.
    /// </summary>
    private Hashtable saveOrgFashions = new Hashtable();

    [SerializeField]
    private UITexture texAvatar;
    [SerializeField]
    private GameObject avatarPanel;
    [SerializeField]
    private GameObject suitItem;
    [SerializeField]
    private UIGrid uiGrid;
    [SerializeField]
    private UIScrollView uiScrollView;
    [SerializeField]
    private UILabel uiWeeklyTitle;
    [SerializeField]
    private UILabel uiWeeklyBuff;
    [SerializeField]
    private sdItemIcon showItemIcon;
    [SerializeField]
    private AvatarGachaRewardView rewardView;
    [SerializeField]
    private GameObject btnFshop;

    private int weeklyAvatarSuitID = -1; // Current Suit index

    /// <summary>
    /// Bonus reward icon inside the continue panel. It is shown at the FlapContinue step only when
    /// EyeGlobal.m_bonus_item_count is nonzero.
    /// </summary>
    private sdItemIcon m_bonus_item;

    //////////////////////////new UI///////////////////////////
    [SerializeField]
    private GameObject group_Left;
    [SerializeField]
    private GameObject group_Right;

    public GameObject m_objBannerAvatar1;
    public GameObject m_objBannerAvatar2;
    public GameObject m_objBanner;
    public GameObject m_objBottom;

    public UILabel m_infoLabel;

    /// <summary>
    /// One BannerCell per gacha entry, in list order. The dictionary holds the same cells keyed by
    /// the gacha entry's m_ID, and ResetBanner rebuilds both.
    /// </summary>
    public List<BannerCell> m_BannerList = new List<BannerCell>();

    public Dictionary<int, BannerCell> m_dicBannerCell = new Dictionary<int, BannerCell>();

    public UICenterOnChild m_centerOnChild;

    /// <summary>
    /// Vertical step between banner clones. Banner i sits at y = bannerSizeY * i, so the third
    /// banner (i = 2) sits at -920.
    /// </summary>
    int bannerSizeY = -460;

    /// <summary>
    /// Index into the current gacha entry's m_SampleID. SelectAvatarLeft and SelectAvatarRight keep
    /// it within 0..maxAvatarCount-1, and it returns to 0 whenever a banner is centred.
    /// </summary>
    public int selectedAvartarIndex = 0;
    public bool isGachaTest = true;
    public GameObject[] Avatars;

    /// <summary>
    /// Index into m_bannerList of the centred banner. SelectBannerLeft and SelectBannerRight clamp
    /// it to 0..m_bannerMax-1.
    /// </summary>
    public int selectedBannerIndex = 0;

    /// <summary>
    /// Element 0 is the left arrow and element 1 the right arrow. CenterBanner and
    /// SetAvatarArrowCondition hide each one at its matching end of the range.
    /// </summary>
    public GameObject[] bannerArrow;
    public GameObject[] avatarArrow;
    /// <summary>
    /// Instantiated banner GameObjects, in the same order as m_BannerList. m_bannerMax holds their
    /// count.
    /// </summary>
    public List<GameObject> m_bannerList = new List<GameObject>();
    int m_bannerMax = 0;
    /// <summary>
    /// Number of positive sample IDs in the current gacha entry, counted in SetSelectedServerIndex.
    /// </summary>
    public int maxAvatarCount = 0;

    public int m_serverIdex;
    /// <summary>
    /// Suit last built on the preview avatar. UpdateSuit skips the rebuild when asked for the same
    /// suit, and the starting -1 forces the first build.
    /// </summary>
    private int prevSuitID = -1;
    //////////////////////////////////////////////////////////////////////
    public AvatarGachaPanel()
    {
    }

    static float ms_flapTime = 0.25f;
    /// <summary>
    /// Times in seconds, compared with m_fTime in Update. The Drawing phase lasts ms_drawingTime.
    /// After dealing, a one-card reveal starts at ms_onedrawingEnd and a ten-card reveal at
    /// ms_tendrawingEnd. The flapcard values are the wait after each card flip.
    /// </summary>
    static float ms_drawingTime = 2.5f;
    static float ms_tendrawingEnd = 3.4f;
    static float ms_onedrawingEnd = 0.9f;
    static float ms_tenflapcardTime = 0.34f;
    static float ms_oneflapcardTime = 1.0f;
    /// <summary>
    /// Local positions for the draw ball. The diamond position is used for the avatar buy types and
    /// the coin position for all others. The tips positions place the tip label for the one-card
    /// and ten-card layouts.
    /// </summary>
    static Vector3 ms_coindrawPos = new Vector3(133f, -330f, 0f);
    static Vector3 ms_diamonddrawPos = new Vector3(121f, -200f, 0f);
    static Vector3 ms_oneTipsPos = new Vector3(15f, 153f, 0f);
    static Vector3 ms_tenTipsPos = new Vector3(-3f, 261f, 0f);
    /// <summary>
    /// One-shot sound flags. Each is set true when its phase begins and cleared when the sound
    /// plays, so each sound plays once per phase at the paired time in seconds.
    /// </summary>
    static bool ms_bDealCardSound = false;
    static float ms_fDealOneCardSoundTime = 0.5f;
    static float ms_fDealTenCardSoundTime = 1.0f;
    static bool ms_bCardShowSound = false;
    static bool ms_bPetSound = false;
    static float ms_fCardShowSoundTime = 0.5f;
    static float ms_fPetSoundTime = 1.5f;
    /// <summary>
    /// Resting scale of each card back in the ten-card layout, restored in OnBuyPetAck and
    /// DealingCard.
    /// </summary>
    static Vector3 ms_tenCardScale = new Vector3(0.8f, 0.8f, 0.8f);
    /// <summary>
    /// These two are read only by the new-banner path of OnBuyPetAck, which takes the currency and
    /// the one-or-ten layout from them instead of from the message.
    /// </summary>
    public static BannerCell.CostType buyCostType = BannerCell.CostType.Gold;
    public static bool m_bOnePickUp = false;
    /// <summary>
    /// m_ID of the gacha entry set in SetSelectedServerIndex. ShowReward sends it with the detail
    /// request, and RefreshDiamond uses it to look up the entry.
    /// </summary>
    public static int SelectedServerIndex = 0;

    /// <summary>
    /// Phases of the draw animation that Update acts on. The path taken is Init, then Drawing (set
    /// when the draw-ball effect loads), then DrawingEnd (DealingCard), then CardFlaping
    /// (FlapCard). From there a pet card goes to CardShowing, then CardShowingEnd via CardShowOver,
    /// then back to CardFlaping. Once all cards are done the phase moves to FlapContinue and then
    /// Over.
    /// </summary>
    public enum eDrawCardStep
    {
        eDCS_Init,
        eDCS_CoinFlapIn,
        eDCS_CoinFlapOut,
        eDCS_DiamondFlapIn,
        eDCS_DiamondFlapOut,
        eDCS_Coin2FlapIn,
        eDCS_Coin2FlapOut,
        eDCS_Diamond2FlapIn,
        eDCS_Diamond2FlapOut,
        eDCS_FlapOver,
        eDCS_Drawing,
        eDCS_DrawingEnd,
        eDCS_CardShowing,
        eDCS_CardShowingEnd,
        eDCS_CardFlaping,
        eDCS_FlapContinue,
        eDCS_Over,
    }

    /// <summary>
    /// Returns the live table itself, so callers see and share later changes made by
    /// TakeOnWeeklyAvatar and TakeOffWeeklyAvatar.
    /// </summary>
    public Hashtable SavedFashions
    {
        get
        {
            return saveOrgFashions;
        }
    }

    /// <summary>
    /// Current draw phase. Update acts only on the phases it tests, so Init and Over leave the
    /// animation idle.
    /// </summary>
    public eDrawCardStep m_eDCSTstep = eDrawCardStep.eDCS_Init;
    /// <summary>
    /// Set from the old-flow purchase message. Later in OnBuyPetAck it also chooses which draw-ball
    /// effect, character sprite and ball position to use.
    /// </summary>
    public HeaderProto.EBuyPetType m_buyType = HeaderProto.EBuyPetType.EBuyPetType_Cheap;
    /// <summary>
    /// Template IDs of pet cards drawn with quality above 2, appended in OnBuyPetAck. hasPet
    /// searches this list.
    /// </summary>
    public List<uint> m_petlst = new List<uint>();
    /// <summary>
    /// Seconds spent in the current phase. Every phase transition in Update, DealingCard, FlapCard,
    /// CardShowOver and OnLoadEffect resets it to 0.
    /// </summary>
    float m_fTime = 0f;
    /// <summary>
    /// Unscaled-time accumulator for the once-per-second RefreshDiamond call. It starts at 1, so
    /// the first Update already passes the threshold.
    /// </summary>
    float m_fInterval = 1.0f;
    /// <summary>
    /// Position in m_templatelist of the card being revealed. It reaches m_templatelist.Count when
    /// every card is done.
    /// </summary>
    byte m_CardIndex = 0;
    /// <summary>
    /// True while a purchase result is waiting for the effect templates to finish loading.
    /// OnEffectLoad replays the result once all four templates exist.
    /// </summary>
    bool m_bNeedBuyPetAck = false;
    /// <summary>
    /// Set by FlapCard and cleared the first time CardFlaping handles that card, so the card's
    /// sparkle effect is switched on only once.
    /// </summary>
    bool m_bSmallEffectStart = false;
    /// <summary>
    /// Tween records for the ten-card layout, filled in Awake in slot order item0..item9. Index i
    /// therefore matches m_templatelist[i].
    /// </summary>
    List<stTweenUI> m_tentweenUI = new List<stTweenUI>();
    List<stOneTweenUI> m_onetweenUI = new List<stOneTweenUI>();
    /// <summary>
    /// Template IDs the player already owns. Init builds it from dress and mask fashions, and
    /// OnBuyPetAck extends it with newly drawn pets to decide the new-or-owned text.
    /// </summary>
    List<int> listHaveItem = new List<int>();
    /// <summary>
    /// Drawn items in reveal order. OnBuyPetAck sets petcard and bPet on the list's elements in
    /// place.
    /// </summary>
    public List<stItem> m_templatelist = new List<stItem>();
    GameObject m_Drawing = null;
    GameObject m_DrawResult = null;
    GameObject m_CardShow = null;
    GameObject m_GO_vip_root = null;
    GameObject m_onecard = null;
    GameObject m_tencard = null;
    public GameObject m_Continue = null;
    /// <summary>
    /// Effect templates. Each is loaded once, kept inactive under the draw result, and cloned into
    /// card slots for each draw.
    /// </summary>
    GameObject m_effect1 = null;
    GameObject m_effect2 = null;
    GameObject m_mofaqiu = null;
    GameObject m_mofaqiuEffect = null;
    GameObject m_rainbowEffect = null;
    GameObject m_blueEffect = null;
    GameObject m_purpleEffect = null;
    GameObject m_smallEffect = null;
    GameObject m_EffectBg = null;
    /// <summary>
    /// Copy of m_EffectBg placed under the card show by CloneEffectBg. It is replaced on each pet
    /// show.
    /// </summary>
    GameObject m_EffectBgCopy = null;
    UILabel diamond1 = null;
    UILabel diamond10 = null;
    UILabel diamondfree = null;
    UILabel onecost = null;
    UILabel tencost = null;
    UILabel m_lbPetName = null;
    UILabel m_lbDescription = null;
    UILabel m_lbTips = null;
    UISprite SPR_PickTen = null;
    UISprite SPR_PickOne = null;
    UISprite tencosttype = null;
    UISprite onecosttype = null;
    UISprite m_drawCharacter = null;
    #endregion
    #region  Func
    /// <summary>
    /// Caches the child objects and tween components by hierarchy path. A missing path yields null,
    /// and the following GetComponent or gameObject access then throws.
    /// </summary>
    void Awake()
    {
        m_Drawing = base.transform.FindChild("GachaPanel/drawing").gameObject;
        m_mofaqiu = m_Drawing.transform.FindChild("mofaqiu").gameObject;
        m_drawCharacter = m_Drawing.transform.FindChild("character").GetComponent<UISprite>();
        m_CardShow = base.transform.FindChild("GachaPanel/cardshow").gameObject;
        m_effect1 = m_CardShow.transform.FindChild("effect1").gameObject;
        m_effect2 = m_CardShow.transform.FindChild("effect2").gameObject;
        m_lbPetName = m_CardShow.transform.FindChild("nameWdg/Label_name").GetComponent<UILabel>();
        m_lbDescription = m_CardShow.transform.FindChild("nameWdg/Label_description").GetComponent<UILabel>();

        m_GO_vip_root = base.transform.FindChild("Main/Group_Right/sp_vip_icon").gameObject;

        m_DrawResult = base.transform.FindChild("GachaPanel/drawresult").gameObject;
        m_onecard = m_DrawResult.transform.FindChild("Sprite_one").gameObject;
        m_tencard = m_DrawResult.transform.FindChild("Sprite_ten").gameObject;
        m_Continue = m_DrawResult.transform.FindChild("continue").gameObject;
        m_lbTips = m_Continue.transform.FindChild("Label").GetComponent<UILabel>();
        onecosttype = m_Continue.transform.FindChild("bg_moneyone").FindChild("icon_money").GetComponent<UISprite>();
        tencosttype = m_Continue.transform.FindChild("bg_moneyten").FindChild("icon_money").GetComponent<UISprite>();
        onecost = m_Continue.transform.FindChild("bg_moneyone").FindChild("label_money").GetComponent<UILabel>();
        tencost = m_Continue.transform.FindChild("bg_moneyten").FindChild("label_money").GetComponent<UILabel>();

        m_bonus_item = m_Continue.transform.FindChild("item_bonus").GetComponent<sdItemIcon>();
        // Starts loading the four effect templates so a later purchase can use them straight away.
        // These loads carry no message and m_bNeedBuyPetAck is false, so OnEffectLoad does nothing
        // when they finish.
        LoadEffect(m_rainbowEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_rainbow.prefab", "rainbowEffect");
        LoadEffect(m_blueEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Languang.prefab", "blueEffect");
        LoadEffect(m_purpleEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Ziguang.prefab", "purpleEffect");
        LoadEffect(m_smallEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Xiaoshan.prefab", "smallEffect");
        // The ten-card layout must contain children item0..item9, each with item_Y/card,
        // item_Y/item, effect and effect2 carrying the tweens read here.
        for (int i = 0; i < 10; i++)
        {
            stTweenUI tweenui = new stTweenUI();
            Transform trans1 = m_tencard.transform.FindChild("item" + i.ToString());
            TweenPosition item_pos = trans1.GetComponent<TweenPosition>();
            tweenui.item_pos = item_pos;
            Transform trans2 = trans1.FindChild("item_Y");
            TweenPosition item_y_pos = trans2.GetComponent<TweenPosition>();
            tweenui.item_y_pos = item_y_pos;
            Transform trans3 = trans2.FindChild("card");
            TweenRotation card_rotate = trans3.GetComponent<TweenRotation>();
            tweenui.card_rotate = card_rotate;
            TweenScale card_scale = trans3.GetComponent<TweenScale>();
            tweenui.card_scale = card_scale;
            sdUIObjectRotation card_objrotate = trans3.GetComponent<sdUIObjectRotation>();
            tweenui.card_objrotate = card_objrotate;
            Transform trans4 = trans2.FindChild("item");
            card_scale = trans4.GetComponent<TweenScale>();
            tweenui.item_scale = card_scale;
            tweenui.effect_scale = trans2.FindChild("effect").GetComponent<TweenScale>();
            tweenui.effect1_scale = trans2.FindChild("effect2").GetComponent<TweenScale>();
            m_tentweenUI.Add(tweenui);
        }
        stOneTweenUI onetweenui = new stOneTweenUI();
        Transform trans5 = m_onecard.transform.FindChild("item0");
        Transform trans = trans5.FindChild("item_Y");
        Transform tsf = trans.FindChild("card");
        // Stores each scale tween at its tweenGroup number. The card must carry groups 0 to 3,
        // because DealingCard plays 0 and 1 and FlapCard plays 2 and 3.
        TweenScale[] scales = tsf.GetComponents<TweenScale>();
        for (int i = 0; i < scales.Length; i++)
        {
            onetweenui.card_scale[scales[i].tweenGroup] = scales[i];
        }
        sdUIObjectRotation card_objrotate1 = tsf.GetComponent<sdUIObjectRotation>();
        onetweenui.card_objrotate = card_objrotate1;
        trans5 = trans.FindChild("item");
        onetweenui.item_scale = trans5.GetComponent<TweenScale>();
        onetweenui.effect_scale = trans.FindChild("effect").GetComponent<TweenScale>();
        onetweenui.effect1_scale = trans.FindChild("effect2").GetComponent<TweenScale>();
        onetweenui.sprite_title = m_onecard.transform.FindChild("Sprite_title").GetComponent<TweenScale>();
        m_onetweenUI.Add(onetweenui);
        m_EffectBg = base.transform.FindChild("GachaPanel/EffectBg").gameObject;


        // Clicking the fashion-shop button leaves this window through ShowFashionShop.
        if (btnFshop != null)
        {
            UIEventListener listner = btnFshop.GetComponent<UIEventListener>();
            listner.onClick = ShowFashionShop;
        }

        if (m_infoLabel)
        {
            m_infoLabel.text = string.Empty;
        }
    }

    void Start()
    {
    }

    /// <summary>
    /// Prepares the panel each time it opens. The draw views start hidden, the avatar camera is
    /// enabled at orthographic size 1.2 (Hide sets 1.0), and the banners are rebuilt and centred.
    /// </summary>
    public void Init()
    {
        m_eDCSTstep = eDrawCardStep.eDCS_Init;
        sdGameLevel.instance.avatarCamera.enabled = true;
        sdGameLevel.instance.avatarCamera.orthographicSize = 1.2f;
        Refresh_vip_icon();
        m_DrawResult.SetActive(false);
        m_Drawing.SetActive(false);
        m_CardShow.SetActive(false);
        // Rebuilt on each open from dress and mask fashions. Duplicates are skipped, so two owned
        // copies of one template appear once.
        listHaveItem.Clear();
        Hashtable table1 = Singleton<sdGameItemMgr>.Instance.GetAllFashionItem((int)sdItemPropertyBase.EquipPos.EQUIP_DRESS, -1);
        Hashtable table2 = Singleton<sdGameItemMgr>.Instance.GetAllFashionItem((int)sdItemPropertyBase.EquipPos.EQUIP_MASK, -1);
        foreach (sdGameItem item in table1.Values)
        {
            if (!listHaveItem.Contains(item.templateID))
            {
                listHaveItem.Add(item.templateID);
            }
        }
        foreach (sdGameItem item in table2.Values)
        {
            if (!listHaveItem.Contains(item.templateID))
            {
                listHaveItem.Add(item.templateID);
            }
        }
        // In the old banner layout both banner avatars are shown and the banner template stays
        // hidden.
        if (!MagicTowerPanel.bNewBanner)
        {
            m_objBannerAvatar1.SetActive(true);
            m_objBannerAvatar2.SetActive(true);
            m_objBanner.SetActive(false);
        }
        // Sets the label from the current weekly avatar right away. CenterBanner later picks a
        // sample suit and sets the label again.
        UpdateSuitName(Singleton<sdMallManager>.Instance.WeeklyAvatarID);
        ResetBanner();
        CenterBanner();
    }
    /// <summary>
    /// Reached through Invoke from ResetBanner, so after a rebuild the selection always returns to
    /// the first banner.
    /// </summary>
    public void BannerFirst()
    {
        selectedBannerIndex = 0;
        CenterBanner();
    }

    public void SelectBannerLeft()
    {
        // Steps left and stops at the first banner.
        selectedBannerIndex -= 1;

        if (selectedBannerIndex <= 0)
        {
            selectedBannerIndex = 0;
        }
        CenterBanner();
    }

    public void SelectBannerRight()
    {
        // Steps right and stops at the last banner. With m_bannerMax 3, a step from index 2 stays
        // at 2.
        selectedBannerIndex += 1;

        if (selectedBannerIndex >= m_bannerMax - 1)
        {
            selectedBannerIndex = m_bannerMax - 1;
        }

        CenterBanner();
    }

    /// <summary>
    /// Enables centring and snaps to the selected banner, so m_bannerList must hold
    /// selectedBannerIndex. It then updates the arrows, finishes the cell and re-selects the first
    /// sample avatar.
    /// </summary>
    public void CenterBanner()
    {
        m_centerOnChild.enabled = true;
        m_centerOnChild.CenterOn(m_bannerList[selectedBannerIndex].transform);

        // If any arrow slot is unassigned the method stops here, and the cell's Finish and the
        // avatar reset are not reached.
        for (int i = 0; i < bannerArrow.Length; i++)
        {
            if (bannerArrow[i] == null)
            {
                return;
            }
        }

        // With a single banner, or none, both arrows hide. Otherwise with m_bannerMax 3: index 0
        // hides left and shows right, index 1 shows both, and index 2 shows left and hides right.
        if (m_bannerMax <= 1)
        {
            bannerArrow[0].SetActive(false);
            bannerArrow[1].SetActive(false);
        }
        else
        {
            if (selectedBannerIndex == 0)
            {
                bannerArrow[0].SetActive(false);
            }
            else
            {
                bannerArrow[0].SetActive(true);
            }

            if (selectedBannerIndex == m_bannerMax - 1)
            {
                bannerArrow[1].SetActive(false);
            }
            else
            {
                bannerArrow[1].SetActive(true);
            }
        }
        // Calls Finish on the centred banner's cell, then ResetAvatarIndex picks sample 0 of the
        // current gacha entry.
        BannerCell cell = m_bannerList[selectedBannerIndex].GetComponent<BannerCell>();
        cell.Finish();

        ResetAvatarIndex();
    }

    private void ResetAvatarIndex()
    {
        // Selects the first sample avatar and reloads the entry stored in EyeGlobal, which
        // rebuilds the preview for that sample.
        selectedAvartarIndex = 0;
        SetSelectedServerIndex(EyeGlobal.m_avatarServerIdex);
        SetAvatarArrowCondition();
    }

    /// <summary>
    /// Records the entry index globally and looks up its gacha data. When no entry is found,
    /// nothing else changes.
    /// </summary>
    public void SetSelectedServerIndex(int serverIndex)
    {
        EyeGlobal.m_avatarServerIdex = serverIndex;

        HeaderProto.SGatchaInfo gacha = Singleton<sdMallManager>.Instance.GetGachaAvatar(serverIndex);
        if (gacha != null)
        {
            // Counts the positive sample IDs. For example {101, 102, 0, 0} gives 2, so the avatar
            // arrows range over indexes 0 and 1.
            int count = 0;
            for (int i = 0; i < gacha.m_SampleID.Length; i++)
            {
                if (gacha.m_SampleID[i] > 0)
                {
                    ++count;
                }
            }
            maxAvatarCount = count;

            SelectedServerIndex = gacha.m_ID;
            // The sample at the current avatar index becomes the weekly avatar ID. UpdateSuit then
            // rebuilds the preview with that suit.
            Singleton<sdMallManager>.Instance.WeeklyAvatarID = gacha.m_SampleID[selectedAvartarIndex];

            UpdateSuit(Singleton<sdMallManager>.Instance.WeeklyAvatarID, Singleton<sdMallManager>.Instance.ListAddAvatarID.ToArray());
            SetAvatarArrowCondition();
        }
    }

    /// <summary>
    /// Rebuilds the preview avatar in Avatars[0] for a suit. If that slot is empty nothing happens.
    /// </summary>
    private void UpdateSuit(int _suitID, params int[] addItems)
    {
        if (Avatars[0] == null)
        {
            return;
        }

        sdFriAvatar avatar = Avatars[0].GetComponent<sdFriAvatar>();

        // The avatar is reset on every call. For the suit already shown it only replays idle and
        // skips the rebuild.
        avatar.Reset();

        if (prevSuitID == _suitID)
        {
            avatar.PlayIdle();
            return;
        }

        prevSuitID = _suitID;
        avatar.Clear();

        // Removes the old render nodes. Destroy takes effect after the frame, so the children and
        // the indexes stay in place while the loop runs.
        if (avatar.transform.childCount > 0)
        {
            for (int i = 0; i < avatar.transform.childCount; ++i)
            {
                if (avatar.transform.GetChild(i).name == "@RenderNode")
                {
                    GameObject.Destroy(avatar.transform.GetChild(i).gameObject);
                }
            }
        }

        // Builds fresh actor info from the main character's base properties, with the current VIP
        // level and guild, so the preview matches the player apart from the suit.
        sdGameActorCreateInfo info = new sdGameActorCreateInfo(Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp);
        info.vipLevel = (int)Singleton<sdMallManager>.Instance.m_iCurrentVIPLevel;
        info.mGuildID = Singleton<sdGuildManager>.Instance.m_DBID;
        info.mGuildName = Singleton<sdGuildManager>.Instance.m_name;
        avatar.init(info);

        // Collects the suit's template IDs and applies them. RequestEnd and RefreshAvatar follow
        // updateAvatar.
        List<sdGameItem> equipedItems = GetSuitItemList(_suitID);
        List<sdGameItem> addedItems = new List<sdGameItem>();
        uint[] templateIDs = new uint[equipedItems.Count];
        for (int i = 0; i < equipedItems.Count; i++)
        {
            templateIDs[i] = (uint)equipedItems[i].templateID;
        }

        avatar.updateAvatar(templateIDs, (uint)templateIDs.Length);
        avatar.RequestEnd();
        avatar.RefreshAvatar();
    }

    public void ResetAvatar()
    {
        UpdateSuitName(Singleton<sdMallManager>.Instance.WeeklyAvatarID);
    }

    /// <summary>
    /// Reads the suit row with the given ID from the suits config table and shows its Name. A
    /// missing table or row leaves the label unchanged.
    /// </summary>
    public void UpdateSuitName(int index)
    {
        sdHashtable table = sdConfDataMgr.Instance().GetTable("dmdssuitconfig.suits");
        if (table == null)
        {
            return;
        }

        sdHashtable subTable = (sdHashtable)table[index];
        if (subTable == null)
        {
            return;
        }

        m_infoLabel.text = subTable["Name"].ToString();
    }

    /// <summary>
    /// Discards the previous banner clones and builds one clone of m_objBanner per gacha entry,
    /// stacked downward.
    /// </summary>
    void ResetBanner()
    {
        m_objBanner.SetActive(false);
        m_BannerList.Clear();
        m_dicBannerCell.Clear();
        for (int i = 0; i < m_bannerList.Count; i++)
        {
            Destroy(m_bannerList[i]);
        }
        m_bannerList.Clear();
        // Places the right-hand group at a fixed local position for the banner layout.
        group_Right.transform.localPosition = new Vector3(200, -90, 0);

        // Also removes any other leftover siblings, keeping only the template and the three fixed
        // children named here.
        foreach (Transform obj in m_objBanner.transform.parent)
        {
            if (obj.name != m_objBanner.name
                && obj.name != "Avatar_Banner"
                && obj.name != "LabelTop"
                && obj.name != "LabelBottom")
            {
                GameObject.Destroy(obj.gameObject);
            }
        }

        // One banner per gacha entry, and m_bannerMax tracks that count for the arrow and clamp
        // logic.
        int count = Singleton<sdMallManager>.Instance.m_gachaAvatarList.Count; ;
        m_bannerMax = count;

        int i2;
        for (i2 = 0; i2 < count; i2++)
        {
            GameObject obj = Instantiate(m_objBanner) as GameObject;
            obj.name = "Banner" + i2;
            obj.transform.parent = m_objBanner.transform.parent;
            // The clone's y position is bannerSizeY times its index. Banner 1 sits at -460.
            obj.transform.localPosition = new Vector3(0, bannerSizeY * i2, 0);
            obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
            obj.transform.localScale = Vector3.one;

            BannerCell cell = obj.GetComponent<BannerCell>();
            cell.Init(BannerCell.BannerType.Avatar, Singleton<sdMallManager>.Instance.m_gachaAvatarList[i2].m_ID);
            m_BannerList.Add(cell);
            // Dictionary.Add throws on a repeated key, so gacha entry IDs must be unique.
            m_dicBannerCell.Add(Singleton<sdMallManager>.Instance.m_gachaAvatarList[i2].m_ID, cell);
            obj.SetActive(true);
            m_bannerList.Add(obj);
        }
        // An Invoke with zero delay runs BannerFirst on a later frame, after the new clones are in
        // place.
        Invoke("BannerFirst", 0f);
        // Places the bottom piece one step below the last banner. With 3 banners, i2 ends at 3,
        // giving y = -1380.
        m_objBottom.transform.localPosition = new Vector3(0, bannerSizeY * i2, 0);

    }

    public void Reset()
    {
    }

    /// <summary>
    /// Points the avatar texture at the avatar camera's render target, then checks that the suit
    /// exists and logs an error when it does not.
    /// </summary>
    private void InitWeeklyAvatar(int _suitID, params int[] addItems)
    {
        texAvatar.mainTexture = sdGameLevel.instance.avatarCamera.targetTexture;
        sdHashtable table = sdConfDataMgr.Instance().GetSuit(_suitID);
        if (table == null)
        {
            Debug.LogError("(VALLELIA)AvatarGachaPanel:InitWeeklyAvatar.table is null");
            return;
        }
    }

    public void RemoveAllWeeklySuitItems()
    {
        // Destroys every row currently in the weekly suit grid.
        List<Transform> childList = uiGrid.GetChildList();
        foreach (Transform child in childList)
        {
            NGUITools.Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Fills the grid with one row per suit item plus one per extra ID. Extra IDs that have no item
    /// config are skipped.
    /// </summary>
    public void AddWeeklySuitItems(int _suitID, params int[] addItems)
    {
        RemoveAllWeeklySuitItems();

        List<sdGameItem> equipedItems = GetSuitItemList(_suitID);
        List<sdGameItem> addedItems = new List<sdGameItem>();
        foreach (int id in addItems)
        {
            sdGameItem item = GetSdGameItem(id);
            if (item != null)
            {
                addedItems.Add(item);
            }
        }
        equipedItems.AddRange(addedItems);

        // A single builder is reused. It is emptied after each row so each row gets only its own
        // properties, as "Key:Value " pairs.
        StringBuilder sb = new StringBuilder();

        foreach (sdGameItem item in equipedItems)
        {
            GameObject suit = Instantiate(suitItem) as GameObject;
            suit.SetActive(true);
            sdItemProperty prop = sdConfDataMgr.Instance().GetItemById(item.templateID);
            Hashtable showProps = sdConfDataMgr.Instance().GetProperty(item.templateID);
            WeeklyItemController controller = suit.GetComponentInChildren<WeeklyItemController>();
            foreach (DictionaryEntry entry in showProps)
            {
                sb.Append(entry.Key.ToString() + ":" + entry.Value.ToString() + " ");
            }
            controller.Initilize(prop.ShowName, sb.ToString(), item.templateID, 1);
            suit.transform.parent = uiGrid.transform;
            suit.transform.localPosition = Vector3.zero;
            suit.transform.localScale = Vector3.one;
            sb.Remove(0, sb.Length);
        }

        // Asks the grid to lay out the new rows.
        uiGrid.repositionNow = true;
    }

    /// <summary>
    /// Puts a suit and extra items on the main character as a try-on. Any earlier try-on is undone
    /// first, so the saved snapshot holds the real outfit and not the previous try-on.
    /// </summary>
    private void TakeOnWeeklyAvatar(int _suitID, params int[] addItems)
    {
        if (saveOrgFashions.Count > 0)
        {
            TakeOffWeeklyAvatar();
        }
        // First save the original fashions
        SaveFashionInfo();

        List<sdGameItem> equipedItems = GetSuitItemList(_suitID);
        List<sdGameItem> addedItems = new List<sdGameItem>();
        foreach (int id in addItems)
        {
            addedItems.Add(GetSdGameItem(id));
        }
        equipedItems.AddRange(addedItems);

        sdGameItem[] items = equipedItems.ToArray();

        // Each item receives the whole set array, so it is tried on with the rest of the suit.
        foreach (sdGameItem item in equipedItems)
        {
            item.TryTakeOn(Singleton<sdGlobalDatabase>.Instance.mainChar, items);
        }

        Singleton<sdGlobalDatabase>.Instance.mainChar.Refresh_avatar_set_buff_effect();
    }

    /// <summary>
    /// Ends a try-on. Everything currently worn is taken off, the fashion table is cleared, and the
    /// saved items are put back on. Emptying the saved table lets the next try-on take a fresh
    /// snapshot.
    /// </summary>
    private void TakeOffWeeklyAvatar()
    {
        if (saveOrgFashions == null)
        {
            Debug.LogError("AvatarGachaPanel:TakeOffWeeklyAvatar.saveOrgFashions is null");
            return;
        }
        List<sdGameItem> items = new List<sdGameItem>();
        foreach (sdGameItem item in saveOrgFashions.Values)
        {
            items.Add(item);
        }

        foreach (DictionaryEntry entry in Singleton<sdGlobalDatabase>.Instance.mainChar.fashionInfo)
        {
            sdGameItem item = entry.Value as sdGameItem;
            item.TryTakeOff(Singleton<sdGlobalDatabase>.Instance.mainChar);
        }

        Singleton<sdGlobalDatabase>.Instance.mainChar.fashionInfo.Clear();
        foreach (sdGameItem item in saveOrgFashions.Values)
        {
            item.takeOn(Singleton<sdGlobalDatabase>.Instance.mainChar);
        }

        saveOrgFashions.Clear();

        // reset avatar
        sdGameLevel level = sdGameLevel.instance;
        if (level == null || level.avatarCamera == null)
        {
            return;
        }

        // Detaches the avatar camera's first child before destroying it, so it leaves the
        // hierarchy at once while Destroy waits until the end of the frame.
        if (level.avatarCamera.transform.childCount > 0)
        {
            Transform avatarTransform = level.avatarCamera.transform.GetChild(0);
            if (avatarTransform != null)
            {
                avatarTransform.parent = null;
                GameObject.Destroy(avatarTransform.gameObject);
            }
        }

        Singleton<sdGlobalDatabase>.Instance.mainChar.Refresh_avatar_set_buff_effect();
    }

    /// <summary>
    /// Snapshots the worn mask-slot fashions by equip slot. If two items share a slot the later one
    /// wins, and items with no config are skipped.
    /// </summary>
    private void SaveFashionInfo()
    {
        Hashtable table = Singleton<sdGameItemMgr>.Instance.GetAllFashionItem((int)sdItemPropertyBase.EquipPos.EQUIP_MASK, -1);
        foreach (DictionaryEntry entry in table)
        {
            sdGameItem item = entry.Value as sdGameItem;
            sdItemProperty prop = sdConfDataMgr.Instance().GetItemById(item.templateID);
            if (prop != null)
            {
                saveOrgFashions[prop.Character] = item;
            }
        }
    }

    /// <summary>
    /// True while the reward view is open.
    /// </summary>
    public bool IsShowReward()
    {
        return rewardView.gameObject.activeSelf;
    }

    /// <summary>
    /// Sends a detail request for the current gacha entry. The view itself opens through
    /// InitUIRewardList.
    /// </summary>
    public void ShowReward()
    {
        sdMallMsg.Send_CS_SHOP_GATCHA_DETAIL_REQ(AvatarGachaPanel.SelectedServerIndex);
    }

    public void InitUIRewardList()
    {
        rewardView.gameObject.SetActive(true);
        rewardView.Init();
    }

    public void CloseReward()
    {
        rewardView.Close();
    }

    private string GetSuitBuffString(int _suitID)
    {
        return string.Empty;
    }

    /// <summary>
    /// Builds an item from config alone. Its instance ID equals the template ID, with level 1 and
    /// count 1, so it is used only for previews and try-ons. Returns null when the ID has no item
    /// config.
    /// </summary>
    private sdGameItem GetSdGameItem(int _id)
    {
        sdGameItem item = new sdGameItem();
        item.instanceID = (ulong)_id;
        item.templateID = _id;
        item.upLevel = 1;
        item.count = 1;
        item.upExp = 0;
        item.isLock = false;
        item.gemNum = 0;
        item.iRDNum = 0;
        item.iRDNum2 = 0;

        sdItemProperty prop = sdConfDataMgr.Instance().GetItemById(item.templateID);
        if (prop == null)
        {
            return null;
        }
        item.mdlPath = prop.Filename;
        item.femalemdlPath = prop.FilenameW;
        item.mdlPartName = prop.FilePart;
        item.anchorNodeName = sdGameActor.WeaponDummy(prop.Character);
        item.itemClass = prop.Class;
        item.subClass = prop.SubClass;
        item.level = prop.Level;
        item.quility = prop.Quility;
        item.equipPos = prop.Character;
        item.suitId = prop.SuitID;
        item.isGem = false;
        item.canUse = prop.CanUse == 1 ? true : false;
        // An item can be used only when CanUse is 1, and can be sold only when its Value is above
        // 0.
        item.canSell = prop.Value > 0 ? true : false;
        item.maxUpLevel = prop.MaxUp;
        return item;
    }

    /// <summary>
    /// Reads Item1.ItemID to Item6.ItemID from the suit config. A missing suit gives an empty list.
    /// IDs without item config are logged and skipped, so the list can hold fewer than six items.
    /// int.Parse throws if a value is not an integer.
    /// </summary>
    private List<sdGameItem> GetSuitItemList(int _suitID)
    {
        List<sdGameItem> list = new List<sdGameItem>();
        sdHashtable table = sdConfDataMgr.Instance().GetSuit(_suitID);
        if (table == null)
        {
            Debug.Log("(VALLELIA)AvatarGachaPanel:GetSuitItemList.table is null");
            return list;
        }
        for (int i = 1; i <= 6; ++i)
        {
            string str = string.Format("Item{0}.ItemID", i);
            int id = int.Parse(table[str].ToString());
            sdGameItem item = GetSdGameItem(id);
            if (item == null)
            {
                Debug.LogWarning("Not Create sdGameItem = " + id);
                continue;
            }
            list.Add(item);
        }
        return list;
    }
    #endregion

    #region new Event 2015.3.14

    /// <summary>
    /// Closes the lottery and avatar gacha windows, then opens the fashion window.
    /// </summary>
    private void ShowFashionShop(GameObject _object)
    {
        Singleton<sdUICharacter>.Instance.CloseLotterySelectWnd();
        Singleton<sdUICharacter>.Instance.CloseAvatarGachaWnd();
        Singleton<sdUICharacter>.Instance.ShowFashionWndForGacha();
    }

    /// <summary>
    /// Shows the VIP icon only when a current VIP config exists and its cooltime is above 0.
    /// </summary>
    private void Refresh_vip_icon()
    {
        bool isDeal1 = false;
        VipConfigTable table = VipBMgr.GetCurrentTable();
        if (table != null)
        {
            if (table.cooltime > 0)
            {
                isDeal1 = true;
            }
        }
        m_GO_vip_root.SetActive(isDeal1);
    }

    public void SelectAvatarLeft()
    {
        // Steps left, stopping at sample 0. SetSelectedServerIndex then rebuilds the preview for
        // the new sample.
        selectedAvartarIndex -= 1;

        if (selectedAvartarIndex < 0)
        {
            selectedAvartarIndex = 0;
        }
        SetSelectedServerIndex(EyeGlobal.m_avatarServerIdex);
        SetAvatarArrowCondition();
    }

    public void SelectAvatarRight()
    {
        // Steps right, stopping at the last counted sample. With maxAvatarCount 2, index 1 stays
        // at 1.
        selectedAvartarIndex += 1;

        if (selectedAvartarIndex > maxAvatarCount - 1)
        {
            selectedAvartarIndex = maxAvatarCount - 1;
        }

        SetSelectedServerIndex(EyeGlobal.m_avatarServerIdex);
        SetAvatarArrowCondition();
    }

    /// <summary>
    /// With exactly one sample both avatar arrows hide. Otherwise, with maxAvatarCount 3: index 0
    /// shows only right, 1 shows both, and 2 shows only left. It ends by refreshing the suit name
    /// label.
    /// </summary>
    public void SetAvatarArrowCondition()
    {
        if (maxAvatarCount == 1)
        {
            avatarArrow[0].SetActive(false);
            avatarArrow[1].SetActive(false);
        }
        else
        {
            if (selectedAvartarIndex == 0)
            {
                avatarArrow[0].SetActive(false);
            }
            else
            {
                avatarArrow[0].SetActive(true);
            }

            if (selectedAvartarIndex == maxAvatarCount - 1)
            {
                avatarArrow[1].SetActive(false);
            }
            else
            {
                avatarArrow[1].SetActive(true);
            }
        }
        ResetAvatar();
    }
    #endregion

    public override eUI Get_ui_type()
    {
        return eUI.GACHA_AVATAR;
    }
    /// <summary>
    /// Makes the first gacha entry current before Init, so m_gachaAvatarList must not be empty. It
    /// then enables the banner and avatar groups.
    /// </summary>
    public override void Show()
    {
        base.Show();
        sdGameLevel.instance.isChangeUIShaderDir = true;
        sdTownTopUI.ThisComponent().SetInfo(true, string.Format(EyeLocale.GetLocalText("6237")));
        sdGameLevel.instance.chatBubble_root.SetActive(false);
        EyeGlobal.m_avatarServerIdex = Singleton<sdMallManager>.Instance.m_gachaAvatarList[0].m_ID;
        Init();

        SetActiveLeftRight(true);

        Reset();
    }

    /// <summary>
    /// Undoes what Show and Init changed: the avatar camera is disabled at orthographic size 1.0,
    /// the UI shader settings and chat bubbles are restored, and the top bar returns to normal.
    /// </summary>
    public override void Hide()
    {
        sdGameLevel.instance.chatBubble_root.SetActive(true);
        sdGameLevel.instance.StopLevelSound();
        m_CardIndex = 0;
        Singleton<sdMallManager>.Instance.goToNext = AfterPick.AvatarClose;
        sdGameLevel.instance.avatarCamera.enabled = false;
        sdGameLevel.instance.avatarCamera.orthographicSize = 1.0f;
        sdGameLevel.instance.isChangeUIShaderDir = false;
        sdGameLevel.instance.UIShaderDirPos = new Vector3(0f, -10f, -100f);
        sdTownTopUI.ThisComponent().Show();
        sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
        base.Hide();
    }

    void OnDisable()
    {
    }

    public override void Refresh(ResLoadParams _param)
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Drawing phase: after ms_drawingTime the ball view is swapped for the results view and
        // cards are dealt. During the last 1.5 s before that, the character fades out.
        if (m_eDCSTstep == eDrawCardStep.eDCS_Drawing)
        {
            m_fTime += Time.deltaTime;
            if (m_fTime > ms_drawingTime)
            {
                m_Drawing.SetActive(false);
                m_DrawResult.SetActive(true);
                DealingCard();
            }
            else if (m_fTime > ms_drawingTime - 1.5f)
            {
                Color col = m_drawCharacter.color;
                // Alpha falls linearly from 1 at 1.0 s to 0 at 2.5 s. For example m_fTime 1.75
                // gives 1 - 0.75 / 1.5 = 0.5.
                m_drawCharacter.color = new Color(col.r, col.g, col.b, 1.0f - (m_fTime - (ms_drawingTime - 1.5f)) / 1.5f);
            }
        }
        else if (m_eDCSTstep == eDrawCardStep.eDCS_DrawingEnd)
        {
            // DrawingEnd waits for the deal tweens. One card plays its sound at 0.5 s and flips at
            // 0.9 s. Ten cards play at 1.0 s and flip at 3.4 s. FlapCard leaves this phase, so the
            // flip fires once.
            m_fTime += Time.deltaTime;
            if (m_templatelist.Count == 1)
            {
                if (ms_bDealCardSound && m_fTime > ms_fDealOneCardSoundTime)
                {
                    ms_bDealCardSound = false;
                    Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/card_appear.wav", 1.0f, 0);
                }

                if (m_fTime > ms_onedrawingEnd)
                {
                    FlapCard(m_CardIndex);
                }
            }
            else
            {
                if (ms_bDealCardSound && m_fTime > ms_fDealTenCardSoundTime)
                {
                    ms_bDealCardSound = false;
                    Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_3/ten_card.wav", 1.0f, 0);
                }

                if (m_fTime > ms_tendrawingEnd)
                {
                    FlapCard(m_CardIndex);
                }
            }
        }
        else if (m_eDCSTstep == eDrawCardStep.eDCS_CardShowing)
        {
            // CardShowing plays its sound once after 0.5 s and otherwise waits. Only CardShowOver
            // moves on from this phase.
            m_fTime += Time.deltaTime;
            if (ms_bCardShowSound && m_fTime > ms_fCardShowSoundTime)
            {
                ms_bCardShowSound = false;
                Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/one_pet.wav", 1.0f, 0);
            }
        }
        else if (m_eDCSTstep == eDrawCardStep.eDCS_CardShowingEnd)
        {
            m_fTime += Time.deltaTime;
            // && binds tighter than ||, so this reads as (over 0.8 s with many cards) or (over 1.3
            // s with one card), and then the next card flips.
            bool bSingle = m_templatelist.Count == 1 ? true : false;
            if (m_fTime > 0.8f && !bSingle || m_fTime > 1.3f && bSingle)
            {
                m_CardIndex++;
                FlapCard(m_CardIndex);
            }
        }
        else if (m_eDCSTstep == eDrawCardStep.eDCS_CardFlaping)
        {
            // Each flip takes 0.34 s per card in the ten layout and 1.0 s for a single card, after
            // which the flipped card is handled.
            m_fTime += Time.deltaTime;
            if (m_fTime > ms_tenflapcardTime && (m_templatelist.Count > 1) || m_fTime > ms_oneflapcardTime && (m_templatelist.Count == 1))
            {
                if (m_CardIndex < m_templatelist.Count)
                {
                    GameObject card = m_templatelist.Count == 1 ? m_onecard : m_tencard;
                    // A pet card stops for the full card show. Other cards play the item sound,
                    // turn their sparkle on once and flip the next card in turn.
                    if (m_templatelist[m_CardIndex].petcard)
                    {
                        m_eDCSTstep = eDrawCardStep.eDCS_CardShowing;
                        m_fTime = 0.0f;
                        ms_bCardShowSound = true;
                        ms_bPetSound = true;
                        ShowAvatarItem(m_templatelist[m_CardIndex].templateID);
                    }
                    else
                    {
                        Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/one_item.wav", 1.0f, 0);
                        if (m_templatelist.Count == 1)
                        {
                            if (m_bSmallEffectStart)
                            {
                                m_bSmallEffectStart = false;
                                card.transform.FindChild("item" + m_CardIndex).FindChild("item_Y").FindChild("effect2").gameObject.SetActive(true);
                                // The single card's glow starts at zero scale and is activated
                                // here. OpenItem then plays its scale tween.
                                card.transform.FindChild("item" + m_CardIndex).FindChild("item_Y").FindChild("effect").localScale = Vector3.zero;
                                card.transform.FindChild("item" + m_CardIndex).FindChild("item_Y").FindChild("effect").gameObject.SetActive(true);
                            }
                        }
                        else
                        {
                            if (m_bSmallEffectStart)
                            {
                                m_bSmallEffectStart = false;
                                card.transform.FindChild("item" + m_CardIndex).FindChild("item_Y").FindChild("effect2").gameObject.SetActive(true);
                            }
                        }

                        m_CardIndex++;
                        if (m_CardIndex < m_templatelist.Count)
                        {
                            FlapCard(m_CardIndex);
                        }
                    }
                }
            }

            // Once every card is revealed, the continue step follows.
            if (m_CardIndex >= m_templatelist.Count)
            {
                m_eDCSTstep = eDrawCardStep.eDCS_FlapContinue;
            }
        }
        else if (m_eDCSTstep == eDrawCardStep.eDCS_FlapContinue)
        {
            // Item colliders are enabled only now, so drawn items become clickable after the whole
            // reveal.
            for (int i = 0; i < m_templatelist.Count; ++i)
            {
                GameObject card = m_templatelist.Count == 1 ? m_onecard : m_tencard;
                Transform trans = card.transform.FindChild("item" + i.ToString()).FindChild("item_Y").FindChild("item");
                trans.GetComponent<BoxCollider>().enabled = true;
            }
            m_Continue.SetActive(true);
            // A zero bonus count hides the bonus icon. Any other count shows it with that count.
            if (EyeGlobal.m_bonus_item_count == 0)
            {
                m_bonus_item.gameObject.SetActive(false);
            }
            else
            {
                m_bonus_item.gameObject.SetActive(true);
                m_bonus_item.SetInfo((ulong)512, EyeGlobal.m_bonus_item_count);
            }
            // Over leaves Update idle until the next purchase result.
            m_eDCSTstep = eDrawCardStep.eDCS_Over;
        }

        // Unscaled time keeps the refresh running when the time scale changes. Subtracting 1 keeps
        // the leftover fraction, so the timer does not drift.
        m_fInterval += Time.unscaledDeltaTime;
        if (m_fInterval > 1.0f)
        {
            m_fInterval -= 1.0f;
            RefreshDiamond();
        }
    }

    /// <summary>
    /// Sends the provide request for the current gacha entry and marks the avatar window to close
    /// afterwards.
    /// </summary>
    public void OnConfirm()
    {
        Debug.Log("[OnConfirm] --------- ");
        Singleton<sdMallManager>.Instance.goToNext = AfterPick.AvatarClose;
        sdMallMsg.Send_CS_SHOP_GATCHA_PROVIDE_REQ(EyeGlobal.m_avatarServerIdex);
    }

    public void SetActiveLeftRight(bool bActive)
    {
        // Shows or hides the left and right groups together. OnBuyPetAck hides them during the
        // draw.
        NGUITools.SetActive(group_Left, bActive);
        NGUITools.SetActive(group_Right, bActive);
    }

    /// <summary>
    /// Turns a purchase result into the draw animation. The new-banner flow needs refMsg2 and the
    /// old flow needs refMsg1, and a missing one ends the call with nothing changed.
    /// </summary>
    private void OnBuyPetAck(CliProto.SC_SHOP_BUY_PET_ACK refMsg1, CliProto.SC_SHOP_GATCHA_BUY_ACK refMsg2)
    {
        if (MagicTowerPanel.bNewBanner)
        {
            if (refMsg2 == null)
            {
                return;
            }
        }
        else
        {
            if (refMsg1 == null)
            {
                return;
            }
        }

        // Defaults to a gold, multi-card draw until the banner settings or the message type say
        // otherwise.
        BannerCell.CostType costType = BannerCell.CostType.Gold;
        bool bSingle = false;
        if (MagicTowerPanel.bNewBanner)
        {
            costType = (BannerCell.CostType)(AvatarGachaPanel.buyCostType);
            bSingle = AvatarGachaPanel.m_bOnePickUp;
        }
        else
        {
            m_buyType = (HeaderProto.EBuyPetType)refMsg1.m_Type;
            // In the older flow the message type gives both currency and draw size. Any type not
            // listed keeps Gold and takes its layout from the item count.
            switch (m_buyType)
            {
                case HeaderProto.EBuyPetType.EBuyPetType_Cheap:
                    {
                        costType = BannerCell.CostType.Gold;
                        bSingle = true;
                    }
                    break;
                case HeaderProto.EBuyPetType.EBuyPetType_Cheap10:
                    {
                        costType = BannerCell.CostType.Gold;
                        bSingle = false;
                    }
                    break;
                case HeaderProto.EBuyPetType.EBuyPetType_Expensive:
                    {
                        costType = BannerCell.CostType.Diamond;
                        bSingle = true;
                    }
                    break;
                case HeaderProto.EBuyPetType.EBuyPetType_Expensive10:
                    {
                        costType = BannerCell.CostType.Diamond;
                        bSingle = false;
                    }
                    break;
                default:
                    bSingle = refMsg1.m_Count == 1;
                    break;
            }
        }

        // Clears the pending flag, so effect loads still arriving will not replay this result.
        m_bNeedBuyPetAck = false;
        // Records the currency as an int for other screens, then sets both cost icons to match.
        EyeGlobal.m_avatarCostType = (int)costType;

        onecosttype.spriteName = costType == BannerCell.CostType.Gold ? "icon_jinb" : "icon_xz";
        tencosttype.spriteName = costType == BannerCell.CostType.Gold ? "icon_jinb" : "icon_xz";

        m_lbTips.text = EyeLocale.GetLocalText("6171");

        // The one-card or ten-card layout is chosen here and used for every slot lookup below.
        bool bOneCard = bSingle ? true : false;
        GameObject card = bOneCard ? m_onecard : m_tencard;

        m_lbTips.transform.localPosition = bOneCard ? ms_oneTipsPos : ms_tenTipsPos;
        m_templatelist.Clear();
        int count = 0;

        if (MagicTowerPanel.bNewBanner)
        {
            // Each new-format entry gives its template ID and quantity straight from its item
            // info.
            count = refMsg2.m_Count;
            for (int i = 0; i < count; i++)
            {
                stItem item = new stItem();
                item.templateID = (uint)refMsg2.m_Items[i].m_ItemInfo.m_TemplateId;
                item.count = (uint)refMsg2.m_Items[i].m_ItemInfo.m_Num;
                m_templatelist.Add(item);
            }
        }
        else
        {
            count = refMsg1.m_Count;
            for (int i = 0; i < count; i++)
            {
                stItem item = new stItem();
                // Each old-format result takes its template ID and quantity from element 1 of its
                // info array.
                item.templateID = refMsg1.m_BuyPetInfos[i].m_BuyPetInfo[1].m_ItemTemplateID;
                item.count = refMsg1.m_BuyPetInfos[i].m_BuyPetInfo[1].m_Num;
                m_templatelist.Add(item);
            }
        }

        List<sdItemProperty> props = new List<sdItemProperty>();
        for (int i = 0; i < m_templatelist.Count; i++)
        {
            sdItemProperty prop = sdConfDataMgr.Instance().GetItemById((int)m_templatelist[i].templateID);
            props.Add(prop);
        }
        // Passes the drawn items' configs to the level's gacha action.
        sdGameLevel.instance.PlayGachaAction(0, props, "null");

        // In multi-card draws the first item swaps with a random one, so the first card flipped
        // varies. With count 10, Range(0, 10) gives 0..9. For example 7 exchanges items 0 and 7,
        // and 0 leaves the order unchanged.
        if (!bOneCard)
        {
            int randIndex = UnityEngine.Random.Range(0, count);
            stItem t = m_templatelist[0];
            m_templatelist[0] = m_templatelist[randIndex];
            m_templatelist[randIndex] = t;
        }

        EyeSDK.LogGacha("totalCount: " + m_templatelist.Count);
        for (int i = 0; i < m_templatelist.Count; i++)
        {
            EyeSDK.LogGacha("UIIndex: " + i);

            Transform trans = null;
            // Slot i of the chosen layout. Slots run item0..item9 in the ten layout and item0 in
            // the one-card layout.
            GameObject tsf = card.transform.FindChild("item" + i.ToString()).FindChild("item_Y").FindChild("card").gameObject;
            tsf.SetActive(true);
            // The single card starts at zero scale and grows with the deal tweens. Ten-card backs
            // start at their resting scale.
            if (bOneCard)
            {
                tsf.transform.localScale = Vector3.zero;
            }
            else
            {
                tsf.transform.localScale = ms_tenCardScale;
            }
            tsf.transform.localRotation = Quaternion.identity;
            trans = card.transform.FindChild("item" + i.ToString()).FindChild("item_Y").FindChild("item");
            if (bOneCard)
            {
                trans.gameObject.SetActive(false);
            }

            // The item face starts shrunk and unclickable. OpenItem grows it, and FlapContinue
            // enables its collider.
            trans.GetComponent<BoxCollider>().enabled = false;
            trans.localScale = Vector3.zero;

            uint templateID = m_templatelist[i].templateID;
            sdItemProperty prop = sdConfDataMgr.Instance().GetItemById((int)templateID);
            sdItemIcon icon = trans.GetComponent<sdItemIcon>();
            icon.panelType = prop.Class == (int)ItemClass.EQUIP_PET ? PanelType.petcard : PanelType.itemcard;

            Transform parent = card.transform.FindChild("item" + i.ToString()).FindChild("item_Y").FindChild("effect");
            // Clears the previous draw's glow effects. DetachChildren removes them from the
            // hierarchy at once, since Destroy waits until the end of the frame.
            for (int i1 = 0; i1 < parent.childCount; i1++)
            {
                Transform t = parent.GetChild(i1);
                if (t != null)
                {
                    GameObject.Destroy(t.gameObject);
                }
            }
            parent.DetachChildren();

            Transform parent2 = card.transform.FindChild("item" + i.ToString()).FindChild("item_Y").FindChild("effect2");
            for (int i2 = 0; i2 < parent2.childCount; i2++)
            {
                Transform t = parent2.GetChild(i2);
                if (t != null)
                {
                    GameObject.Destroy(t.gameObject);
                }
            }
            parent2.DetachChildren();

            GameObject itemEffect = null;
            // Pets of quality above 2 become pet cards and get the full card show. A pet not yet
            // owned is marked new and added to the owned list, so a second copy in the same draw
            // shows the owned text.
            if (prop.Class == (int)ItemClass.EQUIP_PET && prop.Quility > 2)
            {
                m_templatelist[i].petcard = true;
                uint petTempID = templateID;
                prop = sdConfDataMgr.Instance().GetItemById((int)templateID);
                m_templatelist[i].bPet = !listHaveItem.Contains((int)m_templatelist[i].templateID);
                if (m_templatelist[i].bPet)
                {
                    listHaveItem.Add((int)m_templatelist[i].templateID);
                }
                m_petlst.Add(petTempID);
            }
            else
            {
                // Other items hide effect2 until their flip and get a sparkle clone, scaled up to
                // 100 to match the UI space.
                parent2.gameObject.SetActive(false);
                m_templatelist[i].petcard = false;
                itemEffect = Instantiate(m_smallEffect) as GameObject;
                itemEffect.SetActive(true);
                itemEffect.transform.parent = parent2;
                itemEffect.transform.localScale = new Vector3(100, 100, 100);
                itemEffect.transform.localRotation = Quaternion.identity;
                itemEffect.transform.localPosition = Vector3.zero;
            }

            // Quality picks the glow clone: 4, 3 and 5 each have one, and any other quality gets
            // no glow.
            GameObject effect1 = null;
            if (prop.Quility == 4)//紫色
            {
                effect1 = Instantiate(m_purpleEffect) as GameObject;
            }
            else if (prop.Quility == 3)//蓝色
            {
                effect1 = Instantiate(m_blueEffect) as GameObject;
            }
            else if (prop.Quility == 5)//彩色
            {
                effect1 = Instantiate(m_rainbowEffect) as GameObject;
            }

            if (effect1 != null)
            {
                effect1.SetActive(true);
                effect1.transform.parent = parent;
                effect1.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
                effect1.transform.localRotation = Quaternion.identity;
                effect1.transform.localPosition = Vector3.zero;
                // For a single card the glow stays hidden until the card is flipped.
                if (m_templatelist.Count == 1)
                {
                    parent.gameObject.SetActive(false);
                }
            }

            uint count1 = m_templatelist[i].count;
            icon.SetInfo(templateID, (int)count1);
            UILabel label = trans.FindChild("Label_name").GetComponent<UILabel>();
            label.text = prop.ShowName;
            label.color = sdConfDataMgr.Instance().GetItemQuilityColor(prop.Quility);
        }
        // Only the chosen layout is shown. Both continue prices are filled from the mall's current
        // avatar costs.
        m_onecard.SetActive(bOneCard);
        m_tencard.SetActive(!bOneCard);
        onecost.text = Singleton<sdMallManager>.Instance.m_avatarCost.ToString();
        tencost.text = Singleton<sdMallManager>.Instance.m_avatar10Cost.ToString();
        SetActiveLeftRight(false);

        // Hides the result and continue views until the draw-ball phase ends.
        m_DrawResult.SetActive(false);
        m_CardShow.SetActive(false);
        OnCloseCardShow();
        m_Continue.SetActive(false);
        // Drops the previous draw ball, so OnLoadEffect's existing-clone check lets the new ball
        // be created.
        if (m_mofaqiuEffect != null)
        {
            GameObject.Destroy(m_mofaqiuEffect);
            m_mofaqiuEffect = null;
        }

        // Avatar buy types use the second ball effect, the npc3 sprite and the diamond position.
        // All other types use the first ball, npc1 and the coin position.
        if (m_buyType == HeaderProto.EBuyPetType.EBuyPetType_Avatar || m_buyType == HeaderProto.EBuyPetType.EBuyPetType_Avatar10)
        {
            LoadEffect(m_mofaqiuEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Mofaqiu_2.prefab", "mofaqiu2");
            m_drawCharacter.spriteName = "npc3";
            m_mofaqiu.transform.localPosition = ms_diamonddrawPos;
        }
        else
        {
            LoadEffect(m_mofaqiuEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Mofaqiu_1.prefab", "mofaqiu1");
            m_drawCharacter.spriteName = "npc1";
            m_mofaqiu.transform.localPosition = ms_coindrawPos;
        }
        m_drawCharacter.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        // Only OnLoadEffect starts Drawing, by storing the ball clone. If no ball exists after the
        // load request, the phase returns to Init.
        if (m_mofaqiuEffect == null)
        {
            m_eDCSTstep = eDrawCardStep.eDCS_Init;
        }
    }

    /// <summary>
    /// Old-flow purchase result. If the effect templates exist it is handled now. Otherwise the
    /// result is marked pending and the templates are reloaded with the message attached, and
    /// OnEffectLoad replays it when they are all present.
    /// </summary>
    public void BuyPetAck(CliProto.SC_SHOP_BUY_PET_ACK refMsg)
    {
        if (m_blueEffect != null && m_purpleEffect != null && m_smallEffect != null)
        {
            OnBuyPetAck(refMsg, null);
        }
        else
        {
            m_bNeedBuyPetAck = true;
            LoadEffect(m_rainbowEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_rainbow.prefab", "rainbowEffect", refMsg);
            LoadEffect(m_blueEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Languang.prefab", "blueEffect", refMsg);
            LoadEffect(m_purpleEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Ziguang.prefab", "purpleEffect", refMsg);
            LoadEffect(m_smallEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Xiaoshan.prefab", "smallEffect", refMsg);
        }
    }

    /// <summary>
    /// New-flow purchase result, handled the same way. It proceeds at once only when all four
    /// templates exist.
    /// </summary>
    public void BuyPetAck(CliProto.SC_SHOP_GATCHA_BUY_ACK refMsg)
    {
        if (m_blueEffect != null && m_purpleEffect != null && m_smallEffect != null && m_rainbowEffect != null)
        {
            OnBuyPetAck(null, refMsg);
        }
        else
        {
            m_bNeedBuyPetAck = true;
            LoadEffect(m_rainbowEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_rainbow.prefab", "rainbowEffect", refMsg);
            LoadEffect(m_blueEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Languang.prefab", "blueEffect", refMsg);
            LoadEffect(m_purpleEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Ziguang.prefab", "purpleEffect", refMsg);
            LoadEffect(m_smallEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Xiaoshan.prefab", "smallEffect", refMsg);
        }
    }

    /// <summary>
    /// Called when the pet show is dismissed. It returns to the results view, opens the current
    /// card's item and enters CardShowingEnd, after which Update flips the next card.
    /// </summary>
    public void CardShowOver()
    {
        m_CardShow.SetActive(false);
        OnCloseCardShow();
        m_DrawResult.SetActive(true);
        OpenItem(m_CardIndex);
        m_eDCSTstep = eDrawCardStep.eDCS_CardShowingEnd;
        m_fTime = 0.0f;
    }

    /// <summary>
    /// Fills the full card show for a drawn pet. Its name is coloured by quality, and the
    /// description is chosen by whether the pet was new to the player.
    /// </summary>
    public void ShowAvatarItem(uint templateID)
    {
        sdItemProperty prop = sdConfDataMgr.Instance().GetItemById((int)templateID);
        m_lbPetName.text = prop.ShowName;
        m_lbPetName.color = sdConfDataMgr.Instance().GetItemQuilityColor(prop.Quility);
        if (m_templatelist[m_CardIndex].bPet)
        {
            m_lbDescription.text = EyeLocale.GetLocalText("6238");
        }
        else
        {
            m_lbDescription.text = EyeLocale.GetLocalText("6239");
        }

        m_CardShow.SetActive(true);

        if (m_templatelist.Count == 1)
        {
            // A single card's glow is hidden while the full show is open. OpenItem shows it again
            // after CardShowOver.
            m_onecard.transform.FindChild("item" + m_CardIndex).FindChild("item_Y").FindChild("effect").gameObject.SetActive(false);
        }

        CloneEffectBg();

        // The large icon appears 1.5 s into the show.
        StartCoroutine(SetAvatarIcon(templateID, 1.5f));

        Singleton<sdUICharacter>.Instance.OnPlayTweenAnimation(m_CardShow);
    }

    /// <summary>
    /// Hides the show icon, waits, then shows it with the item. WaitForSeconds follows scaled time.
    /// </summary>
    IEnumerator SetAvatarIcon(uint _itemID, float _fWaitTime)
    {
        showItemIcon.gameObject.SetActive(false);
        yield return new WaitForSeconds(_fWaitTime);

        showItemIcon.gameObject.SetActive(true);
        showItemIcon.SetInfo((ulong)_itemID);
    }

    /// <summary>
    /// Places a loaded pet model in front of the pet camera, replacing any earlier one named
    /// petModel. It puts the model on the PetNode layer and shows the pet texture.
    /// </summary>
    private void OnPetLoad(ResLoadParams param, UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }
        GameObject model = Instantiate(obj) as GameObject;
        sdConfDataMgr.Instance().OnModelPlayAnm(model, "cheer02", false);
        model.name = "petModel";
        if (sdGameLevel.instance.petCamera.transform.Find("petModel") != null)
        {
            // DestroyImmediate removes the old model now, so it is gone before the new one is
            // added.
            DestroyImmediate(sdGameLevel.instance.petCamera.transform.Find("petModel").gameObject);
        }
        model.transform.parent = sdGameLevel.instance.petCamera.transform;
        model.transform.localPosition = new Vector3(0.0f, -1.0f, 5.0f);
        model.transform.localRotation = Quaternion.AngleAxis(180, Vector3.up);
        model.transform.localScale *= 1.5f;
        // Every child transform moves to PetNode, the layer the pet camera's texture is shown
        // from.
        int layer = LayerMask.NameToLayer("PetNode");
        Transform[] trans1 = model.GetComponentsInChildren<Transform>();
        foreach (Transform t in trans1)
        {
            t.gameObject.layer = layer;
        }

        UITexture tex = transform.FindChild("cardshow/Texture").GetComponent<UITexture>();
        tex.mainTexture = sdGameLevel.instance.petTexture;
        sdGameLevel.instance.petCamera.enabled = true;
        tex.gameObject.SetActive(true);
    }

    /// <summary>
    /// Callback for every effect load. The info tag chooses the handling, and a null asset is
    /// ignored.
    /// </summary>
    private void OnLoadEffect(ResLoadParams param, UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        if (param.info == ("mofaqiu1"))
        {
            // When a ball clone already exists, the newly loaded one is discarded.
            if (m_mofaqiuEffect != null)
            {
                return;
            }
            m_mofaqiuEffect = Instantiate(obj) as GameObject;
            m_mofaqiuEffect.transform.parent = m_mofaqiu.transform;
            m_mofaqiuEffect.transform.localPosition = Vector3.zero;
            m_mofaqiuEffect.transform.localRotation = Quaternion.identity;
            m_mofaqiuEffect.transform.localScale = Vector3.one;
            // The ball clone starts the Drawing phase from card 0, with the timer at zero.
            m_eDCSTstep = eDrawCardStep.eDCS_Drawing;
            m_CardIndex = 0;
            m_fTime = 0f;
            m_Drawing.SetActive(true);
        }
        else if (param.info == ("mofaqiu2"))
        {
            if (m_mofaqiuEffect != null)
            {
                return;
            }
            m_mofaqiuEffect = Instantiate(obj) as GameObject;
            m_mofaqiuEffect.transform.parent = m_mofaqiu.transform;
            m_mofaqiuEffect.transform.localPosition = Vector3.zero;
            m_mofaqiuEffect.transform.localRotation = Quaternion.identity;
            m_mofaqiuEffect.transform.localScale = Vector3.one;
            m_eDCSTstep = eDrawCardStep.eDCS_Drawing;
            m_CardIndex = 0;
            m_fTime = 0f;
            m_Drawing.SetActive(true);
            Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/magic_ball.wav", 1.0f, 0);
        }
        else if (param.info == ("rainbowEffect"))
        {
            // An existing template wins, and a later copy of the same asset is ignored.
            if (m_rainbowEffect != null)
            {
                return;
            }

            m_rainbowEffect = Instantiate(obj) as GameObject;
            m_rainbowEffect.transform.parent = m_DrawResult.transform;
            m_rainbowEffect.transform.localPosition = Vector3.zero;
            m_rainbowEffect.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
            m_rainbowEffect.SetActive(false);
            // The attached message is cast by the current banner mode, so the mode must not change
            // between the purchase call and the load finishing.
            if (MagicTowerPanel.bNewBanner)
            {
                OnEffectLoad((CliProto.SC_SHOP_GATCHA_BUY_ACK)param.userdata0);
            }
            else
            {
                OnEffectLoad((CliProto.SC_SHOP_BUY_PET_ACK)param.userdata0);
            }
        }
        else if (param.info == ("blueEffect"))
        {
            if (m_blueEffect != null)
            {
                return;
            }

            m_blueEffect = Instantiate(obj) as GameObject;
            m_blueEffect.transform.parent = m_DrawResult.transform;
            m_blueEffect.transform.localPosition = Vector3.zero;
            m_blueEffect.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
            m_blueEffect.SetActive(false);
            if (MagicTowerPanel.bNewBanner)
            {
                OnEffectLoad((CliProto.SC_SHOP_GATCHA_BUY_ACK)param.userdata0);
            }
            else
            {
                OnEffectLoad((CliProto.SC_SHOP_BUY_PET_ACK)param.userdata0);
            }
        }
        else if (param.info == ("purpleEffect"))
        {
            if (m_purpleEffect != null)
            {
                return;
            }

            m_purpleEffect = Instantiate(obj) as GameObject;
            m_purpleEffect.transform.parent = m_DrawResult.transform;
            m_purpleEffect.transform.localPosition = Vector3.zero;
            m_purpleEffect.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
            m_purpleEffect.SetActive(false);
            if (MagicTowerPanel.bNewBanner)
            {
                OnEffectLoad((CliProto.SC_SHOP_GATCHA_BUY_ACK)param.userdata0);
            }
            else
            {
                OnEffectLoad((CliProto.SC_SHOP_BUY_PET_ACK)param.userdata0);
            }
        }
        else if (param.info == ("smallEffect"))
        {
            if (m_smallEffect != null)
            {
                return;
            }

            m_smallEffect = Instantiate(obj) as GameObject;
            m_smallEffect.transform.parent = m_DrawResult.transform;
            m_smallEffect.transform.localPosition = Vector3.zero;
            m_smallEffect.transform.localScale = new Vector3(200, 200, 200);
            m_smallEffect.SetActive(false);
            if (MagicTowerPanel.bNewBanner)
            {
                OnEffectLoad((CliProto.SC_SHOP_GATCHA_BUY_ACK)param.userdata0);
            }
            else
            {
                OnEffectLoad((CliProto.SC_SHOP_BUY_PET_ACK)param.userdata0);
            }
        }
    }

    /// <summary>
    /// Replays the pending purchase only when all four templates exist. Whichever template finishes
    /// last triggers it, and earlier callbacks do nothing.
    /// </summary>
    private void OnEffectLoad(CliProto.SC_SHOP_BUY_PET_ACK refmsg)
    {
        if (m_bNeedBuyPetAck &&
            m_smallEffect != null &&
            m_purpleEffect != null &&
            m_blueEffect != null &&
            m_rainbowEffect != null)
        {
            OnBuyPetAck(refmsg, null);
        }
    }

    private void OnEffectLoad(CliProto.SC_SHOP_GATCHA_BUY_ACK refmsg)
    {
        if (m_bNeedBuyPetAck &&
            m_smallEffect != null &&
            m_purpleEffect != null &&
            m_blueEffect != null &&
            m_rainbowEffect != null)
        {
            OnBuyPetAck(null, refmsg);
        }
    }

    /// <summary>
    /// Destroys the given object if it exists, then requests the asset with strType as its tag.
    /// OnLoadEffect creates and stores the clone.
    /// </summary>
    private void LoadEffect(GameObject effect, string strName, string strType)
    {
        if ((bool)effect)
        {
            Destroy(effect);
        }
        effect = null;

        ResLoadParams param = new ResLoadParams();
        param.info = (strType);
        param.userdata0 = null;
        Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(strName, OnLoadEffect, param);
    }

    /// <summary>
    /// Same as the plain overload, but attaches the old-flow purchase message so OnLoadEffect can
    /// replay it.
    /// </summary>
    private void LoadEffect(GameObject effect, string strName, string strType, CliProto.SC_SHOP_BUY_PET_ACK msg)
    {
        if ((bool)effect)
        {
            Destroy(effect);
        }
        effect = null;

        ResLoadParams param = new ResLoadParams();
        param.info = (strType);
        param.userdata0 = msg;
        Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(strName, OnLoadEffect, param);
    }

    /// <summary>
    /// Same as the plain overload, but attaches the new-flow purchase message.
    /// </summary>
    private void LoadEffect(GameObject effect, string strName, string strType, CliProto.SC_SHOP_GATCHA_BUY_ACK msg)
    {
        if ((bool)effect)
        {
            Destroy(effect);
        }
        effect = null;

        ResLoadParams param = new ResLoadParams();
        param.info = (strType);
        param.userdata0 = msg;
        Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(strName, OnLoadEffect, param);
    }

    /// <summary>
    /// Destroys the current draw-ball clone if one exists.
    /// </summary>
    private void OnCloseDrawing()
    {
        if ((bool)m_mofaqiuEffect)
        {
            Destroy(m_mofaqiuEffect);
        }
    }

    private void OnCloseCardShow()
    {
    }

    /// <summary>
    /// Linear search of m_petlst for a template ID.
    /// </summary>
    private bool hasPet(uint id)
    {
        for (int i = 0; i < m_petlst.Count; i++)
        {
            if (m_petlst[i] == id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Starts DrawingEnd with its sound armed. It resets and plays the deal tweens for the single
    /// card or for all ten slots.
    /// </summary>
    private void DealingCard()
    {
        ms_bDealCardSound = true;
        m_eDCSTstep = eDrawCardStep.eDCS_DrawingEnd;
        m_fTime = 0.0f;
        if (m_templatelist.Count == 1)
        {
            stOneTweenUI onetweenui = m_onetweenUI[0];
            // Card tween groups 0 and 1 and the title play now. Rotation waits for FlapCard, and
            // the item and glow tweens wait for OpenItem.
            onetweenui.card_scale[0].enabled = true;
            onetweenui.card_scale[1].enabled = true;
            onetweenui.sprite_title.enabled = true;
            onetweenui.card_objrotate.enabled = false;
            onetweenui.card_scale[0].ResetToBeginning();
            onetweenui.card_scale[1].ResetToBeginning();
            onetweenui.sprite_title.ResetToBeginning();

            onetweenui.card_scale[1].transform.localScale = Vector3.zero;
            onetweenui.card_scale[1].transform.localRotation = Quaternion.identity;
            onetweenui.sprite_title.transform.localScale = Vector3.zero;
            onetweenui.card_scale[0].PlayForward();
            onetweenui.card_scale[1].PlayForward();
            onetweenui.sprite_title.PlayForward();
            onetweenui.item_scale.enabled = false;
            onetweenui.effect1_scale.enabled = false;
            onetweenui.effect_scale.enabled = false;
            onetweenui.effect_scale.transform.gameObject.SetActive(false);
        }
        else
        {
            // All ten slots are reset, however many items were drawn.
            for (int i = 0; i < 10; ++i)
            {
                stTweenUI tweenui = null;
                tweenui = m_tentweenUI[i];
                tweenui.item_pos.enabled = true;
                tweenui.item_y_pos.enabled = true;
                tweenui.card_rotate.enabled = true;
                tweenui.card_objrotate.enabled = false;
                tweenui.effect1_scale.enabled = false;
                tweenui.item_scale.enabled = false;
                tweenui.effect_scale.enabled = false;
                tweenui.item_pos.ResetToBeginning();
                tweenui.item_y_pos.ResetToBeginning();
                tweenui.card_rotate.ResetToBeginning();
                // Parks each card far away before its position tween starts, so it is not seen at
                // its old place.
                tweenui.item_y_pos.transform.localPosition = new Vector3(99999.0f, 99999.0f, 99999.0f);
                tweenui.card_scale.transform.localScale = ms_tenCardScale;
                tweenui.effect_scale.transform.localScale = Vector3.zero;
                tweenui.item_pos.PlayForward();
                tweenui.item_y_pos.PlayForward();
                tweenui.card_rotate.PlayForward();
            }
        }
    }

    /// <summary>
    /// Flips card index. It always enters CardFlaping with a zero timer, even for an index past the
    /// end, which lets Update reach its end-of-cards check.
    /// </summary>
    private void FlapCard(int index)
    {
        m_eDCSTstep = eDrawCardStep.eDCS_CardFlaping;
        m_fTime = 0.0f;
        if (index >= 0 && index < m_templatelist.Count)
        {
            m_bSmallEffectStart = true;
            if (m_templatelist.Count == 1)
            {
                stOneTweenUI onetweenui = m_onetweenUI[0];
                // Single card: tween groups 2 and 3 and the glow play, with the rotation
                // restarted.
                onetweenui.card_scale[2].enabled = true;
                onetweenui.card_scale[3].enabled = true;
                onetweenui.card_objrotate.enabled = true;
                onetweenui.effect1_scale.enabled = true;
                onetweenui.card_objrotate.Reset();
                onetweenui.card_scale[2].ResetToBeginning();
                onetweenui.card_scale[3].ResetToBeginning();
                onetweenui.effect1_scale.ResetToBeginning();
                onetweenui.card_scale[2].PlayForward();
                onetweenui.card_scale[3].PlayForward();
                onetweenui.effect1_scale.PlayForward();
            }
            else
            {
                stTweenUI tweenui = null;
                tweenui = m_tentweenUI[index];
                tweenui.card_objrotate.enabled = true;
                tweenui.card_scale.enabled = true;
                tweenui.effect1_scale.enabled = true;
                tweenui.card_scale.ResetToBeginning();
                tweenui.effect1_scale.ResetToBeginning();
                tweenui.card_objrotate.Reset();
                tweenui.card_scale.PlayForward();
                tweenui.effect1_scale.PlayForward();
            }

            // Non-pet items open at once. Pet items open later in CardShowOver.
            if (m_templatelist[index].petcard == false)
            {
                OpenItem(index);
            }
        }
    }

    /// <summary>
    /// Plays the grow tweens for one card's item face and glow. An index outside m_templatelist
    /// does nothing.
    /// </summary>
    private void OpenItem(int index)
    {
        if (index >= 0 && index < m_templatelist.Count)
        {
            if (m_templatelist.Count == 1)
            {
                stOneTweenUI onetweenui = m_onetweenUI[0];
                onetweenui.item_scale.enabled = true;
                onetweenui.effect_scale.enabled = true;
                onetweenui.item_scale.ResetToBeginning();
                onetweenui.effect_scale.ResetToBeginning();
                onetweenui.effect_scale.gameObject.SetActive(true);
                onetweenui.item_scale.transform.localScale = Vector3.zero;
                onetweenui.item_scale.PlayForward();
                onetweenui.effect_scale.PlayForward();
                // The single card's item object was deactivated in OnBuyPetAck and is activated
                // here.
                onetweenui.item_scale.gameObject.SetActive(true);
            }
            else
            {
                stTweenUI tweenui = m_tentweenUI[index];
                tweenui.item_scale.enabled = true;
                tweenui.effect_scale.enabled = true;
                tweenui.item_scale.ResetToBeginning();
                tweenui.effect_scale.ResetToBeginning();
                tweenui.item_scale.transform.localScale = Vector3.zero;
                tweenui.effect_scale.transform.localScale = Vector3.zero;
                tweenui.item_scale.PlayForward();
                tweenui.effect_scale.PlayForward();
            }
        }
    }

    /// <summary>
    /// Replaces the background copy under the card show with a new clone that starts at zero scale.
    /// </summary>
    private void CloneEffectBg()
    {
        DestoryEffectBgCopy();

        if ((bool)m_EffectBg)
        {
            m_EffectBgCopy = Instantiate(m_EffectBg) as GameObject;
            m_EffectBgCopy.transform.parent = m_CardShow.transform;
            m_EffectBgCopy.transform.localPosition = new Vector3(0f, 0f, 0f);
            m_EffectBgCopy.transform.localScale = new Vector3(0f, 0f, 0f);
            m_EffectBgCopy.SetActive(true);
        }
    }

    /// <summary>
    /// Destroys the copy if it exists and always clears the reference.
    /// </summary>
    private void DestoryEffectBgCopy()
    {
        if ((bool)m_EffectBgCopy)
        {
            Destroy(m_EffectBgCopy);
        }

        m_EffectBgCopy = null;
    }

    /// <summary>
    /// Runs about once a second from Update and only in the new-banner flow. It looks up the
    /// current gacha entry, logs and returns when none is found, then asks the mall manager for its
    /// pick-limit states.
    /// </summary>
    public void RefreshDiamond()
    {
        if (MagicTowerPanel.bNewBanner)
        {
            ulong _curDiamond = 0;
            System.DateTime curTime = System.DateTime.Now;
            int count = 0;
            int remainingTime = 0;
            string text = null;
            string sname = null;
            bool IsEnable = false;

            var tg = Singleton<sdMallManager>.Instance.GetGachaAvatar(SelectedServerIndex);
            if (tg == null)
            {
                EyeSDK.LogGacha("There's no gacha avatar content: " + SelectedServerIndex);
                return;
            }

            bool isResetTime = Singleton<sdMallManager>.Instance.IsPickNoLimitCount(remainingTime);
            bool isLimitTime = Singleton<sdMallManager>.Instance.IsPickOverCount(count, remainingTime);
        }
    }
}
