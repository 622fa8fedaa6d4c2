/*
 * Enumerates action kinds, from property and position updates to animation, effects, audio,
 * summons, teleport, buffs and damage; only Property has an explicit value, zero, and the rest
 * count up from it.
 */
using UnityEngine;

public enum ActionType
{
    Property = 0,
    Position,
    PositionImmediately,

    PlayAnim,
    StopAnim,
    PlayEffect,
    PlayHitEffect,
    PlayBuffEffect,
    PlayAudio,

    SummonBorn,
    SummonDead,
    Teleport,

    AddBuff_CastActor,
    RemoveBuff_CastActor,

    Damage,
    ReceiveDamage,
    UnbeatState,
}
