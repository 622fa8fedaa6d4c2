public enum eLobbyMemberReadyStatus
{
	// The status a lobby member holds while its pet deck is open over the lobby (Click_Pet_Edit's):
	// a roster change then leaves the deck up, and the deck's Hide shows the lobby anew.
	READY = CliProto.TeamMsg.TMS_BEGIN,
}
