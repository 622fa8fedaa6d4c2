/// <summary>
/// Gives the pet item class of HeaderProto.EItemClass the client-side name EQUIP_PET.
/// </summary>
public enum ItemClass
{
	EQUIP_PET = HeaderProto.EItemClass.ItemClass_Pet_Item,
}
