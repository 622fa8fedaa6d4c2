/*
 * Opens the window prefab at m_strPath on click. The first call loads it through sdResourceMgr,
 * and OnLoadWnd instantiates it under NGUIRoot/UICamera; later calls reactivate the cached
 * instance.
 */
using UnityEngine;


public class eyeWndOpen : MonoBehaviour
{
	public string	m_strPath = string.Empty;
	private GameObject	m_wnd;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void OnClick()
	{
		ShowWnd();
	}

	public void ShowWnd()
	{
		if (null == m_wnd)
		{
			ResLoadParams param = new ResLoadParams();

			Singleton<sdResourceMgr>.Instance.LoadResource(m_strPath, this.OnLoadWnd, param);
			
			Debug.Log("Load " + m_strPath);
		}
		else
		{
			m_wnd.SetActive(true);

			Debug.Log("Active " + m_strPath);
		}

	}

	void OnLoadWnd(ResLoadParams param, Object obj)
	{
		// A failed load leaves m_wnd null, so the next click loads again.
		if ( null == obj )
		{
			return;
		}

		m_wnd = Instantiate(obj) as GameObject;

		GameObject uiRoot = GameObject.Find("NGUIRoot/UICamera");
		
		m_wnd.transform.parent = uiRoot.transform;
		m_wnd.transform.localScale = Vector3.one;

		m_wnd.SetActive(true);
	}
}
