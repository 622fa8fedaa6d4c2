/// <summary>
/// Holds one int constant, eLemBase, equal to 1.
/// </summary>
public class eElementType
{
	public const int eLemBase = 1;
}
