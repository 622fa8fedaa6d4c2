// Stand-in for the game's server: the friends, mails, guilds and chat of all the roles it has seen, and the sessions in a scene.
using System.Collections.Generic;

public class GameSocial
{
	public object m_Lock = new object();
	public List<GameSession> m_Online = new List<GameSession>();
	public Dictionary<ulong, HeaderProto.SRoleInfo> m_Roles = new Dictionary<ulong, HeaderProto.SRoleInfo>();
	public Dictionary<ulong, List<ulong>> m_Friends = new Dictionary<ulong, List<ulong>>();

	public GameSession FindOnline(string name)
	{
		return m_Online.Find(s => GameServer.Text(s.Role.m_RoleName) == name);
	}

	public GameSession FindOnline(ulong dbID)
	{
		return m_Online.Find(s => s.Role.m_DBRoleId == dbID);
	}

	public HeaderProto.SRoleInfo FindRole(string name)
	{
		foreach (HeaderProto.SRoleInfo role in m_Roles.Values)
		{
			if (GameServer.Text(role.m_RoleName) == name)
			{
				return role;
			}
		}
		return null;
	}

	public List<ulong> Friends(ulong dbID)
	{
		List<ulong> friends;
		if (!m_Friends.TryGetValue(dbID, out friends))
		{
			friends = new List<ulong>();
			m_Friends[dbID] = friends;
		}
		return friends;
	}
}
