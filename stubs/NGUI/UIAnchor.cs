// Replaces NGUI's UIAnchor: keeps an object at a screen side (there is no screen, so it keeps its place).
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public Vector2 relativeOffset = Vector2.zero;
}
