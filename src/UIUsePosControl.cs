/*
 * Records each added object's starting local position as a slot; each Update clears all slots and
 * hands them out again so that active objects take the earliest free slots in the order they were
 * added, and inactive objects are skipped.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIUsePosControl {

	private List<GameObject> listGameObject = new List<GameObject> ();
	private List<UIUsePos> listUIPos = new List<UIUsePos> ();


	public void AddGameObject(GameObject _go){
		
		listGameObject.Add (_go);
		listUIPos.Add (new UIUsePos (_go.transform.localPosition));

	}

	private void ResetUsePos(){
		for (int i = 0; i < listUIPos.Count; i++) {
			listUIPos [i].IsUse = false;
		}
	}


	private UIUsePos GetNotUseUIPos(){
		for (int i = 0; i < listUIPos.Count; i++) {
			if (!listUIPos [i].IsUse) {
				return listUIPos [i];
			}
		}
		return null;
	}

	private void SetUIPos(GameObject _go){

		if (!_go.activeSelf)
			return;

		UIUsePos uiPos = GetNotUseUIPos ();

		// 사용 중지.	비정 상적인 상황이다
		// 뷰 포트의 width, height의 경계 길이가 짧아서 나타날 수가 없을 경우
		if (uiPos == null) {
			return;
		}

		_go.transform.localPosition = uiPos.Pos;

		uiPos.IsUse = true;
	}

	/// <summary>
	/// For example, with A, B and C added at slots p0, p1 and p2 and B inactive, A stays at p0 and
	/// C moves to p1.
	/// </summary>
	public void Update () {
		ResetUsePos ();

		for (int i = 0; i < listGameObject.Count; i++) {
			SetUIPos (listGameObject [i]);
		}
	}

}
