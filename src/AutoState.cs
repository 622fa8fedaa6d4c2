/*
 * Drives automatic target selection for an AutoFight owner each frame, keeping the chosen enemy in
 * a shared TargetState. While that state is active, it lets the state update itself. Once the
 * state deactivates, it immediately takes the nearest enemy within 10000 units or clears the
 * target. While idle, it searches only after more than half a second has accumulated. Every
 * switch, including clearing, is reported through OnChangeTarget with the previous and new target.
 */
using System.Collections.Generic;
using UnityEngine;

public class AutoState : BehaviourState
{
    /// <summary>
    /// Seconds accumulated toward the next idle search; it also grows while a target is held, so
    /// the first idle frame afterwards can search at once.
    /// </summary>
    protected float mAccumResearchTime;
    protected float rollCDTime = 6f;

    protected TargetState mTargetState = new TargetState();

    public AutoState()
    {
    }
    public override void Update(AutoFight kAutoFight)
    {
        sdActorInterface cur_target;

        if (!this.Active())
            return;

        mAccumResearchTime += Time.deltaTime;
        if (mTargetState.Active())
        {
            cur_target = mTargetState.target;

            mTargetState.Update(kAutoFight);

            // The target state deactivated during its own update, so a replacement is chosen in
            // the same frame instead of waiting for the half-second search timer.
            if (!mTargetState.Active())
            {
                sdActorInterface new_target;
                new_target = kAutoFight.FindNearestEnemy(10000, true);
                if (new_target != null)
                {
                    bool new_target_set = true;
                    if (mTargetState.Active())
                        new_target_set = (cur_target != new_target);

                    if (new_target_set)
                    {
                        mTargetState.target = new_target;
                        mTargetState.LastHurtedTime = Time.time;
                        mTargetState.BeatPriority = EBeatPriority.BP_Unknown;
                        mTargetState.Active(true, kAutoFight);

                        kAutoFight.OnChangeTarget(cur_target, mTargetState.target);
                    }
                }
                else
                {
                    // No enemy was found, so the state is reset and the owner is told that the
                    // target became null.
                    mTargetState.target = null;
                    mTargetState.LastHurtedTime = 0f;
                    mTargetState.BeatPriority = EBeatPriority.BP_Unknown;
                    mTargetState.Active(false, kAutoFight);

                    kAutoFight.OnChangeTarget(cur_target, mTargetState.target);
                }
            }
        }
        else
        {
            cur_target = null;

            sdActorInterface new_target;
            new_target = null;
            // With frames of 0.2 seconds, the timer reads 0.2, 0.4, then 0.6, so the third frame
            // searches; the timer resets to zero even when no enemy is found.
            if (mAccumResearchTime > 0.5f)
            {
                mAccumResearchTime = 0;
                new_target = kAutoFight.FindNearestEnemy(10000, true);
            }

            if (new_target != null)
            {
                mTargetState.target = new_target;
                mTargetState.LastHurtedTime = Time.time;
                mTargetState.BeatPriority = EBeatPriority.BP_Unknown;
                mTargetState.Active(true, kAutoFight);

                kAutoFight.OnChangeTarget(cur_target, mTargetState.target);
            }
        }
    }

    /// <summary>
    /// Returns null whenever the target state is inactive, regardless of any stored target
    /// reference.
    /// </summary>
    public virtual sdActorInterface GetAttackTarget()
    {
        if (mTargetState.Active())
            return mTargetState.target;

        return null;
    }

    /// <summary>
    /// Only refreshes the hurt timestamp when the attacker is the current target; other attackers
    /// never change the target here.
    /// </summary>
    public virtual void OnHurt(sdActorInterface kAttacker , AutoFight kAutoFight)
    {
        if (!mTargetState.Active())
            return;

        if (mTargetState.target == kAttacker)
            mTargetState.LastHurtedTime = Time.time;
    }

    /// <summary>
    /// Empty here, so damage to friends does not affect targeting in this class.
    /// </summary>
    public virtual void OnFriendHurt(sdActorInterface kAttacker, AutoFight kAutoFight)
    {

    }

    public List<Vector3> GetCurrentPath()
    {
        return mTargetState.GetCurrentPath();
    }

    /// <summary>
    /// Returns a new empty list on every call.
    /// </summary>
    public virtual List<Vector3> GetMovePointPath()
    {
        List<Vector3> kPath = new List<Vector3>();

        return kPath;
    }
}
