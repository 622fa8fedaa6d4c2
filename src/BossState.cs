public enum BossState
{
	emBossState_Open = eBoss.BS_On,
}
