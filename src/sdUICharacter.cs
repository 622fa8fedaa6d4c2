/*
 * A singleton hub for the game's UI: it holds values shared between screens (fight state, campaign
 * difficulty, sweep and monster data), loads window prefabs on demand, and offers show and hide
 * entry points. Most windows follow one pattern: a cached GameObject field is passed by ref to
 * ShowWnd, which instantiates the prefab under NGUIRoot/UICamera on first use and afterwards only
 * toggles it. Other windows are handed to UIMgr by eUI type. A battle result is staged first by
 * SetJiesuanInfo and SetJiesuanMsg and then read by ShowJiesuanWnd. The class also runs
 * Invoke-based countdowns, a message line, per-channel audio sources and a key/value property
 * store that notifies registered children.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sdUICharacter : Singleton<sdUICharacter>
{
	public bool IsTown;

	public bool IsFight;

	public bool isInit;

	public bool isReady;

	/// <summary>
	/// The arena enter handler sets this to 0 before loading the arena scene.
	/// </summary>
	public int iCurrentLevelID;

	/// <summary>
	/// Starts at 1; ShowLevelPrepare sets it to the last digit of a level ID.
	/// </summary>
	public int iCampaignDifficulty = 1;

	public int iLastCampaignID;

	public int iActiveIdx;

	public int gmLevel;

	public bool bBossMovie;

	public bool hasLvUp;

	public bool fightFail;

	internal FailChooseType failType;

	public int fightmode;

	public float fightTime;

	public int fightScore;

	public int selectTreasure;

	public bool bCampaignLastLevel;

	public int panelIndexPartyDungeon;

	public int sweepId;

	public int sweepTime;

	public int sweepEp;

	public bool isShowRole;

	public bool isEnhanceUp;

	/// <summary>
	/// LevelUp writes a positive level under "Level"; nothing here clears the table.
	/// </summary>
	public Hashtable lvupChange = new Hashtable();

	internal List<stDialogueCharacter> DialogueCharacterList = new List<stDialogueCharacter>();

	public GameObject selectRoleWnd;

	public GameObject townInteraction;

	public GameObject powerUpWnd;

	public GameObject equipPanel;

	public GameObject avatar;

	public GameObject TreasureResultWnd;

	private GameObject m_townUI;

	private GameObject m_fightUi;

	private int m_iCombo;

	/// <summary>
	/// Set by SetJiesuanMsg and read by GetTreasure and ShowJiesuanWnd; it stays until replaced.
	/// </summary>
	private CliProto.SC_TREASURE_CHEST_NTF m_jiesuanMsg;

	private sdMsgBox m_msgBox;

	private GameObject m_msgLine;

	private GameObject m_selectServerWnd;

	private GameObject m_townTopUI;

	private GameObject m_guildPartyIntroduce;

	private sdLoginMsg m_loginMsg;

	/// <summary>
	/// Key-to-Hashtable store behind SetProperty and GetProperty; SetProperty reads each table's
	/// "value" entry.
	/// </summary>
	private Hashtable m_property = new Hashtable();

	/// <summary>
	/// Children registered for property notices; SetProperty notifies those whose strKey matches.
	/// </summary>
	private List<sdUICharacterChild> m_lstChild = new List<sdUICharacterChild>();

	/// <summary>
	/// Objects shown or hidden together by Show_collected_go_when_ui_popup; Add_collected_go adds
	/// each object once.
	/// </summary>
	private List<GameObject> m_lstCollectedGo = new List<GameObject>();

	/// <summary>
	/// One AudioSource per channel index, created on demand in OnLoadAudio; PlayPetVoice checks
	/// channel 1.
	/// </summary>
	private List<AudioSource> m_lstAudio = new List<AudioSource>();

	public GameObject GetTownUI()
	{
		return m_townUI;
	}

	public GameObject FMergeSelectWnd;

	public GameObject FMergeSelectItemWnd;

	public int iMonsterHpType;

	public int iMonsterMaxHp;

	public int iMonsterLevel;

	public string strMonsterName = string.Empty;

	private GameObject m_configWnd;

	private GameObject m_agreementWnd;

	private GameObject m_avatarGachaActionWnd;

	private GameObject m_pvpBuyTimeWnd;

	private GameObject m_levelUpWnd;

	private GameObject m_fMergeOkWnd;

	private GameObject m_fPropertyWnd;

	private GameObject m_fashionBuyWnd;

	private byte m_battleType;

	private int m_iCurLine;

	private float m_fCountDownTime;

	private int m_iCountDownTime2;

	private EventDelegate m_onCountDownEnd2;

	private ResultType m_jiesuanType;

	/// <summary>
	/// Four slots, indexed by the number in a result button's name minus one, so "Btn1" uses slot
	/// 0.
	/// </summary>
	private string[] m_jiesuanBtnName = new string[4];

	/// <summary>
	/// Click events for the same four slots; a null entry leaves that button with no handler.
	/// </summary>
	private EventDelegate[] m_jiesuanBtnEvent = new EventDelegate[4];

	private bool m_bJiesuanStatistics;

	/// <summary>
	/// Used as a stack: PushWnd appends and PopWnd takes the last entry.
	/// </summary>
	private List<KeyValuePair<string, GameObject>> m_lstPushWnd = new List<KeyValuePair<string, GameObject>>();

	/// <summary>
	/// Item IDs picked in the item-select window. The value is always 1 here, so the keys carry the
	/// selection.
	/// </summary>
	private Dictionary<ulong, int> m_selectList = new Dictionary<ulong, int>();

	private SelectType m_selectType;

	private EventDelegate m_selectCallback;

	public static void JumpToMainCity()
	{
		// The city is requested from the server. A scene ID of -1 becomes uint.MaxValue once
		// SwitchScene casts it to uint.
		SwitchScene((int)SCENE_TYPE.SCENE_TYPE_CITY, -1);
	}

	public static void JumpToWorldMap()
	{
		Singleton<eyeLevelMgr>.Instance.SendLevelRequest(SEVER_LEVEL.WorldMap);
	}

	public void JumpOver()
	{
		// Shows a level-up that was put off: the flag is cleared first, and LevelUp(0, true) keeps
		// the stored level because 0 is not written.
		if (hasLvUp)
		{
			hasLvUp = false;
			LevelUp(0, true);
		}
	}

	public void LevelUp(int iLevel, bool bShow)
	{
		// A positive level is stored before anything else, even when bShow is false and the window
		// is only hidden.
		if (iLevel > 0)
		{
			lvupChange["Level"] = iLevel;
		}
		if (!bShow)
		{
			ShowWnd(ref m_levelUpWnd, null, false);
			return;
		}
		// Loaded once and kept inactive; making it visible is left to sdLevelUpPanel.ShowPanel.
		if (m_levelUpWnd == null)
		{
			m_levelUpWnd = LoadWnd("UI/UIPrefab/$Home/LevelUpWnd.prefab");
			if (m_levelUpWnd == null)
			{
				return;
			}
			m_levelUpWnd.SetActive(false);
		}
		m_levelUpWnd.GetComponent<sdLevelUpPanel>().ShowPanel();
	}

	public void PushWnd(string strName, GameObject wnd)
	{
		m_lstPushWnd.Add(new KeyValuePair<string, GameObject>(strName, wnd));
	}

	public void PopWnd()
	{
		// An empty stack does nothing.
		if (m_lstPushWnd.Count == 0)
		{
			return;
		}
		KeyValuePair<string, GameObject> top = m_lstPushWnd[m_lstPushWnd.Count - 1];
		m_lstPushWnd.RemoveAt(m_lstPushWnd.Count - 1);
		// A pushed window that has been destroyed compares equal to null. Only the "Mission2" key
		// is reopened, through UIMgr as MISSION_REWARD; any other null entry is just dropped.
		if (top.Value != null)
		{
			top.Value.SetActive(true);
		}
		else if (top.Key == "Mission2")
		{
			UIMgr.Show(eUI.MISSION_REWARD);
		}
	}

	public void HideAllWnd()
	{
		// Besides the UIMgr windows, also hides the tip and the source panel, which this class
		// holds itself.
		UIMgr.Hide_all();
		HideTip(false);
		ShowWnd(ref m_sourcePanel, null, false);
	}

	public GameObject GetTipWnd()
	{
		return m_tipWnd;
	}

	public void HideTip(bool bAni)
	{
		// Does nothing if the tip was never loaded or is already hidden. With bAni the hiding is
		// left to WndAni's animation.
		if (m_tipWnd == null || !m_tipWnd.activeSelf)
		{
			return;
		}
		if (bAni)
		{
			WndAni.HideWndAni(m_tipWnd, true, "bg_grey");
		}
		else
		{
			m_tipWnd.SetActive(false);
		}
	}

	public void HideMask()
	{
		if (maskPanel != null)
		{
			maskPanel.gameObject.SetActive(false);
		}
	}

	public void HideArrow()
	{
		sdGuideExtra guide = (sdGuideExtra)Object.FindObjectOfType(typeof(sdGuideExtra));
		if (guide != null && guide.arrow != null)
		{
			guide.arrow.SetActive(false);
		}
	}

	public void HideLevelPrepare()
	{
		ShowWnd(ref m_levelPrepareWnd, null, false);
	}

	public void HidePveLoadProgressWnd()
	{
		ShowWnd(ref m_pveLoadProgressWnd, null, false);
	}

	public void ShowConfigWnd(bool bShow)
	{
		ShowWnd(ref m_configWnd, "UI/UIPrefab/$Home/ConfigWnd.prefab", bShow);
	}

	public void HideConfigWnd()
	{
		ShowWnd(ref m_configWnd, null, false);
	}

	public void SetCurLine(int iLine)
	{
		m_iCurLine = iLine;
	}

	public void ShowAgreementWnd(bool bShow, int nType)
	{
		if (ShowWnd(ref m_agreementWnd, "UI/UIPrefab/$Login/AgreementWnd.prefab", bShow))
		{
			m_agreementWnd.GetComponent<sdAgreementWnd>().Open(nType);
		}
	}

	public bool IsbbsWndActive()
	{
		return m_agreementWnd != null && m_agreementWnd.activeSelf;
	}

	public GameObject GetRoleWnd()
	{
		CBaseUI wnd = UIMgr.Get(eUI.CHARACTER);
		return (wnd != null) ? wnd.gameObject : null;
	}

	internal sdRoleWnd GetRoleWndComponent()
	{
		return UIMgr.Get<sdRoleWnd>(eUI.CHARACTER);
	}

	public bool IsRoleWndEvolving()
	{
		sdRoleWnd wnd = GetRoleWndComponent();
		return wnd != null && wnd.IsEvolvingItem;
	}

	public void RefreshBag()
	{
		sdRoleWnd wnd = GetRoleWndComponent();
		if (wnd != null)
		{
			wnd.RefreshIcon();
		}
	}

	public void RefreshRoleInfo()
	{
		Hashtable level = new Hashtable();
		// Level and score reach the registered children as strings through SetProperty; the score
		// text gets the "[b]" bold tag.
		level["value"] = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.Level.ToString();
		SetProperty("Level", level);
		Hashtable score = new Hashtable();
		score["value"] = "[b]" + sdConfDataMgr.Instance().PlayerScore();
		SetProperty("Score", score);
	}

	public void SetAvatar(Texture tex)
	{
		if (avatar != null)
		{
			avatar.GetComponent<UITexture>().mainTexture = tex;
		}
	}

	public void SetGemMergeMoney(string strMoney, string strAllMoney)
	{
		sdRoleWnd wnd = GetRoleWndComponent();
		if (wnd != null)
		{
			wnd.gemMergeMoney1.text = strMoney;
			wnd.gemMergeMoney2.text = strAllMoney;
		}
	}

	public void Set_Guild_Property_to_initial()
	{
		sdHashtable table = sdConfDataMgr.Instance().GetTable("dmdsguildconfig.guildtechlevelconfig");
		if (table == null || table.KeyTable == null)
		{
			return;
		}
		foreach (DictionaryEntry entry in table.KeyTable)
		{
			// Rows whose Type is "0" are skipped. Every other type resets the property "Guild"
			// plus that type to "0", so Type 3 sets "Guild3".
			string type = (entry.Value as sdHashtable)["Type"].ToString();
			if (type != "0")
			{
				Hashtable param = new Hashtable();
				param["value"] = "0";
				SetProperty("Guild" + type, param);
			}
		}
	}

	public void ShowFashionWnd(bool bShow, bool bAvatarShop = false)
	{
		if (ShowWnd(ref fashionWnd, "UI/UIPrefab/$RoleWnd/FashionWnd.prefab", bShow))
		{
			FashionWnd wnd = fashionWnd.GetComponent<FashionWnd>();
			// bAvatarShop opens the avatar shop page, otherwise the fashion page; either runs only
			// once the window is visible.
			if (bAvatarShop)
			{
				wnd.ShowAvatarShop();
			}
			else
			{
				wnd.ShowFashion();
			}
		}
	}

	public void ShowFashionBuyWnd(bool bShow, Hashtable itemTable)
	{
		if (ShowWnd(ref m_fashionBuyWnd, "UI/UIPrefab/$RoleWnd/FashionBuyWnd_prefab.prefab", bShow))
		{
			m_fashionBuyWnd.GetComponent<FashionBuyWnd>().RefreshItem(itemTable);
		}
	}

	public void ShowFPropertyWnd(bool bShow)
	{
		if (ShowWnd(ref m_fPropertyWnd, "UI/UIPrefab/$RoleWnd/FashionProWnd.prefab", bShow))
		{
			m_fPropertyWnd.GetComponent<FPropertyWnd>().RefreshFProperty();
		}
	}

	public void ShowFMergeOkWnd(bool bShow, ulong itemId)
	{
		if (ShowWnd(ref m_fMergeOkWnd, "UI/UIPrefab/$RoleWnd/FashionMergeOKWnd.prefab", bShow))
		{
			m_fMergeOkWnd.GetComponent<FMergeOkWnd>().SetItem(itemId);
		}
	}

	public void ShowFMergeSelectWnd(bool bShow, ulong overWriteItemId)
	{
		if (ShowWnd(ref FMergeSelectWnd, "UI/UIPrefab/$RoleWnd/FMergeSelectWnd.prefab", bShow))
		{
			FMergeSelectWnd.GetComponent<FMergeSelectWnd>().RefreshItems(overWriteItemId);
		}
	}

	public void ShowFMergeSelectItemWnd(bool bShow, ulong overWriteItemId, ulong mergerItemId)
	{
		if (ShowWnd(ref FMergeSelectItemWnd, "UI/UIPrefab/$RoleWnd/FMergeSelectItemWnd.prefab", bShow))
		{
			FMergeSelectItemWnd.GetComponent<FMergeSelectItemWnd>().RefreshItems(overWriteItemId, mergerItemId);
		}
	}

	public void AddSelectItem(ulong itemId)
	{
		// In GemOn mode the list holds at most one item, the last one picked.
		if (m_selectType == SelectType.GemOn)
		{
			m_selectList.Clear();
			m_selectList[itemId] = 1;
		}
		else if (m_selectList.ContainsKey(itemId))
		{
			m_selectList.Remove(itemId);
		}
		else
		{
			m_selectList[itemId] = 1;
		}
		// The callback runs after every change, including a removal.
		if (m_selectCallback != null)
		{
			m_selectCallback.Execute();
		}
	}

	public Dictionary<ulong, int> GetSelectList()
	{
		return m_selectList;
	}

	public void ShowAvatarGachaWnd()
	{
		UIMgr.Show(eUI.GACHA_AVATAR);
	}

	public GameObject GetAvatarGachaWnd()
	{
		CBaseUI wnd = UIMgr.Get(eUI.GACHA_AVATAR);
		return (wnd != null) ? wnd.gameObject : null;
	}

	public void CloseAvatarGachaWnd()
	{
		UIMgr.Hide(eUI.GACHA_AVATAR);
	}

	public void CloseLotterySelectWnd()
	{
		UIMgr.Hide(eUI.SELECT_GACHA);
	}

	/// <summary>
	/// The action window of a draw the wardrobe plays; from the gacha menu, which turns the
	/// wardrobe off, the outfit draw window it comes from.
	/// </summary>
	public void ShowAvatarGachaActionWnd()
	{
		if (!sdGameLevel.instance.m_seqObj[2].activeSelf)
		{
			ShowAvatarGachaWnd();
			return;
		}
		if (ShowWnd(ref m_avatarGachaActionWnd, "UI/UIPrefab/Shop/$ShopPrefab/$AvatarGachaActionWnd.prefab", true))
		{
			// The fixed name replaces the "(Clone)" suffix that Instantiate adds.
			m_avatarGachaActionWnd.name = "$AvatarGachaActionWnd";
		}
	}

	/// <summary>
	/// The pet summon: a new action window each draw, which hands the results back to the pet
	/// gacha window when it ends.
	/// </summary>
	public void ShowPetGachaActionWnd()
	{
		GameObject wnd = LoadWnd("UI/UIPrefab/Shop/$ShopPrefab/$PetGachaActionWnd.prefab");
		if (wnd != null)
		{
			wnd.name = "$PetGachaActionWnd";
		}
	}

	public AvatarGachaActionUI GetAvatarGachaActionUI()
	{
		return (m_avatarGachaActionWnd != null) ? m_avatarGachaActionWnd.GetComponent<AvatarGachaActionUI>() : null;
	}

	public void ShowProvideWnd(stProvide data)
	{
		// An existing provide window is destroyed first, so the new one does not appear alongside
		// the old one.
		RemoveProvideWnd();
		GameObject wnd = LoadWnd("UI/UIPrefab/Shop/$ShopPrefab/ProvideWnd.prefab");
		if (wnd != null)
		{
			wnd.GetComponent<ProvideWnd>().Init(data);
		}
	}

	public void RemoveProvideWnd()
	{
		ProvideWnd wnd = (ProvideWnd)Object.FindObjectOfType(typeof(ProvideWnd));
		if (wnd != null)
		{
			Object.Destroy(wnd.gameObject);
		}
	}

	public void PlayPetVoice(uint templateID, bool bForce = false)
	{
		// Channel 1 carries the voices: a voice still playing is not cut off unless bForce is set.
		// If that channel has not been created yet, the voice plays.
		if (!bForce && m_lstAudio.Count > 1 && m_lstAudio[1].isPlaying)
		{
			return;
		}
		// The path is built from the template ID, so 1203 gives "$voice_pet/1203.ogg" before
		// EyeLocale.ChangeNationPath is applied.
		PlayAudio(EyeLocale.ChangeNationPath("$voice_pet/" + templateID + ".ogg"), 1f, 1);
	}

	public sdTeamCopyWnd GetTeamCopyWnd()
	{
		return UIMgr.Get<sdTeamCopyWnd>(eUI.PARTY_DUNGEON);
	}

	public bool IsTeamCopyWndActive()
	{
		sdTeamCopyWnd wnd = GetTeamCopyWnd();
		return wnd != null && wnd.Is_visible();
	}

	public void SelectCopy(sdCopyIcon icon)
	{
		sdTeamCopyWnd wnd = GetTeamCopyWnd();
		if (wnd != null)
		{
			wnd.Select(icon);
		}
	}

	public bool GuildViewWndIsOpen()
	{
		return guildViewWnd != null && guildViewWnd.activeSelf;
	}

	public void ReCharge()
	{
		UIMgr.Show(eUI.CHARGE);
	}

	public void Refresh_TownUi_BenefitWnd()
	{
		if (m_townUI != null)
		{
			m_townUI.GetComponent<sdTown>().Refresh_BenefitWnd();
		}
	}

	public void ShowDailyDungeonUI(bool bShow = true)
	{
		ShowUI(eUI.DAILY_DUNGEON, bShow);
	}

	public void ShowChallengeBuyWnd(int iType)
	{
		if (ShowWnd(ref m_pvpBuyTimeWnd, "UI/UIPrefab/$PVPPrefab/pvpbuytime.prefab", true))
		{
			// The same prefab serves every buy type; iType is narrowed to a byte for Refresh.
			m_pvpBuyTimeWnd.GetComponent<sdPVPTimeBuyWnd>().Refresh((byte)iType);
		}
	}

	public void ChangeChatToPrivate(string strName)
	{
		sdChatMgr chat = Singleton<sdChatMgr>.Instance;
		chat.curChatType = HeaderProto.EChatType.CHAT_TYPE_PRIVATE;
		chat.curPrivateToName = strName;
		Singleton<sdChatControl>.Instance.CreateChatBigPanel();
	}

	public string GetSearchFriName()
	{
		CBaseUI wnd = UIMgr.Get(eUI.FRIEND);
		UIInput input = (wnd != null) ? wnd.GetComponentInChildren<UIInput>() : null;
		return (input != null) ? input.value : string.Empty;
	}

	public byte GetBattleType()
	{
		return m_battleType;
	}

	public void SetBattleType(int iType)
	{
		m_battleType = (byte)iType;
	}

	public int ReliveNum()
	{
		sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
		// 0 when there is no hero.
		return (mainChar != null) ? mainChar.m_resurrection_cnt : 0;
	}

	public void Active_pet_slot_on_FightUI()
	{
		if (m_fightUi == null)
		{
			return;
		}
		// Inactive children are included, so hidden pet icons are found and turned on.
		sdPetShortCutIcon[] icons = m_fightUi.GetComponentsInChildren<sdPetShortCutIcon>(true);
		for (int i = 0; i < icons.Length; i++)
		{
			icons[i].gameObject.SetActive(true);
		}
	}

	public void ResetShortCutCoolDown()
	{
		if (m_fightUi == null)
		{
			return;
		}
		// Every shortcut icon's cooldown is zeroed, whether the icon is active or not.
		sdShortCutIcon[] icons = m_fightUi.GetComponentsInChildren<sdShortCutIcon>(true);
		for (int i = 0; i < icons.Length; i++)
		{
			icons[i].cooldown = 0f;
		}
	}

	public void SetMonsterMaxHp(int iType, int iMaxHp, int iLevel, string strName)
	{
		iMonsterHpType = iType;
		iMonsterMaxHp = iMaxHp;
		iMonsterLevel = iLevel;
		strMonsterName = strName;
	}

	public void ShowCountDownTime(bool bShow, float fTime = 0f)
	{
		m_fCountDownTime = fTime;
		// A running countdown is cancelled first, so a second call restarts from fTime instead of
		// ticking twice per second. The label starts at fTime truncated to whole seconds, and
		// ticks begin after one second.
		CancelInvoke("CountDownTime");
		ShowCountDownLabel("CountDownTime", bShow, (int)fTime);
		if (bShow)
		{
			InvokeRepeating("CountDownTime", 1f, 1f);
		}
	}

	public void ShowCountDownTime2(bool bShow, int iTime = 0, EventDelegate onEnd = null)
	{
		m_iCountDownTime2 = iTime;
		// Unlike the first timer, this one runs onEnd when it reaches 0; a null onEnd just stops.
		m_onCountDownEnd2 = onEnd;
		CancelInvoke("CountDownTime2");
		ShowCountDownLabel("CountDownTime2", bShow, iTime);
		if (bShow)
		{
			InvokeRepeating("CountDownTime2", 1f, 1f);
		}
	}

	private void CountDownTime()
	{
		// Clamped at 0. From 2.5 the label shows 2, then 1 at 1.5, then 0 at 0.5, then 0 again at
		// 0, where it stops.
		m_fCountDownTime = Mathf.Max(0f, m_fCountDownTime - 1f);
		ShowCountDownLabel("CountDownTime", true, (int)m_fCountDownTime);
		if (m_fCountDownTime <= 0f)
		{
			CancelInvoke("CountDownTime");
		}
	}

	private void CountDownTime2()
	{
		// Never goes below 0. A start at 0 with bShow still ticks once, then stops and runs the
		// callback.
		m_iCountDownTime2 = (m_iCountDownTime2 > 0) ? m_iCountDownTime2 - 1 : 0;
		ShowCountDownLabel("CountDownTime2", true, m_iCountDownTime2);
		if (m_iCountDownTime2 <= 0)
		{
			CancelInvoke("CountDownTime2");
			if (m_onCountDownEnd2 != null)
			{
				m_onCountDownEnd2.Execute();
			}
		}
	}

	private void ShowCountDownLabel(string strName, bool bShow, int iTime)
	{
		// Both timers use a child of the fight UI named after their method. With no fight UI, or
		// no such child, nothing is shown.
		Transform node = (m_fightUi != null) ? m_fightUi.transform.FindChild(strName) : null;
		if (node == null)
		{
			return;
		}
		node.gameObject.SetActive(bShow);
		UILabel label = node.GetComponentInChildren<UILabel>();
		if (label != null)
		{
			// Minutes and seconds, so 125 gives "02:05". D2 is only a minimum width, so 6000 gives
			// "100:00".
			label.text = string.Format("{0:D2}:{1:D2}", iTime / 60, iTime % 60);
		}
	}

	public void ClearNumWnd(GameObject wnd)
	{
		ImageFontWnd numWnd = (ImageFontWnd)Object.FindObjectOfType(typeof(ImageFontWnd));
		if (numWnd != null)
		{
			numWnd.Clear();
		}
	}

	public void SetJiesuanInfo(ResultType type, string strBtn1, EventDelegate onBtn1, string strBtn2, EventDelegate onBtn2, bool bStatistics, string strBtn3, EventDelegate onBtn3, string strBtn4, EventDelegate onBtn4)
	{
		// Only stores the result type and four name/event pairs by slot; nothing is shown until
		// ShowJiesuanWnd. A null name hides that slot's button.
		m_jiesuanType = type;
		m_jiesuanBtnName[0] = strBtn1;
		m_jiesuanBtnEvent[0] = onBtn1;
		m_jiesuanBtnName[1] = strBtn2;
		m_jiesuanBtnEvent[1] = onBtn2;
		m_bJiesuanStatistics = bStatistics;
		m_jiesuanBtnName[2] = strBtn3;
		m_jiesuanBtnEvent[2] = onBtn3;
		m_jiesuanBtnName[3] = strBtn4;
		m_jiesuanBtnEvent[3] = onBtn4;
	}

	public void SetGuildBossJiesuanInfo()
	{
		// Slot 1 stays empty, slot 2 opens the damage panel and slot 3 returns to the city.
		SetJiesuanInfo(Singleton<sdGuildBossMgr>.Instance.m_bWin ? ResultType.Success : ResultType.Fail, null, null, "zdtj", new EventDelegate(ShowDmgPanel), true, "fhzc", new EventDelegate(JumpToMainCity), null, null);
	}

	public void ShowDmgPanel()
	{
		if (m_jiesuanWnd == null)
		{
			return;
		}
		sdDmgCountPanel[] panels = m_jiesuanWnd.GetComponentsInChildren<sdDmgCountPanel>(true);
		// The damage panel is turned on only when setDamageCountPanel returns true.
		if (panels.Length > 0 && panels[0].setDamageCountPanel())
		{
			panels[0].gameObject.SetActive(true);
		}
	}

	public TreasureInfo GetTreasure()
	{
		if (m_jiesuanMsg == null)
		{
			return null;
		}
		int index = selectTreasure;
		CliProto.SLevelSelectCardInfo card = null;
		// Earned cards come first and the temporary cards follow. With m_GetCount 3 and
		// m_TempCount 2, index 1 is m_CardInfos[1], index 4 is m_TempCardInfos[1] with isTemp
		// true, and index 5 or more yields null.
		bool isTemp = index >= m_jiesuanMsg.m_GetCount;
		if (!isTemp)
		{
			card = m_jiesuanMsg.m_CardInfos[index];
		}
		else if (index - m_jiesuanMsg.m_GetCount < m_jiesuanMsg.m_TempCount)
		{
			card = m_jiesuanMsg.m_TempCardInfos[index - m_jiesuanMsg.m_GetCount];
		}
		if (card == null)
		{
			return null;
		}
		TreasureInfo info = new TreasureInfo();
		info.id = (int)card.m_ItemID;
		info.count = (int)card.m_Count;
		info.index = card.m_IndexID;
		info.isTemp = isTemp;
		return info;
	}

	public void Open_premium_card_all()
	{
		if (m_jiesuanWnd == null)
		{
			return;
		}
		sdJiesuanWnd_secPanel[] panels = m_jiesuanWnd.GetComponentsInChildren<sdJiesuanWnd_secPanel>(true);
		if (panels.Length > 0)
		{
			panels[0].Open_premium_card_all();
		}
	}

	public void JiesuanGetAllItem()
	{
		if (m_jiesuanWnd == null)
		{
			return;
		}
		jiesuanButton[] buttons = m_jiesuanWnd.GetComponentsInChildren<jiesuanButton>(true);
		for (int i = 0; i < buttons.Length; i++)
		{
			// Turns on every button whose slot has a name, the step ShowJiesuanWnd skips while
			// reward cards are pending. "Btn3" maps to slot 2.
			buttons[i].gameObject.SetActive(m_jiesuanBtnName[int.Parse(buttons[i].name.Substring("Btn".Length)) - 1] != null);
		}
	}

	public void LoadTownUI()
	{
		// Each call instantiates a new town UI and overwrites the field.
		m_townUI = LoadWnd("UI/UIPrefab/$TownUI/$TownUi.prefab");
		m_townUI.name = "$TownUi";
		m_townUI.SetActive(true);
	}

	public GameObject GetFightUi()
	{
		return m_fightUi;
	}

	public void ShowFightUi()
	{
		if (ShowWnd(ref m_fightUi, "UI/UIPrefab/$FightUI/FightUi.prefab", true))
		{
			m_fightUi.name = "FightUi";
		}
	}

	public void HideFightUi()
	{
		ShowWnd(ref m_fightUi, null, false);
	}

	public void ShowComboWnd(bool bShow, int iHit)
	{
		// An iHit of 0 resets the count and other values add to it, so hits of 3 then 2 show 5.
		// The count updates even when no fight UI exists.
		m_iCombo = (iHit == 0) ? 0 : m_iCombo + iHit;
		if (m_fightUi == null)
		{
			return;
		}
		Transform combo = m_fightUi.transform.FindChild("Combo");
		combo.gameObject.SetActive(bShow);
		combo.FindChild("LB_num").GetComponent<UILabel>().text = m_iCombo.ToString();
	}

	public void SetJiesuanMsg(CliProto.SC_TREASURE_CHEST_NTF msg)
	{
		m_jiesuanMsg = msg;
	}

	public GameObject GetTreasureResultWnd()
	{
		return TreasureResultWnd;
	}

	public void ShowTreasureResultWnd(bool bShow)
	{
		ShowWnd(ref TreasureResultWnd, "UI/UIPrefab/$Home/TreasureResultWnd.prefab", bShow);
	}

	public void HideGuidRoll()
	{
		sdGuideExtra guide = (sdGuideExtra)Object.FindObjectOfType(typeof(sdGuideExtra));
		guide.parentPanel.SetActive(false);
	}

	public sdMsgBox GetMsgBox()
	{
		if (m_msgBox == null)
		{
			// Loaded on first use and reused afterwards.
			m_msgBox = LoadWnd("UI/UIPrefab/$Common/msgBoxPrefab.prefab").GetComponent<sdMsgBox>();
		}
		return m_msgBox;
	}

	public void ShowOkMsg(string strMsg, sdMsgBox.OnConfirm onConfirm = null, bool bTop = false)
	{
		// bTop places the box at z -900 instead of the usual -710.
		GetMsgBox().Show(strMsg, onConfirm, null, false, 0, bTop ? -900f : -710f, null, null);
	}

	public void ShowScollableOkMsg(string strMsg, sdMsgBox.OnConfirm onConfirm, string strOk)
	{
		GetMsgBox().Show(strMsg, onConfirm, null, false, 0, -710f, strOk, null);
	}

	public void ShowOkCancelMsg(string strMsg, sdMsgBox.OnConfirm onConfirm, sdMsgBox.OnCancel onCancel = null, int iTime = 0, float fZ = -710f)
	{
		GetMsgBox().Show(strMsg, onConfirm, onCancel, true, iTime, fZ, null, null);
	}

	public void ShowOkCancelMsg(string strMsg, sdMsgBox.OnConfirm onConfirm, sdMsgBox.OnCancel onCancel, string strOk, string strCancel)
	{
		GetMsgBox().Show(strMsg, onConfirm, onCancel, true, 0, -710f, strOk, strCancel);
	}

	public void MsgClickCancel()
	{
		if (m_msgBox != null && m_msgBox.gameObject.activeSelf)
		{
			m_msgBox.OnClickCancel(null);
		}
	}

	public void ShowMsgLine(string strMsg)
	{
		ShowMsgLine(strMsg, Color.yellow, 0, false);
	}

	public void ShowMsgLine(string strMsg, MSGCOLOR color)
	{
		// Any MSGCOLOR other than Red, Green or Yellow shows white. This overload and the
		// string-only one pass b_FlyAnm false, so the line stays 2 seconds instead of 1.5.
		Color c = Color.white;
		switch (color)
		{
		case MSGCOLOR.Red:
			c = Color.red;
			break;
		case MSGCOLOR.Green:
			c = Color.green;
			break;
		case MSGCOLOR.Yellow:
			c = Color.yellow;
			break;
		}
		ShowMsgLine(strMsg, c, 0, false);
	}

	public void ShowMsgLine(string strMsg, Color color, int iOffsetY = 0, bool b_FlyAnm = true)
	{
		GameObject line;
		UILabel label;
		// While a login message is set, it is used instead of the shared line, and iOffsetY has no
		// effect.
		if (m_loginMsg != null)
		{
			line = m_loginMsg.gameObject;
			label = m_loginMsg.txt;
		}
		else
		{
			if (m_msgLine == null)
			{
				m_msgLine = LoadWnd("UI/UIPrefab/$Common/MsgLine.prefab");
			}
			line = m_msgLine;
			label = m_msgLine.transform.FindChild("Label").GetComponent<UILabel>();
			// The shared line sits at z -800, moved up or down by iOffsetY.
			m_msgLine.transform.localPosition = new Vector3(0f, iOffsetY, -800f);
		}
		label.text = strMsg;
		label.color = color;
		line.SetActive(true);
		// Cancelling first restarts the hide delay, so a new line gets its full time instead of
		// being hidden by the previous line's timer.
		CancelInvoke("HideMsgLine");
		Invoke("HideMsgLine", b_FlyAnm ? 1.5f : 2f);
	}

	public void HideMsgLine()
	{
		// Hides both the login message and the shared line, whichever one was used.
		if (m_loginMsg != null)
		{
			m_loginMsg.gameObject.SetActive(false);
		}
		if (m_msgLine != null)
		{
			m_msgLine.SetActive(false);
		}
	}

	public void SetLoginMsg(sdLoginMsg loginMsg)
	{
		m_loginMsg = loginMsg;
	}

	public void ShowSelectServerWnd(bool bShow)
	{
		ShowWnd(ref m_selectServerWnd, "UI/UIPrefab/$Login/SelectServerWnd.prefab", bShow);
	}

	public void ShowTownTopUI()
	{
		ShowWnd(ref m_townTopUI, "UI/UIPrefab/$TownUI/TownTopUI.prefab", true);
	}

	public void ShowGuildPartyIntroduce(bool bShow)
	{
		ShowWnd(ref m_guildPartyIntroduce, "UI/UIPrefab/$Guild/GuildPartyIntroduce.prefab", bShow);
	}

	public bool CheckMoney(HeaderProto.EMoneyType type, uint num)
	{
		sdPlayerProperty prop = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp;
		// A type not listed leaves this at 0, so any nonzero cost fails and a cost of 0 passes.
		long have = 0;
		switch (type)
		{
		case HeaderProto.EMoneyType.MONEYTYPE_MONEY:
			have = prop.NonMoney;
			break;
		case HeaderProto.EMoneyType.MONEYTYPE_CASH:
			have = prop.AllCash;
			break;
		case HeaderProto.EMoneyType.MONEYTYPE_NEWCOIN1:
			have = prop.NewCoin1;
			break;
		case HeaderProto.EMoneyType.MONEYTYPE_NEWCOIN2:
			have = prop.NewCoin2;
			break;
		case HeaderProto.EMoneyType.MONEYTYPE_NEWCOIN3:
			have = prop.NewCoin3;
			break;
		case HeaderProto.EMoneyType.MONEYTYPE_NEWCOIN4:
			have = prop.NewCoin4;
			break;
		case HeaderProto.EMoneyType.MONEYTYPE_NEWCOIN5:
			have = prop.NewCoin5;
			break;
		}
		return have >= num;
	}

	public bool CheckBagFull(int iCount)
	{
		sdGameItemMgr itemMgr = Singleton<sdGameItemMgr>.Instance;
		// True when adding iCount would go past maxBagNum: with 48 of 50 slots used, 2 fits and 3
		// reports full.
		return itemMgr.GetBagItemCount() + iCount > itemMgr.maxBagNum;
	}

	public void SetProperty(string strKey, Hashtable param)
	{
		// Stored before notifying, so a child that calls GetProperty inside Notify sees the new
		// table. Convert.ToString turns a missing "value" into an empty string.
		m_property[strKey] = param;
		string strValue = System.Convert.ToString(param["value"]);
		for (int i = 0; i < m_lstChild.Count; i++)
		{
			if (m_lstChild[i].strKey == strKey)
			{
				m_lstChild[i].Notify(strValue);
			}
		}
	}

	public Hashtable GetProperty(string strKey)
	{
		// An unknown key gives null, because Hashtable's indexer returns null and as keeps it.
		return m_property[strKey] as Hashtable;
	}

	public void RegisterChild(sdUICharacterChild child)
	{
		m_lstChild.Add(child);
	}

	public void RemoveChild(sdUICharacterChild child)
	{
		m_lstChild.Remove(child);
	}

	public void ActiceRadioBtn(sdRadioButton btn)
	{
		// Searches from the parent and then keeps only direct siblings, so buttons of a nested
		// group are left alone. Every other sibling is deactivated and so runs its onUnActive if
		// it was active.
		sdRadioButton[] radios = btn.transform.parent.GetComponentsInChildren<sdRadioButton>(true);
		for (int i = 0; i < radios.Length; i++)
		{
			if (radios[i].transform.parent == btn.transform.parent)
			{
				radios[i].Active(radios[i] == btn);
			}
		}
	}

	public void Add_collected_go(GameObject go)
	{
		if (!m_lstCollectedGo.Contains(go))
		{
			m_lstCollectedGo.Add(go);
		}
	}

	public void Remove_collected_go(GameObject go)
	{
		m_lstCollectedGo.Remove(go);
	}

	public void Show_collected_go_when_ui_popup(bool bShow)
	{
		// Destroyed entries are skipped, but they stay in the list.
		for (int i = 0; i < m_lstCollectedGo.Count; i++)
		{
			if (m_lstCollectedGo[i] != null)
			{
				m_lstCollectedGo[i].SetActive(bShow);
			}
		}
	}

	public void OnPlayTweenAnimation(GameObject go)
	{
		// Called without includeInactive, so only active tweeners restart from their beginning.
		UITweener[] tweens = go.GetComponentsInChildren<UITweener>();
		for (int i = 0; i < tweens.Length; i++)
		{
			tweens[i].ResetToBeginning();
			tweens[i].PlayForward();
		}
	}

	public void PlayAudio(string strPath, float fVolume = 1f, int iChannel = Define.EAudioChannel.UI)
	{
		ResLoadParams param = new ResLoadParams();
		// Volume and channel travel in the load params to OnLoadAudio.
		param.userdata0 = fVolume;
		param.userdata1 = iChannel;
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(strPath, OnLoadAudio, param, typeof(AudioClip));
	}

	private void OnLoadAudio(ResLoadParams param, Object obj)
	{
		AudioClip clip = obj as AudioClip;
		// A failed load yields no clip, and nothing plays.
		if (clip == null)
		{
			return;
		}
		int iChannel = (int)param.userdata1;
		// Adds sources until the channel index exists: a first call on channel 2 creates sources
		// 0, 1 and 2 on this object.
		while (m_lstAudio.Count <= iChannel)
		{
			m_lstAudio.Add(gameObject.AddComponent<AudioSource>());
		}
		AudioSource source = m_lstAudio[iChannel];
		source.clip = clip;
		source.volume = (float)param.userdata0;
		source.Play();
	}

	public void LoadAtlas(string strAtlasPath, UISprite sprite, string strSprite, bool bPixelPerfect = true)
	{
		ResLoadParams param = new ResLoadParams();
		param.userdata0 = sprite;
		param.userdata1 = strSprite;
		param.userdata2 = bPixelPerfect;
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(strAtlasPath, OnLoadAtlas, param, typeof(UIAtlas));
	}

	private void OnLoadAtlas(ResLoadParams param, Object obj)
	{
		// A sprite destroyed before the atlas arrived compares equal to null and is skipped.
		UISprite sprite = param.userdata0 as UISprite;
		if (sprite == null)
		{
			return;
		}
		sprite.atlas = obj as UIAtlas;
		sprite.spriteName = param.userdata1 as string;
		if ((bool)param.userdata2)
		{
			sprite.MakePixelPerfect();
		}
	}

	private bool ShowWnd(ref GameObject wnd, string strPath, bool bShow)
	{
		// Returns true only when the window ends up visible, which is why callers configure a
		// window only inside if (ShowWnd(...)). Hiding never loads anything.
		if (!bShow)
		{
			if (wnd != null)
			{
				wnd.SetActive(false);
			}
			return false;
		}
		// Showing loads strPath once and stores the instance through the ref; a failed load
		// returns false and leaves the field null.
		if (wnd == null)
		{
			wnd = LoadWnd(strPath);
			if (wnd == null)
			{
				return false;
			}
		}
		wnd.SetActive(true);
		return true;
	}

	private GameObject LoadWnd(string strPath)
	{
		// Null when sdResourceMgr cannot load the path.
		Object prefab = Singleton<sdResourceMgr>.Instance.Load(strPath);
		if (prefab == null)
		{
			return null;
		}
		GameObject wnd = Object.Instantiate(prefab) as GameObject;
		// The instance is parented under NGUIRoot/UICamera with local position zero and scale one,
		// so it is laid out in UI space.
		wnd.transform.parent = GameObject.Find("NGUIRoot/UICamera").transform;
		wnd.transform.localPosition = Vector3.zero;
		wnd.transform.localScale = Vector3.one;
		return wnd;
	}

	/// <summary>
	/// Set by ShowJiesuanWnd; the damage panel, card and button helpers do nothing until then.
	/// </summary>
	private GameObject m_jiesuanWnd;

	/// <summary>
	/// The battle result window, once it has been shown.
	/// </summary>
	public GameObject GetJiesuanWnd()
	{
		return m_jiesuanWnd;
	}

	/// <summary>
	/// A boss's skill warning only shows.
	/// </summary>
	public void ShowAlertMessage(string strMsgBox, string strAlertMsg)
	{
		// strAlertMsg is a key into the ShowStr table; the red overload keeps the line up 1.5
		// seconds.
		ShowMsgLine(sdConfDataMgr.Instance().GetShowStr(strAlertMsg), Color.red);
	}

	public GameObject fashionWnd;

	public int lastFashionUid;

	public int lastfashionPos;

	public ulong lastTipId;

	public GameObject guildCreate;

	public GameObject guildPartyDetail;

	public GameObject guildPartyHold;

	public GameObject scrolTextWnd;

	public List<string> m_lstScrollText = new List<string>();

	public eyeSyncPartyLobbyWnd m_SyncPartyLobbyWnd;

	public sdTeamInvitePanel teamInviteWnd;

	public sdMaskPanel maskPanel;

	public int m_nRoleTipPosZ;

	public int playerScore;

	private GameObject m_fullScreenUI;

	private GameObject m_guildMainWnd;

	private GameObject m_guildActWnd;

	private GameObject m_guildActivityIntroduce;

	private GameObject m_guildBossAwardMsgDlg;

	private GameObject m_guildParty;

	private GameObject m_levelPrepareWnd;

	private GameObject m_mysteryShopOpen;

	private GameObject m_openTreasureWnd;

	private GameObject m_ptWnd;

	private GameObject m_pveLoadProgressWnd;

	private GameObject m_roleTipWnd;

	private GameObject m_scorePanel;

	private GameObject m_sourcePanel;

	private GameObject m_sweepWnd;

	private GameObject m_teamResultWnd;

	private GameObject m_tipWnd;

	private GameObject m_worldHeroRewards;

	public GameObject guildViewWnd
	{
		get
		{
			// Not a stored field: each read asks UIMgr, so the value is null while the guild UI is
			// not loaded.
			CBaseUI wnd = UIMgr.Get(eUI.GUILD);
			return (wnd != null) ? wnd.gameObject : null;
		}
	}

	public static void SwitchScene(int iSceneTemplateID, int iSceneID)
	{
		// Only sends the request to the server; unlike SwitchSceneOnlyClient, nothing on the
		// client changes here.
		CliProto.GSPKG_SWITCHSCENE_REQ msg = new CliProto.GSPKG_SWITCHSCENE_REQ();
		msg.m_SceneTemplateID = (uint)iSceneTemplateID;
		msg.m_SceneID = (uint)iSceneID;
		SDNetGlobal.SendMessage(msg);
	}

	public static void SwitchSceneOnlyClient(string strBundlePath, string strLevelName)
	{
		Singleton<eyeLevelMgr>.Instance.SwitchSceneOnlyClient(strBundlePath, strLevelName);
	}

	public void TuiTu_To_WorldMap()
	{
		JumpToWorldMap();
	}

	public void VibrateWin(long lTime)
	{
		EyeSDK.Vibrate();
	}

	public void StartBossTime()
	{
		fightTime = 0f;
	}

	public void ShowFullScreenUI(bool bShow)
	{
		ShowWnd(ref m_fullScreenUI, "UI/UIPrefab/$Common/FullScreenUI.prefab", bShow);
	}

	public void ShowFashionWndForGacha()
	{
		ShowFashionWnd(true, true);
	}

	public void ShowFriPetAvatar(ulong tid)
	{
		Singleton<sdUIPetControl>.Instance.ActivePetBigTipPnl(null, (uint)tid, 0, 1, 0);
	}

	public void ShowRoleWnd(bool bShowRole = true)
	{
		// Stored for ShowRoleProperty, which shows the properties only while this is true.
		isShowRole = bShowRole;
		ShowRoleWnd(eRoleWndType.NONE);
	}

	public void ShowRoleWndGem()
	{
		ShowRoleWnd(eRoleWndType.GEM);
	}

	public void ShowRoleWndItemUp(bool bEnhanceUp = true)
	{
		isEnhanceUp = bEnhanceUp;
		ShowRoleWnd(eRoleWndType.ENHANCE_ITEM);
	}

	private void ShowRoleWnd(eRoleWndType type)
	{
		ResLoadParams param = new ResLoadParams();
		// The tab to open reaches the character window in userdata0.
		param.userdata0 = type;
		UIMgr.Show(eUI.CHARACTER, param);
	}

	public void ShowItemUpWnd(bool bShow, ItemUpPanel panel)
	{
		if (!bShow)
		{
			UIMgr.Hide(eUI.CHARACTER);
			return;
		}
		// GemSet and GemMerge open the gem tab; any other panel opens the enhance tab, with
		// isEnhanceUp true only for ItemUp.
		if (panel == ItemUpPanel.GemSet || panel == ItemUpPanel.GemMerge)
		{
			ShowRoleWndGem();
		}
		else
		{
			ShowRoleWndItemUp(panel == ItemUpPanel.ItemUp);
		}
	}

	public void ShowRoleProperty()
	{
		sdRoleWnd roleWnd = GetRoleWndComponent();
		if (roleWnd != null && isShowRole)
		{
			roleWnd.ShowProperty();
		}
	}

	public void ShowUpPanel(ulong id)
	{
		sdRoleWnd roleWnd = GetRoleWndComponent();
		if (roleWnd != null)
		{
			roleWnd.ShowUpPanelById(id);
		}
	}

	public void ShowScorePanel(int iOldScore, int iNewScore)
	{
		if (!ShowWnd(ref m_scorePanel, "UI/UIPrefab/$Common/ScorePanel.prefab", true))
		{
			return;
		}
		sdScoreShow score = m_scorePanel.GetComponentInChildren<sdScoreShow>();
		if (score != null)
		{
			// The score goes from 1200 to 1350, so ShowScore gets 1350 and 150.
			score.ShowScore(iNewScore, iNewScore - iOldScore);
		}
		// The panel hides itself 2 seconds after the last call; each call restarts that delay.
		CancelInvoke("HideScorePanel");
		Invoke("HideScorePanel", 2f);
	}

	private void HideScorePanel()
	{
		ShowWnd(ref m_scorePanel, null, false);
	}

	private void ShowUI(eUI type, bool bShow)
	{
		if (bShow)
		{
			UIMgr.Show(type);
		}
		else
		{
			UIMgr.Hide(type);
		}
	}

	public void ShowSkillWnd()
	{
		UIMgr.Show(eUI.SKILL);
	}

	/// <summary>
	/// The pet gacha window opens on the first pet draw of the list.
	/// </summary>
	public void ShowPetShop()
	{
		ResLoadParams param = new ResLoadParams();
		List<HeaderProto.SGatchaInfo> list = Singleton<sdMallManager>.Instance.m_gachaSoldierList;
		// With no pet draw listed, ID 0 is passed.
		param.userdata2 = list.Count > 0 ? list[0].m_ID : 0;
		UIMgr.Show(eUI.GACHA_PET, param);
	}

	public void ShowPVPMain(bool bShow = true)
	{
		ShowUI(eUI.PVP_MAIN, bShow);
	}

	public void ShowWorldHero(bool bShow)
	{
		ShowUI(eUI.PVP_HERO, bShow);
	}

	public void ShowWorldHeroRewards(bool bShow)
	{
		if (ShowWnd(ref m_worldHeroRewards, "UI/UIPrefab/$Home2/WorldHeroRewards.prefab", bShow))
		{
			m_worldHeroRewards.GetComponent<sdWorldHeroRewards>().Refresh();
		}
	}

	public void ShowTeamCopyWnd(eUI_PARTYDUNGEON_PANELINDEX index)
	{
		panelIndexPartyDungeon = (int)index;
		UIMgr.Show(eUI.PARTY_DUNGEON);
	}

	public void Show_SyncPartyLobby_Wnd()
	{
		// The panel's object is copied into a local so ShowWnd can load it by ref; the component
		// is read back into the field afterwards. ShowTeamInviteWnd and ShowMask follow the same
		// steps.
		GameObject wnd = (m_SyncPartyLobbyWnd != null) ? m_SyncPartyLobbyWnd.gameObject : null;
		if (!ShowWnd(ref wnd, "UI/UIPrefab/$Home2/SyncPartyLobbyWnd.prefab", true))
		{
			return;
		}
		m_SyncPartyLobbyWnd = wnd.GetComponent<eyeSyncPartyLobbyWnd>();
		// The party dungeon window is hidden only while UIMgr still lists it.
		if (UIMgr.Is_in_ui_list(GetTeamCopyWnd()))
		{
			UIMgr.Hide(eUI.PARTY_DUNGEON);
		}
		m_SyncPartyLobbyWnd.Show();
		m_SyncPartyLobbyWnd.Refresh();
	}

	public void ShowTeamInviteWnd()
	{
		GameObject wnd = (teamInviteWnd != null) ? teamInviteWnd.gameObject : null;
		if (ShowWnd(ref wnd, "UI/UIPrefab/$Home2/TeamInviteWnd.prefab", true))
		{
			teamInviteWnd = wnd.GetComponent<sdTeamInvitePanel>();
			teamInviteWnd.ShowWnd();
		}
	}

	public void ShowTeamResult(TeamResultType type)
	{
		if (ShowWnd(ref m_teamResultWnd, "UI/UIPrefab/$Home2/TeamResultWnd.prefab", true))
		{
			m_teamResultWnd.GetComponent<sdTeamResultWnd>().ShowWnd(type);
		}
	}

	public void Show_observer_panel_on_FightUI(bool bShow)
	{
		if (m_fightUi == null)
		{
			return;
		}
		Observer_Icon[] icons = m_fightUi.GetComponentsInChildren<Observer_Icon>(true);
		for (int i = 0; i < icons.Length; i++)
		{
			icons[i].gameObject.SetActive(bShow);
		}
	}

	public void Show_relive_effect()
	{
		sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
		if (mainChar == null)
		{
			return;
		}
		ResLoadParams param = new ResLoadParams();
		param.userdata0 = mainChar;
		Singleton<sdResourceMgr>.Instance.LoadResource("Effect/MainChar/$Buff/Fx_fuhuo_001.prefab", OnLoadReliveEffect, param);
	}

	private void OnLoadReliveEffect(ResLoadParams param, Object obj)
	{
		sdMainChar mainChar = param.userdata0 as sdMainChar;
		// The hero travels in the load params. If it was destroyed before the load finished, it
		// compares equal to null and no effect is made.
		if (obj == null || mainChar == null)
		{
			return;
		}
		GameObject effect = Object.Instantiate(obj) as GameObject;
		effect.transform.parent = mainChar.transform;
		effect.transform.localPosition = Vector3.zero;
		// The effect follows the hero as its child and is destroyed after 2 seconds.
		Object.Destroy(effect, 2f);
	}

	/// <summary>
	/// The party's load, one line a member, while some are still loading.
	/// </summary>
	public void ShowPveLoadProgressWnd(ulong[] ids)
	{
		// When every member passes IsTeamerLoadFromServer the window is not shown at all; an empty
		// array counts as all loaded.
		if (System.Array.TrueForAll(ids, Singleton<sdTeamMgr>.Instance.IsTeamerLoadFromServer))
		{
			return;
		}
		if (ShowWnd(ref m_pveLoadProgressWnd, "UI/UIPrefab/$FightUI/PveLoadProgressWnd.prefab", true))
		{
			m_pveLoadProgressWnd.GetComponent<eyePveProgressWnd>().Init(ids);
		}
	}

	/// <summary>
	/// The battle result window with the buttons SetJiesuanInfo gave it (each with its name from
	/// the ShowStr table; after a win with reward cards they come once the cards have been turned). Panel 1
	/// shows a win's money, stars, the hero's experience and the cards of the chest message; a
	/// loss shows what the player could improve instead.
	/// </summary>
	public void ShowJiesuanWnd(int iPanel)
	{
		if (!ShowWnd(ref m_jiesuanWnd, "UI/UIPrefab/$FightUI/JiesuanWnd.prefab", true))
		{
			return;
		}
		bool bFail = m_jiesuanType == ResultType.Fail;
		// Reward cards count only after a win, and while any exist every button stays hidden here.
		bool bCards = !bFail && m_jiesuanMsg != null && m_jiesuanMsg.m_GetCount + m_jiesuanMsg.m_TempCount > 0;
		jiesuanButton[] buttons = m_jiesuanWnd.GetComponentsInChildren<jiesuanButton>(true);
		for (int i = 0; i < buttons.Length; i++)
		{
			int index = int.Parse(buttons[i].name.Substring("Btn".Length)) - 1;
			buttons[i].transform.FindChild("LB_name").GetComponent<UILabel>().text = m_jiesuanBtnName[index] == null ? string.Empty : sdConfDataMgr.Instance().GetShowStr(m_jiesuanBtnName[index]);
			UIButton button = buttons[i].GetComponent<UIButton>();
			// Each button's label, click list and visibility are rebuilt from its slot, so events
			// from an earlier result do not remain.
			button.onClick.Clear();
			if (m_jiesuanBtnEvent[index] != null)
			{
				button.onClick.Add(m_jiesuanBtnEvent[index]);
			}
			buttons[i].gameObject.SetActive(!bCards && m_jiesuanBtnName[index] != null);
		}
		sdFailGuidePanel[] fails = m_jiesuanWnd.GetComponentsInChildren<sdFailGuidePanel>(true);
		if (fails.Length > 0)
		{
			fails[0].gameObject.SetActive(bFail);
			if (bFail)
			{
				fails[0].Refresh();
			}
		}
		sdJiesuanWnd_secPanel[] panels = m_jiesuanWnd.GetComponentsInChildren<sdJiesuanWnd_secPanel>(true);
		// The win details are filled only for panel 1, with a chest message and an
		// sdJiesuanWnd_secPanel present.
		if (iPanel == 1 && panels.Length > 0 && m_jiesuanMsg != null && !bFail)
		{
			m_jiesuanWnd.transform.FindChild("LB_money").GetComponent<UILabel>().text = m_jiesuanMsg.m_Money.ToString();
			m_jiesuanWnd.transform.FindChild("LB_star").GetComponent<UILabel>().text = m_jiesuanMsg.m_CurGetStar.ToString();
			sdjiesuanIcon role = m_jiesuanWnd.GetComponentsInChildren<sdjiesuanIcon>(true)[0];
			sdPlayerProperty prop = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp;
			bool bLevelUp = false;
			// Order matters: the gained experience is set, then the hero's current level and
			// experience, and only then does ChangeLevel apply the gain.
			role.SetRole((int)m_jiesuanMsg.m_Experience, 0);
			role.SetLevel(prop.Level, (int)prop.Experience);
			role.ChangeLevel((int)m_jiesuanMsg.m_Experience, ref bLevelUp);
			panels[0].DoActivate();
			panels[0].SetInfo(m_jiesuanMsg);
		}
	}

	public void ShowLevelPrepare(int iLevelID)
	{
		// A level ID is split by its digits: 2031 gives difficulty 1 (last digit), campaign 2 (ID
		// / 1000) and level button index 2 (203 % 100 - 1).
		iCampaignDifficulty = iLevelID % 10;
		sdTown.ThisComponent().ShowWorldmap();
		LevelWnd levelWnd = UIMgr.Get(eUI.WORLDMAP).transform.FindChild("LevelChoose").GetComponent<LevelWnd>();
		levelWnd.ShowCampaign(iLevelID / 1000);
		levelWnd.m_LevelBtns[iLevelID / 10 % 100 - 1].ShowLevelPrepare();
		// Nothing is loaded here: the field points at the level window's own prepare panel, so
		// HideLevelPrepare can hide it.
		m_levelPrepareWnd = levelWnd.m_LevelPrepare.gameObject;
	}

	public void ShowSweepWnd()
	{
		ShowWnd(ref m_sweepWnd, "UI/UIPrefab/$Home/SweepWnd.prefab", true);
	}

	/// <summary>
	/// The sweep window, once it has been shown.
	/// </summary>
	public GameObject GetSweepWnd()
	{
		return m_sweepWnd;
	}

	public void ShowPTWnd(bool bShow, eActivityType type = eActivityType.eAT_PT)
	{
		if (bShow)
		{
			// The activity type is set only when showing, before ShowWnd loads or reveals the
			// window.
			Singleton<sdPTManager>.Instance.m_eATType = type;
		}
		ShowWnd(ref m_ptWnd, "UI/UIPrefab/ActGame/$ActPrefab/PTWnd.prefab", bShow);
	}

	public void ShowSourcePanel(int iItemID)
	{
		if (ShowWnd(ref m_sourcePanel, "UI/UIPrefab/$Home/SourcePanel.prefab", true))
		{
			m_sourcePanel.GetComponent<sdSourcePanel>().ShowItemSource(iItemID);
		}
	}

	public void ShowOpenTreasureWnd(bool bShow, ulong treasureID)
	{
		if (ShowWnd(ref m_openTreasureWnd, "UI/UIPrefab/$Home/OpenTreasureWnd.prefab", bShow))
		{
			m_openTreasureWnd.GetComponent<sdOpenTreasureWnd>().Init(treasureID);
		}
	}

	public void ShowItemSelectWnd(SelectType type, EventDelegate onSelect)
	{
		m_selectType = type;
		m_selectCallback = onSelect;
		// The selection starts empty each time the window opens.
		m_selectList.Clear();
		UIMgr.Show(eUI.JEWEL_EQUIP_POPUP);
	}

	public void ShowMysteryShop(bool bShow)
	{
		ShowUI(eUI.STORE, bShow);
	}

	public void ShowMysteryShopOpen(bool bShow)
	{
		if (ShowWnd(ref m_mysteryShopOpen, "UI/UIPrefab/$Home2/MysteryShopOpen.prefab", bShow))
		{
			m_mysteryShopOpen.GetComponent<sdMysteryShopOpen>().Begin();
		}
	}

	public void ShowReChargeOkCanel()
	{
		// Confirming calls ReCharge, which opens the charge window.
		ShowOkCancelMsg(sdConfDataMgr.Instance().GetShowStr("ReChargeConfirm"), ReCharge);
	}

	public void ShowTownInteraction(bool bShow, List<charInfo> lstChar, int iFrom = 0)
	{
		if (ShowWnd(ref townInteraction, "UI/UIPrefab/$TownUI/TownInteraction.prefab", bShow))
		{
			townInteraction.GetComponent<sdTownInteraction>().ShowCharacter(lstChar);
		}
	}

	public void ShowRoleTipWnd(sdFriend friendTip, bool bShow, HeaderProto.ERankType type)
	{
		if (ShowWnd(ref m_roleTipWnd, "UI/UIPrefab/$Home3/RoleTipWnd.prefab", bShow))
		{
			m_roleTipWnd.GetComponent<sdRoleTipWnd>().ShowRoleTip(friendTip);
			Vector3 pos = m_roleTipWnd.transform.localPosition;
			// z is taken from m_nRoleTipPosZ on every show.
			pos.z = m_nRoleTipPosZ;
			m_roleTipWnd.transform.localPosition = pos;
		}
	}

	public void ShowScrollTextWnd(bool bShow)
	{
		if (ShowWnd(ref scrolTextWnd, "UI/UIPrefab/$Common/ScrollTextWnd.prefab", bShow))
		{
			scrolTextWnd.GetComponent<sdScrollTextWnd>().SetStop(false);
		}
	}

	public void ShowPowerUpWnd()
	{
		if (ShowWnd(ref powerUpWnd, "UI/UIPrefab/$Home/PowerUpWnd.prefab", true))
		{
			powerUpWnd.GetComponent<sdFailGuidePanel>().Refresh();
		}
	}

	public void ShowTip(TipType type, ulong id, int iTemplateID)
	{
		ShowTip(type, id, false, false, PanelType.Panel_None, iTemplateID);
	}

	public void ShowTip(TipType type, ulong id, bool bCompare = false, bool bShowBtn = false, PanelType panelType = PanelType.Panel_None, int iTemplateID = 0, bool bShowGetBtn = true)
	{
		// Recorded before loading, even if the tip window then fails to load.
		lastTipId = id;
		if (ShowWnd(ref m_tipWnd, "UI/UIPrefab/$Home/TipWnd.prefab", true))
		{
			m_tipWnd.GetComponent<sdTipWnd>().ShowTip(type, id, bShowBtn, iTemplateID, bShowGetBtn);
		}
	}

	public void ShowGuildMainWnd(bool bShow, bool bFadeIn = false)
	{
		// The fade plays only when the window is shown with bFadeIn.
		if (ShowWnd(ref m_guildMainWnd, "UI/UIPrefab/$Guild/GuildMainWnd.prefab", bShow) && bFadeIn)
		{
			WndAni.ShowWndAni(m_guildMainWnd, false, "w_black");
		}
	}

	public void ShowGuildCreateWnd(bool bShow = true)
	{
		ShowWnd(ref guildCreate, "UI/UIPrefab/$Guild/GuildCreate.prefab", bShow);
	}

	public void ShowGuildRoomWnd(bool bShow)
	{
		ShowUI(eUI.GUILD_ROOM, bShow);
	}

	public void ShowGuildPrayWnd(bool bShow)
	{
		ShowUI(eUI.GUILD_PRAY, bShow);
	}

	public void ShowGuildActWnd(bool bShow)
	{
		ShowWnd(ref m_guildActWnd, "UI/UIPrefab/$Guild/GuildAct.prefab", bShow);
	}

	public void ShowGuildActivityIntroduce(bool bShow, int nType)
	{
		if (ShowWnd(ref m_guildActivityIntroduce, "UI/UIPrefab/$Guild/GuildActivityIntroduce.prefab", bShow))
		{
			m_guildActivityIntroduce.GetComponent<sdGuildActivityIntroduce>().RefreshItem(nType);
		}
	}

	public void ShowGuildParty(bool bShow)
	{
		ShowWnd(ref m_guildParty, "UI/UIPrefab/$Guild/GuildParty.prefab", bShow);
	}

	public void ShowGuildPartyHoldWnd(bool bShow)
	{
		if (ShowWnd(ref guildPartyHold, "UI/UIPrefab/$Guild/GuildPartyHoldWnd.prefab", bShow))
		{
			guildPartyHold.GetComponent<sdGuildPartyHoldWnd>().Refresh();
		}
	}

	public void ShowGuildPartyDetail(bool bShow, int iPartyUid = 0, bool bFadeIn = false)
	{
		if (ShowWnd(ref guildPartyDetail, "UI/UIPrefab/$Guild/GuildPartyDetail.prefab", bShow))
		{
			sdGuildPartyDetail detail = guildPartyDetail.GetComponent<sdGuildPartyDetail>();
			detail.OnOpen(bFadeIn);
			detail.ShowAddSauce(iPartyUid);
		}
	}

	public void ShowGuildBossAwardMsgDlg(bool bShow, string strMsg)
	{
		if (ShowWnd(ref m_guildBossAwardMsgDlg, "UI/UIPrefab/$FightUI/AwardMsgDlg.prefab", bShow))
		{
			// Inactive children are included; the first dialog is activated before its message is
			// set.
			sdAwardMsgDlg[] dlgs = m_guildBossAwardMsgDlg.GetComponentsInChildren<sdAwardMsgDlg>(true);
			if (dlgs.Length > 0)
			{
				dlgs[0].gameObject.SetActive(true);
				dlgs[0].ActiveGuildBossMsgDlg(strMsg);
			}
		}
	}

	public void ShowMask(sdMaskPanel.SHOW_SHAPE shape, GameObject target)
	{
		GameObject wnd = (maskPanel != null) ? maskPanel.gameObject : null;
		if (ShowWnd(ref wnd, "UI/UIPrefab/$Common/MaskPanel.prefab", true))
		{
			// The field is refreshed from the object ShowWnd returns, so a mask loaded here is
			// kept for HideMask.
			maskPanel = wnd.GetComponent<sdMaskPanel>();
			maskPanel.Show(shape, target);
		}
	}
}
