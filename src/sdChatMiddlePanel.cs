/*
 * Shows the two newest chat lines in a compact text list and opens the big chat panel with a
 * slide-in tween. ActiveChatMiddlePanel stores the calling window and refreshes. RefreshChat pulls
 * formatted strings from sdChatMgr. OnShowBigChatPanel asks sdChatControl to show the big panel
 * and restarts its TweenPosition from BigPanelBeginPos to BigPanelEndPos.
 */
using UnityEngine;
using System.Collections.Generic;

public class sdChatMiddlePanel: MonoBehaviour
{
    public GameObject		m_preWnd;
    public sdTextList middleChatPanel = new sdTextList();

    void Awake()
    {        

    }

    void Start()
    {
    } 

    void Update()
    {
    }

    void OnClick()
    {
    }

    public void ActiveChatMiddlePanel(GameObject PreWnd)
    {
        m_preWnd = PreWnd;
        RefreshChat();
    }

    public void RefreshChat()
    {
        if (middleChatPanel == null)
        {
            return;
        }

        middleChatPanel.Clear();

        List<string> chatList = Singleton<sdChatMgr>.Instance.GetChatInfo(true);

        // The older of the two is added first so the newest ends up last; with 5 entries, indices
        // 3 then 4 are added. An empty list leaves the panel cleared.
        if (chatList.Count >= 2)
        {
            //  最新的2条消息            
            middleChatPanel.AddText(chatList[chatList.Count - 2]);
            middleChatPanel.AddText(chatList[chatList.Count - 1]);
        }
        else if (chatList.Count == 1)
        {
            middleChatPanel.AddText(chatList[chatList.Count - 1]);
        }
    }

    public void OnShowBigChatPanel()
    {
        if (sdChatControl.m_ChatBigPanel)
        {
            sdChatControl.m_ChatBigPanel.transform.localPosition = sdChatMgr.BigPanelBeginPos;
        }
        Singleton<sdChatControl>.Instance.ShowChatPanel(EChatPanelType.chatBigPanel);
        // The position is applied again after ShowChatPanel so the tween starts at
        // BigPanelBeginPos whatever that call left it at. Clearing onFinished drops earlier
        // callbacks, and ResetToBeginning before enabling replays the tween from its start.
        if (sdChatControl.m_ChatBigPanel)
        {
            sdChatControl.m_ChatBigPanel.transform.localPosition = sdChatMgr.BigPanelBeginPos;
            TweenPosition tp = sdChatControl.m_ChatBigPanel.GetComponent<TweenPosition>();
            if (tp != null)
            {
                tp.from = sdChatMgr.BigPanelBeginPos;
                tp.to = sdChatMgr.BigPanelEndPos;
                tp.onFinished.Clear();
                tp.ResetToBeginning();
                tp.enabled = true;
            }
        }
    }
}
