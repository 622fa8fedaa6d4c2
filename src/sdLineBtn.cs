/*
 * Button for one instance line. SetInfo stores the instance id and shows a 1-based line number,
 * highlighting the button and recording the line when it is the current scene. A click on another
 * line asks for confirmation, and Confirm then hides the menu, switches to that city instance and
 * hides the config window.
 */
using UnityEngine;

public class sdLineBtn : MonoBehaviour {

    uint insId;
    int line;

    public UILabel text;

    public UISprite back;

    public void SetInfo(HeaderProto.SInstanceLineInfo info)
    {
        insId = info.m_InstanceID;
        line = (int)info.m_LineID + 1;
        text.text = line.ToString() + sdConfDataMgr.Instance().GetShowStr("Line");

        if (Singleton<sdGlobalDatabase>.Instance.SceneId == insId)
        {            
            back.spriteName = "btn_3";
            Singleton<sdUICharacter>.Instance.SetCurLine(line);
        }
        else
            back.spriteName = "btn";
    } 

    void Confirm()
    {
        UIMgr.Hide(eUI.CS_MENU);

        sdUICharacter.SwitchScene((byte)SCENE_TYPE.SCENE_TYPE_CITY, (int)insId);

        Singleton<sdUICharacter>.Instance.HideConfigWnd();
    }

    void OnClick()
    {
        // Clicking the line already in use only shows a message.
        if (Singleton<sdGlobalDatabase>.Instance.SceneId == insId)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("LineError"), Color.yellow);
            return;
        }

        Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(sdConfDataMgr.Instance().GetShowStr("LineMsg"), Confirm, null, 0);
    }
}
