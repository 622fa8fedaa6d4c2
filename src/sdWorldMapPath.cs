using UnityEngine;

/// <summary>
/// The player's way through the world map: the furthest stage opened at each difficulty, the
/// stars of a stage, the campaign on show and where the world-map camera stood.
/// </summary>
public class sdWorldMapPath
{
	public static bool gotoWorldmap = false;

	static int[] m_LevelProgress = new int[3];

	/// <summary>
	/// The furthest opened stage of the campaigns at each difficulty (a stage ID ends in its
	/// difficulty, 1 to 3).
	/// </summary>
	public static void UpdateLevelProgress()
	{
		m_LevelProgress = new int[3];
		foreach (sdLevelProperty level in sdLevelInfo.levelInfos)
		{
			int difficulty = level.ID % 10;
			if (!level.valid || difficulty < 1 || difficulty > 3 || sdLevelInfo.BattleInfoID(level.ID / 1000) == 0)
				continue;
			if (level.ID > m_LevelProgress[difficulty - 1])
				m_LevelProgress[difficulty - 1] = level.ID;
		}
	}

	public static int GetLevelProgress()
	{
		return GetLevelProgress(0);
	}

	public static int GetLevelProgress(int difficultyIndex)
	{
		return m_LevelProgress[difficultyIndex];
	}

	public static bool IsLevelValid(int levelID)
	{
		return sdLevelInfo.GetLevelValid(levelID);
	}

	public static int GetLevelStar(int levelID)
	{
		sdLevelProperty level = sdLevelInfo.get_info(levelID);
		return level == null ? 0 : level.crystal;
	}

	/// <summary>
	/// The campaign of the furthest opened stage at the difficulty (1 to 3).
	/// </summary>
	public static int GetCampaignValid(int difficulty)
	{
		UpdateLevelProgress();
		return m_LevelProgress[difficulty - 1] / 1000;
	}

	/// <summary>
	/// Puts the campaign on show; with bMoveCamera the camera goes back to where it stood.
	/// </summary>
	public static void SetLevel(int campaign, bool bMoveCamera)
	{
		if (campaign != 0)
			Singleton<sdUICharacter>.Instance.iLastCampaignID = campaign;
		if (bMoveCamera)
			SetWorldCameraPos();
	}

	public static void SaveWorldCameraPos()
	{
		GameObject camera = sdGameLevel.instance.worldmapCamera;
		if (camera != null)
			Singleton<sdGlobalDatabase>.Instance.worldmapcamerapos = new Vector2(camera.transform.localPosition.x, camera.transform.localPosition.z);
	}

	public static void SetWorldCameraPos()
	{
		GameObject camera = sdGameLevel.instance.worldmapCamera;
		Vector2 pos = Singleton<sdGlobalDatabase>.Instance.worldmapcamerapos;
		if (camera != null && pos != Vector2.zero)
			camera.transform.localPosition = new Vector3(pos.x, camera.transform.localPosition.y, pos.y);
	}

	/// <summary>
	/// Points the world map at the campaign to play next at the difficulty on show.
	/// </summary>
	public static void ShowJiantou()
	{
		SetLevel(GetCampaignValid(Singleton<sdUICharacter>.Instance.iCampaignDifficulty), false);
	}
}
