/*
 * Keeps item lists per panel in a Hashtable keyed by PanelType and moves items between them.
 * MoveItem removes an item by UUID from the source list and compacts that list. It then appends
 * the item to the target list, creating the list if it is absent. Unless uuOtherId is
 * ulong.MaxValue, the matching target item moves back to the source, which makes the move a swap.
 */
using System.Collections;
using static HeaderProto;

public class sdItemMgr
{
    private Hashtable m_ItemInfo = new Hashtable();

    private static sdItemMgr instance = new sdItemMgr();
    public static sdItemMgr inst()
    {
        return instance;
    }

    public sdItemMgr()
    {
    }

    public SItemList GetItemInfoByType(PanelType type)
    {
        // Returns null when no list exists for the type.
        return ((SItemList)m_ItemInfo[type]);
    }

    public Hashtable GetItemInfo()
    {
        return m_ItemInfo;
    }

    public void MoveItem(byte fromPanel, byte toPanel, ulong uuId, ulong uuOtherId)
    {
        // Nothing moves when the source panel has no list or no entry with uuId.
        if (m_ItemInfo[(PanelType)fromPanel] != null)
        {
            //search , delete from array
            SItemList it = ((SItemList)m_ItemInfo[(PanelType)fromPanel]);
            SUUItemInfo item = null;
            int totalCount = it.m_Count;
            // Removal compacts in place. For [A,B,C] with count 3, removing B nulls slot 1, shifts
            // C left and nulls slot 2, giving [A,C,null] with count 2.
            for (int i = 0; i < totalCount; ++i)
            {

                if (item != null)
                {
                    it.m_ItemList[i - 1] = it.m_ItemList[i];
                    if (i == totalCount - 1)
                        it.m_ItemList[i] = null;
                    continue;
                }

                if (item == null && it.m_ItemList[i] != null && it.m_ItemList[i].m_UUID == uuId)
                {
                    item = it.m_ItemList[i];
                    it.m_ItemList[i] = null;
                    --it.m_Count;
                    continue;
                }
            }

            //search toPanel add it
            if (item != null)
            {
                SItemList toItems = ((SItemList)m_ItemInfo[(PanelType)toPanel]);
                if (toItems == null)
                {
                    toItems = new SItemList();
                    toItems.m_Count = 0;
                    m_ItemInfo.Add((PanelType)toPanel, toItems);
                }
                // Appends at index m_Count, so live entries must stay packed at the front of the
                // array.
                toItems.m_ItemList.SetValue(item, toItems.m_Count);
                ++toItems.m_Count;

                // ulong.MaxValue means there is no item to send back; any other value is looked up
                // in the target list, including the item just appended.
                if (uuOtherId != ulong.MaxValue)
                {
                    item = null;
                    totalCount = toItems.m_Count;
                    for (int i = 0; i < totalCount; ++i)
                    {

                        if (item != null)
                        {
                            toItems.m_ItemList[i - 1] = toItems.m_ItemList[i];
                            if (i == totalCount - 1)
                                toItems.m_ItemList[i] = null;
                            continue;
                        }

                        if (item == null && toItems.m_ItemList[i] != null && toItems.m_ItemList[i].m_UUID == uuOtherId)
                        {
                            item = toItems.m_ItemList[i];
                            toItems.m_ItemList[i] = null;

                            it.m_ItemList.SetValue(item, it.m_Count);
                            ++it.m_Count;
                            --toItems.m_Count;

                            continue;
                        }
                    }
                }
            }
        }
    }
}
