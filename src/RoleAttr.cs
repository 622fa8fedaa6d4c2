/// <summary>
/// The base jobs as the helper's auto-fight names them; each value is the job's ERoleJob id.
/// </summary>
public enum RoleAttr
{
	RA_Warrior = 1,
	RA_Mage = 4,
	RA_Killer = 7,
	RA_Priest = 10,
}
