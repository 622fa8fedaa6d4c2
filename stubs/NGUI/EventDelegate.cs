// Replaces NGUI's EventDelegate: a callback held as a delegate or as a target and method name called by reflection.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[System.Serializable]
	public class Parameter
	{
		public Object obj;
		public string field;
		[SerializeField]
		object mValue;

		public Parameter()
		{
		}

		public Parameter(Object obj, string field)
		{
			this.obj = obj;
			this.field = field;
		}

		/// <summary>
		/// The value set, or the object itself, or the value its field or property holds at the time
		/// of the call.
		/// </summary>
		public object value
		{
			get
			{
				if (mValue != null)
				{
					return mValue;
				}
				if (obj == null || string.IsNullOrEmpty(@field))
				{
					return obj;
				}
				FieldInfo f = obj.GetType().GetField(@field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				return f != null ? f.GetValue(obj) : obj.GetType().GetProperty(@field).GetValue(obj);
			}
			set
			{
				mValue = value;
			}
		}
	}

	[SerializeField]
	MonoBehaviour mTarget;
	[SerializeField]
	string mMethodName;
	Callback mCachedCallback;
	public Parameter[] parameters;
	public bool oneShot = false;

	public EventDelegate(Callback call)
	{
		mCachedCallback = call;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	public bool Execute()
	{
		if (mCachedCallback != null)
		{
			mCachedCallback();
			return true;
		}
		if (mTarget == null || string.IsNullOrEmpty(mMethodName))
		{
			return false;
		}
		MethodInfo method = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public) ?? mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic);
		if (method == null)
		{
			Debug.LogError(mTarget.GetType() + " has no method " + mMethodName);
			return false;
		}
		ParameterInfo[] infos = method.GetParameters();
		object[] args = new object[infos.Length];
		for (int i = 0; i < infos.Length; i++)
		{
			if (parameters != null && i < parameters.Length)
			{
				args[i] = parameters[i].value;
			}
			else if (infos[i].HasDefaultValue)
			{
				args[i] = infos[i].DefaultValue;
			}
			else if (infos[i].ParameterType.IsValueType)
			{
				args[i] = System.Activator.CreateInstance(infos[i].ParameterType);
			}
		}
		method.Invoke(mTarget, args);
		return true;
	}

	public override bool Equals(object obj)
	{
		EventDelegate other = obj as EventDelegate;
		if (other == null)
		{
			return false;
		}
		if (mCachedCallback != null)
		{
			return mCachedCallback == other.mCachedCallback;
		}
		return other.mCachedCallback == null && mTarget == other.mTarget && mMethodName == other.mMethodName;
	}

	public override int GetHashCode()
	{
		return (mCachedCallback != null) ? mCachedCallback.GetHashCode() : (mMethodName ?? "").GetHashCode();
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
		{
			return;
		}
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del == null)
			{
				i++;
				continue;
			}
			del.Execute();
			if (i >= list.Count || list[i] != del)
			{
				continue;
			}
			if (del.oneShot)
			{
				list.RemoveAt(i);
				continue;
			}
			i++;
		}
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		return Add(list, callback, false);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null)
		{
			return null;
		}
		EventDelegate ed = new EventDelegate(callback);
		int i = list.IndexOf(ed);
		if (i >= 0)
		{
			return list[i];
		}
		ed.oneShot = oneShot;
		list.Add(ed);
		return ed;
	}
}
