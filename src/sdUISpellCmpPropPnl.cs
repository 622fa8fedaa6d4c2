/*
 * Builds a panel that compares two items, looked up by database ID, and lays out the results as
 * cloned text rows below two title objects. CreatePropUI holds all the logic. It first destroys
 * the rows from its previous call. It then adds up per-property differences into one list: the
 * main stat, the active suit tier and each item's extra buff list. Next it draws gains, then
 * losses, then each item's other buffs as description rows. Every row it creates is kept in
 * m_ObjList and handed to the arrow bar, which is shown only when the layout runs far enough down.
 */
using UnityEngine;
using System.Collections.Generic;

public class sdUISpellCmpPropPnl : MonoBehaviour {
	
	public GameObject titleItem0;
	public GameObject titleItem1;
	public GameObject titleItem2;
	public GameObject titleItem3;
	/// <summary>
	/// Row templates cloned with Instantiate: txtItem0 for gains, txtItem1 for losses, txtItem2 for
	/// buff descriptions; each clone keeps its template's parent, position and scale, and only its
	/// y is changed.
	/// </summary>
	public GameObject txtItem0;
    public GameObject txtItem1;
	public GameObject txtItem2;
	public GameObject txtItem3;
    /// <summary>
    /// Optional object carrying an sdArrowBar; it receives every created row and is shown only when
    /// the layout ends at local y -50 or lower.
    /// </summary>
    public GameObject arrawBar;
	
	/// <summary>
	/// ulong.MaxValue marks no item; CreatePropUI stores both IDs before checking them, so they
	/// hold the latest request even when the call returns early.
	/// </summary>
	public ulong m_uuOldDBID = ulong.MaxValue;
	public ulong m_uuNewDBID = ulong.MaxValue;
	
	/// <summary>
	/// Rows created by the last CreatePropUI call; they are destroyed and the list cleared at the
	/// start of the next call, but only after the item, template and buff table lookups succeed, so
	/// a failed lookup leaves the previous rows on screen.
	/// </summary>
	public List<GameObject> m_ObjList = new List < GameObject > ();

	void Awake(){}

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}

	void OnClick(){}

	/// <summary>
	/// Positive values in listPropCmp mean the new item gives more of that property and negative
	/// values mean less. Returns before the destroy loop leave the panel untouched; returns after
	/// it, on a missing suit table or suit entry, leave the old rows destroyed and nothing new
	/// drawn.
	/// </summary>
	public void CreatePropUI(ulong uuOldDBID, ulong uuNewDBID)
	{
		m_uuOldDBID = uuOldDBID;
		m_uuNewDBID = uuNewDBID;
		
		if(m_uuOldDBID == ulong.MaxValue || m_uuNewDBID == ulong.MaxValue)
			return;
		
		sdGameItem itemOld = Singleton<sdGameItemMgr>.Instance.getItem(m_uuOldDBID);
		if(itemOld == null)
			return;
		
		sdGameItem itemNew = Singleton<sdGameItemMgr>.Instance.getItem(m_uuNewDBID);
		if(itemNew == null)
			return;
		
		sdItemProperty itemPropertyOld = null;
		itemPropertyOld = sdConfDataMgr.Instance().GetItemById(itemOld.templateID);
		if(itemPropertyOld == null)
			return;
		
		sdItemProperty itemPropertyNew = null;
		itemPropertyNew = sdConfDataMgr.Instance().GetItemById(itemNew.templateID);
		if(itemPropertyNew == null)
			return;
		
		sdHashtable buffTable = sdConfDataMgr.Instance().m_Buff;
		if(buffTable == null)
			return;
		
		foreach(GameObject obj in m_ObjList)
		{
			Destroy(obj);
		}
		m_ObjList.Clear();
		
		// Layout cursor in local y: each title lowers it by 35, each property row by 30 and each
		// buff row by its label height plus 10. For example, starting at 100, the title sits at
		// 100 and the first two rows at 65 and 35.
		int g_PosY = (int)(titleItem0.transform.localPosition.y);
		int g_TitleHeight = 35;
		int g_ItemHeight = 30;
		GameObject objItem = null;
		
		// Two copies of the main character's base stats: theOwnerProp is left unchanged and scales
		// the percent buffs removed with the old item, while theOtherProp gets the main stat
		// swapped to the new item's value and scales the percent buffs added by the new item.
		sdActorProperty theOwnerProp = Singleton<sdGlobalDatabase>.Instance.mainChar.GetBaseProperty().Clone();
		sdActorProperty theOtherProp = Singleton<sdGlobalDatabase>.Instance.mainChar.GetBaseProperty().Clone();
		
		List<PropertyItem> listPropCmp = new List<PropertyItem>();
		
		if(theOwnerProp == null)
			return;
		
		// StringExtra3 of the template is used as the index of the item's main property, and 0
		// means none. The amount is the template's value for that property plus upLevel times
		// MainBase; for example, 40 with upLevel 3 and MainBase 5 gives 55. It is recorded only if
		// the character's base value for that property is above 0.
		int iProperty = itemPropertyOld.StringExtra3;
		PropertyItem Pro1 = null;
		PropertyItem Pro2 = null;
		
		if(iProperty != 0)
		{
			int prop1 = itemPropertyOld.Get(iProperty) + itemOld.upLevel*itemPropertyOld.MainBase;
			int charProperty = iProperty;
			int charBaseProperty = theOtherProp.Get(charProperty);
			if(charBaseProperty > 0)
			{
				int charBaseNewProperty = charBaseProperty;
				charBaseNewProperty -= prop1;
				theOtherProp.Set(charProperty, charBaseNewProperty);
				
				Pro1 = new PropertyItem();
				Pro1.iIntOrPercent = 0;
				Pro1.iValue = -prop1;
				Pro1.propIndex = iProperty;
	
				// Entries are merged by propIndex so each property ends up in one row; the list is
				// still empty at this point, so Pro1 is always added.
				bool bIsMerge = false;
				for(int i=0; i<listPropCmp.Count; ++i)
				{
					if(listPropCmp[i].propIndex == Pro1.propIndex)
					{
						bIsMerge = true;
						listPropCmp[i].iValue += Pro1.iValue;
						break;
					}
				}
				
				if(!bIsMerge)
				{
					listPropCmp.Add(Pro1);
				}
			}
		}
		
		// The new item's main stat is added with a positive sign. If both items share that
		// property, it merges into Pro1's entry and the row shows the net change: -55 and +70 give
		// +15. The check reads theOtherProp after the old amount was taken off, so if that left it
		// at 0 or below, the new amount is not recorded.
		iProperty = itemPropertyNew.StringExtra3;
		if(iProperty != 0)
		{
			int prop1 = itemPropertyNew.Get(iProperty) + itemNew.upLevel*itemPropertyNew.MainBase;
			int charProperty = iProperty;
			int charBaseProperty = theOtherProp.Get(charProperty);
			if(charBaseProperty > 0)
			{
				int charBaseNewProperty = charBaseProperty;
				charBaseNewProperty += prop1;
				theOtherProp.Set(charProperty, charBaseNewProperty);
				
				Pro2 = new PropertyItem();
				Pro2.iIntOrPercent = 0;
				Pro2.iValue = prop1;
				Pro2.propIndex = iProperty;
	
				bool bIsMerge = false;
				for(int i=0; i<listPropCmp.Count; ++i)
				{
					if(listPropCmp[i].propIndex == Pro2.propIndex)
					{
						bIsMerge = true;
						listPropCmp[i].iValue += Pro2.iValue;
						break;
					}
				}
				
				if(!bIsMerge)
				{
					listPropCmp.Add(Pro2);
				}
			}
		}
		
		//Get cur suit buff property item list
		int iSuitID0 = itemPropertyOld.SuitID;
		int iSuitID1 = itemPropertyNew.SuitID;
		
		// Suit bonuses are compared only when the two suit IDs differ, and a suit ID of 0 or below
		// skips its half. num comes from GetEquipSuitNumByID. For the old suit, only tier index
		// num-1 is removed, since i < num && i >= num-1 matches just that index.
		if(iSuitID0 != iSuitID1)
		{
			if(iSuitID0 > 0)
			{
				int num = Singleton<sdGameItemMgr>.Instance.GetEquipSuitNumByID(iSuitID0);
				
				// Nine buff IDs are read from the suit's SuitSap1 to SuitSap9 SapID fields, and
				// int.Parse throws on a value that is not numeric; a missing suit table or entry
				// returns after the old rows were already destroyed.
				sdHashtable suitTable = sdConfDataMgr.Instance().GetTable("dmdssuitconfig.suits");
				if(suitTable == null)
					return;
				
				sdHashtable curSuit = (sdHashtable)suitTable[iSuitID0];
				if(curSuit == null)
					return;
				
				int[] iBuffIDs = new int[9];
				iBuffIDs[0] = int.Parse(curSuit["SuitSap1.SapID"].ToString());
				iBuffIDs[1] = int.Parse(curSuit["SuitSap2.SapID"].ToString());
				iBuffIDs[2] = int.Parse(curSuit["SuitSap3.SapID"].ToString());
				iBuffIDs[3] = int.Parse(curSuit["SuitSap4.SapID"].ToString());
				iBuffIDs[4] = int.Parse(curSuit["SuitSap5.SapID"].ToString());
				iBuffIDs[5] = int.Parse(curSuit["SuitSap6.SapID"].ToString());
				iBuffIDs[6] = int.Parse(curSuit["SuitSap7.SapID"].ToString());
				iBuffIDs[7] = int.Parse(curSuit["SuitSap8.SapID"].ToString());
				iBuffIDs[8] = int.Parse(curSuit["SuitSap9.SapID"].ToString());
				
				for(int i=0; i<9; ++i)
				{
					if(iBuffIDs[i] > 0)
					{
						// Buff IDs with no entry in the buff table are skipped.
						SBuffProperty buffProp = buffTable[iBuffIDs[i]] as SBuffProperty;
						if(buffProp == null)
							continue;
						
						if(i < num && i >= num-1)
						{
							// Each buff property is subtracted. Type 0 is a flat amount. Type 1 is
							// in ten-thousandths of the base stat from theOwnerProp: base 2000 and
							// value 500 give 2000*500/10000 = 100, truncated to int. Entries that
							// match no existing row are negated in place and then added to the
							// list.
							List<PropertyItem> lstPropBuff = sdConfDataMgr.Instance().GetBuffProperty(iBuffIDs[i]);
							for(int index=0; index<lstPropBuff.Count; ++index)
							{
								bool bIsMerge = false;
								for(int x=0; x<listPropCmp.Count; ++x)
								{
									if(listPropCmp[x].propIndex == lstPropBuff[index].propIndex)
									{
										if(lstPropBuff[index].iIntOrPercent == 0)
										{
											listPropCmp[x].iValue -= lstPropBuff[index].iValue;
										}
										else if(lstPropBuff[index].iIntOrPercent == 1)
										{
											int charProperty = lstPropBuff[index].propIndex;
											int charBaseProperty = theOwnerProp.Get(charProperty);
											float fProp = (float)charBaseProperty*lstPropBuff[index].iValue/10000f;
											listPropCmp[x].iValue -= (int)fProp;
										}
										
										bIsMerge = true;
										break;
									}
								}
								
								if(!bIsMerge)
								{
									if(lstPropBuff[index].iIntOrPercent == 0)
									{
										lstPropBuff[index].iValue = -lstPropBuff[index].iValue;
									}
									else if(lstPropBuff[index].iIntOrPercent == 1)
									{
										int charProperty = lstPropBuff[index].propIndex;
										int charBaseProperty = theOwnerProp.Get(charProperty);
										float fProp = (float)charBaseProperty*lstPropBuff[index].iValue/10000f;
										lstPropBuff[index].iValue = -(int)fProp;
									}
									
									listPropCmp.Add(lstPropBuff[index]);
								}
							}
						}
					}
				}
			}
			
			// iSuitID0 is reused for the new suit, so this block mirrors the one above with added
			// values and theOtherProp as the percent base.
			iSuitID0 = iSuitID1;
			if(iSuitID0 > 0)
			{
				int num = Singleton<sdGameItemMgr>.Instance.GetEquipSuitNumByID(iSuitID0);
				
				sdHashtable suitTable = sdConfDataMgr.Instance().GetTable("dmdssuitconfig.suits");
				if(suitTable == null)
					return;
				
				sdHashtable curSuit = (sdHashtable)suitTable[iSuitID0];
				if(curSuit == null)
					return;
				
				int[] iBuffIDs = new int[9];
				iBuffIDs[0] = int.Parse(curSuit["SuitSap1.SapID"].ToString());
				iBuffIDs[1] = int.Parse(curSuit["SuitSap2.SapID"].ToString());
				iBuffIDs[2] = int.Parse(curSuit["SuitSap3.SapID"].ToString());
				iBuffIDs[3] = int.Parse(curSuit["SuitSap4.SapID"].ToString());
				iBuffIDs[4] = int.Parse(curSuit["SuitSap5.SapID"].ToString());
				iBuffIDs[5] = int.Parse(curSuit["SuitSap6.SapID"].ToString());
				iBuffIDs[6] = int.Parse(curSuit["SuitSap7.SapID"].ToString());
				iBuffIDs[7] = int.Parse(curSuit["SuitSap8.SapID"].ToString());
				iBuffIDs[8] = int.Parse(curSuit["SuitSap9.SapID"].ToString());
				
				for(int i=0; i<9; ++i)
				{
					if(iBuffIDs[i] > 0)
					{
						SBuffProperty buffProp = buffTable[iBuffIDs[i]] as SBuffProperty;
						if(buffProp == null)
							continue;
						
						// Matches only i == num, so at most one tier of the new suit is counted.
						if(i >= num && i < num+1)
						{
							List<PropertyItem> lstPropBuff = sdConfDataMgr.Instance().GetBuffProperty(iBuffIDs[i]);
							for(int index=0; index<lstPropBuff.Count; ++index)
							{
								bool bIsMerge = false;
								for(int x=0; x<listPropCmp.Count; ++x)
								{
									if(listPropCmp[x].propIndex == lstPropBuff[index].propIndex)
									{
										if(lstPropBuff[index].iIntOrPercent == 0)
										{
											listPropCmp[x].iValue += lstPropBuff[index].iValue;
										}
										else if(lstPropBuff[index].iIntOrPercent == 1)
										{
											int charProperty = lstPropBuff[index].propIndex;
											int charBaseProperty = theOtherProp.Get(charProperty);
											float fProp = (float)charBaseProperty*lstPropBuff[index].iValue/10000f;
											listPropCmp[x].iValue += (int)fProp;
										}
										
										bIsMerge = true;
										break;
									}
								}
								
								if(!bIsMerge)
								{
									if(lstPropBuff[index].iIntOrPercent == 0)
									{
										lstPropBuff[index].iValue = lstPropBuff[index].iValue;
									}
									else if(lstPropBuff[index].iIntOrPercent == 1)
									{
										int charProperty = lstPropBuff[index].propIndex;
										int charBaseProperty = theOtherProp.Get(charProperty);
										float fProp = (float)charBaseProperty*lstPropBuff[index].iValue/10000f;
										lstPropBuff[index].iValue = (int)fProp;
									}
									
									listPropCmp.Add(lstPropBuff[index]);
								}
							}
						}
					}
				}
			}
		}
		
		//Get cur equip buff property item list
		if(itemOld.iRDNum2 > 0)
		{
			for(int i=0; i<itemOld.iRDNum2; ++i)
			{
				int iBuffID = itemOld.iRDList2[i];
				if(iBuffID > 0)
				{
					List<PropertyItem> lstPropBuff = sdConfDataMgr.Instance().GetBuffProperty(iBuffID);
					for(int index=0; index<lstPropBuff.Count; ++index)
					{
						bool bIsMerge = false;
						for(int x=0; x<listPropCmp.Count; ++x)
						{
							if(listPropCmp[x].propIndex == lstPropBuff[index].propIndex)
							{
								if(lstPropBuff[index].iIntOrPercent == 0)
								{
									listPropCmp[x].iValue -= lstPropBuff[index].iValue;
								}
								else if(lstPropBuff[index].iIntOrPercent == 1)
								{
									int charProperty = lstPropBuff[index].propIndex;
									int charBaseProperty = theOwnerProp.Get(charProperty);
									float fProp = (float)charBaseProperty*lstPropBuff[index].iValue/10000f;
									listPropCmp[x].iValue -= (int)fProp;
								}
								
								bIsMerge = true;
								break;
							}
						}
						
						if(!bIsMerge)
						{
							if(lstPropBuff[index].iIntOrPercent == 0)
							{
								lstPropBuff[index].iValue = -lstPropBuff[index].iValue;
							}
							else if(lstPropBuff[index].iIntOrPercent == 1)
							{
								int charProperty = lstPropBuff[index].propIndex;
								int charBaseProperty = theOwnerProp.Get(charProperty);
								float fProp = (float)charBaseProperty*lstPropBuff[index].iValue/10000f;
								lstPropBuff[index].iValue = -(int)fProp;
							}
							
							listPropCmp.Add(lstPropBuff[index]);
						}
					}
				}
			}
		}
		
		// The new item's extra buff properties are added with theOtherProp as the percent base,
		// matching the new suit block.
		if(itemNew.iRDNum2 > 0)
		{
			for(int i=0; i<itemNew.iRDNum2; ++i)
			{
				int iBuffID = itemNew.iRDList2[i];
				if(iBuffID > 0)
				{
					List<PropertyItem> lstPropBuff = sdConfDataMgr.Instance().GetBuffProperty(iBuffID);
					for(int index=0; index<lstPropBuff.Count; ++index)
					{
						bool bIsMerge = false;
						for(int x=0; x<listPropCmp.Count; ++x)
						{
							if(listPropCmp[x].propIndex == lstPropBuff[index].propIndex)
							{
								if(lstPropBuff[index].iIntOrPercent == 0)
								{
									listPropCmp[x].iValue += lstPropBuff[index].iValue;
								}
								else if(lstPropBuff[index].iIntOrPercent == 1)
								{
									int charProperty = lstPropBuff[index].propIndex;
									int charBaseProperty = theOtherProp.Get(charProperty);
									float fProp = (float)charBaseProperty*lstPropBuff[index].iValue/10000f;
									listPropCmp[x].iValue += (int)fProp;
								}
								
								bIsMerge = true;
								break;
							}
						}
						
						if(!bIsMerge)
						{
							if(lstPropBuff[index].iIntOrPercent == 0)
							{
								lstPropBuff[index].iValue = lstPropBuff[index].iValue;
							}
							else if(lstPropBuff[index].iIntOrPercent == 1)
							{
								int charProperty = lstPropBuff[index].propIndex;
								int charBaseProperty = theOtherProp.Get(charProperty);
								float fProp = (float)charBaseProperty*lstPropBuff[index].iValue/10000f;
								lstPropBuff[index].iValue = (int)fProp;
							}
							
							listPropCmp.Add(lstPropBuff[index]);
						}
					}
				}
			}
		}
		
		// Property rows are drawn only when the list has entries. Gains come first from txtItem0,
		// then losses from txtItem1 showing the absolute value. An entry whose net change is zero
		// gets no row, though the title still shows.
		if(listPropCmp.Count > 0)
		{
			if(titleItem0 != null)
			{
				titleItem0.transform.localPosition = new Vector3(titleItem0.transform.localPosition.x, g_PosY, 0);
				titleItem0.SetActive(true);
				g_PosY -= g_TitleHeight;
			}
			
			int iNum = 0;
            // i is a y cursor shared by both loops, so the loss rows continue directly below the
            // gain rows.
            int i = g_PosY;
            foreach (PropertyItem rp in listPropCmp)
            {
                 if (rp.iValue <=0) continue;
                    objItem = Instantiate(txtItem0) as GameObject;
                    objItem.transform.parent = txtItem0.transform.parent;
                    objItem.transform.localPosition = txtItem0.transform.localPosition;
                    objItem.transform.localScale = txtItem0.transform.localScale;
                    Vector3 relativePos = objItem.transform.localPosition;
                    relativePos.y = i;
                    objItem.transform.localPosition = relativePos;
                
                    objItem.transform.FindChild("txtTitle").gameObject.GetComponent<UILabel>().text = sdConfDataMgr.Instance().GetShowStr(sdActorInterface.BasePropertyName[rp.propIndex]) + ":";
                    objItem.transform.FindChild("txtNum").gameObject.GetComponent<UILabel>().text = rp.iValue.ToString();
                    // The child named add is placed 2 units right of the title label's edge, using
                    // the label's width, and the number 25 units beyond it, so the row adapts to
                    // the length of the property name.
                    objItem.transform.FindChild("add").localPosition = new Vector3(objItem.transform.FindChild("txtTitle").localPosition.x + objItem.transform.FindChild("txtTitle").gameObject.GetComponent<UILabel>().width + 2, 4, 0);
                    objItem.transform.FindChild("txtNum").localPosition = new Vector3(objItem.transform.FindChild("add").localPosition.x+25, 0, 0);
	                    
                    objItem.SetActive(true);
                    m_ObjList.Add(objItem);
                    
                    i -= g_ItemHeight;
                    iNum++;
            }
            foreach (PropertyItem rp in listPropCmp)
            {
                if (rp.iValue >= 0) continue;
                    objItem = Instantiate(txtItem1) as GameObject;
                    objItem.transform.parent = txtItem1.transform.parent;
                    objItem.transform.localPosition = txtItem1.transform.localPosition;
                    objItem.transform.localScale = txtItem1.transform.localScale;
                    Vector3 relativePos = objItem.transform.localPosition;
                    relativePos.y = i;
                    objItem.transform.localPosition = relativePos;
                
                    objItem.transform.FindChild("txtTitle").gameObject.GetComponent<UILabel>().text = sdConfDataMgr.Instance().GetShowStr(sdActorInterface.BasePropertyName[rp.propIndex]) + ":";
                    objItem.transform.FindChild("txtNum").gameObject.GetComponent<UILabel>().text =Mathf.Abs(rp.iValue).ToString();
                    // Same layout as the gain row, except the add marker sits at y 1 instead of 4.
                    objItem.transform.FindChild("add").localPosition = new Vector3(objItem.transform.FindChild("txtTitle").localPosition.x + objItem.transform.FindChild("txtTitle").gameObject.GetComponent<UILabel>().width + 2, 1, 0);
                objItem.transform.FindChild("txtNum").localPosition = new Vector3(objItem.transform.FindChild("add").localPosition.x+25, 0, 0);
                    objItem.SetActive(true);
                    m_ObjList.Add(objItem);

                    i -= g_ItemHeight;
                    iNum++;
            }
            // Carries the cursor past the last property row and leaves a 10-unit gap before the
            // buff section.
            g_PosY = i;
            g_PosY -= 10;
		}
		else
		{
			if(titleItem0 != null)
			{
				titleItem0.SetActive(false);
			}
		}
		
		// Buff descriptions are listed when either item has entries in iRDList. The new item's
		// buffs come first, with locale text 5603 as a prefix in yellow; the old item's follow,
		// with 5795 as a prefix in grey. IDs of 0 or below, or IDs missing from the buff table,
		// are skipped.
		if(itemNew.iRDNum+itemOld.iRDNum > 0)
		{
			if(titleItem1 != null)
			{
				titleItem1.transform.localPosition = new Vector3(titleItem1.transform.localPosition.x, g_PosY, 0);
				titleItem1.SetActive(true);
				g_PosY -= g_TitleHeight;
			}
			
			for(int i=0; i<itemNew.iRDNum; ++i)
			{
				int iBuffID = itemNew.iRDList[i];
				if(iBuffID > 0)
				{
					SBuffProperty buffProp = buffTable[iBuffID] as SBuffProperty;
					if(buffProp == null)
						continue;
					
					objItem = Instantiate(txtItem2) as GameObject;
					objItem.transform.parent = txtItem2.transform.parent;
					objItem.transform.localPosition = txtItem2.transform.localPosition;
					objItem.transform.localScale = txtItem2.transform.localScale;
					
					Vector3 relativePos = objItem.transform.localPosition;
					relativePos.y = g_PosY;
					objItem.transform.localPosition = relativePos;
					
					objItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5603")+buffProp.szDescription_DESCRIPTION_LEN_;
					objItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().color = new Color(255f/255f, 239f/255f, 57f/255f, 255f/255f);
					
					objItem.SetActive(true);
					m_ObjList.Add(objItem);
					
					// The cursor moves down by the label's height plus 10, so a description that
					// wraps to several lines takes more space.
					g_PosY = g_PosY-objItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().height-10;
				}
			}
			
			for(int i=0; i<itemOld.iRDNum; ++i)
			{
				int iBuffID = itemOld.iRDList[i];
				if(iBuffID > 0)
				{
					SBuffProperty buffProp = buffTable[iBuffID] as SBuffProperty;
					if(buffProp == null)
						continue;
					
					objItem = Instantiate(txtItem2) as GameObject;
					objItem.transform.parent = txtItem2.transform.parent;
					objItem.transform.localPosition = txtItem2.transform.localPosition;
					objItem.transform.localScale = txtItem2.transform.localScale;
					
					Vector3 relativePos = objItem.transform.localPosition;
					relativePos.y = g_PosY;
					objItem.transform.localPosition = relativePos;
					
					objItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5795")+buffProp.szDescription_DESCRIPTION_LEN_;
					objItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().color = new Color(180f/255f, 180f/255f, 180f/255f, 255f/255f);
					
					objItem.SetActive(true);
					m_ObjList.Add(objItem);
					
					g_PosY = g_PosY-objItem.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().height-10;
				}
			}
		}
		else
		{
			if(titleItem1 != null)
			{
				titleItem1.SetActive(false);
			}
		}


        // Copies the rows into an array, since sdArrowBar.SetItems takes GameObject[].
        GameObject[] box = new GameObject[m_ObjList.Count];
        for (int i = 0; i < m_ObjList.Count; i++)
        {
            box[i] = m_ObjList[i];
        }
        if (arrawBar)
        {
            arrawBar.GetComponent<sdArrowBar>().SetItems(box);
            // The bar appears once the cursor has reached -50 or lower, meaning the rows extend at
            // least that far below the panel's origin.
            if (g_PosY <= -50)
            {
                arrawBar.SetActive(true);
            }
            else
            {
                arrawBar.SetActive(false);
            }

        }

        
    }
}
