/// <summary>
/// One feature-unlock record for sdSystemMgr: the system it locks, the kind of condition and its
/// value, the open-time countdown in seconds and the texts shown while it stays locked.
/// </summary>
public class SystemLockData
{
	public enum eType
	{
		Level,
		Clear_stage,
		Clear_quest,
		Vip_level
	}

	public string system;

	public int type;

	public string condition;

	public int OpenTime;

	public string OpenInfo;

	public string OpenMsg;

	public string lockinfo;
}
