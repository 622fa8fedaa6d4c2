using UnityEngine;

/// <summary>
/// Both groups keep the same order: close, one more draw, ten draws.
/// </summary>
public enum AfterPick
{
    SoldierClose,//。。。关闭
    SoldierOne,//再单抽一次
    SoldierTen,//十连抽

    AvatarClose,//。。。关闭
    AvatarOne,//再单抽一次 
    AvatarTen,//十连抽
}
public delegate void Assist_Event();
public enum AttackType
{
    SkillAction = 0,
    BuffAction,

    SkillSummon,
    Unknown,
}
