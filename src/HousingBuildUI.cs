/*
 * Runs the construction window. Show lists every buildable building and starts loading the
 * building info panel if none is assigned. Tab toggles call TabValueChange, which turns the tab
 * name into a category for SetUI. SetUI hides all list entries, then shows or creates those for
 * that category, or lists placed storage objects when the category is past the category count.
 * Each entry is named "bID_uID"; SetUI uses that name to reuse entries, and BuildClick parses it
 * to open the info panel.
 */
using UnityEngine;
using System.Collections;

public class HousingBuildUI : CBaseUI {

	[SerializeField] GameObject buildingCopyItem = null;
	[SerializeField] GameObject buildingListRoot = null;
	[SerializeField] HousingBuildInfoUI buildInfoUI = null;

	public override eUI Get_ui_type()
	{
		return eUI.HOUSING_BUILD;
	}

	public override void Show()
	{
		base.Show();
		sdTownTopUI.ThisComponent().SetInfo(true, "Construction");
		SetUI(0);

		// buildInfoUI stays null until LoadHousingBuildInfoPrefab runs, and SetUI and BuildClick
		// skip the panel while it is null.
		PreLoadHousingBuildInfoUI();

	}

	void PreLoadHousingBuildInfoUI()
	{
		if(buildInfoUI == null)
		{
			ResLoadParams param = new ResLoadParams();
			Singleton<sdResourceMgr>.Instance.LoadResource ("UI/UIPrefab/$Housing/HousingBuildInfoUI.prefab", LoadHousingBuildInfoPrefab, param);
		}
	}

	void LoadHousingBuildInfoPrefab(ResLoadParams param, Object obj)
	{
		if(obj == null)
			return;
		
		GameObject viewObject = Instantiate( obj ) as GameObject;
		viewObject.transform.parent = transform;
		viewObject.transform.localPosition = Vector3.zero;
		viewObject.transform.localScale = Vector3.one;
		// The panel starts hidden and is shown only through BuildClick.
		viewObject.SetActive(false);
		buildInfoUI = viewObject.GetComponent<HousingBuildInfoUI>();
	}

	public override void Hide()
	{
		base.Hide();
	}

	public override bool Back()
	{
		// An open info panel is closed first and Back returns false; otherwise the top bar title
		// is cleared and true is returned.
		if(buildInfoUI != null && buildInfoUI.gameObject.activeSelf == true)
		{
			buildInfoUI.HideUI();
			return false;
		}

		sdTownTopUI.ThisComponent().SetInfo(true, string.Empty);
		return true;
	}


	void AddBuildingItem(int _bID, ulong _uID)
	{
		 if(buildingCopyItem == null)
		 	return;

		GameObject buildingObject = Instantiate(buildingCopyItem) as GameObject;
		buildingObject.transform.parent = buildingListRoot.transform;
		buildingObject.transform.localPosition = Vector3.zero;
		buildingObject.transform.localScale = Vector3.one;
		// The name encodes building id and unique id, such as "12_0" for building 12 that is not
		// yet built.
		buildingObject.transform.name = _bID.ToString()+"_"+_uID.ToString();
		buildingObject.SetActive(true);

		BuildingItem item = buildingObject.GetComponent<BuildingItem>();
		item.Init(_bID);
	}

	public void TabValueChange()
	{
		// Only the toggle being switched on reacts, so the tab losing selection triggers no
		// reload.
		if(UIToggle.current.value)
		{

			if(UIToggle.current.name.Length > "tab_".Length)
			{
				int category = 0;
				// "tab_3" yields 3; a name that fails to parse leaves 0, the all-categories view.
				int.TryParse(UIToggle.current.name.Substring("tab_".Length),out category);
				SetUI(category);
			}
		}

	}

	public void SetUI(int _category)
	{
		UIGrid grid = buildingListRoot.GetComponent<UIGrid>();

		foreach(Transform child in buildingListRoot.transform)
		{
			child.gameObject.SetActive(false);
		}

		Hashtable categoryList = sdConfDataMgr.Instance().GetHousingBuildingCategoryList();

		// 창고
		if(_category > categoryList.Count)
		{
			// Any category above the category count, such as the Storage tab's 100 when there are
			// fewer categories, lists placed storage objects by their unique ids.
			foreach(HousingBuildObjectInfo objInfo in Singleton<HousingDataManager>.Instance.StorageObj.Values)
			{
				Transform childObj = buildingListRoot.transform.FindChild(objInfo.BID.ToString()+"_"+objInfo.UID.ToString());
				if(childObj != null)
				{
					childObj.gameObject.SetActive(true);
				} 
				else
				{
					AddBuildingItem(objInfo.BID, objInfo.UID);
				}
			}
		}
		else  // 건물
		{
			// 아직 건설되진 않았지만, 건설 가능한 리스트
			
			foreach(HousingBuildingData bData in sdConfDataMgr.Instance().GetHousingBuildingDataList().Values)
			{
				// Category 0 shows every buildable building; entries in this branch always use
				// unique id 0.
				if(_category == 0 || _category == bData.categoryid)
				{
					Transform childObj = buildingListRoot.transform.FindChild(bData.bid.ToString()+"_"+0);
					if(childObj != null)
						childObj.gameObject.SetActive(true);
					else
						AddBuildingItem(bData.bid, 0);
				}
			}
		}


		grid.Reposition();

		// Changing the list also closes any open info panel.
		if(buildInfoUI != null)
			buildInfoUI.HideUI();
	}


	public void BuildClick(GameObject _obj)
	{
		string[] splitWord = _obj.name.Split('_');
		// Parsing throws if the name does not hold two numbers joined by '_'; names set by
		// AddBuildingItem always do.
		int bID = int.Parse(splitWord[0]);
		ulong uID = ulong.Parse(splitWord[1]);

		if(buildInfoUI != null)
		{
			// A nonzero unique id opens the placed-object view; id 0 opens the building's level 1
			// info.
			if(uID > 0)
			{
				buildInfoUI.SetSynkUI(uID);
			}
			else
			{
				buildInfoUI.SetInfoUI(bID, 1);
			}

			buildInfoUI.ShowUI();
		}
	}
}
