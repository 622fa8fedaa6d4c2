/*
 * Acts as a shared click handler on many buttons of the level UI, and each instance picks its
 * action from its own GameObject name, so renaming a button in the scene changes its behaviour.
 * The start button sends a level request after a two-second debounce and checks on remaining runs
 * and energy. Its Update then waits for the global TuituAck flag to become 1 before loading that
 * level's scene. Buff buttons check the player's crystals before calling LevelPrepare.ChooseBuff,
 * reset buttons open a confirmation whose callback sends a reset request, and box buttons open a
 * reward window that is loaded once and kept in static fields shared by all instances.
 */
using UnityEngine;

public class LevelClicks : MonoBehaviour {

    public LevelPrepare m_LevelPrepre;
    public LevelWnd m_LevelWnd;

    /// <summary>
    /// Time of the last accepted start press, measured in real time since startup.
    /// </summary>
    float m_LastHitTime = 0;	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Only the start button watches the flag, so the scene switch happens once and not once
        // per LevelClicks instance.
        if(gameObject.name == "btn_start")
        {
            bool CheckTuitu = (Singleton<sdGlobalDatabase>.Instance.TuituAck == 1) ? true : false;

            if (CheckTuitu)
            {
                string strSceneName = string.Empty;
                string strLoadSceneName = string.Empty;
                // The flag is cleared before loading, so the switch runs once per time the flag is
                // set to 1.
                Singleton<sdGlobalDatabase>.Instance.TuituAck = 0;

                for (int i = 0; i < sdLevelInfo.levelInfos.Length; i++)
                {
                    if( sdLevelInfo.levelInfos[i].ID == m_LevelPrepre.m_iLevelID )
                    {
                        // Example: a Scene value of "maps/cave" gives the bundle name
                        // "maps/cave.unity.unity3d" and the scene name "cave". Without a slash,
                        // LastIndexOf returns -1 and the whole name is kept. If no entry matches,
                        // both names stay empty.
                        string strName = sdLevelInfo.levelInfos[i].Scene;
                        strSceneName = strName + ".unity.unity3d";
                        int indexOfSlash = strName.LastIndexOf("/");
                        strLoadSceneName = strName.Substring(indexOfSlash + 1);
                        break;
                    }
                }

                sdLevelLoading.ActiveLoadingUI(sdGameLevel.LevelType.None, m_LevelPrepre.m_strLevelName, null);
                sdUICharacter.SwitchSceneOnlyClient(strSceneName, strLoadSceneName);
            }
        }
	}

    void OnClick()
    {
        if( gameObject.name == "btn_rewardclose" || gameObject.name == "sp_grey" )
        {
            WndAni.HideWndAni(gameObject.transform.parent.gameObject, false, "sp_grey");
        }
        else if (gameObject.name == "buff1")
        {
            // Crystals are the sum of non-cash and cash balances, both unsigned.
            sdPlayerProperty playerProperty = (sdPlayerProperty)(Singleton<sdGlobalDatabase>.Instance.mainChar.Property);
            uint OwnCrystal = playerProperty.NonCash
                + playerProperty.Cash;
            if (OwnCrystal < m_LevelPrepre.m_BuffCost3)
            {
                Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5624"));
            }
            else
            {
                // "buff1" is checked against m_BuffCost3 and selects index 2; "buff2" is checked
                // against m_BuffCost4 and selects index 3. These are the only indices
                // LevelPrepare.ChooseBuff shows markers for.
                m_LevelPrepre.ChooseBuff(2);
            }
        }
        else if (gameObject.name == "buff2")
        {
            sdPlayerProperty playerProperty = (sdPlayerProperty)(Singleton<sdGlobalDatabase>.Instance.mainChar.Property);
            uint OwnCrystal = playerProperty.NonCash
                + playerProperty.Cash;
            if (OwnCrystal < m_LevelPrepre.m_BuffCost4)
            {
                Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5624"));
            }
            else
            {
                m_LevelPrepre.ChooseBuff(3);
            }
        }
        else if (gameObject.name == "petteam1" || gameObject.name == "petteam2" || gameObject.name == "petteam3")
        {
            Singleton<sdUIPetControl>.Instance.ActivePetWarPnl();
        }
        else if (gameObject.name == "btn_start")
        {
            // Presses within two seconds of the last accepted one are dropped. Real time is used,
            // so the gap holds even if game time is scaled.
            if (Time.realtimeSinceStartup - m_LastHitTime < 2)
            {
                return;
            }
            m_LastHitTime = Time.realtimeSinceStartup;

            // Indexes the window's buttons with the zero-based m_ActiveBtn that LevelBtns stores
            // on selection.
            if (m_LevelWnd.m_LevelBtns[m_LevelWnd.m_ActiveBtn].m_iLevelTimesLeft <= 0)
            {
                Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5641"));
                return;
            }
            
            // When the level's energy cost exceeds the character's EP, the purchase panel opens
            // and no request is sent.
            if (m_LevelPrepre.m_iLevelSprite > Singleton<sdGlobalDatabase>.Instance.mainChar.Property.EP)
            {
                Singleton<BuyActionPanel>.Instance.OpenPanel();
                return;
            }

            Singleton<sdNewPetMgr>.Instance.OnEnterLevel();
            CliProto.CS_LEVEL_REQ data = new CliProto.CS_LEVEL_REQ();
            data.m_LevelBattleType = 0;
            data.m_LevelID = (uint)m_LevelPrepre.m_iLevelID;
            // Stores the campaign difficulty minus one, so difficulty 2 is recorded as 1.
            Singleton<sdGlobalDatabase>.Instance.LevelDifficulty = Singleton<sdUICharacter>.Instance.iCampaignDifficulty - 1;
            sdLevelInfo.SetCurLevelId((int)data.m_LevelID);

            // Maps the buff choice to the request's buff ID: 0, 1, 2 and 3 each have their own ID,
            // and any other choice, including the unselected -1, sends 0.
            if (m_LevelPrepre.m_iChooseBuff == 0)
            {
                data.m_BuffID = 10001;
            }
            else if (m_LevelPrepre.m_iChooseBuff == 1)
            {
                data.m_BuffID = 10003;
            }
            else if (m_LevelPrepre.m_iChooseBuff == 2)
            {
                data.m_BuffID = 10002;
            }
            else if (m_LevelPrepre.m_iChooseBuff == 3)
            {
                data.m_BuffID = 10004;
            }
            else
            {
                data.m_BuffID = 0;
            }

            SDNetGlobal.SendMessageWaitRecv(data, 2007);

            Singleton<sdUICharacter>.Instance.iCurrentLevelID = m_LevelPrepre.m_iLevelID;
        }
        else if (gameObject.name == "btn_sweep")
        {
            // Sweeping needs a top score (LevelPrepare sets this for a crystal count of exactly 3)
            // and a character level of at least 10.
            if (!m_LevelPrepre.m_bTopScore)
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("SweepNoScore"), Color.yellow);
                return;
            }

            if (Singleton<sdGlobalDatabase>.Instance.mainChar.GetBaseProperty().Level < 10)
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("SweepLevelLimit"), Color.yellow);
                return;
            }

            // The sweep window receives the active button's remaining runs, the level ID and its
            // energy cost.
            Singleton<sdUICharacter>.Instance.sweepTime = m_LevelWnd.m_LevelBtns[m_LevelWnd.m_ActiveBtn].m_iLevelTimesLeft;
            Singleton<sdUICharacter>.Instance.sweepId = m_LevelPrepre.m_iLevelID;
            Singleton<sdUICharacter>.Instance.sweepEp = m_LevelPrepre.m_iLevelSprite;
            Singleton<sdUICharacter>.Instance.ShowSweepWnd();
        }
        else if (gameObject.name == "reset1")
        {
            // Buttons "reset1" to "reset6" map to button indices 0 to 5 in the level window.
            ResetLevelTimes(0);
        }
        else if (gameObject.name == "reset2")
        {
            ResetLevelTimes(1);
        }
        else if (gameObject.name == "reset3")
        {
            ResetLevelTimes(2);
        }
        else if (gameObject.name == "reset4")
        {
            ResetLevelTimes(3);
        }
        else if (gameObject.name == "reset5")
        {
            ResetLevelTimes(4);
        }
        else if (gameObject.name == "reset6")
        {
            ResetLevelTimes(5);
        }
        else if (gameObject.name == "box1")
        {
            ShowLevelReward();
        }
        else if (gameObject.name == "box2")
        {
            ShowLevelReward();
        }
    }

    /// <summary>
    /// Remembers which button the pending confirmation belongs to, because the OnResetTimes
    /// callback takes no arguments.
    /// </summary>
    int ResetTimesIdx;
    void ResetLevelTimes(int idx)
    {
        ResetTimesIdx = idx;
        LevelBtns lbtn = m_LevelWnd.m_LevelBtns[idx];
        // The message shows the button's next reset cost, resets used and maximum. Nothing is sent
        // until the player confirms.
        Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(
            string.Format(EyeLocale.GetLocalText("5618"), lbtn.m_iResetTimesCost, lbtn.m_iResetTimes, lbtn.m_iResetTimesMax),
            OnResetTimes, null, 0, -710);
    }

    void OnResetTimes()
    {
        sdPlayerProperty playerProperty = (sdPlayerProperty)(Singleton<sdGlobalDatabase>.Instance.mainChar.Property);
        uint OwnCrystal = playerProperty.Cash + playerProperty.NonCash;

        LevelBtns lbtn = m_LevelWnd.m_LevelBtns[ResetTimesIdx];
        // Crystals are read again at confirmation, so the balance is checked as it stands when the
        // player presses OK. Too few crystals opens the recharge prompt instead of sending.
        if (lbtn.m_iResetTimesCost > OwnCrystal)
        {
            Singleton<sdUICharacter>.Instance.ShowReChargeOkCanel();
        }
        else 
        {
            CliProto.CS_RESET_LEVEL_REQ req = new CliProto.CS_RESET_LEVEL_REQ();
            // The request carries the full composed level ID of the chosen button.
            req.m_LevelID = (uint)lbtn.GetLevelID();
            SDNetGlobal.SendMessage(req);
        }
    }

    /// <summary>
    /// Static, so every box button shares one reward window and one loading flag.
    /// </summary>
    static bool m_isLoadLevelRewardWnd = false;
    static GameObject m_LevelRewardWnd = null;
    void ShowLevelReward()
    {
        if (m_LevelRewardWnd == null)
        {
            // A load already in progress swallows further presses until LoadWnd finishes.
            if (m_isLoadLevelRewardWnd)
            {
                return;
            }

            ResLoadParams loadParams = new ResLoadParams();
            m_isLoadLevelRewardWnd = true;
            Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(
                "UI/UIPrefab/$Home/LevelRewardWnd.prefab",
                LoadWnd,
                loadParams);
        }
        else
        {
            WndAni.ShowWndAni(m_LevelRewardWnd, false, "sp_grey");
            m_LevelWnd.ShowBoxFX(false, m_LevelRewardWnd);

            // LoadWnd calls back into the same instance, so the box that started the load is the
            // one whose rewards are shown.
            if (gameObject.name == "box1")
            {
                m_LevelRewardWnd.GetComponent<LevelReward>().
                    ShowLevelRewardWnd(m_LevelWnd.m_RewardBox1, m_LevelWnd.m_BattleStars,9);
            }
            else
            {
                m_LevelRewardWnd.GetComponent<LevelReward>().
                    ShowLevelRewardWnd(m_LevelWnd.m_RewardBox2, m_LevelWnd.m_BattleStars, 18);
            }
        }
    }

    /// <summary>
    /// When the load succeeds, the window is parented under the UI camera with unit scale at the
    /// origin, the loading flag is cleared, and ShowLevelReward runs again. The window is now set,
    /// so that call shows it.
    /// </summary>
    void LoadWnd(ResLoadParams param, UnityEngine.Object obj)
    {
        if (obj == null) { return; }

        m_LevelRewardWnd = Instantiate(obj) as GameObject;
        m_LevelRewardWnd.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
        m_LevelRewardWnd.transform.localScale = Vector3.one;
        m_LevelRewardWnd.transform.localPosition = Vector3.zero;

        m_isLoadLevelRewardWnd = false;

        ShowLevelReward();
    }
}
