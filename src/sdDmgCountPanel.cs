/*
 * Builds the post-battle damage summary. setDamageCountPanel puts the main character first, adds
 * rows by level type while summing team totals, and passes the list to Set_TeamInfo. Set_TeamInfo
 * turns each value into a share of the total and fills the row widgets. The totals are fields
 * shared by all these methods, so the Set*Item helpers must run after setDamageCountPanel seeds
 * them and before Set_TeamInfo reads them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One summary row holds raw damage dealt (dmg), damage received (def) and healing (cur), and each
/// of these as a 0–100 share of the team total, which Set_TeamInfo fills in.
/// </summary>
public class sdDmgInfo
{
	public int dmg;
	public int def;
	public int cur;
	public float dmgPer;
	public float defPer;
	public float curPer;
	public bool isPet;	//是否为宠物的标识
	public ulong id;	//宠物或者角色的DBID
}

public class sdDmgCountPanel : MonoBehaviour
{
	public sdDmgCountItem[] itemList = new sdDmgCountItem[5];

	/// <summary>
	/// The totals are reset when setDamageCountPanel starts and when Set_TeamInfo recalculates them.
	/// Otherwise every Set*Item call keeps adding to them.
	/// </summary>
	int m_Total_Dmg;
	int m_Total_Def;
	int m_Total_Cur;

	

	public void OnClose()
	{
		gameObject.SetActive(false);
	}

	void Start()
	{
	}

	/// <summary>
	/// Returns false only when the PVE team list is empty, since every other path through
	/// Set_TeamInfo returns true.
	/// </summary>
	public bool setDamageCountPanel()
	{
		bool isValid = true;
		List<sdDmgInfo> infoList = new List<sdDmgInfo>();
		sdDmgInfo info = new sdDmgInfo();
		if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldBoss)
		{
			// 玩家输出是wb攻击值
			info.dmg = sdActGameMsg.m_iWbAttackValue;
		}
		else
		{
			info.dmg = Singleton<sdGlobalDatabase>.Instance.mainChar.castDamage;
		}
		info.def = Singleton<sdGlobalDatabase>.Instance.mainChar.receiveDamage;
		info.isPet = false;
		// Healing counts castHealth minus castHealthExcess, so the excess part is left out.
		info.cur = Singleton<sdGlobalDatabase>.Instance.mainChar.castHealth - Singleton<sdGlobalDatabase>.Instance.mainChar.castHealthExcess;
		info.id = Singleton<sdGlobalDatabase>.Instance.mainChar.DBID;
		infoList.Add(info);
		// Totals start from the main character's values, and the branches below add to them.
		m_Total_Dmg = info.dmg;
		m_Total_Def = info.def;
		m_Total_Cur = info.cur;

		if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVE)
		{
			// In PVE the locally built list is not used: the team list from sdTeamMsg is shown,
			// and the totals are recomputed from it.
			isValid = Set_TeamInfo(sdTeamMsg.m_List_damage_info, true);
		}
		else if(sdGameLevel.instance.levelType == sdGameLevel.LevelType.Async_PVE)
		{
			// 异步PVE时需要加上助战的信息
			SetPlayerPetItem(ref infoList);
			SetAssistItem(ref infoList);
			SetAssistPetItem(ref infoList);
			// Rows end up ordered main character, own pets, assistant, assistant pets, and this is
			// also the order of the slots they fill.
			isValid = Set_TeamInfo(infoList, false);
		}
		else
		{
			// Other level types add each of the main character's retainers as a pet row.
			for (int i = 0; i < Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer.Count; i++)
			{
				sdGameActor actor = Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer[i] as sdGameActor;
				info = new sdDmgInfo();
				info.dmg = actor.castDamage;
				info.def = actor.receiveDamage;
				info.cur = actor.castHealth - actor.castHealthExcess;
				
				info.isPet = true;
				info.id = actor.DBID;
				infoList.Add(info);
				m_Total_Dmg += info.dmg;
				m_Total_Def += info.def;
				m_Total_Cur += info.cur;
			}
			
			isValid = Set_TeamInfo(infoList, false);
		}		
		return isValid;
	}


	/// <summary>
	/// Each row's percentages are its share of the totals. With _isCalcuate_Total the totals are
	/// rebuilt from the list; otherwise they must already hold what the callers accumulated.
	/// </summary>
	public bool Set_TeamInfo(List<sdDmgInfo> infoList, bool _isCalcuate_Total)
	{
		if (_isCalcuate_Total)
		{
			// An empty team list shows a localized message whose OK closes the panel, then hides
			// the panel and returns false.
			if (infoList.Count == 0)
			{
				Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5793"), OnClose, false);
				gameObject.SetActive(false);
				return false;
			}

			m_Total_Dmg = m_Total_Def = m_Total_Cur = 0;
			for (int i = 0; i < infoList.Count; i++)
			{
				var info = infoList[i];
				m_Total_Dmg += info.dmg;
				m_Total_Def += info.def;
				m_Total_Cur += info.cur;
			}
		}
	

		int index = 0;
		for (; index < infoList.Count; index++)
		{
			var info = infoList[index];

		

			// A zero value gets 0% directly, without dividing. For example, dmg 300 with
			// m_Total_Dmg 1200 gives 25.
			if(info.dmg == 0)
				info.dmgPer = 0;
			else
				info.dmgPer = (float)info.dmg / (float)m_Total_Dmg * 100.0f;
			if(info.def == 0)
				info.defPer = 0;
			else
				info.defPer = (float)info.def / (float)m_Total_Def * 100.0f;
			if(info.cur == 0)
				info.curPer = 0;
			else
				info.curPer = (float)info.cur / (float)m_Total_Cur * 100.0f;

		

			itemList[index].SetInfo(info);
		}
		// Slots past the last row get null, which hides them.
		for (int i = itemList.Length; index < i; index++)
		{
			itemList[index].SetInfo(null);
		}

		return true;
	}

	void SetPlayerPetItem(ref List<sdDmgInfo> dmgList)
	{
		// 添加自己玩家宠物
		if(null == Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer)
		{
			return;
		}
		sdDmgInfo info = new sdDmgInfo();
		for (int i = 0; i < Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer.Count; i++)
		{
			sdGameActor actor = Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer[i] as sdGameActor;
			if(null == actor)
			{
				continue;
			}
			info = new sdDmgInfo();
			info.dmg = actor.castDamage;
			info.def = actor.receiveDamage;
			info.cur = actor.castHealth - actor.castHealthExcess;
			info.isPet = true;
			info.id = actor.DBID;
			dmgList.Add(info);
			m_Total_Dmg += info.dmg;
			m_Total_Def += info.def;
			m_Total_Cur += info.cur;
		}
	}

	// 添加助战的信息
	void SetAssistItem(ref List<sdDmgInfo> dmgList)
	{
		// The assistant row is added only when both the assistant and its Retainer list exist.
		if(null == Singleton<eyeAsyncPveMgr>.Instance.m_Assistant || null == Singleton<eyeAsyncPveMgr>.Instance.m_Assistant.Retainer)
		{
			return;
		}
		
		sdDmgInfo info = new sdDmgInfo();
		info.dmg = Singleton<eyeAsyncPveMgr>.Instance.m_Assistant.castDamage;
		info.def = Singleton<eyeAsyncPveMgr>.Instance.m_Assistant.receiveDamage;
		info.isPet = false;
		info.cur = Singleton<eyeAsyncPveMgr>.Instance.m_Assistant.castHealth - Singleton<eyeAsyncPveMgr>.Instance.m_Assistant.castHealthExcess;
		info.id = Singleton<eyeAsyncPveMgr>.Instance.m_Assistant.DBID;
		dmgList.Add(info);
		m_Total_Dmg += info.dmg;
		m_Total_Def += info.def;
		m_Total_Cur += info.cur;
	}

	void SetAssistPetItem(ref List<sdDmgInfo> dmgList)
	{
		// 添加助战宠物的信息
		if(null == Singleton<eyeAsyncPveMgr>.Instance.m_Assistant || null == Singleton<eyeAsyncPveMgr>.Instance.m_Assistant.Retainer)
		{
			return;
		}
		sdDmgInfo info = new sdDmgInfo();
		for (int i = 0; i < Singleton<eyeAsyncPveMgr>.Instance.m_Assistant.Retainer.Count; i++)
		{			
			sdGameActor actor = Singleton<eyeAsyncPveMgr>.Instance.m_Assistant.Retainer[i] as sdGameActor;
			
			info = new sdDmgInfo();
			info.dmg = actor.castDamage;
			info.def = actor.receiveDamage;
			info.cur = actor.castHealth - actor.castHealthExcess;
			info.isPet = true;
			info.id = actor.DBID;
			dmgList.Add(info);
			m_Total_Dmg += info.dmg;
			m_Total_Def += info.def;
			m_Total_Cur += info.cur;
		}
	}
}
