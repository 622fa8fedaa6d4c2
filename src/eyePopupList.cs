/*
 * Lays out a vertical stack of popup items that slide out from a shared origin and back. Start
 * measures the first item's sprites for the largest width and height. It then sets each item's
 * TweenPosition to run from zero to a point one item-height below the previous item's target. Show
 * and Hide play those tweens forward or in reverse. GetSampleItemObject finds a child named "item"
 * on first use and keeps it.
 */
using UnityEngine;
using System.Collections.Generic;

public class eyePopupList : MonoBehaviour {

    /// <summary>
    /// Largest sprite height on the first item, used as the vertical step between items; the width
    /// is measured but not used for layout.
    /// </summary>
    float					m_fHeight = 0f;
    float					m_fWidth = 0f;

	public GameObject m_sampleItem = null;
	
	public List<GameObject>	m_popupList = new List<GameObject>();

	// Use this for initialization
	void Start () {
		// Only the first item is measured, so its size sets the step for every item; with an empty
		// list both sizes stay 0.
		if( m_popupList.Count > 0 ) {
            // Passing true also picks up sprites on inactive children.
            UISprite[] childSprites = m_popupList[0].transform.GetComponentsInChildren<UISprite>(true);
            for (int i = 0; i < childSprites.Length; i++)
            {
                if (m_fWidth < childSprites[i].width)
                {
                    m_fWidth = childSprites[i].width;
                }
                if (m_fHeight < childSprites[i].height)
                {
                    m_fHeight = childSprites[i].height;
                }
            }

            childSprites = m_popupList[0].GetComponents<UISprite>();
            for (int i = 0; i < childSprites.Length; i++)
            {
                if (m_fWidth < childSprites[i].width)
                {
                    m_fWidth = childSprites[i].width;
                }
                if (m_fHeight < childSprites[i].height)
                {
                    m_fHeight = childSprites[i].height;
                }
            }
		}	
		Vector3 nextPos = Vector3.zero;
		for (int listIdx = 0; listIdx < m_popupList.Count; listIdx++) {
            // The step is taken before assigning, so the first item ends below the origin rather
            // than on it: with height 40, targets are y = -40, -80, -120.
            nextPos.y -= m_fHeight;
			// Every item needs a TweenPosition; otherwise GetComponent returns null and the next
			// line throws.
			TweenPosition tp = m_popupList[listIdx].GetComponent<TweenPosition>();
			// from : Zero, to : (0, -m_fHeight, 0), ... (m_fHeight = height * item)
			tp.from = Vector3.zero;
			tp.to = nextPos;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void Show () {
		for (int listIdx = 0; listIdx < m_popupList.Count; listIdx++) {
            // Items are activated first so the tween runs on a visible object.
            m_popupList[listIdx].SetActive(true);
			TweenPosition tp = m_popupList[listIdx].GetComponent<TweenPosition>();
            tp.PlayForward();
		}
	}
	
	public void Hide () {
		for (int listIdx = 0; listIdx < m_popupList.Count; listIdx++) {
            m_popupList[listIdx].SetActive(true);
			TweenPosition tp = m_popupList[listIdx].GetComponent<TweenPosition>();
			// Reverse plays back toward the from value, zero, collapsing the stack.
			tp.PlayReverse();
		}
	}
	
	public GameObject GetSampleItemObject () {
		if (null == m_sampleItem) {
            m_sampleItem = transform.FindChild("item").gameObject;
		}
		return m_sampleItem;
	}
}
