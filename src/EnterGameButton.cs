/*
 * Handles the login screen buttons, choosing the handler from the clicked GameObject's name. The
 * start button checks that an ID was typed where one is needed, shows a waiting state and starts a
 * ping check. A successful ping goes on to the SDK login, or straight to LoginUI's login success
 * in the editor and on non-live service states. A failed ping shows a message and restores the
 * touch button. The handlers use the LoginUI and HUD references cached in Start.
 */
using UnityEngine;
using System.Collections.Generic; /* List */

public class EnterGameButton : MonoBehaviour
{
	public GameObject input = null;

	EyeHUD m_HUD = null;
	LoginUI m_pLoginUI = null;

	//====================
	// MonoBehaviour
	//====================
	// Use this for initialization
	void Start()
	{
		Debug.Log(string.Format(">> [EnterGameButton] Start() //gameObject: {0}", gameObject.name));

		m_pLoginUI = LoginUI.ThisComponent();

		m_HUD = EyeHUD.ThisComponent();
	}

	void OnDestroy()
	{
        Debug.Log(string.Format(">> [EnterGameButton] OnDestroy() //gameObject: {0}", gameObject.name));
	}


	//====================
	// Function
	//====================
	public bool Check_id()
	{
		if (Application.isEditor == true)
		{
			string id = input.GetComponent<UIInput>().value;
			if (id.Equals(string.Empty) == true)
			{
				return false;
			}

			if (m_HUD.m_isDirectConnect)
			{
				EyeGlobal.selectedServerInfo.IP = m_HUD.m_LoginIP;
				EyeGlobal.selectedServerInfo.Port = "8000";
				EyeGlobal.selectedServerInfo.ServerID = m_HUD.m_ServerID;
			}
		}
		else
		{
			if (EyeSDK.IsLogined() == false)
			{
				string id = input.GetComponent<UIInput>().value;
				if (id.Equals(string.Empty) == true)
				{
					return false;
				}
			}
		}

		return true;
	}

	void On_ping_check_result(bool _is)
	{
		Debug.Log(string.Format(">> [EnterGameButton] On_ping_check_result()"));

		if (_is == true)
		{
			Click_touch_the_screen_button();
		}
		else
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5204"), null, false);
			m_pLoginUI.Stop_WaitingMent();
			m_pLoginUI.ShowTouchTheScreenButton(true);
		}

	}

	void Click_touch_the_screen_button()
	{
		Debug.Log(string.Format(">> [EnterGameButton] Click_touch_the_screen_button() //gameObject: {0}", gameObject.name));

		// Toy login sets the login flag and TOY credentials from the SDK component's editor fields
		// before either path below.
		if (EyeSDK.ThisComponent().bUseToyLogin)
		{
			Debug.Log(string.Format(">>     EyeSDK.LogInOnEditor"));

            EyeSDK.SetLoginFlag(true);
            EyeSDK.TOY_Npsn = EyeSDK.ThisComponent().Npsn_Editor;
            EyeSDK.TOY_NpToken = EyeSDK.ThisComponent().NpToken_Editor;
		}

		if (Application.isEditor == true)
		{
			Debug.Log(string.Format(">>     Editor--> m_pLoginUI.OnSDK_login_success()"));

			m_pLoginUI.On_SDK_login_success();
		}
		else
		{
			Debug.Log(string.Format(">>     EyeGlobal.m_isLive={0}", EyeGlobal.m_ServiceState));

			// Only the live service state goes through the SDK login; other states go straight to
			// login success.
			if (EyeGlobal.m_ServiceState == (int)EyeGlobal.eServiceState.Live)
			{
				bool b = EyeSDK.IsLogined();
				Debug.Log(string.Format(">> [EnterGameButton] Click_touch_the_screen_button() true n sdk login = {0}", b));

				Debug.Log(string.Format(">> [EnterGameButton] EyeSDK.LogIn()"));

				EyeSDK.LogIn();
			}
			else
			{
				Debug.Log(string.Format(">>     --> m_pLoginUI.OnSDK_login_success()"));

				m_pLoginUI.On_SDK_login_success();
			}
		}
	}

	//====================
	void OnClick()
	{
		switch (gameObject.name)
		{
			case "bt_StartGame_fenvirio":
				_OnClick_bt_StartGame_fenvirio();
				break;

			case "Fenvirio":
				_OnClick_Fenvirio();
				break;

			case "Guest":
				_OnClick_Guest();
				break;
			
			case "bt_EnterGame":
				_OnClick_bt_EnterGame();
				break;

			default:
				Debug.Log(string.Format(">> [EnterGameButton] OnClick() No-Handler //gameObject: {0}", gameObject.name));
				break;
		}
	}


	void _OnClick_bt_StartGame_fenvirio()
	{
		Debug.Log(string.Format(">> [EnterGameButton] _OnClick_bt_StartGame_fenvirio()"));

        // The typed ID is checked and stored, as ptUserName and as the dsb_login_id setting, only
        // in the editor or outside the live state.
        if (Application.isEditor == true || EyeGlobal.m_ServiceState != (int)EyeGlobal.eServiceState.Live)
		{
			Debug.Log(string.Format(">>     Application.isEditor==true || EyeGlobal.m_isLive==0"));

			bool isChecked = Check_id();
			if(isChecked == true)
            {
                SDGlobal.ptUserName = input.GetComponent<UIInput>().value;
                sdConfDataMgr.Instance().SetSetting("dsb_login_id", SDGlobal.ptUserName);
            }
			else
            {
				Singleton<sdUICharacter>.Instance.ShowOkMsg("!!!!!!  Input your ID !!!!!", null, true);
				Singleton<sdUICharacter>.Instance.ShowMsgLine("!!!!!!  Input your ID !!!!!", MSGCOLOR.Red);
            	return;
			}
		}

		// Unity's bool conversion is false for a missing or destroyed HUD. The ping checker comes
		// from the HUD's first child and calls On_ping_check_result when done.
		if (m_HUD)
		{
			m_pLoginUI.ShowTouchTheScreenButton(false);
			m_pLoginUI.Repeat_WaitingMent();

			pingChecker ping_checker = m_HUD.transform.GetChild(0).GetComponent<pingChecker>();
			ping_checker.Reset(On_ping_check_result);
		}
		else
		{
			Debug.LogError("HUD is null !!!! ");
			return;
		}
	}


	void _OnClick_Fenvirio()
	{
		Debug.Log(string.Format(">> [EnterGameButton] _OnClick_Fenvirio() "));
		EyeSDK.Login_with_guest();
	}

	void _OnClick_Guest()
	{
    }


	void _OnClick_bt_EnterGame()
	{
		Debug.Log(string.Format(">> [EnterGameButton] _OnClick_bt_EnterGame() "));

		if (m_pLoginUI != null)
		{
			m_pLoginUI.OnClick_EnterGameButton();
		}

		// The Game_Login event is sent even when m_pLoginUI is null.
		EyeSDK.SendEventOfAdjust(eAdjustName.Game_Login);
    }
}
