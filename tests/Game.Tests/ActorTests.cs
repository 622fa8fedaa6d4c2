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

	[Fact]
	public void HurtHPTriggerEntersItsStatesOnlyWhenOneHitTakesItsShareOfMaxHP()
	{
		sdGameMonster monster = Monster("boss", 1000);
		sdHurtHPBehaviourTrigger trigger = new sdHurtHPBehaviourTrigger();
		trigger.ConditionPercent = 0.3f;
		trigger.BTUType = EBehaviourTriggerUsageType.enBTUT_Enter;
		sdBehaviourState rage = new sdBehaviourState();
		sdBehaviourEventRootNode node = new sdBehaviourEventRootNode();
		node.AddBehaviourTrigger(trigger);
		node.AddBehaviourState(rage);
		((MonsterAutoFight)monster.AutoFightSystem).BehaviourAdvancedState.AddBehaviourEventNode(node);

		monster.AddHP(-200);
		Assert.False(rage.IsInState);
		monster.AddHP(100);
		Assert.False(rage.IsInState);
		monster.AddHP(-300);
		Assert.True(rage.IsInState);
		Assert.Equal(600, monster.GetCurrentHP());
		Object.Destroy(monster.gameObject);
	}

	[Fact]
	public void SweptSphereHitsACharacterCapsuleItPassesThroughButNotOneBeside()
	{
		GameObject body = new GameObject("body");
		body.transform.position = new Vector3(0f, 0f, 5f);
		CharacterController controller = body.AddComponent<CharacterController>();
		controller.center = Vector3.up;
		sdCapsuleShape character = new sdCapsuleShape();
		character.SetInfo(controller);

		GameObject arrow = new GameObject("arrow");
		SphereCollider tip = arrow.AddComponent<SphereCollider>();
		tip.radius = 0.1f;
		arrow.transform.position = new Vector3(0f, 1f, 10f);
		sdCapsuleShape flight = new sdCapsuleShape();
		flight.SetCCDInfo(tip, new Vector3(0f, 1f, 0f));
		Assert.Equal(ShapeType.eCapsule, flight.type);
		Assert.True(character.IsIntersect(flight));

		arrow.transform.position = new Vector3(2f, 1f, 10f);
		flight.SetCCDInfo(tip, new Vector3(2f, 1f, 0f));
		Assert.False(character.IsIntersect(flight));
		Object.Destroy(body);
		Object.Destroy(arrow);
	}
}
