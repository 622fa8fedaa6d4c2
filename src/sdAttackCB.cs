using System.Collections.Generic;
using static HeaderProto;

/// <summary>
/// Hook of an attack: OnAttack makes the attack at a hit point, OnHit hears whom it hit and says
/// how many hits count.
/// </summary>
public class sdAttackCB
{
	public virtual void OnAttack(sdActorInterface _gameActor, int index)
	{
	}

	public virtual int OnHit(sdActorInterface _gameActor, List<sdActorInterface> lstMonster, int iHitPointIndex, object userdata, ESkillEffect eSkilleffect)
	{
		return lstMonster.Count;
	}
}
