/*
 * Converts a set of message types to and from a CNetData buffer, with one static Encode and Decode
 * pair per type. Each Encode casts the incoming CMessage to its concrete type and appends the
 * fields one at a time with Add, or AddString for text. It returns -1 at the first append that
 * reports -1 and otherwise returns GetDataLen(). Each Decode builds a new message and reads the
 * fields back with Del or DelString in exactly the same order, returning null at the first read
 * that reports -1. Nothing in the buffer names or separates a field, so the order and declared
 * types in each pair are the whole format. List messages write a count first, then call the
 * element's own Encode or Decode once per entry.
 */
using System.Net.Sockets;

public partial class CliProto
{
	/// <summary>
	/// Writes fourteen fields, from m_Level through m_LastEPReviveTime. A msg of another type makes
	/// the cast throw. A null msg makes the cast or the first field access throw instead of
	/// returning -1.
	/// </summary>
	public static int EncodeSC_SELF_VOLATILE_PRO(CMessage msg, ref CNetData poNetData)
	{
		SC_SELF_VOLATILE_PRO roMsg = (SC_SELF_VOLATILE_PRO)msg;
		// Which Add overload runs, and so what is written, follows each field's declared type.
		// Changing a field's type therefore changes the layout on both sides. The first -1 ends
		// the method, and fields already appended by earlier calls stay appended.
		if(poNetData.Add(roMsg.m_Level) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_NonMoney) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_NonCash) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Cash) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_EP) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Experience) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_AP) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_NewCoin1) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_NewCoin2) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_NewCoin3) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_NewCoin4) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_NewCoin5) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_MilitaryLevel) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_LastEPReviveTime) == -1)
		{
			return -1;
		}
		// Any value other than -1 means success. The value is whatever GetDataLen reports once the
		// last field is in.
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Mirrors EncodeSC_SELF_VOLATILE_PRO field for field. Each Del takes the next value from
	/// poNetData into the field passed by ref, so skipping or reordering one read shifts every
	/// later field.
	/// </summary>
	public static CMessage DecodeSC_SELF_VOLATILE_PRO(ref CNetData poNetData)
	{
		SC_SELF_VOLATILE_PRO roMsg = new SC_SELF_VOLATILE_PRO();
		// A failed read returns null rather than the partly filled instance, so callers only need
		// to test the result for null.
		if(poNetData.Del(ref roMsg.m_Level) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_NonMoney) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_NonCash) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Cash) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_EP) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Experience) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_AP) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_NewCoin1) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_NewCoin2) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_NewCoin3) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_NewCoin4) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_NewCoin5) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_MilitaryLevel) == -1)
		{
			return null;
		}
		// m_LastEPReviveTime is the last value read. It must stay last here because it is also the
		// last value the encoder writes.
		if(poNetData.Del(ref roMsg.m_LastEPReviveTime) == -1)
		{
			return null;
		}
		return roMsg;
	}
	/// <summary>
	/// Carries only m_ConfigInfo. It is written with AddString rather than Add, so the decoder has
	/// to read it with DelString at the same position.
	/// </summary>
	public static int EncodeSC_CLIENT_CONFIG_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_CLIENT_CONFIG_NTF roMsg = (SC_CLIENT_CONFIG_NTF)msg;
		if(poNetData.AddString(roMsg.m_ConfigInfo) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeSC_CLIENT_CONFIG_NTF(ref CNetData poNetData)
	{
		SC_CLIENT_CONFIG_NTF roMsg = new SC_CLIENT_CONFIG_NTF();
		if(poNetData.DelString(ref roMsg.m_ConfigInfo) == -1)
		{
			return null;
		}
		return roMsg;
	}
	/// <summary>
	/// Has the same single-string layout as SC_CLIENT_CONFIG_NTF but is its own message type, so
	/// the two pairs can be changed independently.
	/// </summary>
	public static int EncodeCS_CLIENT_CONFIG_UPDATE(CMessage msg, ref CNetData poNetData)
	{
		CS_CLIENT_CONFIG_UPDATE roMsg = (CS_CLIENT_CONFIG_UPDATE)msg;
		if(poNetData.AddString(roMsg.m_ConfigInfo) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_CLIENT_CONFIG_UPDATE(ref CNetData poNetData)
	{
		CS_CLIENT_CONFIG_UPDATE roMsg = new CS_CLIENT_CONFIG_UPDATE();
		if(poNetData.DelString(ref roMsg.m_ConfigInfo) == -1)
		{
			return null;
		}
		return roMsg;
	}
	/// <summary>
	/// Writes the numeric m_DeviceType first and the m_PushToken string second.
	/// DecodeCS_PUSHTOKEN_UPDATE reads them in that order with Del and then DelString.
	/// </summary>
	public static int EncodeCS_PUSHTOKEN_UPDATE(CMessage msg, ref CNetData poNetData)
	{
		CS_PUSHTOKEN_UPDATE roMsg = (CS_PUSHTOKEN_UPDATE)msg;
		if(poNetData.Add(roMsg.m_DeviceType) == -1)
		{
			return -1;
		}
		if(poNetData.AddString(roMsg.m_PushToken) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_PUSHTOKEN_UPDATE(ref CNetData poNetData)
	{
		CS_PUSHTOKEN_UPDATE roMsg = new CS_PUSHTOKEN_UPDATE();
		if(poNetData.Del(ref roMsg.m_DeviceType) == -1)
		{
			return null;
		}
		if(poNetData.DelString(ref roMsg.m_PushToken) == -1)
		{
			return null;
		}
		return roMsg;
	}
	/// <summary>
	/// m_Count goes out first, followed by the m_PushType entries.
	/// </summary>
	public static int EncodeCS_PUSHOPTIONS_UPDATE(CMessage msg, ref CNetData poNetData)
	{
		CS_PUSHOPTIONS_UPDATE roMsg = (CS_PUSHOPTIONS_UPDATE)msg;
		if(poNetData.Add(roMsg.m_Count) == -1)
		{
			return -1;
		}
		// Runs a fixed MAX_GUERILLA_IN_LEVEL times whatever m_Count holds, so every slot of
		// m_PushType is written. If the constant were 5 and m_Count were 2, slots 0 to 4 would
		// still be sent. m_PushType needs at least that many elements or the index throws.
		for(int i = 0; i < MAX_GUERILLA_IN_LEVEL; i++)
		{
			if(poNetData.Add(roMsg.m_PushType[i]) == -1)
			{
				return -1;
			}
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodeCS_PUSHOPTIONS_UPDATE(ref CNetData poNetData)
	{
		CS_PUSHOPTIONS_UPDATE roMsg = new CS_PUSHOPTIONS_UPDATE();
		if(poNetData.Del(ref roMsg.m_Count) == -1)
		{
			return null;
		}
		// Reads the same fixed number of entries, so both ends must agree on
		// MAX_GUERILLA_IN_LEVEL. The values go by ref into existing slots of the new instance's
		// m_PushType.
		for(int i = 0; i < MAX_GUERILLA_IN_LEVEL; i++)
		{
			if(poNetData.Del(ref roMsg.m_PushType[i]) == -1)
			{
				return null;
			}
		}
		return roMsg;
	}
	/// <summary>
	/// Writes the complete set of character values. The order is identifiers, m_Name, level and job
	/// data, currencies, current and maximum pools, attributes, combat values, percentage
	/// modifiers, AP values, the NewCoin values, m_MilitaryLevel, and finally m_WithHat and
	/// m_WithAvatar.
	/// </summary>
	public static int EncodeSC_SELF_BASE_PRO(CMessage msg, ref CNetData poNetData)
	{
		SC_SELF_BASE_PRO roMsg = (SC_SELF_BASE_PRO)msg;
		if(poNetData.Add(roMsg.m_ObjID) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_DBID) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_RoleIndex) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_DigitID) == -1)
		{
			return -1;
		}
		// m_Name is the only string in this message and sits between numeric fields.
		// DecodeSC_SELF_BASE_PRO must switch to DelString at exactly this position.
		if(poNetData.AddString(roMsg.m_Name) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_TotalAttack) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Level) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_BaseJob) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Job) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Sex) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Experience) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_NonMoney) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_NonCash) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Cash) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_HP) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_SP) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_EP) == -1)
		{
			return -1;
		}
		// Here m_MoveSpeed and m_AttSpeed come right after m_EP. SPetInfo carries the same two
		// fields in the opposite order at the end of its numeric block, so the two layouts differ
		// even where their field names match.
		if(poNetData.Add(roMsg.m_MoveSpeed) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_AttSpeed) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Str) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Int) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Dex) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Sta) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Fai) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_MaxHP) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_MaxSP) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_HPTick) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_SPTick) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_AtkDmgMin) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_AtkDmgMax) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Def) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_IceAtt) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_FireAtt) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_PoisonAtt) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_ThunderAtt) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_IceDef) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_FireDef) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_PoisonDef) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_ThunderDef) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Pierce) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Hit) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Dodge) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Cri) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Flex) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_CriDmg) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_CriDmgDef) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_BodySize) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_AttSize) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_AttSpeedModPer) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_MoveSpeedModPer) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_PiercePer) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_HitPer) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_DodgePer) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_CriPer) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_FlexPer) == -1)
		{
			return -1;
		}
		// m_MaxEP, m_AP and m_MaxAP follow the percentage modifiers rather than the other pool
		// values near m_HP and m_SP. The decoder keeps this same placement.
		if(poNetData.Add(roMsg.m_MaxEP) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_AP) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_MaxAP) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_ExpPer) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_MoneyPer) == -1)
		{
			return -1;
		}
		// The five NewCoin values are written in numbered order here and in SC_SELF_VOLATILE_PRO.
		// Both decoders read them in that order.
		if(poNetData.Add(roMsg.m_NewCoin1) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_NewCoin2) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_NewCoin3) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_NewCoin4) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_NewCoin5) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_MilitaryLevel) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_WithHat) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_WithAvatar) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Reads every field in the encoder's order and uses DelString only for m_Name. Any -1 discards
	/// the instance and returns null.
	/// </summary>
	public static CMessage DecodeSC_SELF_BASE_PRO(ref CNetData poNetData)
	{
		SC_SELF_BASE_PRO roMsg = new SC_SELF_BASE_PRO();
		if(poNetData.Del(ref roMsg.m_ObjID) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_DBID) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_RoleIndex) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_DigitID) == -1)
		{
			return null;
		}
		// This position must match the AddString call in EncodeSC_SELF_BASE_PRO, or every later
		// field is read from the wrong place.
		if(poNetData.DelString(ref roMsg.m_Name) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_TotalAttack) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Level) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_BaseJob) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Job) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Sex) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Experience) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_NonMoney) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_NonCash) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Cash) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_HP) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_SP) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_EP) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_MoveSpeed) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_AttSpeed) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Str) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Int) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Dex) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Sta) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Fai) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_MaxHP) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_MaxSP) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_HPTick) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_SPTick) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_AtkDmgMin) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_AtkDmgMax) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Def) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_IceAtt) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_FireAtt) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_PoisonAtt) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_ThunderAtt) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_IceDef) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_FireDef) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_PoisonDef) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_ThunderDef) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Pierce) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Hit) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Dodge) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Cri) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Flex) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_CriDmg) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_CriDmgDef) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_BodySize) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_AttSize) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_AttSpeedModPer) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_MoveSpeedModPer) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_PiercePer) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_HitPer) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_DodgePer) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_CriPer) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_FlexPer) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_MaxEP) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_AP) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_MaxAP) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_ExpPer) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_MoneyPer) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_NewCoin1) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_NewCoin2) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_NewCoin3) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_NewCoin4) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_NewCoin5) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_MilitaryLevel) == -1)
		{
			return null;
		}
		// m_WithHat and m_WithAvatar are the last two reads, matching the last two appends of the
		// encoder.
		if(poNetData.Del(ref roMsg.m_WithHat) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_WithAvatar) == -1)
		{
			return null;
		}
		return roMsg;
	}
	/// <summary>
	/// Writes the numeric pet fields: identity and position values first, then level, experience,
	/// m_Up, m_Br and m_Lock, then stats in an order close to SC_SELF_BASE_PRO. After those come
	/// the equipment and skill blocks.
	/// </summary>
	public static int EncodeSPetInfo(CMessage msg, ref CNetData poNetData)
	{
		SPetInfo roMsg = (SPetInfo)msg;
		if(poNetData.Add(roMsg.m_DBID) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_BattlePos) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_TemplateID) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Level) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Experience) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Up) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Br) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Lock) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_HP) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_SP) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_TotalAttack) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Str) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Int) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Dex) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Sta) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Fai) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_MaxHP) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_MaxSP) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_HPTick) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_SPTick) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_AtkDmgMin) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_AtkDmgMax) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Def) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_IceAtt) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_FireAtt) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_PoisonAtt) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_ThunderAtt) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_IceDef) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_FireDef) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_PoisonDef) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_ThunderDef) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Pierce) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Hit) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Dodge) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Cri) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_Flex) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_CriDmg) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_CriDmgDef) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_BodySize) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_AttSize) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_AttSpeedModPer) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_MoveSpeedModPer) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_PiercePer) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_HitPer) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_DodgePer) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_CriPer) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_FlexPer) == -1)
		{
			return -1;
		}
		// m_AttSpeed then m_MoveSpeed close the numeric part. In SC_SELF_BASE_PRO the two fields
		// appear in the other order and much earlier.
		if(poNetData.Add(roMsg.m_AttSpeed) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_MoveSpeed) == -1)
		{
			return -1;
		}
		// Equipment and then skills are appended by HeaderProto encoders after all numeric fields.
		// DecodeSPetInfo calls the matching HeaderProto decoders in the same order.
		HeaderProto.EncodePET_SXITEMS(roMsg.m_Equip, ref poNetData);
		HeaderProto.EncodeSXPSKILLS(roMsg.m_Skill, ref poNetData);
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Mirrors EncodeSPetInfo. Any failed numeric read returns null before the HeaderProto blocks
	/// are reached.
	/// </summary>
	public static CMessage DecodeSPetInfo(ref CNetData poNetData)
	{
		SPetInfo roMsg = new SPetInfo();
		if(poNetData.Del(ref roMsg.m_DBID) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_BattlePos) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_TemplateID) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Level) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Experience) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Up) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Br) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Lock) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_HP) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_SP) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_TotalAttack) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Str) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Int) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Dex) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Sta) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Fai) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_MaxHP) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_MaxSP) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_HPTick) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_SPTick) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_AtkDmgMin) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_AtkDmgMax) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Def) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_IceAtt) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_FireAtt) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_PoisonAtt) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_ThunderAtt) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_IceDef) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_FireDef) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_PoisonDef) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_ThunderDef) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Pierce) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Hit) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Dodge) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Cri) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_Flex) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_CriDmg) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_CriDmgDef) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_BodySize) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_AttSize) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_AttSpeedModPer) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_MoveSpeedModPer) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_PiercePer) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_HitPer) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_DodgePer) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_CriPer) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_FlexPer) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_AttSpeed) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_MoveSpeed) == -1)
		{
			return null;
		}
		// The two HeaderProto reads begin right after m_MoveSpeed. Their results are cast to the
		// HeaderProto.PET_SXITEMS and HeaderProto.SXPSKILLS types and stored on the pet.
		roMsg.m_Equip = (HeaderProto.PET_SXITEMS)HeaderProto.DecodePET_SXITEMS(ref poNetData);
		roMsg.m_Skill = (HeaderProto.SXPSKILLS)HeaderProto.DecodeSXPSKILLS(ref poNetData);
		return roMsg;
	}
	/// <summary>
	/// Holds one value, m_TID. It is the element type written repeatedly by
	/// EncodeSC_PETS_RECORD_NTF.
	/// </summary>
	public static int EncodePET_RECORD(CMessage msg, ref CNetData poNetData)
	{
		PET_RECORD roMsg = (PET_RECORD)msg;
		if(poNetData.Add(roMsg.m_TID) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
	public static CMessage DecodePET_RECORD(ref CNetData poNetData)
	{
		PET_RECORD roMsg = new PET_RECORD();
		if(poNetData.Del(ref roMsg.m_TID) == -1)
		{
			return null;
		}
		return roMsg;
	}
	public static int EncodeSC_PETS_RECORD_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_PETS_RECORD_NTF roMsg = (SC_PETS_RECORD_NTF)msg;
		// The count is appended before it is range-checked, so an out-of-range count has already
		// been written when the method returns -1.
		if(poNetData.Add(roMsg.m_PetRecordCount) == -1)
		{
			return -1;
		}
		// Accepts 0 to 1000 records. A count of 1001 or -1 returns -1 and no record is written.
		if(roMsg.m_PetRecordCount > 1000 || roMsg.m_PetRecordCount < 0)
		{
			return -1;
		}
		// The loop bound matches the upper limit of the check, and the break stops at the actual
		// count. With m_PetRecordCount 3, records 0, 1 and 2 are written and the loop exits at i =
		// 3. With 0, only the count is sent.
		for(int i = 0; i < 1000; i++)
		{
			if(i >= roMsg.m_PetRecordCount)
			{
				break;
			}
			EncodePET_RECORD(roMsg.m_Record[i], ref poNetData);
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Reads the count first, then the same range check as the encoder, before any element is read.
	/// </summary>
	public static CMessage DecodeSC_PETS_RECORD_NTF(ref CNetData poNetData)
	{
		SC_PETS_RECORD_NTF roMsg = new SC_PETS_RECORD_NTF();
		if(poNetData.Del(ref roMsg.m_PetRecordCount) == -1)
		{
			return null;
		}
		// Rejecting a count outside 0 to 1000 keeps the loop from indexing past m_Record. It also
		// stops decoding before any record is read.
		if(roMsg.m_PetRecordCount > 1000 || roMsg.m_PetRecordCount < 0)
		{
			return null;
		}
		for(int i = 0; i < 1000; i++)
		{
			if(i >= roMsg.m_PetRecordCount)
			{
				break;
			}
			// Each record is decoded by DecodePET_RECORD and cast to PET_RECORD into slot i of
			// m_Record, which must already exist on the new instance.
			roMsg.m_Record[i] = (PET_RECORD)DecodePET_RECORD(ref poNetData);
		}
		return roMsg;
	}
	/// <summary>
	/// Writes m_MaxPetCount and then m_PetCount. It then encodes each pet in turn through
	/// EncodeSPetInfo, which includes each pet's equipment and skill blocks.
	/// </summary>
	public static int EncodeSC_USER_PETS_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_USER_PETS_NTF roMsg = (SC_USER_PETS_NTF)msg;
		if(poNetData.Add(roMsg.m_MaxPetCount) == -1)
		{
			return -1;
		}
		if(poNetData.Add(roMsg.m_PetCount) == -1)
		{
			return -1;
		}
		// Only m_PetCount is range-checked, to 0 to 60. m_MaxPetCount is written without any
		// check.
		if(roMsg.m_PetCount > 60 || roMsg.m_PetCount < 0)
		{
			return -1;
		}
		// The bound 60 matches the check. For example, m_PetCount 2 encodes m_PetsInfo[0] and [1]
		// back to back with no separator, so the decoder depends on each SPetInfo's layout to find
		// where the next one starts.
		for(int i = 0; i < 60; i++)
		{
			if(i >= roMsg.m_PetCount)
			{
				break;
			}
			EncodeSPetInfo(roMsg.m_PetsInfo[i], ref poNetData);
		}
		return poNetData.GetDataLen();
	}
	/// <summary>
	/// Reads m_MaxPetCount and then m_PetCount in encoder order. It rejects a pet count outside 0
	/// to 60 before reading any pet.
	/// </summary>
	public static CMessage DecodeSC_USER_PETS_NTF(ref CNetData poNetData)
	{
		SC_USER_PETS_NTF roMsg = new SC_USER_PETS_NTF();
		if(poNetData.Del(ref roMsg.m_MaxPetCount) == -1)
		{
			return null;
		}
		if(poNetData.Del(ref roMsg.m_PetCount) == -1)
		{
			return null;
		}
		if(roMsg.m_PetCount > 60 || roMsg.m_PetCount < 0)
		{
			return null;
		}
		for(int i = 0; i < 60; i++)
		{
			if(i >= roMsg.m_PetCount)
			{
				break;
			}
			// Pets are decoded one after another from the shared poNetData. Each DecodeSPetInfo
			// must read exactly what EncodeSPetInfo wrote, or the next pet starts in the wrong
			// place.
			roMsg.m_PetsInfo[i] = (SPetInfo)DecodeSPetInfo(ref poNetData);
		}
		return roMsg;
	}
};
