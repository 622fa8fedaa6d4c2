using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps effects handed back after use, by resource name. A load takes a kept one when there is
/// one and hands it over as it is, with the request index 0xFFFFFFFF; otherwise the template is
/// loaded and the caller instantiates it.
/// </summary>
public class EffectPool : MonoBehaviour
{
	Dictionary<string, List<GameObject>> m_Pool = new Dictionary<string, List<GameObject>>();

	public void LoadResource(string name, ResLoadDelegate cb, ResLoadParams param)
	{
		List<GameObject> kept;
		if (m_Pool.TryGetValue(name, out kept))
		{
			while (kept.Count > 0)
			{
				GameObject obj = kept[kept.Count - 1];
				kept.RemoveAt(kept.Count - 1);
				if (obj == null)
				{
					continue;
				}
				param._name = name;
				param._reqIndex = 0xFFFFFFFF;
				obj.SetActive(true);
				cb(param, obj);
				return;
			}
		}
		Singleton<sdResourceMgr>.Instance.LoadResource(name, cb, param);
	}

	public void UnloadResource(string name, GameObject obj)
	{
		if (obj == null)
		{
			return;
		}
		obj.SetActive(false);
		obj.transform.parent = null;
		List<GameObject> kept;
		if (!m_Pool.TryGetValue(name, out kept))
		{
			kept = new List<GameObject>();
			m_Pool[name] = kept;
		}
		kept.Add(obj);
	}
}
