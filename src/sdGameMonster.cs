using UnityEngine;
using static HeaderProto;

/// <summary>
/// A monster, or a pet when it has a Master. Init makes it ready: its model, its kind and its
/// auto-fight; useAI switches the auto-fight off and on. A pet's XP skill is cast by DoXPSkill.
/// </summary>
public class sdGameMonster : sdGameActor
{
	public int templateId = 0;

	public bool bornLive = false;

	public bool useAI = true;

	public bool mIsReleaseBigStroke = false;

	public int mXPSkillID = 0;

	protected bool mInitialized = false;

	protected bool mMuster = false;

	public GameObject CommonHPBar;

	public bool Initialized
	{
		get { return mInitialized; }
	}

	protected override void Start()
	{
		if (!mInitialized)
		{
			Init();
		}
	}

	/// <summary>
	/// Finds the model under "@RenderNode" and its Animation, takes the pet or monster kind by
	/// whether there is a Master (a pet fights on its master's side), and gives it the matching
	/// auto-fight. A monster with no stats
	/// yet takes those of its template, at full HP and SP. A pet's skills are those its slots have
	/// learned, the last slot's its XP skill.
	/// </summary>
	public void Init()
	{
		sdMonsterProperty kTemplate = sdConfDataMgr.Instance().MonsterProperty[templateId] as sdMonsterProperty;
		if (Property == null && kTemplate != null)
		{
			Property = kTemplate.Clone();
			Property.HP = Property.MaxHP;
			Property.SP = Property.MaxSP;
		}
		sdMonsterProperty kMonster = Property as sdMonsterProperty;
		sdPetProperty kPetProperty = Property as sdPetProperty;
		if ((kMonster != null || kPetProperty != null) && mSkillProperty == null)
		{
			mSkillProperty = new sdHashtable();
			int[] kSkills = kPetProperty != null ? kPetProperty.Skill : new int[] { kMonster.Skill1, kMonster.Skill2, kMonster.Skill3, kMonster.Skill4, kMonster.Skill5, kMonster.Skill6, kMonster.Skill7, kMonster.Skill8, kMonster.Skill9, kMonster.Skill10 };
			foreach (int iSkillID in kSkills)
			{
				if (sdConfDataMgr.Instance().m_MonsterSkillInfo[iSkillID] != null)
				{
					mSkillProperty[iSkillID] = sdConfDataMgr.Instance().m_MonsterSkillInfo[iSkillID];
				}
			}
			InitSkill();
			mXPSkillID = kPetProperty != null ? kPetProperty.SkillInfo4_SkillID : 0;
		}
		Transform kRenderNode = transform.FindChild("@RenderNode");
		renderNode = kRenderNode != null ? kRenderNode.gameObject : gameObject;
		mAnimController = renderNode.GetComponent<Animation>();
		mMotionController = GetComponent<CharacterController>();
		if (Master != null)
		{
			actorType = ActorType.AT_Pet;
			groupid = Master.GetGroupID();
			mAutoFight = new PetAutoFight();
		}
		else
		{
			actorType = ActorType.AT_Monster;
			MonsterAutoFight kAutoFight = new MonsterAutoFight();
			sdMonsterProperty kProperty = Property as sdMonsterProperty;
			if (kProperty != null && kProperty.EyeSize > 0)
			{
				kAutoFight.EyeDistance = kProperty.EyeSize * 0.001f;
			}
			if (kProperty != null && kProperty.ChaseSize > 0)
			{
				kAutoFight.ChaseDistance = kProperty.ChaseSize * 0.001f;
			}
			mAutoFight = kAutoFight;
		}
		mAutoFight.Actor = this;
		mInitialized = true;
	}

	/// <summary>
	/// A trigger of the level hits the monster: a boss with a movie scene makes its entrance over
	/// the area it stands in.
	/// </summary>
	public override void OnTriggerHitted(GameObject kObject, int[] kParam)
	{
		sdMovieScene movieScene = GetComponent<sdMovieScene>();
		sdLevelArea levelArea = transform.parent != null ? transform.parent.GetComponent<sdLevelArea>() : null;
		if (movieScene != null && levelArea != null)
		{
			movieScene.SetTarget(gameObject, levelArea);
		}
	}

	public void ChangeGroupID(GroupIDType group)
	{
		groupid = group;
	}

	public EMonsterAbility GetAbility()
	{
		sdMonsterProperty kProperty = Property as sdMonsterProperty;
		if (kProperty == null)
		{
			return EMonsterAbility.MONSTER_ABILITY_normal;
		}
		return (EMonsterAbility)kProperty.Ability;
	}

	/// <summary>
	/// The table's BeatPriority grows with the rank, EBeatPriority shrinks with it: 3 and above is
	/// high, 2 middle, 1 low, anything else unknown.
	/// </summary>
	public EBeatPriority GetBeatPriority()
	{
		sdMonsterProperty kProperty = Property as sdMonsterProperty;
		if (kProperty == null || kProperty.BeatPriority <= 0)
		{
			return EBeatPriority.BP_Unknown;
		}
		if (kProperty.BeatPriority >= 3)
		{
			return EBeatPriority.BP_Hight;
		}
		return kProperty.BeatPriority == 2 ? EBeatPriority.BP_Middle : EBeatPriority.BP_Low;
	}

	/// <summary>
	/// Casts the XP skill; iError is left as it was when there is none to cast.
	/// </summary>
	public bool DoXPSkill(ref int iError)
	{
		if (mXPSkillID == 0)
		{
			return false;
		}
		return CastSkill(mXPSkillID, ref iError);
	}

	/// <summary>
	/// In muster the pet gathers at its master and leaves the fighting; out of it, it fights again.
	/// </summary>
	public void setMusterData(bool bMuster)
	{
		mMuster = bMuster;
		if (mAutoFight != null)
		{
			mAutoFight.Enable = !bMuster;
		}
		if (bMuster)
		{
			OnActionStopMove();
			if (Master != null)
			{
				transform.position = Master.transform.position;
			}
		}
	}

	public void PlayAnim(string anim, int layer)
	{
		if (mAnimController == null || mAnimController[anim] == null)
		{
			return;
		}
		mAnimController[anim].layer = layer;
		mAnimController.Play(anim);
	}

	public void ActiveHPUI()
	{
		if (CommonHPBar != null)
		{
			CommonHPBar.SetActive(true);
		}
	}

	public void DeactiveHPUI()
	{
		if (CommonHPBar != null)
		{
			CommonHPBar.SetActive(false);
		}
	}

	/// <summary>
	/// A monster body keeps others off it; the base monster pushes no one.
	/// </summary>
	protected virtual void PushMainChar()
	{
	}

	/// <summary>
	/// The monster thinks only while useAI is on.
	/// </summary>
	protected override void Update()
	{
		if (mAutoFight != null)
		{
			mAutoFight.Enable = useAI && !mMuster;
		}
		base.Update();
		PushMainChar();
	}

	public override void AddHP(int iHP)
	{
		base.AddHP(iHP);
		MonsterAutoFight kAutoFight = mAutoFight as MonsterAutoFight;
		if (kAutoFight != null && iHP != 0)
		{
			kAutoFight.BehaviourAdvancedState.OnChangeHP(iHP, GetMaxHP());
		}
	}

	public void ActiveCommonHPBar(bool bActive, Color color, bool bShowName, bool bShowHP, bool bShowGuild)
	{
		if (bActive)
		{
			ActiveHPUI();
		}
		else
		{
			DeactiveHPUI();
		}
	}
}
