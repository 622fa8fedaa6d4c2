// Stands in for the Unity engine: Social, with a guest who is always signed in locally.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		static ILocalUser s_localUser = new LocalUser();

		public static ILocalUser localUser { get { return s_localUser; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			callback(s_localUser.authenticated);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			callback(s_localUser.authenticated);
		}

		public static void ShowAchievementsUI()
		{
		}

		public static void ShowLeaderboardUI()
		{
		}

		class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				callback(true);
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}
}
