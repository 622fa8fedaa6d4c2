/*
 * Hosts one server-defined event popup. Show stores the popup data and finish callback, sizes the
 * background texture and its collider, picks a layout prefab from the popup's layer type and loads
 * it. LoadPrefab then parents the layout under m_parentContent and hands it the popup through
 * EventPopupBase.ApplyPopup. The layout closes through PopupFinish_Frame_Close, so closing ends in
 * OnClose, which applies the hide-today state, notifies the caller's delegate and destroys the
 * frame. TownBanner_Show instead turns a given panel into a scrolling town banner that Update
 * slides left, and UpdateState and OnPaySuccess are forwarded to the loaded layout.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventPopupFrame : MonoBehaviour {
	public GameObject m_parentContent = null;
    public UITexture m_backgroundTexture = null;
    public UITexture TownBanner_BG = null;

#region popup
    public WWWPopup m_popup = null;
    private EventPopupBase m_popupBase = null;
    /// <summary>
    /// Caller's callback, set by Show or TownBanner_Show; OnClose invokes it with m_popup just
    /// before destroying the frame.
    /// </summary>
    PopupFinishDelegate m_popupFinishDelegate = null;

	public GameObject m_goTodayHide					        = null;
	public UISprite   m_spriteCheck							= null;
#endregion

#region 타운 배너
    /// <summary>
    /// Filled by TownBanner_Show; Update only moves the element at index 0.
    /// </summary>
    private List<GameObject> BannerTex_MoveList =  new List<GameObject>();
#endregion

    void Start()
    {
		SetTodayCloseCheckSprite(0);

		// The hide-today control stays visible only for popups that IsPopupBuy accepts; for every
		// other kind it is hidden.
		if( ! UIPopupWWWManager.Instance.IsPopupBuy(m_popup) )
		{
			if( m_goTodayHide != null )
			{
				m_goTodayHide.SetActive(false);
			}
		}
    }

    void Update()
    {
        // Only the object named Town_PackegeBanner scrolls. It moves left at 50 units per second,
        // scaled by smoothDeltaTime so the speed does not follow the frame rate, e.g. a 0.02 s
        // frame moves it 1 unit.
        if (this.name == "Town_PackegeBanner" && BannerTex_MoveList != null && BannerTex_MoveList.Count >= 1)
        {
            BannerTex_MoveList[0].transform.localPosition -= new Vector3(50, 0, 0) * Time.smoothDeltaTime;
        }
    }
    void OnClick()
    {
        GameObject g = this.gameObject;
    }

	/// <summary>
	/// Order matters here: the hide-today choice is stored first, then the frame is deactivated,
	/// then the delegate sees the popup with its final show flag, and last the object is destroyed
	/// at once, so nothing can use this frame after the call.
	/// </summary>
	public void OnClose()
	{
        eWWWShowType showType = (eWWWShowType)m_popup.showtype;
		int todayCloseState = UIPopupWWWManager.Instance.IsTodayClose(showType);

		if( todayCloseState == 1 ) // 1은 오늘 하루 보지 않기
		{
			m_popup.show = false;

			UIPopupWWWManager.Instance.SetTodayClose(showType, 1);
		}

        gameObject.SetActive(false);

        if (m_popupFinishDelegate != null)
        {
			// Non-link popups are marked as no longer shown, while link popups keep their show
			// flag as it is.
			if( UIPopupWWWManager.Instance.IsPopupLink(m_popup) == false )
			{
            	m_popup.show = false;
			}

            m_popupFinishDelegate(m_popup);
        }

        Object.DestroyImmediate(this.gameObject);
	}


	/// <summary>
	/// Toggles the hide-today state for this popup's show type, where 0 becomes 1 and any other
	/// value becomes 0. It then stores the new state and updates the check mark to match.
	/// </summary>
	public void OnHideToday()
	{
        eWWWShowType showType = (eWWWShowType)m_popup.showtype;
		int todayCloseState = UIPopupWWWManager.Instance.IsTodayClose(showType);
		
		if( todayCloseState == 0 )
		{
			todayCloseState = 1;
		}
		else
		{
			todayCloseState = 0;
		}

		UIPopupWWWManager.Instance.SetTodayClose(showType, todayCloseState);

		SetTodayCloseCheckSprite(todayCloseState);
	}

	/// <summary>
	/// Any nonzero value shows the check mark and 0 hides it; it does nothing when no check sprite
	/// is assigned.
	/// </summary>
	public void SetTodayCloseCheckSprite(int isCheck)
	{
		if( m_spriteCheck == null )
		{
			return;
		}

		bool enable = isCheck == 0 ? false : true;
		
		m_spriteCheck.gameObject.SetActive(enable);
	}


    /// <summary>
    /// Finish callback given to the layout in LoadPrefab; it ignores its argument and closes this
    /// frame's own m_popup.
    /// </summary>
    public void PopupFinish_Frame_Close(WWWPopup _popup)
    {
        OnClose();
    }

    public void Show(WWWPopup _popup, PopupFinishDelegate _popupFinishDelegate)
    {
        string prefabName = string.Empty;
        
        m_popup = _popup;
        m_popupFinishDelegate = _popupFinishDelegate;
        
        // An empty texture name skips the background sizing.
        if (m_popup.bgtexturename != string.Empty)
        {
            Texture2D texture2d = UIPopupWWWManager.Instance.GetTexture(m_popup.bgtexturename);
            
            if (m_backgroundTexture != null)
            {
                UIPopupWWWManager.Instance.SetTexture2DToUITexture(m_backgroundTexture, texture2d, false);

                GameObject bg_go = m_backgroundTexture.gameObject;
                BoxCollider bc = bg_go.GetComponent<BoxCollider>();
                // The collider is made twice the texture's width and height and keeps its depth,
                // e.g. a 600x400 texture gets a 1200x800 collider.
                bc.size = new Vector3(m_backgroundTexture.width * 2, m_backgroundTexture.height * 2, bc.size.z);
            }
        }
        // The layer type selects the layout prefab; an unknown type leaves the name empty, so Show
        // returns without loading anything.
        switch ((eWWWLayerType)_popup.layertype)
        {
            case eWWWLayerType.SINGLE:
                prefabName = UIPopupWWWManager.Instance.stringPopupSingle_PrefabName;
                break;
            case eWWWLayerType.SCROLL_H:
                prefabName = UIPopupWWWManager.Instance.stringPopupScrollH_PrefabName;
                break;
            case eWWWLayerType.SCROLL_V:
                prefabName = UIPopupWWWManager.Instance.stringPopupScrollV_PrefabName;
                break;
            default:
                break;
        }        

        if (prefabName == string.Empty)
        {
            return;
        }

        ResLoadParams param = new ResLoadParams();     
        Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(prefabName, LoadPrefab, param);
    }

    /// <summary>
    /// Reuses the given popup panel as a town banner. It raises the panel to depth 90 at full
    /// alpha, shows only dragpanel, hides the background, content and both buttons, puts the
    /// texture on TownBanner_BG and registers dragpanel/town_banner_bg for scrolling in Update. All
    /// of this needs a texture name and an assigned TownBanner_BG.
    /// </summary>
    public void TownBanner_Show(WWWPopup _popup, PopupFinishDelegate _popupFinishDelegate, GameObject obj)
    {
        m_popup = _popup;
        m_popupFinishDelegate = _popupFinishDelegate;
        GameObject bg_background_Go = null;

        if (m_popup.bgtexturename != string.Empty)
        {
            Texture2D texture2d = UIPopupWWWManager.Instance.GetTexture(m_popup.bgtexturename);
            
            if (TownBanner_BG != null)
            {
                obj.GetComponent<UIPanel>().depth = 90;
                obj.GetComponent<UIPanel>().alpha = 1;
                obj.transform.FindChild("dragpanel").gameObject.SetActive(true);
                obj.transform.FindChild("bg_grey").gameObject.SetActive(false);
                obj.transform.FindChild("bg").gameObject.SetActive(false);
                obj.transform.FindChild("Content").gameObject.SetActive(false);
                obj.transform.FindChild("btn_Close").gameObject.SetActive(false);
                obj.transform.FindChild("btn_hidetoday").gameObject.SetActive(false);
                bg_background_Go = obj.transform.FindChild("dragpanel/town_banner_bg").gameObject;
                UIPopupWWWManager.Instance.SetTexture2DToUITexture(TownBanner_BG, texture2d, false);
                UITexture bg_texture = obj.transform.FindChild("bg").gameObject.GetComponent<UITexture>();
                GameObject bg_go = TownBanner_BG.gameObject;
                BoxCollider bc = bg_go.GetComponent<BoxCollider>();
                // Unlike Show, here the collider matches the texture size one to one.
                bc.size = new Vector3(TownBanner_BG.width, TownBanner_BG.height, bc.size.z);
                BannerTex_MoveList.Add(bg_background_Go);
            }
        }
    }

    /// <summary>
    /// Resource callback from Show. Unity's overloaded equality makes this == null true for a
    /// destroyed component, so the guards stop a load that finishes after the frame was closed.
    /// </summary>
    public void LoadPrefab(ResLoadParams param, Object obj)
    {
        if (this == null)
        {
            Debug.LogWarning("EventPopupFrame LoadPrefab this is null");
            return;
        }

        if (this.gameObject == null)
        {
            Debug.LogWarning("EventPopupFrame LoadPrefab gameObject is null");
            return;
        }

        if (m_parentContent == null)
        {
            Debug.LogWarning("EventPopupFrame LoadPrefab m_parentContent is null");
            return;
        }


        GameObject goPopup = Object.Instantiate(obj) as GameObject;
        // The layout sits at the origin of m_parentContent with unit scale.
        goPopup.transform.parent = m_parentContent.transform;
        goPopup.transform.localScale = Vector3.one;
        goPopup.transform.localPosition = new Vector3(0, 0, 0);
        m_popupBase = goPopup.GetComponent<EventPopupBase>();

        if (m_popupBase != null)
        {
            // Passing PopupFinish_Frame_Close lets the layout close the whole frame.
            m_popupBase.ApplyPopup(m_popup, m_backgroundTexture, PopupFinish_Frame_Close);
        }
    }
    /// <summary>
    /// Does nothing until LoadPrefab has found an EventPopupBase on the layout.
    /// </summary>
    public void UpdateState()
    {
        if (m_popupBase != null)
        {
            m_popupBase.UpdateState();
        }
    }

    public void OnPaySuccess(string payInfo)
    {
        if (m_popupBase != null)
        {
            m_popupBase.OnPaySuccess(payInfo);
        }
    }
}
