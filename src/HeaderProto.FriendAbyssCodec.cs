public partial class HeaderProto
{
	#region Protocol structs encode/decode definition

	// ---------------------------------------------------------------
	// 角色列表申请
	//构成：
	//			message type				QUERY_ROLE_REQ(Protocol)
	//			m_Page						页号(unsigned int)
	//			WordLength					关键字长度(short)
	//			m_KeyWords					查询条件(String,长度为WordLength)
	// ---------------------------------------------------------------


	public static CMessage DecodeQUERY_ROLE_REQ(ref CNetData poNetData)
	{
		HeaderProto.QUERY_ROLE_REQ stQUERY_ROLE_REQ = new HeaderProto.QUERY_ROLE_REQ();
		if (poNetData.Del(ref stQUERY_ROLE_REQ.m_Page) == -1)
			return null;
		if (poNetData.DelString(ref stQUERY_ROLE_REQ.m_KeyWords) == -1)
			return null;
		return stQUERY_ROLE_REQ;
	}

	// ---------------------------------------------------------------
	// 角色列表下发
	//构成：
	//			message type				QUERY_ROLE_ACK(Protocol)
	//			m_Count						返回m_List的长度(short)
	//			m_Page						页号(unsigned int)
	//			m_TotalPage					总页数(unsigned int)
	//			m_Lists						角色列表(数量由m_Count确定）
	// ---------------------------------------------------------------


	public static int EncodeQUERY_ROLE_ACK(CMessage msg, ref CNetData poNetData)
	{
		// Encodes the paged role-list reply. The cast assumes the caller passed a QUERY_ROLE_ACK.
		// Any other CMessage subtype makes the cast throw InvalidCastException rather than return
		// -1, so the dispatcher must pair this encoder with its own message type.
		HeaderProto.QUERY_ROLE_ACK stQUERY_ROLE_ACK = (HeaderProto.QUERY_ROLE_ACK)msg;
		// The header fields go out in the fixed order count, page, total pages.
		// DecodeQUERY_ROLE_ACK reads them back in exactly this order, so reordering either side
		// shifts every later field and garbles the list.
		if (poNetData.Add(stQUERY_ROLE_ACK.m_Count) == -1)
			return -1;
		if (poNetData.Add(stQUERY_ROLE_ACK.m_Page) == -1)
			return -1;
		if (poNetData.Add(stQUERY_ROLE_ACK.m_TotalPage) == -1)
			return -1;
		// The count is limited to 0..20 because the list never carries more than 20 entries. A
		// value outside that range returns -1 instead of being clamped.
		if ((int)stQUERY_ROLE_ACK.m_Count > 20 || (int)stQUERY_ROLE_ACK.m_Count < 0)
			return -1;
		// The loop bound 20 is the list capacity, and the break at m_Count stops it early, so
		// exactly m_Count entries are written. For example, m_Count = 3 writes m_Lists[0], [1] and
		// [2], and slots 3..19 are never sent.
		for (int ai = 0; ai < 20; ai++)
		{
			if (ai >= (int)stQUERY_ROLE_ACK.m_Count)
				break;
			// Each entry is appended to the same buffer right after the previous one, with no
			// separator or per-entry length added here. The decoder therefore relies on
			// DecodeSFriendInfo consuming exactly what EncodeSFriendInfo wrote.
			EncodeSFriendInfo(stQUERY_ROLE_ACK.m_Lists[ai], ref poNetData);
		}
		// Every encoder in this file uses -1 to mean failure. On success it returns whatever
		// poNetData.GetDataLen() reports for the buffer, not a separately computed byte count.
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeQUERY_ROLE_ACK(ref CNetData poNetData)
	{
		// Mirrors EncodeQUERY_ROLE_ACK. It reads count, page and total pages in the same order,
		// and returns null on the first read that reports -1.
		HeaderProto.QUERY_ROLE_ACK stQUERY_ROLE_ACK = new HeaderProto.QUERY_ROLE_ACK();
		if (poNetData.Del(ref stQUERY_ROLE_ACK.m_Count) == -1)
			return null;
		if (poNetData.Del(ref stQUERY_ROLE_ACK.m_Page) == -1)
			return null;
		if (poNetData.Del(ref stQUERY_ROLE_ACK.m_TotalPage) == -1)
			return null;
		// The count taken from the wire is checked before it becomes a loop limit. A value above
		// 20 or below 0 yields null instead of indexing past the 20-entry list.
		if ((int)stQUERY_ROLE_ACK.m_Count > 20 || (int)stQUERY_ROLE_ACK.m_Count < 0)
			return null;
		// Reads exactly m_Count entries. With m_Count = 0 the loop breaks on its first pass, no
		// entry is read, and the message is returned with only its three header fields decoded.
		for (int ai = 0; ai < 20; ai++)
		{
			if (ai >= (int)stQUERY_ROLE_ACK.m_Count)
				break;
			// Each entry is decoded straight from the stream, and the CMessage returned by
			// DecodeSFriendInfo is cast to SFriendInfo. Indices run from 0 to m_Count - 1, so
			// m_Lists must already hold at least m_Count slots when the message is constructed.
			stQUERY_ROLE_ACK.m_Lists[ai] = (HeaderProto.SFriendInfo)DecodeSFriendInfo(ref poNetData);
		}
		return stQUERY_ROLE_ACK;
	}

	// ---------------------------------------------------------------
	// 增加好友请求
	//构成：
	//			message type			ADD_FRIEND_REQ(Protocol)
	//			m_AddType				邀请类型(unsigned char)
	//			m_Name					角色名(String,长度固定)
	//          m_DBIndexID				角色id(long long)
	// ---------------------------------------------------------------


	public static int EncodeADD_FRIEND_REQ(CMessage msg, ref CNetData poNetData)
	{
		// Encodes a friend invitation as invite type, then name, then role id. Each Add is
		// checked, so the first one reporting -1 ends the method with -1 and the later fields are
		// not written.
		HeaderProto.ADD_FRIEND_REQ stADD_FRIEND_REQ = (HeaderProto.ADD_FRIEND_REQ)msg;
		if (poNetData.Add(stADD_FRIEND_REQ.m_AddType) == -1)
			return -1;
		// The name is the only variable-width part of this message, and its length handling lies
		// entirely inside AddString. The role id written next depends on DelString on the
		// receiving side reading back the same number of bytes.
		if (poNetData.AddString(stADD_FRIEND_REQ.m_Name) == -1)
			return -1;
		if (poNetData.Add(stADD_FRIEND_REQ.m_DBIndexID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeADD_FRIEND_REQ(ref CNetData poNetData)
	{
		// Reads the same three fields in the same order as EncodeADD_FRIEND_REQ. Any failed read
		// returns null, so a caller never receives a request with the name read but the role id
		// missing.
		HeaderProto.ADD_FRIEND_REQ stADD_FRIEND_REQ = new HeaderProto.ADD_FRIEND_REQ();
		if (poNetData.Del(ref stADD_FRIEND_REQ.m_AddType) == -1)
			return null;
		if (poNetData.DelString(ref stADD_FRIEND_REQ.m_Name) == -1)
			return null;
		if (poNetData.Del(ref stADD_FRIEND_REQ.m_DBIndexID) == -1)
			return null;
		return stADD_FRIEND_REQ;
	}

	// ---------------------------------------------------------------
	// 增加好友反馈
	//构成：
	//			message type		ADD_FRIEND_ACK(Protocol)
	//			m_Result			结果(int)
	//			m_Count				增加的好友个数(char)
	//          m_Friends			好友数据(数量由m_Count确定)
	// ---------------------------------------------------------------



	public static int EncodeADD_FRIEND_ACK(CMessage msg, ref CNetData poNetData)
	{
		// Writes the result code first and the friend count second, then the friend records. The
		// decoder expects this order and no other.
		HeaderProto.ADD_FRIEND_ACK stADD_FRIEND_ACK = (HeaderProto.ADD_FRIEND_ACK)msg;
		if (poNetData.Add(stADD_FRIEND_ACK.m_Result) == -1)
			return -1;
		if (poNetData.Add(stADD_FRIEND_ACK.m_Count) == -1)
			return -1;
		// The reply carries at most one friend record. A count of 0 sends only the result and the
		// count, a count of 1 appends one SFriendInfo, and any other value returns -1.
		if (stADD_FRIEND_ACK.m_Count > 1 || stADD_FRIEND_ACK.m_Count < 0)
			return -1;
		// The loop bound is 1, so this loop runs at most once. With m_Count = 1 it encodes
		// m_Friends[0]; with m_Count = 0 it breaks immediately and nothing follows the count.
		for (int ai = 0; ai < 1; ai++)
		{
			if (ai >= stADD_FRIEND_ACK.m_Count)
				break;
			EncodeSFriendInfo(stADD_FRIEND_ACK.m_Friends[ai], ref poNetData);
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeADD_FRIEND_ACK(ref CNetData poNetData)
	{
		// Reads the result and count in the order the encoder wrote them, and returns null if
		// either read fails.
		HeaderProto.ADD_FRIEND_ACK stADD_FRIEND_ACK = new HeaderProto.ADD_FRIEND_ACK();
		if (poNetData.Del(ref stADD_FRIEND_ACK.m_Result) == -1)
			return null;
		if (poNetData.Del(ref stADD_FRIEND_ACK.m_Count) == -1)
			return null;
		// Rejecting a count other than 0 or 1 here keeps a corrupted count from driving reads into
		// bytes that belong to the next field or message.
		if (stADD_FRIEND_ACK.m_Count > 1 || stADD_FRIEND_ACK.m_Count < 0)
			return null;
		for (int ai = 0; ai < 1; ai++)
		{
			if (ai >= stADD_FRIEND_ACK.m_Count)
				break;
			// When m_Count is 1, the single friend record is decoded into slot 0. The m_Friends
			// array must therefore have at least one element when the message is constructed.
			stADD_FRIEND_ACK.m_Friends[ai] = (HeaderProto.SFriendInfo)DecodeSFriendInfo(ref poNetData);
		}
		return stADD_FRIEND_ACK;
	}

	// ---------------------------------------------------------------
	// 删除好友请求
	//构成：
	//			message type				REMOVE_FRIEND_REQ(Protocol)
	//			m_RoleDBID					角色ID(long long)
	// ---------------------------------------------------------------


	public static int EncodeREMOVE_FRIEND_REQ(CMessage msg, ref CNetData poNetData)
	{
		// The body is just the 64-bit role id named in the header comment. On success the method
		// returns GetDataLen() like every other encoder here.
		HeaderProto.REMOVE_FRIEND_REQ stREMOVE_FRIEND_REQ = (HeaderProto.REMOVE_FRIEND_REQ)msg;
		if (poNetData.Add(stREMOVE_FRIEND_REQ.m_RoleDBID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// A single read; if it reports -1 the whole message is discarded as null.
	/// </summary>
	public static CMessage DecodeREMOVE_FRIEND_REQ(ref CNetData poNetData)
	{
		HeaderProto.REMOVE_FRIEND_REQ stREMOVE_FRIEND_REQ = new HeaderProto.REMOVE_FRIEND_REQ();
		if (poNetData.Del(ref stREMOVE_FRIEND_REQ.m_RoleDBID) == -1)
			return null;
		return stREMOVE_FRIEND_REQ;
	}

	// ---------------------------------------------------------------
	// 删除好友反馈
	//构成：
	//			message type			REMOVE_FRIEND_ACK(Protocol)
	//			m_Result				删除结果(int):
	//										0成功
	//										1好友不存在
	//										2好友在线
	//										3其他
	//			m_RoleDBID				角色ID(long long)
	// ---------------------------------------------------------------


	public static int EncodeREMOVE_FRIEND_ACK(CMessage msg, ref CNetData poNetData)
	{
		// Writes the result code before the role id. The header comment lists codes 0 to 3, but
		// the encoder writes m_Result unchanged without checking that range.
		HeaderProto.REMOVE_FRIEND_ACK stREMOVE_FRIEND_ACK = (HeaderProto.REMOVE_FRIEND_ACK)msg;
		if (poNetData.Add(stREMOVE_FRIEND_ACK.m_Result) == -1)
			return -1;
		if (poNetData.Add(stREMOVE_FRIEND_ACK.m_RoleDBID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// The decoder reads the result and then the role id, matching the encoder. The result value is
	/// returned to the caller unchecked.
	/// </summary>
	public static CMessage DecodeREMOVE_FRIEND_ACK(ref CNetData poNetData)
	{
		HeaderProto.REMOVE_FRIEND_ACK stREMOVE_FRIEND_ACK = new HeaderProto.REMOVE_FRIEND_ACK();
		if (poNetData.Del(ref stREMOVE_FRIEND_ACK.m_Result) == -1)
			return null;
		if (poNetData.Del(ref stREMOVE_FRIEND_ACK.m_RoleDBID) == -1)
			return null;
		return stREMOVE_FRIEND_ACK;
	}

	// ---------------------------------------------------------------
	// 赠送体力请求
	//构成：
	//			message type					DONATE_ACTION_POINT_REQ(Protocol)
	//			m_RoleDBID						角色ID(long long)
	// ---------------------------------------------------------------


	public static int EncodeDONATE_ACTION_POINT_REQ(CMessage msg, ref CNetData poNetData)
	{
		// Carries only the target role id. Encode and decode each touch exactly this one field.
		HeaderProto.DONATE_ACTION_POINT_REQ stDONATE_ACTION_POINT_REQ = (HeaderProto.DONATE_ACTION_POINT_REQ)msg;
		if (poNetData.Add(stDONATE_ACTION_POINT_REQ.m_RoleDBID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Returns null if the role id cannot be read, and otherwise the filled request.
	/// </summary>
	public static CMessage DecodeDONATE_ACTION_POINT_REQ(ref CNetData poNetData)
	{
		HeaderProto.DONATE_ACTION_POINT_REQ stDONATE_ACTION_POINT_REQ = new HeaderProto.DONATE_ACTION_POINT_REQ();
		if (poNetData.Del(ref stDONATE_ACTION_POINT_REQ.m_RoleDBID) == -1)
			return null;
		return stDONATE_ACTION_POINT_REQ;
	}

	// ---------------------------------------------------------------
	// 赠送体力反馈
	//构成：
	//			message type				DONATE_ACTION_POINT_ACK(Protocol)
	//			m_RoleDBID					角色ID(long long)
	//			m_Result					结果(int)
	// ---------------------------------------------------------------


	public static int EncodeDONATE_ACTION_POINT_ACK(CMessage msg, ref CNetData poNetData)
	{
		// The role id is written before the result here, the reverse of REMOVE_FRIEND_ACK. Each
		// message keeps its own order, and its encoder and decoder must agree on it.
		HeaderProto.DONATE_ACTION_POINT_ACK stDONATE_ACTION_POINT_ACK = (HeaderProto.DONATE_ACTION_POINT_ACK)msg;
		if (poNetData.Add(stDONATE_ACTION_POINT_ACK.m_RoleDBID) == -1)
			return -1;
		if (poNetData.Add(stDONATE_ACTION_POINT_ACK.m_Result) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the role id and then the result, matching EncodeDONATE_ACTION_POINT_ACK.
	/// </summary>
	public static CMessage DecodeDONATE_ACTION_POINT_ACK(ref CNetData poNetData)
	{
		HeaderProto.DONATE_ACTION_POINT_ACK stDONATE_ACTION_POINT_ACK = new HeaderProto.DONATE_ACTION_POINT_ACK();
		if (poNetData.Del(ref stDONATE_ACTION_POINT_ACK.m_RoleDBID) == -1)
			return null;
		if (poNetData.Del(ref stDONATE_ACTION_POINT_ACK.m_Result) == -1)
			return null;
		return stDONATE_ACTION_POINT_ACK;
	}

	// ---------------------------------------------------------------
	// 好友赠送体力通知
	//构成：
	//			message type					DONATE_ACTION_POINT_OTHER_NTF(Protocol)
	//			m_RoleDBID						角色ID(long long)
	// ---------------------------------------------------------------


	public static int EncodeDONATE_ACTION_POINT_OTHER_NTF(CMessage msg, ref CNetData poNetData)
	{
		// The notification body is a single role id. Its layout is the same as
		// DONATE_ACTION_POINT_REQ, and only the message type tells the two apart.
		HeaderProto.DONATE_ACTION_POINT_OTHER_NTF stDONATE_ACTION_POINT_OTHER_NTF = (HeaderProto.DONATE_ACTION_POINT_OTHER_NTF)msg;
		if (poNetData.Add(stDONATE_ACTION_POINT_OTHER_NTF.m_RoleDBID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Returns null only when the role id read fails.
	/// </summary>
	public static CMessage DecodeDONATE_ACTION_POINT_OTHER_NTF(ref CNetData poNetData)
	{
		HeaderProto.DONATE_ACTION_POINT_OTHER_NTF stDONATE_ACTION_POINT_OTHER_NTF = new HeaderProto.DONATE_ACTION_POINT_OTHER_NTF();
		if (poNetData.Del(ref stDONATE_ACTION_POINT_OTHER_NTF.m_RoleDBID) == -1)
			return null;
		return stDONATE_ACTION_POINT_OTHER_NTF;
	}

	// ---------------------------------------------------------------
	// 领取体力请求
	//构成：
	//			message type					RECEIVE_ACTION_POINT_REQ(Protocol)
	//			m_RoleDBID						角色ID(long long)
	// ---------------------------------------------------------------


	public static int EncodeRECEIVE_ACTION_POINT_REQ(CMessage msg, ref CNetData poNetData)
	{
		// Same one-field layout as the donate request: a single role id and nothing else.
		HeaderProto.RECEIVE_ACTION_POINT_REQ stRECEIVE_ACTION_POINT_REQ = (HeaderProto.RECEIVE_ACTION_POINT_REQ)msg;
		if (poNetData.Add(stRECEIVE_ACTION_POINT_REQ.m_RoleDBID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Returns null only when the role id read fails.
	/// </summary>
	public static CMessage DecodeRECEIVE_ACTION_POINT_REQ(ref CNetData poNetData)
	{
		HeaderProto.RECEIVE_ACTION_POINT_REQ stRECEIVE_ACTION_POINT_REQ = new HeaderProto.RECEIVE_ACTION_POINT_REQ();
		if (poNetData.Del(ref stRECEIVE_ACTION_POINT_REQ.m_RoleDBID) == -1)
			return null;
		return stRECEIVE_ACTION_POINT_REQ;
	}

	// ---------------------------------------------------------------
	// 领取体力反馈
	//构成：
	//			message type				RECEIVE_ACTION_POINT_ACK(Protocol)
	//			m_RoleDBID					角色ID(long long)
	//			m_Result					结果(int)
	// ---------------------------------------------------------------



	public static int EncodeRECEIVE_ACTION_POINT_ACK(CMessage msg, ref CNetData poNetData)
	{
		// Writes the role id first and the result second, the same order as
		// DONATE_ACTION_POINT_ACK.
		HeaderProto.RECEIVE_ACTION_POINT_ACK stRECEIVE_ACTION_POINT_ACK = (HeaderProto.RECEIVE_ACTION_POINT_ACK)msg;
		if (poNetData.Add(stRECEIVE_ACTION_POINT_ACK.m_RoleDBID) == -1)
			return -1;
		if (poNetData.Add(stRECEIVE_ACTION_POINT_ACK.m_Result) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the role id and then the result; the first failing read returns null.
	/// </summary>
	public static CMessage DecodeRECEIVE_ACTION_POINT_ACK(ref CNetData poNetData)
	{
		HeaderProto.RECEIVE_ACTION_POINT_ACK stRECEIVE_ACTION_POINT_ACK = new HeaderProto.RECEIVE_ACTION_POINT_ACK();
		if (poNetData.Del(ref stRECEIVE_ACTION_POINT_ACK.m_RoleDBID) == -1)
			return null;
		if (poNetData.Del(ref stRECEIVE_ACTION_POINT_ACK.m_Result) == -1)
			return null;
		return stRECEIVE_ACTION_POINT_ACK;
	}

	// ---------------------------------------------------------------
	// 请求增加角色为好友通知
	//构成：
	//			message type				REQUEST_ADD_FRIEND_NTF(Protocol)
	//			m_NewInfo					加好友的角色信息
	// ---------------------------------------------------------------


	public static int EncodeREQUEST_ADD_FRIEND_NTF(CMessage msg, ref CNetData poNetData)
	{
		// The whole body is one nested SFriendInviteInfo written by EncodeSFriendInviteInfo. This
		// method adds no fields of its own and returns GetDataLen() whatever the nested encoder
		// reported.
		HeaderProto.REQUEST_ADD_FRIEND_NTF stREQUEST_ADD_FRIEND_NTF = (HeaderProto.REQUEST_ADD_FRIEND_NTF)msg;
		EncodeSFriendInviteInfo(stREQUEST_ADD_FRIEND_NTF.m_NewInfo, ref poNetData);
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeREQUEST_ADD_FRIEND_NTF(ref CNetData poNetData)
	{
		HeaderProto.REQUEST_ADD_FRIEND_NTF stREQUEST_ADD_FRIEND_NTF = new HeaderProto.REQUEST_ADD_FRIEND_NTF();
		// The nested decoder reads the whole body, and its result is stored in m_NewInfo as
		// returned. This method has no null-return path of its own, unlike the decoders that check
		// each Del call.
		stREQUEST_ADD_FRIEND_NTF.m_NewInfo = (HeaderProto.SFriendInviteInfo)DecodeSFriendInviteInfo(ref poNetData);
		return stREQUEST_ADD_FRIEND_NTF;
	}

	// ---------------------------------------------------------------
	// 反馈增加好友请求
	//构成：
	//			message type		RESPONSE_ADD_FRIEND_REQ(Protocol)
	//			m_RoleDBID			角色ID(long long)
	//			m_Agree				是否同意
	// ---------------------------------------------------------------


	public static int EncodeRESPONSE_ADD_FRIEND_REQ(CMessage msg, ref CNetData poNetData)
	{
		// The reply to an invitation is the inviter's role id followed by the agree flag. Its
		// width depends on the Add overload chosen by m_Agree's declared type.
		HeaderProto.RESPONSE_ADD_FRIEND_REQ stRESPONSE_ADD_FRIEND_REQ = (HeaderProto.RESPONSE_ADD_FRIEND_REQ)msg;
		if (poNetData.Add(stRESPONSE_ADD_FRIEND_REQ.m_RoleDBID) == -1)
			return -1;
		if (poNetData.Add(stRESPONSE_ADD_FRIEND_REQ.m_Agree) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the role id and then the agree flag; a failure on either returns null.
	/// </summary>
	public static CMessage DecodeRESPONSE_ADD_FRIEND_REQ(ref CNetData poNetData)
	{
		HeaderProto.RESPONSE_ADD_FRIEND_REQ stRESPONSE_ADD_FRIEND_REQ = new HeaderProto.RESPONSE_ADD_FRIEND_REQ();
		if (poNetData.Del(ref stRESPONSE_ADD_FRIEND_REQ.m_RoleDBID) == -1)
			return null;
		if (poNetData.Del(ref stRESPONSE_ADD_FRIEND_REQ.m_Agree) == -1)
			return null;
		return stRESPONSE_ADD_FRIEND_REQ;
	}

	// ---------------------------------------------------------------
	// 好友邀请移除通知
	//构成：
	//			message type			FRIEND_REMOVE_INVITE_NTF(Protocol)
	//			m_RoleDBID				角色ID(long long)
	// ---------------------------------------------------------------

	public static int EncodeFRIEND_REMOVE_INVITE_NTF(CMessage msg, ref CNetData poNetData)
	{
		// Carries only the role id whose pending invitation is withdrawn.
		HeaderProto.FRIEND_REMOVE_INVITE_NTF stFRIEND_REMOVE_INVITE_NTF = (HeaderProto.FRIEND_REMOVE_INVITE_NTF)msg;
		if (poNetData.Add(stFRIEND_REMOVE_INVITE_NTF.m_RoleDBID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Returns null only when the role id read fails.
	/// </summary>
	public static CMessage DecodeFRIEND_REMOVE_INVITE_NTF(ref CNetData poNetData)
	{
		HeaderProto.FRIEND_REMOVE_INVITE_NTF stFRIEND_REMOVE_INVITE_NTF = new HeaderProto.FRIEND_REMOVE_INVITE_NTF();
		if (poNetData.Del(ref stFRIEND_REMOVE_INVITE_NTF.m_RoleDBID) == -1)
			return null;
		return stFRIEND_REMOVE_INVITE_NTF;
	}

	// ---------------------------------------------------------------
	// 好友信息变化通知
	//构成：
	//			message type					FRIEND_INFO_CHANGE_NTF(Protocol)
	//			m_Info							角色数据（SRSRoleProperty)
	//			m_RoleDBID						角色ID(long long)
	// ---------------------------------------------------------------

	public static int EncodeFRIEND_INFO_CHANGE_NTF(CMessage msg, ref CNetData poNetData)
	{
		// The nested role-property record is written first and the role id after it. The id's
		// position in the buffer therefore depends on how many bytes EncodeSRSRoleProperty added.
		HeaderProto.FRIEND_INFO_CHANGE_NTF stFRIEND_INFO_CHANGE_NTF = (HeaderProto.FRIEND_INFO_CHANGE_NTF)msg;
		EncodeSRSRoleProperty(stFRIEND_INFO_CHANGE_NTF.m_Info, ref poNetData);
		if (poNetData.Add(stFRIEND_INFO_CHANGE_NTF.m_RoleDBID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeFRIEND_INFO_CHANGE_NTF(ref CNetData poNetData)
	{
		HeaderProto.FRIEND_INFO_CHANGE_NTF stFRIEND_INFO_CHANGE_NTF = new HeaderProto.FRIEND_INFO_CHANGE_NTF();
		// DecodeSRSRoleProperty must consume exactly the nested record before the role id is read.
		// Otherwise m_RoleDBID is taken from the wrong bytes. Only the role id read here is
		// checked for -1.
		stFRIEND_INFO_CHANGE_NTF.m_Info = (HeaderProto.SRSRoleProperty)DecodeSRSRoleProperty(ref poNetData);
		if (poNetData.Del(ref stFRIEND_INFO_CHANGE_NTF.m_RoleDBID) == -1)
			return null;
		return stFRIEND_INFO_CHANGE_NTF;
	}

	// ---------------------------------------------------------------
	// 好友中转列表请求
	//构成：
	//			message type			FRIEND_ASSIST_LIST_REQ(Protocol)
	// ---------------------------------------------------------------

	public static int EncodeFRIEND_ASSIST_LIST_REQ(CMessage msg, ref CNetData poNetData)
	{
		// This request has no body: the message type alone identifies it. Nothing is added, and
		// the method simply returns GetDataLen() for the buffer as it stands.
		HeaderProto.FRIEND_ASSIST_LIST_REQ stFRIEND_ASSIST_LIST_REQ = (HeaderProto.FRIEND_ASSIST_LIST_REQ)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeFRIEND_ASSIST_LIST_REQ(ref CNetData poNetData)
	{
		// Decoding consumes no bytes and has no failure path, so a fresh empty request is returned
		// every time.
		HeaderProto.FRIEND_ASSIST_LIST_REQ stFRIEND_ASSIST_LIST_REQ = new HeaderProto.FRIEND_ASSIST_LIST_REQ();
		return stFRIEND_ASSIST_LIST_REQ;
	}

	// ---------------------------------------------------------------
	// 选择好友为中转请求
	//构成：
	//			message type			SELECT_FRIEND_ASSIST_REQ(Protocol)
	//			m_RoleDBID				角色ID(long long)
	// ---------------------------------------------------------------

	public static int EncodeSELECT_FRIEND_ASSIST_REQ(CMessage msg, ref CNetData poNetData)
	{
		// Carries the role id of the friend chosen as assist, and nothing else.
		HeaderProto.SELECT_FRIEND_ASSIST_REQ stSELECT_FRIEND_ASSIST_REQ = (HeaderProto.SELECT_FRIEND_ASSIST_REQ)msg;
		if (poNetData.Add(stSELECT_FRIEND_ASSIST_REQ.m_RoleDBID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSELECT_FRIEND_ASSIST_REQ(ref CNetData poNetData)
	{
		// Returns null only when the role id read fails.
		HeaderProto.SELECT_FRIEND_ASSIST_REQ stSELECT_FRIEND_ASSIST_REQ = new HeaderProto.SELECT_FRIEND_ASSIST_REQ();
		if (poNetData.Del(ref stSELECT_FRIEND_ASSIST_REQ.m_RoleDBID) == -1)
			return null;
		return stSELECT_FRIEND_ASSIST_REQ;
	}

	// ---------------------------------------------------------------
	// 选择好友为中转反馈
	//构成：
	//			message type			SELECT_FRIEND_ASSIST_ACK(Protocol)
	//			m_RoleDBID				角色ID(long long)
	//			m_Result				结果(int)
	// ---------------------------------------------------------------

	public static int EncodeSELECT_FRIEND_ASSIST_ACK(CMessage msg, ref CNetData poNetData)
	{
		// Writes the role id first and the result second, the same order as the other
		// role-id/result replies in this file.
		HeaderProto.SELECT_FRIEND_ASSIST_ACK stSELECT_FRIEND_ASSIST_ACK = (HeaderProto.SELECT_FRIEND_ASSIST_ACK)msg;
		if (poNetData.Add(stSELECT_FRIEND_ASSIST_ACK.m_RoleDBID) == -1)
			return -1;
		if (poNetData.Add(stSELECT_FRIEND_ASSIST_ACK.m_Result) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSELECT_FRIEND_ASSIST_ACK(ref CNetData poNetData)
	{
		// Reads the role id and then the result; the first failing read returns null.
		HeaderProto.SELECT_FRIEND_ASSIST_ACK stSELECT_FRIEND_ASSIST_ACK = new HeaderProto.SELECT_FRIEND_ASSIST_ACK();
		if (poNetData.Del(ref stSELECT_FRIEND_ASSIST_ACK.m_RoleDBID) == -1)
			return null;
		if (poNetData.Del(ref stSELECT_FRIEND_ASSIST_ACK.m_Result) == -1)
			return null;
		return stSELECT_FRIEND_ASSIST_ACK;
	}

	//surface server message

	// ---------------------------------------------------------------
	// 触发信息
	//构成：
	//			message type				SAbyssRsServerInfo(Data)
	//			m_ActDBID					副本活动的dbid(长整型）
	//			m_ActTmpId					副本活动的tmpid
	//			m_Blood						深渊秘境的总血量
	//			m_Roleid					角色dbid(长整型)
	//			m_Rolename					角色名(字符串)
	//			m_Atkcount					角色参与副本的总人数
	//			m_Atklist					角色参与副本战斗的列表
	//          m_Status					活动当前状态
	//			m_Tritime					活动触发时间
	//          m_Opentime					活动开始时间
	//			m_Killtime					活动结束时间
	//			m_EntranceExistTime			活动推送时间 
	//          m_AbyssExistTime			活动结束推送时间 
	//			m_IsRoleAtk					角色是否参与了战斗
	// ---------------------------------------------------------------

	public static int EncodeSAbyssRsServerInfo(CMessage msg, ref CNetData poNetData)
	{
		// Serializes the abyss activity record that the trigger, open and list messages below
		// embed. The fields go out in a fixed order, from the activity dbid to the attack flag,
		// and every decoder depends on that order.
		HeaderProto.SAbyssRsServerInfo stSAbyssRsServerInfo = (HeaderProto.SAbyssRsServerInfo)msg;
		if (poNetData.Add(stSAbyssRsServerInfo.m_ActDBID) == -1)
			return -1;
		if (poNetData.Add(stSAbyssRsServerInfo.m_ActTmpId) == -1)
			return -1;
		if (poNetData.Add(stSAbyssRsServerInfo.m_Blood) == -1)
			return -1;
		if (poNetData.Add(stSAbyssRsServerInfo.m_Roleid) == -1)
			return -1;
		// The role name is the only variable-length field, and it sits between fixed-width fields.
		// Every later field's position depends on AddString and DelString agreeing on how the
		// string is framed.
		if (poNetData.AddString(stSAbyssRsServerInfo.m_Rolename) == -1)
			return -1;
		if (poNetData.Add(stSAbyssRsServerInfo.m_Atkcount) == -1)
			return -1;
		// The attack list is always written as exactly 50 values, whatever m_Atkcount says. With
		// m_Atkcount = 3, all 50 slots are still sent, the last 47 carrying whatever they hold.
		// m_Atklist must have at least 50 elements or the indexing throws.
		for (int bj = 0; bj < 50; bj++)
		{
			if (poNetData.Add(stSAbyssRsServerInfo.m_Atklist[bj]) == -1)
				return -1;
		}
		// The status and the six time and flag fields follow the fixed-size list in the header
		// comment's order. Any failed Add stops here with -1.
		if (poNetData.Add(stSAbyssRsServerInfo.m_Status) == -1)
			return -1;
		if (poNetData.Add(stSAbyssRsServerInfo.m_Tritime) == -1)
			return -1;
		if (poNetData.Add(stSAbyssRsServerInfo.m_Opentime) == -1)
			return -1;
		if (poNetData.Add(stSAbyssRsServerInfo.m_Killtime) == -1)
			return -1;
		if (poNetData.Add(stSAbyssRsServerInfo.m_EntranceExistTime) == -1)
			return -1;
		if (poNetData.Add(stSAbyssRsServerInfo.m_AbyssExistTime) == -1)
			return -1;
		if (poNetData.Add(stSAbyssRsServerInfo.m_IsRoleAtk) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSAbyssRsServerInfo(ref CNetData poNetData)
	{
		// Reads the record field by field in the encoder's order. Because each read is checked, a
		// truncated record returns null rather than a partly filled object.
		HeaderProto.SAbyssRsServerInfo stSAbyssRsServerInfo = new HeaderProto.SAbyssRsServerInfo();
		if (poNetData.Del(ref stSAbyssRsServerInfo.m_ActDBID) == -1)
			return null;
		if (poNetData.Del(ref stSAbyssRsServerInfo.m_ActTmpId) == -1)
			return null;
		if (poNetData.Del(ref stSAbyssRsServerInfo.m_Blood) == -1)
			return null;
		if (poNetData.Del(ref stSAbyssRsServerInfo.m_Roleid) == -1)
			return null;
		if (poNetData.DelString(ref stSAbyssRsServerInfo.m_Rolename) == -1)
			return null;
		if (poNetData.Del(ref stSAbyssRsServerInfo.m_Atkcount) == -1)
			return null;
		// Reads all 50 attack-list slots unconditionally, mirroring the encoder. m_Atkcount does
		// not limit how many values are consumed from the stream.
		for (int bj = 0; bj < 50; bj++)
		{
			if (poNetData.Del(ref stSAbyssRsServerInfo.m_Atklist[bj]) == -1)
				return null;
		}
		if (poNetData.Del(ref stSAbyssRsServerInfo.m_Status) == -1)
			return null;
		if (poNetData.Del(ref stSAbyssRsServerInfo.m_Tritime) == -1)
			return null;
		if (poNetData.Del(ref stSAbyssRsServerInfo.m_Opentime) == -1)
			return null;
		if (poNetData.Del(ref stSAbyssRsServerInfo.m_Killtime) == -1)
			return null;
		if (poNetData.Del(ref stSAbyssRsServerInfo.m_EntranceExistTime) == -1)
			return null;
		if (poNetData.Del(ref stSAbyssRsServerInfo.m_AbyssExistTime) == -1)
			return null;
		// The attack flag is the last field. Once it is read, the stream is positioned at whatever
		// follows this record, such as the next record in a list message.
		if (poNetData.Del(ref stSAbyssRsServerInfo.m_IsRoleAtk) == -1)
			return null;
		return stSAbyssRsServerInfo;
	}

	// ---------------------------------------------------------------
	// 触发请求
	//构成：
	//			message type				ABYSS_TRIGGER_REQ(Protocol)
	//			m_AbyssDBID					副本ID(long long)
	//			m_AbyTemplateID				副本模板id
	//			m_AbyName					副本名称(String)
	//			m_MonsterID					触发怪物ID
	//			m_TotalBlood				怪物总血量
	//			m_TriggerTime				触发时间
	//			m_EntranceExistTime			入口寿命
	//			m_AbyssExistTime			副本寿命
	//			m_Rolename					角色名(String)
	//			m_Job						职业
	// ---------------------------------------------------------------


	public static int EncodeABYSS_TRIGGER_REQ(CMessage msg, ref CNetData poNetData)
	{
		// Encodes the trigger request. It contains two strings, the abyss name and the role name,
		// and each one shifts every field written after it.
		HeaderProto.ABYSS_TRIGGER_REQ stABYSS_TRIGGER_REQ = (HeaderProto.ABYSS_TRIGGER_REQ)msg;
		if (poNetData.Add(stABYSS_TRIGGER_REQ.m_AbyssDBID) == -1)
			return -1;
		if (poNetData.Add(stABYSS_TRIGGER_REQ.m_AbyTemplateID) == -1)
			return -1;
		if (poNetData.AddString(stABYSS_TRIGGER_REQ.m_AbyName) == -1)
			return -1;
		if (poNetData.Add(stABYSS_TRIGGER_REQ.m_MonsterID) == -1)
			return -1;
		if (poNetData.Add(stABYSS_TRIGGER_REQ.m_TotalBlood) == -1)
			return -1;
		if (poNetData.Add(stABYSS_TRIGGER_REQ.m_TriggerTime) == -1)
			return -1;
		if (poNetData.Add(stABYSS_TRIGGER_REQ.m_EntranceExistTime) == -1)
			return -1;
		if (poNetData.Add(stABYSS_TRIGGER_REQ.m_AbyssExistTime) == -1)
			return -1;
		// The role name comes after the three time fields and before the job, so the decoder must
		// read it in this same slot.
		if (poNetData.AddString(stABYSS_TRIGGER_REQ.m_Rolename) == -1)
			return -1;
		if (poNetData.Add(stABYSS_TRIGGER_REQ.m_Job) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeABYSS_TRIGGER_REQ(ref CNetData poNetData)
	{
		// Reads the ten fields in the encoder's order and returns null on the first failed read.
		HeaderProto.ABYSS_TRIGGER_REQ stABYSS_TRIGGER_REQ = new HeaderProto.ABYSS_TRIGGER_REQ();
		if (poNetData.Del(ref stABYSS_TRIGGER_REQ.m_AbyssDBID) == -1)
			return null;
		if (poNetData.Del(ref stABYSS_TRIGGER_REQ.m_AbyTemplateID) == -1)
			return null;
		if (poNetData.DelString(ref stABYSS_TRIGGER_REQ.m_AbyName) == -1)
			return null;
		if (poNetData.Del(ref stABYSS_TRIGGER_REQ.m_MonsterID) == -1)
			return null;
		if (poNetData.Del(ref stABYSS_TRIGGER_REQ.m_TotalBlood) == -1)
			return null;
		if (poNetData.Del(ref stABYSS_TRIGGER_REQ.m_TriggerTime) == -1)
			return null;
		if (poNetData.Del(ref stABYSS_TRIGGER_REQ.m_EntranceExistTime) == -1)
			return null;
		if (poNetData.Del(ref stABYSS_TRIGGER_REQ.m_AbyssExistTime) == -1)
			return null;
		if (poNetData.DelString(ref stABYSS_TRIGGER_REQ.m_Rolename) == -1)
			return null;
		if (poNetData.Del(ref stABYSS_TRIGGER_REQ.m_Job) == -1)
			return null;
		return stABYSS_TRIGGER_REQ;
	}

	// ---------------------------------------------------------------
	// 触发反馈
	//构成：
	//			message type					ABYSS_TRIGGER_ACK(Protocol)
	//			m_IfTrigger						触发是否成功
	//			m_AbyssInfo						触发的深渊秘境信息
	// ---------------------------------------------------------------

	public static int EncodeABYSS_TRIGGER_ACK(CMessage msg, ref CNetData poNetData)
	{
		// Writes the trigger-success flag and then one full SAbyssRsServerInfo record. The nested
		// encoder's result is not examined, and the method returns GetDataLen().
		HeaderProto.ABYSS_TRIGGER_ACK stABYSS_TRIGGER_ACK = (HeaderProto.ABYSS_TRIGGER_ACK)msg;
		if (poNetData.Add(stABYSS_TRIGGER_ACK.m_IfTrigger) == -1)
			return -1;
		EncodeSAbyssRsServerInfo(stABYSS_TRIGGER_ACK.m_AbyssInfo, ref poNetData);
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeABYSS_TRIGGER_ACK(ref CNetData poNetData)
	{
		HeaderProto.ABYSS_TRIGGER_ACK stABYSS_TRIGGER_ACK = new HeaderProto.ABYSS_TRIGGER_ACK();
		// Only the flag read is checked for failure here. The nested record is stored in
		// m_AbyssInfo as DecodeSAbyssRsServerInfo returns it.
		if (poNetData.Del(ref stABYSS_TRIGGER_ACK.m_IfTrigger) == -1)
			return null;
		stABYSS_TRIGGER_ACK.m_AbyssInfo = (HeaderProto.SAbyssRsServerInfo)DecodeSAbyssRsServerInfo(ref poNetData);
		return stABYSS_TRIGGER_ACK;
	}

	// ---------------------------------------------------------------
	// 开启请求
	// 构成
	//			message type				ABYSS_OPEN_REQ(Protocol)
	//			m_AbyssDBID					活动ID(long long)
	//			m_OpenTime					开启时间
	// ---------------------------------------------------------------


	public static int EncodeABYSS_OPEN_REQ(CMessage msg, ref CNetData poNetData)
	{
		// The open request is the activity id followed by the open time. It contains no strings,
		// so its layout is fixed-width.
		HeaderProto.ABYSS_OPEN_REQ stABYSS_OPEN_REQ = (HeaderProto.ABYSS_OPEN_REQ)msg;
		if (poNetData.Add(stABYSS_OPEN_REQ.m_AbyssDBID) == -1)
			return -1;
		if (poNetData.Add(stABYSS_OPEN_REQ.m_OpenTime) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeABYSS_OPEN_REQ(ref CNetData poNetData)
	{
		// Reads the activity id and then the open time; the first failure returns null.
		HeaderProto.ABYSS_OPEN_REQ stABYSS_OPEN_REQ = new HeaderProto.ABYSS_OPEN_REQ();
		if (poNetData.Del(ref stABYSS_OPEN_REQ.m_AbyssDBID) == -1)
			return null;
		if (poNetData.Del(ref stABYSS_OPEN_REQ.m_OpenTime) == -1)
			return null;
		return stABYSS_OPEN_REQ;
	}

	// ---------------------------------------------------------------
	// 开启反馈
	//构成：
	//			message type				ABYSS_OPEN_ACK(Protocol)
	//			m_AbyssInfo					深渊活动宿主详细信息
	// ---------------------------------------------------------------



	public static int EncodeABYSS_OPEN_ACK(CMessage msg, ref CNetData poNetData)
	{
		// The body is a single nested activity record with no count or flag before it.
		HeaderProto.ABYSS_OPEN_ACK stABYSS_OPEN_ACK = (HeaderProto.ABYSS_OPEN_ACK)msg;
		EncodeSAbyssRsServerInfo(stABYSS_OPEN_ACK.m_AbyssInfo, ref poNetData);
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeABYSS_OPEN_ACK(ref CNetData poNetData)
	{
		// Stores whatever DecodeSAbyssRsServerInfo returns. This method itself has no null-return
		// path.
		HeaderProto.ABYSS_OPEN_ACK stABYSS_OPEN_ACK = new HeaderProto.ABYSS_OPEN_ACK();
		stABYSS_OPEN_ACK.m_AbyssInfo = (HeaderProto.SAbyssRsServerInfo)DecodeSAbyssRsServerInfo(ref poNetData);
		return stABYSS_OPEN_ACK;
	}

	// ---------------------------------------------------------------
	// 开启通知
	//构成：
	//			message type				ABYSS_OPEN_NTF(Protocol)
	//			m_AbyssCount				深渊详细信息数量
	//			m_AbyssInfo					所有活动详细信息(SAbyssRsServerInfo)
	// ---------------------------------------------------------------


	public static int EncodeABYSS_OPEN_NTF(CMessage msg, ref CNetData poNetData)
	{
		// Writes the count followed by up to 50 activity records. Each record carries its own
		// 50-slot attack list, so a full notification holds 50 × 50 = 2500 attack-list values plus
		// the other per-record fields.
		HeaderProto.ABYSS_OPEN_NTF stABYSS_OPEN_NTF = (HeaderProto.ABYSS_OPEN_NTF)msg;
		if (poNetData.Add(stABYSS_OPEN_NTF.m_AbyssCount) == -1)
			return -1;
		// Counts outside 0..50 return -1, because the record array holds at most 50 entries.
		if (stABYSS_OPEN_NTF.m_AbyssCount > 50 || stABYSS_OPEN_NTF.m_AbyssCount < 0)
			return -1;
		// Writes exactly m_AbyssCount records, each straight after the last. For example, a count
		// of 2 encodes m_AbyssInfo[0] and [1] and stops.
		for (int bj = 0; bj < 50; bj++)
		{
			if (bj >= stABYSS_OPEN_NTF.m_AbyssCount)
				break;
			EncodeSAbyssRsServerInfo(stABYSS_OPEN_NTF.m_AbyssInfo[bj], ref poNetData);
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeABYSS_OPEN_NTF(ref CNetData poNetData)
	{
		HeaderProto.ABYSS_OPEN_NTF stABYSS_OPEN_NTF = new HeaderProto.ABYSS_OPEN_NTF();
		// Reads the count first, because it decides how many records follow.
		if (poNetData.Del(ref stABYSS_OPEN_NTF.m_AbyssCount) == -1)
			return null;
		// A count outside 0..50 yields null before any record is read, so a bad count never
		// indexes past the array.
		if (stABYSS_OPEN_NTF.m_AbyssCount > 50 || stABYSS_OPEN_NTF.m_AbyssCount < 0)
			return null;
		for (int bj = 0; bj < 50; bj++)
		{
			if (bj >= stABYSS_OPEN_NTF.m_AbyssCount)
				break;
			// Records are decoded in sequence into slots 0 to m_AbyssCount - 1. Each nested decode
			// starts where the previous one stopped.
			stABYSS_OPEN_NTF.m_AbyssInfo[bj] = (HeaderProto.SAbyssRsServerInfo)DecodeSAbyssRsServerInfo(ref poNetData);
		}
		return stABYSS_OPEN_NTF;
	}

	// ---------------------------------------------------------------
	// 获取当前活动触发列表请求
	//构成：
	//			message type			GET_ABYSS_TRIGGER_LIST_REQ(Protocol)
	//			m_RoleDBID				角色ID
	// ---------------------------------------------------------------


	public static int EncodeGET_ABYSS_TRIGGER_LIST_REQ(CMessage msg, ref CNetData poNetData)
	{
		// The request carries only the role id asking for the trigger list.
		HeaderProto.GET_ABYSS_TRIGGER_LIST_REQ stGET_ABYSS_TRIGGER_LIST_REQ = (HeaderProto.GET_ABYSS_TRIGGER_LIST_REQ)msg;
		if (poNetData.Add(stGET_ABYSS_TRIGGER_LIST_REQ.m_RoleDBID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeGET_ABYSS_TRIGGER_LIST_REQ(ref CNetData poNetData)
	{
		// Returns null only when the role id read fails.
		HeaderProto.GET_ABYSS_TRIGGER_LIST_REQ stGET_ABYSS_TRIGGER_LIST_REQ = new HeaderProto.GET_ABYSS_TRIGGER_LIST_REQ();
		if (poNetData.Del(ref stGET_ABYSS_TRIGGER_LIST_REQ.m_RoleDBID) == -1)
			return null;
		return stGET_ABYSS_TRIGGER_LIST_REQ;
	}

	// ---------------------------------------------------------------
	// 获取当前活动触发列表反馈
	//构成：
	//			message type					GET_ABYSS_TRIGGER_LIST_ACK(Protocol)
	//			m_AbyssCount					详细信息数量
	//			m_AbyssInfo						深渊详细信息
	// ---------------------------------------------------------------


	public static int EncodeGET_ABYSS_TRIGGER_LIST_ACK(CMessage msg, ref CNetData poNetData)
	{
		// Same count-then-records layout as ABYSS_OPEN_NTF. The count is limited to 0..50, and
		// exactly that many SAbyssRsServerInfo records are written.
		HeaderProto.GET_ABYSS_TRIGGER_LIST_ACK stGET_ABYSS_TRIGGER_LIST_ACK = (HeaderProto.GET_ABYSS_TRIGGER_LIST_ACK)msg;
		if (poNetData.Add(stGET_ABYSS_TRIGGER_LIST_ACK.m_AbyssCount) == -1)
			return -1;
		if (stGET_ABYSS_TRIGGER_LIST_ACK.m_AbyssCount > 50 || stGET_ABYSS_TRIGGER_LIST_ACK.m_AbyssCount < 0)
			return -1;
		for (int bj = 0; bj < 50; bj++)
		{
			if (bj >= stGET_ABYSS_TRIGGER_LIST_ACK.m_AbyssCount)
				break;
			EncodeSAbyssRsServerInfo(stGET_ABYSS_TRIGGER_LIST_ACK.m_AbyssInfo[bj], ref poNetData);
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeGET_ABYSS_TRIGGER_LIST_ACK(ref CNetData poNetData)
	{
		HeaderProto.GET_ABYSS_TRIGGER_LIST_ACK stGET_ABYSS_TRIGGER_LIST_ACK = new HeaderProto.GET_ABYSS_TRIGGER_LIST_ACK();
		// Reads the count and validates it against 0..50 before it controls the loop.
		if (poNetData.Del(ref stGET_ABYSS_TRIGGER_LIST_ACK.m_AbyssCount) == -1)
			return null;
		if (stGET_ABYSS_TRIGGER_LIST_ACK.m_AbyssCount > 50 || stGET_ABYSS_TRIGGER_LIST_ACK.m_AbyssCount < 0)
			return null;
		for (int bj = 0; bj < 50; bj++)
		{
			if (bj >= stGET_ABYSS_TRIGGER_LIST_ACK.m_AbyssCount)
				break;
			// Decodes the records back to back into m_AbyssInfo. With a count of 0 nothing after
			// the count is consumed.
			stGET_ABYSS_TRIGGER_LIST_ACK.m_AbyssInfo[bj] = (HeaderProto.SAbyssRsServerInfo)DecodeSAbyssRsServerInfo(ref poNetData);
		}
		return stGET_ABYSS_TRIGGER_LIST_ACK;
	}

	// ---------------------------------------------------------------
	// 获取当前深渊活动开启列表请求
	//构成：
	//			message type					GET_ABYSS_OPEN_LIST_REQ(Protocol)
	//			m_RoleDBID						角色ID
	// ---------------------------------------------------------------



	public static int EncodeGET_ABYSS_OPEN_LIST_REQ(CMessage msg, ref CNetData poNetData)
	{
		// The request carries only the role id asking for the open list.
		HeaderProto.GET_ABYSS_OPEN_LIST_REQ stGET_ABYSS_OPEN_LIST_REQ = (HeaderProto.GET_ABYSS_OPEN_LIST_REQ)msg;
		if (poNetData.Add(stGET_ABYSS_OPEN_LIST_REQ.m_RoleDBID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeGET_ABYSS_OPEN_LIST_REQ(ref CNetData poNetData)
	{
		// Returns null only when the role id read fails.
		HeaderProto.GET_ABYSS_OPEN_LIST_REQ stGET_ABYSS_OPEN_LIST_REQ = new HeaderProto.GET_ABYSS_OPEN_LIST_REQ();
		if (poNetData.Del(ref stGET_ABYSS_OPEN_LIST_REQ.m_RoleDBID) == -1)
			return null;
		return stGET_ABYSS_OPEN_LIST_REQ;
	}

	// ---------------------------------------------------------------
	// 获取当前深渊活动开启列表反馈
	//构成：
	//			message type				GET_ABYSS_OPEN_LIST_ACK(Protocol)
	//			m_AbyssCount				详细信息数量
	//			m_AbyssInfo					深渊详细信息
	// ---------------------------------------------------------------


	public static int EncodeGET_ABYSS_OPEN_LIST_ACK(CMessage msg, ref CNetData poNetData)
	{
		// Uses the same count-then-records layout and the same 0..50 limit as the trigger-list
		// reply. Only the message type tells the two apart.
		HeaderProto.GET_ABYSS_OPEN_LIST_ACK stGET_ABYSS_OPEN_LIST_ACK = (HeaderProto.GET_ABYSS_OPEN_LIST_ACK)msg;
		if (poNetData.Add(stGET_ABYSS_OPEN_LIST_ACK.m_AbyssCount) == -1)
			return -1;
		if (stGET_ABYSS_OPEN_LIST_ACK.m_AbyssCount > 50 || stGET_ABYSS_OPEN_LIST_ACK.m_AbyssCount < 0)
			return -1;
		for (int bj = 0; bj < 50; bj++)
		{
			if (bj >= stGET_ABYSS_OPEN_LIST_ACK.m_AbyssCount)
				break;
			EncodeSAbyssRsServerInfo(stGET_ABYSS_OPEN_LIST_ACK.m_AbyssInfo[bj], ref poNetData);
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeGET_ABYSS_OPEN_LIST_ACK(ref CNetData poNetData)
	{
		HeaderProto.GET_ABYSS_OPEN_LIST_ACK stGET_ABYSS_OPEN_LIST_ACK = new HeaderProto.GET_ABYSS_OPEN_LIST_ACK();
		// Reads the count first; a value outside 0..50 returns null before any record is read.
		if (poNetData.Del(ref stGET_ABYSS_OPEN_LIST_ACK.m_AbyssCount) == -1)
			return null;
		if (stGET_ABYSS_OPEN_LIST_ACK.m_AbyssCount > 50 || stGET_ABYSS_OPEN_LIST_ACK.m_AbyssCount < 0)
			return null;
		for (int bj = 0; bj < 50; bj++)
		{
			if (bj >= stGET_ABYSS_OPEN_LIST_ACK.m_AbyssCount)
				break;
			// Decodes m_AbyssCount records back to back, each continuing where the previous one
			// stopped.
			stGET_ABYSS_OPEN_LIST_ACK.m_AbyssInfo[bj] = (HeaderProto.SAbyssRsServerInfo)DecodeSAbyssRsServerInfo(ref poNetData);
		}
		return stGET_ABYSS_OPEN_LIST_ACK;
	}

	// ---------------------------------------------------------------
	// 深渊开启记录（传大精灵历史）
	//构成：
	//			message type				ABYSS_OPEN_RECORD(Data)
	//			m_Abydbid					开启的活动dbid
	//			m_AbyTmpid					开启的活动对应的模板表id
	//			m_Opentime					开启时间
	//			m_Roleid					开启角色id
	//			m_Rolename					开启角色名
	// ---------------------------------------------------------------

	public static int EncodeABYSS_OPEN_RECORD(CMessage msg, ref CNetData poNetData)
	{
		// The open record is activity dbid, template id, open time, role id and role name. The
		// name is last, so it is the only variable-width field and nothing follows it.
		HeaderProto.ABYSS_OPEN_RECORD stABYSS_OPEN_RECORD = (HeaderProto.ABYSS_OPEN_RECORD)msg;
		if (poNetData.Add(stABYSS_OPEN_RECORD.m_Abydbid) == -1)
			return -1;
		if (poNetData.Add(stABYSS_OPEN_RECORD.m_AbyTmpid) == -1)
			return -1;
		if (poNetData.Add(stABYSS_OPEN_RECORD.m_Opentime) == -1)
			return -1;
		if (poNetData.Add(stABYSS_OPEN_RECORD.m_Roleid) == -1)
			return -1;
		if (poNetData.AddString(stABYSS_OPEN_RECORD.m_Rolename) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeABYSS_OPEN_RECORD(ref CNetData poNetData)
	{
		HeaderProto.ABYSS_OPEN_RECORD stABYSS_OPEN_RECORD = new HeaderProto.ABYSS_OPEN_RECORD();
		// Reads the five fields in the encoder's order and returns null on any failure. Because
		// the name is last, a bad string length cannot shift any earlier field.
		if (poNetData.Del(ref stABYSS_OPEN_RECORD.m_Abydbid) == -1)
			return null;
		if (poNetData.Del(ref stABYSS_OPEN_RECORD.m_AbyTmpid) == -1)
			return null;
		if (poNetData.Del(ref stABYSS_OPEN_RECORD.m_Opentime) == -1)
			return null;
		if (poNetData.Del(ref stABYSS_OPEN_RECORD.m_Roleid) == -1)
			return null;
		if (poNetData.DelString(ref stABYSS_OPEN_RECORD.m_Rolename) == -1)
			return null;
		return stABYSS_OPEN_RECORD;
	}

	// ---------------------------------------------------------------
	// 进入活动前需要取的历史开启记录
	//msg type:GET_ABYSS_OPEN_REC_REQ(Protocol)
	//			m_RoleDBID--角色ID
	// ---------------------------------------------------------------


	public static int EncodeGET_ABYSS_OPEN_REC_REQ(CMessage msg, ref CNetData poNetData)
	{
		// The request body is just the role id, like the other list requests in this file.
		HeaderProto.GET_ABYSS_OPEN_REC_REQ stGET_ABYSS_OPEN_REC_REQ = (HeaderProto.GET_ABYSS_OPEN_REC_REQ)msg;
		if (poNetData.Add(stGET_ABYSS_OPEN_REC_REQ.m_RoleDBID) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeGET_ABYSS_OPEN_REC_REQ(ref CNetData poNetData)
	{
		// Returns null only when the role id read fails.
		HeaderProto.GET_ABYSS_OPEN_REC_REQ stGET_ABYSS_OPEN_REC_REQ = new HeaderProto.GET_ABYSS_OPEN_REC_REQ();
		if (poNetData.Del(ref stGET_ABYSS_OPEN_REC_REQ.m_RoleDBID) == -1)
			return null;
		return stGET_ABYSS_OPEN_REC_REQ;
	}

	#endregion
}
