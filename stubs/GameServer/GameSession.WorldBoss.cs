// Stand-in for the game's server: the world boss's fights, the damage each role deals it and the barrage of that damage.
using System.Collections.Generic;

public partial class GameSession
{
	public const int WorldBossTemplate = 1;
	const int WorldBossClosed = 1;
	const int WorldBossNoTimes = 2;
	const int WorldBossTicket = 51;
	const int WorldBossCard = 1002;

	HeaderProto.SWBBulletScreen m_WorldBossBulletSent;

	/// <summary>
	/// The fights a role has today: the world boss card's tries (its row's iMaxTimes).
	/// </summary>
	static int WorldBossTimes()
	{
		return Int(Table("actcenter"), WorldBossCard, "iMaxTimes");
	}

	static void WorldBossInfo(HeaderProto.SWorldBossInfo info, HeaderProto.SWorldBossInfo boss)
	{
		info.m_WBTmpId = boss.m_WBTmpId;
		info.m_Status = boss.m_Status;
		info.m_ReliveTime = boss.m_ReliveTime;
	}

	/// <summary>
	/// A role enters the boss's level while the boss is up, for one of its tries or, with none
	/// left, an entry ticket; it leaves the town as a stage takes it out.
	/// </summary>
	void OnWorldBossEnter()
	{
		CliProto.SC_WB_ENTER_ACK ack = new CliProto.SC_WB_ENTER_ACK();
		lock (PartyPvp)
		{
			PartyPvpRole role = ModeRole();
			if (PartyPvp.m_WorldBoss.m_Status != (byte)eBoss.BS_On)
			{
				ack.m_Result = WorldBossClosed;
			}
			else if (role.m_WorldBossFights < WorldBossTimes())
			{
				role.m_WorldBossFights++;
			}
			else if (Held(WorldBossTicket) > 0)
			{
				TakeItems(WorldBossTicket, 1);
			}
			else
			{
				ack.m_Result = WorldBossNoTimes;
			}
			if (ack.m_Result == 0)
			{
				role.m_WorldBossIn = true;
				m_SceneType = (uint)Int(Table("worldboss"), WorldBossTemplate, "StageID");
			}
			WorldBossInfo(ack.m_Info, PartyPvp.m_WorldBoss);
		}
		Send(ack);
	}

	/// <summary>
	/// The end of a fight: the damage dealt in it counts to the role and joins the barrage, the
	/// newest last and the oldest dropped past its size; the fight counts for the role's tasks.
	/// </summary>
	void OnWorldBossResult(CliProto.CS_WB_RESULT_REQ msg)
	{
		CliProto.SC_WB_RESULT_ACK ack = new CliProto.SC_WB_RESULT_ACK();
		ack.m_Result = msg.m_Result;
		lock (PartyPvp)
		{
			PartyPvpRole role = ModeRole();
			if (role.m_WorldBossIn)
			{
				role.m_WorldBossIn = false;
				CountTasks(HeaderProto.EMainTaskCondition.MTASK_CONDITION_TYPE_WorldBoss);
				role.m_WorldBossDamage += msg.m_Damage;
				HeaderProto.SWBBulletScreen bullet = new HeaderProto.SWBBulletScreen();
				GameServer.Copy(bullet.m_RoleName, GameServer.Text(m_Role.m_RoleName));
				bullet.m_Damage = msg.m_Damage;
				PartyPvp.m_WorldBossBullets.Add(bullet);
				if (PartyPvp.m_WorldBossBullets.Count > HeaderProto.MAX_WB_BULLET_SCREEN_TOTAL_COUNT)
				{
					PartyPvp.m_WorldBossBullets.RemoveAt(0);
				}
			}
			WorldBossInfo(ack.m_Info, PartyPvp.m_WorldBoss);
		}
		Send(ack);
	}

	/// <summary>
	/// The barrage: the latest damage dealt the boss that this session has not been sent yet, as
	/// many as one answer holds.
	/// </summary>
	void OnWorldBossBullets()
	{
		CliProto.SC_WB_BULLET_SCREEN_ACK ack = new CliProto.SC_WB_BULLET_SCREEN_ACK();
		lock (PartyPvp)
		{
			List<HeaderProto.SWBBulletScreen> bullets = PartyPvp.m_WorldBossBullets;
			int first = System.Math.Max(bullets.IndexOf(m_WorldBossBulletSent) + 1, bullets.Count - HeaderProto.MAX_WB_BULLET_SCREEN_COUNT);
			for (int i = first; i < bullets.Count; i++)
			{
				ack.m_Info.m_Items[ack.m_Info.m_Count++] = bullets[i];
				m_WorldBossBulletSent = bullets[i];
			}
		}
		Send(ack);
	}
}
