/*
 * One row in the guild browsing list, showing name, level, chairman, member count and join state.
 * SelectGuild stores GuildInfo as the window's selected guild and pushes its declaration to the
 * window. JoinReqeust forwards GuildInfo to JoinGuildEvent.
 */
using UnityEngine;
using static HeaderProto;

public class eyeGuildInfoItem : MonoBehaviour
{
    public UILabel NameLabel;
    public UILabel LevelLabel;
    public UILabel MasterLabel;
    public UILabel CountLabel;
    public UILabel StateLabel;

	public System.Func<stGuild, bool> JoinGuildEvent;

	public enum GUILD_STATE
	{
		Join,
		Ready,
		Max
	}

    public sdGuildViewWnd GuildViewWnd { get; set; }
    public stGuild GuildInfo { get; set; }

    void Start()
    {
    }

	void Update()
	{
	}

    public void JoinReqeust()
    {
   		// The bool returned by JoinGuildEvent is discarded.
   		if( JoinGuildEvent != null )
			JoinGuildEvent( GuildInfo );
    }

    public void RefreshDescription()
    {
        // Nothing happens until both the window and the guild are set.
        if (null == GuildViewWnd || null == GuildInfo)
            return;
        GuildViewWnd.RefreshDescription(GuildInfo.declaration);
    }

    public void SelectGuild()
    {
        if (null == GuildViewWnd || null == GuildInfo)
            return;
        GuildViewWnd.SelectGuild = GuildInfo;
        RefreshDescription();
    }

    public void Refresh()
    {
        NameLabel.text = GuildInfo.name;
        LevelLabel.text = GuildInfo.level.ToString();
        MasterLabel.text = GuildInfo.chairman;
		// The member count reads as current over maximum, for example "18/30".
		CountLabel.text = GuildInfo.members.ToString() + "/" + GuildInfo.membersMax.ToString();
		// The raw status is cast to GUILD_STATE; 0, 1 and 2 map to Join, Ready and Max, and any
		// other value gives an empty label.
		StateLabel.text = GetState( (GUILD_STATE)GuildInfo.status );
	}

	string GetState(GUILD_STATE state)
	{
		string stateString = string.Empty;

		switch(state)
		{
		case GUILD_STATE.Join:
			stateString = EyeLocale.GetLocalText("70");
			break;
		case GUILD_STATE.Ready:
			stateString = EyeLocale.GetLocalText("262");
			break;

		case GUILD_STATE.Max:
			stateString = EyeLocale.GetLocalText("132");
			break;
		}

		return stateString;
	}
}
