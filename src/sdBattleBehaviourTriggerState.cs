/*
 * Latching trigger that is set while the behaviour state block has a target and cleared when it
 * has none. It fires enter or leave notifications only on those transitions.
 */
using UnityEngine;

public class sdBattleBehaviourTriggerState : sdBehaviourTrigger
{
    public sdBattleBehaviourTriggerState()
    {
        mBTType = EBehaviourTriggerType.enBTT_BattleState;
    }

    public override object Clone()
    {
        return new sdBattleBehaviourTriggerState()
        {
            mBTUType = mBTUType,
        };
    }

    /// <summary>
    /// Only target events are handled here, and they always allow notification.
    /// </summary>
    public override void SyncUpdate(sdBehaviourStateBlock kBehaviourStateBlock)
    {
        if (kBehaviourStateBlock.BehaviourStateEventType != EBehaviourStateEventType.enBSET_Target)
        {
            return;
        }
        CheckAndSet(kBehaviourStateBlock, true);
    }

    /// <summary>
    /// Re-evaluates after the base recheck; with bTrigger false, the flag is synced without
    /// notifying anyone.
    /// </summary>
    public override void ForceRecheck(sdBehaviourStateBlock kBehaviourStateBlock, bool bTrigger)
    {
        base.ForceRecheck(kBehaviourStateBlock, bTrigger);

        CheckAndSet(kBehaviourStateBlock, bTrigger);
    }

    /// <summary>
    /// Enter fires only on a false-to-true change, and only when IsEnterTrigger, a handler and
    /// bTrigger are all present; leave mirrors this on a true-to-false change.
    /// </summary>
    protected void CheckAndSet(sdBehaviourStateBlock kBehaviourStateBlock, bool bTrigger)
    {
        if (kBehaviourStateBlock.Target != null)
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
