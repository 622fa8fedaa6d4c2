using UnityEngine;

public class NameRotate : MonoBehaviour {

	private Transform m_transform;                // 이 게임 오브젝트의 트랜스폼 컴포넌트
	private Transform cam_transform;
	private sdGameCamera m_camera;
	private Ray m_ray;


	
	// Use this for initialization
	void Start () {
		
		// 텍스트 게임 오브젝트로부터 트랜스폼 컴포넌트를 할당받음
		m_transform = this.transform;

		// 현재 게임 레벨의 메인 카메라를 얻어냄
		m_camera = sdGameLevel.instance.mainCamera;
	}
	
	// Update is called once per frame
	void Update () {
		if(m_camera==null)
		{
			return;
		}
		// 해당 오브젝트가 카메라를 바라보게 하기 위해 알파 및 감마 값 획득
		float alpha = Mathf.Atan2(m_camera.transform.position.x - m_transform.position.x, m_camera.transform.position.z - m_transform.position.z);
		float gamma = Mathf.Atan2(m_camera.transform.position.y - m_transform.position.y, m_camera.transform.position.z - m_transform.position.z);
		
		float pi = Mathf.Acos(-1);
		alpha = alpha / pi * 180 - 180;
		gamma = -gamma / pi * 180;
		
		// Yaw about y is applied first, then pitch about world x.
		m_transform.rotation = (Quaternion.AngleAxis(gamma, new Vector3(1,0,0)) * Quaternion.AngleAxis(alpha, new Vector3(0,1,0)));
	}
	

}
