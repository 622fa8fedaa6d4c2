/// <summary>
/// One stage-end reward card: the item template id and count, its index in the server's chest
/// list, and isTemp for a card that is only shown and not opened on the server.
/// </summary>
public class TreasureInfo
{
	public int id;
	public int count;
	public int index;
	public bool isTemp;
}
