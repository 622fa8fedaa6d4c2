/*
 * Shows the guild prayer options and sends prayers. Show fills one item per row of the guildpray
 * table, refreshes the labels from sdGuildManager and asks the server for fresh prayer info.
 * Clicking an item calls OnPray, which checks money before praying. The manager's RefreshBaseInfo
 * and OnGuildPrayResult events, subscribed in Awake and dropped in OnDestroy, redraw the labels
 * and play the success on the chosen item.
 */
using UnityEngine;
using static HeaderProto;

/// <summary>
/// Guild prayer window: one GuildPrayItem a row of the prayer table, the role's contribution, the
/// guild's activity and the prayers left today.
/// </summary>
public class GuildPrayPanel : CBaseUI {

	public GuildPrayItem[] PrayItems;
	public UILabel contributionLabel;
	public UILabel activityLabel;
	public UILabel timesLabel;

	/// <summary>
	/// Row number, counted from 1, of the last prayer sent; OnPrayResult uses it to find the item.
	/// </summary>
	private int m_PrayIdx;

	void Awake()
	{
		Singleton<sdGuildManager>.Instance.RefreshBaseInfo += RefreshInfo;
		Singleton<sdGuildManager>.Instance.OnGuildPrayResult += OnPrayResult;
	}

	void OnDestroy()
	{
		Singleton<sdGuildManager>.Instance.RefreshBaseInfo -= RefreshInfo;
		Singleton<sdGuildManager>.Instance.OnGuildPrayResult -= OnPrayResult;
	}

	public override eUI Get_ui_type()
	{
		return eUI.GUILD_PRAY;
	}

	public override void Show()
	{
		this.gameObject.SetActive(true);
		sdHashtable table = sdConfDataMgr.Instance().GetTable("dmdsguildconfig.guildpray");
		for (int i = 0; i < PrayItems.Length; i++)
		{
			// Table keys start at 1, so item 0 gets row 1 and PrayIdx 1.
			sdHashtable row = table[i + 1] as sdHashtable;
			GuildPrayItem item = PrayItems[i];
			item.PrayIdx = i + 1;
			item.CostType = (EMoneyType)(int)row["CostType"];
			item.Cost = (uint)(int)row["Cost"];
			item.Contribution = (int)row["Contribution"];
			item.OnPrayEvent = OnPray;
			item.Refresh();
		}
		RefreshInfo();
		sdGuildMsg.Send_CS_GUILD_PRAY_INFO_REQ();
	}

	public void RefreshInfo()
	{
		contributionLabel.text = Singleton<sdGuildManager>.Instance.m_contribution.ToString();
		activityLabel.text = Singleton<sdGuildManager>.Instance.m_activity.ToString();
		// Shown as count over maximum; for example, 2 and 5 give 2/5.
		timesLabel.text = Singleton<sdGuildManager>.Instance.m_nPrayTime + "/" + Singleton<sdGuildManager>.Instance.m_nPrayMaxTime;
	}

	void OnPray(int index, EMoneyType costType, uint cost)
	{
		if (sdRoleWndButton.bIsSendingPray)
			return;
		if (!Singleton<sdUICharacter>.Instance.CheckMoney(costType, cost))
		{
			if (costType == EMoneyType.MONEYTYPE_CASH)
				Singleton<sdUICharacter>.Instance.ShowReChargeOkCanel();
			else
				Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5602"), null, false);
			return;
		}
		// Stored before sending so that the result event can find the item.
		m_PrayIdx = index;
		if (index == 2)
			Singleton<sdGuildManager>.Instance.PraySecond();
		else if (index == 3)
			Singleton<sdGuildManager>.Instance.PrayThird();
		else
		{
			sdRoleWndButton.bIsSendingPray = true;
			sdGuildMsg.Send_CS_GUILD_PRAY_REQ(index);
		}
	}

	void OnPrayResult()
	{
		PrayItems[m_PrayIdx - 1].PraySuccess();
	}
}
