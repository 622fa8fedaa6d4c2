/*
 * Fills a probability and info popup from an stProvide record. Init first destroys any previously
 * spawned title objects. It fills the grade and ratio labels when rarity display is on, then turns
 * on one grade-info row per InfoItem and initializes its HelpInfoItem. Finally it repositions the
 * table and springs the scroll panel to its start offset. Once Init has run, Update refreshes the
 * rarity widget's collider every frame.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plain data holder; the order of InfoItem decides which grade row and which grade_info_* text
/// each entry gets.
/// </summary>
public class stProvide
{
	public List<stProvideInfoItem> InfoItem;
	
	public string provide_Title;
	public string info_Title;
	public string info;
	public string grade_info_sss;
	public string grade_info_ss;
	public string grade_info_s;
	public string grade_info_a;
	public string grade_info_b;
	public bool isShowRarelity;
}

public class ProvideWnd : MonoBehaviour {
	
	public UILabel ProvideTitle;
	public UILabel InfoTitle;
	public UILabel Info;
	
	public UILabel[] m_rarelityLabel;
	public UILabel[] m_ratioLabel;
	
	public stProvide m_data;
	public List<GameObject> TitleGameItems = new List<GameObject>();
	
	public GameObject m_RarelityObj;
	public GameObject m_InfoObj;

	public GameObject[] m_GradeInfo;
	
	public UITable m_Table;
	public SpringPanel m_springPanel;
	
	public bool isInit = false;
	
	
	public void Init( stProvide data )
	{
		if( TitleGameItems.Count > 0 )
		{
			for(int i=0; i < TitleGameItems.Count; ++i )
			{
				Destroy(TitleGameItems[i]);
			}
			TitleGameItems.Clear();
		}
		
		m_data = data;
		
		if( m_data.isShowRarelity ) // 수상 확률.
		{
			m_RarelityObj.SetActive(true);
			
			// Labels are blanked first so slots beyond InfoItem.Count stay empty; InfoItem.Count
			// must not exceed the length of either label array.
			for(int i=0; i < m_rarelityLabel.Length; ++i)
			{
				m_rarelityLabel[i].text = string.Empty;
				m_ratioLabel[i].text = string.Empty;
			}
			
			for(int i=0; i < data.InfoItem.Count; ++i)
			{
				m_rarelityLabel[i].text = m_data.InfoItem[i].grade;
				m_ratioLabel[i].text = m_data.InfoItem[i].ratio;
			}
		}
		else
		{
			m_RarelityObj.SetActive(false);
		}

		for(int i=0; i < m_GradeInfo.Length; ++i)
		{
			m_GradeInfo[i].SetActive(false);
		}
		
		// Row i takes InfoItem index i: i=0 uses grade_info_sss and i=4 uses grade_info_b, while
		// any i above 4 leaves the HelpData with its default fields.
		for (int i=0; i < data.InfoItem.Count; ++i)
		{
			m_GradeInfo[i].SetActive(true);
			
			int grade = i+1;
			
			HelpInfoItem info = m_GradeInfo[i].GetComponent<HelpInfoItem>();			
			
			
			HelpData gradeInfo;
			gradeInfo = new HelpData();
			
			switch (i)
			{
			case 0:
				gradeInfo.titleDesc = string.Format("{0} {1}", EyeLocale.GetLocalText("6497"), EyeLocale.GetLocalText("6541") );
				gradeInfo.maindDesc = "Text:" + data.grade_info_sss;
				break;
			case 1:
				gradeInfo.titleDesc = string.Format("{0} {1}", EyeLocale.GetLocalText("6498"), EyeLocale.GetLocalText("6541") );
				gradeInfo.maindDesc = "Text:" + data.grade_info_ss;
				break;	
			case 2:
				gradeInfo.titleDesc = string.Format("{0} {1}", EyeLocale.GetLocalText("6499"), EyeLocale.GetLocalText("6541") );
				gradeInfo.maindDesc = "Text:" + data.grade_info_s;
				break;	
			case 3:
				gradeInfo.titleDesc = string.Format("{0} {1}", EyeLocale.GetLocalText("6500"), EyeLocale.GetLocalText("6541") );
				gradeInfo.maindDesc = "Text:" + data.grade_info_a;
				break;	
			case 4:
				gradeInfo.titleDesc = string.Format("{0} {1}", EyeLocale.GetLocalText("6501"), EyeLocale.GetLocalText("6541") );
				gradeInfo.maindDesc = "Text:" + data.grade_info_b;
				break;
			}		
			
			
			
			info.Init( gradeInfo, m_Table, false, true );
			
			m_Table.Reposition();			
		}	

		ProvideTitle.text = m_data.provide_Title;
		
		m_Table.Reposition();		
		
		// Springs the panel to y=160 after the table has been laid out, resetting the scroll
		// position.
		m_springPanel.target = new Vector3(0f, 160f, 0f);
		m_springPanel.enabled = true;
		
		isInit = true;		
	}
	
	void Update()
	{
		if ( isInit ) 
		{
			// Runs every frame after the first Init, keeping the rarity widget's collider in step
			// with its current widget bounds.
			NGUITools.UpdateWidgetCollider(m_RarelityObj);
		}
	}
	
	public void OnClose()
	{
		gameObject.SetActive(false);		
	}
}
