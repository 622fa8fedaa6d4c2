/*
 * Drives an actor's automatic PVP behaviour each frame. It decides when to fire an automatic roll,
 * picks the roll's direction, and keeps a target state pointed at the PVP fight's current target.
 * Update is the entry point: it lets a running roll finish first, then on a cooldown asks
 * IsAutoReleasedRollSkill (which chains CanAutoRollSkillRelease and IsDistanceValidToDoRollSkill)
 * whether to roll, asks GetRollSkillDirection where to roll, and calls Roll to start it. The roll
 * cooldown counter and the re-search timer are shared between Update and SetTarget. SetSkill fills
 * the target state's automatic skill list in ascending damage order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PVPAutoState : AutoState
{
    /// <summary>
    /// Seconds since the last automatic roll, compared against rollCDTime in Update. After each
    /// roll it is reset to a random value between -0.3 and 0.3, which moves the next roll up to 0.3
    /// s either way.
    /// </summary>
    protected float mAutoRollCDCountTime = 0f;
    /// <summary>
    /// Sub-state that plays the roll; while it is active, Update forwards each frame to it and does
    /// nothing else.
    /// </summary>
    protected PVPRollState mRollState = new PVPRollState();

    /// <summary>
    /// Orders skills by the sum of dwAtkPowerPer_10_ over all their action states, lower sums
    /// first. Equal sums compare as 0, so their relative order after List.Sort is not fixed.
    /// </summary>
    protected class SkillPriorityCompare : IComparer<sdSkill>
    {
        public int Compare(sdSkill kLeftSkill, sdSkill kRightSkill)
        {
            // Sums every entry of every action state's array; for example, two states holding
            // {100, 50} and {200} give 350.
            int nLeftSkillPower = 0;
            for (int i1 = 0; i1 < kLeftSkill.actionStateList.Count; ++i1)
            {
                sdBaseState kSkillState = kLeftSkill.actionStateList[i1];

                int[] nSkillDamagePer = kSkillState.stateData.dwAtkPowerPer_10_;
                for (int i2 = 0; i2 < nSkillDamagePer.Length; ++i2)
                {
                    nLeftSkillPower += nSkillDamagePer[i2];
                }
            }

            int nRightSkillPower = 0;
            for (int i1 = 0; i1 < kRightSkill.actionStateList.Count; ++i1)
            {
                sdBaseState kSkillState = kRightSkill.actionStateList[i1];

                int[] nSkillDamagePer = kSkillState.stateData.dwAtkPowerPer_10_;
                for (int i2 = 0; i2 < nSkillDamagePer.Length; ++i2)
                {
                    nRightSkillPower += nSkillDamagePer[i2];
                }
            }

            // Returning 1 when the left sum is larger makes the sort ascending.
            if (nLeftSkillPower > nRightSkillPower)
            {
                return 1;
            }
            else if (nLeftSkillPower < nRightSkillPower)
            {
                return -1;
            }

            return 0;
        }
    }

    public PVPAutoState()
    {
    }

    /// <summary>
    /// Returns true only when all of these hold: auto casting is on, the actor exists,
    /// CanAutoRollSkillRelease passes, an attack target exists and the distance test passes.
    /// Rifleman and Lancer actors then keep a true result only about half the time.
    /// </summary>
    public bool IsAutoReleasedRollSkill(AutoFight kAutoFight)
    {
        bool bIsReleaseRollSkill = false;


        if (kAutoFight.AutoCastSkill)
        {
            sdGameActor kHerosDungeonActor = kAutoFight.Actor;

            if (kHerosDungeonActor == null) return bIsReleaseRollSkill;
            if (!CanAutoRollSkillRelease(kHerosDungeonActor)) return bIsReleaseRollSkill;

            sdGameActor target = (sdGameActor)kHerosDungeonActor.AutoFightSystem.GetAttackTarget();
            if (target == null) return bIsReleaseRollSkill;

            // Measured centre to centre minus the target's radius, so this is roughly the gap to
            // the target's edge.
            float distance = Vector3.Distance(kHerosDungeonActor.transform.position, target.transform.position) - target.getRadius();

            bIsReleaseRollSkill = IsDistanceValidToDoRollSkill(kHerosDungeonActor, target, distance);
           
            if (bIsReleaseRollSkill)
            {
                //当主角是刺客和弓手的时候有50%几率放翻滚
                if (kHerosDungeonActor.BaseJob == (int)sdConstants.EJobType.Rifleman || kHerosDungeonActor.BaseJob == (int)sdConstants.EJobType.Lancer)
                {
                    // Range(0, 10000) returns 0 to 9999; values above 5000 (4999 of the 10000)
                    // cancel the roll.
                    int nRandom = UnityEngine.Random.Range(0, 10000);

                    if (nRandom > 5000)
                    {
                        bIsReleaseRollSkill = false;
                    }
                }
            }
        }

        return bIsReleaseRollSkill;

    }

    /// <summary>
    /// Sword and Mercenary attackers may roll when the target is nearer than minRollDistance and
    /// the half-roll distance lies further from the gap than the full back-roll distance. Other
    /// attackers roll only when the target is within both radii plus 1.5, and never against a
    /// player target that is a Rifleman or Lancer.
    /// </summary>
    public bool IsDistanceValidToDoRollSkill(sdGameActor attacker, sdGameActor beAttackedObject,float distance)
    {
        // Each of these three initial values is replaced before use on the branch that reads it.
        float maxBackRollDistance = 4.5f;   //let it big
        float minRollDistance = 10.0f;         //passive bigger
        float attackDistance = 2.5f;           //passive smaller
        bool isDistaceValid = false;
        if (attacker.BaseJob == (int)sdConstants.EJobType.Sword || attacker.BaseJob==(int)sdConstants.EJobType.Mercenary)
        {
            float moveSpeed = attacker.GetMoveSpeed();
            //if currentDistance is biger than can reach distance,avoid target rushing to attacker
            float currentDistance = distance - 1.8f - attacker.getRadius();
            float rollTime = 0.4f;               //rollTime is roll Animation time
            // Example for a Sword actor with move speed 5 and radius 0.5, given a distance of 8:
            // currentDistance 5.7, halfRollDistance 2, RollDistance 16, maxBackRollDistance 6.4,
            // canReachDistance 3.7, backDistanceToTargetReach 0.7. A non-ranged target gives
            // minRollDistance 2 * 8.2 = 16.4, so 5.7 < 16.4 and 3.7 > 0.7 pass.
            float halfRollDistance = moveSpeed * rollTime;
            float RollDistance=0.0f;
            if (attacker.BaseJob == (int)sdConstants.EJobType.Sword)
            {
                RollDistance = 3.1999998f * moveSpeed; 
            }
            else if (attacker.BaseJob == (int)sdConstants.EJobType.Mercenary)
            {
                RollDistance = 1.5999999f * moveSpeed;
            }
            maxBackRollDistance = RollDistance * rollTime;

            //judge target is in rush attack range
            float canReachDistance = 0.0f;
            float backDistanceToTargetReach = 0.0f;
            canReachDistance = Mathf.Abs(currentDistance - halfRollDistance);
            backDistanceToTargetReach = Mathf.Abs(currentDistance - maxBackRollDistance);
            // Rifleman or Lancer targets use a factor of 1.5 instead of 2, which gives a smaller
            // allowed range.
            if (beAttackedObject.BaseJob == (int)sdConstants.EJobType.Rifleman || beAttackedObject.BaseJob == (int)sdConstants.EJobType.Lancer)
            {
                minRollDistance = 1.5f * (maxBackRollDistance + 1.8f );
            }
            else
            {
                minRollDistance = 2f * (maxBackRollDistance + 1.8f);
            }
            if (currentDistance < minRollDistance && canReachDistance > backDistanceToTargetReach)
            {
                isDistaceValid =true;
            }
        }
        else
        {
            // Example: radii of 0.5 and 0.5 give 2.5, which is compared with the edge gap passed
            // in as distance.
            attackDistance = attacker.getRadius() + beAttackedObject.getRadius() +1.5f;    
            if (beAttackedObject.actorType == ActorType.AT_Player)
            {
                if (beAttackedObject.BaseJob == (int)sdConstants.EJobType.Rifleman || beAttackedObject.BaseJob == (int)sdConstants.EJobType.Lancer)
                {
                    isDistaceValid = false;
                    return isDistaceValid;
                }
            }
            
            if (distance < attackDistance)
            {
                isDistaceValid = true;
            }
        }
        return isDistaceValid;
    }

    /// <summary>
    /// Writes the roll direction into rollDirection. If the actor or target is missing, it returns
    /// without touching the vector, which is why Update starts from Vector3.zero and skips the roll
    /// when it stays zero.
    /// </summary>
    public void GetRollSkillDirection(AutoFight kAutoFight,ref Vector3 rollDirection)
    {
        float nMaxReachDistance = 6f;
        sdGameActor kHerosDungeonActor = kAutoFight.Actor;

        if (kHerosDungeonActor == null) return;

        sdGameActor target = (sdGameActor)kHerosDungeonActor.AutoFightSystem.GetAttackTarget();
        if (target == null) return;

            float moveSpeed = kHerosDungeonActor.GetMoveSpeed();

            float targetActorRadius=target.getRadius();
            float currentDistance = Vector3.Distance(kHerosDungeonActor.transform.position, target.transform.position);
            
            // Side-step angle in degrees, from atan2(target radius + 1, centre distance). For
            // example, radius 1 at distance 2 gives atan2(2, 2) = 45 degrees, so the roll aims 45
            // degrees off the line to the target.
            float recommendRollDirection = Mathf.Atan2(targetActorRadius + 1, currentDistance) * 180 / 3.14159f;
            Vector3 attackDirection = Vector3.zero;
        
            if (kHerosDungeonActor.BaseJob == (int)sdConstants.EJobType.Sword || kHerosDungeonActor.BaseJob == (int)sdConstants.EJobType.Mercenary)
            {
                //剑刺的鞭腿技能翻滚的方向应该尽量避开对方，放在绕对方的后方
                attackDirection = (target.transform.position - kHerosDungeonActor.transform.position);
                attackDirection.Normalize();
                Vector3 rollDirect = new Vector3();
                // Picks the left or right side of the target line with roughly even odds.
                if (UnityEngine.Random.Range(0, 10000) > 5000)
                {
                    Quaternion rotation = Quaternion.AngleAxis(recommendRollDirection, Vector3.up);
                    rollDirect = rotation * attackDirection;
                }
                else
                {
                    Quaternion rotation = Quaternion.AngleAxis(-recommendRollDirection, Vector3.up);
                    rollDirect = rotation * attackDirection;
                }

                float halfRollDistance=0.0f;
                if (kHerosDungeonActor.BaseJob == (int)sdConstants.EJobType.Sword)
                {
                    halfRollDistance = 3.1999998f * moveSpeed;
                }
                else if (kHerosDungeonActor.BaseJob == (int)sdConstants.EJobType.Mercenary)
                {
                    halfRollDistance = 1.5999999f * moveSpeed;
                }
                float rollTime = 0.4f;               //滚动时间大概为
                // The ray length reuses the roll formula from IsDistanceValidToDoRollSkill: a
                // Sword actor at speed 5 gives 3.1999998 * 5 * 0.4 = 6.4. If that ray hits
                // something, the actor rolls along its current facing instead.
                nMaxReachDistance = halfRollDistance * rollTime;
                bool isCanRollRightDirection=CheckRayToRollDistace(kHerosDungeonActor,rollDirect,nMaxReachDistance);
                if (isCanRollRightDirection)
                {
                    rollDirection = rollDirect;
                }
                else
                {
                    rollDirection = kHerosDungeonActor.GetDirection();
                }

                rollDirection.Normalize();
            }
            else
            {
                // Other jobs try to roll straight back from their facing, checked over 6 units for
                // a Rifleman or 6.4 units otherwise.
                attackDirection = -kHerosDungeonActor.GetDirection();
                attackDirection.Normalize();
                if (kHerosDungeonActor.BaseJob == (int)sdConstants.EJobType.Rifleman)
                {
                    nMaxReachDistance = 6f;
                }
                else
                {
                    nMaxReachDistance = 6.4f;
                }

                bool isCanRollRightDirection = CheckRayToRollDistace(kHerosDungeonActor, attackDirection, nMaxReachDistance);
                if (isCanRollRightDirection)
                {
                    rollDirection = attackDirection;
                }
                else
                {
                    // When the way back is blocked, the roll goes forward along the facing, turned
                    // by a random angle between -60 and 60 degrees about the up axis.
                    Quaternion rotation = Quaternion.AngleAxis(UnityEngine.Random.Range(-60f, 60f), Vector3.up);
                    Vector3 forwardAttackDirection = (rotation * (-attackDirection));

                    rollDirection = forwardAttackDirection;
                }
            }
        
    }

    /// <summary>
    /// Casts a ray from the actor's position with the Player, Pet and Monster layers masked out, so
    /// only colliders on other layers within rollDistance count as blocking. Returns true when
    /// nothing is hit.
    /// </summary>
    public  bool CheckRayToRollDistace(sdGameActor kActor,Vector3 direction,float rollDistance)
    {
        bool isCanRollInRightRollDirection = false;
        Ray rayToCheckDirection = new Ray(kActor.transform.position, direction);

        int mask2 = 1 << LayerMask.NameToLayer("Player");
        int mask3 = 1 << LayerMask.NameToLayer("Pet");
        int mask4 = 1 << LayerMask.NameToLayer("Monster");
        int layerMask = ~(mask2 | mask3 | mask4);
        if (!Physics.Raycast(rayToCheckDirection, rollDistance, layerMask))
        {
            //if no collider in reachable distance ,move to this target 
            isCanRollInRightRollDirection = true;
        }
        else
        {
            isCanRollInRightRollDirection = false;
        }

        return isCanRollInRightRollDirection;
    }

    /// <summary>
    /// True when skill 1002 exists in the actor's skill tree, has a first valid action for the
    /// actor's type, and the actor's SP covers that action's SP cost. A missing skill logs an error
    /// and returns false.
    /// </summary>
    public bool CanAutoRollSkillRelease(sdGameActor kActor)
    {
        bool bRet = false;

        int nReleaseSkillId = 1002;
        sdSkill kSkill = kActor.skillTree.getSkill(nReleaseSkillId);

        if (kSkill == null)
        {
            Debug.LogError("(DEVLOG)PVPAutoState:CanAutoRollSkillRelease.kSkill is null");
            return false;
        }

        sdBaseState kState = kSkill.GetFirstValidAction(kActor.actorType);

        if (kState != null && kActor.Property.SP >= kState.GetCostSP())
        {
            bRet = true;
        }

        return bRet;
    }

    /// <summary>
    /// A request made while a roll is still running is ignored, so the first direction stands until
    /// that roll ends.
    /// </summary>
    public void Roll(Vector3 vDirection, AutoFight kAutoFight)
    {
        if (mRollState.Active())
            return;

        mRollState.vDir = vDirection;
        mRollState.Active(true, kAutoFight);
    }

    override public void Update(AutoFight kAutoFight)
    {
        if (!Active())
            return;

        // A running roll takes the whole frame: no timers advance and no targeting happens until
        // it ends.
        if (mRollState.Active())
        {
            mRollState.Update(kAutoFight);
            return;
        }

        PVPAutoFight kPVPAutoFight = kAutoFight as PVPAutoFight;
        if (kPVPAutoFight == null)
            return;

        sdActorInterface pAttackTarget = kPVPAutoFight.Target;
        if (pAttackTarget == null)
            return;

        // Both timers advance only while the fight has a target.
        mAccumResearchTime += Time.deltaTime;
        mAutoRollCDCountTime += Time.deltaTime;
        

        
        if(kAutoFight.Actor.BaseJob == (int)sdConstants.EJobType.Sword||kAutoFight.Actor.BaseJob == (int)sdConstants.EJobType.Mercenary)
        {
            // Sword and Mercenary actors get a 2 second roll cooldown; other jobs keep whatever
            // rollCDTime already holds.
            rollCDTime = 2f;
        }


        sdActorInterface kNewTarget = null;
        if (mTargetState.Active())
        {
            if (mAutoRollCDCountTime >= rollCDTime)
            {
                if (!mRollState.Active())
                {
                    //judge current target is valid to doing roll skill action
                    bool isRollDistanceValid = IsAutoReleasedRollSkill(kAutoFight); 
                   
                    if (isRollDistanceValid)
                    {
                        Vector3 rollDirection = Vector3.zero;
                        GetRollSkillDirection(kAutoFight, ref rollDirection);
                        if (rollDirection != Vector3.zero)
                        {
                            kAutoFight.Actor.spinToTargetDirection(rollDirection, true);
                            //清空状态
                            kAutoFight.Actor.logicTSM.nextState = null;

                            Roll(rollDirection, kAutoFight);

                            // With a 2 s cooldown, this puts the next roll between 1.7 and 2.3 s
                            // later.
                            mAutoRollCDCountTime = UnityEngine.Random.Range(-0.3f, 0.3f);
                        }
                    }

                }
            }

            // Captured before the update so that OnChangeTarget can report both the old and the
            // new target.
            sdActorInterface kLastTarget = mTargetState.target;

            mTargetState.Update(kAutoFight);

            // If updating ended the target state, it is re-armed on the fight's target while that
            // target's HP is above 0. Otherwise the state is cleared and the change to null is
            // reported.
            if (!mTargetState.Active())
            {
                kNewTarget = null;

                if (pAttackTarget.GetCurrentHP() > 0)
                {
                    kNewTarget = pAttackTarget;
                }

                if (kNewTarget != null)
                {
                    bool bSetTarget = true;
                    if (mTargetState.Active())
                    {
                        bSetTarget = (kLastTarget != kNewTarget);
                    }
    
                    if (bSetTarget)
                    {
                        mTargetState.target = kNewTarget;
                        mTargetState.LastHurtedTime = Time.time;
                        mTargetState.BeatPriority = EBeatPriority.BP_Unknown;
                        mTargetState.Active(true, kAutoFight);
    
                        kAutoFight.OnChangeTarget(kLastTarget, mTargetState.target);
                    }
                }
                else
                {
                    mTargetState.target = null;
                    mTargetState.LastHurtedTime = 0.0f;
                    mTargetState.BeatPriority = EBeatPriority.BP_Unknown;
                    mTargetState.Active(false, kAutoFight);

                    kAutoFight.OnChangeTarget(kLastTarget, mTargetState.target);
                }
            }
            else
            {
                // A state that is still active but has no target adopts the fight's target.
                if (mTargetState.target == null)
                {
                    mTargetState.target = pAttackTarget;
                    mTargetState.LastHurtedTime = Time.time;
                    mTargetState.BeatPriority = EBeatPriority.BP_Unknown;
                    mTargetState.Active(true, kAutoFight);

                    kAutoFight.OnChangeTarget(kLastTarget, mTargetState.target);
                }

            }
        }
        else
        {
            // With no active target state, the fight's target is re-checked at most once per 0.5 s
            // of accumulated time, and it is taken only while its HP is above 0.
            kNewTarget = null;

            if (mAccumResearchTime > 0.5f)
           {
               mAccumResearchTime = 0.0f;

               if (pAttackTarget.GetCurrentHP() > 0)
               {
                  kNewTarget = pAttackTarget;
               }
           }
           
    
            if (kNewTarget != null)
            {
                // No previous target is reported here because the target state was inactive.
                sdActorInterface kLastTarget = null;

                mTargetState.target = kNewTarget;
                mTargetState.LastHurtedTime = Time.time;
                mTargetState.BeatPriority = EBeatPriority.BP_Unknown;
                mTargetState.Active(true, kAutoFight);
    
                kAutoFight.OnChangeTarget(kLastTarget, mTargetState.target);
            }
        }
    }
    
    /// <summary>
    /// Collects every non-passive skill except ids 1001, 1002, 1006 and 1007. SkillPriorityCompare
    /// sorts them so the lowest summed attack power comes first, and their ids are added to the
    /// target state in that order. A null actor or skill tree adds nothing.
    /// </summary>
    public void SetSkill(sdGameActor kActor)
    {
        if (kActor != null && kActor.skillTree != null)
        {
            List<sdSkill> kAutoSkillList = new List<sdSkill>();
            for (int i = 0; i < kActor.skillTree.skillCount; ++i)
            {
                sdSkill kSkill = kActor.skillTree.AllSkill[i];
                if (kSkill != null && kSkill.id != 1001 && 
                                      kSkill.id != 1002 && 
                                      kSkill.id != 1006 &&
                                      kSkill.id != 1007 &&
                                      !kSkill.isPassive)
                {
                    kAutoSkillList.Add(kSkill);
                }
            }

            kAutoSkillList.Sort(new SkillPriorityCompare());

            for (int i = 0; i < kAutoSkillList.Count; ++i)
            {
                mTargetState.AddAutoSkill(kAutoSkillList[i].id);
            }
        }
    }

    public void RandomSkill()
    {
        mTargetState.RandomAutoSkill();
    }

    /// <summary>
    /// Points the target state at kTarget and activates it, reporting the previous target only if
    /// the state was already active. Resetting mAccumResearchTime restarts the 0.5 s re-search
    /// interval in Update.
    /// </summary>
    public void SetTarget(sdActorInterface kTarget, AutoFight kAutoFight)
    {
        sdActorInterface kLastTarget = null;

        if (mTargetState.Active())
        {
            kLastTarget = mTargetState.target;
        }

        mTargetState.target = kTarget;
        mTargetState.LastHurtedTime = Time.time;
        mTargetState.BeatPriority = EBeatPriority.BP_Unknown;
        mTargetState.Active(true, kAutoFight);

        kAutoFight.OnChangeTarget(kLastTarget, mTargetState.target);

        mAccumResearchTime = 0.0f;
    }
}
