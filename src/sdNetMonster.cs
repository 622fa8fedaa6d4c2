/*
 * Client-side monster that moves from network position updates. Start attaches a
 * MoveSyncController whose idle and run callbacks play the idle01 and walk01 loops, and DoAction
 * passes Position updates to it. Update times a skill set by SetDelayedSkill and casts it once the
 * delay has passed. PushMainChar moves the main character away when the two overlap.
 */
using System.Collections.Generic;
using UnityEngine;

public class sdNetMonster : sdGameMonster
{
	private MoveSyncController _moveSyncController;

	private int m_DelayedSkillID;

	private float m_DelayedSecond;

	private float m_TimeSpan;

	private string lastAnimName = string.Empty;

	public sdNetMonster()
	{
	}

	private void Start()
	{
		base.Start();
		mAutoFight = new NetMonsterAutoFight();
		if (null == _moveSyncController)
		{
			_moveSyncController = gameObject.AddComponent<MoveSyncController>();
			_moveSyncController._gameActor = this;
			_moveSyncController.playidle += PlayIdle;
			_moveSyncController.playrun += PlayRun;
		}
		mMotionController.enabled = false;
		mAnimController.enabled = false;
		mAnimController.enabled = true;
	}

	/// <summary>
	/// The timer runs only while m_DelayedSkillID is positive. With a 2-second delay, the skill is
	/// cast on the first frame whose total exceeds 2, and then the id and timer reset.
	/// </summary>
	protected override void Update()
	{
		base.Update();
		if (m_DelayedSkillID > 0)
		{
			m_TimeSpan += Time.deltaTime;
			if (m_TimeSpan > m_DelayedSecond)
			{
				CastSkill(m_DelayedSkillID);
				m_DelayedSkillID = 0;
				m_TimeSpan = 0f;
			}
		}
		else
		{
			m_TimeSpan = 0f;
		}
	}

	/// <summary>
	/// A second call before the cast replaces the skill and delay but keeps the time already
	/// accumulated.
	/// </summary>
	public void SetDelayedSkill(int _skillID, int _second)
	{
		m_DelayedSkillID = _skillID;
		m_DelayedSecond = _second;
	}

	public override void DoAction(ActionType type, object[] userdata)
	{
		switch (type)
		{
		case ActionType.Property:
			break;
		case ActionType.Position:
			OnNetSyncPosition((Vector3)userdata[0], (Vector3)userdata[1], (byte)userdata[2], (ulong)userdata[3]);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Skipped while the logic state machine has a current skill or a queued next state, so a
	/// movement callback does not replace a skill animation.
	/// </summary>
	public void PlayIdle()
	{
		if (logicTSM._currentSkill != null || logicTSM.nextState != null)
		{
			return;
		}
		if (mAnimController != null)
		{
			_PlayAnim("idle01");
		}
	}

	public void PlayRun()
	{
		if (logicTSM._currentSkill != null || logicTSM.nextState != null)
		{
			return;
		}
		if (mAnimController != null)
		{
			_PlayAnim("walk01");
		}
	}

	/// <summary>
	/// Does nothing once HP is zero or below. Otherwise it starts a looping layer-0 clip only when
	/// the name differs from lastAnimName.
	/// </summary>
	private void _PlayAnim(string anim)
	{
		if (GetCurrentHP() <= 0)
		{
			return;
		}
		if (!mAnimController.playAutomatically)
		{
			mAnimController.playAutomatically = true;
		}
		if (lastAnimName != anim)
		{
			AnimationState animationState = mAnimController[anim];
			if (animationState != null)
			{
				animationState.layer = 0;
				animationState.wrapMode = WrapMode.Loop;
				mAnimController.Play(anim);
				lastAnimName = anim;
			}
		}
	}

	/// <summary>
	/// BEGIN and RPT snap and keep the update, while END and INSTANT snap and clear it. There is no
	/// world-map buffering.
	/// </summary>
	private void OnNetSyncPosition(Vector3 pos, Vector3 dir, byte type, ulong t)
	{
		switch ((HeaderProto.EMoveActionType)type)
		{
		case HeaderProto.EMoveActionType.MOVE_ACTION_TYPE_BEGIN:
		case HeaderProto.EMoveActionType.MOVE_ACTION_TYPE_RPT:
			_moveSyncController.SetPosition(pos);
			_moveSyncController.SetDirection(dir);
			break;
		case HeaderProto.EMoveActionType.MOVE_ACTION_TYPE_END:
		case HeaderProto.EMoveActionType.MOVE_ACTION_TYPE_INSTANT:
			_moveSyncController.SetPosition(pos);
			_moveSyncController.SetDirection(dir);
			_moveSyncController.m_MoveSyncInfo = null;
			return;
		}
		_moveSyncController.m_MoveSyncInfo = new MoveSyncInfo(pos, dir, type, t);
	}

	/// <summary>
	/// Existing buffs are cleared first, so a null list leaves the monster with no buffs. Each id
	/// is then added with life 0 and no caster.
	/// </summary>
	public void AddBuffList(List<int> list)
	{
		ClearBuff(true);
		if (list == null)
		{
			Debug.LogError("(NETDEV)sdNetMonster:AddBuffList.list is null");
			return;
		}
		int count = list.Count;
		for (int i = 0; i < count; i++)
		{
			AddBuff(list[i], 0, null);
		}
	}

	/// <summary>
	/// Clearing lastAnimName lets the next PlayIdle or PlayRun start again, even with the clip that
	/// was just stopped.
	/// </summary>
	public void StopAnim()
	{
		if (lastAnimName.Length > 0)
		{
			mAnimController.Stop(lastAnimName);
			lastAnimName = string.Empty;
		}
	}

	/// <summary>
	/// Within 10 units, when the distance is below the sum of both radii, the main character is
	/// moved 0.1 along the flattened direction away from the monster. For example, radii of 0.5 and
	/// 0.6 push at any distance under 1.1.
	/// </summary>
	protected override void PushMainChar()
	{
		if (0 >= Singleton<sdGlobalDatabase>.Instance.mainChar.GetCurrentHP())
		{
			return;
		}
		if (0 >= Property.HP)
		{
			return;
		}
		if (!renderNode.activeSelf)
		{
			return;
		}
		Vector3 position = Singleton<sdGlobalDatabase>.Instance.mainChar.transform.position;
		Vector3 vector = position - base.transform.position;
		float magnitude = vector.magnitude;
		if (10f > magnitude)
		{
			float num = getRadius() + Singleton<sdGlobalDatabase>.Instance.mainChar.getRadius();
			if (magnitude < num)
			{
				vector.y = 0f;
				vector.Normalize();
				Singleton<sdGlobalDatabase>.Instance.mainChar.moveInternal(vector, 0.1f);
			}
		}
	}
}
