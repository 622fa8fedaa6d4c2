// Stands in for the Unity engine: input devices (no key or touch is ever pressed; the mouse button only as the start swipes).
namespace UnityEngine
{
	public class Input
	{
		static Vector3 s_mousePosition;
		static int s_downFrame = -1;
		static int s_upFrame = -1;

		public static Vector3 mousePosition { get { return s_mousePosition; } }
		public static int touchCount { get { return 0; } }
		public static bool anyKeyDown { get { return false; } }

		/// <summary>
		/// Always false in this stub, unlike Unity, which reports the key's real state; GetKeyDown
		/// and GetKeyUp are fixed the same way.
		/// </summary>
		public static bool GetKey(KeyCode key)
		{
			return false;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return false;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return false;
		}

		public static bool GetMouseButton(int button)
		{
			// Unlike Unity, which reads the real mouse, only button 0 can be held here: from a
			// Press with down until a later Press with up.
			return button == 0 && s_downFrame > s_upFrame;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && s_downFrame == Time.frameCount;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && s_upFrame == Time.frameCount;
		}

		/// <summary>
		/// Presses or lifts the left button at the position from the next frame on.
		/// </summary>
		internal static void Press(Vector3 position, bool down)
		{
			s_mousePosition = position;
			if (down)
			{
				s_downFrame = Time.frameCount + 1;
			}
			else
			{
				s_upFrame = Time.frameCount + 1;
			}
		}

		public static Touch GetTouch(int index)
		{
			return new Touch();
		}
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		Space = 32,
		Minus = 45,
		Alpha0 = 48,
		Alpha1 = 49,
		Alpha2 = 50,
		Alpha3 = 51,
		Alpha4 = 52,
		Alpha5 = 53,
		Alpha6 = 54,
		Alpha7 = 55,
		Alpha8 = 56,
		Alpha9 = 57,
		Equals = 61,
		G = 103,
		L = 108,
		Q = 113,
		Keypad0 = 256,
		Keypad1 = 257,
		Keypad2 = 258,
		Keypad3 = 259,
		Keypad4 = 260,
		Keypad5 = 261,
		Keypad6 = 262,
		Keypad7 = 263,
		Keypad8 = 264,
		Keypad9 = 265,
		KeypadPeriod = 266,
		KeypadMinus = 269,
		KeypadPlus = 270,
		UpArrow = 273,
		DownArrow = 274,
		RightShift = 303
	}
}
