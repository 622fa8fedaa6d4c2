// Stands in for the Unity engine: Time, advanced by the frame loop.
using System.Diagnostics;

namespace UnityEngine
{
	public class Time
	{
		static Stopwatch s_clock = Stopwatch.StartNew();

		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;

		public static float deltaTime { get; private set; }
		/// <summary>
		/// Equals deltaTime here, unlike Unity, which smooths it over recent frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static int frameCount { get; private set; }

		public static float realtimeSinceStartup
		{
			get { return (float)s_clock.Elapsed.TotalSeconds; }
		}

		internal static void Advance(float step)
		{
			frameCount++;
			unscaledDeltaTime = step;
			unscaledTime += step;
			deltaTime = step * timeScale;
			time += deltaTime;
		}
	}
}
