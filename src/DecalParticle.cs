/*
 * Conforms a square grid mesh to the ground below it. Start clones the MeshFilter's shared mesh
 * and keeps the original vertices. LateUpdate then raycasts down from each grid vertex and
 * rebuilds positions from those originals, so offsets never pile up across frames.
 */
using UnityEngine;

[AddComponentMenu("LorvatiaGames/DecalParticle")]

class DecalParticle : MonoBehaviour
{
	private Mesh mMesh;
	//체크를 위한 배열(원시)
	private Vector3[] mVerticesOrig, mVertices; // 메쉬를 할 배열과 실제 반영 될 메쉬 배열 선언
	private int[] mIndices;
	private Vector2[] mUVs;
    private int mVertexSize;

    Transform cachedTransform;
    public Transform trans
    {
        get
        {
            if (cachedTransform == null)
                cachedTransform = transform;
            return cachedTransform;
        }
    }

	// Use this for initialization
	protected void Start () 
	{
		mMesh = GetComponent<MeshFilter>().sharedMesh; // 메쉬 초기화
		mVertices = new Vector3[mMesh.vertices.Length];
		mVerticesOrig = new Vector3[mMesh.vertices.Length];
		mIndices = new int[mMesh.triangles.Length];
		mUVs = new Vector2[mMesh.uv.Length];
		System.Array.Copy(mMesh.vertices, mVertices, mMesh.vertices.Length);
		System.Array.Copy(mMesh.vertices, mVerticesOrig, mMesh.vertices.Length);
		System.Array.Copy(mMesh.triangles, mIndices, mMesh.triangles.Length);
		System.Array.Copy(mMesh.uv, mUVs, mMesh.uv.Length);
		// A private Mesh, so the per-frame edits leave the shared asset untouched.
		mMesh = new Mesh(); 
		mMesh.vertices = mVertices;
		mMesh.triangles = mIndices;
		mMesh.uv = mUVs;
		GetComponent<MeshFilter>().sharedMesh = mMesh;
		mMesh.RecalculateBounds();
		mMesh.RecalculateNormals();
        // A square grid is assumed: 121 vertices give 11 per side.
        mVertexSize = (int)Mathf.Sqrt(mVertices.Length);
	}
	
	// Update is called once per frame
	protected void LateUpdate()
	{
		CalcVertices();

	}
	
	private void CalcVertices()
	{
		RaycastHit hit;
		Vector3 temp, localTemp;
		
		for (int i=0; i<mVertexSize; i++)
		{
			for (int j=0; j<mVertexSize; j++)
			{
				localTemp = mVerticesOrig[i*mVertexSize + j];
				temp = trans.TransformPoint(localTemp);
				temp += Vector3.up * 1; // 좀 더 높은 위치에서 체크 하도록 함(지형지물면에 밀착 시키기 좋게)
				// The ray starts 1 unit above the vertex, reaches 5 units down and hits only the
				// background layer; on a miss the vertex keeps its last position.
				if (Physics.Raycast(temp, -Vector3.up, out hit, 5f,1 << LayerMask.NameToLayer("background")))
				{
					// E.g. hit.distance 1.5 with localScale.y 2 gives 0.1 − 0.25 = −0.15 along
					// local forward from the original position.
					mVertices[i*mVertexSize + j] = mVerticesOrig[i*mVertexSize + j] + Vector3.forward*0.1f + (-Vector3.forward*((hit.distance-1)/trans.localScale.y));
				}
			}
		}
		mMesh.vertices = mVertices;
	}

    private void OnDrawGizmos()
    {
    }
}
