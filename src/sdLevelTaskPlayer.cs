/*
 * Registers its taskIndex as the no-death goal on Start and reports it achieved when hit by a
 * non-null object while no relives and no free relives have been used.
 */
using UnityEngine;

public class sdLevelTaskPlayer : sdBaseTrigger
{
    //---------------------------------------------------------------------
    public int taskIndex;

    #region"process trigger action begin"

    #endregion"process trigger action end"

    // Use this for initialization
    void Start()
    {
        sdLevelTaskMgr.Instance.AddNoDie(taskIndex);
    }

    public override void OnTriggerHitted(GameObject kObject, int[] kParam)
    {
        if (null != kObject && 0 == Singleton<sdUICharacter>.Instance.ReliveNum() && VipBMgr.m_data.Used_FreeReliveCount == 0) // player win
        {
            sdLevelTaskMgr.Instance.AddNoDieResult(true);
        }
    }
}
