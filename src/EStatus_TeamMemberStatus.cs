/// <summary>
/// Two team member states taken value for value from CliProto.TeamMsg.
/// </summary>
public enum EStatus_TeamMemberStatus
{
	ETeamMemberStatus_Operating = CliProto.TeamMsg.TMS_BEGIN,
	ETeamMemberStatus_Ready = CliProto.TeamMsg.TMS_READY,
}
