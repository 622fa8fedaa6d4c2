/*
 * Creates and removes 3D guild billboards under the level's banner root. createBanner loads the
 * billboard prefab synchronously and passes the guild id, name and position through the load
 * params. LoadWnd then instantiates the prefab, parents it under the root, fills it from those
 * params and records it in list_banner. deleteBanner and deleteAllBanner destroy only the
 * billboards found in that list.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildBannerMgr : MonoBehaviour {

	List<GuildBillBoard> list_banner = new List<GuildBillBoard>();
	
	private void LoadWnd(ResLoadParams param, Object obj)
	{
		if(obj == null) return;
		// Only loads tagged "Banner_Prefab" are handled; createBanner sets that tag.
		if(param.info == "Banner_Prefab")
		{			
			GameObject _go = Instantiate(obj) as GameObject;
			if(_go == null)
			{
				Debug.Log ("Banner gameobject is null!");
				return;
			}
			// Scale and position are reset after parenting so the prefab starts at the root's
			// origin before setGuildBannerInfo places it.
			_go.transform.parent = sdGameLevel.instance.guildbanner_root.transform;
			_go.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			_go.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
			
			GuildBillBoard _bb = _go.GetComponent<GuildBillBoard>();
			if(_bb == null)
			{
				Debug.Log ("GuildBillBoard component is null!");
			}
			_bb.setGuildBannerInfo((ulong)param.userdata0, (string)param.userdata1, (Vector3)param.userdata2);
			
			if(list_banner == null)
			{
				list_banner = new List<GuildBillBoard>();
			}
			list_banner.Add(_bb);
		}		
	}
	
	public void createBanner(ulong _dbid, string _name, Vector3 _pos)
	{
		ResLoadParams _param = new ResLoadParams();
        _param.info = "Banner_Prefab";
        _param.userdata0 = _dbid;
        _param.userdata1 = _name;
		_param.userdata2 = _pos;
        Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/$Guild/Guild_BillBoard_3D.prefab", LoadWnd, _param, typeof(GameObject));
	}
		
	public void deleteBanner(ulong _dbid)
	{
		foreach(GuildBillBoard banner in list_banner)
		{
			if (banner.GuildDBID == _dbid)
			{
				GameObject pGo = banner.gameObject;
	            if(pGo != null)
	            {
					GameObject.DestroyImmediate(pGo);
	            }
				// Removing inside the foreach works only because the loop breaks right after, so
				// only the first banner with a matching id is removed.
				list_banner.Remove(banner);
				
				break;
			}
		}
	}
	
	public void deleteAllBanner()
	{
		foreach( GuildBillBoard _banner in list_banner)
		{
			GameObject pGo = _banner.gameObject;
			if(pGo != null )
			{
				GameObject.DestroyImmediate(pGo);
			}
		}
		// Clearing after the loop rather than during it keeps the enumeration valid.
		list_banner.Clear();
	}

	void Start () {
		if(list_banner == null)
		{
			list_banner = new List<GuildBillBoard>();
		}
	}

	void Update () {
	
	}
}
