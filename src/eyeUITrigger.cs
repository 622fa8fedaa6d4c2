/*
 * Switches the fight UI or the mask panel on or off when an actor enters or another trigger hits
 * it, then notifies the enter receivers with this trigger's object. m_UiType picks the action:
 * fight UI goes through the sdFightUi component on the object from GetFightUi, the mask through
 * ShowMask and HideMask on sdUICharacter. Leaving only notifies the leave receivers and changes no
 * UI.
 */
using UnityEngine;

public class eyeUITrigger : sdPhysicsTrigger {

    public enum UI_TYPE
    {
        ACTIVE_FIGHT_UI = 0,
        DEACTVIE_FIGHT_UI,
        ACTIVE_MASK_UI,
        DEACTIVE_MASK_UI
    }

    public UI_TYPE  m_UiType;

    public override void OnTriggerEnter(Collider obj)
    {
        // Contact entry needs a live trigger, an sdGameActor on the collider and CheckCondition to
        // accept that actor.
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
            WhenLeaveTrigger(actor.gameObject, new int[] { 0, 0, 0, 0 });
    }

    public override void OnTriggerHitted(GameObject obj, int[] param)
    {
        base.OnTriggerHitted(obj, param);

        if (false == live)
            return;

        // Hits from other triggers skip the actor and condition checks.
        WhenEnterTrigger(obj, new int[] { 0, 0, 0, 0 });
    }

	protected override void WhenEnterTrigger(GameObject obj, int[] param)
    {
        base.WhenEnterTrigger(obj, param);

        if (OnceLife)
            live = false;

        // Without the UI singleton, or further down without a fight UI object, the method returns
        // before the enter receivers are notified.
        if (null == Singleton<sdUICharacter>.Instance)
            return;

        switch(m_UiType)
        {
            case UI_TYPE.ACTIVE_FIGHT_UI:
                {
                    GameObject go = Singleton<sdUICharacter>.Instance.GetFightUi();
                    if (null == go)
                        return;

                    sdFightUi fightui = go.GetComponent<sdFightUi>();
                    // A missing sdFightUi component only skips the call; the receivers below still
                    // run.
                    if (null != fightui)
                        fightui.Active_Fight_UI();
                }
                break;
            case UI_TYPE.DEACTVIE_FIGHT_UI:
                {
                    GameObject go = Singleton<sdUICharacter>.Instance.GetFightUi();
                    if (null == go)
                        return;

                    sdFightUi fightui = go.GetComponent<sdFightUi>();
                    if (null != fightui)
                        fightui.Deactive_Fight_UI();
                }
                break;
            case UI_TYPE.ACTIVE_MASK_UI:
                // The mask is shown with shape None and a null second argument.
                Singleton<sdUICharacter>.Instance.ShowMask(sdMaskPanel.SHOW_SHAPE.None, null);
                break;
            case UI_TYPE.DEACTIVE_MASK_UI:
                Singleton<sdUICharacter>.Instance.HideMask();
                break;
        }

        if (null == enterReceivers)
            return;

        for (int ii = 0; ii < enterReceivers.Length; ++ii)
        {
            if (enterReceivers[ii] != null)
                enterReceivers[ii].OnTriggerHitted(gameObject, iEnterParams[ii].v);
        }
    }

    protected override void WhenLeaveTrigger(GameObject obj, int[] param)
    {
        base.WhenLeaveTrigger(obj, param);

        if (null == leaveReceivers)
            return;

        for (int ii = 0; ii < leaveReceivers.Length; ++ii)
        {
            if (leaveReceivers[ii] != null)
                leaveReceivers[ii].OnTriggerHitted(gameObject, iLeaveParams[ii].v);
        }
    }
}
