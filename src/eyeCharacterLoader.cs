/*
 * Queues character-appear packets and, while enabled, runs one coroutine that takes them in
 * arrival order and spawns a networked character for each role listed. A packet is fully processed
 * before the next is taken. Each character is created, equipped, shown, and followed by a 0.5
 * second wait. Roles whose DBID already has a character are skipped. RemoveCharacter blanks
 * matching entries in packets still queued, and the loader then passes over them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class eyeCharacterLoader:Singleton<eyeCharacterLoader>
{
	List<CliProto.SC_OTHER_APPEAR> charList = new List<CliProto.SC_OTHER_APPEAR>();

	/// <summary>
	/// Reset to 0 once the matching character is placed, so the position override applies to a
	/// single spawn.
	/// </summary>
	public ulong m_nPvpPosBuffDBID = 0;	//pvp시 소환서를 사용하였을 때 보내는 Char의 DBID(다른 캐릭터들은 정상적으로 Load하지만 해당 DBID만 지정된 Position에서 Load함)

	/// <summary>
	/// The iterator is kept so that OnDisable can stop exactly the coroutine that OnEnable started.
	/// </summary>
	IEnumerator loadRoutine = null;

	public eyeCharacterLoader()
	{}

	//CreateChraracter에 대한 Lock
	private static System.Object lockObject = new System.Object();

	void Awake() 
	{
	}

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	void OnEnable()
	{
		// Re-enabling starts a fresh iterator, but packets left in charList survive and loading
		// resumes with them.
		loadRoutine = infiniteLoad();
		StartCoroutine(loadRoutine);
	}

	void OnDisable()
	{
		if(loadRoutine != null)
		{
			StopCoroutine(loadRoutine);
			loadRoutine = null;
		}
	}

	public void InsertCharacter(CliProto.SC_OTHER_APPEAR data)
	{
		lock(lockObject){
			charList.Add(data);
		}
	}
	
	public void RemoveAll()
	{
		lock(lockObject){
			charList.Clear();
		}
	}
	
	public void RemoveCharacter(ulong id)
	{
		for(int i=0; i<charList.Count; ++i)
		{
			CliProto.SC_OTHER_APPEAR temp = charList[i];
			
			for(int j=0; j<temp.m_Count; ++j)
			{
				CliProto.SOtherInfoWithPos temp2 = temp.m_RoleInfo[j];

                if (temp2 == null)
                {
                    continue;
                }

                if (id == temp2.m_RoleInfo.m_ObjID)
				{
					// The slot is nulled rather than removed, so m_Count still bounds the loop.
					// Only packets still queued are affected; one already taken by infiniteLoad is
					// not.
					temp.m_RoleInfo[j] = null;
					Debug.LogWarning("Delete Character : " + id);
				}
			}
		}
	}
	
	IEnumerator infiniteLoad()
	{
		while(true)
		{
			// With an empty queue, this checks again each frame.
			if(charList.Count == 0) {
				yield return null;
				continue;
			}

			CliProto.SC_OTHER_APPEAR appearData = null;
			
			if(charList.Count > 0)
			{	
				lock(lockObject){
					appearData = charList[0];
					charList.RemoveAt(0);
				}
			}
			
			// Waiting on the whole _load keeps packets strictly sequential, including every
			// per-character wait inside it.
			yield return StartCoroutine(_load(appearData));
		}
	}

	IEnumerator _load(CliProto.SC_OTHER_APPEAR data)
	{
		if(data == null) yield break;
		
		sdGameLevel gameLevel = sdGameLevel.instance;
		
		if(null == gameLevel)
		{
			Debug.Log("No gamelevel");
			yield break;
		}
		
		if( gameLevel.levelType != sdGameLevel.LevelType.DeadOrAlive &&
			gameLevel.levelType != sdGameLevel.LevelType.WorldMap &&
			gameLevel.levelType != sdGameLevel.LevelType.PVE &&
			gameLevel.levelType != sdGameLevel.LevelType.PVP_Sync)
		{
			// Any other level type only delays by one frame, and loading then continues anyway.
			yield return null;
			//여기는 들어오면 안됨
		}

		for(int i=0; i<data.m_Count; ++i)
		{
			CliProto.SOtherInfoWithPos kOtherRoleInfo = data.m_RoleInfo[i]; 

            if (kOtherRoleInfo == null)
            {
                continue;
            }

			// The DBID drives two checks: the PVP position-buff filter, which skips every other
			// role while a buff DBID is set, and the existing-character lookup.
			ulong Temp_DBID = kOtherRoleInfo.m_RoleInfo.m_RoleInfo.m_RoleInfo.m_DBRoleId;

            // pvp Position 소환서 사용했을 경우
            if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVP_Sync && m_nPvpPosBuffDBID > 0
                && m_nPvpPosBuffDBID != Temp_DBID)
            {
                continue;
            }

            sdGameActor actor = sdGameLevel.instance.FindNetCharByDBID(Temp_DBID);
			
			if(actor != null) continue;
			
			//Position
			float fX = (float)kOtherRoleInfo.m_Pos.m_X * 0.001f;
			float fY = (float)kOtherRoleInfo.m_Pos.m_Y * 0.001f;
			float fZ = (float)kOtherRoleInfo.m_Pos.m_Z * 0.001f;
			
			sdGameActorCreateInfo kInfo = new sdGameActorCreateInfo(kOtherRoleInfo);
			
			// Positions arrive as integers scaled by 0.001; for example, an m_X of 12500 becomes
			// 12.5. This default pose is overridden below for the PVP buff target and in PVE.
			Vector3 vBirthPos = new Vector3(fX, fY, fZ);
			Quaternion qBirthRot = Quaternion.Euler(0, (float)kOtherRoleInfo.m_Pos.m_Orientation, 0);//Orienteation.z
			
			if(sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVP_Sync  && m_nPvpPosBuffDBID > 0 && m_nPvpPosBuffDBID == Temp_DBID)
			{
				GameObject temp = null;
				// A SOLO_TEAM of 0 uses @BirthPoint2 and any other value uses @BirthPoint. If
				// neither object is found, the network pose is kept.
				if( Singleton<sdGlobalDatabase>.Instance.SOLO_TEAM == 0 )
				{
					temp = GameObject.Find("@BirthPoint2");
				}
				else
				{
					temp = GameObject.Find("@BirthPoint");
				}
				if(temp != null)
				{
					vBirthPos = temp.transform.position;
					qBirthRot = temp.transform.rotation;
				}
				
				m_nPvpPosBuffDBID = 0;	//Position Buff Clear
			}
			else if(sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVE)
			{
				// In PVE the position comes from the team manager by DBID and name, and the
				// rotation from the level's birth object.
				vBirthPos = Singleton<sdTeamMgr>.Instance.GetBirthPoint(kInfo.mDBID, kInfo.mRoleName);
				qBirthRot = sdGameLevel.instance.birthObject.transform.rotation;
			}
			
			sdNetChar netChar = sdGameLevel.instance.CreateNetChar(kInfo,vBirthPos,qBirthRot);
			
			if(null == netChar)
			{
				Debug.LogWarning("eyeCharacterLoader:_load.netChar is null");
				continue;
			}
			
			if(sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVE){
				netChar.SetCharLoadImmediately(true);
			}
			
			if(sdGameLevel.instance.levelType == sdGameLevel.LevelType.DeadOrAlive){
				netChar.groupid = GroupIDType.GIT_MonsterB;
			}
			else if(sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVP_Sync){
				netChar.groupid = GroupIDType.GIT_MonsterB;
			}
			
			netChar.bPropertyTransform = false;
			
			// Item TIDs are copied into an array sized by the count; with zero items, the avatar
			// is not updated.
			uint uiEquipCount = (uint)kOtherRoleInfo.m_RoleInfo.m_RoleInfo.m_Equip.m_ItemCount;
			
			if(uiEquipCount > 0)
			{
				uint[] auiEquipArray = new uint[uiEquipCount];
				
				for(int iEquipIndex =  0; iEquipIndex < uiEquipCount; ++iEquipIndex)
					auiEquipArray[iEquipIndex] = (uint)kOtherRoleInfo.m_RoleInfo.m_RoleInfo.m_Equip.m_Items[iEquipIndex].m_TID;
				
				//avtar equip
				netChar.updateAvatar(auiEquipArray, uiEquipCount);
			}
			
			yield return StartCoroutine(netChar.DelayShow());
			
			// 캐릭터 Loading이 완료되면
			yield return new WaitForSeconds(0.5f);
			
			// The level can be torn down during the waits above, and then the rest of this packet
			// is abandoned.
			if(sdGameLevel.instance == null) yield break;
			
			if(sdGameLevel.instance != null && sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVE)
			{
				// The team manager is told only after the character has been shown and the 0.5
				// second wait has passed.
				Singleton<sdTeamMgr>.Instance.SetOtherTeamerLoaded(netChar.DBID);
			}

		}
	}
}
