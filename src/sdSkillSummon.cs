using System.Collections.Generic;
using UnityEngine;
using static HeaderProto;

/// <summary>
/// A summoned skill object, such as an arrow, cast by castActor from its summon row (info).
/// </summary>
public class sdSkillSummon : MonoBehaviour
{
	public sdActorInterface castActor;

	public int id;

	public sdSummonAction info;

	protected bool mEnd = false;

	/// <summary>
	/// The hits count unless the summon deals no damage.
	/// </summary>
	public int OnHit(List<sdActorInterface> lstMonster, ESkillEffect eSkilleffect)
	{
		if (info != null && info.CalcDamage == 0)
		{
			return 0;
		}
		return lstMonster.Count;
	}

	public void End(SummonEndType eType, sdActorInterface kHitActor)
	{
		if (mEnd)
		{
			return;
		}
		mEnd = true;
		Object.Destroy(gameObject);
	}
}
