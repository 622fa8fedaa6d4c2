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
}
