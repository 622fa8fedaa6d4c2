// Replaces NGUI's UIWidget: a drawable element keeping its colour, alpha, size and depth.
using UnityEngine;

public class UIWidget : UIRect
{
	[SerializeField]
	protected Color mColor = Color.white;
	[SerializeField]
	protected int mWidth = 100;
	[SerializeField]
	protected int mHeight = 100;
	[SerializeField]
	protected int mDepth = 0;
	[SerializeField]
	protected Material mMat;
	public UIDrawCall drawCall;

	public Color color
	{
		get
		{
			return mColor;
		}
		set
		{
			mColor = value;
		}
	}

	public override float alpha
	{
		get
		{
			return mColor.a;
		}
		set
		{
			mColor.a = value;
		}
	}

	public int width
	{
		get
		{
			return mWidth;
		}
		set
		{
			mWidth = System.Math.Max(value, 2);
		}
	}

	public int height
	{
		get
		{
			return mHeight;
		}
		set
		{
			mHeight = System.Math.Max(value, 2);
		}
	}

	public int depth
	{
		get
		{
			return mDepth;
		}
		set
		{
			mDepth = value;
		}
	}

	public virtual Material material
	{
		get
		{
			return mMat;
		}
		set
		{
			mMat = value;
		}
	}

	public virtual Texture mainTexture
	{
		get
		{
			return (mMat != null) ? mMat.mainTexture : null;
		}
		set
		{
			throw new System.NotImplementedException(GetType() + " has no mainTexture setter");
		}
	}

	/// <summary>
	/// This does nothing here, while NGUI's rounds the widget's local position and resets its scale
	/// to unit signs.
	/// </summary>
	public virtual void MakePixelPerfect()
	{
	}
}
