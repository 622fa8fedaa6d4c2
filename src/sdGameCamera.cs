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

	/// <summary>
	/// The stage is won: the camera stops following and turns to the last monster killed, if any.
	/// </summary>
	public void InitVictory(sdGameMonster monster)
	{
		MainCharFollow = false;
		if (monster != null)
		{
			transform.LookAt(monster.transform.position);
		}
	}

	/// <summary>
	/// Back from the fever zoom to the normal distance.
	/// </summary>
	public void EndFeverMode()
	{
		CurrentZoomIn = 1f;
	}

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

	/// <summary>
	/// The party has won: the camera stops following and the party's result window opens.
	/// </summary>
	public void ShowPartyVictory()
	{
		MainCharFollow = false;
		Singleton<sdUICharacter>.Instance.ShowTeamResult(TeamResultType.Win);
	}
}
