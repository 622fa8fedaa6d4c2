using UnityEngine;

/// <summary>
/// Housing object.
/// </summary>
public class HousingObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
