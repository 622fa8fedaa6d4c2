/*
 * Runs the character creation screen. Job, gender and hair clicks write into one sdCreateCharInfo
 * and rebuild the preview model from it. OnClick_Create checks the typed name and sends it with
 * those choices in a CG_CREATEROLE message. The GC_CREATEROLE reply, registered in Awake, puts the
 * new role in the first empty slot of SDNetGlobal.playerList and hands that slot to SelectChar.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The character creation screen: job, gender, hair and name, checked here and sent to the
/// server. The preview model follows every choice.
/// </summary>
public class CreateChar : MonoBehaviour
{
	/// <summary>
	/// Job IDs in button order: the button at index i of m_JobButtons picks s_Jobs[i], so the two
	/// arrays must keep the same order.
	/// </summary>
	static readonly byte[] s_Jobs = new byte[]
	{
		(byte)HeaderProto.ERoleJob.ROLE_JOB_Warrior,
		(byte)HeaderProto.ERoleJob.ROLE_JOB_Magic,
		(byte)HeaderProto.ERoleJob.ROLE_JOB_Rogue,
		(byte)HeaderProto.ERoleJob.ROLE_JOB_Minister,
	};

	public GameObject[] m_JobButtons;
	public GameObject[] m_GenderButtons;
	public DragPanelHairColorIcon[] m_HairIcons;
	public UIInput m_NameInput;
	public sdLoginChar m_Char;
	public SelectChar m_SelectChar;

	/// <summary>
	/// Holds the current choices; every click changes it, and both UpdateModel and OnClick_Create
	/// read it.
	/// </summary>
	sdCreateCharInfo m_Info = new sdCreateCharInfo();
	UIAtlas[] m_HairAtlas = new UIAtlas[2];
	List<RandomName> m_RandomNames;

	void Awake()
	{
		SDNetGlobal.setCallBackFunc(CliProto.GC_CREATEROLE.static_id, OnMessage_GC_CREATEROLE);
		for (int i = 0; i < m_JobButtons.Length; i++)
		{
			UIEventListener.Get(m_JobButtons[i]).onClick = OnClick_Job;
		}
		for (int i = 0; i < m_GenderButtons.Length; i++)
		{
			UIEventListener.Get(m_GenderButtons[i]).onClick = OnClick_Gender;
		}
		for (int i = 0; i < m_HairIcons.Length; i++)
		{
			UIEventListener.Get(m_HairIcons[i].gameObject).onClick = OnClick_Hair;
		}
	}

	/// <summary>
	/// Each time the screen is shown, job and gender go back to the first button and a new random
	/// name is drawn.
	/// </summary>
	void OnEnable()
	{
		SelectJob(0);
		SelectGender(0);
		OnClick_RandomName();
	}

	/// <summary>
	/// The hair icons of one gender, all styles and colours, in one atlas.
	/// </summary>
	public UIAtlas GetHairAtlas(int iGender, int iHairStyle, int iHairColor)
	{
		// The atlas loads only while the slot is empty; gender 1 loads
		// UI/$Login/HairAtlas1.prefab. The method returns the slot as it stands after the load
		// call, and OnLoadHairAtlas is what fills it.
		if (m_HairAtlas[iGender] == null)
		{
			ResLoadParams param = new ResLoadParams();
			param.userdata0 = iGender;
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/$Login/HairAtlas" + iGender + ".prefab", OnLoadHairAtlas, param, typeof(UIAtlas));
		}
		return m_HairAtlas[iGender];
	}

	void OnLoadHairAtlas(ResLoadParams param, Object obj)
	{
		m_HairAtlas[(int)param.userdata0] = obj as UIAtlas;
	}

	void OnClick_Job(GameObject go)
	{
		SelectJob(System.Array.IndexOf(m_JobButtons, go));
	}

	void OnClick_Gender(GameObject go)
	{
		SelectGender(System.Array.IndexOf(m_GenderButtons, go));
	}

	void OnClick_Hair(GameObject go)
	{
		DragPanelHairColorIcon icon = go.GetComponent<DragPanelHairColorIcon>();
		m_Info.hairStyle = (byte)icon.HairStyle;
		m_Info.hairColor = (byte)icon.HairColor;
		UpdateModel();
	}

	void SelectJob(int index)
	{
		m_Info.job = s_Jobs[index];
		Highlight(m_JobButtons, index);
		UpdateModel();
	}

	void SelectGender(int index)
	{
		// The gender value is the button index, so the order of m_GenderButtons defines the gender
		// values.
		m_Info.gender = (byte)index;
		Highlight(m_GenderButtons, index);
		for (int i = 0; i < m_HairIcons.Length; i++)
		{
			m_HairIcons[i].Gender = index;
		}
		UpdateModel();
	}

	/// <summary>
	/// Lights the chosen one of a row of buttons and dims the others.
	/// </summary>
	public static void Highlight(GameObject[] buttons, int index)
	{
		for (int i = 0; i < buttons.Length; i++)
		{
			JobSelEffect effect = buttons[i].GetComponent<JobSelEffect>();
			// Any index outside the array, such as -1, dims every button.
			if (i == index)
			{
				effect.SetActive();
			}
			else
			{
				effect.SetDeActive();
			}
		}
	}

	void UpdateModel()
	{
		// The model is cleared and rebuilt from the whole of m_Info on each change rather than
		// patched.
		m_Char.Clear();
		m_Char.init(new sdGameActorCreateInfo(m_Info));
		m_Char.RequestEnd();
	}

	/// <summary>
	/// A first name and a last name, each from a random row of the name table.
	/// </summary>
	public void OnClick_RandomName()
	{
		if (m_RandomNames == null)
		{
			m_RandomNames = new List<RandomName>();
			sdCSVFile csv = sdConfDataMgr.Instance()._LoadCSVResource("$Conf/RandomName");
			// If the table does not load, the list stays empty. Because the list is no longer
			// null, it is not loaded again, and later clicks leave the name unchanged.
			for (int i = 0; csv != null && i < csv.Count; i++)
			{
				sdHashtable row = (sdHashtable)csv.ValueByIndex(i);
				RandomName name = new RandomName();
				name.Id = row.id;
				name.FirstName = (string)row["FirstName"];
				name.LastName = (string)row["LastName"];
				m_RandomNames.Add(name);
			}
		}
		if (m_RandomNames.Count == 0)
		{
			return;
		}
		// The first and last name are drawn independently. With 3 rows there are 9 combinations,
		// including both halves taken from one row.
		RandomName first = m_RandomNames[Random.Range(0, m_RandomNames.Count)];
		RandomName last = m_RandomNames[Random.Range(0, m_RandomNames.Count)];
		m_NameInput.value = first.FirstName + last.LastName;
	}

	public void OnClick_Create()
	{
		string name = m_NameInput.value.Trim();
		if (name.Length == 0)
		{
			return;
		}
		string masked = name;
		// The name is rejected if the word check fails, if Mask reports a hit on its copy, or if
		// its UTF-8 length reaches ROLE_NAME_LEN. For example, four 3-byte characters count as 12
		// bytes.
		if (!sdMaskWordMgr.IsAllowedWordString(name) || sdMaskWordMgr.Mask(ref masked) || Encoding.UTF8.GetByteCount(name) >= HeaderProto.ROLE_NAME_LEN)
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5776"), null, false);
			return;
		}

		CliProto.CG_CREATEROLE msg = new CliProto.CG_CREATEROLE();
		byte[] bytes = Encoding.UTF8.GetBytes(name);
		// The name bytes go to the start of m_RoleName; the check above keeps their count below
		// ROLE_NAME_LEN.
		System.Array.Copy(bytes, msg.m_RoleInfo.m_RoleName, bytes.Length);
		msg.m_RoleInfo.m_Job = m_Info.job;
		msg.m_RoleInfo.m_BaseJob = m_Info.job;
		msg.m_RoleInfo.m_Gender = m_Info.gender;
		msg.m_RoleInfo.m_SkinColor = m_Info.hairColor;
		msg.m_RoleInfo.m_HairStyle = m_Info.hairStyle;
		msg.m_RoleInfo.m_FaceType = m_Info.faceType;
		SDNetGlobal.SendMessage(msg);
	}

	/// <summary>
	/// The new role takes the first free slot of the role list.
	/// </summary>
	void OnMessage_GC_CREATEROLE(int iMsgID, ref CMessage msg)
	{
		CliProto.GC_CREATEROLE ack = (CliProto.GC_CREATEROLE)msg;
		if (ack.m_ErrCode != 0)
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("6808"), ack.m_ErrCode), null, false);
			return;
		}
		// The first null entry is the first free slot; if there is none, the reply is ignored.
		int index = System.Array.IndexOf(SDNetGlobal.playerList, null);
		if (index < 0)
		{
			return;
		}
		SDNetGlobal.playerList[index] = LoginUI.ToPlayerInfo(ack.m_RoleInfo, null);
		m_SelectChar.OnRoleCreated(index);
	}

	public void OnClick_Back()
	{
		// IndexOf gives 0 only when slot 0 is empty. In every other case, a role in slot 0 or no
		// empty slot at all, the screen returns to lastSelectRole.
		if (System.Array.IndexOf(SDNetGlobal.playerList, null) != 0)
		{
			m_SelectChar.OnRoleCreated(SDNetGlobal.lastSelectRole);
		}
	}
}
