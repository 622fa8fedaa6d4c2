// Replaces NGUI's UIRoot: the root of the UI with its virtual screen size.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int activeHeight = 720;
	public int manualWidth = 1280;
}
