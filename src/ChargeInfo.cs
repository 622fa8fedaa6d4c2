public class ChargeInfo
{
	public string itemName;
	public string price;
	public string productCode;
	public int monthCardId;
	public int cash;
	public int addCash;
	public string icon;
	public string FirstAddCash;
}
