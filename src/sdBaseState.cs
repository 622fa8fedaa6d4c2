using UnityEngine;

/// <summary>
/// One action of a skill: the clip it plays (info) and its table row (stateData). The actor's
/// logic state machine enters it, runs it for the length of its clip and leaves it, telling
/// StateEvent each time.
/// </summary>
public class sdBaseState
{
	public delegate void OnStateEvent(eStateEventType type);

	public event OnStateEvent StateEvent;

	public string info = string.Empty;

	public sdBaseSkillAction stateData;

	public sdSkill skill;

	protected float mEnterTime;

	public int GetCostSP()
	{
		if (stateData == null)
		{
			return 0;
		}
		return stateData.dwCostSP;
	}

	public void Enter(sdGameActor actor)
	{
		mEnterTime = Time.time;
		if (actor.AnimController != null && actor.AnimController[info] != null)
		{
			actor.AnimController.Play(info);
		}
		Notify(eStateEventType.eSET_enter);
	}

	/// <summary>
	/// True while the action still runs; it ends once its clip has played through.
	/// </summary>
	public bool Update(sdGameActor actor)
	{
		float fLength = 0f;
		if (actor.AnimController != null && actor.AnimController[info] != null)
		{
			fLength = actor.AnimController[info].length;
		}
		return Time.time - mEnterTime < fLength;
	}

	public void Leave(sdGameActor actor)
	{
		Notify(eStateEventType.eSET_leave);
	}

	protected void Notify(eStateEventType type)
	{
		if (StateEvent != null)
		{
			StateEvent(type);
		}
	}
}
