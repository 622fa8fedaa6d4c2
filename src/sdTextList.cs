using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The few newest chat lines shown in one label of the small and middle chat strips.
/// </summary>
public class sdTextList : MonoBehaviour
{
	public UILabel textLabel = null;
	List<string> m_Lines = new List<string>();

	public void Clear()
	{
		m_Lines.Clear();
		Show();
	}

	public void AddText(string text)
	{
		m_Lines.Add(text);
		Show();
	}

	/// <summary>
	/// Adds the line cut at its first line break, for the one-line strip.
	/// </summary>
	public void AddText2(string text)
	{
		int end = text.IndexOf('\n');
		AddText(end < 0 ? text : text.Substring(0, end));
	}

	void Show()
	{
		if (textLabel != null)
		{
			textLabel.text = string.Join("\n", m_Lines.ToArray());
		}
	}
}
