/*
 * Mirrors the server's skill list into sdGameSkillMgr and into the hero's MainCharSkillInfo table,
 * and sends skill-learn requests. The full-list notice empties both stores before learning each
 * skill again; a single notice adds one skill.
 */
using static CliProto;

public class sdSkillMsg
{
	public static bool init()
	{
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_USER_SKILLS_NTF, msg_SCID_USER_SKILLS_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_SKILL_INFO_NTF, msg_SCID_SKILL_INFO_NTF);
		return true;
	}

	public static void msg_SCID_USER_SKILLS_NTF(int iMsgID, ref CMessage msg)
	{
		SC_USER_SKILLS_NTF ntf = (SC_USER_SKILLS_NTF)msg;
		// Both stores are reset, so skills the server no longer lists do not remain.
		Singleton<sdGameSkillMgr>.Instance.GetSkillList().Clear();
		Singleton<sdGlobalDatabase>.Instance.MainCharSkillInfo = new sdHashtable();
		for (int i = 0; i < ntf.m_Count; ++i)
		{
			Learn(ntf.m_SkillsInfo[i].m_SkillID);
		}
	}

	public static void msg_SCID_SKILL_INFO_NTF(int iMsgID, ref CMessage msg)
	{
		Learn(((SC_SKILL_INFO_NTF)msg).m_Info.m_SkillID);
	}

	/// <summary>
	/// The role has the skill: in the skill window's list and as a row of the hero's own skills.
	/// </summary>
	static void Learn(int skillID)
	{
		Singleton<sdGameSkillMgr>.Instance.Learn(skillID);
		// Covers a single notice that arrives before any full list has created the table.
		if (Singleton<sdGlobalDatabase>.Instance.MainCharSkillInfo == null)
		{
			Singleton<sdGlobalDatabase>.Instance.MainCharSkillInfo = new sdHashtable();
		}
		// Keyed by skill ID, so a repeated skill replaces its row.
		Singleton<sdGlobalDatabase>.Instance.MainCharSkillInfo[skillID] = sdConfDataMgr.Instance().GetSelfSkill(skillID);
	}

	public static void notifyLearnSkill(int skillID, int learnType)
	{
		CS_LEARN_SKILL req = new CS_LEARN_SKILL();
		req.m_SkillID = (uint)skillID;
		req.m_LearnType = (byte)learnType;
		SDNetGlobal.SendMessage(req);
	}
}
