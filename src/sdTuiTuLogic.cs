using UnityEngine;

/// <summary>
/// The stage-push logic of a PVE level, on the level object; levels without it have none.
/// </summary>
public class sdTuiTuLogic : MonoBehaviour
{
	/// <summary>
	/// A spawn point on the ring of the given radius around center, at a random angle.
	/// </summary>
	public static void BornPosition(Vector3 center, float distance, ref Vector3 bornPos)
	{
		Quaternion q = Quaternion.AngleAxis(Random.Range(0f, 360f), Vector3.up);
		bornPos = center + q * Vector3.forward * distance;
	}
}
