using UnityEngine;

/// <summary>
/// The daily sign-in award: whether today's sign-in is still open, the days signed this month and
/// the month's awards by day.
/// </summary>
public class EverydayAwardWnd : Singleton<EverydayAwardWnd>
{
	public bool m_dirt = false;
	public int m_signCount = 0;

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
	/// One row a day of this month's awards, copied from day1: the day, its award and whether it is
	/// signed.
	/// </summary>
	public void RefreshDailyAwardList(bool bRefresh, GameObject wnd, bool bTown)
	{
		Transform view = wnd.transform.Find("EverydayAward/DailySignView");
		view.gameObject.SetActive(true);
		GameObject template = view.Find("day1").gameObject;
		sdHashtable table = sdConfDataMgr.Instance().GetTable("dailyaward");
		for (int i = 0; i < table.Count; ++i)
		{
			sdHashtable row = table.ValueByIndex(i) as sdHashtable;
			if ((int)row["Month"] != System.DateTime.Now.Month)
			{
				continue;
			}
			int day = (int)row["LoginDays"];
			Transform dayRow = view.Find("day" + day);
			if (dayRow == null)
			{
				dayRow = (Object.Instantiate(template) as GameObject).transform;
				dayRow.name = "day" + day;
				dayRow.parent = view;
				dayRow.localPosition = template.transform.localPosition + new Vector3(120f * (day - 1), 0f, 0f);
			}
			dayRow.Find("Label_day").GetComponent<UILabel>().text = day.ToString();
			dayRow.Find("item").GetComponent<sdItemIcon>().SetInfo((ulong)(int)row["ItemID"], (int)row["ItemNum"]);
			dayRow.Find("Sprite_signed").gameObject.SetActive(day <= m_signCount);
		}
	}
}
