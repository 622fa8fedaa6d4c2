public class stEquipID
{
	public int templateID = 0;
	public ulong uID = 0;
	public int num = 0;
}
