/*
 * Pulse trigger: every Killed event fires enter and then leave in the same call, so mIsTriggered
 * is false between events.
 */
using UnityEngine;

public class sdKilledBehaviourTrigger : sdBehaviourTrigger
{
    public sdKilledBehaviourTrigger()
    {
        mBTType = EBehaviourTriggerType.enBTT_Killed;
    }

    public override object Clone()
    {
        return new sdKilledBehaviourTrigger()
               {
                   mBTUType = mBTUType,
               };
    }

    public override void SyncUpdate(sdBehaviourStateBlock kBehaviourStateBlock)
    {
        if (kBehaviourStateBlock.BehaviourStateEventType != EBehaviourStateEventType.enBSET_Killed)
        {
            return;
        }

        if (!mIsTriggered)
        {
            mIsTriggered = true;
            if (IsEnterTrigger && NotifyEnterTrigger != null)
            {
                NotifyEnterTrigger(this);
            }
        }

        // The flag is always true here, so the leave notification follows the enter one whenever
        // it is enabled.
        if (mIsTriggered)
        {
            mIsTriggered = false;
            if (IsLeaveTrigger && NotifyLeaveTrigger != null)
            {
                NotifyLeaveTrigger(this);
            }
        }
    }
}
