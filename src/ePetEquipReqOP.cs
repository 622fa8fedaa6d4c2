/// <summary>
/// Request operations by declaration order: UnEquip is 0, Equip is 1.
/// </summary>
public enum ePetEquipReqOP
{
	UnEquip,
	Equip,
}
