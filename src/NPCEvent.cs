/*
 * Keeps the client's copy of server-run NPC events and their progress, and draws a popup for one
 * of them. Init registers the network handlers. Each handler edits the static event or progress
 * list and then calls Refresh. Refresh marks in-town NPCs that have events and redraws the popup
 * if it is open. The popup prefab loads on the first ShowNPCEventPanel. serverIndex picks the
 * event that the popup, the Use button and closing act on. For NPC-kill events, bProgressing links
 * the Use button, closing and the server's close notice.
 */
using System.Collections.Generic;
using UnityEngine;

public class NPCEvent : Singleton<NPCEvent>
{
    // Ui Object
    private GameObject npcEventPanel;
    /// <summary>
    /// These fields are set only in OnPanelLoaded and stay null until the prefab has loaded.
    /// </summary>
    private UILabel LB_Title, LB_Time, LB_Count, LB_Content, LB_BtnName;
    private GameObject Obj_BtnName;
    /// <summary>
    /// Set when Use is pressed on an NPC-kill event, and it hides the button. It is cleared when
    /// the player closes the popup or when the server closes that event.
    /// </summary>
    private bool bProgressing = false;

    /// <summary>
    /// One slot for each of the first three m_RewardInfo entries. They bind to children item1 to
    /// item3.
    /// </summary>
    private sdItemIcon[] rewardIcon = new sdItemIcon[3];

    /// <summary>
    /// The m_Index of the event that the popup shows. Callers set it before ShowNPCEventPanel.
    /// </summary>
    public int serverIndex = -1;

    /// <summary>
    /// Must run before these messages arrive, or they have no handler.
    /// </summary>
    public static void Init()
    {
        SDNetGlobal.setCallBackFunc(4950, new MessageCallback(msg_SC_EVENT_NPCTASK_ALL_NTF));
        SDNetGlobal.setCallBackFunc(4951, new MessageCallback(msg_SC_EVENT_NPCTASK_OPEN_NTF));
        SDNetGlobal.setCallBackFunc(4952, new MessageCallback(msg_SC_EVENT_NPCTASK_CLOSE_NTF));
        SDNetGlobal.setCallBackFunc(4953, new MessageCallback(msg_SC_EVENT_NPCTASK_UPDATE_NTF));
        SDNetGlobal.setCallBackFunc(4955, new MessageCallback(msg_SC_EVENT_NPCTASK_COMPLETE_ACK));
    }

    /// <summary>
    /// These lists are static and shared by every handler and lookup. The event list is replaced by
    /// the full notice, appended to by the open notice and trimmed by the close notice.
    /// </summary>
    static List<HeaderProto.SEventNPCTaskConfig> eventList = new List<HeaderProto.SEventNPCTaskConfig>();
    static List<CliProto.SEventNpcTaskProgress> progressList = new List<CliProto.SEventNpcTaskProgress>();

    static void msg_SC_EVENT_NPCTASK_ALL_NTF(int iMsgId, ref CMessage msg)
    {
        CliProto.SC_EVENT_NPCTASK_ALL_NTF netMsg = (CliProto.SC_EVENT_NPCTASK_ALL_NTF)msg;

        // Clearing first makes the full notice replace the list instead of merging into it.
        eventList.Clear();

        for (int i = 0; i < netMsg.m_Count; i++)
        {
            eventList.Add(netMsg.m_Info[i]);
        }

        EyeSDK.Log("eventList.Count: " + eventList.Count);

        for (int i = 0; i < netMsg.m_Count; i++)
        {
            var one = eventList[i];

            EyeSDK.Log(string.Format(@"Index:{0}, OpenTime:{1}, CloseTime:{2}, Title:{3}, NPC ID:{4}"
                , one.m_Index
                , EyeGlobal.GetClientTime(one.m_OpenTime)
                , EyeGlobal.GetClientTime(one.m_CloseTime)
                , EyeGlobal.Get_string_from_byte(one.m_Title)
                , one.m_NpcId));
        }

        NPCEvent.Instance.Refresh();
    }

    static void msg_SC_EVENT_NPCTASK_OPEN_NTF(int iMsgId, ref CMessage msg)
    {
        CliProto.SC_EVENT_NPCTASK_OPEN_NTF netMsg = (CliProto.SC_EVENT_NPCTASK_OPEN_NTF)msg;

        // Nothing checks for duplicates. If an index arrives twice, both entries stay, and lookups
        // return the first.
        eventList.Add(netMsg.m_Info);

        NPCEvent.Instance.Refresh();
    }

    static void msg_SC_EVENT_NPCTASK_CLOSE_NTF(int iMsgId, ref CMessage msg)
    {
        CliProto.SC_EVENT_NPCTASK_CLOSE_NTF netMsg = (CliProto.SC_EVENT_NPCTASK_CLOSE_NTF)msg;

        // Only the first entry with the closed index is removed. Stopping right after RemoveAt
        // keeps the loop index valid.
        for (int i = 0; i < eventList.Count; i++)
        {
            var one = eventList[i];

            if (one.m_Index == netMsg.m_Index)
            {
                eventList.RemoveAt(i);

                // If the closed event is the one in the popup, its in-progress flag is dropped and
                // the popup is hidden so it doesn't show an event that is gone.
                if (one.m_Index == NPCEvent.Instance.serverIndex)
                {
                    NPCEvent.Instance.bProgressing = false;
                    if (NPCEvent.Instance.npcEventPanel != null && NPCEvent.Instance.npcEventPanel.activeSelf)
                    {
                        NPCEvent.Instance.npcEventPanel.SetActive(false);
                    }
                }

                break;
            }
        }

        NPCEvent.Instance.Refresh();
    }

    static void msg_SC_EVENT_NPCTASK_UPDATE_NTF(int iMsgId, ref CMessage msg)
    {
        CliProto.SC_EVENT_NPCTASK_UPDATE_NTF netMsg = (CliProto.SC_EVENT_NPCTASK_UPDATE_NTF)msg;
        // Each update replaces all progress. An event left out of the notice has no entry, so the
        // popup shows its count as 0.
        progressList.Clear();
        for (int i = 0; i < netMsg.m_Count; i++)
        {
            progressList.Add(netMsg.m_Info[i]);
        }

        EyeSDK.Log("progressList.Count: " + progressList.Count);
        for (int i = 0; i < netMsg.m_Count; i++)
        {
            var one = netMsg.m_Info[i];

            EyeSDK.Log(string.Format("Index:{0}, Progress:{1}", one.m_Index, one.m_Progress));
        }

        NPCEvent.Instance.Refresh();
    }

    /// <summary>
    /// Asks the server to complete the event with this index. The answer arrives in
    /// msg_SC_EVENT_NPCTASK_COMPLETE_ACK.
    /// </summary>
    static void msg_CS_EVENT_NPCTASK_COMPLETE_REQ(int serverIndex)
    {
        CliProto.CS_EVENT_NPCTASK_COMPLETE_REQ msg = new CliProto.CS_EVENT_NPCTASK_COMPLETE_REQ();
        msg.m_Index = serverIndex;

        EyeSDK.Log("msg_CS_EVENT_NPCTASK_COMPLETE_REQ serverIndex: " + serverIndex);
        SDNetGlobal.SendMessage(msg);
    }

    static void msg_SC_EVENT_NPCTASK_COMPLETE_ACK(int iMsgId, ref CMessage msg)
    {
        CliProto.SC_EVENT_NPCTASK_COMPLETE_ACK netMsg = (CliProto.SC_EVENT_NPCTASK_COMPLETE_ACK)msg;

        EyeSDK.Log(string.Format("msg_SC_EVENT_NPCTASK_COMPLETE_ACK m_ResultCode: {0}", netMsg.m_ResultCode));

        // Code 0 hides the popup and shows the success text. Codes 1100 to 1104 each map to their
        // own localized text. Any other code is shown as the raw number.
        if (netMsg.m_ResultCode == 0)
        {
            // Completed Successful.

            NPCEvent.Instance.npcEventPanel.SetActive(false);

            Singleton<sdUICharacter>.Instance.ShowMsgLine(
                EyeLocale.GetLocalText("6393")
                , Color.yellow
                , 0
                , false);
        }
        else
        {
            string msgTxt = string.Empty;

            switch (netMsg.m_ResultCode)
            {
                case 1100:
                    msgTxt = EyeLocale.GetLocalText("6388");
                    break;
                case 1101:
                    msgTxt = EyeLocale.GetLocalText("6389");
                    break;
                case 1102:
                    msgTxt = EyeLocale.GetLocalText("6390");
                    break;
                case 1103:
                    msgTxt = EyeLocale.GetLocalText("6391");
                    break;
                case 1104:
                    msgTxt = EyeLocale.GetLocalText("6392");
                    break;
                default:
                    msgTxt = "netMsg.m_ResultCode: " + netMsg.m_ResultCode;
                    break;
            }

            // Completed Failed.
            Singleton<sdUICharacter>.Instance.ShowMsgLine(
                msgTxt
                , Color.yellow
                , 0
                , false);
        }
    }

    /// <summary>
    /// Sent when the player closes the popup while an NPC-kill event is in progress.
    /// </summary>
    static void msg_CS_EVENT_NPCTASK_REMOVE_NTF(int serverIndex)
    {
        CliProto.CS_EVENT_NPCTASK_REMOVE_NTF msg = new CliProto.CS_EVENT_NPCTASK_REMOVE_NTF();
        msg.m_Index = serverIndex;

        EyeSDK.Log("msg_CS_EVENT_NPCTASK_REMOVE_NTF serverIndex: " + serverIndex);

        SDNetGlobal.SendMessage(msg);
    }

    void Update()
    {

    }

    /// <summary>
    /// Linear search that returns the first event with this index, or null.
    /// </summary>
    public HeaderProto.SEventNPCTaskConfig GetEvent(int serverIndex)
    {
        for (int i = 0; i < eventList.Count; i++)
        {
            if (eventList[i].m_Index == serverIndex)
            {
                return eventList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first event bound to this NPC id, or null when that NPC has none.
    /// </summary>
    public HeaderProto.SEventNPCTaskConfig GetEventByNPC(int npcID)
    {
        for (int i = 0; i < eventList.Count; i++)
        {
            if (eventList[i].m_NpcId == npcID)
            {
                return eventList[i];
            }
        }

        return null;
    }

    public CliProto.SEventNpcTaskProgress GetProgress(int serverIndex)
    {
        for (int i = 0; i < progressList.Count; i++)
        {
            if (progressList[i].m_Index == serverIndex)
            {
                return progressList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Once loaded, the popup is shown and redrawn. Before that, the prefab loads with
    /// OnPanelLoaded as the callback, and that callback calls this method again.
    /// </summary>
    public void ShowNPCEventPanel()
    {
        if (npcEventPanel != null)
        {
            npcEventPanel.SetActive(true);

            RefreshNPCEventPanel();
        }
        else
        {
            ResLoadParams param = new ResLoadParams();
            param.info = "npcEventPanel";

            Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/$Town_Event/NpcQuestPopUi.prefab", new ResLoadDelegate(OnPanelLoaded), param, typeof(GameObject));
        }
    }

    public void OnPanelLoaded(ResLoadParams param, Object obj)
    {
        if (obj == null)
        {
            return;
        }

        // Ignores any load that doesn't carry this popup's tag.
        if(param.info != "npcEventPanel")
        {
            return;
        }

        npcEventPanel = Instantiate(obj) as GameObject;
        // The popup goes under the UI camera, with unit scale and zero local position, so it
        // appears at the prefab's own size.
        npcEventPanel.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
        npcEventPanel.transform.localScale = new Vector3(1, 1, 1);
        npcEventPanel.transform.localPosition = new Vector3(0, 0, 0);
        npcEventPanel.name = "npcEventPanel";

        LB_Title = npcEventPanel.transform.FindChild("Group_Title/Lbl_Title").GetComponent<UILabel>();
        LB_Time = npcEventPanel.transform.FindChild("Group_Top/Info_OpenTime/Lbl_Time").GetComponent<UILabel>();
        LB_Count = npcEventPanel.transform.FindChild("Group_Top/Info_EntryCnt/Lbl_Entry").GetComponent<UILabel>();
        LB_Content = npcEventPanel.transform.FindChild("Group_MainInfo/Lbl_Quest").GetComponent<UILabel>();
        LB_BtnName = npcEventPanel.transform.FindChild("Btn_Type1/Lbl_Name").GetComponent<UILabel>();
        Obj_BtnName = npcEventPanel.transform.FindChild("Btn_Type1").gameObject;

        for (int i = 0; i < 3; i++)
        {
            rewardIcon[i] = npcEventPanel.transform.FindChild("Group_MainInfo/Reward_Info/Reward_Type1/item" + (i + 1)).GetComponent<sdItemIcon>();
        }

        // Close
        GameObject close = npcEventPanel.transform.FindChild("Group_Title/Btn_Close").gameObject;
        UIEventListener.Get(close).onClick = OnCloseBtn;

        // Confirm
        GameObject confirm = npcEventPanel.transform.FindChild("Btn_Type1").gameObject;
        UIEventListener.Get(confirm).onClick = OnUseBtn;

        // npcEventPanel is now set, so this call takes the show-and-redraw branch instead of
        // loading again.
        ShowNPCEventPanel();
    }

    /// <summary>
    /// Only an NPC-kill event whose Use was pressed sends the remove notice. Every other case just
    /// hides the popup.
    /// </summary>
    public void CloseNPCEventPanel()
    {
        var event1 = GetEvent(serverIndex);

        if (event1 != null && event1.m_Type == (int)HeaderProto.ENpcEventTypeFlag.NPCEVENT_TYPE_NPCKILL)
        {
            if (bProgressing)
            {
                bProgressing = false;

                msg_CS_EVENT_NPCTASK_REMOVE_NTF(serverIndex);
            }
        }

        npcEventPanel.SetActive(false);
    }

    /// <summary>
    /// cbid is only logged. The popup opens for whatever serverIndex already holds.
    /// </summary>
    public void NPCEvent_MoveEndCB(int cbid)                // 같은 목적지로 이동후 호출
    {
        EyeSDK.Log("arrived near npc: " + cbid);

        ShowNPCEventPanel();
    }

    void RefreshNPCEventPanel()
    {
        HeaderProto.SEventNPCTaskConfig one = GetEvent(serverIndex);

        // With no event for serverIndex, the popup keeps its old contents.
        if (one == null)
        {
            return;
        }

        CliProto.SEventNpcTaskProgress progress = NPCEvent.Instance.GetProgress(one.m_Index);

        LB_Title.text = EyeGlobal.Get_string_from_byte(one.m_Title);
        LB_Time.text = string.Format(EyeLocale.GetLocalText("6403"), EyeGlobal.GetDateTime(EyeGlobal.GetClientTime(one.m_OpenTime))
            , EyeGlobal.GetDateTime(EyeGlobal.GetClientTime(one.m_CloseTime)));

        LB_Content.text = EyeGlobal.Get_string_from_byte(one.m_Content);
        LB_BtnName.text = EyeGlobal.Get_string_from_byte(one.m_BtnString);


        // Events other than NPC-kill show 0 over 1. For a kill event with m_TypeParam 10 and
        // progress 3, text 6387 gets 3 and 10. With no progress entry it gets 0 and 10.
        int progressValue = 0;
        int totalValue = 1;
        if (one.m_Type == (int)HeaderProto.ENpcEventTypeFlag.NPCEVENT_TYPE_NPCKILL)
        {
            if (progress != null)
                progressValue = progress.m_Progress;

            totalValue = one.m_TypeParam;
        }

        LB_Count.text = string.Format(EyeLocale.GetLocalText("6387"), progressValue, totalValue);


        for (int i = 0; i < 3; i++)
        {
            // A slot shows only when the reward array exists and entry i has a nonzero id.
            // Otherwise the icon is hidden. This reads entries 0 to 2.
            if (one.m_RewardInfo != null && one.m_RewardInfo[i].m_ID != 0)
            {
                rewardIcon[i].gameObject.SetActive(true);

                rewardIcon[i].SetInfo((ulong)one.m_RewardInfo[i].m_ID, one.m_RewardInfo[i].m_Count);
            }
            else
            {
                rewardIcon[i].gameObject.SetActive(false);
            }
        }

        // The button stays hidden while a kill event is in progress, so the request isn't sent
        // again.
        if (bProgressing)
        {
            Obj_BtnName.SetActive(false);
        }
        else
        {
            Obj_BtnName.SetActive(true);
        }
    }

    void OnCloseBtn(GameObject go)
    {
        CloseNPCEventPanel();
    }

    void OnUseBtn(GameObject go)
    {
        EyeSDK.Log("Use");

        // With no event for serverIndex, nothing is sent.
        var event1 = GetEvent(serverIndex);

        if (event1 == null)
        {
            return;
        }

        // For kill events the button is hidden before the request is sent. Other event types just
        // send it.
        if (event1.m_Type == (int)HeaderProto.ENpcEventTypeFlag.NPCEVENT_TYPE_NPCKILL)
        {
            bProgressing = true;
            Obj_BtnName.SetActive(false);
        }

        msg_CS_EVENT_NPCTASK_COMPLETE_REQ(serverIndex);
    }

    public void Refresh()
    {
        EyeSDK.Log("NPCEvnet Refresh: eventList.Count: " + eventList.Count);

        var @npc = GameObject.Find("@Npc");
        if (@npc)
        {
            if (EyeGlobal.IsTownActivated)
            {
                // Turns off every HUD's mark first, then passes each event's NPC id to every HUD,
                // so NPCs whose events have closed lose their mark.
                var hud = @npc.transform.GetComponentsInChildren<sdNpcHud>();
                for (int i = 0; i < hud.Length; i++)
                {
                    hud[i].ShowFeeling(false);
                }

                for (int i = 0; i < eventList.Count; i++)
                {
                    var one = eventList[i];
                    for (int j = 0; j < hud.Length; j++)
                    {
                        hud[j].ShowFeelingOf(one.m_NpcId);
                    }
                }

                // Redraws the popup only while it is visible.
                if (npcEventPanel != null && npcEventPanel.activeSelf)
                {
                    RefreshNPCEventPanel();
                }

            }
            else
            {
                EyeSDK.Log("NPCEvnet Refresh: Here's not in town yet.");
            }
        }
    }
}
