/*
 * Keeps this object at the UI-camera position that matches world point m_oriPos as seen by the
 * main camera, plus m_localPos. It updates at Start and every frame and skips both whenever either
 * camera is missing.
 */
using UnityEngine;

public class eye_Transform_WorldToViewport : MonoBehaviour 
{
	public Vector3 m_oriPos = Vector3.zero;
	public Vector3 m_localPos = Vector3.zero;
	public GameObject m_Target;
	// Use this for initialization
	void Start () 
	{
		if( null == Camera.main || null == UICamera.mainCamera )
		{
			return;
		}
		
		Vector3 v0 = Camera.main.WorldToViewportPoint(m_oriPos);
		
		v0 = UICamera.mainCamera.ViewportToWorldPoint(v0);
	       	
		// The depth is fixed at -1 before the offset is added, so m_localPos.z shifts it relative
		// to -1.
		transform.position = new Vector3(v0.x, v0.y, -1) + m_localPos;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( null == Camera.main || null == UICamera.mainCamera )
		{
			return;
		}
		Vector3 v0 = Camera.main.WorldToViewportPoint(m_oriPos);
		
		v0 = UICamera.mainCamera.ViewportToWorldPoint(v0);
		
		transform.position = new Vector3(v0.x, v0.y, -1) + m_localPos;
	}
}
