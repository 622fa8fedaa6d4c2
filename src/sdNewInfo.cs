/*
 * Registers the marker with sdNewInfoMgr on start, so it takes its type's current state, and
 * removes it on destroy.
 */
using UnityEngine;

public class sdNewInfo : MonoBehaviour
{
	public NewInfoType type;

	private void Start()
	{
		Singleton<sdNewInfoMgr>.Instance.Register(this);
	}

	private void OnDestroy()
	{
		if (Singleton<sdNewInfoMgr>.Instance != null)
		{
			Singleton<sdNewInfoMgr>.Instance.RemoveItem(this);
		}
	}
}
