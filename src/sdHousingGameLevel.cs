/*
 * Sets up the housing level. Awake registers it as the current level, takes any pending level type
 * and test mode, finds the level root and birth point, and creates the main camera and an effect
 * node. Start brings in music and UI, hides the town, shows the housing UI and initialises the
 * housing object manager before reporting that loading has finished.
 */
using UnityEngine;
using System.Collections;

public class sdHousingGameLevel : sdGameLevel 
{
	private HousingObjectManager objectManager;

	protected override void Awake()
	{
		sdGameLevel.instance = this;
		// The pending type is reset to None once taken, so a later level load does not reuse it.
		if( sdGameLevel.NextLevelType != sdGameLevel.LevelType.None )
		{
			levelType = sdGameLevel.NextLevelType;
			sdGameLevel.NextLevelType = sdGameLevel.LevelType.None;
		}

		// A database value of -1 keeps the serialized testMode; 1 turns it on and anything else
		// turns it off.
		if( sdGlobalDatabase.Instance.TestMode != -1 )
			testMode = sdGlobalDatabase.Instance.TestMode == 1;

		if( testMode )
		{
			AutoMode = testAuto;
			sdBigMemory.Init();
		}

		initGlobalResource();
		sdTime.timeScale = 1;

		levelRoot = GameObject.Find("@GameLevel");
		if( levelRoot == null )
		{
			Debug.LogError("Must have a @GameLevel top level gameobject!");
			// Returning here skips the camera and effect node setup.
			return;
		}

		birthObject = GameObject.Find("@BirthPoint");
		if( birthObject == null )
		{
			Debug.LogError("Must have a @BirthPoint gameobject!");
			return;
		}
		birthPosition = birthObject.transform.position;
		birthDirection = birthObject.transform.rotation;

		mainCamera = createMainCamera();
		if( mainCamera != null )
		{
			Vector3 charPos = birthPosition;
			Vector3 camPos = mainCamera.transform.position;
			// Unit vector from the birth point toward the camera.
			charToCameraDirection = camPos - charPos;
			charToCameraDirection.Normalize();
		}

		// 이펙트 노드 생성
		effectNode = new GameObject();
		effectNode.name = "@GameEffect";
		effectNode.transform.parent = transform;
		effectNode.transform.localPosition = Vector3.zero;
		effectNode.transform.localRotation = Quaternion.identity;
		effectNode.transform.localScale = Vector3.one;

		m_iLevelDifficulty = -1;
		m_iLevelDifficulty = sdGlobalDatabase.Instance.LevelDifficulty;
	}
	protected override void Start()
	{
		FadeBgm( Fade.In );
		if( sdConfDataMgr.Instance().commonAtlas3 == null )
			sdConfDataMgr.Instance().LoadCommon3Atlas();

		// Clears callbacks on the character held before it is replaced from the global database
		// below.
		if (mainChar != null)
		{
			// town 재진입시의 콜백 설정
			mainChar.acb = null;
			mainChar.NotifyKilled = null;
		}

		if (Singleton<sdUICharacter>.Instance.GetTownUI() == null)
		{
			Singleton<sdUICharacter>.Instance.LoadTownUI();
		}
		else
		{
			Singleton<sdUICharacter>.Instance.GetTownUI().SetActive(true);
		}
		sdTown.ThisComponent().gameObject.SetActive(false);
		UIMgr.Show( eUI.HOUSING , null );
		mainChar = sdGlobalDatabase.Instance.mainChar;
		

		objectManager = GameObject.Find("Housing").GetComponent<HousingObjectManager>();
		if(objectManager != null)
			objectManager.Init();

		sdLevelLoading.OnLevelLoadFinish();
	}

	protected override void Update()
	{
		base.Update();
	}

	IEnumerator initHousingLevel()
	{
		// Waits for two end-of-frames before activating the main camera.
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		if( mainCamera )
		{
			mainCamera.gameObject.SetActive(true);
		}

	}
	

	public override void OnDestroy()
	{	
		base.OnDestroy();
		
		if( sdTownTopUI.ThisComponent() != null )
			sdTownTopUI.ThisComponent().SetInfo( false , string.Empty );
	}

}
