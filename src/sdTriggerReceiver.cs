using UnityEngine;

public class sdTriggerReceiver : MonoBehaviour {
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Base hook that every trigger calls on its receivers. It does nothing unless overridden.
    /// </summary>
    public virtual void OnTriggerHitted(GameObject obj, int[] param) {

    }
}
