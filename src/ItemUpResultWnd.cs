/*
 * Shows an item upgrade result popup with the item before and after. When the role window's
 * previous item already has the upgraded template ID, the popup is skipped and the role window's
 * finish routine runs at once; otherwise the before icon gets the previous item at the upgrade
 * level minus one and the after icon gets the resolved item at the new level. Closing with OK runs
 * the same finish steps.
 */
using UnityEngine;

public class ItemUpResultWnd : MonoBehaviour
{
	public GameObject result_wnd = null;
	public sdItemIcon baseitem = null;
	public sdItemIcon resultitem = null;

	// Use this for initialization
	void Start ()
	{
	
		if(result_wnd == null)
		{
			Debug.LogError("result_wnd prefab is null.");	
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void showResultWnd()
	{	

        // Equal IDs send control straight to the role window's finish steps, with no popup.
        if (Singleton<sdUICharacter>.Instance.GetRoleWnd().GetComponent<sdRoleWnd>().itemupprevitem.ID ==
            Singleton<sdGameItemMgr>.Instance.upItem.templateID)
        {
			
			Singleton<sdUICharacter>.Instance.GetRoleWnd().GetComponent<sdRoleWnd>().background.SetActive(true);
			Singleton<sdUICharacter>.Instance.GetRoleWnd().GetComponent<sdRoleWnd>().finishItemUpResultAnimation();	
			return;
		}
		
		
		 // The template ID is used first as a key for an owned item; if no item is found, it is
		 // used directly as a config item ID.
		 ulong _itemid = (ulong)Singleton<sdGameItemMgr>.Instance.upItem.templateID;
		
		sdGameItem gameItem = null;
		if (_itemid != 0)
			gameItem = Singleton<sdGameItemMgr>.Instance.getItem (_itemid);

		sdItemProperty item = null;
		if (gameItem != null)
			item = sdConfDataMgr.Instance ().GetItemById (gameItem.templateID);
		else
		{
			item = sdConfDataMgr.Instance ().GetItemById ((int)_itemid);
			
		}
		
		// The before icon shows one level below the upgraded level, e.g. upLevel 4 shows 3 and 4.
		baseitem.SetResultItemInfo (Singleton<sdUICharacter>.Instance.GetRoleWnd ().GetComponent<sdRoleWnd>().itemupprevitem, Singleton<sdGameItemMgr>.Instance.upItem.upLevel - 1);
				
		resultitem.SetResultItemInfo (item, Singleton<sdGameItemMgr>.Instance.upItem.upLevel);
		
		result_wnd.SetActive (true);
	}
	
	public void onClickOK()
	{		
		result_wnd.SetActive (false);
		
		Singleton<sdUICharacter>.Instance.GetRoleWnd().GetComponent<sdRoleWnd>().background.SetActive(true);

		
		Singleton<sdUICharacter>.Instance.GetRoleWnd().GetComponent<sdRoleWnd>().finishItemUpResultAnimation();
		
	}
}
