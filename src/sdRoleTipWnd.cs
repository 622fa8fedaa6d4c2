using UnityEngine;

/// <summary>
/// Another player's role tip from the server's answer: name, level, power and what the role
/// wears, its items kept in the item manager's role tip items.
/// </summary>
public class sdRoleTipWnd : MonoBehaviour
{
	public UILabel m_Name;
	public UILabel m_Level;
	public UILabel m_Power;
	public sdItemIcon[] m_Equips;

	public void ShowRoleTip(sdFriend friendTip)
	{
		m_Name.text = friendTip.name;
		m_Level.text = friendTip.level;
		m_Power.text = friendTip.power;
		for (int i = 0; i < m_Equips.Length; i++)
		{
			m_Equips[i].SetInfo(i < friendTip.equipList.Count ? friendTip.equipList[i].uID : 0);
		}
	}

	public void OnClose()
	{
		Singleton<sdUICharacter>.Instance.ShowRoleTipWnd(null, false, HeaderProto.ERankType.RANKTYPE_LEVEL);
	}
}
