/*
 * Drives a monster's skill casting as a behaviour state. Once the state is entered, each update
 * counts down a delay, picks a skill by a weighted roll and casts it through the owning monster.
 * When distance checking is on, the cast happens only if the nearest enemy or friend is within the
 * skill's cast distance. A skill with an alert message first shows the alert and plays a sound,
 * and is then cast when the alert time runs out. DoEnterState must run before UpdateState does
 * anything. Clone copies the settings and the skill list but not the run-time counters.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class sdSkillBehaviourState : sdBehaviourState
{
	/// <summary>
	/// A roll must be at or below this value for any skill to be picked.
	/// </summary>
	protected float mSkillGroupProbility = 1.0f;

	protected List<SkillInfo> mSkillInfoGroup = new List<SkillInfo>();

	/// <summary>
	/// -1 allows unlimited casts, because UpdateState stops only at exactly 0 and decrementing from
	/// -1 never reaches it.
	/// </summary>
	protected int mCount = -1;

	protected float mDelayTime;

	/// <summary>
	/// Delay applied after each successful cast.
	/// </summary>
	protected float mIntervalTime = 2.0f;

	protected bool mDetectDistance = false;

	protected int mCurrentCount;

	protected float mCurrentDelayTime;

	protected int mCurrentSkillID = -1;

	public sdSkillBehaviourState()
	{
		this.mBSType = EBehaviourStateType.enBST_Skill;
	}

	public float SkillGroupProbility
	{
		get { return this.mSkillGroupProbility; }
		set { this.mSkillGroupProbility = value; }
	}

	public int Count
	{
		get { return this.mCount; }
		set { this.mCount = value; }
	}

	public float DelayTime
	{
		get { return this.mDelayTime; }
		set { this.mDelayTime = value; }
	}

	public float IntervalTime
	{
		get { return this.mIntervalTime; }
		set { this.mIntervalTime = value; }
	}

	public bool DetectDistance
	{
		get { return this.mDetectDistance; }
		set { this.mDetectDistance = value; }
	}

	// === Methods ===

	public override object Clone()
	{
		sdSkillBehaviourState skillState = new sdSkillBehaviourState();
		skillState.mTimeStamp = mTimeStamp;
		skillState.mBehaviourAdvancedState = mBehaviourAdvancedState;
		skillState.mSkillGroupProbility = this.mSkillGroupProbility;
		skillState.mCount = this.mCount;
		skillState.mDelayTime = this.mDelayTime;
		skillState.mIntervalTime = this.mIntervalTime;
		skillState.mDetectDistance = this.mDetectDistance;
		for (int i = 0; i < this.mSkillInfoGroup.Count; i++)
		{
			skillState.mSkillInfoGroup.Add(this.mSkillInfoGroup[i].Clone() as SkillInfo);
		}

		return skillState;
	}

	public void AddSkill(int iSkillID, float fSkillProbility)
	{
		SkillInfo info = new SkillInfo();
		info.SkillID = iSkillID;
		info.SkillProbility = fSkillProbility;
		this.mSkillInfoGroup.Add(info);
	}

	protected int RandomSkill()
	{
		int skillID = -1;
		// Gives a value from 0 to 0.9999 in steps of 0.0001. Example: skills weighted 0.3 and 0.5
		// with a roll of 0.45 skip the first skill, leave 0.15, and pick the second. A roll of
		// 0.85 leaves 0.55, picks nothing and returns -1.
		float ra = UnityEngine.Random.Range(0, 10000) / 10000.0f;
		if (ra <= this.mSkillGroupProbility)
		{
			float probility = ra;
			for (int i = 0; i < this.mSkillInfoGroup.Count; i++)
			{
				SkillInfo info = this.mSkillInfoGroup[i];
				if (probility < info.SkillProbility)
				{
					skillID = info.SkillID;
					break;
				}
				probility -= info.SkillProbility;
			}
		}

		return skillID;
	}

	public override void DoEnterState()
	{
		if (this.mIsInState == false)
		{
			this.mIsInState = true;

			// Counters reset only on the transition into the state, so repeated enter calls do
			// nothing.
			this.mCurrentCount = this.mCount;
			this.mCurrentDelayTime = this.mDelayTime;
			this.mCurrentSkillID = -1;
		}
	}

	public override void DoLeaveState()
	{
		if (this.mIsInState == true)
		{
			this.mIsInState = false;
		}
	}

	/// <summary>
	/// A non-zero value holds a skill whose alert was already shown, so the next expiry casts it
	/// without rerolling or alerting again.
	/// </summary>
	int m_DelayedSkillID = 0;

	public override void UpdateState()
	{
		if (this.mIsInState == false)
		{
			return;
		}

		if (this.mCurrentCount == 0)
		{
			return;
		}

		this.mCurrentDelayTime -= Time.deltaTime;
		if (this.mCurrentDelayTime <= 0.0f)
		{
			if (m_DelayedSkillID == 0) {
				// A skill chosen earlier but not cast, for example because it was out of range, is
				// retried instead of rerolled.
				if (this.mCurrentSkillID == -1)
				{
					this.mCurrentSkillID = this.RandomSkill();
				}
			} else {
				mCurrentSkillID = m_DelayedSkillID;
			}

			bool bExecSkill = false;
			// A -1 result from RandomSkill means nothing was picked, so no cast happens and the
			// state waits the 2-second retry.
			if (this.mCurrentSkillID > 0)
			{
				MonsterAutoFight monsterAutoFightComponent = this.mBehaviourAdvancedState.MonsterAutoFightComponent;
				sdGameMonster monster = monsterAutoFightComponent.Monster;

				// Check whether this skill has alert message.
				if (m_DelayedSkillID == 0) {
					sdSkillAction mAction = sdConfDataMgr.Instance ().m_MonsterSkillAction [this.mCurrentSkillID] as sdSkillAction;
					// An AlertMsg of "0" means the skill has no alert.
					if (mAction != null && mAction.AlertMsg.CompareTo ("0") != 0) {
						// Found alert skill.
						m_DelayedSkillID = mCurrentSkillID;
						mCurrentDelayTime = mAction.AlertTime;
						Singleton<sdUICharacter>.Instance.ShowAlertMessage (mAction.MsgBox, mAction.AlertMsg);
						Singleton<sdUICharacter>.Instance.PlayAudio (mAction.AlertSound, 1f, 0);
						// Returning here leaves the count untouched, and the held ID is cast once
						// AlertTime elapses.
						return;
					}
				} else {
					m_DelayedSkillID = 0;
				}

				if (this.mDetectDistance == true)
				{
					sdSkill skill = monster.skillTree.getSkill(this.mCurrentSkillID);
					if (skill != null)
					{
						sdBaseState baseState = skill.actionStateList[0];
						// Scales the stored distance by 0.001, so 3000 becomes 3.0.
						float detectRange = baseState.stateData.CastDistance * 0.001f;
						HeaderProto.ESkillObjType skillObjType = (HeaderProto.ESkillObjType)baseState.stateData.byTargetType;

						float distance = 0;
						sdBehaviourStateBlock behaviourStateBlock = this.mBehaviourAdvancedState.BehaviourStateBlock;
						// Enemy-targeted skills measure to the nearest enemy, and every other
						// target type measures to the nearest friend.
						if (skillObjType == HeaderProto.ESkillObjType.SKILL_OBJ_ENEMY)
						{
							distance = behaviourStateBlock.UpdateDistanceOfNearestEnemy(this.mBehaviourAdvancedState);
						}
						else
						{
							distance = behaviourStateBlock.UpdateDistanceOfNearestFriend(this.mBehaviourAdvancedState);
						}

						// If the target is out of range, bExecSkill stays false and
						// mCurrentSkillID is kept for the retry.
						if (distance < detectRange)
						{
							monster.CastSkill(this.mCurrentSkillID);
							bExecSkill = true;
						}
					}
				}
				else
				{
					monster.CastSkill(this.mCurrentSkillID);
					bExecSkill = true;
				}
			}

			if (bExecSkill == true)
			{
				this.mCurrentSkillID = -1;
				this.mCurrentDelayTime = this.mIntervalTime;
				this.mCurrentCount--;
			}
			else
			{
				// A failed attempt retries after a fixed 2 seconds, whatever IntervalTime is.
				this.mCurrentDelayTime = 2.0f;
			}
		}
	}

	/// <summary>
	/// Entries are consumed in list order, so their probabilities act as consecutive slices of the
	/// roll range.
	/// </summary>
	protected class SkillInfo : ICloneable
	{
		protected int mSkillID;

		protected float mSkillProbility;

		public SkillInfo()
		{
		}

		public int SkillID
		{
			get { return this.mSkillID; }
			set { this.mSkillID = value; }
		}

		public float SkillProbility
		{
			get { return this.mSkillProbility; }
			set { this.mSkillProbility = value; }
		}

		public virtual object Clone()
		{
			SkillInfo info = new SkillInfo();
			info.SkillID = this.mSkillID;
			info.SkillProbility = this.mSkillProbility;

			return info;
		}
	}
}
