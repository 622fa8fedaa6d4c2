/*
 * Adventure screen: showing it puts the shared top bar in its back/home layout with a localized
 * title and the quick list closed, then fills the four section labels. Hiding it returns the bar
 * to the town background with an empty title and the quick list open.
 */
using UnityEngine;
using AssemblyCSharp;
using LitJson;

using static HeaderProto;


class sdTownAdventureUI : CBaseUI
{
    public UILabel m_lb_title_world;
    public UILabel m_lb_title_daily;
    public UILabel m_lb_title_party;
    public UILabel m_lb_title_pvp;

    public override eUI Get_ui_type()
    {
        return eUI.TOWN_ADVENTURE;
    }

    public override void Show()
    {
        base.Show();

        sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("6518"));

        m_lb_title_world.text = EyeLocale.GetLocalText("370");
        m_lb_title_daily.text = EyeLocale.GetLocalText("6439");
        m_lb_title_party.text = EyeLocale.GetLocalText("528");
        m_lb_title_pvp.text = EyeLocale.GetLocalText("11");
    }

    public override void Hide()
    {
        base.Hide();

        sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
    }
}
