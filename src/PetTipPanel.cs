/// <summary>
/// Holds the TipsSource constants; only OnlyShow, value zero, is defined.
/// </summary>
public class PetTipPanel
{
	public class TipsSource
	{
		public const int OnlyShow = 0;
	}
}
