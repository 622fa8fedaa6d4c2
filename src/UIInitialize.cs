/*
 * Sets the object's local position to m_InitPos and its active state to m_isActive on Start, and
 * again each time InitializePosition is called.
 */
using UnityEngine;

public class UIInitialize : MonoBehaviour 
{	
	public Vector3 m_InitPos;
	public bool m_isActive;
	
	void Start() 
	{
		this.gameObject.transform.localPosition = m_InitPos;
		this.gameObject.SetActive( m_isActive );
	}
	
	public void InitializePosition()
	{
		this.gameObject.transform.localPosition = m_InitPos;
		this.gameObject.SetActive( m_isActive );
	}
}
