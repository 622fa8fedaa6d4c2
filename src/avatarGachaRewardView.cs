/*
 * Builds a scrollable grid of reward item entries from the mall manager's reward id list, and
 * fills each cloned prefab with the item's icon and display name. Init builds the list on its
 * first call; on later calls it only resets the scroll position. RemoveListAllItem destroys the
 * grid's children, and Close hides the view.
 */
using System.Collections.Generic;
using UnityEngine;

public class AvatarGachaRewardView : MonoBehaviour {
	[SerializeField]
	private GameObject listItemPrefab;
	[SerializeField]
	private UIGrid uiGrid;
	[SerializeField]
	private UIScrollView uiScrollview;

	bool bInit = false;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Orders two item ids by their configured quality, and returns 0 (treated as equal) when
	/// either id has no config entry.
	/// </summary>
	public static int compare(int _item0, int _item1)
	{
		sdItemProperty items0 = sdConfDataMgr.Instance().GetItemById((int)_item0);
		sdItemProperty items1 = sdConfDataMgr.Instance().GetItemById((int)_item1);
		if(items0 == null || items1 == null)
		{
			return 0;
		}
		return items0.Quility.CompareTo(items1.Quility);
	}
	
	public void Init()
	{
		if(bInit)
		{
			uiScrollview.ResetPosition();
			return;
		}

		List<int> idList = new List<int>(Singleton<sdMallManager>.Instance.ListRewardItems);
		int k = 0;
		foreach(int itemKey in idList) 
		{
			GameObject item = Instantiate(listItemPrefab) as GameObject;
			
			sdItemProperty itemData = sdConfDataMgr.Instance().GetItemById((int)itemKey);
			if(itemData == null)
			{
				continue;
			}

			//icon			
			Transform icon = item.transform.FindChild("item");
			sdItemIcon itemIcon = icon.GetComponent<sdItemIcon>();
			itemIcon.SetInfo((ulong)itemKey);
			itemIcon.HideCount();
			
			//name
			Transform name = item.transform.FindChild("txtName");
			name.GetComponent<UILabel>().text = itemData.ShowName;

			item.SetActive(true);
			item.transform.parent = uiGrid.transform;
			item.transform.localPosition =Vector3.zero;
			item.transform.localScale = Vector3.one;
			// Children are named by a running index k that only counts items that were actually
			// shown, so skipped ids leave no gaps in the names.
			item.gameObject.name = k.ToString();
			k++;
		}
		// Refresh the parent panel and scroll view, then ask the grid to lay out its children
		// again.
		UIPanel panel = uiGrid.transform.parent.gameObject.GetComponent<UIPanel>();
		UIScrollView scrollview = uiGrid.transform.parent.gameObject.GetComponent<UIScrollView>();
		if(panel!=null)
		{
			panel.Update();
		}
		if(scrollview!=null)
		{
			scrollview.UpdatePosition();
		}
		uiGrid.repositionNow = true;
		
		bInit = true;
	}
	
	public void RemoveListAllItem() 
	{
		List<Transform> listItem = uiGrid.GetChildList();
		foreach (Transform item in listItem)
		{
			NGUITools.Destroy(item.gameObject);
		}
	}
	
	public void Close() 
	{
		gameObject.SetActive(false);
	}
}
