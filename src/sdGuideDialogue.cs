using UnityEngine;

/// <summary>
/// Marks a tutorial dialogue in progress on the level object (the quest panels wait while it is
/// there); Hide ends it.
/// </summary>
public class sdGuideDialogue : MonoBehaviour
{
	public void Hide()
	{
		Destroy(this);
	}
}
