/*
 * Shows the item held in one slot of an InvEquipment and routes replacements through it; without
 * equipment it shows nothing, and Replace returns the given item.
 */
using UnityEngine;

[AddComponentMenu("NGUI/UI Item Slot")]
public class sdItemSlot : UIItemSlot
{
    public InvEquipment equipment;
    public InvBaseItem.Slot slot;

    protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

    protected override InvGameItem Replace(InvGameItem item)
    {
        return (equipment != null) ? equipment.Replace(slot, item) : item;
    }
}
