// Stands in for the Unity engine: AssetBundle, a folder of the output's Resources/ read like Resources.Load.
using System;
using System.IO;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		string m_root;

		public static AssetBundle CreateFromFile(string path)
		{
			string root = path.Replace('\\', '/');
			string resources = Resources.Root.Replace('\\', '/') + "/";
			if (root.StartsWith(resources))
			{
				root = root.Substring(resources.Length);
			}
			while (Path.HasExtension(root))
			{
				root = root.Substring(0, root.Length - Path.GetExtension(root).Length);
			}
			AssetBundle bundle = new AssetBundle();
			bundle.m_root = root;
			bundle.name = root;
			return bundle;
		}

		public Object mainAsset
		{
			get { return Resources.Load(m_root); }
		}

		public Object Load(string name, Type type)
		{
			return Resources.Load(m_root + "/" + name, type) ?? Resources.Load(name, type);
		}

		public Object Load(string name)
		{
			return Load(name, null);
		}

		/// <summary>
		/// The flag is ignored and only the bundle object is destroyed; Unity, given true, also
		/// destroys the assets loaded from it.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects)
		{
			Destroy(this);
		}
	}
}
