/*
 * Guild-area level that makes itself the current level in Awake and builds the scene in Start
 * through a fixed initialization sequence. Every frame it pumps SGDP processing, the FPS display,
 * editor input and a network notification. InitUI waits for the town top UI to exist and switches
 * it to Guild mode; OnDisable puts it back to World mode and hides all UI. A back action with no
 * parent opens the world map and removes its own handler.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Town 기능을 갖고 있는 Level에 필요한 기능을 넣어둔다.
/// </summary>
public class eyeGuildLevel : sdGameLevel
{
	// ---------- methods
	public eyeGuildLevel()
	{

	}
	
	override protected void Awake()
	{
		instance = this;
		NextLevelType = LevelType.None;
	}

	override protected void Start()
	{
		Initialize();
	}
	
	override protected void Update()
	{
		SGDP.GetInstance().Process();
		
		ShowFps();
		
		UpdateInput_In_Editor();
		
		SDNetGlobal.UpdateCS_SELF_CUR_PRO_NTF();
	}

	private void OnDisable()
	{
		if(null != sdTownTopUI.ThisComponent()) 
			sdTownTopUI.ThisComponent().ModeAccessor = sdTownTopUI.ENUM_MODE.World;

		UIMgr.Hide_all();

	}

	void Initialize()
	{
		sdTime.timeScale = 1.0f;
		
		initGlobalResource();
		
		InitLevelRoot();
		
		InitBirthPos();
		
		InitCamera();
		InitDirection();
		
		createJoyStickCtrl();
		
		InitScriptRoot();
		
		FadeBgm(Fade.In);

		InitPlayer();

		NotifyLevelStart();
		
		HideCollider_In_Editor();
		
		// UICamera.currentCamera is used only when no camera was already assigned.
		if (m_UICamera == null)
			m_UICamera = UICamera.currentCamera;

		StartCoroutine(InitUI());

		// Paired with the removal in OnBackNoParent, so each subscription handles at most one back
		// action.
		UIMgr.OnBackNoParent += OnBackNoParent;
	}

	void OnBackNoParent()
	{
		Singleton<sdUICharacter>.Instance.ShowFullScreenUI(true);
		sdUICharacter.JumpToWorldMap();
		UIMgr.OnBackNoParent -= OnBackNoParent;
	}

	IEnumerator InitUI()
	{
		sdLevelLoading.OnLevelLoadFinish();

		UIMgr.Hide_all();

		Singleton<sdUICharacter>.Instance.ShowTownTopUI();
		// The top UI may be created later, so this polls each frame and never gives up.
		while( null == sdTownTopUI.ThisComponent() ) 
			yield return null;

		sdTownTopUI.ThisComponent().ModeAccessor = sdTownTopUI.ENUM_MODE.Guild;
		sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText( "554")) ;//길드

		yield return null;
	}



	// -----------------
	// guild UI function
	// -----------------
	public void OnclickGuildRoomWnd()
	{
		UIMgr.Show(eUI.GUILD_ROOM, null);
	}

	public void OnClickGuildPrayWnd()
	{
		UIMgr.Show(eUI.GUILD_PRAY, null);
	}

	public void OnClickGuildShopWnd()
	{
		UIMgr.Show(eUI.GUILD_SHOP, null);
	}

	public void OnClickGuildPartyWnd()
	{
		UIMgr.Show(eUI.GUILD_SHOP, null);
	}

	public void OnClickGuildTechWnd()
	{
		UIMgr.Show(eUI.GUILD_SHOP, null);
	}

}
