using UnityEngine;

/// <summary>
/// A town menu button: a locked one only tells why, an open one shows the window its name stands
/// for. Also the helpers that walk the hero up to a character.
/// </summary>
public class sdRoleWndButton : MonoBehaviour
{
	public static bool bIsSendingPray = false;

	public bool mSystemLock = false;
	public string mSystemLockInfo = string.Empty;

	public void OnClick()
	{
		if (mSystemLock)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(mSystemLockInfo, MSGCOLOR.Yellow);
			return;
		}
		switch (gameObject.name)
		{
		case "Btn_adventure":
			UIMgr.Show(eUI.TOWN_ADVENTURE);
			break;
		case "Btn_Pvp":
		case "Btn_pvp":
			UIMgr.Show(eUI.PVP_CENTER);
			break;
		case "Btn_Team":
			Singleton<sdUICharacter>.Instance.ShowTeamCopyWnd(eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTMODE);
			break;
		case "sercetshop":
		case "Btn_secretshop":
		case "Btn_normalshop":
			UIMgr.Show(eUI.STORE, null);
			break;
		case "Btn_Act":
			UIMgr.Show(eUI.EVENT);
			break;
		case "Btn_mail":
			UIMgr.Show(eUI.MAIL, null);
			break;
		case "Btn_Guild":
			sdGuildMsg.Send_CSID_GUILD_INFO_REQ();
			break;
		case "Btn_DoItemup":
			Singleton<sdUICharacter>.Instance.ShowRoleWnd(false);
			break;
		case "Btn_world":
			Singleton<sdUICharacter>.Instance.GetTownUI().GetComponent<sdTown>().ShowWorldmap(false);
			break;
		}
	}

	/// <summary>
	/// A point on the ground between min and max away from v.
	/// </summary>
	public static Vector3 GoNearby(Vector3 v, float min, float max = 2f)
	{
		float dist = Random.value * (max - min) + min;
		float angle = (Random.value - 0.5f) * 360;
		v.x += dist * Mathf.Cos(angle);
		v.z += dist * Mathf.Sin(angle);
		return v;
	}

	public static bool IsCloseEnough(Vector3 a, Vector3 b, float fDistance)
	{
		a.y = 0f;
		b.y = 0f;
		return Vector3.Distance(a, b) <= fDistance;
	}

	/// <summary>
	/// Walks the hero up to the town character of the given eNpcType.
	/// </summary>
	public static void MoveToNpc(int iNpcType)
	{
		GameObject npcRoot = GameObject.Find("@Npc");
		sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
		if (npcRoot == null || mainChar == null)
		{
			return;
		}
		foreach (sdNpcHud hud in npcRoot.transform.GetComponentsInChildren<sdNpcHud>())
		{
			if ((int)hud.m_eNpcType == iNpcType)
			{
				FingerControl finger = (FingerControl)mainChar.AutoFightSystem;
				finger.mPlayerAutoState.SetPoint(GoNearby(hud.transform.position, 2f, 2f), finger, null, 0);
				return;
			}
		}
	}
}
