// Stands in for the Unity engine: Random.
namespace UnityEngine
{
	public class Random
	{
		static System.Random s_random = new System.Random();

		/// <summary>
		/// NextDouble stays below 1, so 1 is never returned, unlike Unity, whose value can be 1.
		/// </summary>
		public static float value { get { return (float)s_random.NextDouble(); } }

		public static int Range(int min, int max)
		{
			return max > min ? s_random.Next(min, max) : min;
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)s_random.NextDouble();
		}
	}
}
