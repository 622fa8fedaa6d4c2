/*
 * One click through UICamera reaches every handler on a button. UICloseButton hides its panel
 * root, the UIButton's onClick runs EventBtnSlide.FinishSlide, and the UIEventListener callback
 * counts the click. Once the UIButton is disabled, the close and slide handlers stop but the
 * listener still hears the click.
 */
using UnityEngine;
using Xunit;

[Collection("engine")]
public class NguiTests
{
	[Fact]
	public void ClickRunsCloseButtonListenerAndButtonDelegatesUntilDisabled()
	{
		GameObject panel = new GameObject("ngui_panel");
		GameObject btn = new GameObject("ngui_close");
		GameObject show = new GameObject("ngui_show");
		GameObject hide = new GameObject("ngui_hide");
		UICloseButton close = btn.AddComponent<UICloseButton>();
		close.m_panelRoot = panel;
		EventBtnSlide slide = btn.AddComponent<EventBtnSlide>();
		slide.BtnSlideShow = show;
		slide.BtnSlideHide = hide;
		UIButton button = btn.AddComponent<UIButton>();
		// FinishSlide swaps which of the show and hide objects is active each time it runs.
		button.onClick.Add(new EventDelegate(slide, "FinishSlide"));
		int heard = 0;
		UIEventListener.Get(btn).onClick = go => heard++;

		Assert.True(UICamera.Click(btn));
		Assert.False(panel.activeSelf);
		Assert.True(show.activeSelf);
		Assert.False(hide.activeSelf);
		Assert.Equal(1, heard);

		panel.SetActive(true);
		Assert.True(UICamera.Click(btn));
		Assert.False(show.activeSelf);
		Assert.True(hide.activeSelf);

		panel.SetActive(true);
		button.isEnabled = false;
		Assert.True(UICamera.Click(btn));
		Assert.True(panel.activeSelf);
		Assert.True(hide.activeSelf);
		Assert.Equal(3, heard);
	}
}
