/*
 * Lets the player pick owned items of one of three kinds, choose a quantity of each, and turn them
 * into exchange points. Get_all_item_table builds the eligible items for the current filter.
 * onClick_ItemIncrease and onClick_ItemDecrease edit exchangeitemtable and a running point total
 * for each filter, and RefreshIcon redraws the icon grid from both. onClick_ExchangeItem asks for
 * confirmation and ExchangeItem sends the request. OnItemUpSuccess then plays the success effect,
 * and OnEffectFinish has the parent ExchangeItemWnd refresh its shop.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Wnd_MyItemlist_Mgr : MonoBehaviour
{
    /// <summary>
    /// The values double as indexes into exchangeItemFilterBTN, so this order must match the order
    /// of the buttons in that array.
    /// </summary>
    public enum ExchangeItemFilter
    {
        PET_STONE = 0,
        REINFORCE_MATERIAL,
        FASHION_STONE,
    }

    private ExchangeItemFilter m_exchange_item_filter;
    /// <summary>
    /// Filter in effect at the previous RefreshIcon; the saved scroll position is restored only
    /// while it equals the current filter.
    /// </summary>
    private ExchangeItemFilter lastfilter;
    private ExchangeItemWnd exchangeitemmgr;
    public UILabel m_selectItemCount;
    /// <summary>
    /// Minimum number of icon slots kept in the grid, and the number of columns per row; 16 slots
    /// at 4 per row make four rows.
    /// </summary>
    private int iconlistcount=16;
    private int iconlistwidthcount = 4;

    /// <summary>
    /// The selection maps an item key to the quantity chosen. The key is the template ID for
    /// PET_STONE and the instance key for the other filters, matching Get_all_item_table. Count is
    /// the number of distinct items, which is what ItemBuyLimitCount caps.
    /// </summary>
    Hashtable exchangeitemtable = new Hashtable();
    /// <summary>
    /// There is one running total per filter; each selected unit adds its template's GenItemCount
    /// to the total of the filter active at that moment.
    /// </summary>
    private int exchangemercenarypoint = 0;
    private int exchangereinforcepoint = 0;
    private int exchangefashionpoint = 0;
    public UILabel lb_exchangepoint;
    private int totalgetpoint;

    public GameObject eff_exchangesuccess;
    private GameObject eff_exchangesuccesscopy;
    public GameObject frontcover;
    public UIDraggablePanel m_dragPanel;
    public GameObject m_go_refresh_button;

    public sdRadioButton[] exchangeItemFilterBTN;

    /// <summary>
    /// Caps the number of distinct entries in exchangeitemtable, not the total quantity selected.
    /// </summary>
    public int ItemBuyLimitCount =10;

    private static Dictionary<string, int> yj;
    private string color = string.Empty;

    /// <summary>
    /// The parent window is looked up once here, and onClick_Tab and RefreshIcon use it without a
    /// null check, so they depend on Start having run. The initial shop request uses type 4, the
    /// same type onClick_Tab sends for REINFORCE_MATERIAL.
    /// </summary>
    void Start()
    {
        if (exchangeitemmgr == null)
        {
            exchangeitemmgr = this.getExchangeItemWnd();        
        }

        exchangeitemtable.Clear();
        RefreshIcon();

        exchangemercenarypoint = 0;
        exchangereinforcepoint = 0;

        sdMysteryShopMsg.Send_COMMON_SHOP_GOODS_REQ(4);
    }

    void OnDestroy() {
        exchangeitemtable.Clear();
        exchangeitemtable = null;
    }

    /// <summary>
    /// Rebuilds the counter label every frame. The color prefix switches once the limit is reached,
    /// and {2:00} pads to two digits, so 3 of 10 shows as 03/10 after the localized text.
    /// </summary>
    void Update()
    {
        if(exchangeitemtable.Count >= ItemBuyLimitCount)
        {
            color = "[CC0000] ";
        }
        else
        {
            color = "[FFE900] ";
        }

        m_selectItemCount.text = string.Format("{0}{1} {2:00}/{3:00}[-]", color, EyeLocale.GetLocalText("6708"), exchangeitemtable.Count, ItemBuyLimitCount);
    }



    ExchangeItemWnd getExchangeItemWnd() { 
        return this.transform.parent.GetComponent< ExchangeItemWnd>();
    }

    /// <summary>
    /// Builds a fresh table on every call. An entry is kept only when its template exists, has the
    /// GenItemID required by the filter and has a positive GenItemCount. Pet entries come from
    /// petGatherItemDB with the gather record as the value. The other two filters read the player's
    /// items, keyed by the source table's key, with the sdGameItem as the value.
    /// </summary>
    Hashtable Get_all_item_table () {

        Hashtable all_item_table = new Hashtable();
        
        if (m_exchange_item_filter == ExchangeItemFilter.PET_STONE) {            

            foreach (DictionaryEntry de in Singleton<sdNewPetMgr>.Instance.petGatherItemDB)
            {
                sdItemProperty pro = sdConfDataMgr.Instance().GetItemById((int)de.Key);
                if (pro == null)
                    continue;

                if (pro.GenItemID != 91)
                    continue;                               

                if (pro.GenItemCount <= 0)
                    continue;

                // The key is cast to ulong so that lookups with the ulong IDs passed to the click
                // handlers match; a boxed int key would never equal a boxed ulong in a Hashtable.
                all_item_table[(ulong)pro.ID] = de.Value;
            }
        }
        else if (m_exchange_item_filter == ExchangeItemFilter.REINFORCE_MATERIAL) {

            foreach (DictionaryEntry de in Singleton<sdGameItemMgr>.Instance.m_MyItemDB)
            {

                sdGameItem item = (sdGameItem)de.Value;
                sdItemProperty pro = sdConfDataMgr.Instance().GetItemById(item.templateID);

                if (pro == null)
                    continue;

                if (pro.GenItemID != 90)
                    continue;

                if (pro.GenItemCount <= 0)
                    continue;

                all_item_table[de.Key] = item;
            }

        }
        else if (m_exchange_item_filter == ExchangeItemFilter.FASHION_STONE) {

            Hashtable tableFashionItems = Singleton<sdGameItemMgr>.Instance.GetAllFashionItem(7, -1);
            foreach (DictionaryEntry de in tableFashionItems)
            {

                sdGameItem item = (sdGameItem)de.Value;
                sdItemProperty pro = sdConfDataMgr.Instance().GetItemById(item.templateID);

                if (pro == null)
                    continue;

                if (pro.GenItemID != 96)
                    continue;

                if (pro.GenItemCount <= 0)
                    continue;

                all_item_table[de.Key] = item;
            }

        }

        return all_item_table;
    }

    /// <summary>
    /// Turns all three tab buttons off, then turns on only the one at the current filter's index.
    /// </summary>
    void ActiveExchangeItemFilterBTN()
    {
        exchangeItemFilterBTN[(int)ExchangeItemFilter.PET_STONE].Active(false);
        exchangeItemFilterBTN[(int)ExchangeItemFilter.REINFORCE_MATERIAL].Active(false);
        exchangeItemFilterBTN[(int)ExchangeItemFilter.FASHION_STONE].Active(false);

        exchangeItemFilterBTN[(int)m_exchange_item_filter].Active(true);
    }

    /// <summary>
    /// The tab is chosen by the clicked object's name. An unknown name keeps the previous filter
    /// and leaves commonShopType at -1: the grid is still redrawn, but the shop request and shop
    /// refresh are skipped.
    /// </summary>
    public void onClick_Tab(GameObject go)
    {
        int commonShopType = -1;
        switch (go.name)
        {
            case "tab_recycle_pet":
                m_exchange_item_filter = ExchangeItemFilter.PET_STONE;
                commonShopType = 5;
                break;
            case "tab_recycle_equip":
                m_exchange_item_filter = ExchangeItemFilter.REINFORCE_MATERIAL;
                commonShopType = 4;
                break;
            case "tab_recycle_avatar":
                m_exchange_item_filter = ExchangeItemFilter.FASHION_STONE;
                commonShopType = 8;
                break;
        }
        Singleton<sdMysteryShopMgr>.Instance.Refresh_cost_refreshing_button(m_go_refresh_button, commonShopType);
        ActiveExchangeItemFilterBTN();
        // The selection is cleared before RefreshIcon, so the redrawn icons and the point label
        // start at zero for the new filter.
        this.clearSelectItem();
        RefreshIcon();
        sdUILoading.ActiveSmallLoadingUI(false, 10.0f);

        if(commonShopType >= 0){
            sdMysteryShopMsg.Send_COMMON_SHOP_GOODS_REQ(commonShopType);
            exchangeitemmgr.getExchangeShopMgr().RefreshItems(m_exchange_item_filter);
        }
    }


    /// <summary>
    /// Adds one unit of an item. A new item is refused with a message once the distinct-item limit
    /// is reached. An ID missing from the current filter's table is ignored without any message.
    /// </summary>
    public void onClick_ItemIncrease(ulong _id)
    {
        Debug.Log("onClick_ItemIncrease() = " + _id);
        if (exchangeitemtable.ContainsKey(_id) == false)
        {
            if (exchangeitemtable.Count >= ItemBuyLimitCount)
            {
                string str = string.Format(EyeLocale.GetLocalText("6709"), ItemBuyLimitCount);
                Singleton<sdUICharacter>.Instance.ShowMsgLine(str, MSGCOLOR.Yellow);
                return;
            }
        }

        int point = 0;

        Hashtable table = Get_all_item_table();
        if (table.ContainsKey(_id) == true)
        {
            // An existing entry is raised first and then clamped to what the player owns. When the
            // clamp applies, the method returns before adding points or redrawing, so the total
            // does not grow. Example: owning 3 with 3 selected, a click makes it 4, which is cut
            // back to 3.
            if (exchangeitemtable.ContainsKey(_id) == true)
            {
                exchangeitemtable[_id] = (int)exchangeitemtable[_id] + 1;

                if (m_exchange_item_filter == ExchangeItemFilter.PET_STONE)
                {
                    CliProto.SC_GATHER_ITEM gem = (CliProto.SC_GATHER_ITEM)table[_id];
                    if ((int)exchangeitemtable[_id] > gem.m_CT)
                    {
                        exchangeitemtable[_id] = gem.m_CT;
                        return;
                    }
                }
                else if (m_exchange_item_filter == ExchangeItemFilter.REINFORCE_MATERIAL)
                {
                    sdGameItem curgem = (sdGameItem)table[_id];
                    sdGameItem gem = Singleton<sdGameItemMgr>.Instance.getItem(curgem.instanceID);
                    if ((int)exchangeitemtable[_id] > gem.count)
                    {
                        exchangeitemtable[_id] = gem.count;
                        return;
                    }
                }
                else if (m_exchange_item_filter == ExchangeItemFilter.FASHION_STONE)
                {
                    sdGameItem curgem = (sdGameItem)table[_id];
                    sdGameItem gem = Singleton<sdGameItemMgr>.Instance.getItem(curgem.instanceID);
                    if ((int)exchangeitemtable[_id] > gem.count)
                    {
                        exchangeitemtable[_id] = gem.count;
                        return;
                    }
                }
            }
            else
            {
                exchangeitemtable[_id] = 1;
                if (exchangeitemtable.Count > ItemBuyLimitCount)
                {
                    string str = string.Format(EyeLocale.GetLocalText("6709"), ItemBuyLimitCount);
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(str, MSGCOLOR.Yellow);
                    return;
                }
            }


            // Points grow by one unit's GenItemCount. For PET_STONE the key itself is the template
            // ID; for the others the instance is looked up to get its template. Selecting 3 of an
            // item whose GenItemCount is 5 adds 15.
            if (m_exchange_item_filter == ExchangeItemFilter.PET_STONE)
            {                
                point = (int)_id;
                sdItemProperty pro = sdConfDataMgr.Instance().GetItemById(point);
                exchangemercenarypoint += pro.GenItemCount;
            }
            else if (m_exchange_item_filter == ExchangeItemFilter.REINFORCE_MATERIAL)
            {
                sdGameItem gem1 = Singleton<sdGameItemMgr>.Instance.getItem(_id);
                point = gem1.templateID;
                sdItemProperty pro1 = sdConfDataMgr.Instance().GetItemById(point);
                exchangereinforcepoint += pro1.GenItemCount;
            }
            else if (m_exchange_item_filter == ExchangeItemFilter.FASHION_STONE)
            {
                sdGameItem gem1 = Singleton<sdGameItemMgr>.Instance.getItem(_id);
                point = gem1.templateID;
                sdItemProperty pro1 = sdConfDataMgr.Instance().GetItemById(point);
                exchangefashionpoint += pro1.GenItemCount;
            }
            RefreshIcon();
        }
    }

    /// <summary>
    /// Removes one unit and deletes the entry when its count reaches zero, so Count stays the
    /// number of distinct selected items. Points drop by one unit's GenItemCount, mirroring
    /// onClick_ItemIncrease. An ID not in the selection does nothing.
    /// </summary>
    public void onClick_ItemDecrease(ulong _id)
    {
        Debug.Log("onClick_ItemDecrease() = " + _id);
        int point = 0;

        if (exchangeitemtable.ContainsKey(_id) == true)
        {
            if ((int)exchangeitemtable[_id] > 0)
            {
                exchangeitemtable[_id] = (int)exchangeitemtable[_id] - 1;
                if ((int)exchangeitemtable[_id] == 0)
                {
                    exchangeitemtable.Remove(_id);
                }
            }

            if (m_exchange_item_filter == ExchangeItemFilter.PET_STONE)
            {
                point = (int)_id;
                sdItemProperty pro = sdConfDataMgr.Instance().GetItemById(point);
                exchangemercenarypoint -= pro.GenItemCount;
            }
            else if (m_exchange_item_filter == ExchangeItemFilter.REINFORCE_MATERIAL)
            {
                sdGameItem gem1 = Singleton<sdGameItemMgr>.Instance.getItem(_id);
                point = gem1.templateID;
                sdItemProperty pro1 = sdConfDataMgr.Instance().GetItemById(point);
                exchangereinforcepoint -= pro1.GenItemCount;
            }
            else if (m_exchange_item_filter == ExchangeItemFilter.FASHION_STONE)
            {
                sdGameItem gem1 = Singleton<sdGameItemMgr>.Instance.getItem(_id);
                point = gem1.templateID;
                sdItemProperty pro1 = sdConfDataMgr.Instance().GetItemById(point);
                exchangefashionpoint -= pro1.GenItemCount;
            }
            RefreshIcon();
        }
    }

    /// <summary>
    /// Only the current filter's total is checked. A positive total opens an OK/Cancel box that
    /// calls ExchangeItem on confirm; otherwise a plain message is shown and nothing is sent.
    /// </summary>
    public void onClick_ExchangeItem()
    {
        Debug.Log("onClick_ExchangeItem()");

        if (m_exchange_item_filter == ExchangeItemFilter.PET_STONE)
        {
            if (exchangemercenarypoint > 0)
            {
                string str = string.Format(EyeLocale.GetLocalText("6435"), exchangemercenarypoint);
                Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(str,
                    new sdMsgBox.OnConfirm(ExchangeItem), null,
                    0, -710f);
            }
            else
            {
                Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("6438"), null);
            }
        }
        else if (m_exchange_item_filter == ExchangeItemFilter.REINFORCE_MATERIAL) {
            if (exchangereinforcepoint > 0)
            {
                string str = string.Format(EyeLocale.GetLocalText("6435"), exchangereinforcepoint);
                Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(str,
                    new sdMsgBox.OnConfirm(ExchangeItem), null,
                    0, -710f);
            }
            else
            {
                Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("6438"), null);
            }            
        }
        else if (m_exchange_item_filter == ExchangeItemFilter.FASHION_STONE)
        {
            if (exchangefashionpoint > 0)
            {
                string str = string.Format(EyeLocale.GetLocalText("6435"), exchangefashionpoint);
                Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(str,
                    new sdMsgBox.OnConfirm(ExchangeItem), null,
                    0, -710f);
            }
            else
            {
                Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("6438"), null);
            }
        }
    }

    /// <summary>
    /// Turns the whole selection into one request. Fashion stones are sent as a list of instance
    /// IDs. The other filters send template ID and quantity pairs, where the template ID is the key
    /// itself for PET_STONE and is looked up from the instance otherwise. idx advances for every
    /// key, so both arrays line up with exchangeitemtable.Count.
    /// </summary>
    void ExchangeItem () {

        Debug.Log("ExchangeItem()");

        HeaderProto.SBaseItemInfo [] items = new HeaderProto.SBaseItemInfo [exchangeitemtable.Count];
        int idx = 0;

        ulong[] recycle_avatar_ids = new ulong[exchangeitemtable.Count];

        foreach (ulong _id in exchangeitemtable.Keys) {
            uint template_id = 0;
            switch (m_exchange_item_filter) {
                case ExchangeItemFilter.PET_STONE:
                    template_id = (uint)_id;
                    break;

                case ExchangeItemFilter.FASHION_STONE:
                    recycle_avatar_ids[idx] = _id;
                    break;

                default:{
                    sdGameItem item =  Singleton<sdGameItemMgr>.Instance.getItem(_id);
                    template_id = (uint)item.templateID;
                            }
                    break;
            }

            // Only the array for the request actually sent is filled; the other keeps its default
            // entries.
            if (m_exchange_item_filter != ExchangeItemFilter.FASHION_STONE) {
                items[idx] = new HeaderProto.SBaseItemInfo();
                items[idx].m_TemplateId = (int)template_id;
                items[idx].m_Num = (int)exchangeitemtable[_id];
            }
            ++idx;
        }

        if (m_exchange_item_filter == ExchangeItemFilter.FASHION_STONE) {
            sdMysteryShopMsg.Send_CS_RECYCLE_AVATAR_REQ(recycle_avatar_ids);
        }
        else { 
            sdMysteryShopMsg.Send_CS_RECYCLE_ITEM_REQ(items);
        }
    }

    public ExchangeItemFilter getExchangeItemFilter () {
        return m_exchange_item_filter;
    }

    /// <summary>
    /// Shows only the current filter's total, and does nothing when no label is assigned.
    /// </summary>
    public void displayExchangePoint () {
        if (lb_exchangepoint != null) {
            if (m_exchange_item_filter == ExchangeItemFilter.PET_STONE) {
                lb_exchangepoint.text = exchangemercenarypoint.ToString();
            }
            else if (m_exchange_item_filter == ExchangeItemFilter.REINFORCE_MATERIAL) {
                lb_exchangepoint.text = exchangereinforcepoint.ToString();
            }
            else if (m_exchange_item_filter == ExchangeItemFilter.FASHION_STONE)
            {
                lb_exchangepoint.text = exchangefashionpoint.ToString();
            }
        }
    }
    
    /// <summary>
    /// Resets all three totals along with the selection, so switching tabs never carries points
    /// from one filter into another.
    /// </summary>
    public void clearSelectItem () {
        totalgetpoint = 0;
        exchangemercenarypoint = 0;
        exchangereinforcepoint = 0;
        exchangefashionpoint = 0;
        exchangeitemtable.Clear();
    }

    /// <summary>
    /// Hides the small loading UI and destroys any earlier effect copy. It then plays a fresh clone
    /// of the effect template under the template's parent and raises frontcover while it plays.
    /// totalgetpoint only stores the value passed in.
    /// </summary>
    public void OnItemUpSuccess(int _totgetpoint)
    {
        totalgetpoint = _totgetpoint;

        sdUILoading.ActiveSmallLoadingUI(false, 10.0f);

        if (eff_exchangesuccesscopy)
        {
            UnityEngine.Object.Destroy(eff_exchangesuccesscopy);
        }
        eff_exchangesuccesscopy = null;

        if (eff_exchangesuccess)
        {
            eff_exchangesuccesscopy = UnityEngine.Object.Instantiate(eff_exchangesuccess) as GameObject;
            eff_exchangesuccesscopy.transform.parent = eff_exchangesuccess.transform.parent.transform;

            if(frontcover != null)
            {
                frontcover.SetActive(true);
            }

            eff_exchangesuccesscopy.SetActive(true);
        }
    }

    /// <summary>
    /// Lowers the cover and has the parent window refresh its shop listing.
    /// </summary>
    public void OnEffectFinish()
    {
        closeCover();
        exchangeitemmgr.refreshExchangeShop();
    }

    private void closeCover()
    {
        if (frontcover != null)
        {
            frontcover.SetActive(false);
        }
    }

    /// <summary>
    /// Redraws the grid from Get_all_item_table and the selection. Icons are laid out four per row,
    /// 120 units apart, relative to the icon under key 0, and missing icons are cloned from it.
    /// Items are written into icons in index order. Trailing icons are blanked; they stay visible
    /// up to a full row, with at least 16 slots, and are hidden beyond that. It ends by updating
    /// both point displays and resetting the drag panel.
    /// </summary>
    public void RefreshIcon()
    {
        Hashtable iconlist = Singleton<sdIconMgr>.Instance.GetIconList(PanelType.Panel_ExchangeItem);
        Hashtable table = Get_all_item_table();

        // Nothing is drawn when the icon list or table is missing, or when there is no icon under
        // key 0 to serve as the template for clones.
        if (iconlist == null || table == null)
        {
            return;
        }

        sdItemIcon copyicon = iconlist[0] as sdItemIcon;
        if (copyicon == null)
        {
            return;
        }

        UIScrollView scrollview = copyicon.transform.parent.GetComponent<UIScrollView>();
        // The scroll value is saved before ResetPosition so it can be put back at the end if the
        // filter has not changed.
        float oldvalue = scrollview.verticalScrollBar.value;
        scrollview.ResetPosition();

        // Pads the grid up to iconlistcount slots first, each new slot placed at its grid cell and
        // blanked.
        if (iconlist.Count < iconlistcount)
        {
            for (int i = iconlist.Count; i < iconlistcount; i++)
            {
                GameObject newicon = UnityEngine.Object.Instantiate(copyicon.gameObject) as GameObject;
                newicon.transform.parent = copyicon.transform.parent;
                Vector3 localpos = copyicon.transform.localPosition;
                // The grid cell comes from the slot index. With four columns, slot 6 is row 1,
                // column 2, so it sits 120 lower and 240 to the right of the template.
                localpos.y -= (i / iconlistwidthcount * 120);
                localpos.x += (i % iconlistwidthcount * 120);
                newicon.transform.localPosition = localpos;
                newicon.transform.localScale = copyicon.transform.localScale;
                newicon.SetActive(true);

                sdItemIcon itemicon = newicon.GetComponent<sdItemIcon>();
                itemicon.SetInfo_DisplaySelectCount(0, 0, 0, false);
            }
        }

        // Rounds the item count up to a full row. Nine items give 9/4 = 2 full rows plus a partial
        // one, so 12 slots; 8 items give exactly 8.
        int count = table.Count / iconlistwidthcount;
        if (table.Count % iconlistwidthcount == 0)
        {
            count = table.Count;
        }
        else
        {
            count = (count + 1) * iconlistwidthcount;
        }
        // Extra slots are cloned when the rounded count exceeds the icons present. When there are
        // fewer items than icons, icons at or past the item count are blanked but kept visible.
        if (count > iconlist.Count)
        {
            for (int i = iconlist.Count; i < count; i++)
            {
                GameObject newicon = UnityEngine.Object.Instantiate(copyicon.gameObject) as GameObject;
                newicon.transform.parent = copyicon.transform.parent;
                Vector3 localpos = copyicon.transform.localPosition;
                localpos.y -= (i / iconlistwidthcount * 120);
                localpos.x += (i % iconlistwidthcount * 120);
                newicon.transform.localPosition = localpos;
                newicon.transform.localScale = copyicon.transform.localScale;
                newicon.SetActive(true);
            }
        }
        else if (count < iconlist.Count)
        {
            foreach (DictionaryEntry de in iconlist)
            {
                sdItemIcon item = de.Value as sdItemIcon;
                if (item != null && item.index >= table.Count)
                {
                    item.SetInfo_DisplaySelectCount(0, 0, 0, false);
                    item.gameObject.SetActive(true);
                }
            }
        }

        // Icons are filled in the order of their index, one icon for each trade item.
        IDictionaryEnumerator idic = new SortedList(iconlist).GetEnumerator();

        if (m_exchange_item_filter == ExchangeItemFilter.PET_STONE)
        {
            // Pet entries are written in the table's own enumeration order, with the owned count
            // from m_CT and the selected count shown only for chosen items.
            foreach (DictionaryEntry de in table)
            {
                idic.MoveNext();
                if (idic == null)
                {
                    break;
                }

                sdItemIcon item = (sdItemIcon)idic.Value;
                // count ends as the index of the last icon filled, which decides below which
                // trailing icons stay visible.
                count = item.index;

                CliProto.SC_GATHER_ITEM gem = (CliProto.SC_GATHER_ITEM)de.Value;

                if (exchangeitemtable.ContainsKey((UInt64)gem.m_ID))
                {
                    item.SetInfo_DisplaySelectCount((UInt64)gem.m_ID, gem.m_CT, (int)exchangeitemtable[(UInt64)gem.m_ID], true);
                }
                else
                {
                    item.SetInfo_DisplaySelectCount((UInt64)gem.m_ID, gem.m_CT, 0, false);
                }
                item.gameObject.SetActive(true);
                
                    
            }
        }
        else if (m_exchange_item_filter == ExchangeItemFilter.REINFORCE_MATERIAL)
        {
            // Owned items are ordered by sdGameItem's own IComparable comparison before being
            // written, and the owned count is re-read from the item manager by instance ID.
            ArrayList targetList = new ArrayList(table.Values);

            if (targetList != null)
            {
                targetList.Sort();
                
                foreach (sdGameItem ginfo in targetList)
                {
                    idic.MoveNext();
                    if (idic == null)
                    {
                        break;
                    }

                    sdItemIcon item = (sdItemIcon)idic.Value;
                    count = item.index;

                    sdGameItem gem = Singleton<sdGameItemMgr>.Instance.getItem(ginfo.instanceID);

                    if (exchangeitemtable.ContainsKey(ginfo.instanceID))
                    {
                        item.SetInfo_DisplaySelectCount(ginfo.instanceID, gem.count, (int)exchangeitemtable[ginfo.instanceID], true);
                    }
                    else
                    {
                        item.SetInfo_DisplaySelectCount(ginfo.instanceID, gem.count, 0, false);
                    }
                    item.gameObject.SetActive(true);
                }
            }
        }
        else if (m_exchange_item_filter == ExchangeItemFilter.FASHION_STONE)
        {
            ArrayList targetList = new ArrayList(table.Values);

            if (targetList != null)
            {
                targetList.Sort();

                foreach (sdGameItem ginfo in targetList)
                {
                    idic.MoveNext();
                    if (idic == null)
                    {
                        break;
                    }

                    sdItemIcon item = (sdItemIcon)idic.Value;
                    count = item.index;

                    sdGameItem gem = Singleton<sdGameItemMgr>.Instance.getItem(ginfo.instanceID);

                    if (exchangeitemtable.ContainsKey(ginfo.instanceID))
                    {
                        item.SetInfo_DisplaySelectCount(ginfo.instanceID, gem.count, (int)exchangeitemtable[ginfo.instanceID], true);
                    }
                    else
                    {
                        item.SetInfo_DisplaySelectCount(ginfo.instanceID, gem.count, 0, false);
                    }
                    item.gameObject.SetActive(true);
                }
            }
        }

        // Rounds the last filled index up to a full row and to at least iconlistcount. Example:
        // index 9 becomes 12, which is then raised to 16.
        if (count % iconlistwidthcount != 0)
        {
            count = (count / iconlistwidthcount + 1) * iconlistwidthcount;
        }

        if (count < iconlistcount)
        {
            count = iconlistcount;
        }

        // Every icon after the filled ones is blanked; those inside the rounded count stay visible
        // as empty slots, and the rest are hidden.
        while (idic.MoveNext())
        {
            if (idic != null)
            {
                sdItemIcon item = (sdItemIcon)idic.Value;
                if (item.index >= count)
                {
                    item.gameObject.SetActive(false);
                }
                else
                {
                    item.gameObject.SetActive(true);
                }

                item.SetInfo_DisplaySelectCount(0, 0, 0, false);
            }
        }

        // The saved scroll is restored only when the same filter is redrawn, as after a selection
        // change. On a tab change the reset position stands and lastfilter is updated.
        if (lastfilter == m_exchange_item_filter)
        {
            scrollview.verticalScrollBar.value = oldvalue;
            scrollview.UpdateScrollbars(true);
        }
        else
        {
            lastfilter = m_exchange_item_filter;
        }

        // Updates this window's point label and the shop's point display for the current filter.
        displayExchangePoint();
        exchangeitemmgr.getExchangeShopMgr().displayMyPoint(m_exchange_item_filter);

        if (null != m_dragPanel)
            m_dragPanel.ResetPosition();
    }

}
