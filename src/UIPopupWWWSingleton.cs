/*
 * Supplies one shared component of type T, reusing one found in the scene or creating a GameObject
 * that survives scene loads. The fields are static in a generic class, so each T has its own
 * instance, lock and flags.
 */
using UnityEngine;

/*
Singleton as monobehaviour
*/

public class UIPopupWWWSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;
	private static object _lock = new object();
	private static bool applicationIsQuitting = false;
	private static bool ClearMode = false;
	
	public static T Instance 
	{
		get {
			// After an unplanned destroy, Instance stays null for the rest of the run, so callers
			// must handle null.
			if (applicationIsQuitting) {
				return null;
			}
			
			lock(_lock) {
				if (_instance == null) {
					_instance = (T)FindObjectOfType(typeof(T));
					
					if (_instance == null) {
						GameObject singleton = new GameObject();
						_instance = singleton.AddComponent<T>();
						singleton.name = "(singleton) "+ typeof(T).ToString();
						
						DontDestroyOnLoad(singleton);
					}
				}
				
				return _instance;
			}
		}
	}

    // Make sure the instance isn't referenced anymore when the user quit, just in case.
    public void OnDestroy()
    {
        // Only DestorySingleton sets ClearMode, so its destroy does not mark quitting; the flag
        // then resets.
        if (!ClearMode)
        {
            applicationIsQuitting = true;
        }

        ClearMode = false;
    }

    public static void DestorySingleton()
    {
        lock (_lock)
        {
            if (_instance != null)
            {
                ClearMode = true;

                Destroy(_instance.gameObject);
                _instance = null;
            }
        }
    }
}
