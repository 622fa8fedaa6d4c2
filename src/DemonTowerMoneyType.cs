/// <summary>
/// Maps three currencies onto their HeaderProto.EMoneyType values, so casting between the two enums
/// keeps the number.
/// </summary>
public enum DemonTowerMoneyType
{
	DemonTowerMoneyType_GOLD = HeaderProto.EMoneyType.MONEYTYPE_MONEY,
	DemonTowerMoneyType_Cash = HeaderProto.EMoneyType.MONEYTYPE_CASH,
	DemonTowerMoneyType_HallHonor = HeaderProto.EMoneyType.MONEYTYPE_NEWCOIN3,
}
