/*
 * Client-side store of the housing map: a 50 by 50 tile grid recording which building occupies
 * each tile, plus dictionaries of placed and stored buildings keyed by UID, action points and the
 * crystal tower level. Awake subscribes to two server acknowledgements. The full housing info
 * rebuilds grid occupancy and the placed buildings, and each successful building operation adjusts
 * action points and then re-places or deletes that building. SetBuildObjectInfo and
 * DeleteBuildingObjectInfo keep the dictionary and the tile occupancy in step, and
 * isValidConstruction checks a footprint against them before placement requests are sent.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class HousingDataManager : Singleton<HousingDataManager>
{	
	public const string 	BUILD_INFO_UI_PATH = "UI/UIPrefab/$Housing/HousingBuildInfoUI.prefab";
	/// <summary>
	/// This is half the grid width in world units; tile 0 starts at -25 on x and z, so the 50 tiles
	/// span -25 to 25.
	/// </summary>
	public const float		TILE_FROM_POS_SUM = 25.0f;

	public const int		TILE_SIZE = 1;
	public const int		MAX_TILE_SIZEW = 50;
	public const int		MAX_TILE_SIZEH = 50;

	private HousingObjectManager objectManager;

	/// <summary>
	/// The grid is indexed [x, y]; any access outside 0..49 is ignored on write and returns a fresh
	/// default on read.
	/// </summary>
	private HousingTileInfo[,] m_arrTileIndex = new HousingTileInfo[MAX_TILE_SIZEW, MAX_TILE_SIZEH];
	private Dictionary<ulong, HousingBuildObjectInfo> m_arrBuildObj = new Dictionary<ulong, HousingBuildObjectInfo>();
	private Dictionary<ulong, HousingBuildObjectInfo> m_arrStorageObj = new Dictionary<ulong, HousingBuildObjectInfo>();	

	#region private members
	int m_ActionPoint;
	public int m_ActionPointLevel;
	int m_CrystalTowerLevel;
	#endregion
	
	#region public properties
	public HousingTileInfo[,] HousingTile
	{
		get {return m_arrTileIndex;}
	}

	public Dictionary<ulong, HousingBuildObjectInfo> BuildObject
	{
		get {return m_arrBuildObj;}
	}
	
	public Dictionary<ulong, HousingBuildObjectInfo> StorageObj
	{
		get {return m_arrStorageObj;}
	}		
	
	public int ActionPoint
	{
		get { return m_ActionPoint;}
		set { m_ActionPoint = value;}
		
	}
	
	public int ActionPointLevel
	{
		get { return m_ActionPointLevel;}
		set { m_ActionPointLevel = value;}
	}
	
	public int CrystalTowerLevel
	{
		get { return m_CrystalTowerLevel;}
		private set { m_CrystalTowerLevel = value;}
	}
	#endregion
	
	#region main methods
	void Awake()
	{
		HousingMsg.HOUSING_INFO_ACK += new System.Action<CliProto.SC_HOUSING_INFO_ACK>(HousingInfoAck);
		HousingMsg.BUILDING_OPERATE_ACK += new System.Action<CliProto.SC_BUILDING_OPERATE_ACK>(BuildingOperateAck);
	}
	void OnDestroy()
	{
	}


	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	#endregion

	#region public methods

	public void SetTileInfo(int _tileX, int _tileY, HousingTileInfo _tileInfo)
	{
	
		if(_tileX >= 0 && _tileX < MAX_TILE_SIZEW && _tileY >= 0 && _tileY < MAX_TILE_SIZEH)
		{
			m_arrTileIndex[_tileX, _tileY] = _tileInfo;
		}
	}

	public HousingTileInfo GetTileInfo(int _tileX, int _tileY)
	{
		HousingTileInfo retTileInfo = new HousingTileInfo();

		if(_tileX >= 0 && _tileX < MAX_TILE_SIZEW && _tileY >= 0 && _tileY < MAX_TILE_SIZEH)
		{
			retTileInfo = m_arrTileIndex[_tileX, _tileY];
		}

		return retTileInfo;
	}


	// Save entity data which can be 1 size to xxx size.
	// building Object setted by entity's UID in Tile mangement each size grid.
	public void SetBuildObjectInfo(HousingBuildObjectInfo _buildObjectInfo)
	{
		// Only the origin tile is range-checked; footprint tiles past the grid edge are dropped by
		// the bounds checks in GetTileInfo and SetTileInfo.
		if(_buildObjectInfo.PosX >= 0 && _buildObjectInfo.PosX < MAX_TILE_SIZEW && _buildObjectInfo.PosY >= 0 && _buildObjectInfo.PosY < MAX_TILE_SIZEH)
		{
			// Clearing the old entry first frees the tiles it covered and keeps Dictionary.Add
			// below from throwing on a UID that is already placed.
			DeleteBuildingObjectInfo(_buildObjectInfo.UID);

			HousingBuildObjectInfo buldingObjectInfo = _buildObjectInfo;
			
			buldingObjectInfo = _buildObjectInfo;
			// The world position is always recomputed from the tile origin and size; for example,
			// origin (0, 0) with a 2 by 3 footprint centers at (-24, 0, -23.5).
			buldingObjectInfo.WorldPosition = GetCenterPosFromTile(buldingObjectInfo.PosX, buldingObjectInfo.PosY, buldingObjectInfo.Width, buldingObjectInfo.Height);
			
			m_arrBuildObj.Add( buldingObjectInfo.UID, buldingObjectInfo);
			
			// Every tile in the width by height footprint is marked with the building's BID and
			// UID, and each modified tile is written back through SetTileInfo.
			for(int x = 0; x < buldingObjectInfo.Width; x++)
			{
				for(int y = 0; y < buldingObjectInfo.Height; y++ )
				{
					HousingTileInfo TileInfo = GetTileInfo(buldingObjectInfo.PosX + x, buldingObjectInfo.PosY + y);
					TileInfo.ObjID = buldingObjectInfo.BID;
					TileInfo.ObjUID = buldingObjectInfo.UID;
					
					SetTileInfo(buldingObjectInfo.PosX + x, buldingObjectInfo.PosY + y, TileInfo);
				}
			}
			
			// A building with BID 100 sets CrystalTowerLevel, the level that isValidConstruction
			// compares tile levels against.
			if(_buildObjectInfo.BID == 100)
			{
				CrystalTowerLevel = _buildObjectInfo.Level;
			}
		}
	}
		
	public void DeleteBuildingObjectInfo(ulong _uID)
	{
		HousingBuildObjectInfo buildObjectInfo = new HousingBuildObjectInfo();
		// When the UID is absent, TryGetValue leaves buildObjectInfo at its default value.
		m_arrBuildObj.TryGetValue(_uID, out buildObjectInfo);
		m_arrBuildObj.Remove(buildObjectInfo.UID);
		
		// remove objectid in Tile
		for(int x = 0; x < buildObjectInfo.Width; x++)
		{
			for(int y = 0; y < buildObjectInfo.Height; y++ )
			{
				// Occupancy is zeroed on each footprint tile, and the tile's other fields are
				// written back unchanged.
				HousingTileInfo TileInfo = GetTileInfo(buildObjectInfo.PosX + x, buildObjectInfo.PosY + y);
				TileInfo.ObjID = 0;
				TileInfo.ObjUID = 0;
				
				SetTileInfo(buildObjectInfo.PosX + x, buildObjectInfo.PosY + y, TileInfo);
			}
		}
		
	}
	
	public void SetStorageBuildingObjectInfo(HousingBuildObjectInfo _buildObjectInfo)
	{
		// Removing and then adding replaces any stored entry with the same UID instead of throwing
		// on a duplicate key.
		if(m_arrStorageObj.Remove(_buildObjectInfo.UID))
		{
			Debug.Log("_buildObjectInfo.UID is Not Exist!!");
		}
		m_arrStorageObj.Add( _buildObjectInfo.UID, _buildObjectInfo);

	}

	public HousingBuildObjectInfo GetBuildObjectInfo(int _tileX, int _tileY)
	{
		// Resolves a tile to the building that occupies it through the tile's ObjUID.
		HousingTileInfo tileInfo = GetTileInfo(_tileX, _tileY);
		HousingBuildObjectInfo objInfo = GetBuildObjectInfo(tileInfo.ObjUID);

		return objInfo;
	}

	public HousingBuildObjectInfo GetBuildObjectInfo(ulong _uid)
	{
		HousingBuildObjectInfo retObjInfo = new HousingBuildObjectInfo();
		m_arrBuildObj.TryGetValue(_uid, out retObjInfo);

		return retObjInfo;
	}

	public HousingBuildObjectInfo GetStorageObjectInfo(ulong _uid)
	{
		HousingBuildObjectInfo retObjInfo = new HousingBuildObjectInfo();
		m_arrStorageObj.TryGetValue(_uid, out retObjInfo);		
	
		return retObjInfo;
	}	

	public int GetBuildingCount(int _bid)
	{
		// Counts both placed and stored buildings with this BID; BuildingItem shows this count
		// against the configured maximum.
		int count = 0;
		foreach(HousingBuildObjectInfo obj in m_arrBuildObj.Values)
		{
			if(obj.BID == _bid)
				count ++;
		}

		foreach(HousingBuildObjectInfo obj in m_arrStorageObj.Values)
		{
			if(obj.BID == _bid)
				count ++;
		}

		return count;
	}				
	
	public Vector3 GetCenterPosFromTile(int _tileX, int _tileY, int _width, int _height)
	{
		return new Vector3(-TILE_FROM_POS_SUM + (float)(_tileX* TILE_SIZE) + (float)(_width * TILE_SIZE) * 0.5f, 0.0f, -TILE_FROM_POS_SUM + (float)(_tileY * TILE_SIZE)  + (float)(_height * TILE_SIZE) * 0.5f);
	}

	public bool isValidConstruction(HousingBuildObjectInfo _objInfo)
	{
		Vector2 tileIndex = HousingObjectManager.GetTileIndexFrom3dBuildingPosition(_objInfo.WorldPosition, _objInfo.Width, _objInfo.Height);
		
		// Checks every tile of the footprint at the object's current world position. It fails on a
		// tile held by a different building, on a road tile, or on a tile whose level exceeds
		// CrystalTowerLevel. A tile already held by the same UID is allowed, so a building can be
		// moved onto part of its old spot.
		for(int y = (int)tileIndex.y; y < (int)tileIndex.y + _objInfo.Height; y++)
		{
			for(int x = (int)tileIndex.x; x < (int)tileIndex.x + _objInfo.Width; x++)
			{
				HousingTileInfo tileInfo = Singleton<HousingDataManager>.Instance.GetTileInfo(x, y);
				if(tileInfo.ObjUID != _objInfo.UID && tileInfo.ObjUID != 0)
				{
					return false;
				}
				
				if(tileInfo.type == HousingTileType.Road)
				{
					return false;
				}
				
				if(tileInfo.level > CrystalTowerLevel)
				{
					return false;
				}
			}
		}
		
		return true;
	}

	public void PacketTestFunc()
	{
		// Sends a move request to the same tile for each placed building whose BID is 404.
		foreach(KeyValuePair<ulong, HousingBuildObjectInfo> info in BuildObject)
		{
			if(info.Value.BID == 404)
			{
				HousingMsg.send_BUILDING_OPERATE_REQ(info.Value.UID, info.Value.BID, HeaderProto.EBuildingOperate.EBuildingOperate_Move, info.Value.PosX, info.Value.PosY);
			}
		}
	}
	#endregion
	
	#region private methods
	private void HousingInfoAck(CliProto.SC_HOUSING_INFO_ACK _msg)
	{
		Debug.Log("HousingInfoAck");
		// Only occupancy is reset here; tile type and level stay as they were.
		for(int x = 0; x < MAX_TILE_SIZEW; x++)
		{
			for(int y = 0; y < MAX_TILE_SIZEH; y++)
			{
				m_arrTileIndex[x, y].ObjID = 0;
				m_arrTileIndex[x, y].ObjUID = 0;
			}
		}
		// Placed buildings are rebuilt from the message, while storage entries are replaced per
		// UID rather than cleared.
		m_arrBuildObj.Clear();
		
		HousingBuildObjectInfo buildObjectInfo = new HousingBuildObjectInfo();
		
		for(int i = 0; i < _msg.m_BuildingCnt; i ++)
		{
			buildObjectInfo.BID = _msg.m_BuildingList[i].m_BID;
			buildObjectInfo.UID = _msg.m_BuildingList[i].m_UID;
			buildObjectInfo.Level = _msg.m_BuildingList[i].m_Level;
			buildObjectInfo.Status = _msg.m_BuildingList[i].m_Status;
			buildObjectInfo.BuildTime = _msg.m_BuildingList[i].m_BuildTime;
			buildObjectInfo.PosX = (int)_msg.m_BuildingList[i].m_PosX;
			buildObjectInfo.PosY = (int)_msg.m_BuildingList[i].m_PosY;

			// Footprint size comes from config data for the BID, not from the message.
			HousingBuildingData buildingData = sdConfDataMgr.Instance().GetHousingBuildingData(buildObjectInfo.BID);
			buildObjectInfo.Width = buildingData.width;
			buildObjectInfo.Height = buildingData.height;

			SetBuildObjectInfo(buildObjectInfo);
		}
		
		HousingBuildObjectInfo storageInfo = new HousingBuildObjectInfo();
		
		for(int i = 0; i < _msg.m_StorageCnt; i ++)
		{
			// Storage entries carry only BID, UID, level and size; no position, status or build
			// time is set.
			storageInfo.BID = _msg.m_StorageList[i].m_BID;
			storageInfo.UID = _msg.m_StorageList[i].m_UID;
			storageInfo.Level = _msg.m_StorageList[i].m_Level;

			HousingBuildingData buildingData = sdConfDataMgr.Instance().GetHousingBuildingData(storageInfo.BID);
			storageInfo.Width = buildingData.width;
			storageInfo.Height = buildingData.height;
			
			SetStorageBuildingObjectInfo(storageInfo);
		}
		
		ActionPoint = _msg.m_AP;
		ActionPointLevel = _msg.m_APLevel;
		
	}
	
	private void BuildingOperateAck(CliProto.SC_BUILDING_OPERATE_ACK _msg)
	{
		Debug.Log("BuildingOperateAck");
	
		// Only a zero result changes local state; any other result is ignored.
		if(_msg.m_Result == 0)
		{
			HousingBuildObjectInfo buildObjectInfo = new HousingBuildObjectInfo();
			buildObjectInfo.PosX = (int)_msg.m_Building.m_PosX;
			buildObjectInfo.PosY = (int)_msg.m_Building.m_PosY;
			buildObjectInfo.BID = _msg.m_Building.m_BID;
			buildObjectInfo.UID = _msg.m_Building.m_UID;
			buildObjectInfo.Level = _msg.m_Building.m_Level;
			buildObjectInfo.Status = _msg.m_Building.m_Status;
			buildObjectInfo.BuildTime = _msg.m_Building.m_BuildTime;
			
			HousingBuildingData buildingData = sdConfDataMgr.Instance().GetHousingBuildingData(_msg.m_Building.m_BID);
			buildObjectInfo.Width = buildingData.width;
			buildObjectInfo.Height = buildingData.height;
			
			// This uses the same next-level key as ConstructionInfoUI, BID * 100 + (Level + 1).
			// Its actionpoint value is subtracted for construct and level-up, and added back for
			// cancel, destroy and pay-complete.
			HousingBuildingLevel buildingLevel = sdConfDataMgr.Instance().GetHousingBuildingLavel(buildObjectInfo.BID * 100 + (buildObjectInfo.Level + 1));
			switch((HeaderProto.EBuildingOperate)_msg.m_Operate)
			{
			case HeaderProto.EBuildingOperate.EBuildingOperate_Construct:
				ActionPoint -= buildingLevel.actionpoint;						
				break;
			case HeaderProto.EBuildingOperate.EBuildingOperate_Cancel:
				ActionPoint += buildingLevel.actionpoint;				
				break;			
			case HeaderProto.EBuildingOperate.EBuildingOperate_Destroy:
				ActionPoint += buildingLevel.actionpoint;				
				break;			
			case HeaderProto.EBuildingOperate.EBuildingOperate_Sell:
				break;								
			case HeaderProto.EBuildingOperate.EBuildingOperate_Move:				
				break;			
			case HeaderProto.EBuildingOperate.EBuildingOperate_LvUp:
				ActionPoint -= buildingLevel.actionpoint;								
				break;		
			case HeaderProto.EBuildingOperate.EBuildingOperate_PayComplete:
				ActionPoint += buildingLevel.actionpoint;
			break;
			
			default:
				break;
			}

			// The action point display is refreshed before the building state is updated.
			HousingUI.ThisComponent().RefreshActionPointInfo();

			HeaderProto.EBuildingOperate operate = (HeaderProto.EBuildingOperate)_msg.m_Operate;
			// && binds tighter than ||, so the level-zero test applies only to Cancel. Destroy,
			// sell, or cancelling a level-0 building removes it; any other operation, including a
			// cancel at a higher level, re-places the building with the server's data, so a moved
			// building lands on its new tile.
			if(operate == HeaderProto.EBuildingOperate.EBuildingOperate_Destroy || operate == HeaderProto.EBuildingOperate.EBuildingOperate_Sell || operate == HeaderProto.EBuildingOperate.EBuildingOperate_Cancel && buildObjectInfo.Level == 0)
				DeleteBuildingObjectInfo(buildObjectInfo.UID);
			else
				SetBuildObjectInfo(buildObjectInfo);
		}
	}
	#endregion
}
