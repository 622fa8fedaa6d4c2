/// <summary>
/// A single named index, ReservedWordText, with the value 1.
/// </summary>
public enum EReserveWordTableIndex
{
	ReservedWordText = 1,
}
