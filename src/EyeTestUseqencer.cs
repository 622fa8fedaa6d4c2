/*
 * Restarts the assigned sequencer when the scene starts, and logs once when it reports completion.
 */
using UnityEngine;
using WellFired;

public class EyeTestUseqencer : MonoBehaviour {
	
	public USSequencer			m_seq;
	public bool					m_isPlay;
	
	void Start () {
		
		if ( m_seq != null )
		{
			m_seq.Stop();
			m_seq.Play();
			
			m_isPlay	= true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if ( m_seq != null && m_isPlay && m_seq.IsComplete )
		{
			// Clearing the flag first keeps the completion message from repeating on every later
			// frame.
			m_isPlay	= false;
			Debug.LogError( "Seqencer Play Complete!!" );
		}
	}
}
