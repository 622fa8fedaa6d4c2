/*
 * Shows a guild's details from a list entry and lets the player ask to join it or close the
 * window. setGuildInfo must run first, because the join button sends the guilddbid it stores.
 * Either button clears the labels and hides the window.
 */
using UnityEngine;

public class GuildInfoWnd : MonoBehaviour {

	public UILabel lb_title;
	public UILabel lb_desc;
	public UILabel lb_info;
	public UILabel lb_level;
	
	public ulong guilddbid;
	
	HeaderProto.SGuildListInfo m_Info;
	
	void Start () {
	}

	void Update () {
	}
	
	public void setGuildInfo(HeaderProto.SGuildListInfo _Info)
	{
		guilddbid = _Info.m_GuildDBId;
		// Name and aim arrive as UTF-8 byte buffers, and trailing NUL padding is trimmed before
		// display.
		lb_title.text = System.Text.Encoding.UTF8.GetString(_Info.m_GuildName).Trim(new char[]{'\0'});
		lb_desc.text = System.Text.Encoding.UTF8.GetString(_Info.m_GuildAim).Trim (new char[]{ '\0' });
		// Shown as current over maximum members, e.g. 12/30.
		string namesStr = _Info.m_MemberCount.ToString() +"/"+ _Info.m_MemberMax.ToString();
		lb_info.text = namesStr;
		lb_level.text = "Guild Lv. "+_Info.m_GuildLv.ToString();
	}
	
	public void hideGuildInfoWnd()
	{
		clearAllText();
		this.gameObject.SetActive(false);
	}
	
	public void onClick(GameObject go)
	{
		if(go.name == "btn_join")
		{
			Debug.Log("btn_join click");
			sdGuildMsg.Send_CSID_GUILD_ENTER_REQ(guilddbid);
			
			hideGuildInfoWnd();
		}
		else if(go.name == "btn_close")
		{
			Debug.Log("btn_close click");
			hideGuildInfoWnd();
		}
	}
	
	private void clearAllText()
	{
		lb_title.text = "";
		lb_desc.text = "";
		lb_desc.text = "";
		lb_level.text = "";
	}
}
