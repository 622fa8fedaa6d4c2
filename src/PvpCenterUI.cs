/*
 * Opens the PvP center screen. Show finds the four activity cards under PanelFrame/grid, hands
 * them to the shared PvpCenterPanel and refreshes them before the base show, then sets the top bar
 * title. Hide lowers the shader flag and clears the title.
 */
using UnityEngine;

public class PvpCenterUI : CBaseUI
{
	public override eUI Get_ui_type()
	{
		return eUI.PVP_CENTER;
	}

	public override void Show() 
	{
        sdGameLevel.instance.isChangeUIShaderDir = true;

        // The cards must be assigned before ReflashPvpCard, which skips any null card.
        Singleton<PvpCenterPanel>.Instance.m_actcard_pvp = base.transform.FindChild("PanelFrame/grid/actcard_pvp").GetComponent<sdUIActCard>();
        Singleton<PvpCenterPanel>.Instance.m_actcard_world_hero = base.transform.FindChild("PanelFrame/grid/actcard_world_hero").GetComponent<sdUIActCard>();
        Singleton<PvpCenterPanel>.Instance.m_actcard_dead_or_alive = base.transform.FindChild("PanelFrame/grid/actcard_dead_or_alive").GetComponent<sdUIActCard>();
        Singleton<PvpCenterPanel>.Instance.m_actcard_fm_tower = base.transform.FindChild("PanelFrame/grid/actcard_fm_tower").GetComponent<sdUIActCard>();
        Singleton<PvpCenterPanel>.Instance.ReflashPvpCard();

        base.Show();
		sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("581"));
	}

	public override void Hide()
	{
        sdGameLevel.instance.isChangeUIShaderDir = false;
		base.Hide();
        sdTownTopUI.ThisComponent().SetInfo(false, System.String.Empty);
	}
}
