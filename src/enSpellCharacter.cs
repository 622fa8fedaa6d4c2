/// <summary>
/// Defines a single value, JX_20, numbered 20.
/// </summary>
public enum enSpellCharacter
{
	JX_20 = 20,
}
