/*
 * Rotates a named child model about its vertical axis as the user drags, finding the child by name
 * on first drag and keeping it.
 */
using UnityEngine;

public class OnDrag_n_rotate_3d_model : MonoBehaviour
{
	public Transform m_trans_3d_model;
	public string m_str_model_name = "3d_model" ;

	void Start(){  

		BoxCollider collider = gameObject.GetComponent<BoxCollider>();

		if(collider == null){
			Debug.LogError("Need box collider!! ");
			return;
		}

	}

	void OnDrag (Vector2 delta) {
		if(m_trans_3d_model == null){

			Transform model = gameObject.transform.FindChild( m_str_model_name );
			if(model == null)
				return;
			m_trans_3d_model = model;
		}

		// Uses half the horizontal drag, negated: a drag of 10 turns the model by -5 degrees.
		m_trans_3d_model.transform.Rotate(0f, -delta.x / 2f , 0f);
	}
}
