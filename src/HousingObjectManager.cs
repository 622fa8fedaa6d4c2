/*
 * Runs the housing scene. Init builds a 50×50 path grid, places road and border tile models and
 * building models, and spawns one wandering pet. Update then moves that pet along random grid
 * paths. Building models are direct children of BuildingRoot, named by UID, or "NewBuilding" when
 * the UID is 0, and every lookup finds them by that name. In building edit mode, the drag handlers
 * move the picked model, write its position into HousingInPutManager's PickedObjectInfo, and tint
 * a footprint marker red when HousingDataManager rejects the spot. Building-operation replies from
 * HousingMsg reload or remove models and then leave edit mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static CliProto;

/// <summary>
/// Housing object manager. 
/// </summary>
public class HousingObjectManager : MonoBehaviour 
{
	#region PUBLIC PARAM
	
	/// <summary>
	/// Stored in the static Edit_Mode. NONE lets OnClick select buildings; BUILDING_EDIT lets
	/// OnDragStart and OnDrag move the picked model.
	/// </summary>
	public enum EDIT_MODE
	{
		NONE = 0,
		BUILDING_EDIT,
	}
	#endregion


	#region CONST PARAM
	const string TILE_LOAD_OBJ_PATH		= "Level/guidemap/$Mdl_housing/Models/housing_bottom_road01_01.fbx";
	#endregion

	/// <summary>
	/// Created in Init from HousingDataManager's tiles; MakeNewPath searches it for every pet
	/// route.
	/// </summary>
	private PathFind.Grid	pathGrid;

	/// <summary>
	/// A struct, so a List entry can't be changed in place. MoveObject and MakeNewPath edit a local
	/// copy and write it back to PetList.
	/// </summary>
	private struct HousingPet
	{
		public List<PathFind.Point> path;
		public int pathIndex;
		public GameObject petObject;
		public HousingPet(GameObject _obj)
		{
			this.path = new List<PathFind.Point>();
			pathIndex = 0;
			petObject = _obj;
		}
	}

	private List<HousingPet> PetList = new List<HousingPet>();

	Color NormalColor = new Color(0.51f,0.51f,0.51f, 1);
	Color RedColor = new Color(0.7f,0.3f,0.3f, 0.5f);

	/// <summary>
	/// Set in the inspector. Tile models go under TileRoot, building models and the edit marker
	/// under BuildingRoot.
	/// </summary>
	[SerializeField]		GameObject TileRoot;
	[SerializeField]		GameObject BuildingRoot;

	/// <summary>
	/// Movement in world units per second. Turning uses twice this as radians per second: 4 rad/s,
	/// about 0.067 rad per frame at 60 fps.
	/// </summary>
	float speed = 2.0f;

	public bool CameraLock
	{
		get{return this.cameraLock;}
		set{this.cameraLock = value;}
	}


	private bool cameraLock = false;

	static EDIT_MODE	Edit_Mode	= EDIT_MODE.NONE;
	public static EDIT_MODE	EditMode
	{
		get { return Edit_Mode; }
	}

	/// <summary>
	/// Set by OnDragStart only when the drag begins on the picked building, and cleared by EditEnd;
	/// OnDrag moves only this object.
	/// </summary>
	GameObject DragBuildingObject;

	/// <summary>
	/// Also called from UI events and from BuildingOperateAck. Entering BUILDING_EDIT shows the
	/// footprint marker; any other mode runs EditEnd, which restores the picked building and hides
	/// the edit UI.
	/// </summary>
	public void SwitchEditMode(EDIT_MODE _mode)
	{
		Edit_Mode = _mode;
		if(Edit_Mode == EDIT_MODE.BUILDING_EDIT)
		{
			StartCoroutine(LoadBottomTileObject());
		}
		else
		{
			EditEnd();
		}
	}

	public void Awake ()
	{

		// OnDestroy removes these same four handlers, so the static events stop calling into a
		// destroyed manager.
		HousingMsg.BUILDING_OPERATE_ACK += BuildingOperateAck;
		HousingBuildInfoUI.LoadBuildingObject += LoadBuildingObject;
		HousingBuildInfoUI.SwitchEditMode += SwitchEditMode;
		BuildingControlUI.SwitchEditMode += SwitchEditMode;
	}

	public void OnDestroy ()
	{
		HousingMsg.BUILDING_OPERATE_ACK -= BuildingOperateAck;

		HousingBuildInfoUI.LoadBuildingObject-= LoadBuildingObject;
		HousingBuildInfoUI.SwitchEditMode -= SwitchEditMode;
		BuildingControlUI.SwitchEditMode -= SwitchEditMode;

	}

	// Use this for initialization
	public void Start () 
	{

	}

	public void Update () 
	{
		MoveObject ();
	}

	/// <summary>
	/// Scratch values shared by every pet in the loop. target keeps its value between frames and is
	/// recomputed only at pathIndex 0 or when a waypoint is reached.
	/// </summary>
	Vector3 curPos = new Vector3();
	Vector3 target = new Vector3();  
	Vector3 targetDir = new Vector3();
	Vector3 newDir = new Vector3();

	/// <summary>
	/// A pet with waypoints left turns and steps toward the current tile center, and moves to the
	/// next waypoint once within 0.1 units. A pet whose path is used up or empty gets a fresh
	/// random path instead, so it keeps wandering.
	/// </summary>
	private void MoveObject()
	{
		for(int i = 0; i < PetList.Count; ++i)
		{
			if(PetList[i].pathIndex < PetList[i].path.Count)
			{
				curPos = PetList[i].petObject.transform.position;
				if(PetList[i].pathIndex == 0)
				{
					target = Singleton<HousingDataManager>.Instance.GetCenterPosFromTile(PetList[i].path[PetList[i].pathIndex].x, PetList[i].path[PetList[i].pathIndex].y,1,1);
				}

				targetDir = target - curPos;
				// A magnitude delta of 0 changes only the facing direction, never the vector's
				// length.
				newDir = Vector3.RotateTowards(PetList[i].petObject.transform.forward, targetDir, Time.deltaTime*speed * 2, 0.0f);
				
				PetList[i].petObject.transform.rotation = Quaternion.LookRotation(newDir);
				PetList[i].petObject.transform.position = Vector3.MoveTowards(curPos, target, Time.deltaTime * speed);

				// Measured from the position before this frame's step. At speed 2 and 60 fps each
				// step is about 0.033 units.
				if(Vector3.Distance(target, curPos) < 0.1f)
				{
					HousingPet temp = PetList[i];
					temp.pathIndex++;
					PetList[i] = temp;
					if(PetList[i].pathIndex < PetList[i].path.Count)
					{
						target = Singleton<HousingDataManager>.Instance.GetCenterPosFromTile(PetList[i].path[PetList[i].pathIndex].x, PetList[i].path[PetList[i].pathIndex].y,1,1);
					}
				}
			}
			else
			{
				HousingPet temp = PetList[i];
				MakeNewPath(ref temp);
				PetList[i] = temp;
			}
		}
	}

	/// <summary>
	/// Only result 0 changes the scene. The building's size comes from the config table for its
	/// BID, not from the message.
	/// </summary>
	private void BuildingOperateAck(CliProto.SC_BUILDING_OPERATE_ACK _msg)
	{
		if(_msg.m_Result == 0)
		{
			HousingBuildObjectInfo objInfo = new HousingBuildObjectInfo();
			objInfo.PosX = _msg.m_Building.m_PosX;
			objInfo.PosY = _msg.m_Building.m_PosY;
			objInfo.BID = _msg.m_Building.m_BID;
			objInfo.UID = _msg.m_Building.m_UID;
			objInfo.Level = _msg.m_Building.m_Level;
			objInfo.Status = _msg.m_Building.m_Status;
			objInfo.BuildTime = _msg.m_Building.m_BuildTime;

			HousingBuildingData data = sdConfDataMgr.Instance().GetHousingBuildingData(_msg.m_Building.m_BID);
			objInfo.Width = data.width;
			objInfo.Height = data.height;

			switch(_msg.m_Operate)
			{
				case (byte)HeaderProto.EBuildingOperate.EBO_Construct:
					{
						LoadBuildingObject(objInfo);
					}
					break;
				// After a cancel or completion the old model is removed, and a model is reloaded
				// only when the building has a level above 0.
				case (byte)HeaderProto.EBuildingOperate.EBuildingOperate_Cancel:
				case (byte)HeaderProto.EBuildingOperate.EBO_Completion:
					{
						DestroyBuildingObject(objInfo);
						if(objInfo.Level > 0)
							LoadBuildingObject(objInfo);
					}
					break;
				case (byte)HeaderProto.EBuildingOperate.EBO_LevelUp:
					{
						LoadBuildingObject(objInfo);
					}
					break;
				case (byte)HeaderProto.EBuildingOperate.EBO_Move:
					{
						// Move removes the old object and loads it at the new position.
						DestroyBuildingObject(objInfo);
						LoadBuildingObject(objInfo);
					}
					break;
				case (byte)HeaderProto.EBuildingOperate.EBO_Remove:
					{

					}
					break;
				// Destroy and sell remove the model and load nothing.
				case (byte)HeaderProto.EBuildingOperate.EBuildingOperate_Destroy:
				case (byte)HeaderProto.EBuildingOperate.EBuildingOperate_Sell:
					{
						DestroyBuildingObject(objInfo);
					}
					break;
				case (byte)HeaderProto.EBuildingOperate.EBO_OperateBegin:
					{
						LoadBuildingObject(objInfo);
					}
					break;
				case (byte)HeaderProto.EBuildingOperate.EBO_OperateEnd:
					{
						LoadBuildingObject(objInfo);
					}
					break;
			}
		}

		// Runs on failed replies too, so EditEnd always restores the picked building and hides the
		// marker and panels.
		SwitchEditMode(EDIT_MODE.NONE);
	}

	
	public void Init()
	{
		// The grid must exist before LoadPet, because the pet's load callback calls MakeNewPath on
		// it.
		pathGrid = new PathFind.Grid(50, 50, Singleton<HousingDataManager>.Instance.HousingTile);
		

		LoadAllTileObject();
		LoadAllBuildingObject();

		LoadPet();
	}

	private void LoadAllTileObject()
	{
		// A tile goes on every road cell and on the outer ring. For example, cell (0,17) always
		// gets one, whatever its type.
		for( int j = 0; j < 50; j++)
		{
			for( int i = 0; i < 50; i++ )
			{
				if(Singleton<HousingDataManager>.Instance.GetTileInfo(i,j).type == HousingTileType.Road
				   || i == 0 || i == 49 || j == 0 || j == 49)
				{
					LoadTileObject(i,j,0);
				}
			}
		}
	}

	private void LoadTileObject(int _tileX, int _tileY, int _type)
	{
		ResLoadParams _param = new ResLoadParams();

		_param.pos = Singleton<HousingDataManager>.Instance.GetCenterPosFromTile(_tileX, _tileY, 1, 1);
		// Carries the logical tile (x, 0, y) to the callback, which uses it for the object name.
		_param.userdata0 = new Vector3(_tileX,0,_tileY);

		Singleton<sdResourceMgr>.Instance.LoadResource(TILE_LOAD_OBJ_PATH, OnLoadTileModel, _param);
	}

	private void OnLoadTileModel(ResLoadParams param, Object obj)
	{
		if (obj == null)
		{	
			return;
		}
		
		GameObject prefab = (GameObject)GameObject.Instantiate(obj);

		Vector3 logicalPos = (Vector3)param.userdata0;
		// For tile (3,7) the name is "tile_3_7".
		prefab.name = "tile_"+logicalPos.x + "_" + logicalPos.z;
		
		prefab.transform.localPosition = param.pos;
		prefab.transform.localScale = Vector3.one;
		prefab.SetActive(true);	
		prefab.layer = LayerMask.NameToLayer("Npc");

		// The parent setter keeps the world position, so the position set above, while the object
		// had no parent, stays in place.
		prefab.transform.parent = TileRoot.transform;
	}

	private void LoadAllBuildingObject()
	{
		foreach( KeyValuePair<ulong, HousingBuildObjectInfo> tmp in Singleton<HousingDataManager>.Instance.BuildObject )
		{
			LoadBuildingObject(tmp.Value);
		}
	}

	/// <summary>
	/// Config row ID is BID*100 + level. A level-0 (unbuilt) building uses level 1, so BID 12 at
	/// level 0 looks up 1201, and at level 3 looks up 1203. A nonzero Status picks a construction
	/// model: the in-progress one while BuildTime is still ahead of client time, otherwise the
	/// finished one. An existing model with the same UID is removed just before the new load, so
	/// each call replaces rather than duplicates.
	/// </summary>
	public void LoadBuildingObject(HousingBuildObjectInfo _objInfo)
	{
		HousingBuildingData buildData = sdConfDataMgr.Instance().GetHousingBuildingData(_objInfo.BID);

		int level = 1;

		if(_objInfo.Level > 0)
			level = _objInfo.Level;

		int lvDataId = _objInfo.BID * 100 + level;

		HousingBuildingLevel lvBuildData = sdConfDataMgr.Instance().GetHousingBuildingLavel(lvDataId);

		ResLoadParams _param = new ResLoadParams();

		_param.pos = Singleton<HousingDataManager>.Instance.GetCenterPosFromTile(_objInfo.PosX, _objInfo.PosY, buildData.width, buildData.height);
		_param.userdata0 = new Vector3(_objInfo.PosX,0,_objInfo.PosY);

		// UID 0 becomes "NewBuilding", matching GetBuildingObject's mapping of "0".
		if(_objInfo.UID == 0)
			_param.userdata1 = "NewBuilding";
		else
			_param.userdata1 = _objInfo.UID;
		
		string filePath = lvBuildData.model_filename;

		if(_objInfo.Status != 0)
		{
			if( EyeGlobal.GetClientTime(_objInfo.BuildTime) > EyeGlobal.GetCurrentClientTime() )
			{
				filePath = "Level/guidemap/$Mdl_housing/Models/housing_construct_ing_01.fbx";
				
			}
			else
			{
				filePath = "Level/guidemap/$Mdl_housing/Models/housing_construct_end_01.fbx";
			}
		}
		else if(_objInfo.Level > 0 && filePath.Length == 0)
			return;
		
		DestroyBuildingObject(_objInfo);
		Singleton<sdResourceMgr>.Instance.LoadResource(filePath, LoadHousingModel, _param);
	}

	private void LoadHousingModel(ResLoadParams param, Object obj)
	{
		if (obj == null)
		{	
			return;
		}
		
		GameObject prefab = (GameObject)GameObject.Instantiate(obj);

		Vector3 logicalPos = (Vector3)param.userdata0;
		// The name set here is the only key GetBuildingObject uses, so it must stay the UID string
		// or "NewBuilding".
		prefab.name = param.userdata1.ToString();
		
		prefab.transform.localPosition = param.pos;
		prefab.transform.localScale = Vector3.one;
		prefab.SetActive(true);	
		prefab.layer = LayerMask.NameToLayer("Npc");

		prefab.transform.parent = BuildingRoot.transform;
	}

	/// <summary>
	/// UID 0 targets "NewBuilding". Unity destroys at the end of the frame, so the child can still
	/// be found by name until then.
	/// </summary>
	private void DestroyBuildingObject(HousingBuildObjectInfo _objInfo)
	{
		GameObject tmp = GetBuildingObject(_objInfo.UID);

		if(tmp != null)
		{
			Object.Destroy(tmp);
		}
	}

	/// <summary>
	/// Created once and reused; EditEnd hides it and resets its color.
	/// </summary>
	GameObject EditBuildingBottomObject;
	/// <summary>
	/// Polls once per frame until the picked building's model exists, since it may still be
	/// loading. The marker is scaled to the footprint plus 0.1, so a 2×3 building gets scale (2.1,
	/// 0.05, 3.1). Without a marker yet, UID, width and height travel to LoadBottomTileModel
	/// through userdata.
	/// </summary>
	private IEnumerator LoadBottomTileObject()
	{
		HousingBuildObjectInfo objInfo = SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo;
		while(GetBuildingObject(objInfo.UID) == null)
			yield return null;
		
		GameObject building = GetBuildingObject(objInfo.UID);
		if(EditBuildingBottomObject != null)
		{
			EditBuildingBottomObject.transform.localPosition = building.transform.localPosition;
			EditBuildingBottomObject.transform.localScale = new Vector3(objInfo.Width + 0.1f, 0.05f, objInfo.Height + 0.1f);
			EditBuildingBottomObject.SetActive(true);

		}
		else{
			ResLoadParams _param = new ResLoadParams();
			_param.userdata0 = objInfo.UID;
			_param.userdata1 = objInfo.Width;
			_param.userdata2 = objInfo.Height;
			Singleton<sdResourceMgr>.Instance.LoadResource("UI/UIPrefab/$Housing/tmpObject/buildTile.prefab", LoadBottomTileModel, _param);
		}
	}


	private void LoadBottomTileModel(ResLoadParams param, Object obj)
	{
		if (obj == null)
		{	
			return;
		}
		ulong UID = (ulong)param.userdata0;
		// Looked up again because the building may be gone by the time the prefab finishes
		// loading.
		GameObject building = GetBuildingObject(UID);

		if(building == null)
			return;

		EditBuildingBottomObject = (GameObject)GameObject.Instantiate(obj);

		EditBuildingBottomObject.transform.localPosition = building.transform.localPosition;
		EditBuildingBottomObject.transform.localScale = new Vector3((int)param.userdata1 + 0.1f, 0.05f, (int)param.userdata2 + 0.1f);
		EditBuildingBottomObject.SetActive(true);
		EditBuildingBottomObject.transform.parent = BuildingRoot.transform;
	}

	/// <summary>
	/// Copies the pet UIDs and spawns at most one pet, the first in the list. It returns without
	/// spawning when there are no pets or the pet's info is null.
	/// </summary>
	private void LoadPet()
	{
		List<ulong> UIDList = new List<ulong>();
		foreach(ulong uID in Singleton<sdNewPetMgr>.Instance.GetPetList().Keys)
		{
			UIDList.Add(uID);
		}
		
		for(int i = 0; i < 1 && UIDList.Count > 0; i++)
		{
			int randomResult = Random.Range(0,UIDList.Count);
			
			ulong UID = UIDList[i];
			
			sdPetProperty pet = Singleton<sdNewPetMgr>.Instance.GetPetInfo(UID);
			
			if(pet == null ) return;
			
			ResLoadParams _param = new ResLoadParams();
			// This world position maps to tile (27,27): 2.5 + 25 = 27.5, floored to 27.
			_param.pos = new Vector3(2.5f, 0.2f, 2.5f);
			_param.userdata0 = (int)pet.TemplateID;
			_param.userdata1 = UID;
			
			string res = pet.Res;
			
			Singleton<sdResourceMgr>.Instance.LoadResourceFast(res,OnPetLoadModel, _param);
			
			
			
			UIDList.Remove(UID);
		}
	}
	
	
	/// <summary>
	/// Sets the monster fields before Init, clears useAI after it, and loops the walk animation.
	/// The position, first path and PetList entry are added even when the prefab has no
	/// sdGameMonster.
	/// </summary>
	private void OnPetLoadModel(ResLoadParams param, Object obj)
	{
		if (obj == null)
		{
			return;
		}
		
		GameObject go = (GameObject)GameObject.Instantiate(obj);
		
		if(go != null)
		{
			sdGameMonster newMsPet = go.GetComponent<sdGameMonster>();
			if(newMsPet != null)
			{
				newMsPet.templateId = (int)param.userdata0;
				
				newMsPet.bornLive = true;
				newMsPet.DBID = (ulong)param.userdata1;
				newMsPet.ChangeGroupID(GroupIDType.GIT_PlayerA);
				
				newMsPet.Init();
				
				newMsPet.useAI = false;
				
				PetAnimLoop animLoop = go.AddComponent<PetAnimLoop>();
				animLoop.Set("walk01");
			}
			
			go.transform.position = param.pos;
			HousingPet newPet = new HousingPet(go);
			
			MakeNewPath(ref newPet);
			
			PetList.Add(newPet);
		}
	}

	/// <summary>
	/// UID 42 looks up "42"; UID 0 gives "0", which the string overload maps to "NewBuilding".
	/// </summary>
	public GameObject GetBuildingObject(ulong _uID)
	{
		return GetBuildingObject(_uID.ToString());
	}

	public GameObject GetBuildingObject(string _objName)
	{
		GameObject rtnVal = null;

		if(_objName.CompareTo("0") == 0)
			_objName = "NewBuilding";
		try{
			// A missing child makes FindChild return null, and .gameObject then throws; the catch
			// turns that into a null result.
			rtnVal = BuildingRoot.transform.FindChild(_objName).gameObject;
		}
		catch(System.Exception)
		{
			return null;
		}
		return rtnVal;
	}

	/// <summary>
	/// Random.Range with int bounds excludes the maximum, so both target coordinates fall in 0–49.
	/// A null result from FindPath becomes an empty list, which MoveObject treats as finished.
	/// </summary>
	private void MakeNewPath(ref HousingPet _pet)
	{
		Vector2 curPos = GetTileIndexFrom3dPosition(_pet.petObject.transform.position);
		
		int randomResult_x = Random.Range(0, 50);
		int randomResult_z = Random.Range(0, 50);
		
		_pet.path = PathFind.Pathfinding.FindPath(pathGrid, new PathFind.Point((int)curPos.x, (int)curPos.y), new PathFind.Point(randomResult_x,randomResult_z));
		// A null path means no route; an empty path makes MoveObject try another random target next frame.
		if(_pet.path == null) 
		{
			_pet.path = new List<PathFind.Point>();
		}
		_pet.pathIndex = 0;
	}

	/// <summary>
	/// Subtracting -25 adds 25, putting tile (0,0) at world (-25,-25). For example, x = 3.7 gives
	/// floor(28.7) = 28, and x = -25 gives 0.
	/// </summary>
	public Vector2 GetTileIndexFrom3dPosition(Vector3 _pos)
	{
		return new Vector2(
			Mathf.Floor(_pos.x - - 25.0f), 
			Mathf.Floor(_pos.z - - 25.0f)
		);
	}

	/// <summary>
	/// Turns a building's center into its corner tile. For example, x = 1.0 with width 3 gives 26 -
	/// 1.5 = 24.5, rounded up to 25.
	/// </summary>
	public static Vector2 GetTileIndexFrom3dBuildingPosition(Vector3 _pos, int _width, int _height)
	{
		Vector2 rtnVal = new Vector2(
			_pos.x - - 25.0f, 
			_pos.z - - 25.0f
			);

		rtnVal.x -= _width*0.5f;
		rtnVal.y -= _height*0.5f;
		
		rtnVal.x = Mathf.Ceil(rtnVal.x);
		rtnVal.y = Mathf.Ceil(rtnVal.y);

		return rtnVal;
	}

	/// <summary>
	/// A picked UID of 0 means an unplaced new building, so its model is deleted. Otherwise the
	/// model snaps back to the tile stored in HousingDataManager, which drops any uncommitted drag.
	/// The pick, drag target, marker and both panels are then reset.
	/// </summary>
	private void EditEnd()
	{
		GameObject building = GetBuildingObject(SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo.UID);
		if(building != null)
		{
			if(SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo.UID == 0)
			{
				Object.Destroy(building);
			}
			else
			{
				HousingBuildObjectInfo buildObjInfo = Singleton<HousingDataManager>.Instance.GetBuildObjectInfo(SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo.UID);
				building.transform.position = Singleton<HousingDataManager>.Instance.GetCenterPosFromTile(buildObjInfo.PosX, buildObjInfo.PosY, buildObjInfo.Width, buildObjInfo.Height);
			}
			
		}
		SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo = new HousingBuildObjectInfo();
		DragBuildingObject = null;
		
		if(EditBuildingBottomObject != null)
		{
			EditBuildingBottomObject.renderer.material.SetColor("_Color", Color.white);
			EditBuildingBottomObject.SetActive(false);
		}
		
		HousingUI.ThisComponent().ShowBuildingConstructionInfoUI(false, 0);
		HousingUI.ThisComponent().ShowBuildingControlUI(false, 0);
	}
	
	/// <summary>
	/// Ignored during edit mode. The world hit point is mapped to a tile, and the object UID stored
	/// on that tile selects the building. While its BuildTime is still ahead of client time, the
	/// construction panel opens; otherwise the control panel does.
	/// </summary>
	private void OnClick ()
	{

		Debug.Log("OnClick");
		if(EditMode != EDIT_MODE.NONE)
			return;
		
		//터치 위치로 tile 확인
		Vector2 tileIndex = GetTileIndexFrom3dPosition(UICamera.lastWorldPosition);
		HousingTileInfo clickPoint = Singleton<HousingDataManager>.Instance.GetTileInfo((int)tileIndex.x, (int)tileIndex.y);

		//Tile안에 BuildObject ID가 있는지 확인
		HousingBuildObjectInfo buildObjInfo = Singleton<HousingDataManager>.Instance.GetBuildObjectInfo(clickPoint.ObjUID);
			
		// UID 0 is treated as no building on the clicked tile.
		if(buildObjInfo.UID > 0)
		{	
			//BuildObject가 존재함.
			SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo = Singleton<HousingDataManager>.Instance.GetBuildObjectInfo(buildObjInfo.UID);
			
			if( EyeGlobal.GetClientTime(buildObjInfo.BuildTime) > EyeGlobal.GetCurrentClientTime() )
			{
				HousingUI.ThisComponent().ShowBuildingConstructionInfoUI(true, buildObjInfo.UID);
			}
			else
				HousingUI.ThisComponent().ShowBuildingControlUI(true, buildObjInfo.UID);
		}
		
		else
		{
			// On an empty tile, the control panel opens only if an unplaced new building exists;
			// otherwise both panels close.
			GameObject newBuilding = GetBuildingObject("NewBuilding");
			//BuildObject가 없고 newBuilding이 존재함
			if(newBuilding != null)
			{
				HousingUI.ThisComponent().ShowBuildingControlUI(true, 0);
			}
			else
			{
				HousingUI.ThisComponent().ShowBuildingConstructionInfoUI(false, 0);
				HousingUI.ThisComponent().ShowBuildingControlUI(false, 0);
			}
		}
	}

	private void OnSelect(bool _selected)
	{
		Debug.Log("_selected :" + _selected);
	}

	/// <summary>
	/// Acts only on release and only when Camera.main exists. Unlike OnClick, any BuildTime above 0
	/// opens the construction panel, without a comparison to the current time.
	/// </summary>
	private void OnPress(bool _isDown)
	{
		if(!_isDown)
		{
			HousingBuildObjectInfo buildObjInfo = SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo;
			if(Camera.main != null)
			{		
				if(buildObjInfo.UID > 0)
				{	
					if(buildObjInfo.BuildTime > 0)
					{
						HousingUI.ThisComponent().ShowBuildingConstructionInfoUI(true, buildObjInfo.UID);
					}
					else
						HousingUI.ThisComponent().ShowBuildingControlUI(true, buildObjInfo.UID);
					
				}
				else
				{
					//건물이 피킹 객체가 아니다.
					GameObject builing = GetBuildingObject("NewBuilding");
					//BuildObject가 없고 newBuilding이 존재함
					if(builing != null)
					{
						HousingUI.ThisComponent().ShowBuildingControlUI(true, 0);
					}
				}
			}
		}

		Debug.Log ("_isDown :" + _isDown);
	}

	/// <summary>
	/// Both panels close. In edit mode, the drag grabs the building only if the press lies inside
	/// the picked building's footprint, and HousingInPutManager's isActive is cleared until
	/// OnDragEnd. Outside edit mode, the pick is cleared.
	/// </summary>
	private void OnDragStart ()
	{
		HousingUI.ThisComponent().ShowBuildingConstructionInfoUI(false, 0);
		HousingUI.ThisComponent().ShowBuildingControlUI(false, 0);

		if(EditMode == EDIT_MODE.BUILDING_EDIT)
		{
			if(isObjectPicked())
			{
				SingletonInOneScene<HousingInPutManager>.Instance.isActive = false;
			
				DragBuildingObject = GetBuildingObject(SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo.UID);
			}
			else
			{
				DragBuildingObject = null;
			}
			
		}
		else
		{
			SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo = new HousingBuildObjectInfo();
		}
	}

	private void OnDragEnd()
	{
		if(DragBuildingObject != null)
		{	
			HousingBuildObjectInfo objInfo = SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo;
			// Stores where the drag left the model, for the later move request to use.
			objInfo.WorldPosition = DragBuildingObject.transform.localPosition;
			SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo = objInfo;
		}

		SingletonInOneScene<HousingInPutManager>.Instance.isActive = true;
	}

	/// <summary>
	/// Snaps the model to the center for the tile under the pointer, then shifts it back by half
	/// the footprint, truncated: width 3 shifts by 1, width 1 by 0. Validity is checked again, and
	/// the marker recolored, only when the model's position changes.
	/// </summary>
	private void OnDrag (Vector2 _delta)
	{
		if(EditMode == EDIT_MODE.BUILDING_EDIT)
		{
			if(DragBuildingObject != null)
			{	
				Vector2 tileIndex = GetTileIndexFrom3dPosition(UICamera.lastWorldPosition);
				DragBuildingObject.transform.localPosition = Singleton<HousingDataManager>.Instance.GetCenterPosFromTile((int)tileIndex.x,(int)tileIndex.y,SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo.Width, SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo.Height);

				int tmpx = (int)(SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo.Width *0.5f);
				int tmpy = (int)(SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo.Height *0.5f);

				DragBuildingObject.transform.localPosition = new Vector3(DragBuildingObject.transform.localPosition.x - tmpx, DragBuildingObject.transform.localPosition.y , DragBuildingObject.transform.localPosition.z - tmpy);
				if(EditBuildingBottomObject != null)
				{
					if(EditBuildingBottomObject.transform.localPosition != DragBuildingObject.transform.localPosition)
					{
						HousingBuildObjectInfo objInfo = SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo;
						objInfo.WorldPosition = DragBuildingObject.transform.localPosition;
						SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo = objInfo;
						if(!Singleton<HousingDataManager>.Instance.isValidConstruction(SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo))
						{
							EditBuildingBottomObject.renderer.material.SetColor("_Color", Color.red);
						}
						else
						{
							EditBuildingBottomObject.renderer.material.SetColor("_Color", Color.white);
						}
					}
					EditBuildingBottomObject.transform.localPosition = DragBuildingObject.transform.localPosition;
				}
			}
		}
	}
	
	private bool isObjectPicked()
	{
		bool rtnVal = false;
		
		HousingBuildObjectInfo objInfo = SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo;
		
		GameObject building = GetBuildingObject(SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo.UID);
		if(building == null)
			return false;
		
		// Footprint rectangle centered on the model in world x/z. A building at x=4, z=6 that is
		// 2×3 covers x 3–5 and z 4.5–7.5. Contains reads the Vector3's x and y, which hold the
		// pointer's world x and z.
		rtnVal = new Rect(building.transform.position.x - (objInfo.Width*0.5f),  
		                  building.transform.position.z - (objInfo.Height*0.5f),  
		                  (float)objInfo.Width,  
		                  (float)objInfo.Height).Contains(new Vector3(UICamera.lastWorldPosition.x, UICamera.lastWorldPosition.z,0));
		
		return rtnVal;
	}

	public void OnObjecLoadModel(ResLoadParams param, Object obj)
	{
		if (obj == null)
		{	
			return;
		}
	}

	public bool BuildingObject(int _tileX, int _tileY, int _bId, ulong _uId)
	{
		return true;

	}

	public Vector3 GetCenterPosFromTile(Rect rect)
	{
		// Rect fields are truncated to int before the lookup.
		return Singleton<HousingDataManager>.Instance.GetCenterPosFromTile((int)rect.x, (int)rect.y, (int)rect.width, (int)rect.height);
	}

	public Vector2 GetTileFromObject(GameObject go)
	{
		return new Vector2();
	}

	public static Quaternion GetRotFromVectors(Vector3 startPos, Vector3 EndPos)
	{ 
		// 57.29578 converts radians to degrees. An end point straight along +x from the start
		// gives atan2(1,0) = 90°, negated to -90°.
		return Quaternion.Euler(0, -Mathf.Atan2(EndPos.x - startPos.x, EndPos.z - startPos.z) * 57.29578f, 0);
	}
}
