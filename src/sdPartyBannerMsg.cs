/// <summary>
/// Opens and closes the recruiting banner of the player's own party.
/// </summary>
public class sdPartyBannerMsg : UnityEngine.Object
{
	public static void notifyTeamBannerOpen()
	{
		SDNetGlobal.SendMessage(new CliProto.CS_TEAM_BANNER_OPEN_REQ());
	}

	public static void notifyTeamBannerClose()
	{
		SDNetGlobal.SendMessage(new CliProto.CS_TEAM_BANNER_CLOSE_REQ());
	}
}
