using System.Collections.Generic;

/// <summary>
/// The level-up awards: the levels whose award the server still holds for the player, and the
/// level just reached.
/// </summary>
public class LevelAwardWnd : Singleton<LevelAwardWnd>
{
	public static int s_finishedLevel = 0;

	public bool m_dirt = false;
	public List<uint> m_listLevel = new List<uint>();

	/// <summary>
	/// The list of the level-up awards only shows.
	/// </summary>
	public void RefreshUpgradeAwardList(bool bRefresh)
	{
	}
}
