// Stands in for the Unity engine: GameObject (components, active state, search, messages).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_persistent;
		internal bool m_asset;
		Transform m_transform;

		public int layer;

		public string tag = "Untagged";

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			m_asset = PlayerLoop.s_buildingAssets > 0;
			m_transform = (Transform)AddComponent(typeof(Transform));
			if (!m_asset)
			{
				PlayerLoop.s_objects.Add(this);
			}
			foreach (Type type in components)
			{
				AddComponent(type);
			}
		}

		public GameObject(string name) : this(name, new Type[0])
		{
		}

		public GameObject() : this("New Game Object", new Type[0])
		{
		}

		public Transform transform { get { return m_transform; } }

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public bool activeSelf { get { return m_activeSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!m_activeSelf || m_asset || m_destroyed)
				{
					return false;
				}
				Transform parent = m_transform.parent;
				return parent == null || parent.gameObject.activeInHierarchy;
			}
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf == value)
			{
				return;
			}
			bool was = activeInHierarchy;
			m_activeSelf = value;
			PlayerLoop.ActiveChanged(this, was);
		}

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(r.m_type) == null)
				{
					AddComponent(r.m_type);
				}
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_gameObject = this;
			m_components.Add(c);
			PlayerLoop.ComponentAdded(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
			{
				if (type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_components)
			{
				if (c.GetType().Name == type)
				{
					return c;
				}
			}
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_components)
			{
				if (c is T)
				{
					return (T)(object)c;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in m_components)
			{
				if (c is T)
				{
					found.Add((T)(object)c);
				}
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] found = GetComponentsInChildren<T>(false);
			return found.Length > 0 ? found[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			if (includeInactive || (m_asset ? m_activeSelf : activeInHierarchy))
			{
				Collect(found, includeInactive);
			}
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> found = new List<Component>();
			foreach (Component c in GetComponentsInChildren<Component>(includeInactive))
			{
				if (type.IsInstanceOfType(c))
				{
					found.Add(c);
				}
			}
			return found.ToArray();
		}

		void Collect<T>(List<T> found, bool includeInactive)
		{
			foreach (Component c in m_components)
			{
				if (c is T)
				{
					found.Add((T)(object)c);
				}
			}
			foreach (Transform child in m_transform.m_children)
			{
				if (includeInactive || child.gameObject.m_activeSelf)
				{
					child.gameObject.Collect(found, includeInactive);
				}
			}
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = m_transform; t != null; t = t.parent)
			{
				if (t.gameObject.activeInHierarchy || m_asset)
				{
					T c = t.gameObject.GetComponent<T>();
					if (c != null)
					{
						return c;
					}
				}
			}
			return default(T);
		}

		public static GameObject Find(string name)
		{
			bool fromRoot = name.StartsWith("/");
			string[] parts = name.TrimStart('/').Split(new char[] { '/' }, 2);
			foreach (GameObject go in PlayerLoop.s_objects.ToArray())
			{
				if (go.m_destroyed || go.name != parts[0] || (fromRoot && go.transform.parent != null) || !go.activeInHierarchy)
				{
					continue;
				}
				if (parts.Length == 1)
				{
					return go;
				}
				Transform t = go.transform.Find(parts[1]);
				if (t != null && t.gameObject.activeInHierarchy)
				{
					return t.gameObject;
				}
			}
			return null;
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
			{
				foreach (Component c in m_components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.m_destroyed)
					{
						received |= mb.CallMessage(methodName, value);
					}
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			// options is never read here, so nothing is logged when no behaviour receives the
			// message; Unity logs an error for RequireReceiver in that case.
			foreach (MonoBehaviour mb in GetComponentsInChildren<MonoBehaviour>(false))
			{
				if (!mb.m_destroyed && mb.gameObject.activeInHierarchy)
				{
					mb.CallMessage(methodName, parameter);
				}
			}
		}

		public void BroadcastMessage(string methodName, object parameter)
		{
			BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName)
		{
			BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}
	}
}
