/*
 * Shows a mail's title and attached items. The title is decoded, resolved and given a localized
 * fallback, then each of up to four items fills one icon slot.
 */
using UnityEngine;
using System;
using System.Text;
public class sdMailGetItem : MonoBehaviour
{
    public UILabel m_title;
    public GameObject[] m_Icons;

    public void SetInfo(HeaderProto.SMailDetail info)
    {
        Debug.Log("[sdMailGetItem.SetInfo]");

        // The array's single element is '\0', so Trim strips NUL padding from the decoded bytes.
        char[] trim = new char[1];
        String msg_temp = Encoding.UTF8.GetString(info.m_Title).Trim(trim);
        msg_temp = EyeGlobal.get_server_string_by_parameter(msg_temp);

        if (msg_temp == string.Empty)
            msg_temp = EyeLocale.GetLocalText("5426");

        m_title.text = msg_temp;

        for (int i = 0; i < info.m_ItemCount; ++i)
        {
            // Items past the fourth are ignored by returning early.
            if (i >= 4)
                return;

            m_Icons[i].SetActive(true);
            sdItemIcon itemIcon = m_Icons[i].GetComponent<sdItemIcon>();
            itemIcon.panelType = PanelType.Panel_FEquip;
            itemIcon.SetInfo((ulong)info.m_Items[i].m_TID, info.m_Items[i].m_CT);
            itemIcon.icon.enabled=true;
            itemIcon.count.text = info.m_Items[i].m_CT.ToString();
        }
    }
}
