/*
 * Holds the gacha offers the server sends and the prices taken from them. It also decides whether
 * a pick is free, and opens the mall and shop windows. The sdMallMsg handlers fill this state
 * through SetGachaList, UpdateGacha, m_canGetGift and m_iCurrentVIPLevel. Panels then read it back
 * through the getters and the price fields. Each offer goes to the avatar list or the soldier list
 * by its first sample id. Prices record only the last offer updated of each kind.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static HeaderProto;

public class sdMallManager : Singleton<sdMallManager>
{
	public delegate void OnBuyProductSuccess();

	public class GHomeProduct
	{
		public string ProductCode = string.Empty;
		public string ItemName = string.Empty;
	}

	/// <summary>
	/// Static, unlike the other prices, so one coin price is shared process-wide; UpdateGacha
	/// overwrites it whenever a money-cost soldier offer arrives.
	/// </summary>
	public static int coincost;
	public static int coin10cost;

	public uint m_iCurrentVIPLevel;
	public int m_diamondcost;
	public int m_diamondcost10;
	public int m_avatarCost;
	public int m_avatar10Cost;
	public byte m_canGetGift;
	public List<SGatchaInfo> m_gachaSoldierList = new List<SGatchaInfo>();
	public List<SGatchaInfo> m_gachaAvatarList = new List<SGatchaInfo>();
	public Dictionary<string, GHomeProduct> m_gHomeProducts = new Dictionary<string, GHomeProduct>();
	public GameObject m_magicTowerPanel;
	public GameObject BuyPetExPanelOb;
	public AfterPick goToNext;
	public int WeeklyAvatarID;
	public List<int> ListAddAvatarID = new List<int>();
	public List<int> ListRewardItems = new List<int>();

	public void SetGachaList(SGatchaInfo[] infos, int count)
	{
		// Both lists are emptied first, so an offer missing from a new full list disappears; only
		// the first count entries of infos are read, and count must not exceed its length.
		m_gachaSoldierList.Clear();
		m_gachaAvatarList.Clear();
		for (int i = 0; i < count; ++i)
		{
			UpdateGacha(infos[i]);
		}
	}

	public void UpdateGacha(SGatchaInfo info)
	{
		// An offer counts as an avatar draw when its first sample id has a suit in the config
		// data; every other offer is a soldier draw.
		List<SGatchaInfo> list = sdConfDataMgr.Instance().GetSuit(info.m_SampleID[0]) != null ? m_gachaAvatarList : m_gachaSoldierList;
		// Offers are keyed by m_ID, so an update for a known id replaces the entry in place and
		// keeps its position.
		int index = list.FindIndex(g => g.m_ID == info.m_ID);
		if (index < 0)
		{
			list.Add(info);
		}
		else
		{
			list[index] = info;
		}
		// The price fields hold whatever the last offer of each kind carried; for example, a cash
		// soldier offer with m_Price 300 sets m_diamondcost to 300, and an offer of any other cost
		// type leaves all prices untouched.
		if (list == m_gachaAvatarList)
		{
			m_avatarCost = info.m_Price;
			m_avatar10Cost = info.m_Price10;
		}
		else if (info.m_CostType == (int)ECostType.ECostType_Money)
		{
			coincost = info.m_Price;
			coin10cost = info.m_Price10;
		}
		else if (info.m_CostType == (int)ECostType.ECostType_Cash)
		{
			m_diamondcost = info.m_Price;
			m_diamondcost10 = info.m_Price10;
		}
	}

	public SGatchaInfo GetGachaSoldier(int id)
	{
		// Returns the list's default value when no soldier offer has that id.
		return m_gachaSoldierList.Find(g => g.m_ID == id);
	}

	public SGatchaInfo GetGachaAvatar(int id)
	{
		return m_gachaAvatarList.Find(g => g.m_ID == id);
	}

	public int GetPrice(bool one)
	{
		return one ? m_avatarCost : m_avatar10Cost;
	}

	public bool IsPickNoLimitCount(int freeLimit)
	{
		// A limit of zero or below means free picks are not capped.
		return freeLimit <= 0;
	}

	public bool IsPickOverCount(int freeCount, int freeLimit)
	{
		// For example, with limit 3 and count 3 this is true; with limit 0 it is never true.
		return !IsPickNoLimitCount(freeLimit) && freeCount >= freeLimit;
	}

	public bool IsPickFree(int price, ulong freeTime, DateTime freeDateTime, int freeCount, int freeLimit)
	{
		// An offer priced at zero or below is always free, whatever the timer says.
		if (price <= 0)
		{
			return true;
		}
		// Otherwise all three must hold: a free timer is set, local time has reached freeDateTime,
		// and the count cap is not used up.
		return freeTime != 0 && DateTime.Now >= freeDateTime && !IsPickOverCount(freeCount, freeLimit);
	}

	public class gachaBanner
	{
		public bool done;
		public Texture2D texture;
	}

	/// <summary>
	/// The gacha banners are pictures of the shop's web pages; none is downloaded, so the cells keep
	/// their own pictures.
	/// </summary>
	public static bool bAllDoneOfDownloadingTexture = false;
	public Texture2D m_gachaSoldierURLImg;
	public Texture2D m_gachaAvatarURLImg;
	List<gachaBanner> m_gachaSoldierBanners = new List<gachaBanner>();
	List<gachaBanner> m_gachaAvatarBanners = new List<gachaBanner>();

	public gachaBanner GetGachaSoldierBanner(int index)
	{
		// An index at or past the end gives null rather than throwing.
		return index < m_gachaSoldierBanners.Count ? m_gachaSoldierBanners[index] : null;
	}

	public gachaBanner GetGachaAvatarBanner(int index)
	{
		return index < m_gachaAvatarBanners.Count ? m_gachaAvatarBanners[index] : null;
	}

	/// <summary>
	/// The mall window (charge, items, VIP and month card tabs) opens on the tab, or shows it
	/// again when it is open.
	/// </summary>
	public void ActiveMainPanel(GameObject prevWnd, MallPanel.TabName tab)
	{
		// The tab is stored globally before the window shows, so the window can read which tab to
		// open.
		EyeGlobal.m_tabState = tab;
		CBaseUI mall = UIMgr.Get(eUI.CHARGE);
		// When the charge window already exists and is the last UI shown, it is shown again rather
		// than asked of UIMgr anew.
		if (mall != null && UIMgr.Get_LastUI_type() == eUI.CHARGE)
		{
			mall.Show();
			return;
		}
		UIMgr.Show(eUI.CHARGE);
	}

	/// <summary>
	/// Items are bought in numbers on the mall's item tab.
	/// </summary>
	public void ActiveBatchPanel(bool bShow, int itemID, int type, OnBuyProductSuccess onSuccess)
	{
		// With bShow false nothing happens.
		if (bShow)
		{
			ActiveMainPanel(null, MallPanel.TabName.TAB_NAME_MALL);
		}
	}

	public void ActiveMagicTowerPanel(GameObject prevWnd)
	{
		Singleton<sdUICharacter>.Instance.ShowPetShop();
	}

	public void ClickSoldierPick_One_FirstView()
	{
		BannerCell.RequestGatchSoldier(1);
	}

	public void ClickSoldierPick_Ten_FirstView()
	{
		BannerCell.RequestGatchSoldier(10);
	}

	/// <summary>
	/// The free pick line: the free picks left today, or the time until the next free pick.
	/// </summary>
	public void SetFreeTextToLabel(bool isFree, bool isNoLimitCount, bool isOverCount, int freeCount, int freeLimit, DateTime freeDateTime, UILabel label)
	{
		if (label == null)
		{
			return;
		}
		TimeSpan left = freeDateTime - DateTime.Now;
		// Over the cap, or free with no cap, the line is blank because there is nothing to count.
		if (isOverCount || (isFree && isNoLimitCount))
		{
			label.text = string.Empty;
		}
		else if (isFree)
		{
			// For example, a limit of 5 with 2 used shows "3/5".
			label.text = string.Format("{0}/{1}", freeLimit - freeCount, freeLimit);
		}
		else
		{
			// Hours come from TotalHours, so 27 h 5 min 9 s reads "27:05:09" rather than wrapping;
			// a time already passed gives a blank line.
			label.text = left > TimeSpan.Zero ? string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds) : string.Empty;
		}
	}

	/// <summary>
	/// Asks whether to pay the price in cash; the confirm runs on yes.
	/// </summary>
	public void ShowBuyWithCash(int price, BuyWithCash.OnConfirm confirm, bool isDefaultMsg)
	{
		// The price is put into the localised text chosen by isDefaultMsg, and the confirm is
		// rewrapped as the message box's delegate type.
		string text = string.Format(EyeLocale.GetLocalText(isDefaultMsg ? "6472" : "6717"), price);
		Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(text, new sdMsgBox.OnConfirm(confirm));
	}
}
