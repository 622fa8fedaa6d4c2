/*
 * Drives the main camera for scripted shots. Depending on m_camType it either moves the camera
 * close in front of the actor, returns it to its saved position, swaps to another camera object,
 * or moves it close and then glides it out to the normal follow distance. Entry resolves the
 * actor, and StartTrigger applies the chosen setup after a delay and fires the enter receivers.
 * UpdateTrigger animates the near-to-far glide frame by frame, then EndTrigger waits and calls
 * WhenLeaveTrigger, which restores following for the near-to-far type and fires the leave
 * receivers. The sdGameCamera OldPosition value is how the near, far and leave steps hand the
 * camera's return position to each other.
 */
using UnityEngine;
using System.Collections;

public class eyeCameraTrigger : sdPhysicsTrigger
{
	public enum CAMERA_TYPE
	{
		CAMERA_NEAR,
		CAMERA_FAR,
		CAMERA_NEAR_TO_FAR,
		CAMERA_CHANGE,
	}

	public CAMERA_TYPE m_camType;

	public GameObject m_changeCamera;

	public sdGameActor m_Actor;
	
	GameObject 	m_mainCamera;

	public float m_fStartDelayTime;
	public float m_fEndDelayTime;
	
	// Camera Near To Far
	public float m_fWorkTime = 1f;
	float m_fTime;

	/// <summary>
	/// Per-frame camera movement for the near-to-far glide, together with the basis vectors and the
	/// view matrix used to detect overshoot.
	/// </summary>
	Vector3 m_vDelta;
	Vector3 m_vRight;
	Vector3 m_vUp;
	Vector3 m_vDest;

	/// <summary>
	/// Close-up offset of 6 units forward, rotated by the main character's facing. The camera is
	/// then raised 3 units by the height offset below.
	/// </summary>
	Vector3 m_vNearDefaultFront = new Vector3(0f, 0f, 6f);
	Vector3	m_vNearDefualtHeight = new Vector3(0, 3, 0);
	Matrix4x4 m_matView;
	sdGameCamera m_sdCamera;

	protected override void Awake()
	{
		base.Awake();

		if (null == m_mainCamera)
		{
			m_mainCamera = GameObject.Find ("@MainCamera");
		}
		if (null == m_mainCamera)
		{
			Debug.LogError ("Can't find Camera");
		}
	}

	protected override void Start() {
		if (null == m_mainCamera)
		{
			m_mainCamera = GameObject.Find ("@MainCamera");
		}

		if (null == m_mainCamera)
		{
			Debug.LogError ("Can't find camera");
		}
	}

	public override void OnTriggerEnter(Collider obj)
	{
		if (live == false)
			return;
		
		sdGameActor actor = obj.GetComponent<sdGameActor>();
		if (null != actor && CheckCondition(actor))
		{
			WhenEnterTrigger(actor.gameObject, new int[]{0,0,0,0});
		}
	}
	
	public override void OnTriggerExit(Collider obj)
	{
		if (live == false)
			return;
		
		sdGameActor actor = obj.GetComponent<sdGameActor>();
		if (null != actor && CheckCondition(actor))
		{
			WhenLeaveTrigger(actor.gameObject, new int[]{0,0,0,0});
		}
	}

	public override void OnTriggerHitted(GameObject obj, int[] param)
	{
		base.OnTriggerHitted(obj, param);

		if (live == false)
			return;
	
		WhenEnterTrigger(obj, new int[]{0,0,0,0});
	}

	protected override void WhenEnterTrigger(GameObject obj, int[] param)
	{
		if (mainChar)
		{
			m_Actor = Singleton<sdGlobalDatabase>.Instance.mainChar;
		}

		if (null == m_Actor)
			m_Actor = obj.GetComponent<sdGameActor>();

		if (null == m_Actor)
			Debug.LogError("eyeCameraTrigger - WhenEnterTrigger - Actor is null - name : " + name);

		StartCoroutine(StartTrigger());
	}

	/// <summary>
	/// For the near-to-far type, this puts the camera at OldPosition and resumes following.
	/// StartTrigger set OldPosition to m_vDest, so the camera ends at the glide's target.
	/// </summary>
	protected override void WhenLeaveTrigger(GameObject obj, int[] param)
	{
		if (OnceLife)
			live		= false;

		if(m_camType == eyeCameraTrigger.CAMERA_TYPE.CAMERA_NEAR_TO_FAR)
		{
			sdGameCamera sdCamera = null;
			if(null != m_mainCamera)
				sdCamera = m_mainCamera.GetComponent<sdGameCamera>();

			if (null != sdCamera)
			{
				sdCamera.transform.position 	= sdCamera.OldPosition;
				sdCamera.MainCharFollow			= true;
			}
		}

		Debug.Log("eyeCameraTrigger - WhenLeaveTrigger");

		if (leaveReceivers == null)
			return;

		for (int i=0; i<leaveReceivers.Length; i++)
		{
			if (leaveReceivers[i] != null)
			{
				leaveReceivers[i].OnTriggerHitted(gameObject, iLeaveParams[i].v);
			}
		}
	}

	IEnumerator StartTrigger()
	{
		yield return new WaitForSeconds(m_fStartDelayTime);

		switch(m_camType)
		{
			// Saves the current camera position into OldPosition so that a later CAMERA_FAR can
			// restore it. Facing is taken from the main character, while the position is taken
			// from m_Actor.
			case eyeCameraTrigger.CAMERA_TYPE.CAMERA_NEAR:
				{
					if (null != m_changeCamera)
						m_changeCamera.SetActive(false);

					m_sdCamera = m_mainCamera.GetComponent<sdGameCamera>() as sdGameCamera;
					m_sdCamera.OldPosition = m_sdCamera.transform.position;
					m_sdCamera.MainCharFollow	= false;

					Quaternion qRot = Singleton<sdGlobalDatabase>.Instance.mainChar.transform.rotation;
					Vector3 vRelative = qRot * m_vNearDefaultFront;

					// Turns the camera to face back toward the character. The LookAt below then
					// fixes the exact aim.
					m_sdCamera.transform.localRotation = qRot * Quaternion.AngleAxis(180, Vector3.up);

					Vector3 vPos = m_Actor.transform.position + m_vNearDefualtHeight + vRelative;
					
					m_sdCamera.transform.localPosition = vPos;
					
					Vector3 vLookAt = m_Actor.transform.position;				
					m_sdCamera.transform.LookAt(vLookAt);
				}
		
				break;

			// Undoes CAMERA_NEAR by returning to the saved OldPosition and re-enabling follow.
			case eyeCameraTrigger.CAMERA_TYPE.CAMERA_FAR:
				{
					if (null != m_changeCamera)
						m_changeCamera.SetActive(false);

					m_sdCamera = m_mainCamera.GetComponent<sdGameCamera>() as sdGameCamera;
					m_sdCamera.transform.position = m_sdCamera.OldPosition;
					m_sdCamera.MainCharFollow	= true;
					
					Debug.Log("eyeCameraTrigger - WhenEnterTrigger - Far");
				}
				break;

			// Switches between the two camera objects without touching positions. Neither the
			// leave step nor any other case shown here turns m_mainCamera back on.
			case eyeCameraTrigger.CAMERA_TYPE.CAMERA_CHANGE:
			{
				m_mainCamera.SetActive(false);
				m_changeCamera.SetActive(true);
			}
				break;

			case eyeCameraTrigger.CAMERA_TYPE.CAMERA_NEAR_TO_FAR:
				{
					if (m_changeCamera != null)
						m_changeCamera.SetActive(false);
					
					if (m_mainCamera != null)
					{
						m_sdCamera = m_mainCamera.GetComponent<sdGameCamera>();
						m_sdCamera.MainCharFollow = false;

						Quaternion qRot = Singleton<sdGlobalDatabase>.Instance.mainChar.transform.rotation;
						Vector3 vRelative = qRot * m_vNearDefaultFront;						

						m_sdCamera.transform.localRotation = qRot * Quaternion.AngleAxis(180, Vector3.up);
						
						Vector3 vPos = m_Actor.transform.position + m_vNearDefualtHeight + vRelative;
						
						m_sdCamera.transform.localPosition = vPos;
						
						Vector3 vLookAt = m_Actor.transform.position;				
						m_sdCamera.transform.LookAt(vLookAt);

						// The target is the actor position plus the level's relative camera
						// offset, scaled by the camera's distance rate and zoom values. Storing it
						// in OldPosition is what WhenLeaveTrigger later restores.
						m_vDest = sdGameLevel.instance.cameraRelativeDistance * m_sdCamera.camDistanceRate * m_sdCamera.CurrentZoomIn * m_sdCamera.OrginZommIn + vLookAt;
						m_sdCamera.OldPosition = m_vDest;
						// Step per frame assuming the target frame rate. For example, a distance
						// of 12 with a 1 second work time at 60 fps gives a step of 0.2 per frame.
						m_vDelta = (m_vDest - m_sdCamera.transform.position) / m_fWorkTime / Application.targetFrameRate;

						Vector3 vDeltaNormal = Vector3.Normalize(m_vDelta);
						
						// Builds an orthonormal basis around the glide direction. The right vector
						// is recomputed from the corrected up vector so that all three are
						// perpendicular.
						m_vRight = Vector3.Cross(Vector3.up, vDeltaNormal);
						m_vUp = Vector3.Cross(vDeltaNormal, m_vRight);

						m_vRight = Vector3.Cross(m_vUp, vDeltaNormal);

						Transform trs = gameObject.transform;
						// Rotates this trigger's own transform to face along the glide. Its
						// worldToLocalMatrix then serves as a view frame for the overshoot test.
						trs.LookAt(vDeltaNormal + m_sdCamera.transform.position, m_vUp);

						m_matView = trs.worldToLocalMatrix;
					}
				}
				break;
		}

		if (enterReceivers != null)
		{
			for (int i=0; i<enterReceivers.Length; i++)
			{
				if (enterReceivers[i] != null)
				{
					enterReceivers[i].OnTriggerHitted(gameObject, iEnterParams[i].v);
				}
			}
		}

		m_fTime		= 0f;

		StartCoroutine(UpdateTrigger());
	}
	
	IEnumerator UpdateTrigger()
	{
		// Each frame moves the camera by m_vDelta while keeping it aimed at the actor. It stops
		// when the work time elapses or the next step would pass the target, then snaps to
		// m_vDest.
		if(m_camType == eyeCameraTrigger.CAMERA_TYPE.CAMERA_NEAR_TO_FAR)
		{
			while(m_fTime < m_fWorkTime)
			{
				m_fTime += Time.deltaTime;

				Vector3 vPos = m_vDelta;
				if (null != m_sdCamera)
				{
					vPos = m_sdCamera.transform.position + m_vDelta;
				}

				Vector3 vFront = m_vDest - vPos;
				// While the target is still ahead along the glide direction, this cross product
				// points along local +y. Once the next position passes m_vDest, the front vector
				// flips and the y component becomes negative, which ends the loop.
				Vector3 vUp = Vector3.Cross(vFront, m_vRight);

				vUp = m_matView * vUp;
				if (vUp.y < 0f)
					break;

				if (null != m_sdCamera)
				{
					m_sdCamera.transform.position = m_sdCamera.transform.position + m_vDelta;			
					m_sdCamera.transform.LookAt(m_Actor.transform.position);
				}
				yield return null;
			}

			Debug.Log ("Camera Near To Far Done");
			
			if (null != m_sdCamera)
			{
				m_sdCamera.transform.position = m_vDest;
			}
		}
		StartCoroutine(EndTrigger());
		yield break;
	}
	
	IEnumerator EndTrigger()
	{
		yield return new WaitForSeconds(m_fEndDelayTime);

		if (null != m_Actor)
			WhenLeaveTrigger(m_Actor.gameObject, new int[]{0,0,0,0});
	}
}
