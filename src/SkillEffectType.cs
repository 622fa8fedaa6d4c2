/// <summary>
/// Whom a skill effect lands on (SkillEffect.byFlag): the caster, a friend or an enemy.
/// </summary>
public enum SkillEffectType
{
	EE_Self = 0,
	EE_Friend,
	EE_Enemy,
}
