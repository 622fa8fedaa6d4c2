/*
 * Shows a small loading window under the UI camera and keeps its spinner and timeout running each
 * frame. ActiveSmallLoadingUI creates the window on first use; the spinner appears two seconds
 * after the window opens, and the window closes by itself after fMaxTime. Hiding is ignored while
 * EyeGlobal.lockEventForMovingReward is set.
 */
using UnityEngine;

public class sdUILoading : MonoBehaviour
{
	public static GameObject m_wnd = null;
	private static GameObject m_spRotate;
	private static float m_RotateShowTime = 0;
	private static float m_fStartTime =0f;
	private static float m_fMaxTime = 0f;

	public static bool m_bLoaded;

	// Use this for initialization
	void Awake()
	{
	}

	// Update is called once per frame
	void Update()
	{
		// The spinner is revealed once the delay set at activation has passed, and the zero reset
		// makes this happen only once per opening.
		if (m_RotateShowTime > 0 && Time.realtimeSinceStartup > m_RotateShowTime)
		{
			m_RotateShowTime = 0;
			if (m_spRotate != null)
			{
				m_spRotate.gameObject.SetActive(true);
			}
		}

		if (m_wnd != null && m_wnd.activeSelf && m_spRotate != null && m_spRotate.activeSelf)
		{
			// One full turn per second, scaled by frame time.
			m_spRotate.gameObject.transform.Rotate(0, 0, -360 * Time.deltaTime);
		}

		// A timeout of 0.1 or less disables the automatic close.
		if( m_fMaxTime > 0.1f &&((Time.realtimeSinceStartup - m_fStartTime) > m_fMaxTime))
			ActiveSmallLoadingUI(false);
	}

	public static void Init()
	{
		Object sampleObject = Singleton<sdResourceMgr>.Instance.Load("Loading/LoadingWnd");
		if (sampleObject == null)
		{
			Debug.Log("ShowUILoadingWait error");
			return;
		}

		m_wnd = Instantiate(sampleObject) as GameObject;
		m_wnd.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
		m_wnd.transform.localScale = Vector3.one;
		m_wnd.transform.localPosition = Vector3.zero;

		// The spinner is found through the instance's clone name rather than through m_wnd.
		GameObject ggg = GameObject.Find("LoadingWnd(Clone)");
		m_spRotate = ggg.transform.FindChild("maskpanel/rotate").gameObject;
	}

	public static bool IsSmallLoadingUIActive()
	{
		return m_wnd != null && m_wnd.activeSelf;
	}

	public static void ActiveSmallLoadingUI(bool _isActive, float fMaxTime = 10.0f)
	{
		EyeUtil.LogWarning("----- ActiveSmallLoadingUI = " + _isActive);
		if( m_wnd == null ) {
			Init();
		}
		if(_isActive == false)
		{
			if(EyeGlobal.lockEventForMovingReward)
				return;
		}

		if (_isActive == true)
		{
			m_bLoaded = true;
			m_fMaxTime = fMaxTime;
			if( m_fMaxTime > 0.1f )
				m_fStartTime = Time.realtimeSinceStartup;
			// Re-activating an open window only refreshes the timeout; it does not restart the
			// spinner delay.
			if (m_wnd.activeSelf == false)
			{
				m_wnd.SetActive(true);
				m_RotateShowTime = Time.realtimeSinceStartup + 2;
				m_spRotate.gameObject.SetActive(false);
			}
		}
		else
		{
			m_bLoaded = false;
			m_wnd.SetActive(false);
			m_RotateShowTime = 0;
			m_fMaxTime = 0;
			m_fStartTime = 0;
		}
	}
}
