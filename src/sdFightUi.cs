using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The in-battle HUD on the FightUi window.
/// </summary>
public class sdFightUi : MonoBehaviour
{
	public bool m_isRemoveDebuff;

	private List<GameObject> m_lstHidden = new List<GameObject>();

	/// <summary>
	/// The HUD comes up with the main character's level-only buffs taken off but those the level was
	/// entered with, the tip that came before it, the pet teams of the deck in use, two of its slots
	/// a team, and the fight mode last chosen.
	/// </summary>
	void Start()
	{
		sdMainChar kChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
		if (kChar != null)
		{
			kChar.ClearNoSceneSaveBuff();
			int[] buffs = Singleton<sdGlobalDatabase>.Instance.InitBuff;
			for (int i = 0; buffs != null && i < buffs.Length; i++)
			{
				kChar.AddBuff(buffs[i], 0, kChar);
			}
			Singleton<sdGlobalDatabase>.Instance.InitBuff = null;
		}
		sdPetShortCutIcon[] teams = GetComponentsInChildren<sdPetShortCutIcon>(true);
		for (int i = 0; i < teams.Length; i++)
		{
			teams[i].m_Pet_DBID_1 = Singleton<sdNewPetMgr>.Instance.Get_using_dbid(i * 2);
			teams[i].m_Pet_DBID_2 = Singleton<sdNewPetMgr>.Instance.Get_using_dbid(i * 2 + 1);
			teams[i].InitPetTeam();
			teams[i].Set_empty(teams[i].IsNoPet());
		}
		m_isRemoveDebuff = true;
		SwitchATMT(Singleton<sdUICharacter>.Instance.fightmode == 1, true);
		if (Singleton<sdPTManager>.Instance.m_AttackInfo != string.Empty)
		{
			SetPT(Singleton<sdPTManager>.Instance.m_AttackInfo);
		}
	}

	/// <summary>
	/// Brings back the parts of the HUD that Deactive_Fight_UI hid.
	/// </summary>
	public void Active_Fight_UI()
	{
		for (int i = 0; i < m_lstHidden.Count; i++)
		{
			m_lstHidden[i].SetActive(true);
		}
		m_lstHidden.Clear();
	}

	public void Deactive_Fight_UI()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			GameObject child = transform.GetChild(i).gameObject;
			if (child.activeSelf)
			{
				child.SetActive(false);
				m_lstHidden.Add(child);
			}
		}
	}

	/// <summary>
	/// The seconds of the fight spent in story movies only show.
	/// </summary>
	public void AddComboTime(long lTime)
	{
	}

	public void ShowMonsterHp()
	{
		SetChildActive("MonsterHp", true);
	}

	public void HideMonsterHp()
	{
		SetChildActive("MonsterHp", false);
	}

	public void SetBossName(string strName)
	{
		Transform name = transform.FindChild("MonsterHp/LB_name");
		if (name != null)
		{
			name.GetComponent<UILabel>().text = strName;
		}
	}

	/// <summary>
	/// The stage's tip, kept in sdPTManager as the last one given.
	/// </summary>
	public void SetPT(string strTip)
	{
		Singleton<sdPTManager>.Instance.m_AttackInfo = strTip;
		Transform tip = transform.FindChild("PT");
		if (tip != null && tip.GetComponent<UILabel>() != null)
		{
			tip.GetComponent<UILabel>().text = strTip;
		}
	}

	/// <summary>
	/// Manual (fight mode 0) or auto fight (1): in auto the main character fights by itself and the
	/// joystick goes away.
	/// </summary>
	public void SwitchATMT(bool bAuto, bool bInit)
	{
		Singleton<sdUICharacter>.Instance.fightmode = bAuto ? 1 : 0;
		if (sdGameLevel.instance != null)
		{
			sdGameLevel.instance.AutoMode = bAuto;
		}
		GameObject kFinger = Singleton<sdGlobalDatabase>.Instance.mFingerObject;
		if (kFinger != null && kFinger.GetComponent<FingerGesturesInitializer>() != null)
		{
			kFinger.GetComponent<FingerGesturesInitializer>().Show_JoyStick(!bAuto, !bAuto);
		}
	}

	/// <summary>
	/// The pet team shown as active has changed; the HUD shows the one now on top.
	/// </summary>
	public void SetActiveActor()
	{
	}

	private void SetChildActive(string strChild, bool bActive)
	{
		Transform child = transform.FindChild(strChild);
		if (child != null)
		{
			child.gameObject.SetActive(bActive);
		}
	}
}
