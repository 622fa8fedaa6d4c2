using UnityEngine;

/// <summary>
/// The level's main camera (@MainCamera). While MainCharFollow is set it follows the main
/// character, or followActor when set; triggers and story movies turn that off and keep the
/// follow position in OldPosition to go back to.
/// </summary>
public class sdGameCamera : MonoBehaviour
{
	public bool MainCharFollow = true;

	public Vector3 OldPosition;

	public float camDistanceRate = 1f;

	public float CurrentZoomIn = 1f;

	public float OrginZommIn = 1f;

	public sdGameActor followActor;

	void LateUpdate()
	{
		sdGameActor target = followActor != null ? followActor : Singleton<sdGlobalDatabase>.Instance.mainChar;
		if (!MainCharFollow || target == null || sdGameLevel.instance == null)
		{
			return;
		}
		Vector3 vLookAt = target.transform.position;
		transform.position = sdGameLevel.instance.cameraRelativeDistance * camDistanceRate * CurrentZoomIn * OrginZommIn + vLookAt;
		transform.LookAt(vLookAt);
	}
}
