/*
 * Runs the mission reward window. It keeps per-mission state for normal and everyday missions, fed
 * by server notifications, and checks each mission's first condition against local game state. It
 * then lays out the list rows with their rewards and Get/Goto buttons. Each notify handler updates
 * _normalMissionInfos or _everydayMissionInfos and then calls RefreshViewItem, which runs
 * CheckMissionFinished to rebuild _conditionCheckInfos before it builds the rows and
 * _missionGotos. A Goto or Get click parses the mission id from the button name, walks the player
 * to the dialogue NPC when needed and plays the start or finish dialogue, then opens the matching
 * game window or sends the reward request. Update polls every two seconds to keep the town menu's
 * event badge in step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Reached through Singleton&lt;MissionPanel2&gt;, so the network handlers, the click callbacks and
/// the polling loop all share the dictionaries held below.
/// </summary>
public class MissionPanel2 : Singleton< MissionPanel2 >
{
    #region Old_Mission
    /// <summary>
    /// Snapshot of a listed mission's first condition, built for each row in RefreshViewItem and
    /// read when that row's Goto button is used. conditionId picks the destination in MissionGoto,
    /// para0 and para1 carry the map, stage or mode numbers the jump needs, and mainTaskID is the
    /// id ShowDialogue looks up in the mission table.
    /// </summary>
    public class MissionGotoInfo {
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
    }
    /// <summary>
    /// Keyed by mission id and rebuilt on each refresh. The jump methods index it directly, so a
    /// click for an id not in it throws KeyNotFoundException.
    /// </summary>
    private Dictionary<int, MissionGotoInfo> _missionGotos = new Dictionary<int,MissionGotoInfo>();
    /// <summary>
    /// Mission id that waits for a dialogue to end. It is set just before subscribing to
    /// guideDialogueEnd and read by whichever end callback fires, and the start and finish flows
    /// share it.
    /// </summary>
    private int m_missionID;
    /// <summary>
    /// Maps each row's Get button object to its mission id. It is cleared together with
    /// _missionGotos before each rebuild, because Dictionary.Add throws on an existing key.
    /// </summary>
    private Dictionary< GameObject, int > _goodsGet = new Dictionary<GameObject, int>();

    /// <summary>
    /// Set to true when Goto is clicked. Jump paths that show a message or an external page instead
    /// of a window reset it to false, so OnMissionGoto leaves the reward window open.
    /// </summary>
    private bool m_isCloseUI = false;
    #endregion

    #region NewMission

    /// <summary>
    /// Client state for one mission. cd00 is the progress counter reported by the server and is
    /// passed to CheckCondition as cd0. bFinished marks an everyday mission as done and is also
    /// passed as the forced-pass flag.
    /// </summary>
    public class MissionInfo{
        public int missionId;           // 任务id
        public bool isActive = false;   // 激活的C0条件是否满足
        public bool bFinished = false;  // 激活的C1条件是否满足
        public int cd00;               // 最近一次激活任务进度
    }

    //自带的任务数据[任务ID ， 任务数据]
    private Dictionary<int, MissionInfo> _normalMissionInfos = new Dictionary<int, MissionInfo>();
    //每日任务数据[任务ID ， 任务数据]
    private Dictionary<int, MissionInfo> _everydayMissionInfos = new Dictionary<int, MissionInfo>();
    //任务C条件数据
    private Dictionary<int, ConditionCheckInfo> _conditionCheckInfos = new Dictionary<int, ConditionCheckInfo>();
    /// <summary>
    /// Both flags are recomputed by CheckMissionFinished. They drive the red dots on the two tab
    /// buttons and the town badge.
    /// </summary>
    public bool _normalMissionPass;
    public bool _everydayMissionPass;
    /// <summary>
    /// Result of CheckCondition for one mission. exist says the mission has a condition to show,
    /// pass says it is met, and descText is the label with its progress suffix. finished is copied
    /// from the everyday state and makes the row show the completed sprite.
    /// </summary>
    public class ConditionCheckInfo{
        public bool exist = false;
        public bool pass = false;
        public string descText;
        public bool finished = false;
    }

    /// <summary>
    /// Empties both mission lists. _conditionCheckInfos and the row maps stay as they are until the
    /// next refresh rebuilds them.
    /// </summary>
    public void ClearData()
    {
        _normalMissionInfos.Clear();
        _everydayMissionInfos.Clear();
    }

    /// <summary>
    /// Seeds the everyday list from the mission table: each type 3 mission whose TaskStartLevel the
    /// selected role has reached is added already marked finished. EveryTaskListNotify later clears
    /// bFinished for the missions the server reports, so any seeded mission the server does not
    /// list keeps showing as completed. Normal missions enter only through server notifications.
    /// </summary>
    public void InitTaskData()
    {
        //只保存每日任务的数据：activie ，remove
        _everydayMissionInfos.Clear();
        _normalMissionInfos.Clear();

        // The level comes from the lobby role list entry for the last selected role, not from the
        // in-game character.
        sdPlayerInfo role = SDNetGlobal.playerList[SDNetGlobal.lastSelectRole];
        foreach (DictionaryEntry t in sdConfDataMgr.Instance().m_missionDB)
        { 
            Mission pMission = (Mission)t.Value;

            // Type 3 marks an everyday mission, the same split GetMainTaskNotify uses.
            if (pMission.TaskType == 3){
                if (role.mLevel >= pMission.TaskStartLevel){
                    MissionInfo mi0 = new MissionInfo();
                    mi0.bFinished = true;
                    mi0.missionId = pMission.MainTaskID;
                    _everydayMissionInfos[pMission.MainTaskID] = mi0;
                }
            }
        }
    }

    /// <summary>
    /// Minimum main character level for the everyday red dot in CheckMissionFinished. At 1, any
    /// spawned character qualifies.
    /// </summary>
    public static int ms_nEverydayTaskOpenLevel = 1;
    public static int ms_base = 100000000;
    //处理特殊的任务Finish
    public void RemoveMainTaskNotify(CliProto.SC_REMOVE_MAIN_TASK_NTF netMsg)
    {
        // The reward popup appears only when the removed id equals s_FinishedMainTaskId, the id
        // this client last requested a reward for in GetTaskRewardReq. Removals for any other
        // reason only update state.
        if (_everydayMissionInfos.ContainsKey(netMsg.m_MainTaskID))
        {
            if (netMsg.m_MainTaskID == s_FinishedMainTaskId)
            {
                Mission pMission = sdConfDataMgr.Instance().m_missionDB[s_FinishedMainTaskId] as Mission;
                
                // ActualExp is the scaled experience RefreshViewItem stored when the row was
                // drawn. When it is non-zero, a third entry with item 300 and that amount is
                // added. The count argument matches the array length, 3 or 2.
                if ( pMission.ActualExp != 0 )
                {
                    Singleton<GetItemTips>.Instance.Init(string.Format(EyeLocale.GetLocalText("5391")), new GetItemTips.ItemInfo[]
					{
						new GetItemTips.ItemInfo(pMission.r0_ItemID, pMission.r0_Count),
						new GetItemTips.ItemInfo(pMission.r1_ItemID, pMission.r1_Count),
						new GetItemTips.ItemInfo(300, pMission.ActualExp)
					}, 3, 0.3f);
                }
                else
                {
                    Singleton<GetItemTips>.Instance.Init(string.Format(EyeLocale.GetLocalText("5391")), new GetItemTips.ItemInfo[]
					{
						new GetItemTips.ItemInfo(pMission.r0_ItemID, pMission.r0_Count),
						new GetItemTips.ItemInfo(pMission.r1_ItemID, pMission.r1_Count)
					}, 2, 0.3f);
                }
                Singleton<GetItemTips>.Instance.OpenPanel();
            }
            // Everyday missions stay in the list and are only marked finished, so their row shows
            // the completed sprite.
            _everydayMissionInfos[netMsg.m_MainTaskID].bFinished = true;
        }

        if (_normalMissionInfos.ContainsKey(netMsg.m_MainTaskID))
        {
            if (netMsg.m_MainTaskID == s_FinishedMainTaskId)
            {
                Mission pMission = sdConfDataMgr.Instance().m_missionDB[s_FinishedMainTaskId] as Mission;
                if (pMission.ActualExp != 0)
                {
                    Singleton<GetItemTips>.Instance.Init(string.Format(EyeLocale.GetLocalText("5391")), new GetItemTips.ItemInfo[]
                    {
                        new GetItemTips.ItemInfo(pMission.r0_ItemID, pMission.r0_Count),
                        new GetItemTips.ItemInfo(pMission.r1_ItemID, pMission.r1_Count),
                        new GetItemTips.ItemInfo(300, pMission.ActualExp)
                    }, 3, 0.3f);
                }
                else
                {
                    Singleton<GetItemTips>.Instance.Init(string.Format(EyeLocale.GetLocalText("5391")), new GetItemTips.ItemInfo[]
                    {
                        new GetItemTips.ItemInfo(pMission.r0_ItemID, pMission.r0_Count),
                        new GetItemTips.ItemInfo(pMission.r1_ItemID, pMission.r1_Count)
                    }, 2, 0.3f);
                }
                Singleton<GetItemTips>.Instance.OpenPanel();
            }

            // Normal missions are removed outright. The achievement keyed by the same id is then
            // unlocked through EyeGPGS.
            _normalMissionInfos.Remove(netMsg.m_MainTaskID);

            EyeGPGS.UnlockAchievement(netMsg.m_MainTaskID);
        }
        // Redraws no matter which list held the id. An id found in neither list changes nothing
        // but still triggers the redraw.
        RefreshViewItem();
    }
    //处理任务进度
    public void MainTaskInfoNotify(CliProto.SC_MAIN_TASK_INFO_NTF netMsg)
    {
        // Copies the new progress counter into whichever list holds the mission. The redraw turns
        // it into the progress text through CheckCondition.
        if (_everydayMissionInfos.ContainsKey(netMsg.m_MainTasksInfo.m_MainTaskID))
        {
            _everydayMissionInfos[netMsg.m_MainTasksInfo.m_MainTaskID].cd00 = netMsg.m_MainTasksInfo.m_CD00;
        }

        if (_normalMissionInfos.ContainsKey(netMsg.m_MainTasksInfo.m_MainTaskID))
        {
            _normalMissionInfos[netMsg.m_MainTasksInfo.m_MainTaskID].cd00 = netMsg.m_MainTasksInfo.m_CD00;
        }
        RefreshViewItem();
    }

    //服务器添加任务之后的激活通知，包括普通任务和每日任务
    public void GetMainTaskNotify(CliProto.SC_GET_MAIN_TASK_NTF netMsg)
    {
        // The mission type decides the list: type 2 goes to the normal list and type 3 to the
        // everyday list. A mission already present returns before the redraw, and a mission of any
        // other type only triggers the redraw.
        Mission pMission = sdConfDataMgr.Instance().m_missionDB[netMsg.m_MainTaskID] as Mission;
        if ( pMission.TaskType == 2 )
        {
            if (_normalMissionInfos.ContainsKey(netMsg.m_MainTaskID))
            {
                return;
            }
            MissionInfo mi = new MissionInfo();
            mi.missionId = netMsg.m_MainTaskID;
            _normalMissionInfos.Add(netMsg.m_MainTaskID, mi);
        }
        else if( pMission.TaskType == 3 )
        {
            //任务上来，多半是噩梦将领的任务
            if (_everydayMissionInfos.ContainsKey(netMsg.m_MainTaskID))
            {
                return;
            }
            MissionInfo mi = new MissionInfo();
            mi.missionId = netMsg.m_MainTaskID;
            _everydayMissionInfos.Add(netMsg.m_MainTaskID, mi);
        }
        RefreshViewItem();
    }

    //清楚任务数据
    public void ClearMission()
    {
        // Same effect as ClearData: both lists are emptied and nothing is redrawn.
        _normalMissionInfos.Clear();
        _everydayMissionInfos.Clear();
    }

    /// <summary>
    /// Adds one normal mission, with its progress, from a server task list. A Hashtable returns
    /// null for a missing key, so the as-cast gives null and unknown ids are skipped. Ids already
    /// listed keep their old progress. Nothing is redrawn here.
    /// </summary>
    public void NormalTaskListNotify(CliProto.SSimpleMainTaskInfo taskinfo)
    {
        MissionInfo mi = new MissionInfo();
        Mission pMission = sdConfDataMgr.Instance().m_missionDB[taskinfo.m_MainTaskID] as Mission;
        if (pMission == null)
        {
            return;
        }

        if (_normalMissionInfos.ContainsKey(taskinfo.m_MainTaskID))
        {
            return;
        }

        mi.missionId = taskinfo.m_MainTaskID;
        mi.cd00 = taskinfo.m_CD00; //进度
        _normalMissionInfos.Add(taskinfo.m_MainTaskID, mi);
    }

    /// <summary>
    /// Unlike the normal variant, this updates an existing entry in place. It clears bFinished and
    /// overwrites the progress, which undoes the finished flag InitTaskData set.
    /// </summary>
    public void EveryTaskListNotify( CliProto.SSimpleMainTaskInfo taskinfo )
    {
        MissionInfo mi = null;
        Mission pMission = sdConfDataMgr.Instance().m_missionDB[taskinfo.m_MainTaskID] as Mission;
        if (pMission == null)
        {
            return;
        }

        if (_everydayMissionInfos.ContainsKey(taskinfo.m_MainTaskID))
        {
            mi = _everydayMissionInfos[taskinfo.m_MainTaskID];
        }
        else
        {
            // A mission not yet listed is created and added, then filled by the same three
            // assignments as an existing one.
            mi = new MissionInfo();
            _everydayMissionInfos.Add(taskinfo.m_MainTaskID, mi);
        }
        mi.bFinished = false;
        mi.missionId = taskinfo.m_MainTaskID;
        mi.cd00 = taskinfo.m_CD00; //进度
    }

    void Start()
    {
    }

    /// <summary>
    /// Sets a row's description and picks one of four button states. No condition gives a grey,
    /// disabled Get button. Finished shows only the completed sprite. A met condition gives an
    /// active, twinkling Get button. Anything else shows the Goto button. The button names must
    /// already carry the mission id suffix, which CreateItem or the rename loop in RefreshViewItem
    /// provides.
    /// </summary>
    private void RefreshMissionDescription(GameObject root, ConditionCheckInfo conditionCheckInfo, int Id)
    {
        GameObject buttonGet = root.transform.FindChild("ButtonGet" + Id).gameObject;
        GameObject buttonGoto = root.transform.FindChild("ButtonGoto" + Id).gameObject;
        GameObject complete = root.transform.FindChild("Sprite_completed").gameObject;
        root.transform.FindChild("Desc2").GetComponent< UILabel >().text = conditionCheckInfo.descText;
        // Condition id 0 arrives here with exist false even though CheckCondition reports it as
        // passed, so the row's Get button is disabled and OnClick_Get ignores it.
        if( conditionCheckInfo.exist == false ){
            buttonGet.SetActive(true);
            buttonGet.GetComponent<UISprite>().spriteName = "btn_2d";
            buttonGet.GetComponent< UIButton >().enabled = false;
            buttonGet.transform.FindChild("fx_twinkling").gameObject.SetActive(false);
            buttonGoto.SetActive(false);
            complete.SetActive(false);
        }else{
            if(conditionCheckInfo.finished){
                buttonGet.SetActive(false); 
                buttonGoto.SetActive(false);
                complete.SetActive(true);
            }else{
                complete.SetActive(false);
                if( conditionCheckInfo.pass ){
                    //开启领取按钮
                    buttonGet.GetComponent<UISprite>().spriteName = "btn";
                    buttonGet.transform.FindChild("fx_twinkling").gameObject.SetActive(true);
                    buttonGet.SetActive(true);
                    buttonGet.GetComponent< UIButton >().enabled = true; 
                    buttonGoto.SetActive(false);
                }else{
                    buttonGet.SetActive(false);
                    buttonGoto.SetActive(true);
                    buttonGoto.GetComponent< UIButton >().enabled = true;
                }
            }
        }
    }
    #region Missio_Condition2Jump
    /// <summary>
    /// Opens the preparation screen at the current progress point for index 0. UpdateLevelProgress
    /// runs first so that point includes the latest clears.
    /// </summary>
    public void Mission_RoleLevel(int missionID)
    {
        sdWorldMapPath.UpdateLevelProgress();
        int nStage = 0;
        nStage = sdWorldMapPath.GetLevelProgress(0);
        Singleton<sdUICharacter>.Instance.ShowLevelPrepare(nStage);
    }

    public void Mission_Level(int missionID)
    {
        sdWorldMapPath.UpdateLevelProgress();

        // para0 is used directly as the level id. If the world map reports it invalid, a message
        // is shown and m_isCloseUI is cleared so the mission window stays open.
        int mapID = _missionGotos[missionID].para0;
        int stageID = mapID % 10;
        if (!sdWorldMapPath.IsLevelValid(mapID))
        {
            Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5311") , null, false);
            m_isCloseUI = false;
        }
        else
        {
            //展示关卡准备界面
            Singleton<sdUICharacter>.Instance.ShowLevelPrepare(mapID);
        }
    }

    public void Misson_Battle(int missionID)
    {
        int wid = _missionGotos[missionID].para0;
        int cid = _missionGotos[missionID].para1;
        // wid 0 means there is no fixed target. The player's progress point for index cid-1 is
        // opened, with cid raised to 1 when below it, so cid 0 and cid 1 both read index 0.
        if (wid == 0)
        {
            sdWorldMapPath.UpdateLevelProgress();
            if (cid < 1)
            {
                cid = 1;
            }
            int id13 = sdWorldMapPath.GetLevelProgress(cid - 1);
            Singleton<sdUICharacter>.Instance.ShowLevelPrepare(id13);
        }
        else
        {
            const int nStageStep = 4;   //每4个大关卡一个单元
            const int nDupStep = 4;     //每单元以及4个副本
            // Example: wid 7 and cid 2 give ((7-1)/4 + 1) * 10 = 20, plus (7-1) % 4 + 1 = 3, which
            // makes 23. Then 23 * 1000 + 10 + 2 = 23012. Integer division makes wid 5 through 8
            // share the same tens digit.
            int checkpointID = (((wid - 1) / nStageStep + 1) * 10 + ((wid - 1) % nDupStep + 1)) * 1000 + 10 + cid;
            // The computed id is checked against the world map before opening. An invalid one
            // shows the same message as Mission_Level and keeps the window open.
            if (!sdWorldMapPath.IsLevelValid(checkpointID))
            {
                Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5311"), null, false);
                m_isCloseUI = false;
                return;
            }
            Singleton<sdUICharacter>.Instance.ShowLevelPrepare(checkpointID);
        }
    }

    /// <summary>
    /// Second dispatch step for the condition ids MissionGoto forwards here. The int is cast to the
    /// protocol enum, so only the role level, level, battle and PVP members act, and every other
    /// value falls to the default.
    /// </summary>
    public void MoveNpcCB(int missionID)
    {
        int conditionId = _missionGotos[missionID].conditionId;
        if (conditionId == 0)
        {
            return;
        }
        switch ((HeaderProto.EMainTaskCondition)conditionId)
        {
        case HeaderProto.EMainTaskCondition.MTASK_CONDITION_TYPE_RoleLevel:
            Mission_RoleLevel(missionID);
            break;
        case HeaderProto.EMainTaskCondition.MTASK_CONDITION_TYPE_Level:
            Mission_Level(missionID);
            break;
        case HeaderProto.EMainTaskCondition.MTASK_CONDITION_TYPE_Battle:
            Misson_Battle(missionID);
            break;
        case HeaderProto.EMainTaskCondition.MTASK_CONDITION_TYPE_pvp:
        case HeaderProto.EMainTaskCondition.MTASK_CONDITION_TYPE_PVPLevel:
            // PVP jumps need main character level 12. Below that a message is shown and the PVP
            // screen stays closed. When a match request is pending, one match request is sent and
            // the flag is cleared. The player's PVP profile is requested in either case.
            if (Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level < 12)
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
        default:
                break;
        }
    }

    #endregion

    /// <summary>
    /// Maps a mission's stored condition id to the game window that helps complete it. Each case
    /// opens a window or shows a message, and then the mission window is pushed on the window stack
    /// as Mission2. The cases that return early (condition 0, full stamina, PVP below level 12)
    /// skip that push.
    /// </summary>
    private void MissionGoto(int missionID)
    {
        int conditionId = _missionGotos[missionID].conditionId;
        if (conditionId == 0)
        {
            return;
        }

        switch (conditionId)
        {
            case 1:                         //角色等级
                this.MoveNpcCB(missionID);
                break;
            case 2:                         //综合技能等级
                Singleton<sdUICharacter>.Instance.ShowSkillWnd();
                break;
            case 3:                         //指挥站等级（玩家等级）
                this.MoveNpcCB(missionID);
                break;
            case 4:                         //布阵达到等级
                this.MoveNpcCB(missionID);
                break;
            case 5:                         //任一装备指定属性
            case 12:                        //装备初始属性
                Singleton<sdUICharacter>.Instance.ShowRoleWnd(false);
                break;
            case 6:                         //宝石合成个数至指定阶
                Singleton<sdUICharacter>.Instance.ShowItemUpWnd(true, ItemUpPanel.GemSet);
                break;
            case 7:                         //单次魔塔中某层
                Singleton<sdMallManager>.Instance.ActiveMagicTowerPanel(null);
                break;
            case 8:                         //伙伴系统中【培养】系统
                Singleton<sdUIPetControl>.Instance.ActivePetGrowPnl(0, 3);
                break;
            case 9://发送公会
            case 10://邀请好友
                UIMgr.Show(eUI.FRIEND, null);
                break;
            case 11://冲击pvp排名
            case 13://pvp梯度
                this.MoveNpcCB(missionID);
                break;
            case 14:                        //购买VIP等级
                Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.TAB_NAME_CHARGE);
                break;
            case 15:                        //技能总等级达到
                Singleton<sdUICharacter>.Instance.ShowSkillWnd();
                break;
            case 16:                        //世界Boss任务
                Singleton<sdUICharacter>.Instance.ShowWorldHero(true);
                break;
            case 17:                        //混沌之战任意混沌之战击败指定次数
                Singleton<ChaosEnterPanel>.Instance.OpenPanel();
                break;
            case 18:
                Singleton<sdActGameControl>.Instance.ActiveWorldBossWnd(null);
                break;
            case 39:
                Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.TAB_NAME_MALL);
                break;
            case 19:                        //购买体力次数以及金手指次数
            case 40:
                if (_missionGotos[missionID].para0 == 1)  //en货币类型， 1，为体力，2， 为金手指
                {
                    sdMainChar pMainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
                    if (pMainChar != null)
                    {
                        sdPlayerProperty pProperty = (sdPlayerProperty)Singleton<sdGlobalDatabase>.Instance.mainChar.Property;
                        int nCurrentEP = pProperty.EP;
                        int nMaxEP = pProperty.MaxEP;

                        // With stamina already at or above its maximum, a message replaces the
                        // purchase panel. When no main character exists the check is skipped and
                        // the panel opens anyway.
                        if (nCurrentEP >= nMaxEP)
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
            // Condition 20 opens nothing but still pushes the mission window.
            case 20:
                //战旗等级-- 直接工会和战旗通用
                break;
            case 25:                        //xp贵族
                sdUIActCard.OnClickActCard(1004);
                break;
            case 26:                        //王室会员
                sdUIActCard.OnClickActCard(1003);
                break;
            case 27:                        //至尊会员
                sdUIActCard.OnClickActCard(1005);
                break;
            case 28:                        //闯塔任意武道寺总关数
            case 29:                        //闯塔推向拉马特数要塞外最高总关数
                Singleton<sdUIFmTowerControl>.Instance.ActiveFmTowerWnd(null);
                break;
            case 30:                        //装备升级
                Singleton<sdUICharacter>.Instance.ShowRoleWnd(false);
                break;
            case 31:
                // The guild jumps 31 to 33 need a guild id other than 0. Without one, a message
                // line is shown instead of the guild windows.
                if (Singleton<sdGuildManager>.Instance.m_DBID != 0)
                {
                    Singleton<sdUICharacter>.Instance.ShowGuildMainWnd(true, false);
                    Singleton<sdUICharacter>.Instance.ShowGuildPrayWnd(true);
                }
                else
                {
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5861")));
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
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5861")));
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
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5861")));
                }
                break;
            case 34:                        //武学升级
                Singleton<sdUISpellControl>.Instance.ActiveSpellWnd(null);
                break;
            case 35:                        //组队副本
                Singleton<sdUICharacter>.Instance.ShowTeamCopyWnd((eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTMODE));
                break;
            case 36:
                switch (_missionGotos[missionID].para0)
                {
                    case 1://PVP模式（修罗战场PVP）
                        if (Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level < 12)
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
                    case 2://世界之战
                        Singleton<sdUICharacter>.Instance.ShowWorldHero(true);
                        break;
                    case 3://混沌之战
                        Singleton<ChaosEnterPanel>.Instance.OpenPanel();
                        break;
                    default: break;
                }
               break;
            case 37://诸神战场 暂时屏蔽
              Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5739"));
              break;
            case 50:
                // Both social branches clear m_isCloseUI so the mission window stays open. para0 2
                // asks for confirmation and runs TwitterPost on OK. Other para0 values do nothing
                // before the push.
                switch (_missionGotos[missionID].para0)
                {
                    case 1:
                        m_isCloseUI = false;
                        EyeSDK.Move_to_Lobi_for_mission();
                        break;
                    case 2:                 //Twitter
                        m_isCloseUI = false;
                        Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(string.Format(EyeLocale.GetLocalText("6710")), TwitterPost, null, 0, -710f);
                        break;
                }
                break;

            default:
                break;
        }

        Singleton<sdUICharacter>.Instance.PushWnd("Mission2", null);

    }
    /// <summary>
    /// Builds the text from two localized strings, opens it with Application.OpenURL, and then
    /// passes 2 to Send_CS_MAIN_TASK_SNS_NTF, the same value as para0 in condition 50's branch. The
    /// notify is sent right after the open call, without waiting for anything.
    /// </summary>
    public void TwitterPost()
    {
        string desc = EyeLocale.GetLocalText("6570");
        string body = string.Format("{0}{1}", desc, EyeLocale.GetLocalText("6711"));
        UnityEngine.Application.OpenURL(body);
        sdAwardCenterMsg.Send_CS_MAIN_TASK_SNS_NTF(2);
    }
    /// <summary>
    /// Click handler for a row's Goto button. Disabled buttons are ignored. The mission id comes
    /// from the object name: 'ButtonGoto' is ten characters long, so 'ButtonGoto1203' yields 1203.
    /// int.Parse throws if the suffix is not a number.
    /// </summary>
    private void OnMissionGoto(GameObject go)
    {
        if( go.GetComponent< UIButton >().enabled == false ){
            return;
        }

        m_isCloseUI = true;
        string s_nMissionID = go.name;
        s_nMissionID = s_nMissionID.Substring(10);
        int nMissionID = int.Parse(s_nMissionID);
        
        // m_isCloseUI is set before the jump so synchronous paths can stop the close. When
        // ShowDialogue starts a walk or a dialogue instead, MissionGoto runs later, and by then
        // the window has already been hidden.
        ShowDialogue(nMissionID, true);

        if ( m_isCloseUI )
            UIMgr.Hide(eUI.MISSION_REWARD);
    }

    #region Task_Goto 

    /// <summary>
    /// Static id of the last reward request. RemoveMainTaskNotify compares against it to decide
    /// whether to show the reward popup. It is assigned only in GetTaskRewardReq, so it keeps the
    /// last requested id until the next request.
    /// </summary>
    private static int s_FinishedMainTaskId = 0;
    
    //GO按钮点击的时候显示对话
    private void TaskGo_MoveEndCB(int cbid)
    {
        Hashtable missionDB = sdConfDataMgr.Instance().m_missionDB;
        if (missionDB.ContainsKey(cbid))
        {
            Mission item = missionDB[cbid] as Mission;
            int movieid = item.startDialogue;
            if (movieid != 0)
            {
                Hashtable Movie = sdConfDataMgr.Instance().m_Movie;
                if (Movie.ContainsKey(movieid))
                {
                    stStageMovie stageInfo = (stStageMovie)Movie[movieid];
                    if (stageInfo.movieList[0].nType == 2)//跳过任务直接跳到相应系统
                    {
                        MissionGoto(cbid);
                    }
                    else
                    {
                        sdMovieDialogue movieBox = sdGameLevel.instance.AddMovieDialogue();
                        if (movieBox != null)
                        {
                            string npcModel = stageInfo.movieList[0].npcModel;
                            GameObject npc = GameObject.Find(npcModel);
                            if (npc != null)
                            {
                                Vector3 dir = (npc.transform.position - Singleton<sdGlobalDatabase>.Instance.mainChar.transform.position);
                                // Zeroing y before normalising keeps the turn horizontal, so an
                                // NPC standing higher or lower does not tilt the character.
                                dir.y = 0;
                                dir.Normalize();
                                Singleton<sdGlobalDatabase>.Instance.mainChar.spinToTargetDirection(dir);
                            }
                            movieBox.SetMovieInfo(stageInfo.movieList[0].stageID, false, true, Vector3.one, Vector3.zero);
                            // The end callback takes no argument and reads the id from this field,
                            // so the field must be set before the subscription.
                            m_missionID = cbid;
                            sdGameLevel.instance.guideDialogueEnd += TaskGo_DialogueEndCB;
                        }
                        else
                        {
                            MissionGoto(cbid);
                        }
                    }
                }
                else
                {
                    MissionGoto(cbid);
                }
            }
            else
            {
                MissionGoto(cbid);
            }
        }
        else{
            MissionGoto(cbid);
        }
    }
    /// <summary>
    /// Runs the jump for the stored id and then unsubscribes itself, so a later dialogue does not
    /// run the same jump again.
    /// </summary>
    private void TaskGo_DialogueEndCB()
    {
        MissionGoto(m_missionID);
        sdGameLevel.instance.guideDialogueEnd -= TaskGo_DialogueEndCB;
    }
    //领取完成按钮点击的时候显示对话
    private void TaskFinish_DialogueEndCB()
    {
        // Mirror of TaskGo_DialogueEndCB for the finish flow: it claims the reward for the stored
        // id and detaches itself.
        GetTaskRewardReq(m_missionID);
        sdGameLevel.instance.guideDialogueEnd -= TaskFinish_DialogueEndCB;
    }
    /// <summary>
    /// Same branching as TaskGo_MoveEndCB, but it reads finishDialogue and ends in
    /// GetTaskRewardReq. Every fallback path claims the reward at once. Unlike the start flow, it
    /// does not turn the character toward the NPC.
    /// </summary>
    private void TaskFinish_MoveEndCB(int cbid)
    {
        Hashtable missionDB = sdConfDataMgr.Instance().m_missionDB;
        if (missionDB.ContainsKey(cbid))
        {
            Mission item = missionDB[cbid] as Mission;
            int movieid = item.finishDialogue;
            if (movieid != 0)
            {
                Hashtable Movie = sdConfDataMgr.Instance().m_Movie;
                if (Movie.ContainsKey(movieid))
                {
                    stStageMovie stageInfo = (stStageMovie)Movie[movieid];
                    if (stageInfo.movieList[0].nType == 2)//跳过任务直接领取奖励
                    {
                        GetTaskRewardReq(cbid);
                    }
                    else
                    {
                        sdMovieDialogue movieBox = sdGameLevel.instance.AddMovieDialogue();
                        if (movieBox != null)
                        {
                            m_missionID = cbid;
                            movieBox.SetMovieInfo(stageInfo.movieList[0].stageID, false, true, Vector3.one, Vector3.zero);
                            sdGameLevel.instance.guideDialogueEnd += TaskFinish_DialogueEndCB;
                        }
                        else
                        {
                            GetTaskRewardReq(cbid);
                        }
                    }
                }
                else
                {
                    GetTaskRewardReq(cbid);
                }
            }
            else
            {
                GetTaskRewardReq(cbid);
            }
        }
        else
        {
            GetTaskRewardReq(cbid);
        }
    }
    /// <summary>
    /// Disables the Get button and hides its twinkle before sending, so OnClick_Get ignores repeat
    /// clicks while the request is pending. GameObject.Find returns only active objects, so a row
    /// that is not active is left as it is. The id is stored statically for the removal notify that
    /// follows.
    /// </summary>
    private void GetTaskRewardReq(int cbid)
    {
        GameObject go = GameObject.Find("ButtonGet" + cbid);
        if (go != null)
        {
            go.GetComponent<UIButton>().enabled = false;
            go.transform.FindChild("fx_twinkling").gameObject.SetActive(false);
        }
        s_FinishedMainTaskId = cbid;
        SendGetMainTaskRewardReq();
    }

    /// <summary>
    /// Shared entry for both buttons. bStart selects the start or finish dialogue and the matching
    /// move-end callback. When the dialogue's NPC exists and IsCloseEnough with radius 2 returns
    /// false, the auto-fight controller walks to a point from GoNearby and calls the callback with
    /// the mission id on arrival, and this method returns at once. Without a dialogue or an NPC in
    /// the scene, the callback runs immediately. A mission id absent from the table does nothing.
    /// </summary>
    private void ShowDialogue(int misssionID, bool bStart)
    {
        int nMissionId = _missionGotos[misssionID].mainTaskID;
        Hashtable missionDB = sdConfDataMgr.Instance().m_missionDB;
        if (missionDB.ContainsKey(nMissionId))
        {
            Mission item = missionDB[nMissionId] as Mission;
            int movieId = bStart ? item.startDialogue : item.finishDialogue;
            if (movieId != 0)
            {
                Hashtable Movie = sdConfDataMgr.Instance().m_Movie;
                if (Movie.ContainsKey(movieId))
                {
                    stStageMovie stageInfo = (stStageMovie)Movie[movieId];
                    string npcModel = stageInfo.movieList[0].npcModel;
                    GameObject npc = GameObject.Find(npcModel);
                    if (npc != null)
                    {
                        Vector3 v3 = npc.transform.position;
                        if (sdRoleWndButton.IsCloseEnough(v3, Singleton<sdGlobalDatabase>.Instance.mainChar.gameObject.transform.localPosition, 2f) == false)
                        {
                            FingerControl fc5 = Singleton<sdGlobalDatabase>.Instance.mainChar.AutoFightSystem as FingerControl;
                            if (bStart)
                            {
                                fc5.mPlayerAutoState.SetPoint(sdRoleWndButton.GoNearby(v3, 2f), fc5, new MovePointNotify(TaskGo_MoveEndCB), nMissionId);
                            }
                            else
                            {
                                fc5.mPlayerAutoState.SetPoint(sdRoleWndButton.GoNearby(v3, 2f), fc5, new MovePointNotify(TaskFinish_MoveEndCB), nMissionId);
                            }
                            return;
                        }
                    }
                }
            }
            if (bStart)
            {
                TaskGo_MoveEndCB(nMissionId);
            }
            else
            {
                TaskFinish_MoveEndCB(nMissionId);
            }
        }
    }
    #endregion


    //检查条件是否满足
    public bool CheckCondition(int conditionId, int para0, int para1, int para2, int para3, string desc, int cd0, int cd1, int cd2, bool bPass, ref ConditionCheckInfo conditionCheckInfo)
    {
        if( conditionId == 0 ){
            conditionCheckInfo.exist = false;
            conditionCheckInfo.pass = true;
            conditionCheckInfo.descText = string.Empty;
            return true;
        }
        switch (conditionId)
        {
            case 1://角色等级
                {
                    conditionCheckInfo.exist = true;
                    int nCurrentLevel = 0;
                    // Inside a level with a main character, the live level is used. Otherwise the
                    // lobby role list entry supplies it.
                    if (null != sdGameLevel.instance && null != Singleton<sdGlobalDatabase>.Instance.mainChar)
                    {
                        nCurrentLevel = Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level;
                    }
                    else  //大厅
                    {
                        sdPlayerInfo player = SDNetGlobal.playerList[SDNetGlobal.lastSelectRole];
                        nCurrentLevel = player.mLevel;
                    }

                    if (nCurrentLevel >= para0 || bPass)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para0 + "/" + para0 + ")";
                        return true;
                    }
                    conditionCheckInfo.pass = false;
                    conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + nCurrentLevel + "/" + para0 + ")";

                    return false;
                }
            case 2://综合技能等级
                {
                    // Counts learned skills flagged passive whose level is at least para1. para0
                    // of them are needed.
                    int nLevelTotal = 0;
                    sdHashtable htSkill = Singleton<sdGameSkillMgr>.Instance.GetSkillList();
                    for (int i = 0, end = htSkill.Count; i < end; ++i)
                    {
                        sdSkillProperty pSkillProperty = htSkill.ValueByIndex(i) as sdSkillProperty;
                        if( pSkillProperty.IsLearn == 1 && 
                            pSkillProperty.byIsPassive == 1 &&
                            pSkillProperty.byLevel >= para1 )
                        {
                            nLevelTotal++;
                        }
                    }
                    conditionCheckInfo.exist = true;
                    if ( nLevelTotal >= para0 || bPass )
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para0 + "/" + para0 + ")";
                        return true;
                    }
                    conditionCheckInfo.pass = false;
                    conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + nLevelTotal + "/" + para0 + ")";

                    return false;
                }
            case 3://前哨战某关
                {
                    conditionCheckInfo.exist = true;
                    // para1 0 means a one-time clear check: any star on level para0 counts as 1/1.
                    // Otherwise cd0 is compared with para1 as a count.
                    if (0 == para1)
                    {
                        if (sdWorldMapPath.GetLevelStar(para0) > 0 || bPass)
                        {
                            conditionCheckInfo.pass = true;
                            conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + 1 + "/" + 1 + ")";
                            return true;
                        }

                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + 0 + "/" + 1 + ")";
                        return false;
                    }
                    else
                    {
                        if (cd0 >= para1 || bPass)
                        {
                            conditionCheckInfo.pass = true;
                            conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para1 + "/" + para1 + ")";
                            return true;
                        }
                        conditionCheckInfo.pass = false;
                        conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + cd0 + "/" + para1 + ")";
                        return false;
                    }
                }
            case 4://布阵达到等级
                conditionCheckInfo.exist = true;
                // Formation level compares the server counter with para2, not para0.
                if (cd0 >= para2 || bPass)
                {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para2 + "/" + para2 + ")";
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + cd0 + "/" + para2 + ")";

                return false;
            case 5://任一装备指定属性
                {
                    // A piece of equipment counts when it meets every non-zero threshold: quility
                    // at least para0, level at least para1, upLevel at least para2. A threshold of
                    // 0 accepts any value. para3 is the number of pieces needed, so para0 3, para1
                    // 0, para2 0 and para3 2 needs two pieces of quility 3 or higher.
                    int nTotalFitItemCount = 0;
                    Hashtable ht = Singleton<sdGameItemMgr>.Instance.GetAllItem(2, -1);
                    foreach (DictionaryEntry p in ht)
                    {
                        sdGameItem gameItem = p.Value as sdGameItem;
                        bool bColorOK = false;
                        bool bLevelOK = false;
                        bool bUpLevelOK = false;
                        if (para0 == 0)
                        {
                            bColorOK = true;
                        }
                        else if (gameItem.quility >= para0)
                        {
                            bColorOK = true;
                        }
                        if (para1 == 0)
                        {
                            bLevelOK = true;
                        }
                        else if (gameItem.level >= para1)
                        {
                            bLevelOK = true;
                        }
                        if (para2 == 0)
                        {
                            bUpLevelOK = true;
                        }
                        else if (gameItem.upLevel >= para2)
                        {
                            bUpLevelOK = true;
                        }
                        if (bColorOK && bLevelOK && bUpLevelOK)
                        {
                            nTotalFitItemCount++;
                        }
                    }
                    conditionCheckInfo.exist = true;
                    if (nTotalFitItemCount >= para3 || bPass)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para3 + "/" + para3 + ")";
                        return true;
                    }
                    conditionCheckInfo.pass = false;
                    conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + nTotalFitItemCount + "/" + para3 + ")";

                    return false;
                }
            case 6://宝石合成个数至指定阶   
                {
                    // Counts socketed gems, across all items returned, whose configured Level
                    // reaches para1. Gem ids missing from the item table are skipped, and para0 is
                    // the count needed.
                    int nCount = 0;
                    Hashtable ht = Singleton<sdGameItemMgr>.Instance.GetAllItem(2, -1);
                    foreach (DictionaryEntry p in ht)
                    {
                        sdGameItem gameItem = p.Value as sdGameItem;
                        for (int i = 0; i < gameItem.gemNum; i++)
                        {
                            int nGemId = gameItem.gemList[i];
                            sdItemProperty pItemGemProperty = sdConfDataMgr.Instance().GetItemById(nGemId);
                            if (null != pItemGemProperty)
                            {
                                int nGemLevel = pItemGemProperty.Level;
                                if (nGemLevel >= para1)
                                {
                                    nCount++;
                                }
                            }
                        }
                    }
                    conditionCheckInfo.exist = true;
                    if (nCount >= para0 || bPass)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para0 + "/" + para0 + ")";
                        return true;
                    }
                    conditionCheckInfo.pass = false;
                    conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + nCount + "/" + para0 + ")";
                    return false;
                }
            case 7://单次魔塔中某层
                conditionCheckInfo.exist = true;
                if (cd0 >= para1 || bPass)
                {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para1 + "/" + para1 + ")";
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + cd0 + "/" + para1 + ")";

                return false;
            case 8://指定品阶X的伙伴达到Y级
                {
                    // Same threshold rule as equipment, applied to each pet's Up, Level and Tupo
                    // with para0 to para2, and para3 pets needed.
                    int nCount = 0;
                    Dictionary<UInt64, sdPetProperty> dicPetList = Singleton<sdNewPetMgr>.Instance.GetPetList();
                    foreach (KeyValuePair<UInt64, sdPetProperty> p in dicPetList)
                    {
                        sdPetProperty pPet = p.Value;

                        bool bUp = false;
                        bool bLevel = false;
                        bool bTupo = false;

                        if (0 == para0)
                        {
                            bUp = true;
                        }
                        else if (pPet.Up >= para0)
                        {
                            bUp = true;
                        }

                        if (0 == para1)
                        {
                            bLevel = true;
                        }
                        else if (pPet.Level >= para1)
                        {
                            bLevel = true;
                        }

                        if (0 == para2)
                        {
                            bTupo = true;
                        }
                        else if (pPet.Tupo >= para2)
                        {
                            bTupo = true;
                        }

                        if (bTupo && bLevel && bUp)
                        {
                            nCount++;
                        }
                    }
                    conditionCheckInfo.exist = true;
                    if (nCount >= para3 || bPass)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para3 + "/" + para3 + ")";
                        return true;
                    }
                    conditionCheckInfo.pass = false;
                    conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + nCount + "/" + para3 + ")";

                    return false;
                }
            case 9:  //X个好友
                {
                    conditionCheckInfo.exist = true;
                    // The friend count comes from the friend manager, not from the server counter.
                    int nFriendCount = Singleton<sdFriendMgr>.Instance.GetFriendNum();
                    if (nFriendCount >= para0 || bPass)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para0 + "/" + para0 + ")";
                        return true;
                    }
                    conditionCheckInfo.pass = false;
                    conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + nFriendCount + "/" + para0 + ")";

                    return false;
                }
            case 10://冲击X次Pvp排名                     
                conditionCheckInfo.exist = true;
                if (cd0 >= para0 || bPass)
                {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para0 + "/" + para0 + ")";
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + cd0 + "/" + para0 + ")";
                return false;
            case 11://累计赢取Pvp比赛总场次
                conditionCheckInfo.exist = true;
                if (cd0 >= para1 || bPass)
                {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para1 + "/" + para1 + ")";
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + cd0 + "/" + para1 + ")";

                return false;
            case 12://装备Y件X级装备
                conditionCheckInfo.exist = true;
                if (cd0 >= para1 || bPass)
                {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para1 + "/" + para1 + ")";
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + cd0 + "/" + para1 + ")";

                return false;
            case 13://梯度X
                conditionCheckInfo.exist = true;
                // Compares the PVP manager's military level with para0 and shows that level as
                // current progress.
                if (Singleton<sdPVPManager>.Instance.nMilitaryLevel >= para0 || bPass)
                {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para0 + "/" + para0 + ")";
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + Singleton<sdPVPManager>.Instance.nMilitaryLevel + "/" + para0 + ")";

                return false;
            case 14://购买VIP等级
                conditionCheckInfo.exist = true;
                // Compares the mall manager's current VIP level with para0.
                if (Singleton<sdMallManager>.Instance.m_iCurrentVIPLevel >= para0 || bPass)
                {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para0 + "/" + para0 + ")";
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + Singleton<sdMallManager>.Instance.m_iCurrentVIPLevel + "/" + para0 + ")";

                return false;
            case 15://技能总等级达到X
                {
                    // Sums the levels of learned passive skills. A null skill list returns false
                    // before exist is set, which leaves the caller's defaults in the info.
                    int nLevelTotal = 0;
                    sdHashtable htSkill = Singleton<sdGameSkillMgr>.Instance.GetSkillList();
                    if (htSkill == null)
                        return false;

                    for (int i = 0, end = htSkill.Count; i < end; ++i)
                    {
                        sdSkillProperty pSkillProperty = htSkill.ValueByIndex(i) as sdSkillProperty;
                        if (pSkillProperty.IsLearn == 1 && pSkillProperty.byIsPassive == 1)
                        {
                            nLevelTotal += pSkillProperty.byLevel;
                        }
                    }
                    conditionCheckInfo.exist = true;
                    if (nLevelTotal >= para0 || bPass)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para0 + "/" + para0 + ")";
                        return true;
                    }
                    conditionCheckInfo.pass = false;
                    conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + nLevelTotal + "/" + para0 + ")";

                    return false;
                }
            case 16://世界Boss任务
            case 17://世界Boss-奋勇打击N次
            case 18://世界Boss-连续打击N次
            case 19://世界Boss-死亡打击N次
            case 20://世界Boss任务
            case 48://世界Boss撞击N次
            case 49://世界Boss浩劫N次
                // Each of these world boss conditions compares the server counter cd0 with para1.
                conditionCheckInfo.exist = true;
                if (cd0 >= para1 || bPass)
                {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para1 + "/" + para1 + ")";
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + cd0 + "/" + para1 + ")";
                return false;
            // Returns true without setting pass or descText. The row's buttons follow pass, which
            // keeps whatever value the caller's object already held.
            case 21://混沌之战
                conditionCheckInfo.exist = true;
                return true;
            case 22://混沌之战
                // Conditions 22 to 24 set only the text and never set pass, so bPass alone decides
                // the return value. 23 and 24 add a progress suffix with their own colour tags.
                conditionCheckInfo.exist = true;
                if (bPass)
                {
                    conditionCheckInfo.descText = desc;
                    return true;
                }
                conditionCheckInfo.descText = desc;
                return false;
            case 23://混沌之战
                conditionCheckInfo.exist = true;
                if (bPass)
                {
                    conditionCheckInfo.descText = desc + " ([00ff00]" + para0 + "/" + para0 + "[b2b2b2])";
                    return true;
                }
                conditionCheckInfo.descText = desc + " ([ff0000]" + cd0 + "/" +para0+ "[b2b2b2])";
                return false;
            case 24://混沌之战
                conditionCheckInfo.exist = true;
                if (bPass)
                {
                    conditionCheckInfo.descText = desc + " ([00ff00]" + para0 + "/" + para0 + "[b2b2b2])";
                    return true;
                }
                conditionCheckInfo.descText = desc + " ([ff0000]" + cd0 + "/" + para0 + "[b2b2b2])";
                return false;
            case 25://xp贵族
            case 26://王室会员
            case 27://至尊会员
                conditionCheckInfo.exist = true;
                // The membership conditions compare the server counter with para0.
                if (cd0 >= para0 || bPass) {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para0 + "/" + para0 + ")";
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + cd0 + "/" + para0 + ")";
                return false;
            case 28://闯塔任意武道寺总关数
                 conditionCheckInfo.exist = true;
                // Uses a strict comparison on the tower manager's current tower id and shows that
                // id minus one as progress. With para0 5, id 6 passes and id 4 shows (3/5).
                if (Singleton<sdFmTowerManager>.Instance.m_iCurTowerIDForTask > para0 || bPass)
                {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para0 + "/" + para0 + ")";
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + (Singleton<sdFmTowerManager>.Instance.m_iCurTowerIDForTask-1) + "/" + para0 + ")";
                return false;
            case 29://闯塔推向拉马特数要塞外最高总关数
                conditionCheckInfo.exist = true;
                if (cd0 >= para0 || bPass)
                {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para0 + "/" + para0 + ")";
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + cd0 + "/" + para0 + ")";
                return false;
            case 30://装备升级
                {
                    int nCount = 0;
                    // Adds up the stack counts of every item with template para0 in the set
                    // returned by GetAllItem(1, -1). para1 is the total needed.
                    Hashtable ht = Singleton<sdGameItemMgr>.Instance.GetAllItem(1, -1);
                    foreach (DictionaryEntry p in ht)
                    {
                        sdGameItem gameItem = p.Value as sdGameItem;
                        if (para0 == gameItem.templateID)
                        {
                            nCount += gameItem.count;
                        }
                    }
                    conditionCheckInfo.exist = true;
                    if (nCount >= para1 || bPass)
                    {
                        conditionCheckInfo.pass = true;
                        conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para1 + "/" + para1 + ")";
                        return true;
                    }
                    conditionCheckInfo.pass = false;
                    conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + nCount + "/" + para1 + ")";

                    return false;
                }
            case 31://战旗团队，升级职工X次
                conditionCheckInfo.exist = true;
                if (cd0 >= para1 || bPass)
                {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para1 + "/" + para1 + ")";
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + cd0 + "/" + para1 + ")";
                return false;
            case 32://战旗团队，投掷战旗骰子
                conditionCheckInfo.exist = true;
                if (cd0 >= para1 || bPass)
                {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para1 + "/" + para1 + ")";
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + cd0 + "/" + para1 + ")";
                return false;
            case 33://战旗团队，任意技能
                conditionCheckInfo.exist = true;
                if (cd0 >= para1 || bPass)
                {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para1 + "/" + para1 + ")";
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + cd0 + "/" + para1 + ")";
                return false;
            case 34://战旗，高亮三个格子
                conditionCheckInfo.exist = true;
                // This flag condition takes its target from para3 rather than para1.
                if (cd0 >= para3 || bPass)
                {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para3 + "/" + para3 + ")";
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + cd0 + "/" + para3 + ")";
                return false;
            case 35://战旗每次点击用金币重投骰子
                conditionCheckInfo.exist = true;
                if (cd0 >= para1 || bPass)
                {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para1 + "/" + para1 + ")";
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + cd0 + "/" + para1 + ")";
                return false;
            case 36://战旗每次点击币增添骰子
                conditionCheckInfo.exist = true;
                if (cd0 >= para1 || bPass)
                {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para1 + "/" + para1 + ")";
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + cd0 + "/" + para1 + ")";
                return false;
            case 37://战旗
                conditionCheckInfo.exist = true;
                if (cd0 >= para1 || bPass)
                {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para1 + "/" + para1 + ")";
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + cd0 + "/" + para1 + ")";
                return false;
            case 41://在线几小时
                conditionCheckInfo.exist = true;
                // Compares EyeGlobal.DailyPlayedTime with para0. The label carries no progress
                // counter.
                if (EyeGlobal.DailyPlayedTime >= para0 || bPass)
                {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc;
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc;
                return false;
            case 44://复制副本
                conditionCheckInfo.exist = true;
                if (cd0 >= para0 || bPass)
                {
                    conditionCheckInfo.pass = true;
                    // Conditions 44 and 45 build the same progress suffix through getStatus
                    // instead of inline.
                    conditionCheckInfo.descText = desc + getStatus(cd0, para0, bPass);
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + getStatus(cd0, para0, bPass);
                return false;
            case 45:
                conditionCheckInfo.exist = true;
                if (cd0 >= para0 || bPass)
                {
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + getStatus(cd0, para0, bPass);
                    return true;
                }
                conditionCheckInfo.pass = false;
                conditionCheckInfo.descText = desc + getStatus(cd0, para0, bPass);
                return false;
            case 50:
                // Met when the server counter is positive. Otherwise it leaves the switch and the
                // final return false applies, with exist true and pass false already set.
                conditionCheckInfo.descText = desc;
                conditionCheckInfo.exist = true;
                conditionCheckInfo.pass = false;
                if (cd0 > 0)
                {
                    conditionCheckInfo.pass = true;
                    return true;
                }
                break;
            case 51:
                // Hidden (exist false) until met, so an unmet row shows the grey, disabled Get
                // button from RefreshMissionDescription.
                conditionCheckInfo.exist = false;
                conditionCheckInfo.pass = false;
                if (cd0 >= para0 || bPass)
                {
                    conditionCheckInfo.exist = true;
                    conditionCheckInfo.pass = true;
                    conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para0 + "/" + para0 + ")";
                    return true;
                }
                conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + cd0 + "/" + para0 + ")";
                break;
            default:
                break;
        }
        // Reached by unknown condition ids and by the break paths of 50 and 51. Unknown ids leave
        // exist and pass as the caller created them.
        return false;
    }

    /// <summary>
    /// Builds the same progress suffix used inline above. With cur 2 and max 5 it gives '[FFFFFF]
    /// (2/5)'. Once cur reaches max, or bPass is set, it shows '(5/5)' in green.
    /// </summary>
    private string getStatus(int curCount, int maxCount, bool bPass) 
    {
        string result = String.Empty;
        if (curCount >= maxCount || bPass)
        {
            result += ("[00FF00]" + "  (" + maxCount + "/" + maxCount + ")");
        }
        else
        {
            result += ("[FFFFFF]" + "  (" + curCount + "/" + maxCount + ")");
        }

        return result;
    }

    /// <summary>
    /// Rebuilds _conditionCheckInfos for every listed mission and works out whether each tab has
    /// something to claim. Normal missions are evaluated with bPass false, so only real progress
    /// counts. Everyday missions pass bFinished, so finished ones show full progress but are left
    /// out of the red dot. Returns true if either tab has a claimable mission.
    /// </summary>
    private bool CheckMissionFinished()
    {
        // Cleared first so entries of removed missions do not linger. RefreshViewItem reads this
        // map for every unfinished row, so this method must run before it.
        _conditionCheckInfos.Clear();
        
        _normalMissionPass = false;
        _everydayMissionPass = false;
        foreach (int missionId in _normalMissionInfos.Keys)
        {
            if (!_normalMissionInfos.ContainsKey(missionId))
            {
                continue;
            }

            MissionInfo mi = _normalMissionInfos[missionId];
            if (mi == null)
            {
                continue;
            }

            if (!sdConfDataMgr.Instance().m_missionDB.ContainsKey(mi.missionId))
            {
                continue;
            }

            Mission pMission = sdConfDataMgr.Instance().m_missionDB[(int)mi.missionId] as Mission;
            if (pMission != null)
            {
                //检查左条件
                ConditionCheckInfo conditionCheckInfo = new ConditionCheckInfo();
                bool bLeft = CheckCondition(pMission.c0_Condtion, pMission.c0_Para0, pMission.c0_Para1, pMission.c0_Para2, pMission.c0_Para3, pMission.TaskDecription0, mi.cd00, 0, 0, false, ref conditionCheckInfo);
                //是否已经完成，如果没有完成并且条件满足，说明有任务可以完成
                if (bLeft && conditionCheckInfo.finished == false && conditionCheckInfo.pass)
                {
                    bool bHaveItMission = true;
                    // Missions with condition 7 or 8 count for the normal dot only when the level
                    // info with ID 12011 has its valid flag set. The same gate hides those rows in
                    // RefreshViewItem.
                    if (pMission.c0_Condtion == 7 || pMission.c0_Condtion == 8)
                    {
                        for (int i = 0; i < sdLevelInfo.levelInfos.Length; ++i)
                        {
                            if (sdLevelInfo.levelInfos[i].ID == 12011)
                            {
                                bHaveItMission = sdLevelInfo.levelInfos[i].valid;
                                break;
                            }
                        }
                    }
                    if (bHaveItMission)
                    {
                        _normalMissionPass = true;
                    }
                }
                if (_conditionCheckInfos.ContainsKey(missionId) == false)
                {
                    _conditionCheckInfos.Add(missionId, conditionCheckInfo);
                }
            }
        }
        foreach (int missionId in _everydayMissionInfos.Keys)
        {
            if (!_everydayMissionInfos.ContainsKey(missionId))
            {
                continue;
            }

            MissionInfo mi = _everydayMissionInfos[missionId];
            if (_everydayMissionInfos == null)
            {
                continue;
            }

            if (!sdConfDataMgr.Instance().m_missionDB.ContainsKey(missionId))
            {
                continue;
            }
            Mission pMission = sdConfDataMgr.Instance().m_missionDB[mi.missionId] as Mission;
            if (pMission != null)
            {
                //检查左条件
                ConditionCheckInfo conditionCheckInfo = new ConditionCheckInfo();
                bool bLeft = CheckCondition(pMission.c0_Condtion, pMission.c0_Para0, pMission.c0_Para1, pMission.c0_Para2, pMission.c0_Para3, pMission.TaskDecription0, mi.cd00, 0, 0, mi.bFinished, ref conditionCheckInfo);
                //是否已经完成，如果没有完成并且条件满足，说明有任务可以完成
                if (bLeft && mi.bFinished == false)
                {
                    // Requires a spawned main character at or above ms_nEverydayTaskOpenLevel.
                    // With no main character, no everyday dot is raised.
                    if ( Singleton<sdGlobalDatabase>.Instance.mainChar != null && Singleton<sdGlobalDatabase>.Instance.mainChar.Level >= ms_nEverydayTaskOpenLevel)
                    {
                        _everydayMissionPass = true;
                    }
                }
                // finished is copied only for everyday missions. Normal entries keep it false, and
                // RefreshMissionDescription uses it to choose the completed sprite.
                conditionCheckInfo.finished = mi.bFinished;
                _conditionCheckInfos.Add(missionId, conditionCheckInfo);
           }
        }

        // The red dots are updated only while the reward window is active. The flags are still
        // stored for Update and later reads.
        MissionRewardWnd missionRewardWnd = UIMgr.Get<MissionRewardWnd>(eUI.MISSION_REWARD);
        if (missionRewardWnd && missionRewardWnd.gameObject.activeSelf)
        {
            missionRewardWnd.m_objEverydayButton_redPoint.SetActive(_everydayMissionPass);
            missionRewardWnd.m_objNormalButton_redPoint.SetActive(_normalMissionPass);
        }

        return _normalMissionPass || _everydayMissionPass;
    }

    /// <summary>
    /// Time of the last poll. Starting at 0 means the first check waits until two seconds of game
    /// time have passed.
    /// </summary>
    private float _lastTime;

    /// <summary>
    /// Throttled to one evaluation every two seconds. In town, the claimable state is compared with
    /// the active state of the everyday quest button's badge sprite. The new-info manager creates
    /// or clears the event notice only when the two differ, so the badge is not rebuilt on every
    /// poll.
    /// </summary>
    void Update()
    {
        if ((Time.time - _lastTime) < 2f)
        {
            return;
        }
        _lastTime = Time.time;

        // GetTownUI is null outside town, so there neither the badge sync nor CheckMissionFinished
        // runs from here.
        if( null != Singleton<sdUICharacter>.Instance.GetTownUI() ){
            bool bNewInfo = CheckMissionFinished();
            bool bCurInfo = Singleton<sdUICharacter>.Instance.GetTownUI().transform.FindChild("MainCity/topbtns/SlideBtns/btn_everydayquest/Sprite").gameObject.activeSelf;
            if( bNewInfo != bCurInfo ){
                if( bNewInfo ){
                    Singleton<sdNewInfoMgr>.Instance.CreateNewInfo(NewInfoType.Type_Event);
                }else{
                    Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(NewInfoType.Type_Event);
                }
            }
        }
    }

    void OnDestory()
    {
    }

    #endregion

    public void Init()
    {
    }

    void OnCloseBtn(GameObject go)
    {
    }
    /// <summary>
    /// Clones the template row MissionView/MissionSlot and names it Item_idx under PanelGrid so
    /// later refreshes can find and reuse it. Its buttons are renamed with the mission id, which
    /// the click handlers later parse from the names. Returns null when the template is missing.
    /// </summary>
    GameObject CreateItem(GameObject root, int idx, int Id)
    {
        if (root.transform.FindChild("MissionView/MissionSlot") == null)
        {
            return null;
        }
        GameObject prefab = root.transform.FindChild("MissionView/MissionSlot").gameObject;
        string s_name = "Item_" + idx;
        GameObject item = GameObject.Instantiate(prefab) as GameObject;
        if (item)
        {
            item.transform.name = s_name;
            item.transform.parent = root.transform.FindChild("MissionView/PanelGrid");
            // Setting the parent keeps the world scale, so the local scale is reset to one
            // afterwards.
            item.transform.localScale = new Vector3(1, 1, 1);
            item.SetActive(true);

            GameObject buttonGoto = item.transform.FindChild("ButtonGoto").gameObject;
            GameObject buttonGet = item.transform.FindChild("ButtonGet").gameObject;
            buttonGoto.name = "ButtonGoto" + Id;
            buttonGet.name = "ButtonGet" + Id;
        }
        return item;
    }

    /// <summary>
    /// Lays out one tab. Ids are split into four groups in this display order: ids 10000 to 19999,
    /// unfinished missions whose condition exists and is met, other unfinished missions, then
    /// finished ones. Each group keeps dictionary enumeration order. Rows are reused by index and
    /// filled with title, icon, rewards and buttons, and surplus rows are hidden.
    /// _conditionCheckInfos must already hold every unfinished id, because it is indexed without a
    /// check.
    /// </summary>
    void RefreshViewItem(GameObject root, Dictionary<int, MissionInfo> missionInfos)
    {
        List<int> list_7xiang = new List<int>();
        List<int> list_unfinish = new List<int>();
        List<int> list_finish = new List<int>();
        foreach (KeyValuePair<int, MissionInfo> p in missionInfos)
        {
            // Ids from 10000 to 19999 are placed first whether they are finished or not.
            if (p.Key >= 10000 &&
                     p.Key <= 19999)
            {
                list_7xiang.Add(p.Key);
            }
            else if (p.Value.bFinished)
            {
                list_finish.Add(p.Key);
            }
            else
            {
                list_unfinish.Add(p.Key);
            }
        }
        List<int> list_unfinish_passConditional = new List<int>();
        if (list_unfinish.Count > 0)
        {
            bool bRepeat = false;
            // Each pass moves the first met mission from list_unfinish to the passed list and
            // restarts the scan, since removing inside the for loop would shift the indexes. It
            // stops when a full scan finds nothing met or the list is empty. For unfinished [A, B,
            // C] with B and C met, the passes move B, then C, leaving [A].
            while (!bRepeat)
            {
                for (int i = 0; i < list_unfinish.Count; ++i)
                {
                    int missionid = list_unfinish[i];

                    if( _conditionCheckInfos[missionid].exist && _conditionCheckInfos[missionid].pass ){
                        list_unfinish_passConditional.Add(missionid);
                        list_unfinish.Remove(missionid);
                        bRepeat = false;
                        break;
                    }else{
                        bRepeat = true;
                    }
                    
                }
                if (list_unfinish.Count == 0)
                {
                    bRepeat = true;
                }
            }
        }

        List<int> _missionKeysOrder = new List<int>();
        for (int i = 0; i < list_7xiang.Count; ++i)
        {
            int missionid = list_7xiang[i];
            _missionKeysOrder.Add(missionid);
        }
        for (int i = 0; i < list_unfinish_passConditional.Count; ++i)
        {
            int missionid = list_unfinish_passConditional[i];
            _missionKeysOrder.Add(missionid);
        }
        for (int i = 0; i < list_unfinish.Count; ++i)
        {
            int missionid = list_unfinish[i];
            _missionKeysOrder.Add(missionid);
        }
        for (int i = 0; i < list_finish.Count; ++i)
        {
            int missionid = list_finish[i];
            _missionKeysOrder.Add(missionid);
        }
        int index = 0;
        for( int iNum = 0; iNum < _missionKeysOrder.Count; ++iNum )
        {
            int key = _missionKeysOrder[iNum];

            // The cast result is used without a null check, so every listed id must exist in the
            // mission table.
            Mission pMission = sdConfDataMgr.Instance().m_missionDB[key] as Mission;
            //如果是噩梦将领任务，同时客户端没有解锁噩梦将领，那么就继续往下找可以显示的任务
            bool bHaveItMission = true;
            // Missions with condition 7 or 8 are skipped while level 12011 is not valid. index
            // does not advance, so the next mission takes that slot.
            if (pMission.c0_Condtion == 7 || pMission.c0_Condtion == 8)
            {
                for (int i = 0; i < sdLevelInfo.levelInfos.Length; ++i)
                {
                    if (sdLevelInfo.levelInfos[i].ID == 12011)
                    {
                        bHaveItMission = sdLevelInfo.levelInfos[i].valid;
                        break;
                    }
                }
            }
            if (!bHaveItMission)
            {
                continue;
            }

            GameObject itemSlot = null;
            // Slots are matched by the position name Item_index, not by mission, so a reused slot
            // has its buttons renamed below to the current key.
            Transform slotTransform = root.transform.FindChild("MissionView/PanelGrid").FindChild("Item_" + index);
            if (null == slotTransform)
            {
                itemSlot = CreateItem(root, index, key);
            }
            else
            {
                // Adjust
                itemSlot = slotTransform.gameObject;
                itemSlot.transform.name = "Item_" + index;

                int findCount = 0;
                for (int i = 0; i < itemSlot.transform.childCount; i++)
                {
                    Transform pTransform = itemSlot.transform.GetChild(i);
                    if (pTransform != null)
                    {
                        if (pTransform.gameObject.name.Contains("ButtonGoto"))
                        {
                            pTransform.gameObject.name = "ButtonGoto" + key;
                            findCount++;
                        }
                        else if (pTransform.gameObject.name.Contains("ButtonGet"))
                        {
                            pTransform.gameObject.name = "ButtonGet" + key;
                            findCount++;
                        }
                    }
                    // Stops once both buttons are renamed. A slot missing either one keeps
                    // scanning all its children.
                    if( findCount == 2 )
                        break;
                }
            }
            
            if (null == itemSlot)
            {
                UnityEngine.Debug.LogWarning("(VALLELIA)MissionPanel2:RefreshViewItem.itemSlot is null");
                continue;
            }

            itemSlot.transform.localScale = Vector3.one;
            // Rows stack downward 170 units apart: index 0 sits at y 0 and index 2 at y -340.
            itemSlot.transform.localPosition = new Vector3(0, index * -170, 0);
            itemSlot.SetActive(true);

             itemSlot.transform.FindChild("Title").GetComponent<UILabel>().text = pMission.TaskName;
             itemSlot.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = ("s" + pMission.TaskIcon);

             int nAwardItem1 = pMission.r0_ItemID;
             int nAwardCount1 = pMission.r0_Count;
             int nAwardItem2 = pMission.r1_ItemID;
             int nAwardCount2 = pMission.r1_Count;

             int playlevel = Singleton<sdGlobalDatabase>.Instance.mainChar.Level;

             // 经验奖励折算公式：1.5 * 基础经验 * ((角色等级+10) / 130) ^1.8
             int eTemp = (int)(pMission.Exp * 1.5f * Mathf.Pow((playlevel + 10f) / 130f, 1.8f));
             int exp = eTemp;
             // Stored on the shared table entry so RemoveMainTaskNotify can show the same amount
             // in the reward popup.
             pMission.ActualExp = exp;

             // Reward slots are hidden first and reopened only for entries that exist, so a reused
             // row does not keep the previous mission's rewards.
             itemSlot.transform.FindChild("Award/$item1").gameObject.SetActive(false);
             itemSlot.transform.FindChild("Award/Item1Num").gameObject.SetActive(false);

             itemSlot.transform.FindChild("Award/$item2").gameObject.SetActive(false);
             itemSlot.transform.FindChild("Award/Item2Num").gameObject.SetActive(false);
             if (nAwardItem1 != 0)
             {
                 itemSlot.transform.FindChild("Award/$item1").gameObject.SetActive(true);
                 itemSlot.transform.FindChild("Award/Item1Num").gameObject.SetActive(true);

                 sdItemProperty pItem1Property = (sdItemProperty)sdConfDataMgr.Instance().GetItemById(nAwardItem1);
                 itemSlot.transform.FindChild("Award/$item1").GetComponent<sdItemIcon>().SetInfo(((ulong)nAwardItem1));
                 Color rarecolor = sdConfDataMgr.Instance().GetItemQuilityColor(pItem1Property.Quility);
                 // The label puts the item's quality colour tag before its name, then switches to
                 // white for the count, as in '[colour]Name[ffffff] x 5'.
                 itemSlot.transform.FindChild("Award/Item1Num").GetComponent<UILabel>().text = "[" + sdConfDataMgr.Instance().GetColorHex(rarecolor) + "]" + pItem1Property.ShowName + "[ffffff]" + " x " + nAwardCount1.ToString();
             }
             if (nAwardItem2 != 0)
             {
                 itemSlot.transform.FindChild("Award/$item2").gameObject.SetActive(true);
                 itemSlot.transform.FindChild("Award/Item2Num").gameObject.SetActive(true);

                 sdItemProperty pItem2Property = (sdItemProperty)sdConfDataMgr.Instance().GetItemById(nAwardItem2);
                 itemSlot.transform.FindChild("Award/$item2").GetComponent<sdItemIcon>().SetInfo((ulong)nAwardItem2);
                 

                 Color rarecolor = sdConfDataMgr.Instance().GetItemQuilityColor(pItem2Property.Quility);
                 itemSlot.transform.FindChild("Award/Item2Num").GetComponent<UILabel>().text = "[" + sdConfDataMgr.Instance().GetColorHex(rarecolor) + "]" + pItem2Property.ShowName + "[ffffff]" + " x " + nAwardCount2;
             }

             // Experience takes the first free slot after the items: slot 2 when there is no
             // second item, otherwise slot 3. Slot 3 is hidden whenever it is not used.
             if (exp == 0)   //没奖励 
             {
                 if (nAwardItem2 == 0)   //没有道具
                 {
                     itemSlot.transform.FindChild("Award/$item2").gameObject.SetActive(false);
                     itemSlot.transform.FindChild("Award/Item2Num").gameObject.SetActive(false);
                     itemSlot.transform.FindChild("Award/$item3").gameObject.SetActive(false);
                     itemSlot.transform.FindChild("Award/Item3Num").gameObject.SetActive(false);
                 }
                 else
                 {
                     itemSlot.transform.FindChild("Award/$item3").gameObject.SetActive(false);
                     itemSlot.transform.FindChild("Award/Item3Num").gameObject.SetActive(false);
                 }
             }
             else    //有经验奖励
             {
                 string strExpEm = string.Empty;
                 string strExpNm = string.Empty;
                 if (nAwardItem2 == 0)   //没有道具
                 {
                     strExpEm = "Award/$item2";
                     strExpNm = "Award/Item2Num";
                 }
                 else
                 {
                     strExpEm = "Award/$item3";
                     strExpNm = "Award/Item3Num";
                 }
                 itemSlot.transform.FindChild(strExpEm).gameObject.SetActive(true);
                 itemSlot.transform.FindChild(strExpNm).gameObject.SetActive(true);

                 sdItemProperty pItem2Property = (sdItemProperty)sdConfDataMgr.Instance().GetItemById(300);
                 // Item 300's icon, name and quality colour label the experience amount.
                 itemSlot.transform.FindChild(strExpEm).GetComponent<sdItemIcon>().SetInfo(300);
                 Color rarecolor = sdConfDataMgr.Instance().GetItemQuilityColor(pItem2Property.Quility);
                 itemSlot.transform.FindChild(strExpNm).GetComponent<UILabel>().text = "[" + sdConfDataMgr.Instance().GetColorHex(rarecolor) + "]" + pItem2Property.ShowName + "[ffffff]" + " x " + exp;

                 if (nAwardItem2 == 0)   //没有第二个道具
                 {
                     itemSlot.transform.FindChild("Award/$item3").gameObject.SetActive(false);
                     itemSlot.transform.FindChild("Award/Item3Num").gameObject.SetActive(false);
                 }
             }

             MissionGotoInfo mgi = new MissionGotoInfo();
             mgi.mainTaskID = pMission.MainTaskID;
             mgi.nextMainTaskID = pMission.NextMainTaskID;
             mgi.conditionId = pMission.c0_Condtion;
             mgi.para0 = pMission.c0_Para0;
             mgi.para1 = pMission.c0_Para1;
             mgi.para2 = pMission.c0_Para2;
             mgi.para3 = pMission.c0_Para3;
             // cd0 records the progress as it stood when the row was laid out.
             mgi.cd0 = missionInfos[key].cd00;
             mgi.cd1 = 0;
             mgi.cd2 = 0;
             // Add throws on a duplicate key, which is why RefreshViewItem() clears this map
             // before laying out the tabs.
             _missionGotos.Add(key, mgi);

             // Handlers are assigned with =, so a reused button ends up with exactly one click
             // handler on each refresh.
             UIEventListener.Get(itemSlot.transform.FindChild("ButtonGoto" + key.ToString()).gameObject).onClick = OnMissionGoto;
             _goodsGet.Add(itemSlot.transform.FindChild("ButtonGet" + key.ToString()).gameObject, key);
             UIEventListener.Get(itemSlot.transform.FindChild("ButtonGet" + key.ToString()).gameObject).onClick = OnClick_Get;
             
             // Applies the condition result CheckMissionFinished computed for this key to the
             // description and the buttons.
             RefreshMissionDescription(itemSlot, _conditionCheckInfos[key], key);
             
             index++;
        }

        // Hides slots left over from a longer previous list. index carries on from the number of
        // rows just filled.
        for (int total = root.transform.FindChild("MissionView/PanelGrid").childCount; index < total; ++index )
        {
            Transform slotTransform = root.transform.FindChild("MissionView/PanelGrid").FindChild("Item_" + index);
            if (slotTransform != null)
            {
                slotTransform.gameObject.SetActive(false);
            }
        }

        // Moves the scroll view back to its start position after the rows change.
        root.transform.FindChild("MissionView").gameObject.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// Redraws both tabs only while the reward window is active. Otherwise notifications just
    /// update the lists. The order matters: CheckMissionFinished fills _conditionCheckInfos, which
    /// the per-tab layout indexes, and both row maps are cleared before the first tab adds to them.
    /// </summary>
    public void RefreshViewItem()
    {
        MissionRewardWnd missionRewardWnd = UIMgr.Get<MissionRewardWnd>(eUI.MISSION_REWARD);
        if (missionRewardWnd && missionRewardWnd.gameObject.activeSelf)
        {
            CheckMissionFinished();
            _missionGotos.Clear();
            _goodsGet.Clear();

            RefreshViewItem(missionRewardWnd.m_objEverydayMission, _everydayMissionInfos);
            RefreshViewItem(missionRewardWnd.m_objNormalMission, _normalMissionInfos);
            missionRewardWnd.SetAllGetItemEffect();
        }
    }


    /// <summary>
    /// Sends the reward request for s_FinishedMainTaskId, so GetTaskRewardReq must store the id
    /// before calling it.
    /// </summary>
    private void SendGetMainTaskRewardReq()
    {
        //领取任务奖励
        sdMissionMsg.Send_CS_GET_MAIN_TASK_REWARD_REQ(s_FinishedMainTaskId);
    }

    /// <summary>
    /// Click handler for a row's Get button. 'ButtonGet' is nine characters long, so
    /// 'ButtonGet1203' yields 1203. Disabled buttons are ignored, including ones GetTaskRewardReq
    /// has just disabled. The id is used as the _missionGotos key for the finish dialogue flow.
    /// </summary>
    void OnClick_Get(GameObject go)
    {
        if (go.GetComponent< UIButton >().enabled == false)
        {
            return;
        }

        string s_nMissionID = go.name;
        s_nMissionID = s_nMissionID.Substring(9);
        int nMissionID = int.Parse(s_nMissionID);
        ShowDialogue(nMissionID, false);
    }
}
