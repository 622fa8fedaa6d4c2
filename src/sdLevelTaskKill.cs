/*
 * Tracks a kill-count level goal. Start subscribes to NotifyKilled on each assigned monster, and
 * OnDestroy removes those handlers. Each kill raises curCount and updates the goal label as
 * "cur/kill". Reaching killCount fires this trigger's enter receivers and reports the result to
 * sdLevelTaskMgr. A trigger hit with kParam[3] of 1 shows the starting label, and one with 0 ends
 * the goal early with the opposite result. needKill decides which outcome counts as success.
 */
using UnityEngine;

public class sdLevelTaskKill : sdBaseTrigger
{
    //---------------------------------------------------------------------
    public int taskIndex;
    public int killCount;
    public sdGameMonster[] monster;
    private int curCount = 0;

    public bool needKill = true;

    #region"process trigger action begin"
    public override void OnTriggerHitted(GameObject kObject, int[] kParam)
    {
        // kParam must hold at least four entries; index 3 picks the action.
        if( 1 == kParam[3])
        {
            // With a single kill target no counter is shown, and the label ends in empty
            // parentheses.
            if (killCount == 1)
                sdLevelTaskMgr.Instance.RefreshInfoByIndex(taskIndex, string.Empty);
            else
                sdLevelTaskMgr.Instance.RefreshInfoByIndex(taskIndex, string.Format("{0}/{1}",curCount,killCount));
        }
        else if (0 == kParam[3] && curCount < killCount)
        {
            // An early end reports !needKill; since the manager keeps only the first result per
            // index, whichever report comes first wins.
            WhenEnterTrigger(gameObject, null);
            sdLevelTaskMgr.Instance.AddResult(taskIndex,needKill?false:true);
        }
    }

    void OnMonsterKilled(sdActorInterface kActor)
    {
        // Null actors and kills after the target is reached are ignored.
        if (null != kActor && curCount < killCount)
        {
            curCount++;
            if (curCount >= killCount)
            {
                WhenEnterTrigger(gameObject, null);
                // curCount stops at killCount, so the goal fires and reports only once.
                sdLevelTaskMgr.Instance.AddResult(taskIndex,needKill?true:false);
            }
            else
            {
                // With killCount 5, the second kill shows "2/5".
                sdLevelTaskMgr.Instance.RefreshInfoByIndex(taskIndex, string.Format("{0}/{1}",curCount,killCount));
            }
        }
    }
    #endregion"process trigger action end"
    void Start()
    {
        if (null != monster)
        {
            int length = monster.Length;
            for (int i = 0; i < length; i++ )
            {
                if (null != monster[i])
                {
                    // Each listing adds one handler, so a monster listed twice counts twice per
                    // kill.
                    monster[i].NotifyKilled += new NotifyKilledDelegate(this.OnMonsterKilled);
                }
                else
                {
                    Debug.LogError("sdlevelTaskKill.Start monster or NotifyKilled is null");
                    Debug.LogError(monster[i]);
                    Debug.LogError(i);
                }
            }
        }
    }

    void OnDestroy()
    {
        if (null != monster)
        {
            int length = monster.Length;
            for (int i = 0; i < length; i++)
            {
                if (null != monster[i])
                {
                    // Removes the handler Start added, so destroyed goals stop receiving kill
                    // events.
                    monster[i].NotifyKilled -= OnMonsterKilled;
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    protected override void WhenEnterTrigger(GameObject kObject, int[] kParam)
    {
        base.WhenEnterTrigger(kObject, kParam);
        // OnceLife only clears live; the receivers below still get this event.
        if (OnceLife)
        {
            live = false;
        }
        // iEnterParams needs at least as many entries as enterReceivers.
        for (int i = 0; i < enterReceivers.Length; i++)
        {
            if (null != enterReceivers[i])
            {
                enterReceivers[i].OnTriggerHitted(gameObject, iEnterParams[i].v);
            }
        }
    }
}
