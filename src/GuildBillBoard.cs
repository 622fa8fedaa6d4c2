/*
 * Holds one guild's billboard. setGuildBannerInfo stores the id read back through GuildDBID, sets
 * the name and a localized caption, and places the object.
 */
using UnityEngine;

public class GuildBillBoard : MonoBehaviour 
{
	private ulong guilddbid;
	
	public TextMesh tm_guildname;
	public TextMesh tm_guildText;
	

	public ulong GuildDBID{
		get{ return guilddbid; }
	}
	
	private void setBillBoardPosition( Vector3 pos )
	{
		// Height is forced whatever was passed, e.g. (3, 7, 2) becomes (3, -1.5, 2).
		pos.y = -1.5f;
		transform.localPosition = pos;
	}
	
	private void setGuildName(string guildname)
	{
		tm_guildname.text = guildname;
	}
	
	public void setGuildBannerInfo( ulong _dbid, string _name, Vector3 _pos )
	{
		guilddbid = _dbid;
		setGuildName(_name);
		setBillBoardPosition(_pos);
		tm_guildText.text = EyeLocale.GetLocalText("6401");
	}
	
	void Start () {
	}

	void Update () {
	}
}
