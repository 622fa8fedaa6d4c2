// Replaces NGUI's inventory example UIItemSlot: a slot that shows its item's name and, clicked, picks the item up or puts the held one down.
using UnityEngine;

public abstract class UIItemSlot : MonoBehaviour
{
	static InvGameItem mDraggedItem;

	public UILabel label;
	InvGameItem mItem;
	string mText = "";

	protected abstract InvGameItem observedItem { get; }

	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick()
	{
		if (mDraggedItem != null)
		{
			mDraggedItem = Replace(mDraggedItem);
		}
		else if (mItem != null)
		{
			mDraggedItem = Replace(null);
		}
	}

	void Update()
	{
		InvGameItem i = observedItem;
		if (mItem == i)
		{
			return;
		}
		mItem = i;
		if (label != null)
		{
			string itemName = (i != null) ? i.name : null;
			if (string.IsNullOrEmpty(mText))
			{
				mText = label.text;
			}
			label.text = itemName ?? mText;
		}
	}
}
