/// <summary>
/// Holds an object's name with a lock flag and text, initially unlocked and empty.
/// </summary>
public class CombineUnlockInfo
{
	public bool isLock = false;
	public string objName = string.Empty;
	public string lockInfo = string.Empty;
	
	public CombineUnlockInfo(string _name)
	{
		objName = _name;
	}
}
