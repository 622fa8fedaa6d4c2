// Stands in for the Unity engine: the player's frame loop, the scene's objects and level loading.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal class Invocation
		{
			internal MonoBehaviour m_target;
			internal string m_method;
			internal float m_time;
			internal float m_repeat;

			internal Invocation(MonoBehaviour target, string method, float time, float repeat)
			{
				m_target = target;
				m_method = method;
				m_time = time;
				m_repeat = repeat;
			}
		}

		public static Func<string, int> sceneLoader;
		public static bool quitRequested;

		internal static List<GameObject> s_objects = new List<GameObject>();
		internal static List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> s_coroutines = new List<Coroutine>();
		internal static List<Invocation> s_invokes = new List<Invocation>();
		internal static int s_buildingAssets;
		internal static int s_deferred;
		static List<MonoBehaviour> s_pendingAwake = new List<MonoBehaviour>();
		static List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();
		static string s_pendingLevel;
		static float s_fixedTime;
		static AsyncOperation s_pendingLoad;

		/// <summary>
		/// A finger drawn across the screen: pressed at from for a frame, lifted at to the next.
		/// </summary>
		public static void Swipe(Vector3 from, Vector3 to, float deltaTime)
		{
			Input.Press(from, true);
			Frame(deltaTime);
			Input.Press(to, false);
			Frame(deltaTime);
		}

		public static void Frame(float deltaTime)
		{
			Time.Advance(deltaTime);
			foreach (MonoBehaviour mb in s_behaviours.ToArray())
			{
				if (!mb.m_started && mb.m_awoken && !mb.m_destroyed && mb.isActiveAndEnabled)
				{
					mb.m_started = true;
					mb.CallMessage("Start", null);
				}
			}
			// Every fixed step that fits into the elapsed time runs, with no cap; Unity limits how
			// many steps it catches up in one frame through Time.maximumDeltaTime.
			while (s_fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				s_fixedTime += Time.fixedDeltaTime;
				Send("FixedUpdate", null);
				TriggerContacts.Step();
			}
			Send("Update", null);
			foreach (Invocation i in s_invokes.ToArray())
			{
				if (i.m_target.m_destroyed)
				{
					s_invokes.Remove(i);
				}
				else if (Time.time >= i.m_time && s_invokes.Contains(i))
				{
					if (i.m_repeat < 0f)
					{
						s_invokes.Remove(i);
					}
					else
					{
						i.m_time = Math.Max(i.m_time + i.m_repeat, Time.time + 0.001f);
					}
					// A method that CallMessage cannot find is skipped silently; Unity logs an
					// error that the invoked method couldn't be called.
					i.m_target.CallMessage(i.m_method, null);
				}
			}
			RunCoroutines(false);
			Send("LateUpdate", null);
			// OnGUI is sent once per frame here; Unity calls it several times a frame, once for
			// each GUI event such as layout and repaint.
			Send("OnGUI", null);
			RunCoroutines(true);
			foreach (KeyValuePair<Object, float> d in s_destroyQueue.ToArray())
			{
				if (d.Value <= Time.time)
				{
					s_destroyQueue.Remove(d);
					DestroyNow(d.Key);
				}
			}
			if (s_pendingLevel != null)
			{
				string level = s_pendingLevel;
				s_pendingLevel = null;
				LoadLevel(level);
				if (s_pendingLoad != null)
				{
					s_pendingLoad.isDone = true;
					s_pendingLoad = null;
				}
			}
			s_behaviours.RemoveAll(mb => mb.m_destroyed);
			s_coroutines.RemoveAll(c => c.m_done);
		}

		public static void ApplicationPause(bool paused)
		{
			Send("OnApplicationPause", paused);
		}

		static void Send(string message, object value)
		{
			foreach (MonoBehaviour mb in s_behaviours.ToArray())
			{
				if (mb.m_started && !mb.m_destroyed && mb.isActiveAndEnabled)
				{
					mb.CallMessage(message, value);
				}
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in s_coroutines.ToArray())
			{
				if (c.Ready(endOfFrame))
				{
					c.Step();
				}
			}
		}

		public static void LoadLevel(string name)
		{
			foreach (GameObject go in s_objects.ToArray())
			{
				if (!go.m_destroyed && !go.m_persistent && go.transform.parent == null)
				{
					DestroyNow(go);
				}
			}
			Application.s_loadedLevelName = name;
			int level = -1;
			BeginDefer();
			try
			{
				if (sceneLoader != null)
				{
					level = sceneLoader(name);
				}
			}
			finally
			{
				EndDefer();
			}
			foreach (MonoBehaviour mb in s_behaviours.ToArray())
			{
				if (!mb.m_destroyed && mb.isActiveAndEnabled)
				{
					mb.CallMessage("OnLevelWasLoaded", level);
				}
			}
		}

		internal static AsyncOperation RequestLevel(string name)
		{
			s_pendingLevel = name;
			s_pendingLoad = new AsyncOperation();
			return s_pendingLoad;
		}

		internal static void BeginDefer()
		{
			s_deferred++;
		}

		internal static void EndDefer()
		{
			if (--s_deferred > 0)
			{
				return;
			}
			MonoBehaviour[] pending = s_pendingAwake.ToArray();
			s_pendingAwake.Clear();
			foreach (MonoBehaviour mb in pending)
			{
				mb.Activate();
			}
		}

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || c.m_gameObject.m_asset)
			{
				return;
			}
			s_behaviours.Add(mb);
			if (s_deferred > 0)
			{
				s_pendingAwake.Add(mb);
			}
			else
			{
				mb.Activate();
			}
		}

		internal static void ActiveChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (was != now)
			{
				Walk(go, now);
			}
		}

		static void Walk(GameObject go, bool activate)
		{
			foreach (Component c in go.m_components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null)
				{
					continue;
				}
				if (activate)
				{
					mb.Activate();
				}
				else
				{
					mb.Deactivate();
				}
			}
			foreach (Transform child in go.transform.m_children.ToArray())
			{
				if (child.gameObject.m_activeSelf)
				{
					Walk(child.gameObject, activate);
				}
			}
		}

		internal static void QueueDestroy(Object obj, float t)
		{
			s_destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_destroyed)
			{
				return;
			}
			GameObject go = obj as GameObject;
			Component component = obj as Component;
			if (go != null)
			{
				if (go.activeInHierarchy)
				{
					Walk(go, false);
				}
				DestroyTree(go);
				Transform parent = go.transform.parent;
				if (parent != null)
				{
					parent.m_children.Remove(go.transform);
					go.transform.m_parent = null;
				}
			}
			else if (component is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted.");
			}
			else if (component != null)
			{
				RemoveComponent(component);
			}
			else
			{
				obj.m_destroyed = true;
			}
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transform.m_children.ToArray())
			{
				DestroyTree(child.gameObject);
			}
			foreach (Component c in go.m_components.ToArray())
			{
				RemoveComponent(c);
			}
			go.m_destroyed = true;
			s_objects.Remove(go);
		}

		static void RemoveComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				mb.Deactivate();
				if (mb.m_awoken)
				{
					mb.CallMessage("OnDestroy", null);
				}
				mb.CancelInvoke();
			}
			c.m_destroyed = true;
			c.m_gameObject.m_components.Remove(c);
		}
	}
}
