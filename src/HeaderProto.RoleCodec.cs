public partial class HeaderProto
{

	/// <summary>
	/// Writes every field of an SRoleBaseInfo into poNetData in one fixed order. It returns -1 at
	/// the first Add that fails, or else the value of GetDataLen once the last field is in.
	/// DecodeSRoleBaseInfo reads the same fields in the same order, so a field added, dropped or
	/// moved here must be changed there too, or every later field is read at the wrong place.
	/// </summary>
	public static int EncodeSRoleBaseInfo(CMessage msg, ref CNetData poNetData)
	{
		// The cast throws if msg is a non-null object of another type, so the caller must pick
		// this encoder to match the message.
		SRoleBaseInfo stSRoleBaseInfo = (SRoleBaseInfo)msg;
		if (poNetData.Add(stSRoleBaseInfo.m_DBID) == -1)
			return -1;
		// The name is the only field written with AddString. All the others go through the Add
		// overload chosen at compile time by the field's declared type, so changing a field's type
		// changes what is written for it.
		if (poNetData.AddString(stSRoleBaseInfo.m_Name) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_SkinColor) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_Sex) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_HairStyle) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_FaceType) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_Level) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_BaseJob) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_Job) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_Attack) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_PVPWins) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_PVPRepute) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_IsOnline) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_VIPLevel) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_Experience) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_NonMoney) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_NonCash) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_Cash) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_HP) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_SP) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_EP) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_MoveSpeed) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_AttSpeed) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_Str) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_Int) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_Dex) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_Sta) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_Fai) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_MaxHP) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_MaxSP) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_HPTick) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_SPTick) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_AtkDmgMin) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_AtkDmgMax) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_Def) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_IceAtt) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_FireAtt) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_PoisonAtt) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_ThunderAtt) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_IceDef) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_FireDef) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_PoisonDef) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_ThunderDef) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_Pierce) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_Hit) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_Dodge) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_Cri) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_Flex) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_CriDmg) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_CriDmgDef) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_BodySize) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_AttSize) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_AttSpeedModPer) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_MoveSpeedModPer) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_PiercePer) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_HitPer) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_DodgePer) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_CriPer) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_FlexPer) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_MaxEP) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_AP) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_MaxAP) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_ExpPer) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_MoneyPer) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_MilitaryLevel) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_WithHat) == -1)
			return -1;
		if (poNetData.Add(stSRoleBaseInfo.m_WithAvatar) == -1)
			return -1;
		// A return of 0 or more means success and -1 means failure. Nothing here takes back the
		// fields added before a failing one.
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Builds a new SRoleBaseInfo and fills it field by field from poNetData through ref arguments,
	/// in the order EncodeSRoleBaseInfo writes them. The first Del or DelString that returns -1
	/// ends the read with null and the half-filled object is dropped. Callers therefore get either
	/// a whole record or null.
	/// </summary>
	public static CMessage DecodeSRoleBaseInfo(ref CNetData poNetData)
	{
		SRoleBaseInfo stSRoleBaseInfo = new SRoleBaseInfo();
		if (poNetData.Del(ref stSRoleBaseInfo.m_DBID) == -1)
			return null;
		// DelString pairs with the AddString on the encode side; each field must be read with the
		// same kind of call it was written with.
		if (poNetData.DelString(ref stSRoleBaseInfo.m_Name) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_SkinColor) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_Sex) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_HairStyle) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_FaceType) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_Level) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_BaseJob) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_Job) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_Attack) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_PVPWins) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_PVPRepute) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_IsOnline) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_VIPLevel) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_Experience) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_NonMoney) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_NonCash) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_Cash) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_HP) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_SP) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_EP) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_MoveSpeed) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_AttSpeed) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_Str) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_Int) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_Dex) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_Sta) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_Fai) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_MaxHP) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_MaxSP) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_HPTick) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_SPTick) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_AtkDmgMin) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_AtkDmgMax) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_Def) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_IceAtt) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_FireAtt) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_PoisonAtt) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_ThunderAtt) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_IceDef) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_FireDef) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_PoisonDef) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_ThunderDef) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_Pierce) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_Hit) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_Dodge) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_Cri) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_Flex) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_CriDmg) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_CriDmgDef) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_BodySize) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_AttSize) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_AttSpeedModPer) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_MoveSpeedModPer) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_PiercePer) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_HitPer) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_DodgePer) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_CriPer) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_FlexPer) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_MaxEP) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_AP) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_MaxAP) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_ExpPer) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_MoneyPer) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_MilitaryLevel) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_WithHat) == -1)
			return null;
		if (poNetData.Del(ref stSRoleBaseInfo.m_WithAvatar) == -1)
			return null;
		// Reached only when every field was read; any bytes left in poNetData after the last field
		// are not checked here.
		return stSRoleBaseInfo;
	}

	/// <summary>
	/// Writes a count followed by that many SXITEM records, each through EncodeSXITEM. The count
	/// goes into the buffer first and is then checked: 0 to 29 are accepted, and 30 or more returns
	/// -1 before any item is written. A count of 0 writes the count alone.
	/// </summary>
	public static int EncodeSRSRoleEquipData(CMessage msg, ref CNetData poNetData)
	{
		SRSRoleEquipData stSRSRoleEquipData = (SRSRoleEquipData)msg;
		if (poNetData.Add(stSRSRoleEquipData.m_Count) == -1)
			return -1;
		if (stSRSRoleEquipData.m_Count > 29)
			return -1;
		// With m_Count = 3, m_EquipInfo[0] to [2] are encoded in index order and the later slots
		// are never touched.
		for (int i = 0; i < stSRSRoleEquipData.m_Count; i++)
		{
			if (EncodeSXITEM(stSRSRoleEquipData.m_EquipInfo[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the count and returns null for any value over 29 before reading items, then decodes
	/// that many SXITEM records into m_EquipInfo. The loop has no bounds check of its own, so the
	/// array must have room for every count the limit lets through.
	/// </summary>
	public static CMessage DecodeSRSRoleEquipData(ref CNetData poNetData)
	{
		SRSRoleEquipData stSRSRoleEquipData = new SRSRoleEquipData();
		if (poNetData.Del(ref stSRSRoleEquipData.m_Count) == -1)
			return null;
		if (stSRSRoleEquipData.m_Count > 29)
			return null;
		for (int i = 0; i < stSRSRoleEquipData.m_Count; i++)
		{
			stSRSRoleEquipData.m_EquipInfo[i] = (SXITEM)DecodeSXITEM(ref poNetData);
			// DecodeSXITEM gives null on a failed read, and casting null to SXITEM is allowed. The
			// failure therefore shows up here as a null slot, and the whole decode returns null.
			if (stSRSRoleEquipData.m_EquipInfo[i] == null)
				return null;
		}
		return stSRSRoleEquipData;
	}

	/// <summary>
	/// Same layout as the equip list but with a limit of 6: a count, then that many SFriendPetInfo
	/// records through EncodeSFriendPetInfo. A count of 7 or more returns -1.
	/// </summary>
	public static int EncodeSRSRolePetData(CMessage msg, ref CNetData poNetData)
	{
		SRSRolePetData stSRSRolePetData = (SRSRolePetData)msg;
		if (poNetData.Add(stSRSRolePetData.m_Count) == -1)
			return -1;
		if (stSRSRolePetData.m_Count > 6)
			return -1;
		for (int i = 0; i < stSRSRolePetData.m_Count; i++)
		{
			if (EncodeSFriendPetInfo(stSRSRolePetData.m_PetInfo[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Mirror of the pet encoder. A count over 6 gives null, and so does any pet record that fails
	/// to decode, so a partly read pet list is never returned.
	/// </summary>
	public static CMessage DecodeSRSRolePetData(ref CNetData poNetData)
	{
		SRSRolePetData stSRSRolePetData = new SRSRolePetData();
		if (poNetData.Del(ref stSRSRolePetData.m_Count) == -1)
			return null;
		if (stSRSRolePetData.m_Count > 6)
			return null;
		for (int i = 0; i < stSRSRolePetData.m_Count; i++)
		{
			stSRSRolePetData.m_PetInfo[i] = (SFriendPetInfo)DecodeSFriendPetInfo(ref poNetData);
			if (stSRSRolePetData.m_PetInfo[i] == null)
				return null;
		}
		return stSRSRolePetData;
	}

	/// <summary>
	/// Carries one field, m_IsOnline; the result is -1 or the value of GetDataLen after that field.
	/// </summary>
	public static int EncodeSRSRoleOnlineData(CMessage msg, ref CNetData poNetData)
	{
		SRSRoleOnlineData stSRSRoleOnlineData = (SRSRoleOnlineData)msg;
		if (poNetData.Add(stSRSRoleOnlineData.m_IsOnline) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSRSRoleOnlineData(ref CNetData poNetData)
	{
		SRSRoleOnlineData stSRSRoleOnlineData = new SRSRoleOnlineData();
		if (poNetData.Del(ref stSRSRoleOnlineData.m_IsOnline) == -1)
			return null;
		return stSRSRoleOnlineData;
	}

	/// <summary>
	/// Hands the whole payload to the SSkillInfos encoder and only swaps its success result for
	/// GetDataLen, so this message is written exactly as an SSkillInfos.
	/// </summary>
	public static int EncodeSRSRoleSkillData(CMessage msg, ref CNetData poNetData)
	{
		SRSRoleSkillData stSRSRoleSkillData = (SRSRoleSkillData)msg;
		if (EncodeSSkillInfos(stSRSRoleSkillData.m_Skills, ref poNetData) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSRSRoleSkillData(ref CNetData poNetData)
	{
		SRSRoleSkillData stSRSRoleSkillData = new SRSRoleSkillData();
		// A null from DecodeSSkillInfos passes through the cast and ends the decode with null.
		stSRSRoleSkillData.m_Skills = (SSkillInfos)DecodeSSkillInfos(ref poNetData);
		if (stSRSRoleSkillData.m_Skills == null)
			return null;
		return stSRSRoleSkillData;
	}

	/// <summary>
	/// Four fields in the order m_Level, m_Kill, m_MaxCombolKill, m_Point; DecodeSRSRoleChaosData
	/// reads them back in that same order.
	/// </summary>
	public static int EncodeSRSRoleChaosData(CMessage msg, ref CNetData poNetData)
	{
		SRSRoleChaosData stSRSRoleChaosData = (SRSRoleChaosData)msg;
		if (poNetData.Add(stSRSRoleChaosData.m_Level) == -1)
			return -1;
		if (poNetData.Add(stSRSRoleChaosData.m_Kill) == -1)
			return -1;
		if (poNetData.Add(stSRSRoleChaosData.m_MaxCombolKill) == -1)
			return -1;
		if (poNetData.Add(stSRSRoleChaosData.m_Point) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSRSRoleChaosData(ref CNetData poNetData)
	{
		SRSRoleChaosData stSRSRoleChaosData = new SRSRoleChaosData();
		if (poNetData.Del(ref stSRSRoleChaosData.m_Level) == -1)
			return null;
		if (poNetData.Del(ref stSRSRoleChaosData.m_Kill) == -1)
			return null;
		if (poNetData.Del(ref stSRSRoleChaosData.m_MaxCombolKill) == -1)
			return null;
		if (poNetData.Del(ref stSRSRoleChaosData.m_Point) == -1)
			return null;
		return stSRSRoleChaosData;
	}


	/// <summary>
	/// Writes a type tag and then only the member of m_Property that the tag selects, so the tag
	/// decides both what is sent and how the reader treats the bytes after it. For example, m_Type
	/// = 3 writes the tag, then m_Property.m_Pet through EncodeSRSRolePetData, and returns that
	/// encoder's result unchanged.
	/// </summary>
	public static int EncodeSRSRoleProperty(CMessage msg, ref CNetData poNetData)
	{
		SRSRoleProperty stSRSRoleProperty = (SRSRoleProperty)msg;
		if (poNetData.Add(stSRSRoleProperty.m_Type) == -1)
			return -1;
		URSRoleProperty stURSRoleProperty = stSRSRoleProperty.m_Property;
		// Tags 0 to 6 map to the seven members below. Any other tag returns -1, after the tag
		// itself has already been added.
		switch (stSRSRoleProperty.m_Type)
		{
			case 0:
				return EncodeSRSNull(stURSRoleProperty.m_Null, ref poNetData);
			case 1:
				// Tag 1 sends m_Base through EncodeSRSRoleBaseData, an encoder other than
				// EncodeSRoleBaseInfo above.
				return EncodeSRSRoleBaseData(stURSRoleProperty.m_Base, ref poNetData);
			case 2:
				return EncodeSRSRoleEquipData(stURSRoleProperty.m_Equip, ref poNetData);
			case 3:
				return EncodeSRSRolePetData(stURSRoleProperty.m_Pet, ref poNetData);
			case 4:
				return EncodeSRSRoleOnlineData(stURSRoleProperty.m_Online, ref poNetData);
			case 5:
				return EncodeSRSRoleSkillData(stURSRoleProperty.m_Skill, ref poNetData);
			case 6:
				return EncodeSRSRoleChaosData(stURSRoleProperty.m_Chaos, ref poNetData);
			default:
				return -1;
		}
	}

	/// <summary>
	/// Reads the tag, then decodes only the member it selects into m_Property; the other members
	/// keep whatever the new object gave them. An unknown tag, or a member that fails to decode,
	/// gives null.
	/// </summary>
	public static CMessage DecodeSRSRoleProperty(ref CNetData poNetData)
	{
		SRSRoleProperty stSRSRoleProperty = new SRSRoleProperty();
		if (poNetData.Del(ref stSRSRoleProperty.m_Type) == -1)
			return null;
		URSRoleProperty stURSRoleProperty = stSRSRoleProperty.m_Property;
		CMessage oProperty;
		switch (stSRSRoleProperty.m_Type)
		{
			case 0:
				// The chained assignment stores the decoded member and also keeps it in oProperty,
				// so one null check after the switch covers all seven cases.
				oProperty = stURSRoleProperty.m_Null = (SRSNull)DecodeSRSNull(ref poNetData);
				break;
			case 1:
				oProperty = stURSRoleProperty.m_Base = (SRSRoleBaseData)DecodeSRSRoleBaseData(ref poNetData);
				break;
			case 2:
				oProperty = stURSRoleProperty.m_Equip = (SRSRoleEquipData)DecodeSRSRoleEquipData(ref poNetData);
				break;
			case 3:
				oProperty = stURSRoleProperty.m_Pet = (SRSRolePetData)DecodeSRSRolePetData(ref poNetData);
				break;
			case 4:
				oProperty = stURSRoleProperty.m_Online = (SRSRoleOnlineData)DecodeSRSRoleOnlineData(ref poNetData);
				break;
			case 5:
				oProperty = stURSRoleProperty.m_Skill = (SRSRoleSkillData)DecodeSRSRoleSkillData(ref poNetData);
				break;
			case 6:
				oProperty = stURSRoleProperty.m_Chaos = (SRSRoleChaosData)DecodeSRSRoleChaosData(ref poNetData);
				break;
			default:
				// An unknown tag stops the read here, before any payload is read.
				return null;
		}
		if (oProperty == null)
			return null;
		return stSRSRoleProperty;
	}

	public partial class SXITEMS : CMessage
	{
		/// <summary>
		/// A ushort count kept beside the array; nothing in this class ties its value to the
		/// array's length.
		/// </summary>
		public ushort m_ItemCount;
		/// <summary>
		/// Allocated with MAX_ITEM_COUNT slots when the object is built; each slot is null until
		/// something fills it.
		/// </summary>
		public SXITEM[] m_Items = new SXITEM[MAX_ITEM_COUNT];
	}
}
