// Stand-in for the game's server: crafting in the character window, a piece made into the next one its formula row names.
using System.Collections.Generic;
using static CliProto;

public partial class GameSession
{
	/// <summary>
	/// Makes a piece into the one its formula row gets (GetTID) for the row's money and materials;
	/// the answer holds no item when the row or the cost is not there.
	/// </summary>
	void OnMakeUp(CS_ROLE_PROD_REQ req)
	{
		RoleItems items = Items();
		RoleItem item = FindItem(req.m_DBID);
		Dictionary<int, Dictionary<string, string>> formula = Table("formula");
		int row = item == null ? 0 : item.m_Item.m_TID;
		uint money = (uint)Int(formula, row, "Front.Money");
		bool enough = formula.ContainsKey(row) && items.m_Money >= money;
		for (int i = 1; i <= 5; i++)
		{
			enough &= Held(Int(formula, row, "U" + i + ".ItemID")) >= Int(formula, row, "U" + i + ".Count");
		}
		SC_ROLE_PROD_ACK ack = new SC_ROLE_PROD_ACK();
		for (int i = 0; i < ack.m_Items.m_Items.Length; i++)
		{
			ack.m_Items.m_Items[i] = Item(0, 0, 0);
		}
		if (enough)
		{
			for (int i = 1; i <= 5; i++)
			{
				TakeItems(Int(formula, row, "U" + i + ".ItemID"), Int(formula, row, "U" + i + ".Count"));
			}
			items.m_Money -= money;
			item.m_Item.m_TID = Int(formula, row, "GetTID");
			SendItem(item, 1);
			SendMoney();
			ack.m_Items.m_ItemCount = 1;
			ack.m_Items.m_Items[0] = item.m_Item;
		}
		Send(ack);
	}
}
