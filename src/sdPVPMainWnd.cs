/*
 * Update redraws the labels and rival buttons every frame from sdPVPManager, so no refresh call is
 * needed. Show and Hide set the town top bar's title along with the window.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The arena's window (eUI.PVP_MAIN): the match's rivals, the role's military level and its
/// challenges left; a rival's button challenges it through the ticket window.
/// </summary>
public class sdPVPMainWnd : CBaseUI
{
	public UILabel lbMilitary;
	public UILabel lbTimes;
	public GameObject[] rivals;

	public override eUI Get_ui_type()
	{
		return eUI.PVP_MAIN;
	}

	public override void Show()
	{
		base.Show();
		sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("5203"));
	}

	public override void Hide()
	{
		base.Hide();
		sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
	}

	void Awake()
	{
		foreach (GameObject rival in rivals)
		{
			UIEventListener.Get(rival).onClick = OnClickRival;
		}
	}

	void Update()
	{
		sdPVPManager mgr = Singleton<sdPVPManager>.Instance;
		List<stPVPRival> lstRivals = mgr.GetRivallist();
		lbMilitary.text = string.Format(EyeLocale.GetLocalText("5200"), mgr.nMilitaryLevel);
		lbTimes.text = string.Format(EyeLocale.GetLocalText("5201"), mgr.m_ChallengeTimes);
		for (int i = 0; i < rivals.Length; i++)
		{
			// Buttons past the rival count are hidden: with 2 rivals and 3 buttons, the third is
			// off.
			rivals[i].SetActive(i < lstRivals.Count);
			if (i < lstRivals.Count)
			{
				rivals[i].GetComponentInChildren<UILabel>().text = string.Format(EyeLocale.GetLocalText("5202"), lstRivals[i].name, lstRivals[i].level, lstRivals[i].power);
			}
		}
	}

	void OnClickRival(GameObject go)
	{
		// A button's place in rivals is the rival's index, stored before the ticket window opens
		// so the challenge knows which rival was chosen.
		Singleton<sdPVPManager>.Instance.m_ChoiceIndex = System.Array.IndexOf(rivals, go);
		Singleton<sdUICharacter>.Instance.ShowChallengeBuyWnd((int)eBuyWndType.BUYWND_ENTERTICKET_FD);
	}
}
