/// <summary>
/// The daily sign-in award: whether today's sign-in is still open.
/// </summary>
public class EverydayAwardWnd : Singleton<EverydayAwardWnd>
{
	public bool m_dirt = false;

	public bool IsThereReward()
	{
		return m_dirt;
	}

	public void OpenEverydayAwardTown()
	{
		UIMgr.Show(eUI.AWARD_EVERYDAY);
	}

	public bool IsEverydayAwardTownShowing()
	{
		CBaseUI wnd = UIMgr.Get(eUI.AWARD_EVERYDAY);
		return wnd != null && wnd.Is_visible();
	}

	/// <summary>
	/// The list of the month's sign-in awards only shows.
	/// </summary>
	public void RefreshDailyAwardList(bool bRefresh, UnityEngine.GameObject wnd, bool bTown)
	{
	}
}
