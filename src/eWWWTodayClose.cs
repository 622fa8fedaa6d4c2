/// <summary>
/// Two states by declaration order: OPEN is 0, CLOSE is 1.
/// </summary>
public enum eWWWTodayClose
{
	OPEN,
	CLOSE,
}
