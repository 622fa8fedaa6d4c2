/*
 * At start, this object moves itself under the UI camera object. When a collider enters, it waits
 * a start delay and forwards to the enter receivers; when a collider exits, it waits an end delay
 * and forwards to the leave receivers. OnceLife is applied on exit, so one full enter and exit can
 * complete.
 */
using UnityEngine;
using System.Collections;

public class eyeScreenClickTrigger : sdBaseTrigger
{
	//======================================
	// Member Variable Definition
	//======================================
	public float m_fStartDelayTime;				// 활성화 딜레이 시간
	public float m_fEndDelayTime;					// 비활성화 딜레이 시간
	
	private	GameObject m_UiRoot;
	
	//======================================
	// Monobehavior Implementation Codes
	//======================================
	protected override void Start()
	{
		// The lookup is a path; if nothing is found, the object keeps its current parent.
		if (m_UiRoot == null)
			m_UiRoot = GameObject.Find("NGUIRoot/UICamera");	
		
		if (null == m_UiRoot) return;	
		// Local position and scale are reset relative to the new parent.
		gameObject.transform.parent = m_UiRoot.transform;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;		
	}
	
	/// <summary>
	/// No CheckCondition filter is applied here, so any collider starts the enter path.
	/// </summary>
	public virtual void OnTriggerEnter(Collider obj)
	{
		if (!live) return;		
		WhenEnterTrigger(obj.gameObject, new int[] {0, 0, 0, 0});
	}
	
	public virtual void OnTriggerExit(Collider obj)
	{
		if (!live) return;

		WhenLeaveTrigger(obj.gameObject, new int[] {0, 0, 0, 0});	
	}	
	
	//======================================
	// Member Function Definition
	//======================================	
	protected override void WhenEnterTrigger(GameObject obj, int[] param)
	{
		StartCoroutine(StartTrigger());
	}	
	
	protected override void WhenLeaveTrigger(GameObject obj, int[] param)
	{
		// live is cleared on leave rather than on enter, so repeated entries before the first exit
		// each start their own coroutine.
		if (OnceLife)
		{
			live = false;
		}
		StartCoroutine(EndTrigger());		
	}
	
	IEnumerator StartTrigger()
	{
		yield return new WaitForSeconds(m_fStartDelayTime);
		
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
	}
	
	IEnumerator EndTrigger()
	{
		// The end delay counts from the exit, not from the enter.
		yield return new WaitForSeconds(m_fEndDelayTime);
		
		if (leaveReceivers != null)
		{
			for (int a=0; a<leaveReceivers.Length; a++)
			{
				if (leaveReceivers[a] != null)
				{
					leaveReceivers[a].OnTriggerHitted(gameObject, iLeaveParams[a].v);
				}
			}
		}
	}
}
