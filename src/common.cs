/// <summary>
/// Aliases HeaderProto pet item codes: the pet item class as an int constant and two pet item
/// subclasses.
/// </summary>
public class common
{
	public class ItemClass
	{
		public const int ItemClass_Pet = (int)HeaderProto.EItemClass.ItemClass_Pet_Item;
	}

	public enum ItemSubClass
	{
		ItemClass_Pet_Jieb = HeaderProto.EItemSubClass_Pet_Item.ItemSubClass_Pet_Card,
		ItemClass_Pet_Zhup = HeaderProto.EItemSubClass_Pet_Item.ItemSubClass_Pet_SubCard,
	}
}
