/*
 * Shows a pop-up listing where an item can be obtained. ShowItemSource clears earlier rows and
 * looks up the item template. ShowSource then clones a hidden title template and one row template
 * per source id, stacking them downward in the scroll view. The num and index fields carry layout
 * offsets between these calls, so ShowItemSource resets them before ShowSource runs.
 */
using UnityEngine;

public class sdSourcePanel : MonoBehaviour
{
    public GameObject copyTitle;
    public GameObject copyItem;

    public UIScrollView sourceDrag;
    public UIButton close;

    private int num;
    private int index;

    private static string[] mItemSourceWndPanels = {
        "dragPanel"
    };
	// Use this for initialization
	void Start () 
    {
        close.onClick.Add(new EventDelegate(OnClose));
	}

    public void OnClose()
    {
        if (!sdGameLevel.instance.isChangeUIShaderDir)
        {
            sdGameLevel.instance.isChangeUIShaderDir = true;
        }

        gameObject.SetActive(false);
    }

    public void ShowItemSource(int tid)
    {
        index = 0;
        num = 0;

        // Child count is read once, and Destroy only takes effect at the end of the frame, so
        // indices stay valid during the loop. The two templates are kept because every new row is
        // cloned from them.
        for (int i = sourceDrag.transform.childCount, j = 0; j < i; ++j)
        {
            Transform child = sourceDrag.transform.GetChild(j);
            if (child.gameObject != copyItem && child.gameObject != copyTitle && child.gameObject != sourceDrag)
            {
                Destroy(child.gameObject);
            }
        } 

        sdItemProperty prop = sdConfDataMgr.Instance().GetItemById(tid);
        ShowSource(prop);
        index++; 

        gameObject.SetActive(true);
        sourceDrag.ResetPosition();
        WndAni.ShowWndAniP(gameObject, mItemSourceWndPanels, "bg_grey", 0.1f);
    }
     
    private void ShowSource(sdItemProperty item)
    {
        if (item == null)
            return;

        string Source = item.GetID;
        if (Source == null)
            return;

        if (Source.Length == 0)
            return;

        // Sources are '|'-separated integer ids. A segment that is not an integer makes int.Parse
        // throw, and the remaining rows are not built.
        string[] sourceList = Source.Split(new char[] { '|' });

        if (sourceList.Length <= 0)
            return;

        GameObject obj = GameObject.Instantiate(copyTitle) as GameObject;
        obj.transform.parent = copyTitle.transform.parent;
        Vector3 pos = copyTitle.transform.localPosition;
        pos.y -= num * 130 + index * 80;
        obj.transform.localPosition = pos;
        obj.transform.localScale = copyTitle.transform.localScale;
        obj.GetComponent<UILabel>().text = string.Format("[{0}]{1} [ffffff]{2}", sdConfDataMgr.Instance().GetColorHex(sdConfDataMgr.Instance().GetItemQuilityColor(item.Quility)), item.ShowName, sdConfDataMgr.Instance().GetShowStr("SourceFrom"));
        obj.SetActive(true);
         
        foreach (string source in sourceList)
        {
            sdHashtable sourceValues = sdConfDataMgr.Instance().GetItemSourceValueByStringKey(int.Parse(source));
            // Unknown ids are skipped without advancing num, so no gap is left between rows.
            if (sourceValues == null)
                continue;

            GameObject go = GameObject.Instantiate(copyItem) as GameObject;
            go.name = go.name + num.ToString();
            go.transform.parent = copyItem.transform.parent;
            Vector3 newPos = copyItem.transform.localPosition;
            go.transform.localScale = copyItem.transform.localScale;
            // Each row is placed relative to copyItem's own position. The first row gets offset 0,
            // and the third sits 2 × 130 = 260 units lower.
            newPos.y -= num * 130 + index * 80;
            go.transform.localPosition = newPos;
            go.GetComponent<sditemsourceicon>().SetInfo(sourceValues);
            num++;
        }
    }

	// Update is called once per frame
	void Update () 
    {
        // Each frame, this raises the shared parent panel's alpha back to 1 if anything lowered
        // it.
        if (copyTitle.transform.parent != null)
        {
            if (copyTitle.transform.parent.GetComponent<UIPanel>().alpha < 1)
                copyTitle.transform.parent.GetComponent<UIPanel>().alpha = 1;
        }
	}
}
