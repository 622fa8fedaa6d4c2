/*
 * Shows the end-of-battle results window. OnChaosResultNtf stores the local player's entry and
 * every entry keyed by rank, then opens the panel and flags a refresh. The first time, OpenPanel
 * loads the prefab, and OnPanelLoaded calls OpenPanel again once the window exists. With the
 * window present, OpenPanel plays the end effect, hides the score node, stops level music, plays a
 * win or fail sound and records _beginTime. Two unscaled seconds later, Update lets RefreshResult
 * fill the player summary, rebuild one row per entry and reveal the scores, once per result
 * message.
 */
using System.Collections.Generic;
using System;
using System.Text;
using UnityEngine;

public class ChaosResultPanel : Singleton<ChaosResultPanel> 
{
	/// <summary>
	/// Root of the instantiated results prefab. It stays null until OnPanelLoaded succeeds, and
	/// every UI lookup goes through its child paths.
	/// </summary>
	public GameObject m_goWndRoot = null;

	/// <summary>
	/// _bWndOpen gates Update, and _refreshResult limits RefreshResult to one rebuild per result
	/// message.
	/// </summary>
	private bool _bWndOpen = false;
	private bool _refreshResult = false;
	
	private HeaderProto.SChaosResultData _selfResult;
	/// <summary>
	/// Unscaled time when the window opened, which starts the two-second delay before results
	/// appear.
	/// </summary>
	private float _beginTime = 0;
	/// <summary>
	/// Keyed by m_Rank, so each rank in a message must be unique or Add throws.
	/// </summary>
	private Dictionary<int, HeaderProto.SChaosResultData> _otherReuslts = new Dictionary<int, HeaderProto.SChaosResultData>();
	/// <summary>
	/// Maps each row's head-icon object to that row's role id and is rebuilt along with the rows.
	/// </summary>
	private Dictionary<GameObject, UInt64> _roleBtns = new Dictionary<GameObject, UInt64>();

	/// <summary>
	/// Clones the rankSlot template, names the clone Item_ plus its index and parents it under
	/// PanelGrid. It returns null when the template path is missing.
	/// </summary>
	private GameObject CreateItem(int idx, HeaderProto.SChaosResultData result)
	{
		if(m_goWndRoot.transform.FindChild("ScaleNode/FightInfoView/rankSlot") == null)
		{
			return null;
		}
		
		GameObject source = m_goWndRoot.transform.FindChild("ScaleNode/FightInfoView/rankSlot").gameObject;
		string strKey = "Item_" + idx;
		GameObject newGO = (GameObject)GameObject.Instantiate(source);
		if(newGO)
		{
			newGO.transform.name = strKey;
			newGO.transform.parent = m_goWndRoot.transform.FindChild("ScaleNode/FightInfoView/PanelGrid");
			// Assigning transform.parent keeps world scale, so local scale is set back to one.
			newGO.transform.localScale = new Vector3(1,1,1);
			newGO.SetActive(true);
		}

		return newGO;
	}

	private void RefreshResult()
	{
		if(_refreshResult)
		{
			// Ranks arrive zero-based. Adding one gives both the shown rank and the reward-config
			// key, so m_Rank 2 shows and looks up 3.
			int rank = _selfResult.m_Rank+1;

			m_goWndRoot.transform.FindChild("ScaleNode/PlayerFightInfo/Rank").GetComponent<UILabel>().text = rank.ToString();
			
			// Names are UTF-8 bytes with NUL padding, trimmed after decoding.
			m_goWndRoot.transform.FindChild("ScaleNode/PlayerFightInfo/Name").GetComponent<UILabel>().text = Encoding.UTF8.GetString(_selfResult.m_Name).Trim('\0');
			m_goWndRoot.transform.FindChild("ScaleNode/PlayerFightInfo/Level").GetComponent<UILabel>().text = "Lv." + _selfResult.m_Level.ToString();
			m_goWndRoot.transform.FindChild("ScaleNode/PlayerFightInfo/Kill").GetComponent<UILabel>().text = EyeLocale.GetLocalText("5335") + "[ffffff]" + _selfResult.m_Kill.ToString();
			m_goWndRoot.transform.FindChild("ScaleNode/PlayerFightInfo/MaxComboKill").GetComponent<UILabel>().text = EyeLocale.GetLocalText("5336") + "[ffffff]" + _selfResult.m_MaxCombolKill.ToString();
			m_goWndRoot.transform.FindChild("ScaleNode/PlayerFightInfo/Killed").GetComponent<UILabel>().text = EyeLocale.GetLocalText("5337") + "[ffffff]" + _selfResult.m_Killed.ToString();
			m_goWndRoot.transform.FindChild("ScaleNode/PlayerFightInfo/Point").GetComponent<UILabel>().text = EyeLocale.GetLocalText("5338") + "[ffffff]" + _selfResult.m_Point.ToString();
			
			// The head sprite name is built from the job id, so job 2 uses "job2".
			m_goWndRoot.transform.FindChild("ScaleNode/PlayerFightInfo/HeadFrame/Head").GetComponent<UISprite>().spriteName = "job" + _selfResult.m_Job;

			// The kill count and best combo go to two entries of EyeGPGS.GPGLeaderboardID.
			EyeSDK.GPGSubmitScore( EyeGPGS.GPGLeaderboardID[2], _selfResult.m_Kill );
			EyeSDK.GPGSubmitScore( EyeGPGS.GPGLeaderboardID[3], _selfResult.m_MaxCombolKill );

			sdHashtable awardTable = sdConfDataMgr.Instance().GetChaosRankConfig( (int)rank );
			if(awardTable != null)
			{
				int item1ID = (int)awardTable["RewardItems.i1.ItemID"];
				int item1Num = (int)awardTable["RewardItems.i1.Count"];
				int item2ID = (int)awardTable["RewardItems.i2.ItemID"];
				int item2Num = (int)awardTable["RewardItems.i2.Count"];

				// Both count labels are hidden first, then each is shown only for a nonzero item
				// id, so a rank with one reward shows one count. If the config is null, the labels
				// are left as they were.
				m_goWndRoot.transform.FindChild("ScaleNode/PlayerFightInfo/Award/Item1Num").gameObject.SetActive(false);
				m_goWndRoot.transform.FindChild("ScaleNode/PlayerFightInfo/Award/Item2Num").gameObject.SetActive(false);

				if(item1ID != 0)
				{
					m_goWndRoot.transform.FindChild("ScaleNode/PlayerFightInfo/Award/Item1Num").gameObject.SetActive(true);
					m_goWndRoot.transform.FindChild("ScaleNode/PlayerFightInfo/Award/Item1Num").GetComponent<UILabel>().text = item1Num.ToString();
				}
				if(item2ID != 0)
				{
					m_goWndRoot.transform.FindChild("ScaleNode/PlayerFightInfo/Award/Item2Num").gameObject.SetActive(true);
					m_goWndRoot.transform.FindChild("ScaleNode/PlayerFightInfo/Award/Item2Num").GetComponent<UILabel>().text = item2Num.ToString();
				}
			}

			// Old rows are destroyed before the rebuild. Unity runs Destroy at the end of the
			// frame, and each new row gets its own localPosition.
			if(m_goWndRoot.transform.FindChild("ScaleNode/FightInfoView/PanelGrid").childCount > 0)
			{
				Transform context = m_goWndRoot.transform.FindChild("ScaleNode/FightInfoView/PanelGrid");
				foreach(Transform child in context)
				{
					GameObject.Destroy(child.gameObject);
				}
			}
			
			// Cleared with the rows so no destroyed head icon stays a key.
			_roleBtns.Clear();
			int idx = 0;
			
			foreach(KeyValuePair<int, HeaderProto.SChaosResultData> result in _otherReuslts)
			{
				GameObject goItem = CreateItem(idx, result.Value);
				goItem.transform.localScale = new Vector3(1, 1, 1);
				// Rows stack downward 135 units apart: idx 0 sits at y 0 and idx 2 at y -270.
				goItem.transform.localPosition = new Vector3(0, idx * -135, 0);
				goItem.SetActive(true);

				// Both badges are hidden first. Ranks 1 to 3 then get the icon sprite with their
				// number, and every other rank gets the plain background.
				goItem.transform.FindChild("Sprite_rankicon").gameObject.SetActive(false);
				goItem.transform.FindChild("NormalRankBg").gameObject.SetActive(false);

				rank = result.Key+1;
				if(rank == 1)
				{
					goItem.transform.FindChild("Sprite_rankicon").gameObject.SetActive(true);
					goItem.transform.FindChild("Sprite_rankicon").GetComponent<UISprite>().spriteName = "boss-h";
					goItem.transform.FindChild("Sprite_rankicon/Rank").GetComponent<UILabel>().text = rank.ToString();
				}
				else if(rank == 2)
				{
					goItem.transform.FindChild("Sprite_rankicon").gameObject.SetActive(true);
					goItem.transform.FindChild("Sprite_rankicon").GetComponent<UISprite>().spriteName = "boss-hu";
					goItem.transform.FindChild("Sprite_rankicon/Rank").GetComponent<UILabel>().text = rank.ToString();
				}
				else if(rank == 3)
				{
					goItem.transform.FindChild("Sprite_rankicon").gameObject.SetActive(true);
					goItem.transform.FindChild("Sprite_rankicon").GetComponent<UISprite>().spriteName = "boss-l";
					goItem.transform.FindChild("Sprite_rankicon/Rank").GetComponent<UILabel>().text = rank.ToString();
				}
				else
				{
					goItem.transform.FindChild("NormalRankBg").gameObject.SetActive(true);
					goItem.transform.FindChild("NormalRankBg/Rank").GetComponent<UILabel>().text = rank.ToString();
				}

				goItem.transform.FindChild("rankheadicon").GetComponent<UISprite>().spriteName = "job" + result.Value.m_Job;

				// The local player's own row has its name and level tinted with the [ffff00]
				// colour tag.
				if( result.Value.m_RoleId == Singleton<sdGlobalDatabase>.Instance.mainChar.DBID)
				{
					goItem.transform.FindChild("frameLeft/Label_ranklistname").GetComponent<UILabel>().text = "[ffff00]" + Encoding.UTF8.GetString(result.Value.m_Name).Trim('\0');
					goItem.transform.FindChild("frameLeft/Label_ranklistlevel").GetComponent<UILabel>().text = "[ffff00]Lv." + result.Value.m_Level.ToString();
				}
				else
				{
					goItem.transform.FindChild("frameLeft/Label_ranklistname").GetComponent<UILabel>().text = Encoding.UTF8.GetString(result.Value.m_Name).Trim('\0');
					goItem.transform.FindChild("frameLeft/Label_ranklistlevel").GetComponent<UILabel>().text = "Lv." + result.Value.m_Level.ToString();
				}

				goItem.transform.FindChild("frameRight/Kill").GetComponent<UILabel>().text = EyeLocale.GetLocalText("5339") + "[ffffff]" + result.Value.m_Kill.ToString();
				goItem.transform.FindChild("frameRight/MaxComboKill").GetComponent<UILabel>().text = EyeLocale.GetLocalText("5340") + "[ffffff]" + result.Value.m_MaxCombolKill.ToString();
				goItem.transform.FindChild("frameRight/Killed").GetComponent<UILabel>().text = EyeLocale.GetLocalText("5341") + "[ffffff]" + result.Value.m_Killed.ToString();
				goItem.transform.FindChild("frameRight/Point").GetComponent<UILabel>().text = EyeLocale.GetLocalText("5342") + "[ffffff]" + result.Value.m_Point.ToString();

				// Each row reads its reward counts under the same nonzero-id rule as the summary,
				// parsing each value through ToString and int.Parse.
				awardTable = sdConfDataMgr.Instance().GetChaosRankConfig( (int)rank );
				if(awardTable != null)
				{
					int item1ID = int.Parse(awardTable["RewardItems.i1.ItemID"].ToString() );
					int item1Num = int.Parse(awardTable["RewardItems.i1.Count"].ToString() );
					int item2ID = int.Parse(awardTable["RewardItems.i2.ItemID"].ToString() );
					int item2Num = int.Parse(awardTable["RewardItems.i2.Count"].ToString() );

					goItem.transform.FindChild("frameRight/Award/Item1Num").gameObject.SetActive(false);
					goItem.transform.FindChild("frameRight/Award/Item2Num").gameObject.SetActive(false);

					if(item1ID != 0)
					{
						goItem.transform.FindChild("frameRight/Award/Item1Num").gameObject.SetActive(true);
						goItem.transform.FindChild("frameRight/Award/Item1Num").GetComponent<UILabel>().text = item1Num.ToString();
					}
					if(item2ID != 0)
					{
						goItem.transform.FindChild("frameRight/Award/Item2Num").gameObject.SetActive(true);
						goItem.transform.FindChild("frameRight/Award/Item2Num").GetComponent<UILabel>().text = item2Num.ToString();
					}
				}

				Transform btnTransform = goItem.transform.FindChild("rankheadicon");
				// Each row is a fresh clone, so its head icon is a new key for Add.
				_roleBtns.Add(btnTransform.gameObject, result.Value.m_RoleId);
				
				idx++;
			}

			// OpenPanel hid the score node; here it is shown with its scale tween replayed, the
			// end effect is turned off and the scroll view returns to its start.
			m_goWndRoot.transform.FindChild("ScaleNode").gameObject.SetActive(true);
			m_goWndRoot.transform.FindChild("ScaleNode").GetComponent<TweenScale>().ResetToBeginning();
			m_goWndRoot.transform.FindChild("ScaleNode").GetComponent<TweenScale>().PlayForward();
			m_goWndRoot.transform.FindChild("Fx_Zhandoujieshu_001").gameObject.SetActive(false);
			m_goWndRoot.transform.FindChild("ScaleNode/FightInfoView").gameObject.GetComponent<UIScrollView>().ResetPosition();
			
			// Cleared last so later Update calls do not rebuild the rows again.
			_refreshResult = false;
		}
	}	

	private void Update()
	{
		if(!_bWndOpen || m_goWndRoot == null)
		{
			return;
		}

		// Unscaled time keeps the two-second wait running even if game time is slowed or paused.
		if(Time.unscaledTime >= _beginTime + 2.0f)
		{
			RefreshResult();
		}
	}

	//关闭按钮事件
	private void OnCloseBtn(GameObject go)
	{
		ClosePanel();
		_bWndOpen = false;
		// Normal game speed is restored before returning to the main city.
		sdTime.timeScale = 1.0f;
		sdUICharacter.JumpToMainCity();
		Singleton<sdUICharacter>.Instance.failType = FailChooseType.PVP_DEATH;
	}

	
	public void OnChaosResultNtf(CliProto.SC_CHAOS_RESULT_NTF netMsg)
	{
		// Results from an earlier battle are dropped. _selfResult is overwritten only when an
		// entry's role id matches the local character's DBID.
		_otherReuslts.Clear();
		
		for(int i = 0; i < netMsg.m_Count; i++)
		{
			HeaderProto.SChaosResultData result = netMsg.m_Result[i];
			if( result.m_RoleId == Singleton<sdGlobalDatabase>.Instance.mainChar.DBID )
			{
				_selfResult = result;
			}
			
			_otherReuslts.Add(result.m_Rank, result);
		}
		
		// RefreshResult runs only from Update, which also needs _bWndOpen and the delay, so
		// setting the flag after OpenPanel still takes effect.
		OpenPanel();
		
		_refreshResult = true;	
	}

	private void StopBgSound()
	{
		// Walks @GameLevel, then @BGM, then LevelSound, and stops without error if any of them is
		// absent.
		GameObject gameLevelGo = GameObject.Find("@GameLevel");
		if (gameLevelGo != null)
		{
			Transform BGM = gameLevelGo.transform.FindChild("@BGM");
			if (BGM != null)
			{   
				Transform LevelSound = BGM.FindChild("LevelSound");
				if (LevelSound != null)
				{
					LevelSound.GetComponent<AudioSource>().Stop();
				}
			}
		}
	}

	public void OpenPanel()
	{
		Singleton<sdUICharacter>.Instance.HideMsgLine();
		// The in-battle message line and countdown are hidden before the window opens.
		Singleton<sdUICharacter>.Instance.ShowCountDownTime( false, 0.0f);

		_bWndOpen = true;
		
		if(m_goWndRoot != null)
		{
			m_goWndRoot.SetActive(true);
			m_goWndRoot.transform.FindChild("Fx_Zhandoujieshu_001").gameObject.SetActive(true);
			m_goWndRoot.transform.FindChild("Fx_Zhandoujieshu_001").GetComponent<TweenScale>().ResetToBeginning();
			m_goWndRoot.transform.FindChild("Fx_Zhandoujieshu_001").GetComponent<TweenScale>().PlayForward();
			m_goWndRoot.transform.FindChild("ScaleNode").gameObject.SetActive(false);

			// Starts the two-second delay that Update waits on before showing results.
			_beginTime = Time.unscaledTime;		

			StopBgSound();

			if(Singleton<sdGlobalDatabase>.Instance.mainChar)
			{
				// mbWin picks between the looping win sound and the fail sound.
				Singleton<sdGlobalDatabase>.Instance.mainChar.PlayAudio( Singleton<sdPTManager>.Instance.mbWin ? "$win_auto_loop.ogg" : "$fail.wav", 0);
			}
		}
		else
		{
			// Without a window, a small loading indicator is shown and the prefab is requested.
			// The load is tagged "ChaosResultPanel" so OnPanelLoaded can ignore other loads.
			sdUILoading.ActiveSmallLoadingUI(true, 10.0f);
			
			ResLoadParams TrackLoadParams = new ResLoadParams();
			TrackLoadParams.info = "ChaosResultPanel";
			
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/AwardCenter/$AwardPrefab/ChaosResultPanel.prefab", 
				OnPanelLoaded, TrackLoadParams, typeof(GameObject));
		}
	}

	/// <summary>
	/// The loading indicator is hidden before obj is checked, so a failed load still clears it. On
	/// success the prefab goes under the UI camera, the close button is wired, and OpenPanel runs
	/// again, now taking the branch that shows the window.
	/// </summary>
	public void OnPanelLoaded(ResLoadParams param, UnityEngine.Object obj)
	{
		if(param.info != "ChaosResultPanel")
		{
			return;
		}

		sdUILoading.ActiveSmallLoadingUI(false, 10.0f);

		if(obj == null)
		{
			return;
		}

		m_goWndRoot = UnityEngine.GameObject.Instantiate(obj) as GameObject;
		m_goWndRoot.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
		m_goWndRoot.transform.localScale = new Vector3(1,1,1);
		m_goWndRoot.transform.localPosition = new Vector3(0,0,0);
		
		Transform close = m_goWndRoot.transform.FindChild("ScaleNode/Close");
		UIEventListener.Get (close.gameObject).onClick = OnCloseBtn;

		OpenPanel();
	}

	public void ClosePanel()
	{
		// Does nothing if the prefab was never loaded.
		if(m_goWndRoot == null)
			return;
		
		m_goWndRoot.SetActive(false);
	}
};
