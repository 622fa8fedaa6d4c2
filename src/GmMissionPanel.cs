/*
 * Tracks one guided main mission and shows it in a window and in the town mini task bar. The
 * server notify methods fill or clear _missionInfos. Update throttles Refresh to at most once a
 * second. Refresh checks the first mission's three conditions through CheckMissionFinished and
 * CheckCondition, fills the mini bar, then lets RefreshMainTask rebuild the window when the shown
 * id changes. The Goto and Get buttons go through ShowDialogue, which may walk the character to
 * the dialogue NPC and play a dialogue before calling MissionGoto or requesting the reward.
 * OpenPanel resets _currMissionId and destroys the button clones so the next refresh rebuilds
 * them; before the prefab is loaded it loads it and OnPanelLoaded calls OpenPanel again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using static CliProto;

public class GmMissionPanel : Singleton<GmMissionPanel> {
	/// <summary>
	/// Window root built in OnPanelLoaded; it stays null until the prefab has loaded, so most UI
	/// writes below are guarded by a null check.
	/// </summary>
	public GameObject m_goWndRoot;
	/// <summary>
	/// Set by OpenPanel even while the prefab is still loading, and cleared by ClosePanel and
	/// ClosePanelImm; IsOpen reports it.
	/// </summary>
	bool _bWndOpen = false;
	UIButton _closeBtn;
	/// <summary>
	/// Found lazily by the first Refresh that runs while the town UI is active. ClearTaskBar and
	/// OpenPanel dereference it directly, so they expect such a Refresh to have run.
	/// </summary>
	GameObject _miniTaskBar;
	/// <summary>
	/// Mission id handed from TaskGo_MoveEndCB or TaskFinish_MoveEndCB to the dialogue-end callback
	/// they subscribe. A second dialogue started before the first ends overwrites it.
	/// </summary>
	int m_missionID = 0;
	
	private int missionSort_Num = 3;//引导任务显示几个
	/// <summary>
	/// Not assigned in this class; OnGetItemFinish compares it with the shown mission id to decide
	/// whether to rerun the system lock check.
	/// </summary>
	public int unLockId;
	
	/// <summary>
	/// Set by OnGetItemFinish for every newly received mission, not only those with a lead
	/// dialogue. NotifyDialogueEnd uses it to find the goto entry to mark finished.
	/// </summary>
	public int m_LeadDialogueMissionID;
	/// <summary>
	/// False only while a lead dialogue is pending. RefreshMainTask copies it into dialogFinish
	/// when it builds the goto entry for this mission.
	/// </summary>
	public bool m_bLeadDialougeEnd;
	/// <summary>
	/// Dialogue id NotifyDialogueEnd waits for; set to -1 once that dialogue has ended so later
	/// notifications with the same id are ignored.
	/// </summary>
	public int m_LeadDialougeID;

	/// <summary>
	/// True once a main task has arrived and false after the shown one is removed. OpenPanel only
	/// asks for a random task while it is false.
	/// </summary>
	public bool m_isPlayQuest = false;

	/// <summary>
	/// Snapshot of a mission's first condition (id and four parameters) plus progress counters,
	/// used by MissionGoto to pick a destination. dialogFinish defaults to true.
	/// </summary>
	public class MissionGotoInfo
	{
		public int    conditionId;
		public int    mainTaskID;
		public int    nextMainTaskID;
		public int    para0;
		public int    para1;
		public int    para2;
		public int    para3;
		public int    cd0;
		public int    cd1;
		public int    cd2;
		public bool   dialogFinish = true;
	};
	/// <summary>
	/// Keyed by mission id. RefreshMainTask clears it before its only Add, so it holds at most the
	/// shown mission's entry.
	/// </summary>
	public Dictionary<int, MissionGotoInfo>	_missionGotos = new Dictionary<int, MissionGotoInfo>();
	/// <summary>
	/// Keyed by the mini bar's goto button and rebuilt on each Refresh from the first mission's
	/// first condition.
	/// </summary>
	Dictionary<GameObject, MissionGotoInfo>	_miniTaskBarMissionGotos = new Dictionary<GameObject, MissionGotoInfo>();
	/// <summary>
	/// Per-mission progress: cdXY is counter Y of condition X. In this class only missionId and
	/// cd00 are ever written, so the counters of conditions 1 and 2 stay 0 when passed to
	/// CheckCondition.
	/// </summary>
	public class MissionInfo
	{
		public int    missionId;
		public bool   isActive;
		public int    cd00;
		public int    cd01;
		public int    cd02;
		public int    cd10;
		public int    cd11;
		public int    cd12;
		public int    cd20;
		public int    cd21;
		public int    cd22;
	};
	/// <summary>
	/// Missions keyed by id; every display path uses only the first key enumerated.
	/// MainTaskListNotify replaces the whole contents; OnGetItemFinish adds one.
	/// </summary>
	public Dictionary<int, GmMissionPanel.MissionInfo>	_missionInfos = new Dictionary<int, GmMissionPanel.MissionInfo>();
	/// <summary>
	/// Last progress notification, kept so OnGetItemFinish can copy cd00 onto a mission whose
	/// progress arrived before the mission itself.
	/// </summary>
	CliProto.SC_MAIN_TASK_INFO_NTF _mainTaskInfoNtf = null;
	/// <summary>
	/// Last received task notification; OnGetItemFinish builds its entry from it. It is never
	/// cleared here, so a repeat call with the same task only clears the task bar.
	/// </summary>
	CliProto.SC_GET_MAIN_TASK_NTF _getMainTaskNtf = null;
	/// <summary>
	/// Result of one CheckCondition call. exist means the condition id was handled, pass means it
	/// is met, and descText is the label text with a progress counter. isBoss is only set, on index
	/// 0, by RefreshMainTask.
	/// </summary>
	public class ConditionCheckInfo
	{
		public bool exist;
		public bool pass;
		public string descText;
		public int isBoss;
	};
	/// <summary>
	/// Rebuilt by every CheckMissionFinished; Refresh and RefreshMainTask read index 0.
	/// </summary>
	List<ConditionCheckInfo> _conditionCheckInfos = new List<ConditionCheckInfo>();
	/// <summary>
	/// Zero means no mission has been built into the window yet; OpenPanel resets it to force
	/// RefreshMainTask to rebuild.
	/// </summary>
	int _currMissionId = 0;//目前显示的任务id
	/// <summary>
	/// OpenPanel resets this to 0, so the next Update refreshes at once once game time has passed
	/// one second.
	/// </summary>
	float _lastTime = 0.0f;//定时器，每秒检测一次
	/// <summary>
	/// Both red-point transforms are looked up in Refresh and cached; a failed lookup stays null
	/// and is retried on the next Refresh.
	/// </summary>
	Transform _redpoint1 = null;
	Transform _redpoint2 = null;

	/// <summary>
	/// Reacts only to the lead dialogue recorded by OnGetItemFinish. It marks the goto entry
	/// finished, stops listening for that id, marks the lead dialogue ended, then tries to send the
	/// character on to the mission's start or finish NPC.
	/// </summary>
	public void NotifyDialogueEnd(int dialogueID)
	{
		if(m_LeadDialougeID==dialogueID)
		{
			if(_missionGotos.ContainsKey(m_LeadDialogueMissionID))
			{
				_missionGotos[m_LeadDialogueMissionID].dialogFinish = true;
			}
			m_LeadDialougeID = -1; // 重置为 -1  
			m_bLeadDialougeEnd = true;
			MoveToNextDiaolgueNpc(m_LeadDialogueMissionID);
		}
	}

	public int Get_SortNum()
	{
		return missionSort_Num;
	}
	
	/// <summary>
	/// Resets the shown id and all three dictionaries. The cached notifications, lead-dialogue
	/// fields and condition results are kept.
	/// </summary>
	public void ClearData()
	{		
		_currMissionId = 0;
		_missionInfos.Clear();
		_missionGotos.Clear();
		_miniTaskBarMissionGotos.Clear();
	}
	
	/// <summary>
	/// Acts only when the removed id is both stored and currently shown. Right after OpenPanel,
	/// _currMissionId is 0 until the next refresh, so a removal arriving then leaves _missionInfos
	/// untouched.
	/// </summary>
	public void RemoveMainTaskNotify(CliProto.SC_REMOVE_MAIN_TASK_NTF netMsg)
	{
		
		if(_missionInfos.ContainsKey(netMsg.m_MainTaskID) && netMsg.m_MainTaskID == _currMissionId)
		{
			// Hashtable indexing returns null for a missing key, so an id absent from the mission
			// table ends the method here, skipping ClearTaskBar.
			Mission mission = sdConfDataMgr.Instance().m_missionDB[_currMissionId] as Mission;
			if(mission == null)
			{
				return;
			}
			// On completion, a tip shows both reward items and counts from the mission config
			// before the window is cleaned up.
			if(netMsg.m_IsComplete == 1)
			{
				//奖励tips.
				Singleton<GetItemTips>.Instance.Init(string.Format( EyeLocale.GetLocalText ("5310")), new GetItemTips.ItemInfo[]{
					new GetItemTips.ItemInfo(mission.r0_ItemID, mission.r0_Count),
					new GetItemTips.ItemInfo(mission.r1_ItemID, mission.r1_Count)}, 2, 0.3f);
				Singleton<GetItemTips>.Instance.OpenPanel();
			}
			// Destroys this mission's Get, Goto and Giveup clones found by their id suffix, so
			// RefreshMainTask can create fresh ones for the next mission.
			if(m_goWndRoot != null)
			{
				Destroy(m_goWndRoot.transform.FindChild("Iconframe/BtnRoot/GetBtn"+_currMissionId.ToString()).gameObject);
				Destroy(m_goWndRoot.transform.FindChild("Iconframe/BtnRoot/GotoBtn"+_currMissionId.ToString()).gameObject);
                Destroy(m_goWndRoot.transform.FindChild("Iconframe/BtnRoot/giveupBtn" +_currMissionId.ToString()).gameObject);
			}
			// All stored missions are dropped, not only the removed id, and the shown id returns
			// to 0.
			_missionInfos.Clear();
			_currMissionId = 0;
			m_isPlayQuest = false;

			// Blanks the portrait sprite on the town quest button that
			// RefreshMiniTaskBarDescription loads.
			Transform redPoint_QuestBar = Singleton<sdUICharacter>.Instance.GetTownUI().transform.FindChild("MainCity/left/Slide_Quest/btn_gmquest/btn_gm/Background");  // 新手任务小红点
			if(redPoint_QuestBar)
				redPoint_QuestBar.GetComponent<UISprite>().spriteName = "";
		}
		// Runs whether or not the removed id matched, so the mini bar is emptied and hidden on
		// every removal notice.
		ClearTaskBar();
	}


	/// <summary>
	/// Caches the latest progress and updates cd00 only if the mission is already stored. Otherwise
	/// OnGetItemFinish applies the cached copy when the mission arrives.
	/// </summary>
	public void MainTaskInfoNotify(CliProto.SC_MAIN_TASK_INFO_NTF netMsg)
	{		
		_mainTaskInfoNtf = netMsg;
		if(_missionInfos.ContainsKey(netMsg.m_MainTasksInfo.m_MainTaskID))
		{
			_missionInfos[netMsg.m_MainTasksInfo.m_MainTaskID].cd00 = netMsg.m_MainTasksInfo.m_CD00;
		}
	}

	/// <summary>
	/// A task already stored is ignored; otherwise the notice is cached and OnGetItemFinish does
	/// the work.
	/// </summary>
	public void GetMainTaskNotify (CliProto.SC_GET_MAIN_TASK_NTF netMsg)
	{	
		if(_missionInfos.ContainsKey(netMsg.m_MainTaskID))
		{
			return;
		}
		_getMainTaskNtf = netMsg;
		m_isPlayQuest = true;
		//根据_getMainTaskNtf和_mainTaskInfoNtf往_missionInfos里写一个新的MissionInfo
		OnGetItemFinish();
	}
	
	/// <summary>
	/// Adds the cached task to _missionInfos, applies any cached progress, then starts its lead
	/// dialogue or, when it has none, walks to its start or finish NPC. The lead-dialogue fields
	/// and the system lock check follow. With no cached task, or one already stored, it only clears
	/// the task bar.
	/// </summary>
	public void OnGetItemFinish()
	{
		if(_getMainTaskNtf == null)
		{
			ClearTaskBar();
			return;
		}
		if(_missionInfos.ContainsKey(_getMainTaskNtf.m_MainTaskID))
		{
			ClearTaskBar();
			return;
		}
		GmMissionPanel.MissionInfo missionInfo = new GmMissionPanel.MissionInfo();
		missionInfo.missionId = _getMainTaskNtf.m_MainTaskID;
		_missionInfos.Add(_getMainTaskNtf.m_MainTaskID, missionInfo);
		if(_mainTaskInfoNtf != null && _missionInfos.ContainsKey(_mainTaskInfoNtf.m_MainTasksInfo.m_MainTaskID))
		{
			_missionInfos[_mainTaskInfoNtf.m_MainTasksInfo.m_MainTaskID].cd00 = _mainTaskInfoNtf.m_MainTasksInfo.m_CD00;
		}

		Mission mission = sdConfDataMgr.Instance().m_missionDB[_getMainTaskNtf.m_MainTaskID] as Mission;

		bool needShowLeadDialogue = false;
		// With a lead dialogue the character gets the IDLE action state until OnLoadDialogue
		// removes it. If no dialogue object can be created, neither the dialogue nor the NPC walk
		// happens.
		if(mission.leadDialogue != 0)
		{
			//播放开场白
			sdMovieDialogue leadDialog = sdGameLevel.instance.AddMovieDialogue();
			if(leadDialog!=null)
			{
				needShowLeadDialogue = true; // 对话框 出现 .  
				Singleton<sdGlobalDatabase>.Instance.mainChar.AddDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_IDLE);
				// OnLoadDialogue unsubscribes itself, so the handler fires once per subscription.
				leadDialog.OnLoadDialogue += OnLoadDialogue;;
				leadDialog.SetMovieInfo(mission.leadDialogue);
			}
		}
		else
		{
			//探索NPC
			MoveToNextDiaolgueNpc(_getMainTaskNtf.m_MainTaskID);
		}

		// Both branches record the mission and its lead dialogue id; only the ended flag differs.
		// While it is false, NotifyDialogueEnd can flip it when that dialogue finishes.
		if(needShowLeadDialogue)
		{
			m_LeadDialogueMissionID = _getMainTaskNtf.m_MainTaskID;
			m_LeadDialougeID = mission.leadDialogue;
			m_bLeadDialougeEnd = false;
		}
		else
		{
			m_LeadDialogueMissionID = _getMainTaskNtf.m_MainTaskID;
			m_LeadDialougeID = mission.leadDialogue;
			m_bLeadDialougeEnd = true;
		}
		// Usually absent for a new mission, since the goto table holds only the shown mission;
		// RefreshMainTask then copies m_bLeadDialougeEnd in instead.
		if(_missionGotos.ContainsKey(_getMainTaskNtf.m_MainTaskID))
		{
			_missionGotos[_getMainTaskNtf.m_MainTaskID].dialogFinish = !needShowLeadDialogue;
		}

		// _currMissionId is still the previously shown mission here, because RefreshMainTask has
		// not yet run for the new one.
		if(unLockId == _currMissionId)
		{		
            Singleton<sdSystemMgr>.Instance.CheckSystemLock();
		}
	}

	/// <summary>
	/// Sends the character toward the mission's finish NPC if its conditions pass, or its start NPC
	/// if not, via ShowDialogue. It does nothing while a guide dialogue, a hidden fight Set panel,
	/// the mask panel, the small loading UI or a guide operation is active. The pass test comes
	/// from CheckMissionFinished, which checks the first stored mission, not necessarily missionID.
	/// </summary>
	void MoveToNextDiaolgueNpc(int missionID)
	{

		sdGuideDialogue guideDialogue = sdGameLevel.instance.gameObject.GetComponent<sdGuideDialogue>();
		if(guideDialogue!=null && guideDialogue.gameObject!= null  && guideDialogue.gameObject.activeInHierarchy )
			return;  // 添加判定 是否 存在 对话框 .  

		// Blocks only when the fight UI exists and its Set child is present but hidden.
		if(Singleton<sdUICharacter>.Instance.GetFightUi() != null && Singleton<sdUICharacter>.Instance.GetFightUi().transform.FindChild("Set") != null 
		   && Singleton<sdUICharacter>.Instance.GetFightUi().transform.FindChild("Set").gameObject.activeInHierarchy == false)
		{
			return;
		}

		if(Singleton<sdUICharacter>.Instance.maskPanel != null && Singleton<sdUICharacter>.Instance.maskPanel.gameObject.activeSelf == true)
		{
			return ;
		}

		if(sdUILoading.IsSmallLoadingUIActive())
		{
			return ;
		}
		
		if(Singleton<sdGuideMgr>.Instance.isOperation)
		{
			return ;
		}

		if(_missionInfos.ContainsKey(missionID))
		{
			bool missionFinished = CheckMissionFinished();
			Hashtable taskTable = sdConfDataMgr.Instance().m_missionDB;
			if(taskTable.ContainsKey(missionID))
			{
				Mission mv = taskTable[missionID] as Mission;
				if(missionFinished)
				{
					if(mv.finishDialogue != 0)
					{
						ShowDialogue(missionID, false);
					}
				}
				else
				{
					if(mv.startDialogue != 0)
					{
						ShowDialogue(missionID, true);
					}
				}
			}
		}
	}

	/// <summary>
	/// Unsubscribes from the dialogue object AddMovieDialogue returns and removes the IDLE action
	/// state added in OnGetItemFinish. If that call returns null, the state is left in place.
	/// </summary>
	void OnLoadDialogue()
	{
		sdMovieDialogue leadDialog = sdGameLevel.instance.AddMovieDialogue();
		if(leadDialog!=null)
		{
			leadDialog.OnLoadDialogue -= OnLoadDialogue;
			Singleton<sdGlobalDatabase>.Instance.mainChar.RemoveDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_IDLE);  // 去除 对话状态 .  
		}
	}

	/// <summary>
	/// Replaces all stored missions with the single one from the task list and marks a main quest
	/// as playing. Unlike OnGetItemFinish, it starts no dialogue and leaves the lead-dialogue
	/// fields alone.
	/// </summary>
	public void MainTaskListNotify (CliProto.SSimpleMainTaskInfo mainTaskInfo)	
	{
		_missionInfos.Clear();
		GmMissionPanel.MissionInfo missionInfo = new GmMissionPanel.MissionInfo();
		
		Mission mission = sdConfDataMgr.Instance().m_missionDB[mainTaskInfo.m_MainTaskID] as Mission;
		
		if(_missionInfos.ContainsKey(mainTaskInfo.m_MainTaskID))
		{
			return;
		}
		m_isPlayQuest = true;
		missionInfo.missionId = mainTaskInfo.m_MainTaskID;
		missionInfo.cd00 = mainTaskInfo.m_CD00;
		
		_missionInfos.Add(mainTaskInfo.m_MainTaskID, missionInfo);
		
		return;
	}	

	/// <summary>
	/// Writes the condition text and shows the Get clone when passed, the Goto clone otherwise. It
	/// expects m_goWndRoot and both clones for missionId to exist.
	/// </summary>
	void RefreshMissionDescription(GameObject root, string text, bool pass, int missionId)
	{
		if(pass)
		{
			root.GetComponent<UILabel>().text = text;
			m_goWndRoot.transform.FindChild("Iconframe/BtnRoot/GetBtn"+missionId.ToString()).gameObject.SetActive(true);
			m_goWndRoot.transform.FindChild("Iconframe/BtnRoot/GotoBtn"+missionId.ToString()).gameObject.SetActive(false);
		}
		else
		{
			root.GetComponent<UILabel>().text = text;
			m_goWndRoot.transform.FindChild("Iconframe/BtnRoot/GetBtn"+missionId.ToString()).gameObject.SetActive(false);
			m_goWndRoot.transform.FindChild("Iconframe/BtnRoot/GotoBtn"+missionId.ToString()).gameObject.SetActive(true);
		}		
	}

	/// <summary>
	/// Activates the description node and its Boss marker when isBoss is 1, then delegates to the
	/// text overload.
	/// </summary>
	void RefreshMissionDescription(GameObject root, ConditionCheckInfo conditionCheckInfo, int missionId)
	{
		root.SetActive(true);
		if(conditionCheckInfo.isBoss == 1)
		{
			root.transform.FindChild("Boss").gameObject.SetActive(true);
		}
		else
		{
			root.transform.FindChild("Boss").gameObject.SetActive(false);
		}
		RefreshMissionDescription(root, conditionCheckInfo.descText, conditionCheckInfo.pass, missionId);
	}

	/// <summary>
	/// Opens the feature screen for the stored mission's first condition id. Ids with no case, and
	/// missions with no goto entry, do nothing. Several ids share a screen, and para0 or para1
	/// select a level or sub-mode in some cases.
	/// </summary>
	public void MissionGoto(int missionID)
	{
		if(!_missionGotos.ContainsKey(missionID))
		{
			return;
		}
		switch(_missionGotos[missionID].conditionId)
		{
		case 0:
		{
			break;
		}
		// Refreshes level progress first so ShowLevelPrepare receives the current next level.
		case 1:
		{
			//闯3-4
			sdWorldMapPath.UpdateLevelProgress();
			int nextLevel = 0;
			nextLevel = sdWorldMapPath.GetLevelProgress();
			
			Singleton<sdUICharacter>.Instance.ShowLevelPrepare(nextLevel);
			break;
		}
		case 2:
		{
			//学习被动技
			Singleton<sdUICharacter>.Instance.ShowSkillWnd();
			break;
		}
		// para0 is used directly as a linear level id; an invalid one shows message 5312 instead
		// of the prepare screen.
		case 3:
		{
			sdWorldMapPath.UpdateLevelProgress();
			int linearLevel = _missionGotos[missionID].para0;
			
			if( sdWorldMapPath.IsLevelValid(linearLevel) == false )
			{
				Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("5312")));
			}
			else
			{
				Singleton<sdUICharacter>.Instance.ShowLevelPrepare(linearLevel);
			}
			
			break;
		}
		case 4:
		{
			int layerIndex = _missionGotos[missionID].para0;
			int nLevelIndex = _missionGotos[missionID].para1;
			// Layer 0 means the plain level track, where para1 is a one-based index passed to
			// GetLevelProgress as para1 - 1.
			if(layerIndex == 0)
			{
				sdWorldMapPath.UpdateLevelProgress();
				int nextLevel = sdWorldMapPath.GetLevelProgress((nLevelIndex-1));
				Singleton<sdUICharacter>.Instance.ShowLevelPrepare(nextLevel);
			}
			else
			{
				// Builds a linear level id from a layer index and a level index within the layer.
				// For layerIndex 3 and nLevelIndex 2: ((3-1)/4+1)*10 = 10, plus (3-1)%4 + 1 = 3, gives
				// 13, times 1000 is 13000, plus 10 plus 2 is 13012. The division truncates, so
				// layers 1 to 4 share the same tens part.
				int next_LinearLevel =  ((((layerIndex-1)/4)+1) * 10 + ((layerIndex-1)%4) + 1)*1000 + 10 + nLevelIndex;
				
				if(sdWorldMapPath.IsLevelValid(next_LinearLevel) == false)
				{
					Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("5315")));
				}
				else
				{
					Singleton<sdUICharacter>.Instance.ShowLevelPrepare(next_LinearLevel);
				}
			}

			break;
		}
		// Ids 5 and 12 both open the role window; id 30 below does the same.
		case 5:
		case 12:
		{
			//培养.
			Singleton<sdUICharacter>.Instance.ShowRoleWnd();
			break;
		}
		case 6:
		{
			//宝石.
			Singleton<sdUICharacter>.Instance.ShowRoleWndGem();
			break;
		}
		case 7:
		{
			//宠物培养.
			Singleton<sdUIPetControl>.Instance.ActivePetGrowPnl(0, 3);
			break;
		}
		case 8:
		{
			//宠物背包.
			Singleton<sdUIPetControl>.Instance.ActivePetGrowPnl(0, 3);
			break;
		}
		case 9:
		{
			//友情抽取.
			UIMgr.Show(eUI.FRIEND);
			break;
		}
		case 10:
		{
			//请求好友.
			UIMgr.Show(eUI.FRIEND);
			break;
		}
		// Ids 11 and 13 need level 12 or more, else message 5320 shows and the switch ends.
		// Otherwise a pending match request is sent once and its flag cleared, and the player's
		// own PVP data is always requested.
		case 11:
		case 13:
		{
			//竞技场.
			if(Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level < 12)
			{
				Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("5320")));
				break;
			}
			
			Singleton<sdUICharacter>.Instance.ShowPVPMain(true);
			if(Singleton<sdPVPManager>.Instance.m_bRequestMatch)
			{
				sdPVPMsg.Send_CSID_GET_PVP_MATCH_REQ();
				Singleton<sdPVPManager>.Instance.m_bRequestMatch = false;
			}
			
			sdPVPMsg.Send_CSID_SELF_PVP_PRO_REQ();
			
			break;
		}
		case 14:
		{
			Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.TAB_NAME_CHARGE);
			break;
		}
		case 15:
		{
			Singleton<sdUICharacter>.Instance.ShowSkillWnd();
			break;
		}
		case 16:
		{
			//世界Boss
			Singleton<sdUICharacter>.Instance.ShowWorldHero(true);
			break;
		}
		case 17:
		{
			//混沌漩涡.
			Singleton<ChaosEnterPanel>.Instance.OpenPanel();
			break;
		}
        case 18:
            {
                //神器.
                break;
            }
		case 39:
			{
				//商城界面
				Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.TAB_NAME_MALL);
				break;
			}
		case 40:
        // Ids 19 and 40 share this branch. With para0 of 1 it opens the action purchase panel
        // unless energy is already at its maximum, where message 5314 shows and the break leaves
        // the switch. Any other para0 opens the gold finger panel. A null main character skips the
        // energy check.
        case 19:
		{
            if (_missionGotos[missionID].para0 == 1)
            {
                // 黄金手指行动力.
                sdMainChar hero = Singleton<sdGlobalDatabase>.Instance.mainChar;
                if (hero != null)
                {
                    sdPlayerProperty prop = (sdPlayerProperty)Singleton<sdGlobalDatabase>.Instance.mainChar.Property;
                    int curAP = prop.EP;
                    int maxAP = prop.MaxEP;

                    if (curAP >= maxAP)
                    {
                        Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("5314")));
                        break;
                    }
                }
                Singleton<BuyActionPanel>.Instance.OpenPanel();
            }
            else
            {
                Singleton<GoldFingerPanel>.Instance.OpenPanel();
            }

			break;
		}
        case 20:
		{
			break;
		}
		// Id 37 only shows a yellow message line; it opens no screen.
		case 37:
			Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5739")),Color.yellow,0);
			break;
		// Ids 25 to 27 open the same activity window with a different activity type, each followed
		// by that activity's base-info request.
		case 25:
		{
			Singleton<sdUICharacter>.Instance.ShowPTWnd(true, eActivityType.eAT_MD);
			sdActGameMsg.Send_CSID_GET_MD_BASEINFO_REQ();
			break;
		}
		case 26:
		{
			Singleton<sdUICharacter>.Instance.ShowPTWnd(true, eActivityType.eAT_PT);
			sdActGameMsg.Send_CSID_GET_PT_BASEINFO_REQ();
			break;
		}
		case 27:
		{
			Singleton<sdUICharacter>.Instance.ShowPTWnd(true, eActivityType.eAT_FD);
			sdActGameMsg.Send_CSID_GET_FD_BASEINFO_REQ();
			break;
		}
		case 28:
		{
			Singleton<sdUIFmTowerControl>.Instance.ActiveFmTowerWnd(null, -1);
			break;
		}
		case 29:
		{
			Singleton<sdUIFmTowerControl>.Instance.ActiveFmTowerWnd(null, -1);
			break;
		}
		case 30:
		{
			//培养.
			Singleton<sdUICharacter>.Instance.ShowRoleWnd();
			break;
		}
		// Ids 31 to 33 open guild screens only when the guild id is nonzero; without a guild,
		// message 5861 shows.
		case 31:
		{
			if(Singleton<sdGuildManager>.Instance.m_DBID != 0)
			{
				Singleton<sdUICharacter>.Instance.ShowGuildMainWnd(true, false);
				Singleton<sdUICharacter>.Instance.ShowGuildPrayWnd(true);
			}
			else
				Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5861")), MSGCOLOR.Yellow);
			break;
		}
		case 32:
		{
			if(Singleton<sdGuildManager>.Instance.m_DBID != 0)
			{
				Singleton<sdUICharacter>.Instance.ShowGuildMainWnd(true, false);
				Singleton<sdUICharacter>.Instance.ShowGuildParty(true);
			}
			else
				Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5861")), MSGCOLOR.Yellow);
			break;
		}
		case 33:
		{
			if(Singleton<sdGuildManager>.Instance.m_DBID != 0)
			{
				Singleton<sdUICharacter>.Instance.ShowGuildMainWnd(true, false);
				Singleton<sdGuildBossControl>.Instance.ActiveGuildBossListWnd(null);
			}
			else
				Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5861")), MSGCOLOR.Yellow);
			break;
		}
		case 34:
		{
			//技能栏.
			Singleton<sdUISpellControl>.Instance.ActiveSpellWnd();
			break;
		}
        case 35:
            {
                //远征.

                Singleton<sdUICharacter>.Instance.ShowTeamCopyWnd(eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTMODE);
                break;
            }
		// Id 36 picks its target from para0: 1 arena, 2 world hero, 3 chaos panel. Other values
		// open nothing.
		case 36:
		{
			//pvp-竞技场-PVP-远征-王城
			switch(_missionGotos[missionID].para0)
			{
			// Same arena path as ids 11 and 13, but the low-level message is 5313.
			case 1:
				//竞技场.
				if(Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level < 12)
				{
					Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("5313")));
					break;
				}
				
				Singleton<sdUICharacter>.Instance.ShowPVPMain(true);
				if(Singleton<sdPVPManager>.Instance.m_bRequestMatch)
				{
					sdPVPMsg.Send_CSID_GET_PVP_MATCH_REQ();
					Singleton<sdPVPManager>.Instance.m_bRequestMatch = false;
				}
				
				sdPVPMsg.Send_CSID_SELF_PVP_PRO_REQ();
				break;
			case 2:
				//王城.
				Singleton<sdUICharacter>.Instance.ShowWorldHero(true);
				break;
			case 3:
				//混沌漩涡.
				Singleton<ChaosEnterPanel>.Instance.OpenPanel();
				break;
			}
			break;
		}
		default:
			break;
		}		
	}
	
	/// <summary>
	/// Asks for confirmation; on yes, OnMissionGiveup_Yes sends the removal request for the shown
	/// mission and closes the window. Local state changes only when RemoveMainTaskNotify arrives.
	/// </summary>
	void OnMissionGiveup(GameObject go)
	{
		string str = EyeLocale.GetLocalText ("6324");
		Singleton<sdUICharacter>.Instance.ShowOkCancelMsg (str, OnMissionGiveup_Yes);
	}

    void OnMissionGiveup_Yes()
    {
        Send_CS_REMOVE_TASK_REQ();
        ClosePanel();
    }

	/// <summary>
	/// A disabled button is ignored. The mission id is parsed from the clone name after its first
	/// seven characters: "GotoBtn1234" gives "1234" and so 1234.
	/// </summary>
	void OnMissionGoto(GameObject go)
	{
		if(go.GetComponent<UIButton>().enabled == false)
			return ;
		string str = go.name;
		str = str.Substring(7);
		int mId = int.Parse(str);

		ShowDialogue(mId, true);
		ClosePanelImm();
	}

	/// <summary>
	/// Looks up the start or finish dialogue and finds the scene object named by the first movie
	/// entry's npcModel. If the character is more than 2 units from that NPC, auto-move walks it
	/// there and runs the move-end callback with the mission id. Otherwise, or when no dialogue,
	/// movie or NPC is found, the callback runs at once. Ids missing from the mission table do
	/// nothing.
	/// </summary>
	void ShowDialogue(int misssionID, bool bStart)
	{
		Hashtable taskTable = sdConfDataMgr.Instance().m_missionDB;
		if(taskTable.ContainsKey(misssionID))
		{
			Mission mv = taskTable[misssionID] as Mission;
			int dialogueID = bStart?mv.startDialogue:mv.finishDialogue;
			if(dialogueID != 0)
			{
				Hashtable movieTable = sdConfDataMgr.Instance().m_Movie;
				if(movieTable.ContainsKey(dialogueID))
				{
					stStageMovie sv = (stStageMovie)movieTable[dialogueID];
					string npcModel = sv.movieList[0].npcModel;
					GameObject npc = GameObject.Find(npcModel);
					if(npc != null)
					{
						Vector3 v = npc.transform.position;
						sdHashtable npcHashTable = sdConfDataMgr.Instance().GetTable("npcposition");
						if(npcHashTable.ContainsKey(npcModel))
						{
							sdHashtable npcInfo = npcHashTable[npcModel] as sdHashtable;
							string str = npcInfo["offsetpos"].ToString();
							string[] strs = str.Split(';');
							// offsetpos must be exactly three numbers split by ';', parsed with
							// the invariant culture: "0;0;1.5" moves the target 1.5 along z. Any
							// other shape leaves the NPC position unchanged.
							if(strs.Length == 3)
							{
								v = v + new Vector3(float.Parse(strs[0], CultureInfo.InvariantCulture), float.Parse(strs[1], CultureInfo.InvariantCulture), float.Parse(strs[2], CultureInfo.InvariantCulture));
							}
						}

						if(sdRoleWndButton.IsCloseEnough(v, Singleton<sdGlobalDatabase>.Instance.mainChar.gameObject.transform.localPosition, 2.0f) == false)
						{
							FingerControl fc = Singleton<sdGlobalDatabase>.Instance.mainChar.AutoFightSystem as FingerControl;
							if(bStart)
							{
								fc.mPlayerAutoState.SetPoint(sdRoleWndButton.GoNearby(v, 2, 2), fc, TaskGo_MoveEndCB, misssionID);
							}
							else
							{
								fc.mPlayerAutoState.SetPoint(sdRoleWndButton.GoNearby(v, 2, 2), fc, TaskFinish_MoveEndCB, misssionID);
							}
							return ;
						}
					}
				}
			}
			if(bStart)
			{
				TaskGo_MoveEndCB(misssionID);
			}
			else
			{
				TaskFinish_MoveEndCB(misssionID);
			}
		}
	}

	/// <summary>
	/// Shifts v on the XZ plane by a random distance between min and max in a random direction; y
	/// is untouched. With min and max both 2, the shift has length 2 since cos² + sin² is 1.
	/// </summary>
	Vector3 GoNearby(Vector3 v, float min, float max)
	{
		float dist = Random.value * (max - min) + min;
		float angle = (Random.value - 0.5f) * 360;
		v.x += dist * Mathf.Cos(angle);
		v.z += dist * Mathf.Sin(angle);
		return v;
	}

	/// <summary>
	/// Runs once the character is at the start NPC. A first movie entry of type 2 skips the
	/// dialogue and goes straight to MissionGoto. Otherwise it plays the dialogue and defers
	/// MissionGoto to TaskGo_DialogueEndCB. Any missing table entry or dialogue object also leads
	/// straight to MissionGoto.
	/// </summary>
	void TaskGo_MoveEndCB(int cbid)
	{
		Hashtable taskTable = sdConfDataMgr.Instance().m_missionDB;
		if(taskTable.ContainsKey(cbid))
		{
			Mission mv = taskTable[cbid] as Mission;
			int dialogueID = mv.startDialogue;
			if(dialogueID != 0)
			{
				Hashtable movieTable = sdConfDataMgr.Instance().m_Movie;
				if(movieTable.ContainsKey(dialogueID))
				{
					stStageMovie sv = (stStageMovie)movieTable[dialogueID];
					if(sv.movieList[0].nType == 2)
					{
						MissionGoto(cbid);
						return ;
					}
					sdMovieDialogue movieDialogue = sdGameLevel.instance.AddMovieDialogue();
					if(movieDialogue != null)
					{
						string npcModel = sv.movieList[0].npcModel;
						GameObject npc = GameObject.Find(npcModel);
						if(npc != null)
						{
							// y is zeroed before Normalize so the character only turns
							// horizontally to face the NPC.
							Vector3 v = npc.transform.position - Singleton<sdGlobalDatabase>.Instance.mainChar.transform.position;
							v.y = 0;
							v.Normalize();
							Singleton<sdGlobalDatabase>.Instance.mainChar.spinToTargetDirection(v);
						}
						movieDialogue.SetMovieInfo(dialogueID);
						m_missionID = cbid;
						// m_missionID is set just before subscribing, because the end callback
						// takes no arguments and reads the id from it.
						sdGameLevel.instance.guideDialogueEnd += TaskGo_DialogueEndCB;
						return ;
					}
				}
			}
		}
		MissionGoto(cbid);
	}

	/// <summary>
	/// Mirrors TaskGo_MoveEndCB for the finish dialogue, ending in a reward request instead of
	/// MissionGoto.
	/// </summary>
	void TaskFinish_MoveEndCB(int cbid)
	{
		Hashtable taskTable = sdConfDataMgr.Instance().m_missionDB;
		if(taskTable.ContainsKey(cbid))
		{
			Mission mv = taskTable[cbid] as Mission;
			int dialogueID = mv.finishDialogue;
			if(dialogueID != 0)
			{
				Hashtable movieTable = sdConfDataMgr.Instance().m_Movie;
				if(movieTable.ContainsKey(dialogueID))
				{
					stStageMovie sv = (stStageMovie)movieTable[dialogueID];
					if(sv.movieList[0].nType == 2)
					{
						GetTaskRewardReq(cbid);
						return ;
					}
					sdMovieDialogue movieDialogue = sdGameLevel.instance.AddMovieDialogue();
					if(movieDialogue != null)
					{
						string npcModel = sv.movieList[0].npcModel;
						GameObject npc = GameObject.Find(npcModel);
						if(npc != null)
						{
							Vector3 v = npc.transform.position - Singleton<sdGlobalDatabase>.Instance.mainChar.transform.position;
							v.y = 0;
							v.Normalize();
							Singleton<sdGlobalDatabase>.Instance.mainChar.spinToTargetDirection(v);
						}
						m_missionID = cbid;
						movieDialogue.SetMovieInfo(dialogueID);
						sdGameLevel.instance.guideDialogueEnd += TaskFinish_DialogueEndCB;
						return ;
					}
				}
			}
		}
		GetTaskRewardReq(cbid);
	}

	/// <summary>
	/// Each dialogue-end handler removes itself after acting, so it fires once per subscription.
	/// </summary>
	void TaskFinish_DialogueEndCB()
	{
		GetTaskRewardReq(m_missionID);
		sdGameLevel.instance.guideDialogueEnd -= TaskFinish_DialogueEndCB;
	}

	void TaskGo_DialogueEndCB()
	{
		MissionGoto(m_missionID);
		sdGameLevel.instance.guideDialogueEnd -= TaskGo_DialogueEndCB;
	}
	
	/// <summary>
	/// Sends the reward request and disables the matching Get clone, if GameObject.Find locates it
	/// among active objects. onGetBtn then ignores further clicks on that clone.
	/// </summary>
	void GetTaskRewardReq(int cbid)
	{
		sdMissionMsg.Send_CS_GET_MAIN_TASK_REWARD_REQ(cbid);
		GameObject go = GameObject.Find("GetBtn" + cbid.ToString());
		if(go != null)
		{
			go.GetComponent<UIButton>().enabled = false;
		}
	}

	/// <summary>
	/// Fills conditionCheckInfo and returns whether the condition passes. The label text is desc
	/// plus a colour tag ([00FF00] met, [FFFFFF] not met) and a "(current/target)" counter, with
	/// the target shown twice when met. Most ids compare the server counter cd0 with one of the
	/// para values; others count live game data. Id 21 returns true but sets neither pass nor
	/// descText. Unknown ids return false with exist left false.
	/// </summary>
	bool CheckCondition(int conditionId, int para0, int para1, int para2, int para3, string desc, int cd0, int cd1, int cd2, ref ConditionCheckInfo conditionCheckInfo)
	{
		switch(conditionId)
		{
		case 0:
		{
			conditionCheckInfo.exist = true;
			conditionCheckInfo.pass = true;
			conditionCheckInfo.descText = desc;
			return true;
		}
		case 1:
		{
			//需要达到X级
			conditionCheckInfo.exist = true;
			int curLevel = Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level;
			// Example: para0 20 at level 15 gives desc + "[FFFFFF]  (15/20)" and false; at level
			// 25 it gives "(20/20)" and true.
			if(curLevel >= para0)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + curLevel.ToString() + "/" + para0.ToString() + ")";
				return false;
			}
		}
		case 2:
		{
			//需要master吾达到X级
			int curCount = 0;

			// Counts learned passive skills at level para1 or above against para0. A null skill
			// list returns false before exist is set.
			sdHashtable mastercy = Singleton<sdGameSkillMgr>.Instance.GetSkillList();
            if (mastercy == null)
                return false;

			int nCurDataCount = mastercy.Count;
			
			for(int i=0;i<nCurDataCount;i++)
			{
				sdSkillProperty mcyItem = mastercy.ValueByIndex(i) as sdSkillProperty;
				
				if(mcyItem.IsLearn == 1 && mcyItem.byIsPassive == 1 && mcyItem.byLevel >= para1)
				{
					curCount ++;
				}
			}
			
			conditionCheckInfo.exist = true;
			if(curCount >= para0)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]" + "  (" + para0.ToString() + "/" + para0.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]" + "  (" + curCount.ToString() + "/" + para0.ToString() + ")";
				return false;
			}
		}
		case 3:
		{
			//完成某3-4.
			conditionCheckInfo.exist = true;
			// With para1 of 0, the level para0 only needs a star rating above zero, shown as 1/1.
			// Otherwise the server counter cd0 must reach para1.
			if(para1 == 0)
			{

				if(sdWorldMapPath.GetLevelStar(para0) > 0)
				{
					conditionCheckInfo.pass = true;
					conditionCheckInfo.descText = desc + "[00FF00]  (1/1)";
					return true;
				}
				else
				{
					conditionCheckInfo.pass = false;
					conditionCheckInfo.descText = desc + "[FFFFFF]  (0/1)";
					return false;
				}
			}
			else
			{
				if(cd0 >= para1)
				{
					conditionCheckInfo.pass = true;
					conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
					return true;
				}
				else
				{
					conditionCheckInfo.pass = false;
					conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para1.ToString() + ")";
					return false;
				}
			}
		}
		case 4:
		{
			//完成某关任意k次.
			conditionCheckInfo.exist = true;
			if(cd0 >= para2)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para2.ToString() + "/" + para2.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para2.ToString() + ")";
				return false;
			}
		}
		case 5:
		{
			//拥有x件达到y品质z等级的装备n.
			int curCount = 0;
			// Counts items from item list 2 meeting every nonzero minimum (para0 quality, para1
			// level, para2 upgrade level) against para3; a para value of 0 accepts any item.
			Hashtable table = Singleton<sdGameItemMgr>.Instance.GetAllItem(2);
			foreach(DictionaryEntry entry in table)
			{
				sdGameItem ge = entry.Value as sdGameItem;
				bool bQuality = false;
				bool bLevel = false;
				bool bUpLevel = false;
				if(para0 == 0)
				{
					bQuality = true;
				}
				else
				{
					if(ge.quility >= para0)
					{
						bQuality = true;
					}
				}
				if(para1 == 0)
				{
					bLevel = true;
				}
				else
				{
					if(ge.level >= para1)
					{
						bLevel = true;
					}
				}
				if(para2 == 0)
				{
					bUpLevel = true;
				}
				else
				{
					if(ge.upLevel >= para2)
					{
						bUpLevel = true;
					}
				}
				if(bQuality && bLevel && bUpLevel)
				{
					curCount++;
				}
			}
			
			conditionCheckInfo.exist = true;
			if(curCount >= para3)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para3.ToString() + "/" + para3.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + curCount.ToString() + "/" + para3.ToString() + ")";
				return false;
			}
		}		
		case 6:
		{
			//拥有x颗品质>=y的宝石
			int curCount = 0;
			// Counts gems socketed in items from list 2 whose configured level is at least para1,
			// against para0. Gem ids missing from the config are skipped.
			Hashtable table = Singleton<sdGameItemMgr>.Instance.GetAllItem(2);
			foreach(DictionaryEntry entry in table)
			{
				sdGameItem ge = entry.Value as sdGameItem;
				for(int i=0;i<ge.gemNum;i++)
				{
					int gemId = ge.gemList[i];
					sdItemProperty gemItem = sdConfDataMgr.Instance().GetItemById(gemId);
					if (gemItem != null)
					{
						int item_level = gemItem.Level;
						if(item_level >= para1)
							curCount ++;
					}
				}
			}
			
			conditionCheckInfo.exist = true;
			if(curCount >= para0)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + curCount.ToString() + "/" + para0.ToString() + ")";
				return false;
			}
		}
		case 7:
		{
			//x人到达到xx.
			conditionCheckInfo.exist = true;
			if(cd0 >= para1)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para1.ToString() + ")";
				return false;
			}
		}
		case 8:
		{
			//拥有x只品质星级>=y的n级的异兽
			int curCount = 0;
			// Same zero-means-any filter as equipment, applied to pet Up, Level and Tupo, with the
			// count compared to para3.
			Dictionary<ulong, sdPetProperty> pets = Singleton<sdNewPetMgr>.Instance.GetPetList();
			foreach(KeyValuePair<ulong, sdPetProperty> kvp in pets)
			{
				sdPetProperty sp = kvp.Value;
				
				bool bQuality = false;
				bool bLevel = false;
				bool bUpLevel = false;
				if(para0 == 0)
				{
					bQuality = true;
				}
				else
				{
					if(sp.Up >= para0)
					{
						bQuality = true;
					}
				}
				if(para1 == 0)
				{
					bLevel = true;
				}
				else
				{
					if(sp.Level >= para1)
					{
						bLevel = true;
					}
				}
				if(para2 == 0)
				{
					bUpLevel = true;
				}
				else
				{
					if(sp.Tupo >= para2)
					{
						bUpLevel = true;
					}
				}
				if(bQuality && bLevel && bUpLevel)
				{
					curCount++;
				}
			}
			
			conditionCheckInfo.exist = true;
			if(curCount >= para3)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para3.ToString() + "/" + para3.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + curCount.ToString() + "/" + para3.ToString() + ")";
				return false;
			}
		}
		case 9:
		{
			//好友达X个
			conditionCheckInfo.exist = true;
			int curCount = Singleton<sdFriendMgr>.Instance.GetFriendNum();
			if(curCount >= para0)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + curCount.ToString() + "/" + para0.ToString() + ")";
				return false;
			}
		}
		case 10:
		{
			//竞技场击败X名对手
			conditionCheckInfo.exist = true;
			if(cd0 >= para0)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para0.ToString() + ")";
				return false;
			}
		}
		case 11:
		{
			//竞技场提升X名
			conditionCheckInfo.exist = true;
			if(cd0 >= para1)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para1.ToString() + ")";
				return false;
			}
		}
		case 12:
		{
			conditionCheckInfo.exist = true;
			if(cd0 >= para1)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para1.ToString() + ")";
				return false;
			}
		}
		case 13:
		{
			//拥有jjc排名前few个英雄
			conditionCheckInfo.exist = true;
			if(Singleton<sdPVPManager>.Instance.nMilitaryLevel >= para0)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + Singleton<sdPVPManager>.Instance.nMilitaryLevel.ToString() + "/" + para0.ToString() + ")";
				return false;
			}
		}
		case 14:
		{
			//需要达到vip充值级别.
			conditionCheckInfo.exist = true;
			if(Singleton<sdMallManager>.Instance.m_iCurrentVIPLevel >= para0)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + Singleton<sdMallManager>.Instance.m_iCurrentVIPLevel.ToString() + "/" + para0.ToString() + ")";
				return false;
			}
		}
		case 15:
		{
			//master吾达到某等级
			int curCount = 0;

			// Sums the levels of all learned passive skills: levels 2, 3 and 4 give 9, which with
			// para0 of 10 shows "(9/10)" and fails.
			sdHashtable mastercy = Singleton<sdGameSkillMgr>.Instance.GetSkillList();
			int nCurDataCount = mastercy.Count;
			
			for(int i=0;i<nCurDataCount;i++)
			{
				sdSkillProperty mcyItem = mastercy.ValueByIndex(i) as sdSkillProperty;
				
				if(mcyItem.IsLearn == 1 && mcyItem.byIsPassive == 1)
				{
					curCount+=mcyItem.byLevel;
				}
			}

			conditionCheckInfo.exist = true;
			if(curCount >= para0)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + curCount.ToString() + "/" + para0.ToString() + ")";
				return false;
			}
		}
		case 16:
		case 17:
		case 18:
		case 19:
		case 20:
		case 39:
		case 40:
		{
			//玩法通关N次
			conditionCheckInfo.exist = true;
			if(cd0 >= para1)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para1.ToString() + ")";
				return false;
			}
		}
		case 25:
		case 26:
		case 27:
		case 28:
		{
			//必须挑战x次玩法
			conditionCheckInfo.exist = true;
			if(cd0 >= para0)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para0.ToString() + ")";
				return false;
			}
		}
		case 29:
		{
			//必须挑战远征
			conditionCheckInfo.exist = true;
			if(cd0 >= para0)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para0.ToString() + "/" + para0.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para0.ToString() + ")";
				return false;
			}
		}
		case 30:
		{
			//检查拥有物品
			int curCount = 0;
			// Adds up the stack counts of every item in list 1 whose template id equals para0,
			// then compares the total with para1.
			Hashtable table = Singleton<sdGameItemMgr>.Instance.GetAllItem(1);
			foreach(DictionaryEntry entry in table)
			{
				sdGameItem ge = entry.Value as sdGameItem;
				if(para0 == ge.templateID)
				{
					curCount += ge.count;
				}
			}
			
			conditionCheckInfo.exist = true;
			if(curCount >= para1)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + curCount.ToString() + "/" + para1.ToString() + ")";
				return false;
			}
		}
		case 31:
		{
			//有公会.
			conditionCheckInfo.exist = true;
			if(cd0 >= para1)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para1.ToString() + ")";
				return false;
			}
		}
		case 32:
		{
			//公会祈愿.
			conditionCheckInfo.exist = true;
			if(cd0 >= para1)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para1.ToString() + ")";
				return false;
			}
		}
		case 33:
		{
			//挑战BOSS.
			conditionCheckInfo.exist = true;
			if(cd0 >= para1)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para1.ToString() + ")";
				return false;
			}
		}
		case 34:
		{
			//调整技能.
			conditionCheckInfo.exist = true;
			if(cd0 >= para3)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para3.ToString() + "/" + para3.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para3.ToString() + ")";
				return false;
			}
		}
		case 35:
		{
			//组队副本.
			conditionCheckInfo.exist = true;
			if(cd0 >= para1)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para1.ToString() + ")";
				return false;
			}
		}
		case 36:
		{
			//pvp-竞技场-PVP-组队副本-世界boss
			conditionCheckInfo.exist = true;
			if(cd0 >= para1)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para1.ToString() + ")";
				return false;
			}
		}
		case 37:
		{
			//pvp-竞技场-PVP-组队副本-世界boss
			conditionCheckInfo.exist = true;
			if(cd0 >= para1)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc + "[00FF00]  (" + para1.ToString() + "/" + para1.ToString() + ")";
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc + "[FFFFFF]  (" + cd0.ToString() + "/" + para1.ToString() + ")";
				return false;
			}
		}
		case 21:
		{
			//隔天引导
			conditionCheckInfo.exist = true;
			return true;
		}
		case 41: // 在线时间 .
		{
			// Daily played time is compared with para0, and the text carries no progress counter.
			conditionCheckInfo.exist = true;
			if(EyeGlobal.DailyPlayedTime >= para0)
			{
				conditionCheckInfo.pass = true;
				conditionCheckInfo.descText = desc;
				return true;
			}
			else
			{
				conditionCheckInfo.pass = false;
				conditionCheckInfo.descText = desc;
				return false;
			}
		}
		default:
		{
			break;
		}
		}
		return false;
	}

	bool CheckMissionFinished()
	{
		//检查所有条件是否满足
		// Only the first mission in _missionInfos is checked. Its three condition results are
		// always stored at indexes 0 to 2 of _conditionCheckInfos, whether or not they pass, and
		// RefreshMainTask and Refresh read index 0. If _missionInfos is empty, the list is left
		// empty.
		_conditionCheckInfos.Clear();
		if(_missionInfos.Count <= 0)
		{
			return false;
		}
		
		ConditionCheckInfo info0 = new ConditionCheckInfo();
		ConditionCheckInfo info1 = new ConditionCheckInfo();
		ConditionCheckInfo info2 = new ConditionCheckInfo();
		
		foreach(int key in _missionInfos.Keys)
		{
			GmMissionPanel.MissionInfo info = _missionInfos[key];
			
			Hashtable taskTable = sdConfDataMgr.Instance().m_missionDB;
			Mission mv = taskTable[info.missionId] as Mission;
			
			bool pass0 = false;
			bool pass1 = false;
			bool pass2 = false;
			if(CheckCondition(mv.c0_Condtion, mv.c0_Para0, mv.c0_Para1, mv.c0_Para2, mv.c0_Para3, mv.TaskDecription0, info.cd00, info.cd01, info.cd02, ref info0))
			{
				pass0 = true;
			}
			if(CheckCondition(mv.c1_Condtion, mv.c1_Para0, mv.c1_Para1, mv.c1_Para2, mv.c1_Para3, mv.TaskDecription1, info.cd10, info.cd11, info.cd12, ref info1))
			{
				pass1 = true;
			}
			if(CheckCondition(mv.c2_Condtion, mv.c2_Para0, mv.c2_Para1, mv.c2_Para2, mv.c2_Para3, mv.TaskDecription2, info.cd20, info.cd21, info.cd22, ref info2))
			{
				pass2 = true;
			}

			if(pass0 && pass1 && pass2)
			{
				_conditionCheckInfos.Add(info0);
				_conditionCheckInfos.Add(info1);
				_conditionCheckInfos.Add(info2);
				return true;
			}
			else
			{
				_conditionCheckInfos.Add(info0);
				_conditionCheckInfos.Add(info1);
				_conditionCheckInfos.Add(info2);
				return false;
			}
		}
		return false;
	}

	/// <summary>
	/// userData must be an object[] whose first element is the atlas name. The atlas loads from the
	/// NpcPortrait folder, and the whole array travels as userdata0 to the callback.
	/// </summary>
	public void LoadNpcAtlas(ResLoadDelegate e, object userData)
	{
		object[] userDatas = userData as object[];
		string name = (string)userDatas[0];
		string prefixPath = "UI/NpcPortrait/";
		ResLoadParams param = new ResLoadParams();
		param.userdata0 = userData;
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(prefixPath + name, e, param, typeof(UIAtlas));
	}

	/// <summary>
	/// Expects userdata0 to hold the atlas name, sprite name and target GameObject in that order.
	/// It activates the target and points its sprite at the loaded atlas.
	/// </summary>
	void OnAtlasLoaded(ResLoadParams param, UnityEngine.Object obj)
	{
		object[] userDatas = param.userdata0 as object[];
		string atlasName = (string)userDatas[0];
		string spriteName = (string)userDatas[1];
		GameObject sprite = (GameObject)userDatas[2];

		sprite.SetActive(true);
		sprite.GetComponent<UISprite>().atlas = obj as UIAtlas;
		sprite.GetComponent<UISprite>().spriteName = spriteName;
	}

	/// <summary>
	/// Rebuilds the window for the first stored mission only when its id differs from
	/// _currMissionId. It reads index 0 of _conditionCheckInfos as left by the last
	/// CheckMissionFinished. It also rebuilds _missionGotos and clones the Get, Giveup and Goto
	/// buttons with the id in their names.
	/// </summary>
	public void RefreshMainTask()
	{
		foreach(int key in _missionInfos.Keys)
		{
			GmMissionPanel.MissionInfo info = _missionInfos[key];
			
			if(info.missionId != _currMissionId)//显示新的mission
			{
				_currMissionId = info.missionId;
				
				//////////////////////////////////////////////////////////////////
				///更新主界面.
				//////////////////////////////////////////////////////////////////

				Mission mission = sdConfDataMgr.Instance().m_missionDB[info.missionId] as Mission;
				if(m_goWndRoot != null)
				{
					
					m_goWndRoot.transform.FindChild("MainFrame/Title/Text").gameObject.SetActive(true);
					m_goWndRoot.transform.FindChild("MainFrame/Title/Text").GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText ("5389"))+mission.TaskName + "！";
					m_goWndRoot.transform.FindChild("Desc").gameObject.SetActive(true);
					m_goWndRoot.transform.FindChild("Desc").GetComponent<UILabel>().text = mission.Taskscript;
					
					// TaskPic must hold at least one ':' to split the atlas name from the sprite
					// name.
					string[] atlasInfo = mission.TaskPic.Split(':');
					string atlasName = atlasInfo[0];
					string spriteName = atlasInfo[1];
					GameObject goUiTexture = m_goWndRoot.transform.FindChild("MainFrame/NpcRoot/Npc").gameObject;
					object[] userDatas = {atlasName, spriteName, goUiTexture};
					LoadNpcAtlas(OnAtlasLoaded, userDatas);
					
					int rewardItemId0 = mission.r0_ItemID;
					int rewardItemCount0 = mission.r0_Count;
					int rewardItemId1 = mission.r1_ItemID;
					int rewardItemCount1 = mission.r1_Count;
					// The first reward's nodes are only ever activated here; the second reward's
					// nodes are hidden when its id is 0.
					if(rewardItemId0 != 0)
					{
						m_goWndRoot.transform.FindChild("Iconframe/$item1").gameObject.SetActive(true);
						m_goWndRoot.transform.FindChild("Iconframe/Item1Name").gameObject.SetActive(true);
						sdItemProperty itemProperty = sdConfDataMgr.Instance().GetItemById(rewardItemId0);
						m_goWndRoot.transform.FindChild("Iconframe/$item1").GetComponent<sdItemIcon>().SetInfo((ulong)rewardItemId0, rewardItemCount0);
                        Color itemColor = sdConfDataMgr.Instance().GetItemQuilityColor(itemProperty.Quility);
                        // The name is prefixed with a "[rrggbb]" colour tag built from the item's
                        // quality colour.
                        m_goWndRoot.transform.FindChild("Iconframe/Item1Name").GetComponent<UILabel>().text = string.Format("[{0}]", sdConfDataMgr.Instance().GetColorHex(itemColor)) + itemProperty.ShowName;
					}
					if(rewardItemId1 != 0)
					{
						m_goWndRoot.transform.FindChild("Iconframe/$item2").gameObject.SetActive(true);
						m_goWndRoot.transform.FindChild("Iconframe/Item2Name").gameObject.SetActive(true);
						sdItemProperty itemProperty = sdConfDataMgr.Instance().GetItemById(rewardItemId1);
						m_goWndRoot.transform.FindChild("Iconframe/$item2").GetComponent<sdItemIcon>().SetInfo((ulong)rewardItemId1, rewardItemCount1);
                        Color itemColor = sdConfDataMgr.Instance().GetItemQuilityColor(itemProperty.Quility);
                        m_goWndRoot.transform.FindChild("Iconframe/Item2Name").GetComponent<UILabel>().text = string.Format("[{0}]", sdConfDataMgr.Instance().GetColorHex(itemColor)) + itemProperty.ShowName;
					}
					else
					{
						m_goWndRoot.transform.FindChild("Iconframe/$item2").gameObject.SetActive(false);
						m_goWndRoot.transform.FindChild("Iconframe/Item2Name").gameObject.SetActive(false);
					}
				}
				
				
				// The goto entry copies only the first condition, so MissionGoto always targets
				// condition 0.
				_missionGotos.Clear();
				GmMissionPanel.MissionGotoInfo gotoInfo = new GmMissionPanel.MissionGotoInfo();
				gotoInfo.mainTaskID		= mission.MainTaskID;
				gotoInfo.nextMainTaskID	= mission.NextMainTaskID;
				gotoInfo.conditionId	= mission.c0_Condtion;
				gotoInfo.para0			= mission.c0_Para0;
				gotoInfo.para1			= mission.c0_Para1;
				gotoInfo.para2			= mission.c0_Para2;
				gotoInfo.para3			= mission.c0_Para3;
				gotoInfo.cd0			= info.cd00;
				gotoInfo.cd1			= info.cd01;
				gotoInfo.cd2			= info.cd02;
				_missionGotos.Add(_currMissionId, gotoInfo);
				if(_currMissionId == m_LeadDialogueMissionID)
				{
					_missionGotos[_currMissionId].dialogFinish = m_bLeadDialougeEnd;
				}
				
				if(m_goWndRoot != null)
				{
					// The clones hang under BtnRoot, where OpenPanel can destroy them and other
					// methods find them by the id suffix. Get and Goto share a position, and only
					// one of them is shown.
					Transform parent = m_goWndRoot.transform.FindChild ("Iconframe/BtnRoot").gameObject.transform;
					
					//生成get按钮
					GameObject getBtn = m_goWndRoot.transform.FindChild ("Iconframe/GetBtn").gameObject;
					GameObject getBtnInstance = GameObject.Instantiate (getBtn) as GameObject;
					
					getBtnInstance.name = "GetBtn" + _currMissionId.ToString ();
					getBtnInstance.transform.parent = parent;
					getBtnInstance.transform.localPosition = new Vector3 (155, 0, 0);
					getBtnInstance.transform.localScale = new Vector3 (1, 1, 1);
					getBtnInstance.SetActive (true);
					
					UIEventListener.Get (getBtnInstance).onClick = onGetBtn;

                    // 生成 Btn_Giveup 按钮

                    GameObject giveUpBtn = m_goWndRoot.transform.FindChild("Iconframe/Btn_Giveup").gameObject;
                    GameObject giveUpInstance = GameObject.Instantiate(giveUpBtn) as GameObject;

                    giveUpInstance.name = "giveupBtn" + _currMissionId.ToString();
                    giveUpInstance.transform.parent = parent;
                    giveUpInstance.transform.localPosition = giveUpBtn.transform.localPosition;
                    giveUpInstance.transform.localScale = Vector3.one;

                    UIEventListener.Get(giveUpInstance).onClick = OnMissionGiveup;

					
					//生成goto按钮
					GameObject gotoBtn = m_goWndRoot.transform.FindChild ("Iconframe/GotoBtn").gameObject;
					GameObject gotoBtnInstance = GameObject.Instantiate (gotoBtn) as GameObject;
					
					gotoBtnInstance.name = "GotoBtn" + _currMissionId.ToString ();
					gotoBtnInstance.transform.parent = parent;
					gotoBtnInstance.transform.localPosition = new Vector3(155, 0, 0);
					gotoBtnInstance.transform.localScale = new Vector3(1, 1, 1);
					gotoBtnInstance.SetActive(true);
					
					UIEventListener.Get(gotoBtnInstance).onClick = OnMissionGoto;
					
					//设置默认值
					_conditionCheckInfos[0].isBoss = mission.IsBOSS;	// Boss 图像 .

					// A passed condition shows only Get. Otherwise Goto shows, and Giveup shows
					// only for missions whose Remove flag is 1.
					if(_conditionCheckInfos[0].pass)
					{
						getBtnInstance.SetActive(true);
						gotoBtnInstance.SetActive(false);
                        giveUpInstance.SetActive(false);
					}
					else
					{
						getBtnInstance.SetActive(false);
                        if (mission.Remove == 1)
                        {
                            giveUpInstance.SetActive(true);
                        }
                        else
                            giveUpInstance.SetActive(false);
						gotoBtnInstance.SetActive(true);
					}
					// Mission 19999 hides the reward frame; Refresh likewise hides the mini bar
					// for it.
					if(_currMissionId != 19999)
					{
						m_goWndRoot.transform.FindChild("Iconframe").gameObject.SetActive(true);
					} 
					else 
					{
						m_goWndRoot.transform.FindChild("Iconframe").gameObject.SetActive(false);
					}
					RefreshMissionDescription(m_goWndRoot.transform.FindChild("Mission").gameObject, _conditionCheckInfos[0], _currMissionId);
				}
			}
			///只显示第一条任务.
			break;
		}
	}

	/// <summary>
	/// Empties the three mini bar labels and hides the bar; _miniTaskBar must already be assigned.
	/// </summary>
	void ClearTaskBar()
	{
		_miniTaskBar.transform.FindChild("Title").GetComponent<UILabel>().text = string.Empty;
		_miniTaskBar.transform.FindChild("Desc").GetComponent<UILabel>().text = string.Empty;
		_miniTaskBar.transform.FindChild("State").GetComponent<UILabel>().text = string.Empty;
		
		if(_miniTaskBar.activeInHierarchy == true)
			_miniTaskBar.SetActive(false);
	}
	
	/// <summary>
	/// Splits descText at '('. The part before, with its colour tag, goes to Desc. The part after,
	/// with '(' restored, replaces State: "Reach level[FFFFFF]  (15/20)" gives State "(15/20)". The
	/// locale texts 6011, 6012 or 6023 remain in State only when there is no counter. A description
	/// with its own '(' splits earlier.
	/// </summary>
	void RefreshMiniTaskBarDescription(GameObject root, ConditionCheckInfo conditionCheckInfo, MissionInfo missioninfo)
	{
		string jinduStr;

		if(conditionCheckInfo.pass)
		{
			root.transform.FindChild("MiniGmTaskGetBtn").gameObject.SetActive(true);
			root.transform.FindChild("MiniGmTaskGotoBtn").gameObject.SetActive(false);
			string[] strs = conditionCheckInfo.descText.Split('(');
			root.transform.FindChild("Desc").GetComponent<UILabel>().text = strs[0];

			Mission missionInfo = sdConfDataMgr.Instance().m_missionDB[missioninfo.missionId] as Mission;

			if(missionInfo.c0_Condtion == 0)
			{
				jinduStr = EyeLocale.GetLocalText ("6011");
				root.transform.FindChild ("State").GetComponent<UILabel> ().text = jinduStr;
			}
			else 
			{
				jinduStr = EyeLocale.GetLocalText ("6012");
				root.transform.FindChild ("State").GetComponent<UILabel> ().text = jinduStr;
			}


			if(strs.Length > 1)
			{
				strs[1] = "(" + strs[1];
				root.transform.FindChild("State").GetComponent<UILabel>().text = strs[1];
				root.transform.FindChild("State").gameObject.SetActive(true);
				root.transform.FindChild("State").gameObject.transform.localPosition = new Vector3(-50, -26, 0);
				root.transform.FindChild("State").GetComponent<UILabel>().fontSize = 16;
			}
		}
		else
		{
			root.transform.FindChild("MiniGmTaskGetBtn").gameObject.SetActive(false);
			root.transform.FindChild("MiniGmTaskGotoBtn").gameObject.SetActive(true);
			string[] strs = conditionCheckInfo.descText.Split('(');
			root.transform.FindChild("Desc").GetComponent<UILabel>().text = strs[0];

			jinduStr = EyeLocale.GetLocalText ("6023");
			root.transform.FindChild ("State").GetComponent<UILabel> ().text = jinduStr;
			
			if(strs.Length > 1)
			{
				strs[1] = "(" + strs[1];
				root.transform.FindChild("State").GetComponent<UILabel>().text = strs[1];
				root.transform.FindChild("State").gameObject.SetActive(true);
				root.transform.FindChild("State").gameObject.transform.localPosition = new Vector3(-50, -26, 0);
				root.transform.FindChild("State").GetComponent<UILabel>().fontSize = 16;
			}
		}
		

		// The description label shrinks its text to fit a 180 by 20 box.
		root.transform.FindChild("Desc").GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ShrinkContent;
		root.transform.FindChild("Desc").GetComponent<UILabel>().width = 180;
		root.transform.FindChild("Desc").GetComponent<UILabel>().height = 20;

		// Loads the mission's NPC portrait onto the town quest button's background, reusing
		// OnAtlasLoaded as the callback.
		GameObject atlasRoot = Singleton<sdUICharacter>.Instance.GetTownUI().transform.FindChild("MainCity/left/Slide_Quest/btn_gmquest/btn_gm/Background").gameObject;
		Mission mission = sdConfDataMgr.Instance().m_missionDB[missioninfo.missionId] as Mission;
		Singleton<sdUICharacter>.Instance.GetTownUI().GetComponent<sdTown>().LoadQuestMiniBarNpc(atlasRoot, OnAtlasLoaded, mission);
	}	

	void OnMiniTaskBarGetBtn(GameObject go)
	{
		OpenPanel();
	}
	
	void OnMiniTaskBarGotoBtn(GameObject go)
	{
		OpenPanel();
	}

	/// <summary>
	/// While the town UI is active, it rechecks conditions and fills the mini bar from the first
	/// stored mission. Both mini bar buttons just open the window. Whenever any mission is stored,
	/// RefreshMainTask runs even if the town UI is hidden.
	/// </summary>
	public void Refresh()
	{
		if(Singleton<sdUICharacter>.Instance.GetTownUI() != null && Singleton<sdUICharacter>.Instance.GetTownUI().activeSelf)
		{///英雄界面，显示mission.
			if(_redpoint1 == null)
			{
				_redpoint1 = Singleton<sdUICharacter>.Instance.GetTownUI().transform.FindChild("MainCity/left/Slide_Quest/btn_gmquest/btn_gm/Sprite");
			}
			if(_redpoint2 == null)
			{
				_redpoint2 = Singleton<sdUICharacter>.Instance.GetTownUI().transform.FindChild("MainCity/left/Slide_Quest/btn_gmquest2/Sprite");
			}
			
			bool missionFinished = CheckMissionFinished();
			
			if(_miniTaskBar == null)
			{
				_miniTaskBar = Singleton<sdUICharacter>.Instance.GetTownUI().transform.FindChild("MainCity/left/Slide_Quest/btn_gmquest/MiniTaskBar").gameObject;
				if(null == _miniTaskBar)
				{
					Debug.LogError("GmMissionPanel:Refresh._miniTaskBar is null");
					return;
				}
				// Hidden right after the first lookup; the loop below shows it again when a
				// mission other than 19999 is stored.
				if(_miniTaskBar.activeInHierarchy == true)
					_miniTaskBar.SetActive(false);
				
				UIEventListener.Get(_miniTaskBar.transform.FindChild("MiniGmTaskGetBtn").gameObject).onClick = OnMiniTaskBarGetBtn;
				UIEventListener.Get(_miniTaskBar.transform.FindChild("MiniGmTaskGotoBtn").gameObject).onClick = OnMiniTaskBarGotoBtn;
			}
			
			foreach(int key in _missionInfos.Keys)
			{
				GmMissionPanel.MissionInfo info = _missionInfos[key];				
				Mission missionInfo = sdConfDataMgr.Instance().m_missionDB[info.missionId] as Mission;
				if(info.missionId != 19999)
				{
					////更新底边栏	
					if(_miniTaskBar.activeInHierarchy == false)
						_miniTaskBar.SetActive(true);
					
					_miniTaskBar.transform.FindChild("Title").GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("5390"))+missionInfo.TaskName + "！";
					RefreshMiniTaskBarDescription(_miniTaskBar, _conditionCheckInfos[0], info);
					_miniTaskBarMissionGotos.Clear();
					
					GmMissionPanel.MissionGotoInfo gotoInfo = new GmMissionPanel.MissionGotoInfo();
					gotoInfo.mainTaskID = missionInfo.MainTaskID;
					gotoInfo.nextMainTaskID = missionInfo.NextMainTaskID;
					gotoInfo.conditionId = missionInfo.c0_Condtion;
					gotoInfo.para0 = missionInfo.c0_Para0;
					gotoInfo.para1 = missionInfo.c0_Para1;
					gotoInfo.para2 = missionInfo.c0_Para2;
					gotoInfo.para3 = missionInfo.c0_Para3;
					gotoInfo.cd0 = info.cd00;
					gotoInfo.cd1 = info.cd01;
					gotoInfo.cd2 = info.cd02;
					_miniTaskBarMissionGotos.Add(_miniTaskBar.transform.FindChild("MiniGmTaskGotoBtn").gameObject, gotoInfo);
				}
				else
				{
					if(_miniTaskBar.activeInHierarchy == true)
						_miniTaskBar.SetActive(false);
				}
				
				
				break;
			}
		}
		
		if(_missionInfos.Count <= 0)
			return;
		
		RefreshMainTask();
	}

	/// <summary>
	/// Skips frames until at least one second of game time has passed since the last refresh.
	/// </summary>
	void Update()
	{
		if(Time.time - _lastTime < 1.0f)
		{
			return;
		}
		_lastTime = Time.time;
		
		Refresh();
	}

	void OnDestory()
	{
	}
	
	public void Init()
	{
		
	}

	void OnCloseBtn(GameObject go)
	{
		ClosePanel();
	}

	/// <summary>
	/// Asks for a random task only when the mini bar is hidden, no main quest is playing, completed
	/// random tasks are below the maximum and the level is at least the sub-task start level. With
	/// a maximum of 5 this holds up to 4 completed. A loaded window is reset and emptied so the
	/// next Update rebuilds it. Otherwise the prefab loads and OnPanelLoaded calls back here.
	/// </summary>
	public void OpenPanel()
	{
		sdUILoading.ActiveSmallLoadingUI( true , 10 );

		if(_miniTaskBar.activeInHierarchy == false && m_isPlayQuest == false && (EyeGlobal.m_RandomTaskMaxCount-1) >= EyeGlobal.m_CompleteRandomTaskCount
		   && EyeGlobal.m_SubTaskStartLevel <= Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level)  // 有随机任务
		{
			Send_CS_GET_RANDOM_TASK_REQ();
		}
		_bWndOpen = true;
        if (m_goWndRoot != null)
        {
            m_goWndRoot.SetActive(true);
			WndAni.ShowWndAni3(m_goWndRoot, 0.2f);

			_currMissionId = 0;
			
			if(m_goWndRoot.transform.FindChild("MainFrame/NpcRoot").childCount>0)
			{
				Transform parent = m_goWndRoot.transform.FindChild("MainFrame/NpcRoot");
				foreach(Transform child in parent)
				{
					child.gameObject.SetActive(false);
				}
			}
			m_goWndRoot.transform.FindChild("MainFrame/Title/Text").gameObject.SetActive(false);
			m_goWndRoot.transform.FindChild("Mission").gameObject.SetActive(false);
			m_goWndRoot.transform.FindChild("Desc").gameObject.SetActive(false);
			m_goWndRoot.transform.FindChild("Iconframe").gameObject.SetActive(false);
			
			// Unity destroys these clones at the end of the frame. RefreshMainTask on a later
			// Update creates new ones with the same names.
			if(m_goWndRoot.transform.FindChild("Iconframe/BtnRoot").childCount > 0)
			{
				Transform parent =  m_goWndRoot.transform.FindChild("Iconframe/BtnRoot");
				foreach(Transform child in parent)
				{
					Destroy(child.gameObject);
				}
			}
			
			_lastTime = 0.0f;
        }
        else
		{
            sdUILoading.ActiveSmallLoadingUI(true, 10);      
            ResLoadParams param = new ResLoadParams();	
            param.info = "MissionPanel";	
            Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/AwardCenter/$AwardPrefab/GmMissionPanel.prefab", OnPanelLoaded, param, typeof(GameObject));
        }
	}
	
	/// <summary>
	/// Uses the shown mission id rather than the button name, then plays the finish dialogue and
	/// requests the reward.
	/// </summary>
	void onGetBtn(GameObject go)
	{
		if(go.GetComponent<UIButton>().enabled == false)
			return ;
		ShowDialogue(_currMissionId, false);
		ClosePanelImm();
	}
	
	/// <summary>
	/// Ignores a failed load or a load tagged with another name. It builds the window under the UI
	/// camera, binds the close button and grey background to closing, then re-enters OpenPanel now
	/// that m_goWndRoot is set.
	/// </summary>
	public void OnPanelLoaded(ResLoadParams param, UnityEngine.Object obj)
    {
		sdUILoading.ActiveSmallLoadingUI( false , 10 );

        if (obj == null)
            return;

        if (param.info != "MissionPanel")
            return;

        m_goWndRoot = GameObject.Instantiate(obj) as GameObject;

        m_goWndRoot.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
        m_goWndRoot.transform.localScale = new Vector3(1, 1, 1);
        m_goWndRoot.transform.localPosition = new Vector3(0, 0, 0);
        m_goWndRoot.SetActive(true);

        _closeBtn = m_goWndRoot.transform.FindChild("MainFrame/btn_Close").GetComponent<UIButton>();
        UIEventListener.Get(_closeBtn.gameObject).onClick = OnCloseBtn;

        //蒙版关闭
        GameObject bg_grey = m_goWndRoot.transform.FindChild("bg_grey").gameObject;
        UIEventListener.Get(bg_grey).onClick = OnCloseBtn;

		OpenPanel();
		
    }

	/// <summary>
	/// Hides the window at once with HideWndAniImm and clears the open flag; ClosePanelImm does the
	/// same.
	/// </summary>
	public void ClosePanel()
	{
		if(m_goWndRoot == null)
			return ;
		_bWndOpen = false;
		WndAni.HideWndAniImm(m_goWndRoot);
	}

	public bool IsOpen()
	{
		return _bWndOpen;
	}
	
	public void ClosePanelImm()
	{
		if(m_goWndRoot == null)
			return ;
		_bWndOpen = false;
		WndAni.HideWndAniImm(m_goWndRoot);
	}
	
	void Send_CS_REMOVE_TASK_REQ()
	{
		CS_REMOVE_TASK_REQ req		 = new CS_REMOVE_TASK_REQ();		
		// Sends the shown mission id, which is 0 when nothing has been built into the window yet.
		req.m_TaskID				 = _currMissionId;		
		SDNetGlobal.SendMessage(req);
	}
	/// <summary>
	/// 随机任务请求
	/// </summary>
	public void Send_CS_GET_RANDOM_TASK_REQ()
	{
		CS_GET_RANDOM_TASK_REQ req = new CS_GET_RANDOM_TASK_REQ();
		SDNetGlobal.SendMessage(req);
	}
}
