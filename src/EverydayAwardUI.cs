/*
 * Shows and hides the everyday award screen. Show plays the open animation, refreshes the daily
 * award list through the EverydayAwardWnd singleton, sets the top bar title and sends a sign
 * request. Hide reverses the visible parts.
 */
using UnityEngine;
using LitJson;

public class EverydayAwardUI : CBaseUI
{
	public override eUI Get_ui_type()
	{
		return eUI.AWARD_EVERYDAY;
	}

	public override void Show()
    {
		WndAni.ShowWndAni(gameObject, true, "bg_grey", 0.1f);
        Singleton<EverydayAwardWnd>.Instance.RefreshDailyAwardList(true, base.gameObject, false);
        sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("179"));
        sdAwardCenterMsg.Send_CS_GIFT_SIGN_REQ(0);
    }

    public override void Hide()
    {
        // Hide turns the daily sign view off explicitly, and Show does not turn it back on.
        this.transform.Find("EverydayAward/DailySignView").gameObject.SetActive(false);
		WndAni.HideWndAni(gameObject, true, "bg_grey", 0.2f);
        sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
    }
}
