/*
 * Shows the details and a rotatable 3D model of one pet. A caller sets PetInfo and PetName, then
 * sets Init to true. On the next Update the panel looks for the pet whose template name matches
 * PetName, fills the labels and icons through SetPetInfo and starts an asynchronous load of that
 * pet's UI model. It then clears Init and the name, so this happens once per request. The loaded
 * model is parented under m_propModel and registered with the friend manager, and OnDrag later
 * rotates the model it reads back from that manager.
 */
using UnityEngine;

public class eyePetInfoPanel : MonoBehaviour 
{
	public GameObject m_petModel;
	public GameObject m_propModel;
	public GameObject m_modelPanel;
	public GameObject m_jobSprite;	
	public GameObject[] m_starSprite5;
	public GameObject[] m_gradSprite5;        
	public GameObject[] m_totalScoreGrad6;
	public GameObject m_spriteElement;
	public GameObject m_nameLabel;
	public GameObject m_levelLabel;	
	public GameObject m_attackLabel;
	public GameObject m_defenseLabel;
	public GameObject m_hpLabel;
	public GameObject m_descLabel;
	
	/// <summary>
	/// Request flag. Update does nothing while it is false, and it is cleared again once a pet
	/// matches.
	/// </summary>
	private bool m_isInit = false;	
	private HeaderProto.SRSBattlePets m_petInfos = null;
	private string m_strPetName = string.Empty;

	public bool Init
	{
		get 
		{
			return m_isInit;
		}		
		set
		{
			m_isInit = value;
		}
	}
	
	public HeaderProto.SRSBattlePets PetInfo
	{
		get 
		{
			return m_petInfos;
		}		
		set
		{
			m_petInfos = value;
		}
	}
	
	public string PetName
	{
		get 
		{
			return m_strPetName;
		}		
		set
		{
			m_strPetName = value;
		}
	}
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		if(false == m_isInit)
			return;
		
		if(null == m_petInfos)
			return;
		
		// Entries that are null, or whose template cannot be found, are skipped.
		for(int i=0; i < m_petInfos.m_Pets.Length; i++)
		{
			if(null == m_petInfos.m_Pets[i])
				continue;

			sdPetProperty pet_Property = sdConfDataMgr.Instance().GetPetTemplate(m_petInfos.m_Pets[i].m_TID);
			// The pet is matched by the template's display name, not by an ID, and the first match
			// wins.
			if(null != pet_Property && m_strPetName == pet_Property.Name)
			{
				SetPetInfo(m_petInfos.m_Pets[i], pet_Property);
				DestroyPetModel();
				
				//패키지 에러 때문에 추가한 패치.
				ResLoadParams param = new ResLoadParams();
				param.pos = new Vector3(0,-105,0);
				// Loads the UI variant of the pet's prefab, for example "A.prefab" becomes
				// "A_UI.prefab", at local position (0,-105,0) under the prop model.
				string ui_res = pet_Property.Res.Replace(".prefab","_UI.prefab");
				Singleton<sdResourceMgr>.Instance.LoadResourceFast(ui_res, OnPetLoadModel, param);
				// If no pet matches, the flag stays set and the list is searched again on every
				// frame.
				m_isInit = false;
				m_strPetName = string.Empty;
				break;
			}
		}
	}

	void OnPetLoadModel(ResLoadParams param, Object obj)
	{
		// A failed load leaves no model, because the previous one has already been destroyed.
		if (obj == null)
			return;
		
		m_petModel = Object.Instantiate(obj) as GameObject;
		
		m_petModel.name = "PetGrowModel";
		m_petModel.transform.parent = m_propModel.transform;
		m_petModel.transform.localPosition	= param.pos;
		
		sdConfDataMgr.Instance().SetModelScale(m_petModel);
		m_petModel.SetActive(true);
		Singleton<sdFriendMgr>.Instance.Set_PetModel(m_petModel);
		// The model is registered with the friend manager, because OnDrag reads the model back
		// from there.
		sdConfDataMgr.Instance().OnModelPlayIdleAnm(m_petModel); // idle 애니메이션 강제 실행
	}
	
	void DestroyPetModel()
	{
		if(null != m_petModel)
		{
			// Destroy takes effect at the end of the frame; the field is cleared at once so it no
			// longer points at the old model.
			GameObject.Destroy(m_petModel);
		}
		
		if(null != m_petModel)
		{
			m_petModel = null;
		}
	}

	// 펫 등급 5
	private void SetPetGrade( int pet_grade, UISprite[] graid )
	{
		// Grades start at 1, so only the sprite at index grade-1 is shown. Example: grade 3 shows
		// index 2 only; grade 0, or a grade above the array length, shows none.
		int iDemensionGrade = pet_grade - 1;
		
		for(int i = 0; i < graid.Length; i++)
		{
			if(i == iDemensionGrade)
			{
				graid[i].gameObject.SetActive(true);
			}
			else
			{
			    graid[i].gameObject.SetActive(false);

			}
		}
	}

	public void SetPetInfo(HeaderProto.SDBPET petinfo, sdPetProperty petProperty )
	{
		GameObject content_panel = m_modelPanel.gameObject;

		if(content_panel != null)
		{
			#region 펫 정보 셋팅.

			sdNewPetMgr.SetLabelColorByAbility(petProperty.Ability, m_nameLabel);
			

			// A bonus above zero is added to the name, for example "Name +2".
			int iPetAddNum = Singleton<sdNewPetMgr>.Instance.GetPetAddNumFromUp(petProperty.Up);

			if (iPetAddNum > 0)
			{
				m_nameLabel.GetComponent<UILabel>().text = petProperty.Name + " +"+iPetAddNum.ToString();
			}
			else
			{
				m_nameLabel.GetComponent<UILabel>().text = petProperty.Name;
			}

			m_levelLabel.GetComponent<UILabel>().text = "Lv."+petinfo.m_LV.ToString();			

			m_attackLabel.GetComponent<UILabel>().text = petinfo.m_TotalAttack.ToString();
			m_defenseLabel.GetComponent<UILabel>().text = petinfo.m_Def.ToString();
			
			m_hpLabel.GetComponent<UILabel>().text = petinfo.m_HP.ToString();
			
			m_descLabel.GetComponent<UILabel>().text = petProperty.Desc;

			SetJobIcon( m_jobSprite, petProperty );
			//캐릭터 등급.
			
			GameObject[] _graid = new GameObject[5];
			// m_starSprite5 and m_gradSprite5 need at least five entries, and m_totalScoreGrad6
			// needs six.
			for(int i = 0; i < 5; i++)
			{
				_graid[i] = m_starSprite5[i];
			}
			SetPetStar(_graid, petProperty, petinfo);

			UISprite[] _grade =  new UISprite[5];
			for(int i = 0; i < 5; i++)
			{
				_grade[i] = m_gradSprite5[i].GetComponent<UISprite>();
			}
			SetPetGrade( petProperty.Grade, _grade);
			
			GameObject[] power_score_sprites =  new GameObject[6];
			
			for(int i = 0; i < 6; i++)
			{
				power_score_sprites[i] = m_totalScoreGrad6[i];
			}

			// The power score is worked out from the template ID, the upgrade level and the pet
			// level, then drawn as digit sprites.
			int petScore = sdConfDataMgr.Instance().GetPetScoreByTemplateID((int)petinfo.m_TID, (int)petinfo.m_UP, (int)petinfo.m_LV);
			SetPetPower(power_score_sprites, petScore );
			UISprite elementSprite = m_spriteElement.gameObject.GetComponent<UISprite>();
			string icon_name = petProperty.get_element_sprite_name(2);
			elementSprite.spriteName = icon_name;
			
			#endregion
		}
	}

	private void SetPicNum(GameObject obj, int iNum)
	{
		// Values outside 0 to 9 leave the object unchanged, and a null object is ignored.
		if(obj != null)
		{
			if(iNum >= 0 && iNum <= 9)
			{
				string	szName = string.Format( "zl{0}" , iNum);
				obj.GetComponent<UISprite>().spriteName = szName;
				
				obj.SetActive(true);
			}
		}
	}

	private void SetPicUnVisible( GameObject obj )
	{
		if(obj != null)
		{
			obj.SetActive(false);
		}
	}

	void SetJobIcon(GameObject obj, sdPetProperty petinfo)
	{
		// Job values 1 to 4 each pick a job sprite; any other value hides the icon.
		if(petinfo.BaseJob == 1)
		{
			obj.GetComponent<UISprite>().spriteName = "zzs";
			obj.SetActive(true);
		}
		else if(petinfo.BaseJob == 2)
		{
			obj.GetComponent<UISprite>().spriteName = "zfs";
			obj.SetActive(true);
		}
		else if(petinfo.BaseJob == 3)
		{
			obj.GetComponent<UISprite>().spriteName = "zyx";
			obj.SetActive(true);
		}
		else if(petinfo.BaseJob == 4)
		{
			obj.GetComponent<UISprite>().spriteName = "zms";
			obj.SetActive(true);
		}
		else
		{
			obj.SetActive(false);
		}
	}

	/// <summary>
	/// 펫 종합 능력치.
	/// </summary>
	/// <param name='obj'>
	///  obj[0] = 10 자리 숫자
	///  obj[1] = 100 자리 숫자
	///  obj[2] = 1000 자리 숫자
	///  obj[3] = 10000 자리 숫자
	///  obj[4] = 100000 자리 숫자
	///  obj[5] = 1000000 자리 숫자
	/// </param>
	/// <param name='iValue'>
	/// I value.
	/// </param>
	private void SetPetPower(GameObject[] obj, int iValue)
	{
		// Writes the most significant digit into obj[5] and each following digit into the next
		// lower slot, then hides the unused low slots. Negative values are shown as 0, and values
		// of 1,000,000 or more are shown as 999999. Example: 4207 puts 4, 2, 0 and 7 into obj[5]
		// to obj[2] and hides obj[1] and obj[0].
		if(iValue < 0 )		//음수.
		{ // 음수 방지.
			iValue = 0;
		}
		
		if(iValue < 10 )	//0~9
		{
			// 10 자리 숫자 셋팅
			SetPicNum(obj[5],iValue);
			SetPicUnVisible(obj[4]);
			SetPicUnVisible(obj[3]);
			SetPicUnVisible(obj[2]);
			SetPicUnVisible(obj[1]);
			SetPicUnVisible(obj[0]);
		}
		else if(iValue >= 10 && iValue < 100 )	//10~99
		{
			// Sprite 셋팅
			int tensDigit = iValue / 10;	//십의 자리
			int singleDigit = iValue % 10;	//일의 자리
			SetPicNum(obj[5],tensDigit);
			SetPicNum(obj[4],singleDigit);
			SetPicUnVisible(obj[3]);
			SetPicUnVisible(obj[2]);
			SetPicUnVisible(obj[1]);
			SetPicUnVisible(obj[0]);
		}
		else if(iValue >= 100 && iValue < 1000 )	//100~999
		{	
			// Sprite 셋팅
			int hundreds = iValue / 100;	//백의 자리
			int remain = iValue % 100;
			int tensDigit = remain / 10;	//십의 자리
			int singleDigit = remain % 10;	//일의 자리
			SetPicNum(obj[5],hundreds);
			SetPicNum(obj[4],tensDigit);
			SetPicNum(obj[3],singleDigit);
			SetPicUnVisible(obj[2]);
			SetPicUnVisible(obj[1]);
			SetPicUnVisible(obj[0]);
		}
		else if(iValue >= 1000 && iValue < 10000 )	//1000~9999
		{
			// Sprite 셋팅
			int thousands = iValue / 1000;	//천의 자리
			int remain = iValue % 1000;
			int hundreds = remain / 100;	//백의 자리
			remain %= 100;
			int tensDigit = remain / 10;	//십의 자리
			int singleDigit = remain % 10;	//일의 자리
			SetPicNum(obj[5],thousands);
			SetPicNum(obj[4],hundreds);
			SetPicNum(obj[3],tensDigit);
			SetPicNum(obj[2],singleDigit);
			SetPicUnVisible(obj[1]);
			SetPicUnVisible(obj[0]);
		}
		else if(iValue >= 10000 && iValue < 100000 )	//10000~99999
		{
			// Sprite 셋팅
			int tenThousands = iValue / 10000;	//만의 자리
			int remain = iValue % 10000;
			int thousands = remain / 1000;	//천의 자리
			remain %= 1000;
			int hundreds = remain / 100;	//백의 자리
			remain %= 100;
			int tensDigit = remain / 10;	//십의 자리
			int singleDigit = remain % 10;	//일의 자리
			SetPicNum(obj[5],tenThousands);
			SetPicNum(obj[4],thousands);
			SetPicNum(obj[3],hundreds);
			SetPicNum(obj[2],tensDigit);
			SetPicNum(obj[1],singleDigit);
			SetPicUnVisible(obj[0]);
		}
		else if(iValue >= 100000 && iValue < 1000000 )	//100000~999999
		{
			// Sprite 셋팅
			int hundredThousands = iValue / 100000;	//십만의 자리
			int remain = iValue % 100000;
			int tenThousands = remain / 10000;	//만의 자리
			remain %= 10000;
			int thousands = remain / 1000;	//천의 자리
			remain %= 1000;
			int hundreds = remain / 100;	//백의 자리
			remain %= 100;
			int tensDigit = remain / 10;	//십의 자리
			int singleDigit = remain % 10;	//일의 자리
			SetPicNum(obj[5],hundredThousands);
			SetPicNum(obj[4],tenThousands);
			SetPicNum(obj[3],thousands);
			SetPicNum(obj[2],hundreds);
			SetPicNum(obj[1],tensDigit);
			SetPicNum(obj[0],singleDigit);
		}
		else
		{
			SetPicNum(obj[5],9);
			SetPicNum(obj[4],9);
			SetPicNum(obj[3],9);
			SetPicNum(obj[2],9);
			SetPicNum(obj[1],9);
			SetPicNum(obj[0],9);
		}
	}

	// 펫 등급 5
	private void SetPetStar( GameObject[] star_obj, sdPetProperty pet_info, HeaderProto.SDBPET petinfo )
	{
		for(int i = 0; i < star_obj.Length; i++)
		{
			// If any slot is null, the method returns before changing any star.
			if(star_obj[i] == null)
				return;
		}

		// Stars come from m_Br and are capped at five. Example: m_Br 3 gives the first three stars
		// "x1" and the last two "x2", and a value of 0 or less leaves all five as "x2".
		int star = petinfo.m_Br;
		int up = petinfo.m_UP;
		
		if ( star > 5)
			star = 5;	//만약 별의 수가 5개를 넘어가면 추가 준비.
		
		star_obj[0].GetComponent<UISprite>().spriteName = "x2";
		star_obj[1].GetComponent<UISprite>().spriteName = "x2";
		star_obj[2].GetComponent<UISprite>().spriteName = "x2";
		star_obj[3].GetComponent<UISprite>().spriteName = "x2";
		star_obj[4].GetComponent<UISprite>().spriteName = "x2";

		
		for(int i = 0; i < star; i++)
		{
			if(star_obj[i] != null)
			{
				star_obj[i].GetComponent<UISprite>().spriteName = "x1";
			}
		}
	}

	/// <summary>
	/// 펫 승급 이미지 표현.
	/// </summary>
	/// <param name='star_obj'>
	/// Star_obj[0] 만 있으면 됨. 나머지는 불필요.
	/// </param>
	/// <param name='pet_info'>
	/// 펫 정보
	/// </param>
	private void SetPetMaxStar( GameObject[] star_obj, sdPetProperty pet_info)
	{
		sdHashtable hash = null;
		int pet_id = (int)pet_info.TemplateID;		//템플릿 ID.
		// Looks up the upgrade table under pet_id*100 + up, trying up = 10, 6, 3, 1 and 0 in turn
		// because the loop subtracts 4, 3, 2 and 1. The first hit maps 10 to 5, 6 to 4, 3 to 3, 1
		// to 2 and 0 to 1.
		int up = 10;
		
		int imageCount = 0;
		int remainCount = 0;
		float posx = 0.0f;
		float sprite_size = star_obj[0].GetComponent<UISprite>().width * 1.0f;

		for(int i = 4; i >= 0; i--)
		{
			hash = sdConfDataMgr.Instance().GetPetUp( pet_id*100 + up);
			if( hash == null )
			{
				up -= i;
			}
			else
			{
				if( up == 10 )
				{
					up = 5;
				}
				else if( up == 6 )
				{
					up = 4;
				}
				else if( up == 3 )
				{
					up = 3;
				}
				else if( up == 1 )
				{
					up = 2;
				}
				else if( up == 0 )
				{
					up = 1;
				}
				
				break;
			}
		}
		
		// Each step below 5 adds half a sprite width to x, so x = 90 + sprite_size*(5-up)/2.
		// Example: up 3 with a width of 20 gives x = 110.
		if( up == 5 )
		{
			// 중간 부터
			posx = 90.0f;
			star_obj[0].GetComponent<UISprite>().transform.localPosition = new Vector3(posx, -40.0f, 0.0f);; 
		}
		else if( up == 4 )
		{
			// 중간보다 0.5sprite_size 만큼 왼쪽
			posx = 90.0f + sprite_size * 0.5f;
			star_obj[0].GetComponent<UISprite>().transform.localPosition = new Vector3(posx, -40.0f, 0.0f);; 
		}
		else if( up == 3 )
		{
			// 중간보다 1sprite_size 만큼 왼쪽
			posx = 90.0f + sprite_size * 1.0f;
			star_obj[0].GetComponent<UISprite>().transform.localPosition = new Vector3(posx, -40.0f, 0.0f);; 
		}
		else if( up == 2 )
		{
			// 중간보다 1.5sprite_size 만큼 왼쪽
			posx = 90.0f + sprite_size * 1.5f;
			star_obj[0].GetComponent<UISprite>().transform.localPosition = new Vector3(posx, -40.0f, 0.0f);; 
		}
		else if( up == 1 )
		{
			// 중간보다 2.0sprite_size 만큼 왼쪽
			posx = 90.0f + sprite_size * 2.0f;
			star_obj[0].GetComponent<UISprite>().transform.localPosition = new Vector3(posx, -40.0f, 0.0f);; 
		}

		// Shows the first up-1 children of star_obj[0] and hides the children from index 3 down to
		// up-1. Example: up 3 shows children 0 and 1 and hides 2 and 3, so at least four children
		// are needed.
		imageCount = up - 1;
		remainCount = imageCount - 1;
		
		star_obj[0].SetActive(true);

		for(int i = 0; i < imageCount; i++)
		{
			star_obj[0].transform.GetChild(i).gameObject.SetActive(true);
		}

		for(int i = 3; i > remainCount; i--)
		{
			star_obj[0].transform.GetChild(i).gameObject.SetActive(false);
		}
	}

	void OnDrag(Vector2 delta)
	{
		// Only the object named "propModel" reacts. It rotates the model around Y by half the
		// horizontal drag, for example delta.x 40 turns it by -20 degrees.
		if("propModel" == gameObject.name)
		{
			m_petModel = Singleton<sdFriendMgr>.Instance.Get_PetModel();
			
			if(null == m_petModel)
				return;

			m_petModel.transform.Rotate(0.0f , -delta.x/2.0f , 0.0f);
		}
	}

	public void ClosePetInfol()
	{
		// Destroys the model before hiding the panel, so reopening the panel loads a new model.
		DestroyPetModel();
		gameObject.SetActive(false);
	}
}
