using System;
using UnityEngine;

/// <summary>
/// The level of the loaded scene, on its @GameLevel object and reached through instance. It finds
/// the level root and the birth point, pumps the received network messages every frame and tells
/// notifyLevelStart when the level has started.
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
		EyeLocale.LoadLocaleData();
		sdEnterScene.init();
		sdItemMsg.init();
		sdPetMsg.init();
		sdMallMsg.init();
		sdActGameMsg.init();
		sdPVPMsg.init();
		sdChatMsg.init();
		sdFriendMsg.init();
		sdRankLisrMsg.init();
		sdAwardCenterMsg.init();
		HousingMsg.Init();
		sdLevelInfo.init();
	}

	/// <summary>
	/// The login levels have no birth point; the town levels bring up the town UI, loaded once
	/// and shown again on every later town level.
	/// </summary>
	protected virtual void Start()
	{
		InitLevelRoot();
		if (levelType != LevelType.Login)
		{
			InitBirthPos();
			InitPlayer();
		}
		FadeBgm(Fade.In);
		if (levelType == LevelType.MainCity || levelType == LevelType.WorldMap)
		{
			if (Singleton<sdUICharacter>.Instance.GetTownUI() == null)
			{
				Singleton<sdUICharacter>.Instance.LoadTownUI();
			}
			else
			{
				Singleton<sdUICharacter>.Instance.GetTownUI().SetActive(true);
			}
		}
		if (notifyLevelStart != null)
		{
			notifyLevelStart();
		}
	}

	protected virtual void Update()
	{
		SGDP.GetInstance().Process();
	}

	public virtual void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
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
		mainChar = go.AddComponent<sdMainChar>();
		mainChar.Property = prop;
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
			UnityEngine.Object obj = Singleton<sdResourceMgr>.Instance.Load("UI/$Guide/moviedialogue.prefab");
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
}
