/*
 * A debug HUD component that lives as one persistent object across scene loads. Every frame it
 * copies its inspector flags and tuning values into static EyeGlobal fields, where game code reads
 * them. While m_isTurningOn is set, it also rebuilds a status line once per FpsChecker period and
 * responds to digit-key and shift-key cheats. OnGUI draws up to three draggable windows chosen by
 * flags (guide state, helper buttons, pet toggle) and pushes the hurt-shake values to EyeGlobal.
 * IE_try_login_by_http builds a login query from the selected server and SDK state, then passes
 * the parsed reply to SDNetGlobal.
 */
using System;
using System.Collections;
using static CliProto;
using UnityEngine;

public class EyeHUD : MonoBehaviour
{
    public bool m_isDirectConnect;
    public string m_LoginIP = string.Empty;
    public string m_ServerID = "2";
    /// <summary>
    /// Master switch. It sets the logging mode in Awake, gates the status text and every debug key
    /// in Update (except G), and shows the helper window in OnGUI.
    /// </summary>
    public bool m_isTurningOn;
    /// <summary>
    /// Read only in Awake and only when m_isTurningOn is true, where it picks log state 2 instead
    /// of 1.
    /// </summary>
    public bool m_isLog_to_file;
    public bool m_isMobileTest;
    /// <summary>
    /// Copied to SDNetGlobal.LogNetMessage only when the status line is rebuilt, so a change can
    /// take up to one FpsChecker period to apply.
    /// </summary>
    public bool m_isLogPacket;
    /// <summary>
    /// Mirrored to EyeGlobal.m_isDebugGuide on every OnGUI call; it also decides whether the guide
    /// window is drawn.
    /// </summary>
    public bool m_isGuideTest;
    public bool GuideDebugLogShow;
    /// <summary>
    /// When true, OnGUI draws the cyan pet test window.
    /// </summary>
    public bool m_ShowPetTest;
    /// <summary>
    /// The GuidePass button on page 0 of the helper window sets this to true.
    /// </summary>
    public bool m_isGuidePass = true;
    public bool m_isForceOpen_TownUI_Lock;
    public bool m_isDoubleFootSound = true;
    public bool m_isDebugPetSkill;
    public bool m_isDebugFever;
    public bool m_isDebugGachaAction;
    public bool m_isTestGodMode;
    public bool m_isTestGodModePC;
    public bool m_isTestGodModePet;
    /// <summary>
    /// Toggled by the G debug key even while the HUD is off. While true, Update forces
    /// m_isDebugPetSkill on each frame.
    /// </summary>
    public bool m_isShowBuffDebugWindow;
    public bool m_isUseNotStepLight;
    public bool m_isTestAvatarGacha;
    public bool m_isTestCoin;
    public bool m_hideCoinTrail;
    public bool m_isLoggingResourceCheck;
    /// <summary>
    /// Copied each frame to EyeGlobal.UseFilteringActionSound.
    /// </summary>
    public int m_UseFilteringActionSound = 1;
    /// <summary>
    /// While true, every OnGUI call resets the CFG_GachaSkip setting to empty whenever it reads
    /// "Skip". The Clear PetHelp button flips this flag.
    /// </summary>
    public bool m_isClearPetGachaHelp;
    /// <summary>
    /// Overwritten from EyeGlobal.isLoadingNow on each OnGUI call and never written back, so
    /// editing it has no effect.
    /// </summary>
    public bool m_isLoadingNow;
    public bool m_isLogging_UIMgr;
    public bool m_Show4LoginCharacter;
    public bool bundleTest;
    public string bundleVersion = string.Empty;
    /// <summary>
    /// The four hurt-shake values reach EyeGlobal in OnGUI rather than Update.
    /// </summary>
    public float m_HurtShakeMinPower = 0.3f;
    public float m_HurtShakeMaxPower = 1f;
    public float m_HurtShakeWeight = 60f;
    public float m_HurtShakeAttenuation = 3f;
    /// <summary>
    /// Coin values from here through m_tracking are copied to EyeGlobal every frame in Update.
    /// </summary>
    public float m_coinHeight = 4f;
    public int m_appearBoundCount = 2;
    public float m_bounceSpeed = 1.8f;
    public float m_coinRadius = 0.5f;
    public float m_moveSpeed = 5f;
    public float m_rotateSpeed = 10f;
    public float m_tracking = 0.02f;
    /// <summary>
    /// Cached by Get_instance. Unity's overloaded equality treats a destroyed component as null,
    /// which triggers a new lookup.
    /// </summary>
    private static EyeHUD m_instance = null;
    /// <summary>
    /// Set by the first Awake. Any later EyeHUD that wakes up afterwards destroys its own
    /// GameObject.
    /// </summary>
    private static bool bExist = false;
    /// <summary>
    /// Page index of the helper window. The first button cycles it through 0 and 1.
    /// </summary>
    private int m_debug_scene;
    /// <summary>
    /// When true, the helper window shows the UI stack dump from UIMgr instead of the status line.
    /// </summary>
    private bool m_isBackKeyLog;
    /// <summary>
    /// Changed here only by the toggle in the pet test window.
    /// </summary>
    public bool m_isMonsterUseAI = true;
    private EyeHUD.FpsChecker m_UpdateFps = new EyeHUD.FpsChecker();
    /// <summary>
    /// Status text. Update rebuilds it once per FpsChecker period, HudHelperWindow draws it, and
    /// PrintOut sends it to the screen and log.
    /// </summary>
    private string m_string = string.Empty;
    private Vector2 scrollPosition = Vector2.zero;
    /// <summary>
    /// Field initializers read the screen size when the component is created, using integer
    /// division. On a 1280x720 screen this gives (0, 360, 640, 360), the bottom-left quarter.
    /// </summary>
    private Rect hudRect = new Rect(0f, (float) (Screen.height / 2), (float) (Screen.width / 2), (float) (Screen.height / 2));
    /// <summary>
    /// Placed 300 px above the bottom edge, 280 px tall and half the screen wide; on a 720 px
    /// screen it starts at y = 420.
    /// </summary>
    public Rect windowRect = new Rect(10f, (float) (Screen.height - 300), (float) (Screen.width / 2), 280f);
    /// <summary>
    /// Text typed into the guide window. Save Class expects the form "class|id".
    /// </summary>
    public string guideStep = string.Empty;
    /// <summary>
    /// A 200x500 strip along the top-right corner.
    /// </summary>
    public Rect petWindowRect = new Rect((float) (Screen.width - 200), 0f, 200f, 500f);

    private void test_func()
    {
    }

    /// <summary>
    /// Builds a hand-filled card result: 1 obtained card and 4 temporary cards, copied into an
    /// SC_TREASURE_CHEST_NTF. It then shows the result window through sdUICharacter without any
    /// server message.
    /// </summary>
    private void test_jiesuan()
    {
        SCardInfoACK cardInfoAck = new SCardInfoACK();
        cardInfoAck.m_GetCount = (byte) 1;
        cardInfoAck.m_TempCount = (byte) 4;
        // Five obtained entries are filled, but only the first m_GetCount of them (1 here) are
        // copied into the package below.
        for (int index = 0; index < 5; ++index)
        {
            cardInfoAck.m_CardInfos[index] = new SLevelSelectCardInfo();
            SLevelSelectCardInfo cardInfo = cardInfoAck.m_CardInfos[index];
            cardInfo.m_IndexID = (byte) (index + 2);
            cardInfo.m_ItemID = (uint) (index + 1);
            cardInfo.m_Count = 1U;
        }
        for (int index = 0; index < 5; ++index)
        {
            cardInfoAck.m_TempCardInfos[index] = new SLevelSelectCardInfo();
            SLevelSelectCardInfo tempCardInfo = cardInfoAck.m_TempCardInfos[index];
            tempCardInfo.m_IndexID = (byte) (index + 1);
            tempCardInfo.m_Count = (uint) index;
        }
        // Only the first four temporary entries get explicit item IDs; those four are the ones
        // copied, since m_TempCount is 4.
        cardInfoAck.m_TempCardInfos[0].m_ItemID = 1U;
        cardInfoAck.m_TempCardInfos[1].m_ItemID = 500U;
        cardInfoAck.m_TempCardInfos[2].m_ItemID = 510U;
        cardInfoAck.m_TempCardInfos[3].m_ItemID = 106U;
        SC_TREASURE_CHEST_NTF pkg = new SC_TREASURE_CHEST_NTF();
        pkg.m_PetAbout = new uint[60];
        pkg.m_CardInfos = new SLevelSelectCardInfo[5];
        pkg.m_TempCardInfos = new SLevelSelectCardInfo[5];
        pkg.m_LevelID = 0U;
        pkg.m_CurGetStar = (byte) 1;
        pkg.m_QuickEnd = (byte) 0;
        pkg.m_Money = 0U;
        pkg.m_Experience = 100U;
        pkg.m_PetAboutCount = 0;
        pkg.m_GetCount = cardInfoAck.m_GetCount;
        // The copy is bounded by m_GetCount against arrays of 5 slots. A count above 5 would index
        // past the end.
        for (int index = 0; index < pkg.m_GetCount; ++index)
        {
            pkg.m_CardInfos[index] = new SLevelSelectCardInfo();
            pkg.m_CardInfos[index].m_Count = cardInfoAck.m_CardInfos[index].m_Count;
            pkg.m_CardInfos[index].m_IndexID = cardInfoAck.m_CardInfos[index].m_IndexID;
            pkg.m_CardInfos[index].m_ItemID = cardInfoAck.m_CardInfos[index].m_ItemID;
        }
        pkg.m_TempCount = cardInfoAck.m_TempCount;
        // With m_TempCount at 4, temporary indices 0 to 3 are copied and index 4 stays unset in
        // the package.
        for (int index = 0; index < pkg.m_TempCount; ++index)
        {
            pkg.m_TempCardInfos[index] = new SLevelSelectCardInfo();
            pkg.m_TempCardInfos[index].m_Count = cardInfoAck.m_TempCardInfos[index].m_Count;
            pkg.m_TempCardInfos[index].m_IndexID = cardInfoAck.m_TempCardInfos[index].m_IndexID;
            pkg.m_TempCardInfos[index].m_ItemID = cardInfoAck.m_TempCardInfos[index].m_ItemID;
        }
        for (int index = 0; index < 4; ++index)
        {
            pkg.m_PremiumCardInfo[index] = new SLevelPremiumCardInfo();
            SLevelPremiumCardInfo premiumCardInfo = pkg.m_PremiumCardInfo[index];
            premiumCardInfo.m_Cost = 1000;
            premiumCardInfo.m_CostType = (byte) 1;
            // The image field holds the UTF-8 bytes of a text key, not image data.
            premiumCardInfo.m_Image = System.Text.Encoding.UTF8.GetBytes("jiesuan;k2");
        }
        // The message is stored before the window is shown, so the window can read it when it
        // opens.
        Singleton<sdUICharacter>.Instance.SetJiesuanMsg(pkg);
        Singleton<sdUICharacter>.Instance.ShowJiesuanWnd(1);
    }

    /// <summary>
    /// Lookup order: the cached instance, then a scene object named "EyeHUD", then the prefab
    /// loaded from its asset path and instantiated. If the prefab is missing it logs an error and
    /// returns null.
    /// </summary>
    public static EyeHUD Get_instance()
    {
        if ((UnityEngine.Object) EyeHUD.m_instance == (UnityEngine.Object) null)
        {
            GameObject go = GameObject.Find("EyeHUD");
            if ((UnityEngine.Object) go == (UnityEngine.Object) null)
            {
                UnityEngine.Object asset = Resources.LoadAssetAtPath("Assets/Lorvatia/EyeHUD/EyeHUD.prefab", typeof (UnityEngine.Object));
                if (asset == (UnityEngine.Object) null)
                {
                    Debug.LogError((object) "Check !!  EyeHUD.prefab path !! ");
                    return (EyeHUD) null;
                }
                go = (GameObject) UnityEngine.Object.Instantiate(asset);
            }
            // If the found object has no EyeHUD component, the cache stays null and the next call
            // searches again.
            EyeHUD.m_instance = go.GetComponent<EyeHUD>();
        }
        return EyeHUD.m_instance;
    }

    /// <summary>
    /// Same result as Get_instance.
    /// </summary>
    public static EyeHUD ThisComponent()
    {
        return EyeHUD.Get_instance();
    }

    private void Awake()
    {
        // Runs on every Awake, including instances that are about to be destroyed.
        Screen.fullScreen = false;
        // Destroy is deferred to the end of the frame, so a duplicate still runs the rest of
        // Awake, including EyeUtil.initialize.
        if (EyeHUD.bExist)
        {
            UnityEngine.Object.Destroy((UnityEngine.Object) this.gameObject);
        }
        else
        {
            UnityEngine.Object.DontDestroyOnLoad((UnityEngine.Object) this.gameObject);
        }
        EyeHUD.bExist = true;
        // Log state is 0 when the HUD is off, 1 when it is on without file logging, and 2 when it
        // is on with file logging.
        int logState = 0;
        if (this.m_isTurningOn)
            logState = !this.m_isLog_to_file ? 1 : 2;
        EyeUtil.initialize(logState);
    }

    private void Start()
    {
    }

    private void Update()
    {
        // The copies run every frame, so inspector edits reach EyeGlobal on the next frame. The
        // debug-tutorial flag follows the master switch.
        EyeGlobal.m_isDebugTutorial = this.m_isTurningOn;
        EyeGlobal.m_isDoubleFootSound = this.m_isDoubleFootSound;
        EyeGlobal.UseFilteringActionSound = this.m_UseFilteringActionSound;
        EyeGlobal.m_isDebugPetSkill = this.m_isDebugPetSkill;
        EyeGlobal.m_isDebugFever = this.m_isDebugFever;
        EyeGlobal.m_isDebugGachaAction = this.m_isDebugGachaAction;
        EyeGlobal.isTestGodMode = this.m_isTestGodMode;
        EyeGlobal.isShowBuffDebugWindow = this.m_isShowBuffDebugWindow;
        EyeGlobal.isUseNotStepLight = this.m_isUseNotStepLight;
        EyeGlobal.isTestGodModePC = this.m_isTestGodModePC;
        EyeGlobal.isTestGodModePet = this.m_isTestGodModePet;
        EyeGlobal.isTestAvatarGacha = this.m_isTestAvatarGacha;
        EyeGlobal.m_isTestCoin = this.m_isTestCoin;
        EyeGlobal.m_isLoggingResourceCheck = this.m_isLoggingResourceCheck;
        EyeGlobal.m_hideCoinTrail = this.m_hideCoinTrail;
        EyeGlobal.m_Show4LoginCharacter = this.m_Show4LoginCharacter;
        EyeGlobal.m_coinHeight = this.m_coinHeight;
        EyeGlobal.m_appearBoundCount = this.m_appearBoundCount;
        EyeGlobal.m_bounceSpeed = this.m_bounceSpeed;
        EyeGlobal.m_coinRadius = this.m_coinRadius;
        EyeGlobal.m_moveSpeed = this.m_moveSpeed;
        EyeGlobal.m_rotateSpeed = this.m_rotateSpeed;
        EyeGlobal.m_tracking = this.m_tracking;
        // This runs before the master-switch check, so G works even with the HUD off.
        if (EyeUtil.__DebugKeyUp(KeyCode.G))
            this.m_isShowBuffDebugWindow = !this.m_isShowBuffDebugWindow;
        // One-way coupling: closing the buff window does not turn m_isDebugPetSkill back off.
        if (this.m_isShowBuffDebugWindow)
            this.m_isDebugPetSkill = true;
        // Everything below, including the shift combos, runs only with the HUD on.
        if (!this.m_isTurningOn)
            return;
        // FpsChecker.Update returns true once per accumulated period, so the string below is
        // rebuilt at that rate rather than every frame.
        if (this.m_UpdateFps.Update())
        {
            // Gives "0.1.<app_version>.<patch_version>".
            string str1 = "0.1." + (object) EyeGlobal.app_version + "." + (object) EyeGlobal.patch_version;
            string loadedLevelName = Application.loadedLevelName;
            string areaName = EyeGlobal.Area_name;
            sdGameLevel.LevelType levelType = sdGameLevel.LevelType.None;
            bool isOnStageMap = sdLevelInfo.IsOnTheStageMap();
            ulong dbid = 0;
            sdActorProperty mainCharBaseProp = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp;
            // dbid stays 0 when no main character property is loaded.
            if (mainCharBaseProp != null)
                dbid = mainCharBaseProp.DBID;
            // levelType stays None when there is no sdGameLevel instance.
            if ((bool) (UnityEngine.Object) sdGameLevel.instance)
                levelType = sdGameLevel.instance.levelType;
            this.m_string = areaName + " ] server =" + EyeGlobal.selectedServerInfo.ServerName + " /  Ver. " + str1 + ", FPS= " + (object) this.m_UpdateFps.mFps + "\n my dbid = " + (object) dbid + "/ npsn=" + EyeSDK.TOY_Npsn + "\n levelType = " + (object) levelType + "\n CurrentScene = " + loadedLevelName;
            SDNetGlobal.LogNetMessage = this.m_isLogPacket;
        }
        // Each cheat accepts both the keypad digit and the top-row digit.
        if (EyeUtil.__DebugKeyUp(KeyCode.Keypad0) || EyeUtil.__DebugKeyUp(KeyCode.Alpha0))
        {
            EyeGlobal.m_isDebugMode = !EyeGlobal.m_isDebugMode;
            Debug.Log((object) ("Toggle Debug Mode = " + (object) EyeGlobal.m_isDebugMode));
        }
        if (EyeUtil.__DebugKeyUp(KeyCode.KeypadPeriod))
        {
            Debug.Log((object) "LOAD ~!!! ");
            // Starts loading a bundled world map level by its bundle path and scene name.
            Singleton<BundleGlobal>.Instance.StartLoadBundleLevel("Level/guidemap/worldmap_2/$worldmap_2.unity.unity3d", "$worldmap_2");
        }
        // Restores all pet HP, then reactivates the pet slots on the fight UI. Nothing happens
        // without a main character.
        if (EyeUtil.__DebugKeyUp(KeyCode.Keypad1) || EyeUtil.__DebugKeyUp(KeyCode.Alpha1))
        {
            sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
            if ((bool) (UnityEngine.Object) mainChar)
            {
                mainChar.Recovery_all_pets_hp();
                Singleton<sdUICharacter>.Instance.Active_pet_slot_on_FightUI();
            }
        }
        // Kills every pet of the main character, if one exists.
        if (EyeUtil.__DebugKeyUp(KeyCode.Keypad2) || EyeUtil.__DebugKeyUp(KeyCode.Alpha2))
        {
            sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
            if ((bool) (UnityEngine.Object) mainChar)
                mainChar.Kill_all_pet();
        }
        // Lowers SP by a fixed 500.
        if (EyeUtil.__DebugKeyUp(KeyCode.Keypad4) || EyeUtil.__DebugKeyUp(KeyCode.Alpha4))
        {
            Debug.Log((object) " 내 캐릭터 sp Down");
            sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
            if ((bool) (UnityEngine.Object) mainChar)
                mainChar.AddSP(-500);
        }
        if (EyeUtil.__DebugKeyUp(KeyCode.Keypad5) || EyeUtil.__DebugKeyUp(KeyCode.Alpha5))
        {
            Debug.Log((object) " 내 캐릭터 sp UP");
            sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
            if ((bool) (UnityEngine.Object) mainChar)
                mainChar.AddSP(500);
        }
        if (EyeUtil.__DebugKeyUp(KeyCode.Keypad6) || EyeUtil.__DebugKeyUp(KeyCode.Alpha6))
        {
            Debug.Log((object) "모든 몬스터 Kill");
            sdActGameMsg.KillAllMonster();
        }
        // Halves current HP with integer division: 101 HP gives AddHP(-50), leaving 51.
        if (EyeUtil.__DebugKeyUp(KeyCode.Keypad7) || EyeUtil.__DebugKeyUp(KeyCode.Alpha7))
        {
            Debug.Log((object) "내 캐릭터 hp down ");
            sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
            if ((bool) (UnityEngine.Object) mainChar)
            {
                int currentHp = mainChar.GetCurrentHP();
                mainChar.AddHP(-currentHp / 2);
            }
        }
        // Adds half of current HP: 101 HP gives AddHP(50). Because the amount scales with current
        // HP, it never raises HP from 0.
        if (EyeUtil.__DebugKeyUp(KeyCode.Keypad8) || EyeUtil.__DebugKeyUp(KeyCode.Alpha8))
        {
            Debug.Log((object) "내 캐릭터 hp UP");
            sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
            if ((bool) (UnityEngine.Object) mainChar)
            {
                int currentHp = mainChar.GetCurrentHP();
                mainChar.AddHP(currentHp / 2);
            }
        }
        // Mutes the game: disables the @GameLevel AudioSource, hides its @BGM child, zeroes the
        // global listener volume and saves CFG_Mute as "1". Nothing happens if @GameLevel is
        // absent.
        if (EyeUtil.__DebugKeyUp(KeyCode.Keypad9) || EyeUtil.__DebugKeyUp(KeyCode.Alpha9))
        {
            GameObject gameLevel = GameObject.Find("@GameLevel");
            if ((bool) (UnityEngine.Object) gameLevel)
            {
                AudioSource component = gameLevel.GetComponent<AudioSource>();
                if ((bool) (UnityEngine.Object) component)
                    component.enabled = false;
                Transform bgm = gameLevel.transform.FindChild("@BGM");
                if ((bool) (UnityEngine.Object) bgm)
                    bgm.gameObject.SetActive(false);
                AudioListener.volume = 0.0f;
                sdConfDataMgr.Instance().SetSetting("CFG_Mute", "1");
            }
        }
        // Plus or equals sets 5x game speed; minus restores 1x.
        if (EyeUtil.__DebugKeyUp(KeyCode.KeypadPlus) || EyeUtil.__DebugKeyUp(KeyCode.Equals))
            this.SetTimeScale(5f);
        if (EyeUtil.__DebugKeyUp(KeyCode.KeypadMinus) || EyeUtil.__DebugKeyUp(KeyCode.Minus))
            this.SetTimeScale(1f);
        // Shift combos are checked last, on the same frame as the keys above.
        this.Update_debuging_key_while_pushing_shift();
    }

    /// <summary>
    /// Right Shift must be held (a held-key check, not a release check). Within that, releasing Q
    /// shows a test OK/Cancel box with no callbacks, and releasing Space prints the status line.
    /// </summary>
    private void Update_debuging_key_while_pushing_shift()
    {
        if (!EyeUtil.__DebugKey(KeyCode.RightShift))
            return;
        if (EyeUtil.__DebugKeyUp(KeyCode.Q))
            Singleton<sdUICharacter>.Instance.ShowOkCancelMsg("SSSSSSSS", (sdMsgBox.OnConfirm) null, (sdMsgBox.OnCancel) null, 0, -710f);
        if (!EyeUtil.__DebugKeyUp(KeyCode.Space))
            return;
        this.PrintOut();
    }

    private void __CallBack()
    {
        Debug.Log((object) "Call back ");
    }

    /// <summary>
    /// Time.timeScale also scales Time.deltaTime, so it changes how fast FpsChecker periods elapse.
    /// </summary>
    private void SetTimeScale(float _value)
    {
        Time.timeScale = _value;
    }

    /// <summary>
    /// Unity can call OnGUI several times per frame, once per GUI event, so the setting copies and
    /// the gacha-skip reset below repeat on each call.
    /// </summary>
    private void OnGUI()
    {
        this.m_isLoadingNow = EyeGlobal.isLoadingNow;
        if (this.m_isClearPetGachaHelp)
        {
            string setting = sdConfDataMgr.Instance().GetSetting("CFG_GachaSkip");
            if (setting == "Skip")
            {
                Debug.LogError((object) "[Clear PetGacha Help Data]");
                sdConfDataMgr.Instance().SetSetting("CFG_GachaSkip", string.Empty);
            }
        }
        EyeGlobal.m_isDebugGuide = this.m_isGuideTest;
        // Window IDs 1, 2 and 3 are distinct. GUI.Window returns the dragged rectangle, and
        // storing it back keeps the window's position between calls.
        if (this.m_isGuideTest)
            this.windowRect = GUI.Window(1, this.windowRect, new GUI.WindowFunction(this.GuideHelperWindow), "Guide Helper Window");
        if (this.m_isTurningOn)
            this.hudRect = GUI.Window(2, this.hudRect, new GUI.WindowFunction(this.HudHelperWindow), "Turning On Window");
        // These four values reach EyeGlobal only while OnGUI runs.
        EyeGlobal.m_HurtShakeMinPower = this.m_HurtShakeMinPower;
        EyeGlobal.m_HurtShakeMaxPower = this.m_HurtShakeMaxPower;
        EyeGlobal.m_HurtShakeWeight = this.m_HurtShakeWeight;
        EyeGlobal.m_HurtShakeAttenuation = this.m_HurtShakeAttenuation;
        if (!this.m_ShowPetTest)
            return;
        // The color is set back to white afterwards so GUI drawn later is not tinted cyan.
        GUI.color = Color.cyan;
        this.petWindowRect = GUI.Window(3, this.petWindowRect, new GUI.WindowFunction(this.PetTestWindow), "Pet Test Window");
        GUI.color = Color.white;
    }

    /// <summary>
    /// Shows EyeGlobal.PetDebug in a 300x200 scroll area. The scroll position is a local starting
    /// at zero on each call.
    /// </summary>
    private void PetDebugWindow(int windowID)
    {
        Vector2 scrollPosition = Vector2.zero;
        scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(300f), GUILayout.Height(200f));
        GUILayout.Label(EyeGlobal.PetDebug);
        GUILayout.EndScrollView();
        GUI.DragWindow();
    }

    private void HudHelperWindow(int windowID)
    {
        // The page button's caption shows the current page. Clicking advances it, wrapping from 1
        // back to 0.
        if (EyeUtil.AutoGBT_1st("#D.Scene = " + (object) this.m_debug_scene))
        {
            ++this.m_debug_scene;
            if (this.m_debug_scene > 1)
                this.m_debug_scene = 0;
        }
        switch (this.m_debug_scene)
        {
            case 0:
                if (EyeUtil.AutoGBT("Faster"))
                    this.SetTimeScale(5f);
                if (EyeUtil.AutoGBT("Normal"))
                    this.SetTimeScale(1f);
                if (EyeUtil.AutoGBT("all kill"))
                {
                    Debug.Log((object) "모든 몬스터 Kill");
                    sdActGameMsg.KillAllMonster();
                }
                if (EyeUtil.AutoGBT("GuidePass"))
                    this.m_isGuidePass = true;
                if (EyeUtil.AutoGBT("language_KR"))
                    sdConfDataMgr.Instance().SetSetting("dsb_Language", "ko");
                if (EyeUtil.AutoGBT("language_JP"))
                    sdConfDataMgr.Instance().SetSetting("dsb_Language", "jp");
                if (EyeUtil.AutoGBT("Clear PetHelp"))
                    this.m_isClearPetGachaHelp = !this.m_isClearPetGachaHelp;
                if (EyeUtil.AutoGBT("BACK_key"))
                    this.m_isBackKeyLog = !this.m_isBackKeyLog;
                if (EyeUtil.AutoGBT("BACK_test"))
                {
                    // Calls Open_n_close_test every 0.5 s, starting immediately. Each click adds
                    // another repeating call.
                    this.InvokeRepeating("Open_n_close_test", 0.0f, 0.5f);
                    break;
                }
                break;
            case 1:
                if (EyeUtil.AutoGBT("goLOGO"))
                    this.On_Move_to_LOGO();
                if (EyeUtil.AutoGBT("Args"))
                {
                    string args = EyeSDK.GetArgumentWhenStart();
                    Debug.LogError((object) ("hud] ARGS = " + args));
                }
                if (EyeUtil.AutoGBT("Lobi"))
                {
                    Debug.LogError((object) "Move_to_Lobi_for_mission");
                    EyeSDK.Move_to_Lobi_for_mission();
                }
                if (EyeUtil.AutoGBT("LINE party"))
                {
                    new eyeSnsInviteWnd().Send_invite_message("btn_line");
                }
                if (EyeUtil.AutoGBT("Twitter party"))
                {
                    new eyeSnsInviteWnd().Send_invite_message("btn_twitter");
                }
                if (EyeUtil.AutoGBT("Twitter Log"))
                {
                    // The link is two localized texts joined together. Only the second part is
                    // URL-escaped, and only in the editor or on Android.
                    string url1 = EyeLocale.GetLocalText("6570");
                    string url2 = EyeLocale.GetLocalText("6711");
                    if (Application.isEditor || Application.platform == RuntimePlatform.Android)
                        url2 = WWW.EscapeURL(url2, System.Text.Encoding.UTF8);
                    string url3 = url1 + url2;
                    Application.OpenURL(url3);
                }
                if (EyeUtil.AutoGBT("Toy_convert"))
                {
                    EyeSDK.ShowConvertMember();
                }
                // Logs out through the SDK and also clears the SDK login flag.
                if (EyeUtil.AutoGBT("logout"))
                {
                    EyeSDK.LogOut();
                    EyeSDK.SetLoginFlag(false);
                }
                if (EyeUtil.AutoGBT("cur_toy"))
                {
                    EyeSDK.__log_login_type("eyehud");
                }
                if (EyeUtil.AutoGBT("HideSoftKey"))
                {
                    EyeSDK.Disable_SoftKey();
                }
                if (EyeUtil.AutoGBT("Vibe"))
                {
                    EyeSDK.Vibrate();
                }
                if (EyeUtil.AutoGBT("10_Adjust_log"))
                {
                    EyeSDK.SendEventOfAdjust(eAdjustName.Purchase, 10.0);
                }
                // The button is always drawn, but the failure handler runs only when a LoginUI
                // exists, and it receives the code 99.
                if (EyeUtil.AutoGBT("LoginFailed") && (UnityEngine.Object) LoginUI.ThisComponent() != (UnityEngine.Object) null)
                {
                    LoginUI.ThisComponent().On_SDK_login_failed(99);
                }
                break;
        }
        // The stack dump replaces m_string until the next periodic rebuild in Update.
        if (this.m_isBackKeyLog)
            this.m_string = UIMgr.__print_ui_Stack("OnGUI");
        GUI.Label(new Rect(10f, 10f, (float) (Screen.width / 2), (float) Screen.height), this.m_string);
        // DragWindow with no rectangle makes the whole window a drag handle. It comes last so the
        // buttons above receive clicks first.
        GUI.DragWindow();
    }

    /// <summary>
    /// Shows the current guide step from EyeGlobal, turning the three numeric type codes into names
    /// with the helpers below. It can also save a guide class and ID to the role settings.
    /// </summary>
    private void GuideHelperWindow(int windowID)
    {
        string sceneInfo = string.Empty + "\n[Current Scene] : " + Application.loadedLevelName + "\n\n";
        string str = (sceneInfo + "[Is Done PetGuide] : " + (object) EyeGlobal.isDonePetGuide() + "\n\n") + "[IsPlayGuide] : " + (object) EyeGlobal.IsPlayGuide() + "\n\n" + "[Guide Index] : " + (object) EyeGlobal.m_current_guide_id + "\n\n" + "[ClassID] : " + EyeGlobal.m_current_guide_classid + "\n[Con Type] : " + this.GetGuideConditionType((int) EyeGlobal.m_current_guide_conType) + "\n[Event Type] : " + this.GetGuideEventType((int) EyeGlobal.m_current_guide_eventType) + "\n[Op Type] : " + this.GetGuideOperationType((int) EyeGlobal.m_current_guide_opType) + "\n[Op Param] : " + EyeGlobal.m_current_guide_opParam + "\n[Con Param] : " + EyeGlobal.m_current_guide_conParam + "\n[Event Param] : " + EyeGlobal.m_current_guide_conParam + "\n[isLock] : " + (object) EyeGlobal.m_current_guide_isLock + "\n[isSkip] : " + (object) EyeGlobal.m_current_guide_isSkip + "\n[isSave] : " + (object) EyeGlobal.m_current_guide_isSave;
        GUI.Label(new Rect(10f, 10f, (float) (Screen.width / 2), (float) Screen.height), str);
        // The text field accepts at most 25 characters.
        this.guideStep = GUI.TextField(new Rect(10f, 300f, 60f, 20f), this.guideStep, 25);
        if (GUI.Button(new Rect(80f, 240f, 100f, 20f), "Save Class"))
        {
            // Input must split into exactly two parts: "3|12" stores class "3" and ID "12". Input
            // with no bar or with two bars is ignored.
            string[] strArray = this.guideStep.Split('|');
            if (strArray != null && strArray.Length == 2)
            {
                Debug.Log((object) ("Input - Class : " + strArray[0] + "\tID : " + strArray[1]));
                sdConfDataMgr.Instance().SetRoleSettingCach("GuideClass", strArray[0]);
                sdConfDataMgr.Instance().SetRoleSettingCach("GuideID", strArray[1]);
                // The values are cached for the role before the config update is sent, so the
                // update carries them.
                sdConfDataMgr.Instance().SendClientConfigUpdate();
            }
        }
        GUI.DragWindow();
    }

    private void PetTestWindow(int windowID)
    {
        this.m_isMonsterUseAI = GUILayout.Toggle(this.m_isMonsterUseAI, "몬스터 A.I 사용");
        GUI.DragWindow();
    }

    /// <summary>
    /// Returns " [Name] - n" for codes 0 to 20, e.g. 4 gives " [Get Item] - 4". Any other value
    /// gives an empty string.
    /// </summary>
    private string GetGuideConditionType(int gap)
    {
        string str = string.Empty;
        switch (gap)
        {
            case 0:
                str = " [None] - " + (object) gap;
                break;
            case 1:
                str = " [Level] - " + (object) gap;
                break;
            case 2:
                str = " [FB] - " + (object) gap;
                break;
            case 3:
                str = " [FB Pass] - " + (object) gap;
                break;
            case 4:
                str = " [Get Item] - " + (object) gap;
                break;
            case 5:
                str = " [Get Pet] - " + (object) gap;
                break;
            case 6:
                str = " [Click] - " + (object) gap;
                break;
            case 7:
                str = " [Use Item] - " + (object) gap;
                break;
            case 8:
                str = " [Pet Level] - " + (object) gap;
                break;
            case 9:
                str = " [Enter Trigger] - " + (object) gap;
                break;
            case 10:
                str = " [Leave Trigger] - " + (object) gap;
                break;
            case 11:
                str = " [In WorldMap] - " + (object) gap;
                break;
            case 12:
                str = " [Exist Obj] - " + (object) gap;
                break;
            case 13:
                str = " [No Obj] - " + (object) gap;
                break;
            case 14:
                str = " [Better Equip] - " + (object) gap;
                break;
            case 15:
                str = " [Unlock] - " + (object) gap;
                break;
            case 16:
                str = " [Level Unlock] - " + (object) gap;
                break;
            case 17:
                str = " [Change Mode] - " + (object) gap;
                break;
            case 18:
                str = " [Boss Skill] - " + (object) gap;
                break;
            case 19:
                str = " [Has Task] - " + (object) gap;
                break;
            case 20:
                str = " [Task Finish] - " + (object) gap;
                break;
        }
        return str;
    }

    /// <summary>
    /// Matches one exact value per case, so a value with two bits set, such as 3 (1|2), falls
    /// through to an empty string.
    /// </summary>
    private string GetGuideOperationType(int gap)
    {
        string str = string.Empty;
        switch (gap)
        {
            case 0:
                str = " [None] - " + (object) gap;
                break;
            case 1:
                str = " [Show Arrow] - " + (object) gap;
                break;
            case 2:
                str = " [Show Point] - " + (object) gap;
                break;
            case 4:
                str = " [Show Word] - " + (object) gap;
                break;
            case 8:
                str = " [Show Effect] - " + (object) gap;
                break;
            case 16:
                str = " [Hide Obj] - " + (object) gap;
                break;
            case 32:
                str = " [Show Obj] - " + (object) gap;
                break;
            case 64:
                str = " [Point Equip] - " + (object) gap;
                break;
            case 128:
                str = " [Jump Map] - " + (object) gap;
                break;
            case 256:
                str = " [Small Word] - " + (object) gap;
                break;
            case 512:
                str = " [Spec] - " + (object) gap;
                break;
            case 1024:
                str = " [Open Frame] - " + (object) gap;
                break;
            case 2048:
                str = " [Point Item Up] - " + (object) gap;
                break;
            case 4056:
                str = " [LockTown] - " + (object) gap;
                break;
            case 8192:
                str = " [Point Act] - " + (object) gap;
                break;
        }
        return str;
    }

    /// <summary>
    /// Codes 0 to 5 get a name; anything else returns an empty string.
    /// </summary>
    private string GetGuideEventType(int gap)
    {
        string str = string.Empty;
        switch (gap)
        {
            case 0:
                str = " [None] - " + (object) gap;
                break;
            case 1:
                str = " [Click] - " + (object) gap;
                break;
            case 2:
                str = " [EnterTrigger] - " + (object) gap;
                break;
            case 3:
                str = " [LeaveTrigger] - " + (object) gap;
                break;
            case 4:
                str = " [Slide] - " + (object) gap;
                break;
            case 5:
                str = " [Time] - " + (object) gap;
                break;
        }
        return str;
    }

    /// <summary>
    /// Routes true to On_y and false to On_n. Each one logs a letter and shows it as a green or red
    /// message line.
    /// </summary>
    private void On_YesNo(bool _is)
    {
        if (_is)
            this.On_y();
        else
            this.On_n();
    }

    private void On_y()
    {
        Debug.LogError((object) "Y");
        Singleton<sdUICharacter>.Instance.ShowMsgLine("Y", MSGCOLOR.Green);
    }

    private void On_n()
    {
        Debug.LogError((object) "N");
        Singleton<sdUICharacter>.Instance.ShowMsgLine("N", MSGCOLOR.Red);
    }

    /// <summary>
    /// Sends the same status text to the on-screen message line and to EyeUtil.Log.
    /// </summary>
    private void PrintOut()
    {
        Singleton<sdUICharacter>.Instance.ShowMsgLine(this.m_string, MSGCOLOR.Green);
        EyeUtil.Log(this.m_string);
    }

    public void try_login_by_http()
    {
        // The coroutine is started by its name string, so renaming the method requires changing
        // this string. The same string is what StopCoroutine would take.
        this.StartCoroutine("IE_try_login_by_http");
    }

    private IEnumerator IE_try_login_by_http()
    {
        string server_group = EyeGlobal.selectedServerInfo.ServerID;
        string type = string.Empty;
        string token = string.Empty;
        // Both SDK cases build the same "npsn;token" pair. Only when neither applies does it fall
        // back to the "pt" type with the stored user name.
        if (EyeSDK.ThisComponent().bUseToyLogin)
        {
            type = "toy";
            token = EyeSDK.TOY_Npsn + ";" + EyeSDK.TOY_NpToken;
        }
        else if (EyeSDK.IsLogined())
        {
            type = "toy";
            token = EyeSDK.TOY_Npsn + ";" + EyeSDK.TOY_NpToken;
        }
        else
        {
            type = "pt";
            token = SDGlobal.ptUserName + ";12345";
        }
        // token_len is the character count of the combined token string.
        int token_len = token.Length;
        int resource_lv = 0;
        uint market_id = 0;
        // Resource level and market ID are chosen per platform: editor 1/5, Android 1/SDK market
        // ID, iPhone 2/1, anything else 0/0.
        if (Application.isEditor)
        {
            resource_lv = 1;
            market_id = 5U;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            resource_lv = 1;
            market_id = (uint) EyeSDK.Fenvirio_MarketId;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            resource_lv = 2;
            market_id = 1U;
        }
        else
        {
            resource_lv = 0;
            market_id = 0U;
        }
        string countryCode = EyeSDK.countryCode;
        string url = "http://" + EyeGlobal.selectedServerInfo.IP + ":" + EyeGlobal.selectedServerInfo.Port + "/login?server_group=" + server_group + "&type=" + type + "&token=" + token + "&token_len=" + (object) token_len + "&resource_lv=" + (object) resource_lv + "&market_id=" + (object) market_id + "&country_code=" + countryCode + "&NPLoginType=" + (object) EyeSDK.Get_sdk_login_type();
        // The token always contains ';' and so is never empty, which keeps Replace from throwing.
        // Every occurrence of it in the logged URL is masked.
        EyeUtil.Log("login url = " + url.Replace(token, "****"));
        // Both the error path and the success path end in break, so each call makes exactly one
        // request.
        while (true)
        {
            using (WWW w = new WWW(url))
            {
                // The coroutine resumes only after the WWW request has finished, successfully or
                // not.
                yield return (object) w;
                // On error, the waiting message stops and the enter-game button comes back, so the
                // user can retry.
                if (w.error != null)
                {
                    EyeUtil.LogError("[ X ] received fail Error = " + (object) w.error);
                    if ((UnityEngine.Object) LoginUI.ThisComponent() != (UnityEngine.Object) null)
                    {
                        LoginUI.ThisComponent().Stop_WaitingMent();
                        LoginUI.ThisComponent().ShowEnterGameButton(true);
                    }
                    w.Dispose();
                    break;
                }
                EyeUtil.Log(" [ O ] received text = " + (object) w.text);
                string responseText = w.text;
                LGPKG_LOGIN_ACK _msg = new LGPKG_LOGIN_ACK();
                // The parse result replaces the object created on the line above, and is then
                // handed to SDNetGlobal's login handler.
                _msg = EyeJson.Parse<LGPKG_LOGIN_ACK>(responseText);
                SDNetGlobal.OnMessage_LGPKG_LOGIN_ACK(_msg);
                break;
            }
        }
    }

    /// <summary>
    /// Called on both pause and resume. Resume alone does work: it leaves fullscreen, then, only on
    /// the world map, reloads the config text (editor only) before inspecting and processing start
    /// arguments, in that order.
    /// </summary>
    public void OnApplicationPause(bool isPaused)
    {
        Debug.Log((object) ("eyehud] OnApplicationPause isPaused = " + (object) isPaused));
        if (isPaused)
            return;
        Screen.fullScreen = false;
        if (!EyeGlobal.IsWorldMap("now"))
            return;
        if (Application.isEditor)
            ConfigTxtMgr.load();
        EyeArguments.Inspect_arguments();
        EyeArguments.Process_when_resume();
    }

    /// <summary>
    /// Removes the object named NGUIRoot, if there is one, and then loads the scene named "logo".
    /// The HUD itself survives the load through DontDestroyOnLoad.
    /// </summary>
    private void On_Move_to_LOGO()
    {
        Debug.Log((object) "On_Move_to_LOGO() ");
        GameObject nguiRoot = GameObject.Find("NGUIRoot");
        if ((bool) (UnityEngine.Object) nguiRoot)
            UnityEngine.Object.Destroy((UnityEngine.Object) nguiRoot);
        Application.LoadLevel("logo");
    }

    /// <summary>
    /// Opens the role window and immediately triggers the back action. The BACK_test button repeats
    /// this through InvokeRepeating.
    /// </summary>
    private void Open_n_close_test()
    {
        Singleton<sdUICharacter>.Instance.ShowRoleWnd(true);
        UIMgr.OnClick_Back();
    }

    /// <summary>
    /// Its field names match the query keys built in IE_try_login_by_http.
    /// </summary>
    [Serializable]
    public class loginParam
    {
        public string server_group;
        public string type;
        public string token;
        public int token_len;
        public int resource_lv;
        public uint market_id;
        public string country_code;
        public string NPLoginType;
    }

    /// <summary>
    /// Counts frames until the accumulated Time.deltaTime reaches one second, then publishes the
    /// count in mFps and reports true for that frame.
    /// </summary>
    public class FpsChecker
    {
        private float mCurPeriod;
        private int mCurFrame;
        public int mFps;

        public FpsChecker()
        {
            this.Initialize();
        }

        public void Initialize()
        {
            this.mCurPeriod = 0.0f;
            this.mCurFrame = 0;
            this.mFps = 0;
        }

        public bool Update()
        {
            // deltaTime is scaled time: at a time scale of 5, a period closes after about 0.2 real
            // seconds.
            this.mCurPeriod += Time.deltaTime;
            if ((double) this.mCurPeriod >= 1.0)
            {
                // Subtracting 1 instead of zeroing carries the overshoot into the next period:
                // 1.03 becomes 0.03.
                --this.mCurPeriod;
                this.mFps = this.mCurFrame;
                this.mCurFrame = 0;
                return true;
            }
            ++this.mCurFrame;
            return false;
        }
    }
}
