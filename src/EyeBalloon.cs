/*
 * Shows a line of text on a UI label, keeps it over a parent object's on-screen position each
 * frame and destroys its own GameObject after the given duration.
 */
using UnityEngine;

public class EyeBalloon : MonoBehaviour 
{

	public	string				m_talk;
	public	GameObject			m_parent;
	public	UILabel				m_label;
	public	float				m_startTime;
	public	float				m_hegiht = -10.0f;

	private	float				m_dieTime;
	private Camera				MainCamera;
	private Camera				UICamera;

	// Use this for initialization
	void Start ()
	{
		MainCamera = GameObject.Find ("@MainCamera").gameObject.GetComponent<Camera> ();
		UICamera = GameObject.Find ("UICamera").gameObject.GetComponent<Camera> ();
	}
	
	public void Init( GameObject parent, string talk, float durationTime, float height = 10.0f)
	{
		m_parent = parent;
		m_talk = talk;
		m_dieTime = durationTime;
		m_hegiht = height;
		m_label.text = m_talk;

		// Invoke calls the method by its name string, so renaming Destroy below stops the balloon
		// from removing itself.
		Invoke ( "Destroy" , durationTime );
	}

	// Update is called once per frame
	void Update () 
	{
		if (MainCamera != null && UICamera != null)
		{
			// Projects the parent position through the main camera to screen space, then back
			// through the UI camera; zeroing z keeps the label on the UI plane.
			Vector3 localPos2 = MainCamera.WorldToScreenPoint(m_parent.transform.localPosition);
			Vector3 uiPos = UICamera.ScreenToWorldPoint(localPos2);
			uiPos.z = 0.0f;
			
			gameObject.transform.position = uiPos;
		}
	}

	void Destroy()
	{
		Object.Destroy ( this.gameObject );
	}
}
