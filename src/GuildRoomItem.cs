/*
 * Fills one member row from Info: name, level coloured by military level, attack, position name,
 * daily activity and offline date. Info must be set before Refresh.
 */
using UnityEngine;
using static HeaderProto;

public class GuildRoomItem : MonoBehaviour {
	
	public stGuildMember Info{get;set;}

	public UILabel nameLabel;
	public UILabel levelLabel;
	public UILabel attackLabel;
	public UILabel jobLabel;
	public UILabel activityLabel;
	public UILabel offtimeLabel;
	public UILabel positionLabel;

	public void Refresh()
	{
		nameLabel.text = Info.name;
		levelLabel.text = Info.level.ToString();
		levelLabel.color = sdConfDataMgr.Instance().GetMilitaryColor(Info.militaryLevel);
		attackLabel.text = Info.attack.ToString();
		// Only three positions are mapped; any other value leaves positionLabel with the text it
		// already had, which matters because rows are reused.
		switch(Info.position)
		{
		case EGuildPosition.EGuildPosition_President:
			positionLabel.text = string.Format(EyeLocale.GetLocalText("3413"));
			break;
		case EGuildPosition.EGuildPosition_VicePresident:
			positionLabel.text = string.Format(EyeLocale.GetLocalText("215"));
			break;
		case EGuildPosition.EGuildPosition_Common:
			positionLabel.text = string.Format(EyeLocale.GetLocalText("5052"));
			break;
		}
		activityLabel.text = Info.dayActivity.ToString();
		// offline days time
		offtimeLabel.text =sdConfDataMgr.Instance().ConvertServerTimeToStrClientDate((float)Info.offlineTime * 1f);


	}
}
