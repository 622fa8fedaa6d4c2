/*
 * Drives the login screen from start to role selection. At Start it loads the bundled area list
 * into EyeGlobal and times a request to each area's server list in parallel coroutines. It also
 * restores the saved server choice and asks for the agreement if it is not yet accepted. After an
 * SDK login the enter and server buttons come up; entering starts the waiting dots and an HTTP
 * login through EyeHUD. The message handlers registered in Awake then either show a refusal or
 * store the role list in SDNetGlobal and switch to the role select scene.
 */
using System.Collections;
using System.Diagnostics;
using UnityEngine;

/// <summary>
/// Controller of the login scene: the touch-to-start, SDK login and enter buttons, the selected
/// server and the waiting text. The area list and the last chosen server are read at start.
/// </summary>
public class LoginUI : MonoBehaviour
{
	/// <summary>
	/// Static, so it keeps its value across instances of this screen. Start sets it from the
	/// "agreement" setting, and while it is false the enter button opens the agreement window
	/// instead of logging in.
	/// </summary>
	public static bool m_bAgreementOver = false;

	public GameObject m_GO_TouchTheScreen;
	public GameObject m_GO_SdkLogin;
	public GameObject m_GO_EnterGame;
	public GameObject m_GO_SelectServer;
	public UILabel m_LB_SelectServer;
	public UILabel m_LB_Waiting;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy only if it still points to this instance, so
	/// destroying an older instance never clears a newer one.
	/// </summary>
	static LoginUI s_this = null;

	/// <summary>
	/// Number of dots shown after the waiting text, always 0 to 3.
	/// </summary>
	int m_iWaitingStep = 0;

	public static LoginUI ThisComponent()
	{
		return s_this;
	}

	void Awake()
	{
		s_this = this;
		// Handlers are keyed by message id and registered in Awake, so they are in place before
		// any login request is sent.
		SDNetGlobal.setCallBackFunc(CliProto.GC_LOGIN.static_id, OnMessage_GC_LOGIN);
		SDNetGlobal.setCallBackFunc(CliProto.GC_ROLELIST.static_id, OnMessage_GC_ROLELIST);
	}

	void OnDestroy()
	{
		if (s_this == this)
		{
			s_this = null;
		}
	}

	void Start()
	{
		Load_area_list();
		Load_selected_server();

		// Only the exact value "1" counts as accepted; any other value leaves the agreement window
		// to be shown.
		m_bAgreementOver = sdConfDataMgr.Instance().GetSetting("agreement") == "1";
		if (!m_bAgreementOver)
		{
			Singleton<sdUICharacter>.Instance.ShowAgreementWnd(true, 1);
		}

		Stop_WaitingMent();
		Show_sdk_login_button(false);
		ShowEnterGameButton(false);
		ShowTouchTheScreenButton(true);
	}

	void Load_area_list()
	{
		TextAsset text = Resources.Load("AreaList", typeof(TextAsset)) as TextAsset;
		AreaList_Json json = EyeJson.Parse<AreaList_Json>(text.text);

		EyeGlobal.app_version = json.Android_app;
		EyeGlobal.patch_version = json.Android_patch;
		EyeGlobal.market_url_android = json.Android_marketUrl;
		EyeGlobal.market_url_ios = json.ios_marketUrl;
		// The current market URL always starts as the Android one here.
		EyeGlobal.market_url_current = json.Android_marketUrl;
		EyeGlobal.Area_name = json.Area_name;
		EyeGlobal.notice_string = json.notice_Google;
		EyeGlobal.Initialize_Area_List(ref json.AreaList);

		for (int i = 0; i < EyeGlobal.areaInfoList.Count; i++)
		{
			// One coroutine per area, all running at once. Each writes its result onto its own
			// AreaInfo_ping object when its request ends.
			StartCoroutine(Ping_area(EyeGlobal.areaInfoList[i]));
		}
	}

	IEnumerator Ping_area(AreaInfo_ping _info)
	{
		Stopwatch watch = Stopwatch.StartNew();
		// The URL is ServerURL with "serverlist?areaid=" and the AreaID appended directly, so
		// ServerURL must already end where that path can follow.
		using (WWW w = new WWW(_info.Info.ServerURL + "serverlist?areaid=" + _info.Info.AreaID))
		{
			yield return w;

			_info.isError = w.error != null;
			// The time counts from the start of the request to its end, so a failed request still
			// gets a ping value; isError is what tells the two cases apart.
			_info.ping = watch.ElapsedMilliseconds;
		}
	}

	/// <summary>
	/// Takes back the area and server saved by SelectServerWnd on an earlier run.
	/// </summary>
	void Load_selected_server()
	{
		sdConfDataMgr conf = sdConfDataMgr.Instance();
		EyeGlobal.selectedArea.AreaID = conf.GetSetting("dsb_AreaID");
		EyeGlobal.selectedArea.AreaName = conf.GetSetting("dsb_AreaName");
		EyeGlobal.selectedArea.ServerURL = conf.GetSetting("dsb_AreaURL");
		EyeGlobal.selectedServerInfo.ServerID = conf.GetSetting("dsb_ServerID");
		EyeGlobal.selectedServerInfo.ServerName = conf.GetSetting("dsb_ServerName");
		EyeGlobal.selectedServerInfo.IP = conf.GetSetting("dsb_IP");
		EyeGlobal.selectedServerInfo.Port = conf.GetSetting("dsb_Port");
	}

	public void ShowTouchTheScreenButton(bool _show = true)
	{
		m_GO_TouchTheScreen.SetActive(_show);
	}

	public void Show_sdk_login_button(bool _show)
	{
		m_GO_SdkLogin.SetActive(_show);
		if (_show)
		{
			// Showing the SDK button means the player must act, so the waiting dots are stopped.
			Stop_WaitingMent();
		}
	}

	public void ShowEnterGameButton(bool _show)
	{
		m_GO_EnterGame.SetActive(_show);
		// The server select button is shown and hidden together with the enter button.
		m_GO_SelectServer.SetActive(_show);
	}

	public void Refresh_SelectServerButtonText()
	{
		if (EyeGlobal.selectedServerInfo.ServerID == string.Empty)
		{
			m_LB_SelectServer.text = EyeLocale.GetLocalText("230");
		}
		else
		{
			m_LB_SelectServer.text = EyeGlobal.selectedServerInfo.ServerName;
		}
	}

	public void Repeat_WaitingMent()
	{
		m_iWaitingStep = 0;
		m_LB_Waiting.gameObject.SetActive(true);
		// Cancelling first keeps repeated calls from stacking several repeating invokes, which
		// would add dots faster than every half second.
		CancelInvoke("Update_WaitingMent");
		InvokeRepeating("Update_WaitingMent", 0f, 0.5f);
	}

	public void Stop_WaitingMent()
	{
		CancelInvoke("Update_WaitingMent");
		m_LB_Waiting.gameObject.SetActive(false);
	}

	void Update_WaitingMent()
	{
		m_iWaitingStep = (m_iWaitingStep + 1) % 4;
		// Trailing dots are trimmed before new ones are added, so the base text is kept. The first
		// tick comes at once with one dot, then two, then three, then none at 1.5 seconds, and the
		// cycle repeats.
		m_LB_Waiting.text = m_LB_Waiting.text.TrimEnd('.') + new string('.', m_iWaitingStep);
	}

	/// <summary>
	/// Signed in with the SDK: the server choice and the enter button come up. With no server
	/// chosen yet the area list opens at once.
	/// </summary>
	public void On_SDK_login_success()
	{
		Stop_WaitingMent();
		Show_sdk_login_button(false);
		ShowTouchTheScreenButton(false);
		ShowEnterGameButton(true);
		Refresh_SelectServerButtonText();

		if (EyeGlobal.selectedServerInfo.ServerID == string.Empty)
		{
			OnClick_SelectServerButton();
		}
	}

	public void On_SDK_login_failed(int _errorCode)
	{
		Stop_WaitingMent();
		ShowEnterGameButton(false);
		Show_sdk_login_button(true);
		Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("6802"), _errorCode), null, false);
	}

	/// <summary>
	/// Opens the server window on the saved area's servers, or on the area list when none is
	/// saved yet.
	/// </summary>
	public void OnClick_SelectServerButton()
	{
		Singleton<sdUICharacter>.Instance.ShowSelectServerWnd(true);
		// Called after the window is shown, because FindObjectOfType only finds active objects.
		SelectServerWnd wnd = (SelectServerWnd)FindObjectOfType(typeof(SelectServerWnd));
		if (EyeGlobal.selectedArea.AreaID == string.Empty)
		{
			wnd.Set_mode((int)SelectServerWnd.eType.Area);
		}
		else
		{
			wnd.Set_mode((int)SelectServerWnd.eType.ServerList);
		}
	}

	public void OnClick_EnterGameButton()
	{
		// The checks run in order: agreement first, then server choice, and only then the login
		// request.
		if (!m_bAgreementOver)
		{
			Singleton<sdUICharacter>.Instance.ShowAgreementWnd(true, 1);
			return;
		}
		if (EyeGlobal.selectedServerInfo.ServerID == string.Empty)
		{
			OnClick_SelectServerButton();
			return;
		}

		// Hiding the enter button while waiting keeps the player from sending a second login
		// request.
		ShowEnterGameButton(false);
		Repeat_WaitingMent();
		EyeHUD.ThisComponent().try_login_by_http();
	}

	void OnMessage_GC_LOGIN(int iMsgID, ref CMessage msg)
	{
		CliProto.GC_LOGIN ack = (CliProto.GC_LOGIN)msg;
		// Only a non-zero code is handled here; on success the role list arrives as its own
		// GC_ROLELIST message.
		if (ack.m_ErrCode != 0)
		{
			SDNetGlobal.Disconnect();
			On_login_refused(ack.m_ErrCode);
		}
	}

	/// <summary>
	/// The server turned the login down: the enter button comes back, with the server's code shown.
	/// </summary>
	public void On_login_refused(int _errorCode)
	{
		Stop_WaitingMent();
		ShowEnterGameButton(true);
		Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("6808"), _errorCode), null, false);
	}

	/// <summary>
	/// The roles of the account on this server, kept in SDNetGlobal, then the select scene.
	/// </summary>
	void OnMessage_GC_ROLELIST(int iMsgID, ref CMessage msg)
	{
		CliProto.GC_ROLELIST list = (CliProto.GC_ROLELIST)msg;
		// The array always has ACTIVE_ROLE_NUM slots. The loop stops at whichever of m_Count and
		// the array length is smaller, so extra roles are dropped and unused slots stay null.
		SDNetGlobal.playerList = new sdPlayerInfo[HeaderProto.ACTIVE_ROLE_NUM];
		for (int i = 0; i < list.m_Count && i < SDNetGlobal.playerList.Length; i++)
		{
			HeaderProto.SRoleInfoWithEquip role = list.m_RoleInfoList[i];
			SDNetGlobal.playerList[i] = ToPlayerInfo(role.m_RoleInfo, role.m_Equip);
		}
		SDNetGlobal.lastSelectRole = list.m_LastSelect;
		Stop_WaitingMent();
		Singleton<eyeLevelMgr>.Instance.SwitchSceneOnlyClient("Level/SelectRole/$SelectRole.unity.unity3d", "$SelectRole");
	}

	public static sdPlayerInfo ToPlayerInfo(HeaderProto.SRoleInfo role, HeaderProto.ROLE_SXITEMS equip)
	{
		sdPlayerInfo info = new sdPlayerInfo();
		info.mDBID = role.m_DBRoleId;
		info.mRoleName = EyeGlobal.Get_string_from_byte(role.m_RoleName);
		info.mGender = role.m_Gender;
		info.mSkinColor = role.m_SkinColor;
		info.mHairStyle = role.m_HairStyle;
		info.mBaseJob = role.m_BaseJob;
		info.mJob = role.m_Job;
		info.mLevel = role.m_Level;
		info.mFaceType = role.m_FaceType;
		// A null equip gives a count of 0 and an empty ID array, so the loop below never touches
		// equip.
		info.mEquipCount = equip == null ? (ushort)0 : equip.m_ItemCount;
		info.mEquipID = new uint[info.mEquipCount];
		for (int i = 0; i < info.mEquipCount; i++)
		{
			// Each item's m_TID is cast to uint, and the IDs are kept in the same order as in
			// m_Items.
			info.mEquipID[i] = (uint)equip.m_Items[i].m_TID;
		}
		return info;
	}
}
