/*
 * Fills a tip panel for one item template: it sets up two sap drop buttons, then builds text rows
 * from hidden template objects, stacking the sections downward from titleItem0's height.
 * CreatePropUI is the single entry point; each call first destroys the rows of the previous call,
 * kept in m_ObjList. Sections come in a fixed order: the blessing value when StringExtra3 is
 * nonzero, the basic type row, one row per suit bonus when SuitID is above 0, and a closing note.
 * The rows made are then handed to the arrow bar.
 */
using UnityEngine;
using System.Collections.Generic;


public class sdUISpellSimpleTipPropPnl : MonoBehaviour 
{
	public int m_iItemID=0;
	
	public GameObject titleItem0;	//神树赐福属性
	public GameObject titleItem1;	//基本属性
	public GameObject titleItem2;	//附带效果
	public GameObject titleItem3;	//套装属性
	
	//按钮
	public GameObject txBtn;
	public GameObject sjsxBtn;
	
	//ui
	public GameObject txtItem0;
	public GameObject txtItem1;
	public GameObject txtItem2;
	public GameObject txtItem3;
	
	public GameObject arrawBar;
	
	/// <summary>
	/// Rows cloned by the last CreatePropUI call; they are destroyed at the start of the next one.
	/// </summary>
	public List<GameObject>	m_ObjList = new List<GameObject>();
	
	void Awake ()
	{
		
	}
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	}
	
	void OnClick()
	{
	}
	
	public void CreatePropUI(int iItemID,bool bShowBtn=true)
	{
		m_iItemID = iItemID;
		// For an id of 0 or less, or one not found in the config, nothing is rebuilt and the rows
		// from the previous call stay.
		if(m_iItemID<=0)
		{
			return;
		}
		
		sdItemProperty iteminfo = sdConfDataMgr.Instance().GetItemById(m_iItemID);
		if(iteminfo==null)
		{
			return;
		}
		
		//显示按钮, 只有在Hub界面才设置按钮相关,在其他的界面不设置按钮
		if(bShowBtn)
		{
			//天穹按钮因子
			if(txBtn!=null)
			{
				// The tx button is reset to type 0 and given every id from GetRuneSapIDByGameItem;
				// the sjsx button below gets type 1 and at most one id, only when it is above 0.
				txBtn.GetComponent<sdUISpellSapDropBtn>().ResetSapID();
				txBtn.GetComponent<sdUISpellSapDropBtn>().SetSapDropType(0);
				
				List<int> ListSapID = sdUISpellPropPnl.GetRuneSapIDByGameItem(iteminfo);
				if(ListSapID!=null)
				{
					for(int i=0;i<ListSapID.Count;i++)
					{
						txBtn.GetComponent<sdUISpellSapDropBtn>().SetSapID(ListSapID[i]);
					}
				}
				
				txBtn.SetActive(true);
			}
			
			//深界按钮因子
			if(sjsxBtn!=null)
			{
				sjsxBtn.GetComponent<sdUISpellSapDropBtn>().ResetSapID();
				sjsxBtn.GetComponent<sdUISpellSapDropBtn>().SetSapDropType(1);
				
				int iSapID = sdUISpellPropPnl.GetRuneSapID2ByGameItem(iteminfo);
				if(iSapID>0)
				{
					sjsxBtn.GetComponent<sdUISpellSapDropBtn>().SetSapID(iSapID);
				}
				sjsxBtn.SetActive(true);
			}
		}else
		{
			if(txBtn!=null)
			{
				txBtn.SetActive(false);
			}
			
			if(sjsxBtn!=null)
			{
				sjsxBtn.SetActive(false);
			}
		}
		
		foreach(GameObject obj in m_ObjList)
		{
			Destroy(obj);
		}
		m_ObjList.Clear();
		
		// topY is a running y in the parent's space that moves down as each title and row is
		// placed; without titleItem0 it starts at 0.
		int topY =0;
		if(null!= titleItem0)
		{
			topY = (int)titleItem0.transform.localPosition.y;
		}
		int iInstance = 30; //名字栏高30像素

		GameObject tmpItem = null;
		Vector3 tmpVector = Vector3.zero;
		
		//神树赐福属性
		int iSapEffect = iteminfo.StringExtra3;
		if(iSapEffect!= 0)
		{
			if(titleItem0 != null)
			{
				titleItem0.SetActive(true);
				
				topY -= 35;
			}
			
			//因为是神树赐福，所以只显示第一级
			int iNum =(int)iteminfo.Get(iSapEffect) + (0)*(int)iteminfo.MainBase;
			// The MainBase term is multiplied by zero, so the number shown is
			// iteminfo.Get(iSapEffect) alone.
			string desc = EyeLocale.GetLocalText("5006");
			
			tmpItem = (GameObject) Instantiate(txtItem0); 
			tmpItem.transform.parent = txtItem0.transform.parent; 
			tmpItem.transform.localPosition = txtItem0.transform.localPosition;
			tmpItem.transform.localScale = txtItem0.transform.localScale;
			
			tmpVector = tmpItem.transform.localPosition;
			
			tmpVector.y = topY;
			tmpItem.transform.localPosition = tmpVector;
			
			tmpItem.transform.FindChild("txtTitle").gameObject.GetComponent<UILabel>().text = desc + ":";
			tmpItem.transform.FindChild("txtNum").gameObject.GetComponent<UILabel>().text = "+"+iNum.ToString();
			
			// Puts the number right after the title: its x is the title's x plus the title label's
			// width, on the title's y.
			tmpItem.transform.FindChild("txtNum").localPosition = new Vector3( tmpItem.transform.FindChild("txtTitle").localPosition.x + tmpItem.transform.FindChild("txtTitle").gameObject.GetComponent<UILabel>().width , tmpItem.transform.FindChild("txtTitle").localPosition.y , 0);
				
			tmpItem.SetActive(true);
			
			m_ObjList.Add(tmpItem);
			
			// Spacing: a title takes 35, this fixed row 30 plus a 10 gap, and later rows their
			// label height plus gaps. Example: with titleItem0 at y 100, this row sits at 65 and
			// the basic properties title at 25.
			topY -= iInstance;
			topY-=10;
			
		}else
		{
			if(titleItem0 != null)
			{
				titleItem0.SetActive(false);
			}
		}
		
		//基本属性
		if(titleItem1!=null)
		{
			titleItem1.transform.localPosition = new Vector3(titleItem1.transform.localPosition.x, topY,0);
			
			titleItem1.SetActive(true);
			
			topY -= 35;
		}
		
		
		tmpItem = (GameObject) Instantiate(txtItem2); 
		tmpItem.transform.parent = txtItem2.transform.parent; 
		tmpItem.transform.localPosition = txtItem2.transform.localPosition;
		tmpItem.transform.localScale = txtItem2.transform.localScale;
		
		
		tmpVector = tmpItem.transform.localPosition;
		
		tmpVector.y = topY;
		tmpItem.transform.localPosition = tmpVector;
		
		int iChar = iteminfo.Character;
		// A Character below 25 picks text 5610, and 25 or above picks 5611.
		if(iChar < 25)
		{
			tmpItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5610");	//普通符文
		}else
		{
			tmpItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5611");	//嵌印符文
		}
		
		tmpItem.SetActive(true);
		
		m_ObjList.Add(tmpItem);
		
		topY-=tmpItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().height;
		topY-=10;
		topY-=10;
		
		
		//附带效果
		int iSuitID = iteminfo.SuitID;	//套装ID
		if(iSuitID > 0)
		{
			if(titleItem2!=null)
			{
				titleItem2.transform.localPosition = new Vector3(titleItem2.transform.localPosition.x, topY,0);
				
				titleItem2.SetActive(true);
				
				topY -= 35;
			}
			
			//取套装属性
			
			sdHashtable allSuits = sdConfDataMgr.Instance().GetTable("dmdssuitconfig.suits");
			// If the suit table, the suit entry or the buff table is missing, the method returns
			// here, so the closing note and the arrow bar are not updated.
			if(allSuits==null)
			{
				return ;
			}
			
			sdHashtable curSuit = (sdHashtable)allSuits[iSuitID];
			if(curSuit == null)
			{
				return;
			}
			
			sdHashtable SapTable = sdConfDataMgr.Instance().m_Buff;
			if(SapTable==null)
			{
				return;
			}
			
			// Nine sap ids are read from the suit entry; int.Parse throws on a value that is not
			// an integer. Only ids above 0 get a row, titled with the suit name and the 1-based
			// slot number through text 5588, followed by the buff description.
			int[] allSuitSap = new int[9];
			allSuitSap[0] = int.Parse(curSuit["SuitSap1.SapID"].ToString());
			allSuitSap[1] = int.Parse(curSuit["SuitSap2.SapID"].ToString());
			allSuitSap[2] = int.Parse(curSuit["SuitSap3.SapID"].ToString());
			allSuitSap[3] = int.Parse(curSuit["SuitSap4.SapID"].ToString());
			allSuitSap[4] = int.Parse(curSuit["SuitSap5.SapID"].ToString());
			allSuitSap[5] = int.Parse(curSuit["SuitSap6.SapID"].ToString());
			allSuitSap[6] = int.Parse(curSuit["SuitSap7.SapID"].ToString());
			allSuitSap[7] = int.Parse(curSuit["SuitSap8.SapID"].ToString());
			allSuitSap[8] = int.Parse(curSuit["SuitSap9.SapID"].ToString());
			
			for(int i=0;i<9;i++)
			{
				if(allSuitSap[i]>0)
				{
					//创建UI
					tmpItem = (GameObject) Instantiate(txtItem3); 
					tmpItem.transform.parent = txtItem3.transform.parent; 
					tmpItem.transform.localPosition = txtItem3.transform.localPosition;
					tmpItem.transform.localScale = txtItem3.transform.localScale;
					
					tmpVector = tmpItem.transform.localPosition;
					
					tmpVector.y = topY;
					tmpItem.transform.localPosition = tmpVector;
					
					//符文名
					string tmpString = curSuit["Name"].ToString() + string.Format( EyeLocale.GetLocalText("5588"), i+1 );
					
					SBuffProperty buffinfo = SapTable[allSuitSap[i]] as SBuffProperty;
					if(buffinfo==null)
					{
						continue;
					}
					//符文描述
					tmpString += buffinfo.szDescription_DESCRIPTION_LEN_;
					
					
					tmpItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().text = tmpString;
					tmpItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().color = new Color( 148/255f , 148 / 255f , 148 /255f);
					
					tmpItem.SetActive(true);
					
					m_ObjList.Add(tmpItem);
					
					topY-=tmpItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().height;
					topY-=10;
				}
			}
			topY-=10;
		}else
		{
			if(titleItem2 != null)
			{
				titleItem2.SetActive(false);
			}
		}
		
		
		//套装属性
		if(titleItem3!=null)
		{
			titleItem3.transform.localPosition = new Vector3(titleItem3.transform.localPosition.x, topY,0);
			
			titleItem3.SetActive(true);
			
			topY -= 35;
		}
		
		// The closing note reuses the txtItem2 template and is added whenever the method gets this
		// far, tinted light blue.
		tmpItem = (GameObject) Instantiate(txtItem2); 
		tmpItem.transform.parent = txtItem2.transform.parent; 
		tmpItem.transform.localPosition = txtItem2.transform.localPosition;
		tmpItem.transform.localScale = txtItem2.transform.localScale;
		
		
		tmpVector = tmpItem.transform.localPosition;
		
		tmpVector.y = topY;
		tmpItem.transform.localPosition = tmpVector;
		
		tmpItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5613");	//只有佩戴符文才能获得套装属性

		tmpItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().color = new Color( 121 / 255f , 156 / 255f , 1 , 1);
		
		tmpItem.SetActive(true);
		
		m_ObjList.Add(tmpItem);
		
		topY-=tmpItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().height;
		topY-=10;
		topY-=10;
		
		
		
		//创建ArrawBar
		GameObject[] resItems = new GameObject[m_ObjList.Count];
		for(int i=0;i<m_ObjList.Count;i++)
		{
			resItems[i] = m_ObjList[i];
		}
		
		//init
		if(null!=arrawBar)
		{
			arrawBar.GetComponent<sdArrowBar>().SetItems(resItems);
			// The arrow bar is shown only when the layout ended at y 0 or below: a final topY of
			// -40 shows it, 12 hides it.
			if(topY <= 0)
			{
				arrawBar.SetActive(true);	
			}else
			{
				arrawBar.SetActive(false);	
			}
		}
	}
}
