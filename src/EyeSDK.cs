/*
 * Acts as one persistent Unity component that fronts the game's platform services: NPAccount
 * login, banners and web views, Google Play Games sign-in and reporting, Adjust analytics, local
 * push, in-app purchase, the Xigncode check and launch arguments. Awake keeps the first instance
 * alive across scenes, copies the inspector log switches into static properties and runs Init,
 * which sets market IDs, activates Play Games, sets locale and country, and loads
 * push-notification flags from PlayerPrefs. Update then polls the hack check every frame and
 * drives the 30- and 60-minute play-time events. Most calls branch on Application.platform, making
 * SDK calls on Android or iOS and only logging elsewhere. Purchases pass through static fields:
 * PurchaseProduct stores the product, tracking code and month-card flag, and TryToPay, Purchase
 * and Cancel_TryToPay read them back.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using System.IO;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Quests;
using static HeaderProto;
using static CliProto;
using com.adjust.sdk;
using NPA;


/// <summary>
/// Meant to sit on one GameObject; Awake makes that object survive scene loads and destroys any
/// copy that wakes later, so every static member here is shared by the whole game.
/// </summary>
public class EyeSDK : MonoBehaviour
{
    /// <summary>
    /// Set by InitPurchase: true when the license key contained "stop", in which case the purchase
    /// manager was not initialised and no product query was scheduled.
    /// </summary>
    public static bool purchaseStop = false;

    /// <summary>
    /// Both thresholds are in seconds and are compared against Time.realtimeSinceStartup in
    /// UpdateAdjustEventOfPlayTime.
    /// </summary>
    private const float HALF_AN_HOUR = 1800f;
    private const float AN_HOUR		= 3600f;
    /// <summary>
    /// Accumulates Time.deltaTime so the play-time thresholds are checked about once per second
    /// instead of every frame.
    /// </summary>
    private float fCurPeriod;
    /// <summary>
    /// Each flag is cleared once its Adjust event has been sent, so the 30-minute and 60-minute
    /// events go out at most once for this component's lifetime.
    /// </summary>
    private bool bHalfAnHour = true;
    private bool bAnHour = true;

    // ## Development Mode ##
    public bool _LogOfWhite = false;
    /// <summary>
    /// Inspector switches only; SetLogFlags copies them into the static LogOfWhite, LogOfRed and
    /// LogOfNetwork properties on Awake and on every Update, so a change in the inspector takes
    /// effect on the next frame.
    /// </summary>
    public bool _LogOfRed = false;
    public bool _LogOfNetwork = false;

    //The Debug mode
    public bool bDebugResetRaidDialogue = false;
    public bool bDebugGoSecretShop = false;
    public bool bDebugShowReview = false;
    public bool bDebugCompleteGuide = false;
    public bool bDebugEverydayAward = false;
    public bool bDebugStores = false;
    /// <summary>
    /// Read by OnGUI; when true, three debug buttons open the gem, item-upgrade and gacha fashion
    /// windows.
    /// </summary>
    public bool bDebugCharacter = false;

	// ## Action SDK Feature Flags
	public bool bUseToyLogin = false ;

    #region variables

    // Development And Release SDK Login
    public string Npsn_Editor = "YOUR_EDITOR_NPSN";
    public string NpToken_Editor = "YOUR_EDITOR_NPTOKEN";

    #endregion // variables

    #region Singleton


    /// <summary>
    /// Assigned only by the first Awake; bExist stays true afterwards, so a later copy of the
    /// component is destroyed rather than replacing this one.
    /// </summary>
    private static EyeSDK s_this = null;
    private static bool bExist = false;

    /// <summary>
    /// Returns null, after logging an error, if called before any EyeSDK has run Awake.
    /// </summary>
    public static EyeSDK ThisComponent()
    {
        if( s_this == null )
            Debug.LogError("## >> [EyeSDK] Component-Instance is NULL");
        return s_this;
    }
    #endregion // Singleton

    /// <summary>
    /// GetXigncodeCookie declares its own seed parameter and cookie local, which hide these fields
    /// inside that method.
    /// </summary>
    public static string seed = null;
    public static string cookie = null;

    /// <summary>
    /// Both IDs are set again to GOOGLE_PLAY by InitMarketID during Init.
    /// </summary>
    public static E_Fenvirio_GameMarketId Fenvirio_MarketId = E_Fenvirio_GameMarketId.GOOGLE_PLAY;
    public static E_Fenvirio_PayMarketId Fenvirio_PayMarketId = E_Fenvirio_PayMarketId.GOOGLE_PLAY;

    /// <summary>
    /// These three values are joined by ToyPostData; TOY_Npsn is also attached to the
    /// Character_Create Adjust event and printed by __log_login_type.
    /// </summary>
    public static string TOY_Npsn = string.Empty;
    public static string TOY_NpToken = string.Empty;
    public static string TOY_NpaCode = string.Empty;

    public static bool bBanner = false;

    public string CouponURL
    {
        get
        {
            string base_url = "?AreaID={0}&GroupID={1}&AccountID={2}&CharacterID={3}&MasterID=999";
			return "m.naver.com";
        }
    }

    public static string ToyPostData
    {
        // Values are inserted as they stand; for example npsn "12", npacode "A7", nptoken "t9"
        // give "npsn=12&npacode=A7&nptoken=t9".
        get { return string.Format("npsn={0}&npacode={1}&nptoken={2}", TOY_Npsn, TOY_NpaCode, TOY_NpToken); }
    }


    public void InitPurchase(string LicenseKey)
    {
        

        // Plain case-sensitive substring test anywhere in the key, so "stop" matches but "STOP"
        // does not.
        if (LicenseKey.Contains("stop")) {
            purchaseStop = true;
            return;
        } else {
            purchaseStop = false;
        }

        PurchaseManager.Instance.InitPurchase(LicenseKey);

        // Invoke finds the method by name three seconds later, so renaming InitProductsList would
        // silently stop the product query without a compile error.
        Invoke("InitProductsList", 3f);
    }
   
    public void Init()
    {
        // Called from Awake; SetLanguage below reads EyeHUD.ThisComponent() on Android and iOS, so
        // an EyeHUD instance must already exist when this runs on a device.
        InitMarketID();

        PlayGamesPlatform.DebugLogEnabled = false;
        PlayGamesPlatform.Activate();

        // On iOS this leaves countryCode untouched, so it stays empty unless TossCountryCode
        // supplies a value later.
        GetCountryCodeLocale();
        // The "JP" argument is only logged off-device; on Android and iOS SetLanguage picks the
        // SDK locale from EyeHUD's m_isTurningOn instead.
        SetLanguage("JP");
        SetLocation(NPCountry.JP);        
        bBanner = false;

        // Flags must be loaded before anything reads m_pushNotification; until then every slot is
        // 0.
        Load_notification_status();
        ResetScheduledLocalNotifications();
    }

    private void InitMarketID()
    {
		Fenvirio_MarketId = E_Fenvirio_GameMarketId.GOOGLE_PLAY ;
		Fenvirio_PayMarketId = E_Fenvirio_PayMarketId.GOOGLE_PLAY ;
    }

    void ComfirmQuit()
    {
        Log("ComfirmQuit");
        // Used as the OK callback of the hack-detected message shown in Update.
        Application.Quit();
    }

    public static void Vibrate() {
        if (Application.isEditor) {
            EyeUtil.LogWarning("@@ vibrate @@");
        } else {
            Handheld.Vibrate();
        }
    }
    

    /// <summary>
    /// Combined with the slot index to form each PlayerPrefs key, for example "EyePush3" for slot
    /// 3.
    /// </summary>
    public static string STR_PUSH_KEY = "EyePush";
    /// <summary>
    /// One on/off value (1 or 0) per configNotification value, indexed by casting the enum to int.
    /// Every loop below hard-codes 8, so the array size and those loops must change together.
    /// </summary>
    public static int[] m_pushNotification = new int[8];
    /// <summary>
    /// Cleared the first time a hack is detected, so the quit message is shown only once.
    /// </summary>
    public static bool m_checkStarting = true;
    /// <summary>
    /// When false, GetXigncodeCookie returns a fixed text instead of calling the native side.
    /// </summary>
    public static bool bOnXignCode = true;


    void Load_notification_status()
    {
        // A stored value always wins; the default only applies when the key was never written: 1
        // for Stamina and Food, 0 for the other slots.
        for (int i = 0; i < 8; i++) {
            int turning_on = 0;
            if (Is_default_notification((configNotification)i)) {
                turning_on = PlayerPrefs.GetInt(STR_PUSH_KEY + i, 1);
            }
            else {
                turning_on = PlayerPrefs.GetInt(STR_PUSH_KEY + i, 0);
            }
            m_pushNotification[i] = turning_on;
        }
    }


    public void Initialize_notification()
    {
        // Overwrites all eight slots with their defaults and saves immediately, discarding any
        // choices the player made.
        for (int i = 0; i < 8; i++) {
            int turning_on = 0;
            if (Is_default_notification((configNotification)i)) {
                turning_on = 1;
            }
            m_pushNotification[i] = turning_on;
            PlayerPrefs.SetInt(STR_PUSH_KEY + i, turning_on);
        }
        PlayerPrefs.Save();
    }


    public void set_notification_all(int _turning_on_flag) {
        // The flag is stored as given without range checks, so a value other than 0 or 1 is
        // persisted as is.
        for (int i = 0; i < 8; i++) {            
            m_pushNotification[i] = _turning_on_flag;            
            PlayerPrefs.SetInt(STR_PUSH_KEY+i, _turning_on_flag);
        }
        PlayerPrefs.Save();
    }


    public static bool Is_default_notification(configNotification _value)
    {
        // Only Stamina and Food are on by default; Load_notification_status and
        // Initialize_notification both rely on this.
        if(_value == configNotification.Stamina || _value == configNotification.Food) {
            return true;
        }
        return false;
    }

    public void TossCountryCode(string cCode)
    {
        // ToUpper makes codes compare consistently, for example "jp" becomes "JP"; a null argument
        // throws a NullReferenceException.
        countryCode = cCode.ToUpper();
        Log("countryCode: " + countryCode);
    }

    public static string countryCode = string.Empty;
    public static string currency_name = "JPY";

    private static void GetCountryCodeLocale()
    {
        // Android asks the native activity for its locale country, iOS leaves the value as it was,
        // and any other platform, the editor included, uses "JP".
        switch (Application.platform) {
            case RuntimePlatform.Android:
                countryCode = EyeActivity.GetCountryCodeLocale();
                countryCode = countryCode.ToUpper();
                Log("countryCode: " + countryCode);
                break;
            case RuntimePlatform.IPhonePlayer:
                break;
            default:
                countryCode = "JP";
                break;
        }
    }

    /// <summary>
    /// Returns the input unchanged; no encoding is applied.
    /// </summary>
    public static string Get_url_after_encoing(string _str) {
        string _temp = _str;

        return _temp;
    }

    /// <summary>
    /// Check whether Customer Service is turning on
    /// True : turning on
    /// False : turning off
    /// </summary>
    public static bool Get_IsTurningOn() {
        // Returns false on every call.
        bool _temp = false;

        return _temp;
    }

    public static string Get_AppPatchVer() {
		// Returns the "AppPatchVer" entry from the table that BundleGlobal.AppVersion() provides,
		// unchanged.
		string _temp = BundleGlobal.AppVersion()["AppPatchVer"];		
        return _temp;
    }

    public static string Get_IsLive() {
		// Returns the "isLive" entry as a string, not a bool; callers compare the text themselves.
		string _temp = BundleGlobal.AppVersion()["isLive"];
        return _temp;
    }

    /// <summary>
    /// Check if Xigncode is detected
    /// </summary>
    public static bool IsXigncodeHackDetected()
    {
        bool bHackDetected = false;
        // Forwards straight to the native activity with no platform check.
        bHackDetected = EyeActivity.IsXigncodeHackDetected();
        return bHackDetected;
    }

    /// <summary>
    /// Get Xigncode hack code
    /// </summary>
    public static int GetXigncodeCode()
    {
        int hackCode = 0;
        hackCode = EyeActivity.GetXigncodeCode();
        // The code is printed in hexadecimal, for example 255 is logged as "Code: FF", matching
        // the format used in the quit message in Update.
        Log(string.Format("Code: {0:X}", hackCode));
        return hackCode;
    }

    /// <summary>
    /// Get Xigncode hack info
    /// </summary>
    public static string GetXigncodeInfo()
    {
        string hackInfo = null;
        hackInfo = EyeActivity.GetXigncodeInfo();
        return hackInfo;
    }

    /// <summary>
    /// Get Xigncode cookie for validation
    /// </summary>
    public static string GetXigncodeCookie(string seed)
    {
        string cookie = null;
        // The seed here is the method parameter, not the static field of the same name.
        if (bOnXignCode) {
            cookie = EyeActivity.GetXigncodeCookie(seed);
        }
        else {
            cookie = "no cookie";
        }
        return cookie;
    }

    private void CheckXigncodeCookie()
    {
        
    }

    /// <summary>
    /// Set user's info to Xigncode
    /// </summary>
    public static void SetUserInfoOnXigncode(string userinfo)
    {
        // Passes the text to the native activity without a platform check.
        EyeActivity.SetUserInfoOnXigncode(userinfo);
    }

    

    /// <summary>
    /// Local Notification
    /// </summary>
    public static int ScheduleNotification(long secondsFromNow, string title, string subtitle, int requestCode)
    {
        // The caller's request code is returned unchanged on every platform, and the same value is
        // what CancelNotification needs later.
        int _notificationID = requestCode;

		 switch (Application.platform) {    
			case RuntimePlatform.IPhonePlayer:
			{
				break;
			}	
			case RuntimePlatform.Android:
			{
				// The delay is split into hours, minutes and seconds with the day fields left at
				// zero; for example 3725 seconds gives 1 h 2 min 5 s, and 90000 seconds gives 25 h
				// 0 min 0 s because hours are not wrapped into days.
				NPA.NPNotificationTime _time = new NPA.NPNotificationTime(0,0,0,(int)(secondsFromNow/3600), (int)(secondsFromNow/60%60), (int)(secondsFromNow%60));
				// LOCAL_PUSH_TYPE_AFTER makes the time relative to now, and the subtitle is the
				// only text passed to the notification.
				NPA.NPNotificationData _data = new NPA.NPNotificationData(_notificationID, subtitle, string.Empty, _time, NPA.NPAccount.LOCAL_PUSH_TYPE_AFTER);
				NPA.NPAccount.Instance.dispatchLocalPush(_data);
				break; 
			}
			default:
			{
				break;
			}
		}			

        // Logged through LogE, so it only shows when the LogOfRed switch is on.
        LogE("ScheduleNotification ID: " + _notificationID + ", " + secondsFromNow);
        return _notificationID;
    }

    /// <summary>
    /// Cancel Local Notification
    /// </summary>
    public static void CancelNotification(int notificationID)
    {        
		switch (Application.platform) {    
			case RuntimePlatform.IPhonePlayer:
			{
				break;
			}	
			case RuntimePlatform.Android:
			{
				// Only Android cancels anything; the ID must be the one ScheduleNotification
				// returned.
				NPA.NPAccount.Instance.cancelLocalPush(notificationID);
				break;
			}
			default:
			{
				break;
			}
		}	

        Log("CancelNotification ID: " + notificationID);
    }

    public void ResetScheduledLocalNotifications()
    {
    }

    #region ## ADJUST ##
    
    /// <summary>
    /// Guards Initialize_adjust. It is set before any setup work, so if that work throws, later
    /// calls still return early and do not retry.
    /// </summary>
    private static bool m_is_initialize_AdjustSDK = false;
    /// <summary>
    /// [ADJUST] Event tokens by platform
    /// </summary>
    private static string[,] eventToken_adjust =
    {
        {
            "5al2l3", // (FirstGameLoading)
            "wb1v37", // (NicknameChanged)
            "az4zhg", // (InitialGacha)
            "efgufc", // (GotoGacha_Over50)
            "bzfsvg", // (PVP_StartBattle_Ticket0)
            "thgp3b", // (Arena1st)
            "bpt2va", // (Frenzy1st)
            "1ajr7c", // (Level_10)
            "uktv4d", // (Level_20)
            "utunde", // (Level_30)
            "wikrhn", // (7Day)
            "t40zr1", // (Stage_8_1)
            "fhzuz7", // (Stage_9_1)
            "74m8nm", // (Stage_11_1)
            "7941ni", // (Stage_12_1)
            "5g8yy5", // (Stage_13_1)
            "d688py", // (Stage_14_1)
            "d7zs0u", // (Flying_Tower)
            "sdtph8", // (Charge_Tutorial)
            "ktmp4v", // (Ninety_Percent_Retention)
            "j6zoa2", // (Level_10_Day_2)
            "zacp9l", // (Unlock_Fashion)
            "h1p6yj", // (Start_30minutes_Point)
            "1gni1e", // (Start_60minutes_Point)
            "95pogl", // (Day_End_0)
            "1nohts", // (Day_End_1)
            "yld1xm", // (Day_End_2)
            "5bdnwe", // (Day_End_3)
            "osmwe6", // (Day_End_4)
            "rwtupl", // (Day_End_5)
            "wja0z4", // (Day_End_6)
            "to2ekv", // (Leave_Character_Create)
            "blu8l2", // (Character_Create)
            "yvtn1c", // (Level_30_Day_2)
        },
        {
            "98bp2q", // (FirstGameLoading)
            "1yqsth", // (NicknameChanged)
            "gvni4x", // (InitialGacha)
            "cc7xkp", // (GotoGacha_Over50)
            "7lrgqm", // (PVP_StartBattle_Ticket0)
            "g9twy5", // (Arena1st)
            "dfidxv", // (Frenzy1st)
            "60vli9", // (Level_10)
            "zb5956", // (Level_20)
            "h53ssl", // (Level_30)
            "s00ivy", // (7Day)
            "c9yn1j", // (Stage_8_1)
            "jtdyfd", // (Stage_9_1)
            "8yl2f2", // (Stage_11_1)
            "54p9cn", // (Stage_12_1)
            "28rivp", // (Stage_13_1)
            "juoqn0", // (Stage_14_1)
            "hko3bi", // (Flying_Tower)
            "kr6jh2", // (Charge_Tutorial)
            "wksxu7", // (Ninety_Percent_Retention)
            "9rigwj", // (Level_10_Day_2)
            "sfk8jf", // (Unlock_Fashion)
            "uxdmvj", // (Start_30minutes_Point)
            "1u8ors", // (Start_60minutes_Point)
            "xh0oqx", // (Day_End_0)
            "mnfda7", // (Day_End_1)
            "78xgyi", // (Day_End_2)
            "3gqcrq", // (Day_End_3)
            "3zawom", // (Day_End_4)
            "v7fo5n", // (Day_End_5)
            "rd9g8e", // (Day_End_6)
            "fobega", // (Leave_Character_Create)
            "57mwpq", // (Character_Create)
            "egr6zg", // (Level_30_Day_2)
        }
    };

    /// <summary>
    /// Initialize Adjust SDK
    /// </summary>
    public static void Initialize_adjust(bool _is_service_server)
    {
        // Any second call returns at once, so the FirstGameLoading event is sent at most once per
        // process.
        if (m_is_initialize_AdjustSDK) {
            return;
        }
        m_is_initialize_AdjustSDK = true;

        // The Adjust object is looked up by name; if missing it is created from the prefab and
        // given that same name so later lookups find it. The error is logged only outside the
        // editor.
        GameObject adjust_obj = GameObject.Find("Adjust");
        if (adjust_obj == null) {
            if (!Application.isEditor) {
                Debug.LogError("Adjust is not exist!! check logo.scene is the 1st scene!! ");
            }
            UnityEngine.Object adjust_git_obj = Resources.LoadAssetAtPath("Assets/Adjust/Adjust.prefab", typeof(UnityEngine.Object));
            adjust_obj = (GameObject)Instantiate(adjust_git_obj);
            adjust_obj.name = "Adjust";            
        }

        Adjust adjust = adjust_obj.GetComponent<Adjust>();        
        adjust.Initialize_setting(_is_service_server);

        // Sent as part of initialisation, so the first-load event needs no separate call.
        SendEventOfAdjust(eAdjustName.FirstGameLoading);
    }

    /// <summary>
    /// Send Event to Adjust-Server
    /// </summary>
    /// <param name="_Adjust_name">_ adjust_name.</param>
    public static void SendEventOfAdjust(eAdjustName _Adjust_name, double _value=0)
    {
        // The token is looked up and logged even in the editor; only the tracking call is skipped
        // there.
        string _token = GetEventTokenOfAdjust(_Adjust_name);
        EyeUtil.Log(string.Format("[Adjust] SendEventOfAdjust({0}, {1})   value = {2}", _Adjust_name, _token, _value));

        if (Application.isEditor) {
            return;
        }
        AdjustEvent _event = new AdjustEvent(_token); 
        // Only two events carry extra data: Character_Create adds a digitId callback parameter
        // with TOY_Npsn, and Purchase sets revenue, for example value 600 with currency_name
        // "JPY". For every other event the value is ignored.
        if(_Adjust_name == eAdjustName.Character_Create) {
            _event.addCallbackParameter("digitId", TOY_Npsn);
        }
        else if(_Adjust_name == eAdjustName.Purchase) {
            _event.setRevenue(_value, currency_name);
        }
        Adjust.trackEvent(_event);
    }

    /// <summary>
    /// Get the EventToken of Adjust for the current platform
    /// </summary>
    /// <returns>The event token of adjust.</returns>
    /// <param name="eventName">Event name.</param>
    private static string GetEventTokenOfAdjust(eAdjustName eventName)
    {
        // Row 0 of eventToken_adjust serves Android and the editor, row 1 every other platform;
        // the column is the enum value, so each row's 34 tokens must stay in eAdjustName order and
        // only values 0 to 33 find a token.
        string eventToken = string.Empty;

        if (Application.platform == RuntimePlatform.Android || Application.isEditor)
        {
            eventToken = eventToken_adjust[0,(int)eventName];
        }
        else
        {
            eventToken = eventToken_adjust[1,(int)eventName];
        }
        return eventToken;
    }

    // ingame timer every seconds
    private void UpdateAdjustEventOfPlayTime()
    {
        // Subtracting 1 instead of resetting keeps the remainder; frames of 0.4 s give 0.4, 0.8,
        // then 1.2, which checks once and leaves 0.2.
        fCurPeriod += Time.deltaTime;
        if( fCurPeriod >= 1f )          // 1초가 넘었으면 1 을 빼 줌
        {
            fCurPeriod -= 1f;
            if( bHalfAnHour )
            {
                // Time.realtimeSinceStartup keeps counting while timeScale is 0, so this is
                // wall-clock time since launch, not time spent playing.
                if( Time.realtimeSinceStartup >= HALF_AN_HOUR )
                {
                    bHalfAnHour = false;
                    SendEventOfAdjust( eAdjustName.Start_30minutes_Point );
                }
            }
            else
            {
                // The one-hour check only begins after the half-hour event has gone out; with
                // ticks once a second, the 60-minute event fires on the first tick at or after
                // 3600 s.
                if( bAnHour )
                {
                    if( Time.realtimeSinceStartup >= AN_HOUR )
                    {
                        bAnHour = false;
                        SendEventOfAdjust( eAdjustName.Start_60minutes_Point );
                    }
                }
            }
        }
    }
    
    #endregion // ## ADJUST ##
    


    #region  ##  Google Play  ##
    /// <summary>
    /// See if user signed in
    /// </summary>
    public static bool IsGPGSignedIn()
    {
        // Always false outside Android, since only that case asks Play Games.
        bool isAuthenticated = false;
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                isAuthenticated = PlayGamesPlatform.Instance.IsAuthenticated();
                break;
            default:
                break;
        }
        return isAuthenticated;
    }

    /// <summary>
    /// Sign in
    /// </summary>
    public static void GPGLogIn()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                // The pending action in GPG_next runs whether or not sign-in succeeded; the
                // unlock, submit and increment paths re-check IsGPGSignedIn themselves, but the
                // show-UI paths do not.
                Social.localUser.Authenticate(delegate(bool success)
                {
                    // handle success or failure
                    Log(string.Format("GPGLogin:{0}, GPGNext:{1}", success, GPG_next));
                    switch (GPG_next)
                    {
                        case GPGToDo.Login:
                            if (EyeGPGS.excute != null)
                            {
                                EyeGPGS.excute();
                            }
                            break;
                        case GPGToDo.ShowAchievement:
                            GPGShowAchievement();
                            break;
                        case GPGToDo.ShowLeaderboard:
                            GPGShowLeaderboard();
                            break;
                        case GPGToDo.ShowQuest:
                            GPGShowQuestList();
                            break;
                        case GPGToDo.UnlockAchievement:
                            GPGUnlockAchievement(GPG_uniqueID);
                            break;
                        case GPGToDo.SubmitLeaderboard:
                            GPGSubmitScore(GPG_uniqueID, GPG_sendingValue);
                            break;
                        case GPGToDo.IncrementEvent:
                            // The long value is narrowed to int here, then GPGincrementEvent
                            // converts it to uint.
                            GPGincrementEvent(GPG_uniqueID, (int)GPG_sendingValue);
                            break;
                    }
                    // Reset after dispatch so a later plain sign-in does not repeat the previous
                    // action.
                    GPG_next = GPGToDo.None;
                });
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// These three fields hand the pending work from SetSendIDValue to the sign-in callback; only
    /// one action can be pending, and a second call before the callback overwrites the first.
    /// </summary>
    public static string GPG_uniqueID = string.Empty;
    public static long GPG_sendingValue = 0;
    public static GPGToDo GPG_next = GPGToDo.None;

    /// <summary>
    /// Sign out
    /// </summary>
    public static void GPGLogOut()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                PlayGamesPlatform.Instance.SignOut();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Show the Achievements UI
    /// </summary>
    public static void GPGShowAchievement()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                Social.ShowAchievementsUI(); 
                break;
            default:
                Log("GPGShowAchievement");
                break;
        }
    }

    /// <summary>
    /// Show the Leaderboards UI
    /// </summary>
    public static void GPGShowLeaderboard() {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
            Social.ShowLeaderboardUI();
                break;
            default:
                Log("GPGShowLeaderboard");
                break;
        }
    }

    /// <summary>
    /// Show the quest list UI
    /// </summary>
    public static void GPGShowQuestList()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                // The result callback does nothing; the quest screen is only displayed.
                PlayGamesPlatform.Instance.Quests.ShowAllQuestsUI((QuestUiResult result, IQuest quest, IQuestMilestone milestone) => { return; });
                break;
            default:
                Log("GPGShowQuestList");
                break;
        }
    }

    /// <summary>
    /// Set the value to send and login
    /// </summary>
    public static void SetSendIDValue(string ID, long value, GPGToDo next)
    {
        // The fields must be set before GPGLogIn because the sign-in callback reads them. Off
        // Android no callback runs, so GPG_next stays set until the next Android sign-in.
        GPG_uniqueID = ID;
        GPG_sendingValue = value;
        GPG_next = next;
        GPGLogIn();
    }

    /// <summary>
    /// Unlock the achievement
    /// </summary>
    public static void GPGUnlockAchievement(string achievementId)
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                // Nothing is reported unless the Play Games icon is enabled and the player is
                // signed in; progress 100 marks the achievement fully unlocked.
                if (EyeGPGS.ShowGooglePlayIcon && IsGPGSignedIn())
                {
                    Social.ReportProgress(achievementId, 100, delegate(bool success)
                    {
                        Log("GPGUnlockAchievement success: " + success);
                    });
                }
                break;
            default:
                Log(string.Format("GPGUnlockAchievement: {0}", achievementId));
                break;
        }
    }

    /// <summary>
    /// Submit the value to the leaderboard
    /// </summary>
    public static void GPGSubmitScore(string leaderboardId, long score)
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                // Same gate as achievements: without the icon flag and a signed-in player the
                // score is dropped without a log.
                if (EyeGPGS.ShowGooglePlayIcon && IsGPGSignedIn())
                {
                    Social.ReportScore(score, leaderboardId, delegate(bool success)
                    {
                        Log(string.Format("GPGSubmitScore success:{0}, score:{1}", success, score));
                    });
                }
                break;
            default:
                Log(string.Format("GPGSubmitScore: {0}, {1}", leaderboardId, score));
                break;
        }
    }

    /// <summary>
    /// Increment the event
    /// </summary>
    public static void GPGincrementEvent(string eventId, int steps)
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                if (EyeGPGS.ShowGooglePlayIcon && IsGPGSignedIn())
                {
                    // A negative step count wraps when cast to uint, for example -1 becomes
                    // 4294967295.
                    PlayGamesPlatform.Instance.Events.IncrementEvent(eventId, (uint)steps);
                }
                break;
            default:
                Log(string.Format("GPGincrementEvent: {0}, {1}", eventId, steps));
                break;
        }
    }

    public static void OnMessage_SC_ACTIVITY_UPDATE_NTF(int iMsgID, ref CMessage msg)
    {
        // The cast assumes the dispatcher only routes SC_ACTIVITY_UPDATE_NTF here; another message
        // type would throw InvalidCastException.
        SC_ACTIVITY_UPDATE_NTF cMsg = (SC_ACTIVITY_UPDATE_NTF)msg;
        // Each notification replaces the whole list, so entries from an earlier notification do
        // not survive; only the first m_Count items of m_List are copied.
        activityConfigList.Clear();
        for (int i = 0; i < cMsg.m_Count; ++i)
        {
            SActivityConfig data = cMsg.m_List[i];
            activityConfigList.Add(data);
        }
    }
    public static List<SActivityConfig> activityConfigList = new List<SActivityConfig>();

    #endregion  // Google Play

    #region ##  INSTALL_REFERRER  ##

    /// <summary>
    /// Get Install-Params
    /// </summary>
    public static string GetArgumentWhenStart()
    {
        // Stays "0" on platforms other than Android and iOS outside the editor. In the editor
        // str_a and str_b from the config file are joined with "|", for example "3" and "1" give
        // "3|1".
        string _get_params = "0" ;

        if (Application.isEditor)
        {
            ConfigTxtMgr.load();
            string _a = ConfigTxtMgr.get_value("str_a") ;
            string _b = ConfigTxtMgr.get_value("str_b") ;
            _get_params = _a + "|" + _b ;
        }
        else 
        {            
            switch (Application.platform)
            {
            case RuntimePlatform.Android:
                _get_params = EyeActivity.GetArgumentWhenStart() ;
                Debug.Log( "unity AD] GetArgumentWhenStart()=[ " + _get_params );
                break ;
            case RuntimePlatform.IPhonePlayer:
                string incoming_any_all = string.Empty;
                // The input here is an empty string, which splits into one part, so
                // parsing_argument_on_ios returns an empty string on iOS.
                _get_params = parsing_argument_on_ios(incoming_any_all);
                Debug.Log( "unity ios] GetArgumentWhenStart()=[ " + incoming_any_all + "] parsing -> " + _get_params );
                break ;
            }
        }

        return _get_params ;
    }


    public void Test_from_java(string _str) {
        // Public instance method that only logs the text it receives.
        Debug.Log("EyeSDK.Test_from_java() param = " + _str);
    }


    private static string parsing_argument_on_ios(string _strSrc)
    {
        string _temp = string.Empty;

        // Exactly three "&"-separated pairs are needed; each contributes the text after its first
        // "=" plus a "|", so "a=3&b=1&c=x" gives "3|1|x|", and "k=v=w" contributes only "v". Any
        // other count yields an empty string.
        string[] _strArr = _strSrc.Split('&');
        if(_strArr.Length == 3) {
            for (int i = 0; i < _strArr.Length; i++ ) {
                string[] _str = _strArr[i].Split('=');
                if(_str.Length > 1) {
                    _temp = _temp + _str[1] + "|";
                }
            }
        }
        else {
            //통합 deeplink
        }

        return _temp;
    }

    /// <summary>
    /// Disable the Soft Key while playing game
    /// </summary>
    public static void Disable_SoftKey()
    {
        Debug.Log( "EyeSDK.Disable_SoftKey() " );
        EyeActivity.Disable_SoftKey();
    }

    /// <summary>
    /// Move to LOBI
    /// </summary>
    public static void Move_to_Lobi_for_mission()
    {
        Debug.Log( "EyeSDK.Move_to_Lobi() " );

        // The editor returns at once; on iOS nothing happens, and only Android opens the
        // community.
        if (Application.isEditor ) {            
            return;
        }

        switch (Application.platform) {
        case RuntimePlatform.Android:
            OpenOfficialCommunity_android();
            break;
        case RuntimePlatform.IPhonePlayer:
            break;
        }
    }

    /// <summary>
    /// Check if avaliabled app
    /// </summary>
    public static bool Is_Installed_App(string _package_name)
    {
        bool _installed = false;
        // Asks Android's PackageManager for a launch intent; a null result, or any exception,
        // which is swallowed, counts as not installed.
        using (AndroidJavaClass _unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = _unity.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                using (AndroidJavaObject _pm = currentActivity.Call<AndroidJavaObject>("getPackageManager"))
                {
                    AndroidJavaObject launchIntent = null;

                    try
                    {
                        launchIntent = _pm.Call<AndroidJavaObject>("getLaunchIntentForPackage", _package_name);
                    }
                    catch (Exception)
                    {
                    }

                    if (launchIntent != null)
                    {
                        //CF 로직 수정 - IsInstalled 로직 2 
                        //있을때만 해줌.
                        _installed = true;
                        // The intent is not inside a using block, so it is disposed here to
                        // release the Java reference.
                        launchIntent.Dispose();
                    }
                    else
                    {
                        _installed = false;
                    }
                }
            }
        }

        Debug.Log(_package_name + " is installed ? = " + _installed );
        return _installed;
    }

    /// <summary>
    /// Return to LOBI for doing mission
    /// </summary>   
    private static void OpenOfficialCommunity_android()
    {
        string nPackageName = "jp.co.cyletix.dungeonstrikerg";    
        string override_part_a = "3" ;  // str_a = 3
        string override_part_b = "1" ;  // str_b = 1

        string _appPath = nPackageName + "://" + nPackageName + "?&str_a=" + override_part_a + "&str_b=" + override_part_b ;        

        using (AndroidJavaClass _unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = _unity.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                using (AndroidJavaObject _pm = currentActivity.Call<AndroidJavaObject>("getPackageManager"))
                {
                    AndroidJavaObject launchIntent = null;

                    {
                        try
                        {     
                            // [0] 로비 설치가 되어 있는지 확인.   
                            launchIntent = _pm.Call<AndroidJavaObject>("getLaunchIntentForPackage", "com.kayac.nakamap");
                            EyeUtil.Log("OpenOfficialCommunity_android()  Install = [ O ]");                            
                        }
                        catch (Exception)
                        {
                            EyeUtil.Log("OpenOfficialCommunity_android()  Install = [ X ] EXCEPTION ");
                        }

                        // A null launch intent, from a missing app or a caught exception, sends
                        // the player to the web page with the return path as backScheme.
                        if( null == launchIntent ) {     // 없다
                            // [1] 로비설치 업데이트 페이지로 이동.
                            string _webURL = "https://web.lobi.co/special/community-lp/dsg" + "?backScheme=" + _appPath;
                            EyeUtil.Log("Open lobi() WEB = " + _webURL);
                            Application.OpenURL(_webURL);
                        }
                        else {  // 있다.
                            // [2] 로비 커뮤니티 페이지로 이동.
                            String strURI = "lobi://game_community?gameId=" + "dsg" + "&backScheme=" + _appPath;
                            EyeUtil.Log("Open lobi() 1. APP = " + strURI);

                            // The launch intent only served as a presence check, so it is released
                            // before a new VIEW intent is built.
                            launchIntent.Dispose();

                            using (AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent"))
                            {
                                using (AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri")) {
                                    // setAction and setData return the Intent itself, which is why
                                    // Call with an AndroidJavaObject result is used; the URI
                                    // carries the game ID and the return path.
                                    intent.Call<AndroidJavaObject>("setAction", "android.intent.action.VIEW");
                                    intent.Call<AndroidJavaObject>("setData", uriClass.CallStatic<AndroidJavaObject>("parse", strURI));
                                    currentActivity.Call("startActivity", intent);
                                    EyeUtil.Log("Open lobi() 2. APP = " + strURI);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    #endregion  ## ~~ ##    

    #region ##  DEBUG_LOG_FLAGS  ##

    public static void LogNormal(string msg) {
        // Unconditional; the gated helpers below call this or LogError only when their switch is
        // on.
        Debug.Log("[EyeLogN] " + msg) ;
    }

    public static void LogError(string msg) {
        Debug.LogError("[EyeLogE] " + msg);
    }

    

    private static bool LogOfWhite { get; set; }
    public static void Log(string msg)
    {
        // LogOfWhite is false until SetLogFlags runs in Awake, so messages logged earlier are
        // dropped.
        if (LogOfWhite) LogNormal(msg);
    }

    private static bool LogOfRed { get; set; }
    public static void LogE(string msg)
    {
        if (LogOfRed) LogError(msg);

    }

    private static bool LogOfNetwork { get; set; }
    public static void LogNetSend(ushort id)
    {
        if (LogOfNetwork)
        {
            // Heartbeat and move-sync IDs are skipped so that every other outgoing message shows;
            // output goes through LogError, so it appears as an error entry.
            EN_CliProto_MessageID protoEnum = (EN_CliProto_MessageID)id;
            switch (protoEnum)
            {
                case EN_CliProto_MessageID.CGID_HEART_BEAT:
                case EN_CliProto_MessageID.CSID_MOVE_SYNC_NTF:
                    break;
                default:
                        LogError("[C] >>>>> : " + protoEnum + "\n");
                    break;
            }
        }
    }
    public static void LogNetRecv(ushort id)
    {
        if (LogOfNetwork)
        {
            // Incoming other-appear, other-disappear, move-sync and heartbeat IDs are skipped;
            // every other ID is printed with the "[S] <<<<<" prefix.
            EN_CliProto_MessageID protoEnum = (EN_CliProto_MessageID)id;
            switch (protoEnum)
            {
                case EN_CliProto_MessageID.SCID_OTHER_APPEAR:
                case EN_CliProto_MessageID.SCID_OTHER_DISAPPEAR:
                case EN_CliProto_MessageID.SCID_MOVE_SYNC_NTF:
                case EN_CliProto_MessageID.GCID_HEART_BEAT:
                    break;
                default:
                        LogError("[S] <<<<< : " + protoEnum + "\n");
                    break;
            }
        }
    }

    private static bool _logGacha = false;
    private static bool _logGachaAgain = false;
    private static bool _logXigncode = false;
    private static bool _logAdjust = false;

    public static bool bNewConfLoad = false;
    

    public static void LogGacha(string msg)
    {
        if (_logGacha) Debug.LogError("[LogGacha] " + msg);
    }

    public static void LogGachaAgain(string msg)
    {
        if (_logGachaAgain) Debug.LogError("[LogGacha] " + msg);
    }

    public static void LogXigncode(string msg)
    {
        if (_logXigncode) Debug.LogError("[xigncode] " + msg);
    }

    public static void _DebugLog(string text, LogType logType = LogType.Log)
    {
        
		string log = string.Format(">> [EyeSDK] {0}", text);
		// Warning and Error map to the matching Unity calls; every other LogType, Assert and
		// Exception included, falls to the default and is logged as a plain message.
		switch(logType)
		{
			case LogType.Warning:
				Debug.LogWarning(log);
				break;
			case LogType.Error:
				Debug.LogError(log);
				break;
			default:
			case LogType.Log:
				Debug.Log(log);
				break;
		}
    }
    #endregion  // DEBUG_LOG_FLAGS
    

    #region  OTHER COMMON FUNCTIONS

    //PLATFORM_EDITOR
    public static void writeStringToFile(string str, string filename)
    {
        string path = pathForDocumentsFile(filename);
        // FileMode.Create replaces any existing file, and WriteLine adds a line break after the
        // text.
        FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write);
        StreamWriter sw = new StreamWriter(file);
        sw.WriteLine(str);
        sw.Close();
        file.Close();
    }

    //PLATFORM_EDITOR
    public static string readStringFromFile(string filename)
    {
        string path = pathForDocumentsFile(filename);

        if (File.Exists(path))
        {
            FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(file);
            string ret = null;
            // Only the first line is read back, so text written with embedded line breaks returns
            // truncated; a missing file returns null.
            ret = sr.ReadLine();
            sr.Close();
            file.Close();

            return ret;
        }

        return null;
    }

    //PLATFORM_EDITOR
    public static string pathForDocumentsFile(string filename)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iOS the last five characters of dataPath and then its last path segment are
            // dropped, and "Documents" is appended before the file name.
            string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(Path.Combine(path, "Documents"), filename);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            string path = Application.persistentDataPath;
            // On Android the file goes in the parent folder of persistentDataPath; a path with no
            // "/" would make Substring throw.
            path = path.Substring(0, path.LastIndexOf('/'));
            Log("path: " + path);
            return Path.Combine(path, filename);
        }
        else
        {
            string path = Application.dataPath;
            path = path.Substring(0, path.LastIndexOf('/'));
            Log("path: " + path);
            return Path.Combine(path, filename);
        }
    }

    public static uint GetServerTime(DateTime time)
    {
        // The result is the whole seconds between the UTC form of the given time and the
        // configured open time, for example 90 for a moment 90 seconds after opening.
        return (uint)(time.ToUniversalTime() - sdConfDataMgr.GetOpenTime()).TotalSeconds;
    }

    #endregion

    #region  PARTYTRACK

    /// <summary>
    /// Only row 0 is read, by GetEventIDPartytrack; the column is the PartyTrackEvent value, so the
    /// row must stay in that enum's order.
    /// </summary>
    private static int[,] eventID_partytrack =
    {
        {
            36725, // (FirstTouch)
            36719, // (Level_3)
            36720, // (Level_5)
            36721, // (Level_7)
            36722, // (Level_10)
            36723, // (Level_20)
            36724, // (Attend_7Day)
        },
        {
            36731, // (Level_3)
            36732, // (Level_5)
            36733, // (Level_7)
            36734, // (Level_10)
            36735, // (Level_20)
            36741, // (Level_Max)
            36742, // (Full_Auto)
        }
    };

    private void InitPartytrack()
    {
        int appID = 0;
        string appKey = string.Empty;
        appID = 0;
        appKey = "YOUR_PARTYTRACK_APP_KEY";
    }

    public static void SendEventPartytrack(PartyTrackEvent eventID)
    {
        int eventIDPartytrack = GetEventIDPartytrack(eventID);
        // Outside the editor the ID is looked up but not logged or sent anywhere.
        if (Application.isEditor)
        {
            Log(string.Format("{0}, {1}", eventID, eventIDPartytrack));
        }
    }

    private static int GetEventIDPartytrack(PartyTrackEvent eventID)
    {
        int eventIDPartytrack = 0;
        // An enum value of 7 or more has no column in this row and throws
        // IndexOutOfRangeException.
        eventIDPartytrack = eventID_partytrack[0,(int)eventID];
        return eventIDPartytrack;
    }

    public static void SendEventLevelUp(int LevelUpdated)
    {
        PartyTrackEvent events = PartyTrackEvent.None;
        // Only levels 3, 5, 7, 10 and 20 map to an event; any other level, such as 4, leaves None
        // and sends nothing.
        switch (LevelUpdated)
        {
            case 3:	//PartyTrack에 이벤트 전송 (레벨3, ID:36719)
                events = PartyTrackEvent.Level_3;
                break;
            case 5: //PartyTrack에 이벤트 전송 (레벨5, ID:36720)
                events = PartyTrackEvent.Level_5;
                break;
            case 7:	//PartyTrack에 이벤트 전송 (레벨7, ID:36721)
                events = PartyTrackEvent.Level_7;
                break;
            case 10: //PartyTrack에 이벤트 전송 (레벨10, ID:36722)
                events = PartyTrackEvent.Level_10;
                break;
            case 20: //PartyTrack에 이벤트 전송 (레벨20, ID:36723)
                events = PartyTrackEvent.Level_20;
                break;

        }

        if( events != PartyTrackEvent.None ) {
            SendEventPartytrack(events);
        }

    }

    /// <summary>
    /// [결제정보] 다른 SDK 에 전송
    /// </summary>
    public static void Send_Payment_log_to_other_SDK()
    {        
        string  _productId = EyeSDK.m_temporary_saved_product_id ;
        string _currency = EyeSDK.currency_name;
        // m_AdjustPrice is written only by Purchase, so this sends the price of the last Purchase
        // call, or 0 if there was none.
        double _price = EyeSDK.m_AdjustPrice;
        EyeUtil.Log(string.Format("Send_Payment_log_to_other_SDK name= {0}, price = {1} currency = {2}", _productId, _price, _currency));        
        SendEventOfAdjust(eAdjustName.Purchase, _price);
    }

    private static void GetPaymentInfo(string productID, ref string name, ref double price)
    {
        Log("GetPaymentInfo productID: " + productID);

        name = productID;
        // A charge entry supplies its Rmb text parsed as a double; otherwise the price comes from
        // the popup manager's table, while the name is always the product ID.
        if (sdConfDataMgr.Instance().m_rmbChargeDB.ContainsKey(productID)) {
            
            RmbCharge _rc = sdConfDataMgr.Instance().m_rmbChargeDB[productID] as RmbCharge;
            price = double.Parse(_rc.Rmb);            
        } else {

			// PostData 중 RMB 정보가 없는 경우, DB에 정의된 값으로 갱신 전달
			price = UIPopupWWWSingleton<UIPopupWWWManager>.Instance.GetPriceByProductCode(productID);
        }        
    }

    #endregion  // PARTYTRACK

    #region ## Fenvirio SDK Basic Function Starts! ##

    #region  ## For Singleton ##

    void Awake()
    {
        // bExist is never reset, so once an instance has woken every later EyeSDK destroys its own
        // GameObject.
        if (bExist)
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
        bExist = true;
        s_this = this;


        // The listener must exist before Init and before any login, banner or payment call, since
        // those pass s_toySdkListener to the SDK.
        s_toySdkListener = EyeToySDKListener.INIT();

        SetLogFlags();
        Init();
    }


    private void SetLogFlags() {
        LogOfWhite = _LogOfWhite;
        LogOfRed = _LogOfRed;
        LogOfNetwork = _LogOfNetwork;
    }


    void Update()
    {
        // this code for making Xigncode of JP-CAL
        SetLogFlags();
        // Checked every frame until the first detection; the message joins the info text and the
        // hex code, its OK button quits the app, and sdTime.timeScale is set to 0 while it shows.
        if (m_checkStarting && IsXigncodeHackDetected())
        {
            m_checkStarting = false;
            sdMsgBox.OnConfirm cb = ComfirmQuit;
            string szMsg = string.Format("{0},({1:X})", GetXigncodeInfo(), GetXigncodeCode());
            Singleton<sdUICharacter>.Instance.ShowOkMsg(szMsg, cb, false);
            sdTime.timeScale = 0;
            LogXigncode(szMsg + " from client");
        }
       UpdateAdjustEventOfPlayTime();
        
    }

    void OnGUI()
    {
        // All debug buttons start at three quarters of the screen width and half its height; the
        // groups share that origin, so enabling several makes their buttons overlap.
        int left = Screen.width / 2 + Screen.width / 4;
        int top = Screen.height / 2;

        if (bDebugCharacter)
        {
            if (GUI.Button(new Rect(left, top, 50f, 50f), "gem"))
            {
                Singleton<sdUICharacter>.Instance.ShowRoleWndGem();
            }
            if (GUI.Button(new Rect(left + 50, top, 50f, 50f), "mystery"))
            {
                Singleton<sdUICharacter>.Instance.ShowRoleWndItemUp(true);
            }
            if (GUI.Button(new Rect(left + 50, top + 50, 50f, 50f), "hero"))
            {
                Singleton<sdUICharacter>.Instance.ShowFashionWndForGacha();
            }
        }

        if (bDebugStores)
        {
            if (GUI.Button(new Rect(left, top, 50f, 50f), "recycle"))
            {
                sdGameLevel.instance.createExchangeItemWnd();
            }
            if (GUI.Button(new Rect(left + 50, top, 50f, 50f), "mystery"))
            {
                Singleton<sdUICharacter>.Instance.ShowMysteryShop(true);
            }
            if (GUI.Button(new Rect(left, top + 50, 50f, 50f), "demon"))
            {
                Singleton<sdUIFmTowerControl>.Instance.ActiveFmTowerShopWnd(null);
            }
            if (GUI.Button(new Rect(left + 50, top + 50, 50f, 50f), "hero"))
            {
                Singleton<sdUICharacter>.Instance.ShowWorldHero(true);
            }
        }

        if (bDebugResetRaidDialogue && GUI.Button(new Rect(left, top, 100f, 50f), "Reset"))
        {
            Singleton<TownRaidBossManager>.Instance.DeleteDialogue();
        }
    }
    #endregion

    /// <summary>
    /// Gets the Android type of the market.
    /// </summary>
    /// <value>The type of the android market.</value>
    public static eAndroidMarketID AndroidMarketID
    {
        get {
            // Returns Google on every platform.
            return eAndroidMarketID.Google;
        }
    }

    /// <summary>
    /// Assigned in Awake; SDK_user_id reads NpaCode from it on devices, so reading that property
    /// before Awake throws a NullReferenceException.
    /// </summary>
    private static EyeToySDKListener s_toySdkListener = null;

    public static string SDK_user_id
    {
        get
        {
            if( Application.isEditor) {
                return "SDK_user_id";
            }
            return s_toySdkListener.NpaCode;
        }
    }

    public static string SDK_account_sprite_name
    {
        get
        {
            // Facebook, Google and guest logins map to sprite names, Google split by iOS or other
            // platforms; any other login type falls back to the default name.
            NPLoginType _type = NPAccount.Instance.GetLoginType();
            switch (_type) {
                case NPLoginType.FACEBOOK:       { return "fb"; }
                case NPLoginType.GOOGLE:
                {
                    if (Application.platform == RuntimePlatform.IPhonePlayer) {
                        return "google_ios";
                    }
                    return "google_android";
                }
                case NPLoginType.GUEST:          { return "guest"; }
                default:                         { return "lorvatia"; }
            }

        }
    }


    /// <summary>
    /// Shared purchase state written by Popup_Warning_Before_Pay and Purchase and read by TryToPay
    /// and Send_Payment_log_to_other_SDK; a new purchase overwrites the previous one.
    /// </summary>
    public static string m_trackingCode = string.Empty;
    public static string m_temporary_saved_product_id = string.Empty;

    #region ## 토이 나우 통합 함수 목록. ##
    public static void LogIn()
    {
        _DebugLog(string.Format("LogIn() -BEGIN"), LogType.Log);
        switch (Application.platform) {
            case RuntimePlatform.IPhonePlayer:
            case RuntimePlatform.Android:
            {
                // Entry comes first and the push service is set up second, both with the same
                // listener and its SENDER_ID.
                NPAccount.Instance.EnterToy(s_toySdkListener);            
                // Push Service Initialize..
                NPAccount.Instance.pushInit(s_toySdkListener, s_toySdkListener.SENDER_ID);
                break;
            }
            default:
                Log("Sign In");
                break;
        }

        _DebugLog(string.Format("LogIn() -END"), LogType.Log);
    }

    public static void LogOut()
    {
        _DebugLog(string.Format("LogOut() -BEGIN"), LogType.Log);
        switch (Application.platform) {
            case RuntimePlatform.IPhonePlayer:
            case RuntimePlatform.Android:
            {
                NPAccount.Instance.Logout(s_toySdkListener);
                break;
            }
            default:
                Log("Sign Out");
                break;
        }
        _DebugLog(string.Format("LogOut() -END"), LogType.Log);
    }

    /// <summary>
    /// Set the Language of SDK viewer
    /// </summary>
    public static void SetLanguage(string lang)
    {
        switch (Application.platform) {
            case RuntimePlatform.IPhonePlayer:
            case RuntimePlatform.Android:
            {
                // The lang argument is not used on devices: the SDK locale is KR when EyeHUD's
                // m_isTurningOn is set and JP otherwise.
                if(EyeHUD.ThisComponent ().m_isTurningOn) {
                    NPAccount.Instance.setLocale(NPLocale.KR);
                }
                else {
                    NPAccount.Instance.setLocale(NPLocale.JP);
                }				                                
                break;
            }
            default:
                Log("SetLanguage: " + lang);
                break;
        }
    }

    /// <summary>
    /// Set the Location of SDK viewer
    /// </summary>
    public static void SetLocation(NPCountry country)
    {
        switch (Application.platform) {
            case RuntimePlatform.IPhonePlayer:
            case RuntimePlatform.Android:
            {
                NPAccount.Instance.setCountry(country);
                break;
            }
            default:
                Log("SetCountry: "+ country);
                break;
        }
    }

    public static void ShowAgreement()
    {
        _DebugLog(string.Format("ShowAgreement()"), LogType.Log);
        switch (Application.platform) {
            case RuntimePlatform.IPhonePlayer:
            case RuntimePlatform.Android:
            {
                NPAccount.Instance.ShowTermsOfAgree(s_toySdkListener);
                break;
            }
            default:
                Log("ShowAgreement");
                break;
        }
    }

    public static void ShowLoginView()
    {
        _DebugLog(string.Format("ShowLoginView()"), LogType.Log);
        switch (Application.platform) {
            case RuntimePlatform.IPhonePlayer:
            case RuntimePlatform.Android:
            {
                NPAccount.Instance.Login( s_toySdkListener);
                break;
            }
            default:
                Log("ShowLoginView");
                break;
        }
    }

    // 게스트 사용자 로그인 통합
    public static void Login_with_guest() {
        _DebugLog(string.Format("Login_with_guest()"), LogType.Log);
        switch (Application.platform) {
            case RuntimePlatform.IPhonePlayer:
            case RuntimePlatform.Android:
            {
                NPAccount.Instance.Login(NPLoginType.GUEST, s_toySdkListener);
                break;
            }
            default:
                EyeUtil.Log("Login_with_guest");
                break;
        }
    }

    public static void ShowExitPopup() {
        _DebugLog(string.Format("ShowExitPopup()"), LogType.Log);
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
            {
                NPAccount.Instance.ShowEndingBanner(s_toySdkListener);
                break;
            }
			case RuntimePlatform.IPhonePlayer:
			{
				break;
			}
            default:
                Log("ShowExitPopup");
                break;
        }
    }

    public static void ShowFullBanner(string key)
    {
        _DebugLog(string.Format("ShowFullBanner() //key: {0}", key), LogType.Log);
        // Every call passes bundle id "1" to the SDK; the key only appears in the log.
        string bundle_id = "1";
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
            case RuntimePlatform.Android:
            {
                NPAccount.Instance.ShowBanner(bundle_id, s_toySdkListener);
                break;
            }
            default:
                Log("ShowFullBanner");
                break;
        }
    }

    public static void ShowWebView(string title, string url, string postData = null) {
        _DebugLog(string.Format("ShowWebView() //url: {0}", url), LogType.Log);

        // In the editor the URL opens in the system browser and postData is not sent.
        if( Application.isEditor ) {
            Application.OpenURL(url);
        }
        else {
            switch (Application.platform) {
                case RuntimePlatform.IPhonePlayer:
                case RuntimePlatform.Android:
                    {
                        NPAccount.Instance.ShowWeb(title, url, postData);    
                    break;
                }
                default:
                    Log("ShowWebView");
                    break;
            }			
        }
    }

    public static void ShowNotice()
    {
        _DebugLog(string.Format("ShowNotice()"), LogType.Log);
        switch (Application.platform) {
            case RuntimePlatform.IPhonePlayer:
			case RuntimePlatform.Android:
                NPAccount.Instance.ShowNotice(s_toySdkListener);
                break;
            default:
                Log("ShowNotice");
                break;
        }
    }

    public static void ShowPlate() {
        _DebugLog(string.Format("ShowPlate()"), LogType.Log);
        switch (Application.platform) {
            case RuntimePlatform.Android:
            {
                // Android only, with a fixed plate ID of 1 and no listener.
                NPAccount.Instance.ShowPlate(1, null);
                break;
            }
			case RuntimePlatform.IPhonePlayer:
			{
				break;
			}
            default:
                Log("ShowPlate");
                break;
        }
    }
    public static void ShowConvertMember()
    {
        // Member conversion reuses the normal login view.
        ShowLoginView();
        Log("ShowConvertMember");
    }
    #endregion // 토이 나우 통합 함수 목록. ##



    public static bool IsLoginedWithGuest()
    {
        // Asks the SDK for its current login type, while IsLogined reads the listener's flag; the
        // two can disagree.
        return NPAccount.Instance.GetLoginType() == NPLoginType.GUEST;
    }

    public static bool IsLogined()
    {
        return EyeToySDKListener.IsLogined;
    }

    public static void SetLoginFlag(bool bLoginFlag)
    {
        EyeToySDKListener.IsLogined = bLoginFlag;
    }

    public static bool IsGuestLoginSupported()
    {
        // Returns false on every call.
        return false;
    }

    public static bool IsFenvirioLoginSupported()
    {
        // Returns true on every call.
        return true;
    }

    #region IAP_GOOGLE
    
    /// <summary>
    /// GetProductsList returns this same list object, so callers see later changes made by
    /// InitProductsList.
    /// </summary>
    private static List<PayProduct> productList = new List<PayProduct>();

    public static List<PayProduct> GetProductsList()
    {
        return productList;
    }

    /// <summary>
    /// Inits the products list on Google-Market
    /// [!] need to check limitation number : 100 items.
    /// </summary>
    private void InitProductsList()
    {
        string[] skus = new string[] 
        { 
            "dsg80sa",
            "dsg320sa",
            "dsg600sa",
            "dsg1500sa",
            "dsg3000sa",
            "dsg4200sa",
            "dsg10500sa",
            "dsgpackage1a",
            "dsgpackage2a",
            "dsgpackage3a"
        };

		// Cleared first so a repeated InitPurchase does not add duplicate products; each entry
		// starts with two empty strings next to its SKU, and the same SKU array is then sent to
		// the purchase manager.
		productList.Clear();

        for (int i = 0; i < skus.Length; ++i)
        {
            productList.Add(new PayProduct(skus[i], string.Empty, string.Empty));
        }
        PurchaseManager.Instance.RequestProductData(skus);
    }

    #endregion // IAP_GOOGLE
    
    /// <summary>
    /// Holds the product ID only while a month-card payment is in progress; TryToPay sets it and
    /// Cancel_TryToPay clears it.
    /// </summary>
    public static string payedProductID = string.Empty;

    #region NPA.NPAccount.Instance.ShowSettlementFund
    /// <summary>
    /// 결제가 실패한 경우 구매 품목을 초기화 시킴
    /// ShowSettlementFund 실패 시 구매 품목을 지워주는 조건 때문에 별도의 function으로 생성
    /// 기존에는 구매 실패 Callback에서 getPayedProductID()값을 제거했으나
    /// GooglePlayPurchase.cs 의 결제에코 처리 과정에서 Result_Fail이 발생하면 구 SDK를 처리할 수 있어 이 코드가 생성됨
    /// UnityGooglePlayPurchaseManager.cs의 결제 에코 Result_Fail 처리 참조
    /// </summary>
    public static void Cancel_TryToPay() {
        // A pending month-card product that the month-card panel knows is reported as failed
        // there, then the pending ID is cleared.
        if(!string.IsNullOrEmpty(EyeSDK.payedProductID)) {
            if(Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs != null && Singleton<MonthCardPanel>.Instance._monthItems.ContainsKey(payedProductID)) {
                Singleton<MonthCardPanel>.Instance.OnPayFailed();
            }
            payedProductID = string.Empty;
        }

        // When the mall is showing the month tab, its card IDs are cleared and the main panel is
        // reopened on that tab.
        if(EyeGlobal.m_tabState == MallPanel.TabName.Tab_NAME_MONTH) {
		    Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs.Clear();
		    Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.Tab_NAME_MONTH);
        }

        // These last steps run on every cancel: the payment popup is told of the cancel and the
        // small loading UI opened by Purchase is hidden.
        UIPopupWWWSingleton<UIPopupWWWManager>.Instance.OnPayCancel();
        sdUILoading.ActiveSmallLoadingUI(false, 10f);
    }
    #endregion // NPA.NPAccount.Instance.ShowSettlementFund

    public static void TryToPay() {
        switch (Application.platform) {
            case RuntimePlatform.IPhonePlayer:
            case RuntimePlatform.Android:
            {
                // Uses the product and tracking code stored by Popup_Warning_Before_Pay, so that
                // method must run before this one.
                PurchaseManager.Instance.PurchaseProduct(m_temporary_saved_product_id, m_trackingCode);
                
                //[취소 추가] 결제 진행중 구매목록, 월정액 갱신정보 보관
                if(EyeSDK.m_isMonthCard) {
                    payedProductID = m_temporary_saved_product_id;
                }
                else {
                    payedProductID = string.Empty;
                }

                Log("TryToPay ID : " + m_temporary_saved_product_id);
                break;
            }
            default:
                Log("Purchase productID: " + m_temporary_saved_product_id);
                break;
        }
    }

    /// <summary>
    /// 결제 진행을 한다 
    /// </summary>
    /// <param name="productID">Product ID.</param>
    public static void Purchase(string productID, bool MonthCard = false)
    {
        // [취소 추가] 결체 진행 중 팝업 노출
        sdUILoading.ActiveSmallLoadingUI(true, 10f);

        // The product ID is stored before the lookup; the charge table is indexed directly, and
        // the null check catches an entry that is not a RmbCharge.
        m_temporary_saved_product_id = productID;
        RmbCharge _rc = sdConfDataMgr.Instance().m_rmbChargeDB[productID] as RmbCharge;
        if (_rc == null) {
            return;
        }                

        
        // The item name is the cash amount placed between two localized text pieces.
        string itemName = EyeLocale.GetLocalText("5185") + _rc.Cash.ToString() + EyeLocale.GetLocalText("6450");
        
        // The price text is Rmb followed by the currency, for example "600" becomes "600JPY", and
        // 600 is kept in m_AdjustPrice for the Adjust purchase event.
        string price = _rc.Rmb + currency_name;
        m_AdjustPrice = double.Parse(_rc.Rmb);

        UnityEngine.Debug.Log("ShowSettlementFund : itemName" + itemName + ", price : " + price);

		// A service state of 1 opens the SDK's settlement screen; any other state starts the store
		// flow, which leads on to TryToPay.
		if ( EyeGlobal.m_ServiceState == 1 ) { // ㄱㅈㅌ
			NPAccount.Instance.ShowSettlementFund(itemName, price, s_toySdkListener);
		}
		else { // 운영
			PurchaseManager.Instance.RequestProductBegin(productID); // --> TryToPay() 호출..
		}
    }

    public static void PurchaseProduct(string productID, string trackingCode, bool MonthCard = false) {                
        UnityEngine.Debug.Log("PurchaseProduct productID : " + productID);
        // Every purchase passes through the guest check before any payment call.
        Popup_Warning_Before_Pay(productID, trackingCode, MonthCard);
    }

    /// <summary>
    /// Read by TryToPay to decide whether payedProductID keeps the product for a later cancel.
    /// </summary>
    private static bool m_isMonthCard = false;
    public static double m_AdjustPrice = 0;

    private static void Popup_Warning_Before_Pay(string productID, string trackingCode, bool MonthCard) {
        // All three values are stored before branching, so the guest message box path can still
        // pay later with the same product and tracking code.
        m_temporary_saved_product_id = productID;                
        m_trackingCode = trackingCode;
        m_isMonthCard = MonthCard;

        // Guest accounts see the guest message box instead of paying; every other login type goes
        // straight to TryToPay.
        if (NPAccount.Instance.GetLoginType() == NPLoginType.GUEST) {
            EyeMsgBoxGuest.ShowMsg();
        }
        else {
            TryToPay();         // 바로 이동.
        }
    }

    #endregion


    #region  ### INTERFACE ###


    /// <summary>
    /// Get User Login Info..
    /// </summary>
    public static void __log_login_type(string _dsec) {
        // Collects the listener flag, the SDK login type and TOY_Npsn into one log entry, shown
        // only when EyeUtil logging prints it.
        EyeUtil.Log(_dsec + "\n is_sdk_login = " + IsLogined()
                + "\n is_login_with_guest =" + IsLoginedWithGuest()
                + "\n Get_sdk_login_type= " + Get_sdk_login_type()
                + "\n npsn =" + TOY_Npsn
        );
    }

    public static NPLoginType Get_sdk_login_type() {
        // Queries the SDK directly each time; nothing is cached here.
        NPLoginType _type = NPAccount.Instance.GetLoginType();        
        return _type;
    }


    #endregion   // ### INTERFACE ###

}
