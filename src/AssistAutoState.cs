/*
 * Drives a pet or helper actor that fights beside its master, run once per frame through Update.
 * Each frame it gives a running roll full control, pulls the actor back to the master when it
 * strays too far, and lets a fixed-point move or a leash-back move finish first. Otherwise it
 * fights the current target through mTargetState, sometimes starting a dodge roll. When there is
 * no target, it picks one, in order, from recent attackers, the nearest enemy and the master's own
 * target. With nothing to fight, it follows the master. The roll checks, the target rules and the
 * skill ordering are helper methods that Update and the setup calls share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssistAutoState : AutoState
{

    /// <summary>
    /// Sub-state that plays a dodge roll. While it is active, Update hands the whole frame to it.
    /// </summary>
    protected AssistRollState mRollState = new AssistRollState();
    /// <summary>
    /// Seconds since the last auto roll. It is compared against rollCDTime and reset with a random
    /// offset after each roll.
    /// </summary>
    protected float mAutoRollCDCountTime;

    protected AssistMovePoint mMovePoint = new AssistMovePoint();
    /// <summary>
    /// Cleared when mMovePoint finishes on its own in Update.
    /// </summary>
    public bool m_isMoveToFixedPosition;


    protected MoveTargetState mMoveTarget = new MoveTargetState();
    /// <summary>
    /// Used only to walk back to the master when a fight has drawn the actor past
    /// BattleFollowDistance. mMoveTarget is the plain idle-follow state.
    /// </summary>
    protected MoveTargetState mBattleMoveTarget = new MoveTargetState();

    protected RetreatState mRetreatState = new RetreatState();
    protected PetRetreatState mPVPRetreatState = new PetRetreatState();

    protected float mLastRetreatDetectionTime;
    protected float mPVPLastRetreatDetectionTime;

    /// <summary>
    /// Recent attackers. UpdateAttackList expires entries by nulling their fields in place, so
    /// readers must skip records whose mAttacker is null.
    /// </summary>
    protected List<AttackRecord> mAttackRecord = new List<AttackRecord>();
    protected float m_fLastAttackListUpdateTime;

    public AssistAutoState()
    {

    }

    public override void Begin(AutoFight kAutoFight)
    {

    }

    public override void End(AutoFight kAutoFight)
    {
        // Shuts down the combat sub-state so no target stays engaged after the state is left.
        mTargetState.Active(false, kAutoFight);
    }


    /// <summary>
    /// Decides whether to roll now. It needs auto-cast on, a live actor, enough SP for skill 1002,
    /// a current attack target and a valid distance. The distance used is centre-to-centre minus
    /// the target's radius.
    /// </summary>
    public bool IsAutoReleasedRollSkill(AutoFight kAutoFight)
    {
        bool bAutoReleasedRollSkill = false;


        if(kAutoFight.AutoCastSkill == true)
        {
            sdGameActor kMyActor = kAutoFight.Actor;
            if (kMyActor == null)
                return bAutoReleasedRollSkill;

            if (CanAutoRollSkillRelease(kMyActor) == false)
                return bAutoReleasedRollSkill;

            sdGameActor kTarget = (sdGameActor)kMyActor.AutoFightSystem.GetAttackTarget();
            if (kTarget == null)
                return bAutoReleasedRollSkill;

            float fTargetDist = Vector3.Distance(kMyActor.transform.position, kTarget.transform.position) - kTarget.getRadius();
            bAutoReleasedRollSkill = IsDistanceValidToDoRollSkill(kMyActor, kTarget, fTargetDist);

            
            if (bAutoReleasedRollSkill == true)
            {
                if (kMyActor.BaseJob == (int)RoleAttr.RA_Mage || kMyActor.BaseJob == (int)RoleAttr.RA_Priest)
                {
                    // Range(0, 10000) with int arguments excludes 10000, so values 5001 to 9999
                    // veto the roll. That is 4999 out of 10000, just under half the time, for mage
                    // and priest actors.
                    if (UnityEngine.Random.Range(0, 10000) > 5000)
                    {
                        bAutoReleasedRollSkill = false;
                    }
                    
                }
            }

        }
        return bAutoReleasedRollSkill;
    }

    
    /// <summary>
    /// Warriors and killers roll when the roll length fits the gap better than a step back does.
    /// Other jobs roll only when the enemy is already close. The defaults set here are overwritten
    /// on every path that uses them.
    /// </summary>
    public bool IsDistanceValidToDoRollSkill(sdGameActor attacker,sdGameActor beAttackedObject,float distance)
    {
        float fTargetRadius = 4.5f;
        float fStepBackToRollDis = 10;
        float fNormalAttackDistance = 2.5f;

        bool bCanRollAttack = false;

        if (attacker.BaseJob == (int)RoleAttr.RA_Warrior || attacker.BaseJob == (int)RoleAttr.RA_Killer)
        {
            float fMoveSpeed = attacker.GetMoveSpeed();

            // The gap left after removing a fixed 1.8 margin and the attacker's own radius.
            // distance already excludes the target's radius.
            float fAttackRange = distance - 1.8f - attacker.getRadius();

            float fStepBackDuration = 0.4f;
            float fStepBackDiatance = fMoveSpeed * fStepBackDuration;

            float fRollSpeed = 0;

            if (attacker.BaseJob == (int)RoleAttr.RA_Warrior)
                fRollSpeed = 2f * 1.6f * fMoveSpeed;
            else
                fRollSpeed = 2f * 0.8f * fMoveSpeed;

            //roll for time
            fTargetRadius = fRollSpeed * fStepBackDuration;

            float fDifffStepBackDis = 0;
            float fDiffRollDis = 0;

            fDifffStepBackDis = Mathf.Abs(fAttackRange - fStepBackDiatance);
            fDiffRollDis = Mathf.Abs(fAttackRange - fTargetRadius);





            if ((beAttackedObject.BaseJob == (int)RoleAttr.RA_Mage ||
                beAttackedObject.BaseJob == (int)RoleAttr.RA_Priest))
            {
                // Mage and priest targets get a tighter upper gap. With a roll length of 6.4 this
                // is 1.5 × 8.2 = 12.3, against 2 × 8.2 = 16.4 for other targets.
                fStepBackToRollDis = 1.5f * (fTargetRadius + 1.8f);
            }
            else
            {
                fStepBackToRollDis = 2f * (fTargetRadius + 1.8f);
            }


            // Example: distance 10 and attacker radius 0.5 give a range of 7.7. That is under
            // 16.4, and |7.7−2| = 5.7 is more than |7.7−6.4| = 1.3, so the roll is chosen.
            if (fAttackRange < fStepBackToRollDis)
            {

                if (fDifffStepBackDis > fDiffRollDis)
                    bCanRollAttack = true;

            }

        }
        else
        {
            // Ranged jobs roll when the enemy is within both radii plus 1.5.
            fNormalAttackDistance = attacker.getRadius() + beAttackedObject.getRadius() + 1.5f;

            if (beAttackedObject.actorType == ActorType.AT_Player)
            {
                // A ranged actor never rolls away from a player mage or priest.
                if (beAttackedObject.BaseJob == (int)RoleAttr.RA_Mage ||
                beAttackedObject.BaseJob == (int)RoleAttr.RA_Priest)
                {
                    bCanRollAttack = false;
                    return bCanRollAttack;
                }
            }




            if (distance < fNormalAttackDistance)
            {
                bCanRollAttack = true;

            }
        }

        return bCanRollAttack;
    }

    /// <summary>
    /// Writes the roll direction into rollDirection. If the master or the target is missing, the
    /// argument is left untouched, so Update's zero check skips the roll.
    /// </summary>
    public void GetRollSkillDirection(AutoFight kAutoFight, ref Vector3 rollDirection)
    {
        float fRollDis = 6;
        sdGameActor kMaster = kAutoFight.Actor;
        if (kMaster == null)
            return;
        sdGameActor kTarget = (sdGameActor)kMaster.AutoFightSystem.GetAttackTarget();
        if (kTarget == null)
            return;

        float fMySpeed = kMaster.GetMoveSpeed();

        float fTargetRadiux = kTarget.getRadius();
        float fBetweenDistace = Vector3.Distance(kMaster.transform.position, kTarget.transform.position);
        // Half-angle in degrees that clears the target's radius plus 1. Example: radius 1 at
        // distance 10 gives atan2(2, 10), about 11.3°.
        float fAngle = Mathf.Atan2(fTargetRadiux + 1, fBetweenDistace) * 180 / 3.14159f;


        Vector3 vDir = Vector3.zero;
        if (kMaster.BaseJob == (int)RoleAttr.RA_Warrior || kMaster.BaseJob == (int)RoleAttr.RA_Killer)
        {
            //计算玩家朝向怪物
            vDir = kTarget.transform.position - kMaster.transform.position;
            vDir.Normalize();
            Vector3 curDir = new Vector3();
            // Melee jobs roll toward the target, offset left or right by fAngle at random, to pass
            // beside it rather than into it.
            if(UnityEngine.Random.Range(0,10000) > 5000)
            {
                Quaternion qR = Quaternion.AngleAxis(fAngle, Vector3.up);
                curDir = qR * vDir;
            }
            else
            {
                Quaternion qR = Quaternion.AngleAxis(-fAngle, Vector3.up);
                curDir = qR * vDir;
            }

            float fRollSpeed = 0;
            if (kMaster.BaseJob == (int)RoleAttr.RA_Warrior)
                fRollSpeed = 2 * 1.6f * fMySpeed;
            else
                fRollSpeed = 2 * 0.8f * fMySpeed;


            
            float fHoldTime = 0.4f;

            
            // Same roll length as in IsDistanceValidToDoRollSkill, so the obstacle check covers
            // the distance the roll will travel.
            fRollDis = fRollSpeed * fHoldTime;

            // The raycast tests the straight line to the target (vDir), not the offset curDir. If
            // that line is blocked, the actor rolls along its current facing instead.
            bool bCanAttack = CheckRayToRollDistace(kMaster, vDir, fRollDis);
            if (bCanAttack == true)
            {
                rollDirection = curDir;
            }
            else
            {
                rollDirection = kMaster.GetDirection();
            }
                

            rollDirection.Normalize();
        }
        else
        {
            // Ranged jobs roll backwards, away from where they are facing.
            vDir = -kMaster.GetDirection();
            vDir.Normalize();

            if (kMaster.BaseJob == (int)RoleAttr.RA_Mage)
            {
                fRollDis = 6f;
            }
              
            else
            {
                fRollDis = 6.4f;
            }
            

            bool bCanAttack = CheckRayToRollDistace(kMaster, vDir, fRollDis);
            if (bCanAttack == true)
            {
                rollDirection = vDir;
            }
            else
            {
                Quaternion kRot;
                kRot = Quaternion.AngleAxis(UnityEngine.Random.Range(-60f, 60f), Vector3.up);
                // -vDir is the current facing. A blocked back roll therefore becomes a forward
                // roll turned up to 60° either way at random.
                Vector3 curDir = kRot * -vDir;
                rollDirection = curDir;
            }

        }
    }

    /// <summary>
    /// Returns true when a ray of rollDistance from the actor's position hits nothing. Actors on
    /// the Player, Pet and Monster layers are ignored, so only scenery can block a roll.
    /// </summary>
    public bool CheckRayToRollDistace(sdGameActor kActor,Vector3 direction,float rollDistance)
    {
        bool bCanAttack = false;
        Ray kLeftRay = new Ray(kActor.transform.position, direction);
        int layerMask0 = 1 << LayerMask.NameToLayer("Player");
        int layerMask1 = 1 << LayerMask.NameToLayer("Pet");
        int layerMask2 = 1 << LayerMask.NameToLayer("Monster");
        layerMask0 = ~(layerMask0 | layerMask1| layerMask2);

        if (Physics.Raycast(kLeftRay, rollDistance, layerMask0) == false)
        {
            bCanAttack = true;
        }
        else
        {
            bCanAttack = false;
        }

        return bCanAttack;
    }

    public bool CanAutoRollSkillRelease(sdGameActor kActor)
    {
        bool bCanRollRelease = false;
        // Skill instance 1002 is the one checked as the roll skill. It is also one of the ids
        // SetSkill leaves out of the auto-skill list.
        int iInstanceId = 1002;

        sdSkill kSkill = kActor.skillTree.getSkill(iInstanceId);
        if (kSkill == null)
        {
            Debug.LogError("(VALLELIA)PVPAutoState:CanAutoRollSkillRelease.kSkill is null");
            return false;
        }

        // Only the SP cost of the first valid action for this actor type is checked. With no valid
        // action, the roll is refused.
        sdBaseState kState = kSkill.GetFirstValidAction(kActor.actorType);
        if (kState != null)
        {
            if (kActor.Property.SP >= kState.GetCostSP())
            {
                bCanRollRelease = true;
            }
        }

        return bCanRollRelease;
    }

    /// <summary>
    /// Requests are ignored while a roll is already playing, so a roll cannot restart midway.
    /// </summary>
    public void Roll(Vector3 vDirection, AutoFight kAutoFight)
    {
        if (mRollState.Active())
            return;

        mRollState.vDir = vDirection;
        mRollState.Active(true, kAutoFight);
    }


    // Update is called once per frame
    public override void Update(AutoFight kAutoFight)
    {
        if (Active() == false)
            return;

        AssistAutoFight kAssistAutoFight = kAutoFight as AssistAutoFight;
        if (kAssistAutoFight == null)
            return;

        if(mRollState.Active())
        {
            mRollState.Update(kAutoFight);
            return;
        }

        Vector3 vCurrPos = kAutoFight.GetPosition();
        // Without a master, the actor's own position is used, so the teleport below never
        // triggers.
        Vector3 vMasterPos = kAssistAutoFight.Actor.Master != null ? kAssistAutoFight.Actor.Master.transform.position : vCurrPos;
        // Example: with EyeDistance 8, being more than 20 units from the master snaps the actor
        // onto the master's position.
        if (kAssistAutoFight.EyeDistance * 2.5f < Vector3.Distance(vCurrPos, vMasterPos))
        {
            kAssistAutoFight.Actor.transform.position = vMasterPos;
        }

        mAccumResearchTime += Time.deltaTime;
        mAutoRollCDCountTime += Time.deltaTime;

        if (kAutoFight.Actor.BaseJob == (int)RoleAttr.RA_Warrior || kAutoFight.Actor.BaseJob == (int)RoleAttr.RA_Killer)
        {
            // Warriors and killers get a fixed 2-second roll cooldown. Other jobs keep whatever
            // rollCDTime already holds.
            rollCDTime = 2f;
        }        

        bool bNeedResearch = false;

        if(mMovePoint.Active())
        {
            // A fixed-point move only runs while no manual skill is queued. A queued manual skill
            // cancels it and lets combat logic proceed this frame.
            if (mTargetState.ManualSkill == 0)
            {
                mMovePoint.Update(kAutoFight);
                if (mMovePoint.Active())
                    return;

                m_isMoveToFixedPosition = false;
                bNeedResearch = true;
            }
            else
            {
                mMovePoint.Active(false, kAutoFight);
            }
            
        }

        UpdateAttackList(kAutoFight);

        //目标跑远了
        if (mBattleMoveTarget.Active())
        {
            mBattleMoveTarget.Update( kAssistAutoFight );
            if (mBattleMoveTarget.Active())
            {
                return;
            }
            // Returning from the leash move forces an immediate target search rather than waiting
            // for the 0.5-second throttle.
            bNeedResearch = true;
        }

        sdActorInterface kLastTarget = mTargetState.target;
        bool bLastUnknowner = false;

        sdGameActor kMyActor = kAssistAutoFight.Actor;
        sdGameActor kMaster = kMyActor.Master;


        //如果跟随距离过远则返回主人
        if ( mTargetState.Active())
        {
            // Leash rule: fighting farther than BattleFollowDistance from the master drops the
            // target and walks back to FollowDistance. AutoDeactive lets the move end on its own
            // when reached.
            if ( kMaster != null && kAutoFight.CalcDistance(kMaster, kMyActor) > kAssistAutoFight.BattleFollowDistance)
            {
                mBattleMoveTarget.target = kAssistAutoFight.Actor.Master;
                mBattleMoveTarget.AutoDeactive = true;
                mBattleMoveTarget.ReachType = EReachType.RT_ByDistance;
                mBattleMoveTarget.MinDistance = kAssistAutoFight.FollowDistance;
                mBattleMoveTarget.Active(true, kAssistAutoFight);

                mTargetState.target = null;
                mTargetState.LastHurtedTime = 0;
                mTargetState.BeatPriority = EBeatPriority.BP_Unknown;
                mTargetState.Active(false, kAssistAutoFight);

                kAutoFight.OnChangeTarget(kLastTarget, mTargetState.target);
                return;
            }

            //see enemy , so backoff and roll
            if (mAutoRollCDCountTime >= rollCDTime )
            {
                if (mRollState.Active() == false)
                {
                    bool bRollRelease = IsAutoReleasedRollSkill(kAutoFight);
                    if (bRollRelease == true)
                    {

                        Vector3 vRollDir = Vector3.zero;
                        GetRollSkillDirection(kAutoFight, ref vRollDir);
                        if (vRollDir != Vector3.zero)
                        {
                            // The actor faces the roll direction and its pending logic state is
                            // cleared before the roll starts, so a queued action does not override
                            // it.
                            kAutoFight.Actor.spinToTargetDirection(vRollDir, true);
                            kAutoFight.Actor.logicTSM.nextState = null;
                            // roll to attack
                            Roll( vRollDir, kAutoFight);

                            //reset cd time
                            mAutoRollCDCountTime = UnityEngine.Random.Range(-0.3f, 0.3f);
                        }
                    }
                    
                }
                
            }
            

            mTargetState.Update(kAutoFight);
            if (mTargetState.Active())
                return;

            // The target state ended by itself, so the target was lost. This forces a search and
            // doubles the search range below.
            bNeedResearch = true;
            bLastUnknowner = true;
        }


        sdActorInterface kTargetActor = null;

        //优先从正在攻击的列表里获取
        if (kTargetActor == null)
        {
            kTargetActor = GetAttackTargetFromListByDistance(kAutoFight);
        }
        if (kTargetActor == null)
        {
            // The nearest-enemy scan runs at most every 0.5 seconds, unless the target was just
            // lost or a move just finished.
            if (mAccumResearchTime > 0.5f || bLastUnknowner || bNeedResearch)
            {
                //重置累计时间
                mAccumResearchTime = 0;

                float fRange = kAssistAutoFight.EyeDistance;
                //如果之前跟人物的目标是空，扩大警戒范围
                if (bLastUnknowner)
                {
                    fRange = kAssistAutoFight.EyeDistance * 2;
                }

                sdActorInterface kNearestEnemy = kAutoFight.FindNearestEnemy(fRange, true);
                if (CanBeSetAsAttackTarget(kNearestEnemy, kAutoFight))
                {
                    kTargetActor = kNearestEnemy;
                }
            }
        }

        //then attack my master enemy
        if (kTargetActor == null && kMaster != null)
        {
            AutoFight kMasterAutoFight = kMaster.AutoFightSystem;
            if (kMasterAutoFight != null)
            {
                sdActorInterface kMasterTarget = kMasterAutoFight.GetAttackTarget();
                if (CanBeSetAsAttackTarget(kMasterTarget, kAutoFight))
                {
                    kTargetActor = kMasterTarget;
                }
            }
        }




        if(kTargetActor != null)
        {

            //设置最近的敌人
            mTargetState.target = kTargetActor;
            mTargetState.LastHurtedTime = Time.time;
            mTargetState.BeatPriority = GetBeatPriority(kTargetActor);
            mTargetState.Active(true, kAutoFight);

            // A lost target is reported as the previous target only when it ended this frame.
            // Otherwise the change is reported as coming from no target.
            if (bLastUnknowner == false)
                kLastTarget = null;

            kAssistAutoFight.OnChangeTarget(kLastTarget, mTargetState.target);

            // Engaging a target stops the idle follow, so the two movement states never run
            // together.
            mMoveTarget.target = null;
            mMoveTarget.Active(false, kAutoFight);

            return;
        }

        
        if(mMoveTarget.Active() == false)
        {
            //使用跟随状态
            mMoveTarget.target = kAssistAutoFight.Actor.Master;
            mMoveTarget.ReachType = EReachType.RT_ByDistance;
            mMoveTarget.MinDistance = kAssistAutoFight.FollowDistance;
            mMoveTarget.Active( true, kAssistAutoFight );
        }

        if (mMoveTarget.Active())
            mMoveTarget.Update(kAssistAutoFight);


        // The target was lost and no replacement was found, so listeners are told there is now no
        // target.
        if (bLastUnknowner)
        {
            kAssistAutoFight.OnChangeTarget(kLastTarget, null);
        }
    }

    /// <summary>
    /// Adds the actor's active skills to the combat sub-state in the order of SkillPriorityCompare.
    /// Passive skills and ids 1001, 1002, 1006 and 1007 are skipped. Nothing is cleared first, so
    /// calling this twice adds the skills again.
    /// </summary>
    public void SetSkill(sdGameActor kActor)
    {

        if (kActor != null && kActor.skillTree != null)
        {
            // 技能优先级
            List<sdSkill> kSkillPriorityList = new List<sdSkill>();
            for (int i = 0; i < kActor.skillTree.skillCount; i++)
            {
                sdSkill kSkill = kActor.skillTree.AllSkill[i];

                if (kSkill == null || kSkill.isPassive)
                    continue;
                if (kSkill.id == 1001 || kSkill.id == 1002 || kSkill.id == 1006 || kSkill.id == 1007)
                    continue;
                kSkillPriorityList.Add(kSkill);                
            }
            kSkillPriorityList.Sort(new SkillPriorityCompare());

            for (int i = 0; i < kSkillPriorityList.Count; i++)
            {
                mTargetState.AddAutoSkill(kSkillPriorityList[i].id);

            }
        }
    }

    public void RandomSkill()
    {
        mTargetState.RandomAutoSkill();
    }

    /// <summary>
    /// Forces a target from outside. The previous target is reported only if combat was active. The
    /// search timer is reset so the automatic scan does not replace the new target within the next
    /// 0.5 seconds.
    /// </summary>
    public void SetTarget(sdActorInterface kTarget, AutoFight kAutoFight)
    {
        sdActorInterface kLastTarget = null;
        if (mTargetState.Active())
        {
            kLastTarget = mTargetState.target;
        }

        //设置最近的敌人
        mTargetState.target = kTarget;
        mTargetState.LastHurtedTime = Time.time;
        mTargetState.BeatPriority = EBeatPriority.BP_Unknown;
        mTargetState.Active(true, kAutoFight);

        kAutoFight.OnChangeTarget(kLastTarget, mTargetState.target);
        mAccumResearchTime = 0;
    }





    /// <summary>
    /// Runs at most every 0.2 seconds. Records older than 3 seconds, or whose attacker can no
    /// longer be attacked, are emptied in place rather than removed.
    /// </summary>
    protected void UpdateAttackList(AutoFight kAutoFight)
    {
        if(Time.time - m_fLastAttackListUpdateTime > 0.2f )
        {
            m_fLastAttackListUpdateTime = Time.time;

            for (int i = 0; i < mAttackRecord.Count; i++ )
            {
                AttackRecord kAttackRecord = mAttackRecord[i];

                if (kAttackRecord.mAttacker == null)
                    continue;

                if( (Time.time - kAttackRecord.mTime) > 3  || kAutoFight.CanBeAttacked(kAttackRecord.mAttacker) == false )
                {
                    kAttackRecord.mAttacker = null;
                    kAttackRecord.mTime = 0;
                    
                }
            }
        }

    }


    /// <summary>
    /// Returns the closest recorded attacker that passes CanBeSetAsAttackTarget. The first valid
    /// record sets the baseline, and later records are validated only when they are closer. An
    /// empty or all-null list returns null.
    /// </summary>
    protected sdActorInterface GetAttackTargetFromListByDistance(AutoFight kAutoFight)
    {
        float fMinDistance = 0;
        AttackRecord kMinAttackRecord = null;

        for ( int i = 0; i < mAttackRecord.Count; i++ )
        {
            AttackRecord kAttackRecord = mAttackRecord[i];
            if (kAttackRecord.mAttacker == null)
                continue;

            if (kMinAttackRecord == null)
            {
                if (CanBeSetAsAttackTarget(kAttackRecord.mAttacker, kAutoFight))
                {
                    kMinAttackRecord = kAttackRecord;
                    fMinDistance = kAutoFight.CalcDistance(kAutoFight.Actor, kAttackRecord.mAttacker);
                }
            }
            else
            {
                float fDistance = kAutoFight.CalcDistance(kAutoFight.Actor, kAttackRecord.mAttacker);
                if (fDistance < fMinDistance)
                {
                    if (CanBeSetAsAttackTarget(kAttackRecord.mAttacker, kAutoFight))
                    {
                        kMinAttackRecord = kAttackRecord;
                        fMinDistance = fDistance;
                    }
                }
            }
        }

        if (kMinAttackRecord == null)
            return null;

        return kMinAttackRecord.mAttacker;
    }

    /// <summary>
    /// Players always get middle priority. Monsters and pets use their own priority when they are
    /// sdGameMonster instances. Anything else is BP_Unknown.
    /// </summary>
    protected EBeatPriority GetBeatPriority(sdActorInterface kAttacker)
    {
        if (kAttacker.GetActorType() == ActorType.AT_Player)
        {
            return EBeatPriority.BP_Middle;
        }
        else if (kAttacker.GetActorType() == ActorType.AT_Monster || kAttacker.GetActorType() == ActorType.AT_Pet)
        {
            sdGameMonster kGameMonster = kAttacker as sdGameMonster;
            if (kGameMonster == null)
                return EBeatPriority.BP_Unknown;

            return kGameMonster.GetBeatPriority();
        }

        return EBeatPriority.BP_Unknown;
    }

    //是否可以设置成攻击的目标
    protected bool CanBeSetAsAttackTarget(sdActorInterface kActor, AutoFight kAutoFight)
    {
        if (kActor == null)
            return false;

        AssistAutoFight kTmpAutoFight = kAutoFight as AssistAutoFight;
        if (kTmpAutoFight == null)
            return false;

        sdGameActor kMyActor = kTmpAutoFight.Actor;
        sdGameActor kMaster = kMyActor.Master;
        if (kMaster == null)
            return false;

        

        if (kAutoFight.CanBeAttacked(kActor) == false)
            return false;

        if (kAutoFight.CalcDistance(kMaster, kActor) > 20)
            return false;

        return true;
    }

    protected class SkillPriorityCompare : IComparer<sdSkill>
    {

        public SkillPriorityCompare()
        {

        }

        /// <summary>
        /// Compares skills by the sum of dwAtkPowerPer_10_ over all their action states. The lower
        /// total sorts first, so List.Sort puts the weakest skill at the front. Example: totals of
        /// 300 and 500 return −1.
        /// </summary>
        public int Compare(sdSkill kLeftSkill, sdSkill kRightSkill)
        {
            int iDmgPower1 = 0;
            for (int iActionIndex1 = 0; iActionIndex1 < kLeftSkill.actionStateList.Count; ++iActionIndex1)
            {
                sdBaseState kState = kLeftSkill.actionStateList[iActionIndex1];
                int[] arrDmgPower = kState.stateData.dwAtkPowerPer_10_;
                for (int i = 0; i < arrDmgPower.Length; i++)
                {
                    iDmgPower1 += arrDmgPower[i];
                }
            }

            int iDmgPower2 = 0;
            for (int iActionIndex2 = 0; iActionIndex2 < kRightSkill.actionStateList.Count; ++iActionIndex2)
            {
                sdBaseState kState = kRightSkill.actionStateList[iActionIndex2];
                int[] arrDmgPower = kState.stateData.dwAtkPowerPer_10_;
                for (int i = 0; i < arrDmgPower.Length; i++)
                {
                    iDmgPower2 += arrDmgPower[i];
                }
            }


            if (iDmgPower1 > iDmgPower2)
            {
                return 1;
            }
            if (iDmgPower1 < iDmgPower2)
                return -1;

            return 0;
        }


    }

}
