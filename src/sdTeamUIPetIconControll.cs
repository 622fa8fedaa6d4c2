/*
 * Shows one pet slot in a team panel and opens the pet's detail tip when clicked. InitPetIcon
 * stores the template ID and its level, up and tupo values, then switches between the filled icon
 * and the empty look. OnClick passes those stored values on to sdUIPetControl.
 */
using UnityEngine;

public class sdTeamUIPetIconControll : MonoBehaviour {

    public UISprite icon;
    public UISprite empty;
    public UISprite element;

    public UISprite lockicon;

    /// <summary>
    /// uint.MaxValue means InitPetIcon has not run yet, so OnClick ignores the slot, just as it
    /// ignores 0.
    /// </summary>
    private uint templateID = uint.MaxValue;
    private int m_level = 0;
    private int m_up = 0;
    private int m_tupo = 0;

    public void InitPetIcon(uint _tID,
        int up,
        int level,
        int tupo)
    {        
        sdPetProperty template = sdConfDataMgr.Instance().GetPetTemplate( _tID );

        m_up = up;
        m_level = level;
        m_tupo = tupo;
        templateID = _tID;

        // ID 0 counts as empty even when a template is found for it, so callers pass 0 to clear a
        // slot.
        if (template == null || _tID == 0)
        {
            empty.gameObject.SetActive(true);
            icon.gameObject.SetActive(false);
			element.gameObject.SetActive(false);

            if (lockicon != null)
            {
                lockicon.gameObject.SetActive(true);
            }
        }
        else
        {
            empty.gameObject.SetActive(false);
            icon.gameObject.SetActive(true);
			this.element.gameObject.SetActive(true);

            icon.spriteName = template.Icon;
            if (lockicon != null)
            {
                lockicon.gameObject.SetActive(false);
            }

            element.spriteName = template.get_element_sprite_name(1);
        }
    }

    public void OnClick()
    {
        if (this.templateID == uint.MaxValue || this.templateID == 0) return;

        Singleton<sdUIPetControl>.Instance.ActivePetBigTipPnl(
            null, templateID, m_up, m_level, m_tupo, false, -450f);
    }
}
