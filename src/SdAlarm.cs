/*
 * Scales an effect object in, holds it, and scales it back out over a countdown, then returns it
 * to the effect pool. Play sets the countdown to FadeIn + Life + FadeOut, and Update counts it
 * down. OnDead restores the default timings and hands the object back, and it also runs early once
 * the tracked actor's HP reaches zero.
 */
using UnityEngine;

public class sdAlarm : MonoBehaviour {
	public	sdGameActor				actor = null;
	public	string orginResName;
	public	float	Life = 1.0f;
	public	float	FadeIn = 0.2f;
	public	float	FadeOut = 0.2f;
	public	float	Current = 1.4f;
	public	Vector3 orginScale = Vector3.one;
	
	void Awake () {	
	}

	public void Play(float flife, float fadein = 0.2f, float fadeout = 0.2f) {
		Life = flife;
		FadeIn = fadein;
		FadeOut = fadeout;
		Current = FadeOut + FadeIn + Life;
	}

	void OnDead() {
		Life = 1.0f;
		FadeIn = 0.2f;
		FadeOut = 0.2f;
		Current = 1.4f;
		actor = null;
		orginScale = Vector3.one;
        Singleton<EffectPool>.Instance.UnloadResource(orginResName, gameObject);
	}
	
	// Update is called once per frame
	void Update () {
        if (actor != null && actor.GetCurrentHP() <= 0) {
            OnDead();
        } else {
	        Current -= Time.deltaTime;
	
	        if (Current < 0.0f) {
		        OnDead();
            }
	        else if (Current < FadeOut) {
	        	// Scale falls linearly to zero over the last FadeOut seconds; e.g. FadeOut 0.2 and
	        	// Current 0.1 give half of orginScale.
	        	float orgia = Current / FadeOut;
	        		gameObject.transform.localScale = orginScale * orgia;
	        }
	        else if (Current > FadeOut + Life) {
	        	// Fraction of FadeIn elapsed; e.g. Life 1, both fades 0.2 and Current 1.3 give
	        	// 0.5, and its square root of about 0.71 makes growth fast at first.
	        	float orgig = 1.0f - ((Current - (FadeOut + Life)) / FadeIn);
	        	
	        	if (orgig > 0.99f)
	        	 	orgig = 1.0f;
	        		
	        	gameObject.transform.localScale = orginScale * Mathf.Pow(orgig, 0.5f);
	        }
	        else {
	        	gameObject.transform.localScale = orginScale;
	        }
        }
	}
}
