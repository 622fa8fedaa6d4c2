using UnityEngine;

/// <summary>
/// A difficulty button of the world map, named bt_difficulty1 to bt_difficulty3 by its difficulty.
/// Clicked, its difficulty becomes the one on show and the map turns to the furthest campaign
/// opened at it.
/// </summary>
public class ChooseDifficulty : MonoBehaviour
{
	public void ActiveDifficulty()
	{
		Singleton<sdUICharacter>.Instance.iCampaignDifficulty = int.Parse(gameObject.name.Substring("bt_difficulty".Length));
	}

	void OnClick()
	{
		ActiveDifficulty();
		sdWorldMapPath.ShowJiantou();
	}
}
