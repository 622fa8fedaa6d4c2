using UnityEngine;

/// <summary>
/// Attach to a clickable NGUI object; one named "linkPnl" closes the big panel's link window, one
/// named "channel_..." switches the big panel to that channel.
/// </summary>
public class sdChatBtnClick : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        if(gameObject.name == "linkPnl")
        {
            // Skips when the big panel was never loaded or is hidden, so no link window is closed
            // then.
            if (sdChatControl.m_ChatBigPanel != null && sdChatControl.m_ChatBigPanel.activeSelf == true)
            {
                sdChatBigPanel chatBigPanel = sdChatControl.m_ChatBigPanel.GetComponent<sdChatBigPanel>();
                if(chatBigPanel != null)
                {
                    chatBigPanel.OnHideLinkWnd();
                }
            }
        }
        else if (gameObject.name.StartsWith("channel_"))
        {
            // A channel picked from the combo list: its lines and input are shown and the list
            // closes.
            sdChatBigPanel chatBigPanel = sdChatControl.m_ChatBigPanel.GetComponent<sdChatBigPanel>();
            switch (gameObject.name)
            {
                case "channel_world": Singleton<sdChatMgr>.Instance.curChatType = HeaderProto.EChatType.CHAT_TYPE_WORLD; break;
                case "channel_sys": Singleton<sdChatMgr>.Instance.curChatType = HeaderProto.EChatType.CHAT_TYPE_SYSTEM; break;
                case "channel_cur": Singleton<sdChatMgr>.Instance.curChatType = HeaderProto.EChatType.CHAT_TYPE_SCENE; break;
                case "channel_guild": Singleton<sdChatMgr>.Instance.curChatType = HeaderProto.EChatType.CHAT_TYPE_GUILD; break;
                case "channel_team": Singleton<sdChatMgr>.Instance.curChatType = HeaderProto.EChatType.CHAT_TYPE_GROUP; break;
                case "channel_private": Singleton<sdChatMgr>.Instance.curChatType = HeaderProto.EChatType.CHAT_TYPE_PRIVATE; break;
            }
            chatBigPanel.bShowComboBox = false;
            chatBigPanel.RefreshAllChatUI();
        }
    }
}
