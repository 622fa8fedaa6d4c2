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

	[Fact]
	public void SettingSurvivesARestartAndFallsBackToTheShippedDefault()
	{
		Assert.Equal("1", sdConfDataMgr.Instance().GetSetting("tg_PetTalk"));
		sdConfDataMgr.Instance().SetSetting("tg_PetTalk", "0");
		typeof(PlayerPrefs).GetField("s_values", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		typeof(sdConfDataMgr).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Assert.Equal("0", sdConfDataMgr.Instance().GetSetting("tg_PetTalk"));
		PlayerPrefs.DeleteKey("tg_PetTalk");
		Assert.Equal("1", sdConfDataMgr.Instance().GetSetting("tg_PetTalk"));
		Assert.Equal(string.Empty, sdConfDataMgr.Instance().GetSetting("dsb_NoSuchSetting"));
	}
}
