/// <summary>
/// Two categories that reuse the HeaderProto.EItemPos values for bag and equip.
/// </summary>
public enum EquipCategory
{
	EquipCategoryOther = HeaderProto.EItemPos.ItemPos_Bag,
	EquipCategoryCard = HeaderProto.EItemPos.ItemPos_Equip,
}
