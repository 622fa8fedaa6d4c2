/*
 * Teleports an object to the position and rotation of a marker transform. Only an upstream
 * OnTriggerHitted performs the move. Collider entry and exit only fire the enter and leave
 * receivers.
 */
using UnityEngine;

public class eyeForcePositionTrigger : sdPhysicsTrigger
{
	public string m_strName;
	public Transform m_Position;

	public GameObject m_Actor;

	/// <summary>
	/// Colliders entering only pass through WhenEnterTrigger. No repositioning happens on this
	/// path.
	/// </summary>
	public override void OnTriggerEnter(Collider obj)
	{
		if (live == false)
			return;

		sdGameActor actor = obj.GetComponent<sdGameActor>();
		if(actor == null)
			return;
		
		if (CheckCondition(actor))
		{ 
			WhenEnterTrigger(actor.gameObject, new int[]{0,0,0,0});
		}
	}
	
	public override void OnTriggerExit(Collider obj)
	{	
		if (live == false)
			return;

        sdGameActor actor = obj.GetComponent<sdGameActor>();
		if(actor == null)
			return;
		
		if (CheckCondition(actor))
		{
			WhenLeaveTrigger(actor.gameObject, new int[]{0,0,0,0});
		}
	}
	
	public override void OnTriggerHitted(GameObject obj, int[] param)
	{
		base.OnTriggerHitted(obj, param);

		if (live == false)
			return;
	
		// Enter receivers are notified before the object is moved, so they still see its old
		// placement.
		WhenEnterTrigger(obj, new int[]{0,0,0,0});


		// The target is resolved once and cached. It is the main character when the mainChar flag
		// is set, and otherwise the object found by m_strName.
		if (null == m_Actor)
		{
			if (mainChar)
			{
				m_Actor = Singleton<sdGlobalDatabase>.Instance.mainChar.gameObject;
			}
			else
			{
				m_Actor = GameObject.Find(m_strName);
			}
		}

		if (null == m_Actor)
		{
			return;
		}

		if (null == m_Position)
		{
			return;
		}
		m_Actor.transform.position	= m_Position.position;
		m_Actor.transform.rotation	= m_Position.rotation;
	}
	
	protected override void WhenEnterTrigger(GameObject obj, int[] param)
	{
		base.WhenEnterTrigger(obj, param);

		if (OnceLife)
			live 	= false;

		if (enterReceivers == null)
			return;
		
		for (int i=0; i<enterReceivers.Length; i++)
		{
			if (enterReceivers[i] != null)
			{
				enterReceivers[i].OnTriggerHitted(gameObject, iEnterParams[i].v);
			}
		}
	}

	protected override void WhenLeaveTrigger(GameObject obj, int[] param)
	{
		base.WhenLeaveTrigger(obj, param);

		if (leaveReceivers == null)
			return;
		
		for (int i=0; i<leaveReceivers.Length; i++)
		{
			if (leaveReceivers[i] != null)
			{
				leaveReceivers[i].OnTriggerHitted(gameObject, iLeaveParams[i].v);
			}
		}
	}
}
