/// <summary>
/// One rival offered by the PVP match list.
/// </summary>
public class stPVPRival
{
	public ulong roleID = 0;
	public string name;
	public int level;
	public uint power;
}
