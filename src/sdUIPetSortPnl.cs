/*
 * Runs a filter panel for the pet bag: toggle buttons edit a pending 14-bit filter mask, Confirm
 * commits it, and sortPetList uses it to drop pets whose grade, base job or element is switched
 * off and to order the rest. Two masks are kept: m_petFilterFlag is the committed choice and
 * m_petFilterFlagtemp is the one the buttons change. Show, Back and Cancel copy the committed mask
 * back over the pending one, so unconfirmed clicks are discarded. Button visuals are redrawn from
 * the pending mask, and after a confirm the visible arrange or grow panel is asked to refresh its
 * list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class sdUIPetSortPnl : CBaseUI {
	
	/// <summary>
	/// Each bit stands for one filter button, and its bit position equals its btnSprArr index:
	/// GRADE_SSS (bit 0) pairs with btnSprArr[0] and ELEMENT_LIGHT (bit 13) with btnSprArr[13]. ALL
	/// has the low 14 bits set, value 16383.
	/// </summary>
	[Flags]
	public enum PetFilterFlag {
		NONE			= 0,
		GRADE_SSS 		= 1 << 0,
		GRADE_SS 		= 1 << 1,
		GRADE_S 		= 1 << 2,
		GRADE_A 		= 1 << 3,
		GRADE_B 		= 1 << 4,
		BASEJOB_1 		= 1 << 5,
		BASEJOB_2 		= 1 << 6,
		BASEJOB_3 		= 1 << 7,
		BASEJOB_4 		= 1 << 8,
		ELEMENT_FIRE 	= 1 << 9,
		ELEMENT_WATER 	= 1 << 10,
		ELEMENT_WOOD 	= 1 << 11,
		ELEMENT_DARK 	= 1 << 12,
		ELEMENT_LIGHT 	= 1 << 13,
		ALL				= GRADE_SSS | GRADE_SS | GRADE_S | GRADE_A | GRADE_B 
						| BASEJOB_1 | BASEJOB_2 | BASEJOB_3 | BASEJOB_4 
						| ELEMENT_FIRE | ELEMENT_WATER | ELEMENT_WOOD | ELEMENT_DARK | ELEMENT_LIGHT
	};
	
	/// <summary>
	/// Order matters: sorting by the parsed value puts Fire (0) first and Light (4) last, and pet
	/// element strings must match these names exactly for Enum.Parse to succeed.
	/// </summary>
	public enum ElementType {
		Fire = 0,
		Water,
		Wood, 
		Dark,
		Light,
		None
	}
	

	/// <summary>
	/// Position applied on every Show; a preload Refresh moves the panel elsewhere instead.
	/// </summary>
	Vector3 m_vInitial_pos = new Vector3(0f, 0f, -500f);
	/// <summary>
	/// Committed filter, changed only by onClickConfirm and setAllFlagOn.
	/// </summary>
	PetFilterFlag m_petFilterFlag =PetFilterFlag.ALL; // default all on
	/// <summary>
	/// Pending filter edited by the buttons; isFlgaOn, and through it sortPetList, reads this mask
	/// rather than the committed one.
	/// </summary>
	PetFilterFlag m_petFilterFlagtemp = PetFilterFlag.ALL;
	
	/// <summary>
	/// Fourteen button sprites in bit order; every slot must be assigned before the redraw methods
	/// run.
	/// </summary>
	public UISprite[] btnSprArr= new UISprite[14];
	
	public override eUI Get_ui_type()
	{
		return eUI.PET_SORTING;
	}

	public override void Show()
	{
		transform.localPosition = m_vInitial_pos;
		base.Show();
		// initFlag runs after base.Show so the buttons are redrawn from the committed mask each
		// time the panel opens.
		initFlag();
	}

	public override void Refresh(ResLoadParams _param)
	{
		// A preload refresh parks the panel at the position passed in userdata1 and hides it half
		// a second later through Invoke, which finds the method by the name given as a string.
		if( (string)_param.userdata0 == "preload" ){
			transform.localPosition = (Vector3)_param.userdata1;
			Invoke( "Hide_after_preload", 0.5f );
		}
	}
	private void Hide_after_preload(){
		UIMgr.Hide(eUI.PET_SORTING);
	}
	
	public override bool Back()
	{
		// Drops pending edits so the next open shows the committed filter again.
		m_petFilterFlagtemp= m_petFilterFlag;
		return true;
	}

	void Awake() {
		initFlag();
	}

	public void onClickCancel() {

		m_petFilterFlagtemp= m_petFilterFlag;
		UIMgr.Hide(eUI.PET_SORTING);
	}
	
	public void onClickConfirm() {
		// The pending mask is committed before filtering, and it stays committed even when the
		// check below returns early and leaves the panel open.
		m_petFilterFlag = m_petFilterFlagtemp;

		// With at least one pet owned, a filter that leaves no pets is refused with a localized
		// message and the panel stays open. sortPetList already keeps only called pets, so the
		// FindAll effectively tests whether the result is empty.
		if (Singleton<sdNewPetMgr>.Instance.GetMyPetCount() > 0) {
			List<SPetSmallClass> item = sortPetList(Singleton<sdNewPetMgr>.Instance.m_petBagList);
			
			var petSmallList = item.FindAll(p => p.bIsCalled == true);
			if(petSmallList.Count<=0) {
				Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6763"), MSGCOLOR.Red);
				return;
			}
		}
		
		// Only one list is refreshed: the arrange panel when visible, otherwise the grow panel if
		// visible.
		sdUIPetWarPnl tWarPnl =UIMgr.Get<sdUIPetWarPnl>( eUI.PET_ARRANGE );
		if( tWarPnl && tWarPnl.Is_visible() ){
			tWarPnl.Refresh_pet_bag_by_sorting();
			
		}else{
			sdUIPetGrowPnl tPetGrowPnl = UIMgr.Get<sdUIPetGrowPnl>( eUI.PET_GROW );
			if( tPetGrowPnl && tPetGrowPnl.Is_visible() ){
				tPetGrowPnl.RefreshPetListPage();
			}
		}
		
		
		UIMgr.Hide(eUI.PET_SORTING );
	}


/*
 *=================================
 sorting rule: 1st grade; 2nd job class; 3rd element
 
 petProp.Grade, petProp.BaseJob, element
 =================================
 */

	public void sortPet() {
		
		// Builds the same ordering as sortPetList but with no filter, and only writes it to the
		// log; it does nothing when no grow panel exists under the NGUI root.
		GameObject root = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
		if (root) {
			
			sdUIPetGrowPnl widget = root.GetComponentInChildren<sdUIPetGrowPnl>();
			
			if(widget==null)
				return;
			
			List<SPetSmallClass> petlist = Singleton<sdNewPetMgr>.Instance.m_petBagList;
			List<SPetSmallClass> _petlist = new List<SPetSmallClass>();
			
			foreach( var petSmallClass in petlist ) {
				if( petSmallClass.bIsCalled == true ) {
					
					// Unlike sortPetList, pets with the MaxValue id are still kept here, with
					// whatever petProp they already carry.
					if (petSmallClass.uuPetDBID != ulong.MaxValue)
					{
					    petSmallClass.petProp = Singleton<sdNewPetMgr>.Instance.GetPetInfo( petSmallClass.uuPetDBID );
					}

					_petlist.Add(petSmallClass);
				}
			}


			var sortedPets = 
				from pet in _petlist
				orderby pet.petProp.Grade descending,
					pet.petProp.BaseJob,
					Enum.Parse(typeof(ElementType), pet.petProp.Element)
					select pet;

			List<SPetSmallClass> sortPetList = sortedPets.ToList<SPetSmallClass>();
			
			foreach(var p in sortPetList)
			{Debug.Log( p.petProp.Grade + " / " + p.petProp.BaseJob + " / " + p.petProp.Element + " / " + (int)Enum.Parse(typeof(ElementType), p.petProp.Element));}
			
			Debug.Log("end =========================================");
		}
	}




	/// <summary>
	/// Returns called pets with a real database id that pass the pending filter, ordered by grade
	/// descending, then base job, then element. Pet info is fetched for each kept pet and cleared
	/// again before returning, so callers receive entries whose petProp is null.
	/// </summary>
	public List<SPetSmallClass> sortPetList(List<SPetSmallClass> petlist) {
		

		List<SPetSmallClass> _petlist = new List<SPetSmallClass>();
		
		foreach( var petSmallClass in petlist ) {
			if( petSmallClass.bIsCalled == true && petSmallClass.uuPetDBID != ulong.MaxValue) {
				petSmallClass.petProp = Singleton<sdNewPetMgr>.Instance.GetPetInfo( petSmallClass.uuPetDBID );
				_petlist.Add(petSmallClass);
			}
		}

		// Enum.GetValues yields NONE, the 14 single bits and ALL. Only flags that are off cause
		// removals; NONE always tests as on and is skipped. A pet is dropped when any one of its
		// grade, job or element flags is off: with GRADE_B and ELEMENT_FIRE off, both a grade 1
		// Water pet and a grade 4 Fire pet are removed.
		foreach (PetFilterFlag flag in Enum.GetValues(typeof(PetFilterFlag))) 
		{
			if( isFlgaOn(flag) )
				continue;

			switch(flag)
			{
			case PetFilterFlag.NONE:
			case PetFilterFlag.ALL:
				break;
			case PetFilterFlag.GRADE_SSS:
				// The loops run backwards so removals do not shift entries still to be checked.
				// Grades map SSS to 5 down to B to 1.
				for (int i = _petlist.Count - 1; i >= 0; i--) {
					if (_petlist[i].petProp.Grade == 5) {
						_petlist.Remove(_petlist[i]);
					}
				}
				break;
			case PetFilterFlag.GRADE_SS:
				for (int i = _petlist.Count - 1; i >= 0; i--) {
					if (_petlist[i].petProp.Grade == 4) {
						_petlist.Remove(_petlist[i]);
					}
				}
				break;
			case PetFilterFlag.GRADE_S:
				for (int i = _petlist.Count - 1; i >= 0; i--) {
					if (_petlist[i].petProp.Grade == 3) {
						_petlist.Remove(_petlist[i]);
					}
				}
				break;
			case PetFilterFlag.GRADE_A:
				for (int i = _petlist.Count - 1; i >= 0; i--) {
					if (_petlist[i].petProp.Grade == 2) {
						_petlist.Remove(_petlist[i]);
					}
				}
				break;
			case PetFilterFlag.GRADE_B:
				for (int i = _petlist.Count - 1; i >= 0; i--) {
					if (_petlist[i].petProp.Grade == 1) {
						_petlist.Remove(_petlist[i]);
					}
				}
				break;
			case PetFilterFlag.BASEJOB_1:
				for (int i = _petlist.Count - 1; i >= 0; i--) {
					if (_petlist[i].petProp.BaseJob == 1) {
						_petlist.Remove(_petlist[i]);
					}
				}
				break;
			case PetFilterFlag.BASEJOB_2:
				for (int i = _petlist.Count - 1; i >= 0; i--) {
					if (_petlist[i].petProp.BaseJob == 2) {
						_petlist.Remove(_petlist[i]);
					}
				}
				break;
			case PetFilterFlag.BASEJOB_3:
				for (int i = _petlist.Count - 1; i >= 0; i--) {
					if (_petlist[i].petProp.BaseJob == 3) {
						_petlist.Remove(_petlist[i]);
					}
				}
				break;
			case PetFilterFlag.BASEJOB_4:
				for (int i = _petlist.Count - 1; i >= 0; i--) {
					if (_petlist[i].petProp.BaseJob == 4) {
						_petlist.Remove(_petlist[i]);
					}
				}
				break;
			case PetFilterFlag.ELEMENT_FIRE:
				for (int i = _petlist.Count - 1; i >= 0; i--) {
					// Element is stored as a string and parsed on every comparison; a value that
					// is not an ElementType name makes Enum.Parse throw.
					if ((int)(Enum.Parse(typeof(ElementType), _petlist[i].petProp.Element))== (int)ElementType.Fire) {
						_petlist.Remove(_petlist[i]);
					}
				}
				break;
			case PetFilterFlag.ELEMENT_WATER:
				for (int i = _petlist.Count - 1; i >= 0; i--) {
					if ((int)(Enum.Parse(typeof(ElementType), _petlist[i].petProp.Element))== (int)ElementType.Water) {
						_petlist.Remove(_petlist[i]);
					}
				}
				break;
			case PetFilterFlag.ELEMENT_WOOD:
				for (int i = _petlist.Count - 1; i >= 0; i--) {
					if ((int)(Enum.Parse(typeof(ElementType), _petlist[i].petProp.Element))== (int)ElementType.Wood) {
						_petlist.Remove(_petlist[i]);
					}
				}
				break;
			case PetFilterFlag.ELEMENT_DARK:
				for (int i = _petlist.Count - 1; i >= 0; i--) {
					if ((int)(Enum.Parse(typeof(ElementType), _petlist[i].petProp.Element))== (int)ElementType.Dark) {
						_petlist.Remove(_petlist[i]);
					}
				}
				break;
			case PetFilterFlag.ELEMENT_LIGHT:
				for (int i = _petlist.Count - 1; i >= 0; i--) {
					if ((int)(Enum.Parse(typeof(ElementType), _petlist[i].petProp.Element))== (int)ElementType.Light) {
						_petlist.Remove(_petlist[i]);
					}
				}
				break;
			default:
				Debug.Log( flag.ToString() + " : " + ((m_petFilterFlag & flag) == flag) );
				break;
			}
		
		}



		// Ties in grade fall back to base job ascending, then element order; for example, grade 5
		// job 2 Water sorts before grade 5 job 2 Dark, and both sort before any grade 4 pet.
		var sortedPets = 
			from pet in _petlist
				orderby pet.petProp.Grade descending, // [5][4][3][2][1]
					pet.petProp.BaseJob,
					Enum.Parse(typeof(ElementType), pet.petProp.Element) // fire[0] water[1] wood[2] dark[3] light[4]
					select pet;
		
		List<SPetSmallClass> sortPetList = sortedPets.ToList<SPetSmallClass>();
		
		// The entries are the same objects as in the input list (the bag list when called from
		// onClickConfirm), so this clears petProp there too.
		foreach(var p in sortPetList)
		{  // not load pet real source, remove this to save memory
			p.petProp = null;
		}

		return sortPetList;
		
	}


	/// <summary>
	/// Maps a button's name to its flag; unlisted names leave the mask untouched. btn_w, btn_m,
	/// btn_r and btn_c select base jobs 1 to 4 in that order.
	/// </summary>
	public void onFlagButtonClick(string name)
	{
		if(name.CompareTo("btn_sss") == 0)
		{
			petFlagSwitch( PetFilterFlag.GRADE_SSS );
		}
		else if(name.CompareTo("btn_ss") == 0)
		{
			petFlagSwitch( PetFilterFlag.GRADE_SS );
		}
		else if(name.CompareTo("btn_s") == 0)
		{
			petFlagSwitch( PetFilterFlag.GRADE_S );
		}
		else if(name.CompareTo("btn_a") == 0)
		{
			petFlagSwitch( PetFilterFlag.GRADE_A );
		}
		else if(name.CompareTo("btn_b") == 0)
		{
			petFlagSwitch( PetFilterFlag.GRADE_B );
		}
		else if(name.CompareTo("btn_w") == 0)
		{
			petFlagSwitch( PetFilterFlag.BASEJOB_1 );
		}
		else if(name.CompareTo("btn_m") == 0)
		{
			petFlagSwitch( PetFilterFlag.BASEJOB_2 );
		}
		else if(name.CompareTo("btn_r") == 0)
		{
			petFlagSwitch( PetFilterFlag.BASEJOB_3 );
		}
		else if(name.CompareTo("btn_c") == 0)
		{
			petFlagSwitch( PetFilterFlag.BASEJOB_4 );
		}
		else if(name.CompareTo("btn_fire") == 0)
		{
			petFlagSwitch(PetFilterFlag.ELEMENT_FIRE);
		}
		else if(name.CompareTo("btn_water") == 0)
		{
			petFlagSwitch(PetFilterFlag.ELEMENT_WATER);
		}
		else if(name.CompareTo("btn_wood") == 0)
		{
			petFlagSwitch(PetFilterFlag.ELEMENT_WOOD);
		}
		else if(name.CompareTo("btn_dark") == 0)
		{
			petFlagSwitch(PetFilterFlag.ELEMENT_DARK);
		}
		else if(name.CompareTo("btn_light") == 0)
		{
			petFlagSwitch(PetFilterFlag.ELEMENT_LIGHT);
		}

	}
	
	
	/// <summary>
	/// Toggles bits in the pending mask only. When the flag is set, (temp ^ flag) &amp; temp clears
	/// it: ALL (16383) with GRADE_SS (2) gives 16381.
	/// </summary>
	public void petFlagSwitch(PetFilterFlag flag) {

		if( (m_petFilterFlagtemp & flag) == flag ) {
			m_petFilterFlagtemp = (m_petFilterFlagtemp ^ flag) & m_petFilterFlagtemp;
		}
		else {
			m_petFilterFlagtemp = m_petFilterFlagtemp | flag;
		}
			

		// Grade and job buttons swap sprites, while element buttons fade; ALL and NONE redraw
		// nothing.
		switch(flag)
		{
		case PetFilterFlag.NONE:
		case PetFilterFlag.ALL:
			break;
		case PetFilterFlag.GRADE_SSS:
			changeBtnSprite(btnSprArr[0], isFlgaOn(flag));
			break;
		case PetFilterFlag.GRADE_SS:
			changeBtnSprite(btnSprArr[1], isFlgaOn(flag));
			break;
		case PetFilterFlag.GRADE_S:
			changeBtnSprite(btnSprArr[2], isFlgaOn(flag));
			break;
		case PetFilterFlag.GRADE_A:
			changeBtnSprite(btnSprArr[3], isFlgaOn(flag));
			break;
		case PetFilterFlag.GRADE_B:
			changeBtnSprite(btnSprArr[4], isFlgaOn(flag));
			break;
		case PetFilterFlag.BASEJOB_1:
			changeBtnSprite(btnSprArr[5], isFlgaOn(flag));
			break;
		case PetFilterFlag.BASEJOB_2:
			changeBtnSprite(btnSprArr[6], isFlgaOn(flag));
			break;
		case PetFilterFlag.BASEJOB_3:
			changeBtnSprite(btnSprArr[7], isFlgaOn(flag));
			break;
		case PetFilterFlag.BASEJOB_4:
			changeBtnSprite(btnSprArr[8], isFlgaOn(flag));
			break;
		case PetFilterFlag.ELEMENT_FIRE:
			Change_sprite(btnSprArr[9], flag);
			break;
		case PetFilterFlag.ELEMENT_WATER:
			Change_sprite(btnSprArr[10], flag);
			break;
		case PetFilterFlag.ELEMENT_WOOD:
			Change_sprite(btnSprArr[11], flag);
			break;
		case PetFilterFlag.ELEMENT_DARK:
			Change_sprite(btnSprArr[12], flag);
			break;
		case PetFilterFlag.ELEMENT_LIGHT:
			Change_sprite(btnSprArr[13], flag);
			break;
		default:
			break;
		}
		
	}
	
	/// <summary>
	/// Resets both masks to ALL and redraws every button, which also discards pending edits.
	/// </summary>
	public void setAllFlagOn() {
		m_petFilterFlag = PetFilterFlag.ALL;
		m_petFilterFlagtemp = m_petFilterFlag;
		checkAllFlag();

	}

	/// <summary>
	/// Brings every button in line with the pending mask, using the same index mapping as
	/// petFlagSwitch.
	/// </summary>
	public void checkAllFlag()
	{
		
		foreach (PetFilterFlag flag in Enum.GetValues(typeof(PetFilterFlag))) 
		{
			
			switch(flag)
			{
			case PetFilterFlag.NONE:
			case PetFilterFlag.ALL:
				break;
			case PetFilterFlag.GRADE_SSS:
				changeBtnSprite(btnSprArr[0], isFlgaOn(flag));
				break;
			case PetFilterFlag.GRADE_SS:
				changeBtnSprite(btnSprArr[1], isFlgaOn(flag));
				break;
			case PetFilterFlag.GRADE_S:
				changeBtnSprite(btnSprArr[2], isFlgaOn(flag));
				break;
			case PetFilterFlag.GRADE_A:
				changeBtnSprite(btnSprArr[3], isFlgaOn(flag));
				break;
			case PetFilterFlag.GRADE_B:
				changeBtnSprite(btnSprArr[4], isFlgaOn(flag));
				break;
			case PetFilterFlag.BASEJOB_1:
				changeBtnSprite(btnSprArr[5], isFlgaOn(flag));
				break;
			case PetFilterFlag.BASEJOB_2:
				changeBtnSprite(btnSprArr[6], isFlgaOn(flag));
				break;
			case PetFilterFlag.BASEJOB_3:
				changeBtnSprite(btnSprArr[7], isFlgaOn(flag));
				break;
			case PetFilterFlag.BASEJOB_4:
				changeBtnSprite(btnSprArr[8], isFlgaOn(flag));
				break;
			case PetFilterFlag.ELEMENT_FIRE:
				Change_sprite(btnSprArr[9], flag);
				break;
			case PetFilterFlag.ELEMENT_WATER:
				Change_sprite(btnSprArr[10], flag);
				break;
			case PetFilterFlag.ELEMENT_WOOD:
				Change_sprite(btnSprArr[11], flag);
				break;
			case PetFilterFlag.ELEMENT_DARK:
				Change_sprite(btnSprArr[12], flag);
				break;
			case PetFilterFlag.ELEMENT_LIGHT:
				Change_sprite(btnSprArr[13], flag);
				break;
			default:
				break;
			}
			
		}
	}

	/// <summary>
	/// Draws the btn_3 sprite when on and btn_2d when off.
	/// </summary>
	public void changeBtnSprite(UISprite spr, bool bswitch){
		if( bswitch ) {
			spr.spriteName = "btn_3";
		}
		else {
			spr.spriteName = "btn_2d";
		}
	}

	/// <summary>
	/// Element buttons stay fully opaque when on and drop to 0.3 alpha when off.
	/// </summary>
	public void Change_sprite( UISprite spr, PetFilterFlag _flag )
	{
		bool isOn = isFlgaOn(_flag);

		if( isOn )
		{
			spr.alpha = 1f;
		}
		else
		{
			spr.alpha = 0.3f;
		}
	}
	
	/// <summary>
	/// True only when every bit of flag is set in the pending mask, so NONE always returns true and
	/// ALL only when no bit is off.
	/// </summary>
	public bool isFlgaOn(PetFilterFlag flag) {
		return ((m_petFilterFlagtemp & flag) == flag);
	}
	
	/// <summary>
	/// Called from Awake and Show; copies the committed mask into the pending one first, so
	/// checkAllFlag draws the committed state.
	/// </summary>
	public void initFlag ()
	{
		m_petFilterFlagtemp= m_petFilterFlag;
		checkAllFlag();

	}
}
