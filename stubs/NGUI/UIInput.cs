// Replaces NGUI's UIInput: a text field whose value shows in its label and runs onChange when it changes.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public static UIInput selection;

	public UILabel label;
	public int characterLimit = 0;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public int selectionStart;
	public int selectionEnd;
	[SerializeField]
	string mValue = "";

	public string value
	{
		get
		{
			return mValue;
		}
		set
		{
			if (value == null)
			{
				value = "";
			}
			if (mValue == value)
			{
				return;
			}
			mValue = value;
			if (label != null)
			{
				label.text = mValue;
			}
			EventDelegate.Execute(onChange);
		}
	}
}
