/*
 * Holds an event popup's data, background texture and close callback, set through ApplyPopup.
 * UpdateState and OnPaySuccess forward to each item in m_listItem; while the list is empty, both
 * do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventPopupBase : MonoBehaviour {
	protected WWWPopup m_popup;
	protected UITexture m_backgroundTexture;
	public GameObject m_parentItem;
	protected PopupFinishDelegate m_popupFinishCloseDelegate;
	protected List<EventPopupScrollItem> m_listItem = new List<EventPopupScrollItem>();
	
	public WWWPopup popup { get { return m_popup; } }

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Only stores the references. The popup property returns the m_popup set here, or null before
	/// the first call.
	/// </summary>
	virtual public void ApplyPopup(WWWPopup _popup, UITexture _backgroundTexture, PopupFinishDelegate _popupFinishCloseDelegate)
	{
		m_popup = _popup;
		m_backgroundTexture = _backgroundTexture;
		m_popupFinishCloseDelegate = _popupFinishCloseDelegate;
	}
	
	public void UpdateState()
	{
		foreach(EventPopupScrollItem item in m_listItem)
		{
			item.UpdateState();
		}
	}
	
	virtual public void OnPaySuccess(string payInfo)
	{
		foreach(EventPopupScrollItem item in m_listItem)
		{
			item.OnPaySuccess(payInfo);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
