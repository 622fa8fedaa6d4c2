/*
 * Single-item layout. ApplyPopup loads the single item prefab, and LoadPrefab shows only the first
 * entry of the popup list, placed relative to the background texture.
 */
using UnityEngine;

public class EventPopupSingle : EventPopupBase
{
    void Start()
    {


    }

	public override void ApplyPopup(WWWPopup _popup, UITexture _backgroundTexture, PopupFinishDelegate _popupFinishCloseDelegate)
    {
		base.ApplyPopup(_popup, _backgroundTexture, _popupFinishCloseDelegate);

        ResLoadParams param = new ResLoadParams();
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(UIPopupWWWManager.Instance.stringPopupItem_PrefabName, LoadPrefab, param);
    }

    public void LoadPrefab(ResLoadParams param, Object obj)
    {
        if (m_popup == null)
        {
            Debug.LogWarning("EventPopupSingle LoadPrefab m_popup is null");
            return;
        }

        if (this == null)
        {
            Debug.LogWarning("EventPopupSingle LoadPrefab this is null");
            return;
        }
        // An empty list logs a warning and creates nothing; entries after the first are ignored.
        if (m_popup.list.Count <= 0)
        {
            Debug.LogWarning("EventPopupSingle m_popup.list.Count : " + m_popup.list.Count);
            return;
        }
        WWWPopupItem item = m_popup.list[0];
        GameObject goPopup = Object.Instantiate(obj) as GameObject;
        goPopup.transform.parent = m_parentItem.transform;
        goPopup.transform.localScale = Vector3.one;
        // Places the item 200 units in from the right edge and 100 up from the bottom edge of a
        // background centred on the origin. With integer division, a 1000x600 background gives
        // (300, -200).
        goPopup.transform.localPosition = new Vector3(m_backgroundTexture.width / 2 - 200, -(m_backgroundTexture.height / 2 - 100), 0);

        EventPopupScrollItem popup = goPopup.GetComponent<EventPopupScrollItem>();

        if (null != popup)
        {
            popup.ApplyPopupItem(item, m_popup, m_popupFinishCloseDelegate);
        }
    }

    void Update()
    {

    }
}
