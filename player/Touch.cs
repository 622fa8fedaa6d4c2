// The touch screen for a person at the console: clicks, types into and shows the UI as NGUI's camera would.
using System;
using System.Text;
using UnityEngine;

public static class Touch
{
	public static void Click(string path)
	{
		GameObject go = GameObject.Find(path);
		if (go == null)
		{
			Console.WriteLine("no active object " + path);
		}
		else if (!UICamera.Click(go))
		{
			Console.WriteLine("cannot click " + path);
		}
		else
		{
			Console.WriteLine("clicked " + path);
		}
	}

	/// <summary>
	/// Draws a finger 300 pixels across the middle of the screen, left, right, up or down.
	/// </summary>
	public static void Swipe(string direction, float step)
	{
		Vector3 centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		Vector3 way = direction == "left" ? -Vector3.right : direction == "right" ? Vector3.right : direction == "up" ? Vector3.up : direction == "down" ? -Vector3.up : Vector3.zero;
		if (way == Vector3.zero)
		{
			Console.WriteLine("swipe left, right, up or down");
			return;
		}
		PlayerLoop.Swipe(centre, centre + way * 300f, step);
		Console.WriteLine("swiped " + direction);
	}

	public static void Type(string path, string text)
	{
		GameObject go = GameObject.Find(path);
		UIInput input = (go != null) ? go.GetComponent<UIInput>() : null;
		UIPopupList popup = (go != null) ? go.GetComponent<UIPopupList>() : null;
		if (input != null)
		{
			if (input.characterLimit > 0 && text.Length > input.characterLimit)
			{
				text = text.Substring(0, input.characterLimit);
			}
			input.value = text;
			Console.WriteLine("typed into " + path);
		}
		else if (popup != null)
		{
			popup.value = text;
			Console.WriteLine("chose " + text + " in " + path);
		}
		else
		{
			Console.WriteLine("no input at " + path);
		}
	}

	public static void Show(string path)
	{
		StringBuilder sb = new StringBuilder();
		if (path != null)
		{
			GameObject go = GameObject.Find(path);
			if (go == null)
			{
				Console.WriteLine("no active object " + path);
				return;
			}
			Show(go.transform, 0, sb);
		}
		else
		{
			foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
			{
				if (t.parent == null)
				{
					Show(t, 0, sb);
				}
			}
		}
		Console.Write(sb.ToString());
	}

	static void Show(Transform t, int depth, StringBuilder sb)
	{
		if (!t.gameObject.activeSelf)
		{
			return;
		}
		sb.Append(' ', depth * 2).Append(t.name);
		UILabel label = t.GetComponent<UILabel>();
		UISprite sprite = t.GetComponent<UISprite>();
		if (label != null)
		{
			sb.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
		}
		TextMesh mesh = t.GetComponent<TextMesh>();
		if (mesh != null)
		{
			sb.Append(" \"").Append(mesh.text).Append('"');
		}
		if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
		{
			sb.Append(" [").Append(sprite.spriteName).Append(']');
		}
		sb.Append('\n');
		for (int i = 0; i < t.childCount; i++)
		{
			Show(t.GetChild(i), depth + 1, sb);
		}
	}
}
