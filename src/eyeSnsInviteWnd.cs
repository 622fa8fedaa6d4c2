/*
 * Opens an invite link for the current team on a social platform chosen by button name, then
 * closes the window. The message is built from localized format strings filled with the team ID,
 * the selected server's ID and name, and the current stage name. It is joined with encoded line
 * breaks, appended to the platform's share address and opened through Application.OpenURL.
 */
using System.Collections.Generic;
using UnityEngine;

public class eyeSnsInviteWnd : MonoBehaviour
{
    static Dictionary< string, int > s_snsByButtonName;
	
    static Dictionary< string, int > s_snsByPlatformName;

    public void OnClose()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Only the two known button names send an invite; any other name logs an error. The window
    /// closes in every case.
    /// </summary>
    public void OnClick_through_sns(GameObject _go)
    {
        switch (_go.name)
        {
        case "btn_line":
        case "btn_twitter":
            {
                Send_invite_message(_go.name);
                break;
            }
        default:
            {
                Debug.LogError(" Unknown platform name =" + _go.name);
                break;
            }
        }
        OnClose();
    }

    public void Send_invite_message(string _btn_name)
    {
        // The team ID goes into the hashtag parameter, so the invite points at the current team.
        ulong teamId = Singleton<sdTeamMgr>.Instance.CurTeamId;

        string snsLink  = string.Empty;  //Line, Twiiter들의 공유 URL이 다름
        string linebreak = "%0D%0A";     //개행문자    
        switch (_btn_name)
        {
        // An unknown button name leaves the link empty, so only the message would be opened.
        case "btn_line": snsLink = EyeLocale.GetLocalText("6463"); break;
        case "btn_twitter": snsLink = EyeLocale.GetLocalText("6570"); break;
        }
        
        string hashtagMessage = string.Empty;                           //문자열에 사용될 해쉬태그
        if (EyeGlobal.m_ServiceState == 1) 
        { hashtagMessage = EyeLocale.GetLocalText("6465"); }
        else 
        { hashtagMessage = EyeLocale.GetLocalText("6464"); }
        // Joins team ID, server ID and server name with underscores; team 12 on server 3 gives
        // "12_3_" followed by the server name.
        string param    = string.Format("{0}_{1}_{2}", teamId, EyeGlobal.selectedServerInfo.ServerID, EyeGlobal.selectedServerInfo.ServerName);
        //해쉬태그 체크가 안되서 -_-;; 지금은 강제로 1로 보낸다.(멀티 디비로 보낼 때에는 방번호로 움직이지 않기 때문에...)
        string hashTag   = string.Format(hashtagMessage, 1, param);     //해쉬태그 포맷을 사용하여 서버ID와 방번호를 해쉬태그 문자열 만듬
        
        string inivterMessage = EyeLocale.GetLocalText("6765");         //초대자의 대사
        string format   = EyeLocale.GetLocalText("sns_invite_msg");
			
        string param0   = linebreak + inivterMessage + EyeGlobal.selectedServerInfo.ServerName + linebreak;   //대사와 서버정보(서버명)
        string param1   = Singleton<sdTeamMgr>.Instance.m_str_current_stage_name;                            //지역
        string param2   = linebreak + hashTag + linebreak;          //해쉬태그
        // The format string receives the greeting with server name, the stage name and the hashtag
        // block, in that order.
        string message  = string.Format(format, param0, param1, param2);
        
        //트위터만 사용하는게 invite를 걸어 놓은 URL 삽입을 위해...
        if (_btn_name != "btn_twitter")
        {
			message += linebreak + string.Format(EyeLocale.GetLocalText("invite_install_page"), EyeLocale.GetLocalText("url_official_cyletix") + linebreak);
        }
        string result   = snsLink + message;
     
        //위 내용을 출력해서 날리기...
        Debug.Log(result);
        Application.OpenURL(result);
    }    
}
