/*
 * Shows a purchase confirmation popup with a localized price message and runs the stored callback
 * when the player confirms. Cancelling only hides the popup.
 */
using UnityEngine;

public class BuyWithCash : MonoBehaviour
{
	public GameObject okBtn;
	public GameObject txt;

	public delegate void OnConfirm();

	private OnConfirm m_confirm;

	public void ShowMessage(int price, OnConfirm confirm, bool isDefaultMsg = true)
	{
		gameObject.SetActive(true);
		// Without a label the popup still opens and the callback is still stored.
		if (txt != null)
		{
			if (isDefaultMsg)
			{
				txt.GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("6472"), price);
			}
			else
			{
				txt.GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("6717"), price);
			}
		}
		m_confirm = confirm;
		Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_1/tip_appear.wav", 1f, 0);
	}

	public void ClickConfirm()
	{
		Close();
		if (m_confirm != null)
		{
			m_confirm();
			// Clearing it means a repeated confirm click without a new ShowMessage does nothing.
			m_confirm = null;
		}
	}

	public void ClickCancel()
	{
		Debug.Log("BuyWithCash ClickCancel");
		Close();
	}

	private void OnClick()
	{
		Debug.Log("BuyWithCash OnClick");
	}

	private void Close()
	{
		gameObject.SetActive(value: false);
	}
}
