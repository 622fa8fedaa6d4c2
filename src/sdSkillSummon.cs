using System.Collections.Generic;
using UnityEngine;
using static HeaderProto;

/// <summary>
/// A summoned skill object, such as an arrow: it flies forward at its MoveSpeed (in thousandths)
/// for its LifeTime (milliseconds). Each frame the path it swept is tested against the bodies of
/// its caster's enemies; the first it touches takes its attack and ends it.
/// </summary>
public class sdSkillSummon : MonoBehaviour
{
	public sdActorInterface castActor;

	public int id;

	public sdSummonAction info;

	protected float mBornTime;

	protected Vector3 mLastPosition;

	protected bool mEnd = false;

	protected sdCapsuleShape mShape = new sdCapsuleShape();

	protected sdCapsuleShape mBody = new sdCapsuleShape();

	void Start()
	{
		mBornTime = Time.time;
		mLastPosition = transform.position;
	}

	void Update()
	{
		if (mEnd || info == null)
		{
			return;
		}
		if (castActor == null || castActor.GetCurrentHP() <= 0)
		{
			End(SummonEndType.ActorDead, null);
			return;
		}
		if (info.LifeTime > 0 && (Time.time - mBornTime) * 1000f > info.LifeTime)
		{
			End(SummonEndType.TimeOut, null);
			return;
		}
		transform.position += transform.forward * info.MoveSpeed * 0.001f * Time.deltaTime;
		SphereCollider kCollider = GetComponent<SphereCollider>();
		if (kCollider != null)
		{
			mShape.SetCCDInfo(kCollider, mLastPosition);
			foreach (sdActorInterface kActor in Object.FindObjectsOfType<sdActorInterface>())
			{
				if (kActor.GetCurrentHP() <= 0 || !sdActorManager.IsGroupEnemy(castActor.GetGroupID(), kActor.GetGroupID()))
				{
					continue;
				}
				CharacterController kController = kActor.GetComponent<CharacterController>();
				if (kController == null)
				{
					continue;
				}
				mBody.SetInfo(kController);
				if (mBody.IsIntersect(mShape))
				{
					sdSummonAttackCB kCallback = new sdSummonAttackCB();
					kCallback.summon = this;
					kCallback.OnAttack(castActor, 0);
					End(SummonEndType.Hit, kActor);
					return;
				}
			}
		}
		mLastPosition = transform.position;
	}

	/// <summary>
	/// The hits count unless the summon deals no damage.
	/// </summary>
	public int OnHit(List<sdActorInterface> lstMonster, ESkillEffect eSkilleffect)
	{
		if (info != null && info.CalcDamage == 0)
		{
			return 0;
		}
		return lstMonster.Count;
	}

	public void End(SummonEndType eType, sdActorInterface kHitActor)
	{
		if (mEnd)
		{
			return;
		}
		mEnd = true;
		Object.Destroy(gameObject);
	}
}
