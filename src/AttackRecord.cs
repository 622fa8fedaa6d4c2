/*
 * Holds an attacking actor together with a recorded time.
 */
using UnityEngine;

public class AttackRecord
{
    public sdActorInterface mAttacker;
    public float mTime;
}
