/*
 * Plays a boss entrance cutscene as a staged state machine driven by Update, then hands control
 * back to the player. SetTarget saves the main camera transform and freezes the area's monsters,
 * the main character and its retainers. It then spawns the boss-show UI. Update advances mnStage
 * from 1 to 4 on unscaled time: it moves the camera to CameraNodeRoot, plays the birth animation
 * and audio, shows the ink overlay and restores the camera. Stage4End undoes the freeze, restores
 * the UI and fires the leave receivers. ForceFinish reaches it early on a second key press.
 */
using System;
using UnityEngine;

public class sdMovieScene : sdBaseTrigger
{

   
    /// <summary>
    /// Cutscene stage: 0 means idle or finished, and 1 to 4 are the running steps in Update. It
    /// defaults to 0, so until SetTarget runs Update only resets the BGM volume.
    /// </summary>
    int mnStage;
    /// <summary>
    /// BGM volume restored in stage 0. It is captured in Start and again just before muting for the
    /// birth audio.
    /// </summary>
    private float bgmVolume;

    /// <summary>
    /// the movie camera fieldOfView
    /// </summary>
    public float fieldofview = 28f;

    /// <summary>
    /// Static, so MovieScene reports whether any instance is mid-cutscene. StartBossShow sets it
    /// and Stage4End clears it.
    /// </summary>
    private static bool m_isMovieScene = false;
    public static bool MovieScene { get { return m_isMovieScene; } }

    UnityEngine.Camera mMainCamera;

    sdLevelArea levelArea;
    GameObject bossShow;
    GameObject beginShow;
    GameObject inkShow;
    GameObject screenMask;
    UILabel lb_bossName;
    GameObject lb_pass;
    /// <summary>
    /// Length of stage 3 in seconds. With inkshowTime at 2.6, the ink overlay appears 1.4 seconds
    /// into the stage.
    /// </summary>
    public float animationTime = 4f;
    /// <summary>
    /// Local position of the ink overlay. A value within 0.1 of zero on both axes is replaced with
    /// (150, -200) when the ink is shown.
    /// </summary>
    public Vector2 mInkPos = new Vector2(150, -200);
    private string mBossName = string.Empty;
    /// <summary>
    /// 启动运镜脚步后立刻对地图镜头处理
    /// </summary>
    private float beginshowTime = 1.2f;
    /// <summary>
    /// 怪物水墨出生动画出现后，如果镜头在当前镜头，那么开始缩小 mask
    /// </summary>
    private float inkshowTime = 2.6f;
    /// <summary>
    /// 怪物开启出生动画时开始
    /// </summary>
    private float enterTime = 0.4f;
    /// <summary>
    /// Seconds stage 4 waits before calling Stage4End.
    /// </summary>
    private float leaveTime = 0.5f;

    public string mbornAnimNext;
    public string mbornAudio;
    /// <summary>
    /// Extra seconds added to enterTime before stage 2 plays the birth animation.
    /// </summary>
    public float mAniStartDelay;

    /// <summary>
    /// The first key press sets this and shows the skip label, and a second press calls
    /// ForceFinish.
    /// </summary>
    bool mbClickPass = false;
    /// <summary>
    /// Set by CheckLevelID. While true, key presses cannot skip the cutscene.
    /// </summary>
    private bool mbFirst;
    /// <summary>
    /// Cleared after the first playback, so the birth animation and audio start at most once per
    /// instance.
    /// </summary>
    private bool bPlayShowAnimation = true; 

    protected override void Start()
    {
        // BGM is taken from the scene's Sound_bgm object and set to the global volume, which
        // becomes the value stage 0 restores.
        GameObject bgm = GameObject.Find("Sound_bgm");
        if (bgm != null)
        {
            BGM = bgm.GetComponent<AudioSource>();
            BGM.audio.volume = EyeGlobal.m_BgmSoundVolume;       
            bgmVolume = BGM.audio.volume;           
        }
    }
        
    /// <summary>
    /// Hides each ImageText_prefab(Clone) that is a direct child of the UI camera. Deeper
    /// descendants are not visited.
    /// </summary>
    void ClearBubble()
    {
        if (Singleton<sdGlobalDatabase>.Instance.UICamera == null)
            return;
        for (int i = 0; i < Singleton<sdGlobalDatabase>.Instance.UICamera.transform.childCount; ++i)
        {
            Transform t = Singleton<sdGlobalDatabase>.Instance.UICamera.transform.GetChild(i);
            if (t != null && t.gameObject.name == "ImageText_prefab(Clone)")
            {
                t.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Main camera local transform and field of view captured in SetTarget and written back in
    /// stage 3 or ForceFinish.
    /// </summary>
    Vector3 cameraSavePositon;
    Vector3 cameraSaveScale;
    Quaternion cameraSaveRoate;
    float cameraSavefov;
    /// <summary>
    /// Starts the cutscene for boss obj, whose sdGameMonster supplies the name and animations, in
    /// area, whose monsters are frozen. Camera state is saved before StartBossShow because later
    /// stages restore exactly these values.
    /// </summary>
    public void SetTarget(GameObject obj, sdLevelArea area)
    {
        Singleton<CommonMemmory>.Instance.ClearResourceImmediate(0.01f);
        Singleton<sdUICharacter>.Instance.bBossMovie = true;
        mbClickPass = false;

        // Ticks are 100 ns units, so dividing by 10,000,000 gives whole seconds. Stage4End
        // subtracts this to report the cutscene length.
        m_StartTime = System.DateTime.Now.Ticks / 10000000;

        levelArea = area;
        mMainCamera = sdGameLevel.instance.mainCamera.camera;
        // The original parent is kept so the camera can be reparented back after stage 1 moves it
        // under CameraNodeRoot.
        CameraParent = mMainCamera.transform.parent;

        cameraSavePositon = mMainCamera.transform.localPosition;
        cameraSaveScale = mMainCamera.transform.localScale;
        cameraSaveRoate = mMainCamera.transform.localRotation;
        cameraSavefov = mMainCamera.fieldOfView;

        // mbFirst must be set here, before Update checks it to decide whether key presses may
        // skip.
        CheckLevelID();
        SetTargetEffectVisible(false);
        ClearBubble();

        sdGameLevel.instance.SetFingerObjectActive(false);

        // IDLE and LIMIT_SKILL are added to the area's monsters, the main character and each
        // retainer. Stage4End removes the same two states.
        HeaderProto.ECreatureActionState[] status = new HeaderProto.ECreatureActionState[2]; 
        status[0] = HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_IDLE;
        status[1] = HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_LIMIT_SKILL;
  
        levelArea.SetMonsterStatus(status, true);
        for (int i = 0; i < status.Length; i++)
        {
            Singleton<sdGlobalDatabase>.Instance.mainChar.AddDebuffState(status[i]);
            for (int j = 0; j < Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer.Count; j++)
            {
                sdGameActor tempActor = (sdGlobalDatabase.Instance as sdGlobalDatabase).mainChar.Retainer[j];
                if (null != tempActor)
                    tempActor.AddDebuffState(status[i]);

                // Pets also lose their HP bar for the cutscene. Stage4End restores it only for
                // pets still alive.
                if (null != tempActor && tempActor.actorType == ActorType.AT_Pet)
                {
                    ((sdGameMonster)tempActor).DeactiveHPUI();
                }
            }
        }

        //主角随动暂停
        sdGameLevel.instance.mainCamera.MainCharFollow = false;

        gameMonster = obj.GetComponent<sdGameMonster>();
        // The trigger's @RenderNode child stays on the Collider layer until stage 2 or ForceFinish
        // switches it to Monster.
        RenderNode = base.gameObject.transform.FindChild("@RenderNode").gameObject;
        NGUITools.SetChildLayer(RenderNode.transform, LayerMask.NameToLayer("Collider"));

        // The node three levels above CameraNodeRoot stays inactive until stage 1 enables it.
        if (CameraNodeRoot != null)
            CameraNodeRoot.transform.parent.parent.parent.gameObject.SetActive(false);      

        if (gameMonster != null)
        {
            sdMonsterProperty property = sdConfDataMgr.Instance().MonsterProperty[gameMonster.templateId] as sdMonsterProperty;
            if (property != null)
            {
                mBossName = property.Name;
            }
        }
        ResLoadParams loadparam = new ResLoadParams();
        
        StartBossShow();
        // Enter receivers fire here with a null object, but WhenEnterTrigger passes this
        // gameObject on to them.
        WhenEnterTrigger(null, null);
        // mnStage is 0 here only when StartBossShow returned early for a missing prefab. The
        // cutscene then ends at once and the freeze above is undone.
        if (mnStage == 0)
            Stage4End();
    }

    /// <summary>
    /// The last digit of the level id picks a difficulty key in role settings. mbFirst is true when
    /// nothing is stored or the id exceeds the stored one, and then the id is saved. For example,
    /// 1022 maps to level_Middle: with 1012 stored, 1022 &gt; 1012 gives true and stores 1022,
    /// while replaying 1012 later gives false. Digits other than 1 to 3 always count as first.
    /// </summary>
    private void CheckLevelID()
    {
        int nCurLevelId = sdLevelInfo.GetCurLevelId();
        int res = nCurLevelId % 10;
        switch (res)
        {
            case 1:
                string normalLv = sdConfDataMgr.Instance().GetRoleSetting("level_Normal");
                if (normalLv == string.Empty)
                {
                    mbFirst = true;
                }
                else
                {
                    int lv = int.Parse(normalLv);
                    mbFirst = nCurLevelId > lv ? true : false;
                }
                if (mbFirst)
                {
                    sdConfDataMgr.Instance().SetRoleSetting("level_Normal", nCurLevelId.ToString());
                }
                break;

            case 2:
                string middleLv = sdConfDataMgr.Instance().GetRoleSetting("level_Middle");
                if (middleLv == string.Empty)
                {
                    mbFirst = true;
                }
                else
                {
                    int lv = int.Parse(middleLv);
                    mbFirst = nCurLevelId > lv ? true : false;
                }
                if (mbFirst)
                {
                    sdConfDataMgr.Instance().SetRoleSetting("level_Middle", nCurLevelId.ToString());
                }
                break;

            case 3:
                string highLv = sdConfDataMgr.Instance().GetRoleSetting("level_High");
                if (highLv == string.Empty)
                {
                    mbFirst = true;
                }
                else
                {
                    int lv = int.Parse(highLv);
                    mbFirst = nCurLevelId > lv ? true : false;
                }
                if (mbFirst)
                {
                    sdConfDataMgr.Instance().SetRoleSetting("level_High", nCurLevelId.ToString());
                }
                break;
                
            default:
                mbFirst = true;
                break;
        }
    }

    void SetTargetEffectVisible(bool bVisible)
    {
        float pos = bVisible ? 1.5f : 0f;
        // The Movie flag is set to the opposite of bVisible for the main character and each pet
        // retainer.
        if (Singleton<sdGlobalDatabase>.Instance.mainChar != null && Singleton<sdGlobalDatabase>.Instance.mainChar.TargetEffectTarget != null)
            Singleton<sdGlobalDatabase>.Instance.mainChar.TargetEffectTarget.Movie = !bVisible;

        for (int i = 0; i < Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer.Count; ++i)
        {
            var retainer = Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer[i];

            if (retainer != null && retainer.actorType == ActorType.AT_Pet)
            {
                sdGameMonster pet = retainer as sdGameMonster;
                if (pet.TargetEffectTarget != null)
                    pet.TargetEffectTarget.Movie = !bVisible;
            }
        }
    }

    /// <summary>
    /// Does nothing without sdBigMemory.mBossShow, which leaves mnStage unchanged.
    /// </summary>
    void StartBossShow()
    {
        if (sdBigMemory.mBossShow == null)
            return;
        Send_SELF_H_CHECK_NTF();
        // The instance is parented to the UI camera at unit scale. Its BossShow, InkShow,
        // ScreenMask and Label_pass children are then looked up by path.
        bossShow = Instantiate(sdBigMemory.mBossShow) as GameObject;
        bossShow.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
        bossShow.transform.localScale = Vector3.one;
        bossShow.SetActive(true);

        beginShow = bossShow.transform.FindChild("BossShow").gameObject;
        inkShow = bossShow.transform.FindChild("InkShow").gameObject;
        inkShow.SetActive(false);
        screenMask = bossShow.transform.FindChild("ScreenMask").gameObject;
        screenMask.SetActive(true);
        lb_bossName = inkShow.transform.FindChild("Panel_ink2/Sprite_ink2/Label_boss").GetComponent<UILabel>();
        lb_bossName.text = mBossName;
        lb_pass = bossShow.transform.FindChild("Label_pass").gameObject;
        lb_pass.SetActive(false);
        Singleton<sdUICharacter>.Instance.HideFightUi();
        m_fTime = 0;
        // Resets the timer and enters stage 1, and MovieScene reports true from here on.
        mnStage = 1;
        m_isMovieScene = true;
    }

    /// <summary>
    /// Sends the EyeGlobal counters only while sdLevelInfo reports the stage map. Otherwise nothing
    /// is sent.
    /// </summary>
    void Send_SELF_H_CHECK_NTF()
    {
        bool bInBattle = sdLevelInfo.IsOnTheStageMap();
        if (!bInBattle)
        {
            return;
        }
        SDNetGlobal.SendMessage(new CliProto.CS_SELF_H_CHECK_NTF
        {
            m_HackComboCount = EyeGlobal.m_nHackComboCount,
            m_HackDamagedCount = EyeGlobal.m_nHackDamagedCount,
            m_HackMoveSpeed = EyeGlobal.m_nHackMoveSpeed,
            m_Check = EyeGlobal.m_nHackCheck
        }
        );
    }

    /// <summary>
    /// Every stage uses Time.unscaledDeltaTime, so the cutscene runs in real time regardless of
    /// Time.timeScale. Each running stage calls HideFightUi every frame, so the fight UI stays
    /// hidden throughout.
    /// </summary>
    void Update()
    {
        switch (mnStage)
        {
            case 0:
                ResetBGmVolume();
                return;

            //BOSS登场
            case 1:
                Singleton<sdUICharacter>.Instance.HideFightUi();
                m_fTime += Time.unscaledDeltaTime;
                // After 1.2 seconds the camera moves under CameraNodeRoot with zero offset, a -90
                // degree yaw and fieldofview. Without CameraNodeRoot the camera stays put, but the
                // stage still advances.
                if (m_fTime > beginshowTime)
                {
                    if (CameraNodeRoot != null)
                    {
                        mMainCamera.transform.parent = CameraNodeRoot.transform;
                        mMainCamera.transform.localPosition = Vector3.zero;
                        mMainCamera.transform.localScale = Vector3.one;
                        mMainCamera.transform.localRotation = Quaternion.Euler(0, -90, 0);
                        mMainCamera.fieldOfView = fieldofview;
                        CameraNodeRoot.transform.parent.parent.parent.gameObject.SetActive(true);
                    }
                    m_fTime = 0;
                    mnStage = 2;
                }
                break;

            //怪物进入
            case 2:
                Singleton<sdUICharacter>.Instance.HideFightUi();
                m_fTime += Time.unscaledDeltaTime;
                // With the defaults, this fires 0.4 seconds plus mAniStartDelay into stage 2.
                if (m_fTime > enterTime + mAniStartDelay)
                {
                    if (bPlayShowAnimation && gameMonster != null)
                    {
                        //如果有出生动画，那么就播放
                        NGUITools.SetChildLayer(RenderNode.transform, LayerMask.NameToLayer("Monster"));
                        AnimationState state = gameMonster.AnimController[mbornAnimNext];
                        if (state != null)
                        {
                            state.wrapMode = WrapMode.Once;
                            state.layer = 11;
                            // StopSameLayer stops only other animations on layer 11.
                            gameMonster.AnimController.Play(mbornAnimNext, PlayMode.StopSameLayer);
                        }
                        if (mbornAudio != null && mbornAudio.Length > 0)
                        {
                            Singleton<sdUICharacter>.Instance.PlayAudio(mbornAudio, 1.0f);
                            if (BGM != null)
                            {
                                BGM.audio.volume = EyeGlobal.m_BgmSoundVolume;
                                bgmVolume = BGM.audio.volume;
                                BGM.audio.volume = 0f;
                            }
                        }
                        bPlayShowAnimation = false;                     
                    }
                    m_fTime = 0;
                    mnStage = 3;
                }
                break;

            //等待出生动画，期间显示水墨，结束后镜头回到之前的眼位
            case 3:
                Singleton<sdUICharacter>.Instance.HideFightUi();
                m_fTime += Time.unscaledDeltaTime;
                // With the defaults, the ink appears at 1.4 seconds (4 - 2.6), the camera and mask
                // are restored at 4 seconds, and stage 4 begins.
                if (m_fTime >= animationTime)
                {
                    mMainCamera.transform.parent = CameraParent;
                    mMainCamera.transform.localPosition = cameraSavePositon;
                    mMainCamera.transform.localScale = cameraSaveScale;
                    mMainCamera.transform.localRotation = cameraSaveRoate;
                    mMainCamera.fieldOfView = cameraSavefov;
                    screenMask.SetActive(false);

                    m_fTime = 0;
                    mnStage = 4;
                }
                else if (m_fTime >= animationTime - inkshowTime)
                {
                    // This branch runs every frame from 1.4 seconds on, so activeSelf guards the
                    // one-time setup.
                    if (!inkShow.activeSelf)
                    {
                        inkShow.SetActive(true);
                        if (mInkPos.x < 0.1f && mInkPos.y < 0.1f && mInkPos.x > -0.1f && mInkPos.y > -0.1f)
                        {
                            mInkPos = new Vector2(150, -200);
                        }

                        inkShow.transform.localPosition = mInkPos;
                        // The mask child is offset by the negated position, so it stays at the
                        // boss-show origin while the ink moves.
                        inkShow.transform.FindChild("mask").localPosition = new Vector3(-mInkPos.x, -mInkPos.y, 0f);
                    }
                }
                break;

            //0.5秒主角回到眼前，结束运镜
            case 4:
                Singleton<sdUICharacter>.Instance.HideFightUi();
                m_fTime += Time.unscaledDeltaTime;
                if (m_fTime >= leaveTime)
                {
                    Stage4End();
                }
                break;
        }
        // Reached only in stages 1 to 4, because stage 0 returns early. On a first play (mbFirst),
        // key presses are ignored.
        if (Input.anyKeyDown)
        {
            if (mbFirst)
            {
                return;
            }
            if (mbClickPass)
            {
                ForceFinish();
            }
            else
            {
                mbClickPass = true;
                lb_pass.SetActive(true);
            }
        }   
    }

    /// <summary>
    /// Runs each frame in stage 0, so any other change to the BGM volume is overwritten with
    /// bgmVolume while this trigger is idle.
    /// </summary>
    private void ResetBGmVolume()
    {
        if (BGM != null)
        {
            BGM.audio.volume = bgmVolume;
        }
    }
    
    // UI和主角回到状态
    void Stage4End()
    {       
        //主角随动开启
        sdGameLevel.instance.mainCamera.MainCharFollow = true;
        sdGameLevel.instance.SetFingerObjectActive(true);

        // The fight UI comes back everywhere except the world map.
        if (sdGameLevel.instance.levelType != sdGameLevel.LevelType.WorldMap)
            Singleton<sdUICharacter>.Instance.ShowFightUi();
        Singleton<sdUICharacter>.Instance.StartBossTime();
        SetTargetEffectVisible(true);
        Singleton<sdUICharacter>.Instance.bBossMovie = false;

        GameObject fightUI = Singleton<sdUICharacter>.Instance.GetFightUi();
        if (fightUI != null)
        {
            sdFightUi ui = fightUI.GetComponent<sdFightUi>();
            if (ui != null)
            {
                // Passes the cutscene length in whole seconds, measured from SetTarget.
                ui.AddComboTime((System.DateTime.Now.Ticks / 10000000) - m_StartTime);
            }
        }

        HeaderProto.ECreatureActionState[] status = new HeaderProto.ECreatureActionState[2];
        status[0] = HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_IDLE;
        status[1] = HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_LIMIT_SKILL;
        // Removes the same two states SetTarget added.
        levelArea.SetMonsterStatus(status, false);
        for (int i = 0; i < status.Length; i++)
        {
            Singleton<sdGlobalDatabase>.Instance.mainChar.RemoveDebuffState(status[i]);
            for (int j = 0; j < Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer.Count; j++)
            {
                sdGameActor activePet = (sdGlobalDatabase.Instance as sdGlobalDatabase).mainChar.Retainer[j];
                if (null == activePet)
                {
                    Debug.LogWarning("(DEVTAG)sdMovieScene:Stage4End.activePet is null");
                    continue;
                }
                activePet.RemoveDebuffState(status[i]);

                // Dead retainers lose the states but do not get their HP bar back.
                if (activePet.GetCurrentHP() <= 0)
                    continue;

                if (activePet.actorType == ActorType.AT_Pet)
                {
                    ((sdGameMonster)activePet).ActiveHPUI();
                }
            }
        }

        // Stage 0 stops the timers in Update. A later SetTarget can start the cutscene again.
        mnStage = 0;
        if (bossShow != null)
            bossShow.SetActive(false);
        WhenLeaveTrigger(null, null);

        m_isMovieScene = false;
    }

    /// <summary>
    /// Jumps straight to the end. It restores the saved camera as stage 3 would, then runs
    /// Stage4End. It moves the render node to the Monster layer, since stage 2 may not have run,
    /// and plays idle01 with StopAll to cut off any birth animation. It deactivates CameraNodeRoot
    /// itself, not the ancestor that stage 1 enabled.
    /// </summary>
    void ForceFinish()
    {
        if (CameraNodeRoot != null)
            CameraNodeRoot.SetActive(false);
        mMainCamera.transform.parent = CameraParent;
        mMainCamera.transform.localPosition = cameraSavePositon;
        mMainCamera.transform.localScale = cameraSaveScale;
        mMainCamera.transform.localRotation = cameraSaveRoate;
        mMainCamera.fieldOfView = cameraSavefov;
        screenMask.SetActive(false);
        Stage4End();
        NGUITools.SetChildLayer(RenderNode.transform, LayerMask.NameToLayer("Monster"));

        if (gameMonster != null)
        {
            gameMonster.AnimController.Play("idle01", PlayMode.StopAll);
        }
    }

    //BeginMovieScene
    public override void OnTriggerHitted(GameObject kObject, int[] kParam)
    {
        // A hit starts the enter chain with this gameObject as the source.
        WhenEnterTrigger(this.gameObject, kParam);
    }

    /// <summary>
    /// With OnceLife set, the trigger is disabled after firing. Each non-null enter receiver gets
    /// the iEnterParams entry at the same index, so iEnterParams needs at least as many entries as
    /// enterReceivers.
    /// </summary>
    protected override void WhenEnterTrigger(GameObject kObject, int[] kParam)
    {
        base.WhenEnterTrigger(kObject, kParam);
        if (OnceLife)
            live = false;
        if (enterReceivers != null)
        {
            for (int i = 0; i < enterReceivers.Length; i++)
            {
                if (enterReceivers[i] == null)
                    continue;

                enterReceivers[i].OnTriggerHitted(gameObject, iEnterParams[i].v);
            }
        }
    }

    /// <summary>
    /// Mirrors WhenEnterTrigger for leave receivers and iLeaveParams. Stage4End calls it when the
    /// cutscene ends.
    /// </summary>
    protected override void WhenLeaveTrigger(GameObject kObject, int[] kParam)
    {
        base.WhenLeaveTrigger(kObject, kParam);
        if (OnceLife)
            live = false;
        if (leaveReceivers != null)
        {
            for (int i = 0; i < leaveReceivers.Length; i++)
            {
                if (leaveReceivers[i] == null)
                    continue;

                leaveReceivers[i].OnTriggerHitted(gameObject, iLeaveParams[i].v);
            }
        }
    }

    GameObject RenderNode;
    public GameObject CameraNodeRoot;
    Transform CameraParent;
    sdGameMonster gameMonster;

    public AudioSource BGM;

    /// <summary>
    /// Reset to 0 at each stage change, so it measures time within the current stage.
    /// </summary>
    float m_fTime = 0;
    long m_StartTime = 0;
}
