/*
 * Runs a player-versus-player roll. Begin casts skill 1002 facing and moving along vDir and
 * subscribes RollEnd to the skill's first action state, and RollEnd later unsubscribes and
 * deactivates. End stops movement and asks the PVPAutoFight owner to research a target.
 */
using static HeaderProto;
using UnityEngine;

public class PVPRollState : RollState
{
    public PVPRollState()
    {
    }

    /// <summary>
    /// Each lookup (actor, skill 1002, its first action state, that state's animation) is checked
    /// in order, and Begin logs and returns at the first missing one, before anything is cast.
    /// </summary>
    public override void Begin(AutoFight c)
    {
        this.autofight = c;
        sdGameActor actor = c.Actor;
        if (null == actor)
        {
            Debug.LogError("(GREYFINCH)PVPRollState:Begin.mc is null");
            return;
        }

        sdSkill skill = actor.skillTree.getSkill(1002);
        if (skill == null)
        {
            Debug.LogError("(GREYFINCH)PVPRollState:Begin.skill is null");
            return;
        }

        sdBaseState state = skill.actionStateList[0];
        if (state == null)
        {
            Debug.LogError("(GREYFINCH)PVPRollState:Begin.state is null");
            return;
        }

        this.animState = actor.AnimController[state.info];
        if (null == this.animState)
        {
            Debug.LogError("(GREYFINCH)PVPRollState:Begin.animState is null");
            return;
        }

        actor.TargetFaceDirection = this.vDir;
        int result = -1;
        bool bRet = actor.CastSkill(1002, ref result);
        if (bRet)
        {
            // Because RollEnd is declared with new, hiding RollState.RollEnd, this delegate binds
            // the PVP version, which is also the one removed later.
            state.StateEvent += new sdBaseState.OnStateEvent(this.RollEnd);
            actor._moveVector = this.vDir;
        }
        else
        {
            this.Active(false, c);
        }
    }

    public override void End(AutoFight c)
    {
        c.Actor._moveVector = Vector3.zero;

        // This direct cast throws InvalidCastException unless c really is a PVPAutoFight.
        PVPAutoFight pvpAutoFight = (PVPAutoFight)((object)c);
        pvpAutoFight.ResearchTarget();
    }

    public override void Update(AutoFight c)
    {
    }

    public new void RollEnd(eStateEventType param)
    {
        this.autofight.Actor.TargetFaceDirection = this.vDir;
        if (param != eStateEventType.eSET_leave)
        {
            return;
        }

        sdSkill skill = autofight.Actor.skillTree.getSkill(1002);
        if (skill == null)
        {
            Debug.LogError("(GREYFINCH)PVPRollState:RollEnd.skill is null");
            return;
        }

        sdBaseState state = skill.actionStateList[0];
        if (state == null)
        {
            Debug.LogError("(GREYFINCH)PVPRollState:RollEnd.state is null");
            return;
        }

        // Removing an equal delegate detaches the handler added in Begin, so later rolls do not
        // call it twice.
        state.StateEvent -= new sdBaseState.OnStateEvent(this.RollEnd);
        this.Active(false, this.autofight);
    }
}
