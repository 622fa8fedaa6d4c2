/// <summary>
/// Constants of the actors.
/// </summary>
public class sdConstants
{
	/// <summary>
	/// The base jobs as the PVP auto-fight names them; each value is the job's ERoleJob id.
	/// </summary>
	public enum EJobType
	{
		Sword = 1,
		Rifleman = 4,
		Mercenary = 7,
		Lancer = 10,
	}
}
