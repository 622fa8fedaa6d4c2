/// <summary>
/// Four states with the implicit values 0 Stay, 1 Open, 2 OpenStay and 3 Close.
/// </summary>
public enum CurtainState
{
	Stay,
	Open,
	OpenStay,
	Close,
}
