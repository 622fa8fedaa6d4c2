/*
 * Fetches a popup list as JSON from the selected area's server and downloads every texture it
 * names. It then shows matching popups one at a time in a frame prefab under the UI camera.
 * Callers queue requests with AddShowPopupByPeriodType. Update starts a queued request only when
 * no popup is pending and no frame is held. ShowPopupByPeriodType fills m_listPopup, and NextPopup
 * and PopupFinish consume it from the front until the caller's callback fires. Purchases are gated
 * by m_isSendBuyRequest, and per-show-type "closed today" flags and action counts live in
 * PlayerPrefs, reset by CheckDayChange when the stored day differs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

/// <summary>
/// Holds the arguments of one deferred ShowPopupByPeriodType call while it waits in
/// m_listShowPopupInfo for Update to run it.
/// </summary>
public class ShowPopupInfo
{
    public eWWWShowPeriodType _periodType;
    public int _level = 0;
    public CallbackNotify _moveCallback = null;
    public int _movePointActionID = 0;
}
/// <summary>
/// The purchase and texture helpers below reach this object through
/// UIPopupWWWSingleton&lt;UIPopupWWWManager&gt;.Instance rather than this, so they act on the
/// shared instance.
/// </summary>
public class UIPopupWWWManager : UIPopupWWWSingleton<UIPopupWWWManager> 
{
    /// <summary>
    /// Holds downloaded textures keyed by their URL, plus generated masks keyed by a hash code
    /// followed by "_alphaTexture". AddTexture keeps the first entry for a key and ignores later
    /// ones.
    /// </summary>
    private Dictionary<string, Texture2D> m_dicTexture = new Dictionary<string, Texture2D>();

    public string m_urlPopuplist;

    /// <summary>
    /// Stays null until a download parses, and goes back to null after a request or parse error.
    /// Most public methods treat null as nothing to show and return early.
    /// </summary>
    private WWWPopup_Json m_popupListJson = null;
    /// <summary>
    /// A FIFO of pending show requests. Update pops only the head, and only while m_listPopup is
    /// empty and no frame is held.
    /// </summary>
    private List<ShowPopupInfo> m_listShowPopupInfo = new List<ShowPopupInfo>();
    /// <summary>
    /// Holds the popups chosen for the current request, at most one per period and show type pair.
    /// NextPopup removes them from index 0.
    /// </summary>
    private List<WWWPopup>      m_listPopup         = new List<WWWPopup>();

    /// <summary>
    /// The callback and action id saved by the latest ShowPopupByPeriodType call. PopupFinish fires
    /// the callback with the id once m_listPopup runs out, and a newer call overwrites both.
    /// </summary>
    private CallbackNotify m_movePointCallback = null;
    private int m_nMovePointActionID = 0;

    /// <summary>
    /// The number of seconds ShowingPopup waits on the first show before it marks package info as
    /// received and hides all buy popups.
    /// </summary>
    private float m_fPopupStartDelay = 3f;

    /// <summary>
    /// The level saved by ShowPopupByPeriodType and handed to ShowPopup by NextPopup.
    /// </summary>
    private int  m_nLevel = 0;
    /// <summary>
    /// Start overwrites this default from the system language, and on iPhone forces it to "en-us".
    /// </summary>
    public string m_strCultureCode = "ko-kr";
    private bool m_isFirstInGame = true;

    /// <summary>
    /// Assigned in LoadPrefab. Update and IsPopupActive treat a non-null value as a popup being
    /// open, and the pay and buy-count handlers forward to it.
    /// </summary>
    private EventPopupFrame m_nowPopupFrame = null;

    private float   m_fPopupStartTime = 0.0f;
    private bool    m_isGetPackageInfoFromServer = false;                               //! packageinfo를 받아왔는가
    private bool    m_isDoneTextureDownload = false;                                    //! packageinfo에 나온 모든 텍스쳐파일 획득 완료    
    /// <summary>
    /// Blocks a second purchase while one is in flight. BuyProcess sets it, and it is cleared by
    /// OnPaySuccess, OnPayFailed and OnPayCancel. BuyProcess also clears it at once when a cash
    /// item has no product code.
    /// </summary>
    private bool    m_isSendBuyRequest      = false;

    /// <summary>
    /// The frame prefab loaded by ShowPopup. Each popup's content is passed to this frame, not to
    /// the other paths below.
    /// </summary>
    public string   stringPopupFrame_PrefabName     = "UI/UIPrefab/EventPopup/$EventPopupFrame.prefab";

    public string   stringPopupSingle_PrefabName    = "UI/UIPrefab/EventPopup/$EventPopupSingle.prefab";
    public string   stringPopupScrollH_PrefabName   = "UI/UIPrefab/EventPopup/$EventPopupScrollH.prefab";
    public string   stringPopupScrollV_PrefabName   = "UI/UIPrefab/EventPopup/$EventPopupScrollV.prefab";

    public string   stringPopupItem_PrefabName      = "UI/UIPrefab/EventPopup/$EventPopupItem.prefab";
    public string   stringPopupItemScrollH_PrefabName = "UI/UIPrefab/EventPopup/$EventPopupScrollItemH.prefab";
    public string   stringPopupItemScrollV_PrefabName = "UI/UIPrefab/EventPopup/$EventPopupScrollItemV.prefab";

    /// <summary>
    /// Scales the size and pixel coordinates of masks built by CreateMaskTexture. At 1 the mask
    /// matches the source pixel for pixel.
    /// </summary>
    public static float sizeScale = 1.0f; 

    //! urlPopuplist return
    public string GetSelectedAreaUrl()
    {        
        // Prefers the selected area's own URL when it is non-empty. Otherwise it scans the pinged
        // area list for the same AreaID and returns that entry's URL, or string.Empty when none
        // matches.
        if (EyeGlobal.selectedArea.ServerURL != null && EyeGlobal.selectedArea.ServerURL != string.Empty)
            return EyeGlobal.selectedArea.ServerURL;

        for (int i = 0; i < EyeGlobal.areaInfoList.Count; ++i)
        {
            AreaInfo_ping   info1 = EyeGlobal.areaInfoList[i];
            AreaInfo        info2 = info1.Info;

            if (info2.AreaID == EyeGlobal.selectedArea.AreaID)
                return info2.ServerURL;
        }

        return string.Empty;
    }

    public void ShowPopup(WWWPopup _popup , int _level)
    {
        // The popup rides along in userdata0 so that LoadPrefab, the load callback, can hand it to
        // the new frame.
        ResLoadParams param = new ResLoadParams();
        param.userdata0 = _popup;

        Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(stringPopupFrame_PrefabName, new ResLoadDelegate(LoadPrefab), param);       
    }

    public void LoadPrefab(ResLoadParams param, UnityEngine.Object obj)
    {
        // Parents the instance under the UI camera at unit scale and a fixed local position, then
        // records it as the current frame. PopupFinish is passed as the completion delegate so
        // that closing advances to the next popup.
        GameObject _obj = GameObject.Instantiate(obj) as GameObject;

        _obj.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
        _obj.transform.localScale = Vector3.one;
        _obj.transform.localPosition = new Vector3(0f, 0f, -705f);

        EventPopupFrame popupFrame = _obj.GetComponent<EventPopupFrame>();
        m_nowPopupFrame = popupFrame;
        WWWPopup _popup = (WWWPopup)param.userdata0;
        popupFrame.Show(_popup, new PopupFinishDelegate(this.PopupFinish));
    }

    public void BuyProcess(eWWWPriceType _priceType , int _packageID , string _productcode)
    {
        // Only one purchase may be pending. The flag is set before dispatch, so repeated presses
        // return here until a pay result clears it.
        if (UIPopupWWWManager.Instance.IsSendBuyRequest)
            return;

        UIPopupWWWManager.Instance.IsSendBuyRequest = true;

        // Cash items go to the store by product code. Every other price type sends a package buy
        // request with the package id, and only the store handlers below clear the flag on the
        // cash path.
        if(_priceType == eWWWPriceType.CASH)
        {
            // An empty code cannot be sent to the store, so the flag is released right away to
            // allow another attempt.
            if (_productcode == string.Empty || _productcode.Length == 0)
            {
                Debug.LogError("EventPopupScrollItem OnBtnBuy productcode error : " + _productcode);
                UIPopupWWWManager.Instance.IsSendBuyRequest = false;
            }
            else
            {
                    EyeSDK.Purchase(_productcode , false);
            }
        }
        else
        {
            UIPopupWWWMsg.Send_CS_SHOP_BUY_PACKAGE_REQ(_packageID);
        }

        Debug.Log("btn click code : " + _productcode);
    }

    public void OnPaySuccess(string payInfo)
    {
        // Store callbacks are ignored unless a purchase started here is outstanding, so a stray
        // result changes nothing.
        if (m_isSendBuyRequest == false)
            return;

        m_isSendBuyRequest = false;

        if (m_nowPopupFrame != null)
        {
            // The open frame is told first. When the popup does not allow buying items separately,
            // the whole frame then closes after a single purchase.
            m_nowPopupFrame.OnPaySuccess(payInfo);

            if (m_nowPopupFrame.m_popup.isAbleEachBuy == false)
            {
                NowPopupFrameClose();
            }

            Debug.Log("buy success[market]!!");
        }
    }
    public void OnPayFailed()
    {
        // Like success, this acts only while a request is outstanding. It then shows a localized
        // failure message and closes the open frame.
        if (m_isSendBuyRequest == false)
            return;

        m_isSendBuyRequest = false;
        Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("6317"));
        Debug.Log("buy fail[market]!!");
        NowPopupFrameClose();
    }
    public void OnPayCancel()
    {
        // Unlike the success and failure handlers, this clears the flag without checking it first.
        m_isSendBuyRequest = false;
        Debug.Log("buy cancel");
    }

    public bool CheckConditionPopup(WWWPopup _popup)
    {
        // A popup is rejected if its show type was closed for today in PlayerPrefs. PVP_DEFEAT and
        // BATTLE_DEFEAT also need the stored action count to reach conditionValue: with
        // conditionValue 3, counts 0 to 2 reject and 3 or more pass. Other types pass once they
        // are not closed.
        eWWWShowType _type = (eWWWShowType)_popup.showtype;

        if (IsTodayClose(_type) == (int)eWWWTodayClose.CLOSE)
        {
            Debug.Log("CheckConditionPopup IsTodayClose == 1");
            return false;
        }

        int nActionCount = GetActionCount(_type);

        switch(_type)
        {
            case eWWWShowType.PVP_DEFEAT:
                if (nActionCount < _popup.conditionValue)
                {
                    Debug.Log("eWWWShowType.PVP_DEFEAT nActionCount < _popup.conditionValue : " + nActionCount + "-" + _popup.conditionValue);
                    return false;
                }
            break;
            case eWWWShowType.BATTLE_DEFEAT:
                if (nActionCount < _popup.conditionValue)
                {
                    Debug.Log("eWWWShowType.BATTLE_DEFEAT nActionCount < _popup.conditionValue : " + nActionCount + "-" + _popup.conditionValue);
                    return false;
                }
            break;
        }

        return true;
    }

    public void LinkPopupProcess(WWWPopupItem _popupItem)
    {
        // LAUNCHING_EVENT opens the activity window with (true, false) and LAUNCHING_EVENT_2 with
        // (false, true). Sub types Type1 to Type3 select index 0 to 2, while Type4, Type5 and any
        // other values open nothing.
        eWWWLinkTypeMain eMain = (eWWWLinkTypeMain)_popupItem.linkTypeMain;
        eWWWLinkTypeSub eSub = (eWWWLinkTypeSub)_popupItem.linkTypeSub;
        switch(eMain)
        {
            case eWWWLinkTypeMain.LAUNCHING_EVENT:
                {
                    switch (eSub)
                    {
                        case eWWWLinkTypeSub.Type1:
                            Singleton<ActivityOnline>.Instance.Open(true, false, 0);
                            break;
                        case eWWWLinkTypeSub.Type2:
                            Singleton<ActivityOnline>.Instance.Open(true, false, 1);
                            break;
                        case eWWWLinkTypeSub.Type3:
                            Singleton<ActivityOnline>.Instance.Open(true, false, 2);
                            break;
                        case eWWWLinkTypeSub.Type4:
                            break;
                        case eWWWLinkTypeSub.Type5:
                            break;
                    }
                }
                break;
            case eWWWLinkTypeMain.LAUNCHING_EVENT_2:
                {
                    switch (eSub)
                    {
                        case eWWWLinkTypeSub.Type1:
                            Singleton<ActivityOnline>.Instance.Open(false, true, 0);
                            break;
                        case eWWWLinkTypeSub.Type2:
                            Singleton<ActivityOnline>.Instance.Open(false, true, 1);
                            break;
                        case eWWWLinkTypeSub.Type3:
                            Singleton<ActivityOnline>.Instance.Open(false, true, 2);
                            break;
                        case eWWWLinkTypeSub.Type4:
                            break;
                        case eWWWLinkTypeSub.Type5:
                            break;
                    }
                }
                break;
        }
    }

    #region Get_Set Method
    /// <summary>
    /// This flag also marks that the first-show delay is over. While it is true,
    /// ShowPopupByPeriodType skips the ShowingPopup wait and shows at once.
    /// </summary>
    public bool IsGetPackageInfoFromServer
    {
        get { return m_isGetPackageInfoFromServer; }
        set { m_isGetPackageInfoFromServer = value; }
    }
    public bool IsFirstInGame
    {
        get { return m_isFirstInGame;}
        set { m_isFirstInGame = value;}
    }
    /// <summary>
    /// Becomes true only after a successful list request has finished its texture loop, and
    /// Getting_UIPopupList never sets it back to false.
    /// </summary>
    public bool IsDoneTextureDownload
    {
        get { return m_isDoneTextureDownload; }
    }

    public bool IsSendBuyRequest
    {
        get { return m_isSendBuyRequest; }
        set { m_isSendBuyRequest = value; }
    }

    private bool IsTexture(string _name)
    {
        return m_dicTexture.ContainsKey(_name);
    }

    /// <summary>
    /// The first texture stored for a key wins, and a duplicate is ignored, so a cached mask is
    /// never replaced.
    /// </summary>
    public void AddTexture(string _name, Texture2D _texture)
    {
        if(!m_dicTexture.ContainsKey(_name))
        {
            m_dicTexture.Add(_name, _texture);
        }
    }

    public WWWPopup_Json Get_PopupJson()
    {
        if (m_popupListJson != null)
            return m_popupListJson;

        return null;
    }

    /// <summary>
    /// Returns null for names that never downloaded or were never cached.
    /// </summary>
    public Texture2D GetTexture(string _name)
    {
        if (false == IsTexture(_name))
        {
            return null;
        }
        else
        {
            return m_dicTexture[_name];
        }
    }

    public bool IsThereJson()
    {
        // True only when a list was parsed and holds at least one popup.
        if (m_popupListJson == null)
            return false;

        if (m_popupListJson.list == null)
            return false;

        if (m_popupListJson.list.Count <= 0)
            return false;

        return true;
    }
    #endregion

    private void Start()
    {
        // Resets the daily counters first if the stored day differs, so the checks below read
        // fresh PlayerPrefs values.
        CheckDayChange();

        // Takes the first culture in enumeration order whose English name contains the system
        // language name, for example "Korean" inside a name such as "Korean (Korea)".
        foreach (CultureInfo cInfo in CultureInfo.GetCultures(CultureTypes.AllCultures))
        {
            // This stays "(none)" when CreateSpecificCulture throws, and a matching culture still
            // assigns it.
            string retval = "(none)";
            try
            {
                retval = CultureInfo.CreateSpecificCulture(cInfo.Name).Name;
            }
            catch { }

            if (cInfo.EnglishName.Contains(Application.systemLanguage.ToString()))
            {
                m_strCultureCode = retval;
                break;
            }
        }
        //! english fix
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            m_strCultureCode = "en-us";
        }

    }

    public WWWPopup GetPopup(int _showPeriodType, int _showType , int _level )
    {
        // Returns the first visible popup in list order that matches both the period and the show
        // type and whose level range fits. levelmin and levelmax both 0 mean no level limit.
        // Ranges are inclusive, so min 10 and max 20 accept levels 10 through 20.
        if (m_popupListJson == null)
            return null;

        foreach (WWWPopup _popup in m_popupListJson.list)
        {
            if (_popup.showPeriod == _showPeriodType)
            {
                if (_popup.showtype == _showType)
                {
                    if (_popup.show == true)
                    {
                        //! 레벨체크
                        if (_popup.levelmin == 0 && _popup.levelmax == 0)
                            return _popup;
                        else
                        {
                            if (_level >= _popup.levelmin && _level <= _popup.levelmax)
                                return _popup;
                        }
                    }
                }
            }
        }
        return null;
    }

    private void FindPopupByPeriodType(int _periodType, int _level)
    {
        // Rebuilds m_listPopup from every visible popup of the period that passes the same
        // inclusive level rule. It reads m_popupListJson without a null check, and
        // ShowPopupByPeriodType checks it before calling.
        m_listPopup.Clear();
        bool bLevelCheck = false;

        foreach (WWWPopup _popup in m_popupListJson.list)
        {
            bLevelCheck = false;

            if (_popup.show == true && _popup.showPeriod == _periodType)
            {
                //! 레벨체크
                if (_popup.levelmin == 0 && _popup.levelmax == 0)
                    bLevelCheck = true;
                else
                {
                    if (_level >= _popup.levelmin && _level <= _popup.levelmax)
                        bLevelCheck = true;
                }

                if (bLevelCheck == true)
                {
                    // The sequence check may hide and drop this popup, or the one already chosen
                    // for the same show type.
                    InsertListPopupAndCheckSequence(_popup);
                }

            }
        }
    }

    public void SetShowPopup(eWWWShowPeriodType showPeriodType)
    {
        // Turns every popup of the period back on. This undoes show=false set by sequence
        // filtering, purchases or DontShowPopupBuy, and it needs a parsed list.
        foreach (WWWPopup _popup in m_popupListJson.list)
        {
            if (_popup.showPeriod == (int)showPeriodType)
            {
                _popup.show = true;
            }
        }
    }

    private void InsertListPopupAndCheckSequence(WWWPopup _popup)
    {
        //! sequence 값이 큰것이 있는지 확인하고  처리.
        bool bInsertPopup = true;
        // Keeps only the lowest sequence per period and show type. Sequences 5 then 2 leave 2, and
        // 2 then 5 also leave 2, while equal sequences keep the one inserted first. The loser gets
        // show=false in the parsed list, where it stays until SetShowPopup.
        foreach (WWWPopup _insertedPopup in m_listPopup)
        {
            if (_insertedPopup.showPeriod == _popup.showPeriod && _insertedPopup.showtype == _popup.showtype)
            {
                if (_insertedPopup.sequence > _popup.sequence)
                {
                    _insertedPopup.show = false;
                    m_listPopup.Remove(_insertedPopup);
                }
                else
                {
                    bInsertPopup = false;
                }
        
                // Leaves at the first match, since the list holds at most one entry per pair.
                // Leaving here also means the enumerator is not advanced after Remove.
                break;
            }
        }
        
        if (bInsertPopup == true)
        {
            m_listPopup.Add(_popup);
        }
        else
        {
            _popup.show = false;
        }
    }
    private bool IsShowAblePopupByPeriodType(int _periodType, int _level)
    {
        // A read-only pre-check that at least one visible popup of the period fits the level.
        // Unlike FindPopupByPeriodType, it does not touch m_listPopup.
        if (m_popupListJson == null)
            return false;

        if (m_popupListJson.list == null)
            return false;

        foreach (WWWPopup _popup in m_popupListJson.list)
        {
            if (_popup.show == true && _popup.showPeriod == _periodType)
            {
                //! 레벨체크
                if (_popup.levelmin == 0 && _popup.levelmax == 0)
                    return true;
                else
                {
                    if (_level >= _popup.levelmin && _level <= _popup.levelmax)
                        return true;
                }

            }
        }
        return false;
    }

    public void Start_Get_UIPopupList()
    {
        // Show requests return false while the list is null, so this download must finish before
        // any popup can appear.
        StartCoroutine(Getting_UIPopupList());
    }

    // UI Popup List 받아오기
    IEnumerator Getting_UIPopupList()
    {
        // Clearing these makes the next show run through the ShowingPopup delay again.
        m_isGetPackageInfoFromServer = false;
        m_isFirstInGame = true;

        // Builds the area URL followed by "packageinfo?marketid=..&serverid=..", with marketid 1
        // on iPhone and 5 elsewhere.
        System.Text.StringBuilder urlPopuplist = new System.Text.StringBuilder();
        string downPath = GetSelectedAreaUrl();
        urlPopuplist.Append(downPath);
        urlPopuplist.Append("packageinfo");

        int nMarketId = 5;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            nMarketId = 1;

        urlPopuplist.Append("?marketid=" + nMarketId.ToString());
        urlPopuplist.Append("&serverid=" + EyeGlobal.selectedServerInfo.ServerID);

        Debug.Log("UIPopupWWWManager packageitem marketid : " + nMarketId.ToString());
        Debug.Log("UIPopupWWWManager packageitem serverid : " + EyeGlobal.selectedServerInfo.ServerID);
        Debug.Log("UIPopupWWWManager packageitem Final URL : " + urlPopuplist.ToString());

        using (WWW www = new WWW(urlPopuplist.ToString()))
        {
            // Suspends the coroutine until the list request completes.
            yield return www;

            if (www.error == null)
            {
                UnityEngine.Debug.Log(www.text);

                try
                {
                    m_popupListJson = new WWWPopup_Json();
                    // Parse replaces the instance created above. If it throws, the catch sets the
                    // field to null.
                    m_popupListJson = WWWJson.Parse<WWWPopup_Json>(www.text);
                }
                catch (Exception e)
                {
                    m_popupListJson = null;
                    UnityEngine.Debug.LogError(e.Message);
                }

                // "packageinfo"의 "list" -> 이곳에있는 texturename 를 파싱해서 텍스쳐로 
                if (m_popupListJson != null)
                {
                    // Each popup's background and each item's texture are fetched one at a time,
                    // with each yield waiting for a single download. Empty names and cached names
                    // are skipped. A failed download is dropped without a log, so GetTexture
                    // returns null for it later.
                    foreach(WWWPopup _popup in m_popupListJson.list)
                    {
                        if (_popup.bgtexturename != string.Empty && false == IsTexture(_popup.bgtexturename))
                        {
                            // The texture name serves both as the download URL and as the cache
                            // key.
                            string urlBgTexture = _popup.bgtexturename;
                            using (WWW taskBgTexture = new WWW(urlBgTexture))
                            {
                                yield return taskBgTexture;

                                if (taskBgTexture.isDone && taskBgTexture.error == null)
                                {
                                    Texture2D texture = taskBgTexture.texture;
                                    texture.filterMode = FilterMode.Bilinear;
                                    AddTexture(_popup.bgtexturename, texture);
                                }
                            }
                        }
                        foreach (WWWPopupItem _item in _popup.list)
                        {
                            if (_item.texturename != string.Empty && false == IsTexture(_item.texturename))
                            {
                                string urlTexture = _item.texturename;
                                using (WWW task = new WWW(urlTexture))
                                {
                                    yield return task;

                                    if (task.isDone && task.error == null)
                                    {
                                        Texture2D texture = task.texture;
                                        texture.filterMode = FilterMode.Bilinear;
                                        AddTexture(_item.texturename, texture);
                                    }
                                }
                            }
                        }
                    }
                }

                // Set even when parsing failed or some textures were dropped. It marks that the
                // attempt ended, not that every texture arrived.
                m_isDoneTextureDownload = true;
            }
            else
            {
                // After a failed request every show path returns false until a later download
                // succeeds.
                m_popupListJson = null;
                string strError = "Error during get packageinfo.json :" + www.error;
                UnityEngine.Debug.LogError(strError);
                yield return null;
            }
        }
    }

    public bool IsNeedLevelLimit(eWWWShowPeriodType _periodType)
    {
        // Only LAUNCHING_EVENT bypasses the list-wide showminlevel check in
        // AddShowPopupByPeriodType.
        if (_periodType == eWWWShowPeriodType.LAUNCHING_EVENT)
            return false;

        return true;
    }

    public bool AddShowPopupByPeriodType(eWWWShowPeriodType _periodType, int _level, CallbackNotify _moveCallback = null, int _movePointActionID = 0)
    {
        // A request is rejected when a guide can run, when no list is loaded, when the level is
        // below showminlevel (except launching events), or when no visible popup of the period
        // fits. Otherwise it is queued and true is returned, even if Update defers it.
        if (Singleton<sdGuideMgr>.Instance.HasCanRun() == true)
        {
            Debug.Log("AddShowPopupByPeriodType IsNowGuide skip");
            return false;
        }

        if (m_popupListJson == null)
            return false;

        if (IsNeedLevelLimit(_periodType) == true && _level < m_popupListJson.showminlevel)
        {
            Debug.Log("if ( IsNeedLevelLimit(_periodType) == true && _level < m_popupListJson.showminlevel) skip");
            return false;
        }

        if (IsShowAblePopupByPeriodType((int)_periodType, _level) == false)
        {
            Debug.Log("if (IsShowAblePopupByPeriodType ((int)_periodType , _level) == false) skip");
            return false;
        }

        ShowPopupInfo popupInfo = new ShowPopupInfo();
        popupInfo._periodType        = _periodType;
        popupInfo._level             = _level;
        popupInfo._moveCallback      = _moveCallback;
        popupInfo._movePointActionID = _movePointActionID;

        m_listShowPopupInfo.Add(popupInfo);

        // Calling Update directly lets an idle manager start the request in this call instead of
        // on the next frame.
        Update();

        return true;
    }

    public bool ShowPopupByPeriodType(eWWWShowPeriodType _periodType, int _level , CallbackNotify _moveCallback = null , int _movePointActionID = 0) 
    {
        if (m_popupListJson == null)
            return false;

        // Refills m_listPopup for this run. An empty result returns false before the callback
        // fields are touched.
        FindPopupByPeriodType((int)_periodType, _level);

        if (m_listPopup.Count <= 0)
            return false;

        // These overwrite any values saved by an earlier request, so only the latest callback
        // fires at the end of a run.
        m_movePointCallback = _moveCallback;
        m_nMovePointActionID = _movePointActionID;
        m_nLevel = _level;

        if (m_isGetPackageInfoFromServer == true)
        {
            NextPopup();
        }
        else
            StartCoroutine(ShowingPopup());

        return true;
    }

    IEnumerator ShowingPopup()
    {
        // Measures the delay from the call. Started at time 10.0, it shows at the first frame at
        // or after 13.0 with the default delay.
        m_fPopupStartTime = Time.time;

        while(true)
        {
            float fNowTime = Time.time;
            if(fNowTime - m_fPopupStartTime >= m_fPopupStartDelay)
            {
                // Marks package info as received and hides every buy popup. Buy popups already in
                // m_listPopup are skipped by NextPopup because their show flag is now false.
                m_isGetPackageInfoFromServer = true;

                DontShowPopupBuy();

                break;
            }

            yield return null;

            // If another caller set the flag during the wait, the loop ends early and
            // DontShowPopupBuy is not called.
            if (m_isGetPackageInfoFromServer == true)
                break;
        }

        NextPopup();
    }

    private void NextPopup()
    {

        // Takes the head of m_listPopup. A popup that was hidden after selection, a buy popup
        // whose items are all sold out, or a popup failing CheckConditionPopup goes straight to
        // PopupFinish without being shown.
        if (m_popupListJson == null)
            return;

        if (m_listPopup.Count <= 0)
            return;

        WWWPopup _popup = m_listPopup[0];

        m_listPopup.RemoveAt(0);

        if (_popup.show == false || IsAllItemBuy(_popup) == true || CheckConditionPopup(_popup) == false)
        {
            Debug.Log("NextPopup PopupFinish _popup.showPeriod : " + _popup.showPeriod + "-_popup.showtype : " +_popup.showtype);
            PopupFinish(_popup);
        }
        else
            ShowPopup(_popup, m_nLevel);
    }

    private bool IsAllItemBuy(WWWPopup _popup)
    {
        // Non-buy popups never count as sold out. A buy popup counts as sold out when none of its
        // items is buyable, including when its item list is empty.
        if (IsPopupBuy(_popup) == false)
            return false;

        foreach(WWWPopupItem _item in _popup.list)
        {
            if(_item.isBuyAble == true)
            {
                Debug.Log("IsAllItemBuy _item.isBuyAble == true");
                return false;
            }                
        }

        return true;
    }

    //! 텍스쳐 <-> mat 등록
    public void SetTexture2DToUITexture(UITexture _uiTexture , Texture2D _texture2d , bool isPixelPerfect = false)
    {
        // Gives the UITexture a new material with the image as its main texture and an _AlphaTex
        // mask. The mask is looked up in the shared cache and built by CreateMaskTexture only on a
        // miss.
        Material mat = new Material(Shader.Find("Unlit/Transparent Colored"));

        mat.mainTexture = _texture2d;
        _uiTexture.material = mat;

        // With a null texture the key has no hash prefix, so every null call shares one cache
        // entry.
        string szKey = "_alphaTexture";
        if (_texture2d != null)
            szKey = _texture2d.GetHashCode() + "_alphaTexture";

        Texture2D alpha = UIPopupWWWSingleton<UIPopupWWWManager>.Instance.GetTexture(szKey);
        if (alpha == null)
            alpha = CreateMaskTexture(_texture2d);

        // CreateMaskTexture returns null for a null input, and returns the source itself when the
        // source has no alpha format. Both cases fail this check.
        bool isAlpha = HasAlphaChannel(alpha);

        if (isAlpha == false)
        {
            Texture2D alpha2 = UIPopupWWWSingleton<UIPopupWWWManager>.Instance.GetTexture(szKey);
            // A 1x1 white mask is created and cached only when the key has no entry. _AlphaTex is
            // set only in that case.
            if (alpha2 == null)
            {
                alpha2 = new Texture2D(1, 1);
                alpha2.SetPixel(0, 0, Color.white);
                alpha2.Apply();

                UIPopupWWWSingleton<UIPopupWWWManager>.Instance.AddTexture(szKey, alpha2);

                mat.SetTexture("_AlphaTex", alpha2);
            }
        }
        else
        {
            // The mask is cached under its key, and AddTexture keeps the first entry for that key.
            UIPopupWWWSingleton<UIPopupWWWManager>.Instance.AddTexture(szKey, alpha);

            mat.SetTexture("_AlphaTex", alpha);
        }

        if (isPixelPerfect == true)
            _uiTexture.MakePixelPerfect();

        _uiTexture.type = UIBasicSprite.Type.Advanced;

    }

    /// <summary>
    /// This is the completion path for every popup, whether shown or skipped. It continues with the
    /// next selected popup, and only after the last one reports m_nMovePointActionID to the saved
    /// callback. Update can start the next queued request only once m_listPopup is empty.
    /// </summary>
    public void PopupFinish(WWWPopup _popup)
    {        
        // [PopupShow_Normal] UIPopupWWWManager.Instance.ShowPopupByPeriodType 함수를 통해서 등록한 팝업이 있다면 다음 팝업을 보여준다.
        if (m_listPopup.Count > 0)
        {
            NextPopup();
        }
        else
        {
            // [PopupShow_Normal] 없다면 입력받은 콜백함수를 호출해서 결과값을 넘겨준다.
            if (m_movePointCallback != null)
                m_movePointCallback(m_nMovePointActionID);
        }
    }

    public int[] GetRequestPackageID( int _level)
    {
        // Collects the package id of every item in visible buy popups whose level range fits, for
        // asking the server about purchase state. A package listed by several popups appears once
        // per listing, and the method needs a loaded list.
        List<int> listReqPackageID = new List<int>();

        bool bLevelCheck = false;
        foreach (WWWPopup _popup in m_popupListJson.list)
        {
            bLevelCheck = false;

            if (_popup.show == true && IsPopupBuy(_popup) == true)
            {
                //! 레벨체크
                if (_popup.levelmin == 0 && _popup.levelmax == 0)
                    bLevelCheck = true;
                else
                {
                    if (_level >= _popup.levelmin && _level <= _popup.levelmax)
                        bLevelCheck = true;
                }

                if (bLevelCheck == true)
                {
                    foreach (WWWPopupItem _item in _popup.list)
                    {
                        listReqPackageID.Add(_item.packageid);
                    }
                }
            }
        }

        return listReqPackageID.ToArray();
    }

    public void SetPackageIdInfo(int _packageID, byte[] productcode, int nBuyCount, int nLimitCount)
    {
        if (m_popupListJson == null)
            return;

        // Zero bytes are stripped before decoding, so a padded fixed-size field becomes a plain
        // string.
        string szProductCode = ConvertRealString(productcode);

        Debug.Log("SetPackageIdInfo _packageID : " + _packageID);


        // Applies the server reply to every matching item in visible buy popups. Each match is
        // marked buyable and given the server's counts, then disabled once buycount reaches
        // buylimit with at least one purchase. For example, buycount 2 and buylimit 2 disable the
        // item, while 0 and 0 leave it buyable.
        foreach (WWWPopup _popup in m_popupListJson.list)
        {
            if (_popup.show == true && IsPopupBuy(_popup) == true )
            {
                foreach (WWWPopupItem _item in _popup.list)
                {                 
                    if(_packageID == _item.packageid)
                    {
                        _item.isBuyAble = true;
                        _item.buycount = nBuyCount;
                        _item.buylimit = nLimitCount;

                        if( _item.buycount > 0 && _item.buycount >= _item.buylimit)
                        {
                            Debug.Log(_packageID + " alrady buy all !!");
                            _item.isBuyAble = false;

                            // A sold-out item hides its whole popup when the popup does not allow
                            // buying items separately.
                            if (_popup.isAbleEachBuy == false)
                            {
                                _popup.show = false; //! 한턴에 모두 구매하면 더이상 출력하지 않음.
                            }
                        }

                        //! cash는 productcode 로 buy요청함
                        if (_item.pricetype == 0)
                        {
                            // A cash item cannot be bought without a store code, so an empty code
                            // disables it. The code is stored on the item even when empty.
                            if (szProductCode == string.Empty)
                            {
                                Debug.Log(_packageID + " _productcode == empty !!");
                                _item.isBuyAble = false;
                            }
                            if(szProductCode.Length <= 0)
                            {
                                Debug.Log(_packageID + " _productcode.Length <= 0 !!");
                                _item.isBuyAble = false;
                            }

                            Debug.Log("set product code : " + szProductCode);
                            _item.productcode = szProductCode;
                        }
                    }
                }
            }
        }
    }

    public bool IsPopupNotice(WWWPopup _popup)
    {
        if (_popup.showtype == (int)eWWWShowType.NOTICE_TYPE)
            return true;
        else
            return false;
    }

    public bool IsPopupLink(WWWPopup _popup)
    {
        if (_popup.showtype == (int)eWWWShowType.CONTENTS_LINK)
            return true;
        else
            return false;
    }

    public bool IsPopupBuy(WWWPopup _popup)
    {
        // Every show type other than notice and contents link counts as a buy popup, so a new show
        // type gets buy behaviour by default.
        if (_popup.showtype != (int)eWWWShowType.NOTICE_TYPE && _popup.showtype != (int)eWWWShowType.CONTENTS_LINK)
            return true;
        else
            return false;
    }

    public void DontShowPopupBuy()
    {
        // Hides every buy popup in the parsed list until SetShowPopup turns them back on. It needs
        // a loaded list.
        foreach (WWWPopup _popup in m_popupListJson.list)
        {
            if (IsPopupBuy(_popup) == true)
            {
                _popup.show = false;
            }
        }

    }

    public bool IsNumeric(string _value)
    {
        // Char.IsNumber accepts any Unicode numeric character, not just 0 to 9. An empty string
        // returns true.
        foreach (Char c in _value)
        {
            if (!Char.IsNumber(c))
                return false;
        }

        return true;
    }

    public bool IsPopupActive()
    {
        if (m_nowPopupFrame != null)
            return true;
        else
            return false;
    }

    public void NowPopupFrameClose()
    {
        // Does nothing when no frame has been shown.
        if (m_nowPopupFrame != null)
            m_nowPopupFrame.OnClose();
    }

    public bool IsNowPopupFrameNotice()
    {
        if (m_nowPopupFrame != null)
            return IsPopupNotice(m_nowPopupFrame.m_popup);

        return false;
    }

    public bool IsNowPopupFrameLink()
    {
        if (m_nowPopupFrame != null)
            return IsPopupLink(m_nowPopupFrame.m_popup);

        return false;
    }

    public bool IsNowPopupFrameBuy()
    {
        if (m_nowPopupFrame != null)
            return IsPopupBuy(m_nowPopupFrame.m_popup);

        return false;
    }

    public void AddBuyCount(int nPackageID)
    {
        // Counts one purchase on every matching item in buy popups, whether hidden or not. Here
        // the limit is checked without the buycount > 0 guard, so buycount 1 against limit 2
        // becomes 2 and the item is disabled. The open frame then refreshes its state.
        if (m_popupListJson == null)
            return;

        foreach (WWWPopup _popup in m_popupListJson.list)
        {
            if (IsPopupBuy(_popup) == true)
            {
                foreach (WWWPopupItem _item in _popup.list)
                {
                    if (_item.packageid == nPackageID)
                    {
                        _item.buycount++;

                        if (_item.buycount >= _item.buylimit)
                        {
                            _item.isBuyAble = false;
                        }                            
                    }
                }
            }
        }

        if(m_nowPopupFrame != null)
        {
            m_nowPopupFrame.UpdateState();
        }
    }

    public string ConvertRealString(byte[] byteArray)
    {
        // Drops every zero byte wherever it sits, then decodes the rest as UTF-8. An empty or
        // all-zero array gives string.Empty, and a null array throws on Length.
        List<byte> listByte = new List<byte>();

        for (int i = 0; i < byteArray.Length; ++i)
        {
            if (byteArray[i] != 0)
            {
                listByte.Add(byteArray[i]);
            }
        }

        if (listByte.Count <= 0)
            return string.Empty;

        byte[] bytes        = listByte.ToArray();
        string strEndString = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);

        return strEndString;
    }

    public int IsTodayClose(eWWWShowType _showtype)
    {
        // The key is the enum name followed by "_todayclose". PlayerPrefs.GetInt returns 0 for a
        // missing key, and CheckConditionPopup compares the result with CLOSE.
        string szKey = _showtype.ToString() + "_todayclose";
        int value = PlayerPrefs.GetInt(szKey);
        return value;
    }

    public void SetTodayClose(eWWWShowType _showtype , int nClose)
    {
        string szKey = _showtype.ToString() + "_todayclose";
        Debug.Log("SetTodayClose : " + szKey + " : " + nClose.ToString());
        // Saved at once, so the flag survives a restart until CheckDayChange resets it.
        PlayerPrefs.SetInt(szKey, nClose);
        PlayerPrefs.Save();
    }

    public int GetActionCount(eWWWShowType _showtype)
    {
        // Uses the same key scheme with the suffix "_action", so a missing count reads as 0.
        string szKey = _showtype.ToString() + "_action";
        int value = PlayerPrefs.GetInt(szKey);
        return value;
    }

    public void SetActionCount(eWWWShowType _showtype, int nCount)
    {
        string szKey = _showtype.ToString() + "_action";
        PlayerPrefs.SetInt(szKey, nCount);
        PlayerPrefs.Save();
    }

    public int AddActionCount(eWWWShowType _showtype)
    {
        // Reads, increments and saves at once, then returns the new count, so 2 becomes 3.
        int value = GetActionCount(_showtype);
        value = value + 1;
        SetActionCount(_showtype , value);

        return value;
    }

    public void ResetShowTypeValue()
    {
        // Walks enum values 0 to the member count minus one. For each it resets the today-close
        // flag to OPEN and the action count to 0.
        int nMax = System.Enum.GetNames(typeof(eWWWShowType)).Length;
        for (int i = 0; i < nMax; ++i)
        {
            eWWWShowType type = (eWWWShowType)i;

            SetTodayClose(type, (int)eWWWTodayClose.OPEN);
            SetActionCount(type, 0);
        }
    }

    public void CheckDayChange()
    {
        string szKey    = "WWWSaveDay";
        // Only the day of the month (1 to 31) is stored and compared. A stored 14 against today's
        // 15 triggers a reset. On the first run the missing key reads as 0, so the reset always
        // happens.
        int nSaveDay    = PlayerPrefs.GetInt(szKey);

        DateTime now    = DateTime.Now;
        int nDay        = now.Day;

        if(nSaveDay == nDay)
        {
            //! 같은날
        }
        else 
        {
            //! 날이다름.
            ResetShowTypeValue();

            PlayerPrefs.SetInt(szKey, nDay);
            PlayerPrefs.Save();
        }

    }

    void Update()
    {
        // Unity calls this each frame, and AddShowPopupByPeriodType also calls it directly. The
        // queue head is removed before it runs, so a request that finds no popups is dropped
        // rather than retried.
        if (m_listShowPopupInfo.Count > 0)
        {
            if (m_listPopup.Count <= 0)
            {
                if (m_nowPopupFrame == null)
                {
                    ShowPopupInfo _info = m_listShowPopupInfo[0];
                    m_listShowPopupInfo.RemoveAt(0);

                    ShowPopupByPeriodType(_info._periodType, _info._level, _info._moveCallback, _info._movePointActionID);
                }
            }
        }
    }

    public Texture2D CreateMaskTexture(Texture2D sourcetex)
    {
        // Encodes the source alpha into the RGB of an opaque RGBA32 texture: alpha times 3 fills
        // red, then green, then blue. Alpha 0.5 gives 1.5, so r=1, g=0.5 and b=0. Alpha 0.2 gives
        // r=0.6 and g=b=0, and alpha 1 gives white.
        if (sourcetex == null)
            return null;

        if (HasAlphaChannel(sourcetex) == false)
        {
            Debug.Log("Texture does not have Alpha Channel ");
            // Returns the source texture itself, not a mask, so callers see the same object come
            // back.
            return sourcetex;
        }

        // The size is scaled by sizeScale. At 1.0 the mask is the same size as the source and
        // every pixel keeps its position.
        Texture2D alphaTex = new Texture2D((int)(sourcetex.width * sizeScale), (int)(sourcetex.height * sizeScale), TextureFormat.RGBA32, false);

        for (int x = 0; x < sourcetex.width; x++)
        {
            for (int y = 0; y < sourcetex.height; y++)
            {
                Color alpha = sourcetex.GetPixel(x, y);
                Color alphaTemp = alpha;
                // The thresholds sit just below 1, 2 and 3 so that rounding near those values
                // still selects the higher band.
                float alphaColorConvert = alpha.a * 3f;
                float r = Mathf.Floor(alphaColorConvert);

                if (alphaColorConvert > 2.999999f)
                {
                    alphaTemp.r = 1.0f;
                    alphaTemp.g = 1.0f;
                    alphaTemp.b = 1.0f;
                }
                else if (alphaColorConvert > 1.999999f)
                {
                    alphaTemp.r = 1.0f;
                    alphaTemp.g = 1.0f;
                    alphaTemp.b = alphaColorConvert - r;
                }
                else if (alphaColorConvert > 0.999999f)
                {
                    alphaTemp.r = 1.0f;
                    alphaTemp.g = alphaColorConvert - r;
                    alphaTemp.b = 0f;
                }
                else
                {
                    alphaTemp.r = alphaColorConvert;
                    alphaTemp.g = 0f;
                    alphaTemp.b = 0f;
                }
                // The source RGB is discarded, and the output alpha is always 1.
                alphaTemp.a = 1.0f;

                alphaTex.SetPixel((int)(x * sizeScale), (int)(y * sizeScale), alphaTemp);
            }
        }

        alphaTex.Apply();

        return alphaTex;
    }

    public bool HasAlphaChannel(Texture2D _tex)
    {
        // Decides by format enum only, never by pixel content. The listed formats, including DXT1,
        // count as having alpha, while any other format and a null texture return false.
        if (_tex == null)
            return false;

        switch (_tex.format)
        {
            case TextureFormat.Alpha8:
                return true;
            case TextureFormat.ARGB4444:
                return true;
            case TextureFormat.RGBA32:
                return true;
            case TextureFormat.ARGB32:
                return true;
            case TextureFormat.DXT1:
                return true;
            case TextureFormat.DXT5:
                return true;
            case TextureFormat.RGBA4444:
                return true;
            case TextureFormat.BGRA32:
                return true;
            case TextureFormat.PVRTC_RGBA2:
                return true;
            case TextureFormat.PVRTC_RGBA4:
                return true;
            case TextureFormat.ATC_RGBA8:
                return true;
            case TextureFormat.ATF_RGBA_JPG:
                return true;
            case TextureFormat.ETC2_RGBA1:
                return true;
            case TextureFormat.ETC2_RGBA8:
                return true;
            case TextureFormat.ASTC_RGBA_4x4:
                return true;
            case TextureFormat.ASTC_RGBA_5x5:
                return true;
            case TextureFormat.ASTC_RGBA_6x6:
                return true;
            case TextureFormat.ASTC_RGBA_8x8:
                return true;
            case TextureFormat.ASTC_RGBA_10x10:
                return true;
            case TextureFormat.ASTC_RGBA_12x12:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// 프로덕트 코드로 가격정보 가져오기
    /// </summary>
    /// <param name="_code"> 프로덕트코드 => 요 코드로 받아온 결과값에 대한 리턴값을 보낸다.</param>
    /// <returns> 월드코드에 대한 가격정보 + "."+ 돈cents 정보 리턴( ex : 5.15 )</returns>
    public double GetPriceByProductCode(string _code)
    {
        // [PopupPrice] 입력받아온 프로덕트코드로 팔레에 있는 가격(월드코드).cents의 형태로 반환해 준다.
        foreach (WWWPopup item in m_popupListJson.list)
        {
            // Scans every popup, whether shown or hidden, and returns the price of the first item
            // whose product code equals _code. It returns 0 when nothing matches and needs a
            // loaded list.
            foreach (WWWPopupItem info in item.list)
            {
                if (info.productcode.Equals(_code) == true)
                {
                    return info.price;
                }
            }
        }

        return 0d;
    }
    
};
