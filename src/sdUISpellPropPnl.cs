/*
 * Builds the property panel for one equipment item by stacking up to four sections from top to
 * bottom: the base property, rune effects from iRDList, suit bonuses from the suit config, and the
 * merged extra properties from iRDList2. Each row is a clone of a template object (txtItem0,
 * txtItem2 or txtItem3), parented beside that template and tracked in m_ObjList. The rows from the
 * previous call are destroyed first. fPos is the running y cursor that titles and rows push
 * downward, and the finished rows go to the sdArrowBar on arrawBar. Two static helpers derive rune
 * sap IDs from an item's config.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class sdUISpellPropPnl : MonoBehaviour
{
	public GameObject titleItem0;
	public GameObject titleItem1;
	public GameObject titleItem2;
	public GameObject titleItem3;
	
	public GameObject txBtn;
	public GameObject sjsxBtn;
	
	public GameObject txtItem0;
	public GameObject txtItem1;
	public GameObject txtItem2;
	public GameObject txtItem3;
	
	public GameObject arrawBar;
	
	public ulong m_uuDBID = ulong.MaxValue;
	public List<GameObject>	m_ObjList = new List<GameObject>();
	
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
	
	/// <summary>
	/// m_uuDBID is stored before the check. ulong.MaxValue, or an ID that sdGameItemMgr does not
	/// know, returns before any UI change.
	/// </summary>
	public void CreatePropUI(ulong uuDBID, bool bNeedShowBaseProp)
	{
		m_uuDBID = uuDBID;
		if( m_uuDBID == ulong.MaxValue )
		{
			return;
		}
		
		sdGameItem gameItem = Singleton<sdGameItemMgr>.Instance.getItem(uuDBID);
		if( null == gameItem ) return;
		
		CreatePropUI(gameItem, bNeedShowBaseProp);
	}

	/// <summary>
	/// Returns before touching the UI when the item or its templateID config is missing. bShowBtn
	/// false hides txBtn and sjsxBtn, and true leaves them as they are.
	/// </summary>
	public void CreatePropUI(sdGameItem gameItem, bool bNeedShowBaseProp, bool bShowBtn = true)
	{
		sdGameItem item = gameItem;
		if( null == item ) return;
		
		sdItemProperty config = null;
		config = sdConfDataMgr.Instance().GetItemById(item.templateID);
		if( null == config ) return;
		
		if( bShowBtn )
		{
			
		}
		else
		{
			if( txBtn != null )
				txBtn.SetActive(false);
			if( sjsxBtn != null )
				sjsxBtn.SetActive(false);
		}
		
		foreach(GameObject obj in m_ObjList)
		{
			Destroy(obj);
		}
		m_ObjList.Clear();		
		
		// fPos is the layout cursor in local y, starting at the first title's height. It moves
		// down 35 for each shown title, by the row height plus 10 for each row, and a further 10
		// after each section.
		int fPos = (int)titleItem0.transform.localPosition.y;
		int iTextBtnHeight = 30;
		
		GameObject textItem = null;
		
		//基础属性
		if(bNeedShowBaseProp)
		{
			// StringExtra3 holds the index of the base property to show, with -1 meaning the item
			// has none. The same index also picks the display name from BasePropertyName.
			int baseIndex = config.StringExtra3;
			if( baseIndex != -1 ) 
			{
				//显示主属性标题
				if( titleItem0 != null )
				{
					titleItem0.SetActive(true);
					fPos -= 35;
				}
				
				//显示主属性文本
				int baseValue = config.Get(baseIndex) + item.upLevel * config.MainBase;
				string baseName = sdConfDataMgr.Instance().GetShowStr(sdActorInterface.BasePropertyName[baseIndex]);
				
				textItem = Instantiate(txtItem0) as GameObject;
				textItem.transform.parent = txtItem0.transform.parent;
				textItem.transform.localPosition = txtItem0.transform.localPosition;
				textItem.transform.localScale = txtItem0.transform.localScale;
				
				Vector3 pos = textItem.transform.localPosition;
				pos.y = fPos;
				UILabel name = textItem.transform.FindChild("txtTitle").gameObject.GetComponent<UILabel>();
				name.text = baseName+":";
				UILabel value = textItem.transform.FindChild("txtNum").gameObject.GetComponent<UILabel>();
				// The shown value scales with upgrade level: config.Get(index) 100, upLevel 3 and
				// MainBase 20 give 100 + 3 * 20 = 160, shown as +160.
				value.text = "+"+baseValue.ToString();
				
				// Places the number label where the title label ends, using the title's width
				// after its text is set, so values follow names of any length.
				textItem.transform.FindChild("txtNum").localPosition = new Vector3(textItem.transform.FindChild("txtTitle").localPosition.x + name.width , textItem.transform.FindChild("txtTitle").localPosition.y,0);
				textItem.transform.localPosition = pos;
				
				textItem.SetActive(true);
				
				m_ObjList.Add(textItem);
				fPos -= iTextBtnHeight;
				fPos -= 10;
			}
			else
			{
				if( titleItem0 != null )
					titleItem0.SetActive(false);
			}
		}
	
		
		//符印效果
		if( item.iRDNum > 0 )
		{
			if( titleItem1 != null )
			{
				titleItem1.transform.localPosition = new Vector3(titleItem1.transform.localPosition.x, fPos, 0);
				titleItem1.SetActive(true);
				fPos -= 35;
			}
			
			//装备上的buff
			sdHashtable buffTable = sdConfDataMgr.Instance().m_Buff;
			if( null == buffTable )
			{
				// Returning here skips the later sections and the arrow-bar update, leaving only
				// the rows built so far; the same holds for the other early returns below.
				return;
			}
			
			// Only the first iRDNum entries of iRDList are read. Non-positive IDs, and IDs missing
			// from the buff table, produce no row.
			for(int count=0;count<item.iRDNum;count++)
			{
				int nBuffId = item.iRDList[count];
				if(nBuffId <= 0)
					continue;
				
				SBuffProperty buffProperty = buffTable[nBuffId] as SBuffProperty;
				if( null == buffProperty )
				{
					continue;
				}
				
				textItem = Instantiate(txtItem2) as GameObject;
				textItem.transform.parent = txtItem2.transform.parent;
				textItem.transform.localPosition = txtItem2.transform.localPosition;
				textItem.transform.localScale = txtItem2.transform.localScale;
				
				Vector3 pos = textItem.transform.localPosition;
				pos.y = fPos;	
				textItem.transform.localPosition = pos;	
				
				textItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().text = buffProperty.szDescription_DESCRIPTION_LEN_;
				
				textItem.SetActive(true);
				
				m_ObjList.Add(textItem);
				// Each description row moves the cursor by its label height plus 10, so multi-line
				// descriptions get their full space.
				fPos = fPos - textItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().height - 10;
			}
			
			fPos -= 10;
		}
		else
		{
			if( titleItem1 != null )
				titleItem1.SetActive(false);
		}
		
		
		//附加属性
		int iSuitID = config.SuitID;
		if( iSuitID > 0 )
		{
			if( titleItem2 != null )
			{
				titleItem2.transform.localPosition = new Vector3(titleItem2.transform.localPosition.x, fPos, 0);
				titleItem2.SetActive(true);
				fPos -= 35;
			}
			
			// This count decides how many suit rows below get the first colour.
			int iSuitNum = Singleton<sdGameItemMgr>.Instance.GetEquipSuitNumByID(iSuitID);
			//套装的详细描述
			sdHashtable table = sdConfDataMgr.Instance().GetTable("dmdssuitconfig.suits");
			if( null == table )
			{
				return;
			}
			
			sdHashtable suitsSaps = (sdHashtable)table[iSuitID];
			if(null == suitsSaps)
			{
				return;
			}
			
			// int.Parse throws unless all nine SuitSapN.SapID entries hold integer text. A value
			// of 0 or less means that slot has no bonus row.
			int[] desID = new int[]
			{
				int.Parse(suitsSaps["SuitSap1.SapID"].ToString()),
				int.Parse(suitsSaps["SuitSap2.SapID"].ToString()),
				int.Parse(suitsSaps["SuitSap3.SapID"].ToString()),
				int.Parse(suitsSaps["SuitSap4.SapID"].ToString()),
				int.Parse(suitsSaps["SuitSap5.SapID"].ToString()),
				int.Parse(suitsSaps["SuitSap6.SapID"].ToString()),
				int.Parse(suitsSaps["SuitSap7.SapID"].ToString()),
				int.Parse(suitsSaps["SuitSap8.SapID"].ToString()),
				int.Parse(suitsSaps["SuitSap9.SapID"].ToString())
			};
			
			for(int i = 0; i < 9; ++i)
			{
				if( desID[i] > 0 )
				{
					textItem = Instantiate(txtItem3) as GameObject;
					textItem.transform.parent = txtItem3.transform.parent;
					textItem.transform.localPosition = txtItem3.transform.localPosition;
					textItem.transform.localScale = txtItem3.transform.localScale;
					
					Vector3 pos = textItem.transform.localPosition;
					pos.y = fPos;	
					textItem.transform.localPosition = pos;
					
					// The heading joins the suit name with the localized format text, filled with
					// the slot number i + 1.
					string suitdesc = suitsSaps["Name"].ToString() + string.Format(EyeLocale.GetLocalText("5588"), i+1);
					
					sdHashtable buffTable = sdConfDataMgr.Instance().m_Buff;
					if( null == buffTable )
					{
						return;
					}
					
					SBuffProperty buffProperty = buffTable[desID[i]] as SBuffProperty;
					if( null == buffProperty )
					{
						continue;
					}
					
					suitdesc = suitdesc + "\n" + buffProperty.szDescription_DESCRIPTION_LEN_;
					
					textItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().text = suitdesc;
					textItem.SetActive(true);
					
					// With iSuitNum 3, slots 1 to 3 use the first colour and slots 4 to 9 use the
					// second.
					if( i < iSuitNum )
					{
						textItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().color = new Color(0.32941176470588234f,0.8705882352941177f,0.0941176470588235f);
					}
					else
					{
						textItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().color = new Color(0.5803921568627451f,0.5803921568627451f,0.5803921568627451f);
					}
					
					m_ObjList.Add(textItem);
					fPos = fPos - textItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().height - 10;
				}
			}
			
			fPos -= 10;
		}
		else
		{
			if( titleItem2 != null )
				titleItem2.SetActive(false);
		}
		
		
		
		//附加额外属性
		if( item.iRDNum2 > 0 )
		{
			if( titleItem3 != null )
			{
				titleItem3.transform.localPosition = new Vector3(titleItem3.transform.localPosition.x, fPos, 0);
				titleItem3.SetActive(true);
				fPos -= 35;
			}
			
			//装备上的buff
			sdHashtable buffTable = sdConfDataMgr.Instance().m_Buff;
			if( null == buffTable )
			{
				return;
			}
			
			// Merges the properties of all buffs by propIndex, so two buffs adding the same
			// property show as one row with the summed value, kept in first-seen order.
			List<PropertyItem> propList = new List<PropertyItem>();
			for(int count=0;count<item.iRDNum2;count++)
			{
				int nBuffId = item.iRDList2[count];
				if(nBuffId <= 0)
					continue;
				
				List<PropertyItem> spBuffItem = sdConfDataMgr.Instance().GetBuffProperty(nBuffId);
				
				for(int num=0; num<spBuffItem.Count; ++num)
				{
					bool theSame = false;
					for(int size = 0; size < propList.Count; ++size)
					{
						if(propList[size].propIndex == spBuffItem[num].propIndex)
						{
							propList[size].iValue += spBuffItem[num].iValue;
							theSame = true;
							break;
						}
					}
					
					if(!theSame)
					{
						propList.Add(spBuffItem[num]);
					}
				}
			}
			
			int show = 0;
			// This section moves its own cursor, curPos, by iTextBtnHeight per row and leaves fPos
			// unchanged, so the arrow-bar check below sees the position from before this section.
			int curPos = fPos;
			foreach(PropertyItem pItem in propList)
			{
				if(show > 0)
				{
					curPos -= iTextBtnHeight;
				}
				
				textItem = Instantiate(txtItem0) as GameObject;
				textItem.transform.parent = txtItem0.transform.parent;
				textItem.transform.localPosition = txtItem0.transform.localPosition;
				textItem.transform.localScale = txtItem0.transform.localScale;
				
				Vector3 pos = textItem.transform.localPosition;
				pos.y = curPos;
				textItem.transform.localPosition = pos;
				
				//显示主属性文本
				UILabel name = textItem.transform.FindChild("txtTitle").gameObject.GetComponent<UILabel>();
				name.color = new Color(121f/255f, 156f/255f, 1f, 1f);
				name.text = sdConfDataMgr.Instance().GetShowStr(sdActorInterface.BasePropertyName[pItem.propIndex])+":";
				
				UILabel value = textItem.transform.FindChild("txtNum").gameObject.GetComponent<UILabel>();
				
				if(pItem.iIntOrPercent == 1)
				{
					// Percent values are stored scaled by 100 and divided with integer truncation,
					// so 1550 shows as +15%.
					int iValue = pItem.iValue/100;
					value.text = "+" + iValue + "%";
				}
				else
					value.text = "+" + pItem.iValue;
				
				textItem.transform.FindChild("txtNum").localPosition = new Vector3(textItem.transform.FindChild("txtTitle").localPosition.x + name.width , textItem.transform.FindChild("txtTitle").localPosition.y,0);
				
				textItem.SetActive(true);
				
				m_ObjList.Add(textItem);
				show ++;
			}
		}
		else
		{
			if( titleItem3 != null )
				titleItem3.SetActive(false);
		}
	
		GameObject[] thetxt = new GameObject[m_ObjList.Count];
		for(int txtCount = 0; txtCount < m_ObjList.Count; ++txtCount)
		{
			thetxt[txtCount] = m_ObjList[txtCount];
		}
		
		if( arrawBar )
		{
			
			arrawBar.GetComponent<sdArrowBar>().SetItems(thetxt);
			// The arrow bar is shown only when the cursor has reached or passed local y 0.
			if( fPos <= 0 )
			{
				arrawBar.SetActive(true);
			}
			else
			{	
				arrawBar.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Derives the IDs from the main character's BaseJob, the config's IntExtra1 set and its
	/// Character type. Types 25–32 give one ID, with the type folded to 25. Types 21–24 give two
	/// IDs, and any other type gives an empty list. Each ID is job * 100000 + set * 1000 + (index +
	/// 1) * 100 + type. For example, job 3, set 5 and type 26 fold to set 4 and type 25, giving
	/// 304125, while job 2, set 3 and type 22 give 203122 and 203222.
	/// </summary>
	public static List<int> GetRuneSapIDByGameItem(sdItemProperty item)
	{
		if( null == item )
		{
			return null;
		}

		int nAttribute = Singleton<sdGlobalDatabase>.Instance.mainChar.BaseJob;       //职业
		int nSet = item.IntExtra1;                                                    //第几套
		int nType = item.Character;                                                   //装备类型
		
		int nNum = 0;
		if(nType >= 25 && nType <= 32)//戒指
		{
			nNum = 1;
		}
		else if(nType >= 21 && nType <= 24)//项链、护腕、腰带
		{
			nNum = 2;
		}
		
		if(nType >= 25 && nType <= 32)
		{
			nType = 25;//特殊，因为策划表里左右戒指的key大于4000
		}
		
		// For types 25–32, sets up to 2 fold to 1, sets 4–5 fold to 4 and sets 6–8 fold to 6. Set
		// 3 and sets above 8 stay as they are.
		if(nType >= 25 && nType <= 32 && nSet <= 2)    //战士、圣教士、薇姬仪式戒指
		{
			nSet = 1;
		}
		else if(nType >= 25 && nType <= 32 && nSet >= 4 && nSet <= 5)     //法师、萨满仪式戒指
		{
			nSet = 4;
		}
		else if(nType >= 25 && nType <= 32 && nSet >= 6 && nSet <= 8)     //通灵师、工程师、猎人仪式戒指
		{
			nSet = 6;
		}
		
		List<int> spellSapIDs = new List<int>();
		for(int index=0;index<nNum;index++)
		{
			int iSapID = nAttribute * 100000 + nSet * 1000 + (1 + index) * 100 + nType;
			spellSapIDs.Add(iSapID);
		}
		
		return spellSapIDs;
	}
	
	/// <summary>
	/// Returns the config's SapFront_RDDrop2 as it is, or 0 when no config is given.
	/// </summary>
	public static int GetRuneSapID2ByGameItem(sdItemProperty item)
	{
		if( null == item )
		{
			return 0;
		}

		int iSapID = item.SapFront_RDDrop2;
		return iSapID;
	}
}
