/*
 * One buyable or clickable entry in an event popup. ApplyPopupItem, called by the layouts, stores
 * the item, its popup and the close callback, sizes the texture and collider, and sets the button
 * caption from the popup kind. UpdateState greys the entry when it cannot be bought. OnBtnBuy
 * either starts a purchase for buy popups, or runs the close callback and, for link popups, the
 * link.
 */
using UnityEngine;
using System.Globalization;

public class EventPopupScrollItem : MonoBehaviour
{
	private WWWPopupItem	m_popupItem 				= null;
	private WWWPopup 		m_popup 					= null;

	public UITexture		m_texture					= null;
	public UILabel			m_textBtn					= null;
	public UILabel			m_textPrice    				= null;
	public UIButton			m_Button					= null;
	public UISprite 		m_ButtonSprite 				= null;

	/// <summary>
	/// Close callback passed down from the layout; OnBtnBuy invokes it for popups other than buy
	/// popups.
	/// </summary>
	protected PopupFinishDelegate m_popupFinishCloseDelegate	= null;

    public WWWPopupItem popupItem
	{
		get { return m_popupItem;}
	}

    void Start()
    {


    }

    void Update()
    {

    }

	/// <summary>
	/// Grey is used only for buy popups whose item is not buyable; in every other case the texture
	/// and button sprite go back to white.
	/// </summary>
	public void UpdateState()
	{
		Color color = Color.white;

		if( UIPopupWWWManager.Instance.IsPopupBuy(m_popup) )
		{
			if( m_popupItem.isBuyAble == false )
			{
				color = new Color(0.39215687f, 0.39215687f, 0.39215687f, 1);
			}
		}

		if( m_texture != null )
		{
			m_texture.color = color;
		}

		if( m_ButtonSprite != null )
		{
			m_ButtonSprite.color = color;
		}

	}

    public void ApplyPopupItem(WWWPopupItem _popupItem, WWWPopup _popup, PopupFinishDelegate _popupFinishCloseDelegate)
    {
        // Each guard logs and returns before any field is stored, so a rejected call leaves the
        // item empty.
        if (this == null)
        {
            Debug.LogWarning("EventPopupScrollItem ApplyPopupItem this is null");
            return;
        }

        if (_popup == null)
        {
            Debug.LogWarning("EventPopupScrollItem ApplyPopupItem _popup is null");
            return;
        }

        if (_popupItem == null)
        {
            Debug.LogWarning("EventPopupScrollItem ApplyPopupItem _popupItem is null");
            return;
        }

        m_popupItem = _popupItem;
        m_popup = _popup;
		m_popupFinishCloseDelegate = _popupFinishCloseDelegate;

         if (m_popupItem.texturename != string.Empty)
        {
            Texture2D texture2d = UIPopupWWWManager.Instance.GetTexture(m_popupItem.texturename);

            if (m_texture != null)
            {
                // The collider is matched to the texture size, and the scroll layouts then use it
                // as their spacing.
                UIPopupWWWManager.Instance.SetTexture2DToUITexture(m_texture, texture2d, true);
                BoxCollider bc = this.gameObject.GetComponent<BoxCollider>();
                bc.size = new Vector3(m_texture.width, m_texture.height, bc.size.z);
            }
        }


        if (m_textBtn != null)
        {
            // Buy popups show a price. In the Japanese locale it is a fixed JPY prefix with
            // thousands separators, e.g. 1200 becomes "JPY  1,200"; otherwise it uses the currency
            // format of the manager's culture code, and new CultureInfo throws for an unknown
            // culture name.
            if (UIPopupWWWManager.Instance.IsPopupBuy(m_popup) == true)
            {
                Debug.Log(UIPopupWWWManager.Instance.m_strCultureCode);
                var format = new CultureInfo(UIPopupWWWManager.Instance.m_strCultureCode);



                if(EyeLocale.m_Language == "jp")
                {
                    m_textBtn.text = string.Format("JPY  {0:#,0}",m_popupItem.price);
                }
                else
                {
                    m_textBtn.text = string.Format(format, "{0:C}",m_popupItem.price);
                }

            }
            else if (UIPopupWWWManager.Instance.IsPopupNotice(m_popup) == true)
            {
                m_textBtn.text = EyeLocale.GetLocalText("149");
            }
			else if( UIPopupWWWManager.Instance.IsPopupLink(m_popup) == true )
			{
				m_textBtn.text = EyeLocale.GetLocalText("288");
			}
            else
            {
                m_textBtn.text = EyeLocale.GetLocalText("149");
            }

			// UpdateState runs only when a button label is assigned.
			UpdateState();
        }
    }

	/// <summary>
	/// For buy popups an item that is not buyable does nothing. For other kinds the close callback
	/// runs before LinkPopupProcess.
	/// </summary>
	public void OnBtnBuy()
    {
		if( UIPopupWWWManager.Instance.IsPopupBuy(m_popup) == true )
		{
			if( m_popupItem.isBuyAble == true )
			{
				// 과금 팝업
            	UIPopupWWWManager.Instance.BuyProcess((eWWWPriceType)m_popupItem.pricetype, m_popupItem.packageid, m_popupItem.productcode);
			}
		}
		else
		{
			if (m_popupFinishCloseDelegate != null)
			{
				m_popupFinishCloseDelegate(m_popup);
			}
			
            // 공지사항 및 이벤트
            if (UIPopupWWWManager.Instance.IsPopupLink(m_popup))
            {
                UIPopupWWWManager.Instance.LinkPopupProcess(m_popupItem);
            }
		}
	}


	/// <summary>
	/// Takes the payment result but changes nothing at item level.
	/// </summary>
	public void OnPaySuccess(string payInfo)
	{

	}
}
