/*
 * Runs a popup where the player spends cash on exchange trades, either one at a time or as a batch
 * of up to 10. The window prefab loads on first open, and OnPanelLoaded calls OpenPanel again once
 * it exists. Server acks set the used and available counts. Each exchange result waits in
 * m_cacheMsgs until Update moves it into m_showMsgs and RebuildMsgList redraws the list. The
 * buttons disabled while requests are in flight are re-enabled only after that queue drains, or
 * when the panel is closed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoldFingerPanel : Singleton<GoldFingerPanel>
{
	public GameObject m_goWndRoot;

	private UIButton _closeBtn;

	private GameObject _useBtn;

	private GameObject _useContinueBtn;

	private GameObject _vipBtn;

	private GameObject _returnBtn;

	private GameObject _confirmBtn;

	private GameObject _page;

	private GameObject _msgList;

	private GameObject _minusOne;

	private GameObject _plusOne;

	private bool _bWndOpen;

	private bool _bContinueMode;

	private int _availableTimes;

	private int _usedTimes;

	private int _continueTimes;

	/// <summary>
	/// Pending exchange results, oldest first; only the head's timer runs, so results surface one
	/// after another rather than together.
	/// </summary>
	public List<GoldFingerPanel.ExchangeMsg> m_cacheMsgs = new List<GoldFingerPanel.ExchangeMsg>();

	/// <summary>
	/// Results already displayed, newest at index 0; RefreshMsgList uses the index as the row slot.
	/// </summary>
	public List<GoldFingerPanel.ExchangeMsg> m_showMsgs = new List<GoldFingerPanel.ExchangeMsg>();

	/// <summary>
	/// Last count text accepted by OnChangeInputValue; invalid input reverts to it, and matching
	/// text is ignored.
	/// </summary>
	private string prevValue = string.Empty;

	/// <summary>
	/// Set when at least one queued result has been shown; Update uses it to re-enable buttons and
	/// refresh the page once the queue is empty.
	/// </summary>
	private static bool s_cacheProcess = false;

	/// <summary>
	/// Clones the hidden MsgItem template under ItemRoot, named by slot. The pickup sound plays for
	/// every clone, so a rebuild of N rows plays it N times.
	/// </summary>
	private GameObject CreateItem(int idx)
	{
		if (this.m_goWndRoot.transform.FindChild("Frame/MsgList/MsgItem") == null)
		{
			return null;
		}
		GameObject itemTemplate = this.m_goWndRoot.transform.FindChild("Frame/MsgList/MsgItem").gameObject;
		string itemName = "Item_" + idx;
		GameObject item = UnityEngine.Object.Instantiate(itemTemplate) as GameObject;
		if (item)
		{
			Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/get_item.wav", 1f, 1);
			item.transform.name = itemName;
			item.transform.parent = this.m_goWndRoot.transform.FindChild("Frame/MsgList/ItemRoot");
			item.transform.localScale = new Vector3(1f, 1f, 1f);
			item.SetActive(true);
		}
		return item;
	}

	/// <summary>
	/// Rebuilds the whole list from m_showMsgs rather than appending. Slot 0 is the top row and
	/// each slot sits 35 units lower. A message not yet shown appears in place with a scale tween.
	/// Older ones tween down from one row above to their new slot, so the list looks as if it
	/// shifted by one.
	/// </summary>
	private void RefreshMsgList()
	{
		if (this.m_goWndRoot == null || !this._bWndOpen)
		{
			return;
		}
		// Destroyed rows stay in the hierarchy until the end of the frame, so old and new items
		// coexist briefly.
		if (this.m_goWndRoot.transform.FindChild("Frame/MsgList/ItemRoot").childCount > 0)
		{
			Transform itemRoot = this.m_goWndRoot.transform.FindChild("Frame/MsgList/ItemRoot");
			foreach (Transform child in itemRoot)
			{
				UnityEngine.Object.Destroy(child.gameObject);
			}
		}
		this.m_goWndRoot.transform.FindChild("Frame/MsgList").gameObject.SetActive(true);
		int slot = 0;
		for (int i = 0; i < this.m_showMsgs.Count; i++)
		{
			GoldFingerPanel.ExchangeMsg exchangeMsg = this.m_showMsgs[i];
			GameObject item = this.CreateItem(slot);
			if (!exchangeMsg.m_show)
			{
				item.transform.localPosition = new Vector3(-5f, (float)(slot * -35), 0f);
				item.GetComponent<TweenScale>().enabled = true;
				exchangeMsg.m_show = true;
			}
			else
			{
				item.GetComponent<TweenPosition>().enabled = true;
				item.GetComponent<TweenPosition>().from = new Vector3(-5f, (float)(slot * -35 + 35), 0f);
				item.GetComponent<TweenPosition>().to = new Vector3(-5f, (float)(slot * -35), 0f);
			}
			item.transform.FindChild("GemNum").GetComponent<UILabel>().text = exchangeMsg.m_Cost.ToString();
			item.transform.FindChild("CoinNum").GetComponent<UILabel>().text = exchangeMsg.m_Add.ToString();
			// Crit values of 10000 or less hide the combo label. Larger values show the quotient
			// of an integer division, for example 25000 gives 2.
			if (exchangeMsg.m_Crit <= 10000L)
			{
				item.transform.FindChild("Combo").gameObject.SetActive(false);
			}
			else
			{
				item.transform.FindChild("Combo").gameObject.SetActive(true);
				item.transform.FindChild("Combo").GetComponent<UILabel>().text = EyeLocale.GetLocalText("5371") + (exchangeMsg.m_Crit / 10000L).ToString();
			}
			// Rows fade with depth: slot 0 is fully opaque, slot 3 gets about 0.57, and slot 7
			// gets 0.
			item.GetComponent<UIPanel>().alpha = 1f - (float)slot / 7f;
			slot++;
		}
	}

	private void Update()
	{
		if (this.m_goWndRoot == null)
		{
			return;
		}
		// Only the first cached message counts down. The next one starts its own 0.5s countdown
		// only after this one moves to the display list, which staggers batch results.
		if (this.m_cacheMsgs.Count > 0)
		{
			GoldFingerPanel.ExchangeMsg exchangeMsg = this.m_cacheMsgs[0];
			exchangeMsg.m_lifeTime -= Time.deltaTime;
			if (exchangeMsg.m_lifeTime <= 0f)
			{
				// Inserting at the front keeps the newest result on the top row.
				this.m_showMsgs.Insert(0, exchangeMsg);
				this.m_cacheMsgs.Remove(exchangeMsg);
				this.RefreshMsgList();
				GoldFingerPanel.s_cacheProcess = true;
			}
		}
		// Runs once after a queue drains. It undoes the disabling done by OnUseBtn and
		// OnConfirmBtn and redraws the page with the counts the acks have updated.
		if (this.m_cacheMsgs.Count == 0 && GoldFingerPanel.s_cacheProcess)
		{
			this._useBtn.GetComponent<UIButton>().enabled = true;
			this._confirmBtn.GetComponent<UIButton>().enabled = true;
			this._minusOne.GetComponent<UIButton>().enabled = true;
			this._plusOne.GetComponent<UIButton>().enabled = true;
			this.RefreshPage();
			GoldFingerPanel.s_cacheProcess = false;
		}
	}

	/// <summary>
	/// Shows one of three layouts. With no trades left, only the VIP button and title are visible.
	/// Continue mode shows the batch count controls. Otherwise it shows a preview of the next
	/// single trade. The counter reads used/total, where total is available plus used, so 3 used
	/// and 7 available shows 3/10.
	/// </summary>
	private void RefreshPage()
	{
		this._page.SetActive(true);
		if (this._availableTimes == 0)
		{
			this._useBtn.SetActive(false);
			this._useContinueBtn.SetActive(false);
			this._vipBtn.SetActive(true);
			this._returnBtn.SetActive(false);
			this._confirmBtn.SetActive(false);
			this._page.transform.FindChild("ExchangeInfo").gameObject.SetActive(false);
			this._page.transform.FindChild("Title").gameObject.SetActive(true);
			this._page.transform.FindChild("Continue").gameObject.SetActive(false);
			int totalTimes = this._availableTimes + this._usedTimes;
			this._page.transform.FindChild("UseCounter").GetComponent<UILabel>().text = EyeLocale.GetLocalText("5372") + "[ff0000]" + this._usedTimes + "/" + totalTimes + "[ffffff]）";
		}
		else if (this._bContinueMode)
		{
			this._useBtn.SetActive(false);
			this._useContinueBtn.SetActive(false);
			this._vipBtn.SetActive(false);
			this._returnBtn.SetActive(true);
			this._confirmBtn.SetActive(true);
			this._page.transform.FindChild("ExchangeInfo").gameObject.SetActive(true);
			this._page.transform.FindChild("Title").gameObject.SetActive(false);
			this._page.transform.FindChild("Continue").gameObject.SetActive(true);
			int totalTimes = this._availableTimes + this._usedTimes;
			this._page.transform.FindChild("UseCounter").GetComponent<UILabel>().text = EyeLocale.GetLocalText("5373") + this._usedTimes + "/" + totalTimes + "）";
			// Entering continue mode always starts the count at 2, or lower if fewer trades
			// remain; 1 available gives 1.
			this._continueTimes = ((this._availableTimes <= 2) ? this._availableTimes : 2);
			// Recording the preset count as prevValue keeps OnChangeInputValue from treating the
			// programmatic write as a user edit.
			this.prevValue = this._continueTimes.ToString();
			this._page.transform.FindChild("Continue/CountInput").GetComponent<UIInput>().value = this.prevValue;
			this.RefreshContinueExchangeInfo();
		}
		else
		{
			this._useBtn.SetActive(true);
			this._useContinueBtn.SetActive(true);
			this._vipBtn.SetActive(false);
			this._returnBtn.SetActive(false);
			this._confirmBtn.SetActive(false);
			this._page.transform.FindChild("ExchangeInfo").gameObject.SetActive(true);
			this._page.transform.FindChild("Title").gameObject.SetActive(true);
			this._page.transform.FindChild("Continue").gameObject.SetActive(false);
			int totalTimes = this._availableTimes + this._usedTimes;
			this._page.transform.FindChild("UseCounter").GetComponent<UILabel>().text = EyeLocale.GetLocalText("5374") + this._usedTimes + "/" + totalTimes + "）";
			// Table rows are keyed by trade ordinal, so the next trade's price is row usedTimes +
			// 1.
			DianJinTemplate dianJinTemplate = sdConfDataMgr.Instance().m_dianJinDB[this._usedTimes + 1] as DianJinTemplate;
			int coins = this.getCoins(dianJinTemplate.GetMoney, this._usedTimes + 1);
			this._page.transform.FindChild("ExchangeInfo/GemNum").GetComponent<UILabel>().text = dianJinTemplate.CostCash.ToString();
			this._page.transform.FindChild("ExchangeInfo/CoinNum").GetComponent<UILabel>().text = coins.ToString();
		}
	}

	/// <summary>
	/// Sums cost and coins over the next _continueTimes table rows and skips keys that return no
	/// template. With 3 used and a count of 2, it totals rows 4 and 5.
	/// </summary>
	private void RefreshContinueExchangeInfo()
	{
		int totalCost = 0;
		int totalCoins = 0;
		for (int i = this._usedTimes + 1; i <= this._usedTimes + this._continueTimes; i++)
		{
			DianJinTemplate dianJinTemplate = sdConfDataMgr.Instance().m_dianJinDB[i] as DianJinTemplate;
			if (dianJinTemplate == null)
			{
				continue;
			}
			totalCost += dianJinTemplate.CostCash;
			totalCoins += this.getCoins(dianJinTemplate.GetMoney, i);
		}
		this._page.transform.FindChild("ExchangeInfo/GemNum").GetComponent<UILabel>().text = totalCost.ToString();
		this._page.transform.FindChild("ExchangeInfo/CoinNum").GetComponent<UILabel>().text = totalCoins.ToString();
	}

	/// <summary>
	/// The coin reward grows with character level and with the trade ordinal. For example, a table
	/// value of 1000 at level 20 for trade 3 gives 1000 + 2000 + 880*3 = 5640.
	/// </summary>
	private int getCoins(int tableCoin, int num)
	{
		int level = Singleton<sdGlobalDatabase>.Instance.mainChar.Level;
		return tableCoin + level * 100 + (800 + level * 4) * num;
	}

	/// <summary>
	/// Called once per exchange request. The page is not redrawn here; Update redraws it after the
	/// queued result has been displayed. Only type 0 responses produce a list entry, each with a
	/// 0.5s delay.
	/// </summary>
	public void OnDianJinAck(CliProto.SC_DIANJIN_ACK netMsg)
	{
		this._availableTimes = netMsg.m_AvailableTimes;
		this._usedTimes = netMsg.m_UsedTimes;
		if (netMsg.m_Type == 0)
		{
			this.m_cacheMsgs.Add(new GoldFingerPanel.ExchangeMsg(netMsg.m_Cost, netMsg.m_Add, netMsg.m_Crit, 0.5f));
		}
	}

	/// <summary>
	/// Response to the request sent by OpenPanel; this is what makes the hidden page visible again.
	/// </summary>
	public void OnDianJinInfoAck(CliProto.SC_DIANJIN_INFO_ACK netMsg)
	{
		this._availableTimes = netMsg.m_AvailableTimes;
		this._usedTimes = netMsg.m_UsedTimes;
		this.RefreshPage();
	}

	public bool IsOpen()
	{
		return this._bWndOpen;
	}

	/// <summary>
	/// Registers the input-change hook before anything else, so typed counts are validated while
	/// the panel is open. If the window exists, it clears both message queues, hides every control
	/// until the info ack arrives, and resets to single-trade mode with a count of 1. Otherwise it
	/// loads the prefab behind a loading indicator, and OnPanelLoaded re-enters here.
	/// </summary>
	public void OpenPanel()
	{
		UICamera.onCustomInput = new UICamera.OnCustomInput(this.OnChangeInputValue);
		this._bWndOpen = true;
		if (this.m_goWndRoot != null)
		{
			WndAni.ShowWndAni3(this.m_goWndRoot, 0f, 1f);
			GoldFingerPanel.s_cacheProcess = false;
			this.m_showMsgs.Clear();
			this.m_cacheMsgs.Clear();
			this._useBtn.SetActive(false);
			this._useContinueBtn.SetActive(false);
			this._vipBtn.SetActive(false);
			this._returnBtn.SetActive(false);
			this._confirmBtn.SetActive(false);
			this._page.SetActive(false);
			this._msgList.SetActive(false);
			CliProto.CS_DIANJIN_INFO_REQ infoReq = new CliProto.CS_DIANJIN_INFO_REQ();
			SDNetGlobal.SendMessage(infoReq);
			this._continueTimes = 1;
			this._page.transform.FindChild("Continue/CountInput").GetComponent<UIInput>().value = "1";
			this._bContinueMode = false;
		}
		else
		{
			sdUILoading.ActiveSmallLoadingUI(true, 10f);
			ResLoadParams resLoadParams = new ResLoadParams();
			resLoadParams.info = "GoldFingerPanel";
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/AwardCenter/$AwardPrefab/GoldFingerPanel.prefab", new ResLoadDelegate(this.OnPanelLoaded), resLoadParams, typeof(GameObject));
		}
	}

	/// <summary>
	/// Re-enables the buttons so that closing in the middle of a batch does not leave them dead on
	/// the next open. It also detaches the input hook installed by OpenPanel.
	/// </summary>
	public void ClosePanel()
	{
		if (this.m_goWndRoot == null)
		{
			return;
		}
		this._useBtn.GetComponent<UIButton>().enabled = true;
		this._confirmBtn.GetComponent<UIButton>().enabled = true;
		this._minusOne.GetComponent<UIButton>().enabled = true;
		this._plusOne.GetComponent<UIButton>().enabled = true;
		WndAni.HideWndAni3(this.m_goWndRoot, 0f);
		this._bWndOpen = false;
		UICamera.onCustomInput = null;
	}

	private void OnVipBtn(GameObject go)
	{
		Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.TAB_NAME_VIP);
		// Hides the window directly without ClosePanel, so _bWndOpen and the input hook stay as
		// they were.
		this.m_goWndRoot.SetActive(false);
	}

	private void OnUseContinueBtn(GameObject go)
	{
		this._bContinueMode = true;
		this.RefreshPage();
	}

	private void OnReturnBtn(GameObject go)
	{
		this._bContinueMode = false;
		this.RefreshPage();
	}

	/// <summary>
	/// The price check runs against the next table row before the enabled check. An underfunded
	/// click opens the recharge prompt even while a request is pending. The button stays disabled
	/// until Update finishes showing the result.
	/// </summary>
	private void OnUseBtn(GameObject go)
	{
		DianJinTemplate dianJinTemplate = sdConfDataMgr.Instance().m_dianJinDB[this._usedTimes + 1] as DianJinTemplate;
		if (!Singleton<sdUICharacter>.Instance.CheckMoney(HeaderProto.EMoneyType.MONEYTYPE_CASH, (uint)dianJinTemplate.CostCash))
		{
			Singleton<sdUICharacter>.Instance.ShowReChargeOkCanel();
			return;
		}
		if (!go.GetComponent<UIButton>().enabled)
		{
			return;
		}
		CliProto.CS_DIANJIN_REQ req = new CliProto.CS_DIANJIN_REQ();
		req.m_Type = 0;
		SDNetGlobal.SendMessage(req);
		go.GetComponent<UIButton>().enabled = false;
	}

	/// <summary>
	/// Checks run in order: zero count, more than 10, more than the remaining trades, then total
	/// cash. Each passing confirmation sends one request per trade, and the count controls stay
	/// locked until all results have been shown.
	/// </summary>
	private void OnConfirmBtn(GameObject go)
	{
		if (!go.GetComponent<UIButton>().enabled)
		{
			return;
		}
		if (this._continueTimes == 0)
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("3132"), null, false);
			return;
		}
		if (this._continueTimes > 10)
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("6327"), null, false);
			return;
		}
		if (this._continueTimes > this._availableTimes)
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5375"), null, false);
			return;
		}
		if (!this.IsEnoughCash(this._continueTimes))
		{
			Singleton<sdUICharacter>.Instance.ShowReChargeOkCanel();
			return;
		}
		for (int i = 0; i < this._continueTimes; i++)
		{
			CliProto.CS_DIANJIN_REQ req = new CliProto.CS_DIANJIN_REQ();
			req.m_Type = 0;
			SDNetGlobal.SendMessage(req);
		}
		this._minusOne.GetComponent<UIButton>().enabled = false;
		this._plusOne.GetComponent<UIButton>().enabled = false;
		go.GetComponent<UIButton>().enabled = false;
	}

	/// <summary>
	/// Both step buttons only change the count and the field text. Totals are refreshed when
	/// OnChangeInputValue sees the new text.
	/// </summary>
	private void OnMinusOne(GameObject go)
	{
		if (!go.GetComponent<UIButton>().enabled)
		{
			return;
		}
		this._continueTimes--;
		this._page.transform.FindChild("Continue/CountInput").GetComponent<UIInput>().value = this._continueTimes.ToString();
	}

	private void OnPlusOne(GameObject go)
	{
		if (!go.GetComponent<UIButton>().enabled)
		{
			return;
		}
		this._continueTimes++;
		this._page.transform.FindChild("Continue/CountInput").GetComponent<UIInput>().value = this._continueTimes.ToString();
	}

	/// <summary>
	/// Compares the combined Cash and NonCash balance against a running sum of upcoming trade costs
	/// and stops at the first overflow. With a balance of 100 and costs of 40, 50 and 60, the sums
	/// are 40, 90, then 150, so it returns false.
	/// </summary>
	private bool IsEnoughCash(int addedCount)
	{
		sdPlayerProperty sdPlayerProperty = (sdPlayerProperty)Singleton<sdGlobalDatabase>.Instance.mainChar.Property;
		uint balance = sdPlayerProperty.Cash + sdPlayerProperty.NonCash;
		int totalCost = 0;
		for (int i = this._usedTimes + 1; i <= this._usedTimes + addedCount; i++)
		{
			DianJinTemplate dianJinTemplate = sdConfDataMgr.Instance().m_dianJinDB[i] as DianJinTemplate;
			totalCost += dianJinTemplate.CostCash;
			if (totalCost > (long)((ulong)balance))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// The info check discards load callbacks that were not issued for this panel. The window is
	/// attached under the UI camera at z -700 before its controls are looked up. Clicking the grey
	/// backdrop closes it the same way as the close button.
	/// </summary>
	public void OnPanelLoaded(ResLoadParams param, UnityEngine.Object obj)
	{
		sdUILoading.ActiveSmallLoadingUI(false, 10f);
		if (obj == null)
		{
			return;
		}
		if (param.info != "GoldFingerPanel")
		{
			return;
		}
		this.m_goWndRoot = (UnityEngine.Object.Instantiate(obj) as GameObject);
		this.m_goWndRoot.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
		this.m_goWndRoot.transform.localScale = new Vector3(1f, 1f, 1f);
		this.m_goWndRoot.transform.localPosition = new Vector3(0f, 0f, -700f);
		this._closeBtn = this.m_goWndRoot.transform.FindChild("Frame/btn_Close").GetComponent<UIButton>();
		UIEventListener.Get(this._closeBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnCloseBtn);
		GameObject bgGrey = this.m_goWndRoot.transform.FindChild("bg_grey").gameObject;
		UIEventListener.Get(bgGrey).onClick = new UIEventListener.VoidDelegate(this.OnCloseBtn);
		this._useBtn = this.m_goWndRoot.transform.FindChild("Frame/ButtonUse").gameObject;
		this._useContinueBtn = this.m_goWndRoot.transform.FindChild("Frame/ButtonUseContinue").gameObject;
		this._vipBtn = this.m_goWndRoot.transform.FindChild("Frame/ButtonVip").gameObject;
		this._returnBtn = this.m_goWndRoot.transform.FindChild("Frame/ButtonReturn").gameObject;
		this._confirmBtn = this.m_goWndRoot.transform.FindChild("Frame/ButtonConfirm").gameObject;
		UIEventListener.Get(this._useBtn).onClick = new UIEventListener.VoidDelegate(this.OnUseBtn);
		UIEventListener.Get(this._useContinueBtn).onClick = new UIEventListener.VoidDelegate(this.OnUseContinueBtn);
		UIEventListener.Get(this._vipBtn).onClick = new UIEventListener.VoidDelegate(this.OnVipBtn);
		UIEventListener.Get(this._returnBtn).onClick = new UIEventListener.VoidDelegate(this.OnReturnBtn);
		UIEventListener.Get(this._confirmBtn).onClick = new UIEventListener.VoidDelegate(this.OnConfirmBtn);
		this._page = this.m_goWndRoot.transform.FindChild("Frame/Page").gameObject;
		this._msgList = this.m_goWndRoot.transform.FindChild("Frame/MsgList").gameObject;
		this._minusOne = this._page.transform.FindChild("Continue/MinusOne").gameObject;
		this._plusOne = this._page.transform.FindChild("Continue/PlusOne").gameObject;
		UIEventListener.Get(this._minusOne).onClick = new UIEventListener.VoidDelegate(this.OnMinusOne);
		UIEventListener.Get(this._plusOne).onClick = new UIEventListener.VoidDelegate(this.OnPlusOne);
		this.OpenPanel();
	}

	private void OnCloseBtn(GameObject go)
	{
		this.ClosePanel();
		HomeUI.CloseWindow();
	}

	/// <summary>
	/// Clamps typed input to 1..10. A value over the remaining trades or beyond the player's cash
	/// is rolled back to prevValue, as is text that does not parse as a number.
	/// </summary>
	private void OnChangeInputValue()
	{
		if (null == this._page)
		{
			return;
		}
		if (!this._bContinueMode)
		{
			return;
		}
		string value = this._page.transform.FindChild("Continue/CountInput").GetComponent<UIInput>().value;
		if (string.IsNullOrEmpty(value))
		{
			return;
		}
		// Writing the field back with the same text triggers this hook again; the equality check
		// stops that loop.
		if (value == this.prevValue)
		{
			return;
		}
		int parsedTimes;
		if (!int.TryParse(value, out parsedTimes))
		{
			this._page.transform.FindChild("Continue/CountInput").GetComponent<UIInput>().value = this.prevValue;
			return;
		}
		this._continueTimes = parsedTimes;
		// A parsed value below 1 becomes 1 here, but the field shows the corrected text only if
		// the later checks pass.
		if (this._continueTimes < 1)
		{
			this._continueTimes = 1;
		}
		else if (this._continueTimes > 10)
		{
			this._continueTimes = 10;
			this.prevValue = "10";
			this._page.transform.FindChild("Continue/CountInput").GetComponent<UIInput>().value = "10";
			Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("6327"), null, false);
			return;
		}
		// Over-limit and unaffordable counts both restore prevValue. This keeps the field,
		// _continueTimes and the displayed totals in agreement.
		if (this._continueTimes > this._availableTimes && !string.IsNullOrEmpty(this.prevValue))
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5377"), null, false);
			this._page.transform.FindChild("Continue/CountInput").GetComponent<UIInput>().value = this.prevValue;
			this._continueTimes = int.Parse(this.prevValue);
		}
		else if (!this.IsEnoughCash(this._continueTimes))
		{
			Singleton<sdUICharacter>.Instance.ShowReChargeOkCanel();
			this._page.transform.FindChild("Continue/CountInput").GetComponent<UIInput>().value = this.prevValue;
			this._continueTimes = int.Parse(this.prevValue);
		}
		else
		{
			this._page.transform.FindChild("Continue/CountInput").GetComponent<UIInput>().value = this._continueTimes.ToString();
			this.RefreshContinueExchangeInfo();
			this.prevValue = value;
		}
	}

	public GoldFingerPanel()
	{
	}

	/// <summary>
	/// One exchange result waiting in or shown by the message list, with its delay still counting
	/// down in m_lifeTime.
	/// </summary>
	public class ExchangeMsg
	{
		public float m_lifeTime;

		public float m_bornTime;

		public long m_Cost;

		public long m_Add;

		public long m_Crit;

		/// <summary>
		/// False until RefreshMsgList first draws the result; this picks the entrance animation
		/// over the shift animation.
		/// </summary>
		public bool m_show;

		public ExchangeMsg(long cost, long add, long crit, float delayShowTime)
		{
			this.m_lifeTime = delayShowTime;
			this.m_Cost = cost;
			this.m_Add = add;
			this.m_Crit = crit;
			this.m_show = false;
		}
	}
}
