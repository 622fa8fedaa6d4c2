/*
 * Replaces itself with an effect loaded by key. On Start it deactivates its own object and
 * requests the resource, and the callback instantiates the effect as a child at local origin with
 * unit scale.
 */
using UnityEngine;

public class sdEffectLoad : MonoBehaviour
{
	public string key = string.Empty;

	void Start()
	{
		if(enabled == false)
		{
			return;
		}
		this.gameObject.SetActive(false);
		ResLoadParams param = new ResLoadParams();
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(key, LoadEffect, param);
	}

	void LoadEffect(ResLoadParams res, Object obj)
	{
		if (obj == null)
		{
			return;
		}
		GameObject prefab = Object.Instantiate(obj) as GameObject;
		prefab.transform.parent = this.transform;
		prefab.transform.localPosition = new Vector3(0, 0, 0);
		prefab.transform.localScale = new Vector3(1, 1, 1);
	}	
}
