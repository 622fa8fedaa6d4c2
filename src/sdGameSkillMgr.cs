/*
 * Keeps the learned skills, one per class id: Learn copies a configured skill, marks it learned,
 * stores it under its class (replacing any earlier level) and refreshes the passive skill icons of
 * that class.
 */
using System.Collections;

public class sdGameSkillMgr : Singleton<sdGameSkillMgr>
{
	sdHashtable m_SkillList = new sdHashtable();

	public sdHashtable GetSkillList()
	{
		return m_SkillList;
	}

	/// <summary>
	/// The role has learned a skill at a level: it stands for its class, and the skill icons of
	/// that class show it.
	/// </summary>
	public void Learn(int skillID)
	{
		sdSkillProperty skill = sdConfDataMgr.Instance().GetSelfSkill(skillID);
		if (skill == null)
		{
			return;
		}
		skill = skill.Clone();
		skill.IsLearn = 1;
		// Keyed by class id, not skill id, so GetSkill looks skills up by class.
		m_SkillList[skill.dwClassID] = skill;
		// Walks a copy of the icon table, so changes made during SetInfo don't disturb the loop; a
		// null table gives no icons.
		foreach (DictionaryEntry entry in new Hashtable(Singleton<sdIconMgr>.Instance.GetIconList(PanelType.Panel_Skill_Passive) ?? new Hashtable()))
		{
			sdGameSkillIcon icon = entry.Value as sdGameSkillIcon;
			if (icon != null && icon.skillId == skill.dwClassID)
			{
				icon.SetInfo(icon.skillId);
			}
		}
	}

	public sdSkillProperty GetSkill(int skillID)
	{
		return m_SkillList[skillID] as sdSkillProperty;
	}

	public sdSkillProperty GetMaxLvSkillByClassId(int classID)
	{
		sdSkillProperty maxSkill = null;
		for (int i = 0; i < m_SkillList.Count; ++i)
		{
			sdSkillProperty skill = m_SkillList.ValueByIndex(i) as sdSkillProperty;
			// A strict comparison, so on equal levels the first entry found stays.
			if (skill != null && skill.dwClassID == classID && (maxSkill == null || skill.byLevel > maxSkill.byLevel))
			{
				maxSkill = skill;
			}
		}
		return maxSkill;
	}
}
