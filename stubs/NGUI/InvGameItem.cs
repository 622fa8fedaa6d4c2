// Replaces NGUI's inventory example InvGameItem: one item a player holds, of a base kind.
public class InvGameItem
{
	public InvBaseItem baseItem;

	public InvGameItem(InvBaseItem bi)
	{
		baseItem = bi;
	}

	public string name
	{
		get
		{
			return (baseItem != null) ? baseItem.name : null;
		}
	}
}
