/*
 * Handles a click on a chat head of type 1. Clicking the main character's own head only shows a
 * message line. Any other head opens the town interaction for that single character and hides the
 * big chat panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class sdChatHeadClick : MonoBehaviour {

    public charInfo charinfo = new charInfo();

    public int iHeadType;

	void Awake () 
    {

	}

    void Start()
    {
    }

	
	// Update is called once per frame
	void Update () {
	
	}


    void OnClick ()
    {
        if(iHeadType == 1)
        {
            if (charinfo.DBID == Singleton<sdGlobalDatabase>.Instance.mainChar.DBID)
            {
                //是自己
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5744"), MSGCOLOR.Yellow);
                return;
            }

            List<charInfo> list = new List<charInfo>();

            list.Add(charinfo);

            Singleton<sdUICharacter>.Instance.ShowTownInteraction(true, list, 0);

            // Reached through sdChatControl's static field, which must already hold the big panel
            // at this point.
            sdChatControl.m_ChatBigPanel.GetComponent<sdChatBigPanel>().OnHideBigChatPanel();
        }
	}
}
