/*
 * Hides or destroys the assigned panel root when this object is clicked, unless a UIButton on the
 * same object is disabled.
 */
using UnityEngine;

public class UICloseButton : MonoBehaviour 
{

    // 关闭面板使用的
    public GameObject m_panelRoot;
    public bool ClickDestroy = false;
    void OnClick()
    {
        UIButton _t_com_btn = GetComponent<UIButton>();
        // A missing UIButton does not block the click; only a disabled one does.
        if( null != _t_com_btn && false == _t_com_btn.enabled )
        {
            //不可响应控件 屏蔽点击事件
            return;
        }
        if( m_panelRoot != null )
        {
            if( !ClickDestroy )
            {
                m_panelRoot.SetActive( false );
            }
            else
            {
                Destroy( m_panelRoot );
            }
        }
    }
}
