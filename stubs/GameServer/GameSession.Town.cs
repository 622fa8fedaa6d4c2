// Stand-in for the game's server: the town's feature locks, the lines of the city and gift coupons.
using System;
using System.IO;

public partial class GameSession
{
	const int CityLineCount = 2;

	/// <summary>
	/// The feature locks of the server's lock table, one row a system: the kind and value of its
	/// condition, the seconds before it opens and its texts.
	/// </summary>
	CliProto.SC_SYSLOCKINFO_NTF SysLockInfo()
	{
		CliProto.SC_SYSLOCKINFO_NTF ntf = new CliProto.SC_SYSLOCKINFO_NTF();
		string[] rows = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "systemlock.txt"));
		for (int i = 1; i < rows.Length && ntf.m_Count < ntf.m_List.Length; i++)
		{
			string[] cells = rows[i].Split(',');
			HeaderProto.SSyslockConfig config = new HeaderProto.SSyslockConfig();
			GameServer.Copy(config.m_System, cells[0]);
			config.m_Type = int.Parse(cells[1]);
			GameServer.Copy(config.m_Condition, cells[2]);
			config.m_OpenTime = int.Parse(cells[3]);
			GameServer.Copy(config.m_OpenInfo, cells[4]);
			GameServer.Copy(config.m_OpenMsg, cells[5]);
			GameServer.Copy(config.m_LockInfo, cells[6]);
			ntf.m_List[ntf.m_Count++] = config;
		}
		return ntf;
	}

	/// <summary>
	/// The city's lines, one instance each; the role is counted on the line it stands in.
	/// </summary>
	void OnLineInfo(CliProto.CG_GET_LINE_INFO_REQ msg)
	{
		CliProto.GC_GET_LINE_INFO_ACK ack = new CliProto.GC_GET_LINE_INFO_ACK();
		ack.m_SceneLineInfos.m_SceneTemplateID = (int)msg.m_SceneTemplateID;
		ack.m_SceneLineInfos.m_Count = CityLineCount;
		for (int i = 0; i < CityLineCount; i++)
		{
			HeaderProto.SInstanceLineInfo line = new HeaderProto.SInstanceLineInfo();
			line.m_InstanceID = (uint)(i + 1);
			line.m_LineID = i;
			line.m_RoleCount = m_Role != null && m_Role.m_SceneId == i + 1 ? 1 : 0;
			ack.m_SceneLineInfos.m_LineInfo[i] = line;
		}
		Send(ack);
	}

	/// <summary>
	/// A coupon is taken once an account: the first use is accepted, a second one refused.
	/// </summary>
	void OnGiftCoupon(CliProto.CS_GIFT_COUPON_REQ msg)
	{
		CliProto.SC_GIFT_COUPON_ACK ack = new CliProto.SC_GIFT_COUPON_ACK();
		string coupon = GameServer.Text(msg.m_Coupon);
		lock (m_Login.m_Account)
		{
			if (coupon.Length == 0 || m_Login.m_Account.m_Coupons.Contains(coupon))
			{
				ack.m_Result = GameServer.ERR_COUPON_USED;
				GameServer.Copy(ack.m_ErrorCode, coupon);
			}
			else
			{
				m_Login.m_Account.m_Coupons.Add(coupon);
			}
		}
		Console.WriteLine("coupon " + coupon + " of " + m_Login.m_Account.m_Name + ": " + (ack.m_Result == 0 ? "taken" : "refused"));
		Send(ack);
	}
}
