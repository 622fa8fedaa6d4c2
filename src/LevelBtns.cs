/*
 * Drives one level-select button. UpdateLevelButton finds this button's entry in
 * sdLevelInfo.levelInfos, copies its daily-run and reset counters into public fields, and redraws
 * the labels, star sprites, lock icon, reset button and colours according to whether the level is
 * valid. The level ID is built from the battle ID passed to UpdateLevelButton, the button's index
 * and the campaign difficulty, so UpdateLevelButton must run before GetLevelID, OnClick or
 * ShowLevelPrepare give a meaningful ID. Selecting a valid button clears the marker on every
 * button of the owning LevelWnd, marks this one, stores its index in m_ActiveBtn and opens the
 * LevelPrepare panel for the same ID.
 */
using UnityEngine;

public class LevelBtns : MonoBehaviour {

    /// <summary>
    /// One-based index: LevelWnd.m_ActiveBtn stores it minus one, and GetLevelID multiplies it by
    /// 10.
    /// </summary>
    public int m_iBtnIdx;
    public UISprite m_objHead;
    public GameObject m_objLockIcon;
    public UILabel m_lbLevelName;
    public UILabel m_lbSprite;
    public UILabel m_lbTimes;
    public UILabel m_lbExp;
    public UISprite m_objStar1;
    public UISprite m_objStar2;
    public UISprite m_objStar3;
    public GameObject m_objSelect;
    public GameObject m_objReset;
    public LevelWnd m_LevelWnd;

    /// <summary>
    /// Set only by UpdateLevelButton; OnClick refuses to select the button while it is false.
    /// </summary>
    private bool m_bButtonValid;

    /// <summary>
    /// These counters are refreshed from the matched level entry on every UpdateLevelButton;
    /// LevelClicks reads the runs left, reset count, maximum and cost when starting, sweeping or
    /// resetting a level.
    /// </summary>
    public int m_iLevelTimes;
    public int m_iLevelTimesLeft;
    private int m_iLevelSprite;
    private int m_iLevelID;
    public int m_iResetTimes;
    public int m_iResetTimesMax;
    public int m_iResetTimesCost;
    /// <summary>
    /// Entry last matched by UpdateLevelButton; it stays null until a match, which OnClick logs as
    /// an error.
    /// </summary>
    sdLevelProperty m_LevelProperty;

    /// <summary>
    /// White serves as a first-run marker here: the first Awake turns it grey and records the label
    /// colours of that button's own labels into the static fields below, which every button
    /// restores when its level is valid.
    /// </summary>
    static Color COLOR_GREY = Color.white;
    static Color LevelNameColor;
    static Color SpriteColor;
    static Color TimesColor;
    static Color ExpColor;

    void Awake()
    {
        if( COLOR_GREY == Color.white )
        {
            COLOR_GREY = new Color(0.5f, 0.5f, 0.5f, 1.0f);
            LevelNameColor = m_lbLevelName.color;
            SpriteColor    = m_lbSprite.color;
            TimesColor     = m_lbTimes.color;
            ExpColor       = m_lbExp.color;
        }

        // Every button starts unselected; only a click or ShowLevelPrepare turns the marker on.
        m_objSelect.SetActive(false);
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public int GetLevelID()
    {
        // Example: battle ID 12, button index 3 and difficulty 2 give 12*1000 + 3*10 + 2 = 12032.
        // LevelPrepare reads the index and difficulty back out of this number.
        return m_iLevelID*1000+m_iBtnIdx*10+Singleton<sdUICharacter>.Instance.iCampaignDifficulty;
    }

    /// <summary>
    /// Returns false when the level table is not loaded or no entry carries the composed ID; in
    /// both cases the button's visuals are left unchanged.
    /// </summary>
    public bool UpdateLevelButton(int iBattleID,bool bReset = false)
    {
        if (null == sdLevelInfo.levelInfos)
        {
            return false;
        }

        m_iLevelID = iBattleID;
        int id = GetLevelID();

        // m_ActiveBtn is zero-based, hence the +1: only the active button keeps its selection
        // marker.
        if (m_LevelWnd.m_ActiveBtn+1 != m_iBtnIdx)
        {
            m_objSelect.SetActive(false);
        }

        for (int i = 0; i < sdLevelInfo.levelInfos.Length; ++i)
        {
            if (sdLevelInfo.levelInfos[i].ID == id)
            {
                m_LevelProperty = sdLevelInfo.levelInfos[i];

                // A reset writes into the shared table entry itself, so the fresh run count and
                // the incremented reset count are what the lines below read and what later lookups
                // see.
                if (bReset)
                {
                    sdLevelInfo.levelInfos[i].usedTimes = 0;
                    sdLevelInfo.levelInfos[i].resetTimes++;
                }
                m_iLevelTimes     = sdLevelInfo.levelInfos[i].DailyTimes;
                // Example: DailyTimes 5 with usedTimes 2 leaves 3 runs.
                m_iLevelTimesLeft = sdLevelInfo.levelInfos[i].DailyTimes - sdLevelInfo.levelInfos[i].usedTimes;
                m_iResetTimes     = sdLevelInfo.levelInfos[i].resetTimes;
                m_iResetTimesMax  = sdLevelInfo.levelInfos[i].MaxResetTime;
                // The cost shown for the next reset depends on how many resets were already used:
                // 0 picks ResetCost1 up to 4 picking ResetCost5. A count of 5 or more matches no
                // case and leaves the previous cost in place.
                switch( sdLevelInfo.levelInfos[i].resetTimes )
                {
                case 0: m_iResetTimesCost = sdLevelInfo.levelInfos[i].ResetCost1; break;
                case 1: m_iResetTimesCost = sdLevelInfo.levelInfos[i].ResetCost2; break;
                case 2: m_iResetTimesCost = sdLevelInfo.levelInfos[i].ResetCost3; break;
                case 3: m_iResetTimesCost = sdLevelInfo.levelInfos[i].ResetCost4; break;
                case 4: m_iResetTimesCost = sdLevelInfo.levelInfos[i].ResetCost5; break;
                }

                string strName = sdLevelInfo.levelInfos[i].ShowName;
                // An empty ShowName keeps whatever text the label already has.
                if( strName != string.Empty )
                {
                    m_lbLevelName.text = strName;
                }

                m_lbExp.text = EyeLocale.GetLocalText("5632") + sdLevelInfo.levelInfos[i].Experience;

                if( m_iLevelTimesLeft > 0)
                {
                    m_lbTimes.text = string.Format(EyeLocale.GetLocalText("5633"), m_iLevelTimesLeft,m_iLevelTimes);
                }
                else
                {
                    m_lbTimes.text = EyeLocale.GetLocalText("5634");
                }
                m_lbSprite.text = sdLevelInfo.levelInfos[i].Energy.ToString();

                bool valid = sdLevelInfo.levelInfos[i].valid;
                // Entries with a positive SID only log the active stage season event here. Their
                // validity still comes from the entry's own valid flag, since the following branch
                // can only set true a value that is already true.
                if (sdLevelInfo.levelInfos[i].SID > 0)
                {
                    System.TimeSpan timeSpan;

                    if (null != Singleton<eyeSeasonEventMgr>.Instance &&
                        Singleton<eyeSeasonEventMgr>.Instance.IsActiveSeasonEvent(HeaderProto.ESeasonEventType.ESeasonEventType_Stage, out timeSpan))
                    {
                        Debug.Log("Update Special Dungeon - lefttime : " + timeSpan + "\tEvent ID : " + Singleton<eyeSeasonEventMgr>.Instance.SeasonEvents[1].m_EventValue + "\tvaild : " + valid);
                    }

                    if (null != Singleton<eyeSeasonEventMgr>.Instance &&
                        Singleton<eyeSeasonEventMgr>.Instance.IsActiveSeasonEvent(HeaderProto.ESeasonEventType.ESeasonEventType_Stage, out timeSpan) &&
                        Singleton<eyeSeasonEventMgr>.Instance.SeasonEvents[1].m_EventValue == sdLevelInfo.levelInfos[i].SID
                        && valid)
                    {
                        valid = true;
                    }
                }

                // Valid levels get unlocked visuals, and their original colours are restored
                // because the same button may have been greyed on an earlier update.
                if( valid )
                {
                    m_bButtonValid = true;
                    if( null != m_objLockIcon )
                        m_objLockIcon.SetActive(false);

                    // Each star shows "x1" up to the crystal count and "x2" after it. Example:
                    // crystal 2 gives x1, x1, x2; zero or negative gives all x2; 3 or more gives
                    // all x1.
                    if (sdLevelInfo.levelInfos[i].crystal <= 0)
                    {
                        m_objStar1.spriteName = "x2";
                        m_objStar2.spriteName = "x2";
                        m_objStar3.spriteName = "x2";
                    }
                    else if( sdLevelInfo.levelInfos[i].crystal == 1 )
                    {
                        m_objStar1.spriteName = "x1";
                        m_objStar2.spriteName = "x2";
                        m_objStar3.spriteName = "x2";
                    }
                    else if( sdLevelInfo.levelInfos[i].crystal == 2 )
                    {
                        m_objStar1.spriteName = "x1";
                        m_objStar2.spriteName = "x1";
                        m_objStar3.spriteName = "x2";
                    }
                    else
                    {
                        m_objStar1.spriteName = "x1";
                        m_objStar2.spriteName = "x1";
                        m_objStar3.spriteName = "x1";
                    }

                    gameObject.GetComponent<UISprite>().color = Color.white;
                    // Expects a direct child named "heart" carrying a UISprite.
                    gameObject.transform.FindChild("heart").GetComponent<UISprite>().color = Color.white;
                    m_objHead.color           = Color.white;
                    m_lbLevelName.color       = LevelNameColor;
                    m_lbSprite.color          = SpriteColor;
                    m_lbTimes.color           = TimesColor;
                    m_lbExp.color             = ExpColor;

                    // The reset button appears only when no runs are left and fewer resets than
                    // m_iResetTimesMax have been used.
                    if (m_iLevelTimesLeft > 0)
                    {
                        m_objReset.SetActive(false);
                    }
                    else
                    {
                        if (sdLevelInfo.levelInfos[i].resetTimes >= m_iResetTimesMax)
                        {
                            m_objReset.SetActive(false);
                        }
                        else
                        {
                            m_objReset.SetActive(true);
                        }
                    }
                }
                else
                {
                    // Locked levels show the lock icon, clear all stars, grey every sprite and
                    // label, and hide the reset button.
                    m_bButtonValid = false;

                    if (null != m_objLockIcon)
                        m_objLockIcon.SetActive(true);

                    m_objStar1.spriteName = string.Empty;
                    m_objStar2.spriteName = string.Empty;
                    m_objStar3.spriteName = string.Empty;
                    
                    gameObject.GetComponent<UISprite>().color = COLOR_GREY;
                    gameObject.transform.FindChild("heart").GetComponent<UISprite>().color = COLOR_GREY;
                    m_objHead.color           = COLOR_GREY;
                    m_lbLevelName.color       = COLOR_GREY;
                    m_lbSprite.color          = COLOR_GREY;
                    m_lbTimes.color           = COLOR_GREY;
                    m_lbExp.color             = COLOR_GREY;

                    m_objReset.SetActive(false);
                }

                // Stops at the first matching entry, so any later entry with the same ID is
                // ignored.
                return true;
            }
        }
        return false;
    }

    public void ResetSeleteState()
    {
        m_objSelect.SetActive(false);
    }

    void OnClick()
    {
        // Clicking a locked button never selects it. An ordinary level shows a message line, a
        // level with a nonzero SID does nothing, and a missing entry only logs an error.
        if( !m_bButtonValid )
        {
            if (null == m_LevelProperty)
            {
                Debug.LogError("Level Inforamtion is null");
            }
            else if (0 == m_LevelProperty.SID)
            {
                //this not special dungeon
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5635"), MSGCOLOR.Yellow);
            }
            else
            {
                //this is special dungeon
            }
            return;
        }

        // Clears the marker on every button of the window first, so at most one stays selected
        // after this click.
        for (int i = 0; i < m_LevelWnd.m_LevelBtns.Length; ++i)
        {
            m_LevelWnd.m_LevelBtns[i].ResetSeleteState();
        }
        m_objSelect.SetActive(true);
        m_LevelWnd.m_ActiveBtn = m_iBtnIdx-1;

        // The panel is activated and animated in only when hidden; when it is already open, only
        // its contents are refreshed for the new ID.
        if (!m_LevelWnd.m_LevelPrepare.gameObject.activeSelf)
        {
            m_LevelWnd.m_LevelPrepare.gameObject.SetActive(true);
            WndAni.ShowWndAni(m_LevelWnd.m_LevelPrepare.gameObject, false, "bg_grey");
        }
        m_LevelWnd.m_LevelPrepare.ShowLevelInfo(GetLevelID());
    }

    /// <summary>
    /// Performs the same selection and panel steps as a valid click but skips the m_bButtonValid
    /// check, so callers decide whether the level may be opened.
    /// </summary>
    public void ShowLevelPrepare()
    {
        for (int i = 0; i < m_LevelWnd.m_LevelBtns.Length; ++i)
        {
            m_LevelWnd.m_LevelBtns[i].ResetSeleteState();
        }
        m_objSelect.SetActive(true);
        m_LevelWnd.m_ActiveBtn = m_iBtnIdx - 1;

        if (!m_LevelWnd.m_LevelPrepare.gameObject.activeSelf)
        {
            m_LevelWnd.m_LevelPrepare.gameObject.SetActive(true);
            WndAni.ShowWndAni(m_LevelWnd.m_LevelPrepare.gameObject, false, "bg_grey");
        }
        m_LevelWnd.m_LevelPrepare.ShowLevelInfo(GetLevelID());
    }
}
