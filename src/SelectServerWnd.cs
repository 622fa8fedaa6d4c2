/*
 * Lets the player pick an area and then a server within it during login, and saves that choice.
 * Set_mode loads the last saved area and server IDs, then either builds the area list from
 * EyeGlobal.areaInfoList or downloads the server list in a coroutine. Both lists are rebuilt by
 * destroying the grid's children and cloning a template item for each entry, with clicks routed to
 * OnClick_Area or OnClick_ServerList. Clicking an area sets EyeGlobal.selectedArea and fetches its
 * servers; clicking a server stores the selection in EyeGlobal and the settings, then closes the
 * window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SelectServerWnd : MonoBehaviour {

	/// <summary>
	/// Set_mode compares its int argument against these values: 0 shows areas, and any other value
	/// loads the server list.
	/// </summary>
	public enum eType{
		Area = 0,
		ServerList,
	}

	public LoginUI m_pLoginUI;

	public UILabel m_LB_title;
	public GameObject m_Panel_area;
	public UIGrid m_UIGrid_area;
	public GameObject m_item_area;
	public GameObject m_Panel_serverList;
	public UIGrid m_UIGrid_serverList;
	public GameObject m_item_serverList;

	public GameObject m_GO_Close;

	public GameObject m_Btn_go_to_Area;

	/// <summary>
	/// Both are filled by Collecting_serverList; the notice is handed to SDNetGlobal only when a
	/// server is chosen.
	/// </summary>
	List<ServerInfo> m_list_serverList = new List<ServerInfo>();
	string m_NoticeString = string.Empty;

	/// <summary>
	/// Loaded from settings on each Set_mode call; an empty area ID means nothing has been chosen
	/// before.
	/// </summary>
	string m_LatestAreaID = string.Empty;
	string m_LatestServerID = string.Empty;
	
	/// <summary>
	/// On a first login the close button is hidden, so the player has to make a choice.
	/// </summary>
	private bool IsFirstLogin()
	{
		if( m_LatestAreaID.Equals(string.Empty))
		{
			return true;
		}

		return false;
	}

	// Use this for initialization
	void Start () {
		m_pLoginUI = GameObject.Find("LoginUI").GetComponent<LoginUI>();

		EyeUtil.Set_IsEnabled_All_Buttons(transform, true);
	}

	public void Set_mode( int _type)
	{
		m_LatestAreaID = sdConfDataMgr.Instance().GetSetting("dsb_AreaID");
		m_LatestServerID = sdConfDataMgr.Instance().GetSetting("dsb_ServerID");

		if( _type == (int)eType.Area)
		{
			Set_Area_mode();
		}
		else
		{
			Start_Collecting_serverList();
		}
	}

	void Start_Collecting_serverList()
	{
		StartCoroutine(Collecting_serverList());
	}

	/// <summary>
	/// The loading indicator is shown before the request and hidden after either branch. On failure
	/// the LoginUI is reset, a message is shown and the window is closed, leaving the old list
	/// untouched.
	/// </summary>
	IEnumerator Collecting_serverList()
	{
		string url = EyeGlobal.Get_SelectedServerUrl();

		sdUILoading.ActiveSmallLoadingUI( true , 10.0f );

		using( WWW w = new WWW( url ) )
		{
			yield return w;

			if( w.error == null )
			{
				ServerList_Json _json = new ServerList_Json();
				_json = EyeJson.Parse<ServerList_Json>(w.text);
			
				m_NoticeString = _json.Notice;

				// Clearing first means the list holds only the latest response.
				m_list_serverList.Clear();
				m_list_serverList.AddRange(_json.ServerList);

				Set_ServerList_mode();
			}
			else
			{	
				m_pLoginUI.ShowEnterGameButton(false);
				m_pLoginUI.ShowTouchTheScreenButton();
				m_pLoginUI.Stop_WaitingMent();
				Singleton< sdUICharacter >.Instance.ShowOkMsg( EyeLocale.GetLocalText("6292"),null,false);
			
				Singleton< sdUICharacter >.Instance.ShowSelectServerWnd(false);
			}

			sdUILoading.ActiveSmallLoadingUI( false , 10.0f );
		}
	}

	void ExitGame()
	{
		Application.Quit ();
	}

	void Set_ServerList_mode()
	{
		if( IsFirstLogin() )
		{
			m_GO_Close.SetActive(false);
		}
		else
		{
			m_GO_Close.SetActive(true);
		}

		m_Btn_go_to_Area.SetActive(true);

		m_Panel_area.SetActive(false);
		m_Panel_serverList.SetActive(true);
		m_LB_title.text = EyeGlobal.selectedArea.AreaName;

		// Children are removed from last to first so the remaining indices stay valid.
		// DestroyImmediate removes them before Reposition lays out the new items.
		for( int i = m_UIGrid_serverList.transform.childCount - 1 ; i > -1 ; i--)
		{
			GameObject go = m_UIGrid_serverList.transform.GetChild(i).gameObject;
			DestroyImmediate(go);
		}
		
		for( int i = 0 ; i < m_list_serverList.Count ; i++)
		{
			ServerInfo info = m_list_serverList[i];
			
			GameObject go = Instantiate(m_item_serverList) as GameObject;
			go.transform.parent = m_UIGrid_serverList.transform;
			
			
			// The name holds three 0/1 flags and then the ID. For example, a last-used server with
			// characters that is not recommended, with ID "12", is named "0_0_1_12".
			// OnClick_ServerList reads the ID back as the fourth part after splitting on '_'.
			string objName = string.Empty;
			
			if( info.ServerID.Equals(m_LatestServerID ))
			{
				objName += "0_";
			}
			else
			{
				objName += "1_";
			}
			
			if( info.Characters > 0)
			{
				objName += "0_";
			}
			else
			{
				objName += "1_";
			}
			
			if( info.Recommend == 1)
			{
				objName += "0_";
			}
			else
			{
				objName += "1_";
			}
			
			objName += info.ServerID;
		
			go.name = objName;
			// Resetting the local transform after parenting keeps the clone at the grid's scale
			// and origin until Reposition places it.
			go.transform.localScale = Vector3.one;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localPosition = Vector3.zero;
			
			go.SetActive(true);
		
			UILabel lb_name = go.transform.FindChild("lb_name").GetComponent<UILabel>();
			UILabel lb_desc = go.transform.FindChild("lb_desc").GetComponent<UILabel>();
			
			lb_name.text = info.ServerName;
			lb_desc.text = string.Format( EyeLocale.GetLocalText("3083"),info.Characters);
			
			UISprite sprite_status = go.transform.FindChild("sp_status").GetComponent<UISprite>();
			// Status 0 uses the "state_-1" sprite; any other value maps to "state_" plus the
			// number.
			if( info.Status == 0)
			{
				sprite_status.spriteName = "state_-1";
			}
			else
			{
				sprite_status.spriteName = "state_"+info.Status;
			}
			

			UISprite sp_recommend = go.transform.FindChild("sp_recommend").GetComponent<UISprite>();
			if( info.Recommend == 1)
			{
				sp_recommend.spriteName = "x";
				sp_recommend.MakePixelPerfect();
			}
			else
			{
				sp_recommend.spriteName = string.Empty;
			}
			
			GameObject select = go.transform.FindChild("sp_border").gameObject;
			// The area check keeps a server from being highlighted when a server with the same ID
			// exists in a different area.
			if( EyeGlobal.selectedArea.AreaID.Equals( m_LatestAreaID ))
			{
				if( info.ServerID.Equals( m_LatestServerID))
				{
					select.SetActive(true);
				}
				else
				{
					select.SetActive(false);
				}
			}
			else
			{
				select.SetActive(false);
			}


			UIEventListener.Get( go ).onClick = OnClick_ServerList;
		}
		
		// Layout is done once after all items exist, and the scroll view is then moved back to its
		// start.
		m_UIGrid_serverList.Reposition();
		m_Panel_serverList.GetComponent<UIScrollView>().ResetPosition();
	}

	void Set_Area_mode()
	{
		if (IsFirstLogin ()) {
			m_GO_Close.SetActive (false);
		} else {
			m_GO_Close.SetActive (true);
		}
		m_Btn_go_to_Area.SetActive (false);


		m_Panel_area.SetActive (true);
		m_Panel_serverList.SetActive (false);
		m_LB_title.text = EyeLocale.GetLocalText ("230");

		for( int i = m_UIGrid_area.transform.childCount - 1 ; i >= 0 ; --i) {
			GameObject go = m_UIGrid_area.transform.GetChild(i).gameObject;
			DestroyImmediate(go);
		}

		List<AreaInfo_ping> list = EyeGlobal.areaInfoList;

		for( int i = 0 ; i < list.Count ; i++)
		{
			AreaInfo_ping info = list[i];

			GameObject go = Instantiate(m_item_area) as GameObject;
			go.transform.parent = m_UIGrid_area.transform;


			go.name = info.Info.AreaID;
			go.transform.localScale = Vector3.one;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localPosition = Vector3.zero;

			go.SetActive(true);

			UILabel lb_name = go.transform.FindChild("lb_name").GetComponent<UILabel>();
			UILabel lb_desc = go.transform.FindChild("lb_desc").GetComponent<UILabel>();
			UISprite sprite_status = go.transform.FindChild("sp_status").GetComponent<UISprite>();

			// Disabling the collider makes an error area unclickable. The [ff0000] prefix is an
			// NGUI colour tag.
			if( info.isError )
			{
				go.GetComponent<BoxCollider>().enabled = false;
				
				lb_name.text = "[ff0000] "+ info.Info.AreaName;
				lb_desc.text = "[ff0000] Error !! ";
			}
			else
			{
				lb_name.text = info.Info.AreaName;
				lb_desc.text = info.ping + "ms";
			}


			// Ping is bucketed as 100 ms or less → 3, up to 300 → 2, otherwise 1. For example, 250
			// ms gives "server_ping_02". Error areas are bucketed from their ping value too.
			int ping = 1;
			if( info.ping <= 100 )
			{
				ping = 3;
			}
			else if( info.ping <= 300)
			{
				ping = 2;
			}
			else
			{
				ping = 1;
			}

			sprite_status.spriteName = "server_ping_0"+ping;


			GameObject select = go.transform.FindChild("sp_border").gameObject;
			if( info.Info.AreaID.Equals( m_LatestAreaID ))
			{
				select.SetActive(true);
			}
			else
			{
				select.SetActive(false);
			}

			UIEventListener.Get(go ).onClick = OnClick_Area;
		}

		m_UIGrid_area.Reposition();
		m_Panel_area.GetComponent<UIScrollView>().ResetPosition();
	}

	public void OnClick_CloseWnd()
	{
		Singleton< sdUICharacter >.Instance.ShowSelectServerWnd(false);
	}
	
	/// <summary>
	/// Goes back from the server list to the area list without fetching anything.
	/// </summary>
	public void OnClick_go_to_Area()
	{
		m_Btn_go_to_Area.SetActive(false);

		Set_Area_mode();
	}

	/// <summary>
	/// The clicked item's name is the area ID. If no entry matches, selectedArea keeps its previous
	/// value and that area's servers are fetched.
	/// </summary>
	public void OnClick_Area( GameObject _go )
	{
		string id = _go.name;

		for( int i = 0 ; i < EyeGlobal.areaInfoList.Count ; i++ )
		{
			AreaInfo_ping info = EyeGlobal.areaInfoList[i];
			if(info.Info.AreaID.Equals(id))
			{
				EyeGlobal.selectedArea = info.Info;
				break;
			}
		}

		EyeUtil.Log("select area -- "+id);

		Start_Collecting_serverList();
	}

	public void OnClick_ServerList( GameObject _go )
	{
		string go_name = _go.name;
		// Index 3 is the ID, because the name was built from three flags and then the ID.
		string[] Array = go_name.Split('_');

		string id = Array[3];

		ServerInfo info = null;

		for( int i = 0 ; i < m_list_serverList.Count ; i++)
		{
			ServerInfo tmpInfo = m_list_serverList[i];

			if(tmpInfo.ServerID.Equals(id))
			{
				info = tmpInfo;
				break;
			}
		}

		// A status of 0 or less shows a popup and keeps the window open. If no entry matches the
		// ID, the previously stored EyeGlobal.selectedServerInfo is what gets saved below.
		if( info != null)
		{
			if( info.Status <= 0 )
			{
				popup_not_ready(info.Msg);
				return;
			}
			else
			{
				EyeGlobal.selectedServerInfo = info;
			}
		}

		// These settings are the values Set_mode and the login screen read back on the next visit.
		SDNetGlobal.serverNotice = m_NoticeString;

		sdConfDataMgr.Instance().SetSetting("dsb_AreaURL", EyeGlobal.selectedArea.ServerURL);
		sdConfDataMgr.Instance().SetSetting("dsb_AreaID", EyeGlobal.selectedArea.AreaID);
		sdConfDataMgr.Instance().SetSetting("dsb_AreaName", EyeGlobal.selectedArea.AreaName);
		sdConfDataMgr.Instance().SetSetting("dsb_ServerID", EyeGlobal.selectedServerInfo.ServerID);
		sdConfDataMgr.Instance().SetSetting("dsb_ServerName", EyeGlobal.selectedServerInfo.ServerName);
		sdConfDataMgr.Instance().SetSetting("dsb_IP", EyeGlobal.selectedServerInfo.IP);
		sdConfDataMgr.Instance().SetSetting("dsb_Port", EyeGlobal.selectedServerInfo.Port);

		EyeUtil.Log("select serverlist -- "+id);
		
		m_pLoginUI.Refresh_SelectServerButtonText();

		Singleton< sdUICharacter >.Instance.ShowSelectServerWnd(false);
	}

	/// <summary>
	/// A null or empty message falls back to a localized default; otherwise the server's own
	/// message is shown in a scrollable box.
	/// </summary>
	void popup_not_ready( string _msg )
	{
		if( _msg == null || _msg == string.Empty )
		{
			Singleton< sdUICharacter >.Instance.ShowOkMsg(EyeLocale.GetLocalText("3084"),null,false);
		}
		else
		{
			Singleton< sdUICharacter >.Instance.ShowScollableOkMsg(_msg ,null,"qd");
		}
	}
}
