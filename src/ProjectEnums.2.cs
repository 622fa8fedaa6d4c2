using System;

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

public delegate void PetChangedNotify(sdGameMonster pet, bool bActive);

public delegate void PopupFinishDelegate(WWWPopup _popup);

/// <summary>
/// Signature shared by the ISkeletonAnimation events UpdateLocal, UpdateWorld and UpdateComplete.
/// </summary>
public delegate void UpdateBonesDelegate(SkeletonRenderer skeletonRenderer);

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
