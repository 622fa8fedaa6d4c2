/*
 * Makes the buff buttons a single choice that can be cleared. Pressing a button toggles its
 * sp_select marker, hides the markers on all other buttons and records the chosen buff ID, or 0
 * when nothing is selected.
 */
using UnityEngine;

public class StageBuffPanel : MonoBehaviour {

	/// <summary>
	/// 0 means no buff is selected.
	/// </summary>
	public int m_CurSelectedbuff = 0;
	
	public GameObject[] m_buffBtnList = new GameObject[3];
	
	void Start () 
    {
    }
	
	void Update () 
    {
    }
	
	public void OnBuffBtnPress (GameObject _buffBtn)
	{
		for (int i = 0; i < m_buffBtnList.Length; i++)
		{
			if (m_buffBtnList[i] == _buffBtn)
			{
				Transform selectObj = m_buffBtnList[i].transform.FindChild("sp_select");
				if (selectObj != null)
				{
					bool selectState = selectObj.gameObject.activeInHierarchy;
					selectObj.gameObject.SetActive(!selectState);
					// Checks the marker after toggling: if it is now shown, the button's BuffBtn
					// ID is taken; if it is now hidden, the choice resets to 0.
					if (selectObj.gameObject.activeSelf)
					{
						BuffBtn buffBtn = _buffBtn.GetComponent<BuffBtn>();
						if (buffBtn != null)
						{
							m_CurSelectedbuff = buffBtn.m_buffID;
						}
					}
					else
					{
						m_CurSelectedbuff = 0;
					}
				}
			}
			else
			{
				Transform selectObj = m_buffBtnList[i].transform.FindChild("sp_select");
				if (selectObj != null)
				{
					selectObj.gameObject.SetActive(false);
				}
			}
		}
		Debug.Log("m_CurSelectedbuff :" + m_CurSelectedbuff);
	}
}
