using UnityEngine;

/// <summary>
/// The guild creation window; it fades out once the server has created the guild.
/// </summary>
public class sdGuildCreate : MonoBehaviour
{
	public void FadeOut()
	{
		WndAni.HideWndAni(gameObject, true, "bg_grey");
	}
}
