/*
 * Fills a weekly reward entry's name and description labels, and sets its icon to the given item
 * id and count.
 */
using UnityEngine;

public class WeeklyItemController : MonoBehaviour {

	public UILabel labelName;
	public UILabel labelDescription;
	public sdItemIcon itemIcon;

	public void Initilize(string _name, string _desc, int _itemID, int _count)
	{
		labelName.text = _name;
		labelDescription.text = _desc;

		SetIcon(_itemID, _count);
	}

	public void SetIcon(int _itemID, int _count)
	{
		itemIcon.SetInfo((ulong)_itemID, _count);
	}
}
