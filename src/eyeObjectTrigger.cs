/*
 * When hit, this trigger waits a start delay, forwards to its enter receivers, and then activates,
 * deactivates or destroys m_ActiveObj according to m_OperationType; OPERATION_COPY does nothing.
 * After an end delay, the leave path forwards to the leave receivers. OnClick applies the same
 * operation at once, with no delays, receivers or live check.
 */
using UnityEngine;
using System.Collections;

public class eyeObjectTrigger : sdBaseTrigger
{
	//======================================
	// Member Variable Definition
	//======================================
	public enum OPERATION_TYPE
	{
		OPERATION_ACTIVE,
		OPERATION_DEACTIVE,
		OPERATION_DESTORY,
		OPERATION_COPY
	};
	public GameObject		m_ActiveObj;
	
	public float m_fStartDelayTime;				// 활성화 딜레이 시간
	public float m_fEndDelayTime;					// 비활성화 딜레이 시간
	public OPERATION_TYPE	m_OperationType;

	//======================================
	// Monobehavior Implementation Codes
	//======================================
	public override void OnTriggerHitted(GameObject obj, int[] param)
	{
		// Both checks come before the base call, so a dead trigger or a missing target skips base
		// OnTriggerHitted entirely.
		if (!live) return;

		if (null == m_ActiveObj) return;
		base.OnTriggerHitted(obj, param);

		WhenEnterTrigger(obj, new int[] {0, 0, 0, 0});
	}
	
	//======================================
	// Member Function Definition
	//======================================	
	protected override void WhenEnterTrigger(GameObject obj, int[] param)
	{
		// The base enter logic runs before OnceLife clears live.
		base.WhenEnterTrigger( obj, param );
		
		if (OnceLife)
		{
			live = false;
		}
		StartCoroutine(StartTrigger());
	}	
	
	protected override void WhenLeaveTrigger(GameObject obj, int[] param)
	{
		base.WhenLeaveTrigger( obj, param );
		if( leaveReceivers == null )
			return;
		for (int a=0; a<leaveReceivers.Length; a++)
		{
			if (leaveReceivers[a] != null)
			{
				leaveReceivers[a].OnTriggerHitted(gameObject, iLeaveParams[a].v);
			}
		}		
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
		
		// 발동 시킬 Object 처리
		switch(m_OperationType)
		{
		case OPERATION_TYPE.OPERATION_ACTIVE :
			m_ActiveObj.SetActive(true);
			break;
		case OPERATION_TYPE.OPERATION_DEACTIVE :
			m_ActiveObj.SetActive(false);
			break;
		case OPERATION_TYPE.OPERATION_DESTORY :
			// After this, m_ActiveObj compares equal to null under Unity's equality, so later hits
			// and clicks return at their null checks.
			DestroyImmediate(m_ActiveObj);
			break;
		case OPERATION_TYPE.OPERATION_COPY :
			break;
		}
		
		// The end delay counts from the moment the operation is applied.
		StartCoroutine(EndTrigger());
	}
	
	IEnumerator EndTrigger()
	{
		yield return new WaitForSeconds(m_fEndDelayTime);
		WhenLeaveTrigger(gameObject, new int[] {0, 0, 0, 0});
	}	
	
	/// <summary>
	/// OnClick ignores live and OnceLife, so it can apply the operation any number of times.
	/// </summary>
	public void OnClick()
	{
		if (null == m_ActiveObj) return;
		// 발동 시킬 Object 처리
		switch(m_OperationType)
		{
		case OPERATION_TYPE.OPERATION_ACTIVE :
			m_ActiveObj.SetActive(true);
			break;
		case OPERATION_TYPE.OPERATION_DEACTIVE :
			m_ActiveObj.SetActive(false);
			break;
		case OPERATION_TYPE.OPERATION_DESTORY :
			DestroyImmediate(m_ActiveObj);
			break;
		case OPERATION_TYPE.OPERATION_COPY :
			break;
		}
	}
}
