using System;

/// <summary>
/// Glue for the Play Games service: the leaderboards the game reports to, whether its icon shows,
/// what runs once its sign-in has ended, and the achievement of a finished mission.
/// </summary>
public class EyeGPGS
{
	public static string[] GPGLeaderboardID = new string[] { "leaderboard_level", "leaderboard_power", "leaderboard_chaos_kill", "leaderboard_chaos_combo" };

	public static bool ShowGooglePlayIcon = EyeSDK.AndroidMarketID == eAndroidMarketID.Google;

	public static Action excute;

	/// <summary>
	/// A mission's achievement has the mission's id.
	/// </summary>
	public static void UnlockAchievement(int iMissionID)
	{
		EyeSDK.GPGUnlockAchievement(iMissionID.ToString());
	}
}
