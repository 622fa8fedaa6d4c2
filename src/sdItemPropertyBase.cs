/// <summary>
/// Maps each equip position onto one of the item manager's dress or wear states.
/// </summary>
public class sdItemPropertyBase
{
	public enum EquipPos
	{
		EQUIP_DRESS = sdGameItemMgr.ItemState.eItemState_Dress,
		EQUIP_MASK = sdGameItemMgr.ItemState.eItemState_Wear,
	}
}
