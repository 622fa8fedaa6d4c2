/*
 * Drives a networked player character on the client. It picks idle and run animations by job,
 * passes incoming position updates to an attached MoveSyncController, and plays animations,
 * effects, audio and summons as DoAction receives them. init creates the controller and hooks its
 * playidle and playrun callbacks to PlayIdle and PlayRun, which choose a world-map clip or a level
 * clip and hand it to _PlayAnim. Update copies the controller's velocity every frame and, on the
 * world map, turns it into an idle flag. Buff effects load through EffectPool and are tracked in
 * two tables keyed by buff id, so RemoveBuff can return each one under the name it was loaded
 * with.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sdNetChar : sdGameActor_Impl
{
	public sdActorProperty mBaseProperty;

	/// <summary>
	/// Created once in init. OnNetSyncPosition writes movement targets into it, and Update reads
	/// its velocity back each frame.
	/// </summary>
	protected MoveSyncController _moveSyncController;

	/// <summary>
	/// Overwritten every Update with the controller's velocity. On the world map, a value of
	/// exactly zero counts as idle.
	/// </summary>
	public float _velocity = 5f;

	/// <summary>
	/// Name of the looping clip _PlayAnim last started. A repeated request for the same name is
	/// ignored, so the clip is not restarted from its first frame.
	/// </summary>
	protected string lastAnimName = string.Empty;

	/// <summary>
	/// The level idle and run clips come from the passiveaction table, and the world-map ones come
	/// from fixed per-job names. init fills all four.
	/// </summary>
	protected string m_ildeAnim = string.Empty;

	protected string m_maincity_idleAnim = string.Empty;

	protected string m_runAnim = string.Empty;

	protected string m_miancity_runAnim = string.Empty;

	public GameObject m_feverEffect;

	/// <summary>
	/// WaitForRunning clears this while it waits, picks a goal and queues a path, and sets it again
	/// when it finishes. init starts it as true.
	/// </summary>
	public bool isBeginRunning;

	/// <summary>
	/// Maps the value in a summon's load params userdata2 to the spawned summon GameObject.
	/// OnLoadSummonFinished fills it and RemoveSummon reads it.
	/// </summary>
	private Hashtable summonTable = new Hashtable();

	/// <summary>
	/// Maps a buff id to its live effect object, while buffEffectName holds the load name for the
	/// same id. OnLoadBuffEffect writes both tables together and RemoveBuff removes from both
	/// together.
	/// </summary>
	private Hashtable buffEffect = new Hashtable();

	private Hashtable buffEffectName = new Hashtable();

	public NotifyDisappear notifyDisappear;

	public sdNetChar()
	{
		this.bResLoadImm = false;
		this.bLoadVisiable = false;
	}

	/// <summary>
	/// For an AT_NetMonster attacker, dr.damage is also zeroed on the shared result, so anything
	/// reading dr after this call sees no damage.
	/// </summary>
	public override int OnHurt(DamageResult dr)
	{
		// 如果是野怪 出效果 不流血
		switch (dr.attracker.actorType)
		{
		case ActorType.AT_NetMonster:
			DoHittedLight();
			dr.damage = 0;
			return 0;
		default:
			return base.OnHurt(dr);
		}
	}

	public override sdActorProperty GetBaseProperty()
	{
		return mBaseProperty;
	}

	/// <summary>
	/// The MoveSyncController is added only when none exists, so a second call to init neither
	/// attaches another controller nor registers the callbacks twice. The four animation names are
	/// read from mJob after LoadAnimationFile and RequestEnd have run.
	/// </summary>
	public bool init(sdGameActorCreateInfo kInfo)
	{
		base.init(kInfo);
		mFaceDirection = transform.forward;
		if (null == _moveSyncController)
		{
			_moveSyncController = gameObject.AddComponent<MoveSyncController>();
			_moveSyncController._gameActor = this;
			// Delegate.Combine appends PlayIdle to any callback already on playidle instead of
			// replacing it.
			_moveSyncController.playidle = (PlayAnimCB)Delegate.Combine(_moveSyncController.playidle, new PlayAnimCB(PlayIdle));
			_moveSyncController.playrun = (PlayAnimCB)Delegate.Combine(_moveSyncController.playrun, new PlayAnimCB(PlayRun));
		}
		isBeginRunning = true;
		LoadAnimationFile(kInfo.mJob);
		RequestEnd();
		AddMilitaryBuff(kInfo.militaryLevel);
		m_ildeAnim = GetIdleAnim(mJob);
		m_maincity_idleAnim = GetMainCityIdle(mJob);
		m_runAnim = GetRunAnim(mJob);
		m_miancity_runAnim = GetMainCityRun(mJob);
		gameObject.AddComponent<eyeCharacterClipper>();
		return true;
	}

	/// <summary>
	/// Reads row 103 of the passiveaction config table and returns the column keyed by mJob as
	/// text; for example, job 2 reads column "2". A value that is not a string comes back as null
	/// from the as cast.
	/// </summary>
	private string GetRunAnim(int job)
	{
		sdHashtable table = sdConfDataMgr.Instance().GetTable("passiveaction");
		sdHashtable runRow = table[103] as sdHashtable;
		return runRow[mJob.ToString()] as string;
	}

	/// <summary>
	/// Returns a fixed world-map run clip for each of the four jobs, and an empty string for any
	/// other value. _PlayAnim finds no state for the empty string, so nothing plays.
	/// </summary>
	private string GetMainCityRun(int job)
	{
		switch ((HeaderProto.ERoleJob)mJob)
		{
		case HeaderProto.ERoleJob.ROLE_JOB_Warrior:
			return "warrior_noncombat_a2_run_02";
		case HeaderProto.ERoleJob.ROLE_JOB_Magic:
			return "mage_noncombat_b_run_02";
		case HeaderProto.ERoleJob.ROLE_JOB_Rogue:
			return "ranger_noncombat_a3_run_02";
		case HeaderProto.ERoleJob.ROLE_JOB_Minister:
			return "cleric_noncombat_c_run_01";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Works like GetRunAnim but reads row 101 of passiveaction.
	/// </summary>
	private string GetIdleAnim(int job)
	{
		sdHashtable table = sdConfDataMgr.Instance().GetTable("passiveaction");
		sdHashtable idleRow = table[101] as sdHashtable;
		return idleRow[mJob.ToString()] as string;
	}

	/// <summary>
	/// Returns a fixed world-map idle clip per job, or an empty string for an unknown job.
	/// </summary>
	private string GetMainCityIdle(int job)
	{
		switch ((HeaderProto.ERoleJob)job)
		{
		case HeaderProto.ERoleJob.ROLE_JOB_Warrior:
			return "warrior_noncombat_a2_idle_02";
		case HeaderProto.ERoleJob.ROLE_JOB_Magic:
			return "mage_noncombat_b_idle_04";
		case HeaderProto.ERoleJob.ROLE_JOB_Rogue:
			return "ranger_noncombat_a3_idle_03";
		case HeaderProto.ERoleJob.ROLE_JOB_Minister:
			return "cleric_noncombat_c_idle_02";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Starts the clip as a looping layer-0 animation only when its name differs from lastAnimName.
	/// If the controller has no state for the name, lastAnimName is left unchanged, so a later
	/// valid request still plays.
	/// </summary>
	private void _PlayAnim(string anim)
	{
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
	/// Reached through the MoveSyncController's playidle callback and from OnAllLoadFinished. The
	/// world map uses the fixed city clip, and every other level type uses the table clip.
	/// </summary>
	public void PlayIdle()
	{
		if (mAnimController != null)
		{
			if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldMap)
			{
				_PlayAnim(m_maincity_idleAnim);
			}
			else
			{
				_PlayAnim(m_ildeAnim);
			}
		}
	}

	/// <summary>
	/// Reached through the playrun callback, with the same world-map and level split as PlayIdle.
	/// </summary>
	public void PlayRun()
	{
		if (mAnimController != null)
		{
			if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldMap)
			{
				_PlayAnim(m_miancity_runAnim);
			}
			else
			{
				_PlayAnim(m_runAnim);
			}
		}
	}

	/// <summary>
	/// Unity reports a destroyed object as null, so the two checks stop work after destruction.
	/// Culling is set to AlwaysAnimate so the clips keep updating while off-screen.
	/// </summary>
	protected override void OnAllLoadFinished()
	{
		if (null == this)
		{
			return;
		}
		if (null == gameObject)
		{
			return;
		}
		PlayIdle();
		if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.DeadOrAlive)
		{
			sdLevelLoading.OnChaosCharLoadFinish();
		}
		mAnimController.cullingType = AnimationCullingType.AlwaysAnimate;
	}

	/// <summary>
	/// Coroutine that polls once per frame until an animation is playing and needLoadCount is zero,
	/// then waits for activateShadow(true) before showing the model and its HP bar. It exits
	/// without showing anything if the object is destroyed during either wait.
	/// </summary>
	public IEnumerator DelayShow()
	{
		while (true)
		{
			if (null == this)
			{
				yield break;
			}
			if (mAnimController != null && mAnimController.isPlaying && needLoadCount == 0)
			{
				break;
			}
			yield return null;
		}
		yield return StartCoroutine(activateShadow(true));
		if (null == this)
		{
			yield break;
		}
		SetVisiable_WhenLoading(true);
		sdGameLevel sgl = sdGameLevel.instance;
		// DeadOrAlive and PVP_Sync levels get a red bar and PVE gets green. Every other level type
		// gets red with the fourth flag false.
		if (sgl.levelType == sdGameLevel.LevelType.DeadOrAlive || sgl.levelType == sdGameLevel.LevelType.PVP_Sync)
		{
			ActiveCommonHPBar(true, Color.red, true, true, true);
		}
		else if (sgl.levelType == sdGameLevel.LevelType.PVE)
		{
			ActiveCommonHPBar(true, Color.green, true, true, true);
		}
		else
		{
			ActiveCommonHPBar(true, Color.red, true, false, true);
		}
	}

	private void OnNetSyncProperty()
	{
	}

	/// <summary>
	/// On the world map, every update is queued in m_moveSyncBuffer in arrival order. Elsewhere,
	/// BEGIN and RPT snap position and direction and keep the update as m_MoveSyncInfo, while END
	/// and INSTANT snap and clear m_MoveSyncInfo. A type that matches no case is stored without
	/// snapping.
	/// </summary>
	private void OnNetSyncPosition(Vector3 pos, Vector3 dir, byte type, ulong t)
	{
		if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldMap)
		{
			_moveSyncController.m_moveSyncBuffer.Add(new MoveSyncInfo(pos, dir, type, t));
		}
		else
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
	}

	/// <summary>
	/// Sets the transform directly, skipping the MoveSyncController and its buffer.
	/// </summary>
	private void OnNetSyncPositionImmediately(Vector3 pos, Vector3 dir)
	{
		transform.position = pos;
		spinToTargetDirection(dir, true);
	}

	private void OnNetSyncDirection()
	{
	}

	private void OnNetSyncDirectionImmediately()
	{
	}

	/// <summary>
	/// Plays on layer 10 with ClampForever, so the clip sits above the layer-0 idle and run loops
	/// and holds its last frame until OnNetSyncStopAnim stops it. lastAnimName is not touched.
	/// </summary>
	private void OnNetSyncPlayAnim(string animName)
	{
		if (mAnimController != null)
		{
			AnimationState animationState = mAnimController[animName];
			if (animationState == null)
			{
				return;
			}
			animationState.layer = 10;
			animationState.wrapMode = WrapMode.ClampForever;
			mAnimController.Play(animName);
		}
	}

	private void OnNetSyncStopAnim(string animName)
	{
		if (mAnimController != null)
		{
			AnimationState animationState = mAnimController[animName];
			if (animationState == null)
			{
				return;
			}
			mAnimController.Stop(animName);
		}
	}

	/// <summary>
	/// Loads immediately and hands the result to OnLoadEffect, with the anchor name in info, the
	/// lifetime in userdata0, true in userdata1, and scale applied uniformly on all three axes.
	/// </summary>
	private void OnNetSyncPlayEffect(string path, string anchorPoint, Vector3 location, Quaternion rot, float scale, float lifeTime)
	{
		ResLoadParams resLoadParams = new ResLoadParams();
		resLoadParams.pos = location;
		resLoadParams.scale = Vector3.one * scale;
		resLoadParams.rot = rot;
		resLoadParams.info = anchorPoint;
		resLoadParams.userdata0 = lifeTime;
		resLoadParams.userdata1 = true;
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(path, OnLoadEffect, resLoadParams);
	}

	/// <summary>
	/// The attach node is the child found by nodeName, which is null if there is no such child. The
	/// bind node, lifetime and rotate flag go in userdata0 to userdata2 for
	/// sdActorInterface.OnLoadHitEffect.
	/// </summary>
	private void OnNetSyncPlayHitEffect(string effectName, string nodeName, float lifeTime, bool rotate)
	{
		ResLoadParams resLoadParams = new ResLoadParams();
		resLoadParams.pos = Vector3.zero;
		resLoadParams.scale = Vector3.one;
		resLoadParams.rot = Quaternion.identity;
		resLoadParams.userdata0 = transform.FindChild(nodeName);
		resLoadParams.userdata1 = lifeTime;
		resLoadParams.userdata2 = rotate;
		Singleton<sdResourceMgr>.Instance.LoadResource(effectName, sdActorInterface.OnLoadHitEffect, resLoadParams);
	}

	/// <summary>
	/// Uses the same slot layout as the hit effect, but takes a caller-supplied position and uses
	/// this actor's OnLoadEffect callback.
	/// </summary>
	private void OnNetSyncPlayBuffEffect(string effectName, string nodeName, float lifeTime, Vector3 pos, bool rotate)
	{
		ResLoadParams resLoadParams = new ResLoadParams();
		resLoadParams.pos = pos;
		resLoadParams.scale = Vector3.one;
		resLoadParams.rot = Quaternion.identity;
		resLoadParams.userdata0 = transform.FindChild(nodeName);
		resLoadParams.userdata1 = lifeTime;
		resLoadParams.userdata2 = rotate;
		Singleton<sdResourceMgr>.Instance.LoadResource(effectName, OnLoadEffect, resLoadParams);
	}

	/// <summary>
	/// For example, "hit" is loaded from "Music/hit" and passed to OnLoadAudio.
	/// </summary>
	private void OnNetSyncPlayAudio(string audioName)
	{
		string path = "Music/" + audioName;
		ResLoadParams resLoadParams = new ResLoadParams();
		Singleton<sdResourceMgr>.Instance.LoadResource(path, OnLoadAudio, resLoadParams);
	}

	/// <summary>
	/// param.userdata3 must be a boxed int summon id that indexes m_BaseSummon. The same params
	/// travel on to OnLoadSummon.
	/// </summary>
	private void OnNetSyncSummonBorn(ResLoadParams param)
	{
		sdSummonAction summonAction = sdConfDataMgr.Instance().m_BaseSummon[(int)param.userdata3] as sdSummonAction;
		string path = summonAction.SummonEffect;
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(path, OnLoadSummon, param);
	}

	private void OnNetSyncSummonDead(uint uniqueID)
	{
	}

	private void OnNetSyncTeleport()
	{
	}

	private void OnNetSyncAddBuff_CastActor()
	{
	}

	private void OnNetSyncRemoveBuff_CastActor()
	{
	}

	private void OnNetSyncDamage()
	{
	}

	/// <summary>
	/// Unpacks userdata by position. Each element must already be boxed as the exact type cast
	/// here, or the unboxing cast throws; for example, the Position move type must be a byte, not
	/// an int. Property and any unlisted type do nothing.
	/// </summary>
	public override void DoAction(ActionType type, object[] userdata)
	{
		switch (type)
		{
		case ActionType.Property:
			break;
		case ActionType.Position:
			OnNetSyncPosition((Vector3)userdata[0], (Vector3)userdata[1], (byte)userdata[2], (ulong)userdata[3]);
			break;
		case ActionType.PlayAnim:
			OnNetSyncPlayAnim((string)userdata[0]);
			break;
		case ActionType.StopAnim:
			OnNetSyncStopAnim((string)userdata[0]);
			break;
		case ActionType.PlayAudio:
			OnNetSyncPlayAudio((string)userdata[0]);
			break;
		case ActionType.PlayEffect:
			OnNetSyncPlayEffect((string)userdata[0], (string)userdata[1], (Vector3)userdata[2], (Quaternion)userdata[3], (float)userdata[4], (float)userdata[5]);
			break;
		case ActionType.PlayHitEffect:
			OnNetSyncPlayHitEffect((string)userdata[0], (string)userdata[1], (float)userdata[2], (bool)userdata[3]);
			break;
		case ActionType.PlayBuffEffect:
			OnNetSyncPlayBuffEffect((string)userdata[0], (string)userdata[1], (float)userdata[2], (Vector3)userdata[3], (bool)userdata[4]);
			break;
		case ActionType.PositionImmediately:
			OnNetSyncPositionImmediately((Vector3)userdata[0], (Vector3)userdata[1]);
			break;
		case ActionType.Teleport:
			OnNetSyncTeleport();
			break;
		case ActionType.SummonBorn:
			OnNetSyncSummonBorn((ResLoadParams)userdata[0]);
			break;
		case ActionType.SummonDead:
			OnNetSyncSummonDead((uint)userdata[0]);
			break;
		}
	}

	public override void QuitMainCityWalkingHosting()
	{
	}

	public override void MainCityWalkingHosting()
	{
	}

	/// <summary>
	/// World-map wandering coroutine. After 10 to 15 seconds it picks a random point within 3 units
	/// of one of the SetMainCityPositions anchors. It retries until a path is found to a goal more
	/// than 1 unit away, pausing 1 second after each failed search; a goal that is too close is
	/// retried at once.
	/// </summary>
	private IEnumerator WaitForRunning()
	{
		isBeginRunning = false;
		float timeSpan = UnityEngine.Random.Range(10f, 15f);
		yield return new WaitForSeconds(timeSpan);
		List<Vector3> positions = SetMainCityPositions();
		int random = 0;
		Vector3 goalPosition = Vector3.one;
		List<Vector3> path = null;
		bool isFind = false;
		do
		{
			random = UnityEngine.Random.Range(0, positions.Count - 1);
			Vector3 center = positions[random];
			float length = UnityEngine.Random.Range(0f, 3f);
			Quaternion q = Quaternion.AngleAxis(UnityEngine.Random.Range(0f, 360f), Vector3.up);
			Vector3 v = q * Vector3.right;
			goalPosition = center + v * length;
			isFind = TSingleton<Hexagon.Manager>.GetSingleton().FindPath(transform.position, goalPosition, out path, true);
			if (!isFind)
			{
				yield return new WaitForSeconds(1f);
			}
		}
		while (Vector3.Distance(transform.position, goalPosition) <= 1f || !isFind);
		// Point i is stamped baseTime + delta * (i + 1); for example, i = 2 gets baseTime +
		// 6,000,000. The first point is sent as type 0, the last as 2 and the rest as 1, and a
		// one-point path sends only type 0. On the world map these go into the move buffer through
		// OnNetSyncPosition.
		ulong baseTime = Singleton<sdGlobalDatabase>.Instance.ServerTime_To_ClientTime(Singleton<sdGlobalDatabase>.Instance.ServerTimeNow());
		int delta = 2000000;
		byte m_Type = 0;
		if (isFind)
		{
			for (int i = 0; i < path.Count; i++)
			{
				if (i == 0)
				{
					m_Type = 0;
				}
				else if (path.Count - 1 == i)
				{
					m_Type = 2;
				}
				else
				{
					m_Type = 1;
				}
				ulong countTimer = (ulong)(baseTime + (ulong)(delta * (i + 1)));
				object[] userdata = new object[] { path[i], Vector3.forward, m_Type, countTimer };
				DoAction(ActionType.Position, userdata);
			}
		}
		isBeginRunning = true;
	}

	/// <summary>
	/// Builds a new list of nine fixed anchor points on each call. WaitForRunning picks its wander
	/// goals around them.
	/// </summary>
	public override List<Vector3> SetMainCityPositions()
	{
		List<Vector3> list = new List<Vector3>();
		Vector3 item = new Vector3(-149.511f, 2.455032f, -152.172f);
		list.Add(item);
		item = new Vector3(185.6883f, -0.4342927f, 131.6621f);
		list.Add(item);
		item = new Vector3(124.3191f, 2.38148f, -164.4388f);
		list.Add(item);
		item = new Vector3(173.7726f, -2.631238f, 140f);
		list.Add(item);
		item = new Vector3(166.1697f, -2.631238f, 144.8999f);
		list.Add(item);
		item = new Vector3(157.7825f, -2.631238f, 137.245f);
		list.Add(item);
		item = new Vector3(155.3743f, -2.447889f, 127.5784f);
		list.Add(item);
		item = new Vector3(164.9794f, -2.50549f, 127.5607f);
		list.Add(item);
		item = new Vector3(144.547f, -0.4342895f, 129.5521f);
		list.Add(item);
		return list;
	}

	protected override void Awake()
	{
		base.Awake();
	}

	/// <summary>
	/// Does not call base.Update and runs only these per-frame steps. Height correction runs only
	/// when more than a second has passed since mLastHeightFixTime.
	/// </summary>
	protected override void Update()
	{
		UpdateHexagonInject();
		if (Time.time - mLastHeightFixTime > 1f)
		{
			CorrectHeight();
		}
		UpdateCommonHPBar();
		_velocity = _moveSyncController._velocity;
		sdGameLevel instance = sdGameLevel.instance;
		if (instance.levelType == sdGameLevel.LevelType.WorldMap)
		{
			// isIdle is true exactly when the synced velocity is 0.
			bool isIdle = ((float)((_velocity == 0f) ? 1 : 0) != 0f);
			UpdateSpecialIdle(isIdle);
		}
		DestroyFeverEffectInTheTown();
	}

	/// <summary>
	/// Runs every frame from Update. On the world map, any fever effect is destroyed. Once Unity
	/// has destroyed it, m_feverEffect compares equal to null, so later frames do nothing.
	/// </summary>
	private void DestroyFeverEffectInTheTown()
	{
		sdGameLevel instance = sdGameLevel.instance;
		if (instance.levelType == sdGameLevel.LevelType.WorldMap && m_feverEffect != null)
		{
			UnityEngine.Object.Destroy(m_feverEffect);
		}
	}

	public void NotifyDisappearEvent()
	{
		if (notifyDisappear != null)
		{
			notifyDisappear();
		}
	}

	/// <summary>
	/// MoveSpeed is scaled by 0.001; for example, 5000 becomes 5. The default of 5 is returned when
	/// there is no Property.
	/// </summary>
	public override float GetMoveSpeed()
	{
		if (Property != null)
		{
			return (float)Property.MoveSpeed * 0.001f;
		}
		return 5f;
	}

	/// <summary>
	/// The lookup boxes uniqueID as a uint, so it matches only keys stored as uint values. The
	/// summon is ended with SummonEndType.Hit, and its entry is left in summonTable.
	/// </summary>
	public void RemoveSummon(uint uniqueID)
	{
		if (summonTable.ContainsKey(uniqueID))
		{
			GameObject summonObject = summonTable[uniqueID] as GameObject;
			if (summonObject != null)
			{
				sdSkillSummon component = summonObject.GetComponent<sdSkillSummon>();
				if (component != null)
				{
					component.End(SummonEndType.Hit, null);
				}
			}
		}
	}

	/// <summary>
	/// Stores the summon under param.userdata2, where RemoveSummon looks it up. A later summon with
	/// an equal key replaces the earlier one.
	/// </summary>
	public override void OnLoadSummonFinished(sdSkillSummon summon, ResLoadParams param)
	{
		SummonInfo si = (SummonInfo)param.userdata0;
		summonTable[param.userdata2] = summon.gameObject;
	}

	public override void OnAction(ActionType type, object[] userdata)
	{
		base.OnAction(type, userdata);
	}

	/// <summary>
	/// Nothing is applied locally. The caster receives an AddBuff_CastActor action carrying this
	/// actor, the template id and life, and true is returned. casterActor must be an sdGameActor,
	/// or the cast throws.
	/// </summary>
	public override bool AddBuff(int templateId, int life, sdActorInterface casterActor)
	{
		sdGameActor caster = (sdGameActor)casterActor;
		caster.OnAction(ActionType.AddBuff_CastActor, new object[] { this, templateId, life });
		return true;
	}

	/// <summary>
	/// Returns the tracked effect to EffectPool under the name it was loaded with, then removes it
	/// from both tables. An unknown id does nothing, and true is returned either way.
	/// </summary>
	public override bool RemoveBuff(int id)
	{
		if (buffEffect.ContainsKey(id))
		{
			GameObject effectObject = buffEffect[id] as GameObject;
			string effectName = (string)buffEffectName[id];
			Singleton<EffectPool>.Instance.UnloadResource(effectName, effectObject);
			buffEffect.Remove(id);
			buffEffectName.Remove(id);
		}
		return true;
	}

	/// <summary>
	/// An empty prefab name is ignored. The bind node, lifetime, rotate flag and buff id go in
	/// userdata0 to userdata3, and OnLoadBuffEffect unpacks them from the same slots.
	/// </summary>
	public void AddBuffEffect(string prefab, Transform bindNode, float fLife, Vector3 vLocalPos, bool bRotate, int buffid)
	{
		if (prefab.Length == 0)
		{
			return;
		}
		ResLoadParams resLoadParams = new ResLoadParams();
		resLoadParams.pos = vLocalPos;
		resLoadParams.scale = Vector3.one;
		resLoadParams.rot = Quaternion.identity;
		resLoadParams.userdata0 = bindNode;
		resLoadParams.userdata1 = fLife;
		resLoadParams.userdata2 = bRotate;
		resLoadParams.userdata3 = buffid;
		Singleton<EffectPool>.Instance.LoadResource(prefab, OnLoadBuffEffect, resLoadParams);
	}

	/// <summary>
	/// When _reqIndex equals uint.MaxValue, the loaded object itself is used; otherwise a copy is
	/// instantiated. If the actor is destroyed or has no HP left, the load is dropped, and only an
	/// object that would have been used directly is destroyed.
	/// </summary>
	protected void OnLoadBuffEffect(ResLoadParams param, UnityEngine.Object obj)
	{
		if (obj == null)
		{
			return;
		}
		if (this == null)
		{
			if (param._reqIndex == 4294967295u)
			{
				UnityEngine.Object.Destroy(obj);
			}
			return;
		}
		if (GetCurrentHP() <= 0)
		{
			if (param._reqIndex == 4294967295u)
			{
				UnityEngine.Object.Destroy(obj);
			}
			return;
		}
		GameObject effectObject = null;
		if (param._reqIndex == 4294967295u)
		{
			effectObject = (GameObject)obj;
		}
		else
		{
			effectObject = (UnityEngine.Object.Instantiate(obj) as GameObject);
		}
		if (effectObject != null)
		{
			bool bRotate = (bool)param.userdata2;
			// Without rotation, the effect is left unparented and sdAdjustPosition gets the bind
			// node and offset. With rotation, the effect is parented to the node and takes the
			// local position, rotation and scale from param.
			if (!bRotate)
			{
				effectObject.transform.parent = null;
				effectObject.transform.localPosition = Vector3.zero;
				effectObject.transform.localRotation = Quaternion.identity;
				sdAdjustPosition adjustPosition = effectObject.GetComponent<sdAdjustPosition>();
				if (adjustPosition == null)
				{
					adjustPosition = effectObject.AddComponent<sdAdjustPosition>();
				}
				adjustPosition.parent = (Transform)param.userdata0;
				adjustPosition.posOffset = param.pos;
			}
			else
			{
				effectObject.transform.parent = (Transform)param.userdata0;
				effectObject.transform.localPosition = param.pos;
				effectObject.transform.localRotation = param.rot;
				effectObject.transform.localScale = param.scale;
			}
			int buffId = (int)param.userdata3;
			// Any effect already tracked for this buff id goes back to the pool before the new one
			// is stored, so each id holds at most one effect.
			RemoveBuff(buffId);
			buffEffect[buffId] = effectObject;
			buffEffectName[buffId] = param._name;
		}
	}

	protected override void CreateSummon_SkillEffectTable()
	{
		m_summonInfo = sdConfDataMgr.Instance().m_BaseSummon;
		m_SkillEffect = sdConfDataMgr.Instance().m_BaseSkillEffect;
	}

	/// <summary>
	/// After the base teardown, destroys every buff effect still in the table.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();
		foreach (DictionaryEntry item in buffEffect)
		{
			GameObject obj = item.Value as GameObject;
			UnityEngine.Object.Destroy(obj);
		}
	}

	/// <summary>
	/// After the base handler, culling is set to AlwaysAnimate only if the actor, its GameObject
	/// and the animation controller all still exist.
	/// </summary>
	protected override void OnLoadNake(ResLoadParams param, UnityEngine.Object obj)
	{
		base.OnLoadNake(param, obj);
		if (this == null)
		{
			return;
		}
		if (gameObject == null)
		{
			return;
		}
		if (mAnimController == null)
		{
			return;
		}
		mAnimController.cullingType = AnimationCullingType.AlwaysAnimate;
	}

	public void SetCharLoadImmediately(bool bImmediately)
	{
		bResLoadImm = bImmediately;
	}

	/// <summary>
	/// An empty prefab name is ignored. pos keeps its default, and the bind node and lifetime go in
	/// userdata0 and userdata1.
	/// </summary>
	public void AddFeverEffect(string prefab, Transform bindNode, float fLife)
	{
		if (prefab.Length == 0)
		{
			return;
		}
		ResLoadParams resLoadParams = new ResLoadParams();
		resLoadParams.scale = Vector3.one;
		resLoadParams.rot = Quaternion.identity;
		resLoadParams.userdata0 = bindNode;
		resLoadParams.userdata1 = fLife;
		Singleton<EffectPool>.Instance.LoadResource(prefab, OnLoadFeverEffect, resLoadParams);
	}

	/// <summary>
	/// Instantiates a copy at this actor's origin and names it FeverEffect, which is the name
	/// DestroyFeverEffect searches for. sdAutoDestory with Life 10 is added only when the prefab
	/// has none, so an existing one keeps its own Life. m_feverEffect then refers to the newest
	/// copy.
	/// </summary>
	public void OnLoadFeverEffect(ResLoadParams param, UnityEngine.Object obj)
	{
		if (obj == null)
		{
			return;
		}
		GameObject effectObject = null;
		Transform parent = base.gameObject.transform;
		effectObject = (UnityEngine.Object.Instantiate(obj) as GameObject);
		if (effectObject != null)
		{
			effectObject.transform.parent = parent;
			effectObject.transform.localPosition = Vector3.zero;
			effectObject.transform.localRotation = Quaternion.identity;
			effectObject.transform.localScale = Vector3.one;
			effectObject.SetActive(true);
			effectObject.name = "FeverEffect";
			sdAutoDestory autoDestroy = effectObject.GetComponent<sdAutoDestory>();
			if (autoDestroy == null)
			{
				autoDestroy = effectObject.AddComponent<sdAutoDestory>();
				autoDestroy.Life = 10f;
			}
			m_feverEffect = effectObject;
		}
	}

	/// <summary>
	/// Searches by the name set in OnLoadFeverEffect and destroys only the single object
	/// EyeUtil.FindChild returns.
	/// </summary>
	public void DestroyFeverEffect()
	{
		GameObject feverEffect = EyeUtil.FindChild(base.gameObject, "FeverEffect");
		if (feverEffect != null)
		{
			UnityEngine.Object.Destroy(feverEffect);
		}
	}

	/// <summary>
	/// After the base handler, a live actor hit by an object that has an sdGameActor passes that
	/// object to WhenEnterTrigger with four zero parameters.
	/// </summary>
	public override void OnTriggerHitted(GameObject obj, int[] param)
	{
		base.OnTriggerHitted(obj, param);
		if (!live)
		{
			return;
		}
		sdGameActor component = obj.GetComponent<sdGameActor>();
		if (component == null)
		{
			return;
		}
		WhenEnterTrigger(component.gameObject, new int[4]
		{
			0,
			0,
			0,
			0
		});
	}

	/// <summary>
	/// Sends this object and iEnterParams[i] to every non-null enterReceivers[i]. Both arrays are
	/// read by the same index, so iEnterParams must be at least as long as enterReceivers.
	/// </summary>
	protected override void WhenEnterTrigger(GameObject obj, int[] param)
	{
		base.WhenEnterTrigger(obj, param);
		for (int i = 0; i < enterReceivers.Length; i++)
		{
			if (enterReceivers[i] != null)
			{
				enterReceivers[i].OnTriggerHitted(base.gameObject, iEnterParams[i].v);
			}
		}
	}

	/// <summary>
	/// Works the same as WhenEnterTrigger, with leaveReceivers paired index by index with
	/// iLeaveParams.
	/// </summary>
	protected override void WhenLeaveTrigger(GameObject obj, int[] param)
	{
		base.WhenLeaveTrigger(obj, param);
		for (int i = 0; i < leaveReceivers.Length; i++)
		{
			if (leaveReceivers[i] != null)
			{
				leaveReceivers[i].OnTriggerHitted(base.gameObject, iLeaveParams[i].v);
			}
		}
	}
}
