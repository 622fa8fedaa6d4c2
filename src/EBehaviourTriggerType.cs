/// <summary>
/// Kind of a monster behaviour trigger.
/// </summary>
public enum EBehaviourTriggerType
{
	enBTT_Unknown = 0,
	enBTT_IdleState,
	enBTT_BattleState,
	enBTT_LiveState,
	enBTT_HurtHP,
	enBTT_ChangeTarget,
	enBTT_Summoned,
	enBTT_Killed,
}
