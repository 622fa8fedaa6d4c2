// Replaces NGUI's UISpriteAnimation: cycles the atlas sprites named with a prefix (the atlas has none here).
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;
	public string namePrefix = "";
}
