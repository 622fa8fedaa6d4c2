/*
 * Drives a full-screen loading screen that survives scene changes and reports level-load progress
 * from a bitmask of pending parts. Init loads the prefab once, and OnLoad_Prefab finds its widgets
 * and preloads the tip atlases. ActiveLoadingUI picks the image and text, sets the pending mask
 * through InitWeight, turns the loading camera on and starts the updateProcess coroutine. Other
 * systems clear mask bits through the On...Finish callbacks, and the coroutine turns the remaining
 * weights into a percentage. When the mask reaches zero, it runs the finish actions, waits for
 * town or select-role characters, and then hides the loading camera.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class sdLevelLoading : MonoBehaviour
{
	/// <summary>
	/// Set only in OnLoad_Prefab, so Init treats a non-null root as "prefab already loaded" and
	/// never instantiates it twice.
	/// </summary>
	static GameObject m_GO_root = null;
	public static GameObject m_uiCamera = null;

	static UILabel m_lb_main_normal = null;
	static UILabel m_lb_main_pvp = null;
	static UILabel m_lbProgress = null;
	static UILabel m_lb_tips = null;
	static UISlider m_sl_progress = null;
	static UISprite m_sp_main = null;

	/// <summary>
	/// Filled by OnPreLoad, one entry per loaded atlas; Set_Image finds its atlas here by name, so
	/// only preloaded atlases can be shown.
	/// </summary>
	static List<UIAtlas> m_list_atlas = new List<UIAtlas>();
	/// <summary>
	/// Cleared on every ActiveLoadingUI call and run once, when the pending mask first reaches
	/// zero.
	/// </summary>
	static List<EventDelegate> m_FinishEvent = new List<EventDelegate>();
	static sdGameLevel.LevelType m_LevelType = sdGameLevel.LevelType.None;
	static sdHashtable m_hs_tips;
	static int m_total_tip;
	
	public static void Init()
	{
		if (m_GO_root != null)
			return;

		ResLoadParams param = new ResLoadParams();
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/$LevelLoading/LevelLoadingPrefab.prefab",
			new ResLoadDelegate(OnLoad_Prefab), param);
	}

	/// <summary>
	/// Must run before the prefab callback, because m_total_tip bounds both the atlas preload loop
	/// and the random tip index; until then the count is 0 and nothing is preloaded.
	/// </summary>
	static public void Reload_table()
	{
		m_hs_tips = sdConfDataMgr.Instance().GetTable("levelLoadingTips");
		m_total_tip = m_hs_tips.Count;
	}
	
	static public void OnLoad_Prefab(ResLoadParams param, Object obj)
	{
		GameObject ui = Instantiate(obj) as GameObject;
		ui.transform.parent = null;
		DontDestroyOnLoad(ui);
		
		m_uiCamera = ui.transform.FindChild("UICameraloading").gameObject;
		m_GO_root = m_uiCamera.transform.FindChild("Anchorloading").FindChild("root").gameObject;

		m_lbProgress = m_GO_root.transform.FindChild("lb_progress").GetComponent<UILabel>();
		m_sp_main = m_GO_root.transform.FindChild("sp_main").GetComponent<UISprite>();
		m_lb_main_normal = m_GO_root.transform.FindChild("lb_main_normal").GetComponent<UILabel>();
		m_lb_main_pvp = m_GO_root.transform.FindChild("lb_main_pvp").GetComponent<UILabel>();
		m_sl_progress = m_GO_root.transform.FindChild("sl_progress").GetComponent<UISlider>();
		m_lb_tips = m_GO_root.transform.FindChild("lb_tips").GetComponent<UILabel>();

		// Atlases are preloaded before any Set_Image call can look them up; ResetProgress and
		// SetSceneVisible(true) then leave the loading camera off until ActiveLoadingUI.
		PreLoad_All_Image();
		OnNextTextureLoadFinish();
		
		ResetProgress();
		SetSceneVisible(true);
	}

	/// <summary>
	/// Each tip's spriteID has the form "atlas/sprite"; each atlas name is collected once, so
	/// "A/x", "A/y" and "B/z" load only A and B.
	/// </summary>
	private static void PreLoad_All_Image()
	{
		List<string> atlasList = new List<string>();
		for (int i = 0; i < m_total_tip; ++i)
		{
			sdHashtable hsTip = (sdHashtable)m_hs_tips.ValueByIndex(i);

			string spriteID = (string)hsTip["spriteID"];
			string[] sprites = spriteID.Split('/');
			string cur_atlas = sprites[0];

			if (atlasList.Contains(cur_atlas))
				continue;

			atlasList.Add(cur_atlas);
		}

		for (int i = 0; i < atlasList.Count; ++i)
		{
			string cur_atlas = atlasList[i];
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/$LevelLoading/" + cur_atlas + ".prefab",
				new ResLoadDelegate(OnPreLoad), null, typeof(UIAtlas));
		}
	}

	static void OnPreLoad(ResLoadParams param, Object obj)
	{
		UIAtlas m_go = (UIAtlas)obj;
		m_list_atlas.Add(m_go);
	}

	/// <summary>
	/// Called on the component found on the progress label, which sits under the DontDestroyOnLoad
	/// root, so the coroutine keeps running across scene loads.
	/// </summary>
	public void StartUpdate()
	{
		Singleton<eyeCharacterLoader>.Instance.RemoveAll();
		StartCoroutine(updateProcess());
	}

	/// <summary>
	/// Loops forever and does nothing while m_bStart is false. While bits are pending, it shows
	/// weighted progress and adds frame time to accumeTime. When the mask is zero, it clears
	/// m_bStart first, so the finish block runs once per activation.
	/// </summary>
	static IEnumerator updateProcess()
	{
		float fProgress = 0f;
		float accumeTime = 0f;
		float tempProgress = 0f;
		while (true)
		{
			if (m_bStart)
			{
				if (m_levelprogressFlag == 0)
				{
					m_bStart = false;

					LevelLoadingFinish();

					if (m_FinishEvent.Count != 0)
						EventDelegate.Execute(m_FinishEvent);

					if (EyeGlobal.IsWorldMap("now"))
					{
						// 基地人物模型加载
						while (Singleton<sdUICharacter>.Instance.GetTownUI() == null)
						{
							// Creeps toward 1 while the town UI loads, with smaller steps after
							// longer weighted phases: fProgress 0.5, accumeTime 2 s and deltaTime
							// 0.02 give 0.5*0.02/8 = 0.00125 added per frame, capped at 1.
							float prg = (1.0f - fProgress) * Time.deltaTime /(accumeTime * 4);
							tempProgress += prg;
							float tmp = tempProgress + fProgress;
							if (1.0f <= tmp ) { tmp = 1.0f; }
							int progress = (int)(tmp * 100);
							m_lbProgress.text = progress.ToString() + "%";
							m_sl_progress.value = tmp;
							fProgress = tmp;

							yield return null;
						}

						// 基地人物模型二阶段加载wait
						if (null != Singleton<sdGlobalDatabase>.Instance.mainChar)
						{
							// Here fProgress is not updated, so each step stays based on its value
							// at loop entry while tempProgress keeps growing; the cap still holds
							// the bar at 1.
							while (!Singleton<sdGlobalDatabase>.Instance.mainChar.IsVisible)
							{
								float prg = (1.0f - fProgress) * Time.deltaTime / (accumeTime * 4);
								tempProgress += prg;
								float tmp = tempProgress + fProgress;
								if (1.0f <= tmp) { tmp = 1.0f; }
								int progress = (int)(tmp * 100);
								m_lbProgress.text = progress.ToString() + "%";
								m_sl_progress.value = tmp;

								yield return null;
							}
						}
 					}
					else if ("$SelectRole" == Application.loadedLevelName)
					{
						// select role character load
						if (SDNetGlobal.playerList[0] != null || SDNetGlobal.playerList[1] != null ||
							SDNetGlobal.playerList[2] != null || SDNetGlobal.playerList[3] != null)
						{
							// This waits only if one of the first four role slots holds a player:
							// first for the window, then for its SelectChar component, then for
							// that component to report its character loaded.
							while (Singleton<sdUICharacter>.Instance.selectRoleWnd == null)
							{
								yield return null;
							}

							SelectChar selectChar = Singleton<sdUICharacter>.Instance.selectRoleWnd.GetComponent<SelectChar>();
							while (selectChar == null)
							{
								yield return null;
								selectChar = Singleton<sdUICharacter>.Instance.selectRoleWnd.GetComponent<SelectChar>();
							}

							while (!selectChar.IsLoadedCharacter)
							{
								yield return null;
							}
						}
					}

					m_lbProgress.text = "100%";
					m_sl_progress.value = 1.0f;

					// The 100% state stays on screen for 0.2 s before the screen is hidden.
					yield return new WaitForSeconds(0.2f);
					
					ResetProgress();

					// For PVE the scene is not made visible here; the team load-progress window is
					// shown only when more than one teammate id exists.
					if (sdGameLevel.instance.levelType != sdGameLevel.LevelType.PVE)
						SetSceneVisible(true);
					else
					{
						ulong[] ids = Singleton<sdTeamMgr>.Instance.GetTeamerIds();
						if (ids != null && ids.Length > 1)
						{
							Singleton<sdUICharacter>.Instance.ShowPveLoadProgressWnd(ids);
						}
					}
				}
				else
				{
					fProgress = ComputateProgress();
					int progress = (int)(fProgress * 100);
					m_lbProgress.text = progress.ToString() + "%";
					m_sl_progress.value = fProgress;

					accumeTime += Time.deltaTime;
				}
			}
			yield return null;
		}
	}

	/// <summary>
	/// Sums the weights of the bits still set, with bit 3 scaled by the bundle's unfinished
	/// fraction. With total 151 and only bit 3 pending at bundle progress 0.4, left =
	/// (uint)(150*0.6) = 90, giving (151-90)/151 ≈ 0.40.
	/// </summary>
	static float ComputateProgress()
	{
		float progress = 0f;
		uint leftWeight = 0;
		for (int i = 0; i < m_weightArray.Length; i++)
		{
			if ((m_levelprogressFlag & (1 << i)) != 0)
			{
				if (i == 3) // Bundle
				{
					leftWeight += (uint)((float)m_weightArray[i] * (1f - Singleton<BundleGlobal>.Instance.GetLevelProgress()));
				}
				else
				{
					leftWeight += m_weightArray[i];
				}
			}
		}
		// Every weight is at least 1 and bits are only ever cleared after InitWeight, so a
		// non-zero mask always comes with a non-zero total.
		progress = ((float)(m_totalWeight - leftWeight)) / (float)m_totalWeight;
		return progress;
	}

	public static void UnactiveLoadingUI()
	{
		SetSceneVisible(true);
	}

	public static void ActiveLoadingUI(int idx)
	{
		// Both indexes open a WorldMap load and differ only in the localized title text.
		if (idx == 0)
			ActiveLoadingUI(sdGameLevel.LevelType.WorldMap, EyeLocale.GetLocalText("5475"), null);//基地入口
		else
			ActiveLoadingUI(sdGameLevel.LevelType.WorldMap, EyeLocale.GetLocalText("5476"), null);// World入口
	}

	private static void ResetProgress()
	{
		m_lb_tips.text = null;
		m_lbProgress.text = "100%";
		m_sl_progress.value = 1.0f;
	}

	public static void ActiveLoadingUI(sdGameLevel.LevelType leveltype, string strLevelName, EventDelegate finishEvent = null, string roleName = "", string roleName2 = "")
	{
		// These PK-style types show the tip at index 0 and an "A vs B" line using NGUI colour tags
		// instead of the level name.
		if (leveltype == sdGameLevel.LevelType.PVP ||
			leveltype == sdGameLevel.LevelType.WorldHero ||
			leveltype == sdGameLevel.LevelType.PVP_Sync)
		{
			Set_Image(true);
			m_lb_main_normal.text = string.Empty;
			m_lb_main_pvp.text = roleName + " [ff3333]vs[-] " + roleName2;
		}
		else
		{
			Set_Image(false);
			m_lb_main_normal.text = strLevelName;
			m_lb_main_pvp.text = string.Empty;

		}

		m_LevelType = leveltype;
		// Bundle progress is reset so bit 3's weight starts fully pending for this load.
		Singleton<BundleGlobal>.Instance.ClearProgress();

		m_FinishEvent.Clear();

		if (null != finishEvent)
			m_FinishEvent.Add(finishEvent);

		// m_bStart is set before InitWeight, but the coroutine reads the mask only on its next
		// tick; a level type with no mask entry therefore finishes on the first frame.
		m_bStart = true;
		InitWeight(leveltype);
		OnNextTextureLoadFinish();

		// loading条归零
		m_sl_progress.value = 0f;

		m_sp_main.gameObject.SetActive(true);
		m_lbProgress.gameObject.SetActive(true);

		SetSceneVisible(false);
		if (m_lbProgress != null)
		{
			sdLevelLoading loading = m_lbProgress.GetComponent<sdLevelLoading>();
			if (loading != null)
				loading.StartUpdate();
		}
		// 只有在地下城时保证每次都从头开始
		if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.DeadOrAlive)
			m_chaosChar = 0;

		if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVP ||
			sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldHero || 
			sdGameLevel.instance.levelType == sdGameLevel.LevelType.FmTower )
			m_levelAnimationDoor = 0;

		m_petCount = 0;

		GameObject scrolTextWnd = Singleton<sdUICharacter>.Instance.scrolTextWnd;
		if (scrolTextWnd != null)
		{
			sdScrollTextWnd tempWnd = scrolTextWnd.GetComponent<sdScrollTextWnd>();
			if (tempWnd != null) tempWnd.SetStop(true);
		}
	}

	private static void Set_Image(bool _IsPk)
	{
		string atlasName = "LoadingImg_atlas_01";
		string spriteName = "id_2";
		string tipsMsg = "loading....";

	    int index = 0;
		// The integer Random.Range excludes its upper bound, so normal loads pick rows 1 to
		// m_total_tip-1, and PK loads always use row 0.
		if (_IsPk == false)
            index = UnityEngine.Random.Range(1, m_total_tip);

		if (null != m_hs_tips)
		{
			sdHashtable hsTip = ((sdHashtable)m_hs_tips.ValueByIndex(index));

			string spriteID = (string)hsTip["spriteID"];
			string[] sprites = spriteID.Split('/');
			atlasName = sprites[0];
			spriteName = sprites[1];
			tipsMsg = (string)hsTip["tips"];
		}

		UIAtlas m_go = null;
		for (int i = 0; i < m_list_atlas.Count; ++i)
		{
			UIAtlas atlas = m_list_atlas[i];
			if (atlas.name.Equals(atlasName))
			{
				m_go = atlas;
				break;
			}
		}

		// If the atlas was not preloaded, the previous sprite stays on screen and only an error is
		// logged.
		if (m_go != null)
		{
			m_sp_main.atlas = m_go;
			m_sp_main.spriteName = spriteName;
		}
		else
		{
			Debug.LogError("idx = " + index + " , Loading Image NULL  statlas = " + atlasName);
		}
		
		m_lb_tips.text = tipsMsg;

		// 纯显示，直接算完成
		OnNextTextureLoadFinish();
	}

	/// <summary>
	/// Builds the pending mask and its total weight. For PVP the mask starts as 1|16;
	/// OnSelfLoadFinish clears bit 0, leaving bit 4 with a total weight of 1. Types missing from
	/// m_levelProgress get mask 0 and total 0.
	/// </summary>
	private static void InitWeight(sdGameLevel.LevelType levelType)
	{
		m_totalWeight = 0;
		m_levelprogressFlag = 0;
		if (m_levelProgress.ContainsKey((int)levelType))
		{
			m_levelprogressFlag = (uint)m_levelProgress[(int)levelType];
			// 自己流程无条件加载
			OnSelfLoadFinish();
			int nMapType = 0;
			if (nMapType == 0)
			{
				// Subtracting 2 and 4 from uint.MaxValue gives masks that clear bits 1 and 2.
				m_levelprogressFlag &= (uint.MaxValue - 2);
				m_levelprogressFlag &= (uint.MaxValue - 4);
			}
			else if (nMapType == 1)
				m_levelprogressFlag &= (uint.MaxValue - 4);
		}
		// The total is taken after the self bit is cleared, so it covers only the parts still
		// awaited.
		for (int i = 0; i < m_weightArray.Length; i++)
		{
			if ((m_levelprogressFlag & (1 << i)) != 0)
			{
				m_totalWeight += m_weightArray[i];
			}
		}
	}

	public static bool m_bStart = false;

	public static uint m_totalWeight = 0;

	/// <summary>
	/// Bit i set means the part weighted by m_weightArray[i] is still loading; the loading screen
	/// finishes when the mask is zero.
	/// </summary>
	private static uint m_levelprogressFlag = 0;

	// 0 Player, 1 Effect 2 Scene 3 Bundle 4 OtherChar 5 Animtion 6 Tick Sound, 7 Texture, 8 Pet
	public static uint[] m_weightArray = new uint[] { 2, 1, 1, 150, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };

	static float m_fprogressWidth = 600.0f;
	public static int m_chaosChar = 0;

	public static int m_levelAnimationDoor = 0;

	public static int m_petCount = 0;

	/// <summary>
	/// Maps a level type to its starting pending mask; both entries mark bits 0 and 4.
	/// </summary>
	public static System.Collections.Hashtable m_levelProgress = new Hashtable() { { (int)sdGameLevel.LevelType.FmTower, 1u | 16u }, { (int)sdGameLevel.LevelType.PVP, 1u | 16u } };

	public static float m_loadtime = 0f;
	
	/// <summary>
	/// The loading camera is active exactly when the scene is hidden, so IsSceneLoadComplete reads
	/// its state. Showing the scene logs the time since the first hide and resets the timer.
	/// </summary>
	public static void SetSceneVisible(bool bVisible)
	{
		m_uiCamera.SetActive(!bVisible);
		if (bVisible) 
		{
			Debug.Log("load scene " + Application.loadedLevelName + " time is " + (Time.realtimeSinceStartup - m_loadtime));
			m_loadtime = 0f;

            if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldMap)
            {
                Singleton<PartyBannerMgr>.Instance.m_CharacterLoaded = true;
                Singleton<FantasyCubeMgr>.Instance.Initialize();
                FantasyCubeMgr.sendFantasyBoxReq();
            }
		}
		else if (m_loadtime == 0) 
		{
			m_loadtime = Time.realtimeSinceStartup;
		}
	}

	public static bool IsSceneLoadComplete()
	{
		if (m_uiCamera == null) return true;
		return !m_uiCamera.activeInHierarchy;
	}

	public static void OnSelfLoadFinish()
	{
        EyeUtil.Log("OnSelfLoadFinish");
        m_levelprogressFlag &= (uint.MaxValue - 1);
	}

	public static void OnSelfPetLoadFinish()
	{
		m_petCount++;

		// Clears bit 8 (Pet).
		m_levelprogressFlag &= (uint.MaxValue - 256);
	}

    /// <summary>
    /// Clears every pending bit, so the coroutine takes the finish path on its next tick whatever
    /// remains.
    /// </summary>
    public static void OnLevelLoadFinish()
	{
		m_levelprogressFlag = 0;
	}

	public static void OnChaosCharLoadFinish()
	{
		m_chaosChar++;

		m_levelprogressFlag &= (uint.MaxValue - 16);
	}

	public static void OnLoadLevelAnimationDoor( string  str )
	{
		// Bit 5 is cleared only on the second call after the counter is reset in ActiveLoadingUI.
		m_levelAnimationDoor++;

		if (m_levelAnimationDoor >= 2)
			m_levelprogressFlag &= (uint.MaxValue - 32);
	}

	public static void OnLoadTickSound()
	{
		m_levelprogressFlag &= (uint.MaxValue - 64);
	}
	
	static void OnNextTextureLoadFinish()
	{
		m_levelprogressFlag &= (uint.MaxValue - 128);
	}

	/// <summary>
	/// The role setting stores the last level ID whose movie played, and a movie runs only for a
	/// higher level ID that has an entry in the movie table.
	/// </summary>
	private static void LevelLoadingFinish()
	{
		if (SDNetGlobal.lastSelectRole < 0 || SDNetGlobal.lastSelectRole >= SDNetGlobal.playerList.Length)
			return;

		sdPlayerInfo player = SDNetGlobal.playerList[SDNetGlobal.lastSelectRole];

		if (player != null)
		{
			string strRole = sdConfDataMgr.Instance().GetRoleSetting("MovieDialogue_" + player.mRoleName);

			// Example: stored "12" with current level 13 plays the movie and stores "13";
			// re-entering 13 does not play it again.
			if (strRole.Length == 0 || Singleton<sdUICharacter>.Instance.iCurrentLevelID > int.Parse(strRole))
			{
				System.Collections.Hashtable hsMovie = sdConfDataMgr.Instance().m_Movie;
				if (hsMovie.ContainsKey(Singleton<sdUICharacter>.Instance.iCurrentLevelID))
				{
					sdGameLevel.instance.mainCamera.MainCharFollow = false;
					sdConfDataMgr.Instance().SetRoleSetting("MovieDialogue_" + player.mRoleName, Singleton<sdUICharacter>.Instance.iCurrentLevelID.ToString());
					sdMovieDialogue md = sdGameLevel.instance.AddMovieDialogue();
					if ((bool)md)
					{
						md.SetMovieInfo(Singleton<sdUICharacter>.Instance.iCurrentLevelID, true, false, Vector3.one, Vector3.zero);
					}
				}
			}
		}

		switch (sdGameLevel.instance.levelType)
		{
		case sdGameLevel.LevelType.WorldHero:
			sdGameLevel.instance.AutoMode = true;
			Singleton<sdWorldHeroesMgr>.Instance.StartPK();
			break;
		case sdGameLevel.LevelType.PVP:
			Singleton<sdPVPManager>.Instance.StartPK();
			break;
		case sdGameLevel.LevelType.FmTower:
			Singleton<sdFmTowerManager>.Instance.StartPK();
			break;
		case sdGameLevel.LevelType.DeadOrAlive:
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5779"), MSGCOLOR.Yellow);
			break;
		case sdGameLevel.LevelType.None:
			sdGameLevel.instance.DestroyAllOtherChar();
			break;
		}

		if (Singleton<sdUICharacter>.Instance.m_lstScrollText.Count > 0)
			Singleton<sdUICharacter>.Instance.ShowScrollTextWnd(true);

		GameObject go = GameObject.Find("@GameLevel");
		if (null != go)
		{
			Transform scene = go.transform.FindChild("@Scene");
			if (null != scene)
			{
				// Every scene animation switches to renderer-based culling except those whose clip
				// name contains "Camera_born", which keep their setting.
				Animation[] anims = scene.gameObject.GetComponentsInChildren<Animation>();
				for (int i = 0; i < anims.Length; ++i)
				{
					if (null != anims[i].clip && anims[i].clip.name.Contains("Camera_born"))
					{
						continue;
					}
					else
						anims[i].cullingType = AnimationCullingType.BasedOnRenderers;
				}
			}
		}
	}
}
