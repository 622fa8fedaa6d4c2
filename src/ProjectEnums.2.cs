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
