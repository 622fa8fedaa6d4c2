using UnityEngine;

/// <summary>
/// The level's main camera (@MainCamera). While MainCharFollow is set it follows the main
/// character; triggers and story movies turn that off and keep the follow position in
/// OldPosition to go back to.
/// </summary>
public class sdGameCamera : MonoBehaviour
{
	public bool MainCharFollow = true;

	public Vector3 OldPosition;

	public float camDistanceRate = 1f;

	public float CurrentZoomIn = 1f;

	public float OrginZommIn = 1f;
}
