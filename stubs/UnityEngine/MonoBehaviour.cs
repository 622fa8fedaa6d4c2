// Stands in for the Unity engine: MonoBehaviour (messages found by name, coroutines, Invoke).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		static Dictionary<Type, Dictionary<string, MethodInfo[]>> s_methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		internal bool m_awoken;
		internal bool m_started;
		internal bool m_onEnabled;
		internal List<Coroutine> m_coroutines = new List<Coroutine>();

		public static void print(object message)
		{
			Debug.Log(message);
		}

		internal void Activate()
		{
			if (m_destroyed || !m_gameObject.activeInHierarchy)
			{
				return;
			}
			if (!m_awoken)
			{
				if (PlayerLoop.s_deferred > 0)
				{
					return;
				}
				m_awoken = true;
				CallMessage("Awake", null);
			}
			if (m_enabled && !m_onEnabled && !m_destroyed && m_gameObject.activeInHierarchy)
			{
				m_onEnabled = true;
				CallMessage("OnEnable", null);
			}
		}

		internal void Deactivate()
		{
			if (m_onEnabled)
			{
				m_onEnabled = false;
				CallMessage("OnDisable", null);
			}
			StopAllCoroutines();
		}

		internal override void EnabledChanged()
		{
			if (!m_awoken || m_destroyed || !m_gameObject.activeInHierarchy)
			{
				return;
			}
			if (m_enabled && !m_onEnabled)
			{
				m_onEnabled = true;
				CallMessage("OnEnable", null);
			}
			else if (!m_enabled && m_onEnabled)
			{
				m_onEnabled = false;
				CallMessage("OnDisable", null);
			}
		}

		static MethodInfo[] FindMethods(Type type, string name)
		{
			lock (s_methods)
			{
				Dictionary<string, MethodInfo[]> byName;
				if (!s_methods.TryGetValue(type, out byName))
				{
					byName = new Dictionary<string, MethodInfo[]>();
					s_methods[type] = byName;
				}
				MethodInfo[] found;
				if (!byName.TryGetValue(name, out found))
				{
					List<MethodInfo> list = new List<MethodInfo>();
					for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					{
						foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
							{
								list.Add(m);
							}
						}
					}
					found = list.ToArray();
					byName[name] = found;
				}
				return found;
			}
		}

		internal bool CallMessage(string methodName, object value)
		{
			MethodInfo method = null;
			foreach (MethodInfo m in FindMethods(GetType(), methodName))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (value == null ? ps.Length == 0 : ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(value))
				{
					method = m;
					break;
				}
				if (method == null && (ps.Length == 0 || value == null && !ps[0].ParameterType.IsValueType))
				{
					method = m;
				}
			}
			if (method == null)
			{
				return false;
			}
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
			try
			{
				IEnumerator routine = method.Invoke(this, args) as IEnumerator;
				if (routine != null)
				{
					StartCoroutine(routine, methodName);
				}
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			return true;
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return StartCoroutine(routine, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			foreach (MethodInfo m in FindMethods(GetType(), methodName))
			{
				if (typeof(IEnumerator).IsAssignableFrom(m.ReturnType) && m.GetParameters().Length == (value == null ? 0 : 1))
				{
					try
					{
						return StartCoroutine((IEnumerator)m.Invoke(this, value == null ? null : new object[] { value }), methodName);
					}
					catch (TargetInvocationException e)
					{
						Debug.LogException(e.InnerException);
						return null;
					}
				}
			}
			Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			if (routine == null)
			{
				return null;
			}
			if (!m_gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine, methodName);
			m_coroutines.Add(c);
			PlayerLoop.s_coroutines.Add(c);
			c.Step();
			return c;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in m_coroutines.ToArray())
			{
				if (c.m_methodName == methodName)
				{
					c.Stop();
				}
			}
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in m_coroutines.ToArray())
			{
				if (c.m_routine == routine)
				{
					c.Stop();
				}
			}
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null && routine.m_owner == this)
			{
				routine.Stop();
			}
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in m_coroutines.ToArray())
			{
				c.Stop();
			}
		}

		public void Invoke(string methodName, float time)
		{
			PlayerLoop.s_invokes.Add(new PlayerLoop.Invocation(this, methodName, Time.time + time, -1f));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.s_invokes.Add(new PlayerLoop.Invocation(this, methodName, Time.time + time, repeatRate));
		}

		public void CancelInvoke(string methodName)
		{
			PlayerLoop.s_invokes.RemoveAll(i => i.m_target == this && (methodName == null || i.m_method == methodName));
		}

		public void CancelInvoke()
		{
			CancelInvoke(null);
		}

		public bool IsInvoking(string methodName)
		{
			return PlayerLoop.s_invokes.Exists(i => i.m_target == this && (methodName == null || i.m_method == methodName));
		}

		public bool IsInvoking()
		{
			return IsInvoking(null);
		}
	}
}
