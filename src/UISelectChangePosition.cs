/*
 * When ChangePosition is called, moves m_SelectObj to this object's world position and shows it.
 */
using UnityEngine;

public class UISelectChangePosition : MonoBehaviour 
{	
	public GameObject m_SelectObj;

	void Start() 
	{
	}
	
	void Update() 
	{
	}
	
	public void ChangePosition()
	{
		m_SelectObj.transform.position = this.gameObject.transform.position;
		m_SelectObj.SetActive(true);
	}
}
