// Stands in for the Google Play Games plugin's platform: signed in as Unity's Social user is (a guest, after Authenticate); events and quests do nothing.
using System;
using GooglePlayGames.BasicApi.Quests;
using GooglePlayGames.Native;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		static PlayGamesPlatform s_instance;

		public static bool DebugLogEnabled;

		NativeEventClient m_events = new NativeEventClient();
		NativeQuestClient m_quests = new NativeQuestClient();

		public static PlayGamesPlatform Instance
		{
			get
			{
				if (s_instance == null)
				{
					s_instance = new PlayGamesPlatform();
				}
				return s_instance;
			}
		}

		public NativeEventClient Events
		{
			get { return m_events; }
		}

		public NativeQuestClient Quests
		{
			get { return m_quests; }
		}

		public static PlayGamesPlatform Activate()
		{
			return Instance;
		}

		public bool IsAuthenticated()
		{
			return Social.localUser.authenticated;
		}

		public void SignOut()
		{
		}
	}
}

namespace GooglePlayGames.Native
{
	public class NativeEventClient
	{
		public void IncrementEvent(string eventId, uint stepsToIncrement)
		{
		}
	}

	public class NativeQuestClient
	{
		public void ShowAllQuestsUI(Action<QuestUiResult, IQuest, IQuestMilestone> callback)
		{
		}
	}
}
