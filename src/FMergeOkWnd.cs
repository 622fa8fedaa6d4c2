/*
 * Result window for a fashion merge. Awake finds the window instance by name, wires its close
 * button and grey background to Close_wnd, and caches the item icon; SetItem then fills in an
 * item's icon and name.
 */
using UnityEngine;

public class FMergeOkWnd : MonoBehaviour {

    GameObject root;
	sdItemIcon itemIcon;
	void Awake () {

        // Awake depends on an object with this exact clone name already being in the scene.
        root = GameObject.Find("FashionMergeOKWnd(Clone)");

        GameObject closebtn = root.transform.FindChild("btn_close").gameObject;
        UIEventListener.Get(closebtn).onClick = this.Close_wnd;

        GameObject bg = root.transform.FindChild("FullscreenFrame/bg_grey").gameObject;
        UIEventListener.Get(bg).onClick = this.Close_wnd;
        
		itemIcon = root.transform.FindChild("item").GetComponent<sdItemIcon>();
	}

    public void Close_wnd(GameObject obj)
    {
        // Closing is done through the character UI manager, not by deactivating this object
        // directly.
        Singleton<sdUICharacter>.Instance.ShowFMergeOkWnd(false, 0);
    }

    public void SetItem(ulong templateID)
    {
        if(null != itemIcon)
        {
			// The icon is set even if the item lookup below fails; the name label changes only
			// when both the item and its config entry exist.
			itemIcon.SetInfo(templateID,1);

            sdGameItem item = sdGameItemMgr.Instance.getItem(templateID);
            if (null == item)
            {
                return;
            }

            sdItemProperty itemcsv = sdConfDataMgr.Instance().GetItemById(item.templateID);
            if (null != itemcsv)
            {
                root.transform.FindChild("item/name").GetComponent<UILabel>().text = itemcsv.ShowName;
            }
            
        }
    }
}
