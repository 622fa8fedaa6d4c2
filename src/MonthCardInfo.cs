/// <summary>
/// One month card's data: id, days, four item and count pairs, name, icon, product code, price and
/// cash.
/// </summary>
public struct MonthCardInfo
{
	public int UId;
	public int Days;
	public int ItemId1;
	public int ItemNum1;
	public int ItemId2;
	public int ItemNum2;
	public int ItemId3;
	public int ItemNum3;
	public int ItemId4;
	public int ItemNum4;
	public string Name;
	public string Icon;
	public string ProductCode;
	public string Price;
	public int Cash;
}
