// Stands in for the Unity engine: audio (nothing sounds).
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;

		public bool isPlaying { get { return false; } }

		public void Play()
		{
		}

		public void Stop()
		{
		}
	}

	public sealed class AudioClip : Object
	{
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}
}
