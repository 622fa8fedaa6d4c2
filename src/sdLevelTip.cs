/*
 * Shows level tips, wave messages and timers when another trigger hits it. OnTriggerHitted
 * notifies the enter receivers, calls the base handler, then runs DoAction, which branches on
 * m_Type. The message and bubble types replace m_strTip with localized text chosen by this
 * object's name, display it, and fire the leave receivers at once. The PT-end type ends
 * sdPTManager's timer and fires the leave receivers. The countdown type fires them after m_nTime
 * seconds, and the time type only shows a countdown display.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sdLevelTip : sdBaseTrigger {
    public eLevelTip m_Type;

    // 提示信息
    public string m_strTip = string.Empty;

    // 提示持续时间
    public int m_nTime;

    protected override void WhenEnterTrigger(GameObject obj, int[] param) {
        base.WhenEnterTrigger(obj, param);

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

    // OnEnter 事件处理
    public override void OnTriggerHitted(GameObject obj, int[] param) {
        // A param[3] of 1 disables the tip before anything is shown, and from then on every later
        // hit returns at the live check. param must hold at least four values.
        if (param[3] == 1) {
            // 禁用自己
            live = false;
        }

        if (live == false) {
            return;
        }

        // The order is fixed: enter receivers are notified first, then the base handler runs, and
        // DoAction comes last.
        WhenEnterTrigger(gameObject, new int[] { 0, 0, 0, 0 });
        base.OnTriggerHitted(obj, param);

        DoAction();
    }

    IEnumerator TickEnd() {
        // m_nTime is whole seconds here, and the same value is passed to ShowCountDownTime for the
        // time type.
        yield return new WaitForSeconds(m_nTime);
        // The coroutine can outlive the component. Unity's overloaded comparison treats a
        // destroyed component as null, so the leave event is skipped in that case.
        if (this != null) {
            WhenLeaveTrigger(gameObject, new int[] { 0, 0, 0, 0 });
        }
    }

    // 根据载入地图名字取得总波数
    int MaxWave() {
        // Looks two levels up the hierarchy. A grandparent named @Easy or @Hard means 5 waves, and
        // any other name means 6. An object with fewer than two ancestors throws on this access.
        if (gameObject.transform.parent.parent.name == "@Easy" || gameObject.transform.parent.parent.name == "@Hard") {
            return 5;
        }
        else {
            return 6;
        }
    }

    // 根据UI标记更换提示的信息
    void ChangeFromUIString(ref string m_strTip) {
        // Chooses text by the GameObject's name, and an unlisted name leaves m_strTip unchanged.
        // The ref parameter shadows the field, and DoAction passes that field, so the field itself
        // is overwritten. Example: an object named Msg3 under @Hard gets the text for key 6176
        // followed by " 3/5".
        switch (gameObject.name) {
            case "leveltips1": {
                    m_strTip = EyeLocale.GetLocalText("6221");
                    break;
                }
            case "leveltips2": {
                    m_strTip = EyeLocale.GetLocalText("6222");
                    break;
                }
            case "Tip1": case "Tip2": case "Tip3": case "Tip4": case "Tip5": {
                    m_strTip = EyeLocale.GetLocalText("6173");
                    break;
                }
            case "TipBoss2": {
                    m_strTip = EyeLocale.GetLocalText("6174");
                    break;
                }
            case "TipBoss1": {
                    m_strTip = EyeLocale.GetLocalText("6175");
                    break;
                }
            case "Msg1": {
                    m_strTip = EyeLocale.GetLocalText("6176") + " 1/" + MaxWave();
                    break;
                }
            case "Msg2": {
                    m_strTip = EyeLocale.GetLocalText("6176") + " 2/" + MaxWave();
                    break;
                }
            case "Msg3": {
                    m_strTip = EyeLocale.GetLocalText("6176") + " 3/" + MaxWave();
                    break;
                }
            case "Msg4": {
                    m_strTip = EyeLocale.GetLocalText("6176") + " 4/" + MaxWave();
                    break;
                }
            case "Msg5": {
                    m_strTip = EyeLocale.GetLocalText("6176") + " 5/" + MaxWave();
                    break;
                }
            case "Msg6": {
                    m_strTip = EyeLocale.GetLocalText("6176") + " 6/" + MaxWave();
                    break;
                }
        }
    }

    // 进行触发提示类型的判断.处理相应的操作
    void DoAction() {
        switch (m_Type) {
            // 信息
            case eLevelTip.eLT_Msg: {
                    ChangeFromUIString(ref m_strTip);
                    // When no fight UI exists, the text is stored in sdPTManager's m_AttackInfo
                    // instead of being shown.
                    GameObject o = Singleton<sdUICharacter>.Instance.GetFightUi();
                    if (o != null) {
                        sdFightUi ui = o.GetComponent<sdFightUi>();
                        if (ui != null) {
                            ui.SetPT(m_strTip);
                        }
                    }
                    else {
                        Singleton<sdPTManager>.Instance.m_AttackInfo = m_strTip;
                    }
                    // Message tips finish immediately, so the leave receivers fire in the same
                    // call as the enter receivers.
                    WhenLeaveTrigger(gameObject, new int[] { 0, 0, 0, 0 });
                    break;
                }

            // 冒泡信息
            case eLevelTip.eLT_BubbleMsg: {
                    ChangeFromUIString(ref m_strTip);
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(m_strTip, Color.yellow);
                    WhenLeaveTrigger(gameObject, new int[] { 0, 0, 0, 0 });
                }
                break;

            // 计时结束
            case eLevelTip.eLT_PTEnd: {
                    Singleton<sdPTManager>.Instance.PT_End();
                    WhenLeaveTrigger(gameObject, new int[] { 0, 0, 0, 0 });
                    break;
                }

            // 计时器
            case eLevelTip.eLT_CountDown: {
                    // For this type, the leave receivers fire only when TickEnd completes, not
                    // here.
                    StartCoroutine(TickEnd());
                    break;
                }

            // 时间
            case eLevelTip.eLT_Time: {
                    // Only the countdown display is shown; this type raises no leave event.
                    Singleton<sdUICharacter>.Instance.ShowCountDownTime(true, m_nTime);
                    break;
                }
        }
    }
}
