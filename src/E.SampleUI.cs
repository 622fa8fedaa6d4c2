/*
 * UI screen of type EMPTY that turns the town top bar on when shown and off when hidden. Refresh
 * does nothing, and Back always returns true.
 */
using UnityEngine;

public class __SampleUI : CBaseUI 
{
	public override eUI Get_ui_type() { return eUI.EMPTY; }

	public override void Show()
	{
		base.Show();
		//Set Enable About TopUI
		sdTownTopUI.ThisComponent().SetInfo(true, string.Empty);
	}

	public override void Refresh(ResLoadParams _param) {}

	public override void Hide()
	{
		base.Hide();
		//Set Disable About TopUI
		sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
	}

	public override bool Back()
	{
		return true;
	}
}
