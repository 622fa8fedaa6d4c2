/*
 * Connects the housing screen to the network layer. Init registers one receive callback per
 * housing reply ID with SDNetGlobal. Each callback casts the incoming message and forwards it to a
 * public static Action, which scene code such as HousingObjectManager subscribes to. The
 * housing-info reply also starts loading the housing level bundle. The send methods fill a static
 * request object and pass it to SDNetGlobal.SendMessage.
 */
using UnityEngine;
using static CliProto;

/// <summary>
/// Housing related message handling
/// </summary>
public class HousingMsg : Object
{
    //static part
    #region message register in out static
    static CS_HOUSING_INFO_REQ HOUSING_INFO = new CS_HOUSING_INFO_REQ();
    static CS_BUILDING_OPERATE_REQ BUILDING_OPERATE = new CS_BUILDING_OPERATE_REQ();
    static CS_HOUSING_BUY_ACTIONPOINT_REQ HOUSING_BUY_ACTIONPOINT = new CS_HOUSING_BUY_ACTIONPOINT_REQ();

    #endregion


    /// <summary>
    /// Inits this instance.
    /// </summary>
    /// <returns></returns>
    public static bool Init()
    {
        // Must run before any housing reply arrives; otherwise SDNetGlobal has no handler for
        // these message IDs.
        SDNetGlobal.setCallBackFunc((int)EHOUSING_MSG._SC_HOUSING_INFO_ACK, new MessageCallback(msg_HOUSING_INFO_ACK));
        SDNetGlobal.setCallBackFunc((int)EHOUSING_MSG._SC_BUILDING_OPERATE_ACK, new MessageCallback(msg_BUILDING_OPERATE_ACK));
        SDNetGlobal.setCallBackFunc((int)EHOUSING_MSG._SC_HOUSING_BUY_ACTIONPOINT_ACK, new MessageCallback(msg_HOUSING_BUY_ACTIONPOINT_ACK));

        return true;
    }
    #region delegate
    /// <summary>
    /// Subscribers attach with += and detach with -=; the receive handlers invoke these directly
    /// with the cast reply.
    /// </summary>
    public static System.Action<SC_BUILDING_OPERATE_ACK> BUILDING_OPERATE_ACK;
    public static System.Action<SC_HOUSING_INFO_ACK> HOUSING_INFO_ACK;
    public static System.Action<SC_HOUSING_BUY_ACTIONPOINT_ACK> HOUSING_BUY_ACTIONPOINT_ACK;
    #endregion

    #region receive message
    private static void msg_HOUSING_INFO_ACK(int iMsgID, ref CMessage msg)
    {
        if (null == msg)
            return;

        SC_HOUSING_INFO_ACK RecvMsg = (SC_HOUSING_INFO_ACK)msg;
		// Subscribers see the reply before the housing level bundle starts loading.
		HOUSING_INFO_ACK(RecvMsg);

		// inmap으로 변경
		Singleton<BundleGlobal>.Instance.StartLoadBundleLevel("Level/guidemap/$Mdl_housing/housing.unity.unity3d", "housing");

    }
    private static void msg_BUILDING_OPERATE_ACK(int iMsgID, ref CMessage msg)
    {
        if (null == msg)
            return;

        SC_BUILDING_OPERATE_ACK RecvMsg = (SC_BUILDING_OPERATE_ACK)msg;

        // The result code is shown on screen before subscribers run.
        Singleton<sdUICharacter>.Instance.ShowMsgLine("[DEBUG MSG]BUILDING_OPERATE Result Code :" + RecvMsg.m_Result, MSGCOLOR.White);
		BUILDING_OPERATE_ACK(RecvMsg);
    }

    private static void msg_HOUSING_BUY_ACTIONPOINT_ACK(int iMsgID, ref CMessage msg)
    {
        if (null == msg)
            return;

        SC_HOUSING_BUY_ACTIONPOINT_ACK RecvMsg = (SC_HOUSING_BUY_ACTIONPOINT_ACK)msg;

        Singleton<sdUICharacter>.Instance.ShowMsgLine("[DEBUG MSG]HOUSING_BUY_ACTIONPOINT Result Code :" + RecvMsg.m_Result, MSGCOLOR.White);
		HOUSING_BUY_ACTIONPOINT_ACK(RecvMsg);

    }
    #endregion

    #region send message

    /// <summary>
    /// Sends the HOUSING_INFO_REQ.
    /// </summary>
    /// <param name="_roleID">Role DB ID.</param>
	public static void send_HOUSING_INFO_REQ(ulong _roleID)
    {
        // Each call starts from the request held in the static field, so every field it sends is
        // set again here.
        CS_HOUSING_INFO_REQ tempReq = HOUSING_INFO;

        tempReq.m_DBRoleID = _roleID;

        SDNetGlobal.SendMessage(tempReq);
    }

    public static void send_BUILDING_OPERATE_REQ(ulong _buildingUID, int _bID, HeaderProto.EBuildingOperate _opeate, int _tileX = 0, int _tileY = 0)
    {
        CS_BUILDING_OPERATE_REQ tempReq = BUILDING_OPERATE;

        tempReq.m_UID = _buildingUID;
        tempReq.m_BID = _bID;
        // Byte casts keep only the low eight bits, so tile coordinates must stay in 0–255; the
        // 50×50 housing grid fits.
        tempReq.m_Operate = (byte)_opeate;
        tempReq.m_PosX = (byte)_tileX;
        tempReq.m_PosY = (byte)_tileY;

        SDNetGlobal.SendMessage(tempReq);
    }

    public static void send_HOUSING_BUY_ACTIONPOINT_REQ()
    {
        CS_HOUSING_BUY_ACTIONPOINT_REQ tempReq = HOUSING_BUY_ACTIONPOINT;

        SDNetGlobal.SendMessage(tempReq);
    }
    #endregion



}
