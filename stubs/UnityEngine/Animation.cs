// Stands in for the Unity engine: legacy Animation, Animator and clips (no art, so nothing plays).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour, IEnumerable
	{
		[SerializeField]
		List<AnimationState> m_states = new List<AnimationState>();

		public AnimationClip clip;
		public WrapMode wrapMode;
		public AnimationCullingType cullingType;

		public bool isPlaying { get { return false; } }

		public AnimationState this[string name]
		{
			get { return m_states.Find(s => s.name == name); }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState state = new AnimationState();
			state.name = newName;
			state.clip = clip;
			m_states.Add(state);
		}

		/// <summary>
		/// Nothing ever plays here: every Play overload returns false, and isPlaying and IsPlaying
		/// stay false; Unity starts the named clip and returns true when it can.
		/// </summary>
		public bool Play(string animation, PlayMode mode)
		{
			return false;
		}

		public bool Play(string animation)
		{
			return false;
		}

		public bool Play()
		{
			return false;
		}

		public bool IsPlaying(string name)
		{
			return false;
		}

		public void Stop()
		{
		}

		public IEnumerator GetEnumerator()
		{
			return m_states.ToArray().GetEnumerator();
		}

		public bool playAutomatically = true;

		public void Stop(string name)
		{
		}

		public AnimationClip GetClip(string name)
		{
			AnimationState state = this[name];
			return state == null ? null : state.clip;
		}
	}

	public class TrackedReference
	{
	}

	[System.Serializable]
	public sealed class AnimationState : TrackedReference
	{
		public string name;
		public AnimationClip clip;
		public int layer;
		public WrapMode wrapMode;
		public float speed = 1f;
		public float time;
		public float normalizedTime;

		public float length { get { return clip == null ? 0f : clip.length; } }
	}

	public sealed class AnimationClip : Object
	{
		public float length;
	}

	public class Animator : Behaviour
	{
		public void Play(string stateName)
		{
		}

		public void Rebind()
		{
		}
	}

	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		PingPong = 4,
		Default = 0,
		ClampForever = 8
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	public enum AnimationCullingType
	{
		AlwaysAnimate,
		BasedOnRenderers
	}
}
