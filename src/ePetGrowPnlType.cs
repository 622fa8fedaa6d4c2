/// <summary>
/// One value only, EPGP_ADD, fixed at 1; nothing else.
/// </summary>
public enum ePetGrowPnlType
{
	EPGP_ADD = 1,
}
