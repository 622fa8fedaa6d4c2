using static CliProto;

public class sdSkillMsg
{
	public static void notifyLearnSkill(int skillID, int learnType)
	{
		CS_LEARN_SKILL req = new CS_LEARN_SKILL();
		req.m_SkillID = (uint)skillID;
		req.m_LearnType = (byte)learnType;
		SDNetGlobal.SendMessage(req);
	}
}
