using UnityEngine;

public class PlayOnceShotSound : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Both clips play through Singleton&lt;sdUICharacter&gt;.Instance with identical arguments;
	/// only the path differs.
	/// </summary>
	public void PlayCount() {
		Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound/countdown_count.wav", 1f, 1);
	}

	public void PlayStart() {
		Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound/countdown_start.wav", 1f, 1);
	}
}
