/// <summary>
/// Housing message ids, as CliProto registers their encoders and decoders.
/// </summary>
public enum EHOUSING_MSG
{
	_SC_HOUSING_INFO_ACK = 3101,
	_SC_HOUSING_BUY_ACTIONPOINT_ACK = 3103,
	_SC_BUILDING_OPERATE_ACK = 3105
}
