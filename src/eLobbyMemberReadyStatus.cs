public enum eLobbyMemberReadyStatus
{
	READY = CliProto.TeamMsg.TMS_READY,
}
