// Replaces NGUI's UILabel: a text widget keeping its text and print settings.
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Overflow
	{
		ShrinkContent,
		ClampContent,
		ResizeFreely,
		ResizeHeight,
	}

	[SerializeField]
	string mText = "";
	public int fontSize = 16;
	public int maxLineCount = 0;
	public Overflow overflowMethod = Overflow.ShrinkContent;
	public UIFont bitmapFont;

	public string text
	{
		get
		{
			return mText;
		}
		set
		{
			mText = value ?? "";
		}
	}

	public Vector2 printedSize
	{
		get
		{
			string[] lines = mText.Split('\n');
			int longest = 0;
			foreach (string line in lines)
			{
				longest = System.Math.Max(longest, line.Length);
			}
			// This is an estimate from character counts, while NGUI measures the printed text with
			// its font.
			return new Vector2(longest * fontSize * 0.5f, lines.Length * fontSize);
		}
	}
}
