using UnityEngine;

/// <summary>
/// Follows in world space: the parent's rotation and scale never affect posOffset.
/// </summary>
public class sdAdjustPosition : MonoBehaviour {
	public Transform parent;
	public Vector3 posOffset = Vector3.zero;
	
	// Update is called once per frame
	void	Update () {
		if (null != parent && null != gameObject)
			gameObject.transform.position = parent.transform.position + posOffset;
	}
}
