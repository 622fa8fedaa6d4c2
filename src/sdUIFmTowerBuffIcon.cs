/*
 * Fills one buff-choice icon from config. The tower's TowerBuff keys give the buff ID and star
 * cost, and the buff table gives the icon and name. The buff's properties fill up to two
 * percentage labels. SetSelect shows the highlight and scales the icon; the click handler calls it
 * to keep at most one of the three icons selected.
 */
using UnityEngine;
using System.Collections.Generic;

public class sdUIFmTowerBuffIcon : MonoBehaviour {
	
	public bool m_bSelected = false;
	
	public int m_iTowerID	= -1;
	public int m_iBuffIndex = -1;
	
	public GameObject select;
	public GameObject iconpic;
	public GameObject buffName;
	public GameObject lbProp0;
	public GameObject lbProp1;

	public GameObject lbHint;
	public GameObject star;
	
	void Awake() {
	}
	
	void Start () {
	}
	
	void Update () {
		
	}
	
	public void SetTowerBuffInfo(int iTowerID, int iBuffIndex, bool bSelect)
	{
		// A negative index returns before anything changes, including the selection state.
		if (iBuffIndex < 0)
		{
			return;
		}
		
		m_iTowerID = iTowerID;
		m_iBuffIndex = iBuffIndex;
		m_bSelected = bSelect;
		
		sdHashtable BuffProts = sdConfDataMgr.Instance().m_Buff;
		
		if (BuffProts != null)
		{
			int FMTowerID = m_iTowerID;
			
			int BuffID = 0;
			int BuffCost = 0;
			
			// Index 0 reads TowerBuff1, 1 reads TowerBuff2, and any other index reads TowerBuff3.
			if (iBuffIndex == 0)
			{
				BuffID = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(FMTowerID, "TowerBuff1.BuffID"));
				BuffCost = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(FMTowerID, "TowerBuff1.Cost"));
			}
			else if (iBuffIndex == 1)
			{
				BuffID = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(FMTowerID, "TowerBuff2.BuffID"));
				BuffCost = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(FMTowerID, "TowerBuff2.Cost"));
			}
			else
			{
				BuffID = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(FMTowerID, "TowerBuff3.BuffID"));
				BuffCost = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(FMTowerID, "TowerBuff3.Cost"));
			}
			
			SBuffProperty fight_spell_big = BuffProts[BuffID] as SBuffProperty;
			// An unknown buff ID leaves all labels as they were, but the selection below is still
			// applied.
			if (fight_spell_big != null)
			{
				if (iconpic != null)
				{
					iconpic.GetComponent<UISprite>().spriteName = fight_spell_big.icon;	
				}
				
				if (buffName != null)
				{
					buffName.GetComponent<UILabel>().text = fight_spell_big.szName_ROLE_NAME_LEN_;	
				}
				
				if (lbProp0 != null && lbProp1 != null)
				{
					lbProp0.SetActive(false);
					lbProp1.SetActive(false);
					
					List<PropertyItem>  PropList= sdConfDataMgr.Instance().GetBuffProperty(BuffID);
					// Both labels are hidden first and only the first two properties are shown;
					// any further ones are ignored.
					for (int i = 0; i < PropList.Count; i++)
					{
						string szValueDesc = string.Empty;
							 
						if (PropList[i].propIndex == 69)	// 공격력 증가
						{
							szValueDesc = EyeLocale.GetLocalText("5417");
						}  
						else if (PropList[i].propIndex == 5)  // 이동 속도
						{
							szValueDesc = EyeLocale.GetLocalText("5418");
						}
						
						// Other property indexes get an empty description, leaving only the value.
						int IValue = 0;
						// The config value is divided by 100 and truncated; for example, 1550
						// gives 15.5, shown as "+15%".
						float fValue = (float)PropList[i].iValue / 100;
						IValue = (int)fValue;
						
						if (i == 0)
						{
							lbProp0.GetComponent<UILabel>().text = szValueDesc + "+" + IValue.ToString() + "%";
							lbProp0.SetActive(true);
						}
						else if (i == 1)
						{
							lbProp1.GetComponent<UILabel>().text = szValueDesc + "+" + IValue.ToString() + "%";
							lbProp1.SetActive(true);
						}
					}
				}
				
				if (lbHint != null && star != null)
				{
					// The hint is written only when both the hint label and the star exist; the
					// star itself is not changed here.
					lbHint.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5890")	+ BuffCost.ToString();
				}
			}
		}
		
		SetSelect(bSelect);
	}
	
	public void SetSelect(bool bSelect)
	{
		m_bSelected = bSelect;	
		if (select != null)
		{
			select.SetActive(m_bSelected);
		}
		
		if (bSelect == true)
		{
			// A selected icon grows to 1.05 scale and an unselected one shrinks to 0.95.
			gameObject.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
		}
		else
		{
			gameObject.transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
		}
	}
}
