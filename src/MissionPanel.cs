/*
 * Keeps the client's view of the current main-line mission, fed by server notifications, and
 * drives the quest window, the town mini task bar and the walk-and-talk flow that follows a button
 * click. Notifications fill _missionInfos with per-mission progress counters, and
 * CheckMissionFinished turns the first mission's three configured condition slots into
 * _conditionCheckInfos. Update calls Refresh at most once a second. Refresh redraws the mini task
 * bar and then calls RefreshMainTask, which rebuilds the window and _missionGotos only when the
 * first mission differs from _currMissionId. The Accept, Get and Goto buttons start
 * OnMissionAccept, OnGetBtn and OnMissionGoto. The Get and Goto paths go through ShowDialogue,
 * which walks the player to the dialogue NPC, plays the start or finish dialogue, and ends in
 * MissionGoto or a reward request. The lead-dialogue fields link OnGetItemFinish, OnMissionAccept
 * and NotifyDialogueEnd, so the order in which those three run decides which button shows next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using static CliProto;
using static HeaderProto;

/// <summary>
/// Singleton holding all mission state for the session. Per-frame work is limited to Update, which
/// throttles Refresh to once per second, so every UI change here appears within about a second of
/// the state changing, except where OpenPanel forces an immediate Refresh.
/// </summary>
public class MissionPanel : Singleton<MissionPanel>
{
    /// <summary>
    /// Snapshot of one mission's first condition slot, made for MissionGoto. It holds the
    /// configured condition id and its four parameters, plus the server counters copied from
    /// MissionInfo. RefreshMainTask builds one for the window and Refresh builds one for the mini
    /// task bar, in both cases from condition slot c0 only.
    /// </summary>
    public class MissionGotoInfo
    {
        /// <summary>
        /// Zero means the mission has nothing to navigate to, and MissionGoto returns at once for
        /// such an entry. Otherwise it holds an EMainTaskCondition value cast to int.
        /// </summary>
        public int conditionId = 0;
        
        /// <summary>
        /// Copied from the mission config by RefreshMainTask and Refresh. No method in this class
        /// reads it back.
        /// </summary>
        public int mainTaskID;
        public int nextMainTaskID;
        /// <summary>
        /// The meaning of para0 to para3 depends on conditionId. For a Level goto, para0 is the
        /// level id. For Battle, para0 is the world and para1 the map. For CostCash and
        /// BuyItemClass, para0 equal to 1 picks the action purchase panel. For BuyPVP, para0
        /// selects between 1, 2 and 3.
        /// </summary>
        public int para0;
        public int para1;
        public int para2;
        public int para3;
        
        /// <summary>
        /// Copied from MissionInfo.cd00, cd01 and cd02, the counters of condition slot 0, at the
        /// moment the entry was built. Later progress notifications do not update them.
        /// </summary>
        public int cd0;
        public int cd1;
        public int cd2;
        
        /// <summary>
        /// Defaults to true, so a freshly built entry counts as having no pending dialogue.
        /// OnMissionAccept sets it to false while the lead dialogue plays, NotifyDialogueEnd sets
        /// it back to true, and OnGetItemFinish copies m_bLeadDialougeEnd into it.
        /// </summary>
        public bool dialogFinish = true;
    }
    
    /// <summary>
    /// Server-side progress for one mission, stored in _missionInfos under missionId. The counter
    /// names follow cdXY, where X is the condition slot and Y the counter index.
    /// CheckMissionFinished hands cd00 to cd02 to slot 0, cd10 to cd12 to slot 1, and cd20 to cd22
    /// to slot 2.
    /// </summary>
    public class MissionInfo
    {
        public int missionId;
        public bool isActive;
        /// <summary>
        /// The only counter any code here writes after creation. It is set from m_CD00 in
        /// MainTaskListNotify, MainTaskInfoNotify and OnGetItemFinish. Every other counter keeps
        /// its zero value.
        /// </summary>
        public int cd00;
        public int cd01;
        public int cd02;
        public int cd10;
        public int cd11;
        public int cd12;
        public int cd20;
        public int cd21;
        public int cd22;
        
        public MissionInfo()
        {
            cd01 = cd02 = cd10 = cd11 = cd12 = cd20 = cd21 = cd22 = 0;
        }
    }

    /// <summary>
    /// Result of evaluating one condition slot, written by CheckCondition through its ref
    /// parameter. CheckMissionFinished creates three fresh instances on every call, so no values
    /// carry over from the previous evaluation.
    /// </summary>
    public class ConditionCheckInfo
    {
        /// <summary>
        /// Set to true by every recognised condition id. It stays false when the id matches no
        /// case, and when the SkillLevel case returns early because the skill list is null.
        /// </summary>
        public bool exist = false;
        public bool pass = false;
        /// <summary>
        /// Usually the configured description followed by an NGUI colour tag and a progress suffix.
        /// A pass looks like "desc[00FF00]  (10/10)" and a fail like "desc[FFFFFF]  (8/10)".
        /// RefreshMiniTaskBarDescription splits the text at '(' to put the progress in a separate
        /// label.
        /// </summary>
        public string descText;
        /// <summary>
        /// Copied from mission.IsBOSS into entry 0 by RefreshMainTask. No method in this class
        /// reads it.
        /// </summary>
        public int isBoss = 0; //是否是Boss关卡
    }

    /// <summary>
    /// Root of the instantiated quest window. OnPanelLoaded or SetGoWndRoot sets it. While it is
    /// null, RefreshMainTask still rebuilds _missionGotos but skips all widget work, and ClosePanel
    /// and ClosePanelImm return without changing _bWndOpen.
    /// </summary>
    public GameObject m_goWndRoot = null;
    /// <summary>
    /// Set to true by OpenPanel even when the window root is missing, cleared by both close
    /// methods, and reported by IsOpen.
    /// </summary>
    bool _bWndOpen = false;
    
    UIButton _closeBtn;

    /// <summary>
    /// Holds at most one entry, keyed by _currMissionId. RefreshMainTask clears it and adds the new
    /// entry whenever the current mission changes, and ClearData empties it. Code that indexes it
    /// with _currMissionId without a ContainsKey check relies on RefreshMainTask having run for
    /// that id.
    /// </summary>
    public Dictionary<int, MissionGotoInfo> _missionGotos = new Dictionary<int, MissionGotoInfo>();

    /// <summary>
    /// The mini task bar under the town UI. Refresh looks it up once and caches it, hiding it and
    /// wiring its two buttons the first time.
    /// </summary>
    GameObject _miniTaskBar;
    /// <summary>
    /// Holds at most one entry, keyed by the mini bar's Goto button object. Refresh clears it and
    /// adds a fresh entry on each pass that shows a mission.
    /// </summary>
    Dictionary<GameObject, MissionGotoInfo> _miniTaskBarMissionGotos = new Dictionary<GameObject, MissionGotoInfo>();

    // current mission
    Dictionary<int, MissionInfo> _missionInfos = new Dictionary<int, MissionInfo>();
    /// <summary>
    /// Rebuilt by every CheckMissionFinished call to either three entries, one for each condition
    /// slot in order, or none when there is no mission. RefreshMainTask and the mini bar code read
    /// index 0, so they must run after a CheckMissionFinished call made while _missionInfos is
    /// non-empty.
    /// </summary>
    public List<ConditionCheckInfo> _conditionCheckInfos = new List<ConditionCheckInfo>();
    /// <summary>
    /// Mission id stored just before a start or finish dialogue is played. TaskFinish_DialogueEndCB
    /// reads it when the dialogue ends so it can request the reward for the right mission.
    /// </summary>
    private int m_missionID;    //点击策划任务时记录任务ID
    private int missionSort_Num;
    
    //lead dialoge
    public int unLockId = 0;
    /// <summary>
    /// Mission whose lead dialogue is being tracked. OnGetItemFinish sets it when a new mission
    /// arrives, and OnMissionAccept sets it when Accept is pressed.
    /// </summary>
    public int m_LeadDialogueMissionID = 0;
    /// <summary>
    /// False only between OnMissionAccept starting the lead dialogue and NotifyDialogueEnd
    /// receiving that dialogue's id. OnGetItemFinish also sets it to true.
    /// </summary>
    public bool m_bLeadDialougeEnd = false;
    /// <summary>
    /// Dialogue id that NotifyDialogueEnd compares against. It is reset to 0 once matched, so a
    /// second end notification for the same id does nothing.
    /// </summary>
    public int m_LeadDialougeID = 0;
    /// <summary>
    /// Despite the name, this holds a lead dialogue id, taken from mission.leadDialogue in
    /// OnGetItemFinish and MainTaskListNotify. While it is nonzero, the window shows only the
    /// Accept button. OnMissionAccept resets it to 0.
    /// </summary>
    public int m_isAcceptMissionID = 0;

    /// <summary>
    /// Last main-task progress message. Keeping it lets OnGetItemFinish apply cd00 when the
    /// progress for a new mission arrived before that mission was added to _missionInfos.
    /// </summary>
    CliProto.SC_MAIN_TASK_INFO_NTF _mainTaskInfoNtf = null;
    /// <summary>
    /// A newly granted mission waiting to be added. GetMainTaskNotify stores it, and
    /// OnGetItemFinish adds it, which can happen only after the reward tips opened by
    /// RemoveMainTaskNotify report that they finished.
    /// </summary>
    CliProto.SC_GET_MAIN_TASK_NTF _getMainTaskNtf = null;

    /// <summary>
    /// Mission currently drawn in the window. OpenPanel and ClearData set it to 0, so the next
    /// RefreshMainTask sees the first mission as a change and rebuilds everything.
    /// </summary>
    public int _currMissionId = 0;

    /// <summary>
    /// Time.time of the last throttled Refresh. OpenPanel resets it to 0.
    /// </summary>
    float _lastTime = 0;

    /// <summary>
    /// Red-point transforms under the town UI. Refresh looks them up only while the field is still
    /// null and caches the result.
    /// </summary>
    private Transform _redpoint1 = null;
    private Transform _redpoint2 = null;

    /// <summary>
    /// Receives the id of a dialogue that has just ended, and acts only when it matches the tracked
    /// lead dialogue. On a match it marks the lead mission's goto entry as finished, shows the
    /// quest menu, and clears m_LeadDialougeID so the match cannot fire twice. For example, if
    /// OnMissionAccept stored lead dialogue 305, then NotifyDialogueEnd(305) completes the accept
    /// flow and any other id is ignored.
    /// </summary>
    public void NotifyDialogueEnd(int dialogueID)
    {
        if (m_LeadDialougeID == dialogueID)
        {
            if (_missionGotos.ContainsKey(m_LeadDialogueMissionID))
            {
                Debug.Log("Dialogue End - LeadDialogueMisisonID : " + m_LeadDialogueMissionID);
                _missionGotos[m_LeadDialogueMissionID].dialogFinish = true;
            }

            Debug.Log("Show Quest Menue");
            UIMgr.Show(eUI.QUEST_MENU);
            m_LeadDialougeID = 0;
            m_bLeadDialougeEnd = true;

            // Indexes _missionGotos with _currMissionId without checking for the key. It relies on
            // RefreshMainTask having added the entry for the current mission.
            if (this._currMissionId == m_LeadDialogueMissionID)
            {
                Debug.Log("Dialogue End - LeadDialogueMisisonID : " + m_LeadDialogueMissionID + "\tCurrent Mission ID : " + _currMissionId);
                _missionGotos[_currMissionId].dialogFinish = true;
            }
        }
    }

    /// <summary>
    /// Drops all mission state and cached notifications. _conditionCheckInfos is left as it is
    /// until the next CheckMissionFinished call clears it. Resetting _currMissionId to 0 makes the
    /// next RefreshMainTask rebuild the window.
    /// </summary>
    public void ClearData()
    {
        Debug.Log("MissionPanel - ClearData");
        _currMissionId = 0;
        _mainTaskInfoNtf = null;
        _getMainTaskNtf = null;
        _missionInfos.Clear();
        _missionGotos.Clear();
        _miniTaskBarMissionGotos.Clear();
    }

    /// <summary>
    /// True only when all four collections are empty. ClearData does not clear
    /// _conditionCheckInfos, so right after ClearData this stays false until a CheckMissionFinished
    /// call runs with no missions and empties that list.
    /// </summary>
    public bool isEmptyQuest_Slot()
    {
        if (_missionInfos.Count == 0 && _missionGotos.Count == 0 && _miniTaskBarMissionGotos.Count == 0 && _conditionCheckInfos.Count == 0)
        {
            return true;
        }

        return false;
    }
    public int Get_SortNum()
    {
        return missionSort_Num;
    }
    /// <summary>
    /// Handles the server removing a mission, and ignores ids that are not in _missionInfos. When
    /// the removed mission is the one on display, it opens reward tips showing that mission's first
    /// two reward items, with OnGetItemFinish as the finish callback. The next granted mission,
    /// cached by GetMainTaskNotify, is therefore added only after those tips close.
    /// </summary>
    public void RemoveMainTaskNotify(CliProto.SC_REMOVE_MAIN_TASK_NTF netMsg)
    {
        if(_missionInfos.ContainsKey(netMsg.m_MainTaskID))
        {
            if(netMsg.m_MainTaskID == _currMissionId)
            {
                //测试发现，任务完成时，处于跳转过程中会导致任务不刷新
                //因此先这样处理，在内存中存下该任务的信息，因为获得道具后服务器会直接发送奖励任务结束的信息
                //真正与服务器数据同步是在离开该界面后，获得所有的任务信息
                Mission mission = sdConfDataMgr.Instance().m_missionDB[_currMissionId] as Mission;

                //不论是否等下要执行对话或其他操作，显示奖励获得框
                Singleton<GetItemTips>.Instance.Init(string.Format(EyeLocale.GetLocalText("5310"))
                    , new GetItemTips.ItemInfo[2] { new GetItemTips.ItemInfo(mission.r0_ItemID, mission.r0_Count), new GetItemTips.ItemInfo(mission.r1_ItemID, mission.r1_Count) }
                    , 2, 0.3f, new GetItemTips.OnFinish(OnGetItemFinish), 0);
                // Init must come before OpenPanel, because Init supplies the text, the two items
                // and the finish callback that the open panel uses.
                Singleton<GetItemTips>.Instance.OpenPanel();

                // Destroys the cloned Get and Goto buttons so the removed mission cannot be
                // claimed or navigated again. A later RefreshMainTask clones fresh buttons when
                // the current mission changes.
                if (m_goWndRoot != null)
                {
                    GameObject.Destroy(m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/GetBtn").gameObject);
                    GameObject.Destroy(m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/GotoBtn").gameObject);
                }
            }
            // Removal can leave _missionInfos empty. In that case CheckMissionFinished empties
            // _conditionCheckInfos, and Refresh returns before calling RefreshMainTask.
            _missionInfos.Remove(netMsg.m_MainTaskID);
        }    
    }
    
    /// <summary>
    /// Stores the message in any case, then copies m_CD00 into cd00 only if the mission is already
    /// known. For a mission not added yet, the stored copy is applied later in OnGetItemFinish.
    /// Only cd00 is carried over, and the other counters stay at zero.
    /// </summary>
    public void MainTaskInfoNotify(CliProto.SC_MAIN_TASK_INFO_NTF netMsg)
    {
        Debug.Log("Main Task Info Notfiy");
        _mainTaskInfoNtf = netMsg; 
        if(_missionInfos.ContainsKey(netMsg.m_MainTasksInfo.m_MainTaskID))
        {
            _missionInfos[netMsg.m_MainTasksInfo.m_MainTaskID].cd00
                = netMsg.m_MainTasksInfo.m_CD00;
        }
    }
    /// <summary>
    /// A mission that is already known is ignored. Otherwise the message is only cached here, and
    /// the mission itself is not added until OnGetItemFinish runs.
    /// </summary>
    public void GetMainTaskNotify(CliProto.SC_GET_MAIN_TASK_NTF netMsg)
    {
        if (_missionInfos.ContainsKey(netMsg.m_MainTaskID))
        {
            return;
        }
        _getMainTaskNtf = netMsg;
        if(_getMainTaskNtf != null)
        {
            Debug.Log("GetMainTaskNotify : " + _getMainTaskNtf.m_MainTaskID);
        }
    }
    /// <summary>
    /// Finish callback of the reward tips. It adds the cached new mission and applies any progress
    /// that arrived earlier. It then either puts the window into the accept state, when the mission
    /// has a lead dialogue, or starts the automatic walk to the dialogue NPC. It returns early when
    /// nothing is cached or the mission is already present, so a repeated call adds nothing.
    /// </summary>
    public void OnGetItemFinish()
    {
        if(_getMainTaskNtf == null)
        {
            return;
        }
        if (_missionInfos.ContainsKey(_getMainTaskNtf.m_MainTaskID))
        {
            return;
        }
        MissionInfo missionInfo = new MissionInfo();
        missionInfo.missionId = _getMainTaskNtf.m_MainTaskID;

        _missionInfos.Add(_getMainTaskNtf.m_MainTaskID, missionInfo);
        
        // 如果_mainTaskInfoNtf先发给客户端，需要在这里给_missionInfos赋值
        if(_mainTaskInfoNtf != null && _missionInfos.ContainsKey(_mainTaskInfoNtf.m_MainTasksInfo.m_MainTaskID))
        {
            _missionInfos[_mainTaskInfoNtf.m_MainTasksInfo.m_MainTaskID].cd00
                = _mainTaskInfoNtf.m_MainTasksInfo.m_CD00;
        }

        // The config lookup uses an as-cast, and the code that follows dereferences the result, so
        // the mission id must exist in m_missionDB.
        Mission mission = sdConfDataMgr.Instance().m_missionDB[_getMainTaskNtf.m_MainTaskID] as Mission;
        bool bForceShowDialogue = false;
        // A nonzero lead dialogue stores its id in m_isAcceptMissionID. The next refresh then
        // shows the Accept button instead of Get or Goto, and the player starts the dialogue from
        // there.
        if(mission.leadDialogue != 0)
        {
            Debug.Log("OnGetItemFinish - leadDialogue : " + mission.leadDialogue);
            m_isAcceptMissionID = mission.leadDialogue;

            Debug.Log("Show Quest Menue");
            UIMgr.Show(eUI.QUEST_MENU);
        }
        else
        {
            // Without a lead dialogue, the start or finish dialogue is triggered automatically,
            // unless one of the guards in MoveToNextDiaolgueNpc blocks it.
            MoveToNextDiaolgueNpc(_getMainTaskNtf.m_MainTaskID);
        }

        if(bForceShowDialogue)
        {
            m_LeadDialogueMissionID = _getMainTaskNtf.m_MainTaskID;
            m_LeadDialougeID = mission.leadDialogue;
            m_bLeadDialougeEnd = false;
            Debug.Log("Lead Dialogue Mission ID : " + m_LeadDialogueMissionID + "\tLead Dialogue ID : " + m_LeadDialougeID);
        }
        else
        {
            m_LeadDialogueMissionID = _getMainTaskNtf.m_MainTaskID;
            m_LeadDialougeID = mission.leadDialogue;
            m_bLeadDialougeEnd = true;
            Debug.Log("Lead Dialogue Mission ID : " + m_LeadDialogueMissionID + "\tLead Dialogue ID : " + m_LeadDialougeID);
        }

		// Only an existing entry is changed. A new entry built later by RefreshMainTask starts
		// with dialogFinish true.
		if(_missionGotos.ContainsKey(_getMainTaskNtf.m_MainTaskID)){
			_missionGotos[_getMainTaskNtf.m_MainTaskID].dialogFinish = m_bLeadDialougeEnd;
		}

        // unLockId defaults to 0. Right after OpenPanel or ClearData has set _currMissionId to 0,
        // the two match, and the system lock check runs.
        if(unLockId == _currMissionId)
        {
            Singleton<sdSystemMgr>.Instance.CheckSystemLock();
        }
    }

    //自动领取任务奖励，并自动寻找npc对话
    private void MoveToNextDiaolgueNpc(int missionID)
    {
        // Each guard below returns silently, with no retry. A later call needs another trigger.
        // The guards are: a guide dialogue active on the level, a fight UI whose Set child exists
        // but is inactive, a visible mask panel, the small loading UI, and a guide operation in
        // progress.
        sdGuideDialogue curGuideDialogue = sdGameLevel.instance.gameObject.GetComponent<sdGuideDialogue>();
        if(curGuideDialogue != null && curGuideDialogue.gameObject != null && curGuideDialogue.gameObject.activeInHierarchy)
        {
            //有正在进行自动引导的对话不做任何自动跳转
            return;
        }

        //战斗中有设置界面
        if(Singleton<sdUICharacter>.Instance.GetFightUi() != null && 
            Singleton<sdUICharacter>.Instance.GetFightUi().transform.FindChild("Set") != null
            && !Singleton<sdUICharacter>.Instance.GetFightUi().transform.FindChild("Set").gameObject.activeInHierarchy)
        {
            return;
        }

        if (Singleton<sdUICharacter>.Instance.maskPanel != null && Singleton<sdUICharacter>.Instance.maskPanel.gameObject.activeSelf)
        {
            return;
        }

        //是否在城镇切换载入界面中
        if(sdUILoading.IsSmallLoadingUIActive())
        {
            return;
        }

        if (Singleton<sdGuideMgr>.Instance.isOperation == true)
        {
            return;
        }

        // CheckMissionFinished evaluates the first entry of _missionInfos, not specifically
        // missionID, and it rebuilds _conditionCheckInfos as a side effect. If the mission is
        // finished and has a finish dialogue, the walk ends in a reward request. If it is not
        // finished and has a start dialogue, the walk ends in MissionGoto. A dialogue id of 0
        // triggers nothing here.
        if(_missionInfos.ContainsKey(missionID))
        {
            //判断是否完成任务，完成任务自动领取奖励
            bool isFinished = CheckMissionFinished();
            Hashtable mDb = sdConfDataMgr.Instance().m_missionDB;
            if (mDb.ContainsKey(missionID))
            {
                Mission mission = mDb[missionID] as Mission;
                if(isFinished)
                {
                    if (mission.finishDialogue != 0)
                    {
                        ShowDialogue(missionID, false);
                    }
                }
                else
                {
                    if (mission.startDialogue != 0)
                    {
                        ShowDialogue(missionID, true);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Handler that OnMissionAccept subscribes. When the movie dialogue reports that it has loaded,
    /// the handler unsubscribes itself and removes the idle debuff state that was added when Accept
    /// was pressed, freeing the character again.
    /// </summary>
    private void OnLoadDialogue()
    {
        sdMovieDialogue movieDialog = sdGameLevel.instance.AddMovieDialogue();
        if (null != movieDialog)
        {
            Debug.Log("OnLeadDialogue");
            movieDialog.OnLoadDialogue -= OnLoadDialogue;
            Singleton<sdGlobalDatabase>.Instance.mainChar.RemoveDebuffState(ECreatureActionState.CREATURE_ACTION_STATE_IDLE);
        }
    }
    /// <summary>
    /// Replaces all known missions with the single one in the message. cd00 comes from the message,
    /// and m_isAcceptMissionID is set to the mission's lead dialogue, so a mission with a lead
    /// dialogue reopens in the accept state. The log line prints the value from before this
    /// assignment.
    /// </summary>
    public void MainTaskListNotify(CliProto.SSimpleMainTaskInfo mainTaskInfo)
    {
        _missionInfos.Clear();
        MissionInfo missionInfo = new MissionInfo();

        // Looked up before any check, so the message's mission id must exist in the config.
        Mission mission = sdConfDataMgr.Instance().m_missionDB[mainTaskInfo.m_MainTaskID] as Mission;

        if(_missionInfos.ContainsKey(mainTaskInfo.m_MainTaskID))
        {
            return;
        }
        missionInfo.missionId = mainTaskInfo.m_MainTaskID;
        missionInfo.cd00 = mainTaskInfo.m_CD00;
        _missionInfos.Add(mainTaskInfo.m_MainTaskID, missionInfo);

        Debug.Log("Main Task List Notify - set accept dialogue : " + m_isAcceptMissionID);
        m_isAcceptMissionID = mission.leadDialogue;
    }

    
    void Start()
    {
        
    }
    
    /// <summary>
    /// Writes the condition text into the stage label and shows exactly one of the three buttons
    /// under BtnRoot. The accept state has priority, then a passed condition shows Get, and
    /// otherwise Goto is shown. For example, with m_isAcceptMissionID at 0 and pass false, only
    /// GotoBtn stays active. The buttons are found by path, so they must be the clones
    /// RefreshMainTask placed under BtnRoot with these names.
    /// </summary>
    void RefreshMissionDescription(GameObject root, string text, bool pass, int missionId)
    {
        if (m_isAcceptMissionID != 0)
        {
            Debug.Log("RefeshMisisonDescription - Accept button");

            root.GetComponent<UILabel>().text = text;
            m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/AcceptBtn").gameObject.SetActive(true);
            m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/GetBtn").gameObject.SetActive(false);
            m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/GotoBtn").gameObject.SetActive(false);
        }
        else if (pass)
        {
            Debug.Log("RefeshMisisonDescription - Get button");

            root.GetComponent<UILabel>().text = text;
            m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/AcceptBtn").gameObject.SetActive(false);
            m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/GetBtn").gameObject.SetActive(true);
            m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/GotoBtn").gameObject.SetActive(false);
        }
        else
        {
            Debug.Log("RefeshMisisonDescription - Goto button");

            root.GetComponent<UILabel>().text = text;
            m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/AcceptBtn").gameObject.SetActive(false);
            m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/GetBtn").gameObject.SetActive(false);
            m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/GotoBtn").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Activates the label object first, because OpenPanel hides StageLabel and this is the only
    /// place in this class that shows it again.
    /// </summary>
    void RefreshMissionDescription(GameObject root, ConditionCheckInfo conditionCheckInfo, int missionId)
    {
        root.SetActive(true);
        RefreshMissionDescription(root, conditionCheckInfo.descText, conditionCheckInfo.pass, missionId);
    }

    /// <summary>
    /// Opens the game screen where the mission's first condition can be progressed. The screen is
    /// chosen by the stored condition id. It returns without action when the mission has no goto
    /// entry or the condition id is 0. Some cases check level, guild membership or stamina first
    /// and show a message instead of opening the screen.
    /// </summary>
    public void MissionGoto(int missionID)
    {

        if (!_missionGotos.ContainsKey(missionID))
        {
            return;
        }

        int conditionIndex = _missionGotos[missionID].conditionId;

        if (conditionIndex == 0)
        {
            return;
        }
        Debug.Log("MissionGoto : " + missionID);
        switch (conditionIndex)
        {
            // Opens level preparation at progress index 0, after refreshing the world map's
            // progress data.
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_RoleLevel:
                {
                    sdWorldMapPath.UpdateLevelProgress();
                    int levelProgress = 0;
                    levelProgress = sdWorldMapPath.GetLevelProgress(0);
                    
                    Singleton<sdUICharacter>.Instance.ShowLevelPrepare(levelProgress);
                }
                break;
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_SkillLevel:
                {
                    Singleton<sdUICharacter>.Instance.ShowSkillWnd();
                }
                break;
            // para0 holds the level id. A level the world map does not accept shows a message and
            // returns without opening preparation.
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_Level:
                {
                    sdWorldMapPath.UpdateLevelProgress();
                    int levelID = _missionGotos[missionID].para0;
                    if (!sdWorldMapPath.IsLevelValid(levelID))
                    {
                        Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("5312")), null, false);
                        return;
                    }
                    Singleton<sdUICharacter>.Instance.ShowLevelPrepare(levelID);
                }
                break;
            // A world of 0 means the target is given by map alone. For example, map 3 opens level
            // preparation at progress index 2.
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_Battle:
                {
                    int world = _missionGotos[missionID].para0;
                    int map = _missionGotos[missionID].para1;
                    if (world == 0)
                    {
                        sdWorldMapPath.UpdateLevelProgress();
                        int levelProgress = 0;
                        levelProgress = sdWorldMapPath.GetLevelProgress(map - 1);

                        Singleton<sdUICharacter>.Instance.ShowLevelPrepare(levelProgress);
                    }
                    else
                    {
                        // Worked example of the level id built from world and map, using integer
                        // division: world 1, map 2 gives ((1-1)/4+1)*10 = 10, plus ((1-1)%4+1) = 1, so
                        // 11, times 1000 = 11000, plus 10 + 2 = 11012. For world 6, map 3:
                        // ((6-1)/4+1)*10 = 20, plus ((6-1)%4+1) = 2, so 22, giving 22000 + 13 = 22013.
                        // An id the world map does not accept shows a message instead of opening
                        // the level.
                        int levelID = (((world - 1) / 4 + 1) * 10 + ((world - 1) % 4 + 1)) * 1000 + 10 + map;
                        if (!sdWorldMapPath.IsLevelValid(levelID))
                        {
                            Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("5315")), null, false);
                            return;
                        }

                        Singleton<sdUICharacter>.Instance.ShowLevelPrepare(levelID);
                    }
                }
                break;
            // Equip and EquipUp both open the role window. The Hole case opens its gem view
            // instead.
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_Equip:
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_EquipUp:
                {
                    Singleton<sdUICharacter>.Instance.ShowRoleWnd(false);
                }
                break;
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_Hole:
                {
                    Singleton<sdUICharacter>.Instance.ShowRoleWndGem();
                }
                break;
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_Pet:
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_GetPet:
                {
                    Singleton<sdUIPetControl>.Instance.ActivePetGrowPnl(0, (int)ePetGrowPnlType.EPGP_ADD);
                }
                break;
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_GetFriend:
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_GiveFriendep:
                {
                    UIMgr.Show(eUI.FRIEND);
                }
                break;
            // Players below level 12 get a message instead. Otherwise the PVP main screen opens. A
            // pending match request flag is sent once and cleared, and the player's own PVP info
            // is then requested.
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_pvp:
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_PVPLevel:
                {
                    if (Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level < 12)
                    {
                        Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("5320")), null, false);
                    }
                    else
                    {
                        Singleton<sdUICharacter>.Instance.ShowPVPMain(true);

                        if (Singleton<sdPVPManager>.Instance.m_bRequestMatch)
                        {
                            sdPVPMsg.Send_CSID_GET_PVP_MATCH_REQ();
                            Singleton<sdPVPManager>.Instance.m_bRequestMatch = false;
                        }
                        sdPVPMsg.Send_CSID_SELF_PVP_PRO_REQ();
                    }
                }
                break;
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_VIPLevel:
                {
                    Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.TAB_NAME_CHARGE);
                }
                break;
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_TotalSkillLevel:
                {
                    Singleton<sdUICharacter>.Instance.ShowSkillWnd();
                }
                break;
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_SkyRank:
                {
                    Singleton<sdUICharacter>.Instance.ShowWorldHero(true);
                }
                break;
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_Chaos:
                {
                    Singleton<ChaosEnterPanel>.Instance.OpenPanel();
                } break;
            // WorldBoss and Baoxiang have no destination, so the Goto click only closes the window
            // and runs the dialogue flow.
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_WorldBoss:
                break;
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_BuyItem:
                {
                    Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.TAB_NAME_MALL);
                }
                break;
            // When para0 is 1, the action purchase panel opens, unless EP has already reached
            // MaxEP, in which case a message shows and nothing opens. Any other para0 opens the
            // gold finger panel. With no main character, the EP check is skipped.
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_CostCash:
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_BuyItemClass:
                if (_missionGotos[missionID].para0 == 1)
                {
                    sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
                    if (mainChar != null)
                    {
                        sdPlayerProperty property = mainChar.Property as sdPlayerProperty;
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
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_Baoxiang:
                break;
            // Each of the three instance types opens the same activity window with its own
            // activity type, then asks the server for that activity's base info.
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_MoneyInst://铜钱副本
                {
                    Singleton<sdUICharacter>.Instance.ShowPTWnd(true, eActivityType.eAT_MD);
                    sdActGameMsg.Send_CSID_GET_MD_BASEINFO_REQ();
                }
                break;
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_PetInst://灵兽副本
                {
                    Singleton<sdUICharacter>.Instance.ShowPTWnd(true, eActivityType.eAT_PT);
                    sdActGameMsg.Send_CSID_GET_PT_BASEINFO_REQ();
                }
                break;
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_CailiaoInst://宝石副本
                {
                    Singleton<sdUICharacter>.Instance.ShowPTWnd(true, eActivityType.eAT_FD);
                    sdActGameMsg.Send_CSID_GET_FD_BASEINFO_REQ();
                }
                break;
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_fmt://镖局
                {
                    Singleton<sdUIFmTowerControl>.Instance.ActiveFmTowerWnd(null, -1);
                }
                break;
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_fmtBox://镖局灾祸宝箱
                {
                    Singleton<sdUIFmTowerControl>.Instance.ActiveFmTowerWnd(null, -1);
                }
                break;
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_HaveItem:
                Singleton<sdUICharacter>.Instance.ShowRoleWnd(false);
                break;
            // The three guild cases open the guild main window and their sub-view only when m_DBID
            // is nonzero. Otherwise they show a yellow message line.
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_GuildPray:
                if (Singleton<sdGuildManager>.Instance.m_DBID != 0)
                {
                    Singleton<sdUICharacter>.Instance.ShowGuildMainWnd(true, false);
                    Singleton<sdUICharacter>.Instance.ShowGuildPrayWnd(true);
                }
                else
                {
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5861")), MSGCOLOR.Yellow);
                }
                break;
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_GuildParty:
                if (Singleton<sdGuildManager>.Instance.m_DBID != 0)
                {
                    Singleton<sdUICharacter>.Instance.ShowGuildMainWnd(true, false);
                    Singleton<sdUICharacter>.Instance.ShowGuildParty(true);
                }
                else
                {
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5861")), MSGCOLOR.Yellow);
                }
                break;
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_GuildBoss:
                if (Singleton<sdGuildManager>.Instance.m_DBID != 0)
                {
                    Singleton<sdUICharacter>.Instance.ShowGuildMainWnd(true, false);
                    Singleton<sdGuildBossControl>.Instance.ActiveGuildBossListWnd(null);
                }
                else
                {
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5861")), MSGCOLOR.Yellow);
                }
                break;
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_RuneUp:
                Singleton<sdUISpellControl>.Instance.ActiveSpellWnd(null);
                break;
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_TeamPVE:
                Singleton<sdUICharacter>.Instance.ShowTeamCopyWnd(eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTMODE);
                break;
            // para0 selects the screen: 1 is PVP with the same level-12 gate as above but a
            // different message text, 2 is the world hero screen, and 3 is the chaos panel. Any
            // other value does nothing.
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_BuyPVP://多人PVP
                switch(_missionGotos[missionID].para0)
                {
                    case 1:
                        {
                            if (Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level < 12)
                            {
                                Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("5313")), null, false);
                            }
                            else
                            {
                                Singleton<sdUICharacter>.Instance.ShowPVPMain(true);

                                if (Singleton<sdPVPManager>.Instance.m_bRequestMatch)
                                {
                                    sdPVPMsg.Send_CSID_GET_PVP_MATCH_REQ();
                                    Singleton<sdPVPManager>.Instance.m_bRequestMatch = false;
                                }
                                sdPVPMsg.Send_CSID_SELF_PVP_PRO_REQ();
                            }
                        }
                        break;
                    case 2://世界英雄
                        {
                            Singleton<sdUICharacter>.Instance.ShowWorldHero(true);
                        }
                        break;
                    case 3://混乱对战
                        {
                            Singleton<ChaosEnterPanel>.Instance.OpenPanel();
                        }
                        break;
                }
                break;
            // Solo has no screen to open and only shows a yellow message line.
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_Solo:
                Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5739")), Color.yellow, 0, false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Click handler for the cloned Goto button. A disabled button is ignored. For equip, gem,
    /// chest and item conditions it stores RoleButton as Open. For pet conditions it stores
    /// PetButton, and for RuneUp it stores LotteryButton. It then closes the window and starts the
    /// walk, whose start path ends in MissionGoto.
    /// </summary>
    void OnMissionGoto(GameObject go)
    {
        if(go.GetComponent<UIButton>().enabled==false)
            return;

        if (_missionGotos.ContainsKey(_currMissionId))
        {
            MissionGotoInfo info = _missionGotos[_currMissionId];
            if (info.conditionId == (int)(EMainTaskCondition.MTASK_CONDITION_TYPE_Equip)
                || info.conditionId == (int)(EMainTaskCondition.MTASK_CONDITION_TYPE_Hole)
                || info.conditionId == (int)(EMainTaskCondition.MTASK_CONDITION_TYPE_Baoxiang)
                || info.conditionId == (int)(EMainTaskCondition.MTASK_CONDITION_TYPE_HaveItem))
            {
                sdConfDataMgr.Instance().SetRoleSetting("RoleButton", "Open");
            }else if (info.conditionId == (int)(EMainTaskCondition.MTASK_CONDITION_TYPE_Pet)
                || info.conditionId == (int)(EMainTaskCondition.MTASK_CONDITION_TYPE_GetPet))
            {
                sdConfDataMgr.Instance().SetRoleSetting("PetButton", "Open");
            }else if (info.conditionId == (int)(EMainTaskCondition.MTASK_CONDITION_TYPE_RuneUp))
            {
                sdConfDataMgr.Instance().SetRoleSetting("LotteryButton", "Open");
            }
        }

        Debug.Log("Mission Goto Start");

        ClosePanelImm();

        ShowDialogue(_currMissionId, true);
    }

    /// <summary>
    /// Click handler for the Accept button. It plays the current mission's lead dialogue and
    /// freezes the character with the idle debuff until OnLoadDialogue removes it. It also records
    /// the lead-dialogue state that NotifyDialogueEnd later matches. m_isAcceptMissionID is cleared
    /// even when no dialogue could be created, so the next refresh shows Get or Goto instead of
    /// Accept.
    /// </summary>
    void OnMissionAccept(GameObject go)
    {
        Mission mission = sdConfDataMgr.Instance().m_missionDB[_currMissionId] as Mission;
        sdMovieDialogue movieDialog = sdGameLevel.instance.AddMovieDialogue();
        if (null != movieDialog && mission != null)
        {
            Singleton<sdGlobalDatabase>.Instance.mainChar.AddDebuffState(ECreatureActionState.CREATURE_ACTION_STATE_IDLE);
            movieDialog.OnLoadDialogue += OnLoadDialogue;
            movieDialog.SetMovieInfo(mission.leadDialogue, false, true, Vector3.one, Vector3.zero);
            m_LeadDialogueMissionID = mission.MainTaskID;
            m_LeadDialougeID = mission.leadDialogue;
            m_bLeadDialougeEnd = false;

            if(_currMissionId == m_LeadDialogueMissionID)
            {
                // Indexes the goto map directly, which relies on RefreshMainTask having built the
                // entry for the current mission.
                _missionGotos[_currMissionId].dialogFinish = false;
            }

            Debug.Log("Mission Accept - Hide");
            UIMgr.Hide(eUI.QUEST_MENU);
        }

        m_isAcceptMissionID = 0;
    }

    /// <summary>
    /// Picks the mission's start or finish dialogue and finds its NPC by the model name in the
    /// first movie entry. If the player is farther than 2.0 units from the NPC's spot, it sets an
    /// auto-move target near that spot with the matching callback, and the callback receives the
    /// mission id on arrival. In every other case it calls the callback at once: player already
    /// near, NPC not in the scene, dialogue id 0, or no movie entry. A mission id missing from the
    /// config does nothing.
    /// </summary>
    void ShowDialogue(int misssionID, bool bStart)
    {
        Hashtable mDb = sdConfDataMgr.Instance().m_missionDB;
        if (mDb.ContainsKey(misssionID))
        {
            Mission mission = mDb[misssionID] as Mission;

            int startDialogue = mission.startDialogue;
            int endDialogue = mission.finishDialogue;

            int nDialogue = bStart ? startDialogue : endDialogue;

            if (nDialogue != 0)
            {
                Hashtable movieTable = sdConfDataMgr.Instance().m_Movie;
                if (movieTable.ContainsKey(nDialogue))
                {
                    Debug.Log("ShowDialogue - missionID : " + misssionID);

                    stStageMovie stageMovie = (stStageMovie)movieTable[nDialogue];
                    string npcModel = stageMovie.movieList[0].npcModel;
                    
                    //特殊处理，雷利地图卡尔，雷利地图精英战士各有一半概率触发卡尔
                    if("Npc_human_elite_trooper" == npcModel)
                    {
                        int tmpIndex = UnityEngine.Random.Range(0, 2);
                        if(tmpIndex == 1)
                        {
                            npcModel = "Npc_human_elite_chris";
                        }
                    }

                    GameObject dialogueNpc = GameObject.Find(npcModel);
                    if (dialogueNpc != null)
                    {
                        Vector3 dialoguePos = dialogueNpc.transform.position;
                        sdHashtable dialogueNpcParam = sdConfDataMgr.Instance().GetTable("npcposition");
                        if(dialogueNpcParam.ContainsKey(npcModel))
                        {
                            sdHashtable tmpPosTable = dialogueNpcParam[npcModel] as sdHashtable;

                            // The offset is stored as "x;y;z" and parsed with the invariant
                            // culture, so a decimal point always works. For example, "0;0;1.5"
                            // moves the target 1.5 along z. A value that does not split into
                            // exactly three parts leaves the position unchanged.
                            string offsetPos = tmpPosTable["offsetpos"].ToString();
                            string[] vec = offsetPos.Split(new char[1] { ';' });
                            if (vec.Length == 3)
                            {
                                dialoguePos += new Vector3(float.Parse(vec[0], CultureInfo.InvariantCulture), float.Parse(vec[1], CultureInfo.InvariantCulture), float.Parse(vec[2], CultureInfo.InvariantCulture));
                            }
                        }

                        // The NPC's world position is compared with the player's local position,
                        // with 2.0 as the nearby radius.
                        bool bNearby = sdRoleWndButton.IsCloseEnough(dialoguePos, Singleton<sdGlobalDatabase>.Instance.mainChar.gameObject.transform.localPosition, 2.0f);
                        if (!bNearby)
                        {

                            FingerControl finger = (FingerControl)Singleton<sdGlobalDatabase>.Instance.mainChar.AutoFightSystem;
                            if (bStart)
                            {
                                finger.mPlayerAutoState.SetPoint(sdRoleWndButton.GoNearby(dialoguePos, 2.0f, 2.0f), finger, TaskGo_MoveEndCB, misssionID);
                            }
                            else
                            {
                                finger.mPlayerAutoState.SetPoint(sdRoleWndButton.GoNearby(dialoguePos, 2.0f, 2.0f), finger, TaskFinish_MoveEndCB, misssionID);
                            }
                            return;
                        }
                    }
                }
            }
            if (bStart)
            {
                TaskGo_MoveEndCB(misssionID);
            }
            else
            {
                TaskFinish_MoveEndCB(misssionID);
            }
        }
    }

    /// <summary>
    /// Returns v moved horizontally by a random distance between min and max, with y unchanged.
    /// Mathf.Cos and Mathf.Sin read the angle as radians, which only affects the direction. The
    /// distance equals range either way, so GoNearby(v, 2, 2) always lands exactly 2 units away.
    /// </summary>
    Vector3 GoNearby(Vector3 v, float min, float max)
    {
        float range = UnityEngine.Random.value * (max - min) + min;
        float angle = (UnityEngine.Random.value - 0.5f) * 360;

        v.x = v.x + range * Mathf.Cos(angle);
        v.z = v.z + range * Mathf.Sin(angle);

        return v;
    }

    /// <summary>
    /// Runs after the player arrives near the NPC for the start dialogue. It returns when
    /// sdUILoading.m_bLoaded is set. A first movie entry of type 2 skips the dialogue and calls
    /// MissionGoto. Otherwise the dialogue plays and MissionGoto is not called here. Any path
    /// without a playable dialogue falls through to MissionGoto.
    /// </summary>
    void TaskGo_MoveEndCB(int cbid)
    {
        if (sdUILoading.m_bLoaded) return;

        Hashtable mDb = sdConfDataMgr.Instance().m_missionDB;
        if (mDb.ContainsKey(cbid))
        {
            Mission mission = mDb[cbid] as Mission;

            int dialogue = mission.startDialogue;
            if (dialogue != 0)
            {
                Hashtable movieTable = sdConfDataMgr.Instance().m_Movie;
                if (movieTable.ContainsKey(dialogue))
                {
                    Debug.Log("TaskGo_MoveEndCB - id : " + cbid);

                    stStageMovie stageMovie = (stStageMovie)movieTable[dialogue];

                    if (stageMovie.movieList[0].nType == 2)//<特殊情况，先跳转到任务页面，点击前往才显示可以前往的提示文字
                    {
                        MissionGoto(cbid);
                        return;
                    }

                    sdMovieDialogue movieDialog = sdGameLevel.instance.AddMovieDialogue();
                    if (null != movieDialog)
                    {
                        string npcModel = stageMovie.movieList[0].npcModel;
                        GameObject dialogueNpc = GameObject.Find(npcModel);
                        if (dialogueNpc != null)
                        {
                            //对话的时候人物要面向npc
                            Vector3 vec = dialogueNpc.transform.position - Singleton<sdGlobalDatabase>.Instance.mainChar.transform.position;
                            vec.y = 0;
                            vec.Normalize();
                            Singleton<sdGlobalDatabase>.Instance.mainChar.spinToTargetDirection(vec, true);
                        }
                        movieDialog.SetMovieInfo(dialogue, false, true, Vector3.one, Vector3.zero);
                        m_missionID = cbid;
                        // Subscribed every time a start dialogue plays. The handler removes itself
                        // when the dialogue ends, so subscriptions do not pile up across missions.
                        sdGameLevel.instance.guideDialogueEnd += TaskGo_DialogueEndCB;
                        return;
                    }
                }
            }
        }
        MissionGoto(cbid);
    }

    /// <summary>
    /// Same structure as TaskGo_MoveEndCB, but for the finish dialogue, and every path ends in a
    /// reward request. When a dialogue plays, the request is delayed until
    /// TaskFinish_DialogueEndCB, which reads m_missionID set here.
    /// </summary>
    void TaskFinish_MoveEndCB(int cbid)
    {
        if (sdUILoading.m_bLoaded) return;

        Hashtable mDb = sdConfDataMgr.Instance().m_missionDB;
        if (mDb.ContainsKey(cbid))
        {
            Mission mission = mDb[cbid] as Mission;

            int dialogue = mission.finishDialogue;
            if (dialogue != 0)
            {
                Hashtable movieTable = sdConfDataMgr.Instance().m_Movie;
                if (movieTable.ContainsKey(dialogue))
                {
                    Debug.Log("TaskFinish_MoveEndCB - id : " + cbid);

                    stStageMovie stageMovie = (stStageMovie)movieTable[dialogue];
                    if (stageMovie.movieList[0].nType == 2)//<特殊情况，先跳转到任务页面，点击前往才显示可以前往的提示文字
                    {
                        GetTaskRewardReq(cbid);
                        return;
                    }

                    sdMovieDialogue movieDialog = sdGameLevel.instance.AddMovieDialogue();
                    if (null != movieDialog)
                    {
                        string npcModel = stageMovie.movieList[0].npcModel;
                        GameObject dialogueNpc = GameObject.Find(npcModel);
                        if (dialogueNpc != null)
                        {
                            //对话的时候人物要面向npc
                            Vector3 vec = dialogueNpc.transform.position - Singleton<sdGlobalDatabase>.Instance.mainChar.transform.position;
                            vec.y = 0;
                            vec.Normalize();
                            Singleton<sdGlobalDatabase>.Instance.mainChar.spinToTargetDirection(vec, true);
                        }
                        m_missionID = cbid;
                        movieDialog.SetMovieInfo(dialogue, false, true, Vector3.one, Vector3.zero);
                        sdGameLevel.instance.guideDialogueEnd += TaskFinish_DialogueEndCB;
                        return;
                    }
                }
            }
        }
        GetTaskRewardReq(cbid);
    }

    /// <summary>
    /// Requests the reward for the mission stored when the dialogue started, then unsubscribes, so
    /// each finish dialogue triggers exactly one request.
    /// </summary>
    void TaskFinish_DialogueEndCB()
    {
        GetTaskRewardReq(m_missionID);
        sdGameLevel.instance.guideDialogueEnd -= TaskFinish_DialogueEndCB;
    }

    /// <summary>
    /// Only unsubscribes. Ending a start dialogue causes no further action from this class.
    /// </summary>
    void TaskGo_DialogueEndCB()
    {
        sdGameLevel.instance.guideDialogueEnd -= TaskGo_DialogueEndCB;
    }

    /// <summary>
    /// Sends the reward request, then disables the UIButton on the object GameObject.Find returns
    /// for GetBtn. Find only returns an active object. OnGetBtn checks enabled, so further clicks
    /// on that button are ignored.
    /// </summary>
    void GetTaskRewardReq(int cbid)
    {
        sdMissionMsg.Send_CS_GET_MAIN_TASK_REWARD_REQ(cbid);
        GameObject GetBtn = GameObject.Find("GetBtn");
        if (GetBtn != null)
        {
            GetBtn.GetComponent<UIButton>().enabled = false;
        }
    }

    /// <summary>
    /// Evaluates one condition slot against live game state or the server counter cd0, fills
    /// conditionCheckInfo, and returns whether the slot passed. On a pass the progress shows
    /// target/target. On a fail it shows current/target. For example, RoleLevel with para0 10 and
    /// level 8 gives "(8/10)" in white and returns false. At level 12 it gives "(10/10)" in green
    /// and returns true.
    /// </summary>
    bool CheckCondition(int conditionId, int para0, int para1, int para2, int para3, string desc, 
        int cd0, int cd1, int cd2, ref ConditionCheckInfo conditionCheckInfo)
    {
        // Condition id 0 marks an unused slot. It passes with the plain description and no
        // progress suffix.
        if(conditionId == 0)
        {
            conditionCheckInfo.exist = true;
            conditionCheckInfo.pass = true;
            conditionCheckInfo.descText = desc;
            return true;
        }

        switch (conditionId)
        {
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_RoleLevel:
                {
                    conditionCheckInfo.exist = true;
                    int level = Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level;
                    if(level >= para0)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + level.ToString() + "/" + para0.ToString() + ")";
                        return false;
                    }
                }
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_SkillLevel:
                {
                    // Counts learned passive skills at level para1 or higher and needs para0 of
                    // them. For example, para0 2 and para1 3 pass with two passive skills at level
                    // 3 or above.
                    int passiveSkillCount = 0;

                    sdHashtable skillHashTable = Singleton<sdGameSkillMgr>.Instance.GetSkillList();
                    // A missing skill list fails the slot before exist is set, so exist stays
                    // false.
                    if(skillHashTable == null)
                    {
                        return false;
                    }
                    int count = skillHashTable.Count;
                    for (int i = 0; i < count; i++)
                    {
                        sdSkillProperty tmpSkillProperty = skillHashTable.ValueByIndex(i) as sdSkillProperty;
                        if (tmpSkillProperty.IsLearn == 1 && tmpSkillProperty.byIsPassive == 1 && tmpSkillProperty.byLevel >= para1)
                        {
                            passiveSkillCount++;
                        }
                    }
                    conditionCheckInfo.exist = true;
                    if (passiveSkillCount >= para0)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + passiveSkillCount.ToString() + "/" + para0.ToString() + ")";
                        return false;
                    }
                }
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_Level:
                {
                    conditionCheckInfo.exist = true;

                    // With para1 at 0, the slot is judged by whether the level para0 has any star,
                    // and shows 1/1 or 0/1. Otherwise the server counter cd0 must reach para1.
                    if (para1 == 0)
                    {
                        if (sdWorldMapPath.GetLevelStar(para0) > 0)
                        {
                            conditionCheckInfo.pass = true;
                            conditionCheckInfo.descText = desc + "[00FF00]  (1/1)";
                        }
                        else
                        {
                            conditionCheckInfo.pass = false;
                            conditionCheckInfo.descText = desc + "[FFFFFF]  (0/1)";
                        }
                        return false;
                    }

                    if (cd0 >= para1)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para1.ToString() + ")";
                        return false;
                    }
                }
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_Battle:
                {
                    conditionCheckInfo.exist = true;
                    // Battle compares the counter with para2, while para0 and para1 are used by
                    // MissionGoto to find the level.
                    if (cd0 >= para2)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para2.ToString() + "/" + para2.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para2.ToString() + ")";
                        return false;
                    }
                }
            // Counts cards in the card category that meet all three minimums: quility at least
            // para0, level at least para1, and upLevel at least para2. A zero minimum is no
            // requirement. para3 cards are needed. For example, para0 3 with the other two
            // minimums at 0 and para3 2 passes with two cards of quility 3 or higher.
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_Equip:
                {
                    int cardCount = 0;
                    
                    Hashtable userCard = Singleton<sdGameItemMgr>.Instance.GetAllItem((int)EquipCategory.EquipCategoryCard, -1);
                    foreach (DictionaryEntry de in userCard)
                    {
                        sdGameItem card = (sdGameItem)de.Value;
                        bool b0 = false;
                        bool b1 = false;
                        bool b2 = false;

                        if (para0 == 0)
                        {
                            b0 = true;
                        }
                        else if (card.quility >= para0)
                        {
                            b0 = true;
                        }
                        if (para1 == 0)
                        {
                            b1 = true;
                        }
                        else if (card.level >= para1)
                        {
                            b1 = true;
                        }
                        if (para2 == 0)
                        {
                            b2 = true;
                        }
                        else if (card.upLevel >= para2)
                        {
                            b2 = true;
                        }
                        if (b0 && b1 && b2)
                        {
                            cardCount ++;
                        }
                    }
                    conditionCheckInfo.exist = true;
                    if (cardCount >= para3)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para3.ToString() + "/" + para3.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cardCount.ToString() + "/" + para3.ToString() + ")";
                        return false;
                    }
                }
            // Counts socketed gems across all cards, reading the first gemNum ids of each gemList.
            // Gems whose level is at least para1 count, para0 of them are needed, and gem ids the
            // config does not know are skipped.
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_Hole:
                {
                    int gemCount = 0;

                    Hashtable userCards = Singleton<sdGameItemMgr>.Instance.GetAllItem((int)EquipCategory.EquipCategoryCard, -1);
                    foreach (DictionaryEntry de in userCards)
                    {
                        
                        sdGameItem card = (sdGameItem)de.Value;

                        for (int i = 0; i < card.gemNum; i++)
                        {
                            int gemindex = card.gemList[i];
                            sdItemProperty gemProperty = sdConfDataMgr.Instance().GetItemById(gemindex);
                            if (gemProperty != null)
                            {
                                int level = gemProperty.Level;
                                if (level >= para1)
                                {
                                    gemCount++;
                                }
                            }
                        }
                    }
                    conditionCheckInfo.exist = true;
                    if (gemCount >= para0)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + gemCount.ToString() + "/" + para0.ToString() + ")";
                        return false;
                    }
                }
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_Pet:
                {
                    conditionCheckInfo.exist = true;
                    if (cd0 >= para1)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para1.ToString() + ")";
                        return false;
                    }
                }
            // Same three-minimum filter as Equip, applied to pets through Up, Level and Tupo, with
            // para3 pets needed.
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_GetPet:
                {
                    int petCount = 0;
                    Dictionary<ulong, sdPetProperty> petList = Singleton<sdNewPetMgr>.Instance.GetPetList();
                    foreach (KeyValuePair<ulong, sdPetProperty> kvp in petList)
                    {
                        
                        sdPetProperty card = kvp.Value;
                        bool b0 = false;
                        bool b1 = false;
                        bool b2 = false;

                        if (para0 == 0)
                        {
                            b0 = true;
                        } else if (card.Up >= para0)
                        {
                            b0 = true;
                        }
                        if (para1 == 0)
                        {
                            b1 = true;
                        } else if (card.Level >= para1)
                        {
                            b1 = true;
                        }
                        if (para2 == 0)
                        {
                            b2 = true;
                        } else if (card.Tupo >= para2)
                        {
                            b2 = true;
                        }
                        if (b0 && b1 && b2)
                        {
                            petCount ++;
                        }
                    }
                    conditionCheckInfo.exist = true;
                    if (petCount >= para3)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para3.ToString() + "/" + para3.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + petCount.ToString() + "/" + para3.ToString() + ")";
                        return false;
                    }
                }
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_GetFriend:
                {
                    conditionCheckInfo.exist = true;

                    // Uses the live friend count, not a server counter.
                    int friendNum = Singleton<sdFriendMgr>.Instance.GetFriendNum();
                    if (friendNum >= para0)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + friendNum.ToString() + "/" + para0.ToString() + ")";
                        return false;
                    }
                }
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_GiveFriendep:
                {
                    conditionCheckInfo.exist = true;
                    if (cd0 >= para0)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para0.ToString() + ")";
                        return false;
                    }
                }
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_pvp:
                {
                    conditionCheckInfo.exist = true;
                    if (cd0 >= para1)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para1.ToString() + ")";
                        return false;
                    }
                }
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_EquipUp:
                {
                    conditionCheckInfo.exist = true;
                    if (cd0 >= para1)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para1.ToString() + ")";
                        return false;
                    }
                }
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_PVPLevel:
                {
                    conditionCheckInfo.exist = true;
                    // Compares the PVP manager's nMilitaryLevel with para0.
                    if (Singleton<sdPVPManager>.Instance.nMilitaryLevel >= para0)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + Singleton<sdPVPManager>.Instance.nMilitaryLevel.ToString() + "/" + para0.ToString() + ")";
                        return false;
                    }
                }
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_VIPLevel:
                {
                    conditionCheckInfo.exist = true;
                    // The VIP level is cast to long before comparing it with para0.
                    if ((long)Singleton<sdMallManager>.Instance.m_iCurrentVIPLevel >= para0)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + Singleton<sdMallManager>.Instance.m_iCurrentVIPLevel.ToString() + "/" + para0.ToString() + ")";
                        return false;
                    }

                }
            // Sums the levels of learned passive skills, with para0 as the target. For example,
            // levels 3, 4 and 5 give 12. Unlike the SkillLevel case, this case has no null check
            // on the skill list.
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_TotalSkillLevel:
                {
                    int totalSkillLevel = 0;

                    sdHashtable skillHashTable = Singleton<sdGameSkillMgr>.Instance.GetSkillList();
                    
                    int count = skillHashTable.Count;
                    for (int i = 0; i < count; i++)
                    {
                        sdSkillProperty tmpSkillProperty = skillHashTable.ValueByIndex(i) as sdSkillProperty;
                        if (tmpSkillProperty.IsLearn == 1 && tmpSkillProperty.byIsPassive == 1)
                        {
                            totalSkillLevel += tmpSkillProperty.byLevel;
                        }
                    }
                    conditionCheckInfo.exist = true;
                    if (totalSkillLevel >= para0)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + totalSkillLevel.ToString() + "/" + para0.ToString() + ")";
                        return false;
                    }
                }
            // These types compare cd0 with para1. The group below compares with para0 instead, so
            // the same config column means different things across groups.
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_SkyRank:
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_Chaos:
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_WorldBoss:
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_CostCash:
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_Baoxiang:
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_BuyItem:
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_BuyItemClass:
                {
                    conditionCheckInfo.exist = true;
                    if (cd0 >= para1)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para1.ToString() + ")";
                        return false;
                    }
                }
            // Counter groups: these four instance types and fmtBox pass once cd0 reaches para0.
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_MoneyInst://铜钱副本
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_PetInst://灵兽副本
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_CailiaoInst://宝石副本
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_fmt://镖局（副本）
                {
                    conditionCheckInfo.exist = true;
                    if (cd0 >= para0)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para0.ToString() + ")";
                        return false;
                    }
                }
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_fmtBox://镖局灾祸宝箱
                {
                    conditionCheckInfo.exist = true;
                    if (cd0 >= para0)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para0.ToString() + ")";
                        return false;
                    }
                }
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_HaveItem:
                {
                    int itemCount = 0;

                    // Sums the count of every stack in the Other category whose templateID equals
                    // para0, with para1 as the target. For example, stacks of 5 and 3 give 8
                    // against a target of para1.
                    Hashtable other = Singleton<sdGameItemMgr>.Instance.GetAllItem((int)EquipCategory.EquipCategoryOther, -1);
                    foreach (DictionaryEntry de in other)
                    {
                        sdGameItem card = (sdGameItem)de.Value;
                        //判断物品唯一索引
                        if (para0 == card.templateID)
                        {
                            itemCount += card.count;//物品数量
                        }
                    }
                    conditionCheckInfo.exist = true;
                    if (itemCount >= para1)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + itemCount.ToString() + "/" + para1.ToString() + ")";
                        return false;
                    }
                }
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_GuildPray://膜拜城主
                {
                    conditionCheckInfo.exist = true;
                    if (cd0 >= para1)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para1.ToString() + ")";
                        return false;
                    }
                }
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_GuildParty: 
                {
                    conditionCheckInfo.exist = true;
                    if (cd0 >= para1)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para1.ToString() + ")";
                        return false;
                    }
                }
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_GuildBoss:
                {
                    conditionCheckInfo.exist = true;
                    if (cd0 >= para1)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para1.ToString() + ")";
                        return false;
                    }
                }
            // Counts spell items with the same three-minimum filter as Equip. Any nonzero count
            // replaces cd0, so the progress shows the live count. With no match the server counter
            // is kept. For example, runeCount 0, cd0 2 and para3 2 still pass.
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_RuneUp:
                {
                    int runeCount = 0;

                    Hashtable userCard = Singleton<sdGameItemMgr>.Instance.GetAllSpellItem((int)EquipCategory.EquipCategoryCard, -1);//等于符石显示
                    foreach (DictionaryEntry de in userCard)
                    {
                        sdGameItem card = (sdGameItem)de.Value;
                        bool b0 = false;
                        bool b1 = false;
                        bool b2 = false;

                        if (para0 == 0)
                        {
                            b0 = true;
                        }
                        else if (card.quility >= para0)
                        {
                            b0 = true;
                        }
                        if (para1 == 0)
                        {
                            b1 = true;
                        }
                        else if (card.level >= para1)
                        {
                            b1 = true;
                        }
                        if (para2 == 0)
                        {
                            b2 = true;
                        }
                        else if (card.upLevel >= para2)
                        {
                            b2 = true;
                        }
                        if (b0 && b1 && b2)
                        {
                            runeCount++;
                        }
                    }
                    if (runeCount > 0)
                    {
                        cd0 = runeCount;
                    }
                    conditionCheckInfo.exist = true;
                    if (cd0 >= para3 || runeCount >= para3)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para3.ToString() + "/" + para3.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para3.ToString() + ")";
                        return false;
                    }
                }
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_TeamPVE://多人pve
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_BuyPVP://多人PVP
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_Solo://Solo
            {
                conditionCheckInfo.exist = true;
                if (cd0 >= para1)
                {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
                    return true;
                }
                else
                {
                    conditionCheckInfo.pass = false;
                    conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para1.ToString() + ")";
                    return false;
                }
            }
            // Returns true and sets exist, but leaves pass and descText as they were on the object
            // passed in. A fresh object from CheckMissionFinished has pass false and descText
            // null.
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_LiLian:
                {
                    conditionCheckInfo.exist = true;
                    return true;
                }
            case (int)EMainTaskCondition.MTASK_CONDITION_TYPE_DayPlayTime://每日登陆时间is满足
                {
                    conditionCheckInfo.exist = true;

                    // Compares EyeGlobal.DailyPlayedTime with para0. No progress suffix is added,
                    // so the mini bar shows its fallback state text for this type.
                    if(EyeGlobal.DailyPlayedTime >= para0)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc;
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc;
                        return false;
                    }
                }
        }
        // Reached only for ids that no case handles. It returns false and leaves exist unchanged.
        return false;
    }

    /// <summary>
    /// userData must be an object array with the atlas name first. The atlas loads from
    /// "UI/NpcPortrait/" plus that name as a UIAtlas, and the whole array is passed through
    /// userdata0 so the callback can read the rest.
    /// </summary>
    public void LoadNpcAtlas(ResLoadDelegate e, System.Object userData)
    {
         object[] par = (object[])userData;
         string atlasName = (string)par[0];

         string atlaspath  = "UI/NpcPortrait/";
         ResLoadParams p = new ResLoadParams();
		 p.userdata0 = userData;
         Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(atlaspath + atlasName, e, p, typeof(UIAtlas));
    }

    /// <summary>
    /// Expects the array [atlasName, spriteName, target GameObject]. It activates the target and
    /// assigns the loaded atlas and the sprite name to its UISprite. sdTown.LoadQuestMiniBarNpc
    /// also receives it as a callback.
    /// </summary>
    void OnAtlasLoaded(ResLoadParams param, UnityEngine.Object obj)
    {
        object[] par = (object[])param.userdata0;
        string atlasName = (string)par[0];
        string spriteName = (string)par[1];
        GameObject npcObj = (GameObject)par[2];
        npcObj.SetActive(true);
        npcObj.GetComponent<UISprite>().atlas = (UIAtlas)obj;
        npcObj.GetComponent<UISprite>().spriteName = spriteName;


    }
    /// <summary>
    /// Looks only at the first mission, because the loop breaks after one pass. It rebuilds only
    /// when that mission differs from _currMissionId, so the per-second refresh costs nothing while
    /// the mission is unchanged. A rebuild sets the title, brief, NPC portrait and reward slots,
    /// refills _missionGotos, clones fresh buttons, and picks which button shows.
    /// </summary>
    public void RefreshMainTask()
    {
        foreach (int missionId in _missionInfos.Keys)
        {
            MissionInfo missionInfo = _missionInfos[missionId];
            if (missionInfo.missionId != _currMissionId)
            {
                _currMissionId = missionInfo.missionId;

                Mission mission = sdConfDataMgr.Instance().m_missionDB[missionInfo.missionId] as Mission;

                Debug.Log("Set Current Mission ID : " + _currMissionId);

                if (null != m_goWndRoot)
                {
                    m_goWndRoot.transform.FindChild("Mission/Content/Title/Text").gameObject.SetActive(true);
                    m_goWndRoot.transform.FindChild("Mission/Content/Title/Text").GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("5389")) + mission.TaskName + "！";

                    m_goWndRoot.transform.FindChild("Mission/Content/Center/QuestBrief").gameObject.SetActive(true);
                    m_goWndRoot.transform.FindChild("Mission/Content/Center/QuestBrief").GetComponent<UILabel>().text = mission.Taskscript;
                    //把前缀带过去,现在前缀是地图序号，没有大用
                    string[] NpcAtlasMes = mission.TaskPic.Split(new char[1] { ':' });
                    string tex = NpcAtlasMes[0];
                    string tx = NpcAtlasMes[1];
                    //更换NPC头像
                    GameObject npcObj = m_goWndRoot.transform.FindChild("Mission/NpcRoot/Npc").gameObject;
                    object[] par = new object[3] { tex, tx, npcObj};
                    LoadNpcAtlas(OnAtlasLoaded,par);

                    int r0_ItemID = mission.r0_ItemID;
                    int r0_Count = mission.r0_Count;
                    int r1_ItemID = mission.r1_ItemID;
                    int r1_Count = mission.r1_Count;
                    int r2_ItemID = mission.r2_ItemID;
                    int r2_Count = mission.r2_Count;

                    if (r0_ItemID != 0)
                    {
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item1").gameObject.SetActive(true);
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item1Name").gameObject.SetActive(true);
                        sdItemProperty item = sdConfDataMgr.Instance().GetItemById(r0_ItemID);
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item1").GetComponent<sdItemIcon>().SetInfo((ulong)r0_ItemID, r0_Count);
                        Color tempCor = sdConfDataMgr.Instance().GetItemQuilityColor(item.Quility);
                        // The item name is prefixed with an NGUI colour tag built from its quality
                        // colour, so the name is drawn in that colour.
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item1Name").GetComponent<UILabel>().text = String.Format("[{0}]", sdConfDataMgr.Instance().GetColorHex(tempCor)) + item.ShowName;
                    }
                    // The second and third reward slots are hidden when their item id is 0.
                    if (r1_ItemID != 0)
                    {
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item2").gameObject.SetActive(true);
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item2Name").gameObject.SetActive(true);
                        sdItemProperty item = sdConfDataMgr.Instance().GetItemById(r1_ItemID);
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item2").GetComponent<sdItemIcon>().SetInfo((ulong)r1_ItemID, r1_Count);
                        Color tempCor = sdConfDataMgr.Instance().GetItemQuilityColor(item.Quility);
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item2Name").GetComponent<UILabel>().text = String.Format("[{0}]", sdConfDataMgr.Instance().GetColorHex(tempCor)) + item.ShowName;
                    }
                    else
                    {
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item2").gameObject.SetActive(false);
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item2Name").gameObject.SetActive(false);
                    }

                    if (r2_ItemID != 0)
                    {
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item3").gameObject.SetActive(true);
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item3Name").gameObject.SetActive(true);
                        sdItemProperty item = sdConfDataMgr.Instance().GetItemById(r2_ItemID);
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item3").GetComponent<sdItemIcon>().SetInfo((ulong)r2_ItemID, r2_Count);
                        Color tempCor = sdConfDataMgr.Instance().GetItemQuilityColor(item.Quility);
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item3Name").GetComponent<UILabel>().text = String.Format("[{0}]", sdConfDataMgr.Instance().GetColorHex(tempCor)) + item.ShowName;
                    }
                    else
                    {
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item3").gameObject.SetActive(false);
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item3Name").gameObject.SetActive(false);
                    }
                }

                // Rebuilt from condition slot 0 and its counters only. Slots 1 and 2 never affect
                // MissionGoto.
                _missionGotos.Clear();
                MissionGotoInfo goInfo = new MissionGotoInfo();
                goInfo.mainTaskID = mission.MainTaskID;
                goInfo.nextMainTaskID = mission.NextMainTaskID;
                goInfo.conditionId = mission.c0_Condtion;
                goInfo.para0 = mission.c0_Para0;
                goInfo.para1 = mission.c0_Para1;
                goInfo.para2 = mission.c0_Para2;
                goInfo.para3 = mission.c0_Para3;

                goInfo.cd0 = missionInfo.cd00;
                goInfo.cd1 = missionInfo.cd01;
                goInfo.cd2 = missionInfo.cd02;

                _missionGotos.Add(_currMissionId, goInfo);

                if (null != m_goWndRoot)
                {
                    {
                        // Clones of the three template buttons are placed at local x 155 under
                        // BtnRoot and renamed to the template names. They are bound to OnGetBtn,
                        // OnMissionGoto and OnMissionAccept. RefreshMissionDescription and
                        // RemoveMainTaskNotify find them under BtnRoot by these names.
                        GameObject originalGetBtn = m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/GetBtn").gameObject;
                        GameObject newGetBtn = Instantiate(originalGetBtn) as GameObject;
                        newGetBtn.name = "GetBtn";
                        newGetBtn.transform.parent = m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot").gameObject.transform;
                        newGetBtn.transform.localPosition = new Vector3(155.0f, 0.0f, 0.0f);
                        newGetBtn.transform.localScale = Vector3.one;
                        UIEventListener.Get(newGetBtn).onClick = OnGetBtn;

                        GameObject originalGotoBtn = m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/GotoBtn").gameObject;
                        GameObject newGotoBtn = Instantiate(originalGotoBtn) as GameObject;
                        newGotoBtn.name = "GotoBtn";
                        newGotoBtn.transform.parent = m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot").gameObject.transform;
                        newGotoBtn.transform.localPosition = new Vector3(155.0f, 0.0f, 0.0f);
                        newGotoBtn.transform.localScale = Vector3.one;
                        UIEventListener.Get(newGotoBtn).onClick = OnMissionGoto;

                        GameObject originalAcceptBtn = m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/AcceptBtn").gameObject;
                        GameObject newAcceptBtn = Instantiate(originalAcceptBtn) as GameObject;
                        newAcceptBtn.name = "AcceptBtn";
                        newAcceptBtn.transform.parent = m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot").gameObject.transform;
                        newAcceptBtn.transform.localPosition = new Vector3(155.0f, 0.0f, 0.0f);
                        newAcceptBtn.transform.localScale = Vector3.one;
                        UIEventListener.Get(newAcceptBtn).onClick = OnMissionAccept;

                        // Reads entry 0, so CheckMissionFinished must already have filled
                        // _conditionCheckInfos. Refresh calls it just before this method.
                        _conditionCheckInfos[0].isBoss = mission.IsBOSS;

                        // Applies the same priority as RefreshMissionDescription, which runs a few
                        // lines further down and sets the buttons again by path.
                        if (m_isAcceptMissionID != 0)
                        {
                            Debug.Log("RefreshMainTask - AcceptMisison : " + m_LeadDialougeID);
                            if (newGetBtn != null)
                            {
                                newGetBtn.SetActive(false);
                            }

                            if (newGotoBtn != null)
                            {
                                newGotoBtn.SetActive(false);
                            }

                            if (newAcceptBtn != null)
                            {
                                newAcceptBtn.SetActive(true);
                            }
                        }
                        else if (_conditionCheckInfos[0].pass)
                        {
                            Debug.Log("RefreshMainTask - GetBtn : " + _conditionCheckInfos[0].descText);
                            if (newGetBtn != null)
                            {
                                newGetBtn.SetActive(true);
                            }

                            if (newGotoBtn != null)
                            {
                                newGotoBtn.SetActive(false);
                            }

                            if (newAcceptBtn != null)
                            {
                                newAcceptBtn.SetActive(false);
                            }
                        }
                        else
                        {
                            Debug.Log("RefreshMainTask - GotoBtn : " + _conditionCheckInfos[0].descText);
                            if (newGetBtn != null)
                            {
                                newGetBtn.SetActive(false);
                            }

                            if (newGotoBtn != null)
                            {
                                newGotoBtn.SetActive(true);
                            }

                            if (newAcceptBtn != null)
                            {
                                newAcceptBtn.SetActive(false);
                            }
                        }
                    }

                    // Mission id 19999 hides the reward frame, and Refresh hides the mini task bar
                    // for the same id.
                    if (_currMissionId != 19999)
                    {
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe").gameObject.SetActive(true);
                    }
                    else
                    {
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe").gameObject.SetActive(false);
                    }

                    RefreshMissionDescription(m_goWndRoot.transform.FindChild("Mission/Content/Center/Stage/StageLabel").gameObject, _conditionCheckInfos[0], _currMissionId);
                }
            }
            break;
        }
    }

    /// <summary>
    /// Splits the condition text at '('. The part before it goes to Desc and the rest, with '(' put
    /// back, goes to State. For example, "Reach[FFFFFF]  (8/10)" gives Desc "Reach[FFFFFF]  " and
    /// State "(8/10)". Text without '(' keeps a localized fallback in State. A '(' inside the
    /// description itself moves the split point.
    /// </summary>
    void RefreshMiniTaskBarDescription(GameObject root, ConditionCheckInfo conditionCheckInfo, MissionInfo missioninfo)
    {
        if (conditionCheckInfo.pass)
        {
            root.transform.FindChild("MiniTaskGetBtn").gameObject.SetActive(true);
            root.transform.FindChild("MiniTaskGotoBtn").gameObject.SetActive(false);

            string[] desText = conditionCheckInfo.descText.Split('(');
            root.transform.FindChild("Desc").GetComponent<UILabel>().text = desText[0];
            Mission mission = sdConfDataMgr.Instance().m_missionDB[missioninfo.missionId] as Mission;
            // On a pass, the fallback state text depends on whether condition slot 0 is unused (id
            // 0) or real.
            if (mission.c0_Condtion == 0)
            {
                root.transform.FindChild("State").GetComponent<UILabel>().text = EyeLocale.GetLocalText("6011");
            }
            else
            {
                root.transform.FindChild("State").GetComponent<UILabel>().text = EyeLocale.GetLocalText("6012");
            }
            if (desText.Length > 1)
            {
                desText[1] = "(" + desText[1];
                root.transform.FindChild("State").GetComponent<UILabel>().text = desText[1];
                root.transform.FindChild("State").gameObject.SetActive(true);
                root.transform.FindChild("State").gameObject.transform.localPosition = new Vector3(-50.0f, -26f, 0f);
                root.transform.FindChild("State").GetComponent<UILabel>().fontSize = 16;
            }
        }
        else
        {
            root.transform.FindChild("MiniTaskGetBtn").gameObject.SetActive(false);
            root.transform.FindChild("MiniTaskGotoBtn").gameObject.SetActive(true);

            string[] desText = conditionCheckInfo.descText.Split('(');
            root.transform.FindChild("Desc").GetComponent<UILabel>().text = desText[0];
            root.transform.FindChild("State").GetComponent<UILabel>().text = EyeLocale.GetLocalText("6023");
            if (desText.Length > 1)
            {
                desText[1] = "(" + desText[1];
                root.transform.FindChild("State").GetComponent<UILabel>().text = desText[1];
                root.transform.FindChild("State").gameObject.SetActive(true);
                root.transform.FindChild("State").gameObject.transform.localPosition = new Vector3(-50.0f, -26f, 0f);
                root.transform.FindChild("State").GetComponent<UILabel>().fontSize = 16;
            }
        }
        // The description label is fixed at 180 by 20 and shrinks its content to fit instead of
        // wrapping.
        root.transform.FindChild("Desc").GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ShrinkContent;
        root.transform.FindChild("Desc").GetComponent<UILabel>().width = 180;
        root.transform.FindChild("Desc").GetComponent<UILabel>().height = 20;

        // The NPC head on the town's main-quest button is loaded through sdTown, with
        // OnAtlasLoaded as the callback. This requires the town UI to exist.
        GameObject npchead = Singleton<sdUICharacter>.Instance.GetTownUI().transform.FindChild("MainCity/left/Slide_Quest/btn_mainquest/btn_main/Background").gameObject;
        Mission miniBarMission = sdConfDataMgr.Instance().m_missionDB[missioninfo.missionId] as Mission;
        Singleton<sdUICharacter>.Instance.GetTownUI().GetComponent<sdTown>().LoadQuestMiniBarNpc(npchead, OnAtlasLoaded, miniBarMission);
    }

    /// <summary>
    /// Both mini bar buttons open the main quest window. Whether Get or Goto is visible changes
    /// only the label, not the action.
    /// </summary>
    void OnMiniTaskBarGetBtn(GameObject go)
    {
        MissionPanelWnd.Open(QUEST_TYPE.QUEST_MAIN);
    }

    void OnMiniTaskBarGotoBtn(GameObject go)
    {
        MissionPanelWnd.Open(QUEST_TYPE.QUEST_MAIN);
    }
    
    /// <summary>
    /// While the town UI is active, caches the red points, evaluates conditions, and updates the
    /// mini task bar from the first mission, hiding it for mission 19999. Whether or not the town
    /// UI is active, it then re-evaluates and calls RefreshMainTask whenever at least one mission
    /// exists.
    /// </summary>
    public void Refresh()
    {
        if (Singleton<sdUICharacter>.Instance.GetTownUI() != null && Singleton<sdUICharacter>.Instance.GetTownUI().activeSelf)
        {
            if(_redpoint1 == null)
            {
                _redpoint1 = Singleton<sdUICharacter>.Instance.GetTownUI().transform.FindChild("MainCity/left/Slide_Quest/btn_branchquest/btn_branch/Sprite");
            }
            if (_redpoint2 == null)
            {
                _redpoint2 = Singleton<sdUICharacter>.Instance.GetTownUI().transform.FindChild("MainCity/left/Slide_Quest/btn_mainquest2/Sprite");
            }
            // This must run before the mini bar and RefreshMainTask below. CheckMissionFinished
            // rebuilds _conditionCheckInfos, and both of them read _conditionCheckInfos[0]. With
            // no mission it empties the list.
            bool redpointshow = CheckMissionFinished();
            // 左下角任务攻略上的任务信息刷新
            {
            
                // First-time setup. The mini bar is cached, hidden, and given its click handlers
                // once, so it stays hidden until a mission is shown.
                if (_miniTaskBar == null)
                {
                    _miniTaskBar = Singleton<sdUICharacter>.Instance.GetTownUI().transform.FindChild("MainCity/left/Slide_Quest/btn_mainquest/MiniTaskBar").gameObject;
                    if (null == _miniTaskBar)
                    {
                        Debug.LogError("MissionPanel:Refresh._miniTaskBar is null");
                        return;
                    }
                    if (_miniTaskBar.activeInHierarchy)
                    {
                        _miniTaskBar.SetActive(false);
                    }

                    UIEventListener.Get(_miniTaskBar.transform.FindChild("MiniTaskGetBtn").gameObject).onClick = OnMiniTaskBarGetBtn;
                    UIEventListener.Get(_miniTaskBar.transform.FindChild("MiniTaskGotoBtn").gameObject).onClick = OnMiniTaskBarGotoBtn;
                }

                // Only the first mission is used. Both branches break, and with no missions the
                // bar keeps its previous state.
                foreach (int missionId in _missionInfos.Keys)
                {
                    MissionInfo missionInfo = _missionInfos[missionId];
                    Mission mission = sdConfDataMgr.Instance().m_missionDB[missionInfo.missionId] as Mission;
                    if (missionInfo.missionId != 19999)
                    {
                        if (!_miniTaskBar.activeInHierarchy)
                        {
                            _miniTaskBar.SetActive(true);
                        }
                        _miniTaskBar.transform.FindChild("Title").GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("5390")) + mission.TaskName + "！";
                        RefreshMiniTaskBarDescription(_miniTaskBar, _conditionCheckInfos[0], missionInfo);
                        _miniTaskBarMissionGotos.Clear();
                        MissionGotoInfo goInfo = new MissionGotoInfo();
                        goInfo.mainTaskID = mission.MainTaskID;
                        goInfo.nextMainTaskID = mission.NextMainTaskID;
                        goInfo.conditionId = mission.c0_Condtion;
                        goInfo.para0 = mission.c0_Para0;
                        goInfo.para1 = mission.c0_Para1;
                        goInfo.para2 = mission.c0_Para2;
                        goInfo.para3 = mission.c0_Para3;

                        goInfo.cd0 = missionInfo.cd00;
                        goInfo.cd1 = missionInfo.cd01;
                        goInfo.cd2 = missionInfo.cd02;

                        _miniTaskBarMissionGotos.Add(_miniTaskBar.transform.FindChild("MiniTaskGotoBtn").gameObject, goInfo);

                        break;
                    }
                    else
                    {
                        if (_miniTaskBar.activeInHierarchy)
                        {
                            _miniTaskBar.SetActive(false);
                        }
                        break;
                    }
                }
            }
        }

        
        // With no missions, the window is not refreshed and keeps whatever it showed last.
        if (_missionInfos.Count <= 0)
        {
            return;
        }

		// Evaluated again here because the first call sits inside the town-UI check. When the town
		// UI is inactive, _conditionCheckInfos would otherwise be stale or empty when
		// RefreshMainTask reads index 0.
		CheckMissionFinished();
		RefreshMainTask();
    } 
    
    // Update is called once per frame
    void Update()
    {
        // Throttles refreshes to about one per second. For example, if the last run was at 10.2, a
        // frame at 10.9 skips and a frame at 11.2 runs.
        if (Time.time - _lastTime < 1.0f)
        {
            return;
        }
        _lastTime = Time.time;
        Refresh();
    }

    void OnDestory()
    {
    }

    public void Init() 
    {         
    }

    /// <summary>
    /// Bound to both the close button and the grey background, so clicking outside the window
    /// closes it too.
    /// </summary>
    void OnCloseBtn(GameObject go)
    {
        ClosePanel();
    }
    
    /// <summary>
    /// Does nothing while the guild view window is open. Otherwise it marks the window open, resets
    /// all mission widgets to hidden, destroys the previous button clones, and sets _currMissionId
    /// to 0. The Refresh that follows then rebuilds the window for the first mission straight away,
    /// without waiting for the throttle.
    /// </summary>
    public void OpenPanel()
    {
        if (Singleton<sdUICharacter>.Instance != null)
        {
            if (Singleton<sdUICharacter>.Instance.GuildViewWndIsOpen())
            {
                return;
            }
        }

        _bWndOpen = true;

        if (m_goWndRoot != null)
        {
            ShowMissionContent();

            _currMissionId = 0;

            if (m_goWndRoot.transform.FindChild("Mission/NpcRoot").childCount > 0)
            {
                Transform trans = m_goWndRoot.transform.FindChild("Mission/NpcRoot");
                foreach (Transform t in trans)
                {
                    t.gameObject.SetActive(false);
                }
            }
            m_goWndRoot.transform.FindChild("Mission/Content/Title/Text").gameObject.SetActive(false);
            m_goWndRoot.transform.FindChild("Mission/Content/Center/Stage/StageLabel").gameObject.SetActive(false);
            m_goWndRoot.transform.FindChild("Mission/Content/Center/QuestBrief").gameObject.SetActive(false);
			m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe").gameObject.SetActive(false);
			if (m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot").childCount > 0)
			{
				Transform trans = m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot");
				foreach (Transform t in trans)
				{
					Destroy(t.gameObject);
				}
			}

            m_goWndRoot.transform.FindChild("Mission/Content/Title/Text").gameObject.SetActive(false);
            m_goWndRoot.transform.FindChild("Mission/Content/Center/Stage/StageLabel").gameObject.SetActive(false);
            m_goWndRoot.transform.FindChild("Mission/Content/Center/QuestBrief").gameObject.SetActive(false);
            m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe").gameObject.SetActive(false);
            if (m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot").childCount > 0)
            {
                Transform trans = m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot");
                foreach (Transform t in trans)
                {
                    Destroy(t.gameObject);
                }
            }

            _lastTime = 0;
            Refresh();
            
        }
    }

    public void SetGoWndRoot(GameObject _obj)
    {
        m_goWndRoot = _obj;
    }

    /// <summary>
    /// Switches to the main mission content and hides the random-mission content, but only when
    /// both children exist.
    /// </summary>
    private void ShowMissionContent()
    {
        Transform mission = m_goWndRoot.transform.FindChild("Mission");
        Transform randomMission = m_goWndRoot.transform.FindChild("RandomMission");
        if (mission != null && randomMission != null)
        {
            randomMission.gameObject.SetActive(false);
            mission.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Click handler for the cloned Get button. A disabled button, as left by GetTaskRewardReq, is
    /// ignored. It closes the window and starts the finish path, which walks to the NPC, plays the
    /// finish dialogue and then requests the reward.
    /// </summary>
    void OnGetBtn(GameObject go)
    {
        if (go.GetComponent<UIButton>().enabled == false)
            return;
        //如果是对话，则播放对话逻辑
        ClosePanelImm();
        ShowDialogue(_currMissionId, false);
    }

    /// <summary>
    /// Resource-load callback. It always hides the small loading UI first. It ignores a null object
    /// or a load not tagged "MissionPanel". Otherwise it instantiates the window under the UI
    /// camera, inactive and at unit scale and origin, wires the close handlers, and calls
    /// OpenPanel.
    /// </summary>
    public void OnPanelLoaded(ResLoadParams param, UnityEngine.Object obj)
    {
        sdUILoading.ActiveSmallLoadingUI(false, 10f);

        if (obj == null)
        {
            return;
        }

        if (param.info != "MissionPanel")
        {
            return;
        }

        m_goWndRoot = GameObject.Instantiate(obj) as GameObject;
        m_goWndRoot.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
        m_goWndRoot.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        m_goWndRoot.transform.localPosition = new Vector3(0, 0, 0);
        m_goWndRoot.SetActive(false);

        _closeBtn = m_goWndRoot.transform.FindChild("MainFrame/btn_Close").GetComponent<UIButton>();
        UIEventListener.Get(_closeBtn.gameObject).onClick = OnCloseBtn;

        GameObject bgGrey = m_goWndRoot.transform.FindChild("bg_grey").gameObject;
        UIEventListener.Get(bgGrey).onClick = OnCloseBtn;
        OpenPanel();
    }

    public bool IsOpen()
    {
        return _bWndOpen;
    }

    /// <summary>
    /// Clears the open flag and hides the quest menu through UIMgr. It does nothing when no window
    /// root exists.
    /// </summary>
    public void ClosePanel()
    {
        if (m_goWndRoot == null)
        {
            return;
        }

        _bWndOpen = false;
        UIMgr.Hide(eUI.QUEST_MENU);
    }

    /// <summary>
    /// Same body as ClosePanel. The Goto and Get handlers call this variant before the dialogue
    /// flow starts.
    /// </summary>
    public void ClosePanelImm()
    {
        if (m_goWndRoot == null)
        {
            return;
        }

        _bWndOpen = false;
        UIMgr.Hide(eUI.QUEST_MENU);
    }

    /// <summary>
    /// Only the first entry of _missionInfos is evaluated, because the loop returns on its first
    /// pass. Afterwards _conditionCheckInfos holds exactly three fresh entries, one per condition
    /// slot, or none with no mission. A slot whose condition id is 0 counts as passed, so a mission
    /// with one real condition depends on that one alone.
    /// </summary>
    public bool CheckMissionFinished()
    {
        _conditionCheckInfos.Clear();
        if (_missionInfos.Count <= 0)
        {
            return false;
        }

        // One result object per slot. Each CheckCondition call writes into its own object through
        // ref, and all three are added in slot order, so index 0 is always slot 0.
        ConditionCheckInfo c0 = new ConditionCheckInfo();
        ConditionCheckInfo c1 = new ConditionCheckInfo();
        ConditionCheckInfo c2 = new ConditionCheckInfo();

        foreach (int missionId in _missionInfos.Keys)
        {
            MissionInfo info = _missionInfos[missionId];

            Mission mission = sdConfDataMgr.Instance().m_missionDB[info.missionId] as Mission;
            bool bC0 = false;
            bool bC1 = false;
            bool bC2 = false;

            // Each slot receives its own counter triple. For example, slot 1 reads cd10, cd11 and
            // cd12.
            if (CheckCondition(mission.c0_Condtion, mission.c0_Para0, mission.c0_Para1, mission.c0_Para2,
                mission.c0_Para3, mission.TaskDecription0, info.cd00, info.cd01, info.cd02, ref c0))
            {
                bC0 = true;
            }

            if (CheckCondition(mission.c1_Condtion, mission.c1_Para0, mission.c1_Para1, mission.c1_Para2,
                mission.c1_Para3, mission.TaskDecription1, info.cd10, info.cd11, info.cd12, ref c1))
            {
                bC1 = true;
            }

            if (CheckCondition(mission.c2_Condtion, mission.c2_Para0, mission.c2_Para1, mission.c2_Para2,
                mission.c2_Para3, mission.TaskDecription2, info.cd20, info.cd21, info.cd22, ref c2))
            {
                bC2 = true;
            }
            _conditionCheckInfos.Add(c0);
            _conditionCheckInfos.Add(c1);
            _conditionCheckInfos.Add(c2);

            // The mission counts as finished only when all three slots return true. For example, a
            // passing RoleLevel slot 0 with slots 1 and 2 unused gives true.
            if (bC0 && bC1 && bC2)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        return false;
    }
}
