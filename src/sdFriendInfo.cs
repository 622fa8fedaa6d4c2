using UnityEngine;

/// <summary>
/// A friend's head and level on a rank row.
/// </summary>
public class sdFriendInfo : MonoBehaviour
{
	public UISprite m_faceSprite;
	public UILabel m_levelLabel;

	public void SetInfo(sdFriend fri)
	{
		sdConfDataMgr.Instance().SetHeadPic(fri.gender, fri.hairStyle, fri.color, m_faceSprite);
		m_levelLabel.text = "Lv." + fri.level;
	}
}
