public partial class HeaderProto
{
	/// <summary>
	/// Activity config record for the network. The encode and decode functions below move its
	/// fields in declaration order, with the date text as a 64-byte buffer.
	/// </summary>
	public class SActivityConfig : CMessage
	{
		public int m_ID;
		public byte m_Open;
		public ulong m_OpenTime;
		public ulong m_CloseTime;
		public byte[] m_DateText = new byte[64];
	}

	/// <summary>
	/// Appends the fields to poNetData one at a time. The first Add that reports -1 ends the call
	/// with -1; otherwise it returns poNetData.GetDataLen() after the last field.
	/// </summary>
	public static int EncodeSActivityConfig(CMessage msg, ref CNetData poNetData)
	{
		SActivityConfig stSActivityConfig = (SActivityConfig)msg;
		// This order of writes is the wire layout. DecodeSActivityConfig reads in exactly this
		// order, so adding, removing or reordering a field has to be done in both functions
		// together.
		if (poNetData.Add(stSActivityConfig.m_ID) == -1)
			return -1;
		if (poNetData.Add(stSActivityConfig.m_Open) == -1)
			return -1;
		if (poNetData.Add(stSActivityConfig.m_OpenTime) == -1)
			return -1;
		if (poNetData.Add(stSActivityConfig.m_CloseTime) == -1)
			return -1;
		if (poNetData.AddString(stSActivityConfig.m_DateText) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the fields back in the order EncodeSActivityConfig writes them. Any read that reports
	/// -1 makes the result null, and the partly filled object is dropped.
	/// </summary>
	public static CMessage DecodeSActivityConfig(ref CNetData poNetData)
	{
		SActivityConfig stSActivityConfig = new SActivityConfig();
		if (poNetData.Del(ref stSActivityConfig.m_ID) == -1)
			return null;
		if (poNetData.Del(ref stSActivityConfig.m_Open) == -1)
			return null;
		if (poNetData.Del(ref stSActivityConfig.m_OpenTime) == -1)
			return null;
		if (poNetData.Del(ref stSActivityConfig.m_CloseTime) == -1)
			return null;
		if (poNetData.DelString(ref stSActivityConfig.m_DateText) == -1)
			return null;
		return stSActivityConfig;
	}

	/// <summary>
	/// Season event record: two ints, open and close times as ulong, and a banner path buffer of
	/// MAX_UI_PATH_LEN bytes.
	/// </summary>
	public class SSeasonEventConfig : CMessage
	{
		public int m_EventType;
		public int m_EventValue;
		public ulong m_OpenTime;
		public ulong m_CloseTime;
		public byte[] m_BannerURL = new byte[MAX_UI_PATH_LEN];
	}

	/// <summary>
	/// Follows the same pattern as the encoders above: fields in declaration order, -1 at the first
	/// failed Add, otherwise the data length.
	/// </summary>
	public static int EncodeSSeasonEventConfig(CMessage msg, ref CNetData poNetData)
	{
		SSeasonEventConfig stSSeasonEventConfig = (SSeasonEventConfig)msg;
		if (poNetData.Add(stSSeasonEventConfig.m_EventType) == -1)
			return -1;
		if (poNetData.Add(stSSeasonEventConfig.m_EventValue) == -1)
			return -1;
		if (poNetData.Add(stSSeasonEventConfig.m_OpenTime) == -1)
			return -1;
		if (poNetData.Add(stSSeasonEventConfig.m_CloseTime) == -1)
			return -1;
		if (poNetData.AddString(stSSeasonEventConfig.m_BannerURL) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Mirrors EncodeSSeasonEventConfig step for step; the banner buffer is read last because it is
	/// written last.
	/// </summary>
	public static CMessage DecodeSSeasonEventConfig(ref CNetData poNetData)
	{
		SSeasonEventConfig stSSeasonEventConfig = new SSeasonEventConfig();
		if (poNetData.Del(ref stSSeasonEventConfig.m_EventType) == -1)
			return null;
		if (poNetData.Del(ref stSSeasonEventConfig.m_EventValue) == -1)
			return null;
		if (poNetData.Del(ref stSSeasonEventConfig.m_OpenTime) == -1)
			return null;
		if (poNetData.Del(ref stSSeasonEventConfig.m_CloseTime) == -1)
			return null;
		if (poNetData.DelString(ref stSSeasonEventConfig.m_BannerURL) == -1)
			return null;
		return stSSeasonEventConfig;
	}

	/// <summary>
	/// A two-int reward pair. It is encoded on its own and also nested, slot by slot, inside
	/// SEventNPCTaskConfig.
	/// </summary>
	public class SEventNPCReward : CMessage
	{
		public int m_ID;
		public int m_Count;
	}

	public static int EncodeSEventNPCReward(CMessage msg, ref CNetData poNetData)
	{
		SEventNPCReward stSEventNPCReward = (SEventNPCReward)msg;
		if (poNetData.Add(stSEventNPCReward.m_ID) == -1)
			return -1;
		if (poNetData.Add(stSEventNPCReward.m_Count) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Returns null if either int cannot be read. DecodeSEventNPCTaskConfig depends on this null to
	/// detect a failed nested read.
	/// </summary>
	public static CMessage DecodeSEventNPCReward(ref CNetData poNetData)
	{
		SEventNPCReward stSEventNPCReward = new SEventNPCReward();
		if (poNetData.Del(ref stSEventNPCReward.m_ID) == -1)
			return null;
		if (poNetData.Del(ref stSEventNPCReward.m_Count) == -1)
			return null;
		return stSEventNPCReward;
	}

	public class SEventNPCTaskConfig : CMessage
	{
		/// <summary>
		/// Fills every reward slot, so EncodeSEventNPCTaskConfig can pass each one to
		/// EncodeSEventNPCReward without meeting a null element. A freshly built config encodes
		/// MAX_EVENT_NPC_REWARD_COUNT zeroed rewards.
		/// </summary>
		public SEventNPCTaskConfig()
		{
			for (int i = 0; i < MAX_EVENT_NPC_REWARD_COUNT; i++)
				m_RewardInfo[i] = new SEventNPCReward();
		}

		public int m_Index;
		public int m_NpcId;
		public int m_Type;
		public int m_TypeParam;
		public ulong m_OpenTime;
		public ulong m_CloseTime;
		public byte[] m_Title = new byte[MAX_EVENT_NPC_TITLE_LEN];
		public byte[] m_Content = new byte[MAX_EVENT_NPC_CONTENT_LEN];
		public byte[] m_BtnString = new byte[MAX_EVENT_NPC_BTN_STRING_LEN];
		public SEventNPCReward[] m_RewardInfo = new SEventNPCReward[MAX_EVENT_NPC_REWARD_COUNT];
	}

	/// <summary>
	/// Writes six numbers, three text buffers and then the fixed block of rewards, in that order,
	/// and returns -1 at the first failure.
	/// </summary>
	public static int EncodeSEventNPCTaskConfig(CMessage msg, ref CNetData poNetData)
	{
		SEventNPCTaskConfig stSEventNPCTaskConfig = (SEventNPCTaskConfig)msg;
		if (poNetData.Add(stSEventNPCTaskConfig.m_Index) == -1)
			return -1;
		if (poNetData.Add(stSEventNPCTaskConfig.m_NpcId) == -1)
			return -1;
		if (poNetData.Add(stSEventNPCTaskConfig.m_Type) == -1)
			return -1;
		if (poNetData.Add(stSEventNPCTaskConfig.m_TypeParam) == -1)
			return -1;
		if (poNetData.Add(stSEventNPCTaskConfig.m_OpenTime) == -1)
			return -1;
		if (poNetData.Add(stSEventNPCTaskConfig.m_CloseTime) == -1)
			return -1;
		if (poNetData.AddString(stSEventNPCTaskConfig.m_Title) == -1)
			return -1;
		if (poNetData.AddString(stSEventNPCTaskConfig.m_Content) == -1)
			return -1;
		if (poNetData.AddString(stSEventNPCTaskConfig.m_BtnString) == -1)
			return -1;
		// All MAX_EVENT_NPC_REWARD_COUNT rewards are written every time, so the record always
		// carries the same number of reward entries. A -1 from any nested encode aborts the whole
		// record.
		for (int i = 0; i < MAX_EVENT_NPC_REWARD_COUNT; i++)
		{
			if (EncodeSEventNPCReward(stSEventNPCTaskConfig.m_RewardInfo[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSEventNPCTaskConfig(ref CNetData poNetData)
	{
		SEventNPCTaskConfig stSEventNPCTaskConfig = new SEventNPCTaskConfig();
		if (poNetData.Del(ref stSEventNPCTaskConfig.m_Index) == -1)
			return null;
		if (poNetData.Del(ref stSEventNPCTaskConfig.m_NpcId) == -1)
			return null;
		if (poNetData.Del(ref stSEventNPCTaskConfig.m_Type) == -1)
			return null;
		if (poNetData.Del(ref stSEventNPCTaskConfig.m_TypeParam) == -1)
			return null;
		if (poNetData.Del(ref stSEventNPCTaskConfig.m_OpenTime) == -1)
			return null;
		if (poNetData.Del(ref stSEventNPCTaskConfig.m_CloseTime) == -1)
			return null;
		if (poNetData.DelString(ref stSEventNPCTaskConfig.m_Title) == -1)
			return null;
		if (poNetData.DelString(ref stSEventNPCTaskConfig.m_Content) == -1)
			return null;
		if (poNetData.DelString(ref stSEventNPCTaskConfig.m_BtnString) == -1)
			return null;
		// Each slot is replaced by a freshly decoded reward, overwriting the one the constructor
		// made. A null here means a failed read and makes the whole config null.
		for (int i = 0; i < MAX_EVENT_NPC_REWARD_COUNT; i++)
		{
			stSEventNPCTaskConfig.m_RewardInfo[i] = (SEventNPCReward)DecodeSEventNPCReward(ref poNetData);
			if (stSEventNPCTaskConfig.m_RewardInfo[i] == null)
				return null;
		}
		return stSEventNPCTaskConfig;
	}

	/// <summary>
	/// Gatcha entry: prices, free-draw counters, a fixed array of sample IDs and five path or text
	/// buffers of MAX_UI_PATH_LEN bytes each.
	/// </summary>
	public class SGatchaInfo : CMessage
	{
		public int m_ID;
		public byte m_SubType;
		public byte m_CostType;
		public int m_Price;
		public int m_Price10;
		public ulong m_FreeTime;
		public int m_DayFreeCount;
		public int m_DayFreeLimit;
		public int m_SaleStatus;
		public int m_SampleNum;
		public int[] m_SampleID = new int[MAX_GATCHA_SAMPLE_COUNT];
		public byte[] m_LinkURL = new byte[MAX_UI_PATH_LEN];
		public byte[] m_Badge1 = new byte[MAX_UI_PATH_LEN];
		public byte[] m_Badge2 = new byte[MAX_UI_PATH_LEN];
		public byte[] m_BadgeText1 = new byte[MAX_UI_PATH_LEN];
		public byte[] m_BadgeText2 = new byte[MAX_UI_PATH_LEN];
	}

	public static int EncodeSGatchaInfo(CMessage msg, ref CNetData poNetData)
	{
		SGatchaInfo stSGatchaInfo = (SGatchaInfo)msg;
		if (poNetData.Add(stSGatchaInfo.m_ID) == -1)
			return -1;
		if (poNetData.Add(stSGatchaInfo.m_SubType) == -1)
			return -1;
		if (poNetData.Add(stSGatchaInfo.m_CostType) == -1)
			return -1;
		if (poNetData.Add(stSGatchaInfo.m_Price) == -1)
			return -1;
		if (poNetData.Add(stSGatchaInfo.m_Price10) == -1)
			return -1;
		if (poNetData.Add(stSGatchaInfo.m_FreeTime) == -1)
			return -1;
		if (poNetData.Add(stSGatchaInfo.m_DayFreeCount) == -1)
			return -1;
		if (poNetData.Add(stSGatchaInfo.m_DayFreeLimit) == -1)
			return -1;
		if (poNetData.Add(stSGatchaInfo.m_SaleStatus) == -1)
			return -1;
		if (poNetData.Add(stSGatchaInfo.m_SampleNum) == -1)
			return -1;
		// All MAX_GATCHA_SAMPLE_COUNT sample IDs are written whatever m_SampleNum holds, so the
		// layout does not depend on that count.
		for (int i = 0; i < MAX_GATCHA_SAMPLE_COUNT; i++)
		{
			if (poNetData.Add(stSGatchaInfo.m_SampleID[i]) == -1)
				return -1;
		}
		if (poNetData.AddString(stSGatchaInfo.m_LinkURL) == -1)
			return -1;
		if (poNetData.AddString(stSGatchaInfo.m_Badge1) == -1)
			return -1;
		if (poNetData.AddString(stSGatchaInfo.m_Badge2) == -1)
			return -1;
		if (poNetData.AddString(stSGatchaInfo.m_BadgeText1) == -1)
			return -1;
		if (poNetData.AddString(stSGatchaInfo.m_BadgeText2) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the ten scalar fields, then the full sample array, then the five buffers, matching
	/// EncodeSGatchaInfo; any failed read returns null.
	/// </summary>
	public static CMessage DecodeSGatchaInfo(ref CNetData poNetData)
	{
		SGatchaInfo stSGatchaInfo = new SGatchaInfo();
		if (poNetData.Del(ref stSGatchaInfo.m_ID) == -1)
			return null;
		// m_SubType and m_CostType are bytes, so the byte overloads of Del are chosen here.
		// Changing a field's declared type changes which Add and Del overloads are used on both
		// sides.
		if (poNetData.Del(ref stSGatchaInfo.m_SubType) == -1)
			return null;
		if (poNetData.Del(ref stSGatchaInfo.m_CostType) == -1)
			return null;
		if (poNetData.Del(ref stSGatchaInfo.m_Price) == -1)
			return null;
		if (poNetData.Del(ref stSGatchaInfo.m_Price10) == -1)
			return null;
		if (poNetData.Del(ref stSGatchaInfo.m_FreeTime) == -1)
			return null;
		if (poNetData.Del(ref stSGatchaInfo.m_DayFreeCount) == -1)
			return null;
		if (poNetData.Del(ref stSGatchaInfo.m_DayFreeLimit) == -1)
			return null;
		if (poNetData.Del(ref stSGatchaInfo.m_SaleStatus) == -1)
			return null;
		if (poNetData.Del(ref stSGatchaInfo.m_SampleNum) == -1)
			return null;
		for (int i = 0; i < MAX_GATCHA_SAMPLE_COUNT; i++)
		{
			if (poNetData.Del(ref stSGatchaInfo.m_SampleID[i]) == -1)
				return null;
		}
		if (poNetData.DelString(ref stSGatchaInfo.m_LinkURL) == -1)
			return null;
		if (poNetData.DelString(ref stSGatchaInfo.m_Badge1) == -1)
			return null;
		if (poNetData.DelString(ref stSGatchaInfo.m_Badge2) == -1)
			return null;
		if (poNetData.DelString(ref stSGatchaInfo.m_BadgeText1) == -1)
			return null;
		if (poNetData.DelString(ref stSGatchaInfo.m_BadgeText2) == -1)
			return null;
		return stSGatchaInfo;
	}

	/// <summary>
	/// Package entry: an int ID, a product code buffer of MAX_PAY_PRODUCT_LEN_LM bytes, then two
	/// ints. The buffer sits between the ints on the wire as well.
	/// </summary>
	public class PackageInfo : CMessage
	{
		public int m_PackageID;
		public byte[] m_ProductCode = new byte[MAX_PAY_PRODUCT_LEN_LM];
		public int m_Count;
		public int m_Limit;
	}

	public static int EncodePackageInfo(CMessage msg, ref CNetData poNetData)
	{
		PackageInfo stPackageInfo = (PackageInfo)msg;
		if (poNetData.Add(stPackageInfo.m_PackageID) == -1)
			return -1;
		if (poNetData.AddString(stPackageInfo.m_ProductCode) == -1)
			return -1;
		if (poNetData.Add(stPackageInfo.m_Count) == -1)
			return -1;
		if (poNetData.Add(stPackageInfo.m_Limit) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads ID, product code, count and limit in the encoder's order and returns null on the first
	/// failed read.
	/// </summary>
	public static CMessage DecodePackageInfo(ref CNetData poNetData)
	{
		PackageInfo stPackageInfo = new PackageInfo();
		if (poNetData.Del(ref stPackageInfo.m_PackageID) == -1)
			return null;
		if (poNetData.DelString(ref stPackageInfo.m_ProductCode) == -1)
			return null;
		if (poNetData.Del(ref stPackageInfo.m_Count) == -1)
			return null;
		if (poNetData.Del(ref stPackageInfo.m_Limit) == -1)
			return null;
		return stPackageInfo;
	}

	/// <summary>
	/// A record with no fields.
	/// </summary>
	public class SProductInfo : CMessage
	{
	}

	/// <summary>
	/// Writes nothing and returns poNetData.GetDataLen() unchanged, so this record adds no bytes.
	/// </summary>
	public static int EncodeSProductInfo(CMessage msg, ref CNetData poNetData)
	{
		SProductInfo stSProductInfo = (SProductInfo)msg;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads nothing, cannot fail, and returns a new empty record.
	/// </summary>
	public static CMessage DecodeSProductInfo(ref CNetData poNetData)
	{
		SProductInfo stSProductInfo = new SProductInfo();
		return stSProductInfo;
	}

	/// <summary>
	/// Another record with no fields; its encoder adds no bytes, and its decoder reads none and
	/// returns a new instance.
	/// </summary>
	public class SMainTaskConfig : CMessage
	{
	}

	public static int EncodeSMainTaskConfig(CMessage msg, ref CNetData poNetData)
	{
		SMainTaskConfig stSMainTaskConfig = (SMainTaskConfig)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSMainTaskConfig(ref CNetData poNetData)
	{
		SMainTaskConfig stSMainTaskConfig = new SMainTaskConfig();
		return stSMainTaskConfig;
	}

	/// <summary>
	/// System lock entry. Text buffers and ints alternate, and m_OpenTime is an int here, unlike
	/// the ulong times in the records above.
	/// </summary>
	public class SSyslockConfig : CMessage
	{
		public byte[] m_System = new byte[ITEM_NAME_LEN];
		public int m_Type;
		public byte[] m_Condition = new byte[ITEM_NAME_LEN];
		public int m_OpenTime;
		public byte[] m_OpenInfo = new byte[DESCRIPTION_LEN];
		public byte[] m_OpenMsg = new byte[DESCRIPTION_LEN];
		public byte[] m_LockInfo = new byte[DESCRIPTION_LEN];
	}

	/// <summary>
	/// Writes buffer, int, buffer, int and then three buffers, stopping with -1 at the first failed
	/// write.
	/// </summary>
	public static int EncodeSSyslockConfig(CMessage msg, ref CNetData poNetData)
	{
		SSyslockConfig stSSyslockConfig = (SSyslockConfig)msg;
		if (poNetData.AddString(stSSyslockConfig.m_System) == -1)
			return -1;
		if (poNetData.Add(stSSyslockConfig.m_Type) == -1)
			return -1;
		if (poNetData.AddString(stSSyslockConfig.m_Condition) == -1)
			return -1;
		if (poNetData.Add(stSSyslockConfig.m_OpenTime) == -1)
			return -1;
		if (poNetData.AddString(stSSyslockConfig.m_OpenInfo) == -1)
			return -1;
		if (poNetData.AddString(stSSyslockConfig.m_OpenMsg) == -1)
			return -1;
		if (poNetData.AddString(stSSyslockConfig.m_LockInfo) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the same alternating sequence as EncodeSSyslockConfig; a failure at any step returns
	/// null.
	/// </summary>
	public static CMessage DecodeSSyslockConfig(ref CNetData poNetData)
	{
		SSyslockConfig stSSyslockConfig = new SSyslockConfig();
		if (poNetData.DelString(ref stSSyslockConfig.m_System) == -1)
			return null;
		if (poNetData.Del(ref stSSyslockConfig.m_Type) == -1)
			return null;
		if (poNetData.DelString(ref stSSyslockConfig.m_Condition) == -1)
			return null;
		if (poNetData.Del(ref stSSyslockConfig.m_OpenTime) == -1)
			return null;
		if (poNetData.DelString(ref stSSyslockConfig.m_OpenInfo) == -1)
			return null;
		if (poNetData.DelString(ref stSSyslockConfig.m_OpenMsg) == -1)
			return null;
		if (poNetData.DelString(ref stSSyslockConfig.m_LockInfo) == -1)
			return null;
		return stSSyslockConfig;
	}

	/// <summary>
	/// A record with no fields; encoding adds no bytes and decoding returns a new empty instance.
	/// </summary>
	public class SDayFoodConfig : CMessage
	{
	}

	public static int EncodeSDayFoodConfig(CMessage msg, ref CNetData poNetData)
	{
		SDayFoodConfig stSDayFoodConfig = (SDayFoodConfig)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSDayFoodConfig(ref CNetData poNetData)
	{
		SDayFoodConfig stSDayFoodConfig = new SDayFoodConfig();
		return stSDayFoodConfig;
	}

	/// <summary>
	/// A record with no fields; encoding adds no bytes and decoding returns a new empty instance.
	/// </summary>
	public class SDaySignInfo : CMessage
	{
	}

	public static int EncodeSDaySignInfo(CMessage msg, ref CNetData poNetData)
	{
		SDaySignInfo stSDaySignInfo = (SDaySignInfo)msg;
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSDaySignInfo(ref CNetData poNetData)
	{
		SDaySignInfo stSDaySignInfo = new SDaySignInfo();
		return stSDaySignInfo;
	}

	/// <summary>
	/// Building record: a ulong UID, four ints, a uint build time and two int coordinates. The Add
	/// and Del overloads follow each field's declared type.
	/// </summary>
	public class SBuildingInfo : CMessage
	{
		public ulong m_UID;
		public int m_BID;
		public int m_Level;
		public int m_Status;
		public uint m_BuildTime;
		public int m_PosX;
		public int m_PosY;
	}

	/// <summary>
	/// Writes the seven fields in declaration order and returns -1 at the first failed Add,
	/// otherwise the data length.
	/// </summary>
	public static int EncodeSBuildingInfo(CMessage msg, ref CNetData poNetData)
	{
		SBuildingInfo stSBuildingInfo = (SBuildingInfo)msg;
		if (poNetData.Add(stSBuildingInfo.m_UID) == -1)
			return -1;
		if (poNetData.Add(stSBuildingInfo.m_BID) == -1)
			return -1;
		if (poNetData.Add(stSBuildingInfo.m_Level) == -1)
			return -1;
		if (poNetData.Add(stSBuildingInfo.m_Status) == -1)
			return -1;
		if (poNetData.Add(stSBuildingInfo.m_BuildTime) == -1)
			return -1;
		if (poNetData.Add(stSBuildingInfo.m_PosX) == -1)
			return -1;
		if (poNetData.Add(stSBuildingInfo.m_PosY) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the seven fields in the encoder's order; a null result means one of the reads reported
	/// -1.
	/// </summary>
	public static CMessage DecodeSBuildingInfo(ref CNetData poNetData)
	{
		SBuildingInfo stSBuildingInfo = new SBuildingInfo();
		if (poNetData.Del(ref stSBuildingInfo.m_UID) == -1)
			return null;
		if (poNetData.Del(ref stSBuildingInfo.m_BID) == -1)
			return null;
		if (poNetData.Del(ref stSBuildingInfo.m_Level) == -1)
			return null;
		if (poNetData.Del(ref stSBuildingInfo.m_Status) == -1)
			return null;
		if (poNetData.Del(ref stSBuildingInfo.m_BuildTime) == -1)
			return null;
		if (poNetData.Del(ref stSBuildingInfo.m_PosX) == -1)
			return null;
		if (poNetData.Del(ref stSBuildingInfo.m_PosY) == -1)
			return null;
		return stSBuildingInfo;
	}

	/// <summary>
	/// Storage record: a ulong UID followed by two ints, encoded and decoded in that order.
	/// </summary>
	public class SStorageInfo : CMessage
	{
		public ulong m_UID;
		public int m_BID;
		public int m_Level;
	}

	public static int EncodeSStorageInfo(CMessage msg, ref CNetData poNetData)
	{
		SStorageInfo stSStorageInfo = (SStorageInfo)msg;
		if (poNetData.Add(stSStorageInfo.m_UID) == -1)
			return -1;
		if (poNetData.Add(stSStorageInfo.m_BID) == -1)
			return -1;
		if (poNetData.Add(stSStorageInfo.m_Level) == -1)
			return -1;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Returns null if any of the three reads fails; otherwise returns the filled record.
	/// </summary>
	public static CMessage DecodeSStorageInfo(ref CNetData poNetData)
	{
		SStorageInfo stSStorageInfo = new SStorageInfo();
		if (poNetData.Del(ref stSStorageInfo.m_UID) == -1)
			return null;
		if (poNetData.Del(ref stSStorageInfo.m_BID) == -1)
			return null;
		if (poNetData.Del(ref stSStorageInfo.m_Level) == -1)
			return null;
		return stSStorageInfo;
	}
}
