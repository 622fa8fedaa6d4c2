/*
 * Keeps a grow-only pool of row objects under a UIGrid and fills them from the rank manager's role
 * list on every refresh event received between Show and Hide.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The CS menu's ranking: the rank list's roles in order, one row a role, refreshed while shown
/// as the server's pages come in.
/// </summary>
public class RankListWnd : CBaseUI
{
	public UIGrid m_Grid;
	public GameObject m_Item;

	List<GameObject> m_Rows = new List<GameObject>();

	public override eUI Get_ui_type()
	{
		return eUI.RANKING;
	}

	public override void Show()
	{
		base.Show();
		// Subscribed before the first fill so later pages redraw the rows; Hide removes it so a
		// hidden window is not redrawn.
		Singleton<sdRankListMgr>.Instance.RefreshEvent += RefreshList;
		RefreshList();
		sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("RankListTitle"));
	}

	public override void Hide()
	{
		Singleton<sdRankListMgr>.Instance.RefreshEvent -= RefreshList;
		base.Hide();
		sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
	}

	void RefreshList()
	{
		List<sdFriend> roles = Singleton<sdRankListMgr>.Instance.m_Avatar;
		// Rows are created, never destroyed: going from 5 roles to 3 keeps 5 rows and hides the
		// last 2.
		while (m_Rows.Count < roles.Count)
		{
			GameObject row = Instantiate(m_Item) as GameObject;
			row.transform.parent = m_Grid.transform;
			row.transform.localScale = Vector3.one;
			row.name = m_Rows.Count.ToString();
			m_Rows.Add(row);
		}
		for (int i = 0; i < m_Rows.Count; i++)
		{
			m_Rows[i].SetActive(i < roles.Count);
			if (i < roles.Count)
			{
				// Rank is position plus one, so list order is the ranking.
				m_Rows[i].transform.FindChild("rank").GetComponent<UILabel>().text = (i + 1).ToString();
				m_Rows[i].transform.FindChild("name").GetComponent<UILabel>().text = roles[i].name;
				m_Rows[i].transform.FindChild("level").GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("5199"), roles[i].level);
				m_Rows[i].transform.FindChild("power").GetComponent<UILabel>().text = roles[i].power;
			}
		}
		m_Grid.repositionNow = true;
	}
}
