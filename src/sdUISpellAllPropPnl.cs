/*
 * Sums the properties of all spell items returned by sdGameItemMgr into four groups. Base
 * properties are added up by propIndex, skill buff ids are kept as a list, suit bonus lines are
 * kept as unique strings, and buff properties from iRDList2 are added up by propIndex. It then
 * destroys the rows it built last time and lays out new rows from the top down, starting at
 * titleItem0's y. Each group that has content gets a title followed by rows cloned from the
 * txtItem templates. The rows are handed to the arrow bar, which is shown only when the content
 * runs low enough.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class sdUISpellAllPropPnl : MonoBehaviour {
	public GameObject titleItem0;	//기본 속성 Title
	public GameObject titleItem1;
	public GameObject titleItem2;
	public GameObject titleItem3;
	public GameObject txtItem0;		//기본 속성 Text
	public GameObject txtItem1;		//기본 속성 Text
	public GameObject txtItem2;		//속성 Text
	public GameObject txtItem3;		//속성 Text
	public GameObject arrawBar;
	
	public List<GameObject> m_ObjList = new List<GameObject>();
	
	void Awake(){
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	private void OnClick(){
	}

	/// <summary>
	/// Returns early if either config table is missing, and the rows from the last call stay as
	/// they are.
	/// </summary>
	public void CreateAllPropUI(){
		List<PropertyItem> baseProperty = new List<PropertyItem>();
		
		List<int> buffPropList = new List<int>();
		List<string> suitPropList = new List<string>();
		List<PropertyItem> allBuffProList = new List<PropertyItem>();
		sdHashtable buffTable = sdConfDataMgr.Instance().m_Buff;
		if(buffTable == null)
			return;
		
		sdHashtable suitTable = sdConfDataMgr.Instance().GetTable("dmdssuitconfig.suits");
		if (suitTable == null)
			return;
		
		System.Collections.Hashtable spellItem = Singleton<sdGameItemMgr>.Instance.GetAllSpellItem(2, -1);
		
		foreach (System.Collections.DictionaryEntry de in spellItem) {
			sdGameItem gameItem = de.Value as sdGameItem;
			if (gameItem == null)
				continue;
			
			sdItemProperty curItem = null;
			curItem = sdConfDataMgr.Instance().GetItemById(gameItem.templateID);
			if (curItem == null)
				continue;
			
			/////基本属性/////
			int basePropIndex = curItem.StringExtra3; 
			// A StringExtra3 of -1 means the item has no base property. The value grows with
			// upLevel: if Get returns 50, upLevel is 3 and MainBase is 10, the value is 50 + 30 =
			// 80, which is added to any earlier entry with the same index.
			if (basePropIndex != -1) {
				int baseValue = curItem.Get(basePropIndex) + gameItem.upLevel * curItem.MainBase; 
				bool bfind = false;
				for (int i = 0; i < baseProperty.Count; i++) { 
					if (basePropIndex == baseProperty[i].propIndex) { 
						baseProperty[i].iValue += baseValue; 
						bfind = true;
						break; 
					} 
				} 
				if(bfind == false){
					PropertyItem item = new PropertyItem();
					item.propIndex = basePropIndex;
					item.iValue = baseValue;
					baseProperty.Add(item); 
				} 
			}/////基本属性/////
			
			/////技能属性/////
			for (int i = 0; i < gameItem.iRDNum; i ++) {
				int rdIndex = gameItem.iRDList[i];
				if ( rdIndex > 0 ) {
					buffPropList.Add(rdIndex);
				}
			}/////技能属性/////

			/////Suit属性/////
			int suitID = curItem.SuitID;
			if (suitID > 0) {
				int suitSpellNum = Singleton<sdGameItemMgr>.Instance.GetEquipSuitNumByID(suitID);

				sdHashtable suitBuff = (sdHashtable)suitTable[suitID];
				// This continue also skips the iRDList2 section below for this item.
				if (suitBuff == null)
					continue;
				
				int[] sapID = new int[9];
				// int.Parse throws on text that isn't an integer, so each of the nine SapID fields
				// must hold a number.
				sapID[0]= int.Parse(suitBuff["SuitSap1.SapID"].ToString());
				sapID[1]= int.Parse(suitBuff["SuitSap2.SapID"].ToString());
				sapID[2]= int.Parse(suitBuff["SuitSap3.SapID"].ToString());
				sapID[3]= int.Parse(suitBuff["SuitSap4.SapID"].ToString());
				sapID[4]= int.Parse(suitBuff["SuitSap5.SapID"].ToString());
				sapID[5]= int.Parse(suitBuff["SuitSap6.SapID"].ToString());
				sapID[6]= int.Parse(suitBuff["SuitSap7.SapID"].ToString());
				sapID[7]= int.Parse(suitBuff["SuitSap8.SapID"].ToString());
				sapID[8]= int.Parse(suitBuff["SuitSap9.SapID"].ToString());
				// Part i is listed only if its id is positive and i is below the equipped count.
				// With 3 equipped, parts 0 to 2 can show and are numbered 1 to 3. The line is the
				// suit name, then the "5588" format with the part number, then the buff
				// description if buffTable has it. Identical lines are kept once.
				for (int i = 0; i < 9; i ++) {
					if (sapID[i] > 0 && i < suitSpellNum) {
						string szPropContent = suitBuff["Name"].ToString() + string.Format(EyeLocale.GetLocalText("5588"), i + 1);
						SBuffProperty suitProp = buffTable[sapID[i]] as SBuffProperty;
						if (suitProp != null) {
							szPropContent += suitProp.szDescription_DESCRIPTION_LEN_;
						}
						
						if (!suitPropList.Contains(szPropContent)) {
							suitPropList.Add(szPropContent);
						}
					}
				}
			}/////Suit属性/////
			
			/////圣痕属性/////
			for (int i = 0; i < gameItem.iRDNum2; i ++) {
				int rdIndex = gameItem.iRDList2[i];
				if ( rdIndex > 0 ) {
					List<PropertyItem> list = sdConfDataMgr.Instance().GetBuffProperty(rdIndex);
					for (int n = 0; n < list.Count; n ++) {
						bool bFind = false;
						for (int m = 0; m < allBuffProList.Count; m ++) {
							if (allBuffProList[m].propIndex == list[n].propIndex) {
								allBuffProList[m].iValue += list[n].iValue;
								bFind = true;
								break;
							}
						}

						if(bFind == false){
							allBuffProList.Add(list[n]);
						}
					}
				}
			}
		}/////圣痕属性/////
		
		//清空:
		foreach (GameObject obj in m_ObjList) {
			Destroy(obj);
		}
		m_ObjList.Clear();
		
		// Layout lowers yPos as it goes. A title takes 35, a two-column row takes deltPos (30), a
		// text row takes its label height plus 10, and 10 separates the groups.
		int yPos = (int)titleItem0.transform.localPosition.y;
		int deltPos = 30;
		GameObject obj1 = null;
		
		//基本属性:
		if (baseProperty.Count > 0)
		{
			if (titleItem0 != null){
				titleItem0.SetActive(true);
				yPos -= 35;
			}

			int i = 0;
			int y = yPos;
			string szName = string.Empty;
			foreach (PropertyItem item in baseProperty) {
				// BasePropertyName is indexed directly by propIndex.
				szName = sdConfDataMgr.Instance().GetShowStr(sdActorInterface.BasePropertyName[item.propIndex]);//GetShowStr:value:PropertyLable->BasePropertyName取值->找name
				// An even index starts a new row from txtItem0 and lowers y by 30, except for the
				// first row. An odd index goes beside it from txtItem1 at the same y.
				int type = i % 2;
				if (type == 0){
					if (i > 0) y -= 30;
					
					obj1 = Instantiate(txtItem0) as GameObject;
					obj1.transform.parent = txtItem0.transform.parent;
					obj1.transform.localPosition = txtItem0.transform.localPosition;
					obj1.transform.localScale = txtItem0.transform.localScale;
					Vector3 pos = obj1.transform.localPosition;
					pos.y = y;
					obj1.transform.localPosition = pos;
					
					string str0 = string.Format("{0}: ", szName);
					string str1 = string.Format("[c]+{0}[/c]", item.iValue);
					obj1.transform.FindChild("txtTitle").gameObject.GetComponent<UILabel>().text = str0 + str1;
					
					obj1.SetActive(true);
					m_ObjList.Add(obj1);
				}
				else{
					obj1 = Instantiate(txtItem1) as GameObject;
					obj1.transform.parent = txtItem1.transform.parent;
					obj1.transform.localPosition = txtItem1.transform.localPosition;
					obj1.transform.localScale = txtItem1.transform.localScale;
					Vector3 pos = obj1.transform.localPosition;
					pos.y = y;
					obj1.transform.localPosition = pos;
					
					string str0 = string.Format("{0}: ", szName);
					string str1 = string.Format("[c]+{0}[/c]", item.iValue);
					obj1.transform.FindChild("txtTitle").gameObject.GetComponent<UILabel>().text = str0 + str1;
					
					obj1.SetActive(true);
					m_ObjList.Add(obj1);
				}
				
				i ++;
			}

			if (baseProperty.Count > 0) {
				// The number of rows is the count divided by 2, rounded up, so 5 properties use 3
				// rows and yPos drops by 90.
				int num = baseProperty.Count / 2;
				int left = baseProperty.Count % 2;
				if (left > 0) {
					num ++;
				}
				yPos -= num * deltPos;
			}
			yPos -= 10;
		}else{
			if (titleItem0 != null){
				titleItem0.SetActive(false);
			}
		}
		//基本属性:
		
		//技能属性:
		if (buffPropList.Count > 0) 
		{
			if (titleItem1 != null) {
				// Each later title is moved to the current yPos before its rows are placed.
				titleItem1.transform.localPosition = new Vector3(titleItem1.transform.localPosition.x, yPos, 0);
				titleItem1.SetActive(true);
				yPos -= 35;
			}
			
			foreach (int buff in buffPropList) {
				if (buff > 0) {
					SBuffProperty newBuff = buffTable[buff] as SBuffProperty;
					if (newBuff == null)
						continue;
					
					obj1 = Instantiate(txtItem2) as GameObject;
					obj1.transform.parent = txtItem2.transform.parent;
					obj1.transform.localPosition = txtItem2.transform.localPosition;
					obj1.transform.localScale = txtItem2.transform.localScale;
					
					Vector3 pos = obj1.transform.localPosition;
					pos.y = yPos;
					obj1.transform.localPosition = pos;
					
					obj1.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().text = newBuff.szDescription_DESCRIPTION_LEN_;

					obj1.SetActive(true);
					m_ObjList.Add(obj1);
					
					// Each row lowers yPos by its own label height, so a wrapped description
					// pushes the next row down.
					yPos -= obj1.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().height + 10;
				}
			}
			yPos -= 10;
		}else{
			if (titleItem1 != null) {
				titleItem1.SetActive(false);
			}
		}
		//技能属性:
		
		//Suit属性:
		if (suitPropList.Count > 0) 
		{
			if (titleItem2 != null) {
				titleItem2.transform.localPosition = new Vector3(titleItem2.transform.localPosition.x, yPos, 0);
				titleItem2.SetActive(true);
				yPos -= 35;
			}
			
			foreach (string item in suitPropList) {
				obj1 = Instantiate(txtItem3) as GameObject;
				obj1.transform.parent = txtItem3.transform.parent;
				obj1.transform.localPosition = txtItem3.transform.localPosition;
				obj1.transform.localScale = txtItem3.transform.localScale;
				
				Vector3 pos = obj1.transform.localPosition;
				pos.y = yPos;
				obj1.transform.localPosition = pos;
				
				obj1.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().text = item;
				// Suit lines use a fixed green color.
				obj1.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().color = new Color(84f/255f, 222f/255f, 24f/255f);

				obj1.SetActive(true);
				m_ObjList.Add(obj1);
				
				yPos -= obj1.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().height + 10;
			}
			
			yPos -= 10;
		}else{
			if (titleItem2 != null) {
				titleItem2.SetActive(false);
			}
		}
		//Suit属性:
		
		//Buff 圣痕属性:
		if (allBuffProList.Count > 0) 
		{
			if (titleItem3 != null) {
				// This title takes its x from titleItem0, not from itself.
				titleItem3.transform.localPosition = new Vector3(titleItem0.transform.localPosition.x, yPos, 0);
				titleItem3.SetActive(true);
				yPos -= 35;
			}
			
			int m = 0;
			int y = yPos;
			string szName = string.Empty;
			foreach (PropertyItem item in allBuffProList) {
				szName = sdConfDataMgr.Instance().GetShowStr(sdActorInterface.BasePropertyName[item.propIndex]);
				int type = m % 2;
				if (type == 0){
					// Uses the same two-column layout as the base group, with blue text. yPos
					// isn't lowered after these rows, so the arrow bar check below doesn't count
					// them.
					if (m > 0) y -= deltPos;
					
					obj1 = Instantiate(txtItem0) as GameObject;
					obj1.transform.parent = txtItem0.transform.parent;
					obj1.transform.localPosition = txtItem0.transform.localPosition;
					obj1.transform.localScale = txtItem0.transform.localScale;
					Vector3 pos = obj1.transform.localPosition;
					pos.y = y;
					obj1.transform.localPosition = pos;
					
					obj1.transform.FindChild("txtTitle").gameObject.GetComponent<UILabel>().color = new Color(121f/255f, 156f/255f, 255f/255f, 1.0f);
					string str0 = string.Format("{0}: ", szName);
					string str1;
					// When iIntOrPercent is 1, the value is divided by 100 using integer division,
					// so 1250 shows +12 and 99 shows +0.
					if (item.iIntOrPercent == 1) {
						str1 = string.Format("[c]+{0}[/c]", item.iValue/100); //Real 用百分比代替
					} else {
						str1 = string.Format("[c]+{0}[/c]", item.iValue);
					}
					obj1.transform.FindChild("txtTitle").gameObject.GetComponent<UILabel>().text = str0 + str1;
					
					obj1.SetActive(true);
					m_ObjList.Add(obj1);
				}
				else{
					obj1 = Instantiate(txtItem1) as GameObject;
					obj1.transform.parent = txtItem1.transform.parent;
					obj1.transform.localPosition = txtItem1.transform.localPosition;
					obj1.transform.localScale = txtItem1.transform.localScale;
					Vector3 pos = obj1.transform.localPosition;
					pos.y = y;
					obj1.transform.localPosition = pos;
					
					obj1.transform.FindChild("txtTitle").gameObject.GetComponent<UILabel>().color = new Color(121f/255f, 156f/255f, 255f/255f, 1.0f);
					string str0 = string.Format("{0}: ", szName);
					string str1;
					if (item.iIntOrPercent == 1) {
						str1 = string.Format("[c]+{0}[/c]", item.iValue/100); //Real 用百分比代替
					} else {
						str1 = string.Format("[c]+{0}[/c]", item.iValue);
					}
					obj1.transform.FindChild("txtTitle").gameObject.GetComponent<UILabel>().text = str0 + str1;
					
					obj1.SetActive(true);
					m_ObjList.Add(obj1);
				}
				
				m ++;
			}
		}else{
			if (titleItem3 != null) {
				titleItem3.SetActive(false);
			}
		}
		//Buff 圣痕属性:

		GameObject[] objs = new GameObject[m_ObjList.Count];
		for (int i = 0; i < m_ObjList.Count; i ++) {
			objs[i] = m_ObjList[i];
		}
		if (arrawBar){
			arrawBar.GetComponent<sdArrowBar>().SetItems(objs);
			// The arrow bar is shown only when the laid-out content reaches y -125 or lower.
			if(yPos <= -125){
				arrawBar.SetActive(true);
			}else{
				arrawBar.SetActive(false);
			}
		}

	}
}
