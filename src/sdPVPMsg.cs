/*
 * Registers the handlers for the one-on-one arena and the chaos battle, and builds the arena
 * requests. SDNetGlobal routes a message ID only to a handler set in init, so init must run before
 * any of these replies arrive. Arena replies write into the sdPVPManager singleton: the
 * self-property reply sets the challenge counters, the match reply rebuilds the rival list, and
 * the enter reply builds the rival's property and skills before switching to the arena scene. The
 * result reply reuses the self-property handler on the message it carries. Chaos replies and
 * notices go to ChaosEnterPanel, ChaosResultPanel, or a ChaosFightPanel found in the scene.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Arena requests and the replies that fill sdPVPManager.
/// </summary>
public class sdPVPMsg : UnityEngine.Object
{
	/// <summary>
	/// Binds each server message ID to its handler and always returns true; nothing here checks
	/// whether a binding took.
	/// </summary>
	public static bool init()
	{
		SDGlobal.Log("sdPVPMsg.init");
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_SELF_PVP_PRO_ACK, msg_SCID_SELF_PVP_PRO_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_GET_PVP_MATCH_ACK, msg_SCID_GET_PVP_MATCH_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_ENTER_PVP_ACK, msg_SCID_ENTER_PVP_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_PVP_RETULT_ACK, msg_SCID_PVP_RETULT_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_CHAOS_INFO_ACK, msg_SCID_CHAOS_INFO_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_CHAOS_APPLY_ACK, msg_SCID_CHAOS_APPLY_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_CHAOS_CALCLE_APPLY_ACK, msg_SCID_CHAOS_CALCLE_APPLY_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_CHAOS_BUY_TIMES_ACK, msg_SCID_CHAOS_BUY_TIMES_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_CHAOS_START_NTF, msg_SCID_CHAOS_START_NTF);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_CHAOS_TIME_INFO_NTF, msg_SCID_CHAOS_TIME_INFO_NTF);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_CHAOS_KILL_NTF, msg_SCID_CHAOS_KILL_NTF);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_CHAOS_BATTLE_DATA_NTF, msg_SCID_CHAOS_BATTLE_DATA_NTF);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_CHAOS_RESULT_NTF, msg_SCID_CHAOS_RESULT_NTF);
		return true;
	}

	public static void Send_CSID_SELF_PVP_PRO_REQ()
	{
		SDNetGlobal.SendMessage(new CliProto.CS_SELF_PVP_PRO_REQ());
	}

	public static void Send_CSID_GET_PVP_MATCH_REQ()
	{
		SDNetGlobal.SendMessage(new CliProto.CS_GET_PVP_MATCH_REQ());
	}

	/// <summary>
	/// The server answers with SCID_ENTER_PVP_ACK, which msg_SCID_ENTER_PVP_ACK handles.
	/// </summary>
	public static void Send_CSID_ENTER_PVP_REQ(ulong roleID)
	{
		CliProto.CS_ENTER_PVP_REQ req = new CliProto.CS_ENTER_PVP_REQ();
		req.m_RoleID = roleID;
		SDNetGlobal.SendMessage(req);
	}

	/// <summary>
	/// Both values are sent as given. The answer goes to msg_SCID_PVP_RETULT_ACK, which also
	/// refreshes the counters from the property message it carries.
	/// </summary>
	public static void Send_CSID_PVP_RETULT_REQ(int iResult, int iTimeout)
	{
		CliProto.CS_PVP_RETULT_REQ req = new CliProto.CS_PVP_RETULT_REQ();
		req.m_Result = iResult;
		req.m_Timeout = iTimeout;
		SDNetGlobal.SendMessage(req);
	}

	/// <summary>
	/// Overwrites the four arena fields with the server's values; nothing is added or compared, so
	/// the latest message always wins. The result handler also calls this with the message taken
	/// from its own reply, so this cast must hold for that embedded message too.
	/// </summary>
	private static void msg_SCID_SELF_PVP_PRO_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_SELF_PVP_PRO_ACK ack = (CliProto.SC_SELF_PVP_PRO_ACK)msg;
		sdPVPManager mgr = Singleton<sdPVPManager>.Instance;
		mgr.nMilitaryLevel = ack.m_MilitaryLevel;
		mgr.m_ChallengeTimes = ack.m_Times;
		mgr.m_ChallengeBought = ack.m_AlreadyBuys;
		mgr.m_ChallengeBuyLeft = ack.m_BuyTimesLeft;
	}

	/// <summary>
	/// Rebuilds the rival list in place: the list object from GetRivallist is cleared and refilled,
	/// so any holder of that reference sees the new rivals. Only the first m_Count entries of
	/// m_Roles are read.
	/// </summary>
	private static void msg_SCID_GET_PVP_MATCH_ACK(int iMsgID, ref CMessage msg)
	{
		HeaderProto.PVP_MATCH_LIST list = ((CliProto.SC_GET_PVP_MATCH_ACK)msg).m_PVPMatchList;
		List<stPVPRival> rivals = Singleton<sdPVPManager>.Instance.GetRivallist();
		rivals.Clear();
		for (int i = 0; i < list.m_Count; i++)
		{
			stPVPRival rival = new stPVPRival();
			rival.roleID = list.m_Roles[i].m_DBID;
			// Names arrive as fixed-size UTF-8 byte arrays padded with NUL bytes. TrimEnd('\0')
			// strips that padding, so the bytes of "Ann" followed by five zero bytes decode to
			// "Ann\0\0\0\0\0" and end as "Ann".
			rival.name = Encoding.UTF8.GetString(list.m_Roles[i].m_Name).TrimEnd('\0');
			rival.level = list.m_Roles[i].m_Level;
			rival.power = list.m_Roles[i].m_Attack;
			rivals.Add(rival);
		}
	}

	/// <summary>
	/// A challenge taken loads the PVP level against the rival's mirror; with no challenges left
	/// the purchase is offered.
	/// </summary>
	private static void msg_SCID_ENTER_PVP_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_ENTER_PVP_ACK ack = (CliProto.SC_ENTER_PVP_ACK)msg;
		// Any nonzero result is reported with the "PVPTimesError" text and opens the buy window as
		// type BWT_PVP; the scene is not switched.
		if (ack.m_Result != 0)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("PVPTimesError"), MSGCOLOR.Yellow);
			Singleton<sdUICharacter>.Instance.ShowChallengeBuyWnd((int)eBuyWndType.BWT_PVP);
			return;
		}
		// The buy window is found in the scene by type, not through the field sdUICharacter caches
		// for it.
		UnityEngine.Object.FindObjectOfType<sdPVPTimeBuyWnd>().gameObject.SetActive(false);
		sdPVPManager mgr = Singleton<sdPVPManager>.Instance;
		// A new sdPlayerProperty replaces the previous rival each time, so nothing from an earlier
		// duel carries over.
		mgr.m_RivalProperty = new sdPlayerProperty();
		mgr.m_RivalProperty.Init(ack.m_BasePro);
		sdHashtable jobSkill = sdConfDataMgr.Instance().m_vecJobSkillInfo[mgr.m_RivalProperty.Job];
		mgr.m_RivalSkill = new sdHashtable();
		for (int i = 0; i < ack.m_Skill.m_Count; i++)
		{
			// Skill IDs are grouped by integer division by 100: skill 10305 gives class 103, which
			// is the key looked up in the job's skill table. Only classes found there are copied,
			// and a later skill of the same class overwrites the earlier entry.
			int skillClass = ack.m_Skill.m_SkillsInfo[i].m_SkillID / 100;
			if (jobSkill[skillClass] != null)
			{
				mgr.m_RivalSkill[skillClass] = jobSkill[skillClass];
			}
		}
		// The loading UI gets both names, the local hero's first and the rival's second.
		sdLevelLoading.ActiveLoadingUI(sdGameLevel.LevelType.PVP, string.Empty, null, Singleton<sdGlobalDatabase>.Instance.mainChar.Name, mgr.m_RivalProperty.Name);
		// The level ID is reset to 0 before the client-only scene switch, so the arena does not
		// run under the previous campaign level.
		Singleton<sdUICharacter>.Instance.iCurrentLevelID = 0;
		sdUICharacter.SwitchSceneOnlyClient("Level/guidemap/Abattoir_2/$Abattoir_2.unity.unity3d", "$Abattoir_2");
		Singleton<sdNewPetMgr>.Instance.OnEnterLevel();
	}

	/// <summary>
	/// The duel's end: the arena's values as they now are, and a lost duel's result (a won one's
	/// comes with its cards).
	/// </summary>
	private static void msg_SCID_PVP_RETULT_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_PVP_RETULT_ACK ack = (CliProto.SC_PVP_RETULT_ACK)msg;
		CMessage pro = ack.m_Pro;
		// The embedded property message goes to the self-property handler, which casts it to
		// SC_SELF_PVP_PRO_ACK. The iMsgID passed along is this reply's ID, and that handler does
		// not read it.
		msg_SCID_SELF_PVP_PRO_ACK(iMsgID, ref pro);
		if (ack.m_Result != 0)
		{
			// A single button is offered. Its key "fhzc" is looked up in the ShowStr table when
			// the window is shown, and clicking it calls JumpToMainCity.
			Singleton<sdUICharacter>.Instance.SetJiesuanInfo(ResultType.Fail, "fhzc", new EventDelegate(sdUICharacter.JumpToMainCity), null, null, false, null, null, null, null);
			Singleton<sdUICharacter>.Instance.ShowJiesuanWnd(1);
		}
	}

	private static void msg_SCID_CHAOS_INFO_ACK(int iMsgID, ref CMessage msg)
	{
		Singleton<ChaosEnterPanel>.Instance.OnChaosInfoAck((CliProto.SC_CHAOS_INFO_ACK)msg);
	}

	/// <summary>
	/// A refused apply leaves the entry screen as it is and says why: the battle is closed, or no
	/// tries are left.
	/// </summary>
	private static void msg_SCID_CHAOS_APPLY_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_CHAOS_APPLY_ACK ack = (CliProto.SC_CHAOS_APPLY_ACK)msg;
		if (ack.m_Result == 0)
		{
			Singleton<ChaosEnterPanel>.Instance.OnChaosApplyAck(ack);
		}
		else
		{
			// Result 1 selects the "activityclose" text; every other nonzero result falls to
			// "PVPTimesError".
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr(ack.m_Result == 1 ? "activityclose" : "PVPTimesError"), MSGCOLOR.Yellow);
		}
	}

	private static void msg_SCID_CHAOS_CALCLE_APPLY_ACK(int iMsgID, ref CMessage msg)
	{
		Singleton<ChaosEnterPanel>.Instance.OnChaosCancleApplyAck((CliProto.SC_CHAOS_CANCLE_APPLY_ACK)msg);
	}

	private static void msg_SCID_CHAOS_BUY_TIMES_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_CHAOS_BUY_TIMES_ACK ack = (CliProto.SC_CHAOS_BUY_TIMES_ACK)msg;
		// On a failed purchase nothing is written, so m_AvaBuyResult keeps its previous value.
		if (ack.m_Result == 0)
		{
			Singleton<ChaosEnterPanel>.Instance.m_AvaBuyResult = ack.m_Buys;
		}
	}

	private static void msg_SCID_CHAOS_START_NTF(int iMsgID, ref CMessage msg)
	{
		Singleton<ChaosEnterPanel>.Instance.OnChaosStartNtf((CliProto.SC_CHAOS_START_NTF)msg);
	}

	private static void msg_SCID_CHAOS_TIME_INFO_NTF(int iMsgID, ref CMessage msg)
	{
		// These notices can arrive while no fight panel exists. The null check drops the message
		// rather than creating a panel; the two handlers below do the same.
		ChaosFightPanel panel = UnityEngine.Object.FindObjectOfType<ChaosFightPanel>();
		if (panel != null)
		{
			panel.OnChaosTimeInfoNtf((CliProto.SC_CHAOS_TIME_INFO_NTF)msg);
		}
	}

	private static void msg_SCID_CHAOS_KILL_NTF(int iMsgID, ref CMessage msg)
	{
		ChaosFightPanel panel = UnityEngine.Object.FindObjectOfType<ChaosFightPanel>();
		if (panel != null)
		{
			panel.OnChaosKillNtf((CliProto.SC_CHAOS_KILL_NTF)msg);
		}
	}

	private static void msg_SCID_CHAOS_BATTLE_DATA_NTF(int iMsgID, ref CMessage msg)
	{
		ChaosFightPanel panel = UnityEngine.Object.FindObjectOfType<ChaosFightPanel>();
		if (panel != null)
		{
			panel.Refresh_Score((CliProto.SC_CHAOS_BATTLE_DATA_NTF)msg);
		}
	}

	private static void msg_SCID_CHAOS_RESULT_NTF(int iMsgID, ref CMessage msg)
	{
		// This notice goes to the ChaosResultPanel singleton instead of a scene lookup, so there
		// is no null check here.
		Singleton<ChaosResultPanel>.Instance.OnChaosResultNtf((CliProto.SC_CHAOS_RESULT_NTF)msg);
	}
}
