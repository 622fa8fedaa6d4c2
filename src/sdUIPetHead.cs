/*
 * Fills a pet head-portrait widget from a pet's DBID, a template ID, an sdPetProperty already in
 * hand, or a team-fight SSimplePetInfo. The first three setters record the identifying key in
 * public fields, activate the GameObject, look up or take an sdPetProperty, set the icon, name,
 * level and breakthrough sprites, and pass the star layout to SetPetAbility. The team-fight setter
 * fills its stars itself and stores the SSimplePetInfo that OnClick later reads to open a tip
 * panel. Awake must run before SetPetHead, because only Awake finds the element sprite.
 * ShowPetInfo works only after PetInfo and m_petInfoPanel have been assigned.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//! 武将头像显示类
public class sdUIPetHead : MonoBehaviour
{
	/// <summary>
	/// Stored only at the end of a successful UnSync_TeamFight_PetSetting call, and read by OnClick
	/// to choose what the tip panel shows.
	/// </summary>
	public HeaderProto.SSimplePetInfo _simplepetinfo = null;
	/// <summary>
	/// Set by SetPetHeadByTmpID and SetPetHeadByInfo, and reset to 0 by their empty-input branches
	/// and by the team-fight empty branch.
	/// </summary>
	public uint m_iTemplateID = 0;
	/// <summary>
	/// Set by SetPetHead and SetPetHeadByInfo; 0 means no pet is shown through those paths.
	/// </summary>
	public ulong DBID = 0;
	/// <summary>
	/// Copied into txtName's active state, so the label text is always filled but shown only when
	/// this is true.
	/// </summary>
	public bool m_bShowName = false;

	/// <summary>
	/// Found by name in Awake and may stay null if there is no "element" child, so every use checks
	/// it first.
	/// </summary>
	private UISprite m_sp_element = null;

	/// <summary>
	/// SetPetAbility activates this object and sets its sprite to "IconFrame2" on every call, even
	/// when the stars are missing.
	/// </summary>
	public GameObject color = null;
	public GameObject icon = null; 
	/// <summary>
	/// The five star objects are laid out by SetPetAbility relative to star0's local x, which it
	/// never moves, so star0's position in the prefab anchors the whole row.
	/// </summary>
	public GameObject star0 = null; 
	public GameObject star1 = null; 
	public GameObject star2 = null; 
	public GameObject star3 = null; 
	public GameObject star4 = null; 
	/// <summary>
	/// Formats differ by path: a bare number from SetPetHead, a "Lv." prefix from the template and
	/// info setters, and an "LV" suffix from the team-fight setter.
	/// </summary>
	public GameObject txtLevel = null;
	public GameObject tpBg = null;
	/// <summary>
	/// Shows a sprite named "t" followed by the Tupo value, for example Tupo 3 gives "t3", and is
	/// hidden when Tupo is 0.
	/// </summary>
	public GameObject tpNum = null;
	public GameObject txtName = null;

	private sdGameMonster m_petInfo = null;
	/// <summary>
	/// Plain accessor over m_petInfo; ShowPetInfo does nothing while this is null.
	/// </summary>
	public sdGameMonster PetInfo{
		get{
			return m_petInfo;
		}
		set{
			m_petInfo = value;
		}
	}
	
	/// <summary>
	/// Must carry an eyePetInfoPanel component, because ShowPetInfo fetches it without a null
	/// check.
	/// </summary>
	public GameObject m_petInfoPanel;

	// Use this for initialization 
	void Awake() 
	{
		// Looks up a descendant named "element" once, so SetPetHead can later toggle the element
		// sprite without searching again.
		GameObject obj_element = EyeUtil.FindChild(gameObject,"element"); 
		if(obj_element != null){
			m_sp_element = obj_element.GetComponent<UISprite>() ;
		}
	}
	
	//! 根据武将的DBID来设置该武将头像
	public void SetPetHead(ulong uuDBID, bool bShowName = false)
	{
		// Because uuDBID is unsigned, this test catches 0 and UInt64.MaxValue; both hide the
		// widget and reset the stored DBID and name flag.
		if (uuDBID <= 0 || uuDBID >= UInt64.MaxValue)
		{
			DBID = 0;
			m_bShowName = false;
			gameObject.SetActive(false);

			return;
		}

		DBID = uuDBID;
		m_bShowName = bShowName;

		gameObject.SetActive(true);

		// Resolves the DBID through the sdNewPetMgr singleton; a null result means the manager has
		// no pet with this DBID.
		sdPetProperty petProperty = Singleton<sdNewPetMgr>.Instance.GetPetInfo( DBID );

		// When the lookup fails, only the element sprite is hidden and the method returns, so the
		// widget stays active.
		if ( petProperty == null)
		{
			if(m_sp_element != null){
				m_sp_element.gameObject.SetActive(false);
			}
			return;
		}
		if(m_sp_element != null){
			m_sp_element.gameObject.SetActive(true);
			// The element sprite name comes from the property itself, so the same widget shows
			// whichever element the pet has.
			m_sp_element.spriteName = petProperty.get_element_sprite_name(1);
		}

		if (icon)
		{
			icon.GetComponent<UISprite>().spriteName = petProperty.Icon;
		}

		// Star spacing is 25 here, 21 in SetPetHeadByTmpID and 17 in SetPetHeadByInfo, so each
		// caller spaces the star row differently.
		SetPetAbility( petProperty.Ability, petProperty.Up, 25 );


		if (txtName)
		{
			sdNewPetMgr.SetLabelColorByAbility(petProperty.Ability,txtName);
			// The Up value is turned into a suffix; for a pet named "A" with an add number of 2,
			// the label reads "A+2", and with 0 or less it reads "A".
			int iAddNum = Singleton<sdNewPetMgr>.Instance.GetPetAddNumFromUp( petProperty.Up );
			if ( iAddNum > 0 )
			{
				txtName.GetComponent<UILabel>().text = petProperty.Name + "+" + iAddNum.ToString();
			}
			else
			{
				txtName.GetComponent<UILabel>().text = petProperty.Name;
			}
			txtName.SetActive( m_bShowName );




		}

		if (txtLevel)
		{
			// This path writes only the number, for example "12", unlike the "Lv." prefix used by
			// the other setters.
			txtLevel.GetComponent<UILabel>().text =  petProperty.Level.ToString();
		}

		if (tpNum)
		{
			// A Tupo of 0 hides the badge; any other value picks the sprite named from it and
			// shows the badge.
			if(petProperty.Tupo == 0)
			{
				tpNum.SetActive(false);
			}
			else
			{
				string str = string.Format("t{0}",petProperty.Tupo);
                tpNum.GetComponent<UISprite>().spriteName = str;
                 tpNum.SetActive(true);
			}
        }
	}

	
	/// <summary>
	/// Fills a team-fight slot from an SSimplePetInfo; a null info or a template ID of 0 shows an
	/// empty slot instead of hiding the widget.
	/// </summary>
	public void UnSync_TeamFight_PetSetting( HeaderProto.SSimplePetInfo petInfo )
	{
		if (petInfo == null || petInfo.m_TID == 0)
		{
			m_iTemplateID = 0;
			m_bShowName = false;
			// The widget stays active for an empty slot so that its "empty" and "lock" children
			// can show, and the disabled collider stops the slot from taking clicks.
			gameObject.SetActive(true);

			if (gameObject.GetComponent<BoxCollider>() != null)
			{
				gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			
			// Only direct children are visited: the ones named "empty" or "lock" are shown and all
			// others are hidden, so the icon, stars and labels disappear together.
			for (int i = 0, imax = transform.childCount; i < imax; ++i)
			{
				if(transform.GetChild(i).gameObject.name != "empty" && transform.GetChild(i).gameObject.name != "lock")
					transform.GetChild(i).gameObject.SetActive(false);
				else
					transform.GetChild(i).gameObject.SetActive(true);
			}

			return;
		}


		// 获取当前装备的武将的信息
		gameObject.SetActive(true);
		
		// Re-enables the collider that the empty branch may have disabled, before the lookup that
		// can still fail.
		if (gameObject.GetComponent<BoxCollider>() != null)
		{
			gameObject.GetComponent<BoxCollider>().enabled = true;
		}
		
		
		// The level shown comes from petInfo.m_LV further down, not from this property.
		sdPetProperty petProperty = Singleton<sdNewPetMgr>.Instance.GetPetInfoByTemplateID( petInfo.m_TID , 0,1,0);	// 装备武将等级不显示，显示成1级
        
		if (petProperty == null)
		{
			// Returning here skips the star, label and _simplepetinfo updates, so those keep
			// whatever the previous call left.
			return;
		}

		if (icon)
		{
			icon.GetComponent<UISprite>().spriteName = petProperty.Icon;
		}

		// The star count is capped at 5; for example, m_Br 7 shows five stars, while 0 or a
		// negative value leaves all five hidden.
		int iBr = petInfo.m_Br;
		if( iBr > 5 )
			iBr = 5;
		
		// Every star is first hidden and reset to "xx", so a count of n then shows star0 through
		// star(n-1) in place, without the repositioning SetPetAbility does.
		star0.SetActive(false);
		star1.SetActive(false);
		star2.SetActive(false);
		star3.SetActive(false);
		star4.SetActive(false);

		star0.GetComponent<UISprite>().spriteName = "xx";
		star1.GetComponent<UISprite>().spriteName = "xx";
		star2.GetComponent<UISprite>().spriteName = "xx";
		star3.GetComponent<UISprite>().spriteName = "xx";
		star4.GetComponent<UISprite>().spriteName = "xx";
		
		if( iBr == 5 )
		{
			star0.SetActive(true);
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(true);
			star4.SetActive(true);			
		}
		else if( iBr == 4 )
		{
			star0.SetActive(true);
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(true);
			star4.SetActive(false);
		}
		else if( iBr == 3 )
		{
			star0.SetActive(true);
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(false);
			star4.SetActive(false);
		}
		else if( iBr == 2 )
		{
			star0.SetActive(true);
			star1.SetActive(true);
			star2.SetActive(false);
			star3.SetActive(false);
			star4.SetActive(false);
		}
		else if( iBr == 1 )
		{
			star0.SetActive(true);
			star1.SetActive(false);
			star2.SetActive(false);
			star3.SetActive(false);
			star4.SetActive(false);
		}
		
		if (txtLevel)
		{
			// For example, m_LV 30 gives "30LV".
			txtLevel.GetComponent<UILabel>().text = petInfo.m_LV.ToString()  + "LV";
		}
		
		if (txtName)
		{
			txtName.GetComponent<UILabel>().text = petProperty.Name;
			// The name is written but always hidden here, whatever m_bShowName holds.
			txtName.SetActive( false );
		}
			
		// Stored last, so OnClick only sees info that passed the checks above.
		_simplepetinfo = petInfo;
	}
	
	/// <summary>
	/// Unlike the team-fight and info setters, a template ID of 0 hides the whole widget rather
	/// than showing an empty slot; DBID is not touched on any branch.
	/// </summary>
	public void SetPetHeadByTmpID(uint iTmpID, bool bShowName)
	{
		if (iTmpID == 0)
		{
			m_iTemplateID = 0;
			m_bShowName = false;
			gameObject.SetActive(false);
			
			return;
		}
		
		
		m_iTemplateID = iTmpID;
		m_bShowName = bShowName;
		
		gameObject.SetActive(true);
		
		// Uses the same lookup arguments as the team-fight path, so the properties come from the
		// template rather than from an owned pet.
		sdPetProperty petProperty = Singleton<sdNewPetMgr>.Instance.GetPetInfoByTemplateID( m_iTemplateID,0,1,0);
		
		if (petProperty == null)
		{
			return;
		}
		
		if (icon)
		{
			icon.GetComponent<UISprite>().spriteName = petProperty.Icon;
		}
		
		SetPetAbility( petProperty.Ability, petProperty.Up, 21 );
		
		if (txtName)
		{
			sdNewPetMgr.SetLabelColorByAbility(petProperty.Ability, txtName);
			
			int iAddNum = Singleton<sdNewPetMgr>.Instance.GetPetAddNumFromUp( petProperty.Up );
			
			if ( iAddNum > 0 )
			{
				txtName.GetComponent<UILabel>().text = petProperty.Name + "+" + iAddNum.ToString();
			}
			else
			{
				txtName.GetComponent<UILabel>().text = petProperty.Name;
			}
			
			txtName.SetActive( m_bShowName );
		}
		
		if (txtLevel)
		{
			// For example, Level 12 gives "Lv.12".
			txtLevel.GetComponent<UILabel>().text = "Lv." + petProperty.Level.ToString();
		}
		
		if (tpNum)
		{
			if(petProperty.Tupo == 0)
			{
				tpNum.SetActive(false);
			}
			else
			{
				string str = string.Format("t{0}",petProperty.Tupo);
                tpNum.GetComponent<UISprite>().spriteName = str;
                 tpNum.SetActive(true);
			}
        }
	}
	
	/// <summary>
	/// Fills the widget from a property the caller already holds, so no manager lookup is needed.
	/// </summary>
	public void SetPetHeadByInfo(sdPetProperty petInfo, bool bShowName)
	{
		if (petInfo == null)
		{
			m_iTemplateID = 0;
			DBID = 0;
			m_bShowName = false;
			// A null property shows an empty slot: the widget stays active, only the child named
			// "empty" is shown, and the collider is left as it was.
			gameObject.SetActive(true);

			for (int i = 0, imax = transform.childCount; i < imax; ++i)
			{
				if(transform.GetChild(i).gameObject.name != "empty")
					transform.GetChild(i).gameObject.SetActive(false);
				else
					transform.GetChild(i).gameObject.SetActive(true);
			}
			
			return;
		}
		
		// Both keys are copied from the property, so code reading either DBID or m_iTemplateID
		// afterwards refers to this pet.
		m_iTemplateID = petInfo.TemplateID;
		DBID = petInfo.DBID;
		m_bShowName = bShowName;
		
		gameObject.SetActive(true);

		if (icon)
		{
			icon.GetComponent<UISprite>().spriteName = petInfo.Icon;
		}

		// Like the other setters, this passes Ability as the star count.
		SetPetAbility( petInfo.Ability, petInfo.Up, 17 );

		if (txtName)
		{
			sdNewPetMgr.SetLabelColorByAbility(petInfo.Ability,txtName);
			int iAddNum = Singleton<sdNewPetMgr>.Instance.GetPetAddNumFromUp( petInfo.Up );
			if ( iAddNum > 0 )
			{
				txtName.GetComponent<UILabel>().text = petInfo.Name + "+" + iAddNum.ToString();
			}
			else
			{
				txtName.GetComponent<UILabel>().text = petInfo.Name;
			}
			txtName.SetActive( m_bShowName );
		}

		if (txtLevel)
		{
			txtLevel.GetComponent<UILabel>().text = "Lv." + petInfo.Level.ToString();
		}

		if (tpNum)
		{
			if(petInfo.Tupo == 0)
			{
				tpNum.SetActive(false);
			}
			else
			{
				string str = string.Format("t{0}",petInfo.Tupo);
                tpNum.GetComponent<UISprite>().spriteName = str;
                 tpNum.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// iStar from 1 to 5 chooses how many stars show, and each shown star gets x = star0.x + fWidth
	/// * k while keeping its own y and z. With iStar 3, fWidth 25 and star0 at x 0, star1, star2
	/// and star3 land at 25, 50 and 75. iUp then switches some of the leftmost shown stars to
	/// "xx2". Any other iStar hides all five stars.
	/// </summary>
	public void SetPetAbility( int iStar, int iUp, float fWidth = 25 )
	{
		if( color != null )
		{
			color.SetActive(true);
			var gObjSpriteComponent = color.GetComponent<UISprite>();
			gObjSpriteComponent.spriteName = "IconFrame2";
		}
		
		// If any star reference is missing, the frame is still updated but the star layout is
		// skipped.
		if( star0 == null || star1 == null || star2 == null || star3 == null || star4 == null )
		{
			return;
		}
		
		// A single star is star2, placed at star0.x + 2 * fWidth; iUp is ignored for this count.
		if( iStar == 1 )
		{
			star0.SetActive(false);
			star1.SetActive(false);
			star2.SetActive(true);
			star3.SetActive(false);
			star4.SetActive(false);
			Vector3 vPos1 = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+fWidth*2,
			                            star2.GetComponent<UISprite>().transform.localPosition.y,
			                            star2.GetComponent<UISprite>().transform.localPosition.z);
			star2.GetComponent<UISprite>().transform.localPosition = vPos1;
			
			star0.GetComponent<UISprite>().spriteName = "xx";
			star1.GetComponent<UISprite>().spriteName = "xx";
			star2.GetComponent<UISprite>().spriteName = "xx";
			star3.GetComponent<UISprite>().spriteName = "xx";
			star4.GetComponent<UISprite>().spriteName = "xx";
		}
		else if( iStar == 2 )
		{
			// For two stars, star2 and star3 sit at 1.5 and 2.5 widths from star0.
			star0.SetActive(false);
			star1.SetActive(false);
			star2.SetActive(true);
			star3.SetActive(true);
			star4.SetActive(false);
			Vector3 vPos1 = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+fWidth*1.5f,
			                            star2.GetComponent<UISprite>().transform.localPosition.y,
			                            star2.GetComponent<UISprite>().transform.localPosition.z);
			star2.GetComponent<UISprite>().transform.localPosition = vPos1;
			
			Vector3 vPos2 = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+fWidth*2.5f,
			                            star3.GetComponent<UISprite>().transform.localPosition.y,
			                            star3.GetComponent<UISprite>().transform.localPosition.z);
			star3.GetComponent<UISprite>().transform.localPosition = vPos2;
			
			// Only iUp 2 marks the first shown star (star2) as "xx2"; any other value leaves both
			// plain.
			if(iUp == 2)
			{
				star0.GetComponent<UISprite>().spriteName = "xx";
				star1.GetComponent<UISprite>().spriteName = "xx";
				star2.GetComponent<UISprite>().spriteName = "xx2";
				star3.GetComponent<UISprite>().spriteName = "xx";
				star4.GetComponent<UISprite>().spriteName = "xx";
			}
			else
			{
				star0.GetComponent<UISprite>().spriteName = "xx";
				star1.GetComponent<UISprite>().spriteName = "xx";
				star2.GetComponent<UISprite>().spriteName = "xx";
				star3.GetComponent<UISprite>().spriteName = "xx";
				star4.GetComponent<UISprite>().spriteName = "xx";	
			}
		}
		else if( iStar == 3 )
		{
			star0.SetActive(false);
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(true);
			star4.SetActive(false);
			Vector3 vPos1 = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+fWidth*1,
			                            star1.GetComponent<UISprite>().transform.localPosition.y,
			                            star1.GetComponent<UISprite>().transform.localPosition.z);
			star1.GetComponent<UISprite>().transform.localPosition = vPos1;
			
			Vector3 vPos2 = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+fWidth*2,
			                            star2.GetComponent<UISprite>().transform.localPosition.y,
			                            star2.GetComponent<UISprite>().transform.localPosition.z);
			star2.GetComponent<UISprite>().transform.localPosition = vPos2;
			
			Vector3 vPos3 = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+fWidth*3,
			                            star3.GetComponent<UISprite>().transform.localPosition.y,
			                            star3.GetComponent<UISprite>().transform.localPosition.z);
			star3.GetComponent<UISprite>().transform.localPosition = vPos3;
			
			// For three stars, iUp 4 marks star1, iUp 5 marks star1 and star2, and any other value
			// leaves all plain.
			if(iUp == 4)
			{
				star0.GetComponent<UISprite>().spriteName = "xx";
				star1.GetComponent<UISprite>().spriteName = "xx2";
				star2.GetComponent<UISprite>().spriteName = "xx";
				star3.GetComponent<UISprite>().spriteName = "xx";
				star4.GetComponent<UISprite>().spriteName = "xx";
			}
			else if(iUp == 5)
			{
				star0.GetComponent<UISprite>().spriteName = "xx";
				star1.GetComponent<UISprite>().spriteName = "xx2";
				star2.GetComponent<UISprite>().spriteName = "xx2";
				star3.GetComponent<UISprite>().spriteName = "xx";
				star4.GetComponent<UISprite>().spriteName = "xx";
			}
			else
			{
				star0.GetComponent<UISprite>().spriteName = "xx";
				star1.GetComponent<UISprite>().spriteName = "xx";
				star2.GetComponent<UISprite>().spriteName = "xx";
				star3.GetComponent<UISprite>().spriteName = "xx";
				star4.GetComponent<UISprite>().spriteName = "xx";
			}
		}
		else if( iStar == 4 )
		{
			star0.SetActive(false);
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(true);
			star4.SetActive(true);
			// For four stars, star1 to star4 sit at 0.5, 1.5, 2.5 and 3.5 widths from star0, while
			// star0 itself stays hidden.
			Vector3 vPos1 = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+fWidth*0.5f,
			                            star1.GetComponent<UISprite>().transform.localPosition.y,
			                            star1.GetComponent<UISprite>().transform.localPosition.z);
			star1.GetComponent<UISprite>().transform.localPosition = vPos1;
			
			Vector3 vPos2 = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+fWidth*1.5f,
			                            star2.GetComponent<UISprite>().transform.localPosition.y,
			                            star2.GetComponent<UISprite>().transform.localPosition.z);
			star2.GetComponent<UISprite>().transform.localPosition = vPos2;

			Vector3 vPos3 = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+fWidth*2.5f,
			                            star3.GetComponent<UISprite>().transform.localPosition.y,
			                            star3.GetComponent<UISprite>().transform.localPosition.z);
			star3.GetComponent<UISprite>().transform.localPosition = vPos3;
			
			Vector3 vPos4 = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+fWidth*3.5f,
			                            star4.GetComponent<UISprite>().transform.localPosition.y,
			                            star4.GetComponent<UISprite>().transform.localPosition.z);
			star4.GetComponent<UISprite>().transform.localPosition = vPos4;
			// iUp 7, 8 and 9 mark one, two and three stars from star1 onward; any other value,
			// such as 10, leaves all plain.
			if(iUp == 7)
			{
				star0.GetComponent<UISprite>().spriteName = "xx";
				star1.GetComponent<UISprite>().spriteName = "xx2";
				star2.GetComponent<UISprite>().spriteName = "xx";
				star3.GetComponent<UISprite>().spriteName = "xx";
				star4.GetComponent<UISprite>().spriteName = "xx";
			}
			else if(iUp == 8)
			{
				star0.GetComponent<UISprite>().spriteName = "xx";
				star1.GetComponent<UISprite>().spriteName = "xx2";
				star2.GetComponent<UISprite>().spriteName = "xx2";
				star3.GetComponent<UISprite>().spriteName = "xx";
				star4.GetComponent<UISprite>().spriteName = "xx";
			}
			else if(iUp == 9)
			{
				star0.GetComponent<UISprite>().spriteName = "xx";
				star1.GetComponent<UISprite>().spriteName = "xx2";
				star2.GetComponent<UISprite>().spriteName = "xx2";
				star3.GetComponent<UISprite>().spriteName = "xx2";
				star4.GetComponent<UISprite>().spriteName = "xx";
			}
			else
			{
				star0.GetComponent<UISprite>().spriteName = "xx";
				star1.GetComponent<UISprite>().spriteName = "xx";
				star2.GetComponent<UISprite>().spriteName = "xx";
				star3.GetComponent<UISprite>().spriteName = "xx";
				star4.GetComponent<UISprite>().spriteName = "xx";
			}
		}
		else if( iStar == 5 )
		{
			// Five stars show star0 in its own place and set the others at 1 to 4 widths from it,
			// which matches an evenly spaced prefab row.
			star0.SetActive(true);
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(true);
			star4.SetActive(true);
			Vector3 vPos1 = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+fWidth*1,
			                            star1.GetComponent<UISprite>().transform.localPosition.y,
			                            star1.GetComponent<UISprite>().transform.localPosition.z);
			star1.GetComponent<UISprite>().transform.localPosition = vPos1;
			
			Vector3 vPos2 = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+fWidth*2,
			                            star2.GetComponent<UISprite>().transform.localPosition.y,
			                            star2.GetComponent<UISprite>().transform.localPosition.z);
			star2.GetComponent<UISprite>().transform.localPosition = vPos2;

			Vector3 vPos3 = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+fWidth*3,
			                            star3.GetComponent<UISprite>().transform.localPosition.y,
			                            star3.GetComponent<UISprite>().transform.localPosition.z);
			star3.GetComponent<UISprite>().transform.localPosition = vPos3;
			
			Vector3 vPos4 = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+fWidth*4,
			                            star4.GetComponent<UISprite>().transform.localPosition.y,
			                            star4.GetComponent<UISprite>().transform.localPosition.z);
			star4.GetComponent<UISprite>().transform.localPosition = vPos4;
			// iUp 11 to 15 mark one to five stars from star0; for example, iUp 13 marks star0,
			// star1 and star2, and any value outside 11 to 15 leaves all plain.
			if(iUp == 11)
			{
				star0.GetComponent<UISprite>().spriteName = "xx2";
				star1.GetComponent<UISprite>().spriteName = "xx";
				star2.GetComponent<UISprite>().spriteName = "xx";
				star3.GetComponent<UISprite>().spriteName = "xx";
				star4.GetComponent<UISprite>().spriteName = "xx";
			}
			else if(iUp == 12)
			{
				star0.GetComponent<UISprite>().spriteName = "xx2";
				star1.GetComponent<UISprite>().spriteName = "xx2";
				star2.GetComponent<UISprite>().spriteName = "xx";
				star3.GetComponent<UISprite>().spriteName = "xx";
				star4.GetComponent<UISprite>().spriteName = "xx";
			}
			else if(iUp == 13)
			{
				star0.GetComponent<UISprite>().spriteName = "xx2";
				star1.GetComponent<UISprite>().spriteName = "xx2";
				star2.GetComponent<UISprite>().spriteName = "xx2";
				star3.GetComponent<UISprite>().spriteName = "xx";
				star4.GetComponent<UISprite>().spriteName = "xx";
			}
			else if(iUp == 14)
			{
				star0.GetComponent<UISprite>().spriteName = "xx2";
				star1.GetComponent<UISprite>().spriteName = "xx2";
				star2.GetComponent<UISprite>().spriteName = "xx2";
				star3.GetComponent<UISprite>().spriteName = "xx2";
				star4.GetComponent<UISprite>().spriteName = "xx";
			}
			else if(iUp == 15)
			{
				star0.GetComponent<UISprite>().spriteName = "xx2";
				star1.GetComponent<UISprite>().spriteName = "xx2";
				star2.GetComponent<UISprite>().spriteName = "xx2";
				star3.GetComponent<UISprite>().spriteName = "xx2";
				star4.GetComponent<UISprite>().spriteName = "xx2";
			}
			else
			{
				star0.GetComponent<UISprite>().spriteName = "xx";
				star1.GetComponent<UISprite>().spriteName = "xx";
				star2.GetComponent<UISprite>().spriteName = "xx";
				star3.GetComponent<UISprite>().spriteName = "xx";
				star4.GetComponent<UISprite>().spriteName = "xx";
			}
		}
		else
		{
			// Counts outside 1 to 5, including 0, hide every star but leave their positions as the
			// last call set them.
			star0.SetActive(false);
			star1.SetActive(false);
			star2.SetActive(false);
			star3.SetActive(false);
			star4.SetActive(false);

			star0.GetComponent<UISprite>().spriteName = "xx";
			star1.GetComponent<UISprite>().spriteName = "xx";
			star2.GetComponent<UISprite>().spriteName = "xx";
			star3.GetComponent<UISprite>().spriteName = "xx";
			star4.GetComponent<UISprite>().spriteName = "xx";
		}

	}
	
	/// <summary>
	/// Needs both the panel object and PetInfo; if either is null it returns without sending
	/// anything.
	/// </summary>
	public void ShowPetInfo()
	{
		if ( null == m_petInfoPanel )
		{
			return;
		}
		
		if ( null == m_petInfo )
		{
			return;
		}
		
		// The request carries the DBID of the pet's master, taken from PetInfo.
		sdGuildMsg.Send_CS_ROLE_INF_REQ(m_petInfo.Master.DBID, 6, 0);
		
		eyePetInfoPanel panel = m_petInfoPanel.GetComponent<eyePetInfoPanel>();
		
		// Init and PetInfo are cleared and only the name is filled before the panel is activated.
		panel.Init = false;
		panel.PetName = m_petInfo.GetProperty().Name;
		panel.PetInfo = null;
		
		m_petInfoPanel.SetActive(true);
	}

	/// <summary>
	/// Ignores clicks when no team-fight info is stored, or when its template ID is 0 or 4294967295
	/// (the largest uint value).
	/// </summary>
	public void OnClick()
	{
		if(_simplepetinfo == null || _simplepetinfo.m_TID == 4294967295 || _simplepetinfo.m_TID == 0)
			return;
		
		// Passes the template ID, UP, LV and Br fields straight from the stored info, with false
		// and -450 as the remaining arguments.
		Singleton<sdUIPetControl>.Instance.ActivePetBigTipPnl(null,_simplepetinfo.m_TID, _simplepetinfo.m_UP, _simplepetinfo.m_LV, _simplepetinfo.m_Br,false,-450);
	}
}
