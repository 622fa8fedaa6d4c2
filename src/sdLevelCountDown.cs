/*
 * Runs a timer that other triggers start or extend, and fires the leave receivers when it runs
 * out. OnTriggerHitted reads a mode from param slot 3. Mode 1 resets the remaining time, taking
 * milliseconds from slot 2 when positive, and notifies the enter receivers. Mode 2 adds slot 2
 * milliseconds to the remaining time. Update counts down each frame while running, and once the
 * time drops below zero it stops and calls WhenLeaveTrigger.
 */
using UnityEngine;

public class sdLevelCountDown : sdBaseTrigger {
    private bool bStart = false;
    private bool bEnter = false;

    public float SecondTime = 1f;
    private float currentTime = -1f;

    void Start() {
    }

    void Update() {
        if (bStart) {
            currentTime -= Time.deltaTime;
            // Clearing bStart here means the leave event fires once per start, and the clamped
            // time stays at 0 until the next mode-1 hit.
            if (currentTime < 0) {
                currentTime = 0;
                bStart = false;
                WhenLeaveTrigger(gameObject, null);
            }
        }
    }

    public override void OnTriggerHitted(GameObject kObject, int[] kParam) {
        if (live == false) {
            return;
        }

        // bEnter stays set until the end of the method, so an enter receiver that calls back into
        // this trigger during WhenEnterTrigger returns here at once.
        if (bEnter) return;
        bEnter = true;


        if (kParam[3] == 1) {
            bStart = true;

            if (kParam[2] > 0) {
                // For example, kParam[2] = 2500 gives 2.5 seconds. The value also replaces
                // SecondTime, so a later start that passes 0 reuses it.
                SecondTime = kParam[2] * 0.001f;
            }

            currentTime = SecondTime;

            WhenEnterTrigger(gameObject, null);
        }
        else if (kParam[3] == 2) {
            // Mode 2 does not set bStart, so added time only matters to a countdown that is
            // already running. A negative value shortens it.
            currentTime += kParam[2] * 0.001f;
        }

        bEnter = false;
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

        for (int i = 0; i < leaveReceivers.Length; i++) {
            if (leaveReceivers[i] != null) {
                leaveReceivers[i].OnTriggerHitted(gameObject, iLeaveParams[i].v);
            }
        }
    }
}
