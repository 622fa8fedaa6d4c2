/*
 * Specializes automatic targeting for monsters and acts only when the AutoFight passed in is a
 * MonsterAutoFight. A held target is reconsidered against the nearest enemy within ChaseDistance.
 * An idle monster looks within EyeDistance every half second. Damage to the monster or to a friend
 * can also assign a target, after filtering out the monster itself and its own group.
 * LastHurtedTime is the shared clock: OnHurt refreshes it to keep a target, and Update reads it to
 * decide when to look again.
 */
using UnityEngine;

public class MonsterAutoState : AutoState
{
    public MonsterAutoState()
    {
    }
    public override void Update(AutoFight kAutoFight)
    {
        sdActorInterface cur_target;

        if (!this.Active())
            return;

        // Other fight controllers are ignored entirely, so no timer advances for them.
        var monster_auto_fight = kAutoFight as MonsterAutoFight;
        if (monster_auto_fight == null)
            return;


        mAccumResearchTime += Time.deltaTime;
        if (mTargetState.Active())
        {
            cur_target = mTargetState.target;

            mTargetState.Update(kAutoFight);

            // A target last refreshed at time 10 is reconsidered on every frame after 13, even
            // while active. If no enemy is within ChaseDistance, the current target is kept,
            // unlike in the base class. If the nearest enemy is the same target, the timestamp
            // stays old, so the search repeats each frame.
            if (!mTargetState.Active() || Time.time - mTargetState.LastHurtedTime > 3)
            {
                sdActorInterface new_target;
                new_target = kAutoFight.FindNearestEnemy(monster_auto_fight.ChaseDistance, true);
                if (new_target != null)
                {
                    bool new_target_set = true;
                    if (mTargetState.Active())
                        new_target_set = (cur_target != new_target);

                    if (new_target_set)
                    {
                        mTargetState.target = new_target;
                        mTargetState.LastHurtedTime = Time.time;
                        mTargetState.BeatPriority = GetBeatPriority(new_target);
                        mTargetState.Active(true, kAutoFight);

                        monster_auto_fight.OnChangeTarget(cur_target, mTargetState.target);
                    }
                }
            }
            return;
        }

        cur_target = null;

        sdActorInterface eye_sight_target;
        eye_sight_target = null;
        // The timer keeps growing while a target is held, so the first idle frame after a long
        // chase searches immediately.
        if (mAccumResearchTime > 0.5f)
        {
            mAccumResearchTime = 0;
            eye_sight_target = kAutoFight.FindNearestEnemy(monster_auto_fight.EyeDistance, true);
        }

        if (eye_sight_target != null)
        {
            mTargetState.target = eye_sight_target;
            mTargetState.LastHurtedTime = Time.time;
            mTargetState.BeatPriority = GetBeatPriority(eye_sight_target);
            mTargetState.Active(true, kAutoFight);

            monster_auto_fight.OnChangeTarget(cur_target, mTargetState.target);
        }
    }

    public override void OnHurt(sdActorInterface kAttacker, AutoFight kAutoFight)
    {
        var monster_auto_fight = kAutoFight as MonsterAutoFight;
        if (monster_auto_fight == null)
            return;

        // Self-inflicted and same-group damage never triggers retargeting.
        if (kAttacker == monster_auto_fight.Monster)
            return;

        if (kAttacker.GetGroupID() == monster_auto_fight.Monster.GetGroupID())
            return;


        if (mTargetState.Active())
        {
            EBeatPriority curr_priority = GetBeatPriority(kAttacker);
            // A numerically smaller beat priority steals the target. Otherwise, a hit from the
            // current target refreshes its timestamp, which delays the three-second
            // reconsideration in Update.
            if ((int)curr_priority < (int)mTargetState.BeatPriority)
            {
                sdActorInterface prev_target = mTargetState.target;

                mTargetState.target = kAttacker;
                mTargetState.LastHurtedTime = Time.time;
                mTargetState.BeatPriority = curr_priority;
                mTargetState.Active(true, kAutoFight);

                Debug.LogWarning("["+kAttacker.name + "] 공격자 타겟팅");
                monster_auto_fight.OnChangeTarget(prev_target, mTargetState.target);
            }
            else
            {
                if (mTargetState.target == kAttacker)
                    mTargetState.LastHurtedTime = Time.time;
            }
        }
        else
        {
            // With no active target, any hostile attacker is taken regardless of priority.
            sdActorInterface prev_target = null;

            mTargetState.target = kAttacker;
            mTargetState.LastHurtedTime = Time.time;
            mTargetState.BeatPriority = GetBeatPriority(kAttacker);
            mTargetState.Active(true, kAutoFight);

            monster_auto_fight.OnChangeTarget(prev_target, mTargetState.target);
        }
    }

    public override void OnFriendHurt(sdActorInterface kAttacker, AutoFight kAutoFight)
    {
        var monster_auto_fight = kAutoFight as MonsterAutoFight;
        if (monster_auto_fight == null)
            return;

        if (kAttacker == monster_auto_fight.Monster)
            return;

        if (kAttacker.GetGroupID() == monster_auto_fight.Monster.GetGroupID())
            return;


        // Unlike OnHurt, a friend's attacker is adopted only while idle and never replaces an
        // existing target.
        if (!mTargetState.Active())
        {
            sdActorInterface prev_target = null;

            mTargetState.target = kAttacker;
            mTargetState.LastHurtedTime = Time.time;
            mTargetState.BeatPriority = GetBeatPriority(kAttacker);
            mTargetState.Active(true, kAutoFight);

            monster_auto_fight.OnChangeTarget(prev_target, mTargetState.target);
        }
    }

    /// <summary>
    /// Players get BP_Middle, and monsters or pets that are an sdGameMonster report their own
    /// priority. Anything else, including a failed cast, gets BP_Unknown.
    /// </summary>
    protected EBeatPriority GetBeatPriority(sdActorInterface kAttacker)
    {
        if (kAttacker.GetActorType() == ActorType.AT_Player)
        {
            return EBeatPriority.BP_Middle;
        }
        else if (kAttacker.GetActorType() == ActorType.AT_Monster || kAttacker.GetActorType() == ActorType.AT_Pet)
        {
            var monster = kAttacker as sdGameMonster;
            if (monster == null)
                return EBeatPriority.BP_Unknown;

            return monster.GetBeatPriority();
        }

        return EBeatPriority.BP_Unknown;
    }
}
