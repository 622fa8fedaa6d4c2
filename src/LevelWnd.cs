/*
 * Drives a campaign's level-selection window. ShowCampaign sets EyeGlobal.lockEventForMovingReward
 * and shows small loading UI 10 while the reward panel's tween plays; the tween's finish callback
 * clears both. It then fills the title, up to six level buttons, two star counters and two reward
 * boxes from sdLevelInfo and the "worldmappath" table. Update repaints the reward boxes when
 * sdLevelInfo.NeedReflash is raised. HideCampaign reverses the tween, and a server reset
 * acknowledgement refreshes one level button.
 */
using UnityEngine;

public class LevelWnd : MonoBehaviour
{
    public int m_BattleID;
    public int m_BattleStars;
    /// <summary>
    /// ShowCampaign walks this array in order and stops at the first null slot, so later buttons
    /// are left untouched.
    /// </summary>
    public LevelBtns[] m_LevelBtns = new LevelBtns[6];
    public int m_ActiveBtn = -1;
    public UILabel m_Title;
    public UISprite m_TitleSprite;
    public BattleBoxItem m_RewardBox1;
    public BattleBoxItem m_RewardBox2;
    public GameObject m_RewardBtn1;
    public GameObject m_RewardBtn2;
    public UILabel m_CrystalShow1;
    public UILabel m_CrystalShow2;
    public LevelPrepare m_LevelPrepare;
    public GameObject m_LevelReward;	
    /// <summary>
    /// Found in ShowCampaign; ReflashAwardBox calls SetActive on these without a null check, so
    /// ShowCampaign must run before any repaint.
    /// </summary>
    private GameObject m_RewardFX1;
    private GameObject m_RewardFX2;
    /// <summary>
    /// Set by ShowBoxFX and watched by Update to learn when that window has closed.
    /// </summary>
    private GameObject m_LevelRewardWnd;
	
	// Use this for initialization
	void Awake ()
    {
        // Registered in Awake so the handler exists before any reset request can be answered.
        SDNetGlobal.setCallBackFunc((int)CliProto.PT_SC.SC_RESET_LEVEL_ACK,
            OnMessage_SC_RESET_LEVEL_ACK);
	}
	
	void Start ()
    {
	}

    void Update()
    {
        // ShowBoxFX(true, null) also clears m_LevelRewardWnd, so the effects are restored once per
        // close rather than every frame.
        if (m_LevelRewardWnd && m_LevelRewardWnd.activeSelf == false)
        {
            ShowBoxFX(true, null);
        }

        if (sdLevelInfo.NeedReflash)
        {
            // The flag is cleared before repainting, so each raise causes one repaint.
            sdLevelInfo.NeedReflash = false;
            ReflashAwardBox();
        }
    }

    /// <summary>
    /// Finish callback of the opening tween; undoes the flag and loading UI set in ShowCampaign.
    /// </summary>
    void onFinishedMovingReward()
    {
        EyeGlobal.lockEventForMovingReward = false;
        sdUILoading.ActiveSmallLoadingUI(false, 10);
    }

    public void ShowCampaign(int iBattleID)
    {
        WndAni.ShowWndAni(gameObject, false, "bg_grey", 0.1f);
        m_LevelPrepare.gameObject.SetActive(false);
        m_ActiveBtn = -1;

        sdUILoading.ActiveSmallLoadingUI(true, 10);
        EyeGlobal.lockEventForMovingReward = true;
        m_LevelReward.SetActive(true);
        TweenPosition selfAnim = m_LevelReward.GetComponent<TweenPosition>();
        if (selfAnim != null)
        {
            selfAnim.delay = 0.4f;
            selfAnim.PlayForward();
            // Resetting after PlayForward restarts the tween from its start even if it was left at
            // the end by a previous open or close.
            selfAnim.ResetToBeginning();
            // Added as one-shot, so it fires once and is then removed from onFinished.
            EventDelegate.Add(selfAnim.onFinished, onFinishedMovingReward, true);
        }

        m_BattleID = iBattleID;

        int battle_id = sdLevelInfo.BattleInfoID(m_BattleID);
        // Returning here leaves the window shown and the tween running, but the buttons and
        // rewards keep their previous content.
        if (sdLevelInfo.battleInfos[battle_id] == null)
            return;

        sdHashtable CharTable = sdConfDataMgr.Instance().GetTable("worldmappath");
        sdHashtable strLevelTable = CharTable[iBattleID] as sdHashtable;

        int iLevel = Singleton<sdUICharacter>.Instance.iCampaignDifficulty;
        m_TitleSprite.spriteName = "d" + iLevel;
        // For example battle_id 3 with a "ct" entry of Forest gives "3.Forest".
        m_Title.text = battle_id + "." + strLevelTable["ct"];

        for (int i = 0; i < 6; ++i)
        {
            if (null == m_LevelBtns[i])
                break;

            // Button i takes its head sprite from key "b" plus i+1, so the first button reads
            // "b1". Only the sixth button is resized, to half of b6w and b6h, so 200 by 120
            // becomes 100 by 60; those entries must hold boxed ints for the casts.
            if (m_LevelBtns[i].UpdateLevelButton(m_BattleID, false))
            {
                m_LevelBtns[i].gameObject.SetActive(true);
				int iBtHead = i+1;
                m_LevelBtns[i].m_objHead.spriteName = "P" + strLevelTable["b"+iBtHead];
                if( i == 5 )
                {
                    m_LevelBtns[i].m_objHead.width = (int)((int)strLevelTable["b6w"] / 2.0f);
                    m_LevelBtns[i].m_objHead.height = (int)((int)strLevelTable["b6h"] / 2.0f);
                }
            }
            else
            {
                m_LevelBtns[i].gameObject.SetActive(false);
            }
        }

        // Difficulty is 1-based here but 0-based in starCount and rewardBox, so difficulty 1 reads
        // index 0.
        m_BattleStars = sdLevelInfo.battleInfos[battle_id].starCount[iLevel - 1];

        // The first counter caps at 9 while the second shows the raw count: 12 stars gives a green
        // "9/9" and an orange-red "12/18".
        int iStik1 = m_BattleStars;
        if (iStik1 > 9)
            iStik1 = 9;

        m_CrystalShow1.text = (iStik1 < 9 ? "[ff4000]" : "[00ff00]") +
            iStik1 + "[-]/9";

        m_CrystalShow2.text = (m_BattleStars < 18 ? "[ff4000]" : "[00ff00]") +
            m_BattleStars + "[-]/18";

        sdMainChar Hero = Singleton<sdGlobalDatabase>.Instance.mainChar;
        if (Hero != null)
        {
            // Maps the job to reward column 1 to 4, or 0 for any other job. If Hero is null the
            // reward boxes keep the values from the previous battle.
            int job = Hero.BaseJob;
            if (job == (int)PROFESSION.WARRIOR)
                job = 1;
            else if (job == (int)PROFESSION.PRIEST)
                job = 2;
            else if (job == (int)PROFESSION.THIEF)
                job = 3;
            else if (job == (int)PROFESSION.WIZARD)
                job = 4;
            else
                job = 0;

            m_RewardBox1 = sdLevelInfo.battleInfos[battle_id].rewardBox[iLevel - 1, 0, job];
            m_RewardBox2 = sdLevelInfo.battleInfos[battle_id].rewardBox[iLevel - 1, 1, job];

            // Column 0 is the fallback when no job-specific box exists.
            if (m_RewardBox1 == null)
                m_RewardBox1 = sdLevelInfo.battleInfos[battle_id].rewardBox[iLevel - 1, 0, 0];
            if (m_RewardBox2 == null)
                m_RewardBox2 = sdLevelInfo.battleInfos[battle_id].rewardBox[iLevel - 1, 1, 0];
        }

        // Sprite states: the base name means locked (too few stars or no box), "-2" means ready
        // with its effect on, "-3" means already taken. The same rules are repeated in
        // ReflashAwardBox and must be kept in step.
        m_RewardFX1 = m_RewardBtn1.transform.FindChild("Fx_lingjing02").gameObject;
        UISprite sprite = m_RewardBtn1.GetComponent<UISprite>();
        if( m_RewardBox1 != null && m_BattleStars >= 9 )
        {
            if (m_RewardBox1.IsTake)
            {
                sprite.spriteName = "xz2-3";
                m_RewardFX1.SetActive(false);
            }
            else
            {
                sprite.spriteName = "xz2-2";
                m_RewardFX1.SetActive(true);
            }
        }
        else
        {
            sprite.spriteName = "xz2";
            m_RewardFX1.SetActive(false);
        }

        m_RewardFX2 = m_RewardBtn2.transform.FindChild("Fx_lingjing03").gameObject;
        sprite  = m_RewardBtn2.GetComponent<UISprite>();
        if (m_RewardBox2 != null && m_BattleStars >= 18)
        {
            if (m_RewardBox2.IsTake)
            {
                sprite.spriteName = "xz3-3";
                m_RewardFX2.SetActive(false);
            }
            else
            {
                sprite.spriteName = "xz3-2";
                m_RewardFX2.SetActive(true);
            }
        }
        else
        {
            sprite.spriteName = "xz3";
            m_RewardFX2.SetActive(false);
        }
    }

    public void HideCampaign()
    {
        WndAni.HideWndAni(gameObject, false, "bg_grey", 0.2f);
        if (m_LevelPrepare != null && m_LevelPrepare.gameObject.activeSelf)
            WndAni.HideWndAni(m_LevelPrepare.gameObject, false, "bg_grey", 0.2f);

        // Raises the same flag and loading UI as opening; the static onFinished clears them.
        sdUILoading.ActiveSmallLoadingUI(true, 10);
        EyeGlobal.lockEventForMovingReward = true;
        TweenPosition selfAnim = m_LevelReward.GetComponent<TweenPosition>();
        if (selfAnim != null)
        {
            selfAnim.delay = 0.0f;
            selfAnim.PlayReverse();
            selfAnim.ResetToBeginning();
            // onFinished is static and reads UITweener.current, so it deactivates whatever object
            // owns the tween that just finished, here m_LevelReward.
            EventDelegate.Add(selfAnim.onFinished, onFinished, true);
        }
    }

    static void onFinished()
    {
        UITweener activeAnimation = UITweener.current;

        activeAnimation.gameObject.SetActive(false);
        EyeGlobal.lockEventForMovingReward = false;
        sdUILoading.ActiveSmallLoadingUI(false, 10);
    }

    /// <summary>
    /// Repaints both reward buttons from the boxes and star count stored by the last ShowCampaign.
    /// </summary>
    void ReflashAwardBox()
    {
        UISprite sprite = m_RewardBtn1.GetComponent<UISprite>();
        if (m_RewardBox1 != null && m_BattleStars >= 9)
        {
            if (m_RewardBox1.IsTake)
            {
                sprite.spriteName = "xz2-3";
                m_RewardFX1.SetActive(false);
            }
            else
            {
                sprite.spriteName = "xz2-2";
                m_RewardFX1.SetActive(true);
            }
        }
        else
        {
            sprite.spriteName = "xz2";
            m_RewardFX1.SetActive(false);
        }

        sprite = m_RewardBtn2.GetComponent<UISprite>();
        if (m_RewardBox2 != null && m_BattleStars >= 18)
        {
            if (m_RewardBox2.IsTake)
            {
                sprite.spriteName = "xz3-3";
                m_RewardFX2.SetActive(false);
            }
            else
            {
                sprite.spriteName = "xz3-2";
                m_RewardFX2.SetActive(true);
            }
        }
        else
        {
            sprite.spriteName = "xz3";
            m_RewardFX2.SetActive(false);
        }
    }

    void OnClick()
    {
    }

    /// <summary>
    /// Moves the effects to x = 2000 instead of deactivating them, so their active state from the
    /// reward logic survives hiding.
    /// </summary>
    public void ShowBoxFX(bool bShow, GameObject LevelRewardWnd)
    {
        m_LevelRewardWnd = LevelRewardWnd;
        if (bShow)
        {
            if (m_RewardFX1)
                m_RewardFX1.transform.localPosition = new Vector3(0, 0, 0);
            if (m_RewardFX2)
                m_RewardFX2.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            if (m_RewardFX1)
                m_RewardFX1.transform.localPosition = new Vector3(2000, 0, 0);
            if (m_RewardFX2)
                m_RewardFX2.transform.localPosition = new Vector3(2000, 0, 0);
        }
    }

    void OnMessage_SC_RESET_LEVEL_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_RESET_LEVEL_ACK data = (CliProto.SC_RESET_LEVEL_ACK)msg;
        // Result codes 0, 1 and 2 each show their own message; any other code is ignored.
        if (data.m_Result == 0)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(
                EyeLocale.GetLocalText("5619"), MSGCOLOR.Yellow);
            Singleton<sdUICharacter>.Instance.PlayAudio(
                "$UI_sound_1/accept_prize.wav", 1, 0);

            // Looks the window up by the name "LevelChoose" and uses the instance found, not this
            // one.
            LevelWnd wnd = UnityEngine.GameObject.Find("LevelChoose")
                .GetComponent<LevelWnd>();
            // For example m_LevelID 1030 gives 103 % 100 = 3, so the third button (index 2) is
            // refreshed; the result must lie from 1 to 6 to index the array.
            int leveldata_idx = (int)data.m_LevelID / 10 % 100;
            wnd.m_LevelBtns[leveldata_idx - 1].UpdateLevelButton(wnd.m_BattleID, true);
        }
        else if (data.m_Result == 1)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(
                EyeLocale.GetLocalText("5620"), MSGCOLOR.Yellow);
        }
        else if (data.m_Result == 2)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(
                EyeLocale.GetLocalText("5621"), MSGCOLOR.Yellow);
        }
    }

    public void Clear()
    {
        // Frees the four drop icon sprites under the prepare panel unless
        // sdBigMemory.mBiggestMemory is set; it does nothing if the LabelDrop node is missing.
        if (m_LevelPrepare != null && !sdBigMemory.mBiggestMemory)
        {
            Transform sprite_lists = m_LevelPrepare.gameObject.transform
                .FindChild("sp_title/pan/LabelDrop");
            if (sprite_lists != null)
            {
                sdBigMemory.ClearSprite(sprite_lists.FindChild("bt_dropout1/icon"));
                sdBigMemory.ClearSprite(sprite_lists.FindChild("bt_dropout2/icon"));
                sdBigMemory.ClearSprite(sprite_lists.FindChild("bt_dropout3/icon"));
                sdBigMemory.ClearSprite(sprite_lists.FindChild("bt_dropout4/icon"));
            }
        }
    }

}
