using UnityEngine;

/// <summary>
/// The mark shown under what an actor targets; Movie hides it while a movie plays.
/// </summary>
public class sdTargetEffect : MonoBehaviour
{
	public bool Movie = false;
}
