using UnityEngine;

/// <summary>
/// A level trigger on a collider: a player character walking in or out enters or leaves it (only
/// the main character when mainChar is set, which also makes the main character the one acted on).
/// </summary>
public class sdPhysicsTrigger : sdBaseTrigger
{
	public bool mainChar = false;

	protected virtual void Awake()
	{
		if (collider != null)
		{
			collider.isTrigger = true;
		}
	}

	protected virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider obj)
	{
		if (!live)
		{
			return;
		}
		sdGameActor actor = obj.GetComponent<sdGameActor>();
		if (actor != null && CheckCondition(actor))
		{
			WhenEnterTrigger(actor.gameObject, new int[] { 0, 0, 0, 0 });
		}
	}

	public virtual void OnTriggerExit(Collider obj)
	{
		if (!live)
		{
			return;
		}
		sdGameActor actor = obj.GetComponent<sdGameActor>();
		if (actor != null && CheckCondition(actor))
		{
			WhenLeaveTrigger(actor.gameObject, new int[] { 0, 0, 0, 0 });
		}
	}

	protected bool CheckCondition(sdGameActor actor)
	{
		if (actor is sdMainChar)
		{
			return true;
		}
		return !mainChar && actor.GetActorType() == ActorType.AT_Player;
	}
}
