/*
 * Drives one season event banner: a title taken from the event type, a countdown label refreshed
 * from eyeSeasonEventMgr, and a background image downloaded from m_strUrl. The owning window calls
 * Initialize once and then calls UpdateEvent periodically. OnClick opens the screen for the event
 * type and closes that window.
 */
using UnityEngine;
using System.Collections;
using System;

// JSON //
using LitJson;

public class eyeSpecialDungeonBanner : MonoBehaviour {
	public HeaderProto.ESeasonEventType m_eType;
	public UILabel m_labelTime;
	public UITexture m_bgTexture;
	public eyeSpecialDungeonWnd m_parentWnd;
	public TimeSpan m_leftTime;
	public DateTime m_openDate;
	public DateTime m_closeDate;
	public bool m_isOpen;

	public string m_strUrl = string.Empty;

	void Awake() {

	}

	// Use this for initialization
	void Start() {
		
	}
	
	// Update is called once per frame
	void Update() {

	}

	/// <summary>
	/// The download starts only when there is a target texture and the URL is non-empty. The true
	/// argument includes inactive children, so every lb_title label receives the enum name.
	/// </summary>
	public void Initialize() {		

		// background image //
		if(null != m_bgTexture && string.Empty != m_strUrl) { 
			StartCoroutine(SettingBannerCorutine());
		}

		UILabel[] comps = gameObject.transform.GetComponentsInChildren<UILabel>(true);
		for (int i=0; i<comps.Length; i++) {
			if("lb_title" == comps[i].gameObject.name) {
				comps[i].text = m_eType.ToString();
			}
		}

		UpdateEvent();
	}

	/// <summary>
	/// An open event shows its time left with text "5896". A closed event with time left shows text
	/// "6356". A closed event with zero time left hides the banner. TimeSpan.Hours leaves out whole
	/// days, so 1 day 3 h 5 min is shown as 3 and 5.
	/// </summary>
	public void UpdateEvent() {
		m_isOpen = Singleton<eyeSeasonEventMgr>.Instance.IsActiveSeasonEvent(m_eType, out m_leftTime, out m_openDate, out m_closeDate);
		if(m_isOpen) {
			gameObject.SetActive(true);
			m_labelTime.text = string.Format(EyeLocale.GetLocalText("5896"), m_leftTime.Hours, m_leftTime.Minutes, m_leftTime.Seconds);
		} else {
			if(TimeSpan.Zero != m_leftTime) {
				gameObject.SetActive(true);
				m_labelTime.text = string.Format(EyeLocale.GetLocalText("6356"), m_leftTime.Hours, m_leftTime.Minutes, m_leftTime.Seconds);
			} else {
				gameObject.SetActive(false);
			}						
		}
	}

	/// <summary>
	/// A closed event only shows a yellow message line. Types not matched below open no screen but
	/// still close the parent window.
	/// </summary>
	public void OnClick() {
		if(false == m_isOpen) {
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("6771"), MSGCOLOR.Yellow);
			return;
		}

		switch(m_eType) {
		case HeaderProto.ESeasonEventType.ESeasonEventType_Stage:
			Singleton<sdUICharacter>.Instance.GetTownUI().GetComponent<sdTown>().ShowWorldmap(false);
			break;
		case HeaderProto.ESeasonEventType.ESeasonEventType_Team:
			Singleton<sdUICharacter>.Instance.ShowTeamCopyWnd(eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTMODE);
			break;
		case HeaderProto.ESeasonEventType.ESeasonEventType_PT_Abyss:
		case HeaderProto.ESeasonEventType.ESeasonEventType_MD_Abyss:
		case HeaderProto.ESeasonEventType.ESeasonEventType_FD_Abyss:
			Singleton<sdUICharacter>.Instance.ShowDailyDungeonUI(true);
			break;
		case HeaderProto.ESeasonEventType.ESeasonEventType_WorldBoss:
			Singleton<sdActGameControl>.Instance.ActiveWorldBossWnd(null);
			break;
		}

		m_parentWnd.GetComponent<eyeSpecialDungeonWnd>().OnClose();
	}

	/// <summary>
	/// On success, builds a material from "Unlit/Transparent Colored" with the downloaded texture
	/// as the main texture and a mask from UIPopupWWWManager as _AlphaTex. A null texture is only
	/// logged, and the banner keeps its current material.
	/// </summary>
	IEnumerator SettingBannerCorutine() {
		WWW www = new WWW(m_strUrl);
		yield return www;
		if (null == www.texture) {
			Debug.LogError("url image is wrong : " + m_strUrl);
		} else {
			Debug.Log("url download complete : " + m_strUrl);

			Texture2D texture = www.texture;
			texture.filterMode = FilterMode.Bilinear;
			UnityEngine.Material mat = new Material(Shader.Find("Unlit/Transparent Colored"));
			mat.mainTexture = texture as Texture;
			Texture2D alphaTexture = UIPopupWWWSingleton<UIPopupWWWManager>.Instance.CreateMaskTexture(www.texture);
			mat.SetTexture("_AlphaTex", alphaTexture);
			m_bgTexture.material = mat;
			m_bgTexture.type = UIBasicSprite.Type.Advanced;
		}
	}
}
