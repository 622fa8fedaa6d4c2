/*
 * Once hit, waits for the guide manager's current guide to become the one with id m_iGuideIndex
 * and notifies its enter receivers. When that guide has been replaced and the operation check lets
 * go, it waits m_fEndTime seconds and notifies its leave receivers. Both waits poll the head of
 * the current class's guide list each frame through two chained coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class eyeWaitGuidTrigger : sdBaseTrigger {

    public float                    m_fEndTime;
    public int                      m_iGuideIndex;

    private List<sdGuide>           m_guidList;
    /// <summary>
    /// Stays -1 until WaitGuideStart records an operation type.
    /// </summary>
    private int                     m_iOperation = -1;

    public override void OnTriggerHitted(GameObject obj, int[] param)
    {
        base.OnTriggerHitted(obj, param);
       
        if (false == live)
            return;

        WhenEnterTrigger(obj, new int[] { 0, 0, 0, 0 });
    }

    protected override void WhenEnterTrigger(GameObject obj, int[] param)
    {
        if (OnceLife)
            live = false;

        Hashtable list = Singleton<sdGuideMgr>.Instance.guideList;
        int idx = Singleton<sdGuideMgr>.Instance.CurrentClass;

        // The list comes from a Hashtable keyed by the current class; a missing key or a value of
        // another type gives null and ends the trigger here.
        m_guidList = list[idx] as List<sdGuide>;

        if (null == m_guidList)
            return;

        if (m_guidList.Count <= 0)
            return;


        StartCoroutine(WaitGuideStart());
    }

    protected override void WhenLeaveTrigger(GameObject obj, int[] param)
    {
        base.WhenLeaveTrigger(obj, param);

        if (null == leaveReceivers)
            return;

        for (int ii = 0; ii < leaveReceivers.Length; ++ii)
        {
            if (leaveReceivers[ii] != null)
                leaveReceivers[ii].OnTriggerHitted(obj, iLeaveParams[ii].v);
        }
    }

    IEnumerator WaitGuideStart()
    {
        // Only the first guide in the list is checked, once per frame.
        while (m_guidList[0].id != m_iGuideIndex)
            yield return null;

        // The operation type is taken when the awaited guide appears and decides the finish check
        // in WaitGuidEnd.
        m_iOperation = (int)m_guidList[0].opType;

        if (null != enterReceivers)
        {
            for (int ii = 0; ii < enterReceivers.Length; ++ii)
            {
                if (enterReceivers[ii] != null)
                    enterReceivers[ii].OnTriggerHitted(gameObject, iEnterParams[ii].v);
            }
        }

        StartCoroutine(WaitGuidEnd());
    }

    IEnumerator WaitGuidEnd()
    {
        while (m_guidList[0].id == m_iGuideIndex)
            yield return null;

        // Keeps waiting while CheckOperationFinish is true; it returns false only for the Clear
        // operation once sdGuideMgr.isOperation is false.
        while (CheckOperationFinish())
            yield return null;

        yield return new WaitForSeconds(m_fEndTime);

        WhenLeaveTrigger(gameObject, new int[] { 0, 0, 0, 0 });
    }

    bool CheckOperationFinish()
    {
        switch (m_iOperation)
        {
            case (int)sdGuide.EOperationMode.Clear:
                {
                    if (false == Singleton<sdGuideMgr>.Instance.isOperation)
                        return false;
                }
                break;
        }

        return true;

    }
}
