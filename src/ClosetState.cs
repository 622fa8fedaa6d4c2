/// <summary>
/// Three states with the implicit values 0 Idle, 1 Open and 2 Close.
/// </summary>
public enum ClosetState
{
	Idle,
	Open,
	Close,
}
