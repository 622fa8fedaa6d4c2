/*
 * Registers handlers for the server's task messages, then sends each task notice to the UI
 * singleton that owns that task's type. The handlers only run after init has bound them to message
 * ids. Most handlers cast the CMessage to its concrete type, look the task id up in
 * sdConfDataMgr's m_missionDB and switch on the configured TaskType to pick a panel. The full task
 * list first resets every panel, refills them task by task, then redraws the panels whose window
 * root is active. Other handlers copy server values into EyeGlobal, and the two send methods build
 * reward-claim requests.
 */
using UnityEngine;
using static HeaderProto;
using static CliProto;

//02.50 174 HDR.Plan 任务系统
/*
 * 任务相关协议以及类型
 * 数据类型结构以及格式需要和服务器一致
 */
public class sdMissionMsg : UnityEngine.Object
{
    //CallBackInfoEntry
    public static bool init()
    {
        // Each call pairs a message id with one static handler from this class, except the
        // activity update, which goes to EyeSDK. The method returns true whatever the
        // registrations did, so callers learn nothing from the result.
        SDGlobal.Log("sdMissionMsg.init");
        //主线任务
        SDNetGlobal.setCallBackFunc((int)HeaderProto.EMNetMsg.SC_MAIN_TASK_LIST_NTF_MSG, msg_SC_MAIN_TASK_LIST_NTF);
        SDNetGlobal.setCallBackFunc((int)HeaderProto.EMNetMsg.SC_GET_MAIN_TASK_NTF_MSG, msg_SC_GET_MAIN_TASK_NTF);      
        SDNetGlobal.setCallBackFunc((int)HeaderProto.EMNetMsg.SC_MAIN_TASK_INFO_NTF_MSG, msg_SC_MAIN_TASK_INFO_NTF);
        SDNetGlobal.setCallBackFunc((int)HeaderProto.EMNetMsg.SC_REMOVE_MAIN_TASK_NTF_MSG, msg_SC_REMOVE_MAIN_TASK_NTF);

        SDNetGlobal.setCallBackFunc((int)HeaderProto.EMNetMsg.SC_CLOSE_COMPLETE_EVENT_NTF_MSG, msg_SC_CLOSE_COMPLETE_EVENT_NTF);

        //任务配置
        SDNetGlobal.setCallBackFunc((int)HeaderProto.EMNetMsg.SC_TASK_CONFIG_NTF_MSG, msg_SC_TASK_CONFIG_NTF);
        SDNetGlobal.setCallBackFunc((int)EMNetMsg.SC_ROLE_DAY_PLAYTIME_NTF_MSG, msg_SC_ROLE_DAY_PLAYTIME_NTF);
        SDNetGlobal.setCallBackFunc((int)EMNetMsg.SC_ALL_TASK_LIST_NTF_MSG, msg_SC_ALL_TASK_LIST_NTF);
        SDNetGlobal.setCallBackFunc(SC_ACTIVITY_UPDATE_NTF.static_id, EyeSDK.OnMessage_SC_ACTIVITY_UPDATE_NTF);
        return true;
    }

    /// <summary>
    /// Stores the server's daily play time alongside the local clock time it arrived. Only after
    /// both globals are set does it rerun ChooseActivity with ActivityOnline's current
    /// m_nChooseIndex and recheck the red point.
    /// </summary>
    static void msg_SC_ROLE_DAY_PLAYTIME_NTF(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_ROLE_DAY_PLAYTIME_NTF trueMsg = (CliProto.SC_ROLE_DAY_PLAYTIME_NTF)msg;
        EyeGlobal.DailyPlayedTime = trueMsg.m_PlayTime;
        // DateTime.Now is local time, so this stamp follows the device clock and time zone, not
        // the server's.
        EyeGlobal._dailyPlayedDateTime = System.DateTime.Now;
        EyeSDK.LogE(string.Format("played time:{0}, current time:{1}", EyeGlobal.DailyPlayedTime, EyeGlobal._dailyPlayedDateTime));


        Singleton<ActivityOnline>.Instance.ChooseActivity(Singleton<ActivityOnline>.Instance.m_nChooseIndex);
        Singleton<ActivityOnline>.Instance.CheckRedPoint();
    }

    /*
     * 任务配置
     */
    static void msg_SC_TASK_CONFIG_NTF(int sdItemMsg, ref CMessage msg)
    {
        // Copies three task limits from the server into EyeGlobal, overwriting whatever an earlier
        // notice set; nothing is validated or range-checked.
        Debug.Log("msg_SC_TASK_CONFIG_NTF");
        CliProto.SC_TASK_CONFIG_NTF recNetMsg = (CliProto.SC_TASK_CONFIG_NTF)msg;

        EyeGlobal.m_SubTaskStartLevel = recNetMsg.m_SubTaskStartLevel;
        EyeGlobal.m_RandomTaskStartLevel = recNetMsg.m_RandomTaskStartLevel;
        EyeGlobal.m_RandomTaskMaxCount = recNetMsg.m_RandomTaskMaxCount;
    }


    /// <summary>
    /// Acts only for tasks configured as MTASK_TYPE_DayEvent, telling ActivityOnline to close that
    /// task's hot time event; any other type, or a task id with no Mission entry, leaves everything
    /// unchanged.
    /// </summary>
    static void msg_SC_CLOSE_COMPLETE_EVENT_NTF(int sdItemMsg, ref CMessage msg)
    {
        CliProto.SC_CLOSE_COMPLETE_EVENT_NTF recNetMsg = (CliProto.SC_CLOSE_COMPLETE_EVENT_NTF)msg;

        int taskId = recNetMsg.m_TaskID;

        Debug.Log("msg_SC_CLOSE_COMPLETE_EVENT_NTF ---------- " + taskId);

        // Indexes the config table without checking the key; a task id missing from m_missionDB
        // gives null and the notice is ignored.
        Mission tInfo = sdConfDataMgr.Instance().m_missionDB[taskId] as Mission;
        if (null == tInfo)
        {
            return;
        }

        // TaskType is compared as an int here, while the other handlers cast it to EMainTaskType
        // and switch on it.
        if ((int)HeaderProto.EMainTaskType.MTASK_TYPE_DayEvent == tInfo.TaskType)
        {

            Singleton<ActivityOnline>.Instance.SetHotTimeEvent_Close(taskId);
        }

    }
    /*
     * 服务器删除一个主线任务消息
     * 调用者：服务器
     */
    static void msg_SC_REMOVE_MAIN_TASK_NTF(int sdItemMsg, ref CMessage msg)
    {
        CliProto.SC_REMOVE_MAIN_TASK_NTF recNetMsg = (CliProto.SC_REMOVE_MAIN_TASK_NTF)msg;

        int taskId = recNetMsg.m_MainTaskID;

        Debug.Log("msg_SC_REMOVE_MAIN_TASK_NTF ---------- " + taskId);

        // A task id missing from m_missionDB gives null and the notice is ignored. The
        // task type chooses which panel removes the entry.
        Mission tInfo = sdConfDataMgr.Instance().m_missionDB[taskId] as Mission;
        if (null == tInfo)
        {
            return;
        }
        // Achievement and Day tasks share MissionPanel2, and Activity, Week and DayEvent share
        // ActivityOnline; the progress and new-task handlers use the same mapping.
        switch ((EMainTaskType)tInfo.TaskType)
        {
            case EMainTaskType.MTASK_TYPE_Main:
                Singleton<MissionPanel>.Instance.RemoveMainTaskNotify(recNetMsg);
                break;
            case EMainTaskType.MTASK_TYPE_Achievement:
            case EMainTaskType.MTASK_TYPE_Day:
                Singleton<MissionPanel2>.Instance.RemoveMainTaskNotify(recNetMsg);
                break;
            case EMainTaskType.MTASK_TYPE_Activity:
            case EMainTaskType.MTASK_TYPE_Week:
            case EMainTaskType.MTASK_TYPE_DayEvent:
                Singleton<ActivityOnline>.Instance.RemoveTaskInfoNotity(recNetMsg);
                break;
            case EMainTaskType.MTASK_TYPE_Branch:
                Singleton<BranchMissionPanel>.Instance.RemoveMainTaskNotify(recNetMsg);
                break;
            case EMainTaskType.MTASK_TYPE_Special:
                Singleton<GmMissionPanel>.Instance.RemoveMainTaskNotify(recNetMsg);
                break;

            case EMainTaskType.MTASK_TYPE_Random:
                Singleton<BreakoutMissionPanel>.Instance.RemoveMainTaskNotify(recNetMsg);
                break;
            // Only this handler logs an unknown type; the progress and new-task switches have no
            // default and drop such notices silently.
            default:
                Debug.LogWarning("Invalid quest type! - " + tInfo.TaskType);
                break;
        }
        
    }

    /*
     * 服务器有主线任务进度通知
     * 调用者：服务器
     */

    static void msg_SC_MAIN_TASK_INFO_NTF(int sdItemMsg, ref CMessage msg)
    {
        // Progress update for one task, carried in m_MainTasksInfo; the whole message object is
        // passed on to the chosen panel.
        CliProto.SC_MAIN_TASK_INFO_NTF recNetMsg = (CliProto.SC_MAIN_TASK_INFO_NTF)msg;

        //获取配置信息
        int taskId = recNetMsg.m_MainTasksInfo.m_MainTaskID;
        // The "as Mission" cast also yields null when the stored entry is some other type, so such
        // a task is skipped the same way as one with no entry.
        Mission tInfo = sdConfDataMgr.Instance().m_missionDB[taskId] as Mission;
        if (null == tInfo)
        {
            return;
        }

        switch ((EMainTaskType)tInfo.TaskType)
        {
            case EMainTaskType.MTASK_TYPE_Main:
                Singleton<MissionPanel>.Instance.MainTaskInfoNotify(recNetMsg);
                break;
            case EMainTaskType.MTASK_TYPE_Achievement:
            case EMainTaskType.MTASK_TYPE_Day:
                Singleton<MissionPanel2>.Instance.MainTaskInfoNotify(recNetMsg);
                break;
            case EMainTaskType.MTASK_TYPE_Activity:
            case EMainTaskType.MTASK_TYPE_Week:
            case EMainTaskType.MTASK_TYPE_DayEvent:
                Singleton<ActivityOnline>.Instance.MainTaskInfoNotity(recNetMsg);
                break;
            case EMainTaskType.MTASK_TYPE_Branch:
                Singleton<BranchMissionPanel>.Instance.MainTaskInfoNotify(recNetMsg);
                break;
            case EMainTaskType.MTASK_TYPE_Special:
                Singleton<GmMissionPanel>.Instance.MainTaskInfoNotify(recNetMsg);
                break;
            case EMainTaskType.MTASK_TYPE_Random:
                Singleton<BreakoutMissionPanel>.Instance.MainTaskInfoNotify(recNetMsg);
                break;
        }
    }

    /// <summary>
    /// New-task notice. Unlike the other handlers it checks ContainsKey before indexing and logs an
    /// error for each way the lookup can fail.
    /// </summary>
    static void msg_SC_GET_MAIN_TASK_NTF(int sdItemMsg, ref CMessage msg)
    {
        Debug.Log("msg_SC_GET_MAIN_TASK_NTF ");
        CliProto.SC_GET_MAIN_TASK_NTF recNetMsg = (CliProto.SC_GET_MAIN_TASK_NTF)msg;

        // An explicit cast of a null reference gives null, so this catches a null msg without an
        // exception.
        if (recNetMsg == null)
        {
            Debug.LogError("Mission Massgae is null");
            return;
        }
        if (!sdConfDataMgr.Instance().m_missionDB.ContainsKey(recNetMsg.m_MainTaskID))
        {
            Debug.LogError("Mission is not contain");
            return;
        }

        Mission tInfo = sdConfDataMgr.Instance().m_missionDB[recNetMsg.m_MainTaskID] as Mission;
        if (tInfo == null)
        {
            Debug.LogError("mission is null : " + recNetMsg.m_MainTaskID);
            return;
        }

        switch ((EMainTaskType)tInfo.TaskType)
        {
            case EMainTaskType.MTASK_TYPE_Main:
                Singleton<MissionPanel>.Instance.GetMainTaskNotify(recNetMsg);
                break;
            case EMainTaskType.MTASK_TYPE_Achievement:
            case EMainTaskType.MTASK_TYPE_Day:
                Singleton<MissionPanel2>.Instance.GetMainTaskNotify(recNetMsg);
                break;
            case EMainTaskType.MTASK_TYPE_Activity:
            case EMainTaskType.MTASK_TYPE_Week:
            case EMainTaskType.MTASK_TYPE_DayEvent:
                Singleton<ActivityOnline>.Instance.GetMainTaskNotify(recNetMsg);
                break;
            case EMainTaskType.MTASK_TYPE_Branch:
                Singleton<BranchMissionPanel>.Instance.GetMainTaskNotify(recNetMsg);
                break;
            case EMainTaskType.MTASK_TYPE_Special:
                Singleton<GmMissionPanel>.Instance.GetMainTaskNotify(recNetMsg);
                break;
            case EMainTaskType.MTASK_TYPE_Random:
                Singleton<BreakoutMissionPanel>.Instance.GetMainTaskNotify(recNetMsg);
                break;
        }
    }

    /*
     * 登录之后全部任务信息广播
     * 调用者：服务器
     */
    static void msg_SC_MAIN_TASK_LIST_NTF(int sdItemMsg, ref CMessage msg)
    {
        // Full task list. It resets the panels, fills them from the list, then redraws what is
        // visible, and the steps must stay in that order.
        CliProto.SC_MAIN_TASK_LIST_NTF recNetMsg = (CliProto.SC_MAIN_TASK_LIST_NTF)msg;

        // Panels are initialised or cleared before the loop so each per-task notify below lands on
        // freshly reset state. Calling these after the loop would throw away the tasks the loop
        // just handed over.
        Singleton<PvpCenterPanel>.Instance.Init();
        Singleton<ActivityOnline>.Instance.InitTaskData();
        Singleton<MissionPanel2>.Instance.InitTaskData();

        Singleton<MissionPanel>.Instance.ClearData();
        Singleton<BreakoutMissionPanel>.Instance.ClearData();
        Singleton<GmMissionPanel>.Instance.ClearData();
        Singleton<BranchMissionPanel>.Instance.ClearData();

        // A refresh flag of 0 clears BreakoutMissionPanel's m_isPlayQuest; any nonzero value
        // leaves it as it was.
        if (0 == recNetMsg.m_RefreshFlag)
        {
            Singleton<BreakoutMissionPanel>.Instance.m_isPlayQuest = false;
        }
   
        
        EyeGlobal.m_CompleteRandomTaskCount = recNetMsg.m_CompleteRandomTaskCount;

        // Reads m_TaskCount entries of m_MainTasksInfos, so the count must not exceed that array's
        // length. A task id without a Mission entry is logged and skipped, and the loop goes on
        // with the next one. For example, a count of 3 whose middle id is unknown still delivers
        // the first and third tasks.
        for (int i = 0; i < recNetMsg.m_TaskCount; i++)
        {
            {
                //获取配置信息
                int taskId = recNetMsg.m_MainTasksInfos[i].m_MainTaskID;
                Mission tInfo = sdConfDataMgr.Instance().m_missionDB[taskId] as Mission;
                if (null == tInfo)
                {
                    EyeSDK.LogE("mission is null,id = " + recNetMsg.m_MainTasksInfos[i].m_MainTaskID);
                    continue;
                }

                    // Unlike the other handlers, Achievement and Day tasks go to two different
                    // MissionPanel2 methods. Types outside the cases fall through with no call and
                    // no log.
                    switch ((EMainTaskType)tInfo.TaskType)
                    {
                        case EMainTaskType.MTASK_TYPE_Main:
                            Singleton<MissionPanel>.Instance.MainTaskListNotify(recNetMsg.m_MainTasksInfos[i]);
                            break;
                        case EMainTaskType.MTASK_TYPE_Achievement:
                            Singleton<MissionPanel2>.Instance.NormalTaskListNotify(recNetMsg.m_MainTasksInfos[i]);
                            break;
                        case EMainTaskType.MTASK_TYPE_Day:
                            
                            Singleton<MissionPanel2>.Instance.EveryTaskListNotify(recNetMsg.m_MainTasksInfos[i]);
                            break;
                        case EMainTaskType.MTASK_TYPE_Activity:
                        case EMainTaskType.MTASK_TYPE_Week:
                        case EMainTaskType.MTASK_TYPE_DayEvent:
                            Singleton<ActivityOnline>.Instance.ActivityOnlineNotify(recNetMsg.m_MainTasksInfos[i]);
                            break;
                        case EMainTaskType.MTASK_TYPE_Branch:
                            Singleton<BranchMissionPanel>.Instance.MainTaskListNotify(recNetMsg.m_MainTasksInfos[i]);
                            break;
                        case EMainTaskType.MTASK_TYPE_Special:
                            Singleton<GmMissionPanel>.Instance.MainTaskListNotify(recNetMsg.m_MainTasksInfos[i]);
                            break;
                        case EMainTaskType.MTASK_TYPE_Random:
                            Singleton<BreakoutMissionPanel>.Instance.MainTaskListNotify(recNetMsg.m_MainTasksInfos[i]);
                            break;
                    }
                
            }
        }

        // A panel is redrawn only when its window root exists and is active, so closed or
        // never-opened panels keep just the data the loop delivered. MissionPanel2 and
        // ActivityOnline are refreshed whatever their windows' state.
        if (null != Singleton<MissionPanel>.Instance.m_goWndRoot)
        {
            if (Singleton<MissionPanel>.Instance.m_goWndRoot.activeSelf == true)
            {
                Debug.Log("Main Task List NTF - RefreshMainTask");
                Singleton<MissionPanel>.Instance.RefreshMainTask();
            }
        }

        Singleton<MissionPanel2>.Instance.RefreshViewItem();

        // Reapplies the activity index chosen before the list arrived, so ActivityOnline shows the
        // same tab with the new task data.
        Singleton<ActivityOnline>.Instance.ChooseActivity(Singleton<ActivityOnline>.Instance.m_nChooseIndex);

        if (Singleton<BranchMissionPanel>.Instance.m_goWndRoot != null)
        {
            if (Singleton<BranchMissionPanel>.Instance.m_goWndRoot.activeSelf == true)
            {
                Singleton<BranchMissionPanel>.Instance.RefreshMainTask();
            }
        }

        if (Singleton<BreakoutMissionPanel>.Instance.m_goWndRoot != null)
        {
            if (Singleton<BreakoutMissionPanel>.Instance.m_goWndRoot.activeSelf == true)
            {
                Singleton<BreakoutMissionPanel>.Instance.RefreshMainTask();
            }
        }

        if (Singleton<GmMissionPanel>.Instance.m_goWndRoot != null)
        {
            if (Singleton<GmMissionPanel>.Instance.m_goWndRoot.activeSelf == true)
            {
                Singleton<GmMissionPanel>.Instance.RefreshMainTask();
            }
        }
    }

    /// <summary>
    /// Sends a reward claim for one task id; the id is not checked against m_missionDB or any panel
    /// state before sending.
    /// </summary>
    public static void Send_CS_GET_MAIN_TASK_REWARD_REQ(int taskID)
    {
        CliProto.CS_GET_MAIN_TASK_REWARD_REQ sMsg = new CliProto.CS_GET_MAIN_TASK_REWARD_REQ();
        EyeUtil.Log("Send_CS_GET_MAIN_TASK_REWARD_REQ task_id = " + taskID);
        sMsg.m_MainTaskID = taskID;
        SDNetGlobal.SendMessage(sMsg);
    }

    /// <summary>
    /// The enum travels as its int value in m_Type, so the server must number task types the same
    /// way EMainTaskType does.
    /// </summary>
    public static void Send_CS_ALL_TASK_REWARD_REQ(EMainTaskType _taskType)
    {
        CliProto.CS_ALL_TASK_REWARD_REQ sMsg = new CliProto.CS_ALL_TASK_REWARD_REQ();
        EyeUtil.Log("Send_CS_ALL_TASK_REWARD_REQ _taskType = " + _taskType);
        sMsg.m_Type = (int)_taskType;
        SDNetGlobal.SendMessage(sMsg);
    }

    /// <summary>
    /// Registered for SC_ALL_TASK_LIST_NTF_MSG but read as SC_ALL_TASK_REWARD_ACK; the ids it
    /// carries only reach the reward window.
    /// </summary>
    static void msg_SC_ALL_TASK_LIST_NTF(int sdItemMsg, ref CMessage msg)
    {
        CliProto.SC_ALL_TASK_REWARD_ACK recNetMsg = (CliProto.SC_ALL_TASK_REWARD_ACK)msg;
        MissionRewardWnd wnd = UIMgr.Get<MissionRewardWnd>(eUI.MISSION_REWARD);
        // If the reward window is missing, has no all-get item or is inactive, the message is
        // dropped and nothing is stored for later.
        if (wnd != null && wnd.m_objAllGetItem != null && wnd.gameObject.activeSelf)
        {
            wnd.m_objAllGetItem.SetActive(true);
            // Adds m_Count reward ids from m_ID one by one, then redraws the list once after all
            // are added. A count of 0 still shows the all-get item and refreshes an empty list.
            for (int i = 0; i < recNetMsg.m_Count; i++)
            {
                wnd.AddRewardInfo(recNetMsg.m_ID[i]);
            }
            wnd.RefreshAllGetItemList();
        }
    }
}
