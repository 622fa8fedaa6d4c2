using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A skill of an actor: its actions in order and its cooldown. skillState is Prepare while it can
/// be cast; casting it starts the cooldown, and tick brings it back to Prepare once the cooldown
/// (cd milliseconds) has passed.
/// </summary>
public class sdSkill
{
	public enum SkillState
	{
		Prepare = 0,
		Cooldown,
	}

	public int id;

	public bool isPassive = false;

	public int skillState = (int)SkillState.Prepare;

	public List<sdBaseState> actionStateList = new List<sdBaseState>();

	public int cd;

	protected float mCooldownStart;

	public sdSkill(int skillId, int cooldown)
	{
		id = skillId;
		cd = cooldown;
	}

	public sdBaseState GetFirstValidAction(ActorType type)
	{
		for (int i = 0; i < actionStateList.Count; i++)
		{
			if (actionStateList[i] != null)
			{
				return actionStateList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Milliseconds of cooldown left.
	/// </summary>
	public int GetCD()
	{
		if (skillState == (int)SkillState.Prepare)
		{
			return 0;
		}
		return System.Math.Max(cd - (int)((Time.time - mCooldownStart) * 1000f), 0);
	}

	/// <summary>
	/// Sets how many milliseconds of the cooldown have passed.
	/// </summary>
	public void Setct(int ct)
	{
		mCooldownStart = Time.time - ct * 0.001f;
	}

	public void StartCooldown()
	{
		skillState = (int)SkillState.Cooldown;
		Setct(0);
	}

	public void tick()
	{
		if (skillState != (int)SkillState.Prepare && GetCD() <= 0)
		{
			skillState = (int)SkillState.Prepare;
		}
	}
}
