/*
 * Runs a random-quest panel. It takes server notifications about the player's main task, keeps
 * that task's progress counters, and checks up to three configured conditions against the current
 * game state. The results are shown in a popup window and in a mini task bar in the town UI.
 * Server handlers update m_missionInfos and then call Refresh, which runs CheckMissionFinished to
 * fill _conditionCheckInfos; RefreshMainTask and the mini bar then read the first entry of that
 * list. Goto and Get buttons walk the character to the task NPC through ShowDialogue, play a
 * dialogue, and then open the matching screen (MissionGoto) or request the reward. When no task is
 * held, OpenPanel and OpenPanel_real decide whether a new random task may be requested, based on
 * level, daily count and the cost row that Refresh caches in m_QuestCost.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using static CliProto;
using static HeaderProto;
/// <summary>
/// 任务界面.
/// </summary>
public class BreakoutMissionPanel : Singleton<BreakoutMissionPanel>
{


    /// <summary>
    /// Root of the instantiated popup. OnPanelLoaded or SetGoWndRoot assigns it. Most window
    /// methods look up children under fixed paths below it and return early or skip UI work while
    /// it is null.
    /// </summary>
    public GameObject m_goWndRoot = null;

    /// <summary>
    /// Set in OpenPanel_real when the window is shown, cleared by ClosePanel and ClosePanelImm, and
    /// reported by IsOpen.
    /// </summary>
    private bool _bWndOpen = false;  //窗口开启标志

    private UIButton _closeBtn;      //关闭按钮

    // for mini task bar
    GameObject _miniTaskBar;
    /// <summary>
    /// Snapshot of one task's first condition (id and four parameters) plus its first three
    /// progress counters. MissionGoto reads it to decide which screen to open. dialogFinish tracks
    /// whether the task's lead dialogue has ended.
    /// </summary>
    public class MissionGotoInfo
    {
        public int conditionId;
        public int mainTaskID;
        public int nextMainTaskID;
        public int para0;
        public int para1;
        public int para2;
        public int para3;

        public int cd0;
        public int cd1;
        public int cd2;

        public bool dialogFinish = true;
    }
    /// <summary>
    /// Returned unchanged by Get_SortNum; nothing in this class modifies it.
    /// </summary>
    private int missionSort_Num = 2;




    /// <summary>
    /// Mission id waiting for a start or finish dialogue to end. The Task*_MoveEndCB methods write
    /// it and the *_DialogueEndCB handlers read it, so a second dialogue started before the first
    /// ends replaces the id the first handler will use.
    /// </summary>
    private int m_missionID = 0;
    //unlock system
    public int unLockId = 0;
    /// <summary>
    /// Keyed by mission id. RefreshMainTask clears it and adds the current mission, so it holds at
    /// most the one task shown in the window. MissionGoto returns without action for ids missing
    /// here.
    /// </summary>
    public Dictionary<int, MissionGotoInfo> _missionGotos = new Dictionary<int, MissionGotoInfo>();
    /// <summary>
    /// Keyed by the mini bar's Goto button object. Refresh clears it and stores the shown task's
    /// first-condition snapshot under that button.
    /// </summary>
    Dictionary<GameObject, MissionGotoInfo> _miniTaskBarMissionGotos = new Dictionary<GameObject, MissionGotoInfo>();

    /// <summary>
    /// The lead-dialogue id, mission id and end flag below are written together in OnGetItemFinish.
    /// NotifyDialogueEnd consumes them, and RefreshMainTask copies the end flag into the task's
    /// MissionGotoInfo.
    /// </summary>
    public int m_LeadDialogueMissionID = 0; //引导对话任务ID
    public bool m_bLeadDialougeEnd = false;  //引导对话结束标志
    public int m_LeadDialougeID = 0;       //引导对话ID

    /// <summary>
    /// True while a task is held. It stops OpenPanel and OpenPanel_real from requesting another
    /// random task, and it is reset when the task is removed or the data is cleared.
    /// </summary>
    public bool m_isPlayQuest = false;      //是否开始任务标识
    
    /// <summary>
    /// Cost row for the next random task. Refresh sets it from the cleared-task count while no task
    /// is held. OpenPanel, OnYesBtnClicked and CheckEnoughMoney read it, so those need a Refresh to
    /// have run first.
    /// </summary>
    RandomQuestCost m_QuestCost = null;     //开始任务需消耗货币表

    public TweenRotation m_tweenRotation = null;
    public TweenColor m_tweenColor = null;

    public GameObject m_effectQuestGet = null;
    public GameObject m_btnBreakout = null;

    /// <summary>
    /// Server-side progress for one task. Counter cdXY is counter Y of condition X:
    /// CheckMissionFinished passes cd00..cd02 to condition 0, cd10..cd12 to condition 1 and
    /// cd20..cd22 to condition 2.
    /// </summary>
    public class MissionInfo
    {
        public MissionInfo()
        {
            isActive = false;
            missionId = cd00 = cd01 = cd02 = cd10 = cd11 = cd12 = cd20 = cd21 = cd22 = 0;
        }

        public int missionId;
        public bool isActive;

        public int cd00;
        public int cd01;
        public int cd02;

        public int cd10;
        public int cd11;
        public int cd12;

        public int cd20;
        public int cd21;
        public int cd22;
    }

    /// <summary>
    /// Tasks currently held, keyed by mission id. MainTaskListNotify empties it before adding,
    /// while OnGetItemFinish adds to it. Refresh, RefreshMainTask and CheckMissionFinished act on
    /// the first entry the enumeration yields.
    /// </summary>
    Dictionary<int, MissionInfo> m_missionInfos = new Dictionary<int, MissionInfo>();
    /// <summary>
    /// Result of one condition check. exist is set once a known condition id is handled, pass tells
    /// whether it is met, descText is the label text with progress appended, and isBoss is copied
    /// from the task row in RefreshMainTask.
    /// </summary>
    public class ConditionCheckInfo
    {
        public bool exist = false;
        public bool pass = false;
        public string descText;
        public int isBoss = 0;
    }
    /// <summary>
    /// After CheckMissionFinished it holds either nothing (no task) or three entries, one per
    /// condition slot in order. RefreshMainTask and Refresh index entry 0 directly, so they must
    /// run after a check that found a task.
    /// </summary>
    public List<ConditionCheckInfo> _conditionCheckInfos = new List<ConditionCheckInfo>();
    public int GetMissionCount() { return m_missionInfos.Count; }

    /// <summary>
    /// Draw-result effect object and its child card. SetRandomQuestAnimaion looks them up, and
    /// Update hides the effect after about one second whenever m_AniFlag is set.
    /// </summary>
    GameObject m_DrawResult = null;
    GameObject m_onecard = null;
    float m_AniTime = 0f;
    bool m_AniFlag = false;

    /// <summary>
    /// 响应通知对话结束
    /// </summary>
    /// <param name="dialogueID"></param>
    public void NotifyDialogueEnd(int dialogueID)
    {
        // Only the dialogue recorded as the current lead dialogue is handled; notifications for
        // other dialogue ids are ignored.
        if (m_LeadDialougeID == dialogueID)
        {
            if (_missionGotos.ContainsKey(m_LeadDialogueMissionID))
            {
                _missionGotos[m_LeadDialogueMissionID].dialogFinish = true;
            }
            // Setting the id to -1 means a repeated end notification for the same dialogue does
            // not match again, so the next NPC dialogue is started once.
            m_LeadDialougeID = -1;
            m_bLeadDialougeEnd = true;
            MoveToNextDiaolgueNpc(m_LeadDialogueMissionID);
        }
    }

    /// <summary>
    ///获取排序 
    /// </summary>
    /// <returns></returns>
    public int Get_SortNum()
    {
        return missionSort_Num;
    }

    public bool isEmptyQuest_Slot()
    {
        // True only when the held tasks, both goto maps and the condition-check list are all
        // empty.
        if (m_missionInfos.Count == 0 && _missionGotos.Count == 0 && _miniTaskBarMissionGotos.Count == 0 &&
            _conditionCheckInfos.Count == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 清除数据
    /// </summary>
    public void ClearData()
    {
        // Resets the current id to 0 so the next RefreshMainTask rebuilds the window for whatever
        // task arrives. The condition list is left as it is; CheckMissionFinished clears it on its
        // next call.
        _currMissionId = 0;				
        m_missionInfos.Clear();
        _missionGotos.Clear();
        m_isPlayQuest = false;

        _miniTaskBarMissionGotos.Clear();

        ClearTaskBar();
    }

    //任务被移除通知
    public void RemoveMainTaskNotify(SC_REMOVE_MAIN_TASK_NTF netMsg)
    {
        // Acts only when the removed task is both held and the one currently shown. Otherwise the
        // method just clears the mini bar.
        if (m_missionInfos.ContainsKey(netMsg.m_MainTaskID)
            && netMsg.m_MainTaskID == _currMissionId)
        {
            Mission db = sdConfDataMgr.Instance().m_missionDB[_currMissionId] as Mission;

            if (db == null)
                return;

            // A completion flag of 1 shows the first two reward items from the config row and
            // increments the global count of finished random tasks. That count feeds the daily
            // limit checks in OpenPanel and the cost lookup in Refresh.
            if (netMsg.m_IsComplete == 1)
            {
                // 任务奖励获得tips
                Singleton<GetItemTips>.Instance.Init(
                    string.Format(EyeLocale.GetLocalText("5310")), 
                    new GetItemTips.ItemInfo[]{
                        new GetItemTips.ItemInfo(db.r0_ItemID, db.r0_Count), 
                        new GetItemTips.ItemInfo(db.r1_ItemID, db.r1_Count)}, 2, 0.3f, null, 0);
                Singleton<GetItemTips>.Instance.OpenPanel();

                EyeGlobal.m_CompleteRandomTaskCount++;
            }
            // Removes the per-mission Get, Goto and give-up buttons that RefreshMainTask created.
            // FindChild must find them, so this depends on RefreshMainTask having built them for
            // _currMissionId.
            if (m_goWndRoot != null)
            {
                //1.将按钮删除
                Object.Destroy(m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/GetBtn" + _currMissionId.ToString()).gameObject);

                Object.Destroy(m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/GotoBtn" + _currMissionId.ToString()).gameObject);

                Object.Destroy(m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/giveupBtn" + _currMissionId.ToString()).gameObject);

            }

            // All held tasks are dropped, not just the removed one. With _currMissionId at 0 and
            // m_isPlayQuest false, the next OpenPanel may request a new random task.
            m_missionInfos.Clear();
            _currMissionId = 0;

            m_isPlayQuest = false;
        }

        ClearTaskBar();
    }

    //主线任务信息通知
    public void MainTaskInfoNotify(SC_MAIN_TASK_INFO_NTF netMsg)
    {
        // Only the first counter of the first condition is updated from the message; the other
        // eight counters keep their previous values.
        if (m_missionInfos.ContainsKey(netMsg.m_MainTasksInfo.m_MainTaskID))
        {
            m_missionInfos[netMsg.m_MainTasksInfo.m_MainTaskID].cd00 = netMsg.m_MainTasksInfo.m_CD00;
        }

        // tween enable false
        ClearTween();
        // refresh main task
        Refresh();
        // fx_active
        ActiveEffect();
    }

    /// <summary>
    /// 添加主线任务通知
    /// </summary>
    /// <param name="_netMsg"></param>
    public void GetMainTaskNotify(SC_GET_MAIN_TASK_NTF _netMsg)
    {
        // Duplicate notifications for a task already held are ignored before any state changes.
        Debug.Log("GetMainTaskNotify task id = " + _netMsg.m_MainTaskID);

        if (m_missionInfos.ContainsKey(_netMsg.m_MainTaskID))
            return;

        // Setting the flag before OpenPanel_real makes that method skip its new-task request
        // branch and open the window with the task content instead.
        m_isPlayQuest = true;
        OnGetItemFinish(_netMsg);

        // tween enable false
        ClearTween();
        // refresh main task
        Refresh();
        // fx_active
        ActiveEffect();
        // show quest content
        ShowMissionContent();
        // open quest panel
        OpenPanel_real();
    }

    /// <summary>
    /// 客户端拾取物品成功后收到的添加主线任务处理
    /// </summary>
    /// <param name="_received_MainTask"></param>
    private void OnGetItemFinish(SC_GET_MAIN_TASK_NTF _received_MainTask)
    {
        // Null or already-held tasks only clear the mini bar. Otherwise a fresh MissionInfo with
        // zeroed counters is stored, and either a lead dialogue starts or, when the row has none,
        // the next NPC dialogue is attempted right away.
        if (_received_MainTask == null)
        {
            ClearTaskBar();
            return;
        }

        if (m_missionInfos.ContainsKey(_received_MainTask.m_MainTaskID))
        {
            ClearTaskBar();
            return;
        }

        MissionInfo missionInfo = new MissionInfo();

        missionInfo.missionId = _received_MainTask.m_MainTaskID;
        // The row lookup below is a Hashtable index cast with as, so an id missing from
        // m_missionDB gives a null row before leadDialogue is read.
        m_missionInfos.Add(_received_MainTask.m_MainTaskID, missionInfo);

        Mission db = sdConfDataMgr.Instance().m_missionDB[_received_MainTask.m_MainTaskID] as Mission;

        bool bFindLeadDialogue = false;
        // A nonzero leadDialogue starts a movie dialogue. The main character gets the idle debuff
        // state here, and OnLoadDialogue removes it once the dialogue has loaded.
        if (db.leadDialogue != 0)
        {
            sdMovieDialogue dg = sdGameLevel.instance.AddMovieDialogue();
            if (dg != null)
            {
                bFindLeadDialogue = true;

                //为了防止人物不动了等对话完毕，加这句，跟训练所里相同
                sdGlobalDatabase.Instance.mainChar.AddDebuffState(ECreatureActionState.CREATURE_ACTION_STATE_IDLE);

                // The handler unsubscribes itself when it runs, so it fires for this one load.
                dg.OnLoadDialogue += OnLoadDialogue;
                dg.SetMovieInfo(db.leadDialogue, false, true, Vector3.one, Vector3.zero);
            }

        }
        else
        {
            //没有对话的任务
            MoveToNextDiaolgueNpc(_received_MainTask.m_MainTaskID);
        }

        // Both branches record the mission and dialogue ids. The end flag is false only when a
        // dialogue was actually started, so NotifyDialogueEnd later sets it to true for that
        // dialogue id.
        if (bFindLeadDialogue)
        {
            m_LeadDialogueMissionID = _received_MainTask.m_MainTaskID;
            m_LeadDialougeID = db.leadDialogue;
            m_bLeadDialougeEnd = false;
        }
        else
        {
            m_LeadDialogueMissionID = _received_MainTask.m_MainTaskID;
            m_LeadDialougeID = db.leadDialogue;
            m_bLeadDialougeEnd = true;
        }

        // 同步更新
        if (_missionGotos.ContainsKey(_received_MainTask.m_MainTaskID))
        {
            // Keeps an already-built goto entry consistent with the new dialogue state.
            // RefreshMainTask applies the same flag when it builds the entry later.
            _missionGotos[_received_MainTask.m_MainTaskID].dialogFinish = m_bLeadDialougeEnd;
        }

        // When unLockId equals _currMissionId, the system-unlock manager is asked to check its
        // locks.
        if (unLockId == _currMissionId)
        {
            Singleton<sdSystemMgr>.Instance.CheckSystemLock();
        }
    }

    /// <summary>
    /// 新手引导面板激活时，任务，不去找下一个对话NPC
    /// 由于前边任务对话结束引起的后面的任务对话的出现,这里取消引导状态下对话检测
    /// </summary>
    /// <param name="missionID"></param>
    private void MoveToNextDiaolgueNpc(int missionID)
    {
        //如果有新手引导面板时，所有对话
        sdGuideDialogue guideDialogue = sdGameLevel.instance.gameObject.GetComponent<sdGuideDialogue>();
        // Every guard below returns without starting a dialogue: an active guide dialogue, a fight
        // UI whose Set child exists but is hidden, a visible mask panel, the small loading screen,
        // or a guide operation in progress.
        if (guideDialogue != null && guideDialogue.gameObject != null
            && guideDialogue.gameObject.activeInHierarchy)
        {
            return;
        }


        //设置面板激活时，对话过程中，面板先激活，对话后出
        GameObject fightUI = Singleton<sdUICharacter>.Instance.GetFightUi();
        // The Set child must exist for this guard to apply; a fight UI without it does not block
        // the dialogue.
        if (fightUI != null && fightUI.transform.FindChild("Set") != null
            && !fightUI.transform.FindChild("Set").gameObject.activeInHierarchy)
        {
            return;
        }

        if (Singleton<sdUICharacter>.Instance.maskPanel != null
            && Singleton<sdUICharacter>.Instance.maskPanel.gameObject.activeSelf)
        {
            return;
        }

        if (sdUILoading.IsSmallLoadingUIActive())
        {
            return;
        }

        if (Singleton<sdGuideMgr>.Instance.isOperation)
        {
            return;
        }

        // CheckMissionFinished is run here for its result and also refills _conditionCheckInfos. A
        // finished task plays its finish dialogue and an unfinished one its start dialogue, and
        // only when the matching id is nonzero.
        if (m_missionInfos.ContainsKey(missionID))
        {
            bool bFinished = CheckMissionFinished();

            Hashtable missionTable = sdConfDataMgr.Instance().m_missionDB;
            if (missionTable.ContainsKey(missionID))
            {
                Mission db = missionTable[missionID] as Mission;

                if (bFinished)
                {
                    if (db.finishDialogue != 0)
                    {
                        ShowDialogue(missionID, false);
                    }
                }
                else
                {
                    if (db.startDialogue != 0)
                    {
                        ShowDialogue(missionID, true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fetches the movie dialogue through AddMovieDialogue, unsubscribes this handler and lifts the
    /// idle debuff that OnGetItemFinish put on the main character.
    /// </summary>
    private void OnLoadDialogue()
    {
        sdMovieDialogue dg = sdGameLevel.instance.AddMovieDialogue();

        if (dg != null)
        {
            dg.OnLoadDialogue -= OnLoadDialogue;

            //为了防止人物不动了等对话完毕，去除
            sdGlobalDatabase.Instance.mainChar.RemoveDebuffState(ECreatureActionState.CREATURE_ACTION_STATE_IDLE);
        }
    }

    /// <summary>
    /// 主线任务列表通知
    /// </summary>
    /// <param name="mainTaskInfo"></param>
    public void MainTaskListNotify(SSimpleMainTaskInfo mainTaskInfo)
    {
        //序加载新任务前先清空原来数据
        m_missionInfos.Clear();
        // Because the dictionary was just cleared, the ContainsKey check below cannot match here.
        // The notify replaces any held task with the listed one, and its first counter comes from
        // the message.
        MissionInfo missionInfo = new MissionInfo();
        Mission db = sdConfDataMgr.Instance().m_missionDB[mainTaskInfo.m_MainTaskID] as Mission;
        if (m_missionInfos.ContainsKey(mainTaskInfo.m_MainTaskID))
        {
            return;
        }
        
        m_isPlayQuest = true;
        missionInfo.missionId = mainTaskInfo.m_MainTaskID;
        missionInfo.cd00 = mainTaskInfo.m_CD00;
        m_missionInfos.Add(mainTaskInfo.m_MainTaskID, missionInfo);
    }


    /// <summary>
    /// 刷新任务描述
    /// </summary>
    /// <param name="_go_root"></param>
    /// <param name="text"></param>
    /// <param name="pass"></param>
    /// <param name="missionId"></param>
    private void RefreshMissionDescription(GameObject _go_root, string text, bool pass, int missionId)
    {

        // Sets the label text, then shows Get when the condition passed, or Goto plus give-up when
        // it did not. The give-up button is optional; Get and Goto must exist under BtnRoot with
        // the mission id suffix.
        Transform giveupTrans = m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/giveupBtn" + missionId.ToString());
        if (pass)
        {
            _go_root.GetComponent<UILabel>().text = text;
            m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/GetBtn" + missionId.ToString()).gameObject.SetActive(true);
            m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/GotoBtn" + missionId.ToString()).gameObject.SetActive(false);

            if (giveupTrans)
            {
                giveupTrans.gameObject.SetActive(false);
            }
        }
        else
        {
            _go_root.GetComponent<UILabel>().text = text;
            m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/GetBtn" + missionId.ToString()).gameObject.SetActive(false);
            m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot/GotoBtn" + missionId.ToString()).gameObject.SetActive(true);

            if (giveupTrans)
            {
                giveupTrans.gameObject.SetActive(true);
            }
        }

    }
    /// <summary>
    /// 刷新任务描述
    /// </summary>
    /// <param name="root"></param>
    /// <param name="conditionCheckInfo"></param>
    /// <param name="missionId"></param>
    private void RefreshMissionDescription(GameObject root, ConditionCheckInfo conditionCheckInfo, int missionId)
    {
        // Shows the label object before delegating, because OpenPanel_real hides StageLabel when
        // it resets the window.
        root.SetActive(true);
        RefreshMissionDescription(root, conditionCheckInfo.descText, conditionCheckInfo.pass, missionId);
    }

    public void MissionGoto(int missionID)
    {
        // Opens the screen that matches the current task's first condition id, using the snapshot
        // RefreshMainTask stored. Ids without a case (and case 18, 20 and default) do nothing.
        if (!_missionGotos.ContainsKey(missionID))
        {
            return;
        }
        int conditionId = _missionGotos[missionID].conditionId;
        if (conditionId == 0)
        {
            return;
        }
        switch (conditionId)
        {
            // Refreshes level progress and opens the preparation screen for the level that
            // GetLevelProgress(0) returns.
            case 1:
                sdWorldMapPath.UpdateLevelProgress();
                {
                    int level = 0;
                    level = sdWorldMapPath.GetLevelProgress(0);
                    Singleton<sdUICharacter>.Instance.ShowLevelPrepare(level);
                }
                break;
            case 2:
                Singleton<sdUICharacter>.Instance.ShowSkillWnd();
                break;
            // para0 is a full level id. An invalid level shows a message and breaks out of the
            // switch instead of opening preparation.
            case 3:
                {
                    sdWorldMapPath.UpdateLevelProgress();
                    int fbid = _missionGotos[missionID].para0;
                    int subid = fbid % 10;

                    if (!sdWorldMapPath.IsLevelValid(fbid))
                    {
                        Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("5312")), null, false);
                        break;
                    }

                    Singleton<sdUICharacter>.Instance.ShowLevelPrepare(fbid);
                }
                break;
            case 4:
                {
                    int chapterID = _missionGotos[missionID].para0;
                    int levelID = _missionGotos[missionID].para1;
                    if (chapterID == 0)
                    {
                        sdWorldMapPath.UpdateLevelProgress();

                        int fbid = sdWorldMapPath.GetLevelProgress(levelID - 1);
                        Singleton<sdUICharacter>.Instance.ShowLevelPrepare(fbid);
                    }
                    else
                    {
                        // Builds a level id from a 1-based chapter and level. For chapter 5 and
                        // level 3: (5-1)/4+1=2, times 10 is 20, plus (5-1)%4+1=1 gives 21, times
                        // 1000 is 21000, plus 10+3 gives 21013. Chapter 1 with level 2 gives
                        // 11012.
                        int fbid = ((((chapterID - 1) / 4) + 1) * 10 + (chapterID - 1) % 4 + 1) * 1000 + 10 + levelID;
                        if (!sdWorldMapPath.IsLevelValid(fbid))
                        {
                            Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("5315")), null, false);
                            break;
                        }

                        Singleton<sdUICharacter>.Instance.ShowLevelPrepare(fbid);
                    }
                }
                break;
            case 5:
            case 12:
                Singleton<sdUICharacter>.Instance.ShowRoleWnd(false);
                break;
            case 6:
                Singleton<sdUICharacter>.Instance.ShowRoleWndGem();
                break;
            case 7:
                Singleton<sdUIPetControl>.Instance.ActivePetGrowPnl(0, 3);
                break;
            case 8:
                Singleton<sdUIPetControl>.Instance.ActivePetGrowPnl(0, 3);
                break;
            case 9:
            case 10:
                UIMgr.Show(eUI.FRIEND, null);
                break;
            case 11:
            case 13:
                {
                    // Below level 12 a message is shown. Otherwise the PVP main window opens, a
                    // pending match request is sent once and its flag cleared, and the player's
                    // PVP data is requested.
                    if (Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level < 12)
                    {
                        Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("5320")), null, false);
                        break;
                    }
                    else
                    {
                        Singleton<sdUICharacter>.Instance.ShowPVPMain(true);
                        if (Singleton<sdPVPManager>.Instance.m_bRequestMatch == true)
                        {
                            sdPVPMsg.Send_CSID_GET_PVP_MATCH_REQ();
                            Singleton<sdPVPManager>.Instance.m_bRequestMatch = false;
                        }
                        sdPVPMsg.Send_CSID_SELF_PVP_PRO_REQ();
                    }
                }
                break;
            case 14:
                {
                    Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.TAB_NAME_CHARGE);
                }
                break;
            case 15:
                Singleton<sdUICharacter>.Instance.ShowSkillWnd();
                break;
            case 16:
                Singleton<sdUICharacter>.Instance.ShowWorldHero(true);
                break;
            case 17:
                Singleton<ChaosEnterPanel>.Instance.OpenPanel();
                break;
            case 18:
                break;
            case 39:
                {
                    Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.TAB_NAME_MALL);
                }
                break;
            case 19:
            case 40:

                // With para0 equal to 1, the stamina purchase panel opens unless EP is already at
                // or above its maximum; any other para0 opens the gold-finger panel.
                if (_missionGotos[missionID].para0 == 1)
                {
                    sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
                    if (mainChar != null)
                    {
                        sdPlayerProperty playerProperty = (sdPlayerProperty)Singleton<sdGlobalDatabase>.Instance.mainChar.Property;
                        int ep = playerProperty.EP;
                        int MaxEp = (int)playerProperty.MaxEP;
                        if (ep >= MaxEp)
                        {
                            Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("5314")), null, false);
                            break;
                        }
                    }
                    Singleton<BuyActionPanel>.Instance.OpenPanel();
                }
                else
                {
                    Singleton<GoldFingerPanel>.Instance.OpenPanel();
                }
                break;
            case 20:
                break;
            case 25:
                Singleton<sdUICharacter>.Instance.ShowPTWnd(true, eActivityType.eAT_MD);
                sdActGameMsg.Send_CSID_GET_MD_BASEINFO_REQ();
                break;
            case 26:
                Singleton<sdUICharacter>.Instance.ShowPTWnd(true, eActivityType.eAT_PT);
                sdActGameMsg.Send_CSID_GET_PT_BASEINFO_REQ();
                break;
            case 27:
                Singleton<sdUICharacter>.Instance.ShowPTWnd(true, eActivityType.eAT_FD);
                sdActGameMsg.Send_CSID_GET_FD_BASEINFO_REQ();
                break;
            case 28:
                Singleton<sdUIFmTowerControl>.Instance.ActiveFmTowerWnd(null, -1);
                break;
            case 29:
                Singleton<sdUIFmTowerControl>.Instance.ActiveFmTowerWnd(null, -1);
                break;
            case 30:
                Singleton<sdUICharacter>.Instance.ShowRoleWnd(false);
                break;
            case 31:
                // The guild cases share a rule: a nonzero guild DBID opens the guild window and
                // the matching sub-window, and zero shows a yellow message line instead.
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
            case 32:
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
            case 33:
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
            case 34:
                Singleton<sdUISpellControl>.Instance.ActiveSpellWnd(null);
                break;
            case 35:
                Singleton<sdUICharacter>.Instance.ShowTeamCopyWnd(eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTMODE);
                break;
            case 36:
                // A nested choice on para0: 1 repeats the level-gated PVP path, 2 opens the world
                // hero screen, 3 opens the chaos panel, and other values do nothing.
                switch (_missionGotos[missionID].para0)
                {
                    case 1:
                        if (Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level < 12)
                        {
                            Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("5313")), null, false);
                            break;
                        }
                        else
                        {
                            Singleton<sdUICharacter>.Instance.ShowPVPMain(true);
                            if (Singleton<sdPVPManager>.Instance.m_bRequestMatch == true)
                            {
                                sdPVPMsg.Send_CSID_GET_PVP_MATCH_REQ();
                                Singleton<sdPVPManager>.Instance.m_bRequestMatch = false;
                            }
                            sdPVPMsg.Send_CSID_SELF_PVP_PRO_REQ();
                        }
                        break;
                    case 2:
                        Singleton<sdUICharacter>.Instance.ShowWorldHero(true);
                        break;
                    case 3:
                        Singleton<ChaosEnterPanel>.Instance.OpenPanel();
                        break;
                    default:
                        break;
                }
                break;
            case 37:
                Singleton<sdUICharacter>.Instance.ShowMsgLine(
                    string.Format(EyeLocale.GetLocalText("5739")), Color.yellow, 0, false);
                break;
            // 处理没有限制条件的对话
            default:
                break;
        }
    }

    //放弃任务
    private void OnMissionGiveup(GameObject go)
    {
        // Asks for confirmation first. Only the Yes callback sends the removal request.
        string addInfoText = EyeLocale.GetLocalText("6037");

        Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(addInfoText, OnMissionGiveup_Yes, null, 0, -710);
    }

    private void OnMissionGiveup_Yes()
    {
        // The request carries _currMissionId, the task currently built into the window.
        Send_CS_REMOVE_TASK_REQ();
        ClosePanel();
    }

    private void OnMissionGoto(GameObject go)
    {
        // GetTaskRewardReq and similar code disable UIButton to block repeat clicks, so a disabled
        // button is ignored here.
        if (go.GetComponent<UIButton>().enabled == false)
        {
            return;
        }
        ClosePanelImm();
        string missionId = go.name;
        // The clone was named GotoBtn plus the mission id, and the prefix is 7 characters long, so
        // GotoBtn1203 parses to 1203. A name that is not prefix plus digits makes int.Parse throw.
        missionId = missionId.Substring(7);
        int cbid = int.Parse(missionId);
        ShowDialogue(cbid, true);
    }

    /// <summary>
    /// Id of the task whose content and buttons are currently built. RefreshMainTask rebuilds only
    /// when the held task differs from it, and OpenPanel_real resets it to 0 to force a rebuild.
    /// </summary>
    private int _currMissionId = 0;
    /// <summary>
    /// Time.time of the last throttled Refresh in Update. Setting it to 0 makes the next Update
    /// refresh at once.
    /// </summary>
    private float _lastTime = 0;

    private Transform _redpoint1;
    private Transform _redpoint2;

    private void ShowDialogue(int misssionID, bool bStart)
    {
        // Picks the start or finish dialogue for the task. If the dialogue's NPC exists in the
        // scene and is farther than 2 units away, auto-movement is started with a callback and the
        // method returns. In every other case where the task row exists, the callback runs at
        // once.
        Hashtable missionTable = sdConfDataMgr.Instance().m_missionDB;
        if (missionTable.ContainsKey(misssionID))
        {
            Mission db = missionTable[misssionID] as Mission;

            int topiesID = bStart ? db.startDialogue : db.finishDialogue;
            if (topiesID != 0)
            {
                Hashtable movieTable = sdConfDataMgr.Instance().m_Movie;
                if (movieTable.ContainsKey(topiesID))
                {
                    stStageMovie movieData = (stStageMovie)movieTable[topiesID];

                    // The NPC is found by the model name of the movie's first entry, so that entry
                    // must exist and the model's GameObject must be named exactly that.
                    string npcModel = movieData.movieList[0].npcModel;
                    GameObject dialogueNpc = GameObject.Find(npcModel);

                    if (dialogueNpc != null)
                    {
                        Vector3 npcPos = dialogueNpc.transform.position;
                        sdHashtable npcpositionTable = sdConfDataMgr.Instance().GetTable("npcposition");
                        if (npcpositionTable.ContainsKey(npcModel))
                        {
                            sdHashtable curNpcpositonTable = npcpositionTable[npcModel] as sdHashtable;
                            // The offset string holds three semicolon-separated floats parsed with
                            // invariant culture. For example 0.5;0;-1.2 moves the target by (0.5,
                            // 0, -1.2); strings with another part count are ignored.
                            string offsetString = curNpcpositonTable["offsetpos"].ToString();

                            string[] valueStringArray = offsetString.Split(';');
                            if (valueStringArray.Length == 3)
                            {
                                npcPos += new Vector3(float.Parse(valueStringArray[0], CultureInfo.InvariantCulture),
                                    float.Parse(valueStringArray[1], CultureInfo.InvariantCulture), float.Parse(valueStringArray[2], CultureInfo.InvariantCulture));
                            }
                        }
                        // Distance is measured against the character's localPosition with a
                        // threshold of 2. The move target is a random point near the NPC, and the
                        // callback receives the mission id on arrival.
                        if (!sdRoleWndButton.IsCloseEnough(
                                npcPos, sdGlobalDatabase.Instance.mainChar.gameObject.transform.localPosition, 2))
                        {
                            FingerControl fingerControl = sdGlobalDatabase.Instance.mainChar.AutoFightSystem as FingerControl;
                            if (bStart)
                            {
                                fingerControl.mPlayerAutoState.SetPoint(
                                    sdRoleWndButton.GoNearby(npcPos, 2, 2), fingerControl, TaskGo_MoveEndCB, misssionID);
                            }
                            else
                            {
                                fingerControl.mPlayerAutoState.SetPoint(
                                    sdRoleWndButton.GoNearby(npcPos, 2, 2), fingerControl, TaskFinish_MoveEndCB, misssionID);
                            }
                            return;
                        }
                    }
                }
            }

            // Reached when the dialogue id is zero, the movie is missing, the NPC is not found, or
            // the character is already close enough, so the follow-up action still runs.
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

    // 在圆环内随机坐标
    Vector3 GoNearby(Vector3 v, float min, float max)
    {
        // Radius is uniform between min and max, so min=max=2 gives a radius of exactly 2. The
        // angle value is drawn from -180 to 180 and passed to Mathf.Cos and Mathf.Sin as it is.
        // Only x and z change, so height is kept.
        float lengh = Random.value * (max - min) + min;
        float degree = (Random.value - 0.5f) * 360;
        v.x = v.x + lengh * Mathf.Cos(degree);
        v.z = v.z + lengh * Mathf.Sin(degree);
        return v;
    }

    private void TaskGo_MoveEndCB(int cbid)
    {
        // Plays the task's start dialogue and runs MissionGoto when it ends. A first movie entry
        // of type 2 skips the dialogue and goes straight to MissionGoto, and so does a missing
        // row, movie or dialogue object.
        Hashtable missionTable = sdConfDataMgr.Instance().m_missionDB;
        if (missionTable.ContainsKey(cbid))
        {
            Mission db = missionTable[cbid] as Mission;

            int topiesID = db.startDialogue;
            if (topiesID != 0)
            {
                Hashtable movieTable = sdConfDataMgr.Instance().m_Movie;
                if (movieTable.ContainsKey(topiesID))
                {
                    stStageMovie movieData = (stStageMovie)movieTable[topiesID];

                    //如果是无手动对话的对话
                    if (movieData.movieList[0].nType == 2)
                    {
                        // Type 2 has no manual dialogue, so nothing would raise guideDialogueEnd
                        // and the goto happens immediately.
                        MissionGoto(cbid);
                        return;
                    }

                    //为了防止转向后找不到新手引导NPC,先将功能开启
                    {
                        sdMovieDialogue dg = sdGameLevel.instance.AddMovieDialogue();

                        if (dg != null)
                        {
                            string npcModel = movieData.movieList[0].npcModel;
                            GameObject dialogueNpc = GameObject.Find(npcModel);

                            if (dialogueNpc != null)
                            {
                                // 转向NPC
                                Vector3 target = dialogueNpc.transform.position - sdGlobalDatabase.Instance.mainChar.transform.position;
                                // Zeroing y before normalizing keeps the turn horizontal even when
                                // the NPC stands higher or lower than the character.
                                target.y = 0;
                                target.Normalize();

                                sdGlobalDatabase.Instance.mainChar.spinToTargetDirection(target, true);
                            }

                            dg.SetMovieInfo(topiesID, false, true, Vector3.one, Vector3.zero);
                            // Stored for TaskGo_DialogueEndCB. The handler subscribed next reads
                            // it when the dialogue ends.
                            m_missionID = cbid;

                            // The handler removes itself after it runs, so each started dialogue
                            // triggers one goto.
                            sdGameLevel.instance.guideDialogueEnd += TaskGo_DialogueEndCB;

                            return;
                        }
                    }
                }
            }
        }
        MissionGoto(cbid);
    }

    private void TaskFinish_MoveEndCB(int cbid)
    {
        // Mirror of TaskGo_MoveEndCB using the finish dialogue. It ends in a reward request
        // instead of a goto.
        Hashtable missionTable = sdConfDataMgr.Instance().m_missionDB;
        if (missionTable.ContainsKey(cbid))
        {
            Mission db = missionTable[cbid] as Mission;

            int topiesID = db.finishDialogue;
            if (topiesID != 0)
            {
                Hashtable movieTable = sdConfDataMgr.Instance().m_Movie;
                if (movieTable.ContainsKey(topiesID))
                {
                    stStageMovie movieData = (stStageMovie)movieTable[topiesID];

                    //如果是无手动对话的对话
                    if (movieData.movieList[0].nType == 2)
                    {
                        // A type 2 movie needs no manual dialogue, so the reward is requested
                        // without playing it.
                        GetTaskRewardReq(cbid);
                        return;
                    }

                    //为了防止转向后找不到新手引导NPC,先将功能开启
                    {
                        sdMovieDialogue dg = sdGameLevel.instance.AddMovieDialogue();

                        if (dg != null)
                        {
                            string npcModel = movieData.movieList[0].npcModel;
                            GameObject dialogueNpc = GameObject.Find(npcModel);

                            if (dialogueNpc != null)
                            {
                                // 转向NPC
                                Vector3 target = dialogueNpc.transform.position - sdGlobalDatabase.Instance.mainChar.transform.position;
                                target.y = 0;
                                target.Normalize();

                                sdGlobalDatabase.Instance.mainChar.spinToTargetDirection(target, true);
                            }
                            m_missionID = cbid;
                            dg.SetMovieInfo(topiesID, false, true, Vector3.one, Vector3.zero);

                            sdGameLevel.instance.guideDialogueEnd += TaskFinish_DialogueEndCB;

                            return;
                        }
                    }
                }
            }
        }
        GetTaskRewardReq(cbid);
    }

    /// <summary>
    /// Requests the reward for the stored mission id, then unsubscribes so later dialogue ends do
    /// not repeat the request.
    /// </summary>
    private void TaskFinish_DialogueEndCB()
    {
        GetTaskRewardReq(m_missionID);

        sdGameLevel.instance.guideDialogueEnd -= TaskFinish_DialogueEndCB;
    }

    /// <summary>
    /// Runs the goto for the stored mission id, then unsubscribes so it fires once per started
    /// dialogue.
    /// </summary>
    private void TaskGo_DialogueEndCB()
    {
        MissionGoto(m_missionID);

        sdGameLevel.instance.guideDialogueEnd -= TaskGo_DialogueEndCB;
    }

    private void GetTaskRewardReq(int cbid)
    {
        // The Get clone is found by its GetBtn-plus-id name anywhere in the scene and disabled, so
        // OnGetBtn ignores further clicks while the request is pending.
        sdMissionMsg.Send_CS_GET_MAIN_TASK_REWARD_REQ(cbid);
        GameObject go = GameObject.Find("GetBtn" + cbid.ToString());
        if (go != null)
        {
            go.GetComponent<UIButton>().enabled = false;
        }
    }

    private bool CheckCondition(int conditionId, int para0, int para1, int para2, int para3, string desc, int cd0, int cd1, int cd2, ref ConditionCheckInfo conditionCheckInfo)
    {
        // Condition id 0 means no requirement: it passes and shows the plain description. Other
        // known ids compare a game value or a server counter with one parameter, and the progress
        // text reads current/required. A met condition shows required/required, so progress never
        // appears above the target.
        if (conditionId == 0)
        {
            conditionCheckInfo.exist = true;
            conditionCheckInfo.pass = true;
            conditionCheckInfo.descText = desc;
            return true;
        }
        switch (conditionId)
        {
            // For example para0=10 and level 7 fails with (7/10); at level 12 the text shows
            // (10/10).
            case 1://达到玩家等级 玩家等级
                    {
                        conditionCheckInfo.exist = true;
                        int level = Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level;
                        if (level >= para0)
                        {
                            conditionCheckInfo.pass = true;
                            conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
                            return true;
                        }
                        else
                        {
                            conditionCheckInfo.pass = false;
                            conditionCheckInfo.descText = desc + "[FFFFFF]  (" + level.ToString() + "/" + para0.ToString() + ")";
                        }
                        return false;
                    }
            case 2://拥有 个被动技能                             需求个数    need skill lv

                    {
                        // Counts learned passive skills whose level is at least para1 and compares
                        // that count with para0. A null skill list returns false and leaves the
                        // result object untouched.
                        int count = 0;
                        sdHashtable petSkillTable = Singleton<sdGameSkillMgr>.Instance.GetSkillList();
                        if (petSkillTable == null)
                        {
                            return false;
                        }
                        int tableSize = petSkillTable.Count;
                        for (int i = 0; i < tableSize; ++i)
                        {
                            sdSkillProperty skillProperty = petSkillTable.ValueByIndex(i) as sdSkillProperty;

                            // 判断是否是被动技能
                            if (skillProperty.IsLearn == 1 && skillProperty.byIsPassive == 1 && skillProperty.byLevel >= para1)
                            {
                                count++;
                            }
                        }
                        conditionCheckInfo.exist = true;
                        if (count >= para0)
                        {
                            conditionCheckInfo.pass = true;
                            conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
                            return true;
                        }
                        else
                        {
                            conditionCheckInfo.pass = false;
                            conditionCheckInfo.descText = desc + "[FFFFFF]  (" + count.ToString() + "/" + para0.ToString() + ")";
                        }
                        return false;
                    }
            case 3://自动闯完第几章第几关 扫荡    章ID（关卡ID）次数
                {
                    // With para1 equal to 0, the check is only whether level para0 has any stars
                    // (shown as 0/1 or 1/1). Otherwise the server counter cd0 must reach para1.
                    conditionCheckInfo.exist = true;
                    if (para1 == 0)
                    {
                        int star = sdWorldMapPath.GetLevelStar(para0);
                        if (star > 0)
                        {
                            conditionCheckInfo.pass = true;
                            conditionCheckInfo.descText = desc + "[00FF00]  (1/1)";
                            return true;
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
                    }
                    return false;
                }
            case 4://完成副本 次数  need count
                {
                    conditionCheckInfo.exist = true;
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
                    }
                    return false;
                }
            case 5://拥有角色 品质等级 this.para0 =  Num this.para1= 0 this.char2 = 0
                {
                    // Counts equipment from GetAllItem(2, -1) meeting quality >= para0, level >=
                    // para1 and upLevel >= para2, where a 0 parameter accepts any value. The count
                    // is compared with para3: para0=3, para1=0, para2=0, para3=2 with one
                    // quality-3 item gives (1/2).
                    int count = 0;

                    Hashtable item_Equip = Singleton<sdGameItemMgr>.Instance.GetAllItem(2, -1);
                    foreach (DictionaryEntry item_de in item_Equip)
                    {
                        sdGameItem item = item_de.Value as sdGameItem;
                        bool bFit_0 = false;
                        bool bFit_1 = false;
                        bool bFit_2 = false;

                        if (para0 == 0)
                        {
                            bFit_0 = true;
                        }
                        else if (item.quility >= para0)
                        {
                            bFit_0 = true;
                        }
                        if (para1 == 0)
                        {
                            bFit_1 = true;
                        }
                        else if (item.level >= para1)
                        {
                            bFit_1 = true;
                        }
                        if (para2 == 0)
                        {
                            bFit_2 = true;
                        }
                        else if (item.upLevel >= para2)
                        {
                            bFit_2 = true;
                        }

                        if (bFit_0 && bFit_1 && bFit_2)
                        {
                            count++;
                        }
                    }
                    conditionCheckInfo.exist = true;
                    if (count >= para3)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para3.ToString() + "/" + para3.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + count.ToString() + "/" + para3.ToString() + ")";
                    }
                    return false;
                }
            case 6://有镶嵌 宝石 num    level
                {
                    // Counts gems set in equipment whose configured level is at least para1, and
                    // compares that count with para0. Gem ids with no item config are skipped.
                    int count = 0;
                    Hashtable item_Equip = Singleton<sdGameItemMgr>.Instance.GetAllItem(2, -1);
                    foreach (DictionaryEntry item_de in item_Equip)
                    {
                        sdGameItem item = item_de.Value as sdGameItem;

                        for (int i = 0; i < item.gemNum; i++)
                        {
                            int gemId = item.gemList[i];
                            sdItemProperty sidp = sdConfDataMgr.Instance().GetItemById(gemId);
                            if (sidp != null)
                            {
                                int level = sidp.Level;
                                if (level >= para1)
                                {
                                    count++;
                                }
                            }
                        }
                    }
                    conditionCheckInfo.exist = true;
                    if (count >= para0)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + count.ToString() + "/" + para0.ToString() + ")";
                    }
                    return false;
                }
            case 7://自动闯完第几章第几关 自动闯关扫荡  闯关次数ID（章节ID） scene chapter 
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
                    }
                    return false;
                }
            case 8://拥有角色 品质等级 this.para0 =  Num this.para1= 0 this.char2 = 0  
                {
                    // Same filter scheme as equipment but over pets, using Up, Level and Tupo
                    // against para0..para2 (0 accepts any value), with the matching count compared
                    // with para3.
                    int count = 0;

                    Dictionary<ulong, sdPetProperty> petList = Singleton<sdNewPetMgr>.Instance.GetPetList();

                    foreach (KeyValuePair<ulong, sdPetProperty> pet_de in petList)
                    {
                        sdPetProperty pet = pet_de.Value;
                        bool bFit_0 = false;
                        bool bFit_1 = false;
                        bool bFit_2 = false;

                        if (para0 == 0)
                        {
                            bFit_0 = true;
                        }
                        else if (pet.Up >= para0)
                        {
                            bFit_0 = true;
                        }

                        if (para1 == 0)
                        {
                            bFit_1 = true;
                        }
                        else if (pet.Level >= para1)
                        {
                            bFit_1 = true;
                        }

                        if (para2 == 0)
                        {
                            bFit_2 = true;
                        }
                        else if (pet.Tupo >= para2)
                        {
                            bFit_2 = true;
                        }

                        if (bFit_0 && bFit_1 && bFit_2)
                        {
                            count++;
                        }
                    }
                    conditionCheckInfo.exist = true;
                    if (count >= para3)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para3.ToString() + "/" + para3.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + count.ToString() + "/" + para3.ToString() + ")";
                    }
                    return false;
                }
            case 9://拥有 位好友
                    {
                        conditionCheckInfo.exist = true;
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
                        }
                        return false;
                    }
            case 10://完成 次悟空试炼  次数   mo kong  nCount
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
                        }
                        return false;
                    }
            case 11://通过第 层试炼之塔 次数 chang ta    cengshu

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
                        }
                        return false;
                    }
            case 12://通过第 章新手副本 p    次数just for  chapter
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
                    }
                    return false;
                }
            case 13://参加 次军团战    times
                    {
                        conditionCheckInfo.exist = true;
                        // Compares the PVP manager's military level directly with para0 rather
                        // than a server counter.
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
                        }
                        return false;
                    }
            case 14://VIP等级达到第 次 vipLv
                    {
                        conditionCheckInfo.exist = true;
                        if (Singleton<sdMallManager>.Instance.m_iCurrentVIPLevel >= para0)
                        {
                            conditionCheckInfo.pass = true;
                            conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
                            return true;
                        }
                        else
                        {
                            conditionCheckInfo.pass = false;
                            conditionCheckInfo.descText = desc + "[FFFFFF]  (" + Singleton<sdMallManager>.Instance.m_iCurrentVIPLevel.ToString() + "/" + para0.ToString() + ")";
                        }
                        return false;
                    }
            case 15://剑魂树共升级 层 SkillLevel
                    {
                        // Sums the levels of all learned passive skills and compares the total
                        // with para0. Unlike case 2, there is no null check on the skill list
                        // here.
                        int totalskilllevel = 0;
                        sdHashtable jianghunSkillTable = Singleton<sdGameSkillMgr>.Instance.GetSkillList();
                        int tableSize = jianghunSkillTable.Count;
                        for (int i = 0; i < tableSize; ++i)
                        {
                            sdSkillProperty skillProperty = jianghunSkillTable.ValueByIndex(i) as sdSkillProperty;

                            // 判断是否是被动技能
                            if (skillProperty.IsLearn == 1 && skillProperty.byIsPassive == 1)
                            {
                                totalskilllevel += skillProperty.byLevel;
                            }
                        }
                        conditionCheckInfo.exist = true;
                        if (totalskilllevel >= para0)
                        {
                            conditionCheckInfo.pass = true;
                            conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
                            return true;
                        }
                        else
                        {
                            conditionCheckInfo.pass = false;
                            conditionCheckInfo.descText = desc + "[FFFFFF]  (" + totalskilllevel.ToString() + "/" + para0.ToString() + ")";
                        }
                        return false;
                    }
            case 16://参加 次主线boss战，  对话任务  
            case 17://参加 次军阶boss战  
            case 18://参加 次伙伴boss战  
            case 19://在战场上使用 次疲劳药水  
            case 20://在战场上使用 次金手指
            case 39://以对话形式购买物品
            case 40://以对话形式购买体力
                    {
                        // These condition ids share one rule: the server counter cd0 must reach
                        // para1.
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
                        }
                        return false;
                    }
            case 25://完成 次魔蛋任务 次日活动     mo wang
            case 26://完成 次破塔之塔 次日活动    te yuan
            case 27://完成 次妖狐大战 次日活动    fox
            case 28://完成 次呼啦镇 次日活动      fen xiang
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
                        }
                        return false;
                    }
            case 29://完成 次无尽深渊 次数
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
                        }
                        return false;
                    }
            case 30://拥有 伙伴经验卡 次数
                {
                    // Adds up the stack counts of items from GetAllItem(1, -1) whose template id
                    // equals para0, and needs at least para1 in total.
                    int bingNum = 0;
                    Hashtable item_Bang = Singleton<sdGameItemMgr>.Instance.GetAllItem(1, -1);
                    foreach (DictionaryEntry item_de in item_Bang)
                    {
                        sdGameItem item = item_de.Value as sdGameItem;
                        if (para0 == item.templateID)
                        {
                            bingNum += item.count;
                        }
                    }
                    conditionCheckInfo.exist = true;
                    if (bingNum >= para1)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + bingNum.ToString() + "/" + para1.ToString() + ")";
                    }
                    return false;
                }
            case 31://签到伙伴许愿  ncount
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
                    }
                    return false;
                }
            case 32://领取 次工会福利 次数    ncount
            case 33://人鱼许愿试炼场 次数   ncount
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
                        }
                        return false;
                    }
            case 34://强化任意剑魂技能 跟　等级   nlevel
                {
                    conditionCheckInfo.exist = true;
                    // This case compares cd0 with para3 rather than para1.
                    if (cd0 >= para3)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]  (" + para3.ToString() + "/" + para3.ToString() + ")";
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para3.ToString() + ")";
                    }
                    return false;
                }
            case 35://完成队伍副本 次数 dui wu fu ben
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
                    }
                    return false;
                }
            case 36://通过XX关卡开启XX功能  10女神福利，20,世界BOSS，30 virtual   ncount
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
                    }
                    return false;
                }
            case 37://消灭天界乱入者 X000minion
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
                    }
                    return false;
                }
            case 21:
                {
                    // Reports the condition as met without setting pass or descText, so a fresh
                    // result object keeps pass false and a null description.
                    conditionCheckInfo.exist = true;
                    return true;
                    // 21 末条件引用，但不判断
                }
            case 41:        // 布阵活动
                {
                    conditionCheckInfo.exist = true;

                    // Compares the daily played time with para0 and shows the description with no
                    // progress suffix. The mini bar then finds no parenthesis to split off.
                    if (EyeGlobal.DailyPlayedTime >= para0)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc;
                        return true;
                    }
                    else
                    {
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc;
                    }
                       
                    return false;
                }
            default:
                break;
        }
        // Unknown condition ids fall through to false with exist still false, so a task slot using
        // one can never pass.
        return false;
    }

    //检查任务是否完成
    private bool CheckMissionFinished()
    {
        // With no mission, the check list stays empty, so no earlier result stays claimable.
        _conditionCheckInfos.Clear();
        // The list is cleared first, so an empty task map leaves nothing for RefreshMainTask or
        // the mini bar to read.
        if (m_missionInfos.Count <= 0)
        {
            return false;
        }

        // Three result objects hold the three condition slots. The loop returns on its first
        // iteration, so only the first held task is evaluated.
        ConditionCheckInfo conditionCheckInfo0 = new ConditionCheckInfo();
        ConditionCheckInfo conditionCheckInfo1 = new ConditionCheckInfo();
        ConditionCheckInfo conditionCheckInfo2 = new ConditionCheckInfo();
        foreach (int missionID in m_missionInfos.Keys)
        {
            MissionInfo missionInfo = m_missionInfos[missionID];

            Mission missionTable = sdConfDataMgr.Instance().m_missionDB[missionInfo.missionId] as Mission;

            bool bFit_0 = false;
            bool bFit_1 = false;
            bool bFit_2 = false;
            if (CheckCondition(
                missionTable.c0_Condtion, missionTable.c0_Para0, missionTable.c0_Para1, missionTable.c0_Para2, missionTable.c0_Para3, missionTable.TaskDecription0,
                missionInfo.cd00, missionInfo.cd01, missionInfo.cd02, ref conditionCheckInfo0))
            {
                bFit_0 = true;
            }
            if (CheckCondition(
                missionTable.c1_Condtion, missionTable.c1_Para0, missionTable.c1_Para1, missionTable.c1_Para2, missionTable.c1_Para3, missionTable.TaskDecription1,
                missionInfo.cd10, missionInfo.cd11, missionInfo.cd12, ref conditionCheckInfo1))
            {
                bFit_1 = true;
            }
            if (CheckCondition(
                missionTable.c2_Condtion, missionTable.c2_Para0, missionTable.c2_Para1, missionTable.c2_Para2, missionTable.c2_Para3, missionTable.TaskDecription2,
                missionInfo.cd20, missionInfo.cd21, missionInfo.cd22, ref conditionCheckInfo2))
            {
                bFit_2 = true;
            }

            // All three slots must pass. A slot with condition id 0 passes on its own, so a task
            // using only slot 0 needs just that condition. The three results are added in slot
            // order either way.
            if (bFit_0 && bFit_1 && bFit_2)
            {
                _conditionCheckInfos.Add(conditionCheckInfo0);
                _conditionCheckInfos.Add(conditionCheckInfo1);
                _conditionCheckInfos.Add(conditionCheckInfo2);
                return true;
            }
            else
            {
                _conditionCheckInfos.Add(conditionCheckInfo0);
                _conditionCheckInfos.Add(conditionCheckInfo1);
                _conditionCheckInfos.Add(conditionCheckInfo2);
                return false;
            }
        }

        return false;
    }

    public void LoadNpcAtlas(ResLoadDelegate e, object userData)
    {
        // userData must be an object array whose first element is the atlas name. The atlas is
        // loaded from UI/NpcPortrait/ plus that name, and the whole array is handed to the
        // callback through userdata0.
        object[] userDatas = (object[])userData;
        string atlasName = (string)userDatas[0];

        string npc_txt = "UI/NpcPortrait/";

        ResLoadParams param = new ResLoadParams();
        param.userdata0 = userData;

        Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(npc_txt + atlasName, e, param, typeof(UIAtlas));
    }

    void OnAtlasLoaded(ResLoadParams param, Object obj)
    {
        // Expects the array built by the caller: atlas name, sprite name and the target
        // GameObject. The target is shown and given the loaded atlas and sprite.
        object[] userDatas = (object[])param.userdata0;
        string atlasName = (string)userDatas[0];
        string spriteName = (string)userDatas[1];
        GameObject npc = (GameObject)userDatas[2];

        npc.SetActive(true);
        npc.GetComponent<UISprite>().atlas = obj as UIAtlas;
        npc.GetComponent<UISprite>().spriteName = spriteName;
    }

    public void RefreshMainTask()
    {
        // Looks only at the first held task. Content, goto data and buttons are rebuilt when its
        // id differs from _currMissionId, so repeated Refresh calls do not clone buttons again.
        foreach (int missionID in m_missionInfos.Keys)
        {
            MissionInfo missionInfo = m_missionInfos[missionID];
            if (missionInfo.missionId != _currMissionId)
            {
                _currMissionId = missionInfo.missionId;

                Mission missionTable = sdConfDataMgr.Instance().m_missionDB[missionInfo.missionId] as Mission;

                if (m_goWndRoot != null)
                {
                    m_goWndRoot.transform.FindChild("Mission/Content/Title/Text").gameObject.SetActive(true);
                    m_goWndRoot.transform.FindChild("Mission/Content/Title/Text").GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("5389")) + missionTable.TaskName + "！";

                    m_goWndRoot.transform.FindChild("Mission/Content/Center/QuestBrief").gameObject.SetActive(true);
                    m_goWndRoot.transform.FindChild("Mission/Content/Center/QuestBrief").GetComponent<UILabel>().text = missionTable.Taskscript;
                    //avatar
                    //npc
                    string[] pic = missionTable.TaskPic.Split(':');
                    // TaskPic must hold an atlas name and a sprite name separated by a colon;
                    // without a colon, reading pic[1] throws.
                    string atlasName = pic[0];
                    string spriteName = pic[1];

                    GameObject npc = m_goWndRoot.transform.FindChild("Mission/NpcRoot/Npc").gameObject;

                    object[] userDatas = { atlasName, spriteName, npc };
                    LoadNpcAtlas(OnAtlasLoaded, userDatas);
                    //奖励物品
                    int r0_ItemID = missionTable.r0_ItemID;
                    int r0_Count = missionTable.r0_Count;
                    int r1_ItemID = missionTable.r1_ItemID;
                    int r1_Count = missionTable.r1_Count;
                    int r2_ItemID = missionTable.r2_ItemID;
                    int r2_Count = missionTable.r2_Count;
                    // Each nonzero reward id shows its icon and a name label coloured by item
                    // quality. The second and third slots are hidden when their id is 0.
                    if (r0_ItemID != 0)
                    {
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item1").gameObject.SetActive(true);
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item1Name").gameObject.SetActive(true);
                        sdItemProperty sip = sdConfDataMgr.Instance().GetItemById(r0_ItemID);

                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item1").GetComponent<sdItemIcon>().SetInfo((ulong)r0_ItemID, r0_Count);

                        Color qualityColor = sdConfDataMgr.Instance().GetItemQuilityColor(sip.Quility);

                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item1Name").GetComponent<UILabel>().text = "[" + sdConfDataMgr.Instance().GetColorHex(qualityColor) + "]" + sip.ShowName;
                    }
                    if (r1_ItemID != 0)
                    {
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item2").gameObject.SetActive(true);
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item2Name").gameObject.SetActive(true);
                        sdItemProperty sip = sdConfDataMgr.Instance().GetItemById(r1_ItemID);
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item2").GetComponent<sdItemIcon>().SetInfo((ulong)r1_ItemID, r1_Count);
                        Color qualityColor = sdConfDataMgr.Instance().GetItemQuilityColor(sip.Quility);

                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item2Name").GetComponent<UILabel>().text = "[" + sdConfDataMgr.Instance().GetColorHex(qualityColor) + "]" + sip.ShowName;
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
                        sdItemProperty sip = sdConfDataMgr.Instance().GetItemById(r2_ItemID);

                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item3").GetComponent<sdItemIcon>().SetInfo((ulong)r2_ItemID, r2_Count);

                        Color qualityColor = sdConfDataMgr.Instance().GetItemQuilityColor(sip.Quility);

                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item3Name").GetComponent<UILabel>().text = "[" + sdConfDataMgr.Instance().GetColorHex(qualityColor) + "]" + sip.ShowName;
                    }
                    else
                    {
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/$item3").gameObject.SetActive(false);
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/Item3Name").gameObject.SetActive(false);
                    }

                }

                {
                    // Only the current task's first condition is stored for MissionGoto. The
                    // lead-dialogue end flag is copied in when this task is the lead-dialogue
                    // task.
                    _missionGotos.Clear();
                    MissionGotoInfo missonGotoInfo = new MissionGotoInfo();
                    missonGotoInfo.mainTaskID = missionTable.MainTaskID;
                    missonGotoInfo.nextMainTaskID = missionTable.NextMainTaskID;
                    missonGotoInfo.conditionId = missionTable.c0_Condtion;
                    missonGotoInfo.para0 = missionTable.c0_Para0;
                    missonGotoInfo.para1 = missionTable.c0_Para1;
                    missonGotoInfo.para2 = missionTable.c0_Para2;
                    missonGotoInfo.para3 = missionTable.c0_Para3;
                    missonGotoInfo.cd0 = missionInfo.cd00;
                    missonGotoInfo.cd1 = missionInfo.cd01;
                    missonGotoInfo.cd2 = missionInfo.cd02;

                    _missionGotos.Add(_currMissionId, missonGotoInfo);

                    if (_currMissionId == m_LeadDialogueMissionID)
                    {
                        _missionGotos[_currMissionId].dialogFinish = m_bLeadDialougeEnd;
                    }

                }

                if (m_goWndRoot != null)
                {
                    // Get, give-up and Goto are cloned from template buttons and named with the
                    // mission id suffix, which OnMissionGoto, GetTaskRewardReq and
                    // RemoveMainTaskNotify depend on. Get and Goto share the position x=155; only
                    // one of them is active at a time.
                    Transform parent = m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot").gameObject.transform;
                    //t3.创建GetBtn
                    GameObject getBtn = m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/GetBtn").gameObject;
                    GameObject getBtn1 = Object.Instantiate(getBtn) as GameObject;
                    getBtn1.name = "GetBtn" + _currMissionId.ToString();
                    getBtn1.transform.parent = parent;
                    getBtn1.transform.localPosition = new Vector3(155.0f, 0, 0);
                    getBtn1.transform.localScale = Vector3.one;
                    UIEventListener.Get(getBtn1).onClick = OnGetBtn;

                    //t5.创建giveupBtn
                    GameObject giveupBtn = m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/giveupBtn").gameObject;
                    GameObject giveup = Object.Instantiate(giveupBtn) as GameObject;
                    giveup.name = "giveupBtn" + _currMissionId.ToString();
                    giveup.transform.parent = parent;
                    giveup.transform.localPosition = new Vector3(-50f, 0, 0);
                    giveup.transform.localScale = Vector3.one;
                    UIEventListener.Get(giveup).onClick = OnMissionGiveup;


                    //t4.创建GotoBtn
                    GameObject gotoBtn = m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/GotoBtn").gameObject;
                    GameObject gotoBtn1 = Object.Instantiate(gotoBtn) as GameObject;
                    gotoBtn1.name = "GotoBtn" + _currMissionId.ToString();
                    gotoBtn1.transform.parent = parent;
                    gotoBtn1.transform.localPosition = new Vector3(155.0f, 0, 0);
                    gotoBtn1.transform.localScale = Vector3.one;
                    UIEventListener.Get(gotoBtn1).onClick = OnMissionGoto;
                    // Reads entry 0 of the condition list, which Refresh fills through
                    // CheckMissionFinished before calling this method.
                    _conditionCheckInfos[0].isBoss = missionTable.IsBOSS;
                    if (_conditionCheckInfos[0].pass)
                    {
                        getBtn1.SetActive(true);
                        gotoBtn1.SetActive(false);
                        giveup.SetActive(false);
                    }
                    else
                    {
                        getBtn1.SetActive(false);

                        // Give-up is offered only while the task is unfinished and its row has
                        // Remove equal to 1.
                        if (missionTable.Remove == 1)
                            giveup.SetActive(true);
                        else
                            giveup.SetActive(false);

                        gotoBtn1.SetActive(true);
                    }
                    // Mission id 19999 keeps the reward frame hidden; Refresh likewise skips mini
                    // bar content for it.
                    if (_currMissionId != 19999)
                    {
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe").gameObject.SetActive(true);

                    }
                    else
                    {
                        m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe").gameObject.SetActive(false);

                    }

                    // Fills the stage label with the first condition's text and sets Get, Goto and
                    // give-up visibility again from its pass state.
                    RefreshMissionDescription(m_goWndRoot.transform.FindChild("Mission/Content/Center/Stage/StageLabel").gameObject, _conditionCheckInfos[0], _currMissionId);
                }
            }
            break;
        }
    }

    private void ClearTaskBar()
    {
        // Empties Title, Desc and State when they exist and hides the bar, leaving no stale task
        // text.
        if (_miniTaskBar != null)
        {
            if (_miniTaskBar.transform.FindChild("Title") != null)
                _miniTaskBar.transform.FindChild("Title").GetComponent<UILabel>().text = string.Empty;

            if (_miniTaskBar.transform.FindChild("Desc") != null)
                _miniTaskBar.transform.FindChild("Desc").GetComponent<UILabel>().text = string.Empty;

            if (_miniTaskBar.transform.FindChild("State") != null)
                _miniTaskBar.transform.FindChild("State").GetComponent<UILabel>().text = string.Empty;

            if (_miniTaskBar.activeInHierarchy)
                _miniTaskBar.SetActive(false);
        }
    }

    private void RefreshMiniTaskBarDescription(GameObject root, ConditionCheckInfo conditionCheckInfo, MissionInfo missioninfo)
    {
        // A passed condition shows the mini Get button; otherwise Goto is shown. The description
        // is split at the first parenthesis so the progress goes to the State label.
        if (conditionCheckInfo.pass == true)
        {
            root.transform.FindChild("MiniBreakoutTaskGetBtn").gameObject.SetActive(true);
            root.transform.FindChild("MiniBreakoutTaskGotoBtn").gameObject.SetActive(false);

            // For example text ending in [FFFFFF] (7/10) splits into the part before the
            // parenthesis for Desc, and 7/10) is re-prefixed to (7/10) for State. Without a
            // parenthesis, State keeps the localized status text chosen below.
            string[] descParts = conditionCheckInfo.descText.Split('(');

            root.transform.FindChild("Desc").GetComponent<UILabel>().text = descParts[0];

            // tyeps
            Mission db = sdConfDataMgr.Instance().m_missionDB[missioninfo.missionId] as Mission;
            // With the task's first condition id 0, a different status text is used than for tasks
            // with a real condition.
            if (db.c0_Condtion == 0)
            {
                root.transform.FindChild("State").GetComponent<UILabel>().text = EyeLocale.GetLocalText("6011");
            }
            else
            {
                root.transform.FindChild("State").GetComponent<UILabel>().text = EyeLocale.GetLocalText("6012");
            }

            if (descParts.Length > 1)
            {
                descParts[1] = "(" + descParts[1];
                root.transform.FindChild("State").GetComponent<UILabel>().text = descParts[1];
                root.transform.FindChild("State").gameObject.SetActive(true);
                root.transform.FindChild("State").gameObject.transform.localPosition = new Vector3(-50, -26, 0);
                root.transform.FindChild("State").GetComponent<UILabel>().fontSize = 16;
            }
        }
        else
        {
            root.transform.FindChild("MiniBreakoutTaskGetBtn").gameObject.SetActive(false);
            root.transform.FindChild("MiniBreakoutTaskGotoBtn").gameObject.SetActive(true);
            if (conditionCheckInfo.descText != null)
            {
                string[] descParts = conditionCheckInfo.descText.Split('(');

                root.transform.FindChild("Desc").GetComponent<UILabel>().text = descParts[0];
                // tyeps
                root.transform.FindChild("State").GetComponent<UILabel>().text = EyeLocale.GetLocalText("6023");

                if (descParts.Length > 1)
                {
                    descParts[1] = "(" + descParts[1];
                    root.transform.FindChild("State").GetComponent<UILabel>().text = descParts[1];
                    root.transform.FindChild("State").gameObject.SetActive(true);
                    root.transform.FindChild("State").gameObject.transform.localPosition = new Vector3(-50, -26, 0);
                    root.transform.FindChild("State").GetComponent<UILabel>().fontSize = 16;
                }
            }
        }

        {
            // Desc is shrunk to fit a fixed 180 by 20 area so long descriptions do not overflow
            // the bar.
            root.transform.FindChild("Desc").GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ShrinkContent;
            root.transform.FindChild("Desc").GetComponent<UILabel>().width = 180;
            root.transform.FindChild("Desc").GetComponent<UILabel>().height = 20;
        }

        // The task's NPC portrait is loaded into the town quest button background, using the same
        // OnAtlasLoaded callback as the window.
        GameObject cropRoot = Singleton<sdUICharacter>.Instance.GetTownUI().transform.FindChild("MainCity/left/Slide_Quest/btn_breakoutquest/btn_breakout/Background").gameObject;

        Mission missionTable = sdConfDataMgr.Instance().m_missionDB[missioninfo.missionId] as Mission;
        Singleton<sdUICharacter>.Instance.GetTownUI().GetComponent<sdTown>().LoadQuestMiniBarNpc(cropRoot, OnAtlasLoaded, missionTable);

    }

    private void OnMiniTaskBarGetBtn(GameObject go)
    {
        // Both mini bar buttons open the same random-quest window; the Get or Goto choice is made
        // inside that window.
        MissionPanelWnd.Open(QUEST_TYPE.QUEST_RANDOM);
    }

    private void OnMiniTaskBarGotoBtn(GameObject go)
    {
        MissionPanelWnd.Open(QUEST_TYPE.QUEST_RANDOM);
    }

    /// <summary>
    /// 任务接取特效
    /// </summary>
    public void ClearTween()
    {
        // Stops the draw tweens and resets the bar rotation so it does not stay tilted
        // mid-animation. All three references come from Refresh, so it must have found the town UI
        // before this runs.
        m_tweenRotation.enabled = false;
        m_tweenColor.enabled = false;
        _miniTaskBar.transform.rotation = Quaternion.identity;

    }

    public void ActiveEffect()
    {
        // Deactivating first and then reactivating restarts the effect even if it is still
        // showing. DeactiveEffect is scheduled 4 seconds later and the quest sound is played.
        m_effectQuestGet.SetActive(false);
        m_effectQuestGet.SetActive(true);
        Invoke("DeactiveEffect", 4f);

        Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/randomquest.wav", 1f, 1);
    }

    public void DeactiveEffect()
    {
        m_effectQuestGet.SetActive(false);
    }

    /// <summary>
    /// Returns while the rotation tween runs, so the draw animation started by OpenPanel_real is
    /// not interrupted. With the town UI active, it checks the conditions, finds town UI parts
    /// lazily and fills the mini bar. It then calls RefreshMainTask when a task is held.
    /// </summary>
    public void Refresh()
    {
        // tween
        if (m_tweenRotation != null && m_tweenRotation.enabled == true)
            return;

        if (Singleton<sdUICharacter>.Instance.GetTownUI() != null && Singleton<sdUICharacter>.Instance.GetTownUI().activeSelf == true)
        {
            if (_redpoint1 == null)
            {
                _redpoint1 = Singleton<sdUICharacter>.Instance.GetTownUI().transform.FindChild("MainCity/left/Slide_Quest/btn_breakoutquest/btn_breakout/Sprite");
            }
            if (_redpoint2 == null)
            {
                _redpoint2 = Singleton<sdUICharacter>.Instance.GetTownUI().transform.FindChild("MainCity/left/Slide_Quest/btn_breakoutquest2/Sprite");
            }

            // Runs before any code that reads _conditionCheckInfos[0], both in the mini bar below
            // and in RefreshMainTask.
            bool bFinished = CheckMissionFinished();


            // get mini task bar
            if (_miniTaskBar == null)
            {
                // The bar and its two button listeners are set up once. Later calls reuse the
                // cached reference.
                _miniTaskBar = Singleton<sdUICharacter>.Instance.GetTownUI().transform.FindChild("MainCity/left/Slide_Quest/btn_breakoutquest/MiniTaskBar").gameObject;

                if (null == _miniTaskBar)
                {
                    Debug.LogError("BreakoutMissionPanel:Refresh._miniTaskBar is null");
                    return;
                }

                UIEventListener.Get(_miniTaskBar.transform.FindChild("MiniBreakoutTaskGetBtn").gameObject).onClick = OnMiniTaskBarGetBtn;
                UIEventListener.Get(_miniTaskBar.transform.FindChild("MiniBreakoutTaskGotoBtn").gameObject).onClick = OnMiniTaskBarGotoBtn;
                
            }
            if (m_btnBreakout == null)
            {
                m_btnBreakout = Singleton<sdUICharacter>.Instance.GetTownUI().transform.FindChild("MainCity/left/Slide_Quest/btn_breakoutquest/btn_breakout").gameObject;
            }
            if (m_tweenRotation == null)
            {
                m_tweenRotation = _miniTaskBar.GetComponent<TweenRotation>();
            }
            if (m_tweenColor == null)
            {
                m_tweenColor = _miniTaskBar.GetComponent<TweenColor>();
            }
            if (m_effectQuestGet == null)
            {
                m_effectQuestGet = Singleton<sdUICharacter>.Instance.GetTownUI().transform.FindChild("MainCity/left/Slide_Quest/btn_breakoutquest/MiniTaskBar/Fx_ui_main_quest_01_01_prefab").gameObject;
            }

            {
                Transform today_Quest = _miniTaskBar.transform.FindChild("lb_opportunity");
                
                Transform stateTrans = _miniTaskBar.transform.FindChild("State");

                // With no task, the bar shows the idle texts, the daily progress and the price of
                // the next task. The breakout button is hidden because there is no task to open.
                if (m_missionInfos.Count == 0)
                {
                    if (_miniTaskBar.activeInHierarchy == false)
                        _miniTaskBar.SetActive(true);

                    _miniTaskBar.transform.FindChild("Title").GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("6269"));
                    _miniTaskBar.transform.FindChild("Desc").GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("6270"));
                    
                    int _currentclearnum = EyeGlobal.m_CompleteRandomTaskCount;//当前通过任务数
                    int _questcount = EyeGlobal.m_RandomTaskMaxCount;
                    if (today_Quest != null)
                    {
                        string _questcountstring = "(" + _currentclearnum + "/" + _questcount + ")";
                        today_Quest.GetComponent<UILabel>().text = _questcountstring;
                    }

                    if (stateTrans != null)
                    {
                        string _questrmbcost = string.Empty;
                        // The cost row is chosen by the number of tasks already cleared today and
                        // cached for OpenPanel and the Yes button.
                        m_QuestCost = GetRandomQuestCost(_currentclearnum);
                        if (m_QuestCost != null)
                        {
                            switch (m_QuestCost.CostType)
                            {
                                case 1:
                                    // CostType 1 and 2 prefix a currency name and format the cost
                                    // with thousands separators, so 12500 shows as 12,500. Other
                                    // types and a missing row show nothing.
                                    _questrmbcost = "[ffff00]" + EyeLocale.GetLocalText("3010") + " " + m_QuestCost.Cost.ToString("#,##0");
                                    break;
                                case 2:
                                    _questrmbcost = "[0090FF]" + EyeLocale.GetLocalText("5185") + " " + m_QuestCost.Cost.ToString("#,##0");
                                    break;
                                default:
                                    _questrmbcost = string.Empty;
                                    break;

                            }
                        }

                        if (stateTrans.gameObject.activeInHierarchy == false)
                            stateTrans.gameObject.SetActive(true);

                        stateTrans.gameObject.GetComponent<UILabel>().text = _questrmbcost;
                    }
                    
                    UISprite spriteFrame = _miniTaskBar.GetComponent<UISprite>();
                    spriteFrame.spriteName = "quest_frame_button2";

                    ClearTween();

                    m_btnBreakout.SetActive(false);

                }
                else
                {
                    if (today_Quest != null)
                        _miniTaskBar.transform.FindChild("lb_opportunity").GetComponent<UILabel>().text = string.Empty;

                    UISprite spriteFrame = _miniTaskBar.GetComponent<UISprite>();
                    spriteFrame.spriteName = "quest_frame_button2";

                    ClearTween();

                    m_btnBreakout.SetActive(true);
                }

                // Both branches break, so only the first held task is shown on the mini bar.
                foreach (int missionID in m_missionInfos.Keys)
                {
                    MissionInfo missionInfo = m_missionInfos[missionID];
                    Mission missionTable = sdConfDataMgr.Instance().m_missionDB[missionInfo.missionId] as Mission;

                    // For any task other than 19999, the bar shows the title and the first
                    // condition's progress, and the goto snapshot is stored under the mini Goto
                    // button.
                    if (missionInfo.missionId != 19999)
                    {
                        if (_miniTaskBar.activeInHierarchy == false)
                            _miniTaskBar.SetActive(true);

                        _miniTaskBar.transform.FindChild("Title").GetComponent<UILabel>().text = EyeLocale.GetLocalText("5390") + missionTable.TaskName;


                        RefreshMiniTaskBarDescription(_miniTaskBar, _conditionCheckInfos[0], missionInfo);

                        _miniTaskBarMissionGotos.Clear();
                        MissionGotoInfo missonGotoInfo = new MissionGotoInfo();
                        missonGotoInfo.mainTaskID = missionTable.MainTaskID;
                        missonGotoInfo.nextMainTaskID = missionTable.NextMainTaskID;
                        missonGotoInfo.conditionId = missionTable.c0_Condtion;
                        missonGotoInfo.para0 = missionTable.c0_Para0;
                        missonGotoInfo.para1 = missionTable.c0_Para1;
                        missonGotoInfo.para2 = missionTable.c0_Para2;
                        missonGotoInfo.para3 = missionTable.c0_Para3;
                        missonGotoInfo.cd0 = missionInfo.cd00;
                        missonGotoInfo.cd1 = missionInfo.cd01;
                        missonGotoInfo.cd2 = missionInfo.cd02;

                        _miniTaskBarMissionGotos.Add(_miniTaskBar.transform.FindChild("MiniBreakoutTaskGotoBtn").gameObject, missonGotoInfo);

                        break;
                    }
                    else
                    {
                        if (m_missionInfos.Count == 0)
                        {
                            _miniTaskBar.transform.FindChild("Title").GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("6269"));
                            _miniTaskBar.transform.FindChild("Desc").GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("6270"));

                            _miniTaskBar.transform.FindChild("State").GetComponent<UILabel>().text = string.Empty;
                        }

                        break;
                    }
                }
            }
        }

        // RefreshMainTask runs even when the town UI is inactive, provided a task is held. It then
        // depends on a condition list from an earlier check.
        if (m_missionInfos.Count <= 0)
        {
            return;
        }

        RefreshMainTask();
    }

    /// <summary>
    /// Returns the row keyed by cleared count plus one, or null once the count reaches the table
    /// size. With 5 rows, 2 cleared tasks look up key 3 and 5 cleared tasks return null.
    /// </summary>
    private RandomQuestCost GetRandomQuestCost(int _QuestClearcount)
    {
        RandomQuestCost _randcost = null;
        int _rondcount = sdConfDataMgr.Instance().m_randomQuestCostDB.Count;
        if (_QuestClearcount >= _rondcount)
        {
            return null;
        }
        int _index = _QuestClearcount + 1;
        _randcost = (RandomQuestCost)sdConfDataMgr.Instance().m_randomQuestCostDB[_index];

        return _randcost;
    }
    void Update()
    {
        // While m_AniFlag is set, time accumulates until one second has passed, then the draw
        // result is hidden and the flag cleared.
        if (m_AniFlag)
        {
            if (m_AniTime < 1.0f)
            {
                m_AniTime += Time.deltaTime;
            }
            else
            {
                m_AniTime = 0.0f;
                m_AniFlag = false;
                m_DrawResult.SetActive(false);
            }
        }
        // Throttles Refresh to once per second of game time. With the last refresh at 10.3, calls
        // at 10.9 skip and the call at 11.3 refreshes.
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

    void OnCloseBtn(GameObject go)
    {
        ClosePanel();
    }

    #region  随机任务动画
    /// <summary>
    /// Assigns the window root and wires the Yes button of the RandomMission sub-panel, which
    /// requires that child path to exist.
    /// </summary>
    public void SetGoWndRoot(GameObject _obj)
    {
        m_goWndRoot = _obj;
        GameObject YesBtn = m_goWndRoot.transform.FindChild("RandomMission/Button/YesBtn").gameObject;
        UIEventListener.Get(YesBtn).onClick = OnYesBtnClicked;
    }
    /// <summary>
    /// 随机任务动画初始化
    /// </summary>
    void SetRandomQuestAnimaion() {
        // Looks up the draw-result effect and card under GachaPanel and starts with the effect
        // hidden.
        m_DrawResult = m_goWndRoot.transform.FindChild("GachaPanel/drawresult").gameObject;
        m_onecard = m_DrawResult.transform.FindChild("Sprite_one").gameObject;

        m_DrawResult.SetActive(false);
    }
    /// <summary>
    /// 开始播放动效
    /// </summary>
    void PlayRandomQuestAnimaion() {
        SetRandomQuestAnimaion();
        m_DrawResult.SetActive(true);
    }

    #endregion

public void OpenPanel()
    {
        // Shows a warning without a button when the player is below the start level or has used up
        // today's tasks. Otherwise, with no task held and a known cost, it asks to confirm the
        // price; in all other cases it opens the window directly.
        if (EyeGlobal.m_RandomTaskStartLevel > Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level)
        {
            string _missionwarn = string.Format(EyeLocale.GetLocalText("6539"), EyeGlobal.m_RandomTaskStartLevel);
            ShowMissionSelectText(_missionwarn, false);
            return;
        }
        // Blocks once the completed count reaches the maximum. With a maximum of 5, a count of 5
        // gives 4 < 5 and is blocked, while a count of 4 passes.
        if (EyeGlobal.m_RandomTaskMaxCount - 1 < EyeGlobal.m_CompleteRandomTaskCount)
        {
            string _missionwarn = string.Format(EyeLocale.GetLocalText("6538"));
            ShowMissionSelectText(_missionwarn, false);
            return;
        }

        // Reads the flag through the singleton instance. A null m_QuestCost, as happens before any
        // Refresh, skips the prompt.
        if (!Singleton<BreakoutMissionPanel>.Instance.m_isPlayQuest && m_QuestCost != null)
        {
            switch (m_QuestCost.CostType)
            {
                case 0://免费选择
                    // The prompt includes the remaining count, maximum minus completed: a maximum
                    // of 5 with 2 completed shows 3. Paid types also append the formatted cost and
                    // currency name.
                    string _missText = EyeLocale.GetLocalText("6534") + "\n" + EyeLocale.GetLocalText("6535") + (EyeGlobal.m_RandomTaskMaxCount - EyeGlobal.m_CompleteRandomTaskCount).ToString() + EyeLocale.GetLocalText("6536") + "\n\n" + EyeLocale.GetLocalText("6537");
                    ShowMissionSelectText(_missText, true);
                    break;
                case 1://金币
                    string _missText0 = EyeLocale.GetLocalText("6534") + "\n" + EyeLocale.GetLocalText("6535") + (EyeGlobal.m_RandomTaskMaxCount - EyeGlobal.m_CompleteRandomTaskCount).ToString() + EyeLocale.GetLocalText("6536") + "\n\n" + EyeLocale.GetLocalText("6537") + "\n\n" +m_QuestCost.Cost.ToString("#,##0") + EyeLocale.GetLocalText("3010");
                    ShowMissionSelectText(_missText0, true);
                    break;
                case 2://钻石
                    string _missText1 = EyeLocale.GetLocalText("6534") + "\n" + EyeLocale.GetLocalText("6535") + (EyeGlobal.m_RandomTaskMaxCount - EyeGlobal.m_CompleteRandomTaskCount).ToString() + EyeLocale.GetLocalText("6536") + "\n\n" + EyeLocale.GetLocalText("6537") + "\n\n" + m_QuestCost.Cost.ToString("#,##0") + EyeLocale.GetLocalText("5185");
                    ShowMissionSelectText(_missText1, true);
                    break;
                default:
                    OpenPanel_real();
                    break;

            }
        }
        else
        {
            OpenPanel_real();
        }
    }

    private void ShowMissionSelectText(string _text, bool _showBtn = true)
    {
        // Swaps the Mission sub-panel for RandomMission and shows the text. _showBtn false hides
        // the buttons so warnings cannot start a request.
        Transform _quest = m_goWndRoot.transform.FindChild("Mission");
        Transform _randomquest = m_goWndRoot.transform.FindChild("RandomMission");

        if (_quest != null && _randomquest != null)
        {
            _quest.gameObject.SetActive(false);
            _randomquest.gameObject.SetActive(true);

            UILabel _textlabel = _randomquest.FindChild("Label").GetComponent<UILabel>();
            _textlabel.text = _text;

            Transform _btnTrans = _randomquest.FindChild("Button");
            if (_btnTrans != null)
            {
                _btnTrans.gameObject.SetActive(_showBtn);
            }
        }
    }

    private void ShowMissionContent()
    {
        // Reverse of ShowMissionSelectText: shows the task content and hides any draw effect still
        // visible.
        Transform _quest = m_goWndRoot.transform.FindChild("Mission");
        Transform _randomquest = m_goWndRoot.transform.FindChild("RandomMission");

        if (_quest != null && _randomquest != null)
        {
            _randomquest.gameObject.SetActive(false);
            _quest.gameObject.SetActive(true);
            //动效
            if (m_DrawResult != null)
            {
                m_DrawResult.SetActive(false);
            }
        }
    }

    private void OnYesBtnClicked(GameObject go)
    {
        // A free row (type 0, cost 0) opens at once. Everything else goes through the money check,
        // which does nothing for a type 0 row with a nonzero cost.
        if (m_QuestCost.CostType == 0 && m_QuestCost.Cost == 0)
        {
            OpenPanel_real();
        }
        else
        {
            CheckEnoughMoney();
        }
    }

    void CheckEnoughMoney()
    {
        // Gold is NonMoney and the second currency is Cash plus NonCash. Both are truncated to int
        // before comparing with the cost.
        sdMainChar m_mainCharacter = Singleton<sdGlobalDatabase>.Instance.mainChar;
        sdPlayerProperty m_prooperty = (sdPlayerProperty)m_mainCharacter.Property;
        int _mainCharacterGold = (int)m_prooperty.NonMoney;				// 主角的金币数		
        int _mainCharacterCoin = (int)(m_prooperty.Cash + m_prooperty.NonCash);				// 主角的铜钱数

        switch (m_QuestCost.CostType)
        {
            case 1://金钱
                // Too little gold shows a message. Too little of the second currency opens the
                // mall charge tab instead.
                if (_mainCharacterGold >= m_QuestCost.Cost)
                {
                    // open quest win.
                    OpenPanel_real();
                }
                else
                {
                    Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5602"), null, false);
                }
                break;
            case 2://钻石
                if (_mainCharacterCoin >= m_QuestCost.Cost)
                {
                    OpenPanel_real();
                }
                else
                {
                    Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.TAB_NAME_CHARGE);
                }
                break;
            default:
                break;
        }
    }

    void OpenPanel_real()
    {
        // Without a held task, and with level and daily count allowed, it starts the draw tweens,
        // schedules the new-task request after one second, shows the small loading mask and plays
        // the draw effect instead of opening the window.
        if (!_miniTaskBar.activeInHierarchy)
        {

            if (!Singleton<BreakoutMissionPanel>.Instance.m_isPlayQuest && (EyeGlobal.m_RandomTaskMaxCount - 1) >= EyeGlobal.m_CompleteRandomTaskCount
                    && EyeGlobal.m_RandomTaskStartLevel <= Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level)
            {
                m_tweenRotation.enabled = true;
                m_tweenColor.enabled = true;

                // The request is scheduled rather than sent now, so the draw animation plays
                // first.
                Invoke("Send_CS_GET_RANDOM_TASK_REQ", 1f);
                //数据设置遮罩层
                sdUILoading.ActiveSmallLoadingUI(false, 10);
                PlayRandomQuestAnimaion();
                return;
            }
        }
        else
        {
            
            // When the bar is visible, a request also needs an empty task map. Otherwise the
            // window opens with the held task.
            if (!Singleton<BreakoutMissionPanel>.Instance.m_isPlayQuest && (EyeGlobal.m_RandomTaskMaxCount - 1) >= EyeGlobal.m_CompleteRandomTaskCount &&
                    EyeGlobal.m_RandomTaskStartLevel <= Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level
                    && m_missionInfos.Count == 0)
            {
                m_tweenRotation.enabled = true;
                m_tweenColor.enabled = true;

                Invoke("Send_CS_GET_RANDOM_TASK_REQ", 1f);
                //数据设置遮罩层
                sdUILoading.ActiveSmallLoadingUI(false, 10);
                PlayRandomQuestAnimaion();
                return;
            }
        }
        {
            // Opening resets the window: NPC portraits, title, stage label, brief and reward frame
            // are hidden and old buttons destroyed, so RefreshMainTask rebuilds them for the held
            // task.
            _bWndOpen = true;

            if (m_goWndRoot != null)
            {
                m_goWndRoot.SetActive(true);

                ShowMissionContent();

                // Zero never matches a held task id in RefreshMainTask's comparison, so the next
                // refresh rebuilds the content.
                _currMissionId = 0;
                if (m_goWndRoot.transform.FindChild("Mission/NpcRoot").childCount > 0)
                {
                    Transform npcTransform = m_goWndRoot.transform.FindChild("Mission/NpcRoot");
                    foreach (Transform trans in npcTransform)
                    {
                        trans.gameObject.SetActive(false);
                    }
                }
                m_goWndRoot.transform.FindChild("Mission/Content/Title/Text").gameObject.SetActive(false);
                m_goWndRoot.transform.FindChild("Mission/Content/Center/Stage/StageLabel").gameObject.SetActive(false);
                m_goWndRoot.transform.FindChild("Mission/Content/Center/QuestBrief").gameObject.SetActive(false);

                m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe").gameObject.SetActive(false);
                // Destroyed buttons leave the scene only at the end of the frame, and the new
                // clones get the same names.
                if (m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot").childCount > 0)
                {
                    Transform BtnRootTransform = m_goWndRoot.transform.FindChild("Mission/Content/Center/Reward/Iconframe/BtnRoot");
                    foreach (Transform trans in BtnRootTransform)
                    {
                        Object.Destroy(trans.gameObject);
                    }
                }

                // Forces the next Update to refresh right away instead of waiting up to a second.
                _lastTime = 0;
            }
        }
    }

    void OnGetBtn(GameObject go)
    {
        // A disabled button means a reward request is already pending. Otherwise the window closes
        // and the finish dialogue path for the current task starts.
        if (go.GetComponent<UIButton>().enabled == false)
        {
            return;
        }
        ClosePanelImm();
        ShowDialogue(_currMissionId, false);
    }

    //加载
    public void OnPanelLoaded(ResLoadParams param, Object obj)
    {
        // The loading mask is turned off before the checks, so it is also cleared when the load
        // failed or belongs to another panel.
        sdUILoading.ActiveSmallLoadingUI(false, 10);

        if (obj == null)
        {
            return;
        }
        // Only the load tagged MissionPanel is used; other results are ignored.
        if (param.info != "MissionPanel")
        {
            return;
        }

        m_goWndRoot = Object.Instantiate(obj) as GameObject;
        m_goWndRoot.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
        m_goWndRoot.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        m_goWndRoot.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        m_goWndRoot.SetActive(true);

        {
            _closeBtn = m_goWndRoot.transform.FindChild("MainFrame/btn_Close").GetComponent<UIButton>();
            UIEventListener.Get(_closeBtn.gameObject).onClick = OnCloseBtn;
        }

        // set click event
        UIEventListener.Get(m_goWndRoot.transform.FindChild("bg_grey").gameObject).onClick = OnCloseBtn;

        OpenPanel();
    }

  
    public bool IsOpen()
    {
        return _bWndOpen;
    }

    /// <summary>
    /// Does nothing while the window was never created. Otherwise it clears the open flag and hides
    /// the quest menu through UIMgr.
    /// </summary>
    public void ClosePanel()
    {
        if (m_goWndRoot == null)
            return;

        _bWndOpen = false;

		UIMgr.Hide(eUI.QUEST_MENU);
    }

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
    /// 领取任务，发送request消息
    /// </summary>
    public void Send_CS_GET_RANDOM_TASK_REQ()
    {
        // The request has no fields to set; the server's answer arrives as GetMainTaskNotify.
        CS_GET_RANDOM_TASK_REQ req = new CS_GET_RANDOM_TASK_REQ();
        SDNetGlobal.SendMessage(req);
    }

    /// <summary>
    /// 发送删除任务到服务器
    /// </summary>
    private void Send_CS_REMOVE_TASK_REQ()
    {
        CS_REMOVE_TASK_REQ req = new CS_REMOVE_TASK_REQ();
        // Sends the task currently built into the window, so it relies on _currMissionId being set
        // by RefreshMainTask.
        req.m_TaskID = _currMissionId;
        SDNetGlobal.SendMessage(req);
    }
}
