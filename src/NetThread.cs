/*
 * Shared state of the network threads: the socket, a fixed-size receive buffer and its fill count.
 */
using System.Net.Sockets;

public class NetThread
{
	protected Socket m_Socket;
	protected byte[] m_Buffer;
	protected int m_Current;
	protected object m_Lock = new object();

	public NetThread(int iBufferSize)
	{
		m_Buffer = new byte[iBufferSize];
	}
}
