/*
 * Holds a window type and a list of sap IDs for a button. Clicking the button while it is active
 * copies the IDs into an array and opens the sap drop window through sdUISpellControl.
 */
using UnityEngine;
using System.Collections.Generic;

public class sdUISpellSapDropBtn : MonoBehaviour
{
	public int m_iType;	
	public List<int> m_SapIDList = new List<int>();

	void Awake()
	{ 
		
	}
	
	void Start()
	{
		
	}
	
	void Update()
	{
		
	}
	
	void OnClick()
	{
		if( gameObject.activeSelf )
		{
			int[] arrayID = new int[m_SapIDList.Count];
			for(int i=0;i<m_SapIDList.Count;i++)
			{
				arrayID[i] = m_SapIDList[i];
			}
			
			Singleton<sdUISpellControl>.Instance.ActiveSpellSapDropWnd(null, m_iType, arrayID);
		}
	}
	
	public void ResetSapID()
	{
		m_SapIDList.Clear();
	}
	
	public void SetSapDropType(int iType)
	{
		m_iType = iType;
	}
		
	public void SetSapID(int iSapID)
	{
		// Non-positive IDs are ignored.
		if( iSapID > 0 )
		{
			m_SapIDList.Add(iSapID);
		}
	}
}
