/*
 * Runs the pet gacha summon panel. It builds a scrolling column of banners from the mall manager's
 * gacha list and shows a 3D preview of the selected banner's sample pets. When a buy
 * acknowledgement arrives, it lays out the returned items as one card or a ten-card grid and
 * reveals them. CheckEffectsLoaded holds the acknowledgement until the four quality effect
 * templates exist; SetResultView then fills m_templatelist, and Init_ResultCards builds each
 * card's icon, crystal material and effects. Update steps m_eDCSTstep through the Do_ handlers,
 * with m_fTime as the per-step timer and the static EyeGlobal.gachaResultCount as the index of the
 * card being revealed. NextShowItem advances that index in one-card mode, and OnConfirm resets
 * index and state and requests the next provide data.
 */
using System.Collections.Generic;
using static CliProto;
using static HeaderProto;
using UnityEngine;

public class MagicTowerPanel : CBaseUI
{
    /// <summary>
    /// Steps of the reveal sequence, stored in m_eDCSTstep. Update's Do_ handlers act only on
    /// Drawing, DrawingEnd, CardShowing, CardShowingEnd, CardFlaping and FlapContinue. The coin and
    /// diamond flap values are written by the click handlers, where they work as a lock that makes
    /// the other currency's click return early. Init and Over mark an idle panel, and NextShowItem
    /// writes CardNextShow.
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
        eDCS_CardNextShow,
    }

    [SerializeField] UITexture texAvatar;
    [SerializeField] GameObject avatarPanel;
    /// <summary>
    /// Vertical step between stacked banners, in local units. Banner i sits at y = bannerSizeY * i,
    /// so three banners land at 0, -460 and -920, and m_objBottom lands at -1380.
    /// </summary>
    int bannerSizeY = -460;
    /// <summary>
    /// Grid slot whose item is being re-picked. ShowPickAgain sets it, and RefreshPickOneCardInfo
    /// and ShowEffectPickAgain read it, so it must be set before either of those runs.
    /// </summary>
    int UI_index;

    /// <summary>
    /// Number of sample pets on the selected banner, copied from SGatchaInfo.m_SampleNum; it is the
    /// upper bound for selectedPetIndex and for the pet arrows.
    /// </summary>
    public int maxGachaPetCount;
    public int selectedPetIndex;
    /// <summary>
    /// Full item template ID of the previewed pet. LoadPetViewModel stores it, and ShowPetInfo
    /// reduces it modulo 1000 to get the pet template.
    /// </summary>
    public uint m_selectPettemplateID;
    public int selectedBannerIndex = 0;
    public bool isGachaTest = true;
    public static bool bTestGachaSoldier = false;
    public static bool bNewBanner = true;
    /// <summary>
    /// When set, SetResultView marks every result as retryable whatever the server's m_IsRetry
    /// says, so Init_ResultCards shows a pick-again button on every grid card.
    /// </summary>
    public static bool bTestAllRetry = false;

    /// <summary>
    /// Static cost type that SetResultView reads, together with m_bOnePickUp, to choose cost icons,
    /// prices, tip placement, character sprite and draw orb prefab. Whatever these hold when the
    /// acknowledgement is processed decides the look of that result.
    /// </summary>
    public static BannerCell.CostType buyCostType = BannerCell.CostType.Gold;
    public static bool m_bOnePickUp = false;

    public GameObject m_objBottom = null;

    public GameObject TitleObj = null;

    [SerializeField]
    public GameObject leftViewPanel;
    public UISprite[] m_grade;
    public UISprite m_element;
    public UILabel m_infoLabel;
    public UILabel m_itemNameLabel;

    public stProvide m_Ratiodata = new stProvide();
    /// <summary>
    /// Multiplier applied to the summoned pet model's scale in OnPetIconLoad.
    /// </summary>
    float m_IconScale = 5F;

    public GameObject[] resultEffect;
    public bool isReconnection = false;

    public static int SelectedServerIndex = 0;

    public UICenterOnChild m_centerOnChild;
    public List<GameObject> m_bannerList = new List<GameObject>();
    public int m_bannerMax = 0;
    public GameObject[] bannerArrow;
    public GameObject[] petArrow;

    GameObject resultLight;

    public float ms_wait_continue_Time = 0.5f;
    public float ms_wait_showIcon_Time = 5f;
    /// <summary>
    /// Delay in seconds that Do_DrawingEnd waits after the deal before flipping the single card.
    /// </summary>
    public float ms_wait_showGrade_Time = 2f;
    public float ms_wait_nextcrystal_Time = 1f;
    public float ms_zoom_leafspeed_Time = 1.5f;

    public Material[] m_Materials;

    public GameObject m_btnCheck;

    /// <summary>
    /// Cached tween components for the ten grid slots, filled by Awake in slot order, so index i
    /// matches child item{i} under Sprite_ten.
    /// </summary>
    List<stTweenUI> m_tentweenUI = new List<stTweenUI>();
    /// <summary>
    /// Holds one record for the single-card layout; its card_scale tweens are stored by their
    /// tweenGroup value.
    /// </summary>
    List<stOneTweenUI> m_onetweenUI = new List<stOneTweenUI>();
    UISprite m_drawCharacter;
    public bool isOneCardMode = true;
    /// <summary>
    /// Raised when a buy acknowledgement arrives before the quality effects finish loading.
    /// OnEffectLoad builds the result view only while this is set, and SetResultView clears it so
    /// the view is built once.
    /// </summary>
    private bool m_bNeedBuyPetAck = false;
    /// <summary>
    /// Pet templates (item ID modulo 1000) already marked as new in a result. hasPet checks this
    /// list, so a second copy of the same pet gets bPet false.
    /// </summary>
    public List<uint> m_petlst = new List<uint>();

    public PetGachaActionPanel m_GachaActionPanel;
    public GameObject m_GachaActionObj;

    public GameObject m_PrepareDraw;
    private GameObject m_Drawing;
    private GameObject m_DrawResult;
    private GameObject m_CardShow;
    GameObject m_backButton;
    GameObject m_GO_vip_root;

    static float ms_flapTime = 0.25f;
    static float ms_drawingTime = 2.5f;
    /// <summary>
    /// Seconds the ten-card deal runs before the first grid card flips.
    /// </summary>
    static float ms_tendrawingEnd = 3.4f;
    static float ms_onedrawingEnd = 13f;
    /// <summary>
    /// Gap between flips in the grid. ms_oneflapcardTime is used instead when the result list holds
    /// a single entry.
    /// </summary>
    static float ms_tenflapcardTime = 0.34f;
    static float ms_oneflapcardTime = 1f;
    /// <summary>
    /// Local positions of the draw orb for the gold cost type and for the other cost type;
    /// SetResultView picks one.
    /// </summary>
    static Vector3 ms_coindrawPos = new Vector3(133f, -330f, 0f);
    static Vector3 ms_diamonddrawPos = new Vector3(121f, -200f, 0f);
    /// <summary>
    /// Tip label positions: one-pick-up results use ms_oneTipsPos, all others use ms_tenTipsPos.
    /// </summary>
    static Vector3 ms_oneTipsPos = new Vector3(5f, 85f, 0f);
    static Vector3 ms_tenTipsPos = new Vector3(-3f, 261f, 0f);

    GameObject m_onecard;
    GameObject m_tencard;
    public GameObject m_Continue;
    UISprite onecosttype;
    UISprite tencosttype;
    UILabel onecost;
    UILabel tencost;
    UILabel m_lbTips;
    GameObject m_effect1;
    GameObject m_effect2;
    GameObject m_mofaqiu;
    GameObject m_mofaqiuEffect;
    GameObject m_rainbowEffect;
    GameObject m_blueEffect;
    GameObject m_purpleEffect;
    GameObject m_smallEffect;
    public GameObject[] m_BGObj;
    bool m_bSmallEffectStart;

    /// <summary>
    /// Seconds spent in the current step. Each Do_ handler adds Time.deltaTime while its step is
    /// active, and FlapCard, DealingCard, CardShowOver and the click handlers reset it to zero.
    /// </summary>
    float m_fTime;
    public eDrawCardStep m_eDCSTstep = eDrawCardStep.eDCS_Init;
    /// <summary>
    /// Sound cue flags are raised when a phase starts and lowered once m_fTime passes the matching
    /// threshold below, so each cue fires at most once per raising.
    /// </summary>
    static bool ms_bDealCardSound = false;
    static float ms_fDealOneCardSoundTime = 0.5f;
    static float ms_fDealTenCardSoundTime = 1f;
    static bool ms_bCardShowSound = false;
    static bool ms_bPetSound = false;
    static float ms_fCardShowSoundTime = 0.5f;
    static float ms_fPetSoundTime = 1.5f;
    /// <summary>
    /// Result entries in display order, built by SetResultView from the acknowledgement. In
    /// one-card mode they are indexed by EyeGlobal.gachaResultCount, and in the grid by slot. Each
    /// entry keeps its serverIndex, so its original server position stays with it when entries are
    /// reordered.
    /// </summary>
    List<stItem> m_templatelist = new List<stItem>();
    /// <summary>
    /// Records which of the paired buttons was pressed last: the first button sets the flag true
    /// and the second sets it false. GoFirstView carries both flags across Init.
    /// </summary>
    bool m_bCoinFlap;
    bool m_bDiamondFlap;
    /// <summary>
    /// Byte copy of EyeGlobal.gachaResultCount, taken in DealingCard. LoadPetModel uses it to pick
    /// the entry whose bPet chooses the description text.
    /// </summary>
    public byte m_CardIndex;
    private UILabel m_lbPetName;

    private UILabel m_lbDescription;

    /// <summary>
    /// Resting scale of a grid card; it matches the 0.55 that Init_ResultCards writes directly.
    /// </summary>
    static Vector3 ms_tenCardScale = new Vector3(0.55F, 0.55F, 0.55F);

    GameObject m_EffectBg;
    /// <summary>
    /// Live clone of one of the EffectBg templates, made by CloneEffectBg and destroyed before each
    /// new clone.
    /// </summary>
    GameObject m_EffectBgCopy;

    public GameObject m_EffectBg_grade1;
    public GameObject m_EffectBg_grade2;
    public GameObject m_EffectBg_grade3;

    public GameObject[] m_oneCardGrade;
    public GameObject[] m_tenCardGrade;

    private sdItemIcon m_bonus_item;

    /// <summary>
    /// Accumulator for Update's once-per-second price refresh. Because it starts at 1, the first
    /// refresh runs on the first frame.
    /// </summary>
    private float m_fInterval = 1f;
    public float m_fWaitTime = 0f;

    public GameObject m_objBanner;

    public GameObject m_objPickOneWnd;
    public GameObject[] m_Buttons;
    public sdItemIcon m_resultOneIcon;
    public UILabel m_resultOneIconName;
    public GameObject uiCamera = null;

    public GameObject m_HelpWnd;
    public GameObject m_HelpCheck;

    public bool m_isConfirm;
    /// <summary>
    /// ShowHelpWnd shows the help check mark while this is false; OnClick_Block sets it false.
    /// </summary>
    public bool m_isCheckShowHelpWnd = false;
    /// <summary>
    /// Becomes true once any grid result is retryable. ShowHelpWnd shows the help window only while
    /// it is set.
    /// </summary>
    public bool m_isDoingShowHelpWnd = false;

    public bool isDoFlapCard = false;

    public bool isPlaySound = false;

    /// <summary>
    /// Templates that have already had their first summon presentation on this panel. CardShowOver
    /// shows the 3D pet the first time a template appears and the item icon after that, unless the
    /// pet manager reports the pet as owned.
    /// </summary>
    public List<uint> firstSummonPetList = new List<uint>();
    /// <summary>
    /// Snapshot of the pet bag taken at the end of Show; CardShowOver searches it for the revealed
    /// template.
    /// </summary>
    public List<SPetSmallClass> listPet = new List<SPetSmallClass>();
    public bool isShowCardIcon = false;

    /// <summary>
    /// 3D pet model spawned by OnPetIconLoad. CardShowOver, Init_ResultCards and NextShowItem
    /// destroy it before moving on.
    /// </summary>
    public GameObject SummonPet = null;

    public GameObject BTN_pickOne;
    public GameObject BTN_pickTen;
    public GameObject Price_pickOne;
    public GameObject Price_pickTen;
    public GameObject BTN_starterConfirm;
    public GameObject BTN_starterAgain;

    /// <summary>
    /// Static time of the last accepted OnConfirm. Every panel instance shares it for the
    /// three-second debounce.
    /// </summary>
    private static float fLastClick = 0;

    /// <summary>
    /// Debug overlay that shows the current step and result index, drawn only while
    /// EyeGlobal.m_isLoggingResourceCheck is set.
    /// </summary>
    void OnGUI()
    {
        if (EyeGlobal.m_isLoggingResourceCheck)
        {
            GUI.Button(new Rect(10f, 10f, 600f, 100f), string.Empty);
            GUI.Label(new Rect(20f, 40f, 800f, 60f), "[m_eDCSTstep] : " + m_eDCSTstep);
            GUI.Label(new Rect(20f, 60f, 800f, 60f), "[Count] : " + EyeGlobal.gachaResultCount);
        }
    }

    /// <summary>
    /// Returns the panel to its pre-draw state. It enables the avatar camera, hides the title,
    /// pick-again window, result, card-show and drawing views, resets the step to Init, clears both
    /// flap flags, then rebuilds the banners and centres the first one. GoFirstView saves and
    /// restores the flap flags around this call.
    /// </summary>
    public void Init()
    {
        sdGameLevel.instance.avatarCamera.enabled = true;
        sdGameLevel.instance.avatarCamera.orthographicSize = 1.2f;
        TitleObj.SetActive(false);
        // Destroy on a component reference removes only that component, not the GameObject it sits
        // on.
        if(m_GachaActionPanel != null)
        {
            Destroy(m_GachaActionPanel);
        }

        sdGameLevel.instance.UIShaderDirPos = new Vector3(-24F, 56F, 24F);

        m_objPickOneWnd.SetActive(false);
        m_DrawResult.SetActive(false);

        // The preparation view is hidden only when coming from a finished draw. Other states leave
        // it as it is, and Show turns it back on afterwards.
        if(m_eDCSTstep == eDrawCardStep.eDCS_Over)
        {
            m_PrepareDraw.SetActive(false);
        }

        m_CardShow.SetActive(false);
        m_Drawing.SetActive(false);
        m_eDCSTstep = eDrawCardStep.eDCS_Init;
        m_bDiamondFlap = false;
        m_bCoinFlap = false;

        // ResetBanner must run before CenterBanner, because CenterBanner indexes m_bannerList,
        // which ResetBanner empties and refills.
        ResetBanner();
        Debug.Log("MagicTowerPanel.init()");
        selectedBannerIndex = 0;
        CenterBanner();
    }

    /// <summary>
    /// Cancels any pending scheduled call to itself before centring the first banner, so a direct
    /// call is not followed by a repeat.
    /// </summary>
    public void BannerFirst()
    {
        CancelInvoke("BannerFirst");
        selectedBannerIndex = 0;
        CenterBanner();
    }

    /// <summary>
    /// Resets the drag panel that parents the banner column.
    /// </summary>
    public void Reset()
    {
        m_objBanner.transform.parent.GetComponent<EyeDragPanel>().Reset();
    }

    /// <summary>
    /// Rebuilds the banner column from Singleton&lt;sdMallManager&gt;.Instance.m_gachaSoldierList.
    /// The template m_objBanner is hidden and cloned once per entry. Each clone is placed
    /// bannerSizeY below the previous one and initialised as a Soldier banner with the entry's
    /// m_ID, and m_objBottom is moved to the slot after the last clone.
    /// </summary>
    public void ResetBanner()
    {
        m_objBanner.SetActive(false);

        for (int i = 0; i < m_bannerList.Count; i++)
        {
            GameObject.Destroy(m_bannerList[i]);
        }
        m_bannerList.Clear();

        // Besides the tracked clones, this destroys every sibling except the template and the
        // objects named Banner_Gold and Banner_Dia, which also removes any other children left
        // under the parent.
        foreach(Transform t in m_objBanner.transform.parent)
        {
            if(t.name != m_objBanner.name && t.name != "Banner_Gold" && t.name != "Banner_Dia") 
            {
                Destroy(t.gameObject);
            }
        }

        int count = Singleton<sdMallManager>.Instance.m_gachaSoldierList.Count;

        // i2 is declared outside the loop, so after the loop it equals count and m_objBottom lands
        // at bannerSizeY * count; with no entries that is y = 0.
        int i2 = 0;
        m_bannerMax = count;
        for (i2 = 0; i2 < count; i2++)
        {
            GameObject banner = (GameObject)GameObject.Instantiate(m_objBanner);
            banner.name = "Banner" + i2;
            banner.transform.parent = m_objBanner.transform.parent;
            banner.transform.localPosition = new Vector3(0, bannerSizeY * i2, 0);
            banner.transform.localRotation = Quaternion.Euler(Vector3.zero);
            banner.transform.localScale = Vector3.one;
            BannerCell bannerComponent = banner.GetComponent<BannerCell>();
            bannerComponent.Init(BannerCell.BannerType.Soldier,
                Singleton<sdMallManager>.Instance.m_gachaSoldierList[i2].m_ID);
            banner.SetActive(true);
            m_bannerList.Add(banner);
        }

        m_objBottom.transform.localPosition = new Vector3(0, bannerSizeY * i2, 0);
    }

    /// <summary>
    /// Returns true only for item properties with Class 101 and SubClass 2, which the card builders
    /// treat as pet cards. A null property logs an error and counts as false.
    /// </summary>
    bool Is_nice_item(sdItemProperty _itemProperty)
    {
        if (_itemProperty == null)
        {
            Debug.LogError("Is_nice_item --> prop is null");
            return false;
        }

        int subClass = _itemProperty.ID % 1000;
        if (_itemProperty.Class == 101 && 
            _itemProperty.SubClass == 2)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Shows exactly one m_oneCardGrade marker, indexed directly by grade, after switching every
    /// marker off.
    /// </summary>
    private void SetGradeInfomation(int grade)
    {
        for (int i = 0; i < m_oneCardGrade.Length; i++)
        {
            m_oneCardGrade[i].SetActive(false);
        }
        m_oneCardGrade[grade].SetActive(true);
    }

    /// <summary>
    /// Grades are 1-based while m_grade is 0-based, so grade 3 shows m_grade[2] and hides the rest;
    /// a grade outside 1..Length shows none.
    /// </summary>
    private void SetPetGrade(int nGrade)
    {
        int nIndex = nGrade - 1;

        for (int i = 0; i < m_grade.Length; ++i)
        {
            if (i == nIndex)
            {
                m_grade[i].gameObject.SetActive(true);
            }
            else
            {
                m_grade[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Turns a buy acknowledgement into the result layout. It forces one-card mode, picks cost
    /// icons, prices and draw orb from the static buyCostType and m_bOnePickUp, and copies each
    /// acknowledged item into m_templatelist with its server position. It then passes the item
    /// properties to sdGameLevel.PlayGachaAction and finally calls Init_ResultCards to build the
    /// first card. A null message changes nothing.
    /// </summary>
    void SetResultView(SC_SHOP_GATCHA_BUY_ACK refMsg2)
    {
        if (refMsg2 == null)
        {
            return;
        }

        isOneCardMode = true;

        BannerCell.CostType tosto_CostType = BannerCell.CostType.Gold;
        bool tosto_bOnePickUp = false;
        tosto_CostType = buyCostType;
        tosto_bOnePickUp = m_bOnePickUp;

        // Clearing the flag here means later effect-load callbacks will not build this view a
        // second time.
        m_bNeedBuyPetAck = false;

        onecosttype.spriteName = tosto_CostType == BannerCell.CostType.Gold ? "icon_jinb" : "icon_xz";
        tencosttype.spriteName = tosto_CostType == BannerCell.CostType.Gold ? "icon_jinb" : "icon_xz";

        bool tmpbNewPickUp = tosto_bOnePickUp ? true : false;
        m_lbTips.text = EyeLocale.GetLocalText("6172");
        // The tip stays hidden until ShowRewardTitle reveals it at the end of the reveal.
        m_lbTips.gameObject.SetActive(false);
        m_lbTips.transform.localPosition = tmpbNewPickUp ? ms_oneTipsPos : ms_tenTipsPos;

        // Entries are rebuilt from scratch for each acknowledgement. serverIndex records the
        // original position i and stays with the entry through the swap below.
        m_templatelist.Clear();
        int totalCount = (int)refMsg2.m_Count;
        EyeSDK.LogGacha("totalCount: " + totalCount);
        for (int i = 0; i < totalCount; i++)
        {
            stItem item = new stItem();
            item.templateID = (uint)refMsg2.m_Items[i].m_ItemInfo.m_TemplateId;
            item.count = (uint)refMsg2.m_Items[i].m_ItemInfo.m_Num;

            if (bTestAllRetry)
            {
                item.bRetry = true;
            }
            else
            {
                item.bRetry = refMsg2.m_Items[i].m_IsRetry == 1 ? true : false;
            }

            item.serverIndex = (int)i;

            m_templatelist.Add(item);

            EyeSDK.LogGacha(string.Format("ID:{0}, count:{1}, retry:{2}, isRetry:{3}, serverIndex:{4}", item.templateID, item.count, item.bRetry, refMsg2.m_Items[i].m_IsRetry, item.serverIndex));
        }

        // Outside one-pick-up mode, the first entry is swapped with a random one. Random.Range
        // with int bounds excludes the upper bound, so with ten results i0 is 0..9: i0 = 7
        // exchanges entries 0 and 7, and i0 = 0 leaves the order unchanged.
        if (!tmpbNewPickUp)
        {
            int i0 = Random.Range(0, totalCount);
            stItem item = m_templatelist[0];
            m_templatelist[0] = m_templatelist[i0];
            m_templatelist[i0] = item;
        }

        // The property list is built in the swapped order of m_templatelist and handed to the
        // level's gacha action.
        List<sdItemProperty> tmpgradelist = new List<sdItemProperty>();

        for (int i = 0; i < m_templatelist.Count; i++)
        {
            int count123 = EyeGlobal.gachaResultCount;
            sdItemProperty _itemProperty = sdConfDataMgr.Instance().GetItemById((int)m_templatelist[i].templateID);
            tmpgradelist.Add(_itemProperty);
        }

        sdGameLevel.instance.PlayGachaAction(1, tmpgradelist, "null");

        // Gold prices come from static fields on sdMallManager; the other cost type reads the
        // singleton's diamond prices.
        if (tosto_CostType == BannerCell.CostType.Gold)
        {
            onecost.text = sdMallManager.coincost.ToString();
            tencost.text = sdMallManager.coin10cost.ToString();
        }
        else
        {
            onecost.text = Singleton<sdMallManager>.Instance.m_diamondcost.ToString();
            tencost.text = Singleton<sdMallManager>.Instance.m_diamondcost10.ToString();
        }

        // Requesting the orb prefab leads OnLoadEffect to instantiate it under m_mofaqiu and
        // switch the step to Drawing. The two variants differ in prefab, character sprite and orb
        // position.
        if (tosto_CostType == BannerCell.CostType.Gold)
        {
            LoadEffect(m_mofaqiuEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Mofaqiu_1.prefab", "mofaqiu1");
            m_drawCharacter.spriteName = "npc1";
            m_mofaqiu.transform.localPosition = ms_coindrawPos;

        }
        else
        {
            LoadEffect(m_mofaqiuEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Mofaqiu_2.prefab", "mofaqiu2");
            m_drawCharacter.spriteName = "npc3";
            m_mofaqiu.transform.localPosition = ms_diamonddrawPos;
        }
        // Runs last, after the list, costs and orb request. It destroys the orb effect again and
        // leaves the step at Init.
        Init_ResultCards();
    }

    /// <summary>
    /// Looks up the banner's gacha info by serverIndex and stores its m_ID in the static
    /// SelectedServerIndex and its sample count in maxGachaPetCount. It then loads the preview for
    /// sample selectedPetIndex and refreshes the pet arrows. A sample ID of 0 skips the model load
    /// and leaves the previous preview in place.
    /// </summary>
    public void SetSelectedServerIndex(int serverIndex)
    {
        HeaderProto.SGatchaInfo info = Singleton<sdMallManager>.Instance.GetGachaSoldier(serverIndex);
        SelectedServerIndex = info.m_ID;
        maxGachaPetCount = info.m_SampleNum;
        EyeUtil.Log("SetSelectedServerIndex() serverIndex =" + serverIndex + " id = " + info.m_ID + "/ sampleNum = " + info.m_SampleNum);
        SelectedServerIndex = info.m_ID;

        sdPetProperty petTemplate = sdConfDataMgr.Instance().GetPetTemplate((uint)info.m_SampleID[selectedPetIndex]);

        if (info.m_SampleID [selectedPetIndex] != 0)
        {
            LoadPetViewModel ((uint)info.m_SampleID [selectedPetIndex]);
        }
        SetPetArrowCondition ();
    }

    /// <summary>
    /// Steps the banner index down, clamped at 0, and resets the pet choice to the first sample
    /// before centring.
    /// </summary>
    public void SelectBannerLeft()
    {
        selectedBannerIndex--;
        if (selectedBannerIndex <= 0)
        {
            selectedBannerIndex = 0;
        }
        selectedPetIndex = 0;
        CenterBanner();
    }

    /// <summary>
    /// Steps the banner index up, clamped to m_bannerMax - 1; with three banners, index 2 stays at
    /// 2. It also resets the pet choice.
    /// </summary>
    public void SelectBannerRight()
    {
        selectedBannerIndex++;
        if (selectedBannerIndex >= m_bannerMax - 1)
        {
            selectedBannerIndex = m_bannerMax - 1;
        }
        selectedPetIndex = 0;
        CenterBanner();
    }

    /// <summary>
    /// The centring component is enabled only around the CenterOn call, so it acts once per
    /// selection.
    /// </summary>
    public void CenterBanner()
    {
        m_centerOnChild.enabled = true;
        m_centerOnChild.CenterOn(m_bannerList[selectedBannerIndex].transform);
        m_centerOnChild.enabled = false;

        // Both arrows are hidden for a single banner. Otherwise the left arrow hides on the first
        // banner and the right arrow hides on the last.
        if (m_bannerMax == 1)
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

        // After each move, Finish is called on the centred banner's BannerCell.
        BannerCell bannerComponent = m_bannerList[selectedBannerIndex].GetComponent<BannerCell>();
        bannerComponent.Finish();
    }

    /// <summary>
    /// Moves to the previous sample pet, clamped at 0, and reloads the preview through
    /// SetSelectedServerIndex with the current SelectedServerIndex value.
    /// </summary>
    public void SelectAvatarLeft()
    {
        selectedPetIndex--;
        if (selectedPetIndex < 0)
        {
            selectedPetIndex = 0;
        }
        SetSelectedServerIndex(MagicTowerPanel.SelectedServerIndex);
    }

    /// <summary>
    /// Moves to the next sample pet, clamped to maxGachaPetCount - 1, so with 4 samples index 3
    /// stays at 3. It then reloads the preview.
    /// </summary>
    public void SelectAvatarRight()
    {
        selectedPetIndex++;
        if (selectedPetIndex > maxGachaPetCount - 1)
        {
            selectedPetIndex = maxGachaPetCount - 1;
        }
        SetSelectedServerIndex(MagicTowerPanel.SelectedServerIndex);
    }

    /// <summary>
    /// Applies the same rule as the banner arrows, using maxGachaPetCount and selectedPetIndex.
    /// </summary>
    public void SetPetArrowCondition()
    {
        if (maxGachaPetCount == 1)
        {
            petArrow[0].SetActive(false);
            petArrow[1].SetActive(false);
        }
        else
        {
            if (selectedPetIndex == 0)
            {
                petArrow[0].SetActive(false);
            }
            else
            {
                petArrow[0].SetActive(true);
            }

            if (selectedPetIndex == maxGachaPetCount - 1)
            {
                petArrow[1].SetActive(false);
            }
            else
            {
                petArrow[1].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Entry point for a buy acknowledgement. If all four quality effects exist, it builds the view
    /// at once. Otherwise it raises m_bNeedBuyPetAck and requests all four, passing the message
    /// along so that the load completing the set can call SetResultView through OnEffectLoad.
    /// </summary>
    public void CheckEffectsLoaded(SC_SHOP_GATCHA_BUY_ACK refMsg)
    {
        if (IsEffectsLoaded())
        {
            SetResultView(refMsg);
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
    /// Derives the currency from the sprite SetResultView put on the single-pick cost icon.
    /// icon_jinb maps to MONEYTYPE_MONEY and icon_xz maps to MONEYTYPE_CASH; any other name falls
    /// back to MONEYTYPE_MONEY.
    /// </summary>
    public EMoneyType GetMoneyType()
    {
        EMoneyType type = EMoneyType.MONEYTYPE_MONEY;

        switch (onecosttype.spriteName)
        {
            case "icon_jinb":
                type = EMoneyType.MONEYTYPE_MONEY;
                break;
            case "icon_xz":
                type = EMoneyType.MONEYTYPE_CASH;
                break;
        }
        return type;
    }

    /// <summary>
    /// Treats the player as VIP when the current VIP table exists and its cooltime is above zero.
    /// It shows or hides m_GO_vip_root to match when that object is set.
    /// </summary>
    public void Refresh_vip_icon()
    {
        bool is_vip = false;
        VipConfigTable table = VipBMgr.GetCurrentTable ();
        if(table != null)
        {
            if(table.cooltime > 0)
            {
                is_vip = true;
            }
        }

        if(m_GO_vip_root != null)
        {
            m_GO_vip_root.SetActive(is_vip);
        }
    }

    /// <summary>
    /// Applies a pick-again result to grid slot UI_index. It overwrites that entry's template and
    /// count, hides every pick-again button, and clears the slot's old effects. It then rebuilds
    /// the pet and quality markings the same way Init_ResultCards does, refreshes the icon and
    /// label, closes the pick-again window and plays the burst effect on the slot.
    /// </summary>
    public void RefreshPickOneCardInfo(uint tID, int count)
    {
        ShowOffAllCardsPickAgainButton();

        int indx = UI_index;

        // Fields are assigned through the list indexer further down, which shows stItem is a
        // class, so editing cur changes the stored entry.
        stItem cur = m_templatelist[indx];
        cur.templateID = tID;
        cur.count = (uint)count;

        GameObject parentObj = m_tencard;
        Transform iconTransform = null;
        // Reads from the ten-card grid, the only layout where Init_ResultCards enables pick-again
        // buttons.
        iconTransform = parentObj.transform.FindChild("item" + indx).FindChild("item_Y").FindChild("item");
        sdItemIcon itemIcon = iconTransform.GetComponent<sdItemIcon>();
        itemIcon.panelType = PanelType.Panel_PVPRankReward;

        uint gachaResultID = tID;
        sdItemProperty itemInfo = sdConfDataMgr.Instance().GetItemById((int)gachaResultID);
        if(itemInfo == null)
        {
            EyeUtil.Log("iteminfo is null " + (int)gachaResultID);
        }

        // Old effects are destroyed and then detached. Destroy takes effect at the end of the
        // frame, so DetachChildren empties the node right away and the new effect becomes its only
        // child.
        Transform gachaColorTransform = parentObj.transform.FindChild("item" + indx).FindChild("item_Y").FindChild("effect");
        for (int i = 0; i < gachaColorTransform.childCount; i += 1)
        {
            Transform childEffect = gachaColorTransform.GetChild(i);
            if (childEffect != null)
            {
                Destroy(childEffect.gameObject);
            }
        }
        gachaColorTransform.DetachChildren();

        Transform gachaBurstTransform = parentObj.transform.FindChild("item" + indx).FindChild("item_Y").FindChild("effect2");
        for (int i = 0; i < gachaBurstTransform.childCount; i += 1)
        {
            Transform childEffect = gachaBurstTransform.GetChild(i);
            if (childEffect != null)
            {
                Destroy(childEffect.gameObject);
            }
        }
        gachaBurstTransform.DetachChildren();

        GameObject effect = null;
        // Unlike Is_nice_item, a pet card here also needs a count of at least 20. Below that, the
        // burst node is hidden and a clone of the small effect template is attached at scale 100.
        if (itemInfo.Class == 101 &&
            itemInfo.SubClass == 2 &&
            m_templatelist[indx].count >= 20)
        {
            m_templatelist[indx].petcard = true;
            // The pet template is the item ID modulo 1000, so 101203 gives 203. The first time a
            // template appears, the entry is marked new (bPet true) and the template is added to
            // m_petlst; later appearances are not marked new.
            uint petTemplate = gachaResultID % 1000;
            if (hasPet(petTemplate))
            {
                m_templatelist[indx].bPet = false;
            }
            else
            {
                m_templatelist[indx].bPet = true;
                m_petlst.Add(petTemplate);
            }
        }
        else
        {
            gachaBurstTransform.gameObject.SetActive(false);
            m_templatelist[indx].petcard = false;
            effect = Instantiate(m_smallEffect) as GameObject;
            effect.SetActive(true);
            effect.transform.parent = gachaBurstTransform;
            effect.transform.localScale = new Vector3(100f, 100f, 100f);
            effect.transform.localRotation = Quaternion.identity;
            effect.transform.localPosition = Vector3.zero;
        }

        GameObject effect1 = null;
        // Quality picks the colour effect: 4 takes the purple template, 3 the blue one, 5 the
        // rainbow one, and any other value gets none.
        if (itemInfo.Quility == 4)
        {
            effect1 = Instantiate(m_purpleEffect) as GameObject;
        }
        else if (itemInfo.Quility == 3)
        {
            effect1 = Instantiate(m_blueEffect) as GameObject;
        }
        else if (itemInfo.Quility == 5)
        {
            effect1 = Instantiate(m_rainbowEffect) as GameObject;
        }
        if (effect1 != null)
        {
            effect1.SetActive(true);
            effect1.transform.parent = gachaColorTransform;
            effect1.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
            effect1.transform.localRotation = Quaternion.identity;
            effect1.transform.localPosition = Vector3.zero;

            if (isOneCardMode)
            {
                gachaColorTransform.gameObject.SetActive(false);
            }
        }

        uint gachaResultCount = m_templatelist[indx].count;
        itemIcon.SetInfo(gachaResultID, (int)gachaResultCount);

        UILabel nameLabel = iconTransform.FindChild("Label_name").GetComponent<UILabel>();
        nameLabel.text = itemInfo.ShowName;
        nameLabel.color = sdConfDataMgr.Instance().GetItemQuilityColor(itemInfo.Quility);

        // The pick-again window closes before the slot effect starts.
        ClosePickAgain();
        ShowEffectPickAgain();
    }
    /// <summary>
    /// Loads the evolve burst prefab onto the re-picked slot's item node; LoadEffectPickAgain sorts
    /// it behind that node's EffectWidget.
    /// </summary>
    public void ShowEffectPickAgain()
    {
        Transform gachaBackShowTransform = m_tencard.transform.FindChild("item" + UI_index).FindChild("item_Y").FindChild("item");
        UIWidget gachaBackShowWidget = gachaBackShowTransform.FindChild("EffectWidget").GetComponent<UIWidget>();
        LoadEffectPickAgain(gachaBackShowTransform, gachaBackShowWidget);
    }

    /// <summary>
    /// Toggles the two background objects, skipping any that are unassigned.
    /// </summary>
    public void ShowBg(bool Show)
    {
        if (m_BGObj[0] != null)
        {
            m_BGObj[0].SetActive(Show);
        }
        if (m_BGObj[1] != null)
        {
            m_BGObj[1].SetActive(Show);
        }
    }

    /// <summary>
    /// Opens the large pet tip for the previewed pet using its template (ID modulo 1000). It first
    /// switches on the UI shader light direction, which Hide turns off again.
    /// </summary>
    public void ShowPetInfo()
    {
        uint petTemplate = m_selectPettemplateID % 1000;

        sdGameLevel.instance.isChangeUIShaderDir = true;
        sdGameLevel.instance.UIShaderDirPos = new Vector3(0F, -10F, -100F);
        Singleton<sdUIPetControl>.Instance.ActivePetBigTipPnl(null, petTemplate, 0, 1, 0, false, 0);
    }

    /// <summary>
    /// Opens the pick-again window for one result and remembers its grid slot, which
    /// RefreshPickOneCardInfo later edits. UI_index is stored only when the window component
    /// exists.
    /// </summary>
    public void ShowPickAgain(int templateID, int count, int serverIndex, int UI_index)
    {
        PickAgainWnd objPickOne = m_objPickOneWnd.GetComponent<PickAgainWnd>();
        if (objPickOne != null)
        {
            objPickOne.Open(templateID, count, serverIndex);
            this.UI_index = UI_index;
        }
    }

    /// <summary>
    /// Hides the pick-again button on every slot that holds a result, from item0 to item{Count-1}
    /// of the grid.
    /// </summary>
    public void ShowOffAllCardsPickAgainButton()
    {
        for (int i = 0; i < m_templatelist.Count; i += 1)
        {
            int gachaResultCount = EyeGlobal.gachaResultCount;
            GameObject pickAgainBtn = (m_tencard.transform.FindChild("item" + i).FindChild("item_Y").FindChild("item").FindChild("BTN_pickAgain")).gameObject;
            if (pickAgainBtn != null)
            {
                pickAgainBtn.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Requests the drop-rate detail for the banner identified by SelectedServerIndex.
    /// </summary>
    public void ShowRatio()
    {
        Debug.Log("[MagicTowerPanel ShowRatio]");
        sdMallMsg.Send_CS_SHOP_GATCHA_DETAIL_REQ(MagicTowerPanel.SelectedServerIndex);
    }

    void ClosePickAgain()
    {
        PickAgainWnd objPickOne = m_objPickOneWnd.GetComponent<PickAgainWnd>();
        if (objPickOne != null)
        {
            objPickOne.Close();
        }
    }

    /// <summary>
    /// Linear search of m_petlst; returns true when the template was already seen in a result.
    /// </summary>
    bool hasPet(uint id)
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
    /// Banner preview path. It records the full ID, plays the pet voice, fills the name, element
    /// sprite and grade stars, and loads the pet's _UI prefab into OnPetViewLoad. When the pet
    /// template is unknown, nothing after the voice runs.
    /// </summary>
    void LoadPetViewModel(uint templateID)
    {
        m_selectPettemplateID = templateID;
        uint petTemplate = templateID % 1000;
        sdPetProperty _PetInfo = sdConfDataMgr.Instance().GetPetTemplate(petTemplate);

        Singleton<sdUICharacter>.Instance.PlayPetVoice(petTemplate, false);

        if (_PetInfo != null)
        {
            sdItemProperty itemProp = sdConfDataMgr.Instance().GetItemById((int)templateID);
            m_lbPetName.color = sdConfDataMgr.Instance().GetItemQuilityColor(itemProp.Quility);

            ResLoadParams param = new ResLoadParams();
            param.pos = new Vector3(0F, -130F, -200F);
            param.scale = new Vector3(140F, 140F, 140F);

            m_infoLabel.text = _PetInfo.Name;

            // An empty element path hides the element sprite rather than showing a blank one.
            string elementPath = sdConfDataMgr.Instance().GetPetElementResourcePath(_PetInfo);
            if (elementPath.Length > 0)
            {
                m_element.spriteName = elementPath;
                m_element.gameObject.SetActive(true);
            }
            else
            {
                m_element.gameObject.SetActive(false);
            }

            SetPetGrade(_PetInfo.Grade);

            // The UI variant is named by inserting _UI before the extension, so a/b.prefab becomes
            // a/b_UI.prefab.
            string resName = _PetInfo.Res.Replace(".prefab", "_UI.prefab");
            Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(resName, OnPetViewLoad, param);
        }
    }

    /// <summary>
    /// Places the loaded preview under the avatar camera, replacing its first existing child, then
    /// points texAvatar at the level's avatar texture. It returns early when the load failed or the
    /// level or its camera is missing.
    /// </summary>
    void OnPetViewLoad(ResLoadParams param, UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }
        {
            sdGameLevel level = sdGameLevel.instance;
            if (level == null || level.avatarCamera == null)
            {
                return;
            }

            if (level.avatarCamera.transform.childCount > 0)
            {
                Transform prePetView = level.avatarCamera.transform.GetChild(0);

                if (prePetView != null)
                {
                    // Unparenting before Destroy takes the old model out of the hierarchy at once,
                    // because Destroy itself is deferred to the end of the frame.
                    prePetView.parent = null;
                    Destroy(prePetView.gameObject);
                }
            }

            GameObject petView = (GameObject)GameObject.Instantiate(obj);
            petView.transform.parent = level.avatarCamera.transform;

            petView.transform.localPosition = new Vector3(0.15F, -0.75F, 2F);
            petView.transform.localRotation = Quaternion.AngleAxis(180F, Vector3.up);
            petView.transform.localScale *= 1.7F;

            // Unity layers belong to each GameObject and are not inherited, so every descendant is
            // moved to AvatarNode.
            int layer = LayerMask.NameToLayer("AvatarNode");
            Transform[] trans = petView.GetComponentsInChildren<Transform>();
            foreach (Transform tran in trans)
            {
                tran.gameObject.layer = layer;
            }

            texAvatar.mainTexture = sdGameLevel.instance.avatarTexture;
            level.petCamera.enabled = true;

            texAvatar.gameObject.SetActive(true);

            sdConfDataMgr.Instance().OnModelClickRandomPlayAnm(petView);
        }
    }

    /// <summary>
    /// Card-show path; it works like LoadPetViewModel but for the m_CardShow panel. It sets the
    /// name and quality colour and picks the description by whether entry m_CardIndex is a new pet.
    /// It then hides the single card's colour effect, clones the grade background, plays the panel
    /// tween and loads the model into OnPetLoad.
    /// </summary>
    void LoadPetModel(uint templateID)
    {
        uint petTemplate = templateID % 1000;
        sdPetProperty _PetInfo = sdConfDataMgr.Instance().GetPetTemplate(petTemplate);

        Singleton<sdUICharacter>.Instance.PlayPetVoice(templateID, false);
        if (_PetInfo != null)
        {
            m_lbPetName.text = _PetInfo.Name;

            sdItemProperty itemProp = sdConfDataMgr.Instance().GetItemById((int)templateID);
            m_lbPetName.color = sdConfDataMgr.Instance().GetItemQuilityColor(itemProp.Quility);

            if (m_templatelist[(int)m_CardIndex].bPet)
            {
                m_lbDescription.text = EyeLocale.GetLocalText("5513");
            }
            else
            {
                m_lbDescription.text = EyeLocale.GetLocalText("5514");
            }

            m_CardShow.SetActive(true);

            if (isOneCardMode)
            {
                Transform t1 = m_onecard.transform.FindChild("item" + m_CardIndex).FindChild("item_Y");
                Transform t2 = t1.FindChild("effect");
                t2.gameObject.SetActive(false);
            }
            // FrameGrade 0 to 3 selects a background template in CloneEffectBg; other values show
            // none.
            CloneEffectBg(_PetInfo.FrameGrade);

            Singleton<sdUICharacter>.Instance.OnPlayTweenAnimation(m_CardShow);

            ResLoadParams param = new ResLoadParams();
            param.pos = new Vector3(0F, -130F, -200F);
            param.scale = new Vector3(140F, 140F, 140F);

            string resName = _PetInfo.Res.Replace(".prefab", "_UI.prefab");
            Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(resName, OnPetLoad, param);
        }
    }

    /// <summary>
    /// Instantiates the card-show model under the pet camera and names it petModel. The new
    /// instance is not yet parented when the lookup runs, so the lookup finds only the previous
    /// model. DestroyImmediate removes that model at once, before the new one takes its place.
    /// </summary>
    void OnPetLoad(ResLoadParams param, UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        GameObject pet = (GameObject)GameObject.Instantiate(obj);
        sdConfDataMgr.Instance().OnModelPlayAnm(pet, "cheer02", false);
        pet.name = "petModel";

        if (sdGameLevel.instance.petCamera.transform.FindChild("petModel") != null)
        {
            DestroyImmediate(sdGameLevel.instance.petCamera.transform.FindChild("petModel").gameObject);
        }

        {
            pet.transform.parent = sdGameLevel.instance.petCamera.transform;

            pet.transform.localPosition = new Vector3(0F, -1F, 5F);
            pet.transform.localRotation = Quaternion.AngleAxis(180F, Vector3.up);
            pet.transform.localScale *= 1.5F;

            int layer = LayerMask.NameToLayer("PetNode");
            Transform[] trans = pet.GetComponentsInChildren<Transform>();
            foreach (Transform tran in trans)
            {
                tran.gameObject.layer = layer;
            }

            UITexture avatar = (UITexture)base.transform.FindChild("cardshow/Texture").GetComponent<UITexture>();
            avatar.mainTexture = sdGameLevel.instance.petTexture;
            sdGameLevel.instance.petCamera.enabled = true;

            avatar.gameObject.SetActive(true);
        }

    }


    /// <summary>
    /// Returns true once OnLoadEffect has instantiated all four quality effect templates.
    /// </summary>
    bool IsEffectsLoaded()
    {
        if (m_smallEffect != null && m_purpleEffect != null && m_blueEffect != null && m_rainbowEffect != null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Passes the target node and the sorting widget through userdata0 and userdata1 for
    /// OnLoadEffectPickAgain.
    /// </summary>
    public void LoadEffectPickAgain(Transform parent, UIWidget widget)
    {
        ResLoadParams param = new ResLoadParams();

        param.userdata0 = parent;
        param.userdata1 = widget;

        Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("Lorvatia/Eye_Effect/$Fx_ui/Fx_ui_evolve/Fx_ui_evolve_06/Fx_ui_evolve_06_01.prefab", OnLoadEffectPickAgain, param);
    }


    /// <summary>
    /// Requests an effect prefab. strType travels in param.info and selects the branch in
    /// OnLoadEffect, and msg rides in userdata0 for a pending buy acknowledgement. A live effect
    /// object passed in is destroyed first.
    /// </summary>
    void LoadEffect(GameObject effect, string strName, string strType, SC_SHOP_GATCHA_BUY_ACK msg = null)
    {
        if (effect)
        {
            Destroy(effect);
        }
        effect = null;
        ResLoadParams param = new ResLoadParams();
        param.info = strType;
        param.userdata0 = msg;
        Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(strName, OnLoadEffect, param);
    }

    /// <summary>
    /// Spawns level gacha effect 0 with a two-second DelayDestroy. While resultLight still refers
    /// to a live object, no second copy is spawned.
    /// </summary>
    void ShowLightingEffect()
    {
        if (resultLight == null)
        {
            GameObject effect = (GameObject)GameObject.Instantiate(sdGameLevel.instance.GachaEffect[0]);
            DelayDestroy destroy = effect.AddComponent<DelayDestroy>();
            destroy.Init(2f);
            resultLight = effect;
        }
    }

    void ClearLightEffect()
    {
        resultLight = null;
    }

    /// <summary>
    /// Turns off level gacha effects 8 to 12.
    /// </summary>
    void HideGachaEffect()
    {
        sdGameLevel.instance.GachaEffect[8].SetActive(false);
        sdGameLevel.instance.GachaEffect[9].SetActive(false);
        sdGameLevel.instance.GachaEffect[10].SetActive(false);
        sdGameLevel.instance.GachaEffect[11].SetActive(false);
        sdGameLevel.instance.GachaEffect[12].SetActive(false);
    }


    void DestoryEffectBgCopy()
    {
        if (m_EffectBgCopy)
        {
            Destroy(m_EffectBgCopy);
        }

        m_EffectBgCopy = null;
    }

    /// <summary>
    /// Replaces the card-show background with a fresh copy of the template for grade 0 to 3,
    /// parented to m_CardShow at its origin. For any other grade, the old copy is still removed and
    /// no new one is added.
    /// </summary>
    void CloneEffectBg(int grade = 0)
    {
        Debug.LogWarning(" CloneEffectBg : " + grade);
        DestoryEffectBgCopy();
        GameObject newTemplate = null;
        switch (grade)
        {
            case 0:
                newTemplate = m_EffectBg;
                break;
            case 1:
                newTemplate = m_EffectBg_grade1;
                break;
            case 2:
                newTemplate = m_EffectBg_grade2;
                break;
            case 3:
                newTemplate = m_EffectBg_grade3;
                break;
        }

        if (newTemplate)
        {
            m_EffectBgCopy = (GameObject)Instantiate(newTemplate);
            m_EffectBgCopy.transform.parent = m_CardShow.transform;
            m_EffectBgCopy.transform.localPosition = new Vector3(0f, 0f, 0f);
            m_EffectBgCopy.transform.localScale = Vector3.one;
            m_EffectBgCopy.SetActive(true);
        }

    }

    /// <summary>
    /// Called after each quality effect loads. It builds the result view only while an
    /// acknowledgement is waiting and all four templates are present, so the load that completes
    /// the set triggers it.
    /// </summary>
    void OnEffectLoad(SC_SHOP_GATCHA_BUY_ACK refMsg)
    {
        if (m_bNeedBuyPetAck)
        {
            if (IsEffectsLoaded())
            {
                SetResultView(refMsg);
            }
        }
    }

    /// <summary>
    /// Dispatches on param.info, and each branch returns if its field is already set, so duplicate
    /// requests keep the first instance. The orb branches start the effect at zero scale, hide the
    /// preparation view, reset m_CardIndex and m_fTime, and enter the Drawing step. The quality
    /// branches park a hidden template under m_DrawResult, which the card builders clone.
    /// </summary>
    void OnLoadEffect(ResLoadParams param, UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        if (param.info == "mofaqiu1")
        {
            if (m_mofaqiuEffect != null)
            {
                return;
            }

            m_mofaqiuEffect = (GameObject)GameObject.Instantiate(obj);
            m_mofaqiuEffect.transform.parent = m_mofaqiu.transform;
            m_mofaqiuEffect.transform.localPosition = Vector3.zero;
            m_mofaqiuEffect.transform.localRotation = Quaternion.identity;
            m_mofaqiuEffect.transform.localScale = new Vector3(0f, 0f, 0f);
            m_mofaqiuEffect.SetActive(true);
            m_PrepareDraw.SetActive(false);
            m_eDCSTstep = eDrawCardStep.eDCS_Drawing;
            m_CardIndex = 0;
            m_fTime = 0f;
            m_Drawing.SetActive(true);
        }
        else if (param.info == "mofaqiu2")
        {
            if (m_mofaqiuEffect != null)
            {
                return;

            }
            m_mofaqiuEffect = (GameObject)GameObject.Instantiate(obj);
            m_mofaqiuEffect.transform.parent = m_mofaqiu.transform;
            m_mofaqiuEffect.transform.localPosition = Vector3.zero;
            m_mofaqiuEffect.transform.localRotation = Quaternion.identity;
            m_mofaqiuEffect.transform.localScale = new Vector3(0f, 0f, 0f);
            m_PrepareDraw.SetActive(false);
            m_mofaqiuEffect.SetActive(true);
            m_eDCSTstep = eDrawCardStep.eDCS_Drawing;
            m_CardIndex = 0;
            m_fTime = 0f;
            m_Drawing.SetActive(true);
        }
        else if (param.info == "rainbowEffect")
        {
            if (m_rainbowEffect != null)
            {
                return;
            }

            m_rainbowEffect = (GameObject)GameObject.Instantiate(obj);
            m_rainbowEffect.transform.parent = m_DrawResult.transform;
            m_rainbowEffect.transform.localPosition = Vector3.zero;
            m_rainbowEffect.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
            m_rainbowEffect.SetActive(false);
            OnEffectLoad((SC_SHOP_GATCHA_BUY_ACK)param.userdata0);
        }
        else if (param.info == "blueEffect")
        {
            if (m_blueEffect != null)
            {
                return;
            }

            m_blueEffect = (GameObject)GameObject.Instantiate(obj);
            m_blueEffect.transform.parent = m_DrawResult.transform;
            m_blueEffect.transform.localPosition = Vector3.zero;
            m_blueEffect.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
            m_blueEffect.SetActive(false);

            OnEffectLoad((SC_SHOP_GATCHA_BUY_ACK)param.userdata0);
        }
        else if (param.info == "purpleEffect")
        {
            if (m_purpleEffect != null)
            {
                return;
            }

            m_purpleEffect = (GameObject)GameObject.Instantiate(obj);
            m_purpleEffect.transform.parent = m_DrawResult.transform;
            m_purpleEffect.transform.localPosition = Vector3.zero;
            m_purpleEffect.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
            m_purpleEffect.SetActive(false);

            OnEffectLoad((SC_SHOP_GATCHA_BUY_ACK)param.userdata0);
        }
        else if (param.info == "smallEffect")
        {
            if (m_smallEffect != null)
            {
                return;
            }

            m_smallEffect = (GameObject)GameObject.Instantiate(obj);
            m_smallEffect.transform.parent = m_DrawResult.transform;
            m_smallEffect.transform.localPosition = Vector3.zero;
            // The small-effect template is stored at scale 200, while its clones are set to 100
            // when attached to a card.
            m_smallEffect.transform.localScale = new Vector3(200f, 200f, 200f);
            m_smallEffect.SetActive(false);

            OnEffectLoad((SC_SHOP_GATCHA_BUY_ACK)param.userdata0);
        }
    }

    /// <summary>
    /// Parents the loaded burst under the slot node and sets its UISortBehavior to draw behind the
    /// given widget; the prefab must carry that component.
    /// </summary>
    void OnLoadEffectPickAgain(ResLoadParams param, UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        GameObject effect = (GameObject)GameObject.Instantiate(obj);
        effect.transform.parent = (Transform)param.userdata0;
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localScale = Vector3.one;
        UISortBehavior uisb = effect.GetComponent<UISortBehavior>();
        uisb.TargetWidget = (UIWidget)param.userdata1;
        uisb.SortType = UISortBehavior.SORT_TYPE.BACK;
        uisb.Init();
        effect.SetActive(true);

    }

    /// <summary>
    /// Identifies this panel to the UI base class as eUI.GACHA_PET.
    /// </summary>
    public override eUI Get_ui_type()
    {
        return eUI.GACHA_PET;
    }

    /// <summary>
    /// Opening sequence. It hides chat bubbles, passes localized text to the top bar, runs Init,
    /// shows the backgrounds and resets the shader light direction. It then requests merges for
    /// pets whose collected pieces reached the maximum but which are not yet summoned, hides
    /// sequencer object 1, refreshes listPet from the pet bag and makes sure the preparation view
    /// is visible.
    /// </summary>
    public override void Show()
    {
        base.Show();

        sdGameLevel.instance.chatBubble_root.SetActive(false);

        sdTownTopUI _topUI = sdTownTopUI.ThisComponent();
        if (_topUI)
        {
            _topUI.SetInfo(true, string.Format(EyeLocale.GetLocalText("244")));
        }

        Init();
        ShowBg(true);

        sdGameLevel.instance.UIShaderDirPos = new Vector3(0F, -10F, -100F);

        // This loop runs over the list stored by the previous Show; the fresh bag list is assigned
        // only further down.
        for (int i = 0; i < listPet.Count; ++i)
        {
            if (!listPet[i].bIsCalled && listPet[i].iCurPaperNum >= listPet[i].iMaxPaperNum)
            {
                int itemID = listPet[i].iGatherID;
                sdPetMsg.Send_CS_GATHER_ITEM_MERGE_REQ(itemID);
            }
        }

        if(sdGameLevel.instance.m_seqObj[1].activeInHierarchy)
        {
            sdGameLevel.instance.m_seqObj[1].SetActive(false);
        }

        listPet = Singleton<sdNewPetMgr>.Instance.m_petBagList;
        if (!m_PrepareDraw.activeInHierarchy)
        {
            m_PrepareDraw.SetActive(true);
        }
    }

    /// <summary>
    /// Closing sequence that mirrors Show. It restores level sound, chat bubbles, shader direction
    /// and the top bar, and sends merge requests from the current bag. A multi-result draw still in
    /// one-card mode jumps to the ten-card grid. A draw that is mid-reveal or finished goes through
    /// OnConfirm before the base hide.
    /// </summary>
    public override void Hide()
    {
        if (isReconnection)
        {
            isReconnection = false;
        }

        sdGameLevel.instance.StopLevelSound();

        sdGameLevel.instance.chatBubble_root.SetActive(true);
        sdGameLevel.instance.isChangeUIShaderDir = false;
        sdGameLevel.instance.FadeBgm(Fade.In);

        m_CardIndex = 0;

        sdTownTopUI _topUI = sdTownTopUI.ThisComponent();
        if (_topUI)
        {
            _topUI.Show();
        }

        sdGameLevel.instance.UIShaderDirPos = new Vector3(0F, -10F, -100F);

        List<SPetSmallClass> m_petBagListTemp = Singleton<sdNewPetMgr>.Instance.m_petBagList;
        for (int i = 0; i < m_petBagListTemp.Count; ++i)
        {
            if (!m_petBagListTemp[i].bIsCalled && m_petBagListTemp[i].iCurPaperNum >= m_petBagListTemp[i].iMaxPaperNum)
            {
                int itemID = m_petBagListTemp[i].iGatherID;
                sdPetMsg.Send_CS_GATHER_ITEM_MERGE_REQ(itemID);
            }
        }

        // The branch needs more than one result item, the shared index still below that count, and
        // one-card mode. For example, ten items with index 3 qualify, and the grid then restarts
        // from index 0.
        if (sdGameLevel.instance.m_resultItems.Count > 0 &&
            sdGameLevel.instance.m_resultItems.Count > 1 &&
            EyeGlobal.gachaResultCount < sdGameLevel.instance.m_resultItems.Count &&
            isOneCardMode)
        {
            EyeGlobal.gachaResultCount = 0;
            isOneCardMode = false;
            sdGameLevel.instance.UIShaderDirPos = new Vector3(0F, -10F, -100F);

            Init_ResultCards();
            CardShowOver();
            DealingCard();
            m_Buttons[1].SetActive(false);
            m_Buttons[2].SetActive(false);
        }
        
        // Any reveal step in progress is forced to Over before confirming; Init and the flap steps
        // skip confirmation.
        switch (m_eDCSTstep)
        {
            case eDrawCardStep.eDCS_Drawing:
            case eDrawCardStep.eDCS_DrawingEnd:
            case eDrawCardStep.eDCS_CardShowing:
            case eDrawCardStep.eDCS_CardShowingEnd:
            case eDrawCardStep.eDCS_CardFlaping:
            case eDrawCardStep.eDCS_FlapContinue:
                {
                    m_eDCSTstep = eDrawCardStep.eDCS_Over;
                    m_BGObj[1].SetActive(true);
                    OnConfirm();
                }
                break;
            case eDrawCardStep.eDCS_Over:
                {
                    m_BGObj[1].SetActive(true);
                    OnConfirm();
                }
                break;
            default:
                break;
        }

        sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);

        base.Hide();
    }

    /// <summary>
    /// Reload hook. userdata2 carries the server index of the chosen banner and userdata1 an
    /// optional root object to hide. The selection is applied before Init, and the panel registers
    /// itself with the mall manager when no panel is registered yet.
    /// </summary>
    public override void Refresh(ResLoadParams _param)
    {
        GameObject root = (GameObject)_param.userdata1;
        int serveerIndex = (int)_param.userdata2;

        SetSelectedServerIndex(serveerIndex);

        Init();

        if (root != null)
        {
            root.SetActive(false);
        }

        // Change Link
        if (Singleton<sdMallManager>.Instance.m_magicTowerPanel == null)
        {
            Singleton<sdMallManager>.Instance.m_magicTowerPanel = base.gameObject;
        }

        sdTownTopUI _topUI = sdTownTopUI.ThisComponent();
        if (_topUI)
        {
            _topUI.Show();
        }
    }

    /// <summary>
    /// Reports the back action as handled.
    /// </summary>
    public override bool Back()
    {
        return true;
    }

    /// <summary>
    /// Handler for the help window's check button. It shows the check mark, stores CFG_GachaSkip as
    /// Skip so later ShowHelpWnd(true) calls stay hidden, and closes the window.
    /// </summary>
    void OnClick_Block(GameObject go)
    {
        Debug.Log("OnClick_Block");
        ShowHelpCheck(true);

        sdConfDataMgr.Instance().SetSetting("CFG_GachaSkip", "Skip");
        m_isCheckShowHelpWnd = false;

        HelpClose();
    }

    /// <summary>
    /// A request to show is honoured only when a retryable result has set m_isDoingShowHelpWnd and
    /// the CFG_GachaSkip setting is not Skip; a request to hide always hides. The check mark is
    /// shown while m_isCheckShowHelpWnd is false.
    /// </summary>
    public void ShowHelpWnd(bool isShow)
    {
        string setting = sdConfDataMgr.Instance().GetSetting("CFG_GachaSkip");

        if (isShow)
        {
            if (!m_isDoingShowHelpWnd)
            {
                isShow = false;
            }
            else
            {
                if (setting == "Skip")
                {
                    isShow = false;
                }
            }
        }

        m_HelpWnd.SetActive(isShow);
        ShowHelpCheck(!m_isCheckShowHelpWnd);
    }

    public void ShowHelpCheck(bool isShow)
    {
        m_HelpCheck.SetActive(isShow);
    }

    public void HelpClose()
    {
        m_HelpWnd.SetActive(false);
    }


    /// <summary>
    /// Resolves child objects by fixed hierarchy paths, wires the help check click and starts
    /// loading the four quality effects. It also caches tween components: one stTweenUI for each
    /// grid slot item0 to item9, and one stOneTweenUI for item0 of the single-card layout. If a
    /// child is renamed in the prefab, the matching FindChild returns null and the next member
    /// access in the chain throws.
    /// </summary>
    void Awake()
    {
        Transform t = base.transform;

        m_PrepareDraw = t.FindChild("Main").gameObject;

        m_GO_vip_root = null;

        m_DrawResult = t.FindChild("drawresult").gameObject;

        m_backButton = t.FindChild("drawresult/continue/BTN_globalBack").gameObject;
        m_onecard = m_DrawResult.transform.FindChild("Sprite_one").gameObject;
        m_tencard = m_DrawResult.transform.FindChild("Sprite_ten").gameObject;
        m_Continue = m_DrawResult.transform.FindChild("continue").gameObject;
        m_lbTips = m_Continue.transform.FindChild("Label_tips").GetComponent<UILabel>();
        onecosttype = m_Continue.transform.FindChild("bg_moneyone").FindChild("icon_money").GetComponent<UISprite>();
        tencosttype = m_Continue.transform.FindChild("bg_moneyten").FindChild("icon_money").GetComponent<UISprite>();
        onecost = m_Continue.transform.FindChild("bg_moneyone").FindChild("label_money").GetComponent<UILabel>();
        tencost = m_Continue.transform.FindChild("bg_moneyten").FindChild("label_money").GetComponent<UILabel>();


        m_btnCheck = base.gameObject.transform.FindChild("Help/Button_check").gameObject;

        m_HelpWnd = base.gameObject.transform.FindChild("Help").gameObject;

        UIEventListener.Get(m_btnCheck).onClick = OnClick_Block;

        m_bonus_item = m_Continue.transform.FindChild("item_bonus").GetComponent<sdItemIcon>();

        m_Drawing = t.FindChild("drawing").gameObject;
        m_mofaqiu = m_Drawing.transform.FindChild("mofaqiu").gameObject;
        m_drawCharacter = m_Drawing.transform.FindChild("character").GetComponent<UISprite>();

        m_CardShow = t.FindChild("cardshow").gameObject;

        m_effect1 = m_CardShow.transform.FindChild("effect1").gameObject;
        m_effect2 = m_CardShow.transform.FindChild("effect2").gameObject;

        m_lbPetName = m_CardShow.transform.FindChild("nameWdg").FindChild("Label_name").GetComponent<UILabel>();
        m_lbDescription = m_CardShow.transform.FindChild("nameWdg").FindChild("Label_description").GetComponent<UILabel>();

        LoadEffect(m_rainbowEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_rainbow.prefab", "rainbowEffect");
        LoadEffect(m_blueEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Languang.prefab", "blueEffect");
        LoadEffect(m_purpleEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Ziguang.prefab", "purpleEffect");
        LoadEffect(m_smallEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Xiaoshan.prefab", "smallEffect");

        TitleObj = m_onecard.transform.FindChild("item0/Sprite_title").gameObject;

        // Ten slots are assumed; DealingCard10 and FlapCard index m_tentweenUI over the same 0..9
        // range.
        for (int i = 0; i < 10; i += 1)
        {
            stTweenUI _stTweenUI = new stTweenUI();

            Transform card = m_tencard.transform.FindChild("item" + i);
            TweenPosition t_pos = card.GetComponent<TweenPosition>();
            _stTweenUI.item_pos = t_pos;

            Transform card_y = card.FindChild("item_Y");
            TweenPosition t_y_pos = card_y.GetComponent<TweenPosition>();
            _stTweenUI.item_y_pos = t_y_pos;

            Transform card2 = card_y.FindChild("card");
            TweenRotation t_rot = card2.GetComponent<TweenRotation>();
            _stTweenUI.card_rotate = t_rot;
            TweenScale t_card_scale = card2.GetComponent<TweenScale>();
            _stTweenUI.card_scale = t_card_scale;
            sdUIObjectRotation t_card_objRot = card2.GetComponent<sdUIObjectRotation>();
            _stTweenUI.card_objrotate = t_card_objRot;

            Transform item = card_y.FindChild("item");
            t_card_scale = item.GetComponent<TweenScale>();
            _stTweenUI.item_scale = t_card_scale;

            Transform effect_single = card_y.FindChild("effect");
            t_card_scale = effect_single.GetComponent<TweenScale>();
            _stTweenUI.effect_scale = t_card_scale;

            Transform effect_mulit = card_y.FindChild("effect2");
            t_card_scale = effect_mulit.GetComponent<TweenScale>();
            _stTweenUI.effect1_scale = t_card_scale;

            m_tentweenUI.Add(_stTweenUI);
        }

        stOneTweenUI _stOneCardTweenUI = new stOneTweenUI();

        Transform t_card = m_onecard.transform.FindChild("item0");
        Transform t_y_card = t_card.FindChild("item_Y");

        Transform t_card2 = t_y_card.FindChild("card");

        // The single card carries several TweenScale components. Each is stored at the index of
        // its tweenGroup, so DealingCard can address them as card_scale[0] and card_scale[1].
        TweenScale[] t_card_scales = t_card2.GetComponents<TweenScale>();
        for (int i = 0; i < t_card_scales.Length; i += 1)
        {
            _stOneCardTweenUI.card_scale[t_card_scales[i].tweenGroup] = t_card_scales[i];
        }

        sdUIObjectRotation t_card_objRots = t_card2.GetComponent<sdUIObjectRotation>();
        _stOneCardTweenUI.card_objrotate = t_card_objRots;

        Transform item_one = t_y_card.FindChild("item");
        _stOneCardTweenUI.item_scale = item_one.GetComponent<TweenScale>();

        Transform effect_single_one = t_y_card.FindChild("effect");
        _stOneCardTweenUI.effect_scale = effect_single_one.GetComponent<TweenScale>();

        Transform effect_mulit_one = t_y_card.FindChild("effect2");
        _stOneCardTweenUI.effect1_scale = effect_mulit_one.GetComponent<TweenScale>();

        _stOneCardTweenUI.sprite_title = m_onecard.transform.FindChild("Sprite_title").GetComponent<TweenScale>();

        m_onetweenUI.Add(_stOneCardTweenUI);

        m_EffectBg = t.FindChild("EffectBg").gameObject;
    }

    // Use this for initialization
    void Start()
    {
        // On first start, the preparation view is shown and ShowHelpWnd(false) hides the help
        // window and sets the check mark from m_isCheckShowHelpWnd.
        m_PrepareDraw.SetActive(true);

        ShowHelpWnd(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame, the UI camera is set to clear depth only, then every step handler runs in
        // order. Each handler returns unless m_eDCSTstep is its own step. A handler that changes
        // the step lets a later handler act in the same frame, as when FlapCard, called from
        // Do_DrawingEnd, moves the step to CardFlaping.
        SetUIClearFlag();
        Do_Drawing(isOneCardMode);
        Do_DrawingEnd(isOneCardMode);
        Do_CardShowing(isOneCardMode);
        Do_CardShowingEnd(isOneCardMode);
        Do_CardFlaping(isOneCardMode);
        Do_FlapContinue(isOneCardMode);

        // Unscaled time keeps the once-per-second price refresh running even when Time.timeScale
        // is zero or reduced.
        m_fInterval += Time.unscaledDeltaTime;
        if (m_fInterval > 1f)
        {
            m_fInterval -= 1f;

            if (bNewBanner)
            {
                RefreshResultOnePickUp();
            }
        }
    }

    /// <summary>
    /// Starts the deal. It copies the shared index into m_CardIndex and enters DrawingEnd with a
    /// zeroed timer. The single card's scale tweens replay from zero with its title and effects
    /// off; the grid is handed to DealingCard10. Do_DrawingEnd then waits and flips.
    /// </summary>
    public void DealingCard()
    {
        ms_bDealCardSound = true;

        m_CardIndex = (byte)EyeGlobal.gachaResultCount;
        m_eDCSTstep = eDrawCardStep.eDCS_DrawingEnd;
        m_fTime = 0f;

        if (isOneCardMode)
        {
            stOneTweenUI _stOneTweenUI = m_onetweenUI[0];

            _stOneTweenUI.card_scale[0].enabled = true;
            _stOneTweenUI.card_scale[0].from = Vector3.zero;
            _stOneTweenUI.card_scale[0].to = Vector3.zero;

            _stOneTweenUI.card_scale[1].from = Vector3.zero;
            _stOneTweenUI.card_scale[1].to = Vector3.zero;

            _stOneTweenUI.sprite_title.enabled = false;//SET Title off on flapcard
            _stOneTweenUI.card_scale[1].enabled = true;
            _stOneTweenUI.card_objrotate.enabled = false;

            _stOneTweenUI.card_scale[0].ResetToBeginning();
            _stOneTweenUI.card_scale[1].ResetToBeginning();
            _stOneTweenUI.card_scale[1].transform.localScale = Vector3.zero;
            _stOneTweenUI.card_scale[1].transform.localRotation = Quaternion.identity;
            _stOneTweenUI.card_scale[0].PlayForward();
            _stOneTweenUI.card_scale[1].PlayForward();

            _stOneTweenUI.effect1_scale.enabled = false;
            _stOneTweenUI.effect_scale.enabled = false;
            _stOneTweenUI.effect_scale.gameObject.SetActive(false);
        }
        else
        {
            DealingCard10();
        }
    }

    /// <summary>
    /// Restarts the position, lift and rotation tweens of all ten slots. Flip tweens and effects
    /// are disabled, cards return to the 0.55 resting scale and colour effects to zero scale.
    /// </summary>
    public void DealingCard10()
    {
        for (int i = 0; i < 10; i += 1)
        {
            stTweenUI _stTweenUI = null;

            _stTweenUI = m_tentweenUI[i];

            _stTweenUI.item_pos.enabled = true;
            _stTweenUI.item_y_pos.enabled = true;
            _stTweenUI.card_rotate.enabled = true;
            _stTweenUI.card_objrotate.enabled = false;

            _stTweenUI.effect1_scale.enabled = false;
            _stTweenUI.item_scale.enabled = false;
            _stTweenUI.effect_scale.enabled = false;

            _stTweenUI.item_pos.ResetToBeginning();
            _stTweenUI.item_y_pos.ResetToBeginning();
            _stTweenUI.card_rotate.ResetToBeginning();
            // Parks item_Y at 99999 on each axis, keeping the card off screen until its position
            // tween's first update places it.
            _stTweenUI.item_y_pos.transform.localPosition = new Vector3(99999.0f, 99999.0f, 99999.0f);
            _stTweenUI.card_scale.transform.localScale = ms_tenCardScale;
            _stTweenUI.effect_scale.transform.localScale = Vector3.zero;

            _stTweenUI.item_pos.PlayForward();
            _stTweenUI.item_y_pos.PlayForward();
            _stTweenUI.card_rotate.PlayForward();
        }
    }

    /// <summary>
    /// Builds result cards from m_templatelist. In one-card mode, only the card at
    /// EyeGlobal.gachaResultCount is prepared; otherwise every entry gets a grid slot. Each card's
    /// scales are reset, old effects cleared, crystal material set, pet status classified, effects
    /// attached, icon and name filled, and grid pick-again buttons shown for retryable entries. It
    /// ends by showing the right layout, hiding card show, continue and next buttons, destroying
    /// the orb effect and setting the step to Init.
    /// </summary>
    public void Init_ResultCards()
    {
        GameObject parentObj = isOneCardMode ? m_onecard : m_tencard;

        if (SummonPet != null)
        {
            Destroy(SummonPet);
            SummonPet = null;
        }

        if (isOneCardMode)
        {
            int gachaResultCount = EyeGlobal.gachaResultCount;
            EyeSDK.LogGacha ("templatelist index: " + gachaResultCount);

            Transform gachaUpTransform = null;
            GameObject cardSprite = parentObj.transform.FindChild("item" + gachaResultCount).FindChild("item_Y").FindChild("card").gameObject;
            cardSprite.SetActive(true);
            cardSprite.transform.localScale = Vector3.zero;
            cardSprite.transform.localRotation = Quaternion.identity;

            gachaUpTransform = parentObj.transform.FindChild("item" + gachaResultCount).FindChild("item_Y").FindChild("item");
            gachaUpTransform.gameObject.SetActive(false);
            gachaUpTransform.GetComponent<BoxCollider>().enabled = false;
            gachaUpTransform.localScale = Vector3.zero;
            sdItemIcon itemIcon = gachaUpTransform.GetComponent<sdItemIcon>();
            itemIcon.panelType = PanelType.Panel_PVPRankReward;

            uint gachaResultID = m_templatelist[EyeGlobal.gachaResultCount].templateID;
            sdItemProperty itemInfo = sdConfDataMgr.Instance().GetItemById((int)gachaResultID);
            if (itemInfo == null)
            {
                EyeUtil.Log("iteminfo is null " + (int)gachaResultID);
            }
            Transform gachaColorTransform = parentObj.transform.FindChild("item" + gachaResultCount).FindChild("item_Y").FindChild("effect");
            for (int i = 0; i < gachaColorTransform.childCount; i += 1)
            {
                Transform childEffect = gachaColorTransform.GetChild(i);
                if (childEffect != null)
                {
                    Destroy(childEffect.gameObject);
                }
            }
            gachaColorTransform.DetachChildren();

            Transform gachaBurstTransform = parentObj.transform.FindChild("item" + gachaResultCount).FindChild("item_Y").FindChild("effect2");
            for (int i = 0; i < gachaBurstTransform.childCount; i += 1)
            {
                Transform childEffect = gachaBurstTransform.GetChild(i);
                if (childEffect != null)
                {
                    Destroy(childEffect.gameObject);
                }
            }
            gachaBurstTransform.DetachChildren();

            GameObject effect = null;
            int itemClass = itemInfo.Class;
            int itemSubClass = itemInfo.SubClass;
            uint resultCount = m_templatelist[(int)gachaResultCount].count;
            // The crystal level comes from the level's m_resultItems at the same index, so that
            // list must be at least as long as m_templatelist. A negative level uses material 0,
            // so -1 selects m_Materials[0].
            int gradeResult = EyeGlobal.GetCrystalLevel(sdGameLevel.instance.m_resultItems[(int)gachaResultCount]);
            UISprite cardbg = cardSprite.GetComponent<UISprite>();

            GameObject crystal = EyeUtil.FindChild(cardSprite, "pet_gacha_crystal");
            int tmpCrystalLevel = gradeResult;
            if (tmpCrystalLevel < 0)
            {
                tmpCrystalLevel = 0;
            }
            crystal.renderer.material = m_Materials[tmpCrystalLevel];

            // A pet result sets petcard, and bPet is true only for the first occurrence of a
            // template. Other results hide the burst node and get a clone of the small effect
            // template at scale 100.
            if (Is_nice_item(itemInfo))
            {
                m_templatelist[(int)gachaResultCount].petcard = true;
                uint petTemplate = gachaResultID % 1000;
                if (hasPet(petTemplate))
                {
                    m_templatelist[(int)gachaResultCount].bPet = false;
                }
                else
                {
                    m_templatelist[(int)gachaResultCount].bPet = true;
                    m_petlst.Add(petTemplate);
                }
            }
            else
            {
                gachaBurstTransform.gameObject.SetActive(false);
                m_templatelist[(int)gachaResultCount].petcard = false;
                effect = Instantiate(m_smallEffect) as GameObject;
                effect.SetActive(true);
                effect.transform.parent = gachaBurstTransform;
                effect.transform.localScale = new Vector3(100f, 100f, 100f);
                effect.transform.localRotation = Quaternion.identity;
                effect.transform.localPosition = Vector3.zero;
            }

            GameObject effect1 = null;
            if (itemInfo.Quility == 4)
            {
                effect1 = Instantiate(m_purpleEffect) as GameObject;
            }
            else if (itemInfo.Quility == 3)
            {
                effect1 = Instantiate(m_blueEffect) as GameObject;
            }
            else if (itemInfo.Quility == 5)
            {
                effect1 = Instantiate(m_rainbowEffect) as GameObject;
            }
            if (effect1 != null)
            {
                effect1.SetActive(true);
                effect1.transform.parent = gachaColorTransform;
                effect1.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
                effect1.transform.localRotation = Quaternion.identity;
                effect1.transform.localPosition = Vector3.zero;
                if (isOneCardMode)
                {
                    gachaColorTransform.gameObject.SetActive(false);
                }
            }
            uint gachaResultCount2 = m_templatelist[(int)EyeGlobal.gachaResultCount].count;
            itemIcon.SetInfo(gachaResultID, (int)gachaResultCount2);
            // Gives the icon both the entry's server position and its display index.
            itemIcon.SetServerIndex(m_templatelist[(int)gachaResultCount].serverIndex, (int)gachaResultCount);

            UILabel nameLabel = gachaUpTransform.FindChild("Label_name").GetComponent<UILabel>();
            nameLabel.text = itemInfo.ShowName;
            nameLabel.color = sdConfDataMgr.Instance().GetItemQuilityColor(itemInfo.Quility);
        }
        else
        {

            for (int i = 0; i < m_templatelist.Count; ++i)
            {
                EyeSDK.LogGacha ("templatelist index: " + i);
                Transform gachaUpTransform = null;
                GameObject cardSprite = parentObj.transform.FindChild("item" + i).FindChild("item_Y").FindChild("card").gameObject;
                cardSprite.SetActive(true);
                cardSprite.transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                cardSprite.transform.localRotation = Quaternion.identity;

                gachaUpTransform = parentObj.transform.FindChild("item" + i).FindChild("item_Y").FindChild("item");

                if (isOneCardMode)
                {
                    gachaUpTransform.gameObject.SetActive(false);
                }
                gachaUpTransform.GetComponent<BoxCollider>().enabled = false;
                // The item node starts at zero scale, so OpenItem's tween grows it in when the
                // card flips.
                gachaUpTransform.localScale = Vector3.zero;
                sdItemIcon itemIcon = gachaUpTransform.GetComponent<sdItemIcon>();
                itemIcon.panelType = PanelType.Panel_PVPRankReward;

                uint gachaResultID = m_templatelist[i].templateID;
                sdItemProperty itemInfo = sdConfDataMgr.Instance().GetItemById((int)gachaResultID);
                if (itemInfo == null)
                {
                    EyeUtil.Log("iteminfo is null " + (int)gachaResultID);
                }
                Transform gachaColorTransform = parentObj.transform.FindChild("item" + i).FindChild("item_Y").FindChild("effect");
                for(int j = 0; j < gachaColorTransform.childCount; j++)
                {
                    Transform childEffect = gachaColorTransform.GetChild(j);
                    if(childEffect != null)
                    {
                        Destroy(childEffect.gameObject);
                    }
                }
                gachaColorTransform.DetachChildren();

                Transform gachaBurstTransform = parentObj.transform.FindChild("item" + i).FindChild("item_Y").FindChild("effect2");
                for (int j = 0; j < gachaBurstTransform.childCount; j++)
                {
                    Transform childEffect = gachaBurstTransform.GetChild(j);
                    if (childEffect != null)
                    {
                        Destroy(childEffect.gameObject);
                    }
                }
                gachaBurstTransform.DetachChildren();

                GameObject effect = null;
                int itemClass = itemInfo.Class;
                int itemSubClass = itemInfo.SubClass;
                uint resultCount = m_templatelist[(int)i].count;
                int gradeResult = EyeGlobal.GetCrystalLevel(sdGameLevel.instance.m_resultItems[(int)i]);
                UISprite cardbg = cardSprite.GetComponent<UISprite>();

                GameObject crystal = EyeUtil.FindChild(cardSprite, "pet_gacha_crystal");
                int tmpCrystalLevel = gradeResult;
                if (tmpCrystalLevel < 0)
                {
                    tmpCrystalLevel = 0;
                }
                crystal.renderer.material = m_Materials[tmpCrystalLevel];

                if (Is_nice_item(itemInfo))
                {
                    m_templatelist[i].petcard = true;
                    uint petTemplate = gachaResultID % 1000;
                    if (hasPet(petTemplate))
                    {
                        m_templatelist[i].bPet = false;
                    }
                    else
                    {
                        m_templatelist[i].bPet = true;
                        m_petlst.Add(petTemplate);
                    }
                }
                else
                {
                    gachaBurstTransform.gameObject.SetActive(false);
                    m_templatelist[i].petcard = false;
                    effect = Instantiate(m_smallEffect) as GameObject;
                    effect.SetActive(true);
                    effect.transform.parent = gachaBurstTransform;
                    effect.transform.localScale = new Vector3(100f, 100f, 100f);
                    effect.transform.localRotation = Quaternion.identity;
                    effect.transform.localPosition = Vector3.zero;
                }

                GameObject effect1 = null;
                if (itemInfo.Quility == 4)
                {
                    effect1 = Instantiate(m_purpleEffect) as GameObject;
                }
                else if (itemInfo.Quility == 3)
                {
                    effect1 = Instantiate(m_blueEffect) as GameObject;
                }
                else if (itemInfo.Quility == 5)
                {
                    effect1 = Instantiate(m_rainbowEffect) as GameObject;
                }
                if (effect1 != null)
                {
                    effect1.SetActive(true);
                    effect1.transform.parent = gachaColorTransform;
                    effect1.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
                    effect1.transform.localRotation = Quaternion.identity;
                    effect1.transform.localPosition = Vector3.zero;
                    if (isOneCardMode)
                    {
                        gachaColorTransform.gameObject.SetActive(false);
                    }
                }
                uint gachaResultCount2 = m_templatelist[(int)i].count;
                itemIcon.SetInfo(gachaResultID, (int)gachaResultCount2);
                itemIcon.SetServerIndex(m_templatelist[(int)i].serverIndex, (int)i);

                UILabel nameLabel = gachaUpTransform.FindChild("Label_name").GetComponent<UILabel>();
                nameLabel.text = itemInfo.ShowName;
                nameLabel.color = sdConfDataMgr.Instance().GetItemQuilityColor(itemInfo.Quility);

                Transform pickAgainBtn = parentObj.transform.FindChild("item" + i).FindChild("item_Y").FindChild("item").FindChild("BTN_pickAgain");
                // A retryable entry shows its pick-again button and enables the help window for
                // later OpenItem calls. Nothing in this method lowers the flag again.
                if (m_templatelist[i].bRetry)
                {
                    if (!m_isDoingShowHelpWnd)
                    {
                        m_isDoingShowHelpWnd = true;
                    }

                    pickAgainBtn.gameObject.SetActive(true);
                }
                else
                {
                    pickAgainBtn.gameObject.SetActive(false);
                }
            }
        }

        m_onecard.SetActive(isOneCardMode);
        m_tencard.SetActive(!isOneCardMode);
        m_CardShow.SetActive(false);
        m_Continue.SetActive(false);
        m_Buttons[1].SetActive(false);
        m_Buttons[2].SetActive(false);
        // The orb effect is destroyed here and the step reset to Init, whatever step the orb load
        // had set before.
        if (m_mofaqiuEffect != null)
        {
            Destroy(m_mofaqiuEffect);
            m_mofaqiuEffect = null;
        }
        if (m_mofaqiuEffect == null)
        {
            m_eDCSTstep = eDrawCardStep.eDCS_Init;
        }

        m_drawCharacter.color = Color.white;

        SetActiveStarterButtons();
    }

    /// <summary>
    /// Drawing step: while it lasts, it swaps the drawing view for the result view each frame. It
    /// does not change the step itself.
    /// </summary>
    void Do_Drawing(bool isOneCard)
    {
        if (m_eDCSTstep == eDrawCardStep.eDCS_Drawing)
        {
            if (m_PrepareDraw.activeInHierarchy)
            {
                m_PrepareDraw.SetActive(false);
            }
            m_Drawing.SetActive(false);
            m_DrawResult.SetActive(true);
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Waits after the deal, then flips the current card: 2 seconds (ms_wait_showGrade_Time) for
    /// the single card and 3.4 seconds for the grid. The deal sound flag is lowered after 0.5 or 1
    /// second.
    /// </summary>
    void Do_DrawingEnd(bool isOneCard)
    {
        if (m_eDCSTstep == eDrawCardStep.eDCS_DrawingEnd)
        {
            if (m_PrepareDraw.activeInHierarchy)
            {
                m_PrepareDraw.SetActive(false);
            }
            m_fTime += Time.deltaTime;
            if (isOneCard)
            {
                if (ms_bDealCardSound && m_fTime > ms_fDealOneCardSoundTime)
                {
                    ms_bDealCardSound = false;
                }

                if (m_fTime > ms_wait_showGrade_Time)
                {


                    FlapCard(EyeGlobal.gachaResultCount);
                }
            }
            else
            {
                if (ms_bDealCardSound && m_fTime > ms_fDealTenCardSoundTime)
                {
                    ms_bDealCardSound = false;
                }
                if (m_fTime > ms_tendrawingEnd)
                {
                    FlapCard(EyeGlobal.gachaResultCount);
                }
            }
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// While a card is showing, it plays the one_pet sound after 0.5 s. After 1.5 s it plays the
    /// pet's voice if the current entry is a new pet. Each cue fires once per raising of its flag.
    /// </summary>
    void Do_CardShowing(bool isOneCard)
    {
        if (m_eDCSTstep == eDrawCardStep.eDCS_CardShowing)
        {
            if (m_PrepareDraw.activeInHierarchy)
            {
                m_PrepareDraw.SetActive(false);
            }
            m_fTime += Time.deltaTime;
            if (ms_bCardShowSound && m_fTime > ms_fCardShowSoundTime)
            {
                ms_bCardShowSound = false;
                Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/one_pet.wav", 1f, 0);
            }
            if (ms_bPetSound && m_fTime > ms_fPetSoundTime)
            {
                ms_bPetSound = false;
                if (m_templatelist[EyeGlobal.gachaResultCount].bPet)
                {
                    Singleton<sdUICharacter>.Instance.PlayPetVoice(m_templatelist[EyeGlobal.gachaResultCount].templateID % 1000, true);
                }
            }
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// After 0.8 s in the grid or 1.3 s for a single card, it flips the next card; only the grid
    /// advances the shared index first.
    /// </summary>
    void Do_CardShowingEnd(bool isOneCard)
    {
        if (m_eDCSTstep == eDrawCardStep.eDCS_CardShowingEnd)
        {
            if (m_PrepareDraw.activeInHierarchy)
            {
                m_PrepareDraw.SetActive(false);
            }
            m_fTime += Time.deltaTime;
            if ((m_fTime > 0.8f && !isOneCard)
                    ||
                    (m_fTime > 1.3f && isOneCard))
            {
                if (!isOneCard)
                {
                    EyeGlobal.gachaResultCount++;
                }
                FlapCard(EyeGlobal.gachaResultCount);
            }
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Flip step. For a single card it flips the current index again and moves to FlapContinue in
    /// the same frame. In the grid it waits 0.34 s (1 s for a one-entry list), then plays the item
    /// sound, shows the slot's burst node, advances the shared index and flips the next slot, and
    /// FlapCard restarts the timer. With ten results, the index reaches 10 about 3.4 s after the
    /// first flip and the step becomes FlapContinue.
    /// </summary>
    void Do_CardFlaping(bool isOneCard)
    {
        if (m_eDCSTstep == eDrawCardStep.eDCS_CardFlaping)
        {
            if (m_PrepareDraw.activeInHierarchy)
            {
                m_PrepareDraw.SetActive(false);
            }
            m_fTime += Time.deltaTime;
            GameObject parentObj = isOneCard ? m_onecard : m_tencard;

            if (isOneCard)
            {
                if (isOneCard)
                {
                    if (m_bSmallEffectStart)
                    {
                        m_bSmallEffectStart = false;
                    }
                }
                else
                {
                    if (m_bSmallEffectStart)
                    {
                        m_bSmallEffectStart = false;
                        Transform effect = parentObj.transform.FindChild("item" + EyeGlobal.gachaResultCount.ToString()).FindChild("item_Y").FindChild("effect2");
                        effect.gameObject.SetActive(true);
                    }
                }
                FlapCard(EyeGlobal.gachaResultCount);
            }
            else
            {
                if ((m_fTime > ms_tenflapcardTime && m_templatelist.Count > 1) ||
                    (m_fTime > ms_oneflapcardTime && m_templatelist.Count == 1))
                {
                    if (EyeGlobal.gachaResultCount < m_templatelist.Count)
                    {
                        m_eDCSTstep = eDrawCardStep.eDCS_CardShowing;
                        Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/one_item.wav", 1f, 0);

                        if (isOneCard)
                        {
                            if (m_bSmallEffectStart)
                            {
                                m_bSmallEffectStart = false;
                                Transform effect2 = parentObj.transform.FindChild("item" + EyeGlobal.gachaResultCount.ToString()).FindChild("item_Y").FindChild("effect2");
                                effect2.gameObject.SetActive(true);
                                Transform effect = parentObj.transform.FindChild("item" + EyeGlobal.gachaResultCount.ToString()).FindChild("item_Y").FindChild("effect");
                                effect.localScale = Vector3.zero;
                                effect.gameObject.SetActive(true);
                            }
                        }
                        else
                        {
                            if (m_bSmallEffectStart)
                            {
                                m_bSmallEffectStart = false;
                                Transform effect = parentObj.transform.FindChild("item" + EyeGlobal.gachaResultCount.ToString()).FindChild("item_Y").FindChild("effect2");
                                effect.gameObject.SetActive(true);
                            }
                        }
                        if (isOneCard)
                        {
                            FlapCard(EyeGlobal.gachaResultCount);
                        }
                        else
                        {
                            EyeGlobal.gachaResultCount++;
                            if (EyeGlobal.gachaResultCount < m_templatelist.Count)
                            {
                                FlapCard(EyeGlobal.gachaResultCount);
                            }
                        }
                    }
                }
            }
            if (isOneCard)
            {
                ChangeFlapContinue();
            }
            else if (EyeGlobal.gachaResultCount >= m_templatelist.Count)
            {
                m_eDCSTstep = eDrawCardStep.eDCS_FlapContinue;
            }
        }
        else
        {
            return;
        }
    }

    void ChangeFlapContinue()
    {
        m_eDCSTstep = eDrawCardStep.eDCS_FlapContinue;
    }

    /// <summary>
    /// Makes the revealed cards clickable, chooses the follow-up controls, moves to Over and
    /// schedules ShowRewardTitle. For a single card, a one-item draw shows Continue and its grade
    /// marker, and a multi-item draw with index below 10 shows m_Buttons[1] and m_Buttons[2]
    /// instead. Otherwise Continue is shown. In the grid, Continue appears 0.5 s after the
    /// colliders are switched on.
    /// </summary>
    void Do_FlapContinue(bool isOneCard)
    {
        if (m_eDCSTstep == eDrawCardStep.eDCS_FlapContinue)
        {
            isPlaySound = false;
            if (m_PrepareDraw.activeInHierarchy)
            {
                m_PrepareDraw.SetActive(false);
            }
            if (isOneCard)
            {
                // The single layout uses slot item0, so count stays 0 here.
                int count = 0;

                GameObject base_mgrObj = m_onecard;
                Transform card = base_mgrObj.transform.FindChild("item" + count).FindChild("item_Y").FindChild("item");
                card.GetComponent<BoxCollider>().enabled = true;
                if (sdGameLevel.instance.m_resultItems.Count == 1)
                {
                    m_Continue.SetActive(true);
                    m_Buttons[1].SetActive(false);
                    m_Buttons[2].SetActive(false);
                    int gradeResult = EyeGlobal.GetCrystalLevel(sdGameLevel.instance.m_resultItems[(int)count]);
                    SetGradeInfomation(gradeResult);
                }
                else if (EyeGlobal.gachaResultCount < 10)
                {
                    m_Continue.SetActive(false);
                    m_Buttons[1].SetActive(true);
                    m_Buttons[2].SetActive(true);
                }
                else
                {
                    m_Continue.SetActive(true);
                    m_Buttons[1].SetActive(false);
                    m_Buttons[2].SetActive(false);
                }
            }
            else
            {
                for (int i = 0; i < m_templatelist.Count; ++i)
                {
                    GameObject base_mgrObj = m_templatelist.Count == 1 ? m_onecard : m_tencard;
                    Transform card = base_mgrObj.transform.FindChild("item" + i).FindChild("item_Y").FindChild("item");
                    card.GetComponent<BoxCollider>().enabled = true;
                }
                Invoke("ShowContineButton", 0.5f);
            }
            m_eDCSTstep = eDrawCardStep.eDCS_Over;
            // Invoke with zero delay runs ShowRewardTitle on a later frame instead of inside this
            // call.
            Invoke("ShowRewardTitle",0f);
        }
        else
        {
            return;
        }
    }

    void ShowContineButton()
    {
        m_Continue.SetActive(true);
    }

    void ShowRewardTitle()
    {
        m_lbTips.gameObject.SetActive(true);
        TitleObj.SetActive(true);
    }

    /// <summary>
    /// Enters CardFlaping with a zeroed timer, and for an index inside the list marks the burst
    /// effect as pending. The single card only schedules HideGachaEffect after 1 s. A grid slot
    /// hides those effects at once, replays its flip and burst tweens, and opens its item. An
    /// out-of-range index, such as the list count after the last grid flip, changes only the step
    /// and timer.
    /// </summary>
    void FlapCard(int index)
    {
        GameObject parent = ((m_templatelist.Count == 1) ? m_onecard : m_tencard);
        m_eDCSTstep = eDrawCardStep.eDCS_CardFlaping;
        m_fTime = 0f;
        if (index >= 0 && index < m_templatelist.Count)
        {
            m_bSmallEffectStart = true;
            if (isOneCardMode)
            {
                Invoke("HideGachaEffect", 1f);
            }
            else
            {
                HideGachaEffect();
                stTweenUI _stTweenUI = null;
                _stTweenUI = m_tentweenUI[index];

                _stTweenUI.card_objrotate.enabled = true;
                _stTweenUI.card_scale.enabled = true;
                _stTweenUI.effect1_scale.enabled = true;

                _stTweenUI.card_scale.ResetToBeginning();
                _stTweenUI.effect1_scale.ResetToBeginning();
                _stTweenUI.card_objrotate.Reset();

                _stTweenUI.card_scale.PlayForward();
                _stTweenUI.effect1_scale.PlayForward();
            }

            if (!isOneCardMode)
            {
                OpenItem(index);
            }
        }
    }

    /// <summary>
    /// Grows the item icon and its effect from zero scale. In single mode it uses the stored
    /// one-card tweens and also activates both nodes. In the grid it first asks ShowHelpWnd to show
    /// help, which happens only under the retry and setting rules.
    /// </summary>
    void OpenItem(int index)
    {
        if (index >= 0 && index < m_templatelist.Count)
        {
            if (isOneCardMode)
            {
                stOneTweenUI _stOneTweenUI = m_onetweenUI[0];

                _stOneTweenUI.item_scale.enabled = true;
                _stOneTweenUI.effect_scale.enabled = true;

                _stOneTweenUI.item_scale.ResetToBeginning();
                _stOneTweenUI.effect_scale.ResetToBeginning();
                _stOneTweenUI.effect_scale.gameObject.SetActive(true);
                _stOneTweenUI.item_scale.transform.localScale = Vector3.zero;

                _stOneTweenUI.item_scale.PlayForward();
                _stOneTweenUI.effect_scale.PlayForward();
                _stOneTweenUI.item_scale.gameObject.SetActive(true);
            }
            else
            {
                ShowHelpWnd(true);
                stTweenUI _stTweenUI = m_tentweenUI[index];
                _stTweenUI.item_scale.enabled = true;
                _stTweenUI.effect_scale.enabled = true;

                _stTweenUI.item_scale.ResetToBeginning();
                _stTweenUI.effect_scale.ResetToBeginning();
                _stTweenUI.item_scale.transform.localScale = Vector3.zero;
                _stTweenUI.effect_scale.transform.localScale = Vector3.zero;

                _stTweenUI.item_scale.PlayForward();
                _stTweenUI.effect_scale.PlayForward();
            }
        }
    }

    /// <summary>
    /// Returns to the banner view after a draw. It keeps the last coin and diamond choices across
    /// Init and refreshes the VIP marker when the first diamond button was the last one used.
    /// </summary>
    public void GoFirstView()
    {
        bool tmpcoin = m_bCoinFlap;
        bool tmpDiamond = m_bDiamondFlap;
        Init();
        m_bDiamondFlap = tmpDiamond;
        m_bCoinFlap = tmpcoin;
        m_PrepareDraw.SetActive(true);
        if (m_bDiamondFlap)
        {
            Refresh_vip_icon();
        }
    }

    /// <summary>
    /// Presents the current result (index EyeGlobal.gachaResultCount) in the single result panel.
    /// It fills the icon, name and grade marker, plays the rare sound once, and shows the back
    /// button only when the player owns a pet. It then chooses between the 2D icon reveal through
    /// OpenItem and a 3D summoned pet through LoadGachaPet3dIcon, and enters CardShowingEnd with a
    /// zeroed timer.
    /// </summary>
    public void CardShowOver()
    {
        if (SummonPet != null)
        {
            Destroy(SummonPet);
            SummonPet = null;
        }

        uint gachaResultID = m_templatelist[EyeGlobal.gachaResultCount].templateID;
        sdItemProperty ii = sdConfDataMgr.Instance().GetItemById((int)gachaResultID);

        uint resultCount2 = m_templatelist[(int)EyeGlobal.gachaResultCount].count;
        m_resultOneIcon.SetInfo(gachaResultID, (int)resultCount2);
        m_resultOneIconName.text = ii.ShowName;
        m_resultOneIconName.color = sdConfDataMgr.Instance().GetItemQuilityColor(ii.Quility);

        int gradeResult = EyeGlobal.GetCrystalLevel(sdGameLevel.instance.m_resultItems[EyeGlobal.gachaResultCount]);

        // Do_FlapContinue clears isPlaySound again, so the sound plays at most once between two
        // FlapContinue steps.
        if (!isPlaySound)
        {
            isPlaySound = true;
            Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound/rare_get.ogg", 1f, 0);
        }

        SetGradeInfomation(gradeResult);

        m_CardShow.SetActive(false);
        m_DrawResult.SetActive(true);

        if (Singleton<sdNewPetMgr>.Instance.GetMyPetCount() == 0)
        {
            if (null != m_backButton)
            {
                m_backButton.gameObject.SetActive(false);
                Debug.Log("Hide BTN_globalBack");
            }
        }
        else if (null != m_backButton)
        {
            m_backButton.gameObject.SetActive(true);
        }

        isShowCardIcon = true;
        // In one-card mode this decides isShowCardIcon. It becomes false, which means the 3D pet
        // is shown, when a bag entry with this template is already summoned, or when the template
        // is seen for the first time and is added to firstSummonPetList. For example, the first
        // draw of a pet that is not in the bag shows the 3D pet, and a second draw of it shows the
        // icon.
        if (isOneCardMode)
        {
            int petSum = 0;
            for (int i = 0; i < listPet.Count; i += 1)
            {
                if (listPet[i].iTemplateID == gachaResultID)
                {
                    petSum += 1;
                    if (listPet[i].bIsCalled)
                    {
                        isShowCardIcon = false;
                    }
                    else
                    {
                        if (firstSummonPetList.Contains(listPet[i].iTemplateID))
                        {
                        }
                        else
                        {
                            firstSummonPetList.Add(gachaResultID);
                            isShowCardIcon = false;
                        }
                    }
                }
            }
            if (petSum == 0)
            {
                if (!firstSummonPetList.Contains(gachaResultID))
                {
                    firstSummonPetList.Add(gachaResultID);
                    isShowCardIcon = false;
                }
            }
        }
        // Ownership reported by the pet manager overrides the checks above and forces the icon.
        if (Singleton<sdNewPetMgr>.Instance.hasPet((int)(gachaResultID % 1000)))
        {
            isShowCardIcon = true;
        }

        if (isShowCardIcon)
        {
            if (SummonPet == null)
            {
                m_itemNameLabel.text = string.Empty;
                Debug.Log("[OpenItem] : " + m_CardIndex);
                m_itemNameLabel.gameObject.SetActive(false);
                OpenItem(EyeGlobal.gachaResultCount);

                if (sdGameLevel.instance.GachaEffect[7].activeInHierarchy)
                {
                    sdGameLevel.instance.GachaEffect[7].SetActive(false);
                }

                sdGameLevel.instance.GachaEffect[18].SetActive(true);
            }

            m_resultOneIcon.gameObject.SetActive(true);
        }
        else
        {
            m_resultOneIcon.gameObject.SetActive(false);
            uint petTemplate = m_templatelist[EyeGlobal.gachaResultCount].templateID % 1000;
            LoadGachaPet3dIcon(m_templatelist[EyeGlobal.gachaResultCount].templateID);
        }

        m_eDCSTstep = eDrawCardStep.eDCS_CardShowingEnd;
        m_fTime = 0f;
    }

    /// <summary>
    /// Shows the pet's name, plays its voice, turns off level gacha effects 13 to 16 and loads the
    /// pet's _UI prefab, with its grade in userdata0, for OnPetIconLoad. An unknown template leaves
    /// an empty name and loads nothing.
    /// </summary>
    void LoadGachaPet3dIcon(uint templateID)
    {
        uint petTemplate = templateID % 1000;

        Singleton<sdUICharacter>.Instance.PlayPetVoice(petTemplate, true);

        sdPetProperty petInfo = sdConfDataMgr.Instance().GetPetTemplate(petTemplate);
        m_itemNameLabel.gameObject.SetActive(true);
        m_itemNameLabel.text = petInfo != null ? petInfo.Name : string.Empty;

        Singleton<sdUICharacter>.Instance.PlayPetVoice(templateID, true);

        for (int i = 13; i < 17; i += 1)
        {
            sdGameLevel.instance.GachaEffect[i].SetActive(false);
        }

        if (petInfo != null)
        {
            ResLoadParams param = new ResLoadParams();
            param.pos = new Vector3(0F, 0.45F, 9.35F);
            param.userdata0 = petInfo.Grade;

            string resName = petInfo.Res.Replace(".prefab", "_UI.prefab");
            Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(resName, OnPetIconLoad, param);
        }
    }



    /// <summary>
    /// Spawns the summoned pet under sequencer object 1 on the USequencer layer at param.pos,
    /// scaled by m_IconScale. It adds an aura cloned from level effect 12 + grade, so grade 2 uses
    /// GachaEffect[14], with a particle start size of 10. It then swaps level effect 7 for effect
    /// 18 and enables vignetting when it exists.
    /// </summary>
    void OnPetIconLoad(ResLoadParams param, UnityEngine.Object obj)
    {
        int petGrade = (int)param.userdata0;

        if (obj == null)
        {
            return;
        }
        if (SummonPet != null)
        {
            Destroy(SummonPet);
            SummonPet = null;

        }
        SummonPet = (GameObject)GameObject.Instantiate(obj);
        sdConfDataMgr.Instance().OnModelPlayAnm(SummonPet, "cheer02", false);
        EyeUtil.ChangeLayer(SummonPet, "USequencer");

        {
            SummonPet.transform.parent = sdGameLevel.instance.m_seqObj[1].transform;

            SummonPet.transform.localPosition = param.pos;
            SummonPet.transform.rotation = Quaternion.identity;
            SummonPet.transform.localScale *= m_IconScale;

            int effectIndex = 12 + petGrade;
            GameObject effect = (GameObject)GameObject.Instantiate(sdGameLevel.instance.GachaEffect[effectIndex]);
            effect.transform.parent = SummonPet.transform;
            effect.transform.localPosition = Vector3.zero;
            effect.transform.localScale = Vector3.one;

            ParticleSystem particleSystem = effect.GetComponent<ParticleSystem>();
            particleSystem.startSize = 10f;

            effect.SetActive(true);

            if (sdGameLevel.instance.m_petGachaVignetting != null)
            {
                sdGameLevel.instance.m_petGachaVignetting.enabled = true;

            }
        }
        sdGameLevel.instance.GachaEffect[7].SetActive(false);
        sdGameLevel.instance.GachaEffect[18].SetActive(true);

        SummonPet.name = "petModel";
    }

    /// <summary>
    /// Advances to the next result after a single-card reveal. When the index reaches 10, it
    /// switches to the grid from index 0, rebuilds the cards, runs CardShowOver for index 0 and
    /// starts the deal. Otherwise the panel deactivates itself and hands control to the gacha
    /// action panel at the FadeLight stage; after the fourth card, for example, the index becomes
    /// 4.
    /// </summary>
    public void NextShowItem()
    {
        m_eDCSTstep = eDrawCardStep.eDCS_CardNextShow;
        if (SummonPet != null)
        {
            Destroy(SummonPet);
            SummonPet = null;
        }
        EyeGlobal.gachaResultCount++;
        if (EyeGlobal.gachaResultCount >= 10)
        {
            m_Buttons[1].SetActive(false);
            m_Buttons[2].SetActive(false);

            EyeGlobal.gachaResultCount = 0;
            isOneCardMode = false;
            Init_ResultCards();
            ShowBg(false);
            sdGameLevel.instance.UIShaderDirPos = new Vector3(0F, -10F, -100F);
            CardShowOver();
            DealingCard();
        }
        else
        {
            this.gameObject.SetActive(false);
            if (m_GachaActionObj != null)
            {
                m_GachaActionObj.SetActive(true);
            }
            m_GachaActionPanel.m_GachaState = PetGachaStage.FadeLight;
            m_GachaActionPanel.SceneFadeLight();
        }
    }

    /// <summary>
    /// Called once per second from Update to recompute the price labels for the selected banner.
    /// The single price shows localized free text when IsPickFree says the pick is free, and
    /// m_Price otherwise; the ten price always shows m_Price10. Nothing changes while
    /// SelectedServerIndex is 0 or the banner is unknown.
    /// </summary>
    void RefreshResultOnePickUp()
    {
        if (SelectedServerIndex == 0)
        {
            return;
        }

        ulong timeFreeTime = 0;
        System.DateTime oneGachaFreeTime = System.DateTime.Now;
        int nOneFreeCount = 0, nOneLimitPickCount = 0;
        string strPrice = null; string strPrice10 = null; string strOnecost = null;

        HeaderProto.SGatchaInfo gachaInfo = Singleton<sdMallManager>.Instance.GetGachaSoldier(MagicTowerPanel.SelectedServerIndex);

        if (gachaInfo == null)
        {
            EyeSDK.LogGacha("There's no gacha soldier content: " + MagicTowerPanel.SelectedServerIndex);
            return;
        }

        timeFreeTime = gachaInfo.m_FreeTime;
        oneGachaFreeTime = EyeGlobal.GetClientTime(timeFreeTime);
        nOneFreeCount = gachaInfo.m_DayFreeCount;
        nOneLimitPickCount = gachaInfo.m_DayFreeLimit;
        strPrice = gachaInfo.m_Price.ToString();
        strPrice10 = gachaInfo.m_Price10.ToString();

        bool oneIsfree = Singleton<sdMallManager>.Instance.IsPickFree(
            gachaInfo.m_Price, timeFreeTime, oneGachaFreeTime, nOneFreeCount, nOneLimitPickCount
        );

        strOnecost = null;
        if (oneIsfree)
        {
            strOnecost = EyeLocale.GetLocalText("5502");
        }
        else
        {
            strOnecost = strPrice;
        }

        onecost.text = strOnecost;
        tencost.text = strPrice10;
    }

    /// <summary>
    /// Finds the UICamera object once, then each frame sets its camera to clear only depth, so it
    /// draws over earlier cameras' output without clearing colour.
    /// </summary>
    void SetUIClearFlag()
    {
        if ( uiCamera == null )
        {
            uiCamera = GameObject.Find("UICamera");
        }
        if (uiCamera != null)
        {
            uiCamera.GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
        }
    }

    /// <summary>
    /// Starts the first coin flap, restarting the timer and setting m_bCoinFlap true. It is blocked
    /// while a diamond flap runs or while this flap is already starting.
    /// </summary>
    public void OnCoinClick()
    {

        if (m_eDCSTstep == eDrawCardStep.eDCS_DiamondFlapIn
            || m_eDCSTstep == eDrawCardStep.eDCS_DiamondFlapOut
            || m_eDCSTstep == eDrawCardStep.eDCS_Diamond2FlapIn
            || m_eDCSTstep == eDrawCardStep.eDCS_Diamond2FlapOut
            || m_eDCSTstep == eDrawCardStep.eDCS_CoinFlapIn)
        {
            return;
        }


        m_eDCSTstep = eDrawCardStep.eDCS_CoinFlapIn;
        m_fTime = 0f;
        m_bCoinFlap = true;
    }

    /// <summary>
    /// Second coin button: blocked only by diamond flaps; it sets m_bCoinFlap false.
    /// </summary>
    public void OnCoin2Click()
    {

        if (m_eDCSTstep == eDrawCardStep.eDCS_DiamondFlapIn
            || m_eDCSTstep == eDrawCardStep.eDCS_DiamondFlapOut
            || m_eDCSTstep == eDrawCardStep.eDCS_Diamond2FlapIn
            || m_eDCSTstep == eDrawCardStep.eDCS_Diamond2FlapOut)
        {
            return;
        }
        m_eDCSTstep = eDrawCardStep.eDCS_Coin2FlapIn;
        m_fTime = 0f;
        m_bCoinFlap = false;
    }

    /// <summary>
    /// Mirror of OnCoinClick: blocked by the coin flaps and by its own DiamondFlapIn step.
    /// </summary>
    public void OnDiamondClick()
    {
        if (m_eDCSTstep == eDrawCardStep.eDCS_CoinFlapIn
            || m_eDCSTstep == eDrawCardStep.eDCS_CoinFlapOut
            || m_eDCSTstep == eDrawCardStep.eDCS_Coin2FlapIn
            || m_eDCSTstep == eDrawCardStep.eDCS_Coin2FlapOut
            || m_eDCSTstep == eDrawCardStep.eDCS_DiamondFlapIn)
        {
            return;
        }

        m_eDCSTstep = eDrawCardStep.eDCS_DiamondFlapIn;
        m_fTime = 0f;
        m_bDiamondFlap = true;
    }

    /// <summary>
    /// Mirror of OnCoin2Click: blocked only by coin flaps; it sets m_bDiamondFlap false.
    /// </summary>
    public void OnDiamond2Click()
    {
        if (m_eDCSTstep == eDrawCardStep.eDCS_CoinFlapIn
            || m_eDCSTstep == eDrawCardStep.eDCS_CoinFlapOut
            || m_eDCSTstep == eDrawCardStep.eDCS_Coin2FlapIn
            || m_eDCSTstep == eDrawCardStep.eDCS_Coin2FlapOut)
        {
            return;
        }
        m_eDCSTstep = eDrawCardStep.eDCS_Diamond2FlapIn;
        m_fTime = 0f;
        m_bDiamondFlap = false;
    }

    /// <summary>
    /// Returns true while sdUILoading reports loaded and this object is not named Btn_Push;
    /// OnConfirm ignores clicks in that case.
    /// </summary>
    private bool IsUILoading()
    {
        if (sdUILoading.m_bLoaded && this.gameObject.name != "Btn_Push")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Finishes a draw. After the loading check and a three-second debounce, it destroys the action
    /// object, resets the shared index, hides sequencer object 1, returns to one-card mode, hides
    /// the results and sends the provide request with goToNext set to SoldierClose. For a starter
    /// banner it also flags the starter flow, restores the town UI and banners and requests pet
    /// merges. The step ends at Init.
    /// </summary>
    public void OnConfirm()
    {
        if (IsUILoading())
            return;

        // Example: after a click accepted at 10.0 s, a click at 12.5 s is dropped (2.5 < 3)
        // without moving fLastClick, and a click at 13.1 s is accepted.
        float fCurClick = Time.realtimeSinceStartup;
        if (fCurClick - fLastClick < 3f)
            return;

        fLastClick = fCurClick;

        if (m_GachaActionObj != null)
        {
            GameObject.Destroy(m_GachaActionObj);
        }

        EyeGlobal.gachaResultCount = 0;

        if (sdGameLevel.instance.m_seqObj[1].activeInHierarchy)
        {
            sdGameLevel.instance.m_seqObj[1].SetActive(false);
        }

        m_BGObj[1].SetActive(true);

        isOneCardMode = true;

        if (m_DrawResult != null)
        {
            m_DrawResult.SetActive(false);
        }

        Singleton<sdMallManager>.Instance.goToNext = AfterPick.SoldierClose;
        sdMallMsg.Send_CS_SHOP_GATCHA_PROVIDE_REQ(MagicTowerPanel.SelectedServerIndex);

        HeaderProto.SGatchaInfo gachaInfo = Singleton<sdMallManager>.Instance.GetGachaSoldier(MagicTowerPanel.SelectedServerIndex);
        if (IsStarter(gachaInfo.m_SubType))
        {
            EyeGlobal.isGetReadyStartGacha = true;
            EyeGlobal.isDuringStartGacha = true;

            sdGameLevel.instance.chatBubble_root.SetActive(true);
            sdGameLevel.instance.isChangeUIShaderDir = false;
            sdGameLevel.instance.FadeBgm(Fade.In);

            m_CardIndex = 0;

            sdTownTopUI _topUI = sdTownTopUI.ThisComponent();
            if (_topUI)
            {
                _topUI.Show();
            }

            sdGameLevel.instance.UIShaderDirPos = new Vector3(0F, -10F, -100F);
            ResetBanner();

            List<SPetSmallClass> m_petBagListTemp = Singleton<sdNewPetMgr>.Instance.m_petBagList;
            for (int i = 0; i < m_petBagListTemp.Count; ++i)
            {
                if (!m_petBagListTemp[i].bIsCalled && m_petBagListTemp[i].iCurPaperNum >= m_petBagListTemp[i].iMaxPaperNum)
                {
                    int itemID = m_petBagListTemp[i].iGatherID;
                    sdPetMsg.Send_CS_GATHER_ITEM_MERGE_REQ(itemID);
                }
            }

            // The index was reset to 0 and one-card mode set above, so this branch runs whenever
            // more than one result item is held.
            if (sdGameLevel.instance.m_resultItems.Count > 0 &&
            sdGameLevel.instance.m_resultItems.Count > 1 &&
            EyeGlobal.gachaResultCount < sdGameLevel.instance.m_resultItems.Count &&
            isOneCardMode)
            {
                EyeGlobal.gachaResultCount = 0;
                isOneCardMode = false;
                sdGameLevel.instance.UIShaderDirPos = new Vector3(0F, -10F, -100F);

                Init_ResultCards();
                CardShowOver();
                DealingCard();
                m_Buttons[1].SetActive(false);
                m_Buttons[2].SetActive(false);
            }
        }

        m_eDCSTstep = eDrawCardStep.eDCS_Init;

        Back();
    }

    /// <summary>
    /// Destroys the orb effect if one is present.
    /// </summary>
    void OnCloseDrawing()
    {
        if (m_mofaqiuEffect)
        {
            Destroy(m_mofaqiuEffect);
        }
    }

    /// <summary>
    /// The starter confirm button runs the normal confirm path.
    /// </summary>
    public void OnClickStarterConfirm()
    {
        OnConfirm();
    }

    /// <summary>
    /// The starter again button asks the server to redraw all results.
    /// </summary>
    public void OnClickStarterAgain()
    {
        sdMallMsg.Send_CS_SHOP_GATCHA_RETRY_ALL_REQ();
    }

    /// <summary>
    /// Starter banners replace the pick-one and pick-ten buttons and prices with the confirm and
    /// again buttons; other banners show the reverse. An unknown SelectedServerIndex logs an error
    /// and changes nothing.
    /// </summary>
    void SetActiveStarterButtons()
    {
        HeaderProto.SGatchaInfo _info = Singleton<sdMallManager>.Instance.GetGachaSoldier(SelectedServerIndex);
        if( _info == null )
        {
            Debug.LogError("MagicTowerPanel SetActiveStarterButtons _info is null");
            return;
        }
        
        if (IsStarter(_info.m_SubType))
        {
            BTN_pickOne.SetActive(false);
            BTN_pickTen.SetActive(false);
            Price_pickOne.SetActive(false);
            Price_pickTen.SetActive(false);
            BTN_starterConfirm.SetActive(true);
            BTN_starterAgain.SetActive(true);
        }
        else
        {
            BTN_pickOne.SetActive(true);
            BTN_pickTen.SetActive(true);
            Price_pickOne.SetActive(true);
            Price_pickTen.SetActive(true);
            BTN_starterConfirm.SetActive(false);
            BTN_starterAgain.SetActive(false);
        }
    }

    /// <summary>
    /// Sub type 1 marks a starter banner; any other value does not.
    /// </summary>
    public static bool IsStarter(byte subType)
    {
        if (subType == 1)
        {
            return true;
        }

        return false;
    }
}
