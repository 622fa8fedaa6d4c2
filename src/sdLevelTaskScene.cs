using UnityEngine;

/// <summary>
/// Scene goal: counts hits from non-null objects; at needCount it forwards its enter event to its
/// receivers and reports the goal.
/// </summary>
public class sdLevelTaskScene : sdBaseTrigger
{
    //---------------------------------------------------------------------
    public int taskIndex;
    public int needCount;
    public bool needTrigger = true;
    private int count = 0;

    #region"process trigger action begin"
    public override void OnTriggerHitted(GameObject kObject, int[] kParam)
    {
        if (null != kObject)
        {
            count++;
            if (count == needCount)
            {
                WhenEnterTrigger(kObject, kParam);
                sdLevelTaskMgr.Instance.AddResult(taskIndex,needTrigger?true:false);
            }
        }
    }
    #endregion"process trigger action end"

    // Update is called once per frame
    void Update()
    {
    }

    protected override void WhenEnterTrigger(GameObject kObject, int[] kParam)
    {
        base.WhenEnterTrigger(kObject, kParam);
        if (OnceLife)
        {
            live = false;
        }
        // Receiver i gets parameter set i, so iEnterParams must be at least as long as
        // enterReceivers.
        for (int i = 0; i < enterReceivers.Length; i++)
        {
            if (null != enterReceivers[i])
            {
                enterReceivers[i].OnTriggerHitted(gameObject, iEnterParams[i].v);
            }
        }
    }
}
