/// <summary>
/// Two item ids fixed at 50 and 51, named as entry tickets.
/// </summary>
public enum eConstItem
{
	FD_ENTER_TICKET = 50,
	CHAOS_ENTER_TICKET = 51,
}
