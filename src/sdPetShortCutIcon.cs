/*
 * Drives one pet-team shortcut widget with two pet slots; three sibling instances named PetTeam0,
 * PetTeam1 and PetTeam2 sit under the same parent and are found by those names. Awake caches the
 * child sprites and objects and reads the siblings' layout, and InitPetTeam resets each slot from
 * pet availability. Clicking a team (OnClick, then Click_with_cool_time) deactivates the other
 * two, activates this one, and rotates all three among the TOP, LEFT and RIGHT places with short
 * tweens. Every frame, the active team refreshes its HP bars and the inactive teams count down
 * their summon cooldown. When both slots of the active team are dead or empty, control passes to
 * the first sibling that still has HP.
 */
using UnityEngine;

public class sdPetShortCutIcon : MonoBehaviour
{
	//======================================================================
	//	Member Variable
	//======================================================================

	//--------------------------------------------------
	//	cool time setting
	//--------------------------------------------------
	private const float		COOL_TIME_MAX				= 5f;
	/// <summary>
	/// Seconds left before this team may be summoned again. Deactive_team sets it to COOL_TIME_MAX
	/// or 0, Update_my_pet_when_deactive counts it down, and OnClick refuses while it is above
	/// zero.
	/// </summary>
	private float			m_fCool_time_to_summon		= 0f;
	/// <summary>
	/// True for the team whose pets are currently summoned. It decides which per-frame update runs.
	/// </summary>
	private bool			m_isActive					= false;


	//--------------------------------------------------
	//	pet DBID
	//--------------------------------------------------
	public ulong		m_Pet_DBID_1				= 0;
	/// <summary>
	/// DBIDs of the two pets in this team. Each is passed through sdNewPetMgr.Is_available before
	/// the slot is treated as holding a pet.
	/// </summary>
	public ulong		m_Pet_DBID_2				= 0;

	//--------------------------------------------------
	//	remember which slot is dead	(True: dead	False: alive)
	//--------------------------------------------------	
	public bool			m_is_slot_1_dead			= false;		// v1.1
	/// <summary>
	/// These flags are set in Update_my_pet_when_active when a pet's HP reaches zero. They stay set
	/// until InitPetTeam, and while set, that slot's HP and cooldown bars are left unchanged.
	/// </summary>
	public bool			m_is_slot_2_dead			= false;		// v1.1


	//--------------------------------------------------
	//	cool time & hp bar
	//--------------------------------------------------
	private UISprite	m_sp_cool_time_1			= null;
	/// <summary>
	/// Cooldown fill 1 means waiting and 0 means ready. HP fill is current HP divided by max HP.
	/// </summary>
	private UISprite	m_sp_cool_time_2			= null;
	private UISprite	m_sp_hp_1					= null;
	private UISprite	m_sp_hp_2					= null;


	//--------------------------------------------------
	//	for Gameobject
	//--------------------------------------------------
	private GameObject	m_GO_Lock_1					= null;
	/// <summary>
	/// Lock overlay is shown on a slot whose DBID is not available.
	/// </summary>
	private GameObject	m_GO_Lock_2					= null;
	/// <summary>
	/// Ready effects mark a slot as summonable once the cooldown has ended.
	/// </summary>
	private GameObject	m_GO_ready_effect_1			= null;
	private GameObject	m_GO_ready_effect_2			= null;
    private GameObject  m_ElementObject1            = null;
    private GameObject  m_ElementObject2            = null;



	//--------------------------------------------------
	//	ETC
	//--------------------------------------------------
	public bool			m_isEmpty					= true;			// for sdUiCharacter (empty : when each UI Slot is created to avoid mistouch)
	/// <summary>
	/// All three sibling teams, this one included, in PetTeam0..2 order. Awake fills this array, so
	/// all three children must exist under the parent.
	/// </summary>
	private sdPetShortCutIcon[] m_All_team_icons    = new sdPetShortCutIcon[3];
	/// <summary>
	/// Per-slot cover that is shown over a pet whose HP has reached zero.
	/// </summary>
	private GameObject[] m_obj_cover                = new GameObject[2];


	/// <summary>
	/// Template id held between Active_team and the delayed PlayPetVoice, then reset to 0.
	/// </summary>
	private uint		m_petTemplateID				= 0;


	//======================================================================
	//	Property
	//======================================================================
	//--------------------------------------------------
	//	v1.2) Enum variable
	//--------------------------------------------------
	public enum ACTIVE_STATE
	{
		NONE = -1,
		TOP = 0,
		LEFT,
		RIGHT,
	}
	/// <summary>
	/// Place of the clicked team at click time. It is copied to every team before Deactive_team and
	/// Active_team so changeActiveState can rotate them, then reset to NONE.
	/// </summary>
	public ACTIVE_STATE	selteam_state				= ACTIVE_STATE.NONE;
	/// <summary>
	/// Current place of this team. changeTeamScale, changeTeamPosition and OnChangeActiveTeamFinish
	/// all read it.
	/// </summary>
	public ACTIVE_STATE	_activestate				= ACTIVE_STATE.NONE;				//현재 위치(상, 좌, 우)
	public ACTIVE_STATE	ActiveState
	{
		get
		{
			return _activestate;
		}
		set
		{
			_activestate = value;
		}
	}
	//--------------------------------------------------
	//	v1.2) Boxcollider variable
	//--------------------------------------------------
	public BoxCollider	m_col_1						= null;
	public BoxCollider	m_col_2						= null;


	//--------------------------------------------------
	//	v1.2) Team place, scale
	//--------------------------------------------------
	public Vector3		POS_ACTIVE_TEAM				= new Vector3(-183, -59, 0);
	public Vector3		POS_DEACTIVE_TEAM_LEFT		= new Vector3(-248, -128, 0);
	public Vector3		POS_DEACTIVE_TEAM_RIGHT		= new Vector3(-131, -128, 0);

	public Vector3		SCALE_ACTIVE_TEAM			= new Vector3(1, 1, 1);
	public Vector3		SCALE_DEACTIVE_TEAM			= new Vector3(0.7f, 0.7f, 0.7f);	

	//--------------------------------------------------
	//	v1.4) actor for pet xp skills
	//--------------------------------------------------
	public sdGameMonster[]	m_actors				= new sdGameMonster[2];

	//======================================================================
	//	function
	//======================================================================
	//----------------------------------------------------------------------
	/*! @breif Unity Basic Function
		@param none
		@return void
	*/
	private void Awake()
	{
		// This guard runs the lookups once. The prefab must contain each of these child paths.
		if(m_sp_cool_time_1 == null)
		{
			m_sp_cool_time_1	= this.transform.FindChild("Pet1/cd").GetComponent<UISprite>();
			m_sp_cool_time_2	= this.transform.FindChild("Pet2/cd").GetComponent<UISprite>();
			m_sp_hp_1			= this.transform.FindChild("Pet1/Hp").GetComponent<UISprite>();
			m_sp_hp_2			= this.transform.FindChild("Pet2/Hp").GetComponent<UISprite>();			
            m_obj_cover[0]		= this.transform.FindChild("Pet1/cover").gameObject;
            m_obj_cover[1]      = this.transform.FindChild("Pet2/cover").gameObject;
            m_GO_Lock_1			= this.transform.FindChild("Pet1/sp_lock").gameObject;
			m_GO_Lock_2			= this.transform.FindChild("Pet2/sp_lock").gameObject;
			m_GO_ready_effect_1	= this.transform.FindChild("Pet1/effect_ready").gameObject;
			m_GO_ready_effect_2	= this.transform.FindChild("Pet2/effect_ready").gameObject;
            m_ElementObject1    = this.transform.FindChild("Pet1/Element").gameObject;
            m_ElementObject2    = this.transform.FindChild("Pet2/Element").gameObject;

			m_col_1				= this.transform.FindChild("Pet1/Bg1").gameObject.GetComponent<BoxCollider>();
			m_col_2				= this.transform.FindChild("Pet2/Bg1").gameObject.GetComponent<BoxCollider>();

			Transform parent = transform.parent;
			// Layout comes from the siblings. PetTeam0 gives the TOP position and scale, PetTeam1
			// gives the LEFT position and the shared side scale, and PetTeam2 gives only the RIGHT
			// position. Every instance reads the same values, so all three agree.
			for(int i = 0; i < 3; i++)
			{
				m_All_team_icons[i] = EyeUtil.FindChild(parent, "PetTeam" + i).GetComponent<sdPetShortCutIcon>();
				if( m_All_team_icons[i].name == "PetTeam0")
				{
					POS_ACTIVE_TEAM		= m_All_team_icons[i].transform.localPosition;
					SCALE_ACTIVE_TEAM	= m_All_team_icons[i].transform.localScale;
				}
				else if( m_All_team_icons[i].name == "PetTeam1")
				{
					POS_DEACTIVE_TEAM_LEFT	= m_All_team_icons[i].transform.localPosition;					
					SCALE_DEACTIVE_TEAM		= m_All_team_icons[i].transform.localScale;
				}
				else if( m_All_team_icons[i].name == "PetTeam2")
				{
					POS_DEACTIVE_TEAM_RIGHT   = m_All_team_icons[i].transform.localPosition;
				}
			}
		}
	}

	//----------------------------------------------------------------------
	/*! @breif Call when page is started
		@param none
		@return void
	*/
	public void InitPetTeam()
	{
		//-----------------------------
		// init == Deactive_team
		//-----------------------------
		m_fCool_time_to_summon				= 0f;
		m_isActive							= false;
		m_is_slot_1_dead					= false;
		m_is_slot_2_dead					= false;

		//cool time and hp bar (init, either it exist or not)
		if( sdNewPetMgr.Is_available(m_Pet_DBID_1) == false )
		{
			m_sp_cool_time_1.fillAmount		= 1f;						// 대기 쿨이 채워지는거.
			m_sp_hp_1.fillAmount			= 0f; 
			m_GO_Lock_1.SetActive(true);					
			m_obj_cover[0].SetActive(false);
		}
		else
		{
			m_sp_cool_time_1.fillAmount		= 0f;
			m_sp_hp_1.fillAmount			= 1f;
			m_GO_Lock_1.SetActive(false);
			m_obj_cover[0].SetActive(false);
		}
		if( sdNewPetMgr.Is_available(m_Pet_DBID_2) == false )
		{
			m_sp_cool_time_2.fillAmount		= 1f;						// 대기 쿨이 채워지는거.
			m_sp_hp_2.fillAmount			= 0f;					
			m_GO_Lock_2.SetActive(true);					
			m_obj_cover[1].SetActive(false);
		}
		else
		{
			m_sp_cool_time_2.fillAmount		= 0f;
			m_sp_hp_2.fillAmount			= 1f;
			m_GO_Lock_2.SetActive(false);					
			m_obj_cover[1].SetActive(false);
		}
		m_GO_ready_effect_1.SetActive(false);
		m_GO_ready_effect_2.SetActive(false);

		// Stops the low-HP blink and restores full alpha, because the TweenAlpha may have stopped
		// mid-fade.
		m_sp_hp_1.GetComponent<TweenAlpha>().enabled = false;
		m_sp_hp_2.GetComponent<TweenAlpha>().enabled = false;
		m_sp_hp_1.alpha = 1.0f;
		m_sp_hp_2.alpha = 1.0f;

        //v2.1.1 Pet Element
        SetPetElemet(0);
        SetPetElemet(1);

		//--------------------------------------------------
		//	v1.2) activestate 도 init 해줘야 함.
		//--------------------------------------------------
		selteam_state							= ACTIVE_STATE.NONE;
		//인스펙터 창에서 gameobject 별로 init 해줌.
		if(this.gameObject.name == "PetTeam0")
			_activestate = ACTIVE_STATE.TOP;
		else if(this.gameObject.name == "PetTeam1")
			_activestate = ACTIVE_STATE.LEFT;
		else if(this.gameObject.name == "PetTeam2")
			_activestate = ACTIVE_STATE.RIGHT;

		// Only the TOP team takes clicks on its slot colliders. Side teams are clicked through the
		// root BoxCollider, which Deactive_team enables.
		if(_activestate == ACTIVE_STATE.TOP)
		{
			m_col_1.enabled = true;
			m_col_2.enabled = true;
		}
		else
		{
			m_col_1.enabled = false;
			m_col_2.enabled = false;
		}

		// Drops actor references from a previous session. setActor must be called again
		// afterwards.
		for(int i	= 0;  i < m_actors.Length;	i++)
		{
			if(m_actors[i] != null)
			{
				m_actors[i] = null;
			}
		}
	}


	//----------------------------------------------------------------------
	/*! @breif PetTeam이 빈 Slot인가?
		@param bool
		@return void
	*/
	public void	Set_empty( bool _Is )
	{
		// An empty team skips its per-frame update, and OnClick only shows a message for it.
		m_isEmpty	= _Is;

		if( m_isEmpty )
		{
			m_GO_ready_effect_1.SetActive(false);
			m_GO_ready_effect_2.SetActive(false);
		}
	}
	


	//----------------------------------------------------------------------
	/*! @breif Pet team이 비어 있는가 ( unavailable 혹은 dbid가 0으로 채워져 있을 때 )
		@param void
		@return bool
	*/
	public bool IsNoPet( )
	{
		// True only when neither slot's DBID is available, so one available pet is enough to
		// return false.
		if( sdNewPetMgr.Is_available( this.m_Pet_DBID_1 ) == false 
			&& sdNewPetMgr.Is_available( this.m_Pet_DBID_2 ) == false )
		{
			return true;
		}		

		return false;
	}

    /*! @breif Set Pet Element
   @param int
   @return void
*/
    private void SetPetElemet(int _petIndex)
    {
        // Index 0 or 1 selects the slot, and any other index is logged and ignored. When there is
        // no pet info, the element icon is hidden.
        ulong _petDBID = m_Pet_DBID_1;
        UISprite _sprite = null;
        if (_petIndex == 0)
        {
            _petDBID = m_Pet_DBID_1;
            _sprite = m_ElementObject1.GetComponent<UISprite>();
        }
        else if (_petIndex == 1)
        {
            _petDBID = m_Pet_DBID_2;
            _sprite = m_ElementObject2.GetComponent<UISprite>();
        }
        else
        {
            Debug.LogError("petIndex error = " + _petIndex);
            return;
        }

        sdPetProperty _petInfo = Singleton<sdNewPetMgr>.Instance.GetPetInfo(_petDBID);
        if (_petInfo == null)
        {
            _sprite.gameObject.SetActive(false);
            return;
        }

        _sprite.gameObject.SetActive(true);
        _sprite.spriteName = _petInfo.get_element_sprite_name(1);
    }

	//----------------------------------------------------------------------
	/*! @breif pet team이 활성화 눌렸을 때
		@param bool
		@return void
	*/
	public void Active_team(bool _isbPlayVoice)
	{
		// Activation order: first register pets, then the voice, collider, tint and ready effects,
		// and finally the rotation and tweens.
		m_isActive = true;

		m_fCool_time_to_summon	= 0f;

		// Outside WorldHero levels the manager's active list is cleared, so it then holds only
		// this team's pets. In WorldHero levels they are appended.
		if(sdGameLevel.instance.levelType != sdGameLevel.LevelType.WorldHero)
			Singleton<sdNewPetMgr>.Instance.ClearActivePet();

		// The voice uses slot 1's pet if it is available, otherwise slot 2's. For example, if
		// DBID_1 is unavailable and DBID_2 is available, _petDBID ends as DBID_2.
		ulong _petDBID = 0ul;
        if (sdNewPetMgr.Is_available (m_Pet_DBID_1) )
        {
            Singleton<sdNewPetMgr>.Instance.AddActivePet (m_Pet_DBID_1);
            sdGameLevel.instance.tuiTuLogic.ActivePet(m_Pet_DBID_1);
			_petDBID = m_Pet_DBID_1;
        }
        if (sdNewPetMgr.Is_available (m_Pet_DBID_2) )
        {
            Singleton<sdNewPetMgr>.Instance.AddActivePet (m_Pet_DBID_2);
            sdGameLevel.instance.tuiTuLogic.ActivePet(m_Pet_DBID_2);
			if(_petDBID == 0ul)
				_petDBID = m_Pet_DBID_2;
        }

		if(sdNewPetMgr.Is_available (_petDBID) && _isbPlayVoice)
		{
			sdPetProperty property = Singleton<sdNewPetMgr>.Instance.GetPetInfo(_petDBID);
			if(property != null)
			{
				// Invoke cannot pass arguments, so the template id is stored in a field for
				// PlayPetVoice to read one second later.
				m_petTemplateID = property.TemplateID;
				// 월드보스레벨 시작할 때 voice 를 너무 빨리 불러 제대로 출력되지 않아 조금 늦게 호출합니다.
				Invoke("PlayPetVoice", 1);
			}
		}

		// The root collider is turned off so the active team is not clicked as a whole. Its slot
		// colliders are turned on when the position tween ends at TOP.
		this.gameObject.GetComponent<BoxCollider>().enabled = false;
		SetTeamColor( new Color(1f, 1f, 1f, 1f) );

		m_GO_ready_effect_1.SetActive(false);
		m_GO_ready_effect_2.SetActive(false);

		// The place must change before scale and position are set, since both tweens read
		// _activestate.
		changeActiveState();
		changeTeamScale();
		changeTeamPosition();
	}
	private void PlayPetVoice()
	{
		Singleton<sdUICharacter>.Instance.PlayPetVoice(m_petTemplateID, false);
		m_petTemplateID = 0;
	}

	//----------------------------------------------------------------------
	/*! @breif pet team이 deactive 될 때
		@param bool
		@return void
	*/
	public void Deactive_team(bool _isSettingCoolTime)
	{
		// With a cooldown, the ready effects wait for the 5-second countdown. Without one, they
		// appear at once on available slots that are not dead.
		m_isActive	= false;
		m_GO_ready_effect_1.SetActive(false);
		m_GO_ready_effect_2.SetActive(false);

		if(_isSettingCoolTime == true)
		{
			m_fCool_time_to_summon	= COOL_TIME_MAX;
		}
		else
		{
			m_fCool_time_to_summon	= 0f;			
			if( sdNewPetMgr.Is_available( this.m_Pet_DBID_1 ) && m_is_slot_1_dead == false )
			{
				m_GO_ready_effect_1.SetActive(true);
			}
			if( sdNewPetMgr.Is_available( this.m_Pet_DBID_2 ) && m_is_slot_2_dead == false )
			{
				m_GO_ready_effect_2.SetActive(true);
			}
		}
		// Each deactivated team calls this. In Click_with_cool_time it runs for both other teams
		// before Active_team registers the chosen pets again.
		sdGameLevel.instance.tuiTuLogic.DeactiveAllPet();
		this.gameObject.GetComponent<BoxCollider>().enabled = true;
		// Inactive teams are tinted grey, and Active_team restores white.
		SetTeamColor( new Color(0.5f, 0.5f, 0.5f, 1f) );

		changeActiveState();
		changeTeamScale();
		changeTeamPosition();
	}

	/// <summary>
	/// Tints the slot backgrounds and element icons. A child that is not found is skipped.
	/// </summary>
	private void SetTeamColor( Color c)
	{
		Transform p;

		p = this.gameObject.transform.FindChild("Pet1/Bg1");
		if( p != null)
			p.GetComponent<UISprite>().color = c;

		p = this.gameObject.transform.FindChild("Pet2/Bg1");
		if( p != null)
			p.GetComponent<UISprite>().color = c;

		p = this.gameObject.transform.FindChild("Pet1/Bg");
		if( p != null)
			p.GetComponent<UISprite>().color = c;

		p = this.gameObject.transform.FindChild("Pet2/Bg");
		if( p != null)
			p.GetComponent<UISprite>().color = c;

		p = this.gameObject.transform.FindChild("Pet1/Element");
		if( p != null)
			p.GetComponent<UISprite>().color = c;

		p = this.gameObject.transform.FindChild("Pet2/Element");
		if( p != null)
			p.GetComponent<UISprite>().color = c;
	}
	//----------------------------------------------------------------------
	/*! @breif Pet DBID 로 actor 찾기.
		@param ulong
		@return sdGameActor
	*/
	private sdGameActor Get_GameActor_by_dbid( ulong _dbid )
	{
		// The pet's in-world actor is looked up as a retainer of the main character.
		sdGameActor ret = Singleton<sdGlobalDatabase>.Instance.mainChar.GetRetainer(_dbid);
		return ret;
	}


	//----------------------------------------------------------------------
	/*! @breif while this mono behavior(script) is running
		@param none
		@return void
	*/
	private void Update()
	{
		//	update my pet
		Update_my_pet();
	}


	/// <summary>
	/// Fills both HP bars from network characters found by DBID. A missing character gives an empty
	/// bar, and negative HP is clamped to zero, so current HP -20 with max 100 gives a fill of 0.
	/// </summary>
	private void Update_observers_pet()
	{
		sdGameActor actor;

		actor = sdGameLevel.instance.FindNetCharByDBID( m_Pet_DBID_1 );
		if( actor == null )
		{
			m_sp_hp_1.fillAmount	= 0;
		}
		else
		{
			int	cur_hp		= actor.GetCurrentHP();
			int	max_hp		= actor.GetMaxHP();
			if( cur_hp <= 0 )
			{
				cur_hp = 0;
			}
			m_sp_hp_1.fillAmount	= (float)cur_hp / (float)max_hp;
		}
	
		actor = sdGameLevel.instance.FindNetCharByDBID( m_Pet_DBID_2 );
		if( actor == null )
		{
			m_sp_hp_2.fillAmount	= 0;
		}
		else
		{
			int	cur_hp		= actor.GetCurrentHP();
			int	max_hp		= actor.GetMaxHP();
			if( cur_hp <= 0 )
			{
				cur_hp = 0;
			}
			m_sp_hp_2.fillAmount	= (float)cur_hp / (float)max_hp;
		}
	}

	private void Update_my_pet()
	{
		// Empty teams do no per-frame work at all.
		if( m_isEmpty == true )	return;

		if( m_isActive == true )
		{
			Update_my_pet_when_active();
		}
		else
		{
			Update_my_pet_when_deactive();
		}
	}

	private void Update_my_pet_when_active()
	{
		//-----------------------------
		// pet 1
		//-----------------------------
		if( sdNewPetMgr.Is_available( this.m_Pet_DBID_1 ) == false )
		{
			m_sp_hp_1.fillAmount			=  0f;
			m_obj_cover[0].SetActive(false);
		}
		else	// have pet 1
		{
			sdGameActor	actor				= Get_GameActor_by_dbid( m_Pet_DBID_1 );
			if( actor == null )
			{
				m_sp_hp_1.fillAmount		=  0f;
				m_obj_cover[0].SetActive(false);
			}
			else
			{
				// A slot already marked dead is not read again, so its bar and cover stay as they
				// were when it died.
				if( m_is_slot_1_dead == false )
				{
					int cur_hp				= actor.GetCurrentHP();
					int max_hp				= actor.GetMaxHP();
					// At zero HP the slot is marked dead, its cover is shown, and the pet is
					// removed from the manager's active list.
					if( cur_hp <= 0)
					{
						m_sp_hp_1.fillAmount= 0f;
						m_obj_cover[0].SetActive(true);

						m_is_slot_1_dead	= true;
						Singleton<sdNewPetMgr>.Instance.RemoveActivePet( m_Pet_DBID_1 );
					}
					else
					{
						m_is_slot_1_dead	= false;
						float frac			= (float)cur_hp / (float)(actor.GetMaxHP());
						m_sp_hp_1.fillAmount= frac;
						m_obj_cover[0].SetActive(false);

						// The bar blinks at 30% HP or less. For example, 30 of 100 gives 0.3 and
						// blinks, while 31 of 100 does not.
						if( frac <= 0.3f )
						{
							m_sp_hp_1.GetComponent<TweenAlpha>().enabled = true;
						}
						else
						{
							m_sp_hp_1.GetComponent<TweenAlpha>().enabled = false;
						}
					}
				}
			}
		}

		//-----------------------------
		// pet 2
		//-----------------------------
		if( sdNewPetMgr.Is_available( this.m_Pet_DBID_2 ) == false )
		{
			m_sp_hp_2.fillAmount			=  0f;
			m_obj_cover[1].SetActive(false);
		}
		else	// have pet 2
		{
			sdGameActor	actor				= Get_GameActor_by_dbid( m_Pet_DBID_2 );
			if( actor == null )
			{
				m_sp_hp_2.fillAmount		=  0f;
				m_obj_cover[1].SetActive(false);

			}
			else
			{
				if(m_is_slot_2_dead == false)
				{
					int cur_hp				= actor.GetCurrentHP();
					int max_hp				= actor.GetMaxHP();
					if( cur_hp <= 0)
					{
						m_sp_hp_2.fillAmount= 0f;
						m_obj_cover[1].SetActive(true);

						m_is_slot_2_dead	= true;
						Singleton<sdNewPetMgr>.Instance.RemoveActivePet( m_Pet_DBID_2 );
					}
					else
					{
						float frac			= (float)cur_hp / (float)(actor.GetMaxHP());						
						m_sp_hp_2.fillAmount= frac;
						m_obj_cover[1].SetActive(false);

						if( frac <= 0.3f )
						{
							m_sp_hp_2.GetComponent<TweenAlpha>().enabled = true;
						}
						else
						{
							m_sp_hp_2.GetComponent<TweenAlpha>().enabled = false;
						}

					}
				}
			}
		}

		// finally, check if there is no available pet or all pet are dead
		// to active another one
		Inspect_Active_prepare_team();
	}

	private void Update_my_pet_when_deactive()
	{
		// The countdown only runs while the value is above zero. When it crosses zero, only slots
		// with HP fill above 0 turn ready, so dead or empty slots stay not ready.
		if( m_fCool_time_to_summon > 0f )
		{
			m_fCool_time_to_summon	-= Time.deltaTime;
			if( m_fCool_time_to_summon <= 0f )
			{
				if( m_sp_hp_1.fillAmount > 0f )
				{
					m_sp_cool_time_1.fillAmount		= 0f;	// ready green
					m_GO_ready_effect_1.SetActive(true);
				}
				if( m_sp_hp_2.fillAmount > 0f )
				{
					m_sp_cool_time_2.fillAmount		= 0f;	// ready green
					m_GO_ready_effect_2.SetActive(true);
				}
			}
			else
			{
				if(m_is_slot_1_dead == false)
				{
					// The fill is the fraction of cooldown left. For example, 2.5 s of 5 s gives
					// 0.5, and values below zero are clamped to 0.
					float frac				= m_fCool_time_to_summon/ COOL_TIME_MAX;
					if( frac < 0f )
					{
						frac				= 0f;
					}
					m_sp_cool_time_1.fillAmount		= frac;
				}
				if(m_is_slot_2_dead == false)
				{
					float frac				= m_fCool_time_to_summon/ COOL_TIME_MAX;
					if( frac < 0f )
					{
						frac				= 0f;
					}
					m_sp_cool_time_2.fillAmount		= frac;
				}
			}
		}
	}

	/// <summary>
	/// The team deactivates itself without a cooldown and then asks a sibling to take over.
	/// </summary>
	void Inspect_Active_prepare_team()
	{
		//v1.2
		if( is_all_pet_dead() )
		{
			//when all pets are dead, next team should be active
			Deactive_team(false);
			Active_prepared_team();
		}
	}

	/// <summary>
	/// True when both slots are dead, or when one is dead and the other has no available pet. Two
	/// unavailable slots with no dead flag give false.
	/// </summary>
	bool is_all_pet_dead()
	{
		bool ret = false;

		if( m_is_slot_1_dead == true)
		{
			if( m_is_slot_2_dead == true)
			{
				ret = true;
			}
			else
			{
				if( sdNewPetMgr.Is_available( this.m_Pet_DBID_2 ) == false )
				{
					ret = true;
				}
			}
		}
		else		// 1번 슬롯이 살아 있는 경우
		{
			if( m_is_slot_2_dead == true)
			{
				if( sdNewPetMgr.Is_available( this.m_Pet_DBID_1 ) == false )
				{
					ret = true;
				}
			}
		}

		return ret;
	}


	/// <summary>
	/// Scans the teams in PetTeam0..2 order and skips empty or pet-less ones. It calls OnClick on
	/// the first team with any HP fill above zero, and OnClick still applies its own checks.
	/// </summary>
	public void	Active_prepared_team()
	{
		for( int i = 0; i < 3; i++ )
		{
			sdPetShortCutIcon	team		= m_All_team_icons[i];
			if( team.m_isEmpty == true )
			{
				continue;
			}

			if( team.IsNoPet() )
			{
				continue;
			}

			float	hp1			= team.m_sp_hp_1.fillAmount;
			float	hp2			= team.m_sp_hp_2.fillAmount;
			if( hp1 > 0.0f || hp2 > 0.0f )
			{
				team.OnClick();
				break;
			}
		}
	}


	//======================================================================
	//	External Function
	//======================================================================
	public void OnClick()
	{
		// The checks run in this order: dead main character, observer mode, empty team, all pets
		// dead, then active cooldown. Only a team that passes all of them is switched in.
		if( sdGameLevel.instance != null )
		{
			sdMainChar mainChar	= Singleton<sdGlobalDatabase>.Instance.mainChar;
			if( mainChar != null && mainChar.GetCurrentHP() <= 0 )
			{
				return;
			}
		}		

		if( Singleton<sdTeamMgr>.Instance.m_Is_observer_mode )
		{
			return;
		}

		if( m_isEmpty == true )
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine( EyeLocale.GetLocalText("6400"), MSGCOLOR.Yellow);
			return;
		}

		if( is_all_pet_dead() == true )
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine( sdConfDataMgr.Instance().GetShowStr("petHPlow"), MSGCOLOR.Red);
			return;
		}

		if(m_fCool_time_to_summon > 0f)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine( sdConfDataMgr.Instance().GetShowStr("petCooldown"), MSGCOLOR.Yellow);
			return;
		}
		
		Click_with_cool_time( true );
	}

	/// <summary>
	/// _is_setting is passed to the other teams' Deactive_team, so true gives them the 5-second
	/// cooldown. OnClick passes true.
	/// </summary>
	public void Click_with_cool_time( bool _is_setting )
	{
		// The clicked team's place is recorded before any rotation, and each other team gets the
		// same value before Deactive_team rotates it.
		selteam_state = _activestate;

		for(int i=0;i<m_All_team_icons.Length; i++)
		{
			if( m_All_team_icons[i].gameObject != this.gameObject )
			{
				m_All_team_icons[i].selteam_state = selteam_state;
				m_All_team_icons[i].Deactive_team( _is_setting );
			}
		}

		Active_team( true);

		// Reset so a later rotation started elsewhere does not reuse this click.
		selteam_state = ACTIVE_STATE.NONE;

		// Only PVE levels send the appear message, and it carries both DBIDs whether available or
		// not.
		if( sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVE )
		{
			Singleton<sdTeamMgr>.Instance.SendPetAppear( new ulong[2] { m_Pet_DBID_1, m_Pet_DBID_2 } );
		}
	}


	//--------------------------------------------------
	//	External Setting Function
	//--------------------------------------------------
	public void changeActiveState()
	{
		// Clicking the LEFT team moves LEFT to TOP, TOP to RIGHT and RIGHT to LEFT. Clicking the
		// RIGHT team moves RIGHT to TOP, TOP to LEFT and LEFT to RIGHT. A TOP or NONE click leaves
		// every place unchanged.
		switch(selteam_state)
		{
		case ACTIVE_STATE.LEFT:
			switch(_activestate)
			{
			case ACTIVE_STATE.TOP:
				_activestate = ACTIVE_STATE.RIGHT;
				break;
			case ACTIVE_STATE.LEFT:
				_activestate = ACTIVE_STATE.TOP;
				break;
			case ACTIVE_STATE.RIGHT:
				_activestate = ACTIVE_STATE.LEFT;
				break;
			default:
				break;
			}
			break;
		case ACTIVE_STATE.RIGHT:
			switch(_activestate)
			{
			case ACTIVE_STATE.TOP:
				_activestate = ACTIVE_STATE.LEFT;
				break;
			case ACTIVE_STATE.LEFT:
				_activestate = ACTIVE_STATE.RIGHT;
				break;
			case ACTIVE_STATE.RIGHT:
				_activestate = ACTIVE_STATE.TOP;
				break;
			default:
				break;
			}
		break;
		}
		// After each team's place changes, the fight UI is told to refresh its active actor.
		Singleton<sdUICharacter>.Instance.GetFightUi().GetComponent<sdFightUi>().SetActiveActor();
	}

	public void changeTeamScale()
	{
		// The tween component is added on first use and reused afterwards.
		TweenScale ts = this.gameObject.GetComponent<TweenScale>();		
		if(ts == null)
		{
			ts = this.gameObject.AddComponent<TweenScale>();
		}

		// Starts from the current scale, so an interrupted tween continues from where it stands.
		ts.from = this.transform.localScale;

		switch(_activestate)
		{
		case ACTIVE_STATE.TOP:
			ts.to = SCALE_ACTIVE_TEAM;
			break;
		case ACTIVE_STATE.LEFT:
		case ACTIVE_STATE.RIGHT:
			ts.to = SCALE_DEACTIVE_TEAM;
			break;
		default:
			break;
		}
		// Restarts the tween from the beginning over 0.3 seconds.
		ts.tweenFactor = 0;
		ts.duration = 0.3f;

		ts.PlayForward();
	}

	public void changeTeamPosition()
	{
		TweenPosition tp = this.gameObject.GetComponent<TweenPosition>();		
		if(tp == null)
		{
			tp = this.gameObject.AddComponent<TweenPosition>();
		}

		// Starts from the current position for the same reason as the scale tween.
		tp.from = this.transform.localPosition;


		switch(_activestate)
		{
		case ACTIVE_STATE.TOP:
			tp.to = POS_ACTIVE_TEAM;
			break;
		case ACTIVE_STATE.LEFT:
			tp.to = POS_DEACTIVE_TEAM_LEFT;
			break;
		case ACTIVE_STATE.RIGHT:
			tp.to = POS_DEACTIVE_TEAM_RIGHT;
			break;
		default:
			break;
		}
		tp.tweenFactor = 0;
		tp.duration = 0.3f;

		tp.PlayForward();
		tp.AddOnFinished(OnChangeActiveTeamFinish);
	}

	/// <summary>
	/// Enables the slot colliders only after the move ends at TOP, and disables them elsewhere.
	/// </summary>
	void OnChangeActiveTeamFinish()
	{
		if(_activestate == ACTIVE_STATE.TOP)
		{
			m_col_1.enabled = true;
			m_col_2.enabled = true;
		}
		else
		{
			m_col_1.enabled = false;
			m_col_2.enabled = false;
		}
	}


	/// <summary>
	/// The child names Pet1 and Pet2 map to actor indices 0 and 1. An unrecognised name is logged
	/// and idx stays 0.
	/// </summary>
	public void onClickPetSkill(string name)
	{
		Debug.Log(this.gameObject + "in onClickPetSkill()");
		int idx = 0;
		if( name == "Pet1" )
		{
			idx = 0;
		}
		else if( name == "Pet2" )
		{
			idx = 1;
		}
		else
		{
			Debug.LogError("Error!!");
		}

		int error_code = -1;
		if( m_actors[idx] != null )
		{
			// A failed XP skill with a positive error code shows the text for key "Error_{code}",
			// so code 3 looks up "Error_3". Codes of 0 or less show nothing.
			if( m_actors[idx].DoXPSkill( ref error_code ) == false && error_code > 0 )
			{
				string temp = string.Format("Error_{0}", error_code);
				Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr(temp), UnityEngine.Color.yellow, 0, false );
			}
		}
		else
		{
			// With no actor in the slot, the same text key used for an empty team is shown.
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("6400"), UnityEngine.Color.yellow, 0, false );
		}
	}

	/// <summary>
	/// Stores the actor and hands it to the slot's sdPetSkillShortCutIcon child for index 0 or 1.
	/// </summary>
	public void setActor(int idx, sdGameMonster _actor)
	{
		m_actors[idx] = _actor;
		if(idx == 0)
		{
			transform.FindChild("Pet1").GetComponent<sdPetSkillShortCutIcon>().actor = _actor;
		}
		else if(idx == 1)
		{
			transform.FindChild("Pet2").GetComponent<sdPetSkillShortCutIcon>().actor = _actor;
		}
	}

}
