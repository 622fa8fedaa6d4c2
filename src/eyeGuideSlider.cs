/*
 * Tutorial swipe prompt that times a drag over its listener. When the drag lasts between two
 * localized time bounds, it calls DoRoll on the finger-gesture object with the drag direction,
 * fires the configured delegate and hides itself.
 */
using UnityEngine;
using System.Globalization;

public class eyeGuideSlider : MonoBehaviour {

	public UISlider m_uiSlider;
	public UIEventListener m_uiListener;
	public EventDelegate m_eventDelegate;
	public float m_fStartTime = 0.3f;
	public float m_fEndTime = 0.8f;
	
	float m_fTime;
	Vector2 m_vDir;
	Vector2 m_vStart;
	Vector2 m_vEnd;
	void Start () {
		m_uiListener.onDragStart = OnDragSlideStart;
		m_uiListener.onDrag = OnDragSlide;
		m_uiListener.onDragEnd = OnDragSlideFinish;
		// The inspector defaults are replaced by localized numbers, parsed with the invariant
		// culture so a decimal point reads the same in every locale.
		m_fStartTime = float.Parse(EyeLocale.GetLocalText("6520"), CultureInfo.InvariantCulture);
		m_fEndTime = float.Parse(EyeLocale.GetLocalText("6521"), CultureInfo.InvariantCulture);
	}

	void Update () {
	
	}

	public void OnChange()
	{
	}

	public void OnDragSlideStart(GameObject go)
	{
		m_fTime = 0;
		Debug.Log("drag start");
		if(Input.GetMouseButton(0))
		{
			m_vStart = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		}
	}

	public void OnDragSlide(GameObject go, Vector2 delta)
	{
		// Frame time is added only on frames where a drag event arrives.
		m_fTime += Time.deltaTime;
	}

	public void OnDragSlideFinish(GameObject go)
	{
		// Example: with bounds 0.3 and 0.8, a 0.5 s drag triggers. A drag of 0.2 or 0.9 s is
		// ignored and the slider stays open.
		if(m_fTime> m_fStartTime && m_fTime < m_fEndTime)
		{
			if(Input.GetMouseButtonUp(0))
			{
				m_vEnd = new Vector3(Input.mousePosition.x, Input.mousePosition.y);
			}
			// Normalizing keeps only the direction, e.g. a (300, 0) drag becomes (1, 0).
			m_vDir = m_vEnd - m_vStart;
			m_vDir.Normalize();
			
			FingerGesturesInitializer instance = Singleton<sdGlobalDatabase>.Instance.mFingerObject.GetComponent<FingerGesturesInitializer>();
			instance.DoRoll(m_vDir);
			m_eventDelegate.Execute();
			Debug.Log("drag end - start Time : " + m_fStartTime +"\tend Time : "+ m_fEndTime + "\ttime : " + m_fTime 
			          + "\tdir : " + m_vDir);
			Close();
		}
	}
	public void Show()
	{
		gameObject.SetActive(true);
	}
	public void Close()
	{
		gameObject.SetActive(false);
	}
}
