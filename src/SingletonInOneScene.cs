/*
 * Gives lazy, scene-local access to one T. The first Instance read reuses any T already in the
 * scene, or else creates a new GameObject named after the loaded level and T. The lock makes reads
 * and clears of the cached field happen one at a time. Each closed T has its own static fields.
 */
using UnityEngine;

public class SingletonInOneScene<T> : MonoBehaviour where T : MonoBehaviour{
    private static T _instance;
    private static object _lock = new object();
 
    public static T Instance
    {
        get
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = (T)FindObjectOfType(typeof(T));
                    if (_instance == null)
                    {
                        GameObject go = new GameObject();
                        _instance = go.AddComponent<T>();
                         go.name= Application.loadedLevelName + "(singletonTemp) "+   typeof(T).ToString();
                    }
                }
                return _instance;
            }
        }
    }
    /// <summary>
    /// Whichever component runs this destroys the cached instance's GameObject and clears the
    /// field, so the next Instance read searches for or creates a fresh one.
    /// </summary>
    void OnDestroy() {
        lock (_lock)
        {
            if(_instance != null) {
                Destroy(_instance.gameObject);
                _instance = null;
            }
        }
    }
}
