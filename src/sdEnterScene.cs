/*
 * Handles what the server sends as the chosen role enters the world, plus two small requests that
 * go with it. The base property message replaces the stored property set and records level-up
 * gains for the UI. The volatile message writes level, money and coins into both the stored set
 * and the hero's live one. The load-scene message records the scene and starts the guide and the
 * level load. Enter-scene and the time answer both set the server start time, and the later one
 * wins. Boost and line answers pass straight on to their manager and window.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Enter-scene messages: the selected role's properties and boosts, the scene the server puts the
/// role in (where the role's guide starts), the server clock once the role has entered, and the
/// lines of the current scene.
/// </summary>
public class sdEnterScene
{
	public static bool init()
	{
		SDNetGlobal.setCallBackFunc(CliProto.SC_SELF_BASE_PRO.static_id, OnMessage_SC_SELF_BASE_PRO);
		SDNetGlobal.setCallBackFunc(CliProto.SC_SELF_VOLATILE_PRO.static_id, OnMessage_SC_SELF_VOLATILE_PRO);
		SDNetGlobal.setCallBackFunc(CliProto.SC_SELF_LOADSCENE.static_id, OnMessage_SC_SELF_LOADSCENE);
		SDNetGlobal.setCallBackFunc(CliProto.SC_SELF_ENTERSCENE.static_id, OnMessage_SC_SELF_ENTERSCENE);
		SDNetGlobal.setCallBackFunc(CliProto.SC_GET_SERVER_TIME_ACK.static_id, OnMessage_SC_GET_SERVER_TIME_ACK);
		SDNetGlobal.setCallBackFunc(CliProto.SC_ROLE_BOOST_INFO_NTF.static_id, OnMessage_SC_ROLE_BOOST_INFO_NTF);
		SDNetGlobal.setCallBackFunc(CliProto.GC_GET_LINE_INFO_ACK.static_id, OnMessage_GC_GET_LINE_INFO_ACK);
		return true;
	}

	/// <summary>
	/// The role's properties; when they come again with a higher level, what the level added is kept
	/// for the level-up window the town shows.
	/// </summary>
	static void OnMessage_SC_SELF_BASE_PRO(int iMsgID, ref CMessage msg)
	{
		sdPlayerProperty prop = new sdPlayerProperty();
		prop.Init((CliProto.SC_SELF_BASE_PRO)msg);
		sdPlayerProperty old = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp;
		// The first set has nothing to compare against and is only stored; a same or lower level
		// records no gains.
		if (old != null && prop.Level > old.Level)
		{
			Hashtable change = Singleton<sdUICharacter>.Instance.lvupChange;
			// The Level entry keeps the old level, while every other entry holds a gain.
			change["Level"] = old.Level;
			foreach (string key in new string[] { "Str", "Int", "Dex", "Fai", "Def" })
			{
				// Each stat is read by reflection as a public field of the same name holding an
				// int; a missing field or another type makes this throw. Old Str 10 and new Str 13
				// store 3.
				change[key] = (int)prop.GetType().GetField(key).GetValue(prop) - (int)old.GetType().GetField(key).GetValue(old);
			}
			change["AttDmg"] = prop.AtkDmgMax - old.AtkDmgMax;
			change["HP"] = prop.MaxHP - old.MaxHP;
			Singleton<sdUICharacter>.Instance.hasLvUp = true;
		}
		// The new set is stored only after the comparison, which needs the old set.
		Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp = prop;
	}

	/// <summary>
	/// The role's level, money and coins as they now are, on the base properties and on the hero.
	/// </summary>
	static void OnMessage_SC_SELF_VOLATILE_PRO(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_SELF_VOLATILE_PRO pro = (CliProto.SC_SELF_VOLATILE_PRO)msg;
		sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
		// The hero's property is used only when it is an sdPlayerProperty. Otherwise the as cast
		// gives null and it is skipped, the same as a missing stored set.
		foreach (sdPlayerProperty prop in new sdPlayerProperty[] { Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp, mainChar == null ? null : mainChar.Property as sdPlayerProperty })
		{
			if (prop == null)
			{
				continue;
			}
			prop.Level = pro.m_Level;
			prop.NonMoney = pro.m_NonMoney;
			prop.NonCash = pro.m_NonCash;
			prop.Cash = pro.m_Cash;
			prop.EP = pro.m_EP;
			prop.Experience = (ulong)pro.m_Experience;
			prop.AP = pro.m_AP;
			prop.NewCoin1 = pro.m_NewCoin1;
			prop.NewCoin2 = pro.m_NewCoin2;
			prop.NewCoin3 = pro.m_NewCoin3;
			prop.NewCoin4 = pro.m_NewCoin4;
			prop.NewCoin5 = pro.m_NewCoin5;
			prop.MilitaryLevel = pro.m_MilitaryLevel;
		}
	}

	static void OnMessage_SC_SELF_LOADSCENE(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_SELF_LOADSCENE load = (CliProto.SC_SELF_LOADSCENE)msg;
		// Scene id and type are stored before the guide and the level load begin.
		Singleton<sdGlobalDatabase>.Instance.SceneId = load.m_SceneId;
		Singleton<sdGlobalDatabase>.Instance.SceneType = load.m_SceneType;
		// SDNetGlobal.lastSelectRole must be a valid index into SDNetGlobal.playerList here.
		Singleton<sdGuideMgr>.Instance.Init(SDNetGlobal.playerList[SDNetGlobal.lastSelectRole].mRoleName);
		Singleton<eyeLevelMgr>.Instance.LoadScene();
	}

	static void OnMessage_SC_SELF_ENTERSCENE(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_SELF_ENTERSCENE enter = (CliProto.SC_SELF_ENTERSCENE)msg;
		// Both this and the time answer write ServerBeginTime, so whichever arrives last stands.
		Singleton<sdGlobalDatabase>.Instance.ServerBeginTime = enter.m_ServerTime;
	}

	static void OnMessage_SC_GET_SERVER_TIME_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_GET_SERVER_TIME_ACK ack = (CliProto.SC_GET_SERVER_TIME_ACK)msg;
		Singleton<sdGlobalDatabase>.Instance.ServerBeginTime = ack.m_ServerTime;
	}

	static void OnMessage_SC_ROLE_BOOST_INFO_NTF(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_ROLE_BOOST_INFO_NTF ntf = (CliProto.SC_ROLE_BOOST_INFO_NTF)msg;
		Singleton<BoosterMgr>.Instance.SetBooster(BoosterMgr.BoostType.Exp, ntf.m_BoostExpPer, ntf.m_BoostExpEndTime);
		Singleton<BoosterMgr>.Instance.SetBooster(BoosterMgr.BoostType.Gold, ntf.m_BoostMoneyPer, ntf.m_BoostMoneyEndTime);
	}

	static void OnMessage_GC_GET_LINE_INFO_ACK(int iMsgID, ref CMessage msg)
	{
		sdConfigWnd.ThisComponent().ShowLineInfo((CliProto.GC_GET_LINE_INFO_ACK)msg);
	}

	public static void Send_SC_GET_SERVER_TIME_REQ()
	{
		// The answer lands in OnMessage_SC_GET_SERVER_TIME_ACK above.
		SDNetGlobal.SendMessage(new CliProto.SC_GET_SERVER_TIME_REQ());
	}

	public static void notifeLineInfo()
	{
		CliProto.CG_GET_LINE_INFO_REQ msg = new CliProto.CG_GET_LINE_INFO_REQ();
		// The request sends the scene type as its template id, and the answer goes to the config
		// window.
		msg.m_SceneTemplateID = Singleton<sdGlobalDatabase>.Instance.SceneType;
		SDNetGlobal.SendMessage(msg);
	}
}
