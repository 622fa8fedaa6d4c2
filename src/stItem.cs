public class stItem
{
	public uint templateID;
	public uint count;
	public int serverIndex;
	public bool bPet;
	public bool bRetry;
	public bool petcard;
}
