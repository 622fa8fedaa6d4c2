// Replaces NGUI's UICamera: the event camera that sends OnPress/OnClick to the object a touch hits.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public delegate void OnCustomInput();

	public static OnCustomInput onCustomInput;
	public static Camera currentCamera;
	public static Vector3 lastWorldPosition;

	static List<UICamera> list = new List<UICamera>();

	public static Camera mainCamera
	{
		get
		{
			return (list.Count > 0) ? list[0].GetComponent<Camera>() : null;
		}
	}

	void Awake()
	{
		list.Add(this);
	}

	void OnDestroy()
	{
		list.Remove(this);
	}

	void Update()
	{
		if (onCustomInput != null)
		{
			onCustomInput();
		}
	}

	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy)
		{
			go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
		}
	}

	public static bool Click(GameObject go)
	{
		Collider col = go.GetComponent<Collider>();
		if (!go.activeInHierarchy || (col != null && !col.enabled))
		{
			return false;
		}
		currentCamera = mainCamera;
		lastWorldPosition = go.transform.position;
		Notify(go, "OnPress", true);
		Notify(go, "OnPress", false);
		Notify(go, "OnClick", null);
		return true;
	}
}
