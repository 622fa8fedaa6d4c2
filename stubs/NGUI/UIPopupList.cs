// Replaces NGUI's UIPopupList: a list of choices whose chosen value runs onChange when it changes.
using System.Collections.Generic;

public class UIPopupList : UIWidgetContainer
{
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[UnityEngine.SerializeField]
	string mSelectedItem;

	public string value
	{
		get
		{
			return mSelectedItem;
		}
		set
		{
			if (mSelectedItem == value)
			{
				return;
			}
			mSelectedItem = value;
			EventDelegate.Execute(onChange);
		}
	}

	public void AddItem(string text)
	{
		items.Add(text);
	}

	public void Clear()
	{
		items.Clear();
	}
}
