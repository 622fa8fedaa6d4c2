/*
 * Drives the town scene's HUD: a component registered as a static instance sets up quest panels
 * and action buttons, restores whatever screen a failed run asked for, and switches between the
 * main city view and the world map. Start runs a fixed sequence of UI setup, camera tweens,
 * character refresh and one-shot popups, each gated by flags held in other managers. Update does
 * nothing while UIMgr's UI list is non-empty; otherwise it runs per-frame quest, button and
 * red-point checks, and a once-per-second pass for mission, power-up and award-center markers. A
 * two-step cloud tween sequence covers the world map camera move.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class sdTown : MonoBehaviour
{
	/// <summary>
	/// Settings key checked and written by CheckReviewPopup; once it holds "1" the review prompt is
	/// never offered again.
	/// </summary>
	private const string REVIEW_FLAG = "dsg_review";

	/// <summary>
	/// Seconds of real time between activity-info requests in UpdateActRedPoint.
	/// </summary>
	private const float ActivityRefreshDuration = 60f;

	public BenefitWnd m_BenefitWnd;

	public GameObject m_MainCity;

	public GameObject m_MainMenu;

	public GameObject m_WorldMap;

	public GameObject[] YunEffect;

	public GameObject jobIcon;

	public GameObject PlayerHeadIcon;

	public UITexture HeadIcon;

	public UILabel ExpNum;

	public UISprite ExpBar;

	public GameObject dragPanel;

	public GameObject failPanel;

	public GameObject powerUp;

	public GameObject[] Btn_ActIcon;

	public GameObject Menu_Redpoint;

	public GameObject mainTaskEffect;

	public GameObject m_AllQuestEffect;

	/// <summary>
	/// Accumulates frame time; UpdateQuestEffect rescans m_QuestList when it passes one second,
	/// then resets it to zero.
	/// </summary>
	private float m_fAllQuestEffectTime;

	/// <summary>
	/// Countdown for the main-task effect blink; it starts at zero, so the effect is toggled on the
	/// first frame it is checked.
	/// </summary>
	private float m_fMainTaskEffectTime;

	public List<GameObject> m_QuestList = new List<GameObject>();

	public GameObject questPanelBranch;

	public GameObject questPanelBreakout;

	public GameObject questPanelGm;

	private UIUsePosControl uiPosControl_Quest;

	public GameObject[] actionBtns;

	private UIUsePosControl uiPosControl_ActionBtn;

	private GameObject m_SeasonEventEntrance;

	private HeaderProto.ESeasonEventType m_SE_Type = HeaderProto.ESeasonEventType.ESeasonEventType_Stage;

	public GameObject m_objSecretShop;

	public GameObject m_objNormalShop;

	public GameObject m_objGacha;

	public GameObject m_objBtnMail_redPoint;

	public GameObject m_objBtnAwardCenter_redPoint;

	public GameObject m_objNormalShop_NewSprite;

	private float LastExp = -1f;

	private float _lastTime;

	public GameObject m_objHeroInfo;

	public static bool m_isCloseSpecailPartyDungeon;

	/// <summary>
	/// Server hour seen on the previous UpdateActRedPoint call; starting at 3 means a first call
	/// made during hour 4 also counts as the 3-to-4 rollover.
	/// </summary>
	private int lastServerHour = 3;

	/// <summary>
	/// Starts one full refresh period in the past, so the first UpdateActRedPoint call always sends
	/// a request: realtimeSinceStartup 0.5 minus -60 gives 60.5, which is at least 60.
	/// </summary>
	private float lastActivityRefreshTime = (0f - ActivityRefreshDuration);

	/// <summary>
	/// Cloud effect phase: 1 after ShowYunEffect starts the forward tweens, 2 after onFinished has
	/// started the reverse tweens.
	/// </summary>
	private int mYunEffectStep;

	public bool mCheckSystemLock = true;

	/// <summary>
	/// Cleared by ShowMaincity; nothing else in this class assigns it.
	/// </summary>
	public bool bWorldmapMode;

	private static sdTown s_this;

	/// <summary>
	/// Returns the instance set in Awake and cleared in OnDestroy; when it is null it logs an error
	/// and still returns null, so callers must check.
	/// </summary>
	public static sdTown ThisComponent()
	{
		if (s_this == null)
		{
			UnityEngine.Debug.LogError("## >> [sdTown] Component-Instance is NULL");
		}
		return s_this;
	}

	private void Awake()
	{
		// Assigned first so ThisComponent works for any code the following refresh calls reach.
		s_this = this;
		Singleton<sdUICharacter>.Instance.isInit = false;
		Singleton<MissionPanel>.Instance.Refresh();
		Singleton<sdGuideMgr>.Instance.Recovery_Guide();
		Singleton<BranchMissionPanel>.Instance.Refresh();
		Singleton<BreakoutMissionPanel>.Instance.Refresh();
		Singleton<GmMissionPanel>.Instance.Refresh();
		sdBigMemory.Init();
		// When the guide manager reports a runnable guide, the world-map path is told not to open
		// the map; Start repeats this check.
		if (Singleton<sdGuideMgr>.Instance.HasCanRun())
		{
			sdWorldMapPath.gotoWorldmap = false;
		}
		// The three optional quest panels and every action button are handed to separate
		// UIUsePosControl instances, which Update ticks each frame while no listed UI is open.
		uiPosControl_Quest = new UIUsePosControl();
		uiPosControl_Quest.AddGameObject(questPanelBranch);
		uiPosControl_Quest.AddGameObject(questPanelBreakout);
		uiPosControl_Quest.AddGameObject(questPanelGm);
		uiPosControl_ActionBtn = new UIUsePosControl();
		for (int i = 0; i < actionBtns.Length; i++)
		{
			uiPosControl_ActionBtn.AddGameObject(actionBtns[i]);
		}
	}

	public void Start()
	{
		Singleton<sdUICharacter>.Instance.ShowTownTopUI();
		if ((bool)sdGameLevel.instance.mainCamera)
		{
			sdGameLevel.instance.mainCamera.EndFeverMode();
		}
		sdLevelInfo.SetCurLevelId(0);
		Refresh_BenefitWnd();
		GameObject teamButton = GameObject.Find("Btn_Team");
		if (teamButton != null)
		{
			Transform teamButtonTransform = teamButton.transform;
			if (teamButtonTransform != null)
			{
				Transform teamSprite = teamButtonTransform.FindChild("Sprite");
				teamSprite.localPosition = new Vector3(5000f, 0f, 0f);
			}
		}
		// The PVP-win bubble is a one-shot reservation: it is sent once and the flag is cleared so
		// a later town entry does not repeat it.
		if (Singleton<ChatBubbleMgr>.Instance.Reserved_pvp_won)
		{
			Singleton<ChatBubbleMgr>.Instance.Send_bubble(BubbleData.eType.pvp_won, -1, false);
			Singleton<ChatBubbleMgr>.Instance.Reserved_pvp_won = false;
		}
		if (Singleton<sdUICharacter>.Instance != null)
		{
			Singleton<sdUICharacter>.Instance.isReady = true;
			Singleton<sdUICharacter>.Instance.JumpOver();
		}
		if (Singleton<sdGuideMgr>.Instance.HasCanRun())
		{
			sdUILoading.ActiveSmallLoadingUI(true);
			sdWorldMapPath.gotoWorldmap = false;
		}
		// Must run after JumpOver and before ShowMaincity, so the window chosen from the last
		// failure is opened on top of the town UI.
		ShowUISpecified();
		Singleton<sdUICharacter>.Instance.fightFail = false;
		// Subscribes to the mystery shop's open event so the shop lock sprite is refreshed
		// whenever the shop opens.
		Singleton<sdMysteryShopMgr>.Instance.mysteryshopopen += OpenSecretShop;
		ShowTownChatWnd();
		UISprite component = PlayerHeadIcon.GetComponent<UISprite>();
		sdConfDataMgr.Instance().SetHeadPic(Singleton<sdGlobalDatabase>.Instance.mainChar.Gender, Singleton<sdGlobalDatabase>.Instance.mainChar.HairStyle, Singleton<sdGlobalDatabase>.Instance.mainChar.SkinColor, component);
		// ShowMaincity ends by unlocking the activity buttons, but the ShowMaincityCameraEffect
		// call right after locks them again, so Start finishes with eyeActBtnMgr locked.
		ShowMaincity();
		ShowMaincityCameraEffect();
		Singleton<sdGlobalDatabase>.Instance.mainChar.RefreshProp();
		// ShowMap is a one-shot request: it is cleared before the adventure screen and level
		// preparation for iCurrentLevelID are opened.
		if (Singleton<sdGlobalDatabase>.Instance.ShowMap)
		{
			Singleton<sdGlobalDatabase>.Instance.ShowMap = false;
			UIMgr.Show(eUI.TOWN_ADVENTURE);
			Singleton<sdUICharacter>.Instance.ShowLevelPrepare(Singleton<sdUICharacter>.Instance.iCurrentLevelID);
			Singleton<TownRaidBossManager>.Instance.DirectShifting = true;
		}
		UpdateJobIcon();
		UpdateHeadPortrait();
		Singleton<eyeActBtnMgr>.Instance.Initialize(Btn_ActIcon);
		Singleton<sdGlobalDatabase>.Instance.mainChar.RefreshAvatar();
		if (Singleton<EverydayAwardWnd>.Instance.IsThereReward())
		{
			Singleton<EverydayAwardWnd>.Instance.OpenEverydayAwardTown();
		}
		// The guest-login warning needs the forced guide to be finished, an SDK login that is a
		// guest login, and the process-wide flag still unset; setting the flag limits it to one
		// showing per run.
		if (Singleton<sdGuideMgr>.Instance.IsForceGuideFinish())
		{
			bool isSdkLogin = EyeSDK.IsLogined();
			bool isGuestLogin = EyeSDK.IsLoginedWithGuest();
			UnityEngine.Debug.Log("OnEnterTown and SDK login =" + isSdkLogin + " / isGuestLogin = " + isGuestLogin + "/ is_first =" + EyeGlobal.m_is_popup_guest_warning);
			if (isSdkLogin && isGuestLogin && !EyeGlobal.m_is_popup_guest_warning)
			{
				EyeGlobal.m_is_popup_guest_warning = true;
				Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(EyeLocale.GetLocalText("6614"), On_move_to_cs_menu);
			}
		}
	}

	public static void On_move_to_cs_menu()
	{
		UIMgr.Show(eUI.CS_MENU);
	}

	/// <summary>
	/// Reads the failure choice left by a failed run, opens the matching window and resets failType
	/// to None. DirectShifting is set true before the switch and set back to false only by the
	/// default branch, so any recognized choice leaves it true.
	/// </summary>
	private void ShowUISpecified()
	{
		Singleton<TownRaidBossManager>.Instance.DirectShifting = true;
		switch (Singleton<sdUICharacter>.Instance.failType)
		{
		case FailChooseType.ItemMake:
		{
			ResLoadParams enhanceItemParams = new ResLoadParams();
			enhanceItemParams.userdata0 = eRoleWndType.ENHANCE_ITEM;
			UIMgr.Show(eUI.CHARACTER, enhanceItemParams);
			break;
		}
		case FailChooseType.ItemUp:
			Singleton<sdUICharacter>.Instance.ShowRoleWndItemUp();
			break;
		case FailChooseType.Skill:
			Singleton<sdUICharacter>.Instance.ShowSkillWnd();
			break;
		case FailChooseType.Pet:
			UIMgr.Show(eUI.PET_GROW);
			break;
		case FailChooseType.DAILY_DUNGEON:
			UIMgr.Show(eUI.TOWN_ADVENTURE);
			Singleton<sdUICharacter>.Instance.ShowDailyDungeonUI();
			break;
		case FailChooseType.PVP_MAIN:
			UIMgr.Show(eUI.TOWN_ADVENTURE);
			UIMgr.Show(eUI.PVP_CENTER);
			Singleton<sdUICharacter>.Instance.ShowPVPMain();
			if (Singleton<sdPVPManager>.Instance.m_bRequestMatch)
			{
				sdPVPMsg.Send_CSID_GET_PVP_MATCH_REQ();
				Singleton<sdPVPManager>.Instance.m_bRequestMatch = false;
			}
			sdPVPMsg.Send_CSID_SELF_PVP_PRO_REQ();
			break;
		case FailChooseType.PVP_HERO:
			UIMgr.Show(eUI.TOWN_ADVENTURE);
			UIMgr.Show(eUI.PVP_CENTER);
			// The hero menu is opened by a coroutine one second after the PVP center is shown.
			StartCoroutine("Show_HeroMenu_after_Some_Sec");
			break;
		case FailChooseType.PVP_DEATH:
			UIMgr.Show(eUI.TOWN_ADVENTURE);
			UIMgr.Show(eUI.PVP_CENTER);
			Singleton<ChaosEnterPanel>.Instance.OpenPanel();
			break;
		case FailChooseType.PVP_DEMON:
			UIMgr.Show(eUI.TOWN_ADVENTURE);
			UIMgr.Show(eUI.PVP_CENTER);
			Singleton<sdUIFmTowerControl>.Instance.ActiveFmTowerWnd();
			break;
		case FailChooseType.RAID:
			Singleton<sdActGameControl>.Instance.ActiveWorldBossWnd();
			break;
		case FailChooseType.PARTY_DUNGEON:
			UIMgr.Show(eUI.TOWN_ADVENTURE);
			Singleton<sdUICharacter>.Instance.ShowTeamCopyWnd(eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTMODE);
			break;
		case FailChooseType.PARTY_DUNGEON_UNSYNC:
			UIMgr.Show(eUI.TOWN_ADVENTURE);
			Singleton<sdUICharacter>.Instance.ShowTeamCopyWnd(eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTMODE);
			// Only the unsynced variant selects a different tab; when the team copy window is
			// missing the method returns before the reset at the end.
			if (Singleton<sdUICharacter>.Instance.GetTeamCopyWnd() == null)
			{
				return;
			}
			Singleton<sdUICharacter>.Instance.GetTeamCopyWnd().SetUnsyncTabMenu();
			break;
		default:
			Singleton<TownRaidBossManager>.Instance.DirectShifting = false;
			break;
		}
		Singleton<sdUICharacter>.Instance.failType = FailChooseType.None;
	}

	private IEnumerator Show_HeroMenu_after_Some_Sec()
	{
		yield return new WaitForSeconds(1f);
		UIMgr.Show(eUI.PVP_HERO);
	}

	/// <summary>
	/// Runs each time the town object becomes active, including before Start on the first
	/// activation, so the head picture and system locks are refreshed on every return to town.
	/// </summary>
	private void OnEnable()
	{
		Singleton<ActivityOnline>.Instance.CheckRedPoint();
		OpenSecretShop();
		UISprite component = PlayerHeadIcon.GetComponent<UISprite>();
		sdConfDataMgr.Instance().SetHeadPic(Singleton<sdGlobalDatabase>.Instance.mainChar.Gender, Singleton<sdGlobalDatabase>.Instance.mainChar.HairStyle, Singleton<sdGlobalDatabase>.Instance.mainChar.SkinColor, component);
		Singleton<sdSystemMgr>.Instance.CheckSystemLock();
		Singleton<sdChatMgr>.Instance.OnReturnTownChat();
		Singleton<AwardCenterWnd>.Instance.CheckDirty();
		// Unlocks the activity buttons that OnDisable deactivates and locks.
		Singleton<eyeActBtnMgr>.Instance.m_isLock = false;
		EyeGlobal.IsTownActivated = true;
		Singleton<WarpPortalPanel>.Instance.Refresh();
		Singleton<NPCEvent>.Instance.Refresh();
	}

	/// <summary>
	/// Pairs with OnEnable: deactivates and locks the activity buttons and marks the town as
	/// inactive globally.
	/// </summary>
	private void OnDisable()
	{
		if (Singleton<eyeActBtnMgr>.Instance != null)
		{
			Singleton<eyeActBtnMgr>.Instance.DeactivateAll();
			Singleton<eyeActBtnMgr>.Instance.m_isLock = true;
		}
		EyeGlobal.IsTownActivated = false;
	}

	private void Update()
	{
		// Any UIMgr list entry pauses all of the per-frame work below, including the
		// once-per-second timer.
		if (UIMgr.Get_ListUI_Count() != 0)
		{
			return;
		}
		UpdateQuestEffect();
		SetBranchQuestVisible();
		SetBreakoutQuestVisible();
		SetGmQuestVisible();
		if (uiPosControl_Quest != null)
		{
			uiPosControl_Quest.Update();
		}
		if (uiPosControl_ActionBtn != null)
		{
			uiPosControl_ActionBtn.Update();
		}
		UpdateActRedPoint();
		Check_AllMenu_Redpoint();
		// The season event entrance is toggled only when its active state differs from what the
		// event manager reports for m_SE_Type.
		if (m_SeasonEventEntrance != null)
		{
			TimeSpan remainTimeSpan;
			bool isSeasonEventActive = Singleton<eyeSeasonEventMgr>.Instance.IsActiveSeasonEvent(m_SE_Type, out remainTimeSpan);
			if (m_SeasonEventEntrance.activeSelf != isSeasonEventActive)
			{
				m_SeasonEventEntrance.SetActive(isSeasonEventActive);
			}
		}
		// Once-per-second block, measured in scaled game time from _lastTime, which starts at
		// zero.
		if (Time.time - _lastTime >= 1f)
		{
			MissionNewCheck();
			_lastTime = Time.time;
			UpdatePowerUpIcon();
			bool m_dirt = Singleton<EverydayFoodsWnd>.Instance.m_dirt;
			// The award-center red point is on when any of these sources reports something
			// pending; ActivityOnline.CheckRedPoint is called here for its result as well as in
			// OnEnable.
			if (Singleton<MonthCardPanel>.Instance.m_dirt || Singleton<EverydayAwardWnd>.Instance.m_dirt || Singleton<MissionPanel2>.Instance._everydayMissionPass || Singleton<MissionPanel2>.Instance._normalMissionPass || Singleton<LevelAwardWnd>.Instance.m_dirt || Singleton<ActivityOnline>.Instance.CheckRedPoint() || Singleton<ExchangeCodeWnd>.Instance.m_dirt || m_dirt)
			{
				m_objBtnAwardCenter_redPoint.SetActive(true);
			}
			else
			{
				m_objBtnAwardCenter_redPoint.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Clears the readiness flag that Start set, releases the activity button manager and drops the
	/// static instance so ThisComponent reports null afterwards.
	/// </summary>
	private void OnDestroy()
	{
		if (Singleton<sdUICharacter>.Instance != null)
		{
			Singleton<sdUICharacter>.Instance.isReady = false;
		}
		if (Singleton<eyeActBtnMgr>.Instance != null)
		{
			Singleton<eyeActBtnMgr>.Instance.Release();
		}
		s_this = null;
	}

	public GameObject Get_Menu_Redpoint()
	{
		return Menu_Redpoint;
	}

	public void Refresh_BenefitWnd()
	{
		m_BenefitWnd.Show();
	}

	/// <summary>
	/// Does nothing unless a "$TownUi" object exists and m_MainCity is assigned. The lock sprite
	/// under the secret shop button is shown while the mystery shop manager reports the shop closed
	/// and hidden while it is open; the button is reached through the static instance.
	/// </summary>
	private void OpenSecretShop()
	{
		GameObject townUi = GameObject.Find("$TownUi");
		if (null != townUi && null != m_MainCity)
		{
			bool active = !Singleton<sdMysteryShopMgr>.Instance.IsOpen();
			Transform lockTransform = ThisComponent().m_objSecretShop.transform.FindChild("systemLock/sp_lock");
			lockTransform.gameObject.SetActive(active);
		}
	}

	/// <summary>
	/// Looks the button up by path on every call, and Update calls it every frame; the button shows
	/// only once a level exists, the main character exists and its level is at least
	/// m_SubTaskStartLevel.
	/// </summary>
	private void SetBranchQuestVisible()
	{
		GameObject branchQuestButton = m_MainCity.transform.FindChild("left/Slide_Quest/btn_branchquest").gameObject;
		if (sdGameLevel.instance != null && Singleton<sdGlobalDatabase>.Instance.mainChar != null && Singleton<sdGlobalDatabase>.Instance.mainChar.Level >= EyeGlobal.m_SubTaskStartLevel)
		{
			branchQuestButton.SetActive(true);
		}
		else
		{
			branchQuestButton.SetActive(false);
		}
	}

	private void SetBreakoutQuestVisible()
	{
		GameObject breakoutQuestButton = m_MainCity.transform.FindChild("left/Slide_Quest/btn_breakoutquest").gameObject;
		// Besides the level gate, the completed count must be below the maximum: with a maximum of
		// 5, 4 completions keep the button visible (4 >= 4) and 5 hide it.
		if (sdGameLevel.instance != null && Singleton<sdGlobalDatabase>.Instance.mainChar != null && Singleton<sdGlobalDatabase>.Instance.mainChar.Level >= EyeGlobal.m_RandomTaskStartLevel && EyeGlobal.m_RandomTaskMaxCount - 1 >= EyeGlobal.m_CompleteRandomTaskCount)
		{
			breakoutQuestButton.SetActive(true);
		}
		else
		{
			breakoutQuestButton.SetActive(false);
		}
	}

	private void SetGmQuestVisible()
	{
		GameObject gmQuestButton = m_MainCity.transform.FindChild("left/Slide_Quest/btn_gmquest").gameObject;
		// Shown only while the GM mission panel holds at least one mission info.
		if (sdGameLevel.instance != null && Singleton<sdGlobalDatabase>.Instance.mainChar != null && Singleton<GmMissionPanel>.Instance._missionInfos.Count > 0)
		{
			gmQuestButton.SetActive(true);
		}
		else
		{
			gmQuestButton.SetActive(false);
		}
	}

	private void UpdateJobIcon()
	{
		if (null != jobIcon.GetComponent<UISprite>() && null != Singleton<sdGlobalDatabase>.Instance && null != Singleton<sdGlobalDatabase>.Instance.mainChar)
		{
			// The sprite name is "job" followed by the job ID, so job 3 selects "job3".
			jobIcon.GetComponent<UISprite>().spriteName = "job" + Singleton<sdGlobalDatabase>.Instance.mainChar.Job;
		}
		EyeGlobal.ResetAccessory(Singleton<sdGlobalDatabase>.Instance.mainChar.gameObject);
		UnityEngine.Debug.Log("MainChar Job ID : " + Singleton<sdGlobalDatabase>.Instance.mainChar.Job);
		UnityEngine.Debug.Log("MainChar Job SpriteName : " + jobIcon.GetComponent<UISprite>().spriteName);
	}

	public void UpdateHeadPortrait()
	{
		// Uses the head camera's render texture as the portrait; any missing link in the chain
		// leaves the current texture in place.
		if (!(sdGameLevel.instance == null) && !(sdGameLevel.instance.headCamera == null) && !(sdGameLevel.instance.headCamera.targetTexture == null))
		{
			HeadIcon.mainTexture = sdGameLevel.instance.headCamera.targetTexture;
		}
	}

	public void ShowPowerUp()
	{
		Singleton<sdUICharacter>.Instance.ShowPowerUpWnd();
	}

	private void Check_AllMenu_Redpoint()
	{
	}

	/// <summary>
	/// Shows the power-up icon when the character is level 7 or higher and at least one improvement
	/// exists. Checks run in order with an early return on the first hit: equipment, then
	/// non-passive skills that can level up, then pets.
	/// </summary>
	private void UpdatePowerUpIcon()
	{
		if (Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.Level < 7)
		{
			powerUp.SetActive(false);
			return;
		}
		List<sdGameItem> allEquipItems = Singleton<sdGameItemMgr>.Instance.GetAllEquipItems();
		int count = allEquipItems.Count;
		for (int i = 0; i < count; i++)
		{
			sdGameItem equipItem = allEquipItems[i];
			// For a level-10 character, an item with upLevel 9 shows the icon at once; otherwise
			// any item with makeItemLv 10 or lower also shows it.
			if (equipItem.upLevel < Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.Level)
			{
				powerUp.SetActive(true);
				return;
			}
			if (equipItem.makeItemLv <= Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.Level)
			{
				powerUp.SetActive(true);
				return;
			}
		}
		sdHashtable mainCharSkillInfo = Singleton<sdGlobalDatabase>.Instance.MainCharSkillInfo;
		for (int j = 0; j < mainCharSkillInfo.Count; j++)
		{
			sdSkillProperty skillProperty = mainCharSkillInfo.ValueByIndex(j) as sdSkillProperty;
			// Entries whose byIsPassive is 1 are skipped.
			if (skillProperty.byIsPassive != 1 && skillProperty.CanLevelUp(Singleton<sdGlobalDatabase>.Instance.mainChar))
			{
				powerUp.SetActive(true);
				return;
			}
		}
		ulong petDbid = 0uL;
		// The pet check reports its result through petDbid; any nonzero value means something can
		// improve.
		Singleton<sdNewPetMgr>.Instance.IsPersonCanImprove(ref petDbid);
		if (petDbid != 0)
		{
			powerUp.SetActive(true);
		}
		else
		{
			powerUp.SetActive(false);
		}
	}

	/// <summary>
	/// Toggles the shop, gacha, scroll banner and hero info objects together; the city view turns
	/// them on and the world map view turns them off. The secret shop and hero info objects are
	/// used without a null check.
	/// </summary>
	private void SetActiveStuffs(bool active)
	{
		m_objSecretShop.SetActive(active);
		if (m_objNormalShop != null)
		{
			m_objNormalShop.SetActive(active);
		}
		if (m_objGacha != null)
		{
			m_objGacha.SetActive(active);
		}
		sdTownTopUI townTopUI = sdTownTopUI.ThisComponent();
		if ((bool)townTopUI)
		{
			townTopUI.SetActiveScrollBanner(active);
		}
		m_objHeroInfo.SetActive(active);
	}

	/// <summary>
	/// Switches to the city: shop objects and city objects on, world map off. In auto mode the
	/// joystick stays hidden; otherwise it is shown and its position re-initialized.
	/// </summary>
	public void ShowMainCityUI()
	{
		GameObject townUI = Singleton<sdUICharacter>.Instance.GetTownUI();
		SetActiveStuffs(true);
		sdGameLevel.instance.ShowCityOBJ(true);
		m_MainCity.SetActive(true);
		m_WorldMap.SetActive(false);
		FingerGesturesInitializer component = Singleton<sdGlobalDatabase>.Instance.mFingerObject.GetComponent<FingerGesturesInitializer>();
		if (component != null)
		{
			if (sdGameLevel.instance.AutoMode)
			{
				component.Show_JoyStick(false, false);
			}
			else
			{
				component.Show_JoyStick();
				component.InitializePos_JoyStick();
			}
		}
	}

	/// <summary>
	/// Reverse of ShowMainCityUI, except that the city scene objects are left as they are;
	/// ShowWorldmap hides those.
	/// </summary>
	public void ShowWorldMapUI()
	{
		GameObject townUI = Singleton<sdUICharacter>.Instance.GetTownUI();
		SetActiveStuffs(false);
		m_MainCity.SetActive(false);
		m_WorldMap.SetActive(true);
		FingerGesturesInitializer component = Singleton<sdGlobalDatabase>.Instance.mFingerObject.GetComponent<FingerGesturesInitializer>();
		if (component != null)
		{
			component.Show_JoyStick(false, false);
		}
	}

	public void SetDragPanel(bool bFlag)
	{
		dragPanel.SetActive(bFlag);
	}

	/// <summary>
	/// Starts the two-step cloud transition, shows the small loading UI and sets the step to 1.
	/// Element 0 fades in and carries the onFinished callback; every other element restarts its
	/// position tween from its start point and its alpha tween from zero. An array with no elements
	/// returns before anything changes.
	/// </summary>
	public void ShowYunEffect()
	{
		if (YunEffect == null || YunEffect.Length < 1)
		{
			return;
		}
		sdUILoading.ActiveSmallLoadingUI(true);
		YunEffect[0].SetActive(true);
		TweenAlpha component = YunEffect[0].GetComponent<TweenAlpha>();
		component.tweenFactor = 0f;
		component.PlayForward();
		EventDelegate.Add(component.onFinished, onFinished);
		mYunEffectStep = 1;
		for (int i = 1; i < YunEffect.Length; i++)
		{
			TweenPosition component2 = YunEffect[i].GetComponent<TweenPosition>();
			if (component2 != null)
			{
				component2.tweenFactor = 0f;
				component2.gameObject.transform.localPosition = component2.from;
				component2.PlayForward();
			}
			TweenAlpha component3 = YunEffect[i].GetComponent<TweenAlpha>();
			if (component3 != null)
			{
				component3.tweenFactor = 0f;
				component3.gameObject.GetComponent<UISprite>().alpha = 0f;
				component3.PlayForward();
			}
		}
	}

	/// <summary>
	/// Phase 1 (cover finished): reverses every tween at shortened speed, moves the world map to
	/// the valid level of the current campaign difficulty and plays the camera effect behind the
	/// clouds, then moves to step 2. Phase 2 (uncover finished): hides element 0, scales every
	/// duration and delay back up and hides the loading UI.
	/// </summary>
	private void onFinished()
	{
		TweenAlpha component = YunEffect[0].GetComponent<TweenAlpha>();
		if (mYunEffectStep == 1)
		{
			component.tweenFactor = 1f;
			// The durations are shortened for the reverse and multiplied back in phase 2 so the
			// next ShowYunEffect plays at the original speed: a 0.9 s alpha tween runs at 0.3 s
			// when reversed and is restored to 0.9 s.
			component.duration /= 2f;
			component.PlayReverse();
			int iCampaignDifficulty = Singleton<sdUICharacter>.Instance.iCampaignDifficulty;
			int campaignValid = sdWorldMapPath.GetCampaignValid(iCampaignDifficulty);
			sdWorldMapPath.SetLevel(campaignValid, false);
			sdWorldMapPath.SetWorldCameraPos();
			// Expects a "bt_difficulty" object whose name ends in the current difficulty value,
			// carrying ChooseDifficulty.
			GameObject difficultyButton = GameObject.Find("bt_difficulty" + iCampaignDifficulty);
			difficultyButton.GetComponent<ChooseDifficulty>().ActiveDifficulty();
			for (int i = 1; i < YunEffect.Length; i++)
			{
				TweenPosition component2 = YunEffect[i].GetComponent<TweenPosition>();
				if (component2 != null)
				{
					component2.tweenFactor = 1f;
					component2.duration /= 2f;
					component2.delay /= 2f;
					component2.PlayReverse();
				}
				TweenAlpha component3 = YunEffect[i].GetComponent<TweenAlpha>();
				if (component3 != null)
				{
					component3.tweenFactor = 1f;
					component3.duration /= 3f;
					component3.delay /= 3f;
					component3.PlayReverse();
				}
			}
			ShowCameraEffect();
			mYunEffectStep = 2;
			return;
		}
		component.duration *= 2f;
		YunEffect[0].SetActive(false);
		for (int j = 1; j < YunEffect.Length; j++)
		{
			TweenPosition component4 = YunEffect[j].GetComponent<TweenPosition>();
			if (component4 != null)
			{
				component4.duration *= 2f;
				component4.delay *= 2f;
			}
			TweenAlpha component5 = YunEffect[j].GetComponent<TweenAlpha>();
			if (component5 != null)
			{
				component5.duration *= 3f;
				component5.delay *= 3f;
			}
		}
		sdUILoading.ActiveSmallLoadingUI(false);
	}

	/// <summary>
	/// Unless bImm is set, the world map camera's FOV tween replays from 22 over 0.8 seconds with
	/// no delay. New-point markers are cleared and the arrow is shown either way.
	/// </summary>
	public void ShowCameraEffect(bool bImm = false)
	{
		TweenFOV component = sdGameLevel.instance.worldmapCamera.GetComponent<TweenFOV>();
		if (component != null && !bImm)
		{
			component.tweenFactor = 0f;
			component.delay = 0f;
			component.duration = 0.8f;
			component.from = 22f;
			component.tweenFactor = 0f;
			component.PlayForward();
		}
		WorldmapNewPointUI component2 = m_WorldMap.GetComponent<WorldmapNewPointUI>();
		if (component2 != null)
		{
			component2.RemoveAllNewPoint();
		}
		sdWorldMapPath.ShowJiantou();
	}

	/// <summary>
	/// Replays the main camera's FOV tween on scaled time, refreshes the mail and spell markers,
	/// then deactivates and locks the activity buttons; ShowMaincity unlocks them again at its end.
	/// </summary>
	public void ShowMaincityCameraEffect()
	{
		TweenFOV component = sdGameLevel.instance.mainCamera.gameObject.GetComponent<TweenFOV>();
		if (component != null)
		{
			bool activeSelf = sdGameLevel.instance.mainCamera.gameObject.activeSelf;
			component.tweenFactor = 0f;
			component.ignoreTimeScale = false;
			component.PlayForward();
		}
		Singleton<sdMailMgr>.Instance.ResetMailNeedFlash();
		Singleton<sdGameItemMgr>.Instance.ShowOrClearSpellRedPoint();
		Singleton<eyeActBtnMgr>.Instance.DeactivateAll();
		Singleton<eyeActBtnMgr>.Instance.m_isLock = true;
	}

	/// <summary>
	/// Hides the city scene objects and lets UIMgr open the world map UI; the bImm argument is not
	/// read.
	/// </summary>
	public void ShowWorldmap(bool bImm = false)
	{
		sdGameLevel.instance.ShowCityOBJ(false);
		UIMgr.Show(eUI.WORLDMAP);
	}

	/// <summary>
	/// Switches cameras and UI back to the city, then performs the one-shot steps of entering the
	/// city view: a pending login flag is converted into the top UI's pre-open flag, a pushed
	/// window is popped, and the shop package request is sent once per game when popup data exists.
	/// </summary>
	public void ShowMaincity()
	{
		if ((bool)sdGameLevel.instance.worldmapCamera)
		{
			sdGameLevel.instance.worldmapCamera.SetActive(false);
		}
		if ((bool)sdGameLevel.instance.mainCamera)
		{
			sdGameLevel.instance.mainCamera.gameObject.SetActive(true);
		}
		ShowMainCityUI();
		ShowMaincityCameraEffect();
		bWorldmapMode = false;
		if (EyeGlobal.m_isLogined)
		{
			EyeGlobal.m_isLogined = false;
			sdTownTopUI.m_isPreOpen = true;
		}
		Singleton<sdUICharacter>.Instance.PopWnd();
		if (sdGameLevel.instance.chatBubble_root != null)
		{
			sdGameLevel.instance.chatBubble_root.SetActive(true);
		}
		// IsFirstInGame is cleared before the request so the package request for the character's
		// level goes out only once.
		if (UIPopupWWWSingleton<UIPopupWWWManager>.Instance.IsThereJson() && UIPopupWWWSingleton<UIPopupWWWManager>.Instance.IsFirstInGame)
		{
			UIPopupWWWSingleton<UIPopupWWWManager>.Instance.IsFirstInGame = false;
			int level = Singleton<sdGlobalDatabase>.Instance.mainChar.Level;
			int[] requestPackageID = UIPopupWWWSingleton<UIPopupWWWManager>.Instance.GetRequestPackageID(level);
			UIPopupWWWMsg.Send_CS_SHOP_PACKAGE_INFO_REQ(requestPackageID);
		}
		bool isGuideFinished = Singleton<sdGuideMgr>.Instance.IsForceGuideFinish();
		EyeUtil.Log("ShowMaincity() is_finish_guide  =" + isGuideFinished);
		// Login-period popups, the review prompt and queued arguments run only after the forced
		// guide is finished.
		if (isGuideFinished)
		{
			UIPopupWWWSingleton<UIPopupWWWManager>.Instance.AddShowPopupByPeriodType(eWWWShowPeriodType.LOGIN, Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level);
			CheckReviewPopup();
			EyeArguments.Inspect_arguments();
			EyeArguments.Execute_all();
		}
		Singleton<eyeActBtnMgr>.Instance.m_isLock = false;
		ShowSpecialPartydungeonClose();
	}

	/// <summary>
	/// The prompt is blocked, in this order, by a running guide, by a level below the configured
	/// review level, or by the saved flag already being "1". The flag is written before the dialog
	/// is shown, so one showing is enough to suppress it later even if the player cancels.
	/// </summary>
	public void CheckReviewPopup()
	{
		string setting = sdConfDataMgr.Instance().GetSetting(REVIEW_FLAG);
		bool isNowGuide = Singleton<sdGuideMgr>.Instance.HasCanRun();
		int level = Singleton<sdGlobalDatabase>.Instance.mainChar.Level;
		int level2 = sdConfDataMgr.Instance().m_reviewConditionData.level;
		EyeUtil.Log("CheckReviewPopup() 1 str_isReview  =" + setting + "/ IsNowGuide=" + isNowGuide);
		EyeUtil.Log("CheckReviewPopup() 2 my_lv =" + level + "/ limit_lv=" + level2);
		if (isNowGuide)
		{
			EyeUtil.Log("Review can't play because of guide");
		}
		else if (level < level2)
		{
			EyeUtil.Log("Review can't play becuz level limit ");
		}
		else if (setting == "1")
		{
			EyeUtil.Log("Review can't play becuz Review flag already setting");
		}
		else
		{
			sdConfDataMgr.Instance().SetSetting(REVIEW_FLAG, "1");
			TownRaidBossManager.bReviewShowing = true;
			Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(EyeLocale.GetLocalText("6275"), OpenReviewPage, null, EyeLocale.GetLocalText("6304"), EyeLocale.GetLocalText("6305"));
		}
	}

	public void OpenReviewPage()
	{
		EyeUtil.Log("Review page = " + EyeGlobal.market_url_current);
		EyeSDK.ShowWebView("DSG", EyeGlobal.market_url_current);
	}

	/// <summary>
	/// Sends an activity-times request when 60 real seconds have passed since the last one, or when
	/// the server clock rolls from hour 3 to hour 4. Example: calls seen at hour 3 and then hour 4
	/// trigger one request; the next call at hour 4 does not.
	/// </summary>
	public void UpdateActRedPoint()
	{
		bool needRefresh = false;
		if (Time.realtimeSinceStartup - lastActivityRefreshTime >= ActivityRefreshDuration)
		{
			needRefresh = true;
		}
		DateTime serverDateTime = Singleton<sdGlobalDatabase>.Instance.ServerDateTime;
		int hour = serverDateTime.Hour;
		if (hour == 4 && lastServerHour == 3)
		{
			needRefresh = true;
		}
		// Stored on every call, so a rollover is seen only on the first call after the hour
		// changes.
		lastServerHour = hour;
		if (needRefresh)
		{
			sdActGameMsg.Send_CS_ACTIVITY_TIMES_INFO_REQ();
			lastActivityRefreshTime = Time.realtimeSinceStartup;
		}
	}

	public void ShowTownChatWnd()
	{
		Singleton<sdChatControl>.Instance.CreateChatSmallPanel();
		Singleton<sdChatControl>.Instance.CreateChatMiddlePanel();
		Singleton<sdChatControl>.Instance.CreateChatBigPanel();
	}

	/// <summary>
	/// TaskPic must contain a colon; the text after the first colon is the sprite name, e.g.
	/// "a:npc01" gives "npc01". The atlas name, sprite name and target object are passed as
	/// userdata0 so the callback e can apply the sprite.
	/// </summary>
	public void LoadQuestMiniBarNpc(GameObject objSprite, ResLoadDelegate e, Mission _mission)
	{
		string[] array = _mission.TaskPic.Split(':');
		string spriteName = array[1];
		string atlasName = "town_re_atlas.prefab";
		object[] userdata = new object[3] { atlasName, spriteName, objSprite };
		ResLoadParams resLoadParams = new ResLoadParams();
		resLoadParams.userdata0 = userdata;
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/$TownUI/" + atlasName, e, resLoadParams, typeof(UIAtlas));
		UISprite component = objSprite.GetComponent<UISprite>();
		if (component != null)
		{
			component.MakePixelPerfect();
		}
	}

	/// <summary>
	/// Once per second of accumulated frame time, the all-quest effect is turned on if any non-null
	/// entry of m_QuestList is active, and off otherwise. Separately, the main-task effect blinks:
	/// visible for 3 seconds, then hidden for 5.
	/// </summary>
	private void UpdateQuestEffect()
	{
		m_fAllQuestEffectTime += Time.deltaTime;
		if (m_fAllQuestEffectTime > 1f)
		{
			bool noActiveQuest = true;
			m_fAllQuestEffectTime = 0f;
			for (int i = 0; i < m_QuestList.Count; i++)
			{
				if (null != m_QuestList[i] && m_QuestList[i].activeSelf)
				{
					m_AllQuestEffect.SetActive(true);
					noActiveQuest = false;
					break;
				}
			}
			if (noActiveQuest)
			{
				m_AllQuestEffect.SetActive(false);
			}
		}
		m_fMainTaskEffectTime -= Time.deltaTime;
		if (m_fMainTaskEffectTime < 0.0)
		{
			mainTaskEffect.SetActive(!mainTaskEffect.activeSelf);
			if (mainTaskEffect.activeSelf)
			{
				// The tween animation is replayed only when the toggle just made the effect
				// visible.
				Singleton<sdUICharacter>.Instance.OnPlayTweenAnimation(mainTaskEffect);
			}
			m_fMainTaskEffectTime = (mainTaskEffect.activeSelf ? 3 : 5);
		}
	}

	public void OnClickTownReward()
	{
		if (!Singleton<sdGuideMgr>.Instance.IsUIOpen())
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6591"), MSGCOLOR.Yellow);
			UnityEngine.Debug.LogWarning("Guide is not finish - reward click is not work");
		}
		else
		{
			UIMgr.Show(eUI.AWARD_CENTER);
		}
	}

	/// <summary>
	/// Refreshes the main, branch and breakout mission panels, then for each one looks only at its
	/// first condition entry: if that entry passes, the matching new-info marker is created,
	/// otherwise it is cleared. The general quest marker and the top UI quest effect follow whether
	/// any of the three passed; the GM panel is not checked here.
	/// </summary>
	private void MissionNewCheck()
	{
		if (null == Singleton<MissionPanel>.Instance || null == Singleton<BranchMissionPanel>.Instance || null == Singleton<BreakoutMissionPanel>.Instance)
		{
			return;
		}
		Singleton<MissionPanel>.Instance.Refresh();
		Singleton<BranchMissionPanel>.Instance.Refresh();
		Singleton<BreakoutMissionPanel>.Instance.Refresh();
		bool hasNewQuest = false;
		bool hasNewMainQuest = false;
		bool hasNewSubQuest = false;
		bool hasNewRandomQuest = false;
		if (Singleton<MissionPanel>.Instance._conditionCheckInfos != null && Singleton<MissionPanel>.Instance._conditionCheckInfos.Count >= 1 && Singleton<MissionPanel>.Instance._conditionCheckInfos[0].pass)
		{
			hasNewQuest = true;
			hasNewMainQuest = true;
		}
		if (Singleton<BranchMissionPanel>.Instance._conditionCheckInfos != null && Singleton<BranchMissionPanel>.Instance._conditionCheckInfos.Count >= 1 && Singleton<BranchMissionPanel>.Instance._conditionCheckInfos[0].pass)
		{
			hasNewQuest = true;
			hasNewSubQuest = true;
		}
		if (Singleton<BreakoutMissionPanel>.Instance._conditionCheckInfos != null && Singleton<BreakoutMissionPanel>.Instance._conditionCheckInfos.Count >= 1 && Singleton<BreakoutMissionPanel>.Instance._conditionCheckInfos[0].pass)
		{
			hasNewQuest = true;
			hasNewRandomQuest = true;
		}
		if (hasNewQuest)
		{
			Singleton<sdNewInfoMgr>.Instance.CreateNewInfo(NewInfoType.Type_Quest);
			sdTownTopUI townTopUI = sdTownTopUI.ThisComponent();
			if (null != townTopUI && null != townTopUI.m_questEffect)
			{
				townTopUI.m_questEffect.SetActive(true);
			}
		}
		else
		{
			Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(NewInfoType.Type_Quest);
			sdTownTopUI townTopUI = sdTownTopUI.ThisComponent();
			if (null != townTopUI && null != townTopUI.m_questEffect)
			{
				townTopUI.m_questEffect.SetActive(false);
			}
		}
		if (hasNewMainQuest)
		{
			Singleton<sdNewInfoMgr>.Instance.CreateNewInfo(NewInfoType.Type_MainQuest);
		}
		else
		{
			Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(NewInfoType.Type_MainQuest);
		}
		if (hasNewSubQuest)
		{
			Singleton<sdNewInfoMgr>.Instance.CreateNewInfo(NewInfoType.Type_SubQuest);
		}
		else
		{
			Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(NewInfoType.Type_SubQuest);
		}
		if (hasNewRandomQuest)
		{
			Singleton<sdNewInfoMgr>.Instance.CreateNewInfo(NewInfoType.Type_RandomQuest);
		}
		else
		{
			Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(NewInfoType.Type_RandomQuest);
		}
	}

	/// <summary>
	/// The static flag is consumed here, so the closing message is queued at most once per time the
	/// flag is set.
	/// </summary>
	private void ShowSpecialPartydungeonClose()
	{
		if (m_isCloseSpecailPartyDungeon)
		{
			m_isCloseSpecailPartyDungeon = false;
			StartCoroutine(Corutine_ShowSpecialPartyDungeonMessage());
		}
	}

	/// <summary>
	/// Waits frame by frame until this object exists and is active before showing the message.
	/// </summary>
	private IEnumerator Corutine_ShowSpecialPartyDungeonMessage()
	{
		while (null == base.gameObject || !base.gameObject.activeSelf)
		{
			yield return null;
		}
		Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("6773"));
	}
}
