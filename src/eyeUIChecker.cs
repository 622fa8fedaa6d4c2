using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Subclasses use m_fTime to poll a condition, firing m_Event when it holds and m_NotEvent
/// otherwise.
/// </summary>
public class eyeUIChecker : MonoBehaviour
{
	protected float m_fTime;
	public UnityEvent m_Event;
	public UnityEvent m_NotEvent;

	// Use this for initialization
	protected void Start ()
	{
		
	}
	
	// Update is called once per frame
	protected void Update ()
	{
		
	}

	
};
