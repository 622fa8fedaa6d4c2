/*
 * Receives NPA SDK callbacks for the EyeToy account flow in one persistent component created by
 * ThisComponent. OnResult routes each result by its request tag through the _onResults table built
 * in Start and logs any tag not in it. Login runs through EnterToy or Login, then GetUserInfo with
 * _bReqUserInfoAtLoginProcess set. The user-info handler caches the returned fields and, only with
 * that flag set, marks IsLogined, copies npsn, token and code into EyeSDK and notifies LoginUI or
 * the config window. Policy results continue or end a purchase, and the other interfaces log, quit
 * or do nothing.
 */
using UnityEngine;
using NPA;
using SimpleJSON;
using System.Collections.Generic;

public class EyeToySDKListener : MonoBehaviour, INPListener,
                                                INPRecvNotificationListener,
                                                INPEndingBannerListener,
                                                INPBannerListener,
                                                INPOnCloseListener,
                                                INPListenerType,
                                                INPPlateListener,
                                                INPGCMListener,
                                                INPRuntimePermissionListener
{
    /// <summary>
    /// Overwritten with a text summary of each successful user-info reply.
    /// </summary>
    private string _log = string.Empty;

    /// <summary>
    /// Cached listener component; ThisComponent rebuilds it whenever this compares equal to null.
    /// </summary>
    private static EyeToySDKListener s_this;

    /// <summary>
    /// Assigned from NPAccount.Instance in Start. Every handler that calls the account, such as
    /// GetUserInfo, pushInit or isAuthCrashError, relies on Start having run first.
    /// </summary>
    private NPAccount _NPAccount;

    /// <summary>
    /// Passed to pushInit after each successful login and exposed read-only through SENDER_ID.
    /// </summary>
    private readonly string _SENDER_ID = "YOUR_GCM_SENDER_ID";   //게임에 맞는 SENDER_ID를 입력해주세요.

    /// <summary>
    /// Shared handler shape: the request tag, the whole result JSON and the errorCode that OnResult
    /// already read from it.
    /// </summary>
    private delegate void DG_OnResultHandler(NPRequestTypeTag resultTag, JSONNode resultJson, int errorCode);
    /// <summary>
    /// Keys are unique request tags, but one handler can serve several tags, as the login handler
    /// does.
    /// </summary>
    private Dictionary<NPRequestTypeTag, DG_OnResultHandler> _onResults = new Dictionary<NPRequestTypeTag, DG_OnResultHandler>();

    /// <summary>
    /// Set just before GetUserInfo on the EnterToy and Login success paths. It is cleared only when
    /// a successful user-info reply is handled, so a failed reply leaves it set.
    /// </summary>
    private bool _bReqUserInfoAtLoginProcess;   //로그인 부수 프로세스에 의한 유저 정보 조회인지

    /// <summary>
    /// In this class it is only ever set to true, inside the login follow-up of the user-info
    /// handler.
    /// </summary>
    public static bool IsLogined = false;       //로그인 세션을 생성했는지에 대한 플래그 값

    /// <summary>
    /// Host object of s_this, kept so that a stale host can be destroyed before a new one is made.
    /// </summary>
    private static GameObject s_goThis = null;

    /// <summary>
    /// String fields copied from result.nkUserInfo on each successful user-info reply; each starts
    /// as an empty string.
    /// </summary>
    public class TNkUserInfo
    {
        public string CyletixSN = string.Empty;
        public string MainAuthLevel = string.Empty;
        public string Membership = string.Empty;
        public string Age = string.Empty;
        public string Sex = string.Empty;
        public string SubAuthLevel = string.Empty;
        public string WriteStatus = string.Empty;
    }
    private TNkUserInfo _NkUserInfo = new TNkUserInfo();

    /// <summary>
    /// Always returns the same instance; the user-info handler overwrites its fields in place
    /// rather than replacing it.
    /// </summary>
    public TNkUserInfo NkUserInfo { get { return _NkUserInfo; } }
    /// <summary>
    /// Null until the first successful user-info reply sets it from result.npToken; the same holds
    /// for NpaCode, Npsn and PushAgree.
    /// </summary>
    public string NpToken { get; private set; }
    public string NpaCode { get; private set; }

    /// <summary>
    /// String fields copied from result.npsnUserInfo on each successful user-info reply; each
    /// starts as an empty string.
    /// </summary>
    public class TNpsnUserInfo
    {
        public string subID = string.Empty;
        public string pictureUrl = string.Empty;
        public string email = string.Empty;
        public string name = string.Empty;
        public string memType = string.Empty;
        public string npsn = string.Empty;
        public string gender = string.Empty;
        public string age_range_min = string.Empty;
        public string age_range_max = string.Empty;
    }
    private TNpsnUserInfo _NpsnUserInfo = new TNpsnUserInfo();

    public TNpsnUserInfo NpsnUserInfo { get { return _NpsnUserInfo; } }
    public string Npsn { get; private set; }
    public string PushAgree { get; private set; }
    public string SENDER_ID { get { return _SENDER_ID; } }

    /// <summary>
    /// Creates the listener lazily: a new GameObject named after this type, with this component
    /// attached, is marked DontDestroyOnLoad so it survives scene loads. If s_this reads as null
    /// while the old host still exists, for example because Unity destroyed the component, that
    /// host is destroyed first, so only one host is kept.
    /// </summary>
    public static EyeToySDKListener ThisComponent()
    {
        if (s_this == null)
        {
            if (s_goThis != null)
            {
                Destroy(s_goThis);
                s_goThis = null;
            }

            s_goThis = new GameObject(typeof(EyeToySDKListener).Name, typeof(EyeToySDKListener));
            DontDestroyOnLoad(s_goThis);

            s_this = s_goThis.GetComponent<EyeToySDKListener>();
        }
        return s_this;
    }

    /// <summary>
    /// Logs and returns the same singleton as ThisComponent, so calling it again creates no second
    /// listener.
    /// </summary>
    public static EyeToySDKListener INIT()
    {
        EyeToyLog("EyeToyListener.INIT()");
        return EyeToySDKListener.ThisComponent();
    }

    /// <summary>
    /// All three log helpers put "&gt;&gt; [EyeToy] " in front of the text and differ only in the
    /// Unity log level.
    /// </summary>
    private static void EyeToyLog(string text)
    {
        Debug.Log(">> [EyeToy] " + string.Format("{0}", text));
    }

    private static void EyeToyLogW(string text)
    {
        Debug.LogWarning(">> [EyeToy] " + string.Format("{0}", text));
    }

    private static void EyeToyLogE(string text)
    {
        Debug.LogError(">> [EyeToy] " + string.Format("{0}", text));
    }
    
    #region MonoBehaviour Life Cycle
    /// <summary>
    /// Unity runs Start after creation, not inside ThisComponent. Until it runs, _onResults is
    /// empty and _NPAccount is null, so a result arriving earlier only reaches the log fallback.
    /// </summary>
    void Start()
    {
        EyeToyLog("EyeToyListener.Start()");
        
        OnResultHandler_Init();

        _NPAccount = NPAccount.Instance;
    }

    #endregion

    #region - EyeToy -
    private void OnResultHandler_Init()
    {
        // Dictionary.Add throws on a duplicate key, so the table is cleared first and a second
        // call rebuilds it instead of failing. Any tag not added here falls through to
        // _OnResult_JustDoLog.
        _onResults.Clear();
        _onResults.Add(NPRequestTypeTag.REQ_ENTER_TOY, _OnResult_EnterToy);

        // All eight login variants share one handler, which never branches on the tag.
        _onResults.Add(NPRequestTypeTag.REQ_L_ID, _OnResult_Login);
        _onResults.Add(NPRequestTypeTag.REQ_L_SNS, _OnResult_Login);
        _onResults.Add(NPRequestTypeTag.REQ_L_GUEST, _OnResult_Login);
        _onResults.Add(NPRequestTypeTag.REQ_L_TWITTER, _OnResult_Login);
        _onResults.Add(NPRequestTypeTag.REQ_L_TWITTER_OB, _OnResult_Login);
        _onResults.Add(NPRequestTypeTag.REQ_L_FACEBOOK, _OnResult_Login);
        _onResults.Add(NPRequestTypeTag.REQ_L_FACEBOOK_OB, _OnResult_Login);
        _onResults.Add(NPRequestTypeTag.REQ_L_GOOGLEPLUS, _OnResult_Login);

        _onResults.Add(NPRequestTypeTag.REQ_LOGOUT, _OnResult_Logout);
        _onResults.Add(NPRequestTypeTag.REQ_LOGOUT_GOOGLEPLUS, _OnResult_Logout);

        _onResults.Add(NPRequestTypeTag.REQ_USER_INFO, _OnResult_GetUserInfo);
        _onResults.Add(NPRequestTypeTag.REQ_GET_FRIENDS, _OnResult_GetFriends);

        _onResults.Add(NPRequestTypeTag.REQ_GET_SNS_CONNECTION_STATUS, _OnResult_GetSnsConnectionStatus);

        _onResults.Add(NPRequestTypeTag.REQ_POLICY_AGREEMENT_JOIN, _OnResult_GetPolicy);
    }

    #endregion


    #region - INPListener -
    public void OnResult(NPResult npResult)
    {
        NPRequestTypeTag resultTag = npResult.requestTag;
        // The error code is read once here, so every handler compares the same integer against
        // NPErrorCode values.
        int errorCode = npResult.resultJson["errorCode"].AsInt;
        JSONNode resultJson = npResult.resultJson;

        // The ContainsKey check keeps a tag without a handler from throwing KeyNotFoundException
        // on the indexer.
        if (_onResults.ContainsKey(resultTag))
        {
            _onResults[resultTag](resultTag, resultJson, errorCode);
        }
        else
        {
            _OnResult_JustDoLog(resultTag, resultJson, errorCode);
        }
    }


    private void _OnResult_JustDoLog(NPRequestTypeTag requestTag, JSONNode resultJson, int errorCode)
    {
        // Logs the tag name, its numeric enum value in parentheses and the raw result JSON.
        EyeToyLog(string.Format("{0}({1})// {2}", requestTag.ToString(), (int)requestTag, resultJson.ToString()));
    }


    /// <summary>
    /// Success starts the login follow-up: user info is requested with the login flag set. An
    /// auth-crash code means there is no session, so an existing LoginUI shows the SDK login button
    /// and hides the enter-game and touch-screen buttons. Permission-denied, -9 and any other code
    /// only log a warning.
    /// </summary>
    private void _OnResult_EnterToy(NPRequestTypeTag requestTag, JSONNode resultJson, int errorCode)
    {
        if (errorCode == (int)NPErrorCode.SUCCESS)
        {
            EyeToyLog(string.Format("EnterToy// OK: {0}", resultJson.ToString()));

            // The login type is only logged and does not change what follows.
            NPLoginType lastLoginType = _NPAccount.GetLoginType();
            EyeToyLog(string.Format("LoginType: {0}", lastLoginType));

            EyeToyLog("Request UserInfo");
            _bReqUserInfoAtLoginProcess = true;
            _NPAccount.GetUserInfo(this);
        }
        else if (_NPAccount.isAuthCrashError(errorCode))
        {
            EyeToyLogW(string.Format("EnterToy// Not Logined", resultJson.ToString()));

            if (LoginUI.ThisComponent() != null)
            {
                LoginUI.ThisComponent().Show_sdk_login_button(true);
                LoginUI.ThisComponent().ShowEnterGameButton(false);
                LoginUI.ThisComponent().ShowTouchTheScreenButton(false);
            }
        }
        else if (errorCode == (int)NPErrorCode.CODE_PERMISSION_DENIED)
        {
            EyeToyLogW(string.Format("EnterToy// Android - CODE_PERMISSION_DENIED", resultJson.ToString()));
        }
        else if (errorCode == (int)-9)
        {
            EyeToyLogW(string.Format("EnterToy// Maintainance State", resultJson.ToString()));
        }
        else
        {
            EyeToyLogW(string.Format("EnterToy// Failed: {0}", resultJson.ToString()));
        }
    }


    /// <summary>
    /// Success registers push with the sender id, requests user info under the login flag and sends
    /// the TOY_Login Adjust event. It then returns early, so the failure notice at the end is
    /// skipped. The playing-account and already-logged-in codes hand off to RecoverUser or
    /// ResolveAlreadyLoginedUser, and every non-success code still reaches the LoginUI failure
    /// callback.
    /// </summary>
    private void _OnResult_Login(NPRequestTypeTag requestTag, JSONNode resultJson, int errorCode)
    {
        if (errorCode == (int)NPErrorCode.SUCCESS)
        {
            EyeToyLog(string.Format("EyeSDK._OnResult_Login // OK: {0}", resultJson.ToString()));

            EyeToyLog("Login// pushInit()");
            _NPAccount.pushInit(this, _SENDER_ID);

            EyeToyLog(string.Format("Request UserInfo", resultJson.ToString()));
            _bReqUserInfoAtLoginProcess = true;
            _NPAccount.GetUserInfo(this);

            EyeSDK.SendEventOfAdjust(eAdjustName.TOY_Login);
            return;
        }
        else if (errorCode == (int)NPErrorCode.CODE_ERROR_PLAYING_ACCOUNT)
        {
            _NPAccount.RecoverUser(this);
            EyeToyLog("Login// RecoverUser()");
        }
        else if (errorCode == (int)NPErrorCode.ACCOUNT_ALREADY_LOGIN_ERROR)
        {
            _NPAccount.ResolveAlreadyLoginedUser(this);
            EyeToyLog("Login// ResolveAlreadyLoginedUser()");
        }
        else
        {
            EyeToyLogW(string.Format("Login// Failed: {0}", resultJson.ToString()));
        }
        

        // Failure reaches LoginUI only while the "login" scene is loaded and the UI exists; in any
        // other scene the error is only logged.
        if ((Application.loadedLevelName == "login") && (LoginUI.ThisComponent() != null))
        {
            LoginUI.ThisComponent().On_SDK_login_failed(errorCode);
        }
    }


    /// <summary>
    /// Only logs the outcome; it clears neither IsLogined nor the cached user info.
    /// </summary>
    private void _OnResult_Logout(NPRequestTypeTag requestTag, JSONNode resultJson, int errorCode)
    {
        if (errorCode == (int)NPErrorCode.SUCCESS)
        {
            EyeToyLog(string.Format("Logout// OK: {0}", resultJson.ToString()));
        }
        else if (_NPAccount.isAuthCrashError(errorCode))
        {
            EyeToyLogW(string.Format("Logout// Auth Crash: {0}", resultJson.ToString()));
        }
        else
        {
            EyeToyLogW(string.Format("Logout// Failed: {0}", resultJson.ToString()));
        }
        
    }


    /// <summary>
    /// On success it copies every field of result.nkUserInfo and result.npsnUserInfo into the
    /// cached objects. It also copies the top-level npToken, npaCode, npsn and pushAgree into
    /// properties and logs all of them. Auth-crash and other errors only log a warning and leave
    /// the cache as it was.
    /// </summary>
    private void _OnResult_GetUserInfo(NPRequestTypeTag requestTag, JSONNode resultJson, int errorCode)
    {
        if (errorCode == (int)NPErrorCode.SUCCESS)
        {
            _log = "EyeSDK._OnResult_GetUserInfo SUCCESS npsn = " + resultJson["result"]["npsn"] + " all json:" + resultJson.ToString();
            
            EyeToyLog("GetUserInfo// OK");
            
            JSONNode result = resultJson["result"];

            JSONNode nkUserInfo = result["nkUserInfo"];
            JSONNode npsnUserInfo = result["npsnUserInfo"];

            NkUserInfo.CyletixSN = nkUserInfo["CyletixSN"];
            NkUserInfo.MainAuthLevel = nkUserInfo["MainAuthLevel"];
            NkUserInfo.Membership = nkUserInfo["Membership"];
            NkUserInfo.Age = nkUserInfo["Age"];
            NkUserInfo.Sex = nkUserInfo["Sex"];
            NkUserInfo.SubAuthLevel = nkUserInfo["SubAuthLevel"];
            NkUserInfo.WriteStatus = nkUserInfo["WriteStatus"];

            NpToken = result["npToken"];
            NpaCode = result["npaCode"];

            NpsnUserInfo.subID = npsnUserInfo["subID"];
            NpsnUserInfo.pictureUrl = npsnUserInfo["pictureUrl"];
            NpsnUserInfo.email = npsnUserInfo["email"];
            NpsnUserInfo.name = npsnUserInfo["name"];
            NpsnUserInfo.memType = npsnUserInfo["memType"];
            NpsnUserInfo.npsn = npsnUserInfo["npsn"];
            NpsnUserInfo.gender = npsnUserInfo["gender"];
            NpsnUserInfo.age_range_min = npsnUserInfo["age_range_min"];
            NpsnUserInfo.age_range_max = npsnUserInfo["age_range_max"];

            Npsn = result["npsn"];
            PushAgree = result["pushAgree"];
            
            EyeToyLog(string.Format("    NkUserInfo", resultJson.ToString()));
            EyeToyLog(string.Format("        CyletixSN      : {0}", NkUserInfo.CyletixSN));
            EyeToyLog(string.Format("        MainAuthLevel: {0}", NkUserInfo.MainAuthLevel));
            EyeToyLog(string.Format("        Membership   : {0}", NkUserInfo.Membership));
            EyeToyLog(string.Format("        Age          : {0}", NkUserInfo.Age));
            EyeToyLog(string.Format("        Sex          : {0}", NkUserInfo.Sex));
            EyeToyLog(string.Format("        SubAuthLevel : {0}", NkUserInfo.SubAuthLevel));
            EyeToyLog(string.Format("        WriteStatus  : {0}", NkUserInfo.WriteStatus));
            // The token value is never logged: it shows "(empty)" for null or empty and "(hidden)"
            // otherwise.
            EyeToyLog(string.Format("    NpToken: {0}", string.IsNullOrEmpty(NpToken) ? "(empty)" : "(hidden)"));
            EyeToyLog(string.Format("    NpaCode: {0}", NpaCode));

            EyeToyLog(string.Format("    NpsnUserInfo", resultJson.ToString()));
            EyeToyLog(string.Format("        subID         : {0}", NpsnUserInfo.subID));
            EyeToyLog(string.Format("        picutureUrl   : {0}", NpsnUserInfo.pictureUrl));
            EyeToyLog(string.Format("        email         : {0}", NpsnUserInfo.email));
            EyeToyLog(string.Format("        name          : {0}", NpsnUserInfo.name));
            EyeToyLog(string.Format("        memType       : {0}", NpsnUserInfo.memType));
            EyeToyLog(string.Format("        npsn          : {0}", NpsnUserInfo.npsn));
            EyeToyLog(string.Format("        gender        : {0}", NpsnUserInfo.gender));
            EyeToyLog(string.Format("        age_range_min : {0}", NpsnUserInfo.age_range_min));
            EyeToyLog(string.Format("        age_range_max : {0}", NpsnUserInfo.age_range_max));
            EyeToyLog(string.Format("    Npsn: {0}", Npsn));
            EyeToyLog(string.Format("    PushAgree: {0}", PushAgree));

            
            // The flag is cleared first, so the login follow-up runs once per login request. A
            // user-info request made outside login only refreshes the cache.
            if (_bReqUserInfoAtLoginProcess)
            {
                _bReqUserInfoAtLoginProcess = false;
                IsLogined = true;

                // The previous EyeSDK npsn is kept before it is overwritten, so a change of
                // account can be detected below.
                string beforeNpsn = EyeSDK.TOY_Npsn;
                string currentNpsn = Npsn;

                EyeSDK.TOY_Npsn = Npsn;
                EyeSDK.TOY_NpToken = NpToken;
                EyeSDK.TOY_NpaCode = NpaCode;

                Debug.Log(string.Format("Npsn:{0}", EyeSDK.TOY_Npsn));
            
                // In the login scene, LoginUI is told that the SDK login succeeded. In other
                // scenes, an open config window, found by its clone name, refreshes its user name
                // and login-type display.
                if (Application.loadedLevelName == "login")
                {
                    if (LoginUI.ThisComponent() != null)
                    {
                        LoginUI.ThisComponent().On_SDK_login_success();
                    }
                }
                else
                {
                    GameObject go = GameObject.Find("ConfigWnd(Clone)");
                    if (go != null)
                    {
                        sdConfigWnd scw = go.GetComponent<sdConfigWnd>();
                        scw.SetUserName();
                        scw.Refresh_Userinfo_by_login_type();
                    }
                }

                // An empty previous npsn means there was no earlier account, so nothing is
                // released. Example: before "A" and now "B" calls Release_resource_before_logout;
                // before "A" and now "A" does nothing.
                if (beforeNpsn != string.Empty)
                {
                    Debug.Log(string.Format("{0} <-before_npsn\n{1} <-current_npsn ", beforeNpsn, currentNpsn));
                    if (beforeNpsn != currentNpsn)
                    {
                        ConfigWndBtn.Release_resource_before_logout();
                    }
                }
            }
        }
        else if (_NPAccount.isAuthCrashError(errorCode))
        {
            EyeToyLogW(string.Format("GetUserInfo// Auth Crash: {0}", resultJson.ToString()));
        }
        else
        {
            EyeToyLogW(string.Format("GetUserInfo// Failed: {0}", resultJson.ToString()));
        }
    }


    private void _OnResult_GetFriends(NPRequestTypeTag requestTag, JSONNode resultJson, int errorCode)
    {
        if (errorCode == (int)NPErrorCode.SUCCESS)
        {
            EyeToyLog(string.Format("GetFriends// OK: {0}", resultJson.ToString()));
        }
        else if (_NPAccount.isAuthCrashError(errorCode))
        {
            EyeToyLogW(string.Format("GetFriends// Auth Crash: {0}", resultJson.ToString()));
        }
        else
        {
            EyeToyLogW(string.Format("GetFriends// Failed: {0}", resultJson.ToString()));
        }
    }


    /// <summary>
    /// Success continues the purchase by requesting the product id that EyeSDK saved earlier.
    /// Cancel, fund-disagree and every other code each hide the small loading UI, so the purchase
    /// screen stops waiting.
    /// </summary>
    private void _OnResult_GetPolicy(NPRequestTypeTag requestTag, JSONNode resultJson, int errorCode)
    {
        // Casting to NPErrorCode logs the enum member name, or the bare number when no member
        // matches.
        Debug.Log("_OnResult_GetPolicy  : " + (NPErrorCode)errorCode);

        if (errorCode == (int)NPErrorCode.SUCCESS)
        {
            PurchaseManager.Instance.RequestProductBegin(EyeSDK.m_temporary_saved_product_id);
        }
        else if(errorCode == (int)NPErrorCode.CODE_USER_CANCELED)
        {
            EyeToyLogW(string.Format("GetPolicy// USER_CANCELED: {0}", resultJson.ToString()));
            sdUILoading.ActiveSmallLoadingUI(false, 10f);
        }
        else if (errorCode == (int)NPErrorCode.CODE_FUND_DISAGREE)
        {
            EyeToyLogW(string.Format("GetPolicy// FUND_DISAGREE: {0}", resultJson.ToString()));
            sdUILoading.ActiveSmallLoadingUI(false, 10f);
        }
        else
        {
            EyeToyLogW(string.Format("GetPolicy// Failed: {0}", resultJson.ToString()));
            sdUILoading.ActiveSmallLoadingUI(false, 10f);
        }
    }


    /// <summary>
    /// Scans result.list for facebook, googleplus and twitter entries. A flag is true only when
    /// that entry's isConnect is 1, and a later entry with the same name overwrites an earlier one.
    /// The flags are only logged, and a non-success code is dropped without a log.
    /// </summary>
    private void _OnResult_GetSnsConnectionStatus(NPRequestTypeTag requestTag, JSONNode resultJson, int errorCode)
    {
        if (errorCode == (int)NPErrorCode.SUCCESS)
        {
            JSONNode result_list = resultJson["result"]["list"];
            bool hasFacebook = false;
            bool hasGooglePlus = false;
            bool hasTwitter = false;
            for (int i = 0; i < result_list.Count; i++)
            {
                JSONNode snsData = result_list[i];
                if (snsData["name"].Value == "facebook")
                {
                    hasFacebook = (snsData["isConnect"].AsInt == 1) ? true : false;
                }
                else if (snsData["name"] == "googleplus")
                {
                    hasGooglePlus = (snsData["isConnect"].AsInt == 1) ? true : false;
                }
                else if (snsData["name"] == "twitter")
                {
                    hasTwitter = (snsData["isConnect"].AsInt == 1) ? true : false;
                }
            }
            EyeToyLog(string.Format("GetSnsConnectionStatus// FB:{0}  GP:{1}  TW:{2}", hasFacebook, hasGooglePlus, hasTwitter));
        }
    }
    #endregion


    #region - INPRecvNotificationListener -
    /// <summary>
    /// Shows the push message as a line in the character UI when that singleton exists, then logs
    /// the full notification in every case.
    /// </summary>
    public void OnRecvNotification(JSONNode recvNotification)
    {
        if (Singleton<sdUICharacter>.Instance != null)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(recvNotification["message"]);
        }

        EyeToyLog(string.Format("OnRecvNotification() //{0}", recvNotification.ToString()));
    }
    #endregion


    #region - INPEndingBannerListener -
    /// <summary>
    /// Any click on the ending banner dismisses it, whatever landInfo holds.
    /// </summary>
    public void OnEndingBannerClick(string landInfo)
    {
        _NPAccount.DismissEndingBanner();
    }

    public void OnEndingBannerFailed(NPResult npResult)
    {
    }

    public void OnEndingBannerDismiss()
    {
    }

    public void OnEndingBannerExit()  // 종료 배너의 닫기 버튼 클릭(Unity TOY Only)
    {
        // Application.Quit is ignored in the Unity editor, so this only closes a built player.
        Application.Quit();
    }
    #endregion


    #region - INPBannerListener -
    public void OnBannerClick(string landInfo)
    {
    }

    public void OnBannerFailed(NPResult npResult)
    {
    }

    public void OnBannerDismiss()
    {
    }
    #endregion


    #region - INPOnCloseListener -
    public void OnClose(NPCloseResult closeResult)
    {
    }

    public void OnActionPerformedResult(NPResult npResult)
    {
    }

    /// <summary>
    /// Every GCM result is logged as a warning, success included.
    /// </summary>
    public void OnGCMResult(int errorCode)
    {
        EyeToyLogW(string.Format("OnGCMResult() //{0}", errorCode));
    }

    public void OnRequestPermissionsResult(int requestCode, string[] permissions, int[] grantResults)
    {
    }
    #endregion


    #region - OnGUI -
    void OnGUI()
    {
    }

    private void _GUIView_Auth()
    {
    }

    private void _GUIView_Other()
    {
    }

    private void _GUIView_SNSConnect()
    {
    }

    private void _GUIView_GoogleGameService()
    {
    }
    #endregion
}
