using UnityEngine;

/// <summary>
/// The campaign pages of the stage window: it turns from the campaign on show to the one before or
/// after it, never past the furthest campaign opened at the difficulty on show.
/// </summary>
public class CampaignMgr : MonoBehaviour
{
	/// <summary>
	/// The main character's column in the campaigns' reward boxes: 1 to 4 by base job, 0 for the
	/// column every job shares.
	/// </summary>
	public static int GetNowCharacterJobIdx()
	{
		sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
		if (mainChar == null)
		{
			return 0;
		}
		switch (mainChar.BaseJob)
		{
			case (int)sdConfDataMgr.eROLE_JOB.WARRIOR:
				return 1;
			case (int)sdConfDataMgr.eROLE_JOB.MAGE:
				return 2;
			case (int)sdConfDataMgr.eROLE_JOB.RANGER:
				return 3;
			case (int)sdConfDataMgr.eROLE_JOB.CLERIC:
				return 4;
		}
		return 0;
	}

	public void ShowCampaignNext(bool bNext)
	{
		int campaign = Singleton<sdUICharacter>.Instance.iLastCampaignID + (bNext ? 1 : -1);
		if (sdLevelInfo.BattleInfoID(campaign) == 0 || campaign > sdWorldMapPath.GetCampaignValid(Singleton<sdUICharacter>.Instance.iCampaignDifficulty))
		{
			return;
		}
		sdWorldMapPath.SetLevel(campaign, false);
	}
}
