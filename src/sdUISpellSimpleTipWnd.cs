/*
 * Fills a tooltip for an item template chosen by config ID. There is no owned item instance, so no
 * upgrade level is shown. SetInfo stores the ID and looks up the config row. It then lets
 * SetSpellName build the name and the optional suit icon, writes the growth line and rebuilds the
 * property panel.
 */
using UnityEngine;

public class sdUISpellSimpleTipWnd : MonoBehaviour
{
    /// <summary>
    /// Template ID from the last SetInfo call; it is stored even when the call returns early for an
    /// ID of zero or below.
    /// </summary>
    public int m_iItemID;
    public GameObject txtName;
    public GameObject tzIcon;
    public GameObject txtCz;
    public GameObject itempanelBag;

	// Use this for initialization
	void Awake ()
    {

	}

    void Start()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnClick()
    {

    }
    
    public void SetInfo(int iItemID)
    {
        m_iItemID = iItemID;
        if (iItemID <= 0)
        {
            return;
        }

        sdItemProperty prop = null;
        prop = sdConfDataMgr.Instance().GetItemById(m_iItemID);
        if (prop == null)
        {
            return;
        }

        // SetSpellName repeats the config lookup itself, so it can also be called alone with any
        // ID.
        SetSpellName(m_iItemID);

        if (null != txtCz)
        {
            txtCz.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5614") + prop.IntExtra1;
        }

        if (null != itempanelBag)
        {
            itempanelBag.GetComponent<sdUISpellSimpleTipPropPnl>().CreatePropUI(m_iItemID, true);
            // The scroll view is reset after the property panel is rebuilt for the new ID.
            itempanelBag.GetComponent<UIScrollView>().ResetPosition();
        }
    }

    public void SetSpellName(int iItemID)
    {
        if (null == txtName)
        {
            Debug.LogError("(VALLELIA)sdUISpellSimpleTipWnd:SEtSpellName.txtName is null");
            return;
        }

        if (null == tzIcon)
        {
            Debug.LogError("(VALLELIA)sdUISpellSimpleTipWnd:SEtSpellName.tzIcon is null");
            return;
        }

        sdItemProperty item = sdConfDataMgr.Instance().GetItemById(iItemID);
        if (item == null)
        {
            Debug.LogError("(VALLELIA)sdUISpellSimpleTipWnd:SEtSpellName.item is null");
            return;
        }

        // Both objects are hidden first, and the icon is shown again only when a suit row is
        // found, so an icon from an earlier item does not stay visible.
        txtName.SetActive(false);
        tzIcon.SetActive(false);

        bool isExist = false;
        int suitId = item.SuitID;
        if(suitId > 0)
        {
            sdHashtable suit = sdConfDataMgr.Instance().GetSuit(suitId);
            if(suit != null)
            {
                tzIcon.GetComponent<UISprite>().spriteName = suit["SuitICON"].ToString()+"2"; 
                tzIcon.SetActive(true);
                isExist = true;
            }
        }

        // The text GetColorTxtByAbility returns for the quality value is put in front of the shown
        // name in both layouts.
        string itemName = sdConfDataMgr.Instance().GetColorTxtByAbility(item.Quility);
        string nameTxt = string.Empty;
        if(isExist)
        {
            nameTxt = itemName + item.ShowName;
            txtName.GetComponent<UILabel>().text = nameTxt;

            txtName.transform.localPosition = new Vector3(16, -2, 0); //设置名字左偏
            // The label width is read after the new text is assigned, and the icon x is minus half
            // that width: a width of 120 puts the icon at x = -60, while the name itself moves 16
            // to the right.
            int offset = 0 - txtName.GetComponent<UILabel>().width / 2;
            tzIcon.transform.localPosition = new Vector3(offset, -1, 0); 
        }
        else
        {
            nameTxt = itemName + item.ShowName;
            txtName.GetComponent<UILabel>().text = nameTxt;
            txtName.transform.localPosition = new Vector3(0, -2, 0);
        }
        txtName.SetActive(true);
    }
}
