/*
 * Makes an actor play a named animation while it is held in place, then releases it. A trigger
 * entry or an upstream OnTriggerHitted goes through WhenEnterTrigger. That method picks the actor,
 * looks up the animation, adds the LIMIT_SKILL and STAY debuff states, and turns off auto-fight
 * and monster AI. It then runs a chain of coroutines: StartTrigger, UpdateTrigger, then
 * EndTrigger. EndTrigger calls WhenLeaveTrigger, which undoes the restrictions and notifies the
 * leave receivers. m_Actor and m_AniState are shared across these steps.
 */
using UnityEngine;
using System.Collections;

public class eyeAnimationTrigger : sdPhysicsTrigger
{
	public string m_strAnimation;
	public float m_fStartDelayTime;
	public float m_fEndDelayTime;

	/// <summary>
	/// Actor the animation is applied to. Once set, it is kept for later activations unless the
	/// base mainChar flag replaces it with the global main character.
	/// </summary>
	public sdGameActor m_Actor;

	/// <summary>
	/// Animation state looked up on each entry. Null means the clip was missing, so nothing is
	/// played and UpdateTrigger does not wait.
	/// </summary>
	private AnimationState m_AniState;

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
	
		WhenEnterTrigger(obj, new int[]{0,0,0,0});
	}
	
	protected override void WhenEnterTrigger(GameObject obj, int[] param)
	{
		if (mainChar)
		{
			m_Actor = Singleton<sdGlobalDatabase>.Instance.mainChar;
		}

		// Falls back to the entering object only when neither the inspector nor the mainChar flag
		// supplied an actor.
		if (null == m_Actor)
			m_Actor = obj.GetComponent<sdGameActor>();
						
		if (null == m_Actor || null == m_Actor.AnimController) 
			Debug.LogError("eyeAnimation WhenEnterTrigger - Actor is null - name : " + gameObject.name);

		m_AniState	= null;

		if (null != m_Actor.AnimController)
			m_AniState = m_Actor.AnimController[m_strAnimation];

		// With a missing clip on the main character, the job's animation file is reloaded.
		// m_AniState stays null for this activation, though, so the clip only becomes available on
		// a later entry.
		if (null == m_AniState)
		{
			Debug.LogWarning("eyeAnimation WhenEnterTrigger - name : " + gameObject.name + "\tActor : " + m_Actor.name + "\tAnimation is missing : " + m_strAnimation);

			if ( m_Actor is sdMainChar )
			{
				sdMainChar mainChar = m_Actor as sdMainChar;

				Debug.Log("Reload player animation : " + m_Actor.name + "\tJob : " + m_Actor.GetJob().ToString() );
				mainChar.LoadAnimationFile( (int)mainChar.GetJob() );
			}
		}

		if (OnceLife)
			live = false;

		// These two states stay on until WhenLeaveTrigger removes them, either after EndTrigger or
		// on a collider exit.
		m_Actor.AddDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_LIMIT_SKILL);
		m_Actor.AddDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_STAY);

		if (m_Actor.AutoFightSystem != null)
			m_Actor.AutoFightSystem.Enable	= false;

		sdGameMonster monster = m_Actor.GetComponent<sdGameMonster>();
		if(monster != null)
			monster.useAI = false;

		StartCoroutine(StartTrigger());
	}
	
	/// <summary>
	/// Waits m_fStartDelayTime seconds, plays the clip exclusively, then fires the enter receivers
	/// with the actor. iEnterParams is indexed in parallel with enterReceivers, so it must be at
	/// least as long.
	/// </summary>
	IEnumerator StartTrigger()
	{
		yield return new WaitForSeconds(m_fStartDelayTime);

		if (null != m_AniState)
			m_Actor.AnimController.Play(m_strAnimation,PlayMode.StopAll);

		if (enterReceivers != null)
		{
			for (int i=0; i<enterReceivers.Length; i++)
			{
				if (enterReceivers[i] != null)
				{
					enterReceivers[i].OnTriggerHitted(m_Actor.gameObject, iEnterParams[i].v);
				}
			}
		}

		StartCoroutine(UpdateTrigger());
	}

	/// <summary>
	/// Polls once per frame until the clip reports it is playing, then hands over to EndTrigger. A
	/// null state skips the wait entirely.
	/// </summary>
	IEnumerator UpdateTrigger()
	{
		while (null != m_AniState)
		{
			if (m_Actor.AnimController.IsPlaying(m_strAnimation))
				break;

			yield return null;
		}

		StartCoroutine(EndTrigger());
		yield break;
	}
	
	IEnumerator EndTrigger()
	{
		yield return new WaitForSeconds(m_fEndDelayTime);

		WhenLeaveTrigger(m_Actor.gameObject, new int[]{0,0,0,0});		
	}
	
	protected override void WhenLeaveTrigger(GameObject obj, int[] param)
	{
		base.WhenLeaveTrigger(obj, param);

		m_Actor.RemoveDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_LIMIT_SKILL);
		m_Actor.RemoveDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_STAY);

		if (m_Actor.AutoFightSystem != null)
			m_Actor.AutoFightSystem.Enable	= true;

		// Unlike the enter step, this looks up the monster on obj rather than m_Actor. AI is
		// restored on whatever object caused the leave.
		sdGameMonster monster = obj.GetComponent<sdGameMonster>();
		if(monster != null)
			monster.useAI = true;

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
