// Replaces NGUI's UIButtonColor: gives the target widget the button's normal or disabled colour.
using UnityEngine;

public class UIButtonColor : UIWidgetContainer
{
	public GameObject tweenTarget;
	public Color disabledColor = Color.grey;
	Color mDefaultColor = Color.white;
	bool mInitDone = false;

	public Color defaultColor
	{
		get
		{
			Init();
			return mDefaultColor;
		}
		set
		{
			Init();
			mDefaultColor = value;
			UpdateColor();
		}
	}

	public virtual bool isEnabled
	{
		get
		{
			return enabled;
		}
		set
		{
			enabled = value;
		}
	}

	void Init()
	{
		if (mInitDone)
		{
			return;
		}
		mInitDone = true;
		if (tweenTarget == null)
		{
			tweenTarget = gameObject;
		}
		UIWidget widget = tweenTarget.GetComponent<UIWidget>();
		if (widget != null)
		{
			mDefaultColor = widget.color;
		}
	}

	protected void UpdateColor()
	{
		Init();
		UIWidget widget = tweenTarget.GetComponent<UIWidget>();
		if (widget != null)
		{
			// The colour is set at once here, while NGUI's UIButtonColor fades it with a
			// TweenColor.
			widget.color = isEnabled ? mDefaultColor : disabledColor;
		}
	}
}
