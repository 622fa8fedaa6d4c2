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
	public void LocalTextFollowsTheChosenLanguageAndMarksMissingKeys()
	{
		EyeLocale.LoadLanguage();
		EyeLocale.SetLanguage(1);
		Assert.Equal("jp", sdConfDataMgr.Instance().GetSetting("dsb_Language"));
		EyeLocale.LoadLocaleData();
		PlayerLoop.Frame(0.05f);
		Assert.Equal("エリア選択", EyeLocale.GetLocalText("230"));
		EyeLocale.SetLanguage(2);
		EyeLocale.LoadLocaleData();
		PlayerLoop.Frame(0.05f);
		Assert.Equal("Select Area", EyeLocale.GetLocalText("230"));
		Assert.Equal("@( 999999 )", EyeLocale.GetLocalText("999999"));
		PlayerPrefs.DeleteKey("dsb_Language");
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

	[Fact]
	public void LevelInfoOpensStagesAndCountsCampaignStarsAndTakenChests()
	{
		System.Collections.Hashtable levels = new System.Collections.Hashtable();
		foreach (int id in new int[] { 11021, 11011, 11012, 12011 })
		{
			sdLevelProperty level = new sdLevelProperty();
			level.ID = id;
			levels[id] = level;
		}
		sdLevelInfo.SetLevelTable(levels);
		sdCSVFile battles = new sdCSVFile();
		battles.Load("BattleID,LevelLimit1,LevelLimit2,LevelLimit3\n11,1,20,40");
		sdCSVFile boxes = new sdCSVFile();
		boxes.Load("BoxID,BattleID,Difficulty,Index,Job,NeedStar,NonMoney,NonCash,Item1ID,Item1Count\n1101,11,1,0,0,3,0,0,0,0\n1102,11,1,1,0,6,0,0,0,0");
		sdLevelInfo.SetBattleTable(battles, boxes);
		CliProto.SC_LEVEL_INFO info = new CliProto.SC_LEVEL_INFO();
		uint[] ids = { 11011, 11021, 11012 };
		byte[] stars = { 3, 2, 1 };
		for (int i = 0; i < 3; i++)
		{
			info.m_Info[i] = new HeaderProto.SLevelInfo();
			info.m_Info[i].m_LevelID = ids[i];
			info.m_Info[i].m_Crystal = stars[i];
		}
		info.m_Count = 3;
		info.m_GotBattleBox[0] = 1101;
		info.m_BoxCount = 1;
		CMessage msg = info;
		sdLevelInfo.msg_SCID_LEVEL_INFO(info.id, ref msg);
		Assert.True(sdWorldMapPath.IsLevelValid(11021));
		Assert.False(sdWorldMapPath.IsLevelValid(12011));
		BattleItem campaign = sdLevelInfo.battleInfos[sdLevelInfo.BattleInfoID(11)];
		Assert.Equal(new int[] { 5, 1, 0 }, campaign.starCount);
		Assert.True(campaign.rewardBox[0, 0, 0].IsTake);
		Assert.False(campaign.rewardBox[0, 1, 0].IsTake);
		Assert.Equal(0, sdLevelInfo.BattleInfoID(12));
		sdWorldMapPath.UpdateLevelProgress();
		Assert.Equal(11021, sdWorldMapPath.GetLevelProgress(0));
		Assert.Equal(2, sdWorldMapPath.GetLevelStar(11021));
	}

	[Fact]
	public void PackedTableFindsRowsByKeyWithIntCellsAndPooledStrings()
	{
		System.IO.MemoryStream stream = new System.IO.MemoryStream();
		sdBinaryFormatter writer = new sdBinaryFormatter(new byte[0]);
		foreach (object part in new object[] { new string[] { "UId", "Days", "Name" }, new int[] { 0, 1, 2 }, new object[] { 1, 2 }, new int[] { 0, 1 }, new object[] { "Monthly", "Weekly" }, new int[] { 1, 30, sdCompressCSV.COMPRESSSCV_TYPE }, new int[] { 2, 7, sdCompressCSV.COMPRESSSCV_TYPE + 1 } })
			writer.Serialize(stream, part);
		sdCompressCSV table = new sdCompressCSV();
		table.Load(stream.ToArray());
		sdHashtable week = table[2] as sdHashtable;
		Assert.Equal(2, table.Count);
		Assert.Equal(7, week["Days"]);
		Assert.Equal("Weekly", week["Name"]);
		Assert.Null(table[3]);
	}

	[Fact]
	public void AByteArrayComesBackWithTheValueAfterIt()
	{
		System.IO.MemoryStream written = new System.IO.MemoryStream();
		new sdBinaryFormatter(new byte[0]).Serialize(written, new object[] { new byte[] { 7, 8, 9 }, 42 });
		object[] back = (object[])new sdBinaryFormatter(written.ToArray()).Deserialize(new System.IO.MemoryStream(written.ToArray()));
		Assert.Equal(new byte[] { 7, 8, 9 }, back[0]);
		Assert.Equal(42, back[1]);
	}

	[Fact]
	public void RecordsOfEveryKindComeBackFieldForFieldAndAnUnknownTagGivesNull()
	{
		object[] records = { new AwardBox(), new DailyQuest(), new UpgradeAward(), new DailyAward(), new RmbCharge(), new ActionPoint(), new DianJinTemplate(), new Mission(), new RandomName(), new RandomQuestCost(), new VipUpgrade(), new sdPetProperty(), new sdMonsterProperty(), new sdSkillAction(), new sdBuffAction(), new sdSummonAction(), new sdLevelProperty(), new SBuffEffect(), new SBuffProperty(), new sdItemProperty(), new sdSkillProperty(), new VipConfigTable(), new eyePetScriptData(), new eyeGuideData(), new HousingBuildingData(), new HousingActionPoints(), new HousingBUildingBuffs(), new HousingBuildingLevel(), new HousingBuildingCategory() };
		int n = 0;
		foreach (object record in records)
		{
			foreach (FieldInfo field in record.GetType().GetFields())
			{
				n++;
				if (field.FieldType == typeof(string))
					field.SetValue(record, "v" + n);
				else if (field.FieldType == typeof(int[]))
					field.SetValue(record, new int[] { n, -n });
				else if (field.FieldType == typeof(string[]))
					field.SetValue(record, new string[] { "w" + n });
				else if (field.FieldType.IsPrimitive && field.FieldType != typeof(bool))
					field.SetValue(record, System.Convert.ChangeType(n % 100 + 1, field.FieldType));
			}
		}
		System.IO.MemoryStream written = new System.IO.MemoryStream();
		new sdBinaryFormatter(new byte[0]).Serialize(written, records);
		object[] back = (object[])new sdBinaryFormatter(written.ToArray()).Deserialize(new System.IO.MemoryStream(written.ToArray()));
		Assert.Equal(System.Array.ConvertAll(records, r => r.GetType()), System.Array.ConvertAll(back, r => r.GetType()));
		Assert.Equal(((Mission)records[7]).TaskName, ((Mission)back[7]).TaskName);
		System.IO.MemoryStream again = new System.IO.MemoryStream();
		new sdBinaryFormatter(new byte[0]).Serialize(again, back);
		Assert.Equal(written.ToArray(), again.ToArray());
		Assert.Null(new sdBinaryFormatter(new byte[] { 255 }).Deserialize(new System.IO.MemoryStream()));
	}
}
