using System.Collections.Generic;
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

	public GameObject lbName;
	public GameObject lbDamage;
	public GameObject awardItem;
	public GameObject rankItem;
	public GameObject[] panels = new GameObject[0];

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
		if (bossLevelItem == null || bossServerItem == null)
		{
			return;
		}
		if (lbName)
		{
			lbName.GetComponent<UILabel>().text = bossLevelItem.strName;
		}
		if (lbDamage)
		{
			lbDamage.GetComponent<UILabel>().text = bossServerItem.m_Damage.ToString() + "/" + bossLevelItem.iMaxHP.ToString();
		}
	}

	/// <summary>
	/// One row for each damage threshold of the award table (ids from 1), cloned from the hidden
	/// template and kept for the next refresh.
	/// </summary>
	public void RefreshBossAwardList()
	{
		if (awardItem == null)
		{
			return;
		}
		awardItem.SetActive(false);
		for (int uid = 1; sdConfDataMgr.Instance().GetGuildBossAwardItem(uid) != null; ++uid)
		{
			Transform row = awardItem.transform.parent.FindChild("award" + uid.ToString());
			if (row == null)
			{
				row = (Object.Instantiate(awardItem) as GameObject).transform;
				row.parent = awardItem.transform.parent;
				row.localScale = awardItem.transform.localScale;
				row.localPosition = awardItem.transform.localPosition + new Vector3(0f, -100f * (uid - 1), 0f);
				row.gameObject.name = "award" + uid.ToString();
			}
			row.GetComponent<sdGuildBossAwardItem>().ReflashItemUI(m_iBossTID, uid);
		}
	}

	/// <summary>
	/// One row for each of the boss's fighters, by the damage each dealt, best first; the name is the
	/// one the guild's member list holds, else the one the fighter's entry carries.
	/// </summary>
	public void RefreshBossRankList()
	{
		if (rankItem == null || bossServerItem == null)
		{
			return;
		}
		rankItem.SetActive(false);
		List<SGuildBossDamageRank> ranks = new List<SGuildBossDamageRank>();
		for (int i = 0; i < bossServerItem.m_Count; ++i)
		{
			SGuildBossParticipant p = bossServerItem.m_Participants[i];
			SGuildBossDamageRank r = new SGuildBossDamageRank();
			r.m_Blood = p.m_Damage;
			stGuildMember member = Singleton<sdGuildManager>.Instance.GetMember(p.m_RoleDBID);
			r.m_Name = member != null ? member.name : EyeGlobal.Get_string_from_byte(p.m_RoleName);
			ranks.Add(r);
		}
		ranks.Sort(SGuildBossDamageRank.SortByGuildBossDamageBig);
		for (int i = 0; i < ranks.Count; ++i)
		{
			Transform row = rankItem.transform.parent.FindChild("rank" + (i + 1).ToString());
			if (row == null)
			{
				row = (Object.Instantiate(rankItem) as GameObject).transform;
				row.parent = rankItem.transform.parent;
				row.localScale = rankItem.transform.localScale;
				row.gameObject.name = "rank" + (i + 1).ToString();
			}
			row.GetComponent<sdGuildBossRankItem>().ReflashItemUI(i + 1, ranks[i].m_Name, (int)ranks[i].m_Blood);
		}
		rankItem.transform.parent.GetComponent<UIGrid>().Reposition();
	}

	public void ShowRightUIPanel()
	{
		for (int i = 0; i < panels.Length; ++i)
		{
			panels[i].SetActive(i == m_iPanShow - 1);
		}
	}

	public void setbossmodelVisible(bool bVisible)
	{
	}
}
