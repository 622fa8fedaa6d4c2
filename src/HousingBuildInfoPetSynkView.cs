using UnityEngine;

public class HousingBuildInfoPetSynkView : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Takes no input, so calling this has no effect.
	/// </summary>
	public void SetView()
	{
	}
}
