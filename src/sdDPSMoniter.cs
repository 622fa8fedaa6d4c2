/*
 * Once per second of unscaled time, gathers damage dealt, healing done, damage received and
 * healing received for the party. The main character sits in slot 0, retainers in the slots after
 * it, and the friend pet in slot 4. Each value is sent with its category total to the matching
 * sdDPSBar row. Totals always sum all five slots, and empty slots count as zero.
 */
using UnityEngine;

public class sdDPSMoniter : MonoBehaviour 
{
	public sdDPSBar[] DamageArray;
	public sdDPSBar[] HealthArray;	
	public sdDPSBar[] ReceiveDamageArray;
	public sdDPSBar[] ReceiveHealthArray;
	float fTime;
	// Use this for initialization
	void Start () 
	{
	}
	
	void UpdateDamage()
	{
		// Slots 1 to 3 hold retainers in list order. A fourth retainer would share slot 4 with the
		// pet, and a fifth would run past the array.
		int[] damageArray = new int[5];
		int[] validdamageArray = new int[5];
		
		int[] healthArray = new int[5];
		int[] validhealthArray = new int[5];
		
		int[] receiveDamageArray = new int[5];
		int[] receiveHealthArray = new int[5];
		
		//Damage
		damageArray[0] = Singleton<sdGlobalDatabase>.Instance.mainChar.castDamage;
		// The valid value is the cast amount minus its recorded excess. The front bar shows it
		// against the full amount on the back bar.
		validdamageArray[0] = Singleton<sdGlobalDatabase>.Instance.mainChar.castDamage - Singleton<sdGlobalDatabase>.Instance.mainChar.castDamageExcess;
		
		healthArray[0] = Singleton<sdGlobalDatabase>.Instance.mainChar.castHealth;
		validhealthArray[0] = Singleton<sdGlobalDatabase>.Instance.mainChar.castHealth - Singleton<sdGlobalDatabase>.Instance.mainChar.castHealthExcess; 
		
		receiveDamageArray[0] = Singleton<sdGlobalDatabase>.Instance.mainChar.receiveDamage;
		receiveHealthArray[0] = Singleton<sdGlobalDatabase>.Instance.mainChar.receiveHealth;
		
		for(int i=0;i < Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer.Count; i++)
		{
			sdGameActor actor = Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer[i];
			damageArray[i+1] = actor.castDamage;
			validdamageArray[i+1] = actor.castDamage - actor.castDamageExcess;
			
			healthArray[i+1] = actor.castHealth;
			validhealthArray[i+1] = actor.castHealth - actor.castHealthExcess;
			
			receiveDamageArray[i+1] = actor.receiveDamage;
			receiveHealthArray[i+1] = actor.receiveHealth;
		}
		
		if(null != sdGameLevel.instance.tuiTuLogic)
		{
			sdGameActor actor = sdGameLevel.instance.tuiTuLogic.FriendPet;
			if(null != actor)
			{
				damageArray[4] = actor.castDamage;
				validdamageArray[4] = actor.castDamage - actor.castDamageExcess;
				
				healthArray[4] = actor.castHealth;
				validhealthArray[4] = actor.castHealth - actor.castHealthExcess;
				
				receiveDamageArray[4] = actor.receiveDamage;
				receiveHealthArray[4] = actor.receiveHealth;
			}
		}
		
		int totaldamage = damageArray[0]+damageArray[1]+damageArray[2]+damageArray[3]+damageArray[4];
		int totalhealth = healthArray[0]+healthArray[1]+healthArray[2]+healthArray[3]+healthArray[4];
		
		int totalReceiveDamage = receiveDamageArray[0]+receiveDamageArray[1]+receiveDamageArray[2]+receiveDamageArray[3]+receiveDamageArray[4];
		int totalReceiveHealth = receiveHealthArray[0]+receiveHealthArray[1]+receiveHealthArray[2]+receiveHealthArray[3]+receiveHealthArray[4];
		
		// A zero total becomes 1, so the division in Set yields a fill of 0 instead of NaN.
		if(0 == totaldamage)totaldamage = 1;
		if(0 == totalhealth)totalhealth = 1;
		
		if(0 == totalReceiveDamage)totalReceiveDamage = 1;
		if(0 == totalReceiveHealth)totalReceiveHealth = 1;
		
		
		// Bar index i shows slot i, so each bar array may hold at most five entries.
		for(int i=0; i < DamageArray.Length; i++)
		{
			DamageArray[i].Set(validdamageArray[i],damageArray[i],totaldamage);	
		}
		
		for(int i=0;i < HealthArray.Length; i++)
		{
			HealthArray[i].Set(validhealthArray[i],healthArray[i],totalhealth);
		}
		
		for(int i=0;i < ReceiveDamageArray.Length; i++)
		{
			// Received amounts have no valid part, so the same value is passed twice and both bars
			// fill equally.
			ReceiveDamageArray[i].Set(receiveDamageArray[i],receiveDamageArray[i],totalReceiveDamage);
		}
		
		for(int i=0;i < ReceiveHealthArray.Length; i++)
		{
			ReceiveHealthArray[i].Set(receiveHealthArray[i],receiveHealthArray[i],totalReceiveHealth);
		}
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		// Unscaled time keeps the refresh running when timeScale is 0. Subtracting 1 keeps the
		// remainder, so 1.02 leaves 0.02.
		fTime += Time.unscaledDeltaTime;
		if(fTime > 1.0f)
		{
			fTime-= 1.0f;
		}
		else
		{
			return;
		}
		
		UpdateDamage();
	}
}
