using UnityEngine;
using System.Collections;

/// <summary>
/// 하나의 총체적인 ParticleSystem의 거동을 제어하지 못하고, 난수를 이용하여 하위 Effect들을 제어하는 방식
/// </summary>
public class particleRandom : MonoBehaviour {
	
	/// <summary>
	/// Sub Particle의 List
	/// </summary>
	public GameObject[] particleList;
	
	/// <summary>
	/// 위치 난수 최대치
	/// 현재 위치를 중심으로 각 축마다 xWidth, yWidth, zWidth만큼 범위를 가짐
	/// </summary>
	public float xWidth;
	public float yWidth;
	public float zWidth;
	
	/// <summary>
	/// 회전 난수 최대치
	/// </summary>
	public float xRotMax;
	public float yRotMax = 180;
	public float zRotMax;

	/// <summary>
	/// 시작 지연 시간; 초
	/// </summary>
	public int startDelayTime = 1;

	/// <summary>
	/// 전체 Sub Particle의 하나하나의 출력 간격; 초	
	/// </summary>
	public float EveryDelayTime = 1;
	
	/// <summary>
	/// 낙하될 Particle의 x, y, z 위치; 랜덤으로 채용하기 위한 변수
	/// </summary>
	private float x_cur;
	private float y_cur;
	private float z_cur;

	/// <summary>
	/// 출력된 Particle에 회전을 적용할지 여부
	/// </summary>
	public bool needRotation = true;
	private float xRotCur;
	private float yRotCur;
	private float zRotCur;

	/// <summary>
	/// 마지막으로 출력된 GameObject
	/// </summary>
	private GameObject curObj = null;

	/// <summary>
	/// 인스펙터상에서 Reset이 될 경우에 대한...
	/// </summary>
	public void Reset() {
	}
	
	/// <summary>
	/// 실제로 Script가 시작되는 부분. NGUI 에서 Active 된 후 Coroutine을 쓸 수 있다. 
	/// </summary>
	void OnEnable () {
		for(int i = 0; i < particleList.Length; i++) {
			if(particleList[i] != null) {
				// Each sub effect lands uniformly within half the width either side of this object
				// on each axis; e.g. xWidth 4 gives x offsets from -2 to +2.
				x_cur = transform.position.x + Random.value * xWidth - xWidth * 0.5f;
				y_cur = transform.position.y + Random.value * yWidth - yWidth * 0.5f;
				z_cur = transform.position.z + Random.value * zWidth - zWidth * 0.5f;
				particleList[i].transform.position = new Vector3(x_cur, y_cur, z_cur);
				// Kept inactive here so the coroutine can switch them on one at a time.
				particleList[i].SetActive(false);			
			}
		}
		
		// Started from OnEnable, so every activation repositions and replays the whole sequence.
		StartCoroutine(PlaySubEffect());

	}

	private IEnumerator PlaySubEffect()
	{
		// startDelayTime is an int, so the first delay is always whole seconds.
		yield return new WaitForSeconds(startDelayTime);

		curObj = null;
		for(int i = 0; i < particleList.Length; i++) {
			if(particleList[i] != null) {
				// Handing the just-activated effect to Update means it gets rotated once, on the
				// following frame.
				curObj = particleList[i];
				particleList[i].SetActive(true);
				// Null slots are skipped without waiting, so they add no gap.
				yield return new WaitForSeconds(EveryDelayTime);
			}
		}
		
		curObj = null;

	}

	/// <summary>
	/// 실제 생성된 Particle에 Rotation하도록 한다. 단, 이미 회전하던 Particle이라면 할 수 없으나, 그러한 Particle은 없다고 생각하도록 한다. 
	/// </summary>
	void Update () {
		if(needRotation) {
			if(curObj) {
				// Each offset falls between -max and +max; e.g. yRotMax 180 gives -180 to +180
				// degrees.
				xRotCur = transform.rotation.x + Random.value * xRotMax * 2 - xRotMax;
				yRotCur = transform.rotation.y + Random.value * yRotMax * 2 - yRotMax;
				zRotCur = transform.rotation.z + Random.value * zRotMax * 2 - zRotMax;
				curObj.transform.Rotate(xRotCur, yRotCur, zRotCur);
				// Cleared so the same effect is never rotated twice.
				curObj = null;
			}
		}
	}

}
