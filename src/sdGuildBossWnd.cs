using UnityEngine;
using static HeaderProto;

/// <summary>
/// The guild boss detail window: the boss's stage row, its state from the server, and which of the
/// award, rank and description pages is on the right (1, 2, 3).
/// </summary>
public class sdGuildBossWnd : MonoBehaviour
{
	public int m_iBossTID = 0;
	public int m_iPanShow = 1;
	public bool m_bGuildBossAck = false;
	public GuildBossLevelItem bossLevelItem = null;
	public SGuildBoss bossServerItem = null;

	public void ActiveGuildBossWnd(GameObject PreWnd, int iTID)
	{
		if (PreWnd)
		{
			PreWnd.SetActive(false);
		}
		m_iBossTID = iTID;
		m_iPanShow = 1;
		m_bGuildBossAck = false;
		bossLevelItem = sdConfDataMgr.Instance().GetGuildBossLevelItem(iTID);
		ShowGuildBossUI();
		RefreshBossAwardList();
		RefreshBossRankList();
		ShowRightUIPanel();
		setbossmodelVisible(true);
	}

	public void ShowGuildBossUI()
	{
		bossServerItem = Singleton<sdGuildBossMgr>.Instance.GetGuildBossByTID(m_iBossTID);
	}

	public void RefreshBossAwardList()
	{
	}

	public void RefreshBossRankList()
	{
	}

	public void ShowRightUIPanel()
	{
	}

	public void setbossmodelVisible(bool bVisible)
	{
	}
}
