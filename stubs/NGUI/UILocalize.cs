// Replaces NGUI's UILocalize: holds a label's text key; a value given to it goes to the label.
using UnityEngine;

public class UILocalize : MonoBehaviour
{
	public string key;

	public string value
	{
		set
		{
			UILabel label = GetComponent<UILabel>();
			if (label != null)
			{
				label.text = value;
			}
		}
	}
}
