/*
 * Internal platform hooks: a factory for platform configuration and token clients, a player-stats
 * query that takes a native client pointer and reports a status code with stats, a progress-report
 * delegate with a bool callback, and token getters keyed by server client id.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        PlatformConfiguration CreatePlatformConfiguration();

        TokenClient CreateTokenClient();

        void GetPlayerStats(IntPtr apiClient, Action<CommonStatusCodes, PlayGamesLocalUser.PlayerStats> callback);
    }

    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);

    internal interface TokenClient
    {
        string GetEmail();

        string GetAccessToken();

        string GetAuthorizationCode(string serverClientId);

        string GetIdToken(string serverClientId);
    }
}
