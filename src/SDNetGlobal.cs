/*
 * Owns the one game connection: Connect opens a TCP socket and starts send and receive threads on
 * it, SendMessage encodes through SGDP and hands the bytes to the send thread, and every received
 * message passes OnRecvMessage before its callback. Requests stored by AddCusTomCachePacket are
 * resent on each Connect until a reply with their key id arrives.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using UnityEngine;

public class SDNetGlobal
{
	public static sdPlayerInfo[] playerList = new sdPlayerInfo[0];
	public static int lastSelectRole = 0;
	public static string serverNotice = string.Empty;
	public static bool LogNetMessage = false;

	private static Socket m_Socket;
	private static NetSendThread m_SendThread;
	private const int WAIT_RECV_TIMEOUT = 5000;
	private static Dictionary<int, CMessage> m_CachePacket = new Dictionary<int, CMessage>();

	static SDNetGlobal()
	{
		// Registers every message coder once, before any send or receive can look one up.
		HeaderProto.AddEncode_Decode();
		CliProto.AddEncode_Decode();
	}

	public static HeaderProto.ENetworkState NetworkStatus
	{
		get
		{
			switch (Application.internetReachability)
			{
				case NetworkReachability.ReachableViaLocalAreaNetwork:
					return HeaderProto.ENetworkState.NETWORK_STATE_WIFI;
				case NetworkReachability.ReachableViaCarrierDataNetwork:
					return HeaderProto.ENetworkState.NETWORK_STATE_GPRS;
				default:
					return HeaderProto.ENetworkState.NETWORK_STATE_OTHER;
			}
		}
	}

	public static bool Connect(string strIP, int iPort)
	{
		// Closing any old socket first ends its receive loop and drops the old send thread.
		Disconnect();
		try
		{
			m_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			// Turns off Nagle batching so small packets leave at once.
			m_Socket.NoDelay = true;
			m_Socket.Connect(strIP, iPort);
		}
		catch (Exception exception)
		{
			SGDP.DebugPrint(exception.Message);
			m_Socket = null;
			return false;
		}
		m_SendThread = new NetSendThread();
		m_SendThread.Start(ref m_Socket);
		new NetRecvThread().Start(ref m_Socket);
		// Cached requests go out again on the new socket, in no fixed order.
		foreach (CMessage msg in m_CachePacket.Values)
		{
			SendMessage(msg);
		}
		return true;
	}

	public static void Disconnect()
	{
		if (m_Socket == null)
		{
			return;
		}
		m_Socket.Close();
		m_Socket = null;
		m_SendThread = null;
	}

	public static bool SendMessage(CMessage msg)
	{
		if (m_SendThread == null)
		{
			SGDP.DebugPrint("not connected, message " + msg.id + " dropped");
			return false;
		}
		CNetData data = new CNetData();
		if (SGDP.GetInstance().Encode(msg, ref data) == -1)
		{
			SGDP.DebugPrint("message " + msg.id + " could not be encoded");
			return false;
		}
		if (LogNetMessage)
		{
			SGDP.DebugPrint("[C] >>>>> " + Describe(msg));
		}
		return m_SendThread.Send(ref data);
	}

	public static bool SendMessageWaitRecv(CMessage msg, int iRecvID)
	{
		// Waits only if the send succeeded, blocking the caller up to 5000 ms; the reply stays
		// queued for Process.
		return SendMessage(msg) && SGDP.GetInstance().WaitRecv(iRecvID, WAIT_RECV_TIMEOUT);
	}

	public static void setCallBackFunc(int iMsgID, MessageCallback callback)
	{
		SGDP.GetInstance().SetCallBack(iMsgID, callback);
	}

	public static void AddCusTomCachePacket(CliProto.EN_CliProto_MessageID eRecvID, CMessage msg)
	{
		// One request per reply id: a second call with the same id replaces the first.
		m_CachePacket[(int)eRecvID] = msg;
	}

	public static void OnRecvMessage(CMessage msg)
	{
		// Any reply whose id is a cache key ends that request's resending.
		m_CachePacket.Remove(msg.id);
		if (LogNetMessage)
		{
			SGDP.DebugPrint("[S] <<<<< " + Describe(msg));
		}
	}

	public static void OnMessage_LGPKG_LOGIN_ACK(CliProto.LGPKG_LOGIN_ACK msg)
	{
		if (msg.m_AckType != 0)
		{
			SGDP.DebugPrint("login refused, error " + msg.m_Reply.m_Fail.m_ErrCode);
			if (LoginUI.ThisComponent() != null)
			{
				LoginUI.ThisComponent().On_login_refused(msg.m_Reply.m_Fail.m_ErrCode);
			}
			return;
		}
		CliProto.LGDT_LOGIN_SUCCESS succ = msg.m_Reply.m_Succ;
		UIPopupWWWSingleton<UIPopupWWWManager>.Instance.Start_Get_UIPopupList();
		// The IP arrives as fixed-size bytes, so trailing NUL padding is cut.
		string strIP = Encoding.UTF8.GetString(succ.m_GateInfo.m_ListenIP).TrimEnd('\0');
		// Connect closes the current connection first; if the gate cannot be reached, no gate
		// login is sent.
		if (!Connect(strIP, succ.m_GateInfo.m_ListenPort))
		{
			return;
		}
		CliProto.CG_LOGIN req = new CliProto.CG_LOGIN();
		req.m_PTID = succ.m_DigitID;
		req.m_LoginData = succ.m_SessionID;
		req.m_ProtoVersion = Encoding.UTF8.GetBytes(HeaderProto.CUR_PROTO_VERSION.ToString());
		SendMessage(req);
	}

	private static string Describe(CMessage msg)
	{
		// Builds e.g. "CS_FOO m_A=1 m_B=2": the type name, then name=value for each described
		// member.
		StringBuilder sb = new StringBuilder(msg.GetType().Name);
		MemberInfo[] desc = msg.GetDesc();
		for (int i = 0; i < desc.Length; i++)
		{
			sb.Append(' ').Append(desc[i].name).Append('=').Append(msg.GetMemberValue(i));
		}
		return sb.ToString();
	}

	/// <summary>
	/// Start at -1 so the first report is sent unless HP and SP are both -1.
	/// </summary>
	static int m_LastReportHP = -1;
	static int m_LastReportSP = -1;

	/// <summary>
	/// Reports the main character's current HP and SP to the server when they changed since the
	/// last report.
	/// </summary>
	public static void UpdateCS_SELF_CUR_PRO_NTF()
	{
		sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
		if (mainChar == null || mainChar.Property == null)
			return;
		if (mainChar.Property.HP == m_LastReportHP && mainChar.Property.SP == m_LastReportSP)
			return;
		// Recorded before sending, so a dropped send is not repeated until HP or SP changes.
		m_LastReportHP = mainChar.Property.HP;
		m_LastReportSP = mainChar.Property.SP;
		CliProto.CS_SELF_CUR_PRO_NTF ntf = new CliProto.CS_SELF_CUR_PRO_NTF();
		ntf.m_ProCount = 2;
		ntf.m_PropertyEnum[0] = (byte)HeaderProto.EProperty.PROPERTY_HP;
		ntf.m_PropertyData[0] = m_LastReportHP;
		ntf.m_PropertyEnum[1] = (byte)HeaderProto.EProperty.PROPERTY_SP;
		ntf.m_PropertyData[1] = m_LastReportSP;
		SendMessage(ntf);
	}
}
