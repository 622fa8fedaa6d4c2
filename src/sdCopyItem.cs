using UnityEngine;

/// <summary>
/// An effect that plays from its start each time it is shown: Show puts an active copy in its
/// place, removes this one and returns the copy.
/// </summary>
public class sdCopyItem : MonoBehaviour
{
	public GameObject Show()
	{
		GameObject copy = (GameObject)Object.Instantiate(gameObject);
		copy.name = gameObject.name;
		copy.transform.parent = transform.parent;
		copy.transform.localPosition = transform.localPosition;
		copy.transform.localRotation = transform.localRotation;
		copy.transform.localScale = transform.localScale;
		copy.SetActive(true);
		Object.Destroy(gameObject);
		return copy;
	}
}
