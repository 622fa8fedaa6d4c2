/*
 * Ends an object after Life seconds, or earlier once the tracked actor's HP drops to zero, running
 * the onFinish delegates first.
 */
using UnityEngine;
using System.Collections.Generic;

public class sdAutoDestory : MonoBehaviour {
	// Life 가 지난후 현재 게임오브젝트를 파괴한다.
	public	float 	Life = 3.0f;
	public float current = 0.0f;
	public sdGameActor actor;
	public List<EventDelegate> onFinish = new List<EventDelegate>();
	public string effectName = string.Empty;
	
	// Update is called once per frame
	void Update () {
		current += Time.deltaTime;
		if (current > Life) {
			Callback();
			End();
		} else if (actor != null && actor.GetCurrentHP() <= 0) {
			Callback ();
			End();
		}			
	}

	void Callback() {
		EventDelegate.Execute(onFinish);
	}
	
	void End() {
		// With an effect name set, the object is reset and returned to the effect pool instead of
		// destroyed, so it starts fresh when reused.
		if (effectName != null && effectName.Length > 0) {
			current = 0.0f;
			onFinish.Clear ();
			actor = null;
			Singleton<EffectPool>.Instance.UnloadResource (effectName, gameObject);	
		} else {
			Destroy(gameObject);
		}
	}

}
