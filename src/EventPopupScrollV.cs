/*
 * Vertical layout for an event popup. ApplyPopup loads the vertical item prefab after the base
 * class stores the popup. LoadPrefab then creates one EventPopupScrollItem for each list entry
 * under m_parentItem and stacks them top to bottom, 30 units apart.
 */
using UnityEngine;

public class EventPopupScrollV : EventPopupBase
{
    void Start()
    {


    }

	public override void ApplyPopup(WWWPopup _popup, UITexture _backgroundTexture, PopupFinishDelegate _popupFinishCloseDelegate)
    {
		base.ApplyPopup(_popup, _backgroundTexture, _popupFinishCloseDelegate);

        ResLoadParams param = new ResLoadParams();
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(UIPopupWWWManager.Instance.stringPopupItemScrollV_PrefabName, LoadPrefab, param);
    }

    /// <summary>
    /// Same as the horizontal layout but along y: one item sits at y 0, two start half a step up,
    /// and three or more one step up. With a 200-high collider a step is 230, so three items sit at
    /// 230, 0 and -230.
    /// </summary>
    public void LoadPrefab(ResLoadParams param, Object obj)
    {
        float offsetY = 0.0f;
        bool isFirst = true;
        float interval = 30;

        if (m_popup == null)
        {
            Debug.LogWarning("EventPopupScrollV LoadPrefab m_popup is null");
            return;
        }

        if (this == null)
        {
            Debug.LogWarning("EventPopupScrollV LoadPrefab this is null");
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

            // The step height comes from the item's BoxCollider, which ApplyPopupItem may have
            // sized to its texture.
            BoxCollider collider = goPopup.GetComponent<BoxCollider>();
            if (isFirst)
            {
                isFirst = false;
                if (m_popup.list.Count == 2)
                {
                    offsetY = (collider.size.y + interval) / 2.0f;
                }
                else if (m_popup.list.Count >= 3)
                {
                    offsetY = collider.size.y + interval;
                }
            }

			// Only y is set; the prefab's x is kept and z is set to 0.
			goPopup.transform.localPosition = new Vector3(goPopup.transform.localPosition.x, offsetY, 0);
			offsetY -= collider.size.y + interval;
        }
    }

    void Update()
    {

    }
}
