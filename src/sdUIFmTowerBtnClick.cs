/*
 * Click handler shared by many tower UI buttons; OnClick picks its action from the button
 * GameObject's name. Each handler checks tower manager state and config (tower type, kill count,
 * stars, currency balance). It then sends tower requests through sdFmTowerMsg, or opens and closes
 * the shop, description, kill and box windows held in sdUIFmTowerControl's static fields. The buff
 * icons and the enter-buff button share the selected index stored on the sdUIFmTowerWnd found
 * under the NGUI root. The open and next buttons set that window's static box-reopen flag.
 */
using UnityEngine;

public class sdUIFmTowerBtnClick : MonoBehaviour {
	
	/// <summary>
	/// Battle type that this kill button enters; it is set per button instance and compared with
	/// the manager's current battle type.
	/// </summary>
	public int m_CurBattleType = 0;
	
	public static float		ms_ReadyTime = 10.9f;
	public static float		ms_pkTime = 120.0f;
	
	void Awake() {
	}
	
	void Start () {
	}
	
	void Update () {
		
	}
	
	/// <summary>
	/// Shows the small loading UI, then leaves the tower. Inside a tower level it jumps to the main
	/// city; otherwise it hides all UI and restores the town view.
	/// </summary>
	public static void CloseFmTower()
	{
		sdUILoading.ActiveSmallLoadingUI(true, 10.0f);

		if(sdGameLevel.instance.levelType == sdGameLevel.LevelType.FmTower)
		{
			sdUICharacter.JumpToMainCity();
		}
		else
		{
			UIMgr.Hide_all();

			if(sdTown.ThisComponent().bWorldmapMode)
				sdTown.ThisComponent().ShowMaincity();
			else
				sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
		}
	}
	
	public static void CloseFmShop()
	{
		if (sdUIFmTowerControl.m_UIFmTowerShopWnd != null &&
		    sdUIFmTowerControl.m_UIFmTowerShopWnd.activeSelf == true)
		{
			WndAni.HideWndAni(sdUIFmTowerControl.m_UIFmTowerShopWnd, true, "w_black", 0.2f);
		}
	}

	public static void CloseKillWnd()
	{
		if (sdUIFmTowerControl.m_UIFmTowerKillWnd != null)
		{
			WndAni.HideWndAni(sdUIFmTowerControl.m_UIFmTowerKillWnd, false, "bg_grey", 0.2f);

			// Reactivates the window that opened the kill window, kept in its m_preWnd.
			sdUIFmTowerKillWnd FmKillWnd = sdUIFmTowerControl.m_UIFmTowerKillWnd.GetComponent< sdUIFmTowerKillWnd >();
			if (FmKillWnd != null &&
			    FmKillWnd.m_preWnd != null)
			{
				FmKillWnd.m_preWnd.SetActive(true);
			}
		}
	}
	
	public static void CloseDescWnd()
	{
		if (sdUIFmTowerControl.m_UIFmTowerDescWnd != null)
		{
			sdUIFmTowerControl.m_UIFmTowerDescWnd.SetActive(false);
		}
	}

	void OnClick ()
	{
		// Each branch compares the exact GameObject name, so renaming a button in the scene
		// disconnects it from its action.
		if( gameObject.name == "btnFMTClose" )
		{
			CloseFmTower();
		}
		else if (gameObject.name == "btnEnterKill" || 
			     gameObject.name == "btnEnterBox")
		{
			OnClickEnterTowerLevel();
			EyeSDK.SendEventOfAdjust( eAdjustName.PVP_Contents_4_FirstPlay );
		}
		else if (gameObject.name == "btnEnterBuff")
		{
			GameObject ngui_root = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if (ngui_root)
			{
				sdUIFmTowerWnd children = ngui_root.GetComponentInChildren<sdUIFmTowerWnd>();
				if (children != null )
				{
					// With no buff selected, the player is asked to confirm entering without one,
					// and OK sends a step-next request instead of the open-level request.
					if (children.m_iSelectBuffIndex < 0)
					{
						sdMsgBox.OnConfirm OnClickNewLevel = new sdMsgBox.OnConfirm(OnClickEnterTowerNewLevel);
						sdUICharacter.Instance.ShowOkCancelMsg(EyeLocale.GetLocalText("5408"), OnClickNewLevel, null, 0, -710.0f);
						return;
					}
					
					// Selected index 0, 1 or 2 maps to the config keys TowerBuff1, TowerBuff2 or
					// TowerBuff3. Any other index leaves the cost at 0, which always passes the
					// star check.
					int NoHaveStars = sdFmTowerManager.Instance.m_Stars;
					int iNeedStar = 0;
					if (children.m_iSelectBuffIndex == 0)
					{
						iNeedStar = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(sdFmTowerManager.Instance.m_CurTowerID, "TowerBuff1.Cost"));
						sdFmTowerMsg.iBuffID  = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(sdFmTowerManager.Instance.m_CurTowerID, "TowerBuff1.BuffID"));
						// The buff ID and cost are stored in static fields of sdFmTowerMsg before
						// the star check, so they stay set even when the entry is refused below.
						sdFmTowerMsg.iNeedStar = iNeedStar;
					}
					else if (children.m_iSelectBuffIndex == 1)
					{
						iNeedStar = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(sdFmTowerManager.Instance.m_CurTowerID, "TowerBuff2.Cost"));
						sdFmTowerMsg.iBuffID  = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(sdFmTowerManager.Instance.m_CurTowerID, "TowerBuff2.BuffID"));
						sdFmTowerMsg.iNeedStar = iNeedStar;
					}
					else if (children.m_iSelectBuffIndex == 2)
					{
						iNeedStar = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(sdFmTowerManager.Instance.m_CurTowerID, "TowerBuff3.Cost"));
						sdFmTowerMsg.iBuffID  = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(sdFmTowerManager.Instance.m_CurTowerID, "TowerBuff3.BuffID"));
						sdFmTowerMsg.iNeedStar = iNeedStar;
					}
					
					if (iNeedStar > NoHaveStars)
					{
						sdUICharacter.Instance.ShowMsgLine(EyeLocale.GetLocalText("5409"), MSGCOLOR.Red);
						return;
					}
					
					sdUIFmTowerWnd.iBuffFlyIndex = children.m_iSelectBuffIndex;
					OnClickEnterTowerLevel();
				}
			}
		}
		//BuffIcon	
		else if (gameObject.name == "buff1")
		{
			
			GameObject ngui_root = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if (ngui_root)
			{
				sdUIFmTowerWnd children = ngui_root.GetComponentInChildren<sdUIFmTowerWnd>();
				if (children != null )
				{
					// Clicking the selected icon clears every selection (index -1); clicking
					// another icon selects only that one, so at most one of the three is selected.
					if (children.buff1.GetComponent<sdUIFmTowerBuffIcon>().m_bSelected == true)
					{
						children.m_iSelectBuffIndex = -1;
						children.buff1.GetComponent<sdUIFmTowerBuffIcon>().SetSelect(false);
						children.buff2.GetComponent<sdUIFmTowerBuffIcon>().SetSelect(false);
						children.buff3.GetComponent<sdUIFmTowerBuffIcon>().SetSelect(false);						
					}
					else
					{
						children.m_iSelectBuffIndex = 0;
						children.buff1.GetComponent<sdUIFmTowerBuffIcon>().SetSelect(true);
						children.buff2.GetComponent<sdUIFmTowerBuffIcon>().SetSelect(false);
						children.buff3.GetComponent<sdUIFmTowerBuffIcon>().SetSelect(false);
					}
				}
			}
		}
		else if (gameObject.name == "buff2")
		{
			
			GameObject ngui_root = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if (ngui_root)
			{
				sdUIFmTowerWnd children = ngui_root.GetComponentInChildren<sdUIFmTowerWnd>();
				if (children != null )
				{
					// Same toggle as buff1, with index 1.
					if (children.buff2.GetComponent<sdUIFmTowerBuffIcon>().m_bSelected == true)
					{
						children.m_iSelectBuffIndex = -1;
						children.buff1.GetComponent<sdUIFmTowerBuffIcon>().SetSelect(false);
						children.buff2.GetComponent<sdUIFmTowerBuffIcon>().SetSelect(false);
						children.buff3.GetComponent<sdUIFmTowerBuffIcon>().SetSelect(false);		
					}
					else
					{
						children.m_iSelectBuffIndex = 1;
						children.buff1.GetComponent<sdUIFmTowerBuffIcon>().SetSelect(false);
						children.buff2.GetComponent<sdUIFmTowerBuffIcon>().SetSelect(true);
						children.buff3.GetComponent<sdUIFmTowerBuffIcon>().SetSelect(false);		
					}
				}
			}
		}
		else if (gameObject.name == "buff3")
		{
			
			GameObject ngui_root = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if (ngui_root)
			{
				sdUIFmTowerWnd children = ngui_root.GetComponentInChildren<sdUIFmTowerWnd>();
				if (children != null )
				{
					// Same toggle as buff1, with index 2.
					if (children.buff3.GetComponent<sdUIFmTowerBuffIcon>().m_bSelected == true)
					{
						children.m_iSelectBuffIndex = -1;
						children.buff1.GetComponent<sdUIFmTowerBuffIcon>().SetSelect(false);
						children.buff2.GetComponent<sdUIFmTowerBuffIcon>().SetSelect(false);
						children.buff3.GetComponent<sdUIFmTowerBuffIcon>().SetSelect(false);		
					}
					else
					{
						children.m_iSelectBuffIndex = 2;
						children.buff1.GetComponent<sdUIFmTowerBuffIcon>().SetSelect(false);
						children.buff2.GetComponent<sdUIFmTowerBuffIcon>().SetSelect(false);
						children.buff3.GetComponent<sdUIFmTowerBuffIcon>().SetSelect(true);		
					}
				}
			}
		}
		
		else if (gameObject.name == "btnShop")
		{
			Singleton<sdUIFmTowerControl>.Instance.ActiveFmTowerShopWnd(null);
		}
		else if (gameObject.name == "btnDesc")
		{
			Singleton<sdUIFmTowerControl>.Instance.ActiveFmTowerDescWnd(null);
		}
		else if (gameObject.name == "fmDescClose")
		{
			CloseDescWnd();
		}
		else if (gameObject.name == "btnFmshopClose")
		{
			CloseFmShop();
		}
		else if (gameObject.name == "Button_buy")
		{
		    // Refuses the purchase when the bag cannot take one more item.
		    if (Singleton<sdUICharacter>.Instance.CheckBagFull(1) == true)		
			{
				Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5410"), MSGCOLOR.Red);	
				return;
			}
			
			string nstrGameObjectName = gameObject.transform.parent.name;
			// The item index is the parent's name after its first four characters; for example, a
			// parent named "cell7" buys index 7. A shorter name or a non-numeric remainder makes
			// Substring or int.Parse throw.
			nstrGameObjectName = nstrGameObjectName.Substring(4);
			Singleton<sdMysteryShopMgr>.Instance.Buy(int.Parse(nstrGameObjectName), sdUIFmTowerShopWnd.m_ShopType);
		}
		else if (gameObject.name == "btnKillClose")
		{
			CloseKillWnd();
		}
		// 킬 타입
		else if (gameObject.name == "btnKill")
		{
			if (sdFmTowerManager.Instance.m_CurKillCount>0)
			{
				// Once kills exist, only the battle type already in progress may continue; a
				// mismatch shows a message and leaves the windows open.
				if (sdFmTowerManager.Instance.m_CurBattleType != m_CurBattleType)
				{
					sdUICharacter.Instance.ShowMsgLine(EyeLocale.GetLocalText("5411"), MSGCOLOR.Yellow);
					return;
				}
				
				if (sdFmTowerManager.Instance.m_CurTowerID > 0 &&
				    sdFmTowerManager.Instance.m_CurTowerType == (int)eFmTowerMode.eFTMode_PVP)
				{
					sdFmTowerManager.Instance.SetPVPRoleInfo(m_CurBattleType);
					sdFmTowerMsg.Send_CS_FMTOWER_ENTERLEVEL_REQ(sdFmTowerManager.Instance.m_CurTowerID, m_CurBattleType, 0);
				}
			}
			else
			{
				// This sends the same request as the branch above; with no kills yet, any battle
				// type may start.
				if (sdFmTowerManager.Instance.m_CurTowerID > 0 &&
				    sdFmTowerManager.Instance.m_CurTowerType == (int)eFmTowerMode.eFTMode_PVP)
				{
					sdFmTowerManager.Instance.SetPVPRoleInfo(m_CurBattleType);
					sdFmTowerMsg.Send_CS_FMTOWER_ENTERLEVEL_REQ(sdFmTowerManager.Instance.m_CurTowerID, m_CurBattleType, 0);
				}
			}
			
			// The PVP window and the kill window are hidden even when the tower is not a PVP tower
			// and no request was sent.
			UIMgr.Hide(eUI.PVP_DEMON);
			if (sdUIFmTowerControl.m_UIFmTowerKillWnd != null)
			{
				sdUIFmTowerControl.m_UIFmTowerKillWnd.SetActive(false);
			}
		}
		// 보물 타입
		else if (gameObject.name == "btnOpen")
		{
			// Repeats the check of sdUIFmTowerBoxWnd.ActiveFmTowerBoxWnd, but at any kill count,
			// and a shortfall also offers recharge.
			if (sdFmTowerManager.Instance.m_CurTowerID > 0 &&
			    sdFmTowerManager.Instance.m_CurTowerType == (int)eFmTowerMode.eFTMode_BOX)
			{
				int IFinishCount = sdFmTowerManager.Instance.m_CurKillCount;
				int IOpenCount = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(sdFmTowerManager.Instance.m_CurTowerID, "TreasureTimes"));
				if (IFinishCount >= IOpenCount)
				{
					sdUICharacter.Instance.ShowMsgLine(EyeLocale.GetLocalText("5412") , MSGCOLOR.Yellow);
					return;
				}
				
				// Example: with 2 boxes opened and TreasureTimes 3, row 3's currency and price are
				// checked; with 3 opened, the message above stops the request.
				int iNowMoneyType = sdConfDataMgr.Instance().GetFmTowerBoxValueByStringKey(IFinishCount+1, "MoneyType");
				int iNowMoney = sdConfDataMgr.Instance().GetFmTowerBoxValueByStringKey(IFinishCount+1, "BuyMoney");
				
				uint iNowHadMoney = 0;
				string szMsg = string.Empty;
				if (iNowMoneyType == (int)DemonTowerMoneyType.DemonTowerMoneyType_Cash)
				{
					iNowHadMoney = Singleton< sdGlobalDatabase >.Instance.MainCharBaseProp.NonCash + Singleton< sdGlobalDatabase >.Instance.MainCharBaseProp.Cash;
					szMsg = EyeLocale.GetLocalText("5404");
				} 
				else if (iNowMoneyType == (int)DemonTowerMoneyType.DemonTowerMoneyType_GOLD)
				{
					iNowHadMoney = Singleton< sdGlobalDatabase >.Instance.MainCharBaseProp.NonMoney;
					szMsg = EyeLocale.GetLocalText("5405");
				}
				else if (iNowMoneyType == (int)DemonTowerMoneyType.DemonTowerMoneyType_HallHonor)
				{
					iNowHadMoney = (uint)Singleton< sdGlobalDatabase >.Instance.MainCharBaseProp.NewCoin3;
					szMsg = EyeLocale.GetLocalText("5406");
				}
				
				// Both sides are compared as long, so a negative configured price never counts as
				// a shortfall.
				if (iNowHadMoney < (long)iNowMoney)
				{
					szMsg += EyeLocale.GetLocalText("5407");
					sdUICharacter.Instance.ShowMsgLine(szMsg, MSGCOLOR.Yellow);
					
					sdUICharacter.Instance.ShowReChargeOkCanel ();
					return;
				}
				
				GameObject ngui_root = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
				if (ngui_root)
				{
					sdUIFmTowerBoxWnd children = ngui_root.GetComponentInChildren<sdUIFmTowerBoxWnd>();
					if (children != null )
					{
						// Hides the open and next buttons and the star before the request is sent.
						children.ShowBtns(false);
					}
				}
				
				// True tells the tower window that this is a repeat opening, not the automatic
				// first one.
				sdUIFmTowerWnd.m_bBoxOpenAgain = true;
				sdFmTowerMsg.Send_CS_FMTOWER_ENTERLEVEL_REQ(sdFmTowerManager.Instance.m_CurTowerID,0,0);
			}
		}
		else if (gameObject.name == "btnNext" || 
			     gameObject.name == "btnBoxClose")
		{
			if (sdFmTowerManager.Instance.m_CurTowerID > 0 &&
			    sdFmTowerManager.Instance.m_CurTowerType == (int)eFmTowerMode.eFTMode_BOX)
			{
				// The step-next request is sent first; then the box window is hidden with its
				// animation and the window that opened it is reactivated.
				sdFmTowerMsg.Send_CS_FMTOWER_STEP_NEXT_REQ();
				
				if (sdUIFmTowerControl.m_UIFmTowerBoxWnd != null)
				{
					WndAni.HideWndAni(sdUIFmTowerControl.m_UIFmTowerBoxWnd, false, "bg_grey", 0.2f);
					
					sdUIFmTowerBoxWnd FmBoxWnd = sdUIFmTowerControl.m_UIFmTowerBoxWnd.GetComponent< sdUIFmTowerBoxWnd >();
					if (FmBoxWnd != null &&
					    FmBoxWnd.m_preWnd != null)
					{
						FmBoxWnd.m_preWnd.SetActive(true);
					}
				}
				
				sdUIFmTowerWnd.m_bBoxOpenAgain = false;
				GameObject ngui_root = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
				if (ngui_root)
				{
					sdUIFmTowerWnd children = ngui_root.GetComponentInChildren<sdUIFmTowerWnd>();
					if (children != null )
					{
						children.ReSetBoxModelPostion();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Sends the open-level request only when a tower ID above 0 is set; the enter-kill, enter-box
	/// and enter-buff buttons use it.
	/// </summary>
	public void OnClickEnterTowerLevel()
	{
		if (sdFmTowerManager.Instance.m_CurTowerID > 0)
		{
			sdFmTowerMsg.Send_CS_FMTOWER_OPENLEVEL_REQ(sdFmTowerManager.Instance.m_CurTowerID);
		}
	}
	
	/// <summary>
	/// Confirm callback for entering without a buff; it sends the step-next request.
	/// </summary>
	public void OnClickEnterTowerNewLevel()
	{
		sdFmTowerMsg.Send_CS_FMTOWER_STEP_NEXT_REQ();
	}
}
