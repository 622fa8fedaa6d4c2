using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Loads the game's resources by their bundle path ("UI/UIPrefab/$Home/x.prefab") from Resources
/// and hands each to its delegate: LoadResourceImmediately at once, LoadResource and the preloads
/// on the next frame, the fast ones ahead of the others.
/// </summary>
public class sdResourceMgr : MonoBehaviour
{
	class LoadRequest
	{
		public string name;
		public ResLoadDelegate cb;
		public ResLoadParams param;
		public Type type;
		public int priority;
	}

	List<LoadRequest> m_Requests = new List<LoadRequest>();
	Hashtable m_DontUnload = new Hashtable();
	uint m_ReqIndex = 0;

	static string ResourcePath(string name)
	{
		int slash = name.LastIndexOf('/');
		int dot = name.LastIndexOf('.');
		if (dot > slash)
			name = name.Substring(0, dot);
		return name;
	}

	public UnityEngine.Object Load(string name)
	{
		return Load(name, null);
	}

	UnityEngine.Object Load(string name, Type type)
	{
		UnityEngine.Object obj = m_DontUnload[name] as UnityEngine.Object;
		if (obj != null)
			return obj;
		if (type == null)
			obj = Resources.Load(ResourcePath(name));
		else
			obj = Resources.Load(ResourcePath(name), type);
		if (obj == null)
			Debug.LogWarning("sdResourceMgr: no resource " + name);
		return obj;
	}

	public void LoadResource(string name, ResLoadDelegate cb, ResLoadParams param)
	{
		LoadResource(name, cb, param, null, 0);
	}

	public void LoadResource(string name, ResLoadDelegate cb, ResLoadParams param, Type type)
	{
		LoadResource(name, cb, param, type, 0);
	}

	/// <summary>
	/// Priority 1 puts the request ahead of the ones of priority 0.
	/// </summary>
	public void LoadResource(string name, ResLoadDelegate cb, ResLoadParams param, Type type, int priority)
	{
		LoadRequest req = new LoadRequest();
		req.name = name;
		req.cb = cb;
		req.param = Prepare(name, param);
		req.type = type;
		req.priority = priority;
		int i = m_Requests.Count;
		while (i > 0 && m_Requests[i - 1].priority < priority)
			--i;
		m_Requests.Insert(i, req);
	}

	/// <summary>
	/// Waits a frame, then puts an instance of the resource in param.result.
	/// </summary>
	public IEnumerator LoadResource(string name, ResLoadParams param)
	{
		yield return null;
		Prepare(name, param);
		UnityEngine.Object obj = Load(name, typeof(GameObject));
		if (obj != null)
			param.result = UnityEngine.Object.Instantiate(obj) as GameObject;
	}

	public void LoadResourceFast(string name, ResLoadDelegate cb, ResLoadParams param)
	{
		LoadResource(name, cb, param, null, 1);
	}

	public void LoadResourceImmediately(string name, ResLoadDelegate cb, ResLoadParams param)
	{
		LoadResourceImmediately(name, cb, param, null);
	}

	public void LoadResourceImmediately(string name, ResLoadDelegate cb, ResLoadParams param, Type type)
	{
		param = Prepare(name, param);
		cb(param, Load(name, type));
	}

	/// <summary>
	/// Loads the resource on the next frame and keeps it, so later loads of it need no lookup.
	/// </summary>
	public void PreLoadResourceDontUnload(string name, Type type)
	{
		LoadResource(name, KeepLoaded, null, type, 0);
	}

	public void PreLoadResourceDontUnloadFast(string name, Type type)
	{
		LoadResource(name, KeepLoaded, null, type, 1);
	}

	void KeepLoaded(ResLoadParams param, UnityEngine.Object obj)
	{
		if (obj != null)
			m_DontUnload[param._name] = obj;
	}

	ResLoadParams Prepare(string name, ResLoadParams param)
	{
		if (param == null)
			param = new ResLoadParams();
		param._name = name;
		param._reqIndex = m_ReqIndex++;
		return param;
	}

	/// <summary>
	/// Serves the requests made before this frame; those their delegates make wait for the next.
	/// </summary>
	void Update()
	{
		if (m_Requests.Count == 0)
			return;
		List<LoadRequest> requests = m_Requests;
		m_Requests = new List<LoadRequest>();
		for (int i = 0; i < requests.Count; ++i)
		{
			LoadRequest req = requests[i];
			req.cb(req.param, Load(req.name, req.type));
		}
	}
}
