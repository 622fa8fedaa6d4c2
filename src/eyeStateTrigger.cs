/*
 * When hit by another trigger, notifies its enter receivers and then adds or removes one debuff
 * state on an actor: the configured m_Actor, or the global main character when m_isMainchar is
 * set. Receivers are given this trigger's object rather than the hitting object.
 */
using UnityEngine;

public class eyeStateTrigger : sdBaseTrigger {

    public enum OPERATOR_TYPE
    {
        ADD_DEBUFFSTATE = 0,
        REMOVE_DEBUFFSTATE
    }

    public OPERATOR_TYPE                m_OperatorType;
    public HeaderProto.ECreatureActionState m_StateType;

    public bool                         m_isMainchar;
    public sdGameActor                  m_Actor;
    
	public override void OnTriggerHitted(GameObject obj, int[] param)
    {
        base.OnTriggerHitted(obj, param);

        if (false == live)
            return;

        // Receivers are notified before the debuff changes.
        WhenEnterTrigger(obj, new int[] { 0, 0, 0, 0 });

        ChangeBuff();
    }

    protected override void WhenEnterTrigger(GameObject obj, int[] param)
    {
        base.WhenEnterTrigger(obj, param);

        if (OnceLife)
            live = false;

        if (null == enterReceivers)
            return;

        for (int ii = 0; ii < enterReceivers.Length; ++ii )
        {
            if (enterReceivers[ii] != null)
                enterReceivers[ii].OnTriggerHitted(gameObject, iEnterParams[ii].v);
        }
    }

    protected override void WhenLeaveTrigger(GameObject obj, int[] param)
    {
        base.WhenLeaveTrigger(obj, param);

        if (null == leaveReceivers)
            return;

        for (int ii = 0; ii < leaveReceivers.Length; ++ii)
        {
            if (leaveReceivers[ii] != null)
                leaveReceivers[ii].OnTriggerHitted(gameObject, iLeaveParams[ii].v);
        }        
    }

    private void ChangeBuff()
    {
        // The main character replaces any m_Actor set in the inspector and stays stored in m_Actor
        // afterwards.
        if (m_isMainchar)
            m_Actor = Singleton<sdGlobalDatabase>.Instance.mainChar;
        
        // With no actor, the receivers have still been notified but no state changes.
        if (null == m_Actor)
            return;

        switch(m_OperatorType)
        {
            case OPERATOR_TYPE.ADD_DEBUFFSTATE:
                m_Actor.AddDebuffState(m_StateType);
                break;
            case OPERATOR_TYPE.REMOVE_DEBUFFSTATE:
                m_Actor.RemoveDebuffState(m_StateType);
                break;
        }
    }
}
