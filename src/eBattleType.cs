/// <summary>
/// Battle type codes as uint constants, each cast from HeaderProto.LEVEL_BATTLE_TYPE so both stay
/// equal.
/// </summary>
public class eBattleType
{
	public const uint BT_PETLEVELHARD = (uint)HeaderProto.LEVEL_BATTLE_TYPE.LBT_PET_TRAIN;
	public const uint BT_MAGICALLEVELHARD = (uint)HeaderProto.LEVEL_BATTLE_TYPE.MoneyTrain;
	public const uint BT_FDLEVELHARD = (uint)HeaderProto.LEVEL_BATTLE_TYPE.Level_EDT;
}
