// Replaces NGUI's NGUITools: helpers for activating, destroying and layering objects and fitting widget colliders.
using UnityEngine;

public static class NGUITools
{
	public static Vector2 screenSize
	{
		get
		{
			return new Vector2(Screen.width, Screen.height);
		}
	}

	public static void SetActive(GameObject go, bool state)
	{
		if (go == null)
		{
			return;
		}
		if (state)
		{
			Activate(go.transform);
		}
		else
		{
			go.SetActive(false);
		}
	}

	static void Activate(Transform t)
	{
		t.gameObject.SetActive(true);
		for (int i = 0; i < t.childCount; i++)
		{
			if (t.GetChild(i).gameObject.activeSelf)
			{
				return;
			}
		}
		for (int i = 0; i < t.childCount; i++)
		{
			Activate(t.GetChild(i));
		}
	}

	public static void Destroy(Object obj)
	{
		if (obj == null)
		{
			return;
		}
		GameObject go = obj as GameObject;
		if (go != null)
		{
			go.transform.parent = null;
		}
		Object.Destroy(obj);
	}

	public static void SetChildLayer(Transform t, int layer)
	{
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			child.gameObject.layer = layer;
			SetChildLayer(child, layer);
		}
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null)
		{
			return null;
		}
		T comp = go.GetComponent<T>();
		Transform t = go.transform.parent;
		while (t != null && comp == null)
		{
			comp = t.gameObject.GetComponent<T>();
			t = t.parent;
		}
		return comp;
	}

	public static void AddWidgetCollider(GameObject go)
	{
		if (go != null && go.GetComponent<BoxCollider>() == null)
		{
			// Unlike NGUITools, this does not make the added collider a trigger.
			go.AddComponent<BoxCollider>();
		}
		UpdateWidgetCollider(go);
	}

	public static void UpdateWidgetCollider(GameObject go)
	{
		BoxCollider box = (go != null) ? go.GetComponent<BoxCollider>() : null;
		UIWidget widget = (go != null) ? go.GetComponent<UIWidget>() : null;
		if (box != null && widget != null)
		{
			// The centre is always zero here and the size is the widget's own, while NGUITools
			// fits the collider to the widget's pivot-offset corners.
			box.center = Vector3.zero;
			box.size = new Vector3(widget.width, widget.height, 0f);
		}
	}
}
