using UnityEngine;

/// <summary>
/// One friend whose pet may be chosen to fight beside the player; a tap chooses it.
/// </summary>
public class sdFriPetChooseBtn : MonoBehaviour
{
	public UILabel m_nameLabel;
	sdFriend m_Friend = null;

	public void SetInfo(sdFriend fri)
	{
		m_Friend = fri;
		m_nameLabel.text = fri == null ? string.Empty : fri.name;
	}

	void OnClick()
	{
		if (m_Friend == null)
		{
			return;
		}
		Singleton<sdFriendMgr>.Instance.fightFriend = m_Friend;
		CliProto.CS_SELECT_FRIEND_ASSIST_REQ req = new CliProto.CS_SELECT_FRIEND_ASSIST_REQ();
		req.m_Info.m_RoleDBID = ulong.Parse(m_Friend.id);
		SDNetGlobal.SendMessage(req);
	}
}
