/*
 * Keeps a set of purchasable gift-box cubes at configured scene positions, driven by server
 * replies. Init registers two network handlers. The list reply creates a cube for its group unless
 * that group already has m_MaxBox cubes, and either reply with a negative m_EraseBoxes removes
 * every cube of that group. Cube data lives in a dictionary keyed by position index, and
 * m_EmptyPosList holds the free indices; each add or remove updates both, and each scene object is
 * named after its index so it can be found again. Showing a cube's info panel leads through a cash
 * confirmation to a buy request, and a successful buy reply plays an effect, shows the item in
 * GetItemTips and then deletes that cube.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using static CliProto;


/// <summary>
/// Holds one cube's copy of the server's box fields plus the scene position index it was placed at.
/// </summary>
public class FantasyCubeData
{
	/// <summary>
	/// Key into m_FantasyCubeDataList and m_EmptyPosList, and the suffix of the scene object's
	/// name; 0 is what GetRandomEmptyPositionIndex returns when no position is free.
	/// </summary>
	public int m_cubePosIndex;
	public int m_GroupID;
	/// <summary>
	/// Raw UTF-8 bytes, possibly padded with NUL characters, decoded whenever the name is shown.
	/// </summary>
	public byte[] m_BoxName;
	public int m_SubId;
	public int m_CostType;
	public int m_Cost;
	public int m_RemainBuyCount;
	
	/// <summary>
	/// Cap on how many cubes one group may hold at once, checked in CreateFantasyCube.
	/// </summary>
	public int m_MaxBox;
	/// <summary>
	/// Selects the prefab in GetFantasyCubeResourcePath.
	/// </summary>
	public int m_BoxUI;
}

public class FantasyCubeMgr : Singleton<FantasyCubeMgr>
{
	private GameObject m_FantasyCubeRoot;
	private GameObject m_FantasyCubeInfoPanel;
	/// <summary>
	/// Position index of the cube whose info panel is open; OnBuyBtn, ClickBuyCube and
	/// CloseFantasyCubeInfoPanel all act on it, and closing resets it to 0.
	/// </summary>
	private int m_CurShowCubeIndex;

	UILabel m_FantasyCubeCostText;
	UILabel m_FantasyCubeTitleText;

	//큐브리스트
	private List<int> m_EmptyPosList = new List<int>();
	/// <summary>
	/// Keyed by position index, so at most one cube is held per position.
	/// </summary>
	private Dictionary<int, FantasyCubeData> m_FantasyCubeDataList = new Dictionary<int, FantasyCubeData>();
	
	//아이템 구매완료 결과
	int result_fantasycube_buyitem_id = 0;
	/// <summary>
	/// Buy result held between ShowResultBuyItem and OnFinishedEffect, because the effect's finish
	/// callback takes no arguments.
	/// </summary>
	int result_fantasycube_buyitem_count = 0;
	
	/// <summary>
	/// Must run before the replies arrive so the answers to sendFantasyBoxReq and
	/// sendFantasyBoxBuyReq reach the handlers below.
	/// </summary>
	public static void Init()
	{
		SDNetGlobal.setCallBackFunc(4751, msg_SC_FANTASYBOX_ACK);
		SDNetGlobal.setCallBackFunc(4753, msg_SC_FANTASYBOX_BUY_ACK);
	}
	
	private static void msg_SC_FANTASYBOX_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_FANTASYBOX_ACK _recvData = (CliProto.SC_FANTASYBOX_ACK)msg;
		// Creation is attempted before the erase check, so a reply with a zero result and a
		// negative m_EraseBoxes adds a cube and then removes the whole group, that cube included.
		if (_recvData.m_ResultCode == 0)
		{
			Singleton<FantasyCubeMgr>.Instance.CreateFantasyCube(_recvData);
		}
		
		if (_recvData.m_EraseBoxes < 0)
		{
			Singleton<FantasyCubeMgr>.Instance.RemoveFantasyCubeFromGroupID(_recvData.m_GroupID);
		}	
	}

	private static void msg_SC_FANTASYBOX_BUY_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_FANTASYBOX_BUY_ACK recData = (CliProto.SC_FANTASYBOX_BUY_ACK) msg;
		// Any non-negative result counts as success and starts the result effect; the panel stays
		// open until that effect finishes.
		if (recData.m_ResultCode >= 0)
		{
			Singleton<FantasyCubeMgr>.Instance.ShowResultBuyItem(recData.m_ItemId, recData.m_Count);
		}
		else
		{
			string error = string.Empty;
			switch (recData.m_ResultCode)
			{
				case (int)CliProto.CliProtoDef.SHOP_ERR_CODE.SHOP_ERR_NOT_FOUND_GOODS:
					error = EyeLocale.GetLocalText ("6415");
					break;
				case (int)CliProto.CliProtoDef.SHOP_ERR_CODE.SHOP_ERR_NOT_ENOUGH_LIMMIT:
					error = EyeLocale.GetLocalText ("6418");
					break;					
				case (int)CliProto.CliProtoDef.SHOP_ERR_CODE.SHOP_ERR_NOT_ENOUGH_CASH:
					error = sdConfDataMgr.Instance().GetShowStr("LearnSkillNoCash");						
					break;
				case (int)CliProto.CliProtoDef.SHOP_ERR_CODE.SHOP_ERR_NOT_ENOUGH_MONEY:
					error = sdConfDataMgr.Instance().GetShowStr("LearnSkillNoMoney");								
					break;
				default:
					error = sdConfDataMgr.Instance().GetShowStr("guildshopfail");		
					break;
			}
			
			// The chosen text may hold a {0} placeholder, which receives the numeric result code.
			error = string.Format(error, recData.m_ResultCode);
			Singleton<sdUICharacter>.Instance.ShowMsgLine(error, Color.yellow, 0, false);
			
			// Passing false only hides the panel; the cube and its data stay.
			Singleton<FantasyCubeMgr>.Instance.CloseFantasyCubeInfoPanel(false);
		}
		
		// Checked on success and failure alike.
		if (recData.m_EraseBoxes < 0)
		{
			Singleton<FantasyCubeMgr>.Instance.RemoveFantasyCubeFromGroupID(recData.m_GroupId);
		}
	}

	public static void sendFantasyBoxReq()
	{
		CliProto.CS_FANTASYBOX_REQ req = new CliProto.CS_FANTASYBOX_REQ();
		SDNetGlobal.SendMessage(req);
	}

	public static void sendFantasyBoxBuyReq(FantasyCubeData _cubeData)
	{
		CliProto.CS_FANTASYBOX_BUY_REQ req = new CliProto.CS_FANTASYBOX_BUY_REQ();
		req.m_GroupId = _cubeData.m_GroupID;
		req.m_SubId = _cubeData.m_SubId;
		SDNetGlobal.SendMessage(req);
	}

	/// <summary>
	/// Rebuilds the free-position pool and recreates scene objects for cubes already held, so cubes
	/// received earlier reappear at their old positions.
	/// </summary>
	public void Initialize()
	{
		GameObject gameLevel = GameObject.Find("@GameLevel");
		if (gameLevel)
		{
			//환상상자 Root 
			m_FantasyCubeRoot = gameLevel.transform.FindChild("FantasyCube").gameObject;
		}

		//비어있는 포지션리스트 만들기
		m_EmptyPosList.Clear();
		// Indices run from 1 to Count-1, leaving 0 out of the pool; with 5 configured positions
		// the pool is 1, 2, 3, 4, so 0 never names a pool slot and can serve as the no-position
		// result.
		for (int i = 1; i <= sdConfDataMgr.Instance().m_FantasyCubePosition.Count-1; i++)
		{
			m_EmptyPosList.Add(i);
		}

		//이미 받은 큐브리스트가 있으면 오브젝트 생성 (창끄고 켤시)
		foreach (KeyValuePair<int, FantasyCubeData> pair in m_FantasyCubeDataList)
		{
			// These entries are already in the dictionary, and CreateFantasyCubeObject refuses an
			// existing entry only at index 0, so they load again.
			CreateFantasyCubeObject(pair.Value); //오브젝트 로드
			m_EmptyPosList.Remove(pair.Value.m_cubePosIndex);//빈공간 리스트에서 지우기
		}
	}
	
	public void CreateFantasyCube(CliProto.SC_FANTASYBOX_ACK _recvData)
	{
		//만들어진 큐브수 체크
		int _Cnt=0;
		// Example: with m_MaxBox 3 and two cubes of this group held, a third is created; a further
		// reply for the group is then ignored.
		foreach (KeyValuePair<int, FantasyCubeData> pair in m_FantasyCubeDataList)
		{
			if(pair.Value.m_GroupID == _recvData.m_GroupID)
			{
				_Cnt++;
			}
		}
		
		if(_Cnt >= _recvData.m_MaxBox) //만들어진 수가 MaxBox이상이면 리턴
			return;
		
		FantasyCubeData _cubeData = new FantasyCubeData();
		// When the pool is empty this is 0, and the data is stored under 0 unless 0 is already
		// taken.
		_cubeData.m_cubePosIndex = GetRandomEmptyPositionIndex();
		_cubeData.m_SubId = _recvData.m_SubId;
		_cubeData.m_Cost = _recvData.m_Cost;
		_cubeData.m_CostType = _recvData.m_CostType;
		_cubeData.m_RemainBuyCount = _recvData.m_RemainBuyCount;
		_cubeData.m_GroupID = _recvData.m_GroupID;
		_cubeData.m_BoxUI = _recvData.m_BoxUI;
		_cubeData.m_MaxBox = _recvData.m_MaxBox;
		_cubeData.m_BoxName = _recvData.m_BoxName;
		
		// The object is requested before the data is stored, so IsCubeExsist inside it sees only
		// earlier cubes.
		CreateFantasyCubeObject(_cubeData); //오브젝트 로드
		AddFantasyCubeData(_cubeData); //리스트에 추가
	}

	public void RemoveFantasyCube(int _posIndex)
	{
	   DelCubeObject(_posIndex); //오브젝트 삭제
	   // Removing the data also returns the index to the free pool.
	   DelFantasyCubeData(_posIndex); //리스트에서 삭제
	}
	
	public void RemoveFantasyCubeFromGroupID(int _groupID)
	{
		// Positions are collected first because RemoveFantasyCube changes the dictionary, and
		// changing a Dictionary while enumerating it throws.
		List<int>_cubePosList = new List<int>();
		foreach (KeyValuePair<int, FantasyCubeData> pair in m_FantasyCubeDataList)
		{
			if(pair.Value.m_GroupID == _groupID)
			{
				_cubePosList.Add(pair.Value.m_cubePosIndex);
			}			
		}
		
		for(int i=0; i<_cubePosList.Count; i++)
		{
			RemoveFantasyCube(_cubePosList[i]);
		}
	}
	
	private string GetFantasyCubeResourcePath(int _type)
	{
		string path = string.Empty;
		
		// Values 0 to 4 pick the bronze, silver, gold, white-pearl and black-pearl prefabs; any
		// other value falls back to bronze.
		switch(_type)
		{
			case 0://청동
				path = "Lorvatia/Eye_Model/$Bg/giftbox/giftbox_bronze_prefab.prefab";
			break;
			case 1://은
				path = "Lorvatia/Eye_Model/$Bg/giftbox/giftbox_silver_prefab.prefab";
			break;
			case 2://금
				path = "Lorvatia/Eye_Model/$Bg/giftbox/giftbox_gold_prefab.prefab";
			break;
			case 3://백진주
				path = "Lorvatia/Eye_Model/$Bg/giftbox/giftbox_white_prefab.prefab";
			break;
			case 4://흑진주
				path = "Lorvatia/Eye_Model/$Bg/giftbox/giftbox_black_prefab.prefab";
			break;
			default://청동
				path = "Lorvatia/Eye_Model/$Bg/giftbox/giftbox_bronze_prefab.prefab";
			break;
		}

		return path;
	}

	private void CreateFantasyCubeObject(FantasyCubeData _cubeData)
	{
		// Only an occupied index 0 is refused; at other indices an existing entry is still loaded,
		// which Initialize relies on.
		if (IsCubeExsist(_cubeData.m_cubePosIndex))
		{
			if (_cubeData.m_cubePosIndex == 0)
			{
				EyeSDK.Log("PositionIndex위치에 환상큐브가 이미 존재함.");
				return;
			}
		}

		ResLoadParams info = new ResLoadParams();
		info.info = "FantasyCube";
		// Position and name travel in the load params because the callback receives nothing else
		// about the cube.
		info.userdata0 = _cubeData.m_cubePosIndex;
		info.userdata1 = _cubeData.m_BoxName;

		string path = GetFantasyCubeResourcePath(_cubeData.m_BoxUI);
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(path, OnFantasyCubeLoaded, info, typeof(GameObject));
	}

	private void OnFantasyCubeLoaded(ResLoadParams param, UnityEngine.Object obj)
	{
		if (obj == null)
			return;

		// The info tag filters out loads meant for other callbacks.
		if (param.info != "FantasyCube")
			return;
		
		int pos = (int)param.userdata0;
		Vector3 tmppos = sdConfDataMgr.Instance().GetFantasyCubePosition(pos);

		GameObject newObject = Object.Instantiate(obj) as GameObject;
		newObject.transform.parent = m_FantasyCubeRoot.transform;
		newObject.transform.localPosition = tmppos;
		// DelCubeObject finds the object again by this name, so the name must stay in step with
		// the position index.
		newObject.name = "FantasyCube_" + pos;
		
		Transform name = newObject.transform.FindChild("Name");
		if(name)
		{
			TextMesh text = name.GetComponent<TextMesh>();
			// Decodes the name bytes as UTF-8 and trims NUL padding from both ends; a NameBG child
			// gets the same text.
			text.text = Encoding.UTF8.GetString((byte[])param.userdata1).Trim(new char[] { (char)0 });
			
			Transform nameBg = name.FindChild("NameBG");
			if(nameBg)
			{
				text = nameBg.GetComponent<TextMesh>();
				text.text = Encoding.UTF8.GetString((byte[])param.userdata1).Trim(new char[] { (char)0 });
			}
		}

		EyeSDK.Log("FantasyCubeCreate :" + pos);
	}

	private bool DelCubeObject(int _index)
	{
		bool isOK = false;

		// Returns false when no child of that name exists, for instance when the load returned
		// null.
		Transform cubeTransform = m_FantasyCubeRoot.transform.FindChild("FantasyCube_" + _index);
		if (cubeTransform)
		{
			Destroy(cubeTransform.gameObject);
			isOK = true;//성공
		}

		return isOK;
	}

	void AddFantasyCubeData(FantasyCubeData _data)
	{
		// A duplicate position index is ignored, so the first data stored at an index is kept.
		if (m_FantasyCubeDataList.ContainsKey(_data.m_cubePosIndex))
			return;
		m_FantasyCubeDataList.Add(_data.m_cubePosIndex, _data);
		m_EmptyPosList.Remove(_data.m_cubePosIndex);
	}

	void DelFantasyCubeData(int _posIndex)
	{
		m_FantasyCubeDataList.Remove(_posIndex);
		// Returns the index to the free pool so later cubes can use it.
		m_EmptyPosList.Add(_posIndex);
	}
	
	bool IsCubeExsist(int _posIndex)
	{
		bool isOK = false;

		if (m_FantasyCubeDataList.ContainsKey(_posIndex))
		{
			isOK = true; //있음
		}

		return isOK;
	}

	public int GetRandomEmptyPositionIndex()
	{
		int posIndex = 0;
		if (m_EmptyPosList.Count == 0)
			return posIndex;
		
		// Random.Range with int bounds excludes the upper bound, so each free index is equally
		// likely.
		posIndex = m_EmptyPosList[UnityEngine.Random.Range(0, m_EmptyPosList.Count)];

		return posIndex;
	}

	private FantasyCubeData GetFantasyCubeInfo(int _posIndex)
	{
		FantasyCubeData _cubeData = null;
		m_FantasyCubeDataList.TryGetValue(_posIndex, out _cubeData);

		return _cubeData;
	}

	/// <summary>
	/// If the panel is not loaded yet, the prefab is loaded with the index, and
	/// OnFantasyCubeInfoLoaded calls back here once the panel exists. A position with no data
	/// leaves the panel untouched.
	/// </summary>
	public void ShowFantasyCubeInfo(int _posIndex)
	{
		if (m_FantasyCubeInfoPanel)
		{
			FantasyCubeData _cubeData = GetFantasyCubeInfo(_posIndex);
			if (_cubeData == null)
				return;
			
			m_CurShowCubeIndex = _posIndex;			
			m_FantasyCubeInfoPanel.SetActive(true);
			m_FantasyCubeCostText.text = _cubeData.m_Cost.ToString();
			m_FantasyCubeTitleText.text = Encoding.UTF8.GetString(_cubeData.m_BoxName);
			SetCostType(_cubeData.m_CostType);
		}
		else
		{
			ResLoadParams info = new ResLoadParams();
			info.info = "FantasyCubeInfo";
			info.userdata0 = _posIndex;

			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/$Cube_BuyPopUI.prefab", OnFantasyCubeInfoLoaded, info, typeof(GameObject));
		}
	}

	private void OnFantasyCubeInfoLoaded(ResLoadParams param, UnityEngine.Object obj)
	{
		if (obj == null)
			return;
		
		if (param.info != "FantasyCubeInfo")
			return;
		
		m_FantasyCubeInfoPanel = Object.Instantiate(obj) as GameObject;
		// Parented under the UI camera at unit scale and origin so it lays out like the other UI.
		m_FantasyCubeInfoPanel.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
		m_FantasyCubeInfoPanel.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		m_FantasyCubeInfoPanel.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		m_FantasyCubeInfoPanel.name = "FantasyCubeInfoPanel";
		
		//BuyButton
		GameObject tmpBtn = m_FantasyCubeInfoPanel.transform.FindChild("Btn_Buy").gameObject;
		UIEventListener.Get(tmpBtn).onClick = this.OnBuyBtn;
		
		//CloseButton
		GameObject CloseButton = m_FantasyCubeInfoPanel.transform.FindChild("Btn_Close").gameObject;
		UIEventListener.Get(CloseButton).onClick = this.OnCloseBtn;
		
		GameObject tmpCost = m_FantasyCubeInfoPanel.transform.FindChild("Group_CostInfo/Lbl_Cost").gameObject;
		if(tmpCost)
		{
			m_FantasyCubeCostText = tmpCost.GetComponent<UILabel>();
		}
		
		GameObject tmpTitle = m_FantasyCubeInfoPanel.transform.FindChild("Group_Title/Lbl_Name").gameObject;
		if(tmpTitle)
		{
			m_FantasyCubeTitleText = tmpTitle.GetComponent<UILabel>();
		}
		// Calls back with the saved index; m_FantasyCubeInfoPanel is now set, so the fill branch
		// runs instead of another load.
		ShowFantasyCubeInfo((int)param.userdata0);
	}

	void OnCloseBtn(GameObject go)
	{
		CloseFantasyCubeInfoPanel(false);
	}

	void OnBuyBtn(GameObject go)
	{
		if (m_FantasyCubeInfoPanel)
		{
			FantasyCubeData _cubeData = GetFantasyCubeInfo(m_CurShowCubeIndex);
			if (_cubeData == null)
				return;

			// ClickBuyCube runs only after the player confirms in the cash prompt.
			Singleton<sdMallManager>.Instance.ShowBuyWithCash(_cubeData.m_Cost , ClickBuyCube, true);
		}
	}

	void ClickBuyCube()
	{
		if (m_FantasyCubeInfoPanel)
		{
			// Looks the cube up again at confirm time; if the panel was closed meanwhile the index
			// is 0 and usually nothing matches.
			FantasyCubeData _cubeData = GetFantasyCubeInfo(m_CurShowCubeIndex);
			if (_cubeData == null)
				return;
			
			sendFantasyBoxBuyReq(_cubeData);
		}
	}

	void SetCostType(int _type)
	{
		GameObject diaCostType = m_FantasyCubeInfoPanel.transform.FindChild("Group_CostInfo/Spr_DiaIcon").gameObject;
		GameObject coinCostType = m_FantasyCubeInfoPanel.transform.FindChild("Group_CostInfo/Spr_CoinIcon").gameObject;
		
		// Type 0 shows the coin icon; 1 and every other value show the diamond icon.
		switch(_type)
		{
			case 0: //COIN
			diaCostType.SetActive(false);
			coinCostType.SetActive(true);
			break;
			case 1://CASH
			diaCostType.SetActive(true);
			coinCostType.SetActive(false);
			break;
			
			default: //CASH
			diaCostType.SetActive(true);
			coinCostType.SetActive(false);
			break;
		}
	}

	void CloseFantasyCubeInfoPanel(bool _destroy)
	{
		if(m_FantasyCubeInfoPanel)
		{
			m_FantasyCubeInfoPanel.SetActive(false);
			// Only the post-purchase path passes true, which removes the bought cube and frees its
			// position.
			if (_destroy)
			{
				DelCubeObject(m_CurShowCubeIndex); //오브젝트 삭제
				RemoveFantasyCube(m_CurShowCubeIndex);//데이터 삭제
			}
			// Clearing the index makes a late buy confirmation find nothing unless a cube sits at
			// 0.
			m_CurShowCubeIndex = 0;
		}
	}
	
	/// <summary>
	/// Clones the panel's template effect in place, darkens the background and hooks
	/// OnFinishedEffect to the clone's finish event, leaving the template itself untouched for the
	/// next purchase.
	/// </summary>
	public void ShowResultBuyItem(int _itemID, int _count)
	{
		result_fantasycube_buyitem_id = _itemID;
		result_fantasycube_buyitem_count = _count;
		
		GameObject choiceItemEffect = m_FantasyCubeInfoPanel.transform.FindChild("bg_panel/bg_black/Fx_ui_giftbox_01").gameObject;
		GameObject newEffect  = Object.Instantiate(choiceItemEffect) as GameObject;
		
		newEffect.transform.parent = choiceItemEffect.transform.parent;
		newEffect.transform.localScale = choiceItemEffect.transform.localScale;
		newEffect.transform.localPosition = choiceItemEffect.transform.localPosition;
		
		GameObject bgBlack = m_FantasyCubeInfoPanel.transform.FindChild("bg_panel/bg_black").gameObject;
		bgBlack.SetActive(true);
		
		sdAutoDestory effectOption = newEffect.GetComponent<sdAutoDestory>();
				
		//take item event
		effectOption.onFinish.Add(new EventDelegate(OnFinishedEffect));
		newEffect.SetActive(true);
	}

	void OnFinishedEffect()
	{
		// Shows the single bought item in the reward popup, then clears the held result.
		Singleton<GetItemTips>.Instance.Init( EyeLocale.GetLocalText("5317"), new GetItemTips.ItemInfo[] { new GetItemTips.ItemInfo(result_fantasycube_buyitem_id, result_fantasycube_buyitem_count) }, 1, 0.3f, null);
		Singleton<GetItemTips>.Instance.OpenPanel();
		
		result_fantasycube_buyitem_id = 0;
		result_fantasycube_buyitem_count = 0;
		
		GameObject bgGlack = m_FantasyCubeInfoPanel.transform.FindChild("bg_panel/bg_black").gameObject;
		bgGlack.SetActive(false);
		
		// Destroy mode removes the purchased cube once the reward is shown.
		Singleton<FantasyCubeMgr>.Instance.CloseFantasyCubeInfoPanel(true);
	}	
}
