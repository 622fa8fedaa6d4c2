/*
 * Fills the detailed tooltip for an owned item instance. Both overloads of SetInfo end in the one
 * that takes the item. That overload checks the item's template in config and calls SetSpellName
 * for the name row. It then writes the growth text, the score panel and the property panel.
 * SetSpellName chooses one of four name layouts from whether the item has an upgrade level and
 * whether its suit is found in config. It places the suit icon from the name label's width.
 */
using UnityEngine;

public class sdUISpellTipWnd : MonoBehaviour
{
    public GameObject txtName;
    public GameObject tzIcon;
    public GameObject fwzl;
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
    //------------------------------------------------------------------------------
    public ulong m_uuDBID = ulong.MaxValue;

    public void SetInfo(ulong uuDBID)
    {
        m_uuDBID = uuDBID;
        if (m_uuDBID == ulong.MaxValue)
        {
            return;
        }

		sdGameItem spellitem = Singleton<sdGameItemMgr>.Instance.getItem(uuDBID);
        // A missing item gives null here, which the overload below ignores.
        SetInfo(spellitem);
	}
	
	/// <summary>
	/// bShowBtn only passes through to the property panel; a null item or a missing template leaves
	/// every field as it was.
	/// </summary>
	public void SetInfo(sdGameItem ins, bool bShowBtn=true){
		if(ins != null)
		{
			sdItemProperty sItem = null;
			sItem = sdConfDataMgr.Instance().GetItemById(ins.templateID);
			if(sItem != null)
            {	
				SetSpellName(ins);
				if(txtCz)
				{
					txtCz.GetComponent<UILabel>().text=EyeLocale.GetLocalText("5614")+sItem.IntExtra1;
				}
				if(fwzl) 
				{
                    // The score shown is read straight from the instance.
                    int iFWZL = ins.score;
					fwzl.GetComponent<sdUISpellZlPnl>().SetNumber(iFWZL);
				}
                if (itempanelBag != null)
                {
                    itempanelBag.GetComponent<sdUISpellPropPnl>().CreatePropUI(ins, true, bShowBtn);
                    itempanelBag.GetComponent<UIScrollView>().ResetPosition();
                }
            }
        }
    }

    public void SetSpellName(sdGameItem spellitem)
    {
        if (null == txtName)
        {
            Debug.LogError("(VALLELIA)sdUISpellTipWnd:SetSpellName.txtName is null");
            return;
        }

        if (null == tzIcon)
        {
            Debug.LogError("(VALLELIA)sdUISpellTipWnd:SetSpellName.tzIcon is null");
            return;
        }
        
        if(spellitem == null)
        {
            return;
        }
        
        sdItemProperty item = sdConfDataMgr.Instance().GetItemById(spellitem.templateID);
        if (item == null)
        {
            Debug.LogError("(VALLELIA)sdUISpellTipWnd:SetSpellName.item is null");
            return;
        }

        // Both are hidden first and the icon is shown again only when a suit row is found, so no
        // icon from an earlier item stays visible.
        txtName.SetActive(false);
        tzIcon.SetActive(false);

        bool isExist = false;
        int suitId = item.SuitID;
        if (suitId > 0)
        {
            sdHashtable suit = sdConfDataMgr.Instance().GetSuit(suitId);
            if (suit != null)
            {
                tzIcon.GetComponent<UISprite>().spriteName = suit["SuitICON"].ToString() + "2";
                tzIcon.SetActive(true);
                isExist = true;
            }
        }

        string itemName = sdConfDataMgr.Instance().GetColorTxtByAbility(item.Quility);

        string nameTxt = string.Empty;
        // Four layouts are possible: level and suit, level only, suit only, or neither; only the
        // suit cases move the icon.
        if (spellitem.upLevel > 0)
        {
            if (isExist)
            {
                // The level goes before the name here, with a run of six spaces between them,
                // unlike the single space used when no suit is found.
                nameTxt = itemName + "+" + spellitem.upLevel.ToString() + "      " + item.ShowName;
                txtName.GetComponent<UILabel>().text = nameTxt;

                txtName.transform.localPosition = new Vector3(0, -2, 0);

                int offsetXs = 0;
                // Levels of 10 and above have two or more digits and get the larger offset of 58
                // instead of 45.
                if(spellitem.upLevel >= 10)
                {
                    offsetXs = 58;
                }
                else
                {
                    offsetXs = 45;
                }

                // The width is read after the new text is assigned. A label width of 200 with
                // level 12 gives -100 + 58 = -42; width 200 with level 5 gives -100 + 45 = -55.
                int offsetX = 0 - txtName.GetComponent<UILabel>().width / 2 + offsetXs ;
                tzIcon.transform.localPosition = new Vector3(offsetX, 0, 0); 
            }
            else
            {
                nameTxt = itemName + "+" + spellitem.upLevel.ToString() + " " + item.ShowName;
                txtName.GetComponent<UILabel>().text = nameTxt;
                txtName.transform.localPosition = new Vector3(0, -2, 0);
            }
        }
        else
        {
            if (isExist)
            {
                nameTxt = itemName + item.ShowName;
                txtName.GetComponent<UILabel>().text = nameTxt;

                // For suit items without a level, the icon goes to minus half the label width at y
                // 0, e.g. -60 for a width of 120.
                txtName.transform.localPosition = new Vector3(16, -2, 0); //设置名字左偏
                int offset = 0 - txtName.GetComponent<UILabel>().width / 2;
                tzIcon.transform.localPosition = new Vector3(offset, 0, 0); 
            }
            else
            {
                nameTxt = itemName + item.ShowName;
                txtName.GetComponent<UILabel>().text = nameTxt;
                txtName.transform.localPosition = new Vector3(0, -2, 0);
            }
        }
        txtName.SetActive(true);
    }
}
