public partial class CliProto
{
	/// <summary>
	/// Builds the guild detail reply by having HeaderProto read an SGuildDetailAck body from the
	/// buffer and storing it in m_Ack. The returned message holds nothing besides that body.
	/// </summary>
	public static CMessage DecodeSC_GUILD_DETAIL_ACK(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_DETAIL_ACK poMsg = new CliProto.SC_GUILD_DETAIL_ACK();
		// The explicit cast makes a decoder result of any other runtime type throw
		// InvalidCastException here, so a wrong type is never stored in m_Ack.
		HeaderProto.SGuildDetailAck ack = (HeaderProto.SGuildDetailAck)HeaderProto.DecodeSGuildDetailAck(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// The enter-list request has no body. The cast only checks the message type, nothing is
	/// written to poNetData, and the return value is the length the buffer already reports.
	/// </summary>
	public static int EncodeCS_GUILD_ENTERLIST_REQ(CMessage msg, ref CNetData poNetData)
	{
		// The cast throws InvalidCastException when msg is a different message class. A null msg
		// passes the cast, since casting null to a reference type succeeds.
		CliProto.CS_GUILD_ENTERLIST_REQ poMsg = (CliProto.CS_GUILD_ENTERLIST_REQ)msg;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads no bytes, because the encoder writes none. It only creates a fresh
	/// CS_GUILD_ENTERLIST_REQ and leaves poNetData untouched.
	/// </summary>
	public static CMessage DecodeCS_GUILD_ENTERLIST_REQ(ref CNetData poNetData)
	{
		CliProto.CS_GUILD_ENTERLIST_REQ poMsg = new CliProto.CS_GUILD_ENTERLIST_REQ();
		return poMsg;
	}

	/// <summary>
	/// Writes m_Ack through EncodeSGuildEnterListAck. DecodeSC_GUILD_ENTERLIST_ACK reads it back
	/// with the matching HeaderProto decoder, so the two must be changed as a pair or the reply
	/// will not round-trip.
	/// </summary>
	public static int EncodeSC_GUILD_ENTERLIST_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_ENTERLIST_ACK poMsg = (CliProto.SC_GUILD_ENTERLIST_ACK)msg;
		// If msg was null it passes the cast above, but reading poMsg.m_Ack here then throws
		// NullReferenceException before anything is written.
		HeaderProto.EncodeSGuildEnterListAck(poMsg.m_Ack, ref poNetData);
		// The length is taken after the body is written, so the count reflects the state of the
		// buffer including this reply.
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Mirror of EncodeSC_GUILD_ENTERLIST_ACK: it creates the message and fills m_Ack from the
	/// buffer with DecodeSGuildEnterListAck.
	/// </summary>
	public static CMessage DecodeSC_GUILD_ENTERLIST_ACK(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_ENTERLIST_ACK poMsg = new CliProto.SC_GUILD_ENTERLIST_ACK();
		// poNetData is passed by ref, so the HeaderProto decoder works on the caller's buffer
		// variable rather than a copy of the reference.
		HeaderProto.SGuildEnterListAck ack = (HeaderProto.SGuildEnterListAck)HeaderProto.DecodeSGuildEnterListAck(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// Encodes the accept request by writing its only field, m_Req, with
	/// EncodeSGuildEnterAcceptReq. Any new field on the message class is not sent unless it is
	/// added here and in the decoder.
	/// </summary>
	public static int EncodeCS_GUILD_ENTER_ACCEPT_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_GUILD_ENTER_ACCEPT_REQ poMsg = (CliProto.CS_GUILD_ENTER_ACCEPT_REQ)msg;
		HeaderProto.EncodeSGuildEnterAcceptReq(poMsg.m_Req, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Rebuilds the accept request from the buffer, so the struct read must match the one
	/// EncodeCS_GUILD_ENTER_ACCEPT_REQ writes.
	/// </summary>
	public static CMessage DecodeCS_GUILD_ENTER_ACCEPT_REQ(ref CNetData poNetData)
	{
		CliProto.CS_GUILD_ENTER_ACCEPT_REQ poMsg = new CliProto.CS_GUILD_ENTER_ACCEPT_REQ();
		HeaderProto.SGuildEnterAcceptReq req = (HeaderProto.SGuildEnterAcceptReq)HeaderProto.DecodeSGuildEnterAcceptReq(ref poNetData);
		poMsg.m_Req = req;
		return poMsg;
	}

	/// <summary>
	/// Sends the accept reply body held in m_Ack, using the SGuildEnterAcceptAck encoder.
	/// </summary>
	public static int EncodeSC_GUILD_ENTER_ACCEPT_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_ENTER_ACCEPT_ACK poMsg = (CliProto.SC_GUILD_ENTER_ACCEPT_ACK)msg;
		HeaderProto.EncodeSGuildEnterAcceptAck(poMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Creates the accept reply and stores the SGuildEnterAcceptAck read from the buffer in m_Ack.
	/// </summary>
	public static CMessage DecodeSC_GUILD_ENTER_ACCEPT_ACK(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_ENTER_ACCEPT_ACK poMsg = new CliProto.SC_GUILD_ENTER_ACCEPT_ACK();
		HeaderProto.SGuildEnterAcceptAck ack = (HeaderProto.SGuildEnterAcceptAck)HeaderProto.DecodeSGuildEnterAcceptAck(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// The clear request is another bodiless message. As with the enter-list request, the cast is
	/// the only check and no bytes are written.
	/// </summary>
	public static int EncodeCS_GUILD_ENTER_CLEAR_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_GUILD_ENTER_CLEAR_REQ poMsg = (CliProto.CS_GUILD_ENTER_CLEAR_REQ)msg;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Nothing is read here, which matches the encoder writing nothing for this message.
	/// </summary>
	public static CMessage DecodeCS_GUILD_ENTER_CLEAR_REQ(ref CNetData poNetData)
	{
		CliProto.CS_GUILD_ENTER_CLEAR_REQ poMsg = new CliProto.CS_GUILD_ENTER_CLEAR_REQ();
		return poMsg;
	}

	/// <summary>
	/// The clear reply does carry a body, SGuildEnterClearAck, even though its request has none.
	/// </summary>
	public static int EncodeSC_GUILD_ENTER_CLEAR_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_ENTER_CLEAR_ACK poMsg = (CliProto.SC_GUILD_ENTER_CLEAR_ACK)msg;
		HeaderProto.EncodeSGuildEnterClearAck(poMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Decodes the clear reply's SGuildEnterClearAck into m_Ack.
	/// </summary>
	public static CMessage DecodeSC_GUILD_ENTER_CLEAR_ACK(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_ENTER_CLEAR_ACK poMsg = new CliProto.SC_GUILD_ENTER_CLEAR_ACK();
		HeaderProto.SGuildEnterClearAck ack = (HeaderProto.SGuildEnterClearAck)HeaderProto.DecodeSGuildEnterClearAck(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// Writes the search criteria held in m_Req with EncodeSGuildSearchReq.
	/// </summary>
	public static int EncodeCS_GUILD_SEARCH_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_GUILD_SEARCH_REQ poMsg = (CliProto.CS_GUILD_SEARCH_REQ)msg;
		HeaderProto.EncodeSGuildSearchReq(poMsg.m_Req, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Restores the search request by reading an SGuildSearchReq, the same struct the encoder
	/// writes.
	/// </summary>
	public static CMessage DecodeCS_GUILD_SEARCH_REQ(ref CNetData poNetData)
	{
		CliProto.CS_GUILD_SEARCH_REQ poMsg = new CliProto.CS_GUILD_SEARCH_REQ();
		HeaderProto.SGuildSearchReq req = (HeaderProto.SGuildSearchReq)HeaderProto.DecodeSGuildSearchReq(ref poNetData);
		poMsg.m_Req = req;
		return poMsg;
	}

	/// <summary>
	/// Writes the search results held in m_Ack through EncodeSGuildSearchAck.
	/// </summary>
	public static int EncodeSC_GUILD_SEARCH_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_SEARCH_ACK poMsg = (CliProto.SC_GUILD_SEARCH_ACK)msg;
		HeaderProto.EncodeSGuildSearchAck(poMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the search reply body and places it in m_Ack.
	/// </summary>
	public static CMessage DecodeSC_GUILD_SEARCH_ACK(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_SEARCH_ACK poMsg = new CliProto.SC_GUILD_SEARCH_ACK();
		HeaderProto.SGuildSearchAck ack = (HeaderProto.SGuildSearchAck)HeaderProto.DecodeSGuildSearchAck(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// Position change request: serializes m_Req as SGuildSetPositionReq.
	/// </summary>
	public static int EncodeCS_GUILD_SET_POSITION_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_GUILD_SET_POSITION_REQ poMsg = (CliProto.CS_GUILD_SET_POSITION_REQ)msg;
		HeaderProto.EncodeSGuildSetPositionReq(poMsg.m_Req, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads SGuildSetPositionReq back into a new CS_GUILD_SET_POSITION_REQ.
	/// </summary>
	public static CMessage DecodeCS_GUILD_SET_POSITION_REQ(ref CNetData poNetData)
	{
		CliProto.CS_GUILD_SET_POSITION_REQ poMsg = new CliProto.CS_GUILD_SET_POSITION_REQ();
		HeaderProto.SGuildSetPositionReq req = (HeaderProto.SGuildSetPositionReq)HeaderProto.DecodeSGuildSetPositionReq(ref poNetData);
		poMsg.m_Req = req;
		return poMsg;
	}

	/// <summary>
	/// Position change reply: serializes m_Ack as SGuildSetPositionAck.
	/// </summary>
	public static int EncodeSC_GUILD_SET_POSITION_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_SET_POSITION_ACK poMsg = (CliProto.SC_GUILD_SET_POSITION_ACK)msg;
		HeaderProto.EncodeSGuildSetPositionAck(poMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Builds the position change reply from an SGuildSetPositionAck read from the buffer.
	/// </summary>
	public static CMessage DecodeSC_GUILD_SET_POSITION_ACK(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_SET_POSITION_ACK poMsg = new CliProto.SC_GUILD_SET_POSITION_ACK();
		HeaderProto.SGuildSetPositionAck ack = (HeaderProto.SGuildSetPositionAck)HeaderProto.DecodeSGuildSetPositionAck(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// Kick-out request: its SGuildKickoutReq body in m_Req is the only data written.
	/// </summary>
	public static int EncodeCS_GUILD_KICKOUT_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_GUILD_KICKOUT_REQ poMsg = (CliProto.CS_GUILD_KICKOUT_REQ)msg;
		HeaderProto.EncodeSGuildKickoutReq(poMsg.m_Req, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Decodes the kick-out request body into m_Req.
	/// </summary>
	public static CMessage DecodeCS_GUILD_KICKOUT_REQ(ref CNetData poNetData)
	{
		CliProto.CS_GUILD_KICKOUT_REQ poMsg = new CliProto.CS_GUILD_KICKOUT_REQ();
		HeaderProto.SGuildKickoutReq req = (HeaderProto.SGuildKickoutReq)HeaderProto.DecodeSGuildKickoutReq(ref poNetData);
		poMsg.m_Req = req;
		return poMsg;
	}

	/// <summary>
	/// Kick-out reply: writes m_Ack with EncodeSGuildKickoutAck.
	/// </summary>
	public static int EncodeSC_GUILD_KICKOUT_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_KICKOUT_ACK poMsg = (CliProto.SC_GUILD_KICKOUT_ACK)msg;
		HeaderProto.EncodeSGuildKickoutAck(poMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Decodes the kick-out reply body into m_Ack.
	/// </summary>
	public static CMessage DecodeSC_GUILD_KICKOUT_ACK(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_KICKOUT_ACK poMsg = new CliProto.SC_GUILD_KICKOUT_ACK();
		HeaderProto.SGuildKickoutAck ack = (HeaderProto.SGuildKickoutAck)HeaderProto.DecodeSGuildKickoutAck(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// Impeach request: writes m_Req as SGuildPresidentImpeachReq.
	/// </summary>
	public static int EncodeCS_GUILD_PRESIDENT_IMPEACH_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_GUILD_PRESIDENT_IMPEACH_REQ poMsg = (CliProto.CS_GUILD_PRESIDENT_IMPEACH_REQ)msg;
		HeaderProto.EncodeSGuildPresidentImpeachReq(poMsg.m_Req, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads SGuildPresidentImpeachReq and attaches it to a new request message.
	/// </summary>
	public static CMessage DecodeCS_GUILD_PRESIDENT_IMPEACH_REQ(ref CNetData poNetData)
	{
		CliProto.CS_GUILD_PRESIDENT_IMPEACH_REQ poMsg = new CliProto.CS_GUILD_PRESIDENT_IMPEACH_REQ();
		HeaderProto.SGuildPresidentImpeachReq req = (HeaderProto.SGuildPresidentImpeachReq)HeaderProto.DecodeSGuildPresidentImpeachReq(ref poNetData);
		poMsg.m_Req = req;
		return poMsg;
	}

	/// <summary>
	/// Impeach reply: writes m_Ack as SGuildPresidentImpeachAck.
	/// </summary>
	public static int EncodeSC_GUILD_PRESIDENT_IMPEACH_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_PRESIDENT_IMPEACH_ACK poMsg = (CliProto.SC_GUILD_PRESIDENT_IMPEACH_ACK)msg;
		HeaderProto.EncodeSGuildPresidentImpeachAck(poMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the impeach reply body into m_Ack.
	/// </summary>
	public static CMessage DecodeSC_GUILD_PRESIDENT_IMPEACH_ACK(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_PRESIDENT_IMPEACH_ACK poMsg = new CliProto.SC_GUILD_PRESIDENT_IMPEACH_ACK();
		HeaderProto.SGuildPresidentImpeachAck ack = (HeaderProto.SGuildPresidentImpeachAck)HeaderProto.DecodeSGuildPresidentImpeachAck(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// Client-side quick-add request. It writes m_Req with EncodeSGuildQuickAddReq, the same
	/// encoder used by EncodeSC_GUILD_QUICKADD_REQ, so both directions share one byte layout.
	/// </summary>
	public static int EncodeCS_GUILD_QUICKADD_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_GUILD_QUICKADD_REQ poMsg = (CliProto.CS_GUILD_QUICKADD_REQ)msg;
		HeaderProto.EncodeSGuildQuickAddReq(poMsg.m_Req, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Decodes the quick-add request body with DecodeSGuildQuickAddReq.
	/// </summary>
	public static CMessage DecodeCS_GUILD_QUICKADD_REQ(ref CNetData poNetData)
	{
		CliProto.CS_GUILD_QUICKADD_REQ poMsg = new CliProto.CS_GUILD_QUICKADD_REQ();
		HeaderProto.SGuildQuickAddReq req = (HeaderProto.SGuildQuickAddReq)HeaderProto.DecodeSGuildQuickAddReq(ref poNetData);
		poMsg.m_Req = req;
		return poMsg;
	}

	/// <summary>
	/// Server quick-add reply. It writes an SGuildQuickAddAck, the struct CS_GUILD_QUICKADD_ACK
	/// also uses.
	/// </summary>
	public static int EncodeSC_GUILD_QUICKADD_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_QUICKADD_ACK poMsg = (CliProto.SC_GUILD_QUICKADD_ACK)msg;
		HeaderProto.EncodeSGuildQuickAddAck(poMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads SGuildQuickAddAck into the server quick-add reply's m_Ack.
	/// </summary>
	public static CMessage DecodeSC_GUILD_QUICKADD_ACK(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_QUICKADD_ACK poMsg = new CliProto.SC_GUILD_QUICKADD_ACK();
		HeaderProto.SGuildQuickAddAck ack = (HeaderProto.SGuildQuickAddAck)HeaderProto.DecodeSGuildQuickAddAck(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// Server-to-client quick-add request. It reuses SGuildQuickAddReq, so its bytes match
	/// CS_GUILD_QUICKADD_REQ and only the message class tells the two apart after decoding.
	/// </summary>
	public static int EncodeSC_GUILD_QUICKADD_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_QUICKADD_REQ poMsg = (CliProto.SC_GUILD_QUICKADD_REQ)msg;
		HeaderProto.EncodeSGuildQuickAddReq(poMsg.m_Req, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Decodes the same SGuildQuickAddReq struct as DecodeCS_GUILD_QUICKADD_REQ, but wraps it in
	/// SC_GUILD_QUICKADD_REQ.
	/// </summary>
	public static CMessage DecodeSC_GUILD_QUICKADD_REQ(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_QUICKADD_REQ poMsg = new CliProto.SC_GUILD_QUICKADD_REQ();
		HeaderProto.SGuildQuickAddReq req = (HeaderProto.SGuildQuickAddReq)HeaderProto.DecodeSGuildQuickAddReq(ref poNetData);
		poMsg.m_Req = req;
		return poMsg;
	}

	/// <summary>
	/// Client-to-server quick-add reply. It writes m_Ack with the same SGuildQuickAddAck encoder as
	/// the server reply.
	/// </summary>
	public static int EncodeCS_GUILD_QUICKADD_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_GUILD_QUICKADD_ACK poMsg = (CliProto.CS_GUILD_QUICKADD_ACK)msg;
		HeaderProto.EncodeSGuildQuickAddAck(poMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Rebuilds the client quick-add reply from an SGuildQuickAddAck.
	/// </summary>
	public static CMessage DecodeCS_GUILD_QUICKADD_ACK(ref CNetData poNetData)
	{
		CliProto.CS_GUILD_QUICKADD_ACK poMsg = new CliProto.CS_GUILD_QUICKADD_ACK();
		HeaderProto.SGuildQuickAddAck ack = (HeaderProto.SGuildQuickAddAck)HeaderProto.DecodeSGuildQuickAddAck(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// The pray info request has no body. The cast is the only work done, and the buffer length is
	/// returned unchanged by this method.
	/// </summary>
	public static int EncodeCS_GUILD_PRAY_INFO_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_GUILD_PRAY_INFO_REQ poMsg = (CliProto.CS_GUILD_PRAY_INFO_REQ)msg;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads nothing and returns an empty CS_GUILD_PRAY_INFO_REQ.
	/// </summary>
	public static CMessage DecodeCS_GUILD_PRAY_INFO_REQ(ref CNetData poNetData)
	{
		CliProto.CS_GUILD_PRAY_INFO_REQ poMsg = new CliProto.CS_GUILD_PRAY_INFO_REQ();
		return poMsg;
	}

	/// <summary>
	/// The pray info reply stores an SGuildPrayInfo in m_Ack, not an Ack-named struct. The encoder
	/// and decoder both use the PrayInfo pair, and they must stay matched.
	/// </summary>
	public static int EncodeSC_GUILD_PRAY_INFO_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_PRAY_INFO_ACK poMsg = (CliProto.SC_GUILD_PRAY_INFO_ACK)msg;
		HeaderProto.EncodeSGuildPrayInfo(poMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads SGuildPrayInfo from the buffer into m_Ack.
	/// </summary>
	public static CMessage DecodeSC_GUILD_PRAY_INFO_ACK(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_PRAY_INFO_ACK poMsg = new CliProto.SC_GUILD_PRAY_INFO_ACK();
		HeaderProto.SGuildPrayInfo ack = (HeaderProto.SGuildPrayInfo)HeaderProto.DecodeSGuildPrayInfo(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// Pray request: writes m_Req with EncodeSGuildPrayReq.
	/// </summary>
	public static int EncodeCS_GUILD_PRAY_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_GUILD_PRAY_REQ poMsg = (CliProto.CS_GUILD_PRAY_REQ)msg;
		HeaderProto.EncodeSGuildPrayReq(poMsg.m_Req, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Decodes the SGuildPrayReq body of a pray request.
	/// </summary>
	public static CMessage DecodeCS_GUILD_PRAY_REQ(ref CNetData poNetData)
	{
		CliProto.CS_GUILD_PRAY_REQ poMsg = new CliProto.CS_GUILD_PRAY_REQ();
		HeaderProto.SGuildPrayReq req = (HeaderProto.SGuildPrayReq)HeaderProto.DecodeSGuildPrayReq(ref poNetData);
		poMsg.m_Req = req;
		return poMsg;
	}

	/// <summary>
	/// Pray reply: writes m_Ack with EncodeSGuildPrayAck.
	/// </summary>
	public static int EncodeSC_GUILD_PRAY_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_PRAY_ACK poMsg = (CliProto.SC_GUILD_PRAY_ACK)msg;
		HeaderProto.EncodeSGuildPrayAck(poMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Decodes the pray reply body into m_Ack.
	/// </summary>
	public static CMessage DecodeSC_GUILD_PRAY_ACK(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_PRAY_ACK poMsg = new CliProto.SC_GUILD_PRAY_ACK();
		HeaderProto.SGuildPrayAck ack = (HeaderProto.SGuildPrayAck)HeaderProto.DecodeSGuildPrayAck(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// Self info is pushed without a request in this class. Its SGuildSelfInfo body is kept in a
	/// field named m_Ack.
	/// </summary>
	public static int EncodeSC_GUILD_SELF_INFO(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_SELF_INFO poMsg = (CliProto.SC_GUILD_SELF_INFO)msg;
		HeaderProto.EncodeSGuildSelfInfo(poMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads SGuildSelfInfo and stores it in m_Ack of a new SC_GUILD_SELF_INFO.
	/// </summary>
	public static CMessage DecodeSC_GUILD_SELF_INFO(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_SELF_INFO poMsg = new CliProto.SC_GUILD_SELF_INFO();
		HeaderProto.SGuildSelfInfo ack = (HeaderProto.SGuildSelfInfo)HeaderProto.DecodeSGuildSelfInfo(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// Daily activity request: serializes m_Req as SGuildDayActivityReq.
	/// </summary>
	public static int EncodeCS_GUILD_DAY_ACTIVITY_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_GUILD_DAY_ACTIVITY_REQ poMsg = (CliProto.CS_GUILD_DAY_ACTIVITY_REQ)msg;
		HeaderProto.EncodeSGuildDayActivityReq(poMsg.m_Req, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Restores the daily activity request body from the buffer.
	/// </summary>
	public static CMessage DecodeCS_GUILD_DAY_ACTIVITY_REQ(ref CNetData poNetData)
	{
		CliProto.CS_GUILD_DAY_ACTIVITY_REQ poMsg = new CliProto.CS_GUILD_DAY_ACTIVITY_REQ();
		HeaderProto.SGuildDayActivityReq req = (HeaderProto.SGuildDayActivityReq)HeaderProto.DecodeSGuildDayActivityReq(ref poNetData);
		poMsg.m_Req = req;
		return poMsg;
	}

	/// <summary>
	/// Daily activity reply: serializes m_Ack as SGuildDayActivityAck.
	/// </summary>
	public static int EncodeSC_GUILD_DAY_ACTIVITY_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_DAY_ACTIVITY_ACK poMsg = (CliProto.SC_GUILD_DAY_ACTIVITY_ACK)msg;
		HeaderProto.EncodeSGuildDayActivityAck(poMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Decodes the daily activity reply into m_Ack.
	/// </summary>
	public static CMessage DecodeSC_GUILD_DAY_ACTIVITY_ACK(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_DAY_ACTIVITY_ACK poMsg = new CliProto.SC_GUILD_DAY_ACTIVITY_ACK();
		HeaderProto.SGuildDayActivityAck ack = (HeaderProto.SGuildDayActivityAck)HeaderProto.DecodeSGuildDayActivityAck(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// Activity gift request: writes m_Req via EncodeSGuildDayActivityGiftReq.
	/// </summary>
	public static int EncodeCS_GUILD_DAY_ACTIVITY_GIFT_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_GUILD_DAY_ACTIVITY_GIFT_REQ poMsg = (CliProto.CS_GUILD_DAY_ACTIVITY_GIFT_REQ)msg;
		HeaderProto.EncodeSGuildDayActivityGiftReq(poMsg.m_Req, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads SGuildDayActivityGiftReq into the gift request's m_Req.
	/// </summary>
	public static CMessage DecodeCS_GUILD_DAY_ACTIVITY_GIFT_REQ(ref CNetData poNetData)
	{
		CliProto.CS_GUILD_DAY_ACTIVITY_GIFT_REQ poMsg = new CliProto.CS_GUILD_DAY_ACTIVITY_GIFT_REQ();
		HeaderProto.SGuildDayActivityGiftReq req = (HeaderProto.SGuildDayActivityGiftReq)HeaderProto.DecodeSGuildDayActivityGiftReq(ref poNetData);
		poMsg.m_Req = req;
		return poMsg;
	}

	/// <summary>
	/// Activity gift reply: writes m_Ack via EncodeSGuildDayActivityGiftAck.
	/// </summary>
	public static int EncodeSC_GUILD_DAY_ACTIVITY_GIFT_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_DAY_ACTIVITY_GIFT_ACK poMsg = (CliProto.SC_GUILD_DAY_ACTIVITY_GIFT_ACK)msg;
		HeaderProto.EncodeSGuildDayActivityGiftAck(poMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads SGuildDayActivityGiftAck into the gift reply's m_Ack.
	/// </summary>
	public static CMessage DecodeSC_GUILD_DAY_ACTIVITY_GIFT_ACK(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_DAY_ACTIVITY_GIFT_ACK poMsg = new CliProto.SC_GUILD_DAY_ACTIVITY_GIFT_ACK();
		HeaderProto.SGuildDayActivityGiftAck ack = (HeaderProto.SGuildDayActivityGiftAck)HeaderProto.DecodeSGuildDayActivityGiftAck(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// The red point notification carries its body in m_Ntf rather than m_Ack, and writes it as
	/// SRedPointNtf.
	/// </summary>
	public static int EncodeSC_REDPOINT_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_REDPOINT_NTF poMsg = (CliProto.SC_REDPOINT_NTF)msg;
		HeaderProto.EncodeSRedPointNtf(poMsg.m_Ntf, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Decodes SRedPointNtf and stores it in m_Ntf.
	/// </summary>
	public static CMessage DecodeSC_REDPOINT_NTF(ref CNetData poNetData)
	{
		CliProto.SC_REDPOINT_NTF poMsg = new CliProto.SC_REDPOINT_NTF();
		HeaderProto.SRedPointNtf ntf = (HeaderProto.SRedPointNtf)HeaderProto.DecodeSRedPointNtf(ref poNetData);
		poMsg.m_Ntf = ntf;
		return poMsg;
	}

	/// <summary>
	/// CS_REDPOINT_OPEN travels client to server, yet its SRedPointOpen body is held in a field
	/// named m_Ntf. Renaming one without the other breaks this cast-and-read.
	/// </summary>
	public static int EncodeCS_REDPOINT_OPEN(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_REDPOINT_OPEN poMsg = (CliProto.CS_REDPOINT_OPEN)msg;
		HeaderProto.EncodeSRedPointOpen(poMsg.m_Ntf, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads SRedPointOpen into m_Ntf of a new CS_REDPOINT_OPEN.
	/// </summary>
	public static CMessage DecodeCS_REDPOINT_OPEN(ref CNetData poNetData)
	{
		CliProto.CS_REDPOINT_OPEN poMsg = new CliProto.CS_REDPOINT_OPEN();
		HeaderProto.SRedPointOpen ntf = (HeaderProto.SRedPointOpen)HeaderProto.DecodeSRedPointOpen(ref poNetData);
		poMsg.m_Ntf = ntf;
		return poMsg;
	}

	/// <summary>
	/// The tech request has no body. Only the type cast happens before the buffer length is
	/// returned.
	/// </summary>
	public static int EncodeCS_GUILD_TECH_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_GUILD_TECH_REQ poMsg = (CliProto.CS_GUILD_TECH_REQ)msg;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Creates an empty tech request without reading from poNetData.
	/// </summary>
	public static CMessage DecodeCS_GUILD_TECH_REQ(ref CNetData poNetData)
	{
		CliProto.CS_GUILD_TECH_REQ poMsg = new CliProto.CS_GUILD_TECH_REQ();
		return poMsg;
	}

	/// <summary>
	/// Tech reply: writes m_Ack with EncodeSGuildTechAck.
	/// </summary>
	public static int EncodeSC_GUILD_TECH_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_TECH_ACK poMsg = (CliProto.SC_GUILD_TECH_ACK)msg;
		HeaderProto.EncodeSGuildTechAck(poMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Decodes the SGuildTechAck body into m_Ack.
	/// </summary>
	public static CMessage DecodeSC_GUILD_TECH_ACK(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_TECH_ACK poMsg = new CliProto.SC_GUILD_TECH_ACK();
		HeaderProto.SGuildTechAck ack = (HeaderProto.SGuildTechAck)HeaderProto.DecodeSGuildTechAck(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// Tech upgrade request: writes m_Req as SGuildTechUpReq.
	/// </summary>
	public static int EncodeCS_GUILD_TECH_UP_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_GUILD_TECH_UP_REQ poMsg = (CliProto.CS_GUILD_TECH_UP_REQ)msg;
		HeaderProto.EncodeSGuildTechUpReq(poMsg.m_Req, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads SGuildTechUpReq into a new upgrade request.
	/// </summary>
	public static CMessage DecodeCS_GUILD_TECH_UP_REQ(ref CNetData poNetData)
	{
		CliProto.CS_GUILD_TECH_UP_REQ poMsg = new CliProto.CS_GUILD_TECH_UP_REQ();
		HeaderProto.SGuildTechUpReq req = (HeaderProto.SGuildTechUpReq)HeaderProto.DecodeSGuildTechUpReq(ref poNetData);
		poMsg.m_Req = req;
		return poMsg;
	}

	/// <summary>
	/// Tech upgrade reply: writes m_Ack as SGuildTechUpAck.
	/// </summary>
	public static int EncodeSC_GUILD_TECH_UP_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_TECH_UP_ACK poMsg = (CliProto.SC_GUILD_TECH_UP_ACK)msg;
		HeaderProto.EncodeSGuildTechUpAck(poMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads SGuildTechUpAck into the upgrade reply.
	/// </summary>
	public static CMessage DecodeSC_GUILD_TECH_UP_ACK(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_TECH_UP_ACK poMsg = new CliProto.SC_GUILD_TECH_UP_ACK();
		HeaderProto.SGuildTechUpAck ack = (HeaderProto.SGuildTechUpAck)HeaderProto.DecodeSGuildTechUpAck(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// The skill request has no body and follows the same pattern as the other bodiless requests: a
	/// cast, no write, and a length return.
	/// </summary>
	public static int EncodeCS_GUILD_SKILL_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_GUILD_SKILL_REQ poMsg = (CliProto.CS_GUILD_SKILL_REQ)msg;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Returns a new CS_GUILD_SKILL_REQ without consuming any buffer data.
	/// </summary>
	public static CMessage DecodeCS_GUILD_SKILL_REQ(ref CNetData poNetData)
	{
		CliProto.CS_GUILD_SKILL_REQ poMsg = new CliProto.CS_GUILD_SKILL_REQ();
		return poMsg;
	}

	/// <summary>
	/// Skill reply: writes m_Ack via EncodeSGuildSkillAck.
	/// </summary>
	public static int EncodeSC_GUILD_SKILL_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_SKILL_ACK poMsg = (CliProto.SC_GUILD_SKILL_ACK)msg;
		HeaderProto.EncodeSGuildSkillAck(poMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Decodes SGuildSkillAck into m_Ack.
	/// </summary>
	public static CMessage DecodeSC_GUILD_SKILL_ACK(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_SKILL_ACK poMsg = new CliProto.SC_GUILD_SKILL_ACK();
		HeaderProto.SGuildSkillAck ack = (HeaderProto.SGuildSkillAck)HeaderProto.DecodeSGuildSkillAck(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// Skill upgrade request: writes m_Req via EncodeSGuildSkillUpReq.
	/// </summary>
	public static int EncodeCS_GUILD_SKILL_UP_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_GUILD_SKILL_UP_REQ poMsg = (CliProto.CS_GUILD_SKILL_UP_REQ)msg;
		HeaderProto.EncodeSGuildSkillUpReq(poMsg.m_Req, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads SGuildSkillUpReq back into m_Req.
	/// </summary>
	public static CMessage DecodeCS_GUILD_SKILL_UP_REQ(ref CNetData poNetData)
	{
		CliProto.CS_GUILD_SKILL_UP_REQ poMsg = new CliProto.CS_GUILD_SKILL_UP_REQ();
		HeaderProto.SGuildSkillUpReq req = (HeaderProto.SGuildSkillUpReq)HeaderProto.DecodeSGuildSkillUpReq(ref poNetData);
		poMsg.m_Req = req;
		return poMsg;
	}

	/// <summary>
	/// Skill upgrade reply: writes m_Ack via EncodeSGuildSkillUpAck.
	/// </summary>
	public static int EncodeSC_GUILD_SKILL_UP_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_SKILL_UP_ACK poMsg = (CliProto.SC_GUILD_SKILL_UP_ACK)msg;
		HeaderProto.EncodeSGuildSkillUpAck(poMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads SGuildSkillUpAck back into m_Ack.
	/// </summary>
	public static CMessage DecodeSC_GUILD_SKILL_UP_ACK(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_SKILL_UP_ACK poMsg = new CliProto.SC_GUILD_SKILL_UP_ACK();
		HeaderProto.SGuildSkillUpAck ack = (HeaderProto.SGuildSkillUpAck)HeaderProto.DecodeSGuildSkillUpAck(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// The skill notification keeps its body in m_SkillInfo, typed SGuildSkillNotify. It uses
	/// neither m_Ack nor m_Ntf like the other notifications here.
	/// </summary>
	public static int EncodeSC_GUILD_SKILL_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_SKILL_NTF poMsg = (CliProto.SC_GUILD_SKILL_NTF)msg;
		HeaderProto.EncodeSGuildSkillNotify(poMsg.m_SkillInfo, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Decodes SGuildSkillNotify and assigns it to m_SkillInfo.
	/// </summary>
	public static CMessage DecodeSC_GUILD_SKILL_NTF(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_SKILL_NTF poMsg = new CliProto.SC_GUILD_SKILL_NTF();
		HeaderProto.SGuildSkillNotify skillInfo = (HeaderProto.SGuildSkillNotify)HeaderProto.DecodeSGuildSkillNotify(ref poNetData);
		poMsg.m_SkillInfo = skillInfo;
		return poMsg;
	}

	/// <summary>
	/// Role info request: writes m_Req with EncodeSRoleInfoReq. It sits among the guild codecs but
	/// uses the role structs.
	/// </summary>
	public static int EncodeCS_ROLE_INF_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_ROLE_INF_REQ poMsg = (CliProto.CS_ROLE_INF_REQ)msg;
		HeaderProto.EncodeSRoleInfoReq(poMsg.m_Req, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads SRoleInfoReq into m_Req.
	/// </summary>
	public static CMessage DecodeCS_ROLE_INF_REQ(ref CNetData poNetData)
	{
		CliProto.CS_ROLE_INF_REQ poMsg = new CliProto.CS_ROLE_INF_REQ();
		HeaderProto.SRoleInfoReq req = (HeaderProto.SRoleInfoReq)HeaderProto.DecodeSRoleInfoReq(ref poNetData);
		poMsg.m_Req = req;
		return poMsg;
	}

	/// <summary>
	/// Role info reply: writes m_Ack with EncodeSRoleInfoAck.
	/// </summary>
	public static int EncodeSC_ROLE_INF_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_ROLE_INF_ACK poMsg = (CliProto.SC_ROLE_INF_ACK)msg;
		HeaderProto.EncodeSRoleInfoAck(poMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads SRoleInfoAck into m_Ack.
	/// </summary>
	public static CMessage DecodeSC_ROLE_INF_ACK(ref CNetData poNetData)
	{
		CliProto.SC_ROLE_INF_ACK poMsg = new CliProto.SC_ROLE_INF_ACK();
		HeaderProto.SRoleInfoAck ack = (HeaderProto.SRoleInfoAck)HeaderProto.DecodeSRoleInfoAck(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// The plural parties notification writes SGuildParties from m_Ntf. It is a different struct
	/// from the single SGuildParty used by SC_GUILD_PARTY_NTF.
	/// </summary>
	public static int EncodeSC_GUILD_PARTIES_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_PARTIES_NTF poMsg = (CliProto.SC_GUILD_PARTIES_NTF)msg;
		HeaderProto.EncodeSGuildParties(poMsg.m_Ntf, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Decodes SGuildParties into m_Ntf.
	/// </summary>
	public static CMessage DecodeSC_GUILD_PARTIES_NTF(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_PARTIES_NTF poMsg = new CliProto.SC_GUILD_PARTIES_NTF();
		HeaderProto.SGuildParties ntf = (HeaderProto.SGuildParties)HeaderProto.DecodeSGuildParties(ref poNetData);
		poMsg.m_Ntf = ntf;
		return poMsg;
	}

	/// <summary>
	/// The single party notification writes SGuildParty from m_Ntf. Its bytes are not
	/// interchangeable with the parties notification.
	/// </summary>
	public static int EncodeSC_GUILD_PARTY_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_PARTY_NTF poMsg = (CliProto.SC_GUILD_PARTY_NTF)msg;
		HeaderProto.EncodeSGuildParty(poMsg.m_Ntf, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Decodes SGuildParty into m_Ntf.
	/// </summary>
	public static CMessage DecodeSC_GUILD_PARTY_NTF(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_PARTY_NTF poMsg = new CliProto.SC_GUILD_PARTY_NTF();
		HeaderProto.SGuildParty ntf = (HeaderProto.SGuildParty)HeaderProto.DecodeSGuildParty(ref poNetData);
		poMsg.m_Ntf = ntf;
		return poMsg;
	}

	/// <summary>
	/// Party open request: writes m_Req with EncodeSGuildPartyOpenReq.
	/// </summary>
	public static int EncodeCS_GUILD_PARTY_OPEN_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_GUILD_PARTY_OPEN_REQ poMsg = (CliProto.CS_GUILD_PARTY_OPEN_REQ)msg;
		HeaderProto.EncodeSGuildPartyOpenReq(poMsg.m_Req, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads SGuildPartyOpenReq into a new open request.
	/// </summary>
	public static CMessage DecodeCS_GUILD_PARTY_OPEN_REQ(ref CNetData poNetData)
	{
		CliProto.CS_GUILD_PARTY_OPEN_REQ poMsg = new CliProto.CS_GUILD_PARTY_OPEN_REQ();
		HeaderProto.SGuildPartyOpenReq req = (HeaderProto.SGuildPartyOpenReq)HeaderProto.DecodeSGuildPartyOpenReq(ref poNetData);
		poMsg.m_Req = req;
		return poMsg;
	}

	/// <summary>
	/// Party open reply: writes m_Ack with EncodeSGuildPartyOpenAck.
	/// </summary>
	public static int EncodeSC_GUILD_PARTY_OPEN_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GUILD_PARTY_OPEN_ACK poMsg = (CliProto.SC_GUILD_PARTY_OPEN_ACK)msg;
		HeaderProto.EncodeSGuildPartyOpenAck(poMsg.m_Ack, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads SGuildPartyOpenAck into the open reply's m_Ack.
	/// </summary>
	public static CMessage DecodeSC_GUILD_PARTY_OPEN_ACK(ref CNetData poNetData)
	{
		CliProto.SC_GUILD_PARTY_OPEN_ACK poMsg = new CliProto.SC_GUILD_PARTY_OPEN_ACK();
		HeaderProto.SGuildPartyOpenAck ack = (HeaderProto.SGuildPartyOpenAck)HeaderProto.DecodeSGuildPartyOpenAck(ref poNetData);
		poMsg.m_Ack = ack;
		return poMsg;
	}

	/// <summary>
	/// Party enter request: writes its SGuildPartyEnterReq body from m_Req and returns the length
	/// the buffer reports afterwards.
	/// </summary>
	public static int EncodeCS_GUILD_PARTY_ENTER_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_GUILD_PARTY_ENTER_REQ poMsg = (CliProto.CS_GUILD_PARTY_ENTER_REQ)msg;
		HeaderProto.EncodeSGuildPartyEnterReq(poMsg.m_Req, ref poNetData);
		return poNetData.GetDataLen();
	}
}
