/*
 * Spins the first child of the avatar camera around local Y while dragging, at 0.36 degrees per
 * pixel, so a 100-pixel drag right turns it -36 degrees.
 */
using UnityEngine;

class sdDragAvatar : MonoBehaviour
{
	Vector2 lastDelta;

	void OnDrag(Vector2 delta)
	{
		GameObject character = sdGameLevel.instance.avatarCamera.gameObject;
		if (character != null)
		{
			Quaternion q = character.transform.GetChild(0).localRotation;
			q = q * Quaternion.AngleAxis(-delta.x * 0.001f * 360.0f, new Vector3(0f, 1f, 0f));
			character.transform.GetChild(0).localRotation = q;
		}
	}
}
