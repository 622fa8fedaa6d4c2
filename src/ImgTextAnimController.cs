using UnityEngine;

public class ImgTextAnimController : MonoBehaviour {

    /// <summary>
    /// Deactivates the parent object, so the object must have a parent.
    /// </summary>
    void OnDestroyAnimate()
    {
        transform.parent.gameObject.SetActive(false);
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
