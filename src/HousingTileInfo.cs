/// <summary>
/// State of one grid cell; ObjUID 0 means no building covers it.
/// </summary>
public struct HousingTileInfo
{
	public HousingTileType type;
	public int level;
	public int ObjID;
	public ulong ObjUID;

	public HousingTileInfo(HousingTileType _type, int _level, int _ObjID, ulong _ObjUID)
	{
		type = _type;
		level = _level;
		ObjID = _ObjID;
		ObjUID = _ObjUID;
	}
}
