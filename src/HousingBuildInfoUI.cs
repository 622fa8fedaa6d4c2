/*
 * Drives the building detail panel in one of three modes. SetInfoUI shows a building type from
 * config data for a new build, SetSynkUI shows an existing object looked up by unique ID among
 * placed objects and then storage, and SetLvUpUI shows a placed object's upgrade view. Each mode
 * fills the sub-views, sets the title, shows one action button and records bID, level and uID. The
 * button handlers BuildStart, BuildingLvUp and BuildingStorage read those recorded fields, so a
 * Set*UI call must come first.
 */
using UnityEngine;

public class HousingBuildInfoUI : MonoBehaviour 
{
	#region [HousingBuildInfoUI - 데이터]

	/// <summary>
	/// Config building ID, level and unique object ID of whatever the panel last showed; the action
	/// handlers act on these values.
	/// </summary>
	private int bID = 0;
	private int level = 0;
	/// <summary>
	/// Zero means a fresh build from config data; BuildStart checks this to choose between a stored
	/// object and a new one.
	/// </summary>
	private ulong uID = 0;
	#endregion

	#region [HousingBuildInfoUI - UI]

	[SerializeField] private HousingBuildInfoImageView imageView = null;
	[SerializeField] private HousingBuildInfoLevelView levelView = null;
	[SerializeField] private HousingBuildInfoMaterialView materialView = null;
	[SerializeField] private HousingBuildInfoPetSynkView petSynkView = null;

	private enum BtnIndex
	{
		Btn_Build = 0,
		Btn_LvUp,
		Btn_Storage,
		Btn_Placement,
		Btn_Max
	}
	/// <summary>
	/// Indexed by BtnIndex; ShowBtn keeps at most one of these active at a time.
	/// </summary>
	[SerializeField] private GameObject[] btnObject = new GameObject[(int)BtnIndex.Btn_Max];

	[SerializeField] private UILabel labelTitle;
	#endregion
	#region [HousingBuildInfoUI - 메서드]
	/// <summary>
	/// Shows a building by config ID and level. uID is reset to 0 here.
	/// </summary>
	public void SetInfoUI( int _bID, int _level)
	{
		if( imageView != null)
		{
			imageView.SetView(_bID);
		}

		if( levelView != null)
		{
			// The sub-view receives the highest active config level so it can show the level
			// against its cap.
			levelView.SetView(_bID, _level, GetMaxLevel(_bID));
		}

		if( materialView != null)
		{
			materialView.SetView(_bID, _level);
			materialView.gameObject.SetActive(true);
		}

		if( petSynkView != null)
		{
			petSynkView.SetView();
			// Pet panel is refreshed but hidden in this mode; material costs are shown instead.
			petSynkView.gameObject.SetActive(false);
		}

		HousingBuildingData hbData = sdConfDataMgr.Instance().GetHousingBuildingData(_bID);
		if( labelTitle != null)
		{
			labelTitle.text = hbData.name;
		}

		ShowBtn(BtnIndex.Btn_Build);

		bID = _bID;
		level = _level;
		uID = 0;
	}

	public void SetSynkUI( ulong _uID)
	{
		bool isStorageUI = false;
		HousingBuildObjectInfo bObjInfo = Singleton<HousingDataManager>.Instance.GetBuildObjectInfo(_uID);		// 설치되어있는 건물
		// A BID of 0 from the placed lookup means no placed object has this uID, so the stored
		// list is searched next.
		if( bObjInfo.BID == 0)                
		{
			// 설치되어있는 오브젝트를 찾을 수 없다면, 보관함 목록을 뒤져본다.
			// 보관함에서 유닛일 경우, 요청 메시지를 보내지 못하도록 처리해야한다.
			isStorageUI = true;
			bObjInfo = Singleton<HousingDataManager>.Instance.GetStorageObjectInfo(_uID);		// 보관중인 건물
		}

		if( imageView != null)
		{
			imageView.SetView(bObjInfo.BID);
		}

		if( levelView != null)
		{
			levelView.SetView(bObjInfo.BID, bObjInfo.Level, GetMaxLevel(bObjInfo.BID));
		}
		
		if( petSynkView != null)
		{
			petSynkView.SetView();
			petSynkView.gameObject.SetActive(true);
		}

		if( materialView != null)
		{
			// This mode shows the pet panel in place of material costs.
			materialView.gameObject.SetActive(false);
		}

		HousingBuildingData hbData = sdConfDataMgr.Instance().GetHousingBuildingData(bObjInfo.BID);
		if( labelTitle != null)
		{
			labelTitle.text = hbData.name;
		}

		// A stored object offers the Build button (place it again), while a placed object offers
		// the Storage button.
		if( isStorageUI == true)
		{
			ShowBtn(BtnIndex.Btn_Build);
		}
		else
		{
			ShowBtn(BtnIndex.Btn_Storage);
		}

		bID = bObjInfo.BID;
		level = bObjInfo.Level;

		// Keeping uID nonzero makes BuildStart fetch the stored object instead of creating a new
		// level-1 one.
		uID = _uID;
	}

	public void SetLvUpUI( ulong _uID)
	{
		HousingBuildObjectInfo bObjInfo = Singleton<HousingDataManager>.Instance.GetBuildObjectInfo(_uID);

		if( imageView != null)
		{
			imageView.SetView(bObjInfo.BID);
		}

		if( levelView != null)
		{
			levelView.SetLevelUpView(bObjInfo.BID, bObjInfo.Level, GetMaxLevel(bObjInfo.BID));
		}

		if( materialView != null)
		{
			// Clamps the level shown for materials to the cap, e.g. level 5 with max 3 shows 3,
			// and level 2 with max 3 shows 2.
			int lv = (bObjInfo.Level < GetMaxLevel(bObjInfo.BID)) ? bObjInfo.Level : GetMaxLevel(bObjInfo.BID);
			materialView.SetView(bObjInfo.BID, lv);
			materialView.gameObject.SetActive(true);
		}

		if( petSynkView != null)
		{
			petSynkView.SetView();
			petSynkView.gameObject.SetActive(false);
		}

		HousingBuildingData hbData = sdConfDataMgr.Instance().GetHousingBuildingData(bObjInfo.BID);
		if( labelTitle != null)
		{
			labelTitle.text = hbData.name;
		}

		ShowBtn(BtnIndex.Btn_LvUp);

		bID = bObjInfo.BID;
		level = bObjInfo.Level;
		uID = _uID;
	}

	public void ShowUI()
	{
		gameObject.SetActive(true);
	}

	public void HideUI()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Deactivates every slot, then activates only the chosen one; null slots are skipped.
	/// </summary>
	private void ShowBtn( BtnIndex _index)
	{
		foreach( GameObject btnObj in btnObject)
		{
			if( btnObj != null)
			{
				btnObj.SetActive(false);
			}
		}

		if( btnObject[(int)_index] != null)
		{
			btnObject[(int)_index].SetActive( true);
		}
	}

	/// <summary>
	/// Scans every level entry in config and returns the highest level among entries with this bid
	/// and active == 1, e.g. active levels 1, 2, 3 and an inactive 4 give 3; returns 0 when none
	/// match.
	/// </summary>
	private int GetMaxLevel( int _bID)
	{
		int maxLv = 0;

		foreach( HousingBuildingLevel level in sdConfDataMgr.Instance().GetHousingBuildingLavelList().Values)
		{
			if( level.bid == _bID)
			{
				if( level.active == 1)
				{
					if( maxLv < level.level)
						maxLv = level.level;
				}
			}
		}

		return maxLv;
	}
	#endregion
	#region [HousingBuildInfoUI - 델리게이트]
	/// <summary>
	/// Static hooks invoked by BuildStart; both must be assigned before a build starts, since
	/// invoking an unassigned delegate throws.
	/// </summary>
	public static System.Action<HousingBuildObjectInfo> LoadBuildingObject;		// 건물 건축 요청
	public static System.Action<HousingObjectManager.EDIT_MODE> SwitchEditMode;		// 편집 모드 전환 요청
	#endregion
	#region [HousingBuildInfoUI - 함수]
	/// <summary>
	/// Prepares the object to place, drops it under the screen point, hands it to input and edit
	/// code and switches to the housing screen.
	/// </summary>
	public void BuildStart()
	{
		HousingBuildingData hbData = new HousingBuildingData();
		HousingBuildObjectInfo newObj = new HousingBuildObjectInfo();
		if( uID > 0)
		{
			newObj = Singleton<HousingDataManager>.Instance.GetStorageObjectInfo(uID);
		}
		else
		{
			hbData = sdConfDataMgr.Instance().GetHousingBuildingData(bID);
			newObj = new HousingBuildObjectInfo();
			newObj.BID = hbData.bid;
			newObj.Width = hbData.width;
			newObj.Height = hbData.height;
			newObj.Level = 1;
		}

		// Casts from the screen point at half width and 30% of height; on a miss the object keeps
		// its tile and world position unchanged.
		Ray ray = Camera.main.ScreenPointToRay( new Vector3( (float)Screen.width * 0.5f, (float)Screen.height * 0.3f, 0.0f));

		RaycastHit hitInfo = new RaycastHit();
		if( Physics.Raycast(ray.origin, ray.direction, out hitInfo))
		{
			// Converts the hit point into a tile index using the object's footprint size.
			Vector2 tileIndex = HousingObjectManager.GetTileIndexFrom3dBuildingPosition(hitInfo.point, newObj.Width, newObj.Height);
			newObj.PosX = (int)tileIndex.x;
			newObj.PosY = (int)tileIndex.y;
			newObj.WorldPosition = hitInfo.point;
		}

		SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo = newObj;
		LoadBuildingObject(newObj);
		SwitchEditMode(HousingObjectManager.EDIT_MODE.BUILDING_EDIT);

		UIMgr.Show(eUI.HOUSING);
		return;
	}

	/// <summary>
	/// Sends an upgrade request for the placed object recorded by uID and hides the panel without
	/// waiting for a reply.
	/// </summary>
	public void BuildingLvUp()
	{
		HousingBuildObjectInfo bObjInfo = Singleton<HousingDataManager>.Instance.GetBuildObjectInfo(uID);

		HousingMsg.send_BUILDING_OPERATE_REQ(bObjInfo.UID, bObjInfo.BID, HeaderProto.EBuildingOperate.EBuildingOperate_Upgrade, bObjInfo.PosX, bObjInfo.PosY);

		gameObject.SetActive(false);
	}

	/// <summary>
	/// Sends a store request for the placed object recorded by uID and closes the panel the same
	/// way.
	/// </summary>
	public void BuildingStorage()
	{
		HousingBuildObjectInfo bObjInfo = Singleton<HousingDataManager>.Instance.GetBuildObjectInfo(uID);

		HousingMsg.send_BUILDING_OPERATE_REQ(bObjInfo.UID, bObjInfo.BID, HeaderProto.EBuildingOperate.EBuildingOperate_Storage, bObjInfo.PosX, bObjInfo.PosY);

		gameObject.SetActive(false);
	}
	#endregion
}
