/*
 * Runs the expanded chat window. It turns the current channel, the input fields and a picker for
 * emoticons, reserved words, items and pets into outgoing chat messages, and keeps its widgets in
 * step with the shared sdChatMgr singleton. Sending goes from OnSendChat, or an emoticon click,
 * into SendChat. SendChat handles local test and GM commands, applies the guild, team, level and
 * interval rules, then passes the message to sdChatMsg and to the local chat list. The lock flag
 * and new-message count live in sdChatMgr: the drag, lock and hint handlers write them, and Update
 * reads them every frame. Opening, closing and resizing play tweens whose finish callbacks show
 * the message list again and call RefreshAllChatUI, so the final layout is applied only when an
 * animation ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class sdChatBigPanel : MonoBehaviour {

	#region MemberVariable
	//模式切换
	public GameObject m_preWnd;			//之前的界面

	public GameObject bigPanel;			// BgPanel
	public GameObject msgHintPanel;		// 消息提示窗口


	public GameObject	linkWnd 	 	= null;				//連接窗口
	public GameObject	newMsgNum 		= null;				// 新消息数量
	public GameObject	lockBtn 	 	= null;				// +聊天窗口锁定
	public GameObject	sysHint   		= null;				// 追加说明选项

	public GameObject	chatType 		= null;				// 聊天模式    系統
	public GameObject	chatInput 		= null;				// 聊天输入框

	public GameObject	privateName		= null;				// 聊天模式 私聊对方
	public GameObject	chatType2 		= null;				// 私战时聊天模式  私聊
	public GameObject	chatInput2 		= null;				// 私战时聊天输入框
	public GameObject	btn_Send 		= null;				// 输入框->发送按钮

	public GameObject	channel_sys 	= null;
	public GameObject	channel_world 	= null;
	public GameObject	channel_cur 	= null;
	public GameObject	channel_guild 	= null;
	public GameObject	channel_team 	= null;
	public GameObject	channel_private 	= null;

	/// <summary>
	/// Highlight objects for the picker tabs, indexed by iLinkBtnSelected.
	/// SetActiveLinkButtonBackground shows only the selected one, so an entry must exist for every
	/// tab index that can be chosen.
	/// </summary>
	public GameObject[]	btnLink_Selection = null;		// 连接窗口的选择按钮

	public UIButton 	sendBtn 		= null;				// 发送按钮
	public UIButton		prebtn  		= null;				// 过去按钮

	/// <summary>
	/// The message list. SetDragPanelSize switches its UIPanel clip region, and the drag state of
	/// its UIScrollView drives the lock in Update.
	/// </summary>
	public sdChatMsgPanel bigChatPanel = null;				// 聊天窗口

	public GameObject linkParentPanel 	= null;				// 面板
	/// <summary>
	/// Template cloned for the equipment, skill-book and pet tabs. The clones share its parent and
	/// are laid out two per row. When this is null, ReflashChatLinkItem does nothing for any tab.
	/// </summary>
	public GameObject copyLinkItem 		= null;				// 範本图标

	public GameObject emotiParentPanel 	= null;				// 表情面板
	/// <summary>
	/// Hidden template for emoticon cells. Each clone is named "emotiItem" plus its table index,
	/// and OnClickEmotiItem parses that index back out of the name.
	/// </summary>
	public GameObject emotiItem			= null;				// 表情item

	public GameObject stampParentPanel 	= null;				// 印面板
	/// <summary>
	/// Hidden template for reserved-word cells. Clones are named "stampItem" plus index, which
	/// OnClickReservedWordItem parses.
	/// </summary>
	public GameObject stampItem 		= null;				// 印item

	/// <summary>
	/// Link slots shared by the equipment, skill-book and pet tabs. The list only grows while
	/// refreshing; only DestoryLinkObj empties it.
	/// </summary>
	private List<GameObject> listLinkItem = new List<GameObject>();		// 连接窗口的物品列表
	private List<GameObject> emotiItemList = new List<GameObject>();	// 表情的物品列表 
	private List<GameObject> stampItemList = new List<GameObject>();	// 印的物品列表 

	/// <summary>
	/// Minimum gap in seconds between sends on rate-limited channels. The check uses &lt;=, so a
	/// gap of exactly 3.0 is still refused.
	/// </summary>
	private float 				m_limitSec  = 3.0f;		// 限定时间
	/// <summary>
	/// Time.time of the last send that passed CheckChattingInterval. It starts at 0.
	/// </summary>
	private float 				m_PrevSentTime;			// 上次发送时间
	/// <summary>
	/// Selected picker tab: -1 until a tab is chosen, then 0 emoticons, 1 equipment, 2 skill books,
	/// 3 pets, 4 reserved words, matching the branches in ReflashChatLinkItem.
	/// </summary>
	private int					iLinkBtnSelected = -1;	// 连接按钮索引

	/// <summary>
	/// Set only for the duration of the OnSendChat call inside OnClickEmotiItem. While the flag is
	/// true, GetSendingMsg returns this text instead of the input field.
	/// </summary>
	string	SendingEmotiMsg = string.Empty;				// 送出的表情信息
	bool	bSendingEmotiMsg = false;					// 是否表情信息
	
	/// <summary>
	/// While true, OnClickChatLinkItem appends the text as plain input and leaves linkTempData
	/// untouched.
	/// </summary>
	string	SendingReservedWordMsg = string.Empty;		// 送出的印
	bool	bSendingReservedWordMsg = false;			// 是否印


	/// <summary>
	/// Cursor into the sent-message history used by OnPreBtnClick. SendChat sets it to the history
	/// count, so the next press recalls the newest entry.
	/// </summary>
	int						iIterTempChatList = 0;		// 发送过的历史信息遍历

	public GameObject 		m_objBTN_comboBox;			// コンボボックスボタンにセットされているオブジェクト
	public GameObject		m_objLIST_combobox;			// コンボボックスにセットされているオブジェクト
	/// <summary>
	/// Whether the channel list is open. OnClickComboBox toggles it, and FinishedTweenOut resets it
	/// to false.
	/// </summary>
	[HideInInspector]
	public bool				bShowComboBox;				// 判断コンボボックスの水沢表示

	public UISprite SPR_btn_Expand;                     // 拡大・縮小ボタン切り替え
	
	/// <summary>
	/// viewSize starts as Small because that is the first enum member. It decides which cached
	/// endpoint each layout step uses.
	/// </summary>
	enum ViewSize { Small, Big }                        // 表示サイズ
	ViewSize	viewSize;
	public GameObject objTopMoving;
	public GameObject objScrollBG;
	/// <summary>
	/// Heights captured from the scroll background's TweenHeight in Awake: From is the small size,
	/// To the big size.
	/// </summary>
	int	ScrollBG_HeightFrom;
	int ScrollBG_HeightTo;
	/// <summary>
	/// Cached tween endpoints from Awake. The From values are the small layout and the To values
	/// the big layout.
	/// </summary>
	Vector3		TopMovingFrom = Vector3.zero;
	Vector3		TopMovingTo = Vector3.zero;
	Vector3		ScrollBG_PosFrom = Vector3.zero;
	Vector3 	ScrollBG_PosTo = Vector3.zero;
	/// <summary>
	/// Clip offset and region for the message panel: small is 1200x200 shifted by -180, big is
	/// 1200x560 with no offset.
	/// </summary>
	Vector2 	panelClipOffsetFrom = new Vector2(0f,-180f);
	Vector4 	panelClipRegionFrom = new Vector4(0f,0f,1200f,200f);
	Vector2 	panelClipOffsetTo = new Vector2(0f, 0f);
	Vector4 	panelClipRegionTo = new Vector4(0f, 0f, 1200f ,560f);

	public GameObject objCoverTouch;
	
	/// <summary>
	/// Slide endpoints for the whole window. A Small window hides at y -360, a Big one at y -720,
	/// and both show at y 0.
	/// </summary>
	Vector3 	panelTweenFrom = new Vector3(0f, -360f, 0f);
	Vector3		panelTweenTo = new Vector3(0f, 0f, 0f);		
	Vector3 	panelTweenEntireFrom = new Vector3(0f, -720f, 0f);
	/// <summary>
	/// Tween that moves the entire window in ShowPanel and OnHideBigChatPanel.
	/// </summary>
	public TweenPosition panelTween;
	#endregion

	#region ComponentInstance

	// singleton pattern component instance
	private static sdChatBigPanel			s_this = null;

	/// <summary>
	/// Returns the instance registered in Awake. Before Awake or after OnDestroy it logs an error
	/// and still returns null, so callers must check.
	/// </summary>
	public static sdChatBigPanel ThisComponent()
	{
		if (s_this == null)
		{
			Debug.LogError("## >> [sdChatBigPanel] Component-Instance is NULL");
		}
		return s_this;
	}


	void Awake()
	{
		{
			// The from/to pairs are read once here, before any tween runs, because
			// PlayTweenTransform and PlayTweenPosition later overwrite from/to on these same
			// components. The cached copies stay fixed as the small and big endpoints.
			TweenPosition tweenPos = objTopMoving.GetComponent<TweenPosition>();	
			TopMovingFrom = tweenPos.from;
			TopMovingTo = tweenPos.to;
			tweenPos = objScrollBG.GetComponent<TweenPosition>();
			ScrollBG_PosFrom = tweenPos.from;
			ScrollBG_PosTo = tweenPos.to;
			TweenHeight	tweenHeight = objScrollBG.GetComponent<TweenHeight>();
			ScrollBG_HeightFrom = tweenHeight.from;
			ScrollBG_HeightTo = tweenHeight.to;
		}
		s_this = this;
	}

	void OnDestroy()
	{
		// Cleared so ThisComponent does not hand out a destroyed object.
		s_this = null;
	}

	// Use this for initialization
	void Start () 
	{
		// The hint and link window start hidden. The send button's handlers are cleared before
		// OnSendChat is added, so exactly one send runs per click. The history button stays
		// disabled until SendChat records a message.
		msgHintPanel.SetActive(false);
		linkWnd.SetActive(false);

		sendBtn.onClick.Clear();
		sendBtn.onClick.Add(new EventDelegate(OnSendChat));

		prebtn.enabled = false;
		prebtn.disabledColor = Color.grey;
	}
	
	// Update is called once per frame
	void Update() 
	{
		if (gameObject.activeSelf == false)
		{
			return;
		}
		
		// While the user drags the message list, a panel local y below zero locks the view and
		// zeroes the count, and a y of zero or above unlocks it and refreshes the messages. Only
		// these state changes call UpdateLockBtnUI, so holding a drag does not rebuild the UI
		// every frame.
		if (bigPanel != null && bigPanel.activeSelf == true && bigChatPanel.gameObject.GetComponent<UIScrollView>().isDragging == true)
		{
			if (bigChatPanel.gameObject.GetComponent<UIScrollView>().panel.transform.localPosition.y < 0)
			{
				if (Singleton<sdChatMgr>.Instance.bIsChatPanelLock == false)
				{
					Singleton<sdChatMgr>.Instance.bIsChatPanelLock = true;
					Singleton<sdChatMgr>.Instance.iNewMsgNumber = 0;
					UpdateLockBtnUI();
				}
			}
			else
			{
				if (Singleton<sdChatMgr>.Instance.bIsChatPanelLock == true)
				{
					Singleton<sdChatMgr>.Instance.bIsChatPanelLock = false;
					Singleton<sdChatMgr>.Instance.iNewMsgNumber = 0;
					UpdateLockBtnUI();
					RefreshChat();
				}
			}
		}

		if (Singleton<sdChatMgr>.Instance.bIsChatPanelLock == true)
		{
			// 再変更された際に新メッセージ数を反映
			if (msgHintPanel != null)
			{
				// The hint shows only while locked and while unread messages exist. For example, a
				// count of 3 gives "3 " followed by the localized text.
				if (Singleton<sdChatMgr>.Instance.iNewMsgNumber > 0)
				{
					//未读消息
					newMsgNum.GetComponent<UILabel>().text = Singleton<sdChatMgr>.Instance.iNewMsgNumber.ToString() + " " + EyeLocale.GetLocalText("5708");
					msgHintPanel.SetActive(true);
				}
				else
				{
					msgHintPanel.SetActive(false);
				}
			}
		}
		else
		{
			if (msgHintPanel != null)
			{
				msgHintPanel.SetActive(false);
			}
		}
	}

	void OnClick()
	{
		// A click on this object first closes an open link window. Only when that window is
		// already closed does the click hide the whole panel.
		if (linkWnd != null && linkWnd.activeSelf == true)
		{
			OnHideLinkWnd();
		}
		else
		{
			OnHideBigChatPanel();
		}
	}

	#endregion

	// チャット窗口の全てのUI更新
	public void RefreshAllChatUI()
	{
		// コンボボックス切替
		SetComboButtons(bShowComboBox);

        // パネルのサイズ切替
		SetPanelSize();

        // 拡大・縮小ボタン切替
		SetExpandShrinkButton();

		// チャットの入力切り替え
		chatInput.GetComponent<UIInput>().onChange.Clear();
		// Handlers are cleared before they are added so repeated refreshes do not stack duplicate
		// OnChatMsgChanged calls. The remaining steps run in order: OnChatTypeChanged resets the
		// inputs and link data, RefreshChat redraws, and OnClickLinkBtn1 selects the equipment
		// tab, which does nothing when tab 1 is already selected.
		chatInput.GetComponent<UIInput>().onChange.Add(new EventDelegate(OnChatMsgChanged));
		chatInput2.GetComponent<UIInput>().onChange.Clear();
		chatInput2.GetComponent<UIInput>().onChange.Add(new EventDelegate(OnChatMsgChanged));

		// チャットの模式を切り替える
		OnChatTypeChanged();

		// チャット内容の更新
		RefreshChat();

		// 清除之前选择的
		OnClickLinkBtn1();
	}


	/// <summary>
	/// Picks the text to send. An emoticon in flight wins, then the private-chat input when the
	/// channel is private, otherwise the normal input.
	/// </summary>
	string GetSendingMsg ()
	{
		if (bSendingEmotiMsg == true)
		{
			return SendingEmotiMsg;
		}

		if (Singleton<sdChatMgr>.Instance.curChatType == HeaderProto.EChatType.CHAT_TYPE_PRIVATE)
		{
			return chatInput2.GetComponent<UIInput>().value;
		}
			
		return chatInput.GetComponent<UIInput>().value;
	}
	
	// チャットの送信要求
	void OnSendChat()
	{
		// シーンチャット(広域)の際は送信できない
		if (Singleton<sdChatMgr>.Instance.curChatType == HeaderProto.EChatType.CHAT_TYPE_NONE)
		{
			// Refused before any message object is built. The same CHAT_TYPE_NONE guard appears in
			// the link window, emoticon and history handlers.
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5711"),Color.yellow);
			return;
		}

		// The channel is stored as a byte here, and SendChat casts it back to the enum.
		sdChatInfo chatInfo = new sdChatInfo();
		chatInfo.channelType = (byte)Singleton<sdChatMgr>.Instance.curChatType;
		string txt = GetSendingMsg();


		// プライベートの際は名前を確認
		if (Singleton<sdChatMgr>.Instance.curChatType == HeaderProto.EChatType.CHAT_TYPE_PRIVATE)
		{
			if (privateName != null)
			{
				// Null characters are trimmed from both ends of the recipient name. An empty name
				// or the player's own name aborts the send with a message. When privateName is
				// null, the recipient is left as constructed.
				string toName = privateName.GetComponent<UIInput>().value.Trim('\0');
				if (toName != string.Empty)
				{
					if (sdGameLevel.instance.mainChar.Name == toName)
					{
						Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5712"),Color.yellow);
						return;
					}
					chatInfo.to = toName;
				}
				else
				{
					Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5713"),Color.yellow);
					return;
				}
			}
		}
		else
		{
			chatInfo.to = string.Empty;
		}

		//  空文字の場合、記録しない！
		if (txt.Trim() == string.Empty)
		{
			// The recipient is validated before this check, so a missing recipient is reported
			// ahead of an empty message.
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5714"), Color.yellow);
			return;
		}

		// 聊天数据
		chatInfo.from = Singleton<sdGlobalDatabase>.Instance.mainChar.Name;
		// The sender profile comes from the main character in sdGlobalDatabase. The link payload
		// comes from linkTempData, which OnClickChatLinkItem or a history recall filled in.
		chatInfo.m_WhoRoleDBID			= Singleton<sdGlobalDatabase>.Instance.mainChar.DBID;
		chatInfo.m_GmLevel				= (byte)Singleton<sdUICharacter>.Instance.gmLevel;
		chatInfo.m_SpeakerVIPLevel		= (byte)(Singleton<sdMallManager>.Instance.m_iCurrentVIPLevel);	// V3.0添加(发起方)
		chatInfo.m_WhoSex				= Singleton<sdGlobalDatabase>.Instance.mainChar.Gender;
		chatInfo.m_WhoBaseJob			= (byte)Singleton<sdGlobalDatabase>.Instance.mainChar.BaseJob;
		chatInfo.m_WhoSkinColor			= Singleton<sdGlobalDatabase>.Instance.mainChar.SkinColor;
		chatInfo.m_WhoHairStyle			= Singleton<sdGlobalDatabase>.Instance.mainChar.HairStyle;
		chatInfo.m_WhoMilitaryLevel		= Singleton<sdGlobalDatabase>.Instance.mainChar.MilitaryLevel;
		chatInfo.m_WhoLevel				= Singleton<sdGlobalDatabase>.Instance.mainChar.Level;
		chatInfo.m_WhoGuildDBID			= Singleton<sdGlobalDatabase>.Instance.mainChar.GuildID;
		chatInfo.m_ChatDataType			= Singleton<sdChatMgr>.Instance.linkTempData.m_ChatDataType;
		chatInfo.m_ChatUserData			= Singleton<sdChatMgr>.Instance.linkTempData.m_ChatUserData;

		chatInfo.txt = txt;
		// Both inputs are cleared and linkTempData is reset once SendChat returns, whichever path
		// SendChat took.
		SendChat(ref chatInfo);

		// 消去指送出了的信息
		chatInput.GetComponent<UIInput>().value = string.Empty;
		chatInput2.GetComponent<UIInput>().value = string.Empty;
		Singleton<sdChatMgr>.Instance.linkTempData.Reset();
	}

	/// <summary>
	/// Also callable with a prepared sdChatInfo. Its txt may be rewritten with newline
	/// replacements, and its channelType may be set to 0 for a GM broadcast.
	/// </summary>
	public void SendChat(ref sdChatInfo sendChatInfo)
	{
		HeaderProto.EChatType channelType	= (HeaderProto.EChatType) sendChatInfo.channelType;
		string		 		  txt			= sendChatInfo.txt;
		
		// Repeats the empty check for callers that bypass OnSendChat.
		if (txt.Trim() == string.Empty)
		{
			return;
		}

		// 改行コードの置き換え
		if (txt.Contains("\n") || txt.Contains(@"\n"))
		{
			// A message with a real line break, such as "a" + newline + "b", becomes "a＼nb". When
			// the text has both a real line break and the two-character sequence, only the
			// two-character sequences are replaced.
			if (txt.Contains(@"\n"))
			{						
				txt = txt.Replace(@"\n", @"＼n");					
			}
			else
			{
				txt = txt.Replace("\n", @"＼n");
			}
		}

		//testcmd
		bool isTestCmd = false;
		// Split on spaces with empty entries dropped. For example, "@ccmd maxpet 5" gives
		// ["@ccmd","maxpet","5"] and sets MaxPetCount to 5. With any subcommand, known or not, the
		// method returns after handling it, so nothing is sent or stored in history.
		if(txt.StartsWith("@ccmd"))
		{
			isTestCmd = true;
			char[] splitChar = {' '};
			string[] splitStr = txt.Split(splitChar,System.StringSplitOptions.RemoveEmptyEntries);
			if(splitStr.Length > 1)
			{
				if(splitStr[1].Equals("loadtestmap"))
				{
					Singleton<sdNewPetMgr>.Instance.OnEnterLevel();
					sdUICharacter.SwitchSceneOnlyClient("Level/testScene/$testScene3.unity.unity3d", "$testScene3");	
				}
				else if(splitStr[1].Equals("inputsetting"))
				{
					// Takes four tokens. For example, "@ccmd inputsetting dragtimelimit 5000"
					// stores 1000, because both limits are clamped to the range 1 to 1000.
					if(splitStr.Length >= 4 && splitStr[2].Equals("dragtimelimit"))
					{
						int tempint = int.Parse(splitStr[3].ToString());
						Singleton<sdGlobalDatabase>.Instance.DragTimeLimit = Mathf.Clamp(tempint,1,1000);
					}
					if(splitStr.Length >= 4 && splitStr[2].Equals("dragdistancelimit"))
					{
						int tempint = int.Parse(splitStr[3].ToString());
						Singleton<sdGlobalDatabase>.Instance.DragDistanceLimit = Mathf.Clamp(tempint,1,1000);
					}
				}
				else if(splitStr[1].Equals("maxpet"))
				{
					if(splitStr.Length > 2)
					{
						int tempint = int.Parse(splitStr[2]);
						Singleton<sdGlobalDatabase>.Instance.MaxPetCount = tempint;
					}
				}
				else if(splitStr[1].Equals("gamespeed"))
				{
					if(splitStr.Length > 2)
					{
						int tempint = int.Parse(splitStr[2]);
						// The argument is scaled by 0.0001, so 10000 gives a time scale of 1.0 and
						// 5000 gives 0.5.
						Singleton<BundleGlobal>.Instance.OrginTimeScale = tempint * 0.0001f;
					}
				}
				else if(splitStr[1].Equals("lognet"))
				{
					if(splitStr.Length > 2)
					{
						int tempint = int.Parse(splitStr[2]);
						// Only the value 1 enables network message logging; any other number
						// disables it.
						SDNetGlobal.LogNetMessage = (tempint == 1);
					}
				}
				else if(splitStr[1].Equals("dps"))
				{
					if(splitStr.Length > 2)
					{
						int tempint = int.Parse(splitStr[2]);
						Singleton<sdGlobalDatabase>.Instance.ShowDPS = tempint;
					}
				}
				else if(splitStr[1].Equals("deadoralive"))
				{
					CliProto.CS_CHAOS_APPLY_REQ req = new CliProto.CS_CHAOS_APPLY_REQ();
					SDNetGlobal.SendMessage(req);
				}
				else if(splitStr[1].Equals("profiler"))
				{
					if(splitStr.Length > 2)
					{
						int tempint = int.Parse(splitStr[2]);
						// Modes are 0 off, 1 on, 2 print timestamps and 3 clear timestamps. Other
						// numbers do nothing.
						if(tempint == 0)
						{
							sdProfiler.bEnbale = false;
						}
						else if(tempint == 1)
						{
							sdProfiler.bEnbale = true;
						}
						else if(tempint == 2)
						{
							sdProfiler.PrintTimeStamp();
						}
						else if(tempint == 3)
						{
							sdProfiler.ClearTimeStamp();
						}
					}
				}
				else if(splitStr[1].Equals("autodir"))
				{
					if(splitStr.Length > 2)
					{
						int tempint = int.Parse(splitStr[2]);
						Singleton<sdGlobalDatabase>.Instance.AutoDir = (tempint == 1); 
					}
				}
				else if(splitStr[1].Equals("golddrop"))
				{
					if(splitStr.Length > 2)
					{
						int tempint = int.Parse(splitStr[2]);
						EyeGlobal.golddrop_count = tempint;
					}
				}
				else if(splitStr[1].Equals("allowdeleterole"))
				{
					Singleton<sdGlobalDatabase>.Instance.AllowDeleteRole = 1;
				}
				else if(splitStr[1].Equals("forecast"))
				{
					int tempint = int.Parse(splitStr[2]);
					// The argument is in milliseconds: 250 becomes 0.25.
					Singleton<sdGlobalDatabase>.Instance.ForecastTime = tempint * 0.001f; 
				}
				else if(splitStr[1].Equals("MinRollTime"))
				{
					int tempint = int.Parse(splitStr[2]);
					// Values below 1 are raised to 1 before scaling, so the smallest result is
					// 0.001.
					if(tempint <1)
					{
						tempint = 1;
					}
					Singleton<sdGlobalDatabase>.Instance.MinRollTime = tempint * 0.001f; 
				}
				else if (splitStr[1].Equals("petpvp"))
				{
					int tempint = int.Parse(splitStr[2]);
					// After raising values below 1 to 1, only a result of exactly 1 enables the
					// option. So 0 becomes 1 and enables it, and 2 disables it.
					if(tempint <1)
					{
						tempint = 1;
					}
					Singleton<sdGlobalDatabase>.Instance.PetInDeadOrAlive =tempint ==1;
				}
				else if (splitStr[1].Equals("openurl"))
				{
					Application.OpenURL(splitStr[2]);
				}
				else if(splitStr[1].Equals("rename"))
				{
					sdActorMsg.ReName(Singleton<sdGlobalDatabase>.Instance.mainChar.DBID,splitStr[2]);
				}
				else if(splitStr[1].Equals("loginout"))
				{
					ConfigWndBtn.OnLoginOutAccount(true);
				}
				else if(splitStr[1].Equals("language_on"))
				{
					EyeGlobal.m_isChangeLanguageOn = true;
					Singleton<sdUICharacter>.Instance.ShowOkMsg("language_on", null, false);
				}
				
				return;
			}
		}

		// 保存之前发送的历史(除掉广告和道具炫耀)
		if (sendChatInfo.m_ChatDataType != 7 && 
			sendChatInfo.m_ChatDataType != 6 &&
			sendChatInfo.m_ChatDataType != 5)
		{
			// History is recorded before the GM, guild, team, level and interval checks, so a
			// message those checks refuse still appears in history. Data types 5, 6 and 7 are
			// never recorded. Recording also enables the history button and points the cursor past
			// the newest entry.
			Singleton<sdChatMgr>.Instance.setChatList(txt);
			Singleton<sdChatMgr>.Instance.setTempLinkTempDataList();

			iIterTempChatList = Singleton<sdChatMgr>.Instance.getChatListNums();
			prebtn.enabled = true;
		}

		// Text starting with '#' is handed to sdGMCmd locally and not sent. The trim check above
		// guarantees that index 0 exists.
		if (txt[0] == '#')
		{
			// GM指令
			sdGMCmd.GMCommand(txt);
			return;
		}

		// Uses the manager's current channel, not the message's channelType. Both guild channels
		// require a nonzero guild DBID.
		if (((Singleton<sdChatMgr>.Instance.curChatType == HeaderProto.EChatType.CHAT_TYPE_GUILD) && (Singleton<sdGuildManager>.Instance.m_DBID == 0)) ||
			((Singleton<sdChatMgr>.Instance.curChatType == HeaderProto.EChatType.CHAT_TYPE_GUILD_SYS) && (Singleton<sdGuildManager>.Instance.m_DBID == 0)))
		{
			//没有公会
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("NoGuild"), Color.yellow);
			return;
		}
		
		// Team chat needs a current team ID other than 0.
		if ((Singleton<sdChatMgr>.Instance.curChatType == HeaderProto.EChatType.CHAT_TYPE_GROUP) && (Singleton<sdTeamMgr>.Instance.CurTeamId == 0))
		{
			// 添加气泡提示,解决“未组队”无法发送问题
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("ChatNoTeam"), Color.yellow);
			return;
		}
		
		// Any gmLevel above zero counts as a GM, and a GM skips the level and interval limits
		// below.
		bool bIsGMLogin = (Singleton<sdUICharacter>.Instance.gmLevel > 0);
		
		if (isTestCmd == false)
		{
			if (bIsGMLogin == false)
			{						
				// 世界频道(lv10启开放)
				if (sendChatInfo.channelType == 1)
				{
					// LV制限
					if (Singleton<sdGlobalDatabase>.Instance.mainChar.Level < 10)
					{
						// The level check runs before the interval check, so a refusal here leaves
						// m_PrevSentTime unchanged.
						Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5710"),Color.yellow);
						return;
					}
	
					// 時間制限
					if (CheckChattingInterval() == false)
					{
						return;
					}
				}
				else if (sendChatInfo.channelType == 5)
				{
					// 時間制限
					if (CheckChattingInterval() == false)
					{
						return;
					}
				}
			}

			// 非GM(GM权限)、GMはGM機能を有効化する
			if (bIsGMLogin && txt[0] == '@')
			{
				// GM廣播指令
				sendChatInfo.channelType = 0;
			}
		}

		// Writes back the text with its newline replacements before the network send.
		sendChatInfo.txt = txt;
		sdChatMsg.SendChat(sendChatInfo);
		
		// Messages on channel value 4 are not added to the local list here. All other channels,
		// including 0 after a GM rewrite, are added right after sending.
		if(sendChatInfo.channelType != 4)
		{
			Singleton<sdChatMgr>.Instance.AddChatInfo(sendChatInfo);
		}
	}

	//*********************************************************
	// CheckChattingInterval
	// 時間制限
	//*********************************************************
	bool CheckChattingInterval()
	{
		// Example: with a last send at 10.0, a send at 12.5 gives a gap of 2.5, which is 3 or
		// less, so it is refused and the timestamp is kept. A send at 13.5 gives 3.5, which passes
		// and moves the timestamp to 13.5.
		float curTime;
		float intervalTime;
		
		curTime = Time.time;
		intervalTime = curTime - m_PrevSentTime;		
		if (intervalTime <= m_limitSec)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5639"),Color.yellow);
			return false;
		}
		else
		{
			m_PrevSentTime = curTime;
		}
		
		return true;
	}

	// 聊天界面刷新
	public void RefreshChat ()
	{
		// Redraws only when the list exists and this object is active. The private and guild
		// new-info markers are cleared only when that channel is being shown.
		if (bigChatPanel == null)
		{
			return;
		}

		if (gameObject.activeSelf == true)
		{			
			//　聊窗更新
			bigChatPanel.ReflashChatMsgPanel();

			// 提示和聊天信息分别处理
			if (Singleton<sdChatMgr>.Instance.curChatType == HeaderProto.EChatType.CHAT_TYPE_PRIVATE)
			{
				Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(NewInfoType.Type_ChatPrivate);
			}

			if (Singleton<sdChatMgr>.Instance.curChatType == HeaderProto.EChatType.CHAT_TYPE_GUILD)
			{
				Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(NewInfoType.Type_ChatGuild);
			}
		}
	}

	#region ChatButton
	
	// lock label  更新
	public void UpdateLockBtnUI ()
	{
		// The background sprite reflects the shared lock flag and is the only visual sign of the
		// lock.
		if (Singleton<sdChatMgr>.Instance.bIsChatPanelLock == true)
		{
			lockBtn.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "btn_lock01";
		}
		else
		{
			lockBtn.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "btn_lock00";
		}
	}
	
	// 聊天输入时的处理
	public void OnChatMsgChanged ()
	{
		// When the attached link's display name no longer appears in the visible input, for
		// instance because the user deleted it, the link data is reset so the next send carries no
		// stale payload.
		if (Singleton<sdChatMgr>.Instance.linkTempData.m_strName != string.Empty)
		{
			string str = string.Empty;
			if (chatInput != null && chatInput.activeSelf)
			{
				str = chatInput.GetComponent<UIInput>().value;
			}
			else if (chatInput2 != null && chatInput2.activeSelf)
			{
				str = chatInput2.GetComponent<UIInput>().value;
			}

			if (!str.Contains(Singleton<sdChatMgr>.Instance.linkTempData.m_strName))
			{
				 Singleton<sdChatMgr>.Instance.linkTempData.Reset();
			}
		}
	}
	
	// 連絡窗口表示
	// linkwndのチャットwindow窗口表示
	public void OnShowLinkWnd ()
	{
		// Without a sendable channel the link window stays closed and a message is shown instead.
		if (Singleton<sdChatMgr>.Instance.curChatType == HeaderProto.EChatType.CHAT_TYPE_NONE)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5705"),MSGCOLOR.Yellow);
			return;
		}

		if (linkWnd != null)
		{
			linkWnd.SetActive(true);
		}
	}

	public void OnHideLinkWnd ()
	{
		if (linkWnd != null)
		{
			linkWnd.SetActive(false);
		}
	}

	// 表情ボタン
	public void OnClickEmBtn()
	{
		// Toggles the link window rather than only opening it, after the same channel guard.
		if (Singleton<sdChatMgr>.Instance.curChatType == HeaderProto.EChatType.CHAT_TYPE_NONE)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5705"),MSGCOLOR.Yellow);
			return;
		}

		if (linkWnd != null)
		{
			bool b = linkWnd.activeSelf;
			linkWnd.SetActive(!b);
		}
	}

	public void OnClickLinkBtn0()
	{
		// Clicking the tab that is already selected does nothing. Otherwise the highlight and
		// panels switch, then the tab's content is rebuilt.
		if (iLinkBtnSelected != 0)
		{
			iLinkBtnSelected = 0;
			OnLinkBtnClicked();
			ReflashChatLinkItem();
		}
	}

	public void	OnClickLinkBtn1()
	{
		if (iLinkBtnSelected != 1)
		{
			iLinkBtnSelected = 1;
			OnLinkBtnClicked();
			ReflashChatLinkItem();
		}
	}
	
	public void OnClickLinkBtn2()
	{
		if (iLinkBtnSelected != 2)
		{
			iLinkBtnSelected = 2;
			OnLinkBtnClicked();
			ReflashChatLinkItem();
		}
	}
	
	public void OnClickLinkBtn3()
	{
		if (iLinkBtnSelected != 3)
		{
			iLinkBtnSelected = 3;
			OnLinkBtnClicked();
			ReflashChatLinkItem();
		}
	}

	public void OnClickLinkBtn4()
	{
		if (iLinkBtnSelected != 4)
		{
			iLinkBtnSelected = 4;
			OnLinkBtnClicked();
			ReflashChatLinkItem();
		}
	}

	public void OnLinkBtnClicked()
	{
		SetActiveLinkButtonBackground();

		// The equipment, skill-book and pet tabs share the link list panel. Values outside 0 to 4
		// leave the panels as they were.
		switch (iLinkBtnSelected)
		{
		case 0:
			SetActiveLinkScrollviewPanel(false, true, false);
			break;
		case 1:
		case 2:
		case 3:
			SetActiveLinkScrollviewPanel(true, false, false);
			break;
		case 4:
			SetActiveLinkScrollviewPanel(false, false, true);
			break;
		}
	}

	void SetActiveLinkButtonBackground()
	{
		// Hides every highlight and then shows the selected one, so exactly one is visible. This
		// must run after iLinkBtnSelected holds a valid index.
		for (int i = 0; i < btnLink_Selection.Length; ++i)
		{
			btnLink_Selection[i].SetActive(false);
		}
		
		btnLink_Selection[iLinkBtnSelected].SetActive(true);
	}


	void SetActiveLinkScrollviewPanel(bool blink, bool bEmoti, bool bStamp)
	{
		linkParentPanel.SetActive(blink);
		emotiParentPanel.SetActive(bEmoti);
		stampParentPanel.SetActive(bStamp);
	}


	// 之前的聊天界面点击回调函数
	public void OnPreBtnClick()
	{
		// Walks backward through sent history and puts the entry and its link data into the
		// visible input. Example with 3 entries after a send: the cursor goes from 3 to 2, then 1,
		// then 0. The next press wraps around to 2.
		if (Singleton<sdChatMgr>.Instance.curChatType == HeaderProto.EChatType.CHAT_TYPE_NONE)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5715"),MSGCOLOR.Yellow);
			return;
		}

		int maxnum = Singleton<sdChatMgr>.Instance.getChatListNums();
		if (maxnum <= 0)
		{
			return;
		}

		if (iIterTempChatList > 0)
		{
			iIterTempChatList--;
			string str = Singleton<sdChatMgr>.Instance.findChatListTxtByno(iIterTempChatList);
			sdChatLinkTempData temp = Singleton<sdChatMgr>.Instance.findTempLinkTempDataByno(iIterTempChatList);
			
			if (chatInput != null && chatInput.activeSelf)
			{
				chatInput.GetComponent<UIInput>().value = str;
				Singleton<sdChatMgr>.Instance.linkTempData.Copy(temp);
			}
			else if (chatInput2 != null && chatInput2.activeSelf)
			{
				chatInput2.GetComponent<UIInput>().value = str;
				Singleton<sdChatMgr>.Instance.linkTempData.Copy(temp);
			}
		}
		else
		{
			// Wrap-around: when the cursor is at 0, it jumps to the newest entry, maxnum - 1.
			iIterTempChatList = maxnum;
			iIterTempChatList--;
			
			string str = Singleton<sdChatMgr>.Instance.findChatListTxtByno(iIterTempChatList);
			sdChatLinkTempData temp = Singleton<sdChatMgr>.Instance.findTempLinkTempDataByno(iIterTempChatList);
			
			if (chatInput != null && chatInput.activeSelf)
			{
				chatInput.GetComponent<UIInput>().value = str;
				Singleton<sdChatMgr>.Instance.linkTempData.Copy(temp);
			}
			else if (chatInput2 != null && chatInput2.activeSelf)
			{
				chatInput2.GetComponent<UIInput>().value = str;
				Singleton<sdChatMgr>.Instance.linkTempData.Copy(temp);
			}
		}
	}

	// チャット模式ラジオボタン更新
	void SetChatTypeRadioButtons()
	{
		// Clears every channel background, then marks only the current channel. Channel types
		// without a case below leave all six blank.
		UISprite[] sprs = new UISprite[6];
		sprs[0]= channel_world.transform.FindChild("Background").GetComponent<UISprite>();
		sprs[1]= channel_sys.transform.FindChild("Background").GetComponent<UISprite>();
		sprs[2]= channel_cur.transform.FindChild("Background").GetComponent<UISprite>();
		sprs[3]= channel_guild.transform.FindChild("Background").GetComponent<UISprite>();
		sprs[4]= channel_team.transform.FindChild("Background").GetComponent<UISprite>();
		sprs[5]= channel_private.transform.FindChild("Background").GetComponent<UISprite>();
		
		for (int i = 0; i < sprs.Length; ++i)
		{
			sprs[i].spriteName = string.Empty;
		}
		
		switch (Singleton<sdChatMgr>.Instance.curChatType)
		{
		case HeaderProto.EChatType.CHAT_TYPE_WORLD:
			sprs[0].spriteName = "Csjb";
			break;
		case HeaderProto.EChatType.CHAT_TYPE_SYSTEM:
			sprs[1].spriteName = "Cxtb";
			break;
		case HeaderProto.EChatType.CHAT_TYPE_SCENE:
			sprs[2].spriteName = "Cdqb";
			break;
		case HeaderProto.EChatType.CHAT_TYPE_GUILD:
			sprs[3].spriteName = "Cghb";
			break;
		case HeaderProto.EChatType.CHAT_TYPE_GROUP:
			sprs[4].spriteName = "Cdwb";
			break;
		case HeaderProto.EChatType.CHAT_TYPE_PRIVATE:
			sprs[5].spriteName = "Cslb";
			break;
		}
	}

	// 聊天模式切换回调函数
	public void OnChatTypeChanged()
	{
		// 聊天状态更新
		Singleton<sdChatMgr>.Instance.bIsChatPanelLock = false;
		// Changing channel always unlocks the view and clears the unread count.
		Singleton<sdChatMgr>.Instance.iNewMsgNumber = 0;
		UpdateLockBtnUI();

		// システム窗口(追加説明是)
		if (sysHint != null)
		{
			// システム窗口(追加説明是)
			sysHint.SetActive(false);
		}
		
		// With no sendable channel, the normal input is disabled and hidden, and the system hint
		// is shown. The private widgets and the send button are hidden.
		if (Singleton<sdChatMgr>.Instance.curChatType == HeaderProto.EChatType.CHAT_TYPE_NONE)
		{
			if (chatType != null)
			{
				chatType.GetComponent<UISprite>().spriteName = "Cxtb";
				chatType.SetActive(true);
			}
			
			// システム窗口(追加説明是)
			if (sysHint != null)
			{
				sysHint.SetActive(true);
			}
			
			if (chatInput != null)
			{
				chatInput.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5716");
				chatInput.GetComponent<UIInput>().enabled = false;
				chatInput.SetActive(false);
			}
			
			if (chatType2)
			{
				chatType2.SetActive(false);
			}
			
			if (chatInput2)
			{
				chatInput2.SetActive(false);
			}
			
			if (btn_Send)
			{
				btn_Send.SetActive(false);
			}
		}
		else if (Singleton<sdChatMgr>.Instance.curChatType == HeaderProto.EChatType.CHAT_TYPE_WORLD)
		{
			if (chatType != null)
			{
				chatType.GetComponent<UISprite>().spriteName = "Csjb";
				chatType.SetActive(true);
			}
			
			if (chatInput != null)
			{
				chatInput.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5878");
				chatInput.GetComponent<UIInput>().enabled = true;
				chatInput.SetActive(true);
			}
			
			if (chatType2)
			{
				chatType2.SetActive(false);
			}
			
			if (chatInput2)
			{
				chatInput2.SetActive(false);
			}
			
			if (btn_Send)
			{
				btn_Send.SetActive(true);
			}
		}
		else if (Singleton<sdChatMgr>.Instance.curChatType == HeaderProto.EChatType.CHAT_TYPE_SCENE)
		{
			if (chatType != null)
			{
				chatType.GetComponent<UISprite>().spriteName = "Cdqb";
				chatType.SetActive(true);
			}
			
			if (chatInput != null)
			{
				chatInput.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5878");
				chatInput.GetComponent<UIInput>().enabled = true;
				chatInput.SetActive(true);
			}
			
			if (chatType2)
			{
				chatType2.SetActive(false);
			}
			
			if (chatInput2)
			{
				chatInput2.SetActive(false);
			}
			
			if (btn_Send)
			{
				btn_Send.SetActive(true);
			}
		}
		else if (Singleton<sdChatMgr>.Instance.curChatType == HeaderProto.EChatType.CHAT_TYPE_GUILD)
		{
			if (chatType != null)
			{
				chatType.GetComponent<UISprite>().spriteName = "Cghb";
				chatType.SetActive(true);
			}
			
			if (chatInput != null)
			{
				chatInput.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5878");
				chatInput.GetComponent<UIInput>().enabled = true;
				chatInput.SetActive(true);
			}
			
			if (chatType2)
			{
				chatType2.SetActive(false);
			}
			
			if (chatInput2)
			{
				chatInput2.SetActive(false);
			}
			
			if (btn_Send)
			{
				btn_Send.SetActive(true);
			}
		}
		else if (Singleton<sdChatMgr>.Instance.curChatType == HeaderProto.EChatType.CHAT_TYPE_GROUP)
		{
			if (chatType != null)
			{
				chatType.GetComponent<UISprite>().spriteName = "Cdwb";
				chatType.SetActive(true);
			}
			if (chatInput != null)
			{
				chatInput.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5878");
				chatInput.GetComponent<UIInput>().enabled = true;
				chatInput.SetActive(true);
			}
			if (chatType2)
			{
				chatType2.SetActive(false);
			}
			if (chatInput2)
			{
				chatInput2.SetActive(false);
			}
			if (btn_Send)
			{
				btn_Send.SetActive(true);
			}
		}
		else if (Singleton<sdChatMgr>.Instance.curChatType == HeaderProto.EChatType.CHAT_TYPE_PRIVATE)
		{
			// Private chat swaps in the second widget set: the type sprite and normal input are
			// hidden, while chatType2 with the recipient name and chatInput2 are shown.
			if (chatType != null)
			{
				chatType.GetComponent<UISprite>().spriteName = "Cslb";
				chatType.SetActive(false);
			}
			if (chatInput != null)
			{
				chatInput.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text =EyeLocale.GetLocalText("5878");
				chatInput.GetComponent<UIInput>().enabled = true;
				chatInput.SetActive(false);
			}
			if (chatType2)
			{
				RefreshPrivateName();
				chatType2.SetActive(true);
			}
			if (chatInput2)
			{
				chatInput2.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text =EyeLocale.GetLocalText("5878");
				chatInput2.GetComponent<UIInput>().enabled = true;
				chatInput2.SetActive(true);
			}
			if (btn_Send)
			{
				btn_Send.SetActive(true);
			}
		}
		
		// Channel types outside these branches leave widget visibility as it was, but the radio
		// buttons, both inputs and the link data are still reset here.
		SetChatTypeRadioButtons();
		
		// チャットの入力切り替え
		if (chatInput != null)
		{
			chatInput.GetComponent<UIInput>().value = string.Empty;
		}
		if (chatInput2 != null)
		{
			chatInput2.GetComponent<UIInput>().value = string.Empty;
		}

		Singleton<sdChatMgr>.Instance.linkTempData.Reset();
	}

	// 更新私聊时的角色名(不关闭聊天窗口)
	// リンク窗口から私戦を押すと再生成となるので次回の為に残しておく
	public void RefreshPrivateName()
	{
		// Fills the recipient field from the manager's curPrivateToName, so a name chosen
		// elsewhere shows up here.
		if (privateName)
		{
			privateName.GetComponent<UIInput>().value = Singleton<sdChatMgr>.Instance.curPrivateToName;
		}
	}

	// ロックボタンを押した時の陰影追加
	public void OnLockBtnClick ()
	{
		// Toggles the lock. Unlocking also redraws the list so that messages held back while
		// locked appear.
		if (Singleton<sdChatMgr>.Instance.bIsChatPanelLock == false)
		{
			Singleton<sdChatMgr>.Instance.bIsChatPanelLock = true;
			Singleton<sdChatMgr>.Instance.iNewMsgNumber = 0;
			UpdateLockBtnUI();
		}
		else
		{
			Singleton<sdChatMgr>.Instance.bIsChatPanelLock = false;
			Singleton<sdChatMgr>.Instance.iNewMsgNumber = 0;
			UpdateLockBtnUI();
			RefreshChat();
		}
	}

	// 消息提示按钮点击回调函数
	public void OnMsgHintBtnClick()
	{
		// The hint button always unlocks, zeroes the count and redraws, whatever the lock state
		// was.
		Singleton<sdChatMgr>.Instance.bIsChatPanelLock = false;
		Singleton<sdChatMgr>.Instance.iNewMsgNumber = 0;
		UpdateLockBtnUI();
		RefreshChat();
	}

	#endregion

	/// <summary>
	/// Re-reads the emoticon table's row count on every access.
	/// </summary>
	int MAX_EMOTICON
	{
		get
		{
			sdHashtable emotiTable = sdConfDataMgr.Instance().GetTable("dmdscreatureconfig.Chatemoti") as sdHashtable;
			return emotiTable.Count;
		}
	}

	public void OnClickEmotiItem(GameObject obj)
	{
		// Example: an object named "emotiItem7" gives index 7, and the message becomes "[" +
		// sprite name of row 7 + "]". The flag is set only around OnSendChat, so normal sends keep
		// using the input field.
		string strItemName = obj.name;
		strItemName = strItemName.Replace("emotiItem", string.Empty);
		SendingEmotiMsg = GetEmotiMsg(int.Parse(strItemName));
		bSendingEmotiMsg = true;
		OnSendChat();
		bSendingEmotiMsg = false;

		OnHideLinkWnd();

		Debug.Log("OnClickEmotiItem _EmotiMsg: " + SendingEmotiMsg);
	}

	string GetEmotiMsg(int index)
	{
		// The brackets are the format IsEmotiMsg compares against.
		return "[" + GetEmotiSpriteName(index) +"]";
	}
	
	string GetEmotiSpriteName(int index)
	{
		sdHashtable emotiTable = sdConfDataMgr.Instance().GetTable("dmdscreatureconfig.Chatemoti") as sdHashtable;
		// Rows are taken by position in the table, so cell index i shows row i.
		sdHashtable recorde = emotiTable.ValueByIndex(index) as sdHashtable;
		string strChatEmotiSpriteName = string.Empty;
		strChatEmotiSpriteName = (string) recorde.ValueByIndex((int)EEmotiTableIndex.ChatEmotiSpriteName);
		return strChatEmotiSpriteName;
	}

	// 发送的消息是否表情信息
	public bool IsEmotiMsg(string msg)
	{
		// A message counts as an emoticon only when it equals one bracketed sprite name exactly;
		// any extra text makes it a normal message.
		for (int index = 0; index < MAX_EMOTICON; ++index)
		{
			if (msg == GetEmotiMsg(index))
			{
				return true;
			}
		}
		return false;
	}

	int MAX_RESERVED_WORD
	{
		get
		{
			sdHashtable reservedWord = sdConfDataMgr.Instance().GetTable("dmdscreatureconfig.Chattext") as sdHashtable;
			return reservedWord.Count;
		}
	}

	public void OnClickReservedWordItem(GameObject obj)
	{
		// Example: "stampItem2" gives the text of row 2. The text is appended to the input rather
		// than sent, and the flag keeps it from becoming link data.
		string strItemName = obj.name;
		strItemName = strItemName.Replace("stampItem", string.Empty);
		SendingReservedWordMsg = GetReservedWordMsg(int.Parse(strItemName));
		bSendingReservedWordMsg = true;
		OnClickChatLinkItem(SendingReservedWordMsg);
		bSendingReservedWordMsg = false;
	}

	string GetReservedWordMsg(int index)
	{
		sdHashtable reservedWord = sdConfDataMgr.Instance().GetTable("dmdscreatureconfig.Chattext") as sdHashtable;
		sdHashtable recorde = reservedWord.ValueByIndex(index) as sdHashtable;
		// The text is read from the reserved-word column of the row found by position.
		string strChatEmotiTxt = (string) recorde.ValueByIndex((int)EReserveWordTableIndex.ReservedWordText);
		return strChatEmotiTxt;
	}

	public void ReflashChatLinkItem()
	{
		if (copyLinkItem == null)
		{
			return;
		}

		if (iLinkBtnSelected == 0) //表情
		{
			emotiItem.SetActive(false);
			// Emoticon cells are built only when the list size differs from the table size. They
			// form a grid four wide with 125-unit spacing: index 5 lands at column 1 (x+125) and
			// row 1 (y-125).
			if (emotiItemList.Count != MAX_EMOTICON)
			{
				for (int i = 0; i < MAX_EMOTICON; ++i)
				{
					GameObject curEmotiItem = Instantiate(emotiItem) as GameObject;
					curEmotiItem.name = "emotiItem" + i.ToString();
					curEmotiItem.transform.parent = emotiItem.transform.parent;
					Vector3 curLocalPosition = emotiItem.transform.localPosition;
					curEmotiItem.transform.localPosition = new Vector3(curLocalPosition.x + ((i % 4) * 125), curLocalPosition.y - ((i / 4) * 125), curLocalPosition.z);
					curEmotiItem.transform.localScale = emotiItem.transform.localScale;
					curEmotiItem.SetActive(true);

					curEmotiItem.GetComponent<UISprite>().spriteName = GetEmotiSpriteName(i);
					emotiItemList.Add(curEmotiItem);
				}
			}
		}
		else if (iLinkBtnSelected == 4)//预留文字
		{
			stampItem.SetActive(false);
			if (stampItemList.Count != MAX_RESERVED_WORD)
			{
				// Reserved-word cells form a grid two wide with 250-unit columns and 60-unit rows:
				// index 3 lands at x+250 and y-60.
				for (int i = 0; i < MAX_RESERVED_WORD; ++i)
				{
					GameObject curStampItem = Instantiate(stampItem) as GameObject;
					curStampItem.name = "stampItem" + i.ToString();
					curStampItem.transform.parent = stampItem.transform.parent;
					Vector3 curLocalPosition = stampItem.transform.localPosition;
					curStampItem.transform.localPosition = new Vector3(curLocalPosition.x + ((i % 2) * 250), curLocalPosition.y - ((i / 2) * 60), curLocalPosition.z);
					curStampItem.transform.localScale = stampItem.transform.localScale;
					curStampItem.SetActive(true);

					curStampItem.transform.FindChild("LB_name").GetComponent<UILabel>().text = GetReservedWordMsg(i);
					stampItemList.Add(curStampItem);
				}
			}
		}
		else if (iLinkBtnSelected == 1 || iLinkBtnSelected == 2)//头盔东西
		{
			Hashtable chatLinkEquipItems = null;
			Hashtable chatLinkSpellItems = null;

			// Tab 1 fills from equipment. Tab 2 puts skill books in chatLinkSpellItems and pet
			// skill books in chatLinkEquipItems. The equipment table always fills the slots first.
			if (iLinkBtnSelected == 1)
			{
				chatLinkEquipItems = Singleton<sdGameItemMgr>.Instance.GetChatLinkEquipItems();
			}
			else if (iLinkBtnSelected == 2)
			{
				chatLinkSpellItems = Singleton<sdGameItemMgr>.Instance.GetAllRealSpellItem((int)sdGameItemMgr.ESPELL_ITEM_TYPE.SPELL_ITEM_SKILLBOOK);
				chatLinkEquipItems = Singleton<sdGameItemMgr>.Instance.GetAllRealSpellItem((int)sdGameItemMgr.ESPELL_ITEM_TYPE.SPELL_ITEM_SPET_SKILLBOOK);
			}

			int itemNum = 0;
			if (chatLinkEquipItems != null)
			{
				itemNum += chatLinkEquipItems.Count;
			}
			if (chatLinkSpellItems != null)
			{
				itemNum += chatLinkSpellItems.Count;
			}

			// GameObject生成
			int currentItemNum = listLinkItem.Count;
			// Missing slots are created from the template. Example: with 4 slots and 7 items, 3
			// clones named linkItem4 to linkItem6 are made, and linkItem4 goes to row 2 (y-204) at
			// column 0.
			if (itemNum > currentItemNum)
			{
				itemNum -= currentItemNum;
				for (int i = 0; i < itemNum; ++i)
				{
					GameObject curLinkItem = Instantiate(copyLinkItem) as GameObject;
					curLinkItem.name = "linkItem" + currentItemNum.ToString();
					curLinkItem.transform.parent = copyLinkItem.transform.parent;
					curLinkItem.transform.localPosition = copyLinkItem.transform.localPosition;
					curLinkItem.transform.localScale = copyLinkItem.transform.localScale;

					// 横2つずつ並べる 
					Vector3 tempVec = curLinkItem.transform.localPosition;
					tempVec.y -= 102 * (currentItemNum / 2);
					int iTempX = (currentItemNum % 2) * 250;
					tempVec.x += iTempX;
					curLinkItem.transform.localPosition = tempVec;

					listLinkItem.Add(curLinkItem);
					currentItemNum++;
				}
			}

			// Itemの登録 
			int curVallopyItem = 0;
			if (chatLinkEquipItems != null)
			{
				// Each table is sorted with bagSpellSort and assigned to the slots in order. The
				// guard stops assignment once every slot is used.
				ArrayList chatEquipItem = new ArrayList(chatLinkEquipItems.Values);
				if (chatEquipItem != null)
				{
					chatEquipItem.Sort(new bagSpellSort());
					foreach (sdGameItem itm in chatEquipItem)
					{
						if (curVallopyItem < listLinkItem.Count)
						{
							GameObject curLinkItem = listLinkItem[curVallopyItem];

							curLinkItem.GetComponent<sdChatLinkItem>().SetLinkItemGameItem(itm);
							curVallopyItem++;
						}
					}
				}
			}
			if (chatLinkSpellItems != null)
			{
				ArrayList chatSpellItem = new ArrayList(chatLinkSpellItems.Values);
				if (chatSpellItem != null)
				{
					chatSpellItem.Sort(new bagSpellSort());
					foreach (sdGameItem itm in chatSpellItem)
					{
						if (curVallopyItem < listLinkItem.Count)
						{
							GameObject curLinkItem = listLinkItem[curVallopyItem];
							
							curLinkItem.GetComponent<sdChatLinkItem>().SetLinkItemGameItem(itm);
							curVallopyItem++;
						}
					}
				}
			}
			
			// Slots left over from a larger earlier list are given null so they show nothing.
			if (curVallopyItem < listLinkItem.Count)
			{
				for (int i = curVallopyItem; i < listLinkItem.Count; i++)
				{
					GameObject curLinkItem = listLinkItem[i];
					curLinkItem.GetComponent<sdChatLinkItem>().SetLinkItemGameItem(null);
				}
			}
			
			// Scrolls the shared list back to its start after the content changes.
			copyLinkItem.transform.parent.gameObject.GetComponent<UIScrollView>().ResetPosition();
		}
		else if (iLinkBtnSelected == 3)//宠物
		{
			Dictionary<ulong, sdPetProperty> petList = Singleton<sdNewPetMgr>.Instance.GetPetList();
			List<SPetSmallClass> sps = new List<SPetSmallClass>();
			// Pets are wrapped in SPetSmallClass so they can be sorted with PetBagSort. Null
			// entries are skipped.
			foreach (KeyValuePair<ulong, sdPetProperty> kv in petList)
			{
				sdPetProperty petPro = kv.Value;
				
				if (petPro != null)
				{
					SPetSmallClass sp = new SPetSmallClass();
					sp.petProp = petPro;
					sp.uuPetDBID = petPro.DBID;
					sp.iTemplateID = petPro.TemplateID;
					sp.bIsCalled = true;
					sp.iTeamNum = Singleton<sdNewPetMgr>.Instance.Get_slot_by_dbid(petPro.DBID);
					sp.iBaseJob = petPro.BaseJob;
					
					sps.Add(sp);
				}
			}
			
			sps.Sort(new System.Comparison<SPetSmallClass>(SPetSmallClass.PetBagSort));
			
			// GameObject生成
			int itemNum = sps.Count;
			int currentItemNum = listLinkItem.Count;
			if (itemNum > currentItemNum)
			{
				itemNum -= currentItemNum;
				for (int i = 0; i < itemNum; ++i)
				{
					GameObject curLinkItem = Instantiate(copyLinkItem) as GameObject;
					curLinkItem.name = "linkItem" + currentItemNum.ToString();
					curLinkItem.transform.parent = copyLinkItem.transform.parent;
					curLinkItem.transform.localPosition = copyLinkItem.transform.localPosition;
					curLinkItem.transform.localScale = copyLinkItem.transform.localScale;

					// 横2つずつ並べる 
					Vector3 tempVec = curLinkItem.transform.localPosition;
					tempVec.y -= 102 * (currentItemNum / 2);
					int iTempX = (currentItemNum % 2) * 250;
					tempVec.x += iTempX;
					curLinkItem.transform.localPosition = tempVec;

					curLinkItem.SetActive(true);
					listLinkItem.Add(curLinkItem);
					currentItemNum++;
				}
			}
			
			// Itemの登録 
			int curVallopyItem = 0;
			foreach (SPetSmallClass sp in sps)
			{
				if (curVallopyItem < listLinkItem.Count)
				{
					GameObject curLinkItem = listLinkItem[curVallopyItem];
					
					// Slots are reused as in the item tabs, and any leftover slots get a null pet.
					curLinkItem.GetComponent<sdChatLinkItem>().SetLinkItemPet(sp.petProp);
					curVallopyItem++;
				}
			}
			
			if (curVallopyItem < listLinkItem.Count)
			{
				for (int i = curVallopyItem; i < listLinkItem.Count; i++)
				{
					GameObject curLinkItem = listLinkItem[i];
					curLinkItem.GetComponent<sdChatLinkItem>().SetLinkItemPet(null);
				}
			}
			
			copyLinkItem.transform.parent.gameObject.GetComponent<UIScrollView>().ResetPosition();
		}
	}

	// 連絡窗口要素点击回调函数
	public void OnClickChatLinkItem(string strItemName)
	{
		// Empty text is ignored. Otherwise the text goes into whichever input is visible, with the
		// normal input checked first.
		if (strItemName == string.Empty)
		{
			return;
		}
		
		UIInput curInput = null; 
		string strInputChatMsg = string.Empty;

		if (chatInput != null && chatInput.activeSelf)
		{
			curInput = chatInput.GetComponent<UIInput>();
			strInputChatMsg = chatInput.GetComponent<UIInput>().value;
		}
		else if (chatInput2 != null && chatInput2.activeSelf)
		{
			curInput = chatInput2.GetComponent<UIInput>();
			strInputChatMsg = chatInput2.GetComponent<UIInput>().value;
		}

		if (bSendingReservedWordMsg == true)
		{
			// Reserved words are appended as plain text.
			strInputChatMsg += strItemName;
		}
		else
		{
			// At most one link name stays in the input at a time. Example: with input "look A",
			// stored name "A" and new item "B", the input becomes "look B". If "A" was deleted
			// already, "B" is appended. The new name is then stored.
			if (Singleton<sdChatMgr>.Instance.linkTempData.m_strName != string.Empty)
			{
				if (!strInputChatMsg.Contains(Singleton<sdChatMgr>.Instance.linkTempData.m_strName))
				{
					strInputChatMsg += strItemName;
				}
				else
				{
					strInputChatMsg = strInputChatMsg.Replace(Singleton<sdChatMgr>.Instance.linkTempData.m_strName, strItemName);
				}
			}
			else
			{
				strInputChatMsg += strItemName;
			}

			Singleton<sdChatMgr>.Instance.linkTempData.m_strName = strItemName;
		}
			
		if (curInput != null)
		{
			// 送出文字位置变更	
			curInput.value = strInputChatMsg;
			// Focuses the input and puts the caret after the last character, so typing continues
			// after the inserted text.
			UIInput.selection = curInput;
			curInput.selectionStart = strInputChatMsg.Length;
			curInput.selectionEnd = strInputChatMsg.Length;
		}

		OnHideLinkWnd();
	}

	// 窗口移动结束后显示对应的聊天窗口
	public void OnMovePanelEnd()
	{
		// Once the window has slid away, town and PVE modes show the middle chat panel and every
		// other mode shows the small one.
		switch (Singleton<sdChatMgr>.Instance.m_EChatWndType)
		{
		case EChatWndType.CWT_Town :
		case EChatWndType.CWT_PVE :
			Singleton<sdChatControl>.Instance.ShowChatPanel(EChatPanelType.chatMiddlePanel);
			break;
		default :
			Singleton<sdChatControl>.Instance.ShowChatPanel(EChatPanelType.chatSmallPanel);
			break;
		}
	}

	public void DestoryLinkObj()
	{
		// Destroys every generated picker cell and empties the lists, so the next
		// ReflashChatLinkItem rebuilds them from the templates. The templates themselves are kept.
		for (int i = 0; i < listLinkItem.Count; ++i)
		{
			Destroy(listLinkItem[i]);
			listLinkItem[i] = null;
		}	
		listLinkItem.Clear();

		for (int i = 0; i < emotiItemList.Count; ++i)
		{
			Destroy(emotiItemList[i]);
			emotiItemList[i] = null;
		}	
		emotiItemList.Clear();

		for (int i = 0; i < stampItemList.Count; ++i)
		{
			Destroy(stampItemList[i]);
			stampItemList[i] = null;
		}	
		stampItemList.Clear();
	}

	public void DestoryMsgObj()
	{
		if (bigChatPanel != null)
		{
			// Forwards the cleanup to the message list when it exists.
			bigChatPanel.DestoryMsgObj();
		}
	}

	//　コンボボックスボタンが清两后
	public void OnClickComboBox()
	{
		// Flips the list state and redraws the combo box to match.
		bShowComboBox = !bShowComboBox;
		SetComboButtons(bShowComboBox);
	}
	
	//　ボタンにsetする
	public void SetComboButtons(bool bShow)
	{
		// The button sprite and the list visibility follow bShow, and the button label is
		// refreshed to the current channel.
		UISprite spr_ComboBox = m_objBTN_comboBox.transform.Find("Background").GetComponent<UISprite>();
		spr_ComboBox.spriteName = bShow == true ? "btnT" : "btnT2";
		m_objLIST_combobox.SetActive(bShow);

		// 選択項目のチャンネル名setする
		SetCurrentChatType();
	}
	
	// 現在のチャット模式の名称setする
	void SetCurrentChatType()
	{
		// Channel types without a case leave the label text null.
		string strTemp = null;
		switch (Singleton<sdChatMgr>.Instance.curChatType)
		{
		case HeaderProto.EChatType.CHAT_TYPE_WORLD :
			strTemp = EyeLocale.GetLocalText("50");			// 世界　頻道
			break;
		case HeaderProto.EChatType.CHAT_TYPE_SYSTEM :
			strTemp = EyeLocale.GetLocalText("411"); 		// 系　統　頻　道
			break;
		case HeaderProto.EChatType.CHAT_TYPE_SCENE :
			strTemp = EyeLocale.GetLocalText("572");		// 地　區　頻　道
			break;
		case HeaderProto.EChatType.CHAT_TYPE_GUILD :
			strTemp = EyeLocale.GetLocalText("5");		// 公　會　頻　道
			break;
		case HeaderProto.EChatType.CHAT_TYPE_GROUP :
			strTemp = EyeLocale.GetLocalText("47");		// 組　隊　頻　道
			break;
		case HeaderProto.EChatType.CHAT_TYPE_PRIVATE :
			strTemp = EyeLocale.GetLocalText("51");		// 私 のチャンネル
			break;
		}

		UILabel labelChannel = m_objBTN_comboBox.transform.Find("LB_Name").GetComponent<UILabel>();
		labelChannel.text = strTemp;
	}

	// 拡大・縮小ボタンの表示setする
	void SetExpandShrinkButton()
	{
		// The sprite shows the action the next click will take: expand while Small, shrink while
		// Big.
		if (viewSize == ViewSize.Small)
		{
			SPR_btn_Expand.spriteName = "btn_plus01";	// +
		}
		else
		{
			SPR_btn_Expand.spriteName = "btn_minus01";	// -
		}
	}

	void PlayTweenPosition(TweenHeight tHeight, int from, int to, EventDelegate.Callback action = null)
	{
		// Drives a TweenHeight despite the name. The finish callbacks are cleared first so they do
		// not pile up across plays. ResetToBeginning makes every play start from the from value.
		tHeight.from = from;
		tHeight.to = to;
		tHeight.onFinished.Clear();
		if (action != null)
		{
			tHeight.onFinished.Add(new EventDelegate(action));
		}
		tHeight.ResetToBeginning();
		tHeight.PlayForward();
	}

	void PlayTweenTransform(TweenPosition tPos, Vector3 from, Vector3 to, EventDelegate.Callback action = null)
	{
		// Same pattern for TweenPosition: new endpoints, a single optional callback, and a restart
		// from the beginning.
		tPos.from = from;
		tPos.to = to;
		tPos.onFinished.Clear();
		if (action != null)
		{
			tPos.onFinished.Add(new EventDelegate(action));
		}
		tPos.ResetToBeginning();
		tPos.PlayForward();
	}

 	void SetPanelSize()
	{
		// Snaps the layout to the cached endpoints for the current viewSize with no animation. It
		// is used once a tween ends, through RefreshAllChatUI.
		if (viewSize == ViewSize.Small)
		{
			objTopMoving.transform.localPosition = TopMovingFrom;
			objScrollBG.transform.localPosition = ScrollBG_PosFrom;
			objScrollBG.GetComponent<UISprite>().height = ScrollBG_HeightFrom;
		}
		else
		{
			objTopMoving.transform.localPosition = TopMovingTo;
			objScrollBG.transform.localPosition = ScrollBG_PosTo;
			objScrollBG.GetComponent<UISprite>().height = ScrollBG_HeightTo;
		}
		
		SetDragPanelSize();
	}

	// 拡大・縮小時にドラッグパネルサイズの変更をおこなう
	void SetDragPanelSize()
	{
		// Moves the message panel back to the origin before setting the clip, so a drag offset
		// does not carry over into the new size.
		UIPanel panel = bigChatPanel.transform.GetComponent<UIPanel>();
		
		panel.transform.localPosition = new Vector3(0, 0, 0);
		if (viewSize == ViewSize.Small)
		{
			panel.clipOffset = panelClipOffsetFrom;
			panel.baseClipRegion = panelClipRegionFrom;
		}
		else
		{
			panel.clipOffset = panelClipOffsetTo;
			panel.baseClipRegion = panelClipRegionTo;
		}
	}
	
	// 拡大・縮小ボタン回调函数
	public void OnClickExpandShrink()
	{
		// Plays three tweens, and only the top tween calls FinishedTween. viewSize flips right
		// away, so the RefreshAllChatUI run from FinishedTween snaps the layout and clip to the
		// new size. The message list stays hidden while the animation plays.
		if (viewSize == ViewSize.Small)
		{
			// 拡大 

			PlayTweenTransform(objTopMoving.GetComponent<TweenPosition>(), TopMovingFrom, TopMovingTo, FinishedTween);
			PlayTweenTransform(objScrollBG.GetComponent<TweenPosition>(), ScrollBG_PosFrom, ScrollBG_PosTo);
			PlayTweenPosition(objScrollBG.GetComponent<TweenHeight>(), ScrollBG_HeightFrom, ScrollBG_HeightTo);
			viewSize = ViewSize.Big;
		}
		else
		{
			// 縮小
			
			PlayTweenTransform(objTopMoving.GetComponent<TweenPosition>(), TopMovingTo, TopMovingFrom, FinishedTween);
			PlayTweenTransform(objScrollBG.GetComponent<TweenPosition>(), ScrollBG_PosTo, ScrollBG_PosFrom);
			PlayTweenPosition(objScrollBG.GetComponent<TweenHeight>(), ScrollBG_HeightTo, ScrollBG_HeightFrom);
			viewSize = ViewSize.Small;
		}

		bigChatPanel.gameObject.SetActive(false);
		objCoverTouch.SetActive(false);
	}

	
	public void FinishedTween()
	{
		// Shared end-of-animation step: shows the message list again, keeps the touch cover off
		// and rebuilds the whole chat UI.
		bigChatPanel.gameObject.SetActive(true);
		objCoverTouch.SetActive(false);
		RefreshAllChatUI();
	}

	public void FinishedTweenOut()
	{
		// Resets the combo box and size before FinishedTween, so the UI is rebuilt in its small,
		// closed state. Then it hands over to the smaller chat panel.
		bShowComboBox = false;
		viewSize = ViewSize.Small;
		FinishedTween();
		OnMovePanelEnd();
	}

	public void TouchedTweenning()
	{
		// Only writes a log line.
		Debug.Log("TouchedTweenning");
	}

	// 蓋ふせる←チャット窗口表示のAnimation
	public void ShowPanel()
	{
		// The window is placed at the hidden position before sliding up, so it always enters from
		// below. The message list stays hidden until FinishedTween.
		panelTween.transform.localPosition = panelTweenFrom;
		PlayTweenTransform(panelTween, panelTweenFrom, panelTweenTo, FinishedTween);
		bigChatPanel.gameObject.SetActive(false);
		objCoverTouch.SetActive(false);
	}

	// チャット窗口を隠すAnimation
	public void OnHideBigChatPanel()
	{
		// Slides the window down by a distance that depends on the current size, and
		// FinishedTweenOut runs at the end.
		if (viewSize == ViewSize.Small)
		{
			PlayTweenTransform(panelTween, panelTweenTo, panelTweenFrom, FinishedTweenOut);
		}
		else
		{
			PlayTweenTransform(panelTween, panelTweenTo, panelTweenEntireFrom, FinishedTweenOut);
		}
		bigChatPanel.gameObject.SetActive(false);
		objCoverTouch.SetActive(false);
	}
}
