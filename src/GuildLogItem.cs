/*
 * Fills one guild log row from INFO: a localized type name, the entry's server time converted to
 * client time text, and the log text. INFO must be set before Refresh is called.
 */
using UnityEngine;
using static HeaderProto;

public class GuildLogItem : MonoBehaviour {

	public stGuildLog INFO{get; set;}

	public UILabel typeLabel;
	public UILabel timeLabel;
	public UILabel logLabel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Refresh()
	{
		typeLabel.text = GetLogTypeName(INFO.eLogType);
		timeLabel.text = sdConfDataMgr.Instance().ConvertServerTimeToStrClientTime(INFO.times);
		logLabel.text = INFO.logs;

	}

	/// <summary>
	/// Six membership-related log types share one localized name, and each other listed type has
	/// its own. Any type not listed here returns an empty string, which leaves the type label
	/// blank.
	/// </summary>
	string GetLogTypeName(EGuildLogType type)
	{
		switch(type)
		{
		case EGuildLogType.EGuildLogType_MemberEnter:
		case EGuildLogType.EGuildLogType_MemberKick:
		case EGuildLogType.EGuildLogType_PotitionChange:
		case EGuildLogType.EGuildLogType_PresidentChange:
		case EGuildLogType.EGuildLogType_PresidentImpeach:
		case EGuildLogType.EGuildLogType_Leave:
			return string.Format(EyeLocale.GetLocalText("5031"));
		case EGuildLogType.EGuildLogType_AimChange:
			return string.Format(EyeLocale.GetLocalText("5032"));
		case EGuildLogType.EGuildLogType_NoticeChange:
			return string.Format(EyeLocale.GetLocalText("5033"));
		case EGuildLogType.EGuildLogType_LevelUp:
			return string.Format(EyeLocale.GetLocalText("5034"));
		case EGuildLogType.EGuildLogType_Pray:
			return string.Format(EyeLocale.GetLocalText("5035"));
		case EGuildLogType.EGuildLogType_TechnologyUp:
			return string.Format(EyeLocale.GetLocalText("5036"));
		case EGuildLogType.EGuildLogType_Banner:
			return string.Format(EyeLocale.GetLocalText("6396"));
		
		}
		return string.Empty;
	}
}
