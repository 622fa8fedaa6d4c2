// Replaces NGUI's inventory example InvBaseItem: the kind of an item and the equipment slot it goes in.
public class InvBaseItem
{
	public enum Slot
	{
		None,
		Weapon,
		Shield,
		Body,
		Shoulders,
		Bracers,
		Boots,
		Trinket,
		_LastDoNotUse,
	}

	public string name;
	public Slot slot = Slot.None;
}
