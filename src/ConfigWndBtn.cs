using UnityEngine;

/// <summary>
/// The settings window's actions: the language picked there, and leaving the account.
/// </summary>
public class ConfigWndBtn
{
	public static byte selected_language_idx = 0;

	public static void OnChangeLanguage()
	{
		EyeLocale.SetLanguage(selected_language_idx);
		EyeLocale.Load_Embedded_string();
		EyeLocale.LoadLocaleData();
		EyeLocale.RefreshUI();
	}

	/// <summary>
	/// Back to the login screen; the account stays signed in to the SDK only when bKeepSdkLogin.
	/// </summary>
	public static void OnLoginOutAccount(bool bKeepSdkLogin = false)
	{
		if (!bKeepSdkLogin)
		{
			EyeSDK.LogOut();
			EyeSDK.SetLoginFlag(false);
		}
		Release_resource_before_logout();
		Application.LoadLevel("login");
	}

	public static void Release_resource_before_logout()
	{
		SDNetGlobal.Disconnect();
		Singleton<sdGuideMgr>.Instance.ClearData();
	}

	public static void UpdateAngleAndControl()
	{
	}
}
