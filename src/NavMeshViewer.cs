/*
 * Builds a visible mesh of the baked navigation mesh at start: it triangulates the mesh, adds a
 * filter and renderer holding those vertices and indices, then resets the transform so the
 * world-space vertices draw in place.
 */
using UnityEngine;

public class NavMeshViewer : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Vector3[] vertices = null;
		int[] indices = null;
		
		NavMesh.Triangulate(out vertices, out indices);

		if (indices != null) {
			MeshFilter mf = gameObject.AddComponent<MeshFilter>();
			MeshRenderer mr = gameObject.AddComponent<MeshRenderer>();
			mf.mesh = new Mesh();
			mf.mesh.vertices = vertices;
			mf.mesh.triangles = indices;
		}

		transform.position = Vector3.zero;
		transform.rotation = Quaternion.identity;
		transform.localScale = Vector3.one;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
