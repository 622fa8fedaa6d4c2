#if UNITY_ANDROID || UNITY_IPHONE

using GooglePlayGames;
using System;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Player : PlayGamesUserProfile
    {
        internal Player(string displayName, string playerId, String avatarUrl)
            : base(displayName, playerId, avatarUrl)
        {
        }
    }
}
#endif
