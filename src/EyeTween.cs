/*
 * Replays an NGUI height tween and position tween in either direction from two debug buttons.
 * Start records each tween's configured from and to values. "tween forward1" restores them and
 * plays from the start, while "tween forward2" swaps them, so the same PlayForward runs the
 * animation backwards and the recorded values stay unchanged.
 */
using UnityEngine;

public class EyeTween : MonoBehaviour {

	public TweenHeight tweenHeight;
	int tweenHeightFrom;
	int tweenHeightTo;


	public TweenPosition tweenPosition;
	Vector3 tweenPositionFrom = Vector3.zero;
	Vector3 tweenPositionTo = Vector3.zero;

	// Use this for initialization
	void Start () {
		if(tweenHeight!=null){
			tweenHeightFrom = tweenHeight.from;
			tweenHeightTo = tweenHeight.to;
		}


		if(tweenPosition!=null){
			tweenPositionFrom = tweenPosition.from;
			tweenPositionTo = tweenPosition.to;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){
		if(GUI.Button(new Rect(0,0,100,50), "tween forward1")){
			tweenHeight.from = tweenHeightFrom;
			tweenHeight.to = tweenHeightTo;
			// Clearing onFinished removes every registered callback, so nothing fires when the
			// replay ends.
			tweenHeight.onFinished.Clear();
			tweenHeight.ResetToBeginning();
			tweenHeight.PlayForward();

			
			tweenPosition.from = tweenPositionFrom;
			tweenPosition.to = tweenPositionTo;
			tweenPosition.onFinished.Clear();
			tweenPosition.ResetToBeginning();
			tweenPosition.PlayForward();
		}
		else if(GUI.Button(new Rect(0,50,100,50), "tween forward2")){
			tweenHeight.from = tweenHeightTo;
			tweenHeight.to = tweenHeightFrom;
			tweenHeight.onFinished.Clear();
			tweenHeight.ResetToBeginning();
			tweenHeight.PlayForward();
			
			
			tweenPosition.from = tweenPositionTo;
			tweenPosition.to = tweenPositionFrom;
			tweenPosition.onFinished.Clear();
			tweenPosition.ResetToBeginning();
			tweenPosition.PlayForward();
		}
	}
}
