/*
 * Checks guild prayers and the guild shop on the town shared through the SocialTown fixture, whose
 * server holds its guilds behind m_Social.m_Lock. Each test creates its own guild through a client
 * message, waits for the guild scene, and then takes the server's GameGuild under that lock to
 * read or set its state directly. LeaveGuild brings the role back to the town map, so the next
 * test can create another guild.
 */
using UnityEngine;
using Xunit;

[Collection("engine")]
public class GuildPrayTests : IClassFixture<SocialTown>
{
	const string Pray = "NGUIRoot/UICamera/GuildPrayWnd(Clone)/";
	const string Shop = "NGUIRoot/UICamera/GuildShopWnd(Clone)/";

	SocialTown m_Town;

	public GuildPrayTests(SocialTown town)
	{
		m_Town = town;
	}

	static string Text(string path)
	{
		return SocialTown.Find(path).GetComponent<UILabel>().text;
	}

	static void Line(string text)
	{
		// Waits until the message line exists and shows exactly this text.
		SocialTown.Until(() => SocialTown.Find("NGUIRoot/UICamera/MsgLine(Clone)/Label") != null && Text("NGUIRoot/UICamera/MsgLine(Clone)/Label") == text);
	}

	static void Box(string text)
	{
		// Blanks the box text after the match, so a later Box with the same text waits for a new
		// message instead of matching the old one.
		SocialTown.Until(() => Singleton<sdUICharacter>.Instance.GetMsgBox().m_lbText.text == text);
		Singleton<sdUICharacter>.Instance.GetMsgBox().m_lbText.text = string.Empty;
	}

	/// <summary>
	/// The guild is found on the server by name under m_Lock, so each test needs a name of its own
	/// (Larks, Herons).
	/// </summary>
	GameGuild MakeGuild(string name)
	{
		sdGuildMsg.Send_CSID_GUILD_CREATE_REQ(name, "Ours", 0);
		SocialTown.Until(() => Application.loadedLevelName == "$GuildScene" && Singleton<sdGuildManager>.Instance.m_name == name);
		lock (m_Town.m_Server.m_Social.m_Lock)
		{
			return m_Town.m_Server.m_Social.m_Guilds.Find(g => g.m_Name == name);
		}
	}

	static void LeaveGuild()
	{
		UIMgr.Hide_all();
		sdGuildMsg.Send_CSID_GUILD_LEAVE_REQ();
		// Leaving counts as done once the guild DBID drops to 0; then the world map is loaded and
		// its head button awaited.
		SocialTown.Until(() => Singleton<sdGuildManager>.Instance.m_DBID == 0);
		sdUICharacter.JumpToWorldMap();
		SocialTown.Until(() => Application.loadedLevelName == "$worldmap_3" && SocialTown.Find("NGUIRoot/UICamera/$TownUi/MainCity/head") != null);
	}

	/// <summary>
	/// The guild scene's prayer button opens the prayers; each takes its cost and raises the role's
	/// contribution and the guild's activity, two a day, none the role can't pay for; the activity
	/// they raise summons the guild's boss.
	/// </summary>
	[Fact]
	public void PrayersTakeTheirCostAndRaiseContributionAndActivityTwiceADay()
	{
		// Pray2 costs 100 and adds 50 contribution and 50 activity. After two prayers the counter
		// reads 0/2, both totals read 100 and cash is 200 lower.
		GameGuild guild = MakeGuild("Larks");
		uint cash = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.AllCash;
		SocialTown.Click("@GameLevel/GuildUI/btn_pray");
		SocialTown.Until(() => SocialTown.Find(Pray + "LB_times") != null && Text(Pray + "LB_times") == "2/2");
		Assert.Equal("100", Text(Pray + "Pray2/LB_cost"));
		SocialTown.Click(Pray + "Pray2");
		SocialTown.Until(() => Text(Pray + "LB_times") == "1/2");
		Assert.Equal("Contribution +50  Guild activity +50", Text(Pray + "Pray2/LB_bubble"));
		SocialTown.Click(Pray + "Pray2");
		SocialTown.Until(() => Text(Pray + "LB_times") == "0/2");
		Assert.Equal("100", Text(Pray + "LB_contribution"));
		Assert.Equal("100", Text(Pray + "LB_activity"));
		SocialTown.Until(() => Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.AllCash == cash - 200);

		// With the day's two prayers used, Pray1 is refused with a message line and Pray3 brings
		// up the crystal box; the server still has activity 100 and two prayers for the role.
		SocialTown.Click(Pray + "Pray1");
		Line("No prayers left today.");
		SocialTown.Click(Pray + "Pray3");
		Box("Not enough crystals. Recharge now?");
		lock (m_Town.m_Server.m_Social.m_Lock)
		{
			Assert.Equal(100, guild.m_Activity);
			Assert.Equal(2, guild.m_Prayed[Singleton<sdGlobalDatabase>.Instance.mainChar.DBID]);
		}

		// Summoning boss 3001 uses up the guild's activity, which the client then shows as 0.
		sdGuildBossMsg.Send_CS_GUILD_BOSS_OPEN_REQ(1, 3001);
		Line("Stone Golem has been summoned!");
		Assert.Equal(0u, Singleton<sdGuildManager>.Instance.m_activity);
		LeaveGuild();
	}

	/// <summary>
	/// The guild scene's shop button opens the guild's shop; a good is bought for contribution
	/// once its limit allows, and not for more contribution than the role has.
	/// </summary>
	[Fact]
	public void GuildShopSellsForContributionWithinEachGoodsLimit()
	{
		GameGuild guild = MakeGuild("Herons");
		lock (m_Town.m_Server.m_Social.m_Lock)
		{
			// Contribution is set to 40 on the server directly. Buying the first good leaves 10,
			// so it costs 30, and it adds 2 stones of template 7001.
			guild.m_Contribution[Singleton<sdGlobalDatabase>.Instance.mainChar.DBID] = 40;
		}
		int stones = Singleton<sdGameItemMgr>.Instance.GetItemCount(7001);
		SocialTown.Click("@GameLevel/GuildUI/btn_shop");
		SocialTown.Until(() => SocialTown.Find(Shop + "ScrollView/Grid/2/LB_times") != null);
		Assert.Equal("Enhance Stone", Text(Shop + "ScrollView/Grid/0/LB_name"));
		Assert.Equal("Left: 1/1", Text(Shop + "ScrollView/Grid/0/LB_times"));
		SocialTown.Click(Shop + "ScrollView/Grid/0");
		SocialTown.Until(() => Text(Shop + "LB_contribution") == "10");
		Assert.Equal("Left: 0/1", Text(Shop + "ScrollView/Grid/0/LB_times"));
		SocialTown.Until(() => Singleton<sdGameItemMgr>.Instance.GetItemCount(7001) == stones + 2);

		// A second buy hits the 1/1 limit, and good 2 costs more than the 10 left, so the
		// contribution stays at 10.
		SocialTown.Click(Shop + "ScrollView/Grid/0");
		Line("Sold out.");
		SocialTown.Click(Shop + "ScrollView/Grid/2");
		Box("Not enough to pay.");
		lock (m_Town.m_Server.m_Social.m_Lock)
		{
			Assert.Equal(10, guild.m_Contribution[Singleton<sdGlobalDatabase>.Instance.mainChar.DBID]);
		}
		LeaveGuild();
	}
}
