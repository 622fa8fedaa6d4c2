/*
 * When hit, this trigger waits a start delay, forwards to its enter receivers, and then in
 * GANG_DEAD mode drains the HP of every enemy monster returned by a search from the main
 * character. After an end delay it runs the leave path, which forwards to the leave receivers.
 * GANG_BUFF does nothing beyond forwarding to receivers, and m_iBuffID is not read here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class eyeGangTrigger : sdBaseTrigger
{
	//======================================
	// Member Variable Definition
	//======================================
	public enum GANG_TYPE
	{
		GANG_DEAD,
		GANG_BUFF
	}
	public GANG_TYPE m_Type;
	
	public int m_iBuffID;
	
	public float m_fStartDelayTime;				// 활성화 딜레이 시간
	public float m_fEndDelayTime;					// 비활성화 딜레이 시간
	
	//======================================
	// Monobehavior Implementation Codes
	//======================================
	public override void OnTriggerHitted(GameObject obj, int[] param)
	{
		base.OnTriggerHitted(obj, param);
		if (!live) return;

		// Incoming params are discarded; a zeroed array is passed on instead.
		WhenEnterTrigger(obj, new int[] {0, 0, 0, 0});
	}

	//======================================
	// Member Function Definition
	//======================================	
	protected override void WhenEnterTrigger(GameObject obj, int[] param)
	{
		// Clearing live here means later hits during the delays are ignored when OnceLife is set.
		if (OnceLife)
		{
			live = false;
		}
		Debug.Log("GangTrigger - name : " + this.gameObject.name + "\tType : " + m_Type );
		StartCoroutine(StartTrigger());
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
			
		sdMainChar kMainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
		// The search starts from the main character's position, and the result may be null, which
		// the GANG_DEAD case checks before looping.
		List< sdActorInterface > lstActor = sdGameLevel.instance.actorMgr.FindActor(kMainChar, HeaderProto.ESkillObjType.SKILL_OBJ_ENEMY, kMainChar.transform.position, Vector3.zero, 1, 0, 10000.0f, true);
		
		switch( m_Type )
		{
		case GANG_TYPE.GANG_DEAD :
			if( lstActor != null )
			{
				for( int i = 0; i < lstActor.Count; ++i)
				{
					sdActorInterface Actor = lstActor[i];
					if( Actor.actorType == ActorType.AT_Monster )
					{
						if( sdActorManager.IsActorEnemy( kMainChar, Actor ) )
						{
							// The cast requires every AT_Monster actor that passes the enemy check
							// to be an sdGameMonster instance.
							sdGameMonster monster = (sdGameMonster)Actor;
							// NotifyKilled is cleared before the HP drain, so any callback it held
							// is detached from the monster first.
							monster.NotifyKilled = null;
							int iCurHP = Actor.Property.HP;
							// Adding the negative of the current HP brings it to zero; for
							// example, 350 HP receives AddHP(-350).
							Actor.AddHP(-iCurHP);
						}
					}
				}
			}
			break;
		case GANG_TYPE.GANG_BUFF :
			break;
		}		
		
		// The end delay starts only after the kills are applied.
		StartCoroutine(EndTrigger());
	}

	IEnumerator EndTrigger()
	{
		yield return new WaitForSeconds(m_fEndDelayTime);
		WhenLeaveTrigger(gameObject, new int[] {0, 0, 0, 0});
	}
	
	protected override void WhenLeaveTrigger(GameObject obj, int[] param)
	{
		base.WhenLeaveTrigger( obj, param );
		if( leaveReceivers != null )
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
}
