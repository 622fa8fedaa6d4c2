/// <summary>
/// Holds the inventory position enum, in which only ePosFashionPack, value 7, is defined.
/// </summary>
public class ItemVariable
{
	public enum kItemPos
	{
		ePosFashionPack = 7,
	}
}
