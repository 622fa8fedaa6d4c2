public enum eLobbyMemberReadyStatus
{
	READY = HeaderProto.ETeamReadyStatus.ETeamReadyStatus_Ready,
}
