using UnityEngine;

/// <summary>
/// Child renderers stay hidden until the timer crosses delayStart, then show and animate for Life
/// seconds.
/// </summary>
public class MonsterSkillAutoPlay : MonoBehaviour {

	public float Life = 1.0f;
	public float delayStart;
	public float current;

	public bool bStart = false;

	void Awake() {

	}

	// Use this for initialization
	void Start () {
		Renderer[] renderers = GetComponentsInChildren<Renderer>();
		foreach(Renderer child in renderers) {
			child.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {

 		float prev = current;
		current += Time.deltaTime;

		// Fires once when delayStart lies in (prev, current]; with delayStart 0.5, frames at 0.48
		// then 0.51 trigger it.
		if(delayStart >= prev && delayStart < current) {
			OnStart();
		}

		if(delayStart + Life >= prev && delayStart + Life < current) {
			OnStop();
		}
	}

	public void OnStart()
	{
		if(bStart)
			return;
		bStart = true;
		Renderer[] renderers = GetComponentsInChildren<Renderer>();
		foreach(Renderer child in renderers) {
			child.enabled = true;
		}
		this.animation.Play();

		// The timer is set to delayStart here, so OnStop fires when it crosses delayStart + Life, Life seconds later.
		current = delayStart;

		Debug.Log(name + "Start");

	}
	public void OnStop()
	{
		if(!bStart)
			return;
		bStart = false;
		
		this.animation.Stop();
		Renderer[] renderers = GetComponentsInChildren<Renderer>();
		foreach(Renderer child in renderers) {
			child.enabled = false;
		}

		Debug.Log(name + "Stop");

	}

	public void ReStart() {
		OnStop();
		// Just below zero, so a delayStart of 0 still triggers on the next frame.
		current = -0.001f;
	}
}
