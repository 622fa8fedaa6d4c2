/*
 * Spawns a visual effect prefab when the trigger fires, then notifies the enter receivers. In
 * actor mode the main character gets the prefab loaded through sdResourceMgr and parented to it,
 * and other actors get a hit effect lasting 3 seconds. In UI mode the prefab is instantiated under
 * the NGUI camera, optionally parented to it. The load callbacks OnLoad_Effect and
 * OnLoad_Effect_UI finish placing the instance. Leaving only forwards to the leave receivers.
 */
using UnityEngine;

public class eyeEffectTrigger : sdPhysicsTrigger
{
	public enum EFFECT_TYPE
	{
		EFFECT_ACTOR,
		EFFECT_UI,
	}

	public EFFECT_TYPE m_EffectType;

	public sdGameActor m_Actor;

	public string m_strEffectPath = "Effect/MainChar/$Warrior/Fx_Warrior_Begin_Show_001.prefab";
	public Vector3 m_Rotate = Vector3.zero;
	public bool m_isParentUIRoot = true; 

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
		base.WhenEnterTrigger(obj,param);

		// The trigger is disabled before the effect is spawned, so a one-shot trigger stays spent
		// even when an early return below skips the receivers.
		if (OnceLife)
			live 	= false;

		switch( m_EffectType )
		{
		case EFFECT_TYPE.EFFECT_ACTOR:
			if (mainChar)
			{
				m_Actor = Singleton<sdGlobalDatabase>.Instance.mainChar;
			}

			if (null == m_Actor)
				m_Actor = obj.GetComponent<sdGameActor>();

			if (mainChar)
			{
                // The main character travels to OnLoad_Effect inside the load params, because the
                // callback has no other reference to it.
                ResLoadParams loadparam = new ResLoadParams();
				loadparam.mainChar = m_Actor as sdMainChar;
				
				Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(  m_strEffectPath, new ResLoadDelegate(OnLoad_Effect), loadparam );
			}
			else
			{
				sdGameActor actor = m_Actor;
				// Without an actor this returns here and skips the enter receivers.
				if(actor == null)
					return;

				sdActorInterface.AddHitEffect(m_strEffectPath, actor.transform, 3f, Vector3.zero, true, 0);
			}
			
			break;
		case EFFECT_TYPE.EFFECT_UI:
			{
				GameObject uiroot = GameObject.Find("NGUIRoot/UICamera");
				// Without the UI camera object this returns, so no effect is loaded and the enter
				// receivers are not fired.
				if(uiroot == null)
					return;

				ResLoadParams loadparam = new ResLoadParams();
				
				Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(  m_strEffectPath, new ResLoadDelegate(OnLoad_Effect_UI), loadparam );
			}
			break;
		default:
			break;
		}
		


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
		base.WhenLeaveTrigger(obj,param);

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

	/// <summary>
	/// Attaches the loaded effect at the character's origin with its rotation and unit scale. A
	/// null load result is ignored.
	/// </summary>
	void OnLoad_Effect(ResLoadParams param, Object obj)
	{
		if (obj == null)
		{
			return;
		}
		
		GameObject effect = Instantiate(obj) as GameObject;

		effect.transform.parent 		= param.mainChar.transform;
		effect.transform.rotation 		= param.mainChar.transform.rotation;
		effect.transform.localPosition	= Vector3.zero;
		effect.transform.localScale		= Vector3.one;
		
		effect.SetActive(true);	
	}

	void OnLoad_Effect_UI(ResLoadParams param, Object obj)
	{
		if (obj == null)
		{
			return;
		}
		
		GameObject effect = Instantiate(obj) as GameObject;

		// Only the instance cloned from this particular prefab resets the fever point total and
		// puts the character UI into fight mode.
		if (effect.name == "Fx_ui_dungeon_startcount_03_02_prefab(Clone)")
		{
			EyeGlobal.sumFeverTimePoint = 0;
			Singleton<sdUICharacter>.Instance.IsFight = true;
		}

		if (m_isParentUIRoot) {
			// When parenting is off, the effect stays at the scene root, and the local position
			// and scale below are then world values.
			effect.transform.parent = GameObject.Find("NGUIRoot/UICamera").transform;
		}
		effect.transform.rotation 		= Quaternion.Euler(m_Rotate);
		effect.transform.localPosition	= Vector3.zero;
		effect.transform.localScale		= Vector3.one;

		effect.SetActive(true);	
	}

}
