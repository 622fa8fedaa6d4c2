/*
 * Shows the treasure-box window of a tower run. It prices the next box from config and toggles the
 * open and next buttons and the star marker. On activation it also requests the first box opening
 * automatically if the player can pay. The number of boxes already opened comes from the tower
 * manager's kill count, and the limit comes from the tower's TreasureTimes config value.
 */
using UnityEngine;

public class sdUIFmTowerBoxWnd : MonoBehaviour
{
	/// <summary>
	/// The next and close buttons reactivate this window after hiding the box window.
	/// </summary>
	public GameObject m_preWnd;

	public GameObject btnOpen;
	public GameObject btnNext;
	public GameObject star;
	public GameObject lbNowMoney;

	/// <summary>
	/// Last value passed to ShowBtns; ReflashBoxWndUI reads it so that a refresh does not show the
	/// star while the buttons are hidden.
	/// </summary>
	private bool bShowBtns = false;	
	void Awake() {
	}
	
	void Start () {
	}
	
	void Update () {
		
	}
	
	void OnClick ()
	{
		
	}
	
	public void ActiveFmTowerBoxWnd(GameObject PreWnd)
	{
		m_preWnd = PreWnd;

		ReflashBoxWndUI();
		ShowBtns(false);

		// Only the first opening of a box tower (kill count 0) is requested from here; later
		// openings go through the open button's click handler.
		if (sdFmTowerManager.Instance.m_CurKillCount == 0 &&
		    sdFmTowerManager.Instance.m_CurTowerType == (int)eFmTowerMode.eFTMode_BOX)
		{
			int IFinishCount = sdFmTowerManager.Instance.m_CurKillCount;
			// With a kill count of 0, this only stops when TreasureTimes is 0 or negative.
			int IOpenCount = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(sdFmTowerManager.Instance.m_CurTowerID, "TreasureTimes"));
			if (IFinishCount >= IOpenCount)
			{
				sdUICharacter.Instance.ShowMsgLine( EyeLocale.GetLocalText("5403") , MSGCOLOR.Yellow);
				return;
			}

			// Box rows are 1-based: the next box is the count opened plus one, so on activation
			// row 1 is priced.
			int iNowMoneyType = sdConfDataMgr.Instance().GetFmTowerBoxValueByStringKey(IFinishCount+1, "MoneyType");
			int iNowMoney = sdConfDataMgr.Instance().GetFmTowerBoxValueByStringKey(IFinishCount+1, "BuyMoney");
			
			uint iNowHadMoney = 0;
			string szMsg = string.Empty;
			// An unknown currency type leaves the balance at 0 and the message empty, so any
			// positive price is refused.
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
			
			if (iNowHadMoney < (long)iNowMoney)
			{
				szMsg += EyeLocale.GetLocalText("5407");
				sdUICharacter.Instance.ShowMsgLine(szMsg, MSGCOLOR.Yellow);
				return;
			}
			// False marks this as the automatic first opening; the open button sets it to true.
			sdUIFmTowerWnd.m_bBoxOpenAgain = false;
			sdFmTowerMsg.Send_CS_FMTOWER_ENTERLEVEL_REQ(sdFmTowerManager.Instance.m_CurTowerID,0,0);
		}
	}

	public void ReflashBoxWndUI()
	{
		int IFinishCount = sdFmTowerManager.Instance.m_CurKillCount;
		string szOpenCount = sdConfDataMgr.Instance().GetFmTowerValueByStringKey(sdFmTowerManager.Instance.m_CurTowerID, "TreasureTimes");
		int IOpenCount = int.Parse(szOpenCount);
		// Example: with TreasureTimes "3" and 3 boxes opened, the button is greyed and the label
		// shows "x0"; with 1 opened, the label shows the price of row 2.
		if (IFinishCount >= IOpenCount)
		{
			if (btnOpen)
			{
				btnOpen.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "btn_2d";	
			}
			if (lbNowMoney)
			{
				lbNowMoney.GetComponent<UILabel>().text = "x0";
			}
			if (star)
			{
				star.SetActive(false);
			}
		}
		else
		{
			if (btnOpen)
			{
				btnOpen.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "btn";	
			}
			if (lbNowMoney)
			{
				int iNowMoney = sdConfDataMgr.Instance().GetFmTowerBoxValueByStringKey(IFinishCount+1, "BuyMoney");
				lbNowMoney.GetComponent<UILabel>().text = "x"+iNowMoney.ToString();
			}
			if (star)
			{
				star.SetActive(bShowBtns);
			}
		}
	}
	
	public void ShowBtns(bool bShow)
	{
		bShowBtns = bShow;
		
		if (btnOpen)
		{
			btnOpen.SetActive(bShow);
		}
		if (btnNext)
		{
			btnNext.SetActive(bShow);
		}
		if (star)
		{
			// The star appears only while the buttons are shown and at least one opening remains.
			int IFinishCount = sdFmTowerManager.Instance.m_CurKillCount;
			int IOpenCount = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(sdFmTowerManager.Instance.m_CurTowerID, "TreasureTimes"));
			
			if (bShow == true &&
			    IFinishCount < IOpenCount)
			{
				star.SetActive(true);
			}
			else
			{
				star.SetActive(false);
			}
		}
	}
}
