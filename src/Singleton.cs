using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T m_Instance;

	/// <summary>
	/// The one T of the scene, or, if there is none, a new one on its own GameObject that is kept
	/// across scene loads.
	/// </summary>
	public static T Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = (T)Object.FindObjectOfType(typeof(T));
				if (m_Instance == null)
				{
					GameObject obj = new GameObject(typeof(T).Name);
					Object.DontDestroyOnLoad(obj);
					m_Instance = obj.AddComponent<T>();
				}
			}
			return m_Instance;
		}
	}
}
