/*
 * Links a level trigger to a buff slot: when an actor enters, it asks the server to grant the buff
 * for this slot, and Refresh keeps a visual effect matching the slot's current buff. Effect
 * prefabs load asynchronously, so a counter tags each load to discard outdated callbacks.
 */
using UnityEngine;

public class sdLevelAddBuff_DeadOrAlive : sdPhysicsTrigger 
{
	public int buffid = 0;
	public int uid = 0;
	public GameObject effect = null;
	int unique_index = 0;

	public sdLevelAddBuff_DeadOrAlive()
	{
	}
	
	protected override void WhenEnterTrigger( GameObject obj, int[] param )
	{
		if (buffid == 0)
			return;
		
		sdGameActor player = obj.GetComponent<sdGameActor>();
		
		if (player == null)
			return;

		// The request carries only the actor's DBID and this trigger's uid; buffid is only the
		// gate above and is not sent.
		CliProto.CS_EAT_BUFF_REQ req = new CliProto.CS_EAT_BUFF_REQ();
		req.m_RoleDBID = player.DBID;
		req.m_ID = uid;
		SDNetGlobal.SendMessage(req);
		if (OnceLife)
		{
			live = false;
		}
	}

	protected override void WhenLeaveTrigger( GameObject obj, int[] param )
	{
		
	}
	
	public void Refresh(int[] buffs)
	{
		int newBuff = buffs[uid];

		this.Refresh(newBuff);
	}

	public void Refresh(int newBuff)
	{
		// Skips reloading only when the same buff already has an effect; a same-id call with no
		// effect yet starts a fresh load.
		if (buffid == newBuff && effect != null)
			return;

		if (buffid != 0)
		{
			if (effect != null)
			{
				Destroy(effect);
				effect = null;
			}
			buffid = 0;
		}
		
		
		buffid = newBuff;
		
		if (buffid != 0)
		{
			sdHashtable hashtable = sdConfDataMgr.Instance().m_Buff;
			SBuffProperty buff = hashtable[buffid] as SBuffProperty;
			string effectName = buff.Effect;
			
			if (effectName == null) 
			{
				effectName = "Effect/MainChar/$Buff/Fx_hudun_001.prefab";
			}
	
			ResLoadParams param = new ResLoadParams();
			// Bumping the counter before each load makes every earlier pending load stale, since
			// OnLoadEffect accepts only the newest index.
			unique_index++;
			param.userdata0 = unique_index;
			Singleton<sdResourceMgr>.Instance.LoadResource(effectName,OnLoadEffect, param);
		}
	}  

	void OnLoadEffect(ResLoadParams param, Object obj)
	{	
        if (this == null)
            return;
        if (this.gameObject == null)
            return;
		if (buffid == 0)
			return;
		
		int index = (int)param.userdata0;
		if (index != unique_index)
			return;
		
		effect = Instantiate(obj, transform.position, transform.rotation) as GameObject;
		effect.name = uid.ToString();
	}
}
