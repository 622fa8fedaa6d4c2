/*
 * Turns a button into a press-and-hold repeater and a click dispatcher for pet growth actions.
 * With m_bIsWaterBtn set, OnPress starts and stops a hold. Update then fires OnEatPetWater after a
 * 0.6 second hold and keeps firing at intervals that shrink as the count grows. OnClick picks its
 * action from the GameObject's name and m_strJinhuaType. Each action finds sdUIPetGrowPnl under
 * the NGUI root on every call rather than caching it.
 */
using UnityEngine;

public class sdUIPetWaterEvent : MonoBehaviour {

    public int m_iPetWaterID = 0;
    public int m_iPetWaterNum = 0;
    /// <summary>
    /// Seconds held before repeating starts, then reused as the countdown to the next feed; exactly
    /// 0 marks a feed as due.
    /// </summary>
    public float m_fPressTime = 0.0f;
    public bool m_bIsWaterBtn = false;

    private bool isPressDown = false;
    private bool bBeginEat = false;
    private int iEatNum = 0;

    public ulong m_uuDBID = ulong.MaxValue;

    /// <summary>
    /// Decides what btnPetJh and btnPetTp do: normal acts, max and notenough only show a message,
    /// and any other value does nothing.
    /// </summary>
    public string m_strJinhuaType = "normal";
    private float fValTime = 0.1f;

    // Use this for initialization
	void Awake () {

	}

    void Start()
    {

    }

    /// <summary>
    /// Clears the hold state so a button disabled mid-hold does not resume repeating when shown
    /// again.
    /// </summary>
    void OnEnable()
    {
        this.isPressDown = false;
        this.bBeginEat = false;
        this.iEatNum = 0;
        this.fValTime = 0.1f;
    }

    /// <summary>
    /// Both edges reset the same values; isPressDown ignores repeated edges of one kind, and the
    /// release reset stops Update from feeding on the next frame.
    /// </summary>
    void OnPress(bool isDown)
    {
        if (!m_bIsWaterBtn)
            return;

        if (isDown)
        {
            if (!this.isPressDown)
            {
                this.m_fPressTime = 0.0f;
                this.isPressDown = true;
                this.bBeginEat = false;
                this.iEatNum = 0;
                this.fValTime = 0.1f;
            }
        }
        else
        {
            if (this.isPressDown)
            {
                this.m_fPressTime = 0.0f;
                this.isPressDown = false;
                this.bBeginEat = false;
                this.iEatNum = 0;
                this.fValTime = 0.1f;
            }
        }
    }

	// Update is called once per frame
	void Update () 
    {
        // Unscaled time keeps the hold counting while Time.timeScale is 0. Before repeating
        // starts, the 0.6 s check runs before this frame's time is added, so the threshold is
        // noticed a frame late and that frame's time is still added after the reset.
        if (!m_bIsWaterBtn)
            return;

        if (this.isPressDown)
        {
            if (!this.bBeginEat)
            {
                if (this.m_fPressTime >= 0.60f)
                {
                    this.bBeginEat = true;
                    this.m_fPressTime = 0.0f;
                }
                this.m_fPressTime += Time.unscaledDeltaTime;
            }
            else
            {
                // The exact compare with 0 works because the countdown below clamps to 0.0 instead
                // of going negative. Each feed sets its wait by count: feeds 1-10 wait 0.2 s,
                // 11-20 wait 0.1 s, 21-50 wait 0.05 s, and later ones 0.01 s. At most one feed
                // happens per Update, so at 60 frames per second the 0.01 s wait still yields
                // about one feed per frame.
                if (this.m_fPressTime == 0.0f)
                {
                    this.OnEatPetWater();
                    this.iEatNum = this.iEatNum + 1;

                    if (this.iEatNum > 0 && this.iEatNum <= 10)
                    {
                        this.fValTime = 0.2f;
                    }
                    else if (this.iEatNum > 10 && this.iEatNum <= 20)
                    {
                        this.fValTime = 0.1f;
                    }
                    else if (this.iEatNum > 20 && this.iEatNum <= 50)
                    {
                        this.fValTime = 0.05f;
                    }
                    else 
                    {
                        this.fValTime = 0.01f;
                    }
                    this.m_fPressTime = this.m_fPressTime + this.fValTime;
                }
                if (this.m_fPressTime > 0)
                {
                    this.m_fPressTime -= Time.unscaledDeltaTime;
                    if (this.m_fPressTime < 0)
                    {
                        this.m_fPressTime = 0.0f;
                    }
                }
            }
        }
	}

    /// <summary>
    /// The action is picked by exact GameObject name, and an unlisted name does nothing. The three
    /// feed buttons pass fixed ids 510, 511 and 512 rather than m_iPetWaterID.
    /// </summary>
    void OnClick()
    {
        if (this.gameObject.name == "btnEatWater0")
        {
            GameObject _ui_root = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
            if(_ui_root)
            {
                sdUIPetGrowPnl petgrowUi = _ui_root.GetComponentInChildren<sdUIPetGrowPnl>();
                if (petgrowUi)
                {
                    petgrowUi.OnDoEatPetLevelWater(510);
                }
            }
        }
        else if (this.gameObject.name == "btnEatWater1")
        {
            GameObject _ui_root = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
            if (_ui_root)
            {
                sdUIPetGrowPnl petgrowUi = _ui_root.GetComponentInChildren<sdUIPetGrowPnl>();
                if (petgrowUi)
                {
                    petgrowUi.OnDoEatPetLevelWater(511);
                }
            }
        }
        else if (this.gameObject.name == "btnEatWater2")
        {
            GameObject _ui_root = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
            if (_ui_root)
            {
                sdUIPetGrowPnl petgrowUi = _ui_root.GetComponentInChildren<sdUIPetGrowPnl>();
                if (petgrowUi)
                {
                    petgrowUi.OnDoEatPetLevelWater(512);
                }
            }
        }
        else if (this.gameObject.name == "btnPetJh")
        {
            // Normal asks for confirmation first, with text 6183 formatted from the count, a
            // colour string from the item's quality and the item's name; if the item id is not in
            // config no dialog appears.
            if (m_strJinhuaType == "normal")
            {
                sdItemProperty itemInfo = sdConfDataMgr.Instance().GetItemById(this.m_iPetWaterID);
                if (itemInfo != null)
                {
                    string strName = string.Format(EyeLocale.GetLocalText("6183"), m_iPetWaterNum,
                        Singleton<sdNewPetMgr>.Instance.GetColorStringByAbility(itemInfo.Quility),
                        itemInfo.ShowName);
                    Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(strName, new sdMsgBox.OnConfirm(OnPetJinHuaOk), null, 0, -710);
                }
            }
            else if (m_strJinhuaType == "max")
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5564"), MSGCOLOR.Yellow);
            }
            else if (m_strJinhuaType == "notenough")
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5565"), MSGCOLOR.Yellow);
            }
        }
        else if (this.gameObject.name == "btnPetTp")
        {
            // Unlike btnPetJh, the normal case here sends the request at once with no confirmation
            // dialog.
            if (m_strJinhuaType == "normal")
            {
                OnPetTupoOk();
            }
            else if (m_strJinhuaType == "max")
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5566"), MSGCOLOR.Yellow);
            }
            else if (m_strJinhuaType == "notenough")
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5567"), MSGCOLOR.Yellow);
            }
        }
    }

    //服务器交互-------------------------
    public void OnEatPetWater()
    {
        // Feeds m_iPetWaterID through the grow panel; if the NGUI root or the panel is missing,
        // the feed is silently dropped.
        GameObject _ui_root = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
        if (_ui_root)
        {
            sdUIPetGrowPnl petgrowUi = _ui_root.GetComponentInChildren<sdUIPetGrowPnl>();
            if (petgrowUi)
            {
                petgrowUi.OnDoEatPetLevelWater(this.m_iPetWaterID);
            }
        }
    }

    /// <summary>
    /// The panel stores the pet's old stats before the request goes out; the request is sent even
    /// when the panel cannot be found.
    /// </summary>
    public void OnPetJinHuaOk()
    {
        GameObject _ui_root = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
        if (_ui_root)
        {
            sdUIPetGrowPnl petgrowUi = _ui_root.GetComponentInChildren<sdUIPetGrowPnl>();
            if (petgrowUi)
            {
                petgrowUi.SetOldPetPropForStrong();
            }
        }

        sdPetMsg.Send_CS_PET_UP2_REQ(m_uuDBID);
    }

    /// <summary>
    /// Same order as OnPetJinHuaOk: store old stats for tupo, then send the request for m_uuDBID.
    /// </summary>
    public void OnPetTupoOk()
    {
        GameObject _ui_root = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
        if (_ui_root)
        {
            sdUIPetGrowPnl petgrowUi = _ui_root.GetComponentInChildren<sdUIPetGrowPnl>();
            if (petgrowUi)
            {
                petgrowUi.SetOldPetPropForTupo();
            }
        }
        sdPetMsg.Send_CS_PET_BR_REQ(m_uuDBID);
    }


}
