/*
 * Lets the player pick up to two items from the fashion pack as merge ingredients and passes them
 * to the fashion window. Awake must run first, because it caches the panel and template and wires
 * the buttons and tabs. RefreshItems seeds the selection list from two instance IDs, picks a tab,
 * presses that tab's button and fills the grid through _RefreshItems. Tab clicks refill the grid
 * for another category and keep the list. SetInstanceID toggles one cell in or out of lst, and
 * Confirm_Click copies lst into the fashion window's merge slots before closing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class FMergeSelectItemWnd : MonoBehaviour
{
    /// <summary>
    /// Grid parent. Its children are cells named item0, item1 and so on, and they are always looked
    /// up by name rather than by child index.
    /// </summary>
    Transform scrollViewPanel;
    /// <summary>
    /// Cell prefab. It is named item0, so _RefreshItems also finds and reuses it as grid cell 0.
    /// </summary>
    GameObject template;
    /// <summary>
    /// Instance IDs of the chosen items in click order, never more than two. Confirm_Click passes
    /// them to the merge slots.
    /// </summary>
    List<System.UInt64> lst = new List<System.UInt64>();
    /// <summary>
    /// Default tab. RefreshItems resets it on every call before choosing a category.
    /// </summary>
    int nBtnType = (int)(sdConfDataMgr.FashionTabType.tab_pants);

    /// <summary>
    /// Tab object names. A name's index is the tab type given to _RefreshItems, which compares it
    /// directly with each item's SubClass.
    /// </summary>
    string[] tab_name = new string[] { "tab_hat", "tab_clothes", "tab_pants", "tab_cloak", "tab_accessory", "tab_wing" };

    void Awake()
    {
        // Found by its instantiated clone name, so the window must already be in the scene under
        // that name.
        GameObject frameWnd = GameObject.Find("FMergeSelectItemWnd(Clone)");

        scrollViewPanel = frameWnd.transform.FindChild("panel");
        template = scrollViewPanel.transform.FindChild("item0").gameObject;        
        // Hidden until _RefreshItems activates it as cell 0.
        template.SetActive(false);

        GameObject btn_merge = (GameObject)frameWnd.transform.Find("Sprite_bottom/Btn_merge").gameObject;
        UIEventListener.Get(btn_merge).onClick = Confirm_Click;

        GameObject btn_close = (GameObject)frameWnd.transform.Find("Sprite_title/btn_close").gameObject;
        UIEventListener.Get(btn_close).onClick = Close_wnd;

		GameObject bg_grey = (GameObject)frameWnd.transform.Find("PopwndFrame/bg_grey").gameObject;
        UIEventListener.Get(bg_grey).onClick = Close_wnd;

        for (int i = 0; i < tab_name.Length; ++i)
        {
            GameObject obj = (GameObject)frameWnd.transform.Find(tab_name[i]).gameObject;
            if (obj != null)
            {
                UIEventListener.Get(obj).onClick = Tab_Click;
            }
        }
    }

    void Tab_Click(GameObject obj)
    {
        // Stays -1 when the clicked object's name is not in tab_name.
        int nType = -1;        
        for (int i = 0; i < tab_name.Length; ++i)
        {
            if (obj.name == tab_name[i])
            {
                nType = i;
            }
        }

        _RefreshItems(nType);
    }

    /// <summary>
    /// Presses the tab's radio button from code so the tab strip shows the chosen category. Indexes
    /// outside 0..5 are ignored.
    /// </summary>
    void SetRadioBtnStatus(int index)
    {
        if (index >= 0 && index < tab_name.Length)
        {
            GameObject frameWnd = GameObject.Find("FMergeSelectItemWnd(Clone)");
            sdRadioButton rb = frameWnd.transform.Find(tab_name[index]).GetComponent<sdRadioButton>();

            if (rb != null)
                rb.OnClick();
        }
    }

    void Confirm_Click(GameObject obj)
    {
        GameObject cloth = Singleton<sdUICharacter>.Instance.fashionWnd;
        if (cloth != null)
        {
            FashionWnd fw = cloth.GetComponent<FashionWnd>();
            if (fw != null)
            {
                // With nothing chosen, both merge slots are given ID 0.
                if (lst.Count == 0)
                {
                    fw.SetMergeItem((int)sdConfDataMgr.FashionItemsType.fmg_itemA, 0);
                    fw.SetMergeItem((int)sdConfDataMgr.FashionItemsType.fmg_itemB, 0);
                }
                else
                {
                    // A single item is not enough. The message is shown and the method returns
                    // before Close_wnd, so the window stays open.
                    if (lst.Count == 1)
                    {
                        Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5754"), null, false);
                        return;
                    }

                    // At most the first two entries are written, and the loop index itself is
                    // passed as the slot index.
                    for (int i = 0; i < lst.Count; ++i)
                    {
                        if (i > 1)
                            break;

                        fw.SetMergeItem(i, lst[i]);
                    }
                }
                fw.m_NewItemLabel.SetActive(true);
            }
        }
       
        Close_wnd(null);
    }

    /// <summary>
    /// Shared by the close button, the grey backdrop and Confirm_Click. It shows the fashion
    /// window's label again before asking sdUICharacter to hide this window.
    /// </summary>
    public void Close_wnd(GameObject obj)
    {
        GameObject cloth = Singleton<sdUICharacter>.Instance.fashionWnd;
        if (cloth != null)
        {
            FashionWnd fw = cloth.GetComponent<FashionWnd>();
            if (fw != null)
            {
               fw.m_NewItemLabel.SetActive(true);//选择item完毕
            }
        }

        Singleton<sdUICharacter>.Instance.ShowFMergeSelectItemWnd(false, 0, 0);
    }

    /// <summary>
    /// Toggles the cell named item&lt;index&gt;: a chosen item is removed, and an unchosen one is
    /// added if fewer than two are chosen. Missing cells and empty cells (item ID 0) are ignored.
    /// Example: with lst = {A, B}, clicking A leaves {B}, while clicking a third item C shows a
    /// message and changes nothing.
    /// </summary>
    public void SetInstanceID(int index)
    {
        Transform child = scrollViewPanel.FindChild("item" + index);
        if ( child == null )
            return;
        ulong id = child.GetComponent<sdItemIcon>().itemId;
        if ( id == 0 ) // 包位空
            return;

        GameObject flagObj = child.FindChild("flag").gameObject;
        // 如果数组有此物品 则移除 ，反之则加入
        for (int i = 0; i < lst.Count; ++i)
        {
            if (lst[i] == id)
            {
                flagObj.SetActive(false);
                lst.RemoveAt(i);
                return;
            }
        }

        // The list is full, so the click only shows a message.
        if (lst.Count == 2)
        {
            Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5755"), null, false);
            return;
        }

        flagObj.SetActive(true);
        lst.Add(id);
    }

    /// <summary>
    /// Rebuilds the grid for one tab. Matching items fill cells from 0 in the Hashtable's
    /// enumeration order. Cells up to 19 are then shown empty, and any higher cells left from an
    /// earlier fill are hidden. Cells are reused by name and instantiated only when missing.
    /// </summary>
    void _RefreshItems(int nType)
	{
		Hashtable FashionItems = Singleton<sdGameItemMgr>.Instance.GetAllFashionItem((int)ItemVariable.kItemPos.ePosFashionPack, -1);
		int nCount = 0;

		float fHorOffset = 110.0f;
		float fVerOffset = -110.0f;

		// This counts every fashion-pack item, before the tab and quality filters below. The arrow
		// bar and scrolling turn on only when this total exceeds 20.
		int nCounts = FashionItems.Count;

		GameObject.Find("FMergeSelectItemWnd(Clone)").transform.FindChild("ArrowBar").gameObject.SetActive(nCounts>20?true:false);
		scrollViewPanel.GetComponent<UIScrollView>().enabled = (nCounts>20?true:false);
		
		foreach(DictionaryEntry item in FashionItems)
		{
			sdGameItem gameItem = (sdGameItem)item.Value;
			if (null == gameItem)
				continue;

			sdItemProperty itemProperty = sdConfDataMgr.Instance().GetItemById(gameItem.templateID);

			if (null == itemProperty)
				continue;

            if (itemProperty.SubClass != nType) //物品是否与此按钮类型匹配
                continue;

            // Items of quality 4 or 5 are never offered here.
            if (itemProperty.Quility == 4 || itemProperty.Quility == 5)
                continue;

			GameObject item0 = null;
			Transform child = scrollViewPanel.FindChild("item" + nCount.ToString());
			if (null != child)
			{
				// 表格已建过
				item0 = child.gameObject;
			}
			else
			{
				// 新建表格
				item0 = Instantiate(template) as GameObject;
				item0.transform.parent = scrollViewPanel;
				item0.transform.localRotation = Quaternion.identity;
				item0.transform.localScale = Vector3.one;

				// Five columns 110 units apart, with each row 110 units lower. Example: nCount 7
				// gives column 2, row 1, so x + 220 and y - 110. Only new cells are positioned;
				// reused ones keep their place.
				item0.transform.localPosition = new Vector3(template.transform.localPosition.x + (nCount%5) * fHorOffset, template.transform.localPosition.y  + (nCount/5) * fVerOffset, template.transform.localPosition.z);
			}
            // The name is what later FindChild lookups and SetInstanceID rely on.
            item0.name = "item" + nCount.ToString();

            //判断物品是否已被选择
            GameObject goSelectFlag = item0.transform.FindChild("flag").gameObject;
            bool bSelected = false;
            // Items chosen earlier, possibly on another tab, keep their tick when the grid is
            // redrawn.
            for (int i = 0; i < lst.Count; ++i)
            {
                if (lst[i] == gameItem.instanceID)
                {
                    bSelected = true;
                    break;
                }
            }
            goSelectFlag.SetActive(bSelected);
			item0.SetActive(true);
			item0.GetComponent<sdItemIcon>().SetInfo(gameItem.instanceID, gameItem.count);
			nCount ++;
		}
        // Pads the grid to 20 cells. ID 0 marks a cell as empty, and SetInstanceID ignores such
        // cells.
        for (; nCount < 20; ++nCount)
        {
            GameObject emptyItem = null;
            Transform child = scrollViewPanel.FindChild("item" + nCount.ToString());
            if (null != child)
            {
                // 表格已建过
                emptyItem = child.gameObject;
            }
            else
            {
                // 新建表格
                emptyItem = Instantiate(template) as GameObject;
                emptyItem.transform.parent = scrollViewPanel;
                emptyItem.transform.localRotation = Quaternion.identity;
                emptyItem.transform.localScale = Vector3.one;

                emptyItem.transform.localPosition = new Vector3(template.transform.localPosition.x + (nCount  % 5) * fHorOffset, template.transform.localPosition.y + (nCount /5) * fVerOffset, template.transform.localPosition.z);
            }
            emptyItem.name = "item" + nCount.ToString();

            GameObject goSelectFlag = emptyItem.transform.FindChild("flag").gameObject;
			goSelectFlag.SetActive(false);
			emptyItem.SetActive(true);
			emptyItem.GetComponent<sdItemIcon>().SetInfo((System.UInt64)0);
		}

		// Hides cells beyond the current fill instead of destroying them, so they can be reused
		// later.
		for (; nCount < scrollViewPanel.childCount; ++nCount )
		{
			Transform child = scrollViewPanel.FindChild("item" + nCount.ToString());
			if (null != child)
				child.gameObject.SetActive(false);
		}
        // Returns the scroll view to its start after the refill.
        scrollViewPanel.GetComponent<UIScrollView>().ResetPosition();
	}

    /// <summary>
    /// Entry point. It rebuilds the selection from the two IDs, where 0 means no item, then picks a
    /// tab, presses its button and fills the grid.
    /// </summary>
    public void RefreshItems(ulong instanceID1,ulong instanceID2)
    {
        lst.Clear();

        if (instanceID1 != 0)
            lst.Add(instanceID1);
        if (instanceID2 != 0)
            lst.Add(instanceID2);

        int[] arrNum = new int[6] { 0,0,0,0,0,0};
		nBtnType = (int)(sdConfDataMgr.FashionTabType.tab_pants);

       
        // 如果没有选中, 自动默认分类
        if (lst.Count == 0)
        {
            // With nothing chosen, it counts pack items per SubClass, skipping quality 4, and
            // opens the first category holding at least two. If no category has two, the pants
            // default stays. Example: counts {0,1,3,2,0,0} select index 2.
            Hashtable FashionItems = Singleton<sdGameItemMgr>.Instance.GetAllFashionItem((int)ItemVariable.kItemPos.ePosFashionPack, -1);
            foreach (DictionaryEntry item in FashionItems)
            {
                sdGameItem gameItem = (sdGameItem)item.Value;
                if (null == gameItem)
                    continue;

                sdItemProperty itemProperty = sdConfDataMgr.Instance().GetItemById(gameItem.templateID);

                if (null == itemProperty)
                    continue;

                if (itemProperty.Quility == 4)
                    continue;
               
				// SubClass indexes the six-entry array, so a value outside 0..5 throws
				// IndexOutOfRangeException.
				arrNum[itemProperty.SubClass]++;
            }

            for (int i = 0; i < arrNum.Length; ++i)
            {
                if (arrNum[i] >= 2)
                {
					nBtnType = i;
                    break;
                }
            }

        }
        else
        {
            // Otherwise it opens the tab of the first chosen item if that item is still in the
            // fashion pack; if not, the pants default stays.
            Hashtable FashionItems = Singleton<sdGameItemMgr>.Instance.GetAllFashionItem((int)ItemVariable.kItemPos.ePosFashionPack, -1);            
            if (FashionItems.ContainsKey(lst[0]))
            {   
                sdGameItem gameItem = (sdGameItem)FashionItems[lst[0]];
                sdItemProperty itemProperty = sdConfDataMgr.Instance().GetItemById(gameItem.templateID);
                nBtnType = itemProperty.SubClass;
            }
        }
        SetRadioBtnStatus(nBtnType);

        _RefreshItems(nBtnType);
    }
}
