// Stands in for the Unity engine: the immediate-mode GUI (nothing is drawn, nothing is pressed).
namespace UnityEngine
{
	public class GUI
	{
		public delegate void WindowFunction(int id);

		public static Color color = Color.white;

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			// Always false in this stub; Unity returns true on the frame the button is clicked.
			return false;
		}

		public static bool Button(Rect position, string text)
		{
			return false;
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
		}

		public static void Label(Rect position, string text)
		{
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			return text;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			// func is never called here, so nothing inside the window runs; Unity calls it to draw
			// the window's contents.
			return clientRect;
		}

		public static void DragWindow()
		{
		}
	}

	public class GUILayout
	{
		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption();
		}

		public static GUILayoutOption Height(float height)
		{
			return new GUILayoutOption();
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
		{
			return scrollPosition;
		}

		public static void EndScrollView()
		{
		}

		public static void Label(string text, params GUILayoutOption[] options)
		{
		}

		public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
		{
			return value;
		}
	}

	public sealed class GUILayoutOption
	{
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
		public int fontSize;

		public GUIStyle()
		{
		}

		public GUIStyle(string styleName)
		{
		}
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		LowerLeft,
		LowerCenter,
		LowerRight
	}
}
