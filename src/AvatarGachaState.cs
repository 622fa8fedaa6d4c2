public enum AvatarGachaState
{
	Init,
	Take_001,
	Take_002,
	Take_003,
	Take_003_1,
	Take_004,
	Take_004_1,
	Take_005,
	Take_006,
	Take_007,
	Take_008,
	Take_009,
	Result,
}
