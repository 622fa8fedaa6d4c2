using UnityEngine;

/// <summary>
/// The guild room's panel of daily activity gifts.
/// </summary>
public class sdGuildDayActivityGift : MonoBehaviour
{
	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
