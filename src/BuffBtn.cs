using UnityEngine;

public class BuffBtn : MonoBehaviour {

    /// <summary>
    /// Public, so Unity serializes it and shows it in the Inspector.
    /// </summary>
    public int m_buffID;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnClick() {
    }
}
