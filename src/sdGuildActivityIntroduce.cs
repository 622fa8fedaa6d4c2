/*
 * Fills the activity introduction window with one text row per entry of a config table chosen by
 * type. Type 1 uses the guild activity table and type 2 the fashion table, and each sets its own
 * title sprite, sprite size and title label. Rows are named item0, item1 and so on. Existing rows
 * are reused by name, missing ones are cloned from item0 and stacked 45 units apart, and rows
 * beyond the table's count are hidden.
 */
using System;
using UnityEngine;

public class sdGuildActivityIntroduce : MonoBehaviour
{
    private Transform scrollView = null;
    private UISprite spite_title = null; 
    private UILabel lb_title = null;
    
    void Awake()
    {
        // Controls are looked up once here, by path under the window's instantiated name, so
        // RefreshItem depends on Awake having run first.
        GameObject go = GameObject.Find("ActivityIntroduce(Clone)");

        this.scrollView = go.transform.FindChild("Scroll View");

        //close
        GameObject close = ((Transform)go.transform.FindChild("FullscreenFrame").FindChild("Sprite_close")).gameObject;
        UIEventListener.Get(close).onClick = Close_Click;
        
        spite_title = ((Transform)go.transform.FindChild("FullscreenFrame/Sprite_title/Sprite_word")).GetComponent<UISprite>();
        
        lb_title = ((Transform)go.transform.FindChild("FullscreenFrame/Sprite_title/Sprite_word/LB_Guild1Atlas_Thydsm")).GetComponent<UILabel>(); 
    }

    private void Close_Click(GameObject obj)
    {
        Singleton<sdUICharacter>.Instance.ShowGuildActivityIntroduce(false, 0);
    }
    
    public void RefreshItem(int nType)
    {
        sdHashtable tableCon = null;
        
        // Any other type leaves tableCon null. That case is logged and returns before any row is
        // touched, and the title from an earlier call stays as it was.
        switch(nType)
        {
            case 1:
            {
                tableCon = sdConfDataMgr.Instance().GetTable("guildactivityintroduce");
                Singleton<sdUICharacter>.Instance.LoadAtlas("UI/Guild/$Guild1/Guild1Atlas.prefab", spite_title, "Thydsm", false);
                spite_title.width = 164;
                spite_title.height = 35;
                lb_title.text = EyeLocale.GetLocalText("6297");
            }
                break;
            case 2:
            {
                tableCon = sdConfDataMgr.Instance().GetTable("fashionintroduce");
                Singleton<sdUICharacter>.Instance.LoadAtlas("UI/$role/roleimg.prefab", spite_title, "Tszhcsm", false);
                spite_title.width = 197;
                spite_title.height = 34;
                lb_title.text = EyeLocale.GetLocalText("584");
            }
                break;
        }
        
        if(tableCon == null)
        {
            Debug.LogError("(VALLELIA)sdGuildActivityIntroduce.table is null");
            return;
        }
        
        // item0 must exist under the scroll view, because it is the template for every cloned row.
        GameObject itemObj = scrollView.FindChild("item0").gameObject;

        
        int nConIdx = 0;
        // The child count is taken before any cloning, so the hide loop below only walks rows that
        // already existed. Example: 5 children and a 2-entry table hide item2 to item4, while 3
        // children and a 5-entry table clone item3 and item4 and hide nothing.
        int nTotalCount = scrollView.childCount;
        for(nConIdx = 0; nConIdx < tableCon.Count; ++nConIdx)
        {
            sdHashtable table = tableCon.ValueByIndex(nConIdx) as sdHashtable;
            GameObject go = null;

            Transform existObj = scrollView.FindChild("item" + nConIdx.ToString());
            if(existObj != null)
            {
                go = existObj.gameObject;
            }
            else
            {

                go = UnityEngine.Object.Instantiate(itemObj) as GameObject;
                go.transform.parent = scrollView;
                // Row N sits N*45 units below item0 and keeps item0's x and z.
                go.transform.localPosition = new Vector3(itemObj.transform.localPosition.x, 
                    itemObj.transform.localPosition.y - nConIdx*45,
                    itemObj.transform.localPosition.z);
                go.transform.localScale = Vector3.one;
                go.transform.localRotation = Quaternion.identity;
            }
            
            go.SetActive(true);
            go.name = "item" + nConIdx.ToString();

            UILabel lb_desc = ((Transform)go.transform.FindChild("Label_name")).GetComponent<UILabel>();
            // Each table entry must have an info field, and its text becomes the row label.
            lb_desc.text = table["info"].ToString();
        }
        scrollView.GetComponent<UIScrollView>().ResetPosition();

        //隐藏未使用的
        for(; nConIdx < nTotalCount; ++nConIdx)
        {
            Transform existObj = scrollView.FindChild("item" + nConIdx.ToString());
            if(existObj != null)
            {
                existObj.gameObject.SetActive(false);
            }
        }
    }
}
