// Stands in for the Unity engine: Resources and TextAsset, read from the output's Resources/ folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class Resources
	{
		static Dictionary<string, List<string>> s_files;
		static Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

		internal static string Root
		{
			get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
		}

		static string FindFile(string path, bool view)
		{
			lock (s_loaded)
			{
				if (s_files == null)
				{
					s_files = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
					if (Directory.Exists(Root))
					{
						foreach (string file in Directory.GetFiles(Root, "*", SearchOption.AllDirectories))
						{
							string name = Path.GetRelativePath(Root, file).Replace('\\', '/');
							string key = name.Substring(0, name.Length - Path.GetExtension(name).Length);
							if (!s_files.ContainsKey(key))
							{
								s_files[key] = new List<string>();
							}
							s_files[key].Add(file);
						}
					}
				}
				List<string> files;
				if (!s_files.TryGetValue(path, out files))
				{
					return null;
				}
				foreach (string file in files)
				{
					if (file.EndsWith(".prefab") == view)
					{
						return file;
					}
				}
				return files[0];
			}
		}

		static bool IsView(string file, Type type)
		{
			return file != null && file.EndsWith(".prefab") && (type == null || type == typeof(Object) || type == typeof(GameObject));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			path = path.Replace('\\', '/');
			string file = FindFile(path, systemTypeInstance != typeof(TextAsset));
			string key = (file ?? path) + "|" + (IsView(file, systemTypeInstance) ? string.Empty : systemTypeInstance == null ? "null" : systemTypeInstance.FullName);
			Object asset;
			lock (s_loaded)
			{
				if (s_loaded.TryGetValue(key, out asset) && asset)
				{
					return asset;
				}
			}
			asset = Read(path, file, systemTypeInstance);
			lock (s_loaded)
			{
				s_loaded[key] = asset;
			}
			return asset;
		}

		static Object Read(string path, string file, Type type)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (IsView(file, type))
			{
				return ViewReader.Read(file);
			}
			if (file != null && file.EndsWith(".prefab") && typeof(Component).IsAssignableFrom(type))
			{
				return ((GameObject)Load(path, typeof(GameObject))).GetComponent(type) ?? Blank(name, type);
			}
			if (file != null && !file.EndsWith(".prefab") && (type == null || type.IsAssignableFrom(typeof(TextAsset))))
			{
				TextAsset asset = new TextAsset(File.ReadAllBytes(file));
				asset.name = name;
				return asset;
			}
			if (type == null || type == typeof(Object) || type == typeof(GameObject) || type == typeof(TextAsset))
			{
				return null;
			}
			// A type that is not found gives a new blank object of that type named after the last
			// path part, unlike Unity, which returns null.
			return Blank(name, type);
		}

		static Object Blank(string name, Type type)
		{
			if (typeof(Component).IsAssignableFrom(type))
			{
				PlayerLoop.s_buildingAssets++;
				try
				{
					return new GameObject(name, type).GetComponent(type);
				}
				finally
				{
					PlayerLoop.s_buildingAssets--;
				}
			}
			Object o = (Object)Activator.CreateInstance(type, true);
			o.name = name;
			return o;
		}

		public static Object Load(string path)
		{
			return Load(path, null);
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		public static Object LoadAssetAtPath(string assetPath, Type type)
		{
			return null;
		}

		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in PlayerLoop.s_objects)
			{
				if (type.IsInstanceOfType(go))
				{
					found.Add(go);
				}
				foreach (Component c in go.m_components)
				{
					if (type.IsInstanceOfType(c))
					{
						found.Add(c);
					}
				}
			}
			lock (s_loaded)
			{
				foreach (Object o in s_loaded.Values)
				{
					if (o && type.IsInstanceOfType(o) && !found.Contains(o))
					{
						found.Add(o);
					}
				}
			}
			return found.ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			// Reports done at once and unloads nothing, so every asset cached by Load stays alive,
			// unlike Unity.
			AsyncOperation op = new AsyncOperation();
			op.isDone = true;
			return op;
		}
	}

	public class TextAsset : Object
	{
		byte[] m_bytes;

		internal TextAsset(byte[] bytes)
		{
			m_bytes = bytes;
		}

		public TextAsset()
		{
			m_bytes = new byte[0];
		}

		public byte[] bytes { get { return m_bytes; } }

		public string text
		{
			get { return Encoding.UTF8.GetString(m_bytes).TrimStart('\uFEFF'); }
		}
	}
}
