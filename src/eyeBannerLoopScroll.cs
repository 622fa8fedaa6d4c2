/*
 * Auto-scrolls a looping strip of banners. Initialize uses the template banner's width as the step
 * offset, then builds one banner per shown popup entry that has showPeriod 20 and a loaded
 * texture, plus one radio indicator per banner. While nothing is dragging, Update cycles between a
 * pause of breakTime seconds and a slide of MoveTime seconds, then advances through the base
 * class. The Move and Break setters, which eyeBannerLoopScrollItem calls during a drag, restart
 * the shared timer.
 */
using UnityEngine;
using System.Collections.Generic;

public class eyeBannerLoopScroll : CLoopScroll
{
	public enum BannerType
	{
		None					= 0,
		Lottery					= 1,
		Avatar					= 2,
		PetShop					= 3,
		Mall					= 4,
		Vip						= 5,
		Charge					= 6,
		Month					= 7,
        ShowPopup               = 8,
        Worldmap                = 9,
        PartyDungeon            = 10,
        DailyDungoen            = 11,
		Raid					= 12,
	}
	
	public GameObject banner;
	/// <summary>
	/// Writing either flag also zeroes TimeValue, so the next phase always gets its full duration.
	/// </summary>
	public bool Move
	{
		set { isMove = value; TimeValue = 0; }
	}
	
	public bool Break
	{
		set { isBreak = value; TimeValue = 0; }
	}
	
	/// <summary>
	/// Horizontal speed that moves the current banner one full width in MoveTime seconds; it is set
	/// in InitBanner.
	/// </summary>
	private Vector3 m_vOffsetSpeed = Vector3.zero;
	
	bool isMove = false;
	bool isBreak = false;
	
	public float MoveTime = 1f;
	public float breakTime = 3f;
	float TimeValue = 0f;
	private List<UISprite> radioBtnList = new List<UISprite>();
	public UISprite		radioSprite;
	public GameObject	radioRoot;
	public bool isDrag = false;
	// Use this for initialization
	void Start () 
	{
		Initialize();
	}

	// Update is called once per frame
	void Update () 
	{	
		if (!isDrag)
		{
			AutoMoveBanner();
		}
	}

	// m_vOffset 을 설정하고 실제 처리는 부모가 한다.
	public override void Initialize()
	{
		// m_vOffset has to be set before base.Initialize, because the base class lays the banners
		// out with it.
		float banner_width = banner.GetComponent<UITexture>().width;
		m_vOffset = new Vector3(banner_width, 0, 0);
		
		base.Initialize();
		InitBanner();
		
		// Starts in the pause phase, so the first automatic slide begins after breakTime seconds.
		isBreak = true;
		TimeValue = 0.0f;
	}

	void InitBanner()
	{
		// Returns without building anything while the character singleton, the popup manager or
		// its JSON is not ready yet.
		if (null == Singleton<sdUICharacter>.Instance || null == UIPopupWWWSingleton<UIPopupWWWManager>.Instance ||
		    !UIPopupWWWSingleton<UIPopupWWWManager>.Instance.IsThereJson())
		{
			return;
		}

		WWWPopup_Json Popup_Json = UIPopupWWWSingleton<UIPopupWWWManager>.Instance.Get_PopupJson();
		if (Popup_Json == null || null == banner)
		{
			gameObject.SetActive(false);
			return;
		}
		
		// Example: a width of 600 and a MoveTime of 1 give 600 units per second.
		m_vOffsetSpeed = new Vector3(m_vOffset.x / MoveTime, 0.0f, 0.0f);
		
		CreateBanner(Popup_Json);
		CreateRadioBtn();
	}
	
	void CreateBanner(WWWPopup_Json Popup_Json)
	{
		// Works on a filtered copy, so the popup manager's own list is left unchanged.
		WWWPopup_Json Local_Json = GetTownBannerJson(Popup_Json);

		if( Local_Json.list == null )
		{
			Debug.LogWarning("Town banner json is null");
			return;
		}
		
		int cnt = Local_Json.list.Count;
		
		WWWPopup P = null;
		Texture2D tmp_Texture = null;
		GameObject tmp_banner = null;
		UITexture tmp_tex = null;
		
		Debug.Log("Initialize_Pakage total = " + Local_Json.list.Count);
		m_trsList.Clear();
		
		// i counts over the filtered list, including skipped entries. Only index 0 reuses the
		// template object; each later kept entry is cloned under the template's parent.
		for (int i = 0; i != cnt; ++i)
		{
			P = Local_Json.list[i];
			if(P == null || !P.show) continue;

			tmp_Texture = UIPopupWWWSingleton<UIPopupWWWManager>.Instance.GetTexture(P.bgtexturename);
			
			if (null == tmp_Texture)
			{
				Debug.LogWarning(string.Format("townScroll pakage - bgtexturename is wrong({0})", P.bgtexturename));
				continue;
			}
			else
				Debug.Log("townScroll pakage : " + P.bgtexturename);

			if( i != 0 )
			{
				tmp_banner = Instantiate(banner) as GameObject;	
				tmp_banner.transform.parent = banner.transform.parent;
				tmp_banner.transform.localScale = banner.transform.localScale;
				tmp_banner.transform.localPosition = Vector3.zero;
			}
			else
			{
				tmp_banner = banner;
			}

			// Each banner is named after its list index.
			tmp_banner.name = i.ToString();
			tmp_tex = tmp_banner.GetComponent<UITexture>();
			string Type = P.PanelType.ToString();
			UIPopupWWWSingleton<UIPopupWWWManager>.Instance.SetTexture2DToUITexture(tmp_tex, tmp_Texture, false);
			
			// Banners start hidden; the base class decides which ones to show.
			tmp_banner.SetActive (false);
			tmp_banner.GetComponent<sdTown_pakege>().panelType = (BannerType)P.PanelType;
				
			m_trsList.Add(tmp_banner.transform);
		}
	}

	void CreateRadioBtn()
	{
		if(null == radioSprite)
		{
			return;
		}

		int cnt = m_trsList.Count;
			
		radioSprite.gameObject.SetActive(false);	//기본 Sprite는 숨김.
		
		// No indicators are shown for one banner or none, and the template sprite stays hidden.
		if(cnt <= 1)	//배너가 한장.
			return;

		Vector3 pos = Vector3.one;
		pos = radioSprite.transform.localPosition;
		GameObject go;
		Vector3 _pos;
		float width = radioSprite.GetComponent<UISprite>().width + 10.0f;
		
		// Centres the indicators on the template's x position, with index 0 on the right. Example:
		// 3 banners and a sprite width of 20 give a step of 30, num = 1, and x positions of +30, 0
		// and -30.
		float num = ((float)cnt - 1.0f) / 2.0f;
		_pos = new Vector3(pos.x + (num * width), pos.y, pos.z);
		
		for(int i = 0 ; i < cnt ; i++ )
		{
			if( i != 0 )
			{
				go = Instantiate(radioSprite.gameObject) as GameObject;
				go.transform.parent = radioSprite.transform.parent;
				go.transform.localScale = Vector3.one;
			}else
			{
				go = radioSprite.gameObject;
			}
				
			go.transform.localPosition = new Vector3(_pos.x - (i * width), _pos.y, _pos.z);
			go.SetActive(true);	
				
			radioBtnList.Add(go.GetComponent<UISprite>());
		}

		Update_RadioBtn(m_iCurIdx);
	}
	
	WWWPopup_Json GetTownBannerJson(WWWPopup_Json Popup_Json)
	{
		WWWPopup_Json tmp = new WWWPopup_Json();
		tmp.list = new List<WWWPopup>();
		for(int i=0; i < Popup_Json.list.Count; i++)
		{
			// Only entries whose showPeriod equals 20 go into the town banner list.
			if(Popup_Json.list[i].showPeriod == 20)
				tmp.list.Add (Popup_Json.list[i]);
		}
		return tmp;
	}

	void Update_RadioBtn(int iIdx)
	{
		for(int i=0; i < radioBtnList.Count; i++)
		{
			radioBtnList[i].spriteName = "Gbtn_Radio01";
		}

		// Every indicator gets the unselected sprite, and the selected one is set only when iIdx
		// is in range.
		if(radioBtnList != null && radioBtnList.Count > iIdx)
		{
			radioBtnList[iIdx].spriteName = "Gbtn_Radio02";		
		}
	}

	public override void Arrange() 
	{
		base.Arrange();
		// Re-marks the indicator after each base layout pass, so it follows the current index.
		Update_RadioBtn(m_iCurIdx);
	}

	void AutoMoveBanner()
	{
		// A single banner or none never auto-scrolls.
		if(m_trsList == null || m_trsList.Count <= 1) return;
		// The timer uses scaled time, so the cycle stops when the time scale is zero.
		TimeValue += Time.deltaTime;
		
		//이동해야 하는 상황이면
		if(isMove)
		{
			//배너를 이동시키고
			m_trsList[m_iCurIdx].transform.localPosition += (m_vOffsetSpeed * Time.deltaTime);
			// Lets the base class reposition the neighbouring banners around the one that moved.
			Drag();
			
			//MoveTime 만큼 시간이 지나면 배너를 다음으로 넘기고 이동을 멈추고 break를 시작한다.
			if(TimeValue > MoveTime) 
			{
				// Hands the change to the base class once the slide time is over, then starts the
				// pause.
				onChangePre();
				isBreak = true;
				isMove = false;
				TimeValue = 0f;
			}
		}else
		{
			//이동하지 않는 상황인데 멈추라고 했다면
			if(isBreak)
			{	
				//breakTime 이후 다시 이동한다.
				if(TimeValue > breakTime)
				{
					// If a drag has cleared both flags, neither branch runs until a setter raises
					// one of them again.
					isMove = true;
					isBreak = false;
					TimeValue = 0f;
				}
			}
		}
	}
}
