/*
 * Freezes sdTime on start and unfreezes it after a rightward swipe on this object: a release more
 * than 50 pixels right of the press point casts a skill, hides the roll hint and fires onFinish
 * once.
 */
using UnityEngine;
using System.Collections.Generic;

class sdGuideExtra : MonoBehaviour {
	public GameObject arrow;
	public GameObject parentPanel;
	private Vector3 lastPos = Vector3.zero;
	public List<EventDelegate> onFinish = new List<EventDelegate>();
	// Use this for initialization
	void Start () {
		sdTime.timeScale = 0;
	}

	void OnPress(bool flag){
		if(flag) {
			lastPos = UnityEngine.Input.mousePosition;	
		}
		else {
			if(UnityEngine.Input.mousePosition.x - lastPos.x > 50) {
				Singleton<sdGlobalDatabase>.Instance.mainChar.CastSkill(1002);
				Singleton<sdUICharacter>.Instance.HideGuidRoll();
				sdTime.timeScale = 1;
				EventDelegate.Execute(onFinish);
				onFinish.Clear();
			}
		}
	}
}
