/*
 * Screen for choosing between the pet and avatar gacha shops. Show asks the server for a fresh
 * gacha list, sets the top bar, hides the game level's sequence objects and draws the shop images
 * the mall manager already holds. Hide restores the top bar, the finger object and the town UI.
 * The select handlers pass control to sdUICharacter.
 */
using UnityEngine;

public class LotterySelectPanel : CBaseUI {

	[SerializeField]
	private TweenPosition[] tweenPosition;

	[SerializeField]
	private UITexture soldierShopUITexture;

	[SerializeField]
	private UITexture avatarShopUITexture;

	public override eUI Get_ui_type () {
		return eUI.SELECT_GACHA;
	}

	public override void Show () {
		RefreshGachaList ();

		base.Show();

		sdTownTopUI.ThisComponent().SetInfo(true, string.Format(EyeLocale.GetLocalText("35")));

		for(int json_i = 0 ; json_i < sdGameLevel.instance.m_seqObj.Length; json_i++){
			sdGameLevel.instance.m_seqObj[json_i].SetActive(false);
		}

		// Each shop texture is applied only if the mall manager already holds one; otherwise the
		// UITexture keeps what it had.
		if (Singleton<sdMallManager>.Instance.m_gachaSoldierURLImg) {
			UIPopupWWWSingleton<UIPopupWWWManager>.Instance.SetTexture2DToUITexture (soldierShopUITexture, Singleton<sdMallManager>.Instance.m_gachaSoldierURLImg);
		}

		if (Singleton<sdMallManager>.Instance.m_gachaAvatarURLImg) {
			UIPopupWWWSingleton<UIPopupWWWManager>.Instance.SetTexture2DToUITexture (avatarShopUITexture, Singleton<sdMallManager>.Instance.m_gachaAvatarURLImg);
		}
	}

	public override void Hide () {
		base.Hide();

		sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
		// The finger object is reactivated only when it exists and is currently inactive in the
		// hierarchy.
		if(Singleton<sdGlobalDatabase>.Instance.mFingerObject != null){
			if(Singleton<sdGlobalDatabase>.Instance.mFingerObject.activeInHierarchy == false){
				Singleton<sdGlobalDatabase>.Instance.mFingerObject.SetActive(true);
			}
		}
		sdTownTopUI.ThisComponent().Show();
		GameObject town_ui_ob = Singleton<sdUICharacter>.Instance.GetTownUI();
		town_ui_ob.SetActive(true);
	}

	public override bool Back () {		
		// Back goes through sdUICharacter.RemoveProvideWnd instead of hiding this panel itself.
		Singleton<sdUICharacter>.Instance.RemoveProvideWnd();
		return true;
	}

	public void OnSelectLottery_Pet()
	{
		Singleton<sdUICharacter>.Instance.ShowPetShop();
	}

	public void OnSelectLottery_Avatar()
	{
		Singleton<sdUICharacter>.Instance.ShowAvatarGachaActionWnd();
	}

	// 닫기.
	public void OnClose()
	{
		if (Singleton<sdGlobalDatabase>.Instance.mFingerObject != null) {
			if (Singleton<sdGlobalDatabase>.Instance.mFingerObject.activeInHierarchy == false) {
				Singleton<sdGlobalDatabase>.Instance.mFingerObject.SetActive (true);
			}
		}

		// Deactivating the object here does not call Hide, so the top bar and town UI are not
		// restored on this path.
		gameObject.SetActive(false);
	}

	void RefreshGachaList()
	{
		sdMallMsg.Send_CS_SHOP_GATCHA_LIST_REQ();
	}
}
