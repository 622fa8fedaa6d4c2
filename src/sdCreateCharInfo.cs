/// <summary>
/// The look and job chosen on the character creation screen.
/// </summary>
public class sdCreateCharInfo
{
	public byte job;
	public byte gender;
	public byte faceType;
	public byte hairStyle;
	public byte hairColor;
}
