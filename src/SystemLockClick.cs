/*
 * Click handler that logs the clicked object's name with m_Msg and shows m_Msg as a yellow message
 * line through sdUICharacter.
 */
using UnityEngine;

public class SystemLockClick : MonoBehaviour 
{
    public bool m_isSet = false;    //功能是否已经开启，由开发人员指定
    public string m_Msg = string.Empty;//开启时显示的错误提示，由开发人员指定

    public void OnClick_byOpenTime(GameObject _go)
    {
        Debug.Log(_go.name + " ] SystemLockClick str =" + m_Msg);
        Singleton<sdUICharacter>.Instance.ShowMsgLine(m_Msg, MSGCOLOR.Yellow);
    }
}
