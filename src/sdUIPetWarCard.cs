/*
 * Shows one pet in the pet deck window's bag. Refresh_data stores the ID and hides the card when
 * the pet is unavailable or has no info; otherwise it fills the icon, name, level and in-deck
 * mark. The icon's atlas loads later through OnSetAtlas, and a click passes the ID to the arrange
 * panel's OnSelectOneCard.
 */
using UnityEngine;

/// <summary>
/// A pet card in the bag of the pet deck window: the pet it holds (0 when empty, then hidden), a
/// mark when that pet is in the deck on show, and its selection mark.
/// </summary>
public class sdUIPetWarCard : MonoBehaviour
{
	public ulong m_uuDBID;
	public GameObject icon;
	public GameObject txtName;
	public UILabel m_lb_level;
	public GameObject team;
	public GameObject selectObject;

	public void Refresh_data(ulong uuDBID)
	{
		m_uuDBID = uuDBID;
		// Clears selection on every refresh so a reused card does not keep a stale mark.
		SetSelect(false);
		sdPetProperty petProperty = Singleton<sdNewPetMgr>.Instance.GetPetInfo(m_uuDBID);
		if (!sdNewPetMgr.Is_available(m_uuDBID) || petProperty == null)
		{
			gameObject.SetActive(false);
			return;
		}
		gameObject.SetActive(true);

		if (icon)
		{
			icon.GetComponent<UISprite>().spriteName = petProperty.Icon;
			sdConfDataMgr.Instance().LoadItemAtlas(petProperty.IconItemId, OnSetAtlas);
		}
		if (txtName)
		{
			sdNewPetMgr.SetLabelColorByAbility(petProperty.Ability, txtName);
			txtName.GetComponent<UILabel>().text = petProperty.Name;
		}
		if (m_lb_level)
		{
			m_lb_level.text = "Lv." + petProperty.Level.ToString();
		}
		if (team)
		{
			int deckIdx = sdUIPetWarPnl.m_current_deck_idx;
			sdUIPetWarPnl petWarPnl = UIMgr.Get<sdUIPetWarPnl>(eUI.PET_ARRANGE);
			// In the party lobby menu the slot comes from the panel's copied data, not the
			// manager. Only a slot from 0 to below MAX_SLOT_SIZE shows the mark, so -1 hides it.
			int slot = (petWarPnl != null && petWarPnl.isPartyLobbyMenu()) ? petWarPnl.Get_slot_by_dbid_fromcopydata(deckIdx, m_uuDBID) : Singleton<sdNewPetMgr>.Instance.Get_slot_by_dbid(deckIdx, m_uuDBID);
			team.SetActive(slot >= 0 && slot < sdNewPetMgr.DEFINE.MAX_SLOT_SIZE);
		}
	}

	public void SetSelect(bool bSelect)
	{
		if (selectObject)
		{
			selectObject.SetActive(bSelect);
		}
	}

	void OnClick()
	{
		sdUIPetWarPnl petWarPnl = UIMgr.Get<sdUIPetWarPnl>(eUI.PET_ARRANGE);
		if (petWarPnl != null)
		{
			petWarPnl.OnSelectOneCard(m_uuDBID);
		}
	}

	void OnSetAtlas(ResLoadParams param, Object obj)
	{
		// Unity's null check is true for a destroyed object, so a load that finishes after the
		// card is gone does nothing.
		if (this == null)
		{
			return;
		}
		UIAtlas atlas = obj as UIAtlas;
		if (atlas != null && icon != null)
		{
			icon.GetComponent<UISprite>().atlas = atlas;
		}
	}
}
