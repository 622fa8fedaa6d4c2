/*
 * Shows only the newest chat line in a one-line text list and opens the big chat panel with the
 * same slide-in tween as the middle panel. smallChatPanel starts null, so RefreshChat does nothing
 * until it is assigned.
 */
using UnityEngine;
using System.Collections.Generic;

public class sdChatSmallPanel : MonoBehaviour 
{
	public GameObject		    m_preWnd;
    public sdTextList           smallChatPanel = null;

    void Awake()
    {

    }

    void Start()
    {
	} 
	
	void Update () 
	{
	}
	
	void OnClick()
	{
	}
	
	public void ActiveChatSmallPanel( GameObject PreWnd )
	{
        m_preWnd = PreWnd ;
		RefreshChat();
	}

    public void RefreshChat()
    {
        if(smallChatPanel == null)
        {
            return;
        }

        smallChatPanel.Clear();
        
        List<string> chatList = Singleton<sdChatMgr>.Instance.GetChatInfo(true);
        
        // With an empty list the panel stays cleared. Otherwise only the last entry is added,
        // through AddText2 rather than AddText.
        if( chatList.Count > 0 )
        {
            //  最新的1条消息
            smallChatPanel.AddText2( chatList[chatList.Count - 1] );
        }
    }

    public void OnShowBigChatPanel()
    {
        if (sdChatControl.m_ChatBigPanel)
        {
            sdChatControl.m_ChatBigPanel.transform.localPosition = sdChatMgr.BigPanelBeginPos;
        }
        Singleton<sdChatControl>.Instance.ShowChatPanel(EChatPanelType.chatBigPanel);
        // The position is applied again after ShowChatPanel so the restarted tween begins at
        // BigPanelBeginPos.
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
