/*
 * Routes clicks from the spell and rune window buttons to the matching action, chosen only by the
 * clicked GameObject's name. Most branches find a window component under the NGUI root from
 * sdGlobalDatabase, or call the sdUISpellControl singleton. Equip, unequip and rune-up requests
 * pass checks on the selection, bag space, level cap and currency before a pet request or item
 * message is sent and the small loading UI is shown for 10 seconds. Static flags carry state
 * between clicks: btnStrong sets sdUISpellControl.m_bSpellPetEquipped, and TryToRuneUp reads it
 * together with m_bForPet to pick the request type.
 */
using UnityEngine;
using System;
using LitJson;

/// <summary>
/// One component is used per button, and OnClick compares the object's name against fixed strings,
/// so a button whose name matches no branch does nothing when clicked.
/// </summary>
public class sdUISpellBtnClick : MonoBehaviour 
{
	public sdUISpellBtnClick()
	{
	}

	 void Awake () 
	{
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Static, so other code can call it without a button instance; the description window is
	/// hidden with an animation only if it exists, but the spell window is refreshed with true in
	/// every case.
	/// </summary>
	public static void CloseSpellDesc()
	{
		if (sdUISpellControl.m_UISpellDescWnd != null)
		{
			WndAni.HideWndAni(sdUISpellControl.m_UISpellDescWnd, true, "w_black", 0.2f);
		}
		Singleton<sdUISpellControl>.Instance.RefreshSpellWnd(true);
	}
	
	void OnClick()
	{
		if (gameObject.name == "btnShowAll")
		{
			GameObject nguiRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if (nguiRoot)
			{
				sdUISpellWnd uISpellWnd = nguiRoot.GetComponentInChildren<sdUISpellWnd>();
				if(uISpellWnd != null)
				{
					// Hides the effect object and clears all equip selection before the bag is
					// opened with null and -1, so the bag starts with nothing picked from the
					// equipped slots.
					uISpellWnd.m_FuwenEffect.SetActive(false);
					uISpellWnd.SetAllEquipUnSelected();
					Singleton<sdUISpellControl>.Instance.ActiveSpellBagWnd(null,-1);
				}
			}
		}
		else if(gameObject.name == "btnEat")
		{
			// The select window opens before the effect is hidden; the root is read here without
			// the null check the other branches use.
			Singleton<sdUISpellControl>.Instance.ActiveSpellSelectWnd(null);

			sdUISpellWnd uISpellWnd = Singleton<sdGlobalDatabase>.Instance.NGUIRoot.GetComponentInChildren<sdUISpellWnd>();
			if(uISpellWnd != null)
			{
				uISpellWnd.m_FuwenEffect.SetActive(false);
			}
		}
		else if(gameObject.name == "btnSpellBagClose")
		{
			Singleton<sdUISpellControl>.Instance.CloseSpellBag();
		}
		else if(gameObject.name == "btnStrong")
		{
			GameObject nguiRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if (nguiRoot)
			{
				sdUISpellBagWnd spellBagWnd = nguiRoot.GetComponentInChildren<sdUISpellBagWnd>();
				if(spellBagWnd != null)
				{
					UInt64 itemID = spellBagWnd.m_uuSelectDBID;
					// In these checks UInt64.MaxValue marks an unset selection; with no selection
					// and no equipped item a message is shown, while no selection with an equipped
					// item does nothing.
					if (UInt64.MaxValue == itemID) 
					{
						if(spellBagWnd.m_EquipItem == null) 
						{
							Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5592"), MSGCOLOR.Yellow);
							return;
						}
					}
					else 
					{
						sdGameItem item = Singleton<sdGameItemMgr>.Instance.getItem(itemID);
						if (item != null)
						{
							sdItemProperty itemProperty = sdConfDataMgr.Instance().GetItemById(item.templateID);
							// Items whose template Character equals 20 are refused with a message
							// before the strengthen window opens; a missing item or template skips
							// this check.
							if (itemProperty != null && itemProperty.Character == 20) 
							{
								Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6716"), MSGCOLOR.Yellow);
								return;
							}
						}

						if (spellBagWnd.m_EquipItem == null)
						{
							// m_bSpellPetEquipped is true only in pet mode when the selected id
							// equals the instance the pet has equipped; TryToRuneUp later uses it
							// to choose the pet item-up request over the general item message.
							if (sdUISpellControl.m_bForPet)
							{
								sdUISpellControl.m_bSpellPetEquipped = false;
							}
							
							//强化背包
							Singleton<sdUISpellControl>.Instance.ActiveSpellUpWnd(null, itemID);
						}
						else if (spellBagWnd.m_EquipItem != null)
						{
							if (sdUISpellControl.m_bForPet && spellBagWnd.m_EquipItem.instanceID == itemID)
								sdUISpellControl.m_bSpellPetEquipped = true;
							else
								sdUISpellControl.m_bSpellPetEquipped = false;
							
							//强化装备
							Singleton<sdUISpellControl>.Instance.ActiveSpellUpWnd(null, itemID);
						}
					}
				}
			}
		}
		// change spell
		else if(gameObject.name == "btnEquip")
		{
			GameObject nguiRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if (nguiRoot)
			{
				sdUISpellBagWnd spellBagWnd = nguiRoot.GetComponentInChildren<sdUISpellBagWnd>();
				if(spellBagWnd != null)
				{
					bool bEquipItem = false;
					// Four cases follow from whether an equipped item exists and whether a bag
					// item is selected: neither, selection only (equip to empty slot), both
					// (unequip or replace), equipped only (message).
					if (spellBagWnd.m_EquipItem == null && spellBagWnd.m_uuSelectDBID == UInt64.MaxValue)
					{
						Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5594"), MSGCOLOR.Yellow);
						return;
					}
					else if (spellBagWnd.m_EquipItem == null && spellBagWnd.m_uuSelectDBID != UInt64.MaxValue)
					{
						//装备到空格
						
						if (sdUISpellControl.m_bForPet) //宠物界面装备符文
						{
							sdUIPetGrowPnl petpnl = UIMgr.Get<sdUIPetGrowPnl>(eUI.PET_GROW);
							if (null != petpnl)
							{
								// If the PET_GROW panel is not found nothing is sent, yet
								// bEquipItem is still set and the bag still closes below.
								sdPetMsg.Send_CS_PET_EQUIP_REQ(spellBagWnd.m_uuSelectDBID, petpnl.m_uuDBID, (int)ePetEquipReqOP.Equip);
							}
						}
						else
						{
							
							sdItemMsg.notifyEquipItem(spellBagWnd.m_uuSelectDBID, 1);
						}
						
						bEquipItem = true;
					}
					else if (spellBagWnd.m_EquipItem != null && spellBagWnd.m_uuSelectDBID != UInt64.MaxValue)
					{
						//检查背包是否满
						if (spellBagWnd.m_EquipItem.instanceID == spellBagWnd.m_uuSelectDBID)
						{
							if (Singleton<sdGameItemMgr>.Instance.GetBagItemCount() >= Singleton<sdGameItemMgr>.Instance.maxBagNum)
							{
								Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5595"), MSGCOLOR.Yellow);
								return;
							}
							else
							{
								if ( sdUISpellControl.m_bForPet ) //宠物界面卸下符文
								{
									sdUIPetGrowPnl petpnl = UIMgr.Get<sdUIPetGrowPnl>(eUI.PET_GROW);
									if (null != petpnl)
									{
										UInt64 uuDBID = petpnl.m_uuDBID;
										sdPetMsg.Send_CS_PET_EQUIP_REQ(spellBagWnd.m_uuSelectDBID, uuDBID, (int)ePetEquipReqOP.UnEquip);
									}
								}
								else
								{
									// The second argument is 0 to take the item off and 1 to put
									// it on, as in the equip branches.
									sdItemMsg.notifyEquipItem(spellBagWnd.m_uuSelectDBID, 0);
								}
							}
						}
						else
						{
							//装备到已有格子

							if (sdUISpellControl.m_bForPet)  //宠物界面装备符文
							{
								sdUIPetGrowPnl petpnl = UIMgr.Get<sdUIPetGrowPnl>(eUI.PET_GROW);
								if (null!=petpnl)
								{
									UInt64 uuDBID = petpnl.m_uuDBID;
									sdPetMsg.Send_CS_PET_EQUIP_REQ(spellBagWnd.m_uuSelectDBID, uuDBID, (int)ePetEquipReqOP.Equip);
								}
							}
							else
							{

								sdItemMsg.notifyEquipItem(spellBagWnd.m_uuSelectDBID, 1);
							}

							// Replacing an occupied slot counts as an equip, so the equip
							// animation plays for it too.
							bEquipItem = true;
						}
					}
					else
					{
						Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5593"), MSGCOLOR.Yellow);
						return;
					}
					
					// The bag closes after every path that did not return early; the animation
					// then uses the selected item's equipPos, looked up again by id.
					Singleton<sdUISpellControl>.Instance.CloseSpellBag();
					if (bEquipItem && spellBagWnd.m_uuSelectDBID != UInt64.MaxValue)
					{
						sdGameItem item = Singleton<sdGameItemMgr>.Instance.getItem(spellBagWnd.m_uuSelectDBID);
						if (item != null)
						{
							sdUISpellWnd uISpellWnd = nguiRoot.GetComponentInChildren<sdUISpellWnd>();
							if(uISpellWnd != null)
							{
								uISpellWnd.OnPlaySpellEquipAnm((int)item.equipPos);
							}
						}
					}

					// Also reached by the unequip path, so the loading UI appears whether or not
					// an animation played.
					sdUILoading.ActiveSmallLoadingUI(true , 10f);
				}
			}
		}
		else if(gameObject.name == "btnSpellSelectClose")
		{
			Singleton<sdUISpellControl>.Instance.CloseSpellSelect();
		}
		// color select
		else if(gameObject.name == "btnWhite")
		{
			GameObject nguiRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if (nguiRoot)
			{
				sdUISpellSelectWnd spellSelectWnd = nguiRoot.GetComponentInChildren<sdUISpellSelectWnd>();
				if(spellSelectWnd != null)
				{
					// Each colour and sale button only forwards to the select window's handler of
					// the same kind.
					spellSelectWnd.OnBtnWhiteClick();
				}
			}
		}
		else if(gameObject.name == "btnGreen")
		{
			GameObject nguiRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if (nguiRoot)
			{
				sdUISpellSelectWnd spellSelectWnd = nguiRoot.GetComponentInChildren<sdUISpellSelectWnd>();
				if(spellSelectWnd != null)
				{
					spellSelectWnd.OnBtnGreenClick();
				}
			}
		}
		else if(gameObject.name == "btnBlue")
		{
			GameObject nguiRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if (nguiRoot)
			{
				sdUISpellSelectWnd spellSelectWnd = nguiRoot.GetComponentInChildren<sdUISpellSelectWnd>();
				if(spellSelectWnd != null)
				{
					spellSelectWnd.OnBtnBlueClick();
				}
			}
		}
		else if(gameObject.name == "btnSale")
		{
			GameObject nguiRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if (nguiRoot)
			{
				sdUISpellSelectWnd spellSelectWnd = nguiRoot.GetComponentInChildren<sdUISpellSelectWnd>();
				if(spellSelectWnd != null)
				{
					spellSelectWnd.OnBtnSaleClick();
				}
			}
		}
		else if(gameObject.name == "btnSpellUpClose")
		{
			Singleton<sdUISpellControl>.Instance.CloseSpellUp();
		}
		// rune up
		else if(gameObject.name == "btnUp_vip")
		{
			// The VIP flag reaches only the general item message; the pet request path in
			// TryToRuneUp does not use it.
			TryToRuneUp(true);
		}
		else if(gameObject.name == "btnUp")
		{
			TryToRuneUp(false);
		}
		else if(gameObject.name == "btnDesc")
		{
			Singleton<sdUISpellControl>.Instance.InactiveSpellEffect();

			Singleton<sdUISpellControl>.Instance.ActiveSpellDescWnd(null);
		}
		else if(gameObject.name == "spellDescClose")
		{
			CloseSpellDesc();
		}
		else if (gameObject.name == "spellSapDropClose")
		{
			Singleton<sdUISpellControl>.Instance.CloseSpellSapDrop();
		}
	}

	private void TryToRuneUp(bool _isUsingVip)
	{
		if (Application.isEditor)
		{
			Debug.Log("TryToRuneUp auto = " + _isUsingVip);
		}
		
		// While this static flag is set, every rune-up click is refused; this method only ever
		// sets it to true.
		if (sdUISpellUpWnd.bIsSpellUp)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5598" ), MSGCOLOR.Red);
			return;
		}
		
		GameObject nguiRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
		if (nguiRoot)
		{
			sdUISpellUpWnd spellUpWnd = nguiRoot.GetComponentInChildren<sdUISpellUpWnd>();
			if(spellUpWnd != null)
			{
				ulong UUID = spellUpWnd.m_uuDBID;
				if(UInt64.MaxValue != UUID)
				{
					sdGameItem item = Singleton<sdGameItemMgr>.Instance.getItem(UUID);
					if(item == null)
					{
						Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5599" ), MSGCOLOR.Yellow);
						return;
					}
					
					//强化等级有限制
					int maxUpLevel = (int)Singleton<sdGlobalDatabase>.Instance.mainChar.Level / 2;
					if (item.upLevel >= maxUpLevel)
					{
						Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5794" ), MSGCOLOR.Yellow);
						return;
					}
					
					// Looks up the config row for the next level; a null row means the item has no
					// further level and a message is shown.
					sdHashtable runeTable =  sdConfDataMgr.Instance().GetRuneItemUp(item.templateID, item.upLevel + 1);
					if(runeTable == null)
					{
						Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5600" ), MSGCOLOR.Yellow);
						return;
					}
					
					UInt64 iRuneCoin = (UInt64)Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.NewCoin2;
					UInt64 iMoney = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.NonMoney;
					
					// Both costs are stored as values whose string form is parsed; the rune coin
					// cost is checked first, so when both are short only that message appears.
					UInt64 iNeedRuneCoin = UInt64.Parse(runeTable["UpRuneCost"].ToString());
					UInt64 iNeedMoney = UInt64.Parse(runeTable["UpMoney"].ToString());
					if(iNeedRuneCoin > iRuneCoin)
					{
						Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5601" ), MSGCOLOR.Red);
						return;
					}
					if(iNeedMoney > iMoney)
					{
						Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5602" ), MSGCOLOR.Red);
						return;
					}
					
					// request runeup
					if(sdUISpellControl.m_bForPet && sdUISpellControl.m_bSpellPetEquipped)
					{
						CliProto.CS_PET_ITEMUP_REQ reqMsg = new CliProto.CS_PET_ITEMUP_REQ();
						
						sdUIPetGrowPnl petpnl = UIMgr.Get<sdUIPetGrowPnl>(eUI.PET_GROW);
						// Without the PET_GROW panel m_PetUUID keeps its default value and the
						// request is still sent.
						if(null != petpnl)
						{
							UInt64 petuuid = petpnl.m_uuDBID;
							reqMsg.m_PetUUID = petuuid;
						}
						
						reqMsg.m_ItemUUID = spellUpWnd.m_uuDBID;
						EyeSDK.Log(string.Format("sdUISplellBtnClick PetUID:{0}, ItemUID:{1}", reqMsg.m_PetUUID, reqMsg.m_ItemUUID));
						
						SDNetGlobal.SendMessage(reqMsg);
						
						Singleton<sdUICharacter>.Instance.PlayAudio(
							@"$UI_sound_1/strengthen_equip.wav", 1.0f, 0);

					}
					else // 装备符文
					{
						// send message
						sdItemMsg.notifyItemUp(spellUpWnd.m_uuDBID.ToString(), null,(int)eReqItemUp.LeveRuneUp, _isUsingVip);
					}
					
					// Set after either request path, together with the loading UI, so further
					// clicks are blocked until the flag is cleared elsewhere.
					sdUISpellUpWnd.bIsSpellUp = true;
					sdUILoading.ActiveSmallLoadingUI(true , 10f);
				}
			}
		}

	}
}
