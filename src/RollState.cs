/*
 * Performs a dodge roll: Begin marks the actor as dodging and casts skill 1002 along vDir. The
 * skill's first action state reports to RollEnd, which deactivates on leave. End stops movement,
 * clears Dodge and, for the main character, researches a target and resets the auto-roll flag.
 */
using static HeaderProto;
using UnityEngine;

public class RollState : BehaviourState
{
    public UnityEngine.AnimationState animState;
    public AutoFight autofight;
    public Vector3 vDir = Vector3.zero;

    public RollState()
    {
    }

    public override void Begin(AutoFight c)
    {
        // Dodge is set before the actor null check and is cleared only in End.
        c.Actor.Dodge = true;

        this.autofight = c;
        if (null == this.autofight.Actor)
        {
            Debug.LogWarning("(GREYFINCH)RollState:Begin.mc is null");
            return;
        }

        // The animation state is taken from the skill's first action state. That same state also
        // raises the events RollEnd listens to.
        sdBaseState state = this.autofight.Actor.skillTree.getSkill(1002).actionStateList[0];
        this.animState = this.autofight.Actor.AnimController[state.info];
        this.autofight.Actor.TargetFaceDirection = this.vDir;

        int result = -1;
        bool bRet = this.autofight.Actor.CastSkill(1002, ref result);
        if (bRet)
        {
            // Movement along vDir starts only after a successful cast, and the handler stays
            // attached until RollEnd sees eSET_leave.
            state.StateEvent += new sdBaseState.OnStateEvent(this.RollEnd);
            this.autofight.Actor._moveVector = this.vDir;
        }
        else
        {
            this.Active(false, c);

            // A failed cast by the main character with a positive result code shows the text
            // looked up under the key "Error_" plus that code, in yellow.
            if (this.autofight.Actor == Singleton<sdGlobalDatabase>.Instance.mainChar
                && result > 0)
            {
                string key = string.Format("Error_{0}", result);
                Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr(key), Color.yellow, 0, false);
            }
        }
    }

    public override void End(AutoFight c)
    {
        c.Actor._moveVector = Vector3.zero;

        if (c.Actor == Singleton<sdGlobalDatabase>.Instance.mainChar)
        {
            // For the main character, the controller passed in is expected to be a FingerControl,
            // and this direct cast throws otherwise.
            FingerControl fingerController = (FingerControl)((object)c);
            fingerController.ResearchTarget();

            c.Actor.isAutoReleasedRollSkill = false;
        }

        c.Actor.Dodge = false;
    }

    public override void Update(AutoFight c)
    {
    }

    public void RollEnd(eStateEventType param)
    {
        // Facing is reapplied on every state event, not only on leave, which keeps the actor
        // turned to vDir throughout the roll.
        this.autofight.Actor.TargetFaceDirection = this.vDir;
        if (param != eStateEventType.eSET_leave)
        {
            return;
        }

        sdSkill skill = autofight.Actor.skillTree.getSkill(1002);
        if (skill == null)
        {
            Debug.LogError("(GREYFINCH)RollState:RollEnd.skill is null");
            return;
        }

        sdBaseState state = skill.actionStateList[0];
        if (state == null)
        {
            Debug.LogError("(GREYFINCH)RollState:RollEnd.state is null");
            return;
        }

        state.StateEvent -= new sdBaseState.OnStateEvent(this.RollEnd);
        this.Active(false, this.autofight);
    }
}
