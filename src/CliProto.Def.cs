public partial class CliProto
{
	public const int LG_SIG_LEN = 32;
	public const int MAX_DYNCODE_LEN = 12288;
	public const int MAX_ERROR_STRING_LEN = 255;
	public const int MAX_PATH_LEN = 260;
	public const int MAX_GUERILLA_IN_LEVEL = 10;
	public const int MAX_MONSTER_IN_LEVEL = 200;
	public const int MAX_GATHER_ITEM_COUNT = 50;
	public const int GS_MAX_SYNC_PET_COUNT = 50;
	public const int MAX_PACKAGE_INFO_COUNT = 30;

	public enum MessageID
	{
		ID_SC_SEASONEVENT_LIST_NTF = (int)EN_CliProto_MessageID.SCID_SEASONEVENT_LIST_NTF,
		ID_SC_SEASONEVENT_OPEN_NTF = (int)EN_CliProto_MessageID.SCID_SEASONEVENT_OPEN_NTF,
		ID_SC_SEASONEVENT_CLOSE_NTF = (int)EN_CliProto_MessageID.SCID_SEASONEVENT_CLOSE_NTF,
	}

	public enum PT_SC
	{
		SC_RESET_LEVEL_ACK = (int)EN_CliProto_MessageID.SCID_RESET_LEVEL_ACK,
	}

	public enum SERVER_MSGID
	{
		SCID_SHOP_PACKAGE_INFO_ACK = (int)EN_CliProto_MessageID.SCID_SHOP_PACKAGE_INFO_ACK,
		SCID_SHOP_BUY_PACKAGE_ACK = (int)EN_CliProto_MessageID.SCID_SHOP_BUY_PACKAGE_ACK,
	}

	public enum TeamHost
	{
		TH_HOST = 1,
	}

	public enum TeamMsg
	{
		TMS_NOMAL = 0,
		TMS_BEGIN = 1,
		TMS_READY = 2,
	}

	public class CliProtoDef
	{
		public enum SHOP_ERR_CODE
		{
			SHOP_ERR_NOT_FOUND_GOODS = -1,
			SHOP_ERR_NOT_ENOUGH_LIMMIT = -2,
			SHOP_ERR_NOT_ENOUGH_CASH = -3,
			SHOP_ERR_NOT_ENOUGH_MONEY = -4,
		}
	}
}
