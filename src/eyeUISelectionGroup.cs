using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

public class eyeUISelectionGroup : MonoBehaviour
{
	public List<UISelection>	m_SelectList = new List<UISelection>();

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Clears every member, including the one that was just selected if it is in the list.
	/// </summary>
	public void NotifySelected()
	{
		for (int i=0 ; i<m_SelectList.Count; ++i)
		{
			m_SelectList[i].DeatctiveSelect();			
		}
	}
}
