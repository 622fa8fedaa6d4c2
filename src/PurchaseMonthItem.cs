/*
 * Polls every 0.6 seconds until every button in the given list is inactive in the hierarchy, then
 * calls EyeSDK.Purchase with the stored key and false, and stops.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class PurchaseMonthItem : MonoBehaviour {

	public PurchaseMonthItem instance;
	public bool m_isDesctivedButtons;
	public int m_btnCount;
	public List<GameObject> m_bts = new List<GameObject>();
	public string m_key = string.Empty;

	void Awake()
	{
		instance = this;
	}

	public void Purchase(string key, object obj)
	{
		m_bts = obj as List<GameObject>;
		m_key = key;

		StartCoroutine("CheckShowButton");
	}

	IEnumerator CheckShowButton()
	{
		bool isPlay = true;

		while(isPlay)
		{
			m_btnCount = 0;

			if(m_bts.Count > 0 && !m_isDesctivedButtons)
			{
				for(int i = 0; i < m_bts.Count; ++i)
				{
					if(!m_bts[i].activeInHierarchy)
					{
						m_btnCount = m_btnCount + 1;
					}
				}
			}

			yield return new WaitForSeconds(0.6f);

			// An empty list matches at once, and while m_isDesctivedButtons is set the count stays
			// 0, so only an empty list ends the loop.
			if(m_btnCount == m_bts.Count)
			{
				EyeSDK.Purchase(m_key, false);

				isPlay = false;
			}
		}
	}
}
