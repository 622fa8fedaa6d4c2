/// <summary>
/// Tower modes with fixed values: eFTMode_PVP is 0, eFTMode_BOX is 1.
/// </summary>
public enum eFmTowerMode
{
	eFTMode_PVP = 0,
	eFTMode_BOX = 1,
}
