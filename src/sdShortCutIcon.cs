using UnityEngine;

/// <summary>
/// Base of the fight UI's shortcut icons: the icon's type, a cooldown of maxCd seconds that
/// subclasses count down in Update, its label and the effect shown when it is ready again.
/// </summary>
public class sdShortCutIcon : MonoBehaviour
{
	public ShortCutType type;

	public float cooldown;

	public float maxCd;

	public bool m_Is_show_cool_down_mark;

	public UILabel cdLabel;

	public sdCopyItem cdEffect;

	protected virtual void Update()
	{
	}

	protected virtual void OnPress(bool isDown)
	{
	}

	public void SetCoolDown(int iCoolDown, int iMaxCoolDown, bool bShowMark)
	{
		cooldown = iCoolDown;
		maxCd = iMaxCoolDown;
		m_Is_show_cool_down_mark = bShowMark;
	}
}
