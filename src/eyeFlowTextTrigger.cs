/*
 * Types a localized string into a UILabel one character at a time. It can only be started by an
 * upstream OnTriggerHitted, since it has no collider hooks. StartTrigger waits, fires the enter
 * receivers, and starts UpdateTrigger. UpdateTrigger grows the label text until it reaches the
 * full length, and then EndTrigger waits and fires the leave receivers.
 */
using UnityEngine;
using System.Collections;

public class eyeFlowTextTrigger : sdBaseTrigger
{
	public float m_fStartDelayTime;
	public float m_fEndDelayTime;
	public string m_strLocalizeKey;
	public UILabel m_uiLabel;

	public float m_fDelayShowTime = 0.5f;
	private string m_strLocalize;
	private string m_strShow;
	private int m_iCurStr = 0;
	private	int m_iLengthStr = 0;

	/// <summary>
	/// The text and its length are resolved once at Start, so changing m_strLocalizeKey later has
	/// no effect.
	/// </summary>
	protected override void Start()
	{
		m_strLocalize = EyeLocale.GetLocalText( m_strLocalizeKey );
		m_iLengthStr = m_strLocalize.Length;
	}

	public override void OnTriggerHitted(GameObject obj, int[] param)
	{
		base.OnTriggerHitted(obj, param);
		
		if (live == false)
			return;
		
		WhenEnterTrigger(obj, new int[]{0,0,0,0});
	}
	
	protected override void WhenEnterTrigger(GameObject obj, int[] param)
	{
		if (OnceLife)
			live		= false;

		StartCoroutine(StartTrigger());
	}

	IEnumerator StartTrigger()
	{
		yield return new WaitForSeconds(m_fStartDelayTime);

		if (enterReceivers != null)
		{
			for (int i=0; i<enterReceivers.Length; i++)
			{
				if (enterReceivers[i] != null)
				{
					enterReceivers[i].OnTriggerHitted(gameObject, iEnterParams[i].v);
				}
			}
		}

		StartCoroutine(UpdateTrigger());
	}

	IEnumerator UpdateTrigger()
	{
		// For example, with "abc" and a 0.5 second delay, the label shows "a", "ab" and "abc" half
		// a second apart. An empty string skips straight to EndTrigger.
		while( m_iCurStr != m_iLengthStr )
		{
			m_strShow = m_strLocalize.Substring(0, m_iCurStr + 1);
			++m_iCurStr;
			m_uiLabel.text = m_strShow;
			yield return new WaitForSeconds(m_fDelayShowTime);
		}
		StartCoroutine(EndTrigger());
		yield break;
	}
	
	IEnumerator EndTrigger()
	{
		yield return new WaitForSeconds(m_fEndDelayTime);

		WhenLeaveTrigger(gameObject, new int[]{0,0,0,0});
	}
	
	protected override void WhenLeaveTrigger(GameObject obj, int[] param)
	{
		base.WhenLeaveTrigger(obj, param);

		if (leaveReceivers != null)
		{
			for (int i=0; i<leaveReceivers.Length; i++)
			{
				if (leaveReceivers[i] != null)
				{
					leaveReceivers[i].OnTriggerHitted(obj, iLeaveParams[i].v);
				}
			}
		}
	}
}
