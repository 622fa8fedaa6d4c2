using UnityEngine;

/// <summary>
/// The rival of a duel. It fights on the enemy side through a PVP auto-fight taken from the pool:
/// at the main character alone while OnlyAttackMainChar is set, else at the nearest enemy.
/// </summary>
public class sdOtherPVPChar : sdGameActor_Impl
{
	public bool OnlyAttackMainChar = true;

	protected PVPAutoFight mPVPAutoFight;

	/// <summary>
	/// Takes the mirrored role's stats and skills and the body of its job and gender, whose
	/// Animation holds its actions' clips; once that has come in, the loading's wait for the other
	/// character ends.
	/// </summary>
	public void InitPVP(sdPlayerProperty kProperty, sdHashtable kSkillProperty)
	{
		sdGameActorCreateInfo kInfo = new sdGameActorCreateInfo(kProperty);
		init(kInfo);
		Property = kProperty.Clone();
		mSkillProperty = kSkillProperty;
		InitSkill();
		LoadBody(kInfo);
		RequestEnd();
	}

	protected override void OnAllLoadFinished()
	{
		sdLevelLoading.OnChaosCharLoadFinish();
	}

	protected override void Start()
	{
		groupid = GroupIDType.GIT_MonsterA;
		mPVPAutoFight = Singleton<sdGlobalDatabase>.Instance.NewPvpAuto();
		mPVPAutoFight.Actor = this;
		mAutoFight = mPVPAutoFight;
	}

	protected override void Update()
	{
		if (mPVPAutoFight != null)
		{
			sdMainChar kMainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
			mPVPAutoFight.Target = OnlyAttackMainChar ? kMainChar : mPVPAutoFight.FindNearestEnemy(float.MaxValue, true);
		}
		base.Update();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		Singleton<sdGlobalDatabase>.Instance.DeletePvpAuto(mPVPAutoFight);
		mPVPAutoFight = null;
	}
}
