// Stands in for the Google Play Games plugin types that the plugin's fragments in src/GooglePlayGames name.

namespace GooglePlayGames
{
	public class PlayGamesLocalUser
	{
		public class PlayerStats
		{
		}
	}
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration
	{
	}
}

namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// These enums declare no members here, while the plugin's define its success and error codes.
	/// </summary>
	public enum CommonStatusCodes
	{
	}

	public enum ResponseStatus
	{
	}
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent
	{
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}

	public class TurnBasedMatch
	{
	}
}

namespace GooglePlayGames.BasicApi.Nearby
{
	public struct EndpointDetails
	{
	}
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public interface ISavedGameMetadata
	{
	}
}

namespace GooglePlayGames.BasicApi.Quests
{
	public enum QuestUiResult
	{
	}

	public interface IQuest
	{
	}

	public interface IQuestMilestone
	{
	}
}
