using UnityEngine;
using System.Collections;

/// <summary>
/// The friend list the server sends, keyed by the role's DBID as a string, and the friends whose
/// pets may fight beside the player.
/// </summary>
public class sdFriendMgr : Singleton<sdFriendMgr>
{
	Hashtable m_Friends = new Hashtable();
	Hashtable m_FightList = new Hashtable();
	GameObject m_PetModel = null;

	public sdFriend fightFriend = null;
	public int curPage = 0;
	public bool isReceive = false;

	public Hashtable GetFriends()
	{
		return m_Friends;
	}

	public sdFriend GetFriend(string id)
	{
		return m_Friends[id] as sdFriend;
	}

	public int GetFriendNum()
	{
		return m_Friends.Count;
	}

	/// <summary>
	/// A new table each call, so callers may remove entries from it.
	/// </summary>
	public Hashtable GetOnlineFriends()
	{
		Hashtable online = new Hashtable();
		foreach (DictionaryEntry entry in m_Friends)
		{
			sdFriend fri = entry.Value as sdFriend;
			if (fri.isOnline)
			{
				online[entry.Key] = fri;
			}
		}
		return online;
	}

	public bool IsFriend(string name)
	{
		foreach (sdFriend fri in m_Friends.Values)
		{
			if (fri.name == name)
			{
				return true;
			}
		}
		return false;
	}

	public Hashtable GetFightList()
	{
		return m_FightList;
	}

	public void Set_PetModel(GameObject model)
	{
		m_PetModel = model;
	}

	public GameObject Get_PetModel()
	{
		return m_PetModel;
	}
}
