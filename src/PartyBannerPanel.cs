/*
 * Fills and runs the party info popup for another player's team banner. The manager adds this
 * component to the built prefab and calls initPartyBannerPanel once to cache child widgets and
 * wire both buttons. Before each OpenPartyInfoWnd it calls SetInfo, which loads the dungeon title,
 * description, level limit, up to three rewards and energy cost from config tables, lights one
 * sprite per member and stores the team id that joining sends. Closing only deactivates the
 * object, so the same instance is reused.
 */
using UnityEngine;

public class PartyBannerPanel : MonoBehaviour {
	private const int MAX_REWARD_ITEM_COUNT = 3;
	
	public ulong teamID;
	
	// Left
	public	UILabel				Title;
	public	UILabel				Left_Title;
	public	UILabel				Left_Text;
	// Right
	public	UILabel				Right_Level_Limit_Text;
	private	GameObject			closeBtn;
	private	GameObject			joinBtn;
	private GameObject			countOverObj;
	
	/// <summary>
	/// Row i holds the Num(i+1) sprite in column 0 and its CountBG background in column 1;
	/// initPartyBannerPanel fills rows 0 to MAX_PARTY_MEMBER_COUNT - 1.
	/// </summary>
	private UISprite[,]			SP_currentCount = new UISprite[PartyBannerMgr.MAX_PARTY_MEMBER_COUNT + 1, 2];
	
	private GameObject			Cost;
	private UILabel  			Cost_EP;
	
	// Reward Items
	private sdItemIcon[]		rewardIcon = new sdItemIcon[MAX_REWARD_ITEM_COUNT];
	private UILabel[]			rewardName = new UILabel[MAX_REWARD_ITEM_COUNT];
	private UILabel[]			rewardCount = new UILabel[MAX_REWARD_ITEM_COUNT];
	
	void Awake() {
	}
	
	/// <summary>
	/// Child paths must match the prefab hierarchy, since a missing child leaves FindChild null and
	/// the GetComponent call after it throws. Must run before SetInfo, which writes to these
	/// references.
	/// </summary>
	public void initPartyBannerPanel() {
		// name
		Title = transform.FindChild("Group_Title/Lbl_Title").GetComponent<UILabel>();
		// Left
		Left_Title = transform.FindChild("Group_left/Lbl_Title").GetComponent<UILabel>();
		Left_Text = transform.FindChild("Group_left/Lbl_Text").GetComponent<UILabel>();
		// Right
		Right_Level_Limit_Text = transform.FindChild("Group_Right/Level_Limit/Lbl_Text").GetComponent<UILabel>();
		for(int i = 0; i < PartyBannerMgr.MAX_PARTY_MEMBER_COUNT; i++) {
			SP_currentCount[i, 0] = transform.FindChild("Group_Right/Entry_Info/Count/Num" + (i + 1)).GetComponent<UISprite>();
			SP_currentCount[i, 1] = transform.FindChild("Group_Right/Entry_Info/Count/Num" + (i + 1) + "/CountBG").GetComponent<UISprite>();
		}
		// reward item
		for(int i = 0; i < MAX_REWARD_ITEM_COUNT; i++) {
			rewardIcon[i] = transform.FindChild("Group_Right/Reward_Info/Reward_" + (i + 1) + "/item").GetComponent<sdItemIcon>();
			rewardName[i] = transform.FindChild("Group_Right/Reward_Info/Reward_" + (i + 1) + "/Lbl_Name").GetComponent<UILabel>();
			rewardCount[i] = transform.FindChild("Group_Right/Reward_Info/Reward_" + (i + 1) + "/Lbl_Cnt").GetComponent<UILabel>();
		}
		// Btn
		closeBtn = transform.FindChild("Group_Title/Btn_Close").gameObject;
		UIEventListener.Get(closeBtn).onClick = OnCloseBtn;
		joinBtn = transform.FindChild("Group_Right/Btn_Join").gameObject;
		UIEventListener.Get(joinBtn).onClick = OnJoinBtn;
		// bottom
		countOverObj = transform.FindChild("Group_Right/Lbl_JoinCntOver").gameObject;
		Cost = transform.FindChild("Group_Right/Cost").gameObject;
		Cost_EP = transform.FindChild("Group_Right/Cost/cost_ep_num").GetComponent<UILabel>();
	}
	
	private void OnCloseBtn(GameObject go) {
		ClosePartyInfoWnd();
	}
	
	/// <summary>
	/// Sends the team id stored by the last SetInfo, then hides the window.
	/// </summary>
	private void OnJoinBtn(GameObject go) {
		SendJoinReq();
		ClosePartyInfoWnd();
	}
	
	public void OpenPartyInfoWnd() {
		gameObject.SetActive(true);
	}
	
	public void ClosePartyInfoWnd() {
		gameObject.SetActive(false);
	}
	
	public void SendJoinReq() {
		sdTeamMsg.notifyAddTeam( teamID, 0 );
	}
	
	public void SetInfo(PartyBannerData _data) {
		// table data
		SetTableInfo(_data.m_SceneId);
		SetMemberCount(_data.m_MemberCnt);
		// Kept so the join button and the manager's Hide_PartyBanner, which matches it against a
		// disbanding team, see the team on display.
		SetTeamID(_data.m_TeamId);
	}
	
	private void SetTableInfo(int _sceneID) {
		sdHashtable infotable = sdConfDataMgr.Instance().GetCopyInfo(_sceneID);
		
		int levelID = (int) infotable["LevelID"];
		
		sdLevelProperty levelinfo = null;
		// Scans every entry without breaking, so if several share the id the last one wins.
		foreach (sdLevelProperty levelInfo in sdLevelInfo.levelInfos)
		{
			if (levelInfo.ID == levelID)
			{
				levelinfo = levelInfo;
			}
		}
		Title.text = levelinfo.ShowName;
		Left_Title.text = EyeLocale.GetLocalText("6377") + " : " + levelinfo.ShowName;
		Left_Text.text = levelinfo.Description;
		Right_Level_Limit_Text.text = string.Format( EyeLocale.GetLocalText("6384"), infotable["RoleLevel"].ToString() );
		// item
		int nCount = MAX_REWARD_ITEM_COUNT > levelinfo.Drop.Length ? levelinfo.Drop.Length : MAX_REWARD_ITEM_COUNT;
		for(int i = 0; i < MAX_REWARD_ITEM_COUNT; i++) {
			if(i < nCount && levelinfo.Drop[i] != 0) {
				rewardIcon[i].gameObject.SetActive(true);
				
				rewardIcon[i].SetInfo((ulong)(uint)levelinfo.Drop[i], 1);
				rewardName[i].text = GetItemNameByTemplateID((uint)levelinfo.Drop[i]);
				// Reward counts are always blank; only icon and name are shown.
				rewardCount[i].text = string.Empty;
			}
			else {
				rewardIcon[i].gameObject.SetActive(false);
				rewardName[i].text = string.Empty;
				rewardCount[i].text = string.Empty;
			}
		}

		// cost 
		Cost.SetActive(true);
		Cost_EP.text = levelinfo.Energy.ToString();
	}
	
	/// <summary>
	/// Gets the name of the item by template ID.
	/// </summary>
	/// <returns>
	/// The name of the item by template ID.
	/// </returns>
	/// <param name='templateID'>
	/// Template ID.
	/// </param>
	public string GetItemNameByTemplateID(uint templateID)
	{
		sdItemProperty itemProperty = sdConfDataMgr.Instance().GetItemById((int)templateID);
		
		// The name gets its quality color as an NGUI [hex] prefix, so a label draws it tinted.
		string hex = sdConfDataMgr.Instance().GetColorHex(sdConfDataMgr.Instance().GetItemQuilityColor(itemProperty.Quility));
		
		return string.Format("[{0}]{1}", hex, itemProperty.ShowName);
	}
	
	private void SetMemberCount(int _memberCount) {
		for(int i = 0; i < PartyBannerMgr.MAX_PARTY_MEMBER_COUNT; i++) {
			SP_currentCount[i, 0].enabled = false;
			SP_currentCount[i, 1].enabled = false;
		}
		// Every background turns on, so empty seats still show their frame.
		for(int i = 0; i < PartyBannerMgr.MAX_PARTY_MEMBER_COUNT; i++) {
			SP_currentCount[i, 1].enabled = true;
		}
		
		// Lights the first _memberCount number sprites; with 2, Num1 and Num2 are lit and Num3
		// shows only its background.
		for(int i = 0; i < _memberCount; i++) {
			SP_currentCount[i, 0].enabled = true;
		}
	}
	
	/// <summary>
	/// Sets the team ID.
	/// </summary>
	/// <param name='_teamID'>
	/// Team ID.
	/// </param>
	private void SetTeamID(ulong _teamID) {
		teamID = _teamID;
	}
	
	void Update() {
	}
}
