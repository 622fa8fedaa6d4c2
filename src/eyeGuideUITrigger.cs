/*
 * Each time the object is enabled, waits one frame and then reads the role setting stored under
 * m_strFlag. If that value differs from m_strValue, it asks the guide manager to update the guide.
 */
using UnityEngine;
using System.Collections;

public class eyeGuideUITrigger : MonoBehaviour 
{
	public string m_strFlag;
	public string m_strValue;
	
	void OnEnable() 
	{
		StartCoroutine( GuideStart() );
	}

	void Start() 
	{
	}
	
	void Update() 
	{
	}

	IEnumerator GuideStart()
	{
		yield return null;	//한프레임 지연

		string _strValue = sdConfDataMgr.Instance().GetRoleSetting(m_strFlag);
		
		if( m_strValue != _strValue )
		{
			// 설정값 변경되면...
			Singleton<sdGuideMgr>.Instance.SetUpdateGuide(true);
		}
	}
}
