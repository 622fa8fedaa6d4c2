/*
 * Latching trigger that is set while the behaviour state block has no target and cleared once it
 * has one, notifying only on those transitions. It is the inverse of the battle-state trigger.
 */
using UnityEngine;

public class sdIdleBehaviourTriggerState : sdBehaviourTrigger
{
    public sdIdleBehaviourTriggerState()
    {
        mBTType = EBehaviourTriggerType.enBTT_IdleState;
    }

    public override object Clone()
    {
        return new sdIdleBehaviourTriggerState()
        {
            mBTUType = mBTUType,
        };
    }

    /// <summary>
    /// Target events always allow notification; ForceRecheck passes its own bTrigger so it can
    /// resync the flag silently.
    /// </summary>
    public override void SyncUpdate(sdBehaviourStateBlock kBehaviourStateBlock)
    {
        if (kBehaviourStateBlock.BehaviourStateEventType != EBehaviourStateEventType.enBSET_Target)
        {
            return;
        }
        CheckAndSet(kBehaviourStateBlock, true);
    }

    public override void ForceRecheck(sdBehaviourStateBlock kBehaviourStateBlock, bool bTrigger)
    {
        base.ForceRecheck(kBehaviourStateBlock, bTrigger);

        CheckAndSet(kBehaviourStateBlock, bTrigger);
    }

    /// <summary>
    /// Enter needs a false-to-true change plus IsEnterTrigger, a handler and bTrigger; leave
    /// mirrors this on a true-to-false change.
    /// </summary>
    protected void CheckAndSet(sdBehaviourStateBlock kBehaviourStateBlock, bool bTrigger)
    {
        if (kBehaviourStateBlock.Target == null)
        {
            if (!mIsTriggered)
            {
                mIsTriggered = true;
                if (IsEnterTrigger && NotifyEnterTrigger != null && bTrigger)
                {
                    NotifyEnterTrigger(this);
                }
            }
        }
        else
        {
            if (mIsTriggered)
            {
                mIsTriggered = false;
                if (IsLeaveTrigger && NotifyLeaveTrigger != null && bTrigger)
                {
                    NotifyLeaveTrigger(this);
                }
            }
        }
    }
}
