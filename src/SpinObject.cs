using UnityEngine;

public class SpinObject : MonoBehaviour {

	public sdLoginChar m_Target;
	public float m_Speed;

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {

	
	}

	/// <summary>
	/// Horizontal drag spins the target about Y; ignored while its show animation plays.
	/// </summary>
	void OnDrag(Vector2 kDelta){
		if(m_Target && !m_Target.IsShowAnimPlaying()){
			m_Target.gameObject.transform.Rotate(new Vector3(0f, kDelta.x , 0f) * m_Speed);
		}
	}
}
