/*
 * Latching trigger that stays set while more actors have been summoned than killed. It is
 * re-evaluated on Summoned and Killed events and by ForceRecheck.
 */
using UnityEngine;

public class sdLiveBehaviourTriggerState : sdBehaviourTrigger
{
    public sdLiveBehaviourTriggerState()
    {
        mBTType = EBehaviourTriggerType.enBTT_LiveState;
    }

    public override object Clone()
    {
        return new sdLiveBehaviourTriggerState()
               {
                   mBTUType = mBTUType,
               };
    }

    public override void SyncUpdate(sdBehaviourStateBlock kBehaviourStateBlock)
    {
        if (kBehaviourStateBlock.BehaviourStateEventType != EBehaviourStateEventType.enBSET_Summoned && 
            kBehaviourStateBlock.BehaviourStateEventType != EBehaviourStateEventType.enBSET_Killed)
        {
            return;
        }
        CheckAndSet(kBehaviourStateBlock, true);
    }

    /// <summary>
    /// Runs the base recheck first, then re-evaluates; bTrigger false updates the flag without
    /// notifications.
    /// </summary>
    public override void ForceRecheck(sdBehaviourStateBlock kBehaviourStateBlock, bool bTrigger)
    {
        base.ForceRecheck(kBehaviourStateBlock, bTrigger);

        CheckAndSet(kBehaviourStateBlock, bTrigger);
    }

    protected void CheckAndSet(sdBehaviourStateBlock kBehaviourStateBlock, bool bTrigger)
    {
        // Example: 3 summoned and 2 killed keep it set; when the third is killed, the counts are
        // equal and leave fires once.
        if (kBehaviourStateBlock.SummonedCount > kBehaviourStateBlock.KilledCount)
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
