public enum EStatus_TeamMemberStatus
{
	ETeamMemberStatus_Operating = HeaderProto.ETeamReadyStatus.ETeamReadyStatus_Edit,
	ETeamMemberStatus_Ready = HeaderProto.ETeamReadyStatus.ETeamReadyStatus_Ready,
}
