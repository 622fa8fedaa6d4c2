/*
 * Time-limit goal. A hit with kParam[3] of 1 starts the timer from zero. Update counts only while
 * the fight UI exists and is active, and shows the time left as "MM : SS". When the timer reaches
 * limitTime, Update reports failure. A hit with 0 before the limit fires the receivers and reports
 * success, and either kind of end hit stops the timer.
 */
using UnityEngine;
using System.Text;

public class sdLevelTaskTime : sdBaseTrigger
{
    //---------------------------------------------------------------------
    public int taskIndex;

    /// <summary>
    /// In seconds, compared with the accumulated frame time.
    /// </summary>
    public int limitTime = 360;

    bool start = false;

    float time = 0;

    #region"process trigger action begin"
    public override void OnTriggerHitted(GameObject kObject, int[] kParam)
    {
        if (1 == kParam[3])
        {
            start = true;
            time = 0;

    
        }
        else if (0 == kParam[3])
        {
            // After a timeout, time is back at 0, so a later end hit passes here, but the manager
            // keeps the failure already recorded for this index.
            if (time < limitTime)
            {
                WhenEnterTrigger(gameObject, kParam);
                sdLevelTaskMgr.Instance.AddResult(taskIndex,true);
            }

            start = false;
        }
    }
    #endregion"process trigger action end"

    // Update is called once per frame
    void Update()
    {
        if (!start)
            return;
        if (null == Singleton<sdUICharacter>.Instance.GetFightUi() || !Singleton<sdUICharacter>.Instance.GetFightUi().activeSelf )
            return;

        // Scaled delta time, so a slowed game clock makes the limit last longer in real time.
        time += Time.deltaTime;
        if (time >= limitTime)
        {
            start = false;
            time = 0;
            sdLevelTaskMgr.Instance.AddResult(taskIndex, false);
        }
        else
        {
            StringBuilder showInfo = new StringBuilder(50);

            StringBuilder timeMin = new StringBuilder(50);
            StringBuilder timeSec = new StringBuilder(50);

            
            // For example, limitTime 360 and time 75.4 give 285 seconds left, which is 4 min and
            // 45 s, shown as "04 : 45".
            int showTime = (int)(limitTime - (int)time);
            int minTime = showTime / 60;
            int secTime = showTime % 60;

            #region"min"
            // Zero-pads to two digits; 100 or more minutes prints all digits.
            if (0 == minTime)
            {
                timeMin.Append("00");
            }
            else if (minTime < 10)
            {
                timeMin.Append("0");
                timeMin.Append(minTime);
            }
            else
            {
                timeMin.Append(minTime);
            }
            #endregion"min"

            #region"sec"
            if (0 == secTime)
            {
                timeSec.Append("00");
            }
            else if (secTime < 10)
            {
                timeSec.Append("0");
                timeSec.Append(secTime);
            }
            else
            {
                timeSec.Append(secTime);
            }
            #endregion"sec"

            showInfo.AppendFormat("{0} : {1}", timeMin.ToString(), timeSec.ToString());
            sdLevelTaskMgr.Instance.RefreshInfoByIndex(taskIndex, showInfo.ToString());    
        }
    }

    protected override void WhenEnterTrigger(GameObject kObject, int[] kParam)
    {
        base.WhenEnterTrigger(kObject, kParam);
        // OnceLife only clears live; receivers are still notified.
        if (OnceLife)
        {
            live = false;
        }
        for (int i = 0; i < enterReceivers.Length; i++)
        {
            if (null != enterReceivers[i])
            {
                enterReceivers[i].OnTriggerHitted(gameObject, iEnterParams[i].v);
            }
        }
    }
}
