using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Walks the actor to DstPosition. Beginning lays the path (straight to the point) and tells
/// NotifyPathFind; the state ends once the actor is within MinDistance, measured by ReachType.
/// </summary>
public class MovePointState : BehaviourState
{
	protected Vector3 mDstPosition = Vector3.zero;
	protected float mMinDistance = 0.5f;
	protected EReachType mReachType = EReachType.RT_ByDistance;
	protected List<Vector3> mWalkPath = new List<Vector3>();
	protected List<float> mWalkDistance = new List<float>();

	public NotifyPathFindDelegate NotifyPathFind;

	public MovePointState()
	{
	}

	public Vector3 DstPosition
	{
		get { return mDstPosition; }
		set { mDstPosition = value; }
	}

	public float MinDistance
	{
		get { return mMinDistance; }
		set { mMinDistance = value; }
	}

	public EReachType ReachType
	{
		get { return mReachType; }
		set { mReachType = value; }
	}

	public List<Vector3> GetCurrentPath()
	{
		return mWalkPath;
	}

	/// <summary>
	/// mWalkDistance holds, for each point of the path, the length of the path left after it.
	/// </summary>
	public override void Begin(AutoFight kAutoFight)
	{
		mWalkPath.Clear();
		mWalkDistance.Clear();
		mWalkPath.Add(mDstPosition);
		mWalkDistance.Add(0f);
		if (NotifyPathFind != null)
		{
			NotifyPathFind(kAutoFight, EPathFindType.OK);
		}
	}

	public override void End(AutoFight kAutoFight)
	{
		mWalkPath.Clear();
		mWalkDistance.Clear();
		if (kAutoFight.Actor != null)
		{
			kAutoFight.Actor._moveVector = Vector3.zero;
		}
	}

	public override void Update(AutoFight kAutoFight)
	{
		if (!Active())
		{
			return;
		}
		Vector3 vCurPos = kAutoFight.GetPosition();
		if (mReachType == EReachType.RT_ByDistance)
		{
			if (Vector3.Distance(vCurPos, mDstPosition) < mMinDistance)
			{
				Active(false, kAutoFight);
				return;
			}
		}
		else if (mWalkPath.Count > 0)
		{
			Vector3 vLeft = mWalkPath[0] - vCurPos;
			vLeft.y = 0f;
			if (mWalkDistance[0] + vLeft.magnitude < mMinDistance)
			{
				Active(false, kAutoFight);
				return;
			}
		}
		sdGameActor actor = kAutoFight.Actor;
		while (mWalkPath.Count > 0)
		{
			Vector3 vDir = mWalkPath[0] - vCurPos;
			vDir.y = 0f;
			if (vDir.magnitude >= actor.GetMoveSpeed() * Time.deltaTime)
			{
				actor._moveVector = vDir.normalized;
				return;
			}
			mWalkPath.RemoveAt(0);
			mWalkDistance.RemoveAt(0);
		}
		Active(false, kAutoFight);
	}
}
