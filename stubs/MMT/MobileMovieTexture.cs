// Stands in for Mobile Movie Texture: every movie is of zero length, so it ends on its first frame and raises onFinished.
using System;
using UnityEngine;

namespace MMT
{
	public class MobileMovieTexture : MonoBehaviour
	{
		public string m_path;
		public bool m_playAutomatically = true;

		bool m_isPlaying;

		public event Action<MobileMovieTexture> onFinished;

		public string Path
		{
			get { return m_path; }
			set { m_path = value; }
		}

		public double Duration
		{
			get { return 0.0; }
		}

		public bool IsPlaying
		{
			get { return m_isPlaying; }
		}

		void Start()
		{
			if (m_playAutomatically)
			{
				Play();
			}
		}

		public void Play()
		{
			m_isPlaying = true;
		}

		public void Stop()
		{
			m_isPlaying = false;
		}

		void Update()
		{
			if (m_isPlaying)
			{
				m_isPlaying = false;
				if (onFinished != null)
				{
					onFinished(this);
				}
			}
		}
	}

	public class MobileMovieManager : MonoBehaviour
	{
	}
}
