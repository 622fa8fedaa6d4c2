// Stands in for the game's Android activity bridge: the launch arguments the program was started with, the machine's locale country, an anti-cheat that detects nothing.
using System.Globalization;

public static class EyeActivity
{
	public static string[] Arguments = new string[0];

	public static string GetArgumentWhenStart()
	{
		return string.Join(" ", Arguments);
	}

	public static string GetCountryCodeLocale()
	{
		return CultureInfo.CurrentCulture.Name.Length == 0 ? string.Empty : RegionInfo.CurrentRegion.TwoLetterISORegionName;
	}

	public static void Disable_SoftKey()
	{
	}

	public static bool IsXigncodeHackDetected()
	{
		return false;
	}

	public static int GetXigncodeCode()
	{
		return 0;
	}

	public static string GetXigncodeInfo()
	{
		return string.Empty;
	}

	public static string GetXigncodeCookie(string seed)
	{
		return string.Empty;
	}

	public static void SetUserInfoOnXigncode(string userinfo)
	{
	}
}
