using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives an actor that fights by itself: each frame, while enabled, its auto state chooses a
/// target and what to do about it. The searches here find the actors hostile to it.
/// </summary>
public class AutoFight
{
	protected sdGameActor mActor;

	protected bool mEnable = true;

	protected bool mAutoCastSkill = true;

	protected AutoState mAutoState;

	public virtual sdGameActor Actor
	{
		get { return mActor; }
		set { mActor = value; }
	}

	public bool Enable
	{
		get { return mEnable; }
		set { mEnable = value; }
	}

	public bool AutoCastSkill
	{
		get { return mAutoCastSkill; }
		set { mAutoCastSkill = value; }
	}

	/// <summary>
	/// Runs the auto state while enabled and the actor lives.
	/// </summary>
	public virtual void Update()
	{
		if (!mEnable || mActor == null || mAutoState == null || mActor.GetCurrentHP() <= 0)
		{
			return;
		}
		if (!mAutoState.Active())
		{
			mAutoState.Active(true, this);
		}
		mAutoState.Update(this);
	}

	public void OnHurt(sdActorInterface kAttacker)
	{
		if (mAutoState != null)
		{
			mAutoState.OnHurt(kAttacker, this);
		}
	}

	public sdActorInterface GetAttackTarget()
	{
		if (mAutoState == null)
		{
			return null;
		}
		return mAutoState.GetAttackTarget();
	}

	public virtual void OnChangeTarget(sdActorInterface kPreviousTarget, sdActorInterface kTarget)
	{
	}

	public Vector3 GetPosition()
	{
		return mActor.transform.position;
	}

	public float CalcDistance(sdGameActor kActor, sdActorInterface kTarget)
	{
		return Vector3.Distance(kActor.transform.position, kTarget.transform.position);
	}

	/// <summary>
	/// A living actor of a group hostile to this one, in the scene.
	/// </summary>
	public bool CanBeAttacked(sdActorInterface kTarget)
	{
		if (kTarget == null || kTarget == mActor || kTarget.GetCurrentHP() <= 0 || !kTarget.gameObject.activeInHierarchy)
		{
			return false;
		}
		return sdActorManager.IsGroupEnemy(mActor.GetGroupID(), kTarget.GetGroupID());
	}

	public List<sdActorInterface> FindEnemy(float fRange)
	{
		List<sdActorInterface> kEnemyList = new List<sdActorInterface>();
		foreach (sdActorInterface kActor in Object.FindObjectsOfType<sdActorInterface>())
		{
			if (CanBeAttacked(kActor) && CalcDistance(mActor, kActor) <= fRange)
			{
				kEnemyList.Add(kActor);
			}
		}
		return kEnemyList;
	}

	/// <summary>
	/// The nearest hostile actor within fRange; with bAlive only one that can be attacked now.
	/// </summary>
	public sdActorInterface FindNearestEnemy(float fRange, bool bAlive)
	{
		sdActorInterface kNearest = null;
		float fNearest = fRange;
		foreach (sdActorInterface kActor in Object.FindObjectsOfType<sdActorInterface>())
		{
			if (kActor == mActor || !sdActorManager.IsGroupEnemy(mActor.GetGroupID(), kActor.GetGroupID()))
			{
				continue;
			}
			if (bAlive && !CanBeAttacked(kActor))
			{
				continue;
			}
			float fDistance = CalcDistance(mActor, kActor);
			if (fDistance <= fNearest)
			{
				fNearest = fDistance;
				kNearest = kActor;
			}
		}
		return kNearest;
	}
}
