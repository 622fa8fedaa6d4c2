using UnityEngine;

/// <summary>
/// The stage-push logic of a PVE level, on the level object; levels without it have none.
/// </summary>
public class sdTuiTuLogic : MonoBehaviour
{
	/// <summary>
	/// A spawn point on the ring of the given radius around center, at a random angle.
	/// </summary>
	public static void BornPosition(Vector3 center, float distance, ref Vector3 bornPos)
	{
		Quaternion q = Quaternion.AngleAxis(Random.Range(0f, 360f), Vector3.up);
		bornPos = center + q * Vector3.forward * distance;
	}

	/// <summary>
	/// The friend's pet that fights beside the player in this level, if any.
	/// </summary>
	public sdGameActor FriendPet;

	/// <summary>
	/// Brings one of the player's pets into the level beside the main character; the fight HUD's
	/// team that holds it gets it for its skill shortcut.
	/// </summary>
	public void ActivePet(ulong dbid)
	{
		sdMainChar kChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
		sdPetProperty kProp = Singleton<sdNewPetMgr>.Instance.GetPetInfo(dbid);
		if (kChar == null || kProp == null || kChar.GetRetainer(dbid) != null)
		{
			return;
		}
		ResLoadParams param = new ResLoadParams();
		param.userdata0 = kProp;
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(kProp.Res, OnLoadPet, param);
	}

	private void OnLoadPet(ResLoadParams param, Object obj)
	{
		sdMainChar kChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
		if (obj == null || kChar == null)
		{
			return;
		}
		sdPetProperty kProp = (sdPetProperty)param.userdata0;
		Vector3 pos = kChar.transform.position;
		BornPosition(kChar.transform.position, kProp.FollowDistance / 1000f, ref pos);
		GameObject go = Object.Instantiate(obj, pos, Quaternion.identity) as GameObject;
		sdGameMonster kPet = go.GetComponent<sdGameMonster>();
		if (kPet == null)
		{
			Object.Destroy(go);
			return;
		}
		kPet.templateId = (int)kProp.TemplateID;
		kPet.Property = kProp.Clone();
		kPet.Property.HP = kPet.Property.MaxHP;
		kPet.bornLive = true;
		kPet.DBID = kProp.DBID;
		kPet.Master = kChar;
		kPet.Init();
		kChar.Retainer.Add(kPet);
		GameObject kFightUi = Singleton<sdUICharacter>.Instance.GetFightUi();
		if (kFightUi == null)
		{
			return;
		}
		foreach (sdPetShortCutIcon kTeam in kFightUi.GetComponentsInChildren<sdPetShortCutIcon>(true))
		{
			if (kTeam.m_Pet_DBID_1 == kProp.DBID || kTeam.m_Pet_DBID_2 == kProp.DBID)
			{
				kTeam.setActor(kTeam.m_Pet_DBID_1 == kProp.DBID ? 0 : 1, kPet);
			}
		}
	}

	/// <summary>
	/// Takes every pet of the main character out of the level.
	/// </summary>
	public void DeactiveAllPet()
	{
		sdMainChar kChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
		if (kChar == null)
		{
			return;
		}
		for (int i = 0; i < kChar.Retainer.Count; i++)
		{
			if (kChar.Retainer[i] != null)
			{
				Object.Destroy(kChar.Retainer[i].gameObject);
			}
		}
		kChar.Retainer.Clear();
	}

	/// <summary>
	/// The stage is cleared: the level's closing story plays (if it has one for the current main
	/// task), and once it is over and the goals its end has met are counted, its result with the
	/// stars (the goals met) and the monsters beaten goes to the server, which answers with the
	/// result window's rewards.
	/// </summary>
	public void ShowFightResult(GameObject obj)
	{
		eyeScenario scenario = GetComponent<eyeScenario>();
		if (scenario != null)
		{
			scenario.ShowFinishDialogue();
		}
		Invoke("SendFightResult", 1f);
	}

	void SendFightResult()
	{
		eyeScenario scenario = GetComponent<eyeScenario>();
		if (scenario != null && !scenario.FinishDialogue)
		{
			Invoke("SendFightResult", 0.1f);
			return;
		}
		SendResult(0);
	}

	void SendResult(uint uResult)
	{
		CliProto.CS_LEVEL_RESULT_NTF ntf = new CliProto.CS_LEVEL_RESULT_NTF();
		ntf.m_LevelBattleType = Singleton<sdUICharacter>.Instance.GetBattleType();
		ntf.m_Result = uResult;
		ntf.m_CompleteResult = (byte)sdLevelTaskMgr.Instance.TaskScore;
		ntf.m_ReliveCount = (ushort)Singleton<sdUICharacter>.Instance.ReliveNum();
		ntf.m_CompleteSec = (int)Singleton<sdUICharacter>.Instance.fightTime;
		foreach (sdGameMonster monster in sdGameLevel.instance.levelRoot.GetComponentsInChildren<sdGameMonster>(true))
		{
			if (monster.Property != null && monster.GetCurrentHP() <= 0 && ntf.m_KillCount < ntf.m_Kills.Length)
			{
				ntf.m_Kills[ntf.m_KillCount] = new CliProto.SKillInfo();
				ntf.m_Kills[ntf.m_KillCount].m_Index = (uint)monster.templateId;
				ntf.m_Kills[ntf.m_KillCount++].m_Count = 1;
			}
		}
		SDNetGlobal.SendMessage(ntf);
	}

	/// <summary>
	/// The main character has fallen: the stage is lost, the server is told and the result window
	/// shows what to improve, with the way back to the world map. In a party dungeon the server
	/// tells the party instead and offers the revive; a world boss fight ends with the damage dealt,
	/// the tower's duel with its own result, and the arena's duel with the loss sent to the server.
	/// </summary>
	public void ShowFightFail()
	{
		if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldBoss)
		{
			Singleton<sdActGameMgr>.Instance.m_EBossJiesuanType = EBossJiesuanType.EBJ_WB_MAN_DEAD;
			sdActGameMsg.Send_CS_WB_RESULT_REQ(1);
			return;
		}
		if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.FmTower)
		{
			return;
		}
		if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVP)
		{
			Singleton<sdPVPManager>.Instance.KillMe();
			return;
		}
		SendResult(1);
		if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVE)
		{
			return;
		}
		Singleton<sdUICharacter>.Instance.fightFail = true;
		Singleton<sdUICharacter>.Instance.SetJiesuanInfo(ResultType.Fail, "fhzc", new EventDelegate(sdUICharacter.JumpToWorldMap), null, null, false, null, null, null, null);
		Singleton<sdUICharacter>.Instance.ShowJiesuanWnd(1);
	}
}
