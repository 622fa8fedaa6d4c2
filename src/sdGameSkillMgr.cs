public class sdGameSkillMgr : Singleton<sdGameSkillMgr>
{
	sdHashtable m_SkillList = new sdHashtable();

	public sdHashtable GetSkillList()
	{
		return m_SkillList;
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
			if (skill != null && skill.dwClassID == classID && (maxSkill == null || skill.byLevel > maxSkill.byLevel))
			{
				maxSkill = skill;
			}
		}
		return maxSkill;
	}
}
