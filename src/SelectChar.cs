using UnityEngine;

/// <summary>
/// The character select window: the account's roles on the chosen server, the model of the
/// selected one, and entering the game with it, creating a role or deleting one.
/// </summary>
public class SelectChar : MonoBehaviour
{
	public GameObject[] m_RoleSlots;
	public sdLoginChar m_Char;
	public GameObject m_CreateCharWnd;
	public GameObject m_Btn_Enter;
	public GameObject m_Btn_Delete;

	public bool IsLoadedCharacter
	{
		get { return m_iSelect >= 0 && m_Char != null && !m_Char.bLoading; }
	}

	int m_iSelect = -1;

	void Awake()
	{
		Singleton<sdUICharacter>.Instance.selectRoleWnd = gameObject;
		SDNetGlobal.setCallBackFunc(CliProto.GC_SELECTROLE.static_id, OnMessage_GC_SELECTROLE);
		SDNetGlobal.setCallBackFunc(CliProto.GC_DELROLE.static_id, OnMessage_GC_DELROLE);
	}

	void OnEnable()
	{
		Refresh();
		if (RoleCount() == 0)
		{
			OnClick_Create();
			return;
		}
		int select = SDNetGlobal.lastSelectRole;
		if (select < 0 || select >= SDNetGlobal.playerList.Length || SDNetGlobal.playerList[select] == null)
		{
			select = 0;
		}
		Select(select);
	}

	int RoleCount()
	{
		int count = 0;
		for (int i = 0; i < SDNetGlobal.playerList.Length; i++)
		{
			if (SDNetGlobal.playerList[i] != null)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Each slot shows its role's portrait, name and level, or stands empty for a new role.
	/// </summary>
	public void Refresh()
	{
		for (int i = 0; i < m_RoleSlots.Length; i++)
		{
			sdPlayerInfo player = i < SDNetGlobal.playerList.Length ? SDNetGlobal.playerList[i] : null;
			GameObject slot = m_RoleSlots[i];
			slot.transform.FindChild("role").gameObject.SetActive(player != null);
			slot.transform.FindChild("empty").gameObject.SetActive(player == null);
			if (player != null)
			{
				sdRoleIcon icon = slot.GetComponentInChildren<sdRoleIcon>();
				icon.SetInfo(player.mJob, player.mLevel, player.mRoleName);
				slot.transform.FindChild("role/lb_level").GetComponent<UILabel>().text = "Lv." + player.mLevel;
			}
			UIEventListener.Get(slot).onClick = OnClick_Slot;
		}
		m_Btn_Delete.SetActive(Singleton<sdGlobalDatabase>.Instance.AllowDeleteRole == 1 && RoleCount() > 0);
	}

	void OnClick_Slot(GameObject go)
	{
		int index = System.Array.IndexOf(m_RoleSlots, go);
		if (index >= SDNetGlobal.playerList.Length || SDNetGlobal.playerList[index] == null)
		{
			OnClick_Create();
			return;
		}
		Select(index);
	}

	void Select(int index)
	{
		m_iSelect = index;
		CreateChar.Highlight(m_RoleSlots, index);

		sdPlayerInfo player = SDNetGlobal.playerList[index];
		m_Char.Clear();
		m_Char.init(new sdGameActorCreateInfo(player));
		m_Char.updateAvatar(player.mEquipID, player.mEquipCount);
		m_Char.RequestEnd();
	}

	public void OnClick_Create()
	{
		gameObject.SetActive(false);
		m_CreateCharWnd.SetActive(true);
	}

	/// <summary>
	/// Called by the creation screen when the server has made the role in the given slot.
	/// </summary>
	public void OnRoleCreated(int index)
	{
		m_CreateCharWnd.SetActive(false);
		SDNetGlobal.lastSelectRole = index;
		gameObject.SetActive(true);
	}

	public void OnClick_Enter()
	{
		if (m_iSelect < 0)
		{
			return;
		}
		CliProto.CG_SELECTROLE msg = new CliProto.CG_SELECTROLE();
		msg.m_RoleDBID = SDNetGlobal.playerList[m_iSelect].mDBID;
		m_Btn_Enter.SetActive(false);
		SDNetGlobal.SendMessage(msg);
	}

	void OnMessage_GC_SELECTROLE(int iMsgID, ref CMessage msg)
	{
		CliProto.GC_SELECTROLE ack = (CliProto.GC_SELECTROLE)msg;
		if (ack.m_ErrCode != 0)
		{
			m_Btn_Enter.SetActive(true);
			Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("6808"), ack.m_ErrCode), null, false);
			return;
		}
		SDNetGlobal.lastSelectRole = m_iSelect;
		EyeGlobal.m_isLogined = true;
		UIMgr.Initialize();
	}

	public void OnClick_Delete()
	{
		if (m_iSelect < 0)
		{
			return;
		}
		Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(SDNetGlobal.playerList[m_iSelect].mRoleName, OnConfirm_Delete);
	}

	void OnConfirm_Delete()
	{
		CliProto.CG_DELROLE msg = new CliProto.CG_DELROLE();
		msg.m_RoleDBID = SDNetGlobal.playerList[m_iSelect].mDBID;
		SDNetGlobal.SendMessage(msg);
	}

	/// <summary>
	/// A deleted role leaves its slot; the roles after it move up one slot, as the server keeps them.
	/// </summary>
	void OnMessage_GC_DELROLE(int iMsgID, ref CMessage msg)
	{
		CliProto.GC_DELROLE ack = (CliProto.GC_DELROLE)msg;
		if (ack.m_ErrCode != 0)
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("6808"), ack.m_ErrCode), null, false);
			return;
		}
		sdPlayerInfo[] list = SDNetGlobal.playerList;
		for (int i = m_iSelect; i < list.Length; i++)
		{
			list[i] = i + 1 < list.Length ? list[i + 1] : null;
		}
		SDNetGlobal.lastSelectRole = 0;
		OnEnable();
	}
}
