using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sdUICharacter : Singleton<sdUICharacter>
{
	public bool IsTown;

	public bool IsFight;

	public bool isInit;

	public bool isReady;

	public int iCurrentLevelID;

	public int iCampaignDifficulty = 1;

	public int iLastCampaignID;

	public int iActiveIdx;

	public int gmLevel;

	public bool bBossMovie;

	public bool hasLvUp;

	public bool fightFail;

	internal FailChooseType failType;

	public int fightmode;

	public float fightTime;

	public int fightScore;

	public int selectTreasure;

	public bool bCampaignLastLevel;

	public int panelIndexPartyDungeon;

	public int sweepId;

	public int sweepTime;

	public int sweepEp;

	public bool isShowRole;

	public bool isEnhanceUp;

	public Hashtable lvupChange = new Hashtable();

	internal List<stDialogueCharacter> DialogueCharacterList = new List<stDialogueCharacter>();

	public GameObject selectRoleWnd;

	public GameObject townInteraction;

	public GameObject powerUpWnd;

	public GameObject equipPanel;

	public GameObject avatar;

	public GameObject TreasureResultWnd;

	private GameObject m_townUI;

	private GameObject m_fightUi;

	private int m_iCombo;

	private CliProto.SC_TREASURE_CHEST_NTF m_jiesuanMsg;

	private sdMsgBox m_msgBox;

	private GameObject m_msgLine;

	private GameObject m_selectServerWnd;

	private GameObject m_townTopUI;

	private GameObject m_guildPartyIntroduce;

	private sdLoginMsg m_loginMsg;

	private Hashtable m_property = new Hashtable();

	private List<sdUICharacterChild> m_lstChild = new List<sdUICharacterChild>();

	private List<GameObject> m_lstCollectedGo = new List<GameObject>();

	private List<AudioSource> m_lstAudio = new List<AudioSource>();

	public GameObject GetTownUI()
	{
		return m_townUI;
	}

	public void LoadTownUI()
	{
		m_townUI = LoadWnd("UI/UIPrefab/$TownUI/$TownUi.prefab");
		m_townUI.name = "$TownUi";
		m_townUI.SetActive(true);
	}

	public GameObject GetFightUi()
	{
		return m_fightUi;
	}

	public void ShowFightUi()
	{
		if (ShowWnd(ref m_fightUi, "UI/UIPrefab/$FightUI/FightUi.prefab", true))
		{
			m_fightUi.name = "FightUi";
		}
	}

	public void HideFightUi()
	{
		ShowWnd(ref m_fightUi, null, false);
	}

	public void ShowComboWnd(bool bShow, int iHit)
	{
		m_iCombo = (iHit == 0) ? 0 : m_iCombo + iHit;
		if (m_fightUi == null)
		{
			return;
		}
		Transform combo = m_fightUi.transform.FindChild("Combo");
		combo.gameObject.SetActive(bShow);
		combo.FindChild("LB_num").GetComponent<UILabel>().text = m_iCombo.ToString();
	}

	public void SetJiesuanMsg(CliProto.SC_TREASURE_CHEST_NTF msg)
	{
		m_jiesuanMsg = msg;
	}

	public GameObject GetTreasureResultWnd()
	{
		return TreasureResultWnd;
	}

	public void ShowTreasureResultWnd(bool bShow)
	{
		ShowWnd(ref TreasureResultWnd, "UI/UIPrefab/$Home/TreasureResultWnd.prefab", bShow);
	}

	public void HideGuidRoll()
	{
		sdGuideExtra guide = (sdGuideExtra)Object.FindObjectOfType(typeof(sdGuideExtra));
		guide.parentPanel.SetActive(false);
	}

	public sdMsgBox GetMsgBox()
	{
		if (m_msgBox == null)
		{
			m_msgBox = LoadWnd("UI/UIPrefab/$Common/MsgBox.prefab").GetComponent<sdMsgBox>();
		}
		return m_msgBox;
	}

	public void ShowOkMsg(string strMsg, sdMsgBox.OnConfirm onConfirm = null, bool bTop = false)
	{
		GetMsgBox().Show(strMsg, onConfirm, null, false, 0, bTop ? -900f : -710f, null, null);
	}

	public void ShowScollableOkMsg(string strMsg, sdMsgBox.OnConfirm onConfirm, string strOk)
	{
		GetMsgBox().Show(strMsg, onConfirm, null, false, 0, -710f, strOk, null);
	}

	public void ShowOkCancelMsg(string strMsg, sdMsgBox.OnConfirm onConfirm, sdMsgBox.OnCancel onCancel = null, int iTime = 0, float fZ = -710f)
	{
		GetMsgBox().Show(strMsg, onConfirm, onCancel, true, iTime, fZ, null, null);
	}

	public void ShowOkCancelMsg(string strMsg, sdMsgBox.OnConfirm onConfirm, sdMsgBox.OnCancel onCancel, string strOk, string strCancel)
	{
		GetMsgBox().Show(strMsg, onConfirm, onCancel, true, 0, -710f, strOk, strCancel);
	}

	public void MsgClickCancel()
	{
		if (m_msgBox != null && m_msgBox.gameObject.activeSelf)
		{
			m_msgBox.OnClickCancel(null);
		}
	}

	public void ShowMsgLine(string strMsg)
	{
		ShowMsgLine(strMsg, Color.yellow, 0, false);
	}

	public void ShowMsgLine(string strMsg, MSGCOLOR color)
	{
		Color c = Color.white;
		switch (color)
		{
		case MSGCOLOR.Red:
			c = Color.red;
			break;
		case MSGCOLOR.Green:
			c = Color.green;
			break;
		case MSGCOLOR.Yellow:
			c = Color.yellow;
			break;
		}
		ShowMsgLine(strMsg, c, 0, false);
	}

	public void ShowMsgLine(string strMsg, Color color, int iOffsetY = 0, bool b_FlyAnm = true)
	{
		GameObject line;
		UILabel label;
		if (m_loginMsg != null)
		{
			line = m_loginMsg.gameObject;
			label = m_loginMsg.txt;
		}
		else
		{
			if (m_msgLine == null)
			{
				m_msgLine = LoadWnd("UI/UIPrefab/$Common/MsgLine.prefab");
			}
			line = m_msgLine;
			label = m_msgLine.transform.FindChild("Label").GetComponent<UILabel>();
			m_msgLine.transform.localPosition = new Vector3(0f, iOffsetY, -800f);
		}
		label.text = strMsg;
		label.color = color;
		line.SetActive(true);
		CancelInvoke("HideMsgLine");
		Invoke("HideMsgLine", b_FlyAnm ? 1.5f : 2f);
	}

	public void HideMsgLine()
	{
		if (m_loginMsg != null)
		{
			m_loginMsg.gameObject.SetActive(false);
		}
		if (m_msgLine != null)
		{
			m_msgLine.SetActive(false);
		}
	}

	public void SetLoginMsg(sdLoginMsg loginMsg)
	{
		m_loginMsg = loginMsg;
	}

	public void ShowSelectServerWnd(bool bShow)
	{
		ShowWnd(ref m_selectServerWnd, "UI/UIPrefab/$Login/SelectServerWnd.prefab", bShow);
	}

	public void ShowTownTopUI()
	{
		ShowWnd(ref m_townTopUI, "UI/UIPrefab/$TownUI/TownTopUI.prefab", true);
	}

	public void ShowGuildPartyIntroduce(bool bShow)
	{
		ShowWnd(ref m_guildPartyIntroduce, "UI/UIPrefab/$Guild/GuildPartyIntroduce.prefab", bShow);
	}

	public bool CheckMoney(HeaderProto.EMoneyType type, uint num)
	{
		sdPlayerProperty prop = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp;
		long have = 0;
		switch (type)
		{
		case HeaderProto.EMoneyType.MONEYTYPE_MONEY:
			have = prop.NonMoney;
			break;
		case HeaderProto.EMoneyType.MONEYTYPE_CASH:
			have = prop.AllCash;
			break;
		case HeaderProto.EMoneyType.MONEYTYPE_NEWCOIN1:
			have = prop.NewCoin1;
			break;
		case HeaderProto.EMoneyType.MONEYTYPE_NEWCOIN2:
			have = prop.NewCoin2;
			break;
		case HeaderProto.EMoneyType.MONEYTYPE_NEWCOIN3:
			have = prop.NewCoin3;
			break;
		case HeaderProto.EMoneyType.MONEYTYPE_NEWCOIN4:
			have = prop.NewCoin4;
			break;
		case HeaderProto.EMoneyType.MONEYTYPE_NEWCOIN5:
			have = prop.NewCoin5;
			break;
		}
		return have >= num;
	}

	public bool CheckBagFull(int iCount)
	{
		sdGameItemMgr itemMgr = Singleton<sdGameItemMgr>.Instance;
		return itemMgr.GetBagItemCount() + iCount > itemMgr.maxBagNum;
	}

	public void SetProperty(string strKey, Hashtable param)
	{
		m_property[strKey] = param;
		string strValue = param["value"] as string;
		for (int i = 0; i < m_lstChild.Count; i++)
		{
			if (m_lstChild[i].strKey == strKey)
			{
				m_lstChild[i].Notify(strValue);
			}
		}
	}

	public Hashtable GetProperty(string strKey)
	{
		return m_property[strKey] as Hashtable;
	}

	public void RegisterChild(sdUICharacterChild child)
	{
		m_lstChild.Add(child);
	}

	public void RemoveChild(sdUICharacterChild child)
	{
		m_lstChild.Remove(child);
	}

	public void ActiceRadioBtn(sdRadioButton btn)
	{
		sdRadioButton[] radios = btn.transform.parent.GetComponentsInChildren<sdRadioButton>(true);
		for (int i = 0; i < radios.Length; i++)
		{
			if (radios[i].transform.parent == btn.transform.parent)
			{
				radios[i].Active(radios[i] == btn);
			}
		}
	}

	public void Add_collected_go(GameObject go)
	{
		if (!m_lstCollectedGo.Contains(go))
		{
			m_lstCollectedGo.Add(go);
		}
	}

	public void Remove_collected_go(GameObject go)
	{
		m_lstCollectedGo.Remove(go);
	}

	public void Show_collected_go_when_ui_popup(bool bShow)
	{
		for (int i = 0; i < m_lstCollectedGo.Count; i++)
		{
			if (m_lstCollectedGo[i] != null)
			{
				m_lstCollectedGo[i].SetActive(bShow);
			}
		}
	}

	public void OnPlayTweenAnimation(GameObject go)
	{
		UITweener[] tweens = go.GetComponentsInChildren<UITweener>();
		for (int i = 0; i < tweens.Length; i++)
		{
			tweens[i].ResetToBeginning();
			tweens[i].PlayForward();
		}
	}

	public void PlayAudio(string strPath, float fVolume = 1f, int iChannel = Define.EAudioChannel.UI)
	{
		ResLoadParams param = new ResLoadParams();
		param.userdata0 = fVolume;
		param.userdata1 = iChannel;
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(strPath, OnLoadAudio, param, typeof(AudioClip));
	}

	private void OnLoadAudio(ResLoadParams param, Object obj)
	{
		AudioClip clip = obj as AudioClip;
		if (clip == null)
		{
			return;
		}
		int iChannel = (int)param.userdata1;
		while (m_lstAudio.Count <= iChannel)
		{
			m_lstAudio.Add(gameObject.AddComponent<AudioSource>());
		}
		AudioSource source = m_lstAudio[iChannel];
		source.clip = clip;
		source.volume = (float)param.userdata0;
		source.Play();
	}

	public void LoadAtlas(string strAtlasPath, UISprite sprite, string strSprite, bool bPixelPerfect = true)
	{
		ResLoadParams param = new ResLoadParams();
		param.userdata0 = sprite;
		param.userdata1 = strSprite;
		param.userdata2 = bPixelPerfect;
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(strAtlasPath, OnLoadAtlas, param, typeof(UIAtlas));
	}

	private void OnLoadAtlas(ResLoadParams param, Object obj)
	{
		UISprite sprite = param.userdata0 as UISprite;
		if (sprite == null)
		{
			return;
		}
		sprite.atlas = obj as UIAtlas;
		sprite.spriteName = param.userdata1 as string;
		if ((bool)param.userdata2)
		{
			sprite.MakePixelPerfect();
		}
	}

	private bool ShowWnd(ref GameObject wnd, string strPath, bool bShow)
	{
		if (!bShow)
		{
			if (wnd != null)
			{
				wnd.SetActive(false);
			}
			return false;
		}
		if (wnd == null)
		{
			wnd = LoadWnd(strPath);
		}
		wnd.SetActive(true);
		return true;
	}

	private GameObject LoadWnd(string strPath)
	{
		GameObject wnd = Object.Instantiate(Singleton<sdResourceMgr>.Instance.Load(strPath)) as GameObject;
		wnd.transform.parent = GameObject.Find("NGUIRoot/UICamera").transform;
		wnd.transform.localPosition = Vector3.zero;
		wnd.transform.localScale = Vector3.one;
		return wnd;
	}

	private GameObject m_jiesuanWnd;

	/// <summary>
	/// The battle result window, once it has been shown.
	/// </summary>
	public GameObject GetJiesuanWnd()
	{
		return m_jiesuanWnd;
	}

	/// <summary>
	/// A boss's skill warning only shows.
	/// </summary>
	public void ShowAlertMessage(string strMsgBox, string strAlertMsg)
	{
		ShowMsgLine(sdConfDataMgr.Instance().GetShowStr(strAlertMsg), Color.red);
	}
}
