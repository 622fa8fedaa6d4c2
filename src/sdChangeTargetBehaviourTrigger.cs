/*
 * Pulse trigger: on a target event whose previous and current targets differ, it fires enter and
 * then leave in the same call, which leaves mIsTriggered false afterwards.
 */
using UnityEngine;

public class sdChangeTargetBehaviourTrigger : sdBehaviourTrigger
{
    public sdChangeTargetBehaviourTrigger()
    {
        mBTType = EBehaviourTriggerType.enBTT_ChangeTarget;
    }

    /// <summary>
    /// Copies only mBTUType; mBTType comes from the constructor.
    /// </summary>
    public override object Clone()
    {
        return new sdChangeTargetBehaviourTrigger()
               {
                   mBTUType = mBTUType,
               };
    }

    public override void SyncUpdate(sdBehaviourStateBlock kBehaviourStateBlock)
    {
        if (kBehaviourStateBlock.BehaviourStateEventType != EBehaviourStateEventType.enBSET_Target)
        {
            return;
        }

        if (kBehaviourStateBlock.PreviousTarget != kBehaviourStateBlock.Target)
        {
            if (!mIsTriggered)
            {
                mIsTriggered = true;
                if (IsEnterTrigger && NotifyEnterTrigger != null)
                {
                    NotifyEnterTrigger(this);
                }
            }

            // The flag has just been set above, so every target change yields both notifications
            // whenever each is enabled.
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
}
