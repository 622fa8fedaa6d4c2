using System;

public struct BuildingLevelMaterial
{
    public UInt64 materialID;
    public Int32 materialCount;
}

public struct BuildingLevelNeedBuilding
{
    public Int32 bid;
    public Int32 level;
}

public enum ChildUIType
{
    /// <summary>
    /// 数值
    /// </summary>
    Type_Value,
    /// <summary> 
    /// 说明文字
    /// </summary>
    Type_Des
}

/// <summary>
/// This is a struct, so assignment and parameter passing copy it. A handler that edits its copy
/// leaves the caller's result unchanged.
/// </summary>
public struct DamageResult
{
    public int damage;
    public ImageFontWnd.BubbleType bubbleType;
    public sdActorInterface attracker;

    public bool isSuper;
    public bool bDodge;
    public int attackID;
    public AttackType attackType;
    public SkillType attackSkillType;
    public HeaderProto.ESkillEffect DamageEffect;
    public int excessDamage;
}
public delegate void DelayCallback(object[] userdata);
/// <summary>
/// Marked serializable so Unity can store values of this struct in serialized fields.
/// </summary>
[System.Serializable]
public struct DelayParticle
{
    public float showTime;  //생성시간
    public UnityEngine.GameObject particleObject;   //이펙트 오브젝트
    public float dieTime;  //파괴시간
    public bool isStart;	//현재 재생 상태
    public bool isNeedUseOncycleDestroy;	//OncycleDestroy 이펙트 연출
}
/// <summary>
/// 상세정보 타입
/// </summary>
public enum DetailType
{
    Base,
    Atk,
    Def,
    Other,
    Rank,
    Guild
}

public struct DragBeginInfo
{
    public UnityEngine.Vector2 BeginPosition;
    public float BeginTime;
    public Boolean Active;
    public bool HasRoll;
}

public enum EApplySort
{
    EAS_NAME,
    EAS_LEVEL,
    EAS_JOB,
    EAS_ATTACK,
}

public enum EArmType
{
    AT_Armor,//0
    AT_Bone,//1
    AT_Dry,//2
    AT_Flesh,//3
    AT_Liquid,//4
    AT_Stone,//5
    AT_Ghost,//6
    AT_Leather, //7
    AT_Wood //8
}

/// <summary>
/// 优先级
/// </summary>
public enum EBeatPriority
{
    /// <summary>
    /// 未知
    /// </summary>
    BP_Unknown = 0,
    /// <summary>
    /// 高
    /// </summary>
    BP_Hight = 1,
    /// <summary>
    /// 中
    /// </summary>
    BP_Middle = 2,
    /// <summary>
    /// 低
    /// </summary>
    BP_Low = 3
}

/// <summary>
/// 行为ACTION
/// </summary>
public enum EBehaviourActionType
{
    /// <summary>
    /// Values are set by hand and 1 and 3 are skipped. Casting either number gives a value with no
    /// name here.
    /// </summary>
    enBAT_Unknown = 0,

    enBAT_Summon = 2,
    enBAT_Skill = 4,
    enBAT_Buff = 5,
}

/// <summary>
/// 行为事件
/// </summary>
public enum EBehaviourStateEventType
{
    enBSET_Unknown = 0,
    /// <summary>
    /// 被召唤时
    /// </summary>
    enBSET_Summoned,
    /// <summary>
    /// 被杀时
    /// </summary>
    enBSET_Killed,
    /// <summary>
    /// 目标时
    /// </summary>
    enBSET_Target,
    /// <summary>
    /// HP时
    /// </summary>
    enBSET_HP,
    /// <summary>
    /// Buff时
    /// </summary>
    enBSET_Buff
}

/// <summary>
/// 行为触发使用
/// </summary>
public enum EBehaviourTriggerUsageType
{
    /// <summary>
    /// N/A
    /// </summary>
    enBTUT_None = 0,
    /// <summary>
    /// 进入
    /// </summary>
    enBTUT_Enter = 1,
    /// <summary>
    /// 离开
    /// </summary>
    enBTUT_Leave = 2,
    /// <summary>
    /// 都触发
    /// </summary>
    enBTUT_Both = 3,
}

public enum EBossJiesuanType
{
    EBJ_LAP_BOSS_RUN,
    EBJ_LAP_MAN_DEAD,
    EBJ_LAP_MAN_KILLBOSS,
    EBJ_WB_BOSS_RUN,
    EBJ_WB_MAN_DEAD,
    EBJ_WB_BOSS_BEKILLED,
    EBJ_WB_MAN_KILLBOSS,
    EBJ_NONE,
}

public enum EBuffBehaviourActionTargetType
{
    enBBATT_Self,
    enBBATT_Target,
}

public enum EChatPanelType
{
    chatSmallPanel = 0,
    chatMiddlePanel,
    chatBigPanel,
}

/// <summary>
/// 聊天窗体类型
/// </summary>
public enum EChatWndType
{
    CWT_Town = 0,       // 왼쪽 하단,                       사용. messageDic 사용.
    CWT_Fight,          // 투기장.                          사용. 
    CWT_PVE,            // 팀던전 / 공방점령전 / 내길드.    사용.
}

public enum EHPBehaviourTriggerCompareType
{
    enBHPBTCT_Less,
    enBHPBTCT_EqualBigger,
}

public enum EHitCondition
{
    HC_Always = 0,
    HC_Hit,
    HC_Critical,
    HC_Miss,
}

public enum EMemberSort
{
    EMS_NAME,
    EMS_LEVEL,
    EMS_ATTACK,
    EMS_POSITION,
    EMS_DAYACTIVITY,
    EMS_OFFTIME,
}

/// <summary>
/// 怪物类型
/// </summary>
public enum EMonsterType
{
    /// <summary>
    /// 普通
    /// </summary>
    MT_Common,
    /// <summary>
    /// 雷尔BOSS
    /// </summary>
    MT_LapBoss,
    /// <summary>
    /// 世界BOSS
    /// </summary>
    MT_WorldBoss,
    /// <summary>
    /// 联盟BOSS
    /// </summary>
    MT_GuildBoss
}

public enum ENUM_PARTY_FRI_TYPE
{
    Friend,
    Guild
}

/// <summary>
/// 寻路类型
/// </summary>
public enum EPathFindType
{
    PreFind, Failed, OK
}

/// <summary>
/// 可达距离
/// </summary>
public enum EReachType
{
    /// <summary>
    /// 依据直线距离
    /// </summary>
    RT_ByDistance,
    /// <summary>
    /// 依据计算后的实际行走距离
    /// </summary>
    RT_ByWalkDistance
}

public enum ESortType
{
    EST_ID,
    EST_NAME,
    EST_LEVEL,
    EST_CHAIRMAN,
    EST_MEMBERS,
    EST_OPERATION,
}

/// <summary>
/// 执行条件
/// </summary>
public enum ETimingCondition
{
    Action_Enter,
    Action_Leave,
    Action_HiPoint,
}

/// <summary>
/// Only T_STORE, GOOGLE_PLAY and N_STORE share a value (2, 5, 7) with E_Fenvirio_PayMarketId. A
/// cast between the two enums keeps those three and gives unnamed values for the rest.
/// </summary>
public enum E_Fenvirio_GameMarketId
{
    AppStore = 1,
    T_STORE = 2,
    OLLEH_MARKET = 3,
    U_PLUS_MARKET = 4,
    GOOGLE_PLAY = 5,
    SAMSUNG_APPS = 6,
    N_STORE = 7
}

public enum E_Fenvirio_PayMarketId
{
    T_STORE = 2,
    GOOGLE_PLAY = 5,
    N_STORE = 7,
    /// <summary>
    /// AMAZON_STORE (10) has no counterpart among the game market ids.
    /// </summary>
    AMAZON_STORE = 10
}

public struct EquipInfo
{
    public string filename;
    public string partname;
    public string dummyname;
}

/// <summary>
/// Values are powers of two so jobs can be or-ed into a mask, e.g. Warrior | Knight = 2 | 8 = 10.
/// No member uses 1. The enum has no Flags attribute, so ToString on a combined mask prints the
/// number, e.g. "10", rather than the names.
/// </summary>
enum EquipJob
{
    /// <summary>
    /// AllJob is zero, so a test like (mask &amp; job) != 0 is never true for it. It has to be
    /// compared with == on its own.
    /// </summary>
    AllJob = 0,
    Warrior = 2,
    Berserker = 4,
    Knight = 8,
    Magic = 16,
    Wizard = 32,
    Warlock = 64,
    Rogue = 128,
    Assassin = 256,
    Gunner = 512,
    Minister = 1024,
    Priest = 2048,
    Pastor = 4096,
}

public enum EquipType
{
    Hat,
    Clothes,
    Gloves,
    Pants,
    Cloak,
    Ring,
    Earring,
    Necklace,
    Weapon,
	Offhand,
    None
}

public enum Fade
{
    In,
    Out
}

enum FailChooseType
{
    None = 0,
    ItemMake, //아이템 제조실패
    ItemUp, //아이템 합성실패
    Skill, //스킬 습득 실패
    Pet, //펫 합성 실패
    DAILY_DUNGEON, // 일일던전 입장실패
    PVP_MAIN, //공방점령전 입장실패
    PVP_HERO, //노바로드리그 입장실패
    PVP_DEATH, //데스매치 입장실패
    PVP_DEMON, //마교중원 입장 실패
    RAID, //레이드 입장 실패
    PARTY_DUNGEON, // 팀던전 입장 실패
	PARTY_DUNGEON_UNSYNC,
}

public enum FmTowerLayerType
{
    FmTowerLayer_Kill = 0,
    FmTowerLayer_Box = 1,
    FmTowerLayer_Buff = 2
}

/// <summary>
/// 친구 기본정보
/// </summary>
public struct FriendList_Info
{
    public UInt64 Role_DBID;					// 친구로 등록된 Role의 ID
    public String Name;							// 이름
    public Int32 SkinColor_ID;					// SkinColer
    public Int32 HairStyle_ID;					// HairStyle
    public Int32 Sex_ID;						// 성별
    public Int32 Job_ID;						// Job
    public UInt16 Level;						// Level
    public UInt16 Military_Level;				// 계급 
    public UInt32 Attack;						// 공격력 
    /// <summary>
    /// In a default FriendList_Info, Name and PetInfo are null.
    /// </summary>
    public HeaderProto.SSimplePetInfo[] PetInfo;			// 펫 정보
}

public enum GPGToDo
{
    None,
    Login,
    ShowAchievement,
    ShowLeaderboard,
    ShowQuest,
    UnlockAchievement,
    SubmitLeaderboard,
    IncrementEvent
}

public enum GachaType
{
    Gacha_Avatar,   // 아바타
    Gacha_Pet       // 애완동물
}

public enum GameItemClassType
{
    Game_Item_Class_Money = 51,
    Game_Item_Class_Pet = 101
}


/// <summary>
/// 연자패 데이터
/// </summary>
public struct GoldCountData
{
    public int grade;
    public int goldMin;
    public int goldMax;
    public int goldObjectCount;
}

/// <summary>
/// Numbering starts at 1, so default(GroupIDType), which is 0, names no group.
/// </summary>
public enum GroupIDType
{
    GIT_PlayerA = 1,
    GIT_PlayerB,
    GIT_PlayerC,

    GIT_NPCA,
    GIT_NPCB,

    GIT_MonsterA,
    GIT_MonsterB,

    GIT_ChaosA,
    GIT_ChaosB,
    GIT_ChaosC,
    GIT_ChaosD,
    GIT_ChaosE,
    GIT_ChaosF,
    GIT_ChaosG,
    GIT_ChaosH,
    GIT_ChaosI,
    GIT_ChaosJ,
    GIT_ChaosK,
    GIT_ChaosL,
    GIT_ChaosM,

    /// <summary>
    /// GIT_MAX is 21, one past GIT_ChaosM (20). An array indexed straight by these values needs
    /// GIT_MAX slots, with slot 0 unused. New groups belong before GIT_MAX, and inserting one
    /// anywhere else shifts every later value.
    /// </summary>
    GIT_MAX
}

/// <summary>
/// Timing의 대상이 Group일 경우 사용한다.
/// </summary>
public enum GroupType
{
    GT_Friend,  // 적용 선언된 Action의 통제 Actor를 통해 아군인지 판단
    GT_Enemy    // 적용 선언된 Action의 통제 Actor를 통해 적군인지 판단
}

/// <summary>
/// Every member after None takes its value by position, so inserting or reordering one renumbers
/// all that follow. Any number saved or sent elsewhere would then map to a different operation.
/// </summary>
public enum GuideOperationType
{
    None = 0,
    ShowArrow,
    ShowPoint,
    ShowWord,
    ShowEffect,

    HideObj,
    ShowObj,

    PointEquip, // 장비장착 포인트
    JumpMap,    // 맵을 계속 이동하게 만든다.
    SmallWord,
    Special,

    OpenFrame, // frame을 새로 연다
    PointItemUp,
    LockTown,
    PointAct,

    HidePanelUI,
    Disable_Button_Collider,
    Enable_Button_Collider,
    ActiveUI,
    HideAllMask,
    Flag,
    AutoPlay,
    UiMask
}

public enum GuidePlayerEvetnType
{
    None = 0,
    Click,
    EnterTrigger,
    LeaveTrigger,
    Slide,
    Timer
}

public delegate void GuildListSortEvent();

public enum HelpState
{
    Category = 1,
    Title = 2
}

public struct HelpData
{
    public int index;
    public string titleDesc;
    public string maindDesc;
    public string categoryDesc;
}

public struct HousingBuildObjectInfo
{
    public UInt64 UID;
    public int BID;
    public int Level;
    public int Status;
    public int PosX;
    public int PosY;
    public UInt32 BuildTime;
    public int Width;
    public int Height;
    public UnityEngine.Vector3 WorldPosition;
}

public enum HousingTileType
{
    None,
    Road,
    Area
}

/// <summary>
/// 일정 시간 간격으로 스핀의 각 위치를 업데이트 한다. 
/// </summary>
public interface ISkeletonAnimation
{
    /// <summary>
    /// 다운 그의 상태가 적용되는 설정 구성요소의 위치 된 후 등록합니다.
    /// 예를 들어, 받는 로컬 포즈를 상속에 두개의 자식 사이의 거리에 대한 정보에 추가하는 데 필요할 수 있다.
    /// </summary>
    event UpdateBonesDelegate UpdateLocal;
    /// <summary>
    /// IK 제약, transform의 제약 조건 및 기타 포스트 월드 변환 수정이 적용된 후 업데이트됩니다.
    /// 발 밑으로 또는 월드 변환을 조절하는 다른 구성 요소의 배치와 같이 등록합니다.
    /// </summary>
    event UpdateBonesDelegate UpdateWorld;
    /// <summary>
    /// 모든 활성 컴포넌트가 실행된 후에 받는 인터넷, 메시 숨겨짐을 변경할 수 있습니다.
    /// 본 시스템의 현재 상태는 본 콜백에서 읽을 수 있습니다
    /// </summary>
    event UpdateBonesDelegate UpdateComplete;
    /// <summary>
    /// LateUpdate에서 본 시스템을 업데이트합니다.
    /// </summary>
    void LateUpdate();
}

public enum ItemFilter
{
    /// <summary>
    /// All is -1, so Gem starts at 0 and default(ItemFilter) is Gem, not All.
    /// </summary>
    All = -1,
    Gem,
    Use,
    Other,
    Spell
}

public enum ItemUpPanel
{
    ItemUp,
    GemSet,
    GemMerge,
    ItemMake
}

public enum Item_Quility
{
    Grey,
    White, //일반
    Green, //희귀
    Blue, //정예
    Purple,//고대
    Gold //전설
}

public enum JiesuanSlotType
{
    Item,
    Pet,
    PetItem
}

/// <summary>
/// 언어 변경시 동작 타입
/// </summary>
public enum LanguageChangeActionType
{
    /// <summary>
    /// 즉시변경
    /// </summary>
    RealTime,
    /// <summary>
    /// 미변경, 로그인으로 이동시에만 적용
    /// </summary>
    KickLoginScene
}

public struct LastLevelInfo
{
    public UInt64 id;
    public bool isRole;
    public int level;
    public UInt64 exp;
}

public enum LenaDirection
{
    Left,
    Right,
    Front,
    Back
}

public enum LootType
{
    Item,
    Money
}

/// <summary>
/// 메세지 버블 색상
/// </summary>
public enum MSGCOLOR
{
    White, 
    Red,   
    Green, 
    Blue,  
    Yellow,
    Grey,  
}
public enum MailListType
{
    /// <summary>
    /// Only the first two values are fixed. MailList_Account is 2 and MailList_OldAccount is 3 by
    /// position.
    /// </summary>
    MailList_New = 0,
    MailList_Old = 1,
    MailList_Account,		//어카운트 우편함
    MailList_OldAccount,	//어카운트 보관함
}

public enum MainCharAutoFight
{
    Pvp,
    Finger
}

public delegate void MovePointNotify(int ActionID);

public enum NewInfoType
{
    Type_Invalid,	//보통 이런 거 없이 던졌을 경우 무효 처리
    Type_All, //New표시 남겨둬야 하는 기능에 들어갈 것
    Type_Item, //소지품 확인
    Type_Skill,//스킬 확인
    Type_NewPet, //펫획득 확인
    Type_Friend, //친구추가 확인
    Type_PetEquip, //펫 장비 가능 확인
    Type_LapBoss, //래플보스 도전 가능 확인
    Type_ItemMake, //아이템 제조 가능 확인
    Type_Summon, //문장 장착 가능 확인
    Type_CallPet, //펫 소환 가능 확인
    Type_TupoPet, //펫 돌파 가능 확인
    Type_JinhuaPet,

    Type_PVP, //PVP(투기장, 공방점령전)업뎃 확인
    Type_PVPCenter, //PVP센터
    Type_PVPRewards, //PVP보상

    Type_Online, //온라인 출석 확인
    Type_denglu, //신규찾기 확인
    Type_chongzhi,//충전 확인
    Type_cost,//소비 확인
    Type_task,//일일 임무 확인
    Type_task2,//주간 임무 확인
    Type_task3,//성장 임무 확인

    Type_task4,//합성 임무
    Type_task5,//강화 임무
    Type_task6,//소환 임무
    Type_task7,//진화 임무
    Type_task8,//돌파 임무
    Type_task9,//각성 임무
    Type_task10,//입적 임무

    Type_Activity14,//개국기념
    Type_Activity15,//성장
    Type_Activity16,//내공
    Type_Activity17,//선주문
    Type_Activity18,//충전
    Type_Activity19,//소비
    Type_Activity20,//신규공지
    Type_Activity21,//계정출석
    Type_Activity22,//급여
    Type_Activity23,//연속충전
    Type_Activity24,//세르타 혜택
    Type_Activity25,//커링 혜택
    Type_Activity26,//relay
    Type_Activity27,//ranking
    Type_Activity28,//SocialDegree
    Type_Activity29,//Power Limit
    Type_Activity30,//Relate Group
    Type_Spell,         // 내정 스펠
    Type_Chaos,         // 혼돈
    Type_ActCenter,     // 활동센터
    Type_SpellJinhua,

    Type_GuildApply, //연맹가입 신청
    Type_GuildRoom, //연맹방 관련
    Type_Guild, //연맹 관련
    Type_GuildParty, //연맹 관련
    Type_SecretShop, //파견-비밀 상점 사용 가능 확인
    Type_GuildDayActivityGift, // 연맹 활약 보상 확인
    Type_ChatPrivate, // 귓속말
    Type_FriendAdd,

    Type_AvatarGacha, // 아바타 뽑기
    Type_Award, // 보상 수령
    Type_Event, // 이벤트 확인
    Type_ChatGuild, 	// 연맹챗!

    Type_StarRewardLow,
    Type_StarRewardMid,    
    Type_StarRewardHigh,		// 여기까지 별밤예약

    Type_RightBottomMenu,
    Type_CollectingBook,

    Type_Quest,
    Type_MainQuest,
    Type_SubQuest,
    Type_RandomQuest,
    Type_Gem,

    /// <summary>
    /// Type_MAX is one past the last real type, so it can size per-type arrays. New types go above
    /// it. Type_Invalid is 0, the default value.
    /// </summary>
    Type_MAX // 이게 제일 크면 잘못된 거
}

#region CharacterStates

public delegate void NotifyAddDebuffStateDelegate(sdActorInterface kActor, HeaderProto.ECreatureActionState eState);
public delegate void NotifyAddHPDelegate(sdActorInterface kActor, int iHP);
public delegate void NotifyBlockedDelegate(sdActorInterface kActor);
public delegate void NotifyChangeTargetDelegate(sdActorInterface kActor, sdActorInterface kPreciousTarget, sdActorInterface kTarget);
public delegate void NotifyDisappear();
public delegate void NotifyEnterTriggerDelegate(sdBehaviourTrigger kBehaviourTrigger);
public delegate void NotifyFree(System.Object obj);
public delegate void NotifyHurtDelegate(sdActorInterface kActor, sdActorInterface kAttacker, int iHP);
public delegate void NotifyKilledDelegate(sdActorInterface kActor);
public delegate void NotifyLeaveTriggerDelegate(sdBehaviourTrigger kBehaviourTrigger);
public delegate void NotifyNextState(sdBaseState last, sdBaseState next);
public delegate void NotifyPathFindDelegate(AutoFight kAutoFight, EPathFindType result);
public delegate void NotifyRemoveDebuffStateDelegate(sdActorInterface kActor, HeaderProto.ECreatureActionState eState);
public delegate void NotifySkillCooldownEndDelegate(sdSkill kSkill);

public delegate void NotifySkillCooldownStartDelegate(sdSkill kSkill);
public delegate void NotifySummonedDelegate(sdActorInterface kActor);

#endregion
public enum NotifyType
{
    HpChanged,
    MpChanged
}

//************************************************ Event 
public delegate void OnAllLoadFinishedEvent(int index);
public delegate void OnLoadDialogueEvent();

public enum PartyDungenConnectType
{
    PD_Sync,    // 싱크 로딩
    PD_UnSync,  // 직접 로딩
}

public enum PartyDungenHelpTap
{
    Friend,     //친구
    Guild       //직장동료
}

public struct PartyListInfo
{
    public string CaptainName;
    public Int32 Current_Count;
    public Int32 MaxCount;
    public Int32 Current_SceneID;
    public UInt64 Current_TeamID;
}

/// <summary>
/// None is -1, so HeroCreated is 0 and default(PartyTrackEvent) is HeroCreated, not None.
/// </summary>
public enum PartyTrackEvent
{
    None = -1,
    HeroCreated = 0,
    TutorialCompleted,
    Level_3,
    Level_5,
    Level_7,
    Level_10,
    Level_20,
}

public enum PetBagType
{
    Pet_Bag_All = 0,
    Pet_Bag_Zs,
    Pet_Bag_Fs,
    Pet_Bag_Yx,
    Pet_Bag_Ms
}

public delegate void PetChangedNotify(sdGameMonster pet, bool bActive);

public enum PetGachaStage
{
    Ready,
    Swipe,
    OpenLeaf,
    ShowLight,
    FadeLight,
    FallEffect,
    FallLight,
    ShowResult,
    AgainGacha,
    End
}

public enum PetItemSortType
{
    PetItem_SortBy_Value,   //수치순
    PetItem_SortBy_Color    //색상순
}
public delegate void PlayAnimCB();
public delegate void PopupFinishDelegate(WWWPopup _popup);

/// <summary>
/// Str is 1, so members run from 1 to 29 (MoveSpeed) and 0 names no property. An array indexed by
/// these needs 30 slots. The Ice, Fire, Poison, Thunder order matches Skill_ElementType 1 to 4, so
/// IceAtt + (element - 1) gives the matching attack, e.g. Fire (2) gives 13 + 1 = FireAtt (14).
/// </summary>
public enum PropertyIndex
{
    Str=1, Int, Dex, Sta, Fai,
    MaxHP, MaxSP, HPtick, SPtick,
    AtkDmgMin, AtkDmgMax, Def,
    IceAtt,FireAtt,PoisonAtt,ThunderAtt,
    IceDef, FireDef,PoisonDef,ThunderDef,
    Pierce, Hit,Dodge, Cri, Flex, CriDmg,CriDmgDef,
    AttSpeed, MoveSpeed
}

/// <summary>
/// QUEST_MAX is 3, the count of real quest types before it.
/// </summary>
public enum QUEST_TYPE
{
    QUEST_MAIN = 0,
    QUEST_SUB,
    QUEST_RANDOM,
    QUEST_MAX,
}

public delegate void RankChangeEvent();
public delegate void Record_Event();
public delegate void RefreshBuyTimeEvent();
public delegate void RefreshDayActivityGiftEvent();
public delegate void RefreshFDEvent();
public delegate void RefreshGuildBaseInfoEvent();
public delegate void RefreshGuildLogEvent();
public delegate void RefreshListEvent();
public delegate void RefreshMDEvent();

// UI 갱신 콜백
public delegate void RefreshMemberApplyEvent();
public delegate void RefreshMemberEvent();
public delegate void RefreshPTEvent();
public delegate void RefreshPartyEvent();
public delegate void RefreshPkRecordEvent();
public delegate void RefreshRankEvent();
public delegate void RefreshRivalEvent();
public delegate void RefreshShopEvent(HeaderProto.ENotifyState state);//刷新列表回调接口
public delegate void RefreshSkillEvent();
public delegate void RefreshTechEvent();
public delegate void RefreshWorshipEvent();
public enum ResultType
{
    Star,
    Success,
    End,
    Fail,
    Victory,
    RESULT_WIN = Success,
    RESULT_FAIL = Fail,
}

/// <summary>
/// UNKNOW is 0, so a value that was never set reads as unknown.
/// </summary>
public enum SCREEN_ASPECT_RATIO
{
    UNKNOW = 0,
    r16_9 = 1,
    r16_10 = 2,
    r3_2 = 3,
    r4_3 = 4,
}

/// <summary>
/// Values are fixed ids with gaps. 1, 4 and 6 to 9 name nothing, so casting such a number gives an
/// unnamed value.
/// </summary>
public enum SEVER_LEVEL
{
    WorldMap = 2,
    DeathMatch = 3,
    Tutorial = 5,

    PvpMap1 = 10,
    PvpMap2 = 11,
    PvpMap3 = 12,
    Guild = 90 //GuildMap
}

public enum SelectType
{
    ItemUp,
    ItemUpChange,
    GemOn,
    GemMerge,
    GemReplace,
    ItemSell,
    EquipSelect,
    ItemMake,
    GemOnChange
}

public enum ShapeType
{
    eSphere = 0,
    eCapsule
}
public enum ShortCutType
{
    Type_Item,
    Type_Skill,
    Type_Pet,
    Type_PetSkill,
    Type_Potion,
    Type_Fever
}


/// <summary>
/// Numbering starts at 1, so 0 names no error.
/// </summary>
public enum SkillError
{
    NoSp = 1,
    CoolTime,
    SkillIsNULL,
    UnusualCondition
}

public enum SkillForm
{
    Form_Cutting = 0,
    Form_Defend=1,
    Form_Recover = 2,
    Form_Destroy = 3,
    Form_Magic = 4,
    Form_Secret = 5,
    Form_Technique =6, 
    Form_Agile=7,
    Form_Holy =8,
}

/// <summary>
/// Ice to Thunder are 1 to 4 both here and in Skill_ElementType, so a cast between them keeps the
/// element. Value 0 is Skill_Physic here and Element_None there.
/// </summary>
public enum SkillType
{
    Skill_Physic,
    Skill_Ice,
    Skill_Fire,
    Skill_Poison,
    Skill_Thunder
}

public enum Skill_ElementType
{
    Element_None = 0,
    Element_Ice,
    Element_Fire,
    Element_Poison,
    Element_Thunder,
}

// 호출한 곳 구분하기 위함 
// 호출한 곳이 팀던전이면 팀던전으로 되돌아가고 나머지는 모두 타운으로 돌아간다.
enum SourceType
{
    Other,           // 기타
    Level,           // 일반던전
    PVE,             // 팀던전
    EquipTrial,      // 장비_시련의굴
    PetTrial,        // 펫_시련의굴
    WorldHero,       // 노바로드리그
    Arena,           // 투기장
    WorldBoss,       // 월드보스
    GuildShop,       // 연맹_상점
    HornorShop,      // 명예_상점
    TowerShop,       // 마탑_상점
    SecretShop,      // 파견_비밀상점
	CardShop,		 // 별자리
    AvtarShop,
	Shop

}

public enum SpellIconType
{
    SpellIcon_Common,
    SpellIcon_Bag,
    SpellIcon_Big,
    SpellIcon_Small,
    SpellIcon_Up,
    SpellIcon_Sale
}

public enum StringTable
{
    Job,
    UseLevel,
    Price
}

public enum SummonEndType
{
    TimeOut, //쿨타임 끝
    Hit, //타격
    ActorDead //액터 자신의 Dead
}

public struct TeamInvite
{
    public UInt64 teamId;
    public int senceId;
    public string name;
}

public enum TeamResultType
{
    None,
    SelfDead,
    TeamDead,
    Win
}

public enum TeamSceneType
{
    Party = 0,
    WarpPotal,
    Async,      //비동기
    Specail     //특별던전
}

public delegate void TechUpEvent(int id, int level);

public enum TipType
{
    Item,
    TempItem,
    Skill,
    PassiveSkill,
    Fuwen,
    FuwenSimple,

    Fashion,
    RoleTipFashion,
    GachaFashion,
    ChatLinkFuwen,
    CollectingBook
}

public enum TrapMoveType
{
    Loop,
    PingPang
}

public enum TrapRotateType
{
    X,
    Y,
    Z
}

/// <summary>
/// Max is 4, the count of entries before it.
/// </summary>
public enum UI_GPGS
{
    Opener,
    Achievement,
    Leaderboard,
    Quest,
    Max
}

/// <summary>
/// Signature shared by the ISkeletonAnimation events UpdateLocal, UpdateWorld and UpdateComplete.
/// </summary>
public delegate void UpdateBonesDelegate(SkeletonRenderer skeletonRenderer);
public delegate void __CallBack_Func();
public delegate void __CallBack_YesNo(Boolean _IsYes);

public enum buffIconType
{
    buffIcon_Common = 0,
    buffIcon_Fmt
}

/// <summary>
/// This struct holds a List reference, so copies share one list. A default value has actors null
/// until a list is assigned.
/// </summary>
public struct clickBeginInfo
{
    public System.Collections.Generic.List<sdGameActor> actors;
    public float beginTime;
    public bool Active;
}

/// <summary>
/// Max is 8, the count of notification kinds before it, and must stay last.
/// </summary>
public enum configNotification 
{
    Fenvirio = 0,      //공지 
    Stamina,        //스테미나
    Food,           //식량.
    Mercenary,      //용병
    Avatar,         //아바타 	
    Raid,			//레이드
    DeathMatch,		//데스매치
    GuildParty,
    Max				//공지 최대값
}
