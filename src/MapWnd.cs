/*
 * Drives a map window for one level and difficulty. InitMapwnd stores both, encodes stage IDs into
 * the StageInfo buttons, selects a stage, paints the stage buttons from sdLevelInfo.levelInfos and
 * sets up the two star reward boxes. Selecting a stage passes its ID to any StageWnd under the
 * NGUI root, moves the glow effect and fills the title and description. SwitchStageDescString then
 * toggles that description against the mission list. The reward detail window is loaded on first
 * use and reused afterwards, and Update polls the shared sdLevelInfo.NeedReflash flag to redraw
 * the boxes.
 */
using UnityEngine;
using System;

public class MapWnd : MonoBehaviour
{
	/// <summary>
	/// Stage IDs are written and decoded for at most this many buttons; SetStageID and
	/// UpdateStageBtn leave buttons past this count untouched.
	/// </summary>
	private const int	MAX_STAGE_BTN_COUNT 	= 6;
	/// <summary>
	/// Two reward boxes with star thresholds of 9 and 18; ReflashAwardBox derives each threshold as
	/// 9 * (index + 1).
	/// </summary>
	private const int	MAX_REWARD_BOX_COUNT 	= 2;
	
	private int		m_MapLevelID            = 0;
	/// <summary>
	/// Difficulty is 1-based. It is the last digit of every stage ID and, minus one, the first
	/// index into starCount and rewardBox, so a value of 0 would index out of range.
	/// </summary>
	private int		m_MapDifficulty			= 0;
	
	public StageInfo[]	StageInfoList 		= null;
	
	public UILabel			MapName				= null;
	public UILabel			StageTitle			= null;
	public UILabel			StageDetailDesc		= null;
	public UISprite			stageElement		= null;
	
	/// <summary>
	/// True while StageDetailDesc shows MissionStr instead of StageDescStr.
	/// </summary>
	private Boolean isMissionDesc = false;
	
	private GameObject		m_LevelRewardWnd	= null;
	/// <summary>
	/// Set while the reward window prefab is loading, so repeated clicks don't start a second load.
	/// </summary>
	private Boolean			m_isLoadLevelRewardWnd	= false;
	
	public UISlider				m_RewardSliderbar		= null;
	
	private string MissionStr = System.String.Empty;
	private string StageDescStr = System.String.Empty;
	
	/// <summary>
	/// Filled by SetRewardBox with one entry per threshold; ReflashAwardBox and ShowLevelReward
	/// read it.
	/// </summary>
	private BattleBoxItem[] m_RewardBox = new BattleBoxItem[MAX_REWARD_BOX_COUNT];
	public GameObject[] m_RewardBoxFX		= new GameObject[MAX_REWARD_BOX_COUNT];
	public UILabel[] m_RewardStarLabel		= new UILabel[MAX_REWARD_BOX_COUNT];
	
    void Start ( ) 
    {		
    }

    void Update ( ) 
	{
		// Clearing the shared flag before redrawing consumes it, so each time it is set this
		// window redraws once.
		if( sdLevelInfo.NeedReflash )
		{
			sdLevelInfo.NeedReflash = false;
			ReflashAwardBox();
		}
    }
	
	/// <summary>
	/// Init mapwnd.
	/// </summary>
	/// <param name="_levelID"></param>
	/// <param name="_difficulty"></param>
	/// <param name="_selectedStage">
	///	 选中的阶段
	///	</param>
	public void InitMapwnd(int _levelID, int _difficulty, int _selectedStage)
	{
		m_MapLevelID 	= _levelID;
		m_MapDifficulty	= _difficulty;
		
		
		// SetStageID has to run before the button lookup below, because OnStageBtnPress works from
		// the STAGE_ID values it writes.
		SetMapName(_levelID);
		SetStageID(_levelID);

		// Falls back to the first button when _selectedStage is negative or past the end. Buttons
		// are named Stage1, Stage2 and so on, so index 2 finds Stage3.
		Transform stageBtnTransform = gameObject.transform.FindChild("Stage1");
        if (_selectedStage >= 0 && _selectedStage < StageInfoList.Length)
        {
            stageBtnTransform = gameObject.transform.FindChild("Stage" + (_selectedStage + 1).ToString());
        }

        StageInfo stageInfo = stageBtnTransform.GetComponent<StageInfo>();
        if (stageInfo != null)
        {
            OnStageBtnPress(stageInfo.STAGE_ID);
        }
		
		UpdateStageBtn(false);
		
		SetRewardBox();
	}
	
	private void SetMapName(int _levelID)
	{
		sdHashtable mapPath = sdConfDataMgr.Instance().GetTable("worldmappath");
    	for (int i = 0; i < mapPath.Count; i++)
    	{
        	sdHashtable temp = mapPath.ValueByIndex(i) as sdHashtable;
			if (Int32.Parse(temp["index"].ToString()) == (_levelID))
			{
				if(MapName != null)
				{
					MapName.text = "";
					break;
				}
			}
    	}
	}
	
	/// <summary>
	/// Returns the ct field of the first worldmappath row whose index equals _levelID, or null when
	/// no row matches; Int32.Parse throws if a row's index isn't numeric.
	/// </summary>
	public static string GetMapName(int _levelID)
	{
		sdHashtable mapPath = sdConfDataMgr.Instance().GetTable("worldmappath");
    	for (int i = 0; i < mapPath.Count; i++)
    	{
        	sdHashtable temp = mapPath.ValueByIndex(i) as sdHashtable;
			if (Int32.Parse(temp["index"].ToString()) == (_levelID))
			{
				return temp["ct"].ToString();
			}
    	}
		return null;
	}
	
	private void SetStageID(int _levelID)
	{
		int iChapterCount = System.Math.Min( StageInfoList.Length, MAX_STAGE_BTN_COUNT );
		for(int i = 0; i < iChapterCount; i++)
		{
			// Stage ID = level * 1000 + stage number * 10 + difficulty. For level 12, the third
			// button (i = 2) and difficulty 2, this gives 12032; UpdateStageBtn decodes the same
			// layout.
			int _stageID = _levelID * 1000 + (i + 1) * 10 + m_MapDifficulty ;
			StageInfoList[i].STAGE_ID = _stageID;
		}
	}
	
	private void SetRewardBox()
	{
		sdMainChar theMainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
		if( theMainChar != null )
		{
			// Maps the job to a column of rewardBox: 1 to 4 for the four known jobs, 0 otherwise.
			int iRoleType = theMainChar.BaseJob;
			if( iRoleType == (int)sdConfDataMgr.eROLE_JOB.WARRIOR )
			{
				iRoleType = 1;
			}
			else if( iRoleType == (int)sdConfDataMgr.eROLE_JOB.MAGE )
			{
				iRoleType = 2;
			}
			else if( iRoleType == (int)sdConfDataMgr.eROLE_JOB.RANGER )
			{
				iRoleType = 3;
			}
			else if( iRoleType == (int)sdConfDataMgr.eROLE_JOB.CLERIC )
			{
				iRoleType = 4;
			}
			else
			{
				iRoleType = 0;
			}
			
			int iBattleInfoID = sdLevelInfo.BattleInfoID( m_MapLevelID );
			int iCurStarCount = sdLevelInfo.battleInfos[iBattleInfoID].starCount[m_MapDifficulty - 1];
			for( int i=0; i<MAX_REWARD_BOX_COUNT; i++ )
			{
				// When no box exists for this job's column, column 0 is used.
				m_RewardBox[i] = sdLevelInfo.battleInfos[iBattleInfoID].rewardBox[m_MapDifficulty-1, i, iRoleType];
				if( m_RewardBox[i] == null )
				{
					m_RewardBox[i] = sdLevelInfo.battleInfos[iBattleInfoID].rewardBox[m_MapDifficulty-1, i, 0];
				}
			}
			if( m_RewardStarLabel[0] != null )
			{
				// The text is red below the threshold and green at or above it. The count is
				// clamped, so 12 stars shows 9/9; the second label is not clamped.
				m_RewardStarLabel[0].text = (iCurStarCount < 9 ? "[ff4000]" : "[00ff00]") + (iCurStarCount > 9 ? 9 : iCurStarCount) + "[-]/9";
			}
			if( m_RewardStarLabel[1] != null )
			{
				m_RewardStarLabel[1].text = (iCurStarCount < 18 ? "[ff4000]" : "[00ff00]") + iCurStarCount + "[-]/18";
			}
			if( m_RewardSliderbar != null )
			{
				// Fill is stars out of 18, so 6 stars gives about 0.33; adding Single.Epsilon
				// keeps the value above zero at 0 stars.
				m_RewardSliderbar.value = iCurStarCount / (float)18 + Single.Epsilon;
			}
			ReflashAwardBox();
		}
			
	}
	
	private void SetStageDesc(int _stageID)
	{
		if (StageTitle != null)
		{
			sdLevelProperty dungeonInfo = GetDungeonInfo(_stageID);
			
			if( dungeonInfo != null )
			{
				string difficultStr = System.String.Empty;
				// Difficulty 1 adds no suffix, 2 and 3 each append a bracketed localized word, and
				// any other value adds nothing.
				if (m_MapDifficulty == 1)
				{
				}
				else if (m_MapDifficulty == 2)
				{
					difficultStr = "[" + EyeLocale.GetLocalText("331") + "]";
				}
				else if (m_MapDifficulty == 3)
				{
					difficultStr = "[" + EyeLocale.GetLocalText("314") + "]";
				}
				StageTitle.text = dungeonInfo.ShowName + difficultStr;
				// Each newly shown stage starts on its description view, so the toggle state
				// matches the displayed text.
				isMissionDesc = false;
				StageDetailDesc.text = StageDescStr = dungeonInfo.Description;
				string resultstr = System.String.Empty;
				MissionStr = System.String.Empty;
				// Collects up to three score conditions as " - text" lines and skips empty
				// results.
				for (int i = 0; i < 3; i++)
				{
					resultstr = sdConfDataMgr.Instance().GetScoreResult(_stageID, i);
					if (resultstr.Length > 0)
					{
						MissionStr += " - " + resultstr + "\n";
					}
				}
				
				if( stageElement != null )
				{
					stageElement.spriteName = sdConfDataMgr.Instance ().GetElementResourcePath( dungeonInfo.Elementalview, sdConfDataMgr.ElementSpriteType.STAGE );
				}
			}
		}
			
			
	}
	
	public void SwitchStageDescString ()
	{
		// Flips between the mission lines and the description built by SetStageDesc; both are
		// empty until a stage has been shown.
		isMissionDesc = !isMissionDesc;
		if (isMissionDesc)
		{
			StageDetailDesc.text = MissionStr;
		}
		else
		{
			StageDetailDesc.text = StageDescStr;
		}
	}
	
	private void SetStageEffect(int _stageID)
	{
		for (int i = 0; i < StageInfoList.Length; i++)
		{
			// Unity's bool conversion skips missing or destroyed entries.
			if (StageInfoList[i])
			{
				Transform stageFX = StageInfoList[i].transform.FindChild("Fx_ui_glow_outline_03_03_prefab");
				// Only the button whose ID matches gets its glow; every other button's glow is
				// turned off.
				if (StageInfoList[i].STAGE_ID == _stageID)
				{
					if (stageFX != null)
					{
						stageFX.gameObject.SetActive(true);
					}
				}
				else
				{
					if (stageFX != null)
					{
						stageFX.gameObject.SetActive(false);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Any box name other than box1 opens the 18-star box.
	/// </summary>
	public void ShowLevelReward(string _boxObjectName)
	{
		if (m_LevelRewardWnd == null)
		{
			// A load is already pending, and LoadWnd will call back here with the box name that
			// started it.
			if (m_isLoadLevelRewardWnd)
			{
				return;
			}
			ResLoadParams resourceInfo = new ResLoadParams();
			resourceInfo.userdata0 = _boxObjectName;
			m_isLoadLevelRewardWnd = true;
			// LoadWnd receives the box name through userdata0 and calls this method again, which
			// then takes the else branch.
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/$Home/LevelRewardWnd.prefab", LoadWnd, resourceInfo);
		}
		else
		{
			int iBattleInfoID = sdLevelInfo.BattleInfoID(m_MapLevelID);
			int iCurStarCount = sdLevelInfo.battleInfos[iBattleInfoID].starCount[m_MapDifficulty - 1];
			WndAni.ShowWndAni(m_LevelRewardWnd, false, "sp_grey", 0.1f);
			if (_boxObjectName == "box1")
			{
				m_LevelRewardWnd.GetComponent<LevelReward>().ShowLevelRewardWnd(m_RewardBox[0], iCurStarCount, 9 );
			}
			else
			{
				m_LevelRewardWnd.GetComponent<LevelReward>().ShowLevelRewardWnd(m_RewardBox[1], iCurStarCount, 18 );
			}
		}
	}

	private void ReflashAwardBox()
	{
		int iBattleInfoID = sdLevelInfo.BattleInfoID( m_MapLevelID );
		int count = sdLevelInfo.battleInfos[iBattleInfoID].starCount[m_MapDifficulty - 1];
	
		for(int i = 0;i < MAX_REWARD_BOX_COUNT;i ++)
		{
			UISprite _BoxSprite = null;
			// The sprite that changes is the UISprite on the effect object's parent.
			if (m_RewardBoxFX[i] != null)
			{
				if (m_RewardBoxFX[i].transform.parent != null)
				{
					_BoxSprite = m_RewardBoxFX[i].transform.parent.GetComponent<UISprite>();
				}
			}
			// The threshold is 9 for i = 0 and 18 for i = 1.
			int _bound = 9 * (i + 1);
			if( m_RewardBox[i] != null )
			{ 
				// When the threshold is reached and the box is taken, the opened sprite shows
				// without the effect. When it is reached but not taken, the effect shows. When it
				// is not reached, or there is no box, the closed sprite shows without the effect.
				if(count >= _bound)
				{
					if (m_RewardBox[i].IsTake)
					{
						_BoxSprite.spriteName = (_bound == 9 ? "xz2-3" : "xz3-3");
						m_RewardBoxFX[i].SetActive(false);
					}
					else
					{
						_BoxSprite.spriteName = (_bound == 9 ? "xz2-2" : "xz3-3");
						m_RewardBoxFX[i].SetActive(true);
					}
				}
				else
				{
					_BoxSprite.spriteName = (_bound == 9 ? "xz2" : "xz3");
					m_RewardBoxFX[i].SetActive(false);
				} 
			}
			else
			{
				_BoxSprite.spriteName = (_bound == 9 ? "xz2" : "xz3");
				m_RewardBoxFX[i].SetActive(false);
			}
		}
	}
	
	public Boolean UpdateStageBtn(Boolean _reset)
	{
		Boolean isStageClean = false;
		// Keeps only the level records whose ID decodes to this level and difficulty. For example,
		// ID 12032 gives level 12, stage 3 and difficulty 2, and updates button index 2.
		for (int i = 0; i < sdLevelInfo.levelInfos.Length; i++)
		{
			if (m_MapLevelID == sdLevelInfo.levelInfos[i].ID / 1000
			    && m_MapDifficulty == sdLevelInfo.levelInfos[i].ID % 10) {
				int _stage = sdLevelInfo.levelInfos[i].ID % 100 / 10;
				if (_stage - 1 >= 0 && _stage - 1 < MAX_STAGE_BTN_COUNT)
				{
					// GetComponentsInChildren(true) includes the Star node itself at index 0 and
					// inactive children, so indices 1 to 3 are used as the three star sprites.
					Transform[] transform = StageInfoList[_stage - 1].gameObject.transform.FindChild("stage_btn/Star").GetComponentsInChildren<Transform>(true);
					// A crystal count of 0 or less lights no star, 1 or 2 lights that many, and 3
					// or more lights all three.
					if (sdLevelInfo.levelInfos[i].crystal <= 0)
					{
						transform[1].GetComponent<UISprite>().spriteName = "icon_star00";
						transform[2].GetComponent<UISprite>().spriteName = "icon_star00";
						transform[3].GetComponent<UISprite>().spriteName = "icon_star00";
					}
					else if (sdLevelInfo.levelInfos[i].crystal == 1)
					{
						transform[1].GetComponent<UISprite>().spriteName = "icon_star01";
						transform[2].GetComponent<UISprite>().spriteName = "icon_star00";
						transform[3].GetComponent<UISprite>().spriteName = "icon_star00";
					}
					else if (sdLevelInfo.levelInfos[i].crystal == 2)
					{
						transform[1].GetComponent<UISprite>().spriteName = "icon_star01";
						transform[2].GetComponent<UISprite>().spriteName = "icon_star01";
						transform[3].GetComponent<UISprite>().spriteName = "icon_star00";
					}
					else
					{
						transform[1].GetComponent<UISprite>().spriteName = "icon_star01";
						transform[2].GetComponent<UISprite>().spriteName = "icon_star01";
						transform[3].GetComponent<UISprite>().spriteName = "icon_star01";
					}

					Transform btnObj = StageInfoList[_stage - 1].transform.FindChild("stage_btn");
					if (btnObj != null)
					{
						UISprite btnSprite = btnObj.GetComponent<UISprite>();
						if (btnSprite != null)
						{
							// Valid stages use the btn_m01 sprite and all others use btn_m02.
							if (sdLevelInfo.levelInfos[i].valid)
							{
								btnSprite.spriteName = "btn_m01";
							}
							else
							{
								btnSprite.spriteName = "btn_m02";
							}
						}
					}
				}
			}
		}
		return isStageClean;
	}
    
    /// <summary>
    /// 载入资源
    /// </summary>
    /// <param name="param"></param>
    /// <param name="obj"></param>
    private void LoadWnd(ResLoadParams param, UnityEngine.Object obj ) 
    {
		if( obj == null )
		{
			return;
		} 
		
        // Created once and kept in m_LevelRewardWnd, parented to the UI camera at unit scale and
        // local origin.
        m_LevelRewardWnd = UnityEngine.Object.Instantiate(obj) as UnityEngine.GameObject;
        m_LevelRewardWnd.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
        m_LevelRewardWnd.transform.localScale = new Vector3(1, 1, 1);
        m_LevelRewardWnd.transform.localPosition = new Vector3(0, 0, 0);
        // Clearing the flag before the call lets ShowLevelReward take its show branch.
        m_isLoadLevelRewardWnd = false;
		
		// Calls back with the box name that ShowLevelReward stored in the load parameters.
		ShowLevelReward((string)param.userdata0);
    }
	
	public void OnStageBtnPress(int _stageID)
	{
		GameObject NGUIRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
		// Finds the first StageWnd under the NGUI root; when there is none, only this window's
		// effect and text update.
		StageWnd stageWndPanel = NGUIRoot.GetComponentInChildren<StageWnd>();
		if (stageWndPanel != null)
		{
			stageWndPanel.OnStageBtnPress(_stageID);
		}
		
		SetStageEffect(_stageID);
		SetStageDesc(_stageID);
	}
	
	private sdLevelProperty GetDungeonInfo(int _stageID)
	{
		sdLevelProperty dungeonInfo = null;
		// Linear search for the record whose ID equals the stage ID. Null entries are skipped, and
		// null is returned when nothing matches.
		foreach (sdLevelProperty _dungeonInfo in sdLevelInfo.levelInfos)
		{
			if (_dungeonInfo == null)
			{
				continue;
			}
			if (_dungeonInfo.ID == _stageID)
			{
				dungeonInfo = _dungeonInfo;
				break;
			}
		}
		return dungeonInfo;
	}
}
