/*
 * Polls pointer input once per frame and turns it into per-button key states.
 * HousingInPutManager's Update samples the mouse position and calls UpdateState with Time.time on
 * one CInptMouse per eMouseButton value. Each tracker reads the touch at the same index and steps
 * through None, Down, Press and Up; it also flags a one-frame long press after one second and a
 * drag after 10 pixels of movement. The manager also holds PickedObjectInfo, the object that the
 * building UI reads and acts on.
 */
using UnityEngine;
using System.Collections;

public class CInputBase 
{ 
	public enum eKeyState
	{ 
		eKey_None, 
		eKey_Down, 
		eKey_Up, 
		eKey_Press, 
	} 
	
	private bool m_bEnable; 
	protected eKeyState m_eKeyState; 
	protected bool m_bPreState; 
	protected bool m_bCurState; 
	protected float m_fLastTime; 
	protected float m_fPressTime; 
	protected bool m_bDelayDown; 
	public CInputBase( bool bEnable ) 
	{ 
		m_bEnable = bEnable; 
		m_eKeyState = eKeyState.eKey_None; 
		m_bPreState = false; 
		m_bCurState = false; 
		m_bDelayDown = false; 
		m_fPressTime = 0.0f; 
		m_fLastTime = 0.0f; 
	} 
	/// <summary>
	/// Setting Enable in either direction clears all press state, so a re-enabled tracker starts
	/// again from None.
	/// </summary>
	public bool Enable 
	{ 
		get{return m_bEnable;} 
		set 
		{ 
			m_bEnable = value; 
			m_bPreState = false; 
			m_bCurState = false; 
			m_bDelayDown = false; 
			m_eKeyState = eKeyState.eKey_None; 
			m_fPressTime = 0.0f; 
		} 
	} 
	public bool IsPressed() 
	{ 
		// Down counts as pressed, so IsPressed is true from the first frame of a press.
		return m_eKeyState == eKeyState.eKey_Down || m_eKeyState == eKeyState.eKey_Press; 
	} 
	public bool IsNone() 
	{ 
		return m_eKeyState == eKeyState.eKey_None; 
	} 
	public bool IsDown() 
	{ 
		return m_eKeyState == eKeyState.eKey_Down; 
	} 
	public bool IsUp() 
	{ 
		return m_eKeyState == eKeyState.eKey_Up; 
	} 
	public bool IsDelayDown() 
	{ 
		return m_bDelayDown; 
	}  
	/// <summary>
	/// Subclasses return false when this does, so a disabled tracker skips sampling input.
	/// </summary>
	public virtual bool UpdateState( float fTime ) 
	{ 
		if( !Enable ) 
		{ 
			return false; 
		} 
		return true; 
	}  
}
public class CInptMouse : CInputBase
{ 
	private eMouseButton m_eButton; 
	private Vector3 m_kDeltaPos; 
	private Vector3 m_kCurPos; 
	private Vector3 m_kPrePos; 
	private float m_fMouseMoveLen; 
	public CInptMouse( eMouseButton eButton, bool bEnable ): 
		base( bEnable ) 
	{ 
		m_eButton = eButton; 
		m_kDeltaPos = Vector3.zero; 
		m_kCurPos = Vector3.zero; 
		m_kPrePos = Vector3.zero; 
	}  
	public Vector3 MousePos 
	{ 
		get{return m_kCurPos;} 
	} 
	Vector3 GetDeltaPos() 
	{ 
		return m_kDeltaPos; 
	} 
	public bool IsDragMoving() 
	{ 
		// Movement is summed in screen pixels since the press began; a total above 10 counts as a
		// drag.
		return m_fMouseMoveLen > 10.0f; 
	} 
	public bool IsDraging() 
	{ 
		return IsPressed() && IsDragMoving(); 
	} 
	public override bool UpdateState( float fTime ) 
	{ 
		if( !base.UpdateState( fTime ) ) 
		{ 
			return false; 
		} 
		// Samples the touch path, then stores fTime so the next call's elapsed time is fTime -
		// m_fLastTime.
		UpdateTouch( fTime ); 
		m_fLastTime = fTime; 
		return true; 
	} 
	void UpdateMouse( float fTime ) 
	{ 
		m_kPrePos = m_kCurPos; 
		m_kCurPos = Input.mousePosition; 
		m_kDeltaPos = m_kCurPos - m_kPrePos; 
		
		m_bPreState = m_bCurState; 
		
		m_bCurState = Input.GetMouseButton((int)m_eButton); 
		if( !m_bPreState ) 
		{ 
			if( m_bCurState ) 
			{ 
				m_eKeyState = eKeyState.eKey_Down; 
				m_fPressTime = 0.0f; 
				m_bDelayDown = false; 
				m_fMouseMoveLen = 0.0f; 
			} 
			else 
			{ 
				m_eKeyState = eKeyState.eKey_None; 
				m_fPressTime = 0.0f; 
				m_bDelayDown = false; 
				m_fMouseMoveLen = 0.0f; 
			} 
		} 
		else 
		{ 
			if( m_bCurState ) 
			{ 
				m_eKeyState = eKeyState.eKey_Press;  
				m_fPressTime += fTime - m_fLastTime;	 
				if( !m_bDelayDown ) 
				{ 
					if( m_fPressTime > 1.0f ) 
					{ 
						m_bDelayDown = true; 
					} 
				} 
				else 
				{ 
					m_bDelayDown = false; 
				} 
				if ( m_kCurPos != m_kPrePos ) 
				{ 
					float fMouseMove = Vector2.Distance( m_kPrePos, m_kCurPos ); 
					m_fMouseMoveLen += fMouseMove; 
				} 
			} 
			else 
			{ 
				m_eKeyState = eKeyState.eKey_Up; 
				m_fPressTime = 0.0f; 
				m_bDelayDown = false; 
			} 
		} 
	} 
	void UpdateTouch( float fTime ) 
	{ 
		m_bPreState = m_bCurState; 
		// The button enum value is used as a touch index. With no touch at that index, the tracker
		// goes to Up for one frame if it was held, and to None with zeroed positions after that.
		if( Input.touchCount <= (int)m_eButton ) 
		{ 
			m_fPressTime = 0f;  
			m_bDelayDown = false; 
			m_kDeltaPos = Vector3.zero; 
			if( m_eKeyState == eKeyState.eKey_Down || m_eKeyState == eKeyState.eKey_Press ) 
			{ 
				m_eKeyState = eKeyState.eKey_Up; 
				m_kPrePos = m_kCurPos; 
				m_bCurState = false; 
				m_bDelayDown = false; 
			} 
			else 
			{ 
				m_eKeyState = eKeyState.eKey_None; 
				m_kPrePos = Vector3.zero; 
				m_kCurPos = Vector3.zero; 
			} 
		} 
		else 
		{ 
			Touch touch = Input.GetTouch( (int)m_eButton ); 
			// The current position is shifted into m_kPrePos before the touch is read, so the
			// distance below measures this frame's movement only.
			m_kDeltaPos = touch.deltaPosition; 
			m_kPrePos = m_kCurPos; 
			m_kCurPos = touch.position; 
			switch( touch.phase ) 
			{ 
			case TouchPhase.Moved: 
			case TouchPhase.Stationary: 
				m_eKeyState = eKeyState.eKey_Press; 
				m_fPressTime += fTime - m_fLastTime; 
				if( !m_bDelayDown ) 
				{ 
					// This fires only on the frame where press time crosses one second: for
					// example, 0.9 s then 1.05 s with a 0.15 s frame gives true, and the else
					// branch clears it on the next frame.
					if( m_fPressTime > 1.0f && m_fPressTime - ( fTime - m_fLastTime ) <= 1.0f ) 
					{ 
						m_bDelayDown = true; 
					} 
				} 
				else 
				{ 
					m_bDelayDown = false; 
				} 
				if ( m_kCurPos != m_kPrePos ) 
				{ 
					// Vector2.Distance drops the z component, so only screen x and y movement is
					// summed.
					float fMouseMove = Vector2.Distance( m_kPrePos, m_kCurPos ); 
					m_fMouseMoveLen += fMouseMove; 
				} 
				break; 
			case TouchPhase.Began: 
				// The guards keep a repeated Began or Ended phase from resetting the counters
				// again.
				if( m_eKeyState != eKeyState.eKey_Down ) 
				{ 
					m_eKeyState = eKeyState.eKey_Down; 
					m_fPressTime = 0.0f; 
					m_bCurState = true; 
					m_fMouseMoveLen = 0.0f; 
					m_bDelayDown = false; 
				} 
				break; 
			case TouchPhase.Ended: 
				if( m_eKeyState != eKeyState.eKey_Up ) 
				{ 
					m_eKeyState = eKeyState.eKey_Up; 
					m_fPressTime = 0.0f; 
					m_bCurState = false; 
					m_bDelayDown = false; 
				} 
				break; 
			default: 
				// Any other phase, such as Canceled, resets the tracker to None with zeroed
				// positions and counters.
				m_eKeyState = eKeyState.eKey_None; 
				m_fPressTime = 0.0f; 
				m_kDeltaPos = Vector3.zero; 
				m_kPrePos = Vector3.zero; 
				m_kCurPos = Vector3.zero; 
				m_bDelayDown = false; 
				m_fMouseMoveLen = 0.0f; 
				break; 
			} 
		} 
	} 
}

public class HousingInPutManager : SingletonInOneScene<HousingInPutManager>
{
	private CInptMouse[] m_mapMouse; 
	private HousingBuildObjectInfo m_PickedObjectInfo = new HousingBuildObjectInfo();

	public bool isActive = true;
	
	private Hashtable m_mapKey = new Hashtable();
	private Vector3 m_kCurInputPos = Vector3.zero; 
	private Vector3 m_kPreInputPos = Vector3.zero; 
	
	public HousingBuildObjectInfo PickedObjectInfo
	{
		get { return m_PickedObjectInfo;}
		set { m_PickedObjectInfo = value;}
	}
	
	public Vector3 MousePos 
	{ 
		get{return m_kCurInputPos;} 
	} 

	public HousingInPutManager()
	{ 
		// Creates one enabled tracker for each button value below eMaxNum.
		m_mapMouse = new CInptMouse[(int)eMouseButton.eMaxNum]; 
		for( eMouseButton m = eMouseButton.eLeft; m < eMouseButton.eMaxNum; ++m ) 
		{ 
			m_mapMouse[(int)m] = new CInptMouse( m, true ); 
		} 
	}
	
	public CInptMouse GetMouse( eMouseButton eCur ) 
	{ 
		// Returns null for out-of-range values instead of throwing.
		if( eCur >= eMouseButton.eMaxNum ) 
		{ 
			return null; 
		} 
		return m_mapMouse[(int)eCur]; 
	}
	
	// Update is called once per frame
	void Update ()
	{ 
		// m_kCurInputPos comes straight from Input.mousePosition and is kept separate from each
		// tracker's touch position.
		m_kPreInputPos = m_kCurInputPos; 
		m_kCurInputPos = Input.mousePosition; 
		UpdateMouseState( Time.time ); 
	} 
	void UpdateMouseState( float fTime ) 
	{ 
		for( int i = 0; i < (int)eMouseButton.eMaxNum; ++i ) 
		{ 
			if( m_mapMouse[i] != null) 
			{ 
				m_mapMouse[i].UpdateState( fTime ); 
			} 
		} 
	} 
}
