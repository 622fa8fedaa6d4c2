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
}
