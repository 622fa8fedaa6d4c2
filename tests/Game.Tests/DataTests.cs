using System.Reflection;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class DataTests
{
	[Fact]
	public void ShippedCsvLoadsOnALaterFrameAndIsFoundByIdAndByKey()
	{
		sdCSVFile strings = null;
		sdCSVFile.Load("$Conf_en/UI_String.txt", (file, csv) => strings = csv, false);
		sdCSVFile config = null;
		sdCSVFile.Load("ConfigTxt.txt", (file, csv) => config = csv, true);
		Assert.Null(strings);
		PlayerLoop.Frame(0.05f);
		Assert.Equal("Select Area", (strings[230] as sdHashtable)["text"]);
		Assert.Equal("50", (config["ptcost"] as sdHashtable)["value"]);
		Assert.Null(config["nokey"]);
	}

	static void Restart()
	{
		typeof(PlayerPrefs).GetField("s_values", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		typeof(sdConfDataMgr).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	[Fact]
	public void SettingsSurviveARestartAndFallBackToTheShippedDefault()
	{
		Assert.Equal("1", sdConfDataMgr.Instance().GetSetting("tg_PetTalk"));
		sdConfDataMgr.Instance().SetSetting("tg_PetTalk", "0");
		SDNetGlobal.playerList = new sdPlayerInfo[] { new sdPlayerInfo(), new sdPlayerInfo() };
		SDNetGlobal.playerList[0].mDBID = 901;
		SDNetGlobal.playerList[1].mDBID = 902;
		SDNetGlobal.lastSelectRole = 0;
		sdConfDataMgr.Instance().SetRoleSettingCach("GuideID", "2000");
		sdConfDataMgr.Instance().SetRoleSetting("Guide", "Clear");
		Restart();
		Assert.Equal("0", sdConfDataMgr.Instance().GetSetting("tg_PetTalk"));
		Assert.Equal("2000", sdConfDataMgr.Instance().GetRoleSetting("GuideID"));
		Assert.Equal("Clear", sdConfDataMgr.Instance().GetRoleSetting("Guide"));
		SDNetGlobal.lastSelectRole = 1;
		Assert.Equal(string.Empty, sdConfDataMgr.Instance().GetRoleSetting("Guide"));
		PlayerPrefs.DeleteKey("tg_PetTalk");
		PlayerPrefs.DeleteKey("RoleSetting901");
		SDNetGlobal.playerList = new sdPlayerInfo[0];
		Assert.Equal("1", sdConfDataMgr.Instance().GetSetting("tg_PetTalk"));
		Assert.Equal(string.Empty, sdConfDataMgr.Instance().GetSetting("dsb_NoSuchSetting"));
	}
}
