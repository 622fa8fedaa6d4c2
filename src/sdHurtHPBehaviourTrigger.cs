/*
 * Pulse trigger for HP events: a single change that removes at least ConditionPercent of max HP
 * fires enter and then leave in one call.
 */
using UnityEngine;

public class sdHurtHPBehaviourTrigger : sdBehaviourTrigger
{
    /// <summary>
    /// Fraction of max HP that one change must remove, 0.3 by default; Clone carries it over.
    /// </summary>
    protected float mConditionPercent = 0.3f;

    public sdHurtHPBehaviourTrigger()
    {
        mBTType = EBehaviourTriggerType.enBTT_HurtHP;
    }

    public float ConditionPercent
    {
        get { return mConditionPercent; }
        set { mConditionPercent = value; }
    }

    public override object Clone()
    {
        return new sdHurtHPBehaviourTrigger()
               {
                   mBTUType = mBTUType,
                   mConditionPercent = mConditionPercent,
               };
    }

    public override void SyncUpdate(sdBehaviourStateBlock kBehaviourStateBlock)
    {
        if (kBehaviourStateBlock.BehaviourStateEventType != EBehaviourStateEventType.enBSET_HP)
        {
            return;
        }

        // Only zero or negative changes go on, and their sign is flipped below to get the amount
        // lost.
        if (kBehaviourStateBlock.ChangeHP > 0)
        {
            return;
        }

        int nMaxHP = kBehaviourStateBlock.MaxHP;
        int nChangeHP = -kBehaviourStateBlock.ChangeHP;
        // Example: MaxHP 1000 and ChangeHP -350 give 0.35, which meets the default of 0.3 and
        // fires.
        float fPercent = (float) nChangeHP/nMaxHP;

        if (fPercent >= mConditionPercent)
        {
            if (!mIsTriggered)
            {
                mIsTriggered = true;
                if (IsEnterTrigger && NotifyEnterTrigger != null)
                {
                    NotifyEnterTrigger(this);
                }
            }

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
