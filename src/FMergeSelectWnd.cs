/*
 * Lets the player tick one item, from the set GetAllFashionMerger returns, for the fashion
 * window's merger slot. RefreshItems stores the current choice in Uid and fills a five-column grid
 * of at least 20 cells. SetInstanceID moves or clears the single tick as cells are clicked.
 * Confirm_Click writes Uid into the fmg_merger slot and closes the window. Uid is the only
 * selection state and is replaced on each RefreshItems call.
 */
using UnityEngine;
using System;
using System.Collections;

public class FMergeSelectWnd : MonoBehaviour
{
    /// <summary>
    /// Grid parent. Cells are found by their names item0, item1 and so on.
    /// </summary>
    Transform scrollViewPanel;
    GameObject template;
    /// <summary>
    /// Instance ID of the ticked item, or 0 when none is ticked.
    /// </summary>
    UInt64 Uid;

    void Awake()
    {
        GameObject frameWnd = GameObject.Find("FMergeSelectWnd(Clone)");

        scrollViewPanel = frameWnd.transform.FindChild("panel");
        template = scrollViewPanel.transform.FindChild("item0").gameObject;        
        // Since it is named item0, the template also serves as grid cell 0 and stays hidden until
        // RefreshItems activates it.
        template.SetActive(false);

        GameObject btn_merge = (GameObject)frameWnd.transform.Find("Sprite_bottom/Btn_merge").gameObject;
        UIEventListener.Get(btn_merge).onClick = Confirm_Click;

        GameObject btn_close = (GameObject)frameWnd.transform.Find("Sprite_title/btn_close").gameObject;
        UIEventListener.Get(btn_close).onClick = Close_wnd;

		GameObject bg_grey = (GameObject)frameWnd.transform.Find("PopwndFrame/bg_grey").gameObject;
        UIEventListener.Get(bg_grey).onClick = Close_wnd;
    }

    void Confirm_Click(GameObject obj)
    {
        GameObject cloth = Singleton<sdUICharacter>.Instance.fashionWnd;
        if (cloth != null)
        {
            FashionWnd fw = cloth.GetComponent<FashionWnd>();
            if (fw != null)
            {
                // Uid is written as it is, including 0 when nothing is ticked.
                fw.SetMergeItem((int)sdConfDataMgr.FashionItemsType.fmg_merger, Uid);
            }
        }
        Close_wnd(null);
    }

    public void Close_wnd(GameObject obj)
    {
        Singleton<sdUICharacter>.Instance.ShowFMergeSelectWnd(false, 0);
    }

    /// <summary>
    /// Single-choice toggle. Clicking the ticked cell clears Uid, and clicking another cell moves
    /// the tick there. Missing cells and empty cells (item ID 0) are ignored.
    /// </summary>
    public void SetInstanceID(int index)
    {
        Transform child = scrollViewPanel.FindChild("item" + index.ToString());
        if (child == null)
            return;
        UInt64 id = child.GetComponent<sdItemIcon>().itemId;
        if (id == 0) // 包位空
            return;

        GameObject flagObj = child.FindChild("flag").gameObject;

               
        if (Uid == id)
        {
            flagObj.SetActive(false);
            Uid = 0;
            return;
        }

        // 去掉上一次选项的√
        for(int i = 0; i < scrollViewPanel.childCount; ++i)
        {
            Transform subChild = scrollViewPanel.FindChild("item" + i.ToString());
            if (subChild != null)
            {
                if(subChild.GetComponent<sdItemIcon>().itemId == Uid)
                {
                    GameObject subflagObj = subChild.FindChild("flag").gameObject;
                    subflagObj.SetActive(false);
                    break;
                }
            }
        }

        flagObj.SetActive(true);
        Uid = id;        
    }

    /// <summary>
    /// Redraws the grid from GetAllFashionMerger(1, -1) and takes instanceID as the current choice,
    /// so the matching cell is ticked. No quality or category filter applies, and the scroll
    /// position is not reset.
    /// </summary>
    public void RefreshItems(UInt64 instanceID)
    {
        Hashtable FashionItems = Singleton<sdGameItemMgr>.Instance.GetAllFashionMerger(1, -1);
        int nCount = 0;

        float fHorOffset = 110.0f;
        float fVerOffset = -110.0f;

        Uid = instanceID;
        int nCounts = FashionItems.Count;

        GameObject.Find("FMergeSelectWnd(Clone)").transform.FindChild("ArrowBar").gameObject.SetActive(nCounts>20?true:false);
		scrollViewPanel.GetComponent<UIScrollView>().enabled = (nCounts>20?true:false);

        foreach (DictionaryEntry item in FashionItems)
        {
            sdGameItem gameItem = (sdGameItem)item.Value;
            if (null == gameItem)
                continue;

            sdItemProperty itemProperty = sdConfDataMgr.Instance().GetItemById(gameItem.templateID);

	        if (null == itemProperty)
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

                // Five columns 110 units apart, with rows 110 units lower. Example: nCount 12
                // gives column 2, row 2, so x + 220 and y - 220.
                item0.transform.localPosition = new Vector3(template.transform.localPosition.x + (nCount % 5) * fHorOffset, template.transform.localPosition.y + (nCount / 5) * fVerOffset, template.transform.localPosition.z);
            }
			item0.name = "item" + nCount.ToString();

            GameObject goSelectFlag = item0.transform.FindChild("flag").gameObject;
            goSelectFlag.SetActive((Uid == gameItem.instanceID));
			item0.SetActive(true);
			item0.GetComponent<sdItemIcon>().SetInfo(gameItem.instanceID, gameItem.count);
			nCount ++;
			
		}
        // Pads to 20 cells, using ID 0 for empty ones.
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

                emptyItem.transform.localPosition = new Vector3(template.transform.localPosition.x + (nCount % 5) * fHorOffset, template.transform.localPosition.y + (nCount / 5) * fVerOffset, template.transform.localPosition.z);
            }
            emptyItem.name = "item" + nCount.ToString();

            GameObject goSelectFlag = emptyItem.transform.FindChild("flag").gameObject;
            goSelectFlag.SetActive(false);
            emptyItem.SetActive(true);
            emptyItem.GetComponent<sdItemIcon>().SetInfo((System.UInt64)0);
        }

        // Hides cells left over from a larger earlier fill.
        for (; nCount < scrollViewPanel.childCount; ++nCount)
        {
            Transform child = scrollViewPanel.FindChild("item" + nCount.ToString());
            if (null != child)
                child.gameObject.SetActive(false);
        }
    }
}
