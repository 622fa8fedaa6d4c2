using UnityEngine;
using static CliProto;

/// <summary>
/// The actor's own requests to the server (avatar, gear list, duels, visibility), the other
/// players coming into and leaving the scene, and lookups of actors in the scene.
/// </summary>
public class sdActorMsg
{
	/// <summary>
	/// The flag last told to the server; entering role select resets it.
	/// </summary>
	public static byte DisappearFlag = 0;

	public static bool init()
	{
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_OTHER_APPEAR, msg_SCID_OTHER_APPEAR);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_OTHER_DISAPPEAR, msg_SCID_OTHER_DISAPPEAR);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_SOLO_APPLY_ACK, msg_SCID_SOLO_APPLY_ACK);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_SOLO_APPLY_NTF, msg_SCID_SOLO_APPLY_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_SOLO_REPLY_NTF, msg_SCID_SOLO_REPLY_NTF);
		return true;
	}

	public const float SoloInviteSeconds = 30f;

	static void msg_SCID_SOLO_APPLY_ACK(int iMsgID, ref CMessage msg)
	{
		if (((SC_SOLO_APPLY_ACK)msg).m_Result != 0)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("ChatOffline"), MSGCOLOR.Yellow);
		}
	}

	/// <summary>
	/// Another player asks for a duel: the town's duel button counts down the time left to answer.
	/// </summary>
	static void msg_SCID_SOLO_APPLY_NTF(int iMsgID, ref CMessage msg)
	{
		SC_SOLO_APPLY_NTF ntf = (SC_SOLO_APPLY_NTF)msg;
		sdGlobalDatabase db = Singleton<sdGlobalDatabase>.Instance;
		db.SOLO_DBID = ntf.m_RoleDBID;
		db.SOLO_NAME = System.Text.Encoding.UTF8.GetString(ntf.m_RoleName).Trim('\0');
		db.SOLO_TIME = SoloInviteSeconds;
		db.HasSoloInvite = true;
		Singleton<eyeActBtnMgr>.Instance.Add((int)enumActID.Act_ID_SOLO);
	}

	/// <summary>
	/// The answer to a duel: a no is told to the asker, a yes keeps the opponent and the side
	/// taken for the match.
	/// </summary>
	static void msg_SCID_SOLO_REPLY_NTF(int iMsgID, ref CMessage msg)
	{
		SC_SOLO_REPLY_NTF ntf = (SC_SOLO_REPLY_NTF)msg;
		sdGlobalDatabase db = Singleton<sdGlobalDatabase>.Instance;
		db.SOLO_NAME = System.Text.Encoding.UTF8.GetString(ntf.m_RoleName).Trim('\0');
		db.SOLO_TEAM = ntf.m_Position;
		db.SOLO_DBID = ntf.m_Result == 1 ? ntf.m_RoleDBID : 0;
		if (ntf.m_Result != 1 && ntf.m_Position == 0)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(sdConfDataMgr.Instance().GetShowStr("SoloRefused"), db.SOLO_NAME), MSGCOLOR.Yellow);
		}
	}

	/// <summary>
	/// Other players who came into the scene; the loader makes them one packet at a time.
	/// </summary>
	static void msg_SCID_OTHER_APPEAR(int iMsgID, ref CMessage msg)
	{
		Singleton<eyeCharacterLoader>.Instance.InsertCharacter((SC_OTHER_APPEAR)msg);
	}

	/// <summary>
	/// Other players who left the scene: those still waiting are not made, those made are taken
	/// out.
	/// </summary>
	static void msg_SCID_OTHER_DISAPPEAR(int iMsgID, ref CMessage msg)
	{
		SC_OTHER_DISAPPEAR ntf = (SC_OTHER_DISAPPEAR)msg;
		for (int i = 0; i < ntf.m_Count; ++i)
		{
			Singleton<eyeCharacterLoader>.Instance.RemoveCharacter(ntf.m_ObjID[i]);
			sdGameActor actor = sdGameLevel.instance == null ? null : sdGameLevel.instance.FindNetCharByDBID(ntf.m_ObjID[i]);
			if (actor != null)
			{
				Object.Destroy(actor.gameObject);
			}
		}
	}

	/// <summary>
	/// The server keeps a facing as whole degrees of yaw.
	/// </summary>
	public static int ClientDirection2Server(Vector3 dir)
	{
		dir.y = 0f;
		if (dir == Vector3.zero)
		{
			return 0;
		}
		return Mathf.RoundToInt(Quaternion.LookRotation(dir).eulerAngles.y);
	}

	public static sdGameActor GetActorByDBID(ulong dbid)
	{
		foreach (sdGameActor actor in Object.FindObjectsOfType<sdGameActor>())
		{
			if (actor.DBID == dbid)
			{
				return actor;
			}
		}
		return null;
	}

	/// <summary>
	/// Shows the actor under the new name.
	/// </summary>
	public static void ReName(ulong dbid, string name)
	{
		sdGameActor actor = GetActorByDBID(dbid);
		if (actor != null && actor.Property != null)
		{
			actor.Property.Name = name;
		}
	}

	public static void Send_CS_ROLE_EQUIP_LIST_REQ()
	{
		SDNetGlobal.SendMessage(new CS_ROLE_EQUIP_LIST_REQ());
	}

	public static void Send_CS_SET_AVATAR_REQ(bool bWithAvatar)
	{
		CS_SET_AVATAR_REQ msg = new CS_SET_AVATAR_REQ();
		msg.m_WithAvatar = (byte)(bWithAvatar ? 1 : 0);
		SDNetGlobal.SendMessage(msg);
	}

	public static void sendSOLO_APPLY_REQ(ulong dbid)
	{
		CS_SOLO_APPLY_REQ msg = new CS_SOLO_APPLY_REQ();
		msg.m_RoleDBID = dbid;
		SDNetGlobal.SendMessage(msg);
	}

	public static void send_SOLO_REPLY_REQ(bool bAccept, ulong dbid)
	{
		CS_SOLO_REPLY_REQ msg = new CS_SOLO_REPLY_REQ();
		msg.m_Result = bAccept ? 1 : 0;
		msg.m_RoleDBID = dbid;
		SDNetGlobal.SendMessage(msg);
	}

	public static void sendTEAM_HIDE_NTF(bool bShow)
	{
		CS_TEAM_HIDE_NTF msg = new CS_TEAM_HIDE_NTF();
		msg.m_IsHide = (byte)(bShow ? 0 : 1);
		SDNetGlobal.SendMessage(msg);
	}

	/// <summary>
	/// Tells the server only a change of the flag.
	/// </summary>
	public static void send_CS_DISAPPEAR_FLAG_NTF(bool bDisappear)
	{
		byte flag = (byte)(bDisappear ? 1 : 0);
		if (flag == DisappearFlag)
		{
			return;
		}
		DisappearFlag = flag;
		CS_DISAPPEAR_FLAG_NTF msg = new CS_DISAPPEAR_FLAG_NTF();
		msg.m_Disappear = flag;
		SDNetGlobal.SendMessage(msg);
	}
}
