/// <summary>
/// Container type codes; only ITEM_SALE, equal to five, exists here.
/// </summary>
public class math
{
	public class CONTAINER_TYPE
	{
		public const int ITEM_SALE = 5;
	}
}
