/*
 * Inspector toggle that restarts every listed effect once, then clears itself.
 */
using UnityEngine;

public class MonsterSkillTest : MonoBehaviour {
	public MonsterSkillAutoPlay[] effects;
	public bool reset;

	void Update() {
		if(reset) {
			reset = false;
			foreach(var v in effects) {
				v.ReStart();
			}
		}
	}
}
