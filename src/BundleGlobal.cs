using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The bundle side of the client: its version, its local folder, the bundles kept across levels
/// and the level being loaded.
/// </summary>
public class BundleGlobal : MonoBehaviour
{
	public float OrginTimeScale = 1.0f;

	float m_LevelProgress = 0f;

	static Dictionary<string, string> m_AppVersion = null;
	static Hashtable m_DontUnload = new Hashtable();

	public static string LocalPath
	{
		get { return Application.persistentDataPath + "/"; }
	}

	/// <summary>
	/// The key and value rows of Resources/AppVersion.
	/// </summary>
	public static Dictionary<string, string> AppVersion()
	{
		if (m_AppVersion == null)
		{
			TextAsset text = Resources.Load("AppVersion", typeof(TextAsset)) as TextAsset;
			sdCSVFile csv = new sdCSVFile();
			csv.Load(text.text);
			m_AppVersion = new Dictionary<string, string>();
			for (int i = 0; i < csv.Count; ++i)
			{
				sdHashtable row = csv.ValueByIndex(i) as sdHashtable;
				m_AppVersion[row.key] = row.ValueByIndex(1) as string;
			}
		}
		return m_AppVersion;
	}

	public static void SetBundleDontUnload(string bundle)
	{
		m_DontUnload[bundle] = true;
	}

	/// <summary>
	/// The level's scene comes with the client, so its bundle is loaded as soon as asked.
	/// </summary>
	public void StartLoadBundleLevel(string bundlePath, string levelName)
	{
		Debug.Log("BundleGlobal: level " + levelName + " (" + bundlePath + ")");
		m_LevelProgress = 1f;
		Application.LoadLevel(levelName);
	}

	public float GetLevelProgress()
	{
		return m_LevelProgress;
	}

	public void ClearProgress()
	{
		m_LevelProgress = 0f;
	}

	public class BundleItemInfo
	{
		public bool isGlobal;
	}

	public class LoadedBundle
	{
		public AssetBundle bundle;
		public BundleItemInfo itemInfo = new BundleItemInfo();
		public bool dontUnload;
	}

	/// <summary>
	/// The bundles loaded from the bundle folder; null, as every level comes with the client.
	/// </summary>
	public static LoadedBundle[] bundles = null;
}
