using System.Collections.Generic;
using UnityEngine;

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
	/// One row a level of the award table, copied from award0: its items, and a claim button while
	/// the server holds the award.
	/// </summary>
	public void RefreshUpgradeAwardList(bool bRefresh)
	{
		CBaseUI wnd = UIMgr.Get(eUI.AWARD_LEVEL);
		if (wnd == null)
		{
			return;
		}
		Transform view = wnd.transform.FindChild("LevelAward/UpgradeAwardView");
		view.gameObject.SetActive(true);
		GameObject template = view.FindChild("award0").gameObject;
		sdHashtable table = sdConfDataMgr.Instance().GetTable("upgradeaward");
		for (int i = 0; i < table.Count; ++i)
		{
			sdHashtable row = table.ValueByIndex(i) as sdHashtable;
			uint level = (uint)(int)row["Level"];
			Transform award = view.FindChild("award" + i);
			if (award == null)
			{
				award = (Object.Instantiate(template) as GameObject).transform;
				award.name = "award" + i;
				award.parent = view;
				award.localPosition = template.transform.localPosition - new Vector3(0f, 120f * i, 0f);
			}
			award.FindChild("Label_level").GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("5199"), level);
			for (int j = 1; j <= 4; ++j)
			{
				Transform item = award.FindChild("item" + j);
				item.gameObject.SetActive((int)row["ItemId" + j] != 0);
				if (item.gameObject.activeSelf)
				{
					item.GetComponent<sdItemIcon>().SetInfo((ulong)(int)row["ItemId" + j], (int)row["ItemNum" + j]);
				}
			}
			GameObject get = award.FindChild("Btn_get").gameObject;
			get.SetActive(m_listLevel.Contains(level));
			UIEventListener.Get(get).onClick = delegate(GameObject go) { sdAwardCenterMsg.Send_CS_GIFT_LEVEL((int)level); };
			award.FindChild("Sprite_got").gameObject.SetActive(!m_listLevel.Contains(level) && level <= Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.Level);
		}
	}
}
