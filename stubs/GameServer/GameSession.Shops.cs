// Stand-in for the game's server: the tables it reads, paying a cost, and the role's shops, draws, rewards and packages, priced and stocked by the tables the client ships.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.CompilerServices;
using LitJson;

/// <summary>
/// What the server keeps of a role's shops, draws, rewards and packages.
/// </summary>
public class GameShopRole
{
	public Dictionary<int, GameShop> m_Shops = new Dictionary<int, GameShop>();
	public DateTime m_MysteryEnd;
	public Dictionary<int, GameGacha> m_Gachas = new Dictionary<int, GameGacha>();
	public int m_DrawnGacha;
	public List<CliProto.SGatchaItemInfo> m_Drawn = new List<CliProto.SGatchaItemInfo>();
	public Dictionary<int, DateTime> m_Meals = new Dictionary<int, DateTime>();
	public DateTime m_SignDay;
	public int m_SignCount;
	public List<int> m_LevelAwards = new List<int>();
	public int m_DianJinUsed;
	public DateTime m_DianJinDay;
	public Dictionary<int, int> m_Packages = new Dictionary<int, int>();
	public Dictionary<string, string> m_PayOrders = new Dictionary<string, string>();
	public List<HeaderProto.MonthCardInfo> m_MonthCards = new List<HeaderProto.MonthCardInfo>();
	public byte m_FirstPayGift;
}

/// <summary>
/// A draw's free state: the unix second of the next free draw and the free draws taken today.
/// </summary>
public class GameGacha
{
	public ulong m_FreeTime;
	public int m_DayFreeCount;
	public DateTime m_Day;
}

public class GameShop
{
	public List<CliProto.SCommonItemInfo> m_Goods = new List<CliProto.SCommonItemInfo>();
	public int m_RefreshedCount;
	public DateTime m_Day;
	public DateTime m_NextRefresh;
}

public partial class GameSession
{
	const byte SHOP_OK = 0;
	const byte SHOP_FAIL = 1;
	const byte SHOP_BAGFULL = 2;
	const byte SHOP_NOCASH = 4;
	const byte SHOP_COST = 7;
	const byte SHOP_NOMONEY = 8;

	static ConditionalWeakTable<HeaderProto.SRoleInfo, GameShopRole> s_ShopRoles = new ConditionalWeakTable<HeaderProto.SRoleInfo, GameShopRole>();

	GameShopRole ShopRole
	{
		get { return s_ShopRoles.GetValue(m_Role, r => new GameShopRole()); }
	}

	static Dictionary<string, Dictionary<int, Dictionary<string, string>>> s_Tables = new Dictionary<string, Dictionary<int, Dictionary<string, string>>>();

	/// <summary>
	/// A table of the client's Resources/$Conf, its rows by the first cell, read once.
	/// </summary>
	public static Dictionary<int, Dictionary<string, string>> Table(string name)
	{
		lock (s_Tables)
		{
			Dictionary<int, Dictionary<string, string>> rows;
			if (s_Tables.TryGetValue(name, out rows))
			{
				return rows;
			}
			rows = new Dictionary<int, Dictionary<string, string>>();
			s_Tables[name] = rows;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", "$Conf", name + ".txt");
			if (!File.Exists(file))
			{
				return rows;
			}
			string[] lines = File.ReadAllLines(file);
			string[] header = lines[0].Split(',');
			for (int i = 1; i < lines.Length; i++)
			{
				string[] cells = lines[i].Split(',');
				int key;
				if (cells.Length < header.Length || !int.TryParse(cells[0], out key))
				{
					continue;
				}
				Dictionary<string, string> row = new Dictionary<string, string>();
				for (int c = 0; c < header.Length; c++)
				{
					row[header[c]] = cells[c];
				}
				rows[key] = row;
			}
			return rows;
		}
	}

	static int Int(Dictionary<string, string> row, string column)
	{
		int value;
		string cell;
		return row.TryGetValue(column, out cell) && int.TryParse(cell, out value) ? value : 0;
	}

	/// <summary>
	/// A cell of a table's row as a number, 0 for a missing row.
	/// </summary>
	static int Int(Dictionary<int, Dictionary<string, string>> table, int key, string column)
	{
		Dictionary<string, string> row;
		return table.TryGetValue(key, out row) ? Int(row, column) : 0;
	}

	static T[] Filled<T>(T[] array) where T : new()
	{
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i] == null)
			{
				array[i] = new T();
			}
		}
		return array;
	}

	/// <summary>
	/// The result code of paying: cash takes the free cash first, then the paid; a gathered item
	/// (cost type -2) pays with its pieces.
	/// </summary>
	byte CanPay(int costType, int cost, int costItem)
	{
		RoleItems items = Items();
		if (costType == (int)HeaderProto.ECostType.ECostType_Cash && items.m_NonCash + items.m_Cash < cost)
		{
			return SHOP_NOCASH;
		}
		if (costType == (int)HeaderProto.ECostType.ECostType_Money && items.m_Money < cost)
		{
			return SHOP_NOMONEY;
		}
		if (costType == (int)HeaderProto.ECostType.ECostType_GatherItem && Held(costItem) < cost)
		{
			return SHOP_COST;
		}
		if (costType == (int)HeaderProto.ECostType.ECostType_GuildContribution)
		{
			return CanPayContribution(cost);
		}
		return SHOP_OK;
	}

	void Pay(int costType, int cost, int costItem)
	{
		RoleItems items = Items();
		if (costType == (int)HeaderProto.ECostType.ECostType_GatherItem)
		{
			TakeItems(costItem, cost);
			return;
		}
		if (costType == (int)HeaderProto.ECostType.ECostType_GuildContribution)
		{
			PayContribution(cost);
			return;
		}
		if (costType == (int)HeaderProto.ECostType.ECostType_Cash)
		{
			uint free = Math.Min(items.m_NonCash, (uint)cost);
			items.m_NonCash -= free;
			items.m_Cash -= (uint)cost - free;
		}
		else if (costType == (int)HeaderProto.ECostType.ECostType_Money)
		{
			items.m_Money -= (uint)cost;
		}
		SendMoney();
	}

	/// <summary>
	/// The shops' own state, told when the role enters: the mystery shop opens for the minutes its
	/// row gives; the draws on sale.
	/// </summary>
	void SendShops()
	{
		GameShopRole shop = ShopRole;
		Dictionary<string, string> mystery;
		if (shop.m_MysteryEnd == DateTime.MinValue && Table("dmdsshopconfig.commonshops").TryGetValue(0, out mystery))
		{
			shop.m_MysteryEnd = DateTime.Now.AddMinutes(Int(mystery, "OpenTime"));
		}
		if (shop.m_MysteryEnd > DateTime.Now)
		{
			CliProto.SC_COMMON_SHOP_NTF ntf = new CliProto.SC_COMMON_SHOP_NTF();
			ntf.m_ShopType = 0;
			ntf.m_RemainTimeMS = (ulong)(shop.m_MysteryEnd - DateTime.Now).TotalMilliseconds;
			ntf.m_NotifyState = (byte)HeaderProto.ENotifyState.ENotifyState_Online;
			Send(ntf);
		}
		OnGachaList(null);
	}

	/// <summary>
	/// The shop's goods: GoodsNum of its pool's rows, drawn by their Weight, again at each hour of
	/// its RefreshTime and at each refresh the role pays for.
	/// </summary>
	GameShop Shop(int shopType, bool restock)
	{
		GameShopRole role = ShopRole;
		Dictionary<string, string> config;
		if (!Table("dmdsshopconfig.commonshops").TryGetValue(shopType, out config))
		{
			return null;
		}
		GameShop shop;
		if (!role.m_Shops.TryGetValue(shopType, out shop))
		{
			shop = new GameShop();
			role.m_Shops[shopType] = shop;
			restock = true;
		}
		if (shop.m_Day != DateTime.Today)
		{
			shop.m_Day = DateTime.Today;
			shop.m_RefreshedCount = 0;
		}
		if (restock || DateTime.Now >= shop.m_NextRefresh)
		{
			List<Dictionary<string, string>> pool = new List<Dictionary<string, string>>();
			foreach (KeyValuePair<int, Dictionary<string, string>> row in Table("dmdsshopconfig.commonshops_goodspool"))
			{
				if (Int(row.Value, "ShopType") == shopType)
				{
					pool.Add(row.Value);
				}
			}
			shop.m_Goods.Clear();
			while (shop.m_Goods.Count < Int(config, "GoodsNum") && pool.Count > 0)
			{
				Dictionary<string, string> goods = Draw(pool, "Weight");
				pool.Remove(goods);
				CliProto.SCommonItemInfo info = new CliProto.SCommonItemInfo();
				info.m_UID = Int(goods, "UID");
				shop.m_Goods.Add(info);
			}
			shop.m_Goods.Sort((a, b) => a.m_UID.CompareTo(b.m_UID));
			for (int pos = 0; pos < shop.m_Goods.Count; pos++)
			{
				shop.m_Goods[pos].m_Pos = (byte)pos;
			}
			shop.m_NextRefresh = NextRefresh(config["RefreshTime"]);
		}
		return shop;
	}

	static DateTime NextRefresh(string hours)
	{
		DateTime next = DateTime.Today.AddDays(1);
		foreach (string time in hours.Split('|'))
		{
			int hour;
			if (int.TryParse(time.Split(':')[0], out hour) && DateTime.Today.AddHours(hour) > DateTime.Now)
			{
				next = DateTime.Today.AddHours(hour);
				break;
			}
		}
		return next;
	}

	/// <summary>
	/// One of the rows, drawn at random with the chances their column gives.
	/// </summary>
	static Dictionary<string, string> Draw(List<Dictionary<string, string>> rows, string weight)
	{
		int total = 0;
		foreach (Dictionary<string, string> row in rows)
		{
			total += Int(row, weight);
		}
		int roll = Random.Shared.Next(total);
		foreach (Dictionary<string, string> row in rows)
		{
			roll -= Int(row, weight);
			if (roll < 0)
			{
				return row;
			}
		}
		return rows[rows.Count - 1];
	}

	void SendGoods(int shopType, GameShop shop, HeaderProto.ENotifyState state)
	{
		CliProto.SC_COMMON_SHOP_GOODS_ACK ack = new CliProto.SC_COMMON_SHOP_GOODS_ACK();
		ack.m_ShopType = shopType;
		ack.m_NotifyState = (byte)state;
		ack.m_RefreshRemainTimeMS = (ulong)(shop.m_NextRefresh - DateTime.Now).TotalMilliseconds;
		ack.m_RefreshedCount = shop.m_RefreshedCount;
		ack.m_ItemCount = shop.m_Goods.Count;
		Filled(ack.m_SecretItems);
		shop.m_Goods.CopyTo(ack.m_SecretItems);
		Send(ack);
	}

	void OnShopGoods(CliProto.CS_COMMON_SHOP_GOODS_REQ req)
	{
		GameShop shop = Shop(req.m_ShopType, false);
		if (shop != null)
		{
			SendGoods(req.m_ShopType, shop, HeaderProto.ENotifyState.ENotifyState_ClientRequest);
		}
	}

	/// <summary>
	/// A refresh costs what RefreshCost gives for the day's next refresh, and is refused past
	/// DayRefreshNum.
	/// </summary>
	void OnShopRefresh(CliProto.CS_COMMON_SHOP_REFRESH_REQ req)
	{
		GameShop shop = Shop(req.m_ShopType, false);
		if (shop == null)
		{
			return;
		}
		Dictionary<string, string> config = Table("dmdsshopconfig.commonshops")[req.m_ShopType];
		int limit = Int(config, "DayRefreshNum");
		int costType = Int(config, "RefreshCostType");
		int cost = RefreshCost(config["RefreshCost"], shop.m_RefreshedCount + 1);
		if ((limit != 0 && shop.m_RefreshedCount >= limit) || CanPay(costType, cost, 0) != SHOP_OK)
		{
			return;
		}
		Pay(costType, cost, 0);
		shop.m_RefreshedCount++;
		int refreshed = shop.m_RefreshedCount;
		shop = Shop(req.m_ShopType, true);
		shop.m_RefreshedCount = refreshed;
		SendGoods(req.m_ShopType, shop, HeaderProto.ENotifyState.ENotifyState_ClientOperation);
	}

	/// <summary>
	/// "times:cost|times:cost": the cost of the highest times not above the refresh's number.
	/// </summary>
	static int RefreshCost(string costs, int time)
	{
		int found = 0;
		foreach (string step in costs.Split('|'))
		{
			string[] pair = step.Split(':');
			int times;
			if (pair.Length == 2 && int.TryParse(pair[0], out times) && time >= times)
			{
				found = int.Parse(pair[1]);
			}
		}
		return found;
	}

	void OnShopBuy(CliProto.CS_COMMON_SHOP_BUY_REQ req)
	{
		CliProto.SC_COMMON_SHOP_BUY_ACK ack = new CliProto.SC_COMMON_SHOP_BUY_ACK();
		ack.m_ShopType = req.m_ShopType;
		ack.m_UID = req.m_UID;
		ack.m_Pos = req.m_Pos;
		ack.m_ExtraData = req.m_ExtraData;
		Filled(ack.m_Items);
		ack.m_Result = ShopBuy(req, ack);
		Send(ack);
	}

	byte ShopBuy(CliProto.CS_COMMON_SHOP_BUY_REQ req, CliProto.SC_COMMON_SHOP_BUY_ACK ack)
	{
		GameShop shop = Shop(req.m_ShopType, false);
		CliProto.SCommonItemInfo goods = shop == null ? null : shop.m_Goods.Find(g => g.m_UID == req.m_UID && g.m_Pos == req.m_Pos);
		Dictionary<string, string> row;
		if (goods == null || !Table("dmdsshopconfig.commonshops_goodspool").TryGetValue(goods.m_UID, out row))
		{
			return SHOP_FAIL;
		}
		int limit = Int(row, "RefreshBuyLimit");
		if (limit != 0 && goods.m_Bought >= limit)
		{
			return SHOP_FAIL;
		}
		int costType = Int(row, "CostType");
		int cost = Int(row, "CostNum") * Int(row, "Discount") / 10000;
		int costItem = Int(row, "CostItemId");
		byte result = CanPay(costType, cost, costItem);
		if (result != SHOP_OK)
		{
			return result;
		}
		int itemID = Int(row, "ItemId");
		if (!IsPiece(itemID) && !BagHasRoom(1))
		{
			return SHOP_BAGFULL;
		}
		Pay(costType, cost, costItem);
		GiveItem(itemID, Int(row, "ItemNum"));
		goods.m_Bought++;
		ack.m_ItemCount = 1;
		ack.m_Items[0].m_GoodsId = (uint)itemID;
		ack.m_Items[0].m_Num = (uint)Int(row, "ItemNum");
		return SHOP_OK;
	}

	/// <summary>
	/// Recycling turns each picked item into GenItemCount points of its GenItemID.
	/// </summary>
	void OnRecycle(CliProto.CS_RECYCLE_ITEM_REQ req)
	{
		CliProto.SC_RECYCLE_ITEM_ACK ack = new CliProto.SC_RECYCLE_ITEM_ACK();
		Filled(ack.m_Items);
		for (int i = 0; i < req.m_Count; i++)
		{
			Dictionary<string, string> row;
			HeaderProto.SBaseItemInfo picked = req.m_Items[i];
			if (picked.m_Num <= 0 || Held(picked.m_TemplateId) < picked.m_Num || !Table("item").TryGetValue(picked.m_TemplateId, out row) || Int(row, "GenItemCount") <= 0)
			{
				ack.m_Result = SHOP_FAIL;
				Send(ack);
				return;
			}
		}
		for (int i = 0; i < req.m_Count; i++)
		{
			Dictionary<string, string> row = Table("item")[req.m_Items[i].m_TemplateId];
			TakeItems(req.m_Items[i].m_TemplateId, req.m_Items[i].m_Num);
			GiveItem(Int(row, "GenItemID"), Int(row, "GenItemCount") * req.m_Items[i].m_Num);
			ack.m_Items[ack.m_Count].m_TemplateId = Int(row, "GenItemID");
			ack.m_Items[ack.m_Count].m_Num = Int(row, "GenItemCount") * req.m_Items[i].m_Num;
			ack.m_Count++;
		}
		Send(ack);
	}

	GameGacha Gacha(int id, Dictionary<string, string> row)
	{
		GameGacha gacha;
		if (!ShopRole.m_Gachas.TryGetValue(id, out gacha))
		{
			gacha = new GameGacha();
			gacha.m_FreeTime = Int(row, "FreeHours") > 0 ? (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds() : 0;
			ShopRole.m_Gachas[id] = gacha;
		}
		if (gacha.m_Day != DateTime.Today)
		{
			gacha.m_Day = DateTime.Today;
			gacha.m_DayFreeCount = 0;
		}
		return gacha;
	}

	HeaderProto.SGatchaInfo GachaInfo(int id, Dictionary<string, string> row)
	{
		GameGacha gacha = Gacha(id, row);
		HeaderProto.SGatchaInfo info = new HeaderProto.SGatchaInfo();
		info.m_ID = id;
		info.m_SubType = (byte)Int(row, "SubType");
		info.m_CostType = (byte)Int(row, "CostType");
		info.m_Price = Int(row, "Price");
		info.m_Price10 = Int(row, "Price10");
		info.m_FreeTime = gacha.m_FreeTime;
		info.m_DayFreeCount = gacha.m_DayFreeCount;
		info.m_DayFreeLimit = Int(row, "DayFreeLimit");
		foreach (string sample in row["Samples"].Split('|'))
		{
			int pet;
			if (int.TryParse(sample, out pet) && info.m_SampleNum < info.m_SampleID.Length)
			{
				info.m_SampleID[info.m_SampleNum++] = pet;
			}
		}
		GameServer.Copy(info.m_Badge1, row["Badge"]);
		GameServer.Copy(info.m_BadgeText1, row["BadgeText"]);
		return info;
	}

	void OnGachaList(CliProto.CS_SHOP_GATCHA_LIST_REQ req)
	{
		CliProto.SC_SHOP_GATCHA_LIST_NTF ntf = new CliProto.SC_SHOP_GATCHA_LIST_NTF();
		Filled(ntf.m_Datas);
		foreach (KeyValuePair<int, Dictionary<string, string>> row in Table("gacha"))
		{
			ntf.m_Datas[ntf.m_Count++] = GachaInfo(row.Key, row.Value);
		}
		Send(ntf);
	}

	List<Dictionary<string, string>> GachaDrops(int id)
	{
		List<Dictionary<string, string>> drops = new List<Dictionary<string, string>>();
		foreach (Dictionary<string, string> row in Table("gachadrop").Values)
		{
			if (Int(row, "GachaID") == id)
			{
				drops.Add(row);
			}
		}
		return drops;
	}

	CliProto.SGatchaItemInfo DrawGacha(List<Dictionary<string, string>> drops)
	{
		Dictionary<string, string> drop = Draw(drops, "Weight");
		CliProto.SGatchaItemInfo item = new CliProto.SGatchaItemInfo();
		item.m_ItemInfo.m_TemplateId = Int(drop, "ItemId");
		item.m_ItemInfo.m_Num = Int(drop, "Num");
		item.m_IsRetry = (byte)Int(drop, "Retry");
		return item;
	}

	/// <summary>
	/// A draw is free while its free time has come and today's free draws are not used up;
	/// otherwise it costs Price, or Price10 for ten. The items wait in the role until the client
	/// asks them provided.
	/// </summary>
	void OnGachaBuy(CliProto.CS_SHOP_GATCHA_BUY_REQ req)
	{
		CliProto.SC_SHOP_GATCHA_BUY_ACK ack = new CliProto.SC_SHOP_GATCHA_BUY_ACK();
		ack.m_ID = req.m_ID;
		Filled(ack.m_Items);
		Dictionary<string, string> row;
		if (!Table("gacha").TryGetValue(req.m_ID, out row) || (req.m_Count != 1 && req.m_Count != 10))
		{
			ack.m_Result = SHOP_FAIL;
			Send(ack);
			return;
		}
		ProvideGacha();
		GameGacha gacha = Gacha(req.m_ID, row);
		ulong now = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		int limit = Int(row, "DayFreeLimit");
		bool free = Int(row, "SubType") == (int)HeaderProto.EGatchaSubType.EGatchaSubType_First || (req.m_Count == 1 && gacha.m_FreeTime != 0 && now >= gacha.m_FreeTime && (limit <= 0 || gacha.m_DayFreeCount < limit));
		int cost = free ? 0 : Int(row, req.m_Count == 1 ? "Price" : "Price10");
		ack.m_Result = CanPay(Int(row, "CostType"), cost, 0);
		if (ack.m_Result == SHOP_OK && !BagHasRoom(req.m_Count))
		{
			ack.m_Result = SHOP_BAGFULL;
		}
		if (ack.m_Result != SHOP_OK)
		{
			Send(ack);
			return;
		}
		Pay(Int(row, "CostType"), cost, 0);
		if (free && gacha.m_FreeTime != 0)
		{
			gacha.m_FreeTime = now + (ulong)Int(row, "FreeHours") * 3600;
			gacha.m_DayFreeCount++;
		}
		List<Dictionary<string, string>> drops = GachaDrops(req.m_ID);
		ShopRole.m_DrawnGacha = req.m_ID;
		for (int i = 0; i < req.m_Count; i++)
		{
			ShopRole.m_Drawn.Add(DrawGacha(drops));
		}
		SendDrawn(ack);
		CliProto.SC_SHOP_GATCHA_UPDATE_NTF update = new CliProto.SC_SHOP_GATCHA_UPDATE_NTF();
		update.m_Data = GachaInfo(req.m_ID, row);
		Send(update);
	}

	void SendDrawn(CliProto.SC_SHOP_GATCHA_BUY_ACK ack)
	{
		ack.m_ID = ShopRole.m_DrawnGacha;
		ack.m_Count = (byte)ShopRole.m_Drawn.Count;
		ShopRole.m_Drawn.CopyTo(ack.m_Items);
		Send(ack);
	}

	/// <summary>
	/// A result the draw marked for retry is drawn once more, and may not be retried again.
	/// </summary>
	void OnGachaRetry(CliProto.CS_SHOP_GATCHA_RETRY_REQ req)
	{
		CliProto.SC_SHOP_GATCHA_RETRY_ACK ack = new CliProto.SC_SHOP_GATCHA_RETRY_ACK();
		ack.m_Index = req.m_Index;
		List<CliProto.SGatchaItemInfo> drawn = ShopRole.m_Drawn;
		if (req.m_Index < 0 || req.m_Index >= drawn.Count || drawn[req.m_Index].m_IsRetry == 0)
		{
			ack.m_ResultCode = SHOP_FAIL;
			Send(ack);
			return;
		}
		drawn[req.m_Index] = DrawGacha(GachaDrops(ShopRole.m_DrawnGacha));
		drawn[req.m_Index].m_IsRetry = 0;
		ack.m_ItemInfo = drawn[req.m_Index].m_ItemInfo;
		Send(ack);
	}

	/// <summary>
	/// The starter draw may be drawn again whole until its items are provided.
	/// </summary>
	void OnGachaRetryAll(CliProto.CS_SHOP_GATCHA_RETRY_ALL_REQ req)
	{
		Dictionary<string, string> row;
		if (ShopRole.m_Drawn.Count == 0 || !Table("gacha").TryGetValue(ShopRole.m_DrawnGacha, out row) || Int(row, "SubType") != (int)HeaderProto.EGatchaSubType.EGatchaSubType_First)
		{
			return;
		}
		List<Dictionary<string, string>> drops = GachaDrops(ShopRole.m_DrawnGacha);
		for (int i = 0; i < ShopRole.m_Drawn.Count; i++)
		{
			ShopRole.m_Drawn[i] = DrawGacha(drops);
		}
		CliProto.SC_SHOP_GATCHA_BUY_ACK ack = new CliProto.SC_SHOP_GATCHA_BUY_ACK();
		Filled(ack.m_Items);
		SendDrawn(ack);
	}

	void ProvideGacha()
	{
		foreach (CliProto.SGatchaItemInfo item in ShopRole.m_Drawn)
		{
			GiveItem(item.m_ItemInfo.m_TemplateId, item.m_ItemInfo.m_Num);
		}
		ShopRole.m_Drawn.Clear();
	}

	void OnGachaProvide(CliProto.CS_SHOP_GATCHA_PROVIDE_REQ req)
	{
		CliProto.SC_SHOP_GATCHA_PROVIDE_ACK ack = new CliProto.SC_SHOP_GATCHA_PROVIDE_ACK();
		ack.m_ResultCode = ShopRole.m_Drawn.Count > 0 && req.m_GatchaId == ShopRole.m_DrawnGacha ? SHOP_OK : SHOP_FAIL;
		if (ack.m_ResultCode == SHOP_OK)
		{
			ProvideGacha();
		}
		Send(ack);
	}

	/// <summary>
	/// The draw's goods, and the chance of each quality from 5 down to 1 in hundredths of a percent.
	/// </summary>
	void OnGachaDetail(CliProto.CS_SHOP_GATCHA_DETAIL_REQ req)
	{
		CliProto.SC_SHOP_GATCHA_DETAIL_ACK ack = new CliProto.SC_SHOP_GATCHA_DETAIL_ACK();
		ack.m_ID = req.m_ID;
		List<Dictionary<string, string>> drops = GachaDrops(req.m_ID);
		int total = 0;
		foreach (Dictionary<string, string> drop in drops)
		{
			total += Int(drop, "Weight");
		}
		ack.m_RateCount = (byte)ack.m_ProvideRate.Length;
		foreach (Dictionary<string, string> drop in drops)
		{
			int itemID = Int(drop, "ItemId");
			if (Array.IndexOf(ack.m_DropItems, itemID, 0, ack.m_DropCount) < 0)
			{
				ack.m_DropItems[ack.m_DropCount++] = itemID;
			}
			int grade = 5 - Int(Table("item"), itemID, "Quility");
			ack.m_ProvideRate[grade] += (ushort)(Int(drop, "Weight") * 10000 / total);
		}
		Send(ack);
	}

	/// <summary>
	/// What the role may claim when it enters: today's sign-in and the level awards it has reached.
	/// </summary>
	void SendAwards()
	{
		CliProto.SC_GIFT_SIGN_NTF sign = new CliProto.SC_GIFT_SIGN_NTF();
		sign.m_CanSign = (byte)(ShopRole.m_SignDay == DateTime.Today ? 0 : 1);
		sign.m_SignCount = (byte)ShopRole.m_SignCount;
		Send(sign);
		SendLevelAwards();
	}

	/// <summary>
	/// The meals of dayfood served now and not eaten today.
	/// </summary>
	List<int> Meals()
	{
		List<int> meals = new List<int>();
		foreach (KeyValuePair<int, Dictionary<string, string>> meal in Table("dayfood"))
		{
			DateTime eaten;
			bool served = DateTime.Now.Hour >= Int(meal.Value, "StartHour") && DateTime.Now.Hour < Int(meal.Value, "EndHour");
			if (served && !(ShopRole.m_Meals.TryGetValue(meal.Key, out eaten) && eaten == DateTime.Today))
			{
				meals.Add(meal.Key);
			}
		}
		return meals;
	}

	void OnMealInfo()
	{
		CliProto.SC_GIFT_EP_INFO_ACK ack = new CliProto.SC_GIFT_EP_INFO_ACK();
		Filled(ack.m_ConfigData);
		foreach (int meal in Meals())
		{
			ack.m_DayFoodID[ack.m_Count++] = meal;
		}
		Send(ack);
	}

	/// <summary>
	/// A meal gives its EP once a day, only while it is served.
	/// </summary>
	void OnMeal(CliProto.CS_GIFT_RECEIVE_EP_REQ req)
	{
		CliProto.SC_GIFT_RECEIVE_EP_ACK ack = new CliProto.SC_GIFT_RECEIVE_EP_ACK();
		ack.m_DayFoodID = req.m_DayFoodID;
		Dictionary<string, string> meal;
		DateTime eaten;
		if (ShopRole.m_Meals.TryGetValue(req.m_DayFoodID, out eaten) && eaten == DateTime.Today)
		{
			ack.m_Result = (byte)HeaderProto.EReceiveEPResult.EReceiveEPResult_AlreadyGet;
		}
		else if (!Meals().Contains(req.m_DayFoodID) || !Table("dayfood").TryGetValue(req.m_DayFoodID, out meal))
		{
			ack.m_Result = (byte)HeaderProto.EReceiveEPResult.EReceiveEPResult_NotInTime;
		}
		else
		{
			ShopRole.m_Meals[req.m_DayFoodID] = DateTime.Today;
			Items().m_EP += Int(meal, "EP");
			ack.m_Result = (byte)HeaderProto.EReceiveEPResult.EReceiveEPResult_Success;
			SendMoney();
		}
		Send(ack);
	}

	/// <summary>
	/// One sign-in a day; the n-th gives the month's dailyaward row of LoginDays n.
	/// </summary>
	void OnSign(CliProto.CS_GIFT_SIGN_REQ req)
	{
		CliProto.SC_GIFT_SIGN_ACK ack = new CliProto.SC_GIFT_SIGN_ACK();
		if (ShopRole.m_SignDay != DateTime.Today)
		{
			ShopRole.m_SignDay = DateTime.Today;
			ShopRole.m_SignCount++;
			foreach (Dictionary<string, string> row in Table("dailyaward").Values)
			{
				if (Int(row, "Month") == DateTime.Today.Month && Int(row, "LoginDays") == ShopRole.m_SignCount)
				{
					GiveItem(Int(row, "ItemID"), Int(row, "ItemNum"));
				}
			}
			ack.m_OK = 1;
		}
		ack.m_Day = (byte)ShopRole.m_SignCount;
		Send(ack);
	}

	void SendLevelAwards()
	{
		CliProto.SC_GIFT_LEVEL_NTF ntf = new CliProto.SC_GIFT_LEVEL_NTF();
		foreach (int level in Table("upgradeaward").Keys)
		{
			if (level <= m_Role.m_Level && !ShopRole.m_LevelAwards.Contains(level))
			{
				ntf.m_Level[ntf.m_Count++] = (uint)level;
			}
		}
		Send(ntf);
	}

	/// <summary>
	/// A level's award is given once, once the role has reached the level.
	/// </summary>
	void OnLevelAward(CliProto.CS_GIFT_LEVEL req)
	{
		Dictionary<string, string> row;
		if (req.m_Level <= m_Role.m_Level && !ShopRole.m_LevelAwards.Contains(req.m_Level) && Table("upgradeaward").TryGetValue(req.m_Level, out row))
		{
			ShopRole.m_LevelAwards.Add(req.m_Level);
			for (int i = 1; i <= 4; i++)
			{
				if (Int(row, "ItemId" + i) != 0)
				{
					GiveItem(Int(row, "ItemId" + i), Int(row, "ItemNum" + i));
				}
			}
		}
		SendLevelAwards();
	}

	/// <summary>
	/// Today's gold finger trades: one a row of dianjin, the used ones counted from the first.
	/// </summary>
	int DianJinUsed()
	{
		if (ShopRole.m_DianJinDay != DateTime.Today)
		{
			ShopRole.m_DianJinDay = DateTime.Today;
			ShopRole.m_DianJinUsed = 0;
		}
		return ShopRole.m_DianJinUsed;
	}

	void OnDianJinInfo()
	{
		CliProto.SC_DIANJIN_INFO_ACK ack = new CliProto.SC_DIANJIN_INFO_ACK();
		ack.m_UsedTimes = DianJinUsed();
		ack.m_AvailableTimes = Table("dianjin").Count - ack.m_UsedTimes;
		Send(ack);
	}

	/// <summary>
	/// A trade takes its row's CostCash and gives GetMoney grown by the level and the trade's
	/// number, doubled when the row's CritRate (in ten-thousandths) comes up.
	/// </summary>
	void OnDianJin(CliProto.CS_DIANJIN_REQ req)
	{
		Dictionary<string, string> row;
		int used = DianJinUsed();
		if (!Table("dianjin").TryGetValue(used + 1, out row) || CanPay((int)HeaderProto.ECostType.ECostType_Cash, Int(row, "CostCash"), 0) != SHOP_OK)
		{
			OnDianJinInfo();
			return;
		}
		CliProto.SC_DIANJIN_ACK ack = new CliProto.SC_DIANJIN_ACK();
		ack.m_Type = req.m_Type;
		ack.m_Cost = Int(row, "CostCash");
		ack.m_Crit = Random.Shared.Next(10000) < Int(row, "CritRate") ? 20000 : 10000;
		ack.m_Add = (Int(row, "GetMoney") + m_Role.m_Level * 100 + (800 + m_Role.m_Level * 4) * (used + 1)) * ack.m_Crit / 10000;
		Items().m_Money += (uint)ack.m_Add;
		Pay((int)HeaderProto.ECostType.ECostType_Cash, (int)ack.m_Cost, 0);
		ShopRole.m_DianJinUsed++;
		ack.m_UsedTimes = ShopRole.m_DianJinUsed;
		ack.m_AvailableTimes = Table("dianjin").Count - ack.m_UsedTimes;
		Send(ack);
	}

	/// <summary>
	/// The town's fantasy boxes: one for each free place of fantasycube (all but row 0), of the
	/// group its row names; a group's boxes are its rows.
	/// </summary>
	void OnFantasyBoxes()
	{
		Dictionary<int, Dictionary<string, string>> rows = Table("fantasycube");
		foreach (KeyValuePair<int, Dictionary<string, string>> row in rows)
		{
			if (row.Key == 0)
			{
				continue;
			}
			CliProto.SC_FANTASYBOX_ACK ack = new CliProto.SC_FANTASYBOX_ACK();
			ack.m_GroupID = Int(row.Value, "GroupID");
			ack.m_SubId = row.Key;
			GameServer.Copy(ack.m_BoxName, row.Value["Name"]);
			ack.m_CostType = Int(row.Value, "CostType");
			ack.m_Cost = Int(row.Value, "Cost");
			ack.m_RemainBuyCount = Int(row.Value, "BuyCount");
			foreach (Dictionary<string, string> other in rows.Values)
			{
				ack.m_MaxBox += Int(other, "GroupID") == ack.m_GroupID ? 1 : 0;
			}
			ack.m_BoxUI = Int(row.Value, "BoxUI");
			Send(ack);
		}
	}

	/// <summary>
	/// The package list of the HTTP front: the popups of the popup table with their items from
	/// packageitem, pictures fetched from this server.
	/// </summary>
	public static string PackageList(GameServer server, NameValueCollection query)
	{
		WWWPopup_Json json = new WWWPopup_Json();
		json.list = new List<WWWPopup>();
		Dictionary<int, Dictionary<string, string>> items = Table("packageitem");
		foreach (KeyValuePair<int, Dictionary<string, string>> row in Table("popup"))
		{
			WWWPopup popup = new WWWPopup();
			popup.show = true;
			popup.showPeriod = Int(row.Value, "ShowPeriod");
			popup.showtype = Int(row.Value, "ShowType");
			popup.layertype = Int(row.Value, "LayerType");
			popup.sequence = Int(row.Value, "Sequence");
			popup.levelmin = Int(row.Value, "LevelMin");
			popup.levelmax = Int(row.Value, "LevelMax");
			popup.isAbleEachBuy = Int(row.Value, "EachBuy") != 0;
			popup.bgtexturename = PictureUrl(server, row.Value["Picture"]);
			popup.PanelType = Int(row.Value, "PanelType");
			popup.list = new List<WWWPopupItem>();
			foreach (KeyValuePair<int, Dictionary<string, string>> item in items)
			{
				if (Int(item.Value, "PopupID") != row.Key)
				{
					continue;
				}
				WWWPopupItem package = new WWWPopupItem();
				package.packageid = item.Key;
				package.packagetype = Int(item.Value, "PackageType");
				package.texturename = PictureUrl(server, item.Value["Picture"]);
				package.price = Int(item.Value, "Price");
				package.pricetype = Int(item.Value, "PriceType");
				package.buylimit = Int(item.Value, "BuyLimit");
				package.productcode = item.Value["ProductCode"];
				package.linkTypeMain = Int(item.Value, "LinkMain");
				package.linkTypeSub = Int(item.Value, "LinkSub");
				package.isBuyAble = true;
				popup.list.Add(package);
			}
			json.list.Add(popup);
		}
		return JsonMapper.ToJson(json);
	}

	static string PictureUrl(GameServer server, string name)
	{
		return name.Length == 0 ? string.Empty : "http://127.0.0.1:" + server.m_HttpPort + "/packagepicture?name=" + name;
	}

	/// <summary>
	/// A picture the package list names: blank, as the art is not here.
	/// </summary>
	public static bool PackagePicture(string name)
	{
		foreach (string table in new string[] { "popup", "packageitem" })
		{
			foreach (Dictionary<string, string> row in Table(table).Values)
			{
				if (row["Picture"] == name)
				{
					return true;
				}
			}
		}
		return false;
	}

	void OnPackageInfo(CliProto.CS_SHOP_PACKAGE_INFO_REQ req)
	{
		CliProto.SC_SHOP_PACKAGE_INFO_ACK ack = new CliProto.SC_SHOP_PACKAGE_INFO_ACK();
		Filled(ack.m_PackageInfo);
		Dictionary<int, Dictionary<string, string>> items = Table("packageitem");
		for (int i = 0; i < req.m_Count && i < ack.m_PackageInfo.Length; i++)
		{
			Dictionary<string, string> item;
			if (!items.TryGetValue(req.m_PackageID[i], out item))
			{
				continue;
			}
			HeaderProto.PackageInfo info = ack.m_PackageInfo[ack.m_Count++];
			int bought;
			ShopRole.m_Packages.TryGetValue(req.m_PackageID[i], out bought);
			info.m_PackageID = req.m_PackageID[i];
			GameServer.Copy(info.m_ProductCode, item["ProductCode"]);
			info.m_Count = bought;
			info.m_Limit = Int(item, "BuyLimit");
		}
		Send(ack);
	}

	/// <summary>
	/// A package paid with crystals (price type 1) gives its item, up to its buy limit; a package
	/// paid with money goes through the store, not here.
	/// </summary>
	void OnBuyPackage(CliProto.CS_SHOP_BUY_PACKAGE_REQ req)
	{
		CliProto.SC_SHOP_BUY_PACKAGE_ACK ack = new CliProto.SC_SHOP_BUY_PACKAGE_ACK();
		ack.m_PackageID = req.m_PackageID;
		Filled(ack.m_Items);
		Dictionary<string, string> item;
		int bought;
		ShopRole.m_Packages.TryGetValue(req.m_PackageID, out bought);
		if (!Table("packageitem").TryGetValue(req.m_PackageID, out item) || Int(item, "PriceType") != (int)eWWWPriceType.GEM || bought >= Int(item, "BuyLimit"))
		{
			ack.m_Result = SHOP_FAIL;
		}
		else
		{
			ack.m_Result = CanPay((int)HeaderProto.ECostType.ECostType_Cash, Int(item, "Price"), 0);
		}
		if (ack.m_Result == SHOP_OK && !BagHasRoom(1))
		{
			ack.m_Result = SHOP_BAGFULL;
		}
		if (ack.m_Result == SHOP_OK)
		{
			Pay((int)HeaderProto.ECostType.ECostType_Cash, Int(item, "Price"), 0);
			GiveItem(Int(item, "ItemId"), Int(item, "ItemNum"));
			ShopRole.m_Packages[req.m_PackageID] = bought + 1;
			ack.m_ItemCount = 1;
			ack.m_Items[0].m_TemplateId = Int(item, "ItemId");
			ack.m_Items[0].m_Num = Int(item, "ItemNum");
		}
		Send(ack);
	}

	/// <summary>
	/// The rmbcharge row of a store product, keyed by its code; null for none.
	/// </summary>
	static Dictionary<string, string> RmbCharge(string product)
	{
		string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "$Conf", "rmbcharge.txt"));
		string[] header = lines[0].Split(',');
		foreach (string line in lines)
		{
			string[] cells = line.Split(',');
			if (cells[0] == product && cells.Length == header.Length)
			{
				Dictionary<string, string> row = new Dictionary<string, string>();
				for (int c = 0; c < header.Length; c++)
				{
					row[header[c]] = cells[c];
				}
				return row;
			}
		}
		return null;
	}

	/// <summary>
	/// A payment begins for a product of rmbcharge: the role keeps the order under a new tracking
	/// code, which the store's purchase carries; nothing is given here.
	/// </summary>
	void OnPayBegin(CliProto.CS_PAY_BEGIN_REQ req)
	{
		CliProto.SC_PAY_BEGIN_ACK ack = new CliProto.SC_PAY_BEGIN_ACK();
		string product = System.Text.Encoding.UTF8.GetString(req.m_ProductID).Trim('\0');
		ack.m_Result = SHOP_FAIL;
		if (RmbCharge(product) != null)
		{
			string tracking = m_Role.m_DBRoleId + "-" + DateTime.Now.Ticks;
			ShopRole.m_PayOrders[tracking] = product;
			GameServer.Copy(ack.m_TrackingCode, tracking);
			ack.m_Result = SHOP_OK;
		}
		GameServer.Copy(ack.m_ProductID, product);
		Send(ack);
	}

	/// <summary>
	/// A paid order of the role ends once: its product's Cash and AddCash come as paid crystals, a
	/// month card product adds its card from today, and the first pay makes the first pay's gift
	/// ready.
	/// </summary>
	void OnPayEnd(CliProto.CS_PAY_END_REQ req)
	{
		CliProto.SC_PAY_END_ACK ack = new CliProto.SC_PAY_END_ACK();
		string tracking = System.Text.Encoding.UTF8.GetString(req.m_TrackingCode).Trim('\0');
		string product;
		ack.m_Result = SHOP_FAIL;
		if (ShopRole.m_PayOrders.TryGetValue(tracking, out product) && req.m_Receipt[0] != 0)
		{
			ShopRole.m_PayOrders.Remove(tracking);
			Dictionary<string, string> row = RmbCharge(product);
			Items().m_Cash += (uint)(Int(row, "Cash") + Int(row, "AddCash"));
			int card = Int(row, "MonthCardId");
			if (card != 0)
			{
				HeaderProto.MonthCardInfo info = new HeaderProto.MonthCardInfo();
				info.m_UId = card;
				info.m_BTm = (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
				info.m_Days = Int(Table("monthcard"), card, "Days");
				ShopRole.m_MonthCards.Add(info);
			}
			if (ShopRole.m_FirstPayGift == 0)
			{
				ShopRole.m_FirstPayGift = 1;
			}
			ack.m_Result = SHOP_OK;
			SendMoney();
			SendMonthCards();
			SendFirstPayGift();
		}
		Send(ack);
	}

	/// <summary>
	/// What the role has of the mall when it enters: its VIP level with the store's key, its month
	/// cards and whether the first pay's gift may be taken.
	/// </summary>
	void SendVip()
	{
		CliProto.SC_VIP_INFO_NTF vip = new CliProto.SC_VIP_INFO_NTF();
		GameServer.Copy(vip.m_LicenseKey, "stand-in");
		Send(vip);
		SendMonthCards();
		SendFirstPayGift();
	}

	void SendFirstPayGift()
	{
		CliProto.SC_VIP_FIRST_PAY_GIFT_NTF gift = new CliProto.SC_VIP_FIRST_PAY_GIFT_NTF();
		gift.m_CanGetGift = ShopRole.m_FirstPayGift;
		Send(gift);
	}

	void SendMonthCards()
	{
		CliProto.SC_VIP_MONTHCARD_NTF ntf = new CliProto.SC_VIP_MONTHCARD_NTF();
		Filled(ntf.m_MonthCardInfos);
		ShopRole.m_MonthCards.CopyTo(ntf.m_MonthCardInfos);
		ntf.m_MonthCardCount = ShopRole.m_MonthCards.Count;
		Send(ntf);
	}

	/// <summary>
	/// The game day begins at 4 a.m.
	/// </summary>
	static DateTime GameDay(ulong unixMs)
	{
		return DateTimeOffset.FromUnixTimeMilliseconds((long)unixMs).LocalDateTime.AddHours(-4).Date;
	}

	/// <summary>
	/// A month card held gives its monthcard row's items once a game day while its days last.
	/// </summary>
	void OnMonthCardItems(CliProto.CS_VIP_MONTHCARD_GETITEM_REQ req)
	{
		CliProto.SC_VIP_MONTHCARD_GETITEM_ACK ack = new CliProto.SC_VIP_MONTHCARD_GETITEM_ACK();
		ack.m_UId = req.m_UId;
		ack.m_Result = SHOP_FAIL;
		ulong now = (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		HeaderProto.MonthCardInfo card = ShopRole.m_MonthCards.Find(c => c.m_UId == req.m_UId);
		Dictionary<string, string> row;
		if (card != null && (card.m_UTm == 0 || GameDay(card.m_UTm) < GameDay(now)) && GameDay(now) < GameDay(card.m_BTm).AddDays(card.m_Days) && Table("monthcard").TryGetValue(card.m_UId, out row) && BagHasRoom(4))
		{
			for (int i = 1; i <= 4; i++)
			{
				if (Int(row, "ItemId" + i) != 0)
				{
					GiveItem(Int(row, "ItemId" + i), Int(row, "ItemNum" + i));
				}
			}
			card.m_UTm = now;
			ack.m_Result = SHOP_OK;
		}
		Send(ack);
		SendMonthCards();
	}

	/// <summary>
	/// The first pay's gift, the rmbfirstcharge row's items, is given once, after the first pay.
	/// </summary>
	void OnFirstPayGift()
	{
		CliProto.SC_VIP_FIRST_PAY_GIFT_ACK ack = new CliProto.SC_VIP_FIRST_PAY_GIFT_ACK();
		ack.m_Result = SHOP_FAIL;
		if (ShopRole.m_FirstPayGift == 1 && BagHasRoom(4))
		{
			foreach (Dictionary<string, string> row in Table("rmbfirstcharge").Values)
			{
				for (int i = 1; i <= 4; i++)
				{
					if (Int(row, "Item" + i) != 0)
					{
						GiveItem(Int(row, "Item" + i), Int(row, "Num" + i));
					}
				}
			}
			ShopRole.m_FirstPayGift = 2;
			ack.m_Result = SHOP_OK;
		}
		Send(ack);
		SendFirstPayGift();
	}
}
