/*
 * Declares shared enums and passive data structs for UI windows, shops, NPCs, dialogue, fever
 * tiers and server entries. The structs hold only public fields and have no behaviour. Most enums
 * use implicit numbering, so inserting a member shifts every value after it. Where a member is set
 * explicitly, later implicit members count on from it. Several enums reuse names from other enums
 * with different numbers.
 */
using UnityEngine;
using System.Collections.Generic;
using static CliProto;
using static HeaderProto;

/// <summary>
/// LAUNCHING_EVENT and LAUNCHING_EVENT_2 are 0 and 1 here but 17 and 18 in eWWWShowPeriodType, so
/// map between the two by name, not by casting.
/// </summary>
public enum eWWWLinkTypeMain
{
	LAUNCHING_EVENT,
	LAUNCHING_EVENT_2,
}

/// <summary>
/// Implicit values run 0 to 4, one below the digit in each name: Type3 is 2.
/// </summary>
public enum eWWWLinkTypeSub
{
	Type1,
	Type2,
	Type3,
	Type4,
	Type5,
}

/// <summary>
/// Shares names with eWWWShowPeriodType but not values: PVP_DEFEAT is 6 here and 4 there.
/// </summary>
public enum eWWWShowType
{
    PACKAGE_LIMIT_MONTH
    , PACKAGE_LIMIT_LEVEL
    , PACKAGE_CONTENTS
    , NOTICE_TYPE
    , BEGINNER
    , GROWUP
    , PVP_DEFEAT
    , GROWUP_PET
    , DEATH_MATCH
    , BATTLE_DEFEAT
    , USE_SWEEP_ITEM
    , AVATAR
    , CONTENTS_LINK
	, SHOP
    , SUMMON_PET
};

public enum eWWWShowPeriodType
{
    LOGIN
    , ABYSS
    , COLOSSEUM
    , PARTY_DUNGEON
    , PVP_DEFEAT
    , PET_ENTER
    , DEATH_MATCH
    , BATTLE_DEFEAT
    , SHOP
    , SUMMON
    , REWARD
    , EVENT
    , MISSION
    , MYSTERY_SHOP
    , EXPLORE
    , USE_SWEEP_ITEM
    , SUMMON_AVATAR
	, LAUNCHING_EVENT
	, LAUNCHING_EVENT_2
	, SUMMON_PET
	, TOWN_BANNER
};

public enum eWWWLayerType
{
    SINGLE,
    SCROLL_H,
    SCROLL_V,
};

/// <summary>
/// Blank lines do not restart numbering: PANEL_SHOP_SHOP is 4 and PANEL_GOLDFINGER is 8, while
/// PANEL_NONE is the default 0.
/// </summary>
public enum eWWWOpenPanelType
{
    PANEL_NONE,
    PANEL_GACHA,
    PANEL_AVATAR_GACHA,
    PANEL_MERCENARY,

    PANEL_SHOP_SHOP,
    PANEL_SHOP_PREMIUM,
    PANEL_SHOP_CHARGE,
    PANEL_SHOP_MONTH,

    PANEL_GOLDFINGER
};

public enum eWWWPackageType
{
    EQUIP,
    SOLDIER,
};

public enum eWWWPriceType
{
    MONEY,
    GEM,
    CASH,
};


/// <summary>
/// BASE is 0, so a default-initialized eUI field reads as BASE.
/// </summary>
public enum eUI
{
	BASE,		// default 대표 UI
	EMPTY,		// 비워두는 UI, 암전 효과

    //town
    TOWN_ADVENTURE,
    WORLDMAP,

    CS_MENU,

    OPTION_HELP,

    //downmenu
	CHARACTER,
	JEWEL_EQUIP_POPUP,

	PET_GROW,
	PET_ARRANGE,
	PET_SORTING,
    PET_RECOMMEND,

    //submenu
    FRIEND,

    STORE,

	SELECT_GACHA,
    GACHA_PET,
    GACHA_AVATAR,

	QUEST_MENU,

	MAIL,

	MISSION_REWARD,

	CHARGE,

    COLLECTING_BOOK,
	RANKING,

	//Award
	AWARD_CENTER,
	AWARD_EVERYDAY,
	AWARD_LEVEL,
	AWARD_FOODS,
	AWARD_PET,

    EVENT,

	//adventure
	STAGE,
	DAILY_DUNGEON,

	PVP_CENTER,
	PVP_MAIN,
	PVP_HERO,
	PVP_DEATH,
	PVP_DEMON,

	RUNE,
	SKILL,
	PARTY_DUNGEON,
	PARTY_DUNGEON_RESULT_WAIT,
	RAID,
	PARTY_ROOM_LIST_WINDOW,

	HOUSING,
	HOUSING_BUILD,

    GUILD,
	GUILD_ROOM,
	GUILD_PRAY,
	GUILD_SHOP,

	/// <summary>
	/// MAX is 48, the count of members above it; adding a member anywhere shifts every later value
	/// and MAX.
	/// </summary>
	MAX
};

public enum eShopType
{
    eST_Secret,
    /// <summary>
    /// Value 1 is unused: eST_Secret is 0 and eST_WorldHero is fixed at 2, so eST_Fashion is 8 and
    /// eST_Max is 9.
    /// </summary>
    eST_WorldHero = 2,
    eST_Guild,
	eST_ReinForce, //강화재료
	eST_Mercenary,
    // 부화장 제외
    eST_SummonAct,
    eST_FMTower,    //무한의탑 상점 추가

	eST_Fashion,

	// 맥스
	eST_Max                 // NOTE : 삭제시에는 eUse_Type 도 맞춰서 변경되어야 함 -_-
}

public enum eUseType
{
    eUT_Invalid = 0,
    eUT_Normal,
    eUT_OpenTreasure,
    eUT_Booster,
    eUT_OpenFreePet,
}

/// <summary>
/// Values are explicit and skip 92 to 95, so they cannot be reached by adding offsets to Equipment.
/// </summary>
public enum eGenItemID
{
	Equipment = 90, 
	Pet = 91,
	Avatar = 96,
}



// 
// @brief Role-UI의 각 윈도 타입
//
public enum eRoleWndType
{
	NONE,

	// 보석
	GEM,

	// 강화석
	ENHANCE_ITEM,

	// 코스튬
	AVATAR_SHOP,

	//의상샵
	FASHION
}

public enum eRoleWnd_RadioBtn_Left
{
	CHARACTER,
	AVATAR,
	BAG
}

/// <summary>
/// eNT_None is 0 and the last member, eNT_ItemUp, is 9.
/// </summary>
public enum eNpcType
{
    eNT_None = 0,
    eNT_PVP,
    eNT_PetShop,
    eNT_MysterShop,
    eNT_Act,
    eNT_World1,
    eNT_World2,
    eNT_Guild,
    eNT_Quest,
	//장비 강화 
	eNT_ItemUp,
}

/// <summary>
/// Two ranges: Stamina through Avatar run 1 to 7, and Raid, DeathMatch and GuildParty are fixed at
/// 1001 to 1003; 0 matches no member.
/// </summary>
public enum notifyID
{

	Stamina = 1,
	Food1_1,
	Food1_2,
	Food2_1,
	Food2_2 ,
	Mercenary,
	Avatar,
	Raid = 1001  ,
	DeathMatch = 1002 ,
	GuildParty = 1003 ,
	

}

public enum eUI_PARTYDUNGEON_PANELINDEX
{
	SYNCPARTY_SELECTMODE = 0,
	SYNCPARTY_SELECTDUNGEON = 1,
	SYNCPARTY_LOBBY = 2,
	UNSYNCPARTY_LOBBY = 3,
}

/// <summary>
/// After fmtWnd_ShowStep_RcvMsg at 0, each step at an odd value is followed by its Time partner at
/// the next even value, and fmtWnd_ShowStep_End is 11.
/// </summary>
public enum fmtWndShowStep
{
	fmtWnd_ShowStep_RcvMsg	= 0, 
	fmtWnd_ShowStep_RightFrameUp,
	fmtWnd_ShowStep_RightFrameUpTime,
	fmtWnd_ShowStep_LastTowerDead,
	fmtWnd_ShowStep_LastTowerDeadTime,
	fmtWnd_ShowStep_LeftFrameDown,		
	fmtWnd_ShowStep_LeftFrameDownTime,
	fmtWnd_ShowStep_CurTowerAppear,	
	fmtWnd_ShowStep_CurTowerAppearTime,
	fmtWnd_ShowStep_RightFrameDown,				
	fmtWnd_ShowStep_RightFrameDownTime,
	fmtWnd_ShowStep_End				
};

public enum eCountDownType
{
	eCDT_None = 0,
	eCDT_pvpReady,
	eCDT_pvp,
}

public enum enumAutoType
{
    enAT_Stop = 0,
    enAT_Move,
    enAT_WaitMove,
}

public enum eLevelTip 
{
	eLT_Msg = 0,
	eLT_BubbleMsg, 
	eLT_PTEnd,
	eLT_CountDown,
	eLT_Time,
};



#region stCombo
/// <summary>
/// Copying this struct copies the UseStageTypes list reference, so copies share one list, and a
/// default value leaves it null.
/// </summary>
public struct stComboFever
{
	public float GhostIntervalTime;
	public int MaxGhostCount;
	public float GhostDestroyTime;
	public float GhostStartAlpha;
	public float GhostAlphaWeight;
	public int PointCritical;
	public int PointCombo;
	public int PointTime;
	public int PointDodge;
	public int PointHurt;
	public float KnockBackMoveSpeed;
	public float KnockBackMoveTime;
	public float KnockBackInterbalTime;
	public List<int> UseStageTypes;
}
#endregion

#region stShopItemInfo
public struct stShopItemInfo
{
    public SCommonItemInfo itemInfo;
    public bool bPayEnable;
    public ECostType costType;
    public int templateID;
}
#endregion

#region stStageMovie
public struct stMovie
{
    public int stageID;
    public string npcName;
    public string npcModel;
    public int nType;
    public int dialogueIndex;
    public int EndFlag;
    public string content;
    public string portrait;
    public int npcShow;
    public int npcNoShow;

	public string DialogueDub;
}

/// <summary>
/// movieList is a reference, so copies share it and a default value leaves it null.
/// </summary>
public struct stStageMovie
{
    public int nCharacter;
    public List<stMovie> movieList;
}

//NPC 캐릭터들 애니메이션 정보
internal struct stDialogueCharacter
{
    /// <summary>
    /// GameObject is a reference type, so copies of this struct point at the same scene object.
    /// </summary>
    public GameObject character;
    public Vector3 pos;
    public Quaternion rotate;
    public string name;
    public float cameraDis;
}

#endregion

#region stFeverInfo
/// <summary>
/// Three tiers, each a start point and a buff id list; the lists are null until assigned.
/// </summary>
public struct stFeverInfo
{
	public int Index;
	public int Job;
	public int Fever1_StartPoint;
	public List<int> Fever1_BuffID;
	public int Fever2_StartPoint;
	public List<int> Fever2_BuffID;
	public int Fever3_StartPoint;
	public List<int> Fever3_BuffID;
	public float FeverDurationTime;
}
#endregion



#region stBillingInfo

public struct stProvideInfoItem
{
    public string grade;        // 등급
    public string ratio;        // 확률
}

#endregion

#region stServerData

public struct stSrvInfo
{
    public int ID;
    public string strName;
    public byte onlineStatus;
    public string SrvStatus;

    public string IP;
    /// <summary>
    /// ushort limits the port to 0 through 65535.
    /// </summary>
    public ushort port;
}

#endregion

#region Review


public struct reviewConditionData
{
	public int level;
	public string url_android;
	public string url_ios;
}
#endregion

#region URL

public enum sdLinkType
{
    Disabled = 0,
    Group = 1,
    Equip = 2,
    Rune = 3,
    Pet = 4,
	GuildParty = 5,
    /// <summary>
    /// Null is an alias of Disabled, so both names compare equal to 0.
    /// </summary>
    Null = Disabled,
}

#endregion

public enum emWndAnmType
{
    wndAni_None = 0,
	/// <summary>
	/// wndModal aliases 0, and the implicit member after it counts on from it, making
	/// wndAni_HideWndAni 1 and wndAni_HideWndAniImm 5.
	/// </summary>
	wndModal = wndAni_None,
	wndAni_HideWndAni,
	wndAni_HideWndAniP,
	wndAni_HideWndAni2,
	wndAni_HideWndAni3,
	wndAni_HideWndAniImm,
}
