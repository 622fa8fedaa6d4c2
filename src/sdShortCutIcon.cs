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

	/// <summary>
	/// The main character's skill a Type_Skill icon casts.
	/// </summary>
	public int id;

	/// <summary>
	/// A skill icon shows the seconds its skill still cools down.
	/// </summary>
	protected virtual void Update()
	{
		sdMainChar kChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
		sdSkill kSkill = (type == ShortCutType.Type_Skill && kChar != null) ? kChar.skillTree.getSkill(id) : null;
		if (kSkill != null && cdLabel != null)
		{
			int iCD = kSkill.GetCD();
			cdLabel.text = iCD > 0 ? ((iCD + 999) / 1000).ToString() : string.Empty;
		}
	}

	/// <summary>
	/// Pressing a skill icon sends the main character at its target with the skill.
	/// </summary>
	protected virtual void OnPress(bool isDown)
	{
		sdMainChar kChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
		if (isDown && type == ShortCutType.Type_Skill && kChar != null && kChar.AutoFightSystem is FingerControl)
		{
			((FingerControl)kChar.AutoFightSystem).mPlayerAutoState.SetManualSkill(id);
		}
	}

	public void SetCoolDown(int iCoolDown, int iMaxCoolDown, bool bShowMark)
	{
		cooldown = iCoolDown;
		maxCd = iMaxCoolDown;
		m_Is_show_cool_down_mark = bShowMark;
	}
}
