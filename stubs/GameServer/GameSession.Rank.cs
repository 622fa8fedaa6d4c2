// Stand-in for the game's server: the CS menu's ranking of the server's roles by their power.
using System.Collections.Generic;
using System.Linq;

public partial class GameSession
{
	/// <summary>
	/// Every role of the server, the strongest first; roles of equal power in the order they were made.
	/// </summary>
	List<ulong> AttackRanking()
	{
		return m_Server.AllRoles(m_Login.m_ServerID).OrderByDescending(role => BaseProperty(role).m_TotalAttack).Select(role => role.m_DBRoleId).ToList();
	}
}
