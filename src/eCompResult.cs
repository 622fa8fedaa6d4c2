/// <summary>
/// Three-way comparison outcome: smaller is -1, equal 0, larger 1.
/// </summary>
public enum eCompResult
{
	SmallerThan = -1,
	EqualTo = 0,
	LargerThan = 1,
}
