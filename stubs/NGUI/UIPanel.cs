// Replaces NGUI's UIPanel: a widget group keeping its alpha, depth and clip region (the clip moves with scrolling).
using UnityEngine;

public class UIPanel : UIRect
{
	[SerializeField]
	float mAlpha = 1f;
	public int depth = 0;
	public Vector4 baseClipRegion = Vector4.zero;
	public Vector2 clipOffset = Vector2.zero;

	public override float alpha
	{
		get
		{
			return mAlpha;
		}
		set
		{
			mAlpha = Mathf.Clamp01(value);
		}
	}

	public Vector4 clipRange
	{
		get
		{
			return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w);
		}
		set
		{
			clipOffset = new Vector2(value.x - baseClipRegion.x, value.y - baseClipRegion.y);
			baseClipRegion.z = value.z;
			baseClipRegion.w = value.w;
		}
	}

	public void Refresh()
	{
	}

	public void Update()
	{
	}
}
