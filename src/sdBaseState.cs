using UnityEngine;

/// <summary>
/// One action of a skill: the clip it plays (info) and its table row (stateData). The actor's
/// logic state machine enters it, runs it until its clip and its hit points (hitPoint, in
/// milliseconds; one hit on entering when there are none) have passed and leaves it, telling
/// StateEvent each time. Each hit is an attack of the level's battle system.
/// </summary>
public class sdBaseState
{
	public delegate void OnStateEvent(eStateEventType type);

	public event OnStateEvent StateEvent;

	public string info = string.Empty;

	public sdBaseSkillAction stateData;

	public sdSkill skill;

	protected float mEnterTime;

	protected int mHitIndex;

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
		mHitIndex = 0;
		if (actor.AnimController != null && actor.AnimController[info] != null)
		{
			actor.AnimController.Play(info);
		}
		Notify(eStateEventType.eSET_enter);
	}

	/// <summary>
	/// True while the action still runs.
	/// </summary>
	public bool Update(sdGameActor actor)
	{
		float fElapsed = (Time.time - mEnterTime) * 1000f;
		int[] hitPoint = stateData == null ? null : stateData.hitPoint;
		int iHitCount = hitPoint == null || hitPoint.Length == 0 ? 1 : hitPoint.Length;
		while (mHitIndex < iHitCount && (hitPoint == null || hitPoint.Length == 0 || hitPoint[mHitIndex] <= fElapsed))
		{
			Hit(actor, mHitIndex);
			mHitIndex++;
		}
		float fLength = 0f;
		if (actor.AnimController != null && actor.AnimController[info] != null)
		{
			fLength = actor.AnimController[info].length * 1000f;
		}
		return mHitIndex < iHitCount || fElapsed < fLength;
	}

	protected void Hit(sdGameActor actor, int index)
	{
		Notify(eStateEventType.eSET_hit);
		if (stateData != null && sdGameLevel.instance != null)
		{
			sdGameLevel.instance.battleSystem.DoSDAttack(actor, stateData, actor.transform.position, index, null, stateData.dwTemplateID, AttackType.SkillAction);
		}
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
