using System.Collections.Generic;

/// <summary>
/// The skills an actor has, in the order they were added.
/// </summary>
public class sdSkillTree
{
	public List<sdSkill> AllSkill = new List<sdSkill>();

	public int skillCount
	{
		get { return AllSkill.Count; }
	}

	public void Add(sdSkill skill)
	{
		AllSkill.Add(skill);
	}

	public sdSkill getSkill(int id)
	{
		for (int i = 0; i < AllSkill.Count; i++)
		{
			if (AllSkill[i].id == id)
			{
				return AllSkill[i];
			}
		}
		return null;
	}

	public void tick()
	{
		for (int i = 0; i < AllSkill.Count; i++)
		{
			AllSkill[i].tick();
		}
	}
}
