/*
 * Shows one gacha banner, soldier or avatar, filled from the SGatchaInfo that the mall manager
 * returns for m_index. Init stores the type and index, loads the data through UpdateBannerInfo and
 * sets isInit. After that, Update redraws the free-pick label every frame and polls for the banner
 * texture until it has been applied once. Starter entries swap the pick buttons for a starter
 * button and skip free-pick tracking. The buy handlers copy the cost type and index into static
 * fields of MagicTowerPanel and AvatarGachaPanel before the mall manager starts the pick flow.
 */
using UnityEngine;
using System;
using static HeaderProto;

public class BannerCell : MonoBehaviour {
	public	UITexture 	TEX_Banner;
	public	UISprite[] 	costIcon;		// type=pet일때
	public	UISprite 	SPR_Badge1;
	public 	UILabel 	LB_Badge1;
	public	UISprite 	SPR_Badge2;
	public 	UILabel 	LB_Badge2;

	public	UISprite 	SPR_PickTen;
	public 	UILabel 	LB_PickTenPrice;
	public	UISprite	SPR_PickOne;
	public	UILabel		LB_PickOnePrice;
	public	UILabel		LB_FreeTime;
	public	UILabel[]	costLabel;
	public	UILabel		coolTimeLabel;

	/// <summary>
	/// Decides which mall manager lookups are used, the soldier or the avatar ones, for both the
	/// banner data and the banner texture.
	/// </summary>
	public enum			BannerType			{ Soldier = 0, Avatar = 1 }
	/// <summary>
	/// Filled by casting the integer info.m_CostType, so a number not listed here still casts and
	/// falls to the default branch in UpdateBannerInfo.
	/// </summary>
	public enum			CostType			{ Diamond = 1, Gold = 2, MedalHero = 3, MedalDemon = 4, GuildPoint = 5, Avatar = 6 }
	
	public 	int			m_index;
	
	// Touch 체크.
	private	Transform 			targetTransfom;
	private bool				isDrag;

	private	string				linkURL;
	private	DateTime 			freeDateTime = DateTime.Now;
	private	ulong				freeTime;
	private	int					freeCount;
	private	int					freeLimit;
	private	int					saleStatus;
	private int					onePrice;
	
	// 중복 호출 방지.
	private bool bStarter;
	/// <summary>
	/// Becomes true once the banner texture has been applied, which stops SetTexture from looking
	/// it up again on later frames.
	/// </summary>
	private bool bBannder;
	/// <summary>
	/// Gates Update, so nothing is refreshed until Init has loaded real data for m_index.
	/// </summary>
	public 	bool isInit;
	
	public	BannerType			m_type;
	public	CostType			m_costType = CostType.Gold;
	
	public	GameObject			BTN_PickOne;
	public	GameObject			BTN_PickTen;
	public	GameObject			BTN_Starter;
	public	SGatchaInfo			m_info;
	

	// Use this for initialization
	void Start()
	{
		// The parent is the container whose BannerCell children and UIPanel clip region OnPress
		// reads.
		targetTransfom = transform.parent;
		// Cleared so no placeholder text shows before Init fills the labels.
		coolTimeLabel.text = string.Empty;
		LB_PickOnePrice.text = string.Empty;
	}

	void Update()
	{
		if (isInit) {
			RefreshFreeTime ();
			SetTexture ();
		}
	}

	void RefreshFreeTime()
	{
		// Starter entries never get their free-pick fields set, because UpdateBannerInfo returns
		// before that step.
		if(bStarter)	return;
		// Re-evaluated every frame from the cached fields, so any change in IsPickFree's answer
		// shows up without another UpdateBannerInfo call.
		bool isFree = Singleton<sdMallManager>.Instance.IsPickFree (onePrice, freeTime, freeDateTime, freeCount, freeLimit);
		
		if (isFree) {
			LB_PickOnePrice.text = EyeLocale.GetLocalText("5502");
		}
		else {
			LB_PickOnePrice.text = onePrice.ToString();
		}

		bool isNoLimitCount = Singleton<sdMallManager>.Instance.IsPickNoLimitCount (freeLimit);
		bool isOverCount = Singleton<sdMallManager>.Instance.IsPickOverCount (freeCount, freeLimit);
		
		Singleton<sdMallManager>.Instance.SetFreeTextToLabel(isFree, isNoLimitCount, isOverCount, freeCount, freeLimit, freeDateTime, LB_FreeTime);
	}

	/// <summary>
	/// The lookup follows the m_type field rather than the argument, so m_type must be set first,
	/// as Init does.
	/// </summary>
	public	SGatchaInfo GetGachaInfoByType(BannerType type)
	{
		SGatchaInfo info = null;
		// 정보 설정.
		if (m_type == BannerType.Soldier) {
			info = Singleton<sdMallManager>.Instance.GetGachaSoldier(m_index);
		} else {
			info = Singleton<sdMallManager>.Instance.GetGachaAvatar(m_index);
		}

		return	info;
	}
	
	public	void Init (BannerType type, int index) {
		m_type = type;
		m_index = index;
		
		// Must run before RefreshFreeTime, which reads only the fields this call caches.
		UpdateBannerInfo (index);

		RefreshFreeTime();

		// isInit stays true after the first call, so later Init calls only reload data for the new
		// type and index.
		if (!isInit) {		// 한번만 호출.
			isInit = true;
		}
   	}

	/// <summary>
	/// Reloads the data for index and copies the link and badge strings. For a starter entry it
	/// then switches buttons and stops; otherwise it caches the free-pick values, prices and cost
	/// icon.
	/// </summary>
	public void UpdateBannerInfo(int index) {
		m_index = index;

		SGatchaInfo info = GetGachaInfoByType(m_type);
		this.m_info = info;
		
		linkURL = EyeGlobal.Get_string_from_byte (info.m_LinkURL);
		
		// 배지 설정.
		SPR_Badge1.spriteName = EyeGlobal.Get_string_from_byte (info.m_Badge1);
		LB_Badge1.text = EyeGlobal.Get_string_from_byte (info.m_BadgeText1);
		SPR_Badge2.spriteName = EyeGlobal.Get_string_from_byte (info.m_Badge2);
		LB_Badge2.text = EyeGlobal.Get_string_from_byte (info.m_BadgeText2);

		
		// Starter is decided before the free-pick fields are read, so a starter entry keeps
		// whatever free-pick values it held before.
		bStarter = MagicTowerPanel.IsStarter (info.m_SubType);
		SetActiveStarterButtons();
		
		if(bStarter) {	return;		}
		
		// 무료시간 타이머를 위한 설정.
		freeTime = info.m_FreeTime;
		// The server free time is converted with EyeGlobal.GetClientTime, and IsPickFree receives
		// that converted value.
		freeDateTime = EyeGlobal.GetClientTime (freeTime);
		
		freeCount = info.m_DayFreeCount;	// 오늘 무료 뽑은 횟수.
		freeLimit = info.m_DayFreeLimit;	// 하루 무료 뽑기 제한 횟수.
		saleStatus = info.m_SaleStatus;
		// 소몰이 병사일때.
		if (LB_PickTenPrice)
			LB_PickTenPrice.text = info.m_Price10.ToString();

		onePrice = info.m_Price;
		// Same check as RefreshFreeTime, so the label is already correct before the first Update.
		bool isFree = Singleton<sdMallManager>.Instance.IsPickFree (onePrice, freeTime, freeDateTime, freeCount, freeLimit);
		if (isFree) {
			LB_PickOnePrice.text = EyeLocale.GetLocalText("5502");
		}
		else {
			LB_PickOnePrice.text = onePrice.ToString();
		}
		
		
		m_costType = (CostType)info.m_CostType;
		// Only Diamond and Gold change the cost icons; every other cost type leaves the sprites as
		// they were.
		switch (m_costType) {
		case CostType.Diamond:
			SetCoinSprite("icon_xz");
			break;
		case CostType.Gold:
			SetCoinSprite("icon_jinb");
			break;
		case CostType.MedalHero:
		case CostType.MedalDemon:
		case CostType.GuildPoint:
		case CostType.Avatar:
		default:
			break;
		}
		
		// costLabel holds the single-pick price first and the ten-pick price second.
		if(costLabel.Length > 0){
			costLabel[0].text = info.m_Price.ToString();
			costLabel[1].text = info.m_Price10.ToString();
		}
	}
	
	void SetTexture()
	{
		// Waits for the mall manager's download flag. If the banner entry is not done yet, the
		// check repeats next frame until it succeeds once.
		if (sdMallManager.bAllDoneOfDownloadingTexture && !bBannder) {
			sdMallManager.gachaBanner	gBanner = null;
			
			if(m_type == BannerType.Soldier)	gBanner = Singleton<sdMallManager>.Instance.GetGachaSoldierBanner (m_index);
			else								gBanner = Singleton<sdMallManager>.Instance.GetGachaAvatarBanner (m_index);
			
			if (gBanner.done) {
				UIPopupWWWSingleton<UIPopupWWWManager>.Instance.SetTexture2DToUITexture (TEX_Banner, gBanner.texture);
				
				bBannder = true;
			}
		}
	}
	
	/// <summary>
	/// Puts the same sprite on both pick buttons and on every costIcon entry.
	/// </summary>
	public void SetCoinSprite(string spriteName)
	{
		SPR_PickTen.spriteName = spriteName;
		SPR_PickOne.spriteName = spriteName;
		
		if( costIcon.Length > 0 ){
			for(int json_i = 0 ; json_i < costIcon.Length; json_i++){
				costIcon[json_i].spriteName = spriteName;
			}
		}
	}
	
	void SetActiveStarterButtons()
	{
		// Avatar banners leave the button states as they are.
		if (m_type == BannerType.Avatar)	return;
		
		if (bStarter) {
			BTN_PickOne.SetActive(false);
			BTN_PickTen.SetActive(false);
			BTN_Starter.SetActive(true);
		}
		else {
			BTN_PickOne.SetActive(true);
			BTN_PickTen.SetActive(true);
			BTN_Starter.SetActive(false);
		}
	}
	
	/// <summary>
	/// Destroys the action object of the magic tower panel held by the mall manager, but only while
	/// that panel is active, before a new pick starts.
	/// </summary>
	void DestroyOldGachaUI () {
		GameObject gacha_ob = Singleton<sdMallManager>.Instance.m_magicTowerPanel;
		if(gacha_ob != null && gacha_ob.activeSelf){
			MagicTowerPanel magic_panel = gacha_ob.GetComponent<MagicTowerPanel>();
			if(magic_panel != null){
				GameObject.Destroy(magic_panel.m_GachaActionObj);
			}
		}
	}

	/// <summary>
	/// For a soldier, this removes the first child of the avatar camera and resets the pet panel to
	/// this index with pet 0. For an avatar, the reset is delayed by 0.5 seconds.
	/// </summary>
	public void Finish () {
		switch(m_type){
		case BannerType.Soldier :
			sdGameLevel _game = sdGameLevel.instance;

			if(_game == null || _game.avatarCamera == null)		return;

			if(_game.avatarCamera.transform.childCount > 0){
				Transform pet = _game.avatarCamera.transform.GetChild(0);
				if(pet != null){
					pet.parent = null;
					GameObject.Destroy(pet.gameObject);
				}
			}

			MagicTowerPanel _panel = UIMgr.Get<MagicTowerPanel>(eUI.GACHA_PET);
			if(_panel != null){
				_panel.SetSelectedServerIndex(m_index);
				_panel.selectedPetIndex = 0;
				_panel.SetPetArrowCondition();
			}
		break;

		case BannerType.Avatar :
			Invoke("FinishAvatarBanner", 0.5f);
		break;
		}
	}

	public void FinishAvatarBanner(){
		// Cancels any other pending FinishAvatarBanner invocations queued by repeated Finish
		// calls, so they don't run again later.
		CancelInvoke("FinishAvatarBanner");

		GameObject gachaWnd_ob = Singleton<sdUICharacter>.Instance.GetAvatarGachaWnd();
		if(gachaWnd_ob != null && gachaWnd_ob.activeSelf){
			AvatarGachaPanel avatarPanel = gachaWnd_ob.GetComponent<AvatarGachaPanel>();
			avatarPanel.SetSelectedServerIndex(m_index);
			avatarPanel.ResetAvatar();
			// The banner data is reloaded only when the avatar gacha window exists and is active.
			UpdateBannerInfo(m_index);
		}
	}

	public void BuyOne()
	{
		MagicTowerPanel.buyCostType = m_costType;		// 재화에 따라 첫화면에서 다른 사운드 출력할 수 있도록...
		MagicTowerPanel.SelectedServerIndex = m_index;	//
		AvatarGachaPanel.buyCostType = m_costType;
		EyeGlobal.gachaResultCount = 0;					// 뽑기에 성공했을때만 1 이상으로 설정, 인터넷 끊겼을때도 9가 될 수 있음.
		DestroyOldGachaUI();
		Singleton<sdMallManager>.Instance.ClickSoldierPick_One_FirstView ();
	}

	public void BuyTen()
	{
		// Logs both the cached cost type and the one in m_info.
		Debug.Log("[BuyTen] :" + m_costType + " / " + m_index + " - " + (CostType)m_info.m_CostType);
		MagicTowerPanel.buyCostType = m_costType;		// 재화에 따라 첫화면에서 다른 사운드 출력할 수 있도록...
		MagicTowerPanel.SelectedServerIndex = m_index;	//
		AvatarGachaPanel.buyCostType = m_costType;
		DestroyOldGachaUI();
		Singleton<sdMallManager>.Instance.ClickSoldierPick_Ten_FirstView ();
	}

	public void OnClickStarter()
	{
		MagicTowerPanel.SelectedServerIndex = m_index;
		BannerCell.RequestGatchSoldier (1);
	}
	
	/// <summary>
	/// Sends the buy request for the static SelectedServerIndex, so callers set it first, as
	/// OnClickStarter does. A count of 1 sets the one-pick flag on both panels; any other count
	/// clears it.
	/// </summary>
	public static void RequestGatchSoldier(byte count) {
		MagicTowerPanel.m_bOnePickUp = count == 1 ? true : false;
		AvatarGachaPanel.m_bOnePickUp = MagicTowerPanel.m_bOnePickUp;
		sdMallMsg.Send_CS_SHOP_GATCHA_BUY_REQ (MagicTowerPanel.SelectedServerIndex, count);
	}
	
	// Monobehaviour Method.s
	void OnDrag(Vector2 delta)
	{
		// Only raises the flag that OnPress checks when the press is released.
		isDrag = true;
	}
	
	void OnPress (bool isPressed) {
		if (!isPressed && isDrag) {
			//Depth 기준으로 가장 가까운 이미지 찾기.
			BannerCell resizeObject = null;
			float sizeWeightNeeded = 0;
			
			BannerCell[] banners = targetTransfom.GetComponentsInChildren<BannerCell>();
			Vector4 clipRange = targetTransfom.GetComponent<UIPanel>().baseClipRegion;
			
			foreach (BannerCell banner in banners) {
				float pos = banner.transform.localPosition.y;
				float weight = Mathf.Abs (pos - clipRange.y);
				
				if (resizeObject == null) {
					sizeWeightNeeded = weight;
					resizeObject = banner;
				}
				else {
					if (weight < sizeWeightNeeded) {
						sizeWeightNeeded = weight;
						resizeObject = banner;
					}
				}
			}
			
			isDrag = false;
		}
	}
	
	/// <summary>
	/// Opens a web view on linkURL, which UpdateBannerInfo fills from the banner data.
	/// </summary>
	void OnClick()
	{
		print (string.Format ("index:{0}, linkURL:{1}", m_index, linkURL));
		
		EyeSDK.ShowWebView ("TITLE", linkURL);
	}
}
