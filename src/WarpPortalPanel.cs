/*
 * Tracks warp portals announced by the server, shows a world effect for each, and shows a pop-up
 * panel for the one the player reached. Init registers static handlers whose messages rewrite the
 * shared static portalList and then call Refresh on the singleton, which in town destroys every
 * effect and requests one per portal. Effects and the panel load their prefab on first use; each
 * load callback builds the object and calls the show method again, which then finds it ready.
 * WarpPortal_MoveEndCB selects the portal whose panel is shown, and the join button sends an enter
 * request whose failure reply is shown to the player.
 */
using UnityEngine;
using System.Collections.Generic;
using static CliProto;
using System;

public class WarpPortalPanel : Singleton<WarpPortalPanel>
{
	//prefab GameObject to show
	private GameObject portalPanel;
	
	//reference to the labels of portal panel
	private UILabel LB_Title;
	private UILabel LB_DungeonName;
	private UILabel LB_Content;
	private UILabel LB_LevelLimitation;
	private GameObject Cost;
	private UILabel Cost_EP;
	/// <summary>
	/// Set when the join button sends an enter request; nothing here clears it.
	/// </summary>
	public bool bThrough = false;
	private List<GameObject> effectList = new List<GameObject>();
	/// <summary>
	/// Set by portal update messages: true when the begin time is nonzero, and that time is then
	/// converted into startingTime.
	/// </summary>
	public static bool bFullOfParty = false;
	public static DateTime startingTime = DateTime.Now;
	
	private float[,] posOfPortalEffect = new float[,]
	{
		{158,143},
		{159,149},
		{164,153},
		{180,140},
		{181,148},
		{174,138},
		{172,131},
		{159,134}
	};
	
	/// <summary>
	/// Shared by all handlers; entries are matched by their m_Index, not by their position in the
	/// list.
	/// </summary>
	private static List<SPortalAppearInfo> portalList = new List<SPortalAppearInfo>();
	//the index of the current portal
	public int portalServerIndex = -1;
	
	//reference to the game objects on the panel
	private UISprite[,] SP_currentCount = new UISprite[3,2];
	private sdItemIcon[] rewardIcon = new sdItemIcon[3];
	private UILabel[] rewardName = new UILabel[3];
	private UILabel[] rewardCount = new UILabel[3];
	
	/// <summary>
	/// Must run before portal messages arrive, or their handlers are never called.
	/// </summary>
	public static void Init()
	{
		SDNetGlobal.setCallBackFunc (4650, msg_SC_PORTAL_APPEAR);
		SDNetGlobal.setCallBackFunc (4651, msg_SC_PORTAL_DISAPPEAR);
		SDNetGlobal.setCallBackFunc (4652, msg_SC_PORTAL_UPDATE);
		SDNetGlobal.setCallBackFunc (4654, msg_SC_PORTAL_ENTER_ACK);
		
	}
	private static void msg_SC_PORTAL_APPEAR(int iMsgId, ref CMessage msg)
	{
		SC_PORTAL_APPEAR netMsg = (SC_PORTAL_APPEAR)msg;
		
		// An appear message replaces the whole list with its m_Count entries.
		portalList.Clear();
		for(int i=0;i<netMsg.m_Count;i++)
		{
			portalList.Add(netMsg.m_PortalInfo[i]);
		}
		Instance.Refresh();
	}
	
	
	private static void msg_SC_PORTAL_DISAPPEAR(int iMsgId, ref CMessage msg)
	{
		SC_PORTAL_DISAPPEAR netMsg = (SC_PORTAL_DISAPPEAR)msg;
		
		for(int i=0;i<netMsg.m_Count;i++)
		{
			// Each listed index removes at most one matching portal.
			RemovePortalList(netMsg.m_Index[i]);
		}
		
		
		Instance.Refresh();
	}
	
	
	private static void msg_SC_PORTAL_UPDATE(int iMsgId, ref CMessage msg)
	{
		SC_PORTAL_UPDATE netMsg = (SC_PORTAL_UPDATE)msg;
		
		UpdatePortalCurCount(netMsg.m_Index,netMsg.m_CurCount);
		
		if(netMsg.m_BeginTime!=0)
		{
			bFullOfParty = true;
			// The begin time is multiplied by 1000 as an unsigned long before it is converted.
			startingTime = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(netMsg.m_BeginTime * 1000ul);
		}
		else
		{
			bFullOfParty = false;
		}
		
		
		
		Instance.Refresh();
	}

	
	private static void msg_SC_PORTAL_ENTER_ACK (int iMsgId, ref CMessage msg)
	{
		SC_PORTAL_ENTER_ACK netMsg = (SC_PORTAL_ENTER_ACK)msg;
		
		EyeSDK.Log(string.Format("msg_SC_PORTAL_ENTER_ACK index:{0}, result:{1}",netMsg.m_Index,netMsg.m_Result));
		
		// A zero result shows nothing. Known codes map to localized text and other codes show the
		// raw number, all as a yellow message line.
		if(netMsg.m_Result == 0) //success
		{
		}
		else
		{
			string _msg=String.Empty;
			switch(netMsg.m_Result)
			{
				case 1001:
					_msg = EyeLocale.GetLocalText("6378");
					break;
				case 1002:
					_msg = EyeLocale.GetLocalText("6379");
					break;
				case 1003:
					_msg = EyeLocale.GetLocalText("6380");
					break;
				case 1004:
					_msg = EyeLocale.GetLocalText("6381");
					break;
				case 1005:
					_msg = EyeLocale.GetLocalText("6382");
					break;
				case 1006:
					_msg = EyeLocale.GetLocalText("6383");
					break;
				case 1007:
					_msg = EyeLocale.GetLocalText("SweepNoEp");
					break;
				default:
					_msg = "netMsg.m_Result: "+netMsg.m_Result;
					break;
			}
			Singleton<sdUICharacter>.Instance.ShowMsgLine(_msg,Color.yellow);
		}
	}
				
	//Upload
	private static void msg_CSID_PORTAL_ENTER_REQ(int serverIndex)
	{
		CS_PORTAL_ENTER_REQ req=new CS_PORTAL_ENTER_REQ ();
		req.m_Index = serverIndex;
		EyeSDK.Log("msg_CSID_PORTAL_ENTER_REQ serverIndex: "+serverIndex);
		
		SDNetGlobal.SendMessage (req);
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private static void RemovePortalList(int serverIndex)
	{
		// Stops at the first match, so duplicate indices leave later copies in the list.
		for(int i=0;i<portalList.Count;i++)
		{
			if(portalList[i].m_Index == serverIndex)
			{
				portalList.RemoveAt(i);
				break;
				
			}
		}
	}
	
	private static void UpdatePortalCurCount(int serverIndex,byte curCount)
	{
		for(int i=0;i<portalList.Count;i++)
		{
			if(portalList[i].m_Index == serverIndex)
			{
				// GetPortal can return null, so the entries are references, and this change is
				// seen through every reference to the entry.
				portalList[i].m_CurCount = curCount;
				break;
				
			}
		}
	}
	
	public SPortalAppearInfo GetPortal(int serverIndex)
	{
		for(int i=0;i<portalList.Count;i++)
		{
			if(portalList[i].m_Index == serverIndex)
			{
				return portalList[i];
				
			}
		}
		return null;
	}
	
	
	/// <summary>
	/// Reuses this portal's effect if one is already loaded; otherwise it loads the prefab and
	/// OnEffectLoaded finishes the work.
	/// </summary>
	public void ShowWarpPortalEffect(int serverIndex)
	{
		int tempIndex = -1;
		for(int i=0;i<effectList.Count;i++)
		{
			if(effectList[i].GetComponent<WarpPortalEffect>().ServerIndex ==serverIndex)
			{
				tempIndex = i;
				break;
			}
		}
		
		if(tempIndex != -1)
		{
			effectList[tempIndex].GetComponent<WarpPortalEffect>().Refresh(serverIndex);
			effectList[tempIndex].SetActive(true);
		}
		else
		{
			ResLoadParams data = new ResLoadParams();
			data.info = "WarpPortalEffect";
			data.userdata0 = serverIndex;
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("Lorvatia/Eye_Model/$Pet/ect_panda_ming/WarpPortalEffect.prefab",OnEffectLoaded,data,typeof(GameObject));
		}
		
	}
	
	private float Get_X_posOfPortalEffect(int posisitionIndex)
	{
		// Indices outside 0 to 339 fall back to 0. The index modulo 20 picks a column, with
		// columns 4 units apart, so index 45 gives 126 + 5*4 = 146.
		if(posisitionIndex <0 || posisitionIndex>339)
		{
			posisitionIndex = 0;
		}
		float posX = 126.0f;
		posisitionIndex = posisitionIndex %20;
		return posX+posisitionIndex*4;
	}
	
	private float Get_Y_posOfPortalEffect(int posisitionIndex)
	{
		// This method has no range clamp. The listed ranges, such as 0 to 50 or 60 to 70, give
		// -3.7 and every other index gives -1.0, so index 45 gives -3.7 and index 55 gives -1.0.
		if( (0<=posisitionIndex && posisitionIndex < 40) ||
			(40<=posisitionIndex && posisitionIndex < 51) ||
			(60<=posisitionIndex && posisitionIndex < 71) ||
			(80<=posisitionIndex && posisitionIndex < 91) ||
			(100<=posisitionIndex && posisitionIndex < 108) ||
			(120<=posisitionIndex && posisitionIndex < 126) ||
			(140<=posisitionIndex && posisitionIndex < 146) ||
			(160<=posisitionIndex && posisitionIndex < 166) ||
			(180<=posisitionIndex && posisitionIndex < 186) )
		{
			return -3.7f;
		}
		return -1.0f;
		
				
		
	}
	
	private float Get_Z_posOfPortalEffect(int posisitionIndex)
	{
		if(posisitionIndex <0 || posisitionIndex>339)
		{
			posisitionIndex = 0;
		}		float posZ = 166.0f;
		// Integer division by 20 picks a row, with rows 4 units apart, so index 45 gives 166 - 2*4
		// = 158.
		posisitionIndex = posisitionIndex /20;
		return posZ-posisitionIndex*4;
	}
	public  void OnEffectLoaded(ResLoadParams param,UnityEngine.Object obj)
	{
		if(obj == null)
		{
			return;
		}
		// The info tag rejects callbacks from other loads that share this handler.
		if(param.info != "WarpPortalEffect")
		{
			return;
		}


		// Without the level root object no effect is created and only a log line is written.
		GameObject gamelevel = GameObject.Find("@GameLevel");
		if(gamelevel!=null)
		{
			int serverIndex = int.Parse(param.userdata0.ToString());
			SPortalAppearInfo info = GetPortal(serverIndex);
			// The portal may have disappeared while the prefab was loading; in that case no effect
			// is made.
			if(info == null)
			{
				return;
			}
			
			GameObject go = GameObject.Instantiate(obj) as GameObject;
			go.transform.parent = gamelevel.transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.localPosition = new Vector3(Get_X_posOfPortalEffect(info.m_PosIndex),Get_Y_posOfPortalEffect(info.m_PosIndex),Get_Z_posOfPortalEffect(info.m_PosIndex));
			go.name = "WarpPortalEffect";
			
			effectList.Add(go);
			
			go.GetComponent<WarpPortalEffect>().ServerIndex = serverIndex;
			
			// Calling back now finds the new effect in effectList, so it is refreshed and
			// activated.
			ShowWarpPortalEffect(serverIndex);
			
		}
		else
		{
			Debug.Log("There's no parent transform. Maybe it's not worldmap");
		}
	}
	
	public void CloseWarpPortalEffect(int serverIndex)
	{
		for(int i=0;i<effectList.Count;i++)
		{
			GameObject go = effectList[i];
			if(go.GetComponent<WarpPortalEffect>().ServerIndex == serverIndex)
			{
				// The effect is removed from the list before it is destroyed, so effectList holds
				// no destroyed objects; only the first match is removed.
				effectList.RemoveAt(i);
				UnityEngine.Object.DestroyObject(go);
				break;
			}
		}
	}

	public void CloseAllWarpPortalEffect()
	{
	  for(int i=0;i< effectList.Count;i++)
		{
			UnityEngine.Object.DestroyObject(effectList[i]);
		}
	  effectList.Clear ();
	}
	
	public void ShowWarpPortalPanel()
	{
		// The first call loads the prefab. OnPanelLoaded then calls back here, so the second call
		// shows and fills the panel.
		if(portalPanel!=null)
		{
			portalPanel.SetActive(true);
			RefreshPortalPanel();
		}
		else
		{
			ResLoadParams data = new ResLoadParams();
			data.info = "WarpPortalPanel";
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/$Town_Event/WarpPortalPopUI.prefab", OnPanelLoaded,data,typeof(GameObject));
		}
		
		
		
	}
	
	public void OnPanelLoaded(ResLoadParams param,UnityEngine.Object obj)
	{
		if(obj == null)
		{
			return;
		}
		if(param.info != "WarpPortalPanel")
		{
			return;
		}
		
		portalPanel = GameObject.Instantiate(obj) as GameObject;
		portalPanel.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
		portalPanel.transform.localScale = new Vector3(1,1,1);
		portalPanel.transform.localPosition = new Vector3(0,0,0);
		portalPanel.name = "WarpPortalPanel";
		
		// These lookups depend on the child names and layout of the loaded prefab.
		LB_Title = portalPanel.transform.FindChild("Group_Title/Lbl_Title").GetComponent<UILabel>();
		LB_DungeonName = portalPanel.transform.FindChild("Group_left/Lbl_Title").GetComponent<UILabel>();
		LB_Content = portalPanel.transform.FindChild("Group_left/Lbl_Text").GetComponent<UILabel>();
		LB_LevelLimitation = portalPanel.transform.FindChild("Group_Right/Level_Limit/Lbl_Text").GetComponent<UILabel>();
		
		
		for(int i=0;i<3;i++)
		{
			SP_currentCount[i,0] = portalPanel.transform.FindChild("Group_Right/Entry_Info/Count/Num"+(i+1)).GetComponent<UISprite>();
			SP_currentCount[i,1] = portalPanel.transform.FindChild("Group_Right/Entry_Info/Count/Num"+(i+1)+"/CountBG").GetComponent<UISprite>();
		}
		for(int i=0;i<3;i++)
		{
			rewardIcon[i] = portalPanel.transform.FindChild("Group_Right/Reward_Info/Reward_"+(i+1)+"/item").GetComponent<sdItemIcon>();
			rewardName[i] = portalPanel.transform.FindChild("Group_Right/Reward_Info/Reward_"+(i+1)+"/Lbl_Name").GetComponent<UILabel>();
			rewardCount[i] = portalPanel.transform.FindChild("Group_Right/Reward_Info/Reward_"+(i+1)+"/Lbl_Cnt").GetComponent<UILabel>();
		}
		
		Cost = portalPanel.transform.FindChild("Group_Right/Cost").gameObject;
		Cost_EP = portalPanel.transform.FindChild("Group_Right/Cost/cost_ep_num").GetComponent<UILabel>();
		
		//close btn
		GameObject closeBtnObj = portalPanel.transform.FindChild("Group_Title/Btn_Close").gameObject;
		
		UIEventListener.Get(closeBtnObj).onClick = OnCloseBtn;
		
		//use btn
		GameObject useBtnObj = portalPanel.transform.FindChild("Group_Right/Btn_Join").gameObject;
		UIEventListener.Get(useBtnObj).onClick = OnUseBtn;
		
		ShowWarpPortalPanel();
	}
	
	public void CloseWarpPortalPanel()
	{
		// The panel is only hidden, not destroyed, so the cached widgets stay valid for the next
		// show.
		portalPanel.SetActive(false);
	}
	
	public void WarpPortal_MoveEndCB(int cbid)
	{
		EyeSDK.Log("arrived near warp portal: "+cbid);
		// The callback id is used as the portal's server index.
		portalServerIndex = cbid;
		
		ShowWarpPortalPanel();
	}
	
	private void RefreshPortalPanel()
	{
		// If the selected portal is gone from the list, the panel keeps its old contents.
		SPortalAppearInfo info = GetPortal(portalServerIndex);
		if(info == null)
		{
			return;
		}
		
		LB_Title.text = EyeGlobal.Get_string_from_byte(info.m_Title);
		LB_Content.text = EyeGlobal.Get_string_from_byte(info.m_Content);
		LB_LevelLimitation.text = string.Format("{0} ~ {1}",info.m_MinLevel,info.m_MaxLevel);
		
		for(int i=0;i<3;i++)
		{
			SP_currentCount[i,0].enabled = false;
			SP_currentCount[i,1].enabled = false;
		}

		// Backgrounds mark capacity and filled sprites mark the current count; with a maximum of 3
		// and a current count of 1, three backgrounds and one filled sprite show.
		for(int i=0;i<info.m_MaxCount;i++)
		{
			SP_currentCount[i,1].enabled = true;
		}
		for(int i=0;i<info.m_CurCount;i++)
		{
			SP_currentCount[i,0].enabled = true;
		}
		
		LB_DungeonName.text = EyeLocale.GetLocalText("6377")+": "+GetDungeonNameBySceneID(info.m_SceneID);
		
		for(int i=0;i<3;i++)
		{
			// A slot shows a reward only if it is within m_ItemCount and has a nonzero template
			// id; all other slots are blanked.
			if(i<info.m_ItemCount && info.m_Items[i].m_TemplateId!=0)
			{//has item
				rewardIcon[i].gameObject.SetActive(true);
				rewardIcon[i].SetInfo((ulong)info.m_Items[i].m_TemplateId,info.m_Items[i].m_Num);
				rewardName[i].text = GetItemNameByTemplateID((uint)info.m_Items[i].m_TemplateId);
				rewardCount[i].text = info.m_Items[i].m_Num.ToString();
				
			}
			else
			{
				rewardIcon[i].gameObject.SetActive(false);
				rewardName[i].text = string.Empty;
				rewardCount[i].text = string.Empty;
			}
		}

		
		
		Cost.SetActive(true);
		Cost_EP.text = GetDungeonCostBySceneID(info.m_SceneID).ToString();
		EyeSDK.Log("serverIndex: "+info.m_Index);
	}
	
	private void OnCloseBtn(GameObject go)
	{
		CloseWarpPortalPanel();
	}
	
	private void OnUseBtn(GameObject go)
	{
		EyeSDK.Log("Join");
		
	
		// The enter request goes out only if the selected portal is still listed.
		for(int i=0;i<portalList.Count;i++)
		{
			SPortalAppearInfo info = portalList[i];
			if(info.m_Index == portalServerIndex)
			{
				bThrough = true;
				msg_CSID_PORTAL_ENTER_REQ (info.m_Index);
				break;
			}
		}
	}
	
			
	public string GetDungeonNameBySceneID(int sceneID)
	{
		// The scene id leads to a level id through the copy info, followed by a linear search of
		// the level infos. When nothing matches, this method returns null and the cost method
		// returns 0.
		sdHashtable info = sdConfDataMgr.Instance().GetCopyInfo(sceneID);
		int levelID = (int)info["LevelID"];
		
		for(int i=0;i<sdLevelInfo.levelInfos.Length;i++)
		{
			if(sdLevelInfo.levelInfos[i].ID == levelID)
			{
				return sdLevelInfo.levelInfos[i].ShowName;
			}
		}
		
		return null;
	}

	public int GetDungeonCostBySceneID(int sceneID)
	{
		sdHashtable info = sdConfDataMgr.Instance().GetCopyInfo(sceneID);
		int levelID = (int)info["LevelID"];
		
		for(int i=0;i<sdLevelInfo.levelInfos.Length;i++)
		{
			if(sdLevelInfo.levelInfos[i].ID == levelID)
			{
				return sdLevelInfo.levelInfos[i].Energy;
			}
		}
		
		return 0;
	}
	
	
	
	public static string GetItemNameByTemplateID(uint templateID)
	{
		sdItemProperty item = sdConfDataMgr.Instance().GetItemById((int)templateID);
		
		string itemColor = sdConfDataMgr.Instance().GetColorHex( sdConfDataMgr.Instance().GetItemQuilityColor(item.Quility));
		// The name is prefixed with a bracketed color hex derived from the item's quality, which
		// the UI label reads as the text color.
		return string.Format("[{0}]{1}",itemColor,item.ShowName);
	}
	
	    
	
	public void Refresh()
	{
		EyeSDK.Log("===== portalList.Count: "+portalList.Count);
		EyeSDK.Log("===== effectList.Count: "+effectList.Count);
			// Outside town the effects are left as they are. In town all effects are destroyed and
			// rebuilt from portalList, loading prefabs as needed.
			if(EyeGlobal.IsTownActivated)
			{
				CloseAllWarpPortalEffect();
				
				for(int i=0;i<portalList.Count;i++)
				{
					ShowWarpPortalEffect(portalList[i].m_Index);
			
				}
			}
			else
			{
				EyeSDK.Log("Here's not in town yet.");
			}
	}
}
