using UnityEngine;

public class systemlock : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    // Locks are refreshed once on first start. Re-enabling does not refresh them.
	    Singleton<sdSystemMgr>.Instance.CheckSystemLock();
	}
	
    void OnEnable()
    {
    }
}
