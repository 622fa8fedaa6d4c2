/*
 * Floating building control panel. ShowUI picks one of three child panels (normal, edit or user
 * check) from the housing edit mode and the building's status, places the panel above the building
 * on screen and remembers its UID. The button handlers then act on that UID or on the object
 * picked by HousingInPutManager: they open the info or level-up windows, switch edit mode through
 * the static SwitchEditMode delegate, or send building-operation requests to the server through
 * HousingMsg.
 */
using UnityEngine;

public class BuildingControlUI : MonoBehaviour
{
	/// <summary>
	/// These values index into UIObject, and UI_MAX is the count, so the array holds three panels.
	/// </summary>
	public enum UI
	{
		UI_NORMAL,
		UI_EDIT,
		UI_USERCHECK,
		UI_MAX,
	}

	/// <summary>
	/// The move and cancel buttons invoke this without a null check, so a handler must be assigned
	/// before either button is used.
	/// </summary>
	public static System.Action<HousingObjectManager.EDIT_MODE> SwitchEditMode;
	
	[SerializeField]
	private GameObject[] UIObject = new GameObject[(int)UI.UI_MAX];

	private ulong curBuildingUID = 0;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnEnable ()
	{
	}

	public void ShowUI(ulong _uID)
	{
		gameObject.SetActive(true);

		// Every panel is hidden first, so only the one chosen by the branch below is left active.
		foreach(GameObject obj in UIObject)
		{
			obj.SetActive(false);
		}

		HousingBuildObjectInfo objInfo = new HousingBuildObjectInfo();

		if(HousingObjectManager.EditMode == HousingObjectManager.EDIT_MODE.BUILDING_EDIT)
		{
			UIObject[(int)UI.UI_EDIT].SetActive(true);

			objInfo = SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo;
		}
		else
		{
			objInfo = Singleton<HousingDataManager>.Instance.GetBuildObjectInfo(_uID);
			// A nonzero Status whose BuildTime has already passed on the client clock shows the
			// user-check panel; otherwise the normal panel is shown.
			if(objInfo.Status != 0 && EyeGlobal.GetClientTime(objInfo.BuildTime) < EyeGlobal.GetCurrentClientTime())
			{
				UIObject[(int)UI.UI_USERCHECK].SetActive(true);
			}
			else
			{
				UIObject[(int)UI.UI_NORMAL].SetActive(true);
			}
		
		}
		// The building is projected from the main 3D camera to viewport coordinates, then back
		// into the UI camera's world space, and raised 0.3 units so the panel sits above the
		// building.
		Vector3 worldPos = Camera.main.WorldToViewportPoint(objInfo.WorldPosition);			
		Vector3 uiPos = UICamera.mainCamera.ViewportToWorldPoint(worldPos);
		
		Vector3 uiWorldPos = new Vector3(uiPos.x, uiPos.y + 0.3f, 0.0f);
		gameObject.transform.position = uiWorldPos;


		// The info and level-up buttons read this UID, so ShowUI must run before they are used.
		curBuildingUID = _uID;

	}

	public void HideUI()
	{
		gameObject.SetActive(false);
	}

	public void TouchMoveBtn()
	{
		SwitchEditMode((HousingObjectManager.EDIT_MODE.BUILDING_EDIT));

		foreach(GameObject obj in UIObject)
		{
			obj.SetActive(false);
		}
		UIObject[(int)UI.UI_EDIT].SetActive(true);
	}

	public void TouchInfoBtn()
	{		
		HousingUI.ThisComponent().ShowBuildInfoUI(true, curBuildingUID);
	}

	public void TouchLvUpBtn()
	{
		HousingUI.ThisComponent().ShowLevelUpInfoUI(true, curBuildingUID);
	}

	public void TouchConfirmBtn()
	{
		if(Singleton<HousingDataManager>.Instance.isValidConstruction(SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo) == false)
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg("inValid Build Area!!");			
			return;
		}
		
		HeaderProto.EBuildingOperate operate = HeaderProto.EBuildingOperate.EBuildingOperate_Move;
		
		// The request type is chosen here: a UID already in the placed-building table is a move,
		// one in storage is a deploy, and anything else is new construction.
		if(Singleton<HousingDataManager>.Instance.GetBuildObjectInfo(SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo.UID).BID > 0)
		{
			operate = HeaderProto.EBuildingOperate.EBuildingOperate_Move;
		}
		else if(Singleton<HousingDataManager>.Instance.GetStorageObjectInfo(SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo.UID).BID > 0)
		{
			operate = HeaderProto.EBuildingOperate.EBuildingOperate_Deploy;
		}
		else
		{
			operate = HeaderProto.EBuildingOperate.EBuildingOperate_Construct;
		}
		
		HousingBuildObjectInfo killBuildingObjectInfo = SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo;
		// The server takes tile coordinates, so the picked object's world position is converted
		// back to a tile index using its footprint size.
		Vector2 tileIndex = HousingObjectManager.GetTileIndexFrom3dBuildingPosition(killBuildingObjectInfo.WorldPosition, killBuildingObjectInfo.Width, killBuildingObjectInfo.Height);
		HousingMsg.send_BUILDING_OPERATE_REQ(SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo.UID, killBuildingObjectInfo.BID, operate, (int)tileIndex.x, (int)tileIndex.y);
		return;
	}

	public void TouchCompleteConfirmBtn()
	{

		HousingBuildObjectInfo killBuildingObjectInfo = SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo;
		// Sends a Complete operation for the picked object at its current tile.
		Vector2 tileIndex = HousingObjectManager.GetTileIndexFrom3dBuildingPosition(killBuildingObjectInfo.WorldPosition, killBuildingObjectInfo.Width, killBuildingObjectInfo.Height);
		HousingMsg.send_BUILDING_OPERATE_REQ(SingletonInOneScene<HousingInPutManager>.Instance.PickedObjectInfo.UID, killBuildingObjectInfo.BID, HeaderProto.EBuildingOperate.EBuildingOperate_Complete, (int)tileIndex.x, (int)tileIndex.y);
		return;		
	}

	public void TouchCancleBtn()
	{
		SwitchEditMode(HousingObjectManager.EDIT_MODE.NONE);
	}

	public void ShowBuildingControlUI(bool _show)
	{
	}

	private void ShowSubUI(UI _ui, bool _show)
	{
		if(_ui < UI.UI_MAX)
		{
			if(UIObject[(int)_ui] != null)
			{
				UIObject[(int)_ui].SetActive(_show);
			}
		}
	}

}
