/// <summary>
/// The four base jobs, valued as HeaderProto's ROLE_JOB (Warrior, Magic, Rogue, Minister).
/// </summary>
public enum PROFESSION
{
	WARRIOR = 1,
	WIZARD = 4,
	THIEF = 7,
	PRIEST = 10
}
