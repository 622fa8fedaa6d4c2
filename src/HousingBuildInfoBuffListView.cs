using UnityEngine;

public class HousingBuildInfoBuffListView : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// The index is not read, so calling this has no effect.
	/// </summary>
	public void SetView(int _index)
	{
	}
}
