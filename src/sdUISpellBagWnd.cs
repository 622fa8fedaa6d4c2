/*
 * Fills a scrollable grid of rune icons and drives a right-hand panel that shows the selected
 * rune's details or compares it with the equipped one. ActiveSpellBagWnd is the entry point: it
 * stores the slot position, picks the starting selection in SetSelectedItem, updates the
 * owned-count label, puts the compare panel back at x 800, rebuilds the grid in ReflashSpellBag
 * and redraws the panel in ReflashRightSpellUI. m_EquipItem, m_uuSelectDBID, m_iEquipPos and
 * spellBagList are shared by all of these, with ulong.MaxValue in m_uuSelectDBID meaning no
 * selection. SelectSpell changes the two selection fields but draws nothing in the panel. When
 * sdUISpellControl.m_bForPet is set, every lookup switches to the pet data sources.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//效果：符文技能
public class bagSpellSort : IComparer
{
    /// <summary>
    /// Both arguments are cast with `as`, so every entry in the sorted list must be an sdGameItem.
    /// Returning 1 when c2 ranks higher puts item1 after item2, which gives a descending sort. For
    /// example, quility 5 sorts before quility 3, and equal items keep going down the chain of
    /// keys.
    /// </summary>
    public int Compare(object item1, object item2)
    {

        sdGameItem c1 = item1 as sdGameItem;
        sdGameItem c2 = item2 as sdGameItem;

        if (c2.quility > c1.quility)
            return 1;
        else if (c2.quility < c1.quility)
            return -1;

        // This key goes the other way: a smaller equipPos sorts first. With equal quality, pos 0
        // comes before pos 2.
        if (c2.equipPos < c1.equipPos)
            return 1;
        else if (c2.equipPos > c1.equipPos)
            return -1;

        if (c2.upLevel > c1.upLevel)
            return 1;
        else if (c2.upLevel < c1.upLevel)
            return -1;

        if (c2.iSpellGrow > c1.iSpellGrow)
            return 1;
        else if (c2.iSpellGrow < c1.iSpellGrow)
            return -1;

        if (c2.score > c1.score)
            return 1;
        else if (c2.score < c1.score)
            return -1;

        // A zero means every key is equal. ArrayList.Sort is not stable, so the relative order of
        // such items is not fixed.
        return 0;
    }
}

public class sdUISpellBagWnd : MonoBehaviour 
{
    /// <summary>
    /// The rune equipped in the slot the panel compares against. It is null when nothing is
    /// equipped there or no selection resolved to one.
    /// </summary>
    public sdGameItem m_EquipItem = null;
    /// <summary>
    /// instanceID of the highlighted rune. ulong.MaxValue means none, and both it and 0 are ignored
    /// when highlighting icons.
    /// </summary>
    public ulong m_uuSelectDBID = ulong.MaxValue;
    /// <summary>
    /// Slot position passed to the item manager queries. -1 makes SetSelectedItem pick the best
    /// equipped rune by bagSpellSort and turns on the owned-count label.
    /// </summary>
    public int m_iEquipPos = -1;
    /// <summary>
    /// Template icon that is cloned for every grid slot. Its parent, position and scale are the
    /// origin of the grid layout.
    /// </summary>
    public GameObject m_SpellBagItem;

    /// <summary>
    /// Grid slots keyed by creation index 0..n-1, each mapped to its sdUISpellIcon. It only grows:
    /// later refreshes reuse the slots and blank out any extras.
    /// </summary>
    Hashtable spellBagList = new Hashtable();

    public GameObject m_ArrawBar;
    public GameObject Women;
    public GameObject PropSinglePnl;
    public GameObject txtName;
    public GameObject tzIcon;
    public GameObject fwzl;
    public GameObject txtCz;
    public GameObject itempanelBag;

    public GameObject PropComparePnl;
    public GameObject zlCompare;
    public GameObject cmpItemPnl;

    public GameObject btnStrong;
    public GameObject btnEquip;
    public GameObject m_spellNum;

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
    /// <summary>
    /// Each step needs the one before it: the selection fields must be set before ReflashSpellBag
    /// highlights icons and before ReflashRightSpellUI chooses its layout.
    /// </summary>
    public void ActiveSpellBagWnd(int  iEquipPos)
    {
        m_iEquipPos = iEquipPos;
        
        SetSelectedItem();

        //刷新拥有数量
        RefreshSpellOwnCount();

        // Resets the compare panel to x 800 without animating. The tween in ReflashRightSpellUI
        // then starts from this position.
        PropComparePnl.transform.localPosition = new Vector3(800f, 12.0f, 0);
        ReflashSpellBag();
        ReflashRightSpellUI();
    }

    /// <summary>
    /// Clears the selection and then fills m_EquipItem and m_uuSelectDBID together, so the two
    /// always refer to the same rune. If no equipped rune is found, both stay at null and
    /// ulong.MaxValue.
    /// </summary>
    private void SetSelectedItem()
    {
        m_EquipItem = null;
        m_uuSelectDBID = ulong.MaxValue;
        

        if (sdUISpellControl.m_bForPet)
        {
            // In pet mode the equipped rune comes only from sdUISpellControl.m_equipDBID. The
            // result of getItem is dereferenced directly.
            if (sdUISpellControl.m_equipDBID != ulong.MaxValue)
            {
                sdGameItem ee = Singleton<sdGameItemMgr>.Instance.getItem(sdUISpellControl.m_equipDBID);
                m_EquipItem = ee;
                m_uuSelectDBID = m_EquipItem.instanceID;
            }
        }
        else
        {
            // Query type 2 is the same one whose results ReflashSpellBag marks as equipped.
            Hashtable equiptSpellItem = Singleton<sdGameItemMgr>.Instance.GetAllSpellItem(2, m_iEquipPos);
            if (m_iEquipPos == -1)//表通过排序，选出最大的spellitem，并装备上
            {
                // Sorting before taking the first entry selects the top rune by bagSpellSort. For
                // example, of quality 4 and quality 6 runes, the quality 6 one is chosen.
                ArrayList goalist = new ArrayList(equiptSpellItem.Values);
                if (goalist != null)
                {
                    goalist.Sort(new bagSpellSort());
                    foreach (sdGameItem item in goalist)
                    {
                        m_EquipItem = item;
                        m_uuSelectDBID = m_EquipItem.instanceID;
                        break;
                    }
                }
            }
            else
            {
                // With a specific position, the first Hashtable entry is taken. Hashtable
                // enumeration order is unspecified, so this is only deterministic if the table
                // holds one entry.
                foreach (DictionaryEntry entry in equiptSpellItem)
                {
                    m_EquipItem = entry.Value as sdGameItem;
                    m_uuSelectDBID = m_EquipItem.instanceID;
                    break;
                }
            }
        }

    }


    /// <summary>
    /// Shows the number of type 1 runes as "count / 200", and only when the label exists and the
    /// position is -1. In every other case the label keeps whatever text it had before.
    /// </summary>
    private void RefreshSpellOwnCount()
    {
        if (m_spellNum && m_iEquipPos == -1)
        {
            Hashtable psall = Singleton<sdGameItemMgr>.Instance.GetAllSpellItem(1, m_iEquipPos);
            m_spellNum.GetComponent<UILabel>().text = string.Format("{0} / 200", psall.Count);
        }
        else
        {     
        } 
    }
    /// <summary>
    /// Rebuilds the grid in this order: equipped runes, then bag runes, each sorted by
    /// bagSpellSort, then blank padding slots. Any slots beyond that are hidden. Returns at once if
    /// there is no template icon.
    /// </summary>
    public void ReflashSpellBag()
    {
        if (m_SpellBagItem == null)
        {
            return;
        }

        Hashtable beEquiptSpellItem = null;

        if (sdUISpellControl.m_bForPet)
        {
            beEquiptSpellItem = Singleton<sdGameItemMgr>.Instance.GetSpellItemForPet();
        }
        else
        {
            beEquiptSpellItem = Singleton<sdGameItemMgr>.Instance.GetAllRealSpellItem(2, m_iEquipPos);
        }

        Hashtable spellbag = null;

        if (sdUISpellControl.m_bForPet)
        {
            spellbag = Singleton<sdGameItemMgr>.Instance.Get_all_spell_item_in_my_bag(1, false);
        }
        else
        {
            spellbag = Singleton<sdGameItemMgr>.Instance.GetAllRealSpellItem(1, m_iEquipPos);
        }

        // The grid is at least 20 slots and is rounded up to a full row of 4. For example, 7 runes
        // gives 13 blanks and 20 slots, 23 runes gives 1 blank and 24 slots, and 24 runes gives no
        // blanks.
        int allItemNums = beEquiptSpellItem.Count + spellbag.Count;
        int addItemNums = 0;
        if (allItemNums < 20)
        {
            addItemNums = 20 - allItemNums;
            allItemNums = 20;
        }
        else
        {
            int quyu = allItemNums % 4;
            if (quyu > 0 )
            {
                addItemNums = 4 - quyu;
            }
            allItemNums = allItemNums + addItemNums;
        }

        int currentcount = spellBagList.Count;
        
        // Only the shortfall is created. Existing slots are kept, so the grid never shrinks;
        // surplus slots are blanked by the final loop.
        if (allItemNums > currentcount)
        {
            int createNums = allItemNums - currentcount;
            for (int i = 0; i < createNums; i++)
            {
                // Each clone gets its grid index as both its name suffix and m_iIndex. It is added
                // to spellBagList under the same index, because Count equals currentcount at that
                // moment.
                GameObject go = Instantiate(m_SpellBagItem) as GameObject;
                go.name = "spellBagItem" + currentcount.ToString();
                go.GetComponent<sdUISpellIcon>().m_iIndex = currentcount;
                go.transform.parent = m_SpellBagItem.transform.parent;
                go.transform.localPosition = m_SpellBagItem.transform.localPosition;
                go.transform.localScale = m_SpellBagItem.transform.localScale;

                // Layout has 4 columns, 110 units apart, with rows 95 units apart going downward.
                // For example, index 6 is row 1, column 2, so it sits at template x+220, y-95.
                Vector3 tlp = go.transform.localPosition;
                tlp.y = tlp.y - 95 * (currentcount / 4);
                int x = (currentcount % 4) * 110;
                tlp.x = tlp.x + x;
                go.transform.localPosition = tlp;
                spellBagList.Add(spellBagList.Count,go.GetComponent<sdUISpellIcon>());
                currentcount++;
            }//end  for i
        }//end if.

        // Copying into a SortedList walks the slots in index order. The fill order below therefore
        // matches the on-screen order, which plain Hashtable enumeration would not guarantee.
        IDictionaryEnumerator enumerator = new SortedList(spellBagList).GetEnumerator();

        ArrayList goalist = new ArrayList(beEquiptSpellItem.Values);
        if (goalist!=null)
        {
            goalist.Sort(new bagSpellSort());
            foreach (sdGameItem item in goalist)
            {
                enumerator.MoveNext();
                if (enumerator == null)
                    break;

                sdUISpellIcon spellicon = (sdUISpellIcon)enumerator.Value;
                spellicon.SetInfo(item.instanceID,1);
                // The selected rune is highlighted only if a real selection exists, meaning
                // neither ulong.MaxValue nor 0. Every other icon is explicitly unselected, so
                // earlier highlights are cleared.
                if (item.instanceID == m_uuSelectDBID && m_uuSelectDBID != ulong.MaxValue && m_uuSelectDBID != 0)
                {
                    spellicon.SetSelected(true);
                }
                else
                {
                    spellicon.SetSelected(false);
                }
                spellicon.SetFingered(false);

                spellicon.SetEquipped(true);
            }
        }
        

        // Bag runes continue from the slot right after the last equipped rune and are flagged as
        // not equipped.
        ArrayList realist = new ArrayList(spellbag.Values);
        if (realist != null)
        {
            realist.Sort(new bagSpellSort());
            foreach (sdGameItem item in realist)
            {
                enumerator.MoveNext();
                if (enumerator == null)
                    break;

                sdUISpellIcon spellicon = (sdUISpellIcon)enumerator.Value;
                spellicon.SetInfo(item.instanceID, 1);
                if (item.instanceID == m_uuSelectDBID && m_uuSelectDBID != ulong.MaxValue && m_uuSelectDBID != 0)
                {
                    spellicon.SetSelected(true);
                }
                else
                {
                    spellicon.SetSelected(false);
                }
                spellicon.SetFingered(false);
                spellicon.SetEquipped(false);
            }
        }

        // Padding slots up to the row-rounded total get an empty id with second argument 1.
        for (int i = 0; i < addItemNums; i++)
        {
            enumerator.MoveNext();
            if (enumerator == null)
                break;

            sdUISpellIcon spellicon = (sdUISpellIcon)enumerator.Value;
            spellicon.SetInfo(ulong.MaxValue,1);
            spellicon.SetSelected(false);
            spellicon.SetFingered(false);
            spellicon.SetEquipped(false);
        }

        // Slots left over from an earlier, larger grid get the same SetInfo(ulong.MaxValue, 0)
        // call that SetAllSpellUnShow uses on every slot.
        while (enumerator.MoveNext())
        {
            if (enumerator != null)
            {
                sdUISpellIcon spellicon = enumerator.Value as sdUISpellIcon;
                spellicon.SetInfo(ulong.MaxValue,0);
                spellicon.SetSelected(false); 
                spellicon.SetFingered(false);
                spellicon.SetEquipped(false);
            }
        }

        // The scroll view, which is the template's parent, is reset after the content changes.
        m_SpellBagItem.transform.parent.gameObject.GetComponent<UIScrollView>().ResetPosition();
        

        // Collects the icon objects of the first allItemNums slots in spellBagList's enumeration
        // order and hands them to the arrow bar, if one is assigned.
        GameObject[] gameitemlist = new GameObject[allItemNums];
        enumerator = spellBagList.GetEnumerator();
        for (int i = 0; i < allItemNums; i++)
        {
            enumerator.MoveNext();
            gameitemlist[i] = (enumerator.Value as sdUISpellIcon).gameObject;
        }

        if (m_ArrawBar)
        {
            m_ArrawBar.GetComponent<sdArrowBar>().SetItems(gameitemlist);
        }
    }

	//隐藏所有符文
	public void SetAllSpellUnShow()
	{
		// Applies the empty, unselected, unequipped state to every slot ever created, but keeps
		// the slots themselves.
		IDictionaryEnumerator enumerator = spellBagList.GetEnumerator();
        
        while (enumerator.MoveNext())
        {
            if (enumerator != null)
            {
                sdUISpellIcon spellicon = enumerator.Value as sdUISpellIcon;
				spellicon.SetInfo(ulong.MaxValue,0);
                spellicon.SetSelected(false); 
                spellicon.SetFingered(false);
                spellicon.SetEquipped(false);
            }
        }
	}

    /// <summary>
    /// Only swaps the background sprite between the clickable and greyed look; the button stays
    /// active either way. Unity's object-to-bool comparison makes this return when btnStrong is
    /// unassigned or destroyed.
    /// </summary>
    private void Set_enable_btn_strong(bool _is_enable)
    {
        if (btnStrong == false)
            return;

        UISprite sp_ui = btnStrong.transform.FindChild("Background").gameObject.GetComponent<UISprite>();
        
        if(_is_enable)
            sp_ui.spriteName = "btn";//可点击的
        else
            sp_ui.spriteName = "btn_2d";//灰色不可点的
    }
    /// <summary>
    /// Picks one of four layouts from m_EquipItem and m_uuSelectDBID. With nothing selected or
    /// equipped, the placeholder is shown. With a selection and nothing equipped, the selected
    /// rune's details are shown. If the selection is the equipped rune, its details are shown with
    /// an equipped label. If they differ, the two are compared. Both buttons are reactivated first,
    /// so only the final branch can hide them.
    /// </summary>
    public void ReflashRightSpellUI()
    {
        if (btnStrong)
        {
            btnStrong.SetActive(true);
        }
        if (btnEquip)
        {
            btnEquip.SetActive(true);
        }


        Vector3 pl;
        Vector3 to;
        
        // pl is the tween's start position. The default target is x 800; only the compare branch
        // moves the panel to x 490.
        if (PropComparePnl)
        {
            pl = PropComparePnl.transform.localPosition;
            to = new Vector3(800f, 12.0f, 0);
        }
        else
        {
            pl = new Vector3(800f, 12.0f, 0);
            to = new Vector3(800f, 12.0f, 0 );
        }

        // Placeholder layout: the strong button and the equip button background are both greyed,
        // and the equip label uses localized text 222.
        if (m_EquipItem == null && m_uuSelectDBID == ulong.MaxValue)
        {//没未装备任何符文
            if (Women)
            {
                Women.SetActive(true);
            }
            if (PropSinglePnl)
            {
                PropSinglePnl.SetActive(false);
            }
            if (PropComparePnl)
            {
                PropComparePnl.SetActive(true);
                to = new Vector3(800f, 12.0f, 0);
                PlayMoveAnm(pl, to);
            }

            Set_enable_btn_strong(false);

            if (btnEquip)
            {
                btnEquip.transform.FindChild("Word").gameObject.GetComponent<UISprite>().spriteName = "xq";
                btnEquip.transform.FindChild("Word/LB_runeAtlas_xq").gameObject.GetComponent<UILabel>().text = EyeLocale.GetLocalText("222");
                btnEquip.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "btn_2d";
            }            

            if (PropComparePnl)
            {
                pl = PropComparePnl.transform.localPosition;
            }
        }
        else if (m_EquipItem == null && m_uuSelectDBID != ulong.MaxValue)
        {//还没装备符文，选择一个左边的

            if (Women)
            {
                Women.SetActive(false);
            }
            // Runes whose config Character is JX_20 grey out the strong button. The flag stays
            // false if the item or its config lookup fails.
            bool _was_jx20_by_selsect = false;
            if (PropSinglePnl)
            {
                sdGameItem seleItem = Singleton<sdGameItemMgr>.Instance.getItem(m_uuSelectDBID);
                if (seleItem != null)
                {
                    sdItemProperty item = sdConfDataMgr.Instance().GetItemById(seleItem.templateID);
                    if (null != item)
                    {
                        if (item.Character == (int)enSpellCharacter.JX_20)
                            _was_jx20_by_selsect = true;

                        SetSpellName(seleItem, false, txtName, tzIcon);

                        if (txtCz)
                        {
                            // The growth line is localized text 5614 followed by the config
                            // IntExtra1 value.
                            txtCz.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5614") + item.IntExtra1.ToString();
                        }
                    }
                }
                


                if (fwzl)
                {
                    // Battle value is always looked up by the selected id, even when getItem
                    // returned null above.
                    int spell_bv = Singleton<sdGameItemMgr>.Instance.GetSpellBattleValue(m_uuSelectDBID);

                    fwzl.GetComponent<sdUISpellZlPnl>().SetNumber(spell_bv);
                }

                if (itempanelBag)
                {
                    itempanelBag.GetComponent<sdUISpellPropPnl>().CreatePropUI(m_uuSelectDBID,true);
                    itempanelBag.GetComponent<UIScrollView>().ResetPosition();
                }
                // PropSinglePnl is activated only after its contents are filled.
                PropSinglePnl.SetActive(true);
            }
            if (PropComparePnl)
            {
                PropComparePnl.SetActive(true);
                to = new Vector3(800f, 12.0f, 0);
                PlayMoveAnm(pl, to);
            }

            if (_was_jx20_by_selsect)
                Set_enable_btn_strong(false);
            else
                Set_enable_btn_strong(true);
            
            if (btnEquip)
            {
                btnEquip.transform.FindChild("Word").gameObject.GetComponent<UISprite>().spriteName = "xq";
                btnEquip.transform.FindChild("Word/LB_runeAtlas_xq").gameObject.GetComponent<UILabel>().text = EyeLocale.GetLocalText("222");
                btnEquip.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "btn";
            }
            
            

        }
        else if (m_EquipItem != null && m_uuSelectDBID != ulong.MaxValue)
        {//已经选择一个右边的

            // Selected and equipped are the same rune, so its details are shown with bEquip true.
            // The equip button switches to the "xx" sprite and localized text 6099.
            if (m_EquipItem.instanceID == m_uuSelectDBID)
            {
                bool _was_jx20_by_item_selest = false;
                //装备上的就是选中的
                if (Women)
                {
                    Women.SetActive(false);
                }
                if (PropSinglePnl)
                {
                    sdItemProperty item = sdConfDataMgr.Instance().GetItemById(m_EquipItem.templateID);
                    if (null != item)
                    {
                        if (item.Character == (int)enSpellCharacter.JX_20)
                            _was_jx20_by_item_selest = true;
                        
                        SetSpellName(m_EquipItem, true, txtName, tzIcon);

                        if (txtCz)
                        {
                            txtCz.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5614") + item.IntExtra1.ToString();
                        }
                    }

                    
                    if (fwzl)
                    {
                        int spell_bv = Singleton<sdGameItemMgr>.Instance.GetSpellBattleValue(m_EquipItem.instanceID);

                        fwzl.GetComponent<sdUISpellZlPnl>().SetNumber(spell_bv);
                    }

                    if (itempanelBag)
                    {
                        itempanelBag.GetComponent<sdUISpellPropPnl>().CreatePropUI(m_EquipItem.instanceID, true);
                        itempanelBag.GetComponent<UIScrollView>().ResetPosition();
                    }

                    PropSinglePnl.SetActive(true);
                }
                if (PropComparePnl)
                {
                    PropComparePnl.SetActive(true);
                    to = new Vector3(800f, 12.0f, 0);
                    PlayMoveAnm(pl, to);
                }
                if (_was_jx20_by_item_selest)
                    Set_enable_btn_strong(false);
                else
                    Set_enable_btn_strong(true);

                if (btnEquip)
                {
                    btnEquip.transform.FindChild("Word").gameObject.GetComponent<UISprite>().spriteName = "xx";
                    btnEquip.transform.FindChild("Word/LB_runeAtlas_xq").gameObject.GetComponent<UILabel>().text = EyeLocale.GetLocalText("6099");
                    btnEquip.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "btn";
                }
            }
            else
            {
                //比较装备
                if (Women)
                {
                    Women.SetActive(false);
                }

                // Comparison layout: the left panel describes the selected rune, and the compare
                // panel shows the battle value difference and a property comparison against the
                // equipped rune.
                bool _was_jx20_by_item_selest = false;
                if (PropSinglePnl)
                {
                    sdGameItem seleItem = Singleton<sdGameItemMgr>.Instance.getItem(m_uuSelectDBID);
                    if (seleItem != null)
                    {
                        sdItemProperty item = sdConfDataMgr.Instance().GetItemById(seleItem.templateID);
                        if (null != item)
                        {
                            if (item.Character == (int)enSpellCharacter.JX_20)
                                _was_jx20_by_item_selest = true;
                            SetSpellName(seleItem, false, txtName, tzIcon);

                            if (txtCz)
                            {
                                txtCz.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5614") + item.IntExtra1.ToString();
                            }
                        }
                    }
                    

                    
                    if (fwzl)
                    {
                        int spell_bv = Singleton<sdGameItemMgr>.Instance.GetSpellBattleValue(m_uuSelectDBID);

                        fwzl.GetComponent<sdUISpellZlPnl>().SetNumber(spell_bv);
                    }

                    if (itempanelBag)
                    {
                        itempanelBag.GetComponent<sdUISpellPropPnl>().CreatePropUI(m_uuSelectDBID,true);
                        itempanelBag.GetComponent<UIScrollView>().ResetPosition();
                    }
                    PropSinglePnl.SetActive(true);
                }
                if (PropComparePnl)
                {
                    if (zlCompare)
                    {
                        // The difference is selected minus equipped. ShowAdd gets the signed value
                        // and SetNumber the magnitude. For example, 1200 against 1500 gives bv =
                        // -300, so 300 is shown with the sign passed as -300.
                        int bv = Singleton<sdGameItemMgr>.Instance.GetSpellBattleValue(m_uuSelectDBID) - Singleton<sdGameItemMgr>.Instance.GetSpellBattleValue(m_EquipItem.instanceID);
                        int bvabs = Mathf.Abs(bv);
                        zlCompare.GetComponent<sdUISpellZlPnl>().SetNumber(bvabs);
                        zlCompare.GetComponent<sdUISpellZlPnl>().ShowAdd(bv);
                    }
                    if (cmpItemPnl)
                    {
                        cmpItemPnl.GetComponent<sdUISpellCmpPropPnl>().CreatePropUI(m_EquipItem.instanceID, m_uuSelectDBID);
                        
                        cmpItemPnl.GetComponent<UIScrollView>().ResetPosition();
                    }
                    PropComparePnl.SetActive(true);
                    // Only this layout slides the compare panel to x 490. The other layouts send
                    // it back to x 800.
                    to = new Vector3(490f, 12.0f, 0);
                    PlayMoveAnm(pl, to);
                }

                if (_was_jx20_by_item_selest)
                    Set_enable_btn_strong(false);
                else
                    Set_enable_btn_strong(true);

                // In the comparison layout the equip button uses the "th" sprite with localized
                // text 222.
                if (btnEquip)
                {
                    btnEquip.transform.FindChild("Word").gameObject.GetComponent<UISprite>().spriteName = "th";
                    btnEquip.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "btn";
                    btnEquip.transform.FindChild("Word/LB_runeAtlas_xq").gameObject.GetComponent<UILabel>().text = EyeLocale.GetLocalText("222");
                }
            }
        }
        else
        {
            // Reached when an equipped rune is set but no selection exists. Both buttons are
            // hidden and the panels keep their previous state.
            if (btnStrong)
            {
                btnStrong.SetActive(false);
            }
            if (btnEquip)
            {
                btnEquip.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Updates the highlights and the selection fields but does not redraw the detail panel.
    /// ReflashRightSpellUI has to run afterwards for the panel to reflect the change.
    /// </summary>
    public void SelectSpell(ulong uuDBID)
    {
        // A null id (ulong.MaxValue or 0) clears every highlight and the selection but leaves
        // m_EquipItem unchanged.
        if (uuDBID == ulong.MaxValue || uuDBID == 0)
        {
            IDictionaryEnumerator enumerator = spellBagList.GetEnumerator();

            while (enumerator.MoveNext())
            {
                if (enumerator == null)
                    break;
               
                sdUISpellIcon spellicon = (sdUISpellIcon)enumerator.Value;
                spellicon.SetSelected(false);
                spellicon.SetFingered(false);
            }

            m_uuSelectDBID = ulong.MaxValue;
        }
        else
        {
            IDictionaryEnumerator enumerator = spellBagList.GetEnumerator();
           
            while (enumerator.MoveNext())
            {
                if (enumerator == null)
                    break;
                sdUISpellIcon spellicon = (sdUISpellIcon)enumerator.Value;
                // Every icon is visited, so exactly the icons holding this id end up selected and
                // all others are cleared.
                if (spellicon.m_uuDBID != ulong.MaxValue && spellicon.m_uuDBID == uuDBID)
                {
                    spellicon.SetSelected(true);
                    spellicon.SetFingered(false);
                }
                else
                {
                    spellicon.SetSelected(false);
                    spellicon.SetFingered(false);
                }
            }
            
            m_uuSelectDBID = uuDBID;

            // If the rune is not found, m_EquipItem keeps its old value. If it is found,
            // m_EquipItem is reset and only filled again when the rune sits at an equip position.
            sdGameItem item = Singleton<sdGameItemMgr>.Instance.getItem(m_uuSelectDBID);
            if (item != null)
            {
                
                int pos = item.equipPos;
                
                m_EquipItem = null;

                // Bag runes have equipPos -1 and leave m_EquipItem null, which gives the
                // selected-but-nothing-equipped layout. For a rune at a position, the equipped
                // rune in that same slot becomes the one to compare against.
                if (pos != -1)
                {
                    if (sdUISpellControl.m_bForPet)
                    {
                        if (sdUISpellControl.m_equipDBID != ulong.MaxValue)
                        {
                            sdGameItem ee = Singleton<sdGameItemMgr>.Instance.getItem(sdUISpellControl.m_equipDBID);
                            m_EquipItem = ee;
                        }
                    }
                    else
                    {
                        Hashtable equiptSpellItem = Singleton<sdGameItemMgr>.Instance.GetAllSpellItem(2, pos);
                        foreach (DictionaryEntry entry in equiptSpellItem)
                        {
                            
                            m_EquipItem = entry.Value as sdGameItem;
                            break;
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// Tweens the compare panel only when the x coordinate changes, so a panel already at its
    /// target is not re-animated.
    /// </summary>
    public void PlayMoveAnm(Vector3 vecOld, Vector3 vecNow)
    {

        if (PropComparePnl != null && vecOld.x!=vecNow.x)
        {
            
            TweenPosition tp = PropComparePnl.GetComponent<TweenPosition>();
            if (tp != null)
            {
                tp.from = vecOld;
                tp.to = vecNow;
                tp.delay = 0f;
                // Duration scales with the distance, at 0.0014 s per unit. For example, 800 to 490
                // is 310 units, so 0.434 s.
                tp.duration = Mathf.Abs(vecNow.x - vecOld.x) * 0.0014f;
                // tweenFactor is reset to 0 so that PlayForward starts from the new from value
                // instead of continuing an earlier tween.
                tp.tweenFactor = 0f;
                tp.enabled = true;
                tp.PlayForward();
            }
        }
    }

    /// <summary>
    /// Static helper that writes a colored rune name, and a suit icon when the rune belongs to a
    /// suit. Both objects are hidden first, so a null item or a missing config leaves them hidden.
    /// </summary>
    public static void SetSpellName(sdGameItem spellitem, bool bEquip, GameObject objName, GameObject objIcon)
    {
        if (null == objName)
        {
            Debug.LogError("(DAWNSMELL)sdUISpellBagWnd:SetSpellName.txtName is null");
            return;
        }
        if (null == objIcon)
        {
            Debug.LogError("(DAWNSMELL)sdUISpellBagWnd:SetSpellName.tzIcon is null");
            return;
        }
        objName.SetActive(false);
        objIcon.SetActive(false);

        if (spellitem == null)
        {
            return;
        }
        sdItemProperty item = sdConfDataMgr.Instance().GetItemById(spellitem.templateID);

        if (null == item)
        {
            Debug.LogError("(DAWNSMELL)sdUISpellBagWnd:SetSpellName.item is null");
            return;
        }
        bool bIsSuit = false;
        int nSuitID = item.SuitID;
        if (nSuitID > 0)
        {
            sdHashtable suit = sdConfDataMgr.Instance().GetSuit(nSuitID);
            if (null != suit)
            {
                // The suit icon sprite is the suit's SuitICON entry with "2" appended. The icon
                // only appears when the suit config is found.
                objIcon.GetComponent<UISprite>().spriteName = suit["SuitICON"].ToString() + "2";
                objIcon.SetActive(true);
                bIsSuit = true;
            }
        }
        // The color prefix comes from the config quality. The name itself is read from config
        // ShowName, not from the item.
        string szColor = sdConfDataMgr.Instance().GetColorTxtByAbility(item.Quility);
        string szFull = string.Empty;
        // Upgraded runes get "+N " before the name, so upLevel 3 gives color + "+3 " + name.
        // Equipped runes also get localized text 3480 appended.
        if (spellitem.upLevel > 0)
        {
            if (bIsSuit)
            {
                szFull = szColor + "+" + spellitem.upLevel.ToString() + " " + item.ShowName;
                if (bEquip)
                {
                    szFull += EyeLocale.GetLocalText("3480");
                }
                objName.GetComponent<UILabel>().text = szFull;
                objName.transform.localPosition = new Vector3(0, -2, 0);
            }
            else
            {
                szFull = szColor + "+" + spellitem.upLevel.ToString() + " " + item.ShowName;
                if (bEquip)
                {
                    szFull += EyeLocale.GetLocalText("3480");
                }
                objName.GetComponent<UILabel>().text = szFull;
                objName.transform.localPosition = new Vector3(0, -2, 0);
            }
        }
        else
        {
            if (bIsSuit)
            {
                szFull = szColor + item.ShowName;
                if (bEquip)
                {
                    szFull += EyeLocale.GetLocalText("3480");
                }
                objName.GetComponent<UILabel>().text = szFull;
                // Only a suit rune without upgrades moves the label to x 16. Every other case uses
                // x 0, with y always -2.
                objName.transform.localPosition = new Vector3(16, -2, 0);
            }
            else
            {
                szFull = szColor + item.ShowName;
                if (bEquip)
                {
                    szFull += EyeLocale.GetLocalText("3480");
                }
                objName.GetComponent<UILabel>().text = szFull;
                objName.transform.localPosition = new Vector3(0, -2, 0);
            }
        }


        // The name label is shown only after all its text and position are set.
        objName.SetActive(true);


    }
}
