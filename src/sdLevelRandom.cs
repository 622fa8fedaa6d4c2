/*
 * Notifies at most one leave receiver, chosen at random, each time it is hit. WhenLeaveTrigger
 * first passes a gate of Success out of 10000. It then draws an index weighted by Percent and
 * calls only that receiver.
 */
using UnityEngine;

public class sdLevelRandom : sdBaseTrigger {
    public int[] Percent;
    public int Success = 10000;

    void Start() {
    }

    void Update() {
    }

    public override void OnTriggerHitted(GameObject kObject, int[] kParam) {
        // Every hit ignores its arguments and live state and goes straight to the random leave
        // dispatch.
        WhenLeaveTrigger(gameObject, null);
    }

    // OnEnter 事件处理
    protected override void WhenEnterTrigger(GameObject obj, int[] param) {
        base.WhenEnterTrigger(obj, param);
        if (OnceLife) {
            // 关闭
            live = false;
        }

        for (int i = 0; i < enterReceivers.Length; i++) {
            if (enterReceivers[i] != null) {
                enterReceivers[i].OnTriggerHitted(gameObject, iEnterParams[i].v);
            }
        }
    }

    protected override void WhenLeaveTrigger(GameObject obj, int[] param) {
        base.WhenLeaveTrigger(obj, param);

        // The integer Random.Range excludes its upper bound, so the draw is 0..9999. With Success
        // = 10000 the gate always passes. With Success = 2500, draws 0..2500 pass, about a
        // quarter.
        if (Random.Range(0, 10000) > Success) {
            return;
        }
        int aAllPercent = 0;
        for (int i = 0; i < Percent.Length; i++) {
            aAllPercent += Percent[i];
        }

        // Example: Percent {30, 70} totals 100. A draw of 45 is not below 30, so it becomes 15 and
        // selects index 1. Index i selects leaveReceivers[i] and iLeaveParams[i], so both arrays
        // must be at least as long as Percent.
        int aRandom = Random.Range(0, aAllPercent);
        for (int i = 0; i < Percent.Length; i++) {
            if (aRandom < Percent[i]) {
                leaveReceivers[i].OnTriggerHitted(gameObject, iLeaveParams[i].v);
                break;
            } else {
                aRandom -= Percent[i];
            }
        }
    }
}
