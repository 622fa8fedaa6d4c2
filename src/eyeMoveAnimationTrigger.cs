/*
 * Moves an actor from where it stands to m_trsDest over m_fMoveTime while a named animation plays.
 * On entry it picks the actor, blocks skills and movement, turns off auto fight and monster AI,
 * computes a per-second velocity and copies the destination's rotation. Coroutines then chain:
 * start delay and enter receivers, animation start, per-frame movement, snap to the destination,
 * end delay, and finally the leave path, which lifts the blocks and forwards to the leave
 * receivers. m_bMoving keeps a physical exit from ending the move early.
 */
using UnityEngine;
using System.Collections;

public class eyeMoveAnimationTrigger : sdPhysicsTrigger
{
	//======================================
	// Member Variable Definition
	//======================================
	public	sdGameActor	m_Actor;
	public string 		m_strAnimation	= "walk01";
	public Transform	m_trsDest;
	public float		m_fStartTime;						// 시작 딜레이 시간
	public float		m_fMoveTime;						// 이동 시간
	public float		m_fEndTime;							// 끝 딜레이 시간
	private float		m_fTime;							// 이동 중 시간
	private Vector3		m_vSpeed;							// 이동 스피드
	private bool		m_bMoving;							// 이동 중 여부
	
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
		// While a move runs, exits are ignored, so the states added on entry are removed only by
		// the chained EndTrigger.
		if (!live || m_bMoving) return;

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
		// When the mainChar flag is set, the main character replaces even an actor assigned in the
		// inspector.
		if( this.mainChar )
		{
			m_Actor = Singleton<sdGlobalDatabase>.Instance.mainChar;
		}
		
		// m_Actor keeps its value across later entries, so the entering object is used only when
		// no actor was set before.
		if( null == m_Actor )
		{ 
			m_Actor = obj.GetComponent<sdGameActor>();
		}

		if( null == m_Actor )
		{
			return;
		}
		
		// A missing clip returns before OnceLife is applied, so the trigger stays live.
		AnimationState AniState = m_Actor.AnimController[m_strAnimation];
		if( null == AniState )
		{
			return;
		}
			
		if (OnceLife)
		{
			live = false;
		}

		// Script로 무브 시키기 때문에 반드시 Loop이 아니면 애니메이션이 끊겨서 보여질 수 있다.
		m_Actor.AddDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_LIMIT_SKILL); 	// 스킬 사용
		m_Actor.AddDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_STAY); 			// Move
		m_Actor.AutoFightSystem.Enable = false;
		sdGameMonster monster = m_Actor.GetComponent<sdGameMonster>();
		if( null != monster )
		{
			monster.useAI = false;
		}

		// Move Speed를 구한다
		m_vSpeed = (m_trsDest.position - m_Actor.transform.position) / m_fMoveTime;
		
		// Dest를 바라본다.
		m_Actor.transform.rotation = m_trsDest.transform.rotation;		
		
		// Move Speed를 구하고 Goal로 이동을 처리한다.
		m_bMoving = true;
		StartCoroutine(StartTrigger());
	}

	protected override void WhenLeaveTrigger(GameObject obj, int[] param)
	{
		base.WhenLeaveTrigger(obj, param);
		
		// This undoes each block added on entry. It also runs on a plain exit while no move is in
		// progress.
		m_Actor.RemoveDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_LIMIT_SKILL); 	// 스킬 사용
		m_Actor.RemoveDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_STAY); 			// Move
		m_Actor.AutoFightSystem.Enable = true;
		
		sdGameMonster monster = m_Actor.GetComponent<sdGameMonster>();
		if( null != monster )
		{
			monster.useAI = true;
		}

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

		// Receivers get the moving actor's object rather than the trigger's.
		for (int a=0; a<enterReceivers.Length; a++)
		{
			if (enterReceivers[a] != null)
			{
				enterReceivers[a].OnTriggerHitted(m_Actor.gameObject, iEnterParams[a].v);
			}
		}
		
		// 애니메이션 실행
		AnimationState AniState = m_Actor.AnimController[m_strAnimation];
		// playAutomatically stays true for the move and is set back to false in EndTrigger.
		m_Actor.AnimController.playAutomatically = true;		
		m_Actor.AnimController.Play(m_strAnimation, PlayMode.StopAll);
		
		StartCoroutine(UpdateTrigger());
	}

	IEnumerator UpdateTrigger()
	{
		m_fTime = 0.0f;
		while( m_fMoveTime > m_fTime)
		{
			m_fTime = m_fTime + Time.deltaTime;
			m_Actor.transform.position = m_Actor.transform.position + m_vSpeed * Time.deltaTime;
		
			// The y of this cross product turns positive once the actor passes the destination
			// along its forward axis. For example, with the destination facing +z at z 10 and the
			// actor at z 10.2, y is 0.2. Pushing m_fTime beyond m_fMoveTime then ends the loop
			// early.
			if( Vector3.Cross(m_trsDest.right, m_trsDest.position - m_Actor.transform.position).y > 0.0f )
			{
				m_fTime = m_fMoveTime + 1.0f;
			}
			// If the clip stops during the scripted move, it is restarted so the walk keeps
			// showing.
			if( false == m_Actor.AnimController.IsPlaying(m_strAnimation) )
			{
				m_Actor.AnimController.Play(m_strAnimation, PlayMode.StopAll);
			}			
			yield return null;
		}
		// Snaps to the exact destination to remove drift from the per-frame steps.
		m_Actor.transform.position = m_trsDest.position;
		
		StartCoroutine(EndTrigger());
	}
	
	IEnumerator EndTrigger()
	{
		yield return new WaitForSeconds(m_fEndTime);

		m_Actor.AnimController.playAutomatically = false;
		// m_bMoving is cleared before the leave path, so exits are handled again afterward.
		m_bMoving = false;
		WhenLeaveTrigger(m_Actor.gameObject, new int[] {0, 0, 0, 0});
	}	
}
