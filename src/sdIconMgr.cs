using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Keeps one Hashtable per panel type, keyed by the icon's slot index; an icon's index field is set
/// here on registration.
/// </summary>
public class sdIconMgr : Singleton<sdIconMgr> {

    /// <summary>
    /// 技能界面列表;
    /// </summary>
	private Dictionary<PanelType, Hashtable> m_PanelList = new Dictionary<PanelType, Hashtable>();

    public int itemFilter = -1;

    #region 公共函数
    /// <summary>
    /// 将一个sdGameSkillIcon加入管理;
    /// </summary>
    /// <param name="icon"></param>
    public void Register(sdGameSkillIcon icon)
    {
        if (icon == null)
            return;

        if (m_PanelList.ContainsKey(icon.panel)
            && m_PanelList[icon.panel] != null)
        {
            // The new index starts at the current count, so with slots 0..2 held the next icon gets 3;
            // after a Remove from the middle, count can equal an index still in use, so the
            // next free index above it is taken instead.
            icon.index = m_PanelList[icon.panel].Count;
            while (m_PanelList[icon.panel].ContainsKey(icon.index))
                icon.index++;
            if (!m_PanelList[icon.panel].ContainsKey(icon.index))
                m_PanelList[icon.panel].Add(icon.index, icon);
            else
                m_PanelList[icon.panel][icon.index] = icon;
        }
        else
        {
            // First icon for this panel, so its slot is 0.
            Hashtable iconlist = new Hashtable();
            icon.index = 0;
            iconlist.Add(icon.index, icon);
            m_PanelList.Add(icon.panel, iconlist);
        }
    }

    /// <summary>
    /// 将一个sdGameSkillIcon移出管理;
    /// </summary>
    /// <param name="icon"></param>
    public void Remove(sdGameSkillIcon icon)
    {
        if (icon == null)
            return;
        if (m_PanelList.ContainsKey(icon.panel) && m_PanelList[icon.panel] != null)
        {
            m_PanelList[icon.panel].Remove(icon.index);
        }
    }

    public void Register(sdItemIcon icon)
    {
        if (icon == null)
            return;
        if (m_PanelList.ContainsKey(icon.panelType)
            && m_PanelList[icon.panelType] != null)
        {
            // On these panel types the icon keeps the index it already carries, so an icon with
            // the same index replaces the stored one; other panels get the first free index from
            // the count up.
            if (icon.panelType != PanelType.Panel_Equip && icon.panelType != PanelType.Panel_ItemMake
                && icon.panelType != PanelType.Panel_GemSet && icon.panelType != PanelType.Panel_FEquip
                 && icon.panelType != PanelType.Panel_ItemSelect)
            {
                icon.index = m_PanelList[icon.panelType].Count;
                while (m_PanelList[icon.panelType].ContainsKey(icon.index))
                    icon.index++;
            }


            if (!m_PanelList[icon.panelType].ContainsKey(icon.index))
                m_PanelList[icon.panelType].Add(icon.index, icon);
            else if (m_PanelList[icon.panelType][icon.index] != icon)
                m_PanelList[icon.panelType][icon.index] = icon;
        }
        else
        {
            Hashtable iconlist = new Hashtable();
            // Panel_ItemSelect is not listed here, so its first icon is reset to slot 0, unlike
            // when the table already exists.
            if (icon.panelType != PanelType.Panel_Equip && icon.panelType != PanelType.Panel_FEquip
                && icon.panelType != PanelType.Panel_ItemMake && icon.panelType != PanelType.Panel_GemSet)
                icon.index = 0;

            iconlist.Add(icon.index, icon);
            m_PanelList.Add(icon.panelType, iconlist);
        }

    }

    public void Remove(sdItemIcon icon)
    {
        if (icon == null)
            return;
        if (m_PanelList.ContainsKey(icon.panelType) && m_PanelList[icon.panelType] != null)
        {
            m_PanelList[icon.panelType].Remove(icon.index);
        }
    }

    /// <summary>
    /// 获取技能栏列表
    /// </summary>
    /// <param name="type">panel类型</param>
    /// <returns></returns>
    public Hashtable GetIconList(PanelType type)
    {
        // Returns null when the panel has never had an icon registered.
        if (m_PanelList.ContainsKey(type))
            return m_PanelList[type];
        else
            return null;
    }
    #endregion 公共函数
}
