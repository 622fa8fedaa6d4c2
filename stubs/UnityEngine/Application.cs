// Stands in for the Unity engine: Application, as on the Android phone the game was made for.
using System;
using System.IO;

namespace UnityEngine
{
	public class Application
	{
		internal static string s_loadedLevelName = string.Empty;

		public static int targetFrameRate = 30;

		/// <summary>
		/// The platform is always Android and isEditor always false, whatever machine runs this;
		/// Unity reports the real one.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName { get { return s_loadedLevelName; } }
		public static SystemLanguage systemLanguage { get { return SystemInfo.Language; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		public static string dataPath
		{
			get { return AppContext.BaseDirectory.TrimEnd('/', '\\').Replace('\\', '/'); }
		}

		public static string persistentDataPath
		{
			get
			{
				string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "unity-player", "files");
				Directory.CreateDirectory(path);
				return path.Replace('\\', '/');
			}
		}

		public static void LoadLevel(string name)
		{
			PlayerLoop.RequestLevel(name);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return PlayerLoop.RequestLevel(name);
		}

		public static void Quit()
		{
			PlayerLoop.quitRequested = true;
		}

		/// <summary>
		/// No screenshot is taken, and OpenURL below only logs the address; Unity writes the image
		/// and opens the link.
		/// </summary>
		public static void CaptureScreenshot(string filename)
		{
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	public enum RuntimePlatform
	{
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11
	}
}
