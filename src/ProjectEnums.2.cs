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
