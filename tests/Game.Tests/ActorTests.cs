using UnityEngine;
using Xunit;

[Collection("engine")]
public class ActorTests
{
	static sdGameMonster Monster(string name, int hp)
	{
		sdGameMonster monster = new GameObject(name).AddComponent<sdGameMonster>();
		sdMonsterProperty property = new sdMonsterProperty();
		property.MaxHP = hp;
		property.HP = hp;
		monster.Property = property;
		monster.Init();
		return monster;
	}

	static sdGameActor Hero(string name, Vector3 position)
	{
		sdGameActor hero = new GameObject(name).AddComponent<sdGameActor>();
		hero.transform.position = position;
		hero.groupid = GroupIDType.GIT_PlayerA;
		hero.Property = new sdPlayerProperty();
		hero.Property.MaxHP = 100;
		hero.Property.HP = 100;
		return hero;
	}

	[Fact]
	public void MonsterChasesTheHeroItSawAndKeepsItUntilItDies()
	{
		sdGameMonster monster = Monster("wolf", 100);
		monster.Property.MoveSpeed = 4000;
		sdSkill bite = new sdSkill(1001, 1000);
		sdBaseState action = new sdBaseState();
		action.stateData = new sdSkillAction();
		action.stateData.CastDistance = 1000;
		bite.actionStateList.Add(action);
		monster.skillTree.Add(bite);
		sdGameActor first = Hero("first", new Vector3(6f, 0f, 0f));
		UnityTests.Run(0.6f);
		Assert.Same(first, monster.AutoFightSystem.GetAttackTarget());

		sdGameActor second = Hero("second", new Vector3(0f, 0f, 3f));
		UnityTests.Run(1f);
		Assert.Same(first, monster.AutoFightSystem.GetAttackTarget());
		Assert.True(Vector3.Distance(monster.transform.position, first.transform.position) < 2.1f);

		first.AddHP(-100);
		UnityTests.Run(0.6f);
		Assert.Same(second, monster.AutoFightSystem.GetAttackTarget());
		Object.DestroyImmediate(monster.gameObject);
		Object.DestroyImmediate(first.gameObject);
		Object.DestroyImmediate(second.gameObject);
	}

	[Fact]
	public void SkillHitTakesAttackLessDefenceFromEnemiesInReachOnly()
	{
		sdGameLevel level = new GameObject("@GameLevel").AddComponent<sdGameLevel>();
		sdGameMonster monster = Monster("wolf", 100);
		monster.Property.AtkDmgMin = 30;
		monster.Property.AtkDmgMax = 30;
		monster.useAI = false;
		sdSkill bite = new sdSkill(1001, 1000);
		sdBaseState action = new sdBaseState();
		sdSkillAction row = new sdSkillAction();
		row.byTargetType = (int)HeaderProto.ESkillObjType.SKILL_OBJ_ENEMY;
		row.CastDistance = 1000;
		action.stateData = row;
		bite.actionStateList.Add(action);
		monster.skillTree.Add(bite);
		sdGameActor near = Hero("near", new Vector3(1.5f, 0f, 0f));
		near.Property.Def = 10;
		sdGameActor far = Hero("far", new Vector3(5f, 0f, 0f));
		sdGameMonster friend = Monster("cub", 100);
		friend.transform.position = new Vector3(0f, 0f, 1f);

		Assert.True(monster.CastSkill(1001));
		Assert.False(monster.CastSkill(1001));
		UnityTests.Run(0.1f);
		Assert.Equal(80, near.GetCurrentHP());
		Assert.Equal(100, far.GetCurrentHP());
		Assert.Equal(100, friend.GetCurrentHP());
		Assert.Equal(20, monster.castDamage);
		Object.DestroyImmediate(level.gameObject);
		Object.DestroyImmediate(monster.gameObject);
		Object.DestroyImmediate(near.gameObject);
		Object.DestroyImmediate(far.gameObject);
		Object.DestroyImmediate(friend.gameObject);
	}

	[Fact]
	public void NetMonsterWalksTheSyncedDirectionUntilTheEndSnapsItInPlace()
	{
		sdGameLevel level = new GameObject("@GameLevel").AddComponent<sdGameLevel>();
		level.levelType = sdGameLevel.LevelType.PVE;
		GameObject body = new GameObject("netwolf");
		body.AddComponent<CharacterController>();
		GameObject model = new GameObject("@RenderNode");
		model.transform.parent = body.transform;
		model.AddComponent<Animation>();
		sdNetMonster monster = body.AddComponent<sdNetMonster>();
		monster.Property = new sdMonsterProperty();
		monster.Property.MoveSpeed = 2000;
		UnityTests.Run(0.05f);

		monster.DoAction(ActionType.Position, new object[] { Vector3.zero, Vector3.forward, (byte)HeaderProto.EMoveActionType.MOVE_ACTION_TYPE_BEGIN, 0UL });
		UnityTests.Run(0.5f);
		Assert.InRange(monster.transform.position.z, 0.9f, 1.1f);
		monster.DoAction(ActionType.Position, new object[] { new Vector3(0f, 0f, 3f), Vector3.forward, (byte)HeaderProto.EMoveActionType.MOVE_ACTION_TYPE_END, 0UL });
		UnityTests.Run(0.5f);
		Assert.Equal(new Vector3(0f, 0f, 3f), monster.transform.position);
		Object.DestroyImmediate(level.gameObject);
		Object.DestroyImmediate(body);
		Object.DestroyImmediate(((ImageFontWnd)Object.FindObjectOfType(typeof(ImageFontWnd))).transform.parent.gameObject);
	}

	[Fact]
	public void MonsterCastsItsRageSkillOnlyAfterOneHitTakesItsShareOfMaxHP()
	{
		sdGameMonster monster = Monster("boss", 1000);
		monster.useAI = false;
		sdSkill rage = new sdSkill(2001, 10000);
		rage.actionStateList.Add(new sdBaseState());
		monster.skillTree.Add(rage);
		sdHurtHPBehaviourTrigger trigger = new sdHurtHPBehaviourTrigger();
		trigger.ConditionPercent = 0.3f;
		trigger.BTUType = EBehaviourTriggerUsageType.enBTUT_Enter;
		sdSkillBehaviourState cast = new sdSkillBehaviourState();
		cast.AddSkill(2001, 1f);
		cast.Count = 1;
		sdBehaviourEventRootNode node = new sdBehaviourEventRootNode();
		node.AddBehaviourTrigger(trigger);
		node.AddBehaviourState(cast);
		((MonsterAutoFight)monster.AutoFightSystem).BehaviourAdvancedState.AddBehaviourEventNode(node);

		monster.AddHP(-200);
		monster.AddHP(100);
		UnityTests.Run(0.1f);
		Assert.Equal((int)sdSkill.SkillState.Prepare, rage.skillState);
		monster.AddHP(-300);
		UnityTests.Run(0.1f);
		Assert.Equal((int)sdSkill.SkillState.Cooldown, rage.skillState);
		Assert.Equal(600, monster.GetCurrentHP());
		Object.DestroyImmediate(monster.gameObject);
	}

	[Fact]
	public void ArrowHitsTheFirstEnemyBodyItFliesThroughAndEnds()
	{
		sdGameLevel level = new GameObject("@GameLevel").AddComponent<sdGameLevel>();
		sdGameMonster archer = Monster("archer", 100);
		archer.Property.AtkDmgMin = 25;
		archer.Property.AtkDmgMax = 25;
		archer.useAI = false;
		sdGameActor aside = Hero("aside", new Vector3(3f, 0f, 5f));
		aside.gameObject.AddComponent<CharacterController>().center = Vector3.up;
		sdGameActor hero = Hero("hero", new Vector3(0f, 0f, 5f));
		hero.gameObject.AddComponent<CharacterController>().center = Vector3.up;

		GameObject arrow = new GameObject("arrow");
		arrow.transform.position = new Vector3(0f, 1f, 0f);
		arrow.AddComponent<SphereCollider>().radius = 0.1f;
		sdSkillSummon summon = arrow.AddComponent<sdSkillSummon>();
		summon.castActor = archer;
		summon.info = new sdSummonAction();
		summon.info.MoveSpeed = 20000;
		summon.info.LifeTime = 2000;
		summon.info.CalcDamage = 1;
		summon.info.byTargetType = (int)HeaderProto.ESkillObjType.SKILL_OBJ_ENEMY;
		UnityTests.Run(0.2f);
		Assert.Equal(100, hero.GetCurrentHP());
		UnityTests.Run(0.2f);
		Assert.Equal(75, hero.GetCurrentHP());
		Assert.Equal(100, aside.GetCurrentHP());
		Assert.True(arrow == null);
		Object.DestroyImmediate(level.gameObject);
		Object.DestroyImmediate(archer.gameObject);
		Object.DestroyImmediate(aside.gameObject);
		Object.DestroyImmediate(hero.gameObject);
	}
}
