// Replaces NGUI's UIBasicSprite: the base of sprites and textures, with fill, flip and type.
public abstract class UIBasicSprite : UIWidget
{
	public enum Type
	{
		Simple,
		Sliced,
		Tiled,
		Filled,
		Advanced,
	}

	public enum Flip
	{
		Nothing,
		Horizontally,
		Vertically,
		Both,
	}

	[UnityEngine.SerializeField]
	float mFillAmount = 1f;
	public Type type = Type.Simple;
	public Flip flip = Flip.Nothing;

	public float fillAmount
	{
		get
		{
			return mFillAmount;
		}
		set
		{
			mFillAmount = UnityEngine.Mathf.Clamp01(value);
		}
	}
}
