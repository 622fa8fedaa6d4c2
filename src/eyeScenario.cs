/*
 * Plays the scripted dialogue tied to the current level. Start loads the level's scenario bundle
 * from sdConfDataMgr.m_dicScenario and immediately tries the lead dialogue, while
 * ShowFinishDialogue plays the closing one when called. Each dialogue plays only when the first
 * entry of MissionPanel._missionGotos matches its main task. The coroutines then pass the dialogue
 * ID to ShowWord, whose movie dialogue calls OnFinish through guideDialogueEnd. The lead coroutine
 * clears sdUICharacter.IsFight and the finish coroutine clears FinishDialogue; OnFinish sets both
 * back to true.
 */
using UnityEngine;
using System.Collections;

public class eyeScenario : MonoBehaviour
{


    /// <summary>
    /// The values double as indexes into ScenarioArray: Start is slot 0 and End is slot 1.
    /// </summary>
    public enum ENUM_TIME
    {
        Start,
        End,

        Max
    }

    public struct STRUCT_SCENARIO_BUNDLE
    {
        /// <summary>
        /// Nullable entries indexed by ENUM_TIME; an empty slot means no dialogue at that time.
        /// </summary>
        public STRUCT_SCENARIO?[] ScenarioArray;
    }

    public struct STRUCT_SCENARIO
    {
        public int idx;
        public int LeveID;
        public int MainTaskID;
        public ENUM_TIME DialogueType;
        public string TypeParam;
        public int DialogueID;

        public STRUCT_SCENARIO(int _idx, int _LevelID, int _MainTaskID, ENUM_TIME _DialogueType, string _TypeParam, int _DialogueID)
            : this()
        {
            idx = _idx;
            LeveID = _LevelID;
            MainTaskID = _MainTaskID;
            DialogueType = _DialogueType;
            TypeParam = _TypeParam;
            DialogueID = _DialogueID;
        }
    }



    /// <summary>
    /// Stays null until Initialize finds a scenario for the current level ID.
    /// </summary>
    public STRUCT_SCENARIO_BUNDLE? m_Scenario = null;
    int m_iLevelID = 0;
    /// <summary>
    /// Starts true and is false only between the start of FinishDialogueCorutine and the run of
    /// OnFinish.
    /// </summary>
    bool m_isFinishDialogue = true;



    public bool FinishDialogue { get { return m_isFinishDialogue; } }

    void Start()
    {
        Initialize();
        ShowLeadDialogue();
    }
    
    void Update()
    {
    }

    /// <summary>
    /// Leaves m_Scenario null when the config has no scenario dictionary or no entry for this
    /// level.
    /// </summary>
    public void Initialize()
    {
        m_iLevelID = sdLevelInfo.GetCurLevelId();

        if (null == sdConfDataMgr.Instance().m_dicScenario)
            return;
        if (!sdConfDataMgr.Instance().m_dicScenario.ContainsKey(m_iLevelID))
            return;

        m_Scenario = sdConfDataMgr.Instance().m_dicScenario[m_iLevelID];
        Debug.Log("Initialize Scenario : " + m_iLevelID);
    }


    public void ShowLeadDialogue()
    {
        if (!m_Scenario.HasValue)
            return;

        STRUCT_SCENARIO_BUNDLE stBundle = m_Scenario.Value;

        if (!stBundle.ScenarioArray[(int)ENUM_TIME.Start].HasValue)
            return;

        STRUCT_SCENARIO stScenario = stBundle.ScenarioArray[(int)ENUM_TIME.Start].Value;


        // Plays only when the first entry enumerated from _missionGotos has the scenario's
        // MainTaskID as its key. An empty collection also stops here.
        var enumerator = Singleton<MissionPanel>.Instance._missionGotos.GetEnumerator();

        if (!enumerator.MoveNext() || enumerator.Current.Key != stScenario.MainTaskID)
        {
                Debug.LogWarning("Mission is not match : " + enumerator.Current.Key + "\tmain mission : " + stScenario.MainTaskID);
            return;
        }

            StartCoroutine(LeadDialogueCorutine(stScenario.DialogueID));
    }


    public void ShowFinishDialogue()
    {
        if (!m_Scenario.HasValue)
            return;

        STRUCT_SCENARIO_BUNDLE stBundle = m_Scenario.Value;

        if (!stBundle.ScenarioArray[(int)ENUM_TIME.End].HasValue)
            return;

        STRUCT_SCENARIO stScenario = stBundle.ScenarioArray[(int)ENUM_TIME.End].Value;

        var enumerator = Singleton<MissionPanel>.Instance._missionGotos.GetEnumerator();

        if (!enumerator.MoveNext() || enumerator.Current.Key != stScenario.MainTaskID)
        {
                Debug.LogWarning("Mission is not match : " + enumerator.Current.Key + "\tmain mission : " + stScenario.MainTaskID);
            return;
        }

            StartCoroutine(FinishDialogueCorutine(stScenario.DialogueID));
    }


    /// <summary>
    /// Returns false only when no game level exists. When AddMovieDialogue gives null it still
    /// returns true, but OnFinish is not hooked, so FinishDialogue stays false after a finish
    /// dialogue.
    /// </summary>
    bool ShowWord(string strParam)
    {
        string str = strParam;

        if (null == sdGameLevel.instance) { return false; }
        sdMovieDialogue movieD = sdGameLevel.instance.AddMovieDialogue();

        if (null != movieD)
        {
            // Hides the scene object named Fx_Fuwen_Huxi_001, if present, and stores it on the
            // movie dialogue.
            GameObject FightFuxiao = GameObject.Find("Fx_Fuwen_Huxi_001");
            if (null != FightFuxiao) { movieD.m_particle = FightFuxiao; movieD.m_particle.SetActive(false); }

            if (null != sdGameLevel.instance && null != Singleton<sdGlobalDatabase>.Instance.GetFingerControl()) { Singleton<sdGlobalDatabase>.Instance.GetFingerControl().StopMove_ClearPath(); }

            // The dialogue ID travels as a string and is parsed back here, so it must be a valid
            // int.
            movieD.SetMovieInfo(int.Parse(str), true, true, Vector3.one, Vector3.zero);
            sdGameLevel.instance.guideDialogueEnd += OnFinish;
        }		

        return true;
    }
    /// <summary>
    /// Unsubscribes itself so that one dialogue end runs it once. It then stops movement, hides the
    /// arrow and the guide dialogue, and restores both flags.
    /// </summary>
    void OnFinish()
    {
         if (null != Singleton<sdGlobalDatabase>.Instance.GetFingerControl()) { Singleton<sdGlobalDatabase>.Instance.GetFingerControl().StopMove_ClearPath(); }
        sdGameLevel.instance.guideDialogueEnd -= OnFinish;
        sdUICharacter.Instance.HideArrow();

        if ((null != sdGameLevel.instance) && (null != sdGameLevel.instance.gameObject.GetComponent<sdGuideDialogue>()))
            sdGameLevel.instance.gameObject.GetComponent<sdGuideDialogue>().Hide();

        sdUICharacter.Instance.IsFight = true;
        m_isFinishDialogue = true;
    }

    /// <summary>
    /// Disables fighting, then waits frame by frame until the scene has finished loading and the
    /// fight UI's m_isRemoveDebuff is set.
    /// </summary>
    IEnumerator LeadDialogueCorutine(int iDialogue)
    {
        sdUICharacter.Instance.IsFight = false;

        while (false == sdTimeCountDown2.isSceneLoadedOver)
            yield return null;

        while (false == sdUICharacter.Instance.GetFightUi().GetComponent<sdFightUi>().m_isRemoveDebuff)
            yield return null;
        
        ShowWord(iDialogue.ToString());
    }

    /// <summary>
    /// Clears FinishDialogue and waits one frame before showing the dialogue.
    /// </summary>
    IEnumerator FinishDialogueCorutine(int iDialogue)
    {
        m_isFinishDialogue = false;
        yield return null;

        ShowWord(iDialogue.ToString());
    }
}
