using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level of the loaded scene, on its @GameLevel object and reached through instance. It finds
/// the level root and the birth point, pumps the received network messages every frame and tells
/// notifyLevelStart, once, when the level has started: each load subscribes for its own level.
/// </summary>
public class sdGameLevel : MonoBehaviour
{
	public enum LevelType
	{
		None,
		Login,
		MainCity,
		WorldMap,
		PVE,
		Fight,
		PVP,
		PVP_Sync,
		WorldHero,
		DeadOrAlive,
		FmTower,
		Guild,
		GuildBoss,
		WorldBoss,
		GUIDE,
		PET_TRAIN,
		Async_PVE,
		FD_Level,
		MD_Level,
		Kill,
	}

	public static sdGameLevel instance = null;

	public static LevelType NextLevelType = LevelType.None;

	public static Action notifyLevelStart;

	public LevelType levelType = LevelType.None;

	public bool testMode = false;

	public bool testAuto = false;

	public bool AutoMode = false;

	public bool FullAutoMode = false;

	public bool isChangeUIShaderDir = false;

	public int m_iLevelDifficulty = -1;

	public GameObject levelRoot;

	public GameObject birthObject;

	public Vector3 birthPosition;

	public Quaternion birthDirection;

	public GameObject effectNode;

	public Camera m_UICamera;

	public Camera headCamera;

	public GameObject worldmapCamera;

	public GameObject chatBubble_root;

	static bool s_bGlobalResource = false;

	protected virtual void Awake()
	{
		instance = this;
		Singleton<sdUICharacter>.Instance.fightTime = 0f;
		if (NextLevelType != LevelType.None)
		{
			levelType = NextLevelType;
			NextLevelType = LevelType.None;
		}
		initGlobalResource();
	}

	/// <summary>
	/// What every level needs: the UI root kept across levels, and, once a run, the UI strings of the
	/// chosen language and the handlers of the server's messages registered before any can arrive.
	/// </summary>
	public void initGlobalResource()
	{
		Singleton<sdGlobalDatabase>.Instance.InitNGUIRoot();
		if (s_bGlobalResource)
		{
			return;
		}
		s_bGlobalResource = true;
		EyeLocale.LoadLanguage();
		EyeLocale.Load_Embedded_string();
		EyeLocale.LoadLocaleData();
		sdEnterScene.init();
		sdActorMsg.init();
		sdItemMsg.init();
		sdSkillMsg.init();
		sdPetMsg.init();
		sdMallMsg.init();
		sdMysteryShopMsg.init();
		sdActGameMsg.init();
		sdPVPMsg.init();
		sdChatMsg.init();
		sdFriendMsg.init();
		sdMailMgr.init();
		sdRankLisrMsg.init();
		sdAwardCenterMsg.init();
		HousingMsg.Init();
		sdLevelInfo.init();
		sdSystemMgr.init();
		sdPVEMsg.init();
		sdTeamMsg.init();
		sdMissionMsg.init();
		sdFmTowerMsg.init();
		sdWorldHeroMsg.init();
		sdGuildMsg.init();
		sdGuildBossMsg.init();
		eyeSeasonEventMsg.init();
		UIPopupWWWMsg.init();
		FantasyCubeMgr.Init();
		NPCEvent.Init();
		WarpPortalPanel.Init();
	}

	/// <summary>
	/// The login levels have no birth point, camera, touch input or level loading view; the town
	/// levels drop the fight HUD and result window (a stage's, or the HUD the guide shows on entering)
	/// and bring up the town UI (with the level-up the stage gave), and a stage or a party dungeon
	/// drops the town UI for the fight HUD at once (so its HomeUI does not prune the windows just
	/// hidden), so the next town level loads it anew and its start opens what the fight's result
	/// chose; a party dungeon played live (PVE) starts its members' revives.
	/// </summary>
	protected virtual void Start()
	{
		InitLevelRoot();
		if (levelType != LevelType.Login)
		{
			InitBirthPos();
			InitCamera();
			InitDirection();
			createJoyStickCtrl();
			InitScriptRoot();
			InitPlayer();
			sdLevelLoading.Reload_table();
			sdLevelLoading.Init();
		}
		FadeBgm(Fade.In);
		if (levelType == LevelType.MainCity || levelType == LevelType.WorldMap)
		{
			foreach (GameObject wnd in new GameObject[] { Singleton<sdUICharacter>.Instance.GetFightUi(), Singleton<sdUICharacter>.Instance.GetJiesuanWnd() })
			{
				if (wnd != null)
				{
					UnityEngine.Object.Destroy(wnd);
				}
			}
			if (Singleton<sdUICharacter>.Instance.GetTownUI() == null)
			{
				Singleton<sdUICharacter>.Instance.LoadTownUI();
			}
			else
			{
				Singleton<sdUICharacter>.Instance.GetTownUI().SetActive(true);
				Singleton<sdUICharacter>.Instance.ShowTownTopUI();
				Singleton<sdUICharacter>.Instance.JumpOver();
			}
		}
		else if (levelType == LevelType.Fight || levelType == LevelType.PVE || levelType == LevelType.Async_PVE || levelType == LevelType.FmTower || levelType == LevelType.WorldBoss || levelType == LevelType.GuildBoss || levelType == LevelType.PVP)
		{
			UIMgr.Hide_all();
			if (Singleton<sdUICharacter>.Instance.GetTownUI() != null)
			{
				UnityEngine.Object.DestroyImmediate(Singleton<sdUICharacter>.Instance.GetTownUI());
				sdTownTopUI.ThisComponent().Hide();
			}
			Singleton<sdUICharacter>.Instance.ShowFightUi();
		}
		if (levelType == LevelType.PVE)
		{
			Singleton<sdTeamMgr>.Instance.Initialize_when_party_dungeon_start();
		}
		else if (levelType == LevelType.FmTower)
		{
			sdOtherPVPChar kRival = CreatePVPRival(Singleton<sdFmTowerManager>.Instance.PVPBaseProperty, Singleton<sdFmTowerManager>.Instance.PVPSkillProperty);
			Singleton<sdFmTowerManager>.Instance.SetOtherBirthPoint(kRival.transform.position);
			Singleton<sdFmTowerManager>.Instance.InitPVPRival(kRival);
		}
		else if (levelType == LevelType.PVP)
		{
			CreatePVPRival(Singleton<sdPVPManager>.Instance.m_RivalProperty, Singleton<sdPVPManager>.Instance.m_RivalSkill).NotifyKilled += Singleton<sdPVPManager>.Instance.KillPVPRival;
		}
		NotifyLevelStart();
	}

	/// <summary>
	/// Tells those waiting for the level to start, once.
	/// </summary>
	protected static void NotifyLevelStart()
	{
		if (notifyLevelStart != null)
		{
			Action notify = notifyLevelStart;
			notifyLevelStart = null;
			notify();
		}
	}

	protected virtual void Update()
	{
		SGDP.GetInstance().Process();
		Singleton<sdUICharacter>.Instance.fightTime += Time.deltaTime;
	}

	public virtual void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
		if (m_movieDialogue != null)
		{
			UnityEngine.Object.Destroy(m_movieDialogue.gameObject);
		}
	}

	public void InitLevelRoot()
	{
		levelRoot = GameObject.Find("@GameLevel");
		if (levelRoot == null)
		{
			Debug.LogError("Must have a @GameLevel top level gameobject!");
			return;
		}
		effectNode = new GameObject("@GameEffect");
		effectNode.transform.parent = levelRoot.transform;
		effectNode.transform.localPosition = Vector3.zero;
		effectNode.transform.localRotation = Quaternion.identity;
		effectNode.transform.localScale = Vector3.one;
	}

	public void InitBirthPos()
	{
		birthObject = GameObject.Find("@BirthPoint");
		if (birthObject == null)
		{
			Debug.LogError("Must have a @BirthPoint gameobject!");
			return;
		}
		birthPosition = birthObject.transform.position;
		birthDirection = birthObject.transform.rotation;
	}

	/// <summary>
	/// The player's own character, made at the birth point from the properties the server sent
	/// for the selected role.
	/// </summary>
	public void InitPlayer()
	{
		sdPlayerProperty prop = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp;
		if (prop == null)
		{
			return;
		}
		GameObject go = new GameObject("@MainCharacter");
		go.transform.position = birthPosition;
		go.transform.rotation = birthDirection;
		go.AddComponent<CharacterController>();
		go.AddComponent<AudioListener>();
		mainChar = go.AddComponent<sdMainChar>();
		mainChar.DBID = prop.DBID;
		mainChar.Property = prop.Clone();
		mainChar.DBID = prop.DBID;
		mainChar.init(new sdGameActorCreateInfo(prop));
		Singleton<sdGlobalDatabase>.Instance.mainChar = mainChar;
	}

	/// <summary>
	/// Plays or stops the level's music on @GameLevel/@BGM.
	/// </summary>
	public void FadeBgm(Fade fade)
	{
		if (levelRoot == null)
		{
			return;
		}
		Transform bgm = levelRoot.transform.FindChild("@BGM");
		if (bgm == null)
		{
			return;
		}
		AudioSource source = bgm.GetComponent<AudioSource>();
		if (source == null)
		{
			return;
		}
		if (fade == Fade.In)
		{
			source.Play();
		}
		else
		{
			source.Stop();
		}
	}

	/// <summary>
	/// Shows or hides the city's own scene objects under @GameLevel/@Scene, as the town switches
	/// between the city and the world map.
	/// </summary>
	public void ShowCityOBJ(bool bShow)
	{
		if (levelRoot == null)
		{
			return;
		}
		Transform scene = levelRoot.transform.FindChild("@Scene");
		if (scene != null)
		{
			scene.gameObject.SetActive(bShow);
		}
	}

	public sdGameCamera mainCamera;

	/// <summary>
	/// Where the main camera sits from the character it follows, before its zoom.
	/// </summary>
	public Vector3 cameraRelativeDistance;

	public sdMainChar mainChar;

	public sdTuiTuLogic tuiTuLogic;

	public Action guideDialogueEnd;

	private sdMovieDialogue m_movieDialogue;

	/// <summary>
	/// The level's story dialogue window, created on first use under the UI camera; null when its
	/// view cannot be loaded.
	/// </summary>
	public sdMovieDialogue AddMovieDialogue()
	{
		if (m_movieDialogue == null)
		{
			GameObject wnd = createUIWnd("UI/$Guide/moviedialogue.prefab");
			if (wnd == null)
			{
				return null;
			}
			m_movieDialogue = wnd.GetComponent<sdMovieDialogue>();
		}
		return m_movieDialogue;
	}

	public sdMovieDialogue GetMovieDialogue()
	{
		return m_movieDialogue;
	}

	public void GuideDialogueNotify()
	{
		if (guideDialogueEnd != null)
		{
			guideDialogueEnd();
		}
	}

	public sdActorManager actorMgr = new sdActorManager();

	public sdBattleSystem battleSystem = new sdBattleSystem();

	/// <summary>
	/// Another player's character in the level, by its DBID.
	/// </summary>
	public sdGameActor FindNetCharByDBID(ulong dbid)
	{
		foreach (sdGameActor_Impl kActor in UnityEngine.Object.FindObjectsOfType<sdGameActor_Impl>())
		{
			if (kActor.DBID == dbid && !(kActor is sdMainChar))
			{
				return kActor;
			}
		}
		return null;
	}

	/// <summary>
	/// Takes the other players' characters out of the level.
	/// </summary>
	public void DestroyAllOtherChar()
	{
		foreach (sdGameActor_Impl kActor in UnityEngine.Object.FindObjectsOfType<sdGameActor_Impl>())
		{
			if (kActor.actorType == ActorType.AT_Player && !(kActor is sdMainChar))
			{
				UnityEngine.Object.Destroy(kActor.gameObject);
			}
		}
	}

	/// <summary>
	/// Shows or hides the touch input (joystick and finger control) of the level.
	/// </summary>
	public void SetFingerObjectActive(bool bActive)
	{
		GameObject kFinger = Singleton<sdGlobalDatabase>.Instance.mFingerObject;
		if (kFinger != null)
		{
			kFinger.SetActive(bActive);
		}
	}

	/// <summary>
	/// Where the camera sits from the birth point, as a unit vector.
	/// </summary>
	public Vector3 charToCameraDirection;

	/// <summary>
	/// The scene's @MainCamera with the camera script that follows the main character.
	/// </summary>
	protected sdGameCamera createMainCamera()
	{
		GameObject kCamera = GameObject.Find("@MainCamera");
		if (kCamera == null)
		{
			Debug.LogError("Must have a @MainCamera gameobject!");
			return null;
		}
		sdGameCamera kGameCamera = kCamera.GetComponent<sdGameCamera>();
		if (kGameCamera == null)
		{
			kGameCamera = kCamera.AddComponent<sdGameCamera>();
		}
		return kGameCamera;
	}

	public void InitCamera()
	{
		mainCamera = createMainCamera();
		if (mainCamera != null)
		{
			cameraRelativeDistance = mainCamera.transform.position - birthPosition;
		}
	}

	public void InitDirection()
	{
		charToCameraDirection = cameraRelativeDistance.normalized;
	}

	/// <summary>
	/// The touch input of the level, made once and kept across levels.
	/// </summary>
	public void createJoyStickCtrl()
	{
		if (Singleton<sdGlobalDatabase>.Instance.mFingerObject == null)
		{
			GameObject kFinger = new GameObject("@FingerObject");
			kFinger.AddComponent<FingerGesturesInitializer>();
			UnityEngine.Object.DontDestroyOnLoad(kFinger);
			Singleton<sdGlobalDatabase>.Instance.mFingerObject = kFinger;
		}
		SetFingerObjectActive(true);
	}

	/// <summary>
	/// Finds the level's own logic among the scripts under @GameLevel.
	/// </summary>
	public void InitScriptRoot()
	{
		if (levelRoot != null)
		{
			tuiTuLogic = levelRoot.GetComponentInChildren<sdTuiTuLogic>();
		}
	}

	/// <summary>
	/// The frame rate only shows.
	/// </summary>
	public void ShowFps()
	{
	}

	/// <summary>
	/// The editor's keyboard and collider helpers; the game runs on the phone, where there are none.
	/// </summary>
	public void UpdateInput_In_Editor()
	{
	}

	public void HideCollider_In_Editor()
	{
	}

	/// <summary>
	/// The joystick's push on the main character, in the camera's frame; zero when nothing pushes.
	/// </summary>
	public void mainCharMoveControl(out float forward, out float right)
	{
		forward = 0f;
		right = 0f;
		sdMainChar kChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
		if (kChar == null || kChar._moveVector == Vector3.zero)
		{
			return;
		}
		Transform kView = mainCamera != null ? mainCamera.transform : kChar.transform;
		Vector3 vForward = kView.forward;
		vForward.y = 0f;
		vForward.Normalize();
		Vector3 vRight = kView.right;
		vRight.y = 0f;
		vRight.Normalize();
		forward = Vector3.Dot(kChar._moveVector, vForward);
		right = Vector3.Dot(kChar._moveVector, vRight);
	}

	public bool bMuster = false;

	public Color MajorLight = Color.white;

	public float MajorLightIntensity = 1f;

	/// <summary>
	/// Where the UI shaders take their light from while a gacha stage is shown.
	/// </summary>
	public Vector3 UIShaderDirPos = new Vector3(0f, -10f, -100f);

	public Camera avatarCamera;

	public Camera petCamera;

	public Camera petStrongCamera;

	public RenderTexture avatarTexture
	{
		get { return avatarCamera != null ? avatarCamera.targetTexture : null; }
	}

	public RenderTexture petTexture
	{
		get { return petCamera != null ? petCamera.targetTexture : null; }
	}

	public RenderTexture petStrongTexture
	{
		get { return petStrongCamera != null ? petStrongCamera.targetTexture : null; }
	}

	public GameObject[] m_seqObj;

	public GameObject[] GachaEffect;

	public GameObject tempPetUI;

	public Camera m_PetGacha_Cam;

	public GameObject[] m_PetGacha_Tree;

	public GameObject m_FallObject;

	public Renderer[] m_gachaRenderers;

	public Material[] m_gachaMaterials = new Material[2];

	public TweenAlpha[] m_TweenAlpha_Gacha;

	public TweenRotation m_tweenRotate_Gacha;

	public Vignetting m_petGachaVignetting;

	public bool isShowPetGachaSlide = false;

	/// <summary>
	/// The items of the last draw, in the order the server sent them.
	/// </summary>
	public List<sdItemProperty> m_resultItems = new List<sdItemProperty>();

	/// <summary>
	/// A draw (0 avatar, 1 pet) has come back with its items. A pet draw hides the pet gacha
	/// window behind the summon, which brings it back with the results; an avatar draw plays the
	/// wardrobe scene.
	/// </summary>
	public void PlayGachaAction(int iType, List<sdItemProperty> items, string strSound)
	{
		m_resultItems = items;
		if (iType == 0)
		{
			m_seqObj[2].SetActive(true);
			m_seqObj[2].GetComponent<AvatarGachaActionPanel>().InitProbs();
		}
		if (iType == 1)
		{
			tempPetUI = UIMgr.Get(eUI.GACHA_PET).gameObject;
			tempPetUI.SetActive(false);
			Singleton<sdUICharacter>.Instance.ShowPetGachaActionWnd();
		}
	}

	/// <summary>
	/// Stops the level's own sound on @GameLevel/@BGM/LevelSound.
	/// </summary>
	public void StopLevelSound()
	{
		if (levelRoot == null)
		{
			return;
		}
		Transform kSound = levelRoot.transform.FindChild("@BGM/LevelSound");
		if (kSound != null && kSound.GetComponent<AudioSource>() != null)
		{
			kSound.GetComponent<AudioSource>().Stop();
		}
	}

	public GameObject guildbanner_root;

	/// <summary>
	/// The guild banners of the level, under @GuildBanner; null while no level root is there.
	/// </summary>
	public GuildBannerMgr getGuildBannerManager()
	{
		if (guildbanner_root == null)
		{
			if (levelRoot == null)
			{
				return null;
			}
			guildbanner_root = new GameObject("@GuildBanner");
			guildbanner_root.transform.parent = levelRoot.transform;
			guildbanner_root.AddComponent<GuildBannerMgr>();
		}
		return guildbanner_root.GetComponent<GuildBannerMgr>();
	}

	/// <summary>
	/// A window of the level under the UI camera; null when its view cannot be loaded.
	/// </summary>
	private GameObject createUIWnd(string strPath)
	{
		UnityEngine.Object obj = Singleton<sdResourceMgr>.Instance.Load(strPath);
		if (obj == null)
		{
			return null;
		}
		GameObject wnd = UnityEngine.Object.Instantiate(obj) as GameObject;
		GameObject uiCamera = GameObject.Find("NGUIRoot/UICamera");
		if (uiCamera != null)
		{
			wnd.transform.parent = uiCamera.transform;
		}
		return wnd;
	}

	private GuildInfoWnd m_guildInfoWnd;

	/// <summary>
	/// Shows the guild of a clicked banner.
	/// </summary>
	public void createGuildInfoWnd(HeaderProto.SGuildListInfo info)
	{
		if (m_guildInfoWnd == null)
		{
			GameObject wnd = createUIWnd("UI/UIPrefab/$Guild/GuildInfoWnd.prefab");
			if (wnd == null)
			{
				return;
			}
			m_guildInfoWnd = wnd.GetComponent<GuildInfoWnd>();
		}
		m_guildInfoWnd.gameObject.SetActive(true);
		m_guildInfoWnd.setGuildInfo(info);
	}

	private GameObject m_exchangeItemWnd;

	public void createExchangeItemWnd()
	{
		if (m_exchangeItemWnd == null)
		{
			m_exchangeItemWnd = createUIWnd("UI/UIPrefab/Shop/$ShopPrefab/ExchangeItemWnd.prefab");
			if (m_exchangeItemWnd == null)
			{
				return;
			}
		}
		m_exchangeItemWnd.SetActive(true);
	}

	/// <summary>
	/// Every member of the party has loaded: the wait for them ends, the fight and its clock start.
	/// </summary>
	public void StartPveGame()
	{
		Singleton<sdUICharacter>.Instance.HidePveLoadProgressWnd();
		sdTimeCountDown2.isSceneLoadedOver = true;
		Singleton<sdUICharacter>.Instance.fightTime = 0f;
	}

	private GameObject m_otherCharRoot;

	private List<sdNetChar> m_lstNetChar = new List<sdNetChar>();

	/// <summary>
	/// The object the other players' characters of the level are made under.
	/// </summary>
	public GameObject GetOtherCharRoot()
	{
		if (m_otherCharRoot == null)
		{
			m_otherCharRoot = new GameObject("@OtherChar");
			if (levelRoot != null)
			{
				m_otherCharRoot.transform.parent = levelRoot.transform;
			}
		}
		return m_otherCharRoot;
	}

	/// <summary>
	/// The mirrored rival of a duel level, at its second birth point.
	/// </summary>
	public sdOtherPVPChar CreatePVPRival(sdPlayerProperty kProperty, sdHashtable kSkillProperty)
	{
		Transform kPoint = GameObject.Find("@BirthPoint2").transform;
		GameObject go = new GameObject(kProperty.Name);
		go.transform.parent = GetOtherCharRoot().transform;
		go.transform.position = kPoint.position;
		go.transform.rotation = kPoint.rotation;
		sdOtherPVPChar kChar = go.AddComponent<sdOtherPVPChar>();
		kChar.InitPVP(kProperty, kSkillProperty);
		return kChar;
	}

	public sdNetChar CreateNetChar(sdGameActorCreateInfo kInfo, Vector3 vPos, Quaternion qRot)
	{
		GameObject go = new GameObject(kInfo.mRoleName);
		go.transform.parent = GetOtherCharRoot().transform;
		go.transform.position = vPos;
		go.transform.rotation = qRot;
		sdNetChar kChar = go.AddComponent<sdNetChar>();
		if (!kChar.init(kInfo))
		{
			UnityEngine.Object.Destroy(go);
			return null;
		}
		m_lstNetChar.Add(kChar);
		return kChar;
	}

	/// <summary>
	/// The damage record of a party member's character that is no longer active in the level.
	/// </summary>
	public sdDmgInfo GetNetCharDmgInfoByBDID(ulong dbid)
	{
		foreach (sdNetChar kChar in m_lstNetChar)
		{
			if (kChar != null && kChar.DBID == dbid)
			{
				sdDmgInfo info = new sdDmgInfo();
				info.dmg = kChar.castDamage;
				info.def = kChar.receiveDamage;
				info.cur = kChar.castHealth - kChar.castHealthExcess;
				info.isPet = false;
				info.id = kChar.DBID;
				return info;
			}
		}
		return null;
	}

	public sdNetPet FindNetPetByObjID(ulong objID)
	{
		foreach (sdNetPet kPet in UnityEngine.Object.FindObjectsOfType<sdNetPet>())
		{
			if (kPet.Property != null && kPet.Property.ObjID == objID)
			{
				return kPet;
			}
		}
		return null;
	}

	/// <summary>
	/// A pet's place beside the main character: index 0 on its right, -1 on its left, further out
	/// for larger indices.
	/// </summary>
	public Vector3 GetArrangedPetPos(int index)
	{
		sdMainChar kChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
		if (kChar == null)
		{
			return birthPosition;
		}
		Transform t = kChar.transform;
		return t.position + t.right * (2 * index + 1) * 1.5f - t.forward;
	}

	public delegate void OnTime(ResLoadParams param);

	/// <summary>
	/// Calls back after fTime seconds of the level.
	/// </summary>
	public void AddTimeEvent(float fTime, ResLoadParams param, OnTime callback)
	{
		StartCoroutine(TimeEvent(fTime, param, callback));
	}

	private System.Collections.IEnumerator TimeEvent(float fTime, ResLoadParams param, OnTime callback)
	{
		yield return new WaitForSeconds(fTime);
		callback(param);
	}
}
