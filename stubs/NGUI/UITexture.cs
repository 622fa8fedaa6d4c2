// Replaces NGUI's UITexture: a widget showing a texture.
using UnityEngine;

public class UITexture : UIBasicSprite
{
	[SerializeField]
	Texture mTexture;

	public override Texture mainTexture
	{
		get
		{
			return mTexture;
		}
		set
		{
			mTexture = value;
		}
	}
}
