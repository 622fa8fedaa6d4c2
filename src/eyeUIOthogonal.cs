/*
 * Each frame, turns the object to face the main camera. Atan2 of the x/z offset gives a yaw and
 * Atan2 of the y/z offset gives a pitch, and both are converted to degrees.
 */
using UnityEngine;

public class eyeUIOthogonal : MonoBehaviour {
	
	private Transform m_transform;
	private Transform cam_transform;
	private sdGameCamera m_camera;
	private Ray m_ray;
	
	// Use this for initialization
	void Start () {
		m_transform = transform;
		m_camera = sdGameLevel.instance.mainCamera;
		
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
		if(Camera.main == null)
		{
			return;
		}
		
		float pointRotationX;
		float pointRotationY;

		pointRotationX = Mathf.Atan2(Camera.main.transform.position.x - m_transform.position.x, Camera.main.transform.position.z - m_transform.position.z);
		pointRotationY = Mathf.Atan2(Camera.main.transform.position.y - m_transform.position.y, Camera.main.transform.position.z - m_transform.position.z);
		
		// Acos(-1) is pi, used for the radian-to-degree conversion.
		float pi = Mathf.Acos(-1.0f);
		// The 180 subtraction flips the yaw. A camera straight along +z gives Atan2 = 0 and a yaw
		// of -180.
		pointRotationX = pointRotationX / pi * 180 - 180;
		pointRotationY = -pointRotationY/ pi * 180;
			
		// Yaw about Y is applied first, then pitch about the world X axis.
		m_transform.rotation = Quaternion.AngleAxis(pointRotationY,new Vector3(1,0,0)) * Quaternion.AngleAxis(pointRotationX,new Vector3(0,1,0));
	}
}
