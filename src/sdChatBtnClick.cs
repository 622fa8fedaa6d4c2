using UnityEngine;

/// <summary>
/// Attach to a clickable NGUI object; only one named "linkPnl" reacts, closing the big panel's link
/// window.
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
    }
}
