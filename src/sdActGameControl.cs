/*
 * Both calls hide a given previous window, then open the RAID UI; a null or destroyed window is
 * skipped.
 */
using UnityEngine;

/// <summary>
/// Opens the boss activity windows.
/// </summary>
public class sdActGameControl : Singleton<sdActGameControl>
{
	public void ActiveWorldBossWnd(GameObject PreWnd = null)
	{
		if (PreWnd)
		{
			PreWnd.SetActive(false);
		}
		UIMgr.Show(eUI.RAID, null);
	}

	public void ActiveLapBossWnd(GameObject PreWnd, int iLevel, string strShow)
	{
		ActiveWorldBossWnd(PreWnd);
	}
}
