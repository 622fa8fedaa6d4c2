using UnityEngine;

public class jiesuanButton : MonoBehaviour {
	private float lifetime = 0.0f;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		lifetime += Time.deltaTime;

		// lifetime is never reset, so once 30 seconds have passed OnClick runs on every frame.
		if(lifetime >= 30.0f){
			OnClick();
		}

	}

	private void OnClick(){
	}
}
