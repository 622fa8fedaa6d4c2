using UnityEngine;

public class PanelCloseBtnClick : MonoBehaviour
{

    // 关闭面板使用的
    public GameObject m_panelRoot;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Acts only when this object has an enabled UIButton and its name is "Close". The panel is
    /// then hidden through WndAni over 0.2 seconds.
    /// </summary>
    void OnClick()
    {
        UIButton _t_com_btn = GetComponent<UIButton>();
        if( null == _t_com_btn )
        {
            return;
        }

        if( _t_com_btn.enabled == false )
        {
            //不可响应控件 屏蔽点击事件
            return;
        }

        if( _t_com_btn.name == "Close" )
        {
            WndAni.HideWndAni( m_panelRoot, true, "w_black", 0.2f );
        }
    }

}
