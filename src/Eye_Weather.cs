/*
 * Keeps this object at a fixed offset v3 from the object named "@MainCamera", updated every frame.
 */
using UnityEngine;

public class Eye_Weather : MonoBehaviour {

	private Transform camPos;

    public Vector3 v3;

    void Start() {
        // GameObject.Find only finds active objects, so the camera must exist and be active when
        // Start runs.
        camPos = GameObject.Find("@MainCamera").GetComponent<Transform>();
    }
	
	void Update () {

        this.transform.position = new Vector3(camPos.position.x + v3.x, camPos.position.y + v3.y, camPos.position.z + v3.z);
	}
}
