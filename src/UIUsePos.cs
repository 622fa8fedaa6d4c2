using UnityEngine;

/// <summary>
/// One remembered local position slot, marked in use while an object occupies it.
/// </summary>
public class UIUsePos {

	private Vector3 pos;
	private bool isUse;		//*중요	현재 UI가 사용 중이면 true로 변경
						//		Inactive 상태
						//		UI_Primitive(기본 = MainScene 통합 UI)에서

	public UIUsePos(Vector3 _pos){
		SetPos (_pos);
	}

	public Vector3 Pos{ get{ return pos; } }
	public bool IsUse{ get{ return isUse; } set{ isUse = value; } }

	public void SetPos(Vector3 _pos){
		pos = new Vector3 (_pos.x, _pos.y, _pos.z);
	}
}
