/*
 * This physics trigger starts when an actor that passes CheckCondition enters, or when it is hit
 * with an object carrying an sdGameActor. It waits m_fStartTime, forwards to the enter receivers,
 * trims the guide list, and then runs the leave path, which forwards to the leave receivers. An
 * exiting actor also runs the leave path directly. The trim drops entries from the head of the
 * current class's guide list until the entry whose id equals m_iGuideIndex is first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class eyeGuidTrigger : sdPhysicsTrigger
{
	//======================================
	// Member Variable Definition
	//======================================
	public float m_fStartTime;
	public int m_iGuideIndex;

	//======================================
	// Monobehavior Implementation Codes
	//======================================	
	public override void OnTriggerEnter(Collider obj)
	{
		if (!live) return;		

		sdGameActor actor = obj.GetComponent<sdGameActor>();
		if(null == actor)
			return;

		if (CheckCondition(actor))
		{
			WhenEnterTrigger(actor.gameObject, new int[] {0, 0, 0, 0});
		}	
	}

	public override void OnTriggerExit(Collider obj)
	{
		if (!live) return;

		sdGameActor actor = obj.GetComponent<sdGameActor>();
		if(null == actor)
			return;

		if (CheckCondition(actor))
		{
			WhenLeaveTrigger(actor.gameObject, new int[] {0, 0, 0, 0});	
		}
	}

	public override void OnTriggerHitted(GameObject obj, int[] param)
	{
		base.OnTriggerHitted(obj, param);
		if (!live) return;

		sdGameActor actor = obj.GetComponent<sdGameActor>();
		if(null == actor)
			return;
			
		WhenEnterTrigger(actor.gameObject, new int[] {0, 0, 0, 0});
	}	
	
	//======================================
	// Member Function Definition
	//======================================	
	protected override void WhenEnterTrigger(GameObject obj, int[] param)
	{
		if (OnceLife)
		{
			live = false;
		}
        
		// With no leave receivers, the start coroutine never runs, so neither the enter receivers
		// nor the guide trim happen. OnceLife has already cleared live by this point.
		if (leaveReceivers == null) return;

		StartCoroutine(StartTrigger());
	}	
	
	protected override void WhenLeaveTrigger(GameObject obj, int[] param)
	{
		base.WhenLeaveTrigger(obj, param);
		if (leaveReceivers != null)
		{
			for (int a=0; a<leaveReceivers.Length; a++)
			{
				if (leaveReceivers[a] != null)
				{
					leaveReceivers[a].OnTriggerHitted(obj, iLeaveParams[a].v);
				}
			}
		}	
	}
	
	IEnumerator StartTrigger()
	{
		yield return new WaitForSeconds(m_fStartTime);
		
		if (enterReceivers != null)
		{
			for (int a=0; a<enterReceivers.Length; a++)
			{
				if (enterReceivers[a] != null)
				{
					enterReceivers[a].OnTriggerHitted(gameObject, iEnterParams[a].v);
				}
			}
		}
		
		SetGuid();

		// The leave path gets this trigger's own object, not the actor that entered.
		WhenLeaveTrigger(gameObject, new int[] {0, 0, 0, 0});
	}
	
	void SetGuid()
	{
		Hashtable guideList = Singleton<sdGuideMgr>.Instance.guideList;
		int Class = Singleton<sdGuideMgr>.Instance.CurrentClass;
	
		// A missing class key, or a value that is not a List<sdGuide>, gives null here and ends
		// the trim.
		List<sdGuide> listGuide = guideList[Class] as List<sdGuide>;
		if(null == listGuide)
			return;

		// The list is shared through the Hashtable, so this changes it in place. For example, ids
		// [3,5,7] with m_iGuideIndex 5 become [5,7]; if no entry has the id, the list ends up
		// empty.
		while(listGuide.Count > 0 && listGuide[0].id != m_iGuideIndex)
		{
			listGuide.RemoveAt(0);
		}
	}
}
