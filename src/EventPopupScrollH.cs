/*
 * Horizontal layout for an event popup. After the base class stores the popup, ApplyPopup loads
 * the horizontal item prefab. LoadPrefab then creates one EventPopupScrollItem for each list entry
 * under m_parentItem and lays them out left to right, 30 units apart.
 */
using UnityEngine;

public class EventPopupScrollH : EventPopupBase
{
    void Start()
    {
    }

	public override void ApplyPopup(WWWPopup _popup, UITexture _backgroundTexture, PopupFinishDelegate _popupFinishCloseDelegate)
    {
		base.ApplyPopup(_popup, _backgroundTexture, _popupFinishCloseDelegate);

        ResLoadParams param = new ResLoadParams();
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(UIPopupWWWManager.Instance.stringPopupItemScrollH_PrefabName, LoadPrefab, param);
    }

    /// <summary>
    /// Positions are centred on the item count: one item sits at x 0, two start half a step left,
    /// and three or more start one full step left. With a 300-wide collider a step is 330, so three
    /// items land at -330, 0 and 330.
    /// </summary>
    public void LoadPrefab(ResLoadParams param, Object obj)
    {
        float offsetX = 0.0f;
        bool isFirst = true;
        float interval = 30;

        if (m_popup == null)
        {
            Debug.LogWarning("EventPopupScrollH LoadPrefab m_popup is null");
            return;
        }

        if (this == null)
        {
            Debug.LogWarning("EventPopupScrollH LoadPrefab this is null");
            return;
        }

        foreach(WWWPopupItem popupItem in m_popup.list)
        {
            GameObject goPopup = Object.Instantiate(obj) as GameObject;
            goPopup.transform.parent = m_parentItem.transform;
            goPopup.transform.localScale = Vector3.one;            

            EventPopupScrollItem popup = goPopup.GetComponent<EventPopupScrollItem>();

            if (popup != null)
            {
                popup.ApplyPopupItem(popupItem, m_popup, m_popupFinishCloseDelegate);
                m_listItem.Add(popup);
            }

            // The step width comes from each item's BoxCollider, which ApplyPopupItem may already
            // have resized to its texture.
            BoxCollider collider = goPopup.GetComponent<BoxCollider>();

            if (isFirst)
            {
                isFirst = false;
                if (m_popup.list.Count == 2)
                {
                    offsetX =-(collider.size.x + interval) / 2.0f;
                }
                else if (m_popup.list.Count >= 3)
                {
                    offsetX = -(collider.size.x + interval);
                }
            }

			// Only x is set; the prefab's y is kept and z is set to 0.
			goPopup.transform.localPosition = new Vector3(offsetX, goPopup.transform.localPosition.y, 0);
			offsetX += collider.size.x + interval;
        }
    }

    void Update()
    {
    }
}
