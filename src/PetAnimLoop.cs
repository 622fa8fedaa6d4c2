/*
 * Replays one named clip on this object's monster every frame, once Set has checked that the name
 * is non-empty, the component exists and the clip is present.
 */
using UnityEngine;
using System.Collections;

public class PetAnimLoop : MonoBehaviour {
	private sdGameMonster thisPet;
	private string animName = string.Empty;

	public void Set(string _animName) {
		if(_animName.Length == 0)
			return;

		thisPet = GetComponent<sdGameMonster>();
		if(thisPet == null)
			return;

		if(thisPet.AnimController.GetClip(_animName) == null)
			return;

		animName = _animName;
		StartCoroutine(DoAnimation());
	}

	IEnumerator DoAnimation() {
		while(true) {
			thisPet.PlayAnim(animName,0);
			yield return null;	
		}
	}

	void OnDestroy() {
		StopAllCoroutines();
	}
}
