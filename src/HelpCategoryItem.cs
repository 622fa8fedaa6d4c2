/*
 * Shows a help category's description on its child label. When clicked, it passes that category to
 * the help window if one is found.
 */
using UnityEngine;

public class HelpCategoryItem : MonoBehaviour
{
    public UILabel m_label;
    public helpCategoryData m_data;

    void Awake()
    {
        m_label = this.gameObject.GetComponentInChildren<UILabel>();
    }

    public void Init(helpCategoryData data)
    {
        m_data = data;
        m_label.text = m_data.categoryDesc;
    }

    void OnClick()
    {
        HelpWnd wnd = UIMgr.Get<HelpWnd>(eUI.OPTION_HELP);
        if (wnd)
        {
            wnd.SetCategory(m_data);
        }
    }
}
