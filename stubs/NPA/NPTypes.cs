// Stands in for the publisher SDK's (NPA) request tags, error codes, login types, country and locale.

namespace NPA
{
	public enum NPRequestTypeTag
	{
		REQ_ENTER_TOY,
		REQ_L_ID,
		REQ_L_SNS,
		REQ_L_GUEST,
		REQ_L_TWITTER,
		REQ_L_TWITTER_OB,
		REQ_L_FACEBOOK,
		REQ_L_FACEBOOK_OB,
		REQ_L_GOOGLEPLUS,
		REQ_LOGOUT,
		REQ_LOGOUT_GOOGLEPLUS,
		REQ_USER_INFO,
		REQ_GET_FRIENDS,
		REQ_GET_SNS_CONNECTION_STATUS,
		REQ_POLICY_AGREEMENT_JOIN,
	}

	public enum NPErrorCode
	{
		SUCCESS = 0,
		CODE_USER_CANCELED = 1,
		CODE_FUND_DISAGREE = 2,
		CODE_PERMISSION_DENIED = 3,
		CODE_ERROR_PLAYING_ACCOUNT = 4,
		ACCOUNT_ALREADY_LOGIN_ERROR = 5,
		AUTH_CRASH_ERROR = 6,
	}

	public enum NPLoginType
	{
		NONE,
		GUEST,
		FACEBOOK,
		GOOGLE,
	}

	public enum NPCountry
	{
		JP,
	}

	public class NPLocale
	{
		public static readonly NPLocale JP = new NPLocale();
		public static readonly NPLocale KR = new NPLocale();
	}

	public class NPCloseResult
	{
	}
}
