// Replaces NGUI's UITable: lays out its active children in columns, each row as tall as its tallest widget.
using System.Collections.Generic;
using UnityEngine;

public class UITable : UIWidgetContainer
{
	public int columns = 0;
	public Vector2 padding = Vector2.zero;

	void Start()
	{
		Reposition();
	}

	public void Reposition()
	{
		List<Transform> children = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (t.gameObject.activeSelf)
			{
				children.Add(t);
			}
		}
		int cols = (columns > 0) ? columns : System.Math.Max(children.Count, 1);
		float[] colWidth = new float[cols];
		float[] rowHeight = new float[(children.Count + cols - 1) / cols];
		for (int i = 0; i < children.Count; i++)
		{
			// Only a child's own UIWidget sets its size, so a child without one takes no space,
			// while NGUI measures all widgets under each child.
			UIWidget w = children[i].GetComponent<UIWidget>();
			if (w != null)
			{
				colWidth[i % cols] = Mathf.Max(colWidth[i % cols], w.width);
				rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], w.height);
			}
		}
		float yOffset = 0f;
		for (int i = 0; i < children.Count; i++)
		{
			int x = i % cols;
			if (x == 0 && i > 0)
			{
				yOffset += rowHeight[i / cols - 1] + padding.y * 2f;
			}
			float xOffset = 0f;
			for (int c = 0; c < x; c++)
			{
				xOffset += colWidth[c] + padding.x * 2f;
			}
			Vector3 pos = children[i].localPosition;
			children[i].localPosition = new Vector3(xOffset + padding.x, -yOffset - padding.y, pos.z);
		}
	}
}
