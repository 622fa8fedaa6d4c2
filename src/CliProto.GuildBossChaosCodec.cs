/*
 * Serializes guild party, guild boss and chaos arena messages between CMessage objects and a
 * CNetData buffer, as one part of the partial CliProto class. Each message type has an Encode
 * method and a Decode method. The Encode method casts the generic CMessage to its concrete type
 * and appends its fields. The Decode method builds a fresh message and reads the same fields back
 * in the same order. Messages that wrap one HeaderProto structure hand the work to that
 * structure's encoder or decoder; the rest write primitive fields one at a time with CNetData.Add
 * and read them with CNetData.Del. Repeated sections put an element count first, then that many
 * elements, with a cap of 50 (4 for buff IDs).
 */
using UnityEngine;

public partial class CliProto
{


	/// <summary>
	/// Wraps the SGuildPartyEnterReq that HeaderProto reads at the buffer's current read position
	/// in a new request message, storing whatever the HeaderProto decoder returns as is.
	/// </summary>
	public static CMessage DecodeCS_GUILD_PARTY_ENTER_REQ( ref CNetData poNetData )
	{
		CS_GUILD_PARTY_ENTER_REQ msg = new CS_GUILD_PARTY_ENTER_REQ ();
		msg.m_Req = (HeaderProto.SGuildPartyEnterReq)HeaderProto.DecodeSGuildPartyEnterReq( ref poNetData );
		return msg;
	}

	/// <summary>
	/// Casts to the enter acknowledgement, so passing any other message type throws
	/// InvalidCastException. HeaderProto then appends m_Ack, and the method returns the length
	/// CNetData reports after the write.
	/// </summary>
	public static int EncodeSC_GUILD_PARTY_ENTER_ACK( CMessage msg,ref CNetData poNetData )
	{
		SC_GUILD_PARTY_ENTER_ACK data = (SC_GUILD_PARTY_ENTER_ACK)msg;

		HeaderProto.EncodeSGuildPartyEnterAck( data.m_Ack, ref poNetData );
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Pairs with the encoder above; the bytes are only read correctly while both sides use the
	/// same SGuildPartyEnterAck layout in HeaderProto.
	/// </summary>
	public static CMessage DecodeSC_GUILD_PARTY_ENTER_ACK( ref CNetData poNetData )
	{
		SC_GUILD_PARTY_ENTER_ACK msg = new SC_GUILD_PARTY_ENTER_ACK ();
		msg.m_Ack = (HeaderProto.SGuildPartyEnterAck)HeaderProto.DecodeSGuildPartyEnterAck( ref poNetData );
		return msg;
	}


	//*************************************************************************************
	//	联盟宴会加料请求
	//*************************************************************************************
	
	public static int EncodeCS_GUILD_PARTY_ADDSAUCE_REQ( CMessage msg,ref CNetData poNetData )
	{
		// The whole payload is the SGuildPartyAddSauceReq structure, so any change to that
		// structure's HeaderProto layout changes this message's wire format too.
		CS_GUILD_PARTY_ADDSAUCE_REQ data = (CS_GUILD_PARTY_ADDSAUCE_REQ)msg;

		HeaderProto.EncodeSGuildPartyAddSauceReq( data.m_Req, ref poNetData );
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads the structure back in the order the matching encoder wrote it and stores it in m_Req
	/// of a newly created request.
	/// </summary>
	public static CMessage DecodeCS_GUILD_PARTY_ADDSAUCE_REQ( ref CNetData poNetData )
	{
		CS_GUILD_PARTY_ADDSAUCE_REQ msg = new CS_GUILD_PARTY_ADDSAUCE_REQ ();
		msg.m_Req = (HeaderProto.SGuildPartyAddSauceReq)HeaderProto.DecodeSGuildPartyAddSauceReq( ref poNetData );
		return msg;
	}
	
	//*************************************************************************************
	//	联盟宴会加料回应
	//*************************************************************************************
	
	public static int EncodeSC_GUILD_PARTY_ADDSAUCE_ACK( CMessage msg,ref CNetData poNetData )
	{
		// Appends only the add-sauce acknowledgement structure and returns the buffer length after
		// the write.
		SC_GUILD_PARTY_ADDSAUCE_ACK data = (SC_GUILD_PARTY_ADDSAUCE_ACK)msg;

		HeaderProto.EncodeSGuildPartyAddSauceAck( data.m_Ack, ref poNetData );
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Builds a fresh acknowledgement and fills m_Ack from the buffer, storing the HeaderProto
	/// result as returned.
	/// </summary>
	public static CMessage DecodeSC_GUILD_PARTY_ADDSAUCE_ACK( ref CNetData poNetData )
	{
		SC_GUILD_PARTY_ADDSAUCE_ACK msg = new SC_GUILD_PARTY_ADDSAUCE_ACK ();
		msg.m_Ack = (HeaderProto.SGuildPartyAddSauceAck)HeaderProto.DecodeSGuildPartyAddSauceAck( ref poNetData );
		return msg;
	}

	/////////////////////////////////////////
	/////////////////////////////////////////
	/////////////////////////////////////////
	//联合boss
	/////////////////////////////////////////
	/////////////////////////////////////////
	/////////////////////////////////////////
	#region 联合boss 大厅
	public static int EncodeCS_GUILD_BOSS_GET_GIFT_REQ( CMessage msg,ref CNetData poNetData )
	{
		// The gift request is the SGuildBossGetGiftReq structure alone; nothing precedes or
		// follows it in the buffer.
		CS_GUILD_BOSS_GET_GIFT_REQ data = (CS_GUILD_BOSS_GET_GIFT_REQ)msg;

		HeaderProto.EncodeSGuildBossGetGiftReq( data.m_Req, ref poNetData );
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// The mirror of the gift request encoder; it reads the structure and places it in m_Req.
	/// </summary>
	public static CMessage DecodeCS_GUILD_BOSS_GET_GIFT_REQ( ref CNetData poNetData )
	{
		CS_GUILD_BOSS_GET_GIFT_REQ msg = new CS_GUILD_BOSS_GET_GIFT_REQ ();
		msg.m_Req = (HeaderProto.SGuildBossGetGiftReq)HeaderProto.DecodeSGuildBossGetGiftReq( ref poNetData );
		return msg;
	}
	
	/// <summary>
	/// Appends the gift acknowledgement structure held in m_Ack and reports the resulting buffer
	/// length.
	/// </summary>
	public static int EncodeSC_GUILD_BOSS_GET_GIFT_ACK( CMessage msg,ref CNetData poNetData )
	{
		SC_GUILD_BOSS_GET_GIFT_ACK data = (SC_GUILD_BOSS_GET_GIFT_ACK)msg;

		HeaderProto.EncodeSGuildBossGetGiftAck( data.m_Ack, ref poNetData );
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads the gift acknowledgement structure into a new message's m_Ack.
	/// </summary>
	public static CMessage DecodeSC_GUILD_BOSS_GET_GIFT_ACK( ref CNetData poNetData )
	{
		SC_GUILD_BOSS_GET_GIFT_ACK msg = new SC_GUILD_BOSS_GET_GIFT_ACK ();
		msg.m_Ack = (HeaderProto.SGuildBossGetGiftAck)HeaderProto.DecodeSGuildBossGetGiftAck( ref poNetData );
		return msg;
	}
	
	/// <summary>
	/// Carries the whole SGuildBosses structure under m_Ntf. By contrast, SC_GUILD_BOSS_NTF below
	/// carries a single SGuildBoss, so the two notifications have different payload layouts.
	/// </summary>
	public static int EncodeSC_GUILD_BOSSES_NTF( CMessage msg,ref CNetData poNetData )
	{
		SC_GUILD_BOSSES_NTF data = (SC_GUILD_BOSSES_NTF)msg;

		HeaderProto.EncodeSGuildBosses( data.m_Ntf, ref poNetData );
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Rebuilds the multi-boss notification by decoding one SGuildBosses structure.
	/// </summary>
	public static CMessage DecodeSC_GUILD_BOSSES_NTF( ref CNetData poNetData )
	{
		SC_GUILD_BOSSES_NTF msg = new SC_GUILD_BOSSES_NTF ();
		msg.m_Ntf = (HeaderProto.SGuildBosses)HeaderProto.DecodeSGuildBosses( ref poNetData );
		return msg;
	}

	/// <summary>
	/// Encodes one SGuildBoss held in m_Ntf; the casts in the two boss notifications are not
	/// interchangeable.
	/// </summary>
	public static int EncodeSC_GUILD_BOSS_NTF( CMessage msg,ref CNetData poNetData )
	{
		SC_GUILD_BOSS_NTF data = (SC_GUILD_BOSS_NTF)msg;
		
		HeaderProto.EncodeSGuildBoss( data.m_Ntf, ref poNetData );
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Reads a single SGuildBoss into a fresh notification.
	/// </summary>
	public static CMessage DecodeSC_GUILD_BOSS_NTF( ref CNetData poNetData )
	{
		SC_GUILD_BOSS_NTF msg = new SC_GUILD_BOSS_NTF ();
		msg.m_Ntf = (HeaderProto.SGuildBoss)HeaderProto.DecodeSGuildBoss( ref poNetData );
		return msg;
	}
	#endregion
	//////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////
	//开启
	#region 联合boss  开启
	public static int EncodeCS_GUILD_BOSS_OPEN_REQ( CMessage msg,ref CNetData poNetData )
	{
		// The open request's payload is exactly the SGuildBossOpenReq structure in m_Req.
		CS_GUILD_BOSS_OPEN_REQ data = (CS_GUILD_BOSS_OPEN_REQ)msg;

		HeaderProto.EncodeSGuildBossOpenReq( data.m_Req, ref poNetData );
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Reads the open request structure back in the layout its encoder used.
	/// </summary>
	public static CMessage DecodeCS_GUILD_BOSS_OPEN_REQ( ref CNetData poNetData )
	{
		CS_GUILD_BOSS_OPEN_REQ msg = new CS_GUILD_BOSS_OPEN_REQ ();
		msg.m_Req = (HeaderProto.SGuildBossOpenReq)HeaderProto.DecodeSGuildBossOpenReq( ref poNetData );
		return msg;
	}
	
	/// <summary>
	/// Appends the open acknowledgement structure and returns the buffer length.
	/// </summary>
	public static int EncodeSC_GUILD_BOSS_OPEN_ACK( CMessage msg,ref CNetData poNetData )
	{
		SC_GUILD_BOSS_OPEN_ACK data = (SC_GUILD_BOSS_OPEN_ACK)msg;

		HeaderProto.EncodeSGuildBossOpenAck( data.m_Ack, ref poNetData );
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Decodes the open acknowledgement structure into m_Ack.
	/// </summary>
	public static CMessage DecodeSC_GUILD_BOSS_OPEN_ACK( ref CNetData poNetData )
	{
		SC_GUILD_BOSS_OPEN_ACK msg = new SC_GUILD_BOSS_OPEN_ACK ();
		msg.m_Ack = (HeaderProto.SGuildBossOpenAck)HeaderProto.DecodeSGuildBossOpenAck( ref poNetData );
		return msg;
	}
	#endregion
	//////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////
	//进入场景
	#region 联合boss  进入场景
	public static int EncodeCS_GUILD_BOSS_ENTER_REQ( CMessage msg,ref CNetData poNetData )
	{
		// The scene-enter request is the SGuildBossEnterReq structure alone.
		CS_GUILD_BOSS_ENTER_REQ data = (CS_GUILD_BOSS_ENTER_REQ)msg;

		HeaderProto.EncodeSGuildBossEnterReq( data.m_Req, ref poNetData );
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Mirror of the scene-enter request encoder.
	/// </summary>
	public static CMessage DecodeCS_GUILD_BOSS_ENTER_REQ( ref CNetData poNetData )
	{
		CS_GUILD_BOSS_ENTER_REQ msg = new CS_GUILD_BOSS_ENTER_REQ ();
		msg.m_Req = (HeaderProto.SGuildBossEnterReq)HeaderProto.DecodeSGuildBossEnterReq( ref poNetData );
		return msg;
	}
	
	/// <summary>
	/// Appends the scene-enter acknowledgement structure and returns the buffer length.
	/// </summary>
	public static int EncodeSC_GUILD_BOSS_ENTER_ACK( CMessage msg,ref CNetData poNetData )
	{
		SC_GUILD_BOSS_ENTER_ACK data = (SC_GUILD_BOSS_ENTER_ACK)msg;

		HeaderProto.EncodeSGuildBossEnterAck( data.m_Ack, ref poNetData );
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Decodes the scene-enter acknowledgement into m_Ack.
	/// </summary>
	public static CMessage DecodeSC_GUILD_BOSS_ENTER_ACK( ref CNetData poNetData )
	{
		SC_GUILD_BOSS_ENTER_ACK msg = new SC_GUILD_BOSS_ENTER_ACK ();
		msg.m_Ack = (HeaderProto.SGuildBossEnterAck)HeaderProto.DecodeSGuildBossEnterAck( ref poNetData );
		return msg;
	}
	#endregion
	//////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////
	//战斗结果
	#region 联合boss  战斗结果
	public static int EncodeCS_GUILD_BOSS_RESULT_REQ( CMessage msg,ref CNetData poNetData )
	{
		// Encodes the battle result request as one SGuildBossResultReq structure.
		CS_GUILD_BOSS_RESULT_REQ data = (CS_GUILD_BOSS_RESULT_REQ)msg;

		HeaderProto.EncodeSGuildBossResultReq( data.m_Req, ref poNetData );
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Reads the battle result request structure into m_Req.
	/// </summary>
	public static CMessage DecodeCS_GUILD_BOSS_RESULT_REQ( ref CNetData poNetData )
	{
		CS_GUILD_BOSS_RESULT_REQ msg = new CS_GUILD_BOSS_RESULT_REQ ();
		msg.m_Req = (HeaderProto.SGuildBossResultReq)HeaderProto.DecodeSGuildBossResultReq( ref poNetData );
		return msg;
	}
	
	/// <summary>
	/// Appends the battle result acknowledgement structure and reports the buffer length.
	/// </summary>
	public static int EncodeSC_GUILD_BOSS_RESULT_ACK( CMessage msg,ref CNetData poNetData )
	{
		SC_GUILD_BOSS_RESULT_ACK data = (SC_GUILD_BOSS_RESULT_ACK)msg;

		HeaderProto.EncodeSGuildBossResultAck( data.m_Ack, ref poNetData );
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Decodes the battle result acknowledgement into m_Ack.
	/// </summary>
	public static CMessage DecodeSC_GUILD_BOSS_RESULT_ACK( ref CNetData poNetData )
	{
		SC_GUILD_BOSS_RESULT_ACK msg = new SC_GUILD_BOSS_RESULT_ACK ();
		msg.m_Ack = (HeaderProto.SGuildBossResultAck)HeaderProto.DecodeSGuildBossResultAck( ref poNetData );
		return msg;
	}
	#endregion
	//////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////
	///////////////////////////////////////////
	///////////////////////////////////////////
	///////////////////////////////////////////
	//逐鹿场
	#region	逐鹿场
	
	public static int EncodeCS_CHAOS_BUY_TIMES_REQ( CMessage msg,ref CNetData poNetData )
	{
		// Writes the single m_BuyTimes field. Unlike the HeaderProto-based encoders, this one
		// checks the Add result and passes -1 straight back to the caller instead of a length.
		CS_CHAOS_BUY_TIMES_REQ data = (CS_CHAOS_BUY_TIMES_REQ)msg;

		if( poNetData.Add(data.m_BuyTimes) == -1 ) return -1;
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads m_BuyTimes through a ref into the new message. If Del reports -1, the half-built
	/// message is dropped and null is returned.
	/// </summary>
	public static CMessage DecodeCS_CHAOS_BUY_TIMES_REQ( ref CNetData poNetData )
	{
		CS_CHAOS_BUY_TIMES_REQ msg = new CS_CHAOS_BUY_TIMES_REQ ();

		if( poNetData.Del(ref msg.m_BuyTimes) == -1 ) return null;
		return msg;
	}
	
	//*************************************************************************************
	//	 购买逐鹿场次数回应
	//*************************************************************************************
	
	public static int EncodeSC_CHAOS_BUY_TIMES_ACK( CMessage msg,ref CNetData poNetData )
	{
		// Writes m_Result, m_Times and m_Buys in that order. The first Add that reports -1 ends
		// the method, so any fields before it are already in the buffer when -1 comes back.
		SC_CHAOS_BUY_TIMES_ACK data = (SC_CHAOS_BUY_TIMES_ACK)msg;

		if( poNetData.Add(data.m_Result) == -1 ) return -1;
		if( poNetData.Add(data.m_Times) == -1 ) return -1;
		if( poNetData.Add(data.m_Buys) == -1 ) return -1;
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads the three fields in the encoder's order. Reordering any line here or in the encoder
	/// would assign bytes to the wrong fields.
	/// </summary>
	public static CMessage DecodeSC_CHAOS_BUY_TIMES_ACK( ref CNetData poNetData )
	{
		SC_CHAOS_BUY_TIMES_ACK msg = new SC_CHAOS_BUY_TIMES_ACK ();

		if( poNetData.Del(ref msg.m_Result) == -1 ) return null;
		if( poNetData.Del(ref msg.m_Times) == -1 ) return null;
		if( poNetData.Del(ref msg.m_Buys) == -1 ) return null;
		return msg;
	}
	#endregion
	#region 逐鹿场  战斗信息请求
	
	/// <summary>
	/// The info request has no payload. Nothing is appended, so the returned value is just the
	/// buffer's current length.
	/// </summary>
	public static int EncodeCS_CHAOS_INFO_REQ( CMessage msg,ref CNetData poNetData )
	{
		CS_CHAOS_INFO_REQ data = (CS_CHAOS_INFO_REQ)msg;

		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads nothing, so the buffer's read position is left where it was; the returned message
	/// carries no data.
	/// </summary>
	public static CMessage DecodeCS_CHAOS_INFO_REQ( ref CNetData poNetData )
	{
		CS_CHAOS_INFO_REQ msg = new CS_CHAOS_INFO_REQ ();

		return msg;
	}
	
	//*************************************************************************************
	//	 逐鹿场战斗信息回应
	//*************************************************************************************
	
	public static int EncodeSC_CHAOS_INFO_ACK( CMessage msg,ref CNetData poNetData )
	{
		// The info acknowledgement is one SChaosAllData structure taken from m_Info.
		SC_CHAOS_INFO_ACK data = (SC_CHAOS_INFO_ACK)msg;

		HeaderProto.EncodeSChaosAllData( data.m_Info, ref poNetData );
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Decodes the SChaosAllData structure into m_Info.
	/// </summary>
	public static CMessage DecodeSC_CHAOS_INFO_ACK( ref CNetData poNetData )
	{
		SC_CHAOS_INFO_ACK msg = new SC_CHAOS_INFO_ACK ();
		msg.m_Info = (HeaderProto.SChaosAllData)HeaderProto.DecodeSChaosAllData( ref poNetData );
		return msg;
	}
	#endregion
	#region 报名
	/// <summary>
	/// The apply request writes only m_Type; -1 from Add is returned as is.
	/// </summary>
	public static int EncodeCS_CHAOS_APPLY_REQ( CMessage msg,ref CNetData poNetData )
	{
		CS_CHAOS_APPLY_REQ data = (CS_CHAOS_APPLY_REQ)msg;

		if( poNetData.Add(data.m_Type) == -1 ) return -1;
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads m_Type back, or returns null when Del reports -1.
	/// </summary>
	public static CMessage DecodeCS_CHAOS_APPLY_REQ( ref CNetData poNetData )
	{
		CS_CHAOS_APPLY_REQ msg = new CS_CHAOS_APPLY_REQ ();

		if( poNetData.Del(ref msg.m_Type) == -1 ) return null;
		return msg;
	}
	
	//*************************************************************************************
	//	逐鹿场报名回应
	//*************************************************************************************
	
	public static int EncodeSC_CHAOS_APPLY_ACK( CMessage msg,ref CNetData poNetData )
	{
		// Writes only the m_Result field of the apply acknowledgement.
		SC_CHAOS_APPLY_ACK data = (SC_CHAOS_APPLY_ACK)msg;

		if( poNetData.Add(data.m_Result) == -1 ) return -1;
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads m_Result back, or returns null if the read fails.
	/// </summary>
	public static CMessage DecodeSC_CHAOS_APPLY_ACK( ref CNetData poNetData )
	{
		SC_CHAOS_APPLY_ACK msg = new SC_CHAOS_APPLY_ACK ();

		if( poNetData.Del(ref msg.m_Result) == -1 ) return null;
		return msg;
	}
	#endregion
	
	#region 取消报名
	/// <summary>
	/// The cancel request identifies what to cancel by m_UniqueID alone.
	/// </summary>
	public static int EncodeCS_CHAOS_CANCLE_APPLY_REQ( CMessage msg,ref CNetData poNetData )
	{
		CS_CHAOS_CANCLE_APPLY_REQ data = (CS_CHAOS_CANCLE_APPLY_REQ)msg;

		if( poNetData.Add(data.m_UniqueID) == -1 ) return -1;
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads m_UniqueID into a new cancel request; a failed read yields null.
	/// </summary>
	public static CMessage DecodeCS_CHAOS_CANCLE_APPLY_REQ( ref CNetData poNetData )
	{
		CS_CHAOS_CANCLE_APPLY_REQ msg = new CS_CHAOS_CANCLE_APPLY_REQ ();

		if( poNetData.Del(ref msg.m_UniqueID) == -1 ) return null;
		return msg;
	}
	
	//*************************************************************************************
	//	逐鹿场取消报名回应
	//*************************************************************************************
	
	public static int EncodeSC_CHAOS_CANCLE_APPLY_ACK( CMessage msg,ref CNetData poNetData )
	{
		// Writes only m_Result for the cancel acknowledgement.
		SC_CHAOS_CANCLE_APPLY_ACK data = (SC_CHAOS_CANCLE_APPLY_ACK)msg;

		if( poNetData.Add(data.m_Result) == -1 ) return -1;
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads m_Result back, or returns null on a failed read.
	/// </summary>
	public static CMessage DecodeSC_CHAOS_CANCLE_APPLY_ACK( ref CNetData poNetData )
	{
		SC_CHAOS_CANCLE_APPLY_ACK msg = new SC_CHAOS_CANCLE_APPLY_ACK ();

		if( poNetData.Del(ref msg.m_Result) == -1 ) return null;
		return msg;
	}
	#endregion
	#region 复活
	/// <summary>
	/// The relive request carries only m_RoleID.
	/// </summary>
	public static int EncodeCS_CHAOS_RELIVE_REQ( CMessage msg,ref CNetData poNetData )
	{
		CS_CHAOS_RELIVE_REQ data = (CS_CHAOS_RELIVE_REQ)msg;

		if( poNetData.Add(data.m_RoleID) == -1 ) return -1;
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads m_RoleID, returning null if Del reports -1.
	/// </summary>
	public static CMessage DecodeCS_CHAOS_RELIVE_REQ( ref CNetData poNetData )
	{
		CS_CHAOS_RELIVE_REQ msg = new CS_CHAOS_RELIVE_REQ ();

		if( poNetData.Del(ref msg.m_RoleID) == -1 ) return null;
		return msg;
	}
	
	/// <summary>
	/// Writes four fields in the fixed order m_Result, m_RoleID, m_Time, m_Place, and stops at the
	/// first failed write.
	/// </summary>
	public static int EncodeSC_CHAOS_RELIVE_ACK( CMessage msg,ref CNetData poNetData )
	{
		SC_CHAOS_RELIVE_ACK data = (SC_CHAOS_RELIVE_ACK)msg;

		if( poNetData.Add(data.m_Result) == -1 ) return -1;
		if( poNetData.Add(data.m_RoleID) == -1 ) return -1;
		if( poNetData.Add(data.m_Time) == -1 ) return -1;
		if( poNetData.Add(data.m_Place) == -1 ) return -1;
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads the four fields in the same order as the encoder, abandoning the message with null at
	/// the first failed read.
	/// </summary>
	public static CMessage DecodeSC_CHAOS_RELIVE_ACK( ref CNetData poNetData )
	{
		SC_CHAOS_RELIVE_ACK msg = new SC_CHAOS_RELIVE_ACK ();

		if( poNetData.Del(ref msg.m_Result) == -1 ) return null;
		if( poNetData.Del(ref msg.m_RoleID) == -1 ) return null;
		if( poNetData.Del(ref msg.m_Time) == -1 ) return null;
		if( poNetData.Del(ref msg.m_Place) == -1 ) return null;
		return msg;
	}
	#endregion
	#region 逐鹿结果
	/// <summary>
	/// Layout is a count followed by that many SChaosResultData structures, each written by
	/// HeaderProto.
	/// </summary>
	public static int EncodeSC_CHAOS_RESULT_NTF( CMessage msg,ref CNetData poNetData )
	{
		SC_CHAOS_RESULT_NTF data = (SC_CHAOS_RESULT_NTF)msg;

		// The count is appended before it is range-checked. When it is out of range, the count is
		// already in the buffer as -1 is returned, so after a -1 the buffer contents should not be
		// sent.
		if( poNetData.Add(data.m_Count) == -1 ) return -1;
		// Accepts 0 to 50 inclusive, matching the loop cap below; for example, a count of 51 or -1
		// is rejected.
		if( data.m_Count > 50 || data.m_Count < 0 )
		{
			return -1;
		}
		// The loop runs min(50, m_Count) times, which after the check above is exactly m_Count.
		// With m_Count = 3, only m_Result[0], [1] and [2] are written; the rest of the array is
		// ignored.
		for (int i = 0; i < 50; ++i)
		{
			if( i >= data.m_Count )break;
			HeaderProto.EncodeSChaosResultData ( data.m_Result[i], ref poNetData );
		}
		
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads the count first, then that many result entries, in the layout
	/// EncodeSC_CHAOS_RESULT_NTF produced.
	/// </summary>
	public static CMessage DecodeSC_CHAOS_RESULT_NTF( ref CNetData poNetData )
	{
		SC_CHAOS_RESULT_NTF msg = new SC_CHAOS_RESULT_NTF ();
		
		if( poNetData.Del(ref msg.m_Count) == -1 ) return null;
		// A count outside 0..50 makes the whole message null before any element is read.
		if( msg.m_Count > 50 || msg.m_Count < 0 )
		{
			return null;
		}
		for (int i = 0; i < 50; ++i)
		{
			if( i >= msg.m_Count )break;
			// Assigning m_Result[i] needs an array that already exists with at least m_Count
			// slots. Each element is taken as the HeaderProto decoder returns it.
			msg.m_Result[i] = (HeaderProto.SChaosResultData)HeaderProto.DecodeSChaosResultData( ref poNetData );
		}
		return msg;
	}
	#endregion
	#region 逐鹿场数据
	/// <summary>
	/// The battle data notification is one SChaosBattleData structure from m_Info.
	/// </summary>
	public static int EncodeSC_CHAOS_BATTLE_DATA_NTF( CMessage msg,ref CNetData poNetData )
	{
		SC_CHAOS_BATTLE_DATA_NTF data = (SC_CHAOS_BATTLE_DATA_NTF)msg;

		HeaderProto.EncodeSChaosBattleData( data.m_Info, ref poNetData );
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Decodes SChaosBattleData into m_Info of a fresh notification.
	/// </summary>
	public static CMessage DecodeSC_CHAOS_BATTLE_DATA_NTF( ref CNetData poNetData )
	{
		SC_CHAOS_BATTLE_DATA_NTF msg = new SC_CHAOS_BATTLE_DATA_NTF ();
		msg.m_Info = (HeaderProto.SChaosBattleData)HeaderProto.DecodeSChaosBattleData( ref poNetData );
		return msg;
	}
	#endregion
	#region  逐鹿场开始战斗

	/// <summary>
	/// Encodes one robot as three consecutive blocks. Base properties and skills go through this
	/// class's own SC_SELF_BASE_PRO and SC_USER_SKILLS_NTF encoders, and equipment goes through
	/// HeaderProto's ROLE_SXITEMS encoder. The three block lengths together make up one robot entry
	/// inside the start and robot notifications.
	/// </summary>
	public static int EncodeSChaosRobotData( CMessage msg,ref CNetData poNetData )
	{
		SChaosRobotData data = (SChaosRobotData)msg;

		EncodeSC_SELF_BASE_PRO( data.m_BasePro, ref poNetData );
		EncodeSC_USER_SKILLS_NTF( data.m_Skill, ref poNetData );
		HeaderProto.EncodeROLE_SXITEMS( data.m_Equip, ref poNetData );
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads the three blocks back in encoder order: base properties, skills, then equipment. Each
	/// block is cast to its concrete type.
	/// </summary>
	public static CMessage DecodeSChaosRobotData( ref CNetData poNetData )
	{
		SChaosRobotData msg = new SChaosRobotData ();

		msg.m_BasePro = (SC_SELF_BASE_PRO)DecodeSC_SELF_BASE_PRO( ref poNetData );
		msg.m_Skill = (SC_USER_SKILLS_NTF)DecodeSC_USER_SKILLS_NTF( ref poNetData );
		msg.m_Equip = (HeaderProto.ROLE_SXITEMS)HeaderProto.DecodeROLE_SXITEMS( ref poNetData );
		return msg;
	}
	
	/// <summary>
	/// Writes six header fields, then m_RobotCount robot entries built by EncodeSChaosRobotData.
	/// </summary>
	public static int EncodeSC_CHAOS_START_NTF( CMessage msg,ref CNetData poNetData )
	{
		SC_CHAOS_START_NTF data = (SC_CHAOS_START_NTF)msg;

		// The order m_Result, m_TeamID, m_SceneID, m_SceneTemplateID, m_StopTime, m_RobotCount
		// must match DecodeSC_CHAOS_START_NTF line for line.
		if( poNetData.Add(data.m_Result) == -1 ) return -1;
		if( poNetData.Add(data.m_TeamID) == -1 ) return -1;
		if( poNetData.Add(data.m_SceneID) == -1 ) return -1;
        if (poNetData.Add(data.m_SceneTemplateID) == -1) return -1;
		if( poNetData.Add(data.m_StopTime) == -1 ) return -1;
		if( poNetData.Add(data.m_RobotCount) == -1 ) return -1;
		// Robot count must be 0..50. As with the other counted lists, the count is already written
		// when this rejects it.
		if( data.m_RobotCount > 50 || data.m_RobotCount < 0 )
		{
			return -1;
		}
		// Writes exactly m_RobotCount robots. With m_RobotCount = 2, m_RobotInfo[0] and [1] are
		// encoded back to back with no separator, so the decoder depends on each robot's blocks
		// having a self-describing length.
		for (int i = 0; i < 50; ++i)
		{
			if( i >= data.m_RobotCount )break;
			EncodeSChaosRobotData ( data.m_RobotInfo[i], ref poNetData );
		}
		
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads the six header fields, validates the robot count, then decodes that many robots.
	/// </summary>
	public static CMessage DecodeSC_CHAOS_START_NTF( ref CNetData poNetData )
	{
		SC_CHAOS_START_NTF msg = new SC_CHAOS_START_NTF ();

		if( poNetData.Del(ref msg.m_Result) == -1 ) return null;
		if( poNetData.Del(ref msg.m_TeamID) == -1 ) return null;
		if( poNetData.Del(ref msg.m_SceneID) == -1 ) return null;
        if (poNetData.Del(ref msg.m_SceneTemplateID) == -1) return null;
		if( poNetData.Del(ref msg.m_StopTime) == -1 ) return null;
		if( poNetData.Del(ref msg.m_RobotCount) == -1 ) return null;
		// A robot count outside 0..50 discards the message as null, even though the header fields
		// have already been read.
		if( msg.m_RobotCount > 50 || msg.m_RobotCount < 0 )
		{
			return null;
		}
		for (int i = 0; i < 50; ++i)
		{
			if( i >= msg.m_RobotCount )break;
			// Each decoded robot is stored in m_RobotInfo[i], which must already hold at least
			// m_RobotCount slots.
			msg.m_RobotInfo[i] = (SChaosRobotData)DecodeSChaosRobotData ( ref poNetData );
		}
		return msg;
	}
	#endregion
	#region 逐鹿场击杀
	/// <summary>
	/// Writes the kill event as five primitive fields in the order m_RoleID1, m_RoleID2, m_Combol,
	/// m_ReliveMin, m_ReliveMax.
	/// </summary>
	public static int EncodeSC_CHAOS_KILL_NTF( CMessage msg,ref CNetData poNetData )
	{
		SC_CHAOS_KILL_NTF data = (SC_CHAOS_KILL_NTF)msg;

		if( poNetData.Add(data.m_RoleID1) == -1 ) return -1;
		if( poNetData.Add(data.m_RoleID2) == -1 ) return -1;
		if( poNetData.Add(data.m_Combol) == -1 ) return -1;
		if( poNetData.Add(data.m_ReliveMin) == -1 ) return -1;
		if( poNetData.Add(data.m_ReliveMax) == -1 ) return -1;
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads the five kill fields in encoder order; any failed read returns null.
	/// </summary>
	public static CMessage DecodeSC_CHAOS_KILL_NTF( ref CNetData poNetData )
	{
		SC_CHAOS_KILL_NTF msg = new SC_CHAOS_KILL_NTF ();

		if( poNetData.Del(ref msg.m_RoleID1) == -1 ) return null;
		if( poNetData.Del(ref msg.m_RoleID2) == -1 ) return null;
		if( poNetData.Del(ref msg.m_Combol) == -1 ) return null;
		if( poNetData.Del(ref msg.m_ReliveMin) == -1 ) return null;
		if( poNetData.Del(ref msg.m_ReliveMax) == -1 ) return null;
		return msg;
	}
	#endregion
	
	#region 新人进入逐鹿场通知
	/// <summary>
	/// Has the same layout as the tail of SC_CHAOS_START_NTF: a robot count capped at 50, then the
	/// robots, with no header fields before them.
	/// </summary>
	public static int EncodeSC_CHAOS_ROBOT_NTF( CMessage msg,ref CNetData poNetData )
	{
		SC_CHAOS_ROBOT_NTF data = (SC_CHAOS_ROBOT_NTF)msg;

		if( poNetData.Add(data.m_RobotCount) == -1 ) return -1;
		// The count is written before this check, so a rejected count leaves it in the buffer when
		// -1 returns.
		if( data.m_RobotCount > 50 || data.m_RobotCount < 0 )
		{
			return -1;
		}
		// Encodes exactly m_RobotCount robots with the same per-robot routine as the start
		// notification.
		for (int i = 0; i < 50; ++i)
		{
			if( i >= data.m_RobotCount )break;
			EncodeSChaosRobotData ( data.m_RobotInfo[i], ref poNetData );
		}
		
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads the count, rejects anything outside 0..50, then decodes that many robots into
	/// m_RobotInfo.
	/// </summary>
	public static CMessage DecodeSC_CHAOS_ROBOT_NTF( ref CNetData poNetData )
	{
		SC_CHAOS_ROBOT_NTF msg = new SC_CHAOS_ROBOT_NTF ();

		if( poNetData.Del(ref msg.m_RobotCount) == -1 ) return null;
		if( msg.m_RobotCount > 50 || msg.m_RobotCount < 0 )
		{
			return null;
		}
		for (int i = 0; i < 50; ++i)
		{
			if( i >= msg.m_RobotCount )break;
			msg.m_RobotInfo[i] = (SChaosRobotData)DecodeSChaosRobotData ( ref poNetData );
		}
		return msg;
	}
	#endregion
	#region 逐鹿场更新buff
	/// <summary>
	/// Writes a count of at most 4, then that many buff IDs as primitives. The first failed Add
	/// ends the method with -1.
	/// </summary>
	public static int EncodeSC_CHAOS_FRESH_BUFF_NTF( CMessage msg,ref CNetData poNetData )
	{
		SC_CHAOS_FRESH_BUFF_NTF data = (SC_CHAOS_FRESH_BUFF_NTF)msg;

		if( poNetData.Add(data.m_Count) == -1 ) return -1;
		// The cap here is 4, not 50; for example, m_Count = 5 is rejected after the count has been
		// written.
		if( data.m_Count > 4 || data.m_Count < 0 )
		{
			return -1;
		}
		// With m_Count = 2, only m_BuffID[0] and m_BuffID[1] are appended.
		for (int i = 0; i < 4; ++i)
		{
			if( i >= data.m_Count )break;
			if( poNetData.Add(data.m_BuffID[i]) == -1 ) return -1;
		}
		
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads the count, rejects values outside 0..4, then reads that many IDs.
	/// </summary>
	public static CMessage DecodeSC_CHAOS_FRESH_BUFF_NTF( ref CNetData poNetData )
	{
		SC_CHAOS_FRESH_BUFF_NTF msg = new SC_CHAOS_FRESH_BUFF_NTF ();

		if( poNetData.Del(ref msg.m_Count) == -1 ) return null;
		if( msg.m_Count > 4 || msg.m_Count < 0 )
		{
			return null;
		}
		for (int i = 0; i < 4; ++i)
		{
			if( i >= msg.m_Count )break;
			// Del writes straight into the array slot through ref, so m_BuffID must already have
			// at least m_Count elements. A failed read makes the whole message null.
			if( poNetData.Del(ref msg.m_BuffID[i]) == -1 ) return null;
		}
		return msg;
	}
	#endregion
	#region 逐鹿场吃buff
	/// <summary>
	/// Writes m_RoleDBID, then m_BuffPlace; the decoder reads them in that order.
	/// </summary>
	public static int EncodeCS_CHAOS_EAT_BUFF_REQ( CMessage msg,ref CNetData poNetData )
	{
		CS_CHAOS_EAT_BUFF_REQ data = (CS_CHAOS_EAT_BUFF_REQ)msg;

		if( poNetData.Add(data.m_RoleDBID) == -1 ) return -1;
		if( poNetData.Add(data.m_BuffPlace) == -1 ) return -1;
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads the role and buff place back, returning null at the first failed read.
	/// </summary>
	public static CMessage DecodeCS_CHAOS_EAT_BUFF_REQ( ref CNetData poNetData )
	{
		CS_CHAOS_EAT_BUFF_REQ msg = new CS_CHAOS_EAT_BUFF_REQ ();

		if( poNetData.Del(ref msg.m_RoleDBID) == -1 ) return null;
		if( poNetData.Del(ref msg.m_BuffPlace) == -1 ) return null;
		return msg;
	}
	
	/// <summary>
	/// Writes m_RoleDBID, then m_BuffID, for the eat-buff acknowledgement.
	/// </summary>
	public static int EncodeSC_CHAOS_EAT_BUFF_ACK( CMessage msg,ref CNetData poNetData )
	{
		SC_CHAOS_EAT_BUFF_ACK data = (SC_CHAOS_EAT_BUFF_ACK)msg;

		if( poNetData.Add(data.m_RoleDBID) == -1 ) return -1;
		if( poNetData.Add(data.m_BuffID) == -1 ) return -1;
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads m_RoleDBID, then m_BuffID, in encoder order.
	/// </summary>
	public static CMessage DecodeSC_CHAOS_EAT_BUFF_ACK( ref CNetData poNetData )
	{
		SC_CHAOS_EAT_BUFF_ACK msg = new SC_CHAOS_EAT_BUFF_ACK ();

		if( poNetData.Del(ref msg.m_RoleDBID) == -1 ) return null;
		if( poNetData.Del(ref msg.m_BuffID) == -1 ) return null;
		return msg;
	}
	#endregion
	#region 逐鹿场等待匹配的玩家数量
	/// <summary>
	/// Writes m_TotalNum, then m_RoleCount, for the waiting-player notification.
	/// </summary>
	public static int EncodeSC_CHAOS_APPLY_TEAM_INFO_NTF( CMessage msg,ref CNetData poNetData )
	{
		SC_CHAOS_APPLY_TEAM_INFO_NTF data = (SC_CHAOS_APPLY_TEAM_INFO_NTF)msg;

		if( poNetData.Add(data.m_TotalNum) == -1 ) return -1;
		if( poNetData.Add(data.m_RoleCount) == -1 ) return -1;
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads the two counts in the same order, with null on a failed read.
	/// </summary>
	public static CMessage DecodeSC_CHAOS_APPLY_TEAM_INFO_NTF( ref CNetData poNetData )
	{
		SC_CHAOS_APPLY_TEAM_INFO_NTF msg = new SC_CHAOS_APPLY_TEAM_INFO_NTF ();

		if( poNetData.Del(ref msg.m_TotalNum) == -1 ) return null;
		if( poNetData.Del(ref msg.m_RoleCount) == -1 ) return null;
		return msg;
	}
	#endregion
	#region  逐鹿场相关时间
	/// <summary>
	/// Writes m_Type, then m_Time; m_Type tells the receiver which time m_Time refers to.
	/// </summary>
	public static int EncodeSC_CHAOS_TIME_INFO_NTF( CMessage msg,ref CNetData poNetData )
	{
		SC_CHAOS_TIME_INFO_NTF data = (SC_CHAOS_TIME_INFO_NTF)msg;

		if( poNetData.Add(data.m_Type) == -1 ) return -1;
		if( poNetData.Add(data.m_Time) == -1 ) return -1;
		return poNetData.GetDataLen();
	}
	
	/// <summary>
	/// Reads m_Type, then m_Time, returning null if either read fails.
	/// </summary>
	public static CMessage DecodeSC_CHAOS_TIME_INFO_NTF( ref CNetData poNetData )
	{
		SC_CHAOS_TIME_INFO_NTF msg = new SC_CHAOS_TIME_INFO_NTF ();

		if( poNetData.Del(ref msg.m_Type) == -1 ) return null;
		if( poNetData.Del(ref msg.m_Time) == -1 ) return null;
		return msg;
	}
	#endregion
	#region 逐鹿场buff结构
	/// <summary>
	/// Writes m_ID, m_Type and m_BuffID as primitives, then the position through HeaderProto's
	/// SPosInfo encoder. A -1 from any of the first three writes ends the method before the
	/// position is written.
	/// </summary>
	public static int EncodeSFreshBuff( CMessage msg,ref CNetData poNetData )
	{
		SFreshBuff data = (SFreshBuff)msg;

		if( poNetData.Add(data.m_ID) == -1 ) return -1;
		if( poNetData.Add(data.m_Type) == -1 ) return -1;
		if( poNetData.Add(data.m_BuffID) == -1 ) return -1;
		HeaderProto.EncodeSPosInfo( data.m_Position, ref poNetData );
		return poNetData.GetDataLen();
	}

	#endregion
}
