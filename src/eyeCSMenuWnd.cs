/*
 * Drives the in-town menu window. Show first hides the help window and turns off every bottom
 * button, then sets the menu buttons by platform, opens the base window and turns one bottom
 * button back on. It also sets the town top bar text, and the account type decides whether the
 * logout or the convert buttons appear. Most public handlers first check sdGuideMgr.IsUIOpen, and
 * when it is false they show a yellow message line instead of acting. Handlers that ask for
 * confirmation hand OnBackChar, OnLogOut or OnQuitGame to an OK/Cancel dialog, so those callbacks
 * run only if the player accepts.
 */
using UnityEngine;

public class eyeCSMenuWnd : CBaseUI
{
	private enum ButtonType
	{
		Normal,
		Global
	}

	/// <summary>
	/// Entries may be null; SetActiveButtons skips null slots.
	/// </summary>
	public GameObject[] BTN_menu;

	/// <summary>
	/// Needs at least two entries: index 1 is used when EyeGlobal.m_Show4LoginCharacter is true and
	/// index 0 otherwise.
	/// </summary>
	public GameObject[] BottomButtons;

	/// <summary>
	/// Loops over this array and m_btn_ConvertMember do not check for null, so every slot must be
	/// assigned.
	/// </summary>
	public GameObject[] m_btn_Logout;

	public GameObject[] m_btn_ConvertMember;

	public override eUI Get_ui_type()
	{
		return eUI.CS_MENU;
	}

	public override void Show()
	{
		UIMgr.Hide(eUI.OPTION_HELP);
		// All bottom buttons are turned off before base.Show and exactly one is turned on after
		// it, so the choice from an earlier Show does not stay visible.
		ShowBottomButtons(false);
		SetActiveButtonsDependingOnPlatform();
		base.Show();
		ShowBottomButtons(true);
		sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("6519"));
		// Guest logins see the convert buttons and no logout; every other login sees the reverse.
		if (EyeSDK.IsLoginedWithGuest())
		{
			ShowLogOutBtn(false);
			ShowConvertBtn(true);
		}
		else
		{
			ShowLogOutBtn(true);
			ShowConvertBtn(false);
		}
	}

	private void ShowLogOutBtn(bool show)
	{
		for (int i = 0; i < m_btn_Logout.Length; i++)
		{
			m_btn_Logout[i].SetActive(show);
		}
	}

	private void ShowConvertBtn(bool show)
	{
		for (int i = 0; i < m_btn_ConvertMember.Length; i++)
		{
			m_btn_ConvertMember[i].SetActive(show);
		}
	}

	public override void Hide()
	{
		base.Hide();
		// Clears the top bar text set in Show.
		sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
	}

	private void ShowBottomButtons(bool show)
	{
		// The true branch only activates one button and never deactivates the other, so it depends
		// on the earlier false call.
		if (show)
		{
			if (EyeGlobal.m_Show4LoginCharacter)
			{
				BottomButtons[1].SetActive(true);
			}
			else
			{
				BottomButtons[0].SetActive(true);
			}
		}
		else
		{
			for (int i = 0; i < BottomButtons.Length; i++)
			{
				BottomButtons[i].SetActive(false);
			}
		}
	}

	private void SetActiveButtons(bool _is_active)
	{
		for (int i = 0; i < BTN_menu.Length; i++)
		{
			GameObject gameObject = BTN_menu[i];
			if (gameObject != null)
			{
				gameObject.SetActive(_is_active);
			}
		}
	}

	private void SetActiveButtonsDependingOnPlatform()
	{
		// In the editor all menu buttons are shown, whatever the build target.
		if (Application.isEditor)
		{
			SetActiveButtons(true);
			return;
		}
		// iPhone hides the menu buttons and Android shows them; any other platform only logs an
		// error and leaves the buttons as they were.
		switch (Application.platform)
		{
		case RuntimePlatform.IPhonePlayer:
			SetActiveButtons(false);
			break;
		case RuntimePlatform.Android:
			SetActiveButtons(true);
			break;
		default:
			Debug.LogError("This platform isn't allowed.");
			break;
		}
	}

	public void ShowNews()
	{
		// The same guard opens every gated handler below: if the guide UI check fails, only the
		// localized message line is shown.
		if (!Singleton<sdGuideMgr>.Instance.IsUIOpen())
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6591"), MSGCOLOR.Yellow);
		}
		else
		{
			Debug.Log("CSMenu - Show News");
			EyeSDK.ShowWebView(" ", "http://forum.example/notice/news", null);
		}
	}

	public void ShowDictionary()
	{
		if (!Singleton<sdGuideMgr>.Instance.IsUIOpen())
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6591"), MSGCOLOR.Yellow);
		}
		else
		{
			Debug.Log("CSMenu - Show Dictionary");
			UIMgr.Show(eUI.COLLECTING_BOOK, null);
		}
	}

	public void ShowRank()
	{
		if (!Singleton<sdGuideMgr>.Instance.IsUIOpen())
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6591"), MSGCOLOR.Yellow);
			return;
		}
		Debug.Log("CSMenu - Show Rank");
		// Sends three rank requests for the selected character's DBID, with second argument 1 and
		// third argument 0, 1 and 2, before opening the ranking window. SDNetGlobal.lastSelectRole
		// must be a valid index into playerList.
		sdRankLisrMsg.Send_CS_ROLE_RANK_REQ(SDNetGlobal.playerList[SDNetGlobal.lastSelectRole].mDBID, 1, 0);
		sdRankLisrMsg.Send_CS_ROLE_RANK_REQ(SDNetGlobal.playerList[SDNetGlobal.lastSelectRole].mDBID, 1, 1);
		sdRankLisrMsg.Send_CS_ROLE_RANK_REQ(SDNetGlobal.playerList[SDNetGlobal.lastSelectRole].mDBID, 1, 2);
		UIMgr.Show(eUI.RANKING, null);
	}

	public void ShowSetting()
	{
		if (!Singleton<sdGuideMgr>.Instance.IsUIOpen())
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6591"), MSGCOLOR.Yellow);
		}
		else
		{
			Debug.Log("CSMenu - Show Setting");
			Singleton<sdUICharacter>.Instance.ShowConfigWnd(true);
		}
	}

	public void ShowTwitter()
	{
		if (!Singleton<sdGuideMgr>.Instance.IsUIOpen())
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6591"), MSGCOLOR.Yellow);
		}
		else
		{
			Debug.Log("CSMenu - Show Twitter");
			Application.OpenURL(EyeLocale.GetLocalText("url_twitter"));
		}
	}

	public void ShowLine()
	{
		if (!Singleton<sdGuideMgr>.Instance.IsUIOpen())
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6591"), MSGCOLOR.Yellow);
		}
		else
		{
			Application.OpenURL(EyeLocale.GetLocalText("url_line"));
		}
	}

	public void ShowLobi()
	{
		if (!Singleton<sdGuideMgr>.Instance.IsUIOpen())
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6591"), MSGCOLOR.Yellow);
		}
		else
		{
			Application.OpenURL(EyeLocale.GetLocalText("url_lobi"));
		}
	}

	public void ShowAttackSite()
	{
		if (!Singleton<sdGuideMgr>.Instance.IsUIOpen())
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6591"), MSGCOLOR.Yellow);
		}
		else
		{
			Application.OpenURL(EyeLocale.GetLocalText("url_attack_site"));
		}
	}

	public void ShowHelp()
	{
		if (!Singleton<sdGuideMgr>.Instance.IsUIOpen())
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6591"), MSGCOLOR.Yellow);
		}
		else
		{
			Debug.Log("CSMenu - Show Help");
			UIMgr.Show(eUI.OPTION_HELP, null);
		}
	}

	/// <summary>
	/// Only logs; no window is opened.
	/// </summary>
	public void ShowEtc()
	{
		Debug.Log("CSMenu - Show Etc");
	}

	public void ShowCharactor()
	{
		if (!Singleton<sdGuideMgr>.Instance.IsUIOpen())
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6591"), MSGCOLOR.Yellow);
			return;
		}
		Debug.Log("CSMenu - Show Charactor");
		// Clears the setting with two empty strings before the return-to-character confirmation is
		// shown.
		sdConfDataMgr.Instance().SetSetting(string.Empty, string.Empty);
		Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(sdConfDataMgr.Instance().GetShowStr("ReturnCharComfirm"), OnBackChar, null, 0, -710f);
	}

	public void ShowLogout()
	{
		Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(EyeLocale.GetLocalText("6213"), OnLogOut, null, 0, -710f);
	}

	public void ShowConvertMemeber()
	{
		EyeSDK.ShowConvertMember();
	}

	public void ShowQuitGame()
	{
		Debug.Log("CSMenu - Show QuitGame");
		// Logged-in players get the SDK exit popup; everyone else gets the game's own
		// confirmation, which calls Application.Quit on OK.
		if (EyeSDK.IsLogined())
		{
			EyeSDK.ShowExitPopup();
			return;
		}
		Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(sdConfDataMgr.Instance().GetShowStr("QuitGameConfirm"), OnQuitGame, null, 0, -710f);
	}

	private void OnQuitGame()
	{
		Application.Quit();
	}

	private void OnBackChar()
	{
		// Runs only after OK. It resets the time scale to 1 and puts the campaign fields back to
		// fixed values. Then it sends a leave-game request with type 2 and empties the pending
		// team invite list.
		sdTime.timeScale = 1f;
		Singleton<sdUICharacter>.Instance.iLastCampaignID = 11;
		Singleton<sdUICharacter>.Instance.iCurrentLevelID = 0;
		Singleton<sdUICharacter>.Instance.iCampaignDifficulty = 1;
		Singleton<sdUICharacter>.Instance.bCampaignLastLevel = false;
		SDNetGlobal.SendMessage(new CliProto.GSPKG_LEAVEGAME_REQ
		{
			m_Type = 2
		});
		Singleton<sdTeamMgr>.Instance.GetAllInvite().Clear();
	}

	private void OnLogOut()
	{
		// Logging out is handed to ConfigWndBtn.
		ConfigWndBtn.OnLoginOutAccount();
	}

	public void ShowReward()
	{
		if (!Singleton<sdGuideMgr>.Instance.IsUIOpen())
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6591"), MSGCOLOR.Yellow);
		}
		else
		{
			Debug.Log("CSMenu - Show Reward");
			UIMgr.Show(eUI.AWARD_CENTER, null);
		}
	}

	public void ShowEvent()
	{
		if (!Singleton<sdGuideMgr>.Instance.IsUIOpen())
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6591"), MSGCOLOR.Yellow);
			return;
		}
		Debug.Log("CSMenu - Show Event");
		// When the activity is flagged closed, an OK message is shown instead of opening the
		// activity.
		if (Singleton<ActivityOnline>.Instance.m_bActivityClose)
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg(sdConfDataMgr.Instance().GetShowStr("activityclose"), null, false);
		}
		else
		{
			Singleton<ActivityOnline>.Instance.Open(false, false, 0);
		}
	}

	public void ShowCoupon()
	{
		if (!Singleton<sdGuideMgr>.Instance.IsUIOpen())
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6591"), MSGCOLOR.Yellow);
		}
		else
		{
			Debug.Log("CSMenu - Show Coupon");
			// CouponURL is a format string; area ID, server ID, TOY_Npsn and the main character's
			// DBID fill indices 0 to 3 in that order.
			EyeSDK.ShowWebView("COUPON", string.Format(EyeSDK.ThisComponent().CouponURL, EyeGlobal.selectedArea.AreaID, EyeGlobal.selectedServerInfo.ServerID, EyeSDK.TOY_Npsn, Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.DBID), null);
		}
	}

	public void ShowToyPlate()
	{
		// Not gated by the guide check, like ShowLogout and ShowConvertMemeber.
		EyeSDK.ShowPlate();
	}
}
