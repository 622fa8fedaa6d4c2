/*
 * Binds four co-op messages to static handlers: team game start, a teammate's load completion, and
 * pet appearance and removal. On appearance, each pet's property is built from its template and
 * its resource is loaded. OnLoadNetPet then spawns the pet under the other-characters root,
 * replacing any pet with the same object ID. Removal takes away all HP from matching network pets
 * and main-character retainers instead of destroying them.
 */
using UnityEngine;

/// <summary>
/// Static handlers for team game-start, team loading progress and pet appearance and removal
/// messages in co-op stages.
/// </summary>
public class sdPVEMsg : Object 
{
	public static int ms_Index = 0;
	
	public static bool init()
	{
		SDNetGlobal.setCallBackFunc( 4632, msg_SCID_TEAM_PLAYGAME_NTF );
		SDNetGlobal.setCallBackFunc( 2391, msg_SCID_PET_APPEAR );
		SDNetGlobal.setCallBackFunc( 2392, msg_SCID_PET_DISAPPEAR );

        SDNetGlobal.setCallBackFunc(4631, msg_SC_TEAM_LOADINFO_NTF);

        return true; 
	}

	/// <summary>
	/// Ignored when no game level exists.
	/// </summary>
	static void msg_SCID_TEAM_PLAYGAME_NTF( int iMsgID, ref CMessage msg)
    {
		if( sdGameLevel.instance != null )
		{
			sdGameLevel.instance.StartPveGame();
		}
    }

    static void msg_SC_TEAM_LOADINFO_NTF( int iMsgID , ref CMessage msg)
    {
        CliProto.SC_TEAM_LOADINFO_NTF msg2 = (CliProto.SC_TEAM_LOADINFO_NTF)msg;
        Singleton<sdTeamMgr>.Instance.SetTeamerLoadCompleteFromServer( msg2.m_RoleID );
    }

	static void msg_SCID_PET_APPEAR( int iMsgID, ref CMessage msg)
	{
		CliProto.SC_PET_APPEAR	info = (CliProto.SC_PET_APPEAR)msg;
		
		if( sdGameLevel.instance == null )
			return;
		
		for( int i = 0; i < info.m_Count; i++ )
		{
			sdPetProperty prop = null;
			// prop is filled in through the ref argument from the template ID, then initialised
			// from the message.
			Singleton<sdNewPetMgr>.Instance.CreatePetTemplateInfo(info.m_PetInfo[i].m_PetInfo.m_TID, ref prop);
			prop.Init(info.m_PetInfo[i].m_PetInfo, 0);
			prop.ObjID = info.m_PetInfo[i].m_ObjID;
			ResLoadParams param = new ResLoadParams();
			param.userdata0 = prop;
			// Server coordinates are scaled by 0.001; for example, an m_X of 1500 becomes 1.5.
			param.pos = new Vector3(info.m_PetInfo[i].m_Pos.m_X, info.m_PetInfo[i].m_Pos.m_Y, info.m_PetInfo[i].m_Pos.m_Z) * 0.001f;
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(prop.Res, OnLoadNetPet, param);
		}
	}
	
	static void OnLoadNetPet(ResLoadParams param, Object obj)
	{
		sdPetProperty prop = (sdPetProperty)param.userdata0;
		// A pet already present with the same object ID is destroyed first, so an appearance
		// message re-creates the pet rather than duplicating it.
		sdNetPet old = sdGameLevel.instance.FindNetPetByObjID(prop.ObjID);
		if( old != null )
			Object.Destroy(old.gameObject);
		
		GameObject go = Object.Instantiate(obj, param.pos, Quaternion.identity) as GameObject;
		// The prefab's sdGameMonster component is removed, and sdNetPet is added and initialised
		// with the property carried in userdata0.
		Object.Destroy(go.GetComponent<sdGameMonster>());
		go.transform.parent = sdGameLevel.instance.GetOtherCharRoot().transform;
		go.AddComponent<sdNetPet>().init(prop);
	}

	static void msg_SCID_PET_DISAPPEAR( int iMsgID, ref CMessage msg)
	{
		CliProto.SC_PET_DISAPPEAR	info = (CliProto.SC_PET_DISAPPEAR)msg;
		
		if( sdGameLevel.instance == null )
			return;
		
		// Removal is handled only in PVE levels that have tuiTuLogic.
		if ( sdGameLevel.instance.levelType != sdGameLevel.LevelType.PVE )
			return;
		if( sdGameLevel.instance.tuiTuLogic == null)
			return;
		
		for( int i = 0; i < info.m_Count; i++ )
		{
			
			sdNetPet pet = sdGameLevel.instance.FindNetPetByObjID(info.m_ObjID[i]);
			if( pet == null )
				continue;
			
			// Adding the negative of the current HP brings it to zero; for example, 120 HP gets
			// AddHP(-120).
			pet.AddHP( pet.GetCurrentHP() * (-1) );
		 }
		
		for( int i = 0; i < info.m_Count; i++ )
		{
			for( int j = 0; j < Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer.Count; j++ )
			{
				sdGameActor instance = Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer[j];
			
				if( instance == null )
					continue;
				
				// IDs equal to ulong.MaxValue are skipped for retainers, though the pet loop above
				// does not skip them.
				if ( info.m_ObjID[i] == ulong.MaxValue )
					continue;
				
				if( instance.Property.ObjID == info.m_ObjID[i] )
				{
					instance.AddHP( instance.GetCurrentHP() * (-1) );
					
				}
			}
		}
		
	}
}
