using UnityEngine;

/// <summary>
/// The touch input of the town and the fight: holds the main character's FingerControl and the
/// on-screen joystick.
/// </summary>
public class FingerGesturesInitializer : MonoBehaviour
{
	public GameObject m_joyStick;

	private static FingerGesturesInitializer s_instance;
	private FingerControl m_charFingerControl = new FingerControl();
	private Vector3 m_joyStickPos;

	public static FingerGesturesInitializer Instance
	{
		get { return s_instance; }
	}

	public FingerControl CharFingerControl
	{
		get { return m_charFingerControl; }
	}

	void Awake()
	{
		s_instance = this;
		if (m_joyStick != null)
		{
			m_joyStickPos = m_joyStick.transform.localPosition;
		}
	}

	void OnDestroy()
	{
		if (s_instance == this)
		{
			s_instance = null;
		}
	}

	/// <summary>
	/// Lets go of the finger: the joystick goes back to its place and the character stops.
	/// </summary>
	public void Clear()
	{
		InitializePos_JoyStick();
		if (m_charFingerControl.Actor != null)
		{
			m_charFingerControl.Actor.OnActionStopMove();
		}
	}

	public void InitializePos_JoyStick()
	{
		if (m_joyStick != null)
		{
			m_joyStick.transform.localPosition = m_joyStickPos;
		}
	}

	/// <summary>
	/// bTouch turns the touch input itself on or off along with the joystick's visibility.
	/// </summary>
	public void Show_JoyStick(bool bShow = true, bool bTouch = true)
	{
		if (m_joyStick != null)
		{
			m_joyStick.SetActive(bShow);
		}
		enabled = bTouch;
	}

	private RollState m_rollState = new RollState();

	/// <summary>
	/// A swipe rolls the main character the way it went on the screen.
	/// </summary>
	public void DoRoll(Vector3 vDir)
	{
		if (m_charFingerControl.Actor == null)
		{
			return;
		}
		m_rollState.vDir = new Vector3(vDir.x, 0f, vDir.y).normalized;
		m_rollState.Active(true, m_charFingerControl);
	}
}
