public partial class CliProto
{
	/// <summary>
	/// Writes the LGPKG_LOGIN_OLD_REQ fields into poNetData in a fixed order, and
	/// DecodeLGPKG_LOGIN_OLD_REQ reads them back in that same order, so any reordering here must be
	/// mirrored there. The method stops at the first Add or AddString call that reports -1. On
	/// success it returns poNetData.GetDataLen(), the buffer's length after writing.
	/// </summary>
	public static int EncodeLGPKG_LOGIN_OLD_REQ(CMessage msg, ref CNetData poNetData)
	{
		// An explicit cast to the wrong message type throws InvalidCastException, so each message
		// must go to its own encoder.
		CliProto.LGPKG_LOGIN_OLD_REQ o = (CliProto.LGPKG_LOGIN_OLD_REQ)msg;
		{
			if (poNetData.AddString(o.m_Type) == -1)
			{
				return -1;
			}
			// The token length is written before the token bytes so that the decoder knows how
			// many bytes to read next.
			if (poNetData.Add(o.m_TokenLen) == -1)
			{
				return -1;
			}
			// The token length is capped at 255. The check runs after the length was added, so
			// when -1 is returned the earlier fields of this message are already in poNetData.
			if(o.m_TokenLen > 255)
			{
				return -1;
			}
			// Only the first m_TokenLen bytes of m_Token are written. For example, a length of 10
			// writes 10 bytes whatever the array's size.
			if (poNetData.Add(o.m_Token, o.m_TokenLen) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_ServerGroup) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_ResourceLevel) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Builds a new LGPKG_LOGIN_OLD_REQ by reading fields in the encoder's order. It returns null
	/// at the first read that reports -1, so callers must treat null as a failed decode.
	/// </summary>
	public static CMessage DecodeLGPKG_LOGIN_OLD_REQ(ref CNetData poNetData)
	{
		CliProto.LGPKG_LOGIN_OLD_REQ o = new CliProto.LGPKG_LOGIN_OLD_REQ();
		{
			if (poNetData.DelString(ref o.m_Type) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_TokenLen) == -1)
			{
				return null;
			}
			// A received length above 255 is rejected before the token is read, so a corrupt
			// length never asks Del for more than 255 bytes.
			if(o.m_TokenLen > 255)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_Token, o.m_TokenLen) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_ServerGroup) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_ResourceLevel) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// The first five fields use the same layout as LGPKG_LOGIN_OLD_REQ, and m_MarketID and
	/// m_CountryCode are then appended. Because the two layouts share that prefix, the receiver
	/// must already know which of the two messages it is decoding.
	/// </summary>
	public static int EncodeLGPKG_LOGIN_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.LGPKG_LOGIN_REQ o = (CliProto.LGPKG_LOGIN_REQ)msg;
		{
			if (poNetData.AddString(o.m_Type) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_TokenLen) == -1)
			{
				return -1;
			}
			if(o.m_TokenLen > 255)
			{
				return -1;
			}
			if (poNetData.Add(o.m_Token, o.m_TokenLen) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_ServerGroup) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_ResourceLevel) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_MarketID) == -1)
			{
				return -1;
			}
			if (poNetData.AddString(o.m_CountryCode) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Mirrors EncodeLGPKG_LOGIN_REQ field for field, including the 255 bound on the token length,
	/// and returns null on the first failed read.
	/// </summary>
	public static CMessage DecodeLGPKG_LOGIN_REQ(ref CNetData poNetData)
	{
		CliProto.LGPKG_LOGIN_REQ o = new CliProto.LGPKG_LOGIN_REQ();
		{
			if (poNetData.DelString(ref o.m_Type) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_TokenLen) == -1)
			{
				return null;
			}
			if(o.m_TokenLen > 255)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_Token, o.m_TokenLen) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_ServerGroup) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_ResourceLevel) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_MarketID) == -1)
			{
				return null;
			}
			if (poNetData.DelString(ref o.m_CountryCode) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// Writes a sub-request value, then a length-prefixed info block with the same 255 cap as the
	/// login token.
	/// </summary>
	public static int EncodeLGPKG_ACT_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.LGPKG_ACT_REQ o = (CliProto.LGPKG_ACT_REQ)msg;
		{
			if (poNetData.Add(o.m_SubReq) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_InfoLen) == -1)
			{
				return -1;
			}
			if(o.m_InfoLen > 255)
			{
				return -1;
			}
			if (poNetData.Add(o.m_Info, o.m_InfoLen) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Reads the sub-request value and the info block in the encoder's order. A length above 255
	/// yields null before any info bytes are read.
	/// </summary>
	public static CMessage DecodeLGPKG_ACT_REQ(ref CNetData poNetData)
	{
		CliProto.LGPKG_ACT_REQ o = new CliProto.LGPKG_ACT_REQ();
		{
			if (poNetData.Del(ref o.m_SubReq) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_InfoLen) == -1)
			{
				return null;
			}
			if(o.m_InfoLen > 255)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_Info, o.m_InfoLen) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// SCDNInfo has a single string field. It is written with AddString and read back with
	/// DelString.
	/// </summary>
	public static int EncodeSCDNInfo(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SCDNInfo o = (CliProto.SCDNInfo)msg;
		{
			if (poNetData.AddString(o.m_Path) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSCDNInfo(ref CNetData poNetData)
	{
		CliProto.SCDNInfo o = new CliProto.SCDNInfo();
		{
			if (poNetData.DelString(ref o.m_Path) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// Writes the path, then a count, then that many SCDNInfo entries back to back with no
	/// per-entry length. A reader therefore finds each entry only by decoding the one before it.
	/// </summary>
	public static int EncodeSBundleInfoList(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SBundleInfoList o = (CliProto.SBundleInfoList)msg;
		{
			if (poNetData.AddString(o.m_Path) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_CDNCount) == -1)
			{
				return -1;
			}
			// Valid counts run from 0 through 8. Negative values are rejected along with values
			// above 8.
			if(o.m_CDNCount > 8 || o.m_CDNCount < 0)
			{
				return -1;
			}
			// The loop bound is 8, but it breaks at m_CDNCount, so it visits the smaller of the
			// two. With a count of 3 it encodes m_CDN[0], m_CDN[1] and m_CDN[2], then stops.
			for(int i = 0; i < 8; i++)
			{
				if(i >= o.m_CDNCount)
				{
					break;
				}
				EncodeSCDNInfo(o.m_CDN[i], ref poNetData);
			}
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Reads the path and count, then decodes one SCDNInfo per counted entry from the same buffer
	/// position onward.
	/// </summary>
	public static CMessage DecodeSBundleInfoList(ref CNetData poNetData)
	{
		CliProto.SBundleInfoList o = new CliProto.SBundleInfoList();
		{
			if (poNetData.DelString(ref o.m_Path) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_CDNCount) == -1)
			{
				return null;
			}
			// A count outside 0..8 returns null before any entry is read, which keeps i below 8 as
			// the loop assumes.
			if(o.m_CDNCount > 8 || o.m_CDNCount < 0)
			{
				return null;
			}
			for(int i = 0; i < 8; i++)
			{
				if(i >= o.m_CDNCount)
				{
					break;
				}
				// Each decoded entry is stored at index i. Slots at or past the count keep
				// whatever the new SBundleInfoList gave them.
				o.m_CDN[i] = (CliProto.SCDNInfo)DecodeSCDNInfo(ref poNetData);
			}
		}
		return o;
	}
	/// <summary>
	/// Writes a login success reply in this order: three strings, a signature of exactly LG_SIG_LEN
	/// bytes with no length prefix, a length-prefixed info block capped at 255, and then the gate
	/// server info through HeaderProto's encoder.
	/// </summary>
	public static int EncodeLGDT_LOGIN_SUCCESS(CMessage msg, ref CNetData poNetData)
	{
		CliProto.LGDT_LOGIN_SUCCESS o = (CliProto.LGDT_LOGIN_SUCCESS)msg;
		{
			if (poNetData.AddString(o.m_Username) == -1)
			{
				return -1;
			}
			if (poNetData.AddString(o.m_DigitID) == -1)
			{
				return -1;
			}
			if (poNetData.AddString(o.m_SessionID) == -1)
			{
				return -1;
			}
			// The signature size is the constant LG_SIG_LEN on both the encode and decode side, so
			// no length is sent. Changing that constant changes the wire layout for both ends.
			if (poNetData.Add(o.m_Sig, LG_SIG_LEN) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_InfoLen) == -1)
			{
				return -1;
			}
			if(o.m_InfoLen > 255)
			{
				return -1;
			}
			if (poNetData.Add(o.m_Info, o.m_InfoLen) == -1)
			{
				return -1;
			}
			// The gate info is the last field and is written by HeaderProto.EncodeSServerInfo
			// straight into the same buffer.
			HeaderProto.EncodeSServerInfo(o.m_GateInfo, ref poNetData);
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Reads the fields in the encoder's order: strings, the fixed-size signature, then the capped
	/// info block, and finally the gate info.
	/// </summary>
	public static CMessage DecodeLGDT_LOGIN_SUCCESS(ref CNetData poNetData)
	{
		CliProto.LGDT_LOGIN_SUCCESS o = new CliProto.LGDT_LOGIN_SUCCESS();
		{
			if (poNetData.DelString(ref o.m_Username) == -1)
			{
				return null;
			}
			if (poNetData.DelString(ref o.m_DigitID) == -1)
			{
				return null;
			}
			if (poNetData.DelString(ref o.m_SessionID) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_Sig, LG_SIG_LEN) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_InfoLen) == -1)
			{
				return null;
			}
			if(o.m_InfoLen > 255)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_Info, o.m_InfoLen) == -1)
			{
				return null;
			}
			// The gate info is decoded by HeaderProto and cast to SServerInfo. It is read last to
			// match its position in the encoder.
			o.m_GateInfo = (HeaderProto.SServerInfo)HeaderProto.DecodeSServerInfo(ref poNetData);
		}
		return o;
	}
	/// <summary>
	/// Writes a login failure as two numeric codes followed by the maintenance text string.
	/// </summary>
	public static int EncodeLGDT_LOGIN_FAIL(CMessage msg, ref CNetData poNetData)
	{
		CliProto.LGDT_LOGIN_FAIL o = (CliProto.LGDT_LOGIN_FAIL)msg;
		{
			if (poNetData.Add(o.m_ErrCode) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_SubErrCode) == -1)
			{
				return -1;
			}
			if (poNetData.AddString(o.m_MaintainInfo) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Reads both codes and then the text, returning null if any read fails.
	/// </summary>
	public static CMessage DecodeLGDT_LOGIN_FAIL(ref CNetData poNetData)
	{
		CliProto.LGDT_LOGIN_FAIL o = new CliProto.LGDT_LOGIN_FAIL();
		{
			if (poNetData.Del(ref o.m_ErrCode) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_SubErrCode) == -1)
			{
				return null;
			}
			if (poNetData.DelString(ref o.m_MaintainInfo) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// Writes an intermediate login step: a sub-acknowledgement value and a length-prefixed info
	/// block capped at 255.
	/// </summary>
	public static int EncodeLGDT_LOGIN_INTERMEDIATE(CMessage msg, ref CNetData poNetData)
	{
		CliProto.LGDT_LOGIN_INTERMEDIATE o = (CliProto.LGDT_LOGIN_INTERMEDIATE)msg;
		{
			if (poNetData.Add(o.m_SubAck) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_InfoLen) == -1)
			{
				return -1;
			}
			if(o.m_InfoLen > 255)
			{
				return -1;
			}
			if (poNetData.Add(o.m_Info, o.m_InfoLen) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Mirrors the intermediate encoder and rejects an info length above 255 before reading the
	/// block.
	/// </summary>
	public static CMessage DecodeLGDT_LOGIN_INTERMEDIATE(ref CNetData poNetData)
	{
		CliProto.LGDT_LOGIN_INTERMEDIATE o = new CliProto.LGDT_LOGIN_INTERMEDIATE();
		{
			if (poNetData.Del(ref o.m_SubAck) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_InfoLen) == -1)
			{
				return null;
			}
			if(o.m_InfoLen > 255)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_Info, o.m_InfoLen) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// Encodes one arm of the LGDT_ACT_REPLY union, chosen by iSelect: 0 writes m_Succ, 1 writes
	/// m_Fail and 2 writes m_Inter. The selector itself is not written here; EncodeLGPKG_LOGIN_ACK
	/// writes it beforehand as m_AckType. Any other selector returns -1 without writing anything.
	/// </summary>
	public static int EncodeUnLGDT_ACT_REPLY(CMessage msg, int iSelect, ref CNetData poNetData)
	{
		CliProto.LGDT_ACT_REPLY o = (CliProto.LGDT_ACT_REPLY)msg;
		switch(iSelect)
		{
			case 0:
				// A -1 from the chosen arm's encoder is passed straight up. Otherwise the method
				// falls through to return the buffer length.
				if(EncodeLGDT_LOGIN_SUCCESS(o.m_Succ, ref poNetData) == -1)
				{
					return -1;
				}
				break;
			case 1:
				if(EncodeLGDT_LOGIN_FAIL(o.m_Fail, ref poNetData) == -1)
				{
					return -1;
				}
				break;
			case 2:
				if(EncodeLGDT_LOGIN_INTERMEDIATE(o.m_Inter, ref poNetData) == -1)
				{
					return -1;
				}
				break;
			default:
				{
					return -1;
				}
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Decodes the union arm picked by iSelect into the msg object passed in, instead of returning
	/// a new object, so msg must already be an LGDT_ACT_REPLY. A selector other than 0, 1 or 2
	/// reads nothing and leaves msg unchanged. If the arm's decoder returns null, that null is
	/// stored in the arm, since this method has no return value to report it.
	/// </summary>
	public static void DecodeUnLGDT_ACT_REPLY(CMessage msg, int iSelect, ref CNetData poNetData)
	{
		CliProto.LGDT_ACT_REPLY o = (CliProto.LGDT_ACT_REPLY)msg;
		switch(iSelect)
		{
			case 0:
				o.m_Succ = (CliProto.LGDT_LOGIN_SUCCESS)DecodeLGDT_LOGIN_SUCCESS(ref poNetData);
				break;
			case 1:
				o.m_Fail = (CliProto.LGDT_LOGIN_FAIL)DecodeLGDT_LOGIN_FAIL(ref poNetData);
				break;
			case 2:
				o.m_Inter = (CliProto.LGDT_LOGIN_INTERMEDIATE)DecodeLGDT_LOGIN_INTERMEDIATE(ref poNetData);
				break;
		}
	}
	/// <summary>
	/// Writes m_AckType and then passes that same value as the union selector for m_Reply, so the
	/// ack type both tags the payload and chooses it. For example, an m_AckType of 1 is followed by
	/// an LGDT_LOGIN_FAIL body.
	/// </summary>
	public static int EncodeLGPKG_LOGIN_ACK(CMessage msg, ref CNetData poNetData)
	{
		CliProto.LGPKG_LOGIN_ACK o = (CliProto.LGPKG_LOGIN_ACK)msg;
		{
			if (poNetData.Add(o.m_AckType) == -1)
			{
				return -1;
			}
			EncodeUnLGDT_ACT_REPLY(o.m_Reply, o.m_AckType, ref poNetData);
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// m_AckType has to be read first, because it decides which reply arm follows in the buffer.
	/// </summary>
	public static CMessage DecodeLGPKG_LOGIN_ACK(ref CNetData poNetData)
	{
		CliProto.LGPKG_LOGIN_ACK o = new CliProto.LGPKG_LOGIN_ACK();
		{
			if (poNetData.Del(ref o.m_AckType) == -1)
			{
				return null;
			}
			// The reply is filled in place inside o.m_Reply. Only the arm matching m_AckType is
			// set; the other two keep whatever the new LGPKG_LOGIN_ACK gave them.
			DecodeUnLGDT_ACT_REPLY(o.m_Reply, o.m_AckType, ref poNetData);
		}
		return o;
	}
	/// <summary>
	/// Carries a single numeric error code.
	/// </summary>
	public static int EncodeGC_ERROR(CMessage msg, ref CNetData poNetData)
	{
		CliProto.GC_ERROR o = (CliProto.GC_ERROR)msg;
		{
			if (poNetData.Add(o.m_ErrCode) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeGC_ERROR(ref CNetData poNetData)
	{
		CliProto.GC_ERROR o = new CliProto.GC_ERROR();
		{
			if (poNetData.Del(ref o.m_ErrCode) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// This m_ErrCode is a string, unlike the numeric one in GC_ERROR, so it goes through AddString
	/// and DelString.
	/// </summary>
	public static int EncodeGC_ERRORSTRING(CMessage msg, ref CNetData poNetData)
	{
		CliProto.GC_ERRORSTRING o = (CliProto.GC_ERRORSTRING)msg;
		{
			if (poNetData.AddString(o.m_ErrCode) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeGC_ERRORSTRING(ref CNetData poNetData)
	{
		CliProto.GC_ERRORSTRING o = new CliProto.GC_ERRORSTRING();
		{
			if (poNetData.DelString(ref o.m_ErrCode) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// Heartbeats carry no fields. The encoder writes nothing and returns the buffer's current
	/// length, and the decoder returns a new empty message without reading.
	/// </summary>
	public static int EncodeCG_HEART_BEAT(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CG_HEART_BEAT o = (CliProto.CG_HEART_BEAT)msg;
		{
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCG_HEART_BEAT(ref CNetData poNetData)
	{
		CliProto.CG_HEART_BEAT o = new CliProto.CG_HEART_BEAT();
		{
		}
		return o;
	}
	/// <summary>
	/// Same empty layout as CG_HEART_BEAT, used for the other direction.
	/// </summary>
	public static int EncodeGC_HEART_BEAT(CMessage msg, ref CNetData poNetData)
	{
		CliProto.GC_HEART_BEAT o = (CliProto.GC_HEART_BEAT)msg;
		{
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeGC_HEART_BEAT(ref CNetData poNetData)
	{
		CliProto.GC_HEART_BEAT o = new CliProto.GC_HEART_BEAT();
		{
		}
		return o;
	}
	/// <summary>
	/// A single string field, written with AddString and read with DelString.
	/// </summary>
	public static int EncodeGC_PUBLIC_STRING(CMessage msg, ref CNetData poNetData)
	{
		CliProto.GC_PUBLIC_STRING o = (CliProto.GC_PUBLIC_STRING)msg;
		{
			if (poNetData.AddString(o.m_Info) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeGC_PUBLIC_STRING(ref CNetData poNetData)
	{
		CliProto.GC_PUBLIC_STRING o = new CliProto.GC_PUBLIC_STRING();
		{
			if (poNetData.DelString(ref o.m_Info) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// Writes three strings followed by four version numbers. There are no length-prefixed arrays
	/// here, so no bound checks are needed.
	/// </summary>
	public static int EncodeCG_LOGIN(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CG_LOGIN o = (CliProto.CG_LOGIN)msg;
		{
			if (poNetData.AddString(o.m_PTID) == -1)
			{
				return -1;
			}
			if (poNetData.AddString(o.m_LoginData) == -1)
			{
				return -1;
			}
			if (poNetData.AddString(o.m_ProtoVersion) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_MainVersion) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_SubVersion) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_BuildVersion) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_ResourceVersion) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Reads the three strings and the four version numbers in the encoder's order, returning null
	/// on the first failure.
	/// </summary>
	public static CMessage DecodeCG_LOGIN(ref CNetData poNetData)
	{
		CliProto.CG_LOGIN o = new CliProto.CG_LOGIN();
		{
			if (poNetData.DelString(ref o.m_PTID) == -1)
			{
				return null;
			}
			if (poNetData.DelString(ref o.m_LoginData) == -1)
			{
				return null;
			}
			if (poNetData.DelString(ref o.m_ProtoVersion) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_MainVersion) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_SubVersion) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_BuildVersion) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_ResourceVersion) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// Writes an error code and message, the encryption type, a length-prefixed dynamic code block
	/// bounded by MAX_DYNCODE_LEN, two queue tokens and a seed string.
	/// </summary>
	public static int EncodeGC_LOGIN(CMessage msg, ref CNetData poNetData)
	{
		CliProto.GC_LOGIN o = (CliProto.GC_LOGIN)msg;
		{
			if (poNetData.Add(o.m_ErrCode) == -1)
			{
				return -1;
			}
			if (poNetData.AddString(o.m_ErrMsg) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_EncryptType) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_Len) == -1)
			{
				return -1;
			}
			// The bound here is the constant MAX_DYNCODE_LEN rather than 255, and only the upper
			// side is checked.
			if(o.m_Len > MAX_DYNCODE_LEN)
			{
				return -1;
			}
			if (poNetData.Add(o.m_DynCode, o.m_Len) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_QueueToken) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_LastEnterQueueToken) == -1)
			{
				return -1;
			}
			if (poNetData.AddString(o.m_Seed) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Mirrors EncodeGC_LOGIN. A received m_Len above MAX_DYNCODE_LEN returns null before the code
	/// bytes are read.
	/// </summary>
	public static CMessage DecodeGC_LOGIN(ref CNetData poNetData)
	{
		CliProto.GC_LOGIN o = new CliProto.GC_LOGIN();
		{
			if (poNetData.Del(ref o.m_ErrCode) == -1)
			{
				return null;
			}
			if (poNetData.DelString(ref o.m_ErrMsg) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_EncryptType) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_Len) == -1)
			{
				return null;
			}
			if(o.m_Len > MAX_DYNCODE_LEN)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_DynCode, o.m_Len) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_QueueToken) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_LastEnterQueueToken) == -1)
			{
				return null;
			}
			if (poNetData.DelString(ref o.m_Seed) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// A logout request holds only its type value.
	/// </summary>
	public static int EncodeCG_LOGOUT(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CG_LOGOUT o = (CliProto.CG_LOGOUT)msg;
		{
			if (poNetData.Add(o.m_Type) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCG_LOGOUT(ref CNetData poNetData)
	{
		CliProto.CG_LOGOUT o = new CliProto.CG_LOGOUT();
		{
			if (poNetData.Del(ref o.m_Type) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// The logout reply writes the error code first and the type second, and the decoder reads them
	/// in that order.
	/// </summary>
	public static int EncodeGC_LOGOUT(CMessage msg, ref CNetData poNetData)
	{
		CliProto.GC_LOGOUT o = (CliProto.GC_LOGOUT)msg;
		{
			if (poNetData.Add(o.m_ErrCode) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_Type) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeGC_LOGOUT(ref CNetData poNetData)
	{
		CliProto.GC_LOGOUT o = new CliProto.GC_LOGOUT();
		{
			if (poNetData.Del(ref o.m_ErrCode) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_Type) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// Two numeric fields; their order must match between the encoder and DecodeGC_QUEUE_INFO.
	/// </summary>
	public static int EncodeGC_QUEUE_INFO(CMessage msg, ref CNetData poNetData)
	{
		CliProto.GC_QUEUE_INFO o = (CliProto.GC_QUEUE_INFO)msg;
		{
			if (poNetData.Add(o.m_LastPassToken) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_Priority) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeGC_QUEUE_INFO(ref CNetData poNetData)
	{
		CliProto.GC_QUEUE_INFO o = new CliProto.GC_QUEUE_INFO();
		{
			if (poNetData.Del(ref o.m_LastPassToken) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_Priority) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// Writes the role count, then m_LastSelect, then that many role entries encoded by
	/// HeaderProto. Because m_LastSelect sits between the count and the entries, the count is
	/// validated only after both numbers are in the buffer.
	/// </summary>
	public static int EncodeGC_ROLELIST(CMessage msg, ref CNetData poNetData)
	{
		CliProto.GC_ROLELIST o = (CliProto.GC_ROLELIST)msg;
		{
			if (poNetData.Add(o.m_Count) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_LastSelect) == -1)
			{
				return -1;
			}
			// Valid counts are 0 through 4, and negative values are rejected.
			if(o.m_Count > 4 || o.m_Count < 0)
			{
				return -1;
			}
			// The loop visits the smaller of m_Count and 4. A count of 2 encodes m_RoleInfoList[0]
			// and m_RoleInfoList[1].
			for(int i = 0; i < 4; i++)
			{
				if(i >= o.m_Count)
				{
					break;
				}
				HeaderProto.EncodeSRoleInfoWithEquip(o.m_RoleInfoList[i], ref poNetData);
			}
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Reads the count and the last selection, checks the count, then decodes each role entry in
	/// turn from the same buffer.
	/// </summary>
	public static CMessage DecodeGC_ROLELIST(ref CNetData poNetData)
	{
		CliProto.GC_ROLELIST o = new CliProto.GC_ROLELIST();
		{
			if (poNetData.Del(ref o.m_Count) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_LastSelect) == -1)
			{
				return null;
			}
			if(o.m_Count > 4 || o.m_Count < 0)
			{
				return null;
			}
			for(int i = 0; i < 4; i++)
			{
				if(i >= o.m_Count)
				{
					break;
				}
				// Each entry is decoded by HeaderProto and cast to SRoleInfoWithEquip before being
				// stored at index i.
				o.m_RoleInfoList[i] = (HeaderProto.SRoleInfoWithEquip)HeaderProto.DecodeSRoleInfoWithEquip(ref poNetData);
			}
		}
		return o;
	}
	/// <summary>
	/// The role info is written first through HeaderProto.EncodeSRoleInfo, followed by the server
	/// unique ID.
	/// </summary>
	public static int EncodeCG_CREATEROLE(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CG_CREATEROLE o = (CliProto.CG_CREATEROLE)msg;
		{
			HeaderProto.EncodeSRoleInfo(o.m_RoleInfo, ref poNetData);
			if (poNetData.Add(o.m_ServerUniqueID) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Decodes the role info before reading the server unique ID, matching the encoder's order.
	/// </summary>
	public static CMessage DecodeCG_CREATEROLE(ref CNetData poNetData)
	{
		CliProto.CG_CREATEROLE o = new CliProto.CG_CREATEROLE();
		{
			o.m_RoleInfo = (HeaderProto.SRoleInfo)HeaderProto.DecodeSRoleInfo(ref poNetData);
			if (poNetData.Del(ref o.m_ServerUniqueID) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// The field order is error code, then role info, then error string, and DecodeGC_CREATEROLE
	/// relies on that order.
	/// </summary>
	public static int EncodeGC_CREATEROLE(CMessage msg, ref CNetData poNetData)
	{
		CliProto.GC_CREATEROLE o = (CliProto.GC_CREATEROLE)msg;
		{
			if (poNetData.Add(o.m_ErrCode) == -1)
			{
				return -1;
			}
			HeaderProto.EncodeSRoleInfo(o.m_RoleInfo, ref poNetData);
			if (poNetData.AddString(o.m_ErrString) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeGC_CREATEROLE(ref CNetData poNetData)
	{
		CliProto.GC_CREATEROLE o = new CliProto.GC_CREATEROLE();
		{
			if (poNetData.Del(ref o.m_ErrCode) == -1)
			{
				return null;
			}
			o.m_RoleInfo = (HeaderProto.SRoleInfo)HeaderProto.DecodeSRoleInfo(ref poNetData);
			if (poNetData.DelString(ref o.m_ErrString) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// Holds only the role database ID to delete.
	/// </summary>
	public static int EncodeCG_DELROLE(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CG_DELROLE o = (CliProto.CG_DELROLE)msg;
		{
			if (poNetData.Add(o.m_RoleDBID) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCG_DELROLE(ref CNetData poNetData)
	{
		CliProto.CG_DELROLE o = new CliProto.CG_DELROLE();
		{
			if (poNetData.Del(ref o.m_RoleDBID) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// Holds only an error code for the delete result.
	/// </summary>
	public static int EncodeGC_DELROLE(CMessage msg, ref CNetData poNetData)
	{
		CliProto.GC_DELROLE o = (CliProto.GC_DELROLE)msg;
		{
			if (poNetData.Add(o.m_ErrCode) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeGC_DELROLE(ref CNetData poNetData)
	{
		CliProto.GC_DELROLE o = new CliProto.GC_DELROLE();
		{
			if (poNetData.Del(ref o.m_ErrCode) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// m_CookieLen is written as its own numeric field, and the cookie goes through AddString,
	/// which is not bounded by that length. Nothing here checks that the two agree.
	/// </summary>
	public static int EncodeCG_SELECTROLE(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CG_SELECTROLE o = (CliProto.CG_SELECTROLE)msg;
		{
			if (poNetData.Add(o.m_RoleDBID) == -1)
			{
				return -1;
			}
			if (poNetData.Add(o.m_CookieLen) == -1)
			{
				return -1;
			}
			if (poNetData.AddString(o.m_Cookie) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Reads the role ID, the cookie length and the cookie string in the encoder's order.
	/// </summary>
	public static CMessage DecodeCG_SELECTROLE(ref CNetData poNetData)
	{
		CliProto.CG_SELECTROLE o = new CliProto.CG_SELECTROLE();
		{
			if (poNetData.Del(ref o.m_RoleDBID) == -1)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_CookieLen) == -1)
			{
				return null;
			}
			if (poNetData.DelString(ref o.m_Cookie) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// Holds only the role ID, which is the same first field that CG_SELECTROLE writes.
	/// </summary>
	public static int EncodeCG_SELECTROLE_OLD(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CG_SELECTROLE_OLD o = (CliProto.CG_SELECTROLE_OLD)msg;
		{
			if (poNetData.Add(o.m_RoleDBID) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCG_SELECTROLE_OLD(ref CNetData poNetData)
	{
		CliProto.CG_SELECTROLE_OLD o = new CliProto.CG_SELECTROLE_OLD();
		{
			if (poNetData.Del(ref o.m_RoleDBID) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// Writes an error code followed by an error string.
	/// </summary>
	public static int EncodeGC_SELECTROLE(CMessage msg, ref CNetData poNetData)
	{
		CliProto.GC_SELECTROLE o = (CliProto.GC_SELECTROLE)msg;
		{
			if (poNetData.Add(o.m_ErrCode) == -1)
			{
				return -1;
			}
			if (poNetData.AddString(o.m_ErrString) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeGC_SELECTROLE(ref CNetData poNetData)
	{
		CliProto.GC_SELECTROLE o = new CliProto.GC_SELECTROLE();
		{
			if (poNetData.Del(ref o.m_ErrCode) == -1)
			{
				return null;
			}
			if (poNetData.DelString(ref o.m_ErrString) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// Writes a count followed by that many code bytes, with an upper bound of 12288 instead of the
	/// 255 used for the login blocks. Only the upper side is checked.
	/// </summary>
	public static int EncodeGC_GPK_CLT_DYN_CODE(CMessage msg, ref CNetData poNetData)
	{
		CliProto.GC_GPK_CLT_DYN_CODE o = (CliProto.GC_GPK_CLT_DYN_CODE)msg;
		{
			if (poNetData.Add(o.m_Count) == -1)
			{
				return -1;
			}
			if(o.m_Count > 12288)
			{
				return -1;
			}
			if (poNetData.Add(o.m_Code, o.m_Count) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// A received count above 12288 returns null before any code bytes are read.
	/// </summary>
	public static CMessage DecodeGC_GPK_CLT_DYN_CODE(ref CNetData poNetData)
	{
		CliProto.GC_GPK_CLT_DYN_CODE o = new CliProto.GC_GPK_CLT_DYN_CODE();
		{
			if (poNetData.Del(ref o.m_Count) == -1)
			{
				return null;
			}
			if(o.m_Count > 12288)
			{
				return null;
			}
			if (poNetData.Del(ref o.m_Code, o.m_Count) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// Writes exactly 196 bytes of m_Nothing with no length prefix, so both ends must agree on that
	/// size.
	/// </summary>
	public static int EncodeCG_GPK_CLT_NEGLECT(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CG_GPK_CLT_NEGLECT o = (CliProto.CG_GPK_CLT_NEGLECT)msg;
		{
			if (poNetData.Add(o.m_Nothing, 196) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCG_GPK_CLT_NEGLECT(ref CNetData poNetData)
	{
		CliProto.CG_GPK_CLT_NEGLECT o = new CliProto.CG_GPK_CLT_NEGLECT();
		{
			if (poNetData.Del(ref o.m_Nothing, 196) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// Writes exactly 24 bytes of m_Original, with no length on the wire.
	/// </summary>
	public static int EncodeGC_GPK_CAL_ORIGIN(CMessage msg, ref CNetData poNetData)
	{
		CliProto.GC_GPK_CAL_ORIGIN o = (CliProto.GC_GPK_CAL_ORIGIN)msg;
		{
			if (poNetData.Add(o.m_Original, 24) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeGC_GPK_CAL_ORIGIN(ref CNetData poNetData)
	{
		CliProto.GC_GPK_CAL_ORIGIN o = new CliProto.GC_GPK_CAL_ORIGIN();
		{
			if (poNetData.Del(ref o.m_Original, 24) == -1)
			{
				return null;
			}
		}
		return o;
	}
	/// <summary>
	/// Writes exactly 24 bytes of m_Result, the same fixed size as GC_GPK_CAL_ORIGIN, and the
	/// decoder reads the same 24 bytes.
	/// </summary>
	public static int EncodeCG_GPK_CAL_RESULT(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CG_GPK_CAL_RESULT o = (CliProto.CG_GPK_CAL_RESULT)msg;
		{
			if (poNetData.Add(o.m_Result, 24) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCG_GPK_CAL_RESULT(ref CNetData poNetData)
	{
		CliProto.CG_GPK_CAL_RESULT o = new CliProto.CG_GPK_CAL_RESULT();
		{
			if (poNetData.Del(ref o.m_Result, 24) == -1)
			{
				return null;
			}
		}
		return o;
	}
}
