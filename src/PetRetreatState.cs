/*
 * Makes a pet monster step sideways out of a threatening enemy's forward wedge. Begin samples the
 * pet, picks the first boss-ranked monster or player found within radius 8 of it, and reads that
 * enemy's attack target. If that target is another actor and the pet stands inside the enemy's
 * fan, it chooses a sideways direction and force-stops the pet's logic state machine. Otherwise it
 * deactivates or simply returns. Update then drives the pet along that direction until 0.6 seconds
 * have passed.
 */
using System;
using System.Collections.Generic;
using static HeaderProto;
using UnityEngine;

public class PetRetreatState : BehaviourState
{
    /// <summary>
    /// Set by Begin only when a retreat is chosen. Update uses it as the move vector and measures
    /// the 0.6 second limit from the start time.
    /// </summary>
    protected Vector3 mRetreatDirection;
    protected float mRetreatStartTime;

    /// <summary>
    /// Snapshots taken in Begin of the pet, the chosen enemy and that enemy's target. Directions
    /// are flattened to the XZ plane and normalized.
    /// </summary>
    protected float fMoveSpeed = 1f;
    protected Vector3 mPosition = Vector3.zero;
    protected Vector3 mDirection = Vector3.right;

    protected float enemyMoveSpeed = 1f;
    protected Vector3 enemyPosition = Vector3.zero;
    protected Vector3 enemyDirection = Vector3.right;

    protected float beAttackedObjectMoveSpeed = 1f;
    protected Vector3 beAttackedObjectPosition = Vector3.zero;
    protected Vector3 beAttackedObjectDirection = Vector3.right;

    public PetRetreatState()
    {
    }

    public override void Begin(AutoFight kAutoFight)
    {
        sdGameMonster monsterActor = (sdGameMonster)(kAutoFight.Actor as sdGameMonster);
        if (monsterActor == null)
        {
            return;
        }

        fMoveSpeed = monsterActor.GetMoveSpeed();
        mPosition = monsterActor.transform.position;
        mDirection = monsterActor.GetDirection();
        mDirection.y = 0;
        mDirection.Normalize();

        float checkRadius = 8.0f;
        List<sdActorInterface> enemyList = kAutoFight.FindEnemy(checkRadius);
        if (enemyList == null)
        {
            return;
        }

        // The scan stops at the first list entry that is a player or a boss, boss_big or
        // boss_large monster, so list order decides which of several candidates is used.
        sdGameActor enemy = null;
        for (int i = 0; i < enemyList.Count; ++i)
        {
            sdActorInterface actor = enemyList[i];
            if (actor.actorType == ActorType.AT_Monster)
            {
                sdGameMonster monster = (sdGameMonster)(actor as sdGameMonster);
                HeaderProto.EMonsterAbility ability = monster.GetAbility();
                if (ability == HeaderProto.EMonsterAbility.MONSTER_ABILITY_boss
                    || ability == HeaderProto.EMonsterAbility.MONSTER_ABILITY_boss_big
                    || ability == HeaderProto.EMonsterAbility.MONSTER_ABILITY_boss_large)
                {
                    enemy = (sdGameActor)(actor);
                    break;
                }
            }

            if (actor.actorType == ActorType.AT_Player)
            {
                enemy = (sdGameActor)(actor);
                break;
            }
        }
        if (enemy == null)
        {
            return;
        }

        enemyMoveSpeed = enemy.GetMoveSpeed();
        enemyPosition = enemy.transform.position;
        enemyDirection = enemy.GetDirection();
        enemyDirection.y = 0;
        enemyDirection.Normalize();

        sdGameActor beAttackedObject = null;
        if (enemy.AutoFightSystem != null)
        {
            beAttackedObject = (sdGameActor)(enemy.AutoFightSystem.GetAttackTarget());
        }
        // The pet retreats only when the enemy is attacking someone other than the pet itself.
        if (beAttackedObject == null)
        {
            return;
        }
        if (beAttackedObject == monsterActor)
        {
            return;
        }

        beAttackedObjectMoveSpeed = beAttackedObject.GetMoveSpeed();
        beAttackedObjectPosition = beAttackedObject.transform.position;
        beAttackedObjectDirection = beAttackedObject.GetDirection();
        beAttackedObjectDirection.y = 0;
        beAttackedObjectDirection.Normalize();

        PetAutoFight petAutoFight = kAutoFight as PetAutoFight;
        // The fan is sized by how far the enemy is from its own target, so an enemy attacking a
        // distant target projects a longer danger zone.
        bool bNeedToRetreat = EstimateIsNeedRetreat(monsterActor, beAttackedObject, enemy);
        if (!bNeedToRetreat)
        {
            Active(false, kAutoFight);
            return;
        }

        Vector3 retreatDirection = new Vector3();
        CalcRetreatDirection(ref retreatDirection, kAutoFight, enemyDirection);
        mRetreatDirection = retreatDirection;
        mRetreatStartTime = Time.time;
        // Clearing nextState before ForceStop keeps a queued state from starting once the current
        // one is stopped.
        kAutoFight.Actor.logicTSM.nextState = null;
        kAutoFight.Actor.logicTSM.ForceStop();
    }

    public override void End(AutoFight kAutoFight)
    {
    }

    public override void Update(AutoFight kAutoFight)
    {
        if (!Active())
        {
            return;
        }

        PetAutoFight petAutoFight = kAutoFight as PetAutoFight;
        if (petAutoFight == null)
        {
            return;
        }

        // Update only ever writes the same stored direction, so the step length comes from the
        // pet's speed over this 0.6 second window.
        if (Time.time - mRetreatStartTime > 0.6f)
        {
            Active(false, kAutoFight);
            return;
        }

        sdGameActor actor = kAutoFight.Actor;
        actor._moveVector = mRetreatDirection;
    }

    protected bool EstimateIsNeedRetreat(sdGameActor kActor, sdGameActor beAttackedObject, sdGameActor pvpChar)
    {
        Vector3 position = kActor.transform.position;
        Vector3 pvpCharPosition = pvpChar.transform.position;
        Vector3 beAttackedObjectPosition = beAttackedObject.transform.position;

        // Example: enemy at the origin facing +Z with its target 3 away gives z = 12, vFront
        // (0,0,12), vLeft about (-6,0,10.39) and vRight about (6,0,10.39).
        float z = Vector3.Distance(pvpCharPosition, beAttackedObjectPosition);
        z += 9;

        float w = 30;

        var rot = pvpChar.transform.rotation;
        Vector3 vFront = pvpCharPosition + (rot * Vector3.forward) * z;
        // Only the yaw is shifted by 30 degrees each way, so the two triangles together
        // approximate a 60 degree fan. Points past the straight edge vFront-vLeft or vFront-vRight
        // are outside even within radius z.
        Quaternion vLeftRot = Quaternion.Euler(rot.eulerAngles.x, rot.eulerAngles.y - w, rot.eulerAngles.z);
        Vector3 vLeft = pvpCharPosition + (vLeftRot * Vector3.forward) * z;
        Quaternion vRightRot = Quaternion.Euler(rot.eulerAngles.x, rot.eulerAngles.y + w, rot.eulerAngles.z);
        Vector3 vRight = pvpCharPosition + (vRightRot * Vector3.forward) * z;

        bool bIsInFan = IsInTriangle(position, pvpCharPosition, vLeft, vFront);
        bool bIsInFan1 = IsInTriangle(position, pvpCharPosition, vRight, vFront);

        // Either half of the fan counts. The test ignores height because IsInTriangle works on X
        // and Z only.
        if (IsInTriangle(position, pvpCharPosition, vLeft, vFront) || IsInTriangle(position, pvpCharPosition, vRight, vFront))
        {
            return true;
        }

        return false;
    }

    protected float TriangleArea(float v0x, float v0y, float v1x, float v1y, float v2x, float v2y)
    {
        // Shoelace formula. Example: (0,0),(4,0),(0,3) gives |0+12+0-0-0-0|/2 = 6.
        return (Mathf.Abs(v0x * v1y + v1x * v2y + v2x * v0y - v1x * v0y - v2x * v1y - v0x * v2y) / 2.0f);
    }

    /// <summary>
    /// Area test: the three sub-triangles formed with the point add up to the whole area only when
    /// the point lies inside or on an edge. The 0.01 tolerance absorbs float error, so points just
    /// outside can still pass.
    /// </summary>
    protected bool IsInTriangle(Vector3 point, Vector3 v0, Vector3 v1, Vector3 v2)
    {
        float px = point.x;
        float py = point.z;
        float v0x = v0.x, v0y = v0.z;
        float v1x = v1.x, v1y = v1.z;
        float v2x = v2.x, v2y = v2.z;
        float w = TriangleArea(v0x, v0y, v1x, v1y, v2x, v2y);
        float a = TriangleArea(v0x, v0y, v1x, v1y, px, py);
        float b = TriangleArea(v0x, v0y, px, py, v2x, v2y);
        float c = TriangleArea(px, py, v1x, v1y, v2x, v2y);
        float n = a + b + c;

        if (Mathf.Abs(w - n) <= 0.01f)
        {
            return true;
        }

        return false;
    }

    protected bool CalcRetreatDirection(ref Vector3 kDirection, AutoFight kAutoFight, Vector3 enemyDirection)
    {
        PetAutoFight petAutoFight = kAutoFight as PetAutoFight;
        if (petAutoFight == null)
        {
            return false;
        }

        // Cross(up, facing) is perpendicular to the enemy's facing on the ground plane. Facing
        // (0,0,1) gives (1,0,0), so the pet moves to the enemy's right by default.
        Vector3 tempRetreatDir = Vector3.Cross(Vector3.up, enemyDirection);
        // The probe length is pet speed times RetreatElapseTime. A zero or negative value returns
        // false and leaves kDirection unchanged, which is then a zero vector in Begin.
        float moveDistance = fMoveSpeed * petAutoFight.RetreatElapseTime;
        if (moveDistance <= 0)
        {
            return false;
        }

        Ray retreatRay = new Ray(mPosition, tempRetreatDir);
        // Any collider hit along the probe from the pet's sampled position flips the retreat to
        // the opposite side. That side is not probed.
        bool bIsHit = Physics.Raycast(retreatRay, moveDistance);
        if (!bIsHit)
        {
            kDirection = tempRetreatDir;
        }
        else
        {
            kDirection = -tempRetreatDir;
        }

        return true;
    }
}
