using UnityEngine;

/// <summary>
/// The window that makes a guild: its name and aim, paid in gold at the price the guild list gave.
/// Names and aims with banned words or characters not allowed are refused before they are sent; the
/// window fades out once the server has made the guild.
/// </summary>
public class sdGuildCreate : MonoBehaviour
{
	public UIInput m_NameInput;
	public UIInput m_AimInput;
	public UILabel m_lbGold;

	void OnEnable()
	{
		m_lbGold.text = Singleton<sdGuildManager>.Instance.m_guild_MakingGold.ToString();
	}

	public void OnClickCreate()
	{
		string name = m_NameInput.value;
		string aim = m_AimInput.value;
		if (!sdMaskWordMgr.IsAllowedWordString(name, false, false) || sdMaskWordMgr.Mask(ref name) || sdMaskWordMgr.Mask(ref aim))
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5776"), null, false);
			return;
		}
		sdGuildMsg.Send_CSID_GUILD_CREATE_REQ(name, aim, 0);
	}

	public void OnClickClose()
	{
		Singleton<sdUICharacter>.Instance.ShowGuildCreateWnd(false);
	}

	public void FadeOut()
	{
		WndAni.HideWndAni(gameObject, true, "bg_grey");
	}
}
