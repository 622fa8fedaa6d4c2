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

	[Fact]
	public void TweenReachesEndAfterDelayAndDurationThenRunsOnFinished()
	{
		GameObject go = new GameObject("ngui_tween");
		TweenPosition tw = go.AddComponent<TweenPosition>();
		tw.enabled = false;
		tw.from = Vector3.zero;
		tw.to = new Vector3(100f, 0f, 0f);
		tw.duration = 0.5f;
		tw.delay = 0.2f;
		int finished = 0;
		int once = 0;
		UITweener seen = null;
		EventDelegate.Callback onFinished = () => { finished++; seen = UITweener.current; };
		EventDelegate.Add(tw.onFinished, onFinished);
		EventDelegate.Add(tw.onFinished, onFinished);
		EventDelegate.Add(tw.onFinished, () => once++, true);

		tw.PlayForward();
		UnityTests.Run(0.45f);
		Assert.InRange(go.transform.localPosition.x, 30f, 70f);
		Assert.Equal(0, finished);
		UnityTests.Run(0.35f);
		Assert.Equal(100f, go.transform.localPosition.x);
		Assert.Equal(1, finished);
		Assert.Same(tw, seen);
		Assert.False(tw.enabled);

		tw.PlayReverse();
		UnityTests.Run(1f);
		Assert.Equal(0f, go.transform.localPosition.x);
		Assert.Equal(2, finished);
		Assert.Equal(1, once);
	}

	[Fact]
	public void GridRepositionLaysOutOnlyActiveRemainingChildren()
	{
		GameObject go = new GameObject("ngui_grid");
		UIGrid grid = go.AddComponent<UIGrid>();
		grid.cellWidth = 100f;
		grid.cellHeight = 50f;
		grid.maxPerLine = 2;
		Transform[] cells = new Transform[5];
		for (int i = 0; i < cells.Length; i++)
		{
			cells[i] = new GameObject("cell" + i).transform;
			cells[i].parent = go.transform;
		}
		cells[1].gameObject.SetActive(false);
		NGUITools.Destroy(cells[3].gameObject);
		grid.repositionNow = true;
		UnityTests.Run(0.1f);
		Assert.Equal(new Vector3(0f, 0f, 0f), cells[0].localPosition);
		Assert.Equal(new Vector3(100f, 0f, 0f), cells[2].localPosition);
		Assert.Equal(new Vector3(0f, -50f, 0f), cells[4].localPosition);
		Assert.Equal(3, grid.GetChildList().Count);
	}
}
