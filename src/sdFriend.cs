using System.Collections.Generic;

/// <summary>
/// One friend (or a role shown as one). Id, level and power are kept as strings, as the windows
/// print and parse them.
/// </summary>
public class sdFriend
{
	public string id = string.Empty;
	public string name = string.Empty;
	public string level = "0";
	public string power = "0";
	public int job = 0;
	public int gender = 0;
	public int hairStyle = 0;
	public int color = 0;
	public int faceType = 0;
	public int militaryLevel = 0;
	public int vipLevel = 0;
	public bool isOnline = false;
	public bool bWithHat = false;
	public bool bWithAvatar = false;
	public List<stEquipID> equipList = new List<stEquipID>();
	public sdPetProperty petInfo = null;
	public List<sdPetProperty> petList = new List<sdPetProperty>();
}
