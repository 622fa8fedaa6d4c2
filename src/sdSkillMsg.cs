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
		Singleton<sdGameSkillMgr>.Instance.GetSkillList().Clear();
		for (int i = 0; i < ntf.m_Count; ++i)
		{
			Singleton<sdGameSkillMgr>.Instance.Learn(ntf.m_SkillsInfo[i].m_SkillID);
		}
	}

	public static void msg_SCID_SKILL_INFO_NTF(int iMsgID, ref CMessage msg)
	{
		Singleton<sdGameSkillMgr>.Instance.Learn(((SC_SKILL_INFO_NTF)msg).m_Info.m_SkillID);
	}

	public static void notifyLearnSkill(int skillID, int learnType)
	{
		CS_LEARN_SKILL req = new CS_LEARN_SKILL();
		req.m_SkillID = (uint)skillID;
		req.m_LearnType = (byte)learnType;
		SDNetGlobal.SendMessage(req);
	}
}
