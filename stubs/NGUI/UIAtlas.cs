// Replaces NGUI's UIAtlas: a sprite atlas; the art is missing here, so it holds no sprites.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public UISpriteData GetSprite(string name)
	{
		return null;
	}
}
