using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fights one target: walks into the reach of the chosen skill and casts it. The manual skill goes
/// first, then, with auto-cast on, the first ready auto skill, else the normal attack (1001). The
/// state ends when the target can no longer be attacked.
/// </summary>
public class TargetState : BehaviourState
{
	protected const int NormalAttackSkillID = 1001;

	public sdActorInterface target = null;

	public float LastHurtedTime = 0f;

	public EBeatPriority BeatPriority = EBeatPriority.BP_Unknown;

	public int ManualSkill = 0;

	protected List<int> mAutoSkillList = new List<int>();

	protected MoveTargetState mMoveTarget = new MoveTargetState();

	protected SkillState mSkillState = new SkillState();

	public TargetState()
	{
	}

	public void AddAutoSkill(int iSkillID)
	{
		mAutoSkillList.Add(iSkillID);
	}

	/// <summary>
	/// Shuffles the order in which the auto skills are tried.
	/// </summary>
	public void RandomAutoSkill()
	{
		for (int i = mAutoSkillList.Count - 1; i > 0; i--)
		{
			int j = Random.Range(0, i + 1);
			int iSkillID = mAutoSkillList[i];
			mAutoSkillList[i] = mAutoSkillList[j];
			mAutoSkillList[j] = iSkillID;
		}
	}

	public List<Vector3> GetCurrentPath()
	{
		return mMoveTarget.GetCurrentPath();
	}

	public override void End(AutoFight kAutoFight)
	{
		if (mMoveTarget.Active())
		{
			mMoveTarget.Active(false, kAutoFight);
		}
		if (mSkillState.Active())
		{
			mSkillState.Active(false, kAutoFight);
		}
	}

	public override void Update(AutoFight kAutoFight)
	{
		if (!Active())
		{
			return;
		}
		if (!kAutoFight.CanBeAttacked(target))
		{
			Active(false, kAutoFight);
			return;
		}
		sdGameActor actor = kAutoFight.Actor;
		sdSkill skill = ChooseSkill(kAutoFight);
		if (skill == null)
		{
			return;
		}
		float fReach = GetReach(skill, actor);
		if (kAutoFight.CalcDistance(actor, target) > fReach)
		{
			mMoveTarget.target = target;
			mMoveTarget.ReachType = EReachType.RT_ByDistance;
			mMoveTarget.MinDistance = fReach;
			if (!mMoveTarget.Active())
			{
				mMoveTarget.Active(true, kAutoFight);
			}
			mMoveTarget.Update(kAutoFight);
			return;
		}
		if (mMoveTarget.Active())
		{
			mMoveTarget.Stop(kAutoFight);
			mMoveTarget.Active(false, kAutoFight);
		}
		mSkillState.Target = target;
		mSkillState.SkillID = skill.id;
		mSkillState.AutoDeactive = true;
		if (!mSkillState.Active())
		{
			mSkillState.Active(true, kAutoFight);
		}
		mSkillState.Update(kAutoFight);
		if (!mSkillState.Active() && skill.id == ManualSkill)
		{
			ManualSkill = 0;
		}
	}

	protected sdSkill ChooseSkill(AutoFight kAutoFight)
	{
		sdSkillTree kSkillTree = kAutoFight.Actor.skillTree;
		if (ManualSkill != 0 && kSkillTree.getSkill(ManualSkill) != null)
		{
			return kSkillTree.getSkill(ManualSkill);
		}
		if (kAutoFight.AutoCastSkill)
		{
			for (int i = 0; i < mAutoSkillList.Count; i++)
			{
				sdSkill kSkill = kSkillTree.getSkill(mAutoSkillList[i]);
				if (kSkill != null && kSkill.skillState == (int)sdSkill.SkillState.Prepare)
				{
					sdBaseState kState = kSkill.GetFirstValidAction(kAutoFight.Actor.actorType);
					if (kState != null && kAutoFight.Actor.Property.SP >= kState.GetCostSP())
					{
						return kSkill;
					}
				}
			}
		}
		return kSkillTree.getSkill(NormalAttackSkillID);
	}

	/// <summary>
	/// The skill's CastDistance (in thousandths) from the target's edge; a skill without one reaches
	/// just past the two bodies.
	/// </summary>
	protected float GetReach(sdSkill kSkill, sdGameActor kActor)
	{
		float fTargetRadius = target is sdGameActor ? ((sdGameActor)target).getRadius() : 0f;
		sdBaseState kState = kSkill.GetFirstValidAction(kActor.actorType);
		if (kState != null && kState.stateData != null && kState.stateData.CastDistance > 0)
		{
			return kState.stateData.CastDistance * 0.001f + fTargetRadius;
		}
		return kActor.getRadius() + fTargetRadius + 1f;
	}
}
