using UnityEngine;

/// <summary>
/// The sweep of a three-star stage (sdUICharacter.sweepId): the tries left (sweepTime) are fought
/// at once for the stage's energy each (sweepEp), and a row a try shows what it gave.
/// </summary>
public class sdSweepWnd : MonoBehaviour
{
	public UILabel m_lbTitle;
	public UILabel m_lbEp;
	public UIGrid m_Grid;
	public GameObject m_Row;

	private int m_iCount = 0;

	/// <summary>
	/// Each opening sends the sweep of the stage asked for, with the rows of the last one gone; with
	/// no tries left it says so instead.
	/// </summary>
	void OnEnable()
	{
		sdUICharacter ui = Singleton<sdUICharacter>.Instance;
		for (int i = m_Grid.transform.childCount - 1; i >= 0; --i)
		{
			Destroy(m_Grid.transform.GetChild(i).gameObject);
		}
		m_iCount = 0;
		m_lbTitle.text = sdLevelInfo.get_info(ui.sweepId).ShowName;
		m_lbEp.text = (ui.sweepEp * ui.sweepTime).ToString();
		if (ui.sweepTime <= 0)
		{
			ui.ShowOkMsg(EyeLocale.GetLocalText("5641"));
			return;
		}
		CliProto.CS_LEVEL_REQ req = new CliProto.CS_LEVEL_REQ();
		req.m_LevelID = (uint)ui.sweepId;
		req.m_QuickEnd = (byte)ui.sweepTime;
		SDNetGlobal.SendMessage(req);
	}

	/// <summary>
	/// One try's rewards in a row of their own: its money (the gold icon) and items, and its
	/// experience.
	/// </summary>
	public void AddResult(CliProto.SC_TREASURE_CHEST_NTF ntf)
	{
		GameObject row = Instantiate(m_Row) as GameObject;
		row.name = (++m_iCount).ToString();
		row.transform.parent = m_Grid.transform;
		row.transform.localScale = Vector3.one;
		row.SetActive(true);
		row.transform.FindChild("LB_index").GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("5325"), m_iCount);
		row.transform.FindChild("LB_exp").GetComponent<UILabel>().text = EyeLocale.GetLocalText("5632") + ntf.m_Experience;
		sdSweepResultIcon[] icons = row.GetComponentsInChildren<sdSweepResultIcon>(true);
		icons[0].SetTempInfo(1, ntf.m_Money);
		for (int i = 1; i < icons.Length; ++i)
		{
			icons[i].gameObject.SetActive(i <= ntf.m_Items.m_ItemCount);
			if (i <= ntf.m_Items.m_ItemCount)
			{
				icons[i].SetTempInfo((ulong)ntf.m_Items.m_Items[i - 1].m_TID, (uint)ntf.m_Items.m_Items[i - 1].m_CT);
			}
		}
		m_Grid.Reposition();
	}

	public void OnClose()
	{
		gameObject.SetActive(false);
	}
}
