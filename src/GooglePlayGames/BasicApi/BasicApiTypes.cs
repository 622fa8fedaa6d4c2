/*
 * Shared Play Games option types: a cache-or-network read choice whose default value is 0, enums
 * numbered from 1 for leaderboard collection, start point and time span, and an invitation
 * callback with an auto-accept flag.
 */
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork = 0,
        ReadNetworkOnly,
    }

    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);

    public enum LeaderboardCollection
    {
        Public = 1,
        Social,
    }

    public enum LeaderboardStart
    {
        TopScores = 1,
        PlayerCentered,
    }

    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly,
        AllTime,
    }
}
