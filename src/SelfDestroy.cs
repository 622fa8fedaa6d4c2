/*
 * Destroys its own GameObject after timer seconds when DestroyObject is called.
 */
using UnityEngine;

public class SelfDestroy : MonoBehaviour {
    public float timer;

    public void DestroyObject( )
    {
        DestroyObject(gameObject, timer);
    }
}
