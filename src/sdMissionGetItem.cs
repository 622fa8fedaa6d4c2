/*
 * Shows a mission's reward panel. The description becomes the title, with localized text 5426 when
 * it is empty. Each of the three reward fields r0–r2 fills the icon of the same index when its
 * item ID is nonzero and that slot is set.
 */
using UnityEngine;

public class sdMissionGetItem : MonoBehaviour 
{	
	public UILabel m_title;
	public GameObject[] m_Icons;

	public void SetInfo(Mission _missionInfo)
	{
		string valString = _missionInfo.TaskDecription0;

		if(valString == string.Empty)
			valString = EyeLocale.GetLocalText("5426");//아이템 획득

		m_title.text = valString;

		// A zero item ID means that reward is absent, so its icon is left untouched. m_Icons needs
		// at least three entries, or the index checks throw.
		if(_missionInfo.r0_ItemID != 0 && m_Icons[0] != null)
		{
			m_Icons[0].SetActive(true);
			sdItemIcon itemIcon = m_Icons[0].GetComponent<sdItemIcon>();
			itemIcon.panelType = PanelType.Panel_FEquip;
			itemIcon.SetInfo((ulong)_missionInfo.r0_ItemID, _missionInfo.r0_Count);
			itemIcon.icon.enabled=true;
			itemIcon.count.text = _missionInfo.r0_Count.ToString();
		}
		if(_missionInfo.r1_ItemID != 0 && m_Icons[1] != null)
		{
			m_Icons[1].SetActive(true);
			sdItemIcon itemIcon = m_Icons[1].GetComponent<sdItemIcon>();
			itemIcon.panelType = PanelType.Panel_FEquip;
			itemIcon.SetInfo((ulong)_missionInfo.r1_ItemID, _missionInfo.r1_Count);
			itemIcon.icon.enabled=true;
			itemIcon.count.text = _missionInfo.r1_Count.ToString();
		}
		if(_missionInfo.r2_ItemID != 0 && m_Icons[2] != null)
		{
			m_Icons[2].SetActive(true);
			sdItemIcon itemIcon = m_Icons[2].GetComponent<sdItemIcon>();
			itemIcon.panelType = PanelType.Panel_FEquip;
			itemIcon.SetInfo((ulong)_missionInfo.r2_ItemID, _missionInfo.r2_Count);
			itemIcon.icon.enabled=true;
			itemIcon.count.text = _missionInfo.r2_Count.ToString();
		}
	}
}
