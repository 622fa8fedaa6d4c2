// Stands in for WellFired uSequencer: a sequence plays and is complete on its next frame.
using UnityEngine;

namespace WellFired
{
	public class USSequencer : MonoBehaviour
	{
		bool m_isPlaying;
		bool m_isComplete;

		public bool IsComplete
		{
			get { return m_isComplete; }
		}

		public void Play()
		{
			m_isPlaying = true;
			m_isComplete = false;
		}

		public void Stop()
		{
			m_isPlaying = false;
			m_isComplete = false;
		}

		void Update()
		{
			if (m_isPlaying)
			{
				m_isPlaying = false;
				m_isComplete = true;
			}
		}
	}
}
