/*
 * One click handler shared by many pet, gacha and growth buttons, choosing its action from the
 * name of the GameObject it sits on. Most branches find a panel component under the NGUI root or
 * through a singleton and call one method on it. DoCloseClick repeats the close branches as a
 * static call and first clears the UI shader direction flag. ShowPetTip decides between a gather
 * prompt, a template tip panel and the growth panel, depending on the card's state.
 */
using UnityEngine;

public class sdUIPetBtnClick : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
		
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick() 
	{
		// Matching is by exact object name, so renaming a button in a scene or prefab silently
		// turns its action off.
		if(gameObject.name == "btnPetWar")
		{
			Singleton<sdUIPetControl>.Instance.ActivePetWarPnl();
		}
		else if(gameObject.name == "btnPet_Skip")
		{
			// Finds the window by name across the whole scene.
			GameObject wnd = GameObject.Find("$PetGachaActionWnd");
			PetGachaActionPanel petAPanel = wnd.GetComponent<PetGachaActionPanel>();
			petAPanel.SkipEvent();
		}
		else if(gameObject.name == "btnPet_GachaSkip")
		{
			GameObject magicTowerPanel = Singleton<sdMallManager>.Instance.m_magicTowerPanel;
			if(magicTowerPanel != null)
			{
				MagicTowerPanel towerPanel = magicTowerPanel.GetComponent<MagicTowerPanel>();
				
				// Resets the result count, leaves single-card mode and moves UIShaderDirPos. It
				// then builds, finishes and deals the result cards in that order and hides buttons
				// 1 and 2.
				EyeGlobal.gachaResultCount = 0;
				towerPanel.isOneCardMode = false;
				
				
				sdGameLevel.instance.UIShaderDirPos = new Vector3(0.0f,-10.0f,-100.0f);	
				towerPanel.Init_ResultCards();
				towerPanel.CardShowOver();
				towerPanel.DealingCard();	
				towerPanel.m_Buttons[1].SetActive(false);
				towerPanel.m_Buttons[2].SetActive(false);
			}
		}
		else if(gameObject.name == "btnPet_GachaNext")
		{
			GameObject magicTowerPanel = Singleton<sdMallManager>.Instance.m_magicTowerPanel;
			if(magicTowerPanel != null)
			{
				MagicTowerPanel towerPanel = magicTowerPanel.GetComponent<MagicTowerPanel>();
				
				// Turns off entry 18 of GachaEffect and clears the skip flag before the next item
				// is shown.
				sdGameLevel.instance.GachaEffect[18].SetActive(false);
				towerPanel.m_GachaActionPanel.m_isActionSkip = false;
				towerPanel.NextShowItem();
			}
		}
		else if(gameObject.name == "btnPet_Shop")
		{
			// 获得商城列表
			sdMallMsg.Send_CS_SHOP_GATCHA_LIST_REQ();
			// Opens the panel right away without waiting for the list reply.
			Singleton<sdMallManager>.Instance.ActiveMagicTowerPanel(null);
		}
		else if(gameObject.name.Substring(0, 7) == "PetCard")
		{
			sdUIPetCard card = gameObject.GetComponent<sdUIPetCard>();
			if(card)
			{
				ShowPetTip(card);
			}
		}
		else if(gameObject.name == "btnPetClick")
		{
			// This button sits on a child of the card, so the card component is read from the
			// parent.
			sdUIPetCard card = gameObject.transform.parent.gameObject.GetComponent<sdUIPetCard>();
			if(card)
			{
				ShowPetTip(card);
			}
		}
		else if(gameObject.name == "PetWarPnl(Clone)")
		{
			GameObject uiRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(uiRoot)
			{
				sdUIPetWarPnl warPnl = uiRoot.GetComponentInChildren<sdUIPetWarPnl>();
				if(warPnl)
				{
					warPnl.OnResetCardSelected();
				}
			}
		}
		else if(gameObject.name == "RbGrowQh")
		{
			GameObject uiRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(uiRoot)
			{
				sdUIPetGrowPnl growPnl = uiRoot.GetComponentInChildren<sdUIPetGrowPnl>();
				if(growPnl)
				{
					// The four growth radio buttons map to PropUIShow pages 0 to 3; btnPet_Sort
					// also uses page 0.
					growPnl.PropUIShow(0);
				}
			}
		}
		else if(gameObject.name == "RbGrowSj")
		{
			GameObject uiRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(uiRoot)
			{
				sdUIPetGrowPnl growPnl = uiRoot.GetComponentInChildren<sdUIPetGrowPnl>();
				if(growPnl)
				{
					growPnl.PropUIShow(1);
				}
			}
		}
		else if(gameObject.name == "RbGrowJn")
		{
			GameObject uiRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(uiRoot)
			{
				sdUIPetGrowPnl growPnl = uiRoot.GetComponentInChildren<sdUIPetGrowPnl>();
				if(growPnl)
				{
					growPnl.PropUIShow(2);
				}
			}
		}
		else if(gameObject.name == "RbGrowList")
		{
			GameObject uiRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(uiRoot)
			{
				sdUIPetGrowPnl growPnl = uiRoot.GetComponentInChildren<sdUIPetGrowPnl>();
				if(growPnl)
				{
					growPnl.PropUIShow(3);
				}
			}
		}
		else if(gameObject.name == "btnPetUpClose")
		{
			GameObject uiRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(uiRoot)
			{
				sdUIPetGrowPnl growPnl = uiRoot.GetComponentInChildren<sdUIPetGrowPnl>();
				if(growPnl)
				{
					growPnl.CloseStrongSuccessPnl();
				}
			}
		}
		else if(gameObject.name == "btnPetBrClose")
		{
			GameObject uiRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(uiRoot)
			{
				sdUIPetGrowPnl growPnl = uiRoot.GetComponentInChildren<sdUIPetGrowPnl>();
				if(growPnl)
				{
					growPnl.CloseTupoSuccessPnl();
				}
			}
		}
		else if(gameObject.name == "petBigTipClose")
		{
			if(sdUIPetControl.m_UIPetBigTipPnl != null)
			{
				WndAni.HideWndAniImm(sdUIPetControl.m_UIPetBigTipPnl, false);
				
				// Unlike DoCloseClick, this branch shows the window that opened the tip again,
				// unless the level-prepare path is active.
				if(!Singleton<sdUIPetControl>.Instance.IsReturnLevelPrepare())
				{
					sdUIPetBigTipPnl tipPnl = sdUIPetControl.m_UIPetBigTipPnl.GetComponent<sdUIPetBigTipPnl>();
					if(tipPnl != null && tipPnl.m_preWnd != null)
					{
						tipPnl.m_preWnd.SetActive(true);
					}
				}
			}
		}
		else if(gameObject.name == "petChatLinkPnlClose")
		{
			if(sdUIPetControl.m_UIPetChatLinkPnl != null)
			{
				WndAni.HideWndAniImm(sdUIPetControl.m_UIPetChatLinkPnl, false);
			}
		}
		else if(gameObject.name == "btnPet_Sort") 
		{
			GameObject uiRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(uiRoot)
			{
				sdUIPetGrowPnl growPnl = uiRoot.GetComponentInChildren<sdUIPetGrowPnl>();
				if(growPnl)
				{
					growPnl.PropUIShow(0);
				}
			}
		}
	}
	
	/// <summary>
	/// Clears isChangeUIShaderDir for every name, including names that match no branch.
	/// </summary>
	public static void DoCloseClick(string strName)
	{
		sdGameLevel.instance.isChangeUIShaderDir = false;
		if(strName == "btnPetUpClose")
		{
			GameObject uiRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(uiRoot)
			{
				sdUIPetGrowPnl growPnl = uiRoot.GetComponentInChildren<sdUIPetGrowPnl>();
				if(growPnl)
				{
					growPnl.CloseStrongSuccessPnl();
				}
			}
		}
		else if(strName == "btnPetBrClose")
		{
			GameObject uiRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(uiRoot)
			{
				sdUIPetGrowPnl growPnl = uiRoot.GetComponentInChildren<sdUIPetGrowPnl>();
				if(growPnl)
				{
					growPnl.CloseTupoSuccessPnl();
				}
			}
		}
		else if(strName == "petBigTipClose")
		{
			if(sdUIPetControl.m_UIPetBigTipPnl != null)
			{
				WndAni.HideWndAniImm(sdUIPetControl.m_UIPetBigTipPnl, false);
			}
		}
		else if(strName == "petChatLinkPnlClose")
		{
			if(sdUIPetControl.m_UIPetChatLinkPnl != null)
			{
				WndAni.HideWndAniImm(sdUIPetControl.m_UIPetChatLinkPnl, false);
			}
		}
	}
	
	public void OnClickPetGatherOk()
	{
		
	}
	
	public void ShowPetTip(sdUIPetCard card)
	{
		// A card with ulong.MaxValue as its ID has no database entry and is handled by paper count
		// and template. If the current count has reached a maximum above 0 (for example, 30 of
		// 30), it shows the gather prompt; with a maximum of 0 it always opens the tip panel.
		// Cards with an ID open the growth panel on page 3.
		if(card.m_uuDBID == ulong.MaxValue)
		{
			if(card.m_iCurPaperNum >= card.m_iMaxPaperNum && card.m_iMaxPaperNum > 0)
			{
				sdPetProperty petProperty = sdConfDataMgr.Instance().GetPetTemplate(card.m_iTemplateID);
				if(petProperty != null)
				{
					// The localized format receives the maximum paper count and the template's
					// name.
					string strMessage = string.Format(EyeLocale.GetLocalText("6182"), card.m_iMaxPaperNum, petProperty.Name);
					Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(strMessage, OnClickPetGatherOk, null, 0, -710);
				}
				else
				{
					Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5543"), null, false);
				}
			}
			else
			{
				Singleton<sdUIPetControl>.Instance.ActivePetBigTipPnl(null, card.m_iTemplateID, 0, 1, 0, false, 0f);
			}
		}
		else
		{
			Singleton<sdUIPetControl>.Instance.ActivePetGrowPnl(card.m_uuDBID, 3);
		}
	}
	
	public static void RefreshPetGrowPnl()
	{
	}
}
