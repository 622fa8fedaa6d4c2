/*
 * Shows a mall window whose month card tab, built once from the child MonthTab, is on only when
 * EyeGlobal.m_tabState asks for it; hiding restores the town top bar and the town UI.
 */
using UnityEngine;

/// <summary>
/// The mall window: opens on the tab EyeGlobal.m_tabState names; its month card tab is MonthTab.
/// </summary>
public class MallPanel : CBaseUI
{
	public enum TabName
	{
		TAB_NAME_NONE,
		TAB_NAME_CHARGE,
		TAB_NAME_MALL,
		TAB_NAME_VIP,
		Tab_NAME_MONTH,
	}

	MonthTab m_monthTab;

	public override eUI Get_ui_type()
	{
		return eUI.CHARGE;
	}

	public override void Show()
	{
		base.Show();
		sdTownTopUI.ThisComponent().SetInfo(true, string.Empty);
		if (m_monthTab == null)
		{
			m_monthTab = new MonthTab(transform.FindChild("MonthTab").gameObject);
		}
		if (EyeGlobal.m_tabState == TabName.Tab_NAME_MONTH)
		{
			m_monthTab.OnActive();
		}
		else
		{
			m_monthTab.OnDeactive();
		}
	}

	public override void Hide()
	{
		base.Hide();
		// Reset so the next Show leaves the month tab off unless a caller sets the state again.
		EyeGlobal.m_tabState = TabName.TAB_NAME_NONE;
		sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
		sdTownTopUI.ThisComponent().Show();
		Singleton<sdUICharacter>.Instance.GetTownUI().SetActive(true);
	}
}
