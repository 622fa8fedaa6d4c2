/*
 * Merges this object's child meshes into static batches once, at Start.
 */
using UnityEngine;

public class StaticBatch : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StaticBatchingUtility.Combine (gameObject); 
	}

	// Update is called once per frame
	void Update () {
	
	}
}
