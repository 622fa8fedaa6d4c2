/*
 * Background loop that reads the socket into a buffer, cuts complete packets off its front and
 * queues the decoded ones on SGDP; it ends on a socket error, a closed connection or a bad length.
 */
using System;
using System.Net.Sockets;
using System.Threading;

public class NetRecvThread : NetThread
{
	public NetRecvThread() : base(SGDP.BUFFER_MAX_SIZE) { }

	public void Start(ref Socket rSocket)
	{
		m_Socket = rSocket;
		Thread thread = new Thread(ThreadMain);
		thread.IsBackground = true;
		thread.Start();
	}

	protected void ThreadMain()
	{
		while (true)
		{
			int iRecv;
			try
			{
				iRecv = m_Socket.Receive(m_Buffer, m_Current, m_Buffer.Length - m_Current, SocketFlags.None);
			}
			catch (Exception exception)
			{
				SGDP.DebugPrint(exception.Message);
				break;
			}
			if (iRecv <= 0)
			{
				break;
			}
			m_Current += iRecv;
			int iUsed = 0;
			int iPacketLen;
			while ((iPacketLen = SGDP.GetPacketLen(m_Buffer, iUsed, m_Current - iUsed)) > 0)
			{
				CMessage msg = SGDP.GetInstance().Decode(m_Buffer, iUsed, iPacketLen);
				if (msg != null)
				{
					SGDP.GetInstance().Push(msg);
				}
				iUsed += iPacketLen;
			}
			if (iPacketLen == -1)
			{
				SGDP.DebugPrint("bad packet length");
				break;
			}
			// Unfinished bytes move to the front: with 10 bytes held and one 6-byte packet used, 4
			// remain and m_Current becomes 4.
			Array.Copy(m_Buffer, iUsed, m_Buffer, 0, m_Current - iUsed);
			m_Current -= iUsed;
		}
	}
}
