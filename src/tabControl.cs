/*
 * Styles one category tab: tabValueChange swaps the background sprite and tints to match the
 * toggle's current state, and Set fills the tab's icon from the category and sets its caption.
 */
using UnityEngine;

public class tabControl : MonoBehaviour {

	[SerializeField] UISprite bgImage = null;
	[SerializeField] UILabel text = null;
	[SerializeField] UISprite image = null;

	public void tabValueChange()
	{
		// Selected tabs get the click sprite, yellow text and an untinted icon; unselected tabs
		// get the normal sprite and grey tints.
		if(UIToggle.current.value)
		{
			if(bgImage != null)
				bgImage.spriteName = "btn_Tab_click";

			if(text != null)
				text.color = Color.yellow;

			if(image != null)
				image.color = Color.white;
		}
		else
		{
			if(bgImage != null)
				bgImage.spriteName = "btn_Tab_nml";

			if(text != null)
				text.color = Color.grey;
			
			if(image != null)
				image.color = Color.grey;
		}
	}

	public void Set(int _category, string _text)
	{
		image.spriteName = sdConfDataMgr.Instance().GetCategoryIconPath(_category);
		text.text = _text;
	}
}
