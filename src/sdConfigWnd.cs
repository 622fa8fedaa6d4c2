/*
 * Drives the settings window. On Start it builds one button per supported language into a grid,
 * shows the version and account info, switches between the logout and convert-member buttons by
 * login type, and opens the Normal tab. Awake stores a static reference and OnDestroy clears it,
 * so other code reaches the live window through ThisComponent. ShowLineInfo fills a two-column
 * list of line buttons from a server acknowledgement, reusing pooled buttons. Each OnEnable
 * requests line info and decides whether the nation selector is shown.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 설정창
/// </summary>
/// 
public class sdConfigWnd : MonoBehaviour
{
    #region Reference
    public GameObject copyItem;
    public UISprite drag;
    public UILabel text;
    public UILabel gameID;
    public UISprite pluginIcon;
    public UILabel accountName;

    public UILabel m_lb_version;
    public GameObject m_GO_LanguageTemplate;
    public UIGrid m_grid_language;

    public GameObject[] notifications;
    public GameObject caihongObj;
    public GameObject kefuObj;
    public GameObject convertMember;
    #endregion
    #region Singleton instance
    private static sdConfigWnd s_this = null;
    /// <summary>
    /// Before Awake or after OnDestroy this logs an error and returns null, so callers must check
    /// the result.
    /// </summary>
    public static sdConfigWnd ThisComponent()
    {
        if (s_this == null)
        {
            Debug.LogError("## >> [" + typeof(sdConfigWnd).Name + "] Component-Instance is NULL");
        }
        return s_this;
    }
    #endregion

    /// <summary>
    /// Pool of line buttons filled by ShowLineInfo; it only grows, and entries beyond the current
    /// count are hidden rather than destroyed.
    /// </summary>
    private List<sdLineBtn> list = new List<sdLineBtn>();

    #region Trigger method
    void Awake()
    {
        s_this = this;
    }

    void OnDestroy()
    {
        s_this = null;
    }

    void Start()
    {
        for (int i = 0; i < EyeLocale.Support_language.Length; i++)
        {
            GameObject go = Instantiate(m_GO_LanguageTemplate) as GameObject;
            go.transform.parent = m_grid_language.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            // The object name holds the language index as text; OnClick_Language parses it back
            // with byte.Parse, so it must stay numeric and below 256.
            go.name = i.ToString();
            go.SetActive(true);

            UILabel label_language = go.transform.GetChild(0).GetComponent<UILabel>();
            label_language.text = EyeLocale.GetLocalText(EyeLocale.Support_language[i]);

            // The current language's button gets the "btn_1" sprite and has its collider disabled
            // so it cannot be clicked; every other button gets the click handler.
            if (EyeLocale.Support_language[i] == EyeLocale.m_Language)
            {
                UISprite sprite_button_bg = go.GetComponent<UISprite>();
                sprite_button_bg.spriteName = "btn_1";

                BoxCollider boxCollider = go.GetComponent<BoxCollider>();
                boxCollider.enabled = false;
            }
            else
            {
                UIEventListener.Get(go).onClick = OnClick_Language;
            }
        }

        // Reposition lays out the grid after all children have been added.
        m_grid_language.Reposition();

        m_lb_version.text = EyeGlobal.version_Info;

        SetUserName();
        Refresh_Userinfo_by_login_type();
        ShowTab(ConfigTab.Normal);
    }
    #endregion

    public void SetUserName()
    {
        EyeSDK.Log("sdConfigWnd SetUserName");

        // The game ID label is cleared, while the account icon and name come from the SDK.
        gameID.text = string.Empty;

        pluginIcon.spriteName = EyeSDK.SDK_account_sprite_name;
        accountName.text = EyeSDK.SDK_user_id;
    }

    public void Refresh_Userinfo_by_login_type()
    {
        bool is_login_with_guest = EyeSDK.IsLoginedWithGuest();

        EyeSDK.Log("sdConfigWnd Refresh_Userinfo_by_login_type() is_login_with_guest =  " + is_login_with_guest);

        // A guest login hides logout and shows convert-member; any other login does the reverse.
        if (is_login_with_guest)
        {
            m_Btn_Logout.SetActive(false);
			convertMember.SetActive(true);
		}
        else
        {
            m_Btn_Logout.SetActive(true);
            convertMember.SetActive(false);
        }
    }

    /// <summary>
    /// 显示线路信息，选择线路
    /// </summary>
    /// <param name="refMSG"></param>
    public void ShowLineInfo(CliProto.GC_GET_LINE_INFO_ACK refMSG)
    {
        int count = (int)refMSG.m_SceneLineInfos.m_Count;
        int idx = 0;
        for (; idx < count; idx++)
        {
            // A new button is cloned only when the pool is shorter than the index.
            if (idx >= list.Count)
            {
                GameObject go = Instantiate(copyItem) as GameObject;
                go.transform.parent = copyItem.transform.parent;
                go.transform.localScale = copyItem.transform.localScale;
                go.transform.localRotation = copyItem.transform.localRotation;
                Vector3 pos = copyItem.transform.localPosition;
                // Odd indices mirror x into the second column, and each pair of indices drops a
                // row of 80; for idx 3, x is negated and y is the base minus 80 (3 / 2 = 1).
                if (idx % 2 == 1)
                {
                    pos.x = -pos.x;
                }
                pos.y -= idx / 2 * 80;
                go.transform.localPosition = pos;

                list.Add(go.GetComponent<sdLineBtn>());
            }

            list[idx].SetInfo(refMSG.m_SceneLineInfos.m_LineInfo[idx]);
            list[idx].gameObject.SetActive(true);
        }

        // After the fill loop idx equals count, so this hides only the surplus pooled buttons.
        for (; idx < list.Count; ++idx)
        {
            list[idx].gameObject.SetActive(false);
        }

        if (drag != null)
        {
            // For example, with 5 lines the height is (5 / 2 + 1) * 92 = 276.
            drag.height = (count / 2 + 1) * 92;
        }
    }

    #region Normal Config
    #region Tab 1

    public GameObject mNormalTab;
    public GameObject mNormalArrowBar;

    public GameObject mAccountTab;
    public GameObject mChannelTab;
    public GameObject mNotifyTab;

    public GameObject mNationSelectObject;

    /// <summary>
    /// This runs each time the window is shown, so line info is requested on every opening; the
    /// nation selector is shown in the editor or when language change is switched on.
    /// </summary>
    void OnEnable()
    {
        sdEnterScene.notifeLineInfo();
        ConfigWndBtn.UpdateAngleAndControl();

        if (Application.isEditor)
        {
            mNationSelectObject.SetActive(true);
        }
        else if (EyeGlobal.m_isChangeLanguageOn)
        {
            mNationSelectObject.SetActive(true);
        }
        else
        {
            mNationSelectObject.SetActive(false);
        }
    }

    public GameObject m_Btn_Logout;


    #region Language
    void OnClick_Language(GameObject _go)
    {
        byte selected_language_idx = byte.Parse(_go.name);
        if (EyeUtil.m_isLog)
            Debug.Log("current =" + EyeLocale.m_Language + "/ selected = " + EyeLocale.Support_language[selected_language_idx]);
        // Choosing the language already in use returns without prompting.
        if (EyeLocale.m_Language == EyeLocale.Support_language[selected_language_idx])
            return;

        // The chosen index is stored on ConfigWndBtn before the confirmation dialog opens, with
        // ConfigWndBtn.OnChangeLanguage passed as its confirm callback.
        ConfigWndBtn.selected_language_idx = selected_language_idx;
        Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(EyeLocale.GetLocalText("6405"), ConfigWndBtn.OnChangeLanguage, null, 0, -710f);
    }
    #endregion
    #endregion
    #region normal tab
    #region Notifications

    /// <summary>
    /// All five panels are hidden first; a ConfigTab value with no case leaves them all hidden, and
    /// Normal is the only case that also shows the arrow bar.
    /// </summary>
    public void ShowTab(ConfigTab tab)
    {
        mNormalTab.SetActive(false);
        mNormalArrowBar.SetActive(false);
        mAccountTab.SetActive(false);
        mChannelTab.SetActive(false);
        mNotifyTab.SetActive(false);
        switch (tab)
        {
            case ConfigTab.Normal:
                mNormalTab.SetActive(true);
                mNormalArrowBar.SetActive(true);
                break;
            case ConfigTab.Account:
                mAccountTab.SetActive(true);
                break;
            case ConfigTab.Channel:
                mChannelTab.SetActive(true);
                break;
            case ConfigTab.Notify:
                mNotifyTab.SetActive(true);
                break;
        }
    }
    #endregion
    #region Button click
    #endregion


    #endregion
    #endregion
}
