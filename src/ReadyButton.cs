using UnityEngine;

/// <summary>
/// What the ready window's reset button needs of the level on show: the level, how often its daily
/// plays were reset, the most resets allowed and what the next one costs.
/// </summary>
public class ReadyButton : MonoBehaviour
{
	public int m_iLevelID;

	public int m_iResetTimes;

	public int m_iResetTimesMax;

	public int m_iResetTimesCost;

	/// <summary>
	/// level is the level's record when the caller has it; null looks it up by iLevelID.
	/// </summary>
	public void ShowLevelInfo(int iLevelID, sdLevelProperty level)
	{
		m_iLevelID = iLevelID;
		if (level == null)
		{
			level = sdLevelInfo.get_info(iLevelID);
		}
		if (level == null)
		{
			return;
		}
		m_iResetTimes = level.resetTimes;
		m_iResetTimesMax = level.MaxResetTime;
		switch (level.resetTimes)
		{
			case 0: m_iResetTimesCost = level.ResetCost1; break;
			case 1: m_iResetTimesCost = level.ResetCost2; break;
			case 2: m_iResetTimesCost = level.ResetCost3; break;
			case 3: m_iResetTimesCost = level.ResetCost4; break;
			case 4: m_iResetTimesCost = level.ResetCost5; break;
		}
	}
}
