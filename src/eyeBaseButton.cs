/*
 * Forwards the OnClick message to the inspector-configured m_Event.
 */
using UnityEngine;

public class eyeBaseButton : MonoBehaviour
{
	public UnityEngine.Events.UnityEvent	m_Event;
	

	void Start () 
	{
		
	}
	
	void Update () 
	{
	
	}

    void OnClick()
    {
		m_Event.Invoke();
	}


}
