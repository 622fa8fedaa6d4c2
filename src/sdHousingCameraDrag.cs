/*
 * Turns housing-scene pointer input into camera control. Update polls each button from the scene's
 * HousingInPutManager and routes presses, drags and releases to handlers that keep per-button
 * capture flags and previous and current positions. A captured right drag rotates the
 * HousingCamPoint object and, off the Windows editor, also pinch-zooms. A middle drag zooms in the
 * editor. A left drag pans the main camera inside a bounding rectangle and moves the background
 * camera the other way. Zooming keeps both orthographic cameras at the same size.
 */
using UnityEngine;

public class sdHousingCameraDrag : MonoBehaviour
{
	public static GameObject moveObject=null;

	private GameObject rotObject;
	private Camera mainCam;
	private Camera bgCam;
	private GameObject localCam;

	private float zoomMin=3;
	private float zoomMax=10;
	private float rotMax=90;
	private float rotMin;
	private float speed=1;
	
	/// <summary>
	/// Limits for the main camera's local x and y: Rect(-20,-20,40,40) allows -20 to 20 on each
	/// axis.
	/// </summary>
	private Rect m_kWorldRect = new Rect(-20, -20, 40, 40);
	protected bool[] m_bCapture = new bool[(int)eMouseButton.Max];
	
	/// <summary>
	/// Per-button previous and current drag positions, indexed by (int)eMouseButton.
	/// </summary>
	private Vector2[] m_kPrePos = new Vector2[3];
	private Vector2[] m_kCurPos = new Vector2[3];

	private Touch touchZero;
	private Touch touchOne;
	private float prevTouchDeltaMag;
	private float touchDeltaMag;
	private Vector3 mousePos = Vector3.zero;
	private float m_fScreenScale = 1;
	private CInptMouse mouse;

	public void Awake(  )
	{
		GameObject tMainCam = GameObject.Find("@MainCamera");
		if( tMainCam )
		{
			mainCam = tMainCam.GetComponent<Camera>();
		}
		
		tMainCam = GameObject.Find("@BGCamera");
		if( tMainCam )
		{
			bgCam = tMainCam.GetComponent<Camera>();
		}

		rotObject=GameObject.Find ("HousingCamPoint");
		localCam=GameObject.Find ("MainLocalCam");

	}
	
	public void OnEnable(  )
	{
		// Clearing captures on enable and disable keeps a press that was never released from
		// driving a drag later.
		for( int i=0;i<(int)eMouseButton.Max;i++ )
		{
			m_bCapture[i] = false;
		}
	}
	public void OnDisable(  )
	{
		for( int i=0;i<(int)eMouseButton.Max;i++ )
		{
			m_bCapture[i] = false;
		}
	}

	float SignedAngle(Vector2 posFrom, Vector2 posTo) {
		// f is the 2D cross product, so atan2(cross, dot) gives the signed radians from posFrom to
		// posTo, positive counterclockwise; (1,0) to (0,1) gives +π/2.
		float f = posFrom.x * posTo.y - posFrom.y * posTo.x;
		return Mathf.Atan2(f, Vector2.Dot(posFrom, posTo));
	}

	float SignedAngularGap(Vector2 curPos1, Vector2 curPos2, Vector2 startPos1, Vector2 startPos2) {
		// Compares the direction of the line between the two points now with its direction at the
		// previous step, and returns the turn in degrees.
		Vector2 v1 = (curPos1-curPos2).normalized;
		Vector2 v2 = (startPos1-startPos2).normalized;
		float f = SignedAngle(v2, v1);
		return f * Mathf.Rad2Deg;
	}

	float ComputeGapDelta(Vector2 curPos1, Vector2 curPos2, Vector2 startPos1, Vector2 startPos2) {
		Vector2 curDelta = curPos1-curPos2;
		Vector2 startDelta = startPos1-startPos2;
		
		// Positive when the points have moved apart, negative when they have come closer.
		return curDelta.magnitude - startDelta.magnitude;
	}

	void OnMouseMove(Vector2 pos)
	{
	}
	void OnMouseDrag( eMouseButton e , Vector2 pos)
	{
		// Shifts the last position into previous before storing the new one, so each call sees
		// only the movement since the last drag event.
		m_kPrePos[(int)e] = m_kCurPos[(int)e];
		m_kCurPos[(int)e] = pos;
		
		// Previous minus current, so it points opposite to the pointer's motion.
		Vector2 vDelta = m_kPrePos[(int)e] - m_kCurPos[(int)e];

		// Right capture takes priority over middle, and both take priority over left panning, so
		// left drags do nothing while right or middle is held.
		if(m_bCapture[(int)eMouseButton.eRight]) {
		
			if(e == eMouseButton.eRight) {
				if(UnityEngine.Application.platform == RuntimePlatform.WindowsEditor) {
					// In the editor there is no second touch, so the left slot is pinned at screen
					// center and the right cursor twists around it.
					m_kCurPos[(int)eMouseButton.eLeft] = new Vector2(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2);
					m_kPrePos[(int)eMouseButton.eLeft] = new Vector2(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2);
				}
				float angularGap = SignedAngularGap(m_kCurPos[(int)eMouseButton.eLeft], m_kCurPos[(int)e], m_kPrePos[(int)eMouseButton.eLeft], m_kPrePos[(int)e]);
				// Divided by 4, so a quarter-turn twist of 90 degrees yaws the camera point by
				// 22.5 degrees.
				SetMainCamRot(angularGap/4
				              );
				if(UnityEngine.Application.platform != RuntimePlatform.WindowsEditor) {
					// With a real second touch, a change in finger spacing also zooms; spreading
					// the fingers 100 pixels cuts the orthographic size by 0.2.
					float gapDelta = ComputeGapDelta(m_kCurPos[(int)eMouseButton.eLeft], m_kCurPos[(int)e], m_kPrePos[(int)eMouseButton.eLeft], m_kPrePos[(int)e]);
					SetMainCamZoom(gapDelta * 0.002f);
				}
			}
		} else if(m_bCapture[(int)eMouseButton.eMiddle]) {
			if(e == eMouseButton.eMiddle) {
				if(UnityEngine.Application.platform == RuntimePlatform.WindowsEditor) {
					m_kCurPos[(int)eMouseButton.eLeft] = new Vector2(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2);
					m_kPrePos[(int)eMouseButton.eLeft] = new Vector2(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2);
					// Moving the cursor 20 pixels farther from screen center shrinks the
					// orthographic size by 5.
					float gapDelta = ComputeGapDelta(m_kCurPos[(int)eMouseButton.eLeft], m_kCurPos[(int)e], m_kPrePos[(int)eMouseButton.eLeft], m_kPrePos[(int)e]);
					SetMainCamZoom(gapDelta/4
					               );
				}
			}

		} else if(e == eMouseButton.eLeft){
			if(m_bCapture[(int)e])
			{
				if( SingletonInOneScene<HousingInPutManager>.Instance.isActive )
				{
					if(mainCam) {
						// Dragging right 100 pixels gives vDelta.x of -100, so the main camera
						// moves -1 on x and is then clamped, while the background camera moves +2.
						mainCam.transform.localPosition = new Vector3(mainCam.transform.localPosition.x + ((vDelta.x) * 0.01f),
						                                              mainCam.transform.localPosition.y + ((vDelta.y) * 0.01f),
						                                              mainCam.transform.localPosition.z);

					}
					CheckLimitCameraPos();

					if(bgCam) {
						bgCam.transform.localPosition = new Vector3(bgCam.transform.localPosition.x - ((vDelta.x) * 0.02f),
						                                            bgCam.transform.localPosition.y - ((vDelta.y) * 0.02f),
						                                            bgCam.transform.localPosition.z);

					}
				}
			}
		}
	}
	void SetMainCamZoom(float z)
	{
		if( mainCam == null )
			return;
		
		float zoom = mainCam.orthographicSize;
		// Subtracts z, so a positive z zooms in; a result outside zoomMin to zoomMax is snapped to
		// that bound instead of being applied.
		zoom -= z;
		
		if( zoom < zoomMin )
		{
			mainCam.orthographicSize = zoomMin;
		}
		else if( zoom > zoomMax )
		{
			mainCam.orthographicSize = zoomMax;
		}
		else
		{
			mainCam.orthographicSize -= z;
		}
		// Keeps the background camera's size matched to the main camera.
		if( bgCam )
			bgCam.orthographicSize = mainCam.orthographicSize;
		
		
		
	}

	void SetMainCamRot(float x)
	{
		if( rotObject == null )
			return;

		// eulerAngles.y lies in 0 to 360 and rotMin defaults to 0, so a step is refused whenever
		// it would take y outside 0 to 90; the whole step is dropped rather than cut short.
		float rot = rotObject.transform.rotation.eulerAngles.y + x;

		if(rot > rotMax || rot < rotMin) {
			return;
		}
	
		rotObject.transform.Rotate(0,x,0,Space.World);


	}
	void CheckLimitCameraPos()
	{		
		if( mainCam == null )
			return;
		Vector3 kCamLocalPos = mainCam.transform.localPosition;
		
		// Clamps x and y independently and leaves z alone.
		if( kCamLocalPos.x < m_kWorldRect.xMin )
		{
			kCamLocalPos.x = m_kWorldRect.xMin;
		}
		else if( kCamLocalPos.x > m_kWorldRect.xMax )
		{
			kCamLocalPos.x = m_kWorldRect.xMax;
		}

		if( kCamLocalPos.y < m_kWorldRect.yMin )
		{
			kCamLocalPos.y = m_kWorldRect.yMin;
		}
		else if( kCamLocalPos.y > m_kWorldRect.yMax )
		{
			kCamLocalPos.y = m_kWorldRect.yMax;
		}
		
		mainCam.transform.localPosition = kCamLocalPos;
	}
	
	public void OnMouseDownEvent(eMouseButton e , Vector2 pos)
	{
		m_bCapture[(int)e] = true;
		
		// Seeding previous and current with the press point makes the first drag's delta start
		// from where the press began.
		m_kCurPos[(int)e] = pos;
		m_kPrePos[(int)e] = pos;
	}
	public void OnMouseUp(eMouseButton e , Vector2 pos , bool bDrag = true)
	{
		if( m_bCapture[(int)e] )
		{
			m_bCapture[(int)e] = false;
		}
	}

	public void Update()
	{
		if( mainCam == null )
			return;
		
		for(eMouseButton e = eMouseButton.eLeft; (int)e < (int)eMouseButton.Max; e++) {
			mouse = SingletonInOneScene<HousingInPutManager>.Instance.GetMouse(e);
			if(mouse == null)
				continue;
			// m_fScreenScale is 1 here, so positions pass through unchanged.
			mousePos = mouse.MousePos / m_fScreenScale;
			// Down, drag and up are checked in that order, so a press and its release in the same
			// frame still capture and then clear.
			if(mouse.IsDown())
			{
				OnMouseDownEvent(e , mousePos );
			}
			if( mouse.IsDraging() )
			{
				OnMouseDrag(e , mousePos );
			}
			if(mouse.IsUp())
			{
				OnMouseUp(e , mousePos ,  true );
			}
			
			if( mouse.IsDelayDown() )
			{
			}
		}

		
	}
}
