/*
 * Checks the client packet codec and the network threads. Messages built from CliProto are encoded
 * through the SGDP singleton, checked against its framing, then decoded and compared field by
 * field. RoundTrip is the shared path for the codec tests. The last two tests use real TCP sockets
 * on loopback, made by Loopback. The engine collection keeps these tests from running alongside
 * others that share the same static state.
 */
using System;
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

[Collection("engine")]
public class ProtocolTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so AddEncode_Decode has run before any test
	/// encodes or decodes, whichever test runs first.
	/// </summary>
	public ProtocolTests()
	{
		CliProto.AddEncode_Decode();
	}

	/// <summary>
	/// Encodes msg, checks the frame and decodes it again. The length that Encode returns must
	/// equal the one GetPacketLen reads back from the written bytes. The message id must sit as a
	/// little-endian ushort at byte offset 2. Decoding then reads exactly iLen bytes from offset 0.
	/// </summary>
	static CMessage RoundTrip(CMessage msg)
	{
		CNetData data = new CNetData();
		int iLen = SGDP.GetInstance().Encode(msg, ref data);
		Assert.Equal(iLen, SGDP.GetPacketLen(data.m_Buffer, 0, data.m_iPos));
		Assert.Equal(msg.id, BinaryPrimitives.ReadUInt16LittleEndian(data.m_Buffer.AsSpan(2)));
		return SGDP.GetInstance().Decode(data.m_Buffer, 0, iLen);
	}

	/// <summary>
	/// Port 0 lets the system pick a free port, which is read back from LocalEndpoint for the
	/// connect. The listener stops after accepting the single connection, and the accepted socket
	/// is handed back through server.
	/// </summary>
	static Socket Loopback(out Socket server)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Socket client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
		server = listener.AcceptSocket();
		listener.Stop();
		return client;
	}

	/// <summary>
	/// Cuts trailing NUL bytes, so a decoded byte field compares equal to the plain string that was
	/// encoded into it.
	/// </summary>
	static string Text(byte[] bytes)
	{
		return Encoding.UTF8.GetString(bytes).TrimEnd('\0');
	}

	[Fact]
	public void ScalarsRoundTrip()
	{
		CliProto.CS_LEVEL_REQ req = new CliProto.CS_LEVEL_REQ();
		req.m_LevelBattleType = 3;
		req.m_LevelID = 10203;
		req.m_AbyssDBID = 0x0102030405060708UL;
		req.m_QuickEnd = 1;
		CliProto.CS_LEVEL_REQ back = (CliProto.CS_LEVEL_REQ)RoundTrip(req);
		Assert.Equal((byte)3, back.m_LevelBattleType);
		Assert.Equal(10203u, back.m_LevelID);
		Assert.Equal(0x0102030405060708UL, back.m_AbyssDBID);
		Assert.Equal((byte)1, back.m_QuickEnd);
		CliProto.SC_SELF_LOADSCENE load = new CliProto.SC_SELF_LOADSCENE();
		load.m_SceneId = 70001;
		load.m_SceneType = 2;
		Assert.Equal(2u, ((CliProto.SC_SELF_LOADSCENE)RoundTrip(load)).m_SceneType);
	}

	[Fact]
	public void StringsAndCountedBytesRoundTrip()
	{
		CliProto.LGPKG_LOGIN_REQ req = new CliProto.LGPKG_LOGIN_REQ();
		req.m_Type = Encoding.UTF8.GetBytes("toy");
		req.m_Token = Encoding.UTF8.GetBytes("npsn;token");
		// The token is read back by m_TokenLen rather than by trimming, so its stated length has
		// to survive the trip as well.
		req.m_TokenLen = (uint)req.m_Token.Length;
		req.m_MarketID = 5;
		req.m_CountryCode = Encoding.UTF8.GetBytes("KR");
		CliProto.LGPKG_LOGIN_REQ back = (CliProto.LGPKG_LOGIN_REQ)RoundTrip(req);
		Assert.Equal("toy", Text(back.m_Type));
		Assert.Equal("npsn;token", Encoding.UTF8.GetString(back.m_Token, 0, (int)back.m_TokenLen));
		Assert.Equal(5u, back.m_MarketID);
		Assert.Equal("KR", Text(back.m_CountryCode));
	}

	[Fact]
	public void FixedArrayRoundTrips()
	{
		CliProto.SC_ABYSS_OPEN_ACK ack = new CliProto.SC_ABYSS_OPEN_ACK();
		ack.m_Info.m_AbyssInfo.m_Atklist[0] = 7;
		// Setting both the first and the last index makes the whole array, not only its head,
		// survive the trip.
		ack.m_Info.m_AbyssInfo.m_Atklist[HeaderProto.MAX_ABYSS_OPEN_COUNT - 1] = 9;
		CliProto.SC_ABYSS_OPEN_ACK back = (CliProto.SC_ABYSS_OPEN_ACK)RoundTrip(ack);
		Assert.Equal(7UL, back.m_Info.m_AbyssInfo.m_Atklist[0]);
		Assert.Equal(9UL, back.m_Info.m_AbyssInfo.m_Atklist[HeaderProto.MAX_ABYSS_OPEN_COUNT - 1]);
	}

	[Fact]
	public void NestedStructRoundTrips()
	{
		CliProto.CS_GUILD_CREATE_REQ req = new CliProto.CS_GUILD_CREATE_REQ();
		req.m_Req.m_GuildName = Encoding.UTF8.GetBytes("Knights");
		req.m_Req.m_GuildAim = Encoding.UTF8.GetBytes("win");
		req.m_Req.m_CostType = 2;
		CliProto.CS_GUILD_CREATE_REQ back = (CliProto.CS_GUILD_CREATE_REQ)RoundTrip(req);
		Assert.Equal("Knights", Text(back.m_Req.m_GuildName));
		Assert.Equal("win", Text(back.m_Req.m_GuildAim));
		Assert.Equal((byte)2, back.m_Req.m_CostType);
	}

	[Fact]
	public void CountedListRoundTrips()
	{
		CliProto.GC_ROLELIST list = new CliProto.GC_ROLELIST();
		// Only m_Count entries are filled, and the decoded list must hold exactly those, so slot 2
		// comes back null.
		list.m_Count = 2;
		for (int i = 0; i < 2; i++)
		{
			list.m_RoleInfoList[i] = new HeaderProto.SRoleInfoWithEquip();
			list.m_RoleInfoList[i].m_RoleInfo.m_DBRoleId = 100UL + (ulong)i;
			list.m_RoleInfoList[i].m_RoleInfo.m_RoleName = Encoding.UTF8.GetBytes("role" + i);
		}
		CliProto.GC_ROLELIST back = (CliProto.GC_ROLELIST)RoundTrip(list);
		Assert.Equal((byte)2, back.m_Count);
		Assert.Equal(101UL, back.m_RoleInfoList[1].m_RoleInfo.m_DBRoleId);
		Assert.Equal("role1", Text(back.m_RoleInfoList[1].m_RoleInfo.m_RoleName));
		Assert.Null(back.m_RoleInfoList[2]);
	}

	[Fact]
	public void ShortReadDecodesToNull()
	{
		CliProto.LGPKG_LOGIN_REQ req = new CliProto.LGPKG_LOGIN_REQ();
		req.m_CountryCode = Encoding.UTF8.GetBytes("KR");
		CNetData data = new CNetData();
		int iLen = CliProto.EncodeLGPKG_LOGIN_REQ(req, ref data);
		// Uses the same bytes but one short, and decoding must give null rather than a partial
		// message.
		CNetData cut = new CNetData(data.m_Buffer, 0, iLen - 1);
		Assert.Null(CliProto.DecodeLGPKG_LOGIN_REQ(ref cut));
	}

	[Fact]
	public void CountAboveMaximumDecodesToNull()
	{
		CNetData data = new CNetData();
		// Only a count of 51 is written, and the decoder must refuse it and return null.
		data.Add((ushort)51);
		CNetData read = new CNetData(data.m_Buffer, 0, data.m_iPos);
		Assert.Null(CliProto.DecodeSC_OTHER_APPEAR(ref read));
	}

	[Fact]
	public void SendThreadDeliversFramedPacketOverLoopback()
	{
		Socket server;
		Socket client = Loopback(out server);
		NetSendThread sender = new NetSendThread();
		sender.Start(ref client);
		CliProto.CS_LEVEL_REQ req = new CliProto.CS_LEVEL_REQ();
		req.m_LevelID = 42;
		CNetData data = new CNetData();
		int iLen = SGDP.GetInstance().Encode(req, ref data);
		Assert.True(sender.Send(ref data));
		byte[] buffer = new byte[iLen];
		int iGot = 0;
		// TCP may deliver the packet in pieces, so Receive repeats until all iLen bytes are in.
		while (iGot < iLen)
		{
			iGot += server.Receive(buffer, iGot, iLen - iGot, SocketFlags.None);
		}
		CliProto.CS_LEVEL_REQ back = (CliProto.CS_LEVEL_REQ)SGDP.GetInstance().Decode(buffer, 0, iLen);
		Assert.Equal(42u, back.m_LevelID);
		client.Close();
		server.Close();
	}

	[Fact]
	public void ReceivedPacketReachesRegisteredCallback()
	{
		Socket server;
		Socket client = Loopback(out server);
		new NetRecvThread().Start(ref client);
		CliProto.SC_GUILD_CREATE_ACK ack = new CliProto.SC_GUILD_CREATE_ACK();
		ack.m_Ack.m_Result = 6;
		CNetData data = new CNetData();
		SGDP.GetInstance().Encode(ack, ref data);
		server.Send(data.m_Buffer, data.m_iPos, SocketFlags.None);
		int iResult = -1;
		// The callback is registered after the send. The loop below calls Process up to 100 times,
		// 20 ms apart (about 2 s), until the callback replaces the -1 sentinel with the decoded
		// m_Result of 6.
		SDNetGlobal.setCallBackFunc(ack.id, (int iMsgID, ref CMessage msg) => iResult = ((CliProto.SC_GUILD_CREATE_ACK)msg).m_Ack.m_Result);
		for (int i = 0; i < 100 && iResult == -1; i++)
		{
			System.Threading.Thread.Sleep(20);
			SGDP.GetInstance().Process();
		}
		Assert.Equal(6, iResult);
		client.Close();
		server.Close();
	}
}
