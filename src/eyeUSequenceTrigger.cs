/*
 * Two triggers that bracket a timed span with enter and leave notifications.
 * eyeUSeqeunceToggleTrigger fires its enter receivers when enabled or hit and its leave receivers
 * m_fDuration seconds later. eyeUSequenceTrigger plays a WellFired USSequencer: after a start
 * delay it turns off the level's main camera and the main character's AudioListener, plays the
 * sequence, polls until it completes, waits an end delay, then hides the sequence and turns camera
 * and listener back on. Its coroutines chain StartTrigger, UpdateTrigger and EndTrigger; leaving
 * the collider cancels that chain and restores the scene at once.
 */
using UnityEngine;
using System.Collections;

public class eyeUSeqeunceToggleTrigger : sdBaseTrigger
{
    public float m_fDuration;

    void OnEnable()
    {
        // Enabling the object counts as a hit, so each activation starts a fresh enter and leave
        // pair.
        OnTriggerHitted(gameObject, new int[] { 0, 0, 0, 0 });
    }

    public override void OnTriggerHitted(GameObject obj, int[] param)
    {
        base.OnTriggerHitted(obj, param);

        WhenEnterTrigger(obj, new int[] { 0, 0, 0, 0 });
        // Every hit starts its own timer, so two hits within m_fDuration give two leave
        // notifications.
        StartCoroutine(EndTrigger());
    }

    /// <summary>
    /// Skips the base enter method; receivers get the hitting object.
    /// </summary>
    protected override void WhenEnterTrigger(GameObject obj, int[] param)
    {
        if (null != enterReceivers)
        {
            for (int ii = 0; ii < enterReceivers.Length; ++ii)
            {
                if (enterReceivers[ii] != null)
                    enterReceivers[ii].OnTriggerHitted(obj, iEnterParams[ii].v);
            }
        }
    }

    IEnumerator EndTrigger()
    {
        yield return new WaitForSeconds(m_fDuration);

        WhenLeaveTrigger(gameObject, new int[] { 0, 0, 0, 0 });
    }

    protected override void WhenLeaveTrigger(GameObject obj, int[] param)
    {
        base.WhenLeaveTrigger(obj, param);

        if (null != leaveReceivers)
        {
            for (int ii = 0; ii < leaveReceivers.Length; ++ii)
            {
                if (leaveReceivers[ii] != null)
                    leaveReceivers[ii].OnTriggerHitted(obj, iLeaveParams[ii].v);
            }
        }       
    }
}

public class eyeUSequenceTrigger : sdPhysicsTrigger {

    public WellFired.USSequencer   m_uSequence;

    public float                    m_fStartDelayTime;
    public float                    m_fEndDelayTime;

	public override void OnTriggerEnter(Collider obj)
    {
        if (false == live)
            return;

        sdGameActor actor = obj.GetComponent<sdGameActor>();
        if (null == actor)
            return;

        if (CheckCondition(actor))
            WhenEnterTrigger(actor.gameObject, new int[] { 0, 0, 0, 0 });
    }

    public override void OnTriggerExit(Collider obj)
    {
        if (false == live)
            return;

        sdGameActor actor = obj.GetComponent<sdGameActor>();
        if (null == actor)
            return;

        if (CheckCondition(actor))
        {
            // Cancels any pending start delay, completion poll or end delay so the leave below
            // runs once and immediately, with this trigger's object.
            StopAllCoroutines();
            WhenLeaveTrigger(gameObject, new int[] { 0, 0, 0, 0 });
        }
    }

    public override void OnTriggerHitted(GameObject obj, int[] param)
    {
        base.OnTriggerHitted(obj, param);

        if (false == live)
            return;

        WhenEnterTrigger(obj, new int[] { 0, 0, 0, 0 });
    }

	protected override void WhenEnterTrigger(GameObject obj, int[] param)
    {
        if (null == m_uSequence)
        {
            Debug.LogError("uSequence is null : " + gameObject.name);
            return;
        }

        // Entry itself does nothing else; all work waits for the start delay in StartTrigger.
        StartCoroutine(StartTrigger(obj));        
    }

    IEnumerator StartTrigger(GameObject obj)
    {
        yield return new WaitForSeconds(m_fStartDelayTime);

        // OnceLife takes effect only after the delay, so entries during the delay each start
        // another StartTrigger.
        if (OnceLife)
            live = false;

        // Camera and listener stay off while the sequence plays and are switched back on in
        // WhenLeaveTrigger.
        sdGameLevel.instance.mainCamera.gameObject.SetActive(false);
        sdGameLevel.instance.mainChar.GetComponent<AudioListener>().enabled = false;

        m_uSequence.gameObject.SetActive(true);

        // Stop before Play restarts the sequence on each run.
        m_uSequence.Stop();
        m_uSequence.Play();

        if (null != enterReceivers){
            for (int ii = 0; ii < enterReceivers.Length; ++ii)
            {
                if (enterReceivers[ii] != null)
                    enterReceivers[ii].OnTriggerHitted(obj, iEnterParams[ii].v);
            }
        }
		
        Debug.Log("eyeUSequnceTrigger - StartTrigger - name : " + gameObject.name + "\tUSeqeunc : " + m_uSequence.gameObject.name);

        StartCoroutine(UpdateTrigger(obj));
    }

    IEnumerator UpdateTrigger(GameObject obj)
    {
        // Polls IsComplete once per frame.
        while (false == m_uSequence.IsComplete)
            yield return null;
		
		Debug.Log("eyeUSequnceTrigger - UpdateTrigger - name : " + gameObject.name + "\tUSeqeunc : " + m_uSequence.gameObject.name);

        StartCoroutine(EndTrigger(obj));
    }

    IEnumerator EndTrigger(GameObject obj)
    {
        yield return new WaitForSeconds(m_fEndDelayTime);

        WhenLeaveTrigger(obj, new int[] { 0, 0, 0, 0 });
    }

    protected override void WhenLeaveTrigger(GameObject obj, int[] param)
    {
        base.WhenLeaveTrigger(obj, param);

        // Reached either from EndTrigger after the sequence or from OnTriggerExit.
        m_uSequence.gameObject.SetActive(false);

        sdGameLevel.instance.mainChar.GetComponent<AudioListener>().enabled = true;
        sdGameLevel.instance.mainCamera.gameObject.SetActive(true);

		Debug.Log("eyeUSequnceTrigger - EndTrigger - name : " + gameObject.name + "\tUSeqeunc : " + m_uSequence.gameObject.name);
        
        if (null != leaveReceivers)
        {
            for (int ii = 0; ii < leaveReceivers.Length; ++ii)
            {
                if (leaveReceivers[ii] != null)
                    leaveReceivers[ii].OnTriggerHitted(obj, iLeaveParams[ii].v);
            }
        }
    }
}
