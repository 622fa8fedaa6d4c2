using System;
using System.Buffers.Binary;
using System.Collections.Generic;

public class SGDP
{
	public const int BUFFER_MAX_SIZE = 65535;
	public const int HEAD_SIZE = 4;

	private static SGDP ms_Instance = new SGDP();

	private Dictionary<int, EncoderFunc> m_Encoders = new Dictionary<int, EncoderFunc>();
	private Dictionary<int, DecoderFunc> m_Decoders = new Dictionary<int, DecoderFunc>();
	private Dictionary<int, MessageCallback> m_CallBacks = new Dictionary<int, MessageCallback>();
	private Queue<CMessage> m_RecvQueue = new Queue<CMessage>();

	public static SGDP GetInstance()
	{
		return ms_Instance;
	}

	public static void DebugPrint(string str)
	{
		Console.WriteLine("[SGDP] " + str);
	}

	public void AddEncode_Decode(int iMsgID, EncoderFunc encoder, DecoderFunc decoder)
	{
		m_Encoders[iMsgID] = encoder;
		m_Decoders[iMsgID] = decoder;
	}

	public void SetCallBack(int iMsgID, MessageCallback callback)
	{
		lock (m_CallBacks)
		{
			m_CallBacks[iMsgID] = callback;
		}
	}

	public int Encode(CMessage msg, ref CNetData poNetData)
	{
		EncoderFunc encoder;
		if (!m_Encoders.TryGetValue(msg.id, out encoder))
		{
			DebugPrint("no encoder for message " + msg.id);
			return -1;
		}
		int iStart = poNetData.m_iPos;
		if (poNetData.Add((ushort)0) == -1 || poNetData.Add(msg.id) == -1 || encoder(msg, ref poNetData) == -1)
		{
			return -1;
		}
		int iLen = poNetData.m_iPos - iStart;
		BinaryPrimitives.WriteUInt16LittleEndian(poNetData.m_Buffer.AsSpan(iStart), (ushort)iLen);
		return iLen;
	}

	public static int GetPacketLen(byte[] buffer, int iOffset, int iLen)
	{
		if (iLen < HEAD_SIZE)
		{
			return 0;
		}
		int iPacketLen = BinaryPrimitives.ReadUInt16LittleEndian(buffer.AsSpan(iOffset));
		if (iPacketLen < HEAD_SIZE)
		{
			return -1;
		}
		return iPacketLen <= iLen ? iPacketLen : 0;
	}

	public CMessage Decode(byte[] buffer, int iOffset, int iLen)
	{
		CNetData poNetData = new CNetData(buffer, iOffset, iOffset + iLen);
		ushort iPacketLen = 0;
		ushort iMsgID = 0;
		if (poNetData.Del(ref iPacketLen) == -1 || poNetData.Del(ref iMsgID) == -1 || iPacketLen != iLen)
		{
			return null;
		}
		DecoderFunc decoder;
		if (!m_Decoders.TryGetValue(iMsgID, out decoder))
		{
			DebugPrint("no decoder for message " + iMsgID);
			return null;
		}
		CMessage msg = decoder(ref poNetData);
		if (msg != null)
		{
			msg.id = iMsgID;
		}
		return msg;
	}

	public void Push(CMessage msg)
	{
		lock (m_RecvQueue)
		{
			m_RecvQueue.Enqueue(msg);
		}
	}

	public void Process()
	{
		while (true)
		{
			CMessage msg;
			lock (m_RecvQueue)
			{
				if (m_RecvQueue.Count == 0)
				{
					return;
				}
				msg = m_RecvQueue.Dequeue();
			}
			MessageCallback callback;
			lock (m_CallBacks)
			{
				m_CallBacks.TryGetValue(msg.id, out callback);
			}
			if (callback != null)
			{
				callback(msg.id, ref msg);
			}
		}
	}
}
