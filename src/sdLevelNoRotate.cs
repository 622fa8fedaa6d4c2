/*
 * Holds this object at a fixed world rotation built from the three angles in lockRotate, and
 * reapplies it in LateUpdate after other scripts have run each frame.
 */
using UnityEngine;

public class sdLevelNoRotate : MonoBehaviour {
    public Vector3 lockRotate;
    private Vector3 vLast;
    private Quaternion q;

    public sdLevelNoRotate() {
    }

    void Awake() {
        Refresh();
    }

    void LateUpdate() {
        if (vLast != lockRotate) {
            Refresh();
        }

        if (transform.rotation != q) {
            transform.rotation = q;
        }
    }

    void Refresh() {
        vLast = lockRotate;
        // The rotation is rebuilt only when lockRotate changes. It is composed as x times y times
        // z, which differs from Quaternion.Euler's order for the same angles.
        q = Quaternion.AngleAxis(vLast.x, Vector3.right) * Quaternion.AngleAxis(vLast.y, Vector3.up) * Quaternion.AngleAxis(vLast.z, Vector3.forward);
    }
}
