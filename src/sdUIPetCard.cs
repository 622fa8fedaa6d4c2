/*
 * Renders one pet card in a Unity UI and animates its action button. ReflashPetIconUI copies the
 * template id, DB id and paper counts from an SPetSmallClass into the public fields, then builds
 * the frame, grade marks, stars, name, element badge, power digits, button art and red point from
 * that data and the pet template. Update reads the cached DB id and paper counts every frame to
 * pulse btnWORD while the card is ready to be made, and uses bNeedSet to restore its scale once
 * that stops. The icon's sprite name is set right away, but its atlas arrives later through
 * OnSetAtlas. OnClick asks the grow panel to turn off selection marks before showing this card's
 * own mark.
 */
using System;
using UnityEngine;

public class sdUIPetCard : MonoBehaviour {

	public uint	m_iTemplateID = 0;
	public ulong m_uuDBID	= 0;
	/// <summary>
	/// Paper counts copied from the pet data. The card counts as ready when current is at least max
	/// and max is above 0, so a max of 0 is never ready.
	/// </summary>
	public int m_iCurPaperNum = 0;
	public int m_iMaxPaperNum = 0;
	public GameObject bg;
	public GameObject type;
	public GameObject team;
	public GameObject txtName;
	public GameObject txtDesc;
	public GameObject color;
	public GameObject icon;
	public GameObject lineDesc;
	/// <summary>
	/// star0 is the anchor for SetPetStar: the other stars are placed relative to star0's x
	/// position, and star0 itself is never moved.
	/// </summary>
	public GameObject star0;
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	public GameObject star4;
	public GameObject tpNum;
	public GameObject expBar;
	public GameObject txtLevel;
	public GameObject paperBar;
	public GameObject txtNum;
	public GameObject born;
	public GameObject canborn;
	public GameObject notborn;
	public GameObject zlBg;
	/// <summary>
	/// Power digit slots. SetPetPowerValue fills them from num5 downward, so num5 always holds the
	/// most significant digit.
	/// </summary>
	public GameObject num5;
	public GameObject num4;
	public GameObject num3;
	public GameObject num2;
	public GameObject num1;
	public GameObject num0;
	public GameObject btnBG;
	public GameObject btnWORD;
	public GameObject redPoint;
	public UILocalize wordKey;
	/// <summary>
	/// SetPetGrade turns on only the entry at index Grade - 1.
	/// </summary>
	public UISprite [] m_grade;
	public GameObject elementObject;				//属性
	public GameObject selectObject;					//选中标记
	public sdUIPetWarCard m_icon2;
	public int index = -1;
	/// <summary>
	/// Pulse phase in seconds, running through one 0 to 1 cycle. It is not reset when pulsing
	/// stops, so a later pulse resumes from the stored phase.
	/// </summary>
	private float fTime = 0f;
	/// <summary>
	/// Peak extra scale, so the button grows to at most 1.2.
	/// </summary>
	private float num = 0.2f;
	/// <summary>
	/// Set while pulsing so the scale is restored only once after pulsing ends, not every frame.
	/// </summary>
	private bool bNeedSet = false;

	void Awake() {
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    // 符文为0 并且已制卡，跳动
	    if (gameObject.activeSelf)
	    {
	        
	        // The pulse runs only for a card with DB id 0 whose paper count has reached a nonzero
	        // max.
	        if (this.m_uuDBID == 0 && m_iCurPaperNum >= m_iMaxPaperNum && m_iMaxPaperNum > 0)
	        {
	            if (fTime <= 0.5f)
	            {
	                // Rising half of the cycle. For example, fTime 0.25 gives 1 + 0.2 * 0.5 = 1.1.
	                float fScale = 1f + num * (fTime / 0.5f);
	                if (btnWORD != null)
	                {
	                    btnWORD.transform.localScale = new Vector3(fScale, fScale, fScale);
	                }
	            }
	            else if (fTime > 0.5f && fTime <= 1f)
	            {
	                // Falling half of the cycle. For example, fTime 0.75 gives 1 + 0.2 * 0.25 /
	                // 0.5 = 1.1, and fTime 1 gives back 1.
	                float fScale = 1f + num * (1f - fTime)/0.5f;
	                if (btnWORD != null)
	                {
	                    btnWORD.transform.localScale = new Vector3(fScale, fScale, fScale);
	                }
	            }
	            // Unscaled time keeps the pulse moving even when Time.timeScale is 0.
	            fTime += Time.unscaledDeltaTime;

	            // Any overshoot past 1 is dropped, and the cycle restarts from scale 1.
	            if (fTime > 1f)
	            {
	                fTime = 0;
	            }
	            bNeedSet = true;
	        }
	        else if(bNeedSet)
	        {
	            // Cleared first so the reset runs once.
	            bNeedSet = false;
	            if (btnWORD != null)
	            {
                    btnWORD.transform.localScale = Vector3.one;
	            }
	        }
	    }

	}

	void OnClick() {
		// If the grow panel is found, its mark-clearing call runs before this card shows its mark.
		// If the panel isn't found, this card's mark is shown without that call.
		sdUIPetGrowPnl pnlGrow = UIMgr.Get<sdUIPetGrowPnl>(eUI.PET_GROW);
		if(pnlGrow){
			pnlGrow.Turn_off_selection_mark();
		}
		ShowSelectObject (true);

		return;
	}

	void SetPetGrade( int nGrade )
	{
		// Example: Grade 3 shows m_grade[2] and hides the rest. A grade of 0, or one above the
		// array length, hides every entry.
		int nSetID = nGrade - 1;
		for (int i = 0; i < m_grade.Length; i++)
		{
			if (i == nSetID)
			{
				m_grade[i].gameObject.SetActive(true);
			}
			else
			{
				m_grade[i].gameObject.SetActive(false);
			}
		}
	}
	
	// 刷新
	public void ReflashPetIconUI(SPetSmallClass petData) {
		// A null pet clears the cached ids and counts, resets index to -1 and hides the card.
		// Update then stops pulsing, because the max paper count is 0.
		if (petData == null)
		{
			m_iTemplateID = 0;
			m_uuDBID = 0;
			index = -1;
			m_iCurPaperNum = 0;
			m_iMaxPaperNum = 0;
			gameObject.SetActive(false);
			return;
		}
		m_iTemplateID = petData.iTemplateID;
		m_uuDBID = petData.uuPetDBID;
		m_iCurPaperNum = petData.iCurPaperNum;
		m_iMaxPaperNum = petData.iMaxPaperNum;
		
		gameObject.SetActive(true);
		
		sdPetProperty petProperty = sdConfDataMgr.Instance().GetPetTemplate(m_iTemplateID);
		// A missing template returns after the card is already active and its fields are updated,
		// so the previous visuals stay on screen.
		if(petProperty == null) return;
		// bg, color, lineDesc and icon are dereferenced below without null checks, so all four
		// must be assigned.
		UISprite m_bg = bg.GetComponent<UISprite>();
		UISprite m_color = color.GetComponent<UISprite>();
		UISprite m_lineDesc = lineDesc.GetComponent<UISprite>();
		UISprite m_icon = icon.GetComponent<UISprite>();
		// A FrameGrade outside 1 to 3 keeps whatever sprites the card showed before.
		switch (petProperty.FrameGrade)
		{
		case 1: // 绿
			m_bg.spriteName = "pet_mainframe_01";
			m_lineDesc.spriteName = "pet_name_01";
			break;
		case 2: // 蓝
			m_bg.spriteName = "pet_mainframe_02";
			m_lineDesc.spriteName = "pet_name_02";
			break;
		case 3: // 紫
			m_bg.spriteName = "pet_mainframe_03";
			m_lineDesc.spriteName = "pet_name_03";
			break;
		}
		
		// Grades 1 to 5 map to FrameC0 to FrameC4. Any other grade keeps the previous frame
		// colour.
		switch (petProperty.Grade)
		{
		case 1:
			m_color.spriteName = "FrameC0";
			break;
		case 2:
			m_color.spriteName = "FrameC1";
			break;
		case 3:
			m_color.spriteName = "FrameC2";
			break;
		case 4:
			m_color.spriteName = "FrameC3";
			break;
		case 5:
			m_color.spriteName = "FrameC4";
			break;
		default:			
			break;
		}

		SetPetGrade(petProperty.Grade);

		// 出战标记
		if(team){
			team.SetActive( false );
			if(m_uuDBID != 0 && petData.bIsCalled == true){
				bool b = Singleton<sdNewPetMgr>.Instance.Is_arrange_any_book(m_uuDBID);
				if(b){
					team.SetActive( true );
				}
			}
		}

		if(txtName){
			// Example: name "X" with iAdd 2 is shown as "X+2". An iAdd of 0 or less shows the bare
			// name.
			int iAdd = Singleton<sdNewPetMgr>.Instance.GetPetAddNumFromUp(petData.iJinhua);
			if(iAdd > 0)
			{
				txtName.GetComponent<UILabel>().text = petData.strName + "+"+ iAdd.ToString();
			}
			else
			{
				txtName.GetComponent<UILabel>().text = petData.strName;
			}
		}
		if(txtDesc){
			txtDesc.GetComponent<UILabel>().text = petData.strDesc;
		}
		
		// The star count comes from iTupo.
		SetPetStar(petData.iTupo);

		if(icon){
			m_icon.spriteName = petProperty.Icon;
			// The sprite name is set now, and the atlas is assigned later when OnSetAtlas runs.
			sdConfDataMgr.Instance().LoadItemAtlas(petProperty.IconItemId, new ResLoadDelegate(this.OnSetAtlas));
		}


		// ulong.MaxValue selects the not-owned branch below. Every other DB id takes this branch.
		if(petData.uuPetDBID != ulong.MaxValue)
		{
			if(icon){
				icon.GetComponent<UISprite>().color = Color.white;
			}
			// Example: iTupo 3 shows sprite "t3". An iTupo of 0 hides the badge.
			if(tpNum != null && tpNum){
				if(petData.iTupo == 0){
					tpNum.SetActive(false);
				}else{
					string iconSign = string.Format("t{0}",petData.iTupo);
					tpNum.GetComponent<UISprite>().spriteName = iconSign;
					tpNum.SetActive(true);
				}	
			}
			if(born != null && born){
				born.SetActive(false);
			}
			if(zlBg){
				zlBg.SetActive(true);
				// The score is looked up by DB id and drawn digit by digit.
				int nScore = sdConfDataMgr.Instance().GetPetScore(m_uuDBID);
				SetPetPowerValue(nScore);
			}
			
			if(btnWORD){
				btnWORD.GetComponent<UISprite>().spriteName = "Tts";
			}
			if(btnWORD){
				// wordKey is fetched again from btnWORD's children on each refresh before its key
				// is set.
				wordKey = btnWORD.GetComponentInChildren<UILocalize>();
				wordKey.key = "30";
			}

			if(redPoint){
				bool bRed = false;
				// Red point rule: tupo readiness is checked first, and jinhua is queried only when
				// tupo returns false.
				bRed = Singleton<sdNewPetMgr>.Instance.IsPetCanTupo(m_uuDBID);
				if(bRed == false){
					bRed = Singleton<sdNewPetMgr>.Instance.IsPetCanJinhua(m_uuDBID);
				}
				redPoint.SetActive(bRed);
			}
		}else{
			// 未拥有
			if(icon){
				// Dims the icon to about 39% grey at full alpha.
				icon.GetComponent<UISprite>().color = new Color(100f/255f,100f/255f,100f/255f,1);
			}
			if(tpNum != null && tpNum){
				tpNum.SetActive(false);
			}
			
			if(born != null && canborn != null && notborn != null){
				// Same ready test that Update uses: one of canborn or notborn is shown, and born
				// is turned on in both cases.
				if(m_iCurPaperNum >= m_iMaxPaperNum && m_iMaxPaperNum > 0){
					canborn.SetActive(true);
					notborn.SetActive(false);
				}else{
					canborn.SetActive(false);
					notborn.SetActive(true);
				}
				born.SetActive(true);
			}
			if(zlBg){
				zlBg.SetActive(false);
			}
			// The button sprite and localisation key switch between the ready and not-ready
			// states, and both paths overwrite wordKey.
			if(m_iCurPaperNum >= m_iMaxPaperNum && m_iMaxPaperNum > 0){ // 制卡
				if(btnWORD){
					btnWORD.GetComponent<UISprite>().spriteName = "Tzh";
				}
				if(btnWORD){
					wordKey = btnWORD.GetComponentInChildren<UILocalize>();
					wordKey.key = "242";
				}
			}else{
				if(btnWORD){
					btnWORD.GetComponent<UISprite>().spriteName = "Tck";
				}
				if(btnWORD){
					wordKey = btnWORD.GetComponentInChildren<UILocalize>();
					wordKey.key = "201";
				}
			}

			if(redPoint){
				redPoint.SetActive(false);
			}
		}

		// When the element has no known badge, the badge object is hidden instead of keeping an
		// old sprite.
		if(elementObject!=null){
			UISprite sp = elementObject.GetComponent<UISprite>();
			string resName = GetPetElementResourcePath(petProperty);
			if(resName.Length>0){
				sp.spriteName = resName;
				sp.gameObject.SetActive (true);
			}else{
				sp.gameObject.SetActive(false);
			}
		}
	}
	
	public void SetPetStar(int _colorStar){
		// Returns without changes unless all five stars are assigned.
		if(star0 == null || star1 == null || star2 == null || star3 == null || star4 == null){
			return;
		}
		
		// 初始全部复原
		star0.GetComponent<UISprite>().spriteName = "xx";
		star1.GetComponent<UISprite>().spriteName = "xx";
		star2.GetComponent<UISprite>().spriteName = "xx";
		star3.GetComponent<UISprite>().spriteName = "xx";
		star4.GetComponent<UISprite>().spriteName = "xx";
		
		// One star width in local units is used as the spacing step.
		float offset = star0.GetComponent<UISprite>().width * 1.0f;
		
		// Visible stars are centred on star0.x + 2 * offset, the middle of five slots. For
		// example, 2 stars sit at 1.5 and 2.5 widths, and 4 stars at 0.5 to 3.5 widths.
		if(_colorStar == 0){
			star0.SetActive(false);
			star1.SetActive(false);
			star2.SetActive(false);
			star3.SetActive(false);
			star4.SetActive(false);
		}else if(_colorStar == 1){
			star0.SetActive(false);
			star1.SetActive(false);
			star2.SetActive(true);
			star2.transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + offset * 2f,star2.GetComponent<UISprite>().transform.localPosition.y,star2.GetComponent<UISprite>().transform.localPosition.z);
			star3.SetActive(false);
			star4.SetActive(false);
		}else if(_colorStar == 2){
			star0.SetActive(false);
			star1.SetActive(false);
			star2.SetActive(true);
			star3.SetActive(true);

			star2.transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + offset * 1.5f,star2.GetComponent<UISprite>().transform.localPosition.y,star2.GetComponent<UISprite>().transform.localPosition.z);
			star3.transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + offset * 2.5f,star3.GetComponent<UISprite>().transform.localPosition.y,star3.GetComponent<UISprite>().transform.localPosition.z);
			star4.SetActive(false);
		}else if(_colorStar == 3){
			star0.SetActive(false);
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(true);

			star1.transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + offset * 1.0f,star1.GetComponent<UISprite>().transform.localPosition.y,star1.GetComponent<UISprite>().transform.localPosition.z);
			star2.transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + offset * 2f,star2.GetComponent<UISprite>().transform.localPosition.y,star2.GetComponent<UISprite>().transform.localPosition.z);
			star3.transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + offset * 3f,star3.GetComponent<UISprite>().transform.localPosition.y,star3.GetComponent<UISprite>().transform.localPosition.z);
			star4.SetActive(false);
		}else if(_colorStar == 4){
			star0.SetActive(false);
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(true);
			star4.SetActive(true);

			star1.transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + offset * 0.5f,star1.GetComponent<UISprite>().transform.localPosition.y,star1.GetComponent<UISprite>().transform.localPosition.z);
			star2.transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + offset * 1.5f,star2.GetComponent<UISprite>().transform.localPosition.y,star2.GetComponent<UISprite>().transform.localPosition.z);
			star3.transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + offset * 2.5f,star3.GetComponent<UISprite>().transform.localPosition.y,star3.GetComponent<UISprite>().transform.localPosition.z);
			star4.transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + offset * 3.5f,star4.GetComponent<UISprite>().transform.localPosition.y,star4.GetComponent<UISprite>().transform.localPosition.z);
		}else if(_colorStar == 5){
			star0.SetActive(true);
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(true);
			star4.SetActive(true);
			
			star1.transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + offset * 1.0f,star1.GetComponent<UISprite>().transform.localPosition.y,star1.GetComponent<UISprite>().transform.localPosition.z);
			star2.transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + offset * 2.0f,star2.GetComponent<UISprite>().transform.localPosition.y,star2.GetComponent<UISprite>().transform.localPosition.z);
			star3.transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + offset * 3.0f,star3.GetComponent<UISprite>().transform.localPosition.y,star3.GetComponent<UISprite>().transform.localPosition.z);
			star4.transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + offset * 4.0f,star4.GetComponent<UISprite>().transform.localPosition.y,star4.GetComponent<UISprite>().transform.localPosition.z);
		}else {
			star0.SetActive(true);
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(true);
			star4.SetActive(true);
			
			star1.transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + offset * 1.0f,star1.GetComponent<UISprite>().transform.localPosition.y,star1.GetComponent<UISprite>().transform.localPosition.z);
			star2.transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + offset * 2.0f,star2.GetComponent<UISprite>().transform.localPosition.y,star2.GetComponent<UISprite>().transform.localPosition.z);
			star3.transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + offset * 3.0f,star3.GetComponent<UISprite>().transform.localPosition.y,star3.GetComponent<UISprite>().transform.localPosition.z);
			star4.transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + offset * 4.0f,star4.GetComponent<UISprite>().transform.localPosition.y,star4.GetComponent<UISprite>().transform.localPosition.z);
		}
		
	}	
	
	private void OnSetAtlas(ResLoadParams param, UnityEngine.Object obj)
	{
		// Unity overrides == so a destroyed component compares equal to null. This check drops
		// callbacks that arrive after the card has been destroyed.
		if (this == null)
		{
			return;
		}
		// A loaded object that isn't a UIAtlas is ignored.
		UIAtlas rAtlas = obj as UIAtlas;
		if (rAtlas != null && icon != null)
		{
			icon.GetComponent<UISprite>().atlas = rAtlas;
		}
		
	}
	public string GetPetElementResourcePath( sdPetProperty _data ){
		string resPath = string.Empty;
		// Matching is exact against the five names. Any other element returns string.Empty, which
		// ReflashPetIconUI treats as no badge.
		if( _data.Element.CompareTo("Fire") == 0 )
			resPath = "Fire1";
		else if( _data.Element.CompareTo("Water") == 0 )
			resPath = "Water1";
		else if( _data.Element.CompareTo("Wood") == 0 )
			resPath = "Wood1";
		else if( _data.Element.CompareTo("Light") == 0 )
			resPath = "Light1";
		else if( _data.Element.CompareTo("Dark") == 0 )
			resPath = "Dark1";

		return resPath;
	}

	public void SetPetPowerValue( int iValue )
	{
		// Negative scores are drawn as 0.
		if (iValue < 0)
		{
			iValue = 0;
		}
		// Digits are left-aligned from num5 and unused slots are hidden. Example: 4821 gives 4, 8,
		// 2, 1 in num5 to num2, and num1 and num0 are hidden.
		if (iValue < 10)
		{
			SetPicNum(num5, iValue );
			SetPicUnVisible(num4 );
			SetPicUnVisible(num3 );
			SetPicUnVisible(num2 );
			SetPicUnVisible(num1 );
			SetPicUnVisible(num0 );
		}
		else if ( iValue >= 10 && iValue < 100 )
		{
			int iNum5 = iValue / 10;
			int iNum4 = iValue % 10;
			
			SetPicNum(num5, iNum5 );
			SetPicNum(num4, iNum4 );
			SetPicUnVisible(num3 );
			SetPicUnVisible(num2 );
			SetPicUnVisible(num1 );
			SetPicUnVisible(num0 );
		} 
		else if ( iValue >= 100 && iValue < 1000 )
		{
			int iNum5 = iValue / 100;
			int iNum4_temp = iValue % 100;
			int iNum4 = iNum4_temp / 10;
			int iNum3 = iNum4_temp % 10;
			
			SetPicNum(num5, iNum5 );
			SetPicNum(num4, iNum4 );
			SetPicNum(num3, iNum3 );
			SetPicUnVisible(num2 );
			SetPicUnVisible(num1 );
			SetPicUnVisible(num0 );
		} 
		else if ( iValue >= 1000 && iValue < 10000 )
		{
			int iNum5 	= iValue / 1000;
			int iNum4_temp = iValue % 1000;
			int iNum4	= iNum4_temp/100;
			iNum4_temp = iNum4_temp%100;
			int iNum3	= iNum4_temp / 10;
			int iNum2	= iNum4_temp % 10;
			
			SetPicNum(num5, iNum5 );
			SetPicNum(num4, iNum4 );
			SetPicNum(num3, iNum3 );
			SetPicNum(num2, iNum2 );
			SetPicUnVisible(num1 );
			SetPicUnVisible(num0 );
		} 
		else if ( iValue >= 10000 && iValue < 100000 )
		{
			// Each step splits off the leading digit and keeps the remainder. Example: 52307 gives
			// 5, then 2307 gives 2, then 307 gives 3, then 07 gives 0 and 7.
			int iNum5 	= iValue / 10000;
			int iNum4_temp = iValue % 10000;
			int iNum4	= iNum4_temp / 1000;
			iNum4_temp %= 1000;
			int iNum3	= iNum4_temp/100;
			iNum4_temp %= 100;
			int iNum2 	= iNum4_temp / 10;
			int iNum1	= iNum4_temp % 10;
			
			SetPicNum(num5, iNum5 );
			SetPicNum(num4, iNum4 );
			SetPicNum(num3, iNum3 );
			SetPicNum(num2, iNum2 );
			SetPicNum(num1, iNum1 );
			SetPicUnVisible(num0 );
		} 
		else if ( iValue >= 100000 && iValue < 1000000 )
		{
			int iNum5 	= iValue / 100000;
			int iNum4_temp = iValue % 100000;
			int iNum4	= iNum4_temp / 10000;
			iNum4_temp %= 10000;
			int iNum3	= iNum4_temp / 1000;
			iNum4_temp %= 1000;
			int iNum2	= iNum4_temp/100;
			iNum4_temp %= 100;
			int iNum1 	= iNum4_temp / 10;
			int iNum0	= iNum4_temp % 10;
			
			SetPicNum(num5, iNum5 );
			SetPicNum(num4, iNum4 );
			SetPicNum(num3, iNum3 );
			SetPicNum(num2, iNum2 );
			SetPicNum(num1, iNum1 );
			SetPicNum(num0, iNum0 );
		}
		else if (iValue >= 1000000)
		{
			// Scores of one million or more are capped to 999999 on screen.
			SetPicNum(num5, 9 );
			SetPicNum(num4, 9 );
			SetPicNum(num3, 9 );
			SetPicNum(num2, 9 );
			SetPicNum(num1, 9 );
			SetPicNum(num0, 9 );
		}
	}

	public void SetPicNum(GameObject obj, int iNum )
	{
		
		if (obj != null)
		{
			// Values outside 0 to 9 are ignored, so the slot keeps its previous sprite and
			// visibility.
			if (iNum >= 0 && iNum <= 9)
			{
				// Digit n uses the sprite named "zl" followed by n, for example "zl7".
				string name = string.Format("zl{0}", iNum);
				obj.GetComponent<UISprite>().spriteName = name;
				obj.SetActive(true);
			}
		}
	}

	public void SetPicUnVisible(GameObject obj)
	{
		
		if (obj != null)
		{
			obj.SetActive(false);
		}
	}

	/// <summary>
	/// Null-tolerant, so cards without a selection marker can be clicked safely.
	/// </summary>
	public void ShowSelectObject(bool show ){
		if( selectObject != null ){
			selectObject.SetActive( show );
		}
	}
}
