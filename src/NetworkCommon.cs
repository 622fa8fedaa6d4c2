/*
 * Declares the delegate signatures that network message callbacks, decoders and encoders must
 * match.
 */
using static HeaderProto;

public delegate void MsgCallback(ushort id, ref CNetData data);
public delegate CMessage DecoderFunc(ref CNetData poNetData);
public delegate int EncoderFunc(CMessage msg, ref CNetData poNetData);
public delegate void MessageCallback(int iMsgID, ref CMessage msg);
