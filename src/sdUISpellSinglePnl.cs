/*
 * Fills one panel row for an owned item instance found by database ID: the name with its upgrade
 * suffix, the icon, a growth line and one scaled attribute line. Config data comes from the item's
 * template, while the upgrade level comes from the instance.
 */
using UnityEngine;

public class sdUISpellSinglePnl : MonoBehaviour
{
    public GameObject txtName;
    public GameObject spellIcon;
    public GameObject txtGrow;
    public GameObject fwzl;
    public GameObject txtMaster;
    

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
    //-------------------------------------------------------------------
    public ulong m_uuDBID = ulong.MaxValue;

    void OnClick()
    {
    }

    public void SetInfo(ulong uuDBID)
    {
        m_uuDBID = uuDBID;
        if (m_uuDBID == ulong.MaxValue)
        {
            return;
        }

        sdGameItem spellitem = Singleton<sdGameItemMgr>.Instance.getItem(uuDBID);
        if (spellitem != null)
        {
            sdItemProperty sItem = null;
            sItem = sdConfDataMgr.Instance().GetItemById(spellitem.templateID);
            if (sItem != null)
            {
                if (txtName != null)
                {
                    // A level of zero or below shows the bare name; level 3 gives "Name +3".
                    if (spellitem.upLevel > 0)
                    {
                        txtName.GetComponent<UILabel>().text = sItem.ShowName + " +" + spellitem.upLevel.ToString();
                    }
                    else
                    {
                        txtName.GetComponent<UILabel>().text = sItem.ShowName;
                    }
                }
                if (spellIcon != null)
                {
                    spellIcon.GetComponent<sdUISpellIcon>().SetInfo(uuDBID, sdUISpellIcon.UI_TYPE.UI_BUILDING);
                }
                // These checks use Unity's object truth test, so a destroyed object counts as
                // missing.
                if(txtGrow)
                {
                    txtGrow.GetComponent<UILabel>().text=EyeLocale.GetLocalText("5614")+sItem.IntExtra1;
                }
                if(txtMaster)
                {
                    // StringExtra3 is used as an index into BasePropertyName; -1 hides the
                    // attribute line.
                    int AttIndex = sItem.StringExtra3;
                    if (AttIndex != -1)
                    {
                        // The shown value grows linearly with level: a base of 100, MainBase 20
                        // and level 3 give 100 + 3 * 20 = 160.
                        int iMasterVal = sItem.Get(AttIndex) + spellitem.upLevel * sItem.MainBase;
                        string sIndexName = sdConfDataMgr.Instance().GetShowStr(sdActorInterface.BasePropertyName[AttIndex]);
                        txtMaster.GetComponent<UILabel>().text = sIndexName + " +" + iMasterVal;
                        txtMaster.SetActive(true);
                    }
                    else
                    {
                        txtMaster.SetActive(false);
                    }
                }
            }
        }
    }
}
