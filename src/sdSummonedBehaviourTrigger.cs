/*
 * Pulse trigger: each Summoned event fires enter and then leave in one call, which leaves
 * mIsTriggered false.
 */
using UnityEngine;

public class sdSummonedBehaviourTrigger : sdBehaviourTrigger
{
    public sdSummonedBehaviourTrigger()
    {
        mBTType = EBehaviourTriggerType.enBTT_Summoned;
    }

    public override object Clone()
    {
        return new sdSummonedBehaviourTrigger()
               {
                   mBTUType = mBTUType,
               };
    }

    public override void SyncUpdate(sdBehaviourStateBlock kBehaviourStateBlock)
    {
        if (kBehaviourStateBlock.BehaviourStateEventType != EBehaviourStateEventType.enBSET_Summoned)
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

        // The flag is always true here, so this block always runs and resets it.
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
