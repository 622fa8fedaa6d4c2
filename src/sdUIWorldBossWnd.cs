using UnityEngine;

/// <summary>
/// The world boss window (eUI.RAID): the boss and its state as the server last reported it, the
/// rank reward tiles, the barrage of the damage dealt and the way in.
/// </summary>
public class sdUIWorldBossWnd : CBaseUI
{
	public UILabel lbName;
	public UILabel lbState;
	public sdUIWorldBossAwardIcon[] awards;
	public sdUIWorldBossBullet bullet;

	void Awake()
	{
		Singleton<sdActGameMgr>.Instance.OnChangedBossInfo += OnChangedBossInfo;
	}

	void OnDestroy()
	{
		Singleton<sdActGameMgr>.Instance.OnChangedBossInfo -= OnChangedBossInfo;
	}

	public override eUI Get_ui_type()
	{
		return eUI.RAID;
	}

	public override void Show()
	{
		base.Show();
		for (int i = 0; i < awards.Length; i++)
		{
			awards[i].SetIdAndReflashUI(i + 1);
		}
		bullet.ActiveWorldBossBullet();
		OnChangedBossInfo(Singleton<sdActGameMgr>.Instance.BossInfo);
		sdActGameMsg.Send_CS_WB_INFO_REFRESH_REQ();
		sdActGameMsg.Send_CS_ACTIVITY_TIMES_INFO_REQ();
		sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("5290"));
	}

	public override void Hide()
	{
		base.Hide();
		sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
	}

	void OnChangedBossInfo(HeaderProto.SWorldBossInfo info)
	{
		sdHashtable kTemplate = sdConfDataMgr.Instance().GetWorldBossTemplate((int)info.m_WBTmpId);
		lbName.text = kTemplate == null ? string.Empty : kTemplate["Name"].ToString();
		lbState.text = EyeLocale.GetLocalText(info.m_Status == (byte)eBoss.BS_On ? "5291" : "5292");
	}

	/// <summary>
	/// With tries left the fight is entered at once; with none an entry ticket may be used in the
	/// ticket window.
	/// </summary>
	public void OnClickEnter()
	{
		foreach (ActCenterItem item in sdConfDataMgr.Instance().m_actCenterDB)
		{
			if (item.iActID != (int)enumActID.Act_ID_WorldBoss)
			{
				continue;
			}
			if (item.iCurTimes > 0)
			{
				sdActGameMsg.Send_CS_WB_ENTER_REQ();
			}
			else if (Singleton<sdGameItemMgr>.Instance.GetItemCount((uint)eConstItem.CHAOS_ENTER_TICKET) > 0)
			{
				Singleton<sdUICharacter>.Instance.ShowChallengeBuyWnd((int)eBuyWndType.BUYWND_ENTERTICKET_RAID);
			}
			else
			{
				Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5270"), MSGCOLOR.Yellow);
			}
			return;
		}
	}
}
