/*
 * Slows or speeds up the whole game for part of one actor animation when the trigger fires. Entry
 * resolves the actor and checks the named clip, then chains three coroutines: one waits for the
 * start point and fires the enter receivers, one waits for the end point, and one waits a delay
 * before leaving. Time.timeScale is global, so the change affects everything in the scene until
 * UpdateTrigger resets it to 1.
 */
using UnityEngine;
using System.Collections;

public class eyeAnimationTimeScaleTrigger : sdBaseTrigger
{
    public sdGameActor      m_Actor = null;
    public string           m_strAnimation;
    public float            m_fStartAnimationNormal = 0.0f;
    public float            m_fEndTime = 0.0f;
    public bool             m_isMainChar = true;
    public float            m_fEndAnimationNormal = 1.0f;
    public float            m_fTimeScale = 1.0f;

    public override void OnTriggerHitted(GameObject obj, int[] param)
    {
        base.OnTriggerHitted(obj, param);

        // The base call runs first; if the trigger is no longer live, the hit is dropped and a
        // fresh zeroed four-element parameter array is passed on otherwise.
        if (false == live)
        {
            return;
        }

        WhenEnterTrigger(obj, new int[4]);
    }
    
    protected override void WhenEnterTrigger(GameObject obj, int[] param)
    {
        // With m_isMainChar set, the main character always replaces any stored actor. Otherwise an
        // actor already assigned is kept, and the hitting object's sdGameActor is used only when
        // none is set.
        if (m_isMainChar)
        {
            m_Actor = Singleton<sdGlobalDatabase>.Instance.mainChar;
        }
        
        if (null == m_Actor)
        {
            m_Actor = obj.GetComponent<sdGameActor>();
        }

        if (null == m_Actor)
        {
            Debug.LogError("eyeAnimationTimeScale WhenEnterTrigger - Actor is null - name : " + gameObject.name);
            return;
        }

        AnimationState state = m_Actor.AnimController[m_strAnimation];

        if (null == state)
        {
            Debug.LogError("eyeAnimationTimeScale WhenEnterTrigger - name : " + gameObject.name + "\tActor : " + m_Actor.name + "\tAnimation is missing : " + m_strAnimation);
            return;
        }

        // A once-only trigger is switched off only after the actor and clip checks pass, so a
        // failed lookup leaves it able to fire again.
        if (OnceLife)
        {
            live = false;
        }

        Debug.Log("eyeAnimationTimeScale - WhenEnterTrigger - name : " + gameObject.name + "\tActor : " + m_Actor.name + "\tAnimation : " + m_strAnimation);
        StartCoroutine(StartTrigger());
    }

    private IEnumerator StartTrigger()
    {
        // Waits until the clip reaches the start fraction; with a start of 0.3, this holds until
        // 30% of the clip has played. If the clip stops playing first, the wait ends early and the
        // trigger still proceeds.
        while (m_Actor.AnimController.IsPlaying(m_strAnimation) && (m_Actor.AnimController[m_strAnimation].normalizedTime < m_fStartAnimationNormal))
        {
            yield return null;
        }

        if (null != enterReceivers)
        {
            for (int i = 0; i < enterReceivers.Length; ++i)
            {
                if (null != enterReceivers[i])
                {
                    // iEnterParams is read at the same index as enterReceivers, so it needs at
                    // least as many entries.
                    enterReceivers[i].OnTriggerHitted(m_Actor.gameObject, iEnterParams[i].v);
                }
            }
        }

        Time.timeScale = m_fTimeScale;

        Debug.Log("eyeAnimationTimeScale - StartTrigger - name : " + gameObject.name + "\tActor : " + m_Actor.name + "\tAnimation : " + m_strAnimation + "\tNormaltime : " + m_Actor.AnimController[m_strAnimation].normalizedTime);
        StartCoroutine(UpdateTrigger());
    }

    private IEnumerator UpdateTrigger()
    {
        while (m_Actor.AnimController.IsPlaying(m_strAnimation) && (m_Actor.AnimController[m_strAnimation].normalizedTime < m_fEndAnimationNormal))
        {
            yield return null;
        }

        // Resets to 1, not to whatever scale was set before this trigger ran.
        Time.timeScale = 1.0f;

        Debug.Log("eyeAnimationTimeScale - UpdateTime - name : " + gameObject.name + "\tActor : " + m_Actor.name + "\tAnimation : " + m_strAnimation + "\tNormaltime : " + m_Actor.AnimController[m_strAnimation].normalizedTime);
        StartCoroutine(EndTrigger());
    }
    
    private IEnumerator EndTrigger()
    {
        // WaitForSeconds uses scaled time, which UpdateTrigger has just reset to 1.
        yield return new WaitForSeconds(m_fEndTime);
        WhenLeaveTrigger(m_Actor.gameObject, new int[4]);
    }

    protected override void WhenLeaveTrigger(GameObject obj, int[] param)
    {
        base.WhenLeaveTrigger(obj, param);

        Debug.Log("eyeAnimationTimeScale - WhenLeaveTrigger - name : " + gameObject.name + "\tActor : " + m_Actor.name + "\tAnimation : " + m_strAnimation);

        if (null != leaveReceivers)
        {
            for (int i = 0; i < leaveReceivers.Length; ++i)
            {
                if (null != leaveReceivers[i])
                {
                    leaveReceivers[i].OnTriggerHitted(obj, iLeaveParams[i].v);
                }
            }
        }
    }
}
