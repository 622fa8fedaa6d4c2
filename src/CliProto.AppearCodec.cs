/*
 * Converts appearance, disappearance, movement, property and effect messages between typed message
 * objects and a CNetData buffer. Each Encode method casts the CMessage to its concrete type and
 * appends its fields in a fixed order with Add or AddString. It returns -1 on the first failed
 * append or out-of-range count, and otherwise what GetDataLen reports. Each Decode method builds a
 * new instance and reads the same fields in the same order with Del or DelString, returning null
 * on failure. Composite messages call the element codecs here and in HeaderProto, so an encoder
 * and its decoder have to change together to keep the byte layout in step.
 */
using System.Runtime.InteropServices;

public partial class CliProto
{
	/// <summary>
	/// Writes the property type and type data, then a buff list, then a property list. Each list is
	/// a count followed by exactly that many entries.
	/// </summary>
	public static int EncodeCS_SELF_CUR_PRO_NTF(CMessage msg, ref CNetData poNetData)
	{
		CS_SELF_CUR_PRO_NTF poSS = (CS_SELF_CUR_PRO_NTF) msg;
		if(poNetData.Add(poSS.m_ProType) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_TypeData) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_BuffCount) == -1) {
			return -1;
		}

		// Accepts 0 to 256 buffs. A count of 0 writes the count and no buff entries.
		if(poSS.m_BuffCount > 256 || poSS.m_BuffCount < 0) {
			return -1;
		}

		// Runs up to the cap but breaks at the count, so it visits exactly m_BuffCount elements.
		// For example, a count of 3 encodes indices 0, 1 and 2 and leaves the rest of m_Buffs
		// unread.
		for(int i0 = 0; i0 < 256; ++ i0) {
			if(i0 >= poSS.m_BuffCount) {
				break;
			}

			// Each buff's bytes are written in place right after the previous one, in the layout
			// EncodeSClientBuffInfo defines.
			EncodeSClientBuffInfo(poSS.m_Buffs[i0], ref poNetData);
		}

		// The property list is m_ProCount, then the first m_ProCount enum values as one block,
		// then one m_PropertyData value per index.
		if(poNetData.Add(poSS.m_ProCount) == -1) {
			return -1;
		}

		// Runs before the enum block is written, so the length handed to Add below is never above
		// 81.
		if(poSS.m_ProCount > 81) {
			return -1;
		}

		// Passing the count as the length makes Add take only the used front part of
		// m_PropertyEnum, not the whole array.
		if(poNetData.Add(poSS.m_PropertyEnum, (int) poSS.m_ProCount) == -1) {
			return -1;
		}

		// Also rejects a negative count before the data loop. With a count of zero the loop writes
		// nothing.
		if(poSS.m_ProCount > 81 || poSS.m_ProCount < 0) {
			return -1;
		}

		// Index i0 pairs m_PropertyData[i0] with m_PropertyEnum[i0] from the block above, so both
		// arrays must be filled in the same order.
		for(int i0 = 0; i0 < 81; ++ i0) {
			if(i0 >= poSS.m_ProCount) {
				break;
			}

			if(poNetData.Add(poSS.m_PropertyData[i0]) == -1) {
				return -1;
			}
		}

		// Returns the length GetDataLen reports for the buffer after these appends.
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads fields in the same order as EncodeCS_SELF_CUR_PRO_NTF writes them. Any failed Del or
	/// out-of-range count ends in null, not a partly filled message.
	/// </summary>
	public static CMessage DecodeCS_SELF_CUR_PRO_NTF(ref CNetData poNetData)
	{
		CS_SELF_CUR_PRO_NTF poSS = new CS_SELF_CUR_PRO_NTF();

		if(poNetData.Del(ref poSS.m_ProType) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_TypeData) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_BuffCount) == -1) {
			return null;
		}

		// A count outside 0..256 read from the buffer is refused before it is used as a loop bound
		// over m_Buffs.
		if(poSS.m_BuffCount > 256 || poSS.m_BuffCount < 0) {
			return null;
		}

		for(int i0 = 0; i0 < 256; ++ i0) {
			if(i0 >= poSS.m_BuffCount) {
				break;
			}

			// Each buff is decoded from the bytes that follow, so the nested layout must match
			// EncodeSClientBuffInfo entry for entry.
			poSS.m_Buffs[i0] = (SClientBuffInfo) DecodeSClientBuffInfo(ref poNetData);
		}

		if(poNetData.Del(ref poSS.m_ProCount) == -1) {
			return null;
		}

		// Checked before Del gets the count as a length, so at most 81 enum values are read into
		// m_PropertyEnum.
		if(poSS.m_ProCount > 81) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_PropertyEnum, (int) poSS.m_ProCount) == -1) {
			return null;
		}

		if(poSS.m_ProCount > 81 || poSS.m_ProCount < 0) {
			return null;
		}

		// Reads one property value per index up to the decoded count. For example, a count of 2
		// fills m_PropertyData[0] and [1] and leaves later slots as the new instance holds them.
		for(int i0 = 0; i0 < 81; ++ i0) {
			if(i0 >= poSS.m_ProCount) {
				break;
			}

			if(poNetData.Del(ref poSS.m_PropertyData[i0]) == -1) {
				return null;
			}
		}

		return poSS;
	}

	/// <summary>
	/// Carries only m_Result.
	/// </summary>
	public static int EncodeSC_SELF_CUR_PRO_CAL_RESULT_ACK(CMessage msg, ref CNetData poNetData)
	{
		SC_SELF_CUR_PRO_CAL_RESULT_ACK poSS = (SC_SELF_CUR_PRO_CAL_RESULT_ACK) msg;
		if(poNetData.Add(poSS.m_Result) == -1) {
			return -1;
		}

		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_SELF_CUR_PRO_CAL_RESULT_ACK(ref CNetData poNetData)
	{
		SC_SELF_CUR_PRO_CAL_RESULT_ACK poSS = new SC_SELF_CUR_PRO_CAL_RESULT_ACK();

		if(poNetData.Del(ref poSS.m_Result) == -1) {
			return null;
		}

		return poSS;
	}



	/// <summary>
	/// Writes the object ID, then the role-with-equipment block from HeaderProto. DecodeSOtherInfo
	/// reads them back in this order.
	/// </summary>
	public static int EncodeSOtherInfo(CMessage msg, ref CNetData poNetData)
	{
		SOtherInfo poSS = (SOtherInfo) msg;
		if(poNetData.Add(poSS.m_ObjID) == -1) {
			return -1;
		}

		HeaderProto.EncodeSRoleInfoWithEquip(poSS.m_RoleInfo, ref poNetData);
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSOtherInfo(ref CNetData poNetData)
	{
		SOtherInfo poSS = new SOtherInfo();

		if(poNetData.Del(ref poSS.m_ObjID) == -1) {
			return null;
		}

		// HeaderProto's decoder reads the role block that follows the object ID.
		poSS.m_RoleInfo = (HeaderProto.SRoleInfoWithEquip) HeaderProto.DecodeSRoleInfoWithEquip(ref poNetData);
		return poSS;
	}

	/// <summary>
	/// Builds on SOtherInfo: the nested object ID and role block come first, then the position
	/// block, then six scalar fields, and last the guild name as a string. SC_OTHER_APPEAR writes
	/// each of its entries in this layout.
	/// </summary>
	public static int EncodeSOtherInfoWithPos(CMessage msg, ref CNetData poNetData)
	{
		SOtherInfoWithPos poSS = (SOtherInfoWithPos) msg;
		// m_RoleInfo here is an SOtherInfo, so its bytes come from this class's own
		// EncodeSOtherInfo, not straight from HeaderProto.
		EncodeSOtherInfo(poSS.m_RoleInfo, ref poNetData);
		HeaderProto.EncodeSPosInfo(poSS.m_Pos, ref poNetData);
		if(poNetData.Add(poSS.m_Disappear) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_VipLevel) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_MilitaryLevel) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_WithHat) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_WithAvatar) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_GuildDBID) == -1) {
			return -1;
		}

		// The guild name is the last field and the only string, so it is written with AddString
		// and must be read back with DelString.
		if(poNetData.AddString(poSS.m_GuildName) == -1) {
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Mirrors EncodeSOtherInfoWithPos: nested SOtherInfo, position, the six scalars in the same
	/// order, then the guild name string.
	/// </summary>
	public static CMessage DecodeSOtherInfoWithPos(ref CNetData poNetData)
	{
		SOtherInfoWithPos poSS = new SOtherInfoWithPos();

		// The nested SOtherInfo is decoded first, matching the encoder.
		poSS.m_RoleInfo = (SOtherInfo) DecodeSOtherInfo(ref poNetData);
		poSS.m_Pos = (HeaderProto.SPosInfo) HeaderProto.DecodeSPosInfo(ref poNetData);
		if(poNetData.Del(ref poSS.m_Disappear) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_VipLevel) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_MilitaryLevel) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_WithHat) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_WithAvatar) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_GuildDBID) == -1) {
			return null;
		}

		if(poNetData.DelString(ref poSS.m_GuildName) == -1) {
			return null;
		}

		return poSS;
	}

	/// <summary>
	/// The appear list is a count from 0 to 50, followed by that many full entries with position.
	/// </summary>
	public static int EncodeSC_OTHER_APPEAR(CMessage msg, ref CNetData poNetData)
	{
		SC_OTHER_APPEAR poSS = (SC_OTHER_APPEAR) msg;
		if(poNetData.Add(poSS.m_Count) == -1) {
			return -1;
		}

		if(poSS.m_Count > 50 || poSS.m_Count < 0) {
			return -1;
		}

		// Visits only indices below m_Count. With m_Count 0 nothing follows the count in the
		// buffer.
		for(int i0 = 0; i0 < 50; ++ i0) {
			if(i0 >= poSS.m_Count) {
				break;
			}

			EncodeSOtherInfoWithPos(poSS.m_RoleInfo[i0], ref poNetData);
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// A count outside 0..50 gives null before any entry is read.
	/// </summary>
	public static CMessage DecodeSC_OTHER_APPEAR(ref CNetData poNetData)
	{
		SC_OTHER_APPEAR poSS = new SC_OTHER_APPEAR();

		if(poNetData.Del(ref poSS.m_Count) == -1) {
			return null;
		}

		if(poSS.m_Count > 50 || poSS.m_Count < 0) {
			return null;
		}

		for(int i0 = 0; i0 < 50; ++ i0) {
			if(i0 >= poSS.m_Count) {
				break;
			}

			// Each slot takes the cast result of DecodeSOtherInfoWithPos for the bytes that follow
			// the previous entry.
			poSS.m_RoleInfo[i0] = (SOtherInfoWithPos) DecodeSOtherInfoWithPos(ref poNetData);
		}

		return poSS;
	}

	/// <summary>
	/// Same count-then-list shape as SC_OTHER_APPEAR, but each entry is a plain SOtherInfo, without
	/// the position, scalar fields or guild name.
	/// </summary>
	public static int EncodeSC_OTHER_UPDATE(CMessage msg, ref CNetData poNetData)
	{
		SC_OTHER_UPDATE poSS = (SC_OTHER_UPDATE) msg;
		if(poNetData.Add(poSS.m_Count) == -1) {
			return -1;
		}

		if(poSS.m_Count > 50 || poSS.m_Count < 0) {
			return -1;
		}

		for(int i0 = 0; i0 < 50; ++ i0) {
			if(i0 >= poSS.m_Count) {
				break;
			}

			EncodeSOtherInfo(poSS.m_RoleInfo[i0], ref poNetData);
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads entries with DecodeSOtherInfo, so a buffer built by EncodeSC_OTHER_APPEAR would not
	/// decode correctly here.
	/// </summary>
	public static CMessage DecodeSC_OTHER_UPDATE(ref CNetData poNetData)
	{
		SC_OTHER_UPDATE poSS = new SC_OTHER_UPDATE();

		if(poNetData.Del(ref poSS.m_Count) == -1) {
			return null;
		}

		if(poSS.m_Count > 50 || poSS.m_Count < 0) {
			return null;
		}

		for(int i0 = 0; i0 < 50; ++ i0) {
			if(i0 >= poSS.m_Count) {
				break;
			}

			poSS.m_RoleInfo[i0] = (SOtherInfo) DecodeSOtherInfo(ref poNetData);
		}

		return poSS;
	}

	/// <summary>
	/// The disappear list carries only object IDs: the count, then m_Count IDs appended one at a
	/// time.
	/// </summary>
	public static int EncodeSC_OTHER_DISAPPEAR(CMessage msg, ref CNetData poNetData)
	{
		SC_OTHER_DISAPPEAR poSS = (SC_OTHER_DISAPPEAR) msg;
		if(poNetData.Add(poSS.m_Count) == -1) {
			return -1;
		}

		if(poSS.m_Count > 50 || poSS.m_Count < 0) {
			return -1;
		}

		for(int i0 = 0; i0 < 50; ++ i0) {
			if(i0 >= poSS.m_Count) {
				break;
			}

			// Any failed ID append stops encoding with -1.
			if(poNetData.Add(poSS.m_ObjID[i0]) == -1) {
				return -1;
			}
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Fills m_ObjID[0] to m_ObjID[m_Count-1]. For example, a count of 2 reads two IDs and leaves
	/// later slots as the new instance holds them.
	/// </summary>
	public static CMessage DecodeSC_OTHER_DISAPPEAR(ref CNetData poNetData)
	{
		SC_OTHER_DISAPPEAR poSS = new SC_OTHER_DISAPPEAR();

		if(poNetData.Del(ref poSS.m_Count) == -1) {
			return null;
		}

		if(poSS.m_Count > 50 || poSS.m_Count < 0) {
			return null;
		}

		for(int i0 = 0; i0 < 50; ++ i0) {
			if(i0 >= poSS.m_Count) {
				break;
			}

			if(poNetData.Del(ref poSS.m_ObjID[i0]) == -1) {
				return null;
			}
		}

		return poSS;
	}

	/// <summary>
	/// A monster entry is the object ID, template ID, the HeaderProto position block, m_HP, then
	/// m_IsBornLive.
	/// </summary>
	public static int EncodeSMonsterAppearInfo(CMessage msg, ref CNetData poNetData)
	{
		SMonsterAppearInfo poSS = (SMonsterAppearInfo) msg;
		if(poNetData.Add(poSS.m_ObjID) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_TemplateID) == -1) {
			return -1;
		}

		HeaderProto.EncodeSPosInfo(poSS.m_Pos, ref poNetData);
		if(poNetData.Add(poSS.m_HP) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_IsBornLive) == -1) {
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the same five parts in the same order. The position block sits between the template ID
	/// and m_HP.
	/// </summary>
	public static CMessage DecodeSMonsterAppearInfo(ref CNetData poNetData)
	{
		SMonsterAppearInfo poSS = new SMonsterAppearInfo();

		if(poNetData.Del(ref poSS.m_ObjID) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_TemplateID) == -1) {
			return null;
		}

		poSS.m_Pos = (HeaderProto.SPosInfo) HeaderProto.DecodeSPosInfo(ref poNetData);
		if(poNetData.Del(ref poSS.m_HP) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_IsBornLive) == -1) {
			return null;
		}

		return poSS;
	}

	/// <summary>
	/// The monster list is capped by the class constant MAX_MONSTER_IN_LEVEL, not a literal, so
	/// changing that constant changes what both encoder and decoder accept.
	/// </summary>
	public static int EncodeSC_MONSTER_APPEAR(CMessage msg, ref CNetData poNetData)
	{
		SC_MONSTER_APPEAR poSS = (SC_MONSTER_APPEAR) msg;
		if(poNetData.Add(poSS.m_Count) == -1) {
			return -1;
		}

		// Accepts counts from 0 up to MAX_MONSTER_IN_LEVEL inclusive.
		if(poSS.m_Count > MAX_MONSTER_IN_LEVEL || poSS.m_Count < 0) {
			return -1;
		}

		for(int i0 = 0; i0 < MAX_MONSTER_IN_LEVEL; ++ i0) {
			if(i0 >= poSS.m_Count) {
				break;
			}

			EncodeSMonsterAppearInfo(poSS.m_MonsterInfo[i0], ref poNetData);
		}

		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_MONSTER_APPEAR(ref CNetData poNetData)
	{
		SC_MONSTER_APPEAR poSS = new SC_MONSTER_APPEAR();

		if(poNetData.Del(ref poSS.m_Count) == -1) {
			return null;
		}

		// The decoder applies the same bound, so a count the encoder refuses is also refused here.
		if(poSS.m_Count > MAX_MONSTER_IN_LEVEL || poSS.m_Count < 0) {
			return null;
		}

		for(int i0 = 0; i0 < MAX_MONSTER_IN_LEVEL; ++ i0) {
			if(i0 >= poSS.m_Count) {
				break;
			}

			poSS.m_MonsterInfo[i0] = (SMonsterAppearInfo) DecodeSMonsterAppearInfo(ref poNetData);
		}

		return poSS;
	}

	/// <summary>
	/// A minimal pet entry is the object ID, master ID and position block.
	/// </summary>
	public static int EncodeSPetAppear(CMessage msg, ref CNetData poNetData)
	{
		SPetAppear poSS = (SPetAppear) msg;
		if(poNetData.Add(poSS.m_ObjID) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_MasterID) == -1) {
			return -1;
		}

		HeaderProto.EncodeSPosInfo(poSS.m_Pos, ref poNetData);
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSPetAppear(ref CNetData poNetData)
	{
		SPetAppear poSS = new SPetAppear();

		if(poNetData.Del(ref poSS.m_ObjID) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_MasterID) == -1) {
			return null;
		}

		poSS.m_Pos = (HeaderProto.SPosInfo) HeaderProto.DecodeSPosInfo(ref poNetData);
		return poSS;
	}

	/// <summary>
	/// Pet list of SPetAppear entries, with the count limited to 0..GS_MAX_SYNC_PET_COUNT.
	/// </summary>
	public static int EncodeCS_PET_APPEAR(CMessage msg, ref CNetData poNetData)
	{
		CS_PET_APPEAR poSS = (CS_PET_APPEAR) msg;
		if(poNetData.Add(poSS.m_Count) == -1) {
			return -1;
		}

		if(poSS.m_Count > GS_MAX_SYNC_PET_COUNT || poSS.m_Count < 0) {
			return -1;
		}

		for(int i0 = 0; i0 < GS_MAX_SYNC_PET_COUNT; ++ i0) {
			if(i0 >= poSS.m_Count) {
				break;
			}

			EncodeSPetAppear(poSS.m_Pets[i0], ref poNetData);
		}

		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_PET_APPEAR(ref CNetData poNetData)
	{
		CS_PET_APPEAR poSS = new CS_PET_APPEAR();

		if(poNetData.Del(ref poSS.m_Count) == -1) {
			return null;
		}

		// Uses the same pet cap as the encoder. A larger count read from the buffer gives null.
		if(poSS.m_Count > GS_MAX_SYNC_PET_COUNT || poSS.m_Count < 0) {
			return null;
		}

		for(int i0 = 0; i0 < GS_MAX_SYNC_PET_COUNT; ++ i0) {
			if(i0 >= poSS.m_Count) {
				break;
			}

			poSS.m_Pets[i0] = (SPetAppear) DecodeSPetAppear(ref poNetData);
		}

		return poSS;
	}

	/// <summary>
	/// Same as SPetAppear but adds the SDBPET block after the position, so each entry is larger.
	/// </summary>
	public static int EncodeSPetAppearInfo(CMessage msg, ref CNetData poNetData)
	{
		SPetAppearInfo poSS = (SPetAppearInfo) msg;
		if(poNetData.Add(poSS.m_ObjID) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_MasterID) == -1) {
			return -1;
		}

		HeaderProto.EncodeSPosInfo(poSS.m_Pos, ref poNetData);
		HeaderProto.EncodeSDBPET(poSS.m_PetInfo, ref poNetData);
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSPetAppearInfo(ref CNetData poNetData)
	{
		SPetAppearInfo poSS = new SPetAppearInfo();

		if(poNetData.Del(ref poSS.m_ObjID) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_MasterID) == -1) {
			return null;
		}

		poSS.m_Pos = (HeaderProto.SPosInfo) HeaderProto.DecodeSPosInfo(ref poNetData);
		poSS.m_PetInfo = (HeaderProto.SDBPET) HeaderProto.DecodeSDBPET(ref poNetData);
		return poSS;
	}

	/// <summary>
	/// Same cap as CS_PET_APPEAR, but the entries are SPetAppearInfo, so the two pet lists cannot
	/// be decoded with each other's decoder.
	/// </summary>
	public static int EncodeSC_PET_APPEAR(CMessage msg, ref CNetData poNetData)
	{
		SC_PET_APPEAR poSS = (SC_PET_APPEAR) msg;
		if(poNetData.Add(poSS.m_Count) == -1) {
			return -1;
		}

		if(poSS.m_Count > GS_MAX_SYNC_PET_COUNT || poSS.m_Count < 0) {
			return -1;
		}

		for(int i0 = 0; i0 < GS_MAX_SYNC_PET_COUNT; ++ i0) {
			if(i0 >= poSS.m_Count) {
				break;
			}

			EncodeSPetAppearInfo(poSS.m_PetInfo[i0], ref poNetData);
		}

		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_PET_APPEAR(ref CNetData poNetData)
	{
		SC_PET_APPEAR poSS = new SC_PET_APPEAR();

		if(poNetData.Del(ref poSS.m_Count) == -1) {
			return null;
		}

		if(poSS.m_Count > GS_MAX_SYNC_PET_COUNT || poSS.m_Count < 0) {
			return null;
		}

		for(int i0 = 0; i0 < GS_MAX_SYNC_PET_COUNT; ++ i0) {
			if(i0 >= poSS.m_Count) {
				break;
			}

			poSS.m_PetInfo[i0] = (SPetAppearInfo) DecodeSPetAppearInfo(ref poNetData);
		}

		return poSS;
	}

	/// <summary>
	/// m_State is written before the count, so the decoder has to read it first.
	/// </summary>
	public static int EncodeSC_PET_DISAPPEAR(CMessage msg, ref CNetData poNetData)
	{
		SC_PET_DISAPPEAR poSS = (SC_PET_DISAPPEAR) msg;
		if(poNetData.Add(poSS.m_State) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_Count) == -1) {
			return -1;
		}

		if(poSS.m_Count > GS_MAX_SYNC_PET_COUNT || poSS.m_Count < 0) {
			return -1;
		}

		// Writes one object ID per index below m_Count.
		for(int i0 = 0; i0 < GS_MAX_SYNC_PET_COUNT; ++ i0) {
			if(i0 >= poSS.m_Count) {
				break;
			}

			if(poNetData.Add(poSS.m_ObjID[i0]) == -1) {
				return -1;
			}
		}

		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_PET_DISAPPEAR(ref CNetData poNetData)
	{
		SC_PET_DISAPPEAR poSS = new SC_PET_DISAPPEAR();

		// Reads m_State ahead of the count, matching the encoder.
		if(poNetData.Del(ref poSS.m_State) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_Count) == -1) {
			return null;
		}

		if(poSS.m_Count > GS_MAX_SYNC_PET_COUNT || poSS.m_Count < 0) {
			return null;
		}

		for(int i0 = 0; i0 < GS_MAX_SYNC_PET_COUNT; ++ i0) {
			if(i0 >= poSS.m_Count) {
				break;
			}

			if(poNetData.Del(ref poSS.m_ObjID[i0]) == -1) {
				return null;
			}
		}

		return poSS;
	}

	/// <summary>
	/// Object ID followed by m_Disappear.
	/// </summary>
	public static int EncodeSC_OBJ_DISAPPEAR_FLAG_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_OBJ_DISAPPEAR_FLAG_NTF poSS = (SC_OBJ_DISAPPEAR_FLAG_NTF) msg;
		if(poNetData.Add(poSS.m_ObjID) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_Disappear) == -1) {
			return -1;
		}

		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_OBJ_DISAPPEAR_FLAG_NTF(ref CNetData poNetData)
	{
		SC_OBJ_DISAPPEAR_FLAG_NTF poSS = new SC_OBJ_DISAPPEAR_FLAG_NTF();

		if(poNetData.Del(ref poSS.m_ObjID) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_Disappear) == -1) {
			return null;
		}

		return poSS;
	}

	/// <summary>
	/// Carries only m_Disappear, with no object ID.
	/// </summary>
	public static int EncodeCS_DISAPPEAR_FLAG_NTF(CMessage msg, ref CNetData poNetData)
	{
		CS_DISAPPEAR_FLAG_NTF poSS = (CS_DISAPPEAR_FLAG_NTF) msg;
		if(poNetData.Add(poSS.m_Disappear) == -1) {
			return -1;
		}

		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_DISAPPEAR_FLAG_NTF(ref CNetData poNetData)
	{
		CS_DISAPPEAR_FLAG_NTF poSS = new CS_DISAPPEAR_FLAG_NTF();

		if(poNetData.Del(ref poSS.m_Disappear) == -1) {
			return null;
		}

		return poSS;
	}

	/// <summary>
	/// Object ID, time stamp and type, then the position block. EncodeSC_MOVE_SYNC_NTF has the same
	/// layout.
	/// </summary>
	public static int EncodeCS_MOVE_SYNC_NTF(CMessage msg, ref CNetData poNetData)
	{
		CS_MOVE_SYNC_NTF poSS = (CS_MOVE_SYNC_NTF) msg;
		if(poNetData.Add(poSS.m_ObjID) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_TimeStamp) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_Type) == -1) {
			return -1;
		}

		HeaderProto.EncodeSPosInfo(poSS.m_Position, ref poNetData);
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_MOVE_SYNC_NTF(ref CNetData poNetData)
	{
		CS_MOVE_SYNC_NTF poSS = new CS_MOVE_SYNC_NTF();

		if(poNetData.Del(ref poSS.m_ObjID) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_TimeStamp) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_Type) == -1) {
			return null;
		}

		poSS.m_Position = (HeaderProto.SPosInfo) HeaderProto.DecodeSPosInfo(ref poNetData);
		return poSS;
	}

	/// <summary>
	/// Byte for byte the same layout as EncodeCS_MOVE_SYNC_NTF.
	/// </summary>
	public static int EncodeSC_MOVE_SYNC_NTF(CMessage msg, ref CNetData poNetData)
	{
		SC_MOVE_SYNC_NTF poSS = (SC_MOVE_SYNC_NTF) msg;
		if(poNetData.Add(poSS.m_ObjID) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_TimeStamp) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_Type) == -1) {
			return -1;
		}

		HeaderProto.EncodeSPosInfo(poSS.m_Position, ref poNetData);
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_MOVE_SYNC_NTF(ref CNetData poNetData)
	{
		SC_MOVE_SYNC_NTF poSS = new SC_MOVE_SYNC_NTF();

		if(poNetData.Del(ref poSS.m_ObjID) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_TimeStamp) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_Type) == -1) {
			return null;
		}

		poSS.m_Position = (HeaderProto.SPosInfo) HeaderProto.DecodeSPosInfo(ref poNetData);
		return poSS;
	}

	/// <summary>
	/// Same property-list shape as the tail of CS_SELF_CUR_PRO_NTF, but with an object ID in front
	/// instead of the type fields.
	/// </summary>
	public static int EncodeCSSC_CHAOS_OBJ_PRO_CHANGE_NTF(CMessage msg, ref CNetData poNetData)
	{
		CSSC_CHAOS_OBJ_PRO_CHANGE_NTF poSS = (CSSC_CHAOS_OBJ_PRO_CHANGE_NTF) msg;
		if(poNetData.Add(poSS.m_ObjID) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_Count) == -1) {
			return -1;
		}

		// Keeps the enum block length given to Add at or below 81.
		if(poSS.m_Count > 81) {
			return -1;
		}

		// Writes only the first m_Count enum values.
		if(poNetData.Add(poSS.m_PropertyEnum, (int) poSS.m_Count) == -1) {
			return -1;
		}

		// Also rejects a negative count before the per-index data loop.
		if(poSS.m_Count > 81 || poSS.m_Count < 0) {
			return -1;
		}

		// Writes m_PropertyData[i0] for each index below m_Count, in the same order as the enum
		// block.
		for(int i0 = 0; i0 < 81; ++ i0) {
			if(i0 >= poSS.m_Count) {
				break;
			}

			if(poNetData.Add(poSS.m_PropertyData[i0]) == -1) {
				return -1;
			}
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the object ID, count, enum block and per-index data in encoder order, and returns null
	/// on the first failure.
	/// </summary>
	public static CMessage DecodeCSSC_CHAOS_OBJ_PRO_CHANGE_NTF(ref CNetData poNetData)
	{
		CSSC_CHAOS_OBJ_PRO_CHANGE_NTF poSS = new CSSC_CHAOS_OBJ_PRO_CHANGE_NTF();

		if(poNetData.Del(ref poSS.m_ObjID) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_Count) == -1) {
			return null;
		}

		// Bounds the length passed to Del so no more than 81 enum values are read.
		if(poSS.m_Count > 81) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_PropertyEnum, (int) poSS.m_Count) == -1) {
			return null;
		}

		if(poSS.m_Count > 81 || poSS.m_Count < 0) {
			return null;
		}

		// For example, a count of 3 reads m_PropertyData[0] through [2].
		for(int i0 = 0; i0 < 81; ++ i0) {
			if(i0 >= poSS.m_Count) {
				break;
			}

			if(poNetData.Del(ref poSS.m_PropertyData[i0]) == -1) {
				return null;
			}
		}

		return poSS;
	}

	/// <summary>
	/// Object ID and m_ID only. EncodeCSSC_CHAOS_STOP_ANIMATION_NTF has the same layout.
	/// </summary>
	public static int EncodeCSSC_CHAOS_PLAY_ANIMATION_NTF(CMessage msg, ref CNetData poNetData)
	{
		CSSC_CHAOS_PLAY_ANIMATION_NTF poSS = (CSSC_CHAOS_PLAY_ANIMATION_NTF) msg;
		if(poNetData.Add(poSS.m_ObjID) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_ID) == -1) {
			return -1;
		}

		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCSSC_CHAOS_PLAY_ANIMATION_NTF(ref CNetData poNetData)
	{
		CSSC_CHAOS_PLAY_ANIMATION_NTF poSS = new CSSC_CHAOS_PLAY_ANIMATION_NTF();

		if(poNetData.Del(ref poSS.m_ObjID) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_ID) == -1) {
			return null;
		}

		return poSS;
	}

	/// <summary>
	/// Same two fields, in the same order, as the play-animation message.
	/// </summary>
	public static int EncodeCSSC_CHAOS_STOP_ANIMATION_NTF(CMessage msg, ref CNetData poNetData)
	{
		CSSC_CHAOS_STOP_ANIMATION_NTF poSS = (CSSC_CHAOS_STOP_ANIMATION_NTF) msg;
		if(poNetData.Add(poSS.m_ObjID) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_ID) == -1) {
			return -1;
		}

		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCSSC_CHAOS_STOP_ANIMATION_NTF(ref CNetData poNetData)
	{
		CSSC_CHAOS_STOP_ANIMATION_NTF poSS = new CSSC_CHAOS_STOP_ANIMATION_NTF();

		if(poNetData.Del(ref poSS.m_ObjID) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_ID) == -1) {
			return null;
		}

		return poSS;
	}

	/// <summary>
	/// Object ID, m_ID, the position block, m_Time, then m_BoneName as the trailing string.
	/// </summary>
	public static int EncodeCSSC_CHAOS_PLAY_EFFECT_NTF(CMessage msg, ref CNetData poNetData)
	{
		CSSC_CHAOS_PLAY_EFFECT_NTF poSS = (CSSC_CHAOS_PLAY_EFFECT_NTF) msg;
		if(poNetData.Add(poSS.m_ObjID) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_ID) == -1) {
			return -1;
		}

		HeaderProto.EncodeSPosInfo(poSS.m_Position, ref poNetData);
		if(poNetData.Add(poSS.m_Time) == -1) {
			return -1;
		}

		if(poNetData.AddString(poSS.m_BoneName) == -1) {
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the position block between m_ID and m_Time, and the bone name last with DelString.
	/// </summary>
	public static CMessage DecodeCSSC_CHAOS_PLAY_EFFECT_NTF(ref CNetData poNetData)
	{
		CSSC_CHAOS_PLAY_EFFECT_NTF poSS = new CSSC_CHAOS_PLAY_EFFECT_NTF();

		if(poNetData.Del(ref poSS.m_ObjID) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_ID) == -1) {
			return null;
		}

		poSS.m_Position = (HeaderProto.SPosInfo) HeaderProto.DecodeSPosInfo(ref poNetData);
		if(poNetData.Del(ref poSS.m_Time) == -1) {
			return null;
		}

		if(poNetData.DelString(ref poSS.m_BoneName) == -1) {
			return null;
		}

		return poSS;
	}

	/// <summary>
	/// Four scalar fields in order: object ID, m_ID, m_Time, m_Type. The buff-effect message uses
	/// the same layout.
	/// </summary>
	public static int EncodeCSSC_CHAOS_PLAY_HIT_EFFECT_NTF(CMessage msg, ref CNetData poNetData)
	{
		CSSC_CHAOS_PLAY_HIT_EFFECT_NTF poSS = (CSSC_CHAOS_PLAY_HIT_EFFECT_NTF) msg;
		if(poNetData.Add(poSS.m_ObjID) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_ID) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_Time) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_Type) == -1) {
			return -1;
		}

		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCSSC_CHAOS_PLAY_HIT_EFFECT_NTF(ref CNetData poNetData)
	{
		CSSC_CHAOS_PLAY_HIT_EFFECT_NTF poSS = new CSSC_CHAOS_PLAY_HIT_EFFECT_NTF();

		if(poNetData.Del(ref poSS.m_ObjID) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_ID) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_Time) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_Type) == -1) {
			return null;
		}

		return poSS;
	}

	/// <summary>
	/// Same four fields, in the same order, as the hit-effect message.
	/// </summary>
	public static int EncodeCSSC_CHAOS_PLAY_BUFF_EFFECT_NTF(CMessage msg, ref CNetData poNetData)
	{
		CSSC_CHAOS_PLAY_BUFF_EFFECT_NTF poSS = (CSSC_CHAOS_PLAY_BUFF_EFFECT_NTF) msg;
		if(poNetData.Add(poSS.m_ObjID) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_ID) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_Time) == -1) {
			return -1;
		}

		if(poNetData.Add(poSS.m_Type) == -1) {
			return -1;
		}

		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the four fields in encoder order and returns null if any read fails.
	/// </summary>
	public static CMessage DecodeCSSC_CHAOS_PLAY_BUFF_EFFECT_NTF(ref CNetData poNetData)
	{
		CSSC_CHAOS_PLAY_BUFF_EFFECT_NTF poSS = new CSSC_CHAOS_PLAY_BUFF_EFFECT_NTF();

		if(poNetData.Del(ref poSS.m_ObjID) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_ID) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_Time) == -1) {
			return null;
		}

		if(poNetData.Del(ref poSS.m_Type) == -1) {
			return null;
		}

		return poSS;
	}
}
