/*
 * Registers handlers for the shop package messages, sends the matching requests, and passes the
 * replies to UIPopupWWWManager. The info request carries a list of package IDs, and its reply
 * stores each package's product code, count and limit before raising IsGetPackageInfoFromServer.
 * The buy request carries one package ID, and its reply updates the count, shows a result message
 * and clears IsSendBuyRequest.
 */
using UnityEngine;

public class UIPopupWWWMsg : Object
{
    /// <summary>
    /// Ties each server message ID to its handler below, so call this before sending any request;
    /// it always returns true.
    /// </summary>
    public static bool init()
    {
        SDNetGlobal.setCallBackFunc((int)CliProto.SERVER_MSGID.SCID_SHOP_PACKAGE_INFO_ACK, msg_SCID_SHOP_PACKAGE_INFO_ACK);
        SDNetGlobal.setCallBackFunc((int)CliProto.SERVER_MSGID.SCID_SHOP_BUY_PACKAGE_ACK, msg_SCID_SHOP_BUY_PACKAGE_ACK);

        return true;
    }

    static void msg_SCID_SHOP_PACKAGE_INFO_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_SHOP_PACKAGE_INFO_ACK RecvACK = (CliProto.SC_SHOP_PACKAGE_INFO_ACK)msg;

        Debug.Log("msg_SCID_SHOP_PACKAGE_INFO_ACK count : " + RecvACK.m_Count);

        // Only the first m_Count entries of m_PackageInfo are read, and each one goes to the
        // manager as ID, product code, count and limit.
        for (int i = 0; i < RecvACK.m_Count; ++i)
        {
            UIPopupWWWManager.Instance.SetPackageIdInfo(RecvACK.m_PackageInfo[i].m_PackageID
               , RecvACK.m_PackageInfo[i].m_ProductCode
               , RecvACK.m_PackageInfo[i].m_Count
               , RecvACK.m_PackageInfo[i].m_Limit
               );
        }

        // The flag is set after the loop, so once it is raised every received entry is already
        // stored.
        UIPopupWWWManager.Instance.IsGetPackageInfoFromServer = true;
    }

    public static void Send_CS_SHOP_PACKAGE_INFO_REQ(int[] reqPackageID)
    {
        // An empty list sends nothing but still raises the flag, so code that checks it sees the
        // request as done.
        if(reqPackageID.Length <= 0)
        {
            UIPopupWWWManager.Instance.IsGetPackageInfoFromServer = true; //don't need req. finish it
            return;
        }

        CliProto.CS_SHOP_PACKAGE_INFO_REQ ReqREQ = new CliProto.CS_SHOP_PACKAGE_INFO_REQ();
        // IDs past the fixed capacity of m_PackageID are dropped, with one error log each; for
        // example, if the array holds 10 and 12 IDs come in, 10 are copied and two errors are
        // logged.
        for (int i = 0; i < reqPackageID.Length; ++i)
        {
            if(i < ReqREQ.m_PackageID.Length)
                ReqREQ.m_PackageID[i] = reqPackageID[i];
            else
            {
                Debug.LogError("Send_CS_VIP_PACKAGE_REQ reqPackageID length is overflow : " + reqPackageID.Length);
            }
        }
        // m_Count is the smaller of the input length and the capacity, so it never counts past the
        // copied IDs.
        if (reqPackageID.Length <= ReqREQ.m_PackageID.Length)
            ReqREQ.m_Count = reqPackageID.Length;
        else
            ReqREQ.m_Count = ReqREQ.m_PackageID.Length;

        SDNetGlobal.SendMessage(ReqREQ);
    }

    public static void Send_CS_SHOP_BUY_PACKAGE_REQ(int packageID)
    {
        SDNetGlobal.SendMessage(new CliProto.CS_SHOP_BUY_PACKAGE_REQ()
                                 { m_PackageID = packageID
                                    }
                                 );
    }


    static void msg_SCID_SHOP_BUY_PACKAGE_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_SHOP_BUY_PACKAGE_ACK RecvACK = (CliProto.SC_SHOP_BUY_PACKAGE_ACK)msg;

        // A result of 0 is success; any other value shows the failure text and leaves the buy
        // count unchanged.
        if (RecvACK.m_Result == 0)
        {
            Debug.Log("buy success[from server]!!");
            UIPopupWWWManager.Instance.AddBuyCount(RecvACK.m_PackageID);
            Singleton<sdUICharacter>.Instance.ShowOkMsg(
            EyeLocale.GetLocalText("3261"),
            null);
        }
        else
        {
            Debug.Log("buy fail[from server]!!");
            Singleton<sdUICharacter>.Instance.ShowOkMsg(
            EyeLocale.GetLocalText("6316"),
            null);
        }

        // This runs for both outcomes: the current popup frame is closed unless it is the buy
        // frame.
        if (UIPopupWWWManager.Instance.IsNowPopupFrameBuy() == false)
        {
            UIPopupWWWManager.Instance.NowPopupFrameClose();
        }
        // Cleared last in every case, so a new buy request can be sent after any reply.
        UIPopupWWWManager.Instance.IsSendBuyRequest = false;
    }
}
