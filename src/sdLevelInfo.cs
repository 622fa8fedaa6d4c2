/// <summary>
/// The stage in play: its id is set on entering it and 0 in the town.
/// </summary>
public class sdLevelInfo
{
	public static bool NeedReflash = false;

	static int m_CurLevelId = 0;

	public static void SetCurLevelId(int id)
	{
		m_CurLevelId = id;
	}

	public static int GetCurLevelId()
	{
		return m_CurLevelId;
	}

	public static bool IsOnTheStageMap()
	{
		return m_CurLevelId != 0;
	}
}
