/*
 * Shows a list of buff descriptions for a set of sap drop IDs. ActiveSpellSapDropWnd rebuilds
 * m_SapDescList from the IDs, lays out the labels, then sets the title picture and hint text for
 * the type. Label rows are clones of m_CopyItem kept in labelObjList and reused across calls. The
 * pool grows when more rows are needed, and rows it does not use are hidden rather than destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class sdUISpellSapDropWnd : MonoBehaviour
{		
	public GameObject m_preWnd;
	
	public GameObject m_PicTx;
	public GameObject m_PicSjsx;
	
	public GameObject m_CopyItem;
	public GameObject m_ArrawBar;
	
	public GameObject m_lbHint;
	
	private List<string> m_SapDescList = new List<string>();
	private List<GameObject> labelObjList = new List<GameObject>();
	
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
	}
	
	public void ActiveSpellSapDropWnd(GameObject PreWnd, int iType, int[] arrayID)
	{
		//设置显示开关
		m_preWnd = PreWnd;
		
		m_SapDescList.Clear();
		for(int i=0;i<arrayID.Length;i++)
		{
			GetSapDescBySapId(arrayID[i]);
		}
		
		ReflashSapDropUI();
		//刷新具体内容
		
		SetWndTitle(iType);
		//修改title
	}
	
	/// <summary>
	/// Scans all 100 iBoxSID slots of the drop entry and appends one description for each positive
	/// slot whose buff exists. A missing buff table or drop entry adds nothing.
	/// </summary>
	public void GetSapDescBySapId(int iSapID)
	{
		if( iSapID <= 0 )
			return;
		
		//读取配置文件
		sdHashtable BuffTable = sdConfDataMgr.Instance().m_Buff;
    	if( null ==  BuffTable)
      		return;
		
		SapDropItem itementry = sdConfDataMgr.Instance().GetSapDropItem(iSapID);
		if( itementry != null )
		{
			for(int i=0;i<100;i++)
			{
				if( itementry.iBoxSID[i] > 0 )
				{
					SBuffProperty	pBuff = BuffTable[ itementry.iBoxSID[i] ] as SBuffProperty;
					if( pBuff != null)
					{
						m_SapDescList.Add(pBuff.szDescription_DESCRIPTION_LEN_);
					}
				}
			}
		}
	}
	
	public void ReflashSapDropUI()
	{	
		if( m_CopyItem == null )
			return;
		
		int	nSapDropCount = m_SapDescList.Count;
		
		int nLabelCount = labelObjList.Count;
			
		// Clones only the shortfall, and the new names continue numbering from the existing pool
		// size.
		if( nSapDropCount > nLabelCount )
		{
			nSapDropCount -= nLabelCount;
			for(int i=0; i<nSapDropCount; ++i)
			{
				GameObject newObj = Instantiate(m_CopyItem) as GameObject;
				newObj.name = "spellSapDropItem"+nLabelCount;
				//绑定parent
				newObj.transform.parent = m_CopyItem.transform.parent;
				newObj.transform.localPosition = m_CopyItem.transform.localPosition;
				newObj.transform.localScale= m_CopyItem.transform.localScale;
				
				labelObjList.Add(newObj);
				
				nLabelCount++;
			}
		}
		
		int nShowCount = 0;
		// Rows stack downward from local y 200, each moving the cursor by its label height plus
		// 10.
		int	nPos = 200;
		for(int i=0; i<m_SapDescList.Count; ++i)
		{
			if(i < labelObjList.Count)
			{
				GameObject theObj = labelObjList[i];
				if(null != theObj)
				{
					UILabel labelCmp = theObj.transform.FindChild("Label_name").gameObject.GetComponent<UILabel>();
					if(null != labelCmp)
					{
						labelCmp.text = m_SapDescList[i];
							
						theObj.transform.localPosition = new Vector3(0, nPos, 0);
						nPos = nPos - labelCmp.height - 10;
						
						theObj.SetActive(true);
						
						nShowCount++;
					}
					
				}
			}
		}
		
		// Pool rows beyond the shown count stay in labelObjList but are hidden.
		for(int i=nShowCount; i<labelObjList.Count; ++i)
		{
			labelObjList[i].SetActive(false);
		}
	}
	
	public void SetWndTitle(int iWndType)
	{
		// Type 0 shows m_PicTx with hint text 5926, and every other type shows m_PicSjsx with
		// 5927.
		if( 0 == iWndType )
		{
			if( m_PicTx )
				m_PicTx.SetActive(true);
			if( m_PicSjsx )
				m_PicSjsx.SetActive(false);
			if( m_lbHint )
			{
				m_lbHint.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5926");
			}
		}
		else
		{
			if( m_PicTx )
				m_PicTx.SetActive(false);
			if( m_PicSjsx )
				m_PicSjsx.SetActive(true);
			if( m_lbHint )
			{
				m_lbHint.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5927");
			}
		}
	}
	
	public void ResetPos()
	{
		if( m_CopyItem != null )
		{
			// Needs a UIScrollView on the template's parent, which is also where the cloned rows
			// are placed.
			m_CopyItem.transform.parent.gameObject.GetComponent<UIScrollView>().ResetPosition();
		}
		
	}
	
}
