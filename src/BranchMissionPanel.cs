/*
 * Tracks branch missions, shows the current one in a quest window and a town mini bar, and runs
 * the walk, dialogue and window jump behind their buttons. Server notices fill _missionInfos,
 * keyed by mission id, with cd00 as the progress counter. Once a second outside PVE, PVP, PVP_Sync
 * and FmTower levels, Update calls Refresh, which runs CheckMissionFinished to rebuild
 * _conditionCheckInfos before filling the mini bar and, through RefreshMainTask, the window. A
 * goto click leads through ShowDialogue, a move callback and an optional NPC dialogue to
 * MissionGoto; a get click takes the same path with the finish dialogue and ends in a reward
 * request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using static CliProto;

/// <summary>
/// _missionInfos holds the progress received from the server. _missionGotos,
/// _miniTaskBarMissionGotos and _conditionCheckInfos are rebuilt from it and from the mission
/// config (sdConfDataMgr m_missionDB) on each refresh, so changes belong in _missionInfos and the
/// derived collections follow on the next refresh.
/// </summary>
public class BranchMissionPanel : Singleton<BranchMissionPanel> {
    /// <summary>
    /// Window root, set by OnPanelLoaded or SetGoWndRoot. Most callers check it for null first.
    /// RefreshMissionDescription, ShowMissionSelectText and ShowMissionContent use it directly, so
    /// they may only run once it is set.
    /// </summary>
    public GameObject m_goWndRoot = null;

    /// <summary>
    /// Set by OpenPanel only after the level gate passes, and cleared by ClosePanel and
    /// ClosePanelImm. IsOpen reports it.
    /// </summary>
    private bool _bWndOpen = false;
    private UIButton _closeBtn = null;
    /// <summary>
    /// Cached in Refresh by looking up the town UI. RemoveMainTaskNotify hides it, so Refresh must
    /// have run at least once before a removal notice arrives.
    /// </summary>
    private GameObject _miniTaskBar = null;

    /// <summary>
    /// Carries the mission id from TaskGo_MoveEndCB or TaskFinish_MoveEndCB to the matching
    /// dialogue-end handler, because guideDialogueEnd handlers take no argument. A second dialogue
    /// started before the first ends overwrites it.
    /// </summary>
    private int m_missionID = 0;

    /// <summary>
    /// This class only reads it. When it equals _currMissionId at the end of OnGetItemFinish, the
    /// system lock check runs.
    /// </summary>
    public int unLockId = 0;
    /// <summary>
    /// Lead dialogue bookkeeping, written by OnGetItemFinish and NotifyDialogueEnd. RefreshMainTask
    /// copies m_bLeadDialougeEnd into the goto entry when the shown mission is
    /// m_LeadDialogueMissionID.
    /// </summary>
    public int m_LeadDialogueMissionID = 0;
    public bool m_bLeadDialougeEnd = false;
    public int m_LeadDialougeID = 0;

    /// <summary>
    /// Snapshot of a mission's first condition (c0_*) plus its progress counters. MissionGoto picks
    /// its branch from conditionId and reads para0 and para1 for the level and purchase cases.
    /// dialogFinish defaults to true and is cleared only while a lead dialogue is pending.
    /// </summary>
    public class MissionGotoInfo {
        public int  conditionId = 0;
        public int  mainTaskID = 0;
        public int  nextMainTaskID = 0;
        public int  para0 = 0;
        public int  para1 = 0;
        public int  para2 = 0;
        public int  para3 = 0;
        public int  cd0 = 0;
        public int  cd1 = 0;
        public int  cd2 = 0;
        public bool dialogFinish = true;
    }

    /// <summary>
    /// Per-mission progress. In this code only cd00 ever receives a value, from MainTaskInfoNotify,
    /// OnGetItemFinish or MainTaskListNotify; the other counters stay 0 and are copied along
    /// unchanged.
    /// </summary>
    public class MissionInfo {
        public int  missionId = 0;
        public bool isActive = false;
        public int  cd00 = 0;
        public int  cd01 = 0;
        public int  cd02 = 0;
        public int  cd10 = 0;
        public int  cd11 = 0;
        public int  cd12 = 0;
        public int  cd20 = 0;
        public int  cd21 = 0;
        public int  cd22 = 0;
    }

    /// <summary>
    /// Latest progress notice. OnGetItemFinish applies it again, so progress that arrived before
    /// the mission entry existed still lands in cd00.
    /// </summary>
    SC_MAIN_TASK_INFO_NTF
        _mainTaskInfoNtf = null;
    /// <summary>
    /// Pending new-mission notice, set by GetMainTaskNotify and cleared by RemoveMainTaskNotify.
    /// OnGetItemFinish does nothing while it is null.
    /// </summary>
    SC_GET_MAIN_TASK_NTF
        _getMainTaskNtf = null;

    /// <summary>
    /// Refilled by RefreshMainTask with a single entry, keyed by the shown mission id.
    /// </summary>
    public Dictionary<int, MissionGotoInfo>
        _missionGotos = new Dictionary<int, MissionGotoInfo>();
    /// <summary>
    /// Keyed by the mini bar's goto button object. Refresh clears it and adds one entry each time
    /// the bar is shown.
    /// </summary>
    private Dictionary<GameObject, MissionGotoInfo>
        _miniTaskBarMissionGotos = new Dictionary<GameObject, MissionGotoInfo>();
    private Dictionary<int, MissionInfo >
        _missionInfos = new Dictionary<int, MissionInfo>();

    /// <summary>
    /// Result of CheckCondition. descText is the config text followed by an NGUI colour tag and a
    /// counter such as "  (3/5)". RefreshMiniTaskBarDescription splits it at '(' to place the
    /// counter on its own label.
    /// </summary>
    public class ConditionCheckInfo {
        public bool exist = false;
        public bool pass = false;
        public string descText = string.Empty;
        public int isBoss = 0;
    }
    /// <summary>
    /// Rebuilt by CheckMissionFinished with three entries per check, of which only index 0 is
    /// evaluated. It stays empty when there is no mission.
    /// </summary>
    public List<ConditionCheckInfo>
        _conditionCheckInfos = new List<ConditionCheckInfo>();

    /// <summary>
    /// Id the window currently shows. RefreshMainTask returns early when the first mission equals
    /// it, so the window is built once per mission. OpenPanel resets it to 0 to force a rebuild.
    /// </summary>
    private int _currMissionId = 0;


    /// <summary>
    /// Time of the last refresh, used by Update for its one-second throttle. OpenPanel sets it to 0
    /// so the next Update refreshes at once.
    /// </summary>
    private float _lastTime = 0.0f;
    private int missionSort_Num = 1;
    
    //添加给任务图标做的红点提示
    private Transform _redpoint1;
    private Transform _redpoint2;

    /// <summary>
    /// Called when a dialogue finishes. The goto entry is marked finished only when dialogueID is
    /// the pending lead dialogue. The reset, the end flag and the NPC step run for any id, so the
    /// lead mission may go straight on to its start or finish dialogue.
    /// </summary>
    public void NotifyDialogueEnd(int dialogueID) {
        if (m_LeadDialougeID == dialogueID &&
            _missionGotos.ContainsKey(m_LeadDialogueMissionID)) {
            _missionGotos[m_LeadDialogueMissionID].dialogFinish = true;
        }
        // -1 keeps a later notice with the same id from matching the lead dialogue again.
        m_LeadDialougeID = -1;
        m_bLeadDialougeEnd = true;
        this.MoveToNextDiaolgueNpc(m_LeadDialogueMissionID);
    }
    
    public int Get_SortNum() {
        return missionSort_Num;
    }

   
    /// <summary>
    /// 判断当前任务界面数据是否为空
    /// </summary>
    /// <returns></returns>
    public bool isEmptyQuest_Slot() {
        // True only when all four collections are empty. ClearData does not touch
        // _conditionCheckInfos, so after ClearData this stays false until the next
        // CheckMissionFinished clears that list.
        if (_missionInfos.Count == 0 && _missionGotos.Count == 0 &&
           _miniTaskBarMissionGotos.Count == 0 && _conditionCheckInfos.Count == 0)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Drops all mission progress and goto data. The next Refresh then hides nothing by itself,
    /// because the loop over _missionInfos has no entry to act on, and RefreshMainTask is skipped.
    /// </summary>
    public void ClearData() {
        _missionInfos.Clear();
        _missionGotos.Clear();
        _miniTaskBarMissionGotos.Clear();
    }

    /// <summary>
    /// When the displayed task is removed, shows the first two reward items, destroys its buttons,
    /// and then drops the task with its stored notice and puts the bar away (Refresh shows it again
    /// for a next task). OnGetItemFinish runs when the popup closes.
    /// </summary>
    public void RemoveMainTaskNotify(SC_REMOVE_MAIN_TASK_NTF netMsg) {
        if (_missionInfos.ContainsKey(netMsg.m_MainTaskID) == true) {
            if (netMsg.m_MainTaskID == _currMissionId) {
                // The config row must exist for the current id; its r0 and r1 rewards feed the
                // popup.
                Mission mission = sdConfDataMgr.Instance().m_missionDB[_currMissionId] as Mission;
                Singleton<GetItemTips>.Instance.Init(EyeLocale.GetLocalText("5391"),
                                    new GetItemTips.ItemInfo[]{
                                        new GetItemTips.ItemInfo(mission.r0_ItemID, mission.r0_Count),
                                        new GetItemTips.ItemInfo(mission.r1_ItemID, mission.r1_Count),
                                        }, 2,
                                        0.3f,
                                        new GetItemTips.OnFinish(OnGetItemFinish));
                Singleton<GetItemTips>.Instance.OpenPanel();

                if (m_goWndRoot != null) {
                    // Clone names are "GetBtn"/"GotoBtn" plus the mission id, as created in
                    // RefreshMainTask. For id 12345 the path ends in "GetBtn12345".
                    Destroy(m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/GetBtn" + _currMissionId.ToString()).gameObject);
                    Destroy(m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/GotoBtn" + _currMissionId.ToString()).gameObject);
                }
            }

            // Runs for any tracked id, not only the shown one. Clearing _getMainTaskNtf means a
            // pending OnGetItemFinish returns early unless a new GetMainTaskNotify arrives first.
            _missionInfos.Remove(netMsg.m_MainTaskID);
            _getMainTaskNtf = null;
            _miniTaskBar.SetActive(false);
        }
    }

    /// <summary>
    /// The notice is stored even when its mission is not tracked yet, so OnGetItemFinish can apply
    /// the counter once the entry exists.
    /// </summary>
    public void MainTaskInfoNotify(SC_MAIN_TASK_INFO_NTF netMsg) {
        _mainTaskInfoNtf = netMsg;

        if (_missionInfos.ContainsKey(netMsg.m_MainTasksInfo.m_MainTaskID) == true) {
            _missionInfos[netMsg.m_MainTasksInfo.m_MainTaskID].cd00 = netMsg.m_MainTasksInfo.m_CD00;
        }
    }

    public void GetMainTaskNotify(SC_GET_MAIN_TASK_NTF netMsg) {
        //在当前任务
        if (_missionInfos.ContainsKey(netMsg.m_MainTaskID) == true) {
            return;
        }
        // The notice is kept so OnGetItemFinish, run when the reward popup closes, can start the
        // lead dialogue for this mission. If a removal notice comes in after this,
        // RemoveMainTaskNotify clears it and that step does nothing.
        _getMainTaskNtf = netMsg;

        if (true == _missionInfos.ContainsKey(_getMainTaskNtf.m_MainTaskID)) {
            return;
        }

        MissionInfo mission = new MissionInfo();
        mission.missionId = _getMainTaskNtf.m_MainTaskID;
        _missionInfos.Add(_getMainTaskNtf.m_MainTaskID, mission);
    }

    /// <summary>
    /// Popup close callback. It makes sure the new mission is tracked, reapplies stored progress,
    /// then either plays the config's lead dialogue with the player held idle, or moves on to the
    /// mission's NPC dialogue. Last, it records the lead dialogue state and may recheck system
    /// locks.
    /// </summary>
    public void OnGetItemFinish() {
        if (_getMainTaskNtf == null)
            return;

        //在当前任务
        if (!_missionInfos.ContainsKey(_getMainTaskNtf.m_MainTaskID)) {
            MissionInfo missioninfo = new MissionInfo();
            missioninfo.missionId = _getMainTaskNtf.m_MainTaskID;
            _missionInfos.Add(_getMainTaskNtf.m_MainTaskID, missioninfo);
        }

        if (_mainTaskInfoNtf != null &&
            _missionInfos.ContainsKey(_mainTaskInfoNtf.m_MainTasksInfo.m_MainTaskID) == true) {
            _missionInfos[_mainTaskInfoNtf.m_MainTasksInfo.m_MainTaskID].cd00 = _mainTaskInfoNtf.m_MainTasksInfo.m_CD00;
        }

        // Assumes the new mission id has a config row; its leadDialogue field chooses the path
        // below.
        Mission mission = sdConfDataMgr.Instance().m_missionDB[_getMainTaskNtf.m_MainTaskID] as Mission;
        bool specialDialogue = false;
        // A lead dialogue plays only when AddMovieDialogue returns an object. The player gets the
        // idle state until OnLoadDialogue removes it. With a non-zero leadDialogue but no dialogue
        // object, neither a dialogue nor the NPC step runs, and the mission is treated as having
        // no pending lead dialogue.
        if (mission.leadDialogue != 0) {
            sdMovieDialogue movieDialog = sdGameLevel.instance.AddMovieDialogue();
            if (null != movieDialog) {
                specialDialogue = true;
                Singleton<sdGlobalDatabase>.Instance.mainChar.AddDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_IDLE);
                movieDialog.OnLoadDialogue += OnLoadDialogue;
                movieDialog.SetMovieInfo(mission.leadDialogue, false, true, Vector3.one, Vector3.zero);
            }
        }
        else {
            MoveToNextDiaolgueNpc(_getMainTaskNtf.m_MainTaskID);
        }

        // Both branches record the same mission and dialogue ids. Only the end flag differs, which
        // is what NotifyDialogueEnd and RefreshMainTask later rely on.
        if (specialDialogue) {
            m_LeadDialogueMissionID = _getMainTaskNtf.m_MainTaskID;
            m_LeadDialougeID = mission.leadDialogue;
            m_bLeadDialougeEnd = false;
        } else {
            m_LeadDialogueMissionID = _getMainTaskNtf.m_MainTaskID;
            m_LeadDialougeID = mission.leadDialogue;
            m_bLeadDialougeEnd = true;
        }

        // The goto entry usually does not exist yet for a new mission. RefreshMainTask copies
        // m_bLeadDialougeEnd into it when it is built, so the flag is applied either way.
        if (_missionGotos.ContainsKey(_getMainTaskNtf.m_MainTaskID)) {
            _missionGotos[_getMainTaskNtf .m_MainTaskID].dialogFinish = m_bLeadDialougeEnd;
        }

        // Compares against the mission currently shown in the window, not the newly received one.
        if (unLockId == _currMissionId) {
            Singleton<sdSystemMgr>.Instance.CheckSystemLock();
        }
    }

    /// <summary>
    /// Plays the start or finish dialogue for missionID, but only when no guide dialogue, unsettled
    /// fight UI, mask panel, small loading UI or guide operation is active. Each guard returns
    /// without retrying here, so the dialogue waits for the next call from NotifyDialogueEnd or
    /// OnGetItemFinish.
    /// </summary>
    private void MoveToNextDiaolgueNpc(int missionID) {
        //如果存在导演剧情，这里等待动画播放完毕
        sdGuideDialogue guideDD = sdGameLevel.instance.gameObject.GetComponent<sdGuideDialogue>();
        if (guideDD != null 
            && guideDD.gameObject != null 
            && guideDD.gameObject.activeInHierarchy) {
            return;
        }

        //如果正在战斗中，这里等待动画战斗结束
        if (Singleton<sdUICharacter>.Instance.GetFightUi() != null &&
            Singleton<sdUICharacter>.Instance.GetFightUi().transform.FindChild("Set") != null &&
            Singleton<sdUICharacter>.Instance.GetFightUi().transform.FindChild("Set").gameObject.activeInHierarchy == false) {
            return;
        }
        
        //如果下一个界面的mask还存在，等待界面重定向
        if (Singleton<sdUICharacter>.Instance.maskPanel != null && Singleton<sdUICharacter>.Instance.maskPanel.gameObject.activeSelf) {
            return;
        }

        if (sdUILoading.IsSmallLoadingUIActive()) {
            return;
        }

        //如果下一个界面是新手引导界面，不弹出等待操作
        if (Singleton<sdGuideMgr>.Instance.isOperation) {
            return;
        }

        if (_missionInfos.ContainsKey(missionID)) {
            // Also rebuilds _conditionCheckInfos. The flag comes from the first entry of
            // _missionInfos, which is missionID when only one mission is tracked.
            bool finished = this.CheckMissionFinished();

            Hashtable dialogues = sdConfDataMgr.Instance().m_missionDB;
            if (dialogues.ContainsKey(missionID)) {
                Mission mission = dialogues[missionID] as Mission;
                // Finished missions play finishDialogue and unfinished ones play startDialogue. A
                // zero id in the config skips the dialogue and the walk entirely.
                if (finished) {
                    if (mission.finishDialogue != 0) {
                        this.ShowDialogue(missionID, false);
                    }
                }
                else {
                    if (mission.startDialogue != 0) {
                        this.ShowDialogue(missionID, true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Load callback for the lead dialogue. It gets a dialogue object through AddMovieDialogue,
    /// detaches this handler and lifts the idle state added in OnGetItemFinish.
    /// </summary>
    private void OnLoadDialogue() {
        sdMovieDialogue movieDialog = sdGameLevel.instance.AddMovieDialogue();
        if (null != movieDialog) {
            movieDialog.OnLoadDialogue -= OnLoadDialogue;
            Singleton<sdGlobalDatabase>.Instance.mainChar.RemoveDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_IDLE);
        }
    }

    public void MainTaskListNotify(SSimpleMainTaskInfo mainTaskInfo) {
	    // The list notice replaces all tracking, so afterwards only this one mission is held, with
	    // its counter taken from m_CD00.
	    _missionInfos.Clear();

	    MissionInfo missioninfo = new MissionInfo();
	    Mission mission = sdConfDataMgr.Instance().m_missionDB[mainTaskInfo.m_MainTaskID] as Mission;

	    if (true == _missionInfos.ContainsKey(mainTaskInfo.m_MainTaskID)) {
		    return;
	    }

	    missioninfo.missionId = mainTaskInfo.m_MainTaskID;
	    missioninfo.cd00 = mainTaskInfo.m_CD00;
	    _missionInfos.Add(mainTaskInfo.m_MainTaskID, missioninfo);
    }

    void Start() {

    }

    /// <summary>
    /// Writes the stage text and shows exactly one of the two cloned buttons for missionId: get
    /// when passed, goto otherwise. The clones must exist under BtnRoot, or the lookup fails.
    /// </summary>
    void RefreshMissionDescription(
        GameObject root, 
        string text,
        bool pass,
        int missionId
        ) {
        if (pass) {
            root.GetComponent<UILabel>().text = text;

            m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/GetBtn" + missionId.ToString()).gameObject.SetActive(true);
            m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/GotoBtn" + missionId.ToString()).gameObject.SetActive(false);
        }
        else {
            root.GetComponent<UILabel>().text = text;

            m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/GetBtn" + missionId.ToString()).gameObject.SetActive(false);
            m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/GotoBtn" + missionId.ToString()).gameObject.SetActive(true);
        }
    }

    void RefreshMissionDescription(
        GameObject root, 
        ConditionCheckInfo conditionCheckInfo,
        int missionId
        ) {
        // The stage label is hidden by OpenPanel, so it is turned on here before its text is set.
        root.SetActive(true);

        RefreshMissionDescription(
            root, 
            conditionCheckInfo.descText,
            conditionCheckInfo.pass,
            missionId
            );
    }


    /// <summary>
    /// Opens the game window that matches the mission's condition type. The type comes from the
    /// goto entry for missionID, which RefreshMainTask builds. Missing entries, condition 0 and
    /// unlisted types do nothing. Some cases check a level or state first and show a message
    /// instead.
    /// </summary>
    void MissionGoto(int missionID) {
        if (_missionGotos.ContainsKey(missionID) == false) {
            return;
        }
        int conditionId = _missionGotos[missionID].conditionId;
        if (conditionId == 0) {
            return;
        }
        switch (conditionId) {
        case 1:
        {
            // Progress is refreshed before reading, so the prepare window opens on the value from
            // slot 0 as it is now.
            sdWorldMapPath.UpdateLevelProgress();
	        int missionP0 = 0;
	        missionP0 = sdWorldMapPath.GetLevelProgress(0);
            Singleton<sdUICharacter>.Instance.ShowLevelPrepare(missionP0);
            break;
        }
        case 2:
        {
            Singleton<sdUICharacter>.Instance.ShowSkillWnd();
            break;
        }
        case 3:
        {
            sdWorldMapPath.UpdateLevelProgress();

            // para0 holds a full level id here. An invalid one shows a message box instead of the
            // prepare window.
            int missionP0 = _missionGotos[missionID].para0;
            int stage = missionP0 % 10;
	        if (false == sdWorldMapPath.IsLevelValid(missionP0)) {
		        Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5311"), null, false);
		        return;
	        }
            Singleton<sdUICharacter>.Instance.ShowLevelPrepare(missionP0);
            break;
        }
        case 4:
        {
	        int missionP0 = _missionGotos[missionID].para0;
	        int missionP1 = _missionGotos[missionID].para1;

	        // With para0 zero, the level comes from progress slot para1-1; for example, para1 1
	        // reads slot 0.
	        if (0 == missionP0) {
                sdWorldMapPath.UpdateLevelProgress();

		        int currLevelId = sdWorldMapPath.GetLevelProgress(missionP1-1);

		        Singleton<sdUICharacter>.Instance.ShowLevelPrepare(currLevelId);
	        }
	        else {
		        // The level id is built from the chapter index para0 and the stage para1. For
		        // para0 5 and para1 3: (4/4+1)=2, (4%4+1)=1, 2*10+1=21, 21*1000=21000, +10+3 gives
		        // 21013, which is then validated.
		        int levelId = (
			        (((missionP0-1)/4+1) * 10 + ((missionP0-1)%4+1)) * 1000 + 10 + missionP1);
		        if (false == sdWorldMapPath.IsLevelValid(levelId)) {
			        Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5311"), null, false);
			        return;
		        }

		        Singleton<sdUICharacter>.Instance.ShowLevelPrepare(levelId);
	        }
            break;
        }
        case 5:
        case 12:
        {
            Singleton<sdUICharacter>.Instance.ShowRoleWnd(false);
            break;
        }
        case 6:
        {
            Singleton<sdUICharacter>.Instance.ShowItemUpWnd(true, ItemUpPanel.GemSet);
            break;
        }
        case 7:
        case 8:
        {
            Singleton<sdUIPetControl>.Instance.ActivePetGrowPnl(0, 3);
            break;
        }
        case 9:
        case 10:
        {
            UIMgr.Show(eUI.FRIEND);
            break;
        }
        case 11:
        case 13:
        {
            // Characters below level 12 get a message and no PVP window.
            int nLV = Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level;
            if (nLV < 12)
            {
                Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5313"), null, false);
                return;
            }
            Singleton<sdUICharacter>.Instance.ShowPVPMain(true);
            // A pending match request is sent once and the flag is cleared, so reopening does not
            // send it again. The self info request is sent on every open.
            if (Singleton<sdPVPManager>.Instance.m_bRequestMatch)
            {
                sdPVPMsg.Send_CSID_GET_PVP_MATCH_REQ();
                Singleton<sdPVPManager>.Instance.m_bRequestMatch = false;
            }
            sdPVPMsg.Send_CSID_SELF_PVP_PRO_REQ();
            break;
        }
        case 14:
        {
            Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.TAB_NAME_CHARGE);
            break;
        }
        case 15:
        {
            Singleton<sdUICharacter>.Instance.ShowSkillWnd();
            break;
        }
        case 16:
        {
            //世界头衔
            Singleton<sdUICharacter>.Instance.ShowWorldHero(true);
            break;
        }
        case 17:
        {
            Singleton<ChaosEnterPanel>.Instance.OpenPanel();
            break;
        }
        case 18:
        {
            break;
        }
        case 39:
        {
            Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.TAB_NAME_MALL);
            break;
        }
        case 19:
        case 40:
        {
            // para0 1 opens the action point purchase, unless EP has already reached MaxEP, in
            // which case a message is shown. Any other para0 opens GoldFingerPanel.
            if (_missionGotos[missionID].para0 == 1)//购买行动力
            {
                sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
                if (mainChar != null)
                {
                    //行动力大于等于最大值不允许购买
                    sdPlayerProperty property = (sdPlayerProperty)Singleton<sdGlobalDatabase>.Instance.mainChar.Property;
                    int ep = property.EP;
                    int maxEp = property.MaxEP;
                    if (ep >= maxEp)
                    {
                        Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("5314")), null, false);
                        return;
                    }
                }
                Singleton<BuyActionPanel>.Instance.OpenPanel();
            }
            else
            {
                Singleton<GoldFingerPanel>.Instance.OpenPanel();
            }
            break;
        }
        case 20:
        {
	        break;
        }
        case 25:
        {
            Singleton<sdUICharacter>.Instance.ShowPTWnd(true, eActivityType.eAT_MD);
            sdActGameMsg.Send_CSID_GET_MD_BASEINFO_REQ();
            break;
        }
        case 26:
        {
            Singleton<sdUICharacter>.Instance.ShowPTWnd(true, eActivityType.eAT_PT);
            sdActGameMsg.Send_CSID_GET_PT_BASEINFO_REQ();
            break;
        }
        case 27:
        {
            Singleton<sdUICharacter>.Instance.ShowPTWnd(true, eActivityType.eAT_FD);
            sdActGameMsg.Send_CSID_GET_FD_BASEINFO_REQ();
            break;
        }
        case 28:
        {
            Singleton<sdUIFmTowerControl>.Instance.ActiveFmTowerWnd(null, -1);
            break;
        }
        case 29:
        {
            Singleton<sdUIFmTowerControl>.Instance.ActiveFmTowerWnd(null, -1);
            break;
        }
        case 30:
        {
            Singleton<sdUICharacter>.Instance.ShowRoleWnd(false);
            break;
        }
        case 31:
        {
            // The guild window and prayer view open only when the guild manager's m_DBID is
            // non-zero; otherwise a yellow message line is shown.
            if (0 != Singleton<sdGuildManager>.Instance.m_DBID)
            {
                Singleton<sdUICharacter>.Instance.ShowGuildMainWnd(true, false);
                Singleton<sdUICharacter>.Instance.ShowGuildPrayWnd(true);
            }
            else
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5861"), MSGCOLOR.Yellow);
            }
            break;
        }
        case 32:
        {
            if (0 != Singleton<sdGuildManager>.Instance.m_DBID)
            {
                Singleton<sdUICharacter>.Instance.ShowGuildMainWnd(true, false);
                Singleton<sdUICharacter>.Instance.ShowGuildParty(true);
            }
            else
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5861"), MSGCOLOR.Yellow);
            }
            break;
        }
        case 33:
        {
            sdRoleWndButton.MoveToNpc(0);
            break;
        }
        case 34:
        {
            Singleton<sdUISpellControl>.Instance.ActiveSpellWnd(null);
            break;
        }
        case 35:
        {
            Singleton<sdUICharacter>.Instance.ShowTeamCopyWnd(eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTMODE);
            break;
        }
        case 36:
        {
            // para0 selects the window type. PVP has the same level 12 gate as cases 11 and 13.
            // Values other than the three listed open nothing.
            switch (_missionGotos[missionID].para0)
            {
                //竞技场
                case (int)enumEyeWindowType.EYEWINDOW_TYPE_PVP:
                    {
                        int nLV = Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level;
                        if (nLV < 12)
                        {
                            Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("5313")), null, false);
                            return;
                        }
                        Singleton<sdUICharacter>.Instance.ShowPVPMain(true);
                        if (Singleton<sdPVPManager>.Instance.m_bRequestMatch)
                        {
                            sdPVPMsg.Send_CSID_GET_PVP_MATCH_REQ();
                            Singleton<sdPVPManager>.Instance.m_bRequestMatch = false;
                        }
                        sdPVPMsg.Send_CSID_SELF_PVP_PRO_REQ();

                        break;
                    }
                //世界头衔
                case (int)enumEyeWindowType.EYEWINDOW_TYPE_PVP_TOP:
                    {
                        Singleton<sdUICharacter>.Instance.ShowWorldHero(true);
                        break;
                    }
                //战略目标
                case (int)enumEyeWindowType.EYEWINDOW_TYPE_RUINS:
                    {
                        Singleton<ChaosEnterPanel>.Instance.OpenPanel();
                        break;
                    }
            }
            
            break;
        }
        case 37:
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5739")), Color.yellow, 0, false);
                break;
            }
        default: {
		    break;
	        }
        }
    }

    /// <summary>
    /// Click handler for a cloned goto button. Disabled buttons are ignored. The id is read from
    /// the object name: "GotoBtn" is 7 characters, so "GotoBtn12345" gives "12345". A name without
    /// a number after that prefix makes int.Parse throw.
    /// </summary>
    void OnMissionGoto(GameObject go) {
        if (go.GetComponent<UIButton>().enabled == false) {
            return;
        }
        // The panel is hidden before the walk and dialogue start, so it does not cover them.
        ClosePanelImm();

        string stringID = go.name;
        stringID = stringID.Substring(7);
        int misssionID = int.Parse(stringID);
        ShowDialogue(misssionID, true);
    }

    /// <summary>
    /// Runs the start (bStart true) or finish path for a mission. When the dialogue's NPC object is
    /// found and the player is more than 2.0 units from it, the auto-move walks near it and calls
    /// the matching MoveEndCB with the mission id on arrival. Otherwise that callback runs at once.
    /// Unknown mission ids do nothing.
    /// </summary>
    void ShowDialogue(int misssionID, bool bStart) {
        Hashtable missiondb = sdConfDataMgr.Instance().m_missionDB;

        if (missiondb.ContainsKey(misssionID)) {
            Mission mission = missiondb[misssionID] as Mission;
            int stageMovieID = (bStart == true) ? mission.startDialogue : mission.finishDialogue;

            if (stageMovieID != 0) {
                Hashtable movielist = sdConfDataMgr.Instance().m_Movie;
                if (movielist.ContainsKey(stageMovieID)) {
                    stStageMovie stageMovie = (stStageMovie)movielist[stageMovieID];

                    // Only the first movie event names the NPC; GameObject.Find needs an active
                    // object with that exact name.
                    string npcName = stageMovie.movieList[0].npcModel;
                    GameObject npcGo = GameObject.Find(npcName);
                    if (null != npcGo) {
                        Vector3 pos = npcGo.transform.position;
                        sdHashtable pt = sdConfDataMgr.Instance().GetTable("npcposition");
                        if (pt.ContainsKey(npcName)) {
                            sdHashtable pt2 = pt[npcName] as sdHashtable;
                            string offsetpos = pt2["offsetpos"].ToString();
                            string[] str = offsetpos.Split(';');
                            // The "npcposition" offset is "x;y;z", read with invariant culture so
                            // '.' is the decimal mark whatever the device locale. "1.5;0;-2" adds
                            // (1.5, 0, -2); a string with any other number of parts leaves the
                            // position unchanged.
                            if (str.Length == 3) {
                                pos += new Vector3(float.Parse(str[0], CultureInfo.InvariantCulture), float.Parse(str[1], CultureInfo.InvariantCulture), float.Parse(str[2], CultureInfo.InvariantCulture));
                            }
                        }

                        if (false == sdRoleWndButton.IsCloseEnough(pos,
                            Singleton<sdGlobalDatabase>.Instance.mainChar.gameObject.transform.localPosition,
                            2.0f)) {
                            // The main character's AutoFightSystem must be a FingerControl, or
                            // this cast throws.
                            FingerControl finger = (FingerControl)Singleton<sdGlobalDatabase>.Instance.mainChar.AutoFightSystem;

                            if (bStart == true) {
                                finger.mPlayerAutoState.SetPoint(sdRoleWndButton.GoNearby(pos, 2.0f, 2.0f), finger, this.TaskGo_MoveEndCB, misssionID);
                            }
                            else {
                                finger.mPlayerAutoState.SetPoint(sdRoleWndButton.GoNearby(pos, 2.0f, 2.0f), finger, this.TaskFinish_MoveEndCB, misssionID);
                            }
                            return;
                        }
                    }
                }
            }

            if (bStart == true) {
                this.TaskGo_MoveEndCB(misssionID);
            }
            else {
                this.TaskFinish_MoveEndCB(misssionID);
            }
        }
    }

    /// <summary>
    /// Returns v moved on the XZ plane by a random distance in [min, max]. dirRot lies in [-180,
    /// 180) and goes straight into Mathf.Cos and Mathf.Sin, which take radians, so the direction
    /// covers many turns. The offset length is still exactly distance; with min 2 and max 2 it is
    /// always 2.
    /// </summary>
    Vector3 GoNearby(Vector3 v, float min, float max) {
        float distance = Random.value * (max - min) + min;
        float dirRot = (Random.value - 0.5f) * 360;

        v.x = v.x + distance * (Mathf.Cos(dirRot));
        v.z = v.z + distance * (Mathf.Sin(dirRot));
        return v;
    }

    /// <summary>
    /// Arrival callback for the start path. A first movie event of type GOTO_MISSION skips the
    /// dialogue and jumps straight to MissionGoto. Otherwise the start dialogue plays and
    /// MissionGoto waits for guideDialogueEnd. Any missing config row, movie or dialogue object
    /// falls through to an immediate MissionGoto.
    /// </summary>
    void TaskGo_MoveEndCB(int cbid) {
        Hashtable missiondb = sdConfDataMgr.Instance().m_missionDB;
        if (missiondb.ContainsKey(cbid)) {
            Mission mission = missiondb[cbid] as Mission;

            int stageMovieID = mission.startDialogue;
            if (stageMovieID != 0) {
                Hashtable movielist = sdConfDataMgr.Instance().m_Movie;
                if (movielist.ContainsKey(stageMovieID)) {
                    stStageMovie stageMovie = (stStageMovie)movielist[stageMovieID];
                    if (stageMovie.movieList[0].nType == (int)HeaderProto.EDirectorStageMovieEvent.DIRECTOR_STAGE_MOVIE_EVENT_GOTO_MISSION) {
                        this.MissionGoto(cbid);
                        return;
                    }

                    sdMovieDialogue movieDialog = sdGameLevel.instance.AddMovieDialogue();
                    if (null != movieDialog) {
                        string npcName = stageMovie.movieList[0].npcModel;
                        GameObject npcGo = GameObject.Find(npcName);
                        if (null != npcGo) {
                            Vector3 towards = npcGo.transform.position - Singleton<sdGlobalDatabase>.Instance.mainChar.transform.position;
                            // Y is zeroed so the player turns only around the vertical axis. When
                            // the NPC stands right at the player, Normalize gives a zero vector.
                            towards.y = 0;
                            towards.Normalize();
                            Singleton<sdGlobalDatabase>.Instance.mainChar.spinToTargetDirection(towards);
                        }
                        movieDialog.SetMovieInfo(stageMovieID, false, true, Vector3.one, Vector3.zero);

                        m_missionID = cbid;
                        // The handler removes itself after it first fires, so each dialogue adds
                        // exactly one subscription.
                        sdGameLevel.instance.guideDialogueEnd += TaskGo_DialogueEndCB;

                        return;
                    }
                }
            }
        }

        this.MissionGoto(cbid);
    }

    /// <summary>
    /// Arrival callback for the finish path. It mirrors TaskGo_MoveEndCB, but every exit leads to
    /// GetTaskRewardReq instead of MissionGoto, either at once or after the finish dialogue ends.
    /// </summary>
    void TaskFinish_MoveEndCB(int cbid) {
        Hashtable missiondb = sdConfDataMgr.Instance().m_missionDB;
        if (missiondb.ContainsKey(cbid)) {
            Mission mission = missiondb[cbid] as Mission;

            int stageMovieID = mission.finishDialogue;
            if (stageMovieID != 0) {
                Hashtable movielist = sdConfDataMgr.Instance().m_Movie;
                if (movielist.ContainsKey(stageMovieID)) {
                    stStageMovie stageMovie = (stStageMovie)movielist[stageMovieID];
                    if (stageMovie.movieList[0].nType == (int)HeaderProto.EDirectorStageMovieEvent.DIRECTOR_STAGE_MOVIE_EVENT_GOTO_MISSION) {
                        this.GetTaskRewardReq(cbid);
                        return;
                    }

                    sdMovieDialogue movieDialog = sdGameLevel.instance.AddMovieDialogue();
                    if (null != movieDialog) {
                        string npcName = stageMovie.movieList[0].npcModel;
                        GameObject npcGo = GameObject.Find(npcName);
                        if (null != npcGo) {
                            Vector3 towards = npcGo.transform.position - Singleton<sdGlobalDatabase>.Instance.mainChar.transform.position;
                            towards.y = 0;
                            towards.Normalize();
                            Singleton<sdGlobalDatabase>.Instance.mainChar.spinToTargetDirection(towards);
                        }

                        m_missionID = cbid;
                        movieDialog.SetMovieInfo(stageMovieID, false, true, Vector3.one, Vector3.zero);
                        sdGameLevel.instance.guideDialogueEnd += TaskFinish_DialogueEndCB;

                        return;
                    }
                }
            }
        }

        this.GetTaskRewardReq(cbid);
    }

    /// <summary>
    /// Reads m_missionID, set before the subscription in TaskFinish_MoveEndCB, then unsubscribes so
    /// the request is sent only once.
    /// </summary>
    void TaskFinish_DialogueEndCB() {
        this.GetTaskRewardReq(m_missionID);
        sdGameLevel.instance.guideDialogueEnd -= TaskFinish_DialogueEndCB;
    }

    /// <summary>
    /// Same pattern as TaskFinish_DialogueEndCB, ending in MissionGoto with the stored mission id.
    /// </summary>
    void TaskGo_DialogueEndCB() {
        this.MissionGoto(m_missionID);
        sdGameLevel.instance.guideDialogueEnd -= TaskGo_DialogueEndCB;
    }

    /// <summary>
    /// Sends the reward request, then disables the cloned get button so OnGetBtn ignores further
    /// clicks. GameObject.Find only returns active objects, so nothing is disabled when the button
    /// is hidden at that point.
    /// </summary>
    void GetTaskRewardReq(int cbid) {
        sdMissionMsg.Send_CS_GET_MAIN_TASK_REWARD_REQ(cbid);

        GameObject get = GameObject.Find("GetBtn" + cbid.ToString());
        if (null != get) {
            get.GetComponent<UIButton>().enabled = false;
        }
    }

    /// <summary>
    /// Fills conditionCheckInfo for one condition and returns whether it passed. Most cases compare
    /// a live game value or the server counter cd0 against one of para0 to para3. The text is desc
    /// plus a green tag and "(need/need)" when passed, or a white tag and "(have/need)" when not.
    /// For level 7 and para0 10, the result is desc + "[FFFFFF]  (7/10)".
    /// </summary>
    bool CheckCondition(int conditionId, 
	                    int para0,
	                    int para1,
	                    int para2,
	                    int para3,
	                    string desc,
	                    int cd0,
	                    int cd1,
	                    int cd2,
						ref ConditionCheckInfo conditionCheckInfo) {
        // Condition 0 always passes and keeps the plain description, with no counter suffix.
        if (conditionId == 0) {
            conditionCheckInfo.exist = true;
            conditionCheckInfo.pass = true;
            conditionCheckInfo.descText = desc;
            return true;
        }

        switch (conditionId) {
        //等级达到
        case 1: {
            conditionCheckInfo.exist = true;
            int level = Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level;
            if (level >= para0) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para0.ToString() +
                                              "/" + para0.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + level.ToString() +
                                              "/" + para0.ToString() + ")";
                return false;
            }
        }
        //技能等级达到
        case 2: {
            // Counts learned passive skills at level para1 or higher, and needs para0 of them.
            // With para0 2 and para1 3, two passive skills at level 3 or above pass.
            int haveSkillNum = 0;
            sdHashtable skillList = Singleton<sdGameSkillMgr>.Instance.GetSkillList();
            int size = skillList.Count;
            for (int i = 0; i < size; i++) {
                sdSkillProperty skill = skillList.ValueByIndex(i) as sdSkillProperty;
                if (skill.IsLearn == 1 && skill.byIsPassive == 1 && skill.byLevel >= para1) {
                    haveSkillNum++;
                }
            }
            conditionCheckInfo.exist = true;
            if (haveSkillNum >= para0) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para0.ToString() +
                                              "/" + para0.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + haveSkillNum.ToString() +
                                              "/" + para0.ToString() + ")";
                return false;
            }
        }
        //副本关卡通过
        case 3: {
            conditionCheckInfo.exist = true;
            // A zero target can never pass and shows a fixed "(0/1)".
            if (para1 == 0) {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + "0" +
                                              "/" + "1" + ")";
                return false;
            }
            if (cd0 >= para1) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para1.ToString() +
                                              "/" + para1.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + cd0.ToString() +
                                              "/" + para1.ToString() + ")";
                return false;
            }
        }
        //击杀怪物
        case 4: {
            conditionCheckInfo.exist = true;
            // The target is para2 here, not para1.
            if (cd0 >= para2) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para2.ToString() +
                                              "/" + para2.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + cd0.ToString() +
                                              "/" + para2.ToString() + ")";
                return false;
            }
        }
        //拥有满足品质、等级、强化等级的装备数量
        case 5: {
            // Counts equipment from GetAllItem(2, -1) that meets every non-zero filter: quality
            // para0, level para1 and enhance level para2. A zero filter accepts any item. The
            // count must reach para3; with para0 3, para1 0, para2 5 and para3 2, two items of
            // quality 3+ and enhance level 5+ pass.
            int equipCount = 0;
            Hashtable equipList = Singleton<sdGameItemMgr>.Instance.GetAllItem(2, -1);
            foreach (DictionaryEntry item in equipList)
            {
                sdGameItem gameItem = item.Value as sdGameItem;
                bool b0 = false;
                bool b1 = false;
                bool b2 = false;
                if (para0 == 0) {
                    b0 = true;
                }
                else {
                    if (gameItem.quility >= para0) {
                        b0 = true;
                    }
                }
                if (para1 == 0) {
                    b1 = true;
                }
                else {
                    if (gameItem.level >= para1) {
                        b1 = true;
                    }
                }
                if (para2 == 0) {
                    b2 = true;
                }
                else {
                    if (gameItem.upLevel >= para2) {
                        b2 = true;
                    }
                }
                if (b0 == true && b1 == true && b2 == true) {
                    equipCount++;
                }
            }
            conditionCheckInfo.exist = true;
            if (equipCount >= para3) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para3.ToString() +
                                              "/" + para3.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + equipCount.ToString() +
                                              "/" + para3.ToString() + ")";
                return false;
            }
        }
        //装备上镶嵌的指定等级以上宝石数量
        case 6: {
            // Counts gems at level para1 or higher across all equipment gem slots, skipping ids
            // with no item config, and needs para0 of them.
            int gemCount = 0;
            Hashtable equipList = Singleton<sdGameItemMgr>.Instance.GetAllItem(2, -1);
            foreach (DictionaryEntry item in equipList)
            {
                sdGameItem gameItem = item.Value as sdGameItem;
                for (int i = 0; i < gameItem.gemNum; i++) {
                    int itemId = gameItem.gemList[i];
                    sdItemProperty itemPro = sdConfDataMgr.Instance().GetItemById(itemId);
                    if (null != itemPro) {
                        int level = itemPro.Level;
                        if (level >= para1) {
                            gemCount++;
                        }
                    }
                }
            }
            conditionCheckInfo.exist = true;
            if (gemCount >= para0) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para0.ToString() +
                                              "/" + para0.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + gemCount.ToString() +
                                              "/" + para0.ToString() + ")";
                return false;
            }
        }
        case 7: {
            conditionCheckInfo.exist = true;
            if (cd0 >= para1) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para1.ToString() +
                                              "/" + para1.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + cd0.ToString() +
                                              "/" + para1.ToString() + ")";
                return false;
            }
        }
        //满足条件的宠物数量
        case 8: {
            int petCount = 0;
            // Same filter rule as case 5, applied to pets: Up against para0, Level against para1
            // and Tupo against para2, with para3 as the required count.
            Dictionary<ulong, sdPetProperty> petList = Singleton<sdNewPetMgr>.Instance.GetPetList();
            foreach (KeyValuePair<ulong, sdPetProperty> item in petList)
            {
                sdPetProperty petPro = item.Value;
                bool b0 = false;
                bool b1 = false;
                bool b2 = false;
                if (para0 == 0) {
                    b0 = true;
                }
                else {
                    if (petPro.Up >= para0) {
                        b0 = true;
                    }
                }
                if (para1 == 0) {
                    b1 = true;
                }
                else {
                    if (petPro.Level >= para1) {
                        b1 = true;
                    }
                }
                if (para2 == 0) {
                    b2 = true;
                }
                else {
                    if (petPro.Tupo >= para2) {
                        b2 = true;
                    }
                }
                if (b0 == true && b1 == true && b2 == true) {
                    petCount++;
                }
            }
            conditionCheckInfo.exist = true;
            if (petCount >= para3) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para3.ToString() +
                                              "/" + para3.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + petCount.ToString() +
                                              "/" + para3.ToString() + ")";
                return false;
            }
        }
        //好友数量
        case 9: {
            conditionCheckInfo.exist = true;
            int friendNum = Singleton<sdFriendMgr>.Instance.GetFriendNum();
            if (friendNum >= para0) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para0.ToString() +
                                              "/" + para0.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + friendNum.ToString() +
                                              "/" + para0.ToString() + ")";
                return false;
            }
        }
        //好友达到N次
        case 10: {
            if (cd0 >= para0) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para0.ToString() +
                                              "/" + para0.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + cd0.ToString() +
                                              "/" + para0.ToString() + ")";
                return false;
            }
        }
        case 11:
        case 12: {
            conditionCheckInfo.exist = true;
            if (cd0 >= para1) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para1.ToString() +
                                              "/" + para1.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + cd0.ToString() +
                                              "/" + para1.ToString() + ")";
                return false;
            }
        }
        //武斗达到N级
        case 13: {
            conditionCheckInfo.exist = true;
            int wdLevel = Singleton<sdPVPManager>.Instance.nMilitaryLevel;
            if (wdLevel >= para0) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para0.ToString() +
                                              "/" + para0.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + wdLevel.ToString() +
                                              "/" + para0.ToString() + ")";
                return false;
            }
        }
        //VIP达到N级
        case 14: {
            conditionCheckInfo.exist = true;
            ulong vipNum = Singleton<sdMallManager>.Instance.m_iCurrentVIPLevel;
            // The VIP level is an unsigned value, cast to long so it can be compared with the
            // signed int target.
            if ((long)vipNum >= para0) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para0.ToString() +
                                              "/" + para0.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + vipNum.ToString() +
                                              "/" + para0.ToString() + ")";
                return false;
            }
        }
        //已学被动技能的等级总和
        case 15: {
            // Sums the levels of all learned passive skills. For example, passive skills at levels
            // 3 and 4 give 7, which is checked against para0.
            int totalSkillLevel = 0;
            sdHashtable skillList = Singleton<sdGameSkillMgr>.Instance.GetSkillList();
            int size = skillList.Count;
            for (int i = 0; i < size; i++) {
                sdSkillProperty skill = skillList.ValueByIndex(i) as sdSkillProperty;
                if (skill.IsLearn == 1 && skill.byIsPassive == 1) {
                    totalSkillLevel += skill.byLevel;
                }
            }
            conditionCheckInfo.exist = true;
            if (totalSkillLevel >= para0) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para0.ToString() +
                                              "/" + para0.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + totalSkillLevel.ToString() +
                                              "/" + para0.ToString() + ")";
                return false;
            }
        }
        //英雄之路等级达到N
        case 16: {
            conditionCheckInfo.exist = true;
            if (cd0 >= para1) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para1.ToString() +
                                              "/" + para1.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + cd0.ToString() +
                                              "/" + para1.ToString() + ")";
                return false;
            }
        }
        //迷失圣殿进度到N层
        case 17: {
            conditionCheckInfo.exist = true;
            if (cd0 >= para1) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para1.ToString() +
                                              "/" + para1.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + cd0.ToString() +
                                              "/" + para1.ToString() + ")";
                return false;
            }
        }
        // These five ids share the cd0-against-para1 rule.
        case 18:
        case 20: 
        case 19:
        case 39:
        case 40:{
            conditionCheckInfo.exist = true;
            if (cd0 >= para1) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para1.ToString() +
                                              "/" + para1.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + cd0.ToString() +
                                              "/" + para1.ToString() + ")";
                return false;
            }
        }
        // Only exist is set. pass and descText keep whatever the caller's object already held,
        // while the method itself returns true.
        case 21: {
            conditionCheckInfo.exist = true;
            return true;
        }
        case 25:
        case 26: 
        case 27: 
        case 28: {
            conditionCheckInfo.exist = true;
            // These ids, like 29 below, compare cd0 against para0 rather than para1.
            if (cd0 >= para0) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para0.ToString() +
                                              "/" + para0.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + cd0.ToString() +
                                              "/" + para0.ToString() + ")";
                return false;
            }
        }

        case 29: {
            //参与N次苍穹之塔
            conditionCheckInfo.exist = true;
            if (cd0 >= para0) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para0.ToString() +
                                              "/" + para0.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + cd0.ToString() +
                                              "/" + para0.ToString() + ")";
                return false;
            }
        }
        //拥有N个指定物品
        case 30: {
            // Adds up the stack counts of items from GetAllItem(1, -1) whose templateID is para0,
            // and needs para1 in total.
            int itemCount = 0;
            Hashtable itemList = Singleton<sdGameItemMgr>.Instance.GetAllItem(1, -1);
            foreach (DictionaryEntry item in itemList)
            {
                sdGameItem gameItem = item.Value as sdGameItem;
                if (para0 == gameItem.templateID) {
                    itemCount += gameItem.count;
                }
            }
            conditionCheckInfo.exist = true;
            if (itemCount >= para1) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para1.ToString() +
                                              "/" + para1.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + itemCount.ToString() +
                                              "/" + para1.ToString() + ")";
                return false;
            }
        }
        //进入公会祈祷N次
        case 31: {
            conditionCheckInfo.exist = true;
            if (cd0 >= para1) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para1.ToString() +
                                              "/" + para1.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + cd0.ToString() +
                                              "/" + para1.ToString() + ")";
                return false;
            }
        }
        //进入宴会N次
        case 32: {
            conditionCheckInfo.exist = true;
            if (cd0 >= para1) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para1.ToString() +
                                              "/" + para1.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + cd0.ToString() +
                                              "/" + para1.ToString() + ")";
                return false;
            }
        }
        //进入有背景礼品商城N次
        case 33: {
            conditionCheckInfo.exist = true;
            if (cd0 >= para1) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para1.ToString() +
                                              "/" + para1.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + cd0.ToString() +
                                              "/" + para1.ToString() + ")";
                return false;
            }
        }
        //强化技能N次
        case 34: {
            conditionCheckInfo.exist = true;
            // The target for this id is para3.
            if (cd0 >= para3) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para3.ToString() +
                                              "/" + para3.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + cd0.ToString() +
                                              "/" + para3.ToString() + ")";
                return false;
            }
        }
        case 35: {
            conditionCheckInfo.exist = true;
            if (cd0 >= para1) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para1.ToString() +
                                              "/" + para1.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + cd0.ToString() +
                                              "/" + para1.ToString() + ")";
                return false;
            }
        }
        //进入PK的任意1场战斗
        case 36: {
            conditionCheckInfo.exist = true;
            if (cd0 >= para1) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para1.ToString() +
                                              "/" + para1.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + cd0.ToString() +
                                              "/" + para1.ToString() + ")";
                return false;
            }
        }
        //回复每日额度
        case 37: {
            conditionCheckInfo.exist = true;
            if (cd0 >= para1) {
                conditionCheckInfo.pass = true;
                conditionCheckInfo.descText = desc + "[00FF00]" +
                                              "  (" + para1.ToString() +
                                              "/" + para1.ToString() + ")";
                return true;
            }
            else {
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" +
                                              "  (" + cd0.ToString() +
                                              "/" + para1.ToString() + ")";
                return false;
            }
        }
        case 41://当天在线时间
            {
                conditionCheckInfo.exist = true;
                // Compares the day's played time with para0 and keeps the plain description, with
                // no counter.
                if (EyeGlobal.DailyPlayedTime >= para0) {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc;
                    return true;
                } else {
                    conditionCheckInfo.pass = false;
                    conditionCheckInfo.descText = desc;
                    return false;
                }
            }
        // Unknown ids return false and leave exist and pass as the caller's object held them.
        default: {
	        break;
        }
        }
        return false;
    }

    bool CheckMissionFinished() {
        // The list is rebuilt on every check, so readers must call this first. RefreshMainTask and
        // Refresh index _conditionCheckInfos[0] and depend on Refresh having called this method
        // beforehand. With no task it stays empty, so no earlier result stays claimable.
        _conditionCheckInfos.Clear();
        if (_missionInfos.Count <= 0) {
            return false;
        }

        // New objects on each call, so entries stored in _conditionCheckInfos by earlier checks
        // are not changed by later ones. Only the first is evaluated; the other two stay default
        // placeholders.
        ConditionCheckInfo
            conditionCheckInfo0 = new ConditionCheckInfo();
        ConditionCheckInfo
            conditionCheckInfo1 = new ConditionCheckInfo();
        ConditionCheckInfo
            conditionCheckInfo2 = new ConditionCheckInfo();

        // The loop returns on its first pass, so only the first mission in the dictionary is
        // evaluated.
        foreach (int key in _missionInfos.Keys) {
            MissionInfo missioninfo = _missionInfos[key] as MissionInfo;

            Mission mission = sdConfDataMgr.Instance().m_missionDB[missioninfo.missionId] as Mission;

	        bool b0 = false;
	        bool b1 = false;
	        bool b2 = false;

            // Only condition 0 is checked, with cd00 as its counter; cd1 and cd2 are passed as 0.
            if (this.CheckCondition(mission.c0_Condtion,
                                    mission.c0_Para0,
                                    mission.c0_Para1,
                                    mission.c0_Para2,
                                    mission.c0_Para3,
                                    mission.TaskDecription0,
                                    missioninfo.cd00,
                                    0,
                                    0,
                                    ref conditionCheckInfo0)) {
		        b0 = true;
	        }

	        // b1 and b2 are forced true, so the result equals b0, and both branches store the same
	        // three entries.
	        b1 = true;
	        b2 = true;

            //满足，则对界面进行提示
	        if (b0 == true && b1 == true && b2 == true) {
	            _conditionCheckInfos.Add(conditionCheckInfo0);
                _conditionCheckInfos.Add(conditionCheckInfo1);
                _conditionCheckInfos.Add(conditionCheckInfo2);
                return true;
            }
            else {
                _conditionCheckInfos.Add(conditionCheckInfo0);
                _conditionCheckInfos.Add(conditionCheckInfo1);
                _conditionCheckInfos.Add(conditionCheckInfo2);
                return false;
            }
        }

        return false;
    }

    /// <summary>
    /// userData must be an object array whose [0] is the file name under "UI/NpcPortrait/". It is
    /// loaded at once as a UIAtlas, and the same array travels to the callback in userdata0.
    /// </summary>
    public void LoadNpcAtlas(
        ResLoadDelegate e,
        System.Object userData) {

        object[] data = (object[])userData;
        string modelName = (string)data[0];

        string path = "UI/NpcPortrait/";
        ResLoadParams param = new ResLoadParams();
        param.userdata0 = userData;
        Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(path + modelName, e, param, typeof(UIAtlas));
    }

    /// <summary>
    /// Load callback. It reads [1] as the sprite name and [2] as the target object, shows that
    /// object and applies the atlas. A loaded object that is not a UIAtlas leaves the atlas null.
    /// </summary>
    void OnAtlasLoaded(
        ResLoadParams param,
        UnityEngine.Object obj
        ) {
        object[] data = (object[])param.userdata0;

        string spriteName = (string)data[1];
        GameObject go = (GameObject)data[2];
        go.SetActive(true);

        go.GetComponent<UISprite>().atlas = obj as UIAtlas;
        go.GetComponent<UISprite>().spriteName = spriteName;
    }

    /// <summary>
    /// Fills the window for the first tracked mission: title, brief, NPC portrait, rewards, goto
    /// entry, cloned buttons and stage text. It returns early when that mission is already shown,
    /// so the clones are made once per mission until OpenPanel resets _currMissionId.
    /// </summary>
    public void RefreshMainTask() {
        foreach (int key in _missionInfos.Keys) {
            MissionInfo missioninfo = _missionInfos[key] as MissionInfo;

            if (missioninfo.missionId == _currMissionId) {
                return;
            }
            // Set before the window checks, so the same mission is not rebuilt on the next refresh
            // even when the window root is missing.
            _currMissionId = missioninfo.missionId;

            Mission mission = sdConfDataMgr.Instance().m_missionDB[missioninfo.missionId] as Mission;

            //界面上的文本的提示
            if (this.m_goWndRoot != null) {
                //Content/Title/Text
                this.m_goWndRoot.transform.FindChild("Mission/Content/Title/Text").gameObject.SetActive(true);
                this.m_goWndRoot.transform.FindChild("Mission/Content/Title/Text").GetComponent<UILabel>().text = EyeLocale.GetLocalText("5321") +
                    mission.TaskName + "！";
                //Content/Center/QuestBrief
                this.m_goWndRoot.transform.FindChild("Mission/Content/Center/QuestBrief").gameObject.SetActive(true);
                this.m_goWndRoot.transform.FindChild("Mission/Content/Center/QuestBrief").GetComponent<UILabel>().text = mission.Taskscript;

                // TaskPic is "atlas:sprite", as in mission.txt. Without a ':' the text has only one part
                // and picInfo[1] throws.
                string[] picInfo = mission.TaskPic.Split(':');
                string nCount = picInfo[0];//共几个头像
                string portrait = picInfo[1];//图集名字

                GameObject go = this.m_goWndRoot.transform.FindChild("Mission/NpcRoot/Npc").gameObject;
                // The array order must match the readers: LoadNpcAtlas reads [0] as the model
                // name, and OnAtlasLoaded reads [1] as the sprite name and [2] as the target
                // object. Here [0] is the atlas name and [1] the sprite name.
                object[] objData = new object[]{nCount,portrait,go};
                this.LoadNpcAtlas(
                    this.OnAtlasLoaded,
                    objData
                    );

                int itemID0 = mission.r0_ItemID;
                int count0 = mission.r0_Count;

                int itemID1 = mission.r1_ItemID;
                int count1 = mission.r1_Count;

                int itemID2 = mission.r2_ItemID;
                int count2 = mission.r2_Count;

                if (itemID0 != 0) {
                    //Content/Center/Reward/Iconframe/$item1
                    //Content/Center/Reward/Iconframe/Item1Name
                    this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item1").gameObject.SetActive(true);
                    this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item1Name").gameObject.SetActive(true);

                    sdItemProperty prop0 = sdConfDataMgr.Instance().GetItemById(itemID0);
                    this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item1").GetComponent<sdItemIcon>().SetInfo((ulong)itemID0, count0);
                    // The name label gets an NGUI colour tag built from the item quality colour,
                    // "[" + hex + "]".
                    Color c0 = sdConfDataMgr.Instance().GetItemQuilityColor(prop0.Quility);
                    this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item1Name").GetComponent<UILabel>().text =
                       "[" + sdConfDataMgr.Instance().GetColorHex(c0) + "]" + prop0.ShowName;
                }

                if (itemID1 != 0) {
                    this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item2").gameObject.SetActive(true);
                    this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item2Name").gameObject.SetActive(true);

                    sdItemProperty prop1 = sdConfDataMgr.Instance().GetItemById(itemID1);
                    this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item2").GetComponent<sdItemIcon>().SetInfo((ulong)itemID1, count1);
                    Color c1 = sdConfDataMgr.Instance().GetItemQuilityColor(prop1.Quility);
                    this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item2Name").GetComponent<UILabel>().text =
                        "[" + sdConfDataMgr.Instance().GetColorHex(c1) + "]" + prop1.ShowName;
                }
                else {
                    this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item2").gameObject.SetActive(false);
                    this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item2Name").gameObject.SetActive(false);
                }

                // The second and third slots are hidden when the config id is 0.
                if (itemID2 != 0) {
                    this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item3").gameObject.SetActive(true);
                    this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item3Name").gameObject.SetActive(true);

                    sdItemProperty prop2 = sdConfDataMgr.Instance().GetItemById(itemID2);
                    this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item3").GetComponent<sdItemIcon>().SetInfo((ulong)itemID2, count2);
                    Color c2 = sdConfDataMgr.Instance().GetItemQuilityColor(prop2.Quility);
                    this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item3Name").GetComponent<UILabel>().text =
                        "[" + sdConfDataMgr.Instance().GetColorHex(c2) + "]" + prop2.ShowName;
                }
                else {
                    this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item3").gameObject.SetActive(false);
                    this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item3Name").gameObject.SetActive(false);
                }
                

            }

            //需要判断條件
             _missionGotos.Clear();

            //逻辑上Goto的任务目的
            MissionGotoInfo missionGotoInfo = new MissionGotoInfo();
	        // Built from condition 0 of the config together with the stored counters; MissionGoto
	        // later reads conditionId, para0 and para1.
	        missionGotoInfo.mainTaskID = mission.MainTaskID;
	        missionGotoInfo.nextMainTaskID = mission.NextMainTaskID;
            missionGotoInfo.conditionId = mission.c0_Condtion;
            missionGotoInfo.para0 = mission.c0_Para0;
            missionGotoInfo.para1 = mission.c0_Para1;
            missionGotoInfo.para2 = mission.c0_Para2;
            missionGotoInfo.para3 = mission.c0_Para3;
            missionGotoInfo.cd0 = missioninfo.cd00;
            missionGotoInfo.cd1 = missioninfo.cd01;
            missionGotoInfo.cd2 = missioninfo.cd02;

            _missionGotos.Add(_currMissionId, missionGotoInfo);

            // A pending lead dialogue for this mission carries over its end flag; any other
            // mission keeps the default true.
            if (_currMissionId == m_LeadDialogueMissionID) {
                _missionGotos[_currMissionId].dialogFinish = m_bLeadDialougeEnd;
            }

            //创建两个按钮，一个前往任务，一个提交任务
            if (m_goWndRoot != null) {
                GameObject getBtn = this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/GetBtn").gameObject;

                // Clones get the mission id appended to their names, which RemoveMainTaskNotify,
                // RefreshMissionDescription, GetTaskRewardReq and OnMissionGoto rely on to find
                // them or read the id back. Both sit at the same local position, so only one is
                // visible at a time.
                GameObject getBtnClone = GameObject.Instantiate(getBtn) as GameObject;
                getBtnClone.name = "GetBtn" + _currMissionId.ToString();
                getBtnClone.transform.parent = this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot").gameObject.transform;
                getBtnClone.transform.localPosition = new Vector3(155, 0, 0);
                getBtnClone.transform.localScale = new Vector3(1, 1, 1);
                getBtnClone.SetActive(true);
                UIEventListener.Get(getBtnClone).onClick = OnGetBtn;

                GameObject gotoBtn = this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/GotoBtn").gameObject;
                GameObject gotoBtnClone = GameObject.Instantiate(gotoBtn) as GameObject;
                gotoBtnClone.name = "GotoBtn" + _currMissionId.ToString();
                gotoBtnClone.transform.parent = this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot").gameObject.transform;
                gotoBtnClone.transform.localPosition = new Vector3(155, 0, 0);
                gotoBtnClone.transform.localScale = new Vector3(1, 1, 1);
                gotoBtnClone.SetActive(true);
                UIEventListener.Get(gotoBtnClone).onClick = OnMissionGoto;

                // Index 0 exists only if CheckMissionFinished ran with a tracked mission; Refresh
                // does that before calling here.
                _conditionCheckInfos[0].isBoss = mission.IsBOSS;

                if (true == _conditionCheckInfos[0].pass) {
                    getBtnClone.SetActive(true);
                    gotoBtnClone.SetActive(false);
                }
                else {
                    getBtnClone.SetActive(false);
                    gotoBtnClone.SetActive(true);
                }

                // Mission id 19999 hides the reward frame; every other id shows it.
                if (_currMissionId != 19999) {
                    this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe").gameObject.SetActive(true);
                }
                else {
                    this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe").gameObject.SetActive(false);
                }

                this.RefreshMissionDescription(
                        this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Stage/StageLabel").gameObject,
                        _conditionCheckInfos[0],
                        _currMissionId);
            }

            // Only the first entry is shown, matching the single entry that CheckMissionFinished
            // evaluates.
            break;
        }
    }

    /// <summary>
    /// Fills the mini bar: it shows get or goto by pass and splits the description at the first
    /// '('. "Reach level[FFFFFF]  (7/10)" gives Desc "Reach level[FFFFFF]  " and State "(7/10)". A
    /// '(' inside the config text splits earlier. Without any '(', the State label keeps the locale
    /// text chosen below.
    /// </summary>
    void RefreshMiniTaskBarDescription(
        GameObject root, 
        ConditionCheckInfo conditionCheckInfo,
        MissionInfo missioninfo
        ) {
        if (conditionCheckInfo.pass) {
            root.transform.FindChild("MiniBranchTaskGetBtn").gameObject.SetActive(true);
            root.transform.FindChild("MiniBranchTaskGotoBtn").gameObject.SetActive(false);

            string[] qualifiedText = conditionCheckInfo.descText.Split('(');
            root.transform.FindChild("Desc").GetComponent<UILabel>().text = qualifiedText[0];
            // With no counter in the text, the locale text chosen here stays; condition 0 and
            // other conditions get different texts.
            Mission mission = sdConfDataMgr.Instance().m_missionDB[missioninfo.missionId] as Mission;
            //如果任务条件是0，则是已完成
            if (mission.c0_Condtion == 0)
                root.transform.FindChild("State").GetComponent<UILabel>().text = EyeLocale.GetLocalText("6011");
            else
                root.transform.FindChild("State").GetComponent<UILabel>().text = EyeLocale.GetLocalText("6012");

            if (qualifiedText.Length > 1)
            {
                qualifiedText[1] = "(" + qualifiedText[1];
                root.transform.FindChild("State").GetComponent<UILabel>().text = qualifiedText[1];
                root.transform.FindChild("State").gameObject.SetActive(true);
                root.transform.FindChild("State").gameObject.transform.localPosition = new Vector3(-50, -26, 0);
                root.transform.FindChild("State").GetComponent<UILabel>().fontSize = 16;
            }
        }
        else {
            root.transform.FindChild("MiniBranchTaskGetBtn").gameObject.SetActive(false);
            root.transform.FindChild("MiniBranchTaskGotoBtn").gameObject.SetActive(true);

            string[] qualifiedText = conditionCheckInfo.descText.Split('(');
            root.transform.FindChild("Desc").GetComponent<UILabel>().text = qualifiedText[0];
            root.transform.FindChild("State").GetComponent<UILabel>().text = EyeLocale.GetLocalText("6023");

            if (qualifiedText.Length > 1)
            {
                qualifiedText[1] = "(" + qualifiedText[1];
                root.transform.FindChild("State").GetComponent<UILabel>().text = qualifiedText[1];
                root.transform.FindChild("State").gameObject.SetActive(true);
                root.transform.FindChild("State").gameObject.transform.localPosition = new Vector3(-50, -26, 0);
                root.transform.FindChild("State").GetComponent<UILabel>().fontSize = 16;
            }
        }

        // Desc shrinks its text to fit a 180 by 20 box, so long descriptions do not overflow the
        // bar.
        root.transform.FindChild("Desc").GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ShrinkContent;
        root.transform.FindChild("Desc").GetComponent<UILabel>().width = 180;
        root.transform.FindChild("Desc").GetComponent<UILabel>().height = 20;

        // The NPC portrait for the mission goes onto the town quest button background through
        // sdTown, using OnAtlasLoaded as the callback.
        GameObject background = Singleton<sdUICharacter>.Instance.GetTownUI().transform.FindChild(
                            "MainCity/left/Slide_Quest/btn_branchquest/btn_branch/Background").gameObject;
        Mission mission1 = sdConfDataMgr.Instance().m_missionDB[missioninfo.missionId] as Mission;
        Singleton<sdUICharacter>.Instance.GetTownUI().GetComponent<sdTown>().LoadQuestMiniBarNpc(background, OnAtlasLoaded, mission1);
    }

    /// <summary>
    /// Both mini bar buttons open the sub quest window; the choice between get and goto is made
    /// there.
    /// </summary>
    void OnMiniTaskBarGetBtn(GameObject go) {
        MissionPanelWnd.Open(QUEST_TYPE.QUEST_SUB);
    }

    void OnMiniTaskBarGotoBtn(GameObject go) {
        MissionPanelWnd.Open(QUEST_TYPE.QUEST_SUB);
    }

	/// <summary>
	/// 刷新MainTask文字，并刷新描述
	/// </summary>
    public void Refresh() {
        // Everything in this block needs the town UI. Without it, CheckMissionFinished is not run
        // this time, and RefreshMainTask below uses the list from the last check.
        if (Singleton<sdUICharacter>.Instance.GetTownUI() != null) {

            //在这里获取红点
            if (this._redpoint1 == null) {
                this._redpoint1 = Singleton<sdUICharacter>.Instance.GetTownUI().transform.FindChild(
                            "MainCity/left/Slide_Quest/btn_branchquest/btn_branch/Sprite");
            }

            if (this._redpoint2 == null)
            {
                this._redpoint2 = Singleton<sdUICharacter>.Instance.GetTownUI().transform.FindChild(
                            "MainCity/left/Slide_Quest/btn_branchquest2/Sprite");
            }

            //完成跟任务显示判断条件
            bool finished = this.CheckMissionFinished();

            // Looked up once and hidden right away. The loop below shows it again when a mission
            // other than 19999 is tracked. Click handlers are bound only on this first lookup.
            if (_miniTaskBar == null) {
                _miniTaskBar = Singleton<sdUICharacter>.Instance.GetTownUI().transform.FindChild(
                                "MainCity/left/Slide_Quest/btn_branchquest/MiniTaskBar").gameObject;
                if(null == _miniTaskBar)
                {
                    Debug.LogError("BranchMissionPanel:Refresh._miniTaskBar is null");
                    return;
                }
                if (_miniTaskBar.activeInHierarchy)
                {
                    _miniTaskBar.SetActive(false);
                }

                UIEventListener.Get(_miniTaskBar.transform.FindChild("MiniBranchTaskGetBtn").gameObject).onClick = OnMiniTaskBarGetBtn;
                UIEventListener.Get(_miniTaskBar.transform.FindChild("MiniBranchTaskGotoBtn").gameObject).onClick = OnMiniTaskBarGotoBtn;
            }

            foreach (int key in _missionInfos.Keys) {
                MissionInfo missioninfo = _missionInfos[key] as MissionInfo;
                Mission mission = sdConfDataMgr.Instance().m_missionDB[missioninfo.missionId] as Mission;

                // Mission 19999 hides the bar. Either branch breaks, so only the first tracked
                // mission is considered.
                if (missioninfo.missionId != 19999) {
                    if (!_miniTaskBar.activeInHierarchy)
                    {
                        _miniTaskBar.SetActive(true);
                    }

                    _miniTaskBar.transform.FindChild("Title").GetComponent<UILabel>().text = EyeLocale.GetLocalText("5322") +
                                    mission.TaskName + "！";
                    // Relies on the CheckMissionFinished call above having filled index 0 for this
                    // mission.
                    this.RefreshMiniTaskBarDescription(_miniTaskBar, _conditionCheckInfos[0], missioninfo);

                    _miniTaskBarMissionGotos.Clear();

                    MissionGotoInfo missionGotoInfo = new MissionGotoInfo();
                    missionGotoInfo.mainTaskID = mission.MainTaskID;
                    missionGotoInfo.nextMainTaskID = mission.NextMainTaskID;
                    missionGotoInfo.conditionId = mission.c0_Condtion;
                    missionGotoInfo.para0 = mission.c0_Para0;
                    missionGotoInfo.para1 = mission.c0_Para1;
                    missionGotoInfo.para2 = mission.c0_Para2;
                    missionGotoInfo.para3 = mission.c0_Para3;
                    missionGotoInfo.cd0 = missioninfo.cd00;
                    missionGotoInfo.cd1 = missioninfo.cd01;
                    missionGotoInfo.cd2 = missioninfo.cd02;
                    _miniTaskBarMissionGotos.Add(_miniTaskBar.transform.FindChild("MiniBranchTaskGotoBtn").gameObject, missionGotoInfo);
                    break;
                }
                else {
                    if (_miniTaskBar.activeInHierarchy) {
                        _miniTaskBar.SetActive(false);
                    }
                    break;
                }
            }
        }

        if (_missionInfos.Count <= 0) {
            return;
        }

        this.RefreshMainTask();
    }

    /// <summary>
    /// Does nothing in PVE, PVP, PVP_Sync and FmTower levels. Elsewhere it refreshes at most once a
    /// second: with the last refresh at 10.0, a frame at 10.4 is skipped and one at 11.0 refreshes.
    /// </summary>
    void Update() {
        if (null != sdGameLevel.instance) {
            if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVE ||
                sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVP ||
                sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVP_Sync ||
                sdGameLevel.instance.levelType == sdGameLevel.LevelType.FmTower) {
                return;
            }
        }

        if (Time.time - _lastTime < 1.0f) {
            return;
        }
        _lastTime = Time.time;      

        this.Refresh();
    }

    private void OnDestory() {
    }

    public void Init() {
    }

    void OnCloseBtn(GameObject go) {
        ClosePanel();
    }

    /// <summary>
    /// Lets another owner supply the window root instead of OnPanelLoaded.
    /// </summary>
    public void SetGoWndRoot(GameObject _obj)
    {
        m_goWndRoot = _obj;
    }

    /// <summary>
    /// Below EyeGlobal.m_SubTaskStartLevel only a message is shown and the open flag stays false;
    /// with a start level of 15 and character level 12, the text is formatted with 15 and no button
    /// is shown. Otherwise it resets the content to an empty state and clears _currMissionId and
    /// _lastTime, so the next Update rebuilds it.
    /// </summary>
    public void OpenPanel() {
        if (EyeGlobal.m_SubTaskStartLevel > Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level) {
            string sText = string.Format(EyeLocale.GetLocalText("6539"), EyeGlobal.m_SubTaskStartLevel);
            ShowMissionSelectText(sText, false);
            return;
        }
        _bWndOpen = true;
        if (m_goWndRoot != null) {
            ShowMissionContent();

            this._currMissionId = 0;

            if (m_goWndRoot.transform.FindChild("Mission/NpcRoot").childCount > 0) {
                Transform npcRoot = m_goWndRoot.transform.FindChild("Mission/NpcRoot");
                foreach (Transform t in npcRoot) {
                    t.gameObject.SetActive(false);
                }
            }

            this.m_goWndRoot.transform.FindChild("Mission/Content/Title/Text").gameObject.SetActive(false);
            this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Stage/StageLabel").gameObject.SetActive(false);
            this.m_goWndRoot.transform.FindChild("Mission/Content/Center/QuestBrief").gameObject.SetActive(false);
            this.m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe").gameObject.SetActive(false);
            if (m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot").childCount > 0) {
                Transform btnRoot = m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot");
                foreach (Transform t in btnRoot) {
                    // Destroy takes effect at the end of the frame. The new clones are made in a
                    // later Update, so old and new buttons with the same name never overlap.
                    Destroy(t.gameObject);
                }
            }

            _lastTime = 0.0f;
        }
    }

    /// <summary>
    /// Swaps the mission content for the RandomMission view with the given text. Both children must
    /// exist, or nothing changes.
    /// </summary>
    void ShowMissionSelectText(string _text, bool _showBtn = true) {
        Transform transMission = m_goWndRoot.transform.FindChild("Mission");
        Transform tranRandomMision = m_goWndRoot.transform.FindChild("RandomMission");
        if (transMission != null && tranRandomMision != null) {
            transMission.gameObject.SetActive(false);
            tranRandomMision.gameObject.SetActive(true);

            UILabel label = tranRandomMision.FindChild("Label").GetComponent<UILabel>();
            label.text = _text;
            Transform tranBtn = tranRandomMision.FindChild("Button");
            if (tranBtn != null) {
                tranBtn.gameObject.SetActive(_showBtn);
            }
        }
    }

    void ShowMissionContent() {
        Transform transMission = m_goWndRoot.transform.FindChild("Mission");
        Transform tranRandomMision = m_goWndRoot.transform.FindChild("RandomMission");
        if (transMission != null && tranRandomMision != null) {
            tranRandomMision.gameObject.SetActive(false);
            transMission.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Click handler for a cloned get button. It uses _currMissionId rather than the button name,
    /// and disabled buttons are ignored.
    /// </summary>
    void OnGetBtn(GameObject go) {
        if (go.GetComponent<UIButton>().enabled == false) {
            return;
        }

        ClosePanelImm();

        this.ShowDialogue(this._currMissionId, false);
    }

    public void OnPanelLoaded(
        ResLoadParams param,
        UnityEngine.Object obj) {
        // The small loading UI is hidden before any check, so it goes away even when the load
        // failed.
        sdUILoading.ActiveSmallLoadingUI(false);

        if (null == obj) {
            return;
        }
        // Only the "MissionPanel" load is handled; other results are ignored.
        if (param.info != "MissionPanel") {
            return;
        }
        this.m_goWndRoot = GameObject.Instantiate(obj) as GameObject;
        this.m_goWndRoot.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
        this.m_goWndRoot.transform.localScale = new Vector3(1, 1, 1);
        this.m_goWndRoot.transform.localPosition = new Vector3(0, 0, 0);
        this.m_goWndRoot.SetActive(true);

        _closeBtn = this.m_goWndRoot.transform.FindChild("MainFrame/btn_Close").GetComponent<UIButton>();
        UIEventListener.Get(_closeBtn.gameObject).onClick = OnCloseBtn;

        GameObject _greyBg = this.m_goWndRoot.transform.FindChild("bg_grey").gameObject;
        UIEventListener.Get(_greyBg).onClick = OnCloseBtn;

        // OpenPanel runs right after the bindings, so the level gate and the content reset also
        // apply to the first open.
        this.OpenPanel();
    }

    public bool IsOpen() {
        return _bWndOpen;
    }

    /// <summary>
    /// Clears the open flag and hides the quest menu through UIMgr. It does nothing while no window
    /// root exists.
    /// </summary>
    public void ClosePanel() {
        if (null == m_goWndRoot)
        {
            return;
        }
        _bWndOpen = false;
        UIMgr.Hide(eUI.QUEST_MENU);
    }

    /// <summary>
    /// Called by OnMissionGoto and OnGetBtn before the walk starts. It has the same checks and
    /// steps as ClosePanel.
    /// </summary>
    public void ClosePanelImm() {
        if (null == m_goWndRoot)
        {
            return;
        }
        _bWndOpen = false;
        UIMgr.Hide(eUI.QUEST_MENU);
    }
}
