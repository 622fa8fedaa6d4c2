// Stands in for the Unity engine: Instantiate's copy of an object tree and its serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	static class Clone
	{
		static readonly object Skip = new object();

		internal static Object Copy(Object original)
		{
			GameObject go = original as GameObject;
			Component component = original as Component;
			if (go == null && component == null)
			{
				return original.CopyObject();
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			PlayerLoop.BeginDefer();
			try
			{
				GameObject root = go ?? component.gameObject;
				GameObject copy = CopyTree(root, map);
				copy.name = root.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map)
				{
					if (pair.Key is Component && !(pair.Key is Transform))
					{
						CopyFields(pair.Key, pair.Value, map);
					}
				}
				return map[original];
			}
			finally
			{
				PlayerLoop.EndDefer();
			}
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.m_activeSelf = source.m_activeSelf;
			copy.layer = source.layer;
			copy.tag = source.tag;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Transform child in source.transform.m_children)
			{
				GameObject c = CopyTree(child.gameObject, map);
				c.transform.m_parent = copy.transform;
				copy.transform.m_children.Add(c.transform);
			}
			foreach (Component c in source.m_components)
			{
				if (!(c is Transform))
				{
					Behaviour b = c as Behaviour;
					Component added = copy.AddComponent(c.GetType());
					if (b != null)
					{
						((Behaviour)added).m_enabled = b.m_enabled;
					}
					map[c] = added;
				}
			}
			return copy;
		}

		static void CopyFields(object source, object target, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
					{
						continue;
					}
					object value = CopyValue(f.GetValue(source), map);
					if (value != Skip)
					{
						f.SetValue(target, value);
					}
				}
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null)
			{
				return null;
			}
			Object o = value as Object;
			if (o != null)
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			// Copying goes by the runtime type of the value, not the field's declared type, so a
			// public object or interface field holding a serializable value is deep-copied here,
			// while Unity's serializer leaves such fields out.
			Type type = value.GetType();
			if (type.IsValueType || value is string)
			{
				return value;
			}
			if (type.IsArray)
			{
				Array source = (Array)value;
				Array copy = Array.CreateInstance(type.GetElementType(), source.Length);
				for (int i = 0; i < source.Length; i++)
				{
					object v = CopyValue(source.GetValue(i), map);
					copy.SetValue(v == Skip ? null : v, i);
				}
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					object v = CopyValue(item, map);
					copy.Add(v == Skip ? null : v);
				}
				return copy;
			}
			if (type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type))
			{
				object copy = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null ? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
				CopyFields(value, copy, map);
				return copy;
			}
			return Skip;
		}
	}
}
