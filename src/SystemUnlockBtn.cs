/*
 * Registers the button with the sdSystemMgr singleton on Awake and removes it on destroy; each
 * enable asks the manager to check the lock under the object's name, discarding the returned
 * system ID.
 */
using UnityEngine;

public class SystemUnlockBtn : MonoBehaviour
{

    void Awake()
    {
        if (Singleton<sdSystemMgr>.Instance != null)
        {
            Singleton<sdSystemMgr>.Instance.Register(this);
        }
        
    }
    void OnDestroy()
    {
        if (Singleton<sdSystemMgr>.Instance != null)
        {
            Singleton<sdSystemMgr>.Instance.Romve(this);
        }
    }

    void OnEnable()
    {
        //这个Button应该一直都是开启的
        int systemID = 0;
        Singleton<sdSystemMgr>.Instance.CheckSystemLock_Single(this.gameObject.name, null, ref systemID);
    }
}
