/*
 * Builds the category tab strip on Start: one tab cloned from copyTabObject for each configured
 * building category, followed by a Storage tab with id 100. Each tab is named "tab_" plus its id,
 * and HousingBuildUI.TabValueChange parses that name back into the category to show.
 */
using UnityEngine;

public class HousingBuildTabView : MonoBehaviour {
	[SerializeField] GameObject copyTabObject = null;

	// Use this for initialization
	void Start () {

		SetView ();	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void SetView()
	{
		foreach(HousingBuildingCategory category in sdConfDataMgr.Instance().GetHousingBuildingCategoryList().Values)
		{
			AddTab(category.categoryid, category.categoryname);
		}

		AddTab (100, "Storage");	
	}

	void AddTab(int _categoryID, string _categoryName)
	{
		// The count is taken before the clone is added. With one existing child, the first tab
		// gets index 0 at x -430 and the second gets x -250.
		int tabCount = transform.childCount-1;

		GameObject objTab = Instantiate(copyTabObject) as GameObject;
		objTab.transform.parent = transform;
		objTab.transform.localPosition = new Vector3((-430.0f+(180.0f*tabCount)), 300, 0.0f);
		objTab.transform.localScale = Vector3.one;
		objTab.name = "tab_"+_categoryID.ToString();
		objTab.SetActive(true);


		tabControl tab = objTab.GetComponent<tabControl> ();

		tab.Set (_categoryID, _categoryName);

		UIToggle toggle = objTab.GetComponent<UIToggle> ();
		if (toggle != null) {
			// Only the tab for category 0 starts selected.
			toggle.startsActive = _categoryID == 0 ? true : false; 
		}
	}
}
