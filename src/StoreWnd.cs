/*
 * Runs a store window with four tabbed pages, using each tab's enum value as the index of its page
 * root and radio button. Show opens the Recycle page, sends a goods request with code 5 and turns
 * on the small loading indicator with a 10-second value. OnClickTab maps the names TAB1 to TAB4 to
 * a tab. It refuses TAB2 while the mystery shop is locked, and refuses any tab the system manager
 * reports as locked. Otherwise it switches the page, refreshes that page's window and sends that
 * page's goods request. Both refusal paths call ResetTab, which puts the radio highlight back on
 * the current tab.
 */
using UnityEngine;
using System;

public class StoreWnd : CBaseUI
{
	private enum eTab
	{
		Recycle = 0,
		Mystery = 1,
		FM_tower = 2,
		Hero = 3,
	}

	private eTab m_current_tab;

	public GameObject[] m_objRoot;
	public sdRadioButton[] m_BTN_radio;


	/// <summary>
	/// Hides every page root and then shows the one at the tab's index, so m_objRoot must be
	/// ordered like eTab and hold at least four entries.
	/// </summary>
	private void SetActiveType(eTab type)
	{
		for (int i = 0; i < m_objRoot.Length; i++)
		{
			m_objRoot[i].SetActive(false);
		}

		m_objRoot[(int)type].SetActive(true);
		m_current_tab = type;
	}

	public override eUI Get_ui_type()
	{
		return eUI.STORE;
	}
	
	public override void Show()
	{
		base.Show();
		sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("16"));
		sdUILoading.ActiveSmallLoadingUI(true, 10.0f);
		sdMysteryShopMsg.Send_COMMON_SHOP_GOODS_REQ(5);

		SetActiveType(eTab.Recycle);
		ResetTab();
	}
	
	public override void Hide()
	{
		base.Hide();
		sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
	}

	void ResetTab()
	{
		for (int i = 0; i < m_BTN_radio.Length; ++i)
		{
			m_BTN_radio[i].Active(false);
		}

		// Clears every button and then selects only the current tab's button, so m_BTN_radio must
		// follow the eTab order. After a refused click this puts the highlight back on the tab
		// that is still shown.
		m_BTN_radio[(int)m_current_tab].Active(true);
	}

	public void OnClickTab(GameObject go)
	{
		// 신비한 상인 잠금해제 체크
		if (go != null && go.name == "TAB2" &&
		    !IsScreteStorOpen())
		{
			return;
		}
		
		// Any name other than TAB1 to TAB4 keeps Recycle.
		eTab new_type = eTab.Recycle;
		switch (go.name)
		{
			case "TAB1":
				new_type = eTab.Recycle;
				break;
			case "TAB2":
				new_type = eTab.Mystery;
				break;
			case "TAB3":
				new_type = eTab.FM_tower;
				break;
			case "TAB4":
				new_type = eTab.Hero;
				break;
		}

		Debug.Log(" StoreWnd OnClickTab Type = " + new_type);

		if (Singleton<sdSystemMgr>.Instance.IsLockContentsAndMsg(go.name))
		{
			ResetTab();
			return;
		}

		SetActiveType(new_type);

		switch (new_type)
		{
			case eTab.Mystery:
				{

                    // 신비상점 new info 해제
                    Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(NewInfoType.Type_SecretShop);

					//mystery shop
					sdMysteryShopWnd.ThisComponent().Refresh( HeaderProto.ENotifyState.ENotifyState_Online);
					sdMysteryShopMsg.Send_COMMON_SHOP_GOODS_REQ(0);
				}
				break;
			case eTab.FM_tower:
				{
					//fm tower shop
					sdUIFmTowerShopWnd.ThisComponent().Refresh(HeaderProto.ENotifyState.ENotifyState_ServerNotify);
					sdMysteryShopMsg.Send_COMMON_SHOP_GOODS_REQ(7);
				}
				break;
			case eTab.Hero:
				{
					// call world hearo shop
					sdWorldHeroShopWnd.ThisComponent().Refresh();
					sdMysteryShopMsg.Send_COMMON_SHOP_GOODS_REQ(2);
				}
				break;
			// The Recycle tab sends no request, so it returns here and never reaches the loading
			// indicator below.
			default:
				return;
		}
		
		sdUILoading.ActiveSmallLoadingUI(true, 10.0f);
	}

	/// <summary>
	/// 신비상점 잠금해제
	/// </summary>
	bool IsScreteStorOpen()
	{
		// The shop counts as locked when the manager, its ShopInfo array or ShopInfo[0] is
		// missing, or when ShopInfo[0].bOpen is false; only the first entry is checked.
		var shop_array_lock = Singleton<sdMysteryShopMgr>.Instance == null || Singleton<sdMysteryShopMgr>.Instance.ShopInfo == null || Singleton<sdMysteryShopMgr>.Instance.ShopInfo.Length < 1 ||
			Singleton<sdMysteryShopMgr>.Instance.ShopInfo[0] == null || !Singleton<sdMysteryShopMgr>.Instance.ShopInfo[0].bOpen;
		if (shop_array_lock)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6772"));
			Debug.LogWarning("Mystery shop is lock");
			ResetTab();
			return false;
		}

		return true;
	}
};
