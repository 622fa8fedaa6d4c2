using UnityEngine;

/// <summary>
/// 복제 생성을 스크립트 실행 없이 Inspector 에서만 되도록 하는 클래스
/// 주로 UI 와 같은 항상 메모리에 올라가있는 오브젝트에 대해서 의미가 있음
/// </summary>
[ExecuteInEditMode]
public class PrefabInstance : MonoBehaviour
{
	/// <summary>
	/// Holds only the reference; nothing here instantiates it.
	/// </summary>
	public GameObject prefab;
}
