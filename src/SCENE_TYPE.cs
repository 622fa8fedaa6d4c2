/// <summary>
/// Scene types as the server numbers them (eyeLevelMgr.LoadScene loads the town for 1).
/// </summary>
public enum SCENE_TYPE
{
	SCENE_TYPE_CITY = 1
}
