using System.Text;

/// <summary>
/// Award centre requests: a gift coupon, the daily sign-in, and the note that a story was shared.
/// </summary>
public class sdAwardCenterMsg : UnityEngine.Object
{
	public static void Send_CS_GIFT_COUPON_REQ(string strCoupon)
	{
		CliProto.CS_GIFT_COUPON_REQ req = new CliProto.CS_GIFT_COUPON_REQ();
		req.m_Coupon = Encoding.UTF8.GetBytes(strCoupon);
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_GIFT_SIGN_REQ(int iDay)
	{
		CliProto.CS_GIFT_SIGN_REQ req = new CliProto.CS_GIFT_SIGN_REQ();
		req.m_Day = (byte)iDay;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_MAIN_TASK_SNS_NTF(int iParam)
	{
		CliProto.CS_MAIN_TASK_SNS_NTF req = new CliProto.CS_MAIN_TASK_SNS_NTF();
		req.m_Param0 = iParam;
		SDNetGlobal.SendMessage(req);
	}
}
