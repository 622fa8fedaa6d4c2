/*
 * Sends data over a socket that Start must store before any send; Send pushes one buffer under
 * m_Lock, while ThreadMain streams the inherited buffer in pieces.
 */
using System;
using System.Net.Sockets;

public class NetSendThread : NetThread
{
	public NetSendThread() : base( (int)SGDP.BUFFER_MAX_SIZE ) { }

	public void Start(ref Socket rSocket)
	{
		m_Socket = rSocket;
	}

	public bool Send(ref CNetData sendData)
	{
		int iRet = 0;
		lock( m_Lock )
		{
			try
			{
				// Sends the buffer's first m_iPos bytes; an exception is logged and reported as
				// false.
				iRet = m_Socket.Send( sendData.m_Buffer, sendData.m_iPos, SocketFlags.None);
			}
			catch(Exception exception)
			{
				SGDP.DebugPrint( exception.Message );
				return false;
			}
		}
		return true;
	}

	protected void ThreadMain()
	{
		int iSend = 0;
		int iCurLen = 0;
		
		while( true )
		{
			try
			{
				iSend = m_Socket.Send( m_Buffer , iCurLen , m_Current - iCurLen , SocketFlags.None );
			}
			catch(Exception exception)
			{
				SGDP.DebugPrint( exception.Message );
				break;
			}
				
			iCurLen += iSend;
		}
	}
}
