/*
 * Runs the tutorial guide as a singleton. Init loads guideList, a table from class id to a
 * List<sdGuide> queue, and restores the saved class and step from role settings. On each Update,
 * if no step is running and the level and dialogs allow it, FindGuide scans classes from 1 upward
 * for a runnable head step, or UpdateGuide advances the head of the current class. Steps whose Run
 * returns true are dequeued, and an emptied class drops the current class back to -1. isOperation
 * is set whenever a step starts and blocks polling until something resets it; m_isGuideFinish
 * stops polling altogether. Skipping, the forced-finish flag and the end-of-guide dialogue write
 * progress back through sdConfDataMgr role settings.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class sdGuideMgr : Singleton<sdGuideMgr> {
	public int CurrentClass{ get{ return m_iCurGuideClass; } set {m_iCurGuideClass = value;} }

    /// <summary>
    /// 操作标记（正在执行操作，新手禁止做其他操作）
    /// </summary>
	public bool isOperation;

    /// <summary>
    /// -1 is the "no current class" marker tested by Update and HasCanRun and restored by
    /// InitGuideClass; any other value makes Update call UpdateGuide instead of FindGuide.
    /// </summary>
    private int m_iCurGuideClass = -1;
	/// <summary>
	/// Id of the step to resume at; OnGetGuideList drops queued steps of the current class until
	/// this id heads the list.
	/// </summary>
	private int m_iCurGuideID = 1000;
	private bool isInit = false;
	/// <summary>
	/// Upper bound for class scans, set from guideList.Count in OnGetGuideList; FindGuide and
	/// HasCanRun only visit keys 1..Count, so a key above Count is never reached.
	/// </summary>
	private int m_iClassCount;
    public bool setCustomProperty               = false;         //是否修改玩家属性（调试用）

    /// <summary>
    /// Int class id to List&lt;sdGuide&gt;; element 0 of each list is the next step, and steps are
    /// consumed with RemoveAt(0).
    /// </summary>
    public Hashtable guideList = new Hashtable();
	private sdGuide m_currentGuide;
	public sdGuide CurrentGuide{ get{ return m_currentGuide; }}
	private bool m_isGuideFinish;
	public bool GuideFinish{ get{ return m_isGuideFinish;} set {m_isGuideFinish = value;}}

	private sdMovieDialogue m_movieDlg;

	/// <summary>
	/// Object name to GameObject, filled by sdHideItem as objects hide themselves on Awake.
	/// </summary>
	public Hashtable hideList = new Hashtable();


	/// <summary>
	/// Resets to an uninitialized state so Init can run again; m_iCurGuideID becomes 0 here, not
	/// the field's starting value of 1000.
	/// </summary>
	public void ClearData(){
		Debug.Log("guide clear");
		isInit = false;
		m_iCurGuideClass = -1;
		m_iCurGuideID = 0;
		m_currentGuide = null;
		guideList.Clear();
		hideList.Clear();
		m_isGuideFinish = false;
	}

	/// <summary>
	/// Scratch reference shared by UpdateGuide and FindGuide; it points at a list inside guideList,
	/// so RemoveAt through it changes guideList itself.
	/// </summary>
	private List<sdGuide> m_templist;
	void Update()
	{
		// Skips this call while the guide is finished, a step is running, the level type blocks
		// guides, or the bbs or movie dialog is open.
		if(!IsGuideUpdate())
			return;
		
		m_isGuideMissing = (-1 == m_iCurGuideClass);

		if( m_isGuideMissing )
		{
			FindGuide();	
		}
		else
		{
			UpdateGuide();
		}
	}

	private void UpdateGuide()
	{
		// When the current class has no entry, dropping back to -1 makes the next Update search
		// with FindGuide.
		if(false == guideList.ContainsKey(m_iCurGuideClass))
		{
			InitGuideClass();
			return;
		}
		m_templist = guideList[m_iCurGuideClass] as List<sdGuide>;
		if(0 < m_templist.Count )
		{
			// Only the head step is ever tried; later steps wait even if their own conditions
			// already hold.
			if(m_templist[0].CanRun())
			{
				// Set before Run so IsGuideUpdate blocks polling; a step whose Run returns false
				// stays at the head and is tried again once isOperation is cleared.
				isOperation = true;
				m_currentGuide = m_templist[0];
				Debug.Log("Run Guid - id " + m_templist[0].id + "\tClass : " + m_templist[0].classId + "\tCondition : " + m_templist[0].conType + "\tOperation : " + m_templist[0].opType);
				if(m_templist[0].Run())
				{
					Debug.Log("Remove Guid - id " + m_templist[0].id + "\tClass : " + m_templist[0].classId + "\tCondition : " + m_templist[0].conType + "\tOperation : " + m_templist[0].opType);
					m_templist.RemoveAt(0);
					if( 0 < m_templist.Count )
					{
						Debug.Log("Wait Guid - id :" + m_templist[0].id + "\tClass : " + m_iCurGuideClass + "\tCondition :" + m_templist[0].conType + "\tOperation :" + m_templist[0].opType);
					}
				}	
			}
		}
		else
		{
			// An empty class is removed so no later scan returns to it; if the forced-finish flag
			// is already saved, polling stops entirely.
			guideList.Remove(m_iCurGuideClass);
			InitGuideClass();

            if (IsForceGuideFinish())
            {
				m_isGuideFinish = true;
            }
		}
	}

	private void FindGuide()
	{
		// Ascending scan from class 1, so the lowest class id whose head step can run wins.
		for(int i = 1; i <= m_iClassCount; ++i )
		{
			if(false == guideList.ContainsKey(i))
				continue;

			m_templist = guideList[i] as List<sdGuide>;
			if(0 < m_templist.Count && m_templist[0].CanRun())
			{
				m_iCurGuideClass = m_templist[0].classId;
				m_iCurGuideID = m_templist[0].id;
				Debug.Log("Guide Find - ClassID : " + m_iCurGuideClass + "\tID :" + m_iCurGuideID);
				isOperation = true;
				// The found step runs at once; if Run returns true it is dequeued, otherwise it
				// stays at the head for UpdateGuide to retry.
				if(m_templist[0].Run())
				{
					if( 0 < m_templist.Count)
					{
						Debug.Log("Remove list for find guid - class : " + i + "\tid : " + m_templist[0].id);
					}
					m_templist.RemoveAt(0);
				}
				// At most one step is started per call.
				break;
			}
		}
	}

	/// <summary>
	/// Returning to -1 here and in the HUD globals makes the next Update call FindGuide.
	/// </summary>
	private void InitGuideClass()
	{
		m_iCurGuideClass = -1;

		// HUD需要的信息
		EyeGlobal.m_current_guide_classid = -1;
		EyeGlobal.m_current_guide_id = -1;
		
		m_currentGuide = null;
	}

	/// <summary>
	/// True only when the guide is not finished, no step is running, CanGuideRun_Level allows it,
	/// and neither the bbs window nor the movie dialogue is active.
	/// </summary>
	private bool IsGuideUpdate()
	{
		if(m_isGuideFinish)
			return false;

		if( isOperation )
			return false;
		
		if(false == CanGuideRun_Level())
			return false;
		
		if( Singleton<sdUICharacter>.Instance.IsbbsWndActive() )
			return false;
		
		// Caches the level's movie dialogue once one exists; while GetMovieDialogue returns null
		// it is asked again on every call.
		if(null == m_movieDlg)
		{
			m_movieDlg = sdGameLevel.instance.GetMovieDialogue();
		}
		
		if( null != m_movieDlg && m_movieDlg.IsWndActive() )
			return false;
		return true;		
	}

	/// <summary>
	/// False with no level instance or in Login, PVE, DeadOrAlive, PVP or FmTower levels; every
	/// other level type, WorldMap and GUIDE included, allows guides.
	/// </summary>
	public bool CanGuideRun_Level()
	{
		if(null == sdGameLevel.instance || sdGameLevel.instance.levelType == sdGameLevel.LevelType.Login || 
		   sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVE || 
		   sdGameLevel.instance.levelType == sdGameLevel.LevelType.DeadOrAlive ||
		   sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVP || 
		   sdGameLevel.instance.levelType == sdGameLevel.LevelType.FmTower )
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// UI objects hidden by onClickSkipTutorialBtn; they are reactivated and released when the skip
	/// prompt is cancelled.
	/// </summary>
	public GameObject MaskObj;
	public GameObject DialogueObj;
	public GameObject MovieObj;
	/// <summary>
	/// Cancel handler for the skip prompt; does nothing unless bSkipButtonActivated is set.
	/// </summary>
	void OnCloseGuide()
	{
		if( bSkipButtonActivated )
		{
			if(MaskObj != null)
			{
				MaskObj.SetActive( true );
				MaskObj = null;
			}

			if(DialogueObj != null)
			{
				DialogueObj.SetActive( true );
				DialogueObj = null;
			}

			if(MovieObj != null)
			{
				MovieObj.SetActive( true );
				MovieObj = null;
			}

			bSkipButtonActivated = false;
			return;
		}
	}

	/// <summary>
	/// Brings guideList in line with saved progress: classes below m_iCurGuideClass are emptied,
	/// the current class is sorted and trimmed to start at m_iCurGuideID, and higher classes are
	/// left as loaded.
	/// </summary>
	void OnGetGuideList()
	{
		if( sdGameLevel.instance.levelType != sdGameLevel.LevelType.WorldMap )
		{
			Singleton<sdUICharacter>.Instance.ShowFightUi();	
		}

		// In the $Tutorial_1 scene, while a message box exists and MaskObj is held, the hidden
		// mask and dialogue are restored and the lists are left untouched.
		if (MaskObj != null && Application.loadedLevelName == "$Tutorial_1" && null != GameObject.Find("msgBoxPrefab(Clone)"))
		{
			if (MaskObj != null)
			{
				MaskObj.SetActive(true);
				MaskObj = null;
			}

			if (DialogueObj != null)
			{
				DialogueObj.SetActive(true);
				DialogueObj = null;
			}

			return;
		}

		IDictionaryEnumerator _dictEnumerator = guideList.GetEnumerator();
		m_iClassCount = guideList.Count;
  		for(int i = 1; i <= m_iClassCount; ++i )
		{
			// Earlier classes count as done; their emptied lists are passed over by FindGuide and
			// HasCanRun.
			if(i < m_iCurGuideClass)
			{
				if(false == guideList.ContainsKey(i))
					continue;
				
				Debug.Log("Clear Guide Class : " + i.ToString());
				List<sdGuide> _templist = guideList[i] as List<sdGuide>;
				_templist.Clear();
			}
			else if(i == m_iCurGuideClass)
			{
				if(false == guideList.ContainsKey(i))
					continue;

				List<sdGuide> _templist = guideList[i] as List<sdGuide>;
				// List.Sort uses sdGuide's own comparison, so the id search below walks steps in
				// that order.
				_templist.Sort();
				// Drops steps until the saved id is at the head; if that id is absent the whole
				// class is emptied. Example: ids 2001, 2002, 2003 with saved id 2002 leave 2002,
				// 2003.
				while(0 < _templist.Count && _templist[0].id != m_iCurGuideID)
				{
					_templist.RemoveAt(0);
				}

				// Then drops leading steps flagged isSkip, so resuming never starts on one.
				while(0 < _templist.Count && _templist[0].isSkip)
				{
					_templist.RemoveAt(0);
				}
				
				Debug.Log("Set Guide Class : " + i.ToString());
			}
			else
			{
				continue;
			}
		}
		// Reopens polling in Update once the lists are aligned.
		isOperation = false;
	}

	/// <summary>
	/// Confirm handler for the skip prompt: restores fight UI and joystick, empties class 1, saves
	/// the tutorial as cleared with class 2 and step 2000, realigns the lists and jumps to the
	/// world map.
	/// </summary>
	public void SkipTutorial()
	{
		sdGameLevel.instance.GuideDialogueNotify();

		Singleton<sdUICharacter>.Instance.ShowFightUi();
		FingerGesturesInitializer _finger = null;
		_finger = Singleton<sdGlobalDatabase>.Instance.mFingerObject.GetComponent<FingerGesturesInitializer>();
		if(null != _finger)
		{
			_finger.gameObject.SetActive(true);
			_finger.Show_JoyStick(true);
		}
		
		List<sdGuide> _templist = guideList[1] as List<sdGuide>;
		_templist.Clear();

		Singleton<sdGlobalDatabase>.Instance.mainChar.Invulnerability = false;
		Singleton<sdGlobalDatabase>.Instance.mainChar.SetClearTutorialData();		
		sdConfDataMgr.Instance().SetRoleSettingCach("Tutorial", "Clear");
		sdConfDataMgr.Instance().SetRoleSettingCach("GuideClass", "2");
		sdConfDataMgr.Instance().SetRoleSettingCach("GuideID", "2000");
		sdConfDataMgr.Instance().SendClientConfigUpdate();
		
		// Set before OnGetGuideList so class 1 is emptied and class 2 is trimmed to start at step
		// 2000.
		m_iCurGuideClass = 2;
		m_iCurGuideID = 2000;

		OnGetGuideList();
		sdUICharacter.JumpToWorldMap();
		// The Tutorial_Skip event is sent only while a skip prompt is pending, and clearing the
		// flag keeps it from being sent twice.
		if (bSkipButtonActivated)
		{
			bSkipButtonActivated = false;
			EyeSDK.SendEventOfAdjust(eAdjustName.Tutorial_Skip);
		}
	}

	public bool bSkipButtonActivated = false;
	/// <summary>
	/// Hides the mask, guide dialogue and movie dialogue found by name, keeps them in MaskObj,
	/// DialogueObj and MovieObj, and shows an OK/Cancel box wired to SkipTutorial and OnCloseGuide.
	/// </summary>
	public void onClickSkipTutorialBtn()
	{
		MaskObj = GameObject.Find("mask");
		DialogueObj = GameObject.Find("guidedialogue(Clone)");
		MovieObj = GameObject.Find("moviedialogue(Clone)");

		if (MaskObj != null)
		{
			MaskObj.SetActive(false);
		}

		if (DialogueObj != null)
		{
			DialogueObj.SetActive(false);
		}

		if (MovieObj != null)
		{
			MovieObj.SetActive(false);
		}
		Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(sdConfDataMgr.Instance().GetShowStr("SkipGuide"), new sdMsgBox.OnConfirm(SkipTutorial), new sdMsgBox.OnCancel(OnCloseGuide), 0, -710f);
		GameObject msgObj = GameObject.Find("msgBoxPrefab(Clone)");
		if (null != msgObj)
		{
			// Depth 2500 draws the message box over panels of lower depth.
			msgObj.GetComponent<UIPanel>().depth = 2500;
		}
		bSkipButtonActivated = true;
	}

	// Init guide
	public void Init( string roleName ){
		// Runs once until ClearData resets isInit.
		if(true == isInit)
			return;
		isInit = true;
		UnlockUI();
		string _roleName = roleName;
		
		// With the forced-finish flag already saved, InitForceGuideFlag rewrites the related
		// settings before the saved progress is read.
		if(IsForceGuideFinish())
		{
			InitForceGuideFlag();
		}

		// Saved progress overrides the defaults only when present; int.Parse throws on a
		// non-numeric value.
		if(string.Empty != sdConfDataMgr.Instance().GetRoleSetting("GuideClass"))
		{
			m_iCurGuideClass = int.Parse(sdConfDataMgr.Instance().GetRoleSetting("GuideClass"));
		}
		
		if(string.Empty != sdConfDataMgr.Instance().GetRoleSetting("GuideID"))
		{
			m_iCurGuideID =	int.Parse(sdConfDataMgr.Instance().GetRoleSetting("GuideID"));
		}

		// Replaces the whole table; a null result marks the guide finished and skips alignment.
		guideList = sdConfDataMgr.Instance().GetGuideList(_roleName);
		if(null == guideList)
		{
			m_isGuideFinish = true;

			Debug.LogError("Guide list is null");
			return;
		}
		else
		{
			// On current level 1 with a gmLevel above 0, the skip prompt opens automatically.
			if(1 == Singleton<sdUICharacter>.Instance.iCurrentLevelID && 0 < Singleton<sdUICharacter>.Instance.gmLevel)
			{
				onClickSkipTutorialBtn();
			}

			OnGetGuideList();
		}

		// Guide cleared but its finishing dialogue not yet seen: the coroutine waits for the world
		// map and then plays it.
		if("Clear" == sdConfDataMgr.Instance().GetRoleSetting("Guide") && "Clear" != sdConfDataMgr.Instance().GetRoleSetting("GuideFinishDialogue"))
		{
			StartCoroutine(GuideFinishDialogue_Corutine());
		}
		
		isOperation = false;
		// A saved forced-finish flag keeps polling off even after the lists were aligned.
		if(IsForceGuideFinish())
		{
			m_isGuideFinish = true;			
		}

		Debug.Log("Guide - Init - class : " + m_iCurGuideClass + "\tID : " + m_iCurGuideID);

	}
	
	public void CloseMask()
	{
		List<sdGuide> _temp = guideList[m_iCurGuideClass] as List<sdGuide> ;

		if(guideList.ContainsKey(m_iCurGuideClass))
		{
			_temp[0].CloseMask();
		}
	}

	/// <summary>
	/// False when the HUD pass flag is set; true while the finish dialogue is not cleared;
	/// otherwise checks the head step of the current class, or of each class 1..Count when none is
	/// current.
	/// </summary>
	public bool HasCanRun(){

		if(EyeHUD.Get_instance().m_isGuidePass)
		{
			return false;
		}
		
		string _forceTip = sdConfDataMgr.Instance().GetRoleSetting("GuideFinishDialogue");
		if( "Clear" != _forceTip)
		{
			return true;
		}
		
	   if(m_iCurGuideClass != -1)
	   {
			if(false == guideList.ContainsKey(m_iCurGuideClass))
				return false;

			List<sdGuide> _templist_temp = guideList[m_iCurGuideClass] as List<sdGuide>;
			if(0 < _templist_temp.Count && _templist_temp[0].CanRun())
			{
				return true;
			}
		}
		else
		{
			for(int i = 1; i <= m_iClassCount; ++i )
			{
				if(false == guideList.ContainsKey(i))
					continue;
				
				List<sdGuide> _templist_temp = guideList[i] as List<sdGuide>;
				if(0 < _templist_temp.Count && _templist_temp[0].CanRun())
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Moves to class iCurrent and drops its steps until iID is at the head; an unknown class
	/// changes CurrentClass but removes nothing, and an absent id empties the class.
	/// </summary>
	public void SetGuide(int iCurrent, int iID)
	{
		CurrentClass = iCurrent; 
		List<sdGuide> _templist = guideList[CurrentClass] as List<sdGuide>;
		
		if(null == _templist)
			return;
		
		while(0 < _templist.Count && _templist[0].id != iID)
		{
			_templist.RemoveAt(0);
		}
	}

	#region corutine
	/// <summary>
	/// Yields once per frame until the level type is WorldMap, then starts movie dialogue 10000 and
	/// hooks NotifyGuideDialogueFinish to guideDialogueEnd.
	/// </summary>
	private IEnumerator GuideFinishDialogue_Corutine()
	{
		while(sdGameLevel.instance.levelType != sdGameLevel.LevelType.WorldMap)
		{
			yield return null;
		}

		sdMovieDialogue dlg = sdGameLevel.instance.AddMovieDialogue();
		if(null != dlg)
		{
			GameObject particle = GameObject.Find("Fx_Fuwen_Huxi_001");
			if(particle != null)
			{
				dlg.m_particle = particle;
				dlg.m_particle.SetActive(false);
			}
            if (null != sdGameLevel.instance && Singleton<sdGlobalDatabase>.Instance.GetFingerControl() != null )
            {
                Singleton<sdGlobalDatabase>.Instance.GetFingerControl().StopMove_ClearPath();
            }

            dlg.SetMovieInfo(10000, true, true, Vector3.one, Vector3.zero);
			// The handler unsubscribes itself, so it runs once per subscription.
			sdGameLevel.instance.guideDialogueEnd += NotifyGuideDialogueFinish;
		}
	}

	/// <summary>
	/// Unblocks polling, stops movement, hides mask, arrow and guide dialogue, and saves
	/// GuideFinishDialogue as Clear, which IsForceGuideFinish then reports.
	/// </summary>
	private void NotifyGuideDialogueFinish()
	{
		Singleton<sdGuideMgr>.Instance.isOperation = false;

        if (Singleton<sdGlobalDatabase>.Instance.GetFingerControl() != null)
        {
            Singleton<sdGlobalDatabase>.Instance.GetFingerControl().StopMove_ClearPath();
        }
		sdGameLevel.instance.guideDialogueEnd -= NotifyGuideDialogueFinish;
		Singleton<sdUICharacter>.Instance.HideMask();
		Singleton<sdUICharacter>.Instance.HideArrow();
		
		if(null != sdGameLevel.instance.gameObject.GetComponent<sdGuideDialogue>())
		{
			sdGameLevel.instance.gameObject.GetComponent<sdGuideDialogue>().Hide();
		}

		sdConfDataMgr.Instance().SetRoleSetting("GuideFinishDialogue", "Clear");
	}
	#endregion
	/// <summary>
	/// Saves GuideUI as Open, which IsUIOpen reads.
	/// </summary>
	public void UnlockUI()
	{			
		sdConfDataMgr.Instance().SetRoleSetting("GuideUI", "Open");			
	}

	public bool IsForceGuideFinish()
	{
		if("Clear" == sdConfDataMgr.Instance().GetRoleSetting("GuideFinishDialogue"))
		{
			return true;
		}
		return false;
	}

	GameObject m_uiMask;
	bool m_isUIMaskLoad = false;
	/// <summary>
	/// Loads the mask prefab on first use, or reactivates the existing instance; m_isUIMaskLoad
	/// keeps a second load from starting while one is pending.
	/// </summary>
	public void ShowUIMask()
	{
		if(null == m_uiMask && false == m_isUIMaskLoad)
		{
			m_isUIMaskLoad = true;
			ResLoadParams param = new ResLoadParams();
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/$Guide/uiMask.prefab", LoadUIMask, param);
			
		}
		else if(null != m_uiMask)
		{
			Debug.Log("Show UI Mask");
			m_uiMask.gameObject.SetActive(true);
		}
	}

	public void HideUIMask()
	{
		if(null != m_uiMask)
		{
			Debug.Log("Hide UI Mask");
			m_uiMask.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// On failure the pending flag is reset so a later ShowUIMask retries; on success the instance
	/// is parented under the UI camera at unit scale and zero position.
	/// </summary>
	public void LoadUIMask(ResLoadParams param, UnityEngine.Object obj)
	{
		if(null == obj)
		{
			Debug.LogError("Load FAILED = " + param.info);
			m_isUIMaskLoad = false;
			return;
		}
		
		m_uiMask = Instantiate(obj) as GameObject;
		m_uiMask.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
		m_uiMask.transform.localScale = Vector3.one;
		m_uiMask.transform.localPosition = Vector3.zero;

		m_uiMask.SetActive(true);
		Debug.Log("Create and Show UI Mask");
		m_isUIMaskLoad = false;
	}

	/// <summary>
	/// Only in GUIDE levels: reinitializes sdBigMemory and applies tutorial stats to the main
	/// character.
	/// </summary>
	public void SetPlayerTutorialData()
	{
		if(sdGameLevel.instance.levelType == sdGameLevel.LevelType.GUIDE)
		{
			Debug.Log("Set player property to tutorial data");
			sdBigMemory.Init();
			Singleton<sdGlobalDatabase>.Instance.mainChar.SetTutorialData();
		}
	}

	private bool m_isGuideMissing;

	public int preLevel;
	public int preAtkDmgMin;
	public int preAtkDmgMax;
	/// <summary>
	/// Snapshots the main character's level and attack damage range into the public pre* fields.
	/// </summary>
	public void SaveMainCharAbility()
	{
		preLevel = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.Level;
		preAtkDmgMin = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.AtkDmgMin;
		preAtkDmgMax = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.AtkDmgMax;
	}

	/// <summary>
	/// Open unless the saved GuideUI is exactly Lock, any other value counting as open, empty
	/// included; the HUD pass flag forces open.
	/// </summary>
	public bool IsUIOpen()
	{
		if(EyeHUD.Get_instance().m_isGuidePass)
		{
			return true;
		}
		string _GuideUI = sdConfDataMgr.Instance().GetRoleSetting("GuideUI");
		if("Lock" == _GuideUI)
		{
			return false;
		}
		
		return true;
	}

	public void ShowGuideFinishDialogue()
	{
		StartCoroutine(GuideFinishDialogue_Corutine());
	}

	/// <summary>
	/// True resumes polling and false stops it; only m_isGuideFinish changes.
	/// </summary>
	public void SetUpdateGuide(bool isUpdate = true)
	{
		m_isGuideFinish = !isUpdate;
	}

	/// <summary>
	/// On levels 2, 5, 10, 20 and 30, resumes polling unless the setting named Level plus the
	/// number, such as Level10, is already Clear; other levels change nothing.
	/// </summary>
	public void LevelGuide(int iLevel)
	{
		if(2 == iLevel || 5 == iLevel || 10 == iLevel || 20 == iLevel || 30 == iLevel)
		{
			bool open = "Clear" != sdConfDataMgr.Instance().GetRoleSetting("Level" + iLevel.ToString());
			if(open)
			{
				m_isGuideFinish = false;
			}
		}
	}

	/// <summary>
	/// Takes the first key the mission goto dictionary enumerates and, when it is above 10102 and
	/// the finish dialogue is not cleared, forces the guide finished.
	/// </summary>
	public void Recovery_Guide()
	{
		Dictionary<int, MissionPanel.MissionGotoInfo>.Enumerator enumerator = Singleton<MissionPanel>.Instance._missionGotos.GetEnumerator();
		enumerator.MoveNext();
		int _currectCompleteMissionID = enumerator.Current.Key;
		if(10102 < _currectCompleteMissionID)
		{
			string _GuideFinishDialogue = sdConfDataMgr.Instance().GetRoleSetting("GuideFinishDialogue");
			if("Clear" != _GuideFinishDialogue)
			{
				InitForceGuideFlag();
			}
		}
	}

	/// <summary>
	/// Writes each guide and button setting to its finished value (Clear or Open, class 7, step
	/// 7004) only where it differs, always sends one config update, then stops polling.
	/// </summary>
	private void InitForceGuideFlag()
	{
		if("Clear" != sdConfDataMgr.Instance().GetRoleSetting("GuideFinishDialogue"))
		{
			sdConfDataMgr.Instance().SetRoleSettingCach("GuideFinishDialogue", "Clear");
		}

		if("Clear" != sdConfDataMgr.Instance().GetRoleSetting("Guide"))
		{
			sdConfDataMgr.Instance().SetRoleSettingCach("Guide", "Clear");
		}

		if("Open" != sdConfDataMgr.Instance().GetRoleSetting("GuideUI"))
		{
			sdConfDataMgr.Instance().SetRoleSettingCach("GuideUI", "Open");
		}

		if("Open" != sdConfDataMgr.Instance().GetRoleSetting("RoleButton"))
		{
			sdConfDataMgr.Instance().SetRoleSettingCach("RoleButton", "Open");
		}
		
		if("Open" != sdConfDataMgr.Instance().GetRoleSetting("LotteryButton"))
		{
			sdConfDataMgr.Instance().SetRoleSettingCach("LotteryButton", "Open");
		}

		if("Open" != sdConfDataMgr.Instance().GetRoleSetting("PetButton"))
		{
			sdConfDataMgr.Instance().SetRoleSettingCach("PetButton", "Open");
		}
		
		if("Open" != sdConfDataMgr.Instance().GetRoleSetting("QuestButton"))
		{
			sdConfDataMgr.Instance().SetRoleSettingCach("QuestButton", "Open");
		}
		
		if("7" != sdConfDataMgr.Instance().GetRoleSetting("GuideClass"))
		{
			m_iCurGuideClass = 7;
			sdConfDataMgr.Instance().SetRoleSettingCach("GuideClass", m_iCurGuideClass.ToString());
		}
		
		if("7004" != sdConfDataMgr.Instance().GetRoleSetting("GuideID"))
		{
			m_iCurGuideID = 7004;
			sdConfDataMgr.Instance().SetRoleSettingCach("GuideID", m_iCurGuideID.ToString());
		}
		
		sdConfDataMgr.Instance().SendClientConfigUpdate();
		
		isOperation = false;
		m_isGuideFinish = true;
		m_currentGuide = null;
	}
}
