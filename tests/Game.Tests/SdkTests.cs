/*
 * Checks the SDK glue of the logo scene: guest sign-in, the listener's result handling, GPG
 * sign-in, tracking, notifications, the community link and the log file. Output captures what a
 * call writes to Console, which is how these tests see log lines and opened URLs. LogoSdk builds
 * the SDK object once and keeps it for the run, so tests share its static state and reset only the
 * flags they rely on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using com.adjust.sdk;
using NPA;
using SimpleJSON;
using TapjoyUnity;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class SdkTests
{
	/// <summary>
	/// Swaps Console.Out for a StringWriter and restores it in finally, even when the action
	/// throws.
	/// </summary>
	internal static string Output(Action action)
	{
		TextWriter was = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(was);
		}
		return output.ToString();
	}

	// The logo scene's SDK object with the HUD it reads, as the player starts them; both stay for the run.
	internal static EyeSDK LogoSdk()
	{
		// Reuses the object if an earlier test made it. Otherwise it loads the HUD view and runs
		// one 0.05 s frame before returning the new object.
		EyeSDK sdk = (EyeSDK)UnityEngine.Object.FindObjectOfType(typeof(EyeSDK));
		if (sdk == null)
		{
			Scenes.View("Scenes/logo/EyeHUD");
			sdk = new GameObject("EyeSDK", typeof(EyeSDK), typeof(PurchaseManager)).GetComponent<EyeSDK>();
			PlayerLoop.Frame(0.05f);
		}
		return sdk;
	}

	[Fact]
	public void LogoPlaysMovieThenLogosThenLoadsLogin()
	{
		List<string> loaded = new List<string>();
		Func<string, int> was = PlayerLoop.sceneLoader;
		// Records each scene load in loaded, and the previous loader comes back in finally.
		PlayerLoop.sceneLoader = name => { loaded.Add(name); return 1; };
		try
		{
			GameObject view = (GameObject)Resources.Load("Scenes/logo/EyeLogo");
			EyeLogo logo = UnityEngine.Object.Instantiate(view).GetComponent<EyeLogo>();
			GameObject logo1 = logo.logo[1];
			UnityTests.Run(0.1f);
			Assert.False(logo.logo[0].activeSelf);
			Assert.True(logo1.activeSelf);
			Assert.Empty(loaded);
			UnityTests.Run(4f);
			Assert.Equal(new[] { "login" }, loaded);
			Assert.Equal("login", Application.loadedLevelName);
			// Unity's overloaded == makes a destroyed object equal null, so this checks that the
			// logo was destroyed once login loaded.
			Assert.True(logo1 == null);
		}
		finally
		{
			PlayerLoop.sceneLoader = was;
		}
	}

	[Fact]
	public void GuestSignInReachesListenerAndSession()
	{
		LogoSdk();
		EyeToySDKListener listener = EyeToySDKListener.ThisComponent();
		EyeSDK.LogOut();
		EyeSDK.SetLoginFlag(false);
		// LogIn alone must not sign in. Only the guest path fills the session, and its values must
		// match the listener's.
		EyeSDK.LogIn();
		Assert.False(EyeSDK.IsLogined());
		EyeSDK.Login_with_guest();
		Assert.True(EyeSDK.IsLogined());
		Assert.NotEqual(string.Empty, EyeSDK.TOY_Npsn);
		Assert.Equal(listener.Npsn, EyeSDK.TOY_Npsn);
		Assert.Equal(listener.NpsnUserInfo.npsn, EyeSDK.TOY_Npsn);
		Assert.Equal(listener.NpToken, EyeSDK.TOY_NpToken);
		Assert.NotEqual(string.Empty, EyeSDK.TOY_NpToken);
		Assert.Equal(listener.NpaCode, EyeSDK.SDK_user_id);
		Assert.Equal("guest", EyeSDK.SDK_account_sprite_name);
		Assert.Equal("N", listener.PushAgree);
	}

	[Fact]
	public void FailedOrStandaloneResultsLeaveTheSessionAlone()
	{
		LogoSdk();
		EyeToySDKListener listener = EyeToySDKListener.ThisComponent();
		EyeSDK.SetLoginFlag(false);
		string npsn = EyeSDK.TOY_Npsn;
		foreach (NPErrorCode code in new[] { NPErrorCode.CODE_ERROR_PLAYING_ACCOUNT, NPErrorCode.ACCOUNT_ALREADY_LOGIN_ERROR, NPErrorCode.CODE_USER_CANCELED })
		{
			listener.OnResult(new NPResult(NPRequestTypeTag.REQ_L_FACEBOOK, JSON.Parse("{\"errorCode\":" + (int)code + "}")));
		}
		Assert.False(EyeSDK.IsLogined());
		string info = "{ \"errorCode\" : 0, \"result\" : { \"npsn\" : \"77\", \"npToken\" : \"t\\\"k\", \"pushAgree\" : \"Y\", \"nkUserInfo\" : { \"Age\" : 20 }, \"npsnUserInfo\" : { \"name\" : \"\\u00e9\\n\" } } }";
		listener.OnResult(new NPResult(NPRequestTypeTag.REQ_USER_INFO, JSON.Parse(info)));
		Assert.Equal("77", listener.Npsn);
		Assert.Equal("t\"k", listener.NpToken);
		Assert.Equal("20", listener.NkUserInfo.Age);
		Assert.Equal("\u00e9\n", listener.NpsnUserInfo.name);
		Assert.Null(listener.NpsnUserInfo.email);
		Assert.False(EyeSDK.IsLogined());
		Assert.Equal(npsn, EyeSDK.TOY_Npsn);
	}

	[Fact]
	public void UserInfoResultKeepsTheTokenOutOfTheLog()
	{
		LogoSdk();
		EyeToySDKListener listener = EyeToySDKListener.ThisComponent();
		EyeSDK.SetLoginFlag(false);
		string info = "{ \"errorCode\" : 0, \"result\" : { \"npsn\" : \"77\", \"npToken\" : \"tok-5150\" } }";
		// The token is stored on the listener yet must not appear in anything written to Console.
		string log = Output(() => listener.OnResult(new NPResult(NPRequestTypeTag.REQ_USER_INFO, JSON.Parse(info))));
		Assert.Equal("tok-5150", listener.NpToken);
		Assert.Contains("GetUserInfo// OK", log);
		Assert.DoesNotContain("tok-5150", log);
	}

	[Fact]
	public void GooglePlaySignInRunsThePendingAction()
	{
		int ran = 0;
		Action was = EyeGPGS.excute;
		// excute is swapped for a counter and restored in finally. The Login to-do must run it
		// exactly once and reset GPG_next to None.
		EyeGPGS.excute = () => ran++;
		try
		{
			EyeSDK.SetSendIDValue(EyeGPGS.GPGLeaderboardID[0], 7, GPGToDo.Login);
		}
		finally
		{
			EyeGPGS.excute = was;
		}
		Assert.Equal(1, ran);
		Assert.Equal(GPGToDo.None, EyeSDK.GPG_next);
		Assert.True(EyeSDK.IsGPGSignedIn());
	}

	[Fact]
	public void AdjustSendsFirstLoadingOncePerRun()
	{
		GameObject adjust = new GameObject("Adjust", typeof(Adjust));
		string first = Output(() => EyeSDK.Initialize_adjust(false));
		string again = Output(() => EyeSDK.Initialize_adjust(true));
		UnityEngine.Object.Destroy(adjust);
		Assert.Contains("[Adjust] trackEvent 5al2l3", first);
		Assert.DoesNotContain("trackEvent", again);
	}

	[Fact]
	public void TapjoyConnectResultsReachTheConfirmLog()
	{
		GameObject go = new GameObject("tapjoy", typeof(EyeTapjoyConfirm));
		PlayerLoop.Frame(0.05f);
		// The connect events are private static fields, so reflection reads and invokes them,
		// after one frame has let the confirm object start.
		Action success = (Action)typeof(Tapjoy).GetField("OnConnectSuccess", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		Action failure = (Action)typeof(Tapjoy).GetField("OnConnectFailure", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		string log = Output(() => { success(); failure(); });
		UnityEngine.Object.Destroy(go);
		Assert.Contains("Tapjoy Handle Connect Success", log);
		Assert.Contains("Tapjoy Handle Connect Failure", log);
	}

	[Fact]
	public void NotificationSwitchesLoadAtWakeWithDefaultsAndPersist()
	{
		EyeSDK sdk = LogoSdk();
		try
		{
			// The defaults are read at wake. After set_notification_all(0), Init must reload all
			// eight switches as 0, which shows the value was stored.
			Assert.Equal(new[] { 0, 1, 1, 0, 0, 0, 0, 0 }, EyeSDK.m_pushNotification);
			sdk.set_notification_all(0);
			sdk.Init();
			Assert.Equal(new int[8], EyeSDK.m_pushNotification);
			Assert.Equal(5, EyeSDK.ScheduleNotification(3725, "title", "text", 5));
		}
		finally
		{
			sdk.Initialize_notification();
		}
	}

	[Fact]
	public void CommunityWithoutItsAppOpensTheWebPage()
	{
		string log = Output(() => EyeSDK.Move_to_Lobi_for_mission());
		Assert.Contains("OpenURL https://", log);
		Assert.Contains("backScheme=", log);
		Assert.Contains("str_a=3&str_b=1", log);
	}

	[Fact]
	public void LogFileKeepsItsFirstLine()
	{
		string name = "sdk_tests_log.txt";
		// Only the first line is read back, and once the file is deleted the read gives null.
		EyeSDK.writeStringToFile("first\nsecond", name);
		try
		{
			Assert.Equal("first", EyeSDK.readStringFromFile(name));
		}
		finally
		{
			File.Delete(EyeSDK.pathForDocumentsFile(name));
		}
		Assert.Null(EyeSDK.readStringFromFile(name));
	}
}
