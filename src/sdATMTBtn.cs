/*
 * Toggles the fight mode between 0 and 1 through sdFightUi.SwitchATMT and keeps the Background
 * sprite matching the current mode.
 */
using UnityEngine;

public class sdATMTBtn : MonoBehaviour
{
    UISprite spr_button;

    // Use this for initialization
    void Start()
    {
        Refresh_icon();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnClick()
    {
		// In WorldHero levels the switch is refused with a yellow message, and the icon is left as
		// it is.
		if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldHero)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(
				sdConfDataMgr.Instance().GetShowStr("cannotswitchatmt"),
				MSGCOLOR.Yellow);
			return;
		}

        sdFightUi fight_ui = Singleton<sdUICharacter>.Instance.GetFightUi().GetComponent<sdFightUi>();
        // Only modes 0 and 1 switch; any other value leaves things unchanged.
        if (Singleton<sdUICharacter>.Instance.fightmode == 0)
        {
            fight_ui.SwitchATMT(true, false);
        }
        else if (Singleton<sdUICharacter>.Instance.fightmode == 1)
        {
            fight_ui.SwitchATMT(false, false);
        }
        // Reads fightmode again after the switch so the icon shows the new mode.
        Refresh_icon();
    }

    public void Refresh_icon()
    {
        if (spr_button == null)
        {
            spr_button = transform.FindChild("Background").GetComponent<UISprite>();
        }

        if (Singleton<sdUICharacter>.Instance.fightmode == 0)
        {
            spr_button.spriteName = "Gbtn_br000";
        }
        else if (Singleton<sdUICharacter>.Instance.fightmode == 1 )
        {
            spr_button.spriteName = "Gbtn_br001";
        }        
    }
}
