/// <summary>
/// Four jobs with the fixed values 1, 4, 7 and 10, three apart.
/// </summary>
public enum EJob
{
	WARRIOR = 1,
	ENCHANTER = 4,
	ROGUE = 7,
	CLERIC = 10,
}
