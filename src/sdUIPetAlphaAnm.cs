/*
 * Blinks the alpha of a UISprite and a UILabel on the same object, if present, in a 2 s cycle.
 * Each cycle holds full alpha for 0.8 s, fades out over 0.6 s, then fades back in over 0.6 s.
 */
using UnityEngine;

public class sdUIPetAlphaAnm : MonoBehaviour
{
	/// <summary>
	/// Elapsed time in the cycle. A negative value is reset to 0 on the next frame.
	/// </summary>
	public float fTime;

	public sdUIPetAlphaAnm()
	{
	}

	private void Awake()
	{
	}

	private void OnClick()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
		UISprite component;
		UILabel uILabel;
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		this.fTime = this.fTime + Time.deltaTime;
		// Both components are looked up each frame, and either one may be missing.
		component = base.gameObject.GetComponent<UISprite>();
		uILabel = base.gameObject.GetComponent<UILabel>();
		if (this.fTime >= 0f && this.fTime <= 0.8f)
		{
			if (component != null)
			{
				component.alpha = 1f;
			}
			if (uILabel != null)
			{
				uILabel.alpha = 1f;
			}
		}
		else if (this.fTime > 0.8f && this.fTime <= 1.4f)
		{
			// For example, at fTime 1.1, (1.1 - 0.8) / 0.6 = 0.5, so the alpha is 0.5.
			float single = this.fTime - 0.8f;
			float single1 = single / 0.6f;
			single1 = 1f - single1;
			if (single1 < 0f)
			{
				single1 = 0f;
			}
			if (component != null)
			{
				component.alpha = single1;
			}
			if (uILabel != null)
			{
				uILabel.alpha = single1;
			}
		}
		else if (this.fTime <= 1.4f || this.fTime > 2f)
		{
			// Past 2 s the cycle restarts, and that frame leaves the alpha unchanged.
			this.fTime = 0f;
		}
		else
		{
			// For example, at fTime 1.7, (1.7 - 1.4) / 0.6 = 0.5, so the alpha fades back in to
			// 0.5.
			float single2 = this.fTime - 1.4f;
			float single3 = single2 / 0.6f;
			if (single3 > 1f)
			{
				single3 = 1f;
			}
			if (component != null)
			{
				component.alpha = single3;
			}
			if (uILabel != null)
			{
				uILabel.alpha = single3;
			}
		}
	}
}
