public partial class HeaderProto
{
	/// <summary>
	/// Length-plus-buffer holder. m_Data is MAX_BIGBLOB_LEN bytes and m_Len is a ushort, so no
	/// length above 65535 can be held.
	/// </summary>
	public class SBigBlob : CMessage
	{
		public ushort m_Len;
		public byte[] m_Data = new byte[MAX_BIGBLOB_LEN];
	}

	/// <summary>
	/// Same shape as SBigBlob, with a MAX_MEDIUMBLOB_LEN buffer.
	/// </summary>
	public class SMediumBlob : CMessage
	{
		public ushort m_Len;
		public byte[] m_Data = new byte[MAX_MEDIUMBLOB_LEN];
	}

	/// <summary>
	/// Same shape again, sized by MAX_BIG_MORE_BLOB_LEN; the length is still a ushort.
	/// </summary>
	public class SBigMoreBlob : CMessage
	{
		public ushort m_Len;
		public byte[] m_Data = new byte[MAX_BIG_MORE_BLOB_LEN];
	}

	/// <summary>
	/// The only blob here with a uint length, so its length can exceed the ushort range of the
	/// other three.
	/// </summary>
	public class SEXBigBlob : CMessage
	{
		public uint m_Len;
		public byte[] m_Data = new byte[MAX_EXEBIGBLOB_LEN];
	}

	/// <summary>
	/// Slot and star count are single bytes; the two template ids are ints.
	/// </summary>
	public class SEquipInfo : CMessage
	{
		public byte m_Slot;
		public int m_TemplateId;
		public int m_HuanhuaTemplateId;
		public byte m_StarCount;
	}

	/// <summary>
	/// m_createtime is a fixed 20-byte buffer, held apart from the ulong login and logout times.
	/// </summary>
	public class SRoleInfo : CMessage
	{
		public ulong m_DBRoleId;
		public byte[] m_RoleName = new byte[ROLE_NAME_LEN];
		public int m_Level;
		public byte m_BaseJob;
		public byte m_Job;
		public byte m_Gender;
		public byte m_SkinColor;
		public byte m_HairStyle;
		public byte m_FaceType;
		public byte[] m_createtime = new byte[20];
		public ulong m_LastLoginTime;
		public ulong m_LastLogoutTime;
		public int m_SceneId;
		public int m_InstanceSceneId;
		public int m_LatestSceneId;
		public int m_LatestInstanceSceneId;
	}

	public class SInstanceLineInfo : CMessage
	{
		public uint m_InstanceID;
		public int m_LineID;
		public int m_RoleCount;
	}

	/// <summary>
	/// m_Count is how many of the MAX_SCENE_LINE_COUNT line slots are used; the array starts as
	/// null references.
	/// </summary>
	public class SSceneLineInfo : CMessage
	{
		public int m_SceneTemplateID;
		public int m_Count;
		public SInstanceLineInfo[] m_LineInfo = new SInstanceLineInfo[MAX_SCENE_LINE_COUNT];
	}

	public class SXGEM : CMessage
	{
		public int m_TID;
	}

	public class SXSAP : CMessage
	{
		public int m_SID;
	}

	/// <summary>
	/// m_GEMCount, m_RDCount and m_RDCount2 are single bytes paired with the arrays after them.
	/// m_RD and m_RD2 share one element type and the capacity MAX_RD_COUNT.
	/// </summary>
	public class SXITEM : CMessage
	{
		public ulong m_UID;
		public int m_TID;
		public int m_UP;
		public int m_CT;
		public int m_EXP;
		public byte m_LK;
		public byte m_GEMCount;
		public SXGEM[] m_GEM = new SXGEM[MAX_GEM_COUNT];
		public byte m_RDCount;
		public SXSAP[] m_RD = new SXSAP[MAX_RD_COUNT];
		public byte m_RDCount2;
		public SXSAP[] m_RD2 = new SXSAP[MAX_RD_COUNT];
	}

	/// <summary>
	/// Four-field pet summary; m_TID is uint while the rest are int.
	/// </summary>
	public class SSimplePetInfo : CMessage
	{
		public uint m_TID;
		public int m_UP;
		public int m_LV;
		public int m_Br;
	}

	/// <summary>
	/// Writes m_TID, m_UP, m_LV and m_Br in that order. SAssistFriendInfo sends
	/// MAX_FRIENDS_PET_COUNT of these back to back with no count.
	/// </summary>
	public static int EncodeSSimplePetInfo(CMessage msg, ref CNetData poNetData)
	{
		SSimplePetInfo stSSimplePetInfo = (SSimplePetInfo)msg;
		if (poNetData.Add(stSSimplePetInfo.m_TID) == -1)
			return -1;
		if (poNetData.Add(stSSimplePetInfo.m_UP) == -1)
			return -1;
		if (poNetData.Add(stSSimplePetInfo.m_LV) == -1)
			return -1;
		if (poNetData.Add(stSSimplePetInfo.m_Br) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the fields back in the encoder's order; the first failing Del gives null.
	/// </summary>
	public static CMessage DecodeSSimplePetInfo(ref CNetData poNetData)
	{
		SSimplePetInfo stSSimplePetInfo = new SSimplePetInfo();
		if (poNetData.Del(ref stSSimplePetInfo.m_TID) == -1)
			return null;
		if (poNetData.Del(ref stSSimplePetInfo.m_UP) == -1)
			return null;
		if (poNetData.Del(ref stSSimplePetInfo.m_LV) == -1)
			return null;
		if (poNetData.Del(ref stSSimplePetInfo.m_Br) == -1)
			return null;
		return stSSimplePetInfo;
	}

	/// <summary>
	/// Two ints, carried as the last part of SRoleRsServerInfo.
	/// </summary>
	public class SChaosRank : CMessage
	{
		public int m_TotalKill;
		public int m_CombolKill;
	}

	public static int EncodeSChaosRank(CMessage msg, ref CNetData poNetData)
	{
		SChaosRank stSChaosRank = (SChaosRank)msg;
		if (poNetData.Add(stSChaosRank.m_TotalKill) == -1)
			return -1;
		if (poNetData.Add(stSChaosRank.m_CombolKill) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSChaosRank(ref CNetData poNetData)
	{
		SChaosRank stSChaosRank = new SChaosRank();
		if (poNetData.Del(ref stSChaosRank.m_TotalKill) == -1)
			return null;
		if (poNetData.Del(ref stSChaosRank.m_CombolKill) == -1)
			return null;
		return stSChaosRank;
	}

	/// <summary>
	/// One guild tech entry, an id and a level, used as the item type of SRSGuildTechs.
	/// </summary>
	public class SRSGuildTech : CMessage
	{
		public int m_TechID;
		public int m_Level;
	}

	public static int EncodeSRSGuildTech(CMessage msg, ref CNetData poNetData)
	{
		SRSGuildTech stSRSGuildTech = (SRSGuildTech)msg;
		if (poNetData.Add(stSRSGuildTech.m_TechID) == -1)
			return -1;
		if (poNetData.Add(stSRSGuildTech.m_Level) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSRSGuildTech(ref CNetData poNetData)
	{
		SRSGuildTech stSRSGuildTech = new SRSGuildTech();
		if (poNetData.Del(ref stSRSGuildTech.m_TechID) == -1)
			return null;
		if (poNetData.Del(ref stSRSGuildTech.m_Level) == -1)
			return null;
		return stSRSGuildTech;
	}

	/// <summary>
	/// Count-prefixed list of up to MAX_GUILD_TECH_COUNT entries, nested inside SRoleRsServerInfo.
	/// </summary>
	public class SRSGuildTechs : CMessage
	{
		public int m_Count;
		public SRSGuildTech[] m_GuildTechs = new SRSGuildTech[MAX_GUILD_TECH_COUNT];
	}

	/// <summary>
	/// The count goes out first and is then checked against 0..MAX_GUILD_TECH_COUNT. A rejected
	/// count returns -1 after the count is already appended, and that also fails the enclosing
	/// EncodeSRoleRsServerInfo.
	/// </summary>
	public static int EncodeSRSGuildTechs(CMessage msg, ref CNetData poNetData)
	{
		SRSGuildTechs stSRSGuildTechs = (SRSGuildTechs)msg;
		if (poNetData.Add(stSRSGuildTechs.m_Count) == -1)
			return -1;
		if (stSRSGuildTechs.m_Count > MAX_GUILD_TECH_COUNT || stSRSGuildTechs.m_Count < 0)
			return -1;
		for (int i = 0; i < stSRSGuildTechs.m_Count; i++)
		{
			if (EncodeSRSGuildTech(stSRSGuildTechs.m_GuildTechs[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// A count outside 0..MAX_GUILD_TECH_COUNT or a failing entry returns null, which makes
	/// DecodeSRoleRsServerInfo return null as well.
	/// </summary>
	public static CMessage DecodeSRSGuildTechs(ref CNetData poNetData)
	{
		SRSGuildTechs stSRSGuildTechs = new SRSGuildTechs();
		if (poNetData.Del(ref stSRSGuildTechs.m_Count) == -1)
			return null;
		if (stSRSGuildTechs.m_Count > MAX_GUILD_TECH_COUNT || stSRSGuildTechs.m_Count < 0)
			return null;
		for (int i = 0; i < stSRSGuildTechs.m_Count; i++)
		{
			stSRSGuildTechs.m_GuildTechs[i] = (SRSGuildTech)DecodeSRSGuildTech(ref poNetData);
			if (stSRSGuildTechs.m_GuildTechs[i] == null)
				return null;
		}
		return stSRSGuildTechs;
	}

	/// <summary>
	/// Field-less; its codecs read and write nothing.
	/// </summary>
	public class SRobotBuffs : CMessage
	{
	}

	public static int EncodeSRobotBuffs(CMessage msg, ref CNetData poNetData)
	{
		SRobotBuffs stSRobotBuffs = (SRobotBuffs)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSRobotBuffs(ref CNetData poNetData)
	{
		SRobotBuffs stSRobotBuffs = new SRobotBuffs();
		return stSRobotBuffs;
	}

	/// <summary>
	/// Aggregate role block. Every member is constructed up front, so a new instance has no null
	/// members until one is replaced.
	/// </summary>
	public class SRoleRsServerInfo : CMessage
	{
		public SRoleBaseInfo m_BaseInfo = new SRoleBaseInfo();
		public SRSRoleEquipData m_Equip = new SRSRoleEquipData();
		public SSkillInfos m_Skills = new SSkillInfos();
		public SRSBPets m_BattlePets = new SRSBPets();
		public SRSGuildTechs m_GuildTech = new SRSGuildTechs();
		public SKYRANK m_SkyRank = new SKYRANK();
		public SChaosRank m_ChaosRank = new SChaosRank();
	}

	/// <summary>
	/// Writes the seven parts in fixed order: base info, equipment, skills, battle pets, guild
	/// techs, sky rank, chaos rank. Nothing separates the parts, so the decoder stays aligned only
	/// if each nested decoder reads exactly what its encoder wrote. The first part that fails
	/// returns -1.
	/// </summary>
	public static int EncodeSRoleRsServerInfo(CMessage msg, ref CNetData poNetData)
	{
		SRoleRsServerInfo stSRoleRsServerInfo = (SRoleRsServerInfo)msg;
		if (EncodeSRoleBaseInfo(stSRoleRsServerInfo.m_BaseInfo, ref poNetData) == -1)
			return -1;
		if (EncodeSRSRoleEquipData(stSRoleRsServerInfo.m_Equip, ref poNetData) == -1)
			return -1;
		if (EncodeSSkillInfos(stSRoleRsServerInfo.m_Skills, ref poNetData) == -1)
			return -1;
		if (EncodeSRSBPets(stSRoleRsServerInfo.m_BattlePets, ref poNetData) == -1)
			return -1;
		if (EncodeSRSGuildTechs(stSRoleRsServerInfo.m_GuildTech, ref poNetData) == -1)
			return -1;
		if (EncodeSKYRANK(stSRoleRsServerInfo.m_SkyRank, ref poNetData) == -1)
			return -1;
		if (EncodeSChaosRank(stSRoleRsServerInfo.m_ChaosRank, ref poNetData) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Decodes the parts in the same order, replacing each default member with the decoded one. A
	/// null from any part aborts with null, so a caller never receives a block with some parts
	/// decoded and others left at their defaults.
	/// </summary>
	public static CMessage DecodeSRoleRsServerInfo(ref CNetData poNetData)
	{
		SRoleRsServerInfo stSRoleRsServerInfo = new SRoleRsServerInfo();
		stSRoleRsServerInfo.m_BaseInfo = (SRoleBaseInfo)DecodeSRoleBaseInfo(ref poNetData);
		if (stSRoleRsServerInfo.m_BaseInfo == null)
			return null;
		stSRoleRsServerInfo.m_Equip = (SRSRoleEquipData)DecodeSRSRoleEquipData(ref poNetData);
		if (stSRoleRsServerInfo.m_Equip == null)
			return null;
		stSRoleRsServerInfo.m_Skills = (SSkillInfos)DecodeSSkillInfos(ref poNetData);
		if (stSRoleRsServerInfo.m_Skills == null)
			return null;
		stSRoleRsServerInfo.m_BattlePets = (SRSBPets)DecodeSRSBPets(ref poNetData);
		if (stSRoleRsServerInfo.m_BattlePets == null)
			return null;
		stSRoleRsServerInfo.m_GuildTech = (SRSGuildTechs)DecodeSRSGuildTechs(ref poNetData);
		if (stSRoleRsServerInfo.m_GuildTech == null)
			return null;
		stSRoleRsServerInfo.m_SkyRank = (SKYRANK)DecodeSKYRANK(ref poNetData);
		if (stSRoleRsServerInfo.m_SkyRank == null)
			return null;
		stSRoleRsServerInfo.m_ChaosRank = (SChaosRank)DecodeSChaosRank(ref poNetData);
		if (stSRoleRsServerInfo.m_ChaosRank == null)
			return null;
		return stSRoleRsServerInfo;
	}

	/// <summary>
	/// Two int flags followed by a full role block.
	/// </summary>
	public class STeamRoleInfo : CMessage
	{
		public int m_IsHost;
		public int m_ReadyStatus;
		public SRoleRsServerInfo m_Role = new SRoleRsServerInfo();
	}

	/// <summary>
	/// m_IsHost and m_ReadyStatus precede the nested role, and DecodeSTeamRoleInfo depends on that
	/// order.
	/// </summary>
	public static int EncodeSTeamRoleInfo(CMessage msg, ref CNetData poNetData)
	{
		STeamRoleInfo stSTeamRoleInfo = (STeamRoleInfo)msg;
		if (poNetData.Add(stSTeamRoleInfo.m_IsHost) == -1)
			return -1;
		if (poNetData.Add(stSTeamRoleInfo.m_ReadyStatus) == -1)
			return -1;
		if (EncodeSRoleRsServerInfo(stSTeamRoleInfo.m_Role, ref poNetData) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSTeamRoleInfo(ref CNetData poNetData)
	{
		STeamRoleInfo stSTeamRoleInfo = new STeamRoleInfo();
		if (poNetData.Del(ref stSTeamRoleInfo.m_IsHost) == -1)
			return null;
		if (poNetData.Del(ref stSTeamRoleInfo.m_ReadyStatus) == -1)
			return null;
		stSTeamRoleInfo.m_Role = (SRoleRsServerInfo)DecodeSRoleRsServerInfo(ref poNetData);
		if (stSTeamRoleInfo.m_Role == null)
			return null;
		return stSTeamRoleInfo;
	}

	/// <summary>
	/// Sends only the base info, unlike SRoleRsServerInfo, which adds equipment, skills and the
	/// rest.
	/// </summary>
	public class SAssistRsRoleInfo : CMessage
	{
		public SRoleBaseInfo m_BaseInfo = new SRoleBaseInfo();
	}

	public static int EncodeSAssistRsRoleInfo(CMessage msg, ref CNetData poNetData)
	{
		SAssistRsRoleInfo stSAssistRsRoleInfo = (SAssistRsRoleInfo)msg;
		if (EncodeSRoleBaseInfo(stSAssistRsRoleInfo.m_BaseInfo, ref poNetData) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSAssistRsRoleInfo(ref CNetData poNetData)
	{
		SAssistRsRoleInfo stSAssistRsRoleInfo = new SAssistRsRoleInfo();
		stSAssistRsRoleInfo.m_BaseInfo = (SRoleBaseInfo)DecodeSRoleBaseInfo(ref poNetData);
		if (stSAssistRsRoleInfo.m_BaseInfo == null)
			return null;
		return stSAssistRsRoleInfo;
	}

	/// <summary>
	/// Friend summary with a fixed-length pet array that the constructor fills.
	/// </summary>
	public class SAssistFriendInfo : CMessage
	{
		/// <summary>
		/// Fills every pet slot with a default SSimplePetInfo, because the encoder writes all
		/// MAX_FRIENDS_PET_COUNT slots unconditionally. A slot left null would throw
		/// NullReferenceException when encoded.
		/// </summary>
		public SAssistFriendInfo()
		{
			for (int i = 0; i < MAX_FRIENDS_PET_COUNT; i++)
				m_PetInfo[i] = new SSimplePetInfo();
		}

		public ulong m_RoleDBID;
		public byte[] m_Name = new byte[ROLE_NAME_LEN];
		public int m_Sex;
		public int m_SkinColor;
		public int m_HairStyle;
		public int m_Job;
		public ushort m_Level;
		public ushort m_MiLevel;
		public uint m_Attack;
		/// <summary>
		/// Field initializers run before the constructor body, so this array already exists when
		/// the constructor's loop fills it.
		/// </summary>
		public SSimplePetInfo[] m_PetInfo = new SSimplePetInfo[MAX_FRIENDS_PET_COUNT];
	}

	/// <summary>
	/// Sends the scalars first, including two ushort levels and a uint attack. It then sends
	/// exactly MAX_FRIENDS_PET_COUNT pets with no count prefix, so both sides must agree on that
	/// constant.
	/// </summary>
	public static int EncodeSAssistFriendInfo(CMessage msg, ref CNetData poNetData)
	{
		SAssistFriendInfo stSAssistFriendInfo = (SAssistFriendInfo)msg;
		if (poNetData.Add(stSAssistFriendInfo.m_RoleDBID) == -1)
			return -1;
		if (poNetData.AddString(stSAssistFriendInfo.m_Name) == -1)
			return -1;
		if (poNetData.Add(stSAssistFriendInfo.m_Sex) == -1)
			return -1;
		if (poNetData.Add(stSAssistFriendInfo.m_SkinColor) == -1)
			return -1;
		if (poNetData.Add(stSAssistFriendInfo.m_HairStyle) == -1)
			return -1;
		if (poNetData.Add(stSAssistFriendInfo.m_Job) == -1)
			return -1;
		if (poNetData.Add(stSAssistFriendInfo.m_Level) == -1)
			return -1;
		if (poNetData.Add(stSAssistFriendInfo.m_MiLevel) == -1)
			return -1;
		if (poNetData.Add(stSAssistFriendInfo.m_Attack) == -1)
			return -1;
		for (int i = 0; i < MAX_FRIENDS_PET_COUNT; i++)
		{
			if (EncodeSSimplePetInfo(stSAssistFriendInfo.m_PetInfo[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Overwrites the constructor's default pets slot by slot. If one pet fails, null is returned
	/// and the partly filled object is dropped.
	/// </summary>
	public static CMessage DecodeSAssistFriendInfo(ref CNetData poNetData)
	{
		SAssistFriendInfo stSAssistFriendInfo = new SAssistFriendInfo();
		if (poNetData.Del(ref stSAssistFriendInfo.m_RoleDBID) == -1)
			return null;
		if (poNetData.DelString(ref stSAssistFriendInfo.m_Name) == -1)
			return null;
		if (poNetData.Del(ref stSAssistFriendInfo.m_Sex) == -1)
			return null;
		if (poNetData.Del(ref stSAssistFriendInfo.m_SkinColor) == -1)
			return null;
		if (poNetData.Del(ref stSAssistFriendInfo.m_HairStyle) == -1)
			return null;
		if (poNetData.Del(ref stSAssistFriendInfo.m_Job) == -1)
			return null;
		if (poNetData.Del(ref stSAssistFriendInfo.m_Level) == -1)
			return null;
		if (poNetData.Del(ref stSAssistFriendInfo.m_MiLevel) == -1)
			return null;
		if (poNetData.Del(ref stSAssistFriendInfo.m_Attack) == -1)
			return null;
		for (int i = 0; i < MAX_FRIENDS_PET_COUNT; i++)
		{
			stSAssistFriendInfo.m_PetInfo[i] = (SSimplePetInfo)DecodeSSimplePetInfo(ref poNetData);
			if (stSAssistFriendInfo.m_PetInfo[i] == null)
				return null;
		}
		return stSAssistFriendInfo;
	}

	/// <summary>
	/// A ulong team id and a role name, then three ints.
	/// </summary>
	public class SSimpleTeamInfo : CMessage
	{
		public ulong m_TeamID;
		public byte[] m_RoleName = new byte[ROLE_NAME_LEN];
		public int m_SceneID;
		public int m_CurCount;
		public int m_MaxCount;
	}

	/// <summary>
	/// Writes the five fields in declaration order; DecodeSSimpleTeamInfo reads them back in the
	/// same order.
	/// </summary>
	public static int EncodeSSimpleTeamInfo(CMessage msg, ref CNetData poNetData)
	{
		SSimpleTeamInfo stSSimpleTeamInfo = (SSimpleTeamInfo)msg;
		if (poNetData.Add(stSSimpleTeamInfo.m_TeamID) == -1)
			return -1;
		if (poNetData.AddString(stSSimpleTeamInfo.m_RoleName) == -1)
			return -1;
		if (poNetData.Add(stSSimpleTeamInfo.m_SceneID) == -1)
			return -1;
		if (poNetData.Add(stSSimpleTeamInfo.m_CurCount) == -1)
			return -1;
		if (poNetData.Add(stSSimpleTeamInfo.m_MaxCount) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSSimpleTeamInfo(ref CNetData poNetData)
	{
		SSimpleTeamInfo stSSimpleTeamInfo = new SSimpleTeamInfo();
		if (poNetData.Del(ref stSSimpleTeamInfo.m_TeamID) == -1)
			return null;
		if (poNetData.DelString(ref stSSimpleTeamInfo.m_RoleName) == -1)
			return null;
		if (poNetData.Del(ref stSSimpleTeamInfo.m_SceneID) == -1)
			return null;
		if (poNetData.Del(ref stSSimpleTeamInfo.m_CurCount) == -1)
			return null;
		if (poNetData.Del(ref stSSimpleTeamInfo.m_MaxCount) == -1)
			return null;
		return stSSimpleTeamInfo;
	}
}
