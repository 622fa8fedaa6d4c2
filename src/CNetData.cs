using System;
using System.Buffers.Binary;
using System.Text;

public class CNetData
{
	public byte[] m_Buffer;
	public int m_iPos;
	public int m_iSize;

	public CNetData()
		: this(new byte[SGDP.BUFFER_MAX_SIZE], 0, SGDP.BUFFER_MAX_SIZE)
	{
	}

	public CNetData(byte[] buffer, int iPos, int iSize)
	{
		m_Buffer = buffer;
		m_iPos = iPos;
		m_iSize = iSize;
	}

	public int GetDataLen()
	{
		return m_iPos;
	}

	private int Take(int iLen)
	{
		if (iLen < 0 || m_iPos + iLen > m_iSize)
		{
			return -1;
		}
		int iPos = m_iPos;
		m_iPos += iLen;
		return iPos;
	}

	public int Add(byte v)
	{
		int i = Take(1);
		if (i == -1)
		{
			return -1;
		}
		m_Buffer[i] = v;
		return m_iPos;
	}

	public int Add(sbyte v)
	{
		return Add((byte)v);
	}

	public int Add(short v)
	{
		int i = Take(2);
		if (i == -1)
		{
			return -1;
		}
		BinaryPrimitives.WriteInt16LittleEndian(m_Buffer.AsSpan(i), v);
		return m_iPos;
	}

	public int Add(ushort v)
	{
		return Add((short)v);
	}

	public int Add(int v)
	{
		int i = Take(4);
		if (i == -1)
		{
			return -1;
		}
		BinaryPrimitives.WriteInt32LittleEndian(m_Buffer.AsSpan(i), v);
		return m_iPos;
	}

	public int Add(uint v)
	{
		return Add((int)v);
	}

	public int Add(long v)
	{
		int i = Take(8);
		if (i == -1)
		{
			return -1;
		}
		BinaryPrimitives.WriteInt64LittleEndian(m_Buffer.AsSpan(i), v);
		return m_iPos;
	}

	public int Add(ulong v)
	{
		return Add((long)v);
	}

	public int Add(float v)
	{
		return Add(BitConverter.SingleToInt32Bits(v));
	}

	public int Add(byte[] data, int iCount)
	{
		if (iCount > 0 && (data == null || data.Length < iCount))
		{
			return -1;
		}
		int i = Take(iCount);
		if (i == -1)
		{
			return -1;
		}
		if (iCount > 0)
		{
			Array.Copy(data, 0, m_Buffer, i, iCount);
		}
		return m_iPos;
	}

	public int Add(byte[] data, uint iCount)
	{
		return Add(data, (int)iCount);
	}

	public int AddString(byte[] str)
	{
		int iLen = 0;
		if (str != null)
		{
			iLen = Array.IndexOf(str, (byte)0);
			if (iLen < 0)
			{
				iLen = str.Length;
			}
		}
		if (Add((ushort)iLen) == -1)
		{
			return -1;
		}
		return Add(str, iLen);
	}

	public int AddString(string str)
	{
		return AddString(str == null ? null : Encoding.UTF8.GetBytes(str));
	}

	public int Del(ref byte v)
	{
		int i = Take(1);
		if (i == -1)
		{
			return -1;
		}
		v = m_Buffer[i];
		return m_iPos;
	}

	public int Del(ref sbyte v)
	{
		byte b = 0;
		int iRet = Del(ref b);
		v = (sbyte)b;
		return iRet;
	}

	public int Del(ref short v)
	{
		int i = Take(2);
		if (i == -1)
		{
			return -1;
		}
		v = BinaryPrimitives.ReadInt16LittleEndian(m_Buffer.AsSpan(i));
		return m_iPos;
	}

	public int Del(ref ushort v)
	{
		short s = 0;
		int iRet = Del(ref s);
		v = (ushort)s;
		return iRet;
	}

	public int Del(ref int v)
	{
		int i = Take(4);
		if (i == -1)
		{
			return -1;
		}
		v = BinaryPrimitives.ReadInt32LittleEndian(m_Buffer.AsSpan(i));
		return m_iPos;
	}

	public int Del(ref uint v)
	{
		int n = 0;
		int iRet = Del(ref n);
		v = (uint)n;
		return iRet;
	}

	public int Del(ref long v)
	{
		int i = Take(8);
		if (i == -1)
		{
			return -1;
		}
		v = BinaryPrimitives.ReadInt64LittleEndian(m_Buffer.AsSpan(i));
		return m_iPos;
	}

	public int Del(ref ulong v)
	{
		long n = 0;
		int iRet = Del(ref n);
		v = (ulong)n;
		return iRet;
	}

	public int Del(ref float v)
	{
		int n = 0;
		int iRet = Del(ref n);
		v = BitConverter.Int32BitsToSingle(n);
		return iRet;
	}

	public int Del(ref byte[] data, int iCount)
	{
		int i = Take(iCount);
		if (i == -1)
		{
			return -1;
		}
		if (data == null || data.Length < iCount)
		{
			data = new byte[iCount];
		}
		Array.Copy(m_Buffer, i, data, 0, iCount);
		return m_iPos;
	}

	public int Del(ref byte[] data, uint iCount)
	{
		return Del(ref data, (int)iCount);
	}

	public int DelString(ref byte[] str)
	{
		ushort iLen = 0;
		if (Del(ref iLen) == -1)
		{
			return -1;
		}
		if (str == null)
		{
			str = new byte[iLen];
		}
		else if (iLen > str.Length)
		{
			return -1;
		}
		if (Del(ref str, iLen) == -1)
		{
			return -1;
		}
		if (iLen < str.Length)
		{
			str[iLen] = 0;
		}
		return m_iPos;
	}

	public int DelString(ref string str)
	{
		byte[] data = null;
		if (DelString(ref data) == -1)
		{
			return -1;
		}
		str = Encoding.UTF8.GetString(data);
		return m_iPos;
	}
}
