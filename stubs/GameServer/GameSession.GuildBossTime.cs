// Stand-in for the game's server: a summoned guild boss's time, after which it leaves its guild.
using System.Threading;

public partial class GameSession
{
	/// <summary>
	/// A summoned boss not felled within its row's iExistSeconds leaves (2); every member on line
	/// is told, and a member's fight against it stops.
	/// </summary>
	void TimeGuildBoss(GameGuild guild, HeaderProto.SGuildBoss boss, int seconds)
	{
		guild.m_BossTimers[boss.m_UID] = new Timer(o =>
		{
			lock (Social.m_Lock)
			{
				if (boss.m_State == 1 || boss.m_State == 3)
				{
					boss.m_State = 2;
					TellGuildBoss(guild, boss);
				}
				guild.m_BossTimers[boss.m_UID].Dispose();
				guild.m_BossTimers.Remove(boss.m_UID);
			}
		}, null, seconds * 1000, Timeout.Infinite);
	}
}
