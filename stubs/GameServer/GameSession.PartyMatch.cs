// Stand-in for the game's server: random matching of the party dungeons, the lobby's recruiting switch and the pets a member calls in its party's dungeon.
using System.Collections.Generic;
using System.Linq;

public partial class GameSession
{
	int m_QuickScene;
	List<ulong> m_CalledPets = new List<ulong>();

	/// <summary>
	/// A quick entry, for a dungeon (the copy table's group the party window sends), joins the
	/// first open, shown party of one of its levels; with none it waits for a random-fill host to
	/// take it.
	/// </summary>
	void OnTeamQuickEnter(CliProto.CS_TEAM_QUICK_ENTER_REQ msg)
	{
		lock (PartyPvp)
		{
			ModeRole();
			PartyTeam team = PartyPvp.m_Teams.Values.FirstOrDefault(t => Int(Table("copy"), t.m_SceneID, "GroupID") == msg.m_SceneID && !t.m_Playing && !t.m_HostLeft && !t.m_Hidden && t.m_Members.Count < PartyPvpState.MaxTeam && t != m_Team);
			if (team != null)
			{
				LeaveTeam();
				JoinTeam(team);
			}
			else if (!PartyPvp.m_QuickQueue.Contains(this))
			{
				m_QuickScene = msg.m_SceneID;
				PartyPvp.m_QuickQueue.Add(this);
			}
		}
	}

	void OnTeamQuickLeave()
	{
		lock (PartyPvp)
		{
			PartyPvp.m_QuickQueue.Remove(this);
		}
	}

	/// <summary>
	/// A random-fill host's start fills the party's open places with the roles waiting for its
	/// dungeon, the first come first, and starts it.
	/// </summary>
	void OnTeamPull()
	{
		lock (PartyPvp)
		{
			PartyTeam team = m_Team;
			if (team == null || team.m_Members[0] != this || team.m_HostLeft || team.m_Playing)
			{
				return;
			}
			foreach (GameSession waiting in PartyPvp.m_QuickQueue.Where(s => s.m_QuickScene == Int(Table("copy"), team.m_SceneID, "GroupID")).Take(PartyPvpState.MaxTeam - team.m_Members.Count).ToList())
			{
				waiting.LeaveTeam();
				waiting.JoinTeam(team);
			}
			OnTeamStart(null);
		}
	}

	/// <summary>
	/// The lobby's recruiting switch: a hidden party is left out of the others' party lists.
	/// </summary>
	void OnTeamHide(CliProto.CS_TEAM_HIDE_NTF msg)
	{
		lock (PartyPvp)
		{
			if (m_Team != null)
			{
				m_Team.m_Hidden = msg.m_IsHide != 0;
			}
		}
	}

	/// <summary>
	/// A member calls a pet team in its party's dungeon: the other members see the pets it had out
	/// go and the called ones come at their places.
	/// </summary>
	void OnPetAppear(CliProto.CS_PET_APPEAR msg)
	{
		CliProto.SC_PET_DISAPPEAR gone = new CliProto.SC_PET_DISAPPEAR();
		CliProto.SC_PET_APPEAR come = new CliProto.SC_PET_APPEAR();
		foreach (ulong pet in m_CalledPets)
		{
			gone.m_ObjID[gone.m_Count++] = pet;
		}
		m_CalledPets.Clear();
		for (int i = 0; i < msg.m_Count; i++)
		{
			CliProto.SPetInfo info = FindPet(msg.m_Pets[i].m_ObjID);
			if (info == null)
			{
				continue;
			}
			m_CalledPets.Add(info.m_DBID);
			CliProto.SPetAppearInfo appear = new CliProto.SPetAppearInfo();
			appear.m_ObjID = info.m_DBID;
			appear.m_PetInfo.m_MaxHP = info.m_MaxHP;
			appear.m_MasterID = m_Role.m_DBRoleId;
			appear.m_Pos = msg.m_Pets[i].m_Pos;
			appear.m_PetInfo.m_UID = info.m_DBID;
			appear.m_PetInfo.m_TID = info.m_TemplateID;
			appear.m_PetInfo.m_LV = info.m_Level;
			appear.m_PetInfo.m_HP = info.m_HP;
			appear.m_PetInfo.m_UP = info.m_Up;
			come.m_PetInfo[come.m_Count++] = appear;
		}
		lock (PartyPvp)
		{
			if (m_Team == null || !m_Team.m_Playing)
			{
				return;
			}
			foreach (GameSession member in m_Team.m_Members.Where(m => m != this))
			{
				if (gone.m_Count > 0)
				{
					member.Tell(gone);
				}
				member.Tell(come);
			}
		}
	}
}
